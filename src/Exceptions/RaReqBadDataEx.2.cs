/*
 * Exception the storage request builders throw when a required value is missing; it adds only its
 * type to Exception.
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
