/*
 * XML-serializable postal address with one element per field. The public constructor assigns the
 * values without checking them; the required-field checks are in AddressBuilder.Build, so an
 * Address built directly can lack any part.
 */
using System.Xml.Serialization;

namespace RAConnection.IdP.Identification
{
    public class Address
    {
        // Parametr-less constructor is required for XML deserialization
        private Address() { }

        public Address(string street, string streetNumber, string city, string zipCode, string country)
        {
            Street = street;
            StreetNumber = streetNumber;
            City = city;
            ZipCode = zipCode;
            Country = country;
        }

        [XmlElement("Street")]
        public string Street { get; set; }

        [XmlElement("StreetNumber")]
        public string StreetNumber { get; set; }

        [XmlElement("City")]
        public string City { get; set; }

        [XmlElement("ZipCode")]
        public string ZipCode { get; set; }

        [XmlElement("Country")]
        public string Country { get; set; }
    }
}
