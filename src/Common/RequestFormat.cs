using System.Xml.Serialization;
using RAConnection.XML.CA;
using RAConnection.IdP.Identification;

namespace RAConnection.Common
{
    /// <summary>
    /// Header and Body serialize as child elements; product name and version serialize as
    /// attributes of the request element.
    /// </summary>
    public class Request<THeader, TBody>
    {
        [XmlAttribute("product_version")]
        public string ProductVersion { get; set; }

        [XmlAttribute("product_name")]
        public string ProductName { get; set; }

        [XmlElement("Header")]
        public THeader Header { get; set; }

        [XmlElement("Body")]
        public TBody Body { get; set; }
    }

    // Constants for requests to MSS systems
    public class RequestConstants
    {
        public const string PRODUCTNAME_CA = "Certification Authority";
        public const string PRODUCTNAME_DORRAVIA = "Billing Certification Authority";
        public const string PRODUCTNAME_IDP = "Identity Provider DORTELOR";
    }

    // Yes, i know it is ugly as hell, but it is Requred cause of XML correctness
    [XmlRoot("DORTELOR")]
    public class RequestRoot<T>
    {
        /// <summary>
        /// The fixed root element wraps a Request element, so the request itself is never the
        /// document root.
        /// </summary>
        public T Request { get; set; }
    }
}
