using System;

namespace RAConnection.Common.Builders
{
    /// <summary>
    /// Provide X509 RA protocol message
    /// </summary>
    /// <typeparam name="T1">Message Header</typeparam>
    /// <typeparam name="T2">Message Body of the X.509 RA protocol</typeparam>
    public class RequestBuilder<T1, T2>
    {
        /// <summary>
        /// Build hands out this instance itself, so Set calls made after Build still change it.
        /// </summary>
        private readonly Request<T1, T2> _req;

        /// <summary>
        /// Initializer
        /// </summary>
        public RequestBuilder()
        {
            _req = new Request<T1, T2>();
        }

        /// <summary>
        /// Set product version of the Request message
        /// </summary>
        /// <param name="productVersion">Product version of the Request  message</param>
        /// <returns>Updated RequestBuilder</returns>
        public RequestBuilder<T1, T2> SetProductVersion(string productVersion)
        {
            if (string.IsNullOrWhiteSpace(productVersion))
                throw new ArgumentException("productVersion cannot be null or empty");

            _req.ProductVersion = productVersion;
            return this;
        }

        /// <summary>
        /// Set product name of the Request message
        /// </summary>
        /// <param name="productName">Product name of the Request message</param>
        /// <returns>Updated RequestBuilder</returns>
        public RequestBuilder<T1, T2> SetProductName(string productName)
        {
            if (string.IsNullOrWhiteSpace(productName))
                throw new ArgumentException("productName cannot be null or empty");

            _req.ProductName = productName;
            return this;
        }

        /// <summary>
        /// Set builded message Header
        /// </summary>
        /// <param name="header">Built Header</param>
        /// <returns>Updated RequestBuilder</returns>
        public RequestBuilder<T1, T2> SetHeader(T1 header)
        {
            // This check applies only when T1 is a reference or nullable type. A non-nullable
            // value type is never null, so it always passes.
            if (header == null)
                throw new ArgumentNullException("headercannot be null");

            _req.Header = header;
            return this;
        }

        /// <summary>
        /// Set builded message Body
        /// </summary>
        /// <param name="body">Built Body</param>
        /// <returns>Updated RequestBuilder</returns>
        public RequestBuilder<T1, T2> SetBody(T2 body)
        {
            // This throws ArgumentException, not the ArgumentNullException of SetHeader, so
            // callers must catch the two separately.
            if (body == null)
                throw new ArgumentException("bodycannot be null");

            _req.Body = body;
            return this;
        }

        /// <summary>
        /// Return built message Request
        /// </summary>
        /// <returns>Request message</returns>
        public Request<T1, T2> Build()
        {
            // Every part is checked again here, since a setter that was never called leaves its
            // value unset. Header and Body follow the same value-type rule as SetHeader.
            if (string.IsNullOrWhiteSpace(_req.ProductVersion))
                throw new Exception("Product version is not set");

            if (string.IsNullOrWhiteSpace(_req.ProductName))
                throw new Exception("Product name is not set");

            if (_req.Header == null)
                throw new Exception("Header is not set");

            if (_req.Body == null)
                throw new Exception("Body is not set.");

            return _req;
        }
    }
}
