/*
 * Identifies a certificate by serial number and akid, both written as XML attributes.
 */
using System.Xml.Serialization;

namespace RAConnection.Storage.PutCertificateRequest
{
    public class CertInfoObject
    {
        [XmlAttribute("sn")]
        public string SerialNumber { get; set; }

        [XmlAttribute("akid")]
        public string Akid { get; set; }
    }
}
