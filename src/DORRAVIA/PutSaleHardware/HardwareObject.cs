/*
 * One sold item, written as a Hardware element with id and itemId attributes.
 */
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.PutSaleHardware
{
    public class HardwareObject
    {
        [XmlAttribute("id")]
        public string id { get; set; }

        [XmlAttribute("itemId")]
        public string itemId { get; set; }
    }
}
