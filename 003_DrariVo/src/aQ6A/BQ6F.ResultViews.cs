/*
 * Handles the window's result views and link buttons. Each handler records its click by passing a
 * button-type name and the BTN_Click action name to kQG9, then either opens an address or builds
 * or refreshes a category view. The registry, junk, temporary and malware views are stored in the
 * fields xQ42, mQ4X, bQ4P and XQ4N, and other methods in this class read them. Rescan and clean
 * actions check the trial state and the per-category counters from vQ4R against hQMj.gQMs.XQg3
 * before they run, and they share the scan counter hQMj.gQMs.RQgP through kQ1P. The remaining
 * methods open the Registry Editor at a given key and build web and purchase addresses that depend
 * on the build type. Almost every method catches all exceptions and passes a label and the message
 * to NQ4T.HcS instead of throwing.
 */
using aQNx;
using cQNb;
using EQoG;
using FQB5;
using LQot;
using Microsoft.Win32;
using O8M;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;

namespace aQ6A
{
    public partial class BQ6F : Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        /// <summary>
        /// Records the LinkEULAAboutUs click first, then opens the address that NQ1J builds from
        /// vQ6Q. If kQG9 throws, no address is opened, and either failure is only passed to
        /// NQ4T.HcS.
        /// </summary>
        private void yQ1L(object sender, RoutedEventArgs e)
        {
            
            try
            {
                this.kQG9(qmW.GmM.eUTM_BTN_TYPE.LinkEULAAboutUs.ToString(), AppActions.BTN_Click.ToString(), true, false, "", "", "", "", "");
                Process.Start(this.NQ1J(UQBx.HQBT.vQ6Q, null, false, false));
            }
            catch (Exception ex)
            {
                this.NQ4T.HcS("LinkEULAAboutUs_Click:", ex.Message);
            }

        }

        /// <summary>
        /// Follows the same record-then-open pattern as yQ1L, using LinkPrivacyPolicyAboutUs and
        /// the CQ6E address.
        /// </summary>
        private void zQ14(object sender, RoutedEventArgs e)
        {

            try
            {
                this.kQG9(qmW.GmM.eUTM_BTN_TYPE.LinkPrivacyPolicyAboutUs.ToString(), AppActions.BTN_Click.ToString(), true, false, "", "", "", "", "");
                Process.Start(this.NQ1J(UQBx.HQBT.CQ6E, null, false, false));
            }
            catch (Exception ex)
            {
                this.NQ4T.HcS("LinkPrivacyPolicyAboutUs_Click:", ex.Message);
            }

        }
        /// <summary>
        /// Follows the same record-then-open pattern, using LinkRefundPolicyAboutUs and the LQ6H
        /// address.
        /// </summary>
        private void VQ18(object sender, RoutedEventArgs e)
        {
            
            try
            {
                this.kQG9(qmW.GmM.eUTM_BTN_TYPE.LinkRefundPolicyAboutUs.ToString(), AppActions.BTN_Click.ToString(), true, false, "", "", "", "", "");
                Process.Start(this.NQ1J(UQBx.HQBT.LQ6H, null, false, false));
            }
            catch (Exception ex)
            {
                this.NQ4T.HcS("LinkRefundPolicyAboutUs_Click:", ex.Message);
            }
        }

        /// <summary>
        /// Follows the same record-then-open pattern, using LinkUnInstallInstructionAboutUs and the
        /// HQ6d address.
        /// </summary>
        private void PQ13(object sender, RoutedEventArgs e)
        {
            
            try
            {
                this.kQG9(qmW.GmM.eUTM_BTN_TYPE.LinkUnInstallInstructionAboutUs.ToString(), AppActions.BTN_Click.ToString(), true, false, "", "", "", "", "");
                Process.Start(this.NQ1J(UQBx.HQBT.HQ6d, null, false, false));
            }
            catch (Exception ex)
            {
                this.NQ4T.HcS("UnInstallInstructionAboutUs_Click :", ex.Message);
            }


        }

     
        //Button Selection for fix all common button 
        private void MQ1p(object sender, RoutedEventArgs e)
        {
            // The bottom and top buttons share one path and differ only in the button type that
            // gets recorded.
            uQ1n(BtnFixAllItemPos. Bottom);
           
        }

        private void qQ12(object sender, RoutedEventArgs e)
        {

            uQ1n(BtnFixAllItemPos.Top);
        }

