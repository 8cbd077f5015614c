/*
 * Describes one entry of GetPayParentsReq: request and master request ids and databases,
 * certificate type, mandate, validity, card, previous serial, issuer, policy and pay parent. Each
 * value is plain text written as a child element named like its property, so numeric or flag
 * values must already be formatted as text by the caller.
 */
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.GetPayParents
{
    public class GetPPRequestDataObject
    {
        [XmlElement]
        public string Request { get; set; }

        [XmlElement]
        public string ReqId { get; set; }

        [XmlElement]
        public string ReqDb { get; set; }

        [XmlElement]
        public string ReqIdMaster { get; set; }

        [XmlElement]
        public string ReqDbMaster { get; set; }

        [XmlElement]
        public string CertType { get; set; }
        
        [XmlElement]
        public string Mandate { get; set; }

        [XmlElement]
        public string Validity { get; set; }

        [XmlElement]
        public string FirstOrNext { get; set; }

        [XmlElement]
        public string CardId { get; set; }

        [XmlElement]
        public string PreviousCertSn { get; set; }
        
        [XmlElement]
        public string Hierarchical { get; set; }

        [XmlElement]
        public string CertIssuer { get; set; }

        [XmlElement]
        public string CertPolicy { get; set; }

        [XmlElement]
        public string PayParentID { get; set; }

    }
}
