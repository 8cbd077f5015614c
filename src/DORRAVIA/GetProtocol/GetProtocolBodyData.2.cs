/*
 * Carries the data block of a protocol request, which Json.NET serializes as the "data" member of
 * GetProtocolReqBody. Every scalar value is a string, so dates, times and serial numbers must
 * already be formatted by the caller. Properties marked with a bare JsonProperty use their C# name
 * as the JSON key, while the few with an explicit name are written under that name instead. Fields
 * ending in 2 are independent keys, and nothing here ties them to their counterparts.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RAConnection.DORRAVIA.GetProtocol
{
    public class GetProtocolBodyData
    {
        [JsonProperty] public string CertType2 { get; set; }

        /// <summary>
        /// Written to JSON as "CertificateDateTimeFrom" rather than under the shorter property
        /// name; the To and 2 variants below follow the same pattern.
        /// </summary>
        [JsonProperty("CertificateDateTimeFrom")]
        public string CertDateTimeFrom { get; set; }

        [JsonProperty("CertificateDateTimeFrom2")]
        public string CertDateTimeFrom2 { get; set; }

        [JsonProperty("CertificateDateTimeTo")]
        public string CertDateTimeTo { get; set; }

        [JsonProperty("CertificateDateTimeTo2")]
        public string CertDateTimeTo2 { get; set; }

        [JsonProperty] public string ChallengePassword { get; set; }

        [JsonProperty] public string Date { get; set; }

        /// <summary>
        /// Serialized under the key "DateTime", although the C# property is named DateAndTime.
        /// </summary>
        [JsonProperty("DateTime")]
        public string DateAndTime { get; set; }

        [JsonProperty] public string FirmName { get; set; }

        [JsonProperty] public string Locality { get; set; }

        [JsonProperty] public string RaCode { get; set; }

        [JsonProperty] public string RaOperator { get; set; }

        [JsonProperty] public string RevokeReason { get; set; }

        [JsonProperty] public string SerialNumber { get; set; }

        [JsonProperty] public string SerialNumber2 { get; set; }

        [JsonProperty] public string Address { get; set; }

        [JsonProperty] public string Algorithm { get; set; }

        [JsonProperty] public string Algorithm2 { get; set; }

        [JsonProperty] public string CertificateTransparency { get; set; }

        [JsonProperty] public string Identification { get; set; }

        [JsonProperty] public string Mpsv { get; set; }

        [JsonProperty] public string Name { get; set; }

        [JsonProperty] public string OtherDocument { get; set; }

        [JsonProperty] public string PrimaryDocument { get; set; }

        [JsonProperty] public string PublicCertificate { get; set; }

        [JsonProperty] public string ReqId { get; set; }

        [JsonProperty] public string ReqId2 { get; set; }

        [JsonProperty] public string SecondaryDocument { get; set; }

        [JsonProperty] public string Surname { get; set; }

        [JsonProperty] public string Title { get; set; }

        /// <summary>
        /// Each dictionary becomes a JSON object whose keys map to string arrays, for example
        /// {"key":["a","b"]}, so one key can carry several values.
        /// </summary>
        [JsonProperty] public Dictionary<string, List<string>> Dn { get; set; }

        [JsonProperty] public Dictionary<string, List<string>> Dn2 { get; set; }

        [JsonProperty] public Dictionary<string, List<string>> DnIssuer { get; set; }

        [JsonProperty] public Dictionary<string, List<string>> DnIssuer2 { get; set; }

        [JsonProperty] public Dictionary<string, List<string>> San { get; set; }

        [JsonProperty] public Dictionary<string, List<string>> San2 { get; set; }

        [JsonProperty] public Dictionary<string, List<string>> Eku { get; set; }

        [JsonProperty] public Dictionary<string, List<string>> Eku2 { get; set; }

        [JsonProperty] public string SnDortelor { get; set; }

        [JsonProperty] public string SerialNumberRenewal { get; set; }

        [JsonProperty] public string CertTypeRenewal { get; set; }

        [JsonProperty] public string CardNumber { get; set; }

        [JsonProperty] public string PSD2Role { get; set; }

        [JsonProperty] public string PSD2RegName { get; set; }

        [JsonProperty] public string PSD2RegId { get; set; }

        [JsonProperty] public string Signer { get; set; }
    }
}