        /// <summary>
        /// Calls hQ6S first, then records the click, then calls OQ6J. Any position other than
        /// Bottom is recorded as the top button.
        /// </summary>
        private void uQ1n(BtnFixAllItemPos position) 
        {
            try
            {
               
                this.hQ6S();
                if (position == BtnFixAllItemPos.Bottom)
                {
                    this.kQG9(qmW.GmM.eUTM_BTN_TYPE.BtnFixAllItemsFromScannerTabBottom.ToString(), AppActions.BTN_Click.ToString(), true, false, "", "", "", "", "");

                }
                else
                {
                    this.kQG9(qmW.GmM.eUTM_BTN_TYPE.BtnFixAllItemsFromScannerTabTop.ToString(), AppActions.BTN_Click.ToString(), true, false, "", "", "", "", "");
                }
                this.OQ6J();
            }
            catch (Exception ex)
            {
                this.NQ4T.HcS("NQ1n method :", ex.Message);
            }
        }


        /// <summary>
        /// Counts the categories that can still be scanned, then sets the junk view's header text
        /// on the UI through IQ6v. Only showFolderHeading changes which text is chosen.
        /// </summary>
        public void gQ1X(bool refreshView, bool showFolderHeading = false)
        {
            try
            {
                a8b.eSetupType setupType = hQMj.gQMs.oQW8();
                int categoryCount = 4;
                // When lEwA() is true and PEw8() is false, the count is fixed at 6 and none of the
                // threshold reductions below apply.
                bool flag = hQMj.gQMs.IEwF.lEwA() && !hQMj.gQMs.IEwF.PEw8();
                bool flag2 = flag;
                if (flag2)
                {
                    categoryCount = 6;
                }
                else
                {
                    // Otherwise the base count depends on the setup type: FullTrial gives 6,
                    // NL_ONE_TIME_EMAIL_REGISTER gives 5, and any other type gives 4.
                    bool flag3 = setupType == a8b.eSetupType.FullTrial;
                    if (flag3)
                    {
                        categoryCount = 6;
                    }
                    else
                    {
                        bool flag5 = setupType == a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER;
                        if (flag5)
                        {
                            categoryCount = 5;
                        }
                        else
                        {
                            categoryCount = 4;
                        }
                    }
                    // Each vQ4R counter that has reached XQg3 removes one category. These four
                    // checks apply to every setup type in this branch.
                    bool flag7 = this.vQ4R.pQQK() >= hQMj.gQMs.XQg3;
                    if (flag7)
                    {
                        categoryCount -= 1;
                    }
                    bool flag8 = this.vQ4R.uQQe() >= hQMj.gQMs.XQg3;
                    if (flag8)
                    {
                        categoryCount -= 1;
                    }
                    bool flag9 = this.vQ4R.TQQs() >= hQMj.gQMs.XQg3;
                    if (flag9)
                    {
                        categoryCount -= 1;
                    }
                    bool flag10 = this.vQ4R.VQQI() >= hQMj.gQMs.XQg3;
                    if (flag10)
                    {
                        categoryCount -= 1;
                    }
                    // FullTrial can also lose categories for LQQq and MQQR, and
                    // NL_ONE_TIME_EMAIL_REGISTER only for LQQq. Each base therefore matches its
                    // largest possible reduction: 6 minus 6, 5 minus 5, 4 minus 4. For example,
                    // FullTrial with uQQe and LQQq both at or above XQg3 gives 6 - 2 = 4.
                    bool flag11 = setupType == a8b.eSetupType.FullTrial;
                    if (flag11)
                    {
                        bool flag12 = this.vQ4R.LQQq() >= hQMj.gQMs.XQg3;
                        if (flag12)
                        {
                            categoryCount -= 1;
                        }
                        bool flag13 = this.vQ4R.MQQR() >= hQMj.gQMs.XQg3;
                        if (flag13)
                        {
                            categoryCount -= 1;
                        }
                    }
                    else
                    {
                        bool flag14 = setupType == a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER;
                        if (flag14)
                        {
                            bool flag15 = this.vQ4R.LQQq() >= hQMj.gQMs.XQg3;
                            if (flag15)
                            {
                                categoryCount -= 1;
                            }
                        }
                    }
                    // Keeps the count at zero or above.
                    bool flag16 = categoryCount < 0;
                    if (flag16)
                    {
                        categoryCount = 0;
                    }
                }
                // The closure captures categoryCount and showFolderHeading. It writes to mQ4X, so
                // PQ1o or QQ1K must have created that view before this runs.
                this.IQ6v(new Action(delegate
                {
                    bool flag18 = !showFolderHeading;
                    if (flag18)
                    {
                        // A positive count builds "sidUptoText" + ELZ(count) +
                        // "sidJunkHeadericonsUnit", so a count of 4 places ELZ(4) between those
                        // two strings. A count of zero shows "sidJunkHeadericons" alone.
                        bool flag19 = categoryCount > 0;
                        if (flag19)
                        {
                            this.mQ4X.txtEntriesWillscanned.Text = HQb2.uQbp.LoadString("sidUptoText") + ghW.nhM.ELZ(categoryCount) + HQb2.uQbp.LoadString("sidJunkHeadericonsUnit");
                        }
                        else
                        {
                            this.mQ4X.txtEntriesWillscanned.Text = HQb2.uQbp.LoadString("sidJunkHeadericons");
                        }
                    }
                    else
                    {
                        this.mQ4X.txtEntriesWillscanned.Text = HQb2.uQbp.LoadString("sid_common_junkFilesAndFolderHeading");
                    }
                }));
            }
            catch (Exception ex)
            {
                this.NQ4T.HcS("fQf1 :", ex.Message);
            }
        }

