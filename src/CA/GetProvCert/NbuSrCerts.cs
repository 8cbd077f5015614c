/*
 * Repeated Root and ACA elements, unwrapped, are sorted into two separate NbuCert lists.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.CA.GetProvCert
{
	[Serializable]
	public class NbuSrCerts
	{
		[XmlElement("Root")]
		public List<NbuCert> RootCertificates { get; set; }

		[XmlElement("ACA")]
		public List<NbuCert> AcaCertificates { get; set; }
	}
}
