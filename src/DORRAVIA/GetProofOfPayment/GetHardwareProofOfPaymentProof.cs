/*
 * Keeps the proof's type attribute and its base64 text as an undecoded string.
 */
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.GetProofOfPayment
{
    public class GetHardwareProofOfPaymentProof
    {
        [XmlAttribute("type")]
        public string Type { get; set; }
    
        [XmlText]
        public string Base64EncodedPdf { get; set; }
    }
}
