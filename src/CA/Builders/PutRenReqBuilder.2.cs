/*
 * Assembles a renewal request, PutRenReqReq, from parts that are already built: key and request
 * data, certificate properties, and optional billing data, user data and received-data text.
 * KeyAndRequestDataBuilder, PutRenReqCertPropsBuilder and BillingDataBuilder produce these part
 * types. This builder does not validate the contents of the parts; it only checks that the two
 * required parts are present.
 */
using RAConnection.CA.PutReq;
using RAConnection.CA.PutRenReq;
using RAConnection.Exceptions;

namespace RAConnection.CA.Builders
{
    public class PutRenReqBuilder
    {
        private KeyAndRequestDataObject _keyAndReqData;
        private PutRenReqCertProps _certProps;
        private BillingDataObject? _billingData;
        private PutRenReqUserData? _userData;
        private string? _raReceivedData;

        public PutRenReqBuilder()
        {
        }

        /// <summary>
        /// Vráti hotový objekt s nastavenými hodnotami. KeyAndReqData a CertProps musia byť nastavené
        /// </summary>
        /// <returns>Hotový objekt PutRenReqReq</returns>
        /// <exception cref="RaReqBadDataEx"> Ak KeyAndReqData alebo CertProps nie su nastavené</exception>
        public PutRenReqReq Build()
        {
            if (_keyAndReqData == null)
                throw new RaReqBadDataEx("KeyAndRequestData are required");

            if (_certProps == null)
                throw new RaReqBadDataEx("CertificateProperties are required");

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
        /// Stores the object reference, so changing that object after this call also changes the
        /// built request.
        /// </summary>
        public PutRenReqBuilder SetKeyAndReqData(KeyAndRequestDataObject keyAndReqData)
        {
            _keyAndReqData = keyAndReqData;

            return this;
        }
        
        public PutRenReqBuilder SetCertProps(PutRenReqCertProps certProps)
        {
            _certProps = certProps;

            return this;
        }

        /// <summary>
        /// Billing data, user data and received data may be left unset, and Build then passes them
        /// through as null.
        /// </summary>
        public PutRenReqBuilder SetBillingData(BillingDataObject billingData)
        {
            _billingData = billingData;

            return this;
        }

        public PutRenReqBuilder SetUserData(PutRenReqUserData userData)
        {
            _userData = userData;

            return this;
        }

        /// <summary>
        /// The string is stored as given, with no blank check like the one applied to the required
        /// parts.
        /// </summary>
        public PutRenReqBuilder SetRaReceivedData(string raReceivedData)
        {
            _raReceivedData = raReceivedData;

            return this;
        }
    }
}
