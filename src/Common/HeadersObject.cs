using System.Text;
using System.Xml.Serialization;

namespace RAConnection.Common
{
    public class HeaderObject
    {
        public HeaderObject()
        {

        }

        public HeaderObject(string subType, string client, string language = null)
        {
            SubType = subType;
            Client = client;
            Language = language;
        }

        public HeaderObjectType Type { get; set; }

        public string SubType { get; set; }

        /// <summary>
        /// XmlSerializer omits SubType when it is null, empty or whitespace.
        /// </summary>
        public bool ShouldSerializeSubType()
        {
            return !string.IsNullOrWhiteSpace(SubType);
        }

        public string Client { get; set; }

        public string Language { get; set; }

        public HeaderAnswerFormat AnswerFormat { get; set; }

        public enum CASubTypes
        {
            none, /// <summary>some error in xml</summary>
            getcert, /// <summary>download cert from client</summary>
            getprovcert, /// <summary>download provision cert</summary>
            getreqid, /// <summary>get junmber from CA</summary>
            testcon, /// <summary>communication test</summary>
            putreq, /// <summary>application with key - enrollment</summary>
            cancelreq, /// <summary>cancellation of application</summary>
            putrenreq, /// <summary>renewal applicaition</summary>
            revokecert, /// <summary>revocation of cert</summary>
            getsavereq, /// <summary>download request if it's uploaded but not signed during one session.</summary>
            getcert4card,
            Identification, /// <summary>Identification method of the <see cref="RAConnection.IdP.IdPConnector"/> </summary>
            getusercerts
        }

        /// <summary>
        /// Returns only the opening of a request: the full Header plus an unclosed Body tag, so the
        /// caller must append the body and the closing tags. The Type and AnswerFormat properties
        /// are not read here. Client and Language are inserted without escaping, so they must
        /// already be valid XML text.
        /// </summary>
        public override string ToString()
        {

            StringBuilder sb = new StringBuilder();

            // putreq gets header version 2 and Identification gets the IdPRaCom type; every other
            // subtype gets racom version 1. Matching uses the enum member names, so renaming a
            // CASubTypes member changes which wire text matches.
            if (SubType == CASubTypes.putreq.ToString())
            {
                sb.Append(@"<Header><Type version=""2"">racom</Type><SubType>");
            }
            else if(SubType == CASubTypes.Identification.ToString())
            {
                sb.Append(@"<Header><Type version=""1"">IdPRaCom</Type><SubType>");
            }
            else
            {
                sb.Append(@"<Header><Type version=""1"">racom</Type><SubType>");
            }

            sb.Append(SubType).Append(@"</SubType><Client>").Append(Client).Append(@"</Client>");
            // AnswerFormat is emitted only when Language is set. For getprovcert it also lists
            // three fixed required elements.
            if (!string.IsNullOrEmpty(Language))
            {
                if (SubType == "getprovcert")
                {
                    sb.Append(@"<AnswerFormat><Language>").Append(Language).Append(@"</Language>")
                        .Append(@"<RequiredElement>DORTELOR/Root").Append(@"</RequiredElement>")
                        .Append(@"<RequiredElement>NBUSR/Root").Append(@"</RequiredElement>")
                        .Append(@"<RequiredElement>NBUSR/ACA").Append(@"</RequiredElement>")
                        .Append(@"</AnswerFormat>");
                }
                else
                {
                    sb.Append(@"<AnswerFormat><Language>").Append(Language).Append(@"</Language>");
                    sb.Append(@"</AnswerFormat>");
                }
            }

            sb.Append("</Header>");
            sb.Append("<Body>");

            return sb.ToString();
        }
    }

    public class HeaderObjectType
    {
        /// <summary>
        /// Standard racom header.
        /// </summary>   
        public const string TYPE_RACOM = "racom";

        /// <summary>
        /// racom header for getcert4card subtype.
        /// </summary>   
        public const string TYPE_GETCERT4CARD = "getcert4card";

        /// <summary>
        /// Header for Storage subType message.
        /// </summary>   
        public const string TYPE_STORAGE = "StorageRaCom";

        /// <summary>
        /// Header for Dorravia subType message.
        /// </summary>    
        public const string TYPE_DORRAVIA = "DorraviaRaCom";

        /// <summary>
        /// Header for Rainfo subType and Message subType messages.
        /// </summary>    
        public const string TYPE_RAINFO = "RainfoRaCom";

        /// <summary>
        /// Header for Identification subType message
        /// </summary>    
        public const string TYPE_IDP = "IdPRaCom";

        [XmlAttribute("version")]
        public string Version { get; set; }

        [XmlText]
        public string Value { get; set; }

    }

}
