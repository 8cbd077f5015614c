/*
 * XML-mapped price with currency attributes and two price elements kept as raw strings. WithVat is
 * true only when the withoutVat attribute is exactly "0", so a missing attribute counts as false.
 */
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA
{
    public class DorraviaPriceObject
    {
        [XmlAttribute("currency")]
        public string Currency { get; set; }

        [XmlAttribute("sign")]
        public string CurrencySign { get; set; }

        [XmlAttribute("withoutVat")]
        public string IsWithoutVat { get; set; }

        public bool WithVat => IsWithoutVat == "0";

        [XmlElement("WithoutVat")]
        public string WithoutVatPrice { get; set; }

        [XmlElement("WithVat")]
        public string WithVatPrice { get; set; }
    }
}
