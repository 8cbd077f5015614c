/*
 * Keeps signed GetCert responses in an in-memory list, where each entry is identified by four
 * values together: URL, request id, certificate serial number and key digest. Every public method
 * finds its entry through SearchInCache, which returns the first item whose four values all match.
 * Adding with the same four values again overwrites the stored PKCS#7 text rather than adding a
 * second entry. Each Task is already completed when it is returned.
 */
using RAConnection.Abstraction.Cache;
using RAConnection.CA.GetCert;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RAConnection.Common.Cache
{
    /// <summary>
    /// A cache for record of GetCert messages store in RAM 
    /// </summary>
    public class MemoryGetCertCache : IGetCertCache
    {
        private readonly List<GetCertCacheItem> _cache;

        public MemoryGetCertCache()
        {
            _cache = new List<GetCertCacheItem>();
        }
                
        public Task AddToCacheAsync(string url, string pkcs7SignedData, string requestId, string certSN, string keyDigestHexStr)
        {
            // Updating in place means AddToCacheAsync never adds a second item for a four-value
            // combination it has already stored.
            var foundItem = SearchInCache(url, requestId, certSN, keyDigestHexStr);
            if (foundItem != null)
                foundItem.Pkcs7 = pkcs7SignedData;
            else
                _cache.Add(new GetCertCacheItem()
                {
                    Url = url,
                    CertSN = certSN,
                    ReqId = requestId,
                    KeyDigest = keyDigestHexStr,
                    Pkcs7 = pkcs7SignedData
                });
            return Task.CompletedTask;
        }

        public Task ClearCacheAsync()
        {
            _cache.Clear();
            return Task.CompletedTask;
        }

        public Task<string> TryGetFromCacheAsync(string url, string requestId, string certSN, string keyDigestHexStr)
        {
            var foundItem = SearchInCache(url, requestId, certSN, keyDigestHexStr);            
            return Task.FromResult(foundItem?.Pkcs7);
        }

        public Task TryRemoveFromCacheAsync(string url, string requestId, string certSN, string keyDigestHexStr)
        {
            var foundItem = SearchInCache(url, requestId, certSN, keyDigestHexStr);
            if (foundItem != null)
                _cache.Remove(foundItem);
            return Task.CompletedTask;
        }

        private GetCertCacheItem SearchInCache(string url, string requestId, string certSN, string keyDigestHexStr)
        {
            // Strings are compared by ordinal equality, and two nulls count as equal, so a null
            // key only matches an entry stored with a null in the same position.
            return _cache.FirstOrDefault(x => x.Url == url
                && requestId == x.ReqId
                && certSN == x.CertSN
                && keyDigestHexStr == x.KeyDigest);
        }
    }
}
