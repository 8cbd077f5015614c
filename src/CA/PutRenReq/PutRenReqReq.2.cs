using RAConnection.CA.PutReq;
using System;
using System.Xml.Serialization;

namespace RAConnection.CA.PutRenReq
{
    /// <summary>
    /// Submessage "Request" in Put renew certificate request
    /// </summary>
    public class PutRenReqReq
    {
        /// <summary>
        /// KeyAndRequestData
        /// </summary>
        [XmlElement]
        public KeyAndRequestDataObject KeyAndRequestData { get; set; }

        /// <summary>
        /// CertificateProperties
        /// </summary>
        [XmlElement]
        public PutRenReqCertProps CertificateProperties { get; set; }

        /// <summary>
        /// BillingData
        /// </summary>
        [XmlElement]
        public BillingDataObject BillingData { get; set; }

        /// <summary>
        /// UserData
        /// </summary>
        [XmlElement]
        [Obsolete]
        public PutRenReqUserData UserData { get; set; }

        /// <summary>
        /// For RESISTIC AB, for Regulated Partner
        /// </summary>
        [XmlElement]
        public string RaReceivedData { get; set; }
    }
}
