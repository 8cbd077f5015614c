/*
 * Content of the X509 element: one PEM child read as a string.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.GetUserCerts
{
	public class GetUserCertsX509Object
	{
		[XmlElement("PEM")]
		public string Pem { get; set; }
	}
}
