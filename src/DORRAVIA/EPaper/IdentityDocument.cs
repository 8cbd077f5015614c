/*
 * Describes an identity document as a single XML element: type, country and validTo are
 * attributes, and the document number is the element's text.
 */
using System;
using System.Diagnostics;
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.EPaper
{
    [DebuggerDisplay("{" + nameof(GetDebuggerDisplay) + "(),nq}")]
    public sealed class IdentityDocument
    {
        private IdentityDocument()
        {
        }

        public IdentityDocument(DocumentType type, string country, DateTime validTo, string number)
        {
            Type = type;
            Country = country;
            ValidTo = validTo;
            Number = number;
        }

        [XmlAttribute("type")]
        public DocumentType Type { get; set; }

        [XmlAttribute("country")]
        public string Country { get; set; }

        /// <summary>
        /// The validTo attribute uses the XML Schema dateTime format.
        /// </summary>
        [XmlAttribute("validTo", DataType = "dateTime")]
        public DateTime ValidTo { get; set; }

        [XmlText]
        public string Number { get; set; }

        private string GetDebuggerDisplay()
        {
            // For type IDC, country X and number 123, the debugger shows {IDCX-123, <ValidTo>};
            // type and country run together without a separator.
            return $"{{{Type}{Country}-{Number}, {ValidTo}}}";
        }

        /// <summary>
        /// IDC is the only value, so XML whose type attribute holds other text fails to
        /// deserialize.
        /// </summary>
        public enum DocumentType
        {
            IDC
        }
    }
}
