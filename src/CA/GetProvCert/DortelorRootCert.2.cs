/*
 * One Root element: a short_name attribute, the PEM and CMF texts, and one repeated CertPolicy
 * element for each CertificatePolicy.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.GetProvCert
{
    [Serializable]
    public class DortelorRootCert
    {
        [XmlAttribute("short_name")]
        public string ShortName { get; set; }

        [XmlElement("PEM")]
        public string Pem { get; set; }

        [XmlElement("CMF")]
        public string Cmf { get; set; }

        [XmlElement("CertPolicy")]
        public List<CertificatePolicy> CertPolicies { get; set; }
    }
}
