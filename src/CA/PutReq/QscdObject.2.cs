using System.Xml.Serialization;

namespace RAConnection.CA.PutReq
{
    /// <summary>
    /// QSCD Element from get provisional certificate request
    /// </summary>
    public class QscdObject
    {
        /// <summary>
        /// Mandatory QSCD List Id
        /// </summary>
        [XmlAttribute("id")]
        public string Id { get; set; }

        /// <summary>
        /// Name of the product described in the QscdList
        /// </summary>
        [XmlText]
        public string Value { get; set; }
    }
}
