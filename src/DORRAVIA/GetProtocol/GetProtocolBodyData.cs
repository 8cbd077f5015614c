/*
 * JSON payload of values that are filled into a protocol template and sent as the data member of
 * GetProtocolReqBody. Every property is a string except the dictionaries, which map each key to a
 * list of values. Properties marked with a bare JsonProperty are written under their C# name; only
 * the certificate date-time fields and DateAndTime are renamed. Most members ending in 2 mirror an
 * unsuffixed member as a second set of the same values.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RAConnection.DORRAVIA.GetProtocol
{
    public class GetProtocolBodyData
    {
        [JsonProperty]
        public string CertType2 { get; set; }
        /// <summary>
        /// The JSON names differ from the C# names here: CertDateTimeFrom is written as
        /// "CertificateDateTimeFrom", and the variants ending in 2 keep that suffix.
        /// </summary>
        [JsonProperty("CertificateDateTimeFrom")]
        public string CertDateTimeFrom { get; set; }
        [JsonProperty("CertificateDateTimeFrom2")]
        public string CertDateTimeFrom2 { get; set; }
        [JsonProperty("CertificateDateTimeTo")]
        public string CertDateTimeTo { get; set; }
        [JsonProperty("CertificateDateTimeTo2")]
        public string CertDateTimeTo2 { get; set; }
        [JsonProperty]
        public string ChallengePassword { get; set; }
        [JsonProperty]
        public string Date { get; set; }
        /// <summary>
        /// Serialized under the key "DateTime", which is separate from the "Date" key above.
        /// </summary>
        [JsonProperty("DateTime")]
        public string DateAndTime { get; set; }
        [JsonProperty]
        public string FirmName { get; set; }
        [JsonProperty]
        public string Locality { get; set; }
        [JsonProperty]
        public string RaCode { get; set; }
        [JsonProperty]
        public string RaOperator { get; set; }
        [JsonProperty]
        public string RevokeReason { get; set; }
        [JsonProperty]
        public string SerialNumber { get; set; }
        [JsonProperty]
        public string SerialNumber2 { get; set; }
        [JsonProperty]
        public string Address { get; set; }
        [JsonProperty]
        public string Algorithm { get; set; }
        [JsonProperty]
        public string Algorithm2 { get; set; }
        [JsonProperty]
        public string CertificateTransparency { get; set; }
        [JsonProperty]
        public string Identification { get; set; }
        [JsonProperty]
        public string Mpsv { get; set; }
        [JsonProperty]
        public string Name { get; set; }
        [JsonProperty]
        public string OtherDocument { get; set; }
        [JsonProperty]
        public string PrimaryDocument { get; set; }
        [JsonProperty]
        public string PublicCertificate { get; set; }
        [JsonProperty]
        public string ReqId { get; set; }
        [JsonProperty]
        public string ReqId2 { get; set; }
        [JsonProperty]
        public string SecondaryDocument { get; set; }
        [JsonProperty]
        public string Surname { get; set; }
        [JsonProperty]
        public string Title { get; set; }
        /// <summary>
        /// Each key maps to a list, so one key can carry several values; a dictionary that is never
        /// set stays null rather than empty.
        /// </summary>
        [JsonProperty]
        public Dictionary<string, List<string>> Dn { get; set; }
        [JsonProperty]
        public Dictionary<string, List<string>> Dn2 { get; set; }
        [JsonProperty]
        public Dictionary<string, List<string>> DnIssuer { get; set; }
        [JsonProperty]
        public Dictionary<string, List<string>> DnIssuer2 { get; set; }
        [JsonProperty]
        public Dictionary<string, List<string>> San { get; set; }
        [JsonProperty]
        public Dictionary<string, List<string>> San2 { get; set; }
        [JsonProperty]
        public Dictionary<string, List<string>> Eku { get; set; }
        [JsonProperty]
        public Dictionary<string, List<string>> Eku2 { get; set; }

        /// <summary>
        /// SN of intermediate or root certificate
        /// </summary>
        [JsonProperty]
        public string SnDortelor { get; set; }

        /// <summary>
        /// Members with the Renewal suffix form a separate group beside the base values;
        /// CertType2Renewal and CertPolicy2Renewal at the end extend that group for the set ending
        /// in 2.
        /// </summary>
        [JsonProperty]
        public string SerialNumberRenewal { get; set; }
        [JsonProperty]
        public string CertTypeRenewal { get; set; }
        [JsonProperty]
        public string CardNumber { get; set; }
        /// <summary>
        /// PSD2Role is a single string, unlike the role list in Psd2Object, so several roles have
        /// to be joined into one value before they are set here.
        /// </summary>
        [JsonProperty]
        public string PSD2Role { get; set; }
        [JsonProperty]
        public string PSD2RegName { get; set; }
        [JsonProperty]
        public string PSD2RegId { get; set; }

        [JsonProperty]
        public string Signer { get; set; }

        [JsonProperty]
        public string ClientSignatureName { get; set; }

        [JsonProperty]
        public string OpraSignatureName { get; set; }

        [JsonProperty]
        public string CertPolicy { get; set; }
        [JsonProperty]
        public string CertPolicy2 { get; set; }
        [JsonProperty]
        public string CertPolicyRenewal { get; set; }
        [JsonProperty]
        public string OldCertCN { get; set; }
        [JsonProperty]
        public string OldCertSN { get; set; }
        [JsonProperty]
        public string OldCertNotAfter { get; set; }
        [JsonProperty]
        public string NewCertPubKey { get; set; }
        [JsonProperty]
        public string CertType2Renewal { get; set; }
        [JsonProperty]
        public string CertPolicy2Renewal { get; set; }
    }
}
