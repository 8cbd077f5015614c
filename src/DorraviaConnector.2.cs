/*
 * Calls the DORRAVIA service through BaseConnector, with every public method following one
 * pattern. Each checks ServerUrl and, for signed calls, the signer and RA code, then builds a
 * header from the answer language, client name, subtype and type. It wraps header and body in a
 * request with a per-method product version and sends it through SendOnDorraviaAsync. It then
 * either passes the reply to XMLUtils.PreParse or deserializes it into a typed response. Only
 * TestConnectionAsync sends unsigned and skips the signer check, and every failure, including a
 * failed check, is logged and rethrown unchanged.
 */
using RAConnection.Abstraction;
using RAConnection.DORRAVIA.GetPayParents;
using RAConnection.CA;
using RAConnection.Common;
using RAConnection.Common.Builders;
using RAConnection.XML;
using RAConnection.XML.CA;
using RAConnection.XML.CA.Builders;
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

using System.Net.Http;
using RAConnection.DORRAVIA.BelongsCertificateOperator;
using RAConnection.DORRAVIA.GetCertHolderData;
using RAConnection.DORRAVIA.GetProtocol;
using RAConnection.DORRAVIA.GetQSCD;

namespace RAConnection
{
    public class DorraviaConnector : BaseConnector, IDorraviaConnector
    {
        private readonly ILogger<DorraviaConnector> _log;

        /// <summary>
        /// Full client string sent in every header: the base prefix, a space, then the caller's
        /// name.
        /// </summary>
        private readonly string _clientName;

        /// <summary>
        /// Passes no caches to the base, so _getReqIdCache and _getCertCache stay null and the base
        /// never reuses a PKCS#7 for this connector.
        /// </summary>
        public DorraviaConnector(ILoggerFactory loggerFactory, string clientName, HttpClient httpClient)
            : base(loggerFactory, httpClient, "DORRAVIA")
        {
            _log = _loggerFactory.CreateLogger<DorraviaConnector>();

            // A null name passes this check, because the lifted comparison is false, and yields
            // the prefix followed by a space. A 16-character name throws, while 15 characters are
            // accepted.
            if (clientName?.Length > 15)
                throw new ArgumentException("Client name is too long (max 15 chars allowed");

            _clientName = CLIENT_NAME_PREFIX + " " + clientName;
        }

        public async Task BelongCertificateOperatorAsync(BelongsCertOperatorReq body)
        {
            try
            {
                _log.LogInformation("BelongCertificateOperatorAsync...");

                // Checks run before anything is built, so a missing URL, signer or RA code throws
                // ConnectorRequiredPropBadDataEx without any network call. The catch below logs
                // that exception too.
                CheckServerUrl();
                CheckOperatorSignerAndRaCode();

                _log.LogInformation("Creating communication xml file");
                // AnswerLanguage is sent as its enum member name; if never set, it is the enum's
                // default value.
                HeaderObject header = new HeaderBuilder()
                    .SetAnswerFormat(this.AnswerLanguage.ToString())
                    .SetClient(_clientName)
                    .SetSubtype(DorraviaSubTypes.BelongsCertificateOperator)
                    .SetType("1", "DorraviaRaCom")
                    .Build();

                var req = new RequestBuilder<HeaderObject, BelongsCertOperatorReq>()
                    .SetBody(body)
                    .SetHeader(header)
                    .SetProductName("Billing Certification Authority")
                    .SetProductVersion("5.13")
                    .Build();

                // The caller gets no result from this call, so the reply is only passed through
                // PreParse.
                var resp_xml = await SendOnDorraviaAsync(req, DorraviaSubTypes.BelongsCertificateOperator, signPkcs7: true);
                XMLUtils.PreParse(resp_xml);
            }
            catch (Exception e)
            {
                // throw; rethrows the original exception with its stack trace, so callers see the
                // same exception type as without this logging.
                _log.LogError(e, "BelongCertificateOperatorAsync FAILED!!!");
                throw;
            }
        }

