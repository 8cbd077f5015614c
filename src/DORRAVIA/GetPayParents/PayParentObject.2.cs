/*
 * Maps one pay parent entry. It reads id and issue attributes, descriptive and price child
 * elements, a SaleHardware wrapper of Hardware items, and error code and message elements.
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
        /// Lower-cases Issue before comparing, so "YES" or "Yes" give true. A null Issue gives
        /// false through the null-conditional rather than an exception. The value is not written
        /// back to XML.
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

        /// <summary>
        /// XmlArray together with XmlArrayItem expects a SaleHardware element with Hardware
        /// children, unlike the flat ItemId list in HardwareObject.
        /// </summary>
        [XmlArray("SaleHardware")]
        [XmlArrayItem("Hardware")]
        public List<HardwareObject> SaleHardware { get; set; }

        [XmlElement]
        public string ErrorCode { get; set; }

        [XmlElement]
        public string ErrorMessage { get; set; }
    }
}
