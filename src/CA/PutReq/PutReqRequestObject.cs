/*
 * Request element: check_ext and check_email_disposition attributes, with the request data itself
 * as element text.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.PutReq
{
	public class PutReqRequestObject
	{
		[XmlAttribute("check_ext")]
		public string CheckExt { get; set; }

		[XmlAttribute("check_email_disposition")]
		public string CheckEmailDisposition { get; set; }

		[XmlText]
		public string RequestData { get; set; }
	}
}
