using System.Xml.Serialization;

namespace RAConnection.CA.GetCert4Card
{
    /// <summary>
    /// Objekt obsahující údaje o sha a samotný sha pro stažení certifikátů
    /// </summary>
    public class DigestsObject
    {
        /// <summary>
        /// OID pro sha algoritmus
        /// </summary>
        [XmlAttribute("algorithm")]
        public string Algorithm { get; set; }
        /// <summary>
        /// Spojené Sha hashe do jednoho stringu pro dočasné certifikáty
        /// </summary>
        [XmlText]
        public string Hashes { get; set; }
    }
}
