using System.Xml.Serialization;

namespace RAConnection.CA.RevokeCert
{
    /// <summary>
    /// Submessage "Request" from RevokeCert message
    /// </summary>
    public class RevokeCertReq
    {
        /// <summary>
        /// CertificateNumber in hex format
        /// </summary>
        [XmlElement]
        public string CertSN { get; set; }

        /// <summary>
        /// Challange password of the certificate
        /// </summary>
        [XmlElement]
        public string CertChallengePassword { get; set; }

        // Should CRLReason be serialized
        public bool ShouldSerializeCRLReason() => CRLReason != null;

        /// <summary>
        /// Reason of revocation
        /// </summary>
        [XmlElement]
        public CrlReasons? CRLReason { get; set; }
    }
}
