/*
 * Request body for card certificates; each entry of CertificatesToDelete becomes its own
 * CertificateToDelete element.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.GetCert4Card
{
    public class GetCert4CardReq
    {
        [XmlElement("Digests")]
        public DigestsObject Digests { get; set; }

        [XmlElement]
        public GetCert4CardValidity CertificateValidity { get; set; }

        [XmlElement("CertificateToDelete")]
        public List<string> CertificatesToDelete { get; set; }

        [XmlElement]
        public GetCert4CardCaServer? CAServer { get; set; }

        /// <summary>
        /// XmlSerializer calls this method by naming convention, so the CAServer element is written
        /// only when a value is set.
        /// </summary>
        public bool ShouldSerializeCAServer()
        {
            return CAServer.HasValue;
        }
    }
}
