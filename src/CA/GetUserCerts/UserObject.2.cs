/*
 * One matched user: match_type is parsed as an int, id comes from an attribute, and the
 * certificates are wrapped in a CertificateList element with one Certificate child each.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.GetUserCerts
{
    public class UserObject
    {
        [XmlAttribute("match_type")]
        public int MatchType { get; set; }

        [XmlAttribute("id")]
        public string Id { get; set; }

        [XmlArray("CertificateList")]
        [XmlArrayItem("Certificate")]
        public List<GetUserCertsCertificate> CertificateList { get; set; }
    }
}
