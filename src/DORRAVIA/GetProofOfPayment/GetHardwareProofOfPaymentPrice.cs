/*
 * Maps a price element: currency, sign and withoutVat attributes, with WithoutVat and WithVat
 * child elements holding the amounts as text.
 */
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.GetProofOfPayment
{
    public class GetHardwareProofOfPaymentPrice
    {
        [XmlAttribute("currency")]
        public string Currency { get; set; }
    
        [XmlAttribute("sign")]
        public string Sign { get; set; }
    
        /// <summary>
        /// The withoutVat attribute is parsed as an int, so a non-integer value makes
        /// deserialization fail.
        /// </summary>
        [XmlAttribute("withoutVat")]
        public int WithoutVat { get; set; }
        
        [XmlElement("WithoutVat")]
        public string PriceWithoutVat { get; set; }
        
        [XmlElement("WithVat")]
        public string PriceWithVat { get; set; }
    }
}
