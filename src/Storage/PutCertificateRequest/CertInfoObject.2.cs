/*
 * Certificate reference written as sn and akid attributes on the element that holds it.
 */
using System.Xml.Serialization;

namespace RAConnection.Storage.PutCertificateRequest
{
    public class CertInfoObject
    {
        public CertInfoObject() { }

        [XmlAttribute("sn")]
        public string SerialNumber { get; set; }

        [XmlAttribute("akid")]
        public string Akid { get; set; }
    }
}
