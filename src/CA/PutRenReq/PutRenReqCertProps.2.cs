using RAConnection.CA.PutReq;
using System;
using System.Xml.Serialization;

namespace RAConnection.CA.PutRenReq
{
    /// <summary>
    /// CertificateProperties Element from get provisional certificate request
    /// </summary>
    public class PutRenReqCertProps
    {
        /// <summary>
        /// Serial number of the certificate being renewed in the hexadecimal format (with the "0x" prefix)
        /// </summary>
        [XmlElement]
        public string RenewalCertSN { get; set; }

        /// <summary>
        /// Serial number of renewing certificate for version 3 in the hexadecimal format
        /// </summary>
        [XmlElement]
        public string SignCertSN { get; set; }

        /// <summary>
        /// When null, RenewalDate is omitted. A set value is written by XmlSerializer in
        /// xs:dateTime form, with an offset or Z depending on DateTimeKind.
        /// </summary>
        public bool ShouldSerializeRenewalDate() => RenewalDate != null;
        // where uuuu is the four-digit year, MM is the two-digit month number, dd is the two-digit day, hh is the two-digit hour, mm is the two-digit minute, ss is the two-digit second and S is tenths of a second
        [XmlElement]
        public DateTime? RenewalDate { get; set; }

        /// <summary>
        /// Certificate challenge password
        /// </summary>
        [XmlElement]
        public string CertChallengePassword { get; set; }

        /// <summary>
        /// Type of the certificate for examle: CA_QES
        /// </summary>
        [XmlElement]
        public string CertType { get; set; }

        /// <summary>
        /// Certificate publication according to operator policy. Usually not used because it will be defined by operator according to the CertType
        /// </summary>
        [XmlElement]
        public string CertPublication { get; set; }

        /// <summary>
        /// Certificate delivery
        /// </summary>
        [XmlElement]
        public PutReqCertPropsSendCert? CertSend { get; set; }

        /// <summary>
        /// This keeps CertSend out of the XML when unset. The method name must match the property
        /// name for XmlSerializer to find it.
        /// </summary>
        public bool ShouldSerializeCertSend() => CertSend != null;

        /// <summary>
        /// Certificate validity period in days
        /// </summary>
        [XmlElement]
        public int? CertValidity { get; set; }

        /// <summary>
        /// The same rule applies to CertValidity: null leaves the element out, while 0 is still
        /// written.
        /// </summary>
        public bool ShouldSerializeCertValidity() => CertValidity != null;

        /// <summary>
        /// Selection can be made from among the policy variants for the relevant CertType
        /// </summary>
        [XmlElement]
        public string CertPolicy { get; set; }

        /// <summary>
        /// MPSV
        /// </summary>
        [XmlElement]
        public string MpsvIk { get; set; }
    }
}
