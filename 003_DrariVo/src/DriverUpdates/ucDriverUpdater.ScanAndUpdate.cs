/*
 * Runs the driver scan and driver install work for the driver updater control and keeps its list,
 * header and buttons in step with the results. StartScanForDrivers clears the list, reloads
 * exclusions and hands RunDriverScan to a new thread. RunDriverScan resets shared counters on
 * cqVA.pqVB, calls the native ScanForUpdates or ScanInstalledDrivers, saves K6ux and p6ue to their
 * list files and passes completion work to MainWindow.W6XH. The update handlers check connectivity
 * and start install threads. s6Ju and UpdateDrivers pick drivers from K6ux by the indices used as
 * keys in p6ue, and UpdateDrivers copies arrays to unmanaged memory for InstallDrivers and routes
 * its return code to result dialogs. The remaining helpers set header text and button state from
 * updateCount, build backup folder paths and format sizes.
 */
using F6tU;
using i6kl;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using static DriverUpdaterSdk.DriverSdk;
using static i6kl.MainWindow;

namespace DriverUpdates
{
    public partial class ucDriverUpdater : UserControl
    {
        #region Start Scan

        /// <summary>
        /// Starts the stopwatch and records the action and scan area on MainWindow before the scan
        /// thread exists, so they are in place when it runs. The method returns as soon as the
        /// thread is launched, and any exception from this setup is logged rather than thrown.
        /// </summary>
        public void StartScanForDrivers(bool bGetDriverUpdates)
        {
            try
            {
                MainWindow.h6CL.driverScanStopwatch.Start();
                MainWindow.T6j9 = APCAction.DUScan;
                MainWindow.h6CL.scanTypeArea = ScanTypeArea.DriverUpdater;


                // Passed through to the native scan call as its hideProgressWnd argument; 1 is the
                // only value this method ever uses.
                uint bHideProgressWnd = 1;

                // Clearing runs on the calling thread before the scan thread is created, so the
                // list is empty and exclusions are reloaded before the scan starts.
                ClearResults();
                // 96 is passed as the minimum scan time, but RunDriverScan does not use that parameter in
                // the code shown here.
                System.Threading.Thread scanThread = new System.Threading.Thread(() => RunDriverScan(96, bHideProgressWnd, bGetDriverUpdates));

                // The thread is created without setting IsBackground, so it is a foreground thread
                // and keeps the process alive until RunDriverScan returns.
                scanThread.Name = "StartScanForDrivers";
                scanThread.Start();

            }
            catch (Exception ex)
            {
                MainWindow.h6CL.U62d.cV6("StartScanForDrivers | " + ex.Message);
            }
        }


        /// <summary>
        /// Empties the scanned list and then refreshes exclusionList. An exception in either step
        /// is logged, and any step after it in this method is skipped.
        /// </summary>
        public void ClearResults()
        {
            try
            {
                if (lstDriversScanned.Items != null)
                {
                    lstDriversScanned.Items.Clear();
                }

                if (System.IO.File.Exists(F6tU.h6tV.DeviceExclusionsFile))
                {
                    // The exclusion list is reloaded only when its file exists; otherwise exclusionList
                    // keeps its earlier value.
                    exclusionList = ListFiles.ListFileStore.FromXml<DriverExclusions.DriverExclusionList>(System.IO.File.ReadAllText(F6tU.h6tV.DeviceExclusionsFile));
                }
            }
            catch (Exception ex)
            {
                MainWindow.h6CL.U62d.cV6("ClearResultsDU | " + ex.Message);
            }
        }

