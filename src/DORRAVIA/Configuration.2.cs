/*
 * Pairs a description with a configuration payload kept as Base64 text; PayParentConfig parsing
 * fills both from an XML child node.
 */
namespace RAConnection.DORRAVIA
{
    public class Configuration
    {
        public Configuration()
        {
        }

        public Configuration(string description, string configBase64)
        {
            Description = description;
            ConfigBase64 = configBase64;
        }

        public string Description { get; set; }

        public string ConfigBase64 { get; set; }
    }
}
