using System.Xml.Serialization;

namespace RAConnection.CA.GetCert4Card
{
    /// <summary>
    /// Obecný objekt obsahující stažený certifikát.
    /// </summary>
    public class GetCert4CardCertObject
    {
        /// <summary>
        /// Certifikát stahování metodou přidání - add nebo přejmenování metodou rename
        /// </summary>
        [XmlAttribute("action")]
        public string Action { get; set; }
        /// <summary>
        /// Vlastní certifikát dočasný ve tvaru PEM s odstaveným dočasným prefixem.
        /// </summary>
        [XmlText]
        public string CertPem { get; set; }
    }
}
