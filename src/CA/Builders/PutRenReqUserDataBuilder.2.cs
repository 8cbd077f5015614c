/*
 * Gathers an email, phone number and language through chained setters that each return the same
 * builder, and copies them into a new PutRenReqUserData when Build runs. Build checks nothing, so
 * a value that was never set stays null, and every call yields a new object from the current field
 * values.
 */
using RAConnection.CA.PutRenReq;

namespace RAConnection.CA.Builders
{
    public class PutRenReqUserDataBuilder
    {
        private string _email;
        private string _phoneNumber;
        private string _language;

        public PutRenReqUserDataBuilder()
        {
        }

        public PutRenReqUserData Build()
        {
            var putRenReqUserData = new PutRenReqUserData()
            {
                Email = _email,
                PhoneNumber = _phoneNumber,
                Language = _language
            };
            return putRenReqUserData;
        }

        public PutRenReqUserDataBuilder SetEmail(string email)
        {
            _email = email;
            return this;
        }

        public PutRenReqUserDataBuilder SetPhoneNumber(string phoneNumber)
        {
            _phoneNumber = phoneNumber;
            return this;
        }

        public PutRenReqUserDataBuilder SetLanguage(string language)
        {
            _language = language;
            return this;
        }
    }
}
