/*
 * Certificate element: the PEM child goes into Pem, and the Type, Price, BillingType and
 * PayParentID children are read as strings.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.GetCert
{
	public class CertificateObject
	{
		[XmlElement("PEM")]
		public string Pem { get; set; }

		[XmlElement]
		public string Type { get; set; }

		[XmlElement]
		public string Price { get; set; }

		[XmlElement]
		public string BillingType { get; set; }

		[XmlElement]
		public string PayParentID { get; set; }
	}
}
