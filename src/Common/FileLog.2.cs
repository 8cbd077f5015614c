/*
 * Writes a text payload to a numbered .txt file in a log folder under the application's base
 * directory, naming it from the source, a header label and a counter. The three enum overloads
 * only turn their value into text and pass it to the string overload, which creates the folder on
 * first use. The counter is taken from the newest .txt file in the folder, whatever its source,
 * and the new file gets that counter plus one.
 */
using RAConnection.XML;
using System;
using System.IO;

namespace RAConnection.Common
{
    internal class FileLog
    {
        public static void LogIntoFile(string nameOfSource, string dataToFile, HeaderObject.CASubTypes headerObject)
        {
            LogIntoFile(nameOfSource, dataToFile, headerObject.ToString());
        }

        public static void LogIntoFile(string nameOfSource, string dataToFile, DorraviaSubTypes headerObject)
        {
            LogIntoFile(nameOfSource, dataToFile, headerObject.ToString());
        }

        public static void LogIntoFile(string nameOfSource, string dataToFile, StorageSubTypes headerObject)
        {
            LogIntoFile(nameOfSource, dataToFile, headerObject.ToString());
        }

        public static void LogIntoFile(string nameOfSource, string dataToFile, string headerObject)
        {
            int number = 0;
            string pathForLog = AppDomain.CurrentDomain.BaseDirectory + "\\log";
            // Name always ends in "_00": source "host:1/a" with header "putreq" gives
            // "host_1_a_putreq_00".
            string fileName = nameOfSource.Replace(":", "_").Replace("/", "_") + "_" + headerObject + "_0" + number.ToString();

            if (Directory.Exists(pathForLog) == false)
            {
                Directory.CreateDirectory(pathForLog);
            }

            #region Looking for the last written file and its number

            DateTime lastModified = DateTime.MinValue;
            DirectoryInfo dir_info = new DirectoryInfo(pathForLog);
            string name;

            // Only the three characters before ".txt" of the newest file are parsed, so
            // "x_putreq_004.txt" gives 4. A newest file without digits there makes Convert.ToInt32
            // throw.
            foreach (FileInfo file in dir_info.GetFiles("*.txt"))
            {
                if (file.LastWriteTime > lastModified)
                {
                    lastModified = file.LastWriteTime;
                    name = file.Name;
                    number = Convert.ToInt32(name.Substring(name.Length - 7, 3));
                }
            }

            #endregion


            // With no .txt files, number stays 0 and "..._001.txt" is written; after "..._004.txt"
            // was newest, "..._005.txt" is written.
            if (File.Exists(Path.Combine(pathForLog, fileName + ".txt")) == false)
            {
                string newname;
                File.WriteAllText(Path.Combine(pathForLog, newname = (fileName + (++number).ToString() + ".txt")), dataToFile);
            }
        }
    }
}
