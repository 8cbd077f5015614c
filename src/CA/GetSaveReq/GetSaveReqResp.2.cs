/*
 * OK response whose Request element holds the saved request text.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.GetSaveReq
{
    [XmlRoot("OK")]
    public class GetSaveReqResp
    {
        [XmlElement]
        public string Request { get; set; }
    }
}
