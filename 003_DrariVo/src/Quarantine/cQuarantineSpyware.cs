/*
 * Quarantines detected items and can later restore or purge them. Files are copied into per-name
 * backup folders under the quarantine folder, and registry keys or values are exported to .reg
 * files. Each backup is recorded as a QItems row linked to a QI_M name row in the SQLite file
 * QDetail.db, and the original is then removed or the setting is rewritten. CZg drives an add run:
 * OZl loads the known names, each group of items goes through QuarantineFileSystemItem or
 * QuarantineRegistryItem, iZo archives the group's folder, and then vZj deletes queued folders,
 * qZx applies queued registry changes and UpdateViaDataSet writes the collected rows.
 * RestoreQuarantinedItems and DeleteQuarantinedItems read rows back by name and extract or drop
 * them, while the pause and stop flags are polled by all three long loops.
 */
using wkC;
using DesktopRefresh;
using vqdk;
using ListHelpers;
using Microsoft.Win32;
using EngineSupport;
using EngineInterop;
using ProgressReports;
using OwnershipTools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using static MalwareScan.zhy;
using ScanResults;
using e0m;
using CSIDL = pee.pex.CSIDL;
using eActionToPerform = pee.pex.eActionToPerform;
using eActionType = pee.pex.eActionType;
using eDbType = pee.pex.eDbType;
using eInheritenceFlags = OwnershipTools.OwnershipHelper.eInheritenceFlags;
using ePackedType = pee.pex.ePackedType;
using eRestartType = pee.pex.eRestartType;
using eScanArea = pee.pex.eScanArea;
using eWindowsSettingSection = pee.pex.eWindowsSettingSection;
using Platform = pee.pex.Platform;
using ROOT_KEY = OwnershipTools.OwnershipHelper.ROOT_KEY;

