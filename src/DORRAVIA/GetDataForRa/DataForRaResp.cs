/*
 * Maps the OK root into three lists of card prefixes that are denied (for operator login, operator
 * certificate renewal and renewal) and a list of issued certificate types. UseConsignmentStock is
 * derived from a raw string element rather than read directly.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.GetDataForRa
{
    [XmlRoot("OK")]
    public class DataForRaResp
    {
        [XmlArray("DenyCardForOperatorLogin")]
        [XmlArrayItem("Prefix")]
        public List<string> DenyCardForOperatorLoginPrefixes { get; set; }

        [XmlArray("DenyCardForRenewalOperatorCertificate")]
        [XmlArrayItem("Prefix")]
        public List<string> DenyCardForRenewalOperatorCertificatePrefixes { get; set; }

        [XmlArray("DenyCardForRenewal")]
        [XmlArrayItem("Prefix")]
        public List<string> DenyCardForRenewalPrefixes { get; set; }

        [XmlArray("IssuedCert")]
        [XmlArrayItem("CertType")]
        public List<string> IssuedCertTypes { get; set; }

        [XmlIgnore]
        public bool UseConsignmentStock
        {
            get
            {
                // Maps "0" to false and "1" to true. Any other text, including null when the
                // element is missing, throws InvalidDataException on every read of the property,
                // not during deserialization.
                switch (UseConsignmentStockStringValue)
                {
                    case "0":
                        return false;
                    case "1":
                        return true;
                    default:
                        throw new InvalidDataException("The UseConsignmentStock value is neither 0 nor 1");
                }
            }
        }

        [XmlElement("UseConsignmentStock")]
        public string UseConsignmentStockStringValue { private get; set; }
    }
}
