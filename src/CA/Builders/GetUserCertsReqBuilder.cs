/*
 * Assembles a GetUserCertsReq from user data, optional billing types and an optional validity, and
 * requires only that user data was set.
 */
using RAConnection.CA.GetUserCerts;
using RAConnection.Exceptions;
using System.Collections.Generic;

namespace RAConnection.CA.Builders
{
    public class GetUserCertsReqBuilder
    {
        private List<string> _billingTypes;
        private GetUserCertsUserData _userData;
        private GetUserCertsValidity _validity;

        /// <summary>
        /// Always creates CertificateProperties, even when no billing type or validity was set; in
        /// that case both of its members are null.
        /// </summary>
        public GetUserCertsReq Build()
        {
            // Only presence is checked here. The content of the user data is validated only if it
            // came from GetUserCertsUserDataBuilder.Build.
            if (_userData == null)
            {
                throw new RaReqBadDataEx("UserData are required");
            }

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
        /// Appends to a list that is created on first use, so each call adds one more billing type;
        /// duplicates and null values are kept as given.
        /// </summary>
        public GetUserCertsReqBuilder SetAddBillingType(string billingType)
        {
            if (_billingTypes == null)
            {
                _billingTypes = new List<string>();
            }

            _billingTypes.Add(billingType);
            return this;
        }

        /// <summary>
        /// optional
        /// </summary>
        /// <param name="validity"></param>
        /// <returns></returns>
        public GetUserCertsReqBuilder SetAddValidityType(GetUserCertsValidity validity)
        {
            _validity = validity;
            return this;
        }

        /// <summary>
        /// Required
        /// </summary>
        /// <param name="userData"></param>
        /// <returns></returns>
        public GetUserCertsReqBuilder SetUserData(GetUserCertsUserData userData)
        {
            _userData = userData;
            return this;
        }
    }
}
