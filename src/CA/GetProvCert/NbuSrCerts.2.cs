/*
 * Holds two lists of NbuCert, filled from repeated Root and ACA elements respectively.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.GetProvCert
{
    [Serializable]
    public class NbuSrCerts
    {
        [XmlElement("Root")]
        public List<NbuCert> RootCertificates { get; set; }

        [XmlElement("ACA")]
        public List<NbuCert> AcaCertificates { get; set; }
    }
}
