using System.Xml.Serialization;

namespace RAConnection.CA.PutRenReq
{
    /// <summary>
    /// User data for putting renew cert request message
    /// </summary>
    public class PutRenReqUserData
    {
        #region public properties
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
        /// RegistrationLanguage of the user
        /// </summary>
        [XmlElement]
        public string Language { get; set; }
        #endregion
    }
}
