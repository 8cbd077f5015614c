using System.Xml.Serialization;

namespace RAConnection.CA.GetUserCerts
{
    /// <summary>
    /// Submessage "Request" in Get User Certs request
    /// 
    /// Mandatory data for the query: CertificateProperties / BillingType or UserData with the exception of age
    /// CertificateProperties represents user conditions that must be met when querying users.User services are consumed on the basis of these conditions.
    /// The data in the Request / Certificate Properties block represents the certificate details (properties) that the requesting user application expects from users.
    /// </summary>
    public class GetUserCertsReq
    {
        /// <summary>
        /// Certificate properties
        /// </summary>
        [XmlElement]
        public CertificatePropertiesObject CertificateProperties { get; set; }

        /// <summary>
        /// UserData
        /// </summary>
        [XmlElement]
        public GetUserCertsUserData UserData { get; set; }
    }
}
