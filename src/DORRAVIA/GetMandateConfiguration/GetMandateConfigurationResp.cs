/*
 * Maps the OK root into mandates, each holding pay parents, which in turn hold configurations
 * whose text is a base64 string. Every list and string starts initialized, so an element or
 * attribute missing from the XML leaves an empty list or "" rather than null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;


namespace RAConnection.DORRAVIA.GetMandateConfiguration
{
    [XmlRoot("OK")]
    public class GetMandateConfigurationResp
    {
        [XmlElement("Mandate")]
        public List<MandateObject> Mandates { get; set; } = new List<MandateObject>();
    }

    public class MandateObject
    {
        [XmlAttribute("id")]
        public string Id { get; set; } = "";

        [XmlAttribute("name")]
        public string Name { get; set; } = "";

        [XmlAttribute("mustNotBeInSubject")]
        public string MustNotBeInSubjectTextValue { get; set; } = "";

        /// <summary>
        /// Only "1" counts as true; a missing attribute leaves "" and so gives false.
        /// </summary>
        [XmlIgnore]
        public bool MustNotBeInSubject => MustNotBeInSubjectTextValue == "1";

        [XmlElement("PayParent")]
        public List<MandatePayParentObject> MandatePayParents { get; set; } = new List<MandatePayParentObject>();
    }

    public class MandatePayParentObject
    {
        /// <summary>
        /// Unlike the mandate's string Id, this id is parsed as an int, so non-numeric text makes
        /// deserialization fail.
        /// </summary>
        [XmlAttribute("id")]
        public int Id { get; set; }

        [XmlAttribute("name")]
        public string Name { get; set; } = "";

        [XmlElement("Configuration")]
        public List<MandateConfigurationObject> NewCertConfigurations { get; set; } = new List<MandateConfigurationObject>();
    }

    public class MandateConfigurationObject
    {
        [XmlAttribute("description")]
        public string Description { get; set; } = "";

        [XmlText]
        public string ConfigurationDataInBase64String { get; set; } = "";
    }

}
