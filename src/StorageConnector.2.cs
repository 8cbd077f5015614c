/*
 * Sends Storage-server operations through the base class's SendOnStorageAsync. Each method builds
 * a StorageRaCom type 1 header and a body, wraps them in a Request with a fixed product name and
 * version, and checks the answer only with XMLUtils.PreParse, returning nothing. The client name
 * is length-checked and prefixed exactly as in the CA connector, but the answer format is the
 * AnswerLanguage enum name. Only PutCertificateRequestAsync calls CheckServerUrl and
 * CheckOperatorSignerAndRaCode first; the connection test and the agreement upload send without
 * them. Each method logs a failure and rethrows it unchanged.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using RAConnection.Abstraction;
using RAConnection.Common;
using RAConnection.Common.Builders;
using RAConnection.Storage.PutCertificateAgreement;
using RAConnection.Storage.PutCertificateRequest;
using RAConnection.XML;
using RAConnection.XML.CA;
using RAConnection.XML.CA.Builders;

namespace RAConnection
{
    /// <summary>
    /// Passes "STORAGE" and no caches to the base constructor, so nothing in this class is cached.
    /// </summary>
    public class StorageConnector : BaseConnector, Abstraction.IStorageConnector
    {
        readonly ILogger<StorageConnector> _log;
        readonly string _clientName;

        #region constructors
        /// <summary>
        /// <see cref="StorageConnector"/>
        /// </summary>
        /// <param name="loggerFactory"></param>
        /// <param name="clientName">Max 15 chars long</param>
        /// <param name="httpClient"></param>
        public StorageConnector(ILoggerFactory loggerFactory, string clientName, HttpClient httpClient) : base(loggerFactory, httpClient, "STORAGE")
        {
            _log = _loggerFactory.CreateLogger<StorageConnector>();
            // A null clientName compares as false and is accepted; only names over 15 characters
            // throw.
            if(clientName?.Length > 15)
            {
                throw new ArgumentException("Client name is too long (max 15 chars allowed");
            }

            // Same 15-character prefix as the CA connector, so the stored name is at most 30
            // characters.
            this._clientName = "icara conn 5.0 " + clientName;
        }
        #endregion constructors

        /// <summary>
        /// Test the connection to the Storage server
        /// </summary>
        /// <returns></returns>
        public async Task TestConnectionAsync()
        {
            try
            {
                this._log.LogInformation("TestConnectionAsync...");

                this._log.LogInformation("Creating communication XML file");
                // AnswerLanguage.ToString() sends the enum member's name, not the en/cs mapping
                // the CA connector uses.
                HeaderObject header = new HeaderBuilder()
                .SetAnswerFormat(AnswerLanguage.ToString())
                .SetClient(_clientName)
                .SetSubtype(StorageSubTypes.TestConnection)
                .SetType("1", "StorageRaCom")
                .Build();

                // The connection test carries no data, so the body is empty.
                EmptyBody body = new EmptyBodyBuilder().Build();

                Request<HeaderObject, EmptyBody> storageMessageObject = new RequestBuilder<HeaderObject, EmptyBody>()
                .SetBody(body)
                .SetHeader(header)
                .SetProductName("Billing Certification Authority")
                .SetProductVersion("4.00")
                .Build();

                // Passes false as the last argument, while the two uploads below pass true. No
                // CheckServerUrl call precedes this send.
                XMLUtils.PreParse(await SendOnStorageAsync(storageMessageObject, StorageSubTypes.TestConnection, false));
            }
            catch(Exception ex)
            {
                this._log.LogError(ex, "TestConnectionAsync FAILED!!!");
                throw;
            }
        }

        /// <summary>
        /// Sends a Subscriber's CertificateRequest from RA System to the Storage server.
        /// </summary>
        /// <param name="body"></param>
        /// <returns></returns>
        public async Task PutCertificateRequestAsync(PutCertificateRequestReq body)
        {
            try
            {
                this._log.LogInformation("PutCertificateRequestAsync...");
                // The only storage operation that checks the server URL and the operator settings
                // before sending.
                CheckServerUrl();
                CheckOperatorSignerAndRaCode();

                this._log.LogInformation("Creating communication xml file");
                HeaderObject header = new HeaderBuilder()
                .SetAnswerFormat(AnswerLanguage.ToString())
                .SetClient(_clientName)
                .SetSubtype(StorageSubTypes.PutCertificateRequest)
                .SetType("1", "StorageRaCom")
                .Build();

                Request<HeaderObject, PutCertificateRequestReq> storageMessageObject = new RequestBuilder<HeaderObject, PutCertificateRequestReq>()
                .SetBody(body)
                .SetHeader(header)
                .SetProductName("Billing Certification Authority")
                .SetProductVersion("4.00")
                .Build();

                // Success means only that PreParse accepted the answer; its content is discarded.
                XMLUtils.PreParse(await SendOnStorageAsync(storageMessageObject, StorageSubTypes.PutCertificateRequest, true));
            }
            catch(Exception ex)
            {
                this._log.LogError(ex, "PutCertificateRequestAsync FAILED!!!");
                throw;
            }
        }

        /// <summary>
        /// Sends a request for sending an agreement for the certificate from RA System to the Storage server
        /// </summary>
        /// <param name="body"></param>
        /// <returns></returns>
        public async Task PutCertificateAgreementAsync(PutCertAgreementReq body)
        {
            try
            {
                // Unlike PutCertificateRequestAsync, no CheckServerUrl or
                // CheckOperatorSignerAndRaCode call precedes this send.
                this._log.LogInformation("PutCertificateAgreementAsync...");

                this._log.LogInformation("Creating communication xml file");
                HeaderObject header = new HeaderBuilder()
                .SetAnswerFormat(AnswerLanguage.ToString())
                .SetClient(_clientName)
                .SetSubtype(StorageSubTypes.PutCertificateAgreement)
                .SetType("1", "StorageRaCom")
                .Build();

                Request<HeaderObject, PutCertAgreementReq> storageMessageObject = new RequestBuilder<HeaderObject, PutCertAgreementReq>()
                .SetBody(body)
                .SetHeader(header)
                .SetProductName("Billing Certification Authority")
                .SetProductVersion("4.00")
                .Build();

                // Same handling as the request upload: the answer is pre-parsed and then dropped.
                XMLUtils.PreParse(await SendOnStorageAsync(storageMessageObject, StorageSubTypes.PutCertificateAgreement, true));
            }
            catch(Exception ex)
            {
                this._log.LogError(ex, "PutCertificateAgreementAsync FAILED!!!");
                throw;
            }
        }
    }
}
