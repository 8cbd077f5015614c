/*
 * Certificate entry: sn attribute as SerialNumber, an X509 child holding the PEM, and a
 * BillingType string.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.GetUserCerts
{
	public class GetUserCertsCertificate
	{
		[XmlAttribute("sn")]
		public string SerialNumber { get; set; }

		[XmlElement]
		public GetUserCertsX509Object X509 { get; set; }

		[XmlElement]
		public string BillingType { get; set; }
	}
}
