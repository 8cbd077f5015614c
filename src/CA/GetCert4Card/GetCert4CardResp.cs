using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.CA.GetCert4Card
{
    /// <summary>
    /// Informace o stahovaných certifikátech
    /// </summary>
    [XmlRoot("OK")]
    public class GetCert4CardResp
    {
        /// <summary>
        /// Seznam stažených certifikátů
        /// </summary>
        [XmlElement("Certificate")]
        public List<GetCert4CardCertObject> Certificates { get; set; }
        /// <summary>
        /// Seznam stažených CA certifikátů
        /// </summary>
        [XmlElement("CACertificates")]
        public string CACertificates { get; set; }
    }
}
