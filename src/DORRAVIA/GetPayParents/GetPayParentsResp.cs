/*
 * Maps the OK root's PayParents element, turning each PayParent child into one PayParentObject.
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
