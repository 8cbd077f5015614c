/*
 * Maps an OK root holding a Ras list of Ra entries and a Training list of CertType strings, each
 * list wrapped in its own parent element.
 */
using RAConnection.Exceptions;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.GetRaOperatorInfo
{
    [XmlRoot("OK")]
    public class GetOperatorResp
    {
        [XmlArray("Ras")]
        [XmlArrayItem("Ra")]
        public List<RaDetail> RaDetails { get; set; }

        [XmlArray("Training")]
        [XmlArrayItem(ElementName = "CertType")]
        public List<string> CertTypes { get; set; }
    }
}
