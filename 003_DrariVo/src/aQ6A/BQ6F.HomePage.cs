/*
 * Builds or refreshes the home page held in bQ46 and returns it, reading shared totals and flags
 * from hQMj.gQMs and writing two of them back. xQgl is recomputed as a sum of three values. xQgH
 * is a count whose terms depend on registration state and setup type. Those two totals, then
 * license state, detected OS and a few more flags, pick the texts, colours, margins and
 * visibilities of the page's controls. xQZu is a helper that wQZJ calls to fill the license-status
 * line. Because the page object is kept and reused, any property set in only one branch stays on
 * later calls unless another branch overwrites it.
 */
namespace aQ6A
{
    /// <summary>
    /// Interaction logic for BQ6F.xaml
    /// </summary>
    public partial class BQ6F : System.Windows.Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector 
    {
        /// <summary>
        /// Returns the same bQ46 instance on every call once it exists. The catch only logs, so
        /// after an exception the caller still gets the page, possibly only partly updated.
        /// </summary>
        public JQXV.PQnz wQZJ()
        {
            JQXV.PQnz result;
            try
            {
                // The page is created lazily on the first call and kept in the field, so later
                // calls update the existing controls instead of building new ones.
                bool isPageMissing = this.bQ46 == null;
                if (isPageMissing)
                {
                    this.bQ46 = new JQXV.PQnz();
                }
                // xQgl is rebuilt from scratch on every call and written back to shared state.
                // Later branches test whether it is above zero to choose between showing a size
                // and showing an item count.
                hQMj.gQMs.xQgl = hQMj.gQMs.YQgf + hQMj.gQMs.zQgT + hQMj.gQMs.TQgI;
                hQMj.gQMs.xQgH = 0L;
                // Registered means lEwA() is true and PEw8() is false. The test at the
                // account-section branch further down is the exact negation, so the two must be
                // changed together.
                bool isRegistered = hQMj.gQMs.IEwF.lEwA() && !hQMj.gQMs.IEwF.PEw8();
                if (isRegistered)
                {
                    // The registered case and the FullTrial case add the same six terms. For
                    // example, with gQgu=2, pQgU=3, IQg0=0, XQ0E=1, eQck=4 and QQ0d=5, xQgH
                    // becomes 15.
                    hQMj.gQMs.xQgH = hQMj.gQMs.gQgu + hQMj.gQMs.pQgU + hQMj.gQMs.IQg0 + hQMj.gQMs.XQ0E + hQcn.QQc2.eQck + hQMj.gQMs.QQ0d;
                }
                else
                {
                    // oQW8() is only consulted when the registration test fails, so a registered
                    // install always uses the six-term sum whatever its setup type.
                    O8M.a8b.eSetupType setupType = hQMj.gQMs.oQW8();
                    bool isFullTrial = setupType == O8M.a8b.eSetupType.FullTrial;
                    if (isFullTrial)
                    {
                        hQMj.gQMs.xQgH = hQMj.gQMs.gQgu + hQMj.gQMs.pQgU + hQMj.gQMs.IQg0 + hQMj.gQMs.XQ0E + hQcn.QQc2.eQck + hQMj.gQMs.QQ0d;
                    }
                    else
                    {
                        bool isEmailRegister = setupType == O8M.a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER;
                        if (isEmailRegister)
                        {
                            // The email-register setup type leaves out QQ0d. With the sample
                            // numbers above it gives 2+3+0+1+4 = 10.
                            hQMj.gQMs.xQgH = hQMj.gQMs.gQgu + hQMj.gQMs.pQgU + hQMj.gQMs.IQg0 + hQMj.gQMs.XQ0E + hQcn.QQc2.eQck;
                        }
                        else
                        {
                            // Every other setup type also leaves out gQgu. With the sample numbers
                            // it gives 3+0+1+4 = 8.
                            hQMj.gQMs.xQgH = hQMj.gQMs.pQgU + hQMj.gQMs.IQg0 + hQMj.gQMs.XQ0E + hQcn.QQc2.eQck;
                        }
                    }
                }
                // An empty default is passed, and both null and empty are treated as no previous
                // scan. In that case UcHomeLastScan is not written and keeps whatever text it
                // already had.
                string lastScanTime = System.Convert.ToString(FQB5.PQBl.bQB6("ALLClean_LastScanTime", ""));
                this.bQ46.UcHome_status.Content = HQb2.uQbp.LoadString("UCHome_ScanComplateText");
                bool hasLastScan = !string.IsNullOrEmpty(lastScanTime);
                if (hasLastScan)
                {
                    this.bQ46.UcHomeLastScan.Text = string.Format("{0} : {1}", HQb2.uQbp.LoadString("UCHome_LastScan"), lastScanTime);
                }
                // Formatting with an empty argument array still parses braces. A loaded string
                // holding a placeholder such as {0} would throw FormatException, and the rest of
                // the try block would be skipped.
                this.bQ46.UCHomeHeaderText.Text = string.Format(HQb2.uQbp.LoadString("STR_NEARLY_FIX"), new object[0]);
                // A positive size total wins. The size is shown through ELZ, and the item count is
                // shown only when xQgl is zero or less.
                bool hasJunk = hQMj.gQMs.xQgl > 0L;
                if (hasJunk)
                {
                    this.bQ46.UcHomeJunkOnPC.Text = HQb2.uQbp.LoadString("STR_UC_HOME_JUNK_ON_PC");
                    this.bQ46.UcHomeTotalJunkSize.Content = System.Convert.ToString(ghW.nhM.ELZ(hQMj.gQMs.xQgl));
                }
                else
                {
                    // The test is "at most one", so a count of zero also takes the singular text.
                    bool isSingleItem = hQMj.gQMs.xQgH <= 1L;
                    if (isSingleItem)
                    {
                        this.bQ46.UcHomeJunkOnPC.Text = HQb2.uQbp.LoadString("STR_UC_ITEMS_FIXED");
                    }
                    else
                    {
                        this.bQ46.UcHomeJunkOnPC.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(1733858519 + 1626168627) ^ -934877570));
                    }
                    this.bQ46.UcHomeTotalJunkSize.Content = System.Convert.ToString(hQMj.gQMs.xQgH);
                }
                // kQ8a is applied after either branch. The no-item branches below may replace this
                // foreground with another brush.
                this.bQ46.UcHomeTotalJunkSize.Foreground = this.kQ8a;
                this.bQ46.UcHomeJunkOnPC.FontSize = 15d;
                this.bQ46.UcHomeJunkOnPC.Margin = new System.Windows.Thickness(3d, 12d, 0d, 0d);
                this.bQ46.UCHomeItemsRemLabel.Inlines.Clear();
                this.bQ46.UcHomeRecommendedAction.Content = HQb2.uQbp.LoadString(hECL.BECh.EECs(1717021237 ^ 1716844251));
                this.bQ46.UcHomeFixNowLink.Inlines.Clear();
                // This link text holds only while there are items; the else branch below clears it
                // and adds a different string.
                this.bQ46.UcHomeFixNowLink.Inlines.Add(HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-(1864417120)) ^ -1864599680)));
                this.bQ46.UCHomeItemsRemLabel_status.Inlines.Clear();
                // Whatever these branches add to UCHomeItemsRemLabel is cleared and replaced at
                // the shared step after this if/else. UCHomeItemsRemLabel2 and
                // UCHomeItemsRemLabel3 are also collapsed there, so only the other controls keep
                // what these branches set.
                bool hasItems = hQMj.gQMs.xQgH > 0L;
                if (hasItems)
                {
                    // Both arms build the status line the same way: the count as one run in kQ8a,
                    // then a run of separator plus text. They differ only in which strings are
                    // picked for one item versus several.
                    bool isOneItem = hQMj.gQMs.xQgH <= 1L;
                    if (isOneItem)
                    {
                        this.bQ46.UCHomeItemsRemLabel.Inlines.Add(hQMj.gQMs.xQgH + hECL.BECh.EECs(-385934304 ^ -385939490) + HQb2.uQbp.LoadString(hECL.BECh.EECs(421240864 ^ 421068048)));
                        // The status line was already cleared before the if, so this clear only
                        // guards against runs added between the two points.
                        this.bQ46.UCHomeItemsRemLabel_status.Inlines.Clear();
                        this.bQ46.UCHomeItemsRemLabel_status.Inlines.Add(new System.Windows.Documents.Run(hQMj.gQMs.xQgH.ToString())
                        {
                            Foreground = this.kQ8a
                        });
                        this.bQ46.UCHomeItemsRemLabel_status.Inlines.Add(new System.Windows.Documents.Run(hECL.BECh.EECs(~-840260243 ^ 840253804) + HQb2.uQbp.LoadString(hECL.BECh.EECs(2109939871 ^ 2109767087))));
                    }
                    else
                    {
                        this.bQ46.UCHomeItemsRemLabel.Inlines.Add(hQMj.gQMs.xQgH + hECL.BECh.EECs((1315733187 << 2) ^ 967958770) + HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-207905666 + 494406522) ^ 286325412)));
                        this.bQ46.UCHomeItemsRemLabel_status.Inlines.Clear();
                        this.bQ46.UCHomeItemsRemLabel_status.Inlines.Add(new System.Windows.Documents.Run(hQMj.gQMs.xQgH.ToString())
                        {
                            Foreground = this.kQ8a
                        });
                        this.bQ46.UCHomeItemsRemLabel_status.Inlines.Add(new System.Windows.Documents.Run(hECL.BECh.EECs(~-1963404881 ^ 1963406766) + HQb2.uQbp.LoadString(hECL.BECh.EECs((-1441914217 << 5) ^ 1103564732))));
                    }
                    this.bQ46.UCHomeItemsRemLabel2.Visibility = System.Windows.Visibility.Collapsed;
                    this.bQ46.UCHomeItemsRemLabel3.Inlines.Clear();
                    // The size line is made visible only when there is both an item count and a
                    // positive size total; otherwise it stays collapsed from the line above.
                    bool hasJunkSize = hQMj.gQMs.xQgl > 0L;
                    if (hasJunkSize)
                    {
                        this.bQ46.UCHomeItemsRemLabel2.Visibility = System.Windows.Visibility.Visible;
                        this.bQ46.UCHomeItemsRemLabel3.Inlines.Add(new System.Windows.Documents.Run(System.Convert.ToString(ghW.nhM.ELZ(hQMj.gQMs.xQgl)) + hECL.BECh.EECs(unchecked(1297646057 + -259955095) ^ 1037693868) + HQb2.uQbp.LoadString(hECL.BECh.EECs(-1484225169 ^ -1484007189)))
                        {
                            Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom(hECL.BECh.EECs(-638836791 ^ -638631413))
                        });
                    }
                }
                else
                {
                    // With no items the fix-now link gets a different label, replacing the one
                    // added earlier in this call.
                    this.bQ46.UcHomeFixNowLink.Inlines.Clear();
                    this.bQ46.UcHomeFixNowLink.Inlines.Add(HQb2.uQbp.LoadString(hECL.BECh.EECs(-1069958030 ^ -1069882970)));
                    // The alternate layout needs three things: bZZ contains the first value, bZZ
                    // does not contain the second, and cQgk is set. Failing any of them falls
                    // through to the default layout below.
                    bool useAlternateLayout = IOR.FOu.bZZ.Contains(hECL.BECh.EECs(unchecked(1471995345 + -80942551) ^ 1391006980)) && !IOR.FOu.bZZ.Contains(hECL.BECh.EECs(-(-88984879) ^ 89089963)) && hQMj.gQMs.cQgk;
                    if (useAlternateLayout)
                    {
                        this.bQ46.UcHomeTotalJunkSize.Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom(hECL.BECh.EECs(unchecked(-(-390290024)) ^ 390094154));
                        this.bQ46.UCHomeItemsRemLabel_status.Inlines.Clear();
                        this.bQ46.UCHomeItemsRemLabel_status.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-(564397374)) ^ -564615368)))
                        {
                            Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom(hECL.BECh.EECs(1717021237 ^ 1716844535))
                        });
                        // In this layout UcHomeTotalJunkSize shows a loaded text instead of a
                        // number, and UcHomeLastScan is overwritten with a formatted pair of
                        // loaded strings. That replaces the last-scan time set earlier.
                        this.bQ46.UcHomeTotalJunkSize.Content = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(1471995345 + -80942551) ^ 1390958306));
                        this.bQ46.UcHomeJunkOnPC.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(1509023872 - 394720724) ^ 1114223854));
                        this.bQ46.UcHomeJunkOnPC.Margin = new System.Windows.Thickness(3d, 12d, 0d, 0d);
                        this.bQ46.UcHomeJunkOnPC.FontSize = 17d;
                        this.bQ46.UCHomeItemsRemLabel.Inlines.Clear();
                        this.bQ46.UCHomeItemsRemLabel.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString(hECL.BECh.EECs(~-840260243 ^ 840304488)))
                        {
                            Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom(hECL.BECh.EECs(-932041209 ^ -932088891))
                        });
                        this.bQ46.UCHomeItemsRemLabel2.Visibility = System.Windows.Visibility.Collapsed;
                        this.bQ46.UCHomeItemsRemLabel3.Inlines.Clear();
                        this.bQ46.UcHomeLastScan.Text = string.Format(hECL.BECh.EECs(unchecked(1297646057 + -259955095) ^ 1037761770), HQb2.uQbp.LoadString(hECL.BECh.EECs((1426010200 << 2) ^ 1409260840)), HQb2.uQbp.LoadString(hECL.BECh.EECs(-638836791 ^ -638691515)));
                    }
                    else
                    {
                        // The default layout empties the size label. It uses a negative top margin
                        // and a larger font so UcHomeJunkOnPC takes the space the size would have
                        // used.
                        this.bQ46.UcHomeTotalJunkSize.Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom(hECL.BECh.EECs(unchecked(1527180256 - 1480616643) ^ 46499391));
                        this.bQ46.UcHomeTotalJunkSize.Content = "";
                        this.bQ46.UcHomeJunkOnPC.Margin = new System.Windows.Thickness(0d, -12d, 0d, 0d);
                        this.bQ46.UcHomeJunkOnPC.FontSize = 20d;
                        this.bQ46.UcHomeJunkOnPC.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs((-303919300 >> 1) ^ -151905824)) + hECL.BECh.EECs(unchecked(-(564397374)) ^ -564403908) + HQb2.uQbp.LoadString(hECL.BECh.EECs(-918912688 ^ -918954016));
                        this.bQ46.UCHomeItemsRemLabel2.Visibility = System.Windows.Visibility.Collapsed;
                        this.bQ46.UCHomeItemsRemLabel3.Inlines.Clear();
                        // pQQo() above zero picks the first message and colour; zero or less picks
                        // the second.
                        bool hasPending = this.vQ4R.pQQo() > 0;
                        if (hasPending)
                        {
                            this.bQ46.UCHomeItemsRemLabel.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(918127470 - 899143994) ^ 19068118)))
                            {
                                Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom(hECL.BECh.EECs(421240864 ^ 421068258))
                            });
                        }
                        else
                        {
                            this.bQ46.UCHomeItemsRemLabel.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString(hECL.BECh.EECs((-1010377067 << 4) ^ 1013888630)))
                            {
                                Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom(hECL.BECh.EECs((-1754425009 >> 4) ^ -109738922))
                            });
                        }
                        this.bQ46.UCHomeItemsRemLabel_status.Inlines.Clear();
                        // yQf7() is checked for null here as well as further down. If it returns
                        // null, the second status run is chosen.
                        bool hasProtectionStatus = cQUb.MQUf.yQf7() != null && cQUb.MQUf.yQf7().KQUz().ToLower() != hECL.BECh.EECs((-1010377067 << 4) ^ 1013734308);
                        if (hasProtectionStatus)
                        {
                            this.bQ46.UCHomeItemsRemLabel_status.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(1297646057 + -259955095) ^ 1037762578)))
                            {
                                Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom(hECL.BECh.EECs(-1618007840 ^ -1149081445 ^ 604904889))
                            });
                        }
                        else
                        {
                            this.bQ46.UCHomeItemsRemLabel_status.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString(hECL.BECh.EECs((-764505011 << 4) ^ 652876790)))
                            {
                                Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom(hECL.BECh.EECs((807844602 << 2) ^ -1063668182))
                            });
                        }
                        // This second block only adjusts UcHomeJunkOnPC's layout from the status
                        // name. It runs after the status run has been added, and each test calls
                        // yQf7() again rather than reusing one result.
                        bool hasProtectionInfo = cQUb.MQUf.yQf7() != null;
                        if (hasProtectionInfo)
                        {
                            bool isOtherStatus = cQUb.MQUf.yQf7().KQUz().ToLower() != hECL.BECh.EECs((-895421876 >> 5) ^ -28002970);
                            if (isOtherStatus)
                            {
                                string statusName = cQUb.MQUf.yQf7().KQUz().ToLower();
                                if (statusName != null)
                                {
                                    // Seven status names share one layout: top margin -15, font
                                    // 20, width 200. One further name only drops the font to 15.
                                    // Any other name keeps margin -12 and font 20 from the default
                                    // layout. The Width set here is never reset, so it carries
                                    // over to later calls on the same page.
                                    if (statusName == hECL.BECh.EECs(-132609970 ^ -132410452)
                                        || statusName == hECL.BECh.EECs(-1422680504 ^ -1422841636)
                                        || statusName == hECL.BECh.EECs((807844602 << 2) ^ -1063651350)
                                        || statusName == hECL.BECh.EECs(880383394 ^ 880458514)
                                        || statusName == hECL.BECh.EECs((1426010200 << 2) ^ 1409276594)
                                        || statusName == hECL.BECh.EECs(-1677025593 ^ -1677098291)
                                        || statusName == hECL.BECh.EECs(~-939776427 ^ 939573856))
                                    {
                                        this.bQ46.UcHomeJunkOnPC.Margin = new System.Windows.Thickness(0d, -15d, 0d, 0d);
                                        this.bQ46.UcHomeJunkOnPC.FontSize = 20d;
                                        this.bQ46.UcHomeJunkOnPC.Width = 200d;
                                    }
                                    else if (statusName == hECL.BECh.EECs(-730138224 ^ -730209670))
                                    {
                                        this.bQ46.UcHomeJunkOnPC.FontSize = 15d;
                                    }
                                }
                            }
                        }
                    }
                }
                // This shared step runs for every branch. It replaces the contents of
                // UCHomeItemsRemLabel and hides UCHomeItemsRemLabel2 and UCHomeItemsRemLabel3,
                // whatever the branches above set.
                this.bQ46.UCHomeItemsRemLabel.Inlines.Clear();
                this.bQ46.UCHomeItemsRemLabel.Inlines.Add(HQb2.uQbp.LoadString(hECL.BECh.EECs(~-1002102642 ^ 1002012917)));
                this.bQ46.UCHomeItemsRemLabel2.Visibility = System.Windows.Visibility.Collapsed;
                this.bQ46.UCHomeItemsRemLabel3.Visibility = System.Windows.Visibility.Collapsed;
                this.bQ46.StartScanBtn.Content = HQb2.uQbp.LoadString(hECL.BECh.EECs(421240864 ^ 421068692));
                this.bQ46.UCHome_ScanDesc.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(1717021237 ^ 1716843989));
                // This is the negation of the registration test at the top, so an expired license
                // (PEw8 true) counts as not registered here even when lEwA() is true.
                bool isNotRegistered = !hQMj.gQMs.IEwF.lEwA() || hQMj.gQMs.IEwF.PEw8();
                if (isNotRegistered)
                {
                    this.bQ46.UpgradeNow.Content = HQb2.uQbp.LoadString(hECL.BECh.EECs((-253297773 << 2) ^ -1013412260));
                    this.bQ46.HomeFeature1.Content = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(2086800401 + -285767151) ^ 1801123428));
                    this.bQ46.HomeFeature2.Content = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-(1064581710)) ^ -1064786490));
                    this.bQ46.HomeFeature3.Content = HQb2.uQbp.LoadString(hECL.BECh.EECs(196081577 ^ 195860235));
                    // Passing false makes xQZu add the license-status runs; the registered branch
                    // passes true, which leaves that line empty.
                    this.xQZu(false);
                    this.bQ46.btnBuyNow.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    this.bQ46.UpgradeNow.Content = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-1414265218 - 1938221606) ^ 942570632));
                    this.bQ46.HomeFeature1.Content = HQb2.uQbp.LoadString(hECL.BECh.EECs((419175247 >> 2) ^ 104621717));
                    this.bQ46.HomeFeature2.Content = HQb2.uQbp.LoadString(hECL.BECh.EECs(639307425 ^ 639135673));
                    this.bQ46.HomeFeature3.Content = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1872507336 ^ -1872712116));
                    this.bQ46.btnBuyNow.Visibility = System.Windows.Visibility.Collapsed;
                    this.xQZu(true);
                    // These margins are only set on the registered path and never reset on the
                    // other. Once applied, they stay on the reused page even if the state later
                    // changes.
                    this.bQ46.imgWindowsIcon.Margin = new System.Windows.Thickness(0d, 30d, 11d, 0d);
                    this.bQ46.lblosName.Margin = new System.Windows.Thickness(0d, 15d, 11d, 0d);
                    this.bQ46.tbNeedAnyHelp.Margin = new System.Windows.Thickness(0d, -10d, 11d, 0d);
                }
                // Unknown gets its own icon and name. Windows 7, 8 and 10 each get theirs. Any
                // other value leaves the icon and OS name as they were.
                qmW.GmM.eOS osVersion = u1n.l12.P1D();
                if (osVersion != qmW.GmM.eOS.Unknown)
                {
                    if (osVersion == qmW.GmM.eOS.Windows7)
                    {
                        this.bQ46.imgWindowsIcon.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(hECL.BECh.EECs(unchecked(-1278293086 + -708055610) ^ -1986406172), System.UriKind.Relative));
                        // The display name is the enum member's name with one substring replaced
                        // by another; the other OS branches follow the same pattern.
                        this.bQ46.lblosName.Content = qmW.GmM.eOSFullName.Windows_7.ToString().Replace(hECL.BECh.EECs(-542684431 ^ -138117785 ^ 677582000), hECL.BECh.EECs(unchecked(-(564397374)) ^ -564403908));
                    }
                    else if (osVersion == qmW.GmM.eOS.Windows8)
                    {
                        this.bQ46.imgWindowsIcon.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(hECL.BECh.EECs(unchecked(1922003088 + -769976085) ^ 1151985725), System.UriKind.Relative));
                        this.bQ46.lblosName.Content = qmW.GmM.eOSFullName.Windows_8.ToString().Replace(hECL.BECh.EECs(-568599570 ^ -568592184), hECL.BECh.EECs(2109939871 ^ 2109946721));
                    }
                    else if (osVersion == qmW.GmM.eOS.Windows10)
                    {
                        this.bQ46.imgWindowsIcon.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(hECL.BECh.EECs(-1677025593 ^ -1677066475), System.UriKind.Relative));
                        this.bQ46.lblosName.Content = qmW.GmM.eOSFullName.Windows_10.ToString().Replace(hECL.BECh.EECs(-955516151 ^ 47848162 ^ -976108851), hECL.BECh.EECs(unchecked(-1715264717 + -263343556) ^ -1978610031));
                    }
                }
                else
                {
                    this.bQ46.imgWindowsIcon.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(hECL.BECh.EECs((-895421876 >> 5) ^ -27892344), System.UriKind.Relative));
                    this.bQ46.lblosName.Content = qmW.GmM.eOSFullName.Unknown.ToString().Replace(hECL.BECh.EECs(-132609970 ^ -132600984), hECL.BECh.EECs(unchecked(-1414265218 - 1938221606) ^ 942475174));
                }
                // PEw8() alone chooses the button texts. It updates the page's btnBuyNowText and
                // also this window's own btnBuyNowText and btnBuyNowText1.
                bool isLicenseExpired = hQMj.gQMs.IEwF.PEw8();
                if (isLicenseExpired)
                {
                    this.bQ46.btnBuyNowText.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-799053754 ^ -799166964));
                    this.btnBuyNowText.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(1216175568 ^ 1216322458));
                    this.btnBuyNowText1.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(1192335614 ^ 1192451764));
                    // The 55-unit left margins are only set here and not reset in the else branch,
                    // so they persist on later calls after the state changes.
                    this.bQ46.btnBuyNowText.Margin = new System.Windows.Thickness(55d, 0d, 0d, 0d);
                    btnBuyNowText.Margin = new System.Windows.Thickness(55d, 0d, 0d, 0d);
                    btnBuyNowText1.Margin = new System.Windows.Thickness(55d, 0d, 0d, 0d);
                }
                else
                {
                    this.bQ46.btnBuyNowText.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(1297646057 + -259955095) ^ 1037774370));
                    this.btnBuyNowText.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(310109674 + 723481454) ^ 1033477928));
                    this.btnBuyNowText1.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-(-2113799743)) ^ 2113716303));
                }
                this.bQ46.LinkNeedHelp.Inlines.Clear();
                this.bQ46.LinkNeedHelp.Inlines.Add(HQb2.uQbp.LoadString(hECL.BECh.EECs((-253297773 << 2) ^ -1013412824)));
                // Detaching before attaching keeps exactly one subscription per handler, however
                // many times wQZJ runs. Removing a handler that is not attached does nothing.
                this.bQ46.LinkNeedHelp.Click -= this.EQZx;
                this.bQ46.LinkNeedHelp.Click += this.EQZx;
                this.bQ46.StartScanBtn.Click -= this.xQ6W;
                this.bQ46.StartScanBtn.Click += this.xQ6W;
                this.bQ46.btnBuyNow.Click -= this.eQZ3;
                this.bQ46.btnBuyNow.Click += this.eQZ3;
                this.bQ46.UcHomeFixNowLink.Click -= this.YQhV;
                this.bQ46.UcHomeFixNowLink.Click += this.YQhV;
                // These three calls run only if every step above succeeded, since any exception
                // jumps straight to the catch.
                this.NQZT();
                this.FQGU(false);
                this.TQZR();
            }
            catch (System.Exception ex)
            {
                // Only the exception's message is logged and nothing is rethrown, so callers
                // cannot tell that the refresh failed.
                this.NQ4T.HcS(hECL.BECh.EECs(unchecked(-76904745 - -358314260) ^ 281449855), ex.Message);
            }
            // The field is returned whether or not the try block completed.
            result = this.bQ46;
            return result;
        }

        /// <summary>
        /// Clears LicenseStatus and refills it only when isLicensed is false. The refill is two
        /// runs: a loaded text, then a separator plus a second loaded text in SemiBold. When
        /// isLicensed is true the line is left empty. It uses bQ46 directly, so it relies on wQZJ
        /// having created the page first.
        /// </summary>
        private void xQZu(bool isLicensed)
        {
            this.bQ46.LicenseStatus.Inlines.Clear();
            bool showStatus = !isLicensed;
            if (showStatus)
            {
                this.bQ46.LicenseStatus.Inlines.Add(new System.Windows.Documents.Run(HQb2.uQbp.LoadString(hECL.BECh.EECs(-1572253437 ^ -1572195393))));
                this.bQ46.LicenseStatus.Inlines.Add(new System.Windows.Documents.Run(hECL.BECh.EECs(-492996452 ^ -493001886) + HQb2.uQbp.LoadString(hECL.BECh.EECs(639307425 ^ 639134797))) { FontWeight = System.Windows.FontWeights.SemiBold });
            }
        }
    }
}
