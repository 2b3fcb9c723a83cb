using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using RecycleBinScan;
using PrivacyScans;
using mT7;
using FolderScans;
using static wbp.NbF;
using JunkScan;

namespace i6kl
{
    public partial class MainWindow : System.Windows.Window
    {
        /// <summary>
        /// Creates recycleBinScanner on first use only, so Items from an earlier listing stay
        /// cached for RecycleBinResults, and starts a new worker on every call; the argument 1000
        /// is not read by bgwRBScan_DoWork. RecycleBinResults reads recycleBinScanner.Items without
        /// a null check, so it relies on this method having created the scanner first; otherwise
        /// its outer catch logs the failure and no rows are added.
        /// </summary>
        public void ScanRecycleBin()
        {
            try
            {
                if (recycleBinScanner == null)
                    recycleBinScanner = new RecycleBinScanner();
                BackgroundWorker bgwScanRecycleBin = new BackgroundWorker();
                bgwScanRecycleBin.WorkerReportsProgress = true;
                bgwScanRecycleBin.DoWork -= new DoWorkEventHandler(bgwRBScan_DoWork);
                bgwScanRecycleBin.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(bgwRBScan_RunWorkerCompleted);
                bgwScanRecycleBin.DoWork += new DoWorkEventHandler(bgwRBScan_DoWork);
                bgwScanRecycleBin.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwRBScan_RunWorkerCompleted);

                if (!bgwScanRecycleBin.IsBusy)
                    bgwScanRecycleBin.RunWorkerAsync((int)1000);
            }
            catch (System.Exception e)
            {
                U62d.wV9("ScanRecycleBin() " , e.Message);
            }
        }
        private void bgwRBScan_RunWorkerCompleted(object a, RunWorkerCompletedEventArgs c)
        {
            try
            {
                // The bin is listed from its tab only (ScanRecycleBin): the listing is no area of the one-click
                // scan, so it neither counts nor reports an end.
                U62d.wV9("REcycle Bin Scan: " , "DONE");
                // RunPostScanUpdate is queued through W6XH whatever the listing did, because the
                // worker never reports an error to this handler.
                W6XH(new System.Action(RunPostScanUpdate));
            }
            catch (System.Exception e)
            {
                U62d.wV9("BgwRBScan_RunWorkerCompleted()", e.Message);
            }
        }
        /// <summary>
        /// Only queues UpdateRecycleBinTabSize through W6XH; it neither scans nor touches
        /// recycleBinScanner.Items.
        /// </summary>
        public void displayRBProgress()
        {
            try
            {
                W6XH(new System.Action(UpdateRecycleBinTabSize));
            }
            catch (System.Exception e)
            {
                U62d.wV9("displayRBProgress()", e.Message);
            }
        }
        private void bgwRBScan_DoWork(object a, DoWorkEventArgs c)
        {
            try
            {
                // Exceptions are caught and logged here, so RunWorkerCompleted always sees a
                // successful run. Its handler does not check e.Error. The recycle-bin screen, once
                // shown, lists what this scan finds.
                if (jPOD != null)
                    jPOD.LoadRecycleBin(true);
                else
                    recycleBinScanner.Scan(true);
            }
            catch (System.Exception e)
            {
                U62d.wV9("BgwRBScan_DoWork()", e.Message);
            }
        }
        
