/*
 * Turns a GetProtocolReqBody into the transport form of a protocol request: indented JSON with
 * null properties left out, encoded as UTF-8 and then Base64.
 */
using RAConnection.DORRAVIA.GetProtocol;
using RAConnection.Exceptions;

namespace RAConnection.DORRAVIA.Builders
{
	public class GetProtocolReqBuilder
	{
		private GetProtocolReqBody _protocolBody;

		public GetProtocolReq Build()
		{
			if (_protocolBody == null) throw new RaReqBadDataEx($"ProtocolRequest is required");
			var json = Newtonsoft.Json.JsonConvert.SerializeObject(_protocolBody, Newtonsoft.Json.Formatting.Indented, new Newtonsoft.Json.JsonSerializerSettings()
			{
				NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore
			});
			// Base64 uses four characters per three bytes, so 10 bytes of JSON become a
			// 16-character string.
			var bytes = System.Text.Encoding.UTF8.GetBytes(json);
			return new GetProtocolReq()
			{
				ProtocolRequest = System.Convert.ToBase64String(bytes)
			};
		}

		public GetProtocolReqBuilder SetProtocolRequest(GetProtocolReqBody protocolRequest)
		{
			_protocolBody = protocolRequest;
			return this;
		}
	}
}
