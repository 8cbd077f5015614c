/*
 * Maps an OK response to a list of history messages, each a Message with a display time added. The
 * list starts out empty, so it has no items when no Message elements appear.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using RAConnection.RaInfo.GetUnreadMessage;

namespace RAConnection.RaInfo.GetHistory
{
    [XmlRoot("OK")]
    public class GetHistoryResp
    {
        [XmlElement("Message")]
        public List<HistoryMessage> Messages { get; set; } = new List<HistoryMessage>();
    }

    public class HistoryMessage : Message
    {
        /// <summary>
        /// The XML element name DispalyTime differs from the property name, and it decides which
        /// element is read.
        /// </summary>
        [XmlElement("DispalyTime")]
        public string DisplayTime { get; set; }
    }
}
