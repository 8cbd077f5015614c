/*
 * Body that asks for a saved request, sent as one ReqFileID element.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.GetSaveReq
{
    public class GetSaveReqReq
    {
        [XmlElement("ReqFileID")]
        public string ReqFileId { get; set; }
    }
}
