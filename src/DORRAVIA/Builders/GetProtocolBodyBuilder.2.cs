/*
 * Assembles a GetProtocolReqBody from certificate type, language, pay parent id, body data and
 * template. Build checks that the four reference values are present. GetProtocolReqBuilder then
 * encodes the resulting body.
 */
using RAConnection.DORRAVIA.GetProtocol;
using RAConnection.Exceptions;

namespace RAConnection.DORRAVIA.Builders
{
    /// <summary>
    /// Builder for <see cref="GetProtocolReqBody"/>
    /// </summary>
    public class GetProtocolBodyBuilder
    {
        private string _certType;
        private string _language;
        private string _payParentId;
        private GetProtocolBodyData _bodyData;
        /// <summary>
        /// The template is an enum and is not validated. If SetTemplate is never called, Build uses
        /// the enum's default value, the one whose underlying value is zero.
        /// </summary>
        private TemplateTypes _template;
        
        public GetProtocolReqBody Build()
        {
            if (string.IsNullOrWhiteSpace(_certType))
            {
                throw new RaReqBadDataEx("CertType is required");
            }
            
            if (string.IsNullOrWhiteSpace(_language))
            {
                throw new RaReqBadDataEx("Language is required");
            }
            
            if (string.IsNullOrWhiteSpace(_payParentId))
            {
                throw new RaReqBadDataEx("PayParentId is required");
            }

            // Only the presence of the body data is checked. Its fields, all optional in
            // GetProtocolBodyDataBuilder, are not inspected.
            if (_bodyData == null)
            {
                throw new RaReqBadDataEx("Data is required");
            }
            
            return new GetProtocolReqBody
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

        /// <summary>
        /// Language is a plain string here, not an AnswerFormatLanguages value, so any non-blank
        /// text passes Build.
        /// </summary>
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
