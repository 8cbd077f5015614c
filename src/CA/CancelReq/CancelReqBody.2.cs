/*
 * XML body of a cancel request, which serializes its single id as the ReqID element.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.CancelReq
{
    public class CancelReqBody
    {
        [XmlElement("ReqID")]
        public string RequestId { get; set; }
    }
}
