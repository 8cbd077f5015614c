using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.GetPayParents
{
    /// <summary>
    /// One request entry for a pay parents query; all values are strings, so the allowed values
    /// listed below are not enforced by this class.
    /// </summary>
    public class GetPPRequestDataObject 
    {
        /// <summary>
        /// Value=FirstRequest|NextRequest
        /// Identifies whether this is the first request for certificate or another request to replace the previous certificate.
        /// Mandatory element
        /// </summary>
        [XmlElement] 
        public string Request { get; set; }

        /// <summary>
        /// Value=string
        /// ID request, which is assigned by DORRAVIA software. This element is mandatory if <request> element is filled in to value NextRequest and is empty if <request> element is filled in to value FirstRequest.
        /// Optional element
        /// </summary>
        [XmlElement] 
        public string ReqId { get; set; }

        /// <summary>
        /// Value = InFile | InDB
        /// ID database, which is assigned by DORRAVIA software
        /// Optional element
        /// </summary>
        [XmlElement] 
        public string ReqDb { get; set; }

        /// <summary>
        /// Value=string
        /// ID master request, which is assigned by DORRAVIA software
        /// Optional element
        /// </summary>
        [XmlElement] 
        public string ReqIdMaster { get; set; }

        /// <summary>
        /// Value=InFile | InDB
        /// ID master databasem, which is assigned by DORRAVIA software
        /// Optional element
        /// </summary>
        [XmlElement] 
        public string ReqDbMaster { get; set; }

        /// <summary>
        /// Value=006 | 206
        /// Certificate type to which the associated request relates is listed here.
        /// Mandatory element
        /// </summary>
        [XmlElement] 
        public string CertType { get; set; }

        /// <summary>
        /// Value=001 | 002 | 003 | 004 | 005
        /// Shows which mandate this certificate belongs to. Elements definitions and possible values are in the Workflow specification for web servie document. (default value is 001)
        /// Mandatory element
        /// </summary>
        [XmlElement] 
        public string Mandate { get; set; }

        /// <summary>
        /// Value=365 | 730 | 1095 | 1458 | 1461 | 2555
        /// Period of certificate validity in days
        /// Mandatory element
        /// </summary>
        [XmlElement] 
        public string Validity { get; set; }

        /// <summary>
        /// Value=first | next
        /// Shows whether the certificate (and its corresponding key couple) is issued for the first time or not. Elements definitions and possible values are in the Workflow specification for web servie document. (default value is first)
        /// Optional element
        /// </summary>
        [XmlElement] 
        public string FirstOrNext { get; set; }

        /// <summary>
        /// Value=number
        /// Card number (accordingly with the certificate). If parameter <hasProof> has been responded as "true" the stated card number should be the same as the card number of output certificate and simultaneously no typing error was made during its writing on the card. If this element is not used exactly matching card number will be identified right before certificate generation by reading the card on the personalization station.
        /// Optional element
        /// </summary>
        [XmlElement] 
        public string CardId { get; set; }

        /// <summary>
        /// Value=string
        /// Serial number of certificate, for which this request was generated. This element is mandatory if <firstOrNext> has value “next” and in the other case it’s empty.
        /// Optional element
        /// </summary>
        [XmlElement] 
        public string PreviousCertSn { get; set; }

        /// <summary>
        /// Value = yes | no
        /// Shows whether the certificate is generated according to hierarchical identification.
        /// Optional element
        /// </summary>
        [XmlElement] 
        public string Hierarchical { get; set; }

        /// <summary>
        /// Value = 1 | 2
        /// CA certificate number
        /// Optional element
        /// </summary>
        [XmlElement] 
        public string CertIssuer { get; set; }

        /// <summary>
        /// Value = string
        /// Certificate policy, to which output certificate should correspond
        /// Optional element
        /// </summary>
        [XmlElement] 
        public string CertPolicy { get; set; }

        /// <summary>
        /// Pay parent id sent under the element name PayParentID, taken from the property name.
        /// </summary>
        [XmlElement] 
        public string PayParentID { get; set; }
    }
}