        private void RecycleBinResults(bool a = false)
        {
            try
            {
                CleanerStore.SystemCleanerStore gsc = new CleanerStore.SystemCleanerStore();
                // The list is fetched fresh when it does not exist yet or when a refresh is forced
                // with a. Otherwise the cached list is written through gsc: InsertRecycleBinFiles with the current
                // items, or DeleteRecycleBinCleaner when the list is empty.
                if ((recycleBinScanner.Items == null) || a)
                {
                    try
                    {
                        // The empty list is replaced at once by GetRecycleBinFiles. If that call
                        // throws, Items stays an empty list rather than null, so the loop below
                        // adds nothing and the next call without a takes the write-back branch and
                        // runs DeleteRecycleBinCleaner.
                        recycleBinScanner.Items = new List<RecycleBinScanner.DeletedItem>();
                        recycleBinScanner.Items = gsc.GetRecycleBinFiles();
                    }
                    catch (System.Exception e)
                    {
                        U62d.wV9("RecycleBinResults() | Inner 1: " , e.Message);
                    }
                }
                else
                {
                    try
                    {
                        if ((recycleBinScanner.Items.Count > 0) && !a)
                        {

                            // ToList hands InsertRecycleBinFiles a separate list, so the store
                            // call cannot change the Items list itself. For example, with a false
                            // and three cached items, all three are passed here and the same three
                            // become rows below.
                            gsc.InsertRecycleBinFiles(recycleBinScanner.Items.ToList());
                        }
                        else if (!a)
                        {
                            if (recycleBinScanner.Items.Count == 0)
                            {
                                gsc.DeleteRecycleBinCleaner();
                            }
                        }
                    }
                    catch (System.Exception e)
                    {
                        U62d.wV9("RecycleBinResults() | Inner 2: " , e.Message);
                    }

                }

                // ToList iterates a snapshot, so changes to Items during the loop cannot break the
                // enumeration.
                foreach (RecycleBinScanner.DeletedItem fsi in recycleBinScanner.Items.ToList())
                {
                    try
                    {
                        // Each deleted item gives one row: ScanArea and Filepath both hold the
                        // original path, FileSize holds the size formatted by fTp.ATr while
                        // SetSize gets the raw byte count, and DateModified holds the deletion
                        // time. An item that throws while its row is built is dropped by the empty
                        // catch, and the loop goes on with the next one.
                        FileResultRow resultItem = new FileResultRow();
                        resultItem.DetectedItem = vqdk.IqdW.LoadString("string165");
                        resultItem.ItemScanArea = vqdk.IqdW.LoadString("IDS_STR_SCAN_RECYCLE_BIN");
                        resultItem.ScanArea = Convert.ToString(fsi.GetOriginalPath());
                        resultItem.FileSize = mT7.fTp.ATr(Convert.ToInt64(fsi.GetSize()));
                        resultItem.SetSize(Convert.ToInt64(fsi.GetSize()));
                        resultItem.Filepath = Convert.ToString(fsi.GetOriginalPath());
                        resultItem.DateModified = fsi.GetDeletedAt().ToString();
                        resultItem.ViewDetails = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS");
                        resultItem.ManualFix = vqdk.IqdW.LoadString("IDS_OCC_MANUAL_FIX");
                        resultItem.ViewDetails = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS");
                        resultItem.ManualFix = vqdk.IqdW.LoadString("IDS_OCC_MANUAL_FIX");
                        // Rows are appended; rows already in junkResultItems from other areas or
                        // earlier calls are kept.
                        junkResultItems.Add(resultItem);
                        resultItem = null;
                    }
                    catch (System.Exception )
                    {

                    }
                }
                // These two totals are taken after the loop, so nqWd counts every row now in junkResultItems,
                // not just recycle bin rows.
                cqVA.pqVB.vqWB = cqVA.pqVB.KqUA();
                cqVA.pqVB.nqWd = junkResultItems.Count;
               gsc = null;
            }
            catch (System.Exception e)
            {
                U62d.wV9("RecycleBinResults(): " , e.Message);
            }
        }
        /// <summary>
        /// Adds five per-area counters: BqW4, nqWd (set by RecycleBinResults), LqWw (set by
        /// TempResult), cqWp (zeroed at the start of each identity scan) and QqW7. As a side effect
        /// it also recomputes SqtX from KqUA(), cqUp() and NqW9. If reading the counters throws,
        /// HXu is still 0 and 0 is returned; if only the SqtX line throws, the sum already computed
        /// is returned.
        /// </summary>
        public long GetTotalCount()
        {
            long HXu = 0;
            try
            {
                HXu = cqVA.pqVB.BqW4 + cqVA.pqVB.nqWd + cqVA.pqVB.LqWw + cqVA.pqVB.cqWp + cqVA.pqVB.QqW7;
                cqVA.pqVB.SqtX = (cqVA.pqVB.KqUA() + cqVA.pqVB.cqUp() + cqVA.pqVB.NqW9);
            }
            catch (System.Exception e)
            {
                U62d.wV9("MainWindow | GetTotalCount()", e.Message);                

            }
            return HXu;
        }
        /// <summary>
        /// IsFromIKT is kept in C6Ch until bgTempResults_RunWorkerCompleted decides whether to show
        /// the completed dialog. With IsAdvanceScan true, the default, a new ucResultsTemp is built
        /// for every scan; with false the existing screen is reused unless none exists yet.
        /// </summary>
        private void StartTempScan(bool IsFromIKT = false, bool IsAdvanceScan = true)
        {
            try
            {
                if (IsAdvanceScan || ucResultsTemp == null)
                {
                    ucResultsTemp = new TempResultsScreen.ucResults_Temp();
                }

                // The identity scan writes the same "ScanDateTime" value the same way, so the
                // value last written comes from whichever scan started most recently.
                s6WG.E6Ww.P6WT("ScanDateTime", DateTime.Now, Microsoft.Win32.RegistryValueKind.String);
                C6Ch = IsFromIKT;
                // iqDB stays true for the whole chain and is cleared only in
                // bgTempResults_RunWorkerCompleted, after the results worker ends.
                cqVA.pqVB.iqDB = true;
                T6j9 = APCAction.TempScan;
                // The stopwatch is stopped and read in bgwScanTempFiles_RunWorkerCompleted.
                // Stopwatch.Start does not zero Elapsed.
                tempScanStopwatch.Start();
                L6jK = false;
                // xqWJ and PqWo are cleared before the screens are shown, so a stop flag left over
                // from an earlier scan does not end this one.
                cqVA.pqVB.xqWJ = false;
                cqVA.pqVB.PqWo = false;


                ucResultsTemp.ShowScanningPanel();
                K6qD.m6qU.r6cl(1);
                W6XH(new System.Action(ShowTempScanning));
                // If PqWo was set to true while ShowScanningPanel or ShowTempScanning ran, the scan stops before any worker
                // starts. Only the status text is updated and HideTempStopButton runs.
                if (cqVA.pqVB.PqWo == true)
                {
                    // On this early stop no counter is reset and no worker starts, so neither
                    // completion handler of the temp scan runs.
                    if (notifyIcon != null)
                    {
                        notifyIcon.Text = cqVA.pqVB.ProductName;
                    }
                    W6XH(new System.Action(HideTempStopButton));
                    return;
                }

                CleanerStore.SystemCleanerStore qsc = new CleanerStore.SystemCleanerStore();
                // The counters are reset before the worker starts, so the progress shown by ShowHideNoItemFoundTemp
                // begins at 0.
                qsc.GetCheckedSystemCleanerTypes();
                cqVA.pqVB.LqWw = 0;
                cqVA.pqVB.SetSystemCleanerSize(0);
                SetTempTabItemsValue(true);
                cqVA.pqVB.PqWo = false;
                D6jc = 0;
                scanTypeArea = ScanTypeArea.TemporaryFiles;
                // p6C1 is a ';'-separated list of cleaner type numbers, consumed by StartTempFileScan on the
                // worker thread. If it is null or empty, nothing is scanned.
                p6C1 = f_GetTempScanTypeValue();

                ShowHideNoItemFoundTemp(cqVA.pqVB.LqWw, false, "");

                // A new worker is made on each start, so every scan has its own pair of handlers;
                // the argument 1000 is not read by worker_DoWork. Any error in the setup above is
                // dropped by the empty catch without logging, and then no completion handler runs.
                var worker = new BackgroundWorker();
                worker.WorkerReportsProgress = true;
                worker.DoWork -= new DoWorkEventHandler(worker_DoWork);
                worker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(bgwScanTempFiles_RunWorkerCompleted);
                worker.DoWork += new DoWorkEventHandler(worker_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwScanTempFiles_RunWorkerCompleted);
                worker.RunWorkerAsync(1000);
            }
            catch (System.Exception)
            {

            }
        }
        /// <summary>
        /// Clears PqWo once more on the worker thread, so a stop requested between StartTempScan
        /// and this point is discarded. S6Cr keeps a reference to this worker thread.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                cqVA.pqVB.PqWo = false;
                S6Cr = Thread.CurrentThread;

