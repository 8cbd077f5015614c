/*
 * Maps a document element with type and country attributes and the document number as its text
 * content.
 */
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.GetCertHolderData
{
    public class GetCertHolderDocument
    {
        [XmlAttribute("type")]
        public string Type { get; set; }

        [XmlAttribute("country")]
        public string Country { get; set; }

        [XmlText]
        public string Number { get; set; }
    }
}
