/*
 * JSON body for a protocol request, using camel-case keys. The template enum is written by name
 * through StringEnumConverter rather than as a number, and Data holds the values.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace RAConnection.DORRAVIA.GetProtocol
{
    public class GetProtocolReqBody
    {
        [JsonProperty("certType")]
        public string CertType { get; set; }
        [JsonProperty("language")]
        public string Language { get; set; }
        [JsonProperty("ppId")]
        public string PayParentId { get; set; }
        [JsonProperty("template"), JsonConverter(typeof(StringEnumConverter))]
        public TemplateTypes Template { get; set; }
        [JsonProperty("data")]
        public GetProtocolBodyData Data { get; set; }
    }
}
