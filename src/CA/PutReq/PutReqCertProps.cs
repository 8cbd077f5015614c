/*
 * Certificate properties for a new certificate request, each a child element; CertSend and
 * CertValidity are nullable and left out while null, and PSD2 nests a Psd2Object.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.PutReq
{
	public class PutReqCertProps
	{
		[XmlElement]
		public string CertChallengePassword { get; set; }

		[XmlElement]
		public string CertType { get; set; }

		[XmlElement]
		public string ServerCertSN { get; set; }

		[XmlElement]
		public string CertPublication { get; set; }

		[XmlElement]
		public PutReqCertPropsSendCert? CertSend { get; set; }

		/// <summary>
		/// XmlSerializer calls this by name before writing CertSend; otherwise a null would appear
		/// as an xsi:nil element.
		/// </summary>
		public bool ShouldSerializeCertSend()
		{
			return CertSend.HasValue;
		}

		[XmlElement]
		public int? CertValidity { get; set; }

		public bool ShouldSerializeCertValidity()
		{
			return CertValidity.HasValue;
		}

		[XmlElement]
		public string CertIssuer { get; set; }

		[XmlElement]
		public string CertPolicy { get; set; }

		[XmlElement]
		public string MpsvIk { get; set; }

		[XmlElement]
		public string CertTransparency { get; set; }

		[XmlElement]
		public Psd2Object PSD2 { get; set; }
	}
}
