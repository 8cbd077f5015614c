using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.CA.GetUserCerts
{
    /// <summary>
    /// Submessage "OK" in Get User Certs response
    /// User list is only included in RequestType = "query"
    /// "query" returns a list of users, "simple" returns one user
    /// </summary>
    [XmlRoot("OK")]
    public class GetUserCertsResp
    {
        /// <summary>
        /// List of users
        /// </summary>
        [XmlArray("UserList")]
        [XmlArrayItem("User", typeof(UserObject))]
        public List<UserObject> UserList { get; set; }
    }
}
