/*
 * Nested helper objects for MainWindow, each holding an Owner window or a single item plus a few
 * fields that its creator fills in, and exposing one method that applies a change to the UI or to
 * a list. ScanStateUpdate.Apply is the main path. It reads its own TargetCount and a
 * ScanStateContext (Finished, Cleaning, Owner), checks a count from X62q, and then switches the
 * scan screen, module panels and scan items between a busy layout and an idle one. On a finished
 * pass it also records scan history. ControlsEnabler turns the main window controls on or off as a
 * group, and FixAllProgressShow and FixAllProgressHide map an eFixAllModule to one panel's
 * progress animation. Every constructor shown calls oSwT.HSwG.mSjp(), and every static constructor
 * shown calls gSXj.kSXC.BSXE().
 */
using System;
using System.Collections.Generic;
using System.Windows;
using ScanResults;

namespace i6kl
{
    public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        private sealed partial class RestartCountdown
        {
            #region -Methods-
            /// <summary>
            /// The runtime runs a static constructor once, before the type is first used. This one
            /// does nothing but call gSXj.kSXC.BSXE().
            /// </summary>
            static RestartCountdown()
            {
                gSXj.kSXC.BSXE();
            }
            #endregion

        }
        /// <summary>
        /// Shared state read by ScanStateUpdate.Apply. Finished and Cleaning choose which branch
        /// Apply takes, and Owner is the window that every UI change goes through. Owner must be
        /// assigned before Apply or Refresh runs, or the first member access on it throws a
        /// NullReferenceException.
        /// </summary>
        private sealed class ScanStateContext
        {
            #region -Methods-
            /// <summary>
            /// The fields are not set here, so they start at false and null. The creator has to
            /// assign Owner, Finished and Cleaning itself.
            /// </summary>
            public ScanStateContext()
            {
                oSwT.HSwG.mSjp();
            }

            static ScanStateContext()
            {
                gSXj.kSXC.BSXE();
            }

            /// <summary>
            /// This is the target of the cached RefreshAction that Apply passes to MainWindow.W6XH.
            /// It only closes the owner's message box.
            /// </summary>
            internal void Refresh()
            {
                Owner.CloseMessageBox();
            }
            #endregion

            #region -Fields & Properties-
            /// <summary>
            /// This stays null until the first finished Apply with ucScan present creates it. Later
            /// updates on the same context reuse that instance instead of making a new one.
            /// </summary>
            public System.Action RefreshAction;
            /// <summary>
            /// False sends Apply into the busy layout; true sends it into the idle layout, the
            /// history save and the count check against TargetCount.
            /// </summary>
            public bool Finished;
            /// <summary>
            /// This picks the clean form of each step: the h6cg gate instead of n6cK, clean titles
            /// and Y6Cz Clean, and on finish the resets and the Fix All history row instead of the
            /// scan row.
            /// </summary>
            public bool Cleaning;
            public MainWindow Owner;
            #endregion

        }
        /// <summary>
        /// Pairs a per-call TargetCount with a ScanStateContext. Apply reads both and writes
        /// neither of them, apart from caching RefreshAction on the context.
        /// </summary>
        private sealed class ScanStateUpdate
        {
            #region -Methods-
            public ScanStateUpdate()
            {
                oSwT.HSwG.mSjp();
            }

            static ScanStateUpdate()
            {
                gSXj.kSXC.BSXE();
            }

