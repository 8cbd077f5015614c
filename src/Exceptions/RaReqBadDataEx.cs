/*
 * Exception with no extra state. The identification builders here throw it when a required value
 * is missing or empty.
 */
using System;

namespace RAConnection.Exceptions
{
    public class RaReqBadDataEx : Exception
    {
        public RaReqBadDataEx()
        {

        }

        public RaReqBadDataEx(string message) : base(message)
        {

        }

        public RaReqBadDataEx(string message, Exception innerException) : base(message, innerException)
        {

        }
    }
}
