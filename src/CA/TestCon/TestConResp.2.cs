using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.CA.TestCon
{
    /// <summary>
    /// Submessage "OK" from TestCon message
    /// </summary>
    [XmlRoot("OK")]
    public class TestConResp
    {
        /// <summary>
        /// Accepted TestCon items
        /// </summary>
        [XmlElement("TestedSystem")]
        public List<TestedSystemResp> TestedSystems { get; set; }
    }
}
