/*
 * Routes the main window's tab names to their views and runs the background workers behind the
 * junk, startup, uninstall and old-download lists. T6AR is the entry point: it builds each view
 * once, loads it into its tab and picks the tab index. The cleaning entry points (CleanMalwares,
 * UpdateAllDrivers) and the rescan and stop handlers use numbered modules and counters on
 * cqVA.pqVB. Each completion handler records its result in T6j9 and passes the view update to
 * W6XH. Most state travels through cqVA.pqVB flags and counts that other tabs read later; for
 * example, nqWd is set when a junk scan ends and is then summed by TbOneClickCare.
 */
using i6kl;
using IWshRuntimeLibrary;
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;
using AppManagerScreen;
using System;
using System.Data;
using System.Data.SQLite;
using System.Management;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Threading;
using System.Web.Script.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

namespace i6kl
{
    public partial class MainWindow : Window, IComponentConnector, IStyleConnector
    {
        /// <summary>
        /// Each visit first clears any full-screen overlay and resets the header colour, then runs
        /// the matching case. A name with no case stops after those two steps. refresh and
        /// showDetails are read only by TbOneClickCare. Any exception is written to the log under
        /// "TabControl_SelectionChanged_1()" and is not rethrown, so a failed case can leave the
        /// tab partly updated.
        /// </summary>
        public void T6AR(string tabName, bool refresh = false, bool showDetails = true)
        {
            try
            {
                // CloseAboutForm runs before the overlay's children are removed, so the form is
                // closed while it is still attached.
                if (dpFullScreen.Children.Count > 0)
                {
                    CloseAboutForm();
                    dpFullScreen.Children.Clear();
                }
                wbp.NbF.eSetupType setupType = cqVA.pqVB.EqVz();
                // Every call resets the header to this colour; only the TbSystemStatus case then
                // sets a darker one.
                MainHeader.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#323950"));

                switch (tabName)
                {
                    // aqDU is cleared here and set by TbOneClickCare, so it records which of the
                    // two tabs was opened last.
                    case "TbSystemStatus":
                        MainHeader.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#2C3245"));
                        cqVA.pqVB.aqDU = false;
                        TbSystemStatus.Content = loadHomeControl();
                        APCTabControl.SelectedIndex = 1;
                        break;

                    case "TbOneClickCare":
                        cqVA.pqVB.aqDU = true;

                        // YqDt becomes true only at the end of the other branch, so the first
                        // visit uses the five module counts and later visits use GetTotalCount.
                        if (cqVA.pqVB.YqDt)
                        {
                            // The header text depends on the count. Above 1 it takes the plural
                            // string with the number, so 5 gives the plural text with "5". At 0 it
                            // shows the summary string. Any other value, including 1, takes the
                            // singular string.
                            long lAvgUsage = GetTotalCount();

                            if (lAvgUsage > 1)
                                ucScan.ScanHeaderText.Text = string.Format(vqdk.IqdW.LoadString("IDS_OCC_HEADER_NEW_ITEMS"), Convert.ToString(lAvgUsage));
                            else if (lAvgUsage == 0)
                                ucScan.ScanHeaderText.Text = vqdk.IqdW.LoadString("IDS_STR_SCAN_SUMMARY_2");
                            else
                                ucScan.ScanHeaderText.Text = string.Format(vqdk.IqdW.LoadString("IDS_OCC_HEADER_NEW_ITEM"), Convert.ToString(lAvgUsage));


                            // A zero total starts a new scan. Otherwise only the tab is selected,
                            // and the content loaded on an earlier visit is kept.
                            if (lAvgUsage == 0)
                            {
                                StartScanIfCountZero(showDetails);
                            }
                            else
                            {
                                APCTabControl.SelectedIndex = 2;
                            }
                        }
                        else
                        {
                            // The first visit adds five module counts. BqW4 is the malware count
                            // checked by CleanMalwares, nqWd is the junk count set when a junk
                            // scan ends, and QqW7 is the driver count checked by UpdateAllDrivers.
                            // With 0+0+0+0+0 a scan starts; with any nonzero sum the previous
                            // results are shown.
                            if (cqVA.pqVB.BqW4 + cqVA.pqVB.nqWd + cqVA.pqVB.LqWw + cqVA.pqVB.cqWp + cqVA.pqVB.QqW7 == 0)
                            {
                                StartScanIfCountZero(showDetails);
                            }
                            else
                            {
                                // Saved results are reloaded only when the caller asks for a
                                // refresh; otherwise loadScanControl works from what is already in
                                // memory.
                                if (refresh)
                                {
                                    f_LoadPreviousResultData();
                                }
                                MainWindowNavigationMenu_Multilingual();
                                SetOCCTag();
                                TbOneClickCare.Content = loadScanControl();
                                APCTabControl.SelectedIndex = 2;
                                SetOCCTilesCount();
                            }
                            // This is set after either branch, so later visits to this tab go
                            // through GetTotalCount.
                            cqVA.pqVB.YqDt = true;
                        }
                        break;

                    case "TbAppManager":
                        // The app manager is created only once, with this window as its host.
                        if (ucAppManager == null) ucAppManager = new AppManagerScreen.UCAppManager(this);
                        // Its list is shown again, as the Startup or Uninstall tab may have taken it since.
                        else ucAppManager.TCAppManager_SelectionChanged(ucAppManager.TCAppManager.SelectedIndex == 3 ? "TbUninstallManager" : "TbStartupManager");
                        // The uninstall and startup lists are refreshed on the views owned by
                        // h6CL, not on this window's own fields, before the app manager is shown.
                        if (h6CL.ucUninstall == null) h6CL.ucUninstall = new Uninstaller.UCUninstall(h6CL);
                        h6CL.ucUninstall.LoadUninstallList(false);
                        if (h6CL.ucStartup == null) h6CL.ucStartup = new StartupView.UcStartup(h6CL);
                        h6CL.ucStartup.getRunningonStartupList(false);

                        // A count of zero is stored as null rather than 0. For example, fqtt 3 and
                        // Xqtk 2 put 3 on TbStartup and 5 on TbManagerHead, while 0 and 0 put null
                        // on both.
                        if (cqVA.pqVB.fqtt == 0) TbStartup.Tag = null; else TbStartup.Tag = cqVA.pqVB.fqtt;

                        if (cqVA.pqVB.fqtt == 0 && cqVA.pqVB.Xqtk == 0)
                            TbManagerHead.Tag = null;
                        else
                            TbManagerHead.Tag = cqVA.pqVB.fqtt + cqVA.pqVB.Xqtk;

                        if (ucAppManager != null)
                            TbAppManager.Content = ucAppManager;

                        SetAppManagerTabItemsValue(true, false);
                        break;

                    case "TbSecurityHome":
                        // The security view is created once, but its update date and text are
                        // reset on each visit before a new Windows Update check starts.
                        if (ucSecurity == null) ucSecurity = new SecurityView.UcSecurity();
                        ucSecurity.LastInstalledUpdated.Visibility = Visibility.Hidden;
                        ucSecurity.UpdateStatusDesc.Text = "";
                        ucSecurity.scrlUpdateStatusDesc.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;
                        ucSecurity.WindowsUpdateImage.MouseDown += new MouseButtonEventHandler(RefreshWindowsUpdates_MouseDown);
                        // Defender and firewall status are read again on each visit, so the view
                        // always shows values from the current call.
                        ucSecurity.DefenderStatus.Content = a6F4();
                        ucSecurity.FirewallStatus.Content = GetFirewallStatus();
                        ucSecurity.UpdateStatus.Text = vqdk.IqdW.LoadString("IDS_SE_CHECKING_FORUPDATE");

                        StartWindowsUpdateCheck();
                        // The security view is placed in the TbSystemStatus tab and shares index 1
                        // with it, so the two cases replace each other's content.
                        TbSystemStatus.Content = ucSecurity;
                        APCTabControl.SelectedIndex = 1;
                        break;

                    case "TbSpaceManager":
                        // The space manager and h6CL's large-files view are created on the first
                        // visit and then reused.
                        if (q67E == null) q67E = new J6xt.v6xD(this);
                        if (h6CL.ucLargeFiles == null) h6CL.ucLargeFiles = new LargeFilesView.UcLargeFiles(h6CL);
                        TbSpaceManager.Content = q67E;
                        APCTabControl.SelectedIndex = 13;
                        break;

                    case "TbDiskAnalyzer":
                        // The disk analyzer is created once and kept across visits.
                        if (ucDiskAnalyzer == null) ucDiskAnalyzer = new DiskAnalysis.UCDiskAnalyzer();
                        TbDiskAnalyzer.Content = ucDiskAnalyzer;
                        APCTabControl.SelectedIndex = 17;
                        break;

                    case "TbStartup":
                        // This window's ucStartup is created here, but the list that gets reloaded
                        // is the one on h6CL.ucStartup.
                        if (ucStartup == null) ucStartup = new StartupView.UcStartup(this);
                        h6CL.ucStartup.getRunningonStartupList(false);
                        // The app manager shows the same view; a view has one parent at a time.
                        if (ucAppManager != null && ucAppManager.TbStartupManager.Content == ucStartup) ucAppManager.TbStartupManager.Content = null;
                        // The tab control is checked for null before the view is placed in it.
                        if (TbStartup != null)
                            TbStartup.Content = ucStartup;
                        APCTabControl.SelectedIndex = 11;
                        // This refreshes the startup tab items for this tab, with false passed
                        // where the app manager case passes true.
                        SetStartupManagerTabItemsValue(false);
                        break;

                    case "TbUninstall":
                        // This mirrors TbStartup: create, reload h6CL's list, take the view back
                        // from the app manager, then select index 12.
                        if (ucUninstall == null) ucUninstall = new Uninstaller.UCUninstall(this);
                        h6CL.ucUninstall.LoadUninstallList(false);
                        if (ucAppManager != null && ucAppManager.TbUninstallManager.Content == ucUninstall) ucAppManager.TbUninstallManager.Content = null;
                        if (TbUninstall != null)
                            TbUninstall.Content = ucUninstall;
                        APCTabControl.SelectedIndex = 12;
                        SetUninstallManagerTabItemsValue(false);
                        break;

                    case "TbJunkCleaner":
                        // scannerCategory is set before the view is chosen, so it changes even
                        // when the tab already holds results.
                        scannerCategory = eScannerCategory.Junk;
                        // WqDk marks that the junk results view has been loaded; once it is true,
                        // visits only select the tab.
                        if (cqVA.pqVB.WqDk)
                        {
                            APCTabControl.SelectedIndex = 6;
                        }
                        else
                        {
                            // When k6CH is false and either Iqts is false or QqDA is set, the
                            // scanning panel is shown and the junk controls are disabled. For
                            // example, k6CH false, Iqts true and QqDA false fall to the results
                            // branch instead. QqDA is cleared when the junk results worker
                            // completes.
                            if ((k6CH == false) && (!cqVA.pqVB.Iqts || cqVA.pqVB.QqDA))
                            {
                                ucResultsJunk.InvokeShowScanningPanel();
                                EnableDisableJunkControl(false);
                            }
                            else
                            {
                                // Only this branch builds the results view and sets WqDk, so the
                                // scanning-panel branch leaves later visits still able to load
                                // results.
                                ucResultsJunk = loadJunkResultView();
                                cqVA.pqVB.WqDk = true;
                            }
                            TbJunkCleaner.Content = ucResultsJunk;
                            APCTabControl.SelectedIndex = 6;
                        }
                        break;

                    case "TbTempFiles":
                        // This follows the junk case, with WqDW as the loaded flag, iqDB in place
                        // of QqDA, and index 7.
                        scannerCategory = eScannerCategory.Temp;
                        if (cqVA.pqVB.WqDW)
                        {
                            APCTabControl.SelectedIndex = 7;
                        }
                        else
                        {
                            if ((k6CH == false) && (!cqVA.pqVB.Iqts || cqVA.pqVB.iqDB))
                            {
                                ucResultsTemp.ShowScanningPanel();
                                EnableDisableTempControl(false);
                            }
                            else
                            {
                                ucResultsTemp = ShowTempFilesDetails();
                                cqVA.pqVB.WqDW = true;
                            }
                            TbTempFiles.Content = ucResultsTemp;
                            APCTabControl.SelectedIndex = 7;
                        }
                        break;

                    case "TbRecycleBin":
                        // The recycle bin view is created once with this window as host.
                        if (jPOD == null) jPOD = new RecycleBinCleaner.UCRecycleBin(this);
                        TbRecycleBin.Content = jPOD;
                        displayRBProgress();
                        // Each handler is removed before it is added, so repeated visits leave
                        // exactly one Click subscription per button.
                        jPOD.RBRescanBtn.Click -= RBRescanBtn_Click;
                        jPOD.RBRescanBtn.Click += RBRescanBtn_Click;
                        jPOD.RBCleanBtn.Click -= RBCleanBtn_Click;
                        jPOD.RBCleanBtn.Click += RBCleanBtn_Click;
                        // The bin is listed on a worker the first time only; later visits keep the list.
                        if (jPOD.RecycleBinListView.ItemsSource == null) ScanRecycleBin();
                        APCTabControl.SelectedIndex = 8;
                        break;

                    case "TbMalwareProtection":
                        scannerCategory = eScannerCategory.Malware;

                        // If no scan is running, a placeholder view with the in-progress message
                        // is shown; otherwise the results view is built by loadMalwareResultView.
                        if (k6CH == false)
                        {
                            // The placeholder view is created once and then reused for the
                            // in-progress message.
                            if (ucMalwareResults == null) ucMalwareResults = new MalwareScreen.H6HK();
                            // malwareScanRunning is passed along with the message, so the view
                            // gets both values.
                            ucMalwareResults.ShowScanningMessage(malwareScanRunning, vqdk.IqdW.LoadString("IDS_MSG_ASP_SCAN_IN_PROGRESS"));
                            TbMalwareProtection.Content = ucMalwareResults;
                        }
                        else
                        {
                            // When k6CH is true the view comes from loadMalwareResultView, which
                            // may differ from the placeholder object.
                            TbMalwareProtection.Content = loadMalwareResultView();
                        }
                        APCTabControl.SelectedIndex = 4;
                        break;

                    case "TbDriverUpdater":
                        scannerCategory = eScannerCategory.DU;
                        // The driver updater view is created once. UpdateAllDrivers later reaches
                        // the same instance through the driverUpdater field.
                        if (driverUpdater == null) driverUpdater = new DriverUpdates.ucDriverUpdater();
                        TbDriverUpdater.Content = driverUpdater;
                        APCTabControl.SelectedIndex = 3;
                        break;

                    case "TbIdentityProtection":
                        // Identity protection, rescue centre and invalid registry take their
                        // content from their loader on every visit rather than from a kept field.
                        TbIdentityProtection.Content = loadIdentityProtectorControl();
                        APCTabControl.SelectedIndex = 5;
                        break;

                    // This case leaves both the content and the selected tab unchanged.
                    case "TbUnlockNow":

                        break;

                    case "TbRescueCentre":
                        TbRescueCentre.Content = loadRescueCentreControl();
                        APCTabControl.SelectedIndex = 18;
                        break;

                    case "TbInvalidRegistry":
                        TbInvalidRegistry.Content = LoadInvalidRegistryView();
                        APCTabControl.SelectedIndex = 9;
                        break;

                    case "TbOldDownloadedFiles":
                        // Both views are created if needed, because the old-downloads view may be
                        // hosted inside the space manager.
                        if (q67E == null) q67E = new J6xt.v6xD(this);
                        if (ucOldDownloads == null) ucOldDownloads = new DrariVo.UserControls.UCOldDownloads(this);
                        scannerCategory = eScannerCategory.OldDownloads;
                        // The space manager shows the same view; a view has one parent at a time.
                        if (q67E != null && q67E.TbOldDownloads.Content == ucOldDownloads) q67E.TbOldDownloads.Content = null;
                        // bgOldDownload: its completion (bgOldDownload_RunWorkerCompleted) puts the list in the tab and its count
                        // on the tab's Tag.
                        System.ComponentModel.BackgroundWorker bgOldDownload = new System.ComponentModel.BackgroundWorker();
                        // A new worker is created on each visit, and its completion handler calls
                        // ShowOldDownloads when the view exists.
                        bgOldDownload.DoWork += new System.ComponentModel.DoWorkEventHandler(bgOldDownload_DoWork);
                        bgOldDownload.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bgOldDownload_RunWorkerCompleted);
                        bgOldDownload.RunWorkerAsync();
                        // The tab is selected right away, before the worker finishes, so the list
                        // can arrive after the tab is already visible.
                        APCTabControl.SelectedIndex = 15;
                        break;
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("TabControl_SelectionChanged_1()", ex.Message);
            }
        }

