/*
 * Operation kinds for storage calls, one for each IStorageConnector method.
 */
namespace RAConnection.Common
{
    public enum StorageSubTypes
    {
        TestConnection,
        PutCertificateRequest,
        PutCertificateAgreement
    }
}
