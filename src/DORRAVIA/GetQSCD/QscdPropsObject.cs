/*
 * Holds a certified flag and from and to values as raw strings; IsCertified is true only when
 * certified is exactly "1", and a missing attribute counts as false.
 */
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.GetQSCD
{
    public class QscdPropsObject
    {
        [XmlAttribute("certified")]
        public string Certified { get; set; }
        [XmlIgnore]
        public bool IsCertified => Certified == "1" ? true : false ;
        [XmlAttribute("from")]
        public string From { get; set; }
        [XmlAttribute("to")]
        public string To { get; set; }
    }
}
