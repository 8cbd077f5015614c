/*
 * Document element: type, country and name attributes, with the document number as its text.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.PutReq
{
	public class DocumentObject
	{
		[XmlAttribute("type")]
		public string Type { get; set; }

		[XmlAttribute("country")]
		public string Country { get; set; }

		[XmlAttribute("name")]
		public string Name { get; set; }

		[XmlText]
		public string DocumentNumber { get; set; }
	}
}
