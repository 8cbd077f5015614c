/*
 * Exception for errors reported by a CA server, carrying a code and extra data along with the
 * message. Message returns the stored _message if one is set, otherwise the base message. ToString
 * briefly replaces _message with "Code - …, Message - …, Data - …", calls the base ToString so its
 * output shows all three, and then restores the original message.
 */
using System;
using System.Runtime.Serialization;

namespace RAConnection.Exceptions
{
    public class CAServerException : Exception
    {
        private string _message;
        
        public CAServerException(string code, string message, string data) : base(message)
        {
            Code = code;
            NewData = data;
            _message = message;
        }

        public CAServerException() : base() { }

        public CAServerException(string message) : base(message) { }

        public CAServerException(string message, Exception innerException) : base(message, innerException) { }

        protected CAServerException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Copy constructor for subclasses: it copies the code, data and message, and keeps the
        /// source exception as the inner exception.
        /// </summary>
        protected CAServerException(CAServerException other) : base(other.Message, other)
        {
            Code = other.Code;
            NewData = other.NewData;
            _message = other.Message;
        }

        public string Code { get; set; }
        
        public string NewData { get; set; }

        public override string ToString()
        {
            var origMsg = Message;
            _message = "Code - " + Code + ", Message - " + Message + ", Data - " + NewData;

            var str = base.ToString(); // Use the _message to build the output

            _message = origMsg;
            return str;
        }

        public override string Message
        {
            get { return _message ?? base.Message; }
        }
    }
}
