/*
 * Sends requests to the RAINFO service and checks or parses the replies. Every call follows the
 * same path: base-class checks, a header naming the subtype, an empty or message-id body, then
 * SendOnRaInfoAsync. After that, XMLUtils either confirms the answer status or maps the OK element
 * into a response type. Each method logs the exception and rethrows it unchanged, so callers see
 * the original error and stack.
 */
using RAConnection.Abstraction;
using RAConnection.Common;
using RAConnection.Common.Builders;
using RAConnection.RaInfo.ConfirmReadMessage;
using RAConnection.RaInfo.GetHistory;
using RAConnection.RaInfo.GetUnreadMessage;
using RAConnection.RaInfo.Builders;
using System.Net.Http;
using System.Threading.Tasks;
using System;
using RAConnection.XML.CA;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace RAConnection
{
    public class RaInfoConnector : BaseConnector, IRaInfoConnector
    {
        private readonly ILogger<RaInfoConnector> _log;

        /// <param name="clientName">Max 15 chars long</param>
        public RaInfoConnector(ILoggerFactory loggerFactory, string clientName, HttpClient httpClient)
            : base((loggerFactory ?? NullLoggerFactory.Instance).CreateLogger<RaInfoConnector>(), httpClient, "RAINFO", clientName)
        {
            // _logger comes from the base class; the cast works only while it holds the logger
            // created above by CreateLogger<RaInfoConnector>, otherwise it throws
            // InvalidCastException. A null loggerFactory falls back to NullLoggerFactory, so
            // nothing is logged.
            _log = (ILogger<RaInfoConnector>)_logger;
        }

        public async Task TestConnectionAsync()
        {
            try
            {
                _log.LogInformation("TestConnectionAsync...");

                // Only the server URL is checked here; unlike the other three calls,
                // CheckOperatorSignerAndRaCode is not run before a connection test.
                CheckServerUrl();
                _log.LogInformation("Creating communication XML file");

                var raInfoCommonHeaderObject = new HeaderBuilder()
                    .SetAnswerFormat(AnswerLanguage.ToString())
                    .SetClient(ClientName)
                    .SetSubtype(RaInfoSubTypes.TestConnection)
                    .SetType("1", "RainfoRaCom")
                    .Build();

                var ebody = EmptyBodyBuilder.Build();
                var req = new RequestBuilder<HeaderObject, EmptyBody>()
                    .SetProductName("Billing Certification Authority")
                    .SetProductVersion("4.00")
                    .SetHeader(raInfoCommonHeaderObject)
                    .SetBody(ebody)
                    .Build();

                // The last argument is false here and true in the other three calls of this class.
                var response = await SendOnRaInfoAsync(req, RaInfoSubTypes.TestConnection, false);
                // The parsed document is discarded. PreParse returns only when the answer Body
                // status is OK and throws otherwise, so the task either completes or faults.
                XMLUtils.PreParse(response);
            }
            catch (Exception ex)
            {
                _log.LogError(ex, "TestConnectionAsync failed");
                throw;
            }
        }

        public async Task<GetUnreadMessageResp> GetUnreadMessageAsync()
        {
            this._log.LogInformation("GetUnreadMessageAsync()...");
            try
            {
                CheckServerUrl();
                CheckOperatorSignerAndRaCode();

                var raInfoCommonHeaderObject = new HeaderBuilder()
                    .SetAnswerFormat(AnswerLanguage.ToString())
                    .SetClient(ClientName)
                    .SetSubtype(RaInfoSubTypes.GetUnreadMessage)
                    .SetType("1", "RainfoRaCom")
                    .Build();

                var ebody = EmptyBodyBuilder.Build();
                var req = new RequestBuilder<HeaderObject, EmptyBody>()
                    .SetProductName("Billing Certification Authority")
                    .SetProductVersion("4.00")
                    .SetHeader(raInfoCommonHeaderObject)
                    .SetBody(ebody)
                    .Build();

                var response = await SendOnRaInfoAsync(req, RaInfoSubTypes.GetUnreadMessage, true);
                // DeserializeXml keeps only the DORTELOR/Answer/Body/OK element and maps it to
                // GetUnreadMessageResp, whose XmlRoot is OK. An answer without that element fails
                // here even if PreParse accepted its status.
                return XMLUtils.DeserializeXml<GetUnreadMessageResp>(response);
            }
            catch (Exception ex)
            {
                _log.LogError(ex, "GetUnreadMessageAsync failed");
                throw;
            }
        }

        public async Task<GetHistoryResp> GetHistoryAsync()
        {
            try
            {
                this._log.LogInformation("GetHistoryAsync()...");

                CheckServerUrl();
                CheckOperatorSignerAndRaCode();

                var raInfoCommonHeaderObject = new HeaderBuilder()
                    .SetAnswerFormat(AnswerLanguage.ToString())
                    .SetClient(ClientName)
                    .SetSubtype(RaInfoSubTypes.GetHistory)
                    .SetType("1", "RainfoRaCom")
                    .Build();

                var ebody = EmptyBodyBuilder.Build();
                // This request and ConfirmReadMessageAsync declare product version 5.00, while the
                // connection test and unread-message calls send 4.00.
                var req = new RequestBuilder<HeaderObject, EmptyBody>()
                    .SetProductName("Billing Certification Authority")
                    .SetProductVersion("5.00")
                    .SetHeader(raInfoCommonHeaderObject)
                    .SetBody(ebody)
                    .Build();

                var response = await SendOnRaInfoAsync(req, RaInfoSubTypes.GetHistory, true);
                // GetHistoryResp must also map to a root element named OK, because only that
                // element is passed to the serializer.
                return XMLUtils.DeserializeXml<GetHistoryResp>(response);
            }
            catch (Exception ex)
            {
                _log.LogError(ex, "GetHistoryAsync failed");
                throw;
            }
        }

        public async Task ConfirmReadMessageAsync(int messageId)
        {
            try
            {
                this._log.LogInformation("ConfirmReadMessageAsync()...");

                CheckServerUrl();
                CheckOperatorSignerAndRaCode();

                var raInfoCommonHeaderObject = new HeaderBuilder()
                    .SetAnswerFormat(AnswerLanguage.ToString())
                    .SetClient(ClientName)
                    .SetSubtype(RaInfoSubTypes.ConfirmReadMessage)
                    .SetType("1", "RainfoRaCom")
                    .Build();

                // The message id is the only body content; the reply carries no data, so the call
                // either succeeds or throws through PreParse.
                var body = new ConfirmReadMessageReqBuilder().SetId(messageId).Build();
                var req = new RequestBuilder<HeaderObject, ConfirmReadMessageReq>()
                    .SetProductName("Billing Certification Authority")
                    .SetProductVersion("5.00")
                    .SetHeader(raInfoCommonHeaderObject)
                    .SetBody(body)
                    .Build();

                var response = await SendOnRaInfoAsync(req, RaInfoSubTypes.ConfirmReadMessage, true);
                XMLUtils.PreParse(response);
            } catch (Exception ex)
            {
                _log.LogError(ex, "ConfirmReadMessageAsync failed");
                throw;
            }
        }
    }
}
