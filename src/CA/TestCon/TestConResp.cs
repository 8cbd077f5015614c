/*
 * Response rooted at OK: repeated TestedSystem elements, each with a status attribute and the
 * system name as text.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.CA.TestCon
{
	[XmlRoot("OK")]
	public class TestConResp
	{
		[XmlElement("TestedSystem")]
		public List<TestedSystemResp> TestedSystems { get; set; }
	}

	public class TestedSystemResp
	{
		[XmlAttribute("status")]
		public string Status { get; set; }

		[XmlText]
		public string System { get; set; }
	}
}
