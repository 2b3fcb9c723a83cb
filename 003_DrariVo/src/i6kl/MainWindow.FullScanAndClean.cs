/*
 * Fills the comma-separated figures that the system-status and driver tabs keep in their Tag,
 * formats item counts and sizes, resets shared scan state, and routes rescan, stop and clean
 * requests by module number. Most figures come from counters on the static cqVA.pqVB object and
 * from X62q calls. Each module adds to those counters, so U6XR must run
 * ResetVariablesBeforeStartingScan before it starts any module scan. Tab updates run through W6XH,
 * which invokes them synchronously on the application dispatcher. The background clean step
 * reloads saved results into t67y, filters them and sorts them before quarantining.
 */
using System;
using MalwareScan;
using SavedScans;
using ResultLogs;
using vqdk;
using ScanResults;
using Microsoft.Win32;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Controls;
using System.IO.Compression;
using System.IO.MemoryMappedFiles;
using System.Collections.Generic;
using wbp;
using K6qD;
using Stopwatch = System.Diagnostics.Stopwatch;

namespace i6kl
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Builds the seven-field startup figure string in TbSystemStatus.Tag on the UI thread;
        /// when a is false every field except the raw size is "0".
        /// </summary>
        public void SetStartupManagerTabItemsValue(bool a)
        {
            try
            {
                W6XH(() =>
                    {
                        bool bCanceled = false;
                        int startupTotalCount = 0, startupEnabled = 0, startupDisable = 0, startupSettings = 0, StartupUninstallMgr = 0;
                        long startupEnableSize = 0;
                        // Only when X62q.s6gO() is true does A6S6 run a Startup pass and the
                        // counters get read; otherwise they all stay 0.
                        if (X62q.s6gO())
                        {
                            X62q.A6S6(ScanTypeArea.Startup, out bCanceled);
                            startupEnabled = Convert.ToInt32(X62q.p6SN());
                            startupDisable = Convert.ToInt32(X62q.y6Sm());
                            // Settings is the sum of the enabled and disabled entries: 7 enabled
                            // and 3 disabled give 10.
                            startupSettings = startupEnabled + startupDisable;
                            startupEnableSize = X62q.o6SB();
                            StartupUninstallMgr = Convert.ToInt32(X62q.F6gK());
                            startupTotalCount = Convert.ToInt32(X62q.w6gL());
                        }
                        // When X62q.i6gm() is true, OnlyForStartupSettings gets the counters by
                        // ref and sets the tag itself, and the saved scan figures are never read.
                        if (X62q.i6gm())
                        {
                            OnlyForStartupSettings(ref TbSystemStatus, a, ref startupTotalCount, ref startupEnabled, ref startupEnableSize, ref startupDisable, ref startupSettings, ref StartupUninstallMgr);
                        }
                        else
                        {
                            bool isValidRes = false;
                            long iItemsCount = 0, iItemsSize = 0;
                            bool IsValidFile = false;
                            DateTime Date = DateTime.Now;
                            ScanTypeArea scantype = ScanTypeArea.Startup;
                            // Reads the item count, size and date recorded for the Startup area in
                            // the saved scan file, passing a through.
                            JunkScan.JunkScanner.GetManagerScanFigures(eScanFile.ScanFile, this, out isValidRes, out iItemsCount, out iItemsSize, out IsValidFile, out Date, scantype, a);
                            if (a)
                            {
                                // The field order is total count, enabled, formatted size,
                                // disabled, settings, short date, uninstall count; for example, 4
                                // saved items and a startup total of 6 give a first field of 10.
                                TbSystemStatus.Tag = string.Format("{0},{1},{2},{3},{4},{5},{6}", (iItemsCount + startupTotalCount), startupEnabled, mT7.fTp.ATr(iItemsSize + startupEnableSize), startupDisable, startupSettings, Date.ToShortDateString(), StartupUninstallMgr);
                            }
                            else
                            {
                                // In this branch the size field is written as the raw number,
                                // without ATr formatting.
                                TbSystemStatus.Tag = string.Format("0,0,{0},0,0,0,0", startupEnableSize);
                            }
                        }
                    }
                    );
            }
            catch (Exception ex)
            {
                // Logs the stack trace rather than the message, under a fixed prefix.
                bDP.yDo.YDJ("UcDiskAnalyzer|SetStartupManagerTabItemsValue()|Exception: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Builds the five-field uninstall figure string for TbSystemStatus.Tag; unlike the startup
        /// version, the counters are read even when the scan pass is skipped.
        /// </summary>
        public void SetUninstallManagerTabItemsValue(bool a)
        {
            try
            {
                W6XH(() =>
            {
                bool bCanceled = false;
                int uninstallEnabled = 0, uninstalldisable = 0, uninstallsettings = 0;
                long uninstallEnableSize = 0;

                // A6S6 runs an Uninstall pass only when X62q.g6S7() is true; the counters are read
                // either way.
                if (X62q.g6S7())
                { X62q.A6S6(ScanTypeArea.Uninstall, out bCanceled); }

                uninstallEnabled = Convert.ToInt32(X62q.d6gX());
                uninstalldisable = Convert.ToInt32(X62q.u6gQ());
                // Settings is enabled plus disabled: 5 and 2 give 7.
                uninstallsettings = uninstallEnabled + uninstalldisable;
                uninstallEnableSize = X62q.l6gq();

                // When X62q.E6YF() is true, OnlyForUninstallSettings decides the tag and the saved
                // scan file is not consulted.
                if (X62q.E6YF())
                {
                    OnlyForUninstallSettings(ref TbSystemStatus, a, ref uninstallEnabled, ref uninstallEnableSize, ref uninstalldisable, ref uninstallsettings);
                }
                else
                {
                    bool isValidRes = false;
                    long iItemsCount = 0, iItemsSize = 0;
                    bool IsValidFile = false;
                    DateTime Date = DateTime.Now;
                    ScanTypeArea scanType = ScanTypeArea.Uninstall;
                    JunkScan.JunkScanner.GetManagerScanFigures(eScanFile.ScanFile, this, out isValidRes, out iItemsCount, out iItemsSize, out IsValidFile, out Date, scanType, a);
                    // The saved size is added before the branch, so both tag forms include it:
                    // 2048 plus 1024 stores 3072.
                    uninstallEnableSize = uninstallEnableSize + iItemsSize;
                    if (a)
                    {
                        // The field order is count (saved items plus enabled), formatted size,
                        // disabled, settings, short date.
                        TbSystemStatus.Tag = string.Format("{0},{1},{2},{3},{4}", (iItemsCount + uninstallEnabled), mT7.fTp.ATr(uninstallEnableSize), uninstalldisable, uninstallsettings, Date.ToShortDateString());
                    }
                    else
                    {
                        TbSystemStatus.Tag = string.Format("0,{0},0,0,0", uninstallEnableSize);
                    }
                }
            }
            );
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UcDiskAnalyzer|SetUninstallManagerTabItemsValue()|Exception: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Writes found and cleaned space totals into TbSystemStatus.Tag; totalSize is computed on
        /// the calling thread before the dispatch.
        /// </summary>
        public void SetSpaceManagerTabItemsValue(bool a, bool isClean)
        {
            try
            {
                // totalSize stays 0 unless a is true, in which case it is lqt1 plus BqtI.
                long totalSize = 0;
                if (a)
                {
                    totalSize = cqVA.pqVB.lqt1 + cqVA.pqVB.BqtI;
                }
                W6XH(delegate()
                {
                    if (X62q.i6gm())
                    {
                        OnlyForSpaceManager(TbSystemStatus, a, totalSize, isClean);
                    }
                    else
                    {
                        // Found adds six counters and cleaned adds five; all of them are plain
                        // sums with no formatting.
                        long totalSpaceFound = cqVA.pqVB.nqWd + cqVA.pqVB.lqt1 + cqVA.pqVB.BqtI + cqVA.pqVB.hqtU + cqVA.pqVB.BqW4 + cqVA.pqVB.cqWp;
                        long totalSpaceCleaned = cqVA.pqVB.FqtW + cqVA.pqVB.QqtA + cqVA.pqVB.Dqtb + cqVA.pqVB.mqtj + cqVA.pqVB.vqtD;

                        if (a)
                        {
                            // With a true the tag is cleaned, found, 0, so cleaned 300 and found
                            // 1000 give "300,1000,0"; otherwise found is written in both of the
                            // first two fields.
                            TbSystemStatus.Tag = string.Format("{0},{1},{2}", totalSpaceCleaned, totalSpaceFound, 0);
                        }
                        else
                        {
                            TbSystemStatus.Tag = string.Format("{0},{1},{2}", totalSpaceFound, totalSpaceFound, 0);
                        }
                    }
                }
                );
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UcDiskAnalyzer|SetSpaceManagerTabItemsValue()|Exception: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Same pattern as SetSpaceManagerTabItemsValue, but over the three counters nqWd, fqtt and
        /// Xqtk.
        /// </summary>
        public void SetAppManagerTabItemsValue(bool a, bool isClean)
        {
            try
            {
                long totalSize = 0;
                if (a)
                {
                    // totalSize is fqtt plus Xqtk only when a is true, else 0.
                    totalSize = cqVA.pqVB.fqtt + cqVA.pqVB.Xqtk;
                }
                W6XH(() =>
                    {
                        if (X62q.i6gm())
                        {
                            OnlyForAppManager(TbSystemStatus, a, totalSize, isClean);
                        }
                        else
                        {
                            long totalSpaceFound = cqVA.pqVB.nqWd + cqVA.pqVB.fqtt + cqVA.pqVB.Xqtk;
                            long totalSpaceCleaned = cqVA.pqVB.FqtW + cqVA.pqVB.QqtA + cqVA.pqVB.Dqtb;
                            // Cleaned 50 and found 200 give "50,200,0"; when a is false the tag is
                            // "200,200,0".
                            if (a)
                            {
                                TbSystemStatus.Tag = string.Format("{0},{1},{2}", totalSpaceCleaned, totalSpaceFound, 0);
                            }
                            else
                            {
                                TbSystemStatus.Tag = string.Format("{0},{1},{2}", totalSpaceFound, totalSpaceFound, 0);
                            }
                        }
                    }
                    );
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UcDiskAnalyzer|SetAppManagerTabItemsValue()|Exception: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Stores nqWd and the given ItermUindex as a two-field string in TbDriverUpdater.Tag,
        /// unless X62q.i6gm() sends the work to OnlyForDriverUpdater.
        /// </summary>
        public void SetDAPTabItemsValue(long ItermUindex, bool isClean)
        {
            try
            {
                W6XH(delegate()
                {
                    if (X62q.i6gm())
                    {
                        OnlyForDriverUpdater(ref TbDriverUpdater, ItermUindex, isClean);
                    }
                    else
                    {
                        long totalSpaceFound = cqVA.pqVB.nqWd;
                        TbDriverUpdater.Tag = string.Format("{0},{1}", totalSpaceFound, ItermUindex);
                    }
                }
                );
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UcDiskAnalyzer|SetDAPTabItemsValue()|Exception: " + ex.StackTrace);
            }
        }

        #region Functions
        /// <summary>
        /// Returns null whenever isClean is true, whatever the count; otherwise it returns the
        /// count followed by a localized label.
        /// </summary>
        public string GetItemString(long Iterm, bool isClean)
        {
            string value;
            try
            {
                if (isClean)
                {
                    value = null;
                }
                else if (Iterm == 1)
                {
                    value = string.Format("{0} {1}", Iterm, vqdk.IqdW.LoadString("IDS_STR_Item"));
                }
                else
                {
                    value = string.Format("{0} {1}", Iterm, vqdk.IqdW.LoadString("string22"));
                }
            }
            catch (Exception ex)
            {
                // A failure gives the same null result as the clean case.
                bDP.yDo.YDJ("UcDiskAnalyzer|GetItemString()|Exception: " + ex.StackTrace);
                value = null;
            }
            return value;
        }

        /// <summary>
        /// Same rule as GetItemString, using the app labels.
        /// </summary>
        public string GetAppCountString(long AppCount, bool isClean)
        {
            string value;
            try
            {
                if (isClean)
                {
                    value = null;
                }
                else if (AppCount == 1)
                {
                    // A count of 1 uses the singular app label and every other value uses the
                    // plural one.
                    value = string.Format("{0} {1}", AppCount, vqdk.IqdW.LoadString("IDS_APP_LEFT_PANEL"));
                }
                else
                {
                    value = string.Format("{0} {1}", AppCount, vqdk.IqdW.LoadString("IDS_APPS_LEFT_PANEL"));
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UcDiskAnalyzer|GetItemString()|Exception: " + ex.StackTrace);
                value = null;
            }
            return value;
        }

        /// <summary>
        /// A positive size is formatted by mT7.fTp.ATr; zero or a negative size is shown as zero
        /// items instead.
        /// </summary>
        public string GetSizeString(long size, bool isClean)
        {
            string value;
            try
            {
                if (size > 0)
                {
                    value = System.Convert.ToString(mT7.fTp.ATr(size));
                }
                else
                {
                    // GetItemString(0, isClean) yields "0 " plus the plural label, or null when
                    // isClean is true.
                    value = this.GetItemString(0, isClean);
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UcDiskAnalyzer|GetSizeString()|Exception: " + ex.StackTrace);
                value = null;
            }
            return value;
        }

        /// <summary>
        /// Starts a full scan: it resets the state, sets the OCC tab values, then starts each
        /// module scan in a fixed order.
        /// </summary>
        public void U6XR(bool resetOCC = true)
        {
            try
            {
                // Must run first, because the module scans add to the counters it zeroes.
                ResetVariablesBeforeStartingScan(resetOCC);
                SetOCCTabItemsValue(true, true, 0L);
                N6Ap(false);
                // The modules start in this order: N6Ap, junk, identity protection, temp, then
                // ASP.
                ScanJunk(false);
                ScanIdentityProtection(false);
                StartTempScan(false, true);
                StartASP_Scan(false);
            }
            catch (Exception ex)
            {
                // Logs the method label together with the exception message.
                U62d.wV9("f_StartScanPc()", ex.Message);
            }
        }

        /// <summary>
        /// Clears flags, registry values, X62q counters, result lists and UI state so that a new
        /// full scan starts from zero, and marks the current action as an OCC scan.
        /// </summary>
        private void ResetVariablesBeforeStartingScan(bool resetOCC)
        {
            try
            {
                k6CH = false;
                t6jx = 0;
                // The One Click Care tab is reset only when the caller asks for it; U6XR does so
                // by default.
                if (resetOCC)
                {
                    T6AR("TbOneClickCare", false, false);
                }

                // M6CC may not exist yet, so its stop flag is cleared only when it is present.
                if (M6CC != null)
                {
                    M6CC.SetStop(false);
                }

                wkC.gk2.WGN = false;
                wkC.gk2.LogOffRequired = false;
                cqVA.pqVB.VqWm = false;
                s6WG.E6Ww.P6WT("AutoScanLaunch", 0, RegistryValueKind.String);
                s6WG.E6Ww.P6WT("RCPScanStatus", "0", RegistryValueKind.String);
                X62q.y6cL(0);
                X62q.N6c4(0);
                cqVA.pqVB.WqDk = false;
                cqVA.pqVB.WqDW = false;
                InitializationControl();

                if (notifyIcon != null)
                {
                    notifyIcon.Text = vqdk.IqdW.LoadString("IDS_NOTIFY_ICON_SCAN");
                }
                // Runs after InitializationControl and before ResetValues; together these zero
                // both the found and the cleaned counters.
                ClearResultsBeforeStartingScan();
                w62g = string.Empty;
                // A new scan gets a new row in the scan history.
                r6CR = string.Empty;
                // Y6Cz and scanTypeArea record that the action in progress is a full OCC scan.
                Y6Cz = SCAction.Scan;
                H624 = true;
                scanTypeArea = ScanTypeArea.OCC;
                ResetValues();
                // cw6 becomes true only when the launch arguments contain both "firstinstall" and
                // "autoscan"; either one alone sets it to false.
                if (wkC.gk2.LaunchArguments.Contains("firstinstall") && wkC.gk2.LaunchArguments.Contains("autoscan"))
                {
                    wkC.gk2.cw6 = true;
                }
                else
                {
                    wkC.gk2.cw6 = false;
                }

                cqVA.pqVB.Iqts = true;
                // The tabs and TbSystemStatus stay disabled while the scan is running.
                enableDisableTabs(false, false);
                TbSystemStatus.IsEnabled = false;
                E62i = wbp.NbF.eASPScan.None;
            }
            catch (Exception ex)
            {
                U62d.wV9("resetVariablesBeforeStartingScan()", ex.Message);
            }
        }

        /// <summary>
        /// Zeroes the found counters, empties every result collection and resets each module's item
        /// text and tab Tag; it does the same work as module 2 of the public overload.
        /// </summary>
        private void ClearResultsBeforeStartingScan()
        {
            try
            {
                // The chained assignment zeroes four counters in one statement.
                cqVA.pqVB.nqWd = cqVA.pqVB.BqW4 = cqVA.pqVB.hqtU = cqVA.pqVB.QqW7 = 0;
                F6CY.Clear();
                z6jq.Clear();
                junkResultItems.Clear();
                C628 = 0;
                cqVA.pqVB.cqWp = 0;
                cqVA.pqVB.QqW7 = 0;

                // The junk scanner collections are cleared only when they exist.
                if (JunkScan.JunkScanner.cT8 != null)
                {
                    JunkScan.JunkScanner.cT8.Clear();
                }
                if (JunkScan.JunkScanner.KTg != null)
                {
                    JunkScan.JunkScanner.KTg.Clear();
                }
                // t67y can be null here; oBgCleaner_DoWork creates it when it is missing.
                if ((null != t67y) && (null != t67y.blT()))
                {
                    t67y.blT().Clear();
                }
                cqVA.pqVB.FqtW = 0;
                if (driverScanItem != null)
                {
                    driverScanItem.ItemViewDetails.Text = Convert.ToString("0");
                }
                TbDriverUpdater.Tag = null;
                if (junkScanItem != null)
                {
                    setJunkCountOnHeader(0);
                }

                TbJunkCleaner.Tag = null;
                if (tempScanItem != null)
                {
                    tempScanItem.ItemViewDetails.Text = Convert.ToString("0");
                }
                TbTempFiles.Tag = null;
                // The malware and identity tabs are refreshed after their counters are zeroed, so
                // BqW4 and cqWp both show 0.
                SetMalwareTabItemsValue(false);
                if (malwareScanItem != null)
                {
                    malwareScanItem.ItemViewDetails.Text = Convert.ToString(cqVA.pqVB.BqW4);
                }
                SetIdentityTabItemsValue(false);
                if (identityScanItem != null)
                {
                    identityScanItem.ItemViewDetails.Text = cqVA.pqVB.cqWp.ToString();
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("clearResultsBeforeStartingScan()", ex.Message);
            }
        }

        /// <summary>
        /// Rescans one module. If zqWH is set and D6XU() is false, the whole PC is rescanned
        /// instead and moduleType is ignored. Values outside 3 to 8 do nothing beyond Q6w1.
        /// </summary>
        public void RescanModules(int moduleType)
        {
            try
            {
                if (cqVA.pqVB.zqWH && !D6XU())
                {
                    U6XR(true);
                }
                else
                {
                    // Q6w1 runs before the switch, so it runs for every module number that reaches
                    // this branch.
                    Q6w1(false, eFixAllModule.None);
                    switch (moduleType)
                    {
                        // For the driver module, v6Cv is set and the individual-scan controls are
                        // disabled before the driver scan starts.
                        case 3:
                            v6Cv = true;
                            enableDisable_IndividualScan(false, false);
                            driverUpdater.StartScanForDrivers(true);
                            break;
                        case 4:
                            MalRescanFunctionality();
                            break;
                        case 5:
                            AIPRescanFunctionality();
                            break;
                        case 6:
                            ScanJunkFunction();
                            break;
                        case 7:
                            TempRescanFunctionality();
                            break;
                        case 8:
                            StartRCPScan();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("RescanModules()", ex.Message);
            }
        }

        /// <summary>
        /// Asks for confirmation first and does nothing if the user declines. Without D6XU, any
        /// module number stops the whole scan. Otherwise each module number gets its own stop
        /// action, and numbers outside 2 to 8 do nothing.
        /// </summary>
        public void StopScanForIndividualModules(int moduleType)
        {
            try
            {
                if (Y6GT(vqdk.IqdW.LoadString("IDS_DAP_STOP_SCAN")))
                {
                    if (!D6XU())
                    {
                        stopscan();
                    }
                    else
                    {
                        switch (moduleType)
                        {
                            // Module 2 stops the whole scan even when D6XU() is true.
                            case 2:
                                stopscan();
                                break;
                            case 3:
                                h6CL.driverUpdater.CancelOperation();
                                break;
                            case 4:
                                // The malware engine is told to stop, then its tab figures are
                                // refreshed.
                                t67y.ryM(true);
                                SetMalwareTabItemsValue(false);
                                break;
                            case 5:
                                // The identity protection scan is stopped by setting a flag, not
                                // by calling into the scan.
                                cqVA.pqVB.DqWi = true;
                                break;
                            case 6:
                            // Modules 6 and 7 set the same PqWo flag, so stopping either one
                            // raises the flag that both of them share.
                            case 7:
                                cqVA.pqVB.PqWo = true;
                                break;
                            case 8:
                                // The registry engine is asked to stop at its next progress report.
                                RCPStopRequested = true;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("StopScanForIndividualModules()", ex.Message);
            }
        }

        /// <summary>
        /// Clears results for one module before it is rescanned; module 2 clears everything, 3 to 7
        /// clear only their own data, and any other number does nothing.
        /// </summary>
        public void clearResultsBeforeStartingScan(int moduleType)
        {
            try
            {
                #region cleanSrlcsErrDB
                if (moduleType == 2)
                {
                    cqVA.pqVB.nqWd = cqVA.pqVB.BqW4 = cqVA.pqVB.hqtU = cqVA.pqVB.QqW7 = 0;
                    F6CY.Clear();
                    z6jq.Clear();
                    junkResultItems.Clear();
                    C628 = 0;
                    cqVA.pqVB.cqWp = 0;
                    cqVA.pqVB.QqW7 = 0;

                    if (JunkScan.JunkScanner.cT8 != null)
                    {
                        JunkScan.JunkScanner.cT8.Clear();
                    }
                    if (JunkScan.JunkScanner.KTg != null)
                    {
                        JunkScan.JunkScanner.KTg.Clear();
                    }
                    if ((null != t67y) && (null != t67y.blT()))
                    {
                        t67y.blT().Clear();
                    }
                    cqVA.pqVB.FqtW = 0;
                    if (driverScanItem != null)
                    {
                        driverScanItem.ItemViewDetails.Text = Convert.ToString("0");
                    }
                    TbDriverUpdater.Tag = null;
                    if (junkScanItem != null)
                    {
                        setJunkCountOnHeader(0);
                    }

                    TbJunkCleaner.Tag = null;
                    if (tempScanItem != null)
                    {
                        tempScanItem.ItemViewDetails.Text = Convert.ToString("0");
                    }
                    TbTempFiles.Tag = null;
                    SetMalwareTabItemsValue(false);
                    if (malwareScanItem != null)
                    {
                        malwareScanItem.ItemViewDetails.Text = Convert.ToString(cqVA.pqVB.BqW4);
                    }
                    SetIdentityTabItemsValue(false);
                    if (identityScanItem != null)
                    {
                        identityScanItem.ItemViewDetails.Text = cqVA.pqVB.cqWp.ToString();
                    }
                }
                #endregion
                #region cleanSrlcsUsf
                else if (moduleType == 3)
                {
                    // The driver module only zeroes QqW7 and its own display.
                    cqVA.pqVB.QqW7 = 0;
                    if (driverScanItem != null)
                    {
                        driverScanItem.ItemViewDetails.Text = Convert.ToString("0");
                    }
                    TbDriverUpdater.Tag = null;
                }
                #endregion
                #region cleanSrlcJIFree
                else if (moduleType == 4)
                {
                    // This branch leaves BqW4 unchanged, so the malware item text shows whatever
                    // count BqW4 still holds.
                    F6CY.Clear();
                    z6jq.Clear();

                    if ((null != t67y) && (null != t67y.blT()))
                    {
                        t67y.blT().Clear();
                    }
                    SetMalwareTabItemsValue(false);
                    if (malwareScanItem != null)
                    {
                        malwareScanItem.ItemViewDetails.Text = Convert.ToString(cqVA.pqVB.BqW4);
                    }
                }

                #endregion
                #region cleanSrlcBTc
                else if (moduleType == 5)
                {
                    // The identity count is zeroed before the tab is refreshed, so the item text
                    // shows "0".
                    cqVA.pqVB.cqWp = 0;

                    SetIdentityTabItemsValue(false);
                    if (identityScanItem != null)
                    {
                        identityScanItem.ItemViewDetails.Text = cqVA.pqVB.cqWp.ToString();
                    }
                }
                #endregion
                #region cleanSrlcJDC
                else if (moduleType == 6)
                {
                    // Only nqWd and the junk collections are reset; the other modules' counters
                    // are kept.
                    cqVA.pqVB.nqWd = 0;
                    junkResultItems.Clear();
                    if (JunkScan.JunkScanner.cT8 != null)
                    {
                        JunkScan.JunkScanner.cT8.Clear();
                    }
                    if (JunkScan.JunkScanner.KTg != null)
                    {
                        JunkScan.JunkScanner.KTg.Clear();
                    }
                    if (junkScanItem != null)
                    {
                        setJunkCountOnHeader(0);
                    }

                    TbJunkCleaner.Tag = null;
                }
                #endregion
                #region cleanSrlcTF
                else if (moduleType == 7)
                {
                    // The temp module also clears the junk scanner's shared cT8 and KTg
                    // collections, the same ones that module 6 clears.
                    cqVA.pqVB.LqWw = 0;
                    tempResultItems.Clear();
                    if (JunkScan.JunkScanner.cT8 != null)
                    {
                        JunkScan.JunkScanner.cT8.Clear();
                    }
                    if (JunkScan.JunkScanner.KTg != null)
                    {
                        JunkScan.JunkScanner.KTg.Clear();
                    }
                    if (tempScanItem != null)
                    {
                        tempScanItem.ItemViewDetails.Text = Convert.ToString("0");
                    }
                    // The temp header is reset only when ucResultsTemp exists, whereas the item
                    // text depends on tempScanItem.
                    if (ucResultsTemp != null)
                    {
                        setTempCountOnHeader(0);
                    }

                    TbTempFiles.Tag = null;
                }
                #endregion
            }

            catch (Exception ex)
            {
                U62d.wV9("clearResultsBeforeStartingScan()", ex.Message);
            }
        }

        /// <summary>
        /// Clears the stop flags before a clean: PqWo and the malware engine's stop state, which
        /// StopScanForIndividualModules sets for modules 6, 7 and 4.
        /// </summary>
        private void InitializeCleanControls()
        {
            try
            {
                cqVA.pqVB.xqWJ = false;
                cqVA.pqVB.PqWo = false;
                if (t67y != null)
                {
                    t67y.ryM(false);
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("InitializationCleanControls()", ex.Message);
            }
        }

        /// <summary>
        /// Zeroes the five cleaned counters and also hqtU; ResetCleanedValues zeroes the same five
        /// but keeps hqtU.
        /// </summary>
        private void ResetValues()
        {
            try
            {
                cqVA.pqVB.rqto = 0L;
                cqVA.pqVB.QqtA = 0L;
                cqVA.pqVB.Dqtb = 0L;
                cqVA.pqVB.mqtj = 0L;
                cqVA.pqVB.vqtD = 0L;
                cqVA.pqVB.hqtU = 0L;

            }
            catch (Exception ex)
            {
                U62d.wV9("f_ResetValues()", ex.Message);
            }
        }

        private void ResetCleanedValues()
        {
            try
            {
                cqVA.pqVB.rqto = 0L;
                cqVA.pqVB.QqtA = 0L;
                cqVA.pqVB.Dqtb = 0L;
                cqVA.pqVB.mqtj = 0L;
                cqVA.pqVB.vqtD = 0L;
            }
            catch (Exception ex)
            {
                U62d.wV9("f_ResetValues()", ex.Message);
            }
        }

        /// <summary>
        /// Does nothing unless hqtU is above 0. With D6XU(), it asks for confirmation; without
        /// D6XU(), it hands off to t6A9(false).
        /// </summary>
        private void StartCleanPc()
        {
            try
            {
                X62q.N6c4(0);

                if (cqVA.pqVB.hqtU > 0)
                {
                    if (D6XU())
                    {
                        if (Y6GT(vqdk.IqdW.LoadString("IDS_MSG_DeleteFile_All")))
                        {
                            // On confirmation the action switches to Clean and the stop flags are
                            // cleared before cleaning starts.
                            D6Xz(this);
                            Y6Cz = SCAction.Clean;
                            InitializeCleanControls();
                        }
                        else
                        {
                            // The enum names are passed as text, so b6Bl receives
                            // "btnNoMsgBoxSureToClean" and "BTN_Click".
                            pee.pex.eUTM_BTN_TYPE mytype = pee.pex.eUTM_BTN_TYPE.btnNoMsgBoxSureToClean;
                            string btn = mytype.ToString();
                            AppActions ms = MainWindow.AppActions.BTN_Click;
                            string msgButton = ms.ToString();
                            b6Bl(btn, msgButton, true, false, "", "", "", "", "");
                            // D6Xz is also called after the user declines, once the decline has
                            // been recorded.
                            D6Xz(this);
                        }
                    }
                    else
                    {
                        t6A9(false);

                    }
                }

            }
            catch (Exception ex)
            {
                U62d.wV9("f_StartCleanPc()", ex.Message);
            }

        }

        /// <summary>
        /// Routed event handler that calls R6sm with null sender and args and false; failures are
        /// logged under the button label.
        /// </summary>
        private void p6Xi(object sender, RoutedEventArgs e)
        {
            try
            {
                R6sm(null, null, false);
            }
            catch (Exception ex)
            {
                U62d.wV9("btnActivateNowToFixItems_Click()", ex.Message);
            }

        }

        /// <summary>
        /// Copies the found counters into their cleaned counterparts: a BqW4 of 12 and an nqWd of
        /// 40 give QqtA 12 and Dqtb 40.
        /// </summary>
        private void CleanAll()
        {
            try
            {
                X62q.P6St(0);
                X62q.W6SX(0);
                cqVA.pqVB.QqtA = cqVA.pqVB.BqW4;
                cqVA.pqVB.Dqtb = cqVA.pqVB.nqWd;
                cqVA.pqVB.pqDI = 0;

            }
            catch (Exception ex)
            {
                U62d.wV9("f_CleanAll()", ex.Message);
            }
        }

        /// <summary>
        /// Runs the action synchronously on the application dispatcher and blocks the caller until
        /// it finishes. Exceptions that Dispatcher.Invoke passes back from the action are discarded
        /// here, as is a null Application.Current.
        /// </summary>
        public static void W6XH(Action action)
        {
            try
            {
                Application.Current.Dispatcher.Invoke(action);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// BackgroundWorker DoWork step. It records its thread in o6CO and echoes the argument as
        /// the result. When BqW4 is above 0, it reloads any saved results named by r6CR into t67y,
        /// then quarantines them.
        /// </summary>
        private void oBgCleaner_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                o6CO = Thread.CurrentThread;
                e.Result = e.Argument;
                if (t67y == null)
                {
                    // t67y is created here if no earlier step made it.
                    t67y = new MalwareScan.zhy();
                }
                if (cqVA.pqVB.BqW4 > 0)
                {
                    if (!string.IsNullOrEmpty(r6CR))
                    {
                        bool respone = false;
                        W7k m = null;

                        m = new W7k();
                        Dictionary<string, List<UiT>> RegistryListByType = new Dictionary<string, List<UiT>>();
                        // G7a fills the dictionary from the saved entry named by r6CR; its boolean
                        // result is not checked.
                        respone = m.G7a<string, List<UiT>>(ref RegistryListByType, r6CR);
                        // ToDictionary hands t67y a new dictionary, so clearing RegistryListByType
                        // below leaves t67y's entries in place.
                        t67y.wlB(RegistryListByType.ToDictionary(p => p.Key, p => p.Value));
                        // Drops keys whose list is null before the steps that read each list.
                        t67y.wlB(t67y.blT().Where<KeyValuePair<string, List<UiT>>>(p => p.Value != null).ToDictionary(p => p.Key, p => p.Value));
                        // All calls M6Fz on each pair in turn and stops at the first pair for
                        // which it returns false.
                        t67y.blT().All(M6Fz);
                        // Orders the entries by the ThreatLevel of each list's first item, lowest
                        // first; an empty list makes First() throw, which is caught below.
                        t67y.wlB(t67y.blT().OrderBy(p => p.Value.First().ThreatLevel).ToDictionary(p => p.Key, p => p.Value));
                        RegistryListByType.Clear();
                        RegistryListByType = null;
                        m = null;
                    }
                    t67y.SetQuarantineResults(true);
                    t67y.Qvr(false);
                    // Counts entries across all lists: lists of 3 and 5 give 8.
                    int TotalResult = t67y.blT().Sum(o => o.Value.Count);
                    if (TotalResult > 0)
                    {
                        // The free-clean bookkeeping changes only without D6XU() and only when at
                        // least one result exists.
                        if (!D6XU())
                        {
                            // The NL_ONE_TIME_EMAIL_REGISTER setup type resets only d6qA; every
                            // other setup type resets B6SV, y6SL and d6qA.
                            if (wkC.gk2.SetupType == pee.pex.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                            {
                                wkC.gk2.oG6.IsFreeCleanDone = 1;
                                wkC.gk2.oG6.d6qA(0);
                            }
                            else
                            {
                                wkC.gk2.oG6.IsFreeCleanDone = 1;
                                wkC.gk2.oG6.B6SV(0);
                                wkC.gk2.oG6.y6SL(0);
                                wkC.gk2.oG6.d6qA(0);
                            }

                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are logged with the window name and the message, and the worker still
                // completes normally.
                w6C0.PC0(string.Format("{0}|oBgCLeaner_DoWork()|Error:{1}", this.Name, ex.Message));
            }
        }

        /// <summary>
        /// Returns true only when X62q.o6SC() holds and x6S0() is non-empty; then P6So() decides
        /// under D6XU() and t6Su() decides otherwise.
        /// </summary>
        private bool ShowTelNo()
        {
            bool supported = false;

            try
            {
                if (X62q.o6SC() && !string.IsNullOrEmpty(X62q.x6S0()))
                {
                    if (D6XU())
                    {
                        if (X62q.P6So())
                        {
                            supported = true;
                        }
                        else
                        {
                            supported = false;
                        }
                    }
                    else
                    {
                        if (X62q.t6Su())
                        {
                            supported = true;
                        }
                        else
                        {
                            supported = false;
                        }
                    }
                }
                else
                {
                    supported = false;
                }
            }
            catch (Exception ex)
            {
                // The flag is assigned only after the calls it depends on have succeeded, so an
                // exception leaves it false.
                w6C0.PC0(string.Format("{0}|showTelNo()|Error:{1}", this.Name, ex.Message));
            }
            return supported;
        }

        #endregion Functions
    }
}
