/*
 * One returned certificate: the PEM text plus an action attribute kept as a plain string.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.GetCert4Card
{
    public class GetCert4CardCertObject
    {
        [XmlAttribute("action")]
        public string Action { get; set; }

        [XmlText]
        public string CertPem { get; set; }
    }
}
