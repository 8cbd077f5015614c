/*
 * Writes a block of text into a new .txt file in a log folder under the application's base
 * directory. The three enum overloads turn their value into text and forward it to the string
 * overload. The file name is built from the source name, with colons and slashes replaced by
 * underscores, then the header text and a counter. The counter is read from the name of the most
 * recently written log file and then incremented.
 */
using System;
using System.IO;

namespace RAConnection.Common
{
    /// <summary>
    /// representation of logs
    /// </summary>
    internal class FileLog
    {
        /// <summary>
        /// Logging
        /// </summary>
        static public void LogIntoFile(string nameOfSource, string dataToFile, HeaderObject.CASubTypes headerObject)
        {
            FileLog.LogIntoFile(nameOfSource, dataToFile, headerObject.ToString());
        }

        static public void LogIntoFile(string nameOfSource, string dataToFile, DorraviaSubTypes headerObject)
        {
            FileLog.LogIntoFile(nameOfSource, dataToFile, headerObject.ToString());
        }

        static public void LogIntoFile(string nameOfSource, string dataToFile, StorageSubTypes headerObject)
        {
            FileLog.LogIntoFile(nameOfSource, dataToFile, headerObject.ToString());
        }

        static public void LogIntoFile(string nameOfSource, string dataToFile, string headerObject)
        {
            int countrDebug = 0;
            string log_folder = AppDomain.CurrentDomain.BaseDirectory + "\\log";
            string nameOfSourceM = nameOfSource.Replace(":", "_").Replace("/", "_") + "_" + headerObject + "_0" + countrDebug.ToString();

            if (!Directory.Exists(log_folder))
                Directory.CreateDirectory(log_folder);
            DateTime lastDate = DateTime.MinValue;
            // Only .txt files are scanned, and the one with the latest LastWriteTime sets the
            // counter. If there are no files the counter stays 0, so the new name ends in 1.
            foreach (FileInfo logFile in new DirectoryInfo(log_folder).GetFiles("*.txt"))
            {
                if (logFile.LastWriteTime > lastDate)
                {
                    lastDate = logFile.LastWriteTime;
                    string name = logFile.Name;
                    // Reads the three characters just before ".txt"; for example, a newest file
                    // named "src_getcert_0012.txt" gives "012", which is 12. Convert.ToInt32
                    // throws FormatException if those characters are not digits.
                    countrDebug = Convert.ToInt32(name.Substring(name.Length - 7, 3)); 
                }
            }

            // nameOfSourceM was built while the counter was still 0, so this checks for the name
            // ending in "_00.txt", not the name that is written below.
            if (!File.Exists(Path.Combine(log_folder, nameOfSourceM + ".txt")))
            {
                var newname = nameOfSourceM + (++countrDebug).ToString() + ".txt";
                File.WriteAllText(Path.Combine(log_folder, newname), dataToFile);
            }   
        }
    }
}
