/*
 * Builds the System Cleaner result list from two static scan dictionaries on JunkScan.JunkScanner:
 * folder-scan results by category in cT8, and junk items by category in KTg. SCResult sums each
 * category into a row of one of two local DataTables that share the same columns. It then uses
 * those rows as a per-category index: for each row it gathers the matching files or items and
 * passes one FileResultRow per entry to W6XH, wrapped in a ListEntryAdder object. Rows are matched
 * to dictionary keys by their SystemCleanerStore.GetCategoryTypeValue value, not by text. The byte
 * total goes into the static S6Cm, and both dictionaries are also passed to InsertSystemCleaner.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Markup;
using FolderScans;
using CleanerItems;
using CleanerStore;

namespace i6kl
{
    public partial class MainWindow : Window, IComponentConnector, IStyleConnector
    {
        private void SCResult()
        {
            // One outer handler logs anything the inner handlers miss, so SCResult itself never
            // throws. Work still to be done when such an exception is caught is skipped.
            try
            {
                // The result is kept so that the matching revert at the end runs only when the
                // disable call reported success.
                bool flag = mT7.fTp.DisableFsRedirection();
                // Both locals refer to the scanner's static dictionaries, so the loops below read
                // the scanner's current contents directly.
                Dictionary<string, List<FolderScanResult>> scanDictionary = JunkScan.JunkScanner.cT8;
                Dictionary<string, List<JunkItem>> scanInfoDictionary = JunkScan.JunkScanner.KTg;
                SystemCleanerStore scanAreaHelper = new SystemCleanerStore();
                // S6Cm is reset before any summing. By the end it holds the byte totals of every
                // category in both dictionaries, including categories that produced no row.
                MainWindow.S6Cm = (long)0;
                // When both dictionaries are empty, only the empty-result action is queued, but
                // the (empty) results are still handed to InsertSystemCleaner, just as in the non-empty branch.
                if (scanDictionary.Count <= 0 && scanInfoDictionary.Count <= 0)
                {
                    // The empty case passes a different cached action to W6XH than the non-empty
                    // case, and it builds no rows or entries.
                    W6XH(new Action(MainWindow.CachedLambdas.Instance.JqQD));
                    SystemCleanerStore resultWriter = new SystemCleanerStore();
                    resultWriter.InsertSystemCleaner(scanDictionary, scanInfoDictionary);
                    resultWriter = null;
                }
                else
                {
                    W6XH(new Action(MainWindow.CachedLambdas.Instance.mqQt));
                    // The columns are Date, TotalFiles, TotalSize, ShowSize and Type. The code
                    // below writes them by index 0 to 4, so their order must not change.
                    DataTable dataTable = new DataTable();
                    dataTable.Columns.Add("Date", typeof(string));
                    dataTable.Columns.Add("TotalFiles", typeof(long));
                    dataTable.Columns.Add("TotalSize", typeof(string));
                    dataTable.Columns.Add("ShowSize", typeof(bool));
                    dataTable.Columns.Add("Type", typeof(string));
                    // Clone copies only the schema. The second table starts empty and collects the
                    // four named folder categories plus every junk-item category.
                    DataTable dataTable2 = dataTable.Clone();
                    List<FileInfo> list = new List<FileInfo>();
                    mT7.fTp fileHelper = new mT7.fTp();
                    // Each category has its own handler. A category whose list is null, or whose
                    // row fails to build, is logged and the loop moves on to the next key.
                    foreach (string category in scanDictionary.Keys)
                    {
                        try
                        {
                            long fileCount = (long)0;
                            long totalSize = (long)0;
                            // The date defaults to now, but it is used only when at least one
                            // non-null result was counted.
                            DateTime dateTime = DateTime.Now;
                            List<FolderScanResult> list2 = null;
                            scanDictionary.TryGetValue(category, out list2);
                            // The counts and sizes are summed, and the date is overwritten by each
                            // non-null item, so the last item's NewestWriteTime wins. Example:
                            // results with FileCount 2, 5 and 0 and TotalBytes 100, 300 and 0 give
                            // fileCount 7 and totalSize 400, with the third result's date.
                            foreach (FolderScanResult scanItem in list2)
                            {
                                if (scanItem != null)
                                {
                                    fileCount += scanItem.FileCount;
                                    totalSize += scanItem.TotalBytes;
                                    dateTime = scanItem.NewestWriteTime;
                                }
                            }
                            // The total is added before the fileCount check, so a category with
                            // bytes but zero files still counts toward S6Cm.
                            MainWindow.S6Cm += totalSize;
                            DataRow dataRow = null;
                            DataTable dataTable3 = null;
                            // A category is given a row only if it has at least one file. With
                            // every item null or empty, the count stays 0 and no row is added.
                            if (fileCount > (long)0)
                            {
                                // These four categories are sent to the second table, where their
                                // files are listed in the second table's loop rather than in the
                                // first.
                                if (category == "Taskbar Jumplist" || category == "Chkdsk File Fragments" || category == "Memory Dumps" || category == "Windows Log Files")
                                {
                                    dataRow = dataTable2.NewRow();
                                    dataTable3 = dataTable2;
                                }
                                else
                                {
                                    dataRow = dataTable.NewRow();
                                    dataTable3 = dataTable;
                                }
                                dataRow[0] = dateTime;
                                dataRow[1] = fileCount;
                                // The size column holds the text returned by mT7.fTp.ATr, while
                                // the raw byte count goes only into S6Cm.
                                dataRow[2] = mT7.fTp.ATr(totalSize);
                                dataRow[3] = true;
                                // The Type text is the category's display name with underscores
                                // replaced by spaces. Later loops feed this text back into GetCategoryTypeValue to
                                // find the matching dictionary key, so it must map to the same
                                // value as the original key.
                                dataRow[4] = scanAreaHelper.GetCategoryKey(Convert.ToInt32(scanAreaHelper.GetCategoryTypeValue(category.ToString()))).ToString().Replace("_", " ");
                                dataTable3.Rows.Add(dataRow);
                            }
                        }
                        catch (Exception ex)
                        {
                            this.U62d.wV9("SCResult() | SCDict.Keys | Inner: ", ex.Message);
                        }
                    }
                    Dictionary<string, List<FolderScanResult>> dictionary = new Dictionary<string, List<FolderScanResult>>();
                    dictionary = JunkScan.JunkScanner.cT8;
                    // Each row of the first table gets a fresh file list, built from every cT8
                    // entry whose key maps to the same category value as the row's Type text.
                    foreach (DataRow dataRow2 in dataTable.Rows)
                    {
                        list = new List<FileInfo>();
                        foreach (KeyValuePair<string, List<FolderScanResult>> entry in dictionary)
                        {
                            string value = dataRow2["Type"].ToString().Trim();
                            List<FolderScanResult> list3 = null;
                            if ((value.Trim() == "Taskbar Jumplist".Trim() || value.Trim() == "Windows Log Files" || value.Trim() == "Memory Dumps" || value.Trim() == "Chkdsk File Fragments") && scanAreaHelper.GetCategoryTypeValue(value.Trim()) == scanAreaHelper.GetCategoryTypeValue(entry.Key.ToString().Trim()))
                            {
                                dictionary.TryGetValue(entry.Key, out list3);
                                // Null items and null GetResultFiles results are skipped, as in the second
                                // table's loop below. This loop has no catch of its own, so a null
                                // list or a failing GetResultFiles call is caught only by the outermost handler.
                                foreach (FolderScanResult scanItem in list3)
                                {
                                    List<FileInfo> itemFiles = scanItem != null ? fileHelper.GetResultFiles(scanItem) : null;
                                    if (itemFiles != null) list.AddRange(itemFiles);
                                }
                            }
                            // Several keys can map to the same category value. In that case the
                            // files from all of them are appended to the same list.
                            if (scanAreaHelper.GetCategoryTypeValue(dataRow2["Type"].ToString().Trim()) == scanAreaHelper.GetCategoryTypeValue(entry.Key.ToString().Trim()))
                            {
                                dictionary.TryGetValue(entry.Key, out list3);
                                foreach (FolderScanResult scanItem in list3)
                                {
                                    List<FileInfo> itemFiles = scanItem != null ? fileHelper.GetResultFiles(scanItem) : null;
                                    if (itemFiles != null) list.AddRange(itemFiles);
                                }
                            }
                        }
                        // The loop runs over a copy made by ToList, so the list it reads is a
                        // snapshot taken after collection ends.
                        using (List<FileInfo>.Enumerator enumerator5 = list.ToList<FileInfo>().GetEnumerator())
                        {
                            while (enumerator5.MoveNext())
                            {
                                FileInfo file = enumerator5.Current;
                                try
                                {
                                    // A new adder and row are created for each file, so each
                                    // action passed to W6XH has its own entry object.
                                    MainWindow.ListEntryAdderA resultEntry = new MainWindow.ListEntryAdderA();
                                    resultEntry.Entry = new MainWindow.FileResultRow();
                                    resultEntry.Entry.DetectedItem = vqdk.IqdW.LoadString("string165");
                                    // The row's Type text is turned back into a category value,
                                    // and that value is used to look up the display name shown as
                                    // the item's scan area.
                                    resultEntry.Entry.ItemScanArea = scanAreaHelper.GetCategoryDisplayName(Convert.ToInt32(scanAreaHelper.GetCategoryTypeValue(dataRow2["Type"].ToString().Trim().ToString())));
                                    // ScanArea holds the bare file name, while Filepath holds the
                                    // full path.
                                    resultEntry.Entry.ScanArea = file.Name.ToString();
                                    resultEntry.Entry.FileSize = mT7.fTp.ATr(file.Length);
                                    // The size is stored twice: once as text from ATr for display,
                                    // and once as the raw length through SetSize.
                                    resultEntry.Entry.SetSize(file.Length);
                                    resultEntry.Entry.DateModified = file.LastWriteTime.ToString();
                                    resultEntry.Entry.Filepath = file.FullName;
                                    resultEntry.Entry.ViewDetails = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS");
                                    resultEntry.Entry.ManualFix = vqdk.IqdW.LoadString("IDS_OCC_MANUAL_FIX");
                                    // The entry is cleared right after the action is passed on,
                                    // and a new one is built on the next pass.
                                    W6XH(new Action(resultEntry.Add));
                                    resultEntry.Entry = null;
                                }
                                catch (Exception ex2)
                                {
                                    this.U62d.wV9("SCResult() | customFilesList_SC | Inner: ", ex2.Message);
                                }
                            }
                        }
                        list = null;
                    }
                    // InsertSystemCleaner gets the whole source dictionaries, not the summed rows.
                    // It runs after the first table's entries are passed on, and before the
                    // junk-item rows are built.
                    SystemCleanerStore resultWriter = new SystemCleanerStore();
                    resultWriter.InsertSystemCleaner(scanDictionary, scanInfoDictionary);
                    resultWriter = null;
                    // Each junk-item category is summarised the same way as the folder categories.
                    // Here, though, each non-null item counts as one, instead of adding a file
                    // count.
                    using (Dictionary<string, List<JunkItem>>.KeyCollection.Enumerator enumerator6 = scanInfoDictionary.Keys.GetEnumerator())
                    {
                        while (enumerator6.MoveNext())
                        {
                            string category = enumerator6.Current;
                            // ShowSize defaults to true, and then takes the value of the last
                            // non-null item. Example: items with ShowSize true, false, true leave
                            // it true. The value is stored in the row but is not read again in
                            // this method.
                            bool showSize = true;
                            long itemCount = (long)0;
                            long itemSize = (long)0;
                            DateTime dateTime2 = DateTime.Now;
                            List<JunkItem> list4 = null;
                            scanInfoDictionary.TryGetValue(category, out list4);
                            foreach (JunkItem scanInfo in list4)
                            {
                                if (scanInfo != null)
                                {
                                    showSize = scanInfo.ShowSize;
                                    itemCount += 1L;
                                    itemSize += scanInfo.GetSizeInBytes();
                                    // The date is overwritten by each non-null item, so the row
                                    // carries the last item's GetFoundAt value.
                                    dateTime2 = scanInfo.GetFoundAt();
                                }
                            }
                            MainWindow.S6Cm += itemSize;
                            // Junk-item rows always go to the second table. A category whose items
                            // are all null gets no row.
                            if (itemCount > (long)0)
                            {
                                DataRow dataRow3 = dataTable2.NewRow();
                                dataRow3[0] = dateTime2;
                                dataRow3[1] = itemCount;
                                dataRow3[2] = mT7.fTp.ATr(itemSize);
                                dataRow3[3] = showSize;
                                dataRow3[4] = scanAreaHelper.GetCategoryKey(Convert.ToInt32(scanAreaHelper.GetCategoryTypeValue(category.ToString()))).ToString().Replace("_", " ");
                                dataTable2.Rows.Add(dataRow3);
                            }
                        }
                    }
                    // KTg is read again here, so the lookups below use whatever the scanner holds
                    // at this point.
                    scanInfoDictionary = JunkScan.JunkScanner.KTg;
                    // Every row of the second table goes through the junk-item pass below. Only
                    // rows whose Type is one of the four named categories also collect folder-scan
                    // files first.
                    foreach (DataRow dataRow4 in dataTable2.Rows)
                    {
                        list = new List<FileInfo>();
                        string text2 = dataRow4["Type"].ToString().Trim();
                        if (text2.Trim() == "Taskbar Jumplist".Trim() || text2.Trim() == "Windows Log Files" || text2.Trim() == "Memory Dumps" || text2.Trim() == "Chkdsk File Fragments")
                        {
                            using (Dictionary<string, List<FolderScanResult>>.Enumerator enumerator9 = dictionary.GetEnumerator())
                            {
                                while (enumerator9.MoveNext())
                                {
                                    KeyValuePair<string, List<FolderScanResult>> entry = enumerator9.Current;
                                    // This handler covers one dictionary entry. A null list for a
                                    // matching key is logged, and the other entries are still
                                    // searched.
                                    try
                                    {
                                        List<FolderScanResult> list5 = null;
                                        if (scanAreaHelper.GetCategoryTypeValue(text2.Trim()) == scanAreaHelper.GetCategoryTypeValue(entry.Key.ToString().Trim()))
                                        {
                                            dictionary.TryGetValue(entry.Key, out list5);
                                            using (List<FolderScanResult>.Enumerator enumerator10 = list5.GetEnumerator())
                                            {
                                                while (enumerator10.MoveNext())
                                                {
                                                    FolderScanResult scanItem = enumerator10.Current;
                                                    try
                                                    {
                                                        // Null items, and GetResultFiles results that are null or
                                                        // empty, are skipped so that AddRange is never given
                                                        // a null.
                                                        if (scanItem != null)
                                                        {
                                                            List<FileInfo> list6 = fileHelper.GetResultFiles(scanItem);
                                                            if (list6 != null && list6.Count > 0)
                                                            {
                                                                list.AddRange(list6);
                                                            }
                                                        }
                                                    }
                                                    catch (Exception ex3)
                                                    {
                                                        this.U62d.wV9("SCResult() | SCDictMain | FInfo | Inner: ", ex3.Message);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception ex4)
                                    {
                                        this.U62d.wV9("SCResult() | SCDictMain | Inner: ", ex4.Message);
                                    }
                                }
                            }
                            // The outer try around the listing loop catches failures in taking the
                            // ToList copy. The inner try keeps one failing file from stopping the
                            // rest.
                            try
                            {
                                foreach (FileInfo file in list.ToList<FileInfo>())
                                {
                                    try
                                    {
                                        MainWindow.ListEntryAdderB resultEntry = new MainWindow.ListEntryAdderB();
                                        resultEntry.Entry = new MainWindow.FileResultRow();
                                        resultEntry.Entry.DetectedItem = vqdk.IqdW.LoadString("string165");
                                        resultEntry.Entry.ItemScanArea = scanAreaHelper.GetCategoryDisplayName(Convert.ToInt32(scanAreaHelper.GetCategoryTypeValue(dataRow4["Type"].ToString().Trim().ToString())));
                                        resultEntry.Entry.ScanArea = Convert.ToString(file.Name);
                                        resultEntry.Entry.FileSize = mT7.fTp.ATr(file.Length);
                                        resultEntry.Entry.SetSize(file.Length);
                                        resultEntry.Entry.Filepath = file.FullName.ToString();
                                        resultEntry.Entry.DateModified = file.LastWriteTime.ToString();
                                        resultEntry.Entry.ViewDetails = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS");
                                        resultEntry.Entry.ManualFix = vqdk.IqdW.LoadString("IDS_OCC_MANUAL_FIX");
                                        W6XH(new Action(resultEntry.Add));
                                        resultEntry.Entry = null;
                                    }
                                    catch (Exception ex5)
                                    {
                                        this.U62d.wV9("SCResult() | customFilesList_SC | Inner 2: ", ex5.Message);
                                    }
                                }
                            }
                            catch (Exception ex6)
                            {
                                this.U62d.wV9("SCResult() | customFilesList_SC: ", ex6.Message);
                            }
                            // The list is cleared here only in this branch. The next row assigns a
                            // fresh list at the top of the loop.
                            list = null;
                        }
                        // The list starts empty, so a row with no matching junk-item key produces
                        // no entries.
                        List<JunkItem> list7 = new List<JunkItem>();
                        using (Dictionary<string, List<JunkItem>>.Enumerator enumerator11 = scanInfoDictionary.GetEnumerator())
                        {
                            while (enumerator11.MoveNext())
                            {
                                KeyValuePair<string, List<JunkItem>> entry = enumerator11.Current;
                                // Keys are compared by their GetCategoryTypeValue value, not by text. If several
                                // keys match, the list from the last matching key wins.
                                if (scanAreaHelper.GetCategoryTypeValue(dataRow4["Type"].ToString().Trim()) == scanAreaHelper.GetCategoryTypeValue(entry.Key.ToString().Trim()) && scanInfoDictionary.ContainsKey(entry.Key.Trim()))
                                {
                                    // The ContainsKey check on the trimmed key comes first.
                                    // Without it, a key that differs from its trimmed form would
                                    // make TryGetValue miss and set list7 to null.
                                    scanInfoDictionary.TryGetValue(entry.Key.Trim(), out list7);
                                }
                            }
                        }
                        try
                        {
                            foreach (JunkItem scanInfo in list7)
                            {
                                try
                                {
                                    MainWindow.ListEntryAdderC resultEntry = new MainWindow.ListEntryAdderC();
                                    // The adder is created before the null check. A null item is
                                    // skipped by continue, so nothing is passed to W6XH for it.
                                    if (scanInfo == null)
                                    {
                                        continue;
                                    }
                                    resultEntry.Entry = new MainWindow.FileResultRow();
                                    resultEntry.Entry.DetectedItem = vqdk.IqdW.LoadString("string165");
                                    // For junk items, ScanArea holds the item's Name, while
                                    // Filepath takes FullPath from the item.
                                    resultEntry.Entry.ScanArea = scanInfo.Name.ToString();
                                    resultEntry.Entry.ItemScanArea = scanAreaHelper.GetCategoryDisplayName(Convert.ToInt32(scanAreaHelper.GetCategoryTypeValue(dataRow4["Type"].ToString().Trim().ToString())));
                                    // The size comes from GetSizeInBytes and is read twice: once
                                    // for the ATr text and once for SetSize.
                                    resultEntry.Entry.FileSize = mT7.fTp.ATr(scanInfo.GetSizeInBytes());
                                    resultEntry.Entry.SetSize(scanInfo.GetSizeInBytes());
                                    resultEntry.Entry.DateModified = scanInfo.GetFoundAt().ToString();
                                    resultEntry.Entry.Filepath = scanInfo.FullPath;
                                    resultEntry.Entry.ViewDetails = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS");
                                    resultEntry.Entry.ManualFix = vqdk.IqdW.LoadString("IDS_OCC_MANUAL_FIX");
                                    W6XH(new Action(resultEntry.Add));
                                    resultEntry.Entry = null;
                                }
                                catch (Exception ex7)
                                {
                                    this.U62d.wV9("SCResult() | ScInfo | Inner: ", ex7.Message);
                                }
                            }
                        }
                        catch (Exception ex8)
                        {
                            this.U62d.wV9("SCResult() | ScInfo | Inner: ", ex8.Message);
                        }
                        list7 = null;
                    }
                    // Clearing these locals does not change the scanner's static dictionaries,
                    // which the locals only referred to.
                    scanInfoDictionary = null;
                    dictionary = null;
                }
                scanAreaHelper = null;
                // The flag is read once at the start, so RevertFsRedirection runs only if DisableFsRedirection returned true before
                // the results were built, whatever happened since.
                if (flag)
                {
                    mT7.fTp.RevertFsRedirection();
                }
                // The hide action is passed to W6XH on both the empty and the non-empty path,
                // after all entry actions for this run.
                W6XH(new Action(this.HideJunkScanningGif));
            }
            catch (Exception ex9)
            {
                // Only the message text is logged, under the bare method name. Nothing is
                // returned, so the caller cannot tell that the run failed.
                this.U62d.wV9("SCResult()", ex9.Message);
            }
        }
    }
}
