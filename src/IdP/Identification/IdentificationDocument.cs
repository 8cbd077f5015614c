/*
 * XML-serializable identity document: Type and Issuer are written as the type and country
 * attributes of the element, and Value becomes its text content.
 */
using System.Xml.Serialization;

namespace RAConnection.IdP.Identification
{
    public class IdentificationDocument
    {
        // Parameterless constructor is required for XML deserialization
        private IdentificationDocument() { }

        public IdentificationDocument(IdentificationDocumentType type, string value, string issuer)
        {
            Type = type;
            Value = value;
            Issuer = issuer;
        }

        [XmlAttribute("type")]
        public IdentificationDocumentType Type { get; set; }

        [XmlText]
        public string Value { get; set; }

        [XmlAttribute("country")]
        public string Issuer { get; set; }
    }
}
