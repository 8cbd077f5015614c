using System.Xml.Serialization;

namespace RAConnection.CA.PutReq
{

    /// <summary>
    /// ReqIDInterconnection from message
    /// </summary>
    public class ReqIdInterconnectionObject
    {
        /// <summary>
        /// BillingType for ReqIdInterconnectionObject
        /// </summary>
        [XmlAttribute("billing_type")]
        public string BillingType { get; set; }

        /// <summary>
        /// Role for ReqIdInterconnectionObject
        /// </summary>
        [XmlAttribute("role")]
        public string Role { get; set; }

        /// <summary>
        /// PairReqId for ReqIdInterconnectionObject
        /// </summary>
        [XmlText]
        public string PairReqId { get; set; }
    }
}
