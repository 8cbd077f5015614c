/*
 * Assembles a PutReqReq from four required parts plus an optional RA received-data string. The
 * four parts are key and request data, certificate properties, billing data and user data. Each
 * part must already be built, for example certificate properties by PutReqCertPropsBuilder and
 * user data by PutReqUserDataBuilder. The parts are handed over through chained setters that
 * return the same builder, and Build checks only that each required part is present.
 */
using RAConnection.CA.PutReq;
using RAConnection.Exceptions;

namespace RAConnection.CA.Builders
{
    public class PutReqReqBuilder
    {
        private KeyAndRequestDataObject _keyAndRequestData;
        private PutReqCertProps _certProps;
        private BillingDataObject _billingData;
        private PutReqUserData _userData;
        private string _raReceivedData;

        public PutReqReqBuilder()
        {

        }

        /// <summary>
        /// Only null is rejected; the contents of each part are not inspected. The checks run in
        /// the order key data, properties, billing, user data, so the first missing part names the
        /// error. RaReceivedData may stay null.
        /// </summary>
        public PutReqReq Build()
        {
            if (_keyAndRequestData == null)
            {
                throw new RaReqBadDataEx("KeyAndRequestData are required");
            }

            if (_certProps == null)
            {
                throw new RaReqBadDataEx("CertificateProperties are required");
            }

            if (_billingData == null)
            {
                throw new RaReqBadDataEx("BillingData are required");
            }

            if (_userData == null)
            {
                throw new RaReqBadDataEx("UserData are required");
            }

            var putReq = new PutReqReq()
            {
                BillingData = _billingData,
                UserData = _userData,
                CertificateProperties = _certProps,
                KeyAndRequestData = _keyAndRequestData,
                RaReceivedData = _raReceivedData
            };
            return putReq;
        }

        public PutReqReqBuilder SetKeyAndRequestData(KeyAndRequestDataObject keyAndRequestData)
        {
            _keyAndRequestData = keyAndRequestData;
            return this;
        }

        public PutReqReqBuilder SetCertProps(PutReqCertProps certProps)
        {
            _certProps = certProps;
            return this;
        }

        public PutReqReqBuilder SetBillingData(BillingDataObject billingData)
        {
            _billingData = billingData;
            return this;
        }

        public PutReqReqBuilder SetUserData(PutReqUserData userData)
        {
            _userData = userData;
            return this;
        }

        public PutReqReqBuilder SetRaReceivedData(string raReceivedData)
        {
            _raReceivedData = raReceivedData;
            return this;
        }
    }
}