        /// <summary>
        /// First resets a negative RQgP to 0. It then runs UQhf on the UI when no scan is counted,
        /// or BQhb when RQgP is positive. For example, RQgP of -1 becomes 0 and UQhf runs, while
        /// RQgP of 1 runs BQhb.
        /// </summary>
        public void kQ1P(bool refreshView, bool showFolderHeading = false)
        {
            try
            {
                bool flag = hQMj.gQMs.RQgP <= 0;
                if (flag)
                {
                    hQMj.gQMs.RQgP = 0;
                }
                bool flag2 = hQMj.gQMs.RQgP <= 0;
                if (flag2)
                {
                    this.IQ6v(new Action(this.UQhf));
                    
                }
                else
                {
                    this.IQ6v(new Action(this.BQhb));
                }
            }
            catch (Exception ex)
            {
                this.NQ4T.HcS("IQ4y :", ex.Message);
            }
        }

        #region Registry Cleaner

        /// <summary>
        /// Builds the registry results view. Unlike the junk and temporary views, xQ42 is created
        /// only once and then reused, so later calls refresh the same instance.
        /// </summary>
        private AQoA EQ1N()
        {
            try
            {
                this.YQ4j = eScannerCategory.RCP;
                this.kQG9(qmW.GmM.eUTM_BTN_TYPE.btnRegistrtyViewDetails.ToString(), AppActions.BTN_Click.ToString(), true, false, "", "", "", "", "");
                bool flag = this.xQ42 == null;
                if (flag)
                {
                    this.xQ42 = new AQoA();
                }
                // Removing the handler before adding it keeps exactly one subscription when the
                // reused view is set up again.
                this.xQ42.RCPResultListView.MouseRightButtonUp -= new MouseButtonEventHandler(this.NQhi);
                this.xQ42.RCPResultListView.MouseRightButtonUp += new MouseButtonEventHandler(this.NQhi);
                // YQZS runs before the list is rebound to the collection returned by FQOE.
                this.YQZS();
                this.xQ42.RCPResultListView.ItemsSource = this.FQOE();
                // Only lists with more than ten rows change column index 3, setting its minimum
                // width to 205. The list must have at least four columns for this to work.
                bool flag2 = this.xQ42.RCPResultListView.Items.Count > 10;
                if (flag2)
                {
                    this.xQ42.RCPResultListView.Columns[3].MinWidth = 205.0;
                }
            }
            catch (Exception ex)
            {
                this.NQ4T.HcS("Registry_Cleaner :", ex.Message);
            }
            // xQ42 is returned even when a step above failed. It stays null if the first
            // construction threw.
            return this.xQ42;
        }

        #endregion

        #region Junk Cleaner 

