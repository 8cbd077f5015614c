/*
 * Maps a price element. Currency, sign and withoutVat are attributes, and the amounts without and
 * with VAT are the WithoutVat and WithVat child elements.
 */
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.GetPayParents
{
    public class PriceObject
    {
        [XmlAttribute("currency")]
        public string Currency { get; set; }

        [XmlAttribute("sign")]
        public string CurrencySign { get; set; }

        /// <summary>
        /// Holds the attribute's raw text, not a bool.
        /// </summary>
        [XmlAttribute("withoutVat")]
        public string IsWithoutVat { get; set; }

        [XmlElement("WithoutVat")]
        public string WithoutVatPrice { get; set; }

        [XmlElement("WithVat")]
        public string WithVarPrice { get; set; }
    }
}