                // With an empty p6C1, StartTempFileScan is skipped, and so is its HT4.Clear. The
                // results worker then builds rows from whatever JunkScanner.HT4 still holds from
                // an earlier scan.
                if (!string.IsNullOrEmpty(p6C1))
                {
                    StartTempFileScan(p6C1);
                }
            }
            catch (System.Exception ex)
            {
                U62d.wV9("worker_DoWork()", ex.Message);
            }
        }
        private void bgwScanTempFiles_RunWorkerCompleted(object a, RunWorkerCompletedEventArgs e)
        {
            try
            {
                T6j9 = APCAction.TempScanComplete;
                tempScanStopwatch.Stop();
                // Worked example: an Elapsed of 1 minute 23.6 seconds gives ts.ToString()
                // "00:01:23.6000000", which Split('.')[0] cuts to "00:01:23" for the log, while
                // Convert.ToInt32 rounds TotalSeconds 83.6 to 84 for d62I.
                TimeSpan ts = tempScanStopwatch.Elapsed;
                d62I = Convert.ToInt32(ts.TotalSeconds);
                U62d.wV9("Temp Scan: Done", string.Format("Total Time Taken : {0}", string.Format("{0:hh:mm:ss}", ts.ToString().Split('.')[0])));
                HideScanningPanel(true, MainWindow.eFixAllModule.Temp);
                g6C5 = false;
                // Building the results runs on a second worker, after the scan worker has
                // finished. This way JunkScanner.HT4 is complete before TempResult reads it.
                BackgroundWorker worker = new BackgroundWorker();
                worker.WorkerReportsProgress = true;
                worker.DoWork -= new DoWorkEventHandler(bgTempResults_DoWork);
                worker.DoWork += new DoWorkEventHandler(bgTempResults_DoWork);
                worker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(bgTempResults_RunWorkerCompleted);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgTempResults_RunWorkerCompleted);
                worker.RunWorkerAsync(1000);
            }
            catch (System.Exception ex)
            {
                U62d.wV9("bgwScanTempFiles_RunWorkerCompleted()", ex.Message);
            }
        }
        private void bgTempResults_RunWorkerCompleted(object a, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // iqDB, set in StartTempScan, is cleared here at the end of the chain. The LqWw
                // logged next is the value TempResult has just set.
                cqVA.pqVB.iqDB = false;
                U62d.wV9("Temp Scan: Done"  , string.Format("Total Files: {0}", cqVA.pqVB.LqWw));
                setTempResultGrid();


                // The completed dialog needs all four: items found, Iqts false, a scan started
                // with IsFromIKT true (C6Ch) and tab index 7 selected. For example, 12 items found
                // by such a scan with tab 7 open shows the dialog; the same scan with another tab
                // selected, or with 0 items, shows nothing.
                if (cqVA.pqVB.LqWw > 0 && cqVA.pqVB.Iqts == false && C6Ch == true && APCTabControl.SelectedIndex == 7)
                {
                    h6CL.ShowScanCompletedDialog(eTab.TbTemp);
                }

                ucResultsTemp.HideScanningPanel();
                // Same counter step as in oChrome_ShowProgress: the value read from X62q.n6cK() is
                // written back one higher through y6cL, once for each finished results worker.
                X62q.y6cL(X62q.n6cK() + 1);
                SetTempTabItemsValue(false);
                enableDisableTabs(true, false);
                W6XH(new System.Action(UpdateRecommendationUIfromBGThread));

                // a is the results worker that raised this event; it is disposed only after all
                // the steps above have run.
                BackgroundWorker worker = a as BackgroundWorker;
                if (worker != null)
                {
                    worker.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                U62d.wV9("bgTempResults_RunWorkerCompleted()", ex.Message);
            }
        }
        private void bgTempResults_DoWork(object a, DoWorkEventArgs e)
        {
            try
            {                
                // TempResult runs here on the second worker, so its W6XH calls are what hand rows
                // and screen updates over.
                TempResult();
            }
            catch (System.Exception ex)
            {
                U62d.wV9("bgTempResults_DoWork()", ex.Message);
            }
        }
        
        private void CheckNow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // kqtr is set before the call, so it is already true while btnCheckforUpdate_Click
                // runs. The footer panel is deselected afterwards, and on an exception the log
                // label is "CheckForUpdateLink_Click()".
                cqVA.pqVB.kqtr = true;
                btnCheckforUpdate_Click(sender, e);
                RegisteredFooterPanel.IsSelected = false;
            }
            catch (System.Exception ex)
            {
                U62d.wV9("CheckForUpdateLink_Click()", ex.Message);
            }
        }
        
        private void d6b8(object sender, RoutedEventArgs e)
        {
            try
            {
                // E62n is set first, so it holds "UpgradeNowFromHome" while O6TZ and I6XL run.
                // I6XL runs only when O6TZ(this) returns true, while Y6TB("LeftPanel") runs either
                // way.
                E62n = "UpgradeNowFromHome";
                
                if (O6TZ(this))
                    I6XL();
                Y6TB("LeftPanel");
            }
            catch (System.Exception ex)
            {
                U62d.wV9("btnRegisternow_Click_1()", ex.Message);
            }
        }
        /// <summary>
        /// Turns the ';'-separated list into SystemCleanerType steps and runs them in list order on
        /// the calling worker thread. SC_RUN_INSTALLER, SC_WINDOWS_MEDIA_CACHE, SC_DOWNLOADS and
        /// SC_DELETE_WINDOWS_LOGS are always kept. SC_NOW_PLAYING, SC_RECENT_PLACE and
        /// SC_RIGHTCLICK_MENU are kept only when tqDy is set, and any other number is dropped. A
        /// number listed twice is added twice, so its step runs twice.
        /// </summary>
        private void StartTempFileScan(string ScanSystemCleanType)
        {
            try
            {
                T6j9 = APCAction.TempScan;
                List<SystemCleanerType> scanSCTypes = new List<SystemCleanerType>();
                String[] Items = ScanSystemCleanType.Split(new String[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < Items.Count(); i++)
                {
                    // Convert.ToInt32 throws FormatException on a non-numeric entry. The outer
                    // catch then logs it and ends the whole method before HT4 and S6je are
                    // cleared, so no step runs and the earlier results stay in place.
                    int iSystemCleanType = Convert.ToInt32(Items[i]);
                    if (iSystemCleanType == (int)SystemCleanerType.SC_RUN_INSTALLER || iSystemCleanType == (int)SystemCleanerType.SC_WINDOWS_MEDIA_CACHE || iSystemCleanType == (int)SystemCleanerType.SC_DOWNLOADS || iSystemCleanType == (int)SystemCleanerType.SC_DELETE_WINDOWS_LOGS || (cqVA.pqVB.tqDy && (iSystemCleanType == (int)SystemCleanerType.SC_NOW_PLAYING || iSystemCleanType == (int)SystemCleanerType.SC_RECENT_PLACE || iSystemCleanType == (int)SystemCleanerType.SC_RIGHTCLICK_MENU)))
                    {
                        scanSCTypes.Add((SystemCleanerType)iSystemCleanType);
                    }
                }

                Items = null;
                JunkScanner gsc = new JunkScanner();
                // HT4 is reached through the type rather than through gsc, so it is emptied here
                // and read later by TempResult on another worker. The counters are zeroed before
                // any step runs.
                JunkScanner.HT4.Clear();
                PrivacyTraces hsc = new PrivacyTraces();
                S6je.Clear();
                cqVA.pqVB.LqWw = 0;
                cqVA.pqVB.SetSystemCleanerSize(0);
                cqVA.pqVB.TempFileCount = 0;
                cqVA.pqVB.TempFileSize = 0;
                // DateFilter is cleared so that only the downloads step sets the "MOD_SC" mode. The
                // cutoff date is reset along with it.
                fTp.DateFilter = null;
                foreach (SystemCleanerType scanSC in scanSCTypes)
                {
                    // The stop flag is checked only between steps; a step that is already running
                    // finishes before the loop ends.
                    if (cqVA.pqVB.PqWo)
                        break;
                    switch (scanSC)
                    {
                        case SystemCleanerType.SC_RUN_INSTALLER:
                            gsc.GetTemporaryFiles();
                            break;
                        case SystemCleanerType.SC_WINDOWS_MEDIA_CACHE:
                            // IsVistaOrLater picks between the two variants of this step; the
                            // log-files step below makes the same choice.
                            if (cqVA.pqVB.IsVistaOrLater())
                                gsc.GetThumbnailCache();
                            else
                                gsc.GetThumbnailCacheXP();
                            break;
                        case SystemCleanerType.SC_DOWNLOADS:
                            // Worked example: if DateTime.Today is a Friday, ModifiedBefore
                            // becomes the Friday before it at 00:00. DateFilter is not cleared
                            // after this step, so steps that follow SC_DOWNLOADS in the list also
                            // run with "MOD_SC" set.
                            fTp.DateFilter = "MOD_SC"; 
                            DateTime now1 = DateTime.Today;
                            fTp.ModifiedBefore = now1.AddDays(-7);
                            gsc.GetOldPrefetchData();
                            break;
                        case SystemCleanerType.SC_RECENT_PLACE:
                            if (cqVA.pqVB.tqDy)
                                S6je.AddRange(hsc.GetRecentPlaces());
                            break;
                        case SystemCleanerType.SC_NOW_PLAYING:
                            if (cqVA.pqVB.tqDy)
                                S6je.AddRange(hsc.GetNowPlaying());
                            break;
                        case SystemCleanerType.SC_RIGHTCLICK_MENU: //RightClick Menu
                            if (cqVA.pqVB.tqDy)
                                S6je.AddRange(hsc.GetOrphanedMenuEntries());
                            break;
                        case SystemCleanerType.SC_DELETE_WINDOWS_LOGS:
                            if (cqVA.pqVB.IsVistaOrLater())
                                gsc.GetReportAndLogFiles();
                            else
                                gsc.GetReportAndLogFilesXP();
                            break;

                    }
                }

                scanSCTypes = null;
                gsc = null;

            }
            catch (System.Exception ex)
            {
                U62d.wV9("StartTempFileScan()", ex.Message);
            }
        }
        
        public void ScanIdentityProtection(bool IsFromCleanAll = false)
        {
            try
            {
                // DqWi and PqWo are cleared first, so a flag left over from an earlier run does
                // not end this scan at the checks in bgwScanAIP_DoWork. IsFromCleanAll is kept in
                // f6Cf. The stopwatch started below is stopped in oChrome_ShowProgress, and the
                // worker argument 0 is not read.
                cqVA.pqVB.DqWi = false;
                cqVA.pqVB.PqWo = false;

                f6Cf = IsFromCleanAll;
                scanTypeArea = ScanTypeArea.AIP;
                clearResultsBeforeStartingScan(5);
                this.identityScanStopwatch.Start();

                
                // The identity screen is created once and kept; bgwScanAIP_RunWorkerCompleted
                // tests it for null before showing the rescan button.
                if (ucIdentityProtector == null)
                    ucIdentityProtector = new IdentityProtector.UCIdentityProtector(this);
                s6WG.E6Ww.P6WT("ScanDateTime", DateTime.Now, Microsoft.Win32.RegistryValueKind.String);

                W6XH(new System.Action(UpdatePrivacyTraceScanStart));

                this.SetIdentityTabItemsValue(true);
                K6qD.m6qU.M6c1(1);
                BackgroundWorker aipscanworker = new BackgroundWorker();
                aipscanworker.WorkerReportsProgress = true;
                aipscanworker.DoWork -= new DoWorkEventHandler(bgwScanAIP_DoWork);
                aipscanworker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(bgwScanAIP_RunWorkerCompleted);
                aipscanworker.DoWork += new DoWorkEventHandler(bgwScanAIP_DoWork);
                aipscanworker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwScanAIP_RunWorkerCompleted);
                aipscanworker.RunWorkerAsync((int)0);

            }
            catch(System.Exception ex)
            {
                U62d.wV9("ScanIdentityProtection()", ex.Message);

            }
        }
        
        private void bgwScanAIP_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Undoes SetIdentityTabItemsValue(true) from ScanIdentityProtection. This handler
                // runs once bgwScanAIP_DoWork returns, whichever path it took.
                this.SetIdentityTabItemsValue(false);
                // p6p1 runs only when ucIdentityProtector exists and Iqts is false. N6pm always runs.
                if (this.ucIdentityProtector != null && cqVA.pqVB.Iqts == false)
                {
                    W6XH(new System.Action(ShowIdentityRescanButton));
                }
                W6XH(new System.Action(UpdateIdentityProtectorHeader));
            }
            catch (System.Exception ex)
            {
                U62d.wV9("BgwScanAIP_RunWorkerCompleted()", ex.Message);
            }
        }
        private void bgwScanAIP_DoWork(object a, DoWorkEventArgs e)
        {
            try
            {
                // AqDT marks the scan as running. It returns to false only through the bypass
                // return below or through oChrome_ShowProgress.
                cqVA.pqVB.AqDT = true;
                W6XH(new System.Action(DisableIdentityCleanButtons));

                eSetupType bypass = cqVA.pqVB.EqVz();
                // Under the one-time email register setup type, the identity scan does nothing.
                // oChrome_ShowProgress is not called either, so the counter and timer are not updated.
                if (bypass == eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                {
                    cqVA.pqVB.AqDT = false;
                    return;
                }
                else
                {
                    // Both branches reset cqWp, clear xqWJ, set T6j9 and run the same LoginScanner
                    // scan on this worker thread, with setAIPCount called after Scan returns. When
                    // D6XU() is false, a set DqWi also stops the scan, and the UI calls are
                    // EnableProtected before the scan and DisableCleanNowButton after it. When it
                    // is true, only PqWo is checked, and the calls are
                    // OnPrivacyTraceBGWorkerRunWorkerCompleted and EnableStopScanButton.
                    if (D6XU() == false)
                    {
                        if (cqVA.pqVB.PqWo == true)
                        {
                            // A stop request still goes through oChrome_ShowProgress, so the scan counter is
                            // incremented and the timer is stopped.
                            oChrome_ShowProgress(false);
                            return;
                        }
                        if (cqVA.pqVB.DqWi == true)
                        {
                            oChrome_ShowProgress(false);
                            return;
                        }
                        cqVA.pqVB.cqWp = 0;
                        W6XH(new System.Action(EnableProtected));
                        cqVA.pqVB.xqWJ = false;
                        T6j9 = APCAction.AIPScan;
                        SavedLogins.LoginScanner oChrome = new SavedLogins.LoginScanner();
                        // The progress callback reports completion ("Completed") and runs oChrome_ShowProgress.
                        // ItemFoundProgress receives each item that is found.
                        oChrome.AddProgressHandler(new SavedLogins.LoginScanner.ProgressHandler(oChrome_ChangeProgress));
                        oChrome.AddItemFoundHandler(new SavedLogins.LoginScanner.ItemFoundHandler(ItemFoundProgress));
                        oChrome.Scan();
                        
                        setAIPCount();
                        W6XH(new System.Action(DisableCleanNowButton));
                    }
                    else
                    {
                        if (cqVA.pqVB.PqWo == true)
                        {
                            oChrome_ShowProgress(false);
                            return;
                        }
                        cqVA.pqVB.cqWp = 0;
                        W6XH(new System.Action(OnPrivacyTraceBGWorkerRunWorkerCompleted));

                        cqVA.pqVB.xqWJ = false;
                        T6j9 = APCAction.AIPScan;
                        SavedLogins.LoginScanner oChrome = new SavedLogins.LoginScanner();
                        oChrome.AddProgressHandler(new SavedLogins.LoginScanner.ProgressHandler(oChrome_ChangeProgress));
                        oChrome.AddItemFoundHandler(new SavedLogins.LoginScanner.ItemFoundHandler(ItemFoundProgress));
                        oChrome.Scan();
                        setAIPCount();
                        W6XH(new System.Action(EnableStopScanButton));
                    }
                }
               
            }
            catch(System.Exception ex)
            {
                U62d.wV9("ScanIdentityProtection()", ex.Message);
                                
            }
        }
        
        private void oChrome_ChangeProgress(ScanProgress.ProgressStatus a)
        {
            try
            {
                {
                    // Every other status is ignored. A scan that found nothing leaves l6j5 null,
                    // so a fresh empty table from NewScanResultTable is saved in its place.
                    if (a.GetStatus() == "Completed")
                    {
                        // The logins found are stored for the screen (LoadPreviousScan), and the next scan
                        // starts a new table.
                        using (IdentityProtector.MarksDatabase store = new IdentityProtector.MarksDatabase())
                            store.SaveSerializedDataForMarks(l6j5 ?? IdentityProtector.ExCleanAimService.NewScanResultTable());
                        l6j5 = null;
                        T6j9 = APCAction.AIPScanComplete;
                        oChrome_ShowProgress(true);
                        W6XH(new System.Action(UpdatePrivacyTraceScanCompleted));
                    }
                }
            }
            catch (System.Exception ex)
            {
                U62d.wV9("oChrome_ShowProgress()", ex.Message);
            }
        }
        /// <summary>
        /// bStatus is not read, so completion and the stop paths in bgwScanAIP_DoWork all do the
        /// same steps: advance the X62q counter, clear AqDT, re-enable the tabs and stop
        /// identityScanStopwatch. The log shows the elapsed time cut at the first '.', for example
        /// "00:00:42" from "00:00:42.1234567", and the cqWp count.
        /// </summary>
        public void oChrome_ShowProgress(bool bStatus)
        {
            try
            {                 
                X62q.y6cL(X62q.n6cK() + 1);
                cqVA.pqVB.AqDT = false;
                enableDisableTabs(true, false);
                identityScanStopwatch.Stop();
                TimeSpan ts = identityScanStopwatch.Elapsed;
                U62d.wV9("Identity Scan: Done", string.Format("Total Time Taken : {0}, Total Files: {1}", string.Format("{0:hh:mm:ss}", ts.ToString().Split('.')[0]), cqVA.pqVB.cqWp));
            }
            catch (System.Exception ex)
            {
                U62d.wV9("oChrome_ShowProgress()", ex.Message);
            }
        }       
        /// <summary>
        /// iType travels as zfs.Count. Off the dispatcher thread, the call is run again through
        /// Dispatcher.Invoke with Count and results and waits for it, so this method changes l6j5
        /// only on the dispatcher thread; that second run makes its own SelectedCountContext. The
        /// results array must fit the columns of NewScanResultTable. DataRowCollection.Add throws
        /// ArgumentException when given more values than there are columns; that is logged here and
        /// skips zfs.Apply for that item.
        /// </summary>
        private void ItemFoundProgress(int iType, object[] results)
        {   var zfs = new SelectedCountContext();
            zfs.Host = this;
            zfs.Count = iType;
            if (!this.Dispatcher.CheckAccess())
                this.Dispatcher.Invoke(new Action<int, object[]>(ItemFoundProgress), new object[] { zfs.Count, results });
            else
            {
                try
                {                    
                    if (l6j5 == null)
                        l6j5 = IdentityProtector.ExCleanAimService.NewScanResultTable();
                    if (l6j5 != null)
                        l6j5.Rows.Add(results);
                    W6XH(new System.Action(zfs.Apply));
                }
                catch (System.Exception ex)
                {
                    U62d.wV9("oChrome_ItemFoundProgress()", ex.Message);
                }
            }
        }
        private void TempResult()
        {
            try
            {

                // IsAIP is read before the results are processed, because fTp.RevertFsRedirection is called at the
                // end only in that case.
                bool IsAIP = fTp.DisableFsRedirection();

                // list refers to the same static dictionary as JunkScanner.HT4, not a copy, and so
                // does gsc further down.
                Dictionary<string, List<FolderScanResult>> list = JunkScanner.HT4;
                CleanerStore.SystemCleanerStore fsc = new CleanerStore.SystemCleanerStore();
                long i64TotalSize = 0;
                long i64TotalFiles = 0;

                D6jc = 0;
                W6XH(new Action(CachedLambdas.Instance.iqQ7));
                // With no results, InsertTempFiles still runs on the empty dictionary so the stored results
                // are cleared.
                if (list.Count <= 0)
                {
                    CleanerStore.SystemCleanerStore emptyResults = new CleanerStore.SystemCleanerStore();
                    emptyResults.InsertTempFiles(list);
                    emptyResults = null;
                }
                else
                {
                    // TablesdataTable_others is made with Clone, which copies the four columns but
                    // no rows. Keys in the first switch group go to that table, and all other keys
                    // with files go to TablesdataTable. Only TablesdataTable drives the result
                    // rows built below.
                    DataTable TablesdataTable = new DataTable();
                    TablesdataTable.Columns.Add("Type", typeof(System.String));
                    TablesdataTable.Columns.Add("TotalFiles", typeof(System.Int64));
                    TablesdataTable.Columns.Add("TotalSize", typeof(System.String));
                    TablesdataTable.Columns.Add("ShowSize", typeof(System.Boolean));
                    DataTable TablesdataTable_others = TablesdataTable.Clone();

                    List<FileInfo> fileNames = new List<FileInfo>();
                    fTp fileHelper = new fTp();

                    foreach (string key in list.Keys)
                    {
                        try
                        {
                            // tType sums FileCount and tType_filecount sums TotalBytes. For
                            // example, a key with two results of 3 files/4096 bytes and 2
                            // files/1024 bytes gives tType 5 and tType_filecount 5120. Its summary
                            // row then holds 5 in TotalFiles and fTp.ATr(5120) in TotalSize.
                            Int64 tType = 0;
                            Int64 tType_filecount = 0;


                            List<FolderScanResult> files = null;
                            list.TryGetValue(key, out files);
                            foreach (FolderScanResult fi in files)
                            {
                                if (fi != null)
                                {
                                    tType += fi.FileCount;
                                    tType_filecount += fi.TotalBytes;
                                }
                            }

                            // D6jc gains the byte total of every key, including keys with no
                            // files, because this addition comes before the tType check.
                            D6jc += tType_filecount;
                            DataRow dataRow = null;
                            DataTable table = null;
                            // A key whose results hold no files gets no summary row, and therefore
                            // no result rows.
                            if (tType <= 0)
                            {
                                continue;
                            }
                            switch (key)
                            {
                                case "Taskbar Jumplist":
                                case "Chkdsk File Fragments":
                                case "Memory Dumps":
                                case "Windows Log Files":
                                    {
                                        dataRow = TablesdataTable_others.NewRow();
                                        table = TablesdataTable_others;
                                        break;
                                    }
                                default:
                                    {
                                        dataRow = TablesdataTable.NewRow();
                                        table = TablesdataTable;
                                        break;
                                    }
                            }

                            i64TotalSize += tType;
                            i64TotalFiles += tType_filecount;

                            #region Add to table for summary
                            // The Type text is the category key for the key's type number, with
                            // '_' turned into spaces.
                            dataRow[0] = fsc.GetCategoryKey(Convert.ToInt32(fsc.GetCategoryTypeValue(key.ToString()))).ToString().Replace("_", " "); ;
                            dataRow[1] = tType;
                            dataRow[2] = fTp.ATr(tType_filecount);
                            dataRow[3] = true;
                            table.Rows.Add(dataRow);
                            #endregion

                        }
                        catch (System.Exception ex)
                        {
                            U62d.wV9("TempResult() | Inner 1: " , ex.Message);
                        }
                    }
                    #region Add result items for treeview

                    Dictionary<string, List<FolderScanResult>> gsc = new Dictionary<string, List<FolderScanResult>>();
                    gsc = JunkScanner.HT4;

                    // For each summary row, every HT4 entry is compared, so the work grows with
                    // rows times keys. The files of all entries with the same type number are
                    // gathered through GetResultFiles before any row is built.
                    foreach (DataRow typeRow in TablesdataTable.Rows)
                    {
                        fileNames = new List<FileInfo>();
                        foreach (var item in gsc)
                        {
                            var itemType = typeRow["Type"].ToString().Trim();
                            List<FolderScanResult> lsItem = null;
                            // Matching uses the type numbers from GetCategoryTypeValue, because typeRow holds the
                            // display name and not the key.
                            if (fsc.GetCategoryTypeValue((typeRow["Type"].ToString().Trim())) == fsc.GetCategoryTypeValue((item.Key.ToString().Trim())))
                            {
                                gsc.TryGetValue(item.Key, out lsItem);
                                foreach (FolderScanResult FileNameInfo in lsItem)
                                {
                                    fileNames.AddRange(fileHelper.GetResultFiles(FileNameInfo));
                                }
                            }
                        }


                        foreach (FileInfo fileInfo in fileNames.ToList())
                        {
                            try
                            {
                                // Each FileResultRow is filled on this worker and handed over
                                // through an AddItemContext whose AddItem is queued by W6XH; a
                                // file that throws is logged and skipped. ItemScanArea comes from
                                // the category display name of the summary row's type number.
                                AddItemContext resultEntry = new AddItemContext();
                                resultEntry.Item = new FileResultRow();
                                resultEntry.Item.DetectedItem = vqdk.IqdW.LoadString("string165");
                                resultEntry.Item.ItemScanArea = fsc.GetCategoryDisplayName(Convert.ToInt32(fsc.GetCategoryTypeValue((typeRow["Type"].ToString().Trim().ToString()))));
                                resultEntry.Item.ScanArea = fileInfo.Name.ToString();
                                resultEntry.Item.FileSize = fTp.ATr(fileInfo.Length);
                                resultEntry.Item.SetSize(fileInfo.Length);
                                resultEntry.Item.DateModified = Convert.ToString(fileInfo.LastAccessTime);
                                resultEntry.Item.Filepath = fileInfo.FullName.ToString();
                                resultEntry.Item.ViewDetails = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS");
                                resultEntry.Item.ManualFix = vqdk.IqdW.LoadString("IDS_OCC_MANUAL_FIX");

                                W6XH(new Action(resultEntry.AddItem));
                                resultEntry.Item = null;
                            }
                            catch (System.Exception ex)
                            {
                                U62d.wV9("TempResult() | Inner 2: " , ex.Message);
                            }
                        }
                        fileNames = null;
                    }
                    #endregion
                    CleanerStore.SystemCleanerStore hFu = new CleanerStore.SystemCleanerStore();
                    // The whole HT4 dictionary is passed to InsertTempFiles after the rows are
                    // queued, including keys that got no rows.
                    hFu.InsertTempFiles(list);
                    hFu = null;
                    gsc = null;
                }
                fsc = null;

                // Privacy items collected in StartTempFileScan are added only when tqDy is set. InsertBrowserTraces then runs
                // once, after all of them.
                if (cqVA.pqVB.tqDy)
                {
                    // Each privacy row collected by StartTempFileScan is queued the same way,
                    // through AddItemWithSizeContext.
                    foreach (FileResultRow ay in S6je)
                    {
                        AddItemWithSizeContext itemClosure = new AddItemWithSizeContext();
                        itemClosure.Item = ay;
                        W6XH(new Action(itemClosure.AddItem));
                    }
                    CleanerStore.SystemCleanerStore hFu = new CleanerStore.SystemCleanerStore();
                    hFu.InsertBrowserTraces();
                    hFu = null;
                }
                // LqWw ends up as the tempResultItems count, or 0 when tempResultItems is null. Any value set earlier in
                // the scan is overwritten.
                if (tempResultItems != null)
                {
                    // L6jK, cleared in StartTempScan, becomes true only here, when sqWW and hqWk
                    // are both set. In that case the system cleaner size is also set again from
                    // cqUp().
                    if (cqVA.pqVB.sqWW && cqVA.pqVB.hqWk)
                    {
                        var x = F6tU.h6tV.NotBelowZero(tempResultItems.Count);
                        cqVA.pqVB.SetSystemCleanerSize(F6tU.h6tV.NotBelowZero(Convert.ToInt32(cqVA.pqVB.cqUp())));
                        cqVA.pqVB.LqWw = tempResultItems.Count;
                        L6jK = true;
                    }
                    cqVA.pqVB.LqWw = tempResultItems.Count;
                }
                else
                {
                    cqVA.pqVB.LqWw = 0;
                }
                if (IsAIP)
                {
                    fTp.RevertFsRedirection();
                }
                // ShowTempResults is queued last, after LqWw holds its final value and redirection
                // has been handled.
                W6XH(new Action(ShowTempResults));
            }
            catch (System.Exception ex)
            {
                U62d.wV9("TempResult()", ex.Message);
            }
        }
    }
}
