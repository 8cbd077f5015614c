/*
 * Builds an AddressObject from street, number, city, zip code and country through chained setters;
 * Build checks nothing, so unset parts are null. The result fits FirmBuilder.SetAddress, which
 * only requires the object itself, not any of its parts.
 */
using RAConnection.CA.PutReq;

namespace RAConnection.DORRAVIA.Builders
{
	public class PutSaleHWAddressBuilder
	{
		private string _street;
		private string _streetNumber;
		private string _city;
		private string _zipCode;
		private string _country;
		
		
		public AddressObject Build()
		{
			return new AddressObject()
			{
				Street = _street,
				StreetNumber = _streetNumber,
				City = _city,
				ZipCode = _zipCode,
				Country = _country
			};
		}

		public PutSaleHWAddressBuilder SetStreet(string street)
		{
			_street = street;
			return this;
		}
		public PutSaleHWAddressBuilder SetStreetNumber(string streetNumber)
		{
			_streetNumber = streetNumber;
			return this;
		}
		public PutSaleHWAddressBuilder SetCity(string city)
		{
			_city = city;
			return this;
		}
		public PutSaleHWAddressBuilder SetZipCode(string zipCode)
		{
			_zipCode = zipCode;
			return this;
		}
		public PutSaleHWAddressBuilder SetCountry(string country)
		{
			_country = country;
			return this;
		}
	}
}
