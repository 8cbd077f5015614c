/*
 * Reads an OK root element whose Protocol child is kept as a string.
 */
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.GetProtocol
{
    [XmlRoot("OK")]
    public class GetProtocolResp
    {
        [XmlElement]
        public string Protocol { get; set; }
    }
}
