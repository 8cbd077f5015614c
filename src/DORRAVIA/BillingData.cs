/*
 * Holds a company's billing details as plain strings and fills them from an XML node whose child
 * elements each carry one field.
 */
using System.Xml;

namespace RAConnection.DORRAVIA
{
    public class BillingData
    {
        public BillingData()
        {
        }
        
        public string FirmName { get; set; }

        public string FirmNameComplement { get; set; }

        public string Ic { get; set; }

        public string Dic { get; set; }

        public string IcDph { get; set; }

        public string FirmAddressStreet { get; set; }

        public string FirmAddressStreetNum { get; set; }

        public string FirmAddressCity { get; set; }

        public string FirmAddressCountry { get; set; }

        public string FirmAddressZipCode { get; set; }

        /// <summary>
        /// Walks the node's direct children and copies each known element's inner text into the
        /// matching property. Unknown elements and all attributes are ignored, a missing element
        /// leaves its property null, and if an element repeats, the last one wins. A null node
        /// yields an empty object instead of null, so callers always get a usable instance.
        /// </summary>
        internal static BillingData ParseBillingDataNode(XmlNode node)
        {
            if (node == null)
            {
                return new BillingData();
            }

            var billing = new BillingData();

            foreach (XmlNode childNode in node.ChildNodes)
            {
                // Element names are matched exactly and case-sensitively, so an element named
                // "firmName" would be skipped.
                switch (childNode.Name)
                {
                    case "FirmName":
                        billing.FirmName = childNode.InnerText;
                        break;

                    case "FirmNameComplement":
                        billing.FirmNameComplement = childNode.InnerText;
                        break;

                    case "Ic":
                        billing.Ic = childNode.InnerText;
                        break;

                    case "Dic":
                        billing.Dic = childNode.InnerText;
                        break;

                    case "IcDph":
                        billing.IcDph = childNode.InnerText;
                        break;

                    case "FirmAddressStreet":
                        billing.FirmAddressStreet = childNode.InnerText;
                        break;

                    // The XML element is FirmAddressStreetNo while the property is
                    // FirmAddressStreetNum.
                    case "FirmAddressStreetNo":
                        billing.FirmAddressStreetNum = childNode.InnerText;
                        break;

                    case "FirmAddressCity":
                        billing.FirmAddressCity = childNode.InnerText;
                        break;

                    case "FirmAddressCountry":
                        billing.FirmAddressCountry = childNode.InnerText;
                        break;

                    case "FirmAddressZipCode":
                        billing.FirmAddressZipCode = childNode.InnerText;
                        break;

                }
            }

            return billing;
        }
    }
}
