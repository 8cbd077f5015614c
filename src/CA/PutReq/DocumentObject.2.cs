using System.Xml.Serialization;

namespace RAConnection.CA.PutReq
{
    /// <summary>
    /// Document element from get provisional certificate request
    /// </summary>
    public class DocumentObject
    {
        /// <summary>
        /// Document type - OP or PAS
        /// </summary>
        [XmlAttribute("type")]
        public string Type { get; set; }

        /// <summary>
        /// Country of the document(ISO3166 code of the country)
        /// </summary>
        [XmlAttribute("country")]
        public string Country { get; set; }

        /// <summary>
        /// Name of the document
        /// </summary>
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>
        /// DocumentNumber
        /// </summary>
        [XmlText]
        public string DocumentNumber { get; set; }
    }
}
