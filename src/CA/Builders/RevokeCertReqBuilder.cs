/*
 * Builds a RevokeCertReq from a certificate serial number, an optional challenge password and an
 * optional CRL reason. Build checks only the serial number, and a blank one throws RaReqBadDataEx.
 */
using RAConnection.CA.RevokeCert;
using RAConnection.Exceptions;

namespace RAConnection.CA.Builders
{
    public class RevokeCertReqBuilder
    {

        private string _certSN;
        private string _challengePwd;
        /// <summary>
        /// Nullable so that a revocation without a SetCRLReason call carries no reason instead of
        /// the enum's default member.
        /// </summary>
        private CrlReasons? _crlReason;

        public RevokeCertReqBuilder()
        {
        }

        public RevokeCertReq Build()
        {
            if (string.IsNullOrWhiteSpace(_certSN))
            {
                throw new RaReqBadDataEx("CertSN is required");
            }
            return new RevokeCertReq
            {
                CertChallengePassword = _challengePwd,
                CertSN = _certSN,
                CRLReason = _crlReason
            };
        }

        public RevokeCertReqBuilder SetCertSN(string certSN)
        {
            _certSN = certSN;
            return this;
        }

        public RevokeCertReqBuilder SetCertChallengePassword(string challengePassword)
        {
            _challengePwd = challengePassword;
            return this;
        }

        public RevokeCertReqBuilder SetCRLReason(CrlReasons crlReason)
        {
            _crlReason = crlReason;
            return this;
        }
    }
}
