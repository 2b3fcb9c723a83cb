/*
 * Partial window code that turns scan totals into tile labels, resets shared counters before a new
 * scan, asks for confirmation before cleaning, and runs a background worker. State is mostly
 * shared through the static hQMj.gQMs object and QQc2.eQck, so the methods read and write the same
 * fields. yQ6s and aQ6C zero these fields when NQ6w starts a scan, kQ6k sums them into xQgH and
 * xQgl and mirrors each one into a tile's Tag, and OQ6J acts only when xQgH is positive. yQ6U has
 * the BackgroundWorker DoWork signature and gQ6b the matching completion signature; gQ6b casts the
 * result that yQ6U copies from its argument to bool. Each method catches its own exceptions and
 * hands the message to NQ4T.HcS or PQ3Z.APH, except IQ6v, which drops them silently.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Markup;
using FQB5;
using ghW;
using hECL;
using hQcn;
using HQb2;
using IOR;
using jIe;
using KQo7;
using LQqO;
using M5b;
using Microsoft.Win32;
using O8M;
using qmW;
using VQeF;
using W2C;
using yJE;
using DialogResult = System.Windows.Forms.DialogResult;

namespace aQ6A
{
    public partial class BQ6F : Window, IComponentConnector, IStyleConnector
    {
        // Methods
        #region Methods

        private void kQ6k()
        {
            try
            {
                bQFd();
                iQFH();
                lQF8();
                // The lEwA() && !PEw8() test recurs throughout the file and splits behaviour into
                // two modes. When it holds here, xQOx runs if tQMq() is positive, and then the
                // NQ4o refresh and the identity tile update follow.
                if ((hQMj.gQMs.IEwF.lEwA() && !hQMj.gQMs.IEwF.PEw8()))
                {
                    if (hQMj.gQMs.tQMq() > 0)
                    {
                        this.xQOx();
                    }
                    // NQ4o is created on first use and then reused, so later calls to wQoD go to
                    // the same instance for this window.
                    if ((object)this.NQ4o == null)
                    {
                        this.NQ4o = new tQoi((Window) this);
                    }
                    this.NQ4o.wQoD();
                    // A zero count stores null in Tag instead of 0, and every tile assignment in
                    // this file follows that rule.
                    if (hQMj.gQMs.QQ0d == 0)
                    {
                        this.TbIdentityProtection.Tag = null;
                    }
                    else
                    {
                        this.TbIdentityProtection.Tag = hQMj.gQMs.QQ0d;
                    }
                }

                // This FullTrial block repeats the one above, so when both conditions hold, xQOx
                // and wQoD each run twice.
                a8b.eSetupType setupType = hQMj.gQMs.oQW8();
                if (setupType == a8b.eSetupType.FullTrial)
                {
                    if (hQMj.gQMs.tQMq() > 0)
                    {
                        this.xQOx();
                    }
                    if ((object)this.NQ4o == null)
                    {
                        this.NQ4o = new tQoi((Window) this);
                    }
                    this.NQ4o.wQoD();
                    if (hQMj.gQMs.QQ0d == 0)
                    {
                        this.TbIdentityProtection.Tag = null;
                    }
                    else
                    {
                        this.TbIdentityProtection.Tag = hQMj.gQMs.QQ0d;
                    }
                }

                // The one-time email register setup gets only the xQOx call, with no NQ4o refresh
                // and no identity tile update.
                if (setupType == a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                {
                    if (hQMj.gQMs.tQMq() > 0)
                    {
                        this.xQOx();
                    }
                }

                FOu.aZp.SWZ();
                // xQgH is zeroed before it is rebuilt, so repeated calls do not add to an old
                // total.
                hQMj.gQMs.xQgH = 0L;
                if (hQMj.gQMs.IEwF.lEwA() && !hQMj.gQMs.IEwF.PEw8())
                {
                    // The counters included in xQgH depend on the mode. The first branch includes
                    // QQ0d, the email-register branch leaves out QQ0d, and the last branch leaves
                    // out both QQ0d and gQgu. This test reads FOu.tG4 rather than oQW8(). Example:
                    // with gQgu 3, pQgU 2, IQg0 1, XQ0E 4, eQck 10 and QQ0d 5, the branches give
                    // 25, 20 and 17.
                    hQMj.gQMs.xQgH = hQMj.gQMs.gQgu +
                                     (hQMj.gQMs.pQgU +
                                      (hQMj.gQMs.IQg0 + (hQMj.gQMs.XQ0E + (QQc2.eQck + hQMj.gQMs.QQ0d))));
                }
                else if (FOu.tG4 == GmM.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                {
                    hQMj.gQMs.xQgH = hQMj.gQMs.gQgu +
                                     (hQMj.gQMs.pQgU + (hQMj.gQMs.IQg0 + (hQMj.gQMs.XQ0E + QQc2.eQck)));
                }
                else
                {
                    hQMj.gQMs.xQgH =
                        hQMj.gQMs.pQgU + (hQMj.gQMs.IQg0 + (hQMj.gQMs.XQ0E + QQc2.eQck));
                }

                // This sum is recomputed once TQgI is reread from the registry further down.
                hQMj.gQMs.xQgl = hQMj.gQMs.YQgf + hQMj.gQMs.zQgT + hQMj.gQMs.TQgI;
                // YQgf, zQgT and TQgI are formatted through nhM.ELZ and converted to strings,
                // whereas the later tiles store the raw number.
                if (hQMj.gQMs.YQgf == 0L)
                {
                    this.TbJunkCleaner.Tag = null;
                }
                else
                {
                    this.TbJunkCleaner.Tag = Convert.ToString(nhM.ELZ(hQMj.gQMs.YQgf));
                }

                if (hQMj.gQMs.zQgT == 0L)
                {
                    this.TbTempFiles.Tag = null;
                }
                else
                {
                    this.TbTempFiles.Tag = Convert.ToString(nhM.ELZ(hQMj.gQMs.zQgT));
                }

                // If the returned value is not numeric text, Convert.ToInt64 throws, and the catch
                // block skips every later tile update, including NQZT and PQOh.
                string recycleBinSize = Convert.ToString(PQBl.bQB6(BECh.EECs(976093984 ^ 976015134),
                    BECh.EECs(2142345303 ^ 2142364217)));
                hQMj.gQMs.TQgI = Convert.ToInt64(recycleBinSize);
                hQMj.gQMs.xQgl = hQMj.gQMs.YQgf + hQMj.gQMs.zQgT + hQMj.gQMs.TQgI;
                // XQ0E is refreshed here, and xQgH is adjusted by the change from its previous
                // value.
                long previousXQ0E = hQMj.gQMs.XQ0E;
                // All three branches above include XQ0E, so adding the difference keeps xQgH
                // matching whichever branch ran. Example: xQgH 20 with XQ0E 4 and a new value of 6
                // gives 22.
                hQMj.gQMs.XQ0E = Convert.ToInt32(PQBl.bQB6(BECh.EECs(390290024 ^ 390174256), 0));
                hQMj.gQMs.xQgH += hQMj.gQMs.XQ0E - previousXQ0E;
                if (hQMj.gQMs.TQgI == 0L)
                {
                    this.TbRecycleBin.Tag = null;
                }
                else
                {
                    this.TbRecycleBin.Tag = Convert.ToString(nhM.ELZ(hQMj.gQMs.TQgI));
                }

                if (QQc2.eQck == 0L)
                {
                    this.TbInvalidRegistry.Tag = null;
                }
                else
                {
                    this.TbInvalidRegistry.Tag = QQc2.eQck;
                }

                if (hQMj.gQMs.UQgt == 0L)
                {
                    this.TbUninstall.Tag = null;
                }
                else
                {
                    this.TbUninstall.Tag = hQMj.gQMs.UQgt;
                }

                if (hQMj.gQMs.KQgD == 0)
                {
                    this.TbOldDownloadedFiles.Tag = null;
                }
                else
                {
                    this.TbOldDownloadedFiles.Tag = hQMj.gQMs.KQgD;
                }

                if (hQMj.gQMs.OQg9 == 0L)
                {
                    this.TbStartup.Tag = null;
                }
                else
                {
                    this.TbStartup.Tag = hQMj.gQMs.OQg9;
                }

                // NQZT and PQOh run only if every step above succeeded, because any exception
                // jumps straight to the catch block.
                this.NQZT();
                this.PQOh();
            }
            catch (Exception exception)
            {
                // Only the message is logged. Tiles updated before the failure keep their new
                // Tags.
                this.NQ4T.HcS(BECh.EECs(unchecked(1922003088 + -769976085) ^ 1151878415),
                    exception.Message);
            }
        }

        public void NQ6w(bool showStatus = true)
        {
            // When every one of the four vQ4R counters has reached XQg3, the FreeTrialOver nag is
            // shown and nothing is reset. Otherwise flags, stored values and counters are reset
            // and the scan steps start.
            try
            {
                if (((this.vQ4R.uQQe() >= hQMj.gQMs.XQg3) && (this.vQ4R.TQQs() >= hQMj.gQMs.XQg3)) &&
                    ((this.vQ4R.VQQI() >= hQMj.gQMs.XQg3) && (this.vQ4R.pQQK() >= hQMj.gQMs.XQg3)))
                {
                    this.HQZQ(eTrialNag.FreeTrialOver);
                }
                else
                {
                    iQ33 = false;
                    if (showStatus)
                    {
                        // showStatus controls only this oQGf call, and the rest of the reset runs
                        // either way.
                        this.oQGf(BECh.EECs(-2101895058 ^ -2102039358), false, false);
                    }

                    if (null != IQ35)
                    {
                        IQ35.Stop = false;
                    }

                    FOu.CZ7 = false;
                    FOu.EZe = false;
                    // Two values are written through PQBl.LQBc with RegistryValueKind.String. The
                    // first value is passed as the int 0 even though the kind is String.
                    PQBl.LQBc(BECh.EECs(-1916858157 ^ 1550256586 ^ -774188863), 0, RegistryValueKind.String);
                    PQBl.LQBc(BECh.EECs(1948553402 ^ 1948670274), BECh.EECs(2113799743 ^ 2113829969),
                        RegistryValueKind.String);
                    this.vQ4R.bQQ2(0);
                    this.vQ4R.lQQP(0);
                    this.PQ6I();
                    if (null != this.BQ8x)
                    {
                        this.BQ8x.Text = uQbp.LoadString(BECh.EECs(2144439853 ^ 2144551649));
                    }

                    // yQ6s zeroes the found counters and redraws the detail tiles, and aQ6C then
                    // zeroes the cleaning counters. Both finish before any scan step below starts.
                    this.yQ6s();
                    this.aQ4W = string.Empty;
                    nQ3D = SCAction.Scan;
                    XQ4S = true;
                    this.lQ4D = ScanTypeArea.SC;
                    this.aQ6C();
                    // PGp is true only when bZZ contains both looked-up strings.
                    if (FOu.bZZ.Contains(BECh.EECs(2110572520 ^ 2110526742)) &&
                        FOu.bZZ.Contains(BECh.EECs(1372389571 ^ 1372564039)))
                    {
                        FOu.PGp = true;
                    }
                    else
                    {
                        FOu.PGp = false;
                    }

                    this.gQ1X(false, false);
                    RQ8P = a8b.eASPScan.None;
                    // Both branches run TQGR, SQZh, StartRCPScan and OQZn in that order and differ
                    // only in what follows. With lQgS set, FullTrial gets TQOq and dQZo, the email
                    // register setup gets only TQOq, and any other setup type gets neither. With
                    // lQgS clear, both always run.
                    if (hQMj.gQMs.lQgS)
                    {
                        this.TQGR(false);
                        this.SQZh(false);
                        this.StartRCPScan();
                        this.OQZn();
                        a8b.eSetupType setupType = hQMj.gQMs.oQW8();
                        if (setupType == a8b.eSetupType.FullTrial)
                        {
                            this.TQOq(false);
                            this.dQZo(false);
                        }
                        else if (setupType == a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                        {
                            this.TQOq(false);
                        }
                    }
                    else
                    {
                        this.TQGR(false);
                        this.SQZh(false);
                        this.StartRCPScan();
                        this.OQZn();
                        this.TQOq(false);
                        this.dQZo(false);
                    }
                }
            }
            catch (Exception exception)
            {
                this.NQ4T.HcS(BECh.EECs(-730138224 ^ -730319512), exception.Message);
            }
        }

        private void yQ6s()
        {
            // Zeroes the found counters and clears the result collections, then redraws each
            // detail tile from those zero values.
            try
            {
                long num;
                // The chained assignment sets eQck, pQgU, gQgu and xQgH to 0 in one statement.
                QQc2.eQck = num = 0L;
                hQMj.gQMs.pQgU = num;
                hQMj.gQMs.gQgu = num;
                hQMj.gQMs.xQgH = num;
                this.dQ3e.Clear();
                this.dQ3k.Clear();
                this.dQ37.Clear();
                this.xQ4e.Clear();
                this.tQ4M = 0;
                hQMj.gQMs.QQ0d = 0;
                // These collections are null-checked before they are cleared. JQ4m is created
                // lazily in yQ6U, so it can still be null here.
                if (null != bZC.pZj.Hhr)
                {
                    bZC.pZj.Hhr.Clear();
                }

                if (null != bZC.pZj.fhK)
                {
                    bZC.pZj.fhK.Clear();
                }

                if ((null != JQ4m) && (null != JQ4m.eui()))
                {
                    JQ4m.eui().Clear();
                }

                hQMj.gQMs.KQgY = 0L;
                if (QQc2.eQck == 0L)
                {
                    this.TbInvalidRegistry.Tag = null;
                }
                else
                {
                    this.TbInvalidRegistry.Tag = QQc2.eQck;
                }

                // Each detail tile (MQ4G, WQ4O, uQ4F, AQ4h, WQ4Z) is skipped when it is null,
                // whereas the Tag assignments on the Tb controls are not guarded.
                if (null != this.MQ4G)
                {
                    this.MQ4G.ItemViewDetails.Text = string.Format(uQbp.LoadString(BECh.EECs(-746689843 ^ -746805289)),
                        QQc2.eQck);
                    this.pQZw(this.MQ4G, 0L);
                }

                if (null != this.WQ4O)
                {
                    this.WQ4O.ItemSize.Text = Convert.ToString(nhM.ELZ(0L));
                    this.WQ4O.ItemViewDetails.Text =
                        string.Format(uQbp.LoadString(BECh.EECs(1240669900 ^ 1240585174)), Convert.ToString(0));
                    // PQZs runs on WQ4O only once VQQI() has reached XQg3, the same limit NQ6w
                    // checks. uQ4F uses TQQs() for the same check.
                    if (this.vQ4R.VQQI() >= hQMj.gQMs.XQg3)
                    {
                        this.PQZs(this.WQ4O);
                    }

                    this.pQZw(this.WQ4O, 0L);
                }

                this.TbJunkCleaner.Tag = null;
                if (null != this.uQ4F)
                {
                    this.uQ4F.ItemSize.Text = Convert.ToString(nhM.ELZ(0L));
                    this.uQ4F.ItemViewDetails.Text =
                        string.Format(uQbp.LoadString(BECh.EECs(2109939871 ^ 2109861253)), Convert.ToString(0));
                    if (this.vQ4R.TQQs() >= hQMj.gQMs.XQg3)
                    {
                        this.PQZs(this.uQ4F);
                    }

                    this.pQZw(this.uQ4F, 0L);
                }

                this.TbTempFiles.Tag = null;
                if (hQMj.gQMs.gQgu == 0L)
                {
                    this.TbMalwareProtection.Tag = null;
                }
                else
                {
                    this.TbMalwareProtection.Tag = hQMj.gQMs.gQgu;
                }

                if (null != this.AQ4h)
                {
                    // Counts of 0 and 1 share one resource string, and any count above 1 uses
                    // another.
                    if (hQMj.gQMs.gQgu > 1L)
                    {
                        this.AQ4h.ItemViewDetails.Text = string.Format(uQbp.LoadString(BECh.EECs(1801452870 ^ 1801269268)),
                            Convert.ToString(hQMj.gQMs.gQgu));
                    }
                    else
                    {
                        this.AQ4h.ItemViewDetails.Text = string.Format(uQbp.LoadString(BECh.EECs(-581889995 ^ -581706449)),
                            Convert.ToString(hQMj.gQMs.gQgu));
                    }

                    this.pQZw(this.AQ4h, 0L);
                }

                if (hQMj.gQMs.QQ0d == 0)
                {
                    this.TbIdentityProtection.Tag = null;
                }
                else
                {
                    this.TbIdentityProtection.Tag = hQMj.gQMs.QQ0d;
                }

                if (null != this.WQ4Z)
                {
                    this.WQ4Z.ItemViewDetails.Text = string.Format(uQbp.LoadString(BECh.EECs(2109939871 ^ 2109861325)),
                        hQMj.gQMs.QQ0d);
                    this.pQZw(this.WQ4Z, 0L);
                }
            }
            catch (Exception exception)
            {
                NQ4T.HcS(BECh.EECs(1868497485 >> 6 ^ 29340037), exception.Message);
            }
        }

        private void uQ6j()
        {
            // Clears two flags on the shared state and calls FRx(false) on JQ4m when it exists.
            // OQ6J calls this after the user confirms cleaning.
            try
            {
                hQMj.gQMs.yQ0Y = false;
                hQMj.gQMs.qQ09 = false;
                if (null != JQ4m)
                {
                    JQ4m.FRx(false);
                }
            }
            catch (Exception exception)
            {
                NQ4T.HcS(BECh.EECs(-1075924626 ^ -1076069186),
                    exception.Message);
            }
        }

        private void aQ6C()
        {
            // Zeroes the six cleaning counters and xQgH. mQ6q does the same except for xQgH, so
            // mQ6q is the one to use when the xQgH total must survive.
            try
            {
                hQMj.gQMs.zQgL = 0L;
                hQMj.gQMs.LQgO = 0L;
                hQMj.gQMs.IQgF = 0L;
                hQMj.gQMs.bQgZ = 0L;
                hQMj.gQMs.GQgG = 0L;
                hQMj.gQMs.JQgy = 0L;
                hQMj.gQMs.xQgH = 0L;
            }
            catch (Exception exception)
            {
                NQ4T.HcS(BECh.EECs(919184007 ^ -140047460 ^ -1049860331), exception.Message);
            }
        }

        private void mQ6q()
        {
            try
            {
                hQMj.gQMs.zQgL = 0L;
                hQMj.gQMs.LQgO = 0L;
                hQMj.gQMs.IQgF = 0L;
                hQMj.gQMs.bQgZ = 0L;
                hQMj.gQMs.GQgG = 0L;
                hQMj.gQMs.JQgy = 0L;
            }
            catch (Exception exception)
            {
                NQ4T.HcS(BECh.EECs(-266048011 ^ -265903109), exception.Message);
            }
        }

        private void OQ6J()
        {
            // lQQP(0) always runs. The rest happens only when xQgH is positive, so a zero total
            // leads to no prompt and no cleaning.
            try
            {
                this.vQ4R.lQQP(0);
                if (hQMj.gQMs.xQgH > 0L)
                {
                    // In the lEwA/!PEw8 mode the user is asked to confirm. Otherwise hQGL(false)
                    // is called without asking.
                    if (hQMj.gQMs.IEwF.lEwA() && !hQMj.gQMs.IEwF.PEw8())
                    {
                        MessageBoxResult userResult;
                        DialogResult dialogResult = System.Windows.Forms.DialogResult.None;
                        // When OQVg() is false, the KQeO dialog is shown modally and TQV0(true) is
                        // called after it closes. Otherwise a Yes/No message box is used.
                        if (!this.vQ4R.OQVg())
                        {
                            KQeO cleanConfirm = new KQeO {
                                Owner = this
                            };
                            cleanConfirm.Activate();
                            QQ6z((Window) this);
                            cleanConfirm.ShowDialog();
                            this.vQ4R.TQV0(true);
                            // GQe4 is read after ShowDialog returns and before Close is called.
                            dialogResult = cleanConfirm.GQe4;
                            cleanConfirm.Close();
                        }
                        else
                        {
                            userResult = iQq1.VQqX((Window) this,
                                uQbp.LoadString(BECh.EECs(1426010200 << 2 ^ 1409158992)), PQBl.xQBw,
                                MessageBoxButton.YesNo, iQq1.MessageBoxImage.Question, false);
                            // Yes maps to OK and any other answer to None, so both prompt paths
                            // feed the same check below.
                            if (userResult == MessageBoxResult.Yes)
                            {
                                dialogResult = System.Windows.Forms.DialogResult.OK;
                            }
                            else
                            {
                                dialogResult = System.Windows.Forms.DialogResult.None;
                            }
                        }

                        // Only OK sets nQ3D to Clean and clears the flags through uQ6j. Any other
                        // result records a button click through kQG9 and leaves nQ3D unchanged.
                        // kQ1V runs in both cases.
                        if (dialogResult == System.Windows.Forms.DialogResult.OK)
                        {
                            this.kQ1V((Window)this);
                            nQ3D = SCAction.Clean;
                            this.uQ6j();
                        }
                        else
                        {
                            this.kQG9(qmW.GmM.eUTM_BTN_TYPE.btnNoMsgBoxSureToClean.ToString(),
                                AppActions.BTN_Click.ToString(), true, false, "", "", "", "", "");
                            this.kQ1V((Window) this);
                        }
                    }
                    else
                    {
                        this.hQGL(false);
                    }
                }
            }
            catch (Exception exception)
            {
                NQ4T.HcS(BECh.EECs(~-840260243 ^ 840406258), exception.Message);
            }
        }

        private void GQ6u(object sender, RoutedEventArgs e)
        {
            try
            {
                // Forwards to tQ1C with a null sender and null args, so tQ1C must not depend on
                // either.
                this.tQ1C((object) null, (RoutedEventArgs) null);
            }
            catch (Exception exception)
            {
                NQ4T.HcS(BECh.EECs(204081473 ^ -139022988 ^ -73504079), exception.Message);
            }
        }

        private void eQ6R()
        {
            // Zeroes three vQ4R values and copies the found counts into the cleaning counters:
            // gQgu to LQgO, pQgU to IQgF and eQck to GQgG. dQSR is reset to 0, so the JQgy += dQSR
            // in gQ6b adds only what accumulates after this call.
            try
            {
                this.vQ4R.hzU(0L);
                this.vQ4R.PQVN(0L);
                this.vQ4R.mQVr(0L);
                hQMj.gQMs.LQgO = hQMj.gQMs.gQgu;
                hQMj.gQMs.IQgF = hQMj.gQMs.pQgU;
                hQMj.gQMs.GQgG = QQc2.eQck;
                hQMj.gQMs.dQSR = 0;
            }
            catch (Exception exception)
            {
                NQ4T.HcS(BECh.EECs(-1051235386 ^ -1051351794),
                    exception.Message);
            }
        }

        public static void IQ6v(Action action)
        {
            try
            {
                // Dispatcher.Invoke runs the action synchronously on the UI thread and blocks
                // until it finishes. Any exception, including one thrown by the action, is
                // swallowed, so callers get no error signal.
                Application.Current.Dispatcher.Invoke(action);
            }
            catch (Exception)
            {
            }
        }

        private void yQ6U(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Records the worker thread in zQ3r and ensures JQ4m exists. It returns early when
                // gQgu is 0 or less, after e.Result has been set, so gQ6b always receives the
                // argument back.
                this.zQ3r = Thread.CurrentThread;
                e.Result = e.Argument;
                if (null == JQ4m)
                {
                    JQ4m = new wJQ();
                }

                if (hQMj.gQMs.gQgu <= 0L)
                {
                    return;
                }

                // When SQ3B is non-empty, the entries parsed into results by Un5 replace JQ4m's
                // collection through mu7. The collection is then filtered, passed through All, and
                // sorted, and each step is stored back. All stops at the first item for which nEXi
                // returns false, so later items are not visited.
                if (!string.IsNullOrEmpty(SQ3B))
                {
                    y2j vj = new y2j();
                    Dictionary<string, List<sI7>> results = new Dictionary<string, List<sI7>>();
                    vj.Un5(ref results, SQ3B);
                    JQ4m.mu7(results.ToDictionary(cEX4.yENH.CEXP, cEX4.yENH.vEXN));
                    JQ4m.mu7(JQ4m.eui().Where(cEX4.yENH.kEXa).ToDictionary(cEX4.yENH.mEXr, cEX4.yENH.JEXK));
                    JQ4m.eui().All(cEX4.yENH.nEXi);
                    JQ4m.mu7(JQ4m.eui().OrderBy(cEX4.yENH.XEX7).ToDictionary(cEX4.yENH.FEXe, cEX4.yENH.MEXD));
                    results.Clear();
                }
                
                JQ4m.NRN(true);
                JQ4m.WuH(false);
                // num is the sum of fEXm over the remaining items. The free-clean fields on
                // FOu.YZn change only when num is positive and the lEwA/!PEw8 test fails.
                int num = JQ4m.eui().Sum(cEX4.yENH.fEXm);
                if (num > 0)
                {
                    if (!hQMj.gQMs.IEwF.lEwA() || hQMj.gQMs.IEwF.PEw8())
                    {
                        // The email register setup calls only Dzi(0), while the other setup types
                        // also call nQVn(0) and NQVh(0).
                        if (FOu.tG4 == GmM.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                        {
                            FOu.YZn.IsFreeCleanDone = 1;
                            FOu.YZn.Dzi(0);
                        }
                        else
                        {
                            FOu.YZn.IsFreeCleanDone = 1;
                            FOu.YZn.nQVn(0);
                            FOu.YZn.NQVh(0);
                            FOu.YZn.Dzi(0);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // The error is reported with the window name. e.Result keeps whatever value it had
                // already been given.
                this.PQ3Z.APH(string.Format(BECh.EECs(2076698684 ^ 2076518104), this.Name,
                    exception.Message));
            }
        }

        private bool RQ6f()
        {
            // Returns true when YQVC() is true, VQVM() is non-empty and the mode-specific check
            // holds: IQVu() in the lEwA/!PEw8 mode and YQVU() otherwise. On an exception it
            // returns the value flag held at that point.
            bool flag = false;
            try
            {
                if (((this.vQ4R.YQVC() && !string.IsNullOrEmpty(this.vQ4R.VQVM())) &&
                     ((hQMj.gQMs.IEwF.lEwA() && !hQMj.gQMs.IEwF.PEw8()))) && this.vQ4R.IQVu())
                {
                    flag = true;
                }

                if (((this.vQ4R.YQVC() && !string.IsNullOrEmpty(this.vQ4R.VQVM())) &&
                     (!hQMj.gQMs.IEwF.lEwA() || hQMj.gQMs.IEwF.PEw8())) && this.vQ4R.YQVU())
                {
                    flag = true;
                }

                return flag;
            }
            catch (Exception exception)
            {
                PQ3Z.APH(string.Format(
                    BECh.EECs(unchecked(-143771532 + -1136448815) ^ -1280070545)
                    , this.Name, exception.Message));
                return flag;
            }
        }

        private void gQ6b(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // LQgO must take gQgu before gQgu is zeroed below, otherwise the found count is
                // lost.
                hQMj.gQMs.LQgO = hQMj.gQMs.gQgu;
                this.vQ4R.PQVN(hQMj.gQMs.LQgO);
                FOu.aZp.RWk();
                t5f.nco(false, false);
                FOu.YZn.Gz2();
                if ((null != JQ4m) && (null != JQ4m.eui()))
                {
                    JQ4m.eui().Clear();
                }

                this.dQ3e.Clear();
                this.dQ3k.Clear();
                hQMj.gQMs.gQgu = 0L;
                this.tQ4M = 0;
                // Example: JQgy 10 and dQSR 3 make JQgy 13.
                hQMj.gQMs.JQgy += hQMj.gQMs.dQSR;
                // OQhu runs on the dispatcher through IQ6v, which blocks until OQhu finishes and
                // ignores any exception it throws.
                IQ6v(new Action(OQhu));
                if (null != this.XQ4N)
                {
                    this.XQ4N.mQNS(false);
                    this.XQ4N.HQNg(true);
                    this.TbMalwareProtection.Content =
                        this.WQ1B(BECh.EECs(-984449870 ^ -984566830), BECh.EECs(2147257168 ^ 2147274890));
                }

                // lQQP is set to one more than uQQX(), and further down wQQJ is set to one more
                // than LQQq().
                this.vQ4R.lQQP(this.vQ4R.uQQX() + 1);
                this.OQ1I();
                // e.Result is cast to bool. A null or non-bool result throws, which skips the wQQJ
                // and IQG0 calls.
                if ((bool) e.Result)
                {
                    this.gQ1X(true, true);
                }

                this.vQ4R.wQQJ(this.vQ4R.LQQq() + 1);
                this.IQG0();
            }
            catch (Exception exception)
            {
                NQ4T.HcS(BECh.EECs(639307425 ^ 639222219), exception.Message);
            }
        }
        #endregion

    }
}
