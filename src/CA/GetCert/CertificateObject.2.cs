/*
 * Certificate entry of a get-certificate response: the PEM text from the PEM element, plus type
 * and price kept as strings.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.GetCert
{
    public class CertificateObject
    {
        [XmlElement("PEM")]
        public string Pem { get; set; }

        [XmlElement]
        public string Type { get; set; }

        [XmlElement]
        public string Price { get; set; }
    }
}
