/*
 * Sends certificate requests and agreements, plus a connection test, to the STORAGE service. Each
 * call builds a header with the subtype, wraps the body with a product name and version, and sends
 * it through SendOnStorageAsync. It then lets XMLUtils.PreParse confirm that the answer status is
 * OK. Nothing is returned; a failure surfaces as an exception that is logged and rethrown
 * unchanged.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using RAConnection.Abstraction;
using RAConnection.Common;
using RAConnection.Common.Builders;
using RAConnection.Storage.PutCertificateAgreement;
using RAConnection.Storage.PutCertificateRequest;
using RAConnection.XML.CA;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace RAConnection
{
    public class StorageConnector : BaseConnector, IStorageConnector
    {
        private readonly ILogger<StorageConnector> _log;

        /// <param name="clientName">Max 15 chars long</param>
        public StorageConnector(ILoggerFactory loggerFactory, string clientName, HttpClient httpClient)
            : base((loggerFactory ?? NullLoggerFactory.Instance).CreateLogger<StorageConnector>(), httpClient, "STORAGE", clientName)
        {
            // The cast works only while the base-class _logger is the logger created by
            // CreateLogger<StorageConnector>. A null loggerFactory falls back to
            // NullLoggerFactory, so nothing is logged.
            _log = (ILogger<StorageConnector>)_logger;
        }

        public async Task TestConnectionAsync()
        {
            try
            {
                _log.LogInformation("TestConnectionAsync...");

                _log.LogInformation("Creating communication XML file");
                // No CheckServerUrl or CheckOperatorSignerAndRaCode runs before this request,
                // unlike in PutCertificateRequestAsync.
                var raStorageCommonHeaderObject = new HeaderBuilder()
                    .SetAnswerFormat(AnswerLanguage.ToString())
                    .SetClient(ClientName)
                    .SetSubtype(StorageSubTypes.TestConnection)
                    .SetType("1", "StorageRaCom")
                    .Build();

                var ebody = EmptyBodyBuilder.Build();
                var req = new RequestBuilder<HeaderObject, EmptyBody>()
                    .SetBody(ebody)
                    .SetHeader(raStorageCommonHeaderObject)
                    .SetProductName("Billing Certification Authority")
                    .SetProductVersion("4.00")
                    .Build();

                // The last argument is false only for the connection test; both Put calls pass
                // true.
                var response = await SendOnStorageAsync(req, StorageSubTypes.TestConnection, false);
                // The result is discarded; PreParse throws on an ERROR status or an unexpected
                // answer, so completing means the server answered OK.
                XMLUtils.PreParse(response);
            }
            catch (Exception ex)
            {
                _log.LogError(ex, "TestConnectionAsync FAILED!!!");
                throw;
            }
        }

        /// <summary>
        /// The body is sent as given, so checks apply only if it was built with
        /// PutCertificateRequestReqBuilder.Build; a hand-made object skips them.
        /// </summary>
        public async Task PutCertificateRequestAsync(PutCertificateRequestReq body)
        {
            try
            {
                _log.LogInformation("PutCertificateRequestAsync...");

                // Both checks run before any XML is built, so missing settings fail before
                // anything is sent.
                CheckServerUrl();
                CheckOperatorSignerAndRaCode();
                _log.LogInformation("Creating communication xml file");

                var raStorageCommonHeaderObject = new HeaderBuilder()
                    .SetAnswerFormat(AnswerLanguage.ToString())
                    .SetClient(ClientName)
                    .SetSubtype(StorageSubTypes.PutCertificateRequest)
                    .SetType("1", "StorageRaCom")
                    .Build();

                var req = new RequestBuilder<HeaderObject, PutCertificateRequestReq>()
                    .SetBody(body)
                    .SetHeader(raStorageCommonHeaderObject)
                    .SetProductName("Billing Certification Authority")
                    .SetProductVersion("4.00")
                    .Build();

                var response = await SendOnStorageAsync(req, StorageSubTypes.PutCertificateRequest, true);
                XMLUtils.PreParse(response);
            }
            catch (Exception ex)
            {
                _log.LogError(ex, "PutCertificateRequestAsync FAILED!!!");
                throw;
            }
        }

        /// <summary>
        /// Neither CheckServerUrl nor CheckOperatorSignerAndRaCode is called here, so the request
        /// is built and sent without those checks.
        /// </summary>
        public async Task PutCertificateAgreementAsync(PutCertAgreementReq body)
        {
            try
            {
                _log.LogInformation("PutCertificateAgreementAsync...");

                _log.LogInformation("Creating communication xml file");
                var raStorageCommonHeaderObject = new HeaderBuilder()
                    .SetAnswerFormat(AnswerLanguage.ToString())
                    .SetClient(ClientName)
                    .SetSubtype(StorageSubTypes.PutCertificateAgreement)
                    .SetType("1", "StorageRaCom")
                    .Build();

                var req = new RequestBuilder<HeaderObject, PutCertAgreementReq>()
                    .SetBody(body)
                    .SetHeader(raStorageCommonHeaderObject)
                    .SetProductName("Billing Certification Authority")
                    .SetProductVersion("4.00")
                    .Build();

                var response = await SendOnStorageAsync(req, StorageSubTypes.PutCertificateAgreement, true);
                XMLUtils.PreParse(response);
            }
            catch (Exception ex)
            {
                _log.LogError(ex, "PutCertificateAgreementAsync FAILED!!!");
                throw;
            }
        }
    }
}
