/*
 * Drives the main window of a cleanup program: it prompts for and downloads database updates on a
 * BackgroundWorker, throttles scan-progress callbacks, fills result headers with item counts and
 * sizes, centres the window, opens the settings dialog, toggles the side menu, runs the
 * registration prompts, blocks closing while work is in progress, and checks whether companion
 * programs are installed. UI work is marshalled through RunOnUIThread. Scan and update state is
 * shared through static fields on AppGlobals and ApplicationData, so these methods read values
 * other code has set. Most methods wrap their body in try/catch and pass a label and the exception
 * message to U62d.e or another logger, so a failure stops that method without reaching the caller.
 */
using SATUtil;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using PBSharedEntities;
using PBSharedModel;
using Advanced_PC_Cleanup;

namespace APC
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Handlers are stored in the field at through explicit add/remove accessors, and
        /// OnPropertyChanged raises whatever that field holds.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { at += value; }
            remove { at -= value; }
        }

        private void OnPropertyChanged(string propertyName)
        {
            // The delegate is copied to a local before the null check, so a handler removed on
            // another thread between the check and the call cannot leave a null delegate to
            // invoke.
            PropertyChangedEventHandler handler = at;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #region Private Methods

        /// <summary>
        /// Writes ApplicationData.scanAborted into D6CW; while D6CW is still null the call does
        /// nothing.
        /// </summary>
        public void SetControlsIfScanAborted()
        {
            try
            {
                if (D6CW != null)
                    D6CW.Text = ApplicationData.scanAborted;
            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so the caller carries on as if the update had
                // succeeded.
                U62d.e("setControlsIfScanAborted()", ex.Message);
            }
        }

        private void SetDBVersionOnOverviewTab()
        {
            try
            {
            }
            catch (Exception ex)
            {
                U62d.e("setDBVersionOnOverviewTab()", ex.Message);
            }
        }

        /// <summary>
        /// Asks the user whether to download a database update and, on consent, runs the download
        /// on a BackgroundWorker whose completion handler refreshes the version display.
        /// </summary>
        private void checkForDbUpdates()
        {
            try
            {
                // Prompts only when no update check has been recorded (uLastDBUpdateCheck is 0) or
                // when bAppUpdatedMalwareDB is set; otherwise the call does nothing.
                if (AppGlobals.uLastDBUpdateCheck == 0 || AppGlobals.bAppUpdatedMalwareDB)
                {
                    bool bDownloadDB = false;
                    // The prompt runs through RunOnUIThread, and the lambda writes the user's
                    // answer into the local bDownloadDB, which the next check reads.
                    RunOnUIThread(() => { bDownloadDB = ShowDBNagProcess(""); });

                    if (bDownloadDB)
                    {
                        // Clearing the flag before the download starts means a later call prompts
                        // again only if uLastDBUpdateCheck is still 0.
                        AppGlobals.bAppUpdatedMalwareDB = false;
                        RunOnUIThread(ShowDBDownloadProgress);

                        // A new worker is created for each download; both handlers are attached
                        // before RunWorkerAsync so the DoWork and completed events are not missed.
                        BackgroundWorker bgWorker = new BackgroundWorker();
                        bgWorker.WorkerReportsProgress = true;
                        bgWorker.DoWork += new DoWorkEventHandler(bgWorker_Download_DoWork);
                        bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_Download_Completed);
                        bgWorker.RunWorkerAsync();

                        // The prompt is hidden as soon as the worker has started, without waiting
                        // for the download to finish; progress is left to ShowDBDownloadProgress.
                        RunOnUIThread(HideDBNag);
                    }
                    else
                    {
                        // When the user declines, the pending-update flag is cleared.
                        ApplicationData.bDBUpdatePending = false;
                    }
                }
            }
            catch (Exception ex)
            {
                U62d.e("downloadDBUpdates()", ex.Message);
            }
        }

        /// <summary>
        /// Clicking the database version label calls SetfrmDBNagHelper(false) and then the same
        /// gated check, so the click only prompts when the condition in checkForDbUpdates holds.
        /// </summary>
        private void LblDatabaseVersion_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                SetfrmDBNagHelper(false);
                checkForDbUpdates();
            }
            catch (Exception ex)
            {
                U62d.e("LblDatabaseVersion_MouseDown()", ex.Message);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. Because the exception is caught here,
        /// RunWorkerCompletedEventArgs.Error stays null and the completed handler runs the same way
        /// whether or not the download succeeded.
        /// </summary>
        private void bgWorker_Download_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                DownLoadProgramDataFile();
            }
            catch (Exception ex)
            {
                U62d.e("LblDatabaseVersion_MouseDown()", ex.Message);
            }
        }

        /// <summary>
        /// Raised after DoWork returns. It clears bAppUpdatedMalwareDB again and refreshes the
        /// version display on the UI thread.
        /// </summary>
        private void bgWorker_Download_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                AppGlobals.bAppUpdatedMalwareDB = false;
                RunOnUIThread(UpdateDBVersionUI);
            }
            catch (Exception ex)
            {
                U62d.e("LblDatabaseVersion_MouseDown()", ex.Message);
            }
        }

        /// <summary>
        /// B6jt counts calls. Only every 50th call queues work on the UI thread: calls 1 to 49 only
        /// increment, and calls 50, 100 and so on post, which keeps dispatcher traffic low during a
        /// fast scan.
        /// </summary>
        public void setODProgress(string sDriveOrPath)
        {
            try
            {
                B6jt++;

                if (B6jt % 50 == 0)
                {
                    RunOnUIThread(delegate ()
                    {
                    });
                }

            }
            catch (Exception ex)
            {
                // Errors here go to Log.pa as "<window>|setODProgress|Error:<message>" rather than
                // to U62d.e.
                Log.pa(string.Format("{0}|setODProgress|Error:{1}", this.ToString(), ex.Message));
            }
        }
        /// <summary>
        /// Works like setODProgress with its own counter X6jW and a stride of 630, so the UI is
        /// touched on calls 630, 1260, 1890 and so on.
        /// </summary>
        public void setLargeFilesProgress(string sDriveOrPath)
        {
            try
            {
                X6jW++;

                if (X6jW % 630 == 0)
                {
                    RunOnUIThread(delegate ()
                    {
                    });
                }

            }
            catch (Exception ex)
            {
                Log.pa(string.Format("{0}|setLargeFilesProgress|Error:{1}", this.ToString(), ex.Message));
            }
        }

        /// <summary>
        /// Queues a delegate through RunOnUIThread; only an exception raised while queuing is
        /// caught here.
        /// </summary>
        public void ScanUpdateSCDelegateControl(long lSelectedItemsJunkSize, long lSelectedItemsCountOfIssues, string sPathOrDrive)
        {
            try
            {
                RunOnUIThread(delegate ()
                {
                });
            }
            catch (Exception ex)
            {
                U62d.e("ScanUpdateSCDelegateControl()", ex.Message);
            }
        }

        public void ScanUpdateAPCDelegateControl(long lSelectedItemsJunkSize, long lSelectedItemsCountOfIssues, string sPathOrDrive)
        {
            try
            {
                RunOnUIThread(delegate ()
                {
                });
            }
            catch (Exception ex)
            {
                U62d.e("ScanUpdateSCDelegateControl()", ex.Message);
            }
        }

        /// <summary>
        /// Returns true when settings exist and at least one of five options is on: cookies,
        /// memory, registry, the check in isGetHackingSecuritySettings, or Windows settings. There
        /// is no early return, so every check runs even after one has matched. It returns false
        /// when settingsdata is null or when any check throws.
        /// </summary>
        private bool isGetScanTypeASP()
        {
            bool _isGetScanTypeASP = false;
            try
            {
                if (AppGlobals.settingsdata != null)
                {
                    if (AppGlobals.settingsdata.ScanCookies)
                    {
                        _isGetScanTypeASP = true;
                    }
                    if (AppGlobals.settingsdata.ScanMemory)
                    {
                        _isGetScanTypeASP = true;
                    }
                    if (AppGlobals.settingsdata.ScanRegistry)
                    {
                        _isGetScanTypeASP = true;
                    }
                    if (AppGlobals.settingsdata.isGetHackingSecuritySettings())
                    {
                        _isGetScanTypeASP = true;
                    }
                    if (AppGlobals.settingsdata.ScanWindowsSettings)
                    {
                        _isGetScanTypeASP = true;
                    }
                }
            }
            catch (Exception ex)
            {
                U62d.e("f_IsGetScanTypeASP()", ex.Message);
            }

            return _isGetScanTypeASP;
        }


        /// <summary>
        /// Recomputes the home totals before posting the grid refresh, so setHomeResultGrid reads
        /// current values. The junk size adds three sources: for example 100 MB of junk, 20 MB of
        /// temp files and 5 MB of POAJunkSize give 125 MB.
        /// </summary>
        public void homeUpdateControl()
        {
            try
            {
                ApplicationData.sizeTotalItem = GetTotalItemsCount();
                ApplicationData.sizeTotalJunkSize = ApplicationData.GetTotalJunkSize() + ApplicationData.GetTotalTempSize() + 
                    ApplicationData.POAJunkSize;
                RunOnUIThread(setHomeResultGrid);
            }
            catch (Exception ex)
            {
                U62d.e("btnStartupManager_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Shows the progress UI on the UI thread, then creates the restore point on the calling
        /// thread with an empty string and J67T as arguments.
        /// </summary>
        public void startCreateRestorePoint()
        {
            try
            {
                RunOnUIThread(ShowRestorePointProgress);
                RestorePointHelper restorePoint = new RestorePointHelper();
                restorePoint.CreateRestorePoint("", J67T);
            }
            catch (Exception ex)
            {
                U62d.e("createRestorePointAndTakeRegistryBackup()", ex.Message);
            }
        }

        /// <summary>
        /// Forwards to setTotalRCPUI on the UI thread.
        /// </summary>
        private void setRCPResultGrid()
        {
            try
            {
                RunOnUIThread(setTotalRCPUI);
            }
            catch (Exception ex)
            {
                U62d.e("setRCPResultGrid()", ex.Message);
            }
        }

        /// <summary>
        /// Chooses the heading by count: 0 or less uses the summary string filled with the
        /// localized "no" word, exactly 1 uses the singular format, and anything larger uses the
        /// plural format. For example, 3 gives the plural format with 3.
        /// </summary>
        private void setTempCountOnHeader(long totItems)
        {
            try
            {
                if (totItems <= 0)
                    R67u.TxtAppHeading.Text = string.Format(LanguageHelper.LoadString("IDS_STR_SCAN_SUMMARY"), LanguageHelper.LoadString("IDS_BTN_NO"));
                else if (totItems == 1)
                    R67u.TxtAppHeading.Text = string.Format(LanguageHelper.LoadString("IDS_HEADER_NEW_Temporary"), totItems);

                else
                    R67u.TxtAppHeading.Text = string.Format(LanguageHelper.LoadString("IDS_HEADER_NEW_Temporarys"), totItems);

                // The item count is copied into O67b only when that control exists.
                if (O67b != null)
                    O67b.ItemViewDetails.Text = Convert.ToString(totItems);

                // The description shows the total temp size from ApplicationData, formatted by
                // FormatBytesAutoSize, not the item count.
                R67u.Temporary_Desc.Text = string.Format(LanguageHelper.LoadString("IDS_HEADER_NEW_Temporary_DESC"), ConvertAutoSize.FormatBytesAutoSize(ApplicationData.GetTotalTempSize()));
            }
            catch (Exception ex)
            {
                U62d.e("setTempCountOnHeader()", ex.Message);
            }
        }

        /// <summary>
        /// Uses the same three-way heading choice as setTempCountOnHeader but for junk items, and
        /// returns at once when h67J is null.
        /// </summary>
        private void setJunkCountOnHeader(long totItems)
        {
            try
            {
                if (h67J == null)
                    return;

                if (totItems <= 0)
                    h67J.TxtAppHeading.Text = string.Format(LanguageHelper.LoadString("IDS_STR_SCAN_SUMMARY"), LanguageHelper.LoadString("IDS_BTN_NO"));
                else if (totItems == 1)
                    h67J.TxtAppHeading.Text = string.Format(LanguageHelper.LoadString("IDS_HEADER_NEW_Junk"), totItems);
                else
                    h67J.TxtAppHeading.Text = string.Format(LanguageHelper.LoadString("IDS_HEADER_NEW_Junks"), totItems);

                if (u67B != null)
                    u67B.ItemViewDetails.Text = totItems.ToString();

                // The junk description uses GetTotalJunkSize alone, not the combined total
                // computed in homeUpdateControl.
                h67J.JunkDetails_Desc.Text = string.Format(LanguageHelper.LoadString("IDS_HEADER_NEW_Junk_DESC"), ConvertAutoSize.FormatBytesAutoSize(ApplicationData.GetTotalJunkSize()));
            }
            catch (Exception ex)
            {
                U62d.e("setJunkCountOnHeader()", ex.Message);
            }
        }

        /// <summary>
        /// Forwards to setTotalTempUI on the UI thread.
        /// </summary>
        private void setTempResultGrid()
        {
            try
            {
                RunOnUIThread(setTotalTempUI);
            }
            catch (Exception ex)
            {
                U62d.e("setTempResultGrid()", ex.Message);
            }
        }

        /// <summary>
        /// Centres h6CL for a fixed 1050 x 675 size inside the working area of the monitor that
        /// holds it. At 100% scaling with a 1920 x 1040 working area at the origin, Left = (1920 -
        /// 1050) / 2 = 435 and Top = (1040 - 675) / 2 = 182.5.
        /// </summary>
        public void CenterWindowOnScreen()
        {
            try
            {
                double currmonHorzRes = 1050D;
                double currmonVertRes = 675D;
                System.Windows.Forms.Screen currmon = System.Windows.Forms.Screen.FromHandle
                    (new WindowInteropHelper(h6CL).Handle);
                var hwndSource = PresentationSource.FromVisual(h6CL);

                double ScreenScalingFactor = 1.0; // 1.0 = 100% scaling
                // TransformFromDevice.M11 converts device pixels to WPF units. If the window has
                // no presentation source or composition target yet, the factor stays 1.0.
                if (hwndSource != null && hwndSource.CompositionTarget != null)
                {
                    ScreenScalingFactor = hwndSource.CompositionTarget.TransformFromDevice.M11;
                }
                var PhysicalScreenWidth = (int)System.Math.Floor(currmon.WorkingArea.Width * ScreenScalingFactor);
                var PhysicalScreenHeight = (int)System.Math.Floor(currmon.WorkingArea.Height * ScreenScalingFactor);
                // The working-area offset is scaled as well, so the result also lands correctly on
                // a monitor that does not start at 0,0.
                h6CL.Left = (PhysicalScreenWidth - currmonHorzRes * ScreenScalingFactor) / 2 + currmon.WorkingArea.Left * ScreenScalingFactor;
                h6CL.Top = (PhysicalScreenHeight - currmonVertRes * ScreenScalingFactor) / 2 + currmon.WorkingArea.Top * ScreenScalingFactor;
            }
            catch (Exception ex)
            {
                U62d.e("CenterWindowOnScreen()", ex.Message);
            }
        }

        /// <summary>
        /// Builds a rectangle from the window bounds (truncated to int), finds the monitor it
        /// overlaps most, and reports true when the right edge passes the working-area width or the
        /// bottom passes its height. For example, Left 900 + Width 1050 = 1950 &gt; 1920 gives
        /// true. Any exception also returns true, so the caller recentres.
        /// </summary>
        private bool IsWindowOutsideScreen(Window Screen)
        {
            try
            {
                Rectangle rc = new Rectangle((int)Screen.Left, (int)Screen.Top, (int)Screen.Width, (int)Screen.Height);
                System.Windows.Forms.Screen intersect = System.Windows.Forms.Screen.FromRectangle(rc);
                Rectangle workingArea = intersect.WorkingArea;
                bool sizeOutside = ((Screen.Left + Screen.Width) > workingArea.Width) || ((Screen.Top + Screen.Height) > workingArea.Height);
                return sizeOutside;
            }
            catch (Exception ex)
            {
                U62d.e("IsWindowOutsideScreen()", ex.Message);
                return true;
            }
        }

        /// <summary>
        /// Opens the settings dialog modally. The window is restored, the menu hidden and the
        /// window recentred if needed, then a new settings form is owned by this window and placed
        /// 20 units below and 50 to the right of its top-left corner.
        /// </summary>
        public void btnSetting_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                restoreWindow();
                HideTopMenu_Click(null, null);

                bool bOutside = IsWindowOutsideScreen(this);
                if (bOutside == true)
                    CenterWindowOnScreen();

                X67H = new WelteRo.Forms.Settings();
                X67H.Activate();
                X67H.Owner = this;//set parent win
                SetFrmSettingsHelper();

                GetScannerRestrictions(X67H.MainGrid);
                // The overlay goes on before ShowDialog and comes off after it returns; the catch
                // removes it as well, so an exception does not leave the main window covered.
                ApplyModalOverlay(this);
                X67H.Top = Top + 20;
                X67H.Left = Left + 50;

                // ShowDialog blocks until the settings form closes, so the lines after it run only
                // after that.
                X67H.ShowDialog();
                RemoveModalOverlay(this);

                // _backGroundRun is reset before the reference is dropped; the field is null again
                // once the dialog has closed.
                if (X67H._backGroundRun)
                    X67H._backGroundRun = false;

                X67H = null;
            }
            catch (Exception ex)
            {
                RemoveModalOverlay(this);
                U62d.e("btnSetting_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Calls L62J.Stop() when L62J exists, then minimizes.
        /// </summary>
        private void btnMininmize_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (L62J != null)
                    L62J.Stop();
                WindowState = WindowState.Minimized;
            }
            catch (Exception ex)
            {
                U62d.e("btnMininmize_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Toggles the right-hand menu, but only while none of d6CJ, V67f and w67Q reports IsBusy.
        /// The labels are reloaded from LanguageHelper on every toggle, so they show whatever
        /// strings it returns at that moment.
        /// </summary>
        private void btnShowMenu_Click(object sender, RoutedEventArgs e)
        {
            //Top menu
            try
            {
                if (L62J != null)
                    L62J.Stop();

                if (!d6CJ.IsBusy && !V67f.IsBusy && !w67Q.IsBusy)
                {
                    btnSetting.Content = LanguageHelper.LoadString("IDS_SETTINGS_Title");
                    btnRegisternow.Content = LanguageHelper.LoadString("STR_MSG_ENTER_REGISTRATION_KEY");
                    btnCheckforUpdate.Content = LanguageHelper.LoadString("IDS_STR_CHECK_FOR_UPDATE");
                    btnTechnicalSupport.Content = LanguageHelper.LoadString("IDS_STR_TECHNICAL_SUPPORT");
                    btnWebsite.Content = LanguageHelper.LoadString("IDS_STR_WEBSITE");
                    btnAboutUs.Content = LanguageHelper.LoadString("IDS_ABOUT_US_About");

                    setAppNameLbl();

                    // d67w records whether the menu is open. When it is closed, the menu opens and
                    // pnlRegister is blurred; when it is open, the menu closes and the blur is
                    // cleared. The flag is flipped afterwards.
                    if (!d67w)
                    {
                        btnShowMenu.Effect = null;
                        pnlRegister.Effect = new System.Windows.Media.Effects.BlurEffect();
                        ShowHideMenu(true);
                    }
                    else
                    {
                        ShowHideMenu(false);
                        pnlRegister.Effect = null;
                    }

                    d67w = !d67w;
                }
            }
            catch (Exception ex)
            {
                U62d.e("btnShowMenu_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Closes an open settings form (h62G) before switching tabs, so the tab change does not
        /// happen under the settings window.
        /// </summary>
        public void btnOverView_Click(object sender, RoutedEventArgs e)
        {
            //Overview
            try
            {
                SetFrmSettingsHelper();
                if (h62G != null)
                    CloseFrmSetting();

                SetActiveClick("TbAppManager", false, true);

            }
            catch (Exception ex)
            {
                U62d.e("btnStartupManager_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Same sequence as btnOverView_Click, with the space tab as the target.
        /// </summary>
        public void btnOptimizeSpace_Click(object sender, RoutedEventArgs e)
        {
            //optimize
            try
            {
                SetFrmSettingsHelper();
                if (h62G != null)
                    CloseFrmSetting();

                SetActiveClick("TbSpaceManager", false, true);

            }
            catch (Exception ex)
            {
                U62d.e("btnStartupManager_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Activates the same top-level tab as btnOverView_Click, then selects the uninstall tab
        /// inside i67a.
        /// </summary>
        public void btnAppManager_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SetFrmSettingsHelper();
                if (h62G != null)
                    CloseFrmSetting();

                SetActiveClick("TbAppManager", false, true);

                i67a.SelectTab("TbUninstallManager");
            }
            catch (Exception ex)
            {
                U62d.e("btnStartupManager_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Collapsed rather than Hidden, so the closed panel takes no layout space.
        /// </summary>
        private void ShowHideMenu(bool IsOpen)
        {
            try
            {
                if (IsOpen)
                {
                    pnlRightMenu.Visibility = Visibility.Visible;
                }
                else
                {
                    pnlRightMenu.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                U62d.e("ShowHideMenu()", ex.Message);
            }
        }

        /// <summary>
        /// E62n is assigned only after createRegNagProcess returns, so the SendAnalyticsData call
        /// inside it sees the earlier E62n; later calls read the new value.
        /// </summary>
        private void btnRegisternow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                createRegNagProcess("LeftPanel");
                E62n = "BTN_BuyNow_From_SettingsPanel";
            }
            catch (Exception ex)
            {
                U62d.e("btnRegisternow_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Closes b67e.currentInstance and h6CL.u6j0 when either is open and removes the overlay
        /// from h6CL before starting the registration flow from the left-panel source.
        /// </summary>
        public void btnRegisternowNag_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (b67e.currentInstance != null)
                {
                    b67e.currentInstance.Close();
                }
                if (h6CL.u6j0 != null)
                {
                    h6CL.u6j0.Close();
                }
                RemoveModalOverlay(h6CL);
                createRegNagProcess("LeftPanel");
            }
            catch (Exception ex)
            {
                U62d.e("btnRegisternowNag_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Acts only while h6CL.u6j0 is open. It closes that window, removes the overlay, ends the
        /// WinForms message loop, then terminates the process with exit code 0. When u6j0 is null,
        /// the click does nothing.
        /// </summary>
        private void btnCancelregNag_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (h6CL.u6j0 != null)
                {
                    h6CL.u6j0.Close();
                    RemoveModalOverlay(h6CL);
                    System.Windows.Forms.Application.Exit();
                    System.Environment.Exit(0);
                }

            }
            catch (Exception ex)
            {
                U62d.e("btnRegisternowNag_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Restores the window, sends analytics with E62n and H62x, and calls
        /// activateNaglClick(false). Tracking depends on the source: "LeftPanel" records a
        /// settings-panel register action, "ActivateNow" records a one-click-care activate action,
        /// and any other value records nothing.
        /// </summary>
        private void createRegNagProcess(string strSource)
        {
            try
            {
                restoreWindow();
                SetFrmSettingsHelper();

                SendAnalyticsData(E62n, H62x, false);
                activateNaglClick(false);

                if (strSource == "LeftPanel")
                    TrackUserAction(Tabs.SettingsPanel.ToString(), AppActions.BTN_RegisterNow.ToString(), true, true, "", "", "", "", "");
                else if (strSource == "ActivateNow")
                    TrackUserAction(Tabs.OneClickCare.ToString(), AppActions.BTN_ActivateNow.ToString(), true, true, "", "", "", "", "");
            }
            catch (Exception ex)
            {
                U62d.e("showRegistrationNag()", ex.Message);
            }

        }

        /// <summary>
        /// Like createRegNagProcess, but it always records a registration-nag Show action with E62n
        /// as an argument, and it tracks before calling activateNaglClick(false).
        /// </summary>
        private void showRegistrationNag(string strSource)
        {
            try
            {
                restoreWindow();
                SetFrmSettingsHelper();
                SendAnalyticsData(E62n, H62x, false);

                TrackUserAction(Nags.NagRegistration.ToString(), AppActions.Show.ToString(), true, true, "", E62n, "", "", "");
                activateNaglClick(false);

            }
            catch (Exception ex)
            {
                U62d.e("showRegistrationNag()", ex.Message);
            }
        }

        /// <summary>
        /// Cancels the close by default. Only the final branch sets Cancel back to false, so every
        /// earlier path keeps the window open.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            e.Cancel = true;

            if (ExitAppOnScan())
            {
                CloseOpenDialogs();
                // While a scan is running, a minimized window is shown, restored and brought to
                // the front before the message box appears.
                if (WindowState == WindowState.Minimized)
                {
                    if (!IsVisible)
                        Show();
                    WindowState = WindowState.Normal;
                    Activate();
                    // Setting Topmost true and then false brings the window to the front without
                    // leaving it always on top.
                    Topmost = true;
                    Topmost = false;
                    Focus();
                }
                ShowMessageBox(this, LanguageHelper.LoadString("IDS_PROCESS_ALREADY_RUNNING"), false);
            }
            else
            {
                WindowState = WindowState.Normal;
                Activate();
                Topmost = true;
                Topmost = false;
                Focus();

                string sBackupRestoreStatus = Convert.ToString(RegistryHelper.GetValue("BackupRestore_Status", ""));
                // The status is read with a default of "". Only the exact value "1" blocks the
                // close, and that path returns before the confirmation check.
                if (!string.IsNullOrEmpty(sBackupRestoreStatus) && sBackupRestoreStatus == "1")
                {
                    CloseOpenDialogs();
                    ShowMessageBox(this, LanguageHelper.LoadString("IDS_PROCESS_ALREADY_RUNNING"), false);
                    return;
                }

                if (ExitAppOnScan())
                {
                    CloseOpenDialogs();
                    ShowMessageBox(this, LanguageHelper.LoadString("IDS_PROCESS_ALREADY_RUNNING"), false);
                }
                else if (!IsAppExitConfirmed())
                {
                    // When the exit is not yet confirmed, the tray-exit click is tracked and the
                    // confirmation is shown, but this close attempt stays cancelled. Only a call
                    // where IsAppExitConfirmed returns true reaches e.Cancel = false.
                    TrackUserAction(eUTM_BTN_TYPE.btnExitFromTray.ToString(), AppActions.BTN_Click.ToString(), true, false, "", "", "", "", "");
                    ShowExitConfirmation();
                }
                else
                {
                    e.Cancel = false;
                }
            }
        }

        /// <summary>
        /// Calls the base handler first, then detaches the window content from its logical tree.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            try
            {
                base.OnClosed(e);
                RemoveLogicalChild(Content);
            }
            catch (Exception ex)
            {
                U62d.e("OnClosed()", ex.Message);
            }
        }

        /// <summary>
        /// Returns true when Y6Cz is Clean or Scan, or when T6j9 is one of the eleven scan actions
        /// listed. Any other value of either field gives false. It only reports the state; callers
        /// decide what to do with it.
        /// </summary>
        private bool ExitAppOnScan()
        {
            bool bScanRunning = false;
            try
            {
                if (Y6Cz == SCAction.Clean || Y6Cz == SCAction.Scan ||
                    T6j9 == APCAction.SCScan || T6j9 == APCAction.TempScan || T6j9 == APCAction.RCPScan ||
                    T6j9 == APCAction.ASPScan || T6j9 == APCAction.AIPScan || T6j9 == APCAction.DUScan ||
                    T6j9 == APCAction.LargeFilesScan || T6j9 == APCAction.OldDownloadsFilesScan ||
                    T6j9 == APCAction.UninstallManagerScan || T6j9 == APCAction.StartupManagerScan ||
                    T6j9 == APCAction.DAPScan)
                {
                    bScanRunning = true;
                }
            }
            catch (Exception ex)
            {
                U62d.e("ExitAppOnScan", ex.Message);
            }

            return bScanRunning;
        }

        #endregion

        #region InstallManager

        /// <summary>
        /// Reports Installed only if a fixed executable exists in a fixed subfolder of Program
        /// Files. Any exception gives NotInstalled and is logged through w6C0.LogError.
        /// </summary>
        public void IsAppInstalled(out PBInstalledState installState)
        {
            string sPRPath = "";
            installState = PBInstalledState.NotInstalled;

            try
            {
                if (AppManager.Get32OS() == Platform.X64)
                {
                    // On 64-bit Windows, %ProgramW6432% expands to the native 64-bit Program Files
                    // folder even when the current process is 32-bit.
                    sPRPath = Path.Combine(System.Environment.ExpandEnvironmentVariables("%ProgramW6432%"), "Photos Recovery\\PhotosRecovery.exe");
                }
                else
                {
                    sPRPath = Path.Combine(AppManager.Get32BitOSPath(CSIDL.CSIDL_PROGRAM_FILES), "Photos Recovery\\PhotosRecovery.exe");
                }

                if (!string.IsNullOrEmpty(sPRPath) && File.Exists(sPRPath))
                {
                    installState = PBInstalledState.Installed;
                }
                else
                {
                    installState = PBInstalledState.NotInstalled;
                }
            }
            catch (Exception ex)
            {
                w6C0.LogError(string.Format("{0}|GetProductDetails_PR()|Error:{1}", this.ToString(), ex.Message));
                installState = PBInstalledState.NotInstalled;
            }
        }

        /// <summary>
        /// Looks for a fixed executable in the caller's folder under Program Files (x86) on a
        /// 64-bit OS, or under Program Files otherwise. For folder "Foo" the path is
        /// "&lt;ProgramFiles&gt;\Foo\&lt;exe&gt;". Installed only if that file exists.
        /// </summary>
        public void GetProductDetails_AIP(out PBInstalledState installState, string sProductFolderName)
        {
            string sEXEFile = "";
            installState = PBInstalledState.NotInstalled;

            try
            {
                if (AppManager.Get32OS() == Platform.X64)
                {
                    sEXEFile = Path.Combine(AppManager.Get32BitOSPath(CSIDL.CSIDL_PROGRAM_FILESX86) + "\\" + sProductFolderName, "AdvancedIdentityProtector.exe");
                }
                else
                {
                    sEXEFile = Path.Combine(AppManager.Get32BitOSPath(CSIDL.CSIDL_PROGRAM_FILES) + "\\" + sProductFolderName, "AdvancedIdentityProtector.exe");
                }

                if (!string.IsNullOrEmpty(sEXEFile) && File.Exists(sEXEFile))
                {
                    installState = PBInstalledState.Installed;
                }
                else
                {
                    installState = PBInstalledState.NotInstalled;
                }
            }
            catch (Exception ex)
            {
                U62d.pa(string.Format("{0}|GetProductDetails_AIP()|Error:{1}", this.ToString(), ex.Message));
                installState = PBInstalledState.NotInstalled;
            }
        }
        /// <summary>
        /// outsEXEFile first gets a fallback path under Program Files (x86 on a 64-bit OS). The
        /// HKCU subkey sRanKey is then the gate: with no subkey the result is NotInstalled.
        /// appStatus is set to 0 and left unchanged on every path.
        /// </summary>
        public void GetProductDetails(out PBInstalledState installState, out int appStatus, string sRanKey, string sFolderName, string sEXEName, string sAppPath, out string outsEXEFile)
        {
            outsEXEFile = string.Empty;
            installState = PBInstalledState.NotInstalled;
            appStatus = 0;

            try
            {
                if (AppManager.Get32OS() == Platform.X64)
                {
                    outsEXEFile = Path.Combine(AppManager.Get32BitOSPath(CSIDL.CSIDL_PROGRAM_FILESX86) + "\\" + sFolderName, sEXEName);
                }
                else
                {
                    outsEXEFile = Path.Combine(AppManager.Get32BitOSPath(CSIDL.CSIDL_PROGRAM_FILES) + "\\" + sFolderName, sEXEName);
                }

                string path = string.Empty;
                string sExefileDir;

                if (Microsoft.Win32.Registry.CurrentUser.OpenSubKey(sRanKey) == null)
                {
                    installState = PBInstalledState.NotInstalled;
                }
                else
                {
                    if (Microsoft.Win32.Registry.CurrentUser.OpenSubKey(sRanKey) != null)
                    {
                        // The value named by sAppPath is read with a default of empty. When it is
                        // empty, installState stays NotInstalled from initialization and the
                        // fallback path is not checked.
                        path = System.Convert.ToString(Microsoft.Win32.Registry.CurrentUser.OpenSubKey(sRanKey).GetValue(sAppPath, string.Empty));

                        if (!string.IsNullOrEmpty(path))
                        {
                            sExefileDir = System.IO.Path.Combine(path, sEXEName);
                            // The registry folder is tried first; if the executable is not there,
                            // the fallback under Program Files can still count as installed.
                            if (File.Exists(sExefileDir))
                            {
                                installState = PBInstalledState.Installed;
                            }
                            else
                            {
                                if (File.Exists(outsEXEFile))
                                {
                                    installState = PBInstalledState.Installed;
                                }
                                else
                                {
                                    installState = PBInstalledState.NotInstalled;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                U62d.pa(string.Format("{0}|GetProductDetails()|Error:{1}", this.ToString(), ex.Message));
                installState = PBInstalledState.NotInstalled;
            }
        }

        /// <summary>
        /// Builds the expected executable path with the same Program Files rule as
        /// GetProductDetails, but does not check that the file exists. It returns an empty string
        /// if building the path throws.
        /// </summary>
        public string GetInstalledAppPath(string sProductFolderName, string sExename)
        {
            string outsEXEFile = string.Empty;

            try
            {
                if (AppManager.Get32OS() == Platform.X64)
                {
                    outsEXEFile = Path.Combine(AppManager.Get32BitOSPath(CSIDL.CSIDL_PROGRAM_FILESX86) + "\\" + sProductFolderName, sExename);
                }
                else
                {
                    outsEXEFile = Path.Combine(AppManager.Get32BitOSPath(CSIDL.CSIDL_PROGRAM_FILES) + "\\" + sProductFolderName, sExename);
                }
            }
            catch (Exception ex)
            {
                U62d.e("GetInstalledAppPath", ex.Message);
            }

            return outsEXEFile;
        }

        #endregion
    } 
}
