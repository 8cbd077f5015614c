using System.Xml.Serialization;

namespace RAConnection.CA.CancelReq
{
    /// <summary>
    /// Objekt obsahující požadavek o zrušení existujícího certifikátu. Certifikát se blokí.
    /// </summary>
    public class CancelReqBody
    {
        /// <summary>
        /// Unique request ID for submitted certificate
        /// </summary>
        [XmlElement("ReqID")]
        public string RequestId { get; set; }
    }
}
