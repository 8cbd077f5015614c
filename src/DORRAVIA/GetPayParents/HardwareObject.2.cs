/*
 * Maps a Hardware element whose data sit in string attributes. Bool helpers interpret the flag
 * attributes, and a list is filled from repeated ItemId children.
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
        /// The helpers are excluded from XML and compare the raw text with "1" exactly. So "1"
        /// gives true, while null, "0", "true" or " 1" give false.
        /// </summary>
        [XmlIgnore]
        public bool IsIsCard => IsCard == "1";

        [XmlAttribute("mandatoryItemId")]
        public string MandatoryItemId { get; set; }
        
        [XmlIgnore]
        public bool IsMandatoryItemId => MandatoryItemId == "1";

        /// <summary>
        /// WithouVat reads the withoutVat attribute, and IsWithoutVat derives its value from it.
        /// </summary>
        [XmlAttribute("withoutVat")]
        public string WithouVat { get; set; }
        
        [XmlIgnore]
        public bool IsWithoutVat => WithouVat == "1";

        [XmlAttribute("priceWithVat")]
        public string PriceWithVat { get; set; }

        [XmlAttribute("priceWithoutVat")]
        public string PriceWithoutVat { get; set; }

        [XmlAttribute("currency")]
        public string Currency { get; set; }

        [XmlAttribute("currencySign")]
        public string CurrencySign { get; set; }

        /// <summary>
        /// Count and the prices stay strings, so callers have to parse them.
        /// </summary>
        [XmlAttribute("count")]
        public string Count { get; set; }

        [XmlElement("ItemId")]
        public List<string> ItemIds { get; set; }
    }
}
