/*
 * Send mode for items; default(PackageCodeType) is separate, the first member.
 */
namespace RAConnection.CA.PutReq
{
    public enum PackageCodeType
    {
        separate,  // отдельно
        package    // пакетом
    }
}