        /// <summary>
        /// Builds the junk results view. A new PQoY replaces mQ4X on every call, and its list is
        /// bound directly to dQ37.
        /// </summary>
        private PQoY PQ1o()
        {
            try
            {
                this.YQ4j = eScannerCategory.Junk;
                this.kQG9(qmW.GmM.eUTM_BTN_TYPE.btnJunkPrivacyViewDetails.ToString(), AppActions.BTN_Click.ToString(), true, false, "", "", "", "", "");
                this.mQ4X = new PQoY();
                this.mQ4X.TxtAppHeading.Text = HQb2.uQbp.LoadString("sid_Junk_Entries");
                this.mQ4X.JunkDetails_Desc.Text = HQb2.uQbp.LoadString("sid_Junk_Files_And_Folders");
                this.mQ4X.JunkResultListView.ItemsSource = this.dQ37;
                this.mQ4X.txtJunkEntries.Inlines.Clear();
                // The count and the "sidCommonEntries" text go into one run drawn with the kQ8a
                // brush. For example, 3 entries give "3" plus that text, followed by
                // "sidCommonEntriesFound".
                this.mQ4X.txtJunkEntries.Inlines.Add(new Run(this.dQ37.Count + HQb2.uQbp.LoadString("sidCommonEntries"))
                {
                    Foreground = this.kQ8a
                });
                // Lists with zero or one entry use "sid_Found" instead of "sidCommonEntriesFound".
                bool flag = this.dQ37.Count <= 1;
                if (flag)
                {
                    this.mQ4X.txtJunkEntries.Inlines.Add(new Run(HQb2.uQbp.LoadString("sid_Found")));
                }
                else
                {
                    this.mQ4X.txtJunkEntries.Inlines.Add(new Run(HQb2.uQbp.LoadString("sidCommonEntriesFound")));
                }
                // The clean button is enabled only when at least one junk entry exists.
                bool flag2 = this.dQ37.Count > 0;
                if (flag2)
                {
                    this.mQ4X.JunkCleanBtn.IsEnabled = true;
                }
                else
                {
                    this.mQ4X.JunkCleanBtn.IsEnabled = false;
                }
                // The total size comes from hQMj.gQMs.YQgf, formatted by ELZ.
                this.mQ4X.tbJunkTotalSize.Text = ghW.nhM.ELZ(hQMj.gQMs.YQgf);
                this.mQ4X.tbRecoverspace.Text = HQb2.uQbp.LoadString("sidcommonrecoverspace") + ":";
                this.mQ4X.JunkRescanNowText.Text = HQb2.uQbp.LoadString("sid_ReScan_Now");
                this.mQ4X.JunkCleanNowText.Text = HQb2.uQbp.LoadString("sidCommonCleanNow");
                this.mQ4X.JunkStopScanText.Text = HQb2.uQbp.LoadString("sid_Stop_Scanning");
                bool flag3 = this.dQ37.Count > 10;
                if (flag3)
                {
                    // Lists with more than ten rows set column 3 to a minimum width of 128.
                    this.mQ4X.JunkResultListView.Columns[3].MinWidth = 128.0;
                }
                this.mQ4X.txtFileType.Text = HQb2.uQbp.LoadString("sidcommonFileType");
                this.mQ4X.txtName.Text = HQb2.uQbp.LoadString("sidcommonName");
                this.mQ4X.txtSize.Text = HQb2.uQbp.LoadString("sidcommonSize");
                // The stop button starts hidden in the results view. QQ1K makes it visible when a
                // rescan begins.
                this.mQ4X.JunkStopScanBtn.Visibility = Visibility.Hidden;
                // Each handler is removed before it is added, so it is attached once per instance.
                this.mQ4X.JunkResultListView.MouseRightButtonUp -= new MouseButtonEventHandler(this.NQhi);
                this.mQ4X.JunkResultListView.MouseRightButtonUp += new MouseButtonEventHandler(this.NQhi);
                this.mQ4X.JunkRescanBtn.Click -= new RoutedEventHandler(this.FQ1r);
                this.mQ4X.JunkRescanBtn.Click += new RoutedEventHandler(this.FQ1r);
                this.mQ4X.JunkCleanBtn.Click -= new RoutedEventHandler(this.wQ1i);
                this.mQ4X.JunkCleanBtn.Click += new RoutedEventHandler(this.wQ1i);
                this.mQ4X.JunkStopScanBtn.Click -= new RoutedEventHandler(this.cQ1a);
                this.mQ4X.JunkStopScanBtn.Click += new RoutedEventHandler(this.cQ1a);
                // WQZM runs only after all texts and handlers are set.
                this.WQZM();
            }
            catch (Exception ex)
            {
                this.NQ4T.HcS("Junk_Cleaner :", ex.Message);
            }
            return this.mQ4X;
        }

        /// <summary>
        /// The stop button calls WQ1M, the same method the temporary view's stop button uses.
        /// </summary>
        private void cQ1a(object sender, RoutedEventArgs e)
        {
           
            try
            {
                this.WQ1M();
            }
            catch (Exception ex)
            {
                this.NQ4T.HcS("txt_Stop_Scanning :", ex.Message);
            }
        }

        /// <summary>
        /// Shows the FreeTrialOver nag when PEw8() is true. Otherwise, on a dQBu build where
        /// IsServerInformedForFreeCleaning is not 1 and VAG() is not OP_RP, it calls YQAR(true). In
        /// every other case it rescans through QQ1K. wQ1i and gQ1m use the same checks.
        /// </summary>
        private void FQ1r(object sender, RoutedEventArgs e)
        {
            
            try
            {
                bool flag = !hQMj.gQMs.IEwF.PEw8();
                if (flag)
                {
                    bool isFreeCleaningBuild = PQBl.dQBu;
                    if (isFreeCleaningBuild)
                    {
                        bool flag2 = hQMj.gQMs.uQgs.IsServerInformedForFreeCleaning != 1 && IOR.FOu.VAG() != HttpPostKeys.OP_RP;
                        if (flag2)
                        {
                            this.YQAR(true);
                        }
                        else
                        {
                            this.QQ1K();
                        }
                    }
                    else
                    {
                        this.QQ1K();
                    }
                }
                else
                {
                    this.HQZQ(eTrialNag.FreeTrialOver);
                }
            }
            catch (Exception ex)
            {
                this.NQ4T.HcS("btnRecan_Click :", ex.Message);
            }
        }

