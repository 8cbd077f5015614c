/*
 * Sends RA requests over HTTP for derived connectors. A connector builds a request object, checks
 * ServerUrl and, for signed calls, the signer and RA code, then calls a typed Send wrapper that
 * passes the subtype name to a shared sender. For signed sends, the shared sender serializes the
 * request to XML and wraps it in a signed PKCS#7, or reuses one cached for getreqid or getcert. It
 * posts the PKCS#7 as text and caches it afterwards. Changing OperatorSigner or RaCode marks those
 * caches stale, and the next signed send clears them before any lookup. Unsigned sends wrap the
 * XML as plain PKCS#7 data, and a separate path posts bare XML.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using RAConnection.Abstraction;
using RAConnection.Abstraction.Cache;
using RAConnection.CA.GetCert;
using RAConnection.Common;
using RAConnection.Exceptions;
using RAConnection.Utils;
using RAConnection.XML;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using System.Diagnostics;

namespace RAConnection
{
    /// <summary>
    /// Holds the URL, signing identity and request caches that every send through one instance
    /// shares. One instance therefore signs for one operator and RA code at a time.
    /// </summary>
    public abstract class BaseConnector
    {
        private readonly ILogger<BaseConnector> _log;
        private readonly HttpClient _httpClient;

        /// <summary>
        /// Both caches stay null when the three-argument constructor is used. Every use below
        /// checks for null, so caching is then skipped.
        /// </summary>
        protected readonly IGetReqIdCache _getReqIdCache;
        protected readonly IGetCertCache _getCertCache;
        protected readonly ILoggerFactory _loggerFactory;

        /// <summary>
        /// Names the service in the log line of each PKCS#7 send.
        /// </summary>
        protected readonly string _clientType;

        /// <summary>
        /// DorraviaConnector joins this to its own client name with a space.
        /// </summary>
        protected const string CLIENT_NAME_PREFIX = "talnevo conn 5.0";

        #region Public Props
        #nullable disable
        public string ServerUrl { get; set; }
        #nullable enable
        /// <summary>
        /// Setting another operator or RA code than the last one set drops the cached signed
        /// getreqid and getcert requests at the next signed send, since they were signed for the
        /// previous one. Setting null keeps them.
        /// </summary>
        public IOperatorSigner? OperatorSigner
        {
            get => _operatorSigner;
            set
            {
                // Stale is set only when a new non-null signer differs from the last non-null one.
                // Setting A, then null, then A again leaves it false, while A then B sets it. The
                // first assignment never marks it, because there is no previous signer.
                _requestCacheStale |= value != null && _lastOperatorSigner != null && _lastOperatorSigner != value;
                _operatorSigner = value;
                // Null does not overwrite the remembered signer, so a null gap between two equal
                // signers keeps the caches.
                _lastOperatorSigner = value ?? _lastOperatorSigner;
            }
        }

        public int? RaCode
        {
            get => _raCode;
            set
            {
                // Same rule as for the signer. RaCode 5, then null, then 7 marks the caches stale,
                // because 7 is compared with the remembered 5. The sequence 5, null, 5 does not.
                _requestCacheStale |= value != null && _lastRaCode != null && _lastRaCode != value;
                _raCode = value;
                _lastRaCode = value ?? _lastRaCode;
            }
        }
        private IOperatorSigner? _operatorSigner, _lastOperatorSigner;
        private int? _raCode, _lastRaCode;
        /// <summary>
        /// Only ever set by the two setters, and cleared by the next signed send in
        /// SendGeneralAsync. Unsigned and bare-XML sends leave it as it is.
        /// </summary>
        private bool _requestCacheStale;

        public AnswerFormatLanguages AnswerLanguage { get; set; }
        #endregion Props
        #region Ctor

        /// <param name="httpClient">From builder</param>
        public BaseConnector(ILoggerFactory loggerFactory, HttpClient httpClient, string clientType,
            IGetReqIdCache getReqIdCache, IGetCertCache getCertCache)
        {
            // A null factory is replaced, so logging never needs null checks. Derived classes also
            // create their loggers from _loggerFactory.
            _loggerFactory = loggerFactory ?? new NullLoggerFactory();
            _log = _loggerFactory.CreateLogger<BaseConnector>();

            _httpClient = httpClient;
            _clientType = clientType;

            _getReqIdCache = getReqIdCache;
            _getCertCache = getCertCache;
        }

        /// <param name="httpClient">From builder</param>
        public BaseConnector(ILoggerFactory loggerFactory, HttpClient httpClient, string clientType)
        {
            // Unlike the other constructor, this one leaves the caches null, which turns off
            // PKCS#7 reuse for getreqid and getcert.
            _loggerFactory = loggerFactory ?? new NullLoggerFactory();
            _log = _loggerFactory.CreateLogger<BaseConnector>();

            _httpClient = httpClient;
            _clientType = clientType;
        }
        #endregion Ctor
        #region Public Methods

        /// <summary>
        /// Read raCode from string which can contain '~' or whitespace chars
        /// </summary>
        /// <param name="codeRaStr">String which can contain '~' or whitespace chars</param>
        public void SetRaCodeFromString(string codeRaStr)
        {
            // Null, empty or whitespace input returns early, so RaCode keeps its current value
            // rather than being cleared.
            if (string.IsNullOrWhiteSpace(codeRaStr))
            {
                return;
            }

            // Assigning through the RaCode setter means a code that differs from the last one
            // marks the signed-request caches stale.
            RaCode = ConvertUtils.EncodeCodeRAToInt32(codeRaStr);
        }
        #endregion

        #region Private and Protected Methods specific for connectors
        /// <summary>
        /// The typed wrappers only reduce the subtype to its enum member name. All signing, caching
        /// and posting happens in SendGeneralAsync.
        /// </summary>
        protected Task<string> SendOnCaAsync<TReq>(TReq req, HeaderObject.CASubTypes subtype, bool signPkcs7)
        {
            return SendGeneralAsync<TReq>(req, subtype.ToString(), signPkcs7);
        }

        protected Task<string> SendOnStorageAsync<TReq>(TReq req, StorageSubTypes subtype, bool signPkcs7)
        {
            return SendGeneralAsync<TReq>(req, subtype.ToString(), signPkcs7);
        }

        protected Task<string> SendOnDorraviaAsync<TReq>(TReq req, DorraviaSubTypes subtype, bool signPkcs7)
        {
            return SendGeneralAsync<TReq>(req, subtype.ToString(), signPkcs7);
        }

        /// <summary>
        /// Returns the response body text whatever the HTTP status; callers parse that text
        /// themselves.
        /// </summary>
        private async Task<string> SendGeneralAsync<TReq>(TReq req, string subtype, bool signPkcs7)
        {
            string? pkcs7 = null;

            if (signPkcs7)
            {
                // Clearing runs before the lookups below, so a PKCS#7 signed for the previous
                // operator or RA code is never read back. The flag is reset only after both clears
                // complete, so if one throws, the next signed send tries again.
                if (_requestCacheStale)
                {
                    if (_getReqIdCache != null) await _getReqIdCache.ClearCacheAsync();
                    if (_getCertCache != null) await _getCertCache.ClearCacheAsync();
                    _requestCacheStale = false;
                }
                // Get cached PKCS7
                if (subtype == HeaderObject.CASubTypes.getreqid.ToString() && _getReqIdCache != null)
                {
                    // bude se ukadat/nacitat pouze POST /ca/getreqid. Vubec nezamerovat. Je pouzit
                    // v kombinaci CA url a operator (certifikat) se snazime ho cachovat.
                    string? getReqIdReq = await _getReqIdCache.TryGetFromCacheAsync(ServerUrl);
                    // On a hit, the stored PKCS#7 is sent as it is. The current req only chose the
                    // entry, which is keyed by ServerUrl alone.
                    if (!string.IsNullOrWhiteSpace(getReqIdReq))
                    {
                        _log.LogInformation("GetReqId(url={}) request PKCS#7 found in cache. Using it", ServerUrl);
                        pkcs7 = getReqIdReq;
                    }
                }

                else if (subtype == HeaderObject.CASubTypes.getcert.ToString())
                {
                    // Only a request castable to this type supplies the ReqID, CertSN and
                    // KeyDigest used as the cache key. Any other request skips the getcert cache.
                    Request<HeaderObject, GetCertReqBody>? getCertReq = req as Request<HeaderObject, GetCertReqBody>;
                    if (getCertReq != null && _getCertCache is not null)
                    {
                        // bude ukadat/naitat POST /ca/getcert reqId je pro jednoznaný odchyt
                        string? cachedPkcs7 = await _getCertCache.TryGetFromCacheAsync(ServerUrl,
                            getCertReq?.Body?.ReqID, getCertReq?.Body?.CertSN, getCertReq?.Body?.KeyDigest);
                        if (!string.IsNullOrWhiteSpace(cachedPkcs7))
                        {
                            _log.LogInformation("GetCert(url={}, reqId={}, certSN={}, keyDigest={}) request pkcs7 " +
                                "found in cache. Using it",
                                ServerUrl, getCertReq?.Body?.ReqID, getCertReq?.Body?.CertSN, getCertReq?.Body?.KeyDigest);
                            pkcs7 = cachedPkcs7;
                        }
                    }
                }

                // Create XML
                string req_xml = XMLUtils.SerializeToXmlString(req);
                // On a cache hit this XML is only logged; it is signed below only when no cached
                // PKCS#7 was found.
                _log.LogDebug("Request xml: {}", req_xml);

                // Sign PKCS7, if not found in cache
                if (string.IsNullOrWhiteSpace(pkcs7))
                {
                    _log.LogInformation("Creating signed pkcs7");
                    // The null-forgiving operators depend on the caller having run
                    // CheckOperatorSignerAndRaCode first.
                    pkcs7 = await RACommunication.CreatePKCS7SignedData(OperatorSigner!, Encoding.UTF8.GetBytes(req_xml), RaCode!.Value);
                    _log.LogDebug("Signed pkcs7: {}", pkcs7);
                }
            }

            else
            {
                // Create XML
                string req_xml = XMLUtils.SerializeToXmlString(req);
                _log.LogDebug("Request xml: {}", req_xml);

                _log.LogInformation("Creating pkcs7...");
                // Unsigned path: no signer or RA code is needed, and the stale flag and cache
                // lookups are skipped.
                pkcs7 = RACommunication.CreatePKCS7Data(Encoding.UTF8.GetBytes(req_xml));
                _log.LogDebug("pkcs7: {}", pkcs7);
            }

            // Prepare bytes for xml
            var bytes = Encoding.UTF8.GetBytes(pkcs7);

            // Make request
            _log.LogInformation("Sending request on {}: url={}, subtype={}, contentLength={}", _clientType,
                ServerUrl, subtype, bytes?.Length);
            using HttpResponseMessage resp = await RACommunication.PostRequest(_httpClient, ServerUrl!, bytes!, "text/plain");
            // The response is disposed when the method returns, after its content has been read
            // below.
            _log.LogInformation("HttpResponse received from CA: HttpStatus={}", (int)resp.StatusCode);

            // Storing after the POST returns means a send that throws leaves the cache unchanged.
            // A cache hit is written back under the same key.
            if (subtype == HeaderObject.CASubTypes.getreqid.ToString() && _getReqIdCache != null)
            {
                await _getReqIdCache.AddToCacheAsync(ServerUrl, pkcs7);
            }
            else if (subtype == HeaderObject.CASubTypes.getcert.ToString())
            {
                Request<HeaderObject, GetCertReqBody>? getCertReq = req as Request<HeaderObject, GetCertReqBody>;
                if (getCertReq != null && _getCertCache != null)
                {
                    await _getCertCache.AddToCacheAsync(ServerUrl, pkcs7, getCertReq?.Body?.ReqID,
                        getCertReq?.Body?.CertSN, getCertReq?.Body?.KeyDigest);
                }
            }


            string text;
            // getcert replies are read as raw bytes, treated as code page 1250 and converted to
            // UTF-8 before decoding. Other replies use ReadAsStringAsync and its own charset
            // handling.
            if (subtype == HeaderObject.CASubTypes.getcert.ToString())
            {
                var respBytes = await resp.Content.ReadAsByteArrayAsync();
                var utf8Bytes = Encoding.Convert(CodePagesEncodingProvider.Instance.GetEncoding(1250)!, Encoding.UTF8, respBytes);
                text = Encoding.UTF8.GetString(utf8Bytes);
            }
            else
            {
                text = await resp.Content.ReadAsStringAsync();
            }
            _log.LogDebug("Http response body: {}", text);
            return text;
        } // SendGeneralAsync

        protected Task<string> SendClearXmlOnCa<TRequest>(TRequest req, HeaderObject.CASubTypes subtype)
        {
            return SendClearXml<TRequest>(req, subtype.ToString());
        }

        protected Task<string> SendClearXmlOnDorravia<TRequest>(TRequest req, DorraviaSubTypes subtype)
        {
            return SendClearXml<TRequest>(req, subtype.ToString());
        }

        /// <summary>
        /// Posts the serialized XML itself as application/xml, with no PKCS#7 wrapping, signing or
        /// caches, and without touching the stale flag.
        /// </summary>
        private async Task<string> SendClearXml<TRequest>(TRequest req, string subtype)
        {
            // Serialize request body
            string xml = XMLUtils.SerializeToXmlString(req);
            _log.LogDebug("Request xml: {}", xml);

            // Prepare bytes for xml
            var bytes = Encoding.UTF8.GetBytes(xml);

            // Make request
            _log.LogInformation("Sending request on CA: url={}, subtype={}, contentLength={}", ServerUrl, subtype,
                bytes?.Length);
            using HttpResponseMessage resp = await RACommunication.PostRequest(_httpClient, ServerUrl!, bytes!, "application/xml");
            _log.LogInformation("HttpResponse received from CA: HttpStatus={}", (int)resp.StatusCode);

            var text = await resp.Content.ReadAsStringAsync();
            _log.LogDebug("Http response body: {}", text);
            return text;
        }

        [StackTraceHidden]
        protected void CheckServerUrl()
        {
            // Whitespace-only URLs are rejected the same way as null ones.
            if (string.IsNullOrWhiteSpace(ServerUrl))
                throw new ConnectorRequiredPropBadDataEx("ServerUrl is not initialized");
        }

        [StackTraceHidden]
        protected void CheckOperatorSignerAndRaCode()
        {
            StringBuilder sb = new();

            // Zero counts as unset. Both problems are reported in one exception: with RaCode 0 and
            // no signer, the message is "RaCode is not initialized, OperatorSigner is not
            // initialized".
            if (RaCode == null || RaCode == 0)
                sb.Append("RaCode is not initialized");

            if (OperatorSigner == null)
                sb.Append($"{(sb.Length > 0 ? ", " : "")}{nameof(OperatorSigner)} is not initialized");

            if (sb.Length > 0)
                throw new ConnectorRequiredPropBadDataEx(sb.ToString());
        }
        #endregion
    }
}
