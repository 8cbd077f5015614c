/*
 * XML-serializable agreement request. Only the Documents list reaches the XML, as repeated
 * Document elements; Aggreement, Protocol and ConsentOfMpsv are XmlIgnore copies of entries in
 * that list.
 */
using RAConnection.Storage.PutCertificateRequest;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.Storage.PutCertificateAgreement
{
    public class PutCertAgreementReq
    {
        public PutCertAgreementReq()
        {
        }

        [XmlElement]
        public CertInfoObject ApplicantCertificate { get; set; }

        [XmlElement]
        public CertInfoObject OperatorCertificate { get; set; }

        [XmlElement]
        public string ReqId { get; set; }

        [XmlElement]
        public CertInfoObject IssuedCertificate { get; set; }

        [XmlElement]
        public string CertType { get; set; }

        [XmlElement("Document")]
        public List<StorageDocumentObject> Documents { get; set; }

        [XmlIgnore]
        public StorageDocumentObject Aggreement { get; set; }

        /// <summary>
        /// XmlIgnore wins, so the XmlElement attribute has no effect and the protocol is written
        /// only through Documents.
        /// </summary>
        [XmlIgnore]
        [XmlElement("Document")]
        public StorageDocumentObject Protocol { get; set; }

        [XmlIgnore]
        public StorageDocumentObject ConsentOfMpsv { get; set; }
    }
}