        /// <summary>
        /// Runs on the thread made by StartScanForDrivers. The native scan call blocks this thread
        /// until it returns; after that, K6ux and p6ue are written to ScannedDriversFile and
        /// SelectedDriversFile.
        /// </summary>
        public void RunDriverScan (int driverScanMinimumTime, uint hideProgressWnd, bool bGetDriverUpdates)
        {
            
            try
            {
                bool bScanRunning = false;

                bScanRunning = MainWindow.h6CL.IsDriverScanRunning();

                // When IsDriverScanRunning reports a scan already running, the reset and the native scan are
                // skipped, but the wrap-up below still runs and stops the timer.
                if (!bScanRunning)
                {
                    // Every counter and flag that the list and header read is reset here, so
                    // counts from an earlier scan do not carry over; pqWC gets a new empty list
                    // rather than being cleared.
                    isScanning = true;
                    Y639 = false;
                    cqVA.pqVB.DriverScanCancelled = false;
                    totalDriverCount = 0;
                    updateCount = 0;
                    listedDriverCount = 0;
                    cqVA.pqVB.QqW7 = 0;
                    cqVA.pqVB.IsDriverScanRunning = true;
                    K6qD.m6qU.p6cH(1);
                    cqVA.pqVB.pqWC = new List<aS9q>();

                    MainWindow.h6CL.setDUCount();
                    MainWindow.h6CL.SetDUTabItemsValue(true);
                    // ShowScanningState is handed to MainWindow.W6XH as a delegate instead of
                    // being called directly on this thread.
                    MainWindow.W6XH(() =>
                    {
                        ShowScanningState();
                    });

                    // Starts as FAIL and is replaced by the cast return value of whichever native
                    // scan runs.
                    DUSDK_ERROR_CODES iError = DUSDK_ERROR_CODES.FAIL;

                    // Both collections are cleared in place only when they exist; a null one is
                    // left null.
                    if (outdatedPositions != null)
                    {
                        outdatedPositions.Clear();
                    }
                    if (p6ue != null)
                    {
                        p6ue.Clear();
                    }
                    // bGetDriverUpdates chooses between ScanForUpdates, which also takes a web
                    // request callback, and ScanInstalledDrivers, which does not. Both get the
                    // drivers folder, the backup path and a fresh path from C6uB().
                    if (bGetDriverUpdates)
                    {
                        iError = (DUSDK_ERROR_CODES)ScanForUpdates(new ProgressCallback(progressCallback),
                                                        new WebRequestCallback(webRequestCallback),
                                                        e6uo,
                                                        G6uP,
                                                        new StringBuilder(h6tV.DriversFolder),
                                                        new StringBuilder(cqVA.pqVB.BackupPath),
                                                        C6uB(),                                                                                   
                                                        j6uJ,
                                                        hideProgressWnd);
                    }
                    else
                    {
                        iError = (DUSDK_ERROR_CODES)ScanInstalledDrivers(new ProgressCallback(progressCallback),
                                                        e6uo,
                                                        G6uP,
                                                        new StringBuilder(h6tV.DriversFolder),
                                                        new StringBuilder(cqVA.pqVB.BackupPath),
                                                        C6uB(),                                                               
                                                        j6uJ,
                                                        hideProgressWnd);
                    }

                    // Both files are written whatever code the native scan returned, using
                    // whatever K6ux and p6ue hold at that point.
                    ListFiles.ListFileStore.Save<aWw.IWs[]>(K6ux, h6tV.ScannedDriversFile);
                    ListFiles.ListFileStore.SaveDictionary<int, aWw.IWs>(p6ue, h6tV.SelectedDriversFile);
                }

                // Raises the stored scan count by one each time a scan finishes, before ShowScanCompleted reports
                // the area's end (enableDisableTabs), which reads both.
                MainWindow.h6CL.X62q.y6cL(MainWindow.h6CL.X62q.n6cK() + 1);

                cqVA.pqVB.IsDriverScanRunning = false;

                // bScanRunning is handed to ScanCompletionState so the completion view can tell
                // whether this call ran a scan or found one already running.
                MainWindow.W6XH(new ScanCompletionState { scanWasRunning = bScanRunning, owner = this }.ShowScanCompleted);

                MainWindow.h6CL.driverScanStopwatch.Stop();

                TimeSpan ts = MainWindow.h6CL.driverScanStopwatch.Elapsed;

                // ts.ToString() gives text such as 00:01:23.4567890, and Split('.')[0] keeps
                // 00:01:23. That cut string is what reaches the log, with cqVA.pqVB.QqW7 as the
                // file total.
                MainWindow.h6CL.U62d.wV9("DU Scan: Done", string.Format("Total Time Taken : {0}, Total Files: {1}", String.Format("{0:hh:mm:ss}", ts.ToString().Split('.')[0]), cqVA.pqVB.QqW7));

                // Only when v6Cv is set does this scan call enableDisable_IndividualScan(true);
                // otherwise that state is left as it is.
                if (MainWindow.h6CL.v6Cv)
                {
                    
                    MainWindow.h6CL.enableDisable_IndividualScan(true);
                }

                // Runs after the completion view has been handed to MainWindow.W6XH, and writes
                // the names of the pqWC entries marked bManualFix.
                SaveOutdatedDriverList();

                // The flag is cleared only after it has been read just above, so the enableDisable_IndividualScan call
                // applies to this scan only.
                MainWindow.h6CL.v6Cv = false;
                
                isScanning = false;
                Y639 = false;

                MainWindow.h6CL.UpdateCountInReg();
            }
            catch (Exception ex)
            {
                MainWindow.h6CL.U62d.cV6("StartScan | " + ex.Message);
            }
        }

