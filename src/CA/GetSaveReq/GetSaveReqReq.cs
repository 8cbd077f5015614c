/*
 * Request body with a single ReqFileID child element, kept as a string.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.GetSaveReq
{
	public class GetSaveReqReq
	{
		[XmlElement("ReqFileID")]
		public string ReqFileId { get; set; }
	}
}
