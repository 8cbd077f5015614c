/*
 * Response rooted at OK: each User item in the UserList wrapper becomes a UserObject.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.CA.GetUserCerts
{
	[XmlRoot("OK")]
	public class GetUserCertsResp
	{
		[XmlArray("UserList")]
		[XmlArrayItem("User")]
		public List<UserObject> UserList { get; set; }
	}
}
