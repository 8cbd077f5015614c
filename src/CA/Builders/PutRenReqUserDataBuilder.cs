using RAConnection.CA.PutRenReq;

namespace RAConnection.CA.Builders
{
    /// <summary>
    /// Builder for PutRenReqUserData object.
    /// </summary>
    public class PutRenReqUserDataBuilder
    {
        private string _email;
        private string _phoneNumber;
        private string _language;

        /// <summary>
        /// Build PutRenReqUserData object.
        /// </summary>
        /// <returns></returns>
        public PutRenReqUserData Build()
        {
            // Nothing is required. An untouched builder yields an object with all three fields
            // null. Email and phone formats are not checked.
            return new PutRenReqUserData
            {
                Email = _email,
                PhoneNumber = _phoneNumber,
                Language = _language
            };
        }

        /// <summary>
        /// Optional
        /// </summary>
        /// <param name="email"></param>
        /// <returns></returns>
        public PutRenReqUserDataBuilder SetEmail(string email)
        {
            _email = email;
            return this;
        }

        /// <summary>
        /// Optional
        /// </summary>
        /// <param name="phoneNumber"></param>
        /// <returns></returns>
        public PutRenReqUserDataBuilder SetPhoneNumber(string phoneNumber)
        {
            _phoneNumber = phoneNumber;
            return this;
        }

        /// <summary>
        /// Optinal
        /// </summary>
        /// <param name="language"></param>
        /// <returns></returns>
        public PutRenReqUserDataBuilder SetLanguage(string language)
        {
            // Any string is accepted as the language.
            _language = language;
            return this;
        }
    }
}
