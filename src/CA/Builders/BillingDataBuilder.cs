using System;
using RAConnection.CA.PutReq;
using RAConnection.Exceptions;

namespace RAConnection.CA.Builders
{
    /// <summary>
    /// Builder for BillingDataObject.
    /// </summary>
    public class BillingDataBuilder
    {
        /// <summary>
        /// Only the pay parent ID is checked in Build. The other fields may stay null and are
        /// passed through as null.
        /// </summary>
        private string _payParentId;
        private BillingDataPaymentType? _paymentType;
        private PackageCodeObject _packageCode;
        private string _data4Dorravia;
        private string _data4Storage;

        /// <summary>
        /// Builds object BillingDataObject.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="RaReqBadDataEx">If wrong request data was given.</exception>
        public BillingDataObject Build()
        {
            // Whitespace-only IDs are rejected as well as null and empty ones.
            if (string.IsNullOrWhiteSpace(_payParentId))
            {
                throw new RaReqBadDataEx("PayParentId cannot be null or empty");
            }

            return new BillingDataObject
            {
                Data4Dorravia = _data4Dorravia,
                Data4Storage = _data4Storage,
                PaymentType = _paymentType,
                PackageCode = _packageCode,
                PayParentID = _payParentId
            };
        }

        /// <summary>
        /// Required
        /// </summary>
        /// <param name="payParentId"></param>
        /// <returns></returns>
        public BillingDataBuilder SetPayParentId(string payParentId)
        {
            _payParentId = payParentId;
            return this;
        }

        /// <summary>
        /// Optional.
        /// </summary>
        /// <param name="paymentType"></param>
        /// <returns></returns>
        public BillingDataBuilder SetPaymentType(BillingDataPaymentType paymentType)
        {
            // Kept nullable so that an unset payment type stays apart from every enum value.
            _paymentType = paymentType;
            return this;
        }

        /// <summary>
        /// Optional.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        [Obsolete]
        public BillingDataBuilder SetPackageCode(PackageCodeType type, string value)
        {
            // Each call replaces the previous package code rather than adding a second one.
            _packageCode = new PackageCodeObject
            {
                Type = type,
                Value = value
            };
            return this;
        }

        /// <summary>
        /// Optional. Extra max 128 characters. Text content shown in DORRAVIA.
        /// </summary>
        /// <param name="data4Dorravia"></param>
        /// <returns></returns>
        public BillingDataBuilder SetData4Dorravia(string data4Dorravia)
        {
            // Length is not checked here, so a value longer than 128 characters passes through
            // unchanged.
            _data4Dorravia = data4Dorravia;
            return this;
        }

        /// <summary>
        /// Optional. Extra max 128 characters.
        /// </summary>
        /// <param name="data4Storage"></param>
        /// <returns></returns>
        public BillingDataBuilder SetData4Storage(string data4Storage)
        {
            _data4Storage = data4Storage;
            return this;
        }
    }
}
