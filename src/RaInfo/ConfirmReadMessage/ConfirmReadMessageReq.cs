/*
 * Body of a confirm-read request; the message id is written as an Id element.
 */
using System.Xml.Serialization;

namespace RAConnection.RaInfo.ConfirmReadMessage
{
    [XmlRoot("Body")]
    public class ConfirmReadMessageReq
    {
        [XmlElement("Id")]
        public int Id {get;set;}
    }
}
