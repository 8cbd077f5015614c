/*
 * XML-mapped QSCD entry with an id, a raw have_proof_key attribute and two property elements.
 * HaveProofKeyBool is true only for the value "1" and is kept out of serialization.
 */
using System.Xml;
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.GetQSCD
{
    public class QscdObject
    {
        [XmlAttribute("id")]
        public string Id { get; set; }
        [XmlAttribute("have_proof_key")]
        public string HaveProofKey { get; set; }
        [XmlIgnore]
        public bool HaveProofKeyBool => HaveProofKey == "1" ? true : false;

        [XmlElement]
        public QscdPropsObject QSigCD { get; set; }
        [XmlElement]
        public QscdPropsObject QSealCD { get; set; }
    }
}
