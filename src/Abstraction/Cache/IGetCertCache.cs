/*
 * Declares an asynchronous cache of signed data strings, each looked up by server URL, request id,
 * certificate serial number and a key hex string.
 */
using System.Threading.Tasks;
using RAConnection.CA.GetCert;

namespace RAConnection.Abstraction.Cache
{
    public interface IGetCertCache
    {
        public Task AddToCacheAsync(string url, string pkcs7SignedData, string requestId, string certSN, string keyThumbHexStr);
        /// <summary>
        /// Lookup and removal take the same four keys that AddToCacheAsync takes, minus the stored
        /// data.
        /// </summary>
        public Task<string> TryGetFromCacheAsync(string url, string requestId, string certSN, string keyDigestHexStr); 
        public Task TryRemoveFromCacheAsync(string url, string requestId, string certSN, string keyDigestHexStr);
        public Task ClearCacheAsync();
    }
}
