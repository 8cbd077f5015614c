/*
 * Reads a reject element: the code attribute into Code, its text into Message.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.GetCert
{
	public class CaRejectInfo
	{
		[XmlAttribute("code")]
		public string Code { get; set; }

		[XmlText]
		public string Message { get; set; }
	}
}
