/*
 * Signs request bytes as a CMS/PKCS#7 SignedData with an operator certificate that must hold a
 * private key, using SHA-256 as the digest and embedding only the signer's own certificate. The
 * async method runs the synchronous signing on the thread pool and returns the encoded message.
 */
using Newtonsoft.Json;
using Org.BouncyCastle.Security.Certificates;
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
            OperatorCertificate = operatorCertificate;
        }

        public X509Certificate2 OperatorCertificate { get; set; }

        public Task<byte[]> SignRequestDataAsync(byte[] requestData)
        {
            return Task.Run(() => SignRequestData(requestData));
        }

        private byte[] SignRequestData(byte[] requestData)
        {
            // Signing needs the private key, so a missing certificate and a certificate with only
            // a public key are both rejected before any CMS work starts.
            if (OperatorCertificate is null || !OperatorCertificate.HasPrivateKey)
            {
                throw new CertificateException("Certificate is null or has not private key");
            }

            // Passing false for detached keeps the request bytes inside the message, so the
            // receiver gets the content and the signature together.
            var cms = new SignedCms(new ContentInfo(requestData), false);

            var cmsSigner = new CmsSigner(OperatorCertificate)
            {
                DigestAlgorithm = new Oid(OID_SHA256),
                IncludeOption = System.Security.Cryptography.X509Certificates.X509IncludeOption.EndCertOnly,
                Certificate = OperatorCertificate,
            };

            // Passing false for silent lets the platform show a PIN or key-access prompt if the
            // key store asks for one.
            cms.ComputeSignature(cmsSigner, false);

            return cms.Encode();
        }

    }
}
