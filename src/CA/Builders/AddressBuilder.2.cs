/*
 * Collects address parts through chained setters and turns them into an AddressObject only when
 * every part is present. Each setter stores its argument unchecked and returns the same builder,
 * so calls can come in any order and a later call overwrites an earlier one. All validation waits
 * until Build.
 */
using RAConnection.CA.PutReq;
using RAConnection.Exceptions;

namespace RAConnection.CA.Builders
{
    public class AddressBuilder
    {
        private string _street;
        private string? _streetNumber;
        private string _city;
        private string? _zipCode;
        private string _country;

        public AddressBuilder()
        {
        }

        /// <summary>
        /// Checks street, street number, city, zip code and country in that order and throws
        /// RaReqBadDataEx for the first one that is null, empty or whitespace; for example a zip
        /// code of "  " fails even when the other four parts are set.
        /// </summary>
        public AddressObject Build()
        {
            if (string.IsNullOrWhiteSpace(_street))
                throw new RaReqBadDataEx("Street cannot be null or empty");
            if (string.IsNullOrWhiteSpace(_streetNumber))
                throw new RaReqBadDataEx("Street number cannot be null or empty");
            if (string.IsNullOrWhiteSpace(_city))
                throw new RaReqBadDataEx("City cannot be null or empty");
            if (string.IsNullOrWhiteSpace(_zipCode))
                throw new RaReqBadDataEx("ZipCode cannot be null or empty");
            if (string.IsNullOrWhiteSpace(_country))
                throw new RaReqBadDataEx("Country cannot be null or empty");

            // The builder keeps its values after Build, so a second call yields a new object with
            // the same strings.
            return new AddressObject
            {
                City = _city,
                Country = _country,
                Street = _street,
                StreetNumber = _streetNumber,
                ZipCode = _zipCode
            };
        }

        public AddressBuilder SetStret(string stret)
        {
            _street = stret;

            return this;
        }
        
        public AddressBuilder SetStreetNumber(string streetNumber)
        {
            _streetNumber = streetNumber;

            return this;
        }
        
        public AddressBuilder SetCity(string city)
        {
            _city = city;

            return this;
        }
        
        public AddressBuilder SetZipCode(string zipCode)
        {
            _zipCode = zipCode;

            return this;
        }
        
        public AddressBuilder SetCountry(string country)
        {
            _country = country;

            return this;
        }
    }
}
