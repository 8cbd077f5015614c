/*
 * Assembles a BillingDataObject from billing fields set through chained setters, and only the pay
 * parent id is enforced. Setters store values without checks and return the builder. Build copies
 * whatever is set and leaves unset fields null.
 */
using RAConnection.CA.PutReq;
using RAConnection.Exceptions;

namespace RAConnection.CA.Builders
{
    public class BillingDataBuilder
    {
        private string _payParentId;
        private BillingDataPaymentType? _paymentType;
        private PackageCodeObject _packageCode;
        private string _data4Dorravia;
        private string? _data4Storage;

        public BillingDataBuilder()
        {
        }


        /// <summary>
        /// Throws RaReqBadDataEx when the pay parent id is null, empty or whitespace. Payment type,
        /// package code and both data strings pass through even when they were never set.
        /// </summary>
        public BillingDataObject Build()
        {
            if (string.IsNullOrWhiteSpace(_payParentId))
                throw new RaReqBadDataEx("PayParentId cannot be null or empty");

            return new BillingDataObject
            {
                Data4Dorravia = _data4Dorravia,
                Data4Storage = _data4Storage,
                PaymentType = _paymentType,
                PackageCode = _packageCode,
                PayParentID = _payParentId,
            };
        }


        public BillingDataBuilder SetPayParentId(string payParentId)
        {
            _payParentId = payParentId;

            return this;
        }

        /// <summary>
        /// The parameter is a non-nullable enum stored in a nullable field, so a payment type that
        /// was never set stays null rather than taking the enum's default value.
        /// </summary>
        public BillingDataBuilder SetPaymentType(BillingDataPaymentType paymentType)
        {
            _paymentType = paymentType;

            return this;
        }

        [Obsolete]
        public BillingDataBuilder SetPackageCode(PackageCodeType type, string value)
        {
            _packageCode = new PackageCodeObject
            {
                Type = type,
                Value = value
            };

            return this;
        }

        public BillingDataBuilder SetData4Dorravia(string data4Dorravia)
        {
            _data4Dorravia = data4Dorravia;

            return this;
        }
        
        public BillingDataBuilder SetData4Storage(string data4Storage)
        {
            _data4Storage = data4Storage;

            return this;
        }
    }
}
