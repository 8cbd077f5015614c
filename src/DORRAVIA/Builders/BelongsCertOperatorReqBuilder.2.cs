/*
 * Collects Sn, Akid and RaId through chainable setters and turns them into a
 * BelongsCertOperatorReq. The setters only store values, and all checking happens in Build, which
 * throws RaReqBadDataEx when any of the three is missing.
 */
using RAConnection.DORRAVIA.BelongsCertificateOperator;
using RAConnection.Exceptions;

namespace RAConnection.DORRAVIA.Builders
{
    /// <summary>
    /// Reqest body builder for 
    /// <see cref="RAConnection.DORRAVIA.BelongsCertificateOperator.BelongsCertOperatorReq"/>
    /// </summary>
    public class BelongsCertOperatorReqBuilder
    {
        private string _sn;
        private string _akid;
        private string _raId;
        
        /// <summary>
        /// Checks the fields in the order Sn, Akid, RaId and throws on the first one that is null,
        /// empty or whitespace only. The message therefore names just one field even when several
        /// are absent. Accepted values are copied unchanged, with no trimming.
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
