/*
 * Certificate element with a file_name attribute and the PEM as its text.
 */
using System;
using System.Xml.Serialization;

namespace RAConnection.CA.GetProvCert
{
	[Serializable]
	public class NbuCert
	{
		[XmlAttribute("file_name")]
		public string FileName { get; set; }

		[XmlText]
		public string Pem { get; set; }
	}
}
