/*
 * Decodes the proof element's base64 text into the Data bytes and reads its type attribute as a
 * ProofOfPaymentType.
 */
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.GetProofOfPayment
{
    public class ProofOfPayment
    {
        [XmlText(DataType = "base64Binary")]
        public byte[] Data { get; set; }
    
        [XmlAttribute("type")]
        public ProofOfPaymentType Type { get; set; }
    }
}
