/*
 * Digests element, written with the algorithm as an attribute and all the hashes as one text
 * value.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.GetCert4Card
{
    public class DigestsObject
    {
        [XmlAttribute("algorithm")]
        public string Algorithm { get; set; }

        [XmlText]
        public string Hashes { get; set; }
    }
}
