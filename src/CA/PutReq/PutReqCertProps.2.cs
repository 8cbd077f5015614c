using System.Xml.Serialization;

namespace RAConnection.CA.PutReq
{
    /// <summary>
    /// CertificateProperties Element from get provisional certificate request
    /// </summary>
    public class PutReqCertProps
    {
        /// <summary>
        /// CertChallengePassword
        /// </summary>
        [XmlElement]
        public string CertChallengePassword { get; set; }

        /// <summary>
        /// Type of the certificate for example: CA_QES or other operator specific
        /// </summary>
        [XmlElement]
        public string CertType { get; set; }

        /// <summary>
        /// Sign certificate SN
        /// If this certificate is to be used on server side, the SN of the server certificate is to be filled in
        /// </summary>
        [XmlElement]
        public string ServerCertSN { get; set; }

        /// <summary>
        /// Certificate publication according to operator policy.
        /// Usually not used because it will be defined by operator according to the CertType
        /// </summary>
        [XmlElement]
        public string CertPublication { get; set; }

        /// <summary>
        /// Certificate delivery – typ PutReqCertPropsSendCert
        /// </summary>
        [XmlElement]
        public PutReqCertPropsSendCert? CertSend { get; set; }

        /// <summary>
        /// XmlSerializer finds this method by name, and it leaves CertSend out when unset. String
        /// properties need no such method, because null reference-type elements are already
        /// omitted.
        /// </summary>
        public bool ShouldSerializeCertSend()
        {
            return CertSend != null;
        }

        /// <summary>
        /// Certificate validity period in days
        /// </summary>
        [XmlElement]
        public int? CertValidity { get; set; }

        /// <summary>
        /// With this method, a null CertValidity writes no element, while 0 is still written as 0
        /// days.
        /// </summary>
        public bool ShouldSerializeCertValidity()
        {
            return CertValidity != null;
        }

        /// <summary>
        /// Value will be checked by SK
        /// </summary>
        [XmlElement]
        public string CertIssuer { get; set; }

        /// <summary>
        /// selection can be made from among the policy variants for the relevant CertType
        /// </summary>
        [XmlElement]
        public string CertPolicy { get; set; }

        /// <summary>
        /// MPSV 
        /// </summary>
        [XmlElement]
        public string MpsvIk { get; set; }

        /// <summary>
        /// Publication in CT
        /// </summary>
        [XmlElement]
        public string CertTransparency { get; set; }

        /// <summary>
        /// PSD2 Element in XML response to Get Provisional certificate request
        /// </summary>
        [XmlElement]
        public Psd2Object PSD2 { get; set; }
    }
}
