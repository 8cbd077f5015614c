/*
 * Assembles the top-level PutReqReq from parts that are already built. Key and request data,
 * certificate properties, billing data and user data are all required, while the RA received data
 * string is optional. Setters overwrite their field and return the builder for chaining, and Build
 * passes the stored references on unchanged.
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

        public PutReqReq Build()
        {
            // Checked in this order; the first null part throws RaReqBadDataEx and later parts are
            // not examined.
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
            // _raReceivedData is not validated, so it may be null or empty in the result.
            return new PutReqReq
            {
                BillingData = _billingData,
                UserData = _userData,
                CertificateProperties = _certProps,
                KeyAndRequestData = _keyAndRequestData,
                RaReceivedData = _raReceivedData
            };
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

        /// <summary>
        /// The only optional input of this builder; passing null clears a value set earlier.
        /// </summary>
        public PutReqReqBuilder SetRaReceivedData(string raReceivedData)
        {
            _raReceivedData = raReceivedData;
            return this;
        }
    }
}
