/*
 * XML-serializable answer format: one Language element and a repeated RequiredElement element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.Common
{
    public class HeaderAnswerFormat
    {
        [XmlElement("Language")]
        public string Language { get; set; }

        [XmlElement("RequiredElement")]
        public List<string> RequiredElement { get; set; }

    }
}
