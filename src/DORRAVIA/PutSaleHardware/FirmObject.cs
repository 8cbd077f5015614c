/*
 * XML company data for a buyer: a name, a shared AddressObject, and IC, DIC and ICDPH elements
 * kept as plain strings.
 */
using RAConnection.CA.PutReq;
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.PutSaleHardware
{
    public class FirmObject
    {
        [XmlElement("Name")]
        public string Name { get; set; }
        [XmlElement("Address")]
        public AddressObject Address { get; set; }
        [XmlElement("IC")]
        public string IC { get; set; }
        [XmlElement("DIC")]
        public string DIC { get; set; }
        [XmlElement("ICDPH")]
        public string ICDPH { get; set; }
    }
}
