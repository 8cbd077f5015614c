/*
 * Reads an XML response rooted at OK, collecting PayParent items from inside a PayParents wrapper
 * element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.GetPayParents
{
    [XmlRoot("OK")]
    public class GetPayParentsResp
    {
        [XmlArray("PayParents")]
        [XmlArrayItem("PayParent")]
        public List<PayParentObject> PayParents { get; set; }
    }
}
