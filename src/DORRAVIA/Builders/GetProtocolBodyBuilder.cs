/*
 * Assembles the outer body of a protocol request: certificate type, language, pay parent id,
 * template and the GetProtocolBodyData that GetProtocolBodyDataBuilder produces. The result is
 * what GetProtocolReqBuilder serializes and encodes.
 */
using RAConnection.DORRAVIA.GetProtocol;
using RAConnection.Exceptions;

namespace RAConnection.DORRAVIA.Builders
{
	public class GetProtocolBodyBuilder
	{
		private string _certType;
		private string _language;
		private string _payParentId;
		private GetProtocolBodyData _bodyData;
		/// <summary>
		/// An enum, so without SetTemplate it keeps its default value and is still passed on.
		/// </summary>
		private TemplateTypes _template;

		public GetProtocolReqBody Build()
		{
			// Checks run in this order, so only the first missing value is reported; the template
			// is never checked.
			if (string.IsNullOrWhiteSpace(_certType)) throw new RaReqBadDataEx($"CertType is required");
			if (string.IsNullOrWhiteSpace(_language)) throw new RaReqBadDataEx($"Language is required");
			if (string.IsNullOrWhiteSpace(_payParentId)) throw new RaReqBadDataEx($"PayParentId is required");
			if (_bodyData == null) throw new RaReqBadDataEx($"Data is required");
			
			return new GetProtocolReqBody()
			{
				CertType = _certType,
				Language = _language,
				PayParentId = _payParentId,
				Data = _bodyData,
				Template = _template
			};
		}

		public GetProtocolBodyBuilder SetCertType(string certType)
		{
			_certType = certType;
			return this;
		}
		public GetProtocolBodyBuilder SetLanguage(string language)
		{
			_language = language;
			return this;
		}
		public GetProtocolBodyBuilder SetPayParentId(string payParentId)
		{
			_payParentId = payParentId;
			return this;
		}
		public GetProtocolBodyBuilder SetTemplate(TemplateTypes template)
		{
			_template = template;
			return this;
		}
		public GetProtocolBodyBuilder SetBodyData(GetProtocolBodyData bodyData)
		{
			_bodyData = bodyData;
			return this;
		}
	}
}
