/*
 * Gathers company details with chained setters and produces a CompanyObject in which only the name
 * is mandatory. The address is taken as an already built AddressObject, and this builder does not
 * validate it again.
 */
using RAConnection.CA.PutReq;
using RAConnection.Exceptions;

namespace RAConnection.CA.Builders
{
    public class CompanyBuilder
    {
        private string _name;
        private AddressObject? _address;
        private string? _ic;
        private string? _dic;
        private string? _dic2;

        public CompanyBuilder()
        {
        }

        /// <summary>
        /// Only the name is checked, and a null, empty or whitespace name throws RaReqBadDataEx. A
        /// missing address or any unset IC, DIC or DIC2 value stays null in the result.
        /// </summary>
        public CompanyObject Build()
        {
            if (string.IsNullOrWhiteSpace(_name))
                throw new RaReqBadDataEx("Name cannot be null or whitespace");

            return new CompanyObject
            {
                Address = _address,
                DIC = _dic,
                DIC2 = _dic2,
                IC = _ic,
                Name = _name
            };
        }


        public CompanyBuilder SetName(string name)
        {
            _name = name;

            return this;
        }

        public CompanyBuilder SetAddress(AddressObject address)
        {
            _address = address;

            return this;
        }

        public CompanyBuilder SetIC(string ic)
        {
            _ic = ic;

            return this;
        }

        public CompanyBuilder SetDic(string dic)
        {
            _dic = dic;

            return this;
        }

        public CompanyBuilder SetDic2(string dic2)
        {
            _dic2 = dic2;

            return this;
        }
    }
}
