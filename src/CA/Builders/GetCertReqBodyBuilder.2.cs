using RAConnection.CA.GetCert;
using RAConnection.Exceptions;

namespace RAConnection.CA.Builders
{
    /// <summary>
    /// Trieda pre vytvorenie objektu GetCertReqBody
    /// </summary>
    public class GetCertReqBodyBuilder
    {
        private string _certSN;
        private string _reqId;
        private string _keyDigest;

        public GetCertReqBodyBuilder()
        {
        }

        /// <summary>
        /// Vráti hotový objekt s nastavenými hodnotami. CertSN, ReqId, a keyDigest nesmú byť všetk naraz Null
        /// </summary>
        /// <returns>Hotový objekt GetCertReqBody</returns>
        /// <exception cref="RaReqBadDataEx"> ak nie je nastavený ani ReqId, KeyDigest, Ani certSN</exception>
        public GetCertReqBody Build()
        {
            // Any single identifier is enough, and the others may stay null; for example, setting
            // only ReqId passes.
            if (string.IsNullOrWhiteSpace(_reqId) && string.IsNullOrWhiteSpace(_keyDigest) &&
                string.IsNullOrWhiteSpace(_certSN))
                throw new RaReqBadDataEx("Atleast one item of ReqId, KeyDigest and CertSN must be filled");

            // Unset identifiers are passed through as null rather than empty strings.
            return new GetCertReqBody()
            {
                CertSN = _certSN,
                KeyDigest = _keyDigest,
                ReqID = _reqId
            };
        }

        /// <summary>
        /// Nastaví hodnotu Certificate s. n. requestu
        /// </summary>
        /// <param name="certSN">Certificate s. n. requestu</param>
        /// <returns>Samého seba pre retazenie</returns>
        public GetCertReqBodyBuilder SetCertSN(string certSN)
        {
            _certSN = certSN;

            return this;
        }
        
        /// <summary>
        /// Nastaví hodnotu Request Id
        /// </summary>
        /// <param name="reqId">Request Id</param>
        /// <returns>Samého seba pre retazenie</returns>
        public GetCertReqBodyBuilder SetReqId(string reqId)
        {
            _reqId = reqId;

            return this;
        }

        /// <summary>
        /// Nastaví hodnotu Key digest
        /// </summary>
        /// <param name="keyDigest">Key digest</param>
        /// <returns>Samého seba pre retazenie</returns>
        public GetCertReqBodyBuilder SetKeyDigest(string keyDigest)
        {
            _keyDigest = keyDigest;

            return this;
        }
    }
}
