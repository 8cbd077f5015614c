/*
 * Maps a firm's billing data as child elements: the firm name and its complement, Ic, Dic, IcDph,
 * and the street, number, city, country and zip code of the address. Unlike GCSBillingDataObject,
 * null values are left out when serializing.
 */
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.GetPayParents
{
    public class BillingDataObject
    {
        [XmlElement("FirmName")]
        public string FirmName { get; set; }

        [XmlElement("FirmNameComplement")]
        public string FirmNameComplement { get; set; }

        [XmlElement("Ic")]
        public string Ic { get; set; }

        [XmlElement("Dic")]
        public string Dic { get; set; }

        [XmlElement("IcDph")]
        public string IcDph { get; set; }

        [XmlElement("FirmAddressStreet")]
        public string FirmAddressStreet { get; set; }

        /// <summary>
        /// The property is named FirmAddressStreetNum, while the element keeps the name
        /// FirmAddressStreetNo.
        /// </summary>
        [XmlElement("FirmAddressStreetNo")]
        public string FirmAddressStreetNum { get; set; }

        [XmlElement("FirmAddressCity")]
        public string FirmAddressCity { get; set; }

        [XmlElement("FirmAddressCountry")]
        public string FirmAddressCountry { get; set; }

        [XmlElement("FirmAddressZipCode")]
        public string FirmAddressZipCode { get; set; }
    }
}
