/*
 * Encodes a GetProtocolReqBody as indented JSON, leaving out null properties. It converts that
 * JSON to UTF-8 bytes and stores the Base64 text of those bytes in GetProtocolReq.ProtocolRequest.
 */
using System;
using System.Text;
using Newtonsoft.Json;
using RAConnection.DORRAVIA.GetProtocol;
using RAConnection.Exceptions;

namespace RAConnection.DORRAVIA.Builders
{
    public class GetProtocolReqBuilder
    {
        private GetProtocolReqBody _protocolBody;
        
        public GetProtocolReq Build()
        {
            if (_protocolBody == null)
            {
                throw new RaReqBadDataEx("ProtocolRequest is required");
            }

            // Ignoring nulls keeps unset optional fields, such as unfilled GetProtocolBodyData
            // values, out of the JSON entirely.
            var jsonObj = JsonConvert.SerializeObject(_protocolBody, Formatting.Indented,
                new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore
                });

            var jsonBytes = Encoding.UTF8.GetBytes(jsonObj);

            return new GetProtocolReq
            {
                ProtocolRequest = Convert.ToBase64String(jsonBytes)
            };
        }

        public GetProtocolReqBuilder SetProtocolRequest(GetProtocolReqBody protocolRequest)
        {
            _protocolBody = protocolRequest;
            return this;
        }
        
    }
}
