/*
 * Repeated BillingType elements, with no wrapper, fill BillingTypes; the Validity child maps to
 * GetUserCertsValidity.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.CA.GetUserCerts
{
	public class CertificatePropertiesObject
	{
		[XmlElement("BillingType")]
		public List<string> BillingTypes { get; set; }

		[XmlElement]
		public GetUserCertsValidity Validity { get; set; }
	}
}
