using System.Threading.Tasks;

namespace RAConnection.Abstraction.Cache
{
	/// <summary>
	/// Signed request PKCS#7 kept under a string key.
	/// </summary>
	public interface IPkcs7Cache
	{
		public Task AddAsync(string key, byte[] pkcs7);
		public Task<(bool Exists, byte[] Pkcs7)> TryGetAsync(string key);
		public void ClearAll();
	}
}
