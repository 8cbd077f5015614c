/*
 * User entry: match_type attribute, which must parse as an integer, an id attribute, and a
 * CertificateList wrapper of Certificate items.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.CA.GetUserCerts
{
	public class UserObject
	{
		[XmlAttribute("match_type")]
		public int MatchType { get; set; }

		[XmlAttribute("id")]
		public string Id { get; set; }

		[XmlArray("CertificateList")]
		[XmlArrayItem("Certificate")]
		public List<GetUserCertsCertificate> CertificateList { get; set; }
	}
}