        /// <summary>
        /// Starts a junk rescan unless VQQI has reached XQg3, in which case it shows the
        /// FreeTrialOverJunk nag. VQQI is one of the counters gQ1X subtracts for.
        /// </summary>
        private void QQ1K()
        {
            bool flag = this.vQ4R.VQQI() >= hQMj.gQMs.XQg3;
            if (flag)
            {
                this.HQZQ(eTrialNag.FreeTrialOverJunk);
            }
            else
            {
                // Creates the view if it is missing, so the state changes below never act on null.
                bool flag2 = this.mQ4X == null;
                if (flag2)
                {
                    this.mQ4X = new PQoY();
                }
                // RQgP is incremented before kQ1P reads it, so a count of 0 becomes 1 and BQhb
                // runs. If the count had gone negative, for example -5, it becomes -4, kQ1P resets
                // it to 0, and UQhf runs instead.
                hQMj.gQMs.RQgP++;
                this.kQ1P(false, false);
                // Puts the view into its scanning state: the empty-result text is hidden, stop is
                // shown, rescan is hidden, clean is disabled and the old rows are cleared.
                this.mQ4X.txtNoItemfound.Visibility = Visibility.Hidden;
                this.mQ4X.JunkStopScanBtn.Visibility = Visibility.Visible;
                this.mQ4X.JunkRescanBtn.Visibility = Visibility.Hidden;
                this.mQ4X.JunkCleanBtn.IsEnabled = false;
                hQMj.gQMs.qQ09 = false;
                this.mQ4X.JunkResultListView.ItemsSource = null;
                // The view is placed in TbJunkCleaner and oQ3m is set to SCScan before EQoB and
                // TQGR(true) start the scan.
                this.TbJunkCleaner.Content = this.mQ4X;
                oQ3m = APCAction.SCScan;
                this.mQ4X.EQoB();
                this.TQGR(true);
            }
        }

        /// <summary>
        /// Uses the same trial and free-cleaning checks as FQ1r. On the allowed path it clears yQ0Y
        /// before calling IQhF(true).
        /// </summary>
        private void wQ1i(object sender, RoutedEventArgs e)
        {

            try
            {
                bool flag = !hQMj.gQMs.IEwF.PEw8();
                if (flag)
                {
                    bool isFreeCleaningBuild = PQBl.dQBu;
                    if (isFreeCleaningBuild)
                    {
                        bool flag2 = hQMj.gQMs.uQgs.IsServerInformedForFreeCleaning != 1 && IOR.FOu.VAG() != HttpPostKeys.OP_RP;
                        if (flag2)
                        {
                            this.YQAR(true);
                        }
                        else
                        {
                            hQMj.gQMs.yQ0Y = false;
                            this.IQhF(true);
                        }
                    }
                    else
                    {

                        hQMj.gQMs.yQ0Y = false;
                        this.IQhF(true);
                    }
                }
                else
                {
                    this.HQZQ(eTrialNag.FreeTrialOver);
                }
            }
            catch (Exception ex)
            {
                this.NQ4T.HcS("btnOptimize_Click :", ex.Message);
            }
        }

        #endregion

        #region Temporary Cleaner

