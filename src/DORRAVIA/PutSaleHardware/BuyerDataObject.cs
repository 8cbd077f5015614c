/*
 * XML buyer details for a hardware sale, with each element named after its property. The address
 * reuses AddressObject from the certificate request types, and the optional Firm element carries
 * company data.
 */
using RAConnection.CA.PutReq;
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.PutSaleHardware
{
    public class BuyerDataObject
    {
        [XmlElement("Name")]
        public string Name { get; set; }
        [XmlElement("Surname")]
        public string Surname { get; set; }
        [XmlElement("Address")]
        public AddressObject Address { get; set; }
        [XmlElement("Identification")]
        public string Identification { get; set; }
        [XmlElement("Language")]
        public string Language { get; set; }
        [XmlElement("Email")]
        public string Email { get; set; }
        [XmlElement("Firm")]
        public FirmObject Firm { get; set; }
    }
}
