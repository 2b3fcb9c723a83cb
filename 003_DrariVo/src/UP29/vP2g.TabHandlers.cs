/*
 * Routes a tab name to its page in the main window's tab control, and holds the click handlers for
 * the recycle bin, RCP and malware pages and the nag dialogs. For most pages, pPvu first checks a
 * usage counter from QP1b against the shared limit gPkG.GPkA.rPcn, and sometimes the flags on
 * gPkG.GPkA.NEDg. When the counter is over the limit, it shows the dialog through BPvw instead of
 * opening the page. Recycle bin cleaning goes DPvI, then QPvr, then the worker method GPve, which
 * updates counters and registry values and finally calls cPvC. State is shared through the static
 * gPkG.GPkA, QP1b and statics of vP2g such as MPJk, gPJ6 and fPJd. Each method catches its own
 * exceptions and logs them through IP12.gek.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace UP29
{
    public partial class vP2g : Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        #region common part
        #region "TabControl Selection"
        /// <summary>
        /// Builds or reuses the control for the named tab, wires its buttons and selects its index
        /// in APCTabControl. prepareScan and refreshView are read only by the TbOneClickCare
        /// branch. An unknown name and TbUnlockNow leave the selection unchanged. A blocked page
        /// shows the nag dialog and leaves the selection unchanged too.
        /// </summary>
        public void pPvu(string tabName, bool prepareScan = true, bool refreshView = true)
        {
            string current;
            try
            {
                // The setup type is read once here and decides which gating rules apply in the
                // branches below.
                H1A.M1t.eSetupType setUpType = gPkG.GPkA.uPf9();
                current = tabName;

                switch (current)
                {
                    case "TbUninstall":
                        {

                            // The control is created on the first visit and reused afterwards, so
                            // it keeps its state between visits.
                            if (this.HPO6 == null)
                            {
                                this.HPO6 = new rP9z.WP9h(this);
                            }

                            this.TbUninstall.Content = this.HPO6;
                            // Each hard-coded index must match that page's position in
                            // APCTabControl, or another page is shown.
                            this.APCTabControl.SelectedIndex = 9;
                            break;
                        }

                    case "TbInvalidRegistry":
                        {
                            // For this setup type, aPEu() returning "1" blocks the page whatever
                            // the counter says.
                            if (setUpType == H1A.M1t.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                            {
                                if (QP1b.aPEu() == "1")
                                {
                                    BPvw(eTrialNag.FreeTrialOverRCP);
                                    break;
                                }
                            }
                            // Blocks when the counter from zPPA has reached rPcn. If NEDg.oED9()
                            // is true, it also needs NEDg.rEDl(); otherwise the counter alone
                            // decides. Example: rPcn 2 and zPPA 2 with oED9 false shows the nag;
                            // with oED9 true and rEDl false, the page opens.
                            if (QP1b.zPPA() >= gPkG.GPkA.rPcn && ((gPkG.GPkA.NEDg.oED9()) ? (gPkG.GPkA.NEDg.rEDl()) : (true)))
                            {
                                BPvw(eTrialNag.FreeTrialOverRCP);
                                break;
                            }
                            // aPBd() is called on every visit and its result replaces SPOL, so the
                            // buttons are wired on whatever control it returns.
                            this.SPOL = this.aPBd();
                            this.TbInvalidRegistry.Content = this.SPOL;
                            // Removing each handler before adding it keeps a single subscription
                            // when aPBd returns the same control again. Adding alone would make
                            // one click run the handler twice after a repeat visit.
                            this.SPOL.RCPRescanBtn.Click -= new RoutedEventHandler(EPvJ);
                            this.SPOL.RCPRescanBtn.Click += new RoutedEventHandler(EPvJ);
                            this.SPOL.RCPCleanBtn.Click -= new RoutedEventHandler(APv1);
                            this.SPOL.RCPCleanBtn.Click += new RoutedEventHandler(APv1);
                            this.SPOL.RCPStopBtn.Click -= new RoutedEventHandler(APvV);
                            this.SPOL.RCPStopBtn.Click += new RoutedEventHandler(APvV);
                            // The xC0.lCi read runs only when APiX is null or empty. Its
                            // exceptions are swallowed so the page still opens.
                            if ((gPkG.GPkA.APiX != null) ? (gPkG.GPkA.APiX.Count <= 0) : (true))
                            {
                                try
                                {
                                    hCK.xC0 regExcludeRead = new hCK.xC0();
                                    regExcludeRead.lCi();
                                }
                                catch (Exception) { }
                            }
                            // A count of 0 or 1 picks the _1 string. A null list falls to the
                            // other string.
                            if ((gPkG.GPkA.APiX != null) ? (gPkG.GPkA.APiX.Count <= 1) : (false))
                            {
                                this.SPOL.tbCategoriesScanned.Text = $"{hPGs.BPGj.LoadString("IDS_STR_CATEGORY_SCANNED_1")} ";
                            }
                            else
                            {
                                this.SPOL.tbCategoriesScanned.Text = $"{hPGs.BPGj.LoadString("IDS_STR_CATEGORY_SCANNED")} ";
                            }
                            // A list still null after the read shows 0 categories.
                            this.SPOL.tbRCPCategories.Text = Convert.ToString((gPkG.GPkA.APiX == null) ? 0 : gPkG.GPkA.APiX.Count);
                            // xPvT runs OPm7 through rPB5 before the tab is selected.
                            xPvT();
                            this.APCTabControl.SelectedIndex = 6;
                            // When the current action is RCPScan, the scan starts on SPOL only if
                            // gPJ6 is false. Otherwise the clean button is enabled only when
                            // KPeD.zPeL.tPei is above zero.
                            if (vP2g.MPJk == APCAction.RCPScan)
                            {
                                if (!vP2g.gPJ6)
                                {
                                    this.SPOL.SPpS();
                                }
                            }
                            else
                            {
                                if (KPeD.zPeL.tPei > 0)
                                {
                                    this.SPOL.RCPCleanBtn.IsEnabled = true;
                                }
                                else
                                {
                                    this.SPOL.RCPCleanBtn.IsEnabled = false;
                                }
                            }

                            break;
                        }

                    // Same lazy build as the uninstall page. The Tag carries aPcR only when it is
                    // non-zero; zero clears it to null.
                    case "TbStartup":
                        {
                            if (this.xPOX == null)
                            {
                                this.xPOX = new gPjr.pPjI(this);
                            }

                            if (gPkG.GPkA.aPcR == 0)
                            {
                                this.TbStartup.Tag = null;
                            }
                            else
                            {
                                this.TbStartup.Tag = gPkG.GPkA.aPcR;
                            }

                            this.TbStartup.Content = this.xPOX;
                            this.APCTabControl.SelectedIndex = 8;
                            break;
                        }

                    case "TbOldDownloadedFiles":
                        {
                            if (this.HPOS == null)
                            {
                                this.HPOS = new MPKr.dPKI(this);
                            }

                            this.TbOldDownloadedFiles.Content = this.HPOS;

                            // The Tag carries CPco only when it is non-zero; zero sets it to null.
                            if (gPkG.GPkA.CPco == 0)
                            {
                                this.TbOldDownloadedFiles.Tag = null;
                            }
                            else
                            {
                                this.TbOldDownloadedFiles.Tag = gPkG.GPkA.CPco;
                            }

                            this.APCTabControl.SelectedIndex = 10;
                            break;
                        }

                    case "TbMalwareProtection":
                        {
                            // With oED9() false, only the FullTrial and NL_ONE_TIME_EMAIL_REGISTER
                            // setup types can open this page; any other type leaves the selection
                            // unchanged. With oED9() true, the page opens with no counter check.
                            if (!gPkG.GPkA.NEDg.oED9())
                            {
                                if (setUpType == H1A.M1t.eSetupType.FullTrial)
                                {
                                    // For FullTrial, the xPEW counter reaching rPcn blocks the
                                    // page, without consulting rEDl.
                                    if (QP1b.xPEW() >= gPkG.GPkA.rPcn)
                                    {
                                        BPvw(eTrialNag.FreeTrialOverMalware);
                                        break;
                                    }
                                    // hPBf supplies the content, but the handlers are attached to
                                    // the hPOd field.
                                    this.TbMalwareProtection.Content = this.hPBf();
                                    this.hPOd.MalRescanBtn.Click -= new RoutedEventHandler(this.PPvO);
                                    this.hPOd.MalRescanBtn.Click += new RoutedEventHandler(this.PPvO);
                                    this.hPOd.MalCleanBtn.Click -= new RoutedEventHandler(this.tPvq);
                                    this.hPOd.MalCleanBtn.Click += new RoutedEventHandler(this.tPvq);
                                    this.hPOd.MalStopScanBtn.Click -= new RoutedEventHandler(this.RPvB);
                                    this.hPOd.MalStopScanBtn.Click += new RoutedEventHandler(this.RPvB);
                                    // RPVs runs after the handlers are wired and before the page
                                    // is selected.
                                    this.RPVs();
                                    this.APCTabControl.SelectedIndex = 12;
                                }
                                else if (setUpType == H1A.M1t.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                                {
                                    // oED9() is already false in this branch, so the ternary
                                    // yields true and the counter alone decides. aPEu() returning
                                    // "1" blocks as well.
                                    if (QP1b.aPEu() == "1" || (QP1b.xPEW() >= gPkG.GPkA.rPcn && ((gPkG.GPkA.NEDg.oED9()) ? (gPkG.GPkA.NEDg.rEDl()) : (true))))
                                    {
                                        BPvw(eTrialNag.FreeTrialOverMalware);
                                        break;
                                    }
                                    this.TbMalwareProtection.Content = this.hPBf();
                                    this.hPOd.MalRescanBtn.Click -= new RoutedEventHandler(this.PPvO);
                                    this.hPOd.MalRescanBtn.Click += new RoutedEventHandler(this.PPvO);
                                    this.hPOd.MalCleanBtn.Click -= new RoutedEventHandler(this.tPvq);
                                    this.hPOd.MalCleanBtn.Click += new RoutedEventHandler(this.tPvq);
                                    this.hPOd.MalStopScanBtn.Click -= new RoutedEventHandler(this.RPvB);
                                    this.hPOd.MalStopScanBtn.Click += new RoutedEventHandler(this.RPvB);
                                    this.RPVs();
                                    this.APCTabControl.SelectedIndex = 12;
                                }
                            }

                            else
                            {
                                this.TbMalwareProtection.Content = this.hPBf();
                                this.hPOd.MalRescanBtn.Click -= new RoutedEventHandler(this.PPvO);
                                this.hPOd.MalRescanBtn.Click += new RoutedEventHandler(this.PPvO);
                                this.hPOd.MalCleanBtn.Click -= new RoutedEventHandler(this.tPvq);
                                this.hPOd.MalCleanBtn.Click += new RoutedEventHandler(this.tPvq);
                                this.hPOd.MalStopScanBtn.Click -= new RoutedEventHandler(this.RPvB);
                                this.hPOd.MalStopScanBtn.Click += new RoutedEventHandler(this.RPvB);
                                this.RPVs();
                                this.APCTabControl.SelectedIndex = 12;
                            }


                            break;
                        }

                    case "TbJunkCleaner":
                        {

                            if (setUpType == H1A.M1t.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                            {
                                if (QP1b.aPEu() == "1")
                                {
                                    BPvw(eTrialNag.FreeTrialOverJunk);
                                    break;
                                }
                            }
                            // Same gate as the registry page, using the tPPf counter.
                            if (QP1b.tPPf() >= gPkG.GPkA.rPcn && ((gPkG.GPkA.NEDg.oED9()) ? (gPkG.GPkA.NEDg.rEDl()) : (true)))
                            {
                                BPvw(eTrialNag.FreeTrialOverJunk);
                                break;
                            }
                            // During an SCScan action, the existing pPOx is reused and qPpg runs
                            // only when gPJ6 is false; the tab content is not replaced. This
                            // branch relies on pPOx having been built on an earlier visit.
                            if (vP2g.MPJk == APCAction.SCScan)
                            {
                                if (!vP2g.gPJ6)
                                {
                                    this.pPOx.qPpg();
                                }
                            }
                            else
                            {
                                // Outside an SCScan action, the control is rebuilt by GPBH on
                                // every visit.
                                this.pPOx = this.GPBH();
                                this.TbJunkCleaner.Content = this.pPOx;
                            }
                            this.APCTabControl.SelectedIndex = 3;

                            break;
                        }

                    case "TbTempFiles":
                        {
                            if (setUpType == H1A.M1t.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                            {
                                if (QP1b.aPEu() == "1")
                                {
                                    BPvw(eTrialNag.FreeTrialOverTemp);
                                    break;
                                }
                            }

                            // Same gate, using the wPPQ counter.
                            if (QP1b.wPPQ() >= gPkG.GPkA.rPcn && ((gPkG.GPkA.NEDg.oED9()) ? (gPkG.GPkA.NEDg.rEDl()) : (true)))
                            {
                                BPvw(eTrialNag.FreeTrialOverTemp);
                                break;
                            }
                            this.uPOZ = this.MPBt();
                            this.TbTempFiles.Content = this.uPOZ;
                            this.APCTabControl.SelectedIndex = 4;
                            break;
                        }

                    case "TbRecycleBin":
                        {
                            if (setUpType == H1A.M1t.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                            {
                                if (QP1b.aPEu() == "1")
                                {
                                    BPvw(eTrialNag.FreeTrialOverRB);
                                    break;
                                }
                            }
                            // Same gate, using the GPPX counter, which GPve increments after each
                            // clean.
                            if (QP1b.GPPX() >= gPkG.GPkA.rPcn && ((gPkG.GPkA.NEDg.oED9()) ? (gPkG.GPkA.NEDg.rEDl()) : (true)))
                            {
                                BPvw(eTrialNag.FreeTrialOverRB);
                                break;
                            }
                            if (this.jPOD == null)
                            {
                                this.jPOD = new VPFX.UCRecycleBin(this);
                            }

                            this.TbRecycleBin.Content = this.jPOD;

                            if (gPkG.GPkA.HPcX == 0)
                            {
                                this.TbRecycleBin.Tag = null;
                            }
                            else
                            {
                                // The size HPcX is formatted through OqG.PqA.rm8 for the Tag; zero
                                // clears the Tag instead.
                                this.TbRecycleBin.Tag = Convert.ToString(OqG.PqA.rm8(gPkG.GPkA.HPcX));
                            }

                            // Rescan goes to LPv2 and clean goes to DPvI; the remove-then-add
                            // pattern keeps one subscription across visits.
                            this.jPOD.RBRescanBtn.Click -= new RoutedEventHandler(this.LPv2);
                            this.jPOD.RBRescanBtn.Click += new RoutedEventHandler(this.LPv2);
                            this.jPOD.RBCleanBtn.Click -= new RoutedEventHandler(this.DPvI);
                            this.jPOD.RBCleanBtn.Click += new RoutedEventHandler(this.DPvI);

                            // A new worker is made on each visit. VPvM does the loading and pPvY
                            // handles completion.
                            BackgroundWorker backgroundWorker = new BackgroundWorker();
                            backgroundWorker.DoWork -= new DoWorkEventHandler(this.VPvM);
                            backgroundWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.pPvY);
                            backgroundWorker.DoWork += new DoWorkEventHandler(this.VPvM);
                            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.pPvY);

                            // Loading starts only while the list has no ItemsSource, so returning
                            // to an already filled page does not reload it.
                            if (this.jPOD.RecycleBinListView.ItemsSource == null && !backgroundWorker.IsBusy)
                                backgroundWorker.RunWorkerAsync();
                            this.APCTabControl.SelectedIndex = 5;
                            break;
                        }

                    case "TbRescueCentre":
                        {
                            this.TbRescueCentre.Content = this.sPq8();
                            this.APCTabControl.SelectedIndex = 14;
                            break;
                        }

                    // Same shape as the malware page, but only FullTrial can open it while oED9()
                    // is false, gated by the hPEb counter. Any other setup type leaves the
                    // selection unchanged.
                    case "TbIdentityProtection":
                        {
                            if (!gPkG.GPkA.NEDg.oED9())
                            {
                                if (setUpType == H1A.M1t.eSetupType.FullTrial)
                                {
                                    if (QP1b.hPEb() >= gPkG.GPkA.rPcn)
                                    {
                                        BPvw(eTrialNag.FreeTrialOverIdentity);
                                        break;
                                    }
                                    this.TbIdentityProtection.Content = this.TPqw();
                                    this.SPV4();
                                    this.APCTabControl.SelectedIndex = 13;

                                }
                            }
                            else
                            {
                                this.TbIdentityProtection.Content = this.TPqw();
                                this.SPV4();
                                this.APCTabControl.SelectedIndex = 13;
                            }

                            break;
                        }

                    case "TbOneClickCare":
                        {
                            // The four sub-branches differ in two ways. The first two setup types
                            // skip NPq5 and the load logging. With oED9() false, aPEu() returning
                            // "1" shows the FreeTrialOver nag first.
                            if ((setUpType == H1A.M1t.eSetupType.FullTrial) || (setUpType == H1A.M1t.eSetupType.NL_ONE_TIME_EMAIL_REGISTER))
                            {
                                if (!gPkG.GPkA.NEDg.oED9())
                                {
                                    if (QP1b.aPEu() == "1")
                                    {
                                        BPvw(vP2g.eTrialNag.FreeTrialOver);
                                        break;
                                    }
                                    // If all six counters sum to zero, pPc7 is cleared and the
                                    // page is shown directly, and WP2c(false) runs if refreshView
                                    // is set. Example: all zero gives this branch; SPQC of 3 makes
                                    // the sum 3 and takes the else branch.
                                    if ((gPkG.GPkA.oPcc + gPkG.GPkA.fPcz + gPkG.GPkA.nPQu + gPkG.GPkA.SPQC + KPeD.zPeL.tPei + gPkG.GPkA.RPQ2) == 0)
                                    {
                                        gPkG.GPkA.pPc7 = false;
                                        this.TbOneClickCare.Content = this.JPvX();
                                        this.APCTabControl.SelectedIndex = 2;
                                        this.TPvy(false);
                                        if (refreshView)
                                        {
                                            this.WP2c(false);
                                        }
                                    }
                                    else
                                    {
                                        // With items found, MP2i runs only when prepareScan is
                                        // true. YPq2 always runs before the page content is
                                        // loaded.
                                        if (prepareScan)
                                        {
                                            this.MP2i();
                                        }
                                        this.YPq2();
                                        this.TbOneClickCare.Content = this.JPvX();
                                        this.APCTabControl.SelectedIndex = 2;
                                        this.TPvy(false);
                                    }
                                }
                                else
                                {
                                    if ((gPkG.GPkA.oPcc + gPkG.GPkA.fPcz + gPkG.GPkA.nPQu + gPkG.GPkA.SPQC + KPeD.zPeL.tPei + gPkG.GPkA.RPQ2) == 0)
                                    {
                                        gPkG.GPkA.pPc7 = false;
                                        this.TbOneClickCare.Content = this.JPvX();
                                        this.APCTabControl.SelectedIndex = 2;
                                        this.TPvy(false);
                                        if (refreshView)
                                        {
                                            this.WP2c(false);
                                        }
                                    }
                                    else
                                    {
                                        if (prepareScan)
                                        {
                                            this.MP2i();
                                        }
                                        this.YPq2();
                                        this.TbOneClickCare.Content = this.JPvX();
                                        this.APCTabControl.SelectedIndex = 2;
                                        this.TPvy(false);
                                    }
                                }
                            }

                            else
                            {
                                // This path covers every setup type other than FullTrial and
                                // NL_ONE_TIME_EMAIL_REGISTER.
                                if (!gPkG.GPkA.NEDg.oED9())
                                {
                                    if (QP1b.aPEu() == "1")
                                    {
                                        BPvw(vP2g.eTrialNag.FreeTrialOver);
                                        break;
                                    }
                                    if ((gPkG.GPkA.oPcc + gPkG.GPkA.fPcz + gPkG.GPkA.nPQu + gPkG.GPkA.SPQC + KPeD.zPeL.tPei + gPkG.GPkA.RPQ2) == 0)
                                    {
                                        gPkG.GPkA.pPc7 = false;
                                        // The log calls around JPvX mark the start and end of
                                        // loading the page content.
                                        this.IP12.gek("loadScanControl()", "Function Called");
                                        this.TbOneClickCare.Content = this.JPvX();
                                        this.IP12.gek("loadScanControl()", "After Function Called");
                                        this.APCTabControl.SelectedIndex = 2;
                                        this.TPvy(false);
                                        if (refreshView)
                                        {
                                            this.WP2c(false);
                                        }
                                    }
                                    else
                                    {
                                        if (prepareScan)
                                        {
                                            this.MP2i();
                                        }
                                        // On this path NPq5 runs before YPq2 when items were
                                        // found.
                                        this.NPq5();
                                        this.YPq2();
                                        this.IP12.gek("loadScanControl()", "Function Called");
                                        this.TbOneClickCare.Content = this.JPvX();
                                        this.IP12.gek("loadScanControl()", "After Function Called");
                                        this.APCTabControl.SelectedIndex = 2;
                                        this.TPvy(false);
                                    }
                                }
                                else
                                {
                                    if ((gPkG.GPkA.oPcc + gPkG.GPkA.fPcz + gPkG.GPkA.nPQu + gPkG.GPkA.SPQC + KPeD.zPeL.tPei + gPkG.GPkA.RPQ2) == 0)
                                    {
                                        gPkG.GPkA.pPc7 = false;
                                        this.IP12.gek("loadScanControl()", "Function Called");
                                        this.TbOneClickCare.Content = this.JPvX();
                                        this.IP12.gek("loadScanControl()", "After Function Called");
                                        this.APCTabControl.SelectedIndex = 2;
                                        this.TPvy(false);
                                        if (refreshView)
                                        {
                                            this.WP2c(false);
                                        }
                                    }
                                    else
                                    {
                                        if (prepareScan)
                                        {
                                            this.MP2i();
                                        }
                                        this.NPq5();
                                        this.YPq2();
                                        this.IP12.gek("loadScanControl()", "Function Called");
                                        this.TbOneClickCare.Content = this.JPvX();
                                        this.IP12.gek("loadScanControl()", "After Function Called");
                                        this.APCTabControl.SelectedIndex = 2;
                                        this.TPvy(false);
                                    }
                                }
                            }

                            break;
                        }

                    case "TbSystemStatus":
                        {
                            this.TbSystemStatus.Content = this.QPqP();
                            this.APCTabControl.SelectedIndex = 1;
                            break;
                        }

                    // This tab is a no-op here and keeps the current selection.
                    case "TbUnlockNow":
                        {
                            break;
                        }
                }

            }
            catch (Exception ex)
            {
                // An exception partway through a branch stops that branch, so the content may be
                // set while the selected index is unchanged.
                this.IP12.gek("TabControl_SelectionChanged_1()", ex.Message);
            }
        }
        #endregion

        #region "RCPManagerAreaMethods"
        /// <summary>
        /// Runs OPm7 through rPB5; any exception is logged, and the caller carries on.
        /// </summary>
        private void xPvT()
        {
            try
            {
                this.rPB5(new System.Action(this.OPm7));
            }
            catch (Exception e)
            {
                IP12.gek("setRCPCount()", e.Message);
            }
        }
        #endregion

        #region "Recycle Bin Event"
        /// <summary>
        /// Clean button handler for the recycle bin page. Once GPPX has reached rPcn, the click
        /// does nothing at all, not even the nag. If NEDg.rEDl() is true, it shows the
        /// FreeTrialOver nag instead of cleaning.
        /// </summary>
        private void DPvI(object sender, RoutedEventArgs args)
        {
            MessageBoxResult messageBoxResult;
            try
            {
                if (QP1b.GPPX() < gPkG.GPkA.rPcn)
                {
                    if (!gPkG.GPkA.NEDg.rEDl())
                    {
                        if (gPCY.LPC3.uP2E)
                        {
                            // When uP2E is set, cleaning needs cww() to be "1" or
                            // IsServerInformedForFreeCleaning to be 1; otherwise IP8b(true) runs
                            // in place of the clean.
                            if (AVo.gVH.cww() != "1" && gPkG.GPkA.APcA.IsServerInformedForFreeCleaning != 1)
                            {
                                this.IP8b(true);
                            }
                            else
                            {
                                // Cleaning starts only after the user answers Yes. QPvr gets
                                // false, so GPve skips its YPBx calls.
                                messageBoxResult = LPH3.EPHJ.RPHs(this, hPGs.BPGj.LoadString("IDS_MSG_SURE_TO_CLEAN_RB"), gPCY.LPC3.dPCc, System.Windows.MessageBoxButton.YesNo);
                                if (messageBoxResult == MessageBoxResult.Yes)
                                {
                                    this.QPvr(false);
                                }
                            }
                        }
                        else
                        {
                            messageBoxResult = LPH3.EPHJ.RPHs(this, hPGs.BPGj.LoadString("IDS_MSG_SURE_TO_CLEAN_RB"), gPCY.LPC3.dPCc, System.Windows.MessageBoxButton.YesNo);
                            if (messageBoxResult == MessageBoxResult.Yes)
                            {
                                this.QPvr(false);
                            }
                        }
                    }
                    else
                    {
                        this.BPvw(eTrialNag.FreeTrialOver);
                    }
                }
            }
            catch (Exception e)
            {
                IP12.gek("UCRecycleBin | RBCleanBtn_Click() | Exception - ", e.Message);
            }
        }

        /// <summary>
        /// Checks the GPPX limit again, runs bPmt through rPB5, then starts GPve on a worker with
        /// updateView boxed as the argument.
        /// </summary>
        private void QPvr(bool updateView = true)
        {
            BackgroundWorker backgroundWorker;
            try
            {
                if (QP1b.GPPX() < gPkG.GPkA.rPcn)
                {
                    this.rPB5(new System.Action(this.bPmt));

                    backgroundWorker = new BackgroundWorker();
                    backgroundWorker.DoWork -= new DoWorkEventHandler(this.GPve);
                    backgroundWorker.DoWork += new DoWorkEventHandler(this.GPve);
                    if (!backgroundWorker.IsBusy)
                    {
                        backgroundWorker.RunWorkerAsync(updateView);
                    }
                }
            }
            catch (Exception e)
            {
                IP12.gek("UCRecycleBin | RBCleanBtn_Click() | Exception - ", e.Message);
            }
        }

        /// <summary>
        /// Runs on the worker thread and reads back the bool passed by QPvr. When it is true,
        /// YPBx(false, true) runs before the clean and YPBx(true, true) after it.
        /// </summary>
        private void GPve(object sender, DoWorkEventArgs args)
        {
            try
            {
                bool flag = (bool)args.Argument;
                if (flag)
                {
                    this.YPBx(false, true);
                }
                // PPcg keeps the item count from before the clean, and JPc9 keeps the size from
                // before it.
                gPkG.GPkA.PPcg = gPkG.GPkA.SPQC;
                // The value returned by rm8 is discarded here.
                OqG.PqA.rm8(gPkG.GPkA.HPcX);
                gPkG.GPkA.JPc9 = gPkG.GPkA.HPcX;
                if (jPOD != null)
                {
                    jPOD.RPFz(false);
                }
                // Passes null with the SHERB flags for no confirmation, no progress UI and no
                // sound.
                APvU(System.IntPtr.Zero, null, RecycleFlag.SHERB_NOCONFIRMATION | RecycleFlag.SHERB_NOPROGRESSUI | RecycleFlag.SHERB_NOSOUND);
                gPkG.GPkA.SPQC = 0;
                if (jPOD != null)
                {
                    // KPFh(false) is bracketed by RPFz(false) and RPFz(true), the same order used
                    // by the rescan handler.
                    jPOD.KPFh(false);
                    jPOD.RPFz(true);
                }
                // SPQC was set to 0 above, so these branches apply only if the jPOD calls changed
                // it again. Example: 10 before and 4 after gives PPcg 6; 10 before and 12 after
                // gives 2. If SPQC stays 0, PPcg keeps the count from before the clean.
                if ((gPkG.GPkA.SPQC > 0) && (gPkG.GPkA.PPcg > gPkG.GPkA.SPQC))
                {
                    gPkG.GPkA.PPcg = gPkG.GPkA.PPcg - gPkG.GPkA.SPQC;
                }
                else if ((gPkG.GPkA.SPQC > 0) && (gPkG.GPkA.SPQC >= gPkG.GPkA.PPcg))
                {
                    gPkG.GPkA.PPcg = gPkG.GPkA.SPQC - gPkG.GPkA.PPcg;
                }
                this.rPB5(new System.Action(this.zPmA));
                // IPPx is the counter that cPvC checks. GPPX, raised below, is the counter
                // compared against rPcn, so each clean uses up one allowed run.
                QP1b.oPPZ(QP1b.IPPx() + 1);
                if (flag)
                {
                    this.YPBx(true, true);
                }
                QP1b.xPP7(QP1b.GPPX() + 1);
                // Both values are written as strings as they stand after the reload.
                gPCY.LPC3.YPCM("RecycleCount", gPkG.GPkA.SPQC, Microsoft.Win32.RegistryValueKind.String);
                gPCY.LPC3.YPCM("RecycleSize", gPkG.GPkA.HPcX, Microsoft.Win32.RegistryValueKind.String);
                this.cPvC();
            }
            catch (Exception e)
            {
                IP12.gek("UCRecycleBin | BgRecycleBin_Clean_DoWork() | Exception - ", e.Message);
            }
        }

        /// <summary>
        /// Acts only when uP2E is set and IPPx is above zero. It writes "1" through dw8 and vPEU,
        /// then stores 1 or 0 from SVn in IsServerInformedForFreeCleaning, the value that DPvI and
        /// tPvq test.
        /// </summary>
        public void cPvC()
        {
            if (gPCY.LPC3.uP2E && QP1b.IPPx() > 0)
            {
                AVo.gVH.dw8("1");
                QP1b.vPEU("1");
                gPkG.GPkA.APcA.IsServerInformedForFreeCleaning = ((NVF.YVK.SVn(gPkG.GPkA.APcA.RzX(), gPkG.GPkA.APcA.FreeAppTrialKey, System.Convert.ToInt32(gPkG.GPkA.rPcn))) ? (1) : (0));
            }
        }

        /// <summary>
        /// Rescan handler for the recycle bin page. At or above the GPPX limit it shows the
        /// FreeTrialOverRB nag; otherwise it reloads the list.
        /// </summary>
        private void LPv2(object sender, RoutedEventArgs args)
        {
            try
            {
                if (QP1b.GPPX() >= gPkG.GPkA.rPcn)
                {
                    this.BPvw(eTrialNag.FreeTrialOverRB);
                }
                else
                {
                    // MPcl goes up by one before the reload and back down after it, with
                    // IPBZ(false, false) and IPBZ(true, false) framing the reload.
                    gPkG.GPkA.MPcl = gPkG.GPkA.MPcl + 1;
                    IPBZ(false, false);
                    // fPJd is set true here, so the later checks see false only if the calls in
                    // between clear it.
                    vP2g.fPJd = true;
                    jPOD.txtNoItemfound.Visibility = Visibility.Collapsed;
                    jPOD.RPFz(false);
                    jPOD.KPFh(false);
                    jPOD.RPFz(true);
                    this.TbRecycleBin.Content = this.jPOD;

                    if (gPkG.GPkA.HPcX == 0)
                    {
                        this.TbRecycleBin.Tag = null;
                    }
                    else
                    {
                        this.TbRecycleBin.Tag = Convert.ToString(OqG.PqA.rm8(gPkG.GPkA.HPcX));
                    }
                    if (vP2g.fPJd)
                    {
                        gPkG.GPkA.MPcl = gPkG.GPkA.MPcl - 1;
                        IPBZ(true, false);
                    }

                    // When fewer than one item remains, the "no item found" text is shown and fPJd
                    // is reset.
                    if (gPkG.GPkA.SPQC < 1 && vP2g.fPJd)
                    {
                        jPOD.txtNoItemfound.Text = hPGs.BPGj.LoadString("IDS_MSG_RESULT_REPAIR_NO_ITEM_FOUND");
                        jPOD.txtNoItemfound.Visibility = Visibility.Visible;
                        vP2g.fPJd = false;
                    }
                }
            }
            catch (Exception e)
            {
                IP12.gek("UCRecycleBin | RBRescanBtn_Click() | Exception - ", e.Message);
            }
        }
        #endregion

        #region "RCPControl Event"
        /// <summary>
        /// Handler wired to MalStopScanBtn; it only calls TPVT.
        /// </summary>
        private void RPvB(object sender, RoutedEventArgs args)
        {
            try
            {
                this.TPVT();
            }
            catch (Exception e)
            {
                IP12.gek("RCPStopBtn_Click()", e.Message);
            }
        }
        /// <summary>
        /// Stop handler for the RCP page; it acts only when the current scan area zPOG is RCP. If
        /// gPJ6 is false, it records RCPScanStatus "1" when APiX has entries and calls zP3s. UPQR
        /// is then set true. A null APiX throws here, the exception is logged, and UPQR stays
        /// unset.
        /// </summary>
        private void APvV(object sender, RoutedEventArgs args)
        {
            try
            {
                if (this.zPOG == ScanTypeArea.RCP)
                {
                    if (!vP2g.gPJ6)
                    {
                        if (gPkG.GPkA.APiX.Count > 0)
                        {
                            gPCY.LPC3.YPCM("RCPScanStatus", "1", Microsoft.Win32.RegistryValueKind.String);
                        }
                        kP3j.tP3n.zP3s();
                    }
                    gPkG.GPkA.UPQR = true;
                }
            }
            catch (Exception e)
            {
                IP12.gek("RCPStopBtn_Click()", e.Message);
            }
        }
        #endregion

        #region "Trail Version"
        /// <summary>
        /// Click handler that always opens the FreeTrialOver nag.
        /// </summary>
        private void JPvR(object sender, RoutedEventArgs args)
        {
            try
            {
                this.BPvw(eTrialNag.FreeTrialOver);
            }
            catch (Exception e)
            {
                IP12.gek("MainWindow | showTrailExpiredNag() -2 | Exception - ", e.Message);
            }
        }

        /// <summary>
        /// Shows the modal nag dialog. Any nag except BeforeExit becomes PlanExpired when
        /// NEDg.rEDl() is true.
        /// </summary>
        public void BPvw(eTrialNag nag = eTrialNag.FreeTrialOver)
        {
            CPsg.OPsp oPsp;
            try
            {
                if (nag != eTrialNag.BeforeExit)
                {
                    if (gPkG.GPkA.NEDg.rEDl())
                    {
                        nag = eTrialNag.PlanExpired;
                    }
                }

                this.CPwQ();
                oPsp = new CPsg.OPsp { GPsL = false };
                // CPsS is static and is set before ShowDialog, so the dialog can read the nag
                // type.
                CPsg.OPsp.CPsS = nag;
                // hPi9 stays true for as long as the dialog is open and is cleared after it
                // closes.
                gPkG.GPkA.hPi9 = true;
                oPsp.Activate();
                oPsp.Owner = this;
                this.rPBr();
                // uPBV before ShowDialog and JPBR after it bracket the modal dialog on this
                // window.
                this.uPBV(this);
                bool? nullable = oPsp.ShowDialog();
                this.JPBR(this);
                this.TPvy(false);
                // GPsL is false unless the dialog sets it. When true, the nag type picks the names
                // passed to gPBz; PlanExpired falls to the last branch and records
                // FreeTrialExpireNag.
                if (oPsp.GPsL)
                {
                    if (nag == eTrialNag.BeforeExit)
                    {
                        vP2g.DP1D = Nags.NagBeforeExit.ToString();
                        vP2g.sP1S = "ExitNag";
                    }
                    else if (nag == eTrialNag.UnlockProVersion)
                    {
                        vP2g.DP1D = Nags.NagUpgradeToPRO.ToString();
                        vP2g.sP1S = "UpgradeToPRONag";
                    }
                    else
                    {
                        vP2g.DP1D = Nags.NagFreeTrialOver.ToString();
                        vP2g.sP1S = "FreeTrialExpireNag";
                    }
                    this.gPBz(vP2g.sP1S, vP2g.DP1D);
                    this.zP8O(Nags.NagRegistration.ToString(), AppActions.Show.ToString());
                    this.IP8b(false);
                }
                gPkG.GPkA.hPi9 = false;
                oPsp = null;
            }
            catch (Exception e)
            {
                IP12.gek("MainWindow | showTrailExpiredNag() | Exception - ", e.Message);
            }
        }

        /// <summary>
        /// A lighter version of BPvw. There is no PlanExpired substitution, no hPi9 flag and no
        /// CPwQ or uPBV. When GPsL is set, it closes aPOt if present and calls gPBz with nulls.
        /// </summary>
        public void jPv8(eTrialNag nag = eTrialNag.FreeTrialOver)
        {
            CPsg.OPsp oPsp;
            try
            {
                oPsp = new CPsg.OPsp { GPsL = false };
                CPsg.OPsp.CPsS = nag;
                oPsp.Activate();
                oPsp.Owner = this;
                this.rPBr();
                bool? nullable = oPsp.ShowDialog();
                this.TPvy(false);
                if (oPsp.GPsL)
                {
                    if (this.aPOt != null)
                    {
                        this.aPOt.Close();
                        this.JPBR(this);
                    }
                    this.gPBz(null, null);
                    this.IP8b(false);
                }
                oPsp = null;
            }
            catch (Exception e)
            {
                IP12.gek("MainWindow | showTrailExpired_Nag() | Exception - ", e.Message);
            }
        }

        /// <summary>
        /// Shows the FreeTrialOver nag only when oED9() is false and aPEu() returns "1".
        /// </summary>
        public void tPvv()
        {
            try
            {
                if (!gPkG.GPkA.NEDg.oED9())
                {
                    if (QP1b.aPEu() == "1")
                    {
                        this.BPvw(eTrialNag.FreeTrialOver);
                    }
                }
            }
            catch (Exception e)
            {
                IP12.gek("MainWindow | showExpire_TrailNag | Exception - ", e.Message);
            }
        }
        #endregion

        #region "MalSpyWare"

        /// <summary>
        /// Clean handler for the malware page. It follows DPvI's rules but has no counter check and
        /// no confirmation box, and calls fPvm(true) directly.
        /// </summary>
        private void tPvq(object sender, RoutedEventArgs args)
        {
            try
            {
                if (!gPkG.GPkA.NEDg.rEDl())
                {
                    if (gPCY.LPC3.uP2E)
                    {
                        if (AVo.gVH.cww() != "1" && gPkG.GPkA.APcA.IsServerInformedForFreeCleaning != 1)
                        {
                            this.IP8b(true);
                        }
                        else
                        {
                            this.fPvm(true);
                        }
                    }
                    else
                    {
                        this.fPvm(true);
                    }
                }
                else
                {
                    this.BPvw(eTrialNag.FreeTrialOver);
                }
            }
            catch (Exception e)
            {
                IP12.gek("MalCleanBtn_Click()", e.Message);
            }
        }
        #endregion
        #endregion
    }
}
