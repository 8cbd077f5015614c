/*
 * Response rooted at OK whose Request child element is read as a string.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.GetSaveReq
{
	[XmlRoot("OK")]
	public class GetSaveReqResp
	{
		[XmlElement]
		public string Request { get; set; }
	}
}
