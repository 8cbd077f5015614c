/*
 * Fluent builder that fills one HeaderObject: each setter validates its input, writes into the
 * header and returns the builder for chaining. Build then checks the required parts and hands out
 * that same instance; Type is always required, while SubType and Client may be skipped only when
 * the type value is getcert4card.
 */
using System;
using System.Collections.Generic;

namespace RAConnection.Common.Builders
{
	public class HeaderBuilder
	{
		private readonly HeaderObject _header;

		public HeaderBuilder()
		{
			_header = new HeaderObject();
		}

		/// <summary>
		/// Replaces any earlier type; both parts must be non-blank, otherwise it throws before
		/// changing anything.
		/// </summary>
		public HeaderBuilder SetType(string version, string value)
		{
			if (string.IsNullOrWhiteSpace(version))
			{
				throw new ArgumentNullException($"versionis null or whitespace");
			}

			if (string.IsNullOrWhiteSpace(value))
			{
				throw new ArgumentNullException($"valueis null or whitespace");
			}

			_header.Type = new HeaderObjectType()
			{
				Value = value,
				Version = version
			};
			return this;
		}

		/// <summary>
		/// Each SetSubtype overload stores the enum member's name, so the last call wins whichever
		/// enum it came from.
		/// </summary>
		public HeaderBuilder SetSubtype(HeaderObject.CASubTypes subtype)
		{
			_header.SubType = subtype.ToString();
			return this;
		}

		public HeaderBuilder SetSubtype(StorageSubTypes subtype)
		{
			_header.SubType = subtype.ToString();
			return this;
		}

		public HeaderBuilder SetSubtype(DorraviaSubTypes subtype)
		{
			_header.SubType = subtype.ToString();
			return this;
		}

		public HeaderBuilder SetSubtype(RaInfoSubTypes subtype)
		{
			_header.SubType = subtype.ToString();
			return this;
		}

		public HeaderBuilder SetSubtype(IdpSubTypes subtype)
		{
			_header.SubType = subtype.ToString();
			return this;
		}

		public HeaderBuilder SetClient(string client)
		{
			if (string.IsNullOrWhiteSpace(client))
			{
				throw new ArgumentNullException($"clientis null or whitespace");
			}
			_header.Client = client;
			return this;
		}

		/// <summary>
		/// Only a non-blank language and a non-empty list are applied, so blank arguments keep
		/// earlier values; SetAnswerFormat("cs") then SetAnswerFormat(requiredElements: list) keeps
		/// cs and adds the list.
		/// </summary>
		public HeaderBuilder SetAnswerFormat(string language = "", List<string> requiredElements = null)
		{
			if (!string.IsNullOrWhiteSpace(language))
			{
				if (_header.AnswerFormat == null)
				{
					_header.AnswerFormat = new HeaderAnswerFormat();
				}

				_header.AnswerFormat.Language = language;
			}

			if (requiredElements?.Count > 0)
			{
				if (_header.AnswerFormat == null)
				{
					_header.AnswerFormat = new HeaderAnswerFormat();
				}

				// The caller's list reference is stored, so later changes to it show in the
				// header.
				_header.AnswerFormat.RequiredElement = requiredElements;
			}

			return this;
		}

		/// <summary>
		/// Returns the builder's own header, so later setter calls still change an already built
		/// object.
		/// </summary>
		public HeaderObject Build()
		{
			if (_header.Type == null)
			{
				throw new Exception($"Type is null");
			}
			if (_header.SubType == null && _header.Type.Value != "getcert4card")
			{
				throw new Exception($"SubType is not setted");
			}
			if (string.IsNullOrWhiteSpace(_header.Client) && _header.Type.Value != "getcert4card")
			{
				throw new Exception($"Client is not setted");
			}

			return _header;
		}
	}
}
