/*
 * Filters card certificate lookups to all certificates or only OK ones.
 */
namespace RAConnection.CA.GetCert4Card
{
    public enum GetCert4CardValidity
    {
        All,
        OK
    }
}
