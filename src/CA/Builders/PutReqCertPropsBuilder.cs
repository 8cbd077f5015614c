/*
 * Collects certificate properties through chained setters, and Build turns them into a
 * PutReqCertProps. Each setter overwrites its field and returns the same builder. Build checks the
 * challenge password, the certificate type and _mpsvIk before copying every field, and any other
 * value left unset stays null. The bool setters store the strings "yes" or "no" rather than
 * booleans. Build may be called more than once, and every result shares the same Psd2Object
 * instance.
 */
using RAConnection.CA.PutReq;
using RAConnection.Exceptions;
using System.Collections.Generic;

namespace RAConnection.CA.Builders
{

    public class PutReqCertPropsBuilder
    {

        private string _certChallengePwd;
        private string _certType;
        private string _serverCertSN;
        private string _publicate;
        /// <summary>
        /// Nullable so that a request without a SetCertSend call carries null rather than the
        /// enum's default member.
        /// </summary>
        private PutReqCertPropsSendCert? _sendCert;
        /// <summary>
        /// Nullable for the same reason: without a SetCertValidity call, CertValidity stays null
        /// rather than 0.
        /// </summary>
        private int? _validity;
        private string _issuer;
        private string _policy;
        private string _mpsvIk;
        private string _transparency;
        private Psd2Object _psd2;

        public PutReqCertPropsBuilder()
        {
        }

        public PutReqCertProps Build()
        {
            // Checks run in this order and the first failure throws RaReqBadDataEx; a string of
            // only whitespace counts as empty.
            if (string.IsNullOrWhiteSpace(_certChallengePwd))
            {
                throw new RaReqBadDataEx("CertChallengePassword cannot be null or empty");
            }
            if (string.IsNullOrWhiteSpace(_certType))
            {
                throw new RaReqBadDataEx("CertType cannot be null or empty");
            }
            // SetMpsvik always writes "yes" or "no", so this throws only when SetMpsvik was never
            // called; passing false still passes the check.
            if (string.IsNullOrWhiteSpace(_mpsvIk))
            {
                throw new RaReqBadDataEx("MpsvIk cannot be null or empty");
            }
            return new PutReqCertProps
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
        }

        public PutReqCertPropsBuilder SetCertChallengePassword(string challengePassword)
        {
            _certChallengePwd = challengePassword;
            return this;
        }

        public PutReqCertPropsBuilder SetCertType(string certType)
        {
            _certType = certType;
            return this;
        }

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
        /// Creates a fresh Psd2Object on each call and keeps the caller's role list by reference,
        /// so later changes to that list show up in objects already built.
        /// </summary>
        public PutReqCertPropsBuilder SetPsd2(string registrarName, string registrarId, List<string> registrarRoles)
        {
            _psd2 = new Psd2Object
            {
                RegistrarID = registrarId,
                RegistrarName = registrarName,
                RolesOfPSP = registrarRoles
            };
            return this;
        }
    }
}
