/*
 * Internal filter choosing first, next or all certificate generations.
 */
namespace RAConnection.CA.GetCertificates
{
    internal enum CertGeneration
    {
        first,
        next,
        all
    }
}
