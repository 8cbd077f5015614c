/*
 * Describes one hardware item and builds it from an XML node's attributes, with a list of
 * mandatory ids taken from the node's children. Flags are true only when their attribute is
 * exactly "1". Prices accept a dot as the decimal mark, and a missing or unparseable price or
 * count leaves zero. A null node yields an empty Hardware with an empty id list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace RAConnection.DORRAVIA
{
    public class Hardware
    {
        /// <summary>
        /// Uses a comma as the decimal separator and a space as the group separator; the parser
        /// turns dots into commas before these rules are applied.
        /// </summary>
        private static readonly NumberFormatInfo PriceFormat = new NumberFormatInfo
        {
            NumberDecimalSeparator = ",",
            NumberGroupSeparator = " "
        };

        public Hardware(){
            HardwareMandatoryIds = new List<string>();
        }
        /// <summary>
        /// ID from configuration
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Description from configuration
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Value is "1" if HW is card in configuration
        /// </summary>
        public bool IsCard { get; set; }

        /// <summary>
        /// Value is "1" if a mandatory item id is required in configuration
        /// </summary>
        public bool MandatoryItemIdRequired { get; set; }

        public bool IsWithoutVat { get; set; }

        public decimal PriceWithVat { get; set; }

        public decimal PriceWithoutVat { get; set; }

        public string Currency { get; set; }

        public string CurrencySign { get; set; }

        public int Count { get; set; }

        public IList<string> HardwareMandatoryIds { get; set; }

        public static Hardware ParseFromXMlNode(XmlNode node)
        {
            if(node == null)
            {
                return new Hardware();
            }
            var retVal = new Hardware();
            retVal.Id = node.Attributes?.GetNamedItem("id")?.Value;
            retVal.Description = node.Attributes?.GetNamedItem("description")?.Value;
            retVal.IsCard = node.Attributes?.GetNamedItem("isCard")?.Value == "1" ? true : false;
            retVal.MandatoryItemIdRequired = node.Attributes?.GetNamedItem("mandatoryItemId")?.Value == "1" ? true : false;
            retVal.IsWithoutVat = node.Attributes?.GetNamedItem("withoutVat")?.Value == "1" ? true : false;
            // If the attribute is absent, the null-conditional chain yields null and the price
            // stays 0. Otherwise "1 234.50" becomes "1 234,50" and parses to 1234.50 with
            // PriceFormat.
            var priceWithvatStr = node.Attributes?.GetNamedItem("priceWithVat")?.Value.Replace('.', ',');
            // TryParse guards the Parse call, so a malformed price leaves 0 instead of throwing.
            if (!string.IsNullOrWhiteSpace(priceWithvatStr) && decimal.TryParse(priceWithvatStr, NumberStyles.Number, PriceFormat, out _))
            {
                retVal.PriceWithVat = decimal.Parse(priceWithvatStr, NumberStyles.Number, PriceFormat);
            }
            var priceWithoutvatStr = node.Attributes?.GetNamedItem("priceWithoutVat")?.Value.Replace('.', ',');
            if (!string.IsNullOrWhiteSpace(priceWithoutvatStr) && decimal.TryParse(priceWithoutvatStr, NumberStyles.Number, PriceFormat, out _))
            {
                retVal.PriceWithoutVat = decimal.Parse(priceWithoutvatStr, NumberStyles.Number, PriceFormat);
            }
            retVal.Currency = node.Attributes?.GetNamedItem("currency")?.Value;
            retVal.CurrencySign = node.Attributes?.GetNamedItem("currencySign")?.Value;
            
            var countStr = node.Attributes?.GetNamedItem("count")?.Value;
           
            // Parsed with the current culture's integer rules, so "2" gives 2, while a value with
            // group separators or decimals leaves Count at 0.
            if (!string.IsNullOrWhiteSpace(countStr) && int.TryParse(countStr, out _))
            {
                retVal.Count = int.Parse(countStr);
            }

            if (!node.HasChildNodes)
            {
                return retVal;
            }

            // Every child node, in document order, adds its inner text as one mandatory id;
            // InnerText flattens any nested markup.
            foreach (XmlNode hardwareMandatoryId in node.ChildNodes)
            {
                retVal.HardwareMandatoryIds.Add(hardwareMandatoryId.InnerText);
            }

            return retVal;
        }

    }
}
