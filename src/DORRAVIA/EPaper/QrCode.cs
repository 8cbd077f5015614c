/*
 * Reads a QR code element whose validTo attribute is an XML dateTime and whose base64 text is
 * decoded into the Value bytes.
 */
using System;
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.EPaper
{
    public sealed class QrCode
    {
        private QrCode()
        {            
        }
        [XmlAttribute("validTo", DataType = "dateTime")] 
        public DateTime ValidTo { get; set; }

        [XmlText(DataType = "base64Binary")]
        public byte[] Value { get; set; }
    }
}
