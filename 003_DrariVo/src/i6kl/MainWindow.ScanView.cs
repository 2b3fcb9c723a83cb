/*
 * Builds and refreshes the scan results screen and the home page summary drawn from the same scan
 * counts. loadScanControl creates the ScanControl and its six result cards when their fields are
 * still null and reuses them on later calls. It fills their texts from IqdW.LoadString keys and
 * counts read from cqVA.pqVB, wires their click handlers, picks which cards to show from D6XU()
 * and the setup type, and ends by calling SetCountOnHome. SetCountOnHome recomputes SqtX and hqtU
 * on cqVA.pqVB and rewrites the L67G home labels from them. Each card handler marks its mouse
 * event handled and calls T6AR with a tab key, and every method catches any exception and passes
 * its message to U62d.wV9.
 */
using System;
using System.Windows.Input;
using System.Windows;
using mT7;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Effects;
using ScanDll;
using vqdk;
using System.Windows.Forms;
using System.Windows.Ink;
using System.Windows.Interop;
using System.Net.NetworkInformation;
using System.Windows.Automation.Peers;
using wbp;
using System.Diagnostics.Eventing.Reader;
using System.Dynamic;
using Xceed.Compression;
using System.Web;
using Newtonsoft.Json;
using System.Windows.Media.Imaging;
using FontAwesome.WPF;
using ScanScreen;
using ScanItemViews;

