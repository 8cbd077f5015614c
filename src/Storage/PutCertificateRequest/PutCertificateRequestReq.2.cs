/*
 * XML-serializable certificate request: scalar properties become child elements of the same name,
 * and each document becomes its own Document element. A null ApplicantCertificate is left out of
 * the XML by XmlSerializer.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.Storage.PutCertificateRequest
{
    public class PutCertificateRequestReq
    {
        public PutCertificateRequestReq()
        {
        }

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

        [XmlElement("Document")]
        public List<StorageDocumentObject> Documents { get; set; }
    }
}
