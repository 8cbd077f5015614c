/*
 * Renewal request body reusing the PutReq key data and billing blocks. UserData is marked
 * Obsolete, which XmlSerializer ignores, so it is still written when set.
 */
using System;
using System.Xml.Serialization;

namespace RAConnection.CA.PutRenReq
{
	public class PutRenReqReq
	{
		[XmlElement]
		public PutReq.KeyAndRequestDataObject KeyAndRequestData { get; set; }

		[XmlElement]
		public PutRenReqCertProps CertificateProperties { get; set; }

		[XmlElement]
		public PutReq.BillingDataObject BillingData { get; set; }

		[XmlElement]
		[Obsolete]
		public PutRenReqUserData UserData { get; set; }

		[XmlElement]
		public string RaReceivedData { get; set; }
	}
}
