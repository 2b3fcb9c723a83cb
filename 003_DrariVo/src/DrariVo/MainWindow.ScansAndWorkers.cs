/*
 * Runs the window's scan and clean jobs for malware, registry issues, temporary files, the recycle
 * bin, startup items, installed programs and identity checks. Most jobs follow one pattern: a
 * button handler or scan method checks a per-day count from QP1b, resets shared AppGlobals
 * counters and flags, updates the UI through InvokeOnUi, then starts a BackgroundWorker whose
 * DoWork reads fields the starter set, such as sPJX for the selected cleaner types. Completion
 * handlers stop the FP1c timer, store the elapsed seconds in yP1Q, raise QP1b's scan count, call
 * AccessPrivilege(true, false) and post a UI action. State passed between these steps lives in
 * fields such as MPJk, pPJh, EPJl, XPJo and TPJc, and in the result pages hPOd, SPOL and jPOD.
 * Most methods catch their own exceptions and log them through IP12, so a failure ends that step
 * without reaching the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;

namespace DrariVo
{
	public partial class MainWindow : Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
	{
        /// <summary>
        /// Starts removing the malware that was found. With isConfirmMessageBoxShow true, the user
        /// must answer Yes first. With false, the clean is silent: AccessPrivilege(false, true)
        /// runs and the worker receives true as its argument. If MalwareFoundCount is zero, nothing
        /// is cleaned and only QP1b's malware scan count is raised.
        /// </summary>
        public void CleanMalwares(bool isConfirmMessageBoxShow = true)
        {
            try
            {
                // The cleaned count is zeroed before any check, so a call that ends early, on a No
                // answer or with nothing found, still leaves it at zero.
                AppGlobals.CleanedMalwareCount = 0L;
                EPOf = new BackgroundWorker();
                if (!EPOf.IsBusy)
                {
                    if (AppGlobals.MalwareFoundCount > 0L)
                    {
                        if (isConfirmMessageBoxShow)
                        {
                            PrepareMessageBox();
                            MessageBoxResult confirmResult = CustomMessageBox.Show(this, DrariVo.Language.LoadString("IDS_MSG_DeleteFile_All"), AppInfo.AppName,
                                System.Windows.MessageBoxButton.YesNo, CustomMessageBox.MessageBoxImage.Question, false);
                            // Answering No returns before any UI or worker change, so the result
                            // page keeps its buttons as they were.
                            if (confirmResult == MessageBoxResult.No)
                            {
                                return;
                            }
                        }
                        // The silent flag is the inverse of the confirm flag: a caller that skips
                        // the dialog gets the unattended path.
                        bool isSilentClean = !isConfirmMessageBoxShow;
                        if (isSilentClean)
                        {
                            AccessPrivilege(false, true);
                        }
                        InvokeOnUi(new Action(MalwareCleanStartAction));
                        // The result page may not exist yet. When it does, cleaning is disabled,
                        // progress is shown, rescan is disabled and the stop button is hidden, so
                        // those controls can't start another run during this clean.
                        if (hPOd != null)
                        {
                            hPOd.MalCleanBtn.IsEnabled = false;
                            hPOd.ShowProgress(true);
                            hPOd.EnableRescan(false);
                            hPOd.MalStopScanBtn.Visibility = System.Windows.Visibility.Collapsed;
                        }
                        EPOf.WorkerReportsProgress = true;
                        // Each handler is removed before it is added, which keeps exactly one
                        // subscription per event, so each handler fires once per run even if this
                        // worker object were reused.
                        EPOf.DoWork -= CleanMalware_DoWork;
                        EPOf.RunWorkerCompleted -= CleanMalware_RunWorkerCompleted;
                        EPOf.DoWork += CleanMalware_DoWork;
                        EPOf.RunWorkerCompleted += CleanMalware_RunWorkerCompleted;
                        // isSilentClean reaches CleanMalware_DoWork as DoWorkEventArgs.Argument.
                        EPOf.RunWorkerAsync(isSilentClean);
                    }
                    else
                    {
                        // With no malware to clean, the call still counts as a malware scan, for
                        // example raising a stored count of 2 to 3.
                        QP1b.SetMalwareScanCount(QP1b.GetMalwareScanCount() + 1);
                    }
                }
            }
            catch (Exception ex)
            {
                IP12.Write("CleanMalwares()", ex.Message);
            }
        }

        /// <summary>
        /// Restarts the malware scan from the result page after clearing every trace of the
        /// previous run's results.
        /// </summary>
        private void MalRescanBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The page is created on first use, so the reset below always has controls to
                // clear.
                if (hPOd == null)
                {
                    hPOd = new MalwareResultPage();
                }
                // RescanCount rises and ApplyPendingSettings runs before StartMalwareScan, so
                // whatever the settings step changes is in place for the new run.
                AppGlobals.RescanCount = AppGlobals.RescanCount + 1;
                ApplyPendingSettings(false, false);
                hPOd.txtNoItemfound.Visibility = System.Windows.Visibility.Collapsed;
                // Old results are emptied in three places before the page is shown again: the oPJi
                // list, the entries text and the list's ItemsSource binding. This keeps items from
                // the previous scan off screen during the new one.
                oPJi.Clear();
                hPOd.txtMalEntries.Text = "";
                hPOd.MalwareResultListView.ItemsSource = null;
                TbMalwareProtection.Content = (hPOd);
                // The cancel flag is cleared so that a cancel left over from an earlier run is not
                // seen by this one.
                AppGlobals.IsScanCancelled = false;
                // oPOk is only deactivated when it exists; a null field is left alone.
                if (oPOk != null)
                {
                    oPOk.SetActive(false);
                }
                StartMalwareScan(true);
            }
            catch (Exception ex)
            {
                IP12.Write("MalRescanBtn_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Cleans the registry issues that were found, unless the trial is over or the server must
        /// first be told about a free clean. Trace: a free-clean flag of "0" with
        /// IsServerInformedForFreeCleaning 0 calls InformServerForFreeCleaning(true) and does not
        /// clean. Flag "0" with the config value 1 cleans. Flag "1" always cleans.
        /// </summary>
        private void RCPCleanBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!AppGlobals.License.IsTrialExpired())
                {
                    if (AppInfo.RequiresServerInform)
                    {
                        bool informServer;
                        // GetFreeCleanFlag is compared as a string, so only the exact text "1"
                        // skips the server step.
                        if (ServerSettings.GetFreeCleanFlag() != "1")
                        {
                            informServer = !(AppGlobals.Config.IsServerInformedForFreeCleaning == 1);
                        }
                        else
                        {
                            informServer = false;
                        }
                        if (informServer)
                        {
                            InformServerForFreeCleaning(true);
                        }
                        else
                        {
                            // Same clean path as the branch without server reporting: the page is
                            // created if missing, and cleaning starts only when RegistryIssueCount
                            // is above zero. A count of 0 does nothing and gives no message.
                            if (SPOL == null)
                            {
                                SPOL = new RegistryPage();
                            }
                            if (ScanLimits.RegistryIssueCount > 0L)
                            {
                                // Results are reset before StartRCPClean so the page shows only
                                // what this clean produces.
                                SPOL.ResetResults();
                                StartRCPClean(true, false);
                            }
                        }
                    }
                    else
                    {
                        if (SPOL == null)
                        {
                            SPOL = new RegistryPage();
                        }
                        if (ScanLimits.RegistryIssueCount > 0L)
                        {
                            SPOL.ResetResults();
                            StartRCPClean(true, false);
                        }
                    }
                }
                else
                {
                    // An expired trial shows the nag instead; no server call and no clean happen.
                    ShowTrialNag(eTrialNag.FreeTrialOver);
                }
            }
            catch (Exception ex)
            {
                IP12.Write("RCPRescanBtn_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Restarts the registry scan. It resets the page's buttons and results on the UI thread,
        /// then runs the scan itself on a new BackgroundWorker.
        /// </summary>
        private void RCPRescanBtn_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker BgScanRCP;
            try
            {
                if (SPOL == null)
                {
                    SPOL = new RegistryPage();
                }
                AppGlobals.RescanCount = AppGlobals.RescanCount + 1;
                ApplyPendingSettings(false, false);
                // yPJZ is set before the worker starts, so it already holds true when StartRCPScan
                // runs on the worker thread.
                yPJZ = true;
                SPOL.txtNoItemfound.Visibility = System.Windows.Visibility.Collapsed;
                // During the scan, Stop is visible, Rescan is hidden and Clean is disabled; this
                // method does not restore them.
                SPOL.RCPStopBtn.Visibility = System.Windows.Visibility.Visible;
                SPOL.RCPRescanBtn.Visibility = System.Windows.Visibility.Collapsed;
                SPOL.RCPCleanBtn.IsEnabled = false;

                // The results text, the tab's Tag and the list binding are cleared, and the cancel
                // flag is reset, before the page becomes the tab content again.
                SPOL.txtInvalidRegEntries.Inlines.Clear();
                TbInvalidRegistry.Tag = null;
                AppGlobals.IsScanCancelled = false;
                SPOL.RCPResultListView.ItemsSource = null;
                TbInvalidRegistry.Content = (SPOL);

                // Only DoWork is attached to this worker; no RunWorkerCompleted handler is
                // subscribed here.
                BgScanRCP = new BackgroundWorker();
                BgScanRCP.DoWork -= new DoWorkEventHandler(BgScanRCP_DoWork);
                BgScanRCP.DoWork += new DoWorkEventHandler(BgScanRCP_DoWork);
                BgScanRCP.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                IP12.Write("RCPRescanBtn_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Runs on the worker thread. It resets SPOL's results and then calls StartRCPScan there,
        /// off the UI thread. A null SPOL skips both calls.
        /// </summary>
        private void BgScanRCP_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (SPOL != null)
                {
                    SPOL.ResetResults();
                    StartRCPScan();
                }
            }
            catch (Exception ex)
            {
                IP12.Write("BgScanRCP_DoWork()", ex.Message);
            }
        }

        /// <summary>
        /// Completion handler for the recycle-bin load started elsewhere. It posts FillRecyleAction
        /// only while jPOD exists.
        /// </summary>
        private void bgRecycleBin_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (jPOD != null)
                {
                    InvokeOnUi(new Action(FillRecyleAction));
                }
            }
            catch (Exception ex)
            {
                IP12.Write("bgRecycleBin_RunWorkerCompleted()", ex.Message);
            }
        }

        /// <summary>
        /// Loads recycle-bin items with false. The scan worker bgwRBScan_DoWork passes true to the
        /// same LoadItems method.
        /// </summary>
        private void bgRecycleBin_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (jPOD != null)
                {
                    jPOD.LoadItems(false);
                }
            }
            catch (Exception ex)
            {
                IP12.Write("bgRecycleBin_DoWork()", ex.Message);
            }
        }

        /// <summary>
        /// Posts FillDownloadAction once the worker finishes, but only if the HPOS page exists.
        /// </summary>
        private void bgOldDownload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (HPOS != null)
                {
                    InvokeOnUi(new Action(FillDownloadAction));
                }
            }
            catch (Exception ex)
            {
                IP12.Write("bgOldDownload_RunWorkerCompleted()", ex.Message);
            }
        }

        private void bgOldDownload_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        /// <summary>
        /// Posts FillTbStartupAction to fill the startup tab after its worker ends, provided xPOX
        /// exists.
        /// </summary>
        public void bgTbStartup_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (xPOX != null)
                {
                    InvokeOnUi(new Action(this.FillTbStartupAction));
                }
            }
            catch (Exception ex)
            {
                IP12.Write("bgTbStartup_RunWorkerCompleted()",
                   ex.Message);
            }
        }

        /// <summary>
        /// On the worker thread, the grid content is refreshed first, then InfoButtonClick runs on
        /// the xPOX page.
        /// </summary>
        public void bgTbStartup_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (xPOX != null)
                {
                    xPOX.UpdateGridContent();
                    xPOX.InfoButtonClick();
                }
            }
            catch (Exception ex)
            {
                IP12.Write("bgTbStartup_DoWork()", ex.Message);
            }
        }

        /// <summary>
        /// Posts FillUninstallAction after the program list worker ends, provided HPO6 exists.
        /// </summary>
        public void bgUninstall_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (HPO6 != null)
                {
                    InvokeOnUi(new Action(FillUninstallAction));
                }
            }
            catch (Exception ex)
            {
                IP12.Write("BgTbUninstall_RunWorkerCompleted()", ex.Message);
            }
        }

        /// <summary>
        /// Loads the installed program list with true on the worker thread; nothing happens if HPO6
        /// is null.
        /// </summary>
        public void bgUninstall_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (HPO6 != null)
                {
                    HPO6.LoadProgramsList(true);
                }
            }
            catch (Exception ex)
            {
                IP12.Write("BgTbUninstall_DoWork()", ex.Message);
            }
        }

        // CLEAN WORKER
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Clears the cancel flag and stores this worker's thread in XPJo, where code outside
            // this method can reach the thread running the clean. It then passes the semicolon
            // list in sPJX to CleanWithSelectedTypes. A null or empty sPJX does nothing.
            try
            {
                AppGlobals.IsScanCancelled = false;
                XPJo = Thread.CurrentThread;
                if (!string.IsNullOrEmpty(sPJX))
                {
                    CleanWithSelectedTypes(sPJX);
                }
            }
            catch (Exception ex)
            {
                IP12.Write("worker_DoWork()", ex.Message);
            }
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The stage moves to SCScanComplete first, then the FP1c timer is stopped and
                // read.
                MPJk = APCAction.SCScanComplete;
                FP1c.Stop();
                TimeSpan k = FP1c.Elapsed;

                // Convert.ToInt32 rounds to the nearest whole number, with halves going to the
                // even one: 12.6 s gives 13, 12.5 s gives 12 and 13.5 s gives 14.
                yP1Q = Convert.ToInt32( k.TotalSeconds );
                QP1b.SetScanCount(QP1b.GetScanCount() + 1);
                AccessPrivilege(true, false);
                IP12.Write("JUnk Scan: ", "DONE");
                // EPJl is cleared and the title cleaned up and restored before
                // FillScanResultOnCompletion is posted, so the results show with the normal title.
                EPJl = false;
                CleanupTitle();
                RestoreTitle();
                InvokeOnUi(new Action(FillScanResultOnCompletion));
            }
            catch (Exception ex)
            {
                IP12.Write("worker_RunWorkerCompleted()", ex.Message);
            }
        }

        /// <summary>
        /// Starts the temporary-file scan when today's temp scan count is below MaxScansPerDay. For
        /// example, with a limit of 3 and a count already at 3, nothing happens and nothing is
        /// shown. Every exception here is swallowed without logging.
        /// </summary>
        private void ScanJunkFiles(bool isDelete = false)
        {
            CleanerHelper cleanerHelper;
            BackgroundWorker tempScanWorker;
            try
            {
                if (QP1b.GetTempScanCount() < AppGlobals.MaxScansPerDay)
                {
                    // isDelete is kept in aPJx; this method does not read it again.
                    aPJx = isDelete;
                    MPJk = APCAction.TempScan;
                    // The timer starts here and stops in bgwScanTempFiles_RunWorkerCompleted, so
                    // yP1Q covers both the setup and the scan.
                    FP1c.Start();
                    // pPJh starts false; FillTempResult sets it to true when the free limit cuts
                    // the result list.
                    pPJh = false;
                    AppGlobals.CleanMalwareStarted = false;
                    AppGlobals.IsScanCancelled = false;
                    InvokeOnUi(new Action(TempScanStartAction));
                    // The cancel flag was cleared just above, so a set flag here means it changed
                    // while TempScanStartAction was dispatched. In that case the tray text is
                    // restored, access-denied is shown and no worker starts.
                    if (AppGlobals.IsScanCancelled)
                    {
                        if (hPJB != null)
                        {
                            hPJB.Text = AppGlobals.TrayIconText;
                        }
                        InvokeOnUi(new Action(DisplayAccessDenied));
                        return;
                    }

                    cleanerHelper = new CleanerHelper();
                    cleanerHelper.Reset();
                    // Found counts and LPJQ are zeroed and the scan area is set before the worker
                    // starts, so none of them carry values from the previous scan.
                    AppGlobals.ItemsFoundCount = 0L;
                    AppGlobals.ItemsFoundSize = 0L;
                    AppGlobals.IsScanCancelled = false;
                    LPJQ = 0L;
                    zPOG = ScanTypeArea.TemporaryFiles;
                    // sPJX must be set before RunWorkerAsync, because bgwScanTempFiles_DoWork
                    // reads it on the worker thread and does nothing if it is empty.
                    sPJX = GetSelectedTempTypes();

                    tempScanWorker = new BackgroundWorker();
                    tempScanWorker.WorkerReportsProgress = true;
                    // Removing each handler before adding it keeps one subscription per event.
                    tempScanWorker.DoWork -= new DoWorkEventHandler(bgwScanTempFiles_DoWork);
                    tempScanWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(bgwScanTempFiles_RunWorkerCompleted);
                    tempScanWorker.DoWork += new DoWorkEventHandler(bgwScanTempFiles_DoWork);
                    tempScanWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwScanTempFiles_RunWorkerCompleted);

                    tempScanWorker.RunWorkerAsync(1000);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Temp-scan counterpart of worker_DoWork: it clears the cancel flag, records the worker
        /// thread in XPJo and passes sPJX to StartTempFileScan.
        /// </summary>
        private void bgwScanTempFiles_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                AppGlobals.IsScanCancelled = false;
                XPJo = Thread.CurrentThread;
                if (!string.IsNullOrEmpty(sPJX))
                {
                    StartTempFileScan(sPJX);
                }
            }
            catch (Exception ex)
            {
                IP12.Write("worker_DoWork()", ex.Message);
            }
        }

        private void bgwScanTempFiles_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The completion steps mirror those of the clean worker: set the stage, stop the
                // timer, store the rounded seconds, count the scan and restore access.
                MPJk = APCAction.TempScanComplete;
                FP1c.Stop();
                TimeSpan k = FP1c.Elapsed;

                yP1Q = Convert.ToInt32(k.TotalSeconds);
                QP1b.SetScanCount(QP1b.GetScanCount() + 1);
                AccessPrivilege(true, false);
                IP12.Write("TEmp Scan: ", "DONE");
                EPJl = false;
                // FillTempResult runs first, building TPJc and the found counts.
                // UpdateTempScanSummary and TempScanCompleteAction run after it, so they see the
                // final, possibly limited, results.
                FillTempResult();
                UpdateTempScanSummary();
                InvokeOnUi(new Action(TempScanCompleteAction));
            }
            catch (Exception ex)
            {
                IP12.Write("bgwScanTempFiles_RunWorkerCompleted()", ex.Message);
            }
        }

        private void CheckForUpdateLink_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Reuses the update button's handler, then deselects the footer panel.
                btnCheckforUpdate_Click(sender, e);
                RegisteredFooterPanel.IsSelected = false;
            }
            catch (Exception ex)
            {
                IP12.Write("CheckForUpdateLink_Click()", ex.Message);
            }
        }

        private void btnRegisternow_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // sP1S records where the upgrade came from before the registration page opens; the
                // same source is also logged as "LeftPanel".
                sP1S = "UpgradeNowFromHome";
                ShowRegistrationPage();
                LogUpgradeSource("LeftPanel");
            }
            catch (Exception ex)
            {
                IP12.Write("btnRegisternow_Click_1()", ex.Message);
            }
        }

        /// <summary>
        /// Turns the semicolon list of cleaner type ids into the four temp-file types this scanner
        /// handles and runs one scan per type into TempFileScanner.Results. Ids of any other type
        /// are dropped silently.
        /// </summary>
        private void StartTempFileScan(string selectedTypes)
        {
            List<ProductDefinitions.SystemCleanerType> cleanerTypes;
            string[] typeIds;
            TempFileScanner scanner;
            try
            {
                MPJk = APCAction.TempScan;
                cleanerTypes = new List<ProductDefinitions.SystemCleanerType>();
                // Empty pieces are removed, so "3;;7;" yields the two ids 3 and 7.
                typeIds = selectedTypes.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (int index = 0; index < typeIds.Count(); index++)
                {
                    // A piece that isn't a number throws a FormatException. The outer catch logs
                    // it, and no type is scanned, even ones listed before the bad piece.
                    int typeId = Convert.ToInt32(typeIds[index]);
                    bool isTempType = typeId == (int)ProductDefinitions.SystemCleanerType.WindowsTempFiles
                        || typeId == (int)ProductDefinitions.SystemCleanerType.UserTempFiles
                        || typeId == (int)ProductDefinitions.SystemCleanerType.ApplicationCache
                        || typeId == (int)ProductDefinitions.SystemCleanerType.OldTempFiles;
                    if (isTempType)
                    {
                        cleanerTypes.Add((ProductDefinitions.SystemCleanerType)typeId);
                    }
                }
                typeIds = null;
                scanner = new TempFileScanner();
                // The shared static Results and the found and cleaned counters are reset, so
                // FillTempResult later sees only this run's findings.
                TempFileScanner.Results.Clear();
                AppGlobals.ItemsFoundCount = 0L;
                AppGlobals.ItemsFoundSize = 0L;
                AppGlobals.ItemsCleanedCount = 0L;
                AppGlobals.ItemsCleanedSize = 0L;
                // ModuleFilter starts as null; only the old-temp-files case sets it, and the value
                // stays set after the loop.
                FileScanUtil.ModuleFilter = null;
                foreach (ProductDefinitions.SystemCleanerType cleanerType in cleanerTypes)
                {
                    // Cancellation is checked only between types; a type whose scan has started
                    // runs to its end.
                    if (AppGlobals.IsScanCancelled)
                    {
                        break;
                    }
                    switch (cleanerType)
                    {
                        case ProductDefinitions.SystemCleanerType.WindowsTempFiles:
                            scanner.ScanWindowsTemp();
                            break;
                        case ProductDefinitions.SystemCleanerType.UserTempFiles:
                            // The deep-scan setting picks between the deep and normal scanner
                            // calls for user temp files and for the application cache.
                            if (AppGlobals.IsDeepScanEnabled())
                            {
                                scanner.ScanUserTempDeep();
                            }
                            else
                            {
                                scanner.ScanUserTemp();
                            }
                            break;
                        case ProductDefinitions.SystemCleanerType.ApplicationCache:
                            if (AppGlobals.IsDeepScanEnabled())
                            {
                                scanner.ScanApplicationCacheDeep();
                            }
                            else
                            {
                                scanner.ScanApplicationCache();
                            }
                            break;
                        case ProductDefinitions.SystemCleanerType.OldTempFiles:
                            // Both static FileScanUtil settings are set just before
                            // ScanOldTempFiles. MinimumDate is midnight at the start of the day
                            // seven days back.
                            FileScanUtil.ModuleFilter = "MOD_SC";
                            FileScanUtil.MinimumDate = DateTime.Today.AddDays(-7d);
                            scanner.ScanOldTempFiles();
                            break;
                    }
                }
                cleanerTypes = null;
                scanner = null;
            }
            catch (Exception ex)
            {
                IP12.Write("StartTempFileScan()", ex.Message);
            }
        }

        // Clean Web Result To Display in List
        private void FillTempResult()
        {
            // Builds TPJc, a list with one ScanResultItem per found file, from
            // TempFileScanner.Results. It then saves the results as history, applies the
            // free-version limit, optionally writes the XML results log and posts
            // DisplayEnbaleJunk. The logging setting is read once at the start.
            bool saveResultsLog = false;
            Dictionary<string, List<ScanResultEntry>> rec;
            CleanerHelper lc;
            long length, filelength;
            try
            {
                saveResultsLog = FileScanUtil.IsLoggingEnabled();
                rec = TempFileScanner.Results;
                CleanerHelper cleanerHelper = new CleanerHelper();
                length = 0;
                filelength = 0; LPJQ = 0;

                // With no results, TPJc is cleared and history is still saved with the empty
                // dictionary; the counting below then sets ItemsFoundCount to 0.
                if (rec.Count <= 0)
                {
                    TPJc.Clear();
                    lc = new CleanerHelper();
                    lc.SaveHistory(rec);
                    lc = null;
                }
                else
                {
                    TPJc.Clear();

                    // Each row holds one category with its file count, formatted size and a
                    // ShowSize flag. junkDataTable copies this schema through Clone, without any
                    // rows.
                    DataTable registryDataTable = new DataTable();
                    registryDataTable.Columns.Add("Type", typeof(string));
                    registryDataTable.Columns.Add("TotalFiles", typeof(long));
                    registryDataTable.Columns.Add("TotalSize", typeof(string));
                    registryDataTable.Columns.Add("ShowSize", typeof(bool));

                    DataTable junkDataTable = registryDataTable.Clone();

                    List<FileInfo> files = new List<FileInfo>();
                    FileScanUtil scanUtil = new FileScanUtil();
                    foreach (var item in rec.Keys)
                    {
                        try
                        {
                            // Sums each key's entries and skips null entries. For example, entries
                            // with ItemCount 3 and 5 and TotalSize 100 and 200 give total 8 and
                            // filetotal 300.
                            long total = 0;
                            long filetotal = 0;
                            List<ScanResultEntry> entries = null;
                            rec.TryGetValue(item, out entries);

                            foreach (ScanResultEntry i in entries)
                            {
                                if (i != null)
                                {
                                    total += i.ItemCount;
                                    filetotal += i.TotalSize;
                                }
                            }
                            // LPJQ adds every key's size, including keys whose item total is zero
                            // and that get no row.
                            LPJQ += filetotal;

                            DataRow dr = null;
                            DataTable dt = null;
                            // The four named keys go into junkDataTable. Only rows of
                            // registryDataTable are expanded below into per-file items.
                            if (item == "Taskbar Jumplist"
                                || item == "Chkdsk File Fragments"
                                || item == "Memory Dumps"
                                || item == "Windows Log Files")
                            {
                                dr = junkDataTable.NewRow();
                                dt = junkDataTable;
                            }
                            else
                            {
                                dr = registryDataTable.NewRow();
                                dt = registryDataTable;
                            }

                            // A row is added only for a key with at least one item.
                            if (total > 0)
                            {
                                length += total;
                                filelength += filetotal;
                                // The Type column holds a display name: the key is mapped to its
                                // type id and then to a type name, with underscores replaced by
                                // spaces.
                                dr[0] = cleanerHelper.GetTypeName(Convert.ToInt32(cleanerHelper.GetTypeId(item.ToString()))).ToString().Replace("_", " ");
                                dr[1] = total;
                                dr[2] = FileScanUtil.FormatSize(filetotal);
                                dr[3] = true;
                                dt.Rows.Add(dr);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    Dictionary<string, List<ScanResultEntry>> scanResults = new Dictionary<string, List<ScanResultEntry>>();
                    scanResults = TempFileScanner.Results;

                    foreach (DataRow row in registryDataTable.Rows)
                    {
                        files = new List<FileInfo>();
                        foreach (var items in scanResults)
                        {
                            List<ScanResultEntry> entries = null;
                            // The display name in the row and each raw key are both mapped through
                            // GetTypeId, so a row collects the files of every key with the same
                            // id.
                            if (cleanerHelper.GetTypeId(row["Type"].ToString().Trim()) == cleanerHelper.GetTypeId(items.Key.ToString().Trim()))
                            {
                                scanResults.TryGetValue(items.Key, out entries);
                                foreach (ScanResultEntry entry in entries)
                                {
                                    files.AddRange(scanUtil.GetFiles(entry));
                                }
                            }
                        }

                        // Each file becomes one result item: its name goes into ScanArea and its
                        // last access time into DateModified. A file that fails is skipped, and
                        // the rest are kept.
                        foreach (FileInfo item in files.ToList())
                        {
                            try
                            {
                                ScanResultItem resultItem = new ScanResultItem();
                                resultItem.DetectedItem = DrariVo.Language.LoadString("string165");
                                resultItem.ItemScanArea = cleanerHelper.GetScanAreaName(Convert.ToInt32(cleanerHelper.GetTypeId(row["Type"].ToString().Trim().ToString())));
                                resultItem.ScanArea = item.Name.ToString();
                                resultItem.FileSize = FileScanUtil.FormatSize(item.Length);
                                resultItem.DateModified = Convert.ToString(item.LastAccessTime);
                                resultItem.SetFilePath(item.FullName.ToString());
                                InvokeOnUi(() => { });

                                TPJc.Add(resultItem);
                                resultItem = null;
                            }
                            catch (Exception)
                            {
                            }
                        }
                        files = null;
                    }

                    // History is saved with the full results dictionary, including keys that got
                    // no row.
                    CleanerHelper syn = new CleanerHelper();
                    syn.SaveHistory(rec);
                    syn = null;

                    scanResults = null;
                }
                cleanerHelper = null;

                if (TPJc != null)
                {
                    // In the free version, once the limit is met, TPJc keeps only its first items.
                    // For example, if ApplyFreeLimit returns 50 for 200 items, the first 50 are
                    // kept and pPJh becomes true to mark the cut. The found size is limited the
                    // same way.
                    if (AppGlobals.IsLimitMet && AppGlobals.IsFreeVersion)
                    {
                        int limit = (int)ScanLimits.ApplyFreeLimit(TPJc.Count);
                        TPJc = TPJc.GetRange(0, limit);
                        AppGlobals.ItemsFoundSize = ScanLimits.ApplyFreeLimit(Convert.ToInt32(AppGlobals.ItemsFoundSize));
                        AppGlobals.ItemsFoundCount = TPJc.Count;
                        pPJh = true;
                    }
                    // The found count always ends equal to the number of items left in TPJc.
                    AppGlobals.ItemsFoundCount = TPJc.Count;
                }
                else
                {
                    AppGlobals.ItemsFoundCount = 0L;
                }

                if (saveResultsLog)
                {
                    FileScanUtil.SaveResultsXml();
                }

                InvokeOnUi(new Action(DisplayEnbaleJunk));
            }
            catch (Exception ex)
            {
                IP12.Write("TempResult()", ex.Message);
            }
        }

        /// <summary>
        /// Loads the recycle bin on a background worker when today's recycle-bin scan count is
        /// below MaxScansPerDay.
        /// </summary>
        public void ScanRecycleBin()
        {
            BackgroundWorker recycleBinWorker;
            try
            {
                if (QP1b.GetRecycleBinScanCount() < AppGlobals.MaxScansPerDay)
                {
                    InvokeOnUi(new Action(RecycleAction));

                    // The page is created before the worker starts, because bgwRBScan_DoWork calls
                    // jPOD.LoadItems without a null check.
                    if (jPOD == null)
                    {
                        jPOD = new RecycleBinPage(this);
                    }

                    recycleBinWorker = new BackgroundWorker();
                    recycleBinWorker.WorkerReportsProgress = true;
                    recycleBinWorker.DoWork -= bgwRBScan_DoWork;
                    recycleBinWorker.RunWorkerCompleted -= bgwRBScan_RunWorkerCompleted;
                    recycleBinWorker.DoWork += bgwRBScan_DoWork;
                    recycleBinWorker.RunWorkerCompleted += bgwRBScan_RunWorkerCompleted;

                    // This worker was created just above, so it starts with the argument 1000.
                    if (!recycleBinWorker.IsBusy)
                        recycleBinWorker.RunWorkerAsync(1000);
                }
            }
            catch (Exception ex)
            {
                IP12.Write("ScanRecycleBin() ", ex.Message);
            }
        }

        private void bgwRBScan_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Counts the scan, restores access through AccessPrivilege(true, false) and posts
                // RecycleBeginAction to show what was loaded.
                QP1b.SetScanCount(QP1b.GetScanCount() + 1);
                AccessPrivilege(true, false);
                IP12.Write("REcycle Bin Scan: ", "DONE");
                InvokeOnUi(new Action(RecycleBeginAction));
            }
            catch (Exception ex)
            {
                IP12.Write("BgwRBScan_RunWorkerCompleted()", ex.Message);
            }
        }

        public void DisplayRBProgress()
        {
            try
            {
                // Posts ApplicationTryAction to the UI.
                InvokeOnUi(new Action(ApplicationTryAction));
            }
            catch (Exception ex)
            {
                IP12.Write("displayRBProgress()", ex.Message);
            }
        }

        private void bgwRBScan_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Loads the recycle-bin items with true on the worker thread. If jPOD is null, the
                // exception is caught and logged.
                jPOD.LoadItems(true);
            }
            catch (Exception ex)
            {
                IP12.Write("BgwRBScan_DoWork()", ex.Message);
            }
        }

        /// <summary>
        /// Runs the identity scan in one of three ways, depending on the product type. The one-time
        /// email setup returns at once. The full trial checks the daily limit and the cancel flag.
        /// Any other type checks only the cancel flag. Both scanning paths set the stage to
        /// AIPScan, zero MaliciousItemCount and start an IdentityScanner.
        /// </summary>
        public void PCHealthScanner(bool isClickAction = false)
        {
            ProductDefinitions.eSetupType setupType;
            IdentityScanner trialScanner;
            IdentityScanner identityScanner;
            try
            {
                // isClickAction is stored in mPJH before any early return, so it is updated even
                // when no scan runs.
                mPJH = isClickAction;
                setupType = AppGlobals.GetCurrentProductType();
                if (setupType == ProductDefinitions.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                {
                    return;
                }
                else if (setupType == ProductDefinitions.eSetupType.FullTrial)
                {
                    // Only the full-trial path is limited per day; for example, with a limit of 3
                    // and a count of 3, no scan starts.
                    if (QP1b.GetIdentityScanCount() >= AppGlobals.MaxScansPerDay)
                    {
                        return;
                    }
                    if (AppGlobals.IsScanCancelled)
                    {
                        return;
                    }
                    InvokeOnUi(new Action(PCHealthScanAction));
                    AppGlobals.CleanMalwareStarted = false;
                    MPJk = APCAction.AIPScan;
                    AppGlobals.MaliciousItemCount = 0;
                    trialScanner = new IdentityScanner();
                    // Both handlers are registered before StartScan, so progress reports and found
                    // items reach this window from the scan's first event.
                    trialScanner.RegisterProgressHandler(new IdentityScanner.ProgressStatusHandler(RaiseProgressStatusEvent));
                    trialScanner.RegisterItemFoundHandler(new IdentityScanner.ItemFoundHandler(RaiseItemFoundProgressEvent));
                    trialScanner.StartScan();
                    // EnableMalwarewithUninstall and the follow-up UI action run after StartScan
                    // returns.
                    EnableMalwarewithUninstall();
                    InvokeOnUi(new Action(ADVScanAction));
                }
                else
                {
                    if (AppGlobals.IsScanCancelled)
                    {
                        return;
                    }
                    InvokeOnUi(new Action(PCHealthIDAction));
                    AppGlobals.CleanMalwareStarted = false;
                    MPJk = APCAction.AIPScan;
                    AppGlobals.MaliciousItemCount = 0;
                    identityScanner = new IdentityScanner();
                    identityScanner.RegisterProgressHandler(new IdentityScanner.ProgressStatusHandler(RaiseProgressStatusEvent));
                    identityScanner.RegisterItemFoundHandler(new IdentityScanner.ItemFoundHandler(RaiseItemFoundProgressEvent));
                    identityScanner.StartScan();
                    EnableMalwarewithUninstall();
                    InvokeOnUi(new Action(PCHealthIDScanAction));
                }
            }
            catch (Exception ex)
            {
                IP12.Write("ScanIdentityProtection()", ex.Message);
            }
        }

        private void RaiseProgressStatusEvent(ScanProgressEventArgs e)
        {
            try
            {
                // Only the exact, case-sensitive status "Completed" ends the scan. It sets the
                // stage, counts the scan, restores access and posts PCHealthIDCompleteAction. Any
                // other status is ignored.
                if (e.GetStatus() == "Completed")
                {
                    MPJk = APCAction.AIPScanComplete;
                    QP1b.SetScanCount(QP1b.GetScanCount() + 1);
                    AccessPrivilege(true, false);
                    IP12.Write("Identity Scan: ", "DONE");
                    InvokeOnUi(new Action(PCHealthIDCompleteAction));
                }
            }
            catch (Exception ex)
            {
                IP12.Write("oChrome_ShowProgress()", ex.Message);
            }
        }

        private void RaiseItemFoundProgressEvent(int count, object[] cParseSrc)
        {
            // Scanner callbacks can arrive on another thread. Dispatcher.Invoke re-runs this
            // method on the window's thread and blocks the caller until the row is added.
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(new Action<int, object[]>(RaiseItemFoundProgressEvent), new object[] { count, cParseSrc });
            }
            else
            {
                try
                {
                    // VP3q is created on first use, so the first found item also creates the table
                    // that later items join.
                    if (VP3q == null)
                    {
                        VP3q = new DataTable();
                    }
                    if (VP3q != null)
                    {
                        // DataRowCollection.Add(object[]) fills the new row's columns in order
                        // from cParseSrc.
                        VP3q.Rows.Add(cParseSrc);
                    }

                    InvokeOnUi(() => { });
                }
                catch (Exception ex)
                {
                    IP12.Write("oChrome_ItemFoundProgress()", ex.Message);
                }
            }
        }
    }
}
