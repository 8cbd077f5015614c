using RAConnection.Abstraction.Cache;
using RAConnection.CA.GetCert;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RAConnection.Common.Cache
{
    /// <summary>
    /// Cache for GetCert Requests
    /// </summary>
    public class MemoryGetCertCache : IGetCertCache
    {
        /// <summary>
        /// Entries are found by a linear scan that must match all four keys.
        /// </summary>
        private readonly List<GetCertCacheItem> _cache;

        /// <summary>
        /// Initializer
        /// </summary>
        public MemoryGetCertCache()
        {
            _cache = new List<GetCertCacheItem>();
        }

        /// <summary>
        /// Add GetCert infos to cache
        /// </summary>
        /// <param name="url">GetCert Request URL</param>
        /// <param name="pkcs7SignedData">GetCert Pkcs</param>
        /// <param name="requestId">Request Id</param>
        /// <param name="certSN">Cert serial number</param>
        /// <param name="keyDigestHexStr">SHA256 hash of public key</param>
        public Task AddToCacheAsync(string url, string pkcs7SignedData, string requestId, string certSN, string keyDigestHexStr)
        {
            // try to find and update
            var item = SearchInCache(url, requestId, certSN, keyDigestHexStr);
            // This is an upsert: a full match gets its PKCS7 replaced, so each key combination
            // appears at most once.
            if (item != null)
            {
                item.Pkcs7 = pkcs7SignedData;
            }
            else // Add new
            {
                _cache.Add(new GetCertCacheItem()
                {
                    Url = url,
                    CertSN = certSN,
                    ReqId = requestId,
                    KeyDigest = keyDigestHexStr,
                    Pkcs7 = pkcs7SignedData
                });
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Clear GetCert cache
        /// </summary>
        public Task ClearCacheAsync()
        {
            _cache.Clear();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Search for GetCert PKCS7 in the Cache
        /// </summary>
        /// <param name="url">Get Cert Request Url</param>
        /// <param name="requestId">Request Id</param>
        /// <param name="certSN">Cert HEX string serial number</param>
        /// <param name="keyDigestHexStr">SHA256 hash of public key</param>
        /// <returns>Pkcs7 or null if not found in cache</returns>
        public Task<string?> TryGetFromCacheAsync(string url, string requestId, string certSN, string keyDigestHexStr)
        {
            var item = SearchInCache(url, requestId, certSN, keyDigestHexStr);

            // A stored null PKCS7 cannot be told apart from a miss.
            if (item == null)
                return Task.FromResult<string?>(null);
            else
                return Task.FromResult<string?>(item.Pkcs7);
        }

        /// <summary>
        /// Remove GetCert item from cache
        /// </summary>
        /// <param name="url">GetCert Request URL</param>
        /// <param name="requestId">Request Id</param>
        /// <param name="certSN">Cert serial number</param>
        /// <param name="keyDigestHexStr">SHA256 hash of public key</param>
        public Task TryRemoveFromCacheAsync(string url, string requestId, string certSN, string keyDigestHexStr)
        {
            // try to find and remove
            var item = SearchInCache(url, requestId, certSN, keyDigestHexStr);
            if (item != null)
            {
                // Only the first match is removed, which is enough because AddToCacheAsync keeps
                // matches unique.
                _cache.Remove(item);
            }

            return Task.CompletedTask;
        }

        private GetCertCacheItem? SearchInCache(string url, string requestId, string? certSN, string? keyDigestHexStr)
        {
            // The == operator on strings is ordinal and case-sensitive, so serial "0A" does not
            // match "0a". Null matches only null, so an entry added with a null certSN is found
            // only by a null lookup.
            return _cache.FirstOrDefault(x => x.Url == url && requestId == x.ReqId && certSN == x.CertSN && keyDigestHexStr == x.KeyDigest);
        }
    }
}
