/*
 * PSD2 element: registrar name and ID, plus repeated RoleOfPSP elements gathered without a wrapper
 * into RolesOfPSP.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.CA.PutReq
{
	public class Psd2Object
	{
		[XmlElement]
		public string RegistrarName { get; set; }

		[XmlElement]
		public string RegistrarID { get; set; }

		[XmlElement("RoleOfPSP")]
		public List<string> RolesOfPSP { get; set; }
	}
}
