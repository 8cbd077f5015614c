/*
 * Describes one pay parent, identified by id and name, together with its list of configurations.
 * ParsePayParentNode builds it from an XML node: id and name come from attributes, and each child
 * node becomes one Configuration. A null node yields an empty instance with an empty list rather
 * than null.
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

        /// <summary>
        /// Stores the given list as is; unlike the parameterless constructor, a null argument
        /// leaves Configurations null.
        /// </summary>
        public PayParentConfig(string payParentId, string name, IList<Configuration> configurations)
        {
            PayParentId = payParentId;
            Name = name;
            Configurations = configurations;
        }

        /// <summary>
        /// Id PayParent - 001,002
        /// </summary>
        public string PayParentId { get; set; }

        public string Name { get; set; }

        public IList<Configuration> Configurations { get; set; }


        /// <summary>
        /// Parse paypearents node from XML 
        /// </summary>
        /// <param name="node"></param>
        internal static PayParentConfig ParsePayParentNode(XmlNode node)
        {
            if (node == null)
            {
                return new PayParentConfig();
            }

            var payparent = new PayParentConfig();

            payparent.PayParentId = node.Attributes?.GetNamedItem("id")?.Value;
            payparent.Name = node.Attributes?.GetNamedItem("name")?.Value;

            // Each child node becomes one Configuration, with its description attribute as
            // Description and its whole inner text as ConfigBase64. A child without that attribute
            // gets a null description.
            foreach (XmlNode cfNode in node.ChildNodes)
            {
                payparent.Configurations.Add(
                    new Configuration(cfNode.Attributes?.GetNamedItem("description")?.Value,
                                           cfNode.InnerText));

            }

            return payparent;

        }
    }
}
