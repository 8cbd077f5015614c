/*
 * Internal filter for a certificate search by serial range, billing type, generation, release
 * times, pay parent ids, validity, e-mail and subject criteria.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.GetCertificates
{
    internal class GetCertificatesReqBody
    {
        [XmlElement("AuthorityKeyIdentifier")]
        public string AuthorityKeyIdentifier { get; set; }

        /// <summary>
        /// SNFrom and SNTo are plain strings, so the serial range is passed on without any ordering
        /// check here.
        /// </summary>
        [XmlElement]
        public string SNFrom { get; set; }

        [XmlElement]
        public string SNTo { get; set; }

        [XmlElement]
        public string BillingType { get; set; }

        [XmlElement]
        public CertGeneration? Generation { get; set; }

        [XmlElement]
        public DateTime? ReleaseTimeFrom { get; set; }

        [XmlElement]
        public DateTime? ReleaseTimeTo { get; set; }

        /// <summary>
        /// Each pay parent id and each subject item becomes its own repeated element rather than
        /// one wrapped list.
        /// </summary>
        [XmlElement]
        public List<string> PayParentID { get; set; }

        [XmlElement]
        public CertValidity? Validity { get; set; }

        [XmlElement]
        public MandateExtensionTypes? WaitingForMandateExtension { get; set; }

        [XmlElement]
        public string Email { get; set; }

        [XmlElement("Subject")]
        public List<CertSubject> Subject { get; set; }
    }
}
