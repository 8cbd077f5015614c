/*
 * One subject criterion, pairing an OID with a value that carries a case_sensitive flag.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.GetCertificates
{
    internal class CertSubject
    {
        [XmlElement("OID")]
        public string Oid { get; set; }

        [XmlElement("Value")]
        public CertSubjectValue Value { get; set; }
    }
}
