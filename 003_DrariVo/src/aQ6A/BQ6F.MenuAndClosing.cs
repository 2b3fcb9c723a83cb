/*
 * Handles native scan progress callbacks for the main window, centres the window, opens the
 * settings dialog, slides the side menu in and out, decides whether a close request may go
 * through, and looks for other executables on disk. The callback fQFo takes a type code, a count
 * and an optional native string pointer, updates the counters shared through hQcn.QQc2, hQMj.gQMs
 * and vQ4R, and queues UI work through IQ6v as Action delegates. OnClosing always cancels first
 * and lets the window close in only one branch, which is reached only when iQFj reports no scan or
 * clean in progress. The install checks build a Program Files path that depends on whether
 * yQx7.xQzd reports X64, and report Installed only when a file exists.
 */
using HQb2;
using IOR;
using LQqO;
using LQxe;
using Microsoft.Win32;
using qmW;
using WelteRo.Forms;
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
namespace aQ6A
{
    /// <summary> 
    /// Interaction logic for BQ6F.xaml 
    /// </summary>
    public partial class BQ6F : Window
    {
        /// <summary>
        /// Returns 0 for every input, including when the body throws, because exceptions are caught
        /// and logged. callbackType is compared against the CURRENT_ACTION_GOING_ON values, and a
        /// type with no matching case passes through with no effect.
        /// </summary>
        public int fQFo(int callbackType, int count, IntPtr fileNamePtr, int reserved)
        {
            try
            {
                string message = "";
                // Only a non-zero pointer is marshalled, and PtrToStringAuto reads it as a
                // null-terminated string in the platform's default encoding, so a zero pointer
                // leaves the empty string.
                if (fileNamePtr != IntPtr.Zero)
                {
                    message = Marshal.PtrToStringAuto(fileNamePtr);
                }

                // When qQ09 is set, bQph runs on every callback before the switch, whatever the
                // type.
                if (hQMj.gQMs.qQ09)
                {
                    QQpZ.DQpG.bQph();
                }

                switch (callbackType)
                {
                    // Scan finished with nothing to report: the found counter eQck is reset to 0,
                    // the vQ4R counter is read and written back one higher, RQgP is decremented,
                    // and oQ3m becomes RCPScanComplete, which is not in iQFj's busy list, so this
                    // state no longer blocks closing.
                    case (int)RQpb.lQpf.CURRENT_ACTION_GOING_ON.ONEDB_CALLBACK_PC_PROTECTION_SCAN_COMPLETE:
                        hQcn.QQc2.eQck = 0;
                        vQ4R.bQQ2(vQ4R.TQQp() + 1);

                        IQ6v(new Action(AQLF));

                        gQ1X(true, false);
                        NQ4T.HcS("----------------APH Scan Ends----------------", "");
                        hQMj.gQMs.RQgP--;

                        kQ1P(true, false);

                        FQB5.PQBl.LQBc("MicrosoftApplets", "dosdwh", RegistryValueKind.String);
                        UQFX();
                        // The follow-up fQLA is queued only when xQ42 is non-null; the steps above
                        // run either way.
                        if (xQ42 != null)
                            IQ6v(new Action(fQLA));
                        oQ3m = APCAction.RCPScanComplete;
                        break;
                    // Scan finished with findings: eQck takes the current size of xQ4e. Unlike the
                    // case above, RQgP is decremented and kQ1P called only when OQ3P is set.
                    case (int)RQpb.lQpf.CURRENT_ACTION_GOING_ON.ONEDB_CALLBACK_NEW_VULNERABILITIES_FOUND:
                        hQcn.QQc2.eQck = xQ4e.Count;
                        vQ4R.bQQ2(vQ4R.TQQp() + 1);
                        gQ1X(true, false);

                        NQ4T.HcS("----------------APH Scan Ends----------------", "");
                        if (OQ3P)
                        {
                            hQMj.gQMs.RQgP--;
                            kQ1P(true, false);
                        }

                        FQB5.PQBl.LQBc("MicrosoftMedia", "hrfoha", RegistryValueKind.String);
                        FQB5.PQBl.LQBc("MicrosoftTimeProvider", "axeeas", RegistryValueKind.String);
                        iQ33 = true;
                        UQFX();
                        // The stopwatch is stopped before Elapsed is read so the stored figure is
                        // final; Convert.ToInt32 rounds to the nearest whole number (ties to
                        // even), so 83.6 seconds is stored in hQ8C as 84.
                        mQ8j.Stop();
                        TimeSpan ts = mQ8j.Elapsed;
                        hQ8C = Convert.ToInt32(ts.TotalSeconds);

                        if (xQ42 != null)
                            IQ6v(new Action(AQLG));
                        oQ3m = APCAction.RCPScanComplete;
                        break;

                    // Stores the total file count reported by the native side in aQ3R; no UI
                    // update is made here.
                    case (int)RQpb.lQpf.CURRENT_ACTION_GOING_ON.ONEDB_CALLBACK_RCP_FILE_COUNT:
                        aQ3R = count;
                        break;

                    // The percentage, quarantine and deleted notifications are accepted and
                    // ignored.
                    case (int)RQpb.lQpf.CURRENT_ACTION_GOING_ON.ONEDB_CALLBACK_RCP_SCAN_PERCENTAGE:
                        break;

                    // Each file-name callback with a positive count adds one to eQck. When both
                    // lQgS and sQgg are set, the new value is passed through kQca and replaced by
                    // its result before iQLO is queued to show it.
                    case (int)RQpb.lQpf.CURRENT_ACTION_GOING_ON.ONEDB_CALLBACK_RCP_FILE_NAME:
                        if (count > 0)
                        {
                            hQcn.QQc2.eQck++;
                            if (hQMj.gQMs.lQgS && hQMj.gQMs.sQgg)
                            {
                                hQcn.QQc2.eQck = hQcn.QQc2.kQca(hQcn.QQc2.eQck);
                            }

                            IQ6v(new Action(iQLO));
                        }

                        break;

                    case (int)RQpb.lQpf.CURRENT_ACTION_GOING_ON.ONEDB_CALLBACK_RCP_QUARANTINE_PERCENTAGE:
                        break;

                    case (int)RQpb.lQpf.CURRENT_ACTION_GOING_ON.ONEDB_CALLBACK_RCP_QUARANTINE_FILE_NAME:
                        break;

                    case (int)RQpb.lQpf.CURRENT_ACTION_GOING_ON.ONEDB_CALLBACK_RCP_NOTIFY_BAD_FILES_DELETED:
                        break;

                    // The count must be copied into GQgG and passed to vQ4R.hzU before eQck is
                    // reset and xQ4e cleared; reversing the order would record 0.
                    case (int)RQpb.lQpf.CURRENT_ACTION_GOING_ON.ONEDB_CALLBACK_RCP_NOTIFY_BAD_FILES_CANT_DELETED:
                        hQMj.gQMs.GQgG = hQcn.QQc2.eQck;
                        vQ4R.hzU(hQMj.gQMs.GQgG);
                        vQ4R.lQQP(vQ4R.uQQX() + 1);
                        hQcn.QQc2.eQck = 0;
                        xQ4e.Clear();
                        UQFX();
                        try
                        {
                            // The cache folder is built from the roaming ApplicationData folder
                            // and JQSr through HQW6. Any failure while deleting is swallowed so
                            // that the counters and UI steps below still run.
                            string strOneDBCachePath = hQMj.gQMs.HQW6((new string[] { System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), hQMj.gQMs.JQSr }));
                            if (System.IO.File.Exists(strOneDBCachePath + "\\onedbcache.bcDb"))
                            {
                                System.IO.File.Delete(strOneDBCachePath + "\\onedbcache.bcDb");
                            }
                        }

                        catch (System.Exception)
                        {
                        }

                        IQ6v(new Action(QQLZ));
                        IQ6v(new Action(NQLh));

                        // gQ1X is called with true, true only when KQg5 is set.
                        if (hQMj.gQMs.KQg5)
                        {
                            gQ1X(true, true);
                        }

                        // This vQ4R counter, like the others above, is updated by reading its
                        // value and writing it back one higher.
                        vQ4R.KQQD(vQ4R.uQQe() + 1);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception in a case stops the remaining steps of that case; it is logged
                // under the handler's name and 0 is still returned.
                NQ4T.HcS("OneDB_InitalizationCallbackHandler", ex.Message);
            }

            return 0;
        }

