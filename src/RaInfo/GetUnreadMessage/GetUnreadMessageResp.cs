/*
 * Maps an OK answer element to a list holding one entry per Message child; the constructor starts
 * the list empty, never null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.RaInfo.GetUnreadMessage
{
    [XmlRoot("OK")]
    public class GetUnreadMessageResp
    {
        public GetUnreadMessageResp()
        {
            Messages = new List<Message>();
        }

        [XmlElement("Message")]
        public List<Message> Messages { get; set; }
    }
}
