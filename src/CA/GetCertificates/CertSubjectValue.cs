/*
 * Subject value whose text is the content and whose case_sensitive attribute is kept as a string,
 * not as a boolean.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.GetCertificates
{
    internal class CertSubjectValue
    {
        [XmlAttribute("case_sensitive")]
        public string CaseSensitive { get; set; }

        [XmlText]
        public string Value { get; set; }
    }
}
