/*
 * Reads a Document element as raw text: the type, pageCount and required attributes, plus the
 * description as the element text.
 */
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.GetDocument
{
    public class DocumentForDeserialization
    {
        [XmlAttribute("type")]
        public string Type { get; set; }

        [XmlAttribute("pageCount")]
        public string PageCountAsText { get; set; }

        [XmlAttribute("required")]
        public string IsRequiredAsTest { get; set; }
     
        [XmlText]   
        public string Description { get; set; }
    }
}
