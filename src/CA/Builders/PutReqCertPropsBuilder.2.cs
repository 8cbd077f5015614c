/*
 * Collects certificate properties for a PutReq request through chained setters that each return
 * the same builder. Build then checks the three required values and copies every field into a new
 * PutReqCertProps. The three boolean setters turn their argument into the text "yes" or "no"
 * before storing it. Optional values that were never set reach the result as null. The builder can
 * be reused: later setter calls overwrite earlier ones, and each Build produces a fresh object.
 */
using System.Collections.Generic;
using RAConnection.CA.PutReq;
using RAConnection.Exceptions;

namespace RAConnection.CA.Builders
{
    public class PutReqCertPropsBuilder
    {
        private string _certChallengePwd;
        private string _certType;
        private string _serverCertSN;
        /// <summary>
        /// Holds "yes" or "no" from SetSetCertPublication, or null if that setter was never called.
        /// </summary>
        private string _publicate;
        /// <summary>
        /// Nullable so that an unset send option reaches CertSend as null rather than as the enum's
        /// default member.
        /// </summary>
        private PutReqCertPropsSendCert? _sendCert;
        private int? _validity;
        private string _issuer;
        private string _policy;
        /// <summary>
        /// Holds "yes" or "no" from SetMpsvik. Build rejects null or blank here, so SetMpsvik must
        /// be called before Build, but either true or false passes the check.
        /// </summary>
        private string _mpsvIk;
        private string _transparency;
        private Psd2Object _psd2;

        public PutReqCertPropsBuilder()
        {
        }

        /// <summary>
        /// Buduje sekci PutReqCertProps na základě zadaných hodnot je třeba minimálně zadat hodnoty CertChallengePassword, CertType, MpsvIK
        /// </summary>
        /// <returns></returns>
        /// <exception cref="RaReqBadDataEx">Výjimka pokud nejsou zadány povinné hodnoty CertChallengePassword, CertType, MpsvIK</exception>
        public PutReqCertProps Build()
        {
            // The checks run in this order and the first missing value throws. With both password
            // and type unset, the error names only CertChallengePassword.
            if (string.IsNullOrWhiteSpace(_certChallengePwd))
            {
                throw new RaReqBadDataEx("CertChallengePassword cannot be null or empty");
            }

            if (string.IsNullOrWhiteSpace(_certType))
            {
                throw new RaReqBadDataEx("CertType cannot be null or empty");
            }

            if (string.IsNullOrWhiteSpace(_mpsvIk))
            {
                throw new RaReqBadDataEx("MpsvIk cannot be null or empty");
            }

            var generatedCertProps = new PutReqCertProps()
            {
                CertChallengePassword = _certChallengePwd,
                CertType = _certType,
                CertIssuer = _issuer,
                CertPolicy = _policy,
                CertPublication = _publicate,
                CertSend = _sendCert,
                CertTransparency = _transparency,
                CertValidity = _validity,
                MpsvIk = _mpsvIk,
                PSD2 = _psd2,
                ServerCertSN = _serverCertSN
            };

            return generatedCertProps;
        }

        /// <summary>
        /// Nastaví heslo pro výzvu
        /// </summary>
        /// <param name="challengePassword"></param>
        /// <returns></returns>
        public PutReqCertPropsBuilder SetCertChallengePassword(string challengePassword)
        {
            _certChallengePwd = challengePassword;
            return this;
        }

        /// <summary>
        /// Nastaví hodnotu pro element certType
        /// </summary>
        /// <param name="certType"></param>
        /// <returns></returns>
        public PutReqCertPropsBuilder SetCertType(string certType)
        {
            _certType = certType;
            return this;
        }

        /// <summary>
        /// Nastaví sériové číslo stávajícího certifikátu
        /// </summary>
        /// <param name="serverCertSN"></param>
        /// <returns></returns>
        public PutReqCertPropsBuilder SetServerCertSN(string serverCertSN)
        {
            _serverCertSN = serverCertSN;
            return this;
        }

        public PutReqCertPropsBuilder SetSetCertPublication(bool publicate)
        {
            _publicate = publicate ? "yes" : "no";
            return this;
        }

        public PutReqCertPropsBuilder SetCertSend(PutReqCertPropsSendCert sendCert)
        {
            _sendCert = sendCert;
            return this;
        }

        public PutReqCertPropsBuilder SetCertValidity(int validity)
        {
            _validity = validity;
            return this;
        }

        public PutReqCertPropsBuilder SetCertIssuer(string issuer)
        {
            _issuer = issuer;
            return this;
        }

        public PutReqCertPropsBuilder SetCertPolicy(string policy)
        {
            _policy = policy;
            return this;
        }

        /// <summary>
        /// Passing false still stores "no", which satisfies Build; only never calling this method
        /// leaves the field null.
        /// </summary>
        public PutReqCertPropsBuilder SetMpsvik(bool addMpsvik)
        {
            _mpsvIk = addMpsvik ? "yes" : "no";
            return this;
        }

        public PutReqCertPropsBuilder SetCertTransparency(bool setTransparency)
        {
            _transparency = setTransparency ? "yes" : "no";
            return this;
        }

        /// <summary>
        /// Each call replaces any PSD2 data set before, and none of the arguments are checked here.
        /// </summary>
        public PutReqCertPropsBuilder SetPsd2(string registrarName, string registrarId, List<string> registrarRoles)
        {
            _psd2 = new Psd2Object()
            {
                RegistrarID = registrarId,
                RegistrarName = registrarName,
                RolesOfPSP = registrarRoles
            };
            return this;
        }
    }
}
