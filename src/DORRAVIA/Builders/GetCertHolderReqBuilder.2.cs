/*
 * Builds a GetCertHolderReq around one identity document. The document's type, country and number
 * are set together in SetDocument, and Build checks each of them, throwing RaReqBadDataEx for any
 * missing part.
 */
using RAConnection.DORRAVIA.GetCertHolderData;
using RAConnection.Exceptions;

namespace RAConnection.DORRAVIA.Builders
{
    /// <summary>
    /// Reqest body builder for 
    /// <see cref="RAConnection.DORRAVIA.GetCertHolderData.GetCertHolderReq"/>
    /// </summary>
    public class GetCertHolderReqBuilder
    {
        private GetCertHolderDocument _document;

        public GetCertHolderReq Build()
        {
            // Covers the case where SetDocument was never called.
            if (_document == null)
            {
                throw new RaReqBadDataEx("Document in required");
            }
            
            if (string.IsNullOrWhiteSpace(_document.Type))
            {
                throw new RaReqBadDataEx("Document.Type is required");
            }
            
            if (string.IsNullOrWhiteSpace(_document.Country))
            {
                throw new RaReqBadDataEx("Document.Country is required");
            }
            
            if (string.IsNullOrWhiteSpace(_document.Number))
            {
                throw new RaReqBadDataEx("Document.Number is required");
            }
            
            return new GetCertHolderReq
            {
                Document = _document
            };
        }

        /// <summary>
        /// Type and country are upper-cased here, so "cz" becomes "CZ". The ?. keeps a null input
        /// null, so Build still rejects it. The number is kept as given, and each call replaces the
        /// whole previous document.
        /// </summary>
        public GetCertHolderReqBuilder SetDocument(string type, string country, string value)
        {
            _document = new GetCertHolderDocument
            {
                Type = type?.ToUpper(),
                Country = country?.ToUpper(),
                Number = value
            };
            
            return this;
        }
    }
}
