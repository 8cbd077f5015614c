/*
 * XML body for storing a certificate request; each property becomes an element of the same name,
 * filled by PutCertificateRequestReqBuilder.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.Storage.PutCertificateRequest
{
    public class PutCertificateRequestReq
    {
        [XmlElement]
        public CertInfoObject ApplicantCertificate { get; set; }

        [XmlElement]
        public CertInfoObject OperatorCertificate { get; set; }

        [XmlElement]
        public string PayParent { get; set; }

        [XmlElement]
        public string ReqId { get; set; }

        [XmlElement]
        public string CertType { get; set; }

        [XmlElement]
        public string CertProfile { get; set; }

        /// <summary>
        /// Without a wrapper element, each list entry is written as a sibling Document element.
        /// </summary>
        [XmlElement("Document")]
        public List<StorageDocumentObject> Documents { get; set; }
    }
}
