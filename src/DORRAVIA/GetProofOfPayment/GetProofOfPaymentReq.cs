/*
 * Writes the certificate serial number, Akid, request id and request database as Sn, Akid, ReqId
 * and ReqDb elements, under a root element named OK.
 */
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.GetProofOfPayment
{
    [XmlRoot("OK")]
    public class GetProofOfPaymentReq
    {
        [XmlElement("Sn")]
        public string CertificateSerialNumber { get; set; }
        
        [XmlElement("Akid")]
        public string Akid { get; set; }
        
        [XmlElement("ReqId")]
        public string RequestId { get; set; }
        
        [XmlElement("ReqDb")]
        public string RequestDb { get; set; }
    }
}
