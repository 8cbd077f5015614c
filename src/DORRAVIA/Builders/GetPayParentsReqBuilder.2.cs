/*
 * Wraps one or more GetPPRequestDataObject items into a GetPayParentsReq. Items keep the order of
 * the AddRequestData calls, and Build refuses a request with no items.
 */
using System.Collections.Generic;
using RAConnection.DORRAVIA.GetPayParents;
using RAConnection.Exceptions;

namespace RAConnection.DORRAVIA.Builders
{
    /// <summary>
    /// Reqest body builder for 
    /// <see cref="RAConnection.DORRAVIA.GetPayParents.GetPayParentsReq"/>
    /// </summary>
    public class GetPayParentsReqBuilder
    {
        private List<GetPPRequestDataObject> _reqData;

        public GetPayParentsReq Build()
        {
            // The property pattern matches both a null list, when AddRequestData was never called,
            // and a list with zero items.
            if (_reqData is not { Count: > 0 })
            {
                throw new RaReqBadDataEx("RequestData is required and must " +
                                         "contain atleast one item");
            }
            
            return new GetPayParentsReq
            {
                RequestData = _reqData
            };
        }

        /// <summary>
        /// Creates the list on first use, and null items are added like any other. Build passes on
        /// this same list, so items added after Build also appear in the built request.
        /// </summary>
        public GetPayParentsReqBuilder AddRequestData(GetPPRequestDataObject reqData)
        {
            _reqData ??= new List<GetPPRequestDataObject>();
            _reqData.Add(reqData);
            
            return this;
        }
    }
}
