/*
 * Interconnection entry: billing_type and role attributes, with the paired request id as text.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.PutReq
{
	public class ReqIdInterconnectionObject
	{
		[XmlAttribute("billing_type")]
		public string BillingType { get; set; }

		[XmlAttribute("role")]
		public string Role { get; set; }

		[XmlText]
		public string PairReqId { get; set; }
	}
}
