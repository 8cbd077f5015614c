using System.Security.Cryptography.X509Certificates;
using RAConnection.CA.RevokeCert;
using RAConnection.Exceptions;

namespace RAConnection.CA.Builders
{
    /// <summary>
    /// Fluent builder for a revocation request; only the serial number is required.
    /// </summary>
    public class RevokeCertReqBuilder
    {
        private string _certSN;
        private string _challengePwd;
        private CrlReasons? _crlReason;

        public RevokeCertReqBuilder()
        {
        }

        /// <summary>
        /// Sestaví objekt RevokeCertReq na základě předaných paramatrů, je komunusi předán minimálně certSN
        /// </summary>
        /// <returns>Instance RevokeCertReq</returns>
        /// <exception cref="RaReqBadDataEx">Výjimka v případě, že není zadáno SerialNumber certifikátu</exception>
        public RevokeCertReq Build()
        {
            // A whitespace-only serial number counts as missing.
            if (string.IsNullOrWhiteSpace(_certSN))
            {
                throw new RaReqBadDataEx("CertSN is required");
            }

            // The challenge password and the CRL reason stay null when not set and are passed on
            // that way.
            var generatedRevokeCertReq = new RevokeCertReq()
            {
                CertChallengePassword = _challengePwd,
                CertSN = _certSN,
                CRLReason = _crlReason
            };

            return generatedRevokeCertReq;
        }

        /// <summary>
        /// Nastaví Serialové číslo pro certifikát, který má být zneplatněn
        /// </summary>
        /// <param name="certSN"></param>
        /// <returns></returns>
        public RevokeCertReqBuilder SetCertSN(string certSN)
        {
            _certSN = certSN;
            return this;
        }

        /// <summary>
        /// Nastaví heslo pro výzvu certifikátu, který má být zneplatněn
        /// </summary>
        /// <param name="challengePassword"></param>
        /// <returns></returns>
        public RevokeCertReqBuilder SetCertChallengePassword(string challengePassword)
        {
            _challengePwd = challengePassword;
            return this;
        }

        /// <summary>
        /// Nastaví důvod zneplatnění 
        /// </summary>
        /// <param name="crlReason"></param>
        /// <returns></returns>
        public RevokeCertReqBuilder SetCRLReason(CrlReasons crlReason)
        {
            _crlReason = crlReason;
            return this;
        }
    }
}
