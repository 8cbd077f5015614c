/*
 * Company element: name, a nested AddressObject, and IC, DIC and DIC2 strings as child elements.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.PutReq
{
	public class CompanyObject
	{
		[XmlElement]
		public string Name { get; set; }

		[XmlElement]
		public AddressObject Address { get; set; }

		[XmlElement]
		public string IC { get; set; }

		[XmlElement]
		public string DIC { get; set; }

		[XmlElement]
		public string DIC2 { get; set; }
	}
}
