/*
 * Group of root entries and WWW strings; each list is filled from repeated elements that have no
 * wrapper.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.GetProvCert
{
    [Serializable]
    public class DortelorRootCerts
    {
        [XmlElement("Root")]
        public List<DortelorRootCert> RootCerts { get; set; }

        [XmlElement("WWW")]
        public List<string> WwwCerts { get; set; }
    }
}
