using RAConnection.CA.PutReq;
using RAConnection.Exceptions;

namespace RAConnection.CA.Builders
{
    /// <summary>
    /// Builder for CompanyObject.
    /// </summary>
    public class CompanyBuilder
    {
        private string _name;
        private AddressObject _address;
        private string _ic;
        private string _dic;
        private string _dic2;

        /// <summary>
        /// Build company.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="RaReqBadDataEx">If wrong request data was given.</exception>
        public CompanyObject Build()
        {
            // Only the name is required, and address, IC, DIC and DIC2 may be null. The address is
            // not checked here, so build it with AddressBuilder to apply its field checks.
            if (string.IsNullOrWhiteSpace(_name))
            {
                throw new RaReqBadDataEx("Name cannot be null or whitespace");
            }

            // Values are passed through unchanged, and the name is not trimmed.
            return new CompanyObject
            {
                Address = _address,
                DIC = _dic,
                DIC2 = _dic2,
                IC = _ic,
                Name = _name
            };
        }

        /// <summary>
        /// Required
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public CompanyBuilder SetName(string name)
        {
            _name = name;
            return this;
        }

        /// <summary>
        /// Optional
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public CompanyBuilder SetAddress(AddressObject address)
        {
            // Any address object is accepted here, including null.
            _address = address;
            return this;
        }

        /// <summary>
        /// Optional
        /// </summary>
        /// <param name="ic"></param>
        /// <returns></returns>
        public CompanyBuilder SetIC(string ic)
        {
            _ic = ic;
            return this;
        }

        /// <summary>
        /// Optional
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        public CompanyBuilder SetDic(string dic)
        {
            _dic = dic;
            return this;
        }

        /// <summary>
        /// Optional
        /// </summary>
        /// <param name="dic2"></param>
        /// <returns></returns>
        public CompanyBuilder SetDic2(string dic2)
        {
            _dic2 = dic2;
            return this;
        }
    }
}
