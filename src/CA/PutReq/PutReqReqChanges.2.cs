using System.Xml.Serialization;

namespace RAConnection.CA.PutReq
{
    /// <summary>
    /// RequestChanges from PutReq
    /// </summary>
    public class PutReqReqChanges
    {
        /// <summary>
        /// This serializes as RequestChanges/Insert, and the element is left out when Insert is
        /// null.
        /// </summary>
        [XmlElement]
        public PutRenReqInsert Insert { get; set; }
    }
}
