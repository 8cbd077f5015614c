/*
 * Keeps PKCS#7 byte arrays as files in one directory, one file per key. Both constructors create
 * the directory if missing, and every key passes through FixKey, which adds a .pkcs7 suffix, so
 * AddAsync, TryGet, TryGetAsync and Clear resolve a key to the same file.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using RAConnection.Abstraction.Cache;

namespace RAConnection.Common.Cache
{
	public class Pkcs7FileCache : IPkcs7Cache
	{
		private readonly DirectoryInfo _cacheDir;

		public Pkcs7FileCache(DirectoryInfo cacheDir)
		{
			ValidateCacheDir(cacheDir);
			_cacheDir = cacheDir;
		}

		public Pkcs7FileCache(string cacheDir)
		{
			if (string.IsNullOrWhiteSpace(cacheDir))
			{
				throw new ArgumentException("Value cannot be null or whitespace.", nameof(cacheDir));
			}

			var dir = new DirectoryInfo(cacheDir);
			ValidateCacheDir(dir);
			_cacheDir = dir;
		}

		public async Task AddAsync(string key, byte[] pkcs7)
		{
			FixKey(ref key);

			var file = new FileInfo(Path.Combine(_cacheDir.FullName, key));
			// FileMode.Create overwrites an existing entry for the same key.
			using (var fs = file.Open(FileMode.Create))
			{
				await fs.WriteAsync(pkcs7, 0, pkcs7.Length);
			}
		}

		public bool TryGet(string key, out byte[] pkcs7)
		{
			FixKey(ref key);

			var fileName =  Path.Combine(_cacheDir.FullName, key);
			// A missing file is a miss, reported as false with a null array.
			if (!File.Exists(fileName))
			{
				pkcs7 = null;
				return false;
			}

			pkcs7 = File.ReadAllBytes(fileName);
			return true;
		}

		public Task<(bool Exists, byte[] Pkcs7)> TryGetAsync(string key)
		{
			FixKey(ref key);

			// TryGet normalizes the already suffixed key again without changing it; the read runs
			// on a thread-pool thread.
			return Task.Run<(bool Exists, byte[] Pkcs7)>(() =>
			{
				var found = TryGet(key, out var data);
				return found
					? (true, data)
					: (false, default);
			});
		}

		public void ClearAll()
		{
			// Only top-level files matching *.pkcs7 are deleted; other files and subfolders stay.
			var files = _cacheDir.GetFiles("*.pkcs7", SearchOption.TopDirectoryOnly);
			foreach (var file in files)
			{
				file.Delete();
			}
		}

		public void Clear(string key)
		{
			FixKey(ref key);
			var fileName = Path.Combine(_cacheDir.FullName, key);
			if (File.Exists(fileName))
			{
				File.Delete(fileName);
			}
		}

		private static void ValidateCacheDir(DirectoryInfo cacheDir)
		{
			if (cacheDir == null)
			{
				throw new ArgumentNullException(nameof(cacheDir));
			}

			if (!cacheDir.Exists)
			{
				cacheDir.Create();
			}
		}

		private static void FixKey(ref string key)
		{
			if (string.IsNullOrWhiteSpace(key))
			{
				throw new ArgumentException("Value cannot be null or whitespace.", nameof(key));
			}

			// Example: abc becomes abc.pkcs7, while ABC.PKCS7 is kept because the suffix check
			// ignores case.
			if (!key.EndsWith(".pkcs7", StringComparison.InvariantCultureIgnoreCase))
			{
				key = $"{key}.pkcs7";
			}
		}
	}
}