            /// <summary>
            /// Runs one scan/clean state change. Finished with Cleaning only goes on once h6cg
            /// reaches TargetCount; finished without Cleaning only once n6cK equals TargetCount.
            /// Until then it calls bEnableDisableTabs(false) or returns early and changes nothing else.
            /// </summary>
            internal void Apply()
            {
                // When the update is not finished, the count gate is skipped completely and Apply
                // goes straight to the busy layout.
                if (Context.Finished)
                {
                    if (Context.Cleaning)
                    {
                        // With fewer done than TargetCount, bEnableDisableTabs(false) is the only effect. For
                        // example, with TargetCount 3 and h6cg() returning 2, the method returns
                        // here; the rest runs at 3 or more.
                        if (Context.Owner.X62q.h6cg() < TargetCount)
                        {
                            // Returning here skips the LinkUnlockPro links, the scan screen and
                            // the common tail as well, so the rescan buttons keep whatever state
                            // they had.
                            Context.Owner.bEnableDisableTabs(false);
                            return;
                        }
                        else
                        {
                            Context.Owner.bEnableDisableTabs(true);
                        }
                    }
                    else if (Context.Owner.X62q.n6cK() != TargetCount)
                    {
                        // A finished scan without cleaning needs n6cK() to equal TargetCount
                        // exactly. A count above TargetCount also returns here, while the clean
                        // path lets any value at or above it through. Unlike the clean gate, this
                        // return does not call bEnableDisableTabs at all.
                        return;
                    }
                }
                // Reached when not finished, or once the finished count check has passed. A
                // finished clean that passed its check calls bEnableDisableTabs(true) twice, once above and once
                // here.
                Context.Owner.bEnableDisableTabs(true);
                // The unlock links on q672 and t67C are turned on for every update that gets past
                // the gate, finished or not. Each panel is null-checked because it may not have
                // been created yet.
                if (Context.Owner.q672 != null && Context.Owner.q672.LinkUnlockPro != null)
                {
                    Context.Owner.q672.LinkUnlockPro.IsEnabled = true;
                }
                if (Context.Owner.t67C != null && Context.Owner.t67C.LinkUnlockPro != null)
                {
                    Context.Owner.t67C.LinkUnlockPro.IsEnabled = true;
                }
                // With no ucScan, the whole finished or busy layout is skipped, and only the
                // common tail at the end of Apply runs.
                if (Context.Owner.ucScan != null)
                {
                    if (Context.Finished)
                    {
                        // Iqts is cleared first. The busy branch shows its stop-button layout when
                        // Iqts or Cleaning is set, so after this a later unfinished update without
                        // Cleaning gets the other layout.
                        cqVA.pqVB.Iqts = false;

                        // The shared scan buttons are released only when none of the four
                        // per-module flags (IsDriverScanRunning, QqDA, iqDB, AqDT) and malwareScanRunning is set, so a module
                        // still busy keeps Clean Now disabled.
                        if (!cqVA.pqVB.IsDriverScanRunning && !cqVA.pqVB.QqDA && !cqVA.pqVB.iqDB && !cqVA.pqVB.AqDT && !MainWindow.malwareScanRunning)
                        {
                            Context.Owner.ucScan.btnStopScan.Visibility = System.Windows.Visibility.Collapsed;
                            Context.Owner.ucScan.btnCleanNow.IsEnabled = true;
                            Context.Owner.ucScan.btnCleanNowUpper.IsEnabled = true;
                            Context.Owner.ucScan.btnExportLog.Visibility = System.Windows.Visibility.Visible;
                            Context.Owner.ucScan.txtFooter.Visibility = System.Windows.Visibility.Visible;
                        }
                        // Each module panel below is refreshed only if it exists and its own busy
                        // flag is clear. Each branch pairs a flag with the panel it guards: QqDA
                        // with ucResultsJunk, iqDB with R67u, IsDriverScanRunning with driverUpdater, AqDT with ucIdentityProtector.
                        if (Context.Owner.ucResultsJunk != null && !cqVA.pqVB.QqDA)
                        {
                            Context.Owner.ucResultsJunk.InvokeShowScanHeader();
                            Context.Owner.EnableDisableJunkControl(true);
                        }
                        if (Context.Owner.ucResultsTemp != null && !cqVA.pqVB.iqDB)
                        {
                            Context.Owner.ucResultsTemp.HideScanningPanel();
                            Context.Owner.EnableDisableTempControl(true);
                        }
                        if (Context.Owner.driverUpdater != null && !cqVA.pqVB.IsDriverScanRunning)
                        {
                            // The driver Clean Now buttons are shown only when QqW7 is above zero
                            // and K6qD.m6qU.y6c5() returns 1. The chained assignments give
                            // CleanNow and btnCleanNowUpper the same Visibility, and both take
                            // Context.Finished as IsEnabled.
                            if (cqVA.pqVB.QqW7 > 0 && K6qD.m6qU.y6c5() == 1)
                            {
                                Context.Owner.driverUpdater.btnCleanNowUpper.Visibility = (Context.Owner.driverUpdater.CleanNow.Visibility = System.Windows.Visibility.Visible);
                                Context.Owner.driverUpdater.btnCleanNowUpper.IsEnabled = (Context.Owner.driverUpdater.CleanNow.IsEnabled = Context.Finished);
                                if (Context.Finished)
                                {
                                    Context.Owner.driverUpdater.txtJunkEntries.Visibility = System.Windows.Visibility.Visible;
                                }
                                else
                                {
                                    Context.Owner.driverUpdater.txtJunkEntries.Visibility = System.Windows.Visibility.Collapsed;
                                }
                            }
                            // DURescanBtn is enabled here even when the QqW7 condition fails. The
                            // common tail then sets it again from Context.Finished.
                            Context.Owner.driverUpdater.DURescanBtn.IsEnabled = true;
                        }
                        if (Context.Owner.ucIdentityProtector != null && !cqVA.pqVB.AqDT)
                        {
                            Context.Owner.ucIdentityProtector.HideScanningPanel();
                            Context.Owner.ucIdentityProtector.SetControlsEnabled(true);
                        }
                        // num comes from GetTotalCount before SqtX is recomputed. The header and the later
                        // checks for no items found all use this count.
                        long num = Context.Owner.GetTotalCount();
                        // SqtX is the sum of KqUA(), cqUp() and NqW9, and it feeds the recoverable
                        // space text below. For example, 100 + 200 + 50 gives SqtX 350, which is
                        // formatted through mT7.fTp.ATr.
                        cqVA.pqVB.SqtX = cqVA.pqVB.KqUA() + cqVA.pqVB.cqUp() + cqVA.pqVB.NqW9;
                        // Only a count of 2 or more uses the plural resource. A count of 1 or 0
                        // uses IDS_OCC_HEADER_NEW_ITEM.
                        if (num > 1L)
                        {
                            Context.Owner.ucScan.ScanHeaderText.Text = string.Format(vqdk.IqdW.LoadString("IDS_OCC_HEADER_NEW_ITEMS"), System.Convert.ToString(num));
                        }
                        else
                        {
                            Context.Owner.ucScan.ScanHeaderText.Text = string.Format(vqdk.IqdW.LoadString("IDS_OCC_HEADER_NEW_ITEM"), System.Convert.ToString(num));
                        }
                        // The label is the loaded string, then " : ", then SqtX as formatted by
                        // ATr.
                        Context.Owner.ucScan.RecoverableSpace.Text = vqdk.IqdW.LoadString("IDS_STR_RECOVERABLE_SPACE") + " : " + System.Convert.ToString(mT7.fTp.ATr(cqVA.pqVB.SqtX));
                        // SetOCCTag is also called in the common tail, so a finished update with
                        // ucScan present calls it twice.
                        Context.Owner.SetOCCTag();
                        // The delegate is created once and cached on the context, so repeated
                        // updates pass the same Action instance to W6XH. The target is Refresh,
                        // which calls CloseMessageBox.
                        System.Action refreshAction = Context.RefreshAction;
                        if (refreshAction == null)
                        {
                            refreshAction = new System.Action(Context.Refresh);
                            Context.RefreshAction = refreshAction;
                        }
                        MainWindow.W6XH(refreshAction);
                        // UpdateCountInReg runs after W6XH has been handed the refresh delegate.
                        Context.Owner.UpdateCountInReg();
                        if (!Context.Cleaning)
                        {
                            // The scan's row of the history. Its found count is the malware
                            // area's, as D6wl wrote it: the next start reads it back as BqW4
                            // (LoadAspResultData).
                            MainWindow.r6CR = Context.Owner.X62q.SaveScanHistory(MainWindow.r6CR, cqVA.pqVB.BqW4, 0L, false, MainWindow.t67y.Fl7(), MainWindow.P6Co);
                        }

                        // Header shown and scanning panel hidden reverse what the busy branch did.
                        // Y6Cz goes back to None, which the busy branch sets to Clean or Scan.
                        Context.Owner.ucScan.ScanHeader.Visibility = System.Windows.Visibility.Visible;
                        Context.Owner.ucScan.ScanningPanel.Visibility = System.Windows.Visibility.Collapsed;
                        MainWindow.Y6Cz = MainWindow.SCAction.None;
                        // Each scan item is re-enabled if it exists; a clean in progress disabled
                        // all five of them in the busy branch.
                        if (Context.Owner.driverScanItem != null)
                        {
                            Context.Owner.driverScanItem.IsEnabled = true;
                        }
                        if (Context.Owner.junkScanItem != null)
                        {
                            Context.Owner.junkScanItem.IsEnabled = true;
                        }
                        if (Context.Owner.tempScanItem != null)
                        {
                            Context.Owner.tempScanItem.IsEnabled = true;
                        }
                        if (Context.Owner.identityScanItem != null)
                        {
                            Context.Owner.identityScanItem.IsEnabled = true;
                        }
                        if (Context.Owner.malwareScanItem != null)
                        {
                            Context.Owner.malwareScanItem.IsEnabled = true;
                        }
                        // These three are enabled here whatever the module busy flags say.
                        // ControlsEnabler enables them only when no flag is set.
                        Context.Owner.pnlNotRegister.IsEnabled = true;
                        Context.Owner.chkforupdate.IsEnabled = true;
                        Context.Owner.txtalreadyKey.IsEnabled = true;
                        if (Context.Owner.q672 != null)
                        {
                            Context.Owner.q672.IsEnabled = true;
                        }
                        if (Context.Owner.t67C != null)
                        {
                            Context.Owner.t67C.IsEnabled = true;
                        }
                        // The scan completed dialog appears only for a plain scan, and only while
                        // tab index 2 is selected.
                        if (Context.Owner.APCTabControl.SelectedIndex == 2 && !Context.Cleaning)
                        {
                            Context.Owner.ShowScanCompletedDialog(MainWindow.eTab.TbOneClickCare);
                        }
                        if (Context.Cleaning)
                        {
                            // On a finished clean, X62q.x6cd(1) is always called. X62q.i6ce("1")
                            // is called only when s6WG.E6Ww.v6kD is set.
                            Context.Owner.X62q.x6cd(1);
                            if (s6WG.E6Ww.v6kD)
                            {
                                Context.Owner.X62q.i6ce("1");
                            }
                            // l is summed from TqtF, hqtR and gqtu before the resets that follow,
                            // and it is later passed to LoadCleanCompletedControl.
                            long l = cqVA.pqVB.TqtF + cqVA.pqVB.hqtR + cqVA.pqVB.gqtu;
                            // N6c4(0), NqW9, the junk size and the system cleaner size are all
                            // zeroed before SetOCCTilesCount(true) redraws the tiles.
                            Context.Owner.X62q.N6c4(0);
                            cqVA.pqVB.NqW9 = 0L;
                            cqVA.pqVB.SetJunkSize(0L);
                            cqVA.pqVB.SetSystemCleanerSize(0L);
                            Context.Owner.SetOCCTilesCount(true);
                            cqVA.pqVB.YqDt = false;
                            // m sums seven counters. The clean completed control replaces
                            // TbOneClickCare's content only when m is positive. The history row
                            // then records m minus QqtA: with m 5 and QqtA 2, it stores 3.
                            long m = cqVA.pqVB.mqtj + cqVA.pqVB.Dqtb + cqVA.pqVB.tqtP + cqVA.pqVB.QqtA + cqVA.pqVB.rqto + cqVA.pqVB.hqtp + cqVA.pqVB.iqtn;
                            if (m > 0L)
                            {
                                Context.Owner.TbOneClickCare.Content = Context.Owner.LoadCleanCompletedControl("OCC", l);
                            }
                            // What Fix All fixed goes to the scan's row; the malware area's
                            // quarantine adds its own (oScanEngine_oShowQuarantineProgressFinishedEvent).
                            MainWindow.r6CR = Context.Owner.X62q.SaveScanHistory(MainWindow.r6CR, cqVA.pqVB.BqW4, m - cqVA.pqVB.QqtA, true, MainWindow.t67y.Fl7(), MainWindow.P6Co);
                        }
                        // num was taken before SqtX was recomputed. A plain scan that found
                        // nothing, with tab 1 or 2 selected, calls T6AR("TbSystemStatus", false,
                        // true).
                        if (num == 0L && !Context.Cleaning && (Context.Owner.APCTabControl.SelectedIndex == 2 || Context.Owner.APCTabControl.SelectedIndex == 1))
                        {
                            Context.Owner.T6AR("TbSystemStatus", false, true);
                        }
                        // A minimized window is restored and activated. Setting Topmost to true
                        // and then back to false raises the window without leaving it pinned above
                        // other windows.
                        if (Context.Owner.WindowState == System.Windows.WindowState.Minimized)
                        {
                            Context.Owner.Show();
                            Context.Owner.WindowState = System.Windows.WindowState.Normal;
                            Context.Owner.Activate();
                            Context.Owner.Topmost = true;
                            Context.Owner.Topmost = false;
                            Context.Owner.Focus();
                        }
                        if (Context.Owner.notifyIcon != null)
                        {
                            // The tray icon text is reset to ProductName once the run is finished.
                            Context.Owner.notifyIcon.Text = cqVA.pqVB.ProductName;
                        }
                    }
                    else
                    {
                        // The non-short-circuit | evaluates both bool operands and gives the same
                        // result as ||. With Iqts or Cleaning set, the stop button is shown and
                        // Clean Now is disabled. Otherwise the stop button is hidden and Clean Now
                        // is enabled, although the scanning panel is shown in both cases.
                        if (cqVA.pqVB.Iqts | Context.Cleaning)
                        {
                            // Only this busy layout collapses btnRescan. The other layout leaves
                            // its visibility as it was.
                            Context.Owner.ucScan.btnRescan.Visibility = System.Windows.Visibility.Collapsed;
                            Context.Owner.ucScan.btnStopScan.Visibility = System.Windows.Visibility.Visible;
                            Context.Owner.ucScan.btnCleanNow.IsEnabled = false;
                            Context.Owner.ucScan.btnExportLog.Visibility = System.Windows.Visibility.Collapsed;
                            Context.Owner.ucScan.txtFooter.Visibility = System.Windows.Visibility.Collapsed;
                            Context.Owner.ucScan.ScanHeader.Visibility = System.Windows.Visibility.Collapsed;
                            Context.Owner.ucScan.ScanningPanel.Visibility = System.Windows.Visibility.Visible;
                        }
                        else
                        {
                            // This layout does not touch btnRescan or ScanProgressDesc, so they
                            // keep the state they had before.
                            Context.Owner.ucScan.btnStopScan.Visibility = System.Windows.Visibility.Collapsed;
                            Context.Owner.ucScan.btnCleanNow.IsEnabled = true;
                            Context.Owner.ucScan.btnCleanNowUpper.IsEnabled = true;
                            Context.Owner.ucScan.btnExportLog.Visibility = System.Windows.Visibility.Visible;
                            Context.Owner.ucScan.txtFooter.Visibility = System.Windows.Visibility.Visible;
                            Context.Owner.ucScan.ScanHeader.Visibility = System.Windows.Visibility.Collapsed;
                            Context.Owner.ucScan.ScanningPanel.Visibility = System.Windows.Visibility.Visible;
                        }
                        if (Context.Cleaning)
                        {
                            if (Context.Owner.driverScanItem != null)
                            {
                                Context.Owner.driverScanItem.IsEnabled = false;
                            }
                            if (Context.Owner.junkScanItem != null)
                            {
                                Context.Owner.junkScanItem.IsEnabled = false;
                            }
                            if (Context.Owner.tempScanItem != null)
                            {
                                Context.Owner.tempScanItem.IsEnabled = false;
                            }
                            if (Context.Owner.identityScanItem != null)
                            {
                                Context.Owner.identityScanItem.IsEnabled = false;
                            }
                            if (Context.Owner.malwareScanItem != null)
                            {
                                Context.Owner.malwareScanItem.IsEnabled = false;
                            }
                            // Only a clean disables the per-module panels and calls bEnableDisableTabs(false). A
                            // plain scan leaves them usable.
                            Context.Owner.bEnableDisableTabs(false);
                        }
                        // These three are disabled for every unfinished update, whether it is a
                        // scan or a clean.
                        Context.Owner.pnlNotRegister.IsEnabled = false;
                        Context.Owner.chkforupdate.IsEnabled = false;
                        Context.Owner.txtalreadyKey.IsEnabled = false;

                        if (Context.Cleaning)
                        {
                            // The clean texts include ScanProgressDesc, which the scan branch
                            // leaves unchanged. Y6Cz records which action is in progress until a
                            // finished update sets it back to None.
                            Context.Owner.ucScan.AnalyzingPC.Text = vqdk.IqdW.LoadString("IDS_OCC_CLEANING_TITILE");
                            Context.Owner.ucScan.ScanProgressDesc.Text = vqdk.IqdW.LoadString("STR_MSG_CLEANING_DESC");
                            Context.Owner.ucScan.StopScanText.Text = vqdk.IqdW.LoadString("IDS_MSG_Cancel_Clean");
                            MainWindow.Y6Cz = MainWindow.SCAction.Clean;
                        }
                        else
                        {
                            // A scan sets the header and the cancel text only. Y6Cz becomes Scan.
                            Context.Owner.ucScan.AnalyzingPC.Text = vqdk.IqdW.LoadString("STR_MSG_Scanning_HEADER");
                            Context.Owner.ucScan.StopScanText.Text = vqdk.IqdW.LoadString("IDS_MSG_Cancel_Scan");
                            MainWindow.Y6Cz = MainWindow.SCAction.Scan;
                        }
                    }
                }
                // This common tail runs for every update that passed the gate, with or without
                // ucScan and in both branches.
                Context.Owner.SetSystemStatusTabItemsValue(false);
                Context.Owner.SetOCCTag();
                // The rescan buttons follow Context.Finished alone: off while busy, on when
                // finished. This holds even when that module's own busy flag kept its panel
                // refresh from running above.
                if (Context.Owner.driverUpdater != null)
                {
                    Context.Owner.driverUpdater.DURescanBtn.IsEnabled = Context.Finished;
                }
                if (Context.Owner.ucResultsTemp != null)
                {
                    Context.Owner.ucResultsTemp.TempRescanBtn.IsEnabled = Context.Finished;
                }
                if (Context.Owner.ucResultsJunk != null)
                {
                    Context.Owner.ucResultsJunk.JunkRescanBtn.IsEnabled = Context.Finished;
                }
                if (Context.Owner.ucMalwareResults != null)
                {
                    // The malware rescan button and both malware clean buttons are enabled
                    // together, and only when Finished is true.
                    Context.Owner.ucMalwareResults.MalRescanBtn.IsEnabled = Context.Finished;
                    Context.Owner.ucMalwareResults.MalCleanBtn.IsEnabled = Context.Finished;
                    Context.Owner.ucMalwareResults.btnCleanNowUpper.IsEnabled = Context.Finished;
                }
                if (Context.Owner.ucIdentityProtector != null)
                {
                    Context.Owner.ucIdentityProtector.AIPRescanBtn.IsEnabled = Context.Finished;
                }
            }
            #endregion

