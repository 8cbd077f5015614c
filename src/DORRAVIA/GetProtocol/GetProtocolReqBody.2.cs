/*
 * Top-level JSON body of a protocol request, with lower-case keys and the payload nested under
 * "data".
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace RAConnection.DORRAVIA.GetProtocol
{
    public class GetProtocolReqBody
    {
        [JsonProperty("certType")]
        public string CertType { get; set; }

        /// <summary>
        /// EN | CS
        /// </summary>
        [JsonProperty("language")] 
        public string Language { get; set; }

        [JsonProperty("ppId")]
        public string PayParentId { get; set; }

        /// <summary>
        /// StringEnumConverter writes the enum member's name instead of its number.
        /// </summary>
        [JsonProperty("template")]
        [JsonConverter(typeof(StringEnumConverter))]
        public TemplateTypes Template { get; set; }

        [JsonProperty("data")] public GetProtocolBodyData Data { get; set; }
    }
}
