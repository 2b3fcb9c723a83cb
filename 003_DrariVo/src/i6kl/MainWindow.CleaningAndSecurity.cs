/*
 * Runs the window's cleaning and security-status features. Each cleaning module (identity items,
 * junk, temp files) starts on the UI thread, does its deletion in a BackgroundWorker, and finishes
 * in a completion handler that refreshes results, counters and tab state. The userInitiated flag
 * is passed as the worker argument and copied into e.Result, so the completion handler knows
 * whether to re-enable the tabs. The clean-now path checks registration, asks for confirmation,
 * makes a restore point and registry backup on a worker, and only then starts every module with
 * userInitiated false. Shared counters on cqVA.pqVB are reset before a clean and read afterward to
 * work out what was removed. The rest reads Defender, firewall and automatic-update status,
 * searches for pending Windows updates off the UI thread, updates license controls, and downloads
 * and runs an installer named in the app settings.
 */
namespace i6kl
{
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media.Animation;

    public partial class MainWindow : System.Windows.Window
    {
        /// <summary>
        /// Starts an identity-item clean only when cqVA.pqVB.cqWp is above zero. Otherwise it just
        /// adds one to the X62q counter read through h6cg and written through N6c4, so the module
        /// is still counted during a multi-module run. With userInitiated true the right panel is
        /// hidden. With false (the call from oBgCreateBackUp_RunWorkerCompleted) the tabs are
        /// disabled instead, and the completion handler re-enables them.
        /// </summary>
        private void CleanAIP(bool userInitiated = true)
        {
            try
            {
                // rqto is zeroed before cleaning because the completion handler shows the
                // repaired-items summary only when rqto is above zero afterward. Without the
                // reset, a count from an earlier run would carry over.
                cqVA.pqVB.rqto = 0;
                if (cqVA.pqVB.cqWp > 0)
                {
                    // Swaps the idle indicator T6jp_Scan for the busy indicator T6jp1; the
                    // completion handler reverses this with T6jp.
                    W6XH((Action)delegate ()
                    {
                        T6jp_Scan.Visibility = System.Windows.Visibility.Collapsed;
                        T6jp1.Visibility = System.Windows.Visibility.Visible;
                    });
                    if (!userInitiated)
                    {
                        enableDisableTabs(false, true);
                    }
                    else
                    {
                        f_hideRightPanel();
                    }

                    // QqDp stays true for the whole identity clean and is cleared in
                    // oBgCleanAIP_RunWorkerCompleted just before the scanning panel is hidden.
                    cqVA.pqVB.QqDp = true;
                    // The control is created lazily. The same null check appears in DoWork and in
                    // the completion handler because any of the three may be the first to need it.
                    if (ucIdentityProtector == null)
                        ucIdentityProtector = new IdentityProtector.UCIdentityProtector(this);
                    // A fresh worker is made for each clean, so its lifetime ends with this one
                    // run.
                    System.ComponentModel.BackgroundWorker oBgCleanAIP = new System.ComponentModel.BackgroundWorker();
                    oBgCleanAIP.WorkerReportsProgress = true;
                    oBgCleanAIP.DoWork -= new System.ComponentModel.DoWorkEventHandler(oBgCleanAIP_DoWork);
                    oBgCleanAIP.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(oBgCleanAIP_RunWorkerCompleted);
                    oBgCleanAIP.DoWork += new System.ComponentModel.DoWorkEventHandler(oBgCleanAIP_DoWork);
                    oBgCleanAIP.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(oBgCleanAIP_RunWorkerCompleted);
                    // The bool travels to DoWork as e.Argument and comes back to the completion
                    // handler as e.Result.
                    oBgCleanAIP.RunWorkerAsync(userInitiated);


                }
                else
                {


                    // Nothing to clean: the module still counts as finished by adding one to the
                    // X62q counter, the same increment the completion handler makes after a real
                    // clean.
                    X62q.N6c4(X62q.h6cg() + 1);


                }


            }
            catch (System.Exception ex)
            {
                U62d.wV9("CleanAIP()", ex.Message);
            }
        }

        /// <summary>
        /// Runs on a worker thread and hands the clean to ucIdentityProtector.CleanItems with the
        /// userInitiated flag.
        /// </summary>
        private void oBgCleanAIP_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                if (ucIdentityProtector == null)
                    ucIdentityProtector = new IdentityProtector.UCIdentityProtector(this);