        private void RefreshWindowsUpdates_MouseDown(object sender, MouseButtonEventArgs e)
        {
            RefreshWindowsUpdates();
        }

        /// <summary>
        /// This runs only when s6WG.E6Ww.v6kD is true and X62q.h6cg() is positive. That counter is
        /// raised by UpdateAllDrivers and CleanMalwares when they find nothing to fix. The call to
        /// Uti decides IsServerInformedForFreeCleaning: true stores 1 and false stores 0. There is
        /// no try block, so a failing Convert.ToInt32 of aqt0, or any other exception, reaches the
        /// caller.
        /// </summary>
        public void j6AJ()
        {
            if (s6WG.E6Ww.v6kD && X62q.h6cg() > 0)
            {
                wkC.gk2.jX1("1");
                X62q.i6ce("1");
                cqVA.pqVB.FqWc.IsServerInformedForFreeCleaning = utn.pt3.Uti(cqVA.pqVB.FqWc.t6qB(), cqVA.pqVB.FqWc.FreeAppTrialKey, Convert.ToInt32(cqVA.pqVB.aqt0)) ? 1 : 0;
            }
        }

        public void MalStopScanBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Module 4 is the malware module, the same number passed by MalRescanBtn_Click and
                // clearResultsBeforeStartingScan.
                StopScanForIndividualModules(4);
            }
            catch (Exception ex)
            {
                U62d.wV9("RCPStopBtn_Click()", ex.Message);
            }
        }

        public void RCPStopBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Module 8 is stopped here through the same path as the malware stop button.
                StopScanForIndividualModules(8);
            }
            catch (Exception ex)
            {
                U62d.wV9("RCPStopBtn_Click()", ex.Message);
            }
        }

        public void J6An(eTrialNag nagType = eTrialNag.FreeTrialOver)
        {
            try
            {
                // Unless the nag is BeforeExit, a true result from GSUt.HSUT() turns it into
                // PlanExpired.
                if (nagType != eTrialNag.BeforeExit && cqVA.pqVB.GSUt.HSUT()) nagType = eTrialNag.PlanExpired;
                W6XH(H6p5);
            }
            catch (Exception ex)
            {
                U62d.wV9("MainWindow | showTrailExpiredNag() | Exception - ", ex.Message);
            }
        }

        public void MalCleanBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Manual-fix mode and h6j4 are reset before cleaning, so CleanMalwares's later check of
                // bManualFix sees false on this path.
                bManualFix = false;
                h6j4 = string.Empty;

                // When D6XU succeeds, CleanMalwares runs with confirmation. Otherwise G6Bo gets
                // the current malware count and the upgrade nag name.
                if (D6XU())
                    CleanMalwares();
                else
                    G6Bo(cqVA.pqVB.BqW4, "UpgradeNowMalwareProtectionNag");
            }
            catch (Exception ex)
            {
                U62d.wV9("MalCleanBtn_Click()", ex.Message);
            }
        }

        /// <summary>
        /// The driver count is checked here, but the update itself is started by
        /// driverUpdater.i6J3, not by oBgCleaner. hqtp and VqWm are reset first, even when the user
        /// later declines.
        /// </summary>
        public void UpdateAllDrivers(bool confirm = true)
        {
            try
            {
                cqVA.pqVB.hqtp = 0;
                cqVA.pqVB.VqWm = false;
                oBgCleaner = new System.ComponentModel.BackgroundWorker();
                if (!oBgCleaner.IsBusy)
                {
                    if (cqVA.pqVB.QqW7 > 0)
                    {
                        // Only confirmed runs hide the right panel and ask the user; declining
                        // returns with nothing changed except the counters already reset.
                        if (confirm)
                        {
                            f_hideRightPanel();

                            if (!Y6GT(vqdk.IqdW.LoadString("IDS_MSG_DeleteFile_All"))) return;
                        }

                        // The call enableDisableTabs(false, true) runs only on unconfirmed (automatic) runs.
                        if (!confirm) enableDisableTabs(false, true);

                        // The buttons are disabled and the cleaning text is set before i6J3
                        // starts, so the user cannot start the update twice.
                        if (driverUpdater != null)
                        {
                            driverUpdater.btnCleanNowUpper.IsEnabled = false;
                            driverUpdater.CleanNow.IsEnabled = false;
                            driverUpdater.ScanProgressDesc.Text = vqdk.IqdW.LoadString("IDS_HEADER_CLEANING");
                        }

                        driverUpdater.i6J3(null, null);
                    }
                    else
                    {
                        // With no drivers, the X62q counter still goes up by one; for example,
                        // h6cg() 2 becomes N6c4(3). This is the counter j6AJ tests for a positive
                        // value.
                        X62q.N6c4(X62q.h6cg() + 1);
                    }
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("CleanMalwares()", ex.Message);
            }
        }

        /// <summary>
        /// Works like UpdateAllDrivers for the malware count BqW4, but runs the cleaning on
        /// oBgCleaner with oBgCleaner_DoWork and b6XM. confirm is passed as the worker argument, so
        /// DoWork can tell a confirmed run from an automatic one.
        /// </summary>
        public void CleanMalwares(bool confirm = true)
        {
            try
            {
                cqVA.pqVB.QqtA = 0;
                oBgCleaner = new System.ComponentModel.BackgroundWorker();
                if (!oBgCleaner.IsBusy)
                {
                    if (cqVA.pqVB.BqW4 > 0)
                    {
                        if (confirm)
                        {
                            f_hideRightPanel();

                            if (!Y6GT(vqdk.IqdW.LoadString("IDS_MSG_DeleteFile_All"))) return;

                            // A confirmed run calls Q6w1 for the malware module after the dialog,
                            // and only when the user accepts.
                            Q6w1(true, eFixAllModule.Malware);
                        }

                        // bqtw is true while malware was found and cleaning has started; the
                        // no-malware branch sets it false.
                        cqVA.pqVB.bqtw = true;

                        // Tabs are locked only for automatic runs that are not in manual-fix mode.
                        if (!confirm && !bManualFix) enableDisableTabs(false, true);

                        W6XH(ShowMalwareCleaning);

                        // During cleaning the malware view shows the scanning panel, with the
                        // clean buttons disabled and the stop button hidden.
                        if (ucMalwareResults != null)
                        {
                            ucMalwareResults.MalCleanBtn.IsEnabled = false;
                            ucMalwareResults.btnCleanNowUpper.IsEnabled = false;
                            ucMalwareResults.ShowScanningPanel();
                            ucMalwareResults.ShowScanDoneButtons(false);
                            ucMalwareResults.MalStopScanBtn.Visibility = Visibility.Hidden;
                        }

                        // The detach-then-attach order means the worker never holds two
                        // subscriptions per event before RunWorkerAsync.
                        oBgCleaner.WorkerReportsProgress = true;
                        oBgCleaner.DoWork -= new System.ComponentModel.DoWorkEventHandler(oBgCleaner_DoWork);
                        oBgCleaner.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(b6XM);
                        oBgCleaner.DoWork += new System.ComponentModel.DoWorkEventHandler(oBgCleaner_DoWork);
                        oBgCleaner.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(b6XM);
                        oBgCleaner.RunWorkerAsync(confirm);
                    }
                    else
                    {
                        cqVA.pqVB.bqtw = false;
                        // With no malware the counter is still advanced, as in UpdateAllDrivers.
                        X62q.N6c4(X62q.h6cg() + 1);
                    }
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("CleanMalwares()", ex.Message);
            }
        }

        public void MalRescanBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Module 4 goes to RescanModules, matching the stop button's module number.
                RescanModules(4);
            }
            catch (Exception ex)
            {
                U62d.wV9("MalRescanBtn_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Prepares the malware view for a new scan and then starts it. The view is created if
        /// needed, the jqta counter goes up, individual scans are disabled, module 4 results are
        /// cleared and the list, heading and no-items text are emptied. t67y and M6CC have their
        /// stop state set to false before StartASP_Scan(true), so the new scan does not begin
        /// stopped.
        /// </summary>
        private void MalRescanFunctionality()
        {
            try
            {
                if (ucMalwareResults == null)
                    ucMalwareResults = new MalwareScreen.H6HK();
                cqVA.pqVB.jqta = cqVA.pqVB.jqta + 1;
                enableDisable_IndividualScan(false, false);
                clearResultsBeforeStartingScan(4);

                ucMalwareResults.txtNoItemfound.Visibility = Visibility.Hidden;
                ucMalwareResults.scanNoItemfound.Visibility = Visibility.Hidden;
                z6jq.Clear();
                ucMalwareResults.TxtAppHeading.Text = "";
                ucMalwareResults.itemMalwareCategory.ItemsSource = null;
                TbMalwareProtection.Content = ucMalwareResults;
                // PqWo is cleared before the scan, as the junk scan worker also does at its start.
                cqVA.pqVB.PqWo = false;
                if (t67y != null)
                    t67y.ryM(false);

                if (M6CC != null)
                    M6CC.SetStop(false);
                StartASP_Scan(true);
            }
            catch (Exception ex)
            {
                U62d.wV9("MalRescanFunctionality()", ex.Message);
            }
        }

        private void bgOldDownload_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The list is shown only when the old-downloads view exists; otherwise the
                // completed work has no effect.
                if (ucOldDownloads != null)
                {
                    W6XH(ShowOldDownloads);
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("bgOldDownload_RunWorkerCompleted()", ex.Message);
            }
        }

        private void bgOldDownload_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                if (ucOldDownloads != null)
                {
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("bgOldDownload_DoWork()", ex.Message);
            }
        }

        /// <summary>
        /// T6j9 is set before the null check, so the completion is recorded even without a startup
        /// view.
        /// </summary>
        public void bgTbStartup_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                T6j9 = APCAction.StartupManagerScanCompleted;
                if (ucStartup != null)
                {
                    // isLoadStarted is cleared before the results are shown, which allows a later
                    // load to start again.
                    ucStartup.isLoadStarted = false;
                    W6XH(ShowStartupResults);
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("bgTbStartup_RunWorkerCompleted()", ex.Message);
            }
        }

        /// <summary>
        /// Runs on the worker's thread. It sets bqDN, disables the startup manager through W6XH,
        /// then shows the overlay and loads the list. The completion handler above clears the load
        /// flag and shows the results.
        /// </summary>
        public void bgTbStartup_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                if (ucStartup != null)
                {
                    cqVA.pqVB.bqDN = true;
                    enableDisableStartupManager(false);
                    ucStartup.ShowLoadingOverlay();
                    ucStartup.LoadStartupList();
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("bgTbStartup_DoWork()", ex.Message);
            }
        }

        /// <summary>
        /// The arguments are copied into a StartupRefreshContext, and its UpdateRefreshButtons
        /// method goes to W6XH carrying them. The two methods below do the same with their own
        /// context types.
        /// </summary>
        public void enableDisableAppManager(bool isEnabled, int selectedIndex)
        {
            StartupRefreshContext state = new StartupRefreshContext();
            state.SelectedIndex = selectedIndex;
            state.IsEnabled = isEnabled;
            state.Host = this;
            try
            {
                W6XH(state.UpdateRefreshButtons);
            }
            catch (Exception ex)
            {
                U62d.wV9("enableDisableAppManager()", ex.Message);
            }
        }

        public void enableDisableStartupManager(bool isEnabled)
        {
            FirstStartupRefreshContext state = new FirstStartupRefreshContext();
            state.IsEnabled = isEnabled;
            state.Host = this;
            try
            {
                W6XH(state.Apply);
            }
            catch (Exception ex)
            {
                U62d.wV9("enableDisableStartupManager()", ex.Message);
            }
        }

        public void enableDisableUninstallManager(bool isEnabled)
        {
            SecondStartupRefreshContext state = new SecondStartupRefreshContext();
            state.IsEnabled = isEnabled;
            state.Host = this;
            try
            {
                W6XH(state.Apply);
            }
            catch (Exception ex)
            {
                U62d.wV9("enableDisableUninstallManager()", ex.Message);
            }
        }

        public void BgTbUninstall_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The completion is recorded in T6j9 whether or not the uninstall view exists.
                T6j9 = APCAction.UninstallManagerScanCompleted;
                if (ucUninstall != null)
                    W6XH(ShowUninstallResults);
            }
            catch (Exception ex)
            {
                U62d.wV9("BgTbUninstall_RunWorkerCompleted()", ex.Message);
            }
        }

        public void BgTbUninstall_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // wqDZ is set and the uninstall manager is disabled before the installed-apps list
                // is loaded on the worker.
                if (ucUninstall != null)
                {
                    cqVA.pqVB.wqDZ = true;
                    enableDisableUninstallManager(false);
                    ucUninstall.LoadInstalledAppsList();
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("BgTbUninstall_DoWork()", ex.Message);
            }
        }

        /// <summary>
        /// Runs on the worker thread and stores that thread in S6Cr. PqWo is cleared first. The
        /// system cleaner scan and the recycle bin rescan run only when p6C1 is not empty. With an
        /// empty p6C1 nothing is scanned, but the completion handler still runs.
        /// </summary>
        private void JunkScanWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                cqVA.pqVB.PqWo = false;
                S6Cr = Thread.CurrentThread;

                if (!string.IsNullOrEmpty(p6C1))
                {
                    StartSystemCleanerScan(p6C1);
                    recycleBinScanner.Rescan();
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("worker_DoWork()", ex.Message);
            }
        }

        private void JunkScanWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Records the scan end, stops the stopwatch and stores the elapsed whole seconds
                // in d62I. For example, 83.6 seconds rounds to 84.
                T6j9 = APCAction.SCScanComplete;

                junkScanStopwatch.Stop();
                TimeSpan ts = junkScanStopwatch.Elapsed;
                d62I = Convert.ToInt32(ts.TotalSeconds);

                // The time is cut at the first '.', so "00:01:23.6000000" is logged as "00:01:23";
                // the hh:mm:ss format does not apply to a string argument.
                U62d.wV9("Junk Scan: Done", string.Format("Total Time Taken : {0}", string.Format("{0:hh:mm:ss}", ts.ToString().Split('.')[0])));

                g6C5 = false;

                // A second worker collects the results. Tabs are re-enabled and the count is set
                // only when that worker completes, not here.
                var bgTbGetJunkFiles = new System.ComponentModel.BackgroundWorker();
                bgTbGetJunkFiles.WorkerReportsProgress = true;
                bgTbGetJunkFiles.DoWork += new System.ComponentModel.DoWorkEventHandler(bgwJunkScanResults_DoWork);
                bgTbGetJunkFiles.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bgwJunkScanResults_RunWorkerCompleted);
                bgTbGetJunkFiles.RunWorkerAsync(1000);
            }
            catch (Exception ex)
            {
                U62d.wV9("worker_RunWorkerCompleted()", ex.Message);
            }
        }

        private void bgwJunkScanResults_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                // A null result list counts as zero, so TbOneClickCare can still add nqWd.
                if (junkResultItems != null)
                    cqVA.pqVB.nqWd = junkResultItems.Count;
                else
                    cqVA.pqVB.nqWd = 0;

                // Clearing QqDA lets a later TbJunkCleaner visit load the results view instead of
                // the scanning panel.
                cqVA.pqVB.QqDA = false;

                // The area counts where it reports, after its second worker.
                X62q.y6cL(X62q.n6cK() + 1);
                enableDisableTabs(true, false);

                U62d.wV9("Junk Scan: Done", string.Format("Total Files: {0}", cqVA.pqVB.nqWd));
                setJunkResultGrid();
                // The completion dialog appears only when items were found, Iqts is false, F6CM is
                // set and the junk tab at index 6 is open.
                if (cqVA.pqVB.nqWd > 0 && !cqVA.pqVB.Iqts && F6CM && APCTabControl.SelectedIndex == 6)
                {
                    h6CL.ShowScanCompletedDialog(eTab.TbJunk);
                }
                W6XH(FinishJunkScanView);
            }
            catch (Exception ex)
            {
                U62d.wV9("bgwJunkScanResults_RunWorkerCompleted: ", ex.Message);
            }
        }

        private void bgwJunkScanResults_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // SCResult runs before RecycleBinResults; if the first throws, the second is
                // skipped and the error is logged.
                SCResult();
                RecycleBinResults();
            }
            catch (Exception ex)
            {
                U62d.wV9("bgwJunkScanResults_DoWork: ", ex.Message);
            }
        }

        /// <summary>
        /// Throttles header updates: each call raises t6jx, and only every ninth call with a
        /// non-empty path reaches ShowPath. For example, calls 1 to 8 are skipped and call 9 shows
        /// its path. If call 9 has an empty path, the next chance is call 18.
        /// </summary>
        public void UpdateScanningPathInOCCHeader(string path)
        {
            ScanningPathContext state = new ScanningPathContext();
            state.Host = this;
            state.Path = path;
            try
            {
                t6jx = t6jx + 1;
                if (t6jx % 9 == 0 && !string.IsNullOrEmpty(state.Path))
                {
                    W6XH(state.ShowPath);
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("UpdateScanningPathInOCCHeader: ", ex.Message);
            }
        }

        /// <summary>
        /// The header path is updated even when the junk view does not exist yet.
        /// </summary>
        public void ShowHideNoItemFoundJunk(long count, bool isScanning = false, string path = "")
        {
            try
            {
                if (isScanning)
                {
                    UpdateScanningPathInOCCHeader(path);
                }
                if (ucResultsJunk == null)
                    return;
                // While scanning, the count and path are shown. When not scanning with a count of
                // 0, the no-items message appears only if the scanning panel is collapsed. A count
                // of 3 with no scan, or 0 while the panel is still visible, takes the else branch.
                if (!isScanning && count == 0 ? ucResultsJunk.ScanningPanel.Visibility == Visibility.Collapsed : isScanning)
                {
                    if (isScanning)
                    {
                        ucResultsJunk.txtNoItemfound.Text = string.Format(vqdk.IqdW.LoadString("IDS_MSG_ItemsFound"), count);
                        ucResultsJunk.txtScanningPath.Text = path;
                        ucResultsJunk.txtScanningPath.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        ucResultsJunk.txtNoItemfound.Text = vqdk.IqdW.LoadString("IDS_NO_ITEMS_FOUND_JUNK");
                        ucResultsJunk.txtScanningPath.Visibility = Visibility.Hidden;
                    }
                    ucResultsJunk.txtNoItemfound.Visibility = Visibility.Visible;
                    ucResultsJunk.scanNoItemfound.Visibility = Visibility.Visible;
                    ucResultsJunk.btnCleanNowUpper.Visibility = Visibility.Hidden;
                    ucResultsJunk.txtJunkEntries.Visibility = Visibility.Hidden;
                    ucResultsJunk.JunkCleanBtn.IsEnabled = false;
                }
                else
                {
                    // This branch shows the upper clean button again but does not re-enable
                    // JunkCleanBtn or show txtJunkEntries, which the other branch changed.
                    ucResultsJunk.txtNoItemfound.Visibility = Visibility.Hidden;
                    ucResultsJunk.scanNoItemfound.Visibility = Visibility.Hidden;
                    ucResultsJunk.btnCleanNowUpper.Visibility = Visibility.Visible;
                    ucResultsJunk.txtScanningPath.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("ShowHideNoItemFoundJunk()", ex.Message);
            }
        }

        public void ShowHideNoItemFoundTemp(long count, bool isScanning = false, string path = "")
        {
            // The arguments are copied into a TempScanResultContext, and the view update goes
            // through W6XH rather than running here.
            TempScanResultContext state = new TempScanResultContext();
            state.IsInProgress = isScanning;
            state.ItemCount = count;
            state.Host = this;
            state.CurrentPath = path;
            try
            {
                if (state.IsInProgress)
                {
                    UpdateScanningPathInOCCHeader(state.CurrentPath);
                }
                // When the temp view does not exist, only the header path is updated.
                if (ucResultsTemp == null)
                    return;
                W6XH(state.UpdateResultView);
            }
            catch (Exception ex)
            {
                U62d.wV9("ShowHideNoItemFoundTemp()", ex.Message);
            }
        }

        public void ShowHideNoItemFoundIdentity(long count, bool isScanning = false, string path = "")
        {
            try
            {
                if (isScanning)
                {
                    UpdateScanningPathInOCCHeader(path);
                }
                if (ucIdentityProtector == null)
                    return;
                // Follows the same three-way test as ShowHideNoItemFoundJunk; in addition, a
                // running scan empties the grid and hides the category button.
                if (!isScanning && count == 0 ? ucIdentityProtector.ScanningPanel.Visibility == Visibility.Collapsed : isScanning)
                {
                    if (isScanning)
                    {
                        ucIdentityProtector.dgIdentyProtectorList.ItemsSource = null;
                        ucIdentityProtector.txtNoItemfound.Text = string.Format(vqdk.IqdW.LoadString("IDS_MSG_ItemsFound"), count);

                        ucIdentityProtector.txtScanningPath.Text = path;
                        ucIdentityProtector.txtScanningPath.Visibility = Visibility.Visible;

                        ucIdentityProtector.BtnIdentityCategoryScanned.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ucIdentityProtector.txtNoItemfound.Text = vqdk.IqdW.LoadString("IDS_NO_ITEMS_FOUND_IDENTITY");
                        ucIdentityProtector.txtScanningPath.Visibility = Visibility.Hidden;
                    }
                    ucIdentityProtector.txtNoItemfound.Visibility = Visibility.Visible;
                    ucIdentityProtector.scanNoItemfound.Visibility = Visibility.Visible;
                    ucIdentityProtector.btnCleanNowUpper.Visibility = Visibility.Hidden;
                    ucIdentityProtector.txtTotalTracesMarked.Visibility = Visibility.Hidden;
                    ucIdentityProtector.AIPCleanBtn.IsEnabled = false;
                }
                else
                {
                    // Besides hiding the no-items text, this branch shows the identity header and
                    // sets the second heading to normal weight.
                    ucIdentityProtector.txtNoItemfound.Visibility = Visibility.Hidden;
                    ucIdentityProtector.scanNoItemfound.Visibility = Visibility.Hidden;
                    ucIdentityProtector.btnCleanNowUpper.Visibility = Visibility.Visible;
                    ucIdentityProtector.txtScanningPath.Visibility = Visibility.Hidden;
                    ucIdentityProtector.stkPnlIdentityHeader.Visibility = Visibility.Visible;
                    ucIdentityProtector.TxtAppHeading2.FontWeight = FontWeights.Normal;
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("ShowHideNoItemFoundIdentity()", ex.Message);
            }
        }
    }
}
