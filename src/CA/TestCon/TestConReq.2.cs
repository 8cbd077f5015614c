using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.CA.TestCon
{
    /// <summary>
    /// Submessage "Request" from TestCon message
    /// </summary>
    public class TestConReq
    {
        /// <summary>
        /// TestCon list
        /// </summary>
        [XmlElement("TestedSystem")]
        public List<string> TestedSystems { get; set; }
    }
}
