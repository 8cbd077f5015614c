using System.Xml.Serialization;

namespace RAConnection.CA.PutReq
{
    /// <summary>
    /// User data for putting new cert request message
    /// </summary>
    public class PutReqUserData
    {
        #region public properties
        /// <summary>
        /// Name of the user
        /// </summary>
        [XmlElement]
        public string Name { get; set; }

        /// <summary>
        /// Surname of the user
        /// </summary>
        [XmlElement]
        public string Surname { get; set; }

        /// <summary>
        /// Title before name
        /// </summary>
        [XmlElement]
        public string TitleBefore { get; set; }

        /// <summary>
        /// Title after name
        /// </summary>
        [XmlElement]
        public string TitleBehind { get; set; }

        /// <summary>
        /// Address
        /// </summary>
        [XmlElement]
        public AddressObject Address { get; set; }

        /// <summary>
        /// Birth number
        /// </summary>
        [XmlElement]
        public string BirthNumber { get; set; }

        /// <summary>
        /// Birth date
        /// </summary>
        [XmlElement]
        public string BirthDate { get; set; }

        /// <summary>
        /// Document number
        /// </summary>
        [XmlElement]
        public DocumentObject Document { get; set; }

        /// <summary>
        /// Second Document number
        /// </summary>
        [XmlElement]
        public DocumentObject Document2 { get; set; }

        /// <summary>
        /// Other document numbers
        /// </summary>
        [XmlElement]
        public string DocumentOther { get; set; }

        /// <summary>
        /// Company
        /// </summary>
        [XmlElement]
        public CompanyObject Company { get; set; }

        /// <summary>
        /// Email of the user
        /// </summary>
        [XmlElement]
        public string Email { get; set; }

        /// <summary>
        /// Phone number of the user
        /// </summary>
        [XmlElement]
        public string PhoneNumber { get; set; }

        /// <summary>
        /// RegistrationGender of the user
        /// </summary>
        [XmlElement]
        public string Sex { get; set; }

        /// <summary>
        /// RegistrationLanguage of the user
        /// </summary>
        [XmlElement]
        public string Language { get; set; }
        #endregion
    }
}
