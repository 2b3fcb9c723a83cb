/*
 * Builds and refreshes the scan-results summary panel. It totals issue counts from shared global
 * counters, fills the header texts, and adds one row per scan category to a stack panel. Which
 * counters go into the total and which extra rows appear are chosen first by the
 * NEDg.oED9()/rEDl() check and then by the setup type. The panel and its row controls are kept in
 * fields and reused on every call, so the method clears and rebuilds the rows each time and
 * re-attaches every handler without stacking duplicates. Row clicks move to the matching page, and
 * each row's status icon and trial-over state come from displayStatus and
 * updateControlsWhenFreeTrialOver.
 */
using System;
using System.ServiceProcess;

namespace UP29
{
    public partial class vP2g
    {
        /// <summary>
        /// Safe to call again after each scan. It clears SPScanItems and re-adds the rows each time
        /// because a WPF element can have only one parent. Adding a row that is still in the panel
        /// would throw. On any exception the rest of the setup is skipped and the panel is returned
        /// partly filled.
        /// </summary>
        public WPpH.zPpd loadScanControl()
        {
            try
            {
                // The panel and row controls are created once and then kept in fields. Everything
                // set on them, including earlier trial-over changes, carries into the next call
                // unless it is set again below.
                if (DPOF == null)
                    DPOF = new WPpH.zPpd();
                if (tPOp == null)
                    tPOp = new sPpA.lPpt();
                if (pPOg == null)
                    pPOg = new sPpA.lPpt();
                if (OPO9 == null)
                    OPO9 = new sPpA.lPpt();
                if (CPOn == null)
                    CPOn = new sPpA.lPpt();
                if (uPOs == null)
                    uPOs = new sPpA.lPpt();
                if (fPOj == null)
                    fPOj = new sPpA.lPpt();
                // updateControlsWhenFreeTrialOver collapses ItemDetailsImage on a row, so these
                // four rows are made visible again first. Otherwise a row that has come out of its
                // trial-over state would keep a hidden status icon, because displayStatus only
                // sets the image source.
                tPOp.ItemDetailsImage.Visibility = System.Windows.Visibility.Visible;
                pPOg.ItemDetailsImage.Visibility = System.Windows.Visibility.Visible;
                OPO9.ItemDetailsImage.Visibility = System.Windows.Visibility.Visible;
                CPOn.ItemDetailsImage.Visibility = System.Windows.Visibility.Visible;
                // The rows are added back further down in a fixed order, so clearing here stops
                // them from being duplicated and avoids the single-parent exception.
                DPOF.SPScanItems.Children.Clear();
                // The setup type is read once. It is used both for the issue total and for
                // choosing which extra rows are built, so both always follow the same branch
                // order.
                H1A.M1t.eSetupType eSetupType = GlobalParams.getObject().uPf9();
                long lSystemIssues = 0;

                // The total includes only the counters whose rows show a count. Example: fPcz 3,
                // nPQu 2, SPQC 0, tPei 5, oPcc 4 and RPQ2 1 give 15 in the first two branches. The
                // email-register branch gives 14 because it drops RPQ2. The last branch gives 10
                // because it also drops oPcc.
                if (GlobalParams.getObject().NEDg.oED9() && !GlobalParams.getObject().NEDg.rEDl())
                    lSystemIssues = GlobalParams.getObject().oPcc + GlobalParams.getObject().fPcz +
                                GlobalParams.getObject().nPQu + GlobalParams.getObject().SPQC +
                                KPeD.zPeL.tPei + GlobalParams.getObject().RPQ2;
                else if (eSetupType == H1A.M1t.eSetupType.FullTrial)
                    lSystemIssues = GlobalParams.getObject().oPcc + GlobalParams.getObject().fPcz +
                                GlobalParams.getObject().nPQu + GlobalParams.getObject().SPQC +
                                KPeD.zPeL.tPei + GlobalParams.getObject().RPQ2;
                else if (eSetupType == H1A.M1t.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                    lSystemIssues = GlobalParams.getObject().oPcc + GlobalParams.getObject().fPcz +
                                GlobalParams.getObject().nPQu + GlobalParams.getObject().SPQC +
                                KPeD.zPeL.tPei;
                else
                    lSystemIssues = GlobalParams.getObject().fPcz +
                                GlobalParams.getObject().nPQu + GlobalParams.getObject().SPQC +
                                KPeD.zPeL.tPei;
                // The recoverable size is stored back into the global object and then read for the
                // RecoverableSpace text below. It adds the junk size (zPQW), the temp-files size
                // (UPQU) and HPcX, whatever the branch above.
                GlobalParams.getObject().UPcv = GlobalParams.getObject().zPQW + 
                                GlobalParams.getObject().UPQU + GlobalParams.getObject().HPcX;
                DPOF.ScanHeader1.Text = DrariVo.Properties.Resources.IDS_SCAN_AREA_HEADER;
                DPOF.ScanHeader2.Text = DrariVo.Properties.Resources.IDS_STR_SUMMARY;
                DPOF.ScanHeader3.Text = DrariVo.Properties.Resources.string22;
                // The wording is picked by count. More than one uses the plural format with the
                // number, exactly zero uses the no-issues text, and one (or any negative value)
                // uses the singular format.
                if (lSystemIssues > 1)
                {
                    DPOF.ScanHeaderText.Text = string.Format(DrariVo.Properties.Resources.IDS_STR_SCAN_SUMMARY, Convert.ToString(lSystemIssues));
                }
                else if (lSystemIssues == 0)
                {
                    DPOF.ScanHeaderText.Text = DrariVo.Properties.Resources.IDS_STR_SCAN_SUMMARY_2;
                }
                else
                {
                    DPOF.ScanHeaderText.Text = string.Format(DrariVo.Properties.Resources.IDS_STR_SCAN_SUMMARY_1, Convert.ToString(lSystemIssues));
                }
                // The byte total is turned into a readable size by bytesToSuitableUnits and shown
                // after a fixed " : " separator.
                DPOF.RecoverableSpace.Text = DrariVo.Properties.Resources.IDS_STR_RECOVERABLE_SPACE + " : " + Convert.ToString(Utilities.getObject().bytesToSuitableUnits(GlobalParams.getObject().UPcv));
                DPOF.RescanNowText.Text = DrariVo.Properties.Resources.IDS_STR_SCAN_RESCAN;
                DPOF.CleanNowText.Text = DrariVo.Properties.Resources.IDS_MSG_Clean_Now;
                DPOF.CleanNowTextUpper.Text = DrariVo.Properties.Resources.IDS_MSG_Clean_Now;
                DPOF.StopScanText.Text = DrariVo.Properties.Resources.IDS_MSG_Cancel_Scan;
                DPOF.ExportLog.Text = DrariVo.Properties.Resources.IDS_STR_ExportLog;
                // Each handler is removed before it is added, so the click runs once no matter how
                // often this method is called. Removing a handler that was never attached does
                // nothing.
                DPOF.ExportLog.MouseDown -= btnExportLg_Click;
                DPOF.ExportLog.MouseDown += btnExportLg_Click;

                // This uses the same condition as the issue total. In this state the "already have
                // a key" link is hidden and the bottom border spans the full width in grey.
                if (GlobalParams.getObject().NEDg.oED9() && !GlobalParams.getObject().NEDg.rEDl())
                {
                    DPOF.borderBottom.Margin = new System.Windows.Thickness(0,0,0,0);
                    DPOF.borderBottom.BorderThickness = new System.Windows.Thickness(0, 1, 0, 0);
                    DPOF.borderBottom.BorderBrush = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#D8D8D8"));
                    DPOF.alreadyHaveKey.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    // In every other state the key link is shown and wired. The -=/+= pair keeps
                    // it to a single subscription.
                    DPOF.alreadyHaveKey.Text = DrariVo.Properties.Resources.IDS_STR_SCAN_ALREADY_HAVE_KEY;
                    DPOF.alreadyHaveKey.MouseDown -= alreadyHaveKey_MouseDown;
                    DPOF.alreadyHaveKey.MouseDown += alreadyHaveKey_MouseDown;
                    DPOF.alreadyHaveKey.Visibility = System.Windows.Visibility.Visible;
                    // The trial and email-register setups keep the full-width grey border. Any
                    // other setup gets a border inset 15 units on each side in a different colour.
                    if (eSetupType == H1A.M1t.eSetupType.FullTrial || eSetupType == H1A.M1t.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                    {
                        DPOF.borderBottom.Margin = new System.Windows.Thickness(0, 0, 0, 0);
                        DPOF.borderBottom.BorderThickness = new System.Windows.Thickness(0, 1, 0, 0);
                        DPOF.borderBottom.BorderBrush = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#D8D8D8"));
                    }
                    else
                    {
                        DPOF.borderBottom.Margin = new System.Windows.Thickness(15, 0, 15, 0);
                        DPOF.borderBottom.BorderThickness = new System.Windows.Thickness(0, 1, 0, 0);
                        DPOF.borderBottom.BorderBrush = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF9000"));
                    }
                }
                // Each row is set up in the same order: image, name, description, size, status
                // icon, then the count text. The trial check comes last because it overwrites the
                // size, the icon and the count text.
                tPOp.ItemImage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Resources\\Latest\\junk-cleaner-large.png", UriKind.Relative));
                tPOp.ItemName.Text = DrariVo.Properties.Resources.IDS_STR_JC_HEADING;
                tPOp.ItemNameDetails.Text = DrariVo.Properties.Resources.IDS_STR_SCAN_JUNK_DESC;
                tPOp.ItemSize.Text = Convert.ToString(Utilities.getObject().bytesToSuitableUnits(GlobalParams.getObject().zPQW));
                displayStatus(tPOp, GlobalParams.getObject().fPcz);
                // Counts above one use the plural format. Zero and one both use the singular
                // format, with the number filled in.
                if(GlobalParams.getObject().fPcz > 1)
                {
                    tPOp.ItemViewDetails.Text = string.Format(DrariVo.Properties.Resources.IDS_MSG_RESULT_REPAIR_ITEMS, Convert.ToString(GlobalParams.getObject().fPcz));
                }
                else
                {
                    tPOp.ItemViewDetails.Text = string.Format(DrariVo.Properties.Resources.IDS_MSG_RESULT_REPAIR_ITEM, Convert.ToString(GlobalParams.getObject().fPcz));
                }
                // When QP1b.tPPf() is not less than initialScanScanNum, the junk row is switched
                // to its trial-over look. Example: with initialScanScanNum 3, a value of 3 or more
                // triggers it and 2 does not.
                if (!(QP1b.tPPf() < GlobalParams.getObject().initialScanScanNum))
                {
                    updateControlsWhenFreeTrialOver(tPOp);
                }
                // The temp-files row follows the same pattern, with its own size, count and trial
                // value from QP1b.wPPQ().
                pPOg.ItemImage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Resources\\Latest\\temporary-files-large.png", UriKind.Relative));
                pPOg.ItemName.Text =  DrariVo.Properties.Resources.IDS_TEMPORARYFILES;
                pPOg.ItemNameDetails.Text = DrariVo.Properties.Resources.IDS_STR_SCAN_TEMP_DESC;
                pPOg.ItemSize.Text = Convert.ToString(Utilities.getObject().bytesToSuitableUnits(GlobalParams.getObject().UPQU));
                displayStatus(pPOg, GlobalParams.getObject().nPQu);
                if (GlobalParams.getObject().nPQu > 1)
                {
                    pPOg.ItemViewDetails.Text = string.Format(DrariVo.Properties.Resources.IDS_MSG_RESULT_REPAIR_ITEMS, Convert.ToString(GlobalParams.getObject().nPQu));
                }
                else
                {
                    pPOg.ItemViewDetails.Text = string.Format(DrariVo.Properties.Resources.IDS_MSG_RESULT_REPAIR_ITEM, Convert.ToString(GlobalParams.getObject().nPQu));
                }
                if (!(QP1b.wPPQ() < GlobalParams.getObject().initialScanScanNum))
                {
                    updateControlsWhenFreeTrialOver(pPOg);
                }
                // The recycle-bin row gets no ItemSize or count text here. Only its name,
                // description and status icon are set before displayProgressRB is called.
                OPO9.ItemImage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Resources\\Latest\\recycle-bin-large.png", UriKind.Relative));
                OPO9.ItemName.Text = DrariVo.Properties.Resources.IDS_STR_SCAN_RECYCLE_BIN;
                OPO9.ItemNameDetails.Text = DrariVo.Properties.Resources.IDS_RB_HEADING_2;
                displayStatus(OPO9, GlobalParams.getObject().SPQC);
                IP12.log("loadScanControl()", "Before Function displayRBProgress Starts");
                // displayProgressRB is called before the trial check, so a trial-over state
                // applied next takes precedence over whatever it sets on the row.
                displayProgressRB();
                IP12.log("loadScanControl()", "After Function displayRBProgress end");
                if (!(QP1b.GPPX() < GlobalParams.getObject().initialScanScanNum))
                {
                    updateControlsWhenFreeTrialOver(OPO9);
                }
                // The registry row has no trial check. Its size text shows a category count
                // instead of a byte size.
                CPOn.ItemImage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Resources\\Latest\\invalid-registry-large.png", UriKind.Relative));
                CPOn.ItemName.Text = DrariVo.Properties.Resources.IDS_STR_SCAN_REGISTRY;
                CPOn.ItemNameDetails.Text = DrariVo.Properties.Resources.IDS_STR_SCAN_REGISTRY_DESC;
                // Failures here are caught locally, so a problem getting the registry category
                // count does not skip the rest of the panel setup.
                try
                {
                    // An xC0 instance is created only to call lCi() and is then dropped. APiX is
                    // read immediately afterwards, so that call must come first.
                    hCK.xC0 ts = new hCK.xC0();
                    ts.lCi();
                    ts = null;
                    // A count above one uses the plural category format. Zero or one uses the
                    // singular format.
                    int registryCotegoryCount = GlobalParams.getObject().APiX.Count;
                    if (registryCotegoryCount > 1)
                    {
                        CPOn.ItemSize.Text = string.Format(DrariVo.Properties.Resources.IDS_CATEGORY_2, registryCotegoryCount);
                    }
                    else
                    {
                        CPOn.ItemSize.Text = string.Format(DrariVo.Properties.Resources.IDS_CATEGORY_ONE, registryCotegoryCount);
                    }
                }
                catch (Exception)
                {
                    // If the lCi() call or reading the count throws, the plural category text with
                    // a fixed 12 is shown instead.
                    CPOn.ItemSize.Text = string.Format(DrariVo.Properties.Resources.IDS_CATEGORY_2, 12);
                }
                
                // The registry issue count comes from KPeD.zPeL.tPei, the same counter used in
                // every branch of the issue total.
                displayStatus(CPOn, KPeD.zPeL.tPei);
                if (KPeD.zPeL.tPei > 1)
                {
                    CPOn.ItemViewDetails.Text = string.Format(DrariVo.Properties.Resources.IDS_MSG_RESULT_REPAIR_ITEMS, KPeD.zPeL.tPei);
                }
                else
                {
                    CPOn.ItemViewDetails.Text = string.Format(DrariVo.Properties.Resources.IDS_MSG_RESULT_REPAIR_ITEM, KPeD.zPeL.tPei);
                }

                // Removing a newly built RoutedEventHandler works because delegates compare equal
                // when they have the same target and method. So this pair still leaves exactly one
                // subscription.
                DPOF.btnRescan.Click -= new System.Windows.RoutedEventHandler(btnRescan_Click);
                DPOF.btnRescan.Click += new System.Windows.RoutedEventHandler(btnRescan_Click);

                // Both Clean Now buttons, bottom and upper, share the same handler.
                DPOF.btnCleanNow.Click -= new System.Windows.RoutedEventHandler(btnCleanNowBtm_Click);
                DPOF.btnCleanNow.Click += new System.Windows.RoutedEventHandler(btnCleanNowBtm_Click);

                DPOF.btnCleanNowUpper.Click -= new System.Windows.RoutedEventHandler(btnCleanNowBtm_Click);
                DPOF.btnCleanNowUpper.Click += new System.Windows.RoutedEventHandler(btnCleanNowBtm_Click);

                DPOF.btnStopScan.Click -= new System.Windows.RoutedEventHandler(btnStopScan_Click);
                DPOF.btnStopScan.Click += new System.Windows.RoutedEventHandler(btnStopScan_Click);
                // Clicking a row opens that category's page. The malware and identity row handlers
                // are also wired in setups where those rows are never added to the panel.
                tPOp.MouseDown -= PnJunkCleaner_MouseDown;
                tPOp.MouseDown += PnJunkCleaner_MouseDown;
                pPOg.MouseDown -= PnTempFiles_MouseDown;
                pPOg.MouseDown += PnTempFiles_MouseDown;
                OPO9.MouseDown -= PnRecyleBin_MouseDown;
                OPO9.MouseDown += PnRecyleBin_MouseDown;
                CPOn.MouseDown -= PnRegistry_MouseDown;
                CPOn.MouseDown += PnRegistry_MouseDown;

                fPOj.MouseDown -= PnIdentiyProtection_MouseDown;
                fPOj.MouseDown += PnIdentiyProtection_MouseDown;

                uPOs.MouseDown -= PnMalwareProtection_MouseDown;
                uPOs.MouseDown += PnMalwareProtection_MouseDown;

                // These four rows are always added, in this order. The rows added next depend on
                // the branch below.
                DPOF.SPScanItems.Children.Add(tPOp);
                DPOF.SPScanItems.Children.Add(pPOg);
                DPOF.SPScanItems.Children.Add(OPO9);
                DPOF.SPScanItems.Children.Add(CPOn);
                // In this state the malware and identity rows are shown with their counts and no
                // trial checks. This matches the six-counter issue total.
                if (GlobalParams.getObject().NEDg.oED9() && !GlobalParams.getObject().NEDg.rEDl())
                {
                    uPOs.ItemImage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Resources\\Latest\\malware-protection-large.png", UriKind.Relative));
                    uPOs.ItemName.Text = DrariVo.Properties.Resources.IDS_STR_SCAN_MALWARE_PROTECTION;
                    uPOs.ItemNameDetails.Text = DrariVo.Properties.Resources.IDS_STR_SCAN_MALWARE_PROTECTION_DESC;
                    // MPkf() gives the malware category count shown as the row's size. More than
                    // one uses the plural format.
                    int mItemCount = GlobalParams.getObject().MPkf();
                    if (mItemCount > 1)
                    {
                        uPOs.ItemSize.Text = string.Format(DrariVo.Properties.Resources.IDS_CATEGORY_2, mItemCount);
                    }
                    else
                    {
                        uPOs.ItemSize.Text = string.Format(DrariVo.Properties.Resources.IDS_CATEGORY_ONE, mItemCount);
                    }
                    displayStatus(uPOs, GlobalParams.getObject().oPcc);
                    if (GlobalParams.getObject().oPcc > 1)
                    {
                        uPOs.ItemViewDetails.Text = string.Format(DrariVo.Properties.Resources.IDS_MSG_RESULT_REPAIR_ITEMS, Convert.ToString(GlobalParams.getObject().oPcc));
                    }
                    else
                    {
                        uPOs.ItemViewDetails.Text = string.Format(DrariVo.Properties.Resources.IDS_MSG_RESULT_REPAIR_ITEM, Convert.ToString(GlobalParams.getObject().oPcc));
                    }
                    displayStatus(uPOs, GlobalParams.getObject().oPcc);
                    fPOj.ItemImage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Resources\\Latest\\identity-protection-large.png", UriKind.Relative));
                    fPOj.ItemName.Text = DrariVo.Properties.Resources.IDS_STR_SCAN_IDENTITY_TRACES;
                    fPOj.ItemNameDetails.Text = DrariVo.Properties.Resources.IDS_STR_SCAN_IDENTITY_TRACES_DESC;
                    int iItemCount = GlobalParams.getObject().gPkk();
                    if(iItemCount > 1)
                    {
                        fPOj.ItemSize.Text = string.Format(DrariVo.Properties.Resources.IDS_CATEGORY_2, iItemCount);
                    }
                    else
                    {
                        fPOj.ItemSize.Text = string.Format(DrariVo.Properties.Resources.IDS_CATEGORY_ONE, iItemCount);
                    }
                    // The identity row's icon and count text come from RPQ2, the counter that the
                    // first and trial branches add to the total.
                    displayStatus(fPOj, GlobalParams.getObject().RPQ2);
                    if (GlobalParams.getObject().RPQ2 > 1)
                    {
                        fPOj.ItemViewDetails.Text = string.Format(DrariVo.Properties.Resources.IDS_MSG_RESULT_REPAIR_ITEMS, Convert.ToString(GlobalParams.getObject().RPQ2));
                    }
                    else
                    {
                        fPOj.ItemViewDetails.Text = string.Format(DrariVo.Properties.Resources.IDS_MSG_RESULT_REPAIR_ITEM, Convert.ToString(GlobalParams.getObject().RPQ2));
                    }
                    // displayStatusNoEmail runs before the two rows are added. The
                    // email-register-only path in the last branch calls displayStatusEmailReister
                    // instead.
                    displayStatusNoEmail();
                    DPOF.SPScanItems.Children.Add(uPOs);
                    DPOF.SPScanItems.Children.Add(fPOj);
                    IP12.log("loadScanControl()", "Load Scan Control Function End-registered");
                }
                else if (eSetupType == H1A.M1t.eSetupType.FullTrial)
                {
                    // The full-trial setup builds the same two rows, but each one has its own
                    // trial check through QP1b.xPEW() and QP1b.hPEb().
                    uPOs.ItemImage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Resources\\Latest\\malware-protection-large.png", UriKind.Relative));
                    uPOs.ItemName.Text = DrariVo.Properties.Resources.IDS_STR_SCAN_MALWARE_PROTECTION;
                    uPOs.ItemNameDetails.Text = DrariVo.Properties.Resources.IDS_STR_SCAN_MALWARE_PROTECTION_DESC;
                    int mItemCount = GlobalParams.getObject().MPkf();
                    if (mItemCount > 1)
                    {
                        uPOs.ItemSize.Text = string.Format(DrariVo.Properties.Resources.IDS_CATEGORY_2, mItemCount);
                    }
                    else
                    {
                        uPOs.ItemSize.Text = string.Format(DrariVo.Properties.Resources.IDS_CATEGORY_ONE, mItemCount);
                    }
                    displayStatus(uPOs, GlobalParams.getObject().oPcc);
                    displayStatus(uPOs, GlobalParams.getObject().oPcc);
                    fPOj.ItemImage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Resources\\Latest\\identity-protection-large.png", UriKind.Relative));
                    fPOj.ItemName.Text = DrariVo.Properties.Resources.IDS_STR_SCAN_IDENTITY_TRACES;
                    fPOj.ItemNameDetails.Text = DrariVo.Properties.Resources.IDS_STR_SCAN_IDENTITY_TRACES_DESC;
                    int iItemCount = GlobalParams.getObject().gPkk();
                    if (iItemCount > 1)
                    {
                        fPOj.ItemSize.Text = string.Format(DrariVo.Properties.Resources.IDS_CATEGORY_2, iItemCount);
                    }
                    else
                    {
                        fPOj.ItemSize.Text = string.Format(DrariVo.Properties.Resources.IDS_CATEGORY_ONE, iItemCount);
                    }
                    displayStatus(fPOj, GlobalParams.getObject().RPQ2);
                    // The count text is written only while the trial is still running. When it is
                    // over, updateControlsWhenFreeTrialOver shows "-" instead, so writing a count
                    // first would be pointless.
                    if (!(QP1b.xPEW() < GlobalParams.getObject().initialScanScanNum))
                    {
                        updateControlsWhenFreeTrialOver(uPOs);
                    }
                    else
                    {
                        if (GlobalParams.getObject().oPcc > 1)
                        {
                            uPOs.ItemViewDetails.Text = string.Format(DrariVo.Properties.Resources.IDS_MSG_RESULT_REPAIR_ITEMS, Convert.ToString(GlobalParams.getObject().oPcc));
                        }
                        else
                        {
                            uPOs.ItemViewDetails.Text = string.Format(DrariVo.Properties.Resources.IDS_MSG_RESULT_REPAIR_ITEM, Convert.ToString(GlobalParams.getObject().oPcc));
                        }
                    }
                    if (!(QP1b.hPEb() < GlobalParams.getObject().initialScanScanNum))
                    {
                        updateControlsWhenFreeTrialOver(fPOj);
                    }
                    else
                    {
                        if (GlobalParams.getObject().RPQ2 > 1)
                        {
                            fPOj.ItemViewDetails.Text = string.Format(DrariVo.Properties.Resources.IDS_MSG_RESULT_REPAIR_ITEMS, Convert.ToString(GlobalParams.getObject().RPQ2));
                        }
                        else
                        {
                            fPOj.ItemViewDetails.Text = string.Format(DrariVo.Properties.Resources.IDS_MSG_RESULT_REPAIR_ITEM, Convert.ToString(GlobalParams.getObject().RPQ2));
                        }
                    }
                    // Both rows are added after the status call, so they come after the four
                    // common rows.
                    displayStatusNoEmail();
                    DPOF.SPScanItems.Children.Add(uPOs);
                    DPOF.SPScanItems.Children.Add(fPOj);
                }
                else if (eSetupType == H1A.M1t.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                {
                    // The email-register setup adds only the malware row. The identity row is left
                    // out, which matches the total that leaves out RPQ2.
                    uPOs.ItemImage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Resources\\Latest\\malware-protection-large.png", UriKind.Relative));
                    uPOs.ItemName.Text = DrariVo.Properties.Resources.IDS_STR_SCAN_MALWARE_PROTECTION;
                    uPOs.ItemNameDetails.Text = DrariVo.Properties.Resources.IDS_STR_SCAN_MALWARE_PROTECTION_DESC;
                    int mItemCount = GlobalParams.getObject().MPkf();
                    if (mItemCount > 1)
                    {
                        uPOs.ItemSize.Text = string.Format(DrariVo.Properties.Resources.IDS_CATEGORY_2, mItemCount);
                    }
                    else
                    {
                        uPOs.ItemSize.Text = string.Format(DrariVo.Properties.Resources.IDS_CATEGORY_ONE, mItemCount);
                    }
                    displayStatus(uPOs, GlobalParams.getObject().oPcc);
                    displayStatus(uPOs, GlobalParams.getObject().oPcc);
                    // This uses the same xPEW() trial value as the malware row in the full-trial
                    // branch.
                    if (!(QP1b.xPEW() < GlobalParams.getObject().initialScanScanNum))
                    {
                        updateControlsWhenFreeTrialOver(uPOs);
                    }
                    else
                    {
                        if (GlobalParams.getObject().oPcc > 1)
                        {
                            uPOs.ItemViewDetails.Text = string.Format(DrariVo.Properties.Resources.IDS_MSG_RESULT_REPAIR_ITEMS, Convert.ToString(GlobalParams.getObject().oPcc));
                        }
                        else
                        {
                            uPOs.ItemViewDetails.Text = string.Format(DrariVo.Properties.Resources.IDS_MSG_RESULT_REPAIR_ITEM, Convert.ToString(GlobalParams.getObject().oPcc));
                        }
                    }
                    displayStatusNoEmail();
                    DPOF.SPScanItems.Children.Add(uPOs);
                }
                else
                {
                    // Every other setup uses a different row control type. These rows show a
                    // scan-not-performed message and an unlock link instead of counts. They are
                    // also created once and reused.
                    if (KPO4 == null)
                        KPO4 = new LPpX.mPpN();
                    if (zPOa == null)
                        zPOa = new LPpX.mPpN();
                    KPO4.ItemImage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Resources\\Latest\\malware-protection-large.png", UriKind.Relative));
                    KPO4.ItemName.Text = DrariVo.Properties.Resources.IDS_STR_SCAN_MALWARE_PROTECTION;
                    KPO4.ItemNameDetails.Text = DrariVo.Properties.Resources.IDS_STR_SCAN_MALWARE_PROTECTION_DESC;
                    // These rows have no size, count or status icon. Only fixed resource texts are
                    // set.
                    KPO4.TxtScanNotPer.Text = DrariVo.Properties.Resources.IDS_MSG_OVERVIEW_SCANPERFORMED;
                    KPO4.HighlyRecommended.Text = DrariVo.Properties.Resources.IDS_STR_SCAN_HIGHLY_RECOMMENDED;
                    KPO4.LinkUnlockPro.Text = DrariVo.Properties.Resources.IDS_STR_SCAN_UNLOCK_PRO;

                    zPOa.ItemImage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Resources\\Latest\\identity-protection-large.png", UriKind.Relative));
                    zPOa.ItemName.Text = DrariVo.Properties.Resources.IDS_STR_SCAN_IDENTITY_TRACES;
                    zPOa.ItemNameDetails.Text = DrariVo.Properties.Resources.IDS_STR_SCAN_IDENTITY_TRACES_DESC;
                    zPOa.TxtScanNotPer.Text = DrariVo.Properties.Resources.IDS_MSG_OVERVIEW_SCANPERFORMED;
                    zPOa.HighlyRecommended.Text = DrariVo.Properties.Resources.IDS_STR_SCAN_HIGHLY_RECOMMENDED;
                    zPOa.LinkUnlockPro.Text = DrariVo.Properties.Resources.IDS_STR_SCAN_UNLOCK_PRO;

                    // The unlock link on each row uses the same handler as the "already have a
                    // key" link, attached once through the -=/+= pair.
                    KPO4.LinkUnlockPro.MouseDown -= alreadyHaveKey_MouseDown;
                    KPO4.LinkUnlockPro.MouseDown += alreadyHaveKey_MouseDown;

                    zPOa.LinkUnlockPro.MouseDown -= alreadyHaveKey_MouseDown;
                    zPOa.LinkUnlockPro.MouseDown += alreadyHaveKey_MouseDown;

                    // The two rows get different left margins for the pro icon: 93 for the malware
                    // row and 13 for the identity row.
                    KPO4.proIcon.Margin = new System.Windows.Thickness(93, 0, 10, 17);
                    zPOa.proIcon.Margin = new System.Windows.Thickness(13, 0, 10, 17);
                    displayStatusEmailReister();

                    // Clicking anywhere else on either row opens the unlock-pro offer through
                    // UCScanItemsUnRegIP_MouseLeftButtonDown.
                    KPO4.MouseLeftButtonDown -= UCScanItemsUnRegIP_MouseLeftButtonDown;
                    zPOa.MouseLeftButtonDown -= UCScanItemsUnRegIP_MouseLeftButtonDown;

                    KPO4.MouseLeftButtonDown += UCScanItemsUnRegIP_MouseLeftButtonDown;
                    zPOa.MouseLeftButtonDown += UCScanItemsUnRegIP_MouseLeftButtonDown;
                    // These rows take the place of the malware and identity rows used in the other
                    // branches.
                    DPOF.SPScanItems.Children.Add(KPO4);
                    DPOF.SPScanItems.Children.Add(zPOa);
                }

                // showScanItem runs only after every row for the current state has been added. An
                // exception earlier in this method skips it.
                showScanItem();
            }
            catch (Exception exp)
            {
                // Only the exception message is logged. The caller still gets the panel, which may
                // be partly filled.
                IP12.log("loadScanControl() ", exp.Message);
            }
            // DPOF is assigned near the start of the try block, so the result is null only if
            // creating the panel itself failed.
            return DPOF;
        }

        /// <summary>
        /// Marking the event handled stops the routed mouse event from bubbling further, so only
        /// this purchase prompt reacts to the click on an unregistered row.
        /// </summary>
        private void UCScanItemsUnRegIP_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                e.Handled = true;
                // trialBuyNow is called with the UnlockProVersion reason, and any exception it
                // throws is logged.
                trialBuyNow(eTrialNag.UnlockProVersion);
            }
            catch (Exception exp)
            {
                IP12.log("UCScanItemsUnRegIP_MouseLeftButtonDown() ", exp.Message);
            }
        }

        /// <summary>
        /// Each row handler follows the same pattern. It marks the click handled so parent elements
        /// do not react, then opens the tab named in the string with both flags set to true.
        /// </summary>
        private void PnJunkCleaner_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                e.Handled = true;
                // The tab name passed here must match the name that goToPage expects for the
                // junk-cleaner page.
                goToPage("TbJunkCleaner", true, true);
            }
            catch (Exception exp)
            {
                IP12.log("UCScanItemsUnRegIP_MouseLeftButtonDown() ", exp.Message);
            }
        }

