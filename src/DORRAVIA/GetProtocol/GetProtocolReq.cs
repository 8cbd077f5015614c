/*
 * XML request carrying one ProtocolRequest element, named after its property.
 */
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.GetProtocol
{
    public class GetProtocolReq
    {
        [XmlElement]
        public string ProtocolRequest { get; set; }
    }
}
