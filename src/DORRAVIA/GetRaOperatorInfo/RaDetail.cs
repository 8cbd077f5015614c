/*
 * One RA entry; its id attribute is read as an unsigned integer, so a non-numeric or negative
 * value makes deserialization fail.
 */
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.GetRaOperatorInfo
{
    public class RaDetail
    {
        [XmlAttribute("id")]
        public uint RaId { get; set; }
        [XmlAttribute("code")]
        public string RaCode { get; set; }
        [XmlAttribute("city")]
        public string RaCity { get; set; }
    }
}
