/*
 * Holds a pay parent's id, name and list of configurations, and can build itself from an XML node.
 * ParsePayParentNode reads the id and name attributes, then turns each child node into a
 * Configuration made of its description attribute and inner text.
 */
using System.Collections.Generic;
using System.Xml;

namespace RAConnection.DORRAVIA
{
    public class PayParentConfig
    {
        public PayParentConfig()
        {
            Configurations = new List<Configuration>();
        }
        public PayParentConfig(string payParentId, string name, IList<Configuration> configurations)
        {
            PayParentId = payParentId;
            Name = name;
            Configurations = configurations;
        }

        public string PayParentId { get; set; }
        public string Name { get; set; }
        public IList<Configuration> Configurations { get; set; }

        /// <summary>
        /// A null node gives an empty instance. Child nodes without attributes, such as text nodes,
        /// still add a Configuration, with a null description because of the null-conditional
        /// access.
        /// </summary>
        internal static PayParentConfig ParsePayParentNode(XmlNode node)
        {
            if (node == null)
            {
                return new PayParentConfig();
            }
            PayParentConfig retVal = new PayParentConfig();
            retVal.PayParentId = node.Attributes?.GetNamedItem("id")?.Value;
            retVal.Name = node.Attributes?.GetNamedItem("name")?.Value;
            foreach (XmlNode configNode in node.ChildNodes)
            {
                retVal.Configurations.Add(new Configuration(configNode.Attributes?.GetNamedItem("description")?.Value , configNode.InnerText));
            }
            return retVal;
        }
    }
}
