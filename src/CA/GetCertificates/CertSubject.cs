using System.Xml.Serialization;

namespace RAConnection.CA.GetCertificates
{
    /// <summary>
    /// One condition on the certificate Subject: the attribute OID plus the value to match. The
    /// request body joins several of these with AND.
    /// </summary>
    internal class CertSubject
    {
        /// <summary>
        /// Required
        /// </summary>
        [XmlElement("OID")]
        public string Oid { get; set; }
        /// <summary>
        /// Required
        /// </summary>
        [XmlElement("Value")]
        public CertSubjectValue Value { get; set; }
    }

    internal class CertSubjectValue
    {
        /// <summary>
        /// Volitelné, jednotlivé podmínky pro specifikace jednotlivých údajů v Subject na struktuře [X501]. Hledaný patern se testuje
        /// vůči patternu v certifikátu. Pokud oba patterny končí hvězdičkou „*“, potom je platnost i při zkrácení „short“.
        /// Hodnota argumentu „case_sensitive“ může ovlivnit porovnávání pro jednotlivé atributy, které mohou být typu „case-sensitive“.
        /// </summary>
        [XmlAttribute("case_sensitive")]
        public string CaseSensitive { get; set; }
        /// <summary>
        /// The pattern itself is written as element text, so case_sensitive sits beside it as an
        /// attribute.
        /// </summary>
        [XmlText]
        public string Value { get; set; }
    }
}