        /// <summary>
        /// Builds the temporary-files view. A new FQNT replaces bQ4P on every call and is bound to
        /// bQ3w. The click is recorded with the same button type the junk view uses.
        /// </summary>
        private FQNT pQ17()
        {
            try
            {
                this.kQG9(qmW.GmM.eUTM_BTN_TYPE.btnJunkPrivacyViewDetails.ToString(), AppActions.BTN_Click.ToString(), true, false, "", "", "", "", "");
                this.bQ4P = new FQNT();
                this.bQ4P.TempResultListView.ItemsSource = this.bQ3w;
                bool flag = this.bQ3w.Count > 0;
                if (flag)
                {
                    this.bQ4P.TempCleanBtn.IsEnabled = true;
                }
                else
                {
                    this.bQ4P.TempCleanBtn.IsEnabled = false;
                }
                this.YQ4j = eScannerCategory.Temp;
                this.bQ4P.TxtAppHeading.Text =HQb2.uQbp.LoadString("sid_App_Temp");
                this.bQ4P.Temporary_Desc.Text = HQb2.uQbp.LoadString("sid_Junk_Files_And_Folders");
                this.bQ4P.TempResultListView.MouseRightButtonUp -= new MouseButtonEventHandler(this.NQhi);
                this.bQ4P.TempResultListView.MouseRightButtonUp += new MouseButtonEventHandler(this.NQhi);
   

                this.bQ4P.txtTempEntries.Inlines.Clear();
                // Counts rows and picks singular or plural text the same way as the junk view: one
                // or zero entries use "sid_Found".
                this.bQ4P.txtTempEntries.Inlines.Add(new Run(this.bQ3w.Count + HQb2.uQbp.LoadString("sidCommonEntries"))
                {
                    Foreground = this.kQ8a
                });
                bool flag2 = this.bQ3w.Count <= 1;
                if (flag2)
                {
                    this.bQ4P.txtTempEntries.Inlines.Add(new Run(HQb2.uQbp.LoadString("sid_Found")));
                }
                else
                {
                    this.bQ4P.txtTempEntries.Inlines.Add(new Run(HQb2.uQbp.LoadString("sidCommonEntriesFound")));
                }
       
                this.bQ4P.tbTempTotalSize.Text = ghW.nhM.ELZ(hQMj.gQMs.zQgT);
                this.bQ4P.tbRecoverspaceTemp.Text = HQb2.uQbp.LoadString("sidcommonrecoverspace") + ":";
                this.bQ4P.TempRescanNowText.Text = HQb2.uQbp.LoadString("sid_ReScan_Now");
                this.bQ4P.TempCleanNowText.Text = HQb2.uQbp.LoadString("sidCommonCleanNow");
                this.bQ4P.TempStopScanText.Text = HQb2.uQbp.LoadString("sid_Stop_Scanning");
                // Lists with more than ten rows set column 3 to a minimum width of 110.
                bool flag3 = this.bQ3w.Count > 10;
                if (flag3)
                {
                    this.bQ4P.TempResultListView.Columns[3].MinWidth = 110.0;
                }
                this.bQ4P.txtFileName.Text = HQb2.uQbp.LoadString("sidtxtFileName");
                this.bQ4P.txtDateModified.Text = HQb2.uQbp.LoadString("sidtxtDateModified");
                this.bQ4P.txtSize.Text = HQb2.uQbp.LoadString("sidcommonSize");
                this.bQ4P.TempStopScanBtn.Visibility = Visibility.Hidden;
                this.bQ4P.TempRescanBtn.Click -= new RoutedEventHandler(this.oQ1D);
                this.bQ4P.TempRescanBtn.Click += new RoutedEventHandler(this.oQ1D);
                this.bQ4P.TempCleanBtn.Click -= new RoutedEventHandler(this.gQ1m);
                this.bQ4P.TempCleanBtn.Click += new RoutedEventHandler(this.gQ1m);
                this.bQ4P.TempStopScanBtn.Click -= new RoutedEventHandler(this.DQ1e);
                this.bQ4P.TempStopScanBtn.Click += new RoutedEventHandler(this.DQ1e);
                // jQZW runs last, after the handlers are wired.
                this.jQZW();

            }
            catch (Exception ex)
            {
                this.NQ4T.HcS("txt_Stop_Scanning :", ex.Message);
            }
           
            return this.bQ4P;
        }

        /// <summary>
        /// The stop button calls WQ1M, the same method cQ1a uses.
        /// </summary>
        private void DQ1e(object sender, RoutedEventArgs e)
        {
           
            try
            {
                this.WQ1M();
            }
            catch (Exception ex)
            {
                this.NQ4T.HcS("btnStopScan_Click :", ex.Message);
            }
        }

        /// <summary>
        /// Checks only TQQs against XQg3 and shows the FreeTrialOverTemp nag when the limit is
        /// reached. Otherwise it repeats the QQ1K sequence for the temporary view: it increments
        /// RQgP, calls kQ1P, sets the scanning state, sets TbTempFiles and TempScan, then calls
        /// LQoE and SQZh(true).
        /// </summary>
        private void oQ1D(object sender, RoutedEventArgs e)
        {
           
            try
            {
                bool flag = this.vQ4R.TQQs() >= hQMj.gQMs.XQg3;
                if (flag)
                {
                    this.HQZQ(eTrialNag.FreeTrialOverTemp);
                }
                else
                {
                    bool flag2 = this.bQ4P == null;
                    if (flag2)
                    {
                        this.bQ4P = new FQNT();
                    }
                    hQMj.gQMs.RQgP++;
                    this.kQ1P(false, false);
                    this.bQ4P.TempStopScanBtn.Visibility = Visibility.Visible;
                    this.bQ4P.TempRescanBtn.Visibility = Visibility.Hidden;
                    this.bQ4P.TempCleanBtn.IsEnabled = false;
                    this.bQ4P.TempResultListView.ItemsSource = null;
                    this.TbTempFiles.Content = this.bQ4P;
                    oQ3m = APCAction.TempScan;
                    this.bQ4P.LQoE();
                    this.SQZh(true);
                }
            }
            catch (Exception ex)
            {
                this.NQ4T.HcS("btn_Recan_Click :", ex.Message);
            }
            
        }

