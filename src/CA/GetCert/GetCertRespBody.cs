/*
 * Maps the OK root of a get-certificate response. It holds the request id with its state, an
 * optional twin id, the certificate, the reject reasons and a message.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.GetCert
{
    [XmlRoot("OK")]
    public class GetCertRespBody
    {
        [XmlElement("ReqID")]
        public RequestIdInfo ReqInfo { get; set; }

        [XmlElement]
        public string ReqIDTwin { get; set; }

        [XmlElement]
        public CertificateObject Certificate { get; set; }

        [XmlElement("ReqRejectReason")]
        public ReqRejectReasonObject ReqRejectInfo { get; set; }

        [XmlElement("ReqMessage")]
        public ReqMessageObject ReqMessage { get; set; }
    }
}
