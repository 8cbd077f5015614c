/*
 * Carries one TransactionId written as a TransactionId element; only code in this assembly can
 * create it.
 */
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.EPaper
{
    public sealed class GetTransactionReq
    {
        internal GetTransactionReq()
        {       
        }
        
        [XmlElement("TransactionId")]
        public string TransactionId { get; set; }
    }
}
