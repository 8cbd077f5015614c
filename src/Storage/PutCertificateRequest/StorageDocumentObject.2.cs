/*
 * One stored document: type and fileFormat become attributes, and Data and Signature become child
 * elements. The constants are the type values that the builders' named setters assign.
 */
using System.Xml.Serialization;

namespace RAConnection.Storage.PutCertificateRequest
{
    public class StorageDocumentObject
    {
        public const string TYPE_PROTOCOL = "PROTOCOL";
        public const string TYPE_AGREEMENT = "AGREEMENT";
        public const string TYPE_CONSENTOFIKMPSV = "CONSENT_TO_THE_RELEASE_OF_IK_MPSV";

        [XmlAttribute("type")]
        public string Type { get; set; }

        [XmlAttribute("fileFormat")]
        public StorageFileFormats FileFormat { get; set; }

        [XmlElement]
        public string Data { get; set; }

        [XmlElement]
        public string Signature { get; set; }
    }
}
