/*
 * Collects the Sn, Akid and RaId strings through chained setters and turns them into a
 * BelongsCertOperatorReq. Each setter stores its value and returns the same builder, so the
 * setters can be called in any order, with Build called last.
 */
using RAConnection.Exceptions;
using RAConnection.DORRAVIA.BelongsCertificateOperator;

namespace RAConnection.DORRAVIA.Builders
{
    public class BelongsCertOperatorReqBuilder
    {
        private string _sn;
        private string _akid;
        private string _raId;

        /// <summary>
        /// Checks the fields in the order Sn, Akid, RaId and throws RaReqBadDataEx for the first
        /// one that is null, empty or whitespace only. Values are passed on as given, without
        /// trimming.
        /// </summary>
        public BelongsCertOperatorReq Build()
        {
            if (string.IsNullOrWhiteSpace(_sn))
            {
                throw new RaReqBadDataEx("Sn is required");
            }

            if (string.IsNullOrWhiteSpace(_akid))
            {
                throw new RaReqBadDataEx("Akid is required");
            }

            if (string.IsNullOrWhiteSpace(_raId))
            {
                throw new RaReqBadDataEx("RaId is required");
            }


            return new BelongsCertOperatorReq
            {
                Akid = _akid,
                RaId = _raId,
                Sn = _sn
            };
        }

        public BelongsCertOperatorReqBuilder SetSn(string sn)
        {
            _sn = sn;
            return this;
        }

        public BelongsCertOperatorReqBuilder SetAkid(string akid)
        {
            _akid = akid;
            return this;
        }

        public BelongsCertOperatorReqBuilder SetRaId(string raid)
        {
            _raId = raid;
            return this;
        }
    }
}
