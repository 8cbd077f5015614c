/*
 * Collects the certificate properties of a renewal request. The serial numbers of the certificate
 * being renewed and of the signing certificate are required. Optional fields are the renewal date,
 * challenge password, type, publication, delivery, validity, policy and an MpsvIk flag. Setters
 * turn boolean inputs into "yes"/"no" text and store the rest as given. Build requires both serial
 * numbers to be non-blank and copies all fields into a new PutRenReqCertProps.
 */
using System;
using RAConnection.CA.PutReq;
using RAConnection.CA.PutRenReq;
using RAConnection.Exceptions;

namespace RAConnection.CA.Builders
{
    /// <summary>
    /// Builder for PutRenReqCertProps object.
    /// </summary>
    public class PutRenReqCertPropsBuilder
    {
        private string _renewalCertSN;
        private string _signCertSN;
        /// <summary>
        /// The nullable fields stay null until their setter runs, so an unset date, delivery mode
        /// or validity is null in the built object rather than a default value.
        /// </summary>
        private DateTime? _renewalDate;
        private string _certChallengePwd;
        private string _certType;
        private string _certPublication;
        private PutReqCertPropsSendCert? _certSend;
        private int? _certValidity;
        private string _certPolicy;
        private string _mpsvIk;

        /// <summary>
        /// Build PutRenReqCertProps object.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="RaReqBadDataEx"></exception>
        public PutRenReqCertProps Build()
        {
            // The renewal serial number is checked before the signing serial number, and the first
            // missing one is named in the exception.
            if (string.IsNullOrWhiteSpace(_renewalCertSN))
            {
                throw new RaReqBadDataEx("RenewalCertSN is required");
            }
            if (string.IsNullOrWhiteSpace(_signCertSN))
            {
                throw new RaReqBadDataEx("SignCertSN is required");
            }

            return new PutRenReqCertProps
            {
                CertChallengePassword = _certChallengePwd,
                CertPolicy = _certPolicy,
                CertPublication = _certPublication,
                CertSend = _certSend,
                CertType = _certType,
                CertValidity = _certValidity,
                MpsvIk = _mpsvIk,
                RenewalCertSN = _renewalCertSN,
                RenewalDate = _renewalDate,
                SignCertSN = _signCertSN
            };
        }

        /// <summary>
        /// Required.
        /// </summary>
        /// <param name="renewalCertSN"></param>
        /// <returns></returns>
        public PutRenReqCertPropsBuilder SetRenewalCertSN(string renewalCertSN)
        {
            _renewalCertSN = renewalCertSN;
            return this;
        }

        /// <summary>
        /// Required.
        /// </summary>
        /// <param name="signCertSN"></param>
        /// <returns></returns>
        public PutRenReqCertPropsBuilder SetSignCertSN(string signCertSN)
        {
            _signCertSN = signCertSN;
            return this;
        }

        /// <summary>
        /// Optional.
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public PutRenReqCertPropsBuilder SetRenewalDate(DateTime date)
        {
            // The DateTime is stored exactly as given; no range check is made.
            _renewalDate = date;
            return this;
        }

        /// <summary>
        /// Optional.
        /// </summary>
        /// <param name="challengePassword"></param>
        /// <returns></returns>
        public PutRenReqCertPropsBuilder SetCertChallengePassword(string challengePassword)
        {
            // Kept as plain text in the builder and copied into the built object unchanged.
            _certChallengePwd = challengePassword;
            return this;
        }

        /// <summary>
        /// Optional.
        /// </summary>
        /// <param name="certType"></param>
        /// <returns></returns>
        public PutRenReqCertPropsBuilder SetCertType(string certType)
        {
            _certType = certType;
            return this;
        }

        /// <summary>
        /// Optional.
        /// </summary>
        /// <param name="publicate"></param>
        /// <returns></returns>
        public PutRenReqCertPropsBuilder SetCertPublication(bool publicate)
        {
            // Turns the boolean into the text the request uses: true gives "yes" and false gives
            // "no". Without a call the field stays null, which is different from "no".
            _certPublication = publicate ? "yes" : "no";
            return this;
        }

        /// <summary>
        /// Optinal.
        /// </summary>
        /// <param name="sendCert"></param>
        /// <returns></returns>
        public PutRenReqCertPropsBuilder SetCertSend(PutReqCertPropsSendCert sendCert)
        {
            _certSend = sendCert;
            return this;
        }

        /// <summary>
        /// Optional.
        /// </summary>
        /// <param name="validity"></param>
        /// <returns></returns>
        public PutRenReqCertPropsBuilder SetCertValidity(int validity)
        {
            // Any int is accepted, including zero or negative numbers; no range is enforced here.
            _certValidity = validity;
            return this;
        }

        /// <summary>
        /// Optional.
        /// </summary>
        /// <param name="policy"></param>
        /// <returns></returns>
        public PutRenReqCertPropsBuilder SetCertPolicy(string policy)
        {
            _certPolicy = policy;
            return this;
        }

        /// <summary>
        /// Optional.
        /// </summary>
        /// <param name="addMpsvik"></param>
        /// <returns></returns>
        public PutRenReqCertPropsBuilder SetMpsvik(bool addMpsvik)
        {
            // Uses the same mapping as SetCertPublication: true becomes "yes" and false becomes
            // "no", and never calling it leaves the field null.
            _mpsvIk = addMpsvik ? "yes" : "no";
            return this;
        }
    }
}
