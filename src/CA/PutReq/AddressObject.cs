/*
 * Street, street number, city, zip code and country child elements, all strings; shared by
 * CompanyObject and PutReqUserData.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.PutReq
{
	public class AddressObject
	{
		[XmlElement]
		public string Street { get; set; }

		[XmlElement]
		public string StreetNumber { get; set; }

		[XmlElement]
		public string City { get; set; }

		[XmlElement]
		public string ZipCode { get; set; }

		[XmlElement]
		public string Country { get; set; }
	}
}
