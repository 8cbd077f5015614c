using RAConnection.CA.GetCert;
using RAConnection.Exceptions;

namespace RAConnection.CA.Builders
{
    /// <summary>
    /// Builder for GetCertReqBody object.
    /// </summary>
    public class GetCertReqBodyBuilder
    {
        private string _certSN;
        private string _reqId;
        private string _keyDigest;

        /// <summary>
        /// Builds GetCertReqBody object.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="RaReqBadDataEx"></exception>
        public GetCertReqBody Build()
        {
            // Any one of the three identifiers is enough. The check fails only when all three are
            // null, empty or whitespace. Filled values are all passed on together, so setting two
            // sends both.
            if (string.IsNullOrWhiteSpace(_reqId) && string.IsNullOrWhiteSpace(_keyDigest) && string.IsNullOrWhiteSpace(_certSN))
            {
                throw new RaReqBadDataEx("Atleast one item of ReqId, KeyDigest and CertSN must be filled");
            }

            // Identifiers that were never set stay null in the body.
            return new GetCertReqBody
            {
                CertSN = _certSN,
                KeyDigest = _keyDigest,
                ReqID = _reqId
            };
        }

        /// <summary>
        /// At least one of CertSN, ReqId and KeyDigest is required.
        /// </summary>
        /// <param name="certSN"></param>
        /// <returns></returns>
        public GetCertReqBodyBuilder SetCertSN(string certSN)
        {
            _certSN = certSN;
            return this;
        }
/// <summary>
        /// At least one of CertSN, ReqId and KeyDigest is required.
        /// </summary>
        /// <param name="reqId"></param>
        /// <returns></returns>
        public GetCertReqBodyBuilder SetReqId(string reqId)
        {
            _reqId = reqId;
            return this;
        }
/// <summary>
        /// At least one of CertSN, ReqId and KeyDigest is required.
        /// </summary>
        /// <param name="keyDigest"></param>
        /// <returns></returns>
        public GetCertReqBodyBuilder SetKeyDigest(string keyDigest)
        {
            _keyDigest = keyDigest;
            return this;
        }
    }
}
