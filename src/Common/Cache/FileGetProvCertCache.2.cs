/*
 * Caches response text as files, one per server host, in a directory that is created at
 * construction. A file's age comes from its last write time. TryGetFromCacheAsync deletes and
 * ignores a file older than RecordMaxAgeInDays, which is fixed at one day, and
 * RemoveOldRecordsAsync applies the same check to the whole directory. All file work runs
 * synchronously, and each method returns an already completed task.
 */
using RAConnection.Abstraction.Cache;
using System;
using System.IO;
using System.Threading.Tasks;

namespace RAConnection.Common.Cache
{
    public class FileGetProvCertCache : IGetProvCertCache
    {
        private readonly string _cacheDirectoryName;
        private readonly string _fileExtension;

        public FileGetProvCertCache(string cacheDirectoryName, string fileExtension = ".xml")
        {
            RecordMaxAgeInDays = 1;

            _cacheDirectoryName = cacheDirectoryName;
            // Keeps the result of GetFullFileName inside the directory: "cache" becomes "cache\".
            if (!_cacheDirectoryName.EndsWith("\\"))
            {
                _cacheDirectoryName += "\\";
            }

            _fileExtension = fileExtension;
            // Accepts an extension with or without the dot: "xml" becomes ".xml".
            if (!_fileExtension.StartsWith("."))
            {
                _fileExtension = "." + _fileExtension;
            }

            CheckDirectory();
        }

        public double RecordMaxAgeInDays { get; private set; }

        public Task AddToCacheAsync(string serverUrl, string getProvCertResp)
        {
            File.AppendAllText(GetFullFileName(serverUrl), getProvCertResp);
            return Task.CompletedTask;
        }

        public Task ClearCacheAsync()
        {
            string[] files = Directory.GetFiles(_cacheDirectoryName);

            if (files == null || files.Length == 0)
                return Task.CompletedTask;

            foreach (var file in files)
                File.Delete(file);

            return Task.CompletedTask;
        }

        public Task RemoveOldRecordsAsync()
        {
            string[] files = Directory.GetFiles(_cacheDirectoryName);

            if (files == null || files.Length == 0)
                return Task.CompletedTask;

            foreach (var file in files)
                CheckFileAgeAndDelete(file);

            return Task.CompletedTask;
        }

        public Task<string?> TryGetFromCacheAsync(string serverUrl)
        {
            var fileName = GetFullFileName(serverUrl);

            if (!File.Exists(fileName))
                return Task.FromResult<string?>(null);

            // Remove old records
            if (CheckFileAgeAndDelete(fileName))
                return Task.FromResult<string?>(null);

            return Task.FromResult<string?>(File.ReadAllText(fileName));
        }

        private void CheckDirectory()
        {
            if (!Directory.Exists(_cacheDirectoryName))
                Directory.CreateDirectory(_cacheDirectoryName);
        }

        private bool CheckFileAgeAndDelete(string file)
        {
            var fi = new FileInfo(file);

            // With RecordMaxAgeInDays at 1, a file last written 30 hours ago is 1.25 days old, so
            // it is deleted and true is returned.
            if ((DateTime.Now - fi.LastWriteTime).TotalDays > RecordMaxAgeInDays)
            {
                File.Delete(file);
                return true;
            }

            return false;
        }

        /// <summary>
        /// The file name uses only the URL's host, so URLs that differ in scheme, port or path
        /// share one file; new Uri throws on a malformed or relative URL.
        /// </summary>
        private string GetFullFileName(string serverUrl) => $"{_cacheDirectoryName}{new Uri(serverUrl).Host}{_fileExtension}";
    }
}
