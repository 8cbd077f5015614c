using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.CA.PutReq
{
    /// <summary>
    /// PSD2 Element from put new certificate request
    /// </summary>
    public class Psd2Object
    {
        /// <summary>
        /// RegistrarName
        /// </summary>
        [XmlElement]
        public string RegistrarName { get; set; }

        /// <summary>
        /// RegistrarID
        /// </summary>
        [XmlElement]
        public string RegistrarID { get; set; }

        /// <summary>
        /// RoleOfPSPObject
        /// </summary>
        [XmlElement("RoleOfPSP")]
        public List<string>? RolesOfPSP { get; set; }
    }
}
