/*
 * Combines the parts of a renewal request (key and request data, certificate properties, billing
 * data, user data and RA received data) into a PutRenReqReq. Build checks only that the two
 * required parts were set. The parts are stored as passed, so their content is checked only by the
 * builders that produced them.
 */
using RAConnection.CA.PutReq;
using RAConnection.CA.PutRenReq;
using RAConnection.Exceptions;

namespace RAConnection.CA.Builders
{
    /// <summary>
    /// Builder for PutRenReq object.
    /// </summary>
    public class PutRenReqBuilder
    {
        private KeyAndRequestDataObject _keyAndReqData;
        private PutRenReqCertProps _certProps;
        private BillingDataObject _billingData;
        private PutRenReqUserData _userData;
        private string _raReceivedData;

        /// <summary>
        /// Build PutRenReqReq object.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="RaReqBadDataEx"></exception>
        public PutRenReqReq Build()
        {
            // Key and request data is checked first, so when both required parts are missing the
            // message names it.
            if (_keyAndReqData == null)
            {
                throw new RaReqBadDataEx("KeyAndRequestData are required");
            }
            if (_certProps == null)
            {
                throw new RaReqBadDataEx("CertificateProperties are required");
            }

            // The part objects are referenced, not copied, so changing one of them after Build
            // also changes the returned request.
            return new PutRenReqReq
            {
                BillingData = _billingData,
                CertificateProperties = _certProps,
                KeyAndRequestData = _keyAndReqData,
                RaReceivedData = _raReceivedData,
                UserData = _userData
            };
        }

        /// <summary>
        /// Required.
        /// </summary>
        /// <param name="keyAndReqData"></param>
        /// <returns></returns>
        public PutRenReqBuilder SetKeyAndReqData(KeyAndRequestDataObject keyAndReqData)
        {
            _keyAndReqData = keyAndReqData;
            return this;
        }

        /// <summary>
        /// Required.
        /// </summary>
        /// <param name="certProps"></param>
        /// <returns></returns>
        public PutRenReqBuilder SetCertProps(PutRenReqCertProps certProps)
        {
            _certProps = certProps;
            return this;
        }

        /// <summary>
        /// Optional
        /// </summary>
        /// <param name="billingData"></param>
        /// <returns></returns>
        public PutRenReqBuilder SetBillingData(BillingDataObject billingData)
        {
            // A null billing object is accepted and simply leaves BillingData empty.
            _billingData = billingData;
            return this;
        }

        /// <summary>
        /// Optional
        /// </summary>
        /// <param name="userData"></param>
        /// <returns></returns>
        public PutRenReqBuilder SetUserData(PutRenReqUserData userData)
        {
            _userData = userData;
            return this;
        }

        /// <summary>
        /// Optional
        /// </summary>
        /// <param name="raReceivedData"></param>
        /// <returns></returns>
        public PutRenReqBuilder SetRaReceivedData(string raReceivedData)
        {
            // Stored as given without a check, and left null when never set, like the other
            // optional parts.
            _raReceivedData = raReceivedData;
            return this;
        }
    }
}