namespace i6kl
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Returns the scan screen after refreshing it; it is safe to call again because existing
        /// controls are reused and every handler is detached before it is attached. If a step
        /// throws, the exception is logged and whatever ucScan holds at that point is returned,
        /// possibly only partly filled.
        /// </summary>
        public ScanControl loadScanControl()
        {
            try
            {
                wbp.NbF.eSetupType bjSetupType;
                long CountToDisp;
                int DriverIssues = 0, RegIssueCount = 0;

                // Each control is created only when its field is null, so later calls reuse the
                // same instances and the state they carry.
                if (ucScan == null) ucScan = new ScanControl();
                if (tempScanItem == null) tempScanItem = new ucScanItems();
                if (junkScanItem == null) junkScanItem = new ucScanItems();
                if (driverScanItem == null) driverScanItem = new ucScanItems();
                if (identityScanItem == null) identityScanItem = new ucScanItems();
                if (malwareScanItem == null) malwareScanItem = new ucScanItems();
                if (recycleBinScanItem == null) recycleBinScanItem = new ucScanItems();

                // The reused cards may still be children of this panel from an earlier call, and
                // WPF refuses to add an element that already has a parent, so the panel is emptied
                // before the cards are added back below.
                ucScan.SPScanItems.Children.Clear();

                //* Get System Configuration Type
                bjSetupType = cqVA.pqVB.EqVz();
                // The same GetTotalCount() result is stored again in hqtU by SetCountOnHome at the
                // end of this method.
                CountToDisp = GetTotalCount();

                // The recoverable total is recomputed here as two method results plus NqW9, before
                // the header text and the RecoverableSpace label read SqtX. SetCountOnHome
                // repeats the same sum, so any change to it must be made in both places.
                cqVA.pqVB.SqtX = cqVA.pqVB.KqUA() + cqVA.pqVB.cqUp() + cqVA.pqVB.NqW9;

                //* Set Text for Scan/Occ Section
                ucScan.ScanHeader1.Text = IqdW.LoadString("IDS_SCAN_AREA_HEADER");
                ucScan.ScanHeader3.Text = IqdW.LoadString("IDS_GVQ_ITEMFOUND");
                ucScan.ScanHeader4.Text = IqdW.LoadString("IDS_STR_RECOMMNDED_ACTION");

                // For example, a count of 5 takes the plural key with "5", a count of 0 takes the
                // summary text, and 1 falls to the singular key; because the last branch is a
                // plain else, a negative count would also take the singular key.
                if (CountToDisp > 1)
                {
                    ucScan.ScanHeaderText.Text = string.Format(IqdW.LoadString("IDS_OCC_HEADER_NEW_ITEMS"), System.Convert.ToString(CountToDisp));
                }
                else if (CountToDisp == 0)
                {
                    ucScan.ScanHeaderText.Text = IqdW.LoadString("IDS_STR_SCAN_SUMMARY_2");
                }
                else
                {
                    ucScan.ScanHeaderText.Text = string.Format(IqdW.LoadString("IDS_OCC_HEADER_NEW_ITEM"), System.Convert.ToString(CountToDisp));
                }

                // The recoverable space shows fTp.ATr applied to the SqtX total computed a few
                // lines above, so that assignment must stay ahead of this line.
                ucScan.RecoverableSpace.Text = IqdW.LoadString("IDS_STR_RECOVERABLE_SPACE") + " : " + System.Convert.ToString(fTp.ATr(cqVA.pqVB.SqtX));
                ucScan.CleanNowText.Text = IqdW.LoadString("IDS_MSG_Fix_All_Items");
                ucScan.CleanNowTextUpper.Text = IqdW.LoadString("IDS_MSG_Fix_All_Items");

                ucScan.StopScanText.Text = IqdW.LoadString("IDS_MSG_Cancel_Scan");
                ucScan.RescanNowText.Text = IqdW.LoadString("IDS_BTN_RescanNow");
                // The footer is built by h6CL.returnFooterString with false as its argument.
                ucScan.txtFooter.Text = h6CL.returnFooterString(false);
                ucScan.ExportLog.Text = IqdW.LoadString("IDS_STR_ExportLog");

                //* Register Events
                ucScan.btnExportLog.Click -= BtnExportLog_Click;
                // Removing the handler before adding it keeps a single subscription however many
                // times this method runs, because removing a handler that was never attached does
                // nothing.
                ucScan.btnExportLog.Click += BtnExportLog_Click;

                //CheckForDarkTheme
                bool whetherDarkTheme = CheckForDarkTheme();
                if (whetherDarkTheme)
                {
                    ucScan.borderBottom.Margin = new Thickness(0, 0, 0, 0);
                    ucScan.borderBottom.BorderThickness = new Thickness(0, 1, 0, 0);
                    ucScan.borderBottom.BorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#282828"));
                }
                else
                {
                    ucScan.borderBottom.Margin = new Thickness(0, 0, 0, 0);
                    ucScan.borderBottom.BorderThickness = new Thickness(0, 1, 0, 0);
                    ucScan.borderBottom.BorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#282828"));
                }

                //**Outdated Driver**
                driverScanItem.ItemImage.Source = new BitmapImage(new Uri("..\\Resources\\Latest\\outdated-driver.png", UriKind.Relative));
                // Each of the six cards gets the same 38 by 38 image size, with its picture loaded
                // from a relative path under Resources\Latest.
                driverScanItem.ItemImage.Width = 38; driverScanItem.ItemImage.Height = 38;
                driverScanItem.ItemName.Text = IqdW.LoadString("IDS_OUTDATED_DRIVER");
                driverScanItem.ItemNameDetails.Text = IqdW.LoadString("IDS_OUTDATED_DRIVER_DESC");
                // The driver card shows QqW7; the other cards below read BqW4, cqWp, nqWd, LqWw
                // and pqWF in turn for their counts.
                driverScanItem.ItemViewDetails.Text = cqVA.pqVB.QqW7.ToString();
                driverScanItem.txtViewDetails.Text = IqdW.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS");
                driverScanItem.txtManualFix.Text = IqdW.LoadString("IDS_OUTDATED_DRIVER_MANUAL_UPDATE");

                //**Malware-Protection**
                malwareScanItem.ItemImage.Source = new BitmapImage(new Uri("..\\Resources\\Latest\\malware-protection-large.png", UriKind.Relative));
                malwareScanItem.ItemImage.Width = 38; malwareScanItem.ItemImage.Height = 38;
                malwareScanItem.ItemName.Text = IqdW.LoadString("IDS_STR_SCAN_MALWARE_TRACES");
                malwareScanItem.ItemNameDetails.Text = IqdW.LoadString("IDS_STR_SCAN_MALWARE_PROTECTION_DESC");
                malwareScanItem.txtViewDetails.Text = IqdW.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS");
                malwareScanItem.txtManualFix.Text = IqdW.LoadString("IDS_OCC_MANUAL_FIX");
                // MqVF() is called here, before the malware card's count is read from BqW4.
                DriverIssues = cqVA.pqVB.MqVF();
                malwareScanItem.ItemViewDetails.Text = System.Convert.ToString(cqVA.pqVB.BqW4);

                //**Identity-Protection**
                identityScanItem.ItemImage.Source = new BitmapImage(new Uri("..\\Resources\\Latest\\identity-protection-large.png", UriKind.Relative));
                identityScanItem.ItemImage.Width = 38; identityScanItem.ItemImage.Height = 38;
                identityScanItem.ItemName.Text = IqdW.LoadString("IDS_STR_SCAN_IDENTITY_TRACES");
                identityScanItem.ItemNameDetails.Text = IqdW.LoadString("IDS_STR_SCAN_IDENTITY_TRACES_DESC"); 
                identityScanItem.txtViewDetails.Text = IqdW.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS");
                identityScanItem.txtManualFix.Text = IqdW.LoadString("IDS_OCC_MANUAL_FIX");
                // XqVb() is likewise called before the identity card's count is read from cqWp.
                RegIssueCount = cqVA.pqVB.XqVb();
                identityScanItem.ItemViewDetails.Text = System.Convert.ToString(cqVA.pqVB.cqWp);

                //**Junk Files**
                junkScanItem.ItemImage.Source = new BitmapImage(new Uri("..\\Resources\\Latest\\junk-cleaner-large.png", UriKind.Relative));
                junkScanItem.ItemImage.Width = 38; junkScanItem.ItemImage.Height = 38;
                junkScanItem.ItemName.Text = IqdW.LoadString("IDS_STR_JC_OCC_HEADING");
                junkScanItem.ItemNameDetails.Text = IqdW.LoadString("IDS_STR_SCAN_JUNK_DESC");
                junkScanItem.ItemViewDetails.Text = System.Convert.ToString(cqVA.pqVB.nqWd);
                junkScanItem.txtViewDetails.Text = IqdW.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS");
                junkScanItem.txtManualFix.Text = IqdW.LoadString("IDS_OCC_MANUAL_FIX");

                //**Temp Files**
                tempScanItem.ItemImage.Source = new BitmapImage(new Uri("..\\Resources\\Latest\\temporary-files-large.png", UriKind.Relative));
                tempScanItem.ItemImage.Width = 38; tempScanItem.ItemImage.Height = 38;
                tempScanItem.ItemName.Text = IqdW.LoadString("IDS_TEMPORARYFILES");
                tempScanItem.ItemNameDetails.Text = IqdW.LoadString("IDS_STR_SCAN_TEMP_DESC");
                tempScanItem.ItemViewDetails.Text = System.Convert.ToString(cqVA.pqVB.LqWw);
                tempScanItem.txtViewDetails.Text = IqdW.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS");
                tempScanItem.txtManualFix.Text = IqdW.LoadString("IDS_OCC_MANUAL_FIX");

                //**Recycle Bin**
                recycleBinScanItem.ItemImage.Source = new BitmapImage(new Uri("..\\Resources\\Latest\\recycle-bin-large.png", UriKind.Relative));
                recycleBinScanItem.ItemImage.Width = 38; recycleBinScanItem.ItemImage.Height = 38;
                recycleBinScanItem.ItemName.Text = IqdW.LoadString("IDS_STR_SCAN_RECYCLE_BIN");
                recycleBinScanItem.ItemNameDetails.Text = IqdW.LoadString("IDS_RB_HEADING_2");
                recycleBinScanItem.ItemViewDetails.Text = System.Convert.ToString(cqVA.pqVB.pqWF);
                recycleBinScanItem.txtViewDetails.Text = IqdW.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS");
                recycleBinScanItem.txtManualFix.Text = IqdW.LoadString("IDS_OCC_MANUAL_FIX");


                //* Register Events

                ucScan.btnRescan.Click -= k6bm;
                // The rescan, both clean buttons and the stop button use the same
                // detach-then-attach pattern; the two clean buttons share btnCleanNow_Click.
                ucScan.btnRescan.Click += k6bm;

                ucScan.btnCleanNow.Click -= btnCleanNow_Click;
                ucScan.btnCleanNow.Click += btnCleanNow_Click;

                ucScan.btnCleanNowUpper.Click -= btnCleanNow_Click;
                ucScan.btnCleanNowUpper.Click += btnCleanNow_Click;

                ucScan.btnStopScan.Click -= BtnStopScan_Clicked;
                ucScan.btnStopScan.Click += BtnStopScan_Clicked;

                //** Occ Items Event handling
                driverScanItem.MouseDown -= UCScanItemsD_MouseLeftButtonDown;
                // Each card's MouseDown goes to its own handler further down, which opens the
                // matching tab through T6AR.
                driverScanItem.MouseDown += UCScanItemsD_MouseLeftButtonDown;

                junkScanItem.MouseDown -= UCScanItemsJunk_MouseLeftButtonDown;
                junkScanItem.MouseDown += UCScanItemsJunk_MouseLeftButtonDown;

                tempScanItem.MouseDown -= ucScanItemsOrg_MouseLeftButtonDown;
                tempScanItem.MouseDown += ucScanItemsOrg_MouseLeftButtonDown;

                identityScanItem.MouseDown -= UCScanItemsUnRegIP_MouseLeftButtonDown;
                identityScanItem.MouseDown += UCScanItemsUnRegIP_MouseLeftButtonDown;

                malwareScanItem.MouseDown -= UCScanItemsUnRegMalware_MouseLeftButtonDown;
                malwareScanItem.MouseDown += UCScanItemsUnRegMalware_MouseLeftButtonDown;

                recycleBinScanItem.MouseDown -= UCScanItemsRecycleBin_MouseLeftButtonDown;
                recycleBinScanItem.MouseDown += UCScanItemsRecycleBin_MouseLeftButtonDown;

                //* Get PC Performance and PC Security Status
                SetSecurityStatusOnHome();

                //* Add Scan Items to the StackPanel

                ucScan.SPScanItems.Children.Add(driverScanItem);
                // The malware and identity cards show their counts to a registered copy and, the
                // identity card aside, to the one-time email registration; any other copy gets the
                // locked cards, whose unlock link leads to buying and whose body to the unlock-pro nag.
                if (D6XU())
                {
                    // Order in the panel follows the order of Add calls: the driver card first,
                    // then the protection cards, then junk, temp and recycle bin.
                    ucScan.SPScanItems.Children.Add(malwareScanItem);
                    ucScan.SPScanItems.Children.Add(identityScanItem);
                }
                else if (bjSetupType == wbp.NbF.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                {
                    // With the one-time email registration setup type, only the malware card is
                    // added, so the identity card has no place in the panel at all.
                    ucScan.SPScanItems.Children.Add(malwareScanItem);
                }
                else
                {
                    // The locked cards are created once, and their handlers are attached only at
                    // creation, so later calls do not stack extra subscriptions on them.
                    if (q672 == null)
                    {
                        q672 = new ucScanItems();
                        q672.LinkUnlockPro.MouseDown += LinkUnlockPro_Click;
                        q672.MouseLeftButtonDown += UCScanItemsLocked_MouseLeftButtonDown;
                    }
                    if (t67C == null)
                    {
                        t67C = new ucScanItems();
                        t67C.LinkUnlockPro.MouseDown += LinkUnlockPro_Click;
                        t67C.MouseLeftButtonDown += UCScanItemsLocked_MouseLeftButtonDown;
                    }
                    // Texts and images of the locked cards are set again on every call, even when
                    // the cards already exist.
                    q672.ItemImage.Source = new BitmapImage(new Uri("..\\Resources\\Latest\\malware-protection-large.png", UriKind.Relative));
                    q672.ItemName.Text = IqdW.LoadString("IDS_STR_SCAN_MALWARE_PROTECTION");
                    q672.ItemNameDetails.Text = IqdW.LoadString("IDS_STR_SCAN_MALWARE_PROTECTION_DESC");
                    q672.TxtScanNotPer.Text = IqdW.LoadString("IDS_MSG_OVERVIEW_SCANPERFORMED");
                    q672.LinkUnlockPro.Text = IqdW.LoadString("IDS_STR_SCAN_UNLOCK_PRO");
                    t67C.ItemImage.Source = new BitmapImage(new Uri("..\\Resources\\Latest\\identity-protection-large.png", UriKind.Relative));
                    t67C.ItemName.Text = IqdW.LoadString("IDS_STR_SCAN_IDENTITY_TRACES");
                    t67C.ItemNameDetails.Text = IqdW.LoadString("IDS_STR_SCAN_IDENTITY_TRACES_DESC");
                    t67C.TxtScanNotPer.Text = IqdW.LoadString("IDS_MSG_OVERVIEW_SCANPERFORMED");
                    t67C.LinkUnlockPro.Text = IqdW.LoadString("IDS_STR_SCAN_UNLOCK_PRO");
                    // The two locked cards place their proIcon differently: a left margin of 93
                    // for the malware card and 13 for the identity card.
                    q672.proIcon.Margin = new Thickness(93, 0, 10, 17);
                    t67C.proIcon.Margin = new Thickness(13, 0, 10, 17);
                    ucScan.SPScanItems.Children.Add(q672);
                    ucScan.SPScanItems.Children.Add(t67C);
                }
                // These three cards are added in every case, after whichever protection cards were
                // chosen above.
                ucScan.SPScanItems.Children.Add(junkScanItem);
                ucScan.SPScanItems.Children.Add(tempScanItem);               
                ucScan.SPScanItems.Children.Add(recycleBinScanItem);

                // Logged only when every step above has run without throwing.
                U62d.wV9("loadScanControl()", "Load Scan Control Function End-registered");

                //* Update the Home Text
                SetCountOnHome();
            }
            catch (Exception objExp)
            {
                // The method name and exception message go to U62d.wV9; the partly refreshed
                // screen is still returned below.
                U62d.wV9("loadScanControl() ", objExp.Message);
            }
            return ucScan;
        }
        /// <summary>
        /// Handles a click on the identity card. Setting Handled stops the bubbling MouseDown from
        /// reaching ordinary handlers on the card's ancestors, and T6AR then receives the
        /// TbIdentityProtection key.
        /// </summary>
        private void UCScanItemsUnRegIP_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                e.Handled = true;

                T6AR("TbIdentityProtection", false, true);
            }
            catch (Exception objExp)
            {
                U62d.wV9("UCScanItemsUnRegIP_MouseLeftButtonDown() ", objExp.Message);
            }
        }
        /// <summary>
        /// Same pattern as the identity handler, passing the TbMalwareProtection key to T6AR.
        /// </summary>
        private void UCScanItemsUnRegMalware_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                e.Handled = true;

                T6AR("TbMalwareProtection", false, true);
            }
            catch (Exception objExp)
            {
                U62d.wV9("UCScanItemsUnRegIP_MouseLeftButtonDown() ", objExp.Message);
            }
        }
        /// <summary>
        /// Wired to the temp files card, passing the TbTempFiles key to T6AR.
        /// </summary>
        private void ucScanItemsOrg_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                e.Handled = true;

                T6AR("TbTempFiles", false, true);
            }
            catch (Exception objExp)
            {
                U62d.wV9("UCScanItemsUnRegIP_MouseLeftButtonDown() ", objExp.Message);
            }
        }
        /// <summary>
        /// Wired to the recycle bin card, passing the TbRecycleBin key to T6AR.
        /// </summary>
        private void UCScanItemsRecycleBin_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                e.Handled = true;

                T6AR("TbRecycleBin", false, true);
            }
            catch (Exception objExp)
            {
                U62d.wV9("UCScanItemsUnRegIP_MouseLeftButtonDown() ", objExp.Message);
            }
        }
        /// <summary>
        /// Same pattern with the TbInvalidRegistry key.
        /// </summary>
        private void UCScanItemsUnRegR_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                e.Handled = true;

                T6AR("TbInvalidRegistry", false, true);
            }
            catch (Exception objExp)
            {
                U62d.wV9("UCScanItemsUnRegIP_MouseLeftButtonDown() ", objExp.Message);
            }
        }
        /// <summary>
        /// Wired to the junk card, passing the TbJunkCleaner key to T6AR.
        /// </summary>
        private void UCScanItemsJunk_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                e.Handled = true;

                T6AR("TbJunkCleaner", false, true);
            }
            catch (Exception objExp)
            {
                U62d.wV9("UCScanItemsUnRegIP_MouseLeftButtonDown() ", objExp.Message);
            }
        }
        /// <summary>
        /// Wired to the driver card, passing the TbDriverUpdater key to T6AR.
        /// </summary>
        private void UCScanItemsD_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                e.Handled = true;

                T6AR("TbDriverUpdater", false, true);
            }
            catch (Exception objExp)
            {
                U62d.wV9("UCScanItemsUnRegIP_MouseLeftButtonDown() ", objExp.Message);
            }
        }
        /// <summary>
        /// Replaces a card's count text with a dash; a null card is ignored and leaves nothing
        /// changed.
        /// </summary>
        private void updateControlsWhenFreeTrialOver(ucScanItems argscrItm)
        {
            try
            {
                if (argscrItm != null)
                {
                    argscrItm.ItemViewDetails.Text = "-";
                }
            }
            catch (Exception objExp)
            {
                U62d.wV9("updateControlsWhenFreeTrialOver()", objExp.Message);
            }
        }
        /// <summary>
        /// Handles the stop button on the scan screen; the numeric argument 2 is passed to
        /// StopScanForIndividualModules as it stands.
        /// </summary>
        private void BtnStopScan_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // StopScanForIndividualModules(2) runs on every stop click. enableDisableTabs(true, false) runs only while the current
                // action is a scan.
                StopScanForIndividualModules(2);

                if (Y6Cz == SCAction.Scan)
                    enableDisableTabs(true, false);
            }
            catch (Exception objExp)
            {
                U62d.wV9("BtnStopScan_Click()", objExp.Message);
            }
        }
        // A locked card's body, as the other version's: the trial nag as the unlock-pro one (the
        // plan-expired one once the plan has expired); its Unlock PRO opens the buy page and the
        // register page, the nag's name and kind going with them.
        private void UCScanItemsLocked_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                e.Handled = true;
                // NagType is static on the nag type: it is set here before the dialog instance is
                // built and read again below, after the dialog closes, to choose the names.
                TrialOffer.FreeTrialExpiredNag.NagType = cqVA.pqVB.GSUt.HSUT() ? eTrialNag.PlanExpired : eTrialNag.UnlockProVersion;
                TrialOffer.FreeTrialExpiredNag nag = new TrialOffer.FreeTrialExpiredNag();
                nag.Owner = this;
                // The right panel is hidden and r6XI(this) runs before the modal dialog opens;
                // D6Xz(this) runs after ShowDialog returns, because ShowDialog blocks until the
                // dialog is closed.
                f_hideRightPanel();
                r6XI(this);
                nag.ShowDialog();
                D6Xz(this);
                // Only when the dialog reports that Unlock PRO was clicked does anything further
                // happen; closing it any other way ends the handler here.
                if (nag.UnlockProClicked)
                {
                    // For UnlockProVersion the names become NagUpgradeToPRO and "UpgradeToPRONag";
                    // for PlanExpired they become NagFreeTrialOver and "FreeTrialExpireNag". Both
                    // are stored in H62x and E62n before being passed to R6sm.
                    bool unlockPro = TrialOffer.FreeTrialExpiredNag.NagType == eTrialNag.UnlockProVersion;
                    H62x = (unlockPro ? Nags.NagUpgradeToPRO : Nags.NagFreeTrialOver).ToString();
                    E62n = unlockPro ? "UpgradeToPRONag" : "FreeTrialExpireNag";
                    R6sm(E62n, H62x, false);
                    // After R6sm, b6Bl receives the NagRegistration name with the Show action, two
                    // true flags and empty strings, and then V6B7(false) is called.
                    b6Bl(Nags.NagRegistration.ToString(), AppActions.Show.ToString(), true, true, "", "", "", "", "");
                    V6B7(false);
                }
            }
            catch (Exception objExp)
            {
                U62d.wV9("UCScanItemsLocked_MouseLeftButtonDown() ", objExp.Message);
            }
        }
        /// <summary>
        /// Attached to the Unlock PRO link's MouseDown; a RoutedEventArgs parameter fits because
        /// mouse button arguments derive from it. It marks the event handled and calls Y6TB with
        /// "ActivateNow".
        /// </summary>
        private void LinkUnlockPro_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                e.Handled = true;

                Y6TB("ActivateNow");
            }
            catch (Exception objExp)
            {
                U62d.wV9("LinkUnlockPro_Click() ", objExp.Message);
            }
        }
        /// <summary>
        /// Handles the Export Log button on the scan screen; a failure in either step is logged
        /// under "ExportLog_Click()".
        /// </summary>
        private void BtnExportLog_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The logs are saved to a file first, and ExportToLog runs only if saving did not throw.
                Save_Logs_To_File();

                ExportToLog();
            }
            catch (Exception objExp)
            {
                U62d.wV9("ExportLog_Click() ", objExp.Message);
            }
        }
        /// <summary>
        /// Rewrites the home page summary from fresh totals; loadScanControl calls it last, and it
        /// can also be called on its own since it is public.
        /// </summary>
        public void SetCountOnHome()
        {
            try
            {
                cqVA.pqVB.SqtX = cqVA.pqVB.KqUA() + cqVA.pqVB.cqUp() + cqVA.pqVB.NqW9;
                // hqtU keeps the total issue count that the branches below test and print.
                cqVA.pqVB.hqtU = GetTotalCount();

                // The status label and UCHomeItemsRemLabel are cleared before SetSystemStatusTabItemsValue runs, so
                // repeated refreshes do not keep adding text to them.
                L67G.UCHomeItemsRemLabel_status.Inlines.Clear();
                L67G.UCHomeItemsRemLabel.Inlines.Clear();
                // SetSystemStatusTabItemsValue(false) runs between the clearing and the new text,
                // so anything it adds to these labels lands in emptied collections.
                SetSystemStatusTabItemsValue(false);

                //Issues Detected
                if (cqVA.pqVB.hqtU > 0)
                {
                    // For example, a count of 1 takes IDS_SYSTEM_STATUS3_1 with the number in the
                    // O62M brush, while 2 takes IDS_SYSTEM_STATUS3 with the number in o62E.
                    if (cqVA.pqVB.hqtU <= 1)
                    {
                        L67G.UCHomeItemsRemLabel.Inlines.Add(cqVA.pqVB.hqtU + " " + IqdW.LoadString("IDS_SYSTEM_STATUS3_1"));
                        // The status label is cleared again so that, after this point, it holds
                        // just the number run and the text run, whatever was added to it since the
                        // clear at the top.
                        L67G.UCHomeItemsRemLabel_status.Inlines.Clear();
                        L67G.UCHomeItemsRemLabel_status.Inlines.Add(new Run(cqVA.pqVB.hqtU.ToString()) { Foreground = O62M });
                        L67G.UCHomeItemsRemLabel_status.Inlines.Add(new Run(" " + IqdW.LoadString("IDS_SYSTEM_STATUS3_1")));
                    }
                    else
                    {
                        L67G.UCHomeItemsRemLabel.Inlines.Add(cqVA.pqVB.hqtU + " " + IqdW.LoadString("IDS_SYSTEM_STATUS3"));
                        L67G.UCHomeItemsRemLabel_status.Inlines.Clear();
                        L67G.UCHomeItemsRemLabel_status.Inlines.Add(new Run(cqVA.pqVB.hqtU.ToString()) { Foreground = o62E });
                        L67G.UCHomeItemsRemLabel_status.Inlines.Add(new Run(" " + IqdW.LoadString("IDS_SYSTEM_STATUS3")));
                    }
                    // The second label is collapsed and the third emptied first, so with SqtX at 0
                    // neither shows anything from an earlier refresh.
                    L67G.UCHomeItemsRemLabel2.Visibility = Visibility.Collapsed;
                    L67G.UCHomeItemsRemLabel3.Inlines.Clear();
                    if (cqVA.pqVB.SqtX > 0)
                    {
                        L67G.UCHomeItemsRemLabel2.Visibility = Visibility.Visible;
                        // With SqtX above 0, the third label shows fTp.ATr of SqtX followed by the
                        // header description text, in a black brush.
                        L67G.UCHomeItemsRemLabel3.Inlines.Add(new Run(Convert.ToString(fTp.ATr(cqVA.pqVB.SqtX)) + " " + IqdW.LoadString("IDS_STR_HOME_HEADER_DESC_TEXT")) { Foreground = new System.Windows.Media.BrushConverter().ConvertFrom("#000000") as SolidColorBrush });
                    }
                }
                else
                {
                    // With no issues counted, the remaining-items labels get no new text here; the
                    // header is instead handed to HomeTabHeaderDecorate with the start-scan texts
                    // and false.
                    string startScan = IqdW.LoadString("IDS_SPC_STARTSCAN_DESC");
                    string startScanBTN = IqdW.LoadString("IDS_BTN_StartScanNow");
                    HomeTabHeaderDecorate(startScan, startScanBTN, false);
                }
            }
            catch (Exception objExp)
            {
                // A failure at any step leaves the home labels as far as they were updated and is
                // only logged.
                U62d.wV9("SetCountOnHome() ", objExp.Message);
            }
        }
    }
}
