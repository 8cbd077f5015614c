/*
 * Maps the OK root into Price, Vat and Proof. Unlike GetProofOfPaymentResp, the proof stays base64
 * text and the price uses the hardware-specific type.
 */
using System.Xml.Serialization;
using RAConnection.DORRAVIA.GetPayParents;

namespace RAConnection.DORRAVIA.GetProofOfPayment
{
    [XmlRoot("OK")]
    public class GetHardwareProofOfPaymentResp
    {
        [XmlElement("Price")]
        public GetHardwareProofOfPaymentPrice Price { get; set; }
        
        [XmlElement("Vat")]
        public VatObject Vat { get; set; }
        
        [XmlElement("Proof")]
        public GetHardwareProofOfPaymentProof Proof { get; set; }
    }
}
