/*
 * Internal two-value filter on mandate extensions: all or yes.
 */
namespace RAConnection.CA.GetCertificates
{
    internal enum MandateExtensionTypes
    {
        all,
        yes
    }
}