        /// <summary>
        /// Centres CQ8R on the screen that holds it, using a fixed 1050 by 675 window size. The
        /// working area is given in device pixels and is converted with M11 of TransformFromDevice.
        /// At 125% scaling M11 is 0.8, so a 1920 by 1040 area at the origin gives 1536 by 832, Left
        /// = (1536 - 840) / 2 = 348 and Top = (832 - 540) / 2 = 146.
        /// </summary>
        public void DQFa()
        {
            try
            {
                double windowWidth = 1050d;
                double windowHeight = 675d;
                System.Windows.Forms.Screen screen = System.Windows.Forms.Screen.FromHandle(new WindowInteropHelper(CQ8R).Handle);
                PresentationSource source = PresentationSource.FromVisual(CQ8R);
                double scale;
                // With no presentation source or composition target, for example before the window
                // is shown, scale falls back to 1 and device pixels are used unchanged.
                if (source == null || source.CompositionTarget == null)
                {
                    scale = 1d;
                }
                else
                {
                    Matrix transform = source.CompositionTarget.TransformFromDevice;
                    scale = transform.M11;
                }

                System.Drawing.Rectangle workingArea = screen.WorkingArea;
                int scaledWidth = (int)Math.Floor(workingArea.Width * scale);
                int scaledHeight = (int)Math.Floor(workingArea.Height * scale);
                CQ8R.Left = (scaledWidth - windowWidth * scale) / 2d + workingArea.Left * scale;
                CQ8R.Top = (scaledHeight - windowHeight * scale) / 2d + workingArea.Top * scale;
            }
            catch (System.Exception ex)
            {
                NQ4T.HcS("InitializeWindowLocation", ex.Message);
            }
        }

