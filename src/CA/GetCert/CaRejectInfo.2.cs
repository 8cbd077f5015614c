/*
 * Reject detail from the CA read from XML: a code attribute plus the element text as the message.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.GetCert
{
    public class CaRejectInfo
    {
        [XmlAttribute("code")]
        public string Code { get; set; }

        [XmlText]
        public string Message { get; set; }
    }
}
