/*
 * Holds the request data element, serialized as two XML attributes plus the request data as the
 * element's text content.
 */
using System.Xml.Serialization;

namespace RAConnection.CA.PutReq
{
    /// <summary>
    /// RequestData from get provisional certificate request
    /// </summary>
    public class PutReqRequestObject
    {
        [XmlAttribute("check_ext")]
        public string CheckExt { get; set; }

        [XmlAttribute("check_email_disposition")]
        public string CheckEmailDisposition { get; set; }

        [XmlText]
        public string RequestData { get; set; }
    }
}
