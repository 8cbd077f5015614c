using RAConnection.CA.CancelReq;
using RAConnection.Exceptions;

namespace RAConnection.CA.Builders
{
    /// <summary>
    /// Builder for CancelReqBody object.
    /// </summary>
    public class CancelReqBodyBuilder
    {
        private string _requestId;

        /// <summary>
        /// Builds CancelReqBody object.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="RaReqBadDataEx"></exception>
        public CancelReqBody Build()
        {
            // Null, empty or whitespace-only IDs fail here, so a body is never built without a
            // request ID.
            if (string.IsNullOrWhiteSpace(_requestId))
            {
                throw new RaReqBadDataEx("RequestId cannot be null or empty");
            }
            
            return new CancelReqBody
            {
                RequestId = _requestId
            };
        }
/// <summary>
/// Required
/// </summary>
/// <param name="requestId">unique request id</param>
/// <returns></returns>
        public CancelReqBodyBuilder SetRequestId(string requestId)
        {
            // Stored as given; validation waits until Build.
            _requestId = requestId;
            return this;
        }
    }
}
