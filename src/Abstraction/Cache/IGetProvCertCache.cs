/*
 * Declares an asynchronous cache of one response string per server URL, with a maximum record age
 * in days and a call to drop old records.
 */
using System.Threading.Tasks;

namespace RAConnection.Abstraction.Cache
{
    public interface IGetProvCertCache
    {
        public double RecordMaxAgeInDays { get; }
        public Task AddToCacheAsync(string serverUrl, string getProvCertResp);
        public Task<string> TryGetFromCacheAsync(string serverUrl);
        public Task RemoveOldRecordsAsync();
        public Task ClearCacheAsync();
    }
}
