using System.Xml.Serialization;

namespace RAConnection.CA.TestCon
{
    /// <summary>
    /// This is one TestedSystem element: the status attribute plus the system name as its text.
    /// </summary>
    public class TestedSystemResp
    {
        /// <summary>
        /// Accepted result
        /// </summary>
        [XmlAttribute("status")]
        public string Status { get; set; }

        /// <summary>
        /// Accepted system name
        /// </summary>
        [XmlText]
        public string System { get; set; }
    }
}
