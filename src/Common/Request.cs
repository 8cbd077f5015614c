using System.Xml.Serialization;

namespace RAConnection.Common
{
    /// <summary>
    /// Root message
    /// </summary>
    /// <typeparam name="T1">Request.Header</typeparam>
    /// <typeparam name="T2">Request.Body</typeparam>
    public class Request<T1, T2>
    {
        /// <summary>
        /// Product version of the Request message
        /// </summary>
        [XmlAttribute("product_version")]
        public string ProductVersion { get; set; }

        /// <summary>
        /// Product name of the Request message
        /// </summary>
        [XmlAttribute("product_name")]
        public string ProductName { get; set; }

        /// <summary>
        /// Message Header
        /// </summary>
        [XmlElement("Header")]
        public T1 Header { get; set; }

        /// <summary>
        /// Message Body
        /// </summary>
        [XmlElement("Body")]
        public T2 Body { get; set; }
    }
}
