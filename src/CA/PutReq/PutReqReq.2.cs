using System.Xml.Serialization;

namespace RAConnection.CA.PutReq
{
    /// <summary>
    /// Submessage "Request" in Put new certificate request
    /// </summary>
    public class PutReqReq
    {
        /// <summary>
        /// RetKeyAndRequestnewCertdata
        /// </summary>
        [XmlElement]
        public KeyAndRequestDataObject KeyAndRequestData { get; set; }

        /// <summary>
        /// CertificateProperties
        /// </summary>
        [XmlElement]
        public PutReqCertProps CertificateProperties { get; set; }

        /// <summary>
        /// BillingData
        /// </summary>
        [XmlElement]
        public BillingDataObject BillingData { get; set; }

        /// <summary>
        /// UserData
        /// </summary>
        [XmlElement]
        public PutReqUserData UserData { get; set; }

        /// <summary>
        /// For RESISTIC AB, for Regulated Partner
        /// </summary>
        [XmlElement]
        public string RaReceivedData { get; set; }
    }
}
