/*
 * Holds a request's routing header and renders it by hand as an XML fragment: a Header element
 * followed by an opening Body tag. The Type element depends on SubType: putreq gets racom version
 * 2, Identification gets IdPRaCom version 1, anything else gets racom version 1. ToString never
 * reads the Type or AnswerFormat properties.
 */
using System.Text;

namespace RAConnection.Common
{
    public class HeaderObject
    {

        /// <summary>
        /// Enum names double as SubType text, so CASubTypes.putreq.ToString() gives "putreq", which
        /// ToString compares against.
        /// </summary>
        public enum CASubTypes
        {
            none,
            getcert,
            getprovcert,
            getreqid,
            testcon,
            putreq,
            cancelreq,
            putrenreq,
            revokecert,
            getsavereq,
            getcert4card,
            Identification,
            getusercerts
        }

        public HeaderObject()
        {

        }
        public HeaderObject(string subType, string client, string language = null)
        {
            this.SubType = subType;
            this.Client = client;
            this.Language = language;
        }

        public HeaderObjectType Type { get; set; }
        public string SubType { get; set; }
        /// <summary>
        /// XmlSerializer follows the ShouldSerialize pattern, so a null, empty or whitespace
        /// SubType is left out of serialized XML.
        /// </summary>
        public bool ShouldSerializeSubType()
        {
            return !string.IsNullOrWhiteSpace(SubType);
        }

        public string Client { get; set; }
        public string Language { get; set; }
        public HeaderAnswerFormat AnswerFormat { get; set; }



        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            if (this.SubType == HeaderObject.CASubTypes.putreq.ToString())
            {
                sb.Append("<Header><Type version=\"2\">racom</Type><SubType>");
            }
            else if (this.SubType == HeaderObject.CASubTypes.Identification.ToString())
            {
                sb.Append("<Header><Type version=\"1\">IdPRaCom</Type><SubType>");
            }
            else
            {
                sb.Append("<Header><Type version=\"1\">racom</Type><SubType>");
            }

            sb.Append(this.SubType).Append("</SubType><Client>").Append(this.Client).Append("</Client>");
            // AnswerFormat is written only for a non-empty Language; getprovcert also gets three
            // fixed RequiredElement entries.
            if (!string.IsNullOrEmpty(this.Language))
            {
                if (this.SubType == "getprovcert")
                {
                    sb.Append("<AnswerFormat><Language>").Append(Language).Append("</Language>").Append("<RequiredElement>DORTELOR/Root").Append("</RequiredElement>").Append("<RequiredElement>NBUSR/Root").Append("</RequiredElement>")
                      .Append("<RequiredElement>NBUSR/ACA").Append("</RequiredElement>").Append("</AnswerFormat>");
                }
                else
                {
                    sb.Append("<AnswerFormat><Language>").Append(Language).Append("</Language>").Append("</AnswerFormat>");
                }
            }

            sb.Append("</Header>");

            // The returned string ends with an open Body tag; closing it is left to whatever
            // appends the body.
            sb.Append("<Body>");

            return sb.ToString();
        }
    }
}
