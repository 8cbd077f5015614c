/*
 * Reads the element's text into Value and its canUsePaperConfirmationOfEmployment attribute as raw
 * text, converting neither.
 */
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.GetPayParents
{
    public class ElectronicConfirmationOfEmploymentObject
    {
        [XmlText]
        public string Value { get; set; }   

        [XmlAttribute("canUsePaperConfirmationOfEmployment")]
        public string CanUsePaperConfirmationOfEmployment { get; set; }   
    }
}
