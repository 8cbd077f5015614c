namespace RAConnection.Exceptions
{
    /// <summary>
    /// The exception that is thrown by the service which parses the answer after Identify method invocation.
    /// </summary>
    public class IdPIdentificationException : CAServerException
    {
        public IdPIdentificationException(string code, string message, string data) : base(code, message, data) { }

        /// <summary>
        /// Keeps the code, data and message of other, and nests it as the inner exception.
        /// </summary>
        internal IdPIdentificationException(CAServerException other) : base(other) { }
    }
}