            #region -Fields & Properties-
            /// <summary>
            /// Read only when Context.Finished is true. It is compared with h6cg() using
            /// at-or-above on a clean, and with n6cK() using exact equality on a scan.
            /// </summary>
            public int TargetCount;
            /// <summary>
            /// Must be set before Apply. Every branch dereferences it, and through it Owner.
            /// </summary>
            public MainWindow.ScanStateContext Context;
            #endregion

        }
        /// <summary>
        /// Holds the two inputs for a single group toggle: whether to enable, and which window to
        /// act on.
        /// </summary>
        private sealed class ControlsEnabler
        {
            #region -Methods-
            public ControlsEnabler()
            {
                oSwT.HSwG.mSjp();
            }

            static ControlsEnabler()
            {
                gSXj.kSXC.BSXE();
            }

            /// <summary>
            /// Turns the main window controls on or off as a group. Enabling releases the J67T scan
            /// buttons only when no module busy flag or malwareScanRunning is set. Disabling always touches J67T.
            /// </summary>
            internal void Apply()
            {
                if (Enable)
                {
                    // Enabling always restores the tab, the menu button and the menu, whatever the
                    // busy flags say.
                    Owner.TbSystemStatus.IsEnabled = true;
                    Owner.btnShowMenu.IsEnabled = true;
                    Owner.menu.IsEnabled = true;
                    if (Owner.q672 != null && Owner.q672.LinkUnlockPro != null)
                    {
                        Owner.q672.LinkUnlockPro.IsEnabled = true;
                    }
                    if (Owner.t67C != null && Owner.t67C.LinkUnlockPro != null)
                    {
                        Owner.t67C.LinkUnlockPro.IsEnabled = true;
                    }
                    // When ucScan is null, enabling also skips the q672 and t67C panels, because
                    // those two IsEnabled assignments are inside this block. Only their
                    // LinkUnlockPro links are turned on in that case.
                    if (Owner.ucScan != null)
                    {
                        // The same five-flag check used in ScanStateUpdate also guards
                        // pnlNotRegister, chkforupdate and txtalreadyKey here. While any module is
                        // still busy they stay disabled.
                        if (!cqVA.pqVB.IsDriverScanRunning && !cqVA.pqVB.QqDA && !cqVA.pqVB.iqDB && !cqVA.pqVB.AqDT && !MainWindow.malwareScanRunning)
                        {
                            Owner.ucScan.btnRescan.IsEnabled = true;
                            Owner.ucScan.btnStopScan.Visibility = System.Windows.Visibility.Collapsed;
                            Owner.ucScan.btnCleanNow.IsEnabled = true;
                            Owner.ucScan.btnCleanNowUpper.IsEnabled = true;
                            Owner.ucScan.ScanningPanel.Visibility = System.Windows.Visibility.Collapsed;
                            Owner.ucScan.ScanHeader.Visibility = System.Windows.Visibility.Visible;
                            Owner.ucScan.btnExportLog.Visibility = System.Windows.Visibility.Visible;
                            Owner.pnlNotRegister.IsEnabled = true;
                            Owner.chkforupdate.IsEnabled = true;
                            Owner.txtalreadyKey.IsEnabled = true;
                        }
                        if (Owner.q672 != null)
                        {
                            Owner.q672.IsEnabled = true;
                        }
                        if (Owner.t67C != null)
                        {
                            Owner.t67C.IsEnabled = true;
                        }
                    }
                    // The return keeps the disable path below from running after an enable.
                    return;
                }
                // Disabling is unconditional: no busy flag is checked on this path.
                Owner.TbSystemStatus.IsEnabled = false;
                Owner.btnShowMenu.IsEnabled = false;
                Owner.menu.IsEnabled = false;
                if (Owner.q672 != null && Owner.q672.LinkUnlockPro != null)
                {
                    Owner.q672.LinkUnlockPro.IsEnabled = false;
                }
                if (Owner.t67C != null && Owner.t67C.LinkUnlockPro != null)
                {
                    Owner.t67C.LinkUnlockPro.IsEnabled = false;
                }
                // A missing ScanControl is created and stored on Owner, so the assignments below
                // never hit null. The new control has not been placed anywhere by this code.
                if (Owner.ucScan == null)
                {
                    Owner.ucScan = new ScanScreen.ScanControl();
                }
                Owner.ucScan.btnRescan.IsEnabled = false;
                // Stop is collapsed and rescan is disabled, so while the group is off, neither
                // action is available from the scan screen.
                Owner.ucScan.btnStopScan.Visibility = System.Windows.Visibility.Collapsed;
                Owner.ucScan.btnCleanNow.IsEnabled = false;
                Owner.ucScan.btnCleanNowUpper.IsEnabled = false;
                Owner.ucScan.btnExportLog.Visibility = System.Windows.Visibility.Collapsed;
                Owner.pnlNotRegister.IsEnabled = false;
                Owner.chkforupdate.IsEnabled = false;
                Owner.txtalreadyKey.IsEnabled = false;
                if (Owner.q672 != null)
                {
                    Owner.q672.IsEnabled = false;
                }
                if (Owner.t67C != null)
                {
                    Owner.t67C.IsEnabled = false;
                }
            }
            #endregion

