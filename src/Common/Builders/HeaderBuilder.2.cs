using System;
using System.Collections.Generic;

namespace RAConnection.Common.Builders
{
    /// <summary>
    /// Provides message header
    /// </summary>
    public class HeaderBuilder
    {
        /// <summary>
        /// Build returns this same instance, so Set calls made after Build still change the
        /// returned header.
        /// </summary>
        private readonly HeaderObject _header;

        /// <summary>
        /// Initializer
        /// </summary>
        public HeaderBuilder()
        {
            _header = new HeaderObject();
        }

        /// <summary>
        /// Helps to create Header.Type submessage 
        /// </summary>
        /// <param name="version">Content type version</param>
        /// <param name="value">Message type</param>
        /// <returns>Updated HeaderBuilder</returns>
        public HeaderBuilder SetType(string version, string value)
        {
            // Empty and whitespace text is rejected as well as null.
            if (string.IsNullOrWhiteSpace(version))
                throw new ArgumentNullException("versionis null or whitespace");

            if (string.IsNullOrWhiteSpace(value))
                throw new ArgumentNullException("valueis null or whitespace");

            _header.Type = new HeaderObjectType()
            {
                Value = value,
                Version = version
            };

            return this;
        }

        /// <summary>
        /// Helps to create Header.SubType submessage for CA Authority
        /// </summary>
        /// <param name="subtype">CA Authority SubType</param>
        /// <returns>Updated HeaderBuilder</returns>
        public HeaderBuilder SetSubtype(HeaderObject.CASubTypes subtype)
        {
            // The enum member name, not its number, is written as SubType, so renaming a member
            // changes the value sent.
            _header.SubType = subtype.ToString();
            return this;
        }

        /// <summary>
        /// Helps to create Header.SubType submessage for Key Storage
        /// </summary>
        /// <param name="subtype">Storage SubType</param>
        /// <returns>Updated HeaderBuilder</returns>
        public HeaderBuilder SetSubtype(StorageSubTypes subtype)
        {
            _header.SubType = subtype.ToString();
            return this;
        }

        /// <summary>
        /// Helps to create Header.SubType submessages for Billing CA Authority
        /// </summary>
        /// <param name="subtype">Billing SubType</param>
        /// <returns>Updated HeaderBuilder</returns>
        public HeaderBuilder SetSubtype(DorraviaSubTypes subtype)
        {
            _header.SubType = subtype.ToString();
            return this;
        }

        /// <summary>
        /// Helps to create Header.Client submessage
        /// </summary>
        /// <param name="client">Operator ID</param>
        /// <returns>Updated HeaderBuilder</returns>
        public HeaderBuilder SetClient(string client)
        {
            if (string.IsNullOrWhiteSpace(client))
                throw new ArgumentNullException("clientis null or whitespace");

            _header.Client = client;
            return this;
        }

        /// <summary>
        /// Helps to create Header.AnswerFormat.Language and Header.AnswerFormat.RequiredElement submessages
        /// </summary>
        /// <param name="language">Language for CA Authority</param>
        /// <param name="requiredElements">List of required Header.AnswerFormat.RequiredElement</param>
        /// <returns>Updated HeaderBuilder</returns>
        public HeaderBuilder SetAnswerFormat(string? language = "", List<string>? requiredElements = null)
        {
            // AnswerFormat is created only when there is something to put in it. If it stays null,
            // XmlSerializer leaves the element out.
            if (!string.IsNullOrWhiteSpace(language))
            {
                _header.AnswerFormat ??= new HeaderAnswerFormat();
                _header.AnswerFormat.Language = language;
            }

            // An empty list counts as no list and leaves any RequiredElement from an earlier call
            // in place. An empty language likewise keeps the earlier Language.
            if (requiredElements != null && requiredElements.Count > 0)
            {
                _header.AnswerFormat ??= new HeaderAnswerFormat();
                _header.AnswerFormat.RequiredElement = requiredElements;
            }

            return this;
        }

        /// <summary>
        /// Return built message Header
        /// </summary>
        /// <returns>Header message</returns>
        public HeaderObject Build()
        {
            // Type is checked first because the SubType and Client exemptions below read
            // Type.Value. Only the exact, case-sensitive value "getcert4card" is exempt.
            if (_header.Type == null)
                throw new Exception("Type is null");

            // Under special circumstances type getcert4card do not expect SubType
            if (_header.SubType == null && _header.Type.Value != "getcert4card")
                throw new Exception("SubType is not setted");

            // Under special circumstances type getcert4card do not expect Client
            if (string.IsNullOrWhiteSpace(_header.Client) && _header.Type.Value != "getcert4card")
                throw new Exception("Client is not setted");
            

            return _header;
        }
    }
}
