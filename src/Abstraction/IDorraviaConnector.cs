/*
 * Declares the asynchronous calls a DORRAVIA connector offers. Three of them return a bare Task
 * and take at most a request body. The other four return typed response objects, built from the
 * request and response types in the imported namespaces.
 */
using System.Threading.Tasks;
using RAConnection.DORRAVIA.BelongsCertificateOperator;
using RAConnection.DORRAVIA.GetCertHolderData;
using RAConnection.DORRAVIA.GetPayParents;
using RAConnection.DORRAVIA.GetProtocol;
using RAConnection.DORRAVIA.GetQSCD;

namespace RAConnection.Abstraction
{
    public interface IDorraviaConnector
    {
        Task BelongCertificateOperatorAsync(BelongsCertOperatorReq body);

        Task ControlOperatorAsync();

        Task TestConnectionAsync();

        Task<GetPayParentsResp> GetPayParentsAsync(GetPayParentsReq body);

        Task<GetQscdResp> GetQscdAsync();

        Task<GetCertHolderResp> GetCertHolderAsync(GetCertHolderReq body);

        Task<GetProtocolResp> GetProtocolAsync(GetProtocolReq body);
    }
}
