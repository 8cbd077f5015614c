/*
 * Maps a response whose root element is OK, reading the TransactionId text and the QrCodeUrl
 * element into a QrCode.
 */
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.EPaper
{
    [XmlRoot("OK")]
    public class CreateTransactionResp
    {
        private CreateTransactionResp()
        {
        }

        [XmlElement("TransactionId")]
        public string TransactionId { get; set; }

        [XmlElement("QrCodeUrl")]
        public QrCode Qr { get; set; }
    }
}
