/*
 * Maps an OK-rooted XML response that lists repeated QSCD elements, each with id and proof-key
 * attributes and optional QSigCD and QSealCD children.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.GetQSCD
{
    [XmlRoot("OK")]
    public class GetQscdResp
    {
        [XmlElement("QSCD")]
        public List<QscdObject> QscdCollection { get; set; }
    }

    public class QscdObject
    {
        [XmlAttribute("id")] 
        public string Id { get; set; }
        
        [XmlAttribute("have_proof_key")] 
        public string HaveProofKey { get; set; }
        
        /// <summary>
        /// True only for the exact text "1"; "0", "true" or a missing attribute all give false.
        /// </summary>
        [XmlIgnore] 
        public bool HaveProofKeyBool => HaveProofKey == "1";

        [XmlElement]
        public QscdPropsObject QSigCD { get; set; }

        [XmlElement]
        public QscdPropsObject QSealCD { get; set; }
    }

    public class QscdPropsObject
    {
        [XmlAttribute("certified")] public string Certified { get; set; }

        /// <summary>
        /// Follows the same rule: only the exact text "1" counts as certified.
        /// </summary>
        [XmlIgnore]
        public bool IsCertified => Certified == "1";

        [XmlAttribute("from")]
        public string From { get; set; }

        [XmlAttribute("to")]
        public string To { get; set; }
    }

}
