/*
 * Carries the RaId as an unsigned integer in a RaId element.
 */
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.GetDataForRa
{
    public class DataForRaReq
    {
        [XmlElement("RaId")]
        public uint RaId { get; set; }
    }
}
