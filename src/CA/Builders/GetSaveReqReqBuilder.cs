using RAConnection.CA.GetSaveReq;
using RAConnection.Exceptions;

namespace RAConnection.CA.Builders
{
    /// <summary>
    /// Builder for GetSaveReqReq.
    /// </summary>
    public class GetSaveReqReqBuilder
    {
        private string _reqFileId;

        /// <summary>
        /// Builds GetSaveReqReq object.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="RaReqBadDataEx"></exception>
        public GetSaveReqReq Build()
        {
            // Whitespace-only IDs are rejected as well as null and empty ones.
            if (string.IsNullOrWhiteSpace(_reqFileId))
            {
                throw new RaReqBadDataEx("ReqFileID cannot be null or empty");
            }

            return new GetSaveReqReq
            {
                ReqFileId = _reqFileId
            };
        }

        /// <summary>
        /// Rquired - ID of SaveReq object.
        /// </summary>
        /// <param name="reqFileID">In specification of <see cref="RAConnection.CA.IListener.PutReq"/> this parameter is called ReqID.</param>
        /// <returns></returns>
        public GetSaveReqReqBuilder SetReqFileID(string reqFileID)
        {
            // No check happens here; the ID is validated only in Build.
            _reqFileId = reqFileID;
            return this;
        }
        
    }
}
