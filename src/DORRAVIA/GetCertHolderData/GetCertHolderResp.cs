/*
 * Reads every CertHolder child of the OK root into one list, in document order.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.GetCertHolderData
{
    [XmlRoot("OK")]
    public class GetCertHolderResp
    {
        [XmlElement("CertHolder")]
        public List<CertHolderObject> CertHolders { get; set; }
    }
}
