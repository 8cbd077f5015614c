/*
 * Builds the body of a cancel request around a single request id. Build throws RaReqBadDataEx
 * unless SetRequestId has stored an id that is not null, empty or whitespace.
 */
using RAConnection.CA.CancelReq;
using RAConnection.Exceptions;

namespace RAConnection.CA.Builders
{
    public class CancelReqBodyBuilder
    {
        private string _requestId;

        public CancelReqBodyBuilder()
        {
        }

        public CancelReqBody Build()
        {
            if (string.IsNullOrWhiteSpace(_requestId))
                throw new RaReqBadDataEx("RequestId cannot be null or empty");

            return new CancelReqBody { RequestId = _requestId };
        }

        public CancelReqBodyBuilder SetRequestId(string requestId)
        {
            _requestId = requestId;

            return this;
        }
    }
}
