/*
 * Data holder for an interconnection request id, billing type and role; the parameterless
 * constructor leaves all three unset, and the other sets them in one call.
 */
namespace RAConnection.XML.CA
{
    public class ReqIdInterconnection
    {
        public ReqIdInterconnection() { }
        public ReqIdInterconnection(string interconnectionReqId, string billingType, InterconnectionRole role) {
            InterconnectionReqId = interconnectionReqId;
            BillingType = billingType;
            Role = role;
        }
        public string InterconnectionReqId { get; set; }
        public string BillingType { get; set; }
        public InterconnectionRole Role { get; set; }
    }
}
