/*
 * Fills the home overview user control held in L67G with localized text from vqdk.IqdW.LoadString,
 * based on the counts and flags kept in cqVA.pqVB. loadHomeControl first recomputes SqtX and hqtU.
 * It then picks one of three layouts: items found, not scanned yet, or nothing found after a scan.
 * After that it fills the security labels, the OS name and icon, the buy button and the header,
 * and rewires click handlers. HomeTabHeaderDecorate rebuilds the header sentence as runs so the
 * count and an action phrase stand out. Each method catches its own exceptions and logs them
 * through U62d.wV9, so a partly filled control can still be returned.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace i6kl
{

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, IComponentConnector, IStyleConnector
    {
        /// <summary>
        /// Creates the control on the first call and reuses it afterwards. Every call therefore
        /// overwrites the labels it touches and clears inline collections before refilling them.
        /// L67G is returned even when an exception stopped the filling partway, so callers can get
        /// a half-updated control.
        /// </summary>
        public HomeOverview.UCHomeOverview loadHomeControl()
        {
            try
            {
                // The object cast makes this a plain reference check, so no overloaded equality
                // operator on the control type is used.
                if ((object)L67G == null)
                {
                    L67G = new HomeOverview.UCHomeOverview();
                }
                // SqtX is the sum of KqUA(), cqUp() and NqW9; for example 100 + 200 + 0 gives 300,
                // which selects the size text below. Both values must be refreshed before any
                // branch reads them.
                cqVA.pqVB.SqtX = cqVA.pqVB.KqUA() + cqVA.pqVB.cqUp() + cqVA.pqVB.NqW9;
                cqVA.pqVB.hqtU = GetTotalCount();
                SetCountOnHome();
                // The last scan of the history (the one-click scans and their Fix All).
                string lastScanDate = wkC.gk2.nwz.j11().cYP();
                L67G.UcHome_status.Content = vqdk.IqdW.LoadString("IDS_SCAN_STATUS");
                // When no date comes back, the last-scan text is left as it was, which on a reused
                // control is the text from an earlier call.
                if (!string.IsNullOrEmpty(lastScanDate))
                {
                    L67G.UcHomeLastScan.Text = string.Format("{0} {1}", vqdk.IqdW.LoadString("IDS_MSG_OVERVIEW_LASTSCAN_PERFORMED"), lastScanDate);
                }
                // A positive SqtX shows the size formatted by mT7.fTp.ATr. Otherwise the item
                // count hqtU is shown instead, with singular or plural wording.
                if (cqVA.pqVB.SqtX > 0L)
                {
                    L67G.UcHomeJunkOnPC.Text = vqdk.IqdW.LoadString("IDS_STR_HOME_JUNK_ON_PC");
                    L67G.UcHomeTotalJunkSize.Content = Convert.ToString(mT7.fTp.ATr(cqVA.pqVB.SqtX));
                }
                else
                {
                    // The test is at most one, so a count of zero also gets the singular
                    // IDS_SYSTEM_STATUS2_One text.
                    if (cqVA.pqVB.hqtU <= 1L)
                    {
                        L67G.UcHomeJunkOnPC.Text = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS2_One");
                    }
                    else
                    {
                        L67G.UcHomeJunkOnPC.Text = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS2");
                    }
                    L67G.UcHomeTotalJunkSize.Content = Convert.ToString(cqVA.pqVB.hqtU);
                }
                // This brush and the font size and margin below are the defaults; both no-items
                // layouts later override them.
                L67G.UcHomeTotalJunkSize.Foreground = o62E;
                L67G.UcHomeJunkOnPC.FontSize = 15.0;
                L67G.UcHomeJunkOnPC.Margin = new Thickness(3.0, 12.0, 0.0, 0.0);
                // These collections are cleared because the control is reused; without clearing,
                // each call would append another copy of the text.
                L67G.UCHomeItemsRemLabel.Inlines.Clear();
                L67G.UcHomeRecommendedAction.Content = vqdk.IqdW.LoadString("IDS_STR_HOME_RECOMMENDED_ACTION");
                L67G.UcHomeFixNowLink.Inlines.Clear();
                L67G.UcHomeFixNowLink.Inlines.Add(vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_VIEW_AND_FIX"));
                L67G.UCHomeItemsRemLabel_status.Inlines.Clear();
                SetSystemStatusTabItemsValue(false);
                if (cqVA.pqVB.hqtU > 0L)
                {
                    // Inside the positive branch this test means exactly one item. Singular text
                    // gets the O62M brush on its count run and plural text gets o62E; for hqtU = 3
                    // the label reads "3 " plus the plural text.
                    if (cqVA.pqVB.hqtU <= 1L)
                    {
                        L67G.UCHomeItemsRemLabel.Inlines.Add(cqVA.pqVB.hqtU + " " + vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS3_1"));
                        L67G.UCHomeItemsRemLabel_status.Inlines.Clear();
                        InlineCollection statusInlines = L67G.UCHomeItemsRemLabel_status.Inlines;
                        Run countRun = new Run(cqVA.pqVB.hqtU.ToString());
                        countRun.Foreground = O62M;
                        statusInlines.Add(countRun);
                        L67G.UCHomeItemsRemLabel_status.Inlines.Add(new Run(" " + vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS3_1")));
                    }
                    else
                    {
                        L67G.UCHomeItemsRemLabel.Inlines.Add(cqVA.pqVB.hqtU + " " + vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS3"));
                        L67G.UCHomeItemsRemLabel_status.Inlines.Clear();
                        InlineCollection statusInlines = L67G.UCHomeItemsRemLabel_status.Inlines;
                        Run countRun = new Run(cqVA.pqVB.hqtU.ToString());
                        countRun.Foreground = o62E;
                        statusInlines.Add(countRun);
                        L67G.UCHomeItemsRemLabel_status.Inlines.Add(new Run(" " + vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS3")));
                    }
                    L67G.UCHomeItemsRemLabel2.Visibility = Visibility.Collapsed;
                    L67G.UCHomeItemsRemLabel3.Inlines.Clear();
                    // The formatted size and header text go into UCHomeItemsRemLabel3 only when
                    // SqtX is positive, so a count with no size leaves that label empty.
                    if (cqVA.pqVB.SqtX > 0L)
                    {
                        L67G.UCHomeItemsRemLabel2.Visibility = Visibility.Visible;
                        InlineCollection junkInlines = L67G.UCHomeItemsRemLabel3.Inlines;
                        Run junkRun = new Run(Convert.ToString(mT7.fTp.ATr(cqVA.pqVB.SqtX)) + " " + vqdk.IqdW.LoadString("IDS_STR_HOME_HEADER_DESC_TEXT"));
                        junkRun.Foreground = (Brush)new BrushConverter().ConvertFrom("#000000");
                        junkInlines.Add(junkRun);
                    }
                }
                else
                {
                    // No items: the fix link turns into a scan-now link, and the layout depends on
                    // whether a scan is considered done.
                    L67G.UcHomeFixNowLink.Inlines.Clear();
                    L67G.UcHomeFixNowLink.Inlines.Add(vqdk.IqdW.LoadString("IDS_LINK_SCAN_NOW"));
                    // KqW6 true gives true. KqW6 false gives the negation of qqWX. So
                    // notScannedYet is false only when KqW6 is false and qqWX is true.
                    bool notScannedYet;
                    if (!cqVA.pqVB.KqW6)
                    {
                        notScannedYet = !cqVA.pqVB.qqWX;
                    }
                    else
                    {
                        notScannedYet = true;
                    }
                    if (notScannedYet)
                    {
                        L67G.UcHomeTotalJunkSize.Foreground = (Brush)new BrushConverter().ConvertFrom("#FFFFFF");
                        L67G.UCHomeItemsRemLabel_status.Inlines.Clear();
                        InlineCollection statusInlines = L67G.UCHomeItemsRemLabel_status.Inlines;
                        Run lastScanRun = new Run(vqdk.IqdW.LoadString("IDS_MSG_OVERVIEW_LASTSCANPERFORMED"));
                        lastScanRun.Foreground = O62M;
                        statusInlines.Add(lastScanRun);
                        // The size label holds the string21 text instead of a number, and the junk
                        // line switches to a larger 17 pt font.
                        L67G.UcHomeTotalJunkSize.Content = vqdk.IqdW.LoadString("string21");
                        L67G.UcHomeJunkOnPC.Text = vqdk.IqdW.LoadString("IDS_STARTUP_LOCATION_UNKNOWN");
                        L67G.UcHomeJunkOnPC.Margin = new Thickness(3.0, 12.0, 0.0, 0.0);
                        L67G.UcHomeJunkOnPC.FontSize = 17.0;
                        L67G.UCHomeItemsRemLabel.Inlines.Clear();
                        InlineCollection itemsInlines = L67G.UCHomeItemsRemLabel.Inlines;
                        Run itemsRun = new Run(vqdk.IqdW.LoadString("IDS_MSG_OVERVIEW_LASTSCANPERFORMED"));
                        itemsRun.Foreground = (Brush)new BrushConverter().ConvertFrom("#000000");
                        itemsInlines.Add(itemsRun);
                        L67G.UCHomeItemsRemLabel2.Visibility = Visibility.Collapsed;
                        L67G.UCHomeItemsRemLabel3.Inlines.Clear();
                        // This replaces the date-based text set earlier with the not-scanned-yet
                        // wording.
                        L67G.UcHomeLastScan.Text = string.Format("{0} {1}", vqdk.IqdW.LoadString("IDS_MSG_OVERVIEW_LASTSCAN_PERFORMED"), vqdk.IqdW.LoadString("IDS_NOTSCAN_YET"));
                    }
                    else
                    {
                        // Up-to-date layout: the size label is emptied, and the negative top
                        // margin with the 20 pt font moves the message up into the freed space.
                        L67G.UcHomeTotalJunkSize.Foreground = (Brush)new BrushConverter().ConvertFrom("#FFFFFF");
                        L67G.UcHomeTotalJunkSize.Content = "";
                        L67G.UcHomeJunkOnPC.Margin = new Thickness(0.0, -12.0, 0.0, 0.0);
                        L67G.UcHomeJunkOnPC.FontSize = 20.0;
                        L67G.UcHomeJunkOnPC.Text = vqdk.IqdW.LoadString("IDS_STR_PC_UP_TO_DATE_1") + " " + vqdk.IqdW.LoadString("IDS_STR_PC_UP_TO_DATE_2");
                        L67G.UCHomeItemsRemLabel2.Visibility = Visibility.Collapsed;
                        L67G.UCHomeItemsRemLabel3.Inlines.Clear();
                        // A positive result from X62q.M6cZ() selects the all-items-fixed wording;
                        // zero or less selects the no-unwanted-item wording.
                        if (X62q.M6cZ() > 0)
                        {
                            InlineCollection itemsInlines = L67G.UCHomeItemsRemLabel.Inlines;
                            Run fixedRun = new Run(vqdk.IqdW.LoadString("IDS_MSG_OVERVIEW_ALL_ITEMS_Fixed"));
                            fixedRun.Foreground = (Brush)new BrushConverter().ConvertFrom("#000000");
                            itemsInlines.Add(fixedRun);
                        }
                        else
                        {
                            InlineCollection itemsInlines = L67G.UCHomeItemsRemLabel.Inlines;
                            Run noItemRun = new Run(vqdk.IqdW.LoadString("IDS_MSG_OVERVIEW_NO_POTENTIALLY_UNWANTED_ITEM"));
                            noItemRun.Foreground = (Brush)new BrushConverter().ConvertFrom("#000000");
                            itemsInlines.Add(noItemRun);
                        }
                        L67G.UCHomeItemsRemLabel_status.Inlines.Clear();
                        // rqZp is checked for null before YqNf is called here; with no language
                        // object the else branch is taken.
                        if (gqNH.AqN5.rqZp() != null && gqNH.AqN5.rqZp().YqNf().ToLower() != "en")
                        {
                            InlineCollection statusInlines = L67G.UCHomeItemsRemLabel_status.Inlines;
                            Run noItemFoundRun = new Run(vqdk.IqdW.LoadString("IDS_MSG_RESULT_REPAIR_NO_ITEM_FOUND"));
                            noItemFoundRun.Foreground = O62M;
                            statusInlines.Add(noItemFoundRun);
                        }
                        else
                        {
                            InlineCollection statusInlines = L67G.UCHomeItemsRemLabel_status.Inlines;
                            Run noItemRun = new Run(vqdk.IqdW.LoadString("IDS_MSG_OVERVIEW_NO_POTENTIALLY_UNWANTED_ITEM"));
                            noItemRun.Foreground = O62M;
                            statusInlines.Add(noItemRun);
                        }
                        // Per-language layout tweak, applied only for a non-English language
                        // object. For da, ptbr, es, sv, ru, fi and ja the text moves up 15 and is
                        // capped at 200 wide. For de the font drops to 15. Any other code keeps
                        // the 20 pt font and -12 margin set above.
                        if (gqNH.AqN5.rqZp() != null)
                        {
                            if (gqNH.AqN5.rqZp().YqNf().ToLower() != "en")
                            {
                                string language = gqNH.AqN5.rqZp().YqNf().ToLower();
                                switch (language)
                                {
                                    case "da":
                                    case "ptbr":
                                    case "es":
                                    case "sv":
                                    case "ru":
                                    case "fi":
                                    case "ja":
                                        L67G.UcHomeJunkOnPC.Margin = new Thickness(0.0, -15.0, 0.0, 0.0);
                                        L67G.UcHomeJunkOnPC.FontSize = 20.0;
                                        L67G.UcHomeJunkOnPC.Width = 200.0;
                                        break;
                                    case "de":
                                        L67G.UcHomeJunkOnPC.FontSize = 15.0;
                                        break;
                                }
                            }
                        }
                    }
                    // These tab refreshes run only in the no-items branch. Each guarded call below
                    // runs only when both of its flags are false.
                    SetDUTabItemsValue(false);
                    SetJunkTabItemsValue(false);
                    SetTempTabItemsValue(false);
                    SetIdentityTabItemsValue(false);
                    if (!cqVA.pqVB.wqDZ && !cqVA.pqVB.bqDN)
                    {
                        SetAppManagerTabItemsValue(true, false);
                    }
                    if (!cqVA.pqVB.sqDj && !cqVA.pqVB.iqDG)
                    {
                        SetSpaceManagerTabItemsValue(true, false);
                    }
                    if (!cqVA.pqVB.eqtQ)
                    {
                        SetDAPTabItemsValue(cqVA.pqVB.Lqtx, false);
                    }
                    // SetOCCTag is called again near the end of the method, so in this branch it
                    // runs twice per call.
                    SetOCCTag();
                    SetMalwareTabItemsValue(false);
                }
                // Both extra labels end up collapsed whichever branch ran, including the case
                // above that made UCHomeItemsRemLabel2 visible.
                L67G.UCHomeItemsRemLabel2.Visibility = Visibility.Collapsed;
                L67G.UCHomeItemsRemLabel3.Visibility = Visibility.Collapsed;
                L67G.lblSystemStatus.Content = vqdk.IqdW.LoadString("IDS_SECURITY_STATUS");
                L67G.lblWindowsDefenderTitle.Content = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_WINDOWS_DEFENDER");
                L67G.lblWindowsFirewall.Content = vqdk.IqdW.LoadString("IDS_HOME_SYSTEM_WINDOWS_FIREWALL");
                L67G.lblWindowsUpdate.Content = vqdk.IqdW.LoadString("IDS_HOME_SYSTEM_WINDOWS_UPDATE");
                SetSecurityStatusOnHome();
                L67G.lblViewDetails.Inlines.Clear();
                L67G.lblViewDetails.Inlines.Add(vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS"));
                L67G.lblViewDetailsDesc.Content = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS_DESC");
                // The enum returned by bDP.yDo.qDa() picks the icon and name. The name comes from
                // the matching eOSFullName member with underscores turned into spaces, so
                // Windows_10 shows as "Windows 10" and other shows as "Unknown". An enum value
                // without a case leaves the previous icon and name in place.
                pee.pex.eOS operatingSystem = bDP.yDo.qDa();
                pee.pex.eOSFullName fullName;
                switch (operatingSystem)
                {
                    case pee.pex.eOS.other:
                        L67G.imgWindowsIcon.Source = new BitmapImage(new Uri("../Resources/Latest/windows-7-2.png", UriKind.Relative));
                        Label unknownLabel = L67G.lblosName;
                        fullName = pee.pex.eOSFullName.Unknown;
                        unknownLabel.Content = fullName.ToString().Replace("_", " ");
                        break;
                    case pee.pex.eOS.Windows_7:
                        L67G.imgWindowsIcon.Source = new BitmapImage(new Uri("../Resources/Latest/windows-7.png", UriKind.Relative));
                        Label windows7Label = L67G.lblosName;
                        fullName = pee.pex.eOSFullName.Windows_7;
                        windows7Label.Content = fullName.ToString().Replace("_", " ");
                        break;
                    case pee.pex.eOS.Windows_8:
                        L67G.imgWindowsIcon.Source = new BitmapImage(new Uri("../Resources/Latest/windows-8.png", UriKind.Relative));
                        Label windows8Label = L67G.lblosName;
                        fullName = pee.pex.eOSFullName.Windows_8;
                        windows8Label.Content = fullName.ToString().Replace("_", " ");
                        break;
                    case pee.pex.eOS.Windows_10:
                        L67G.imgWindowsIcon.Source = new BitmapImage(new Uri("../Resources/Latest/widnows-10.png", UriKind.Relative));
                        Label windows10Label = L67G.lblosName;
                        fullName = pee.pex.eOSFullName.Windows_10;
                        windows10Label.Content = fullName.ToString().Replace("_", " ");
                        break;
                }
                // Both the control's button text and the window's own btnBuyNowText are set, so
                // the two stay in step. The else branch sets no margin, so whatever margin the
                // buttons already have stays.
                if (cqVA.pqVB.GSUt.HSUT())
                {
                    L67G.btnBuyNowText.Text = vqdk.IqdW.LoadString("IDS_BTN_RENEW_NOW");
                    btnBuyNowText.Text = vqdk.IqdW.LoadString("IDS_BTN_RENEW_NOW");
                    L67G.btnBuyNowText.Margin = new Thickness(55.0, 0.0, 0.0, 0.0);
                    btnBuyNowText.Margin = new Thickness(55.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    L67G.btnBuyNowText.Text = vqdk.IqdW.LoadString("IDS_STR_HOME_UNLOCK_TO_PRO");
                    btnBuyNowText.Text = vqdk.IqdW.LoadString("IDS_STR_HOME_UNLOCK_TO_PRO");
                }
                L67G.UCHome_ScanDesc.Inlines.Clear();
                // The header again depends on hqtU, using the count after the earlier refresh.
                if (cqVA.pqVB.hqtU > 0L)
                {
                    L67G.UCHomeHeaderText.Text = vqdk.IqdW.LoadString("IDS_HOME_SCAN_STATUS_HEADER");
                    string headerDescription = string.Empty;
                    // Exactly one item uses the singular format. The count is passed as {0}, so
                    // HomeTabHeaderDecorate can find its digits in the result and colour them.
                    if (cqVA.pqVB.hqtU == 1L)
                    {
                        headerDescription = string.Format(vqdk.IqdW.LoadString("IDS_HOME_SCAN_STATUS_HEADER_DESC_ONE"), cqVA.pqVB.hqtU);
                    }
                    else
                    {
                        headerDescription = string.Format(vqdk.IqdW.LoadString("IDS_HOME_SCAN_STATUS_HEADER_DESC"), cqVA.pqVB.hqtU);
                    }
                    string fixAllText = vqdk.IqdW.LoadString("IDS_MSG_Fix_All_Items");
                    // HomeTabHeaderDecorate clears UCHomeItemsRemLabel first, so its runs replace
                    // the text the earlier branches put in that label.
                    HomeTabHeaderDecorate(headerDescription, fixAllText, true);
                    L67G.UCHome_ScanDesc.Foreground = (Brush)new BrushConverter().ConvertFromString("#e1e1e1");
                    L67G.UCHome_ScanDesc.IsEnabled = true;
                    Style linkStyle = new Style(typeof(Hyperlink));
                    // An eight-digit hex string is read as ARGB, so this colour is e1e1e1 with
                    // alpha e1; the trigger below turns the link white while the mouse is over it.
                    linkStyle.Setters.Add(new Setter(TextElement.ForegroundProperty, new SolidColorBrush((Color)ColorConverter.ConvertFromString("#e1e1e1e1"))));
                    Trigger mouseOverTrigger = new Trigger();
                    mouseOverTrigger.Property = ContentElement.IsMouseOverProperty;
                    mouseOverTrigger.Value = true;
                    mouseOverTrigger.Setters.Add(new Setter(TextElement.ForegroundProperty, Brushes.White));
                    linkStyle.Triggers.Add(mouseOverTrigger);
                    Hyperlink rescanLink = new Hyperlink(new Run(vqdk.IqdW.LoadString("IDS_BTN_STR_RESCAN_NOW")));
                    rescanLink.Style = linkStyle;
                    rescanLink.Cursor = Cursors.Hand;
                    // A new hyperlink and style are built on every call. The links from earlier
                    // calls go away with the Clear of UCHome_ScanDesc at the start of this step.
                    rescanLink.Click += new RoutedEventHandler(k6bm);
                    L67G.UCHome_ScanDesc.Inlines.Add(rescanLink);
                    L67G.UCHome_ScanDesc.FontSize = 15.0;
                    L67G.StartScanBtn.Content = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_VIEW_AND_FIX");
                    // Removing a delegate that is not attached does nothing, so removing both
                    // handlers and then adding one leaves exactly one Click handler. For example,
                    // a call with items followed by one without ends with only StartScanBtn_Click
                    // attached.
                    L67G.StartScanBtn.Click -= new RoutedEventHandler(StartScanBtn_Click);
                    L67G.StartScanBtn.Click -= new RoutedEventHandler(UcHomeFixNowLink_Click);
                    L67G.StartScanBtn.Click += new RoutedEventHandler(UcHomeFixNowLink_Click);
                }
                else
                {
                    L67G.UCHomeHeaderText.Text = string.Format(vqdk.IqdW.LoadString("IDS_SYS_ANALYZE_REQ"));
                    string scanDescription = vqdk.IqdW.LoadString("IDS_SPC_STARTSCAN_DESC");
                    string startScanText = vqdk.IqdW.LoadString("IDS_BTN_StartScanNow");
                    HomeTabHeaderDecorate(scanDescription, startScanText, false);
                    L67G.UCHome_ScanDesc.Foreground = (Brush)new BrushConverter().ConvertFromString("#e1e1e1");
                    L67G.UCHome_ScanDesc.Cursor = Cursors.Arrow;
                    // Disabling the description keeps it from reacting while it holds plain text
                    // rather than a link.
                    L67G.UCHome_ScanDesc.IsEnabled = false;
                    L67G.UCHome_ScanDesc.Inlines.Add(new Run(vqdk.IqdW.LoadString("IDS_STR_HOME_SCAN_DESC")));
                    L67G.UCHome_ScanDesc.FontSize = 13.0;
                    L67G.StartScanBtn.Content = vqdk.IqdW.LoadString("IDS_BTN_StartScanNow");
                    L67G.StartScanBtn.Click -= new RoutedEventHandler(UcHomeFixNowLink_Click);
                    L67G.StartScanBtn.Click -= new RoutedEventHandler(StartScanBtn_Click);
                    L67G.StartScanBtn.Click += new RoutedEventHandler(StartScanBtn_Click);
                }
                L67G.LinkNeedHelp.Inlines.Clear();
                L67G.LinkNeedHelp.Inlines.Add(vqdk.IqdW.LoadString("IDS_STR_HOME_NEED_HELP"));
                // The same remove-then-add pattern keeps each handler attached once no matter how
                // often the control is reloaded.
                L67G.LinkNeedHelp.Click -= new RoutedEventHandler(NeedAnyHelp_Click);
                L67G.LinkNeedHelp.Click += new RoutedEventHandler(NeedAnyHelp_Click);
                L67G.btnBuyNow.Click -= new RoutedEventHandler(d6b8);
                L67G.btnBuyNow.Click += new RoutedEventHandler(d6b8);
                L67G.UcHomeFixNowLink.Click -= new RoutedEventHandler(UcHomeFixNowLink_Click);
                L67G.UcHomeFixNowLink.Click += new RoutedEventHandler(UcHomeFixNowLink_Click);
                SetOCCTag();
                SetOCCTilesCount(false);
                Home_Multilingual();
            }
            catch (Exception ex)
            {
                // Logged with the method name as prefix. Every step after the throwing line is
                // skipped for this call.
                U62d.wV9("loadHomeControl() ", ex.Message);
            }
            HomeOverview.UCHomeOverview result = L67G;
            return result;
        }

        /// <summary>
        /// Returns true as soon as any of f6cE, y6c5, M6cv or k6cO returns 1; otherwise the result
        /// is whether N6cf() returns 1. Any exception gives false.
        /// </summary>
        private bool getScanPerformedOrNot()
        {
            bool scanPerformed;
            try
            {
                // The && chain stops at the first call that returns 1. For example, with f6cE 0,
                // y6c5 0 and M6cv 1, k6cO and N6cf are never called and the result is true.
                if (K6qD.m6qU.f6cE() != 1 && K6qD.m6qU.y6c5() != 1 && K6qD.m6qU.M6cv() != 1 && K6qD.m6qU.k6cO() != 1)
                {
                    scanPerformed = K6qD.m6qU.N6cf() == 1;
                }
                else
                {
                    scanPerformed = true;
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("getScanPerformedOrNot() ", ex.Message);
                scanPerformed = false;
            }
            return scanPerformed;
        }

        /// <summary>
        /// Walks text one position at a time. At the first occurrence of hqtU's digits it emits a
        /// yellow semibold run; at the first occurrence of highlightText it emits a semibold run;
        /// every other character becomes its own run. For hqtU = 12 and text "12 items. Fix All"
        /// with highlight "Fix All", the output is a yellow "12", then single-character runs for "
        /// items. ", then a semibold "Fix All".
        /// </summary>
        public void HomeTabHeaderDecorate(string text, string highlightText, bool hasItems = false)
        {
            try
            {
                // IndexOf returns -1 when the digits or the phrase is absent, and -1 never equals
                // the index, so nothing is highlighted in that case. Only the first occurrence can
                // match.
                int countIndex = text.IndexOf(cqVA.pqVB.hqtU.ToString());
                int highlightIndex = text.IndexOf(highlightText);
                L67G.UCHomeItemsRemLabel.Inlines.Clear();
                int i = 0;
                while (i < text.Length)
                {
                    // The count is checked first, so when both matches start at the same index the
                    // count wins. A phrase that starts inside the count run is skipped past and
                    // printed as plain characters.
                    if (countIndex == i)
                    {
                        string countText = cqVA.pqVB.hqtU.ToString();
                        InlineCollection inlines = L67G.UCHomeItemsRemLabel.Inlines;
                        Run countRun = new Run(countText);
                        countRun.Foreground = (Brush)new BrushConverter().ConvertFrom("#ffc223");
                        countRun.FontWeight = FontWeights.SemiBold;
                        inlines.Add(countRun);
                        // Jumping past the whole count keeps its characters from being emitted a
                        // second time one by one.
                        i = i + countText.Length;
                    }
                    else if (highlightIndex == i)
                    {
                        InlineCollection inlines = L67G.UCHomeItemsRemLabel.Inlines;
                        Run highlightRun = new Run(highlightText);
                        highlightRun.FontWeight = FontWeights.SemiBold;
                        inlines.Add(highlightRun);
                        i = i + highlightText.Length;
                    }
                    else
                    {
                        InlineCollection inlines = L67G.UCHomeItemsRemLabel.Inlines;
                        char character = text[i];
                        inlines.Add(new Run(character.ToString()));
                        i = i + 1;
                    }
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("Mainwindiw | HomeTabHeaderDecorate() ", ex.Message);
            }
        }

        /// <summary>
        /// Clears the license label. When isLicensed is false it writes the status label text
        /// followed by a space and the semibold trial text; when true the label stays empty.
        /// </summary>
        private void e6bu(bool isLicensed)
        {
            try
            {
                L67G.LicenseStatus.Inlines.Clear();
                if (!isLicensed)
                {
                    L67G.LicenseStatus.Inlines.Add(new Run(vqdk.IqdW.LoadString("IDS_STR_LICENSE_STATUS")));
                    InlineCollection licenseInlines = L67G.LicenseStatus.Inlines;
                    Run trialRun = new Run(" " + vqdk.IqdW.LoadString("IDS_ABOUT_US_Status_Trial"));
                    trialRun.FontWeight = FontWeights.SemiBold;
                    licenseInlines.Add(trialRun);
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("Mainwindiw | setLicenseStatusText() ", ex.Message);
            }
        }
    }
}
