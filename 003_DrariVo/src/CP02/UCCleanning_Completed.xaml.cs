/*
 * Builds the summary screen shown after a cleanup, using counters read from the shared static
 * object gPkG.GPkA. The text passed to the constructor and the static windowName pick which
 * counters make up the headline count and the junk section. The setup type and a two-part flag on
 * gPkG.GPkA.NEDg then decide how the malware and IP sections are shown: with their counts and a
 * green tick or warning icon, or as locked sections with a lock icon. InIlanguageWiseSttings runs
 * last and adjusts font sizes, widths and margins for some non-English language codes, after all
 * the text is in place.
 */
using KPeD;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using UP29;
using static H1A.M1t;

namespace CP02
{
    /// <summary>
    /// Interaction logic for UCCleanning_Completed.xaml
    /// </summary>
    public partial class UCCleanning_Completed : UserControl
    {
        /// <summary>
        /// Static, so one value is shared by every instance; each constructor overwrites it, and
        /// the latest one is what InIUCcompleteScanAfterClean reads.
        /// </summary>
        public static string windowName = string.Empty;
        /// <summary>
        /// Used only by the catch block of InIUCcompleteScanAfterClean to record the exception
        /// message.
        /// </summary>
        public ieA.yet logger = new ieA.yet();
        /// <summary>
        /// result is the text for the junk caption, compared against "0 bytes" further down;
        /// windowN is the key for the count switch, e.g. "OCC", "RB", "SC", "Temp" or "RCP".
        /// </summary>
        public UCCleanning_Completed(string result, string windowN)
        {
            InitializeComponent();
            // Must be assigned before the next call, because InIUCcompleteScanAfterClean reads the
            // static field rather than taking the window name as a parameter.
            windowName = windowN;
            InIUCcompleteScanAfterClean(result);
            // The identity row is hidden only for the one-time email register setup type. Every
            // other setup type shows it with a 95-unit minimum height.
            if (gPkG.GPkA.uPf9() == eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
            {
                // Collapsing the grid alone would not shrink the row, because the row's MinHeight
                // would still reserve space. It is set to 0 so the row can close.
                identityRD.MinHeight = 0;
                grdIdentity.Visibility = Visibility.Collapsed;
            }
            else
            {
                // Restores the minimum row height, in case an earlier change to the same row set
                // it to 0.
                identityRD.MinHeight = 95;
                grdIdentity.Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// Fills every caption, title and icon on the control from the gPkG.GPkA counters. Any
        /// exception stops the filling part-way and is only logged, so some controls can keep their
        /// XAML defaults.
        /// </summary>
        public void InIUCcompleteScanAfterClean(string result)
        {
            try
            {
                // Titles are set first, so they are still shown if a later step throws into the
                // catch.
                tbCleaningTitle.Text = hPGs.BPGj.LoadString("IDS_STR_CLEANUPCOMPLETE");
                tbIPTitle.Text = hPGs.BPGj.LoadString("IDS_STR_AIP_HEADING");
                // Computed before the window switch and never changed by it, so the "still
                // remaining" warning in the "0 bytes" branch uses this same sum whatever
                // windowName is.
                long RBandCCCount = (gPkG.GPkA.fPcz + gPkG.GPkA.nPQu + gPkG.GPkA.SPQC) + KPeD.zPeL.tPei;
                ///Total Result.
                long Result = gPkG.GPkA.zPcK + gPkG.GPkA.HPcY + gPkG.GPkA.NPc0 + gPkG.GPkA.PPcg + gPkG.GPkA.DPc3 + gPkG.GPkA.gPcp;

                ///Count in Cleanup Screen 
                long cleanCount = gPkG.GPkA.zPcK + gPkG.GPkA.HPcY + gPkG.GPkA.PPcg;

                // Read from the static field, so the value set by the most recently constructed
                // instance is used.
                string selectedOP = UCCleanning_Completed.windowName;

                // Each known window name narrows cleanCount and Result to its own counters. An
                // unknown name keeps the defaults above, which are the same sums as "OCC".
                // Example: for "SC" with HPcY = 4, both counts become 4.
                switch (selectedOP)
                {
                    case "OCC":
                        cleanCount = gPkG.GPkA.zPcK + gPkG.GPkA.HPcY + gPkG.GPkA.PPcg;
                        Result = gPkG.GPkA.zPcK + gPkG.GPkA.HPcY + gPkG.GPkA.NPc0 + gPkG.GPkA.PPcg + gPkG.GPkA.DPc3 + gPkG.GPkA.gPcp;
                        break;
                    case "RB":
                        cleanCount = gPkG.GPkA.PPcg;
                        Result = gPkG.GPkA.PPcg;
                        break;
                    case "SC":
                        cleanCount = gPkG.GPkA.HPcY;
                        Result = gPkG.GPkA.HPcY;
                        break;
                    case "Temp":
                        cleanCount = gPkG.GPkA.zPcK;
                        Result = gPkG.GPkA.zPcK;
                        break;
                    // Here cleanCount is forced to 0 while Result takes NPc0. The headline can
                    // then report items, while the junk section and the junk title take their
                    // zero-clean branches.
                    case "RCP":
                        cleanCount = 0;
                        Result = gPkG.GPkA.NPc0;
                        break;
                }

                // Picks the plural, none or singular string. Result 3 gives the plural string
                // formatted with 3, and 0 gives the "no items" string. The last branch covers 1
                // and any negative total.
                if (Result > 1)
                    tbCleanCaption.Text = string.Format(hPGs.BPGj.LoadString("IDS_MSG_RESULT_ITEMS_CLEANED"), Result);
                else if (Result == 0)
                    tbCleanCaption.Text = string.Format(hPGs.BPGj.LoadString("IDS_STR_NO_ITEMS_CLEANED"), Result);
                else
                    tbCleanCaption.Text = string.Format(hPGs.BPGj.LoadString("IDS_MSG_RESULT_ITEM_CLEANED"), Result);

                // When result is null or empty, no branch runs and the icon keeps its XAML source,
                // but the null or empty value is still assigned to tbJunkCaption below.
                if (!string.IsNullOrEmpty(result))
                {
                    // ToLower makes the check case-insensitive, so "0 Bytes" also enters this
                    // branch. In this branch the caption is rebuilt from the counters instead of
                    // the size text.
                    if (result.ToLower() == "0 bytes")
                    {
                        // The branches are checked in order: remaining items first, then NPc0,
                        // then cleanCount, then nothing found. Only the first one that matches
                        // sets the caption.
                        if (RBandCCCount > 0)
                        {
                            Junkimgicon.Source = new BitmapImage(new Uri(@"..\Resources\Latest\warning-icon-2.png", UriKind.Relative));
                            // Because RBandCCCount is already above 0, this singular case means
                            // exactly 1. Example: 1 gives the "_one" string formatted with 1, and
                            // 3 gives the plural one.
                            if (RBandCCCount <= 1)
                                result = string.Format(hPGs.BPGj.LoadString("IDS_TRIAL_RESULT_StillRemaining_one"), RBandCCCount);
                            else
                                result = string.Format(hPGs.BPGj.LoadString("IDS_TRIAL_RESULT_StillRemaining"), RBandCCCount);
                        }
                        else if (gPkG.GPkA.NPc0 > 0)
                        {
                            // This branch builds a number-plus-text caption but does not set
                            // Junkimgicon, so the icon stays as it was.
                            if (gPkG.GPkA.NPc0 <= 1)
                                result = gPkG.GPkA.NPc0 + " " + hPGs.BPGj.LoadString("IDS_MSG_SUCCESS_CLEAN_RB_ONE");
                            else
                                result = gPkG.GPkA.NPc0 + " " + hPGs.BPGj.LoadString("IDS_MSG_SUCCESS_CLEAN_RB");
                        }
                        else if (cleanCount > 0)
                        {
                            // Reached only when RBandCCCount and NPc0 are both 0 but cleanCount is
                            // positive.
                            Junkimgicon.Source = new BitmapImage(new Uri(@"..\Resources\Latest\green-tick2.png", UriKind.Relative));
                            if (cleanCount <= 1)
                                result = cleanCount + " " + hPGs.BPGj.LoadString("IDS_MSG_SUCCESS_CLEAN_RB_ONE");
                            else
                                result = Result + " " + hPGs.BPGj.LoadString("IDS_MSG_SUCCESS_CLEAN_RB");
                        }
                        else
                        {
                            // Nothing remaining and nothing cleaned is still shown with the green
                            // tick and the "no item found" text.
                            Junkimgicon.Source = new BitmapImage(new Uri(@"..\Resources\Latest\green-tick2.png", UriKind.Relative));
                            result = hPGs.BPGj.LoadString("IDS_MSG_RESULT_REPAIR_NO_ITEM_FOUND");
                        }
                    }
                    else
                    {
                        // For any other size text, the size string is kept and a caption is
                        // appended after a space. Example: "12 MB" with cleanCount 5 becomes "12
                        // MB " plus the removed caption, with the green tick.
                        if (cleanCount > 0)
                        {
                            Junkimgicon.Source = new BitmapImage(new Uri(@"..\Resources\Latest\green-tick2.png", UriKind.Relative));
                            result = result + " " + hPGs.BPGj.LoadString("IDS_STR_CLEAN_JUNK_REMOVED_CAPTION");
                        }
                        else
                        {
                            // A size other than "0 bytes" combined with cleanCount 0 gets the
                            // warning icon and the "remain" caption.
                            Junkimgicon.Source = new BitmapImage(new Uri(@"..\Resources\Latest\warning-icon-2.png", UriKind.Relative));
                            result = result + " " + hPGs.BPGj.LoadString("IDS_STR_CLEAN_JUNK_REMAIN_CAPTION");
                        }
                    }
                }
                // Assigned in every path, including null or empty result, so the XAML text of
                // tbJunkCaption is always replaced.
                tbJunkCaption.Text = result;

                long cleanFlag = cleanCount;
                // A zero clean count, which always happens for "RCP", switches the title to NPc0.
                // Example: NPc0 = 2 gives the plural free-fix string formatted with 2, and NPc0 =
                // 0 gives the plain items label.
                if (cleanFlag == 0)
                {
                    if (gPkG.GPkA.NPc0 > 0)
                    {
                        if (gPkG.GPkA.NPc0 <= 1)
                            tbJunkTitle.Text = string.Format(hPGs.BPGj.LoadString("IDS_TRIAL_RESULT_REGFixedForFree_ONE"), gPkG.GPkA.NPc0);
                        else
                            tbJunkTitle.Text = string.Format(hPGs.BPGj.LoadString("IDS_TRIAL_RESULT_REGFixedForFree"), gPkG.GPkA.NPc0);
                    }
                    else
                    {
                        tbJunkTitle.Text = hPGs.BPGj.LoadString("IDS_STR_SCAN_JUNK_DETAILS_ITEMS");
                    }
                }
                else
                {
                    // With something cleaned, the number shown is Result, not cleanCount. Example:
                    // for "OCC" with zPcK = 2, NPc0 = 1 and all other counters 0, cleanCount is 2
                    // and the title starts with "3".
                    if (Result <= 1)
                        tbJunkTitle.Text = Result + " " + hPGs.BPGj.LoadString("IDS_STR_SCAN_JUNK_DETAILS_ITEMS_ONE");
                    else
                        tbJunkTitle.Text = Result + " " + hPGs.BPGj.LoadString("IDS_STR_SCAN_JUNK_DETAILS_ITEMS");
                }

                // Read once here and used by all three layout branches below.
                eSetupType setupType = gPkG.GPkA.uPf9();
                // If oED9() is false the condition is true and the setup-type branches run. If it
                // is true, rEDl() decides, and the final else runs only when oED9() is true and
                // rEDl() is false. The sv, no and ja cases in InIlanguageWiseSttings repeat this
                // condition so their widths match the layout chosen here.
                if (gPkG.GPkA.NEDg.oED9() ? gPkG.GPkA.NEDg.rEDl() : true)
                {
                    // In the full-trial layout, the malware and IP sections show real counts, and
                    // their pro icons are collapsed in every sub-branch.
                    if (setupType == eSetupType.FullTrial)
                    {
                        tbCleaningCaption.Text = hPGs.BPGj.LoadString("IDS_STR_REGISTR_CLEANUPCOMPLETE_CAPTION");
                        tbMPTitle.Text = hPGs.BPGj.LoadString("IDS_STR_Malware_ITEMS");
                        // A zero or negative DPc3 means nothing was removed, so the warning icon
                        // is set first. The nested switch below can replace it with the green
                        // tick.
                        if (gPkG.GPkA.DPc3 <= 0)
                        {
                            mpimgicon.Source = new BitmapImage(new Uri(@"..\Resources\Latest\warning-icon-2.png", UriKind.Relative));
                            mpProIcon.Visibility = Visibility.Collapsed;
                            // Example: oPcc = 1 uses the "_one" remaining string, and oPcc = 5 the
                            // plural one, each formatted with that count.
                            if (gPkG.GPkA.oPcc > 0)
                            {
                                if (gPkG.GPkA.oPcc == 1)
                                    tbMPCaption.Text = string.Format(hPGs.BPGj.LoadString("IDS_TRIAL_RESULT_StillRemaining_one"), gPkG.GPkA.oPcc);
                                else
                                    tbMPCaption.Text = string.Format(hPGs.BPGj.LoadString("IDS_TRIAL_RESULT_StillRemaining"), gPkG.GPkA.oPcc);
                            }
                            else
                            {
                                // Reached only when DPc3 <= 0 and oPcc <= 0. The caption then
                                // depends on the scan state held in vP2g.PP1Z. Only ScanCompleted
                                // swaps in the green tick; the other states keep the warning icon.
                                switch (vP2g.PP1Z)
                                {
                                    case eASPScan.ScanCompleted:
                                        mpimgicon.Source = new BitmapImage(new Uri(@"..\Resources\Latest\green-tick2.png", UriKind.Relative));
                                        tbMPCaption.Text = hPGs.BPGj.LoadString("IDS_MSG_RESULT_REPAIR_NO_ITEM_FOUND");
                                        break;
                                    case eASPScan.ScanAborted:
                                        tbMPCaption.Text = hPGs.BPGj.LoadString("IDS_STR_SCAN_ABORTED");
                                        break;
                                    case eASPScan.None:
                                    case eASPScan.ScanStarted:
                                    default:
                                        tbMPCaption.Text = hPGs.BPGj.LoadString("IDS_MSG_OVERVIEW_SCANPERFORMED");
                                        break;
                                }
                            }
                        }
                        else
                        {
                            mpimgicon.Source = new BitmapImage(new Uri(@"..\Resources\Latest\green-tick2.png", UriKind.Relative));
                            mpProIcon.Visibility = Visibility.Collapsed;
                            // DPc3 is already above 0 in this branch, so this singular case means
                            // exactly 1.
                            if (gPkG.GPkA.DPc3 <= 1)
                                tbMPCaption.Text = string.Format(hPGs.BPGj.LoadString("IDS_STR_MALICIOUS_THREATS_REMOVED_ONE"), gPkG.GPkA.DPc3);
                            else
                                tbMPCaption.Text = string.Format(hPGs.BPGj.LoadString("IDS_STR_MALICIOUS_THREATS_REMOVED"), gPkG.GPkA.DPc3);

                        }
                        // The IP section works the same way as the malware section, using gPcp as
                        // the removed count and RPQ2 as the remaining count.
                        if (gPkG.GPkA.gPcp <= 0)
                        {
                            IPimgIcon.Source = new BitmapImage(new Uri(@"..\Resources\Latest\warning-icon-2.png", UriKind.Relative));
                            IPproIcon.Visibility = Visibility.Collapsed;
                            if (gPkG.GPkA.RPQ2 > 0)
                            {
                                if (gPkG.GPkA.RPQ2 == 1)
                                    tbIPCaption.Text = string.Format(hPGs.BPGj.LoadString("IDS_TRIAL_RESULT_StillRemaining_one"), gPkG.GPkA.RPQ2);
                                else
                                    tbIPCaption.Text = string.Format(hPGs.BPGj.LoadString("IDS_TRIAL_RESULT_StillRemaining"), gPkG.GPkA.RPQ2);
                            }
                            else
                            {
                                // Reached only when gPcp <= 0 and RPQ2 <= 0. The state in
                                // vP2g.JP1d chooses the icon and caption; any state other than the
                                // two listed falls to the warning icon.
                                switch (vP2g.JP1d)
                                {
                                    case vP2g.eAIPScan.Started:
                                    case vP2g.eAIPScan.Aborted:
                                        IPimgIcon.Source = new BitmapImage(new Uri(@"..\Resources\Latest\green-tick2.png", UriKind.Relative));
                                        tbIPCaption.Text = hPGs.BPGj.LoadString("IDS_MSG_RESULT_REPAIR_NO_ITEM_FOUND");
                                        break;
                                    default:
                                        IPimgIcon.Source = new BitmapImage(new Uri(@"..\Resources\Latest\warning-icon-2.png", UriKind.Relative));
                                        tbIPCaption.Text = hPGs.BPGj.LoadString("IDS_MSG_OVERVIEW_SCANPERFORMED");
                                        break;
                                }
                            }
                        }
                        else
                        {
                            IPimgIcon.Source = new BitmapImage(new Uri(@"..\Resources\Latest\green-tick2.png", UriKind.Relative));
                            IPproIcon.Visibility = Visibility.Collapsed;
                            if (gPkG.GPkA.gPcp <= 1)
                                tbIPCaption.Text = string.Format(hPGs.BPGj.LoadString("IDS_STR_IP_TRACES_REMOVE_ONE"), gPkG.GPkA.gPcp);
                            else
                                tbIPCaption.Text = string.Format(hPGs.BPGj.LoadString("IDS_STR_IP_TRACES_REMOVE"), gPkG.GPkA.gPcp);
                        }
                        // Clearing the inlines leaves the rescan text empty in this layout. Only
                        // the locked layout below puts text back.
                        UcRescanNow.Inlines.Clear();
                        btnUnlockProText.Text = hPGs.BPGj.LoadString("IDS_STR_HOME_UNLOCK_TO_PRO");
                    }
                    else if (setupType == eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                    {
                        tbCleaningCaption.Text = hPGs.BPGj.LoadString("IDS_STR_REGISTR_CLEANUPCOMPLETE_CAPTION");
                        tbMPTitle.Text = hPGs.BPGj.LoadString("IDS_STR_Malware_ITEMS");
                        if (gPkG.GPkA.DPc3 <= 0)
                        {
                            mpimgicon.Source = new BitmapImage(new Uri(@"..\Resources\Latest\warning-icon-2.png", UriKind.Relative));
                            mpProIcon.Visibility = Visibility.Collapsed;
                            if (gPkG.GPkA.oPcc > 0)
                            {
                                if (gPkG.GPkA.oPcc == 1)
                                    tbMPCaption.Text = string.Format(hPGs.BPGj.LoadString("IDS_TRIAL_RESULT_StillRemaining_one"), gPkG.GPkA.oPcc);
                                else
                                    tbMPCaption.Text = string.Format(hPGs.BPGj.LoadString("IDS_TRIAL_RESULT_StillRemaining"), gPkG.GPkA.oPcc);
                            }
                            else
                            {
                                switch (vP2g.PP1Z)
                                {
                                    case eASPScan.ScanCompleted:
                                        mpimgicon.Source = new BitmapImage(new Uri(@"..\Resources\Latest\green-tick2.png", UriKind.Relative));
                                        tbMPCaption.Text = hPGs.BPGj.LoadString("IDS_MSG_RESULT_REPAIR_NO_ITEM_FOUND");
                                        break;
                                    case eASPScan.ScanAborted:
                                        tbMPCaption.Text = hPGs.BPGj.LoadString("IDS_STR_SCAN_ABORTED");
                                        break;
                                    case eASPScan.None:
                                    case eASPScan.ScanStarted:
                                    default:
                                        tbMPCaption.Text = hPGs.BPGj.LoadString("IDS_MSG_OVERVIEW_SCANPERFORMED");
                                        break;
                                }
                            }
                        }
                        else
                        {
                            mpimgicon.Source = new BitmapImage(new Uri(@"..\Resources\Latest\green-tick2.png", UriKind.Relative));
                            mpProIcon.Visibility = Visibility.Collapsed;
                            if (gPkG.GPkA.DPc3 <= 1)
                                tbMPCaption.Text = string.Format(hPGs.BPGj.LoadString("IDS_STR_MALICIOUS_THREATS_REMOVED_ONE"), gPkG.GPkA.DPc3);
                            else
                                tbMPCaption.Text = string.Format(hPGs.BPGj.LoadString("IDS_STR_MALICIOUS_THREATS_REMOVED"), gPkG.GPkA.DPc3);
                        }
                        UcRescanNow.Inlines.Clear();
                        btnUnlockProText.Text = hPGs.BPGj.LoadString("IDS_STR_HOME_UNLOCK_TO_PRO");
                    }
                    else
                    {
                        mpProIcon.Visibility = Visibility.Visible;
                        IPproIcon.Visibility = Visibility.Visible;
                        mpimgicon.Source = new BitmapImage(new Uri(@"..\Resources\Latest\lock-icon.png", UriKind.Relative));
                        IPimgIcon.Source = new BitmapImage(new Uri(@"..\Resources\Latest\lock-icon.png", UriKind.Relative));
                        tbCleaningCaption.Text = hPGs.BPGj.LoadString("IDS_STR_CLEANUPCOMPLETE_CAPTION");
                        tbMPTitle.Text = hPGs.BPGj.LoadString("IDS_STR_SCAN_MALWARE_PROTECTION");
                        tbMPCaption.Text = hPGs.BPGj.LoadString("IDS_STR_MP_CAPTION");
                        tbIPTitle.Text = hPGs.BPGj.LoadString("IDS_STR_AIP_HEADING");
                        tbIPCaption.Text = hPGs.BPGj.LoadString("IDS_STR_IP_CAPTION");
                        btnUnlockProText.Text = hPGs.BPGj.LoadString("IDS_STR_HOME_UNLOCK_TO_PRO");
                        // Inlines are cleared before adding, so the rescan text appears once even
                        // though the XAML may already hold inline content.
                        UcRescanNow.Inlines.Clear();
                        UcRescanNow.Inlines.Add(hPGs.BPGj.LoadString("IDS_STR_SCAN_RESCAN"));
                    }
                }
                else
                {
                    tbCleaningCaption.Text = hPGs.BPGj.LoadString("IDS_STR_REGISTR_CLEANUPCOMPLETE_CAPTION");
                    tbMPTitle.Text = hPGs.BPGj.LoadString("IDS_STR_Malware_ITEMS");
                    if (gPkG.GPkA.DPc3 <= 0)
                    {
                        mpimgicon.Source = new BitmapImage(new Uri(@"..\Resources\Latest\warning-icon-2.png", UriKind.Relative));
                        mpProIcon.Visibility = Visibility.Collapsed;
                        if (gPkG.GPkA.oPcc > 0)
                        {
                            if (gPkG.GPkA.oPcc == 1)
                                tbMPCaption.Text = string.Format(hPGs.BPGj.LoadString("IDS_TRIAL_RESULT_StillRemaining_one"), gPkG.GPkA.oPcc);
                            else
                                tbMPCaption.Text = string.Format(hPGs.BPGj.LoadString("IDS_TRIAL_RESULT_StillRemaining"), gPkG.GPkA.oPcc);
                        }
                        else
                        {
                            switch (vP2g.PP1Z)
                            {
                                case eASPScan.ScanCompleted:
                                    mpimgicon.Source = new BitmapImage(new Uri(@"..\Resources\Latest\green-tick2.png", UriKind.Relative));
                                    tbMPCaption.Text = hPGs.BPGj.LoadString("IDS_MSG_RESULT_REPAIR_NO_ITEM_FOUND");
                                    break;
                                case eASPScan.ScanAborted:
                                    tbMPCaption.Text = hPGs.BPGj.LoadString("IDS_STR_SCAN_ABORTED");
                                    break;
                                case eASPScan.None:
                                case eASPScan.ScanStarted:
                                default:
                                    tbMPCaption.Text = hPGs.BPGj.LoadString("IDS_MSG_OVERVIEW_SCANPERFORMED");
                                    break;
                            }
                        }
                    }
                    else
                    {
                        mpimgicon.Source = new BitmapImage(new Uri(@"..\Resources\Latest\green-tick2.png", UriKind.Relative));
                        mpProIcon.Visibility = Visibility.Collapsed;
                        if (gPkG.GPkA.DPc3 <= 1)
                            tbMPCaption.Text = string.Format(hPGs.BPGj.LoadString("IDS_STR_MALICIOUS_THREATS_REMOVED_ONE"), gPkG.GPkA.DPc3);
                        else
                            tbMPCaption.Text = string.Format(hPGs.BPGj.LoadString("IDS_STR_MALICIOUS_THREATS_REMOVED"), gPkG.GPkA.DPc3);
                    }
                    if (gPkG.GPkA.gPcp <= 0)
                    {
                        IPimgIcon.Source = new BitmapImage(new Uri(@"..\Resources\Latest\warning-icon-2.png", UriKind.Relative));
                        IPproIcon.Visibility = Visibility.Collapsed;
                        if (gPkG.GPkA.RPQ2 > 0)
                        {
                            if (gPkG.GPkA.RPQ2 == 1)
                                tbIPCaption.Text = string.Format(hPGs.BPGj.LoadString("IDS_TRIAL_RESULT_StillRemaining_one"), gPkG.GPkA.RPQ2);
                            else
                                tbIPCaption.Text = string.Format(hPGs.BPGj.LoadString("IDS_TRIAL_RESULT_StillRemaining"), gPkG.GPkA.RPQ2);
                        }
                        else
                        {
                            switch (vP2g.JP1d)
                            {
                                case vP2g.eAIPScan.Started:
                                case vP2g.eAIPScan.Aborted:
                                    IPimgIcon.Source = new BitmapImage(new Uri(@"..\Resources\Latest\green-tick2.png", UriKind.Relative));
                                    tbIPCaption.Text = hPGs.BPGj.LoadString("IDS_MSG_RESULT_REPAIR_NO_ITEM_FOUND");
                                    break;
                                default:
                                    IPimgIcon.Source = new BitmapImage(new Uri(@"..\Resources\Latest\warning-icon-2.png", UriKind.Relative));
                                    tbIPCaption.Text = hPGs.BPGj.LoadString("IDS_MSG_OVERVIEW_SCANPERFORMED");
                                    break;
                            }
                        }
                    }
                    else
                    {
                        IPimgIcon.Source = new BitmapImage(new Uri(@"..\Resources\Latest\green-tick2.png", UriKind.Relative));
                        IPproIcon.Visibility = Visibility.Collapsed;
                        if (gPkG.GPkA.gPcp <= 1)
                            tbIPCaption.Text = string.Format(hPGs.BPGj.LoadString("IDS_STR_IP_TRACES_REMOVE_ONE"), gPkG.GPkA.gPcp);
                        else
                            tbIPCaption.Text = string.Format(hPGs.BPGj.LoadString("IDS_STR_IP_TRACES_REMOVE"), gPkG.GPkA.gPcp);
                    }
                    // This branch sets the content of btnUnlockPro with the "string8" key, where
                    // the other branches set btnUnlockProText.Text.
                    UcRescanNow.Inlines.Clear();
                    btnUnlockPro.Content = hPGs.BPGj.LoadString("string8");
                }
                // Called last, so the per-language sizes and margins apply to controls whose text
                // is already set. It is skipped if an earlier step threw.
                InIlanguageWiseSttings();
            }
            catch (Exception e)
            {
                // Only the message is logged, and the method returns normally, leaving any
                // controls not yet reached with their earlier values.
                logger.gek("UCCleanning_Completed|LoadStringInI()", e.Message);
            }
        }

        /// <summary>
        /// Adjusts layout only; it never changes text. It reads the language code from
        /// IPAP.LPAW.iPAd().VPAI(), does nothing for null or "en", and leaves any code without a
        /// case here unchanged.
        /// </summary>
        public void InIlanguageWiseSttings()
        {
            try
            {
                // The null check runs first, so VPAI() is not called on a null result. iPAd() is
                // called again for the comparison and for the switch.
                if ((IPAP.LPAW.iPAd() != null) && (IPAP.LPAW.iPAd().VPAI().ToLower() != "en"))
                {
                    // Used by the sv, no and ja cases to choose widths that match the layout
                    // branch picked in InIUCcompleteScanAfterClean.
                    eSetupType setupType = gPkG.GPkA.uPf9();

                    switch (IPAP.LPAW.iPAd().VPAI().ToLower())
                    {
                        
                        #region Portuguese (pt)
                        // The match is on the lowercased code, so the case label "ptbr" must be
                        // written in lowercase to match.
                        case "ptbr":
                            tbIPTitle.FontSize = 22;
                            tbMPTitle.FontSize = 22;
                            tbMPTitle.Width = 280;
                            tbMPCaption.FontSize = 13;
                            tbIPCaption.FontSize = 14;
                            mpProIcon.Margin = new Thickness(0, 12, 0, 0);
                            btnUnlockProText.FontSize = 16;
                            btnUnlockProText.Margin = new Thickness(10, 0, 0, 0);
                            UcRescanNow.FontSize = 12;
                            UcRescanNow.Margin = new Thickness(150, 0, 0, 0);
                            ReStartPCBtn.FontSize = 18;
                            break;
                        #endregion

                        #region Spanish (es)
                        // Moves the malware caption down by 30 units, which the it, da and de
                        // cases do not do.
                        case "es":

                            tbCleanCaption.FontSize = 24;
                            tbJunkTitle.FontSize = 21;
                            tbIPTitle.FontSize = 22;
                            tbMPTitle.FontSize = 22;
                            tbMPTitle.Width = 290;
                            tbMPCaption.Margin = new Thickness(0, 30, 0, 0);
                            mpProIcon.Margin = new Thickness(10, 12, 0, 0);
                            tbMPCaption.FontSize = 14;
                            tbIPCaption.FontSize = 14;
                            UcRescanNow.Margin = new Thickness(150, 0, 0, 0);
                            btnUnlockProText.FontSize = 16;
                            btnUnlockProText.Margin = new Thickness(5, 0, 0, 0);
                            break;
                        #endregion

                        #region Italian(it)
                        case "it":
                            UcRescanNow.Margin = new Thickness(150, 0, 0, 0);
                            btnUnlockProText.Margin = new Thickness(20, 0, 0, 0);
                            tbCleanCaption.FontSize = 24;
                            tbJunkTitle.FontSize = 22;
                            tbMPTitle.FontSize = 22;
                            tbIPTitle.FontSize = 22;
                            break;
                        #endregion

                        #region Russian(ru)
                        // Lets the malware title wrap within a 270 width and indents it by 35. The
                        // IP caption is given a fixed 365 width.
                        case "ru":
                            tbCleanCaption.FontSize = 26;
                            tbMPTitle.TextWrapping = TextWrapping.Wrap;
                            tbMPTitle.Width = 270;
                            tbMPTitle.Margin = new Thickness(35, 0, 0, 0);
                            tbMPTitle.FontSize = 22;
                            tbIPTitle.FontSize = 22;
                            tbMPCaption.Margin = new Thickness(0, 30, 0, 0);
                            tbIPCaption.Width = 365;
                            UcRescanNow.FontSize = 11;
                            btnUnlockProText.FontSize = 13;
                            btnUnlockProText.Width = 190;
                            UcRescanNow.Margin = new Thickness(100, 0, 0, 0);
                            tbJunkCaption.FontSize = 14;
                            tbMPCaption.FontSize = 12;
                            tbIPCaption.FontSize = 12;
                            break;
                        #endregion

                        #region Swedish(sv)
                        // tbMPTitle gets 330 when the counted layouts fill it: the full-trial or
                        // email-register branch, or the final else. It gets 290 for the locked
                        // layout.
                        case "sv":
                            if (gPkG.GPkA.NEDg.oED9() ? gPkG.GPkA.NEDg.rEDl() : true)
                            {
                                if (setupType == eSetupType.FullTrial || setupType == eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                                    tbMPTitle.Width = 330;
                                else
                                    tbMPTitle.Width = 290;
                            }
                            else
                            {
                                tbMPTitle.Width = 330;
                            }
                            tbMPTitle.FontSize = 20;
                            tbIPTitle.FontSize = 22;
                            btnUnlockProText.Margin = new Thickness(10, 0, 0, 0);
                            UcRescanNow.Margin = new Thickness(150, 0, 0, 0);
                            UcRescanNow.FontSize = 15;
                            ReStartPCBtn.FontSize = 18;
                            break;
                        #endregion

                        #region French(fr)
                        // Like "ru", this wraps the malware title at a 270 width, and it shifts
                        // the pro icon 50 units left.
                        case "fr":
                            tbMPTitle.TextWrapping = TextWrapping.Wrap;
                            tbMPTitle.Width = 270;
                            tbMPCaption.Margin = new Thickness(0, 30, 0, 0);
                            tbMPTitle.Margin = new Thickness(35, 0, 0, 0);
                            tbMPCaption.Width = 360;
                            tbMPCaption.FontSize = 12;
                            tbIPCaption.FontSize = 12;
                            tbIPTitle.FontSize = 23;
                            tbMPTitle.FontSize = 23;
                            UcRescanNow.Margin = new Thickness(150, 0, 0, 0);
                            btnUnlockProText.FontSize = 17;
                            btnUnlockProText.Margin = new Thickness(20, 0, 0, 0);
                            mpProIcon.Margin = new Thickness(-50, 12, 0, 0);
                            break;
                        #endregion

                        #region Danish(da)
                        case "da":
                            tbIPTitle.FontSize = 20;
                            tbMPTitle.FontSize = 18;
                            tbJunkTitle.FontSize = 20;
                            btnUnlockProText.Margin = new Thickness(30, 0, 0, 0);
                            UcRescanNow.Margin = new Thickness(150, 0, 0, 0);
                            break;
                        #endregion

                        #region Germany(de)
                        case "de":
                            tbCleanCaption.FontSize = 26;
                            tbMPCaption.FontSize = 13;
                            tbIPCaption.FontSize = 13;
                            tbJunkCaption.FontSize = 13;
                            tbIPTitle.FontSize = 22;
                            tbMPTitle.FontSize = 22;
                            tbJunkTitle.FontSize = 22;
                            btnUnlockProText.FontSize = 16;
                            btnUnlockProText.Margin = new Thickness(20, 0, 0, 0);
                            UcRescanNow.Margin = new Thickness(150, 0, 0, 0);
                            ReStartPCBtn.FontSize = 18;
                            break;
                        #endregion

                        #region Finland (fi)
                        case "fi":
                            tbMPTitle.Width = 300;
                            tbMPCaption.FontSize = 13;
                            tbIPCaption.FontSize = 13;
                            mpProIcon.Margin = new Thickness(-5, 12, 0, 0);
                            tbMPTitle.FontSize = 22;
                            tbIPTitle.FontSize = 22;
                            tbJunkTitle.FontSize = 23;
                            btnUnlockProText.FontSize = 15;
                            btnUnlockProText.Margin = new Thickness(5, 0, 0, 0);
                            UcRescanNow.FontSize = 13;
                            UcRescanNow.Margin = new Thickness(150, 0, 0, 0);
                            break;
                        #endregion

                        #region No (no)
                        // The width is chosen by the same condition as the layout: 270 for the
                        // counted layouts and 250 for the locked one.
                        case "no":
                            tbIPTitle.FontSize = 22;
                            tbMPTitle.FontSize = 20;
                            if (gPkG.GPkA.NEDg.oED9() ? gPkG.GPkA.NEDg.rEDl() : true)
                            {
                                if (setupType == eSetupType.FullTrial || setupType == eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                                {
                                    tbMPTitle.FontSize = 20;
                                    tbMPTitle.Width = 270;
                                }
                                else
                                {
                                    tbMPTitle.FontSize = 20;
                                    tbMPTitle.Width = 250;
                                }
                            }
                            else
                            {
                                tbMPTitle.Width = 270;
                            }
                            tbMPCaption.FontSize = 14;
                            tbMPCaption.Margin = new Thickness(0, 30, 0, 0);
                            UcRescanNow.Margin = new Thickness(150, 0, 0, 0);
                            btnUnlockProText.Margin = new Thickness(10, 0, 0, 0);
                            ReStartPCBtn.FontSize = 18;

                            break;
                        #endregion

                        #region Japanese(ja)
                        // For the counted layouts under the first condition, mpProIcon is shifted
                        // left and the title width is set to 300. The locked layout keeps its XAML
                        // width, while the final-else layout also gets 300.
                        case "ja":
                            UcRescanNow.Margin = new Thickness(150, 0, 0, 0);
                            tbCleanCaption.FontSize = 22;
                            if (gPkG.GPkA.NEDg.oED9() ? gPkG.GPkA.NEDg.rEDl() : true)
                            {
                                mpProIcon.Margin = new Thickness(-50, 12, 0, 0);
                                if (setupType == eSetupType.FullTrial || setupType == eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                                    tbMPTitle.Width = 300;
                            }
                            else
                            {
                                tbMPTitle.Width = 300;
                            }
                            tbMPTitle.FontSize = 22;
                            tbMPCaption.FontSize = 13;
                            tbIPCaption.FontSize = 13;
                            btnUnlockProText.FontSize = 12;
                            btnUnlockProText.Margin = new Thickness(5, 0, 0, 0);
                            tbJunkCaption.FontSize = 13;
                            break;
                        #endregion

                        #region Netherlands(nl)
                        // Uses the smallest caption size of any case, 12 for all three captions,
                        // with 22–26 for the titles.
                        case "nl":
                            tbCleanCaption.FontSize = 26;
                            tbJunkTitle.FontSize = 22;
                            tbMPTitle.FontSize = 22;
                            tbIPTitle.FontSize = 22;
                            tbJunkCaption.FontSize = 12;
                            tbMPCaption.FontSize = 12;
                            tbIPCaption.FontSize = 12;
                            btnUnlockProText.FontSize = 16;
                            btnUnlockProText.Margin = new Thickness(15, 0, 0, 0);
                            UcRescanNow.Margin = new Thickness(150, 0, 0, 0);
                            UcRescanNow.FontSize = 15;
                            break;
                            #endregion
                    }
                }
            }
            catch (Exception)
            { }
        }
    }
}
