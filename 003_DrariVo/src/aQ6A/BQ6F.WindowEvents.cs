/*
 * Handles the main window's events: trial checks at start, title-bar dragging, a dimming overlay
 * window, the tray notifier BQ8x, the exit path with its trial nag, and building the nag control
 * PQ48 and the about control IQ8Y. Several methods share instance state: PQ8T holds the overlay,
 * MQ84 the timer, PQ48 and IQ8Y the hosted controls, and wQ4B the menu flag. Handlers are removed
 * before they are added, so calling a setup method again leaves exactly one subscription. Each
 * method catches its own exceptions and passes a key string and the message to NQ4T.HcS, so no
 * exception escapes to the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace aQ6A
{
    public partial class BQ6F : System.Windows.Window
    {
        #region
        /// <summary>
        /// Checks CZ7 first, so when both IOR.FOu flags are set only KQhR is passed to IQ6v. When
        /// both flags are false, nothing happens.
        /// </summary>
        private void HandlePendingRestart()
        {
            try
            {
                if (IOR.FOu.CZ7)
                {
                    IQ6v(new Action(KQhR));
                }
                else if (IOR.FOu.EZe)
                {
                    IQ6v(new Action(PQhv));
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed after logging. The caller sees a normal return.
                NQ4T.HcS(hECL.BECh.EECs(1557195697 ^ 1557275677), ex.Message);
            }
        }

        /// <summary>
        /// Both setup-type branches run the same steps, so the outcome depends only on lEwA and on
        /// what vQ4R.aQQf returns. The sender and event args are never read, which is why
        /// CloseInfoNag_Click can pass nulls.
        /// </summary>
        private void CheckTrialAndStart(object sender, RoutedEventArgs e)
        {
            try
            {
                O8M.a8b.eSetupType setupType = hQMj.gQMs.oQW8();
                if (setupType == O8M.a8b.eSetupType.FullTrial || setupType == O8M.a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                {
                    if (!hQMj.gQMs.IEwF.lEwA())
                    {
                        // Only when lEwA is false and aQQf matches this key's string does the
                        // FreeTrialOver nag replace the start. The return skips NQ6w(true).
                        if (vQ4R.aQQf() == hECL.BECh.EECs(~-2067873774 ^ 2067887525))
                        {
                            HQZQ(eTrialNag.FreeTrialOver);
                            return;
                        }
                        NQ6w(true);
                    }
                    else
                    {
                        NQ6w(true);
                    }
                }
                else
                {
                    // Same test as the first branch, but the comparison string comes from a
                    // different key.
                    if (!hQMj.gQMs.IEwF.lEwA())
                    {
                        if (vQ4R.aQQf() == hECL.BECh.EECs(-1618007840 ^ -1149081445 ^ 604834355))
                        {
                            HQZQ(eTrialNag.FreeTrialOver);
                            return;
                        }
                        NQ6w(true);
                    }
                    else
                    {
                        NQ6w(true);
                    }
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(unchecked(552781227 + -1455853655) ^ -902890830), ex.Message);
            }
        }

        /// <summary>
        /// Acts only while wQ4B is true. It calls uQFI with btnShowMenu passed twice plus
        /// pnlRightMenu, and clears pnlRegister's effect. Negating a true flag always leaves wQ4B
        /// false, so a second call does nothing until something sets it again.
        /// </summary>
        public void hQ6S()
        {
            try
            {
                if (wQ4B)
                {
                    uQFI(hECL.BECh.EECs(~979156240 ^ -979266819), btnShowMenu, btnShowMenu, pnlRightMenu);
                    pnlRegister.Effect = null;
                    wQ4B = !wQ4B;
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-1872507336 ^ -1872683508), ex.Message);
            }
        }

        private void TitleBar_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                if (e != null)
                {
                    // DragMove throws InvalidOperationException unless the left button is down, so
                    // the button is checked first. DragMove returns when the drag ends, and only
                    // then is the menu closed through hQ6S.
                    if (e.ChangedButton == System.Windows.Input.MouseButton.Left)
                    {
                        DragMove();
                        hQ6S();
                    }
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-1572253437 ^ -1572109985), ex.Message);
            }
        }

        private void Window_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                if (hQMj.gQMs.DQSA)
                {
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(1557195697 ^ 1557281595), ex.Message);
            }
        }

        /// <summary>
        /// Walks the visual tree depth-first, yielding a matching node before its descendants. For
        /// example, P with children A (which has child A1) and B yields A, A1, B when all match. A
        /// null root yields nothing. The walk is lazy, runs only as the caller enumerates, and
        /// reads the child count again on each loop pass.
        /// </summary>
        public IEnumerable<TChild> DQ6T<TChild>(System.Windows.DependencyObject depObj) where TChild : DependencyObject
        {
            if (depObj != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    System.Windows.DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is TChild) yield return (TChild)child;

                    foreach (TChild childOfChild in DQ6T<TChild>(child)) yield return childOfChild;
                }
            }
        }

        /// <summary>
        /// Shows a semi-transparent overlay over the window
        /// </summary>
        public void QQ6z(Window owner)
        {
            try
            {
                // Only one overlay exists at a time: a second call while PQ8T is set does nothing.
                // The overlay copies the window's Top, Left, Height and Width once at creation and
                // does not follow later moves.
                if (PQ8T == null)
                {
                    // AllowsTransparency requires WindowStyle.None in WPF. Owner = this keeps the
                    // overlay above the main window and minimizes it along with that window.
                    PQ8T = new Window
                    {
                        Owner = this,
                        ShowInTaskbar = false,
                        Background = Brushes.Black,
                        Opacity = 0.5,
                        AllowsTransparency = true,
                        WindowStyle = WindowStyle.None,
                        WindowState = WindowState.Normal,
                        Top = Top,
                        Left = Left,
                        Height = Height,
                        Width = Width
                    };
                    PQ8T.Show();
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(1315733187 << 2 ^ 968043466), ex.Message);
            }
        }

        /// <summary>
        /// Closes the overlay window
        /// </summary>
        public void kQ1V(Window owner)
        {
            try
            {
                // Does nothing when no overlay is open.
                if (PQ8T != null)
                {
                    PQ8T.Close();
                    // Clearing the field lets the next QQ6z call create a new overlay.
                    PQ8T = null;
                    Activate();
                    // Setting Topmost on and then off brings the window to the front without
                    // leaving it always-on-top.
                    Topmost = true;
                    Topmost = false;
                    Focus();
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(1801452870 ^ 1801268642), ex.Message);
            }
        }

        private void btnClose_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // The timer is stopped on both paths, whether the app exits or only goes to the
                // tray.
                if (MQ84 != null)
                {
                    MQ84.Stop();
                }

                // The ExitOnClose setting decides between the full exit path and minimizing to the
                // tray with a balloon message.
                if (IOR.FOu.aZp.ExitOnClose)
                {
                    ExitApplication(null, null);
                }
                else
                {
                    iQ1E(true);
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(204081473 ^ -139022988 ^ -73501385), ex.Message);
            }
        }

        public void iQ1E(bool bShowMessage = true)
        {
            try
            {
                // Minimizing before hiding means the window comes back through the notifier
                // handlers, which set WindowState to Normal again. The tray icon is made visible
                // first so the app stays reachable while hidden.
                WindowState = System.Windows.WindowState.Minimized;
                BQ8x.Visible = true;
                Hide();

                if (bShowMessage)
                {
                    // Shows the balloon for 3 using two localized strings, with no tag.
                    RQ1d(3, HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-(-390290024) ^ 390171470))), HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-1715264717 + -263343556 ^ -1978530777))), null);
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-1268569845 ^ -544406487 ^ 1810693304), ex.Message);
            }
        }

        public void RQ1d(int iTime, string sTitle, string sText, object tag = null)
        {
            // Passes an empty txtType and forwards everything else unchanged to kQ1H.
            kQ1H(iTime, sTitle, sText, string.Empty, tag);
        }

        /// <summary>
        /// Called to display the notifier and the balloon notification
        /// </summary>
        public void kQ1H(int iTime, string sTitle, string sText, string txtType, object tag = null)
        {
            try
            {
                // The text and title are set before ShowBalloonTip so the balloon shows the new
                // values. Tag is assigned after the balloon is shown.
                BQ8x.BalloonTipText = sText;
                BQ8x.BalloonTipTitle = sTitle;
                BQ8x.ShowBalloonTip(iTime);
                BQ8x.Tag = tag;

                // Removing a handler that is not attached is a no-op in .NET events. Doing
                // remove-then-add leaves one subscription no matter how many balloons are shown.
                BQ8x.BalloonTipClicked -= Notifier_BalloonTipClicked;
                BQ8x.BalloonTipClicked += Notifier_BalloonTipClicked;

                BQ8x.DoubleClick -= Notifier_DoubleClick;
                BQ8x.DoubleClick += Notifier_DoubleClick;
                BQ8x.MouseDown -= TxtNotifier_MouseDown;
                BQ8x.MouseDown += TxtNotifier_MouseDown;
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(1029432289 ^ 1029255735), ex.Message);
            }
        }

        /// <summary>
        /// Handles the icon show and the context menu for the notifiers
        /// </summary>
        public void SQ1y()
        {
            try
            {
                // Uses the same remove-then-add pattern as kQ1H, so calling both methods in any
                // order still leaves one handler of each kind.
                BQ8x.Icon = WelteRo.Properties.Resources.apc;
                BQ8x.Text = hQMj.gQMs.JQSr;
                BQ8x.DoubleClick -= Notifier_DoubleClick;
                BQ8x.DoubleClick += Notifier_DoubleClick;
                BQ8x.MouseDown -= TxtNotifier_MouseDown;
                BQ8x.MouseDown += TxtNotifier_MouseDown;

                BQ8x.Visible = true;
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-1672092188 ^ 1746207213 ^ -196987363), ex.Message);
            }
        }

        private void TxtNotifier_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // A new menu from CreateNotifiedContextMenu is built and assigned on every right
                // press, replacing the previous one. Other buttons leave the menu unchanged.
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    BQ8x.ContextMenu = CreateNotifiedContextMenu();
                }

            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-581889995 ^ -581713325), ex.Message);
            }
        }

        #endregion

        #region
        private void Notifier_BalloonTipClicked(object sender, System.EventArgs e)
        {
            try
            {
                // Unlike the double-click handler, this one does not call yQAS before showing.
                Show();
                WindowState = System.Windows.WindowState.Normal;
            }catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(unchecked(-(1503739752)) ^ -1503915478), ex.Message);
            }

        }
        
        /// <summary>
        /// Called when the tray notifier icon is double-clicked
        /// </summary>
        private void Notifier_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                // yQAS runs before Show, so its work is done before the window reappears.
                yQAS();
                Show();
                WindowState = System.Windows.WindowState.Normal;
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(1426010200 << 2 ^ 1409159790), ex.Message);
            }
        }

        private void ShowAndActivate(object sender, System.EventArgs e)
        {
            try
            {
                // Show is skipped when the window is already visible. Restoring and activating run
                // in both cases.
                if (!this.IsVisible)
                {
                    Show();
                }

                WindowState = System.Windows.WindowState.Normal;
                Activate();
                Topmost = true;
                Topmost = false;
                Focus();

            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-1777102957 ^ -655281762 ^ 1323330899), ex.Message);
            }
        }

        #endregion

        #region

        private void CloseMessageBoxes()
        {
            try
            {
                // Closes every open window whose type is LQqO.iQq1 and leaves all other windows
                // open.
                foreach (object item in System.Windows.Application.Current.Windows)
                {
                    if (item is LQqO.iQq1)
                    {
                        ((LQqO.iQq1)item).Close();
                    }
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-193532184 ^ 1439023018 ^ -1582202140), ex.Message);
            }
        }

        /// <summary>
        /// Exits the application, or shows the trial nag before exiting
        /// </summary>
        private void ExitApplication(object sender, System.EventArgs e)
        {
            try
            {
                // Set before any branch, so it stays true even on the paths below that return
                // without exiting.
                gQ4v = true;
                // Reads a setting with an empty-string default. When the setting is missing or
                // empty, this check is skipped entirely.
                string What = System.Convert.ToString(FQB5.PQBl.bQB6(hECL.BECh.EECs(-1677025593 ^ -1677175341), ""));
                if (!string.IsNullOrEmpty(What))
                {
                    // When the setting matches this key's string, the window is restored and a
                    // single message box is shown, and the application keeps running.
                    if (What == hECL.BECh.EECs(unchecked(-1278293086 + -708055610) ^ -1986333920))
                    {
                        Show();
                        WindowState = System.Windows.WindowState.Normal;
                        Activate();
                        Topmost = true;
                        Topmost = false;
                        Focus();
                        // Existing iQq1 boxes are closed first, so only the new message is left
                        // open.
                        CloseMessageBoxes();
                        LQqO.iQq1.VQqX(this, HQb2.uQbp.LoadString(hECL.BECh.EECs(~-1002102642 ^ 1001917281)), hQMj.gQMs.CQMW(), System.Windows.MessageBoxButton.OK, LQqO.iQq1.MessageBoxImage.Asterisk, false);
                        return;
                    }
                }

                // When iQFj returns true, the same restore-and-message sequence runs and exit is
                // cancelled.
                if (iQFj())
                {
                    Show();
                    WindowState = System.Windows.WindowState.Normal;
                    Activate();
                    Topmost = true;
                    Topmost = false;
                    Focus();
                    CloseMessageBoxes();
                    LQqO.iQq1.VQqX(this, HQb2.uQbp.LoadString(hECL.BECh.EECs(1311654094 << 3 ^ 1903219296)), hQMj.gQMs.CQMW(), System.Windows.MessageBoxButton.OK, LQqO.iQq1.MessageBoxImage.Asterisk, false);
                    return;
                }

                // Runs only when HQpD is set, and happens before the trial decision, so it runs
                // whether or not the process ends below.
                if (QQpZ.DQpG.HQpD)
                {
                    QQpZ.DQpG.sQpa(hQcn.QQc2.vQcw, hQcn.QQc2.eQcs, MQFn);
                }

                // An unregistered state (lEwA false) or PEw8 true leads to the nag path, which
                // keeps the process alive. Only a registered state with PEw8 false reaches the
                // real exit.
                if (!hQMj.gQMs.IEwF.lEwA() || hQMj.gQMs.IEwF.PEw8())
                {
                    bool bFound = true;
                    // bFound stays true unless an open window has this key's name. The BeforeExit
                    // nag is shown only when no such window is open, so a second copy is not
                    // stacked on the first.
                    foreach (System.Windows.Window item in System.Windows.Application.Current.Windows)
                    {
                        if (item != null && item.Name == hECL.BECh.EECs(-895421876 >> 5 ^ -27798568))
                        {
                            bFound = false;
                            break;
                        }
                    }

                    AppActions actionType = AppActions.BTN_Click;
                    // The exit click is logged on both trial paths before the outcome differs.
                    kQG9(qmW.GmM.eUTM_BTN_TYPE.btnExitFromTray.ToString(), actionType.ToString(), true, false, "", "", "", "", "");
                    yQAS();
                    Show();
                    WindowState = System.Windows.WindowState.Normal;
                    Activate();
                    Topmost = true;
                    Topmost = false;
                    Focus();
                    if (bFound)
                    {
                        HQZQ(eTrialNag.BeforeExit);
                    }
                }
                else
                {
                    AppActions actionType = AppActions.BTN_Click;
                    kQG9(qmW.GmM.eUTM_BTN_TYPE.btnExitFromTray.ToString(), actionType.ToString(), true, false, "", "", "", "", "");

                    // Closes the window, stops the Windows Forms message loop, then calls
                    // Environment.Exit(0), which ends the process with code 0 even if other
                    // foreground threads are still running.
                    Close();
                    System.Windows.Forms.Application.Exit();
                    Environment.Exit(0);
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(608453493 ^ -296661541 ^ -904406316), ex.Message);
            }
        }
        #endregion

        #region
        /// <summary>
        /// Each call builds a new MQnM, stores it in PQ48 (replacing any earlier instance) and
        /// returns it. The unlock button is always wired; sLinkValue selects which handler the
        /// rescan control gets. A value that matches no key leaves only the unlock button wired.
        /// PQ48 is returned even after a caught exception, so it may be partly wired, or still the
        /// previous instance if the constructor threw.
        /// </summary>
        public YQnW.MQnM WQ1B(string sLinkValue, string sAppPath)
        {
            try
            {
                PQ48 = new YQnW.MQnM(sAppPath, sLinkValue);
                PQ48.btnUnlockPro.Click -= btnUnlockPro_Click;
                PQ48.btnUnlockPro.Click += btnUnlockPro_Click;

                if (sLinkValue == hECL.BECh.EECs(-1572253437 ^ -1572108863))
                {
                    // All four vQ4R counts must reach XQg3 for kQZV. Any single count below it
                    // picks MQh5. For example, with XQg3 = 3 and counts 3, 3, 2 and 5, the rescan
                    // control gets MQh5.
                    if (vQ4R.uQQe() >= hQMj.gQMs.XQg3 &&
                        vQ4R.TQQs() >= hQMj.gQMs.XQg3 &&
                        vQ4R.VQQI() >= hQMj.gQMs.XQg3 &&
                        vQ4R.pQQK() >= hQMj.gQMs.XQg3)
                    {
                        PQ48.UcRescanNow.MouseDown -= kQZV;
                        PQ48.UcRescanNow.MouseDown += kQZV;
                    }
                    else
                    {
                        PQ48.UcRescanNow.MouseDown -= MQh5;
                        PQ48.UcRescanNow.MouseDown += MQh5;
                    }

                    // In the CZ7 or EZe state, the rescan and unlock items are collapsed and the
                    // restart button and cancel link are shown instead. The rescan handler chosen
                    // above stays attached to the collapsed control.
                    if (IOR.FOu.CZ7 || IOR.FOu.EZe)
                    {
                        PQ48.UcRescanNow.Visibility = System.Windows.Visibility.Collapsed;
                        PQ48.btnUnlockProText.Visibility = System.Windows.Visibility.Collapsed;
                        PQ48.ReStartPCBtn.Visibility = System.Windows.Visibility.Visible;
                        PQ48.lblCancelNotRecomm.Visibility = System.Windows.Visibility.Visible;

                        PQ48.ReStartPCText.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-303919300 >> 1 ^ -151809160));
                        PQ48.lblCancelNotRecomm.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(1216175568 ^ 1216317686));

                        // Starts MQ84 before the restart choice is offered.
                        // lblCancelNotRecomm_MouseDown later stops it without a null check, so it
                        // relies on this call having run.
                        vQ16(hECL.BECh.EECs(-1269234395 ^ -1269051305));
                        PQ48.ReStartPCBtn.Click -= ReStartPCBtn_Click;
                        PQ48.ReStartPCBtn.Click += ReStartPCBtn_Click;

                        PQ48.lblCancelNotRecomm.MouseDown -= lblCancelNotRecomm_MouseDown;
                        PQ48.lblCancelNotRecomm.MouseDown += lblCancelNotRecomm_MouseDown;
                        Nags nagType = Nags.NagResultRestartNowCall;
                        AppActions actionType = AppActions.Show;
                        // Logs that the restart nag was shown, using the same nag name that the
                        // restart and cancel handlers log under.
                        kQG9(nagType.ToString(), actionType.ToString(), true, true, "", "", "", "", "");
                    }
                }
                else if (sLinkValue == hECL.BECh.EECs(-385934304 ^ -386018496))
                {
                    // This value repeats the restart setup with its own strings. Outside the
                    // restart state it wires OQZ9 instead.
                    if (IOR.FOu.CZ7 || IOR.FOu.EZe)
                    {
                        PQ48.UcRescanNow.Visibility = System.Windows.Visibility.Collapsed;
                        PQ48.btnUnlockProText.Visibility = System.Windows.Visibility.Collapsed;
                        PQ48.ReStartPCBtn.Visibility = System.Windows.Visibility.Visible;
                        PQ48.lblCancelNotRecomm.Visibility = System.Windows.Visibility.Visible;
                        PQ48.ReStartPCText.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-(564397374)) ^ -564580828));
                        PQ48.lblCancelNotRecomm.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(2142345303 ^ 2142457201));

                        vQ16(hECL.BECh.EECs(1152919668 ^ 1153105158));
                        PQ48.ReStartPCBtn.Click -= ReStartPCBtn_Click;
                        PQ48.ReStartPCBtn.Click += ReStartPCBtn_Click;

                        PQ48.lblCancelNotRecomm.MouseDown -= lblCancelNotRecomm_MouseDown;
                        PQ48.lblCancelNotRecomm.MouseDown += lblCancelNotRecomm_MouseDown;
                        Nags nagType = Nags.NagResultRestartNowCall;
                        AppActions actionType = AppActions.Show;
                        kQG9(nagType.ToString(), actionType.ToString(), true, true, "", "", "", "", "");
                    }
                    else
                    {
                        PQ48.UcRescanNow.MouseDown -= OQZ9;
                        PQ48.UcRescanNow.MouseDown += OQZ9;
                    }
                }
                else if (sLinkValue == hECL.BECh.EECs(unchecked(-143771532 + -1136448815) ^ -1280067703))
                {
                    PQ48.UcRescanNow.MouseDown -= OQZ9;
                    PQ48.UcRescanNow.MouseDown += OQZ9;
                }
                else if (sLinkValue == hECL.BECh.EECs(2131299451 ^ 2131315953))
                {
                    PQ48.UcRescanNow.MouseDown -= PQZt;
                    PQ48.UcRescanNow.MouseDown += PQZt;
                }
                else if (sLinkValue == hECL.BECh.EECs(-1051235386 ^ -1051345136))
                {
                    // The next three values each test one counter against XQg3. Below the
                    // threshold picks that value's own handler (QQGT, FQ1r or oQ1D); at or above
                    // it falls back to kQZV, the same handler used when all four counts pass.
                    if (vQ4R.pQQK() < hQMj.gQMs.XQg3)
                    {
                        PQ48.UcRescanNow.MouseDown -= QQGT;
                        PQ48.UcRescanNow.MouseDown += QQGT;
                    }
                    else
                    {
                        PQ48.UcRescanNow.MouseDown -= kQZV;
                        PQ48.UcRescanNow.MouseDown += kQZV;
                    }
                }
                else if (sLinkValue == hECL.BECh.EECs(-1572253437 ^ -1572108835))
                {
                    if (vQ4R.VQQI() < hQMj.gQMs.XQg3)
                    {
                        PQ48.UcRescanNow.MouseDown -= FQ1r;
                        PQ48.UcRescanNow.MouseDown += FQ1r;
                    }
                    else
                    {
                        PQ48.UcRescanNow.MouseDown -= kQZV;
                        PQ48.UcRescanNow.MouseDown += kQZV;
                    }
                }
                else if (sLinkValue == hECL.BECh.EECs(unchecked(-934661261 - -1876099894) ^ 941442457))
                {
                    if (vQ4R.TQQs() < hQMj.gQMs.XQg3)
                    {
                        PQ48.UcRescanNow.MouseDown -= oQ1D;
                        PQ48.UcRescanNow.MouseDown += oQ1D;
                    }
                    else
                    {
                        PQ48.UcRescanNow.MouseDown -= kQZV;
                        PQ48.UcRescanNow.MouseDown += kQZV;
                    }
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(376761963 ^ 376847337), ex.Message);
            }

            // Returned outside the try block, so the caller receives a value even when setup
            // failed.
            return PQ48;
        }

        /// <summary>
        /// Replaces MQ84 with a new one-second timer and starts it. instanceName is not used, and
        /// the tick handler is empty. A timer that was already running is stopped first.
        /// </summary>
        public void vQ16(string instanceName)
        {
            try
            {
                if (MQ84 != null)
                {
                    MQ84.Stop();
                }
                // The tick handler runs on the application's dispatcher, the one that runs the UI.
                MQ84 = new System.Windows.Threading.DispatcherTimer(new TimeSpan(0, 0, 1),
                    System.Windows.Threading.DispatcherPriority.Normal, (sender, e) => { }, System.Windows.Application.Current.Dispatcher);
                MQ84.Start();
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-746689843 ^ -746799337), ex.Message);
            }
        }
        
        /// <summary>
        /// called after clicking ReStart PC Button of the Nag Control
        /// </summary>
        private void ReStartPCBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // The restart click is logged before PQ3Z.IPT(6) runs, so the event is recorded
                // first.
                vQ4R.lzW(1L);

                AppActions actionType = AppActions.BTN_RestartNow;
                kQG9(Nags.NagResultRestartNowCall.ToString(), actionType.ToString(), true, true, "", "", "", "", "");

                NQ4T.ucg(hECL.BECh.EECs(-1777102957 ^ -655281762 ^ 1323329547));
                PQ3Z.IPT(6);

            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-746689843 ^ -746799971), ex.Message);
            }
        }

        /// <summary>
        /// Called when Cancel Link of NAG control is Clicked
        /// </summary>
        private void lblCancelNotRecomm_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // MQ84 is only created by vQ16. If it is still null here, the
                // NullReferenceException is caught and logged, and none of the steps below run.
                MQ84.Stop();
                spMainTabControl.Visibility = System.Windows.Visibility.Visible;
                dpFullScreen.Visibility = System.Windows.Visibility.Collapsed;

                // VQhU is queued at Render priority rather than called directly, so it runs after
                // this handler returns, after oQGf and the logging call below.
                Application.Current.Dispatcher.BeginInvoke(new Action(VQhU), System.Windows.Threading.DispatcherPriority.Render, null);
                oQGf(hECL.BECh.EECs(unchecked(-(1949725519)) ^ -1949607217), true, true);

                Nags nagType = Nags.NagResultRestartNowCall;
                AppActions actionType = AppActions.BTN_CancelLink;
                kQG9(nagType.ToString(), actionType.ToString(), true, true, "", "", "", "", "");
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-1690912978 ^ -1691065936), ex.Message);
            }
        }

        /// <summary>
        /// called when close of infomation nag control is clicked
        /// </summary>
        private void CloseInfoNag_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // Brings back the main tab area and hides the full-screen host before the trial
                // check runs again.
                spMainTabControl.Visibility = System.Windows.Visibility.Visible;
                dpFullScreen.Visibility = System.Windows.Visibility.Collapsed;

                CheckTrialAndStart(null, null);
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(unchecked(1509023872 - 394720724) ^ 1114127436), ex.Message);
            }
        }

        private void btnUnlockPro_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // Either an unregistered state, or a registered one with PEw8 true, takes the
                // purchase path: log BuyNow, call tQ1C(qQ8p, zQ8n), then YQAR(false). A registered
                // state with PEw8 false only calls oQGf. Every path first swaps the full-screen
                // host back to the main tabs.
                if (hQMj.gQMs.IEwF.lEwA())
                {
                    if (hQMj.gQMs.IEwF.PEw8())
                    {
                        spMainTabControl.Visibility = System.Windows.Visibility.Visible;
                        dpFullScreen.Visibility = System.Windows.Visibility.Collapsed;

                        AppActions actionType = AppActions.BTN_BuyNow;
                        kQG9(Nags.NagRegistration.ToString(), actionType.ToString(), true, true, "", "", "", "", "");
                        tQ1C(qQ8p, zQ8n);
                        YQAR(false);
                    }
                    else
                    {
                        spMainTabControl.Visibility = System.Windows.Visibility.Visible;
                        dpFullScreen.Visibility = System.Windows.Visibility.Collapsed;
                        oQGf(hECL.BECh.EECs(-542684431 ^ -138117785 ^ 677503464), true, true);
                    }
                }
                else
                {
                    spMainTabControl.Visibility = System.Windows.Visibility.Visible;
                    dpFullScreen.Visibility = System.Windows.Visibility.Collapsed;

                    AppActions actionType = AppActions.BTN_BuyNow;
                    kQG9(Nags.NagRegistration.ToString(), actionType.ToString(), true, true, "", "", "", "", "");
                    tQ1C(qQ8p, zQ8n);
                    YQAR(false);
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-492996452 ^ -492851286), ex.Message);
            }
        }

        public OQK3.GQK8 JQ1G()
        {
            try
            {
                // IQ8Y is created only when null and is otherwise reused. CloseAboutUs sets it
                // back to null, so reopening after a close builds a fresh control.
                if (IQ8Y == null)
                {
                    IQ8Y = new OQK3.GQK8();
                }

                // Handlers are rewired on every call, including on a reused instance.
                // Remove-then-add keeps one subscription each.
                IQ8Y.btnBack.MouseDown -= btnBack_MouseDown;
                IQ8Y.btnBack.MouseDown += btnBack_MouseDown;
                IQ8Y.ABOUT_CancelLink.Click -= VQ18;
                IQ8Y.ABOUT_CancelLink.Click += VQ18;
                IQ8Y.ABOUT_EULALink.Click -= yQ1L;
                IQ8Y.ABOUT_EULALink.Click += yQ1L;
                IQ8Y.ABOUT_PPLink.Click -= zQ14;
                IQ8Y.ABOUT_PPLink.Click += zQ14;
                IQ8Y.ABOUT_InstallInsLink.Click -= PQ13;
                IQ8Y.ABOUT_InstallInsLink.Click += PQ13;

                // The label is a localized string followed by a literal suffix. The version label
                // below comes from IOR.FOu.VGF.
                IQ8Y.lblDatabaseVersionText.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1677025593 ^ -1676995707)) + hECL.BECh.EECs(421240864 ^ 421242084);
                IQ8Y.lblDatabaseVersion.Text = IOR.FOu.VGF.ToString();
                nQGF();

            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-132609970 ^ -132489422), ex.Message);
            }

            // Returned even after a caught exception. It is null if the constructor threw on the
            // first call.
            OQK3.GQK8 AboutForm = IQ8Y;

            return AboutForm;
        }

        private void CloseAboutUs()
        {
            try
            {
                pnlTitleHeader.Visibility = System.Windows.Visibility.Visible;
                // ColorConverter.ConvertFromString throws on a string it cannot parse. That
                // exception is caught below, and the steps after it are skipped.
                gridlefttop.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString(hECL.BECh.EECs(-1075924626 ^ -1076074812)));

                // A registered state with PEw8 false, or a FullTrial or NL_ONE_TIME_EMAIL_REGISTER
                // setup, shows pnlIsRegister; any other case shows pnlNotRegister. Only one panel
                // is made visible here, and the other is not collapsed by this method.
                if (hQMj.gQMs.IEwF.lEwA() && !hQMj.gQMs.IEwF.PEw8())
                {
                    pnlIsRegister.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    if (hQMj.gQMs.oQW8() == O8M.a8b.eSetupType.FullTrial)
                    {
                        pnlIsRegister.Visibility = System.Windows.Visibility.Visible;
                    }
                    else if (hQMj.gQMs.oQW8() == O8M.a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                    {
                        pnlIsRegister.Visibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        pnlNotRegister.Visibility = System.Windows.Visibility.Visible;
                    }
                }

                // Dropping the reference makes the next JQ1G call create a new about control.
                IQ8Y = null;
                spMainTabControl.Visibility = System.Windows.Visibility.Visible;
                dpFullScreen.Visibility = System.Windows.Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(2144439853 ^ 2144557457), ex.Message);
            }
        }
        
        /// <summary>
        /// call when back button of about us controlis clicked
        /// </summary>
        private void btnBack_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // Only a left-button press logs the back click and closes the about view. Other
                // buttons are ignored.
                if (e.ChangedButton == System.Windows.Input.MouseButton.Left)
                {
                    qmW.GmM.eUTM_BTN_TYPE myClickedBtnTooltip = qmW.GmM.eUTM_BTN_TYPE.btnBackAboutUs;
                    AppActions actionType = AppActions.BTN_Click;
                    kQG9(myClickedBtnTooltip.ToString(), actionType.ToString(), true, false, "", "", "", "", "");

                    CloseAboutUs();
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(~-280075899 ^ 280185242), ex.Message);
            }
        }
        #endregion
    }
}