                // e.Result is set before CleanItems runs. If CleanItems throws and the catch below
                // logs it, the completion handler's (bool)e.Result cast still succeeds. With a
                // null result that cast would throw and skip the rest of the completion steps.
                e.Result = e.Argument;
                ucIdentityProtector.CleanItems((bool)e.Argument);

            }
            catch (System.Exception ex)
            {
                U62d.wV9("oBgCleanAIP_DoWork()", ex.Message);
            }
        }

        /// <summary>
        /// Puts the identity control back into its idle state (controls enabled, rescan enabled,
        /// stop hidden, previous scan reloaded). If anything was repaired, it shows the completed
        /// view and bumps the V6cn/o6c3 counter. It then always advances the shared N6c4 counter,
        /// restores the indicators and hides the scanning panel.
        /// </summary>
        private void oBgCleanAIP_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (ucIdentityProtector == null)
                    ucIdentityProtector = new IdentityProtector.UCIdentityProtector(this);
                ucIdentityProtector.IsVisibilityRequired = false;
                ucIdentityProtector.SetControlsEnabled(true);
                ucIdentityProtector.AIPRescanBtn.IsEnabled = true;
                ucIdentityProtector.AIPStopScanBtn.Visibility = System.Windows.Visibility.Collapsed;
                ucIdentityProtector.LoadPreviousScan();
                // rqto above zero means CleanItems repaired at least one item in this run, since
                // CleanAIP zeroed it beforehand.
                if (cqVA.pqVB.rqto > 0)
                {
                    TbIdentityProtection.Content = ucIdentityProtector;
                    setAIPCount();
                    string str = string.Format(vqdk.IqdW.LoadString("IDS_MSG_RESULT_REPAIR_ITEMS"), Convert.ToString(cqVA.pqVB.rqto));
                    // The count picks the string key: rqto = 1 uses IDS_MSG_RESULT_REPAIR_ITEM,
                    // and rqto = 3 uses IDS_MSG_RESULT_REPAIR_ITEMS formatted with "3".
                    if (cqVA.pqVB.rqto > 1)
                    {
                        str = string.Format(vqdk.IqdW.LoadString("IDS_MSG_RESULT_REPAIR_ITEMS"), Convert.ToString(cqVA.pqVB.rqto));
                    }
                    else
                    {
                        str = string.Format(vqdk.IqdW.LoadString("IDS_MSG_RESULT_REPAIR_ITEM"), Convert.ToString(cqVA.pqVB.rqto));
                    }


                    // The tab content ends up as the clean-completed control for "AIP" with a
                    // total of 0, replacing the ucIdentityProtector content set above.
                    TbIdentityProtection.Content = LoadCleanCompletedControl("AIP", 0);

                    X62q.V6cn(X62q.o6c3() + 1);

                }

                // Runs whether or not anything was repaired, so each CleanAIP call adds exactly
                // one to this counter: here, or in the nothing-to-clean branch.
                X62q.N6c4(X62q.h6cg() + 1);
                W6XH((Action)delegate ()
                {
                    T6jp1.Visibility = System.Windows.Visibility.Collapsed;
                    T6jp.Visibility = System.Windows.Visibility.Visible;
                });
                // e.Result holds the original userInitiated flag. Only the non-user path disabled
                // the tabs in CleanAIP, so only that path re-enables them.
                if (!(bool)e.Result)
                {
                    enableDisableTabs(true, true);
                }

                cqVA.pqVB.QqDp = false;
                HideScanningPanel(true, eFixAllModule.Identity);



            }
            catch (System.Exception ex)
            {
                U62d.wV9("oBgCleanAIP_RunWorkerCompleted()", ex.Message);
            }
        }

        /// <summary>
        /// Forwards to StopScanForIndividualModules with the fixed argument 5; any exception is
        /// logged and not rethrown.
        /// </summary>
        private void AIPStopScanBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                StopScanForIndividualModules(5);
            }
            catch (System.Exception ex)
            {
                U62d.wV9("AIPStopScanBtn_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Routed-event handler that calls U6XR(true); failures are logged under the name
        /// btnRescan_Click.
        /// </summary>
        public void k6bm(object a, System.Windows.RoutedEventArgs c)
        {
            try
            {
                U6XR(true);
            }
            catch (System.Exception ex)
            {
                U62d.wV9("btnRescan_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Starts the shared oDownloadProduct worker only when the AFR_TRY_IT_NOW setting holds a
        /// value and the worker is not already running. A missing or empty setting does nothing.
        /// Calling RunWorkerAsync on a busy BackgroundWorker throws InvalidOperationException,
        /// which the IsBusy check avoids.
        /// </summary>
        public void StartProductDownload()
        {
            try
            {
                string url = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["AFR_TRY_IT_NOW"]);
                if (!string.IsNullOrEmpty(url))
                {
                    if (!oDownloadProduct.IsBusy)
                    {
                        oDownloadProduct.WorkerReportsProgress = true;
                        // oDownloadProduct is a long-lived field. Removing each handler before
                        // adding it keeps exactly one subscription, however many times this method
                        // runs.
                        oDownloadProduct.DoWork -= new System.ComponentModel.DoWorkEventHandler(oDownloadProduct_DoWork);
                        oDownloadProduct.DoWork += new System.ComponentModel.DoWorkEventHandler(oDownloadProduct_DoWork);
                        oDownloadProduct.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(oDownloadProduct_RunWorkerCompleted);
                        oDownloadProduct.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(oDownloadProduct_RunWorkerCompleted);
                        oDownloadProduct.RunWorkerAsync(null);
                    }

                }
            }
            catch (System.Exception ex)

            {
                bDP.yDo.YDJ(string.Format("{0}|oDownloadProduct_RunWorkerCompleted()|Error:{1}", this, ex.Message));
            }
        }
        /// <summary>
        /// Runs after every download attempt, whatever its outcome, and refreshes the upgrade and
        /// license controls through m6bz; exceptions here are swallowed.
        /// </summary>
        private void oDownloadProduct_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                m6bz();
            }
            catch (System.Exception ex)
            {
            }
        }
        /// <summary>
        /// Shows the upgrade offer and then sets the license controls from the registration state
        /// returned by D6XU.
        /// </summary>
        public void m6bz()
        {
            ucSecurity.bdUpgradeOffer.Visibility = System.Windows.Visibility.Visible;

            bool isRegistered = D6XU();
            if (isRegistered)
            {
                UpdateLicenseStatus(true);
            }
            else
            {
                UpdateLicenseStatus(false);
            }
        }

        /// <summary>
        /// Clears LicenseStatus first so repeated calls do not stack text. When unregistered, it
        /// shows the buy button and upgrade text and writes the status label followed by a semibold
        /// trial run. When registered, it hides the buy button, sets the registered title, and
        /// leaves LicenseStatus empty.
        /// </summary>
        internal void UpdateLicenseStatus(bool registered)
        {
            ucSecurity.LicenseStatus.Inlines.Clear();
            if (!registered)
            {
                ucSecurity.btnBuyNow.Visibility = System.Windows.Visibility.Visible;
                ucSecurity.UpgradeNow.Content = vqdk.IqdW.LoadString("IDS_STR_HOME_UPGRADE_TEXT");

                ucSecurity.LicenseStatus.Inlines.Add(new System.Windows.Documents.Run(vqdk.IqdW.LoadString("IDS_STR_LICENSE_STATUS")));
                ucSecurity.LicenseStatus.Inlines.Add(new System.Windows.Documents.Run(" " + vqdk.IqdW.LoadString("IDS_ABOUT_US_Status_Trial")) { FontWeight = System.Windows.FontWeights.SemiBold });


            }
            else
            {
                ucSecurity.btnBuyNow.Visibility = System.Windows.Visibility.Collapsed;
                ucSecurity.UpgradeNow.Content = vqdk.IqdW.LoadString("IDS_STR_HOME_REGISTERVERSION_TITLE");
            }
        }
        /// <summary>
        /// Downloads the configured file into bDP.yDo.DownloadFolder() under the URL's last path
        /// segment. For example, a URL ending in setup.exe is saved as setup.exe in that folder. On
        /// success the file is run and, once that process exits, deleted.
        /// </summary>
        private void oDownloadProduct_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                int bytes = 0;
                string url = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["AFR_TRY_IT_NOW"]);
                string tempPath = bDP.yDo.DownloadFolder();
                string fileName = System.IO.Path.Combine(tempPath, System.IO.Path.GetFileName(url));

                // bytes is passed by reference so the download routine can report the byte count
                // back.
                pee.pex.eDownloadStatus valdown = DownloadFileWithResumeSupport(url, fileName, ref bytes);
                // On DownloadError the method returns before the cleanup below, so no delete is
                // attempted in that case.
                if (valdown == pee.pex.eDownloadStatus.DownloadError)
                {
                    this.Dispatcher.Invoke(() =>
                    {

                    });
                    return;
                }
                else if (valdown == pee.pex.eDownloadStatus.DownloadSucessFull)
                {
                    if (System.IO.File.Exists(fileName))
                    {
                        // With UseShellExecute false the file is started directly as an
                        // executable. WaitForExit blocks this worker until that process ends, so
                        // the delete below never runs while it is still in use.
                        System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo();
                        psi.CreateNoWindow = false;
                        psi.UseShellExecute = false;
                        psi.FileName = fileName;
                        try
                        {
                            using (System.Diagnostics.Process p = System.Diagnostics.Process.Start(psi))
                            {
                                p.WaitForExit();
                            }

                        }
                        catch (System.Exception ex)
                        {
                            bDP.yDo.YDJ(string.Format("{0}|oasoDownload_DoWork()|Error:{1}", this, ex.Message));
                        }
                    }

                }





                // Reached after a successful run or any status other than DownloadError. A failed
                // delete is tried once more, and a second failure falls to the outer catch and is
                // logged.
                if (System.IO.File.Exists(fileName))
                {
                    try
                    {
                        System.IO.File.Delete(fileName);
                    }
                    catch
                    {
                        System.IO.File.Delete(fileName);
                    }

                }




            }
            catch (System.Exception ex)
            {
                bDP.yDo.YDJ(string.Format("{0}|oasoDownload_DoWork()|Error:{1}", this, ex.Message));

            }
        }

        /// <summary>
        /// Passes ShowScanningIndicators to W6XH as a delegate; errors are logged under
        /// startAllGifWhileCleaning.
        /// </summary>
        private void StartAllGifWhileCleaning()
        {
            try
            {
                W6XH((Action)delegate ()
                {

                    ShowScanningIndicators();
                });
            }
            catch (System.Exception ex)
            {
                U62d.wV9("startAllGifWhileCleaning()", ex.Message);
            }
        }

        /// <summary>
        /// Calls T6AR for "TbOneClickCare" with false, true, then goes through the registration
        /// check in CleanNow.
        /// </summary>
        private void btnCleanNow_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                T6AR("TbOneClickCare", false, true);


                CleanNow(sender, e);
            }
            catch (System.Exception ex)
            {
                U62d.wV9("btnCleanNow_Click()", ex.Message);
            }
        }
        /// <summary>
        /// Registered users get the full clean through RunCleanProcess. Everyone else gets G6Bo(-1,
        /// "UpgradeNowOneClickCareNag") and nothing is cleaned.
        /// </summary>
        private void CleanNow(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                bool isRegistered = D6XU();
                if (isRegistered)
                {
                    RunCleanProcess();
                }
                else
                {
                    G6Bo(-1, "UpgradeNowOneClickCareNag");
                }
            }
            catch (System.Exception ex)
            {
                U62d.wV9("btnCleanNow_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Asks for confirmation with the IDS_MSG_DeleteFile_All message; a false answer leaves
        /// everything unchanged. On yes, it moves to the TbOneClickCare tab unless tab index 2 is
        /// already selected, disables the app tabs, switches the indicators to the busy state, and
        /// starts the backup worker. The module cleans begin only from that worker's completion
        /// handler.
        /// </summary>
        private void RunCleanProcess()
        {
            try
            {
                bool ret = Y6GT(vqdk.IqdW.LoadString("IDS_MSG_DeleteFile_All"));

                if (ret)
                {

                    if (APCTabControl.SelectedIndex != 2)
                    {
                        this.T6AR("TbOneClickCare", false, false);
                    }

                    DisableAllAppTabs();


                    enableDisableTabs(false, true);
                    W6XH((Action)delegate ()
                    {
                        T6uu.Visibility = System.Windows.Visibility.Visible;
                        T6uuRegistry.Visibility = System.Windows.Visibility.Hidden;
                        T6uujunkFile.Visibility = System.Windows.Visibility.Hidden;
                        T6uutemp.Visibility = System.Windows.Visibility.Hidden;
                        T6uuScan.Visibility = System.Windows.Visibility.Hidden;
                        T6jp1.Visibility = System.Windows.Visibility.Visible;
                    });

                    // Backup first, then cleaning: the modules are launched from
                    // oBgCreateBackUp_RunWorkerCompleted, so the restore point and registry backup
                    // are finished before any deletion starts.
                    System.ComponentModel.BackgroundWorker oBgCreateBackUp = new System.ComponentModel.BackgroundWorker();

                    oBgCreateBackUp.DoWork += new System.ComponentModel.DoWorkEventHandler(oBgCreateBackUp_DoWork);
                    oBgCreateBackUp.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(oBgCreateBackUp_RunWorkerCompleted);
                    oBgCreateBackUp.RunWorkerAsync(1000);

                }
            }
            catch (System.Exception ex)
            {
                U62d.wV9("runCleanProcess(): ", ex.Message);
            }
        }

        /// <summary>
        /// Creates the restore point and registry backup off the UI thread; a failure is logged,
        /// and the completion handler still starts the cleans.
        /// </summary>
        private void oBgCreateBackUp_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                createRestorePointAndTakeRegistryBackup();
            }
            catch (System.Exception ex)
            {
                U62d.wV9("oBgCreateBackUp_DoWork()", ex.Message);
            }
        }
        /// <summary>
        /// Launches every module with userInitiated false in this order: drivers, junk, temp, RCP,
        /// malware, identity. CleanJunk, CleanTempFile and CleanAIP each start their own worker and
        /// return at once, so their deletions overlap. N6c4(0) restarts the counter that each
        /// module's completion (or no-op path) increments. xqWJ false makes the junk completion use
        /// the pre-clean snapshot from DoWork as the cleaned amount.
        /// </summary>
        private void oBgCreateBackUp_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {

                StartAllGifWhileCleaning();
                ucScan.btnStopScan.Visibility = System.Windows.Visibility.Visible;
                cqVA.pqVB.xqWJ = false;
                X62q.N6c4(0);
                f_hideRightPanel();

                UpdateAllDrivers(false);

                CleanJunk(false);


                CleanTempFile(false);

                StartRCPClean(false, true);

                CleanMalwares(false);

                CleanAIP(false);



            }
            catch (System.Exception ex)
            {
                U62d.wV9("oBgCreateBackUp_RunWorkerCompleted()", ex.Message);
            }
        }

        /// <summary>
        /// Fills the three home-screen status labels, each with its full text as tooltip. The
        /// Defender label drops a "Microsoft " prefix ("Microsoft Defender Antivirus" shows as
        /// "Defender Antivirus"), while the tooltip keeps it. GetFirewallStatus has no own try, so
        /// a firewall COM failure lands in this catch and the update label is left unset.
        /// </summary>
        private void SetSecurityStatusOnHome()
        {
            try
            {
                string defenderStatus = a6F4();
                L67G.DefenderStatus.Text = defenderStatus.Replace("Microsoft ", "").Trim();
                L67G.DefenderStatus.ToolTip = defenderStatus;
                string firewallStatus = GetFirewallStatus();
                L67G.FirewalStatus.Text = firewallStatus;
                L67G.FirewalStatus.ToolTip = firewallStatus;
                string updateStatus = GetAutomaticUpdateStatus();
                L67G.UpdateStatus.Text = updateStatus;
                L67G.UpdateStatus.ToolTip = updateStatus;

            }
            catch (System.Exception ex)
            {
                U62d.wV9("SetSecurityStatusOnHome()", ex.Message);
            }
        }
        /// <summary>
        /// Returns the string produced by s6WG.E6Ww.n6Wo().
        /// </summary>
        public string a6F4()
        {
            string strSecurityStatus = string.Empty;

            strSecurityStatus = s6WG.E6Ww.n6Wo();


            return strSecurityStatus;
        }

        private string GetFirewallStatus()
        {
            // Get the Firewall settings 
            System.Type typeFwPolicy2 = System.Type.GetTypeFromProgID("HNetCfg.FwPolicy2");
            // Creates the firewall policy object from its ProgID. CurrentProfileTypes is a bitmask
            // of the profiles active now, and each set bit is checked on its own below.
            NetFwTypeLib.INetFwPolicy2 fwPolicy2 = (NetFwTypeLib.INetFwPolicy2)System.Activator.CreateInstance(typeFwPolicy2);
            int CurrentProfiles = fwPolicy2.CurrentProfileTypes;

            bool FWOn = false;
            // The firewall counts as on if any active profile has it enabled. For example, with
            // private and public active, private off and public on, FWOn ends true. Inactive
            // profiles are never read.
            if ((CurrentProfiles & (int)NetFwTypeLib.NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_DOMAIN) != 0)
            {
                FWOn = FWOn || fwPolicy2[NetFwTypeLib.NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_DOMAIN];
            }
            if ((CurrentProfiles & (int)NetFwTypeLib.NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PRIVATE) != 0)
            {
                FWOn = FWOn || fwPolicy2[NetFwTypeLib.NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PRIVATE];
            }
            if ((CurrentProfiles & (int)NetFwTypeLib.NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PUBLIC) != 0)
            {
                FWOn = FWOn || fwPolicy2[NetFwTypeLib.NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PUBLIC];
            }

            string strStatusFirewall = FWOn == false ? vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_FIREWALL_DISABLE") : vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_FIREWALL_ENABLE");


            return strStatusFirewall;
        }
        /// <summary>
        /// Clears the description, shows the checking text, and starts the background update
        /// search, which fills both fields again when it finishes.
        /// </summary>
        private void RefreshWindowsUpdates()
        {
            try
            {
                ucSecurity.UpdateStatusDesc.Text = "";
                ucSecurity.UpdateStatus.Text = vqdk.IqdW.LoadString("IDS_SE_CHECKING_FORUPDATE");
                StartWindowsUpdateCheck();





            }
            catch (System.Exception ex)
            {
                U62d.wV9("refreshWindowUpdates()", ex.Message);
            }
        }

        /// <summary>
        /// Swaps the update image for the busy animation and starts a fresh text buffer that DoWork
        /// fills. The -=/+= pairs keep a single subscription on the shared oBgWindowsUpdate worker
        /// across calls. The IsBusy check stops a second search from starting while one is still
        /// running.
        /// </summary>
        public void StartWindowsUpdateCheck()
        {
            ucSecurity.WindowsUpdateImage.Visibility = System.Windows.Visibility.Hidden;
            ucSecurity.WindowsUpdateGif.Visibility = System.Windows.Visibility.Visible;

            windowsUpdatesText = new System.Text.StringBuilder();
            oBgWindowsUpdate.DoWork -= new System.ComponentModel.DoWorkEventHandler(oBgWindowsUpdate_DoWork);
            oBgWindowsUpdate.DoWork += new System.ComponentModel.DoWorkEventHandler(oBgWindowsUpdate_DoWork);
            oBgWindowsUpdate.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(oBgWindowsUpdate_RunWorkerCompleted);
            oBgWindowsUpdate.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(oBgWindowsUpdate_RunWorkerCompleted);

            if (!oBgWindowsUpdate.IsBusy)
            {
                oBgWindowsUpdate.RunWorkerAsync();
            }


        }

        /// <summary>
        /// t6jM and J6jh are set by DoWork. With no pending updates, it shows the no-updates text
        /// and the last-installed row at height 13. Otherwise it shows the pending count between
        /// two string parts and collapses that row to height 0. Either way it shows the collected
        /// titles and puts the static image back in place of the animation.
        /// </summary>
        private void oBgWindowsUpdate_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (!t6jM)
            {
                ucSecurity.LastInstalledUpdated.Visibility = System.Windows.Visibility.Visible;
                ucSecurity.UpdateStatus.Text = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_NO_UPDATES_FOUND");
                ucSecurity.LastInstalledUpdated.Text = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_LATEST_UPDATES");
                ucSecurity.rdInstalledUpdates.Height = new System.Windows.GridLength(13.00);
            }
            else
            {
                ucSecurity.UpdateStatus.Text = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_UPDATE_FOUND") + " " + J6jh + " " + vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_UPDATE_FOUND1");
                ucSecurity.rdInstalledUpdates.Height = new System.Windows.GridLength(0.00);
                ucSecurity.LastInstalledUpdated.Visibility = System.Windows.Visibility.Collapsed;
            }



            ucSecurity.UpdateStatusDesc.Visibility = System.Windows.Visibility.Visible;
            ucSecurity.UpdateStatusDesc.Text = windowsUpdatesText.ToString();
            ucSecurity.scrlUpdateStatusDesc.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            ucSecurity.WindowsUpdateGif.Visibility = System.Windows.Visibility.Collapsed;
            ucSecurity.WindowsUpdateImage.Visibility = System.Windows.Visibility.Visible;


        }

        /// <summary>
        /// The session is created from the COM class with that CLSID and cast to UpdateSession.
        /// Online = false makes the searcher work without contacting the update service. Session
        /// and searcher creation sit outside the try, so a failure there ends DoWork with nothing
        /// appended.
        /// </summary>
        private void oBgWindowsUpdate_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            WUApiLib.UpdateSession session = (WUApiLib.UpdateSession)System.Activator.CreateInstance(System.Runtime.InteropServices.Marshal.GetTypeFromCLSID(new Guid("4CB43D7F-7EEE-4906-8698-60DA1C38F2FE")));
            WUApiLib.IUpdateSearcher searcher = session.CreateUpdateSearcher();
            searcher.Online = false;
            try
            {

                // The criterion asks for updates not yet installed. If any exist, the flag, the
                // count and one title per line are recorded. If none exist, up to five installed
                // titles are listed instead.
                WUApiLib.ISearchResult result = searcher.Search("IsInstalled=0");
                if (result.Updates.Count > 0)
                {
                    t6jM = true;
                    J6jh = result.Updates.Count;
                    foreach (WUApiLib.IUpdate update in result.Updates)
                    {
                        windowsUpdatesText.AppendLine(update.Title);
                    }
                }
                else
                {
                    t6jM = false;
                    windowsUpdatesText.Append(GetInstalledUpdates());
                }
            }


            catch (System.Exception ex)
            {
                // Search errors go into the same text the completion handler displays, so the user
                // sees the message in place of titles.
                windowsUpdatesText.AppendLine("Something went wrong: " + ex.Message);
            }

        }

        /// <summary>
        /// Maps the Automatic Updates notification level to a localized string. A level not covered
        /// by the switch returns the empty string, and a COM failure returns the error text.
        /// </summary>
        private string GetAutomaticUpdateStatus()
        {
            string returnVal = string.Empty;

            try
            {
                WUApiLib.AutomaticUpdates objAutomaticUpdates = (WUApiLib.AutomaticUpdates)System.Activator.CreateInstance(System.Runtime.InteropServices.Marshal.GetTypeFromCLSID(new Guid("BFE18E9C-6D87-4450-B37C-E02F0B373803")));

                WUApiLib.IAutomaticUpdatesSettings Settings = objAutomaticUpdates.Settings;
                WUApiLib.AutomaticUpdatesNotificationLevel autoUpdateOption = Settings.NotificationLevel;

                switch (autoUpdateOption)
                {
                    case WUApiLib.AutomaticUpdatesNotificationLevel.aunlNotConfigured:
                        returnVal = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_NOT_CONFIGURED");
                        break;
                    case WUApiLib.AutomaticUpdatesNotificationLevel.aunlDisabled:
                        returnVal = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_DISABLED");
                        break;
                    case WUApiLib.AutomaticUpdatesNotificationLevel.aunlNotifyBeforeDownload:
                        returnVal = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_NOTIFY_BEFORE_DOWNLOAD");
                        break;
                    case WUApiLib.AutomaticUpdatesNotificationLevel.aunlNotifyBeforeInstallation:
                        returnVal = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_NOTIFY_BEFORE_INSTALLTION");
                        break;
                    case WUApiLib.AutomaticUpdatesNotificationLevel.aunlScheduledInstallation:
                        returnVal = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_AUTOMATIC_INSTALL");
                        break;
                }
            }
            catch (System.Exception ex)
            {
                returnVal = "Error checking update settings: " + ex.Message;
            }

            return returnVal;
        }

        /// <summary>
        /// Lists installed update titles after a leading blank line, stopping at five. The counter
        /// is checked after each append, so with 12 installed updates exactly the first five in
        /// result order appear. Like DoWork, it searches with Online false, and its session setup
        /// is outside the try.
        /// </summary>
        private string GetInstalledUpdates()
        {
            System.Text.StringBuilder strInstalledUpdates = new System.Text.StringBuilder();
            WUApiLib.UpdateSession session = (WUApiLib.UpdateSession)System.Activator.CreateInstance(System.Runtime.InteropServices.Marshal.GetTypeFromCLSID(new Guid("4CB43D7F-7EEE-4906-8698-60DA1C38F2FE")));
            WUApiLib.IUpdateSearcher searcher = session.CreateUpdateSearcher();
            searcher.Online = false;
            try
            {

                int counter = 0;
                WUApiLib.ISearchResult result = searcher.Search("IsInstalled=1");

                strInstalledUpdates.AppendLine();
                foreach (WUApiLib.IUpdate update in result.Updates)
                {
                    counter++;
                    strInstalledUpdates.AppendLine(update.Title);

                    if (counter >= 5)
                    {
                        break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                strInstalledUpdates.AppendLine("Something went wrong: " + ex.Message);
            }

            return strInstalledUpdates.ToString();
        }

        /// <summary>
        /// Zeroes Dqtb and, on the user path, asks for confirmation and puts the junk results
        /// control into its cleaning state. The non-user path from the full clean skips the dialog
        /// because RunCleanProcess already asked. Both paths then reset the result list, show the
        /// scanning panel, set LqD7 true and start a worker whose completion handler sets LqD7 back
        /// to false.
        /// </summary>
        private void CleanJunk(bool userInitiated = true)
        {
            try
            {
                cqVA.pqVB.Dqtb = 0;
                if (userInitiated)
                {

                    W6XH((Action)delegate ()
                    {
                        T6jqScan.Visibility = System.Windows.Visibility.Collapsed;
                        T6jqJunkScan.Visibility = System.Windows.Visibility.Visible;

                    });
                    f_hideRightPanel();

                    // Declining returns here, before Q6w1, before LqD7 is set and before any
                    // worker starts.
                    if (!Y6GT(vqdk.IqdW.LoadString("STR_MSG_CLEANING_Junk")))
                        return;
                    Q6w1(true, eFixAllModule.Junk);
                    if (ucResultsJunk != null)
                    {
                        ucResultsJunk.JunkCleanBtn.Visibility = System.Windows.Visibility.Hidden;
                        ucResultsJunk.btnCleanNowUpper.Visibility = System.Windows.Visibility.Hidden;

                        ucResultsJunk.JunkRescanBtn.IsEnabled = false;
                        ucResultsJunk.JunkStopScanText.Text = vqdk.IqdW.LoadString("IDS_MSG_Cancel_Clean");
                        ucResultsJunk.ScanProgressDesc.Text = vqdk.IqdW.LoadString("IDS_HEADER_CLEANING");
                    }

                }
                // The results control is created if missing because both paths below write to it.
                if (ucResultsJunk == null)
                    ucResultsJunk = new JunkResults.UCResults_Junk();
                EnableDisableJunkControl(false);
                ucResultsJunk.txtJunkEntries.Text = "";

                ucResultsJunk.itemJunkCategory.ItemsSource = null;
                TbJunkCleaner.Content = ucResultsJunk;
                ucResultsJunk.InvokeShowScanningPanel();

                cqVA.pqVB.LqD7 = true;
                System.ComponentModel.BackgroundWorker oBgCleanJunk = new System.ComponentModel.BackgroundWorker();
                oBgCleanJunk.WorkerReportsProgress = true;
                oBgCleanJunk.DoWork += new System.ComponentModel.DoWorkEventHandler(oBgCleanJunk_DoWork);
                oBgCleanJunk.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(oBgCleanJunk_RunWorkerCompleted);
                oBgCleanJunk.RunWorkerAsync(userInitiated);
            }
            catch (System.Exception ex)
            {
                U62d.wV9("CleanJunk() ", ex.Message);
            }
        }

        /// <summary>
        /// Takes the pre-clean snapshot: Dqtb copies the item count nqWd, and TqtF holds the value
        /// of KqUA(). The completion handler compares these with the values left after deletion.
        /// </summary>
        private void oBgCleanJunk_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {

                X62q.W6SX(0);
                cqVA.pqVB.Dqtb = cqVA.pqVB.nqWd;
                cqVA.pqVB.TqtF = cqVA.pqVB.KqUA();

                // Set before the deletions so that the completion handler's (bool)e.Result cast
                // works even if a delete throws.
                e.Result = e.Argument;
                DeleteAllItems_SC((bool)e.Argument);
                RemoveRBJunk();
            }
            catch (System.Exception ex)
            {
                U62d.wV9("oBgCleanJunk_DoWork()", ex.Message);
            }
        }

        /// <summary>
        /// Calls a6AP with a zero window handle, no root path, and flags asking for no
        /// confirmation, sound or progress UI. It then clears the recycle-bin entries through
        /// SystemCleanerStore.DeleteRecycleBinCleaner. The returned hr is not checked.
        /// </summary>
        private void RemoveRBJunk()
        {
            try
            {
                int hr = 0;
                hr = a6AP(System.IntPtr.Zero, null, RecycleFlag.SHERB_NOCONFIRMATION | RecycleFlag.SHERB_NOSOUND | RecycleFlag.SHERB_NOPROGRESSUI);



                CleanerStore.SystemCleanerStore aa = new CleanerStore.SystemCleanerStore();
                aa.DeleteRecycleBinCleaner();
                aa = null;

            }
            catch (System.Exception ex)
            {
                U62d.wV9("RemoveRBJunk()", ex.Message);
            }
        }

        /// <summary>
        /// Calls b6Bl with the NagRegistration and Show names, then R6sm with E62n and H62x, then
        /// V6B7(false); failures are logged.
        /// </summary>
        public void BuyNow_Click(object a, System.Windows.RoutedEventArgs c)
        {
            try
            {
                this.b6Bl(Nags.NagRegistration.ToString(), AppActions.Show.ToString(), true, true, "", "", "", "", "");
                R6sm(E62n, H62x, false);
                V6B7(false);
            }
            catch (System.Exception ex)
            {
                U62d.wV9("btnBuyNow_Click_1()", ex.Message);
            }
        }
        /// <summary>
        /// Only logs a fixed message on each tab selection change.
        /// </summary>
        private void APCTabControl_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            try
            {
                U62d.wV9("APCTabControl_SelectionChanged():", "Called Hua h");
            }
            catch (System.Exception ex)
            {
                U62d.wV9("APCTabControl_SelectionChanged()", ex.Message);
            }
        }

        /// <summary>
        /// Calls G6Bo(-1, "") when the not-registered panel is clicked.
        /// </summary>
        private void pnlNotRegister_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                G6Bo(-1, "");
            }
            catch (System.Exception ex)
            {
                U62d.wV9("pnlNotRegister_MouseLeftButtonDown()", ex.Message);
            }
        }

        /// <summary>
        /// The label and image of the first option share one action: both call t6TW with null
        /// sender and args.
        /// </summary>
        private void lblFirstOption_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            t6TW(null, null);
        }

        private void imgFirstOption_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            t6TW(null, null);
        }

        /// <summary>
        /// The label and image of the second option both call z6Tk with null sender and args.
        /// </summary>
        private void lblSecondOption_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            z6Tk(null, null);
        }

        private void imgSecondOption_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            z6Tk(null, null);
        }

        /// <summary>
        /// Rebuilds the junk result list, works out how much was cleaned, records the count with
        /// W6SX, shows the completed view if anything was removed, and advances both the N6c4 and
        /// M6ck counters. The junk buttons are enabled only when junkResultItems is non-empty after
        /// loadSCResultData. ucResultsJunk is created at the top if missing, so the calls after the
        /// null check still reach a live control.
        /// </summary>
        private void oBgCleanJunk_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (ucResultsJunk == null)
                    ucResultsJunk = new JunkResults.UCResults_Junk();
                junkResultItems.Clear();
                loadSCResultData();
                setJunkResultGrid();
                long TotalCleaned;
                // When xqWJ is set, the snapshot becomes the difference from the post-clean
                // values. With 40 items before and nqWd reset to 0 by DeleteAllItems_SC, Dqtb
                // stays 40. If 5 items remained, Dqtb becomes 35. Likewise a TqtF of 500 against a
                // KqUA() of 120 gives 380. Abs keeps the result non-negative if the current value
                // exceeds the snapshot.
                if (cqVA.pqVB.xqWJ)
                {
                    cqVA.pqVB.Dqtb = System.Math.Abs(cqVA.pqVB.Dqtb - cqVA.pqVB.nqWd);
                    cqVA.pqVB.TqtF = System.Math.Abs(cqVA.pqVB.TqtF - cqVA.pqVB.KqUA());

                }


                TotalCleaned = cqVA.pqVB.TqtF;
                // When hqWk is set and D6XU reports unregistered, the total is passed through
                // F6tU.h6tV.NotBelowZero before it is shown.
                if (cqVA.pqVB.hqWk)
                {
                    if (!D6XU())
                    {
                        TotalCleaned = F6tU.h6tV.NotBelowZero(TotalCleaned);
                    }
                }


                X62q.W6SX(cqVA.pqVB.Dqtb);

                TbJunkCleaner.Tag = null;
                cqVA.pqVB.WqDk = false;
                if (cqVA.pqVB.Dqtb > 0)
                {
                    TbJunkCleaner.Content = LoadCleanCompletedControl("SC", TotalCleaned);
                }
                X62q.N6c4(X62q.h6cg() + 1);
                W6XH((Action)delegate ()
                {
                    T6jqJunkScan.Visibility = System.Windows.Visibility.Hidden;
                    T6jq.Visibility = System.Windows.Visibility.Visible;
                });
                // Tabs are re-enabled only when the clean was not user-initiated, matching the
                // path that disabled them.
                if (!(bool)e.Result)
                {
                    enableDisableTabs(true, true);
                }

                X62q.M6ck(X62q.U6cW() + 1);
                if (ucResultsJunk != null)
                {
                    ucResultsJunk.JunkCleanBtn.Visibility = System.Windows.Visibility.Visible;
                    ucResultsJunk.btnCleanNowUpper.Visibility = System.Windows.Visibility.Visible;
                    ucResultsJunk.JunkStopScanText.Text = vqdk.IqdW.LoadString("IDS_MSG_Cancel_Scan");
                    if (junkResultItems.Count > 0)
                    {
                        EnableDisableJunkControl(true);

                    }
                    else
                    {
                        EnableDisableJunkControl(false);
                    }
                }
                ucResultsJunk.InvokeShowScanHeader();
                cqVA.pqVB.LqD7 = false;
                HideScanningPanel(true, eFixAllModule.Junk);
                SetJunkTabItemsValue(false);

                j6AJ();

            }
            catch (System.Exception ex)
            {
                U62d.wV9("oBgCleanJunk_RunWorkerCompleted()", ex.Message);
            }
        }

        /// <summary>
        /// Category-wise variant of DeleteAllItems_SC. It runs only when nqWd is above zero. It
        /// empties the V6jN and N6jZ lists, zeroes vqtD and clears d6j6, deletes junk files and
        /// system-cleaner items for the given category, and records the outcome in the store. The
        /// inner try keeps a store failure from being reported as a deletion failure.
        /// </summary>
        private void DeleteCategoryItems(bool userInitiated, string catwiseCleaning)
        {
            try
            {
                if (cqVA.pqVB.nqWd > 0)
                {
                    if (!userInitiated)
                    {
                        enableDisableTabs(false, true);
                    }

                    V6jN.Clear();
                    N6jZ.Clear();
                    cqVA.pqVB.vqtD = 0;


                    d6j6 = false;

                    DeleteCategoryJunkFiles(catwiseCleaning);
                    DeleteAllItemsSystemCleanerWinCatWise(catwiseCleaning);

                    try
                    {
                        CleanerStore.SystemCleanerStore cleaner = new CleanerStore.SystemCleanerStore();
                        cleaner.UpdateSCDBAfterCleaning(V6jN, N6jZ);
                        cleaner = null;

                    }
                    catch (System.Exception ex)
                    {
                        U62d.wV9("deleteAllItems_SC() - inner", ex.Message);
                    }
                }
            }
            catch (System.Exception ex)
            {
                U62d.wV9("deleteAllItems_SC()", ex.Message);
            }
        }

        /// <summary>
        /// Deletes every junk and system-cleaner item when nqWd is above zero. It then clears the
        /// scanner's static cT8 and KTg collections, writes the last-status registry data, and
        /// updates the store. With sqWW set, the store update receives emptied lists. nqWd is
        /// zeroed afterward, which the junk completion handler's difference calculation depends on.
        /// </summary>
        private void DeleteAllItems_SC(bool userInitiated)
        {
            try
            {
                if (cqVA.pqVB.nqWd > 0)
                {
                    if (!userInitiated)
                    {
                        // Only the non-user path disables the tabs here. The user path already
                        // went through the confirmation and Q6w1 in CleanJunk.
                        enableDisableTabs(false, true);
                    }

                    V6jN.Clear();
                    N6jZ.Clear();
                    cqVA.pqVB.vqtD = 0;


                    d6j6 = false;

                    DeleteAllJunkFiles();
                    DeleteAllItemsSystemCleanerWinAll("");

                    try
                    {
                        JunkScan.JunkScanner.cT8.Clear();
                        JunkScan.JunkScanner.KTg.Clear();
                        setRegistrySCLastStatusJunkItems();

                        CleanerStore.SystemCleanerStore cleaner = new CleanerStore.SystemCleanerStore();
                        if (cqVA.pqVB.sqWW)
                        {
                            V6jN.Clear();
                            N6jZ.Clear();
                        }
                        cleaner.UpdateSCDBAfterCleaning(V6jN, N6jZ);
                        cleaner = null;
                        cqVA.pqVB.nqWd = 0;
                        junkResultItems.Clear();
                    }
                    catch (System.Exception ex)
                    {
                        U62d.wV9("deleteAllItems_SC() - inner", ex.Message);
                    }



                }
            }
            catch (System.Exception ex)
            {
                U62d.wV9("deleteAllItems_SC()", ex.Message);
            }
        }

        /// <summary>
        /// Takes the temp pre-clean snapshot (mqtj from LqWw, hqtR from cqUp()), deletes the items
        /// of the category passed as a string argument, then waits two seconds on the worker thread
        /// before switching the indicators to the busy layout.
        /// </summary>
        private void oBgCleanTemp_CatWise_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                string catWise = (string)e.Argument;
                cqVA.pqVB.mqtj = cqVA.pqVB.LqWw;
                cqVA.pqVB.hqtR = cqVA.pqVB.cqUp();
                DeleteAllItemsSystemCleanerTempCatWise(catWise);

                System.Threading.Thread.Sleep(2000);
                W6XH((Action)delegate ()
                {
                    T6uu.Visibility = System.Windows.Visibility.Visible;
                    T6uuRegistry.Visibility = System.Windows.Visibility.Hidden;
                    T6uujunkFile.Visibility = System.Windows.Visibility.Hidden;
                    T6uutemp.Visibility = System.Windows.Visibility.Hidden;
                    T6uuScan.Visibility = System.Windows.Visibility.Hidden;
                    T6jp1.Visibility = System.Windows.Visibility.Visible;
                });
            }
            catch (System.Exception ex)
            {
                U62d.wV9("OBgCleanTemp_CatWise_DoWork() ", ex.Message);
            }
        }
        /// <summary>
        /// Clears d6jg, refreshes temp tab values, care status, header count, OCC tag and the
        /// no-items view from LqWw, and offers the manual-fix upgrade dialog for Temp. It then
        /// resets the temp results control and rebuilds its grid after the scanning panel is
        /// hidden.
        /// </summary>
        private void oBgCleanTemp_CatWise_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (tempScanItem == null)
                    tempScanItem = new ScanItemViews.ucScanItems();
                d6jg = false;
                SetTempTabItemsValue(false);
                RefreshCareStatusOnUIThread();

                setTempCountOnHeader(cqVA.pqVB.LqWw);
                SetOCCTag();
                ShowHideNoItemFoundTemp(cqVA.pqVB.LqWw, false, "");

                ShowManualFixUpgradeDialog(eManualFixModule.Temp);

                if (ucResultsTemp != null)
                {
                    ucResultsTemp.HideScanningPanel();
                    ucResultsTemp.itemTempCategory.ItemsSource = null;

                }
                HideScanningPanel(true, eFixAllModule.Temp);
                setTempResultGrid();
            }
            catch (System.Exception ex)
            {
                U62d.wV9("OBgCleanTemp_CatWise_RunWorkerCompleted() ", ex.Message);
            }
        }
        /// <summary>
        /// Zeroes mqtj and, on the user path, asks for confirmation and puts the temp results
        /// control into its cleaning state; the full-clean path skips both. It then clears the
        /// entries, shows the delete indicator, sets HqD2 true and starts a worker that runs
        /// oBgCleanTemp_DoWork and oBgCleanTemp_RunWorkerCompleted, with the bool userInitiated as
        /// its argument.
        /// </summary>
        private void CleanTempFile(bool userInitiated = true)
        {
            try
            {
                cqVA.pqVB.mqtj = 0;
                if (userInitiated)
                {
                    f_hideRightPanel();

                    // Declining returns before Q6w1, before HqD2 is set and before any worker
                    // starts.
                    if (!Y6GT(vqdk.IqdW.LoadString("IDS_MSG_DeleteFile_All")))
                        return;

                    Q6w1(true, eFixAllModule.Temp);
                    if (ucResultsTemp != null)
                    {
                        ucResultsTemp.TempRescanBtn.Visibility = System.Windows.Visibility.Hidden;
                        ucResultsTemp.TempRescanBtn.IsEnabled = false;
                        ucResultsTemp.TempStopScanText.Text = vqdk.IqdW.LoadString("IDS_MSG_Cancel_Clean");
                    }
                }
                if (ucResultsTemp == null)
                    ucResultsTemp = new TempResultsScreen.ucResults_Temp();
                EnableDisableTempControl(false);
                ucResultsTemp.txtTempEntries.Text = "";

                TbTempFiles.Content = ucResultsTemp;

                W6XH((Action)delegate ()
                {
                    T6tqScan.Visibility = System.Windows.Visibility.Collapsed;
                    T6tqDelete.Visibility = System.Windows.Visibility.Visible;
                });
                cqVA.pqVB.HqD2 = true;
                System.ComponentModel.BackgroundWorker oBgCleanTemp_CatWise = new System.ComponentModel.BackgroundWorker();
                oBgCleanTemp_CatWise.WorkerReportsProgress = true;
                oBgCleanTemp_CatWise.DoWork += new System.ComponentModel.DoWorkEventHandler(oBgCleanTemp_DoWork);
                oBgCleanTemp_CatWise.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(oBgCleanTemp_RunWorkerCompleted);
                oBgCleanTemp_CatWise.RunWorkerAsync(userInitiated);
            }
            catch (System.Exception ex)
            {
                U62d.wV9("CleanTempFile() ", ex.Message);
            }

        }

    }
}
