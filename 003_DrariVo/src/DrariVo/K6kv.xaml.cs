/*
 * Keeps the scan results of the main window in step with cleaning actions, and loads and deletes
 * the system-cleaner junk behind them. The Remove* methods take one item or a whole category out
 * of the junk list (G6CI with categories e6CX) or the temp list (o6jS with categories N6Cs), then
 * lower the counts and byte totals in AppState.Current. loadTempResultData rebuilds o6jS and the
 * temp totals from CleanScanner and records the totals under the systemCleaner registry key. The
 * delete methods send each file through deleteFileSystemCleanJunk, which adds each handled file to
 * t6jV, so that V6jN keeps only the files still left in each category. A few dialog and
 * recycle-bin helpers start manual fixes and choose the tab to show once one is done.
 */
using Microsoft.Win32;
using Shell32;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Xml.Linq;

namespace DrariVo
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region "For Item list"

        /// <summary>
        /// Removes every junk item of one category, drops that category from the list shown, and
        /// lowers the saved junk count and size to match.
        /// </summary>
        private void RemoveItemFromJunkList_CatWise(string categoryName)
        {
            try
            {
                long totalsize = 0;

                // ToList takes a snapshot, so removing from G6CI inside the loop does not change
                // the sequence being enumerated. For example, three items of 100, 200 and 300
                // bytes give a totalsize of 600.
                List<ScanResultItem> items = G6CI.Where(x => x.ItemScanArea == categoryName).ToList();

                foreach (ScanResultItem aon in items)
                {
                    try
                    {
                        totalsize += aon.GetSize();
                        G6CI.Remove(aon);
                    }
                    catch (Exception ex)
                    {
                        // An item that fails is logged and skipped, so its size is not subtracted
                        // and the loop goes on with the rest.
                        U62d.LogError("RemoveItemFromJunkList_CatWise() | Inner: ", ex.Message);
                    }
                }

                ResultCategory category = e6CX.FirstOrDefault(c => c.CategoryName == categoryName);
                // The category's count and size are zeroed before it is removed, so any other
                // holder of the same object also sees it as empty.
                if (category != null)
                {
                    category.ItemCount = 0;
                    category.CategorySize = "0";
                    e6CX.Remove(category);
                    h67J.itemJunkCategory.Items.Refresh();
                }
                // The count is read back from what is left in G6CI, and the size is lowered by the
                // total of the removed items: a junk size of 1000 minus 600 leaves 400.
                AppState.Current.LastScanJunkCount = G6CI.Count;
                AppState.Current.SetJunkSize(AppState.Current.GetJunkSize() - totalsize);
            }

            catch (Exception ex)
            {
                U62d.LogError("RemoveItemFromJunkList_CatWise() | Inner: ", ex.Message);
            }
        }


        /// <summary>
        /// Removes the first temp item whose Filepath equals filePath, then updates its category
        /// and the saved temp totals. The break after a match means a duplicate path is left in the
        /// list.
        /// </summary>
        private void RemoveItemFromTempList(string filePath, string categoryName)
        {
            try
            {
                long totalsize = 0;

                int i = 0;

                for (; i < o6jS.Count; i++)
                {
                    try
                    {
                        ScanResultItem item = o6jS[i];

                        if (filePath == item.Filepath)
                        {
                            // The size is assigned, not added, because only one item is removed
                            // per call.
                            totalsize = item.GetSize();

                            o6jS.Remove(item);

                            ResultCategory category = N6Cs.FirstOrDefault(c => c.CategoryName == categoryName);
                            if (category != null)
                            {
                                category.ItemCount--;
                                // The category size is computed again from the items left in o6jS
                                // with that scan area, not by subtraction. If 300 and 200 byte
                                // items remain after a 100 byte item goes, the size shows the
                                // readable form of 500.
                                category.CategorySize = codeGlobal.Helper.getBytesReadable(o6jS.Where(x => x.ItemScanArea == category.CategoryName).Sum(sw => sw.GetSize()));

                                // The category leaves the list once its count falls to zero or
                                // below, and the list control is refreshed so the row disappears.
                                if(category.ItemCount <= 0)
                                {
                                    N6Cs.Remove(category);
                                    R67u.itemTempCategory.Items.Refresh();
                                }
                            }

                            AppState.Current.LastScanTempCount = o6jS.Count;
                            AppState.Current.SetTempSize(AppState.Current.GetTempSize() - totalsize);

                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        U62d.LogError("RemoveItemFromTempList() | Inner: ", ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                U62d.LogError("RemoveItemFromTempList(): ", ex.Message);
            }
            
        }



        /// <summary>
        /// The temp-list counterpart of RemoveItemFromJunkList_CatWise. It empties a whole category
        /// from o6jS and N6Cs and subtracts the removed bytes from the temp size.
        /// </summary>
        private void RemoveItemFromTempList_CatWise(string categoryName)
        {
            try
            {
                long totalsize = 0;
        
                // The snapshot keeps o6jS.Remove from disturbing the loop over matching items.
                List<ScanResultItem> items = o6jS.Where(x => x.ItemScanArea == categoryName).ToList();

                foreach (ScanResultItem aon in items)
                {
                    try
                    {
                        totalsize += aon.GetSize();
                        o6jS.Remove(aon);
                    }
                    catch (Exception ex)
                    {
                        U62d.LogError("RemoveItemFromTempList_CatWise() | Inner: ", ex.Message);
                    }
                }



                ResultCategory category = N6Cs.FirstOrDefault(c => c.CategoryName == categoryName);
                if (category != null)
                {
                    category.ItemCount = 0;
                    category.CategorySize = "0";
                    N6Cs.Remove(category);
                    R67u.itemTempCategory.Items.Refresh();
                }
                // The count is set to what is left in o6jS. The size drops by the total of the
                // items removed without error.
                AppState.Current.LastScanTempCount = o6jS.Count;
                AppState.Current.SetTempSize(AppState.Current.GetTempSize() - totalsize);

            }
            catch (Exception ex)
            {
                U62d.LogError("RemoveItemFromTempList_CatWise() | : ", ex.Message);
            }
        }


        /// <summary>
        /// Searches the Recycle Bin through the Shell COM API for an entry whose first detail
        /// column equals b. It deletes the file or folder behind the first match and returns true,
        /// and returns false when nothing matches or deleting fails.
        /// </summary>
        public bool deleteRecycleBinItem(string b)
        {
            bool val = false;
            try
            {
                Shell shell = new Shell();
                // Shell namespace 10 is the Recycle Bin folder.
                Folder recycleFolder = shell.NameSpace(10);
                FolderItems recycledItems = recycleFolder.Items();
                for (int i = 0; i < recycledItems.Count; i++)
                {
                    try
                    {
                        FolderItem recycledItem = recycledItems.Item(i);
                        string str1 = recycleFolder.GetDetailsOf(recycledItem, 0);
                        string str2 = recycleFolder.GetDetailsOf(recycledItem, 1);
                        string deleteFrom = recycleFolder.GetDetailsOf(recycledItem, 2);


                        // The match is by the text of detail column 0 only, so only the first
                        // entry with that text is removed.
                        if (str1 == b)
                        {
                            // A folder is deleted recursively and a file with File.Delete, using
                            // the item's own path inside the Recycle Bin.
                            if (recycledItem.IsFolder)
                            {
                                Directory.Delete(recycledItem.Path, true);
                            }
                            else
                            {
                                File.Delete(recycledItem.Path);
                            }
                            val = true;
                            break;
                        }

                    }
                    catch (Exception ex)
                    {
                        U62d.LogError("deleteRecycleBinItem() - inner", ex.Message);
                        // A failed item sets the result to false, and the loop then goes on to
                        // later entries.
                        val = false;
                    }
                }
            }
            catch (Exception ex)
            {
                U62d.LogError("deleteRecycleBinItem()", ex.Message);
                val = false;
            }

            return val;
        }

        /// <summary>
        /// Asks the user to confirm a manual malware fix for count items, then starts it with path
        /// stored in h6j4. Nothing happens while a fix is already running or if the user does not
        /// confirm.
        /// </summary>
        public void RCPControlManualFix(string path, int count)
        {
            try
            {
                if (!AppState.Current.IsFixRunning)
                {
                    bool? isEntryCenterOpened = false;
                    // A count of 1 uses the singular message and any other count the plural one.
                    // The count is inserted into the message text.
                    if (count == 1)
                    {
                        isEntryCenterOpened = ShowEntryCenterQuestion(string.Format(Localization.Current.LoadString("IDS_MSG_SURE_TO_DELETE_MP_ONE"), count));
                    }
                    else
                    {
                        isEntryCenterOpened = ShowEntryCenterQuestion(string.Format(Localization.Current.LoadString("IDS_MSG_SURE_TO_DELETE_MP"), count));
                    }
                    // The dialog result is a nullable bool, so only an explicit true goes on.
                    if (isEntryCenterOpened == true)
                    {
                        h6j4 = path;
                        bManualFix = true;
                        ShowResultOfCPCManually(true, eFixAllModule.Malware);
                        fromThread(false);
                    }
                }
            }
            catch (Exception ex)
            {
                U62d.LogError("RCPControlManualFix()", ex.Message);
            }
        }

        public void ShowManualFixUpgradeDialog(eManualFixModule manualFixModule)
        {
            try
            {
                if (!IsCenterOpen())
                {
                    // The module is set on the dialog type before the dialog instance is built.
                    ManualFixUpgradeDialog.ManualFixModule = manualFixModule;
                    ManualFixUpgradeDialog upgradeDialog = new ManualFixUpgradeDialog();
                    LogConfiguration_v12(Nags.NagManualCleaningUpgradeDialog.ToString(), AppActions.Show.ToString(), true, true, "", "", v62e, "", "");
                    upgradeDialog.HideStaySafeAndRemindMeLater(false);
                    upgradeDialog.Activate();
                    upgradeDialog.Owner = this;
                    // Setting Topmost to true and then false brings the dialog to the front
                    // without keeping it above other windows.
                    upgradeDialog.Topmost = true;
                    upgradeDialog.Topmost = false;
                    ApplyFlowDirection(upgradeDialog.MainGrid);
                    // ShowDialog blocks until the dialog closes, so the overlay covers the main
                    // window for exactly the time the dialog is open.
                    ShowOverlay(this);
                    upgradeDialog.ShowDialog();
                    HideOverlay(this);
                    // When the dialog reports the entry centre open, the upgrade is logged and the
                    // main window is restored and activated. Otherwise the tab to show is chosen
                    // for the module.
                    if (upgradeDialog.IsEntryCenterOpen())
                    {
                        E62n = "UpgradeNowCenterNag";
                        H62x = Nags.NagCenterOnStrtup.ToString();
                        LogConfiguration_v12(Nags.NagCenterOnStrtup.ToString(), AppActions.BTN_UpgradeNow.ToString(), true, true, "", "", v62e, "", "");
                        Show();
                        this.WindowState = WindowState.Normal;
                        activateWindowProcess("ActivateNow");
                    }
                    else
                    {
                        selectOCCAfterManualFix(manualFixModule);
                    }
                }
            }
            catch (Exception ex)
            {
                U62d.LogError("ShowManualFixUpgradeDialog()", ex.Message);
            }
        }


        /// <summary>
        /// After a manual fix, switches to the One Click Care tab when the fixed module's last scan
        /// count is zero. The Privacy, SystemCleaner, Registry and DiskCleaner modules check junk,
        /// temp, registry and disk counts in that order, and every other module leaves the tab as
        /// it is.
        /// </summary>
        private void selectOCCAfterManualFix(eManualFixModule manualFixModule)
        {
            try
            {
                switch (manualFixModule)
                {
                    case eManualFixModule.Privacy:
                        if (AppState.Current.LastScanJunkCount == 0)
                        {
                            h6CL.OCCtabContainer("TbOneClickCare", false, true);
                        }
                        break;
                    case eManualFixModule.SystemCleaner:
                        if (AppState.Current.LastScanTempCount == 0)
                        {
                            h6CL.OCCtabContainer("TbOneClickCare", false, true);
                        }
                        break;
                    case eManualFixModule.Malware:
                        break;
                    case eManualFixModule.Registry:
                        if (AppState.Current.LastScanRegistryCount == 0)
                        {
                            h6CL.OCCtabContainer("TbOneClickCare", false, true);
                        }
                        break;
                    case eManualFixModule.DiskCleaner:
                        if (AppState.Current.LastScanDiskCount == 0)
                        {
                            h6CL.OCCtabContainer("TbOneClickCare", false, true);
                        }
                        break;
                    case eManualFixModule.StartupManager:
                        break;
                    case eManualFixModule.PluginManager:
                        break;
                    case eManualFixModule.Browser:
                        break;
                    case eManualFixModule.Tools_InternetOptimize:
                        break;
                    case eManualFixModule.Tools_SmartDefragMemorySymptom:
                        break;
                    case eManualFixModule.Background:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                U62d.LogError("selectOCCAfterManualFix()", ex.Message);
            }
        }

        #endregion "For Item List end"


        #region "For persistent data"


        /// <summary>
        /// Rebuilds the temp scan results from CleanScanner.Get_EX_Clean_Items. It resets the temp
        /// count, list and size first, so a call always starts from empty and replaces earlier
        /// results.
        /// </summary>
        private void loadTempResultData()
        {
            try
            {
                AppState.Current.LastScanTempCount = 0;
                o6jS.Clear();

                AppState.Current.SetTempSize(0);
                CleanScanner aXJw = new CleanScanner();
                Dictionary<string, List<JunkFileItem>> dicItems = aXJw.Get_EX_Clean_Items();

                long totalfiles = 0;
                long totalsize = 0;

                // The return value tells whether redirection was changed, and only then is it
                // reverted at the end.
                bool isTurnall = FileSystemHelper.DisableRedirection();

                // An empty dictionary only marks the temp data as not valid. The count and size
                // stay at the zero set above.
                if (dicItems.Count <= 0)
                {
                    AppState.Current.ValidTempResultData = false;
                }
                else
                {
                    D6jc = 0;
                    AppState.Current.ValidTempResultData = true;

                    #region Generating DataTable
                    DataTable dtResultData = new DataTable();
                    dtResultData.Columns.Add("Type", typeof(string));
                    dtResultData.Columns.Add("TotalFiles", typeof(int));
                    dtResultData.Columns.Add("TotalSize", typeof(string));
                    dtResultData.Columns.Add("ShowSize", typeof(bool));

                    // Clone copies the columns but no rows, so both tables share one layout.
                    DataTable filterTable = dtResultData.Clone();
                    #endregion

                    List<JunkFileItem> alleData = new List<JunkFileItem>();

                    int j = 0;
                    // First pass: each category adds its item count and byte total to the grand
                    // totals and gets one summary row.
                    foreach (KeyValuePair<string, List<JunkFileItem>> anotherValue in dicItems.ToList())
                    {
                        long cnt = 0;
                        long tsize = 0;
                        List<JunkFileItem> xItems = anotherValue.Value;

                        // A failure while adding sizes keeps whatever was added before it for that
                        // category.
                        try
                        {
                            foreach (var theItem in xItems.ToList())
                            {
                                tsize += theItem.GetSize();
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                        cnt = cnt + xItems.Count;

                        DataRow nRow = null;
                        DataTable xTable = null;
                        switch (anotherValue.Key.ToString())
                        {
                            // These four categories go into filterTable. Their files and bytes
                            // still count toward the grand totals, but they get no result items,
                            // because the second pass reads only dtResultData.
                            case "Taskbar Jumplist":
                            case "Chkdsk File Fragments":
                            case "Memory Dumps":
                            case "Windows Log Files":
                                nRow = filterTable.NewRow();
                                xTable = filterTable;
                                break;

                            default:
                                nRow = dtResultData.NewRow();
                                xTable = dtResultData;
                                break;
                        }

                        totalfiles += cnt;
                        totalsize += tsize;

                        // Underscores in the category type name are shown as spaces.
                        nRow["Type"] = aXJw.GetCategoryType(Convert.ToInt32(aXJw.GetCategoryId(anotherValue.Key.ToString()))).ToString().Replace("_", " ");
                        nRow["TotalFiles"] = cnt;
                        nRow["TotalSize"] = FileSystemHelper.GetBytesReadable(AppState.Current.GetTempSize());
                        nRow["ShowSize"] = true;

                        xTable.Rows.Add(nRow);
                        j++;
                    }

                    // The summed totalsize is stored as the temp size, and D6jc takes that value.
                    AppState.Current.SetTempSize(totalsize);
                    D6jc = AppState.Current.GetTempSize();

                    // Second pass: for each summary row, the items of every key whose category id
                    // equals the id of the row's Type text are gathered, and one ScanResultItem is
                    // made for each of them.
                    foreach (DataRow categoryRow in dtResultData.Rows)
                    {
                        alleData = new List<JunkFileItem>();

                        foreach (KeyValuePair<string, List<JunkFileItem>> anotherValue in dicItems)
                        {
                            string cat = categoryRow["Type"].ToString().Trim();
                            if (aXJw.GetCategoryId(categoryRow["Type"].ToString().Trim()) == aXJw.GetCategoryId(anotherValue.Key.ToString().Trim()))
                            {
                                alleData.AddRange(anotherValue.Value);
                            }
                        }

                        try
                        {
                            foreach (var theItem in alleData.ToList())
                            {
                                // An item that throws while being built is skipped, and the others
                                // are still added.
                                try
                                {
                                    long itemSize = 0;

                                    itemSize = theItem.GetSize();

                                    ScanResultItem aon = new ScanResultItem();

                                    string detectedItem = string.Empty;

                                    aon.DetectedItem = detectedItem;
                                    aon.ScanArea = theItem.Name.ToString();
                                    aon.FileSize = FileSystemHelper.GetBytesReadable(theItem.GetSize());
                                    aon.SetSize(theItem.GetSize());
                                    aon.DateModified = Convert.ToString(theItem.GetDateModified());
                                    // ItemScanArea holds the category display name. The Remove*
                                    // methods match on that value.
                                    aon.ItemScanArea = aXJw.GetCategoryDisplayName(Convert.ToInt32(aXJw.GetCategoryId(categoryRow["Type"].ToString().Trim().ToString())));
                                    aon.Filepath = theItem.FullPath;
                                    aon.ViewDetails = Localization.Current.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS");
                                    aon.ManualFix = Localization.Current.LoadString("IDS_OCC_MANUAL_FIX");
                                    o6jS.Add(aon);
                                    aon = null;
                                }
                                catch (Exception ex)
                                {
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                        alleData = null;
                    }

                    // For a premium login after a scan that found items, the temp size is passed
                    // through ResultLimiter and L6jK is set. For example, with "Memory Dumps"
                    // holding a 500 byte file and one other category holding 100 and 50 byte
                    // files, the total is 650 bytes before the limiter and o6jS gets 2 items.
                    if (AppState.Current.IsFoundItemAfterScan && AppState.Current.LoginPremium)
                    {
                        int limitedCount = (int)ResultLimiter.Current.Limit(o6jS.Count);
                        AppState.Current.SetTempSize(ResultLimiter.Current.Limit(AppState.Current.GetTempSize()));
                        L6jK = true;
                    }

                    // LastScanTempCount was zeroed at the start, so this equals the number of
                    // items in o6jS.
                    AppState.Current.LastScanTempCount = AppState.Current.LastScanTempCount + o6jS.Count;
                    // The registry gets the unfiltered totalfiles together with the temp size as
                    // it stands here: the summed totalsize, limited above when that applies.
                    updateScTotalSize(totalfiles, AppState.Current.GetTempSize());
                    dtResultData = null;
                    filterTable = null;
                    dicItems = null;
                    aXJw = null;
                }

                if (isTurnall)
                    FileSystemHelper.RevertRedirection();
            }
            catch (Exception ex)
            {
                U62d.LogError("loadTempResultData()", ex.Message);
            }
        }

        /// <summary>
        /// Opens the systemCleaner subkey under the app's HKLM main key for writing, creates it if
        /// it is missing, and sets TotalSystemTrace and TotalSystemSize to 0. This needs write
        /// access to HKLM, and a failure is only logged.
        /// </summary>
        private void setRegistrySCLastStatusJunkItems()
        {
            try
            {
                RegistryKey keysc = Registry.LocalMachine.OpenSubKey(AppState.Current.GetMainKey() + "\\systemCleaner\\", true);
                if (keysc == null)
                {
                    keysc = Registry.LocalMachine.CreateSubKey(AppState.Current.GetMainKey() + "\\systemCleaner\\");
                }

                if (keysc != null)
                {
                    keysc.SetValue("TotalSystemTrace", 0, RegistryValueKind.DWord);
                    keysc.SetValue("TotalSystemSize", 0, RegistryValueKind.DWord);
                }
            }
            catch (Exception ex)
            {
                U62d.LogError("setRegistrySCLastStatusJunkItems()", ex.Message);
            }
        }

        /// <summary>
        /// Uses the same key lookup and creation as setRegistrySCLastStatusJunkItems, but writes
        /// the given count and size. loadTempResultData passes the unfiltered file total and the
        /// temp size.
        /// </summary>
        private void updateScTotalSize(long count, long size)
        {
            try
            {
                RegistryKey keysc = Registry.LocalMachine.OpenSubKey(AppState.Current.GetMainKey() + "\\systemCleaner\\", true);
                if (keysc == null)
                {
                    keysc = Registry.LocalMachine.CreateSubKey(AppState.Current.GetMainKey() + "\\systemCleaner\\");
                }

                if (keysc != null)
                {
                    keysc.SetValue("TotalSystemTrace", count.ToString(), RegistryValueKind.DWord);
                    keysc.SetValue("TotalSystemSize", size.ToString(), RegistryValueKind.DWord);
                }
            }
            catch (Exception ex)
            {
                U62d.LogError("setRegistryValue()", ex.Message);
            }
        }

        private bool IsUserProfilePath(string filePath)
        {
            return true;
        }

        private bool IsNameHaveProcessNameOrPath(string filePath)
        {
            return true;
        }

        #endregion

        #region "For ManualFix Section Items SC-Corrupted"
        /// <summary>
        /// Deletes every file of one system-cleaner category and leaves in V6jN only the files of
        /// that category that were not handled. d6j6 is set even when the category is not found.
        /// </summary>
        private void deleteAllItemsSystemCleanerJunk(string itemTypeName)
        {
            try
            {
                // These two English names are replaced by their localized strings before the
                // lookup, so the key looked up is the localized text.
                if (itemTypeName == "Unnecessary Files - Dot Net")
                {
                    itemTypeName = Localization.Current.LoadString("IDS_UNNECESSARYFILESDOTNET");
                }
                else if (itemTypeName == "Unnecessary Files - WPF Font")
                {
                    itemTypeName = Localization.Current.LoadString("IDS_UNNECESSARYFILESWPFFONT");
                }
                CleanScanner aVP = new CleanScanner();
                Dictionary<string, List<FileInfo>> dic = aVP.Get_EX_Clean_Files(false);
                // V6jN starts as a copy of every category from the scan, and only the target
                // category's entry is replaced below.
                this.V6jN = new Dictionary<string, List<FileInfo>>(dic);
                if (dic.TryGetValue(itemTypeName, out List<FileInfo> fileItems))
                {
                    // t6jV is reset here and then filled by deleteFileSystemCleanJunk with each
                    // file it handles.
                    t6jV = new List<FileInfo>();
                    if (fileItems != null)
                    {
                        try
                        {
                            int cnt = 0;
                            string windowsPath = FileSystemHelper.GetFolderPath(FileSystemHelper.CSIDL.CSIDL_SYSTEM);
                            foreach (FileInfo file in fileItems)
                            {
                                if (file != null)
                                {
                                    cnt = cnt + 1;
                                    // A stop request ends the loop, and files not yet reached stay
                                    // in V6jN.
                                    if (AppState.Current.IsStopScan)
                                    {
                                        break;
                                    }
                                    deleteFileSystemCleanJunk(file, windowsPath, false);
                                }
                            }
                            this.V6jN.Remove(itemTypeName);
                            // Except compares FileInfo objects by reference, which works because
                            // t6jV holds the same instances taken from fileItems. For example, 5
                            // files with 3 handled leave 2.
                            this.V6jN.Add(itemTypeName, fileItems.Except(t6jV).ToList());
                            windowsPath = null;
                        }
                        catch (Exception ex)
                        {
                            U62d.LogError("deleteAllItemsSystemCleanerJunk()|Inner Exception", ex.Message);
                        }
                    }

                    fileItems = null;
                }

                dic = null;
                d6j6 = true;
                aVP = null;
            }
            catch (Exception ex)
            {
                U62d.LogError("deleteAllItemsSystemCleanerJunk()", ex.Message);
            }
        }

        /// <summary>
        /// Does the same as deleteAllItemsSystemCleanerJunk for every category that
        /// Get_EX_Clean_Files(true) returns, stopping at the next category or file once a stop is
        /// requested.
        /// </summary>
        private void deleteAllItems_SC_Win()
        {
            try
            {
                CleanScanner aXJw = new CleanScanner();
                Dictionary<string, List<FileInfo>> dicItems = aXJw.Get_EX_Clean_Files(true);
                // The loop enumerates dicItems while entries are removed from and added to V6jN.
                // The two are separate dictionaries, so that editing does not break the
                // enumeration.
                V6jN = new Dictionary<string, List<FileInfo>>(dicItems);
                foreach (KeyValuePair<string, List<FileInfo>> anotherValue in dicItems)
                {
                    List<FileInfo> fileItems = null;
                    if (AppState.Current.IsStopScan)
                    {
                        break;
                    }
                    // t6jV is reset for each category, so Except below only takes out files
                    // handled in this category.
                    t6jV = new List<FileInfo>();
                    dicItems.TryGetValue(anotherValue.Key, out fileItems);
                    if (fileItems != null)
                    {
                        try
                        {
                            int cnt = 0;
                            string windowsPath = FileSystemHelper.GetFolderPath(FileSystemHelper.CSIDL.CSIDL_SYSTEM);
                            foreach (FileInfo file in fileItems)
                            {
                                if (file != null)
                                {
                                    cnt = cnt + 1;
                                    if (AppState.Current.IsStopScan)
                                    {
                                        break;
                                    }
                                    deleteFileSystemCleanJunk(file, windowsPath, false);
                                }
                            }
                            this.V6jN.Remove(anotherValue.Key);
                            this.V6jN.Add(anotherValue.Key, fileItems.Except(t6jV).ToList());
                            windowsPath = null;
                        }
                        catch (Exception ex)
                        {
                            U62d.LogError("deleteAllItemsSystemCleanerJunk()|Inner Exception", ex.Message);
                        }
                    }
                    fileItems = null;
                }
                dicItems = null;
                d6j6 = true;
                aXJw = null;
            }
            catch (Exception ex)
            {
                U62d.LogError("deleteAllItemsSystemCleanerJunk()", ex.Message);
            }
        }

        /// <summary>
        /// Deletes one junk file when clean permission state is 1, and adds the file to t6jV unless
        /// selectiveFix is set. It returns false only when the user-profile check fails or an outer
        /// error occurs, and true otherwise, including after a failed delete.
        /// </summary>
        public bool deleteFileSystemCleanJunk(FileInfo fitem, string scanningPath, bool selectiveFix = false)
        {
            bool result;
            try
            {
                bool val = IsUserProfilePath(fitem.Name);
                if (!val)
                {
                    result = false;
                    return result;
                }
                try
                {
                    bool containWinPath = false;
                    // Files under scanningPath, which the callers set to the system folder, are
                    // deleted with redirection disabled, and it is reverted afterwards only if
                    // this call disabled it.
                    if (fitem.FullName.StartsWith(scanningPath))
                    {
                        containWinPath = FileSystemHelper.DisableRedirection();
                    }
                    try
                    {
                        // In any permission state other than 1 the file is added to t6jV without
                        // being deleted, so the callers remove it from V6jN all the same.
                        if (CleanPermission.Current.GetState() == 1)
                        {
                            if (fitem.Exists)
                            {
                                fitem.Delete();
                            }
                            if (!selectiveFix)
                            {
                                t6jV.Add(fitem);
                            }
                        }
                        else
                        {
                            if (!selectiveFix)
                            {
                                t6jV.Add(fitem);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A delete that throws appends the file name and a ";" to FailedFiles. The
                        // file is not added to t6jV, so it stays among the files left in V6jN.
                        bool hasFile = fitem != null;
                        if (hasFile)
                        {
                            FileSystemHelper.FailedFiles = FileSystemHelper.FailedFiles + fitem.Name + ";";
                        }
                    }
                    bool revertRedirection = containWinPath;
                    if (revertRedirection)
                    {
                        FileSystemHelper.RevertRedirection();
                    }
                    // DeleteCount goes up for each attempt that reaches this point, whether or not
                    // the delete succeeded.
                    ++AppState.Current.DeleteCount;
                }
                catch (Exception ex)
                {
                    U62d.LogError("deleteAllItems_SC_Win()|Inner Exception", ex.Message);
                }
                result = true;
            }
            catch (Exception ex)
            {
                U62d.LogError("DeleteFileSystemCleanJunk()|Inner Exception", ex.Message);
                result = false;
            }
            return result;
        }

        #endregion

    }
}