            #region -Fields & Properties-
            /// <summary>
            /// True runs the enable path and returns early; false runs the disable path.
            /// </summary>
            public bool Enable;
            public MainWindow Owner;
            #endregion

        }
        /// <summary>
        /// Pairs one eFixAllModule with the window whose panel shows that module's busy animation.
        /// </summary>
        private sealed class FixAllProgressShow
        {
            #region -Methods-
            public FixAllProgressShow()
            {
                oSwT.HSwG.mSjp();
            }

            static FixAllProgressShow()
            {
                gSXj.kSXC.BSXE();
            }

            /// <summary>
            /// Shows the progress animation for one bulk-fix module if its panel exists; for
            /// InvalidRegistry, the registry screen's.
            /// </summary>
            internal void ShowProgress()
            {
                // A Module value with no matching case falls through the switch and changes
                // nothing. The same is true when the mapped panel is null.
                switch (Module)
                {
                    case MainWindow.eFixAllModule.Junk:
                        if (Owner.junkScanItem != null)
                        {
                            Owner.junkScanItem.ScanningGif.Visibility = System.Windows.Visibility.Visible;
                        }
                        break;

                    case MainWindow.eFixAllModule.Temp:
                        if (Owner.tempScanItem != null)
                        {
                            Owner.tempScanItem.ScanningGif.Visibility = System.Windows.Visibility.Visible;
                        }
                        break;

                    // The registry module has no ScaningGif of its own here; instead the registry
                    // screen's own loading method is called.
                    case MainWindow.eFixAllModule.InvalidRegistry:
                        if (Owner.ucInvalidRegistry != null)
                        {
                            Owner.ucInvalidRegistry.ScanLoadingVisibility();
                        }
                        break;

                    case MainWindow.eFixAllModule.Identity:
                        if (Owner.identityScanItem != null)
                        {
                            Owner.identityScanItem.ScanningGif.Visibility = System.Windows.Visibility.Visible;
                        }
                        break;

                    case MainWindow.eFixAllModule.Malware:
                        if (Owner.malwareScanItem != null)
                        {
                            Owner.malwareScanItem.ScanningGif.Visibility = System.Windows.Visibility.Visible;
                        }
                        break;

                    case MainWindow.eFixAllModule.DU:
                        if (Owner.driverScanItem != null)
                        {
                            Owner.driverScanItem.ScanningGif.Visibility = System.Windows.Visibility.Visible;
                        }
                        break;
                }
            }
            #endregion

