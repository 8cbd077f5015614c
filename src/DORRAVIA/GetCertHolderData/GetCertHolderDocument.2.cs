/*
 * Maps an identity document element: type and country become attributes, and the document number
 * becomes the element's text.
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
