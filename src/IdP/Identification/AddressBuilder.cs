/*
 * Collects address parts through chained setters, each of which returns the same builder, and then
 * creates the Address in Build. Street is the only optional part. Street number, city, zip code
 * and country must be non-empty, and Build throws RaReqBadDataEx for the first one missing,
 * checking them in that order. Setters can be called in any order and more than once; the last
 * value wins.
 */
using RAConnection.Exceptions;

namespace RAConnection.IdP.Identification
{
    /// <summary>
    /// Represents a builder for the <see cref="Address"/> structure.
    /// </summary>
    public class AddressBuilder
    {
        private string _street;
        private string _streetNumber;
        private string _city;
        private string _zipCode;
        private string _country;

        public AddressBuilder SetStreet(string street)
        {
            _street = street;
            return this;
        }

        /// <summary>
        /// This setter fills the StreetNumber field.
        /// </summary>
        public AddressBuilder SetHouseNumber(string streetNumber)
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

        public Address Build()
        {
            if (string.IsNullOrEmpty(_streetNumber))
                throw new RaReqBadDataEx("StreetNumber is required.");

            if (string.IsNullOrEmpty(_city))
                throw new RaReqBadDataEx("City is required.");

            if (string.IsNullOrEmpty(_zipCode))
                throw new RaReqBadDataEx("ZipCode is required.");

            if (string.IsNullOrEmpty(_country))
                throw new RaReqBadDataEx("Country is required.");

            return new Address(_street, _streetNumber, _city, _zipCode, _country);
        }
    }
}
