using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using wCA;

namespace ResultLogs
{
    /// <summary>
    /// Writes the results of a scan to its log file and reads them back. A bare log name is a
    /// file of the log folder, and a name without extension gets ".xml".
    /// </summary>
    public class W7k
    {
        /// <summary>Writes the results to the log; false when they could not be written.</summary>
        public bool F70<TKey, TValue>(Dictionary<TKey, TValue> results, string logName)
        {
            try
            {
                string path = LogPath(logName);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                using (FileStream stream = File.Create(path))
                {
                    new DataContractSerializer(typeof(Dictionary<TKey, TValue>)).WriteObject(stream, results);
                }
                return true;
            }
            catch (Exception ex)
            {
                new pCB().PC0("W7k|F70()|" + ex.Message);
                return false;
            }
        }

        /// <summary>Reads the results of a log; false, and the results left as they were, when it can't be read.</summary>
        public bool G7a<TKey, TValue>(ref Dictionary<TKey, TValue> results, string logName)
        {
            try
            {
                using (FileStream stream = File.OpenRead(LogPath(logName)))
                {
                    results = (Dictionary<TKey, TValue>)new DataContractSerializer(typeof(Dictionary<TKey, TValue>)).ReadObject(stream);
                }
                return true;
            }
            catch (Exception ex)
            {
                new pCB().PC0("W7k|G7a()|" + ex.Message);
                return false;
            }
        }

        private static string LogPath(string logName)
        {
            string path = logName.Contains("\\") || Path.IsPathRooted(logName) ? logName : Path.Combine(new pCB().Pjc(), logName);
            return string.IsNullOrEmpty(Path.GetExtension(path)) ? path + ".xml" : path;
        }
    }
}
