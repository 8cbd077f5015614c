using System.Xml.Serialization;

namespace RAConnection.CA.GetCert
{
    /// <summary>
    /// Rejection reasons that may come separately from the CA, the CA operator and DORRAVIA.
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