        /// <summary>
        /// Uses the same trial and free-cleaning checks as FQ1r. On the allowed path it clears yQ0Y
        /// before calling tQhn(true).
        /// </summary>
        private void gQ1m(object sender, RoutedEventArgs e)
        {
          
            try
            {
                bool flag = !hQMj.gQMs.IEwF.PEw8();
                if (flag)
                {
                    bool isFreeCleaningBuild = PQBl.dQBu;
                    if (isFreeCleaningBuild)
                    {
                        bool flag2 = hQMj.gQMs.uQgs.IsServerInformedForFreeCleaning != 1 && IOR.FOu.VAG() != HttpPostKeys.OP_RP;
                        if (flag2)
                        {
                            this.YQAR(true);
                        }
                        else
                        {
                            hQMj.gQMs.yQ0Y = false;
                            this.tQhn(true);
                        }
                    }
                    else
                    {
                        hQMj.gQMs.yQ0Y = false;
                        this.tQhn(true);
                    }
                }
                else
                {
                    this.HQZQ(eTrialNag.FreeTrialOver);
                }

            }
            catch (Exception ex)
            {
                this.NQ4T.HcS("btnTempClean_Click :", ex.Message);
            }
        }

        #endregion

        #region Malware Cleaner

        /// <summary>
        /// Sets the malware category and calls FQOg before recording the click, then runs CQhM on
        /// the UI. It returns the current XQ4N field, which this method does not assign.
        /// </summary>
        private lQNf OQ1I()
        {
            try
            {
                this.YQ4j = eScannerCategory.Malware;
                this.FQOg();
                this.kQG9(qmW.GmM.eUTM_BTN_TYPE.btnMalwareViewDetails.ToString(), AppActions.BTN_Click.ToString(), true, false, "", "", "", "", "");
                this.IQ6v(new Action(this.CQhM));

            }
            catch (Exception ex)
            {
                this.NQ4T.HcS("Malware_Cleaner :", ex.Message);
            }
            return this.XQ4N;
        }
        #endregion

