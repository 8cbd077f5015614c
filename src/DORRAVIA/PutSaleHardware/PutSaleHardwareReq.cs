/*
 * Hardware sale request: the items go inside a SaleHardware wrapper as Hardware elements, followed
 * by the pay parent id, the payment type enum reused from the billing data, and the buyer data.
 */
using RAConnection.CA.PutReq;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.PutSaleHardware
{
    public class PutSaleHardwareReq
    {
        [XmlArray("SaleHardware")]
        [XmlArrayItem("Hardware")]
        public List<HardwareObject> SaleHardware { get; set; }
        [XmlElement("PayParentID")]
        public string PayParentID { get; set; }
        [XmlElement("PaymentType")]
        public BillingDataPaymentType PaymentType { get; set; }
        [XmlElement("BuyerData")]
        public BuyerDataObject BuyerData { get; set; }
    }
}
