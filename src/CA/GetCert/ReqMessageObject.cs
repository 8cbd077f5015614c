/*
 * A message element read as its text, with its type attribute kept as a string.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.GetCert
{
    public class ReqMessageObject
    {
        [XmlAttribute("type")]
        public string Type { get; set; }

        [XmlText]
        public string Message { get; set; }
    }
}
