/*
 * Validity filter for user certificate queries; valid is first, hence the default.
 */
namespace RAConnection.CA.GetUserCerts
{
    public enum GetUserCertsValidity
    {
        valid,
        all
    }
}
