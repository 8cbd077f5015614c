/*
 * Builds RA/CA commands and sends them over HTTP. A request object is serialized to XML, wrapped
 * as PKCS#7 (either signed with the operator signer and RA code, or unsigned) and posted as
 * text/plain to ServerUrl, and the response body is returned as text or bytes. Derived connectors
 * call the SendOn* wrappers, SendWithCacheCallbacks or the clear-XML senders, then ParseResponse.
 * Signed getreqid and getcert requests are looked up in and saved to two caches, so a cached
 * signed PKCS#7 can be resent without signing again. Changing OperatorSigner or RaCode marks those
 * caches stale, and the next signed send clears them before any lookup.
 */
using Microsoft.Extensions.Logging;
using RAConnection.Abstraction;
using RAConnection.Abstraction.Cache;
using RAConnection.CA.GetCert;
using RAConnection.Common;
using RAConnection.Exceptions;
using RAConnection.Utils;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace RAConnection
{
    /// <summary>
    /// Derived classes supply the client type label used in logs and choose the caches. ServerUrl
    /// must be set before any send, and signing needs OperatorSigner plus a nonzero RaCode unless a
    /// cached PKCS#7 is reused.
    /// </summary>
    public abstract class BaseConnector
    {
        protected readonly ILogger _logger;
        protected readonly HttpClient _httpClient;
        protected readonly IGetReqIdCache _getReqIdCache;
        protected readonly IGetCertCache _getCertCache;
        protected readonly string _clientType;
        /// <summary>
        /// The _last fields hold the most recent non-null value assigned, so setting a property to
        /// null and then back to the same value does not count as a change.
        /// </summary>
        private IOperatorSigner _operatorSigner, _lastOperatorSigner;
        private int? _raCode = null, _lastRaCode;
        /// <summary>
        /// Either property setter can raise this flag. Only the signed branches of SendGeneralAsync
        /// and SendWithCacheCallbacks lower it, right after the caches are cleared, so unsigned and
        /// clear-XML sends leave it set.
        /// </summary>
        private bool _requestCacheStale;

        /// <summary>
        /// Every ClientName is this prefix, a space, and the caller's name of at most 15
        /// characters.
        /// </summary>
        private const string CLIENT_NAME_PREFIX = "talnevo conn 5.0";

        protected string ClientName { get; private set; }

        #region Public Properties
        public string ServerUrl { get; set; }
        /// <summary>
        /// Setting another operator or RA code than the last one set drops the cached signed
        /// requests at the next signed send, since they were signed for the previous one. Setting
        /// null keeps them, so a cache hit still needs no signer.
        /// </summary>
        public IOperatorSigner OperatorSigner
        {
            get => _operatorSigner;
            set
            {
                // Signers are compared by reference. Signer A, then null, then A leaves the flag
                // false, while A then B raises it. The first non-null assignment never raises it
                // because there is no earlier signer, and |= means a setter never lowers it.
                _requestCacheStale |= value != null && _lastOperatorSigner != null && _lastOperatorSigner != value;
                _operatorSigner = value;
                _lastOperatorSigner = value ?? _lastOperatorSigner;
            }
        }
        public int? RaCode
        {
            get => _raCode;
            set
            {
                // Same rule, compared by value: RaCode 5, then null, then 5 keeps the caches,
                // while 5 then 7 marks them stale.
                _requestCacheStale |= value != null && _lastRaCode != null && _lastRaCode != value;
                _raCode = value;
                _lastRaCode = value ?? _lastRaCode;
            }
        }

        /// <summary>
        /// Language used for mapping result code and status texts to human readable strings.
        /// </summary>
        public virtual AnswerFormatLanguages AnswerLanguage { get; set; }

        #endregion

        /// <summary>
        /// Chains to the four-argument constructor, which validates clientName and installs the
        /// shared null caches; the caches passed here then replace them.
        /// </summary>
        public BaseConnector(ILogger logger, HttpClient httpClient, string clientType, string clientName, IGetReqIdCache getReqIdCache, IGetCertCache getCertCache)
            :this(logger, httpClient, clientType, clientName)
        {
            _getReqIdCache = getReqIdCache;
            _getCertCache = getCertCache;
        }

        public BaseConnector(ILogger logger, HttpClient httpClient, string clientType, string clientName)
        {
            // A blank name or one longer than 15 characters throws before any field is set. For
            // example, "abc" gives ClientName as the prefix, a space and "abc".
            if (string.IsNullOrWhiteSpace(clientName))
                throw new ArgumentException("Client name cannot be null, empty or whitespace", nameof(clientName));
            if (clientName?.Length > 15)
                throw new ArgumentException("Client name is too long (max 15 chars allowed)", nameof(clientName));
            _logger = logger;
            _httpClient = httpClient;
            _clientType = clientType;
            ClientName = $"{CLIENT_NAME_PREFIX} {clientName}";

            // With these null-object defaults, the send methods call cache methods without any
            // null checks of their own.
            _getReqIdCache = NullGetReqIdCache.Shared;
            _getCertCache = NullGetCertCache.Shared;
        }

        /// <summary>
        /// Runs the same checks as the constructor; on failure ClientName keeps its previous value.
        /// </summary>
        public void SetClientName(string clientName)
        {
            if (string.IsNullOrWhiteSpace(clientName))
                throw new ArgumentException("Client name is null, empty or whitespace", nameof(clientName));
            if (clientName.Length > 15)
                throw new ArgumentException("Client name is too long (max 15 chars allowed)", nameof(clientName));
            ClientName = $"{CLIENT_NAME_PREFIX} {clientName}";
        }

        /// <summary>
        /// Blank input is ignored and RaCode stays as it is. Otherwise the value goes through the
        /// RaCode setter, so a different code marks the signed-request caches stale.
        /// </summary>
        public void SetRaCodeFromString(string codeRaStr)
        {
            if (string.IsNullOrWhiteSpace(codeRaStr))
                return;
            RaCode = ConvertUtils.EncodeCodeRAToInt32(codeRaStr);
        }

        /// <summary>
        /// The enum member name becomes the subtype string. SendGeneralAsync compares it with the
        /// names getreqid and getcert to decide on caching and on how to decode the response.
        /// </summary>
        protected Task<string> SendOnCaAsync<T>(T req, HeaderObject.CASubTypes subtype, bool signPkcs7)
        { 
            return SendGeneralAsync<T>(req, subtype.ToString(), signPkcs7);
        }

        protected Task<string> SendOnStorageAsync<T>(T req, StorageSubTypes subtype, bool signPkcs7)
        {
            return SendGeneralAsync<T>(req, subtype.ToString(), signPkcs7);
        }

        protected Task<string> SendOnDorraviaAsync<T>(T req, DorraviaSubTypes subtype, bool signPkcs7)
        {
            return SendGeneralAsync<T>(req, subtype.ToString(), signPkcs7);
        }

        protected Task<string> SendOnRaInfoAsync<TReq>(TReq req, RaInfoSubTypes subType, bool signPkcs7)
        {
            return SendGeneralAsync<TReq>(req, subType.ToString(), signPkcs7);
        }

        /// <summary>
        /// Runs before the first signed send after OperatorSigner or RaCode changed.
        /// </summary>
        protected virtual async Task ClearCachedSignedRequestsAsync()
        {
            // The base clears both caches in turn. The caller resets the stale flag only after
            // this completes, so a throw here leaves the flag set for the next signed send.
            await _getReqIdCache.ClearCacheAsync();
            await _getCertCache.ClearCacheAsync();
        }

        protected async Task<string> SendGeneralAsync<T>(T req, string subtype, bool signPkcs7)
        {
            string pkcs7 = null;

            // Throws before any serialization or signing when ServerUrl is blank.
            CheckServerUrl();

            if (signPkcs7)
            {
                // Clearing comes before the lookups below, so a PKCS#7 signed under an earlier
                // signer or RA code is not reused after a change.
                if (_requestCacheStale)
                {
                    await ClearCachedSignedRequestsAsync();
                    _requestCacheStale = false;
                }
                // getreqid entries are keyed by ServerUrl alone.
                if (subtype == HeaderObject.CASubTypes.getreqid.ToString())
                {
                    //check cache for getreqId
                    string getReqIdPkcs7 = await _getReqIdCache.TryGetFromCacheAsync(ServerUrl);
                    if (!string.IsNullOrWhiteSpace(getReqIdPkcs7))
                    {
                        _logger.LogInformation("GetReqId(url={ServerUrl}) request PKCS#7 found in cache. Using it", ServerUrl);
                        pkcs7 = getReqIdPkcs7;
                    }
                }
                else if (subtype == HeaderObject.CASubTypes.getcert.ToString())
                {
                    //check cache for getcert
                    if (req is Request<HeaderObject, GetCertReqBody> getCertReq)
                    {
                        // getcert entries are keyed by URL plus the body's ReqID, CertSN and
                        // KeyDigest. A getcert request of any other type skips the cache, both
                        // here and when saving.
                        string cachedPkcs7 = await _getCertCache.TryGetFromCacheAsync(ServerUrl, getCertReq?.Body?.ReqID, getCertReq?.Body?.CertSN, getCertReq?.Body?.KeyDigest);
                        if (!string.IsNullOrWhiteSpace(cachedPkcs7))
                        {
                            _logger.LogInformation("GetCert(url={ServerUrl}, reqId={RequestId}, certSN={CertSn}, keyDigest={KeyDigest}) request pkcs7 found in cache. Using it", 
                                ServerUrl, getCertReq?.Body?.ReqID, getCertReq?.Body?.CertSN, getCertReq?.Body?.KeyDigest);
                            pkcs7 = cachedPkcs7;
                        }
                    }
                }

                // The XML is serialized even when a cached PKCS#7 was found; in that case it is
                // only logged.
                string requestStr = XMLUtils.SerializeToXmlString(req);
                _logger.LogDebug("Request xml: {RequestXmlString}", requestStr);

                // A whitespace cache value counts as a miss. The signer and RaCode are required
                // only here, so a cache hit sends with neither set.
                if (string.IsNullOrWhiteSpace(pkcs7))
                {
                    CheckOperatorSignerAndRaCode();
                    _logger.LogInformation("Creating signed pkcs7");
                    // RaCode.Value cannot throw here, because the check above rejects null and 0.
                    pkcs7 = await RACommunication.CreatePKCS7SignedData(OperatorSigner, Encoding.UTF8.GetBytes(requestStr), RaCode.Value);
                    _logger.LogDebug("Signed pkcs7: {SignedPkcs7String}", pkcs7);
                }
            }
            else
            { 
                string requestStr = XMLUtils.SerializeToXmlString(req);
                _logger.LogDebug("Request xml: {RequestXmlString}", requestStr);

                _logger.LogInformation("Creating pkcs7...");
                // Unsigned mode wraps the XML without consulting the cache, the signer or the
                // stale flag.
                pkcs7 = RACommunication.CreatePKCS7Data(Encoding.UTF8.GetBytes(requestStr));
                _logger.LogDebug("pkcs7: {Pkcs7String}", pkcs7);
            }

            // The HTTP body is the UTF-8 bytes of the PKCS#7 string, not the XML.
            byte[] requestBytes = Encoding.UTF8.GetBytes(pkcs7);
            _logger.LogInformation("Sending request on {ClientType}: url={Url}, subtype={Subtype}, contentLength={ContentLength}",
                _clientType, ServerUrl, subtype, requestBytes.Length);

            // The response is disposed when the block ends, after its body has been read.
            using (HttpResponseMessage httpResponseMessage = await RACommunication.PostRequest(_httpClient, ServerUrl, requestBytes, contentType: "text/plain"))
            {
                _logger.LogInformation("HttpResponse received from CA: HttpStatus={HttpStatus}", (int)httpResponseMessage.StatusCode);

                // Saving happens once any response arrives, before its status or body is examined.
                // A PKCS#7 that came from the cache is saved again unchanged.
                string responseStr;

                //save pkcs7 getreqid to cache
                if (subtype == HeaderObject.CASubTypes.getreqid.ToString())
                {
                    //cache pkcs7 (optional)
                    await _getReqIdCache.AddToCacheAsync(ServerUrl, pkcs7);
                }
                else if (subtype == HeaderObject.CASubTypes.getcert.ToString())
                {
                    //save getcert pkcs7 to cache
                    if (req is Request<HeaderObject, GetCertReqBody> getCertReq)
                    { 
                        await _getCertCache.AddToCacheAsync(ServerUrl, pkcs7, getCertReq?.Body?.ReqID, getCertReq?.Body?.CertSN, getCertReq?.Body?.KeyDigest);
                    }
                }

                //czech commands from CA are in Windows-1250 encoding; repair bad platform encoding
                if (subtype == HeaderObject.CASubTypes.getcert.ToString())
                {
                    // Only getcert bodies are read as raw bytes. They are treated as code page
                    // 1250, converted to UTF-8 bytes and then decoded; other subtypes rely on the
                    // charset that ReadAsStringAsync picks.
                    byte[] responeBytes = await httpResponseMessage.Content.ReadAsByteArrayAsync();
                    byte[] convertedBytes = Encoding.Convert(CodePagesEncodingProvider.Instance.GetEncoding(1250), Encoding.UTF8, responeBytes);
                    responseStr = Encoding.UTF8.GetString(convertedBytes); //string in UTF8 C#;
                }
                else
                {
                    responseStr = await httpResponseMessage.Content.ReadAsStringAsync();
                }

                _logger.LogDebug("Http response body: {HttpResponseBody}", responseStr);

                // The body is returned whatever the HTTP status; callers parse it.
                return responseStr;
            }
        }

        /// <summary>
        /// The clear-XML senders skip PKCS#7, signing and both caches, and post the raw XML as
        /// application/xml.
        /// </summary>
        protected Task<string> SendClearXmlOnCa<T>(T req, HeaderObject.CASubTypes subtype)
        {
            return SendClearXml<T>(req, subtype.ToString());
        }

        protected Task<string> SendClearXmlOnDorravia<T>(T req, DorraviaSubTypes subtype)
        {
            return SendClearXml<T>(req, subtype.ToString());
        }

        /// <summary>
        /// Sends command XML serialized from the request object as PKCS7 to the URL specified in the <see cref="ServerUrl" />
        /// property. Unsigned PKCS7 is sent if <paramref name="signPkcs7" /> is set to <c>false</c>.
        /// The provided object is serialized to XML using <see cref="XMLUtils.SerializeToXmlString{T}" />.
        /// </summary>
        protected async Task<byte[]> SendWithCacheCallbacks<T>(
            T req, 
            bool signPkcs7,
            Func<Task<byte[]>> getFromCache,
            Func<byte[], Task> saveToCache,
            bool addRaId = true)
        {
            CheckServerUrl();

            string pkcs7 = null;
            if (signPkcs7)
            {
                if (_requestCacheStale)
                {
                    await ClearCachedSignedRequestsAsync();
                    _requestCacheStale = false;
                }
                // Here the caller owns the cache key and storage through the callbacks. A null
                // getFromCache always leads to serializing and signing.
                if (getFromCache != null)
                {
                    //check cache
                    byte[] cachedPkcs7 = await getFromCache();
                    // A null array is a miss. Cached bytes are read as the UTF-8 text of a PKCS#7,
                    // matching what saveToCache receives below.
                    if (cachedPkcs7 != null)
                    {
                        _logger.LogInformation("Request PKCS#7 found in cache. Using it");
                        pkcs7 = Encoding.UTF8.GetString(cachedPkcs7);
                    }
                }

                if (string.IsNullOrWhiteSpace(pkcs7))
                {
                    // Unlike SendGeneralAsync, the XML is serialized only on a cache miss.
                    string requestStr = XMLUtils.SerializeToXmlString(req);
                    _logger.LogDebug("Request xml: {RequestXmlString}", requestStr);

                    // With addRaId false only the signer is checked, so RaCode may be null or 0.
                    if (addRaId)
                    {
                        CheckOperatorSignerAndRaCode();
                        _logger.LogInformation("Creating signed pkcs7 and adding RA ID.");
                        pkcs7 = await RACommunication.CreatePKCS7SignedData(OperatorSigner, Encoding.UTF8.GetBytes(requestStr), RaCode.Value);
                    }
                    else
                    {
                        if (OperatorSigner == null)
                            throw new ConnectorRequiredPropBadDataEx($"{nameof(OperatorSigner)} is not initialized");

                        _logger.LogInformation("Creating signed pkcs7 without RA ID.");
                        pkcs7 = await RACommunication.CreateSignedPkcs7WithoutRaIdAsync(OperatorSigner, Encoding.UTF8.GetBytes(requestStr));
                    }

                    _logger.LogDebug("Signed pkcs7: {SignedPkcs7String}", pkcs7);
                }
            }
            else
            {
                string requestStr = XMLUtils.SerializeToXmlString(req);
                _logger.LogDebug("Request xml: {RequestXmlString}", requestStr);

                _logger.LogInformation("Creating pkcs7...");
                pkcs7 = RACommunication.CreatePKCS7Data(Encoding.UTF8.GetBytes(requestStr));
                _logger.LogDebug("pkcs7: {Pkcs7String}", pkcs7);
            }

            var requestBytes = Encoding.UTF8.GetBytes(pkcs7);
            _logger.LogInformation("Sending request on {ClientType}: url={Url}, contentLength={ContentLength}",
                _clientType, ServerUrl, requestBytes.Length);

            using (HttpResponseMessage httpResponseMessage = await RACommunication.PostRequest(_httpClient, ServerUrl, requestBytes, contentType: "text/plain"))
            { 
                _logger.LogInformation("HttpResponse received from CA: HttpStatus={HttpStatus}", (int)httpResponseMessage.StatusCode);

                //try caching
                await (saveToCache?.Invoke(Encoding.UTF8.GetBytes(pkcs7)) ?? Task.CompletedTask);

                var responseBytes = await httpResponseMessage.Content.ReadAsByteArrayAsync();

                // The body is decoded to text only when Debug logging is enabled; the caller
                // always gets the raw bytes.
                if (_logger.IsEnabled(LogLevel.Debug))
                { 
                    string responseStr = Encoding.UTF8.GetString(responseBytes);
                    _logger.LogDebug("Http response body: {HttpResponseBody}", responseStr);
                }

                return responseBytes;
            }
        }

        /// <summary>
        /// The response text from the send methods goes straight to XMLUtils.DeserializeXml for the
        /// requested type.
        /// </summary>
        protected T ParseResponse<T>(string xmlResponse)
        {
            return XMLUtils.DeserializeXml<T>(xmlResponse);
        }

        /// <summary>
        /// Overload for callers that need no typed result: it runs XMLUtils.PreParse on the text
        /// and returns nothing.
        /// </summary>
        protected void ParseResponse(string xmlResponse)
        {
            XMLUtils.PreParse(xmlResponse);
        }

        /// <summary>
        /// Posts plain XML rather than PKCS#7, and its log line names CA whatever _clientType is.
        /// </summary>
        private async Task<string> SendClearXml<T>(T req, string subtype)
        {
            CheckServerUrl();

            string requestStr = XMLUtils.SerializeToXmlString(req);
            _logger.LogDebug("Request xml: {RequestXmlString}", requestStr);

            byte[] requestBytes = Encoding.UTF8.GetBytes(requestStr);

            _logger.LogInformation("Sending request on CA: url={CaUrl}, subtype={Subtype}, contentLength={ContentLength}",
                ServerUrl, subtype, requestBytes.Length);

            using (HttpResponseMessage httpResponseMessage = await RACommunication.PostRequest(_httpClient, ServerUrl, requestBytes, contentType: "application/xml"))
            {
                _logger.LogInformation("HttpResponse received from CA: HttpStatus={HttpStatus}", (int)httpResponseMessage.StatusCode);

                string responseStr = await httpResponseMessage.Content.ReadAsStringAsync();
                _logger.LogDebug("Http response body: {HttpResponseBody}", responseStr);
                return responseStr;
            }
        }

        /// <summary>
        /// MemberNotNull lets code after this call use ServerUrl without nullable warnings.
        /// </summary>
        [MemberNotNull(nameof(ServerUrl))]
        protected void CheckServerUrl()
        {
            if (IsNullOrWhiteSpace(ServerUrl))
                throw new ConnectorRequiredPropBadDataEx(nameof(ServerUrl) + " is not initialized");
        }

        /// <summary>
        /// Both problems are reported in one exception. With RaCode 0 and no signer, the message is
        /// "RaCode is not initialized, OperatorSigner is not initialized".
        /// </summary>
        [MemberNotNull(nameof(RaCode), nameof(OperatorSigner))]
        protected void CheckOperatorSignerAndRaCode()
        {
            var exceptionTextSb = new StringBuilder();
            // RaCode 0 counts as unset, the same as null.
            if (RaCode == null || RaCode == 0)
                exceptionTextSb.Append($"{nameof(RaCode)} is not initialized");
            if (OperatorSigner == null)
                exceptionTextSb.Append((exceptionTextSb.Length > 0 ? ", " : "") + $"{nameof(OperatorSigner)} is not initialized");
            if (exceptionTextSb.Length > 0)
                throw new ConnectorRequiredPropBadDataEx(exceptionTextSb.ToString());
        }

        /// <summary>
        /// NotNullWhen(false) tells the compiler that str is non-null when this returns false,
        /// which lets CheckServerUrl satisfy its MemberNotNull promise.
        /// </summary>
        private static bool IsNullOrWhiteSpace([NotNullWhen(false)] string str) => string.IsNullOrWhiteSpace(str);
    }
}
