/*
 * Maps a response with root element OK into the transaction State and a Data wrapper. The wrapper
 * reads its completion state from the state attribute and the person's details from a DataValue
 * element.
 */
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.EPaper
{
    [XmlRoot("OK")]
    public sealed class GetTransactionResp
    {
        private GetTransactionResp()
        {
        }

        [XmlElement("State")]
        public TransactionState State { get; set; }

        [XmlElement("Data")]
        public EPaperDataWrapper Data { get; set; }
    }

    public sealed class EPaperDataWrapper
    {
        internal EPaperDataWrapper()
        {
        }

        [XmlAttribute("state")]
        public DataState DataCompletionState { get; set; }

        [XmlElement("DataValue")]
        public EPaperData Data { get; set; }
    }
}
