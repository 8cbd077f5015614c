using System.Xml.Serialization;

namespace RAConnection.CA.GetUserCerts
{
    /// <summary>
    /// Element containing the new certificate
    /// </summary>
    public class GetUserCertsX509Object
    {
        /// <summary>
        /// New certificate, PEM encoded, BASE64 encoding with header and end line.
        /// PEM header: "-----BEGIN CERTIFICATE-----" 
        /// PEM end: "-----END CERTIFICATE-----"
        /// </summary>
        [XmlElement("PEM")]
        public string Pem { get; set; }
    }
}
