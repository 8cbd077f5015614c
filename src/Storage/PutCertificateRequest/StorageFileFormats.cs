/*
 * File formats for stored requests; jpg and jpeg are separate members.
 */
namespace RAConnection.Storage.PutCertificateRequest
{
    public enum StorageFileFormats
    {
        pdf,
        zip,
        jpg,
        jpeg,
        png
    }
}