        public async Task ControlOperatorAsync()
        {
            try
            {
                _log.LogInformation("ControlOperatorAsync()...");

                // The checks run in the opposite order to the other methods, so when both are
                // missing, the signer or RA code error is the one reported.
                CheckOperatorSignerAndRaCode();
                CheckServerUrl();

                HeaderObject header = new HeaderBuilder()
                    .SetAnswerFormat(this.AnswerLanguage.ToString())
                    .SetClient(_clientName)
                    .SetSubtype(DorraviaSubTypes.ControlOperator)
                    .SetType("1", "DorraviaRaCom")
                    .Build();

                // The request carries no body fields, only the header.
                EmptyBody body = new EmptyBodyBuilder().Build();
                var req = new RequestBuilder<HeaderObject, EmptyBody>()
                    .SetBody(body)
                    .SetHeader(header)
                    .SetProductName("Billing Certification Authority")
                    .SetProductVersion("4.02")
                    .Build();

                var resp_xml = await SendOnDorraviaAsync(req, DorraviaSubTypes.ControlOperator, signPkcs7: true);
                XMLUtils.PreParse(resp_xml);
            }
            catch (Exception e)
            {
                _log.LogError(e, "ControlOperatorAsync FAILED!!!");
                throw;
            }
        }

        public async Task TestConnectionAsync()
        {
            try
            {
                _log.LogInformation("TestConnectionAsync()...");

                // No signer or RA code is checked because this send is unsigned, so it works
                // before OperatorSigner and RaCode are set.
                CheckServerUrl();

                HeaderObject header = new HeaderBuilder()
                    .SetAnswerFormat(this.AnswerLanguage.ToString())
                    .SetClient(_clientName)
                    .SetSubtype(DorraviaSubTypes.TestConnection)
                    .SetType("1", "DorraviaRaCom")
                    .Build();

                EmptyBody body = new EmptyBodyBuilder().Build();
                var req = new RequestBuilder<HeaderObject, EmptyBody>()
                    .SetBody(body)
                    .SetHeader(header)
                    .SetProductName("Billing Certification Authority")
                    .SetProductVersion("4.00")
                    .Build();

                // The reply carries no data; PreParse turns an error the server reports inside the
                // reply body into an exception.
                var resp_xml = await SendOnDorraviaAsync(req, DorraviaSubTypes.TestConnection, signPkcs7: false);
                XMLUtils.PreParse(resp_xml);
            }
            catch (Exception e)
            {
                _log.LogError(e, "TestConnectionAsync FAILED!!!");
                throw;
            }
        }


        public async Task<GetPayParentsResp> GetPayParentsAsync(GetPayParentsReq body)
        {
            try
            {
                _log.LogInformation("GetPayParentsAsync ...");

                CheckServerUrl();
                CheckOperatorSignerAndRaCode();

                _log.LogInformation("Creating communication xml");
                // The header type argument here is "9", unlike the "1" the other methods pass.
                // Each value goes with its subtype.
                HeaderObject header = new HeaderBuilder()
                    .SetAnswerFormat(this.AnswerLanguage.ToString())
                    .SetClient(_clientName)
                    .SetSubtype(DorraviaSubTypes.GetPayParents)
                    .SetType("9", "DorraviaRaCom")
                    .Build();

                var req = new RequestBuilder<HeaderObject, GetPayParentsReq>()
                    .SetBody(body)
                    .SetHeader(header)
                    .SetProductName("Billing Certification Authority")
                    .SetProductVersion("5.11")
                    .Build();

                var resp_xml = await SendOnDorraviaAsync(req, DorraviaSubTypes.GetPayParents, signPkcs7: true);
                // The reply is deserialized straight into GetPayParentsResp, with no separate
                // PreParse call as in the methods that return nothing.
                return XMLUtils.DeserializeXml<GetPayParentsResp>(resp_xml);
            }
            catch (Exception e)
            {
                _log.LogError(e, "GetPayParentsAsync FAILED!!!");
                throw;
            }
        }

