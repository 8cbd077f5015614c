/*
 * Request body of three strings. XmlSerializer writes each one as a child element named after its
 * property.
 */
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.BelongsCertificateOperator
{
    public class BelongsCertOperatorReq
    {
        [XmlElement]
        public string Sn { get; set; }

        [XmlElement]
        public string Akid { get; set; }

        [XmlElement]
        public string RaId { get; set; }
    }
}
