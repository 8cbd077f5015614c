/*
 * A certificate given as PEM text, with its file name in a file_name attribute.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.GetProvCert
{
    [Serializable]
    public class NbuCert
    {
        [XmlAttribute("file_name")]
        public string FileName { get; set; }

        [XmlText]
        public string Pem { get; set; }
    }
}
