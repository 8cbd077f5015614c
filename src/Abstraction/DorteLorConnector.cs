/*
 * Extends IConnector with asynchronous certificate server calls for provisioning data, request
 * ids, saved requests, new and renewal requests, certificate retrieval, card and user certificate
 * queries, revocation, cancellation and connection tests. It also exposes three caches. The
 * request and response types come from the matching CA namespaces.
 */
using System.Threading.Tasks;
using RAConnection.CA.GetCert;
using RAConnection.CA.GetProvCert;
using RAConnection.CA.GetCert4Card;
using RAConnection.CA.GetReqId;
using RAConnection.CA.GetSaveReq;
using RAConnection.CA.PutReq;
using RAConnection.CA.PutRenReq;
using RAConnection.CA.RevokeCert;
using RAConnection.CA.TestCon;
using RAConnection.CA.GetUserCerts;
using RAConnection.Abstraction.Cache;

namespace RAConnection.Abstraction
{
    public interface DorteLorConnector : IConnector
    {
        /// <summary>
        /// The caches are exposed through getters only, so callers can use or clear them but cannot
        /// replace them through this interface.
        /// </summary>
        public IGetProvCertCache GetProvCertCache { get; }
        public IGetReqIdCache GetReqIdCache { get; }
        public IGetCertCache GetCertCache { get; }
        
        public Task ClearRequestCacheAsync();
        public Task<GetProvCertResponse> GetProvCertAsync();
        public Task CancelReqAsync(string requestId);
        public Task<GetCertRespBody> GetCertificateAsync(GetCertReqBody body);
        public Task<GetCert4CardResp> GetCert4CardAsync(GetCert4CardReq body);
        public Task<GetReqIdResp> GetReqIdAsync();
        public Task<GetSaveReqResp> GetSaveReqAsync(string fileReqID);
        /// <summary>
        /// PutReqAsync, PutRenReqAsync, RevokeCertAsync and CancelReqAsync return a bare Task, so a
        /// caller learns the outcome only from completion or a faulted task.
        /// </summary>
        public Task PutReqAsync(PutReqReq body);
        public Task PutRenReqAsync(PutRenReqReq body);
        public Task RevokeCertAsync(RevokeCertReq body);
        public Task<TestConResp> TestConAsync(TestConReq body);
        public Task<GetUserCertsResp> GetUserCertsAsync(GetUserCertsReq body);
    }
}
