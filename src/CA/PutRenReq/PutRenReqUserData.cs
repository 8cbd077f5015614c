/*
 * Email, phone number and language child elements, each kept as a string.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.PutRenReq
{
	public class PutRenReqUserData
	{
		[XmlElement]
		public string Email { get; set; }

		[XmlElement]
		public string PhoneNumber { get; set; }

		[XmlElement]
		public string Language { get; set; }
	}
}
