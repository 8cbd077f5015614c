/*
 * Plain exception with the three standard constructors. It adds no state, so callers can tell it
 * apart only by its type.
 */
using System;

namespace RAConnection.Exceptions
{
    public class ConnectorRequiredPropBadDataEx : Exception
    {
        public ConnectorRequiredPropBadDataEx()
        {

        }

        public ConnectorRequiredPropBadDataEx(string message) : base(message)
        {

        }

        public ConnectorRequiredPropBadDataEx(string message, Exception innerException) : base(message, innerException)
        {

        }
    }
}
