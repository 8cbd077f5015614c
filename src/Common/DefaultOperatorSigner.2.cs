/*
 * Signs request bytes with an operator certificate's private key and returns an encoded CMS/PKCS#7
 * SignedData message that carries the data inside it. The async method only runs the synchronous
 * signing on the thread pool through Task.Run, so the certificate is read when the task runs, not
 * when the method is called.
 */
using RAConnection.Abstraction;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

namespace RAConnection.Common
{
    public class DefaultOperatorSigner : IOperatorSigner
    {
        private const string OID_SHA256 = "2.16.840.1.101.3.4.2.1";

        public DefaultOperatorSigner(X509Certificate2 operatorCertificate)
        {
            this.OperatorCertificate = operatorCertificate;
        }

        public X509Certificate2 OperatorCertificate { get; set; }

        public Task<byte[]> SignRequestDataAsync(byte[] requestData)
        {
            return Task.Run(() =>
            {
                return this.SignRequestData(requestData);
            });
        }

        private byte[] SignRequestData(byte[] requestData)
        {

            // A missing certificate, or one without a private key, fails before any CMS work; the
            // exception surfaces through the returned task.
            if (this.OperatorCertificate == null || !this.OperatorCertificate.HasPrivateKey)
            {
                throw new Org.BouncyCastle.Security.Certificates.CertificateException("Certificate is null or has not private key");
            }

            // detached=false embeds requestData in the encoded message, so data and signature
            // travel together.
            var signedCms = new SignedCms(new ContentInfo(requestData), false);

            // SHA-256 digest; only the signer's own certificate, not its chain, is placed in the
            // message.
            var signer = new CmsSigner(this.OperatorCertificate)
            {
                DigestAlgorithm = new Oid(OID_SHA256),
                IncludeOption = X509IncludeOption.EndCertOnly,
                Certificate = this.OperatorCertificate,
            };

            // silent=false lets the key provider prompt for key access if it needs to.
            signedCms.ComputeSignature(signer, false);

            return signedCms.Encode();
        }
    }
}
