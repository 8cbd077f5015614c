/*
 * Assembles one GetPPRequestDataObject, the kind of entry that GetPayParentsReqBuilder collects.
 * Setters only store strings; Build checks that request, request id, request database, certificate
 * type and the first-or-next flag are present, then copies every field, leaving unset optional
 * ones null.
 */
using RAConnection.DORRAVIA.GetPayParents;
using RAConnection.Exceptions;

namespace RAConnection.DORRAVIA.Builders
{
	public class GetPPReqDataObjectBuilder
	{
		private string _request;
		private string _reqId;
		private string _reqDb;
		private string _reqIdMaster;
		private string _reqDbMaster;
		private string _certType;
		private string _mandate;
		private string _validity;
		private string _firstOrNext;
		private string _cardId;
		private string _previousCertSn;
		private string _hierarchical;
		private string _certIssuer;
		private string _certPolicy;
		private string _payParentID;
		public GetPPRequestDataObject Build()
		{
			// Checks run in this order, and the first missing value is the one named in the
			// exception.
			if (string.IsNullOrWhiteSpace(_request)) throw new RaReqBadDataEx($"Request is required");
			if (string.IsNullOrWhiteSpace(_reqId)) throw new RaReqBadDataEx($"ReqId is required");
			if (string.IsNullOrWhiteSpace(_reqDb)) throw new RaReqBadDataEx($"ReqDb is required");
			if (string.IsNullOrWhiteSpace(_certType)) throw new RaReqBadDataEx($"CertType is required");
			if (string.IsNullOrWhiteSpace(_firstOrNext)) throw new RaReqBadDataEx($"FirstOrNext is required");
			// A first certificate also needs a validity: SetFirstOrNext(false) stores "0", and if
			// SetValidity was not given a non-blank value Build throws here. After
			// SetFirstOrNext(true) the validity may be left out.
			if (_firstOrNext == "0" && string.IsNullOrWhiteSpace(_validity)) throw new RaReqBadDataEx($"First certificate is required, but validity is not specified");
			
			return new GetPPRequestDataObject()
			{
				Request = _request,
				ReqId = _reqId,
				ReqDb = _reqDb,
				ReqIdMaster = _reqIdMaster,
				ReqDbMaster = _reqDbMaster,
				CertType = _certType,
				Mandate = _mandate,
				Validity = _validity,
				FirstOrNext = _firstOrNext,
				CardId = _cardId,
				PreviousCertSn = _previousCertSn,
				Hierarchical = _hierarchical,
				CertIssuer = _certIssuer,
				CertPolicy = _certPolicy,
				PayParentID = _payParentID
			};
		}
		
		public GetPPReqDataObjectBuilder SetRequest(string request)
		{
			_request = request;
			return this;
		}
		public GetPPReqDataObjectBuilder SetReqId(string reqId)
		{
			_reqId = reqId;
			return this;
		}
		public GetPPReqDataObjectBuilder SetReqDb(string reqDb)
		{
			_reqDb = reqDb;
			return this;
		}
		/// <summary>
		/// Typed form of SetReqDb: ReqDb.Q maps to "Q" and any other value to "S". Whichever
		/// overload runs last decides the stored value.
		/// </summary>
		public GetPPReqDataObjectBuilder SetReqDb(ReqDb db)
		{
			_reqDb = db == ReqDb.Q ? "Q" : "S";
			return this;
		}
		/// <summary>
		/// The master id and master database are optional and passed through unchecked.
		/// </summary>
		public GetPPReqDataObjectBuilder SetReqIdMaster(string reqIdMaster)
		{
			_reqIdMaster = reqIdMaster;
			return this;
		}
		public GetPPReqDataObjectBuilder SetReqDbMaster(string reqDbMaster)
		{
			_reqDbMaster = reqDbMaster;
			return this;
		}
		/// <summary>
		/// Same mapping as SetReqDb(ReqDb), applied to the master request database, which Build
		/// does not require.
		/// </summary>
		public GetPPReqDataObjectBuilder SetReqDbMaster(ReqDb db)
		{
			_reqDbMaster = db == ReqDb.Q ? "Q" : "S";
			return this;
		}
		public GetPPReqDataObjectBuilder SetCertType(string certType)
		{
			_certType = certType;
			return this;
		}
		public GetPPReqDataObjectBuilder SetMandate(string mandate)
		{
			_mandate = mandate;
			return this;
		}
		public GetPPReqDataObjectBuilder SetValidity(string validity)
		{
			_validity = validity;
			return this;
		}
		/// <summary>
		/// The flag is stored as text: true gives "1" and false gives "0". Without a call the field
		/// stays null and Build rejects it.
		/// </summary>
		public GetPPReqDataObjectBuilder SetFirstOrNext(bool isNext)
		{
			_firstOrNext = isNext ? "1" : "0";
			return this;
		}
		public GetPPReqDataObjectBuilder SetCardId(string cardId)
		{
			_cardId = cardId;
			return this;
		}
		public GetPPReqDataObjectBuilder SetPreviousCertSn(string previousCertSn)
		{
			_previousCertSn = previousCertSn;
			return this;
		}
		public GetPPReqDataObjectBuilder SetHierarchical(string hierarchical)
		{
			_hierarchical = hierarchical;
			return this;
		}
		public GetPPReqDataObjectBuilder SetCertIssuer(string certIssuer)
		{
			_certIssuer = certIssuer;
			return this;
		}
		public GetPPReqDataObjectBuilder SetCertPolicy(string certPolicy)
		{
			_certPolicy = certPolicy;
			return this;
		}
		public GetPPReqDataObjectBuilder SetPayParentID(string payParentID)
		{
			_payParentID = payParentID;
			return this;
		}
	}
}
