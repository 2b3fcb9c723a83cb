/*
 * Builds and shows the tray pop-ups of the main window and handles their buttons. There is a modal
 * count pop-up held in GP1Y, a modal discount pop-up held in LP1M with a one-second
 * DispatcherTimer in GP14, and an event pop-up held in CP1K. The two Show methods build a pop-up
 * only when GPkA.oPip is false, gVH.fvJ.Mf6() is true and GPkA.ePQ5 is true. They fill text from
 * BPGj.LoadString, attach handlers and block on ShowDialog, then update counters through QP1b and
 * reschedule through DeleteScheduleTask, GP8U or gVH.fvJ.kkZ. Most handlers pass a Nags name and
 * an AppActions name to zP8O, close their pop-up and null its field, so the next Show builds a
 * fresh window. cP1x is read by the count pop-up handlers while the dialog is open and is
 * rewritten only after it closes.
 */
using System;
using System.Collections;
using System.Timers;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Threading;
using AVo;
using CPsg;
using fP4Y;
using gPCY;
using gPkG;
using H1A;
using hPGs;
using IPAP;
using KP2B;
using KPeD;
using OqG;


namespace UP29
{
    public partial class vP2g : System.Windows.Window, IComponentConnector, IStyleConnector
    {
        /// <summary>
        /// Settings-button handler for the pop-up held in jP13. It reports NagSegratedCountTray
        /// with BTN_Settings and the current cP1x through zP8O, and leaves jP13 null whichever
        /// branch runs. It then restores the main window to Normal and calls OPRN with null sender
        /// and arguments.
        /// </summary>
        private void BtnSettingsSegregatedCountNag_MouseDown(object sender, MouseButtonEventArgs args)
        {
            Nags nag;
            AppActions action;
            try
            {
                nag = Nags.NagSegratedCountTray;
                string x = nag.ToString();
                action = AppActions.BTN_Settings;
                zP8O(x, action.ToString(), true, true, "", "", cP1x, "", "");
                if (jP13 == null)
                {
                    jP13 = new uPLj.VPLn();
                }
                if (jP13 != null)
                {
                    jP13.Close();
                    jP13 = null;
                }
                Show();
                WindowState = WindowState.Normal;
                OPRN(null, null);
            }
            catch (Exception ex)
            {
                // All three settings handlers report under this same label, so the label alone
                // does not tell which pop-up failed.
                IP12.gek("BtnSettings_MouseDown()", ex.Message);
            }
        }

        /// <summary>
        /// Same steps as the handler above, for the count pop-up in GP1Y. ShowTrayCountNag attaches
        /// it to GP1Y.BtnSettings.
        /// </summary>
        private void BtnSettingsCountNag_MouseDown(object sender, MouseButtonEventArgs args)
        {
            Nags nag;
            AppActions action;
            try
            {
                nag = Nags.NagCountTray;
                string x = nag.ToString();
                action = AppActions.BTN_Settings;
                // cP1x still holds the count from the previous showing here, because
                // ShowTrayCountNag rewrites it only after ShowDialog returns.
                zP8O(x, action.ToString(), true, true, "", "", cP1x, "", "");
                if (GP1Y == null)
                {
                    GP1Y = new qPLl.lPLa();
                }
                if (GP1Y != null)
                {
                    GP1Y.Close();
                    GP1Y = null;
                }
                Show();
                WindowState = WindowState.Normal;
                OPRN(null, null);
            }
            catch (Exception ex)
            {
                IP12.gek("BtnSettings_MouseDown()", ex.Message);
            }
        }

        /// <summary>
        /// Same steps again, for the discount pop-up in LP1M under the Nag50PerTray name.
        /// Show50PerTrayNag3 attaches it to LP1M.BtnSettings.
        /// </summary>
        private void BtnSettings50PerNag_MouseDown(object sender, MouseButtonEventArgs args)
        {
            Nags nag;
            AppActions action;
            try
            {
                nag = Nags.Nag50PerTray;
                string x = nag.ToString();
                action = AppActions.BTN_Settings;
                zP8O(x, action.ToString(), true, true, "", "", cP1x, "", "");
                if (LP1M == null)
                {
                    LP1M = new uPLp.nPLF();
                }
                if (LP1M != null)
                {
                    LP1M.Close();
                    LP1M = null;
                }
                Show();
                WindowState = WindowState.Normal;
                OPRN(null, null);
            }
            catch (Exception ex)
            {
                IP12.gek("BtnSettings_MouseDown()", ex.Message);
            }
        }

