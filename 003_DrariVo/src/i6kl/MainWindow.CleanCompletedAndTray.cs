/*
 * Finishes a malware clean run by a BackgroundWorker, updates counts and result views, and runs
 * MainWindow's tray icon, exit, dim-overlay, clean-completed and restart-countdown logic. The
 * completion handler b6XM reads a repaired count from the t67y collection and either trims or
 * clears that collection depending on bManualFix. It then resets shared counters on cqVA.pqVB and
 * rebuilds the result panel through LoadCleanCompletedControl. Dialogs are dimmed with r6XI or
 * j6XY before ShowDialog and undimmed with D6Xz or ClearEffectOverChild afterwards, and each pair
 * shares one overlay field. The close button and the tray Exit item both go through
 * MenuItem_Exit_Click, which ends the process only when D6XU returns true. restartCountdownTimer
 * is shared by showRestartPCTimer, btnClose_Click and the cancel link, and the latter two stop it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace i6kl
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow
    {
        /// <summary>
        /// Completion handler of the clean worker, with its signature taking
        /// RunWorkerCompletedEventArgs. The inner try guards only the count and removal, so a
        /// failure there is logged and the reset, UI and counter steps below still run. Any later
        /// failure ends the handler in the outer catch, and the remaining steps are then skipped.
        /// </summary>
        void b6XM(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                try
                {

                    // Keeps entries whose key is neither empty nor "IDS_ADS_SUBHEADER". The Where
                    // is lazy, so each First() below runs the filter again over the collection as
                    // it is at that moment. t67y.blT() itself is called right away, not lazily.
                    var list = t67y.blT().Where(x => x.Key != "" && x.Key != "IDS_ADS_SUBHEADER");
                    if (bManualFix)
                    {
                        // First() throws when no entry is left after filtering. The inner catch
                        // then logs it, and QqtA keeps whatever value it had before.
                        var firstElement = list.First();
                        // Manual fix counts only the first remaining group. For example, if that
                        // key maps to 4 items, QqtA becomes 4.
                        cqVA.pqVB.QqtA = firstElement.Value.Count;
                    }
                    else
                    {
                        // The full count comes from BqW4. It must be read here, because BqW4 is
                        // reset to 0 further down after QqtA has taken its value.
                        cqVA.pqVB.QqtA = cqVA.pqVB.BqW4;
                    }

                    if (t67y != null && t67y.blT() != null)
                    {
                        if (bManualFix)
                        {
                            // Removes just the key that was counted above. The filter runs again
                            // over the unchanged collection, so it yields the same first key.
                            t67y.blT().Remove(list.Select(x => x.Key).First());
                        }
                        else
                        {
                            // Clears every entry, including the empty and "IDS_ADS_SUBHEADER" keys
                            // that the filter skipped.
                            t67y.blT().Clear();
                        }

                    }
                }
                catch (Exception ex)
                {
                    U62d.wV9("Mainwindow | oBgCLeaner_RunWorkerCompleted() | Inner exception: ", ex.Message);
                }

                // Runs after the inner block whether or not it failed, so it gets either the new
                // count or the previous QqtA.
                X62q.P6St(cqVA.pqVB.QqtA);

                wkC.gk2.nwz.Dmp();
                MalwareScan.ASPHelper.Vdu(false, false);
                wkC.gk2.oG6.z6qt();

                F6CY.Clear();
                z6jq.Clear();

                // Zeroes BqW4 and C628 only after QqtA has copied the total. vqtD keeps a running
                // sum across runs, so for example vqtD 10 plus pqDI 3 gives 13.
                cqVA.pqVB.BqW4 = 0;
                C628 = 0;
                cqVA.pqVB.vqtD = cqVA.pqVB.vqtD + cqVA.pqVB.pqDI;
                cqVA.pqVB.bqtw = false;
                W6XH(EndMalwareFix);

                #region   Malware Bulding
                if (ucMalwareResults != null)
                {
                    ucMalwareResults.ShowScanningPanel(false);
                    ucMalwareResults.ShowScanDoneButtons(true);

                    string sTotal = string.Format(vqdk.IqdW.LoadString("IDS_MSG_RESULT_REPAIR_ITEMS"), Convert.ToString(cqVA.pqVB.QqtA));

                    // Chooses the string key by count: 0 or 1 uses IDS_MSG_RESULT_REPAIR_ITEM, and
                    // 2 or more uses IDS_MSG_RESULT_REPAIR_ITEMS. For example, QqtA 5 gives the
                    // plural form.
                    if (cqVA.pqVB.QqtA > 1)
                    {
                        sTotal = string.Format(vqdk.IqdW.LoadString("IDS_MSG_RESULT_REPAIR_ITEMS"), Convert.ToString(cqVA.pqVB.QqtA));
                    }
                    else
                    {
                        sTotal = string.Format(vqdk.IqdW.LoadString("IDS_MSG_RESULT_REPAIR_ITEM"), Convert.ToString(cqVA.pqVB.QqtA));
                    }

                    if (!bManualFix)
                    {
                        var tLastScan = cqVA.pqVB.KqUA() + cqVA.pqVB.cqUp() + cqVA.pqVB.NqW9;

                        // Only the non-manual path replaces the malware tab content with a fresh
                        // clean-completed view for category "ASP" with 0 bytes. Inside
                        // LoadCleanCompletedControl, restart buttons appear there only when WGN or
                        // LogOffRequired is set.
                        TbMalwareProtection.Content = LoadCleanCompletedControl("ASP", 0);

                        tLastScan = 0;
                    }
                }
                #endregion

                if (!bManualFix)
                {
                    // Read, add one and write back, for two counters held by X62q. This happens
                    // only when bManualFix is false, so manual fixes leave both counters as they
                    // were.
                    X62q.N6c4(X62q.h6cg() + 1);
                    X62q.G6cB(X62q.v6cT() + 1);
                }

                loadMalwareResultView();

                // Unboxes e.Result as bool. A null or non-bool result throws here, and the outer
                // catch then skips every step below.
                if (!(bool)e.Result)
                {
                    if (!bManualFix)
                    {
                        // e.Result is CleanMalwares's confirm: Fix All's clean (no confirm) reports its end,
                        // as the junk, temp and identity cleans do; the tab's own clean does not.
                        enableDisableTabs(true, true);
                    }
                }


                h6CL.SetOCCTag();

                SetMalwareTabItemsValue(false);

                j6AJ();

                // ucMalwareResults is used here without the null check made earlier, so a null ucMalwareResults ends the
                // handler in the outer catch.
                ucMalwareResults.ShowScanningMessage(false, "");

                #region Receive Manual Fix
                // The manual-fix path ends by refreshing the item's detail text and care status
                // when malwareScanItem exists. It then always shows the upgrade dialog for the
                // Malware module.
                if (bManualFix)
                {
                    if (malwareScanItem != null)
                    {
                        malwareScanItem.ItemViewDetails.Text = Convert.ToString(cqVA.pqVB.BqW4);
                        RefreshCareStatusOnUIThread();
                    }

                    ShowManualFixUpgradeDialog(eManualFixModule.Malware);
                }
                #endregion

            }
            catch (Exception ex)
            {
                U62d.wV9("oBgCLeaner_RunWorkerCompleted()", ex.Message);
            }
        }
        /// <summary>
        /// Shows at most one post-scan message through W6XH, and none when neither WGN nor
        /// LogOffRequired is set.
        /// </summary>
        private void showASPNativeCleaningMsgs()
        {
            try
            {
                // WGN takes precedence: when both flags are set, only the RebootAfterMalwareScan message is shown.
                if (wkC.gk2.WGN)
                {
                    W6XH(RebootAfterMalwareScan);
                }
                else if (wkC.gk2.LogOffRequired)
                {
                    W6XH(LogOffAfterMalwareScan);
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("showASPNativeCleaningMsgs()", ex.Message);
            }
        }
        /// <summary>
        /// Puts ucScan into the TbOneClickCare tab and selects tab index 2. This relies on that
        /// index, so reordering APCTabControl's tabs changes which tab is shown. U6XR(true) runs
        /// after the switch.
        /// </summary>
        private void StartScan()
        {
            TbOneClickCare.Content = ucScan;
            APCTabControl.SelectedIndex = 2;
            U6XR(true);

        }
        /// <summary>
        /// Also called directly with null sender and args from UcCleanRescanNowLink_Click, so it
        /// must not read either argument.
        /// </summary>
        private void StartScanBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                StartScan();
            }
            catch (Exception ex)
            {
                U62d.wV9("StartScanBtn_Click()", ex.Message);
            }
        }
        /// <summary>
        /// d67w records whether the right panel is open. The block runs only when it is true and
        /// then sets it to false, so calling this a second time does nothing. showBeforeExitNag and
        /// the drag handler depend on that.
        /// </summary>
        public void f_hideRightPanel()
        {
            try
            {
                if (d67w)
                {
                    ShowRightMenu(false);
                    pnlRegister.Effect = null;
                    d67w = !d67w;
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("f_hideRightPanel()", ex.Message);
            }
        }

        /// <summary>
        /// DragMove is valid only while the left button is down, which is why ChangedButton is
        /// checked first. DragMove returns once the button is released, so the right panel is
        /// hidden after the drag ends.
        /// </summary>
        private void TextBlock_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (e != null)
                {
                    if (e.ChangedButton == MouseButton.Left)
                    {
                        this.DragMove();
                        f_hideRightPanel();
                    }
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("TextBlock_MouseDown()", ex.Message);
            }

        }

        private void TextBlock_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (cqVA.pqVB.NqDc)
                {
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("TextBlock_PreviewMouseDown()", ex.Message);
            }
        }
        /// <summary>
        /// Walks up the visual tree from child's parent and returns the nearest ancestor of type T.
        /// child itself is never returned. The result is null when no such ancestor exists, or when
        /// GetParent throws for an object that is not a Visual or Visual3D; that exception is
        /// logged through bDP.yDo.YDJ.
        /// </summary>
        public T FindVisualParent<T>(DependencyObject child) where T : DependencyObject
        {
            try
            {
                while (child != null)
                {
                    DependencyObject parent = VisualTreeHelper.GetParent(child);
                    T val = parent as T;
                    if (val != null)
                    {
                        return val;
                    }
                    child = parent;
                }
            }
            catch (Exception caught)
            {
                bDP.yDo.YDJ("FindVisualParent()| exception: " + caught.Message);
            }
            return default(T);
        }
        /// <summary>
        /// Lazy depth-first, pre-order search: each match is yielded before its own descendants,
        /// and parent itself is never included. A null parent yields nothing. There is no try block
        /// here, so an exception reaches the caller while it enumerates, and each tree level adds
        /// one nested iterator.
        /// </summary>
        public IEnumerable<T> FindVisualChildren<T>(DependencyObject parent) where T : DependencyObject
        {
            if (parent != null)
            {
                int index = 0;
                // The child count is read once per level, before that level is iterated.
                for (int count = VisualTreeHelper.GetChildrenCount(parent); index < count; index++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(parent, index);
                    if (child != null && child is T)
                    {
                        yield return (T)child;
                    }
                    foreach (T childOfType in FindVisualChildren<T>(child))
                    {
                        yield return childOfType;
                    }
                }
            }
        }
        /// <summary>
        /// Puts dialogEffect on theElement and, only when no overlay exists yet, opens one black
        /// borderless window at 0.7 opacity owned by this window. It takes this window's position
        /// and size at the moment it is created. Further calls while dimOverlay is set only reapply
        /// the effect, and D6Xz is the matching call that closes the overlay.
        /// </summary>
        public void r6XI(Window theElement)
        {
            try
            {
                theElement.Effect = this.dialogEffect;
                if (this.dimOverlay == null)
                {
                    this.dimOverlay = new Window
                    {
                        Owner = this,
                        ShowInTaskbar = false,
                        Background = Brushes.Black,
                        Opacity = 0.7,
                        AllowsTransparency = true,
                        WindowStyle = System.Windows.WindowStyle.None,
                        WindowState = System.Windows.WindowState.Normal,
                        Top = base.Top,
                        Left = base.Left,
                        Height = base.Height,
                        Width = base.Width
                    };
                    this.dimOverlay.Show();
                }
            }
            catch (Exception ex)
            {
                this.U62d.wV9("ApplyEffect()", ex.Message);
            }

        }
        /// <summary>
        /// Works like r6XI, but the overlay is owned by theElement and kept in the separate
        /// childDimOverlay field, so a main and a child overlay can exist together. Its bounds
        /// still come from this window, not from theElement, and ClearEffectOverChild removes it.
        /// </summary>
        public void j6XY(Window theElement)
        {
            try
            {
                theElement.Effect = this.dialogEffect;
                if (this.childDimOverlay == null)
                {
                    this.childDimOverlay = new Window
                    {
                        Owner = theElement,
                        ShowInTaskbar = false,
                        Background = Brushes.Black,
                        Opacity = 0.7,
                        AllowsTransparency = true,
                        WindowStyle = System.Windows.WindowStyle.None,
                        WindowState = System.Windows.WindowState.Normal,
                        Top = base.Top,
                        Left = base.Left,
                        Height = base.Height,
                        Width = base.Width
                    };
                    this.childDimOverlay.Show();
                }
            }
            catch (Exception ex)
            {
                this.U62d.wV9("ApplyEffect()", ex.Message);
            }
        }
        /// <summary>
        /// Always clears the effect, but closes the overlay and brings this window forward only if
        /// dimOverlay is set. Setting Topmost true and then false raises the window above others
        /// without leaving it topmost.
        /// </summary>
        public void D6Xz(Window theElement)
        {
            try
            {
                theElement.Effect = null;

                if (dimOverlay != null)
                {
                    dimOverlay.Close();
                    dimOverlay = null;
                    this.Activate();
                    this.Topmost = true;
                    this.Topmost = false;
                    this.Focus();
                }
            }
            catch (Exception ex)
            {
                this.U62d.wV9("ClearEffect()", ex.Message);
            }
        }
        /// <summary>
        /// Counterpart of j6XY. It closes childDimOverlay only and leaves dimOverlay untouched,
        /// then runs the same activate, Topmost and focus sequence.
        /// </summary>
        public void ClearEffectOverChild(Window theElement)
        {
            try
            {
                theElement.Effect = null;

                if (childDimOverlay != null)
                {
                    childDimOverlay.Close();
                    childDimOverlay = null;
                    this.Activate();
                    this.Topmost = true;
                    this.Topmost = false;
                    this.Focus();
                }
            }
            catch (Exception ex)
            {
                this.U62d.wV9("ClearEffect()", ex.Message);
            }
        }
        /// <summary>
        /// Saves the count and stops any running restart countdown, then runs the same path as the
        /// tray Exit item, passing null arguments it does not read. The window therefore does not
        /// close directly; that path may refuse, show a nag, or end the process.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                UpdateCountInReg();

                if (restartCountdownTimer != null)
                {
                    restartCountdownTimer.Stop();
                }

                MenuItem_Exit_Click(null, null);
            }
            catch (Exception ex)
            {
                U62d.wV9("btnClose_Click()", ex.Message);
            }
        }
        /// <summary>
        /// Sends the window to the tray: it minimizes, makes the icon visible, then hides the
        /// window. With showMsg left true, it also shows a balloon built from two localized
        /// strings.
        /// </summary>
        public void f6sq(bool showMsg = true)
        {
            try
            {
                this.WindowState = System.Windows.WindowState.Minimized;
                notifyIcon.Visible = true;
                this.Hide();
                if (showMsg)
                    ShowNotification(3, vqdk.IqdW.LoadString("IDS_DU_APP_NAME"), vqdk.IqdW.LoadString("IDS_SELLENOR_RUNNING_IN_BACKGROUND"));
            }
            catch (Exception ex)
            {
                U62d.wV9("sendAppToTray | Exception | ", ex.Message);
            }
        }
        public void ShowNotification(int sec, string title, string Msg, object tag = null)
        {
            ShowNotifyIcon(sec, title, Msg, string.Empty, tag);
        }
        /// <summary>
        /// sec is passed straight to ShowBalloonTip as its timeout argument. The two handlers that
        /// are removed and then re-added stay subscribed exactly once, however often this runs. Tag
        /// holds the caller's object, or null.
        /// </summary>
        public void ShowNotifyIcon(int sec, string title, string Msg, string action, object tag = null)
        {
            try
            {
                notifyIcon.BalloonTipText = Msg;
                notifyIcon.BalloonTipTitle = title;
                notifyIcon.ShowBalloonTip(sec);
                notifyIcon.Tag = tag;
                notifyIcon.BalloonTipClicked -= notifyIcon1_BalloonTipClicked;
                notifyIcon.BalloonTipClicked += notifyIcon1_BalloonTipClicked;
                notifyIcon.DoubleClick -= notifyIcon1_DoubleClick;
                notifyIcon.DoubleClick += notifyIcon1_DoubleClick;
                notifyIcon.MouseDown += NotifyIcon1_MouseDown;
            }
            catch (Exception ex)
            {
                U62d.wV9("ShowNotifyIcon | Exception | ", ex.Message);
            }
        }
        /// <summary>
        /// Sets icon, tooltip text and handlers before making the icon visible. If the NotifyIcon
        /// Text setter rejects a ProductName that exceeds its length limit, the catch logs it and
        /// the icon stays hidden.
        /// </summary>
        public void ShowNotifyIcon_FirstTime()
        {
            try
            {
                notifyIcon.Icon = WelteRo.Properties.Resources.apc;
                notifyIcon.Text = cqVA.pqVB.ProductName;
                notifyIcon.DoubleClick -= notifyIcon1_DoubleClick;
                notifyIcon.DoubleClick += notifyIcon1_DoubleClick;
                notifyIcon.MouseDown += NotifyIcon1_MouseDown;
                notifyIcon.Visible = true;
            }
            catch (Exception ex)
            {
                U62d.wV9("ShowNotifyIcon_FirstTime | Exception | ", ex.Message);
            }
        }
        /// <summary>
        /// Builds a new context menu on each right-button press. NotifyIcon shows its ContextMenu
        /// on button release, so the fresh menu is already in place by then.
        /// </summary>
        private void NotifyIcon1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    notifyIcon.ContextMenu = CreateNotifiedContextMenu();
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("NotifyIcon1_MouseDown | Exception | ", ex.Message);
            }
        }
        /// <summary>
        /// Restores the window from a balloon click. Unlike the double-click handler, it does not
        /// call d6Bu first.
        /// </summary>
        private void notifyIcon1_BalloonTipClicked(Object sender, EventArgs e)
        {
            try
            {
                this.Show();
                this.WindowState = System.Windows.WindowState.Normal;
            }
            catch (Exception ex)
            {
                U62d.wV9("notifyIcon1_BalloonTipClicked | Exception | ", ex.Message);
            }
        }
        /// <summary>
        /// d6Bu runs before the window is shown and restored.
        /// </summary>
        private void notifyIcon1_DoubleClick(Object sender, EventArgs e)
        {
            try
            {
                d6Bu();

                this.Show();
                this.WindowState = System.Windows.WindowState.Normal;
            }
            catch (Exception ex)
            {
                U62d.wV9("notifyIcon1_DoubleClick | Exception | ", ex.Message);
            }
        }
        /// <summary>
        /// Calls Show only when the window is hidden, so a visible window is just restored and
        /// brought forward. It uses the same Topmost toggle as D6Xz.
        /// </summary>
        private void MenuItem_Show_Click(Object sender, EventArgs e)
        {
            try
            {
                if (!this.IsVisible)
                {
                    this.Show();
                }
                this.WindowState = System.Windows.WindowState.Normal;
                this.Activate();
                this.Topmost = true;
                this.Topmost = false;
                this.Focus();
            }
            catch (Exception ex)
            {
                U62d.wV9("MenuItem_Show_Click | Exception | ", ex.Message);
            }
        }
        /// <summary>
        /// Closes every open WPFMessageBox in the application, so the message shown next by M6GB is
        /// not stacked on earlier ones.
        /// </summary>
        private void f_RemoveMessageBoxRunningApplication()
        {
            try
            {
                foreach (Window win in Application.Current.Windows)
                {
                    if (win is MessageDialogs.WPFMessageBox)
                    {
                        win.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("f_RemoveMessageBoxRunningApplication | Exception | ", ex.Message);
            }
        }
        /// <summary>
        /// Exit gate. P62S is set before any check and is left true even when exit is refused. A
        /// stored BackupRestore_Status of "1", or ExitAppOnScan returning true, brings the window
        /// back with a message. Otherwise D6XU picks between showing a nag and ending the process.
        /// </summary>
        private void MenuItem_Exit_Click(Object sender, EventArgs e)
        {
            try
            {
                P62S = true;
                // Convert.ToString turns a null result into an empty string. Only the exact value
                // "1" blocks exit; any other value carries on.
                string _status = Convert.ToString(s6WG.E6Ww.X6WA("BackupRestore_Status", ""));
                if (!string.IsNullOrEmpty(_status))
                {
                    if (_status == "1")
                    {
                        this.Show();
                        this.WindowState = System.Windows.WindowState.Normal;
                        this.Activate();
                        this.Topmost = true;
                        this.Topmost = false;
                        this.Focus();

                        f_RemoveMessageBoxRunningApplication();
                        M6GB(this, vqdk.IqdW.LoadString("STR_MSG_ENTER_SERIAL_KEY"), false);
                        return;
                    }
                }

                // Exit is also refused while ExitAppOnScan() reports a running process.
                if (ExitAppOnScan())
                {
                    Show();
                    this.WindowState = System.Windows.WindowState.Normal;
                    this.Activate();
                    this.Topmost = true;
                    this.Topmost = false;
                    this.Focus();
                    f_RemoveMessageBoxRunningApplication();
                    M6GB(this, vqdk.IqdW.LoadString("IDS_PROCESS_ALREADY_RUNNING"), false);
                    return;
                }

                // When D6XU is false the process keeps running. flag turns false if a window named
                // "FrmFreeTrialExpiredNag" is already open, and then no further nag is shown over
                // it.
                if (!D6XU())
                {
                    bool flag = true;
                    foreach (Window item in Application.Current.Windows)
                    {
                        if (item != null && item.Name == "FrmFreeTrialExpiredNag")
                        {
                            flag = false;
                            break;
                        }
                    }

                    b6Bl(pee.pex.eUTM_BTN_TYPE.btnExitFromTray.ToString(), AppActions.BTN_Click.ToString(), true);


                    d6Bu();

                    this.Show();
                    WindowState = System.Windows.WindowState.Normal;
                    this.Activate();
                    this.Topmost = true;
                    this.Topmost = false;
                    this.Focus();

                    if (flag)
                    {

                        // On tab index 3 with QqW7 above 0, the trial-over nag is shown; in every
                        // other case the before-exit nag is shown.
                        if (APCTabControl.SelectedIndex == 3 && cqVA.pqVB.QqW7 > 0)
                        {
                            J6An(eTrialNag.FreeTrialOver);
                        }
                        else
                        {
                            b6Bl(pee.pex.eUTM_BTN_TYPE.btnExitFromTray.ToString(), AppActions.BTN_Click.ToString(), true);
                            showBeforeExitNag();
                        }

                    }
                }
                else
                {
                    // The only branch that ends the process. Environment.Exit(0) terminates it
                    // with code 0 after both Close and the Windows Forms Application.Exit.
                    b6Bl(pee.pex.eUTM_BTN_TYPE.btnExitFromTray.ToString(), AppActions.BTN_Click.ToString(), true);
                    Close();
                    System.Windows.Forms.Application.Exit();
                    System.Environment.Exit(0);
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("MenuItem_Exit_Click | Exception | ", ex.Message);
            }
        }
        /// <summary>
        /// Shows the modal before-exit dialog over a dimmed main window. cqDV is set before showing
        /// it. ShowDialog blocks until the dialog closes, and only then does D6Xz remove the dim.
        /// If Q6lS reports true, E62n and H62x are set before b6Bl logs the upgrade with v62e, then
        /// the window is restored and Y6TB receives "ActivateNow".
        /// </summary>
        private void showBeforeExitNag()
        {
            try
            {
                ExitOffer.BeforeExitNag o = new ExitOffer.BeforeExitNag();
                cqVA.pqVB.cqDV = true;
                o.Activate();
                o.Owner = this;
                f_hideRightPanel();
                g6BJ(o.MainGrid);
                this.r6XI(this);
                o.ShowDialog();

                D6Xz(this);

                if (o.Q6lS())
                {
                    E62n = "UpgradeNowBeforeExitNag";
                    H62x = Nags.NagCenterOnStrtup.ToString();
                    this.b6Bl(Nags.NagCenterOnStrtup.ToString(), AppActions.BTN_UpgradeNow.ToString(), true, true, "", "", v62e);
                    Show();
                    this.WindowState = System.Windows.WindowState.Normal;
                    Y6TB("ActivateNow");
                }
                o = null;
            }
            catch (Exception ex)
            {
                U62d.wV9("showBeforeExitNag | Exception | ", ex.Message);
            }

        }

        /// <summary>
        /// Each call creates a new CleanCompletedLayout and passes its Apply to W6XH. hideButtons
        /// is copied into ShowRestart, and LoadCleanCompletedControl passes true when a restart or
        /// logoff is pending.
        /// </summary>
        public void CleaningCompletedShowHide(bool hideButtons)
        {
            try
            {
                W6XH(new Action(new CleanCompletedLayout { ShowRestart = hideButtons, Owner = this }.Apply));
            }
            catch (Exception ex)
            {
                U62d.wV9("CleaningCompletedShowHide()", ex.Message);
            }
        }
        /// <summary>
        /// Appends, and does not replace, inlines to the completion note, so calling it twice on
        /// the same control repeats the text. Each localized sentence is split around a link word.
        /// For example, with IDS_RESTART "Restart" and NOTE2 "Click Restart to finish", the
        /// position is 6, giving "Click ", a "Restart" link, then " to finish".
        /// </summary>
        public void MakeLinkLabelInALine()
        {
            try
            {
                ucCleanCompleted.txtCleanCompletedNote.Inlines.Add(" ");

                string _RestartString = vqdk.IqdW.LoadString("IDS_CLEAN_COMPLETED_NOTE2");
                string _RestartLaterString = vqdk.IqdW.LoadString("IDS_CLEAN_COMPLETED_NOTE3");

                string _RestartStr = vqdk.IqdW.LoadString("IDS_RESTART");
                // Square brackets and surrounding spaces are removed only for the search. If the
                // word is not found, IndexOf returns -1 and Substring throws, which leaves the
                // inlines added so far and logs the stack trace.
                int _RestartPos = _RestartString.IndexOf(_RestartStr.Replace("[", "").Replace("]", "").Trim());
                string _1stPart = _RestartString.Substring(0, _RestartPos);
                ucCleanCompleted.txtCleanCompletedNote.Inlines.Add(new Run(_1stPart));
                Hyperlink _Hyperlink = new Hyperlink(
                    new Run(_RestartStr));
                _Hyperlink.FontWeight = FontWeights.Regular;
                _Hyperlink.TextDecorations = TextDecorations.Underline;
                _Hyperlink.Cursor = Cursors.Hand;
                _Hyperlink.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#e1e1e1"));
                _Hyperlink.Click += RestartNowHyperlink_Click;
                ucCleanCompleted.txtCleanCompletedNote.Inlines.Add(_Hyperlink);


                string _2ndPart = _RestartString.Substring(_RestartPos + _RestartStr.Length);
                ucCleanCompleted.txtCleanCompletedNote.Inlines.Add(" ");
                ucCleanCompleted.txtCleanCompletedNote.Inlines.Add(new Run(_2ndPart));



                // The same split is done for the restart-later sentence around the restart-later
                // button text. The part before the word goes first, then a link wired to
                // RestartLaterHyperlink_Click, then the rest.
                string _RestartLaterStr = vqdk.IqdW.LoadString("IDS_DU_RESTART_DIALOG_BTN_RESTART_LATER");
                int _RestartLaterPos = _RestartLaterString.IndexOf(_RestartLaterStr.Replace("[", "").Replace("]", "").Trim());
                string _RestartLater = _RestartLaterString.Substring(0, _RestartLaterPos);

                ucCleanCompleted.txtCleanCompletedNote.Inlines.Add(" ");
                ucCleanCompleted.txtCleanCompletedNote.Inlines.Add(new Run(_RestartLater));

                Hyperlink _RestartLaterHyperlink = new Hyperlink(
                   new Run(_RestartLaterStr));
                _RestartLaterHyperlink.FontWeight = FontWeights.Regular;
                _RestartLaterHyperlink.TextDecorations = TextDecorations.Underline;
                _RestartLaterHyperlink.Cursor = Cursors.Hand;
                _RestartLaterHyperlink.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#e1e1e1"));
                _RestartLaterHyperlink.Click += RestartLaterHyperlink_Click;
                ucCleanCompleted.txtCleanCompletedNote.Inlines.Add(_RestartLaterHyperlink);

                string _RestartLater2 = _RestartLaterString.Substring(_RestartLaterPos + _RestartLaterStr.Length);
                ucCleanCompleted.txtCleanCompletedNote.Inlines.Add(new Run(_RestartLater2));
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UcDiskAnalyzer|MakeLinkLabelInALine()|Exception: " + ex.StackTrace);
            }
        }
        /// <summary>
        /// Builds a new completion view for strScanCategory and records the category in V6Ck. The
        /// view is first set without restart buttons; some categories then call
        /// CleaningCompletedShowHide(true), which becomes the later of the two layouts passed to
        /// W6XH. The unlock button always gets btnUnlockPro_Click.
        /// </summary>
        public CleanCompletion.UCCleanning_Completed LoadCleanCompletedControl(string strScanCategory, long lSpaceOccupied)
        {
            try
            {
                // ucCleanCompleted is replaced on every call, so handlers attached here belong to the new
                // instance. The old instance keeps its own.
                bEnableDisableTabs(true);

                V6Ck = strScanCategory;
                ucCleanCompleted = new CleanCompletion.UCCleanning_Completed(lSpaceOccupied, strScanCategory);
                ucCleanCompleted.btnUnlockPro.Click += btnUnlockPro_Click;

                CleaningCompletedShowHide(false);

                // An exact, case-sensitive match. Any string not listed here, including "asp",
                // keeps only the default layout and has no rescan handler.
                switch (strScanCategory)
                {
                    case "OCC":
                        // "OCC" also counts VqWm as a pending restart and records that the restart
                        // nag was shown. "ASP" checks only the two session flags, and "DU" checks
                        // only VqWm.
                        if (wkC.gk2.WGN || wkC.gk2.LogOffRequired || cqVA.pqVB.VqWm)
                        {
                            CleaningCompletedShowHide(true);
                            b6Bl(Nags.NagResultRestartNowCall.ToString(), AppActions.Show.ToString(), true, true);
                        }
                        break;

                    case "ASP":
                        if (wkC.gk2.WGN || wkC.gk2.LogOffRequired)
                        {
                            CleaningCompletedShowHide(true);
                        }
                        break;

                    case "AIP":
                        // Removing before adding is harmless on a control just created here.
                        // "AIP", "SC" and "Temp" each wire the same rescan element to a different
                        // handler.
                        ucCleanCompleted.UcRescanNow.MouseDown -= this.AIPRescanBtn_Click;
                        ucCleanCompleted.UcRescanNow.MouseDown += this.AIPRescanBtn_Click;
                        break;

                    case "DU":
                        if (cqVA.pqVB.VqWm)
                        {
                            CleaningCompletedShowHide(true);
                        }
                        break;

                    case "SC":
                        ucCleanCompleted.UcRescanNow.MouseDown -= this.JunkRescan_Click;
                        ucCleanCompleted.UcRescanNow.MouseDown += this.JunkRescan_Click;
                        break;

                    case "Temp":
                        ucCleanCompleted.UcRescanNow.MouseDown -= this.TempRescanBtn_Click;
                        ucCleanCompleted.UcRescanNow.MouseDown += this.TempRescanBtn_Click;
                        break;
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("MainWindows|LoadCleanCompletedControl() | ", ex.Message);
            }

            // This returns ucCleanCompleted even when the setup above failed. It may then be the previous
            // instance, or one that is only partly wired.
            return ucCleanCompleted;
        }

        /// <summary>
        /// All countdown state lives in the new RestartCountdown, so every call starts again from
        /// two minutes. The interval is one second, so about 120 ticks are needed. The timer runs
        /// on the application dispatcher, which lets OnTick update the UI. innerHTML is passed as
        /// Mode as it is.
        /// </summary>
        public void showRestartPCTimer(string innerHTML)
        {

            try
            {
                // A two-minute countdown, shown and ended with a restart by the tick (RestartCountdown.OnTick)
                // for a "Repair".
                TimeSpan remainingTime = TimeSpan.FromMinutes(2).Add(TimeSpan.FromSeconds(0));
                RestartCountdown countdown = new RestartCountdown { Remaining = remainingTime, Context = new RestartCountdownContext { Mode = innerHTML, Owner = this } };
                // The timer is stored in restartCountdownTimer so that close and cancel can stop it. A second call
                // stops the earlier timer before replacing it.
                if (restartCountdownTimer != null)
                {
                    restartCountdownTimer.Stop();
                }
                restartCountdownTimer = new DispatcherTimer(new TimeSpan(0, 0, 1), DispatcherPriority.Normal, new EventHandler(countdown.OnTick), Application.Current.Dispatcher);
                restartCountdownTimer.Start();
            }
            catch (Exception ex)
            {
                U62d.wV9("showRestartPCTimer()", ex.Message);
            }
        }

        #region Commands

        /// <summary>
        /// Opens the restart dialog for _rebootType modally over h6CL. It sets the owner and dims
        /// h6CL through its r6XI before ShowDialog blocks.
        /// </summary>
        public void showRestartNag(wbp.NbF.eRestartNagType _rebootType)
        {
            try
            {
                DriverRestart.DriverRestartDialog restartNag = new DriverRestart.DriverRestartDialog(_rebootType);

                restartNag.Activate();
                restartNag.Owner = h6CL;
                h6CL.r6XI(h6CL);
                restartNag.ShowDialog();
            }
            catch (Exception ex)
            {
                U62d.wV9("MainWindows|showRestartNag() ", ex.Message);
            }
        }

        /// <summary>
        /// Records through X62q and logs the nag button before calling w6C0.Ujo. If Ujo throws,
        /// both records are already made and the catch only logs.
        /// </summary>
        private void ReStartPCBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                X62q.z6qi(1L);

                b6Bl(Nags.NagResultRestartNowCall.ToString(), AppActions.BTN_RestartNow.ToString(), true, true);

                U62d.cV6("ReStartPCBtn_Click Restarting");
                w6C0.Ujo(6);
            }
            catch (Exception ex)
            {
                U62d.wV9("ReStartPCBtn_Click() ", ex.Message);
            }
        }
        private void lblCancelNotRecomm_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // restartCountdownTimer is null if the timer was never started. That throws here, and the catch
                // then skips hiding the full-screen panel.
                restartCountdownTimer.Stop();
                spMainTabControl.Visibility = System.Windows.Visibility.Visible;
                dpFullScreen.Visibility = System.Windows.Visibility.Collapsed;
                System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Render, new Action(delegate
                {
                }), null);

                // Returns to TbSystemStatus and then logs the cancel. This only runs if the timer
                // stop above succeeded.
                T6AR("TbSystemStatus", false, true);

                b6Bl(Nags.NagResultRestartNowCall.ToString(), AppActions.BTN_CancelLink.ToString(), true, true);
            }
            catch (Exception ex)
            {
                U62d.wV9("lblCancelNotRecomm_MouseDown() ", ex.Message);
            }
        }
        /// <summary>
        /// Leaves the full-screen panel for the main tabs before starting a scan, because StartScan
        /// switches tabs within that control.
        /// </summary>
        private void UcCleanRescanNowLink_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                spMainTabControl.Visibility = System.Windows.Visibility.Visible;
                dpFullScreen.Visibility = System.Windows.Visibility.Collapsed;
                StartScanBtn_Click(null, null);
            }
            catch (Exception ex)
            {
                U62d.wV9("MainWindows|UcCleanRescanNowLink_Click() ", ex.Message);
            }
        }
        /// <summary>
        /// Attached to the unlock button of every completion view. It goes back from the
        /// full-screen panel to TbSystemStatus, like the cancel link, but without stopping a timer
        /// or logging.
        /// </summary>
        public void btnUnlockPro_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                spMainTabControl.Visibility = System.Windows.Visibility.Visible;
                dpFullScreen.Visibility = System.Windows.Visibility.Collapsed;
                T6AR("TbSystemStatus", false, true);
            }
            catch (Exception ex)
            {
                U62d.wV9("MainWindows|btnUnlockPro_Click() ", ex.Message);
            }
        }
        /// <summary>
        /// Creates one UCAboutUs on first use and reuses it afterwards. That reuse is why each
        /// handler is removed before being added: repeated calls keep exactly one subscription. The
        /// version text is refreshed on every call before s6B1 runs. The field is returned even
        /// after a failure, and it stays null if the first construction threw.
        /// </summary>
        public AboutUs.UCAboutUs LoadAboutUsControl()
        {
            try
            {
                if (this.ucAboutUs == null)
                {
                    this.ucAboutUs = new AboutUs.UCAboutUs();
                }

                ucAboutUs.btnBack.MouseDown -= this.btnBack_MouseDown;
                ucAboutUs.btnBack.MouseDown += this.btnBack_MouseDown;

                ucAboutUs.ABOUT_EULALink.Click -= this.ABOUT_EULALink_Click;
                ucAboutUs.ABOUT_EULALink.Click += this.ABOUT_EULALink_Click;

                ucAboutUs.ABOUT_PPLink.Click -= this.ABOUT_PPLink_Click;
                ucAboutUs.ABOUT_PPLink.Click += this.ABOUT_PPLink_Click;

                ucAboutUs.ABOUT_CancelLink.Click -= this.ABOUT_CancelLink_Click;
                ucAboutUs.ABOUT_CancelLink.Click += this.ABOUT_CancelLink_Click;

                ucAboutUs.ABOUT_InstallInsLink.Click -= this.ABOUT_InstallInsLink_Click;
                ucAboutUs.ABOUT_InstallInsLink.Click += this.ABOUT_InstallInsLink_Click;


                ucAboutUs.lblDatabaseVersionText.Text = vqdk.IqdW.LoadString("IDS_DATABASE_VERSION") + ":";
                ucAboutUs.lblDatabaseVersion.Text = wkC.gk2.EsQ.ToString();
                s6B1();

            }
            catch (Exception ex)
            {
                U62d.wV9("LoadAboutUsControl() ", ex.Message);
            }

            return this.ucAboutUs;
        }
        #endregion

    }
}
