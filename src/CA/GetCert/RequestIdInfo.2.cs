/*
 * ReqID element of a response: the id is the element text, and the state and state_code attributes
 * are kept as strings.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.GetCert
{
    public class RequestIdInfo
    {
        [XmlText]
        public string RequestId { get; set; }

        [XmlAttribute("state")]
        public string State { get; set; }

        [XmlAttribute("state_code")]
        public string StateCode { get; set; }
    }
}
