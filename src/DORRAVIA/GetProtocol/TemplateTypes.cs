/*
 * Template kinds for protocol documents: revocation, protocol and three agreement variants.
 */
namespace RAConnection.DORRAVIA.GetProtocol
{
    public enum TemplateTypes
    {
        REVOKE,
        PROTOCOL,
        AGREEMENT,
        AGREEMENT_ONLINE,
        AGREEMENT_RENEWAL_ONLINE,
    }
}
