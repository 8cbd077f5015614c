/*
 * Implements IGetCertCache as a cache that keeps nothing: adding, clearing and removing finish at
 * once with no effect, and every lookup is a miss.
 */
using System.Threading.Tasks;

namespace RAConnection.Abstraction.Cache
{
	internal class NullGetCertCache : IGetCertCache
	{
		/// <summary>
		/// One instance can serve all callers, since the class holds no state.
		/// </summary>
		public static IGetCertCache Shared { get; } = new NullGetCertCache();
		public Task AddToCacheAsync(string url, string pkcs7SignedData, string requestId, string certSN, string keyThumbHexStr)
		{
			return Task.CompletedTask;
		}

		public Task ClearCacheAsync()
		{
			return Task.CompletedTask;
		}

		public Task<string> TryGetFromCacheAsync(string url, string requestId, string certSN, string keyDigestHexStr)
		{
			return Task.FromResult((string)null);
		}

		public Task TryRemoveFromCacheAsync(string url, string requestId, string certSN, string keyDigestHexStr)
		{
			return Task.CompletedTask;
		}
	}
}
