/*
 * User data block of a new-certificate request: names and titles, address, birth data, two
 * documents plus free text, company, contact details, sex and language, each a child element, with
 * null reference values left out.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.PutReq
{
	public class PutReqUserData
	{
		[XmlElement]
		public string Name { get; set; }

		[XmlElement]
		public string Surname { get; set; }

		[XmlElement]
		public string TitleBefore { get; set; }

		[XmlElement]
		public string TitleBehind { get; set; }

		[XmlElement]
		public AddressObject Address { get; set; }

		[XmlElement]
		public string BirthNumber { get; set; }

		[XmlElement]
		public string BirthDate { get; set; }

		[XmlElement]
		public DocumentObject Document { get; set; }

		/// <summary>
		/// Second document, also a DocumentObject, written as its own Document2 element.
		/// </summary>
		[XmlElement]
		public DocumentObject Document2 { get; set; }

		[XmlElement]
		public string DocumentOther { get; set; }

		[XmlElement]
		public CompanyObject Company { get; set; }

		[XmlElement]
		public string Email { get; set; }

		[XmlElement]
		public string PhoneNumber { get; set; }

		[XmlElement]
		public string Sex { get; set; }

		[XmlElement]
		public string Language { get; set; }
	}
}
