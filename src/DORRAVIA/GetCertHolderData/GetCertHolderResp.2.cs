/*
 * Maps an OK root element. Its repeated CertHolder children, with no wrapper element, fill the
 * list.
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
