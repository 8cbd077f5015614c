/*
 * Builds the request for certificate-holder data from one identity document, which must be set
 * with SetDocument before Build.
 */
using RAConnection.DORRAVIA.GetCertHolderData;
using RAConnection.Exceptions;

namespace RAConnection.DORRAVIA.Builders
{
	public class GetCertHolderReqBuilder
	{
		private GetCertHolderDocument _document;

		public GetCertHolderReq Build()
		{
			if (_document == null) throw new RaReqBadDataEx("Document in required");
			if (string.IsNullOrWhiteSpace(_document.Type)) throw new RaReqBadDataEx($"Document.Type is required");
			if (string.IsNullOrWhiteSpace(_document.Country)) throw new RaReqBadDataEx($"Document.Country is required");
			if (string.IsNullOrWhiteSpace(_document.Number)) throw new RaReqBadDataEx($"Document.Number is required");

			return new GetCertHolderReq()
			{
				Document = _document
			};
		}

		/// <summary>
		/// Type and country are upper-cased, so "sk" becomes "SK"; a null stays null and then fails
		/// in Build. The number is kept as given.
		/// </summary>
		public GetCertHolderReqBuilder SetDocument(string type, string country, string value)
		{
			_document = new GetCertHolderDocument()
			{
				Type = type?.ToUpper(),
				Country = country?.ToUpper(),
				Number = value
			};
			return this;
		}
	}
}
