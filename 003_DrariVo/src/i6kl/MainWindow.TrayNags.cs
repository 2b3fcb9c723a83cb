/*
 * Builds, shows and dismisses the main window's tray pop-ups and upgrade dialogs, and adapts the
 * window to high DPI and to a few window messages. The three Show…Nag methods share the
 * CanShowTrayNag gate. Each fills its pop-up with localized strings and counters read from
 * cqVA.pqVB, attaches handlers and then blocks in ShowDialog until one of those handlers closes
 * the pop-up. Each pop-up is held in a field (trayCountNag, traySegregatedCountNag, T62b,
 * trayNagEvents, newUpgradeDialog) that its handlers close and reset to null; d6Bu also closes one
 * whenever OnStateChanged sees the window return to Normal. Upgrade and settings buttons restore
 * the main window with Show and WindowState Normal before moving on to Y6TB, H6Td or the register
 * page, and the 50% pop-up's buttons rely on ShowTimer having set nagCountdownTimer.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;

namespace i6kl
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Win32 message and reply codes compared against in WindowProc and passed to w6B5; they
        /// must match the values Windows defines for these names.
        /// </summary>
        private const int WM_ACTIVATEAPP = 0x1C;
        private const int WM_MOUSEACTIVATE = 0x21;
        private const int WM_GETMINMAXINFO = 0x24;
        private const int MA_NOACTIVATE = 3;
        private const int MONITOR_DEFAULTTONEAREST = 2;

        /// <summary>
        /// Fix All button of the segregated pop-up: records the click through b6Bl, closes the
        /// pop-up, restores the main window and moves on to Y6TB with the upgrade source in E62n
        /// and the nag name in H62x.
        /// </summary>
        private void BtnSegregatedNagCleanNow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // b6Bl receives the pop-up name, the button name and v62e; every count-pop-up
                // handler uses this same call shape with its own names.
                b6Bl(Nags.NagSegratedCountTray.ToString(), AppActions.BTN_CleanNow.ToString(), true, true, "", "", v62e, "", "");
                // When the field is already null, a fresh, never-shown instance is created so the
                // Close below still runs; either way the field ends up null.
                if (traySegregatedCountNag == null)
                {
                    traySegregatedCountNag = new SegregatedCountTrayNag.TraySegregatedCountNag();
                }
                if (traySegregatedCountNag != null)
                {
                    traySegregatedCountNag.Close();
                    traySegregatedCountNag = null;
                }
                // Show plus WindowState Normal brings a hidden or minimized main window back;
                // reaching Normal also runs OnStateChanged, which calls d6Bu.
                Show();
                WindowState = System.Windows.WindowState.Normal;
                // E62n and H62x are assigned before Y6TB runs; the count-nag upgrade handler sets
                // the same pair with its own values, while the events-nag handler sets only E62n.
                E62n = "UpgradeNowsystraySegretedCountNag";
                H62x = Nags.NagSegratedCountTray.ToString();
                Y6TB("ActivateNow");
                // t6A9(true) runs only when sqWW is set and at least one of the two X62q checks
                // holds; when sqWW is false, short-circuit evaluation skips both checks.
                if (cqVA.pqVB.sqWW && (X62q.l6Sm() || X62q.j6Sr()))
                {
                    t6A9(true);
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("BtnNagCleanNow_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Close icon: records the click and closes the pop-up without bringing the main window
        /// back.
        /// </summary>
        private void BtnSegregatedNagClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                b6Bl(Nags.NagSegratedCountTray.ToString(), AppActions.BTN_Close.ToString(), true, true, "", "", v62e, "", "");
                if (traySegregatedCountNag == null)
                {
                    traySegregatedCountNag = new SegregatedCountTrayNag.TraySegregatedCountNag();
                }
                if (traySegregatedCountNag != null)
                {
                    traySegregatedCountNag.Close();
                    traySegregatedCountNag = null;
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("btnNagClose_MouseDown()", ex.Message);
            }
        }

        /// <summary>
        /// Settings icon: closes the pop-up, restores the main window and calls H6Td with a null
        /// sender and null arguments, as the count and 50% settings handlers also do.
        /// </summary>
        private void BtnSegregatedNagSettings_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                b6Bl(Nags.NagSegratedCountTray.ToString(), AppActions.BTN_Settings.ToString(), true, true, "", "", v62e, "", "");
                if (traySegregatedCountNag == null)
                {
                    traySegregatedCountNag = new SegregatedCountTrayNag.TraySegregatedCountNag();
                }
                if (traySegregatedCountNag != null)
                {
                    traySegregatedCountNag.Close();
                    traySegregatedCountNag = null;
                }
                Show();
                WindowState = System.Windows.WindowState.Normal;
                H6Td(null, null);
            }
            catch (Exception ex)
            {
                U62d.wV9("BtnSettings_MouseDown()", ex.Message);
            }
        }

        /// <summary>
        /// Same steps as the segregated settings handler, applied to trayCountNag and recorded
        /// under NagCountTray.
        /// </summary>
        private void BtnCountNagSettings_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                b6Bl(Nags.NagCountTray.ToString(), AppActions.BTN_Settings.ToString(), true, true, "", "", v62e, "", "");
                if (trayCountNag == null)
                {
                    trayCountNag = new CountTrayNag.TrayCountNag();
                }
                if (trayCountNag != null)
                {
                    trayCountNag.Close();
                    trayCountNag = null;
                }
                Show();
                WindowState = System.Windows.WindowState.Normal;
                H6Td(null, null);
            }
            catch (Exception ex)
            {
                U62d.wV9("BtnSettings_MouseDown()", ex.Message);
            }
        }

        /// <summary>
        /// Settings icon of the 50% offer; unlike the 50% Fix and Close handlers, it leaves
        /// nagCountdownTimer running.
        /// </summary>
        private void Btn50PerNagSettings_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                b6Bl(Nags.Nag50PerTray.ToString(), AppActions.BTN_Settings.ToString(), true, true, "", "", v62e, "", "");
                if (T62b == null)
                {
                    T62b = new TrayOffer.DiscountTrayNag();
                }
                if (T62b != null)
                {
                    T62b.Close();
                    T62b = null;
                }
                Show();
                WindowState = System.Windows.WindowState.Normal;
                H6Td(null, null);
            }
            catch (Exception ex)
            {
                U62d.wV9("BtnSettings_MouseDown()", ex.Message);
            }
        }

        /// <summary>
        /// Unlike the segregated-nag handlers, this one does not create a pop-up instance first; if
        /// trayCountNag is already null, the Close call throws and the rest of the handler is skipped.
        /// </summary>
        private void BtnCountNagUpgradeNow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                b6Bl(Nags.NagCountTray.ToString(), AppActions.BTN_UpgradeNow.ToString(), true, true, "", "", v62e, "", "");
                trayCountNag.Close();
                trayCountNag = null;
                Show();
                WindowState = System.Windows.WindowState.Normal;
                E62n = "UpgradeNowsystrayCountNag";
                H62x = Nags.NagCountTray.ToString();
                Y6TB("ActivateNow");
                if (cqVA.pqVB.sqWW && (X62q.l6Sm() || X62q.j6Sr()))
                {
                    t6A9(true);
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("BtnNagCleanNow_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Closes the count pop-up. A null trayCountNag makes Close throw after b6Bl has already
        /// run, and the exception goes to U62d.wV9.
        /// </summary>
        private void BtnCountNagClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                b6Bl(Nags.NagCountTray.ToString(), AppActions.BTN_Close.ToString(), true, true, "", "", v62e, "", "");
                trayCountNag.Close();
                trayCountNag = null;
            }
            catch (Exception ex)
            {
                U62d.wV9("btnNagClose_MouseDown()", ex.Message);
            }
        }

        /// <summary>
        /// The pop-up is shown only when event nags and tray nags are enabled and the sqWW flag is
        /// set. The work is passed through W6XH with a state object that carries the window,
        /// the event, its text and the behaviour flag.
        /// </summary>
        public void showTrayNagAlert(eTrayNagEvents nagEvent, string eventText, bool defaultBehaviour = true)
        {
            // The state object is built before the settings check, so it exists even when nothing
            // is shown; DelayIfShown takes defaultBehaviour unchanged.
            TrayNagPresenter nagState = new TrayNagPresenter();
            nagState.Owner = this;
            nagState.NagEvent = nagEvent;
            nagState.DelayIfShown = defaultBehaviour;
            nagState.ItemName = eventText;
            try
            {
                // EventNags is tested only here; CanShowTrayNag, which gates the count pop-ups,
                // tests AutoTrayNags but not EventNags.
                if (wkC.gk2.nwz.EventNags && wkC.gk2.nwz.AutoTrayNags)
                {
                    if (cqVA.pqVB.sqWW)
                    {
                        W6XH(new Action(nagState.Show));
                    }
                }
            }
            catch (Exception ex)
            {
                U62d.YVq("ShowEventsNag()", ex);
            }
        }

        /// <summary>
        /// Acts only for languages other than English. It first applies shared size and margin
        /// changes, then per-language overrides; a code not listed in the switch keeps the shared
        /// values. Any exception is swallowed by the empty catch, so a failure partway through
        /// leaves the changes made up to that point.
        /// </summary>
        public void AdjustEventsNagForLanguage()
        {
            try
            {
                // rqZp() is called anew for each read; its result is null-checked, but the result
                // of YqNf() is not, and an exception from it ends the method before any change is
                // made.
                if (trayNagEvents != null && gqNH.AqN5.rqZp() != null && gqNH.AqN5.rqZp().YqNf().ToLower() != "en")
                {
                    // These base values apply to every non-English code and are overwritten by a
                    // case below wherever that case sets the same property.
                    trayNagEvents.lnkUpgrade.FontSize = 11d;
                    trayNagEvents.txtRecommended.Margin = new Thickness(20d, 0d, 0d, 0d);
                    trayNagEvents.lnkUpgrade.Margin = new Thickness(20d, 0d, 0d, 3d);
                    trayNagEvents.EventsNagHeading.FontSize = 16d;

                    string language = gqNH.AqN5.rqZp().YqNf().ToLower();
                    // Codes are compared in lower case, so "RU" matches the ru case. Example: de
                    // keeps the base size 11 on lnkUpgrade, sets the scan button to 12, moves
                    // txtRecommended down by 9 and sets lnkUpgrade's bottom margin to 10.
                    switch (language)
                    {
                        case "ja":
                            trayNagEvents.BtnNagRunScan.FontSize = 12d;
                            break;
                        case "ru":
                            trayNagEvents.BtnNagRunScan.FontSize = 11d;
                            trayNagEvents.BtnNagRunScan.Width = 180d;
                            trayNagEvents.BtnNagRunScan.Margin = new Thickness(0d, 0d, 5d, 0d);
                            break;
                        case "ptbr":
                            trayNagEvents.BtnNagRunScan.FontSize = 13d;
                            break;
                        case "fr":
                            trayNagEvents.BtnNagRunScan.FontSize = 12d;
                            trayNagEvents.BtnNagRunScan.Width = 180d;
                            trayNagEvents.BtnNagRunScan.Margin = new Thickness(0d, 0d, 5d, 0d);
                            break;
                        case "da":
                            trayNagEvents.txtRecommended.Margin = new Thickness(20d, 9d, 0d, 0d);
                            trayNagEvents.lnkUpgrade.Margin = new Thickness(20d, 0d, 0d, 10d);
                            break;
                        case "de":
                            trayNagEvents.BtnNagRunScan.FontSize = 12d;
                            trayNagEvents.lnkUpgrade.FontSize = 11d;
                            trayNagEvents.txtRecommended.Margin = new Thickness(20d, 9d, 0d, 0d);
                            trayNagEvents.lnkUpgrade.Margin = new Thickness(20d, 0d, 0d, 10d);
                            break;
                        case "nl":
                            trayNagEvents.BtnNagRunScan.FontSize = 12d;
                            trayNagEvents.txtRecommended.Margin = new Thickness(20d, 9d, 0d, 0d);
                            trayNagEvents.lnkUpgrade.Margin = new Thickness(20d, 0d, 0d, 10d);
                            break;
                        case "it":
                            trayNagEvents.BtnNagRunScan.FontSize = 12d;
                            trayNagEvents.BtnNagRunScan.Width = 180d;
                            trayNagEvents.BtnNagRunScan.Margin = new Thickness(0d, 0d, 5d, 0d);
                            break;
                        case "no":
                            trayNagEvents.lnkUpgrade.FontSize = 13d;
                            trayNagEvents.txtRecommended.FontSize = 13d;
                            trayNagEvents.txtRecommended.Margin = new Thickness(20d, 9d, 0d, 0d);
                            trayNagEvents.lnkUpgrade.Margin = new Thickness(20d, 0d, 0d, 10d);
                            break;
                        case "es":
                            trayNagEvents.lnkUpgrade.FontSize = 12d;
                            trayNagEvents.txtRecommended.FontSize = 12d;
                            trayNagEvents.txtRecommended.Margin = new Thickness(20d, 2d, 0d, 0d);
                            trayNagEvents.lnkUpgrade.Margin = new Thickness(20d, 0d, 0d, 3d);
                            trayNagEvents.BtnNagRunScan.FontSize = 13d;
                            trayNagEvents.BtnNagRunScan.Width = 180d;
                            trayNagEvents.BtnNagRunScan.Margin = new Thickness(0d, 0d, 5d, 0d);
                            break;
                        case "fi":
                            trayNagEvents.BtnNagRunScan.FontSize = 13d;
                            trayNagEvents.BtnNagRunScan.Width = 180d;
                            trayNagEvents.BtnNagRunScan.Margin = new Thickness(0d, 0d, 5d, 0d);
                            break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs once per arming of the timer. The timer is stopped first, then the text saved in
        /// u6jp is shown as a StartupAlert with defaultBehaviour false and cleared, so a later run
        /// shows nothing. An empty u6jp only stops the timer.
        /// </summary>
        private void EventsNotifierTimer_startupOverInstall_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                EventsNotifierTimer_startupOverInstall.Stop();
                if (!string.IsNullOrEmpty(u6jp))
                {
                    showTrayNagAlert(eTrayNagEvents.StartupAlert, u6jp, false);
                    u6jp = string.Empty;
                }
            }
            catch (Exception ex)
            {
                U62d.YVq("EventsNotifierTimer_startupOverInstall_Elapsed()", ex);
            }
        }

        /// <summary>
        /// Closes the events pop-up if it is open and clears the field, so a second call does
        /// nothing and later null checks see the pop-up as gone.
        /// </summary>
        public void CloseEventsTrayNag()
        {
            try
            {
                if (trayNagEvents != null)
                {
                    trayNagEvents.Close();
                    trayNagEvents = null;
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("closeEventsTrayNag()", ex.Message);
            }
        }

        /// <summary>
        /// Closes every open window of the listed types and calls D6Xz(this) once per window
        /// closed: with two matching windows D6Xz runs twice, with none it never runs. Windows of
        /// other types, this one included, stay open.
        /// </summary>
        public void CloseAnyOpenedForm()
        {
            try
            {
                foreach (object window in Application.Current.Windows)
                {
                    if (window is z6ff.X6fy registerWindow)
                    {
                        registerWindow.Close();
                        D6Xz(this);
                    }
                    else if (window is WelteRo.Forms.Settings settingsWindow)
                    {
                        settingsWindow.Close();
                        D6Xz(this);
                    }
                    else if (window is TrialOffer.FreeTrialExpiredNag c6y5Window)
                    {
                        c6y5Window.Close();
                        D6Xz(this);
                    }
                    else if (window is StartupNagWindow.StartupNag upgradeWindow)
                    {
                        upgradeWindow.Close();
                        D6Xz(this);
                    }
                    else if (window is f6yc.Y6yS y6ySWindow)
                    {
                        y6ySWindow.Close();
                        D6Xz(this);
                    }
                    else if (window is ConfirmDialogs.ConfirmDialog i6lgWindow)
                    {
                        i6lgWindow.Close();
                        D6Xz(this);
                    }
                    else if (window is j6yW.Y6yt y6ytWindow)
                    {
                        y6ytWindow.Close();
                        D6Xz(this);
                    }
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("closeAnyOpenedForm()", ex.Message);
            }
        }

        /// <summary>
        /// The scan flow starts only if the events pop-up is still open. Otherwise only CloseMessageBox and
        /// the form closing run.
        /// </summary>
        private void BtnNagRunScan_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The message box and listed dialogs are closed first, even when the events pop-up
                // is already gone.
                CloseMessageBox();
                CloseAnyOpenedForm();
                if (trayNagEvents != null)
                {
                    trayNagEvents.Close();
                    trayNagEvents = null;
                    // The pop-up is closed and its field cleared before I6XL and U6XR(true) run.
                    // b6Bl receives an empty string where the count-pop-up handlers pass v62e.
                    I6XL();
                    U6XR(true);
                    b6Bl(Nags.NagEvents.ToString(), AppActions.BTN_RUN_FULL_SCAN.ToString(), true, true, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("BtnNagRunScan_Click()", ex.Message);
            }
        }

        /// <summary>
        /// b6Bl runs only while the pop-up is still open, so a repeated click records nothing.
        /// </summary>
        private void btnCloseTrayNagEvents_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (trayNagEvents != null)
                {
                    trayNagEvents.Close();
                    trayNagEvents = null;
                    b6Bl(Nags.NagEvents.ToString(), AppActions.BTN_Close.ToString(), true, true, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("btnCloseTrayNagEvents_MouseDown()", ex.Message);
            }
        }

        /// <summary>
        /// Unlike BtnNagRunScan_Click, this handler records the click and restores the main window
        /// even when the events pop-up is already closed; H62x is left unchanged.
        /// </summary>
        private void BtnUpgrade_TrayNagEvents_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                CloseMessageBox();
                CloseAnyOpenedForm();
                b6Bl(Nags.NagEvents.ToString(), AppActions.BTN_UpgradeNow.ToString(), true, true, "", "", v62e, "", "");
                if (trayNagEvents != null)
                {
                    trayNagEvents.Close();
                    trayNagEvents = null;
                }
                Show();
                WindowState = System.Windows.WindowState.Normal;
                E62n = "BTN_UpgradeNow_From_EventsNag";
                Y6TB("ActivateNow");
            }
            catch (Exception ex)
            {
                U62d.wV9("BtnUpgrade_TrayNagEvents_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Counts down from 59:59, one tick per second, on the UI dispatcher. The timer is kept in
        /// nagCountdownTimer so the 50% nag handlers can stop it. If those handlers run before this method, nagCountdownTimer
        /// is null and they throw.
        /// </summary>
        public void ShowTimer()
        {
            try
            {
                NagCountdownContext timerState = new NagCountdownContext();
                timerState.Owner = this;
                // 59 minutes plus 59 seconds is 3599 seconds, so at one tick per second the
                // countdown reaches zero after 3599 ticks.
                timerState.Remaining = TimeSpan.FromMinutes(59d).Add(TimeSpan.FromSeconds(59d));
                // Ticks are raised on the application's dispatcher, which lets OnCountdownTick
                // work with WPF objects; each call builds a new timer and stores it in the field.
                nagCountdownTimer = new DispatcherTimer(new TimeSpan(0, 0, 1), DispatcherPriority.Normal, new EventHandler(timerState.OnCountdownTick), Application.Current.Dispatcher);
                nagCountdownTimer.Start();
            }
            catch (Exception ex)
            {
                U62d.wV9("showTimer()", ex.Message);
            }
        }

        /// <summary>
        /// Opens the register page modally over this window and closes the events pop-up first.
        /// Because ShowDialog blocks, r6XI(this) before it and D6Xz(this) after it bracket the
        /// whole time the page is open. Q6C4 becomes true only after the page closes and only if no
        /// earlier step threw.
        /// </summary>
        public void V6B7(bool option = false)
        {
            try
            {
                CloseEventsTrayNag();
                z6ff.X6fy registerPage = new z6ff.X6fy(option);
                registerPage.Activate();
                registerPage.Owner = this;
                f_hideRightPanel();
                // g6BJ rescales the page's grid only at 200 dpi or more.
                g6BJ(registerPage.MainGrid);
                r6XI(this);
                registerPage.ShowDialog();
                D6Xz(this);
                Q6C4 = true;
            }
            catch (Exception ex)
            {
                U62d.wV9("LoadRegisterPage()", ex.Message);
            }
        }

        /// <summary>
        /// Same as the overload above, but bracketed by j6XY and ClearEffectOverChild on the given owner instead of
        /// this window.
        /// </summary>
        public void LoadRegisterPage(Window owner, bool option = false)
        {
            try
            {
                CloseEventsTrayNag();
                z6ff.X6fy registerPage = new z6ff.X6fy(option);
                registerPage.Activate();
                registerPage.Owner = owner;
                f_hideRightPanel();
                g6BJ(registerPage.MainGrid);
                j6XY(owner);
                registerPage.ShowDialog();
                ClearEffectOverChild(owner);
                // Set after the dialog returns, as in V6B7.
                Q6C4 = true;
            }
            catch (Exception ex)
            {
                U62d.wV9("LoadRegisterPage()", ex.Message);
            }
        }

        /// <summary>
        /// Stops the countdown, starts a purchase address built for the build type, closes the
        /// offer, restores the main window and then opens the register page modally.
        /// </summary>
        private void Btn50PerNagFixNow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                nagCountdownTimer.Stop();
                H62x = Nags.Nag50PerTray.ToString();
                string trackingValue = w6C0.GCf();
                string source = "activatenowsystray50per";
                // The build type selects the builder (k6WF, V6Wp or M6W7) and HSUT() selects
                // RenewalUrl or a6ko; trackingValue is read for every branch but passed only in
                // the default branch.
                switch (getBuildType())
                {
                    case wbp.NbF.eBuildType.IPBUILD:
                        if (cqVA.pqVB.GSUt.HSUT())
                        {
                            Process.Start(s6WG.E6Ww.k6WF(y6kj.j6kC.RenewalUrl, source, H62x, false, false));
                        }
                        else
                        {
                            Process.Start(s6WG.E6Ww.k6WF(y6kj.j6kC.a6ko, source, H62x, false, false));
                        }
                        break;
                    case wbp.NbF.eBuildType.CMPBUILD:
                        if (cqVA.pqVB.GSUt.HSUT())
                        {
                            Process.Start(s6WG.E6Ww.V6Wp(y6kj.j6kC.RenewalUrl, source, H62x, false, false));
                        }
                        else
                        {
                            Process.Start(s6WG.E6Ww.V6Wp(y6kj.j6kC.a6ko, source, H62x, false, false));
                        }
                        break;
                    default:
                        if (cqVA.pqVB.GSUt.HSUT())
                        {
                            Process.Start(s6WG.E6Ww.M6W7(y6kj.j6kC.RenewalUrl, source, trackingValue, H62x));
                        }
                        else
                        {
                            Process.Start(s6WG.E6Ww.M6W7(y6kj.j6kC.a6ko, source, trackingValue, H62x));
                        }
                        break;
                }
                b6Bl(Nags.Nag50PerTray.ToString(), AppActions.BTN_FixNowItems.ToString(), true, true, "", "", v62e, "", "");
                if (T62b == null)
                {
                    T62b = new TrayOffer.DiscountTrayNag();
                }
                if (T62b != null)
                {
                    T62b.Close();
                    T62b = null;
                }
                Show();
                WindowState = System.Windows.WindowState.Normal;
                // V6B7 blocks until the register page closes, so the assignment below runs only
                // afterwards and leaves H62x holding the 50% nag name whatever happened while the
                // page was open.
                V6B7(false);
                H62x = Nags.Nag50PerTray.ToString();
            }
            catch (Exception ex)
            {
                U62d.wV9("Btn50PerNagFixNow_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Close icon of the 50% offer: stops the countdown, records the click and then closes the
        /// pop-up.
        /// </summary>
        private void Btn50PerNagClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                nagCountdownTimer.Stop();
                b6Bl(Nags.Nag50PerTray.ToString(), AppActions.BTN_Close.ToString(), true, true, "", "", v62e, "", "");
                if (T62b == null)
                {
                    T62b = new TrayOffer.DiscountTrayNag();
                }
                if (T62b != null)
                {
                    T62b.Close();
                    T62b = null;
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("btn50PerNagClose_MouseDown()", ex.Message);
            }
        }

        // The tray nags a launch switch shows (/countnag, /segrattedcountnag, /50pernag): each only
        // while the notifier does not show them itself (PqDg), tray nags are on, the copy scans 25%
        // (sqWW) and the last scan found items. Their buttons are the handlers above; the count is
        // coloured as on the home.
        private bool CanShowTrayNag()
        {
            return !cqVA.pqVB.PqDg && wkC.gk2.nwz.AutoTrayNags && cqVA.pqVB.sqWW && cqVA.pqVB.hqtU > 0;
        }

        /// <summary>
        /// Builds the coloured number used in the pop-up headings; the trailing space separates it
        /// from the text that follows, so 12 becomes "12 ".
        /// </summary>
        private System.Windows.Documents.Run TrayNagCount(long count)
        {
            return new System.Windows.Documents.Run(count + " ") { Foreground = o62E };
        }

        /// <summary>
        /// Fills the count pop-up from cqVA.pqVB and localized strings, wires its three buttons and
        /// blocks in ShowDialog until one of them closes it.
        /// </summary>
        public void ShowTrayCountNag()
        {
            try
            {
                // Returns before anything is created, so trayCountNag keeps its previous value
                // when the gate fails.
                if (!CanShowTrayNag())
                {
                    return;
                }
                trayCountNag = new CountTrayNag.TrayCountNag();
                trayCountNag.lblAttention.Text = vqdk.IqdW.LoadString("IDS_ATTENTION");
                trayCountNag.NagHeaderCount.Inlines.Add(TrayNagCount(cqVA.pqVB.hqtU));
                // An hqtU above 1 picks the plural string and exactly 1 the singular; 0 cannot
                // reach this line because CanShowTrayNag requires hqtU above 0.
                trayCountNag.NagHeaderCount.Inlines.Add(vqdk.IqdW.LoadString(cqVA.pqVB.hqtU > 1 ? "IDS_SYSTEM_STATUS2" : "IDS_SYSTEM_STATUS2_One"));
                trayCountNag.NagHeaderCountDesc.Text = vqdk.IqdW.LoadString("IDS_STR_NAG_DESC");
                trayCountNag.NagHeader2.Text = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS2") + ":";
                // The junk total is nqWd + LqWw + pqWF followed by mT7.fTp.ATr(SqtX) in
                // parentheses; for example, 3, 4 and 5 give "12 (" then the ATr text then ")".
                trayCountNag.NagJunkCount.Text = (cqVA.pqVB.nqWd + cqVA.pqVB.LqWw + cqVA.pqVB.pqWF) + " (" + mT7.fTp.ATr(cqVA.pqVB.SqtX) + ")";
                trayCountNag.NagJunkFound.Text = vqdk.IqdW.LoadString("STR_MSG_JUNK_FOUND");
                trayCountNag.NagMalwareCount.Text = Convert.ToString(cqVA.pqVB.BqW4);
                trayCountNag.NagMalwareHead.Text = vqdk.IqdW.LoadString("IDS_MSG_RESULT_REPAIR_MALWARE_INFECTIONS");
                trayCountNag.NagIdentityCount.Text = Convert.ToString(cqVA.pqVB.cqWp);
                trayCountNag.NagIdentityHead.Text = vqdk.IqdW.LoadString("IDS_STR_SCAN_IDENTITY_TRACES");
                trayCountNag.NagRecommended.Text = vqdk.IqdW.LoadString("IDS_UK_PRD_DESC");
                trayCountNag.BtnNagUpgradeNow.Content = vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_UPGRADE_NOW");
                OtherLangChanges_CountNag();
                // Handlers are attached before ShowDialog because ShowDialog blocks until one of
                // them closes the pop-up, and only then does this method return.
                trayCountNag.BtnNagUpgradeNow.Click += BtnCountNagUpgradeNow_Click;
                trayCountNag.CloseICon.MouseDown += BtnCountNagClose_MouseDown;
                trayCountNag.BtnSettings.MouseDown += BtnCountNagSettings_MouseDown;
                b6Bl(Nags.NagCountTray.ToString(), AppActions.Show.ToString(), true, true, "", "", v62e, "", "");
                trayCountNag.Activate();
                trayCountNag.Topmost = true;
                trayCountNag.ShowDialog();
            }
            catch (Exception ex)
            {
                U62d.wV9("ShowTrayCountNag()", ex.Message);
            }
        }

        /// <summary>
        /// Same flow as ShowTrayCountNag for the segregated pop-up, adding a last-scan line and the
        /// total item count in parentheses.
        /// </summary>
        public void ShowSegregatedCountNag()
        {
            try
            {
                if (!CanShowTrayNag())
                {
                    return;
                }
                traySegregatedCountNag = new SegregatedCountTrayNag.TraySegregatedCountNag();
                traySegregatedCountNag.lblSegCountNagAttention.Text = vqdk.IqdW.LoadString("IDS_DU_APP_NAME");
                traySegregatedCountNag.lblUnwantedItemsFound.Inlines.Add(TrayNagCount(cqVA.pqVB.hqtU));
                traySegregatedCountNag.lblUnwantedItemsFound.Inlines.Add(vqdk.IqdW.LoadString(cqVA.pqVB.hqtU > 1 ? "IDS_SYSTEM_STATUS2" : "IDS_SYSTEM_STATUS2_One"));
                // With no stored scan time, the status line keeps the text it already has.
                string lastScan = Convert.ToString(s6WG.E6Ww.X6WA("ScanDateTime", ""));
                if (!string.IsNullOrEmpty(lastScan))
                {
                    traySegregatedCountNag.lblNagStatusDesc.Text = string.Format("{0} {1}", vqdk.IqdW.LoadString("IDS_NAG_TRAYNAG2_LASTCHECKED"), lastScan);
                }
                traySegregatedCountNag.lnkCleanAll.Text = vqdk.IqdW.LoadString("IDS_NAG_TRAYNAG2_CLEANALL");
                // The total follows the loaded text in parentheses, so an hqtU of 7 gives that
                // text plus " (7)".
                traySegregatedCountNag.lblItemsFound.Text = vqdk.IqdW.LoadString("IDS_STR_NAG_ITEMSFOUND") + " (" + cqVA.pqVB.hqtU + ")";
                // Same three-counter junk sum as in the count pop-up, with the ATr size text and
                // label added as a second inline.
                traySegregatedCountNag.lblJunkItemFound.Inlines.Add(TrayNagCount(cqVA.pqVB.nqWd + cqVA.pqVB.LqWw + cqVA.pqVB.pqWF));
                traySegregatedCountNag.lblJunkItemFound.Inlines.Add("(" + mT7.fTp.ATr(cqVA.pqVB.SqtX) + ") " + vqdk.IqdW.LoadString("STR_MSG_JUNK_FOUND"));
                traySegregatedCountNag.lblMalwareHeading.Text = vqdk.IqdW.LoadString("IDS_MSG_RESULT_REPAIR_MALWARE_INFECTIONS");
                traySegregatedCountNag.lblMalwareDesc.Text = Convert.ToString(cqVA.pqVB.BqW4);
                traySegregatedCountNag.lblIdentityHeading.Text = vqdk.IqdW.LoadString("IDS_STR_SCAN_IDENTITY_TRACES");
                traySegregatedCountNag.lblIdentityDesc.Text = Convert.ToString(cqVA.pqVB.cqWp);
                traySegregatedCountNag.BtnNagFixAllItems.Content = vqdk.IqdW.LoadString("IDS_MSG_Fix_All_Items");
                OtherLangChanges_SegeratedCountNag();
                traySegregatedCountNag.BtnNagFixAllItems.Click += BtnSegregatedNagCleanNow_Click;
                traySegregatedCountNag.CloseICon.MouseDown += BtnSegregatedNagClose_MouseDown;
                traySegregatedCountNag.BtnSettings.MouseDown += BtnSegregatedNagSettings_MouseDown;
                b6Bl(Nags.NagSegratedCountTray.ToString(), AppActions.Show.ToString(), true, true, "", "", v62e, "", "");
                traySegregatedCountNag.Activate();
                traySegregatedCountNag.Topmost = true;
                traySegregatedCountNag.ShowDialog();
            }
            catch (Exception ex)
            {
                U62d.wV9("ShowSegregatedCountNag()", ex.Message);
            }
        }

        // The 50% offer counts down (ShowTimer) while it is open: the timer starts before the
        // modal window, which closes itself at zero.
        public void Show50PerTrayNag()
        {
            try
            {
                if (!CanShowTrayNag())
                {
                    return;
                }
                // T62b is replaced on each call; nagCountdownTimer is set only later, by
                // ShowTimer.
                T62b = new TrayOffer.DiscountTrayNag();
                T62b.lblLimitedOffer.Text = vqdk.IqdW.LoadString("IDS_STR_NAG_LimitedOffer");
                T62b.lblTimeLeft.Text = vqdk.IqdW.LoadString("IDS_STR_NAG_TIMELEFT");
                T62b.lbl50Per.Text = vqdk.IqdW.LoadString("IDS_STR_NAG_50PerText");
                T62b.lblAditionalDiscount.Text = vqdk.IqdW.LoadString("IDS_STR_NAG_AdditionalDiscount");
                // The description is assembled in order: clean text plus a space, the coloured
                // count, the singular or plural label plus a space, then the closing text. An hqtU
                // of 1 uses IDS_SYSTEM_STATUS2_One.
                T62b.lblNagDesc.Inlines.Add(vqdk.IqdW.LoadString("IDS_STR_NAG_CLEAN") + " ");
                T62b.lblNagDesc.Inlines.Add(TrayNagCount(cqVA.pqVB.hqtU));
                T62b.lblNagDesc.Inlines.Add(vqdk.IqdW.LoadString(cqVA.pqVB.hqtU > 1 ? "IDS_SYSTEM_STATUS2" : "IDS_SYSTEM_STATUS2_One") + " ");
                T62b.lblNagDesc.Inlines.Add(vqdk.IqdW.LoadString("IDS_STR_NAG_ACTINENOW_NDGET"));
                T62b.BtnFixNowItems.Content = vqdk.IqdW.LoadString("IDS_MSG_Fix_All_Items");
                OtherLangChanges_50PerDiscountNag();
                T62b.BtnFixNowItems.Click += Btn50PerNagFixNow_Click;
                T62b.CloseICon.MouseDown += Btn50PerNagClose_MouseDown;
                T62b.BtnSettings.MouseDown += Btn50PerNagSettings_MouseDown;
                b6Bl(Nags.Nag50PerTray.ToString(), AppActions.Show.ToString(), true, true, "", "", v62e, "", "");
                T62b.Activate();
                T62b.Topmost = true;
                ShowTimer();
                T62b.ShowDialog();
            }
            catch (Exception ex)
            {
                U62d.wV9("Show50PerTrayNag()", ex.Message);
            }
        }

        /// <summary>
        /// k626 ends as the current time plus minutes: 30 minutes called at 10:00 gives 10:30. The
        /// first assignment is overwritten at once, and a negative value gives a time already
        /// passed. The /countnag switch and argument then go to ScheduleNag.
        /// </summary>
        public void ScheduleCountNag(string argument, int minutes)
        {
            try
            {
                k626 = DateTime.Now;
                k626 = DateTime.Now.AddMinutes((double)minutes);
                ScheduleNag("/countnag", argument);
            }
            catch (Exception ex)
            {
                U62d.wV9("Schedule_CountNag()", ex.Message);
            }
        }

        /// <summary>
        /// Shows the upgrade dialog modally unless D6XU() returns true. If T6Qo() returns true
        /// after the dialog closes, it restores the main window and goes to Y6TB with upgradeSource
        /// in E62n.
        /// </summary>
        public void G6Bo(long itemCount, string upgradeSource = "")
        {
            try
            {
                if (D6XU())
                {
                    return;
                }
                newUpgradeDialog = null;
                newUpgradeDialog = new StartupNagWindow.StartupNag();
                b6Bl(Nags.NagUpgradeNow.ToString(), AppActions.Show.ToString(), true, true, "", "", v62e, "", "");
                // A negative itemCount means the count is computed as BqW4 + nqWd + LqWw + cqWp +
                // QqW7, for example 2+3+4+1+0 = 10. This sum differs from the pop-ups' junk total,
                // which uses pqWF and leaves out QqW7; zero and positive values are used as given.
                if (itemCount < 0L)
                {
                    itemCount = cqVA.pqVB.BqW4 + cqVA.pqVB.nqWd + cqVA.pqVB.LqWw + cqVA.pqVB.cqWp + cqVA.pqVB.QqW7;
                }
                newUpgradeDialog.w6Q7(itemCount, cqVA.pqVB.SqtX);
                newUpgradeDialog.J6QP(false);
                newUpgradeDialog.Activate();
                newUpgradeDialog.Owner = this;
                // Setting Topmost to true and then to false raises the dialog above other windows
                // once without keeping it above them.
                newUpgradeDialog.Topmost = true;
                newUpgradeDialog.Topmost = false;
                // Removing the handler before adding it keeps it attached only once, even if this
                // runs again on the same instance.
                newUpgradeDialog.btnBacktoResults.MouseLeftButtonDown -= new MouseButtonEventHandler(BtnBackToResults_MouseLeftButtonDown);
                newUpgradeDialog.btnBacktoResults.MouseLeftButtonDown += new MouseButtonEventHandler(BtnBackToResults_MouseLeftButtonDown);
                g6BJ(newUpgradeDialog.MainGrid);
                // r6XI(this) and D6Xz(this) bracket the blocking ShowDialog, as in V6B7.
                r6XI(this);
                newUpgradeDialog.ShowDialog();
                D6Xz(this);
                if (newUpgradeDialog.T6Qo())
                {
                    E62n = upgradeSource;
                    H62x = Nags.NagCenterOnStrtup.ToString();
                    b6Bl(Nags.NagCenterOnStrtup.ToString(), AppActions.BTN_UpgradeNow.ToString(), true, true, "", "", v62e, "", "");
                    Show();
                    WindowState = System.Windows.WindowState.Normal;
                    Y6TB("ActivateNow");
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("ShowNewUpgradeDialog()", ex.Message);
            }
        }

        /// <summary>
        /// Closes the upgrade dialog, which ends the ShowDialog call in G6Bo, and clears the field.
        /// </summary>
        private void BtnBackToResults_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                newUpgradeDialog.Close();
                newUpgradeDialog = null;
            }
            catch (Exception ex)
            {
                U62d.wV9("chkIncludeDiskCleaningTools_Checked() |", ex.Message);
            }
        }

        /// <summary>
        /// Shrinks a dialog grid on displays at 200 dpi or more and leaves it unchanged below that.
        /// At M11 2.5, dpi is 240 and scale 2.5; 1.8/2.5 is 0.72, truncated to one decimal as 0.7
        /// on both axes. At M11 2, dpi is 192, so nothing changes.
        /// </summary>
        public void g6BJ(System.Windows.Controls.Grid dialogGrid)
        {
            try
            {
                // PresentationSource.FromVisual returns null while this window has no presentation
                // source; the resulting exception goes to U62d.wV9 and the grid stays unscaled.
                Matrix transform = PresentationSource.FromVisual(this).CompositionTarget.TransformToDevice;
                double dpi = transform.M11 * 96d;
                if (dpi >= 200d)
                {
                    double scale = dpi / 96d;
                    double scaleX = Math.Truncate(1.8 / scale * 10d) / 10d;
                    double scaleY = Math.Truncate(1.8 / scale * 10d) / 10d;
                    dialogGrid.LayoutTransform = new ScaleTransform(scaleX, scaleY);
                    dialogGrid.UpdateLayout();
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("UpdateDialogScalling()", ex.Message);
            }
        }

        /// <summary>
        /// The fields are not reset to null here, so afterwards they still refer to the closed
        /// window.
        /// </summary>
        public void d6Bu()
        {
            try
            {
                if (traySegregatedCountNag != null)
                {
                    traySegregatedCountNag.Close();
                }
                else if (trayCountNag != null)
                {
                    trayCountNag.Close();
                }
                else if (T62b != null)
                {
                    T62b.Close();
                }
                else if (newUpgradeDialog != null)
                {
                    newUpgradeDialog.Close();
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("closeNagsFromTray()", ex.Message);
            }
        }

        /// <summary>
        /// OpenDialog is a static field of WPFMessageBox; it is cleared after Close, so a second
        /// call does nothing.
        /// </summary>
        public void CloseMessageBox()
        {
            try
            {
                if (MessageDialogs.WPFMessageBox.OpenDialog != null)
                {
                    MessageDialogs.WPFMessageBox.OpenDialog.Close();
                    MessageDialogs.WPFMessageBox.OpenDialog = null;
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("CloseMessageBox | MainWindow: ", ex.Message);
            }
        }

        /// <summary>
        /// Uses the same 200 dpi threshold as g6BJ but with factors 1.5 and 1.7, applied to
        /// DpiViewbox. At 240 dpi the scale is 2.5, so X is 0.6 and Y is 0.68, truncated to 0.6. At
        /// 288 dpi X is 0.5 and Y is 0.56, truncated to 0.5.
        /// </summary>
        private void ApplyHighDpiScaling(double dpi)
        {
            try
            {
                if (dpi >= 200d)
                {
                    double scale = dpi / 96d;
                    double scaleX = Math.Truncate(1.5 / scale * 10d) / 10d;
                    double scaleY = Math.Truncate(1.7 / scale * 10d) / 10d;
                    DpiViewbox.LayoutTransform = new ScaleTransform(scaleX, scaleY);
                    DpiViewbox.UpdateLayout();

                    // SizeToContent is switched to Height for one layout pass so the window's
                    // height follows the rescaled content; the previous mode is then put back.
                    System.Windows.SizeToContent previousSizeToContent = SizeToContent;
                    SizeToContent = System.Windows.SizeToContent.Height;
                    UpdateLayout();
                    SizeToContent = previousSizeToContent;

                    double topMargin = 20d;
                    double bottomMargin = 20d;
                    // SystemParameters.WorkArea is the primary display's work area, and the window
                    // is kept 20 units inside it at top and bottom, so a 1040-high area gives a
                    // MaxHeight of 1000.
                    double maxHeight = SystemParameters.WorkArea.Height - topMargin - bottomMargin;
                    MaxHeight = maxHeight;
                    if (Height > maxHeight)
                    {
                        Height = maxHeight;
                    }
                    // Only the top edge is pulled down; a window placed lower on the screen is not
                    // moved up to keep its bottom inside the area.
                    if (Top < SystemParameters.WorkArea.Top + topMargin)
                    {
                        Top = SystemParameters.WorkArea.Top + topMargin;
                    }
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("HidhDPIScalling()", ex.Message);
            }
        }

        protected override void OnDpiChanged(DpiScale oldDpi, DpiScale newDpi)
        {
            try
            {
                // The newDpi argument is not used; the current DPI is read again and converted to
                // dots per inch, so a PixelsPerDip of 2.5 gives 240.
                DpiScale currentDpi = VisualTreeHelper.GetDpi(this);
                ApplyHighDpiScaling(currentDpi.PixelsPerDip * 96d);
            }
            catch (Exception ex)
            {
                U62d.wV9("OnDpiChanged()", ex.Message);
            }
        }

        /// <summary>
        /// Static message hook. It blocks activation by mouse, reacts when the application becomes
        /// active and supplies bounds only for a minimized window. Other messages return zero with
        /// handled left false, so normal processing continues.
        /// </summary>
        private static IntPtr WindowProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            try
            {
                if (msg == WM_MOUSEACTIVATE)
                {
                    // w62c records whether hqtU is zero; the message is reported handled with
                    // MA_NOACTIVATE, so clicking the window does not activate it.
                    w62c = cqVA.pqVB.hqtU == 0L;
                    handled = true;
                    return new IntPtr(MA_NOACTIVATE);
                }
                switch (msg)
                {
                    case WM_ACTIVATEAPP:
                        // A non-zero wParam means the application is being activated. The tab
                        // control then moves from index 0 to index 1; any other index is kept.
                        if (wParam != IntPtr.Zero)
                        {
                            w62c = cqVA.pqVB.hqtU == 0L;
                            if (h6CL.APCTabControl.SelectedIndex == 0)
                            {
                                h6CL.APCTabControl.SelectedIndex = 1;
                            }
                        }
                        break;
                    case WM_GETMINMAXINFO:
                        HwndSource source = HwndSource.FromHwnd(hwnd);
                        Window window = (Window)source.RootVisual;
                        // Only a minimized window gets the work-area bounds; otherwise handled
                        // stays false and the default values stand.
                        if (window.WindowState == System.Windows.WindowState.Minimized)
                        {
                            WmGetMinMaxInfo(hwnd, lParam);
                            handled = true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("WindowProc()" + ex.Message);
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// A maximize is undone at once, so the window never stays maximized and the Normal branch
        /// below then runs as well.
        /// </summary>
        protected override void OnStateChanged(EventArgs e)
        {
            try
            {
                if (WindowState == System.Windows.WindowState.Maximized)
                {
                    WindowState = System.Windows.WindowState.Normal;
                }
                // Any return to Normal closes the open tray nag. Only the first non-null one in
                // d6Bu's order is closed.
                if (WindowState == System.Windows.WindowState.Normal)
                {
                    d6Bu();
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("OnStateChanged()", ex.Message);
            }
        }

        /// <summary>
        /// lParam of WM_GETMINMAXINFO points to a MINMAXINFO structure, read here as ItemGroup.
        /// Item3 gets the work area's offset from the nearest monitor's edges, and Item2 gets the
        /// work area's width and height. On a 1920x1080 monitor with a 40-pixel bar at the top,
        /// Item3 is (0, 40) and Item2 is (1920, 1040).
        /// </summary>
        private static void WmGetMinMaxInfo(IntPtr hwnd, IntPtr lParam)
        {
            try
            {
                ItemGroup minMaxInfo = (ItemGroup)Marshal.PtrToStructure(lParam, typeof(ItemGroup));
                IntPtr monitor = w6B5(hwnd, MONITOR_DEFAULTTONEAREST);
                // Without a monitor handle, the structure is written back unchanged.
                if (monitor != IntPtr.Zero)
                {
                    MonitorInfo monitorInfo = new MonitorInfo();
                    v6Bi(monitor, monitorInfo);
                    NativeRect workArea = monitorInfo.rcWork;
                    NativeRect monitorArea = monitorInfo.rcMonitor;
                    minMaxInfo.Item3.First = Math.Abs(workArea.left - monitorArea.left);
                    minMaxInfo.Item3.Second = Math.Abs(workArea.top - monitorArea.top);
                    minMaxInfo.Item2.First = Math.Abs(workArea.right - workArea.left);
                    minMaxInfo.Item2.Second = Math.Abs(workArea.bottom - workArea.top);
                }
                // The edited copy must be written back to lParam, because the marshalled copy
                // alone is not seen by Windows.
                Marshal.StructureToPtr(minMaxInfo, lParam, true);
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("MainWindow.cs|WmGetMinMaxInfo()|Exception :" + ex.Message);
            }
        }
    }
}
