/*
 * Drives the registry-cleaning workflow of the main window and some window-level chores around it.
 * StartRCPScan and StartRCPClean set shared state (the OPOA result list,
 * IOChecker.CRegistryProperties.TotalFoundRCPRecords, Common.CommonProperties.StopScanning and the
 * action markers FP3E and MPJk) and then run the engine work on a new thread. The engine reports
 * back through ScanResultCallback, which collects found items, and OperationUpdateCallback, which
 * updates counters, registry status values and the UI on completion, stop or backup-finished
 * events. UI changes from those threads go through DispatchIfNecessary. The rest handles closing
 * rules, centring, the settings dialog, the slide-out menu and checks for installed companion
 * programs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using Microsoft.Win32;
using WelteRo.Forms;

namespace UP29
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, IComponentConnector, IStyleConnector
    {
        /// <summary>
        /// Updates the UI for the restore-point stage, takes a backup, then updates the UI for the
        /// registry stage and writes a .reg backup into the backup directory. The file name is
        /// "APCRegBackup_" plus DateTime.Now.Ticks, so backups taken at different ticks get
        /// different names. Both steps share one try block, so if TakeBackup throws, RegBackup is
        /// skipped and only the message is logged.
        /// </summary>
        public void createRestorePointAndTakeRegistryBackup()
        {
            try
            {
                // The UI update is dispatched before the backup work starts, so the restore-point
                // stage is shown while TakeBackup runs on the calling thread.
                DispatchIfNecessary(new Action(this.updateRestorePointUI));
                Common.WBackupRestore objBackupRestore = new Common.WBackupRestore();

                objBackupRestore.TakeBackup("", this.DPOF);
                DispatchIfNecessary(new Action(this.updateRegistryBackupUI));
                objBackupRestore.RegBackup(IOChecker.CRegistryProperties.GetBackupDirectory(), "APCRegBackup_" + DateTime.Now.Ticks + ".reg", this.DPOF, false);

            }
            catch (Exception ex)
            {
                IP12.IOLog("createRestorePointAndTakeRegistryBackup()", ex.Message);
            }
        }

        /// <summary>
        /// Starts a clean of the previously found records, or only updates counters when none were
        /// found. bShowMsg asks the user to confirm first. bEnableDisable disables the buttons now
        /// and is stored in CommonProperties.EnableDisable. The BACKUP_FINISHED case of
        /// OperationUpdateCallback reads that stored flag later to decide whether to re-enable
        /// them. The clean itself runs in startRCPCleaningInThread on a separate thread.
        /// </summary>
        public void StartRCPClean(bool bShowMsg = true, bool bEnableDisable = true)
        {
            try
            {
                // Reset to 0 here; the BACKUP_FINISHED callback later sets it to the number of
                // records that were cleaned.
                Common.CommonProperties.ExtentedTime = 0;
                if (IOChecker.CRegistryProperties.TotalFoundRCPRecords > 0)
                {
                    if (bShowMsg)
                    {
                        this.cShowHomePage();
                        // A "No" answer returns before any state is changed, though the home page
                        // has already been shown.
                        if (WMessageBox.Show(this, Common.WICSResource2.LoadString("IDS_MSG_SURE_TO_CLEAN_RB"), CRegistry.MessageCaption, MessageBoxButton.YesNo) == MessageBoxResult.No)
                        {
                            return;
                        }
                    }
                    // SPOL can be null; when present its clean button is disabled so a second
                    // clean cannot be started while this one runs.
                    if (this.SPOL != null)
                    {
                        this.SPOL.RCPCleanBtn.IsEnabled = false;
                    }
                    Common.CommonProperties.EnableDisable = bEnableDisable;
                    if (bEnableDisable)
                    {
                        this.DisableButtonsMethod(false, true);
                    }
                    DispatchIfNecessary(new Action(this.updateRCPCleanUI));
                    // Must be false before the thread starts, or OperationUpdateCallback would ask
                    // the engine to stop on its first call.
                    Common.CommonProperties.StopScanning = false;
                    this.FP3E = MainWindow.eRCPScanArea.Clean;
                    WPublicMethods wpublicMethod = new WPublicMethods();
                    wpublicMethod.UpdateRequiredDirectories();
                    wpublicMethod = null;
                    // SetCheckBoxes returns a count of selected areas. The value is captured by
                    // the lambda below, so the thread sees the count taken at this moment.
                    int areasToScan = this.SetCheckBoxes();
                    // A new Thread is a foreground thread by default, so the process stays alive
                    // until the clean finishes.
                    Thread thread = new Thread(() => this.startRCPCleaningInThread(areasToScan))
                    {
                        Name = "StartRCPClean"
                    };
                    thread.Start();
                }
                else
                {
                    // When nothing was found, the found-records counter is still incremented by
                    // one, so each attempt is counted even with nothing to clean.
                    this.QP1b.ClearRegistryTotalFileFoundRecords(this.QP1b.GetClearRegistyTotalFileFoundRecords() + 1);
                    if (bEnableDisable)
                    {
                        this.DisableButtonsMethod(true, true);
                    }
                    if (!bShowMsg)
                    {
                        // When no confirmation was requested, the clean-time counter is also
                        // incremented, matching what BACKUP_FINISHED does after a real clean.
                        this.QP1b.SetClearRegistryTotalCleanTime(this.QP1b.GetClearRegistryTotalCleanTime() + 1);
                    }
                }
            }
            catch (Exception ex)
            {
                IP12.IOLog("StartRCPClean()", ex.Message);
            }
        }

        /// <summary>
        /// Returns false only when the stored date in QP1b lies between 1 and 47 whole hours before
        /// today's midnight. It returns true for an unlicensed-but-typed state, for any other gap
        /// and on any exception. Example: if the stored date is two days ago at 10:00, the gap is
        /// 38 hours, so the result is false. If the stored date is earlier today, the gap is
        /// negative, so the result is true.
        /// </summary>
        private bool ShouldWeScanRCP()
        {
            bool sHoursStandard = true;
            try
            {
                if (Common.CommonProperties.SILicense.HasLicenseType() && !Common.CommonProperties.SILicense.HasValidLicenseType())
                {
                    sHoursStandard = true;
                    return sHoursStandard;
                }
                DateTime sDate = this.QP1b.GetSDateTime();
                // Formatting now as "dd-MM-yyyy" and parsing it back with the en-US culture drops
                // the time of day. The comparison therefore uses today at 00:00, not the current
                // moment.
                CultureInfo cultureInfo = new CultureInfo("en-US");
                string str = "dd-MM-yyyy";
                DateTime? nullable = DateTime.ParseExact(DateTime.Now.ToString("dd-MM-yyyy"), str, cultureInfo.DateTimeFormat);

                DateTime? nullable2 = nullable;
                TimeSpan value = nullable2.Value - sDate;
                // The cast truncates toward zero, so a gap under one hour becomes 0 and falls into
                // the true branch.
                int num = (int)value.TotalHours;
                if (num > 0 && num < 48)
                {
                    sHoursStandard = false;
                }
                else
                {
                    sHoursStandard = true;
                }
            }
            catch (Exception ex)
            {
                sHoursStandard = true;
                IP12.IOLog("ShouldWeScanRCP()", ex.Message);
            }
            return sHoursStandard;
        }

        /// <summary>
        /// Starts a fresh scan. It zeroes the clean-time counter, starts the kP1h stopwatch and
        /// replaces OPOA with an empty list, which drops earlier results. It marks the current
        /// action and launches startRCPScanningInThread. The stopwatch is stopped in the FIND_DONE
        /// case of OperationUpdateCallback, which turns it into UP1z seconds.
        /// </summary>
        public void StartRCPScan()
        {
            try
            {
                this.QP1b.SetClearRegistryTotalCleanTime(0);
                this.kP1h.Start();
                this.FP3E = MainWindow.eRCPScanArea.Scan;
                this.zPOG = MainWindow.ScanTypeArea.RCP;
                this.OPOA = new List<cFoundItem>();
                WPublicMethods wpublicMethod = new WPublicMethods();
                wpublicMethod.UpdateRequiredDirectories();
                wpublicMethod = null;
                int areasToScan = this.SetCheckBoxes();
                Common.CommonProperties.StopScanning = false;
                // MPJk is set to RCPScan before the thread starts.
                // IsApplicationRunningForegrounded therefore reports a running scan, and OnClosing
                // blocks closing until FIND_DONE or FIND_STOP sets RCPScanComplete.
                MPJk = MainWindow.APCAction.RCPScan;
                // The scanning UI is shown only when at least one area is selected, but the thread
                // below starts either way.
                if (areasToScan != 0)
                {
                    DispatchIfNecessary(new Action(this.updateRCPScanUI));
                }
                Thread thread = new Thread(() => this.startRCPScanningInThread(areasToScan))
                {
                    Name = "Start RPC Scan"
                };
                thread.Start();
            }
            catch (Exception ex)
            {
                IP12.IOLog("StartRCPScan()", ex.Message);
            }
        }

        /// <summary>
        /// Native callback called once per found entry. It is also handed to
        /// RPCC.StartFileMonitoring in OnClosed. In cloning mode the total comes from
        /// GetKeys(NumFound) and the list is capped at that total. Otherwise every entry is
        /// appended and the total mirrors the list count. It always returns 0.
        /// </summary>
        public int ScanResultCallback(int NumFound, int Total, int VirusId, IntPtr pResultEntry)
        {
            try
            {
                // Marshal.PtrToStructure builds a new managed cFoundItem from the native memory
                // pointed to by pResultEntry.
                cFoundItem scanResultEntry = (cFoundItem)Marshal.PtrToStructure(pResultEntry, typeof(cFoundItem));
                if (this.OPOA != null)
                {
                    if (Common.CommonProperties.RCloningScan && Common.CommonProperties.CloningType)
                    {
                        IOChecker.CRegistryProperties.TotalFoundRCPRecords = IOChecker.CRegistryProperties.GetKeys(NumFound);
                        // Example: if GetKeys returns 5 and OPOA already holds 5 items, this entry
                        // is dropped and the list stays at 5.
                        if (this.OPOA.Count < IOChecker.CRegistryProperties.TotalFoundRCPRecords)
                        {
                            this.OPOA.Add(scanResultEntry);
                        }
                    }
                    else
                    {
                        this.OPOA.Add(scanResultEntry);
                        IOChecker.CRegistryProperties.TotalFoundRCPRecords = this.OPOA.Count;
                    }
                }
                // Sets the hPJB text to the application name on every callback, when hPJB exists.
                if (this.hPJB != null)
                {
                    this.hPJB.Text = Common.CommonProperties.AppName;
                }
            }
            catch (Exception ex)
            {
                IP12.IOLog("ScanResultCallback()", ex.Message);
            }
            return 0;
        }

        /// <summary>
        /// Marshals updateRCPScanningProgress onto the UI thread. Failures are logged under the
        /// label "setRCPResultGrid()".
        /// </summary>
        private void setRCPScanningProgressms()
        {
            try
            {
                DispatchIfNecessary(new Action(this.updateRCPScanningProgress));
            }
            catch (Exception ex)
            {
                IP12.IOLog("setRCPResultGrid()", ex.Message);
            }
        }

        /// <summary>
        /// Marshals cShowRCPCleanResultPanel onto the UI thread. Failures are also logged under
        /// "setRCPResultGrid()".
        /// </summary>
        private void ShowRCPCleanResultPanel()
        {
            try
            {
                DispatchIfNecessary(new Action(this.cShowRCPCleanResultPanel));
            }
            catch (Exception ex)
            {
                IP12.IOLog("setRCPResultGrid()", ex.Message);
            }
        }

        /// <summary>
        /// Marshals showASScanResultPanelthread onto the UI thread. Failures are logged under
        /// "setTempResultGrid()".
        /// </summary>
        private void showASScanResultPanel()
        {
            try
            {
                DispatchIfNecessary(new Action(this.showASScanResultPanelthread));
            }
            catch (Exception objException)
            {
                IP12.IOLog("setTempResultGrid()", objException.Message);
            }
        }

        /// <summary>
        /// Native progress callback for both scan and clean. lActionType is cast to
        /// RCPEngine.CURRENT_ACTION_GOING_ON and chooses which shared counters, registry status
        /// values and UI updates change. Event codes without a case fall to default and do nothing.
        /// It always returns 0, and exceptions are logged under "ScanUpdateCallBack()".
        /// </summary>
        public int OperationUpdateCallback(int lActionType, int Param1, IntPtr strValue, int Param2)
        {
            try
            {
                // The stop request is checked on every callback, so setting StopScanning takes
                // effect at the engine's next report.
                if (Common.CommonProperties.StopScanning)
                {
                    RPCC.RPCC.StopScan();
                }
                RCPEngine.CURRENT_ACTION_GOING_ON cURRENTACTIONGOINGON = (RCPEngine.CURRENT_ACTION_GOING_ON)lActionType;
                switch (cURRENTACTIONGOINGON)
                {
                    case RCPEngine.CURRENT_ACTION_GOING_ON.FIND_STOP:
                        {
                            // A stopped scan discards its count, but the scan is still counted in
                            // the total-scan counter.
                            IOChecker.CRegistryProperties.TotalFoundRCPRecords = 0;
                            this.QP1b.SetClearRegistryTotalScanCount(this.QP1b.GetClearRegistryTotalScanCount() + 1);
                            DispatchIfNecessary(new Action(this.updateRCPFindSoptedUI));
                            this.DisableButtonsMethod(true, false);
                            this.IP12.IOLog("RCP Scan: ", "STOPPED");
                            // FIND_STOP always decrements ActionGoingOn, while FIND_DONE does so
                            // only when yPJZ is set.
                            Common.CommonProperties.ActionGoingOn = Common.CommonProperties.ActionGoingOn - 1;
                            // RCPScanStatus is "1" after a stop and "0" after a completed scan.
                            // settings_Click uses ALLScanStatus, set to "0" on completion, to
                            // decide whether saved results can be reloaded.
                            CRegistry.SetKeyValue("RCPScanStatus", "1", RegistryValueKind.String);
                            this.setRCPScanningProgressms();
                            if (this.SPOL != null)
                            {
                                DispatchIfNecessary(new Action(this.EnableDisableRCPCleanButtonMethod));
                            }
                            MPJk = MainWindow.APCAction.RCPScanComplete;
                            break;
                        }
                    case RCPEngine.CURRENT_ACTION_GOING_ON.FIND_DONE:
                        {
                            // The final total is taken from the collected list. In cloning mode
                            // this is the capped list size, not the raw engine count.
                            IOChecker.CRegistryProperties.TotalFoundRCPRecords = this.OPOA.Count;
                            this.QP1b.SetClearRegistryTotalScanCount(this.QP1b.GetClearRegistryTotalScanCount() + 1);
                            this.DisableButtonsMethod(true, false);
                            this.IP12.IOLog("RCP Scan: ", "DONE");
                            // When yPJZ is set, the RCP scan is one step of a combined run, and
                            // completing it passes control to InvokeAllBackgroundScanning.
                            if (yPJZ)
                            {
                                Common.CommonProperties.ActionGoingOn = Common.CommonProperties.ActionGoingOn - 1;
                                this.InvokeAllBackgroundScanning(true, false);
                            }
                            CRegistry.SetKeyValue("ALLScanStatus", "0", RegistryValueKind.String);
                            CRegistry.SetKeyValue("RCPScanStatus", "0", RegistryValueKind.String);
                            gPJ6 = true;
                            this.setRCPScanningProgressms();
                            this.kP1h.Stop();
                            TimeSpan elapsed = this.kP1h.Elapsed;
                            // Convert.ToInt32 on a double rounds to the nearest integer, with
                            // halves going to the even value: 12.5 s gives 12 and 13.5 s gives 14.
                            UP1z = Convert.ToInt32(elapsed.TotalSeconds);
                            if (this.SPOL != null)
                            {
                                DispatchIfNecessary(new Action(this.UpdateRCPCleanButtonMethod));
                            }
                            // Setting RCPScanComplete ends the "scan running" state that OnClosing
                            // checks.
                            MPJk = MainWindow.APCAction.RCPScanComplete;
                            break;
                        }
                    case RCPEngine.CURRENT_ACTION_GOING_ON.SYSTEM_RESTORATION_STATUS:
                        {
                            // Only stores the engine's restoration status value in jP3b; no UI
                            // change happens here.
                            jP3b = Param1;
                            break;
                        }
                    case RCPEngine.CURRENT_ACTION_GOING_ON.SEARCH_STATUS:
                        {
                            break;
                        }
                    case RCPEngine.CURRENT_ACTION_GOING_ON.FIND_RESULT:
                        {
                            // A non-positive Param1 is not counted as a find.
                            if (Param1 <= 0)
                            {
                                break;
                            }
                            IOChecker.CRegistryProperties.TotalFoundRCPRecords = IOChecker.CRegistryProperties.TotalFoundRCPRecords + 1;
                            if (Common.CommonProperties.RCloningScan && Common.CommonProperties.CloningType)
                            {
                                // In cloning mode the running total is passed through GetKeys
                                // after the increment. Example: a raw count of 3 becomes whatever
                                // GetKeys(3) returns.
                                IOChecker.CRegistryProperties.TotalFoundRCPRecords = IOChecker.CRegistryProperties.GetKeys(IOChecker.CRegistryProperties.TotalFoundRCPRecords);
                            }
                            DispatchIfNecessary(new Action(this.updatefoundRCPRecordsMethod));
                            break;
                        }
                    case RCPEngine.CURRENT_ACTION_GOING_ON.PRE_DELETE:
                        {
                            break;
                        }
                    case RCPEngine.CURRENT_ACTION_GOING_ON.POST_DELETE:
                        {
                            break;
                        }
                    case RCPEngine.CURRENT_ACTION_GOING_ON.FILE_REMOVE:
                        {
                            break;
                        }
                    // Marks the end of a clean. The cleaned count is recorded from the current
                    // total, the found-file counter is incremented, and the total and result list
                    // are emptied. The saved results file is deleted, the completion UI and
                    // summary are shown, and the clean-time counter is incremented.
                    case RCPEngine.CURRENT_ACTION_GOING_ON.BACKUP_FINISHED:
                        {
                            Common.CommonProperties.ExtentedTime = IOChecker.CRegistryProperties.TotalFoundRCPRecords;
                            this.QP1b.SetClearRegistryTotalCleanedRecords(Common.CommonProperties.ExtentedTime);
                            this.QP1b.ClearRegistryTotalFileFoundRecords(this.QP1b.GetClearRegistyTotalFileFoundRecords() + 1);
                            IOChecker.CRegistryProperties.TotalFoundRCPRecords = 0;
                            this.OPOA.Clear();
                            this.setRCPScanningProgressms();
                            try
                            {
                                // The saved results live in results.rcp inside the AppName folder
                                // under the roaming application-data folder. Any error while
                                // deleting it is ignored, so the completion UI still appears.
                                string str = Common.CommonProperties.ReturnFullPath(new string[] { Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Common.CommonProperties.AppName });
                                if (File.Exists(str + "\\results.rcp"))
                                {
                                    File.Delete(str + "\\results.rcp");
                                }
                            }
                            catch (Exception)
                            {
                            }
                            // The completion UI is queued before the summary, so the summary is
                            // drawn over the finished state.
                            DispatchIfNecessary(new Action(this.updateRCPCleanCompleteUI));
                            DispatchIfNecessary(new Action(this.showRCPCleanSummary));
                            // Buttons are re-enabled only if StartRCPClean was asked to disable
                            // them.
                            if (Common.CommonProperties.EnableDisable)
                            {
                                this.DisableButtonsMethod(true, true);
                            }
                            this.QP1b.SetClearRegistryTotalCleanTime(this.QP1b.GetClearRegistryTotalCleanTime() + 1);
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                IP12.IOLog("ScanUpdateCallBack()", ex.Message);
            }
            return 0;
        }

        /// <summary>
        /// Centres tPJb on the working area of its screen, assuming a fixed 1050 by 675 size.
        /// TransformFromDevice.M11 converts device pixels into WPF units. Example at 125% scaling
        /// (factor 0.8) on a 1920 by 1040 working area at 0,0: the area becomes 1536 by 832 and the
        /// size becomes 840 by 540. Left is then (1536-840)/2 = 348 and Top is (832-540)/2 = 146.
        /// </summary>
        public void CenterWindowOnScreen()
        {
            try
            {
                double width = 1050;
                double height = 675;
                System.Windows.Forms.Screen screenFromHandle = System.Windows.Forms.Screen.FromHandle(new WindowInteropHelper(tPJb).Handle);
                PresentationSource source = PresentationSource.FromVisual(tPJb);
                // Before tPJb has a presentation source, the factor falls back to 1.0 and device
                // pixels are used directly.
                double dpiCorrectionFactor = (source != null && source.CompositionTarget != null) ? source.CompositionTarget.TransformFromDevice.M11 : 1.0;
                System.Drawing.Rectangle workingArea = screenFromHandle.WorkingArea;
                int num = (int)Math.Floor(workingArea.Width * dpiCorrectionFactor);
                int num1 = (int)Math.Floor(workingArea.Height * dpiCorrectionFactor);
                tPJb.Left = ((num - width * dpiCorrectionFactor) / 2) + (workingArea.Left * dpiCorrectionFactor);
                tPJb.Top = ((num1 - height * dpiCorrectionFactor) / 2) + (workingArea.Top * dpiCorrectionFactor);
            }
            catch (Exception ex)
            {
                IP12.IOLog("CenterWindowOnScreen()", ex.Message);
            }
        }

        /// <summary>
        /// Opens the Settings window as a modal child, offset 50 right and 20 down from this
        /// window. After it closes, if Settings was left through the permission nag, the RCP
        /// results are reloaded or cleared and TotalIssuesCount is recomputed. The recount uses the
        /// restored record total.
        /// </summary>
        private void settings_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                CloseOpenedWindow();
                CenterWindowOnScreen();
                this.aPOt = new Settings();
                this.aPOt.Activate();
                this.aPOt.Owner = this;
                HideRightMenu();
                // The parent is disabled before ShowDialog. ShowDialog blocks until Settings
                // closes, so EnableParentWindow runs only after that.
                DisableParentWindow(this);
                this.aPOt.Top = this.Top + 20.0;
                this.aPOt.Left = this.Left + 50.0;
                this.aPOt.ShowDialog();
                EnableParentWindow(this);
                if (this.aPOt.bfrompermissionnag)
                {
                    this.aPOt.bfrompermissionnag = false;
                    string str = Convert.ToString(CRegistry.GetKeyValue("ALLScanStatus", ""));
                    // An empty or "0" ALLScanStatus means the last combined scan completed, so
                    // saved results are reloaded. Any other value, such as "1", discards the
                    // in-memory list.
                    if (string.IsNullOrEmpty(str))
                    {
                        this.LoadRCPScanResult();
                    }
                    else if (str == "0")
                    {
                        this.LoadRCPScanResult();
                    }
                    else
                    {
                        this.OPOA.Clear();
                    }
                    IOChecker.CRegistryProperties.TotalFoundRCPRecords = this.OPOA.Count;
                    // The issue total changes with license state. A typed-but-invalid license adds
                    // both ApcIgnoreSectionCount and RCloningWarning. The
                    // NL_ONE_TIME_EMAIL_REGISTER setup adds only ApcIgnoreSectionCount. Every
                    // other case adds neither.
                    if (Common.CommonProperties.SILicense.HasLicenseType() && !Common.CommonProperties.SILicense.HasValidLicenseType())
                    {
                        Common.CommonProperties.TotalIssuesCount = Common.CommonProperties.ApcIgnoreSectionCount + Common.CommonProperties.hpIgnoreSection + Common.CommonProperties.PlanetFTP + Common.CommonProperties.RegistryLargeKeys + IOChecker.CRegistryProperties.TotalFoundRCPRecords + Common.CommonProperties.RCloningWarning;
                    }
                    else if (Common.WICSConst.SetupType == WPurchaseStatus.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                    {
                        Common.CommonProperties.TotalIssuesCount = Common.CommonProperties.ApcIgnoreSectionCount + Common.CommonProperties.hpIgnoreSection + Common.CommonProperties.PlanetFTP + Common.CommonProperties.RegistryLargeKeys + IOChecker.CRegistryProperties.TotalFoundRCPRecords;
                    }
                    else
                    {
                        Common.CommonProperties.TotalIssuesCount = Common.CommonProperties.hpIgnoreSection + Common.CommonProperties.PlanetFTP + Common.CommonProperties.RegistryLargeKeys + IOChecker.CRegistryProperties.TotalFoundRCPRecords;
                    }
                }
                // The reference is dropped so the next click always builds a new Settings window.
                this.aPOt = null;
            }
            catch (Exception ex)
            {
                IP12.IOLog("btnSetting_Click()", ex.Message);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // Copying the handler to a local first means an unsubscribe between the null check and
            // the call cannot cause a null invocation.
            PropertyChangedEventHandler propertyChangedEventHandler = this.PropertyChanged;
            if (propertyChangedEventHandler != null)
            {
                propertyChangedEventHandler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Calls Stop on sP1a, when it is set, before minimizing the window.
        /// </summary>
        private void btnMininmize_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.sP1a != null)
                {
                    this.sP1a.Stop();
                }
                base.WindowState = WindowState.Minimized;
            }
            catch (Exception ex)
            {
                IP12.IOLog("btnMininmize_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Toggles the right-side menu, with tPO0 tracking whether it is open. The click is ignored
        /// while any of gPJp, EPOf or IPOi reports IsBusy. The menu labels are reloaded from
        /// resources on each click, so they follow the current language.
        /// </summary>
        private void btnShowMenu_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.sP1a != null)
                {
                    this.sP1a.Stop();
                }
                if (this.gPJp.IsBusy || this.EPOf.IsBusy || this.IPOi.IsBusy)
                {
                    return;
                }
                this.btnSetting.Content = Common.WICSResource2.LoadString("IDS_SETTINGS_Title");
                this.btnRegisternow.Content = Common.WICSResource2.LoadString("STR_MSG_REGISTER_NOW");
                this.btnCheckforUpdate.Content = Common.WICSResource2.LoadString("IDS_STR_CHECK_FOR_UPDATE");
                this.btnTechnicalSupport.Content = Common.WICSResource2.LoadString("IDS_STR_TECHNICAL_SUPPORT");
                this.btnFaq.Content = Common.WICSResource2.LoadString("IDS_STR_UTILITY_KIT");
                this.btnStartupManager.Content = Common.WICSResource2.LoadString("IDS_StartupManager");
                this.btnWebsite.Content = Common.WICSResource2.LoadString("IDS_STR_WEBSITE");
                this.btnAboutUs.Content = Common.WICSResource2.LoadString("IDS_ABOUT_US_AboutUs");
                this.btnODFromSettings.Content = Common.WICSResource2.LoadString("IDS_STR_OD_Caption");
                this.btnUninsFromSettings.Content = Common.WICSResource2.LoadString("IDS_STR_UNINSTALL_HEADING");
                this.showMoreSettings();
                // Opening blurs pnlRegister and closing removes the blur. The flag flips only
                // after the storyboard starts.
                if (!this.tPO0)
                {
                    this.btnShowMenu.Effect = null;
                    this.pnlRegister.Effect = new BlurEffect();
                    this.ShowHideMenu("sbShowRightMenu", this.btnShowMenu, this.btnShowMenu, this.pnlRightMenu);
                }
                else
                {
                    this.ShowHideMenu("sbHideRightMenu", this.btnShowMenu, this.btnShowMenu, this.pnlRightMenu);
                    this.pnlRegister.Effect = null;
                }
                this.tPO0 = !this.tPO0;
            }
            catch (Exception ex)
            {
                IP12.IOLog("btnShowMenu_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Hides the menu, closes the history panel when cP11 is set, and opens the "TbStartup"
        /// tab.
        /// </summary>
        public void btnStartupManager_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                HideRightMenu();
                if (this.cP11 != null)
                {
                    cHistoryPanel();
                }
                this.OpenOrCloseTabItemsMethod("TbStartup", true, true);
            }
            catch (Exception ex)
            {
                IP12.IOLog("btnStartupManager_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Same sequence as the startup-manager handler, but opens "TbOldDownloadedFiles". Errors
        /// are logged under "btnStartupManager_Click()".
        /// </summary>
        public void btnODFromSettings_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                HideRightMenu();
                if (this.cP11 != null)
                {
                    cHistoryPanel();
                }
                this.OpenOrCloseTabItemsMethod("TbOldDownloadedFiles", true, true);
            }
            catch (Exception ex)
            {
                IP12.IOLog("btnStartupManager_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Same sequence again for "TbUninstall", also logging under "btnStartupManager_Click()".
        /// </summary>
        public void btnUninsFromSettings_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                HideRightMenu();
                if (this.cP11 != null)
                {
                    cHistoryPanel();
                }
                this.OpenOrCloseTabItemsMethod("TbUninstall", true, true);
            }
            catch (Exception ex)
            {
                IP12.IOLog("btnStartupManager_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Looks up the storyboard resource by key and starts it on panel. If the key is missing,
        /// the as-cast yields null and the resulting NullReferenceException is caught and logged.
        /// </summary>
        private void ShowHideMenu(string sbName, Button btn, Button btnToHide, StackPanel panel)
        {
            try
            {
                (base.Resources[sbName] as Storyboard).Begin(panel);
            }
            catch (Exception ex)
            {
                IP12.IOLog("ShowHideMenu()", ex.Message);
            }
        }

        /// <summary>
        /// sP1S is assigned after the nag call, so the LogApplicationSettings call inside
        /// showRegistrationNag sees the value sP1S held before this click.
        /// </summary>
        private void btnRegisternow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.showRegistrationNag("LeftPanel");
                sP1S = "BTN_BuyNow_From_SettingsPanel";
            }
            catch (Exception ex)
            {
                IP12.IOLog("btnRegisternow_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Closes open windows, hides the menu, logs settings and loads the nags in the background.
        /// It then logs a visit action that depends on sSource. "LeftPanel" maps to
        /// SettingsPanel/BTN_RegisterNow and "ActivateNow" maps to OneClickCare/BTN_ActivateNow;
        /// any other value logs nothing extra.
        /// </summary>
        private void showRegistrationNag(string sSource)
        {
            try
            {
                CloseOpenedWindow();
                HideRightMenu();
                LogApplicationSettings(sP1S, DP1D);
                LoadNagsInBackground(false);
                if (sSource == "LeftPanel")
                {
                    this.LogUniqueUserVisitAction(MainWindow.Tabs.SettingsPanel.ToString(), MainWindow.AppActions.BTN_RegisterNow.ToString(), true, true, "", "", "", "", "");
                }
                else if (sSource == "ActivateNow")
                {
                    this.LogUniqueUserVisitAction(MainWindow.Tabs.OneClickCare.ToString(), MainWindow.AppActions.BTN_ActivateNow.ToString(), true, true, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                IP12.IOLog("showRegistrationNag()", ex.Message);
            }
        }

        /// <summary>
        /// Variant that always logs a NagRegistration "Show" action carrying sP1S, and logs it
        /// before the nags are loaded.
        /// </summary>
        private void showRegistrationNagFromOldDownload(string sSource)
        {
            try
            {
                CloseOpenedWindow();
                HideRightMenu();
                LogApplicationSettings(sP1S, DP1D);
                this.LogUniqueUserVisitAction(MainWindow.Nags.NagRegistration.ToString(), MainWindow.AppActions.Show.ToString(), true, true, "", sP1S, "", "", "");
                LoadNagsInBackground(false);
            }
            catch (Exception ex)
            {
                IP12.IOLog("showRegistrationNag()", ex.Message);
            }
        }

        /// <summary>
        /// Cancel starts as true, so the window stays open unless a branch sets it to false. The
        /// only branch that does is ExitOnClose with a typed-but-invalid license. While a scan or
        /// clean is running, the window is restored and an "already running" message is shown. With
        /// ExitOnClose, a backup/restore in progress also blocks exit, and otherwise the free-trial
        /// nag is shown. Without ExitOnClose, a set VP15 is cleared once, and otherwise
        /// CloseMe(true) runs.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            e.Cancel = true;
            if (IsApplicationRunningForegrounded())
            {

                cTransparentKeyPanelVisibility();

                if (WindowState == WindowState.Minimized)
                {
                    if (!this.IsVisible)
                    {
                        this.Show();
                    }
                    base.WindowState = WindowState.Normal;
                    this.Activate();
                    // Setting Topmost to true and then false brings the window to the front
                    // without leaving it pinned above other windows.
                    this.Topmost = true;
                    this.Topmost = false;
                    base.Focus();
                }
                WMessageBox.Show(this, Common.WICSResource2.LoadString("IDS_PROCESS_ALREADY_RUNNING"), Common.CommonProperties.GetAppDisplayName(), MessageBoxButton.OK, WMessageBox.MessageBoxImage.Asterisk, false);
            }
            else if (Common.WICSConst.vConf.ExitOnClose)
            {

                WindowState = WindowState.Normal;
                Activate();
                Topmost = true;
                Topmost = false;
                Focus();
                // A "1" in BackupRestore_Status means a backup or restore is running, so exit is
                // refused with the same message.
                string str = Convert.ToString(CRegistry.GetKeyValue("BackupRestore_Status", ""));
                if (!string.IsNullOrEmpty(str) && str == "1")
                {
                    cTransparentKeyPanelVisibility();
                    WMessageBox.Show(this, Common.WICSResource2.LoadString("IDS_PROCESS_ALREADY_RUNNING"), Common.CommonProperties.GetAppDisplayName(), MessageBoxButton.OK, WMessageBox.MessageBoxImage.Asterisk, false);
                    return;
                }
                if (IsApplicationRunningForegrounded())
                {
                    cTransparentKeyPanelVisibility();
                    WMessageBox.Show(this, Common.WICSResource2.LoadString("IDS_PROCESS_ALREADY_RUNNING"), Common.CommonProperties.GetAppDisplayName(), MessageBoxButton.OK, WMessageBox.MessageBoxImage.Asterisk, false);
                    return;
                }
                if (!Common.CommonProperties.SILicense.HasLicenseType() || Common.CommonProperties.SILicense.HasValidLicenseType())
                {
                    bool flag = true;
                    // The trial nag is suppressed when a window named FrmFreeTrialExpiredNag is
                    // already open, so the two nags never stack.
                    foreach (Window current in Application.Current.Windows)
                    {
                        if (current != null && current.Name == "FrmFreeTrialExpiredNag")
                        {
                            flag = false;
                            break;
                        }
                    }

                    LogUniqueUserVisitAction(WPurchaseStatus.eUTM_BTN_TYPE.btnExitFromTray.ToString(), MainWindow.AppActions.BTN_Click.ToString(), true, false, "", "", "", "", "");
                    CloseAllNags();
                    if (flag)
                    {
                        showFreeTrialNag(eTrialNag.BeforeExit);
                    }
                    return;
                }
                else
                {
                    e.Cancel = false;
                    return;
                }
            }
            else if (VP15)
            {
                VP15 = false;
                return;
            }
            else
            {
                this.CloseMe(true);
                return;
            }
        }

        /// <summary>
        /// When RPCC.StartMonitoring is set, file monitoring is started at close time with
        /// ScanResultCallback as its callback. Then the base close runs and the content is detached
        /// as a logical child.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            try
            {
                if (RPCC.RPCC.StartMonitoring)
                {
                    RPCC.RPCC.StartFileMonitoring(IOChecker.CRegistryProperties.MonitoringFolders, IOChecker.CRegistryProperties.MonitoringFiles, new RPCC.RPCC.MyScanCallbackType(ScanResultCallback));
                }
                base.OnClosed(e);
                this.RemoveLogicalChild(base.Content);
            }
            catch (Exception ex)
            {
                IP12.IOLog("OnClosed()", ex.Message);
            }
        }

        /// <summary>
        /// Reports true while gPJG is Clean or Scan, or while MPJk is any of the five listed scan
        /// actions. OnClosing uses this to refuse closing during work.
        /// </summary>
        private bool IsApplicationRunningForegrounded()
        {
            bool flag = false;
            try
            {
                if (gPJG == MainWindow.SCAction.Clean || gPJG == MainWindow.SCAction.Scan || MPJk == MainWindow.APCAction.SCScan || MPJk == MainWindow.APCAction.TempScan || MPJk == MainWindow.APCAction.RCPScan || MPJk == MainWindow.APCAction.ASPScan || MPJk == MainWindow.APCAction.AIPScan)
                {
                    flag = true;
                }
            }
            catch (Exception ex)
            {
                IP12.IOLog("ExitAppOnScan", ex.Message);
            }
            return flag;
        }

        /// <summary>
        /// On x64 the path is built from %ProgramW6432%, the 64-bit Program Files folder; otherwise
        /// the CSIDL Program Files folder is used. The result is Installed only when
        /// PhotosRecovery.exe exists at that path, and any exception yields NotInstalled.
        /// </summary>
        public void GetProductDetails_PR(out WPurchaseStatus.PBInstalledState sState)
        {
            string str = string.Empty;
            sState = WPurchaseStatus.PBInstalledState.NotInstalled;
            try
            {
                string str1 = Environment.ExpandEnvironmentVariables("%ProgramW6432%");
                if (WPCInfo.GetProcessorArchitecture() == WPurchaseStatus.Platform.X64)
                {
                    str = Path.Combine(str1, "Photos Recovery\\PhotosRecovery.exe");
                }
                else
                {
                    str = Path.Combine(WPCInfo.GetSpecialFolderPath(WPurchaseStatus.CSIDL.CSIDL_PROGRAM_FILES), "Photos Recovery\\PhotosRecovery.exe");
                }
                if (!string.IsNullOrEmpty(str) && File.Exists(str))
                {
                    sState = WPurchaseStatus.PBInstalledState.Installed;
                }
                else
                {
                    sState = WPurchaseStatus.PBInstalledState.NotInstalled;
                }
            }
            catch (Exception ex)
            {
                YPJj.LogErrorMessage(string.Format("{0}|GetProductDetails_PR()|Error:{1}", this, ex.Message));
                sState = WPurchaseStatus.PBInstalledState.NotInstalled;
            }
        }

        /// <summary>
        /// Unlike the Photos Recovery check, x64 systems look under the 32-bit Program Files (x86)
        /// folder. sfolder is appended with a backslash before the exe name.
        /// </summary>
        public void GetProductDetails_AIP(out WPurchaseStatus.PBInstalledState sState, string sfolder)
        {
            string str = string.Empty;
            sState = WPurchaseStatus.PBInstalledState.NotInstalled;
            try
            {
                if (WPCInfo.GetProcessorArchitecture() == WPurchaseStatus.Platform.X64)
                {
                    str = Path.Combine(WPCInfo.GetSpecialFolderPath(WPurchaseStatus.CSIDL.CSIDL_PROGRAM_FILESX86) + "\\" + sfolder, "AdvancedIdentityProtector.exe");
                }
                else
                {
                    str = Path.Combine(WPCInfo.GetSpecialFolderPath(WPurchaseStatus.CSIDL.CSIDL_PROGRAM_FILES) + "\\" + sfolder, "AdvancedIdentityProtector.exe");
                }
                if (!string.IsNullOrEmpty(str) && File.Exists(str))
                {
                    sState = WPurchaseStatus.PBInstalledState.Installed;
                }
                else
                {
                    sState = WPurchaseStatus.PBInstalledState.NotInstalled;
                }
            }
            catch (Exception ex)
            {
                IP12.LogErrorMessage(string.Format("{0}|GetProductDetails_AIP()|Error:{1}", this, ex.Message));
                sState = WPurchaseStatus.PBInstalledState.NotInstalled;
            }
        }

        /// <summary>
        /// sPath always receives the default install location, even when the registry folder is the
        /// one that matched. res is set to 0 and not changed here. Installed requires the HKCU key
        /// at RegKeyPath and a non-empty sPathInReg value, plus the exe in that folder or at sPath.
        /// A missing key or empty value leaves NotInstalled even if the default exe exists.
        /// </summary>
        public void GetProductDetails(out WPurchaseStatus.PBInstalledState sState, out int res, string RegKeyPath, string sFolder, string sName, string sPathInReg, out string sPath)
        {
            sPath = string.Empty;
            sState = WPurchaseStatus.PBInstalledState.NotInstalled;
            res = 0;
            try
            {
                if (WPCInfo.GetProcessorArchitecture() == WPurchaseStatus.Platform.X64)
                {
                    sPath = Path.Combine(WPCInfo.GetSpecialFolderPath(WPurchaseStatus.CSIDL.CSIDL_PROGRAM_FILESX86) + "\\" + sFolder, sName);
                }
                else
                {
                    sPath = Path.Combine(WPCInfo.GetSpecialFolderPath(WPurchaseStatus.CSIDL.CSIDL_PROGRAM_FILES) + "\\" + sFolder, sName);
                }
                string str = string.Empty;
                if (Registry.CurrentUser.OpenSubKey(RegKeyPath) != null)
                {
                    sState = WPurchaseStatus.PBInstalledState.NotInstalled;
                    if (Registry.CurrentUser.OpenSubKey(RegKeyPath) != null)
                    {
                        str = Convert.ToString(Registry.CurrentUser.OpenSubKey(RegKeyPath).GetValue(sPathInReg, string.Empty));
                        if (!string.IsNullOrEmpty(str))
                        {
                            if (File.Exists(Path.Combine(str, sName)))
                            {
                                sState = WPurchaseStatus.PBInstalledState.Installed;
                            }
                            else if (File.Exists(sPath))
                            {
                                sState = WPurchaseStatus.PBInstalledState.Installed;
                            }
                            else
                            {
                                sState = WPurchaseStatus.PBInstalledState.NotInstalled;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                IP12.LogErrorMessage(string.Format("{0}|GetProductDetails()|Error:{1}", this, ex.Message));
                sState = WPurchaseStatus.PBInstalledState.NotInstalled;
            }
        }

        /// <summary>
        /// Returns the default install path under the platform's Program Files folder without
        /// checking that the file exists. On an exception it returns an empty string.
        /// </summary>
        public string GetInstalledAppPath(string sProductFolderName, string sExename)
        {
            string str = string.Empty;
            try
            {
                if (WPCInfo.GetProcessorArchitecture() == WPurchaseStatus.Platform.X64)
                {
                    str = Path.Combine(WPCInfo.GetSpecialFolderPath(WPurchaseStatus.CSIDL.CSIDL_PROGRAM_FILESX86) + "\\" + sProductFolderName, sExename);
                }
                else
                {
                    str = Path.Combine(WPCInfo.GetSpecialFolderPath(WPurchaseStatus.CSIDL.CSIDL_PROGRAM_FILES) + "\\" + sProductFolderName, sExename);
                }
            }
            catch (Exception ex)
            {
                IP12.IOLog("GetInstalledAppPath", ex.Message);
            }
            return str;
        }
    }
}
