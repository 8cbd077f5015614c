using System.Xml.Serialization;

namespace RAConnection.CA.PutReq
{
    /// <summary>
    /// RequestChanges from PutReq
    /// </summary>
    public class PutRenReqInsert
    {
        /// <summary>
        /// The Extensions text is written into the Insert element, XML-escaped by the serializer.
        /// </summary>
        [XmlElement]
        public string Extensions { get; set; }
    }
}
