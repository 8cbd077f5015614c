using RAConnection.CA.PutReq;
using System.Xml.Serialization;

namespace RAConnection.CA.GetUserCerts
{
    /// <summary>
    /// User data of the GetUserCerts
    /// </summary>
    public class GetUserCertsUserData
    {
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
        /// Birth number 
        /// </summary>
        [XmlElement]
        public string BirthNumber { get; set; }

        /// <summary>
        /// Birth date dd.mm.yyyy
        /// </summary>
        [XmlElement]
        public string BirthDate { get; set; }

        /// <summary>
        /// Document element
        /// </summary>
        [XmlElement]
        public DocumentObject Document { get; set; }
    }
}
