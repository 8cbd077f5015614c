using System;
using System.Xml.Serialization;

namespace RAConnection.Common
{
    /// <summary>
    /// Header Type element: the constant goes in the text and the version goes in the attribute.
    /// </summary>
    public class HeaderObjectType
    {
        /// <summary>
        /// Requests to the main ca server
        /// </summary>
        public const string TYPE_RACOM = "racom";

        /// <summary>
        /// Requests to the Sin card ca managment server
        /// </summary>
        public const string TYPE_GETCERT4CARD = "getcert4card";

        /// <summary>
        ///requests on personal data retention server
        /// </summary>
        public const string TYPE_STORAGE = "StorageRaCom";

        /// <summary>
        ///requests on payparent managment server
        /// </summary>
        public const string TYPE_DORRAVIA = "DorraviaRaCom";

        [XmlAttribute("version")]
        public string Version { get; set; }

        [XmlText]
        public string Value { get; set; }


    }
}
