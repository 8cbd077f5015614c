/*
 * Exception type with the three usual constructors and no members of its own, so it can be caught
 * apart from other failures.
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
