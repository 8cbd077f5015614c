/*
 * Pairs a description with a configuration string; PayParentConfig fills it from a child node's
 * description attribute and inner text.
 */
namespace RAConnection.DORRAVIA
{
    public class Configuration
    {
        public Configuration() { }

        public Configuration(string description, string configBase64)
        {
            Description = description;
            ConfigBase64 = configBase64;
        }

        public string Description { get; set; }
        public string ConfigBase64 { get; set; }
    }
}
