/*
 * Builds a GetUserCertsReq from user data plus certificate properties made of billing types and a
 * validity. User data must be set before Build is called. The properties object is created even
 * when neither billing types nor a validity were set.
 */
using RAConnection.CA.GetUserCerts;
using RAConnection.Exceptions;

namespace RAConnection.CA.Builders
{
    public class GetUserCertsReqBuilder
    {
        private List<string>? _billingTypes;
        private GetUserCertsUserData _userData;
        private GetUserCertsValidity _validity;

        public GetUserCertsReqBuilder()
        {
        }

        public GetUserCertsReq Build()
        {
            if (_userData == null)
                throw new RaReqBadDataEx("UserData are required");

            return new GetUserCertsReq
            {
                CertificateProperties = new CertificatePropertiesObject
                {
                    BillingTypes = _billingTypes,
                    Validity = _validity
                },
                UserData = _userData
            };
        }


        /// <summary>
        /// Each call appends one billing type, so repeated calls accumulate and duplicates are
        /// kept. If this method is never called, the list stays null.
        /// </summary>
        public GetUserCertsReqBuilder SetAddBillingType(string billingType)
        {
            //Endpoint reference čiastočne nemá inicializovaný zoznam, preto kód ošetrený aj pre prípad nullu
            if (_billingTypes == null)
                _billingTypes = new List<string>();

            _billingTypes.Add(billingType);

            return this;
        }

        public GetUserCertsReqBuilder SetAddValidityType(GetUserCertsValidity validity)
        {
            _validity = validity;

            return this;
        }

        public GetUserCertsReqBuilder SetUserData(GetUserCertsUserData userData)
        {
            _userData = userData;

            return this;
        }
    }
}
