/*
 * Gathers billing extras (sold hardware items, a document processing type and a paper employment
 * confirmation flag) into a DataForBillingRootObject, and can also emit it as Base64 text of its
 * XML form. Build wraps the fields in the root object and its inner DataForBillingObject.
 * BuildAsBase64String calls Build, serializes the result to a memory stream and encodes the
 * written bytes.
 */
using RAConnection.CA.PutReq;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace RAConnection.CA.Builders
{
    /// <summary>
    /// Class for building <see cref="DataForBillingRootObject"/> which serialzes into string
    /// via <see cref="BuildAsBase64String"/>
    /// </summary>
    public class DataForBillingObjectBuilder
    {
        /// <summary>
        /// Stays null until the first SetAddSaleHardware call. Build passes this same list instance
        /// on, so items added after a Build also appear in objects built earlier.
        /// </summary>
        private List<SaleHardwareObject> _saleHardware;

        public DataForBillingRootObject Build()
        {
            return new DataForBillingRootObject
            {
                DataForBilling = new DataForBillingObject
                {
                    DocProcessing = _docProcessing,
                    SaleHardware = _saleHardware,
                    SubmittedPaperConfirmationOfEmployment = _submittedPaperConfirmationOfEmployment
                }

            };
        }

        public string BuildAsBase64String()
        {
            var dataForBillingRoot = Build();

            var xmlSerializer = new XmlSerializer(typeof(DataForBillingRootObject));
            using (var ms = new MemoryStream())
            {
                // An empty namespace list stops XmlSerializer from writing its default xsi and xsd
                // namespace declarations on the root element.
                var ns = new XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty });
                xmlSerializer.Serialize(ms, dataForBillingRoot, ns);

                // Encodes every byte the serializer wrote to the stream, so the Base64 text
                // decodes back to that exact XML byte sequence.
                return System.Convert.ToBase64String(ms.ToArray());
            }
        }

        public DataForBillingObjectBuilder SetAddSaleHardware(SaleHardwareObject hardware)
        {
            if (_saleHardware == null)
            {
                _saleHardware = new List<SaleHardwareObject>();
            }
            _saleHardware.Add(hardware);
            return this;
        }

        /// <summary>
        /// Shortcut for the other overload: it wraps id and the optional itemId in a new
        /// SaleHardwareObject and appends it, so repeated calls add entries in call order.
        /// </summary>
        public DataForBillingObjectBuilder SetAddSaleHardware(string id, string itemId = null)
        {
            if (_saleHardware == null)
            {
                _saleHardware = new List<SaleHardwareObject>();
            }
            _saleHardware.Add(new SaleHardwareObject
            {
                Id = id,
                ItemId = itemId
            });
            return this;
        }

        /// <summary>
        /// Nullable, so an unset flag stays null in the built object instead of defaulting to
        /// false.
        /// </summary>
        private bool? _submittedPaperConfirmationOfEmployment;
        public DataForBillingObjectBuilder SetSubmittedPaperConfirmationOfEmployment(bool submittedPaperConfirmationOfEmployment)
        {
            _submittedPaperConfirmationOfEmployment = submittedPaperConfirmationOfEmployment;
            return this;
        }

        private DocProcessingTypes? _docProcessing;

        public DataForBillingObjectBuilder SetDocProcessing(DocProcessingTypes docProcessing)
        {
            _docProcessing = docProcessing;
            return this;
        }
    }
}
