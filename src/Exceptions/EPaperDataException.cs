/*
 * Exception that carries a transaction id. Message adds the id on a new line after the base text;
 * for example, "Timeout" with id "T1" gives "Timeout" followed by "TransactionId: T1".
 */
using System;

namespace RAConnection.Exceptions
{
    /// <summary>
    /// EPaper rozhraní vyslalo chybu
    /// </summary>
    public class EPaperDataException : Exception
    {
        public EPaperDataException(string transactionId, string message) : base(message)
        {
            TransactionId = transactionId;
        }

        public EPaperDataException(string transactionId, string message, Exception innerException) : base(message, innerException)
        {
            TransactionId = transactionId;
        }

        public string TransactionId { get; }

        public override string Message => base.Message + Environment.NewLine + "TransactionId: " + TransactionId;
    }
}
