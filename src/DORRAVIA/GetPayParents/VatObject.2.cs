/*
 * Maps a VAT element that has a country attribute and the value as its text.
 */
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.GetPayParents
{
    public class VatObject
    {
        [XmlAttribute("country")]
        public string Country { get; set; }

        [XmlText]
        public string Value { get; set; }
    }
}
