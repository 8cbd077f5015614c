/*
 * Holds a certificate type's id, description and pay parent configurations; the list starts empty,
 * so callers can add without a null check.
 */
using System.Collections.Generic;

namespace RAConnection.DORRAVIA
{
    public class CertTypeConfig
    {
        public CertTypeConfig()
        {
            PayParentsConfigs = new List<PayParentConfig>();
        }

        public string Id { get; set; }

        public string Description { get; set; }

        public IList<PayParentConfig> PayParentsConfigs { get; set; }
    }
}
