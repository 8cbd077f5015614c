/*
 * Prepares a GetCert4CardReq from digests, a validity, certificates to delete and an optional CA
 * server. The digests are the only required part. The other values are copied as set, so unset
 * ones keep their default values.
 */
using RAConnection.CA.GetCert4Card;
using RAConnection.Exceptions;

namespace RAConnection.CA.Builders
{
    public class GetCert4CardReqBuilder
    {
        private DigestsObject _digests;
        private GetCert4CardValidity _validity;
        private List<string> _certsToDelete;
        private GetCert4CardCaServer? _caServer;

        public GetCert4CardReqBuilder()
        {
        }

        public GetCert4CardReq Build()
        {
            if (_digests == null)
                throw new RaReqBadDataEx("Digests cannot be null");
            return new GetCert4CardReq
            {
                CAServer = _caServer,
                CertificatesToDelete = _certsToDelete,
                CertificateValidity = _validity,
                Digests = _digests
            };
        }


        /// <summary>
        /// Wraps the algorithm identifier and the digest text into one DigestsObject, which
        /// serializes the algorithm as an attribute around the hashes text.
        /// </summary>
        public GetCert4CardReqBuilder SetDigests(string shaOid, string digests)
        {
            _digests = new DigestsObject
            {
                Algorithm = shaOid,
                Hashes = digests
            };

            return this;
        }

        public GetCert4CardReqBuilder SetCertValidity(GetCert4CardValidity validity)
        {
            _validity = validity;

            return this;
        }

        /// <summary>
        /// Stores the list reference itself, so later changes to the caller's list show up in the
        /// built request.
        /// </summary>
        public GetCert4CardReqBuilder SetCertificatesToDelete(List<string> certsToDelete)
        {
            _certsToDelete = certsToDelete;

            return this;
        }

        public GetCert4CardReqBuilder SetCAServer(GetCert4CardCaServer caServer)
        {
            _caServer = caServer;

            return this;
        }
    }
}
