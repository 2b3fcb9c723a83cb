/*
 * Builds and drives the Temp-files and Malware detail views of the main window, and opens regedit
 * at a chosen key. It also builds purchase, renewal, after-install and after-update web links for
 * each build type, and can start or stop the scan. It suspends or resumes two worker objects,
 * clears a stored repeat schedule from the settings database, and labels issue types with a damage
 * level based on running per-group counters. Most methods catch every exception and pass its
 * message to IP12.gek with a method tag, so callers get a default value instead of an exception.
 * The link methods all pick a URL builder from rPBQ(), and their launch targets depend on shared
 * static state in KP2B.BP22, gPkG.GPkA and gPCY.LPC3.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace UP29
{
    public partial class vP2g : Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        /// <summary>
        /// Builds a new Temp-files detail view, binds it to the TPJc collection and returns it. If
        /// anything throws, the error is logged and uPOZ is still returned. It may then be only
        /// partly set up, or it may be the earlier view if the constructor itself failed.
        /// </summary>
        private UPp8.hPpw MPBt()
        {
            try
            {
                // Records the view-details button click through zP8O before any UI work is done,
                // so the click is logged even if building the view fails.
                p6u.m6y.eUTM_BTN_TYPE buttonType = p6u.m6y.eUTM_BTN_TYPE.btnJunkPrivacyViewDetails;
                string text = buttonType.ToString();
                AppActions appActions = AppActions.BTN_Click;
                zP8O(text, appActions.ToString(), true, false, "", "", "", "", "");                
                this.uPOZ = new UPp8.hPpw();

                ((System.Windows.Controls.ItemsControl)this.uPOZ.TempResultListView).ItemsSource = TPJc;

                // Clean is only possible when the last scan left at least one entry; an empty list
                // disables it.
                if (TPJc.Count > 0)
                {
                    this.uPOZ.TempCleanBtn.IsEnabled = true;
                }
                else
                {
                    this.uPOZ.TempCleanBtn.IsEnabled = false;
                }

                // Marks Temp as the current scanner category, which other handlers in the window
                // read through tPOh.
                this.tPOh = eScannerCategory.Temp;
                this.uPOZ.TxtAppHeading.Text = hPGs.BPGj.LoadString("IDS_STR_TEMPFILE_HEADING");
                this.uPOZ.Temporary_Desc.Text = hPGs.BPGj.LoadString("IDS_STR_SCAN_TEMP_DETAILS_DESC");
                ((System.Windows.UIElement)this.uPOZ.TempResultListView).MouseRightButtonUp -= new System.Windows.Input.MouseButtonEventHandler(UPq7);
                ((System.Windows.UIElement)this.uPOZ.TempResultListView).MouseRightButtonUp += new System.Windows.Input.MouseButtonEventHandler(UPq7);
                // The entry line is rebuilt from scratch as a coloured count followed by a label.
                // For example, 5 entries gives "5 " in GP1o plus the "string22" resource, while 0
                // or 1 entry uses "IDS_STR_Item".
                this.uPOZ.txtTempEntries.Inlines.Clear();
                this.uPOZ.txtTempEntries.Inlines.Add(new System.Windows.Documents.Run(string.Concat(TPJc.Count, " "))
                {
                    Foreground = GP1o
                });

                if (TPJc.Count > 1)
                {
                    this.uPOZ.txtTempEntries.Inlines.Add(new System.Windows.Documents.Run(hPGs.BPGj.LoadString("string22")));
                }
                else
                {
                    this.uPOZ.txtTempEntries.Inlines.Add(new System.Windows.Documents.Run(hPGs.BPGj.LoadString("IDS_STR_Item")));
                }

                // The total size shown comes from the shared UPQU value, formatted by OqG.PqA.rm8,
                // and not from summing TPJc here.
                this.uPOZ.tbTempTotalSize.Text = OqG.PqA.rm8(gPkG.GPkA.UPQU);
                this.uPOZ.tbRecoverspaceTemp.Text = hPGs.BPGj.LoadString("IDS_STR_RECOVERABLE_SPACE") + " : ";
                this.uPOZ.TempRescanNowText.Text = hPGs.BPGj.LoadString("IDS_STR_SCAN_RESCAN");
                this.uPOZ.TempCleanNowText.Text = hPGs.BPGj.LoadString("IDS_MSG_Clean_Now");
                this.uPOZ.TempStopScanText.Text = hPGs.BPGj.LoadString("IDS_MSG_Cancel_Scan");

                // With more than 10 rows the fourth column (index 3) gets a minimum width of 110.
                if (TPJc.Count > 10)
                {
                    this.uPOZ.TempResultListView.Columns[3].MinWidth = 110.0;
                }

                this.uPOZ.txtFileName.Text = hPGs.BPGj.LoadString("IDS_FILE_NAME");
                this.uPOZ.txtDateModified.Text = hPGs.BPGj.LoadString("IDS_GRID_HEADER_DATE_MODIFIED");
                this.uPOZ.txtSize.Text = hPGs.BPGj.LoadString("IDS_UNINSTALL_COL_SIZE");
                ((System.Windows.UIElement)this.uPOZ.TempStopScanBtn).Visibility = System.Windows.Visibility.Collapsed;
                this.uPOZ.TempRescanBtn.Click -= new System.Windows.RoutedEventHandler(KPBG);
                this.uPOZ.TempRescanBtn.Click += new System.Windows.RoutedEventHandler(KPBG);
                this.uPOZ.TempCleanBtn.Click -= new System.Windows.RoutedEventHandler(rPBk);
                this.uPOZ.TempCleanBtn.Click += new System.Windows.RoutedEventHandler(rPBk);
                this.uPOZ.TempStopScanBtn.Click -= new System.Windows.RoutedEventHandler(YPBA);
                this.uPOZ.TempStopScanBtn.Click += new System.Windows.RoutedEventHandler(YPBA);
                // MPqI runs last, after the view is fully set up.
                this.MPqI();
            }
            catch (System.Exception ex)
            {
                this.IP12.gek("CategoryDetailsBtnJunk_Click() ", ex.Message);
            }

            return this.uPOZ;
        }

        /// <summary>
        /// Stop-scan button handler; it only hands off to TPVT and logs any failure.
        /// </summary>
        private void YPBA(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                this.TPVT();
            }
            catch (System.Exception ex)
            {
                this.IP12.gek("TempStopScanBtn_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Rescan handler for the Temp category. The trial check comes first, so an over-limit user
        /// only sees the nag and no scan state is touched.
        /// </summary>
        private void KPBG(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // When the count from wPPQ() has reached the rPcn limit, the FreeTrialOverTemp nag
                // is shown instead of scanning.
                if (this.QP1b.wPPQ() >= gPkG.GPkA.rPcn)
                {
                    this.BPvw(eTrialNag.FreeTrialOverTemp);
                    return;
                }

                // A view is created if none exists yet, because the steps below write into uPOZ
                // directly.
                if (this.uPOZ == null)
                {
                    this.uPOZ = new UPp8.hPpw();
                }

                // Counts another Temp rescan in the shared MPcl counter before the scan starts.
                ++gPkG.GPkA.MPcl;
                this.IPBZ(false, false);
                ((System.Windows.UIElement)this.uPOZ.TempStopScanBtn).Visibility = System.Windows.Visibility.Visible;
                ((System.Windows.UIElement)this.uPOZ.TempRescanBtn).Visibility = System.Windows.Visibility.Collapsed;
                // Clean is disabled and the old ItemsSource is cleared first, so stale results
                // can't be cleaned or shown while the new scan runs.
                this.uPOZ.TempCleanBtn.IsEnabled = false;
                ((System.Windows.Controls.ItemsControl)this.uPOZ.TempResultListView).ItemsSource = null;
                this.TbTempFiles.Content = this.uPOZ;
                // MPJk records which action is running (TempScan) before gPpO and ePvs(true) start
                // it.
                MPJk = APCAction.TempScan;
                this.uPOZ.gPpO();
                this.ePvs(true);
            }
            catch (System.Exception ex)
            {
                this.IP12.gek("TempRescanBtn_Click() ", ex.Message);
            }
        }

        /// <summary>
        /// Clean-button handler. It checks three gates in order and either shows a nag, calls IP8b,
        /// or starts cleaning through qPqD(true).
        /// </summary>
        private void rPBk(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // When rEDl() reports true, the FreeTrialOver nag is shown and nothing is cleaned.
                if (gPkG.GPkA.NEDg.rEDl())
                {
                    this.BPvw(eTrialNag.FreeTrialOver);
                    return;
                }

                // When uP2E is false, cleaning starts at once and the remaining check is skipped.
                if (!gPCY.LPC3.uP2E)
                {
                    gPkG.GPkA.wPQw = false;
                    this.qPqD(true);
                    return;
                }

                // This condition reduces to: cww() is not "1" and IsServerInformedForFreeCleaning
                // is not 1. Only then is IP8b(true) called instead of cleaning.
                if (!(!(AVo.gVH.cww() != "1") || gPkG.GPkA.APcA.IsServerInformedForFreeCleaning == 1))
                {
                    this.IP8b(true);
                    return;
                }

                // wPQw is cleared before qPqD starts the clean, the same as in the uP2E branch.
                gPkG.GPkA.wPQw = false;
                this.qPqD(true);
            }
            catch (System.Exception ex)
            {
                this.IP12.gek("TempCleanBtn_Click() ", ex.Message);
            }
        }

        /// <summary>
        /// Switches to the Malware category and returns the hPOd view. The view is filled through
        /// rPB5 with VPmT, and hPOd is returned even if a step threw.
        /// </summary>
        private kPpe.FPpr hPBf()
        {
            try
            {
                // The category is set before FPRe and the logged click, so both run with Malware
                // as the current category.
                this.tPOh = eScannerCategory.Malware;
                this.FPRe();
                p6u.m6y.eUTM_BTN_TYPE buttonType = p6u.m6y.eUTM_BTN_TYPE.btnMalwareViewDetails;
                string text = buttonType.ToString();
                AppActions appActions = AppActions.BTN_Click;
                this.zP8O(text, appActions.ToString(), true, false, "", "", "", "", "");
                rPB5(new System.Action(VPmT));
            }
            catch (System.Exception ex)
            {
                this.IP12.gek("loadMalwareResultView() ", ex.Message);
            }

            return this.hPOd;
        }

        /// <summary>
        /// Kills every running process named regedit. The catch is outside the loop, so if one Kill
        /// throws, the processes after it are left running.
        /// </summary>
        public void zPBi()
        {
            try
            {
                Process[] processesByName = Process.GetProcessesByName("regedit");
                for (int i = 0; i < processesByName.Length; i++)
                {
                    Process process = processesByName[i];
                    process.Kill();
                }
            }
            catch (System.Exception ex)
            {
                this.IP12.gek("killRegistry() ", ex.Message);
            }
        }

        /// <summary>
        /// Opens regedit at keyPath. Regedit starts at the key stored in the LastKey value under
        /// HKCU Applets\Regedit, so the method closes any open regedit, writes that value, then
        /// starts regedit.
        /// </summary>
        public void BPBc(string keyPath)
        {
            try
            {
                // Any open regedit is closed first, since a window that is already running does
                // not pick up the new LastKey.
                this.zPBi();
                // Trailing backslashes are trimmed before trailing asterisks. "A\B\\" becomes
                // "A\B", but "A\B\*" becomes "A\B\" because the backslash trim runs first.
                keyPath = keyPath.TrimEnd(new char[]
                {
                    '\\'
                });
                keyPath = keyPath.TrimEnd(new char[]
                {
                    '*'
                });
                // The key is opened writable; it is null when regedit has never stored its
                // settings for this user.
                Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Applets\\Regedit", true);
                if (registryKey != null)
                {
                    registryKey.SetValue("LastKey", keyPath);
                    registryKey.SetValue("LastKey", keyPath);
                    Process.Start("regedit.exe");
                    return;
                }
                // If the key is missing, regedit is started once so it creates its settings. It is
                // then killed and the key is opened again.
                Process.Start("regedit.exe");
                this.zPBi();
                registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Applets\\Regedit", true);
                // On the second attempt LastKey is written and regedit is started again. If the
                // key is still missing, nothing more happens.
                if (registryKey != null)
                {
                    registryKey.SetValue("LastKey", keyPath);
                    registryKey.SetValue("LastKey", keyPath);
                    Process.Start("regedit.exe");
                    return;
                }
            }
            catch (System.Exception ex)
            {
                this.IP12.gek("OpenToKey() ", ex.Message);
            }
        }

        /// <summary>
        /// Reads the build type from AVo.gVH.IvY.wzA() and casts it to eBuildType. On any exception
        /// it logs and returns NORMAL, so the link builders fall back to their default branch.
        /// </summary>
        private H1A.M1t.eBuildType rPBQ()
        {
            try
            {
                return (H1A.M1t.eBuildType)AVo.gVH.IvY.wzA();
            }
            catch (System.Exception ex)
            {
                this.IP12.gek("getBuildType() ", ex.Message);
            }

            return H1A.M1t.eBuildType.NORMAL;
        }

        /// <summary>
        /// Returns a tracking URL for url based on the build type, or an empty string if building
        /// it throws.
        /// </summary>
        public string QPBh(string url)
        {
            string text = string.Empty;
            try
            {
                H1A.M1t.eBuildType eBuildType = this.rPBQ();
                switch (eBuildType)
                {
                    case H1A.M1t.eBuildType.IPBUILD:
                        text = gPCY.LPC3.aPCp(url, null, null, false, false);
                        break;
                    case H1A.M1t.eBuildType.CMPBUILD:
                        text = gPCY.LPC3.fPCg(url, null, null, false, false);
                        break;
                    // Here the parameters are appended starting with "&", so url must already
                    // contain a query string. The product id sent is the fixed 13093, and the OS
                    // version comes from Environment.OSVersion.
                    default:
                        text = string.Format("{0}&utm_source={1}&utm_campaign={2}&utm_medium={3}&productid={4}&os={5}", new object[]
                        {
                            url,
                            AVo.gVH.owW(),
                            AVo.gVH.LRQ(),
                            AVo.gVH.qRf(),
                            13093,
                            Environment.OSVersion.Version
                        });
                        break;
                }
            }
            catch (System.Exception ex)
            {
                this.IP12.gek("GetScanTrakingFinalURL() ", ex.Message);
            }

            return text;
        }

        /// <summary>
        /// Opens the buy-now or renew page in the default handler. When source is one of three
        /// known notifier names, it is stored in the static DP1D and also used as tag, replacing
        /// any tag the caller passed.
        /// </summary>
        public void gPBz(string source = null, string tag = null)
        {
            try
            {
                string text;
                if (source == "notifierattentionnag")
                {
                    vP2g.DP1D = "notifierattentionnag";
                    tag = vP2g.DP1D;
                }
                else if (source == "notifiertrayissuesfoundnag")
                {
                    vP2g.DP1D = "notifiertrayissuesfoundnag";
                    tag = vP2g.DP1D;
                }
                else if (source == "notifiertraynagdisc50")
                {
                    vP2g.DP1D = "notifiertraynagdisc50";
                    tag = vP2g.DP1D;
                }

                // The base buy URL BP2V is reset on every call. It becomes oP2p when jam exists
                // and BjT() returns 1, and a fixed price page otherwise.
                if (vP2g.aPJY.jam != null && vP2g.aPJY.jam.BjT() == 1)
                {
                    KP2B.BP22.BP2V = KP2B.BP22.oP2p;
                }
                else
                {
                    KP2B.BP22.BP2V = "https://www.vendor-shop.example/price";
                }

                // tKR() supplies an extra value used only by the UPCF builder in the default
                // branch.
                text = this.YPJj.tKR();
                H1A.M1t.eBuildType eBuildType = this.rPBQ();
                // In each build type, CP2R is the target when rEDl() is true and BP2V otherwise.
                // Only the URL builder changes: aPCp, fPCg or UPCF.
                switch (eBuildType)
                {
                    case H1A.M1t.eBuildType.IPBUILD:
                        if (gPkG.GPkA.NEDg.rEDl())
                        {
                            System.Diagnostics.Process.Start(gPCY.LPC3.aPCp(KP2B.BP22.CP2R, source, tag, false, false));
                        }
                        else
                        {
                            System.Diagnostics.Process.Start(gPCY.LPC3.aPCp(KP2B.BP22.BP2V, source, tag, false, false));
                        }
                        break;
                    case H1A.M1t.eBuildType.CMPBUILD:
                        if (gPkG.GPkA.NEDg.rEDl())
                        {
                            System.Diagnostics.Process.Start(gPCY.LPC3.fPCg(KP2B.BP22.CP2R, source, tag, false, false));
                        }
                        else
                        {
                            System.Diagnostics.Process.Start(gPCY.LPC3.fPCg(KP2B.BP22.BP2V, source, tag, false, false));
                        }
                        break;
                    default:
                        if (gPkG.GPkA.NEDg.rEDl())
                        {
                            System.Diagnostics.Process.Start(gPCY.LPC3.UPCF(KP2B.BP22.CP2R, source, text, tag, false, false));
                        }
                        else
                        {
                            System.Diagnostics.Process.Start(gPCY.LPC3.UPCF(KP2B.BP22.BP2V, source, text, tag, false, false));
                        }
                        break;
                }
            }
            catch (System.Exception ex)
            {
                this.IP12.gek("FireBuyNowOrRenewLink() ", ex.Message);
            }
        }

        /// <summary>
        /// Works like gPBz but without the notifier source mapping, and its default branch builds
        /// the link with lPC9 instead of UPCF.
        /// </summary>
        public void KPVW(string source = null, string tag = null)
        {
            try
            {
                if (vP2g.aPJY.jam != null && vP2g.aPJY.jam.BjT() == 1)
                {
                    KP2B.BP22.BP2V = KP2B.BP22.oP2p;
                }
                else
                {
                    KP2B.BP22.BP2V = "https://www.vendor-shop.example/price";
                }

                string text = this.YPJj.tKR();
                H1A.M1t.eBuildType eBuildType = this.rPBQ();
                switch (eBuildType)
                {
                    case H1A.M1t.eBuildType.IPBUILD:
                        if (gPkG.GPkA.NEDg.rEDl())
                        {
                            System.Diagnostics.Process.Start(gPCY.LPC3.aPCp(KP2B.BP22.CP2R, source, tag, false, false));
                        }
                        else
                        {
                            System.Diagnostics.Process.Start(gPCY.LPC3.aPCp(KP2B.BP22.BP2V, source, tag, false, false));
                        }
                        break;
                    case H1A.M1t.eBuildType.CMPBUILD:
                        if (gPkG.GPkA.NEDg.rEDl())
                        {
                            System.Diagnostics.Process.Start(gPCY.LPC3.fPCg(KP2B.BP22.CP2R, source, tag, false, false));
                        }
                        else
                        {
                            System.Diagnostics.Process.Start(gPCY.LPC3.fPCg(KP2B.BP22.BP2V, source, tag, false, false));
                        }
                        break;
                    default:
                        if (gPkG.GPkA.NEDg.rEDl())
                        {
                            System.Diagnostics.Process.Start(gPCY.LPC3.lPC9(KP2B.BP22.CP2R, source, text, tag));
                        }
                        else
                        {
                            System.Diagnostics.Process.Start(gPCY.LPC3.lPC9(KP2B.BP22.BP2V, source, text, tag));
                        }
                        break;
                }
            }
            catch (System.Exception ex)
            {
                this.IP12.gek("FireBuyNowOrRenewLink() ", ex.Message);
            }
        }

		/// <summary>
		/// Returns a link for url without opening it. The builder is chosen by build type, tag is
		/// always null, and the two flags are passed through unchanged. It returns an empty string
		/// on failure.
		/// </summary>
		public string nPVP(string url, string source = null, bool flagOne = false, bool flagTwo = false)
        {
            string text = string.Empty;
            try
            {
                string text2 = this.YPJj.tKR();
                H1A.M1t.eBuildType eBuildType = this.rPBQ();
                switch (eBuildType)
                {
                    case H1A.M1t.eBuildType.IPBUILD:
                        if (gPkG.GPkA.NEDg.rEDl())
                        {
                            text = gPCY.LPC3.aPCp(url, source, null, flagOne, flagTwo);
                        }
                        else
                        {
                            text = gPCY.LPC3.aPCp(url, source, null, flagOne, flagTwo);
                        }
                        break;
                    case H1A.M1t.eBuildType.CMPBUILD:
                        if (gPkG.GPkA.NEDg.rEDl())
                        {
                            text = gPCY.LPC3.fPCg(url, source, null, flagOne, flagTwo);
                        }
                        else
                        {
                            text = gPCY.LPC3.fPCg(url, source, null, flagOne, flagTwo);
                        }
                        break;
                    default:
                        // Only the default branch uses the tKR() value, passing it to UPCF.
                        text = gPCY.LPC3.UPCF(url, source, text2, null, flagOne, flagTwo);
                        break;
                }
            }
            catch (System.Exception ex)
            {
                this.IP12.gek("FireBuyNowOrRenewLink() ", ex.Message);
            }

            return text;
        }

        /// <summary>
        /// Opens the after-install page. The AFTINSTS setting decides the target page and whether
        /// cP8J or the system default handler opens it. Launch timestamps are saved only after a
        /// launch that did not throw.
        /// </summary>
        public void pPVE(string source = null)
        {
            try
            {
                string empty = string.Empty;
                string text = "0";
                // AFTINSTS is read as a string; only the exact value "1" counts as set.
                text = gPCY.LPC3.YPCn("AFTINSTS");
                this.YPJj.tKR();
                H1A.M1t.eBuildType eBuildType = this.rPBQ();
                switch (eBuildType)
                {
                    case H1A.M1t.eBuildType.IPBUILD:
                        // FP2F is chosen when AFTINSTS is "1" and jPWB() is non-empty; in every
                        // other case oP2m is used.
                        if (text == "1" && this.QP1b.jPWB() != "")
                        {
                            empty = gPCY.LPC3.aPCp(KP2B.BP22.FP2F, "AfterInstall", null, false, false);
                        }
                        else
                        {
                            empty = gPCY.LPC3.aPCp(KP2B.BP22.oP2m, "AfterInstall", null, false, false);
                        }
                        break;
                    case H1A.M1t.eBuildType.CMPBUILD:
                        if (text == "1" && this.QP1b.jPWB() != "")
                        {
                            empty = gPCY.LPC3.fPCg(KP2B.BP22.FP2F, "AfterInstall", null, false, false);
                        }
                        else
                        {
                            empty = gPCY.LPC3.fPCg(KP2B.BP22.oP2m, "AfterInstall", null, false, false);
                        }
                        break;
                    default:
                        // The LangCode value read here is converted but not kept, so it has no
                        // effect on the URL.
                        Microsoft.Win32.RegistryKey langKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(AVo.gVH.PwF() + "\\lang", false);
                        if (langKey != null)
                        {
                            Convert.ToString(langKey.GetValue("LangCode", string.Empty));
                        }
                        if (text == "1" && this.QP1b.jPWB() != "")
                        {
                            // All ten placeholders are filled: tracking values come from kPkz,
                            // content/term/page are fixed to AfterInstall/Setup/install, and x-cid
                            // comes from OPiI() followed by aPCs().
                            empty = string.Format("{0}&utm_source={1}&utm_campaign={2}&affiliateid={3}&utm_medium={4}&utm_content={5}&utm_term={6}&page={7}&x-cid={8}{9}", new object[]
                            {
                                KP2B.BP22.FP2F,
                                gPkG.GPkA.kPkz("utm_source"),
                                gPkG.GPkA.kPkz("utm_campaign"),
                                gPkG.GPkA.kPkz("affiliateid"),
                                gPkG.GPkA.kPkz("utm_medium"),
                                "AfterInstall",
                                "Setup",
                                "install",
                                gPkG.GPkA.OPiI(),
                                gPCY.LPC3.aPCs()
                            });
                        }
                        else
                        {
                            empty = string.Format("{0}&utm_source={1}&utm_campaign={2}&affiliateid={3}&utm_medium={4}&utm_content={5}&utm_term={6}&page={7}&x-cid={8}{9}", new object[]
                            {
                                KP2B.BP22.oP2m,
                                gPkG.GPkA.kPkz("utm_source"),
                                gPkG.GPkA.kPkz("utm_campaign"),
                                gPkG.GPkA.kPkz("affiliateid"),
                                gPkG.GPkA.kPkz("utm_medium"),
                                "AfterInstall",
                                "Setup",
                                "install",
                                gPkG.GPkA.OPiI(),
                                gPCY.LPC3.aPCs()
                            });
                        }
                        break;
                }

                // If the base URL ends in "?", the appended "&utm_source=..." produces "?&", which
                // is collapsed to "?" so the first parameter is read correctly.
                if (empty.Contains("?&"))
                {
                    empty = empty.Replace("?&", "?");
                }

                // With AFTINSTS "1" the URL goes to cP8J(url, true); otherwise it goes straight to
                // Process.Start.
                if (text == "1")
                {
                    this.cP8J(empty, true);
                }
                else
                {
                    System.Diagnostics.Process.Start(empty);
                }

                // The same launch is recorded twice: as UTC ticks through cPWk and as local time
                // text through kPW2.
                azS.fz6.cPWk(DateTime.UtcNow.Ticks.ToString());
                this.QP1b.kPW2(System.DateTime.Now.ToString());
                text = null;
                empty = null;
            }
            catch (System.Exception ex)
            {
                this.IP12.gek("FireBuyNowOrRenewLink() ", ex.Message);
            }
        }

        /// <summary>
        /// Opens the after-update page, built from XP2O. The AFTUPDTS setting decides whether cP8J
        /// or Process.Start opens it. Unlike pPVE, it saves no timestamp.
        /// </summary>
        public void APVb(string source = null)
        {
            try
            {
                string empty = string.Empty;
                string text = "0";
                text = gPCY.LPC3.YPCn("AFTUPDTS");
                this.YPJj.tKR();
                H1A.M1t.eBuildType eBuildType = this.rPBQ();
                // The value read by CK8() is passed straight back through iKv() before the URL is
                // built.
                string updateValue = this.YPJj.CK8();
                this.YPJj.iKv(updateValue);
                switch (eBuildType)
                {
                    case H1A.M1t.eBuildType.IPBUILD:
                        empty = gPCY.LPC3.aPCp(KP2B.BP22.XP2O, "AfterUpdate", null, false, false);
                        break;
                    case H1A.M1t.eBuildType.CMPBUILD:
                        empty = gPCY.LPC3.fPCg(KP2B.BP22.XP2O, "AfterUpdate", null, false, false);
                        break;
                    default:
                        {
                            string text2 = string.Empty;
                            // The format places "utm_source=" right after XP2O with no separator,
                            // so XP2O is expected to end in "?" or "&". Index {1} is not
                            // referenced, so text2 never shows in the result.
                            empty = string.Format("{0}utm_source={2}&utm_campaign={3}&affiliateid={4}&utm_medium={5}&utm_content={6}&utm_term={7}&page={8}&x-cid={9}{10}", new object[]
                            {
                                KP2B.BP22.XP2O,
                                text2,
                                gPkG.GPkA.kPkz("utm_source"),
                                gPkG.GPkA.kPkz("utm_campaign"),
                                gPkG.GPkA.kPkz("affiliateid"),
                                gPkG.GPkA.kPkz("utm_medium"),
                                "AfterInstall",
                                "Setup",
                                "install",
                                gPkG.GPkA.OPiI(),
                                gPCY.LPC3.aPCs()
                            });
                            break;
                        }
                }

                // Collapses a "?&" pair to "?", the same as in pPVE.
                if (empty.Contains("?&"))
                {
                    empty = empty.Replace("?&", "?");
                }

                if (text == "1")
                {
                    this.cP8J(empty, true);
                }
                else
                {
                    System.Diagnostics.Process.Start(empty);
                }

                text = null;
                empty = null;
            }
            catch (System.Exception ex)
            {
                this.IP12.gek("FireAfterUpdateURL() ", ex.Message);
            }
        }

		/// <summary>
		/// Resumes the XPJo worker if it exists; any error is only logged.
		/// </summary>
		private void rPV5()
		{
			try
			{
				if (this.XPJo != null)
				{
					this.XPJo.Resume();
				}
			}
			catch (System.Exception ex)
			{
				this.IP12.gek("ResumeWorkerThread() ", ex.Message);
			}
		}

		/// <summary>
		/// Resumes the zPJN worker if it exists; any error is only logged.
		/// </summary>
		private void NPVy()
		{
			try
			{
				if (this.zPJN != null)
				{
					this.zPJN.Resume();
				}
			}
			catch (System.Exception ex)
			{
				this.IP12.gek("ResumeWorkerThreadASP() ", ex.Message);
			}
		}

		/// <summary>
		/// Suspends the zPJN worker if it exists; the matching call is NPVy.
		/// </summary>
		private void bPVu()
		{
			try
			{
				if (this.zPJN != null)
				{
					this.zPJN.Suspend();
				}
			}
			catch (System.Exception ex)
			{
				this.IP12.gek("SuspendWorkerThreadASP() ", ex.Message);
			}
		}

		/// <summary>
		/// Suspends the XPJo worker if it exists; the matching call is rPV5.
		/// </summary>
		private void bPVU()
		{
			try
			{
				if (this.XPJo != null)
				{
					this.XPJo.Suspend();
				}
			}
			catch (System.Exception ex)
			{
				this.IP12.gek("SuspendWorkerThread() ", ex.Message);
			}
		}

		/// <summary>
		/// Stops the running scan. It stores ALLScanStatus "1" and sets UPQR. Unless gPJ6 is set,
		/// it also marks RCPScanStatus when APiX has entries and calls zP3s(). It always ends with
		/// oPOk.kXe(true).
		/// </summary>
		private void TPVT()
		{
			try
			{
				gPCY.LPC3.YPCM("ALLScanStatus", "1", Microsoft.Win32.RegistryValueKind.String);
				gPkG.GPkA.UPQR = true;
				if (!vP2g.gPJ6)
				{
					if (gPkG.GPkA.APiX.Count > 0)
					{
						gPCY.LPC3.YPCM("RCPScanStatus", "1", Microsoft.Win32.RegistryValueKind.String);
					}
					kP3j.tP3n.zP3s();
				}
				vP2g.oPOk.kXe(true);
			}
			catch (System.Exception ex)
			{
				this.IP12.gek("stopscan() ", ex.Message);
			}
		}
		
		/// <summary>
		/// Looks at tblSchedule in Settings.db. If any row has 1 in its second column, it runs iPUo
		/// with iPfC(), clears Settings.mPST and deletes every row of the table.
		/// </summary>
		public void NPVI()
		{
			try
			{
				O0X.M0N paths = new O0X.M0N();
				xa1.aaO database = new xa1.aaO();
				int num = 0;
				bool flag = false;
				// The database file is found in the folder returned by vKY(); the table check that
				// follows skips everything if tblSchedule is absent.
				database.xa3(paths.vKY(), "Settings.db", false, true);
				bool flag2 = database.FaN("tblSchedule");
				if (flag2)
				{
					string strQuery = "select * from tblSchedule";
					System.Data.SQLite.SQLiteDataReader sQLiteDataReader = database.Mal(strQuery);
					while (sQLiteDataReader.Read())
					{
						// Column index 1 is the second column. One row equal to 1 is enough to set
						// the flag; the loop still reads all rows.
						if (sQLiteDataReader[1] != null)
						{
							num = Convert.ToInt32(sQLiteDataReader[1]);
							if (num == 1)
							{
								flag = true;
							}
						}
					}
					// The reader is closed before the delete, so the same connection can run the
					// delete command.
					sQLiteDataReader.Close();
					if (flag)
					{
						PPUd.QPUZ qPUZ = new PPUd.QPUZ();
						qPUZ.iPUo(gPkG.GPkA.iPfC());
						WelteRo.Forms.Settings.mPST = false;
						qPUZ = null;
						// The table's existence is checked again before the delete, after iPUo has
						// run.
						flag2 = database.FaN("tblSchedule");
						if (flag2)
						{
							database.dat("delete from tblSchedule");
						}
					}
				}
				// The connection is closed through WlV on the normal path.
				database.WlV.Close();
			}
			catch (System.Exception ex)
			{
				this.IP12.gek("DeleteRepeatSchedule() ", ex.Message);
			}
		}
		
		/// <summary>
		/// Maps an issue type to a damage-level label. Each matched type also adds one to its
		/// group's counter, and the label reflects that counter after the increment. Types 0, 34
		/// and any value above 44 match no group and return the "string165" text.
		/// </summary>
		private string hPVr(int issueType)
		{
			string text = hPGs.BPGj.LoadString("string165");
			try
			{
				// First group: types 1–13 and 16–23, counted in EPJR and rated by rPV2.
				bool flag = (issueType >= 1 && issueType <= 13) || (issueType >= 16 && issueType <= 23);
				if (flag)
				{
					this.EPJR++;
					text = this.mPVe(this.rPV2());
				}
				// Second group: types 14–15, 24–26 and 43, counted in NPJV and rated by DPVC.
				bool flag3 = (issueType >= 14 && issueType <= 15) || (issueType >= 24 && issueType <= 26) || issueType == 24 || issueType == 43;
				if (flag3)
				{
					this.NPJV++;
					text = this.mPVe(this.DPVC());
				}
				// Third group: types 27–33, 35, 38 and 44, counted in vPJw and rated by YPVB.
				bool flag6 = (issueType >= 27 && issueType <= 33) || issueType == 35 || issueType == 38 || issueType == 44;
				if (flag6)
				{
					this.vPJw++;
					text = this.mPVe(this.YPVB());
				}
				// Fourth group: types 36, 37 and 39–42, counted in FPJ8 and rated by vPVV. No type
				// falls into two groups, so at most one counter changes per call.
				bool flag8 = (issueType >= 39 && issueType <= 42) || issueType == 36 || issueType == 37;
				if (flag8)
				{
					this.FPJ8++;
					text = this.mPVe(this.vPVV());
				}
			}
			catch (Exception)
			{
			}
			return text;
		}
		
		/// <summary>
		/// Turns a level into display text: HIGH gives "string167", MEDIUM gives "string166", and
		/// LOW or any other level gives "string165". It returns an empty string if loading throws.
		/// </summary>
		private string mPVe(RCPDamageLevel level)
		{
			string result = string.Empty;
			try
			{
				bool flag = level == vP2g.RCPDamageLevel.DAMAGE_LEVEL_HIGH;
				if (flag)
				{
					result = hPGs.BPGj.LoadString("string167");
				}
				else
				{
					bool flag2 = level == vP2g.RCPDamageLevel.DAMAGE_LEVEL_MEDIUM;
					if (flag2)
					{
						result = hPGs.BPGj.LoadString("string166");
					}
					else
					{
						bool flag3 = level == vP2g.RCPDamageLevel.DAMAGE_LEVEL_LOW;
						if (flag3)
						{
							result = hPGs.BPGj.LoadString("string165");
						}
						else
						{
							result = hPGs.BPGj.LoadString("string165");
						}
					}
				}
			}
			catch (Exception)
			{
			}
			return result;
		}
		
		/// <summary>
		/// Rates the NPJV counter: 0–10 is LOW, 11–50 is MEDIUM and above 50 is HIGH. Only a
		/// negative count gives NOERRORS. After the first matching issue the count is 1, so the
		/// first rating is always LOW.
		/// </summary>
		private RCPDamageLevel DPVC()
		{
			RCPDamageLevel result = vP2g.RCPDamageLevel.DAMAGE_LEVEL_NOERRORS;
			try
			{
				bool flag = this.NPJV >= 0 && this.NPJV <= 10;
				if (flag)
				{
					result = vP2g.RCPDamageLevel.DAMAGE_LEVEL_LOW;
				}
				else
				{
					bool flag2 = this.NPJV > 10 && this.NPJV <= 50;
					if (flag2)
					{
						result = vP2g.RCPDamageLevel.DAMAGE_LEVEL_MEDIUM;
					}
					else
					{
						bool flag3 = this.NPJV > 50;
						if (flag3)
						{
							result = vP2g.RCPDamageLevel.DAMAGE_LEVEL_HIGH;
						}
						else
						{
							result = vP2g.RCPDamageLevel.DAMAGE_LEVEL_NOERRORS;
						}
					}
				}
			}
			catch (Exception)
			{
			}
			return result;
		}
		
		/// <summary>
		/// Rates the EPJR counter with the same bands: 0–10 LOW, 11–50 MEDIUM, above 50 HIGH, and
		/// NOERRORS only for a negative count. For example, the 11th matching issue raises the
		/// rating from LOW to MEDIUM.
		/// </summary>
		private RCPDamageLevel rPV2()
		{
			RCPDamageLevel result = vP2g.RCPDamageLevel.DAMAGE_LEVEL_NOERRORS;
			try
			{
				bool flag = this.EPJR >= 0 && this.EPJR <= 10;
				if (flag)
				{
					result = vP2g.RCPDamageLevel.DAMAGE_LEVEL_LOW;
				}
				else
				{
					bool flag2 = this.EPJR > 10 && this.EPJR <= 50;
					if (flag2)
					{
						result = vP2g.RCPDamageLevel.DAMAGE_LEVEL_MEDIUM;
					}
					else
					{
						bool flag3 = this.EPJR > 50;
						if (flag3)
						{
							result = vP2g.RCPDamageLevel.DAMAGE_LEVEL_HIGH;
						}
						else
						{
							result = vP2g.RCPDamageLevel.DAMAGE_LEVEL_NOERRORS;
						}
					}
				}
			}
			catch (Exception)
			{
			}
			return result;
		}
		
		/// <summary>
		/// Rates the vPJw counter with the same bands: 0–10 LOW, 11–50 MEDIUM, above 50 HIGH, and
		/// NOERRORS only for a negative count.
		/// </summary>
		private RCPDamageLevel YPVB()
		{
			RCPDamageLevel result = vP2g.RCPDamageLevel.DAMAGE_LEVEL_NOERRORS;
			try
			{
				bool flag = this.vPJw >= 0 && this.vPJw <= 10;
				if (flag)
				{
					result = vP2g.RCPDamageLevel.DAMAGE_LEVEL_LOW;
				}
				else
				{
					bool flag2 = this.vPJw > 10 && this.vPJw <= 50;
					if (flag2)
					{
						result = vP2g.RCPDamageLevel.DAMAGE_LEVEL_MEDIUM;
					}
					else
					{
						bool flag3 = this.vPJw > 50;
						if (flag3)
						{
							result = vP2g.RCPDamageLevel.DAMAGE_LEVEL_HIGH;
						}
						else
						{
							result = vP2g.RCPDamageLevel.DAMAGE_LEVEL_NOERRORS;
						}
					}
				}
			}
			catch (Exception)
			{
			}
			return result;
		}
		
		/// <summary>
		/// Rates the FPJ8 counter with the same bands: 0–10 LOW, 11–50 MEDIUM, above 50 HIGH, and
		/// NOERRORS only for a negative count. For example, the 51st matching issue raises the
		/// rating to HIGH.
		/// </summary>
		private RCPDamageLevel vPVV()
		{
			RCPDamageLevel result = vP2g.RCPDamageLevel.DAMAGE_LEVEL_NOERRORS;
			try
			{
				bool flag = this.FPJ8 >= 0 && this.FPJ8 <= 10;
				if (flag)
				{
					result = vP2g.RCPDamageLevel.DAMAGE_LEVEL_LOW;
				}
				else
				{
					bool flag2 = this.FPJ8 > 10 && this.FPJ8 <= 50;
					if (flag2)
					{
						result = vP2g.RCPDamageLevel.DAMAGE_LEVEL_MEDIUM;
					}
					else
					{
						bool flag3 = this.FPJ8 > 50;
						if (flag3)
						{
							result = vP2g.RCPDamageLevel.DAMAGE_LEVEL_HIGH;
						}
						else
						{
							result = vP2g.RCPDamageLevel.DAMAGE_LEVEL_NOERRORS;
						}
					}
				}
			}
			catch (Exception)
			{
			}
			return result;
		}
	}
}
