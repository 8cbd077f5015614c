using RAConnection.Abstraction.Cache;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RAConnection.Common.Cache
{
    /// <summary>
    /// Provides cache for last seccessful GetReqId Requests
    /// </summary>
    public class MemoryGetReqIdCache : IGetReqIdCache
    {
        /// <summary>
        /// There is one entry per server URL, keyed by exact, case-sensitive string comparison. A
        /// null serverUrl throws ArgumentNullException.
        /// </summary>
        private readonly Dictionary<string, string> _cache;

        /// <summary>
        /// Initializer
        /// </summary>
        public MemoryGetReqIdCache()
        {
            _cache = new Dictionary<string, string>();
        }

        /// <summary>
        /// Add a PKCS7 signed GetReqId request for URL
        /// </summary>
        /// <param name="serverUrl">URL of CA Authority</param>
        /// <param name="pkcs7SignedReqValue">Cached GetReqId</param>
        public Task AddToCacheAsync(string serverUrl, string pkcs7SignedReqValue)
        {
            // This branch has the same effect as the indexer assignment: a later add overwrites
            // the earlier value.
            if (_cache.ContainsKey(serverUrl))
                _cache[serverUrl] = pkcs7SignedReqValue;
            else
                _cache.Add(serverUrl, pkcs7SignedReqValue);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Clear cache
        /// </summary>
        public Task ClearCacheAsync()
        {
            _cache.Clear();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns a stored PKCS7 signed GetReqId request for URL 
        /// </summary>
        /// <param name="serverUrl">URL of CA Authority</param>
        /// <returns>PKCS7 signed GetReqId stored in cache</returns>
        public Task<string?> TryGetFromCacheAsync(string serverUrl)
        {
            if (_cache.ContainsKey(serverUrl))
                return Task.FromResult<string?>(_cache[serverUrl]);
            else
                return Task.FromResult<string?>(null);
        }
    }
}