        private void PnTempFiles_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                e.Handled = true;
                // Opens the temporary-files page by its tab name.
                goToPage("TbTempFiles", true, true);
            }
            catch (Exception exp)
            {
                IP12.log("UCScanItemsUnRegIP_MouseLeftButtonDown() ", exp.Message);
            }
        }

        private void PnRecyleBin_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                e.Handled = true;
                // Opens the recycle-bin page by its tab name.
                goToPage("TbRecycleBin", true, true);
            }
            catch (Exception exp)
            {
                IP12.log("UCScanItemsUnRegIP_MouseLeftButtonDown() ", exp.Message);
            }
        }

        private void PnRegistry_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                e.Handled = true;
                // Opens the invalid-registry page by its tab name.
                goToPage("TbInvalidRegistry", true, true);
            }
            catch (Exception exp)
            {
                IP12.log("UCScanItemsUnRegIP_MouseLeftButtonDown() ", exp.Message);
            }
        }

        private void PnIdentiyProtection_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                e.Handled = true;
                // Opens the identity-protection page, which is only reachable from a row in setups
                // that add that row.
                goToPage("TbIdentityProtection", true, true);
            }
            catch (Exception exp)
            {
                IP12.log("UCScanItemsUnRegIP_MouseLeftButtonDown() ", exp.Message);
            }
        }

        private void PnMalwareProtection_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                e.Handled = true;
                // Opens the malware-protection page by its tab name.
                goToPage("TbMalwareProtection", true, true);
            }
            catch (Exception exp)
            {
                IP12.log("UCScanItemsUnRegIP_MouseLeftButtonDown() ", exp.Message);
            }
        }
        //Display Status of given module
        public void displayStatus(sPpA.lPpt UserControl, long itemFound)
        {
            // Sets only the row's status icon and does nothing when the control is null. Its
            // visibility is left alone, which is why loadScanControl resets it itself.
            try
            {
                if (UserControl != null)
                {
                    // Only an exact zero shows the no-issue icon. Any other value, including a
                    // negative one, shows the warning icon.
                    if (itemFound == 0)
                    {
                        UserControl.ItemDetailsImage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Resources\\Latest\\no-issue-right-icon.png", UriKind.Relative));
                    }
                    else
                    {
                        UserControl.ItemDetailsImage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Resources\\Latest\\warning-small-icon.png", UriKind.Relative));
                    }
                }
            }
            catch (Exception e)
            {
                IP12.log("updateControlsWhenFreeTrialOver()", e.Message);
            }
        }

        //Disable user interface of a module when its free trial is over
        private void updateControlsWhenFreeTrialOver(sPpA.lPpt UserControl)
        {
            // Puts a row into its trial-over state. It replaces the size text with the trial-over
            // message, removes and hides the status icon, and sets the count text to "-". Callers
            // run it after filling the row so these values win.
            try
            {
                if (UserControl != null)
                {
                    // ItemSize is filled through Inlines here instead of Text. Clearing the
                    // inlines first removes the size or category text set earlier.
                    UserControl.ItemSize.Inlines.Clear();
                    UserControl.ItemSize.Inlines.Add(new System.Windows.Documents.Run(DrariVo.Properties.Resources.IDS_STR_FREE_TRIAL_OVER));
                    UserControl.ItemDetailsImage.Source = null;
                    UserControl.ItemDetailsImage.Visibility = System.Windows.Visibility.Collapsed;
                    UserControl.ItemViewDetails.Text = "-";
                    if (Miscellenous.getObject() != null)
                    {
                        // The current culture name is lowercased before comparing. Only "ru" and
                        // "fi" get a smaller or different size for the trial-over text, and every
                        // other culture keeps the current font size.
                        if (Miscellenous.getObject().getCurrentCulture().ToLower() != "en")
                        {
                            switch (Miscellenous.getObject().getCurrentCulture().ToLower())
                            {
                                case "ru":
                                    UserControl.ItemSize.FontSize = 13;
                                    break;
                                case "fi":
                                    UserControl.ItemSize.FontSize = 16;
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                IP12.log("updateControlsWhenFreeTrialOver()", e.Message);
            }
        }
    }
}
