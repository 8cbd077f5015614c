/*
 * Sends an applicant identification request to an identity provider through the base connector.
 * After checking the server URL and operator signer, it builds a type "2" header and a request
 * around the caller's body, sends it with SendGeneralAsync and parses the reply. A
 * CAServerException raised while sending or parsing is turned into an IdPIdentificationException
 * with the same code, message and data.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using RAConnection.Abstraction;
using RAConnection.Common;
using RAConnection.Common.Builders;
using RAConnection.Exceptions;
using RAConnection.IdP.Identification;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace RAConnection
{
	public partial class IdpConnector : BaseConnector, IIdPConnector
	{
		/// <summary>
		/// The public constructor fixes the client type to "IdP". The protected one lets derived
		/// connectors supply their own.
		/// </summary>
		public IdpConnector(ILoggerFactory loggerFactory, HttpClient httpClient, string clientName) : this(loggerFactory, httpClient, "IdP", clientName)
		{
		}

		protected IdpConnector(ILoggerFactory loggerFactory, HttpClient httpClient, string clientType, string clientName)
			: base((loggerFactory ?? NullLoggerFactory.Instance).CreateLogger<IdpConnector>(), httpClient, clientType, clientName)
		{
		}

		/// <summary>
		/// Identification request holding information about IdP identification. 
		/// This request is sent to IdP identification point and is processed as an identification request.
		/// </summary>
		public virtual async Task IdentifyApplicantAsync(IdentificationReq identificationReq)
		{
			_logger.LogInformation("IdentifyApplicantAsync...");

			CheckServerUrl();
			CheckOperatorSignerAndRaCode();

			_logger.LogInformation("Creating communication XML message");
			// The answer format here is AnswerLanguage.ToString(), the enum member's name. The CA
			// connector instead maps its language to "en" or "cs".
			var header = new HeaderBuilder().SetType("2", "IdPRaCom").SetAnswerFormat(AnswerLanguage.ToString(), null).SetSubtype(IdpSubTypes.Identification).SetClient(ClientName).Build();

			var request = new RequestBuilder<HeaderObject, IdentificationReq>().SetHeader(header)
				.SetBody(identificationReq).SetProductVersion("1.00").SetProductName("Identity Provider DORTELOR").Build();

			// Only sending and parsing are inside the try. Failures in the checks or the builders
			// above propagate without this log entry or conversion.
			try
			{
				ParseResponse(await SendGeneralAsync(request, "", true));
			}
			catch (Exception ex)
			{
				_logger.LogError(ex, "IdentifyApplicantAsync FAILED!!!");
				// A CAServerException is rewrapped with its Code, Message and NewData kept. Any
				// other exception is rethrown unchanged after logging.
				if (ex is CAServerException caExc)
					throw new IdPIdentificationException(caExc.Code, caExc.Message, caExc.NewData);
				else throw;
			}
		}
	}
}
