/*
 * Maps a VAT element whose country attribute and text content both default to empty strings.
 */
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA
{
    public class DorraviaVatObject
    {
        [XmlAttribute("country")]
        public string Country { get; set; } = "";
        [XmlText]
        public string Value { get; set; } = "";
    }
}
