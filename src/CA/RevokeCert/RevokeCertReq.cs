/*
 * Revocation body: serial number, challenge password, and a CRLReason left out of the XML while
 * null.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.RevokeCert
{
	public class RevokeCertReq
	{
		[XmlElement]
		public string CertSN { get; set; }

		[XmlElement]
		public string CertChallengePassword { get; set; }

		[XmlElement]
		public CrlReasons? CRLReason { get; set; }

		public bool ShouldSerializeCRLReason()
		{
			return CRLReason.HasValue;
		}
	}
}
