/*
 * Response under the OK root: each Certificate element becomes one list entry, and the CA
 * certificates arrive as one string.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.GetCert4Card
{
    [XmlRoot("OK")]
    public class GetCert4CardResp
    {
        [XmlElement("Certificate")]
        public List<GetCert4CardCertObject> Certificates { get; set; }

        [XmlElement("CACertificates")]
        public string CACertificates { get; set; }
    }
}
