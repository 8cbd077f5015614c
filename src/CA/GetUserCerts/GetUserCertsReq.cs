/*
 * Request body pairing CertificateProperties and UserData child elements; a null one is left out
 * of the XML.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.GetUserCerts
{
	public class GetUserCertsReq
	{
		[XmlElement]
		public CertificatePropertiesObject CertificateProperties { get; set; }

		[XmlElement]
		public GetUserCertsUserData UserData { get; set; }
	}
}
