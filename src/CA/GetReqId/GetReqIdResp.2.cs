/*
 * OK response that carries a request id and, as a separate element, its twin id.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.GetReqId
{
    [XmlRoot("OK")]
    public class GetReqIdResp
    {
        [XmlElement("ReqID")]
        public string ReqId { get; set; }

        [XmlElement("ReqIDTwin")]
        public string ReqIdTwin { get; set; }
    }
}
