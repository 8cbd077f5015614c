using System.Xml.Serialization;

namespace RAConnection.CA.GetProvCert
{
    /// <summary>
    /// The provider certificate response under the OK root, split into DORTELOR and NBUSR groups.
    /// </summary>
    [Serializable]
    [XmlRoot("OK")]
    public class GetProvCertResponse
    {
        [XmlElement("DORTELOR")]
        public DortelorRootCerts DortelorCertificates { get; set; }

        [XmlElement("NBUSR")]
        public NbuSrCerts NbuSrCertificates { get; set; }
    }
}
