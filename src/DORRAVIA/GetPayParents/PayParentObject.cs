/*
 * Maps one pay parent: id and issue attributes, then name, default, conformity, price, VAT,
 * publishing and sending options, instruction, email and storage values, hardware for sale, error
 * code and message, billing data and the electronic confirmation of employment. All values except
 * price, VAT, hardware, billing and confirmation stay raw text, and CanIssue is the only one
 * interpreted here.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.GetPayParents
{
    public class PayParentObject
    {
        [XmlAttribute("id")]
        public string Id { get; set; }

        [XmlAttribute("issue")]
        public string Issue { get; set; }

        /// <summary>
        /// Compares in lower case, so "yes", "Yes" and "YES" all give true. A missing attribute
        /// leaves Issue null, which gives false.
        /// </summary>
        [XmlIgnore]
        public bool CanIssue => Issue?.ToLower() == "yes";

        [XmlElement]
        public string Name { get; set; }

        [XmlElement]
        public string Default { get; set; }

        [XmlElement]
        public string ClassConformity { get; set; }

        [XmlElement]
        public PriceObject Price { get; set; }

        [XmlElement]
        public VatObject Vat { get; set; }

        [XmlElement]
        public string PublishCert { get; set; }

        [XmlElement]
        public string SendCert { get; set; }

        [XmlElement]
        public string OpraInstruction { get; set; }

        [XmlElement]
        public string EmailRequired { get; set; }

        [XmlElement]
        public string InsertIntoStorage { get; set; }

        [XmlArray("SaleHardware")]
        [XmlArrayItem("Hardware")]
        public List<HardwareObject> SaleHardware { get; set; }

        [XmlElement]
        public string ErrorCode { get; set; }

        [XmlElement]
        public string ErrorMessage { get; set; }

        [XmlElement("BillingData")]
        public BillingDataObject BillingData { get; set; }

        /// <summary>
        /// The property named EPozp is filled from the UseElectronicConfirmationOfEmployment
        /// element.
        /// </summary>
        [XmlElement("UseElectronicConfirmationOfEmployment")]
        public ElectronicConfirmationOfEmploymentObject EPozp { get; set; }
    }
}
