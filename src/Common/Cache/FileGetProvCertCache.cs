using RAConnection.Abstraction.Cache;
using System;
using System.IO;
using System.Threading.Tasks;

namespace RAConnection.Common.Cache
{
    /// <summary>
    /// A cache for record of provision certificate stored in a bunch of files.
    /// The bunch of files is created at the given path, the name of files correspond with URI of CA which provided the record.
    /// </summary>
    public class FileGetProvCertCache : IGetProvCertCache
    {
        private readonly string _cacheDirectoryName;
        private readonly string _fileExtension;

        /// <summary>
        /// Constructs new <see cref="FileGetProvCertCache"/> instance
        /// </summary>
        /// <param name="cacheDirectoryName">Name of the directory where the cache should be stored</param>
        /// <param name="fileExtension">Extension of the file used for cache storing</param>
        public FileGetProvCertCache(string cacheDirectoryName, string fileExtension = ".xml")
        {
            // Records older than one day count as expired. For example, a file last written 1.5
            // days ago is deleted on its next read.
            RecordMaxAgeInDays = 1;
            _cacheDirectoryName = cacheDirectoryName;
            
            // Supplement the directory separator
            if (!_cacheDirectoryName.EndsWith(Path.DirectorySeparatorChar.ToString()))
                _cacheDirectoryName += Path.DirectorySeparatorChar;

            // An extension given without a dot, such as xml, becomes .xml.
            _fileExtension = fileExtension;
            // Supplement the extension
            if (!_fileExtension.StartsWith("."))
                _fileExtension = "." + _fileExtension;

            // Create the dir if not exists
            CheckDirectory();
        }
        
        public double RecordMaxAgeInDays { get; private set; }
        /// <summary>
        /// One file per host. The text is appended to that host's file, which is created if
        /// missing.
        /// </summary>
        public Task AddToCacheAsync(string serverUrl, string getProvCertResp)
        {
            File.AppendAllText(GetFullFileName(serverUrl), getProvCertResp);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Deletes every file in the directory, not only files with this cache's extension.
        /// </summary>
        public Task ClearCacheAsync()
        {
            var allFilesInDirectory = Directory.GetFiles(_cacheDirectoryName);
            if (allFilesInDirectory == null || allFilesInDirectory.Length == 0)
                return Task.CompletedTask;

            foreach (var file in allFilesInDirectory)
                File.Delete(file);

            return Task.CompletedTask;
        }

        public Task RemoveOldRecordsAsync()
        {
            var allFilesInDirectory = Directory.GetFiles(_cacheDirectoryName);
            if (allFilesInDirectory == null || allFilesInDirectory.Length == 0)
                return Task.CompletedTask;

            foreach (var file in allFilesInDirectory)
                CheckFileAgeAndDelete(file);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns null when the file is missing or expired; an expired file is deleted along the
        /// way.
        /// </summary>
        public Task<string> TryGetFromCacheAsync(string serverUrl)
        {
            var fullFileName = GetFullFileName(serverUrl);
            if (!File.Exists(fullFileName) )
                return Task.FromResult<string>(null);

            if(CheckFileAgeAndDelete(fullFileName))
                return Task.FromResult<string>(null);
                                
            return Task.FromResult(File.ReadAllText(fullFileName));
        }

        private void CheckDirectory()
        {
            if (!Directory.Exists(_cacheDirectoryName))
                Directory.CreateDirectory(_cacheDirectoryName);
        }

        private bool CheckFileAgeAndDelete(string file)
        {
            var fileInfo = new FileInfo(file);
            if ((DateTime.Now - fileInfo.LastWriteTime).TotalDays > RecordMaxAgeInDays)
            {
                File.Delete(file);
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Only the host is used, so URLs that differ in scheme, port or path share one file. new
        /// Uri throws on a relative or malformed URL.
        /// </summary>
        private string GetFullFileName(string serverUrl)
        {
            var host = new Uri(serverUrl).Host;
            return _cacheDirectoryName + host + _fileExtension;
        }
    }
}
