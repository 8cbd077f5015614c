using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.CA.GetProvCert
{
	[Serializable]
	public class DortelorRootCerts
	{
		/// <summary>
		/// Root and WWW elements repeat directly inside DORTELOR, and each kind is collected into its
		/// own list.
		/// </summary>
		[XmlElement("Root")]
		public List<DortelorRootCert> RootCerts { get; set; }

		[XmlElement("WWW")]
		public List<string> WwwCerts { get; set; }
	}
}
