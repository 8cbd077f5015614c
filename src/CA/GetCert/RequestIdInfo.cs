using System.Xml.Serialization;

namespace RAConnection.CA.GetCert
{
    /// <summary>
    /// Request object with informations
    /// </summary>
    public class RequestIdInfo
    {
        /// <summary>
        /// Request ID
        /// </summary>
        [XmlText]
        public string RequestId { get; set; }
        /// <summary>
        /// Request state
        /// </summary>
        [XmlAttribute("state")]
        public string State { get; set; }
        /// <summary>
        /// Request code
        /// </summary>
        [XmlAttribute("state_code")]
        public string StateCode { get; set; }
    }
}