        /// <summary>
        /// Shows the modal count pop-up and then reschedules the next run. Each gate is checked in
        /// order: oPip must be false, Mf6() true, ePQ5 true and HPcB above zero. If ePQ5 is false,
        /// nothing is shown or rescheduled.
        /// </summary>
        public void ShowTrayCountNag()
        {
            M1t.eSetupType setupType;
            int nagCount;
            Nags nag;
            AppActions action;
            try
            {
                // eP2a runs before any gate, so it runs even when nothing is shown.
                eP2a();
                if (!GPkA.oPip)
                {
                    if (gVH.fvJ.Mf6())
                    {
                        if (GPkA.ePQ5)
                        {
                            // HPcB is the count that drives the header. Only a positive count
                            // builds the pop-up; zero or less falls to the reschedule-only branch
                            // below.
                            if (GPkA.HPcB > 0)
                            {
                                GP1Y = new qPLl.lPLa();
                                GP1Y.lblAttention.Text = BPGj.LoadString("IDS_ATTENTION");
                                GP1Y.NagHeaderCount.Inlines.Clear();
                                InlineCollection headerInlines = GP1Y.NagHeaderCount.Inlines;
                                // The count becomes its own Run in the uP17 brush at size 22,
                                // followed by a space, so the number stands out from the caption
                                // that follows. For example, HPcB = 3 gives "3 " and then the
                                // plural caption.
                                Run countRun = new Run(Convert.ToString(GPkA.HPcB) + " ");
                                countRun.Foreground = uP17;
                                countRun.FontSize = 22.0;
                                headerInlines.Add(countRun);
                                // A count of exactly 1 picks the _One caption. Any larger count
                                // picks the plural one; zero cannot reach this point.
                                if (!(GPkA.HPcB > 1))
                                {
                                    GP1Y.NagHeaderCount.Inlines.Add(new Run(BPGj.LoadString("IDS_SYSTEM_STATUS2_One")));
                                }
                                else
                                {
                                    GP1Y.NagHeaderCount.Inlines.Add(new Run(BPGj.LoadString("IDS_SYSTEM_STATUS2")));
                                }
                                GP1Y.NagHeaderCountDesc.Text = BPGj.LoadString("IDS_STR_NAG_DESC");
                                GP1Y.NagHeader2.Text = BPGj.LoadString("IDS_SYSTEM_STATUS2") + ":";
                                // Sums three counts and appends PqA.rm8 of the sum of three other
                                // values in parentheses. For example, fPcz=2, nPQu=3 and SPQC=5
                                // give "10 (" plus the rm8 result plus ")".
                                GP1Y.NagJunkCount.Text = (GPkA.fPcz + GPkA.nPQu + GPkA.SPQC) + " (" + Convert.ToString(PqA.rm8(GPkA.zPQW + GPkA.UPQU + GPkA.HPcX)) + ")";
                                GP1Y.NagJunkFound.Text = BPGj.LoadString("STR_MSG_JUNK_FOUND");
                                GP1Y.NagRegistryCount.Text = Convert.ToString(zPeL.tPei);
                                // A tPei of 0 or 1 selects the _ONE resource. The format argument
                                // is an empty string, so any placeholder in the resource is filled
                                // with nothing.
                                if (!(zPeL.tPei > 1))
                                {
                                    GP1Y.NagRegistryFound.Text = string.Format(BPGj.LoadString("IDS_TRIAL_RESULT_REGFixedForFree_ONE"), "");
                                }
                                else
                                {
                                    GP1Y.NagRegistryFound.Text = string.Format(BPGj.LoadString("IDS_TRIAL_RESULT_REGFixedForFree"), "");
                                }
                                // The trial layout applies when uPf9() returns FullTrial or
                                // NL_ONE_TIME_EMAIL_REGISTER. Every other setup type keeps the
                                // pop-up's default layout.
                                setupType = GPkA.uPf9();
                                bool isTrial;
                                if (setupType != M1t.eSetupType.FullTrial)
                                {
                                    isTrial = setupType == M1t.eSetupType.NL_ONE_TIME_EMAIL_REGISTER;
                                }
                                else
                                {
                                    isTrial = true;
                                }
                                if (isTrial)
                                {
                                    // In the trial layout, the PRO icon, the recommendation and
                                    // the centre borders are hidden. The malware and identity
                                    // borders and counts are shown instead, with fixed margins and
                                    // a light foreground colour.
                                    GP1Y.NagPROIcon.Visibility = Visibility.Hidden;
                                    GP1Y.NagRecommended.Visibility = Visibility.Hidden;
                                    GP1Y.bordrCenter.Visibility = Visibility.Hidden;
                                    GP1Y.BorderCommon.Visibility = Visibility.Hidden;
                                    GP1Y.BorderCommon.Visibility = Visibility.Hidden;
                                    GP1Y.borderMalwr.Visibility = Visibility.Visible;
                                    GP1Y.borderidnty.Visibility = Visibility.Visible;
                                    GP1Y.NagMalwareCount.Text = Convert.ToString(GPkA.oPcc);
                                    GP1Y.NagIdentityCount.Text = Convert.ToString(GPkA.RPQ2);
                                    GP1Y.NagMalwareCount.Visibility = Visibility.Visible;
                                    GP1Y.NagIdentityCount.Visibility = Visibility.Visible;
                                    GP1Y.NagMalwareHead.Margin = new Thickness(15.0, 67.0, 0.0, 0.0);
                                    GP1Y.NagIdentityHead.Margin = new Thickness(15.0, 67.0, 10.0, 0.0);
                                    GP1Y.NagMalwareIcon.Margin = new Thickness(30.0, 25.0, 0.0, 0.0);
                                    GP1Y.NagIdentityIcon.Margin = new Thickness(0.0, 25.0, 25.0, 0.0);
                                    GP1Y.NagMalwareHead.Foreground = (Brush)new BrushConverter().ConvertFrom("#D4D4E3");
                                    GP1Y.NagIdentityHead.Foreground = (Brush)new BrushConverter().ConvertFrom("#D4D4E3");
                                }
                                // These headings and button texts are set for every setup type,
                                // after the layout branch.
                                GP1Y.NagMalwareHead.Text = BPGj.LoadString("IDS_MSG_RESULT_REPAIR_MALWARE_INFECTIONS");
                                GP1Y.NagIdentityHead.Text = BPGj.LoadString("IDS_STR_SCAN_IDENTITY_TRACES");
                                GP1Y.NagRecommended.Text = BPGj.LoadString("IDS_UK_PRD_DESC");
                                GP1Y.BtnNagUpgradeNow.Content = BPGj.LoadString("IDS_MSG_UPGRADE_NOW_NAG_UPGRADE_NOW");
                                // cP8n runs after all text is filled and before the handlers are
                                // attached and the window is shown.
                                cP8n();
                                // Removing each handler before adding it keeps exactly one
                                // attachment, even if this code runs again on the same instance.
                                GP1Y.BtnNagUpgradeNow.Click -= BtnNagCleanNow_Click;
                                GP1Y.BtnNagUpgradeNow.Click += BtnNagCleanNow_Click;
                                GP1Y.CloseICon.MouseDown -= BtnNagClose_MouseDown;
                                GP1Y.CloseICon.MouseDown += BtnNagClose_MouseDown;
                                GP1Y.BtnSettings.MouseDown -= BtnSettingsCountNag_MouseDown;
                                GP1Y.BtnSettings.MouseDown += BtnSettingsCountNag_MouseDown;
                                // Topmost keeps the pop-up above other windows. ShowDialog blocks
                                // here until a handler closes the window.
                                GP1Y.Activate();
                                GP1Y.Topmost = true;
                                GP1Y.ShowDialog();
                                // These steps run only after the dialog closes. QP1b.oPWb(1) runs
                                // first, then RPWE() is read into cP1x, so the Show report below
                                // carries the updated count.
                                QP1b.oPWb(1);
                                nagCount = QP1b.RPWE();
                                cP1x = nagCount.ToString();
                                nag = Nags.NagCountTray;
                                string x = nag.ToString();
                                action = AppActions.Show;
                                zP8O(x, action.ToString(), true, true, "", "", cP1x, "", "");
                                // The "_PM" task is deleted before one of three reschedule paths
                                // runs. If wPcH is set, GP8U recreates the task. Otherwise the kkZ
                                // argument gets an "autolaunch " prefix when AutoLaunch or
                                // AutoScan is on.
                                DeleteScheduleTask("_PM");
                                if (GPkA.wPcH)
                                {
                                    GP8U("_PM");
                                }
                                else if (gVH.fvJ.AutoLaunch || gVH.fvJ.AutoScan)
                                {
                                    gVH.fvJ.kkZ("autolaunch /startupsegrattedcountnag");
                                }
                                else
                                {
                                    gVH.fvJ.kkZ("/startupsegrattedcountnag");
                                }
                            }
                            else
                            {
                                // With no items to report, the pop-up is skipped but the
                                // reschedule still happens. In this branch only AutoLaunch, not
                                // AutoScan, selects the prefixed argument.
                                DeleteScheduleTask("_PM");
                                if (GPkA.wPcH)
                                {
                                    GP8U("_PM");
                                }
                                else if (gVH.fvJ.AutoLaunch)
                                {
                                    gVH.fvJ.kkZ("autolaunch /startupsegrattedcountnag");
                                }
                                else
                                {
                                    gVH.fvJ.kkZ("/startupsegrattedcountnag");
                                }
                            }
                        }
                    }
                    else
                    {
                        // When Mf6() is false, only the kkZ path runs, with the prefix chosen by
                        // AutoLaunch.
                        DeleteScheduleTask("_PM");
                        if (gVH.fvJ.AutoLaunch)
                        {
                            gVH.fvJ.kkZ("autolaunch /startupsegrattedcountnag");
                        }
                        else
                        {
                            gVH.fvJ.kkZ("/startupsegrattedcountnag");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                IP12.fei("ShowTrayCountNag()", ex);
            }
        }

        /// <summary>
        /// Upgrade-button handler of the count pop-up. It reports BTN_UpgradeNow, closes GP1Y and
        /// restores the main window. It then sets sP1S and DP1D before calling VPRQ("ActivateNow"),
        /// so both values are in place for that call.
        /// </summary>
        private void BtnNagCleanNow_Click(object sender, RoutedEventArgs args)
        {
            Nags nag;
            AppActions action;
            try
            {
                nag = Nags.NagCountTray;
                string x = nag.ToString();
                action = AppActions.BTN_UpgradeNow;
                zP8O(x, action.ToString(), true, true, "", "", cP1x, "", "");
                GP1Y.Close();
                GP1Y = null;
                Show();
                WindowState = WindowState.Normal;
                sP1S = "UpgradeNowsystrayCountNag";
                nag = Nags.NagCountTray;
                DP1D = nag.ToString();
                VPRQ("ActivateNow");
                bool activate;
                // activate is false whenever ePQ5 is false. When ePQ5 is true, it is true if
                // QP1b.iPPK() or QP1b.CPPY() returns true; otherwise it takes the result of
                // QP1b.OPPg(). OPPg is called only when both of the first two return false.
                if (GPkA.ePQ5)
                {
                    if (!QP1b.iPPK() && !QP1b.CPPY())
                    {
                        activate = QP1b.OPPg();
                    }
                    else
                    {
                        activate = true;
                    }
                }
                else
                {
                    activate = false;
                }
                if (activate)
                {
                    // AP84(true) runs only when the decision above yields true.
                    AP84(true);
                }
            }
            catch (Exception ex)
            {
                IP12.gek("BtnNagCleanNow_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Close-icon handler of the count pop-up. It reports BTN_Close with cP1x, then closes GP1Y
        /// and clears the field; closing ends the ShowDialog call in ShowTrayCountNag.
        /// </summary>
        private void BtnNagClose_MouseDown(object sender, MouseButtonEventArgs args)
        {
            try
            {
                vP2g obj = this;
                Nags nag = Nags.NagCountTray;
                string x = nag.ToString();
                AppActions action = AppActions.BTN_Close;
                obj.zP8O(x, action.ToString(), true, true, "", "", cP1x, "", "");
                GP1Y.Close();
                GP1Y = null;
            }
            catch (Exception ex)
            {
                IP12.gek("btnNagClose_MouseDown()", ex.Message);
            }
        }

        /// <summary>
        /// Shows the modal discount pop-up, using the same gates as ShowTrayCountNag. It starts the
        /// one-second timer in GP14 just before the dialog opens and afterwards raises a separate
        /// counter kept through QP1b.
        /// </summary>
        public void Show50PerTrayNag3()
        {
            int nagCount;
            Nags nag;
            AppActions action;
            try
            {
                eP2a();
                if (!GPkA.oPip)
                {
                    if (gVH.fvJ.Mf6())
                    {
                        if (GPkA.ePQ5)
                        {
                            if (GPkA.HPcB > 0)
                            {
                                LP1M = new uPLp.nPLF();
                                LP1M.lblLimitedOffer.Text = BPGj.LoadString("IDS_STR_NAG_LimitedOffer");
                                LP1M.lblTimeLeft.Text = BPGj.LoadString("IDS_STR_NAG_TIMELEFT");
                                LP1M.lbl50Per.Text = BPGj.LoadString("IDS_STR_NAG_50PerText");
                                LP1M.lblAditionalDiscount.Text = BPGj.LoadString("IDS_STR_NAG_AdditionalDiscount");
                                // The description is rebuilt from empty: a lead-in Run, then a
                                // bold, 15-point count Run in the uP17 brush, then two closing
                                // Runs.
                                LP1M.lblNagDesc.Inlines.Clear();
                                LP1M.lblNagDesc.Inlines.Add(new Run(BPGj.LoadString("IDS_STR_NAG_CLEAN") + " "));
                                // HPcB = 1 uses the singular resource. Larger counts use the
                                // plural heading resource, with HPcB passed as the format
                                // argument.
                                if (!(GPkA.HPcB > 1))
                                {
                                    InlineCollection descInlines = LP1M.lblNagDesc.Inlines;
                                    Run itemRun = new Run(string.Format(BPGj.LoadString("IDS_STR_NAG_UNWANTED_ITEM_ONE"), GPkA.HPcB) + " ");
                                    itemRun.Foreground = uP17;
                                    itemRun.FontSize = 15.0;
                                    itemRun.FontWeight = FontWeights.Bold;
                                    descInlines.Add(itemRun);
                                }
                                else
                                {
                                    InlineCollection descInlines = LP1M.lblNagDesc.Inlines;
                                    Run itemsRun = new Run(string.Format(BPGj.LoadString("IDS_MSG_NAG2_Heading_Desc"), GPkA.HPcB) + " ");
                                    itemsRun.Foreground = uP17;
                                    itemsRun.FontSize = 15.0;
                                    itemsRun.FontWeight = FontWeights.Bold;
                                    descInlines.Add(itemsRun);
                                }
                                LP1M.lblNagDesc.Inlines.Add(new Run(BPGj.LoadString("IDS_STR_NAG_ADITIOANL50PERDIS") + " "));
                                LP1M.lblNagDesc.Inlines.Add(new Run(BPGj.LoadString("IDS_STR_NAG_ACTINENOW_NDGET")));
                                LP1M.BtnFixNowItems.Content = BPGj.LoadString("IDS_MSG_Fix_All_Items");
                                // SP8s runs after the texts are filled and before the handlers are
                                // attached.
                                SP8s();
                                LP1M.BtnFixNowItems.Click -= Btn50PerNagFixNow_Click;
                                LP1M.BtnFixNowItems.Click += Btn50PerNagFixNow_Click;
                                // The close icon is wired to cP8y here, not to
                                // BtnNagClose_MouseDown as in the count pop-up.
                                LP1M.CloseICon.MouseDown -= cP8y;
                                LP1M.CloseICon.MouseDown += cP8y;
                                LP1M.BtnSettings.MouseDown -= BtnSettings50PerNag_MouseDown;
                                LP1M.BtnSettings.MouseDown += BtnSettings50PerNag_MouseDown;
                                nag = Nags.Nag50PerTray;
                                string x = nag.ToString();
                                action = AppActions.Show;
                                // Unlike the count pop-up, the Show report is sent before the
                                // dialog opens, with cP1x left as it was.
                                zP8O(x, action.ToString(), true, true, "", "", cP1x, "", "");
                                LP1M.Activate();
                                LP1M.Topmost = true;
                                // ShowTimer must run before ShowDialog because ShowDialog blocks
                                // until the pop-up closes. Btn50PerNagFixNow_Click stops this
                                // timer through GP14.
                                ShowTimer();
                                LP1M.ShowDialog();
                                // The counter read by mPWW() is incremented by one after the
                                // dialog closes and stored back through nzz. For example, 4
                                // becomes 5.
                                nagCount = QP1b.mPWW();
                                nagCount++;
                                QP1b.nzz(nagCount);
                                DeleteScheduleTask("_PM");
                                if (GPkA.wPcH)
                                {
                                    GP8U("_PM");
                                }
                            }
                            else
                            {
                                // With no items, GP8U("_PM") runs without a preceding
                                // DeleteScheduleTask call.
                                GP8U("_PM");
                            }
                        }
                    }
                    else
                    {
                        // When Mf6() is false, the task is deleted and kkZ is called with the
                        // 50-per argument, prefixed with "autolaunch " when AutoLaunch is on.
                        DeleteScheduleTask("_PM");
                        if (gVH.fvJ.AutoLaunch)
                        {
                            gVH.fvJ.kkZ("autolaunch /startup50pernag");
                        }
                        else
                        {
                            gVH.fvJ.kkZ("/startup50pernag");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                IP12.fei("Show50PerTrayNag3()", ex);
            }
        }

        /// <summary>
        /// Packs the event, source, notify flag and this window into an hEnR instance. It then
        /// hands that instance's uEnw method to rPB5 as an Action, so the work runs with these
        /// captured values.
        /// </summary>
        public void ShowTrayNagEvents(eTrayNagEvents nagEvent, string source, bool notify = true)
        {
            hEnR state = new hEnR();
            state.dEn8 = this;
            state.xEnv = nagEvent;
            state.uEnq = notify;
            state.BEnm = source;
            try
            {
                // The hand-off happens only when EventNags is enabled and GPkA.ePQ5 is true;
                // otherwise the call does nothing.
                if (gVH.fvJ.EventNags && GPkA.ePQ5)
                {
                    rPB5(new Action(state.uEnw));
                }
            }
            catch (Exception ex)
            {
                IP12.fei("Show50PerTrayNag3()", ex);
            }
        }

        /// <summary>
        /// Adjusts fonts, margins and widths of the event pop-up in CP1K for non-English languages.
        /// It does nothing when CP1K is null or when the language code from LPAW.iPAd().VPAI(),
        /// lower-cased, is "en".
        /// </summary>
        public void AdjustUIsTrayNagEvents()
        {
            string language;
            try
            {
                if (CP1K != null)
                {
                    // iPAd() is checked for null before VPAI() is called on its result. It is
                    // called again for each later use rather than stored.
                    if (LPAW.iPAd() != null && LPAW.iPAd().VPAI().ToLower() != "en")
                    {
                        // Every non-English language first gets these shared adjustments. The
                        // switch below then overrides parts of them for specific codes, and codes
                        // it does not list keep only the shared values.
                        CP1K.lnkUpgrade.FontSize = 11.0;
                        CP1K.txtRecommended.Margin = new Thickness(20.0, 0.0, 0.0, 0.0);
                        CP1K.lnkUpgrade.Margin = new Thickness(20.0, 0.0, 0.0, 3.0);
                        CP1K.EventsNagHeading.FontSize = 16.0;
                        language = LPAW.iPAd().VPAI().ToLower();
                        if (language != null)
                        {
                            switch (language)
                            {
                                case "ptbr":
                                    CP1K.BtnNagRunScan.FontSize = 13.0;
                                    break;
                                // For "es", both link and recommendation text drop to 12 points
                                // and the run-scan button is widened to 180.
                                case "es":
                                    CP1K.lnkUpgrade.FontSize = 12.0;
                                    CP1K.txtRecommended.FontSize = 12.0;
                                    CP1K.txtRecommended.Margin = new Thickness(20.0, 2.0, 0.0, 0.0);
                                    CP1K.lnkUpgrade.Margin = new Thickness(20.0, 0.0, 0.0, 3.0);
                                    CP1K.BtnNagRunScan.FontSize = 13.0;
                                    CP1K.BtnNagRunScan.Width = 180.0;
                                    CP1K.BtnNagRunScan.Margin = new Thickness(0.0, 0.0, 5.0, 0.0);
                                    break;
                                case "it":
                                    CP1K.BtnNagRunScan.FontSize = 12.0;
                                    CP1K.BtnNagRunScan.Width = 180.0;
                                    CP1K.BtnNagRunScan.Margin = new Thickness(0.0, 0.0, 5.0, 0.0);
                                    break;
                                case "ru":
                                    CP1K.BtnNagRunScan.FontSize = 11.0;
                                    CP1K.BtnNagRunScan.Width = 180.0;
                                    CP1K.BtnNagRunScan.Margin = new Thickness(0.0, 0.0, 5.0, 0.0);
                                    break;
                                case "fr":
                                    CP1K.BtnNagRunScan.FontSize = 12.0;
                                    CP1K.BtnNagRunScan.Width = 180.0;
                                    CP1K.BtnNagRunScan.Margin = new Thickness(0.0, 0.0, 5.0, 0.0);
                                    break;
                                // For "da", "de", "no" and "nl", the recommendation moves down 9
                                // and the link gets a bottom margin of 10.
                                case "da":
                                    CP1K.txtRecommended.Margin = new Thickness(20.0, 9.0, 0.0, 0.0);
                                    CP1K.lnkUpgrade.Margin = new Thickness(20.0, 0.0, 0.0, 10.0);
                                    break;
                                case "de":
                                    CP1K.BtnNagRunScan.FontSize = 12.0;
                                    CP1K.lnkUpgrade.FontSize = 11.0;
                                    CP1K.txtRecommended.Margin = new Thickness(20.0, 9.0, 0.0, 0.0);
                                    CP1K.lnkUpgrade.Margin = new Thickness(20.0, 0.0, 0.0, 10.0);
                                    break;
                                case "fi":
                                    CP1K.BtnNagRunScan.FontSize = 13.0;
                                    CP1K.BtnNagRunScan.Width = 180.0;
                                    CP1K.BtnNagRunScan.Margin = new Thickness(0.0, 0.0, 5.0, 0.0);
                                    break;
                                case "no":
                                    CP1K.lnkUpgrade.FontSize = 13.0;
                                    CP1K.txtRecommended.FontSize = 13.0;
                                    CP1K.txtRecommended.Margin = new Thickness(20.0, 9.0, 0.0, 0.0);
                                    CP1K.lnkUpgrade.Margin = new Thickness(20.0, 0.0, 0.0, 10.0);
                                    break;
                                case "ja":
                                    CP1K.BtnNagRunScan.FontSize = 12.0;
                                    break;
                                case "nl":
                                    CP1K.BtnNagRunScan.FontSize = 12.0;
                                    CP1K.txtRecommended.Margin = new Thickness(20.0, 9.0, 0.0, 0.0);
                                    CP1K.lnkUpgrade.Margin = new Thickness(20.0, 0.0, 0.0, 10.0);
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The timer is stopped first, so this handler acts once per start. A pending source in
        /// yP3T raises a StartupAlert with notify set to false and is then cleared, so the same
        /// source is not raised twice.
        /// </summary>
        private void EventsNotifierTimer_startupOverInstall_Elapsed(object sender, ElapsedEventArgs args)
        {
            try
            {
                eP3U.Stop();
                if (!string.IsNullOrEmpty(yP3T))
                {
                    ShowTrayNagEvents(eTrayNagEvents.StartupAlert, yP3T, false);
                    yP3T = string.Empty;
                }
            }
            catch (Exception ex)
            {
                IP12.fei("EventsNotifierTimer_startupOverInstall_Elapsed()", ex);
            }
        }

        /// <summary>
        /// Closes the event pop-up if one is open and clears CP1K. It is safe to call when CP1K is
        /// already null.
        /// </summary>
        public void CloseEventsTrayNag()
        {
            try
            {
                if (CP1K != null)
                {
                    CP1K.Close();
                    CP1K = null;
                }
            }
            catch (Exception ex)
            {
                IP12.gek("closeEventsTrayNag()", ex.Message);
            }
        }

        /// <summary>
        /// Walks every window of the application and closes any tP43, WelteRo.Forms.Settings or
        /// OPsp window. JPBR(this) is called after each close.
        /// </summary>
        public void CloseAnyOpenedForm()
        {
            try
            {
                IEnumerator enumerator = System.Windows.Application.Current.Windows.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        object obj = enumerator.Current;
                        if (obj is tP43)
                        {
                            ((tP43)obj).Close();
                            JPBR(this);
                        }
                        else if (obj is WelteRo.Forms.Settings)
                        {
                            ((WelteRo.Forms.Settings)obj).Close();
                            JPBR(this);
                        }
                        else if (obj is OPsp)
                        {
                            ((OPsp)obj).Close();
                            JPBR(this);
                        }
                    }
                }
                finally
                {
                    // Disposes the enumerator when it supports IDisposable, the same clean-up a
                    // foreach loop would do.
                    if (enumerator is IDisposable disposable)
                    {
                        disposable.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                IP12.gek("closeAnyOpenedForm()", ex.Message);
            }
        }

        /// <summary>
        /// Run-scan handler of the event pop-up. kPBY and CloseAnyOpenedForm run first in every
        /// case.
        /// </summary>
        private void BtnNagRunScan_Click(object sender, RoutedEventArgs args)
        {
            try
            {
                kPBY();
                CloseAnyOpenedForm();
                // EP2X, WP2c(true) and the report to zP8O run only when the event pop-up is still
                // open. The report passes an empty string where the count handlers pass cP1x.
                if (CP1K != null)
                {
                    CP1K.Close();
                    CP1K = null;
                    EP2X();
                    WP2c(true);
                    Nags nag = Nags.NagEvents;
                    string x = nag.ToString();
                    AppActions action = AppActions.BTN_RUN_FULL_SCAN;
                    zP8O(x, action.ToString(), true, true, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                IP12.gek("BtnNagRunScan_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Close-icon handler of the event pop-up. It reports BTN_Close only when there was a
        /// pop-up to close.
        /// </summary>
        private void BtnCloseTrayNagEvents_MouseDown(object sender, MouseButtonEventArgs args)
        {
            try
            {
                if (CP1K != null)
                {
                    CP1K.Close();
                    CP1K = null;
                    Nags nag = Nags.NagEvents;
                    string x = nag.ToString();
                    AppActions action = AppActions.BTN_Close;
                    zP8O(x, action.ToString(), true, true, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                IP12.gek("btnCloseTrayNagEvents_MouseDown()", ex.Message);
            }
        }

        /// <summary>
        /// Upgrade handler of the event pop-up. It closes other forms and the pop-up, restores the
        /// main window, and sets sP1S before VPRQ("ActivateNow") so that call sees the event-pop-up
        /// source.
        /// </summary>
        private void BtnUpgrade_TrayNagEvents_Click(object sender, RoutedEventArgs args)
        {
            try
            {
                kPBY();
                CloseAnyOpenedForm();
                vP2g obj = this;
                Nags nag = Nags.NagEvents;
                string x = nag.ToString();
                AppActions action = AppActions.BTN_UpgradeNow;
                // This report carries cP1x, unlike the run-scan and close handlers of the same
                // pop-up.
                obj.zP8O(x, action.ToString(), true, true, "", "", cP1x, "", "");
                if (CP1K != null)
                {
                    CP1K.Close();
                    CP1K = null;
                }
                Show();
                WindowState = WindowState.Normal;
                sP1S = "BTN_UpgradeNow_From_EventsNag";
                VPRQ("ActivateNow");
            }
            catch (Exception ex)
            {
                IP12.gek("BtnUpgrade_TrayNagEvents_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Starts a DispatcherTimer on the application dispatcher that calls pEn1 on a new FEnO
        /// instance every second. That instance holds this window and a starting span of 59 minutes
        /// 59 seconds, which is 3599 seconds.
        /// </summary>
        public void ShowTimer()
        {
            try
            {
                FEnO timerState = new FEnO();
                timerState.SEn3 = this;
                TimeSpan remaining = TimeSpan.FromMinutes(59.0);
                timerState.fEnJ = remaining.Add(TimeSpan.FromSeconds(59.0));
                // Each call replaces the timer in GP14 with a new one; any previous timer is not
                // stopped here.
                GP14 = new DispatcherTimer(new TimeSpan(0, 0, 1), DispatcherPriority.Normal, timerState.pEn1, System.Windows.Application.Current.Dispatcher);
                GP14.Start();
            }
            catch (Exception ex)
            {
                IP12.gek("showTimer()", ex.Message);
            }
        }

        /// <summary>
        /// Opens the tP43 form modally, owned by this window. With compact set, the main grid is
        /// 355 high and the document row is 0 high and hidden. Otherwise the grid is 455 high and
        /// the 90-high row is visible.
        /// </summary>
        public void LoadRegisterPage(bool compact = false)
        {
            tP43 registerForm;
            try
            {
                // The event pop-up is closed first so it does not stay above the new form.
                CloseEventsTrayNag();
                registerForm = new tP43(compact);
                registerForm.Activate();
                registerForm.Owner = this;
                if (compact)
                {
                    registerForm.gridMain.Height = 355.0;
                    registerForm.registerPnlRD.Height = new GridLength(0.0);
                    registerForm.registerDocPanel.Visibility = Visibility.Hidden;
                }
                else
                {
                    registerForm.gridMain.Height = 455.0;
                    registerForm.registerPnlRD.Height = new GridLength(90.0);
                    registerForm.registerDocPanel.Visibility = Visibility.Visible;
                }
                // rPBr and uPBV(this) run before the modal form opens, and JPBR(this) runs after
                // it closes, so they bracket the form's lifetime.
                rPBr();
                uPBV(this);
                registerForm.ShowDialog();
                JPBR(this);
                registerForm = null;
                // XPJT is set only after the form has closed without an exception.
                XPJT = true;
            }
            catch (Exception ex)
            {
                IP12.gek("LoadRegisterPage()", ex.Message);
            }
        }

        /// <summary>
        /// Fix-now handler of the discount pop-up. It stops the GP14 timer, picks a price address
        /// and opens a built address through Process.Start. It then reports BTN_FixNowItems, closes
        /// the pop-up and opens the full-size register form.
        /// </summary>
        private void Btn50PerNagFixNow_Click(object sender, RoutedEventArgs args)
        {
            Nags nag;
            string token;
            string source;
            M1t.eBuildType buildType;
            AppActions action;
            try
            {
                GP14.Stop();
                nag = Nags.Nag50PerTray;
                DP1D = nag.ToString();
                bool useAlternatePrice;
                // BP2V takes oP2p only when aPJY.jam exists and its BjT() returns 1. A null jam or
                // any other value keeps the fixed address.
                if (aPJY.jam != null)
                {
                    useAlternatePrice = aPJY.jam.BjT() == 1;
                }
                else
                {
                    useAlternatePrice = false;
                }
                if (useAlternatePrice)
                {
                    BP22.BP2V = BP22.oP2p;
                }
                else
                {
                    BP22.BP2V = "https://www.vendor-site.example/price";
                }
                // The token from YPJj.tKR() is used only by the default build-type branch; the
                // other two branches ignore it.
                token = YPJj.tKR();
                source = "activatenowsystray50per";
                buildType = rPBQ();
                // The build type picks the builder: aPCp for IPBUILD, fPCg for CMPBUILD and lPC9
                // for any other value. In each branch, NEDg.rEDl() returning true selects CP2R
                // instead of BP2V.
                switch (buildType)
                {
                    default:
                        if (GPkA.NEDg.rEDl())
                        {
                            System.Diagnostics.Process.Start(LPC3.lPC9(BP22.CP2R, source, token, DP1D));
                        }
                        else
                        {
                            System.Diagnostics.Process.Start(LPC3.lPC9(BP22.BP2V, source, token, DP1D));
                        }
                        break;
                    case M1t.eBuildType.IPBUILD:
                        if (GPkA.NEDg.rEDl())
                        {
                            System.Diagnostics.Process.Start(LPC3.aPCp(BP22.CP2R, source, DP1D, false, false));
                        }
                        else
                        {
                            System.Diagnostics.Process.Start(LPC3.aPCp(BP22.BP2V, source, DP1D, false, false));
                        }
                        break;
                    case M1t.eBuildType.CMPBUILD:
                        if (GPkA.NEDg.rEDl())
                        {
                            System.Diagnostics.Process.Start(LPC3.fPCg(BP22.CP2R, source, DP1D, false, false));
                        }
                        else
                        {
                            System.Diagnostics.Process.Start(LPC3.fPCg(BP22.BP2V, source, DP1D, false, false));
                        }
                        break;
                }
                nag = Nags.Nag50PerTray;
                string x = nag.ToString();
                action = AppActions.BTN_FixNowItems;
                zP8O(x, action.ToString(), true, true, "", "", cP1x, "", "");
                // Whichever branch runs, LP1M ends closed and null, which also ends the ShowDialog
                // call in Show50PerTrayNag3.
                if (LP1M == null)
                {
                    LP1M = new uPLp.nPLF();
                }
                if (LP1M != null)
                {
                    LP1M.Close();
                    LP1M = null;
                }
                Show();
                WindowState = WindowState.Normal;
                // LoadRegisterPage is called with its default argument, so the full-size layout of
                // the register form is used.
                LoadRegisterPage();
                nag = Nags.Nag50PerTray;
                DP1D = nag.ToString();
            }
            catch (Exception ex)
            {
                IP12.gek("Btn50PerNagFixNow_Click()", ex.Message);
            }
        }
    }
}
