/*
 * Wraps each certification-authority operation as an async method. Each one builds a header and a
 * body with the builder classes and wraps them in a Request. It sends the request through the base
 * class's SendOnCaAsync, or SendClearXmlOnCa for the card query, then either deserializes the XML
 * answer into a typed response or only runs XMLUtils.PreParse on it. Every CA operation first
 * calls CheckServerUrl. All but the provider-certificate, card-certificate and connection-test
 * calls also call CheckOperatorSignerAndRaCode, so those settings must be in place before the
 * call. Three optional caches are shared state: the provider-certificate answer is cached by
 * server URL here, and GetCertificateAsync evicts certificate-cache entries once a request reaches
 * a final state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using RAConnection.XML;
using Xml = RAConnection.XML.CA;
using RAConnection.XML.CA.Builders;
using RAConnection.Common;
using RAConnection.Common.Builders;
using RAConnection.CA;
using GetReqId = RAConnection.CA.GetReqId;
using RAConnection.CA.Builders;
using GetCert4Card = RAConnection.CA.GetCert4Card;
using GetCert = RAConnection.CA.GetCert;
using PutReq = RAConnection.CA.PutReq;
using TestCon = RAConnection.CA.TestCon;
using GetUserCerts = RAConnection.CA.GetUserCerts;
using CancelReq = RAConnection.CA.CancelReq;
using GetSaveReq = RAConnection.CA.GetSaveReq;
using PutRenReq = RAConnection.CA.PutRenReq;
using RevokeCert = RAConnection.CA.RevokeCert;
using RAConnection.CA.GetProvCert;
using RAConnection.CA.GetReqId;

namespace RAConnection
{
    /// <summary>
    /// Implements Abstraction.DorteLorConnector on top of BaseConnector. It passes "CA" and the
    /// request-id and certificate caches to the base constructor, while the provider-certificate
    /// cache is held in this class instead.
    /// </summary>
    public class CaConnector : BaseConnector, Abstraction.DorteLorConnector
    {
        /// <summary>
        /// Typed logger created in the constructor from the base class's _loggerFactory.
        /// </summary>
        readonly ILogger<CaConnector> _log;
        /// <summary>
        /// Written into the header of each request that calls SetClient; the constructor always
        /// adds a fixed prefix to it.
        /// </summary>
        readonly string _clientName;
        /// <summary>
        /// Optional; when null, GetProvCertAsync downloads from the CA on every call and stores
        /// nothing.
        /// </summary>
        readonly Abstraction.Cache.IGetProvCertCache _getProvCertCache;

        /// <summary>
        /// Final and interim values of ReqInfo.State in a getcert answer. GetCertificateAsync
        /// compares them with the string == operator, which is an ordinal, case-sensitive match, so
        /// "CertIssued" would not count as final.
        /// </summary>
        public const string GETCERT_STATE_REJECTED = "rejected";
        public const string GETCERT_STATE_CERTISSUED = "certissued";
        public const string GETCERT_STATE_INPROCESS = "inprocess";

        #region constructors
        /// <summary>
        /// <see cref="CaConnector"/>
        /// </summary>
        /// <param name="loggerFactory"></param>
        /// <param name="clientName">Max 15 chars long</param>
        /// <param name="httpClient"></param>
        public CaConnector(HttpClient httpClient, ILoggerFactory loggerFactory, string clientName, Abstraction.Cache.IGetReqIdCache getReqIdCache, Abstraction.Cache.IGetCertCache getCertCache, Abstraction.Cache.IGetProvCertCache getProvCertCache) : base(loggerFactory, httpClient, "CA", getReqIdCache, getCertCache)
        {
            _log = _loggerFactory.CreateLogger<CaConnector>();
            // The null-conditional makes a null clientName compare as false, so null is accepted.
            // Only names longer than 15 characters throw, and by then the base constructor has
            // already run.
            if(clientName?.Length > 15)
            {
                throw new ArgumentException("Client name is too long (max 15 chars allowed");
            }

            // The prefix is 15 characters, so "abc" becomes "icara conn 5.0 abc" and the stored
            // name is at most 30 characters. A null clientName leaves just the prefix with its
            // trailing space.
            this._clientName = "icara conn 5.0 " + clientName;
            // Stored as given; null is allowed and turns provider-certificate caching off.
            _getProvCertCache = getProvCertCache;
        }

        /// <summary>
        /// These three properties expose the injected caches, including the two held by the base
        /// class, so callers can reach them directly.
        /// </summary>
        public Abstraction.Cache.IGetProvCertCache GetProvCertCache { get => _getProvCertCache; }
        public Abstraction.Cache.IGetReqIdCache GetReqIdCache { get => _getReqIdCache; }
        public Abstraction.Cache.IGetCertCache GetCertCache { get => _getCertCache; }

        /// <summary>
        /// Clears the request-id cache and then the certificate cache, skipping any that is null;
        /// the provider-certificate cache is left untouched. There is no try block here, so an
        /// exception from the first clear propagates and the second clear does not run.
        /// </summary>
        public async Task ClearRequestCacheAsync()
        {
            this._log.LogInformation("Clearing cache...");

            if(_getReqIdCache is not null)
            {
                await _getReqIdCache.ClearCacheAsync();
            }

            if(_getCertCache is not null)
            {
                await _getCertCache.ClearCacheAsync();
            }
        }
        #endregion constructors

        /// <summary>
        /// Downloads prov cert from external CA and returns it's wrapped in <see cref="GetProvCertResponse"/> object.
        /// </summary>
        /// <returns></returns>
        public async Task<GetProvCertResponse> GetProvCertAsync()
        {
            try
            {
                this._log.LogInformation("GetProvCertAsync()...");
                // ServerUrl is both the cache key and the download target for this operation.
                CheckServerUrl();

                // Check cache
                string xmlResp = null;
                // The key is the server URL alone, so answers requested with different
                // AnswerLanguage values share one cache entry.
                if(_getProvCertCache is not null)
                    xmlResp = await _getProvCertCache.TryGetFromCacheAsync(this.ServerUrl);

                // A null, empty or whitespace cached value counts as a miss and triggers a fresh
                // download.
                if(string.IsNullOrWhiteSpace(xmlResp))
                {
                    // The download uses the current AnswerLanguage.
                    xmlResp = await GetProvCertOnlineAsync(this.ServerUrl, this.AnswerLanguage);
                    // An error answer throws here, so it never reaches the cache.
                    XMLUtils.PreParse(xmlResp);
                    // Only a fresh answer that passed PreParse is stored; a cache hit goes
                    // straight to deserialization without being pre-parsed again.
                    if(_getProvCertCache is not null)
                        await _getProvCertCache.AddToCacheAsync(this.ServerUrl, xmlResp);
                }

                // Cached and freshly downloaded answers take the same path into
                // GetProvCertResponse.
                return XMLUtils.DeserializeXml<GetProvCertResponse>(xmlResp);
            }
            catch(Exception ex)
            {
                // A bare throw; rethrows the original exception with its stack trace after
                // logging, and every operation below uses the same pattern.
                this._log.LogError(ex, "GetProvCertAsync() FAILED!!!");
                throw;
            }
        }

        /// <summary>
        /// Downloads prov cert from CA
        /// </summary>
        /// <param name="caUrl"></param>
        /// <param name="language"></param>
        /// <returns></returns>
        async Task<string> GetProvCertOnlineAsync(string caUrl, AnswerFormatLanguages language)
        {
            // Builds and sends the getprovcert request without touching any cache;
            // GetProvCertAsync calls it on a cache miss.
            this._log.LogInformation("Downloading getprovcert from CA...");

            this._log.LogInformation("Creating xml communication file...");
            // Any language other than en maps to "cs". Unlike the other CA headers, this one also
            // passes a list of three answer-format entries.
            Common.HeaderObject header = new HeaderBuilder()
            .SetClient(_clientName)
            .SetType("1", "racom")
            .SetSubtype(HeaderObject.CASubTypes.getprovcert)
            .SetAnswerFormat(language == AnswerFormatLanguages.en ? "en" : "cs", new List<string> { "DORTELOR/Root", "NBUSR/Root", "NBUSR/ACA" })
            .Build();

            // getprovcert takes no input, so the body is empty.
            Xml.EmptyBody body = new EmptyBodyBuilder().Build();

            Common.Request<HeaderObject, Xml.EmptyBody> commRequestObject = new RequestBuilder<HeaderObject, Xml.EmptyBody>()
            .SetProductName("Certification Authority")
            .SetProductVersion("9.0")
            .SetHeader(header)
            .SetBody(body)
            .Build();

            // Passes false as the last argument, as TestConAsync does; every other SendOnCaAsync
            // call in this class passes true.
            return await SendOnCaAsync(commRequestObject, HeaderObject.CASubTypes.getprovcert, false);
        }

        /// <summary>
        /// Sends a request to the CA to cancel a certificate request with a given reqid
        /// </summary>
        /// <param name="requestId"></param>
        /// <returns></returns>
        public async Task CancelReqAsync(string requestId)
        {
            try
            {
                this._log.LogInformation("CancelReqAsync()...");
                CheckServerUrl();
                // Requires the operator, signer and RA-code settings in addition to the server
                // URL. requestId is not checked here before it goes into the body.
                CheckOperatorSignerAndRaCode();

                this._log.LogInformation("Creating request xml");
                HeaderObject header = new HeaderBuilder()
                .SetClient(_clientName)
                .SetAnswerFormat(AnswerLanguage == AnswerFormatLanguages.en ? "en" : "cs")
                .SetType("1", "racom")
                .SetSubtype(HeaderObject.CASubTypes.cancelreq)
                .Build();

                CancelReq.CancelReqBody body = new CancelReqBodyBuilder().SetRequestId(requestId).Build();

                Request<HeaderObject, CancelReq.CancelReqBody> commRequestObject = new RequestBuilder<HeaderObject, CancelReq.CancelReqBody>()
                .SetBody(body)
                .SetHeader(header)
                .SetProductName("Certification Authority")
                .SetProductVersion("7.06")
                .Build();

                // There is no payload to return: PreParse is the only check on the answer and the
                // string is then discarded, so the method completes normally only if PreParse
                // accepts it.
                XMLUtils.PreParse(await SendOnCaAsync(commRequestObject, HeaderObject.CASubTypes.cancelreq, true));
            }
            catch(Exception ex)
            {
                this._log.LogError(ex, "CancelReqAsync FAILED!!!");
                throw;
            }
        }

        /// <summary>
        /// Sends a request for getting the certificate and returns an answer.
        /// </summary>
        /// <param name="body"></param>
        /// <returns></returns>
        public async Task<GetCert.GetCertRespBody> GetCertificateAsync(GetCert.GetCertReqBody body)
        {
            try
            {
                this._log.LogInformation("GetCertificateAsync...");

                CheckServerUrl();
                CheckOperatorSignerAndRaCode();

                this._log.LogInformation("Creating communication xml file");
                HeaderObject header = new HeaderBuilder()
                .SetClient(_clientName)
                .SetSubtype(HeaderObject.CASubTypes.getcert)
                .SetType("1", "racom")
                .SetAnswerFormat(AnswerLanguage == AnswerFormatLanguages.en ? "en" : "cs")
                .Build();


                // The caller's body is sent unchanged. Its ReqID, CertSN and KeyDigest are reused
                // below as the cache key.
                Request<HeaderObject, GetCert.GetCertReqBody> commRequestObject = new RequestBuilder<HeaderObject, GetCert.GetCertReqBody>()
                .SetBody(body)
                .SetHeader(header)
                .SetProductName("Certification Authority")
                .SetProductVersion("9.0")
                .Build();

                // Deserialized before any cache work so that the request state can be inspected.
                var respObject = XMLUtils.DeserializeXml<GetCert.GetCertRespBody>(await SendOnCaAsync(commRequestObject, HeaderObject.CASubTypes.getcert, true));
                // This method only evicts and never adds to _getCertCache. An inprocess answer, or
                // any state other than the two final ones, leaves a cached entry in place.
                if(_getCertCache is not null)
                {
                    // Check if state is OK/FINAL, if yes, we should remove it from cache as we don't want to return the cached item if there will be other calls in future
                    if(respObject?.ReqInfo?.State == GETCERT_STATE_CERTISSUED || respObject?.ReqInfo?.State == GETCERT_STATE_REJECTED)
                    {
                        try
                        {
                            // The key is the server URL plus the body's ReqID, CertSN and
                            // KeyDigest; with a null body all three are passed as null. For
                            // example, a certissued answer removes the entry stored under the same
                            // URL and the same three values that this request carried.
                            await _getCertCache.TryRemoveFromCacheAsync(this.ServerUrl, body?.ReqID, body?.CertSN, body?.KeyDigest);
                        }
                        catch(Exception exDel)
                        {
                            // A failed eviction is only a warning: the answer already received is
                            // still returned to the caller.
                            this._log.LogWarning(exDel, "Error while deleting item from cache!!!!");
                        }
                    }
                }

                // Returned whatever its state, including rejected, so callers must read
                // ReqInfo.State to tell the outcomes apart.
                return respObject;
            }
            catch(Exception ex)
            {
                this._log.LogError(ex, "GetCertificateAsync FAILED!!!");
                throw;
            }
        }

        /// <summary>
        /// Sends a request for getting the certificate for card
        /// </summary>
        /// <param name="body"></param>
        /// <returns></returns>
        public async Task<GetCert4Card.GetCert4CardResp> GetCert4CardAsync(GetCert4Card.GetCert4CardReq body)
        {
            try
            {
                this._log.LogInformation("GetCert4CardAsync...");

                // Only the server URL is checked; this query needs no operator, signer or RA code.
                CheckServerUrl();

                this._log.LogInformation("Creating communication xml file");
                // A minimal header: only the type is set, with no client name, subtype or answer
                // format, unlike the racom requests.
                HeaderObject header = new HeaderBuilder()
                .SetType("1", "getcert4card")
                .Build();

                Request<HeaderObject, GetCert4Card.GetCert4CardReq> commRequestObject = new RequestBuilder<HeaderObject, CA.GetCert4Card.GetCert4CardReq>()
                .SetBody(body)
                .SetHeader(header)
                .SetProductName("Certification Authority")
                .SetProductVersion("9.0")
                .Build();

                // Sent with SendClearXmlOnCa instead of SendOnCaAsync. The answer is deserialized
                // without a PreParse call and without any caching.
                return XMLUtils.DeserializeXml<GetCert4Card.GetCert4CardResp>(await SendClearXmlOnCa(commRequestObject, HeaderObject.CASubTypes.getcert4card));
            }
            catch(Exception ex)
            {
                this._log.LogError(ex, "GetCert4CardAsync FAILED!!!");
                throw;
            }
        }

        /// <summary>
        /// Sends a request to create a new request ID.
        /// </summary>
        /// <returns></returns>
        public async Task<GetReqId.GetReqIdResp> GetReqIdAsync()
        {
            try
            {
                this._log.LogInformation("GetReqIdAsync...");
                CheckServerUrl();
                CheckOperatorSignerAndRaCode();

                this._log.LogInformation("Creating communication xml file");
                HeaderObject header = new HeaderBuilder()
                .SetAnswerFormat(AnswerLanguage == AnswerFormatLanguages.en ? "en" : "cs")
                .SetClient(_clientName)
                .SetSubtype(HeaderObject.CASubTypes.getreqid)
                .SetType("1", "racom")
                .Build();

                // No input is needed, so an empty body is sent.
                Xml.EmptyBody body = new EmptyBodyBuilder().Build();

                Request<HeaderObject, Xml.EmptyBody> commRequestObject = new RequestBuilder<HeaderObject, Xml.EmptyBody>()
                .SetBody(body)
                .SetHeader(header)
                .SetProductName("Certification Authority")
                .SetProductVersion("7.06")
                .Build();

                // The base class's _getReqIdCache is not read or written in this method; every
                // call goes to the CA.
                return XMLUtils.DeserializeXml<GetReqId.GetReqIdResp>(await SendOnCaAsync(commRequestObject, HeaderObject.CASubTypes.getreqid, true));
            }
            catch(Exception ex)
            {
                this._log.LogError(ex, "GetReqIdAsync FAILED!!!");
                throw;
            }
        }

        /// <summary>
        /// Sends a request for reqfile operation on CA
        /// </summary>
        /// <param name="fileReqID"></param>
        /// <returns></returns>
        public async Task<GetSaveReq.GetSaveReqResp> GetSaveReqAsync(string fileReqID)
        {
            try
            {
                this._log.LogInformation("GetSaveReqAsync...");
                CheckServerUrl();
                CheckOperatorSignerAndRaCode();

                this._log.LogInformation("Creating communication xml file");
                HeaderObject header = new HeaderBuilder()
                .SetAnswerFormat(AnswerLanguage == AnswerFormatLanguages.en ? "en" : "cs")
                .SetClient(_clientName)
                .SetSubtype(HeaderObject.CASubTypes.getsavereq)
                .SetType("1", "racom")
                .Build();

                // fileReqID is not checked here before it is placed in the body.
                GetSaveReq.GetSaveReqReq body = new GetSaveReqReqBuilder().SetReqFileID(fileReqID).Build();

                Request<HeaderObject, GetSaveReq.GetSaveReqReq> commRequestObject = new RequestBuilder<HeaderObject, GetSaveReq.GetSaveReqReq>()
                .SetBody(body)
                .SetHeader(header)
                .SetProductName("Certification Authority")
                .SetProductVersion("7.8")
                .Build();

                return XMLUtils.DeserializeXml<GetSaveReq.GetSaveReqResp>(await SendOnCaAsync(commRequestObject, HeaderObject.CASubTypes.getsavereq, true));
            }
            catch(Exception ex)
            {
                this._log.LogError(ex, "GetSaveReqAsync FAILED!!!");
                throw;
            }
        }

        /// <summary>
        /// Sends a signed request to the CA for processing.
        /// </summary>
        /// <param name="body"></param>
        /// <returns></returns>
        public async Task PutReqAsync(PutReq.PutReqReq body)
        {
            try
            {
                this._log.LogInformation("PutReqAsync...");
                CheckServerUrl();
                CheckOperatorSignerAndRaCode();

                this._log.LogInformation("Creating communication xml");
                // Type version "3" here, while every other racom request in this class uses "1".
                HeaderObject header = new HeaderBuilder()
                .SetAnswerFormat(AnswerLanguage == AnswerFormatLanguages.en ? "en" : "cs")
                .SetClient(_clientName)
                .SetSubtype(HeaderObject.CASubTypes.putreq)
                .SetType("3", "racom")
                .Build();

                Request<HeaderObject, PutReq.PutReqReq> commRequestObject = new RequestBuilder<HeaderObject, PutReq.PutReqReq>()
                .SetBody(body)
                .SetHeader(header)
                .SetProductName("Certification Authority")
                .SetProductVersion("9.20.0")
                .Build();

                // As in CancelReqAsync, success means only that PreParse accepted the answer;
                // nothing is returned.
                XMLUtils.PreParse(await SendOnCaAsync(commRequestObject, HeaderObject.CASubTypes.putreq, true));
            }
            catch(Exception ex)
            {
                this._log.LogError(ex, "PutReqAsync FAILED!!!");
                throw;
            }
        }

        /// <summary>
        /// Sends a signed request to the CA for renewal
        /// </summary>
        /// <param name="body"></param>
        /// <returns></returns>
        public async Task PutRenReqAsync(PutRenReq.PutRenReqReq body)
        {
            try
            {
                this._log.LogInformation("PutRenReqAsync...");
                CheckServerUrl();
                CheckOperatorSignerAndRaCode();

                this._log.LogInformation("Creating communication xml");
                HeaderObject header = new HeaderBuilder()
                .SetAnswerFormat(AnswerLanguage == AnswerFormatLanguages.en ? "en" : "cs")
                .SetClient(_clientName)
                .SetSubtype(HeaderObject.CASubTypes.putrenreq)
                .SetType("1","racom")
                .Build();

                Request<HeaderObject, PutRenReq.PutRenReqReq> commRequestObject = new RequestBuilder<HeaderObject, PutRenReq.PutRenReqReq>()
                .SetBody(body)
                .SetHeader(header)
                .SetProductName("Certification Authority")
                .SetProductVersion("9.17.0")
                .Build();

                // Same pattern: the answer is pre-parsed and discarded.
                XMLUtils.PreParse(await SendOnCaAsync(commRequestObject, HeaderObject.CASubTypes.putrenreq, true));
            }
            catch(Exception ex)
            {
                this._log.LogError(ex, "PutRenReqAsync FAILED!!!");
                throw;
            }
        }

        /// <summary>
        /// Sends a signed request to revoke the certificates.
        /// Request can contain one or more certificates for revoking.
        /// </summary>
        /// <param name="body"></param>
        /// <returns></returns>
        public async Task RevokeCertAsync(RevokeCert.RevokeCertReq body)
        {
            try
            {
                this._log.LogInformation("RevokeCertAsync...");
                CheckServerUrl();
                CheckOperatorSignerAndRaCode();

                this._log.LogInformation("Creating communication xml");
                HeaderObject header = new HeaderBuilder()
                .SetAnswerFormat(AnswerLanguage == AnswerFormatLanguages.en ? "en" : "cs")
                .SetClient(_clientName)
                .SetSubtype(HeaderObject.CASubTypes.revokecert)
                .SetType("1", "racom")
                .Build();

                // One request may list several certificates. The single answer is only pre-parsed,
                // so no per-certificate result comes back from this method.
                Request<HeaderObject, RevokeCert.RevokeCertReq> commRequestObject = new RequestBuilder<HeaderObject, RevokeCert.RevokeCertReq>()
                .SetBody(body)
                .SetHeader(header)
                .SetProductName("Certification Authority")
                .SetProductVersion("9.19.01")
                .Build();

                XMLUtils.PreParse(await SendOnCaAsync(commRequestObject, HeaderObject.CASubTypes.revokecert, true));
            }
            catch(Exception ex)
            {
                this._log.LogError(ex, "RevokeCertAsync FAILED!!!");
                throw;
            }
        }

        /// <summary>
        /// Sends message to test the connection to another CA
        /// </summary>
        /// <param name="body"></param>
        /// <returns></returns>
        public async Task<TestCon.TestConResp> TestConAsync(TestCon.TestConReq body)
        {
            try
            {
                this._log.LogInformation("TestConAsync...");
                // Needs only the server URL, so it can run before operator, signer and RA code are
                // configured.
                CheckServerUrl();

                this._log.LogInformation("Creating xml communication file");
                HeaderObject header = new HeaderBuilder()
                .SetAnswerFormat(AnswerLanguage == AnswerFormatLanguages.en ? "en" : "cs")
                .SetClient(_clientName)
                .SetSubtype(HeaderObject.CASubTypes.testcon)
                .SetType("1", "racom")
                .Build();

                Request<HeaderObject, TestCon.TestConReq> commRequestObject = new RequestBuilder<HeaderObject, TestCon.TestConReq>()
                .SetBody(body)
                .SetHeader(header)
                .SetProductName("Certification Authority")
                .SetProductVersion("7.06")
                .Build();

                // Passes false as the last argument, like the provider-certificate download, and
                // deserializes the answer without a PreParse call.
                return XMLUtils.DeserializeXml<TestCon.TestConResp>(await SendOnCaAsync(commRequestObject, HeaderObject.CASubTypes.testcon, false));
            }
            catch(Exception ex)
            {
                this._log.LogError(ex, "TestConAsync FAILED!!!");
                throw;
            }
        }

        /// <summary>
        /// Gets client user certificates by VS (exact name needed)
        /// </summary>
        /// <param name="body"></param>
        /// <returns></returns>
        public async Task<GetUserCerts.GetUserCertsResp> GetUserCertsAsync(GetUserCerts.GetUserCertsReq body)
        {
            try
            {
                this._log.LogInformation("GetUserCertsAsync...");
                CheckServerUrl();
                // Like the other lookups that identify an operator, this call requires the
                // operator, signer and RA-code settings.
                CheckOperatorSignerAndRaCode();

                this._log.LogInformation("Creating xml communication file");
                HeaderObject header = new HeaderBuilder()
                .SetAnswerFormat(AnswerLanguage == AnswerFormatLanguages.en ? "en" : "cs")
                .SetClient(_clientName)
                .SetSubtype(HeaderObject.CASubTypes.getusercerts)
                .SetType("1", "racom")
                .Build();

                Request<HeaderObject, GetUserCerts.GetUserCertsReq> commRequestObject = new RequestBuilder<HeaderObject, GetUserCerts.GetUserCertsReq>()
                .SetBody(body)
                .SetHeader(header)
                .SetProductName("Certification Authority")
                .SetProductVersion("9.20.0")
                .Build();

                // The body is neither altered nor checked here before sending; the answer is
                // deserialized directly.
                return XMLUtils.DeserializeXml<GetUserCerts.GetUserCertsResp>(await SendOnCaAsync(commRequestObject, HeaderObject.CASubTypes.getusercerts, true));
            }
            catch(Exception ex)
            {
                this._log.LogError(ex, "GetUserCertsAsync FAILED!!!");
                throw;
            }
        }
    }
}
