/*
 * Billing block: PayParentID, a PaymentType left out when null via ShouldSerializePaymentType, the
 * obsolete but still serialized PackageCode, and two string payloads.
 */
using System;
using System.Xml.Serialization;

namespace RAConnection.CA.PutReq
{
	public class BillingDataObject
	{
		[XmlElement]
		public string PayParentID { get; set; }

		[XmlElement]
		public BillingDataPaymentType? PaymentType { get; set; }

		public bool ShouldSerializePaymentType()
		{
			return PaymentType.HasValue;
		}

		[XmlElement]
		[Obsolete]
		public PackageCodeObject PackageCode { get; set; }

		[XmlElement]
		public string Data4Dorravia { get; set; }

		[XmlElement]
		public string Data4Storage { get; set; }
	}
}
