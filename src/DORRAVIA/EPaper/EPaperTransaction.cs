/*
 * Pairs a transaction id with its state, QR code and optional personal data. WithState and
 * WithData return a new instance that changes one value and copies the other three, leaving the
 * original as it was.
 */
namespace RAConnection.DORRAVIA.EPaper
{
    public sealed class EPaperTransaction
    {
        /// <summary>
        /// Leaves Data null; WithData can later produce a copy that has it.
        /// </summary>
        internal EPaperTransaction(string transactionId, TransactionState state, QrCode qr)
        {
            TransactionId = transactionId;
            State = state;
            Qr = qr;
        }

        public EPaperTransaction(string transactionId, TransactionState state, QrCode qr, EPaperData data)
        {
            TransactionId = transactionId;
            State = state;
            Qr = qr;
            Data = data;
        }

        public string TransactionId { get; set; }
        public TransactionState State { get; set; }
        public QrCode Qr { get; set; }
        public EPaperData Data { get; set; }

        internal EPaperTransaction WithState(TransactionState state)
        {
            return new EPaperTransaction(TransactionId, state, Qr, Data);
        }

        internal EPaperTransaction WithData(EPaperData data)
        {
            return new EPaperTransaction(TransactionId, State, Qr, data);
        }
    }
}
