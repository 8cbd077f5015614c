/*
 * Maps the OK root: a useConsignmentStock attribute read as an int, and the PayParent items inside
 * PayParents.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.GetConsignmentStock
{
    [XmlRoot("OK")]
    public class GetConsignmentStockResp
    {
        /// <summary>
        /// An attribute value that is not an integer makes deserialization fail.
        /// </summary>
        [XmlAttribute("useConsignmentStock")]
        public int UseConsignmentStock { get; set; }
        
        [XmlArray("PayParents")]
        [XmlArrayItem("PayParent")]
        public List<ConsignmentStockPayParent> PayParents { get; set; }
    }  
}
