/*
 * Builds XML requests for a certification authority, sends them through the base connector and
 * returns the replies as deserialized objects. Each public operation follows the same path: check
 * the server URL (and, for most operations, the operator signer and RA code), build a header and a
 * request with a product name and version, send it, then pass the reply to XMLUtils.PreParse or
 * DeserializeXml. Failures are logged and rethrown unchanged. The request-id and certificate
 * caches go to the base class, with null replaced by shared null caches. The
 * provisioning-certificate cache stays here, may be null, and is keyed by ServerUrl.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using RAConnection.Abstraction;
using RAConnection.Abstraction.Cache;
using RAConnection.CA.Builders;
using RAConnection.CA.CancelReq;
using RAConnection.CA.GetCert;
using RAConnection.CA.GetCert4Card;
using RAConnection.CA.GetProvCert;
using RAConnection.CA.GetReqId;
using RAConnection.CA.GetSaveReq;
using RAConnection.CA.GetUserCerts;
using RAConnection.CA.PutReq;
using RAConnection.CA.PutRenReq;
using RAConnection.CA.RevokeCert;
using RAConnection.CA.TestCon;
using RAConnection.Common;
using RAConnection.Common.Builders;
using RAConnection.XML.CA;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace RAConnection
{
	/// <summary>
	/// Operations that return no response object rely on XMLUtils.PreParse of the reply to surface
	/// CA errors before the method completes.
	/// </summary>
	public class CaConnector : BaseConnector, DorteLorConnector
	{
		/// <summary>
		/// Typed view of the base _logger, so log entries carry the CaConnector category.
		/// </summary>
		private readonly ILogger<CaConnector> _log;
		private readonly IGetProvCertCache _getProvCertCache;

		/// <summary>
		/// GetCertificateAsync compares the reply's ReqInfo.State with the first two values. Either
		/// of them means the request is finished, and its cache entry is dropped.
		/// </summary>
		public const string GETCERT_STATE_REJECTED = "rejected", GETCERT_STATE_CERTISSUED = "certissued", GETCERT_STATE_INPROCESS = "inprocess";

		/// <summary>
		/// Any cache may be null: a null request cache stores nothing, and a null prov cert cache
		/// downloads anew each time.
		/// </summary>
		public CaConnector(HttpClient httpClient, ILoggerFactory loggerFactory, string clientName, IGetReqIdCache getReqIdCache, IGetCertCache getCertCache, IGetProvCertCache getProvCertCache)
			: base((loggerFactory ?? NullLoggerFactory.Instance).CreateLogger<CaConnector>(), httpClient, "CA", clientName, getReqIdCache ?? NullGetReqIdCache.Shared, getCertCache ?? NullGetCertCache.Shared)
		{
			// The cast matches the logger that the constructor initializer creates with
			// CreateLogger<CaConnector>.
			_log = (ILogger<CaConnector>)_logger;
			_getProvCertCache = getProvCertCache;
		}

		/// <summary>
		/// This getter can return null. The other two return the caches that the constructor
		/// substituted when null was passed.
		/// </summary>
		public IGetProvCertCache GetProvCertCache { get => _getProvCertCache; }
		public IGetReqIdCache GetReqIdCache { get => _getReqIdCache; }
		public IGetCertCache GetCertCache { get => _getCertCache; }

		/// <summary>
		/// Only the request-id and certificate caches are cleared. Cached provisioning certificates
		/// stay.
		/// </summary>
		public async Task ClearRequestCacheAsync()
		{
			_log.LogInformation($"Clearing cache...");

			// The caches are cleared one after the other. If the first call throws, the second
			// cache is left untouched.
			await _getReqIdCache.ClearCacheAsync();
			await _getCertCache.ClearCacheAsync();
		}

		/// <summary>
		/// Gets provisioning certificates.
		/// </summary>
		public async Task<GetProvCertResponse> GetProvCertAsync()
		{
			try
			{
				_log.LogInformation($"{nameof(GetProvCertAsync)}()...");

				CheckServerUrl();
				// With no cache configured, xmlResp is null, and the code below always downloads.
				var xmlResp = _getProvCertCache == null ? null : await _getProvCertCache.TryGetFromCacheAsync(ServerUrl);

				// A cached value that is empty or whitespace counts as a miss, just like a missing
				// entry.
				if (string.IsNullOrWhiteSpace(xmlResp))
				{
					// If the download throws or the CA answers an error, nothing is added to the
					// cache, and the next call tries online again.
					xmlResp = await GetProvCertOnlineAsync(ServerUrl, AnswerLanguage);
					XMLUtils.PreParse(xmlResp);
					if (_getProvCertCache != null)
						await _getProvCertCache.AddToCacheAsync(ServerUrl, xmlResp);
				}

				// A cache hit skips both the network call and PreParse. The stored text is
				// deserialized again on every call.
				return XMLUtils.DeserializeXml<GetProvCertResponse>(xmlResp);
			}
			catch (Exception ex)
			{
				_log.LogError(ex, $"{nameof(GetProvCertAsync)}() FAILED!!!");
				throw;
			}
		}
		/// <summary>
		/// The caUrl argument does not reach the request built here. The send relies on the
		/// connector's own state.
		/// </summary>
		private async Task<string> GetProvCertOnlineAsync(string caUrl, AnswerFormatLanguages language)
		{
			_log.LogInformation($"Downloading getprovcert from CA...");
			_log.LogInformation($"Creating xml communication file...");

			//use builders to create xml request
			//set header
			var header = new HeaderBuilder().SetClient(ClientName).SetType("1", "racom").SetSubtype(HeaderObject.CASubTypes.getprovcert)
				.SetAnswerFormat(language == AnswerFormatLanguages.en ? "en" : "cs", new List<string> { "DORTELOR/Root", "NBUSR/Root", "NBUSR/ACA" }).Build();
			//set body
			var body = EmptyBodyBuilder.Build();
			//set request
			var request = new RequestBuilder<HeaderObject, EmptyBody>().SetProductName("Certification Authority").SetProductVersion("9.0")
										.SetHeader(header).SetBody(body).Build();

			// Sent unsigned, unlike most calls in this class.
			return await SendOnCaAsync(request, HeaderObject.CASubTypes.getprovcert, false);
		}

		/// <summary>
		/// Has no return value. The CA reply is only run through PreParse and then discarded.
		/// </summary>
		public async Task CancelReqAsync(string requestId)
		{
			try
			{
				_log.LogInformation($"{nameof(CancelReqAsync)}()...");

				CheckServerUrl();
				// This check runs before anything is built, so a connector without operator signer
				// or RA code fails without contacting the server.
				CheckOperatorSignerAndRaCode();

				//use builders to create xml request
				//set header
				_log.LogInformation("Creating request xml");
				// The language mapping used in every header here sends "en" only for
				// AnswerFormatLanguages.en. Every other value becomes "cs".
				var header = new HeaderBuilder().SetClient(ClientName).SetAnswerFormat(AnswerLanguage == AnswerFormatLanguages.en ? "en" : "cs", null).SetType("1", "racom")
					.SetSubtype(HeaderObject.CASubTypes.cancelreq)
					.Build();
				//set body
				var body = new CancelReqBodyBuilder().SetRequestId(requestId).Build();
				//set request
				var request = new RequestBuilder<HeaderObject, CancelReqBody>().SetBody(body).SetHeader(header).SetProductName("Certification Authority").SetProductVersion("7.06").Build();

				//call server
				XMLUtils.PreParse(await SendOnCaAsync(request, HeaderObject.CASubTypes.cancelreq, true));
			}
			catch (Exception ex)
			{
				_log.LogError(ex, "CancelReqAsync FAILED!!!");
				throw;
			}
		}

		/// <summary>
		/// The caller builds the whole body. This method only wraps it in a header, sends it and
		/// deserializes the reply.
		/// </summary>
		public async Task<GetCertRespBody> GetCertificateAsync(GetCertReqBody body)
		{
			try
			{
				_log.LogInformation($"GetCertificateAsync...");

				CheckServerUrl();
				CheckOperatorSignerAndRaCode();

				//use builders to create xml request
				_log.LogInformation("Creating communication xml file");
				var header = new HeaderBuilder().SetClient(ClientName).SetSubtype(HeaderObject.CASubTypes.getcert).SetType("1", "racom")
					.SetAnswerFormat(AnswerLanguage == AnswerFormatLanguages.en ? "en" : "cs", null).Build();
				var request = new RequestBuilder<HeaderObject, GetCertReqBody>().SetBody(body).SetHeader(header).SetProductName("Certification Authority").SetProductVersion("9.0").Build();

				//call ca
				var respObject = XMLUtils.DeserializeXml<GetCertRespBody>(await SendOnCaAsync(request, HeaderObject.CASubTypes.getcert, true));
				// The null-conditional chain treats a null response or a missing ReqInfo as not
				// final, so no removal happens. For example, State "inprocess" keeps the entry for
				// a later poll, while "certissued" removes it.
				if (respObject?.ReqInfo?.State == GETCERT_STATE_CERTISSUED || respObject?.ReqInfo?.State == GETCERT_STATE_REJECTED)
				{
					// A cache failure is only a warning. The certificate response is still
					// returned to the caller.
					try
					{
						// The entry is identified by ServerUrl plus the request id, serial number
						// and key digest taken from the request body. A null body passes nulls for
						// all three.
						await _getCertCache.TryRemoveFromCacheAsync(ServerUrl, body?.ReqID, body?.CertSN, body?.KeyDigest);
					}
					catch (Exception ex)
					{
						_log.LogWarning(ex, $"Error while deleting item from cache!!!!");
					}
				}

				return respObject;
			}
			catch (Exception ex)
			{
				_log.LogError(ex, "GetCertificateAsync FAILED!!!");
				throw;
			}
		}

		/// <summary>
		/// Unlike the other operations, this one skips the operator signer and RA code check. Its
		/// header sets only the type, with no client, subtype or answer format.
		/// </summary>
		public async Task<GetCert4CardResp> GetCert4CardAsync(GetCert4CardReq body)
		{
			try
			{
				_log.LogInformation($"GetCert4CardAsync...");

				CheckServerUrl();

				//use builders to create xml request
				_log.LogInformation("Creating communication xml file");
				var header = new HeaderBuilder().SetType("1", "getcert4card")
												.Build();
				var request = new RequestBuilder<HeaderObject, GetCert4CardReq>().SetBody(body).SetHeader(header).SetProductName("Certification Authority").SetProductVersion("9.0").Build();

				//call ca
				return XMLUtils.DeserializeXml<GetCert4CardResp>(await SendClearXmlOnCa(request, HeaderObject.CASubTypes.getcert4card));
			}
			catch (Exception ex)
			{
				_log.LogError(ex, "GetCert4CardAsync FAILED!!!");
				throw;
			}
		}

		/// <summary>
		/// Sends an empty body. The CA returns the new request id in the deserialized response.
		/// </summary>
		public async Task<GetReqIdResp> GetReqIdAsync()
		{
			try
			{
				_log.LogInformation($"GetReqIdAsync...");

				CheckServerUrl();
				CheckOperatorSignerAndRaCode();

				//use builders to create xml request
				_log.LogInformation("Creating communication xml file");

				//set header
				var header = new HeaderBuilder().SetAnswerFormat(AnswerLanguage == AnswerFormatLanguages.en ? "en" : "cs", null).SetClient(ClientName).SetSubtype(HeaderObject.CASubTypes.getreqid)
					.SetType("1", "racom").Build();
				//set body
				var body = EmptyBodyBuilder.Build();
				//set request
				var request = new RequestBuilder<HeaderObject, EmptyBody>().SetBody(body).SetHeader(header).SetProductName("Certification Authority").SetProductVersion("7.06").Build();

				//call ca
				return XMLUtils.DeserializeXml<GetReqIdResp>(await SendOnCaAsync(request, HeaderObject.CASubTypes.getreqid, true));
			}
			catch (Exception ex)
			{
				_log.LogError(ex, "GetReqIdAsync FAILED!!!");
				throw;
			}
		}

		/// <summary>
		/// The given fileReqID becomes the body's request-file id. A null value is passed to the
		/// builder unchanged.
		/// </summary>
		public async Task<GetSaveReqResp> GetSaveReqAsync(string fileReqID)
		{
			try
			{
				_log.LogInformation($"GetSaveReqAsync...");

				CheckServerUrl();
				CheckOperatorSignerAndRaCode();

				//use builders to create xml request
				_log.LogInformation("Creating communication xml file");

				//set header
				var header = new HeaderBuilder().SetAnswerFormat(AnswerLanguage == AnswerFormatLanguages.en ? "en" : "cs", null)
					.SetClient(ClientName).SetSubtype(HeaderObject.CASubTypes.getsavereq).SetType("1", "racom").Build();
				//set body
				var body = new GetSaveReqReqBuilder().SetReqFileID(fileReqID).Build();
				//set request
				var request = new RequestBuilder<HeaderObject, GetSaveReqReq>().SetBody(body).SetHeader(header).SetProductName("Certification Authority").SetProductVersion("7.8").Build();

				// Product version "7.8" here differs from the other operations. Each operation
				// keeps the version string it is built with.
				return XMLUtils.DeserializeXml<GetSaveReqResp>(await SendOnCaAsync(request, HeaderObject.CASubTypes.getsavereq, true));
			}
			catch (Exception ex)
			{
				_log.LogError(ex, "GetSaveReqAsync FAILED!!!");
				throw;
			}
		}

		/// <summary>
		/// Submits a new request that the caller has already built. No response object is returned,
		/// only PreParse runs on the reply.
		/// </summary>
		public async Task PutReqAsync(PutReqReq body)
		{
			try
			{
				_log.LogInformation($"PutReqAsync...");

				CheckServerUrl();
				CheckOperatorSignerAndRaCode();

				//use builders to create xml request
				_log.LogInformation("Creating communication xml");
				// This is the only header here with type "3". All other CA operations use type
				// "1".
				var header = new HeaderBuilder().SetAnswerFormat(AnswerLanguage == AnswerFormatLanguages.en ? "en" : "cs", null).SetClient(ClientName).SetSubtype(HeaderObject.CASubTypes.putreq)
					.SetType("3", "racom").Build();
				var request = new RequestBuilder<HeaderObject, PutReqReq>().SetBody(body).SetHeader(header).SetProductName("Certification Authority").SetProductVersion("9.20.0").Build();

				//call ca
				XMLUtils.PreParse(await SendOnCaAsync(request, HeaderObject.CASubTypes.putreq, true));
			}
			catch (Exception ex)
			{
				_log.LogError(ex, "PutReqAsync FAILED!!!");
				throw;
			}
		}

		/// <summary>
		/// Submits a renewal request. Its flow matches PutReqAsync, except for the header type "1"
		/// and product version "9.17.0".
		/// </summary>
		public async Task PutRenReqAsync(PutRenReqReq body)
		{
			try
			{
				_log.LogInformation($"PutRenReqAsync...");

				CheckServerUrl();
				CheckOperatorSignerAndRaCode();

				//use builders to create xml request
				_log.LogInformation("Creating communication xml");
				var header = new HeaderBuilder().SetAnswerFormat(AnswerLanguage == AnswerFormatLanguages.en ? "en" : "cs", null).SetClient(ClientName).SetSubtype(HeaderObject.CASubTypes.putrenreq)
					.SetType("1", "racom").Build();
				var request = new RequestBuilder<HeaderObject, PutRenReqReq>().SetBody(body).SetHeader(header).SetProductName("Certification Authority").SetProductVersion("9.17.0").Build();

				//call ca
				XMLUtils.PreParse(await SendOnCaAsync(request, HeaderObject.CASubTypes.putrenreq, true));
			}
			catch (Exception ex)
			{
				_log.LogError(ex, "PutRenReqAsync FAILED!!!");
				throw;
			}
		}

		/// <summary>
		/// Revocation returns nothing. A rejected revocation shows up only as an exception from
		/// sending or PreParse.
		/// </summary>
		public async Task RevokeCertAsync(RevokeCertReq body)
		{
			try
			{
				_log.LogInformation($"RevokeCertAsync...");

				CheckServerUrl();
				CheckOperatorSignerAndRaCode();

				//use builders to create xml request
				_log.LogInformation("Creating communication xml");
				var header = new HeaderBuilder().SetAnswerFormat(AnswerLanguage == AnswerFormatLanguages.en ? "en" : "cs", null).SetClient(ClientName).SetSubtype(HeaderObject.CASubTypes.revokecert)
													.SetType("1", "racom").Build();
				var request = new RequestBuilder<HeaderObject, RevokeCertReq>().SetBody(body).SetHeader(header).SetProductName("Certification Authority").SetProductVersion("9.19.01").Build();

				//call ca
				XMLUtils.PreParse(await SendOnCaAsync(request, HeaderObject.CASubTypes.revokecert, true));
			}
			catch (Exception ex)
			{
				_log.LogError(ex, "RevokeCertAsync FAILED!!!");
				throw;
			}
		}

		public async Task<TestConResp> TestConAsync(TestConReq body)
		{
			try
			{
				_log.LogInformation($"TestConAsync...");

				// Only the server URL is checked before testing the connection. The request is
				// sent unsigned.
				CheckServerUrl();
				
				_log.LogInformation($"Creating xml communication file");

				//use builders to create xml request
				var header = new HeaderBuilder().SetAnswerFormat(AnswerLanguage == AnswerFormatLanguages.en ? "en" : "cs", null).SetClient(ClientName).SetSubtype(HeaderObject.CASubTypes.testcon)
					.SetType("1", "racom").Build();
				// Like GetProvCert, this operation passes false as the last argument to
				// SendOnCaAsync. Every other call here passes true.
				var request = new RequestBuilder<HeaderObject, TestConReq>().SetBody(body).SetHeader(header).SetProductName("Certification Authority").SetProductVersion("7.06").Build();

				//call ca
				return XMLUtils.DeserializeXml<TestConResp>(await SendOnCaAsync(request, HeaderObject.CASubTypes.testcon, false));
			}
			catch (Exception ex)
			{
				_log.LogError(ex, "TestConAsync FAILED!!!");
				throw;
			}
		}

		/// <summary>
		/// Looks up a user's certificates with a caller-built query. The reply is deserialized into
		/// GetUserCertsResp without being cached.
		/// </summary>
		public async Task<GetUserCertsResp> GetUserCertsAsync(GetUserCertsReq body)
		{
			try
			{
				_log.LogInformation($"GetUserCertsAsync...");

				CheckServerUrl();
				CheckOperatorSignerAndRaCode();

				_log.LogInformation($"Creating xml communication file");

				//use builders to create xml request
				var header = new HeaderBuilder().SetAnswerFormat(AnswerLanguage == AnswerFormatLanguages.en ? "en" : "cs", null)
				.SetClient(ClientName).SetSubtype(HeaderObject.CASubTypes.getusercerts)
				.SetType("1", "racom")
				.Build();


				var request = new RequestBuilder<HeaderObject, GetUserCertsReq>().SetBody(body)
							.SetHeader(header).SetProductName("Certification Authority")
							.SetProductVersion("9.20.0").Build();

				//call ca
				return XMLUtils.DeserializeXml<GetUserCertsResp>(await SendOnCaAsync(request, HeaderObject.CASubTypes.getusercerts, true));
			}
			catch (Exception ex)
			{
				_log.LogError(ex, "GetUserCertsAsync FAILED!!!");
				throw;
			}
		}
	}
}
