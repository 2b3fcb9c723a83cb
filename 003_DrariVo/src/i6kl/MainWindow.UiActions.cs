/*
 * Keeps the main window's WPF controls in step with the shared state object cqVA.pqVB for several
 * tools: malware, junk, temporary files, drivers, identity, startup, uninstall and old downloads,
 * plus the update, reboot and log-off prompts. Most methods read counters and flags from that
 * object (for example BqW4, QqW7, Iqts and malwareScanRunning) and set text, visibility and
 * enabled state on views held in window fields. Some of those views are created on demand when
 * their field is null, while others must already exist when the method runs. Display text comes
 * from vqdk.IqdW.LoadString by resource key. Update flows need a set order: CreateUpdateDialog
 * before ShowUpdateDialog and FinishDatabaseUpdate, while OfferAppUpdate builds its own dialog,
 * starts oBgUpdater, and then blocks on the modal dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;

namespace i6kl
{
    public partial class MainWindow : Window, IComponentConnector, IStyleConnector
    {
        #region TypeKeyValue
        /// <summary>
        /// Runs ItemActionSetter.Apply on every item in the pair's list, passing the pair's key along with each item;
        /// always returns true, so the result is only useful as a predicate that never filters.
        /// </summary>
        private bool M6Fz(KeyValuePair<string, List<ScanResults.UiT>> a)
        {
            List<ScanResults.UiT> items = a.Value;
            // One ItemActionSetter is built per call and holds the whole pair as Group and this
            // window as Owner, so every item in the list is passed to the same instance's Apply.
            items.ForEach(new ItemActionSetter { Group = a, Owner = this }.Apply);
            return true;
        }

        #endregion

        #region  private C#
        /// <summary>
        /// Matches when the key equals h6j4, or when the text after the key's first dot equals it.
        /// For example, key "abc.def" with h6j4 "def" gives IndexOf 3 and Substring(4) "def", so it
        /// matches. A key with no dot gives IndexOf -1 and Substring(0), so the whole key is
        /// compared again and the result is false.
        /// </summary>
        private bool B6p9(KeyValuePair<string, List<ScanResults.UiT>> a)
        {
            return !(a.Key == h6j4) ? (a.Key.Substring(a.Key.IndexOf(".") + 1) == h6j4) : true;
        }


        /// <summary>
        /// The gif is hidden only if malwareScanItem has been created, but HideScanningPanel(true,
        /// Malware) runs in either case.
        /// </summary>
        private void EndMalwareFix()
        {
            if (malwareScanItem != null)
            {
                malwareScanItem.ScanningGif.Visibility = System.Windows.Visibility.Hidden;
            }
            HideScanningPanel(true, eFixAllModule.Malware);
        }

        /// <summary>
        /// The user's answer to Y6GT decides the branch. Yes logs a line and calls w6C0.Ujo(6),
        /// while No clears wkC.gk2.WGN so that flag is no longer set.
        /// </summary>
        private void RebootAfterMalwareScan()
        {
            if (Y6GT(vqdk.IqdW.LoadString("IDS_REQUIRE_REBOOT")))
            {
                U62d.cV6("SPC Malware Scan - Rebooting System");
                w6C0.Ujo(6);
            }
            else
            {
                wkC.gk2.WGN = false;
            }
        }

        /// <summary>
        /// Uses the same IDS_REQUIRE_REBOOT prompt as RebootAfterMalwareScan, but passes 4 to
        /// w6C0.Ujo and, on No, clears LogOffRequired instead of WGN.
        /// </summary>
        private void LogOffAfterMalwareScan()
        {
            if (Y6GT(vqdk.IqdW.LoadString("IDS_REQUIRE_REBOOT")))
            {
                U62d.cV6("SPC Malware Scan - Force Log Off System");
                w6C0.Ujo(4);
            }
            else
            {
                wkC.gk2.LogOffRequired = false;
            }
        }


        /// <summary>
        /// Forwards with null sender and null event args, so ReStartPCBtn_Click runs without any of
        /// the hyperlink's own event data.
        /// </summary>
        private void RestartNowHyperlink_Click(object a, RoutedEventArgs c)
        {
            ReStartPCBtn_Click(null, null);
        }

        /// <summary>
        /// Same forwarding as the restart-now link, here to A6ss with both arguments null.
        /// </summary>
        private void RestartLaterHyperlink_Click(object a, RoutedEventArgs c)
        {
            A6ss(null, null);
        }

        /// <summary>
        /// Selects the tab at index 1 of APCTabControl.
        /// </summary>
        private void l6pL()
        {
            APCTabControl.SelectedIndex = 1;
        }

        /// <summary>
        /// Refreshes the malware results view. It creates the view if needed, binds category rows
        /// when F6CY has entries, enables or disables clean and rescan from the state flags, and
        /// copies F6CY.Count into BqW4 when allowed. It then switches between the no-scan-yet
        /// layout and the results layout.
        /// </summary>
        private void FillMalwareResults()
        {
            if ((object)ucMalwareResults == null)
            {
                ucMalwareResults = new MalwareScreen.H6HK();
            }
            // With an empty F6CY the list is unbound and both clean buttons are disabled, but
            // MalRescanBtn is left as it was.
            if (F6CY.Count == 0)
            {
                ucMalwareResults.itemMalwareCategory.ItemsSource = null;
                ucMalwareResults.MalCleanBtn.IsEnabled = false;
                ucMalwareResults.btnCleanNowUpper.IsEnabled = false;
            }
            else
            {
                ucMalwareResults.itemMalwareCategory.ItemsSource = null;
                // The rows are grouped from z6jq, while the empty test above reads F6CY, so the
                // two collections are consulted separately.
                List<CategoryRow> source = GroupMalwareByCategory(z6jq);
                ucMalwareResults.itemMalwareCategory.ItemsSource = source;
                // Cleaning and rescan are allowed only when neither Iqts, malwareScanRunning nor bqtw is set.
                if (!cqVA.pqVB.Iqts && !malwareScanRunning && !cqVA.pqVB.bqtw)
                {
                    ucMalwareResults.MalCleanBtn.IsEnabled = true;
                    ucMalwareResults.btnCleanNowUpper.IsEnabled = true;
                    ucMalwareResults.MalRescanBtn.IsEnabled = true;
                }
                else
                {
                    ucMalwareResults.MalCleanBtn.IsEnabled = false;
                    ucMalwareResults.btnCleanNowUpper.IsEnabled = false;
                    ucMalwareResults.MalRescanBtn.IsEnabled = false;
                }
            }
            // The count BqW4 is taken from F6CY only outside the Iqts and malwareScanRunning states, so it is
            // not overwritten in those states.
            if (!cqVA.pqVB.Iqts && !malwareScanRunning)
            {
                cqVA.pqVB.BqW4 = F6CY.Count;
            }

            // setMalwareCount runs on every call, after BqW4 has been updated in the states where
            // it is copied.
            setMalwareCount();
            // This check always passes, because ucMalwareResults was created at the top of the method when it
            // was null.
            if ((object)ucMalwareResults != null)
            {
                // The scanning message appears only when Iqts and malwareScanRunning are both set;
                // either one alone passes false and hides it.
                if (cqVA.pqVB.Iqts && malwareScanRunning)
                {
                    ucMalwareResults.ShowScanningMessage(true, "");
                }
                else
                {
                    ucMalwareResults.ShowScanningMessage(false, "");
                }
            }
            // This footer text stands in the results layout, but the no-scan branch below replaces
            // it with IDS_DU_SCAN_PERFORMED_YET_MALWARE_FOOTER.
            ucMalwareResults.txtTotalTracesMarked.Text = returnFooterString(false);
            // The no-scan layout needs both K6qD.m6qU.N6cf() equal to 0 and BqW4 equal to 0. For
            // example, N6cf() at 0 with BqW4 at 3 still takes the results layout.
            if (K6qD.m6qU.N6cf() == 0 && cqVA.pqVB.BqW4 == 0L)
            {
                ucMalwareResults.TxtAppHeading.Text = vqdk.IqdW.LoadString("IDS_SCAN_STATUS") + ": " + vqdk.IqdW.LoadString("IDS_STR_HEADER_ACTION_REQUIRED");
                ucMalwareResults.TxtAppHeading2.Inlines.Clear();
                ucMalwareResults.TxtAppHeading2.Inlines.Add(vqdk.IqdW.LoadString("IDS_NO_SCAN_PERFORMED_YET_MALWARE"));
                ucMalwareResults.txtNoItemfound.Text = vqdk.IqdW.LoadString("IDS_NO_SCAN_PERFORMED_YET_MALWARE");
                ucMalwareResults.txtTotalTracesMarked.Text = vqdk.IqdW.LoadString("IDS_DU_SCAN_PERFORMED_YET_MALWARE_FOOTER");
                ucMalwareResults.MalCleanBtn.Visibility = System.Windows.Visibility.Hidden;
                ucMalwareResults.MalRescanBtn.Visibility = System.Windows.Visibility.Hidden;
                ucMalwareResults.BtnMalwareCategoryScanned.Visibility = System.Windows.Visibility.Hidden;
                ucMalwareResults.btnMalwareStartScan.Visibility = System.Windows.Visibility.Visible;
                ucMalwareResults.txtTotalTracesMarked.Visibility = System.Windows.Visibility.Visible;
                ucMalwareResults.stkPnlMalwareHeader.Visibility = System.Windows.Visibility.Hidden;
                ucMalwareResults.TxtAppHeading2.FontWeight = System.Windows.FontWeights.Medium;
            }
            else
            {
                // The results layout shows the header stack again, but it does not restore the
                // clean, rescan and category buttons that the no-scan branch hid.
                ucMalwareResults.stkPnlMalwareHeader.Visibility = System.Windows.Visibility.Visible;
                ucMalwareResults.FontWeight = System.Windows.FontWeights.Normal;
                // The marked-items footer shows only when at least one item is counted and malwareScanRunning is
                // clear.
                if (cqVA.pqVB.BqW4 > 0 && !malwareScanRunning)
                {
                    ucMalwareResults.txtTotalTracesMarked.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    ucMalwareResults.txtTotalTracesMarked.Visibility = System.Windows.Visibility.Hidden;
                }
            }
        }
        /// <summary>
        /// Both this method and ShowUpdateCloseButton do nothing until updateDialog has been
        /// assigned.
        /// </summary>
        private void HideUpdateCloseButton()
        {
            if ((object)updateDialog != null)
            {
                updateDialog.btnUpdateClose.Visibility = System.Windows.Visibility.Hidden;
            }
        }
        private void ShowUpdateCloseButton()
        {
            if ((object)updateDialog != null)
            {
                updateDialog.btnUpdateClose.Visibility = System.Windows.Visibility.Visible;
            }
        }
        /// <summary>
        /// When driverUpdater.E6ur exists, D6Xz runs on h6CL before that window is closed. After
        /// that, Y6wF runs and the driver tab gets the completed view built for "DU" with a count
        /// of 0.
        /// </summary>
        private void FinishDriverUpdate()
        {
            if ((object)driverUpdater.E6ur != null)
            {
                h6CL.D6Xz(h6CL);
                driverUpdater.E6ur.Close();
            }
            Y6wF();
            TbDriverUpdater.Content = LoadCleanCompletedControl("DU", 0L);
        }
        private void HideDriverScanningGif()
        {
            if ((object)driverScanItem != null)
            {
                driverScanItem.ScanningGif.Visibility = System.Windows.Visibility.Hidden;
            }
        }
        /// <summary>
        /// A negative QqW7 is written back as 0 on the shared object, so -2 shows as "0" and stays
        /// 0 for later readers. The status tab and home count refresh even when driverScanItem is
        /// null.
        /// </summary>
        private void ShowDriverCount()
        {
            if (cqVA.pqVB.QqW7 < 0)
            {
                cqVA.pqVB.QqW7 = 0;
            }
            if ((object)driverScanItem != null)
            {
                driverScanItem.ItemViewDetails.Text = cqVA.pqVB.QqW7.ToString();
            }
            SetSystemStatusTabItemsValue(false);
            SetCountOnHome();
        }
        /// <summary>
        /// Header text by count: 0 uses the summary string with the no-items text, and any other
        /// value uses IDS_HEADER_NEW_Malware formatted with the count. For example, BqW4 = 5 takes
        /// the first branch, while BqW4 = 1 takes the else branch with the same header format plus
        /// the status tab refresh. A negative BqW4 also reaches the else branch.
        /// </summary>
        private void ShowMalwareCount()
        {

            // Counts above 1 only refresh the header and count; SetSystemStatusTabItemsValue runs only for 0 or 1.
            if (cqVA.pqVB.BqW4 > 1)
            {
                if ((object)ucMalwareResults != null)
                {
                    ucMalwareResults.TxtAppHeading.Inlines.Clear();
                    ucMalwareResults.TxtAppHeading.Inlines.Add(new System.Windows.Documents.Run(string.Format(vqdk.IqdW.LoadString("IDS_HEADER_NEW_Malware"), cqVA.pqVB.BqW4) + " "));
                }
                if ((object)malwareScanItem != null)
                {
                    malwareScanItem.ItemViewDetails.Text = cqVA.pqVB.BqW4.ToString();
                }
            }
            else
            {
                if ((object)ucMalwareResults != null)
                {
                    ucMalwareResults.TxtAppHeading.Inlines.Clear();
                    if (cqVA.pqVB.BqW4 == 0)
                    {
                        ucMalwareResults.TxtAppHeading.Inlines.Add(new System.Windows.Documents.Run(string.Format(vqdk.IqdW.LoadString("IDS_STR_SCAN_ASP_SUMMARY"), vqdk.IqdW.LoadString("IDS_STR_NO_ITEMS_FOUND")) + " "));
                    }
                    else
                    {
                        ucMalwareResults.TxtAppHeading.Inlines.Add(new System.Windows.Documents.Run(string.Format(vqdk.IqdW.LoadString("IDS_HEADER_NEW_Malware"), cqVA.pqVB.BqW4) + " "));
                    }
                }
                SetSystemStatusTabItemsValue(false);
                if ((object)malwareScanItem != null)
                {
                    malwareScanItem.ItemViewDetails.Text = cqVA.pqVB.BqW4.ToString();
                }
            }
            // SetMalwareTabItemsValue runs only when neither Iqts nor malwareScanRunning is set.
            if (!cqVA.pqVB.Iqts && !malwareScanRunning)
            {
                SetMalwareTabItemsValue(false);
            }
            // SetCountOnHome and setMalwareCategoryScannedTB run on every call, whichever branch
            // was taken above.
            SetCountOnHome();
            setMalwareCategoryScannedTB();
        }
        /// <summary>
        /// Pushes cqWp to the identity header, item text and no-item helper. Unlike the malware
        /// version, the tab refresh is gated only by Iqts, not by a running-scan flag.
        /// </summary>
        private void ShowIdentityCount()
        {
            if ((object)ucIdentityProtector != null)
            {
                ucIdentityProtector.ShowHeaderCount(cqVA.pqVB.cqWp);
            }
            if (!cqVA.pqVB.Iqts)
            {
                SetIdentityTabItemsValue(false);
            }
            if ((object)identityScanItem != null)
            {
                identityScanItem.ItemViewDetails.Text = cqVA.pqVB.cqWp.ToString();
            }
            ShowHideNoItemFoundIdentity(cqVA.pqVB.cqWp, false, "");
        }
        /// <summary>
        /// q6CE is cleared only after M6GB returns from showing the low-disk message.
        /// </summary>
        private void ShowLowDiskMessage()
        {
            M6GB(this, vqdk.IqdW.LoadString("IDS_SE_UPDATE_ERR_LOWDISK"), false);
            q6CE = false;
        }
        private void HideMalwareScanningGif()
        {
            if ((object)malwareScanItem != null)
            {
                malwareScanItem.ScanningGif.Visibility = System.Windows.Visibility.Hidden;
            }
        }
        /// <summary>
        /// Creates malwareScanItem if needed so its gif can be shown. ucMalwareResults is used
        /// without a null check, so it must already exist, for example from FillMalwareResults.
        /// </summary>
        private void Y6pW()
        {
            if ((object)malwareScanItem == null)
            {
                malwareScanItem = new ScanItemViews.ucScanItems();
            }
            malwareScanItem.ScanningGif.Visibility = System.Windows.Visibility.Visible;
            ucMalwareResults.ScanProgressDesc.Text = vqdk.IqdW.LoadString("IDS_HEADER_SCANNING_MAL");
            ucMalwareResults.AnalyzingPC.Text = vqdk.IqdW.LoadString("STR_MSG_Scanning_HEADER");
        }
        /// <summary>
        /// Used when a malware scan starts: the rescan button is visible only under Iqts, where the
        /// stop button is also hidden. The same two texts as Y6pW are set, in the opposite order.
        /// </summary>
        private void L6pk()
        {
            if ((object)malwareScanItem == null)
            {
                malwareScanItem = new ScanItemViews.ucScanItems();
            }
            malwareScanItem.ScanningGif.Visibility = System.Windows.Visibility.Visible;
            if (cqVA.pqVB.Iqts)
            {
                ucMalwareResults.MalRescanBtn.Visibility = System.Windows.Visibility.Visible;
                ucMalwareResults.MalStopScanBtn.Visibility = System.Windows.Visibility.Hidden;
            }
            else
            {
                ucMalwareResults.MalRescanBtn.Visibility = System.Windows.Visibility.Hidden;
            }
            // Rescan is disabled in both branches, so a visible rescan button cannot be clicked
            // while scanning.
            ucMalwareResults.MalRescanBtn.IsEnabled = false;
            ucMalwareResults.AnalyzingPC.Text = vqdk.IqdW.LoadString("STR_MSG_Scanning_HEADER");
            ucMalwareResults.ScanProgressDesc.Text = vqdk.IqdW.LoadString("IDS_HEADER_SCANNING_MAL");
        }
        /// <summary>
        /// Needs ucMalwareResults to be non-null; unlike the view fields above, it is not created
        /// here.
        /// </summary>
        private void ClearMalwareCategoryList()
        {
            ucMalwareResults.itemMalwareCategory.ItemsSource = null;
        }
        /// <summary>
        /// Unlike Y6pW, this does not create malwareScanItem, so nothing happens when the field is
        /// null.
        /// </summary>
        private void ShowMalwareScanningGif()
        {
            if ((object)malwareScanItem != null)
            {
                malwareScanItem.ScanningGif.Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// Creates junkScanItem when missing just to hide its gif, so later code that reads the
        /// field finds an instance.
        /// </summary>
        private void HideJunkScanningGif()
        {
            if ((object)junkScanItem == null)
            {
                junkScanItem = new ScanItemViews.ucScanItems();
            }
            junkScanItem.ScanningGif.Visibility = Visibility.Hidden;
        }
        /// <summary>
        /// Nothing happens when the dialog was never created. The field keeps its reference after
        /// Close, so a later call reaches the same instance again.
        /// </summary>
        private void CloseScanCompletedDialogAction()
        {
            if ((object)scanCompletedDialog != null)
            {
                // scanCompletedDialog is closed first, and D6Xz then runs on h6CL.
                scanCompletedDialog.Close();
                D6Xz(h6CL);
            }
        }
        /// <summary>
        /// Puts the existing ucResultsJunk back into the junk tab, then calls Q6w1 with true and
        /// the Junk module.
        /// </summary>
        private void ShowJunkCleaning()
        {
            TbJunkCleaner.Content = ucResultsJunk;
            Q6w1(true, eFixAllModule.Junk);
        }
        /// <summary>
        /// r6XI(this) runs before the dialog exists. The dialog is built with true, whereas
        /// OfferAppUpdate passes false, and its label shows DatabaseVersion. The dialog is not
        /// shown here; ShowUpdateDialog must follow.
        /// </summary>
        private void CreateUpdateDialog()
        {
            r6XI(this);
            updateDialog = new UpdateDownload.UpdatesDownloadProgress(true);
            updateDialog.Owner = this;
            updateDialog.Activate();
            // Label text is the database-version caption, then " : ", then
            // cqVA.pqVB.DatabaseVersion.
            updateDialog.lblNewAppVersion.Text = string.Format("{0} : {1}", vqdk.IqdW.LoadString("IDS_DATABASE_VERSION"), cqVA.pqVB.DatabaseVersion);
            updateDialog.btnUpdateClose.Visibility = System.Windows.Visibility.Visible;
            // Removing btnUpdateClose_MouseDown before adding it keeps a single handler on the close button even when
            // this code runs more than once on the same updateDialog.
            updateDialog.btnUpdateClose.MouseDown -= new MouseButtonEventHandler(btnUpdateClose_MouseDown);
            updateDialog.btnUpdateClose.MouseDown += new MouseButtonEventHandler(btnUpdateClose_MouseDown);
        }
        /// <summary>
        /// Blocks until the dialog closes. With a null updateDialog this throws
        /// NullReferenceException, so CreateUpdateDialog must run first.
        /// </summary>
        private void ShowUpdateDialog()
        {
            updateDialog.ShowDialog();
        }
        /// <summary>
        /// Closes the update dialog if there is one, runs D6Xz on this window, refreshes the shown
        /// database version, then picks the follow-up. For example, Q67V() true with no stop
        /// request starts StartASP_Scan(true); with a stop request, the success message shows if
        /// kqtr is set and setMalwareGridOnComplete runs.
        /// </summary>
        private void FinishDatabaseUpdate()
        {
            if ((object)updateDialog != null)
            {
                updateDialog.Close();
            }
            D6Xz(this);
            setDBVersionOnOverviewTab();
            // The StartASP_Scan branch wins over the success message; setMalwareGridOnComplete below depends only on
            // M6CC.Bn3(), so it can run after either branch.
            if (Q67V() && !M6CC.IsStopRequested())
            {
                StartASP_Scan(true);
            }
            else if (cqVA.pqVB.kqtr)
            {
                M6GB(this, vqdk.IqdW.LoadString("IDS_SE_UPDATE_SUCESS"), false);
            }
            if (M6CC.IsStopRequested())
            {
                setMalwareGridOnComplete();
            }
            // kqtr is cleared on every path through this method, so one set of the flag yields at
            // most one success message here.
            cqVA.pqVB.kqtr = false;
            U67U(false);
        }
        private void RefreshCareStatus()
        {
            SetOCCTag();
            SetSystemStatusTabItemsValue(false);
        }
        /// <summary>
        /// Does nothing while ucScan is null.
        /// </summary>
        private void ShowCheckingRestorePoint()
        {
            if ((object)ucScan != null)
            {
                ucScan.AnalyzingPC.Text = vqdk.IqdW.LoadString("STR_MSG_CHECKING_LAST_RESTORE_POINT");
                ucScan.ScanProgressDesc.Text = vqdk.IqdW.LoadString("STR_MSG_CHECKING_RESTORE_POINT");
            }
        }
        private void ShowJunkResults()
        {
            // junkScanItem has just been assigned if it was null, so the check that follows always passes.
            if ((object)junkScanItem == null)
            {
                junkScanItem = new ScanItemViews.ucScanItems();
            }
            junkScanItem.ScanningGif.Visibility = Visibility.Hidden;
            if ((object)junkScanItem != null)
            {
                // Tab values are refreshed, and then ucResultsJunk is replaced by a fresh
                // loadJunkResultView(true). Later methods such as ShowJunkScanning and
                // HideJunkStopButton therefore work on this new instance.
                SetJunkTabItemsValue(false);
                ucResultsJunk = loadJunkResultView(true);
                TbJunkCleaner.Content = ucResultsJunk;
                cqVA.pqVB.WqDk = true;
                ucResultsJunk.InvokeShowScanHeader();
                // Both the header count and the no-item text come from nqWd, and are set after the
                // new view has been placed in the tab.
                setJunkCountOnHeader(cqVA.pqVB.nqWd);
                ShowHideNoItemFoundJunk(cqVA.pqVB.nqWd, false, "");

            }
        }
        private void ShowTempResults()
        {
            // tempScanItem has just been assigned if it was null, so the check that follows always passes.
            if ((object)tempScanItem == null)
            {
                tempScanItem = new ScanItemViews.ucScanItems();
            }
            tempScanItem.ScanningGif.Visibility = System.Windows.Visibility.Hidden;
            // Unlike the junk flow, the no-item helper runs before ucResultsTemp is rebuilt below.
            ShowHideNoItemFoundTemp(cqVA.pqVB.LqWw, false, "");
            if ((object)tempScanItem != null)
            {
                ucResultsTemp = ShowTempFilesDetails(true);
                TbTempFiles.Content = ucResultsTemp;
                cqVA.pqVB.WqDW = true;
                ucResultsTemp.HideScanningPanel();
                // The no-scan text needs K6qD.m6qU.M6cv() equal to 0 and LqWw equal to 0.
                // Otherwise the description is formatted with mT7.fTp.ATr applied to
                // cqVA.pqVB.cqUp().
                if (K6qD.m6qU.M6cv() == 0 && cqVA.pqVB.LqWw == 0L)
                {
                    ucResultsTemp.TxtAppHeading.Text = vqdk.IqdW.LoadString("IDS_SCAN_STATUS") + ": " + vqdk.IqdW.LoadString("IDS_STR_HEADER_ACTION_REQUIRED");
                    ucResultsTemp.Temporary_Desc.Text = vqdk.IqdW.LoadString("IDS_NO_SCAN_PERFORMED_YET_TEMP");
                }
                else
                {
                    ucResultsTemp.Temporary_Desc.Text = string.Format(vqdk.IqdW.LoadString("IDS_HEADER_NEW_Temporary_DESC"), mT7.fTp.ATr(cqVA.pqVB.cqUp()));
                }
            }
        }
        /// <summary>
        /// Brings the window forward if it is minimized, then gives up if a blocking window is
        /// open. Otherwise it asks the user, checks Oqsf(), and runs oBgUpdater behind a modal
        /// progress dialog.
        /// </summary>
        private void OfferAppUpdate()
        {
            // Applies only when minimized: the window is shown if hidden, restored to Normal and
            // activated. Setting Topmost true then false raises it above other windows without
            // leaving it pinned.
            if (base.WindowState == WindowState.Minimized)
            {
                if (!base.IsVisible)
                {
                    Show();
                }
                base.WindowState = System.Windows.WindowState.Normal;
                Activate();
                base.Topmost = true;
                base.Topmost = false;
                base.Focus();
            }
            // Returns without prompting if any open window is one of the five listed types, for
            // example a Settings window or another UpdatesDownloadProgress.
            foreach (object window in System.Windows.Application.Current.Windows)
            {
                if (window is WelteRo.Forms.Settings || window is MessageDialogs.WPFMessageBox || window is UpdateDownload.UpdatesDownloadProgress || window is z6ff.X6fy || window is TrialOffer.FreeTrialExpiredNag)
                    return;
            }
            if (Y6GT(vqdk.IqdW.LoadString("IDS_UPDATER_APP_NEWUPDATE")))
            {
                // When Oqsf() returns false, ShowNotConnectedMessage is handed to W6XH as an
                // Action instead of starting the update.
                if (AqsZ.LqsN.Oqsf())
                {
                    // A busy oBgUpdater skips everything, including the dialog. RunWorkerAsync
                    // throws InvalidOperationException on a worker that is already running.
                    if (!oBgUpdater.IsBusy)
                    {
                        r6XI(this);
                        updateDialog = new UpdateDownload.UpdatesDownloadProgress(false);
                        updateDialog.Owner = this;
                        updateDialog.Activate();
                        // The label is set only when rqZp() returns non-null. The language code is
                        // lower-cased before the compare, so "EN" also picks
                        // IDS_MSG_NEW_APP_VERSION, and any other code picks IDS_BC_VERSION. Both
                        // are formatted with NewAppVersion.
                        if (gqNH.AqN5.rqZp() != null)
                        {
                            if ((gqNH.AqN5.rqZp()).YqNf().ToLower() != "en")
                                updateDialog.lblNewAppVersion.Text = string.Format(vqdk.IqdW.LoadString("IDS_BC_VERSION"), cqVA.pqVB.NewAppVersion);
                            else
                                updateDialog.lblNewAppVersion.Text = string.Format(vqdk.IqdW.LoadString("IDS_MSG_NEW_APP_VERSION"), cqVA.pqVB.NewAppVersion);
                        }

                        updateDialog.btnUpdateClose.Visibility = System.Windows.Visibility.Visible;
                        // Same remove-then-add pattern as in CreateUpdateDialog, so the close button holds btnUpdateClose_MouseDown
                        // only once.
                        updateDialog.btnUpdateClose.MouseDown -= new MouseButtonEventHandler(btnUpdateClose_MouseDown);
                        updateDialog.btnUpdateClose.MouseDown += new MouseButtonEventHandler(btnUpdateClose_MouseDown);
                        // z6jA is cleared before the worker starts.
                        z6jA = false;
                        // WorkerReportsProgress must be true before RunWorkerAsync, or
                        // ReportProgress calls from DoWork throw InvalidOperationException.
                        oBgUpdater.WorkerReportsProgress = true;
                        // DoWork and RunWorkerCompleted are added on every run and never removed
                        // here, so each later run adds another copy of oBgUpdater_DoWork and oBgUpdater_RunWorkerCompleted to oBgUpdater.
                        oBgUpdater.DoWork += new DoWorkEventHandler(oBgUpdater_DoWork);
                        oBgUpdater.RunWorkerCompleted += new RunWorkerCompletedEventHandler(oBgUpdater_RunWorkerCompleted);
                        oBgUpdater.RunWorkerAsync();
                        // ShowDialog blocks this method until updateDialog closes, so it runs after
                        // RunWorkerAsync has started the worker.
                        updateDialog.ShowDialog();
                    }
                }
                else
                {
                    W6XH(new System.Action(ShowNotConnectedMessage));
                }
            }
            else
            {
                // When the user turns down the update, kqtr is cleared, which FinishDatabaseUpdate also checks
                // before showing its success message.
                cqVA.pqVB.kqtr = false;
            }
        }

        private void ShowNotConnectedMessage()
        {
            M6GB(this, vqdk.IqdW.LoadString("IDS_UK_INTERNETNOTCONNECTED"), false);
        }
        /// <summary>
        /// Logs a line made of the window's Name followed by a fixed pipe-separated suffix, after
        /// the message call returns.
        /// </summary>
        private void ShowApplicationUpToDate()
        {
            M6GB(this, vqdk.IqdW.LoadString("IDS_UK_INTERNETNOTCONNECTED"), false);
            bDP.yDo.YDJ(string.Format("{0}|oBgCheckForUpdate_DoWork()|Inner: Application Up-to Date", Name));
        }

        private void ShowDefinitionsUpToDate()
        {
            M6GB(this, vqdk.IqdW.LoadString("IDS_ALLUPTODATE_DEFINITION"), false);
        }

        private void RefreshFooter()
        {
            updateFooter();
        }

        private void ShowNoInternetMessage()
        {
            M6GB(this, vqdk.IqdW.LoadString("IDS_UK_INTERNETNOTCONNECTED"), false);
        }

        /// <summary>
        /// sqWW is cleared before updateFooter runs.
        /// </summary>
        private void x6pu()
        {
            cqVA.pqVB.sqWW = false;
            updateFooter();
        }
        /// <summary>
        /// Returns true when a's path is absent from installedPrograms. ToLower uses the current
        /// culture, so "C:\App\a.exe" and "c:\app\A.EXE" match. A null FilePath on either side
        /// throws NullReferenceException.
        /// </summary>
        private bool IsRemovedProgram(InstalledProgram a)
        {
            // True when no item in installedPrograms has the same path, compared in lower case, so paths that
            // differ only in case count as duplicates.
            return !installedPrograms.Any((InstalledProgram n) => n.FilePath.ToLower() == a.FilePath.ToLower());
        }
        /// <summary>
        /// Each call scans the whole list, so checking n programs against m earlier ones costs n
        /// times m comparisons.
        /// </summary>
        private bool IsNewProgram(InstalledProgram a)
        {
            // Same case-insensitive duplicate check as IsRemovedProgram, but against previousInstalledPrograms.
            return !previousInstalledPrograms.Any((InstalledProgram n) => n.FilePath.ToLower() == a.FilePath.ToLower());
        }
        /// <summary>
        /// Resets the junk view for scanning: rescan is visible only under Iqts but disabled, clean
        /// is shown, start is hidden and the category list is unbound. junkScanItem is created if
        /// needed so its gif can be shown. ucResultsJunk must already exist.
        /// </summary>
        private void ShowJunkScanning()
        {
            ucResultsJunk.ScanProgressDesc.Text = vqdk.IqdW.LoadString("IDS_HEADER_SCANNING");
            if (!cqVA.pqVB.Iqts)
            {
                ucResultsJunk.JunkRescanBtn.Visibility = System.Windows.Visibility.Hidden;
            }
            else
            {
                ucResultsJunk.JunkRescanBtn.Visibility = System.Windows.Visibility.Visible;
            }
            ucResultsJunk.JunkCleanBtn.Visibility = System.Windows.Visibility.Visible;
            ucResultsJunk.JunkRescanBtn.IsEnabled = false;
            ucResultsJunk.btnJunkStartScan.Visibility = Visibility.Hidden;
            ucResultsJunk.itemJunkCategory.ItemsSource = null;
            if ((object)junkScanItem == null)
            {
                junkScanItem = new ScanItemViews.ucScanItems();
            }
            junkScanItem.ScanningGif.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Hides only the stop button, then re-enables the junk controls through
        /// EnableDisableJunkControl(true).
        /// </summary>
        private void HideJunkStopButton()
        {
            ucResultsJunk.JunkStopScanBtn.Visibility = System.Windows.Visibility.Hidden;
            EnableDisableJunkControl(true);
        }
        private void ShowDriverUpdateError()
        {
            driverUpdater.EnableDisableControls(true);
            driverUpdater.lstDriversScanned.Visibility = System.Windows.Visibility.Hidden;
            // The chained assignment sets btnCleanNowUpper.IsEnabled to false and uses that value
            // for CleanNow.IsEnabled.
            driverUpdater.CleanNow.IsEnabled = (driverUpdater.btnCleanNowUpper.IsEnabled = false);
            driverUpdater.txtNoItemfound.Visibility = System.Windows.Visibility.Hidden;
            // Chained assignment: DURescanBtn, scanNoItemfound and txtScanningPath all become
            // Visible, with the error text placed in txtScanningPath.
            driverUpdater.txtScanningPath.Visibility = (driverUpdater.scanNoItemfound.Visibility = (driverUpdater.DURescanBtn.Visibility = System.Windows.Visibility.Visible));
            driverUpdater.txtScanningPath.Text = vqdk.IqdW.LoadString("IDS_DU_ERORR_UPDATE");
        }
        /// <summary>
        /// Undoes the list and message part of the error layout, but leaves the clean and rescan
        /// buttons as they were.
        /// </summary>
        private void ShowDriverList()
        {
            driverUpdater.lstDriversScanned.Visibility = System.Windows.Visibility.Visible;
            driverUpdater.txtScanningPath.Visibility = (driverUpdater.scanNoItemfound.Visibility = System.Windows.Visibility.Hidden);
        }
        /// <summary>
        /// Builds a new nag each call, so the remove-then-add on its buttons meets no earlier
        /// handlers. The heading is singular only when QqW7 is exactly 1; 0 or 3 use
        /// IDS_DRIVERS_FOUND.
        /// </summary>
        private void H6p5()
        {
            driverUpdaterPurchaseNag = new f6ll.H6lv();
            driverUpdaterPurchaseNag.txtHeader.Text = vqdk.IqdW.LoadString("IDS_DU_PURCHASE_NAG_BEFORE_CLOSING");
            if (cqVA.pqVB.QqW7 == 1)
            {
                driverUpdaterPurchaseNag.TxtAppHeading.Text = string.Format(vqdk.IqdW.LoadString("IDS_DRIVER_FOUND"), cqVA.pqVB.QqW7);
            }
            else
            {
                driverUpdaterPurchaseNag.TxtAppHeading.Text = string.Format(vqdk.IqdW.LoadString("IDS_DRIVERS_FOUND"), cqVA.pqVB.QqW7);
            }
            driverUpdaterPurchaseNag.btnQuitNow.Visibility = Visibility.Visible;
            driverUpdaterPurchaseNag.Activate();
            driverUpdaterPurchaseNag.btnRegisterNowNag.Click -= new RoutedEventHandler(O6Tw);
            driverUpdaterPurchaseNag.btnRegisterNowNag.Click += new RoutedEventHandler(O6Tw);
            driverUpdaterPurchaseNag.btnQuitNow.Click -= new RoutedEventHandler(s6TG);
            driverUpdaterPurchaseNag.btnQuitNow.Click += new RoutedEventHandler(s6TG);
            // The owner is h6CL, not this window, and r6XI is applied to h6CL before the dialog
            // opens.
            driverUpdaterPurchaseNag.Owner = h6CL;
            g6BJ(driverUpdaterPurchaseNag.MainGrid);
            r6XI(h6CL);
            // H62x gets the enum name of NagBeforeExit, and E62n a fixed tag. Both are set before
            // ShowDialog, so they hold these values while the nag is open.
            Nags nag = Nags.NagBeforeExit;
            H62x = nag.ToString();
            E62n = "UpgradeNowDriverUpdaterNag";
            driverUpdaterPurchaseNag.ShowDialog();
        }
        private void ShowMalwareCleaning()
        {
            ucMalwareResults.AnalyzingPC.Text = vqdk.IqdW.LoadString("IDS_OCC_CLEANING_TITILE");
            ucMalwareResults.ScanProgressDesc.Text = vqdk.IqdW.LoadString("IDS_HEADER_CLEANING_MAL");
        }

        /// <summary>
        /// Tag is null when lqt1 is 0 and the boxed count otherwise, so a count of 0 leaves the tab
        /// with no tag value.
        /// </summary>
        private void ShowOldDownloads()
        {
            TbOldDownloadedFiles.Content = ucOldDownloads;

            if (cqVA.pqVB.lqt1 == 0)
                TbOldDownloadedFiles.Tag = null;
            else
                TbOldDownloadedFiles.Tag = cqVA.pqVB.lqt1;
        }

        /// <summary>
        /// bqDN is cleared and the view is re-enabled before it is placed in the tab. The no-item
        /// text appears when fqtt is below 1, and this method never hides it again.
        /// </summary>
        private void ShowStartupResults()
        {
            cqVA.pqVB.bqDN = false;
            ucStartup.HideLoadingOverlay();
            enableDisableStartupManager(true);
            SetStartupManagerTabItemsValue(false);
            TbStartup.Content = ucStartup;
            if (cqVA.pqVB.fqtt < 1L)
            {
                ucStartup.txtNoItemfound.Text = vqdk.IqdW.LoadString("IDS_MSG_RESULT_REPAIR_NO_ITEM_FOUND");
                ucStartup.txtNoItemfound.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// The scan-completed dialog opens only when Xqtk is above 0, Iqts is clear and tab index
        /// 12 is the one selected.
        /// </summary>
        private void ShowUninstallResults()
        {
            cqVA.pqVB.wqDZ = false;
            enableDisableUninstallManager(true);
            TbUninstall.Content = ucUninstall;
            SetUninstallManagerTabItemsValue(false);
            if (cqVA.pqVB.Xqtk < 1L)
            {
                ucUninstall.txtNoItemfound.Text = vqdk.IqdW.LoadString("IDS_MSG_RESULT_REPAIR_NO_ITEM_FOUND");
                ucUninstall.txtNoItemfound.Visibility = System.Windows.Visibility.Visible;
            }
            ucUninstall.colsDefault.Visibility = System.Windows.Visibility.Visible;
            if (cqVA.pqVB.Xqtk > 0 && !cqVA.pqVB.Iqts && APCTabControl.SelectedIndex == 12)
            {
                h6CL.ShowScanCompletedDialog(eTab.TbUninstall);
            }
        }
        /// <summary>
        /// Outside Iqts, the stop button gives way to an enabled rescan button and the junk
        /// controls are re-enabled.
        /// </summary>
        private void FinishJunkScanView()
        {
            if (!cqVA.pqVB.Iqts)
            {
                ucResultsJunk.JunkStopScanBtn.Visibility = System.Windows.Visibility.Hidden;
                ucResultsJunk.JunkRescanBtn.Visibility = System.Windows.Visibility.Visible;
                ucResultsJunk.JunkRescanBtn.IsEnabled = true;
                EnableDisableJunkControl(true);
            }
            // When F6CM is set, jqta is reduced by one before enableDisable_IndividualScan runs.
            if (F6CM)
            {
                cqVA.pqVB.jqta--;
                enableDisable_IndividualScan(true, false);
            }
        }
        /// <summary>
        /// Mirrors ShowJunkScanning for temporary files, and also disables both clean buttons.
        /// ucResultsTemp must already exist, while tempScanItem is created if needed.
        /// </summary>
        private void ShowTempScanning()
        {
            ucResultsTemp.ScanProgressDesc.Text = vqdk.IqdW.LoadString("IDS_HEADER_SCANNING");
            if ((object)tempScanItem == null)
            {
                tempScanItem = new ScanItemViews.ucScanItems();
            }
            ucResultsTemp.btnTempStartScan.Visibility = System.Windows.Visibility.Hidden;
            ucResultsTemp.TempCleanBtn.Visibility = System.Windows.Visibility.Visible;
            tempScanItem.ScanningGif.Visibility = System.Windows.Visibility.Visible;
            if (cqVA.pqVB.Iqts)
            {
                ucResultsTemp.TempRescanBtn.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                ucResultsTemp.TempRescanBtn.Visibility = System.Windows.Visibility.Hidden;
            }
            ucResultsTemp.TempRescanBtn.IsEnabled = false;
            ucResultsTemp.TempCleanBtn.IsEnabled = false;
            ucResultsTemp.btnCleanNowUpper.IsEnabled = false;
        }

        /// <summary>
        /// Hides only the stop button, then re-enables the temp controls through
        /// EnableDisableTempControl(true).
        /// </summary>
        private void HideTempStopButton()
        {
            ucResultsTemp.TempStopScanBtn.Visibility = System.Windows.Visibility.Hidden;
            EnableDisableTempControl(true);
        }
        #endregion
    }

}
