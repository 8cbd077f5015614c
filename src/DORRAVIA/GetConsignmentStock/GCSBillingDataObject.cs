/*
 * Maps a firm's billing data: name, name complement, Ic, Dic, IcDph and the address parts, each as
 * a child element named like its property.
 */
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.GetConsignmentStock
{
    public class GCSBillingDataObject
    {
        [XmlElement("FirmName")]
        public string FirmName { get; set; }

        /// <summary>
        /// Every field except FirmName is marked IsNullable. When serializing, a null value in
        /// those fields is written as an empty element with xsi:nil="true" rather than left out,
        /// whereas a null FirmName is omitted.
        /// </summary>
        [XmlElement("FirmNameComplement", IsNullable = true)]
        public string FirmNameComplement { get; set; }

        [XmlElement("Ic", IsNullable = true)]
        public string Ic { get; set; }

        [XmlElement("Dic", IsNullable = true)]
        public string Dic { get; set; }

        [XmlElement("IcDph", IsNullable = true)]
        public string IcDph { get; set; }

        [XmlElement("FirmAddressStreet", IsNullable = true)]
        public string FirmAddressStreet { get; set; }

        [XmlElement("FirmAddressStreetNo", IsNullable = true)]
        public string FirmAddressStreetNo { get; set; }

        [XmlElement("FirmAddressCity", IsNullable = true)]
        public string FirmAddressCity { get; set; }

        [XmlElement("FirmAddressCountry", IsNullable = true)]
        public string FirmAddressCountry { get; set; }

        [XmlElement("FirmAddressZipCode", IsNullable = true)]
        public string FirmAddressZipCode { get; set; }
    }
}