        public async Task<GetQscdResp> GetQscdAsync()
        {
            try
            {
                _log.LogInformation("GetQscdAsync...");

                CheckServerUrl();
                CheckOperatorSignerAndRaCode();

                _log.LogInformation("Creating xml communication file");
                // GetQSCD takes no parameters, so an empty body is built, as in
                // ControlOperatorAsync.
                var body = new EmptyBodyBuilder().Build();
                HeaderObject header = new HeaderBuilder()
                    .SetAnswerFormat(this.AnswerLanguage.ToString())
                    .SetClient(_clientName)
                    .SetSubtype(DorraviaSubTypes.GetQSCD)
                    .SetType("1", "DorraviaRaCom")
                    .Build();

                var req = new RequestBuilder<HeaderObject, EmptyBody>()
                    .SetBody(body)
                    .SetHeader(header)
                    .SetProductName("Billing Certification Authority")
                    .SetProductVersion("5.06")
                    .Build();

                var resp_xml = await SendOnDorraviaAsync(req, DorraviaSubTypes.GetQSCD, signPkcs7: true);
                // Whatever the reply holds is mapped onto GetQscdResp and returned; failures in
                // deserialization reach the catch below and are logged.
                return XMLUtils.DeserializeXml<GetQscdResp>(resp_xml);
            }
            catch (Exception e)
            {
                _log.LogError(e, "GetQscdAsync FAILED!!!");
                throw;
            }
        }

        public async Task<GetCertHolderResp> GetCertHolderAsync(GetCertHolderReq body)
        {
            try
            {
                _log.LogInformation("GetCertHolderAsync...");

                CheckServerUrl();
                CheckOperatorSignerAndRaCode();

                _log.LogInformation("Creating request xml");
                HeaderObject header = new HeaderBuilder()
                    .SetAnswerFormat(this.AnswerLanguage.ToString())
                    .SetClient(_clientName)
                    .SetSubtype(DorraviaSubTypes.GetCertHolderData)
                    .SetType("1", "DorraviaRaCom")
                    .Build();

                // The product version differs per method ("5.14" here); each value is local to its
                // request, so changing one affects only that call.
                var req = new RequestBuilder<HeaderObject, GetCertHolderReq>()
                    .SetBody(body)
                    .SetHeader(header)
                    .SetProductName("Billing Certification Authority")
                    .SetProductVersion("5.14")
                    .Build();

                var resp_xml = await SendOnDorraviaAsync(req, DorraviaSubTypes.GetCertHolderData, signPkcs7: true);
                // Same flow as GetPayParentsAsync, with its own subtype and response type.
                return XMLUtils.DeserializeXml<GetCertHolderResp>(resp_xml);
            }
            catch (Exception e)
            {
                _log.LogError(e, "GetCertHolderAsync FAILED!!!");
                throw;
            }
        }

        public async Task<GetProtocolResp> GetProtocolAsync(GetProtocolReq body)
        {
            try
            {
                _log.LogInformation("GetProtocolAsync...");

                CheckServerUrl();
                CheckOperatorSignerAndRaCode();

                _log.LogInformation("Creating request xml");
                HeaderObject header = new HeaderBuilder()
                    .SetAnswerFormat(this.AnswerLanguage.ToString())
                    .SetClient(_clientName)
                    .SetSubtype(DorraviaSubTypes.GetProtocol)
                    .SetType("1", "DorraviaRaCom")
                    .Build();

                // GetProtocol uses the same header type "1" as most methods, with its own product
                // version.
                var req = new RequestBuilder<HeaderObject, GetProtocolReq>()
                    .SetBody(body)
                    .SetHeader(header)
                    .SetProductName("Billing Certification Authority")
                    .SetProductVersion("5.00")
                    .Build();

                var resp_xml = await SendOnDorraviaAsync(req, DorraviaSubTypes.GetProtocol, signPkcs7: true);
                // A deserialization error is logged below with the same message as a send failure,
                // so the stack trace tells them apart.
                return XMLUtils.DeserializeXml<GetProtocolResp>(resp_xml);
            }
            catch (Exception e)
            {
                _log.LogError(e, "GetProtocolAsync FAILED");
                throw;
            }
        }
    }
}
