/*
 * One RaInfo message: the id as an attribute, an urgency flag, and the title and text kept as
 * base64 strings that this type does not decode.
 */
using System.Xml.Serialization;

namespace RAConnection.RaInfo.GetUnreadMessage
{
    public class Message
    {
        [XmlAttribute("id")]
        public int Id {get;set;}
        [XmlElement("Urgent")]
        public bool IsUrgent { get; set; }
        [XmlElement("Title")]
        public string TitleBase64Str { get; set; }
        [XmlElement("Text")]
        public string TextBase64Str { get; set; }
    }
}
