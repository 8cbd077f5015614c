/*
 * Gathers one or more GetPPRequestDataObject entries into a GetPayParentsReq; Build refuses an
 * empty set.
 */
using System.Collections.Generic;
using RAConnection.DORRAVIA.GetPayParents;
using RAConnection.Exceptions;

namespace RAConnection.DORRAVIA.Builders
{
	public class GetPayParentsReqBuilder
	{
		private List<GetPPRequestDataObject> _reqData;

		public GetPayParentsReq Build()
		{
			if (_reqData == null || _reqData.Count == 0)
				throw new RaReqBadDataEx($"RequestData is required and must contain atleast one item");
			return new GetPayParentsReq()
			{
				RequestData = _reqData
			};
		}

		public GetPayParentsReqBuilder AddRequestData(GetPPRequestDataObject reqData)
		{
			// The list is created on the first add; entries keep their order and null items are
			// not rejected.
			if (_reqData == null) _reqData = new List<GetPPRequestDataObject>();
			_reqData.Add(reqData);
			return this;
		}
	}
}
