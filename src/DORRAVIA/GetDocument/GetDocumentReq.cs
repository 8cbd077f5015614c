/*
 * Writes the certificate type and profile as CertType and CertProfile elements, and PayParentId as
 * a PayParent element.
 */
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.GetDocument
{
    public class GetDocumentReq
    {
        [XmlElement("CertType")]
        public string CertType { get; set; }

        [XmlElement("CertProfile")]
        public string CertProfile { get; set; }

        [XmlElement("PayParent")]
        public string PayParentId { get; set; }
    }
}
