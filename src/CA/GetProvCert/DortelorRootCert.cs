/*
 * Root certificate entry: short_name attribute, PEM and CMF children, and repeated CertPolicy
 * elements gathered without a wrapper into CertPolicies.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.CA.GetProvCert
{
	[Serializable]
	public class DortelorRootCert
	{
		[XmlAttribute("short_name")]
		public string ShortName { get; set; }

		[XmlElement("PEM")]
		public string Pem { get; set; }

		[XmlElement("CMF")]
		public string Cmf { get; set; }

		[XmlElement("CertPolicy")]
		public List<CertificatePolicy> CertPolicies { get; set; }
	}
}
