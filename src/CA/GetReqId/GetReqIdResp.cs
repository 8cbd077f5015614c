/*
 * Response rooted at OK carrying ReqID and ReqIDTwin child elements as strings.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.GetReqId
{
	[XmlRoot("OK")]
	public class GetReqIdResp
	{
		[XmlElement("ReqID")]
		public string ReqId { get; set; }

		[XmlElement("ReqIDTwin")]
		public string ReqIdTwin { get; set; }
	}
}
