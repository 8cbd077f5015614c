using System.Threading.Tasks;

namespace RAConnection.Abstraction.Cache
{
	/// <summary>
	/// A cache that stores nothing: adds and clears do nothing, and every lookup returns null.
	/// </summary>
	internal class NullGetReqIdCache : IGetReqIdCache
	{
		public static IGetReqIdCache Shared { get; } = new NullGetReqIdCache();

		public Task AddToCacheAsync(string serverUrl, string pkcs7SignedData)
		{
			return Task.CompletedTask;
		}

		public Task ClearCacheAsync()
		{
			return Task.CompletedTask;
		}

		public Task<string> TryGetFromCacheAsync(string serverUrl)
		{
			return Task.FromResult((string)null);
		}
	}
}
