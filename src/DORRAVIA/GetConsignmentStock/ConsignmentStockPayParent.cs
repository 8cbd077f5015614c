/*
 * Maps one pay parent: an id attribute, name, VAT and billing data, plus a SaleHardware element
 * whose Hardware children fill HardwareList.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using RAConnection.DORRAVIA.GetPayParents;

namespace RAConnection.DORRAVIA.GetConsignmentStock
{
    public class ConsignmentStockPayParent
    {
        [XmlAttribute("id")]
        public string Id { get; set; }

        [XmlElement("Name")]
        public string Name { get; set; }

        [XmlElement("Vat")]
        public VatObject Vat { get; set; }

        [XmlElement("BillingData")]
        public GCSBillingDataObject BillingData { get; set; }
        
        /// <summary>
        /// HardwareObject and VatObject are the GetPayParents types, reused here unchanged.
        /// </summary>
        [XmlArray("SaleHardware")]
        [XmlArrayItem("Hardware")]
        public List<HardwareObject> HardwareList { get; set; }
    }
}
