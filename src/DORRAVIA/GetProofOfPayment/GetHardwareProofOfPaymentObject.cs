/*
 * Writes one SaleHardwareId element holding the hardware sale id as text.
 */
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.GetProofOfPayment
{
    public class GetHardwareProofOfPaymentObject
    {
        [XmlElement]
        public string SaleHardwareId { get; set; }
    }
}
