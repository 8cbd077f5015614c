/*
 * Collects the five parts of a postal address through chained setters and turns them into an
 * AddressObject in Build. Build refuses to produce an object while any part is null, empty or only
 * whitespace. The setters store values without any check, so all validation happens at Build time.
 * The builder can therefore be filled in any order and built more than once.
 */
using RAConnection.CA.PutReq;
using RAConnection.Exceptions;

namespace RAConnection.CA.Builders
{
    /// <summary>
    /// Builder for Address.
    /// </summary>
    public class AddressBuilder
    {
        /// <summary>
        /// Holds the value from SetStret. Build checks it first, so a missing street is the one
        /// reported even when every other part is also missing.
        /// </summary>
        private string _street;
        private string _streetNumber;
        private string _city;
        private string _zipCode;
        private string _country;

        /// <summary>
        /// Builds object AddressObject.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="RaReqBadDataEx">If wrong request data was given.</exception>
        public AddressObject Build()
        {
            // Checks run in the order street, number, city, zip code, country and stop at the
            // first failure, so each exception names only one missing part.
            if (string.IsNullOrWhiteSpace(_street))
            {
                throw new RaReqBadDataEx("Street cannot be null or empty");
            }
            if (string.IsNullOrWhiteSpace(_streetNumber))
            {
                throw new RaReqBadDataEx("Street number cannot be null or empty");
            }
            if (string.IsNullOrWhiteSpace(_city))
            {
                throw new RaReqBadDataEx("City cannot be null or empty");
            }
            if (string.IsNullOrWhiteSpace(_zipCode))
            {
                throw new RaReqBadDataEx("ZipCode cannot be null or empty");
            }
            if (string.IsNullOrWhiteSpace(_country))
            {
                throw new RaReqBadDataEx("Country cannot be null or empty");
            }

            // Each call creates a new AddressObject from the current field values; changing the
            // builder afterwards does not alter an object already returned.
            return new AddressObject
            {
                City = _city,
                Country = _country,
                Street = _street,
                StreetNumber = _streetNumber,
                ZipCode = _zipCode
            };
        }

        /// <summary>
        /// Required field.
        /// </summary>
        /// <param name="stret"></param>
        /// <returns></returns>
        public AddressBuilder SetStret(string stret)
        {
            // No check is made here; a null or blank value is only rejected when Build runs.
            _street = stret;
            return this;
        }

        /// <summary>
        /// Required field.
        /// </summary>
        /// <param name="streetNumber"></param>
        /// <returns></returns>
        public AddressBuilder SetStreetNumber(string streetNumber)
        {
            _streetNumber = streetNumber;
            return this;
        }

        /// <summary>
        /// Required field.
        /// </summary>
        /// <param name="city"></param>
        /// <returns></returns>
        public AddressBuilder SetCity(string city)
        {
            _city = city;
            return this;
        }

        /// <summary>
        /// Required field.
        /// </summary>
        /// <param name="zipCode"></param>
        /// <returns></returns>
        public AddressBuilder SetZipCode(string zipCode)
        {
            _zipCode = zipCode;
            return this;
        }

        /// <summary>
        /// Required field.
        /// </summary>
        /// <param name="country"></param>
        /// <returns></returns>
        public AddressBuilder SetCountry(string country)
        {
            _country = country;
            return this;
        }
    }
}