            #region -Fields & Properties-
            /// <summary>
            /// Selects the panel in ShowProgress; the same value in FixAllProgressHide selects the
            /// same panel.
            /// </summary>
            public MainWindow.eFixAllModule Module;
            public MainWindow Owner;
            #endregion

        }
        /// <summary>
        /// Holds the same pair of fields as FixAllProgressShow and reverses its effect for the same
        /// module.
        /// </summary>
        private sealed class FixAllProgressHide
        {
            #region -Methods-
            public FixAllProgressHide()
            {
                oSwT.HSwG.mSjp();
            }

            static FixAllProgressHide()
            {
                gSXj.kSXC.BSXE();
            }

            /// <summary>
            /// The counterpart to ShowProgress with the same mapping from module to panel. It
            /// collapses the animation.
            /// </summary>
            internal void HideProgress()
            {
                // Uses the same module-to-panel mapping as ShowProgress. Each case collapses the
                // animation, or for InvalidRegistry calls ScanLoadingVisibilityClose.
                switch (Module)
                {
                    case MainWindow.eFixAllModule.Junk:
                        if (Owner.junkScanItem != null)
                        {
                            Owner.junkScanItem.ScanningGif.Visibility = System.Windows.Visibility.Collapsed;
                        }
                        break;

                    case MainWindow.eFixAllModule.Temp:
                        if (Owner.tempScanItem != null)
                        {
                            Owner.tempScanItem.ScanningGif.Visibility = System.Windows.Visibility.Collapsed;
                        }
                        break;

                    case MainWindow.eFixAllModule.InvalidRegistry:
                        if (Owner.ucInvalidRegistry != null)
                        {
                            Owner.ucInvalidRegistry.ScanLoadingVisibilityClose();
                        }
                        break;

                    case MainWindow.eFixAllModule.Identity:
                        if (Owner.identityScanItem != null)
                        {
                            Owner.identityScanItem.ScanningGif.Visibility = System.Windows.Visibility.Collapsed;
                        }
                        break;

                    case MainWindow.eFixAllModule.Malware:
                        if (Owner.malwareScanItem != null)
                        {
                            Owner.malwareScanItem.ScanningGif.Visibility = System.Windows.Visibility.Collapsed;
                        }
                        break;

                    case MainWindow.eFixAllModule.DU:
                        if (Owner.driverScanItem != null)
                        {
                            Owner.driverScanItem.ScanningGif.Visibility = System.Windows.Visibility.Collapsed;
                        }
                        break;
                }
            }
            #endregion

