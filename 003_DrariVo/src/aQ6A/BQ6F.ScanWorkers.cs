/*
 * Runs the window's scan and clean tabs. Click handlers reset a tab's result control and start the
 * work, either on a plain Thread or on a BackgroundWorker. Each worker copies its bool argument
 * into e.Result. When a worker finishes, its completion handler restores the tab's buttons, shows
 * a count or byte summary, and bumps counters kept in vQ4R. State is shared through static fields
 * on gQMs (counts such as zQgL, QQ0d, pQgU and IQg0, and byte totals) and through instance fields
 * holding the tab controls NQ4o, mQ4X and bQ4P. After a clean, bQhO chains the follow-up scans by
 * calling IQhF, tQhn and StartRCPClean with false.
 */
using hQMj;
using O8M.a8b;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace aQ6A
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class BQ6F : Window
    {
        /// <summary>
        /// Forwards the click to oQGf with a fixed key and both flags true. Like every handler in
        /// this class, it reports any exception through NQ4T.HcS with a fixed text and the message,
        /// and does not rethrow.
        /// </summary>
        private void YQhV(object sender, RoutedEventArgs e)
        {
            try
            {
                oQGf(hECL.BECh.EECs(unchecked(-(-2113799743)) ^ 2113718931), true, true);
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(639307425 ^ 639133861), ex.Message);
            }
        }

        /// <summary>
        /// Returns the shared tQoi control, creating it on first use and refreshing it with wQoD on
        /// every call. Each Click handler is removed before it is added, so repeated calls leave
        /// one subscription per button rather than stacking duplicates that would run the rescan,
        /// clean or stop handler several times. If construction throws, the field is returned as it
        /// stands, which may be null.
        /// </summary>
        public KQo7.tQoi aQhQ()
        {
            try
            {
                if (NQ4o == null)
                    NQ4o = new KQo7.tQoi(this);

                NQ4o.wQoD();

                NQ4o.AIPRescanBtn.Click -= DQhd;
                NQ4o.AIPRescanBtn.Click += DQhd;

                NQ4o.AIPCleanBtn.Click -= jQhH;
                NQ4o.AIPCleanBtn.Click += jQhH;
                NQ4o.AIPStopScanBtn.Click -= CQht;
                NQ4o.AIPStopScanBtn.Click += CQht;
                tQZg();
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(1315733187 << 2 ^ 968006966), ex.Message);
            }

            return NQ4o;
        }

        /// <summary>
        /// Returns the WQXP control. For the NL_ONE_TIME_EMAIL_REGISTER setup type an existing
        /// instance is kept. For any other setup type, xQ4r and yQ4a are replaced with new
        /// instances on each call, so whatever state the old ones held is dropped.
        /// </summary>
        public oQXN.WQXP UQhE()
        {
            try
            {
                if (gQMs.oQW8() == eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                {
                    if (yQ4a == null)
                        yQ4a = new oQXN.WQXP(this);
                }
                else
                {
                    xQ4r = null;
                    yQ4a = null;
                    if (xQ4r == null)
                        xQ4r = new oQXd.IQXE(this);

                    if (yQ4a == null)
                        yQ4a = new oQXN.WQXP(this);
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(unchecked(1984771549 - 891640157) ^ 1092926204), ex.Message);
            }
            return yQ4a;
        }

        /// <summary>
        /// Restarts the scan behind the tQoi control. It increments gQMs.RQgP, calls kQ1P(false,
        /// false), clears the grid, totals and select-all box, disables cleaning, and swaps the
        /// rescan button for the stop button before oQLS starts.
        /// </summary>
        private void DQhd(object sender, RoutedEventArgs e)
        {
            try
            {
                if (NQ4o == null)
                    NQ4o = new KQo7.tQoi(this);
                gQMs.RQgP = gQMs.RQgP + 1;

                kQ1P(false, false);

                NQ4o.txtNoItemfound.Visibility = Visibility.Hidden;
                NQ4o.txtTotalTraces.Text = "";
                NQ4o.txtTotalTracesMarked.Text = "";
                NQ4o.AIPCleanBtn.IsEnabled = false;
                NQ4o.chkSelectAll.IsChecked = false;
                NQ4o.AIPRescanBtn.Visibility = Visibility.Hidden;
                NQ4o.AIPStopScanBtn.Visibility = Visibility.Visible;
                NQ4o.dgIdentyProtectorList.ItemsSource = null;
                TbIdentityProtection.Content = NQ4o;
                // qQ09 is cleared before the thread starts, so oQLS begins with the flag already
                // false.
                gQMs.qQ09 = false;
                // This is a plain Thread with no completion callback, so nothing in this method
                // shows the rescan button again. IsBackground is left false, so the thread keeps
                // the process alive until oQLS returns.
                Thread scanThread = new Thread(oQLS);
                scanThread.Name = hECL.BECh.EECs(421240864 ^ 421054100);
                scanThread.Start();
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(1349317165 ^ 1349489907), ex.Message);
            }
        }

        /// <summary>
        /// When PEw8 returns false, this clears gQMs.yQ0Y and starts the scan through OQhy with its
        /// default flag true. Otherwise it shows the FreeTrialOver nag instead of scanning.
        /// </summary>
        private void jQhH(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!gQMs.IEwF.PEw8())
                {
                    gQMs.yQ0Y = false;
                    OQhy();
                }
                else
                    HQZQ(eTrialNag.FreeTrialOver);
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-492996452 ^ -492953706), ex.Message);
            }
        }

        /// <summary>
        /// Starts the tQoi scan on a BackgroundWorker only when gQMs.QQ0d is positive. With zero or
        /// less, it only increments the counter read by uQQX. The flag chooses the step before the
        /// scan: true calls mQ6q, and false calls gQ1X(false, true). The same flag is then passed
        /// to the worker, so rQhY can make the matching call.
        /// </summary>
        private void OQhy(bool ShallNaggingWork = true)
        {
            try
            {
                // zQgL is reset here so that rQhY's summary counts only this run.
                gQMs.zQgL = 0;
                if (gQMs.QQ0d > 0)
                {
                    if (NQ4o == null)
                        NQ4o = new KQo7.tQoi(this);
                    IQ6v(new System.Action(HQLg));

                    if (ShallNaggingWork)
                        mQ6q();
                    else
                        gQ1X(false, true);

                    var backgroundWorker = new BackgroundWorker();
                    backgroundWorker.WorkerReportsProgress = true;
                    backgroundWorker.DoWork -= iQh9;
                    backgroundWorker.RunWorkerCompleted -= rQhY;
                    backgroundWorker.DoWork += iQh9;
                    backgroundWorker.RunWorkerCompleted += rQhY;
                    // iQh9 does the work on the pool thread. rQhY runs when it ends, on the thread
                    // that started the worker.
                    backgroundWorker.RunWorkerAsync(ShallNaggingWork);
                }
                else
                {
                    vQ4R.lQQP(vQ4R.uQQX() + 1);
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(unchecked(-1414265218 - 1938221606) ^ 942570348), ex.Message);
            }
        }

        private void iQh9(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (NQ4o == null)
                    NQ4o = new KQo7.tQoi(this);

                // This runs on the BackgroundWorker thread. OQhy has already created NQ4o on the
                // UI thread before starting it.
                // The argument is echoed into Result, before CQoS runs, so the completion handler
                // receives the flag even if CQoS throws.
                e.Result = e.Argument;
                // The cast relies on the argument being a bool. OQhy is the only caller shown, and
                // it always passes its bool flag.
                NQ4o.CQoS((bool)e.Argument);
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(unchecked(1733858519 + 1626168627) ^ -934898362), ex.Message);
            }
        }

        /// <summary>
        /// Restores the tab's buttons and refreshes the control when the worker ends. This also
        /// happens after CQoS throws, because iQh9 catches its own exceptions, so e.Error stays
        /// null. The counter read by uQQX is incremented on every completion. The one read by MQQR
        /// is incremented only when something was counted.
        /// </summary>
        private void rQhY(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (NQ4o == null)
                    NQ4o = new KQo7.tQoi(this);

                NQ4o.AIPCleanBtn.IsEnabled = true;
                NQ4o.AIPRescanBtn.Visibility = Visibility.Visible;
                NQ4o.AIPStopScanBtn.Visibility = Visibility.Hidden;
                NQ4o.wQoD();
                // With a positive zQgL, this shows the control, calls bQOL and builds a count
                // message, then replaces the tab content with the WQ1B result.
                if (gQMs.zQgL > 0)
                {
                    TbIdentityProtection.Content = NQ4o;
                    bQOL();
                    string message = string.Format(
                        HQb2.uQbp.LoadString(hECL.BECh.EECs(639307425 ^ 639222771)), Convert.ToString(gQMs.zQgL));
                    // The format is picked by count. For example, zQgL = 3 takes the second
                    // (plural) string and zQgL = 1 takes the third.
                    if (gQMs.zQgL > 1)
                        message = string.Format(
                            HQb2.uQbp.LoadString(hECL.BECh.EECs(-194339393 ^ -194490131)), Convert.ToString(gQMs.zQgL));
                    else
                        message = string.Format(
                            HQb2.uQbp.LoadString(hECL.BECh.EECs(1989783208 ^ 1989895090)), Convert.ToString(gQMs.zQgL));

                    TbIdentityProtection.Content = WQ1B(hECL.BECh.EECs(881368910 << 2 ^ -769611276),
                        hECL.BECh.EECs(unchecked(-207905666 + 494406522) ^ 286522402));
                    vQ4R.VQQv((vQ4R.MQQR() + 1));
                }
                vQ4R.lQQP(vQ4R.uQQX() + 1);
                IQ6v(new System.Action(KQL0));
                // e.Result carries the flag that iQh9 copied. False means OQhy skipped mQ6q and
                // called gQ1X(false, true), so the paired gQ1X(true, true) is made here. If iQh9
                // failed before copying the flag, e.Result is null, the cast throws, and the catch
                // below reports it.
                if (!(bool)e.Result)
                {
                    gQ1X(true, true);
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(204081473 ^ -139022988 ^ -73415859), ex.Message);
            }
        }

        /// <summary>
        /// Handles AIPStopScanBtn clicks, which aQhQ wires up, by calling WQ1M.
        /// </summary>
        private void CQht(object sender, RoutedEventArgs e)
        {
            try
            {
                WQ1M();
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-1852618802 << 4 ^ 423041884), ex.Message);
            }
        }

        /// <summary>
        /// Shows the FreeTrialOver nag only when all four counters (uQQe, TQQs, VQQI, pQQK) have
        /// reached gQMs.XQg3. If any one is below, NQ6w(true) runs instead. For example, with XQg3
        /// = 3 and counters 3, 3, 2, 3, NQ6w is called.
        /// </summary>
        private void PQhl(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vQ4R.uQQe() >= gQMs.XQg3 && vQ4R.TQQs() >= gQMs.XQg3 && vQ4R.VQQI() >= gQMs.XQg3 && vQ4R.pQQK() >= gQMs.XQg3)
                {
                    HQZQ(eTrialNag.FreeTrialOver);
                }
                else
                {
                    NQ6w(true);
                }

            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(881368910 << 2 ^ -769582380), ex.Message);
            }
        }

        /// <summary>
        /// Always shows the FreeTrialOver nag, with no counter check.
        /// </summary>
        private void MQh5(object sender, RoutedEventArgs e)
        {
            try
            {
                HQZQ(eTrialNag.FreeTrialOver);
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(722169064 ^ 721947396), ex.Message);
            }
        }

        /// <summary>
        /// Runs DQLT through IQ6v. IQ6v is the same helper this file uses for the other per-tab
        /// actions, such as HQLg, KQL0, qQLx and eQLz.
        /// </summary>
        private void PQhc()
        {
            try
            {
                IQ6v(new System.Action(DQLT));
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(~979156240 ^ -979358979), ex.Message);
            }
        }

        /// <summary>
        /// When PEw8 is false and FQB5.PQBl.dQBu is set, YQAR(true) runs only if VAG differs from
        /// the fixed string and IsServerInformedForFreeCleaning is not 1. Every other path with
        /// PEw8 false goes to the confirmation in iQh6. When PEw8 is true, the FreeTrialOver nag is
        /// shown.
        /// </summary>
        private void fQhB(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!gQMs.IEwF.PEw8())
                {
                    if (FQB5.PQBl.dQBu)
                    {
                        if (IOR.FOu.VAG() != hECL.BECh.EECs(unchecked(-1715264717 + -263343556) ^ -1978622169) && gQMs.uQgs.IsServerInformedForFreeCleaning != 1)
                        {
                            YQAR(true);
                        }
                        else
                        {
                            iQh6();
                        }
                    }
                    else
                        iQh6();
                }
                else
                    HQZQ(eTrialNag.FreeTrialOver);
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-178894402 >> 5 ^ -5645817), ex.Message);
            }
        }

        /// <summary>
        /// Asks a yes/no question, and acts only on Yes. It then prepares the window (aQ6C and
        /// gQ1X(false, true)) and runs qQFp on a BackgroundWorker. That worker's completion
        /// handler, bQhO, starts the follow-up scans.
        /// </summary>
        private void iQh6()
        {
            try
            {
                var Result = LQqO.iQq1.VQqX(this,
                    HQb2.uQbp.LoadString(hECL.BECh.EECs(881368910 << 2 ^ -769608952)), FQB5.PQBl.xQBw, MessageBoxButton.YesNo, LQqO.iQq1.MessageBoxImage.Question, false);

                if (Result == MessageBoxResult.Yes)
                {
                    aQ6C();
                    gQ1X(false, true);
                    // The stop button stays hidden while qQFp runs, and bQhO makes it visible
                    // again.
                    RQ41.btnStopScan.Visibility = Visibility.Hidden;

                    var backgroundWorker = new BackgroundWorker();
                    backgroundWorker.DoWork += new DoWorkEventHandler(rQh1);
                    backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bQhO);
                    backgroundWorker.RunWorkerAsync(1000);

                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-746689843 ^ -746782023), ex.Message);
            }
        }

        /// <summary>
        /// This is the worker body for iQh6. Exceptions from qQFp are reported here, so bQhO still
        /// runs and still chains the scans.
        /// </summary>
        private void rQh1(object sender, DoWorkEventArgs e)
        {
            try
            {
                qQFp();
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-303919300 >> 1 ^ -151900416), ex.Message);
            }
        }

        /// <summary>
        /// Runs after qQFp finishes. It calls DQLT through PQhc, restores the stop button, clears
        /// yQ0Y and sets the uQQX counter to 0. It then starts the junk, temp and RCP work with
        /// flags false, which skips their confirmation dialogs. IQG0 runs last, whatever branch was
        /// taken.
        /// </summary>
        private void bQhO(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                PQhc();
                RQ41.btnStopScan.Visibility = Visibility.Visible;
                gQMs.yQ0Y = false;
                vQ4R.lQQP(0);
                mQ6q();
                IQhF(false);
                tQhn(false);
                StartRCPClean(false, true);
                TQGS(true);
                // Both lEwA and a false PEw8 start the tQoi scan directly. Otherwise the setup
                // type decides: FullTrial starts it, NL_ONE_TIME_EMAIL_REGISTER only calls
                // xQZy(false), and any other type does neither.
                if (gQMs.IEwF.lEwA() && !gQMs.IEwF.PEw8())
                {
                    xQZy(false);
                    OQhy(false);
                }
                else
                {
                    eSetupType GetSetUpType = gQMs.oQW8();
                    if(GetSetUpType == eSetupType.FullTrial)
                    {
                        xQZy(false);
                        OQhy(false);
                    }
                    else if(GetSetUpType == eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                    {
                        xQZy(false);
                    }
                }

                IQG0();
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(419175247 >> 2 ^ 104623617), ex.Message);
            }
        }

        /// <summary>
        /// Starts the junk scan only while the counter read by VQQI is below gQMs.XQg3. With the
        /// flag true, it first calls mQ6q and asks yes/no, returning on No before the control is
        /// touched. With false, no question is asked. The PQoY control is then created if needed,
        /// cleared and placed in TbJunkCleaner. wQhA then scans on a BackgroundWorker, and tQhp
        /// completes the run.
        /// </summary>
        private void IQhF(bool ShallNaggingWork = true)
        {
            try
            {
                // IQgF is zeroed even when the counter limit stops the scan from starting.
                gQMs.IQgF = 0L;
                if (vQ4R.VQQI() < gQMs.XQg3)
                {
                    if(ShallNaggingWork)
                    { 
                        mQ6q();
                    var Result = LQqO.iQq1.EQq2(this,
                        HQb2.uQbp.LoadString(hECL.BECh.EECs(-1777102957 ^ -655281762 ^ 1323423507)), FQB5.PQBl.xQBw, MessageBoxButton.YesNo);

                    if (Result == MessageBoxResult.No)
                        return;

                    if(mQ4X!=null)
                    {
                        mQ4X.JunkRescanBtn.Visibility = Visibility.Hidden;
                        mQ4X.JunkStopScanBtn.Visibility = Visibility.Visible;
                        mQ4X.JunkStopScanText.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-143771532 + -1136448815) ^ -1280177655));
                    }
                    }
                    // This point is reached for both flag values. On the first run with the flag
                    // true, mQ4X may still be null there, so the rescan/stop button swap above is
                    // skipped and only happens on later runs.
                    if(this.mQ4X== null)
                          mQ4X = new LQot.PQoY();

                    mQ4X.JunkCleanBtn.IsEnabled = false;
                    mQ4X.txtJunkEntries.Text = "";
                    mQ4X.tbJunkTotalSize.Text = "";
                    mQ4X.tbRecoverspace.Text = "";
                    mQ4X.JunkResultListView.ItemsSource = null;
                    TbJunkCleaner.Content = mQ4X;
                    mQ4X.EQoB();
                    IQ6v(new System.Action(qQLx));
                    var backgroundWorker = new BackgroundWorker();
                    backgroundWorker.WorkerReportsProgress = true;
                    backgroundWorker.DoWork += new DoWorkEventHandler(wQhA);
                    backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(tQhp);
                    backgroundWorker.RunWorkerAsync(ShallNaggingWork);
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-905931215 << 5 ^ 1074900824), ex.Message);
            }
        }

        /// <summary>
        /// This is the worker body for the junk scan. It sets the value stored through mQVr to 0
        /// and copies pQgU and YQgf into IQgF and RQgA before PQh2 runs. tQhp subtracts from that
        /// copy when yQ0Y is set.
        /// </summary>
        private void wQhA(object sender, DoWorkEventArgs e)
        {
            try
            {
                vQ4R.mQVr(0L);
                gQMs.IQgF = gQMs.pQgU;
                gQMs.RQgA = gQMs.YQgf;
                // The flag is copied into e.Result before PQh2, so tQhp gets it even if PQh2
                // throws.
                e.Result = e.Argument;
                PQh2((bool)e.Argument);
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(unchecked(391004589 + -812945615) ^ -421865142), ex.Message);
            }
        }

        /// <summary>
        /// Records a registration-nag Show action through kQG9, stores a fixed string in qQ8p,
        /// passes it with zQ8n to tQ1C, then calls YQAR(false).
        /// </summary>
        private void hQhG(object sender, RoutedEventArgs e)
        {
            try
            {
                kQG9(Nags.NagRegistration.ToString(), AppActions.Show.ToString(), true, true, "", "", "", "", "");
                qQ8p = hECL.BECh.EECs(881368910 << 2 ^ -769577512);
                tQ1C(qQ8p, zQ8n);
                YQAR(false);
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-568599570 ^ -568806868), ex.Message);
            }
        }
        /// <summary>
        /// A selection change only reports two fixed strings through NQ4T.HcS. No selection data is
        /// read.
        /// </summary>
        private void FQhZ(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                NQ4T.HcS(hECL.BECh.EECs(2076698684 ^ 2076475856), hECL.BECh.EECs(-2101895058 ^ -2102080932));
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-746689843 ^ -746782589), ex.Message);
            }
        }
        /// <summary>
        /// A mouse click here shows the UnlockProVersion nag.
        /// </summary>
        private void UQhh(object sender, MouseButtonEventArgs e)
        {
            try
            {
                HQZQ(eTrialNag.UnlockProVersion);
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-1240878308 ^ -1240802930), ex.Message);
            }
        }
        /// <summary>
        /// wQhL and gQh4 both forward to AQFD with null sender and arguments, so AQFD must work
        /// without them.
        /// </summary>
        private void wQhL(object sender, MouseButtonEventArgs e)
        {
            AQFD(null, null);
        }

        private void gQh4(object sender, MouseButtonEventArgs e)
        {
            AQFD(null, null);
        }

        /// <summary>
        /// HQh8 and RQh3 both forward to nQFm with null sender and arguments.
        /// </summary>
        private void HQh8(object sender, MouseButtonEventArgs e)
        {
            nQFm(null, null);
        }

        private void RQh3(object sender, MouseButtonEventArgs e)
        {
            nQFm(null, null);
        }

        /// <summary>
        /// Completes the junk scan. It calls bQFd and oQFP, derives the byte figure, shows the WQ1B
        /// summary in TbJunkCleaner, and increments the uQQX and VQQI counters. It then restores
        /// the junk tab's buttons.
        /// </summary>
        private void tQhp(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (mQ4X == null)
                mQ4X = new LQot.PQoY();

                bQFd();
                oQFP();
                // When yQ0Y is set, the totals become the absolute difference from the current
                // pQgU and YQgf. For example, IQgF = 120 and pQgU = 20 gives 100.
                if (gQMs.yQ0Y)
                {
                    gQMs.IQgF = Math.Abs(gQMs.IQgF - gQMs.pQgU);
                    gQMs.RQgA = Math.Abs(gQMs.RQgA - gQMs.YQgf);
                }

                var bytes = (long)gQMs.RQgA;
                // kQca is applied only when sQgg is set and either lEwA is false or PEw8 is true.
                // Otherwise the raw RQgA value is shown, formatted by ELZ.
                if (gQMs.sQgg)
                {
                    if (!gQMs.IEwF.lEwA() || gQMs.IEwF.PEw8())
                        bytes = hQcn.QQc2.kQca(bytes);
                }

                vQ4R.mQVr(gQMs.IQgF);

                TbJunkCleaner.Tag = null;
                TbJunkCleaner.Content = WQ1B(hECL.BECh.EECs(419175247 >> 2 ^ 104714765), ghW.nhM.ELZ(bytes));
                vQ4R.lQQP(vQ4R.uQQX() + 1);
                IQ6v(new System.Action(eQLz));
                // This is the same pairing as in rQhY: a false flag means gQ1X(false, true) was
                // called in PQh2, so gQ1X(true, true) follows here.
                if (!(bool)e.Result)
                {
                    gQ1X(true, true);
                }
                // This counter rises once per completed junk scan. IQhF stops starting scans once
                // it reaches XQg3.
                vQ4R.AQQk(vQ4R.VQQI() + 1);
                if(mQ4X!=null)
                { 
                mQ4X.JunkRescanBtn.Visibility = Visibility.Visible;
                mQ4X.JunkStopScanBtn.Visibility = Visibility.Hidden;
                mQ4X.JunkStopScanText.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-581889995 ^ -581711215));
                    // The clean button is enabled only when dQ37 holds results. It stays disabled
                    // on an empty result.
                    if (dQ37.Count > 0)
                    {
                        mQ4X.JunkCleanBtn.IsEnabled = true;
                    }
                    else
                    {
                        mQ4X.JunkCleanBtn.IsEnabled = false;
                    }
                }
                IQG0();
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(400957237 >> 3 ^ 50309432), ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the junk result lists, but only when gQMs.pQgU is positive. It clears mQ3C,
        /// TQ3q and the shared counter JQgy, runs PQFl, PQFc and dQFy, and has mBP.DBJ fill the two
        /// lists. With the flag false, gQ1X(false, true) is called here on the worker thread.
        /// </summary>
        private void PQh2(bool ShallNaggingWork)
        {
            try
            {
                if (gQMs.pQgU > 0)
                {
                    if (!ShallNaggingWork)
                        gQ1X(false, true);
                    mQ3C.Clear();
                    TQ3q.Clear();
                    gQMs.JQgy = 0;
                    HQ3I = false;
                    PQFl();
                    PQFc();
                    // The inner catch reports a failure in the filling step on its own. If that
                    // step throws, pQgU and dQ37 are left unreset.
                    try
                    {
                        bZC.pZj.Hhr.Clear();
                        bZC.pZj.fhK.Clear();
                        dQFy();
                        uBN.mBP sObj = new uBN.mBP();
                        // When lQgS is set, the lists are emptied again right before DBJ, so DBJ
                        // starts from empty lists even if the calls above added entries.
                        if (gQMs.lQgS)
                        {
                            mQ3C.Clear();
                            TQ3q.Clear();
                        }
                        sObj.DBJ(mQ3C, TQ3q);
                        sObj = null;
                        gQMs.pQgU = 0;
                        dQ37.Clear();
                    }
                    catch (Exception ex)
                    {
                        NQ4T.HcS(hECL.BECh.EECs(1902352182 ^ -833897428 ^ -1087684546), ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(1035437447 ^ 1035267801), ex.Message);
            }
        }

        /// <summary>
        /// Mirrors IQhF for the temp-files tab. It is gated by the TQQs counter against XQg3, uses
        /// the FQNT control in bQ4P, and runs OQhX on a worker with vQhP as the completion handler.
        /// bQgZ is zeroed even when no scan starts.
        /// </summary>
        private void tQhn(bool ShallNaggingWork = true)
        {
            try
            {
                gQMs.bQgZ = 0;
                if (vQ4R.TQQs() < gQMs.XQg3)
                {
                    if(ShallNaggingWork)
                    {
                        mQ6q();
                    var result = LQqO.iQq1.VQqX(this,
                        HQb2.uQbp.LoadString(hECL.BECh.EECs(-1422680504 ^ -1422831496)), FQB5.PQBl.xQBw, MessageBoxButton.YesNo, LQqO.iQq1.MessageBoxImage.Question, false);

                    if (result == MessageBoxResult.No)
                        return;

                    if(bQ4P!=null)
                    {
                        bQ4P.TempRescanBtn.Visibility = Visibility.Hidden;
                        bQ4P.TempStopScanBtn.Visibility = Visibility.Visible;
                        bQ4P.TempStopScanText.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(2142345303 ^ 2142433563));
                    }
                    }
                    // On the first run with the flag true, bQ4P may still be null at the button
                    // swap above, so that swap only takes effect on later runs.
                    if(this.bQ4P== null)
                         bQ4P = new aQNx.FQNT();

                    bQ4P.TempCleanBtn.IsEnabled = false;
                    bQ4P.txtTempEntries.Text = "";
                    bQ4P.tbTempTotalSize.Text = "";
                    bQ4P.tbRecoverspaceTemp.Text = "";
                    bQ4P.TempResultListView.ItemsSource = null;
                    TbTempFiles.Content = bQ4P;
                    IQ6v(new System.Action(MQ4V));
                    var backgroundWorker = new BackgroundWorker();

                    backgroundWorker.WorkerReportsProgress = true;
                    backgroundWorker.DoWork += new DoWorkEventHandler(OQhX);
                    backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(vQhP);
                    backgroundWorker.RunWorkerAsync(ShallNaggingWork);
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(2144439853 ^ 2144527781), ex.Message);
            }
        }

        /// <summary>
        /// This is the worker body for the temp scan. It copies IQg0 and zQgT into bQgZ and TQgh
        /// for vQhP, and calls gQ1X(false, true) on this thread whenever the flag is false.
        /// </summary>
        private void OQhX(object sender, DoWorkEventArgs e)
        {
            try
            {
                gQMs.bQgZ = gQMs.IQg0;
                gQMs.TQgh = gQMs.zQgT;
                if (!(bool)e.Argument)
                    gQ1X(false, true);
                // The flag is copied into e.Result before tQhN, so vQhP still receives it if tQhN
                // throws.
                e.Result = e.Argument;
                tQhN();
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(unchecked(1297646057 + -259955095) ^ 1037730814), ex.Message);
            }
        }

        /// <summary>
        /// Completes the temp scan in the same way tQhp completes the junk scan. It calls iQFH and
        /// KQFN, takes the yQ0Y-based differences, and applies kQca under the same condition. It
        /// shows the WQ1B summary in TbTempFiles and increments the uQQX counter and the TQQs
        /// counter (through xQQj).
        /// </summary>
        private void vQhP(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (bQ4P == null)
                    bQ4P = new aQNx.FQNT();
                iQFH();
                KQFN();
                if (gQMs.yQ0Y)
                {
                    gQMs.bQgZ = Math.Abs(gQMs.bQgZ - gQMs.IQg0);
                    gQMs.TQgh = Math.Abs(gQMs.TQgh - gQMs.zQgT);
                }

                var bytes = (long)gQMs.TQgh;
                if (gQMs.sQgg)
                {
                    if (!gQMs.IEwF.lEwA() || gQMs.IEwF.PEw8())
                        bytes = hQcn.QQc2.kQca(bytes);
                }

                TbTempFiles.Tag = null;
                TbTempFiles.Content = WQ1B(hECL.BECh.EECs(unchecked(-(-390290024)) ^ 390277464), ghW.nhM.ELZ((long)bytes));
                vQ4R.lQQP(vQ4R.uQQX() + 1);
                IQ6v(new System.Action(LQ4Q));
                if (!(bool)e.Result)
                {
                    gQ1X(true, true);
                }
                vQ4R.xQQj(vQ4R.TQQs() + 1);
                if(bQ4P!=null)
                { 
                bQ4P.TempRescanBtn.Visibility = Visibility.Visible;
                bQ4P.TempStopScanBtn.Visibility = Visibility.Hidden;
                bQ4P.TempStopScanText.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(2076698684 ^ 2076521112));
                    // TempCleanBtn is enabled only when bQ3w holds results.
                    if (bQ3w.Count > 0)
                    {
                        bQ4P.TempCleanBtn.IsEnabled = true;
                    }
                    else
                    {
                        bQ4P.TempCleanBtn.IsEnabled = false;
                    }
                }
                IQG0();
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(1801132821 ^ 1800958159), ex.Message);
            }
        }

        /// <summary>
        /// Unlike PQh2, this has no positive-count guard, so the temp list is rebuilt on every run.
        /// It clears rQ3J and JQgy, runs YQF5, and clears ihi. KBu then fills rQ3J, and afterwards
        /// IQg0 is zeroed and bQ3w cleared.
        /// </summary>
        private void tQhN()
        {
            try
            {

                rQ3J.Clear();
                gQMs.JQgy = 0;
                HQ3I = false;
                YQF5();
                try
                {
                    bZC.pZj.ihi.Clear();
                    uBN.mBP sObj = new uBN.mBP();
                    if (gQMs.lQgS)
                    {
                        rQ3J.Clear();
                    }
                    sObj.KBu(rQ3J);
                    sObj = null;
                    gQMs.IQg0 = 0;
                    bQ3w.Clear();
                }
                catch (Exception ex)
                {
                    // A failure while filling the list is reported here, leaving IQg0 and bQ3w
                    // unreset.
                    NQ4T.HcS(hECL.BECh.EECs(2109939871 ^ 2109754559), ex.Message);
                }

            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-542684431 ^ -138117785 ^ 677403584), ex.Message);
            }
        }

        /// <summary>
        /// Builds a three-item context menu for the RCP result list. When the flag is true, the
        /// first and third items are disabled and get no Click handler. The second item always
        /// copies the key through IQhr. Items are added to the menu only in the final loop, so an
        /// exception before that returns an empty menu.
        /// </summary>
        private ContextMenu bQho(bool IsReplacementScanInProgress=false)
        {

            ContextMenu cMenu = new ContextMenu();
            try
            {
                List<MenuItem> listOfMenus = new List<MenuItem>();
                var found = new MenuItem();
                found.Header = HQb2.uQbp.LoadString(hECL.BECh.EECs(703877632 ^ 704069244));
                found.Name = hECL.BECh.EECs(-1916858157 ^ 1550256586 ^ -774146623);
                if(IsReplacementScanInProgress)
                {
                    found.IsEnabled = false;
                }
                else
                found.Click += new RoutedEventHandler(qQha);

                var copyKeyname = new MenuItem();
                copyKeyname.Header = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1441914217 << 5 ^ 1103576586));
                copyKeyname.Name = hECL.BECh.EECs(-492996452 ^ -492956220);
                copyKeyname.Click += new RoutedEventHandler(IQhr);

                var copyvaluename = new MenuItem();
                copyvaluename.Header = HQb2.uQbp.LoadString(hECL.BECh.EECs(-194339393 ^ -194383675));
                copyvaluename.Name = hECL.BECh.EECs(unchecked(1527180256 - 1480616643) ^ 46525689);
                if (IsReplacementScanInProgress)
                {
                    copyvaluename.IsEnabled = false;
                }
                else
                copyvaluename.Click += new RoutedEventHandler(rQhK);


                listOfMenus.Add(found);

                listOfMenus.Add(copyKeyname);

                listOfMenus.Add(copyvaluename);
                foreach (MenuItem menu in listOfMenus)
                {
                    cMenu.Items.Add(menu);
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(419175247 >> 2 ^ 104622295), ex.Message);
            }
            return cMenu;
        }

        /// <summary>
        /// Reads the key, the value name and the number from rE2E for the first selected cell's
        /// row, cast to jEpb. It passes them to aQpX as StringBuilders. Nothing happens when no
        /// cell is selected or the key is null or empty.
        /// </summary>
        private void qQha(object sender, RoutedEventArgs e)
        {
            try
            {
                if (xQ42.RCPResultListView.SelectedCells.Count > 0)
                {
                    string key = string.Empty;
                    key = ((jEpb)xQ42.RCPResultListView.SelectedCells[0].Item).ItemKey;

                    string valueName = string.Empty;
                    valueName = ((jEpb)xQ42.RCPResultListView.SelectedCells[0].Item).ItemValueName;
                    var ueI = 0;
                    ueI = ((jEpb)xQ42.RCPResultListView.SelectedCells[0].Item).rE2E();
                    if (!string.IsNullOrEmpty(key))
                        QQpZ.DQpG.aQpX(new StringBuilder(key), new StringBuilder(valueName), ueI);
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(881368910 << 2 ^ -769584378), ex.Message);
            }
        }


        /// <summary>
        /// Copies the key of the first selected row into AQpy and onto the clipboard. With no
        /// selection, AQpy keeps its earlier value and that key is copied again. A null AQpy makes
        /// Clipboard.SetText throw ArgumentNullException, which the catch reports.
        /// </summary>
        private void IQhr(object sender, RoutedEventArgs e)
        {

            try
            {
                if (xQ42.RCPResultListView.SelectedCells.Count > 0)
                    AQpy = ((jEpb)xQ42.RCPResultListView.SelectedCells[0].Item).ItemKey;
                Clipboard.SetText(AQpy);
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-1409255214 ^ -1409083768), ex.Message);
            }
        }


        /// <summary>
        /// Sets GQ4x before calling aQhw, so aQhw runs with the flag already true.
        /// </summary>
        private void rQhK(object sender, RoutedEventArgs e)
        {
            try
            {
                GQ4x = true;
                aQhw();
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(2147257168 ^ 2147476780), ex.Message);
            }
        }
    }
}
