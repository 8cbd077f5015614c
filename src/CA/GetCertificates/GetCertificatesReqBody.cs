using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.CA.GetCertificates
{
    /// <summary>
    /// Search criteria for certificates, where every member is optional. XmlSerializer writes no
    /// element for a null string, list or nullable value, so anything left unset is simply missing
    /// from the request rather than sent empty.
    /// </summary>
    internal class GetCertificatesReqBody
    {
        /// <summary>
        /// Volitelný řetězec, hexa bytů: [keyID] pro specifikaci nadřazeného certifikátu (hodnota keyID),
        /// pro testování platnosti je nutný ještě Subject tohoto nadřazeného certfikátu.
        /// </summary>
        [XmlElement]
        public string AuthorityKeyIdentifier { get; set; }
        /// <summary>
        /// Volitelný od certifikátu, kde je hodnota v intervalu 0-18446744073709551615.
        /// </summary>
        [XmlElement]
        public string SNFrom { get; set; }
        /// <summary>
        /// Volitelný do certifikátu, kde je hodnota v intervalu 0-18446744073709551615.
        /// </summary>
        [XmlElement]
        public string SNTo { get; set; }
        /// <summary>
        /// Type of certifiacte.
        /// </summary>
        [XmlElement]
        public string BillingType { get; set; }
        /// <summary>
        /// Volitelný, specifikuje první nebo další generaci certifikátů (reissue).
        /// </summary>
        [XmlElement]
        public CertGeneration? Generation { get; set; }
        /// <summary>
        /// Volitelný, datum a čas uvolnění certifikátu do období platnosti od, kde je datum a čas ve standardu dateTime-ISO-8601.
        /// </summary>
        [XmlElement]
        public DateTime? ReleaseTimeFrom { get; set; }
        /// <summary>
        /// Volitelný, datum a čas uvolnění certifikátu do období platnosti do, kde je datum a čas ve standardu dateTime-ISO-8601.
        /// </summary>
        [XmlElement]
        public DateTime? ReleaseTimeTo { get; set; }
        /// <summary>
        /// Each entry becomes its own PayParentID element, with no wrapping element around them. An
        /// empty or null list writes nothing, and duplicates are written as many times as they
        /// occur.
        /// </summary>
        [XmlElement]
        public List<string> PayParentID { get; set; }
        /// <summary>
        /// Volitleny, specifikace validity certifikátu. Pokud tento parametr není zadán, potom dochází k prohledávání na platné certifikáty.
        /// </summary>
        [XmlElement]
        public CertValidity? Validity { get; set; }
        /// <summary>
        /// Volitelný, specifikuje nabídnutí certifikátů, které budou expirovat v budoucnosti (návrh na ReIssue).
        /// Rozsah od do je dán v hodnotě atributu „validity“, jinak není hodnota omezena.
        /// </summary>
        [XmlElement]
        public MandateExtensionTypes? WaitingForMandateExtension { get; set; }
        /// <summary>
        /// Volitelný, hledání certifikátu pro validační e-mail.
        /// </summary>
        [XmlElement]
        public string Email { get; set; }
        /// <summary>
        /// Volitelný, definice rozšiřujících podmínek pro Subject certifikátu, jednotlivé prvky se spojují logickou AND (konjunkce).
        /// </summary>
        [XmlElement("Subject")]
        public List<CertSubject> Subject { get; set; }
    }
}
