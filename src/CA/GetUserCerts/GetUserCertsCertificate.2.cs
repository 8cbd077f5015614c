using System.Xml.Serialization;

namespace RAConnection.CA.GetUserCerts
{
    /// <summary>
    /// Certificate Element in message
    /// </summary>
    public class GetUserCertsCertificate
    {
        /// <summary>
        /// Certificate serial number
        /// </summary>
        [XmlAttribute("sn")]
        public string SerialNumber { get; set; }

        /// <summary>
        /// Element containing the certificate in the form of PEM along with its hash and serial number
        /// </summary>
        [XmlElement]
        public GetUserCertsX509Object X509 { get; set; }

        /// <summary>
        /// Billing type – mandatory for certificates with support for DORRAVIA permissions
        /// </summary>
        [XmlElement]
        public string BillingType { get; set; }
    }
}
