/*
 * Declares an asynchronous cache of one signed data string per server URL, with lookup and full
 * clearing but no single-entry removal.
 */
using System.Threading.Tasks;

namespace RAConnection.Abstraction.Cache
{
    public interface IGetReqIdCache
    {
        public Task AddToCacheAsync(string serverUrl, string pkcs7SignedData);
        public Task<string> TryGetFromCacheAsync(string serverUrl);
        public Task ClearCacheAsync();
    }
}
