using System.Xml.Serialization;

namespace RAConnection.CA.PutReq
{
    /// <summary>
    /// Address Element from get provisional certificate request
    /// </summary>
    public class AddressObject
    {
        /// <summary>
        /// street – RequestAddressStreetName - Street name
        /// </summary>
        [XmlElement]
        public string Street { get; set; }

        /// <summary>
        /// streetNumber – RequestAddressStreetNumber - House number
        /// </summary>
        [XmlElement]
        public string StreetNumber { get; set; }

        /// <summary>
        /// city – RequestAddressCity - Name of city
        /// </summary>
        [XmlElement]
        public string City { get; set; }

        /// <summary>
        /// zipCode – RequestAddressZipCode - Zip code
        /// </summary>
        [XmlElement]
        public string ZipCode { get; set; }

        /// <summary>
        /// country – RequestAddressCountry - Country, 2 letters.
        /// </summary>
        [XmlElement]
        public string Country { get; set; }
    }
}
