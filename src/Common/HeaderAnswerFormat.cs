/*
 * XML shape of an AnswerFormat element: one Language element and any number of RequiredElement
 * entries.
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
