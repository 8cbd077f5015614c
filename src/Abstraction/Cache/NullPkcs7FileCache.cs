using System.Threading.Tasks;

namespace RAConnection.Abstraction.Cache
{
	/// <summary>
	/// A cache that stores nothing: adds and clears do nothing, and every lookup misses.
	/// </summary>
	internal class NullPkcs7FileCache : IPkcs7Cache
	{
		public static IPkcs7Cache Shared { get; } = new NullPkcs7FileCache();

		public Task AddAsync(string key, byte[] pkcs7)
		{
			return Task.CompletedTask;
		}

		public Task<(bool Exists, byte[] Pkcs7)> TryGetAsync(string key)
		{
			return Task.FromResult<(bool, byte[])>((false, null));
		}

		public void ClearAll()
		{
		}
	}
}
