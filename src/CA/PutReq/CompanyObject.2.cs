using System.Xml.Serialization;

namespace RAConnection.CA.PutReq
{
    /// <summary>
    /// Company Element from get provisional certificate request
    /// </summary>
    public class CompanyObject
    {
        /// <summary>
        ///  RequestCompanyName - Company name
        /// </summary>
        [XmlElement]
        public string Name { get; set; }

        /// <summary>
        ///  RequestAddress - Company address
        /// </summary>
        [XmlElement]
        public AddressObject Address { get; set; }

        /// <summary>
        ///  RequestICO - IC
        /// </summary>
        [XmlElement]
        public string IC { get; set; }

        /// <summary>
        ///  RequestDIC - DIČ of the company
        /// </summary>
        [XmlElement]
        public string DIC { get; set; }

        /// <summary>
        ///  RequestDIC2 - DIČ2 the company
        /// </summary>
        [XmlElement]
        public string DIC2 { get; set; }
    }
}