        /// <summary>
        /// Shows the Settings window as a modal dialog offset 50 right and 20 down from this
        /// window. hQ6S and QQ6z(this) run before it opens, and kQ1V(this) runs after it closes.
        /// Because ShowDialog blocks, everything after it reads the state the dialog left behind.
        /// </summary>
        private void fQFr(object sender, RoutedEventArgs e)
        {
            try
            {
                vQAs();
                DQFa();
                kQ47 = new Settings();
                kQ47.Activate();
                kQ47.Owner = this;

                hQ6S();
                QQ6z(this);
                kQ47.Top = Top + 20;
                kQ47.Left = Left + 50;
                kQ47.ShowDialog();
                kQ1V(this);
                // pQI1 is cleared once it has been read, so a later dialog starts without it. An
                // empty stored SettingPageCategory, or "Advanced", calls lQF8; any other category
                // clears xQ4e instead.
                if (kQ47.pQI1)
                {
                    kQ47.pQI1 = false;

                    string currentSettingCategory = Convert.ToString(FQB5.PQBl.bQB6("SettingPageCategory", ""));
                    if (!string.IsNullOrEmpty(currentSettingCategory))
                    {
                        if (currentSettingCategory == "Advanced")
                        {
                            lQF8();
                        }
                        else
                        {
                            xQ4e.Clear();
                        }
                    }
                    else
                    {
                        lQF8();
                    }

                    currentSettingCategory = null;

                    hQcn.QQc2.eQck = xQ4e.Count;
                    // Picks one of three totals for xQgH. For example, with gQgu 3, pQgU 2, IQg0
                    // 1, XQ0E 0, eQck 4 and QQ0d 5, the first branch gives 15, the setup-type
                    // branch drops QQ0d and gives 10, and the last drops gQgu as well and gives 7.
                    if (hQMj.gQMs.IEwF.lEwA() && !hQMj.gQMs.IEwF.PEw8())
                    {
                        hQMj.gQMs.xQgH = hQMj.gQMs.gQgu + hQMj.gQMs.pQgU + hQMj.gQMs.IQg0 + hQMj.gQMs.XQ0E + hQcn.QQc2.eQck + hQMj.gQMs.QQ0d;
                    }
                    else if (IOR.FOu.tG4 == qmW.GmM.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                    {
                        hQMj.gQMs.xQgH = hQMj.gQMs.gQgu + hQMj.gQMs.pQgU + hQMj.gQMs.IQg0 + hQMj.gQMs.XQ0E + hQcn.QQc2.eQck;
                    }
                    else
                    {
                        hQMj.gQMs.xQgH = hQMj.gQMs.pQgU + hQMj.gQMs.IQg0 + hQMj.gQMs.XQ0E + hQcn.QQc2.eQck;
                    }
                }

                // The dialog reference is dropped whether or not the settings changed.
                kQ47 = null;
            }
            catch (System.Exception ex)
            {
                NQ4T.HcS("ShowSettings", ex.Message);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copying the delegate into a local before the null check means a handler removed between
        /// the check and the call cannot cause a null invocation.
        /// </summary>
        private void bQFK(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Stops MQ84, when it exists, before minimizing the window.
        /// </summary>
        private void LQFi(object sender, RoutedEventArgs e)
        {
            try
            {
                if (MQ84 != null)
                {
                    MQ84.Stop();
                }
                WindowState = WindowState.Minimized;
            }
            catch (System.Exception ex)
            {
                NQ4T.HcS("MinimizeWindow_btnRSDClick", ex.Message);
            }
        }

        /// <summary>
        /// Toggles the slide-out menu. The whole toggle is skipped while any of the three
        /// background workers is busy, so the menu cannot open during that work.
        /// </summary>
        private void nQF7(object sender, RoutedEventArgs e)
        {
            try
            {
                if (MQ84 != null)
                {
                    MQ84.Stop();
                }

                if (GQ3O.IsBusy || jQ4I.IsBusy || CQ4k.IsBusy)
                {
                    return;
                }

                // Labels are reloaded from uQbp every time the menu is toggled, so they show
                // whatever strings uQbp returns at that moment.
                btnSetting.Content = uQbp.LoadString("mnusettings");
                btnRegisternow.Content = uQbp.LoadString("mnuactivatenow");
                btnCheckforUpdate.Content = uQbp.LoadString("mnucheckforupdate");
                btnTechnicalSupport.Content = uQbp.LoadString("mnutechnicalsupport");
                btnFaq.Content = uQbp.LoadString("mnufaq");
                btnStartupManager.Content = uQbp.LoadString("PCCleanUpkMainMinuActivateNow");
                btnWebsite.Content = uQbp.LoadString("mnulearnmore");
                btnAboutUs.Content = uQbp.LoadString("mnuaboutus");
                btnODFromSettings.Content = uQbp.LoadString("btnODFromSettings");
                btnUninsFromSettings.Content = uQbp.LoadString("PCCleanUpkMainMinuTurnoff");

                nQGA();
                // wQ4B is false while the menu is closed. Opening removes the button's effect,
                // blurs pnlRegister and plays the show storyboard. Closing plays the hide
                // storyboard and removes the blur. The flag is flipped only after the animation
                // has started.
                if (!wQ4B)
                {
                    btnShowMenu.Effect = null;
                    pnlRegister.Effect = new BlurEffect();
                    uQFI("btnMenuShowAnimation", btnShowMenu, btnShowMenu, pnlRightMenu);
                }
                else
                {
                    uQFI("btnMenuHideAnimation", btnShowMenu, btnShowMenu, pnlRightMenu);
                    pnlRegister.Effect = null;
                }

                wQ4B = !wQ4B;
            }
            catch (System.Exception ex)
            {
                NQ4T.HcS("btnShowMenu_Click", ex.Message);
            }
        }

        /// <summary>
        /// Each of the three menu handlers here runs hQ6S, calls uQ1Z only when IQ8Y is set, and
        /// then passes its own identifier to oQGf with both flags true.
        /// </summary>
        public void JQFe(object sender, RoutedEventArgs e)
        {
            try
            {
                hQ6S();
                if (IQ8Y != null)
                {
                    uQ1Z();
                }
                oQGf("TabSettingsManage", true, true);
            }
            catch (System.Exception ex)
            {
                NQ4T.HcS("btnSettings_Click", ex.Message);
            }
        }

        /// <summary>
        /// Same sequence as the handler above, with the register-now identifier.
        /// </summary>
        public void AQFD(object sender, RoutedEventArgs e)
        {
            try
            {
                hQ6S();
                if (IQ8Y != null)
                {
                    uQ1Z();
                }
                oQGf("BtnRegisterNow", true, true);
            }
            catch (System.Exception ex)
            {
                NQ4T.HcS("btnRegisterNow_click", ex.Message);
            }
        }

        /// <summary>
        /// Same sequence, with the website identifier; its log tag names a different handler.
        /// </summary>
        public void nQFm(object sender, RoutedEventArgs e)
        {
            try
            {
                hQ6S();
                if (IQ8Y != null)
                {
                    uQ1Z();
                }
                oQGf("BtnWebsiteFromMenu", true, true);

            }
            catch (System.Exception ex)
            {
                NQ4T.HcS("btnStartueMager_click", ex.Message);
            }
        }

        /// <summary>
        /// Looks up the storyboard by key in this window's Resources and starts it on pnlMenu. If
        /// the key is not found, the cast gives null, and the exception from Begin is caught and
        /// logged, so the menu simply does not animate.
        /// </summary>
        private void uQFI(string storyboardId, System.Windows.Controls.Button btnShow, Button btnHide, System.Windows.Controls.StackPanel pnlMenu)
        {
            try
            {
                Storyboard SlowStoryboard = this.Resources[storyboardId] as Storyboard;
                SlowStoryboard.Begin(pnlMenu);
            }
            catch (System.Exception ex)
            {
                NQ4T.HcS("ToggleMenuExtension", ex.Message);
            }
        }

        /// <summary>
        /// MQFw reads qQ8p before this handler assigns it, so the new value only affects later
        /// calls that read it.
        /// </summary>
        private void xQFk(object sender, RoutedEventArgs e)
        {
            try
            {
                MQFw("Settings");

                qQ8p = "PBToolBar";
            }
            catch (System.Exception ex)
            {
                NQ4T.HcS("btnRegisternow_Click", ex.Message);
            }
        }

        /// <summary>
        /// The vQAs, hQ6S, tQ1C and YQAR steps run for any value of from. Only "Settings" and
        /// "OneClickCare" send a kQG9 event, each with its own tab and action.
        /// </summary>
        private void MQFw(string from)
        {

            try
            {
                vQAs();
                hQ6S();
                tQ1C(qQ8p, zQ8n);

                YQAR(false);
                if (from == "Settings")
                {
                    kQG9(Tabs.SettingsPanel.ToString(), AppActions.BTN_RegisterNow.ToString(), true, true, "", "", "", "", "");
                }
                else if (from == "OneClickCare")
                {
                    kQG9(Tabs.OneClickCare.ToString(), AppActions.BTN_ActivateNow.ToString(), true, true, "", "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                NQ4T.HcS("ShowRegestration", ex.Message);
            }
        }
        /// <summary>
        /// Like MQFw, but it always sends the registration Show event with the current qQ8p as its
        /// fifth argument, and calls YQAR(false) after kQG9 rather than before it.
        /// </summary>
        private void CQFs(string name)
        {

            try
            {
                vQAs();
                hQ6S();
                tQ1C(qQ8p, zQ8n);

                kQG9(Nags.NagRegistration.ToString(), AppActions.Show.ToString(), true, true, "", qQ8p, "", "", "");
                YQAR(false);
            }
            catch (System.Exception ex)
            {
                NQ4T.HcS("ShowRegestration", ex.Message);
            }
        }

        /// <summary>
        /// Cancel is set before anything else, so every branch keeps the window open unless it
        /// clears Cancel itself.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            e.Cancel = true;
            // While iQFj reports a scan or clean in progress, the window is restored if it is
            // minimized and brought forward, and a message is shown; the close stays cancelled.
            bool blnisExecuted = iQFj();
            if (blnisExecuted)
            {
                fQ15();
                if (WindowState == WindowState.Minimized)
                {
                    if (!IsVisible)
                        Show();
                    WindowState = WindowState.Normal;
                    Activate();
                    // Setting Topmost to true and straight back to false brings the window to the
                    // front without leaving it above other windows.
                    Topmost = true;
                    Topmost = false;
                    Focus();
                }
                iQq1.VQqX(this, uQbp.LoadString("apcprotectiongoingon"), hQMj.gQMs.CQMW(), MessageBoxButton.OK, iQq1.MessageBoxImage.Asterisk, false);

            }
            else if (FOu.aZp.ExitOnClose)
            {
                // This branch runs when ExitOnClose is set. It brings the window forward first so
                // that any message box below appears over it.
                WindowState = WindowState.Normal;
                Activate();
                Topmost = true;
                Topmost = false;
                Focus();

                string currentSettingCategory2 = Convert.ToString(FQB5.PQBl.bQB6("SettingPageCategory", ""));
                // When the stored settings category is "Advanced", closing is refused with a
                // status message.
                if (!string.IsNullOrEmpty(currentSettingCategory2) && currentSettingCategory2 == "Advanced")
                {
                    fQ15();
                    iQq1.VQqX(this, uQbp.LoadString("FolderClosingStatus"), hQMj.gQMs.CQMW(), MessageBoxButton.OK, iQq1.MessageBoxImage.Asterisk, false);
                }
                else if (iQFj())
                {
                    fQ15();
                    iQq1.VQqX(this, uQbp.LoadString("RCPScanGoingOn"), hQMj.gQMs.CQMW(), MessageBoxButton.OK, iQq1.MessageBoxImage.Asterisk, false);
                }
                else if (hQMj.gQMs.IEwF.lEwA() && !hQMj.gQMs.IEwF.PEw8())
                {
                    // Under this licence condition, the exit click is reported and yQAS runs. The
                    // BeforeExit nag is shown only if no open window is named "TrialNag", which
                    // keeps a second copy from opening. The close stays cancelled.
                    bool blnfunctioncall = true;
                    foreach (Window window in System.Windows.Application.Current.Windows)
                    {
                        if (window?.Name == "TrialNag")
                        {
                            blnfunctioncall = false;
                            break;
                        }
                    }

                    kQG9(qmW.GmM.eUTM_BTN_TYPE.btnExitFromTray.ToString(), AppActions.BTN_Click.ToString(), true, false, "", "", "", "", "");
                    yQAS();
                    if (blnfunctioncall)
                    {
                        HQZQ(eTrialNag.BeforeExit);
                    }
                }
                else
                {
                    // This is the only branch that lets the window actually close.
                    e.Cancel = false;
                }
            }
            else
            {
                // With ExitOnClose off, a set gQ4v absorbs one close request by clearing itself;
                // otherwise iQ1E(true) handles it. The close is cancelled in both cases.
                if (gQ4v)
                {
                    gQ4v = false;
                }
                else
                {
                    iQ1E(true);
                }
            }
        }

        /// <summary>
        /// When HQpD is set, sQpa receives vQcw, eQcs and MQFn as a callback before the base close
        /// logic runs; the content is then detached from the window's logical tree.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            try
            {
                if (QQpZ.DQpG.HQpD)
                {
                    QQpZ.DQpG.sQpa(hQcn.QQc2.vQcw, hQcn.QQc2.eQcs, new QQpZ.DQpG.fEKF(MQFn));
                }
                base.OnClosed(e);
                RemoveLogicalChild(this.Content);
            }
            catch (System.Exception ex)
            {
                NQ4T.HcS("OnClosed", ex.Message);
            }
        }



        /// <summary>
        /// Returns true while nQ3D is Clean or Scan, or oQ3m is one of the five scan actions
        /// listed. Any other state, including RCPScanComplete, returns false, and so does an
        /// exception.
        /// </summary>
        private bool iQFj()
        {
            bool isExecuted = false;
            try
            {
                if (nQ3D == SCAction.Clean || nQ3D == SCAction.Scan || oQ3m == APCAction.SCScan || oQ3m == APCAction.TempScan || oQ3m == APCAction.RCPScan || oQ3m == APCAction.ASPScan || oQ3m == APCAction.AIPScan)
                {
                    isExecuted = true;
                }
            }
            catch (System.Exception ex)
            {
                NQ4T.HcS("isStateQ", ex.Message);
            }
            return isExecuted;
        }

        /// <summary>
        /// The out value starts as NotInstalled and becomes Installed only when the file is found.
        /// On X64 the path is under the expanded %LocalAppData% folder; otherwise it is under the
        /// Program Files folder from oQxS. Errors are logged through PQ3Z.APH.
        /// </summary>
        public void RQFC(out qmW.GmM.PBInstalledState enumPBInstalledState)
        {
            string exePath = string.Empty;
            enumPBInstalledState = GmM.PBInstalledState.NotInstalled;
            try
            {
                string FolderpathofPtool = Environment.ExpandEnvironmentVariables(@"%Localappdata%\PCTool");
                if (LQxe.yQx7.xQzd() == GmM.Platform.X64)
                {
                    exePath = Path.Combine(FolderpathofPtool, "PCTool.exe");
                }
                else
                {
                    exePath = Path.Combine(LQxe.yQx7.oQxS(GmM.CSIDL.CSIDL_PROGRAM_FILES), @"PCTool\PCTool.exe");
                }

                if (!string.IsNullOrEmpty(exePath) && File.Exists(exePath))
                {
                    enumPBInstalledState = GmM.PBInstalledState.Installed;
                }
                else
                {
                    enumPBInstalledState = GmM.PBInstalledState.NotInstalled;
                }
            }
            catch (Exception ex)
            {
                PQ3Z.APH(string.Format("{0} : Error : {1}", this, ex.Message));
                enumPBInstalledState = GmM.PBInstalledState.NotInstalled;
            }
        }

        /// <summary>
        /// The fixed executable name is looked for in the folder sCompanyName under Program Files
        /// (x86) on X64, or under Program Files otherwise. Any exception leaves the result
        /// NotInstalled.
        /// </summary>
        public void YQFq(out GmM.PBInstalledState enumPBInstalledState, string sCompanyName)
        {
            string exePath = string.Empty;
            enumPBInstalledState = GmM.PBInstalledState.NotInstalled;
            try
            {
                if (LQxe.yQx7.xQzd() == GmM.Platform.X64)
                {
                    exePath = Path.Combine(LQxe.yQx7.oQxS(GmM.CSIDL.CSIDL_PROGRAM_FILESX86) + @"\" + sCompanyName, @"mjmr0714-25.EXE");
                }
                else
                {
                    exePath = Path.Combine(LQxe.yQx7.oQxS(GmM.CSIDL.CSIDL_PROGRAM_FILES) + @"\" + sCompanyName, @"mjmr0714-25.EXE");
                }

                if (!string.IsNullOrEmpty(exePath) && File.Exists(exePath))
                {
                    enumPBInstalledState = GmM.PBInstalledState.Installed;
                }
                else
                {
                    enumPBInstalledState = GmM.PBInstalledState.NotInstalled;
                }
            }
            catch (Exception ex)
            {
                NQ4T.ucg(string.Format("{0} : Error : {1}", this, ex.Message));
                enumPBInstalledState = GmM.PBInstalledState.NotInstalled;
            }
        }

        /// <summary>
        /// The last-known path is built first and always returned, even when it is not checked. The
        /// result is Installed only when the HKCU key sRegKeyPath exists and its value sregKeyName
        /// is non-empty. For a value of D:\Apps\Tool and sExeName run.exe, D:\Apps\Tool\run.exe is
        /// checked first and the last-known path only if that file is missing. A missing key or
        /// empty value gives NotInstalled without checking the last-known path. iTotalAppFound
        /// stays 0.
        /// </summary>
        public void zQFJ(out GmM.PBInstalledState enumPBInstalledState, out int iTotalAppFound, string sRegKeyPath, string sCompanyNameFolder, string sExeName, string sregKeyName, out string sInstalledAppLastKnownPath)
        {
            sInstalledAppLastKnownPath = string.Empty;
            enumPBInstalledState = GmM.PBInstalledState.NotInstalled;
            iTotalAppFound = 0;
            try
            {
                if (LQxe.yQx7.xQzd() == GmM.Platform.X64)
                {
                    sInstalledAppLastKnownPath = Path.Combine(LQxe.yQx7.oQxS(GmM.CSIDL.CSIDL_PROGRAM_FILESX86) + @"\" + sCompanyNameFolder, sExeName);
                }
                else
                {
                    sInstalledAppLastKnownPath = Path.Combine(LQxe.yQx7.oQxS(GmM.CSIDL.CSIDL_PROGRAM_FILES) + @"\" + sCompanyNameFolder, sExeName);
                }
                string sregInstalledPath = string.Empty;

                if (Registry.CurrentUser.OpenSubKey(sRegKeyPath) != null)
                {
                    enumPBInstalledState = GmM.PBInstalledState.NotInstalled;

                    if (Registry.CurrentUser.OpenSubKey(sRegKeyPath) != null)
                    {
                        sregInstalledPath = Convert.ToString(Registry.CurrentUser.OpenSubKey(sRegKeyPath).GetValue(sregKeyName, string.Empty));
                        if (!string.IsNullOrEmpty(sregInstalledPath))
                        {
                            if (File.Exists(Path.Combine(sregInstalledPath, sExeName)))
                            {
                                enumPBInstalledState = GmM.PBInstalledState.Installed;
                            }
                            else
                            {
                                if (File.Exists(sInstalledAppLastKnownPath))
                                {
                                    enumPBInstalledState = GmM.PBInstalledState.Installed;
                                }
                                else
                                {
                                    enumPBInstalledState = GmM.PBInstalledState.NotInstalled;
                                }
                            }
                        }
                    }
                }
                else
                {
                    enumPBInstalledState = GmM.PBInstalledState.NotInstalled;
                }
            }
            catch (Exception ex)
            {
                NQ4T.ucg(string.Format("{0} : Error : {1}", this, ex.Message));
                enumPBInstalledState = GmM.PBInstalledState.NotInstalled;
            }
        }

        /// <summary>
        /// to get the installed path of the particular application and exe name passed as parameter
        /// </summary>
        /// <param name="sExename"></param>
        /// <param name="sProductFolderName"></param>
        /// <returns></returns>
        public string GetInstalledAppPath(string sProductFolderName, string sExename)
        {
            // The path is built but not checked for existence; an exception leaves the result as
            // an empty string.
            string sInstallPath = string.Empty;
            try
            {
                if (LQxe.yQx7.xQzd() == GmM.Platform.X64)
                {
                    sInstallPath = Path.Combine(LQxe.yQx7.oQxS(GmM.CSIDL.CSIDL_PROGRAM_FILESX86) + @"\" + sProductFolderName, sExename);
                }
                else
                {
                    sInstallPath = Path.Combine(LQxe.yQx7.oQxS(GmM.CSIDL.CSIDL_PROGRAM_FILES) + @"\" + sProductFolderName, sExename);
                }

            }
            catch (Exception ex)
            {
                NQ4T.HcS("Filepath", ex.Message);
            }
            return sInstallPath;
        }

    }
}