        /// <summary>
        /// Builds a flat string of category index and driver name pairs, each part followed by a
        /// semicolon, and passes it to SetDeviceIconIDNDriverName. For two manual-fix drivers with
        /// indices 2 and 5, named Audio and Net, the string is 2;Audio;5;Net;. With none, an empty
        /// string is passed. If pqWC is null, the exception is logged and nothing is passed.
        /// </summary>
        private void SaveOutdatedDriverList()
        {
            string driverUpdatesString = string.Empty;
            try
            {                
                // ToList takes a snapshot of the matching entries before the loop starts, so the
                // loop works on that fixed list.
                foreach (ucDriverUpdater.aS9q driver in cqVA.pqVB.pqWC.Where(i => i.bManualFix == true).ToList())
                {
                    driverUpdatesString = driverUpdatesString + driver.GetCategoryIndex() + ";" + driver.driverName + ";";
                }
                s6WG.E6Ww.SetDeviceIconIDNDriverName(driverUpdatesString);
            }
            catch (Exception ex)
            {
                MainWindow.h6CL.U62d.cV6("StartScan | " + ex.Message);
            }
        }

        #endregion

        #region Update Selected Drivers
        /// <summary>
        /// button 'Update Now' click handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void s6Ju(object sender, EventArgs e)
        {
            try
            {
                // Connectivity is checked first. With no connection, the error message is shown
                // and nothing else runs, not even the empty-list check.
                bool bConnected = AqsZ.LqsN.Oqsf();

                if (!bConnected) //not internet connection
                {
                    MainWindow.h6CL.M6GB(MainWindow.h6CL, vqdk.IqdW.LoadString("IDS_ERORR_UPDATE"), false);
                    return;
                }

                string szDriverName = string.Empty;
                // With a null sender the driver name comes from the e63S field. Otherwise it is
                // read from the sender's Tag, which Convert.ToString turns into an empty string
                // when the Tag is null.
                if (sender == null)
                {
                    szDriverName = e63S;
                }
                else
                {
                    szDriverName = Convert.ToString(((FrameworkElement)sender).Tag);
                }

                if (lstDriversScanned.Items.Count <= 0)
                {
                    i6kl.MainWindow.h6CL.M6GB(ownerWindow, vqdk.IqdW.LoadString("IDS_MESSAGE_DRIVER_NO_DATA_AVAILABLE"), false);
                    return;
                }

                // Both arrays hold exactly one slot. GetDriverDetails fills them first, and a
                // matching entry in the loop below overwrites slot 0.
                int ArraySize = 1;

                aWw.IWs[] NewFoundDrivers = new aWw.IWs[ArraySize];
                aWw.IWs[] driversToUpdate = new aWw.IWs[ArraySize];

                GetDriverDetails(szDriverName, ref NewFoundDrivers, ref driversToUpdate);

                int iDriverIndex = -1;
                aS9q driver = null;
                // The loop matches by driverName and stops only at an entry whose index (wS9B) is
                // a key in p6ue. A name match without such a key still sets driver and
                // iDriverIndex but keeps searching, so the last such match wins when none has a
                // key.
                for (int i = 0; i < lstDriversScanned.Items.Count; i++)
                {
                    ucDriverUpdater.aS9q item = (ucDriverUpdater.aS9q)lstDriversScanned.Items[i];

                    if (item.driverName == szDriverName)
                    {
                        driver = item;

                        iDriverIndex = driver.wS9B();

                        if (p6ue.TryGetValue(iDriverIndex, out aWw.IWs IUpdatedDrv))
                        {                            
                            var keyValuePair = new KeyValuePair<int, aWw.IWs>(iDriverIndex, IUpdatedDrv);
                            // The old driver comes from K6ux at the same index that keys p6ue,
                            // pairing the scanned entry with the one held in p6ue. For index 4,
                            // K6ux[4] goes to driversToUpdate and p6ue[4] to NewFoundDrivers.
                            driversToUpdate[0] = K6ux[keyValuePair.Key];
                            NewFoundDrivers[0] = keyValuePair.Value;
                            break;
                        }
                    }
                }

                // All the state the worker needs is captured in one SingleDriverUpdate object, so
                // the thread and the dialog share the same instance.
                SingleDriverUpdate update = new SingleDriverUpdate { driversToUpdate = driversToUpdate, newDrivers = NewFoundDrivers, driverIndex = iDriverIndex, item = driver, driverName = szDriverName, owner = this };
                Thread processPresetDU = new Thread(new ThreadStart(delegate ()
                {
                    //Statusbar Start
                    MainWindow.h6CL.Q6w1(true, MainWindow.eFixAllModule.DU);
                    // InstallUpdate installs the driver and applies the result to the list (SingleUpdateResult.ShowResult).
                    update.InstallUpdate();
                }));

                // The thread is started before ShowDownloadDialog is handed to MainWindow.W6XH,
                // and this method does not wait for either to finish.
                processPresetDU.Start();
                MainWindow.W6XH(update.ShowDownloadDialog);
                
                
            }
            catch (Exception ex)
            {
                MainWindow.h6CL.U62d.cV6("btnUpdateSelectedDrivers_Click- " + ex.Message);
            }
        }
        /// <summary>
        /// When MainWindow.D6XU() returns false, a6uU is handed to MainWindow.W6XH and nothing else
        /// happens. Otherwise the connectivity check, the p6ue count and the W6uD thread decide the
        /// outcome.
        /// </summary>
        public void i6J3(object sender, EventArgs e)
        {
            try
            {
                if (!MainWindow.D6XU())
                {
                    MainWindow.W6XH(a6uU);
                }
                else
                {
                    bool bConnected = AqsZ.LqsN.Oqsf();

                    if (!bConnected) //not internet connection
                    {
                        MainWindow.h6CL.M6GB(MainWindow.h6CL, vqdk.IqdW.LoadString("IDS_ERORR_UPDATE"), false);
                        return;
                    }

                    // An empty p6ue means there is nothing to install, so Y6wF runs and VqWm is
                    // set false without starting a thread.
                    if (p6ue.Count == 0)
                    {
                        MainWindow.h6CL.Y6wF();
                        cqVA.pqVB.VqWm = false;
                    }
                    else
                    {
                        //Statusbar Start
                        MainWindow.h6CL.Q6w1(true, MainWindow.eFixAllModule.DU);
                        // W6uD runs on its own thread, and the method goes on without waiting for
                        // it.
                        Thread processUpdates = new Thread(new ThreadStart(W6uD));
                        processUpdates.Start(); 
                        // The manual-search notice and the progress dialog are shown only for real
                        // UI clicks, not when this is called with a null sender.
                        if (sender != null)
                        {
                            MainWindow.W6XH(() =>
                            {
                                MainWindow.ShowMainSummaryNotify_Debugging(vqdk.IqdW.LoadString("IDS_DU_PROMPT_MANUAL_SERCH_DESC"));
                            });
                            MainWindow.W6XH(h6ut);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MainWindow.h6CL.U62d.cV6("btnUpdateSelectedDrivers_Click- " + ex.Message);
            }
        }

        #endregion


        /// <summary>
        /// Writes p6ue to SelectedDriversFile first and then reloads K6ux from ScannedDriversFile,
        /// so the in-memory scanned array is replaced by what that file holds.
        /// </summary>
        public void UpdateDbAfterUpdate()
        {
            try
            {
                MainWindow.h6CL.U62d.cV6(String.Format("UserUpdates count : {0}", p6ue.Count));

                ListFiles.ListFileStore.SaveDictionary<int, aWw.IWs>(p6ue, F6tU.h6tV.SelectedDriversFile);
                ListFiles.ListFileStore.Load<aWw.IWs[]>(ref K6ux, h6tV.ScannedDriversFile);
            }
            catch (Exception ex)
            {
                MainWindow.h6CL.U62d.cV6("UpdatedbAfterUpdate- " + ex.Message);
            }
        }


        /// <summary>
        /// Passes two nulls to MainWindow.h6CL.A6ss and logs any exception it throws.
        /// </summary>
        private void K6J0(object sender, RoutedEventArgs e)
        {
            try
            {
                MainWindow.h6CL.A6ss(null, null);
                
            }
            catch (Exception ex)
            {
                MainWindow.h6CL.U62d.cV6("btnRegisterNow_Click- " + ex.Message);
            }
        }

        /// <summary>
        /// Returns the raw result of the native InstallDrivers, or 0 when an exception happens
        /// before InstallDrivers returns. The input arrays are copied to unmanaged memory and
        /// passed with their counts, and the UI outcome is handed to MainWindow.W6XH according to
        /// the return code.
        /// </summary>
        public int UpdateDrivers(aWw.IWs[] drvs, aWw.IWs[] drvsActual, int driverCount, UPDATE_FLAGS enUpdateFlags, string refInstDU)
        {
            int iInstallResult = 0;
            try
            {                
                // isUpdating stays true for the whole native call and is cleared in the finally
                // block below, including when an exception is thrown.
                isUpdating = true;

                IntPtr unmanagedPointerDriversToUpdate = IntPtr.Zero;
                IntPtr unmanagedPointerNewDrivers = IntPtr.Zero;
                IntPtr unmanagedPointerDriversUpdatedOrInstall = IntPtr.Zero;
                IntPtr unmanagedPointerDriversNotUpdated = IntPtr.Zero;

                aWw.IWs[] IdriversUpdatedOrInstall = null;
                aWw.IWs[] IdriversNotUpdated = null;

                try
                {
                    // A null input leaves its pointer as IntPtr.Zero, and that zero pointer is
                    // what InstallDrivers receives in that case.
                    if (drvs != null)
                        unmanagedPointerDriversToUpdate = NativeMarshalling.StructArrayMarshaller.CopyToUnmanaged<aWw.IWs>(ref drvs);

                    if (drvsActual != null)
                        unmanagedPointerNewDrivers = NativeMarshalling.StructArrayMarshaller.CopyToUnmanaged<aWw.IWs>(ref drvsActual);

                    // Keeps the K6ux entries whose position is a key in p6ue, in K6ux order. With
                    // five scanned entries and p6ue keys 1 and 3, the array is K6ux[1], K6ux[3],
                    // and knvCount becomes 2. A null K6ux throws here, and the inner catch logs
                    // it.
                    IdriversUpdatedOrInstall =
                        K6ux.Select((driver, index) => new { driver, index }).
                        Where(x => p6ue.ContainsKey(x.index)).
                        Select(x => x.driver).ToArray();

                    if (IdriversUpdatedOrInstall != null)
                        unmanagedPointerDriversUpdatedOrInstall = NativeMarshalling.StructArrayMarshaller.CopyToUnmanaged<aWw.IWs>(ref IdriversUpdatedOrInstall);

                    if (drvsActual != null)
                    {
                        // Filters drvsActual by comparing each entry, as an object, against null,
                        // then copies the result to its own unmanaged block.
                        IdriversNotUpdated =
                            drvsActual.Where(r => (object)r != null).ToArray();
                        unmanagedPointerDriversNotUpdated = NativeMarshalling.StructArrayMarshaller.CopyToUnmanaged<aWw.IWs>(ref IdriversNotUpdated);
                    }

                    // drvCount follows drvs, not drvsActual, and is 0 when drvs is null; opzCount
                    // is always passed as 0.
                    int drvCount = 0;
                    if (drvs != null) drvCount = drvs.Length;

                    int knvCount = 0;
                    if (IdriversUpdatedOrInstall != null) knvCount = IdriversUpdatedOrInstall.Length;

                    int opzCount = 0;

                    iInstallResult = InstallDrivers(new ProgressCallback(progressCallback),
                                         e6uo,
                                         G6uP,
                                         new StringBuilder(h6tV.DriversFolder),
                                         new StringBuilder(cqVA.pqVB.BackupPath),
                                         C6uB(),
                                         j6uJ,
                                         new SingleProgressCallback(DownloadProgressCallback),
                                         unmanagedPointerDriversToUpdate, unmanagedPointerNewDrivers,
                                         drvCount,
                                         unmanagedPointerDriversUpdatedOrInstall, unmanagedPointerDriversNotUpdated,
                                         knvCount,
                                         sdkName, opzCount);


                    // Return code 1 is treated as success, 18 as no drivers to install and 2 as
                    // not supported. Every other value is shown as a failure. The update dialog
                    // shows the result through InstallResultDialog (and UpdateErrorStatus for an error code).
                    InstallResultDialog installResult = new InstallResultDialog { tSqA = this, tSqb = drvs };
                    if (iInstallResult == 1)
                    {
                        cqVA.pqVB.VqWm = true;
                        MainWindow.W6XH(() =>
                        {
                            try
                            {
                                MainWindow.ShowMainSummaryNotify_Debugging(vqdk.IqdW.LoadString("IDS_INSTALL_DRIVER_FINISH_2"));
                            }
                            catch { }
                            // On success the dialog's bSqG is handed to MainWindow.W6XH from
                            // inside the outer delegate, after the summary notice. An exception
                            // from the notice is swallowed, so bSqG is still handed on.
                            MainWindow.W6XH(installResult.bSqG);
                        });

                    }
                    else
                    {

                        if (iInstallResult == 18) //If No update,we need to call show info rather than InstallDrives progresscallback screen
                        {
                            cqVA.pqVB.VqWm = false;

                            MainWindow.W6XH(() =>
                            {
                                MainWindow.ShowMainSummaryNotify_Debugging(F6tU.h6tV.LoadString("IDS_NODRIVERS"));
                            });
                            MainWindow.W6XH(installResult.ShowStopped);
                        }
                        else if (iInstallResult == 2)//iUS_NO_SUPPORTED
                        {
                            cqVA.pqVB.VqWm = false;
                            MainWindow.W6XH(() =>
                            {
                                MainWindow.ShowMainSummaryNotify_Debugging(F6tU.h6tV.LoadString("IDS_CHECKPC"));
                            });
                            MainWindow.W6XH(installResult.ShowFailed);
                        }
                        else
                        {
                            cqVA.pqVB.VqWm = false;
                            // The raw code is cast to DUSDK_ERROR_CODES before the lambda, so
                            // UpdateErrorStatus gets the value even when it is not a named member
                            // of the enum.
                            DUSDK_ERROR_CODES error = (DUSDK_ERROR_CODES)iInstallResult;

                            MainWindow.W6XH(() =>
                            {
                                try
                                {
                                    MainWindow.ShowMainSummaryNotify_Debugging(F6tU.h6tV.LoadString("IDS_SUMMARY_DRIVER_UPDATE_FAILED_"));
                                }
                                catch { }
                                // As on the success path, a failing notice does not stop the error
                                // dialog from being handed on.
                                MainWindow.W6XH(new UpdateErrorStatus { error = error, installResult = installResult }.ShowError);
                            });
                        }
                    }
                }
                catch (Exception ex)
                {
                    MainWindow.h6CL.U62d.cV6("UpdateDrivers | " + ex.Message);
                }
                finally
                {
                    // CleanUp unmanaged resources. 
                    // Clean all active drivers
                    if (unmanagedPointerDriversToUpdate != IntPtr.Zero)
                        Marshal.FreeHGlobal(unmanagedPointerDriversToUpdate);

                    if (unmanagedPointerNewDrivers != IntPtr.Zero)
                        Marshal.FreeHGlobal(unmanagedPointerNewDrivers);

                    unmanagedPointerDriversToUpdate = IntPtr.Zero;
                    unmanagedPointerNewDrivers = IntPtr.Zero;

                    isUpdating = false;
                }
            }
            catch (Exception ex)
            {
                MainWindow.h6CL.U62d.cV6("UpdateDrivers | " + ex.Message);
            }
            return iInstallResult;
        }
        /// <summary>
        /// Returns true only for an exact match on all four fields. For example, a device whose
        /// latest available version differs from the excluded entry is not treated as excluded.
        /// </summary>
        private bool IsItemAutoExcluded(DriverExclusions.ExcludedDevice device)
        {
            try
            {
                // An item counts as excluded only when name, hardware ID, installed version and
                // latest version all match an entry. If exclusionList is null, the exception is logged and
                // the method returns false.
                if (exclusionList.device.Any(i => i.driverName == device.driverName && i.hardwareID == device.hardwareID && i.installedVersion == device.installedVersion && i.latestAvailableVersion == device.latestAvailableVersion))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                MainWindow.h6CL.U62d.cV6("IsItemAutoExcluded | " + ex.Message);
            }
            // Reached when no entry matches or after an exception has been logged.
            return false;


        }



        /// <summary>
        /// Progress callback passed to InstallDrivers. It logs and shows a message only when
        /// unitCounter is not negative and totalUnits is positive, and it returns true on every
        /// call. For 0 of 2048 units, the downloaded part comes back empty from FormatSize and is
        /// shown as 0 KB.
        /// </summary>
        public bool DownloadProgressCallback(PROGRESS_TYPE emType, Int64 unitCounter, Int64 totalUnits, int nPercentCompleted, int nFileCount, int nFileIndex)
        {
            if (unitCounter >= 0 && totalUnits > 0)
            {
                
                string szDownload = string.Empty;
                string szTotal = string.Empty;

                FormatSize(unitCounter, ref szDownload);
                FormatSize(totalUnits, ref szTotal);

                if (string.IsNullOrEmpty(szDownload))
                {
                    szDownload = "0 KB";
                }

                string strMessage = string.Format("Downloaded {0} of {1}", szDownload, szTotal);

                MainWindow.h6CL.U62d.cV6(strMessage);

                MainWindow.W6XH(new DownloadProgressStatus { message = strMessage, state = new DownloadProgressState { owner = this, fileIndex = nFileIndex } }.ShowDownloadProgress);
            }

            return true;
        }


        #region UI Controls


        /// <summary>
        /// Sets the header, the no-item panels and the two clean buttons from the cancel flag,
        /// updateCount and cqVA.pqVB.Iqts. A cancelled scan with no updates shows the aborted
        /// header. With bShowControls false it then shows scanNoItemfound and returns before the
        /// buttons are touched.
        /// </summary>
        public void EnableDisableControls(bool bShowControls = true)
        {
            try
            {
                bool bEnable = false;

                if (cqVA.pqVB.DriverScanCancelled && updateCount == 0)
                {
                    UpdateHeaderText(vqdk.IqdW.LoadString("IDS_DRIVER_DETAILS_SCAN_ABORTED"), "");

                    if (!bShowControls)
                    {
                        scanNoItemfound.Visibility = Visibility.Visible;
                        return;
                    }
                    else
                    {
                        txtNoItemfound.Text = vqdk.IqdW.LoadString("IDS_MESSAGE_DRIVER_NOT_FOUND");

                        if (listedDriverCount == 0)
                        {
                            ShowHideNoItemFound(true);
                        }
                    }

                }
                else
                {
                    ShowHideScanNotStartedControls(false);

                    if (updateCount > 0)
                    {
                        // Singular and plural header strings are chosen by the count; both take
                        // updateCount as their format argument.
                        if (updateCount == 1)
                        {
                            UpdateHeaderText(string.Format(vqdk.IqdW.LoadString("IDS_DU_HEADER_NEW_DRIVER"), updateCount), string.Format(vqdk.IqdW.LoadString("IDS_DU_HEADER_NEW_DRIVER_DESC"), updateCount));
                        }
                        else
                        {
                            UpdateHeaderText(string.Format(vqdk.IqdW.LoadString("IDS_DU_HEADER_NEW_DRIVERS"), updateCount), string.Format(vqdk.IqdW.LoadString("IDS_DU_HEADER_NEW_DRIVERS_DESC"), updateCount));

                        }
                    }
                    else
                    {
                        UpdateHeaderText(string.Format(vqdk.IqdW.LoadString("IDS_DRIVER_DETAILS_DRIVER_UPDATED"), updateCount), "");
                    }
                }

                // Iqts overrides the count: when it is set, both buttons are disabled even if
                // updates were found. Otherwise updateCount 3, for example, enables both buttons
                // and shows txtJunkEntries, while 0 disables them and collapses it.
                if (cqVA.pqVB.Iqts)
                {
                    bEnable = false;
                }
                else
                {
                    if (updateCount > 0)
                    {
                        bEnable = true;
                    }
                    else
                    {
                        bEnable = false;
                    }
                }

                CleanNow.IsEnabled = bEnable;
                btnCleanNowUpper.IsEnabled = bEnable;

                if (bEnable)
                {
                    txtJunkEntries.Visibility = Visibility.Visible;
                }
                else
                {
                    txtJunkEntries.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                MainWindow.h6CL.U62d.cV6("UCDriverUpdater | EnableDisableControls " + ex.Message);
            }
        }
        /// <summary>
        /// true shows both no-item elements with the scanning-in-progress text. false collapses
        /// them and leaves the text unchanged.
        /// </summary>
        public void ShowHideScanningInProgressControls(bool bScanCompleted)
        {
            try
            {
                if (bScanCompleted)
                {
                    scanNoItemfound.Visibility = Visibility.Visible;
                    txtNoItemfound.Visibility = Visibility.Visible;
                    txtNoItemfound.Text = vqdk.IqdW.LoadString("IDS_STR_DRIVER_SCANNING_IN_PROGRESS");
                }
                else
                {
                    scanNoItemfound.Visibility = Visibility.Collapsed;
                    txtNoItemfound.Visibility = Visibility.Collapsed;
                }

            }
            catch (Exception ex)
            {
                MainWindow.h6CL.U62d.cV6("UCDriverUpdater | ShowHideScanningInProgressControls " + ex.Message);
            }
        }

        /// <summary>
        /// An empty or null description collapses the description line and sets the heading's top
        /// margin to 0. Any other text shows the description and pulls the heading up with a top
        /// margin of -27.
        /// </summary>
        public void UpdateHeaderText(string strHeader, string strHeaderDesc)
        {
            try
            {
                TxtAppHeading.Text = strHeader;
                TxtAppHeadingDesc.Text = strHeaderDesc;

                if (string.IsNullOrEmpty(strHeaderDesc))
                {
                    TxtAppHeading.Margin = new Thickness(20, 0, 0, 0);
                    TxtAppHeadingDesc.Visibility = Visibility.Collapsed;
                }
                else
                {
                    TxtAppHeading.Margin = new Thickness(20, -27, 0, 0);
                    TxtAppHeadingDesc.Visibility = Visibility.Visible;
                }

            }
            catch (Exception ex)
            {
                MainWindow.h6CL.U62d.cV6("UpdateHeaderText | UCDriverUpdater" + ex.Message);
            }
        }

        #endregion
        #region Backup
        public StringBuilder C6uB()
        {
            // Each call builds a fresh backup folder path under SdkTempFolder with a new random number as
            // its name, so two calls never share a StringBuilder and normally never share a
            // folder.
            return new StringBuilder().Append(System.IO.Path.Combine(SdkTempFolder, GenerateRandomNumber().ToString()));
        }

        /// <summary>
        /// Stores the given StringBuilder reference in the static a6un field. No copy is made, so
        /// later changes made through the caller's reference show up there too.
        /// </summary>
        public static void M6uA(StringBuilder val)
        {
            a6un = val;
        }

        /// <summary>
        /// The returned value comes from the first eight of sixteen bytes from
        /// RNGCryptoServiceProvider, read as an unsigned 64-bit integer, so any ulong value can
        /// come back. If an exception is thrown, it is logged and the value set so far is returned.
        /// </summary>
        public static ulong GenerateRandomNumber()
        {
            ulong randomNumber = 0;

            try
            {
                randomNumber = (ulong)(random.NextDouble() * 100000000000000);

                byte[] randomBytes = new byte[16];

                new RNGCryptoServiceProvider().GetBytes(randomBytes);

                randomNumber = BitConverter.ToUInt64(randomBytes, 0);
                randomBytes = null;
            }
            catch (Exception ex)
            {
                MainWindow.h6CL.U62d.cV6("GenerateRandomNumber - " + ex.Message);
            }
            return randomNumber;
        }

        /// <summary>
        /// Hands R6Jv an empty buffer together with its capacity of 11, then returns whatever text
        /// R6Jv left in it; a buffer left empty yields an empty string.
        /// </summary>
        public static string FormatByteSize(Int64 size)
        {
            StringBuilder buffer = new StringBuilder(11);
            R6Jv(size, buffer, buffer.Capacity);

            return buffer.ToString();
        }
        /// <summary>
        /// Zero and negative sizes yield an empty string instead of calling FormatByteSize, and
        /// DownloadProgressCallback then shows that empty string as 0 KB.
        /// </summary>
        private void FormatSize(Int64 size, ref string formattedSize)
        {
            //This function converts Byte size to KB and MB
            if (size <= 0)
            {
                formattedSize = string.Empty;
            }
            else
            {
                formattedSize = FormatByteSize(size);
            }
        }
        /// <summary>
        /// &lt;&lt; binds tighter than &amp;, and &amp; tighter than |, so this is (leftPart
        /// &lt;&lt; 32) | (rightPart &amp; 0xffffffff): the low 32 bits of rightPart form the low
        /// half. For leftPart 1 and rightPart 5 the result is 4294967301. For rightPart -1 only
        /// 0xFFFFFFFF is kept, giving 8589934591.
        /// </summary>
        public static Int64 MakeInt64(Int64 leftPart, Int64 rightPart)
        {
            return (leftPart << 32 | rightPart & 0xffffffffL);
        }
        #endregion
    }
}
