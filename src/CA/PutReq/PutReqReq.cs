/*
 * New-certificate request body: key and request data, certificate properties, billing data, user
 * data and a raw RaReceivedData string, each a child element.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.PutReq
{
	public class PutReqReq
	{
		[XmlElement]
		public KeyAndRequestDataObject KeyAndRequestData { get; set; }

		[XmlElement]
		public PutReqCertProps CertificateProperties { get; set; }

		[XmlElement]
		public BillingDataObject BillingData { get; set; }

		[XmlElement]
		public PutReqUserData UserData { get; set; }

		[XmlElement]
		public string RaReceivedData { get; set; }
	}
}
