using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.IO;

namespace RAConnection.Utils
{
    /// <summary>
    /// Files are written and read as JSON text by Newtonsoft.Json.
    /// </summary>
    internal static class SerializeUtils
    {
        /// <summary>
        /// With append false the file is replaced. With append true a second JSON value is added
        /// after the first, and ReadFromJsonFile returns only the first one.
        /// </summary>
        internal static void WriteToJsonFile<T>(string filePath, T objectToWrite, bool append = false)
        {
            using (Stream stream = System.IO.File.Open(filePath, append ? FileMode.Append : FileMode.Create))
            using (var streamWriter = new StreamWriter(stream))
            {
                var serializer = new JsonSerializer();
                serializer.Serialize(streamWriter, objectToWrite);
            }
        }

        /// <summary>
        /// FileMode.Open throws FileNotFoundException when the file does not exist.
        /// </summary>
        internal static T ReadFromJsonFile<T>(string filePath)
        {
            using (Stream stream = System.IO.File.Open(filePath, FileMode.Open))
            using (var streamReader = new StreamReader(stream))
            using (var jsonReader = new JsonTextReader(streamReader))
            {
                var serializer = new JsonSerializer();
                return serializer.Deserialize<T>(jsonReader);
            }
        }
    }
}
