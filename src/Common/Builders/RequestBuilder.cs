/*
 * Fluent builder for a Request carrying product name, product version, header and body; setters
 * reject blank or null input and Build requires all four before returning the builder's single
 * Request instance.
 */
using System;

namespace RAConnection.Common.Builders
{
	public class RequestBuilder<THeader, TBody>
	{
		private readonly Request<THeader, TBody> _req;

		public RequestBuilder()
		{
			_req = new Request<THeader, TBody>();
		}

		public RequestBuilder<THeader, TBody> SetProductVersion(string productVersion)
		{
			if (string.IsNullOrWhiteSpace(productVersion))
			{
				throw new ArgumentException($"productVersion cannot be null or empty");
			}

			_req.ProductVersion = productVersion;
			return this;
		}

		public RequestBuilder<THeader, TBody> SetProductName(string productName)
		{
			if (string.IsNullOrWhiteSpace(productName))
			{
				throw new ArgumentException($"productName cannot be null or empty");
			}

			_req.ProductName = productName;
			return this;
		}

		public RequestBuilder<THeader, TBody> SetHeader(THeader header)
		{
			// For a value-type THeader this comparison is never true, so a default value passes.
			if (header == null)
			{
				throw new ArgumentNullException($"headercannot be null");
			}
			_req.Header = header;
			return this;
		}

		public RequestBuilder<THeader, TBody> SetBody(TBody body)
		{
			if (body == null)
			{
				throw new ArgumentException($"bodycannot be null");
			}
			_req.Body = body;
			return this;
		}

		/// <summary>
		/// Checks run in the order version, name, header, body, so the first missing part decides
		/// the message.
		/// </summary>
		public Request<THeader, TBody> Build()
		{
			if (string.IsNullOrWhiteSpace(_req.ProductVersion))
			{
				throw new Exception("Product version is not set");
			}
			if (string.IsNullOrWhiteSpace(_req.ProductName))
			{
				throw new Exception("Product name is not set");
			}
			if (_req.Header == null)
			{
				throw new Exception("Header is not set");
			}
			if (_req.Body == null)
			{
				throw new Exception("Body is not set.");
			}
			return _req;
		}
	}
}
