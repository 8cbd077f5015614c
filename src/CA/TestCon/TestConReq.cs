/*
 * Repeated TestedSystem string elements, collected with no wrapper element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.CA.TestCon
{
	public class TestConReq
	{
		[XmlElement("TestedSystem")]
		public List<string> TestedSystems { get; set; }
	}
}
