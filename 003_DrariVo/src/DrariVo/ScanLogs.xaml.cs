/*
 * Loads two kinds of scan results, temporary files and obsolete items, from
 * ScanEngine.ScanManager, and deletes the files chosen for cleaning. Each loader first zeroes its
 * counters and item list. It then reads a dictionary of entries keyed by area and builds a summary
 * DataTable row per area. Next it builds one ScanItem per entry, hands its context's Publish to
 * RunOnDispatcher and appends the item to a list. Finally it trims that list in trial mode and
 * writes totals to the registry through SaveScanStatistics. The loaders turn off file-system
 * redirection for their whole run, while CleanSelectedFiles does so only for files under the
 * system folder, and all errors are logged through NQ4T.LogError.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;

namespace DrariVo
{
    public partial class ScanLogs : Window
    {
        /// <summary>
        /// Fills dQ37 with a ScanItem for each temporary-file entry, working through the ordinary
        /// results first and the extended results after. Counters and the list are zeroed first so
        /// a repeated call starts from nothing instead of adding onto the previous scan. The outer
        /// catch logs under "ScanLogsResults".
        /// </summary>
        private void LoadTemporaryFilesResults()
        {
            try
            {
                AppGlobals.State.TempFilesCount = 0;
                this.dQ37.Clear();
                AppGlobals.State.TempFilesSize = 0;
                ScanEngine.ScanManager scanManager = new ScanEngine.ScanManager();
                Dictionary<string, List<ScanModels.ScanEntry>> results = scanManager.GetTemporaryFilesResults();
                Dictionary<string, List<ScanModels.ScanEntry>> extendedResults = scanManager.GetExtendedTemporaryResults();
                long totalFiles = 0L;
                long totalSize = 0L;
                // The returned flag records whether redirection was actually turned off, so the
                // revert at the end of the try block runs only after a successful call.
                bool redirectionDisabled = NativeMethods.SystemHelper.DisableFileSystemRedirection();
                // When both dictionaries are empty, only HasScanResults is cleared: dQ37 stays
                // empty and nothing is written to the registry.
                if (results.Count <= 0 && extendedResults.Count <= 0)
                {
                    AppGlobals.State.HasScanResults = false;
                }
                else
                {
                    // XQ3i is zeroed here, later set from TempFilesSize, and then increased by
                    // each extended area's byte total in the third pass.
                    ScanLogs.XQ3i = 0L;
                    AppGlobals.State.HasScanResults = true;
                    DataTable mainTable = new DataTable();
                    mainTable.Columns.Add("ScanArea", typeof(string));
                    mainTable.Columns.Add("ItemCount", typeof(string));
                    mainTable.Columns.Add("Size", typeof(string));
                    mainTable.Columns.Add("ShowSize", typeof(bool));
                    // Clone copies the four-column schema without rows, so both tables share the
                    // same column order: 0 shown area name, 1 count, 2 formatted size, 3 show-size
                    // flag.
                    DataTable extendedTable = mainTable.Clone();
                    List<ScanModels.ScanEntry> entries = new List<ScanModels.ScanEntry>();
                    NativeMethods.SystemHelper systemHelper = new NativeMethods.SystemHelper();
                    int rowIndex = 0;
                    // First pass: one summary row per result area, with its count and bytes added
                    // to the running totals. ToList iterates over a snapshot of the pairs.
                    foreach (KeyValuePair<string, List<ScanModels.ScanEntry>> areaPair in results.ToList<KeyValuePair<string, List<ScanModels.ScanEntry>>>())
                    {
                        long areaCount = 0L;
                        long areaSize = 0L;
                        List<ScanModels.ScanEntry> value = areaPair.Value;
                        // If any GetSize throws, summing stops for this area but the partial
                        // areaSize is kept and the area still gets its row.
                        try
                        {
                            foreach (ScanModels.ScanEntry entry in value.ToList<ScanModels.ScanEntry>())
                            {
                                areaSize += entry.GetSize();
                            }
                        }
                        catch (Exception)
                        {
                        }
                        // The count comes from the list length, so entries whose size could not be
                        // read are still counted.
                        areaCount += (long)value.Count;
                        DataRow dataRow = null;
                        DataTable targetTable = null;
                        string key = areaPair.Key.ToString();
                        string text = key;
                        // These four keys go to extendedTable and every other key goes to
                        // mainTable. For example, a "WINDOWS_TEMP" area is skipped by the
                        // mainTable loop below and handled in the extendedTable loop instead.
                        if (text != null && (text == "COMMON_EXT" || text == "GENERAL_TEMP" || text == "WINDOWS_TEMP" || text == "PREFETCH_CLEANUP"))
                        {
                            dataRow = extendedTable.NewRow();
                            targetTable = extendedTable;
                        }
                        else
                        {
                            dataRow = mainTable.NewRow();
                            targetTable = mainTable;
                        }
                        totalFiles += areaCount;
                        totalSize += areaSize;
                        // The shown name is produced by turning the key into an area id, turning
                        // that id into a name, and replacing underscores with spaces, so a name
                        // like A_B is shown as A B. Later loops pass this shown text back to
                        // GetAreaId to match rows to dictionary keys.
                        dataRow[0] = scanManager.GetAreaName(Convert.ToInt32(scanManager.GetAreaId(areaPair.Key.ToString()))).ToString().Replace("_", " ");
                        dataRow[1] = areaCount;
                        dataRow[2] = NativeMethods.SystemHelper.FormatSize(AppGlobals.State.TempFilesSize);
                        dataRow[3] = true;
                        targetTable.Rows.Add(dataRow);
                        rowIndex++;
                    }
                    ScanLogs.XQ3i = (long)AppGlobals.State.TempFilesSize;
                    // Second pass: for each main row, collects the entries of every result key
                    // whose area id equals the row's area id, then turns each entry into a
                    // ScanItem.
                    foreach (DataRow areaRow in mainTable.Rows)
                    {
                        entries = new List<ScanModels.ScanEntry>();
                        foreach (KeyValuePair<string, List<ScanModels.ScanEntry>> resultPair in results)
                        {
                            string areaName = areaRow["ScanArea"].ToString().Trim();
                            if ((areaName.Trim() == "COMMON_EXT") || (areaName.Trim() == "PREFETCH_CLEANUP") || (areaName.Trim() == "WINDOWS_TEMP") || (areaName.Trim() == "GENERAL_TEMP"))
                            {
                                if (scanManager.GetAreaId(areaName.Trim()) == scanManager.GetAreaId(resultPair.Key.ToString().Trim()))
                                {
                                    entries.AddRange(resultPair.Value);
                                }
                            }
                            // Rows are matched by area id rather than by string because column 0
                            // holds the shown name, not the dictionary key.
                            if (scanManager.GetAreaId(areaRow["ScanArea"].ToString().Trim()) == scanManager.GetAreaId(resultPair.Key.ToString().Trim()))
                            {
                                entries.AddRange(resultPair.Value);
                            }
                        }
                        try
                        {
                            foreach (ScanModels.ScanEntry entry in entries.ToList<ScanModels.ScanEntry>())
                            {
                                // The per-entry try means an entry whose GetSize or Name fails is
                                // dropped without stopping the rest of the area.
                                try
                                {
                                    // Each entry gets its own context object, and that object's
                                    // Publish method is what gets passed to RunOnDispatcher.
                                    ScanLogs.TempItemContext context = new ScanLogs.TempItemContext();
                                    long itemSize = 0L;
                                    itemSize = entry.GetSize();
                                    context.Item = new ScanLogs.ScanItem();
                                    string detectedItem = string.Empty;
                                    context.Item.DetectedItem = detectedItem;
                                    context.Item.ScanArea = entry.Name.ToString();
                                    context.Item.FileSize = NativeMethods.SystemHelper.FormatSize(entry.GetSize());
                                    // ItemScanArea is derived in three steps: the row's shown text
                                    // becomes an area id, and that id becomes an area key. As a
                                    // result, items carry the key form while the summary row shows
                                    // the name.
                                    context.Item.ItemScanArea = scanManager.GetAreaKey(Convert.ToInt32(scanManager.GetAreaId(areaRow["ScanArea"].ToString().Trim().ToString())));
                                    // The path is set from entry.Name here; the extended-file loop
                                    // further down uses FullPath instead.
                                    context.Item.SetPath(entry.Name);
                                    this.RunOnDispatcher(new Action(context.Publish));
                                    this.dQ37.Add(context.Item);
                                    context.Item = null;
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                        entries = null;
                    }
                    // The extended results are stored in SharedData.ScanCache before the local
                    // reference is set to null, so the cache keeps the dictionary.
                    SharedData.ScanCache.ExtendedResults = extendedResults;
                    // Third pass: adds summary rows for the extended results. Each area's count is
                    // the number of non-null entries. showSize ends up as the ShowSize of the last
                    // non-null entry, or stays true if the area has none.
                    using (Dictionary<string, List<ScanModels.ScanEntry>>.KeyCollection.Enumerator keyEnumerator = extendedResults.Keys.GetEnumerator())
                    {
                        while (keyEnumerator.MoveNext())
                        {
                            string areaKey = keyEnumerator.Current;
                            bool showSize = true;
                            long areaCount = 0L;
                            long areaSize = 0L;
                            List<ScanModels.ScanEntry> areaEntries = null;
                            // The key comes from this same dictionary's Keys collection, so
                            // TryGetValue finds it.
                            extendedResults.TryGetValue(areaKey, out areaEntries);
                            using (List<ScanModels.ScanEntry>.Enumerator entryEnumerator = areaEntries.GetEnumerator())
                            {
                                while (entryEnumerator.MoveNext())
                                {
                                    ScanModels.ScanEntry entry = entryEnumerator.Current;
                                    if (entry != null)
                                    {
                                        showSize = entry.ShowSize;
                                        areaCount += 1L;
                                        areaSize += entry.GetSize();
                                    }
                                }
                            }
                            // XQ3i therefore equals TempFilesSize plus the bytes of all extended
                            // entries. For example, a TempFilesSize of 1000 and two extended areas
                            // of 200 and 300 bytes give 1500.
                            ScanLogs.XQ3i = ScanLogs.XQ3i + areaSize;
                            totalFiles += areaCount;
                            totalSize += (long)AppGlobals.State.TempFilesSize;
                            // Areas with no non-null entries get no row, and so no items are built
                            // for them in the fourth pass.
                            if (areaCount > 0L)
                            {
                                DataRow extendedRow = extendedTable.NewRow();
                                extendedRow[0] = scanManager.GetAreaName(Convert.ToInt32(scanManager.GetAreaId(areaKey.ToString()))).ToString().Replace("_", " ");
                                extendedRow[1] = areaCount;
                                extendedRow[2] = NativeMethods.SystemHelper.FormatSize(AppGlobals.State.TempFilesSize);
                                extendedRow[3] = showSize;
                                extendedTable.Rows.Add(extendedRow);
                            }
                        }
                    }
                    // Fourth pass over extendedTable, which now holds both the four keys routed in
                    // the first pass and the extended areas. For one of the four names, items are
                    // first built from results; items from extendedResults with the same area id
                    // are then added for every row.
                    foreach (DataRow areaRow in extendedTable.Rows)
                    {
                        string scanArea = areaRow["ScanArea"].ToString().Trim();
                        entries = new List<ScanModels.ScanEntry>();
                        if (scanArea.Trim() == "COMMON_EXT".Trim() || scanArea.Trim() == "PREFETCH_CLEANUP" || scanArea.Trim() == "WINDOWS_TEMP" || scanArea.Trim() == "GENERAL_TEMP")
                        {
                            // TryGetValue replaces entries rather than appending to it. When
                            // several keys share the area id, only the last matching key's list is
                            // used. When none match, entries stays the empty list made above.
                            foreach (KeyValuePair<string, List<ScanModels.ScanEntry>> resultPair in results.ToList<KeyValuePair<string, List<ScanModels.ScanEntry>>>())
                            {
                                if (scanManager.GetAreaId(scanArea.Trim()) == scanManager.GetAreaId(resultPair.Key.ToString().Trim()) && results.ContainsKey(resultPair.Key.Trim()))
                                {
                                    results.TryGetValue(resultPair.Key.Trim(), out entries);
                                }
                            }
                            foreach (ScanModels.ScanEntry entry in entries.ToList<ScanModels.ScanEntry>())
                            {
                                try
                                {
                                    ScanLogs.ExtendedItemContext context = new ScanLogs.ExtendedItemContext();
                                    long itemSize = 0L;
                                    itemSize = entry.GetSize();
                                    context.Item = new ScanLogs.ScanItem();
                                    string detectedItem = string.Empty;
                                    context.Item.DetectedItem = detectedItem;
                                    context.Item.ScanArea = entry.Name.ToString();
                                    context.Item.ItemScanArea = scanManager.GetAreaKey(Convert.ToInt32(scanManager.GetAreaId(areaRow["ScanArea"].ToString().Trim().ToString())));
                                    context.Item.FileSize = NativeMethods.SystemHelper.FormatSize(entry.GetSize());
                                    context.Item.SetPath(entry.Name);
                                    this.RunOnDispatcher(new Action(context.Publish));
                                    this.dQ37.Add(context.Item);
                                    context.Item = null;
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                        // The same replace rule applies here: extendedEntries ends up as the list
                        // of the last matching extended key, or stays empty.
                        List<ScanModels.ScanEntry> extendedEntries = new List<ScanModels.ScanEntry>();
                        foreach (KeyValuePair<string, List<ScanModels.ScanEntry>> extendedPair in extendedResults)
                        {
                            if (scanManager.GetAreaId(areaRow["ScanArea"].ToString().Trim()) == scanManager.GetAreaId(extendedPair.Key.ToString().Trim()) && extendedResults.ContainsKey(extendedPair.Key.Trim()))
                            {
                                extendedResults.TryGetValue(extendedPair.Key.Trim(), out extendedEntries);
                            }
                        }
                        foreach (ScanModels.ScanEntry entry in extendedEntries.ToList<ScanModels.ScanEntry>())
                        {
                            try
                            {
                                ScanLogs.ExtendedFileContext context = new ScanLogs.ExtendedFileContext();
                                context.Item = new ScanLogs.ScanItem();
                                string detectedItem = string.Empty;
                                context.Item.DetectedItem = detectedItem;
                                context.Item.ScanArea = entry.Name.ToString();
                                context.Item.ItemScanArea = scanManager.GetAreaKey(Convert.ToInt32(scanManager.GetAreaId(areaRow["ScanArea"].ToString().Trim().ToString())));
                                context.Item.FileSize = NativeMethods.SystemHelper.FormatSize(entry.GetSize());
                                // Extended items take FullPath as their path, unlike the result
                                // loops that pass Name.
                                context.Item.SetPath(entry.FullPath);
                                this.RunOnDispatcher(new Action(context.Publish));
                                this.dQ37.Add(context.Item);
                                context.Item = null;
                            }
                            catch (Exception)
                            {
                            }
                        }
                        extendedEntries = null;
                    }
                    extendedResults = null;
                    // In trial mode with limiting on, the list is cut to its first Limit(count)
                    // items and the stored size is limited too. bQ3j records that a cut happened.
                    // GetRange needs count to lie between 0 and the list length.
                    if (AppGlobals.State.IsTrial && AppGlobals.State.LimitTrialResults)
                    {
                        int count = (int)Licensing.TrialLimiter.Limit(this.dQ37.Count);
                        this.dQ37 = this.dQ37.GetRange(0, count);
                        AppGlobals.State.TempFilesSize = Licensing.TrialLimiter.Limit(AppGlobals.State.TempFilesSize);
                        ScanLogs.bQ3j = true;
                    }
                    // TempFilesCount was zeroed at the start, so after this line it equals the
                    // final item count, including any trial cut.
                    AppGlobals.State.TempFilesCount += this.dQ37.Count;
                    // The registry receives totalFiles, gathered across all passes, together with
                    // TempFilesSize rather than the local totalSize.
                    this.SaveScanStatistics(totalFiles, AppGlobals.State.TempFilesSize);
                    mainTable = null;
                    extendedTable = null;
                    extendedResults = null;
                    results = null;
                    scanManager = null;
                }
                if (redirectionDisabled)
                {
                    NativeMethods.SystemHelper.RevertFileSystemRedirection();
                }
            }
            catch (Exception ex)
            {
                this.NQ4T.LogError("ScanLogsResults", ex.Message);
            }
        }

        /// <summary>
        /// Same shape as the temporary-file loader, but reads one dictionary and fills bQ3w and
        /// dQ3s. Items are built only for mainTable rows, so entries under the four keys routed to
        /// extendedTable get a summary row but never reach bQ3w. The outer catch logs under
        /// "ObsoleteItemsResults".
        /// </summary>
        private void LoadObsoleteItemsResults()
        {
            try
            {
                AppGlobals.State.ObsoleteItemsCount = 0;
                this.bQ3w.Clear();
                AppGlobals.State.ObsoleteItemsSize = 0L;
                ScanEngine.ScanManager scanManager = new ScanEngine.ScanManager();
                Dictionary<string, List<ScanModels.ScanEntry>> results = scanManager.GetObsoleteItemsResults();
                long totalFiles = 0L;
                long totalSize = 0L;
                bool redirectionDisabled = NativeMethods.SystemHelper.DisableFileSystemRedirection();
                // An empty dictionary clears HasScanResults and skips both the list and the
                // registry write.
                if (results.Count <= 0)
                {
                    AppGlobals.State.HasScanResults = false;
                }
                else
                {
                    ScanLogs.dQ3s = 0L;
                    AppGlobals.State.HasScanResults = true;
                    DataTable mainTable = new DataTable();
                    mainTable.Columns.Add("ScanArea", typeof(string));
                    mainTable.Columns.Add("ItemCount", typeof(string));
                    mainTable.Columns.Add("Size", typeof(string));
                    mainTable.Columns.Add("ShowSize", typeof(bool));
                    DataTable extendedTable = mainTable.Clone();
                    List<ScanModels.ScanEntry> entries = new List<ScanModels.ScanEntry>();
                    NativeMethods.SystemHelper systemHelper = new NativeMethods.SystemHelper();
                    int rowIndex = 0;
                    foreach (KeyValuePair<string, List<ScanModels.ScanEntry>> areaPair in results.ToList<KeyValuePair<string, List<ScanModels.ScanEntry>>>())
                    {
                        long areaCount = 0L;
                        long areaSize = 0L;
                        List<ScanModels.ScanEntry> value = areaPair.Value;
                        try
                        {
                            foreach (ScanModels.ScanEntry entry in value.ToList<ScanModels.ScanEntry>())
                            {
                                areaSize += entry.GetSize();
                            }
                        }
                        catch (Exception)
                        {
                        }
                        areaCount += (long)value.Count;
                        DataRow dataRow = null;
                        DataTable targetTable = null;
                        string key = areaPair.Key.ToString();
                        string text = key;
                        // Areas under these four keys go to extendedTable; all other keys go to
                        // mainTable and are the only ones turned into items.
                        if (text != null && (text == "INVALID_SHORTCUT" || text == "BROKEN_INSTALLERS" || text == "MODIFIED_DOCUMENTS" || text == "REMOVED_APP_USER_DATA"))
                        {
                            dataRow = extendedTable.NewRow();
                            targetTable = extendedTable;
                        }
                        else
                        {
                            dataRow = mainTable.NewRow();
                            targetTable = mainTable;
                        }
                        totalFiles += areaCount;
                        totalSize += areaSize;
                        dataRow[0] = scanManager.GetAreaName(Convert.ToInt32(scanManager.GetAreaId(areaPair.Key.ToString()))).ToString().Replace("_", " ");
                        dataRow[1] = areaCount;
                        dataRow[2] = NativeMethods.SystemHelper.FormatSize(AppGlobals.State.ObsoleteItemsSize);
                        dataRow[3] = true;
                        targetTable.Rows.Add(dataRow);
                        rowIndex++;
                    }
                    // dQ3s is taken straight from ObsoleteItemsSize and, unlike XQ3i, is not
                    // increased afterwards.
                    ScanLogs.dQ3s = (long)AppGlobals.State.ObsoleteItemsSize;
                    foreach (DataRow areaRow in mainTable.Rows)
                    {
                        entries = new List<ScanModels.ScanEntry>();
                        foreach (KeyValuePair<string, List<ScanModels.ScanEntry>> resultPair in results)
                        {
                            string areaName = areaRow["ScanArea"].ToString().Trim();
                            // Rows are matched to keys by area id, because column 0 holds the
                            // shown name with spaces rather than the key.
                            if (scanManager.GetAreaId(areaRow["ScanArea"].ToString().Trim()) == scanManager.GetAreaId(resultPair.Key.ToString().Trim()))
                            {
                                entries.AddRange(resultPair.Value);
                            }
                        }
                        try
                        {
                            foreach (ScanModels.ScanEntry entry in entries.ToList<ScanModels.ScanEntry>())
                            {
                                // As in the temporary loader, a failure on one entry drops only
                                // that entry.
                                try
                                {
                                    ScanLogs.ObsoleteItemContext context = new ScanLogs.ObsoleteItemContext();
                                    long itemSize = 0L;
                                    itemSize = entry.GetSize();
                                    context.Item = new ScanLogs.ScanItem();
                                    string detectedItem = string.Empty;
                                    context.Item.DetectedItem = detectedItem;
                                    context.Item.ScanArea = entry.Name.ToString();
                                    context.Item.FileSize = NativeMethods.SystemHelper.FormatSize(entry.GetSize());
                                    // Obsolete items also carry a modification date, taken as the
                                    // string form of GetModifiedDate, and their path comes from
                                    // FullPath.
                                    context.Item.DateModified = Convert.ToString(entry.GetModifiedDate());
                                    context.Item.ItemScanArea = scanManager.GetAreaKey(Convert.ToInt32(scanManager.GetAreaId(areaRow["ScanArea"].ToString().Trim().ToString())));
                                    context.Item.SetPath(entry.FullPath);
                                    this.RunOnDispatcher(new Action(context.Publish));
                                    this.bQ3w.Add(context.Item);
                                    context.Item = null;
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                        entries = null;
                    }
                    // This trial cut mirrors the temporary loader: bQ3w is reduced to Limit(count)
                    // items, the size is limited, and bQ3j is set.
                    if (AppGlobals.State.IsTrial && AppGlobals.State.LimitTrialResults)
                    {
                        int count = (int)Licensing.TrialLimiter.Limit(this.bQ3w.Count);
                        this.bQ3w = this.bQ3w.GetRange(0, count);
                        AppGlobals.State.ObsoleteItemsSize = Licensing.TrialLimiter.Limit(AppGlobals.State.ObsoleteItemsSize);
                        ScanLogs.bQ3j = true;
                    }
                    // ObsoleteItemsCount was zeroed at the start, so it ends equal to the count of
                    // bQ3w after any cut.
                    AppGlobals.State.ObsoleteItemsCount += this.bQ3w.Count;
                    this.SaveScanStatistics(totalFiles, AppGlobals.State.ObsoleteItemsSize);
                    mainTable = null;
                    extendedTable = null;
                    results = null;
                    scanManager = null;
                }
                if (redirectionDisabled)
                {
                    NativeMethods.SystemHelper.RevertFileSystemRedirection();
                }
            }
            catch (Exception ex)
            {
                this.NQ4T.LogError("ObsoleteItemsResults", ex.Message);
            }
        }

        /// <summary>
        /// Opens the application's key under LocalMachine for writing, creating it if it is
        /// missing, then sets Files and Size to DWORD 0. Writing under LocalMachine usually needs
        /// administrative rights; if it is refused, the exception is caught and logged.
        /// </summary>
        private void ResetScanStatistics()
        {
            try
            {
                Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(AppGlobals.State.GetRegistryPath() + "", true);
                if (registryKey == null)
                {
                    // If CreateSubKey also fails to return a key, the null check below skips both
                    // writes without raising an error.
                    registryKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(AppGlobals.State.GetRegistryPath() + "");
                }
                if (registryKey != null)
                {
                    registryKey.SetValue("Files", 0, Microsoft.Win32.RegistryValueKind.DWord);
                    registryKey.SetValue("Size", 0, Microsoft.Win32.RegistryValueKind.DWord);
                }
            }
            catch (Exception ex)
            {
                this.NQ4T.LogError("ResetScanStatistics", ex.Message);
            }
        }

        /// <summary>
        /// Writes the file count and size under the same key used by ResetScanStatistics. The
        /// values arrive as strings marked DWord, so SetValue must convert them to a 32-bit number.
        /// A total above Int32.MaxValue makes SetValue throw, which is caught and logged, leaving
        /// the earlier values in place.
        /// </summary>
        private void SaveScanStatistics(long _filesFound, long _spaceCleared)
        {
            try
            {
                Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(AppGlobals.State.GetRegistryPath() + "", true);
                if (registryKey == null)
                {
                    registryKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(AppGlobals.State.GetRegistryPath() + "");
                }
                if (registryKey != null)
                {
                    registryKey.SetValue("Files", _filesFound.ToString(), Microsoft.Win32.RegistryValueKind.DWord);
                    registryKey.SetValue("Size", _spaceCleared.ToString(), Microsoft.Win32.RegistryValueKind.DWord);
                }
            }
            catch (Exception ex)
            {
                this.NQ4T.LogError("SaveScanStatistics", ex.Message);
            }
        }

        /// <summary>
        /// Returns true for every path, so the filter in CleanSelectedFiles lets every non-null
        /// file through.
        /// </summary>
        private bool IsFileIncluded(string _filePath)
        {
            bool result = true;
            return result;
        }

        /// <summary>
        /// Returns true for every path.
        /// </summary>
        private bool IsFileSelected(string _filePath)
        {
            bool result = true;
            return result;
        }

        /// <summary>
        /// Deletes or recycles the files that GetFilesToClean returns, area by area. After each
        /// area, that area's list in mQ3C is replaced with the files that were not removed. HQ3I is
        /// set once the loop ends.
        /// </summary>
        private void CleanSelectedFiles()
        {
            try
            {
                ScanEngine.ScanManager scanManager = new ScanEngine.ScanManager();
                Dictionary<string, List<FileInfo>> filesByArea = scanManager.GetFilesToClean();
                // mQ3C is a separate dictionary so it can be changed while filesByArea is
                // enumerated; adding or removing keys in filesByArea inside the loop would break
                // its enumerator. The copy shares the same list objects.
                this.mQ3C = new Dictionary<string, List<FileInfo>>(filesByArea);
                using (Dictionary<string, List<FileInfo>>.Enumerator enumerator = filesByArea.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        KeyValuePair<string, List<FileInfo>> kvp = enumerator.Current;
                        // Cancel is checked before each area and again before each file. A cancel
                        // here leaves mQ3C holding the untouched lists of every area not yet
                        // reached.
                        if (AppGlobals.State.IsCancelRequested)
                        {
                            break;
                        }
                        List<FileInfo> files = null;
                        List<FileInfo> removedFiles = new List<FileInfo>();
                        filesByArea.TryGetValue(kvp.Key, out files);
                        if (files != null)
                        {
                            try
                            {
                                int processedCount = 0;
                                // The system folder path is looked up once per area; files whose
                                // full path starts with it get redirection turned off just for
                                // their own delete.
                                string systemFolder = NativeMethods.SystemHelper.GetSpecialFolderPath(NativeMethods.SystemHelper.CSIDL.CSIDL_SYSTEM);
                                foreach (FileInfo fileInfo in files)
                                {
                                    if (fileInfo != null)
                                    {
                                        bool included = this.IsFileIncluded(fileInfo.Name);
                                        if (!included)
                                        {
                                            continue;
                                        }
                                        try
                                        {
                                            // processedCount goes up before the cancel check, so
                                            // it also counts the file at which cancelling stopped
                                            // the loop.
                                            processedCount++;
                                            if (AppGlobals.State.IsCancelRequested)
                                            {
                                                // This break only leaves the file loop, so the mQ3C
                                                // update below still runs and the files not yet
                                                // tried stay in that area's list.
                                                break;
                                            }
                                            bool redirectionDisabled = false;
                                            if (fileInfo.FullName.StartsWith(systemFolder))
                                            {
                                                redirectionDisabled = NativeMethods.SystemHelper.DisableFileSystemRedirection();
                                            }
                                            try
                                            {
                                                // Delete mode 1 deletes permanently and counts the
                                                // file as removed even if it no longer exists. Any
                                                // other mode passes the file's Name to
                                                // MoveToRecycleBin.
                                                if (CleanupSettings.Options.GetDeleteMode() == 1)
                                                {
                                                    if (fileInfo.Exists)
                                                    {
                                                        fileInfo.Delete();
                                                    }
                                                    removedFiles.Add(fileInfo);
                                                }
                                                else
                                                {
                                                    FileOperations.RecycleBin.MoveToRecycleBin(fileInfo.Name);
                                                    removedFiles.Add(fileInfo);
                                                }
                                            }
                                            catch (Exception)
                                            {
                                                // On a failed delete or recycle the loop moves on:
                                                // the file is not added to removedFiles, so it stays
                                                // in mQ3C, and CleanedFilesCount does not go up.
                                                continue;
                                            }
                                            if (redirectionDisabled)
                                            {
                                                NativeMethods.SystemHelper.RevertFileSystemRedirection();
                                            }
                                            // CleanedFilesCount is never reset in this method, so
                                            // it keeps adding across areas and across calls.
                                            AppGlobals.State.CleanedFilesCount += 1L;
                                        }
                                        catch (Exception ex)
                                        {
                                            this.NQ4T.LogError("CleanSelectedFiles.File", ex.Message);
                                        }
                                    }
                                }
                                // Remove followed by Add replaces this area's entry. Except
                                // compares FileInfo objects by reference, which works because
                                // removedFiles holds the same instances taken from files. For
                                // example, an area of 5 files with 3 removed is left with a list
                                // of 2.
                                this.mQ3C.Remove(kvp.Key);
                                this.mQ3C.Add(kvp.Key, files.Except(removedFiles).ToList<FileInfo>());
                                systemFolder = null;
                            }
                            catch (Exception ex2)
                            {
                                this.NQ4T.LogError("CleanSelectedFiles.Area", ex2.Message);
                            }
                        }
                        files = null;
                    }
                }
                filesByArea = null;
                // HQ3I is set after the loop finishes normally or is cancelled, but not when the
                // outer catch is reached.
                this.HQ3I = true;
                scanManager = null;
            }
            catch (Exception ex3)
            {
                this.NQ4T.LogError("CleanSelectedFiles", ex3.Message);
            }
        }
    }
}
