/*
 * Exposes the DORRAVIA RA communication calls as async methods on a partial connector that builds
 * on BaseConnector. Most calls follow one path. They check the required settings, build a header
 * with type, subtype, client name and answer language, wrap the body with RequestBuilder under a
 * product name and version, send it, and deserialize the XML answer into a response type. Some
 * calls send through SendWithCacheCallbacks and pass read and store callbacks over the shared
 * _pkcs7FileCache, so a signed request saved under a key can be reused.
 * ClearCachedSignedRequestsAsync empties that cache together with the base class's own. Each
 * method with a try block logs its failure through _log and rethrows it unchanged.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using RAConnection.Common;
using RAConnection.Common.Builders;
using System;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Text;
using static RAConnection.XMLUtils;
using RAConnection.DORRAVIA.GetQSCD;
using RAConnection.DORRAVIA.PutSaleHardware;
using RAConnection.DORRAVIA.GetConsignmentStock;
using RAConnection.DORRAVIA.GetProofOfPayment;
using RAConnection.DORRAVIA.GetProtocol;
using RAConnection.DORRAVIA.GetCertHolderData;
using RAConnection.XML.CA;
using RAConnection.DORRAVIA.GetDataForRa;
using RAConnection.DORRAVIA;
using RAConnection.DORRAVIA.BelongsCertificateOperator;
using RAConnection.DORRAVIA.GetMandateConfiguration;
using RAConnection.Abstraction;
using RAConnection.DORRAVIA.GetRaOperatorInfo;
using System.Reflection;
using RAConnection.Abstraction.Cache;
using RAConnection.DORRAVIA.GetDocument;
using static RAConnection.DORRAVIA.GetDocument.Ext;
using RAConnection.Exceptions;
using RAConnection.DORRAVIA.EPaper;
using RAConnection.DORRAVIA.GetPayParents;

namespace RAConnection
{
    public partial class DorraviaConnector : BaseConnector, IDorraviaConnector
    {
        /// <summary>
        /// Typed view of the logger held by the base class; it is set in the first constructor by
        /// casting, not by a separate CreateLogger call.
        /// </summary>
        private readonly ILogger<DorraviaConnector> _log;
        /// <summary>
        /// Store of signed request bytes, read and written only through the cache callbacks in
        /// GetProofOfPaymentAsync, CreateEPaperTransactionAsync, CheckEPaperTransactionStateAsync
        /// and GetRaOperatorInfoAsync. It is never null, because both constructors fall back to
        /// NullPkcs7FileCache.Shared.
        /// </summary>
        private readonly IPkcs7Cache _pkcs7FileCache;

        /// <summary>
        /// Without a cache every signed request is signed anew.
        /// </summary>
        public DorraviaConnector(ILoggerFactory loggerFactory, string clientName, HttpClient httpClient)
            : base((loggerFactory ?? NullLoggerFactory.Instance).CreateLogger<DorraviaConnector>(), httpClient, "DORRAVIA", clientName)
        {
            // The cast holds because the base constructor was given a logger made by
            // CreateLogger<DorraviaConnector>(), from the NullLoggerFactory when loggerFactory is
            // null.
            _log = (ILogger<DorraviaConnector>)_logger;
            // Default cache for callers that supply none; the second constructor overwrites this
            // after chaining here.
            _pkcs7FileCache = NullPkcs7FileCache.Shared;
        }

        /// <summary>
        /// Runs the first constructor for logging, HTTP client and base setup, then replaces the
        /// default cache with the one supplied.
        /// </summary>
        public DorraviaConnector(ILoggerFactory loggerFactory, string clientName, HttpClient httpClient, IPkcs7Cache pkcs7FileCache) : this(loggerFactory, clientName, httpClient)
        {
            // A null cache argument leaves the connector on the shared null cache instead of
            // failing.
            _pkcs7FileCache = pkcs7FileCache ?? NullPkcs7FileCache.Shared;
            // Empties the supplied cache at construction, so entries stored before this connector
            // existed are not reused by its calls.
            _pkcs7FileCache.ClearAll();
        }


        /// <summary>
        /// Clears the base class's cached signed requests first, then the PKCS#7 cache. Without the
        /// second step, cached bytes from _pkcs7FileCache would outlive a base-level clear.
        /// </summary>
        protected override async Task ClearCachedSignedRequestsAsync()
        {
            await base.ClearCachedSignedRequestsAsync();
            _pkcs7FileCache.ClearAll();
        }

        #region "Public API Methods"

        /// <summary>
        /// Sends the given BelongsCertOperatorReq under subtype BelongsCertificateOperator with
        /// product version 5.13. Nothing is returned; success means the answer passed PreParse
        /// without an exception.
        /// </summary>
        public async Task BelongCertificateOperatorAsync(BelongsCertOperatorReq body)
        {
            // The catch logs and rethrows with throw;, so callers see the original exception and
            // stack trace.
            try
            {
                _log.LogInformation("BelongCertificateOperatorAsync...");

                // Check for neccessary values
                CheckServerUrl();
                // Runs after the URL check, so with both missing the URL failure is the one
                // raised.
                CheckOperatorSignerAndRaCode();

                _log.LogInformation("Creating communication xml file");
                // Same header shape as the other signed calls here: type value "1" under
                // DorraviaRaCom, subtype set per call.
                var header = new HeaderBuilder()
                    .SetAnswerFormat(AnswerLanguage.ToString())
                    .SetClient(ClientName)
                    .SetSubtype(DorraviaSubTypes.BelongsCertificateOperator)
                    .SetType("1", "DorraviaRaCom")
                    .Build();
                // V5.13
                var request = new RequestBuilder<HeaderObject, BelongsCertOperatorReq>()
                    .SetBody(body)
                    .SetHeader(header)
                    .SetProductName("Billing Certification Authority")
                    .SetProductVersion("5.13")
                    .Build();
                // The subtype is given both in the header and to SendOnDorraviaAsync; the true
                // flag is passed by every SendOnDorraviaAsync call here except
                // TestConnectionAsync.
                var response = await SendOnDorraviaAsync(request, DorraviaSubTypes.BelongsCertificateOperator, true);

                // The answer carries no data to return; it is only parsed so that an error answer
                // turns into an exception.
                XMLUtils.PreParse(response);
            }
            catch (Exception e)
            {
                // The log message names the method; the exception itself goes to the logger as the
                // first argument.
                _log.LogError(e, "BelongCertificateOperatorAsync FAILED!!!");
                throw;
            }
        }

        /// <summary>
        /// Sends an empty body under subtype ControlOperator with product version 4.02 and returns
        /// nothing.
        /// </summary>
        public async Task ControlOperatorAsync()
        {
            // Unlike most calls here, the operator, signer and RA code check runs before the URL
            // check, so a missing operator is reported even when the URL is also unset.
            try
            {
                _log.LogInformation("ControlOperatorAsync()...");

                // Check for neccessary values
                CheckOperatorSignerAndRaCode();

                // Check if URL is set
                CheckServerUrl();

                var header = new HeaderBuilder()
                    .SetAnswerFormat(AnswerLanguage.ToString())
                    .SetClient(ClientName)
                    .SetSubtype(DorraviaSubTypes.ControlOperator)
                    .SetType("1", "DorraviaRaCom")
                    .Build();
                // EmptyBodyBuilder supplies the body for calls that send no parameters.
                var body = EmptyBodyBuilder.Build();
                var request = new RequestBuilder<HeaderObject, EmptyBody>()
                    .SetBody(body)
                    .SetHeader(header)
                    .SetProductName("Billing Certification Authority")
                    .SetProductVersion("4.02")
                    .Build();
                // Sending the file
                var response = await SendOnDorraviaAsync(request, DorraviaSubTypes.ControlOperator, true);

                // As in BelongCertificateOperatorAsync, parsing only surfaces an error answer.
                XMLUtils.PreParse(response);
            }
            catch (Exception e)
            {
                _log.LogError(e, "ControlOperatorAsync FAILED!!!");
                throw;
            }
        }

        /// <summary>
        /// Checks only the server URL, with no operator, signer or RA code check. This lets the
        /// connection be tested before those values are set.
        /// </summary>
        public async Task TestConnectionAsync()
        {
            try
            {
                // Logged before the URL check, so a missing URL still leaves a start entry in the
                // log.
                _log.LogInformation("TestConnectionAsync()...");

                // Check if URL is set
                CheckServerUrl();

                // Header for subtype TestConnection with type value "1"; the product version is
                // 4.00, the lowest used in this class.
                var header = new HeaderBuilder()
                    .SetAnswerFormat(AnswerLanguage.ToString())
                    .SetClient(ClientName)
                    .SetSubtype(DorraviaSubTypes.TestConnection)
                    .SetType("1", "DorraviaRaCom")
                    .Build();
                // Empty body, as for the other parameterless calls.
                var body = EmptyBodyBuilder.Build();
                var request = new RequestBuilder<HeaderObject, EmptyBody>()
                    .SetBody(body)
                    .SetHeader(header)
                    .SetProductName("Billing Certification Authority")
                    .SetProductVersion("4.00")
                    .Build();
                // Sending the file
                var response = await SendOnDorraviaAsync(request, DorraviaSubTypes.TestConnection, false);
                // The answer carries no data; parsing it turns an error answer into an exception.
                XMLUtils.PreParse(response);
            }
            catch (Exception e)
            {
                // Any failure, from the URL check to the parsed error answer, is logged here and
                // rethrown.
                _log.LogError(e, "TestConnectionAsync FAILED!!!");
                throw;
            }
        }

        /// <summary>
        /// Sends GetPayParentsReq under subtype GetPayParents and returns the deserialized
        /// GetPayParentsResp.
        /// </summary>
        public async Task<GetPayParentsResp> GetPayParentsAsync(GetPayParentsReq body)
        {

            // The URL check runs before the operator, signer and RA code check here.
            try
            {
                _log.LogInformation("GetPayParentsAsync ...");

                // Check if URL is set
                CheckServerUrl();

                // Check for neccessary values
                CheckOperatorSignerAndRaCode();

                _log.LogInformation("Creating communication xml");
                // This call sets type value "9" rather than "1" in the header.
                var header = new HeaderBuilder()
                    .SetAnswerFormat(AnswerLanguage.ToString())
                    .SetClient(ClientName)
                    .SetSubtype(DorraviaSubTypes.GetPayParents)
                    .SetType("9", "DorraviaRaCom")
                    .Build();
                // Product version 5.11 goes with this request.
                var request = new RequestBuilder<HeaderObject, GetPayParentsReq>()
                    .SetBody(body)
                    .SetHeader(header)
                    .SetProductName("Billing Certification Authority")
                    .SetProductVersion("5.11")
                    .Build();
                // Sending the file
                var response = await SendOnDorraviaAsync(request, DorraviaSubTypes.GetPayParents, true);
                // DeserializeXml comes in through the static using of XMLUtils; no separate
                // PreParse runs before it here.
                return DeserializeXml<GetPayParentsResp>(response);
            }
            catch (Exception e)
            {
                _log.LogError(e, "GetPayParentsAsync FAILED!!!");
                throw;
            }
        }

        /// <summary>
        /// Sends an empty body under subtype GetQSCD with product version 5.06 and returns
        /// GetQscdResp.
        /// </summary>
        public async Task<GetQscdResp> GetQscdAsync()
        {
            try
            {
                _log.LogInformation("GetQscdAsync...");

                // Check for neccessary values
                CheckServerUrl();
                // Required in addition to the URL before the request is built.
                CheckOperatorSignerAndRaCode();

                _log.LogInformation("Creating xml communication file");
                // The body is built before the header here; the order has no effect on the
                // request.
                var body = EmptyBodyBuilder.Build();
                var header = new HeaderBuilder()
                    .SetAnswerFormat(AnswerLanguage.ToString())
                    .SetClient(ClientName)
                    .SetSubtype(DorraviaSubTypes.GetQSCD)
                    .SetType("1", "DorraviaRaCom")
                    .Build();
                // Empty body typed as EmptyBody in the builder's generic arguments.
                var request = new RequestBuilder<HeaderObject, EmptyBody>()
                    .SetBody(body)
                    .SetHeader(header)
                    .SetProductName("Billing Certification Authority")
                    .SetProductVersion("5.06")
                    .Build();
                // Sending the file
                var response = await SendOnDorraviaAsync(request, DorraviaSubTypes.GetQSCD, true);

                // Returning result xml file if response is not null
                return DeserializeXml<GetQscdResp>(response);
            }
            catch (Exception e)
            {
                // Logged and rethrown like the other calls.
                _log.LogError(e, "GetQscdAsync FAILED!!!");
                throw;
            }
        }

        /// <summary>
        /// Sends the pkcs10 text to the server at url, not the configured ServerUrl, and returns
        /// only the QscdObject from the answer.
        /// </summary>
        public async Task<QscdObject> GetQscdIdAsync(string pkcs10, string url)
        {
            // Saved before the try so the finally block can always put it back.
            var oldUrl = ServerUrl;
            try
            {
                // Logged before ServerUrl is swapped.
                _log.LogInformation("GetQscdIdAsync...");

                // ServerUrl is instance state, so it holds url for the whole call, including while
                // the send is awaited, until the finally block runs.
                ServerUrl = url;

                // Check for neccessary values
                CheckServerUrl();

                // No operator, signer or RA code values enter this request.
                _log.LogInformation("Creating xml communication file");
                // The PKCS#10 string is placed as given in the Request field; it is not checked
                // here.
                var body = new GetQscdIdReq { Request = pkcs10 };

                // Header fields are set directly: answer language, client name, and type value
                // "GetQscdId" version "1".
                var header = new HeaderObject
                {
                    AnswerFormat = new HeaderAnswerFormat { Language = AnswerLanguage.ToString() },
                    Client = ClientName,
                    Type = new HeaderObjectType { Value = "GetQscdId", Version = "1" }
                };
                // The header is built directly, with Type "GetQscdId" and no subtype. There is no
                // operator, signer or RA code check, and the request goes through
                // SendClearXmlOnDorravia rather than SendOnDorraviaAsync.
                var request = new RequestBuilder<HeaderObject, GetQscdIdReq>()
                    .SetBody(body)
                    .SetHeader(header)
                    .SetProductName("Billing Certification Authority")
                    .SetProductVersion("5.06")
                    .Build();
                // Sending the file
                var response = await SendClearXmlOnDorravia(request, DorraviaSubTypes.GetQscdId);

                // Returns only the QscdObject from the deserialized GetQscdIdResp.
                return DeserializeXml<GetQscdIdResp>(response).QscdObject;
            }
            catch (Exception e)
            {
                // Logged and rethrown; the finally block still restores ServerUrl afterwards.
                _log.LogError(e, "GetQscdIdAsync FAILED!!!");
                throw;
            }
            finally
            {
                // Restores the configured URL whether the call succeeded or threw, so later calls
                // go to the usual server.
                ServerUrl = oldUrl;
            }
        }

        /// <summary>
        /// Sends GetCertHolderReq under subtype GetCertHolderData with product version 5.14 and
        /// returns GetCertHolderResp.
        /// </summary>
        public async Task<GetCertHolderResp> GetCertHolderAsync(GetCertHolderReq body)
        {
            try
            {
                // Logged before either check runs.
                _log.LogInformation("GetCertHolderAsync...");

                // Check for neccessary values (if needed)
                CheckServerUrl();
                // Runs after the URL check, so the URL failure wins when both are missing.
                CheckOperatorSignerAndRaCode();

                // Logged before the header and request are assembled.
                _log.LogInformation("Creating request xml");
                // Type value "1" with subtype GetCertHolderData.
                var header = new HeaderBuilder()
                    .SetAnswerFormat(AnswerLanguage.ToString())
                    .SetClient(ClientName)
                    .SetSubtype(DorraviaSubTypes.GetCertHolderData)
                    .SetType("1", "DorraviaRaCom")
                    .Build();
                // Request typed on GetCertHolderReq, with the body passed through as given.
                var request = new RequestBuilder<HeaderObject, GetCertHolderReq>()
                    .SetBody(body)
                    .SetHeader(header)
                    .SetProductName("Billing Certification Authority")
                    .SetProductVersion("5.14")
                    .Build();
                // Sending the file
                var response = await SendOnDorraviaAsync(request, DorraviaSubTypes.GetCertHolderData, true);

                // Deserialized straight from the answer text.
                return DeserializeXml<GetCertHolderResp>(response);
            }
            catch (Exception e)
            {
                // Logged and rethrown.
                _log.LogError(e, "GetCertHolderAsync FAILED!!!");
                throw;
            }
        }

        /// <summary>
        /// Sends GetProtocolReq under subtype GetProtocol with product version 5.00 and returns
        /// GetProtocolResp.
        /// </summary>
        public async Task<GetProtocolResp> GetProtocolAsync(GetProtocolReq body)
        {
            try
            {
                // Logged before the checks.
                _log.LogInformation("GetProtocolAsync...");

                // Check for neccessary values
                CheckServerUrl();
                // Required values are checked after the URL.
                CheckOperatorSignerAndRaCode();

                // Logged before the header is built.
                _log.LogInformation("Creating request xml");
                //V5.00
                var header = new HeaderBuilder()
                    .SetAnswerFormat(AnswerLanguage.ToString())
                    .SetClient(ClientName)
                    .SetSubtype(DorraviaSubTypes.GetProtocol)
                    .SetType("1", "DorraviaRaCom")
                    .Build();
                //V5.00
                var request = new RequestBuilder<HeaderObject, GetProtocolReq>()
                    .SetBody(body)
                    .SetHeader(header)
                    .SetProductName("Billing Certification Authority")
                    .SetProductVersion("5.00")
                    .Build();
                // Sending the file
                var response = await SendOnDorraviaAsync(request, DorraviaSubTypes.GetProtocol, true);

                // Deserialized straight from the answer text.
                return DeserializeXml<GetProtocolResp>(response);
            }
            catch (Exception e)
            {
                // Logged and rethrown.
                _log.LogError(e, "GetProtocolAsync FAILED");
                throw;
            }
        }

        /// <summary>
        /// Sends an empty body under subtype GetConsignmentStock with product version 5.07. Only
        /// the URL is checked before sending.
        /// </summary>
        public async Task<GetConsignmentStockResp> GetConsignmentStockAsync()
        {
            try
            {
                // Logged before the URL check.
                _log.LogInformation("GetConsignmentStockAsync()...");

                // Check if URL is set
                CheckServerUrl();

                // Type value "1" with subtype GetConsignmentStock.
                var header = new HeaderBuilder()
                    .SetAnswerFormat(AnswerLanguage.ToString())
                    .SetClient(ClientName)
                    .SetSubtype(DorraviaSubTypes.GetConsignmentStock)
                    .SetType("1", "DorraviaRaCom")
                    .Build();
                // Empty body for a parameterless call.
                var body = EmptyBodyBuilder.Build();
                // Product version 5.07, the same as PutSaleHardwareAsync.
                var request = new RequestBuilder<HeaderObject, EmptyBody>()
                    .SetBody(body)
                    .SetHeader(header)
                    .SetProductName("Billing Certification Authority")
                    .SetProductVersion("5.07")
                    .Build();
                // Sending the file
                var response = await SendOnDorraviaAsync(request, DorraviaSubTypes.GetConsignmentStock, true);

                // Returning result xml file if response is not null
                return DeserializeXml<GetConsignmentStockResp>(response);
            }
            catch (Exception e)
            {
                // Logged and rethrown.
                _log.LogError(e, "GetConsignmentStockAsync FAILED!!!");
                throw;
            }
        }

        /// <summary>
        /// Sends PutSaleHardwareReq under subtype PutSaleHardware and returns PutSaleHardwareResp;
        /// only the URL is checked first.
        /// </summary>
        public async Task<PutSaleHardwareResp> PutSaleHardwareAsync(PutSaleHardwareReq body)
        {
            try
            {
                // Logged before the URL check.
                _log.LogInformation("PutSaleHardwareAsync()...");

                // Check if URL is set
                CheckServerUrl();

                // This call sets type value "8" in the header.
                var header = new HeaderBuilder()
                    .SetAnswerFormat(AnswerLanguage.ToString())
                    .SetClient(ClientName)
                    .SetSubtype(DorraviaSubTypes.PutSaleHardware)
                    .SetType("8", "DorraviaRaCom")
                    .Build();
                // Product version 5.07 with the caller's body.
                var request = new RequestBuilder<HeaderObject, PutSaleHardwareReq>()
                    .SetBody(body)
                    .SetHeader(header)
                    .SetProductName("Billing Certification Authority")
                    .SetProductVersion("5.07")
                    .Build();
                // Sending the file
                var response = await SendOnDorraviaAsync(request, DorraviaSubTypes.PutSaleHardware, true);

                // Returning result xml file if response is not null
                var result = DeserializeXml<PutSaleHardwareResp>(response);
                // The result is returned as deserialized, without further checks.
                return result;
            }
            catch (Exception e)
            {
                // Logged and rethrown.
                _log.LogError(e, "PutSaleHardwareAsync FAILED!!!");
                throw;
            }
        }

        /// <summary>
        /// Sends GetHardwareProofOfPaymentObject under subtype GetHardwareProofOfPayment with
        /// product version 5.12; only the URL is checked.
        /// </summary>
        public async Task<GetHardwareProofOfPaymentResp> GetHardwareProofOfPaymentAsync(
           GetHardwareProofOfPaymentObject body)
        {
            // The try covers the URL check, so a missing URL is also logged here.
            try
            {
                // Logged before the URL check.
                _log.LogInformation("GetHardwareProofOfPaymentAsync()...");

                // Check if URL is set			
                CheckServerUrl();

                // Type value "2", the same as GetProofOfPaymentAsync.
                var header = new HeaderBuilder()
                    .SetAnswerFormat(AnswerLanguage.ToString())
                    .SetClient(ClientName)
                    .SetSubtype(DorraviaSubTypes.GetHardwareProofOfPayment)
                    .SetType("2", "DorraviaRaCom")
                    .Build();
                // Request typed on the caller's GetHardwareProofOfPaymentObject.
                var request = new RequestBuilder<HeaderObject, GetHardwareProofOfPaymentObject>()
                    .SetBody(body)
                    .SetHeader(header)
                    .SetProductName("Billing Certification Authority")
                    .SetProductVersion("5.12")
                    .Build();
                // Sending the file
                var response = await SendOnDorraviaAsync(request, DorraviaSubTypes.GetHardwareProofOfPayment, true);

                // Returning result xml file if response is not null
                return DeserializeXml<GetHardwareProofOfPaymentResp>(response);
            }
            catch (Exception e)
            {
                // Logged and rethrown.
                _log.LogError(e, "GetHardwareProofOfPaymentAsync FAILED!!!");
                throw;
            }
        }


        /// <summary>
        /// Sends GetProofOfPaymentReq under subtype GetProofOfPayment. Unlike the hardware variant,
        /// it goes through SendWithCacheCallbacks with a key built from the request fields.
        /// </summary>
        public async Task<GetProofOfPaymentResp> GetProofOfPaymentAsync(GetProofOfPaymentReq body)
        {
            // Only the URL is checked before building the request.
            try
            {
                // The log text omits the Async suffix of the method name.
                _log.LogInformation("GetProofOfPayment()...");

                // Check if URL is set
                CheckServerUrl();

                // Type value "2" with subtype GetProofOfPayment.
                var header = new HeaderBuilder()
                    .SetAnswerFormat(AnswerLanguage.ToString())
                    .SetClient(ClientName)
                    .SetSubtype(DorraviaSubTypes.GetProofOfPayment)
                    .SetType("2", "DorraviaRaCom")
                    .Build();
                // Product version 5.12, matching the hardware variant.
                var request = new RequestBuilder<HeaderObject, GetProofOfPaymentReq>()
                    .SetBody(body)
                    .SetHeader(header)
                    .SetProductName("Billing Certification Authority")
                    .SetProductVersion("5.12")
                    .Build();

                // The key joins four fields with underscores, and a null field adds nothing. For
                // example, RequestId "123", RequestDb "Q", Akid null and serial null give
                // "GetProofOfPaymentAsync_123_Q__". Requests with equal field values therefore
                // share one cache entry.
                var cacheKey = "GetProofOfPaymentAsync_" + body.RequestId + "_" + body.RequestDb 
                    + "_" + body.Akid + "_" + body.CertificateSerialNumber;

                // The read callback returns only Item2 of the cache result; the store callback
                // saves the given bytes under the same key.
                var responseBytes = await SendWithCacheCallbacks(request, true,
                    async () => { return (await _pkcs7FileCache.TryGetAsync(cacheKey)).Item2; },
                    async (byte[] data) => { await _pkcs7FileCache.AddAsync(cacheKey, data); });
                // SendWithCacheCallbacks returns raw bytes, which are decoded as UTF-8 before XML
                // deserialization.
                string response = Encoding.UTF8.GetString(responseBytes);

                // Returning result xml file if response is not null
                return DeserializeXml<GetProofOfPaymentResp>(response);
            }
            catch (Exception e)
            {
                // Logged and rethrown.
                _log.LogError(e, "GetProofOfPayment FAILED!!!");
                throw;
            }
        }

        /// <summary>
        /// Looks up proof of payment by request id. RequestDb becomes "Q" when reqDb is the enum's
        /// default (zero) value and "S" for any other value.
        /// </summary>
        public async Task<GetProofOfPaymentResp> GetProofOfPaymentAsync(string requestId, ReqDb reqDb)
        {
            // Akid and CertificateSerialNumber stay unset, so they add empty parts to the cache
            // key above.
            return await GetProofOfPaymentAsync(new GetProofOfPaymentReq{
                RequestId =  requestId,
                RequestDb = (reqDb == default(ReqDb)) ? "Q" : "S"
            });
        }

        /// <summary>
        /// Looks up proof of payment by certificate serial number and AKID; RequestId and RequestDb
        /// stay unset.
        /// </summary>
        public async Task<GetProofOfPaymentResp> GetProofOfPaymentAsync(string certSn, string akid)
        {
            // Delegates to the request overload, which does the checking, caching and logging.
            return await GetProofOfPaymentAsync(new GetProofOfPaymentReq
            {
                CertificateSerialNumber = certSn,
                Akid = akid
            });
        }

        /// <summary>
        /// Asks the server for a new e-paper transaction and wraps its id and QR code in an
        /// EPaperTransaction that starts in WATING_FOR_DATA.
        /// </summary>
        public async Task<EPaperTransaction> CreateEPaperTransactionAsync()
        {
            // Both checks run inside the try, so their failures are logged too.
            try
            {
                // Logged before the checks.
                _log.LogInformation("CreateEPaperTransactionAsync()...");

                // Check if URL is set
                CheckServerUrl();

                // Check for neccessary values
                CheckOperatorSignerAndRaCode();

                // Type value "1" with subtype ePaperCreateTransaction.
                var header = new HeaderBuilder()
                    .SetAnswerFormat(AnswerLanguage.ToString())
                    .SetClient(ClientName)
                    .SetSubtype(DorraviaSubTypes.ePaperCreateTransaction)
                    .SetType("1", "DorraviaRaCom")
                    .Build();
                // The create request carries no parameters.
                var body = EmptyBodyBuilder.Build();
                // Product version 5.13, shared by all e-paper calls here.
                var request = new RequestBuilder<HeaderObject, EmptyBody>()
                    .SetBody(body)
                    .SetHeader(header)
                    .SetProductName("Billing Certification Authority")
                    .SetProductVersion("5.13")
                    .Build();
                // The read and store callbacks build the same key from RaCode and the executing
                // assembly's version. The two strings must stay identical, or stored bytes would
                // never be found.
                var responseBytes = await SendWithCacheCallbacks(request, true,
                    async () =>
                    {
                        // If the assembly version is null, the key simply ends in "_v".
                        return (await _pkcs7FileCache.TryGetAsync($"RAConnection_ePaperCreateTransaction_ra-{RaCode}_v{Assembly.GetExecutingAssembly().GetName()?.Version}")).Item2;
                    },
                    async (byte[] pkcs7) =>
                    {
                        // Same key text as the read callback above.
                        await _pkcs7FileCache.AddAsync($"RAConnection_ePaperCreateTransaction_ra-{RaCode}_v{Assembly.GetExecutingAssembly().GetName()?.Version}", pkcs7);
                    });
                // Decoded as UTF-8 before deserialization.
                string response = Encoding.UTF8.GetString(responseBytes);
                // The answer is read as CreateTransactionResp, giving the transaction id and QR
                // code.
                var resp = DeserializeXml<CreateTransactionResp>(response);
                // The server answer's own state is not used; a new transaction always starts in
                // WATING_FOR_DATA.
                return new EPaperTransaction(resp.TransactionId, TransactionState.WATING_FOR_DATA, resp.Qr);
            }
            catch (Exception e)
            {
                // Logged and rethrown.
                _log.LogError(e, "CreateEPaperTransactionAsync FAILED!!!");
                throw;
            }
        }

        /// <summary>
        /// Queries the server for the state of an existing transaction and returns a copy of it,
        /// built through WithState and WithData, that reflects the answer.
        /// </summary>
        public async Task<EPaperTransaction> CheckEPaperTransactionStateAsync(EPaperTransaction transaction)
        {
            // Both checks run inside the try.
            try
            {
                // The log text names GetEPaperDataAsync, not this method.
                _log.LogInformation("GetEPaperDataAsync()...");

                // Check if URL is set
                CheckServerUrl();

                // Check for neccessary values
                CheckOperatorSignerAndRaCode();

                // Type value "1" with subtype ePaperGetTransaction.
                var header = new HeaderBuilder()
                    .SetAnswerFormat(AnswerLanguage.ToString())
                    .SetClient(ClientName)
                    .SetSubtype(DorraviaSubTypes.ePaperGetTransaction)
                    .SetType("1", "DorraviaRaCom")
                    .Build();
                // Only the transaction id is sent to the server.
                var body = new GetTransactionReq { TransactionId = transaction.TransactionId };
                // Product version 5.13.
                var request = new RequestBuilder<HeaderObject, GetTransactionReq>()
                    .SetBody(body)
                    .SetHeader(header)
                    .SetProductName("Billing Certification Authority")
                    .SetProductVersion("5.13")
                    .Build();
                // The cache key here is the bare transaction id, with no prefix.
                var responseBytes = await SendWithCacheCallbacks(request, true,
                    async () => { return (await _pkcs7FileCache.TryGetAsync(transaction.TransactionId)).Item2; },
                    async (byte[] pkcs7) => { await _pkcs7FileCache.AddAsync(transaction.TransactionId, pkcs7); });
                // Decoded as UTF-8 before deserialization.
                string response = Encoding.UTF8.GetString(responseBytes);
                // The answer's State decides which copy of the transaction is returned below.
                var queryResult = DeserializeXml<GetTransactionResp>(response);
                // A server state of CREATED is reported to the caller as WATING_FOR_DATA.
                if (queryResult.State == TransactionState.CREATED)
                {
                    return transaction.WithState(TransactionState.WATING_FOR_DATA);
                }
                // TERMINATED is passed through as is.
                if (queryResult.State == TransactionState.TERMINATED)
                {
                    return transaction.WithState(TransactionState.TERMINATED);
                }
                // HAVE_DATA splits three ways, depending on whether Data is null, marked INVALID,
                // or usable.
                if (queryResult.State == TransactionState.HAVE_DATA)
                {
                    // A HAVE_DATA answer without a Data element is treated as an error, not as an
                    // empty result.
                    if (queryResult.Data == null)
                    {
                        // Logged here and again by the catch below, which rethrows the exception.
                        _log.LogError("Parsed EPaper response says transaction has data but the Data property is null");
                        throw new EPaperDataException(transaction.TransactionId, "Parsed transaction response says transaction has data but the Data property is null.");
                    }
                    else if (queryResult.Data.DataCompletionState == DataState.INVALID)
                    {
                        // Debug level only, because invalid data is a normal outcome reported
                        // through the returned state.
                        _log.LogDebug("EPaper transaction has data but indicates that the data is invalid.");
                        // INVALID_DATA carries no data in the returned transaction.
                        return transaction.WithState(TransactionState.INVALID_DATA);
                    }
                    else
                    {
                        // The returned transaction carries the inner Data.Data payload together
                        // with the HAVE_DATA state.
                        return transaction.WithState(TransactionState.HAVE_DATA).WithData(queryResult.Data.Data);
                    }
                }
                // Any other state returns the caller's transaction unchanged, without calling
                // WithState.
                return transaction;
            }
            catch (Exception e)
            {
                // The log text names GetEPaperDataAsync, not this method.
                _log.LogError(e, "GetEPaperDataAsync FAILED!!!");
                throw;
            }
        }

        /// <summary>
        /// Fetches a QR code for e-paper without creating a transaction object.
        /// </summary>
        public async Task<QrCode> GetEPaperQrCodeAsync()
        {
            // Both checks run inside the try.
            try
            {
                // Logged before the checks.
                _log.LogInformation("GetEPaperQrCodeAsync()...");

                // Check if URL is set
                CheckServerUrl();

                // Check for neccessary values
                CheckOperatorSignerAndRaCode();

                // Type value "1" with subtype ePaperGetQrCode.
                var header = new HeaderBuilder()
                    .SetAnswerFormat(AnswerLanguage.ToString())
                    .SetClient(ClientName)
                    .SetSubtype(DorraviaSubTypes.ePaperGetQrCode)
                    .SetType("1", "DorraviaRaCom")
                    .Build();
                // Empty body for a parameterless call.
                var body = EmptyBodyBuilder.Build();
                var request = new RequestBuilder<HeaderObject, EmptyBody>()
                    .SetBody(body)
                    .SetHeader(header)
                    .SetProductName("Billing Certification Authority")
                    .SetProductVersion("5.13")
                    .Build();
                // Sent through SendOnDorraviaAsync, with no cache callbacks.
                var response = await SendOnDorraviaAsync(request, DorraviaSubTypes.ePaperGetQrCode, true);
                // The answer uses the same CreateTransactionResp shape as transaction creation;
                // only its Qr field is returned.
                var resp = DeserializeXml<CreateTransactionResp>(response);
                return resp.Qr;
            }
            catch (Exception e)
            {
                // Logged and rethrown.
                _log.LogError(e, "GetEPaperQrCodeAsync FAILED!!!");
                throw;
            }
        }


        /**
         * METODA PRO ZISKANI PODROBNOSTI O RA OPERATOROVI
         * Vola requestor executeSingleAction GetOperator(V4.02)
         */
        public async Task<GetOperatorResp> GetRaOperatorInfoAsync()
        {
            // Logged before the try, so this entry is written even if the URL check fails.
            _log.LogInformation("GetRaOperatorInfoAsync()...");

            // Only the URL is checked; no operator, signer or RA code check runs before sending.
            try
            {
                // V4.02
                CheckServerUrl();

                // Nacteni headeru
                var reqHeader = new HeaderBuilder()
                    .SetType("1", "DorraviaRaCom")
                    .SetSubtype(DorraviaSubTypes.GetOperator)
                    .SetClient(ClientName)
                    .SetAnswerFormat(AnswerLanguage.ToString())
                    .Build();

                // Nacteni tela
                var reqBody = EmptyBodyBuilder.Build();


                // Nacteni requestu
                var request = new RequestBuilder<HeaderObject, EmptyBody>()
                    .SetProductVersion("4.02")
                    .SetProductName("Billing Certification Authority")
                    .SetHeader(reqHeader)
                    .SetBody(reqBody)
                    .Build();

                // Preparing cache name
                var serverUrlSafe = ServerUrl.Replace('/', '+').Replace(':', '_');
                // Colons become underscores and slashes become plus signs, so for example "a:b/c"
                // becomes "a_b+c". Each server URL therefore gets its own cache entry.
                var cacheKey = "RAConnection.DorraviaConnector.GetRaOperatorInfoAsync_" + serverUrlSafe;
                // The key is logged at debug level so cache hits and misses can be traced.
                _log.LogDebug("Cache key: {CacheKey}", cacheKey);

                // This is the only call here that signs without the RA ID. The read callback takes
                // only Item2 of the cache's result tuple.
                var responseBytes = await SendWithCacheCallbacks(request, true,
                    async () => { return (await _pkcs7FileCache.TryGetAsync(cacheKey)).Item2; },
                    async (byte[] pkcs7) => { await _pkcs7FileCache.AddAsync(cacheKey, pkcs7); },
                    addRaId: false);
                // Decoded as UTF-8 before deserialization.
                string response = Encoding.UTF8.GetString(responseBytes);
                // Returns GetOperatorResp straight from the decoded answer.
                return DeserializeXml<GetOperatorResp>(response);
            }
            catch (Exception e)
            {
                // Logged and rethrown.
                _log.LogError(e, "GetRaOperatorInfoAsync() FAILED!");
                throw;
            }
        }

        /**
        * NACITA INFORMACE O CINNOSTI RA
        * Vola requestor executeSingleAction GetDataForRa(V5.14)
        */
        public async Task<DataForRaResp> GetDataForRaAsync()
        {
            // Logged before the try, so this entry is written even when the checks fail.
            _log.LogInformation("GetDataForRaAsync()...");

            // The URL check runs before the required values check.
            try
            {
                // Kontrola URL
                CheckServerUrl();

                // Kontrola potrebnych hodnot
                CheckOperatorSignerAndRaCode();

                // Nacteni headeru
                var reqHeader = new HeaderBuilder()
                    .SetType("1", "DorraviaRaCom")
                    .SetSubtype(DorraviaSubTypes.DataForRa)
                    .SetClient(ClientName)
                    .SetAnswerFormat(AnswerLanguage.ToString())
                    .Build();

                //Nacteni requestu 
                var request = new RequestBuilder<HeaderObject, DataForRaReq>()
                    .SetProductVersion("5.14")
                    .SetProductName("Billing Certification Authority")
                    .SetHeader(reqHeader)
                    .SetBody(new DataForRaReq { RaId = (uint)RaCode })
                    .Build();

                // Odeslani requestu
                var response = await SendOnDorraviaAsync(request, DorraviaSubTypes.DataForRa, true);
                // PreParse runs first so that an error answer raises an exception before
                // DeserializeXml is attempted.
                XMLUtils.PreParse(response);
                // Uses the explicit XMLUtils class name, though the static using makes
                // DeserializeXml available unqualified too.
                return XMLUtils.DeserializeXml<DataForRaResp>(response);
            }
            catch (Exception e)
            {
                // Logged and rethrown.
                _log.LogError(e, "GetDataForRaAsync() FAILED!");
                throw;
            }
        }

        /// <summary>
        /// Builds a GetDocumentReq from the three strings and delegates to the request overload.
        /// </summary>
        public async Task<GetDocumentResp> GetDocumentAsync(string certType, string certProfile, string payParentId)
        {
            return await GetDocumentAsync(new GetDocumentReq
            {
                CertType = certType,
                CertProfile = certProfile,
                PayParentId = payParentId
            });
        }

        /// <summary>
        /// Sends GetDocumentReq under subtype GetDocument with product version 5.00. No URL or
        /// operator check runs before the send.
        /// </summary>
        public async Task<GetDocumentResp> GetDocumentAsync(GetDocumentReq body)
        {
            // The try covers building, sending and conversion alike.
            try
            {
                // Logged before the header is built.
                _log.LogInformation("GetDocumentAsync...");

                //V5.00
                var header = new HeaderBuilder()
                    .SetAnswerFormat(AnswerLanguage.ToString())
                    .SetClient(ClientName)
                    .SetSubtype(DorraviaSubTypes.GetDocument)
                    .SetType("1", "DorraviaRaCom")
                    .Build();
                // Request typed on the caller's GetDocumentReq.
                var request = new RequestBuilder<HeaderObject, GetDocumentReq>()
                    .SetBody(body)
                    .SetHeader(header)
                    .SetProductName("Billing Certification Authority")
                    .SetProductVersion("5.00")
                    .Build();
                // Sending the file
                _log.LogInformation("Sending request");
                // Sent through SendOnDorraviaAsync, with no cache callbacks.
                var response = await SendOnDorraviaAsync(request, DorraviaSubTypes.GetDocument, true);

                // The answer is first read into GetDocumentRespForDeserialization and then turned
                // into GetDocumentResp by ToGetDocumentResp, brought in through the static using
                // of GetDocument.Ext.
                return XMLUtils.DeserializeXml<GetDocumentRespForDeserialization>(response).ToGetDocumentResp();
            }
            catch (Exception e)
            {
                // Logged and rethrown.
                _log.LogError(e, "GetDocumentAsync FAILED");
                throw;
            }
        }

        /// <summary>
        /// Sends an empty body under subtype GetMandateConfigurationByRa with product version 5.06.
        /// No checks run and no start entry is logged.
        /// </summary>
        public async Task<GetMandateConfigurationResp> GetMandateConfigurationsAsync()
        {
            // Any failure, including a failed send, is logged in the catch and rethrown.
            try
            {
                // Posilani ClientName Subtype a Type
                var header = new HeaderBuilder()
                    .SetAnswerFormat(AnswerLanguage.ToString())
                    .SetClient(ClientName)
                    .SetSubtype(DorraviaSubTypes.GetMandateConfigurationByRa)
                    .SetType("1", "DorraviaRaCom")
                    .Build();
                // Empty body; the server answer depends only on the header and the connection
                // settings.
                var body = EmptyBodyBuilder.Build();
                //Nacteni requestu
                var request = new RequestBuilder<HeaderObject, EmptyBody>()
                    .SetBody(body)
                    .SetHeader(header)
                    .SetProductName("Billing Certification Authority")
                    .SetProductVersion("5.06")
                    .Build();
                // Sending the file
                var response = await SendOnDorraviaAsync(request, DorraviaSubTypes.GetMandateConfigurationByRa, true);

                // Returning result xml file if response is not null
                return XMLUtils.DeserializeXml<GetMandateConfigurationResp>(response);
            }
            catch (Exception e)
            {
                // Logged and rethrown.
                _log.LogError(e, "GetMandateConfigurationsAsync FAILED");
                throw;
            }
        }

        #endregion "Public API Methods"
             
    }
}
