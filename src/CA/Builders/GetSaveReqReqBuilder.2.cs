/*
 * Builds the request that fetches a saved request by its file id. Build throws RaReqBadDataEx
 * unless SetReqFileID has stored an id that is not null, empty or whitespace.
 */
using RAConnection.CA.GetSaveReq;
using RAConnection.Exceptions;

namespace RAConnection.CA.Builders
{
    public class GetSaveReqReqBuilder
    {
        private string _reqFileId;

        public GetSaveReqReqBuilder()
        {
        }

        public GetSaveReqReq Build()
        {
            if (string.IsNullOrWhiteSpace(_reqFileId))
                throw new RaReqBadDataEx("ReqFileID cannot be null or empty");

            return new GetSaveReqReq
            {
                ReqFileId = _reqFileId
            };
        }


        public GetSaveReqReqBuilder SetReqFileID(string reqFileID)
        {
            _reqFileId = reqFileID;

            return this;
        }
    }
}
