/*
 * XML body for storing a certificate agreement: certificates, request id and type as elements,
 * plus documents written as repeated Document elements.
 */
using RAConnection.Storage.PutCertificateRequest;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.Storage.PutCertificateAgreement
{
    public class PutCertAgreementReq
    {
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

        /// <summary>
        /// Aggreement, Protocol and ConsentOfMpsv are all XmlIgnore, so their content is serialized
        /// only through the Documents list.
        /// </summary>
        [XmlIgnore]
        public StorageDocumentObject Aggreement { get; set; }

        [XmlIgnore]
        [XmlElement("Document")]
        public StorageDocumentObject Protocol { get; set; }

        [XmlIgnore]
        public StorageDocumentObject ConsentOfMpsv { get; set; }
    }
}