            #region -Fields & Properties-
            /// <summary>
            /// Has to match the Module used for ShowProgress, or a different panel's animation is
            /// hidden.
            /// </summary>
            public MainWindow.eFixAllModule Module;
            public MainWindow Owner;
            #endregion

        }
        /// <summary>
        /// Gives one DetectionRow the registry icon.
        /// </summary>
        private sealed class RegistryIconLoader
        {
            #region -Methods-
            public RegistryIconLoader()
            {
                oSwT.HSwG.mSjp();
            }

            static RegistryIconLoader()
            {
                gSXj.kSXC.BSXE();
            }

            internal void LoadIcon()
            {
                // A new BitmapImage is built on every call, so each row that loads this icon gets
                // its own instance.
                Item.icon = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("..\\Images\\old-windows-registry.png", System.UriKind.Relative));
            }
            #endregion

            #region -Fields & Properties-
            /// <summary>
            /// Must be set before LoadIcon runs, because the icon assignment dereferences it.
            /// </summary>
            public MainWindow.DetectionRow Item;
            #endregion

        }
        /// <summary>
        /// Gives one DetectionRow the browser hijack icon. It works like RegistryIconLoader except
        /// for the image path.
        /// </summary>
        private sealed class BrowserHijackIconLoader
        {
            #region -Methods-
            public BrowserHijackIconLoader()
            {
                oSwT.HSwG.mSjp();
            }

            static BrowserHijackIconLoader()
            {
                gSXj.kSXC.BSXE();
            }

            internal void LoadIcon()
            {
                // Like the registry loader, this builds a separate BitmapImage for each call.
                Item.icon = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("..\\Images\\browser-highjacks.png", System.UriKind.Relative));
            }
            #endregion

            #region -Fields & Properties-
            public MainWindow.DetectionRow Item;
            #endregion

        }
        /// <summary>
        /// Stamps each item in a group with the group's key, so every item in the list carries the
        /// same Identifier.
        /// </summary>
        private sealed class ScanItemGroupTagger
        {
            #region -Methods-
            public ScanItemGroupTagger()
            {
                oSwT.HSwG.mSjp();
            }

            static ScanItemGroupTagger()
            {
                gSXj.kSXC.BSXE();
            }

            /// <summary>
            /// Identifier is always overwritten with Group.Key.
            /// </summary>
            internal void Tag(ScanResults.UiT Item)
            {
                Item.Identifier = Group.Key;
                // Only items whose V5g is WindowsSettings have Bio set to NoActionTaken; items in
                // other scan areas keep their Bio unchanged.
                if (Item.V5g == pee.pex.eScanArea.WindowsSettings)
                {
                    Item.Bio = pee.pex.eActionType.NoActionTaken;
                }
            }
            #endregion

            #region -Fields & Properties-
            /// <summary>
            /// Only Key is read here. The list in Value is not walked by Tag, which handles one
            /// item per call.
            /// </summary>
            public System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<ScanResults.UiT>> Group;
            #endregion

        }
        /// <summary>
        /// Carries one FileResultRow to append.
        /// </summary>
        private sealed class ListEntryAdderA
        {
            #region -Methods-
            public ListEntryAdderA()
            {
                oSwT.HSwG.mSjp();
            }

            static ListEntryAdderA()
            {
                gSXj.kSXC.BSXE();
            }

            /// <summary>
            /// Appends to the shared static list junkResultItems. The three adders are identical, and nothing
            /// here guards against adding the same entry twice.
            /// </summary>
            internal void Add()
            {
                // The entry is added as it is, even if it is null.
                MainWindow.junkResultItems.Add(Entry);
            }
            #endregion

            #region -Fields & Properties-
            /// <summary>
            /// The row to append. It stays null unless the creator sets it.
            /// </summary>
            public MainWindow.FileResultRow Entry;
            #endregion

        }
        /// <summary>
        /// Behaves exactly like ListEntryAdderA: it appends its Entry to junkResultItems.
        /// </summary>
        private sealed class ListEntryAdderB
        {
            #region -Methods-
            public ListEntryAdderB()
            {
                oSwT.HSwG.mSjp();
            }

            static ListEntryAdderB()
            {
                gSXj.kSXC.BSXE();
            }

            internal void Add()
            {
                // The target is junkResultItems here too, not a separate list.
                MainWindow.junkResultItems.Add(Entry);
            }
            #endregion

            #region -Fields & Properties-
            public MainWindow.FileResultRow Entry;
            #endregion

        }
        /// <summary>
        /// A third copy of the same behaviour, appending Entry to junkResultItems.
        /// </summary>
        private sealed class ListEntryAdderC
        {
            #region -Methods-
            public ListEntryAdderC()
            {
                oSwT.HSwG.mSjp();
            }

            static ListEntryAdderC()
            {
                gSXj.kSXC.BSXE();
            }

            internal void Add()
            {
                // All three adders write to this one static list, so their entries end up mixed in
                // order of call.
                MainWindow.junkResultItems.Add(Entry);
            }
            #endregion

            #region -Fields & Properties-
            public MainWindow.FileResultRow Entry;
            #endregion

        }
        private sealed partial class ScanResultDialogContext
        {
            #region -Methods-
            /// <summary>
            /// Owner and Tab are left at their defaults here, so the creator must set them.
            /// </summary>
            public ScanResultDialogContext()
            {
                oSwT.HSwG.mSjp();
            }
            #endregion

            #region -Fields & Properties-
            public MainWindow Owner;
            /// <summary>
            /// The tab this dialog context refers to, held as an eTab value.
            /// </summary>
            public MainWindow.eTab Tab;
            #endregion

        }
    }
}
