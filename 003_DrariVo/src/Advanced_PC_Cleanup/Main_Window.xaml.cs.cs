/*
 * These are the main window's handlers for the trial and upgrade dialog, for cleaning and
 * rescanning in the malware and RCP scan areas, for four panel workers, and for the system-cleaner
 * and temporary-file scans. Long work runs on BackgroundWorker instances, and their completion
 * handlers pass follow-up UI work to IQ6v as an Action. The shared flag hQMj.gQMs.qQ09 works as a
 * stop request: the stop handler sets it, each scan start or rescan clears it, and the
 * temporary-file loop checks it between cleaner types. Most handlers wrap their body in try/catch
 * and pass a per-method string and the exception message to NQ4T.HcS.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Advanced_PC_Cleanup
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Delegates the button's whole action to WQ1M; a failure there is caught and reported
        /// here, not left to the dispatcher.
        /// </summary>
        private void ActionButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WQ1M();
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-266048011 ^ -265869569), ex.Message);
            }
        }

        /// <summary>
        /// Acts only while the current scan area lQ4D is RCP. Clicks in any other area do nothing.
        /// </summary>
        private void RCPStopScan_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (lQ4D == ScanTypeArea.RCP)
                {
                    // While iQ33 is false, it writes a string registry value when KQSI has entries
                    // and then calls bQph. This runs before the stop flag is raised.
                    if (!iQ33)
                    {
                        if (hQMj.gQMs.KQSI.Count > 0)
                        {
                            FQB5.PQBl.LQBc(hECL.BECh.EECs(66614342 ^ 66764222), hECL.BECh.EECs(-730138224 ^ -730156072), Microsoft.Win32.RegistryValueKind.String);
                        }
                        QQpZ.DQpG.bQph();
                    }
                    // Raising qQ09 asks running scan loops to stop. ScanTemporaryFiles, for
                    // example, checks it before each cleaner type.
                    hQMj.gQMs.qQ09 = true;
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-1484225169 ^ -1484009883), ex.Message);
            }
        }

        private void FreeTrialOver_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ShowTrialNag(eTrialNag.FreeTrialOver);
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(unchecked(-1278293086 + -708055610) ^ -1986399654), ex.Message);
            }
        }

        /// <summary>
        /// Shows the modal aQiU nag and, if the dialog reports acceptance through pQ7V, records
        /// which nag led there and starts the registration flow.
        /// </summary>
        public void ShowTrialNag(eTrialNag nag = eTrialNag.FreeTrialOver)
        {
            try
            {
                // BeforeExit is never replaced. Any other nag becomes PlanExpired when PEw8
                // returns true, so FreeTrialOver with PEw8 true shows PlanExpired.
                bool planExpired = nag != eTrialNag.BeforeExit && hQMj.gQMs.IEwF.PEw8();
                if (planExpired)
                {
                    nag = eTrialNag.PlanExpired;
                }
                vQAs();
                mQif.aQiU dialog = new mQif.aQiU();
                // pQ7V is cleared before showing so that a stale true cannot trigger the
                // registration branch when the user closes without accepting.
                dialog.pQ7V = false;
                // LQiz is static, so the nag kind must be set on the type before ShowDialog for
                // the dialog to see it.
                mQif.aQiU.LQiz = nag;
                // cQS8 stays true only while the dialog is up and is cleared again at the end of
                // the normal path.
                hQMj.gQMs.cQS8 = true;
                dialog.Activate();
                dialog.Owner = this;
                // QQ6z(this) before ShowDialog and kQ1V(this) after it bracket the modal period on
                // this window; ShowDialog blocks until the dialog closes.
                hQ6S();
                QQ6z(this);
                dialog.ShowDialog();
                kQ1V(this);
                FQGU(false);
                // The accept branch picks a zQ8n/qQ8p pair from the nag. PlanExpired and
                // FreeTrialOver both fall to the last branch and are recorded as NagFreeTrialOver.
                if (dialog.pQ7V)
                {
                    if (nag == eTrialNag.BeforeExit)
                    {
                        zQ8n = Nags.NagBeforeExit.ToString();
                        qQ8p = hECL.BECh.EECs(-542684431 ^ -138117785 ^ 677411848);
                    }
                    else if (nag == eTrialNag.UnlockProVersion)
                    {
                        zQ8n = Nags.NagUpgradeToPRO.ToString();
                        qQ8p = hECL.BECh.EECs(1717021237 ^ 1716838789);
                    }
                    else
                    {
                        zQ8n = Nags.NagFreeTrialOver.ToString();
                        qQ8p = hECL.BECh.EECs(unchecked(-(1503739752)) ^ -1503818934);
                    }
                    // After tQ1C gets the chosen pair, kQG9 records the registration nag as shown
                    // and YQAR(false) continues the flow.
                    tQ1C(qQ8p, zQ8n);
                    kQG9(Nags.NagRegistration.ToString(), AppActions.Show.ToString(), true, true, "", "", "", "", "");
                    YQAR(false);
                }
                hQMj.gQMs.cQS8 = false;
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(~483723239 ^ -483806238), ex.Message);
            }
        }

        /// <summary>
        /// Shows the same nag dialog when opened from settings. It skips the PlanExpired
        /// substitution, the cQS8 flag and the QQ6z/kQ1V pairing around the dialog.
        /// </summary>
        public void ShowTrialNagFromSettings(eTrialNag nag = eTrialNag.FreeTrialOver)
        {
            try
            {
                mQif.aQiU dialog = new mQif.aQiU();
                dialog.pQ7V = false;
                mQif.aQiU.LQiz = nag;
                dialog.Activate();
                dialog.Owner = this;
                hQ6S();
                dialog.ShowDialog();
                FQGU(false);
                // On acceptance, an open kQ47 window is closed and kQ1V(this) is called only in
                // that case. tQ1C then gets nulls because no nag pair is recorded on this path.
                if (dialog.pQ7V)
                {
                    if (kQ47 != null)
                    {
                        kQ47.Close();
                        kQ1V(this);
                    }
                    tQ1C(null, null);
                    YQAR(false);
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-132609970 ^ -132398034), ex.Message);
            }
        }

        /// <summary>
        /// Shows the FreeTrialOver nag only when lEwA returns false and vQ4R.aQQf matches the
        /// expected string. ShowTrialNag may still turn it into PlanExpired.
        /// </summary>
        public void CheckTrialExpiry()
        {
            try
            {
                if (!hQMj.gQMs.IEwF.lEwA())
                {
                    if (vQ4R.aQQf() == hECL.BECh.EECs(unchecked(-1414265218 - 1938221606) ^ 942495248))
                    {
                        ShowTrialNag(eTrialNag.FreeTrialOver);
                    }
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(~-840260243 ^ 840308314), ex.Message);
            }
        }

        /// <summary>
        /// When PEw8 returns true, the nag appears instead of any cleaning.
        /// </summary>
        private void MalwareClean_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!hQMj.gQMs.IEwF.PEw8())
                {
                    // With dQBu set, cleaning waits on YQAR(true) whenever VAG differs from the
                    // given string and the server has not yet been informed (the field is not 1).
                    // Without dQBu, cleaning starts directly.
                    if (FQB5.PQBl.dQBu)
                    {
                        bool mustInformServer = IOR.FOu.VAG() != hECL.BECh.EECs(2147257168 ^ 2147270936)
                            && hQMj.gQMs.uQgs.IsServerInformedForFreeCleaning != 1;
                        if (mustInformServer)
                        {
                            YQAR(true);
                        }
                        else
                        {
                            StartMalwareClean(true);
                        }
                    }
                    else
                    {
                        StartMalwareClean(true);
                    }
                }
                else
                {
                    ShowTrialNag(eTrialNag.FreeTrialOver);
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-492996452 ^ -492948042), ex.Message);
            }
        }

        /// <summary>
        /// Starts the malware clean on jQ4I after an optional yes/no confirmation. confirm also
        /// decides whether the worker runs silently.
        /// </summary>
        public void StartMalwareClean(bool confirm = true)
        {
            try
            {
                // LQgO is zeroed on every call, even when gQgu is 0 or less and no clean starts.
                hQMj.gQMs.LQgO = 0L;
                // jQ4I is replaced with a fresh worker, so the IsBusy check below looks at this
                // new instance.
                jQ4I = new BackgroundWorker();
                if (!jQ4I.IsBusy)
                {
                    // The clean runs only when gQgu is above zero. Otherwise the counter read by
                    // uQQX is increased by one through lQQP, so 3 becomes 4.
                    if (hQMj.gQMs.gQgu > 0L)
                    {
                        if (confirm)
                        {
                            mQ6q();
                            // Answering No returns before any UI or worker state changes. Only Yes
                            // goes on.
                            MessageBoxResult answer = LQqO.iQq1.VQqX(this, HQb2.uQbp.LoadString(hECL.BECh.EECs(~-939776427 ^ 939595674)), FQB5.PQBl.xQBw, MessageBoxButton.YesNo, LQqO.iQq1.MessageBoxImage.Question, false);
                            if (answer == MessageBoxResult.No)
                            {
                                return;
                            }
                        }
                        // silent is the negation of confirm, so StartMalwareClean(false) runs
                        // silently and calls gQ1X(false, true) first. The value also reaches the
                        // worker as its argument.
                        bool silent = !confirm;
                        if (silent)
                        {
                            gQ1X(false, true);
                        }
                        IQ6v(new Action(zQLD));
                        // While the clean runs, the malware panel's clean button is disabled and
                        // its stop button is collapsed.
                        if (XQ4N != null)
                        {
                            XQ4N.MalCleanBtn.IsEnabled = false;
                            XQ4N.mQNS(true);
                            XQ4N.HQNg(false);
                            XQ4N.MalStopScanBtn.Visibility = Visibility.Collapsed;
                        }
                        jQ4I.WorkerReportsProgress = true;
                        // Each handler is removed before it is added, so it is attached exactly
                        // once even if this code runs on a worker that already had it.
                        jQ4I.DoWork -= yQ6U;
                        jQ4I.RunWorkerCompleted -= gQ6b;
                        jQ4I.DoWork += yQ6U;
                        jQ4I.RunWorkerCompleted += gQ6b;
                        jQ4I.RunWorkerAsync(silent);
                    }
                    else
                    {
                        vQ4R.lQQP(vQ4R.uQQX() + 1);
                    }
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-1672092188 ^ 1746207213 ^ -196892323), ex.Message);
            }
        }

        /// <summary>
        /// Resets the malware panel for a new scan and starts it through TQOq(true). XQ4N is
        /// created here if no panel exists yet.
        /// </summary>
        private void MalwareRescan_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (XQ4N == null)
                {
                    XQ4N = new cQNb.lQNf();
                }
                // RQgP counts rescans and goes up by one per click.
                hQMj.gQMs.RQgP = hQMj.gQMs.RQgP + 1;
                kQ1P(false, false);
                XQ4N.txtNoItemfound.Visibility = Visibility.Collapsed;
                // Clears the result collection dQ3k, the entry text and the list binding before
                // the panel is shown again in TbMalwareProtection, so no earlier results remain
                // visible.
                dQ3k.Clear();
                XQ4N.txtMalEntries.Text = "";
                XQ4N.MalwareResultListView.ItemsSource = null;
                TbMalwareProtection.Content = XQ4N;
                // The stop flag is cleared so that a stop left over from the previous scan does
                // not end the new one at once.
                hQMj.gQMs.qQ09 = false;
                if (JQ4m != null)
                {
                    JQ4m.FRx(false);
                }
                TQOq(true);
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(983407257 >> 1 ^ 491618362), ex.Message);
            }
        }

        /// <summary>
        /// Uses the same trial and server-notification gate as MalwareClean_Click, then cleans the
        /// RCP results.
        /// </summary>
        private void RCPClean_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!hQMj.gQMs.IEwF.PEw8())
                {
                    if (FQB5.PQBl.dQBu)
                    {
                        bool mustInformServer = IOR.FOu.VAG() != hECL.BECh.EECs(2147257168 ^ 2147270936)
                            && hQMj.gQMs.uQgs.IsServerInformedForFreeCleaning != 1;
                        if (mustInformServer)
                        {
                            YQAR(true);
                        }
                        else
                        {
                            // The RCP panel xQ42 is created on first use. bQoL and
                            // StartRCPClean(true, false) run only when eQck is above zero; at zero
                            // the click does nothing.
                            if (xQ42 == null)
                            {
                                xQ42 = new EQoG.AQoA();
                            }
                            if (hQcn.QQc2.eQck > 0L)
                            {
                                xQ42.bQoL();
                                StartRCPClean(true, false);
                            }
                        }
                    }
                    else
                    {
                        if (xQ42 == null)
                        {
                            xQ42 = new EQoG.AQoA();
                        }
                        if (hQcn.QQc2.eQck > 0L)
                        {
                            xQ42.bQoL();
                            StartRCPClean(true, false);
                        }
                    }
                }
                else
                {
                    ShowTrialNag(eTrialNag.FreeTrialOver);
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(978155497 << 5 ^ 1236119682), ex.Message);
            }
        }

        /// <summary>
        /// Prepares the RCP panel for a rescan and runs the scan on a new background worker. No
        /// completion handler is attached.
        /// </summary>
        private void RCPRescan_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (xQ42 == null)
                {
                    xQ42 = new EQoG.AQoA();
                }
                hQMj.gQMs.RQgP = hQMj.gQMs.RQgP + 1;
                kQ1P(false, false);
                // The stop button is shown, rescan is hidden and clean is disabled while scanning;
                // earlier entries, the tab's Tag and the list binding are cleared.
                OQ3P = true;
                xQ42.txtNoItemfound.Visibility = Visibility.Collapsed;
                xQ42.RCPStopBtn.Visibility = Visibility.Visible;
                xQ42.RCPRescanBtn.Visibility = Visibility.Collapsed;
                xQ42.RCPCleanBtn.IsEnabled = false;
                xQ42.txtInvalidRegEntries.Inlines.Clear();
                TbInvalidRegistry.Tag = null;
                // Clearing qQ09 here keeps an earlier stop request from ending the new scan.
                hQMj.gQMs.qQ09 = false;
                ((ItemsControl)xQ42.RCPResultListView).ItemsSource = null;
                TbInvalidRegistry.Content = xQ42;
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork -= RCPScanWorker_DoWork;
                worker.DoWork += RCPScanWorker_DoWork;
                worker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-1484225169 ^ -1484011315), ex.Message);
            }
        }

        /// <summary>
        /// Runs on the worker thread and calls xQ42.bQoL and then StartRCPScan. Nothing runs if the
        /// panel is null.
        /// </summary>
        private void RCPScanWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (xQ42 != null)
                {
                    xQ42.bQoL();
                    StartRCPScan();
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-1075924626 ^ -1075970912), ex.Message);
            }
        }

        /// <summary>
        /// Once the first panel's work is done, jQLm is passed to IQ6v, but only when panel BQ4n
        /// exists.
        /// </summary>
        private void FirstPanelWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (BQ4n != null)
                {
                    IQ6v(new Action(jQLm));
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-132609970 ^ -132397640), ex.Message);
            }
        }

        /// <summary>
        /// Runs mQNI(false) on BQ4n on the worker thread and is skipped when the panel is null.
        /// </summary>
        private void FirstPanelWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (BQ4n != null)
                {
                    BQ4n.mQNI(false);
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-2128544891 ^ -2128366151), ex.Message);
            }
        }

        /// <summary>
        /// The second panel's DoWork does nothing, so this completion only passes yQLI to IQ6v when
        /// OQ4p exists.
        /// </summary>
        private void SecondPanelWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (OQ4p != null)
                {
                    IQ6v(new Action(yQLI));
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-1900102786 ^ -1153706344 ^ 897983372), ex.Message);
            }
        }

        private void SecondPanelWorker_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        /// <summary>
        /// When the third panel's work finishes, iQLk is passed to IQ6v only if MQ4K exists.
        /// </summary>
        public void ThirdPanelWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (MQ4K != null)
                {
                    IQ6v(new Action(iQLk));
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-581889995 ^ -581804329), ex.Message);
            }
        }

        /// <summary>
        /// Calls BQKK and then jQK7 on MQ4K in that order on the worker thread.
        /// </summary>
        public void ThirdPanelWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (MQ4K != null)
                {
                    MQ4K.BQKK();
                    MQ4K.jQK7();
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(~-280075899 ^ 280154460), ex.Message);
            }
        }

        /// <summary>
        /// When the fourth panel's work finishes, eQLw is passed to IQ6v only if IQ43 exists.
        /// </summary>
        public void FourthPanelWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (IQ43 != null)
                {
                    IQ6v(new Action(eQLw));
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(~-1002102642 ^ 1002016803), ex.Message);
            }
        }

        /// <summary>
        /// Calls mQr2(true) on IQ43 on the worker thread.
        /// </summary>
        public void FourthPanelWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (IQ43 != null)
                {
                    IQ43.mQr2(true);
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(1426010200 << 2 ^ 1409257210), ex.Message);
            }
        }

        /// <summary>
        /// Clears the stop flag and stores the worker thread in DQ3a before the scan starts. aQFQ
        /// gets the type list qQ3K only when that list is not null or empty.
        /// </summary>
        private void SystemCleanerScanWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                hQMj.gQMs.qQ09 = false;
                DQ3a = System.Threading.Thread.CurrentThread;
                if (!string.IsNullOrEmpty(qQ3K))
                {
                    aQFQ(qQ3K);
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(unchecked(-(-2113799743)) ^ 2113751541), ex.Message);
            }
        }

        /// <summary>
        /// Marks the system-cleaner scan complete, stops the aQ8w stopwatch and saves its elapsed
        /// time as whole seconds in YQ8s.
        /// </summary>
        private void SystemCleanerScanWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                oQ3m = APCAction.SCScanComplete;
                aQ8w.Stop();
                // Convert.ToInt32 on a double rounds to the nearest integer and sends halves to
                // the even one, so 12.5 s becomes 12 and 13.5 s becomes 14.
                YQ8s = Convert.ToInt32(aQ8w.Elapsed.TotalSeconds);
                // Increases the counter read by TQQp by one. gQ1X, LQFE and oQFP follow, and cQLs
                // is handed to IQ6v last.
                vQ4R.bQQ2(vQ4R.TQQp() + 1);
                gQ1X(true, false);
                NQ4T.HcS(hECL.BECh.EECs(2110526742 ^ 2110741242), hECL.BECh.EECs(unchecked(-(1858141968)) ^ -1858213692));
                RQ38 = false;
                LQFE();
                oQFP();
                IQ6v(new Action(cQLs));
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-1240878308 ^ -1240800486), ex.Message);
            }
        }

        /// <summary>
        /// Starts the temporary-file scan unless the count from TQQs has reached the limit XQg3;
        /// for example, a count of 5 with a limit of 5 returns at once.
        /// </summary>
        private void StartTempScan(bool silent = false)
        {
            try
            {
                if (vQ4R.TQQs() >= hQMj.gQMs.XQg3)
                {
                    return;
                }
                dQ3X = silent;
                oQ3m = APCAction.TempScan;
                aQ8w.Start();
                bQ3j = false;
                hQMj.gQMs.yQ0Y = false;
                hQMj.gQMs.qQ09 = false;
                // After IQ6v(TQLj) returns, a set stop flag means the scan is not started: BQ8x
                // shows JQSr and HQLC is passed to IQ6v.
                IQ6v(new Action(TQLj));
                if (hQMj.gQMs.qQ09)
                {
                    if (BQ8x != null)
                    {
                        BQ8x.Text = hQMj.gQMs.JQSr;
                    }
                    IQ6v(new Action(HQLC));
                    return;
                }
                uBN.mBP cleaner = new uBN.mBP();
                // Before the worker starts, a new mBP runs GBg, the counters and the stop flag are
                // reset, and the scan area becomes TemporaryFiles.
                cleaner.GBg();
                hQMj.gQMs.IQg0 = 0L;
                hQMj.gQMs.zQgT = 0L;
                hQMj.gQMs.qQ09 = false;
                dQ3s = 0L;
                lQ4D = ScanTypeArea.TemporaryFiles;
                // eQFV supplies the semicolon-separated type list that TempScanWorker_DoWork
                // passes to ScanTemporaryFiles.
                qQ3K = eQFV();
                BackgroundWorker worker = new BackgroundWorker();
                worker.WorkerReportsProgress = true;
                worker.DoWork -= TempScanWorker_DoWork;
                worker.RunWorkerCompleted -= TempScanWorker_RunWorkerCompleted;
                worker.DoWork += TempScanWorker_DoWork;
                worker.RunWorkerCompleted += TempScanWorker_RunWorkerCompleted;
                worker.RunWorkerAsync(1000);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Clears the stop flag, records the worker thread in DQ3a, and scans only when the type
        /// list qQ3K is not null or empty.
        /// </summary>
        private void TempScanWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                hQMj.gQMs.qQ09 = false;
                DQ3a = System.Threading.Thread.CurrentThread;
                if (!string.IsNullOrEmpty(qQ3K))
                {
                    ScanTemporaryFiles(qQ3K);
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-266048011 ^ -265870785), ex.Message);
            }
        }

        /// <summary>
        /// Follows the system-cleaner completion up to RQ38 = false, with timing, counter and gQ1X,
        /// but then calls OQZ2 and KQFN and passes CQLq to IQ6v.
        /// </summary>
        private void TempScanWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                oQ3m = APCAction.TempScanComplete;
                aQ8w.Stop();
                YQ8s = Convert.ToInt32(aQ8w.Elapsed.TotalSeconds);
                vQ4R.bQQ2(vQ4R.TQQp() + 1);
                gQ1X(true, false);
                NQ4T.HcS(hECL.BECh.EECs(-568599570 ^ -568816722), hECL.BECh.EECs(-1777102957 ^ -655281762 ^ 1323324985));
                RQ38 = false;
                OQZ2();
                KQFN();
                IQ6v(new Action(CQLq));
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(2131299451 ^ 2131385377), ex.Message);
            }
        }

        /// <summary>
        /// Reuses the update-check handler with the same sender and arguments, then deselects the
        /// footer item so it can be chosen again.
        /// </summary>
        private void CheckForUpdateFooter_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                btnCheckforUpdate_Click(sender, e);
                RegisteredFooterPanel.IsSelected = false;
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-437295454 ^ -437504502), ex.Message);
            }
        }

        /// <summary>
        /// Sets qQ8p before DQFa, and then calls CQFs with a fixed string.
        /// </summary>
        private void RegisterFooter_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                qQ8p = hECL.BECh.EECs(~483723239 ^ -483809032);
                DQFa();
                CQFs(hECL.BECh.EECs(-194339393 ^ -194485879));
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(unchecked(-1414265218 - 1938221606) ^ 942558544), ex.Message);
            }
        }

        /// <summary>
        /// Parses cleanerTypes and runs the scanner method for each id from 7 to 10. For example
        /// "7;;9;3" gives the parts 7, 9 and 3 and keeps 7 and 9 in that order.
        /// </summary>
        private void ScanTemporaryFiles(string cleanerTypes)
        {
            try
            {
                oQ3m = APCAction.TempScan;
                List<O8M.a8b.SystemCleanerType> selectedTypes = new List<O8M.a8b.SystemCleanerType>();
                // RemoveEmptyEntries drops blank items. A non-numeric item makes Convert.ToInt32
                // throw, the catch below takes it, and no type is scanned because the loop has not
                // started.
                string[] parts = cleanerTypes.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (int index = 0; index < parts.Length; index++)
                {
                    int typeId = Convert.ToInt32(parts[index]);
                    // Ids outside 7 to 10 are ignored. Duplicates are kept, so "8;8" runs case 8
                    // twice.
                    if (typeId == 7 || typeId == 8 || typeId == 9 || typeId == 10)
                    {
                        selectedTypes.Add((O8M.a8b.SystemCleanerType)typeId);
                    }
                }

                bZC.pZj scanner = new bZC.pZj();
                // The static ihi collection and four gQMs counters are reset before any type runs.
                // hLU is nulled so that it is set only when type 10 is in the list.
                bZC.pZj.ihi.Clear();
                hQMj.gQMs.IQg0 = 0L;
                hQMj.gQMs.zQgT = 0L;
                hQMj.gQMs.gQ0V = 0L;
                hQMj.gQMs.hQ0Q = 0L;
                ghW.nhM.hLU = null;
                foreach (O8M.a8b.SystemCleanerType cleanerType in selectedTypes)
                {
                    // The stop flag is checked only between types, so a stop request takes effect
                    // after the current scanner method returns.
                    if (hQMj.gQMs.qQ09)
                    {
                        break;
                    }
                    switch ((int)cleanerType)
                    {
                        case 7:
                            scanner.LZf();
                            break;
                        case 8:
                            // For types 8 and 9, jQWY chooses between two scanner methods; type 7
                            // always calls LZf.
                            if (hQMj.gQMs.jQWY())
                            {
                                scanner.eZM();
                            }
                            else
                            {
                                scanner.TZW();
                            }
                            break;
                        case 9:
                            if (hQMj.gQMs.jQWY())
                            {
                                scanner.oZb();
                            }
                            else
                            {
                                scanner.EZg();
                            }
                            break;
                        case 10:
                            // Type 10 sets hLU and a cutoff DLb of local midnight seven days
                            // before today before calling yZS.
                            ghW.nhM.hLU = hECL.BECh.EECs(-1690912978 ^ -1690915640);
                            ghW.nhM.DLb = DateTime.Today.AddDays(-7d);
                            scanner.yZS();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-1618007840 ^ -1149081445 ^ 604901703), ex.Message);
            }
        }
    }
}
