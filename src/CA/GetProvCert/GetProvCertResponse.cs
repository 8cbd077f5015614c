/*
 * Response rooted at OK; its DORTELOR and NBUSR children fill the two certificate groups.
 */
using System;
using System.Xml.Serialization;

namespace RAConnection.CA.GetProvCert
{
	[Serializable]
	[XmlRoot("OK")]
	public class GetProvCertResponse
	{
		[XmlElement("DORTELOR")]
		public DortelorRootCerts DortelorCertificates { get; set; }

		[XmlElement("NBUSR")]
		public NbuSrCerts NbuSrCertificates { get; set; }
	}
}
