using System.Xml.Serialization;

namespace RAConnection.Common
{
    /// <summary>
    /// Submessage "Request" from Request message
    /// </summary>
    /// <typeparam name="T">Request submessage "Request" of the X.509 RA protocol</typeparam>
    [XmlRoot("DORTELOR")]
    public class RequestRoot<T>
    {
        /// <summary>
        /// Request submessage "Request"
        /// </summary>
        public T Request { get; set; }
    }
}
