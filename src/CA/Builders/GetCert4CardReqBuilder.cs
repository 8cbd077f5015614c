using RAConnection.CA.GetCert4Card;
using RAConnection.Exceptions;
using System.Collections.Generic;

namespace RAConnection.CA.Builders
{
    /// <summary>
    /// Builds the request for downloading card certificates. Only the digests are required.
    /// </summary>
    public class GetCert4CardReqBuilder
    {
        private DigestsObject _digests;
        private GetCert4CardValidity _validity;
        private List<string> _certsToDelete;
        private GetCert4CardCaServer? _caServer;

        /// <summary>
        /// Builds GetCert4CardReq object which represents Input request XMl.
        /// </summary>
        /// <exception cref="RaReqBadDataEx">If wrong request data was given.</exception>
        /// <returns></returns>
        public GetCert4CardReq Build()
        {
            // Only the presence of the digests object is checked. An empty algorithm OID or hash
            // string still passes.
            if (_digests == null)
            {
                throw new RaReqBadDataEx("Digests cannot be null");
            }

            return new GetCert4CardReq
            {
                CAServer = _caServer,
                CertificatesToDelete = _certsToDelete,
                CertificateValidity = _validity,
                Digests = _digests
            };
        }

        /// <summary>
        /// Required
        /// </summary>
        /// <param name="shaOid"></param>
        /// <param name="digests"></param>
        /// <returns></returns>
        public GetCert4CardReqBuilder SetDigests(string shaOid, string digests)
        {
            // Each call replaces the previous digests. The hashes travel as one joined string, not
            // as a list.
            _digests = new DigestsObject
            {
                Algorithm = shaOid,
                Hashes = digests
            };
            return this;
        }

        /// <summary>
        /// Neccessary to download certificates
        /// </summary>
        /// <param name="validity"></param>
        /// <returns></returns>
        public GetCert4CardReqBuilder SetCertValidity(GetCert4CardValidity validity)
        {
            _validity = validity;
            return this;
        }

        /// <summary>
        /// Optional
        /// </summary>
        /// <param name="certsToDelete"></param>
        /// <returns></returns>
        public GetCert4CardReqBuilder SetCertificatesToDelete(List<string> certsToDelete)
        {
            // The caller's list is kept by reference, so items added to it before Build are
            // included.
            _certsToDelete = certsToDelete;
            return this;
        }

        /// <summary>
        /// If all certs will ba downloaded from one server we can download certs faster
        /// </summary>
        /// <param name="caServer"></param>
        /// <returns></returns>
        public GetCert4CardReqBuilder SetCAServer(GetCert4CardCaServer caServer)
        {
            // If this is never called, CAServer stays null and ShouldSerializeCAServer keeps the
            // element out of the XML.
            _caServer = caServer;
            return this;
        }
    }
}
