/*
 * Keeps the latest signed GetReqId value for each server URL in an in-memory dictionary. A second
 * add for the same URL replaces the earlier value, and a lookup for an unknown URL yields null
 * instead of throwing.
 */
using RAConnection.Abstraction.Cache;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RAConnection.Common.Cache
{
    /// <summary>
    /// A cache for record of GetReqId messages store in RAM    
    /// </summary>
    public class MemoryGetReqIdCache : IGetReqIdCache
    {
        private readonly Dictionary<string, string> _cache;
                
        public MemoryGetReqIdCache()
        {
            _cache = new Dictionary<string, string>();
        }

        public Task AddToCacheAsync(string serverUrl, string pkcs7SignedReqValue)
        {
            if (_cache.ContainsKey(serverUrl))
                _cache[serverUrl] = pkcs7SignedReqValue;
            else
                _cache.Add(serverUrl, pkcs7SignedReqValue);

            return Task.CompletedTask;
        }

        public Task ClearCacheAsync()
        {
            _cache.Clear();
            return Task.CompletedTask;
        }

        public Task<string> TryGetFromCacheAsync(string serverUrl)
        {
            // A null serverUrl makes ContainsKey throw ArgumentNullException.
            return Task.FromResult(_cache.ContainsKey(serverUrl) ? _cache[serverUrl] : null);
        }
    }
}