        /// <summary>
        /// Closes every running process named regedit. An exception on one process ends the loop,
        /// and any later processes are left running.
        /// </summary>
        public void JQ1k()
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
            catch (Exception ex)
            {
                this.NQ4T.HcS("JQky :", ex.Message);
            }
        }

        /// <summary>
        /// Sets the Registry Editor to open at keyPath by writing it under HKCU's Applets\Regedit
        /// key, then starts regedit.exe. Any running copy is closed first so that the new start
        /// reads the stored value.
        /// </summary>
        public void nQ1w(string keyPath)
        {
            try
            {
                this.JQ1k();
                // Trailing backslashes are trimmed before asterisks. So "A\B\" becomes "A\B",
                // while "A\B\*" becomes "A\B\".
                keyPath = keyPath.TrimEnd(new char[]
                {
                    '\\'
                });
                keyPath = keyPath.TrimEnd(new char[]
                {
                    '*'
                });
                // OpenSubKey returns null when the key does not exist. The writable flag is needed
                // for SetValue.
                RegistryKey registryKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Applets\\Regedit", true);
                bool flag = registryKey != null;
                if (flag)
                {
                    // The path is written under both the "LastKey" and "Lastkey" value names.
                    registryKey.SetValue("LastKey", keyPath);
                    registryKey.SetValue("Lastkey", keyPath);
                    Process.Start("regedit.exe");
                }
                else
                {
                    // When the key is missing, regedit is started and then closed by JQ1k before
                    // the key is looked up again. If the key is still absent, regedit is not
                    // started a second time.
                    Process.Start("regedit.exe");
                    this.JQ1k();
                    registryKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Applets\\Regedit", true);
                    bool flag2 = registryKey != null;
                    if (flag2)
                    {
                        registryKey.SetValue("LastKey", keyPath);
                        registryKey.SetValue("Lastkey", keyPath);
                        Process.Start("regedit.exe");
                    }
                }
            }
            catch (Exception ex)
            {
                this.NQ4T.HcS("OpenRegedit :", ex.Message);
            }
        }

        /// <summary>
        /// Casts the integer from Uze() to eBuildType. An integer with no matching member still
        /// casts without error, and only an exception falls back to NORMAL.
        /// </summary>
        private a8b.eBuildType BQ1s() 
        {
            try 
            {
                int num = IOR.FOu.YZn.Uze();
                a8b.eBuildType res = (a8b.eBuildType)num;
                return res;
            }
            catch (Exception ex)
            {
                this.NQ4T.HcS("GetBuildType :", ex.Message);
            }
            return a8b.eBuildType.NORMAL;
        }
        /// <summary>
        /// IPBUILD addresses come from GQBO and CMPBUILD addresses from QQBF. Every other build
        /// appends its identifiers to the URL. On failure the method returns the empty string.
        /// </summary>
        public string nQ1j(string url)
        {
            string text = string.Empty;
            try
            {
                a8b.eBuildType buildType = BQ1s();
                if (buildType != a8b.eBuildType.IPBUILD)
                {
                    if (buildType != a8b.eBuildType.CMPBUILD)
                    {
                        // For example, url "x" gives "x (RK=<aAQ()>; GUID=<JFx()>; CZ=<dFg()>;
                        // SETUP=13093; OSV=(<OS version>))". The SETUP value is a fixed number.
                        text = string.Format("{0} (RK={1}; GUID={2}; CZ={3}; SETUP={4}; OSV=({5}))", new object[]
                        {
                        url,
                        IOR.FOu.aAQ(),
                        IOR.FOu.JFx(),
                        IOR.FOu.dFg(),
                        13093,
                        Environment.OSVersion.Version
                        });
                    }
                    else
                    {
                        text = PQBl.QQBF(url, null, null, false, false);
                    }
                }
                else
                {
                    text = PQBl.GQBO(url, null, null, false, false);
                }
            }
            catch (Exception ex)
            {
                this.NQ4T.HcS("GetWebUrl :", ex.Message);
            }
            return text;
        }

        /// <summary>
        /// Opens the purchase page for the current build type and trial state, passing clickSource,
        /// the purchase info and a campaign name.
        /// </summary>
        public void tQ1C(string clickSource = null, string campaign = null)
        {
            try
            {
                // Three known clickSource values overwrite both zQ8n and campaign. Any other value
                // leaves campaign as passed in and zQ8n unchanged.
                bool flag = clickSource == "ongoinButton_Click";
                if (flag)
                {
                    zQ8n = "New Order";
                    campaign = zQ8n;
                }
                else
                {
                    bool flag2 = clickSource == "ongoinButton_Click_tb_ppp";
                    if (flag2)
                    {
                        zQ8n = "New Order - Take Pop up";
                        campaign = zQ8n;
                    }
                    else
                    {
                        bool flag3 = clickSource == "ongoinButton_Click_tb_xxx";
                        if (flag3)
                        {
                            zQ8n = "After_Click_Time_Try";
                            campaign = zQ8n;
                        }
                    }
                }
                // bQBz becomes FQ6O only when SDt exists and jKg() returns 1. Otherwise it becomes
                // wQ6A.
                bool flag4 = IQ35.SDt != null && IQ35.SDt.jKg() == 1;
                if (flag4)
                {
                    UQBx.HQBT.bQBz = UQBx.HQBT.FQ6O;
                }
                else
                {
                    UQBx.HQBT.bQBz = UQBx.HQBT.wQ6A;
                }
                // purchaseInfo is passed only to cQB1, which is the builder used for builds other
                // than IPBUILD and CMPBUILD.
                string purchaseInfo = this.PQ3Z.pPA();
                a8b.eBuildType buildType = BQ1s();
                // The build type picks the builder: GQBO for IPBUILD, QQBF for CMPBUILD, cQB1
                // otherwise. When PEw8() is true the qQ6V address is used instead of bQBz. For
                // example, a CMPBUILD whose trial is not over opens QQBF(bQBz, ...).
                if (buildType != a8b.eBuildType.IPBUILD)
                {
                   
                    if(buildType != a8b.eBuildType.CMPBUILD)
                    {
                         bool isTrialOver = hQMj.gQMs.IEwF.PEw8();
                        if (isTrialOver)
                        {
                            Process.Start(PQBl.cQB1(UQBx.HQBT.qQ6V, clickSource, purchaseInfo, campaign, false, false));
                        }
                        else
                        {
                            Process.Start(PQBl.cQB1(UQBx.HQBT.bQBz, clickSource, purchaseInfo, campaign, false, false));
                        }
                    }
                    else
                    {
                        bool isTrialOver2 = hQMj.gQMs.IEwF.PEw8();
                        if (isTrialOver2)
                        {
                            Process.Start(PQBl.QQBF(UQBx.HQBT.qQ6V, clickSource, campaign, false, false));
                        }
                        else
                        {
                            Process.Start(PQBl.QQBF(UQBx.HQBT.bQBz, clickSource, campaign, false, false));
                        }
                    }
                }
                else
                {
                    bool isTrialOver = hQMj.gQMs.IEwF.PEw8();
                    if (isTrialOver)
                    {
                        Process.Start(PQBl.GQBO(UQBx.HQBT.qQ6V, clickSource, campaign, false, false));
                    }
                    else
                    {
                        Process.Start(PQBl.GQBO(UQBx.HQBT.bQBz, clickSource, campaign, false, false));
                    }
                }
            }
            catch (Exception ex)
            {
                this.NQ4T.HcS("GetPurchasePopUp :", ex.Message);
            }
            
        }
    }
}
