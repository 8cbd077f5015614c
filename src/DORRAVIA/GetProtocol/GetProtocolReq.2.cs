/*
 * XML request whose only content is the protocol request text inside a ProtocolRequest element.
 */
using System.Xml.Serialization;
using RAConnection.Exceptions;

namespace RAConnection.DORRAVIA.GetProtocol
{
    public class GetProtocolReq
    {
        [XmlElement] public string ProtocolRequest { get; set; }
    }
}
