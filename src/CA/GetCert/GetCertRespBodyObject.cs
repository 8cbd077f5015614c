using System.Xml.Serialization;

namespace RAConnection.CA.GetCert
{
    [XmlRoot("OK")]
    public class GetCertRespBody
    {
        /// <summary>
        /// RequestId object. Is required.
        /// </summary>
        [XmlElement("ReqID")]
        public RequestIdInfo ReqInfo { get; set; }
        /// <summary>
        /// RequestID pro propojení několika certifikátů do jednoho balíčku aplikátů. Volitelné
        /// </summary>
        [XmlElement]
        public string ReqIDTwin { get; set; }
        /// <summary>
        /// Certificate object.
        /// </summary>
        [XmlElement]
        public CertificateObject Certificate { get; set; }
        /// <summary>
        /// Object with rejection info.
        /// </summary>
        [XmlElement("ReqRejectReason")]
        public ReqRejectReasonObject ReqRejectInfo { get; set; }
        /// <summary>
        /// ReqMessage object
        /// </summary>
        [XmlElement("ReqMessage")]
        public ReqMessageObject ReqMessage { get; set; }
    }

    /// <summary>
    /// Maps an element whose text is the message and whose type attribute classifies it. Either
    /// member stays null when the response leaves that part out.
    /// </summary>
    public class ReqMessageObject
    {
        [XmlAttribute("type")]
        public string Type { get; set; }
        [XmlText]
        public string Message { get; set; }
    }
    /// <summary>
    /// Rejection details split by source, with one child element for each. A source missing from
    /// the response leaves its member null.
    /// </summary>
    public class ReqRejectReasonObject
    {
        [XmlElement("CA")]
        public CaRejectInfo CaRejectInfo { get; set; }
        [XmlElement("CAOperatorRemark")]
        public string CaOpraRejectInfo { get; set; }
        [XmlElement("DORRAVIA")]
        public string DorraviaRejectInfo { get; set; }
    }
}
