using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using ScanResults;

namespace SignatureRecords
{
    /// <summary>
    /// The scan engine's side of the signature database and of its results: it reads the
    /// signature records of a type from the database, hands each detection of a finished scan to
    /// the engine and to the scan log, and merges the detections into one list by spyware name.
    /// </summary>
    public class xDq
    {
        private bool logResults;
        private string logPath = string.Empty;
        private Action<UiT> foundItem;

        /// <summary>Whether detections are written to the scan log.</summary>
        public void SetLogResults(bool value)
        {
            logResults = value;
        }

        /// <summary>The scan log file.</summary>
        public void SetLogPath(string path)
        {
            logPath = path;
        }

        /// <summary>Called for each detection the results hold.</summary>
        public void SetFoundItemHandler(Action<UiT> handler)
        {
            foundItem = handler;
        }

        /// <summary>
        /// Reads the records of a signature type (table I: spyware id, D: value) into the
        /// collection, one record per spyware. False when the table cannot be read. Numbers are
        /// kept as signed integers in the database.
        /// </summary>
        public bool TD1<T>(ref ICollection<hxy.oxb<T>> collection, pee.pex.eDbType dbType)
        {
            try
            {
                e0m.W01 database = new e0m.W01();
                database.OpenDatabase(DatabaseFiles.DatabaseLocation.GetDatabaseFile(dbType));
                DataSet rows = database.SelectData(string.Format("select I, D from main.[{0}] order by I", dbType));
                if (rows.Tables.Count == 0)
                {
                    return false;
                }
                if (collection == null)
                {
                    collection = new List<hxy.oxb<T>>();
                }
                collection.Clear();
                Dictionary<int, List<T>> values = new Dictionary<int, List<T>>();
                foreach (DataRow row in rows.Tables[0].Rows)
                {
                    int id = Convert.ToInt32(row["I"]);
                    object value = typeof(T) == typeof(ulong) ? (object)unchecked((ulong)Convert.ToInt64(row["D"])) : Convert.ToString(row["D"]);
                    if (!values.ContainsKey(id))
                    {
                        values.Add(id, new List<T>());
                    }
                    values[id].Add((T)value);
                }
                foreach (KeyValuePair<int, List<T>> record in values)
                {
                    hxy.oxb<T> signature = new hxy.oxb<T>();
                    signature.SetId(record.Key);
                    signature.SetSpyware(record.Value);
                    collection.Add(signature);
                }
                rows.Dispose();
                return true;
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ(string.Format("xDq|TD1({0})|error:{1}", dbType, ex.Message));
                return false;
            }
        }

        /// <summary>
        /// Hands each detection of a type to the found-item handler and, when logging is on, writes
        /// it to the scan log. Null results become empty.
        /// </summary>
        public void jDj<T>(ref Dictionary<T, List<UiT>> results, pee.pex.eDbType dbType)
        {
            if (results == null)
            {
                results = new Dictionary<T, List<UiT>>();
            }
            foreach (KeyValuePair<T, List<UiT>> pair in results)
            {
                foreach (UiT item in pair.Value)
                {
                    if (foundItem != null)
                    {
                        foundItem(item);
                    }
                    if (logResults && !string.IsNullOrEmpty(logPath))
                    {
                        try
                        {
                            File.AppendAllText(logPath, string.Format("{0}\t{1}\t{2}\r\n", item.Identifier, dbType, item.lii));
                        }
                        catch (Exception ex)
                        {
                            bDP.yDo.YDJ("xDq|jDj|log|error:" + ex.Message);
                        }
                    }
                }
            }
        }

        /// <summary>Adds the detections to the merged results, under their spyware's name.</summary>
        public void MergeResults<T>(Dictionary<T, List<UiT>> results, ref Dictionary<string, List<UiT>> merged)
        {
            if (merged == null)
            {
                merged = new Dictionary<string, List<UiT>>();
            }
            if (results == null)
            {
                return;
            }
            foreach (List<UiT> items in results.Values)
            {
                foreach (UiT item in items)
                {
                    if (!merged.ContainsKey(item.Identifier))
                    {
                        merged.Add(item.Identifier, new List<UiT>());
                    }
                    if (!merged[item.Identifier].Contains(item))
                    {
                        merged[item.Identifier].Add(item);
                    }
                }
            }
        }

        /// <summary>A new database was installed in the folder: its cache files are out of date and go.</summary>
        public void DeleteCacheFiles(string databaseFolder)
        {
            foreach (string cacheFile in Directory.GetFiles(databaseFolder, "*.bin"))
            {
                File.Delete(cacheFile);
            }
        }
    }
}
