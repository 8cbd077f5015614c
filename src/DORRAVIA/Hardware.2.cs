/*
 * Describes one hardware item offered for sale, built from the attributes and child elements of an
 * XML node. ParseFromXMlNode reads the id and description, three flags where "1" means true, two
 * prices, currency data and a count. It then adds each child node's text as a mandatory hardware
 * id. Values that are missing or fail to parse leave the property at its default: null, false or
 * 0.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace RAConnection.DORRAVIA
{
    public class Hardware
    {
        /// <summary>
        /// Uses a comma as the decimal separator and a space as the group separator, independent of
        /// the machine culture.
        /// </summary>
        private static readonly NumberFormatInfo PriceFormat = new NumberFormatInfo
        {
            NumberDecimalSeparator = ",",
            NumberGroupSeparator = " "
        };

        public Hardware()
        {
            HardwareMandatoryIds = new List<string>();
        }

        public string Id { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Určuje, jestli jde o čipovou kartu
        /// </summary>
        public bool IsCard { get; set; }

        /// <summary>
        /// Určuje, jestli je hardware závislé na jiném hardware pro PayParent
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
            if (node == null)
            {
                return new Hardware();
            }

            var hardware = new Hardware();

            hardware.Id = node.Attributes?.GetNamedItem("id")?.Value;
            hardware.Description = node.Attributes?.GetNamedItem("description")?.Value;
            // Any value other than exactly "1", including a missing attribute, gives false.
            hardware.IsCard = node.Attributes?.GetNamedItem("isCard")?.Value == "1" ? true : false;
            hardware.MandatoryItemIdRequired = node.Attributes?.GetNamedItem("mandatoryItemId")?.Value == "1" ? true : false;
            hardware.IsWithoutVat = node.Attributes?.GetNamedItem("withoutVat")?.Value == "1" ? true : false;

            // Dots are turned into commas to match PriceFormat, so "1234.50" becomes "1234,50" and
            // parses to 1234.50. "1 234.50" also works, because the space is the group separator.
            // A missing attribute short-circuits to null and leaves the price at 0.
            var strPriceWithVat = node.Attributes?.GetNamedItem("priceWithVat")?.Value.Replace('.',',');

            if (!string.IsNullOrWhiteSpace(strPriceWithVat) && decimal.TryParse(strPriceWithVat, NumberStyles.Number, PriceFormat, out _))
            {
                hardware.PriceWithVat = decimal.Parse(strPriceWithVat, NumberStyles.Number, PriceFormat);
            }

            var strPriceWithoutVat = node.Attributes?.GetNamedItem("priceWithoutVat")?.Value.Replace('.', ',');

            if (!string.IsNullOrWhiteSpace(strPriceWithoutVat) && decimal.TryParse(strPriceWithoutVat, NumberStyles.Number, PriceFormat, out _))
            {
                hardware.PriceWithoutVat = decimal.Parse(strPriceWithoutVat, NumberStyles.Number, PriceFormat);
            }

            hardware.Currency = node.Attributes?.GetNamedItem("currency")?.Value;
            hardware.CurrencySign = node.Attributes?.GetNamedItem("currencySign")?.Value;

            // Parsed with the current culture; a missing or non-numeric count leaves 0.
            var countStr = node.Attributes?.GetNamedItem("count")?.Value;

            if (!string.IsNullOrWhiteSpace(countStr) && int.TryParse(countStr, out _))
            {
                hardware.Count = int.Parse(countStr);
            }

            if (!node.HasChildNodes)
            {
                return hardware;
            }

            // Every child node's text is added in document order, whatever the element name.
            foreach (XmlNode mandatoryNode in node.ChildNodes)
            {
                hardware.HardwareMandatoryIds.Add(mandatoryNode.InnerText);
            }

            return hardware;
        }
    }
}
