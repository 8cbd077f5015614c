using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.CA.GetCert4Card
{
    /// <summary>
    /// Objekt obsahující jednotlivé požadavky pro strahování certifikátů
    /// </summary>
    public class GetCert4CardReq
    {
        /// <summary>
        /// Objekt obsahující údaje o sha a samotný sha pro stažení certifikátů
        /// </summary>
        [XmlElement("Digests")]
        public DigestsObject Digests { get; set; }
        /// <summary>
        /// Specifikace recertifikace spojené s požadavkem na stažení certifikátů.
        /// </summary>
        [XmlElement]
        public GetCert4CardValidity CertificateValidity { get; set; }
        /// <summary>
        /// Certifikáty určené pro zrušení
        /// </summary>
        [XmlElement("CertificateToDelete")]
        public List<string> CertificatesToDelete { get; set; }
        /// <summary>
        /// Nepovinná informace jaký server obsluhuje request
        /// </summary>
        [XmlElement]
        public GetCert4CardCaServer? CAServer { get; set; }

        /// <summary>
        /// XmlSerializer finds this method by its name, ShouldSerialize plus the property name.
        /// Returning false keeps the CAServer element out of the XML when no server was chosen.
        /// Renaming the property without renaming this method drops that rule.
        /// </summary>
        public bool ShouldSerializeCAServer()
        {
            return CAServer.HasValue;
        }
    }
}
