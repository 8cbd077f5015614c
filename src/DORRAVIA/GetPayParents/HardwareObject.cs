/*
 * Maps one hardware item offered for sale. Its flags, prices, currency and count arrive as text
 * attributes, and its item ids arrive as repeated ItemId elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.GetPayParents
{
    public class HardwareObject
    {
        [XmlAttribute("id")]
        public string Id { get; set; }

        [XmlAttribute("description")]
        public string Description { get; set; }

        [XmlAttribute("isCard")]
        public string IsCard { get; set; }


        /// <summary>
        /// IsIsCard, IsMandatoryItemId and IsWithoutVat each return true only for the exact text
        /// "1"; "0", "true" or a missing attribute give false.
        /// </summary>
        [XmlIgnore]
        public bool IsIsCard => IsCard == "1";

        [XmlAttribute("mandatoryItemId")]
        public string MandatoryItemId { get; set; }

        [XmlIgnore]
        public bool IsMandatoryItemId => MandatoryItemId == "1";

        [XmlAttribute("withoutVat")]
        public string WithouVat { get; set; }

        [XmlIgnore]
        public bool IsWithoutVat => WithouVat == "1";

        /// <summary>
        /// Prices and count stay strings and are not parsed here, so handling their number format
        /// is left to the caller.
        /// </summary>
        [XmlAttribute("priceWithVat")]
        public string PriceWithVat { get; set; }

        [XmlAttribute("priceWithoutVat")]
        public string PriceWithoutVat { get; set; }

        [XmlAttribute("currency")]
        public string Currency { get; set; }

        [XmlAttribute("currencySign")]
        public string CurrencySign { get; set; }

        [XmlAttribute("count")]
        public string Count { get; set; }

        [XmlElement("ItemId")]
        public List<string> ItemIds { get; set; }
    }
}
