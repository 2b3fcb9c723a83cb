/*
 * Code-behind for the main status window: it fills captions from the string resources, decides
 * from licence and trial state which UI mode and panels to show, brings the window back to the
 * front when it is re-activated, and checks the licence on background workers. Program.KeyInfo is
 * the shared licence state that most methods read. RefreshLicenseInfo updates it from
 * CheckVersion_UK, and SaveLicenseInfo then copies it to the user and machine stores.
 * Window_Loaded starts the licence worker rQ4J and the worker hQ4C, and when hQ4C completes the PC
 * health check may run. DataAccess.bList holds the lower-cased command-line arguments that decide
 * several branches. Most methods catch every exception and pass its message, with a context
 * string, to NQ4T.
 */
using WelteRo.Forms;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;
using System.Timers;
using System.Windows.Markup;

namespace aQ6A
{
    public partial class SystemControlAndStatusWindow : Window, IComponentConnector, IStyleConnector
    {
        /// <summary>
        /// Puts the localized strings into the tab headers and text blocks. It then picks the
        /// captions for the buy button from the licence state. The menu item stays visible only
        /// when the region string, in lower case, equals "zh-cn". Any other region, such as
        /// "en-us", collapses it.
        /// </summary>
        private void Localization()
        {
            try
            {
                this.TbCCHead.Header = StringResources.LoadString("L_CCHead");
                this.TbSystemStatus.Header = StringResources.LoadString("L_SystemStatus");
                this.TbOneClickCare.Header = StringResources.LoadString("L_OneClickCare");
                this.TbJunkCleaner.Header = StringResources.LoadString("L_JunkCleaner");
                this.TbTempFiles.Header = StringResources.LoadString("L_TempFiles");
                this.TbRecycleBin.Header = StringResources.LoadString("L_RecycleBin");
                this.TbInvalidRegistry.Header = StringResources.LoadString("L_InvalidRegistry");
                this.TbStartup.Header = StringResources.LoadString("L_Startup");
                this.TbUninstall.Header = StringResources.LoadString("L_Uninstall");
                this.TbOldDownloadedFiles.Header = StringResources.LoadString("L_OldDownloadedFiles");
                this.TbSecurityHead.Header = StringResources.LoadString("L_ToolHub");
                this.TbManagerHead.Header = StringResources.LoadString("L_ManagerHead");
                this.TbMalwareProtection.Header = StringResources.LoadString("L_MalwareProtection");
                this.TbIdentityProtection.Header = StringResources.LoadString("L_IdentityProtection");
                this.TbRescueCentre.Header = StringResources.LoadString("L_RescueCentre");
                // L_Version is used as a format string, and the application version replaces its
                // {0} placeholder.
                this.TxtRegisteredVersion.Text = String.Format(StringResources.LoadString("L_Version"), this.PQ3Z.GetAppVersion());
                // The inlines are cleared first so that a repeated call replaces the hyperlink
                // text instead of adding a second copy.
                this.chkforupdate.Inlines.Clear();
                this.chkforupdate.Inlines.Add(StringResources.LoadString("L_InlineCheckUpdate"));
                this.TbASPHead_Free.Text = StringResources.LoadString("L_ASPHeader").ToString();
                this.TbASPHead_Free2.Text = StringResources.LoadString("L_ASPHeader2").ToString();
                this.TbAIPHead_Free.Text = StringResources.LoadString("L_AIPHeader").ToString();
                this.TbAIPHead_Free2.Text = StringResources.LoadString("L_AIPHeader2").ToString();
                this.TxtUnlockNow.Text = StringResources.LoadString("L_UnlockNow");
                this.TxtUnlockNow2.Text = StringResources.LoadString("L_UnlockNow2");
                this.menu.Content = StringResources.LoadString("L_EliteFeatures");
                // A licensed copy uses the same button to check for updates, while an unlicensed
                // copy shows the purchase captions.
                bool isLicensed = Program.KeyInfo.IsLicensed();
                if (isLicensed)
                {
                    this.btnBuyNowText.Text = StringResources.LoadString("L_CheckForUpdates");
                    this.btnBuyNowText1.Text = StringResources.LoadString("L_Locked");
                }
                else
                {
                    this.btnBuyNowText.Text = StringResources.LoadString("L_BuyNow");
                    this.btnBuyNowText1.Text = StringResources.LoadString("L_BuyNowLabel");
                }
                bool flag = RInfo.Instance().RegionInfo().ToLower() != "zh-cn";
                if (flag)
                {
                    this.menu.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                this.NQ4T.HcS(StringDecryptor.Decrypt(608453493 ^ -296661541 ^ -904411130), ex.Message);
            }
        }

        public void Refresh()
        {
            try
            {
            }
            catch (Exception ex)
            {
                this.NQ4T.HcS(StringDecryptor.Decrypt(unchecked(-1278293086 + -708055610) ^ -1986494532), ex.Message);
            }
        }

        /// <summary>
        /// Decides Program.IsOnlyShowEliteUI in three steps. First, the flag is forced to false
        /// unless the machine registry value reads exactly "4". Second, it is forced to false when
        /// the process is not elevated. Third, if the flag is false at that point and result.log
        /// exists, the ActionType in its SystemLog section decides the flag: "1002" sets it true
        /// and any other non-empty value leaves it false. Example: the registry value is "4" and
        /// the process is elevated, so the flag keeps its previous value and result.log is not read
        /// if that value was true.
        /// </summary>
        private void CheckModeFile()
        {
            try
            {
                bool flag = false;
                // Registry.GetValue returns null when the key is missing. Convert.ToString turns
                // that null into an empty string, so a missing key falls into the "not 4" branch.
                string text = Convert.ToString(Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\177", "Disable E2", ""));
                bool flag2;
                if (!string.IsNullOrEmpty(text))
                {
                    flag2 = (text == "4");
                }
                else
                {
                    flag2 = false;
                }
                bool flag3 = flag2;
                if (flag3)
                {
                    flag = false;
                }
                else
                {
                    flag = true;
                }
                if (flag)
                {
                    Program.IsOnlyShowEliteUI = false;
                }
                bool flag4 = !Helper.IsAdmin();
                if (flag4)
                {
                    Program.IsOnlyShowEliteUI = false;
                }
                bool notOnlyShowEliteUI = !Program.IsOnlyShowEliteUI;
                if (notOnlyShowEliteUI)
                {
                    // This step is reached only when the earlier steps left the flag false. A
                    // missing log file, or an empty ActionType, leaves the flag false.
                    string text2 = Path.Combine(this.PQ3Z.GetAppDataPath(), "result.log");
                    bool flag5 = File.Exists(text2);
                    if (flag5)
                    {
                        string text3 = Helper.ReadIni("SystemLog", "ActionType", text2);
                        bool flag6 = !string.IsNullOrEmpty(text3);
                        if (flag6)
                        {
                            int num;
                            if (!(text3 == "1002"))
                            {
                                num = 0;
                            }
                            else
                            {
                                num = 1;
                            }
                            Program.IsOnlyShowEliteUI = (num != 0);
                        }
                    }
                }
            }
            catch (Exception arg)
            {
                this.NQ4T.HcS("CheckModeFile()", arg.Message);
            }
        }

        /// <summary>
        /// Uses the same licence rule as HomeActivated. A non-trial key always counts as full, and
        /// a trial counts only when it is also licensed. The result is stored in
        /// Program.IsOnlyShowPro, and the same value is passed to vQ4R.NowSetVisible.
        /// </summary>
        private void ProUKCheck()
        {
            try
            {
                bool flag;
                if (Program.KeyInfo.IsTrial())
                {
                    flag = Program.KeyInfo.IsLicensed();
                }
                else
                {
                    flag = true;
                }
                bool flag2 = flag;
                if (flag2)
                {
                    Program.IsOnlyShowPro = true;
                    this.vQ4R.NowSetVisible(true);
                }
                else
                {
                    Program.IsOnlyShowPro = false;
                    this.vQ4R.NowSetVisible(false);
                }
            }
            catch (Exception arg)
            {
                this.NQ4T.HcS("Pro_UK.aspx", arg.Message);
            }
        }

        /// <summary>
        /// Runs when the home view becomes active. It refreshes the licence first, so that the
        /// following test sees the current trial and licence flags, and it clears yQ4a and xQ4r.
        /// </summary>
        public void HomeActivated()
        {
            try
            {
                this.RefreshLicenseInfo();
                this.yQ4a = null;
                this.xQ4r = null;
                bool flag;
                // This expression is true for any non-trial key and for a licensed trial. An
                // unlicensed trial falls to the else branch.
                if (Program.KeyInfo.IsTrial())
                {
                    flag = Program.KeyInfo.IsLicensed();
                }
                else
                {
                    flag = true;
                }
                bool flag2 = flag;
                if (flag2)
                {
                    this.InvokeOnGUI(new Action(this.LoadUsageInfo));
                    // The stored sync flag chooses between the "Elite" and "Pro" UI flags, and the
                    // same choice sets the visibility of the MouseWConnector text block.
                    bool flag3 = DataAccess.gSettings.IsSyncUIActivated();
                    if (flag3)
                    {
                        this.vQ4R.CheckUIFlag("Elite");
                        MouseWConnector.Instance.VisibleTextBlock(true);
                    }
                    else
                    {
                        this.vQ4R.CheckUIFlag("Pro");
                        MouseWConnector.Instance.VisibleTextBlock(false);
                    }
                }
                else
                {
                    // An unlicensed trial is reset to the defaults. It is forced to the "Pro"
                    // flag, and the sync flag is cleared, so a later licensed activation starts
                    // from the "Pro" branch until the flag is set again.
                    this.InvokeOnGUI(new Action(this.DefaultItemSetup));
                    this.ProUKCheck();
                    this.vQ4R.CheckUIFlag("Pro");
                    DataAccess.gSettings.SetSyncUIActivated(false);
                    MouseWConnector.Instance.VisibleTextBlock(false);
                }
            }
            catch (Exception arg)
            {
                this.NQ4T.ucg("HomeActivated..." + arg.Message);
            }
        }

        public void ShowCurrentTime()
        {
            try
            {
                // The pattern gives a four-digit year, month and day separated by slashes, then a
                // 24-hour time. Any exception is ignored without being reported.
                this.vQ4R.TimeShow(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
            }
            catch (Exception ex)
            {
            }
        }

        public void SetUKModePanel(bool visible)
        {
            try
            {
                bool flag = visible;
                if (flag)
                {
                    this.pnlSettingUK.Visibility = Visibility.Visible;
                }
                else
                {
                    this.pnlSettingUK.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                this.NQ4T.ucg("SetUKModePanel()_Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Timer callback that starts the licence check again. The IsBusy guard is needed because
        /// BackgroundWorker.RunWorkerAsync throws InvalidOperationException while a run is still in
        /// progress.
        /// </summary>
        private void Timer_Tick(object obj, ElapsedEventArgs arg)
        {
            try
            {
                bool flag = !this.rQ4J.IsBusy;
                if (flag)
                {
                    this.rQ4J.WorkerReportsProgress = true;
                    // Removing the handler before adding it keeps exactly one subscription.
                    // Without this, every tick would add another handler, and one run would
                    // validate the key several times.
                    this.rQ4J.DoWork -= this.LicenseWorker_DoWork;
                    this.rQ4J.DoWork += this.LicenseWorker_DoWork;
                    this.rQ4J.RunWorkerAsync();
                }
            }
            catch (Exception arg2)
            {
                this.NQ4T.ucg("LicenseExpireMessagePort()" + arg2.Message);
            }
        }

        /// <summary>
        /// Runs on the worker thread. Note that its rule is the reverse of the UI gates: a trial is
        /// always validated, and a non-trial key is validated only when it is licensed. A
        /// validation result of 0 enables zQ8h, and any other result disables it. On failure, a
        /// true result from SavePcid1 also resets the licence. RefreshLicenseInfo runs at the end
        /// in every case, so after a reset it runs twice.
        /// </summary>
        private void LicenseWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            CheckVersion_UK checkVersion_UK = null;
            try
            {
                checkVersion_UK = new CheckVersion_UK();
                bool flag;
                if (!Program.KeyInfo.IsTrial())
                {
                    flag = Program.KeyInfo.IsLicensed();
                }
                else
                {
                    flag = true;
                }
                bool flag2 = flag;
                if (flag2)
                {
                    IntPtr intPtr = IntPtr.Zero;
                    LicenseModule.eKeyActionToTake eKeyActionToTake = LicenseModule.eKeyActionToTake.KEY_RESERVED;
                    int num = 0;
                    int num2 = 0;
                    // Only "****" or an empty string is written here, so the log shows whether a
                    // key exists without showing the key itself.
                    this.NQ4T.ucg(string.Format("Get server Key: ({0})", string.IsNullOrEmpty(Program.KeyInfo.Key) ? "" : "****"));
                    // The call receives a zero pointer and the fixed value 33. It returns the
                    // action to take and two counters through its out parameters. Only the action
                    // is used later, when it is passed to SavePcid1.
                    int num3 = checkVersion_UK.ValidateKeyMicrosoftReturnPtr(Program.KeyInfo.Key, intPtr, 33, LicenseModule.eVerificationTime.AppLaunch, out eKeyActionToTake, out num, out num2);
                    bool flag3 = num3 == 0;
                    if (flag3)
                    {
                        this.zQ8h.Enabled = true;
                    }
                    else
                    {
                        bool flag4 = checkVersion_UK.SavePcid1(eKeyActionToTake);
                        if (flag4)
                        {
                            checkVersion_UK.ResetLicense();
                            this.RefreshLicenseInfo();
                        }
                        this.zQ8h.Enabled = false;
                    }
                }
                this.RefreshLicenseInfo();
            }
            catch (Exception arg)
            {
                this.NQ4T.ucg(string.Format("{0}LicenseExpireMessagePort()_BackgroundWork: {1}", base.Name, arg.Message));
            }
            checkVersion_UK = null;
        }

        /// <summary>
        /// Copies the remaining hours and the expired and trial state from a new CheckVersion_UK
        /// into Program.KeyInfo, then saves the result. Both the licence worker and HomeActivated
        /// call it, so it can run on the worker thread as well as on the UI thread.
        /// </summary>
        public void RefreshLicenseInfo()
        {
            try
            {
                CheckVersion_UK checkVersion_UK = new CheckVersion_UK();
                Program.KeyInfo.SetRemainingHours(checkVersion_UK.RetriveHours());
                Program.KeyInfo.SetExpired(checkVersion_UK.Expired());
                Program.KeyInfo.SetTrial(checkVersion_UK.Trial());
                this.SaveLicenseInfo();
                checkVersion_UK = null;
            }
            catch (Exception arg)
            {
                this.NQ4T.ucg(string.Format("{0}_156()_BackgroundWork:{1}", base.Name, arg.Message));
            }
        }

        /// <summary>
        /// Writes the key, the licensed flag and the trial flag twice: once to the per-user store
        /// and once to the machine store. The flags are stored as DWORD values, where
        /// Convert.ToInt32 turns true into 1 and false into 0. If one write throws, the values
        /// after it in this sequence are not written.
        /// </summary>
        public void SaveLicenseInfo()
        {
            try
            {
                DataAccess.SetUserValue(StringDecryptor.Decrypt(358271008 >> 3 ^ 44746748), Program.KeyInfo.Key, RegistryValueKind.String);
                DataAccess.SetUserValue(StringDecryptor.Decrypt(807844602 << 2 ^ -1063734604), Convert.ToInt32(Program.KeyInfo.IsLicensed()), RegistryValueKind.DWord);
                DataAccess.SetUserValue(StringDecryptor.Decrypt(-266048011 ^ -265888933), Convert.ToInt32(Program.KeyInfo.IsTrial()), RegistryValueKind.DWord);
                DataAccess.SetMachineValue(StringDecryptor.Decrypt(unchecked(-(1949725519)) ^ -1949822391), Program.KeyInfo.Key, RegistryValueKind.String);
                DataAccess.SetMachineValue(StringDecryptor.Decrypt(~-939776427 ^ 939622646), Convert.ToInt32(Program.KeyInfo.IsLicensed()), RegistryValueKind.DWord);
                DataAccess.SetMachineValue(StringDecryptor.Decrypt(2131299451 ^ 2131475157), Convert.ToInt32(Program.KeyInfo.IsTrial()), RegistryValueKind.DWord);
            }
            catch (Exception arg)
            {
                this.NQ4T.ucg(string.Format("{0}_90 - {1}", this, arg.Message));
            }
        }

        /// <summary>
        /// Reloads the settings. When automatic launch is on, it saves the settings again, but only
        /// if the scheduled task named in Generic is missing from the Task Scheduler root folder.
        /// </summary>
        private void AutoLoadEnableScanBasedOnSetting()
        {
            try
            {
                DataAccess.gSettings.ReadSettings();
                bool autoLaunch = DataAccess.gSettings.AutoLaunch;
                if (autoLaunch)
                {
                    // Only the tasks directly in the root folder are counted. A task with the same
                    // name inside a subfolder does not stop the settings from being saved again.
                    TaskService taskService = new TaskService();
                    bool flag;
                    // This is true only when no task named Generic.SelleNorTaskScheduler
                    // exists. Saving the settings is what recreates the missing task.
                    if (taskService.RootFolder.Tasks.Count((Task tsk) => tsk.Name == Generic.SelleNorTaskScheduler) == 0)
                    {
                        flag = (taskService.RootFolder.Tasks.Count((Task tsk) => tsk.Name == Generic.SelleNorTaskScheduler) == 0);
                    }
                    else
                    {
                        flag = false;
                    }
                    bool flag2 = flag;
                    if (flag2)
                    {
                        DataAccess.gSettings.SaveSettings();
                        DataAccess.gSettings.SaveGeneralSettings();
                    }
                }
            }
            catch (Exception arg)
            {
                this.NQ4T.HcS("AutoLoadEnable", arg.Message);
            }
        }

        /// <summary>
        /// Rebuilds DataAccess.bList as the lower-cased command-line arguments and then acts on
        /// them. It does two separate things. First, it may write the HideWindow setting and toggle
        /// cQ8G. Second, it handles one more argument that sets jQ8e and resets the fix flag.
        /// </summary>
        private void ControlVisibility()
        {
            try
            {
                DataAccess.bList = (from text in Common.Arguments
                                    select text.ToLower()).ToList<string>();
                bool flag = true;
                bool flag2;
                // The first block runs in two cases: for an unlicensed trial, and for full
                // licences when GetCleanerAction returns null or an empty string. A pending
                // cleaner action on a full licence skips it.
                if (Program.KeyInfo.IsTrial())
                {
                    flag2 = Program.KeyInfo.IsLicensed();
                }
                else
                {
                    flag2 = true;
                }
                bool flag3 = flag2;
                bool flag4;
                if (flag3)
                {
                    bool flag5;
                    if (this.vQ4R.GetCleanerAction() != null)
                    {
                        flag5 = (this.vQ4R.GetCleanerAction() == "");
                    }
                    else
                    {
                        flag5 = true;
                    }
                    flag4 = flag5;
                    if (flag4)
                    {
                        flag = true;
                    }
                    else
                    {
                        flag = false;
                    }
                }
                else
                {
                    flag = true;
                }
                bool flag6 = flag;
                if (flag6)
                {
                    bool flag7;
                    if (!DataAccess.bList.Contains(StringDecryptor.Decrypt(1801452870 ^ 1801279426)))
                    {
                        flag7 = DataAccess.bList.Contains(StringDecryptor.Decrypt(204081473 ^ -139022988 ^ -73503237));
                    }
                    else
                    {
                        flag7 = true;
                    }
                    bool flag8 = flag7;
                    if (flag8)
                    {
                        // Each of these branches writes HideWindow as 1. The only difference
                        // between them is cQ8G.Enabled, which becomes false only for a non-trial
                        // key whose hide mode matches the expected value.
                        bool flag9 = !Program.KeyInfo.IsTrial();
                        if (flag9)
                        {
                            bool flag10 = this.vQ4R.GetHideMode() == StringDecryptor.Decrypt(-1618007840 ^ -1149081445 ^ 604834355);
                            if (flag10)
                            {
                                this.cQ8G.Enabled = false;
                                Common.SetCommonSetting("HideWindow", 1, RegistryValueKind.String);
                            }
                            else
                            {
                                this.cQ8G.Enabled = true;
                                Common.SetCommonSetting("HideWindow", 1, RegistryValueKind.String);
                            }
                        }
                        else
                        {
                            this.cQ8G.Enabled = true;
                            Common.SetCommonSetting("HideWindow", 1, RegistryValueKind.String);
                        }
                    }
                }
                bool flag11 = DataAccess.bList.Contains(StringDecryptor.Decrypt(639307425 ^ 639193681));
                if (flag11)
                {
                    this.jQ8e = true;
                    // The fix flag is changed only when it equals exactly 1. It is set to 0, and
                    // the related common setting is written, so the fix is not carried out again
                    // on the next activation.
                    bool flag12 = this.vQ4R.GetFixFlag() == 1L;
                    if (flag12)
                    {
                        this.vQ4R.SetFixFlag(0L);
                        Common.SetCommonSetting(StringDecryptor.Decrypt(-193179289 ^ -193029985), StringDecryptor.Decrypt(unchecked(-(1503739752)) ^ -1503741194), RegistryValueKind.String);
                    }
                }
            }
            catch (Exception arg)
            {
                this.NQ4T.HcS("ControlVisibility()", arg.Message);
            }
        }

        /// <summary>
        /// Brings the window to the front when another activation reaches the running instance. It
        /// then handles a pending export result, or, if no scan or clean action is set, either a
        /// scheduled scan or a refresh of the argument-driven visibility.
        /// </summary>
        public void ActivatedMainWindow()
        {
            try
            {
                base.ShowInTaskbar = true;
                this.Opacity = 1.0;
                // The arguments are cleared before ControlVisibility is called below. Unless
                // something in between adds to them, bList is then rebuilt empty, and the branches
                // in that method that test arguments do not match.
                Common.Arguments.Clear();
                bool flag = base.WindowState == WindowState.Minimized;
                if (flag)
                {
                    bool flag2 = !this.IsVisible;
                    if (flag2)
                    {
                        base.Show();
                    }
                    base.WindowState = WindowState.Normal;
                    base.Activate();
                    // Setting Topmost to true and then straight back to false raises the window
                    // above other windows without leaving it pinned on top.
                    base.Topmost = true;
                    base.Topmost = false;
                    base.Focus();
                    // When the window was minimized and no scheduled scan has started, the method
                    // stops after restoring the window. The export and settings handling below
                    // then does not run.
                    bool flag3 = !Program.bScheduleStarted;
                    if (flag3)
                    {
                        return;
                    }
                }
                else
                {
                    bool flag4 = !this.IsVisible;
                    if (flag4)
                    {
                        base.Show();
                        base.WindowState = WindowState.Normal;
                    }
                }
                bool flag5 = this.IsExportRequested();
                if (flag5)
                {
                    bool actionSuccess = Common.bActionSuccess;
                    if (actionSuccess)
                    {
                        string text = Common.ActionMessage;
                        bool flag6 = !string.IsNullOrEmpty(text);
                        if (flag6)
                        {
                            // Only a non-empty message is lowercased. It is appended straight
                            // after the action title, with no separator added.
                            text = text.ToLower();
                        }
                        CustomMessageBox.Show(this, StringResources.LoadString("L_SuccessfullyExported").ToString() + Common.ActionTitle + text, Common.ActionTitle, MessageBoxButton.OK, CustomMessageBox.MessageBoxImage.Asterisk, false);
                        return;
                    }
                }
                bool flag9;
                // The block below runs only when the static action nQ3D is neither Scan nor Clean.
                if (SystemControlAndStatusWindow.nQ3D != SystemControlAndStatusWindow.SCAction.Scan)
                {
                    flag9 = (SystemControlAndStatusWindow.nQ3D != SystemControlAndStatusWindow.SCAction.Clean);
                }
                else
                {
                    flag9 = false;
                }
                bool flag10 = flag9;
                if (flag10)
                {
                    bool bScheduleStarted = Program.bScheduleStarted;
                    if (bScheduleStarted)
                    {
                        // Any open Settings window is closed, after its owner is restored, before
                        // the scan is paused. This way the question below is not shown next to a
                        // Settings window that is still open.
                        foreach (object obj in App.Current.Windows)
                        {
                            bool flag11 = obj is Settings;
                            if (flag11)
                            {
                                SystemControlAndStatusWindow.RestoreOwner(this);
                                ((Settings)obj).Close();
                            }
                        }
                        this.PauseScheduledScan();
                        // Answering Yes clears the changed-settings flag, stops the paused scan,
                        // clears lQ4U and starts a new scan with true. Answering No leaves the
                        // scan paused.
                        bool flag13 = CustomMessageBox.Show(this, StringResources.LoadString("L_ModifiedSettings"), Program.GetProductName(), MessageBoxButton.YesNo, CustomMessageBox.MessageBoxImage.Question, false) == MessageBoxResult.Yes;
                        if (flag13)
                        {
                            Common.bSettingsChanged = false;
                            this.NQ4T.ucg("User changed settings's while scan executed and yes button clicked.");
                            this.StopScheduledScan();
                            SystemControlAndStatusWindow.lQ4U = false;
                            this.StartScan(true);
                        }
                    }
                    else
                    {
                        // GetCommonSetting falls back to "" when the setting is missing. That
                        // value, like any value that is not empty, continues to the code that
                        // closes the Settings window.
                        string text2 = Convert.ToString(Common.GetCommonSetting("CleanerAction", ""));
                        bool flag14 = !string.IsNullOrEmpty(text2);
                        if (flag14)
                        {
                            bool flag15 = text2 == "";
                            if (flag15)
                            {
                                return;
                            }
                        }
                        text2 = null;
                        foreach (object obj2 in App.Current.Windows)
                        {
                            bool flag16 = obj2 is Settings;
                            if (flag16)
                            {
                                SystemControlAndStatusWindow.RestoreOwner(this);
                                ((Settings)obj2).Close();
                            }
                        }
                        this.ControlVisibility();
                    }
                }
            }
            catch (Exception arg)
            {
                this.NQ4T.HcS("BringWindowToForeground", arg.Message);
            }
        }

        /// <summary>
        /// Brings the window to the front in the same way as ActivatedMainWindow. A minimized
        /// window is shown, set to Normal, activated and focused. A hidden window is shown in the
        /// Normal state.
        /// </summary>
        public void Minimize()
        {
            try
            {
                bool flag = base.WindowState == WindowState.Minimized;
                if (flag)
                {
                    bool flag2 = !this.IsVisible;
                    if (flag2)
                    {
                        base.Show();
                    }
                    base.WindowState = WindowState.Normal;
                    base.Activate();
                    base.Topmost = true;
                    base.Topmost = false;
                    base.Focus();
                }
                else
                {
                    bool flag3 = !this.IsVisible;
                    if (flag3)
                    {
                        base.Show();
                        base.WindowState = WindowState.Normal;
                    }
                }
            }
            catch (Exception arg)
            {
                this.NQ4T.HcS("SetForeground", arg.Message);
            }
        }

        /// <summary>
        /// Fades the window in over one second, starts the licence worker, and runs the startup
        /// actions. It then starts hQ4C unless the arguments contain "clickevent". For the one-time
        /// email setup type, it also decides between showing the trial-over nag and informing the
        /// server about free cleaning.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                DoubleAnimation animation = new DoubleAnimation(0.0, 1.0, TimeSpan.FromSeconds(1.0));
                this.BeginAnimation(UIElement.OpacityProperty, animation);
                bool flag;
                // Uses the same guard and handler swap as Timer_Tick, so loading the window and a
                // timer tick do not start overlapping runs.
                bool flag2 = !this.rQ4J.IsBusy;
                if (flag2)
                {
                    this.rQ4J.WorkerReportsProgress = true;
                    this.rQ4J.DoWork -= this.LicenseWorker_DoWork;
                    this.rQ4J.DoWork += this.LicenseWorker_DoWork;
                    this.rQ4J.RunWorkerAsync();
                }
                StartupActions.Run();
                flag = true;
                bool flag3 = DataAccess.bList.Contains("clickevent");
                if (flag3)
                {
                    flag = false;
                }
                bool flag4 = this.hQ4C == null;
                if (flag4)
                {
                    this.hQ4C = new BackgroundWorker();
                }
                this.hQ4C.WorkerReportsProgress = true;
                // These handlers are added without being removed first. Each load adds one more
                // subscription to the same worker.
                this.hQ4C.DoWork += this.bw_DoWork;
                this.hQ4C.RunWorkerCompleted += this.bw_RunWorkerCompleted;
                // Both sides are evaluated because the non-short-circuit & is used. The worker
                // starts only when it is idle and "clickevent" is absent.
                bool flag5 = !this.hQ4C.IsBusy & flag;
                if (flag5)
                {
                    this.hQ4C.RunWorkerAsync();
                }
                bool flag6 = SetupInfo.eSetupType.NL_ONE_TIME_EMAIL_REGISTER == Program.SetupType();
                if (flag6)
                {
                    bool flag7;
                    // The nag appears only when all four usage counters have reached
                    // DayLimitToEvaluateBeforeBuying. For example, with a limit of 7 and counts of
                    // 7, 7, 7 and 6, the protect count is too low and no nag is shown.
                    if (this.vQ4R.GetScanUsage() >= Program.DayLimitToEvaluateBeforeBuying && this.vQ4R.GetCleanUsage() >= Program.DayLimitToEvaluateBeforeBuying && this.vQ4R.GetOptimizeUsage() >= Program.DayLimitToEvaluateBeforeBuying)
                    {
                        flag7 = (this.vQ4R.GetProtectUsage() >= Program.DayLimitToEvaluateBeforeBuying);
                    }
                    else
                    {
                        flag7 = false;
                    }
                    bool flag8 = flag7;
                    if (flag8)
                    {
                        this.ShowTrialNag(SystemControlAndStatusWindow.eTrialNag.FreeTrialOver);
                    }
                    else
                    {
                        bool flag10;
                        // The server is informed only when the client info differs from that fixed
                        // string and IsServerInformedForFreeCleaning is anything but 1. A value of
                        // 0, or any other value, counts as not yet informed.
                        if (DataAccess.GetClientInfo() != "P54v02 1.0.0.1; DotNet 4.0; SX331SR.6u.q53")
                        {
                            flag10 = !(Program.GeneralSettings.IsServerInformedForFreeCleaning == 1);
                        }
                        else
                        {
                            flag10 = false;
                        }
                        bool flag11 = flag10;
                        if (flag11)
                        {
                            this.InformServerForFreeCleaning(true);
                        }
                        bool flag13;
                        // Either the "href" or the "clickevent" argument leads to NowSetLicense,
                        // which is then called after the free-cleaning notification.
                        if (!DataAccess.bList.Contains("href"))
                        {
                            flag13 = DataAccess.bList.Contains("clickevent");
                        }
                        else
                        {
                            flag13 = true;
                        }
                        bool flag14 = flag13;
                        if (flag14)
                        {
                            this.NowSetLicense();
                        }
                    }
                }
            }
            catch (Exception arg)
            {
                this.NQ4T.HcS("OnWindowLoaded", arg.Message);
            }
        }

        /// <summary>
        /// Runs when hQ4C finishes and starts the PC health check. The check is skipped when
        /// DataAccess.bSkipHealthCheck is set, when an argument is "24" or "cleanerfix", or when
        /// Program.bDisablePCHealthMCheck is set. Any exception is ignored without being reported.
        /// </summary>
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                bool flag = !DataAccess.bSkipHealthCheck;
                if (flag)
                {
                    bool flag2;
                    // These tests use the raw Common.Arguments, not the lower-cased bList. An
                    // argument such as "CleanerFix" therefore does not match.
                    if (!Common.Arguments.Contains("24") && !Common.Arguments.Contains("cleanerfix"))
                    {
                        flag2 = !Program.bDisablePCHealthMCheck;
                    }
                    else
                    {
                        flag2 = false;
                    }
                    bool flag3 = flag2;
                    if (flag3)
                    {
                        this.CheckPCHealth();
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Handlers for the Elapsed event of a System.Timers timer run off the UI thread unless a
        /// synchronizing object is set. For that reason the check is passed through InvokeOnGUI
        /// instead of being run here.
        /// </summary>
        private void TimerAutoClean_Tick(object sender, ElapsedEventArgs e)
        {
            try
            {
                this.InvokeOnGUI(new Action(this.EnableCleanerCheck));
            }
            catch (Exception arg)
            {
                this.NQ4T.HcS("Timer_AutoClean_Tick", arg.Message);
            }
        }

        /// <summary>
        /// CLR wrapper for the DQ8S dependency property. Binding, styles and animation act on the
        /// registered property, so code should set it through this wrapper or SetValue and not keep
        /// a separate copy.
        /// </summary>
        public ImageSource Image
        {
            get
            {
                ImageSource return_value = (ImageSource)base.GetValue(SystemControlAndStatusWindow.DQ8S);
                return return_value;
            }
            set
            {
                base.SetValue(SystemControlAndStatusWindow.DQ8S, value);
            }
        }

        /// <summary>
        /// Reads the version from the executing assembly's AssemblyFileVersionAttribute. If the
        /// attribute is missing, indexing [0] throws IndexOutOfRangeException.
        /// </summary>
        public static string GetFileVersion()
        {
            string version = ((AssemblyFileVersionAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyFileVersionAttribute), true)[0]).Version;
            return version;
        }

        /// <summary>
        /// Loads a new RInfo and stores its language and language id in the settings and in the
        /// App. It then loads the string resources and applies them to the open UI. Finally it
        /// writes a common setting.
        /// </summary>
        private void ChangeLanguage()
        {
            try
            {
                RInfo regionInfo = new RInfo();
                regionInfo.Load();
                // The resources are built from the shared RInfo.Instance(), not from the newly
                // loaded regionInfo. The language values stored below, however, come from
                // regionInfo.
                StringResources stringResources = new StringResources(RInfo.Instance());
                DataAccess.gSettings.SetLanguage(regionInfo.GetLanguage());
                (Application.Current as App).SetLanguage(regionInfo.GetLanguage());
                DataAccess.gSettings.SetLanguageId(regionInfo.GetLanguageId());
                stringResources.LoadResources();
                stringResources.ApplyResources();
                stringResources = null;
                Common.SetCommonSetting(StringDecryptor.Decrypt(unchecked(1471995345 + -80942551 ^ 1391135982)), StringDecryptor.Decrypt(unchecked(1811502687 + 1623777932 ^ -859684219)), RegistryValueKind.String);
            }
            catch (Exception ex)
            {
                this.NQ4T.HcS(StringDecryptor.Decrypt(2110526742 ^ 2110709492), ex.Message);
            }
        }

        /// <summary>
        /// Marshals UpdateLicenseUI through InvokeOnGUI, so callers on a worker thread can trigger
        /// the licence UI update.
        /// </summary>
        private void UpdateLicenseUIOnGUI()
        {
            try
            {
                this.InvokeOnGUI(new Action(this.UpdateLicenseUI));
            }
            catch (Exception ex)
            {
                this.NQ4T.HcS(StringDecryptor.Decrypt(1557195697 ^ 1557276605), ex.Message);
            }
        }
    }
}
