/*
 * Exception that carries a server error code, message and extra data; ToString prints all three on
 * one line ending in a newline, with no type name or stack trace.
 */
using System;

namespace RAConnection.Exceptions
{
    public class CAServerException : Exception
    {
        public string Code { get; set; }
        public string NewData { get; set; }

        public CAServerException(string code, string message, string data) : base(message)
        {
            Code = code;
            NewData = data;
        }

        public override string ToString()
        {
            return $"Code - {Code}, Message - {Message}, Data - {NewData}\n";
        }
    }
}