namespace Quarantine
{
    /// <summary>
    /// Holds the state of one quarantine session: the database wrapper, the pending registry and
    /// folder queues, and the cache of names to QMID values. The add path depends on call order.
    /// The constructor prepares the tables, OZl fills spywareIds and FillBlankDataSet prepares
    /// UpdateDataSet before LZ6 appends rows. With spywareIds still null, LZ6 throws inside its own
    /// try, reports the error and returns false.
    /// </summary>
    public class cQuarantineSpyware
    {
        /// <summary>
        /// Polled before each item by CZg, RestoreQuarantinedItems and DeleteQuarantinedItems, so a
        /// stop takes effect at the next item rather than mid-item. No method in this class resets
        /// it, so it stays set until SetStopped(false) is called.
        /// </summary>
        private bool isStopped;
        /// <summary>
        /// Root of every backup folder. iZo and CompressQuarantineFolders read this field directly
        /// instead of going through kdW, so it must already hold a value, either from
        /// SetQuarantineFolder or from the first kdW call made by CreateBackupDir.
        /// </summary>
        private string quarantineFolder;
        /// <summary>
        /// Overwritten by each CreateBackupDir call with quarantineFolder\&lt;folder name&gt;, and
        /// read by the caller straight afterwards. It always refers to the folder of the item last
        /// passed to CreateBackupDir, so it must not be read after another item has been started.
        /// </summary>
        private string backupDir;
        private string spywareName;
        private string currentItem;
        /// <summary>
        /// While true, the CZg, restore and delete loops sleep in 200 ms steps before starting the
        /// next item. An item that is already being handled runs to its end first.
        /// </summary>
        private bool isPaused;
        /// <summary>
        /// Only stored and returned through IsProcessing and SetProcessing; no method of this class
        /// changes it by itself.
        /// </summary>
        private bool isProcessing;
        /// <summary>
        /// Created at the start of RestoreQuarantinedItems and DeleteQuarantinedItems and set back
        /// to null in their finally blocks. It holds the RP values (restore) or QP values (delete)
        /// already handled in the current run, so a repeated value takes the shorter path.
        /// RestoreQuarantineItem calls Contains on it and therefore only works inside
        /// RestoreQuarantinedItems.
        /// </summary>
        private List<string> processedItems;
        /// <summary>
        /// Each pair is a "hive\subkey" path and a value name. An empty value name means the whole
        /// key is to be removed. QuarantineRegistryItem fills it only after a successful backup,
        /// and qZx or ApplyRegistryQueues consume and clear it.
        /// </summary>
        private List<KeyValuePair<string, string>> registryToDelete; //Registry list to delete
        /// <summary>
        /// Items whose key is opened, or created when missing, and given the string value
        /// Value3=Value5. QuarantineRegistryItem queues WindowsSettings items with the AddValue
        /// action here.
        /// </summary>
        private List<UiT> registryToAdd;
        /// <summary>
        /// Items whose value Value3 is rewritten with Value5 instead of being deleted.
        /// QuarantineRegistryItem queues RegistryValueData items here, along with WindowsSettings
        /// items whose action is Delete or is not one of the three listed actions.
        /// </summary>
        private List<UiT> registryToReplace;
        /// <summary>
        /// Caches the answer to the compressed-file question for each lii during one CZg run. It is
        /// cleared at the start of every run, so the question is asked again in the next run.
        /// </summary>
        private List<KeyValuePair<string, bool>> compressedAnswers;
        private Random random;
        /// <summary>
        /// A single ProgressReport object shared and reused by xZK, ReportDeleteProgress and
        /// ReportRestoreProgress. Handlers receive the same instance every time, so a handler that
        /// keeps a reference will see it overwritten by later reports.
        /// </summary>
        public ProgressReport CurrentProgress;
        public delegate void AddProgressChangedHandler(ProgressReport oProgressArgs);
        /// <summary>
        /// Raised by xZK once for every file, memory, registry and settings item that CZg handles.
        /// </summary>
        public event AddProgressChangedHandler QuarantineAddProgressChanged;
        public delegate void DeleteProgressChangedHandler(ProgressReport oProgressArgs);
        /// <summary>
        /// Raised by ReportDeleteProgress, which RestoreQuarantineItem calls for each restored,
        /// skipped or failed row.
        /// </summary>
        public event DeleteProgressChangedHandler QuarantineDeleteProgressChanged;
        public delegate void AddFinishedHandler(bool bFinished);
        /// <summary>
        /// Raised with true by CZg only after the whole pass, including the database write, has
        /// finished without an exception.
        /// </summary>
        public event AddFinishedHandler QuarantineAddFinished;
        public delegate void RestoreInitializedHandler(string sMessage);
        /// <summary>
        /// Raised once at the start of RestoreQuarantinedItems, before any row is read.
        /// </summary>
        public event RestoreInitializedHandler QuarantineRestoreInitialized;
        public delegate void RestoreFinishedHandler(string sMessage);
        /// <summary>
        /// Raised at the end of RestoreQuarantinedItems with a success message, an errors message
        /// or a not-found message. It is not raised when the run is stopped or throws.
        /// </summary>
        public event RestoreFinishedHandler QuarantineRestoreFinished;
        public delegate void DeleteFinishedHandler(string sMessage);
        public event DeleteFinishedHandler QuarantineDeleteFinished;
        public delegate void RestoreProgressChangedHandler(ProgressReport oProgressArgs);
        /// <summary>
        /// Raised by ReportRestoreProgress, which DeleteQuarantinedItems calls.
        /// </summary>
        public event RestoreProgressChangedHandler QuarantineRestoreProgressChanged;
        public delegate void RestartRequiredHandler(string sMessage);
        public event RestartRequiredHandler RestartRequired;
        public delegate bool DialogRequiredHandler(string sQuestion);
        public event DialogRequiredHandler DialogRequired;
        public delegate bool AskQuestionYesNoHandler(string sQuestion);
        /// <summary>
        /// CZg uses the handler's return value directly. With several subscribers, only the last
        /// handler's answer decides, as with any multicast delegate that returns a value.
        /// </summary>
        public event AskQuestionYesNoHandler AskQuestionYesNo;
        /// <summary>
        /// Receives files, folders and registry entries that could not be removed directly. Every
        /// successful hand-off raises gk2.WGN from false to true.
        /// </summary>
        private BootTimeCleanup.NativeCleaner nativeCleaner;
        private M0N utils;
        private Archiving.ZipArchiver archiver;
        /// <summary>
        /// UpdateDataSet on this wrapper collects the new QItems rows during CZg, and
        /// UpdateViaDataSet writes them at the end of the run.
        /// </summary>
        private W01 database;
        /// <summary>
        /// Created on first use and only ever appended to; each name is listed once, after its
        /// registry backup file has been written.
        /// </summary>
        private List<string> registryBackupSpywares;
        /// <summary>
        /// Maps a folder name to its QI_M QMID. OZl rebuilds it at the start of each CZg, LZ6 adds
        /// new names to it, and restore or delete remove names from it once their rows are gone.
        /// </summary>
        private Dictionary<string, int> spywareIds;
        /// <summary>
        /// Folder items queued by QuarantineFileSystemItem and MoveFileSystemItemToQuarantine. vZj
        /// first deletes their files and then the folders themselves.
        /// </summary>
        private List<UiT> foldersToDelete;
        public bool IsProcessing()
        {
            return this.isProcessing;
        }
        public void SetProcessing(bool value)
        {
            this.isProcessing = value;
        }
        public bool IsPaused()
        {
            return this.isPaused;
        }
        public void SetPaused(bool value)
        {
            this.isPaused = value;
        }
        /// <summary>
        /// The first read with no folder set falls back to cqVA.pqVB.QuarantineFolderName. Setting an empty value through
        /// SetQuarantineFolder makes the next read fall back again.
        /// </summary>
        public string kdW()
        {
            if (string.IsNullOrEmpty(this.quarantineFolder))
            {
                this.quarantineFolder = cqVA.pqVB.QuarantineFolderName;
            }
            return this.quarantineFolder;
        }
        public void SetQuarantineFolder(string value)
        {
            this.quarantineFolder = value;
        }
        public string GetBackupDir()
        {
            return this.backupDir;
        }
        public void SetBackupDir(string value)
        {
            this.backupDir = value;
        }
        public string GetSpywareName()
        {
            return this.spywareName;
        }
        public void SetSpywareName(string value)
        {
            this.spywareName = value;
        }
        public string GetCurrentItem()
        {
            return this.currentItem;
        }
        public void SetCurrentItem(string value)
        {
            this.currentItem = value;
        }
        public bool IsStopped()
        {
            return this.isStopped;
        }
        public void SetStopped(bool value)
        {
            this.isStopped = value;
        }
        /// <summary>
        /// Sets up the queues and helpers, then makes sure QDetail.db exists in
        /// utils.GetDataFolder() with two tables. QI_M holds one row per name with an ItemFound
        /// count that starts at 1. QItems holds one row per backed-up item: QP is the archive path,
        /// QFN the file inside it, RP the original path and QType the kind. Any failure is only
        /// passed to nKb, so the object is still created even without a ready database.
        /// </summary>
        public cQuarantineSpyware()
        {
            // Left null until RestoreQuarantinedItems or DeleteQuarantinedItems creates it.
            this.processedItems = null;
            this.registryToDelete = new List<KeyValuePair<string, string>>();
            this.registryToAdd = new List<UiT>();
            this.registryToReplace = new List<UiT>();
            this.compressedAnswers = new List<KeyValuePair<string, bool>>();
            // The fixed seed gives the same sequence on every run. Backup names are
            // "<Ria>_<ddMMyyhhmmssfff>_<Next()>.dat", for example
            // "a.exe_050311093015123_1804289383.dat". "hh" is the 12-hour clock, so the random
            // part is what keeps two names from the same millisecond of the 12-hour clock apart.
            this.random = new Random(1000);
            this.CurrentProgress = null;
            this.nativeCleaner = new BootTimeCleanup.NativeCleaner();
            this.utils = new M0N();
            this.archiver = new Archiving.ZipArchiver();
            this.database = new W01();
            this.registryBackupSpywares = null;
            this.spywareIds = null;
            this.foldersToDelete = new List<UiT>();
            try
            {
                string dbPath = Path.Combine(this.utils.GetDataFolder(), "QDetail.db");
                bool exists = File.Exists(dbPath);
                if (!exists)
                {
                    // CreateFile only makes an empty file; the tables are added below.
                    SQLiteConnection.CreateFile(dbPath);
                }
                this.database.OpenDatabase(dbPath);
                // GetSchema needs an open connection, so the connection is opened here if
                // OpenDatabase left it closed.
                if (this.database.GetDatabaseObject().State == ConnectionState.Closed)
                {
                    this.database.GetDatabaseObject().Open();
                }
                // The "Tables" schema holds one row per table, so an empty Select result means
                // QI_M is missing. The CREATE statement also says IF NOT EXISTS, so running it
                // when the table exists would change nothing.
                bool flag2 = this.database.GetDatabaseObject().GetSchema("Tables").Select("Table_Name = 'QI_M'").Length == 0;
                if (flag2)
                {
                    this.database.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS [QI_M] ( [QMID] integer PRIMARY KEY ASC AUTOINCREMENT,[SN] varchar(255), [QTime] datetime,ItemFound int default 1 );");
                }
                // The connection state is checked again before the second schema query, because
                // ExecuteNonQuery ran in between.
                if (this.database.GetDatabaseObject().State == ConnectionState.Closed)
                {
                    this.database.GetDatabaseObject().Open();
                }
                bool flag3 = this.database.GetDatabaseObject().GetSchema("Tables").Select("Table_Name = 'QItems'").Length == 0;
                if (flag3)
                {
                    this.database.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS [QItems] ( [QID] integer PRIMARY KEY ASC AUTOINCREMENT,[QMID] int ,[QP] varchar ,[QFN] varchar ,[RP] varchar ,[QTime] datetime ,[QType] varchar);");
                }
                // The schema connection is closed once both tables are known to exist.
                if (this.database.GetDatabaseObject().State == ConnectionState.Open)
                {
                    this.database.GetDatabaseObject().Close();
                }
                // A separate SQLiteConnection is built from the same connection string and given
                // to the wrapper as UpdateConnection.
                this.database.UpdateConnection = new SQLiteConnection(this.database.GetConnectionString());
            }
            catch (Exception ex)
            {
                this.utils.nKb("cQuarantineSpyware()|Constructor()|excpetion:" + ex.Message);
            }
        }
        /// <summary>
        /// Reports progress for an add. The shared CurrentProgress is created even when nobody
        /// listens, but its fields are only filled and the event only raised when a handler is
        /// attached. For example, the third of ten items calls SetProcessed(3) and SetTotal(10).
        /// </summary>
        public void xZK(string sQuarantinedItem, bool bIsPopupPessage, string sItem, int nCurrent, int nTotal)
        {
            if (this.CurrentProgress == null)
            {
                this.CurrentProgress = new ProgressReport();
            }
            if (this.QuarantineAddProgressChanged != null)
            {
                this.CurrentProgress.SetMessage(sQuarantinedItem);
                this.CurrentProgress.SetShowProgress(bIsPopupPessage);
                this.CurrentProgress.SetFullPath(sItem);
                this.CurrentProgress.SetTotal(nTotal);
                this.CurrentProgress.SetProcessed(nCurrent);
                this.QuarantineAddProgressChanged(this.CurrentProgress);
            }
        }
        /// <summary>
        /// Same steps as xZK, but raises QuarantineDeleteProgressChanged. RestoreQuarantineItem
        /// calls it with index + 1, so the first row reports 1 of the row count.
        /// </summary>
        public void ReportDeleteProgress(string sQuarantinedItem, bool bIsPopupPessage, string sItem, int nCurrent, int nTotal)
        {
            if (this.CurrentProgress == null)
            {
                this.CurrentProgress = new ProgressReport();
            }
            if (this.QuarantineDeleteProgressChanged != null)
            {
                this.CurrentProgress.SetMessage(sQuarantinedItem);
                this.CurrentProgress.SetShowProgress(bIsPopupPessage);
                this.CurrentProgress.SetFullPath(sItem);
                this.CurrentProgress.SetTotal(nTotal);
                this.CurrentProgress.SetProcessed(nCurrent);
                this.QuarantineDeleteProgressChanged(this.CurrentProgress);
            }
        }
        /// <summary>
        /// Same steps as xZK, but raises QuarantineRestoreProgressChanged. DeleteQuarantinedItems
        /// calls it with the zero-based index i.
        /// </summary>
        public void ReportRestoreProgress(string sQuarantinedItem, bool bIsPopupPessage, string sItem, int nCurrent, int nTotal)
        {
            if (this.CurrentProgress == null)
            {
                this.CurrentProgress = new ProgressReport();
            }
            if (this.QuarantineRestoreProgressChanged != null)
            {
                this.CurrentProgress.SetMessage(sQuarantinedItem);
                this.CurrentProgress.SetShowProgress(bIsPopupPessage);
                this.CurrentProgress.SetFullPath(sItem);
                this.CurrentProgress.SetTotal(nTotal);
                this.CurrentProgress.SetProcessed(nCurrent);
                this.QuarantineRestoreProgressChanged(this.CurrentProgress);
            }
        }
        /// <summary>
        /// Quarantines every group in threats and marks each handled item's Bio in place, so the
        /// caller sees the results in the same UiT objects. totalCount is used only as the
        /// denominator in progress messages. Only the group's first item decides whether the group
        /// is entered at all. Inside an entered group, only WindowsSettings items are skipped by
        /// their Bio, and every other item is counted and routed by V5g.
        /// </summary>
        public void CZg<TKey>(ref Dictionary<TKey, List<UiT>> threats, int totalCount, bool checkFixedCount = true)
        {
            // num is the 1-based position of the current item among the items handled, and is
            // shown as "current" in progress messages. num2 counts the items marked Quarantine and
            // becomes cqVA.pqVB.aPiQ at the end.
            int num = 0;
            fY7.RYp fixedInfo = new fY7.RYp();
            int num2 = 0;
            // gk2.WGN (restart needed) starts each run as false. It is set to true whenever an item
            // is handed to nativeCleaner or a setting asks for restart; a setting that asks for log
            // off sets gk2.LogOffRequired. Neither is set back to false here.
            gk2.WGN = false;
            try
            {
                utils.nKb("TOTAL INFECTED FILE : " + Convert.ToString(threats.Count));

                // The three registry queues are emptied here, so entries left by an earlier run
                // that were never applied do not reach qZx in this run.
                compressedAnswers.Clear();
                if (registryToDelete == null)
                {
                    registryToDelete = new List<KeyValuePair<string, string>>();
                }
                else
                {
                    registryToDelete.Clear();
                }
                if (registryToReplace == null)
                {
                    registryToReplace = new List<UiT>();
                }
                else
                {
                    registryToReplace.Clear();
                }
                if (registryToAdd == null)
                {
                    registryToAdd = new List<UiT>();
                }
                else
                {
                    registryToAdd.Clear();
                }

                if (!gk2.Sq21.nq2m() & checkFixedCount)
                {
                    fixedInfo = gk2.nwz.ShowLastScanLogDetails(string.Empty);
                    int num3 = gk2.Sq21.PqC8() - fixedInfo.TotalFixedCount;
                }
                // OZl reloads the known names from QI_M, so LZ6 reuses an existing QMID instead of
                // inserting the same name twice.
                OZl();
                // QID=0 matches no row, because AUTOINCREMENT ids start at 1, so this yields only
                // the QItems column layout. LZ6 appends rows to UpdateDataSet.Tables[0] with these
                // columns, and the compressed-file lookups search the same table.
                database.FillBlankDataSet("select QMID,QP,QFN,RP,QType from QItems where QID=0");

                foreach (KeyValuePair<TKey, List<UiT>> infectedFile in threats)
                {
                    while (isPaused)
                    {
                        Thread.Sleep(200);
                    }
                    // A stop only leaves this loop. vZj, qZx and UpdateViaDataSet still run
                    // afterwards, so the work done before the stop is applied and recorded, and
                    // QuarantineAddFinished is still raised.
                    if (isStopped)
                    {
                        break;
                    }
                    // The group is entered when its first item is a WindowsSettings item, or when
                    // that first item is neither Skipped nor Ignored. For example, a group whose
                    // first file is Ignored is passed over whole, even if later items in it are
                    // not ignored.
                    if (infectedFile.Value[0].V5g == eScanArea.WindowsSettings || (infectedFile.Value[0].Bio != eActionType.Skipped && infectedFile.Value[0].Bio != eActionType.Ignored))
                    {
                        foreach (UiT item in infectedFile.Value)
                        {
                            if (item.V5g == eScanArea.WindowsSettings && (item.Bio == eActionType.Skipped || item.Bio == eActionType.Ignored))
                            {
                                utils.nKb("FILE SKIPPED : " + item.lii);
                            }
                            else
                            {
                                num++;
                                // Cookies and FileSystem items both go through
                                // QuarantineFileSystemItem. Only its result decides between
                                // Quarantine and Quarantine_Failed.
                                if (item.V5g.Equals(eScanArea.Cookies) || item.V5g.Equals(eScanArea.FileSystem))
                                {
                                    if (item.z5q == ePackedType.CompressedZip)
                                    {
                                        // The answer is asked once per lii and cached in
                                        // compressedAnswers for the rest of the run. A yes marks
                                        // the item Quarantine and moves on without calling
                                        // QuarantineFileSystemItem. A no falls through to the
                                        // normal path. With no AskQuestionYesNo handler nothing is
                                        // cached and the item also falls through.
                                        if (compressedAnswers.Where(x => x.Key == item.lii).Count() == 0)
                                        {
                                            if (AskQuestionYesNo != null)
                                            {
                                                if (AskQuestionYesNo(string.Format(vqdk.IqdW.LoadString("IDS_CLEAN_COMPRESSED_MSG"), item.lii)))
                                                {
                                                    compressedAnswers.Add(new KeyValuePair<string, bool>(item.lii, true));
                                                    item.Bio = eActionType.Quarantine;
                                                    continue;
                                                }
                                                compressedAnswers.Add(new KeyValuePair<string, bool>(item.lii, false));
                                            }
                                        }
                                        else
                                        {
                                            KeyValuePair<string, bool> keyValuePair = compressedAnswers.Where(x => x.Key == item.lii).First();
                                            if (keyValuePair.Value)
                                            {
                                                num2++;
                                                item.Bio = eActionType.Quarantine;
                                                continue;
                                            }
                                        }
                                    }
                                    new wCA.pCB().Fjk(item);
                                    // On success the item is counted in num2 and reported with
                                    // IDS_Q_ADD_FILE_SUCESS. On failure it is marked
                                    // Quarantine_Failed and reported with IDS_Q_ADD_FILE_FAILED;
                                    // both messages are formatted with lii, num and totalCount.
                                    if (QuarantineFileSystemItem(item))
                                    {
                                        num2++;
                                        item.Bio = eActionType.Quarantine;
                                        this.xZK(string.Format(vqdk.IqdW.LoadString("IDS_Q_ADD_FILE_SUCESS"), item.lii, num, totalCount), false, item.lii, num, totalCount);
                                    }
                                    else
                                    {
                                        item.Bio = eActionType.Quarantine_Failed;
                                        this.xZK(string.Format(vqdk.IqdW.LoadString("IDS_Q_ADD_FILE_FAILED"), item.lii, num, totalCount), false, item.lii, num, totalCount);
                                    }
                                }
                                else if (item.V5g == eScanArea.Memory)
                                {
                                    // Memory items are reported before the work is done, and the
                                    // result of QuarantineFileSystemItem is ignored, so they are
                                    // always counted and marked Quarantine.
                                    this.xZK(string.Format(vqdk.IqdW.LoadString("IDS_Q_ADD_MEMORY"), item.lii + item.Ria, num, totalCount), false, item.lii, num, totalCount);
                                    new wCA.pCB().Fjk(item);
                                    QuarantineFileSystemItem(item);
                                    num2++;
                                    item.Bio = eActionType.Quarantine;
                                }
                                else if (item.V5g.Equals(eScanArea.Registry) || item.V5g.Equals(eScanArea.RegistryValueData))
                                {
                                    // For registry items, QuarantineRegistryItem only makes the
                                    // backup and queues the change; the registry is changed later
                                    // by qZx, after the loop. The item is counted and marked
                                    // Quarantine even when the backup fails and nothing gets
                                    // queued.
                                    this.xZK(string.Format(vqdk.IqdW.LoadString("IDS_Q_ADD_REGISTRY"), item.lii + item.Ria, num, totalCount), false, item.Ria, num, totalCount);
                                    this.QuarantineRegistryItem(item);
                                    num2++;
                                    item.Bio = eActionType.Quarantine;
                                }
                                else if (item.V5g == eScanArea.WindowsSettings)
                                {
                                    // WindowsSettings items take the same registry path.
                                    // QuarantineRegistryItem picks the queue from the item's
                                    // action.
                                    this.xZK(string.Format(vqdk.IqdW.LoadString("IDS_Q_ADD_REGISTRY"), item.lii + item.Ria, num, totalCount), false, item.Ria, num, totalCount);
                                    this.QuarantineRegistryItem(item);
                                    num2++;
                                    item.Bio = eActionType.Quarantine;
                                }
                            }
                        }
                        // iZo applies NKS to this key's string and compresses
                        // quarantineFolder\<result>. The backups written for this group land in
                        // the folder named from each item's Identifier, so the archive covers them only
                        // when the key's string and Identifier come out the same after NKS. iZo reads the
                        // quarantineFolder field directly; that field is filled the first time kdW
                        // runs, which CreateBackupDir does.
                        TKey key = infectedFile.Key;
                        this.iZo(key.ToString());
                    }
                }
                // Folders are deleted only after every group has been backed up and archived.
                // Registry changes follow, and the rows are written last. vZj and qZx catch their
                // own errors, so a failure there still lets the rows reach the database.
                vZj();
                this.qZx();
                // The QItems rows added by LZ6 reach the database only here. An exception earlier
                // in the pass skips this write, while the QI_M rows inserted by LZ6 are already
                // stored.
                this.database.UpdateViaDataSet();
                // The count only reaches cqVA.pqVB.aPiQ when the whole pass finishes without an
                // exception.
                cqVA.pqVB.aPiQ = num2;
                if (this.QuarantineAddFinished != null)
                {
                    this.QuarantineAddFinished(true);
                }
            }
            catch (Exception ex)
            {
                this.utils.nKb("cQuarantineSpyware|QuarantineItem<T> exception :" + ex.ToString());
            }
        }
        /// <summary>
        /// Turns name into its ToFolderName form and hands it back through ref. Callers then use
        /// that converted name as the key for LZ6, so the database and the folder agree. backupDir
        /// becomes kdW()\name, and the folder is created when missing. The method returns false
        /// only when an exception occurs.
        /// </summary>
        private bool CreateBackupDir(ref string name)
        {
            bool result;
            try
            {
                name = this.utils.ToFolderName(name);
                this.backupDir = Path.Combine(this.kdW(), name);
                bool flag = !Directory.Exists(this.backupDir);
                if (flag)
                {
                    Directory.CreateDirectory(this.backupDir);
                }
                result = true;
            }
            catch (Exception ex)
            {
                this.utils.nKb("cQuarantineSpyware|CreateBackupDir exception :" + ex.ToString());
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Removes the queued folders in two passes. The first pass deletes every file under each
        /// folder, including subfolders. A file that resists deletion gets a takeover of ownership
        /// and an added allow rule, then one more try, and is finally handed to nativeCleaner. The
        /// second pass drops duplicate lii entries and deletes each folder recursively, handing
        /// failed folders to nativeCleaner.
        /// </summary>
        internal void vZj()
        {
            try
            {
                foreach (UiT folder in foldersToDelete)
                {
                    try
                    {
                        if (Directory.Exists(folder.lii))
                        {
                            // Files are removed first, so that Directory.Delete in the second pass
                            // meets only empty folders, or folders whose files are already queued
                            // for native deletion.
                            List<String> files = Directory.GetFiles(folder.lii, "*.*", SearchOption.AllDirectories).ToList<string>();
                            if (files.Count > 0)
                            {
                                foreach (string file in files)
                                {
                                    try
                                    {
                                        File.Delete(file);
                                    }
                                    catch (Exception deleteError)
                                    {
                                        try
                                        {
                                            OwnershipTools.OwnershipHelper security = new OwnershipTools.OwnershipHelper();
                                            security.TakeOwnership(file, OwnershipTools.OwnershipHelper.SE_OBJECT_TYPE.SE_SERVICE);

                                            FileAccessRules.FileAccessList acl = new FileAccessRules.FileAccessList(file, 2);
                                            try { acl.AddAllowRule(3, 268435456, "Administrators"); }
                                            catch { this.utils.nKb("QuarantineFolderItem()|error c.InsertAllowedAce(3, 268435456, Administrators):" + deleteError.Message); }
                                            acl.Apply(file, 2);
                                            security = null;
                                            acl = null;
                                            File.Delete(file);
                                        }
                                        catch (Exception)
                                        {
                                            this.utils.nKb("QuarantineAllFolderItems()|file traces found before removing folders, delete file failed adding to native|error:" + deleteError.Message);
                                            // AddNativeEntry is keyed by the folder item's
                                            // Identifier and the single file path, and gk2.WGN is
                                            // raised only when the add succeeds.
                                            bool added = this.nativeCleaner.AddNativeEntry(folder.Identifier, file, BootTimeCleanup.NativeCleaner.eNativeDeleteType.NATIVE_ENTRY_FILE, BootTimeCleanup.NativeCleaner.eNativeDeleteAction.NATIVE_ACTION_DELETE);
                                            if (!gk2.WGN && added)
                                            {
                                                gk2.WGN = added;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        this.utils.nKb("QuarantineFolderItem()|error tring to add files unknown error for native cleaning ..inner loop error:" + ex.Message);
                    }
                }
                // Duplicates are removed only before the second pass, so the same folder is never
                // deleted twice. Deleting it twice would make the second call throw and queue a
                // needless native entry.
                ListHelpers.ListExtensions.RemoveDuplicates(foldersToDelete, x => x.lii);
                foreach (UiT folder in foldersToDelete)
                {
                    try
                    {
                        // The recursive delete also removes any subfolders the first pass emptied.
                        // Any failure here, such as a file that is still locked, falls back to a
                        // native folder entry.
                        Directory.Delete(folder.lii, true);
                    }
                    catch (Exception ex)
                    {
                        this.utils.nKb("QuarantineFolderItem()|error tring to add for native cleaning ..inner loop error:" + ex.Message);
                        bool added = this.nativeCleaner.AddNativeEntry(folder.Identifier, folder.lii, BootTimeCleanup.NativeCleaner.eNativeDeleteType.NATIVE_ENTRY_FOLDER, BootTimeCleanup.NativeCleaner.eNativeDeleteAction.NATIVE_ACTION_DELETE);
                        if (!gk2.WGN && added)
                        {
                            gk2.WGN = added;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.utils.nKb("QuarantineFolderItem()|error:" + ex.Message);
            }
        }
        /// <summary>
        /// The check is a case-insensitive substring test on lii. For example,
        /// "C:\Windows\System32\drivers\x.sys" lowercases to a path containing "windows\system32\"
        /// and gives true, while "C:\Windows\SysWOW64\x.dll" gives false. A null lii throws inside
        /// the try and gives false.
        /// </summary>
        public bool IsInSystem32(UiT item)
        {
            try
            {
                string text = item.lii.ToLower();
                bool flag = text.IndexOf("windows\\system32\\") > -1;
                if (flag)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                this.utils.nKb("CheckIfFsRedirectionIsRequired()|error:" + ex.Message);
            }
            return false;
        }
        /// <summary>
        /// Backs up and removes one file-system item and records it with LZ6, returning whether the
        /// item counts as handled. Folders are queued for vZj and recorded with an empty QFN. An
        /// existing file is copied to a .dat file and its original deleted. A missing packed file
        /// reuses the archive path of a row already added in this run. A missing ordinary file is
        /// logged and counted as handled.
        /// </summary>
        private bool QuarantineFileSystemItem(UiT item)
        {
            bool flag = false;
            try
            {
                string name = item.Identifier;
                // On failure nothing is recorded and false is returned. On success name now holds
                // the folder name, which is also the key LZ6 uses.
                flag = this.CreateBackupDir(ref name);
                bool flag2 = !flag;
                if (flag2)
                {
                    return false;
                }
                string text = string.Format("{0}_{1}_{2}{3}", new object[]
                {
                    item.Ria,
                    DateTime.Now.ToString("ddMMyyhhmmssfff"),
                    this.random.Next(),
                    ".dat"
                });
                // Despite its name, sourcePath is the destination of the copy: backupDir\<.dat
                // name>.
                string sourcePath = Path.Combine(this.backupDir, text);
                // QP holds this folder-level path with gk2.QuarantineArchiveExtension appended, and QFN holds the .dat
                // name. Restore needs both to find the entry.
                string archivePath = this.backupDir + gk2.QuarantineArchiveExtension;
                bool flag4 = item.DbType == eDbType.Folders;
                if (flag4)
                {
                    if (Directory.Exists(item.lii))
                    {
                        // The folder is queued only when it exists, but LZ6 records a row either
                        // way. RestoreQuarantineItem later recreates a folder from RP alone and
                        // never reads QFN for it.
                        foldersToDelete.Add(item);
                    }
                    flag = this.LZ6(name, archivePath, string.Empty, item.lii, item.DbType);
                }
                else
                {
                    bool redirectionDisabled = false;
                    try
                    {
                        // The retry path is taken only when the file is not visible as seen and
                        // the path contains windows\system32\. The finally block below must stay
                        // paired with SystemCalls.DisableRedirection, or the change would outlast this item.
                        bool flag5 = !File.Exists(item.lii) && IsInSystem32(item);
                        if (flag5)
                        {
                            SystemCalls.DisableRedirection();
                            redirectionDisabled = true;
                            this.utils.nKb("cQuarantineSpyware|QuarantineFileSystemItem()|DisableWin64FsRedirection disabled for file :" + item.lii);
                        }
                        // Checked again because, once redirection is off, the same path can refer
                        // to a different file.
                        bool flag6 = File.Exists(item.lii);
                        if (flag6)
                        {
                            FileInfo fileInfo = new FileInfo(item.lii);
                            try
                            {
                                // CopyTo without an overwrite flag throws when the .dat name
                                // already exists, and that exception lands in the catch below like
                                // any other copy failure.
                                fileInfo.CopyTo(sourcePath);
                                try
                                {
                                    // Attributes are reset so that a read-only original can be
                                    // deleted by fileInfo.Delete; a failure here is only reported
                                    // and the delete is still tried.
                                    File.SetAttributes(sourcePath, FileAttributes.Normal);
                                    File.SetAttributes(item.lii, FileAttributes.Normal);
                                }
                                catch (Exception ex)
                                {
                                    this.utils.nKb(string.Format("{0}|QuarantineFileSystemItem({1})|unable to set arrtibutes|error:{2}", this, item.lii, ex.Message));
                                }
                                fileInfo.Delete();
                                flag = true;
                            }
                            catch (Exception ex)
                            {
                                // Any failure in copy, attribute reset or delete ends up here. The
                                // file is queued for native deletion and ForceDelete is tried at
                                // once, but flag reflects only whether the native entry was added.
                                flag = this.nativeCleaner.AddNativeEntry(item.Identifier, item.lii, BootTimeCleanup.NativeCleaner.eNativeDeleteType.NATIVE_ENTRY_FILE, BootTimeCleanup.NativeCleaner.eNativeDeleteAction.NATIVE_ACTION_DELETE);
                                SystemCalls.ForceDelete(item.lii);
                                if (!flag)
                                {
                                    this.utils.nKb(string.Format("{0}|unable to add in AddFileToNativeDelete |QuarantineFileSystemItem({1})|error:{2}", this, item.lii, ex.Message));
                                }
                                if (!gk2.WGN && flag)
                                {
                                    gk2.WGN = flag;
                                }
                            }
                            // A row is recorded only when the item was copied and deleted, or was
                            // queued for native deletion. Its QFN is the .dat name and its QP is
                            // backupDir plus the archive extension.
                            if (flag)
                            {
                                flag = this.LZ6(name, archivePath, text, item.lii, item.DbType);
                            }
                        }
                        else if (item.z5q == ePackedType.CompressedZip)
                        {
                            // For a missing packed file, this looks for a row already added in
                            // this run whose RP equals BKs of the lowercased path, with single
                            // quotes doubled for the filter. The first match supplies the archive
                            // path.
                            DataRow[] array = this.database.UpdateDataSet.Tables[0].Select("RP='" + this.utils.BKs(item.lii.ToLower()).Replace("'", "''") + "'");
                            bool flag7 = array.Length == 0;
                            if (flag7)
                            {
                                this.utils.nKb("cQuarantineSpyware|QuarantineFileSystemItem()|error : Unable to find compressed file to quarantine skipping :" + item.lii);
                            }
                            else
                            {
                                string sourcePath2 = this.utils.BKs(Convert.ToString(array[0]["QP"]));
                                flag = this.LZ6(name, sourcePath2, text, item.lii, item.DbType);
                            }
                        }
                        else
                        {
                            // A missing unpacked file still returns true, so CZg marks it
                            // Quarantine even though no backup and no row exist.
                            flag = true;
                            this.utils.nKb("cQuarantineSpyware|QuarantineFileSystemItem()|error : Unable to find file to quarantine skipping :" + item.lii);
                        }
                    }
                    finally
                    {
                        // Runs on every exit from the try, including a return or exception, so
                        // redirection is always turned back on after this item when it was turned
                        // off.
                        if (redirectionDisabled)
                        {
                            this.utils.nKb("cQuarantineSpyware|QuarantineFileSystemItem()|DisableWin64FsRedirection enabled again in finally for file :" + item.lii);
                            SystemCalls.RevertRedirection();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.utils.nKb("cQuarantineSpyware|QuarantineFileSystemItem()|exception :" + ex.Message);
                flag = false;
            }
            return flag;
        }
        /// <summary>
        /// Variant of QuarantineFileSystemItem that moves the file instead of copying it and
        /// returns nothing. The result of CreateBackupDir is ignored, folders are queued without an
        /// existence check and get no row, and no redirection or nativeCleaner fallback is used.
        /// Every exception is only reported.
        /// </summary>
        internal void MoveFileSystemItemToQuarantine(UiT item)
        {
            try
            {
                string name = item.Identifier;
                this.CreateBackupDir(ref name);
                string text = string.Format("{0}_{1}_{2}{3}", new object[]
                {
                    item.Ria,
                    DateTime.Now.ToString("ddMMyyhhmmssfff"),
                    this.random.Next(),
                    ".dat"
                });
                string text2 = Path.Combine(this.backupDir, text);
                string text3 = this.backupDir + gk2.QuarantineArchiveExtension;
                bool flag2 = item.DbType == eDbType.Folders;
                if (flag2)
                {
                    this.foldersToDelete.Add(item);
                }
                else
                {
                    bool flag3 = File.Exists(item.lii);
                    if (flag3)
                    {
                        FileInfo fileInfo = new FileInfo(item.lii);
                        fileInfo.Attributes = FileAttributes.Normal;
                        // MoveTo takes the file out of its place in one step; the row is recorded
                        // only after the move succeeds.
                        fileInfo.MoveTo(text2);
                        this.LZ6(name, text3, text, item.lii, item.DbType);
                    }
                    else
                    {
                        bool flag4 = item.z5q == ePackedType.CompressedZip;
                        if (flag4)
                        {
                            // This lookup lowercases the path but, unlike the one in
                            // QuarantineFileSystemItem, does not pass it through BKs, and the QP
                            // it reads is not passed through BKs either.
                            DataRow[] array = this.database.UpdateDataSet.Tables[0].Select("RP='" + item.lii.ToLower().Replace("'", "''") + "'");
                            bool flag5 = array.Length == 0;
                            if (flag5)
                            {
                                this.utils.nKb("cQuarantineSpyware|QuarantineFileSystemItem()|error : Unable to find compressed file to quarantine :" + item.lii);
                            }
                            else
                            {
                                string sourcePath = Convert.ToString(array[0]["QP"]);
                                this.LZ6(name, sourcePath, text, item.lii, item.DbType);
                            }
                        }
                        else
                        {
                            this.utils.nKb("cQuarantineSpyware|QuarantineFileSystemItem()|error : Unable to find file to quarantine :" + item.lii);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.utils.nKb("cQuarantineSpyware|QuarantineFileSystemItem()|exception :" + ex.Message);
            }
        }
        /// <summary>
        /// Rebuilds spywareIds from scratch with one entry per QI_M row, keyed by BKs of SN.
        /// Dictionary.Add throws on a repeated key, so if two rows map to the same key the loop
        /// stops there. The map then keeps only the rows read before it, and the error is reported.
        /// </summary>
        internal void OZl()
        {
            try
            {
                this.spywareIds = new Dictionary<string, int>();
                DataSet dataSet = this.database.SelectData("select SN,QMID from QI_M");
                for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
                {
                    this.spywareIds.Add(this.utils.BKs(dataSet.Tables[0].Rows[i]["SN"].ToString()), Convert.ToInt32(dataSet.Tables[0].Rows[i]["QMID"]));
                }
                dataSet.Dispose();
            }
            catch (Exception ex)
            {
                this.utils.nKb("cQuarantineSpyware|GetExistingQuarantineSpywareIds()|exception :" + ex.Message);
            }
        }
        /// <summary>
        /// Records one backup. name selects or creates the QI_M row, and archivePath, fileName,
        /// realPath and dbType fill QP, QFN, RP and QType of a new QItems row in UpdateDataSet. For
        /// example, the first item under name "A" inserts a QI_M row with the default ItemFound 1,
        /// and the second item for "A" reuses its QMID and raises ItemFound to 2. Returns false
        /// only on an exception.
        /// </summary>
        public bool LZ6(string name, string archivePath, string fileName, string realPath, eDbType dbType)
        {
            bool flag = false;
            try
            {
                int num = 0;
                bool flag2 = this.spywareIds.ContainsKey(name);
                if (flag2)
                {
                    num = this.spywareIds[name];
                    this.UpdateQItemSpywareForCount(name, 1);
                }
                else
                {
                    // last_insert_rowid() runs in the same statement, so the QMID returned belongs
                    // to the row just inserted. DateTime.Now is inserted as text in the current
                    // culture's format.
                    num = Convert.ToInt32(this.database.GetScalar("insert into QI_M (SN,qtime) values ('" + this.utils.BKs(name).Replace("'", "''") + "','" + DateTime.Now + "'); SELECT last_insert_rowid();"));
                    this.spywareIds.Add(name, num);
                }
                bool flag3 = dbType == eDbType.Registry;
                if (flag3)
                {
                    // A registry backup file already recorded in this run returns true without a
                    // new row. This happens when several values of one name share the same
                    // RegQVal.reg. The ItemFound count was still raised above. Only rows in
                    // UpdateDataSet are checked, not rows already in the database.
                    bool flag4 = this.database.UpdateDataSet.Tables[0].Select("RP='" + this.utils.BKs(realPath).Replace("'", "''") + "'").Count<DataRow>() > 0;
                    if (flag4)
                    {
                        return true;
                    }
                }
                DataRow dataRow = this.database.UpdateDataSet.Tables[0].NewRow();
                dataRow["QMID"] = num;
                dataRow["QP"] = this.utils.BKs(archivePath);
                dataRow["QFN"] = this.utils.BKs(fileName);
                dataRow["RP"] = this.utils.BKs(realPath);
                dataRow["QType"] = this.utils.BKs(dbType.ToString());
                this.database.UpdateDataSet.Tables[0].Rows.Add(dataRow);
                flag = true;
            }
            catch (Exception ex)
            {
                flag = false;
                this.utils.nKb("cQuarantineSpyware|QuarantineFileSystemItem()|exception :" + ex.Message);
            }
            return flag;
        }
        /// <summary>
        /// Adds count to ItemFound of the name's QI_M row; a name missing from spywareIds changes
        /// nothing. LZ6 always passes 1.
        /// </summary>
        public void UpdateQItemSpywareForCount(string name, int count)
        {
            try
            {
                bool flag = this.spywareIds.ContainsKey(name);
                if (flag)
                {
                    int num = this.spywareIds[name];
                    this.database.ExecuteNonQuery(string.Concat(new object[]
                    {
                        "update QI_M set ItemFound = ItemFound + ",
                        count,
                        " where QMID = ",
                        num
                    }));
                }
            }
            catch (Exception ex)
            {
                this.utils.nKb("cQuarantineSpyware|UpdateQItemSpywareForCount()|exception :" + ex.Message);
            }
        }
        /// <summary>
        /// Backs up one registry item to a .reg file and queues the change for qZx; nothing happens
        /// unless item.IsPresent. The key path is lii\Ria, with one leading backslash cut from Ria
        /// first. For example, lii "HKEY_CURRENT_USER" and Ria "\Software\X" give
        /// "HKEY_CURRENT_USER\Software\X". An empty Value3 means the whole key, and a non-empty one
        /// names a single value.
        /// </summary>
        private void QuarantineRegistryItem(UiT item)
        {
            try
            {
                bool backupEnabled = item.IsPresent;
                if (backupEnabled)
                {
                    if (this.registryBackupSpywares == null)
                    {
                        this.registryBackupSpywares = new List<string>();
                    }
                    string text = item.Identifier;
                    this.CreateBackupDir(ref text);
                    if (item.Ria.StartsWith("\\"))
                    {
                        // The trimmed Ria is written back to the item, so later queue handling and
                        // logging see it without the backslash.
                        item.Ria = item.Ria.Substring(1);
                    }
                    string stUDEF = string.Format("{0}\\{1}", item.lii, item.Ria);
                    string stVALUE = Convert.ToString(item.Value3);
                    string text3;
                    bool hasValue = !string.IsNullOrEmpty(stVALUE);
                    // Values go into RegQVal.reg and whole keys into RegQ.reg, both inside
                    // backupDir. Every item of the same name therefore adds to the same one or two
                    // files.
                    if (hasValue)
                    {
                        text3 = "RegQVal.reg";
                    }
                    else
                    {
                        text3 = "RegQ.reg";
                    }
                    string text4 = text3;
                    bool isAddValue = item.GetActionToPerform() == eActionToPerform.AddValue && item.V5g == eScanArea.WindowsSettings;
                    // An AddValue setting creates something rather than removing it, so the whole
                    // key is exported and stVALUE is cleared. That also makes its queue entry a
                    // whole-key entry.
                    if (isAddValue)
                    {
                        stVALUE = string.Empty;
                        text4 = "RegQ.reg";
                    }
                    string text5 = Path.Combine(this.backupDir, text4);
                    bool backedUp = BackupOrImportRegistry(text5, true, stUDEF, stVALUE);
                    if (backedUp)
                    {
                        // The file can be missing after a successful call, for example when the
                        // key or value no longer exists. In that case no row is recorded, but the
                        // change below is still queued.
                        if (File.Exists(text5))
                        {
                            // RP is the .reg file's own path and QFN its file name.
                            // RestoreQuarantineItem extracts that file back to RP and imports it.
                            this.LZ6(text, this.backupDir + gk2.QuarantineArchiveExtension, text4, text5, item.DbType);
                            bool flag2 = !this.registryBackupSpywares.Contains(text);
                            if (flag2)
                            {
                                this.registryBackupSpywares.Add(text);
                            }
                        }
                        // Queue choice: a Registry item deletes its key or value. A
                        // WindowsSettings item with Delete is replaced, with Edit is deleted, with
                        // AddValue is added, and with any other action is replaced. Any other
                        // area, such as RegistryValueData, is replaced.
                        bool flag3 = item.V5g == eScanArea.Registry;
                        if (flag3)
                        {
                            registryToDelete.Add(new KeyValuePair<string, string>(stUDEF, stVALUE));
                        }
                        else
                        {
                            bool flag4 = item.V5g == eScanArea.WindowsSettings;
                            if (flag4)
                            {
                                eActionToPerform eActionToPerform = item.GetActionToPerform();
                                eActionToPerform eActionToPerform2 = eActionToPerform;
                                switch (eActionToPerform2)
                                {
                                    case eActionToPerform.Delete:
                                        this.registryToReplace.Add(item);
                                        break;
                                    case eActionToPerform.Edit:
                                        this.registryToDelete.Add(new KeyValuePair<string, string>(stUDEF, stVALUE));
                                        break;
                                    case eActionToPerform.AddValue:
                                        this.registryToAdd.Add(item);
                                        break;
                                    default:
                                        this.registryToReplace.Add(item);
                                        break;
                                }
                            }
                            else
                            {
                                this.registryToReplace.Add(item);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.utils.nKb(string.Format("QuarantineRegistryItem({0})|error: {1}", item.Ria, ex.Message));
            }
        }
        /// <summary>
        /// Applies the three registry queues and clears each one. Value deletes run first, then key
        /// deletes, then replacements, then additions. Unlike qZx, both delete lists are sorted by
        /// path in descending order and no access grant is tried; a failed delete goes straight to
        /// nativeCleaner.
        /// </summary>
        public void ApplyRegistryQueues()
        {
            try
            {
                // Descending order puts a path before any shorter path it starts with. For
                // example, "HKEY_CURRENT_USER\A\B" comes before "HKEY_CURRENT_USER\A", so a subkey
                // is handled before its parent.
                List<string> list = (from entry in this.registryToDelete
                                     where string.IsNullOrEmpty(entry.Value)
                                     select entry.Key).ToList().OrderByDescending((string x) => x).ToList<string>();
                List<KeyValuePair<string, string>> lstRegWithValue = (from entry in this.registryToDelete
                                                                      where !string.IsNullOrEmpty(entry.Value)
                                                                      select entry).ToList().OrderByDescending((KeyValuePair<string, string> x) => x.Key).ToList<KeyValuePair<string, string>>();
                foreach (KeyValuePair<string, string> kvPair in lstRegWithValue)
                {
                    string firstPart = string.Empty;
                    string secondPart = string.Empty;
                    string restPath = string.Empty;
                    try
                    {
                        // The path is split at its first backslash. For example,
                        // "HKEY_LOCAL_MACHINE\Software\X" gives "HKEY_LOCAL_MACHINE" and
                        // "Software\X". A path without a backslash makes Substring throw, and the
                        // general catch below handles it.
                        firstPart = kvPair.Key.Substring(0, kvPair.Key.IndexOf("\\"));
                        secondPart = kvPair.Key.Substring(kvPair.Key.IndexOf("\\") + 1);
                        restPath = Convert.ToString(kvPair.Value);

                        RegistryKey hkey = this.utils.GetHive(firstPart).OpenSubKey(secondPart, true);
                        if (hkey != null && hkey.GetValue(restPath) != null)
                        {
                            hkey.DeleteValue(restPath);
                            hkey.Close();
                        }
                    }
                    #region catch
                    catch (System.Security.SecurityException sEx)
                    {
                        // The native entry joins hive, subkey and value name with "^~^"; for
                        // whole-key deletes the value part is empty.
                        if (!this.nativeCleaner.DeleteKeyOrValueAtNextBoot(firstPart + "^~^" + secondPart + "^~^" + restPath))
                        {
                            utils.nKb(string.Format("DeleteQurantineRegistryAfterBackup()|inner-loop - LsRegValues unable to add to native : oRegToDelete:{0} |{2}|error: {1}", kvPair.Key, sEx.Message, kvPair.Value));
                        }
                        else if (!gk2.WGN)
                        {
                            gk2.WGN = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        this.utils.nKb(string.Format("DeleteQurantineRegistryAfterBackup()|inner-loop : LsRegValues oRegToDelete:{0}|{2}|error: {1}", kvPair.Key, ex.Message, kvPair.Value));
                        if (!this.nativeCleaner.DeleteKeyOrValueAtNextBoot(firstPart + "^~^" + secondPart + "^~^" + restPath))
                        {
                            utils.nKb(string.Format("DeleteQurantineRegistryAfterBackup()|inner-loop - LsRegValues main ex - unable to add to native : oRegToDelete:{0}|{2} | error: {1}", kvPair.Key, ex.Message, kvPair.Value));
                        }
                        else if (!gk2.WGN)
                        {
                            gk2.WGN = true;
                        }
                    }
                    #endregion
                }

                foreach (string key in list)
                {
                    string firstPart = string.Empty;
                    string secondPart = string.Empty;
                    string restPath = string.Empty;
                    try
                    {
                        firstPart = key.Substring(0, key.IndexOf("\\"));
                        secondPart = key.Substring(key.IndexOf("\\") + 1);
                        RegistryKey rootKey = this.utils.GetHive(firstPart);

                        string outer = secondPart;
                        string inner = string.Empty;
                        // A multi-part subkey is removed through its parent. For example,
                        // "Software\X\Y" opens "Software\X" for writing and deletes the tree "Y".
                        // DeleteSubKeyTree throws when the subkey is missing, which sends the
                        // entry to nativeCleaner through the catch below.
                        if (outer.LastIndexOf("\\") > -1)
                        {
                            outer = secondPart.Substring(0, secondPart.LastIndexOf("\\"));
                            inner = secondPart.Substring(secondPart.LastIndexOf("\\") + 1);
                            RegistryKey regVal = rootKey.OpenSubKey(outer, true);
                            if (regVal != null)
                            {
                                regVal.DeleteSubKeyTree(inner);
                                regVal.Close();
                            }
                        }
                        else if (rootKey != null && rootKey.OpenSubKey(secondPart) != null)
                        {
                            rootKey.DeleteSubKeyTree(secondPart);
                            rootKey.Close();
                        }
                    }
                    #region catch
                    catch (System.Security.SecurityException sEx)
                    {
                        if (!this.nativeCleaner.DeleteKeyOrValueAtNextBoot(firstPart + "^~^" + secondPart + "^~^" + restPath))
                        {
                            utils.nKb(string.Format("DeleteQurantineRegistryAfterBackup()|inner-loop - unable to add to native : oRegToDelete:{0}|error: {1}", key, sEx.Message));
                        }
                        else if (!gk2.WGN)
                        {
                            gk2.WGN = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        this.utils.nKb(string.Format("DeleteQurantineRegistryAfterBackup()|inner-loop : oRegToDelete:{0}|error: {1}", key, ex.Message));
                        if (!this.nativeCleaner.DeleteKeyOrValueAtNextBoot(firstPart + "^~^" + secondPart + "^~^" + restPath))
                        {
                            utils.nKb(string.Format("DeleteQurantineRegistryAfterBackup()|inner-loop - main ex - unable to add to native : oRegToDelete:{0}|error: {1}", key, ex.Message));
                        }
                        else if (!gk2.WGN)
                        {
                            gk2.WGN = true;
                        }
                    }
                    #endregion
                }

                list.Clear();
                lstRegWithValue.Clear();
                registryToDelete.Clear();
                // Each WindowsSettings item sets Value3 to Value5. Value5 decides the kind: "0"
                // parses as an int and is written as DWord, while "abc" is written as String.
                foreach (UiT item in registryToReplace)
                {
                    try
                    {
                        if (item.V5g == eScanArea.WindowsSettings)
                        {
                            RegistryValueKind kind = RegistryValueKind.DWord;
                            int num = 0;
                            if (!int.TryParse(item.Value5, out num))
                            {
                                kind = RegistryValueKind.String;
                            }
                            // In the 64-bit view, only a value that already exists is overwritten,
                            // matching names without regard to case. Registry.SetValue on the
                            // other path creates the key or value when missing. It needs lii to be
                            // a full root name such as HKEY_LOCAL_MACHINE.
                            if (item.NotPolicy && SystemCalls.GetPlatform() == Platform.X64)
                            {
                                RegistryKey regValKey = DrariVo.Helpers.RegistryHelper.OpenSubKey(this.utils.GetHive(item.lii), item.Ria, true, DrariVo.Helpers.RegistryHelper.RegWow64Options.KEY_WOW64_64KEY);
                                if (regValKey != null)
                                {
                                    if ((from reg in regValKey.GetValueNames()
                                         where reg.ToLower() == item.Value3.ToLower()
                                         select reg).FirstOrDefault() != null)
                                    {
                                        regValKey.SetValue(item.Value3, item.Value5, kind);
                                    }
                                    regValKey.Close();
                                }
                            }
                            else
                            {
                                Registry.SetValue(string.Format("{0}\\{1}", item.lii, item.Ria), item.Value3, item.Value5, kind);
                            }
                            // The same Ria path is then updated in the other hive. An
                            // HKEY_LOCAL_MACHINE item also changes HKEY_CURRENT_USER, and any
                            // other hive's item also changes HKEY_LOCAL_MACHINE, but only when the
                            // value already exists there, matched without regard to case.
                            RegistryKey hkCmpUser = null;
                            if (item.lii.ToLower() == Registry.LocalMachine.Name.ToLower())
                            {
                                hkCmpUser = Registry.CurrentUser;
                            }
                            else
                            {
                                hkCmpUser = Registry.LocalMachine;
                            }
                            if (hkCmpUser != null)
                            {
                                if (item.NotPolicy && SystemCalls.GetPlatform() == Platform.X64)
                                {
                                    hkCmpUser = DrariVo.Helpers.RegistryHelper.OpenSubKey(hkCmpUser, item.Ria, true, DrariVo.Helpers.RegistryHelper.RegWow64Options.KEY_WOW64_64KEY);
                                }
                                else
                                {
                                    hkCmpUser = hkCmpUser.OpenSubKey(item.Ria, true);
                                }
                                if (hkCmpUser != null)
                                {
                                    if ((from reg in hkCmpUser.GetValueNames()
                                         where reg.ToLower() == item.Value3.ToLower()
                                         select reg).FirstOrDefault() != null)
                                    {
                                        hkCmpUser.SetValue(item.Value3, item.Value5, kind);
                                    }
                                    hkCmpUser.Close();
                                }
                            }
                            // The desktop is refreshed right after a desktop-icon setting changes,
                            // so the change shows without waiting for the next logon.
                            if (item.WindowsSettingSection == eWindowsSettingSection.Show_Desktop_Icon)
                            {
                                DesktopIconRefresher desktopIcons = new DesktopIconRefresher();
                                desktopIcons.RefreshDesktop(false);
                                desktopIcons = null;
                            }
                            // Settings that need a restart or a log off raise gk2.WGN.
                            if (!gk2.WGN && item.RestartType == eRestartType.Restart)
                            {
                                gk2.WGN = true;
                            }
                            if (!gk2.WGN && !gk2.LogOffRequired && item.RestartType == eRestartType.LogOff)
                            {
                                gk2.LogOffRequired = true;
                            }
                        }
                        else
                        {
                            // Items from other areas are written back as String values, using the
                            // full path in lii\Ria form.
                            Registry.SetValue(string.Format("{0}\\{1}", item.lii, item.Ria), item.Value3, item.Value5, RegistryValueKind.String);
                        }
                    }
                    catch (Exception ex)
                    {
                        this.utils.nKb(string.Format("DeleteQurantineRegistryAfterBackup()|inner-loop :WindowsSettings|oRegValueDataToReplace: {0}|error: {1}", item.Ria, ex.Message));
                    }
                }
                this.registryToReplace.Clear();
                // Each queued addition opens Ria for writing, using the 64-bit view for AddValue
                // items on X64, and creates the key in the default view when it cannot be opened.
                // When Value3 is empty, only the key is made sure to exist.
                foreach (UiT item in this.registryToAdd)
                {
                    try
                    {
                        RegistryKey regkey = this.utils.GetHive(item.lii);
                        if (item.GetActionToPerform() == eActionToPerform.AddValue && SystemCalls.GetPlatform() == Platform.X64)
                        {
                            regkey = DrariVo.Helpers.RegistryHelper.OpenSubKey(regkey, item.Ria, true, DrariVo.Helpers.RegistryHelper.RegWow64Options.KEY_WOW64_64KEY);
                        }
                        else
                        {
                            regkey = regkey.OpenSubKey(item.Ria, true);
                        }
                        if (regkey == null)
                        {
                            regkey = this.utils.GetHive(item.lii).CreateSubKey(item.Ria);
                        }
                        if (!string.IsNullOrEmpty(item.Value3))
                        {
                            regkey.SetValue(item.Value3, item.Value5, RegistryValueKind.String);
                        }
                    }
                    catch (Exception ex)
                    {
                        this.utils.nKb(string.Format("DeleteQurantineRegistryAfterBackup()|inner-loop :oRegToAdd: {0}|error: {1}", item.Ria, ex.Message));
                    }
                }
                this.registryToAdd.Clear();
            }
            catch (Exception ex)
            {
                this.utils.nKb(string.Format("DeleteQurantineRegistryAfterBackup()|error: {1}", this, ex.Message));
            }
        }
        /// <summary>
        /// The apply step that CZg calls after vZj. It works like ApplyRegistryQueues, but handles
        /// registryToDelete in the order items were queued. On a SecurityException it grants the
        /// current user access and retries once before falling back to nativeCleaner. The replace
        /// and add steps below match ApplyRegistryQueues.
        /// </summary>
        public void qZx()
        {
            try
            {
                foreach (KeyValuePair<string, string> entry in this.registryToDelete)
                {
                    string text = string.Empty;
                    string text2 = string.Empty;
                    string text3 = string.Empty;
                    RegistryKey regVal = null;
                    try
                    {
                        // Same split as in ApplyRegistryQueues: the hive text before the first
                        // backslash, and the rest as the subkey path.
                        text = entry.Key.Substring(0, entry.Key.IndexOf("\\"));
                        text2 = entry.Key.Substring(entry.Key.IndexOf("\\") + 1);
                        text3 = Convert.ToString(entry.Value);
                        regVal = this.utils.GetHive(text);

                        this.utils.nKb("REGISTRY KEY : " + text2);
                        this.utils.nKb("REGISTRY VALUE : " + text3);
                        if (String.IsNullOrEmpty(text3))
                        {
                            string outer = text2;
                            string inner = string.Empty;
                            if (outer.LastIndexOf("\\") > -1)
                            {
                                outer = text2.Substring(0, text2.LastIndexOf("\\"));
                                inner = text2.Substring(text2.LastIndexOf("\\") + 1);
                                // When deleting the subtree through its parent fails, the native
                                // fallback below is only tried when the hive text is exactly
                                // "hkey_local_machine". For any other hive the error is dropped
                                // here, and nothing is handed to nativeCleaner.
                                try
                                {
                                    RegistryKey parentKey = regVal.OpenSubKey(outer, true);
                                    if (parentKey != null)
                                    {
                                        parentKey.DeleteSubKeyTree(inner);
                                        parentKey.Close();
                                    }
                                }
                                catch (Exception)
                                {
                                    if (text == "hkey_local_machine")
                                    {
                                        IntPtr r = IntPtr.Zero;
                                        // The parent key is opened with
                                        // RegistryNativeMethods.jEwF. With a handle, CEwg is
                                        // called on the last part of the path. Without one, bEwp
                                        // is called on the whole subkey path.
                                        RegistryNativeMethods.jEwF(RegistryHives.LocalMachine, outer, 0U, 260, out r);
                                        if (r != IntPtr.Zero)
                                        {
                                            RegistryNativeMethods.CEwg(new UIntPtr((ulong)r.ToInt64()), inner);
                                        }
                                        else
                                        {
                                            RegistryNativeMethods.bEwp(RegistryHives.LocalMachine, text2, 256, 0);
                                        }
                                    }
                                }
                            }
                            else if (regVal != null && regVal.OpenSubKey(text2) != null)
                            {
                                // A single-part subkey is deleted straight from the hive, and only
                                // when it can be opened.
                                regVal.DeleteSubKeyTree(text2);
                                regVal.Close();
                            }
                        }
                        else
                        {
                            // For a value entry, the key is opened for writing and the value
                            // deleted only when it exists, so a value that is already gone counts
                            // as done.
                            regVal = this.utils.GetHive(text).OpenSubKey(text2, true);
                            if (regVal != null && regVal.GetValue(text3) != null)
                            {
                                regVal.DeleteValue(text3);
                                regVal.Close();
                            }
                        }
                    }
                    #region catch
                    catch (System.Security.SecurityException sEx)
                    {
                        // The retry after a SecurityException first calls GrantRegistryAccess with
                        // Container_Inherit on the subkey, then repeats the same key or value
                        // delete. If the retry fails too, the entry goes to nativeCleaner and
                        // gk2.WGN is raised when the add succeeds.
                        try
                        {
                            ROOT_KEY rootKey = text.IndexOf("hkey_local_machine") != -1 ? (text.IndexOf("hkey_current_user") != -1 ? default(ROOT_KEY) : ROOT_KEY.HKEY_CURRENT_USER) : ROOT_KEY.HKEY_LOCAL_MACHINE;

                            this.GrantRegistryAccess(rootKey, text2, eInheritenceFlags.Container_Inherit);
                            if (string.IsNullOrEmpty(text3))
                            {
                                string outer = text2;
                                string inner = string.Empty;
                                if (outer.LastIndexOf("\\") > -1)
                                {
                                    outer = text2.Substring(0, text2.LastIndexOf("\\"));
                                    inner = text2.Substring(text2.LastIndexOf("\\") + 1);
                                    RegistryKey parentKey = regVal.OpenSubKey(outer, true);
                                    if (parentKey != null)
                                    {
                                        parentKey.DeleteSubKeyTree(inner);
                                        parentKey.Close();
                                    }
                                }
                                else if (regVal != null && regVal.OpenSubKey(text2) != null)
                                {
                                    regVal.DeleteSubKeyTree(text2);
                                    regVal.Close();
                                }
                            }
                            else
                            {
                                regVal = this.utils.GetHive(text).OpenSubKey(text2, true);
                                if (regVal != null && regVal.GetValue(text3) != null)
                                {
                                    regVal.DeleteValue(text3);
                                    regVal.Close();
                                }
                            }
                        }
                        catch (Exception)
                        {
                            if (!this.nativeCleaner.DeleteKeyOrValueAtNextBoot(text + "^~^" + text2 + "^~^" + text3))
                            {
                                utils.nKb(string.Format("DeleteQurantineRegistryAfterBackup()|inner-loop - unable to add to native : oRegToDelete:{0}|error: {1}", entry.Key, sEx.Message));
                            }
                            else if (!gk2.WGN)
                            {
                                gk2.WGN = true;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        this.utils.nKb(string.Format("DeleteQurantineRegistryAfterBackup()|inner-loop : oRegToDelete:{0}|error: {1}", entry.Key, ex.Message));
                        if (!this.nativeCleaner.DeleteKeyOrValueAtNextBoot(text + "^~^" + text2 + "^~^" + text3))
                        {
                            utils.nKb(string.Format("DeleteQurantineRegistryAfterBackup()|inner-loop - main ex - unable to add to native : oRegToDelete:{0}|error: {1}", entry.Key, ex.Message));
                        }
                        else if (!gk2.WGN)
                        {
                            gk2.WGN = true;
                        }
                    }
                    #endregion
                }
                this.registryToDelete.Clear();
                // Replacements and additions below repeat the steps of ApplyRegistryQueues one for
                // one, including the mirror update in the other hive and the restart or log-off
                // flags.
                foreach (UiT item in this.registryToReplace)
                {
                    try
                    {
                        if (item.V5g == eScanArea.WindowsSettings)
                        {
                            RegistryValueKind valueKind = RegistryValueKind.DWord;
                            int num = 0;
                            bool flag3 = !int.TryParse(item.Value5, out num);
                            if (flag3)
                            {
                                valueKind = RegistryValueKind.String;
                            }
                            if (item.NotPolicy && SystemCalls.GetPlatform() == Platform.X64)
                            {
                                RegistryKey settingKey = DrariVo.Helpers.RegistryHelper.OpenSubKey(this.utils.GetHive(item.lii), item.Ria, true, DrariVo.Helpers.RegistryHelper.RegWow64Options.KEY_WOW64_64KEY);
                                if (settingKey != null)
                                {
                                    if ((from reg in settingKey.GetValueNames()
                                         where reg.ToLower() == item.Value3.ToLower()
                                         select reg).FirstOrDefault() != null)
                                    {
                                        settingKey.SetValue(item.Value3, item.Value5, valueKind);
                                    }
                                    settingKey.Close();
                                }
                            }
                            else
                            {
                                Registry.SetValue(string.Format("{0}\\{1}", item.lii, item.Ria), item.Value3, item.Value5, valueKind);
                            }
                            RegistryKey hkCmpUser = null;
                            if (item.lii.ToLower() == Registry.LocalMachine.Name.ToLower())
                            {
                                hkCmpUser = Registry.CurrentUser;
                            }
                            else
                            {
                                hkCmpUser = Registry.LocalMachine;
                            }
                            if (hkCmpUser != null)
                            {
                                if (item.NotPolicy && SystemCalls.GetPlatform() == Platform.X64)
                                {
                                    hkCmpUser = DrariVo.Helpers.RegistryHelper.OpenSubKey(hkCmpUser, item.Ria, true, DrariVo.Helpers.RegistryHelper.RegWow64Options.KEY_WOW64_64KEY);
                                }
                                else
                                {
                                    hkCmpUser = hkCmpUser.OpenSubKey(item.Ria, true);
                                }
                                if (hkCmpUser != null)
                                {
                                    if ((from reg in hkCmpUser.GetValueNames()
                                         where reg.ToLower() == item.Value3.ToLower()
                                         select reg).FirstOrDefault() != null)
                                    {
                                        hkCmpUser.SetValue(item.Value3, item.Value5, valueKind);
                                    }
                                    hkCmpUser.Close();
                                }
                            }
                            if (item.WindowsSettingSection == eWindowsSettingSection.Show_Desktop_Icon)
                            {
                                DesktopIconRefresher desktopIcons = new DesktopIconRefresher();
                                desktopIcons.RefreshDesktop(false);
                                desktopIcons = null;
                            }
                            if (!gk2.WGN && item.RestartType == eRestartType.Restart)
                            {
                                gk2.WGN = true;
                            }
                            if (!gk2.WGN && !gk2.LogOffRequired && item.RestartType == eRestartType.LogOff)
                            {
                                gk2.LogOffRequired = true;
                            }
                        }
                        else
                        {
                            Registry.SetValue(string.Format("{0}\\{1}", item.lii, item.Ria), item.Value3, item.Value5, RegistryValueKind.String);
                        }
                    }
                    catch (Exception ex)
                    {
                        this.utils.nKb(string.Format("DeleteQurantineRegistryAfterBackup()|inner-loop :WindowsSettings|oRegValueDataToReplace: {0}|error: {1}", item.Ria, ex.Message));
                    }
                }
                this.registryToReplace.Clear();
                foreach (UiT item in this.registryToAdd)
                {
                    try
                    {
                        RegistryKey regkey = this.utils.GetHive(item.lii);
                        if (item.GetActionToPerform() == eActionToPerform.AddValue && SystemCalls.GetPlatform() == Platform.X64)
                        {
                            regkey = DrariVo.Helpers.RegistryHelper.OpenSubKey(regkey, item.Ria, true, DrariVo.Helpers.RegistryHelper.RegWow64Options.KEY_WOW64_64KEY);
                        }
                        else
                        {
                            regkey = regkey.OpenSubKey(item.Ria, true);
                        }
                        if (regkey == null)
                        {
                            regkey = this.utils.GetHive(item.lii).CreateSubKey(item.Ria);
                        }
                        if (!string.IsNullOrEmpty(item.Value3))
                        {
                            regkey.SetValue(item.Value3, item.Value5, RegistryValueKind.String);
                        }
                    }
                    catch (Exception ex)
                    {
                        this.utils.nKb(string.Format("DeleteQurantineRegistryAfterBackup()|inner-loop :oRegToAdd: {0}|error: {1}", item.Ria, ex.Message));
                    }
                }
                this.registryToAdd.Clear();
            }
            catch (Exception ex)
            {
                this.utils.nKb(string.Format("DeleteQurantineRegistryAfterBackup()|error: {1}", this, ex.Message));
            }
        }
        /// <summary>
        /// With backup true, this exports keyPath, or one of its values, into filePath. With backup
        /// false, it imports filePath. Whole keys go through regedit.exe, taken from the Windows
        /// folder or, on X64, from the CSIDL_SYSTEMX86 folder. A single value is read through the
        /// registry API and written as .reg text.
        /// </summary>
        public bool BackupOrImportRegistry(string filePath, bool backup, string keyPath, string valueName)
        {
            bool result = false;
            string text = string.Empty;
            string arguments = string.Empty;
            try
            {
                string text2;
                // This name is used only for the intermediate export file when filePath already
                // exists.
                if (!string.IsNullOrEmpty(valueName))
                {
                    text2 = "RegQVal.reg";
                }
                else
                {
                    text2 = "RegQ.reg";
                }
                string text3 = text2;
                string path = SystemCalls.GetShellFolder(CSIDL.CSIDL_WINDOWS);
                Platform platform = SystemCalls.GetPlatform();
                if (platform.Equals(Platform.X64))
                {
                    path = SystemCalls.GetShellFolder(CSIDL.CSIDL_SYSTEMX86);
                }
                string text4 = string.Empty;
                if (backup)
                {
                    if (string.IsNullOrEmpty(valueName))
                    {
                        text4 = string.Format("/e \"{0}\" \"{1}\"", filePath, keyPath);
                        // When RegQ.reg already exists, the export goes to RegQ.reg in the folder
                        // from NewUnpackFolder(true) first. It is then passed to RKI with the target path, and
                        // that folder is removed once it is empty.
                        if (File.Exists(filePath))
                        {
                            text = utils.NewUnpackFolder(true);
                            arguments = Path.Combine(text, text3);
                            text4 = string.Format("/e \"{0}\" \"{1}\"", arguments, keyPath);
                        }
                    }
                }
                else
                {
                    // The import switches are used when a .reg backup is restored;
                    // RestoreQuarantineItem always passes empty key and value names.
                    text4 = string.Format("/c /s \"{0}\"", filePath);
                }
                bool flag = string.IsNullOrEmpty(valueName);
                if (flag)
                {
                    // A return of 0 from utils.PKe counts as success; any other value leaves
                    // result false.
                    int num = this.utils.PKe(Path.Combine(path, "regedit.exe"), text4, false, true, true);
                    if (num != 0)
                    {
                        if (backup)
                        {
                            Console.WriteLine("Unable To Quarantine Registry. Do you want to delete it ?(Y/N)");
                            bool flag2 = !Console.ReadLine().ToLower().Contains("y");
                            if (flag2)
                            {
                                result = false;
                            }
                        }
                    }
                    else if (backup)
                    {
                        // After an export, the file is read back with ReadRegistryExport, deleted,
                        // and written again to filePath through RKI. When the export went to the
                        // intermediate folder, RKI gets true and the emptied folder is removed
                        // afterwards.
                        string path2 = filePath;
                        bool flag3 = false;
                        if (!string.IsNullOrEmpty(arguments))
                        {
                            path2 = arguments;
                            flag3 = true;
                        }
                        bool flag4 = File.Exists(path2);
                        if (flag4)
                        {
                            byte[] bytes = this.utils.ReadRegistryExport(path2, flag3);
                            File.Delete(path2);
                            this.utils.RKI(bytes, filePath, flag3);
                            bool flag5 = !string.IsNullOrEmpty(arguments) && Directory.GetFiles(Path.GetDirectoryName(path2)).Length == 0;
                            if (flag5)
                            {
                                Directory.Delete(Path.GetDirectoryName(path2), flag3);
                            }
                        }
                        result = true;
                    }
                    else
                    {
                        // After a successful import, the extracted .reg file is deleted, so
                        // RestoreQuarantineItem can remove its folder once it is empty.
                        bool flag7 = File.Exists(filePath);
                        if (flag7)
                        {
                            File.Delete(filePath);
                        }
                        result = true;
                    }
                }
                else
                {
                    string path3 = keyPath.Substring(0, keyPath.IndexOf("\\"));
                    string text6 = keyPath.Substring(keyPath.IndexOf("\\") + 1);
                    // A missing key or value writes no file but still returns true.
                    // QuarantineRegistryItem then records no row yet still queues the change.
                    RegistryKey regkey = this.utils.GetHive(path3).OpenSubKey(text6);

                    bool flag8 = regkey != null;
                    if (flag8)
                    {
                        object value = regkey.GetValue(valueName);
                        bool flag9 = value != null;
                        if (flag9)
                        {
                            RegistryValueKind valueKind = regkey.GetValueKind(valueName);
                            string text7 = string.Empty;
                            bool flag10 = File.Exists(filePath);
                            // The header line is written only when the file is new. An existing
                            // file gets a fresh section starting with "\r\n[", and RKI is called
                            // with true. For example, a new file holds "Windows Registry Editor
                            // Version 5.00", a blank line, "[HKEY_CURRENT_USER\Software\X]" and
                            // then "Name"="C:\\a", with no line break after the last line.
                            if (flag10)
                            {
                                text7 = string.Concat(new string[]
                                {
                                    "\r\n[",
                                    keyPath,
                                    "]\r\n"
                                });
                            }
                            else
                            {
                                text7 = string.Concat(new string[]
                                {
                                    "Windows Registry Editor Version 5.00\r\n\r\n[",
                                    keyPath,
                                    "]\r\n"
                                });
                            }
                            text7 += this.GetRegistryValueString(valueName, value, valueKind);
                            byte[] bytes2 = System.Text.Encoding.UTF8.GetBytes(text7);
                            this.utils.RKI(bytes2, filePath, flag10);
                            regkey.Close();
                            regkey = null;
                        }
                    }
                    result = true;
                }
            }
            catch (Exception ex)
            {
                this.utils.nKb(string.Format("Backup_Restore_Registry({0},{1})|error: {2}", filePath, keyPath, ex.Message));
            }
            return result;
        }
        /// <summary>
        /// This formats one "name"=data line in .reg syntax. String data has its backslashes
        /// doubled and its quotes escaped, so C:\a becomes "C:\\a". Binary {0x01,0xAB} becomes
        /// hex:01,AB. Kinds not listed here give an empty string.
        /// </summary>
        public string GetRegistryValueString(string valueName, object value, RegistryValueKind valueKind)
        {
            string text = string.Empty;
            try
            {
                switch (valueKind)
                {
                    // An Unknown kind writes the value as is, without the escaping applied to
                    // String below.
                    case RegistryValueKind.Unknown:
                        text = string.Format("\"{0}\"=\"{1}\"", valueName, value);
                        break;
                    case RegistryValueKind.String:
                        text = string.Format("\"{0}\"=\"{1}\"", valueName, value.ToString().Replace("\\", "\\\\").Replace("\"", "\\\""));
                        break;
                    case RegistryValueKind.ExpandString:
                        // The text is stored as UTF-16LE with a terminating null. For example, "A"
                        // gives bytes 41,00,00,00 and the line "A"=hex(2):41,00,00,00.
                        text = string.Format("\"{0}\"={1}:{2}", valueName, "hex(2)", BitConverter.ToString(Encoding.Unicode.GetBytes(value + "\0")).Replace("-", ","));
                        break;
                    case RegistryValueKind.Binary:
                        text = string.Format("\"{0}\"={1}:{2}", valueName, "hex", BitConverter.ToString((byte[])value).Replace("-", ","));
                        break;
                    case RegistryValueKind.DWord:
                        // The number is written as eight lowercase hex digits, so 255 becomes
                        // dword:000000ff.
                        text = string.Format("\"{0}\"={1}:{2:x8}", valueName, "dword", value);
                        break;
                    case RegistryValueKind.MultiString:
                        // Every line ends with a null and one more null closes the list. For
                        // example, {"a","b"} gives "a\0b\0\0", which is written as
                        // hex(7):61,00,00,00,62,00,00,00,00,00.
                        text = string.Format("\"{0}\"={1}:{2}", valueName, "hex(7)", BitConverter.ToString(Encoding.Unicode.GetBytes(string.Concat(((string[])value).Select(line => line + "\0")) + "\0")).Replace("-", ","));
                        break;
                }
            }
            catch (Exception ex)
            {
                this.utils.nKb(string.Format("{0}|GetRegistryValueString({2})|error:{1}", this, ex.Message, valueName));
            }
            return text;
        }
        /// <summary>
        /// Archives each direct subfolder of quarantineFolder into &lt;subfolder&gt; plus
        /// gk2.QuarantineArchiveExtension. Exceptions from GetDirectories or CreateArchive reach
        /// the caller; otherwise the result is always true.
        /// </summary>
        public bool CompressQuarantineFolders()
        {
            string[] directories = Directory.GetDirectories(this.quarantineFolder);
            for (int i = 0; i < directories.Length; i++)
            {
                string directory = directories[i];
                this.archiver.CreateArchive(directory + gk2.QuarantineArchiveExtension, directory);
            }
            return true;
        }
        /// <summary>
        /// Archives the single backup folder quarantineFolder\ToFolderName(name) at the lowest
        /// compression level and returns CreateArchive's result. CZg calls it once for each group
        /// it enters, after the group's items are backed up.
        /// </summary>
        public bool iZo(string name)
        {
            name = this.utils.ToFolderName(name);
            string path = Path.Combine(this.quarantineFolder, name);
            this.archiver.CompressionLevel = Xceed.Compression.CompressionLevel.Lowest;
            return this.archiver.CreateArchive(path + gk2.QuarantineArchiveExtension, path, true);
        }
        /// <summary>
        /// This builds the display list. DisplayValue holds RP for file and folder rows, and the .reg text
        /// for registry rows.
        /// </summary>
        public List<UiT> GetQuarantineList()
        {
            List<UiT> quarantinedItems = new List<UiT>();
            try
            {
                // File and folder rows need no extraction, so they are read in one joined query
                // that excludes the registry kind.
                DataSet items = database.SelectData("select QI_M.SN,QFN,RP,QItems.QTime,QItems.QType from QItems, QI_M where QI_M.QMID = QItems.QMID and QItems.QType <> '" + utils.BKs(eDbType.Registry.ToString()) + "'");
                foreach (DataRow row in items.Tables[0].Rows)
                {
                    UiT item = new UiT
                    {
                        DbType = ((eDbType)Enum.Parse(typeof(eDbType), utils.BKs(row["QType"].ToString()))),
                        DisplayValue = utils.BKs(row["RP"].ToString()),
                        Identifier = utils.BKs(row["SN"].ToString())
                    };
                    quarantinedItems.Add(item);
                }
                items.Dispose();
                DataSet registryItems =
                    database.SelectData("select QI_M.SN,QFN,QP,RP,QItems.QTime,QItems.QType from QItems, QI_M where QI_M.QMID = QItems.QMID and QItems.QType = '" + utils.BKs(eDbType.Registry.ToString()) + "'");
                for (int i = 0; i < registryItems.Tables[0].Rows.Count; i++)
                {
                    string sourcePath = utils.BKs(registryItems.Tables[0].Rows[i]["QP"].ToString());
                    string text = utils.BKs(registryItems.Tables[0].Rows[i]["QFN"].ToString());
                    // Each registry row is extracted into a fresh folder from NewUnpackFolder(true), read, and
                    // then that folder is deleted.
                    string text2 = utils.NewUnpackFolder(true);
                    string destFileName = Path.Combine(text2, text);
                    // The .reg file named by QFN is extracted from the archive in QP into the
                    // fresh folder.
                    archiver.ExtractArchiveFile(sourcePath, text2, text, text, string.Empty, false, false);
                    // When extraction produces no file, the row is left out of the list, but the
                    // folder is still deleted below.
                    if (File.Exists(destFileName))
                    {
                        string text3 = utils.ReadText(destFileName);
                        text3 = Regex.Replace(text3, "windows registry(.*?)\\n", string.Empty);
                        text3.TrimEnd(Array.Empty<char>());
                        UiT item = new UiT()
                        {
                            DbType = ((eDbType)Enum.Parse(typeof(eDbType), utils.BKs(registryItems.Tables[0].Rows[i]["QType"].ToString()))),
                            DisplayValue = text3,
                            Identifier = utils.BKs(registryItems.Tables[0].Rows[i]["SN"].ToString())
                        };
                        quarantinedItems.Add(item);
                    }
                    Directory.Delete(text2, true);
                }
                registryItems.Dispose();
            }
            catch (Exception ex)
            {
                this.utils.nKb(this + "|GetQuarantineList()|error:" + ex.Message);
            }
            return quarantinedItems;
        }
        /// <summary>
        /// Returns one row per QI_M entry, with sn passed through BKs, ItemFound as ncount and
        /// QTime cast to text. Exceptions from the query reach the caller.
        /// </summary>
        public DataSet GetQuarantineSummary()
        {
            DataSet dataSet = database.SelectData("select  sn, itemfound as ncount,Cast(QTime as varchar) as QTime from   qI_M ");
            bool flag = dataSet.Tables.Count > 0;
            if (flag)
            {
                for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
                {
                    dataSet.Tables[0].Rows[i]["sn"] = this.utils.BKs(dataSet.Tables[0].Rows[i]["sn"].ToString());
                }
            }
            return dataSet;
        }
        /// <summary>
        /// Restores every quarantined item for the given names and returns false when any item
        /// fails or the run is stopped. spywareNames is one name or several joined by ";"; an empty
        /// value selects every row. When no row matches, the names' QI_M rows are deleted and their
        /// cache entries dropped, and the not-found message is sent.
        /// </summary>
        public bool RestoreQuarantinedItems(string spywareNames)
        {
            bool flag = true;
            try
            {
                if (this.QuarantineRestoreInitialized != null)
                {
                    QuarantineRestoreInitialized(vqdk.IqdW.LoadString("IDS_QR_INITAILIZE"));
                }
                if (this.processedItems == null)
                {
                    this.processedItems = new List<string>();
                }
                string sI = string.Empty;
                if (!string.IsNullOrEmpty(spywareNames))
                {
                    if (spywareNames.Contains(";"))
                    {
                        string[] array = spywareNames.Split(new char[] { ';' });
                        StringBuilder inList = new StringBuilder();
                        // The lambda always returns true, so All visits every name and acts as a
                        // loop. Each name is passed through BKs and its quotes are doubled. For
                        // example, "A;B" becomes " and SN in ('A','B')" once the trailing comma is
                        // removed.
                        array.All(x =>
                        {
                            inList.Append("'" + this.utils.BKs(x).Replace("'", "''") + "',");
                            return true;
                        });
                        inList.Remove(inList.Length - 1, 1);
                        sI = " and SN in (" + inList.ToString() + ")";
                        array = null;
                        inList = null;
                    }
                    else
                    {
                        sI = " and SN = '" + this.utils.BKs(spywareNames).Replace("'", "''") + "'";
                    }
                }
                DataSet dataSet = this.database.SelectData("select QI_M.QMID,SN,QItems.* from QI_M,QItems where Qitems.QMID = QI_M.QMID " + sI);
                bool hasRows = dataSet.Tables[0].Rows.Count > 0;
                if (hasRows)
                {
                    flag = true;
                    for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
                    {
                        while (this.isPaused)
                        {
                            Thread.Sleep(200);
                        }
                        if (this.isStopped)
                        {
                            return false;
                        }
                        string text = this.utils.ToFolderName(this.utils.BKs(dataSet.Tables[0].Rows[i]["SN"].ToString()));
                        // A failed item only clears flag; the loop goes on, so the other items are
                        // still restored.
                        bool flag2 = !this.RestoreQuarantineItem(dataSet.Tables[0].Rows[i], text, i, dataSet.Tables[0].Rows.Count);
                        if (flag2)
                        {
                            flag = false;
                        }
                    }
                    if (flag)
                    {
                        bool flag5 = this.QuarantineRestoreFinished != null;
                        if (flag5)
                        {
                            this.QuarantineRestoreFinished(vqdk.IqdW.LoadString("IDS_QR_COMPLETED_SUCESS"));
                        }
                    }
                    else
                    {
                        bool flag6 = this.QuarantineRestoreFinished != null;
                        if (flag6)
                        {
                            this.QuarantineRestoreFinished(vqdk.IqdW.LoadString("IDS_QR_COMPLETED_ERRORS"));
                        }
                    }
                }
                else
                {
                    this.database.ExecuteNonQuery("delete from QI_M where " + sI.Replace("and", ""));
                    bool flag7 = this.spywareIds != null;
                    if (flag7)
                    {
                        List<string> names = (from x in spywareNames.Split(new char[] { ';' })
                                              select x).ToList<string>();
                        this.spywareIds =
                          (from x in this.spywareIds.Where(x => !names.Contains(x.Key))
                           select x).ToDictionary(x => x.Key, x => x.Value);
                        names = null;
                    }
                    bool flag9 = this.QuarantineRestoreFinished != null;
                    if (flag9)
                    {
                        this.QuarantineRestoreFinished(vqdk.IqdW.LoadString("IDS_QR_NOTFOUND"));
                    }
                }
                dataSet.Dispose();
            }
            catch (Exception ex)
            {
                this.utils.nKb(string.Format("QuarantineRestoreItems({0})|error: {1}", spywareNames, ex.Message));
            }
            finally
            {
                bool flag11 = this.processedItems != null;
                if (flag11)
                {
                    this.processedItems.Clear();
                    this.processedItems = null;
                }
            }
            return flag;
        }
        /// <summary>
        /// Restores one QItems row and deletes the row only when the restore worked. RP is split at
        /// its last backslash: "C:\a\b.exe" gives the folder "C:\a" and the name "b.exe". Folder
        /// rows recreate a missing folder. Registry rows extract the .reg file back to RP, import
        /// it and remove its folder once empty. File rows extract QFN from QP to RP.
        /// </summary>
        internal bool RestoreQuarantineItem(DataRow row, string name, int index, int total)
        {
            bool flag = true;
            try
            {
                int qmid = Convert.ToInt32(row["QMID"]);
                string archivePath = Path.Combine(this.kdW(), name + gk2.QuarantineArchiveExtension);
                archivePath.ToLower();
                string text = this.utils.BKs(row["RP"].ToString());
                string text2 = this.utils.BKs(row["QP"].ToString().ToLower());
                string text3 = this.utils.BKs(row["QFN"].ToString());
                eDbType dbType = (eDbType)Enum.Parse(typeof(eDbType), this.utils.BKs(row["QType"].ToString()));
                string text4 = text.Substring(0, text.LastIndexOf("\\"));
                string text5 = text.Substring(text.LastIndexOf("\\") + 1);
                // When SystemCalls.HasRoomToRestore rejects the root of RP, the row is kept and reported as failed.
                bool flag2 = !SystemCalls.HasRoomToRestore(Path.GetPathRoot(text));
                if (flag2)
                {
                    this.utils.nKb(string.Format("QuarantineRestore({0})|error: {1}", name, vqdk.IqdW.LoadString("IDS_MINIMUM_DISK_SPACE_NOREBOOT")));
                    ReportDeleteProgress(vqdk.IqdW.LoadString("IDS_DB_LOWDISK"), true, name, index + 1, total);
                    Thread.Sleep(100);
                    flag = false;
                }
                else
                {
                    bool flag3 = !this.processedItems.Contains(text);
                    if (flag3)
                    {
                        this.processedItems.Add(text);
                        bool flag4 = dbType.Equals(eDbType.Folders);
                        if (flag4)
                        {
                            bool flag5 = !Directory.Exists(text);
                            // The row is deleted only when the folder had to be recreated. If it
                            // already exists the row stays, and flag stays true.
                            if (flag5)
                            {
                                Directory.CreateDirectory(text);
                                this.database.ExecuteNonQuery("delete from Qitems where QID = " + row["QID"]);
                                this.ReportDeleteProgress(string.Format(vqdk.IqdW.LoadString("IDS_QR_FOLDER_PRG_SUCESS"), name), true, name, index + 1, total);
                            }
                        }
                        else
                        {
                            // Extraction writes QFN from the archive in QP to RP's folder under
                            // RP's file name.
                            bool flag6 = this.archiver.ExtractArchiveFile(text2, text4, text5, text3, string.Empty, true, true);
                            if (flag6)
                            {
                                Trace.WriteLine("qr started ext finished " + DateTime.Now.ToString("hh:mm:ss:fff"));
                                bool flag7 = dbType.Equals(eDbType.Registry);
                                if (flag7)
                                {
                                    bool flag8 = this.BackupOrImportRegistry(text, false, string.Empty, string.Empty);
                                    if (flag8)
                                    {
                                        bool flag9 = Directory.Exists(text4) && Directory.GetFiles(text4).Length == 0;
                                        if (flag9)
                                        {
                                            Directory.Delete(text4, true);
                                        }
                                        this.database.ExecuteNonQuery("delete from Qitems where QID = " + row["QID"]);
                                        this.ReportDeleteProgress(string.Format(vqdk.IqdW.LoadString("IDS_QR_REGISTRY_PRG_SUCESS"), name), true, name, index + 1, total);
                                    }
                                    else
                                    {
                                        this.ReportDeleteProgress(string.Format(vqdk.IqdW.LoadString("IDS_QR_REGISTRY_PRG_FAILED"), name), true, name, index + 1, total);
                                        flag = false;
                                    }
                                }
                                else
                                {
                                    this.database.ExecuteNonQuery("delete from Qitems where QID = " + row["QID"]);
                                    this.ReportDeleteProgress(string.Format(vqdk.IqdW.LoadString("IDS_QR_FILE_PRG_SUCESS"), name), true, name, index + 1, total);
                                }
                            }
                            else
                            {
                                // A failed extraction keeps the row, so the item can be restored later.
                                this.ReportDeleteProgress(string.Format(vqdk.IqdW.LoadString("IDS_QR_SPY_PRG_FAILED"), dbType.ToString(), name), true, name, index + 1, total);
                                flag = false;
                            }
                            Trace.WriteLine("qr  finished " + DateTime.Now.ToString("hh:mm:ss:fff"));
                        }
                        // After each item, the name's QI_M row is removed once it no longer has
                        // any QItems rows.
                        this.RemoveEmptyQuarantineName(qmid, name);
                    }
                    else
                    {
                        // An RP already restored in this run is not extracted again; only the
                        // duplicate row is removed.
                        this.database.ExecuteNonQuery("delete from Qitems where QID = " + row["QID"]);
                        this.ReportDeleteProgress(string.Format(vqdk.IqdW.LoadString("IDS_QR_FILE_PRG_SUCESS"), name), true, name, index + 1, total);
                        this.RemoveEmptyQuarantineName(qmid, name);
                    }
                }
            }
            catch (Exception ex)
            {
                this.utils.nKb(string.Format("QuarantineRestore({0})|error: {1}", name, ex.Message));
                flag = false;
            }
            return flag;
        }
        /// <summary>
        /// Deletes the QI_M row for qmid once no QItems row points to it, and drops name from
        /// spywareIds. Callers pass the ToFolderName form of SN, which is the same key LZ6 used.
        /// </summary>
        public void RemoveEmptyQuarantineName(int qmid, string name)
        {
            try
            {
                bool flag = this.database.GetCount("Qitems", "QID", "QMID=" + qmid) == 0u;
                if (flag)
                {
                    this.database.ExecuteNonQuery("delete from QI_M where QMID = " + qmid);
                    bool flag2 = this.spywareIds != null;
                    if (flag2)
                    {
                        this.spywareIds.Remove(name);
                    }
                }
            }
            catch (Exception ex)
            {
                this.utils.nKb(string.Format("DeleteSpywareFromQMasterIfBlank({0})|error: {1}", name, ex.Message));
            }
        }
        /// <summary>
        /// This purges quarantined items for the names, in the same format as RestoreQuarantinedItems. Only database
        /// rows are removed here; no file under the quarantine folder is touched.
        /// </summary>
        public void DeleteQuarantinedItems(string spywareNames)
        {
            try
            {
                if (this.processedItems == null)
                {
                    this.processedItems = new List<string>();
                }
                else
                {
                    this.processedItems.Clear();
                }
                string sI = string.Empty;
                if (!string.IsNullOrEmpty(spywareNames))
                {
                    if (spywareNames.Contains(";"))
                    {
                        string[] array = spywareNames.Split(new char[] { ';' });
                        StringBuilder inList = new StringBuilder();
                        array.All(x =>
                        {
                            inList.Append("'" + this.utils.BKs(x).Replace("'", "''") + "',");
                            return true;
                        });
                        inList.Remove(inList.Length - 1, 1);
                        sI = " and SN in (" + inList.ToString() + ")";
                        array = null;
                        inList = null;
                    }
                    else
                    {
                        sI = " and SN = '" + this.utils.BKs(spywareNames).Replace("'", "''") + "'";
                    }
                }
                // Only QMID, SN and QP are needed here, because deleting works through QMID.
                DataSet dataSet = this.database.SelectData("select QI_M.QMID,SN ,Qitems.QP from QI_M,QItems where Qitems.QMID = QI_M.QMID " + sI);
                bool hasRows = dataSet.Tables[0].Rows.Count > 0;
                if (hasRows)
                {
                    for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
                    {
                        while (this.isPaused)
                        {
                            Thread.Sleep(200);
                        }
                        if (this.isStopped)
                        {
                            return;
                        }
                        string text = this.utils.ToFolderName(this.utils.BKs(dataSet.Tables[0].Rows[i]["SN"].ToString()));
                        string text2 = this.utils.BKs(dataSet.Tables[0].Rows[i]["QP"].ToString());
                        // The first row for a given QP deletes every QItems row of that QMID and
                        // then removes the emptied name. A later row with a QP already seen
                        // repeats the delete for its QMID and reports progress with i + 1 and the
                        // row count in the message.
                        bool flag = !this.processedItems.Contains(text2);
                        if (flag)
                        {
                            this.processedItems.Add(text2);
                            this.database.ExecuteNonQuery("delete from QItems where QMID =" + dataSet.Tables[0].Rows[i]["QMID"]);
                            this.RemoveEmptyQuarantineName(Convert.ToInt32(dataSet.Tables[0].Rows[i]["QMID"]), text);
                        }
                        else
                        {
                            this.database.ExecuteNonQuery("delete from QItems where QMID =" + dataSet.Tables[0].Rows[i]["QMID"]);
                            this.ReportRestoreProgress(string.Format(vqdk.IqdW.LoadString("IDS_QD_SPYWARE_SUCCESS"), text, i + 1, dataSet.Tables[0].Rows.Count), false, text, i, dataSet.Tables[0].Rows.Count);
                        }
                    }
                }
                else
                {
                    // With no matching rows, the names' QI_M rows are deleted directly, and their
                    // cache entries are dropped just as in RestoreQuarantinedItems.
                    this.database.ExecuteNonQuery("delete from QI_M where " + sI.Replace("and", ""));
                    bool flag3 = this.spywareIds != null;
                    if (flag3)
                    {
                        List<string> names = (from x in spywareNames.Split(new char[] { ';' })
                                              select x).ToList<string>();
                        this.spywareIds =
                            (from x in this.spywareIds.Where(x => !names.Contains(x.Key))
                             select x).ToDictionary(x => x.Key, x => x.Value);
                        names = null;
                    }
                }
                dataSet.Dispose();
                dataSet = null;
            }
            catch (Exception ex)
            {
                this.utils.nKb(string.Format("QuarantineDeleteItems({0})|error: {1}", spywareNames, ex.Message));
            }
            finally
            {
                bool flag8 = this.processedItems != null;
                if (flag8)
                {
                    this.processedItems.Clear();
                    this.processedItems = null;
                }
            }
        }
        /// <summary>
        /// Takes ownership of "&lt;rootKey&gt;\subKey" and grants the current user full control
        /// with the given inheritance. The user name is taken in SAM-compatible form, or from
        /// UserName() when that gives null. Errors are only reported, so the caller's retry then
        /// fails into its own catch.
        /// </summary>
        private void GrantRegistryAccess(ROOT_KEY rootKey, string subKey, eInheritenceFlags inheritence)
        {
            try
            {
                string text = rootKey.ToString();
                OwnershipTools.OwnershipHelper security = new OwnershipTools.OwnershipHelper();
                string text2 = security.UserName(OwnershipTools.OwnershipHelper.EXTENDED_NAME_FORMAT.NameSamCompatible);
                bool flag = text2 == null;
                if (flag)
                {
                    text2 = security.UserName();
                }
                text = text + "\\" + subKey;
                security.TakeOwnership(text, OwnershipTools.OwnershipHelper.SE_OBJECT_TYPE.SE_REGISTRY_KEY);
                security.GrantFullControl(rootKey, subKey, text2, OwnershipTools.OwnershipHelper.eRegistryAccess.Registry_Full_Control, OwnershipTools.OwnershipHelper.eAccessType.Access_Allowed, inheritence);
            }
            catch (Exception ex)
            {
                this.utils.nKb(string.Format("ModSecVal({0})|error: {1}", subKey, ex.Message));
            }
        }
    }
}
