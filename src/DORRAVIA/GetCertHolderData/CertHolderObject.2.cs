/*
 * Describes one certificate holder as read from XML. It holds names and titles, an address, birth
 * data, up to two identity documents and a free-text other document. Each value is a child element
 * named after its property.
 */
using System.Xml.Serialization;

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
        
        /// <summary>
        /// Reuses the AddressObject type from CA.PutReq rather than defining an address type in
        /// this namespace.
        /// </summary>
        [XmlElement]
        public CA.PutReq.AddressObject Address { get; set; }
        
        [XmlElement]
        public string BirthNumber { get; set; }
        
        [XmlElement]
        public string BirthDate { get; set; }
        
        [XmlElement]
        public GetCertHolderDocument Document { get; set; }
        
        [XmlElement]
        public GetCertHolderDocument Document2 { get; set; }
        
        [XmlElement]
        public string DocumentOther { get; set; }
    }
}
