/*
 * Declares asynchronous storage service calls: a connection test and uploads of a certificate
 * request and a certificate agreement, none returning data.
 */
using System.Threading.Tasks;
using RAConnection.Storage.PutCertificateAgreement;
using RAConnection.Storage.PutCertificateRequest;

namespace RAConnection.Abstraction
{
    public interface IStorageConnector
    {
        public Task TestConnectionAsync();
        public Task PutCertificateRequestAsync(PutCertificateRequestReq body);
        public Task PutCertificateAgreementAsync(PutCertAgreementReq body);
    }
}
