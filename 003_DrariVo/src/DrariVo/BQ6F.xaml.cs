/*
 * Routes a tab name to the content, cached control and tab index for each cleaning module of the
 * main window, and runs the recycle-bin rescan and clean flows. Before most tabs open, access is
 * checked against the setup type, the paid or expired license state, the stored fpDate marker and
 * a per-module clean count compared with GetStandardSetup.TOTALITEMSREMOVED; a failed check shows
 * ShowTrialNag and leaves the tab unchanged. A recycle-bin clean goes from the button handler to
 * ClearRecycleBin, then to ClearRecycleBinCleaning on a BackgroundWorker, and ends in
 * InformServerForFreeCleaning. State is shared through static GetStandardSetup fields (uDFSS, tsb,
 * ItemsRemovedCount) and window fields that cache module controls.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Diagnostics;
using System.ComponentModel;

namespace DrariVo
{
    public partial class MainPanel : Window
    {
        /// <summary>
        /// Selects one case by exact tab name; an unmatched name does nothing and leaves the
        /// selected tab as it is. startScan only decides whether One Click Care calls ReScan when
        /// earlier results exist. fillInformation only decides whether the bottom panel is
        /// refreshed when no results exist. Any exception from any case is caught at the end and
        /// logged with its message only, so a failure partway can leave the tab content set but the
        /// index not moved.
        /// </summary>
        public void AddControlsToTabModules(string tabHeaderName, bool startScan = true, bool fillInformation = true)
        {
            try
            {
                // Read once here and used by the One Click Care, registry, junk, temp, recycle bin
                // and malware cases.
                SetupType setupType = AdvanceEngine.GetStandardSetup.GetSetupType();                
                switch (tabHeaderName)
                {
                    #region System status
                    case "TabSystemStatus":
                        TbSystemStatus.Content = tbControl_SystemStatus();                        
                        // Each case selects a fixed tab position (1 here, 2 for One Click Care, up
                        // to 14 for Rescue Center), so these indexes must match the order of tabs
                        // in APCTabControl.
                        APCTabControl.SelectedIndex = 1;
                        break;
                    #endregion

                    #region One Click Care     
                    case "TabOneClickCare":
                        // The FullTrial and NL_ONE_TIME_EMAIL_REGISTER branch and the else branch
                        // run the same steps, except that the else branch also calls
                        // PrepareScanOutput and writes log lines around the content load.
                        if ((setupType == SetupType.FullTrial) || (setupType == SetupType.NL_ONE_TIME_EMAIL_REGISTER))
                        {
                            if (!GetStandardSetup.IsPaid())
                            {
                                // fpDate is compared with the enum member's name as a string; on a
                                // match the nag is shown and the method returns before any content
                                // or index is set.
                                if (AdvanceEngine.GetFPTag.fpDate == eTrialNag.FreeTrialOver.ToString())
                                {
                                    ShowTrialNag(eTrialNag.FreeTrialOver);
                                    return;
                                }
                                else if (GetStandardSetup.uPV + GetStandardSetup.uRV + GetStandardSetup.uSV + GetStandardSetup.uDFSS + CleanList.IR.TotalSize + GetStandardSetup.uID == 0)
                                {
                                    // Cleared before tbControl_OneClickCare is called, so the
                                    // content is built while IsScandata is false.
                                    GetStandardSetup.IsScandata = false;
                                    TbOneClickCare.Content = tbControl_OneClickCare();
                                    APCTabControl.SelectedIndex = 2;
                                    IsOneLickCareWindowProgress(false);
                                    if (fillInformation)
                                        CleanUpCountBottomPanel(false);
                                }
                                else
                                {
                                    // With startScan false the existing results are kept, but
                                    // ScanOutputOnCompletion still runs so the tab shows them.
                                    if (startScan)
                                        ReScan();
                                    ScanOutputOnCompletion();
                                    TbOneClickCare.Content = tbControl_OneClickCare();
                                    APCTabControl.SelectedIndex = 2;
                                    IsOneLickCareWindowProgress(false);
                                }
                            }
                            else
                            {
                                // Paid installs of this setup type skip the fpDate check and go
                                // straight to the same empty-or-results choice.
                                if (GetStandardSetup.uPV + GetStandardSetup.uRV + GetStandardSetup.uSV + GetStandardSetup.uDFSS + CleanList.IR.TotalSize + GetStandardSetup.uID == 0)
                                {
                                    GetStandardSetup.IsScandata = false;
                                    TbOneClickCare.Content = tbControl_OneClickCare();
                                    APCTabControl.SelectedIndex = 2;
                                    IsOneLickCareWindowProgress(false);
                                    if (fillInformation)
                                        CleanUpCountBottomPanel(false);

                                }
                                else
                                {
                                    if (startScan)
                                        ReScan();
                                    ScanOutputOnCompletion();
                                    TbOneClickCare.Content = tbControl_OneClickCare();
                                    APCTabControl.SelectedIndex = 2;
                                    IsOneLickCareWindowProgress(false);
                                }
                            }
                        }
                        else
                        {
                            // Setup types other than the two trial kinds: same gate and branches
                            // as above.
                            if (!GetStandardSetup.IsPaid())
                            {
                                if (AdvanceEngine.GetFPTag.fpDate == eTrialNag.FreeTrialOver.ToString())
                                {
                                    ShowTrialNag(eTrialNag.FreeTrialOver);
                                    return;
                                }
                                else if (GetStandardSetup.uPV + GetStandardSetup.uRV + GetStandardSetup.uSV + GetStandardSetup.uDFSS + CleanList.IR.TotalSize + GetStandardSetup.uID == 0)
                                {
                                    GetStandardSetup.IsScandata = false;
                                    NQ4T.WriteLog("Window1/AddControlsToTabModules()", "Loading one click care tab");
                                    TbOneClickCare.Content = tbControl_OneClickCare();
                                    NQ4T.WriteLog("Window1/AddControlsToTabModules()", "One click care tab loaded");
                                    APCTabControl.SelectedIndex = 2;
                                    IsOneLickCareWindowProgress(false);
                                    if (fillInformation)
                                        CleanUpCountBottomPanel(false);
                                }
                                else
                                {
                                    if (startScan)
                                        ReScan();
                                    // Only this setup-type branch calls PrepareScanOutput, and
                                    // always before ScanOutputOnCompletion.
                                    PrepareScanOutput();
                                    ScanOutputOnCompletion();
                                    NQ4T.WriteLog("Window1/AddControlsToTabModules()", "Loading one click care tab");
                                    TbOneClickCare.Content = tbControl_OneClickCare();
                                    NQ4T.WriteLog("Window1/AddControlsToTabModules()", "One click care tab loaded");
                                    APCTabControl.SelectedIndex = 2;
                                    IsOneLickCareWindowProgress(false);
                                }
                            }
                            else
                            {
                                if (GetStandardSetup.uPV + GetStandardSetup.uRV + GetStandardSetup.uSV + GetStandardSetup.uDFSS + CleanList.IR.TotalSize + GetStandardSetup.uID == 0)
                                {
                                    GetStandardSetup.IsScandata = false;
                                    NQ4T.WriteLog("Window1/AddControlsToTabModules()", "Loading one click care tab");
                                    TbOneClickCare.Content = tbControl_OneClickCare();
                                    NQ4T.WriteLog("Window1/AddControlsToTabModules()", "One click care tab loaded");
                                    APCTabControl.SelectedIndex = 2;
                                    IsOneLickCareWindowProgress(false);
                                    if (fillInformation)
                                        CleanUpCountBottomPanel(false);

                                }
                                else
                                {
                                    if (startScan)
                                        ReScan();
                                    PrepareScanOutput();
                                    ScanOutputOnCompletion();
                                    NQ4T.WriteLog("Window1/AddControlsToTabModules()", "Loading one click care tab");
                                    TbOneClickCare.Content = tbControl_OneClickCare();
                                    NQ4T.WriteLog("Window1/AddControlsToTabModules()", "One click care tab loaded");
                                    APCTabControl.SelectedIndex = 2;
                                    IsOneLickCareWindowProgress(false);
                                }
                            }                            
                        }
                        break;
                    #endregion

                    #region Startup
                    case "TabStartup":
                        // The startup control is created once and then reused on later visits, so
                        // its state is kept between visits.
                        if (MQ4K == null)
                        {
                            MQ4K = new StartupControl(this);
                        }
                        // A zero count sets Tag to null rather than storing 0. Any other value is
                        // stored as is.
                        if (GetStandardSetup.sec == 0)
                        { TbStartup.Tag = null; }
                        else { TbStartup.Tag = GetStandardSetup.sec; }
                        TbStartup.Content = MQ4K;
                        APCTabControl.SelectedIndex = 8;
                        break;
                    #endregion

                    #region Uninstall
                    case "TabUninstall":
                        // Cached the same way as the startup control.
                        if (IQ43 == null)
                        {
                            IQ43 = new UninstallControl(this);
                        }
                        TbUninstall.Content = IQ43;
                        APCTabControl.SelectedIndex = 9;
                        break;
                    #endregion

                    #region VVB
                    case "TabOldDownloadedFiles":
                        if (OQ4p == null)
                        {
                            OQ4p = new VVBJunkFilesControl(this);
                        }
                        TbOldDownloadedFiles.Content = OQ4p;

                        // Same null-on-zero rule for the downloaded-files count.
                        if (GetStandardSetup.dfs == 0)
                        { TbOldDownloadedFiles.Tag = null; }
                        else { TbOldDownloadedFiles.Tag = GetStandardSetup.dfs; }
                        APCTabControl.SelectedIndex = 10;
                        break;
                    #endregion

                    #region Invalid Registry
                    case "TabInvalidRegistry":
                        // For this setup type, a free-trial-over marker blocks the registry tab
                        // whatever the clean count.
                        if (setupType == SetupType.NL_ONE_TIME_EMAIL_REGISTER)
                        {
                            if (AdvanceEngine.GetFPTag.fpDate == eTrialNag.FreeTrialOver.ToString())
                            {
                                ShowTrialNag(eTrialNag.FreeTrialOverRCP);
                                return;
                            }
                        }
                        // The limit applies only to unpaid or expired installs. Example: with a
                        // limit of 1 and one registry clean done, an unpaid install gets the nag,
                        // while a paid install that has not expired continues.
                        if (vQ4R.GetRegistryCleanCount() >= GetStandardSetup.TOTALITEMSREMOVED && (!GetStandardSetup.IsPaid() || GetStandardSetup.IsLicenseExpired()))
                        {
                            ShowTrialNag(eTrialNag.FreeTrialOverRCP);
                            return;
                        }
                        
                        // The control can come back as the same instance on each visit, so each
                        // handler is removed before it is added. That keeps exactly one
                        // subscription per button, and removing a handler that is not attached is
                        // a no-op.
                        xQ42 = GetInvalidRegistryControl();
                        TbInvalidRegistry.Content = xQ42;
                        xQ42.RCPRescanBtn.Click -= new RoutedEventHandler(ucInvalidRegistry_ReScanCheckRegistry);
                        xQ42.RCPRescanBtn.Click += new RoutedEventHandler(ucInvalidRegistry_ReScanCheckRegistry);
                        xQ42.RCPCleanBtn.Click -= new RoutedEventHandler(ucInvalidRegistry_CleanCheckRegistry);
                        xQ42.RCPCleanBtn.Click += new RoutedEventHandler(ucInvalidRegistry_CleanCheckRegistry);
                        xQ42.RCPStopBtn.Click -= new RoutedEventHandler(ucInvalidRegistry_StopBtn_Click);
                        xQ42.RCPStopBtn.Click += new RoutedEventHandler(ucInvalidRegistry_StopBtn_Click);
                        // Refresh failures are swallowed. issd can still be null afterwards; the
                        // count below then shows 0.
                        if (GetStandardSetup.issd == null || GetStandardSetup.issd.Count <= 0)
                        {                            
                            try
                            {
                                RefreshStandardData rsd = new RefreshStandardData();
                                rsd.Refresh();
                                rsd = null;
                            }
                            catch (Exception) { }
                        }
                        // A null list or a count of 0 or 1 goes to different branches: null takes
                        // the else label, while 0 or 1 takes the first label. The count text below
                        // treats null as 0.
                        if (GetStandardSetup.issd != null && GetStandardSetup.issd.Count <= 1)
                        {
                            xQ42.tbCategoriesScanned.Text = APCStandardMessages.ISSID.LoadString("CT2068") + " ";
                        }
                        else
                        {
                            xQ42.tbCategoriesScanned.Text = APCStandardMessages.ISSID.LoadString("CT4323") + " ";
                        }
                        xQ42.tbRCPCategories.Text = System.Convert.ToString((GetStandardSetup.issd == null) ? 0 : GetStandardSetup.issd.Count);

                        // Runs on the UI thread through GetFPIndicationData, after the labels are
                        // filled.
                        GetFPIndicationData();
                        APCTabControl.SelectedIndex = 6;
                        // While the current action is a registry scan, the control is only told to
                        // complete, and only when iQ33 is false. Otherwise the clean button
                        // follows the registry clean list: enabled for a total size above 0,
                        // disabled at 0.
                        if (oQ3m == APCAction.RCPScan)
                        {
                            if (!iQ33)
                            {
                                xQ42.ScanRCPCheckItemsOnCompletion();
                            }                            
                        }
                        else
                        {                            
                            if (CleanList.IR.TotalSize > 0)
                            {
                                xQ42.RCPCleanBtn.IsEnabled = true;
                            }
                            else
                            {
                                xQ42.RCPCleanBtn.IsEnabled = false;
                            }
                        }
                        break;
                    #endregion

                    #region Junk Cleaner

                    case "TabJunkCleaner":
                        // The junk tab uses the same two gates as the registry tab, with the junk
                        // clean count and the junk nag.
                        if (setupType == SetupType.NL_ONE_TIME_EMAIL_REGISTER)
                        {
                            if (AdvanceEngine.GetFPTag.fpDate == eTrialNag.FreeTrialOver.ToString())
                            {
                                ShowTrialNag(eTrialNag.FreeTrialOverJunk);
                                return;
                            }
                        }
                        if (vQ4R.GetJunkCleanCount() >= GetStandardSetup.TOTALITEMSREMOVED && (!GetStandardSetup.IsPaid() || GetStandardSetup.IsLicenseExpired()))
                        {
                            ShowTrialNag(eTrialNag.FreeTrialOverJunk);
                            return;
                        }                        
                       // During a junk scan the existing mQ4X is kept and not rebuilt, so the
                       // scan's control stays on screen. At other times the control is fetched
                       // again and placed in the tab.
                       if (oQ3m == APCAction.SCScan)
                        {
                            if (!iQ33)
                                mQ4X.ScanJCFilesOnCompletion();
                        }
                        else
                        {                            
                            mQ4X = GetJunkCleanerControl();
                            TbJunkCleaner.Content = mQ4X;
                        }
                        APCTabControl.SelectedIndex = 3;
                        break;
                    #endregion

                    #region TempCleaner
                    case "TabTempFiles":
                        {
                            // The temp-files tab uses the same two gates, with the temp clean
                            // count.
                            if (setupType == SetupType.NL_ONE_TIME_EMAIL_REGISTER)
                            {
                                if (AdvanceEngine.GetFPTag.fpDate == eTrialNag.FreeTrialOver.ToString())
                                {
                                    ShowTrialNag(eTrialNag.FreeTrialOverTemp);
                                    return;
                                }
                            }
                            if (vQ4R.GetTempCleanCount() >= GetStandardSetup.TOTALITEMSREMOVED && (!GetStandardSetup.IsPaid() || GetStandardSetup.IsLicenseExpired()))
                            {
                                ShowTrialNag(eTrialNag.FreeTrialOverTemp);
                                return;
                            }
                            
                            // Fetched and assigned on every visit, with no scan-state check.
                            bQ4P = GetTempCleanerControl();
                            TbTempFiles.Content = bQ4P;
                            APCTabControl.SelectedIndex = 4;
                        }
                        break;
                    #endregion

                    #region RecycleBin

                    case "TabRecycleBin":
                        {
                            // The recycle-bin tab uses the same two gates, with the recycle-bin
                            // clean count.
                            if (setupType == SetupType.NL_ONE_TIME_EMAIL_REGISTER)
                            {
                                if (AdvanceEngine.GetFPTag.fpDate == eTrialNag.FreeTrialOver.ToString())
                                {
                                    ShowTrialNag(eTrialNag.FreeTrialOverRB);
                                    return;
                                }
                            }
                            if (vQ4R.GetRecycleBinCleanCount() >= GetStandardSetup.TOTALITEMSREMOVED && (!GetStandardSetup.IsPaid() || GetStandardSetup.IsLicenseExpired()))
                            {
                                ShowTrialNag(eTrialNag.FreeTrialOverRB);
                                return;
                            }

                            // The recycle-bin control is created once and reused, so the rescan
                            // and clean handlers below always act on this same instance.
                            if (BQ4n == null)
                            {
                                BQ4n = new RecycleBinControl(this);
                            }

                            TbRecycleBin.Content = BQ4n;

                            // Tag holds the total size as text formatted by SizeSuffix, or null
                            // when the size is 0.
                            if (GetStandardSetup.tsb == 0)
                            { TbRecycleBin.Tag = null; }
                            else { TbRecycleBin.Tag = System.Convert.ToString(SizeSuffix(GetStandardSetup.tsb)); }

                            BQ4n.RBRescanBtn.Click -= new RoutedEventHandler(ucRecycleBin_RBReScanBtn_Click);
                            BQ4n.RBRescanBtn.Click += new RoutedEventHandler(ucRecycleBin_RBReScanBtn_Click);
                            BQ4n.RBCleanBtn.Click -= new RoutedEventHandler(ucRecycleBin_RBCleanBtn_Click);
                            BQ4n.RBCleanBtn.Click += new RoutedEventHandler(ucRecycleBin_RBCleanBtn_Click);

                            // A new worker is created on each visit and started only while the
                            // list view has no ItemsSource. Revisiting the tab after the list has
                            // loaded therefore does not reload it.
                            BackgroundWorker rbListWorker = new BackgroundWorker();
                            rbListWorker.DoWork -= new DoWorkEventHandler(RecycleBinListWorker_DoWork);
                            rbListWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(RecycleBinListWorker_RunWorkerCompleted);
                            rbListWorker.DoWork += new DoWorkEventHandler(RecycleBinListWorker_DoWork);
                            rbListWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RecycleBinListWorker_RunWorkerCompleted);
                            if (BQ4n.RecycleBinListView.ItemsSource == null)
                            {
                                if (!rbListWorker.IsBusy)
                                {
                                    rbListWorker.RunWorkerAsync();
                                }
                            }

                            APCTabControl.SelectedIndex = 5;
                        }
                        break;
                    #endregion

                    #region Malware Protection

                    case "TabMalwareProtection":
                        // Unpaid FullTrial installs are limited only by the malware clean count.
                        // Unpaid email-register installs are also blocked by the free-trial-over
                        // marker. For any other unpaid setup type neither branch runs and the tab
                        // stays as it is.
                        if (GetStandardSetup.IsPaid() == false)
                        {
                            if (setupType == SetupType.FullTrial)
                            {
                                if (vQ4R.GetMalwareCleanCount() >= GetStandardSetup.TOTALITEMSREMOVED)
                                {
                                    ShowTrialNag(eTrialNag.FreeTrialOverMalware);
                                    return;
                                }
                                TbMalwareProtection.Content = tbControl_Malware();
                                // Handlers are removed and then added on XQ4N after the content is
                                // built, so repeated visits do not stack Click subscriptions.
                                XQ4N.MalRescanBtn.Click -= new RoutedEventHandler(MalRescanbtn_Click);
                                XQ4N.MalRescanBtn.Click += new RoutedEventHandler(MalRescanbtn_Click);
                                XQ4N.MalCleanBtn.Click -= new RoutedEventHandler(MalCleanbtn_Click);
                                XQ4N.MalCleanBtn.Click += new RoutedEventHandler(MalCleanbtn_Click);
                                XQ4N.MalStopScanBtn.Click -= new RoutedEventHandler(MalStopScanbtn_Click);
                                XQ4N.MalStopScanBtn.Click += new RoutedEventHandler(MalStopScanbtn_Click);
                                ClearMalwareContactServer();
                                APCTabControl.SelectedIndex = 12;
                            }
                            else if (setupType == SetupType.NL_ONE_TIME_EMAIL_REGISTER)
                            {
                                if (AdvanceEngine.GetFPTag.fpDate == eTrialNag.FreeTrialOver.ToString() || vQ4R.GetMalwareCleanCount() >= GetStandardSetup.TOTALITEMSREMOVED)
                                {
                                    ShowTrialNag(eTrialNag.FreeTrialOverMalware);
                                    return;
                                }
                                TbMalwareProtection.Content = tbControl_Malware();
                                XQ4N.MalRescanBtn.Click -= new RoutedEventHandler(MalRescanbtn_Click);
                                XQ4N.MalRescanBtn.Click += new RoutedEventHandler(MalRescanbtn_Click);
                                XQ4N.MalCleanBtn.Click -= new RoutedEventHandler(MalCleanbtn_Click);
                                XQ4N.MalCleanBtn.Click += new RoutedEventHandler(MalCleanbtn_Click);
                                XQ4N.MalStopScanBtn.Click -= new RoutedEventHandler(MalStopScanbtn_Click);
                                XQ4N.MalStopScanBtn.Click += new RoutedEventHandler(MalStopScanbtn_Click);
                                ClearMalwareContactServer();
                                APCTabControl.SelectedIndex = 12;
                            }
                        }
                        else
                        {
                            TbMalwareProtection.Content = tbControl_Malware();
                            XQ4N.MalRescanBtn.Click -= new RoutedEventHandler(MalRescanbtn_Click);
                            XQ4N.MalRescanBtn.Click += new RoutedEventHandler(MalRescanbtn_Click);
                            XQ4N.MalCleanBtn.Click -= new RoutedEventHandler(MalCleanbtn_Click);
                            XQ4N.MalCleanBtn.Click += new RoutedEventHandler(MalCleanbtn_Click);
                            XQ4N.MalStopScanBtn.Click -= new RoutedEventHandler(MalStopScanbtn_Click);
                            XQ4N.MalStopScanBtn.Click += new RoutedEventHandler(MalStopScanbtn_Click);
                            ClearMalwareContactServer();
                            APCTabControl.SelectedIndex = 12;
                        }
                        break;
                    #endregion

                    #region Identity Protection

                    case "TabIdentityProtection":
                        // Only paid installs and unpaid FullTrial installs under the identity
                        // clean limit reach this content. Other unpaid setup types leave the tab
                        // unchanged.
                        if (GetStandardSetup.IsPaid() == false)
                        {
                            if (setupType == SetupType.FullTrial)
                            {
                                if (vQ4R.GetIdentityCleanCount() >= GetStandardSetup.TOTALITEMSREMOVED)
                                {
                                    ShowTrialNag(eTrialNag.FreeTrialOverIdentity);
                                    return;
                                }
                                TbIdentityProtection.Content = tbControl_Identity();
                                ResetBrowser();
                                APCTabControl.SelectedIndex = 13;
                            }
                        }
                        else
                        {
                            TbIdentityProtection.Content = tbControl_Identity();
                            ResetBrowser();
                            APCTabControl.SelectedIndex = 13;
                        }
                        break;
                    #endregion

                    #region System Control

                    // No content and no tab change for this name.
                    case "TabSystemControl":
                        break;
                    #endregion

                    #region Rescue Center

                    case "TabRescueCentre":
                        TbRescueCentre.Content = tbControl_RescueCentre();
                        APCTabControl.SelectedIndex = 14;
                        break;
                    #endregion
                }
            }
            catch (Exception Ex)
            {
                NQ4T.WriteLog("Window1/AddControlsToTabModules() InnerException: ", Ex.Message);
            }
        }

        /// <summary>
        /// Sends UpdateFPIndication to the UI thread. Only exceptions raised while dispatching are
        /// caught here and logged.
        /// </summary>
        private void GetFPIndicationData()
        {
            try
            {
                InvokeOnUIThread(new Action(UpdateFPIndication));
            }
            catch (Exception Ex)
            {
                NQ4T.WriteLog("Window1/GetFPIndicationData() InnerException: ", Ex.Message);
            }
        }

        /// <summary>
        /// Checks only the recycle-bin clean count against the limit, with no paid check, unlike
        /// the tab gate. Below the limit it reloads the list while RBScanCount is raised by one.
        /// Example: 0 goes to 1 during the reload, then back to 0 while yQ3N is still set, and scan
        /// state is restored.
        /// </summary>
        void ucRecycleBin_RBReScanBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vQ4R.GetRecycleBinCleanCount() >= GetStandardSetup.TOTALITEMSREMOVED)
                {
                    ShowTrialNag(eTrialNag.FreeTrialOverRB);
                }
                else
                {
                    GetStandardSetup.RBScanCount = GetStandardSetup.RBScanCount + 1;
                    SetRecycleBinScanState(false, false);
                    // Set before reloading and read afterwards to decide whether to undo the scan
                    // count, restore scan state and show the empty message.
                    yQ3N = true;
                    BQ4n.txtNoItemfound.Visibility = Visibility.Collapsed;
                    // The list is reloaded with false and then true, and the clean buttons are
                    // disabled between the two calls.
                    BQ4n.LoadRecycleBinItems(false);
                    BQ4n.EnableCleanButtons(false);
                    BQ4n.LoadRecycleBinItems(true);
                    TbRecycleBin.Content = BQ4n;
                    if (GetStandardSetup.tsb == 0)
                    { TbRecycleBin.Tag = null; }
                    else { TbRecycleBin.Tag = System.Convert.ToString(SizeSuffix(GetStandardSetup.tsb)); }
                    if (yQ3N)
                    {
                        GetStandardSetup.RBScanCount = GetStandardSetup.RBScanCount - 1;
                        SetRecycleBinScanState(true, false);
                    }
                    // After the reload, a uDFSS below 1 means the bin holds nothing, so the FM0150
                    // message is shown. yQ3N is then cleared, so the message is set only once per
                    // rescan.
                    if (GetStandardSetup.uDFSS < 1)
                    {
                        if (yQ3N)
                        {
                            BQ4n.txtNoItemfound.Text = APCStandardMessages.ISSID.LoadString("FM0150");
                            BQ4n.txtNoItemfound.Visibility = Visibility.Visible;
                            yQ3N = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                NQ4T.WriteLog("Window1/ucRecycleBin_RBReScanBtn_Click() Exception Trace: ", ex.Message);
            }
        }

        /// <summary>
        /// At the clean limit the handler returns with no message, unlike the rescan handler. With
        /// a license that has not expired, a free version either offers free cleaning or asks for
        /// confirmation. A paid version always asks for confirmation with FM0152. An expired
        /// license shows the nag. Cleaning starts only when the user answers Yes.
        /// </summary>
        void ucRecycleBin_RBCleanBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vQ4R.GetRecycleBinCleanCount() >= GetStandardSetup.TOTALITEMSREMOVED)
                {
                    return;
                }

                if (!GetStandardSetup.IsLicenseExpired())
                {
                    if (APCSettings.IsFreeVersion)
                    {
                        // Example: on a new free install the marker is not yet set and the server
                        // flag is 0, so the offer is shown instead of cleaning. After a clean,
                        // InformServerForFreeCleaning sets the marker, so later clicks show the
                        // FM0151 confirmation.
                        if (FPTagStore.GetFPDate() != eTrialNag.FreeTrialOver.ToString() && GetStandardSetup.AppSettings.IsServerInformedForFreeCleaning != 1)
                        {
                            ShowFreeCleaningOffer(true);
                        }
                        else if (SisterAppsMessageBox.ShowDialog(this, APCStandardMessages.ISSID.LoadString("FM0151"), APCSettings.AppTitle, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            ClearRecycleBin(false);
                        }
                    }
                    else
                    {
                        if (SisterAppsMessageBox.ShowDialog(this, APCStandardMessages.ISSID.LoadString("FM0152"), APCSettings.AppTitle, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            ClearRecycleBin(false);
                        }
                    }
                }
                else
                {
                    ShowTrialNag(eTrialNag.FreeTrialOver);
                }
            }
            catch (Exception Ex)
            {
                NQ4T.WriteLog("Window1/ucRecycleBin_RBCleanBtn_Click() InnerException: ", Ex.Message);
            }
        }

        /// <summary>
        /// Callers that pass no argument are treated as the mini panel, which disables the module
        /// buttons during cleaning. The limit guard repeats here because the method can be called
        /// directly. Progress is shown on the UI thread before the worker starts.
        /// </summary>
        private void ClearRecycleBin(bool IsFromMiniPanel = true)
        {
            try
            {
                if (vQ4R.GetRecycleBinCleanCount() >= GetStandardSetup.TOTALITEMSREMOVED)
                {
                    return;
                }
                InvokeOnUIThread(new Action(ShowRecycleBinProgress));
                BackgroundWorker clearrbworker = new BackgroundWorker();
                clearrbworker.DoWork -= new DoWorkEventHandler(ClearRecycleBinCleaning);
                clearrbworker.DoWork += new DoWorkEventHandler(ClearRecycleBinCleaning);
                if (!clearrbworker.IsBusy)
                {
                    // No RunWorkerCompleted handler is attached, so the DoWork method itself does
                    // the UI updates, counting and server reporting once the bin is emptied.
                    clearrbworker.RunWorkerAsync(IsFromMiniPanel);
                }
            }
            catch (Exception Ex)
            {
                NQ4T.WriteLog("Window1/ClearRecycleBin() InnerException: ", Ex.Message);
            }
        }

        /// <summary>
        /// Runs on the worker thread. The argument must be the bool passed to RunWorkerAsync, or
        /// the cast throws and the exception is logged. Counts and size are taken before emptying,
        /// so the removed totals can be worked out after the reload.
        /// </summary>
        private void ClearRecycleBinCleaning(object sender, DoWorkEventArgs e)
        {
            try
            {                
                bool IsFromMiniPanel = (bool)e.Argument;
                int succeeded = 0;
                string oldvalue;

                if (IsFromMiniPanel)
                {
                    SetModuleButtonsEnabled(false, true);
                }

                // Seeded with the pre-clean item count. Further down it becomes the difference
                // from the post-reload count.
                GetStandardSetup.ItemsRemovedCount = GetStandardSetup.uDFSS;

                oldvalue = SizeSuffix(GetStandardSetup.tsb);

                // The pre-clean size is saved as the removed size before the bin is emptied.
                GetStandardSetup.TOTALREMOVESIZE = GetStandardSetup.tsb;

                if (BQ4n != null)
                {
                    BQ4n.LoadRecycleBinItems(false);
                }

                // Empties the bin with no window handle and no root path. The flags ask for no
                // confirmation and no progress UI, and include the sound flag.
                succeeded = zQGb(IntPtr.Zero, null, RecycleFlag.EmptyOnly | RecycleFlag.SuppressUi | RecycleFlag.Sound | RecycleFlag.NoProgressUi);

                // Zeroed before the reload, so any nonzero value afterwards comes from
                // LoadRecycleBinItems(true).
                GetStandardSetup.uDFSS = 0;
                if (BQ4n != null)
                {
                    BQ4n.EnableCleanButtons(false);
                    BQ4n.LoadRecycleBinItems(true);
                }

                // Examples: before = 10 and after = 3 gives 10 − 3 = 7. Before = 10 and after = 12
                // takes the second branch, giving 12 − 10 = 2. Before = 5 and after = 5 gives 0.
                // After = 0 leaves the count at its pre-clean value of 10.
                if (GetStandardSetup.uDFSS > 0 && GetStandardSetup.ItemsRemovedCount > GetStandardSetup.uDFSS)
                {
                    GetStandardSetup.ItemsRemovedCount = GetStandardSetup.ItemsRemovedCount - GetStandardSetup.uDFSS;
                }
                else if (GetStandardSetup.uDFSS > 0 && GetStandardSetup.uDFSS >= GetStandardSetup.ItemsRemovedCount)
                {
                    GetStandardSetup.ItemsRemovedCount = GetStandardSetup.uDFSS - GetStandardSetup.ItemsRemovedCount;
                }

                // The status update goes to the UI thread. The overall clean counter rises by one
                // per clean, whatever the number of items.
                InvokeOnUIThread(new Action(UpdateRecycleBinCleanedStatus));
                vQ4R.SetTotalCleanCount(vQ4R.GetTotalCleanCount() + 1);

                if (IsFromMiniPanel)
                {
                    SetModuleButtonsEnabled(true, true);
                }

                // This per-module counter is the value each recycle-bin gate compares with
                // TOTALITEMSREMOVED. Example: with a limit of 1, one clean is enough to make later
                // clean clicks return silently and the tab nag unpaid installs.
                vQ4R.SetRecycleBinCleanCount(vQ4R.GetRecycleBinCleanCount() + 1);
                // Stores uDFSS and tsb as they stand after the reload, not the removed count,
                // written as string values.
                APCSettings.WriteToRegistry("RBRemovedCount", GetStandardSetup.uDFSS, Microsoft.Win32.RegistryValueKind.String);
                APCSettings.WriteToRegistry("RBRemovedsize", GetStandardSetup.tsb, Microsoft.Win32.RegistryValueKind.String);
                // Runs after every recycle-bin clean; the method checks itself whether to do
                // anything.
                InformServerForFreeCleaning();
            }
            catch (Exception ex)
            {
                NQ4T.WriteLog("Window1/ClearRecycleBinCleaning() Exception Trace: ", ex.Message);
            }
        }

        /// <summary>
        /// Acts only for the free version once at least one clean has been counted. It writes the
        /// free-trial-over marker to both stores, then reports the machine key, the trial key and
        /// the limit to the server. The flag becomes 1 only when InformServer returns true, so a
        /// failed report leaves 0 and the next attempt runs again after a later clean.
        /// </summary>
        public void InformServerForFreeCleaning()
        {
            if (APCSettings.IsFreeVersion && vQ4R.GetTotalCleanCount() > 0)
            {
                // Once stored, fpDate checks that compare with this enum name stop treating the
                // free trial as open, and the recycle-bin clean handler switches from the offer to
                // the confirmation dialog.
                FPTagStore.SetFPDate(eTrialNag.FreeTrialOver.ToString());
                vQ4R.SetFPDate(eTrialNag.FreeTrialOver.ToString());
                GetStandardSetup.AppSettings.IsServerInformedForFreeCleaning = FreeCleaningService.InformServer(GetStandardSetup.AppSettings.GetMachineKey(), GetStandardSetup.AppSettings.FreeAppTrialKey, System.Convert.ToInt32(GetStandardSetup.TOTALITEMSREMOVED)) ? 1 : 0;
            }
        }
    }
}
