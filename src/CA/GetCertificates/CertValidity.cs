/*
 * Internal filter choosing all certificates or only valid ones.
 */
namespace RAConnection.CA.GetCertificates
{
    internal enum CertValidity
    {
        all,
        valid
    }
}
