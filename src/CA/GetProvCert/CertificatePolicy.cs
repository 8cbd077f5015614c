/*
 * Policy element: billing_type, pp_id, req_key_length and req_sig_alg attributes, with the policy
 * OID as element text; req_key_length must hold an integer.
 */
using System;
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
