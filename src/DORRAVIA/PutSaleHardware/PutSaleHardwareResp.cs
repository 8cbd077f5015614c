/*
 * Reads the SaleHardwareId returned under an OK root element.
 */
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.PutSaleHardware
{
    [XmlRoot("OK")]
    public class PutSaleHardwareResp
    {
        [XmlElement("SaleHardwareId")]
        public string SaleHardwareId { get; set; }
    }
}
