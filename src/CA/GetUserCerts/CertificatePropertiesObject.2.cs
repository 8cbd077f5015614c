using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.CA.GetUserCerts
{
    /// <summary>
    /// Element with the requested properties of the new certificate
    /// </summary>
    public class CertificatePropertiesObject
    {
        /// <summary>
        /// ElementBillingType
        /// </summary>
        [XmlElement("BillingType")]
        public List<string> BillingTypes { get; set; }

        /// <summary>
        /// Validity for CertificateProperties
        /// </summary>
        [XmlElement]
        public GetUserCertsValidity Validity { get; set; }
    }
}
