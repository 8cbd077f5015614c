/*
 * User lookup data: name, surname, birth number and birth date as strings, plus a Document element
 * reusing the PutReq DocumentObject.
 */
using System.Xml.Serialization;
using RAConnection.CA.PutReq;

namespace RAConnection.CA.GetUserCerts
{
	public class GetUserCertsUserData
	{
		[XmlElement]
		public string Name { get; set; }

		[XmlElement]
		public string Surname { get; set; }

		[XmlElement]
		public string BirthNumber { get; set; }

		[XmlElement]
		public string BirthDate { get; set; }

		[XmlElement]
		public DocumentObject Document { get; set; }
	}
}
