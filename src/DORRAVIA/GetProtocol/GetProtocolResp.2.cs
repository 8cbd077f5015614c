/*
 * Reads an OK-rooted XML response whose Protocol element holds the result as text.
 */
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.GetProtocol
{
    [XmlRoot("OK")]
    public class GetProtocolResp
    {
        [XmlElement] public string Protocol { get; set; }
    }
}
