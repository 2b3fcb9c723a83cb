/*
 * Drives the main window: it loads localized text, keeps the licence state current and branches on
 * it, runs background licence and update checks, restores the window when asked from outside, and
 * fills tab headers from earlier scan results. Licence values flow from a new VqdP.wqdo into
 * cqVA.pqVB.GSUt through d6X6, which then saves them with E6Xq. D6XU reads GSUt as "registered and
 * not expired", and i6km, v6k1 and f_CheckAutoScanAndLaunch branch on it. The loaded handler q6X8
 * starts the N629 worker running t6X9, and the timer handler D6kz starts the same worker again
 * whenever it is idle. Tab-header updates wrap a setter object's Apply in an Action and hand it to
 * W6XH, and most methods catch every exception and log it instead of passing it to the caller.
 */
using FontAwesome.WPF;
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;
using Action = System.Action;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using ProcessPrivileges;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Security;
using System.ServiceProcess;
using System.Timers;
using System.Web.Script.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Media;
using System.Windows.Threading;
using static wbp.NbF;
using Xceed.Compression.Formats;
using pee;
using static VqdP.wqdo;
using Microsoft.VisualBasic.ApplicationServices;

namespace i6kl
{
    /// <summary>
    /// MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, IComponentConnector, IStyleConnector
    {
        /// <summary>
        /// Every text lookup shares one try block, so if one LoadString call or assignment throws,
        /// the remaining labels keep their old text and only the method name and message are
        /// logged.
        /// </summary>
        private void loadStringsFromINI()
        {
            try
            {
                TbCCHead.Header = vqdk.IqdW.LoadString("IDS_STR_CLEANER");
                TbSystemStatus.Header = vqdk.IqdW.LoadString("IDS_STR_SYSTEM_STATUS");
                TbOneClickCare.Header = vqdk.IqdW.LoadString("IDS_STR_OCC_HEADING");
                TbDriverUpdater.Header = vqdk.IqdW.LoadString("IDS_DU_CONTROL_NAME");
                TbJunkCleaner.Header = vqdk.IqdW.LoadString("IDS_STR_JC_HEADING");
                TbTempFiles.Header = vqdk.IqdW.LoadString("IDS_TEMPORARYFILES");
                TbRecycleBin.Header = vqdk.IqdW.LoadString("IDS_STR_SCAN_RECYCLE_BIN");
                TbInvalidRegistry.Header = vqdk.IqdW.LoadString("IDS_MSG_RESULT_REPAIR_INVALID_REGISTRY");
                TbStartup.Header = vqdk.IqdW.LoadString("IDS_StartupManager");
                TbUninstall.Header = vqdk.IqdW.LoadString("IDS_STR_UNINSTALL_HEADING");
                TbOldDownloadedFiles.Header = vqdk.IqdW.LoadString("IDS_STR_OD_Caption");
                TbManagerHead.Header = vqdk.IqdW.LoadString("IDS_TEXT_HEADING_MANAGER");
                TbDiskAnalyzer.Header = vqdk.IqdW.LoadString("IDS_DAP_TITLE");
                TbAppManager.Header = vqdk.IqdW.LoadString("IDS_APP_MANGER_TITLE");
                TbSpaceManager.Header = vqdk.IqdW.LoadString("IDS_SPACE_MANGER_TITLE");
                TbMalwareProtection.Header = vqdk.IqdW.LoadString("IDS_STR_SCAN_MALWARE_PROTECTION");
                TbIdentityProtection.Header = vqdk.IqdW.LoadString("IDS_STR_AIP_HEADING");
                TbRescueCentre.Header = vqdk.IqdW.LoadString("IDS_STR_RESCUE_CENTRE_HEADING");
                TxtRegisteredVersion.Text = string.Format(vqdk.IqdW.LoadString("IDS_MAIN_Status_Registered"), w6C0.GCf());
                TbResCenHead.Content = vqdk.IqdW.LoadString("IDS_STR_RESCUE_CENTRE_HEADING");
                // The inlines are cleared before the text is added, so calling this method again
                // replaces the check-for-update text instead of adding a second copy.
                chkforupdate.Inlines.Clear();
                chkforupdate.Inlines.Add(vqdk.IqdW.LoadString("IDS_STR_CHECK_FOR_UPDATE"));
                txtalreadyKey.Text = vqdk.IqdW.LoadString("IDS_Register_AlreadyKey");
                TxtUnlockNow2.Text = vqdk.IqdW.LoadString("IDS_ABOUT_US_Status_Trial") + ": " + w6C0.GCf();
                btnBuyNowText1.Text = vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_UPGRADE_NOW");
                menu.Content = vqdk.IqdW.LoadString("IDS_STR_HEADER_MENU");
                btnActionCenter.Content = vqdk.IqdW.LoadString("IDS_ACTION_CENTER_HEADER");
                // HSUT is the same value E6Xq saves as "Expired", so an expired install sees the
                // renew caption and any other install sees the unlock caption.
                if (cqVA.pqVB.GSUt.HSUT())
                {
                    btnBuyNowText.Text = vqdk.IqdW.LoadString("IDS_BTN_RENEW_NOW");
                }
                else
                {
                    btnBuyNowText.Text = vqdk.IqdW.LoadString("IDS_STR_HOME_UNLOCK_TO_PRO");
                }

                // The language code is lower-cased before the comparison, so "EN" and "en" both
                // keep the menu visible and any other code collapses it.
                if (gqNH.AqN5.rqZp().YqNf().ToLower() != "en")
                {
                    menu.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("loadStringsFromINI()", ex.Message);
            }
        }
        public void updateFooter()
        {
            try
            {
            }
            catch (Exception ex)
            {
                U62d.wV9("updateFooter()", ex.Message);
            }
        }
        /// <summary>
        /// Works out cqVA.pqVB.PqDg in three stages: a registry check, an Oqsf check, and then
        /// Update.ini, which is read only when PqDg ended up false. For example, if BaseUID is
        /// missing and Update.ini has ngfrmntfr=1, the first stage forces false and the ini then
        /// sets it to true.
        /// </summary>
        private void setShowNotifierNag()
        {
            try
            {
                bool flag = false;
                // Convert.ToString turns a null result (missing key) into an empty string, and the
                // "" default covers a missing value, so text is never null below.
                string text = Convert.ToString(Microsoft.Win32.Registry.GetValue("HKEY_CURRENT_USER\\Software\\Drarotec\\Notifier", "BaseUID", ""));
                bool flag2 = !string.IsNullOrEmpty(text);
                if (flag2)
                {
                    flag = (text == "Advanced PC Cleanup");
                }
                else
                {
                    flag = false;
                }
                // This inverts flag, so flag4 ends up true whenever BaseUID is empty or holds any
                // string other than the one compared above, and only then is PqDg forced to false.
                bool flag3 = flag == true;
                if (flag3)
                {
                    flag = false;
                }
                else
                {
                    flag = true;
                }
                bool flag4 = flag;
                if (flag4)
                {
                    cqVA.pqVB.PqDg = false;
                }
                // Oqsf returning false forces PqDg to false regardless of the registry result
                // above.
                bool flag5 = !AqsZ.LqsN.Oqsf();
                if (flag5)
                {
                    cqVA.pqVB.PqDg = false;
                }
                // Update.ini is consulted only while PqDg is false, so it can switch the nag on
                // but never switch it off from true.
                bool flag6 = !cqVA.pqVB.PqDg;
                if (flag6)
                {
                    string text2 = Path.Combine(w6C0.GetDataPath(), "Update.ini");
                    bool flag7 = File.Exists(text2);
                    if (flag7)
                    {
                        string text3 = AqsZ.LqsN.ReadIniValue("application", "ngfrmntfr", text2);
                        bool flag8 = !string.IsNullOrEmpty(text3);
                        if (flag8)
                        {
                            // Only the exact string "1" gives true, so "yes", " 1" or "true" all
                            // give false. A missing file or an empty value leaves PqDg as it was.
                            int num = (!(text3 == "1")) ? 0 : 1;
                            cqVA.pqVB.PqDg = (num != 0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("setShowNotifierNag()", ex.Message);
            }
        }
        /// <summary>
        /// Keeps sqWW and X62q.q6SE in step: both get true when D6XU reports no valid licence, and
        /// both get false when it reports one.
        /// </summary>
        private void v6k1()
        {
            try
            {
                bool flag = !D6XU();
                if (flag)
                {
                    cqVA.pqVB.sqWW = true;
                    X62q.q6SE(true);
                }
                else
                {
                    cqVA.pqVB.sqWW = false;
                    X62q.q6SE(false);
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("onlyScan25PerAreas()", ex.Message);
            }
        }
        /// <summary>
        /// The state is refreshed first so that D6XU uses current values. ucPersonalVault and ucRescueCentre are set to
        /// null before the tab set is chosen.
        /// </summary>
        public void i6km()
        {
            try
            {
                d6X6();
                ucPersonalVault = null;
                ucRescueCentre = null;
                bool flag = !D6XU();
                if (flag)
                {
                    // An unlicensed or expired install only has ApplyRegisterStatus run through
                    // W6XH. The scan limit, tray nags and S6qy value are left as they are.
                    W6XH(new Action(ApplyRegisterStatus));
                }
                else
                {
                    // For a licensed install the full tabs are built, the scan limit is cleared,
                    // S6qy gets "0", and SetAutoTrayNags gets false.
                    W6XH(new Action(navigateToRegisterPanel));
                    // v6k1 calls D6XU again. Nothing in between changes the licence state, so here
                    // it takes its false branch.
                    v6k1();
                    X62q.S6qy("0");
                    wkC.gk2.nwz.SetAutoTrayNags(false);
                }
            }
            catch (Exception ex)
            {
                U62d.cV6("setFreeAndRegisteredTabs() | " + ex.Message);
            }
        }
        /// <summary>
        /// Each results control is touched only if it has already been created, so controls that
        /// have never been opened are skipped. The driver updater is the only one that gets
        /// returnFooterString(true).
        /// </summary>
        public void SetFooterText()
        {
            try
            {
                if (ucScan != null)
                {
                    ucScan.txtFooter.Text = h6CL.returnFooterString(false);
                }
                if (driverUpdater != null)
                {
                    driverUpdater.txtJunkEntries.Text = h6CL.returnFooterString(true);
                }
                if (ucResultsJunk != null)
                {
                    // These two use the unqualified returnFooterString instead of
                    // h6CL.returnFooterString, both with false.
                    ucResultsJunk.txtJunkEntries.Text = returnFooterString(false);
                }
                if (ucResultsTemp != null)
                {
                    ucResultsTemp.txtTempEntries.Text = returnFooterString(false);
                }
                if (ucIdentityProtector != null)
                {
                    ucIdentityProtector.txtTotalTracesMarked.Text = h6CL.returnFooterString(false);
                }
                if (ucLargeFiles != null)
                {
                    ucLargeFiles.tbFooter.Text = h6CL.returnFooterString(false);
                }
                if (ucOldDownloads != null)
                {
                    ucOldDownloads.tbFooter.Text = h6CL.returnFooterString(false);
                }
                if (ucMalwareResults != null)
                {
                    ucMalwareResults.txtTotalTracesMarked.Text = h6CL.returnFooterString(false);
                }
            }
            catch (Exception ex)
            {
                U62d.cV6("SetFooterText() | " + ex.Message);
            }
        }
        /// <summary>
        /// Hands X62q.d6ql the current local time as "ddMMyyyy HH:mm:ss": two-digit day, two-digit
        /// month, four-digit year, a space, then 24-hour time. Any exception is swallowed without
        /// logging.
        /// </summary>
        public void r6kY()
        {
            try
            {
                X62q.d6ql(DateTime.Now.ToString("ddMMyyyy HH:mm:ss"));
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Timer handler that starts the licence-check worker only while N629 is idle.
        /// RunWorkerAsync on a busy BackgroundWorker throws InvalidOperationException.
        /// </summary>
        private void D6kz(object a, System.Timers.ElapsedEventArgs c)
        {
            try
            {
                bool flag = !N629.IsBusy;
                if (flag)
                {
                    N629.WorkerReportsProgress = true;
                    // Removing t6X9 before adding it keeps exactly one subscription however many
                    // times the timer fires. Removing a handler that is not attached does nothing.
                    N629.DoWork -= t6X9;
                    N629.DoWork += t6X9;
                    N629.RunWorkerAsync();

                }
            }
            catch (Exception ex)
            {
                U62d.cV6("oTimerActivationCheck_Elapsed() | " + ex.Message);
            }
        }
        /// <summary>
        /// Worker body that checks activation online only when the install is registered or
        /// expired. A plain free install skips straight to the final d6X6 refresh.
        /// </summary>
        private void t6X9(object a, DoWorkEventArgs c)
        {
            VqdP.wqdo wqdo = null;
            try
            {
                wqdo = new VqdP.wqdo();
                bool flag = cqVA.pqVB.GSUt.iSUW() || cqVA.pqVB.GSUt.HSUT();
                if (flag)
                {
                    IntPtr intPtr = IntPtr.Zero;
                    pex.eKeyActionToTake eKeyActionToTake = pex.eKeyActionToTake.KEY_RESERVED;
                    int nbAllowed = 0;
                    int num = 0;
                    U62d.cV6("Silent Check Online Activation");
                    // The stored key goes to mqVK with a zero handle and the launch-time
                    // verification mode. The out parameters return the action to take and two
                    // counts.
                    int keyStatus = wqdo.mqVK(cqVA.pqVB.GSUt.Key, intPtr, 33, pex.eVerificationTime.AppLaunch, out eKeyActionToTake, out nbAllowed, out num);
                    // A status of 0 turns G62o on. Any other status turns it off, and wqdo.bqVL
                    // decides from the returned action whether kqVD runs followed by an extra
                    // refresh.
                    bool flag2 = keyStatus == 0;
                    if (flag2)
                    {
                        G62o.Enabled = true;
                    }
                    else
                    {
                        bool flag3 = wqdo.bqVL(eKeyActionToTake);
                        if (flag3)
                        {
                            wqdo.kqVD();
                            d6X6();
                        }
                        G62o.Enabled = false;
                    }
                }
                // d6X6 runs after either branch, so GSUt and the saved values reflect the state
                // after any kqVD call.
                d6X6();
            }
            catch (Exception ex)
            {
                U62d.cV6(string.Format("{0}|oBgCheckActivation_DoWork()|Error:{1}", Name, ex.Message));
            }
            // The local is cleared after the try and catch, so it runs on both the success path
            // and the logged-failure path.
            wqdo = null;
        }
        /// <summary>
        /// Reloads the three licence values from a fresh wqdo into GSUt and then calls E6Xq. E6Xq
        /// must come last so it saves the values that were just read, not the earlier ones.
        /// </summary>
        public void d6X6()
        {
            try
            {
                VqdP.wqdo wqdo = new VqdP.wqdo();
                cqVA.pqVB.GSUt.oSUk(wqdo.VqVN());
                cqVA.pqVB.GSUt.XSUB(wqdo.Expired());
                cqVA.pqVB.GSUt.JSUw(wqdo.dqVV());
                E6Xq();
                wqdo = null;
            }
            catch (Exception ex)
            {
                U62d.cV6(string.Format("{0}|GetArmDLLStatus()|Error:{1}", Name, ex.Message));
            }
        }
        /// <summary>
        /// Saves the key as a string and the expired and registered flags as DWORDs through both
        /// pkQ and Fkv, using the same three names each time. Convert.ToInt32 turns true into 1 and
        /// false into 0.
        /// </summary>
        public void E6Xq()
        {
            try
            {
                wkC.gk2.pkQ("Key", cqVA.pqVB.GSUt.Key, RegistryValueKind.String);

                wkC.gk2.pkQ("Expired", Convert.ToInt32(cqVA.pqVB.GSUt.HSUT()), RegistryValueKind.DWord);
                wkC.gk2.pkQ("Registered", Convert.ToInt32(cqVA.pqVB.GSUt.iSUW()), RegistryValueKind.DWord);

                wkC.gk2.Fkv("Key", cqVA.pqVB.GSUt.Key, RegistryValueKind.String);

                wkC.gk2.Fkv("Expired", Convert.ToInt32(cqVA.pqVB.GSUt.HSUT()), RegistryValueKind.DWord);
                wkC.gk2.Fkv("Registered", Convert.ToInt32(cqVA.pqVB.GSUt.iSUW()), RegistryValueKind.DWord);
            }
            catch (Exception ex)
            {
                // The log line is formatted with the window object itself instead of its Name,
                // unlike the other licence methods.
                U62d.cV6(string.Format("{0}|SaveRegistrationSettings()|exception:{1}", this, ex.Message));
            }
        }
        /// <summary>
        /// After loading settings, an auto-launch install is added to startup only when the Task
        /// Scheduler root folder has no task with either auto-launch name. If a task with either
        /// name exists, nothing is added or saved.
        /// </summary>
        private void LoadGeneralSettings()
        {
            try
            {
                wkC.gk2.nwz.LoadGeneralSettings();
                bool autoLaunch = wkC.gk2.nwz.AutoLaunch;
                if (autoLaunch)
                {
                    TaskService taskService = new TaskService();
                    // Both sides of each comparison are lower-cased, so the name match ignores
                    // case. Each Count walks the whole root task list.
                    bool flag = taskService.RootFolder.Tasks.Count((Task tTask) => tTask.Name.ToLower().Equals("PCMuscle Auto Launch".ToLower())) == 0 && taskService.RootFolder.Tasks.Count((Task tTask) => tTask.Name.ToLower().Equals("PC Cleanup Auto Launch".ToLower())) == 0;
                    if (flag)
                    {
                        wkC.gk2.nwz.AddInStartupList();
                        wkC.gk2.nwz.SaveGeneralSettings();
                    }
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("LoadGeneralSettings()", ex.Message);
            }
        }
        /// <summary>
        /// Handles the launch arguments. They go into qwr first as PopulateItems puts them ("/SCO"
        /// is "sco"), so later checks are case-insensitive. Auto-scan is considered only when the
        /// licence is valid, or when it is not and G6Sz() is null or empty.
        /// </summary>
        private void f_CheckAutoScanAndLaunch()
        {
            try
            {
                wkC.gk2.LaunchArguments = s6WG.E6Ww.GetLaunchArguments();
                bool flag = true;
                bool flag2 = !D6XU();
                if (flag2)
                {
                    bool flag3 = X62q.G6Sz() == null || X62q.G6Sz() == "";
                    flag = flag3 ? true : false;
                }
                else
                {
                    flag = true;
                }
                bool flag4 = flag;
                if (flag4)
                {
                    // Either "autoscan" or "sco" starts the auto-scan path, so both spellings
                    // behave the same.
                    bool flag5 = wkC.gk2.LaunchArguments.Contains("autoscan") || wkC.gk2.LaunchArguments.Contains("sco");
                    if (flag5)
                    {
                        // An unregistered install keeps the auto-scan timer off when W6cx()
                        // returns "1". Every branch here still writes AutoScanLaunch as 1 with a
                        // String kind.
                        bool flag6 = !cqVA.pqVB.GSUt.iSUW();
                        if (flag6)
                        {
                            bool flag7 = X62q.W6cx() == "1";
                            if (flag7)
                            {
                                oTimerStartAutoScan.Enabled = false;
                                s6WG.E6Ww.P6WT("AutoScanLaunch", 1, RegistryValueKind.String);
                            }
                            else
                            {
                                oTimerStartAutoScan.Enabled = true;
                                s6WG.E6Ww.P6WT("AutoScanLaunch", 1, RegistryValueKind.String);
                            }
                        }
                        else
                        {
                            oTimerStartAutoScan.Enabled = true;
                            s6WG.E6Ww.P6WT("AutoScanLaunch", 1, RegistryValueKind.String);
                        }
                    }
                }
                // The "autolaunch" check runs whether or not auto-scan was allowed above. It sets
                // T62f, and when x6qe() is 1 it resets that value to 0 along with the
                // RCPScanStatus registry value.
                bool flag8 = wkC.gk2.LaunchArguments.Contains("autolaunch");
                if (flag8)
                {
                    T62f = true;
                    bool flag9 = X62q.x6qe() == 1L;
                    if (flag9)
                    {
                        X62q.z6qi(0L);
                        s6WG.E6Ww.P6WT("RCPScanStatus", "0", RegistryValueKind.String);
                    }
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("f_CheckAutoScanAndLaunch()", ex.Message);
            }
        }
        /// <summary>
        /// Brings the window forward when the app is asked to show itself, then decides whether to
        /// report a running scan, start a scheduled scan, or re-check the launch arguments.
        /// </summary>
        public void n6XK()
        {
            try
            {
                ShowInTaskbar = true;
                Opacity = 1.0;
                // G6kN holds the argument list that q6X8 searches for "/afterupdate" and the
                // buy-now values, and it is emptied each time the window is shown this way.
                s6WG.E6Ww.G6kN.Clear();
                // Restoring from minimized returns early unless a schedule has started. A window
                // that was not minimized always goes on to the checks below.
                if (WindowState == WindowState.Minimized)
                {
                    if (!IsVisible)
                    {
                        Show();
                    }
                    WindowState = WindowState.Normal;
                    Activate();
                    // Setting Topmost to true and then straight back to false lifts the window
                    // above other windows without leaving it pinned on top.
                    Topmost = true;
                    Topmost = false;
                    Focus();
                    if (!cqVA.pqVB.bScheduleStarted)
                    {
                        return;
                    }
                }
                else
                {
                    if (!IsVisible)
                    {
                        Show();
                        WindowState = WindowState.Normal;
                    }
                }
                // When ExitAppOnScan() reports a scan already running, only a message naming that area is
                // shown, and the schedule or arguments are not acted on.
                if (ExitAppOnScan())
                {
                    if (s6WG.E6Ww.d6k8)
                    {
                        string text = s6WG.E6Ww.b6kg;
                        if (!string.IsNullOrEmpty(text))
                        {
                            // The area name is lower-cased so it reads as part of the sentence
                            // after the loaded message and the W6k4 separator.
                            text = text.ToLower();
                        }
                        M6GB(this, vqdk.IqdW.LoadString("Main_lblAlreadyProgressScan").ToString() + s6WG.E6Ww.W6k4 + text, false);
                        return;
                    }
                }
                // While Y6Cz is Scan or Clean, neither the schedule nor the launch arguments are
                // processed.
                if (Y6Cz == SCAction.Scan || Y6Cz == SCAction.Clean)
                {
                }
                else
                {
                    if (cqVA.pqVB.bScheduleStarted)
                    {
                        foreach (object obj in Application.Current.Windows)
                        {
                            if (obj is WelteRo.Forms.Settings)
                            {
                                // D6Xz runs for this window before each open Settings window is
                                // closed, and any open message box is closed before the schedule
                                // prompt appears.
                                D6Xz(this);
                                ((WelteRo.Forms.Settings)obj).Close();
                            }
                        }
                        CloseMessageBox();
                        // The scheduled run continues only when Y6GT returns true for the
                        // confirmation text. It then clears h6kc and w62c, deletes the repeat
                        // schedule, and calls U6XR(true).
                        if (Y6GT(vqdk.IqdW.LoadString("IDS_MSG_ConfirmSchedule")))
                        {
                            s6WG.E6Ww.h6kc = false;
                            U62d.cV6("f_ScheduleStarted() : Calling Schedule Case");
                            DeleteRepeatSchedule();
                            w62c = false;
                            U6XR(true);
                        }
                    }
                    else
                    {
                        string text2 = Convert.ToString(s6WG.E6Ww.X6WA("BackupRestore_Status", ""));
                        if (!string.IsNullOrEmpty(text2))
                        {
                            // When backup or restore status is "1", nothing more is done. f_fillLanguageBar
                            // resets this value to "0".
                            if (text2 == "1")
                            {
                                return;
                            }
                        }
                        text2 = null;
                        foreach (object obj2 in Application.Current.Windows)
                        {
                            if (obj2 is WelteRo.Forms.Settings)
                            {
                                D6Xz(this);
                                ((WelteRo.Forms.Settings)obj2).Close();
                            }
                        }
                        // Launch arguments are re-read and acted on only when no schedule has
                        // started and the backup or restore status is not "1".
                        f_CheckAutoScanAndLaunch();
                    }
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("f_ScheduleStarted()", ex.Message);
            }
        }
        /// <summary>
        /// Restores and focuses the window with the same minimized and hidden handling as n6XK, but
        /// without any scan, schedule or argument processing.
        /// </summary>
        public void I6XL()
        {
            try
            {
                if (WindowState == WindowState.Minimized)
                {
                    if (!IsVisible)
                    {
                        Show();
                    }
                    WindowState = WindowState.Normal;
                    Activate();
                    Topmost = true;
                    Topmost = false;
                    Focus();
                }
                else
                {
                    if (!IsVisible)
                    {
                        Show();
                        WindowState = WindowState.Normal;
                    }
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("showMe()", ex.Message);
            }
        }
        /// <summary>
        /// CLR wrapper over the dependency property held in b6CZ, so reads and writes go through
        /// the WPF property system.
        /// </summary>
        public ImageSource Image
        {
            get
            {
                return (ImageSource)GetValue(b6CZ);
            }
            set
            {
                SetValue(b6CZ, value);
            }
        }
        /// <summary>
        /// Loaded handler: fades the window in, starts the licence worker, decides whether to start
        /// the update and utility workers, and handles the one-time email-register setup type.
        /// </summary>
        private void q6X8(object a, RoutedEventArgs c)
        {
            try
            {
                DoubleAnimation animation = new DoubleAnimation(0.0, 1.0, TimeSpan.FromSeconds(1.0));
                // The opacity runs from 0 to 1 over one second. SnapshotAndReplace stops any
                // opacity animation already running and starts from its current value.
                BeginAnimation(OpacityProperty, animation, HandoffBehavior.SnapshotAndReplace);
                bool flag = !N629.IsBusy;
                if (flag)
                {
                    N629.WorkerReportsProgress = true;
                    N629.DoWork -= t6X9;
                    N629.DoWork += t6X9;
                    N629.RunWorkerAsync();
                }

                NqkI.iqkm.lqkY();

                bool flag2 = true;
                // flag3 is true only when none of the launch arguments "firstinstall",
                // "autolaunch" or "/afterupdate" is present, and the two buy-now arguments are not
                // both present. Any of those arguments skips the oBgCheckForUpdate background run below.
                bool flag3 = !wkC.gk2.LaunchArguments.Contains("firstinstall") && !wkC.gk2.LaunchArguments.Contains("autolaunch") && !s6WG.E6Ww.G6kN.Contains("/afterupdate") && (!s6WG.E6Ww.G6kN.Contains("firebuynow") || !s6WG.E6Ww.G6kN.Contains("apc_notifier50additionaldiscountnag-btnfixallitems"));
                bool flag4 = !flag3;
                if (flag4)
                {
                    flag2 = false;
                }
                // The update worker is created only on the first load and reused afterwards.
                bool flag5 = oBgCheckForUpdate == null;
                if (flag5)
                {
                    oBgCheckForUpdate = new BackgroundWorker();
                }
                oBgCheckForUpdate.WorkerReportsProgress = true;
                // kqtr is set to true even when the update worker is skipped by the argument
                // checks or because it is busy.
                cqVA.pqVB.kqtr = true;
                oBgCheckForUpdate.DoWork += oBgCheckForUpdate_DoWork;
                oBgCheckForUpdate.RunWorkerCompleted += oBgCheckForUpdate_RunWorkerCompleted;
                // Handlers are added to oBgCheckForUpdate here without being removed first, so every run of
                // this method adds one more subscription to oBgCheckForUpdate_DoWork and oBgCheckForUpdate_RunWorkerCompleted.
                bool flag6 = !oBgCheckForUpdate.IsBusy && flag2;
                if (flag6)
                {
                    oBgCheckForUpdate.RunWorkerAsync();
                }
                bool noCleaningPerformed = cqVA.pqVB.NqDX;
                if (noCleaningPerformed)
                {
                    // oBgUtilityKit_DoWork calls M6CC.dnc(), so it relies on M6CC being assigned,
                    // as runCheckForUpdate does. Any exception there is caught and logged on the
                    // worker thread.
                    oBgUtilityKit.DoWork += this.oBgUtilityKit_DoWork;
                    oBgUtilityKit.WorkerReportsProgress = true;
                    oBgUtilityKit.WorkerSupportsCancellation = true;
                    oBgUtilityKit.RunWorkerAsync();
                }
                else
                {
                    // When NqDX is false, the utility worker never starts and both the
                    // action-center button and its image are collapsed.
                    btnActionCenter.Visibility = Visibility.Collapsed;
                    imgBtnActionCenter.Visibility = Visibility.Collapsed;
                }
                bool flag7 = eSetupType.NL_ONE_TIME_EMAIL_REGISTER == cqVA.pqVB.EqVz();
                if (flag7)
                {
                    // V6B7(true) runs only when dXO() is not "1" and the server-informed flag is
                    // not 1. If either one is already set, it is skipped.
                    bool flag8 = wkC.gk2.dXO() != "1" && cqVA.pqVB.FqWc.IsServerInformedForFreeCleaning != 1;
                    if (flag8)
                    {
                        V6B7(true);
                    }
                    bool flag9 = wkC.gk2.LaunchArguments.Contains("autoscan") || wkC.gk2.LaunchArguments.Contains("sco");
                    if (flag9)
                    {
                        // For this setup type, an auto-scan argument calls isFirstInstall
                        // directly, without going through the auto-scan timer that
                        // f_CheckAutoScanAndLaunch uses.
                        isFirstInstall();
                    }
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("Window_Loaded()", ex.Message);
            }
        }
        private void oBgUtilityKit_DoWork(object a, DoWorkEventArgs c)
        {
            try
            {
                M6CC.dnc();
            }
            catch (Exception ex)
            {
                U62d.wV9("oBgUtilityKit_DoWork()", ex.Message);
            }
        }
        /// <summary>
        /// Each call replaces M6CC with a new Updater before starting a background check, so later
        /// code that uses M6CC gets this newest instance.
        /// </summary>
        public void runCheckForUpdate()
        {
            try
            {
                M6CC = new Updates.Updater();
                M6CC.CheckForUpdatesInBackground();
            }
            catch (Exception ex)
            {
                U62d.wV9("runCheckForUpdate() |", ex.Message);
            }
        }
        private void oBgCheckForUpdate_RunWorkerCompleted(object a, RunWorkerCompletedEventArgs c)
        {
            try
            {
                // When the update worker finishes, only the footer is refreshed, through
                // RefreshFooterOnUIThread. The worker's result and error are not examined here.
                RefreshFooterOnUIThread();
            }
            catch (Exception ex)
            {
                U62d.wV9("oBgCheckForUpdate_RunworkerCompleted() |", ex.Message);
            }
        }
        private void oTimerStartAutoScan_Elapsed(object a, System.Timers.ElapsedEventArgs c)
        {
            try
            {
                // The timer callback does not call isFirstInstall itself. It wraps it in an Action
                // and hands it to W6XH, the same way other UI work in this class is dispatched.
                W6XH(new Action(isFirstInstall));
            }
            catch (Exception ex)
            {
                U62d.wV9("oTimerStartAutoScan_Elapsed() |", ex.Message);
            }
        }
        public static string GetFileVersion()
        {
            // Reads the first AssemblyFileVersionAttribute of the executing assembly. Indexing [0]
            // throws IndexOutOfRangeException when the attribute is absent, and nothing here
            // catches it.
            string version = ((AssemblyFileVersionAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyFileVersionAttribute), true)[0]).Version;
            return version;
        }
        /// <summary>
        /// Detects the language with AqN5.bqNM, saves its name and id to settings and to the App's
        /// LanguageCode, then loads strings and categories for the code from rqZp.
        /// </summary>
        private void f_fillLanguageBar()
        {
            try
            {
                gqNH.AqN5 aqN = new gqNH.AqN5();
                aqN.bqNM();
                vqdk.IqdW iqdW = new vqdk.IqdW(gqNH.AqN5.rqZp());
                wkC.gk2.nwz.SetLanguageName(aqN.bqZC());
                (Application.Current as DrariVo.App).LanguageCode = aqN.bqZC();
                wkC.gk2.nwz.SetLanguageId(aqN.eqZo());
                iqdW.LoadStrings();
                iqdW.LoadCategories();
                iqdW = null;
                // This reset is the last step in the try block, so an exception while loading
                // strings or categories leaves the previous status value in place.
                s6WG.E6Ww.P6WT("BackupRestore_Status", "0", RegistryValueKind.String);
            }
            catch (Exception ex)
            {
                U62d.wV9("f_fillLanguageBar()", ex.Message);
            }
        }
        /// <summary>
        /// Static check on shared licence state: true only when iSUW is true and HSUT is false. A
        /// registered but expired install gives false, the same as an unregistered one.
        /// </summary>
        public static bool D6XU()
        {
            bool flag = cqVA.pqVB.GSUt.iSUW() && !cqVA.pqVB.GSUt.HSUT();
            bool flag2 = flag;
            bool flag3 = flag2;
            return flag3;
        }
        private void InitializationControl()
        {
            try
            {
                // PrepareFullScan is handed to W6XH as an Action instead of being called directly.
                W6XH(new Action(PrepareFullScan));
            }
            catch (Exception ex)
            {
                U62d.wV9("InitializationControl()", ex.Message);
            }
        }
        /// <summary>
        /// Loads the saved scan data and recycle-bin results first, then builds the junk view. The
        /// view from loadJunkResultView replaces whatever ucResultsJunk held, including the
        /// instance created just above.
        /// </summary>
        private void LoadJunkResultData()
        {
            try
            {
                bool flag = ucResultsJunk == null;
                if (flag)
                {
                    ucResultsJunk = new JunkResults.UCResults_Junk();
                }
                loadSCResultData();
                RecycleBinResults(true);
                ucResultsJunk = loadJunkResultView(false);
                TbJunkCleaner.Content = ucResultsJunk;
                // WqDk is set only after the view is placed in the tab, so an exception earlier
                // leaves it unchanged.
                cqVA.pqVB.WqDk = true;
            }
            catch (Exception ex)
            {
                U62d.wV9("LoadJunkResultData()", ex.Message);
            }
        }
        /// <summary>
        /// Reloads saved results for each area only when that area's count field is 0 and its scan
        /// is not running, so live results are not overwritten. It then recomputes the totals and
        /// the one-click-care tag.
        /// </summary>
        private void f_LoadPreviousResultData()
        {
            try
            {
                bool flag = recycleBinScanner == null;
                if (flag)
                {
                    recycleBinScanner = new RecycleBinScan.RecycleBinScanner();
                }
                cqVA.pqVB.qqWX = getScanPerformedOrNot();
                bool flag2 = cqVA.pqVB.nqWd == 0L && !F6CM;
                if (flag2)
                {
                    // junkResultItems is cleared before reloading so that saved items are not
                    // added twice to a list that already has entries.
                    junkResultItems.Clear();
                    LoadJunkResultData();
                    SetJunkTabItemsValue(false);
                }
                bool flag3 = cqVA.pqVB.LqWw == 0L && !C6Ch;
                if (flag3)
                {
                    loadTempResultData();
                    setTempResultGrid();
                    SetTempTabItemsValue(false);
                }
                bool flag4 = driverUpdater == null;
                if (flag4)
                {
                    driverUpdater = new DriverUpdates.ucDriverUpdater();
                }
                // The driver updater is created on demand and loads its saved results only when it
                // is not scanning.
                bool flag5 = !driverUpdater.isScanning;
                if (flag5)
                {
                    driverUpdater.LoadSavedScanResults();
                }
                bool flag6 = cqVA.pqVB.BqW4 == 0L && !malwareScanRunning;
                if (flag6)
                {
                    LoadAspResultData();
                }
                bool flag7 = ucIdentityProtector == null;
                if (flag7)
                {
                    ucIdentityProtector = new IdentityProtector.UCIdentityProtector(this);
                }
                bool flag8 = !f6Cf;
                if (flag8)
                {
                    ucIdentityProtector.LoadPreviousScan();
                    SetIdentityTabItemsValue(false);
                }
                wkC.gk2.nwz.LoadGeneralSettings();
                // hqtU is the total from GetTotalCount, and SqtX is the sum of KqUA() and cqUp().
                // Both are computed after the areas above have reloaded.
                cqVA.pqVB.hqtU = GetTotalCount();
                cqVA.pqVB.SqtX = cqVA.pqVB.KqUA() + cqVA.pqVB.cqUp();
                setMalwareCount();
                bool flag9 = !cqVA.pqVB.bqDN;
                if (flag9)
                {
                    SetStartupManagerTabItemsValue(false);
                }
                bool flag10 = !cqVA.pqVB.wqDZ;
                if (flag10)
                {
                    SetUninstallManagerTabItemsValue(false);
                }
                // Space-manager values are refreshed only when neither iqDG nor sqDj is set. The
                // call passes true and false.
                bool flag11 = !cqVA.pqVB.iqDG && !cqVA.pqVB.sqDj;
                if (flag11)
                {
                    SetSpaceManagerTabItemsValue(true, false);
                }
                bool flag12 = !cqVA.pqVB.eqtQ;
                if (flag12)
                {
                    SetDAPTabItemsValue(cqVA.pqVB.Lqtx, false);
                }
                SetOCCTag();
            }
            catch (Exception ex)
            {
                U62d.wV9("f_LoadPreviousResultData()", ex.Message);
            }
        }
        /// <summary>
        /// hqtU is recomputed before the setter is dispatched, so the status tab shows the current
        /// total and not a stale one.
        /// </summary>
        public void SetSystemStatusTabItemsValue(bool type)
        {
            try
            {
                cqVA.pqVB.hqtU = GetTotalCount();
                W6XH(new Action(new SystemStatusTabTagSetter { Owner = this, ShowGif = type }.Apply));
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UcDiskAnalyzer|SetDUTabItemsValue()|Exception: " + ex.StackTrace);
            }
        }
        /// <summary>
        /// The value is formatted as a percentage through GetItemString, or otherwise through GetSizeString,
        /// depending on percentage.
        /// </summary>
        public void SetOCCTabItemsValue(bool percentage, bool type, long value)
        {
            try
            {
                string value2 = string.Empty;
                if (percentage)
                {
                    value2 = GetItemString(value, type);
                }
                else
                {
                    value2 = GetSizeString(value, type);
                }

                // The formatted text goes into ItemsText, and the owner and gif flag sit in a
                // nested OccTabState instead of on the setter itself.
                W6XH(new Action(new OccTabTagSetter { ItemsText = value2, State = new OccTabState { Owner = this, ShowGif = type } }.Apply));
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UcDiskAnalyzer|SetOCCTabItemsValue()|Exception: " + ex.StackTrace);
            }
        }
        /// <summary>
        /// A negative QqW7 is clamped to 0 before the driver tab is drawn, so -3 displays as 0. The
        /// clamp writes back to the shared state.
        /// </summary>
        public void SetDUTabItemsValue(bool type)
        {
            try
            {
                bool flag = cqVA.pqVB.QqW7 < 0;
                if (flag)
                {
                    cqVA.pqVB.QqW7 = 0;
                }
                W6XH(new Action(new DriverTabTagSetter { Owner = this, ShowGif = type }.Apply));
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UcDiskAnalyzer|SetDUTabItemsValue()|Exception: " + ex.StackTrace);
            }
        }
        /// <summary>
        /// Like the other tab setters below, it builds a setter with this window as Owner and
        /// ShowGif set to type, and hands its Apply to W6XH. Failures are logged with the stack
        /// trace.
        /// </summary>
        public void SetJunkTabItemsValue(bool type)
        {
            try
            {
                W6XH(new Action(new JunkTabTagSetter { Owner = this, ShowGif = type }.Apply));
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UcDiskAnalyzer|SetJunkTabItemsValue()|Exception: " + ex.StackTrace);
            }
        }
        /// <summary>
        /// Temp-file tab header: the same dispatch pattern as the junk tab, through
        /// TempTabTagSetter.
        /// </summary>
        public void SetTempTabItemsValue(bool type)
        {
            try
            {
                W6XH(new Action(new TempTabTagSetter { Owner = this, ShowGif = type }.Apply));
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UcDiskAnalyzer|SetTempTabItemsValue()|Exception: " + ex.StackTrace);
            }
        }
        /// <summary>
        /// Malware tab header: the same dispatch pattern, through MalwareTabTagSetter.
        /// </summary>
        public void SetMalwareTabItemsValue(bool type)
        {
            try
            {
                W6XH(new Action(new MalwareTabTagSetter { Owner = this, ShowGif = type }.Apply));
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UcDiskAnalyzer|SetMalwareTabItemsValue()|Exception: " + ex.StackTrace);
            }
        }
        /// <summary>
        /// Identity tab header: the same dispatch pattern, through IdentityTabTagSetter.
        /// f_LoadPreviousResultData calls it with false after loading a previous scan.
        /// </summary>
        public void SetIdentityTabItemsValue(bool type)
        {
            try
            {
                W6XH(new Action(new IdentityTabTagSetter { Owner = this, ShowGif = type }.Apply));
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UcDiskAnalyzer|SetIdentityTabItemsValue()|Exception: " + ex.StackTrace);
            }
        }
    }
}
