/*
 * One policy entry whose OID is the element text. The billing_type, pp_id, req_key_length and
 * req_sig_alg values come from attributes, and req_key_length must parse as an integer for
 * deserialization to succeed.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.GetProvCert
{
    [Serializable]
    public class CertificatePolicy
    {
        [XmlAttribute("billing_type")]
        public string BillingType { get; set; }

        [XmlAttribute("pp_id")]
        public string PayParentId { get; set; }

        [XmlAttribute("req_key_length")]
        public int ReqKeylength { get; set; }

        [XmlAttribute("req_sig_alg")]
        public string ReqSigAlg { get; set; }

        [XmlText]
        public string PolicyOid { get; set; }
    }
}
