/*
 * Maps one certificate holder: names, titles, address, birth number and two documents are child
 * elements named like their properties.
 */
using System.Xml.Serialization;
using RAConnection.CA.PutReq;

namespace RAConnection.DORRAVIA.GetCertHolderData
{
    public class CertHolderObject
    {
        [XmlElement]
        public string Name { get; set; }

        [XmlElement]
        public string Surname { get; set; }

        [XmlElement]
        public string TitleBefore { get; set; }

        [XmlElement]
        public string TitleBehind { get; set; }
        
        [XmlElement]
        public AddressObject Address { get; set; }

        [XmlElement]
        public string BirthNumber { get; set; }

        /// <summary>
        /// BirthDate is kept as raw text and is not parsed into a date.
        /// </summary>
        [XmlElement]
        public string BirthDate { get; set; }

        [XmlElement]
        public GetCertHolderDocument Document { get; set; }

        [XmlElement]
        public GetCertHolderDocument Document2 { get; set; }

        /// <summary>
        /// DocumentOther is plain text, unlike the structured Document and Document2.
        /// </summary>
        [XmlElement]
        public string DocumentOther { get; set; }
    }
}
