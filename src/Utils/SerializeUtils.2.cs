using Newtonsoft.Json;
using System.IO;

namespace RAConnection.Utils
{
    internal static class SerializeUtils
    {
        /// <summary>
        /// This writes JSON text. In append mode a second object is written
        /// straight after the first, and ReadFromJsonFile reads only the first one.
        /// </summary>
        internal static void WriteToJsonFile<T>(string filePath, T objectToWrite, bool append = false)
        {
            // FileMode.Create truncates an existing file.
            using var stream = File.Open(filePath, append ? FileMode.Append : FileMode.Create);
            using var writer = new StreamWriter(stream);

            var serializer = new JsonSerializer();
            serializer.Serialize(writer, objectToWrite);
        }


        internal static T ReadFromJsonFile<T>(string filePath)
        {
            using var stream = File.Open(filePath, FileMode.Open);
            using var reader = new JsonTextReader(new StreamReader(stream));
            var serializer = new JsonSerializer();

            return serializer.Deserialize<T>(reader);
        }
    }
}
