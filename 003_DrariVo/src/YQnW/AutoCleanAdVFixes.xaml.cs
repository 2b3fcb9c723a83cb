/*
 * Fills in a results panel after a cleaning pass, using the FixType category and the counters kept
 * on hQMj.gQMs. The constructor stores the category in a static field and then calls ShowResults,
 * which reads that field back. ShowResults adds the counters into totals, picks localized strings
 * for the captions from those totals, and picks icons and texts per setup type and the licence
 * check on hQMj.gQMs.IEwF. It finishes by calling ApplyLanguageLayout, which adjusts font sizes,
 * widths and margins for the current UI language. Both methods catch their own exceptions, so a
 * failure leaves the panel part-filled and does not throw.
 */
namespace YQnW
{
    using System;
    using System.Windows.Controls;

    public partial class AutoCleanAdVFixes : UserControl
    {
        /// <summary>
        /// Created per instance in the constructor, before ShowResults runs, so the catch block in
        /// ShowResults always has a logger to report to.
        /// </summary>
        public lcM.Ucb Logger;

        /// <summary>
        /// Static, so every instance shares one value, and the most recent constructor call
        /// overwrites it. ShowResults reads this field, not a parameter, so a later ShowResults
        /// call on an older instance uses the newest category.
        /// </summary>
        public static string FixType;

        /// <summary>
        /// tbData is the text shown in tbJunkCaption, possibly rewritten by ShowResults. fixType
        /// selects which counters the totals include. The order of steps matters: the static field
        /// is set before ShowResults reads it, and the identity row is sized only after the texts
        /// are filled.
        /// </summary>
        public AutoCleanAdVFixes(string tbData, string fixType)
        {
            // The static constructor makes the same call, and here it runs before any member of
            // this instance is touched.
            IEJ6.jEJB.PE0K();
            // Assigned before InitializeComponent and ShowResults, so a failure inside ShowResults
            // can still be logged through this field.
            this.Logger = new lcM.Ucb();
            this.InitializeComponent();
            // Has to precede ShowResults, which branches on AutoCleanAdVFixes.FixType. If these
            // two lines were swapped, the totals would use the previous instance's category, or
            // the empty string the static constructor sets.
            FixType = fixType;
            this.ShowResults(tbData);
            // The identity row is hidden only for NL_ONE_TIME_EMAIL_REGISTER. ShowResults also
            // skips the IP icon and IP caption for that setup type, so nothing visible goes unset.
            bool flag = hQMj.gQMs.oQW8() == O8M.a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER;
            if (flag)
            {
                // MinHeight is set to zero along with the collapse, so the row takes no space. The
                // other branch restores a 95-unit minimum and makes the grid visible again, which
                // lets a later call undo the hidden state.
                this.identityRD.MinHeight = 0.0;
                this.grdIdentity.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                this.identityRD.MinHeight = 95.0;
                this.grdIdentity.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Rewrites every caption, title and icon in the panel, so calling it again is safe. The
        /// Inlines.Clear calls on UcRescanNow keep text from piling up. Any exception is logged and
        /// the rest of the method is skipped, which leaves the fields set before the failure in
        /// place.
        /// </summary>
        public void ShowResults(string tbData)
        {
            try
            {
                // Both titles are set up front. For setup types other than FullTrial and
                // NL_ONE_TIME_EMAIL_REGISTER, tbIPTitle is overwritten again further down when the
                // licence check passes.
                this.tbCleaningTitle.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-207905666 + 494406522) ^ 286270168));
                this.tbIPTitle.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(1717021237 ^ 1716874977));
                // num adds three hQMj.gQMs counters to hQcn.QQc2.eQck. It is only used when tbData
                // matches the special key. Example: counters 2, 0, 1 and 0 give num = 3.
                long num = hQMj.gQMs.pQgU + hQMj.gQMs.IQg0 + hQMj.gQMs.XQ0E + hQcn.QQc2.eQck;
                // num2 is the default sum of six counters and drives tbCleanCaption. num2 and num3
                // keep these defaults when FixType matches none of the keys below.
                long num2 = hQMj.gQMs.bQgZ + hQMj.gQMs.IQgF + hQMj.gQMs.GQgG + hQMj.gQMs.VQg4 + hQMj.gQMs.LQgO + hQMj.gQMs.zQgL;
                // num3 adds up only three of num2's six counters (bQgZ, IQgF, VQg4). It decides
                // which icon and text the junk caption and junk title use.
                long num3 = hQMj.gQMs.bQgZ + hQMj.gQMs.IQgF + hQMj.gQMs.VQg4;
                string a = AutoCleanAdVFixes.FixType;
                // This first key gives the same sums as the defaults above. Matching it shows the
                // same totals as an unmatched FixType.
                if (a == hECL.BECh.EECs(-746689843 ^ -746799601))
                {
                    num3 = hQMj.gQMs.bQgZ + hQMj.gQMs.IQgF + hQMj.gQMs.VQg4;
                    num2 = hQMj.gQMs.bQgZ + hQMj.gQMs.IQgF + hQMj.gQMs.GQgG + hQMj.gQMs.VQg4 + hQMj.gQMs.LQgO + hQMj.gQMs.zQgL;
                }
                else if (a == hECL.BECh.EECs(-730138224 ^ -730321594))
                {
                    // For this key both totals come from the single counter VQg4. For example,
                    // VQg4 = 3 sets num2 = num3 = 3, and the caption uses the plural format with
                    // 3.
                    num3 = hQMj.gQMs.VQg4;
                    num2 = hQMj.gQMs.VQg4;
                }
                else if (a == hECL.BECh.EECs(-1916858157 ^ 1550256586 ^ -774189625))
                {
                    num3 = hQMj.gQMs.IQgF;
                    num2 = hQMj.gQMs.IQgF;
                }
                else if (a == hECL.BECh.EECs(-1900102786 ^ -1153706344 ^ 897916630))
                {
                    num3 = hQMj.gQMs.bQgZ;
                    num2 = hQMj.gQMs.bQgZ;
                }
                else if (a == hECL.BECh.EECs(1152919668 ^ 1152936190))
                {
                    // num3 is forced to zero here while num2 takes GQgG, so the junk title later
                    // falls into the num3 == 0 path and formats GQgG directly.
                    num3 = 0L;
                    num2 = hQMj.gQMs.GQgG;
                }
                // Three-way choice of format string for tbCleanCaption. num2 = 5 takes this first
                // format. num2 = 0 takes the second. num2 = 1 takes the third.
                bool flag = num2 > 1L;
                if (flag)
                {
                    this.tbCleanCaption.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(-1677025593 ^ -1677124715)), new object[]
                    {
                    num2
                    });
                }
                else
                {
                    bool flag2 = num2 == 0L;
                    if (flag2)
                    {
                        this.tbCleanCaption.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(-1378006452 << 2 ^ -1216959298)), new object[]
                        {
                        num2
                        });
                    }
                    else
                    {
                        // Reached when num2 is neither above 1 nor 0. With sums of counters that
                        // means exactly 1, but a negative sum would land here too.
                        this.tbCleanCaption.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-207905666 + 494406522) ^ 286270010)), new object[]
                        {
                        num2
                        });
                    }
                }
                bool flag3 = !string.IsNullOrEmpty(tbData);
                if (flag3)
                {
                    // ToLower uses the current culture before comparing against one key. Only an
                    // exact match takes the recount path. Any other text is kept and gets a suffix
                    // appended.
                    bool flag5 = tbData.ToLower() == hECL.BECh.EECs(-1572253437 ^ -1572271399);
                    if (flag5)
                    {
                        // First choice for the matched key: if num has any items, the count comes
                        // from num. For example, num = 1 uses the singular format, and num = 4
                        // uses the plural format with 4.
                        bool flag6 = num > 0L;
                        if (flag6)
                        {
                            this.Junkimgicon.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(hECL.BECh.EECs(unchecked(667014037 + 515275649) ^ 1182517994), System.UriKind.Relative));
                            bool flag7 = num <= 1L;
                            if (flag7)
                            {
                                tbData = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(391004589 + -812945615) ^ -421906798)), new object[]
                                {
                                num
                                });
                            }
                            else
                            {
                                tbData = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(390290024 ^ 390126846)), new object[]
                                {
                                num
                                });
                            }
                        }
                        else
                        {
                            // Fallback when num is zero or below: GQgG is checked next, and the
                            // text is built by concatenation, not by string.Format. Junkimgicon
                            // keeps whatever source it already had on this path.
                            bool flag8 = hQMj.gQMs.GQgG > 0L;
                            if (flag8)
                            {
                                bool flag9 = hQMj.gQMs.GQgG <= 1L;
                                if (flag9)
                                {
                                    tbData = hQMj.gQMs.GQgG + hECL.BECh.EECs(unchecked(918127470 - 899143994) ^ 18985418) + HQb2.uQbp.LoadString(hECL.BECh.EECs(881368910 << 2 ^ -769524768));
                                }
                                else
                                {
                                    tbData = num2 + hECL.BECh.EECs(2144439853 ^ 2144441811) + HQb2.uQbp.LoadString(hECL.BECh.EECs(-1852618802 << 4 ^ 423099380));
                                }
                            }
                            else
                            {
                                // Last fallback: num3 decides. A positive num3 sets one icon and a
                                // count-plus-text string. Zero or negative sets a different icon
                                // and a count-free localized message.
                                bool flag10 = num3 > 0L;
                                if (flag10)
                                {
                                    this.Junkimgicon.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(hECL.BECh.EECs(881368910 << 2 ^ -769525136), System.UriKind.Relative));
                                    bool flag11 = num3 <= 1L;
                                    if (flag11)
                                    {
                                        // Singular case: num3 is exactly 1 here, since it passed
                                        // num3 > 0 and num3 <= 1.
                                        tbData = num3 + hECL.BECh.EECs(unchecked(1471995345 + -80942551) ^ 1391057924) + HQb2.uQbp.LoadString(hECL.BECh.EECs(-918912688 ^ -919009400));
                                    }
                                    else
                                    {
                                        tbData = num2 + hECL.BECh.EECs(-1484225169 ^ -1484218735) + HQb2.uQbp.LoadString(hECL.BECh.EECs(~1706490082 ^ -1706393591));
                                    }
                                }
                                else
                                {
                                    this.Junkimgicon.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(hECL.BECh.EECs(-1542796188 ^ -1542894804), System.UriKind.Relative));
                                    tbData = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(1297646057 + -259955095) ^ 1037762578));
                                }
                            }
                        }
                    }
                    else
                    {
                        // tbData did not match the key, so its own text stays and a separator plus
                        // a localized suffix is appended. num3 picks both the icon and the suffix.
                        // For example, tbData "x" with num3 = 2 becomes "x" + separator + the
                        // first suffix.
                        bool flag12 = num3 > 0L;
                        if (flag12)
                        {
                            this.Junkimgicon.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(hECL.BECh.EECs(1029432289 ^ 1029203113), System.UriKind.Relative));
                            tbData += hECL.BECh.EECs(-542684431 ^ -138117785 ^ 677588072);
                            tbData += HQb2.uQbp.LoadString(hECL.BECh.EECs(-984449870 ^ -984483040));
                        }
                        else
                        {
                            this.Junkimgicon.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(hECL.BECh.EECs(~-939776427 ^ 939547734), System.UriKind.Relative));
                            tbData += hECL.BECh.EECs(2076698684 ^ 2076701634);
                            tbData += HQb2.uQbp.LoadString(hECL.BECh.EECs(608453493 ^ -296661541 ^ -904492684));
                        }
                    }
                }
                // When tbData was null or empty this assigns it unchanged, so the caption is
                // cleared and shows nothing.
                this.tbJunkCaption.Text = tbData;
                // num4 is just a copy of num3. The junk title splits on whether any of num3's
                // counters are non-zero.
                long num4 = num3;
                bool flag13 = num4 == 0L;
                if (flag13)
                {
                    // With num3 at zero the title falls back to GQgG. A value of 1 uses the
                    // singular format, values above 1 the plural one, and zero or negative a fixed
                    // localized text with no number.
                    bool flag14 = hQMj.gQMs.GQgG > 0L;
                    if (flag14)
                    {
                        bool flag15 = hQMj.gQMs.GQgG <= 1L;
                        if (flag15)
                        {
                            this.tbJunkTitle.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(358271008 >> 3 ^ 44584040)), new object[]
                            {
                            hQMj.gQMs.GQgG
                            });
                        }
                        else
                        {
                            this.tbJunkTitle.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(-437295454 ^ -437488870)), new object[]
                            {
                            hQMj.gQMs.GQgG
                            });
                        }
                    }
                    else
                    {
                        this.tbJunkTitle.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(722169064 ^ 722003144));
                    }
                }
                else
                {
                    // num3 is non-zero here, but the number printed is num2, chosen singular at
                    // num2 <= 1 and plural above. For example, num2 = 6 gives "6", a separator,
                    // then the plural text.
                    bool flag16 = num2 <= 1L;
                    if (flag16)
                    {
                        this.tbJunkTitle.Text = num2 + hECL.BECh.EECs(~1706490082 ^ -1706484509) + HQb2.uQbp.LoadString(hECL.BECh.EECs(-905931215 << 5 ^ 1074875970));
                    }
                    else
                    {
                        this.tbJunkTitle.Text = num2 + hECL.BECh.EECs(1240669900 ^ 1240663346) + HQb2.uQbp.LoadString(hECL.BECh.EECs(-492996452 ^ -492900164));
                    }
                }
                // num5 is assigned only in the FullTrial branch and in the branch where the
                // licence check fails, and it is read right after each assignment.
                long num5;
                O8M.a8b.eSetupType setupType = hQMj.gQMs.oQW8();
                bool flag17;
                // The licence flag is PEw8() only when lEwA() returns true. Otherwise it defaults
                // to true. ApplyLanguageLayout repeats the same rule in three of its language
                // branches.
                if (hQMj.gQMs.IEwF.lEwA())
                {
                    flag17 = hQMj.gQMs.IEwF.PEw8();
                }
                else
                {
                    flag17 = true;
                }
                bool flag18 = flag17;
                if (flag18)
                {
                    // FullTrial fills the tbMPTitle/tbMPCaption/mpimgicon group and the
                    // tbIPCaption/IPimgIcon group from counters, and hides both pro icons.
                    bool flag19 = setupType == O8M.a8b.eSetupType.FullTrial;
                    if (flag19)
                    {
                        this.tbCleaningCaption.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1240878308 ^ -1240843344));
                        this.tbMPTitle.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(~1706490082 ^ -1706389533));
                        // The MP group tests LQgO first. Only when LQgO is zero or below do gQgu
                        // and the scan state in aQ6A.BQ6F.RQ8P decide the caption.
                        bool flag20 = hQMj.gQMs.LQgO <= 0L;
                        if (flag20)
                        {
                            this.mpimgicon.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(hECL.BECh.EECs(-1269234395 ^ -1269137191), System.UriKind.Relative));
                            this.mpProIcon.Visibility = System.Windows.Visibility.Collapsed;
                            bool flag21 = hQMj.gQMs.gQgu > 0L;
                            if (flag21)
                            {
                                // gQgu is known to be positive here, so the else branch means 2 or
                                // more and takes the plural format.
                                bool flag22 = hQMj.gQMs.gQgu == 1L;
                                if (flag22)
                                {
                                    this.tbMPCaption.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(-1858141968 ^ -1858304324)), new object[]
                                    {
                                    hQMj.gQMs.gQgu
                                    });
                                }
                                else
                                {
                                    this.tbMPCaption.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(1902352182 ^ -833897428 ^ -1087656564)), new object[]
                                    {
                                    hQMj.gQMs.gQgu
                                    });
                                }
                            }
                            else
                            {
                                switch (aQ6A.BQ6F.RQ8P)
                                {
                                    case O8M.a8b.eASPScan.ScanCompleted:
                                        this.mpimgicon.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(hECL.BECh.EECs(~483723239 ^ -483819696), System.UriKind.Relative));
                                        this.tbMPCaption.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(~-939776427 ^ 939602410));
                                        break;
                                    case O8M.a8b.eASPScan.ScanAborted:
                                        this.tbMPCaption.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(2110526742 ^ 2110757946));
                                        break;
                                    default:
                                        this.tbMPCaption.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-1715264717 + -263343556) ^ -1978430235));
                                        break;
                                }
                            }
                        }
                        else
                        {
                            // LQgO is positive here: the icon changes, the pro icon stays hidden,
                            // and LQgO is printed singular at exactly 1, plural above.
                            this.mpimgicon.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(hECL.BECh.EECs(66614342 ^ 66843406), System.UriKind.Relative));
                            this.mpProIcon.Visibility = System.Windows.Visibility.Collapsed;
                            bool flag23 = hQMj.gQMs.LQgO <= 1L;
                            if (flag23)
                            {
                                this.tbMPCaption.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(1527180256 - 1480616643) ^ 46467141)), new object[]
                                {
                                hQMj.gQMs.LQgO
                                });
                            }
                            else
                            {
                                this.tbMPCaption.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(608453493 ^ -296661541 ^ -904493304)), new object[]
                                {
                                hQMj.gQMs.LQgO
                                });
                            }
                        }
                        // The IP group follows the same pattern as the MP group. zQgL is tried
                        // first, then QQ0d, then the scan state in KQ8N.
                        num5 = hQMj.gQMs.zQgL;
                        bool flag24 = num5 <= 0L;
                        if (flag24)
                        {
                            this.IPimgIcon.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(hECL.BECh.EECs(1801132821 ^ 1800969961), System.UriKind.Relative));
                            this.IPproIcon.Visibility = System.Windows.Visibility.Collapsed;
                            // QQ0d is compared with int literals, not long ones like the other
                            // counters. Its singular and plural formats still follow the == 1
                            // rule.
                            bool flag25 = hQMj.gQMs.QQ0d > 0;
                            if (flag25)
                            {
                                bool flag26 = hQMj.gQMs.QQ0d == 1;
                                if (flag26)
                                {
                                    this.tbIPCaption.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(310109674 + 723481454) ^ 1033428756)), new object[]
                                    {
                                    hQMj.gQMs.QQ0d
                                    });
                                }
                                else
                                {
                                    this.tbIPCaption.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-2078429004 - -2081917568) ^ 3587490)), new object[]
                                    {
                                    hQMj.gQMs.QQ0d
                                    });
                                }
                            }
                            else
                            {
                                // ScanStarted and ScanCompleted share one icon and caption. Every
                                // other state gets the second pair.
                                switch (aQ6A.BQ6F.KQ8N)
                                {
                                    case aQ6A.BQ6F.eAIPScan.ScanStarted:
                                    case aQ6A.BQ6F.eAIPScan.ScanCompleted:
                                        this.IPimgIcon.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(hECL.BECh.EECs(-1690912978 ^ -1691013018), System.UriKind.Relative));
                                        this.tbIPCaption.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-132609970 ^ -132489202));
                                        break;
                                    default:
                                        this.IPimgIcon.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(hECL.BECh.EECs(-1503739752 ^ -1503836828), System.UriKind.Relative));
                                        this.tbIPCaption.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(66614342 ^ 66792908));
                                        break;
                                }
                            }
                        }
                        else
                        {
                            this.IPimgIcon.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(hECL.BECh.EECs(1989783208 ^ 1989814752), System.UriKind.Relative));
                            this.IPproIcon.Visibility = System.Windows.Visibility.Collapsed;
                            bool flag27 = hQMj.gQMs.zQgL <= 1L;
                            if (flag27)
                            {
                                this.tbIPCaption.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(552781227 + -1455853655) ^ -902841160)), new object[]
                                {
                                hQMj.gQMs.zQgL
                                });
                            }
                            else
                            {
                                this.tbIPCaption.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(-1754425009 >> 4 ^ -109751364)), new object[]
                                {
                                hQMj.gQMs.zQgL
                                });
                            }
                        }
                        // Clearing the inlines removes any rescan text that an earlier ShowResults
                        // call on the else branch may have added.
                        this.UcRescanNow.Inlines.Clear();
                        this.btnUnlockProText.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-266048011 ^ -265901179));
                    }
                    else
                    {
                        // The one-time email register setup fills only the MP group and the
                        // button. The IP icon and captions are left untouched, since the
                        // constructor collapses grdIdentity for this setup type.
                        bool flag28 = setupType == O8M.a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER;
                        if (flag28)
                        {
                            // This branch sets no num5 and no IP caption, so the MP logic below is
                            // the only counter-driven part for this setup type.
                            this.tbCleaningCaption.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(919184007 ^ -140047460 ^ -1049812553));
                            this.tbMPTitle.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1864417120 ^ -1864578978));
                            bool flag29 = hQMj.gQMs.LQgO <= 0L;
                            if (flag29)
                            {
                                this.mpimgicon.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(hECL.BECh.EECs(-2101895058 ^ -2102123118), System.UriKind.Relative));
                                this.mpProIcon.Visibility = System.Windows.Visibility.Collapsed;
                                bool flag30 = hQMj.gQMs.gQgu > 0L;
                                if (flag30)
                                {
                                    bool flag31 = hQMj.gQMs.gQgu == 1L;
                                    if (flag31)
                                    {
                                        this.tbMPCaption.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(2086800401 + -285767151) ^ 1801064558)), new object[]
                                        {
                                        hQMj.gQMs.gQgu
                                        });
                                    }
                                    else
                                    {
                                        this.tbMPCaption.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(-1378006452 << 2 ^ -1216958554)), new object[]
                                        {
                                        hQMj.gQMs.gQgu
                                        });
                                    }
                                }
                                else
                                {
                                    switch (aQ6A.BQ6F.RQ8P)
                                    {
                                        case O8M.a8b.eASPScan.ScanCompleted:
                                            this.mpimgicon.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(hECL.BECh.EECs(unchecked(-934661261 - -1876099894) ^ 941535713), System.UriKind.Relative));
                                            this.tbMPCaption.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-638836791 ^ -638650487));
                                            break;
                                        case O8M.a8b.eASPScan.ScanAborted:
                                            this.tbMPCaption.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(978155497 << 5 ^ 1236104204));
                                            break;
                                        default:
                                            this.tbMPCaption.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-764505011 << 4 ^ 652877146));
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                this.mpimgicon.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(hECL.BECh.EECs(881368910 << 2 ^ -769525136), System.UriKind.Relative));
                                this.mpProIcon.Visibility = System.Windows.Visibility.Collapsed;
                                // Same singular/plural rule as FullTrial: LQgO passed the <= 0
                                // test, so <= 1 here means exactly 1.
                                bool flag31 = hQMj.gQMs.LQgO <= 1L;
                                if (flag31)
                                {
                                    this.tbMPCaption.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(-1240878308 ^ -1240843708)), new object[]
                                    {
                                    hQMj.gQMs.LQgO
                                    });
                                }
                                else
                                {
                                    this.tbMPCaption.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(2131299451 ^ 2131396061)), new object[]
                                    {
                                    hQMj.gQMs.LQgO
                                    });
                                }
                            }
                            // Clears the rescan inlines, as the FullTrial branch does, so a
                            // repeated call leaves no stale text there.
                            this.UcRescanNow.Inlines.Clear();
                            this.btnUnlockProText.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1900102786 ^ -1153706344 ^ 898083734));
                        }
                        else
                        {
                            // Any other setup type with the licence check passing shows both pro
                            // icons and fixed localized texts instead of counts. It also
                            // overwrites tbIPTitle, which was set at the start.
                            this.mpProIcon.Visibility = System.Windows.Visibility.Visible;
                            this.IPproIcon.Visibility = System.Windows.Visibility.Visible;
                            this.mpimgicon.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(hECL.BECh.EECs(-1064581710 ^ -1064808466), System.UriKind.Relative));
                            this.IPimgIcon.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(hECL.BECh.EECs(-1268569845 ^ -544406487 ^ 1810737022), System.UriKind.Relative));
                            this.tbCleaningCaption.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-178894402 >> 5 ^ -5687057));
                            this.tbMPTitle.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-194339393 ^ -194488019));
                            this.tbMPCaption.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1182414675 ^ -1182383543));
                            this.tbIPTitle.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-918912688 ^ -919059068));
                            this.tbIPCaption.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(2109939871 ^ 2109778835));
                            this.btnUnlockProText.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(1660997191 ^ 1661077559));
                            // Clear comes before Add so that repeated ShowResults calls leave
                            // exactly one inline rather than stacking copies.
                            this.UcRescanNow.Inlines.Clear();
                            this.UcRescanNow.Inlines.Add(HQb2.uQbp.LoadString(hECL.BECh.EECs(-1754425009 >> 4 ^ -109837376)));
                        }
                    }
                }
                else
                {
                    // Licence check failed: the code matches the FullTrial layout, counts and
                    // scan-state switches, but keeps its own string keys and icons.
                    this.tbCleaningCaption.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(~-1545980779 ^ 1546011590));
                    this.tbMPTitle.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(1426010200 << 2 ^ 1409239454));
                    bool flag37 = hQMj.gQMs.LQgO <= 0L;
                    if (flag37)
                    {
                        this.mpimgicon.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(hECL.BECh.EECs(1617951909 ^ 1617721689), System.UriKind.Relative));
                        this.mpProIcon.Visibility = System.Windows.Visibility.Collapsed;
                        bool flag38 = hQMj.gQMs.gQgu > 0L;
                        if (flag38)
                        {
                            bool flag39 = hQMj.gQMs.gQgu == 1L;
                            if (flag39)
                            {
                                this.tbMPCaption.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(-1900102786 ^ -1153706344 ^ 898034602)), new object[]
                                {
                                hQMj.gQMs.gQgu
                                });
                            }
                            else
                            {
                                this.tbMPCaption.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(1984771549 - 891640157) ^ 1092901398)), new object[]
                                {
                                hQMj.gQMs.gQgu
                                });
                            }
                        }
                        else
                        {
                            switch (aQ6A.BQ6F.RQ8P)
                            {
                                case O8M.a8b.eASPScan.ScanCompleted:
                                    this.mpimgicon.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(hECL.BECh.EECs(unchecked(-143771532 + -1136448815) ^ -1280121843), System.UriKind.Relative));
                                    this.tbMPCaption.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1949725519 ^ -1949604623));
                                    break;
                                case O8M.a8b.eASPScan.ScanAborted:
                                    this.tbMPCaption.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-984449870 ^ -984484450));
                                    break;
                                default:
                                    this.tbMPCaption.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(204081473 ^ -139022988 ^ -73400897));
                                    break;
                            }
                        }
                    }
                    else
                    {
                        this.mpimgicon.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(hECL.BECh.EECs(-1858141968 ^ -1858304072), System.UriKind.Relative));
                        this.mpProIcon.Visibility = System.Windows.Visibility.Collapsed;
                        bool flag39 = hQMj.gQMs.LQgO <= 1L;
                        if (flag39)
                        {
                            this.tbMPCaption.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(-385934304 ^ -386099848)), new object[]
                            {
                            hQMj.gQMs.LQgO
                            });
                        }
                        else
                        {
                            this.tbMPCaption.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(722169064 ^ 722003278)), new object[]
                            {
                            hQMj.gQMs.LQgO
                            });
                        }
                    }
                    num5 = hQMj.gQMs.zQgL;
                    bool flag40 = num5 <= 0L;
                    if (flag40)
                    {
                        this.IPimgIcon.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(hECL.BECh.EECs(-2101895058 ^ -2102123118), System.UriKind.Relative));
                        this.IPproIcon.Visibility = System.Windows.Visibility.Collapsed;
                        bool flag41 = hQMj.gQMs.QQ0d > 0;
                        if (flag41)
                        {
                            bool flag42 = hQMj.gQMs.QQ0d == 1;
                            if (flag42)
                            {
                                this.tbIPCaption.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(-730138224 ^ -730234916)), new object[]
                                {
                                hQMj.gQMs.QQ0d
                                });
                            }
                            else
                            {
                                this.tbIPCaption.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(-1572253437 ^ -1572153451)), new object[]
                                {
                                hQMj.gQMs.QQ0d
                                });
                            }
                        }
                        else
                        {
                            switch (aQ6A.BQ6F.KQ8N)
                            {
                                case aQ6A.BQ6F.eAIPScan.ScanStarted:
                                case aQ6A.BQ6F.eAIPScan.ScanCompleted:
                                    this.IPimgIcon.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(hECL.BECh.EECs(880383394 ^ 880415466), System.UriKind.Relative));
                                    this.tbIPCaption.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(1315733187 << 2 ^ 968037196));
                                    break;
                                default:
                                    this.IPimgIcon.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(hECL.BECh.EECs(-303919300 >> 1 ^ -151862686), System.UriKind.Relative));
                                    this.tbIPCaption.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(1297646057 + -259955095) ^ 1037742552));
                                    break;
                            }
                        }
                    }
                    else
                    {
                        this.IPimgIcon.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(hECL.BECh.EECs(-1484225169 ^ -1484062169), System.UriKind.Relative));
                        this.IPproIcon.Visibility = System.Windows.Visibility.Collapsed;
                        bool flag42 = hQMj.gQMs.zQgL <= 1L;
                        if (flag42)
                        {
                            this.tbIPCaption.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(608453493 ^ -296661541 ^ -904493246)), new object[]
                            {
                            hQMj.gQMs.zQgL
                            });
                        }
                        else
                        {
                            this.tbIPCaption.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(-121654585 ^ -121882385)), new object[]
                            {
                            hQMj.gQMs.zQgL
                            });
                        }
                    }
                    this.UcRescanNow.Inlines.Clear();
                    // This path sets btnUnlockPro.Content, whereas the other branches set
                    // btnUnlockProText.Text. Replacing Content may discard any inner element the
                    // button was built with.
                    this.btnUnlockPro.Content = HQb2.uQbp.LoadString(hECL.BECh.EECs(-2101895058 ^ -2101989866));
                }
                // Runs last, after all texts are in place, so the per-language sizes and margins
                // override any layout values set earlier. Its own catch keeps a layout failure
                // from reaching the log below.
                this.ApplyLanguageLayout();
            }
            catch (System.Exception ex)
            {
                // Logs only the message, under a fixed tag. Fields assigned before the exception
                // keep their new values and the rest keep their previous ones.
                this.Logger.HcS(hECL.BECh.EECs(-121654585 ^ -121882125), ex.Message);
            }
        }

        /// <summary>
        /// Adjusts the layout per UI language. The language code comes from
        /// cQUb.MQUf.yQf7().KQUz(), lowercased. Each branch sets only some properties, so anything
        /// not named keeps its XAML value or the value from an earlier call.
        /// </summary>
        public void ApplyLanguageLayout()
        {
            // The whole body is inside a catch-all that does nothing, so a failed lookup or a null
            // language code leaves the layout as it was, with no log entry.
            try
            {
                // yQf7() is called again for the comparison and again for the switch value. The
                // null check only guards the object returned by this first call.
                bool flag = cQUb.MQUf.yQf7() != null;
                if (flag)
                {
                    // One language key skips every adjustment. The XAML layout is used for it
                    // unchanged.
                    bool flag2 = cQUb.MQUf.yQf7().KQUz().ToLower() != hECL.BECh.EECs(~-840260243 ^ 840231014);
                    if (flag2)
                    {
                        // The setup type is read once here but used only in the three branches
                        // that also check the licence flag.
                        O8M.a8b.eSetupType eSetupType = hQMj.gQMs.oQW8();
                        string a = cQUb.MQUf.yQf7().KQUz().ToLower();
                        // The keys are compared in order and at most one branch runs. A language
                        // with no matching key gets no adjustment.
                        if (a == hECL.BECh.EECs(-132609970 ^ -132410468))
                        {
                            // Adds wrapping and a fixed 270 width to tbMPTitle, so a long title
                            // breaks onto several lines instead of being clipped.
                            this.tbCleanCaption.FontSize = 26.0;
                            this.tbMPTitle.TextWrapping = System.Windows.TextWrapping.Wrap;
                            this.tbMPTitle.Width = 270.0;
                            this.tbMPTitle.Margin = new System.Windows.Thickness(35.0, 0.0, 0.0, 0.0);
                            this.tbMPTitle.FontSize = 22.0;
                            this.tbIPTitle.FontSize = 22.0;
                            this.tbMPCaption.Margin = new System.Windows.Thickness(0.0, 30.0, 0.0, 0.0);
                            this.tbIPCaption.Width = 365.0;
                            this.UcRescanNow.FontSize = 11.0;
                            this.btnUnlockProText.FontSize = 13.0;
                            this.btnUnlockProText.Width = 190.0;
                            this.UcRescanNow.Margin = new System.Windows.Thickness(100.0, 0.0, 0.0, 0.0);
                            this.tbJunkCaption.FontSize = 14.0;
                            this.tbMPCaption.FontSize = 12.0;
                            this.tbIPCaption.FontSize = 12.0;
                        }
                        else if (a == hECL.BECh.EECs(421240864 ^ 421051330))
                        {
                            this.tbIPTitle.FontSize = 20.0;
                            this.tbMPTitle.FontSize = 18.0;
                            this.tbJunkTitle.FontSize = 20.0;
                            this.btnUnlockProText.Margin = new System.Windows.Thickness(30.0, 0.0, 0.0, 0.0);
                            this.UcRescanNow.Margin = new System.Windows.Thickness(150.0, 0.0, 0.0, 0.0);
                        }
                        else if (a == hECL.BECh.EECs(-121654585 ^ -121853651))
                        {
                            this.tbCleanCaption.FontSize = 26.0;
                            this.tbMPCaption.FontSize = 13.0;
                            this.tbIPCaption.FontSize = 13.0;
                            this.tbJunkCaption.FontSize = 13.0;
                            this.tbIPTitle.FontSize = 22.0;
                            this.tbMPTitle.FontSize = 22.0;
                            this.tbJunkTitle.FontSize = 22.0;
                            this.btnUnlockProText.FontSize = 16.0;
                            this.btnUnlockProText.Margin = new System.Windows.Thickness(20.0, 0.0, 0.0, 0.0);
                            this.UcRescanNow.Margin = new System.Windows.Thickness(150.0, 0.0, 0.0, 0.0);
                            this.ReStartPCBtn.FontSize = 18.0;
                        }
                        else if (a == hECL.BECh.EECs(-764505011 << 4 ^ 652842994))
                        {
                            this.tbCleanCaption.FontSize = 26.0;
                            this.tbJunkTitle.FontSize = 22.0;
                            this.tbMPTitle.FontSize = 22.0;
                            this.tbIPTitle.FontSize = 22.0;
                            this.tbJunkCaption.FontSize = 12.0;
                            this.tbMPCaption.FontSize = 12.0;
                            this.tbIPCaption.FontSize = 12.0;
                            this.btnUnlockProText.FontSize = 16.0;
                            this.btnUnlockProText.Margin = new System.Windows.Thickness(15.0, 0.0, 0.0, 0.0);
                            this.UcRescanNow.Margin = new System.Windows.Thickness(150.0, 0.0, 0.0, 0.0);
                            this.UcRescanNow.FontSize = 15.0;
                        }
                        else if (a == hECL.BECh.EECs(-918912688 ^ -918971054))
                        {
                            this.tbCleanCaption.FontSize = 24.0;
                            this.tbJunkTitle.FontSize = 21.0;
                            this.tbIPTitle.FontSize = 22.0;
                            this.tbMPTitle.FontSize = 22.0;
                            this.tbMPTitle.Width = 290.0;
                            this.tbMPCaption.Margin = new System.Windows.Thickness(0.0, 30.0, 0.0, 0.0);
                            this.mpProIcon.Margin = new System.Windows.Thickness(10.0, 12.0, 0.0, 0.0);
                            this.tbMPCaption.FontSize = 14.0;
                            this.tbIPCaption.FontSize = 14.0;
                            this.UcRescanNow.Margin = new System.Windows.Thickness(150.0, 0.0, 0.0, 0.0);
                            this.btnUnlockProText.FontSize = 16.0;
                            this.btnUnlockProText.Margin = new System.Windows.Thickness(5.0, 0.0, 0.0, 0.0);
                        }
                        else if (a == hECL.BECh.EECs(639307425 ^ 639112539))
                        {
                            // This branch changes tbMPTitle's width according to the licence flag
                            // and setup type. Its font size ends up 20 in every case.
                            this.tbIPTitle.FontSize = 22.0;
                            this.tbMPTitle.FontSize = 20.0;
                            bool flag3;
                            // Same flag rule as in ShowResults: PEw8() when lEwA() is true,
                            // otherwise true.
                            if (hQMj.gQMs.IEwF.lEwA())
                            {
                                flag3 = hQMj.gQMs.IEwF.PEw8();
                            }
                            else
                            {
                                flag3 = true;
                            }
                            bool flag4 = flag3;
                            if (flag4)
                            {
                                bool flag5;
                                // True for FullTrial or NL_ONE_TIME_EMAIL_REGISTER. These are the
                                // two setup types whose ShowResults branch fills the MP title from
                                // counters without the pro icon.
                                if (eSetupType != O8M.a8b.eSetupType.FullTrial)
                                {
                                    flag5 = (eSetupType == O8M.a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER);
                                }
                                else
                                {
                                    flag5 = true;
                                }
                                bool flag6 = flag5;
                                if (flag6)
                                {
                                    this.tbMPTitle.FontSize = 20.0;
                                    this.tbMPTitle.Width = 270.0;
                                }
                                else
                                {
                                    this.tbMPTitle.FontSize = 20.0;
                                    // Other setup types get the narrower 250 width, leaving room
                                    // beside the title for the visible pro icon.
                                    this.tbMPTitle.Width = 250.0;
                                }
                            }
                            else
                            {
                                this.tbMPTitle.Width = 270.0;
                            }
                            this.tbMPCaption.FontSize = 14.0;
                            this.tbMPCaption.Margin = new System.Windows.Thickness(0.0, 30.0, 0.0, 0.0);
                            this.UcRescanNow.Margin = new System.Windows.Thickness(150.0, 0.0, 0.0, 0.0);
                            this.btnUnlockProText.Margin = new System.Windows.Thickness(10.0, 0.0, 0.0, 0.0);
                            this.ReStartPCBtn.FontSize = 18.0;
                        }
                        else if (a == hECL.BECh.EECs(-266048011 ^ -265849297))
                        {
                            // Like the first language branch, this one turns on wrapping for
                            // tbMPTitle. It also moves mpProIcon 50 units left to fit next to the
                            // wrapped title.
                            this.tbMPTitle.TextWrapping = System.Windows.TextWrapping.Wrap;
                            this.tbMPTitle.Width = 270.0;
                            this.tbMPCaption.Margin = new System.Windows.Thickness(0.0, 30.0, 0.0, 0.0);
                            this.tbMPTitle.Margin = new System.Windows.Thickness(35.0, 0.0, 0.0, 0.0);
                            this.tbMPCaption.Width = 360.0;
                            this.tbMPCaption.FontSize = 12.0;
                            this.tbIPCaption.FontSize = 12.0;
                            this.tbIPTitle.FontSize = 23.0;
                            this.tbMPTitle.FontSize = 23.0;
                            this.UcRescanNow.Margin = new System.Windows.Thickness(150.0, 0.0, 0.0, 0.0);
                            this.btnUnlockProText.FontSize = 17.0;
                            this.btnUnlockProText.Margin = new System.Windows.Thickness(20.0, 0.0, 0.0, 0.0);
                            this.mpProIcon.Margin = new System.Windows.Thickness(-50.0, 12.0, 0.0, 0.0);
                        }
                        else if (a == hECL.BECh.EECs(-1422680504 ^ -1422872328))
                        {
                            // Widths for this language: 330 for FullTrial,
                            // NL_ONE_TIME_EMAIL_REGISTER or a failed licence flag, and 290 for
                            // other setup types.
                            bool flag7;
                            if (hQMj.gQMs.IEwF.lEwA())
                            {
                                flag7 = hQMj.gQMs.IEwF.PEw8();
                            }
                            else
                            {
                                flag7 = true;
                            }
                            bool flag8 = flag7;
                            if (flag8)
                            {
                                bool flag9;
                                if (eSetupType != O8M.a8b.eSetupType.FullTrial)
                                {
                                    flag9 = (eSetupType == O8M.a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER);
                                }
                                else
                                {
                                    flag9 = true;
                                }
                                bool flag10 = flag9;
                                if (flag10)
                                {
                                    this.tbMPTitle.Width = 330.0;
                                }
                                else
                                {
                                    this.tbMPTitle.Width = 290.0;
                                }
                            }
                            else
                            {
                                this.tbMPTitle.Width = 330.0;
                            }
                            this.tbMPTitle.FontSize = 20.0;
                            this.tbIPTitle.FontSize = 22.0;
                            this.btnUnlockProText.Margin = new System.Windows.Thickness(10.0, 0.0, 0.0, 0.0);
                            this.UcRescanNow.Margin = new System.Windows.Thickness(150.0, 0.0, 0.0, 0.0);
                            this.UcRescanNow.FontSize = 15.0;
                            this.ReStartPCBtn.FontSize = 18.0;
                        }
                        else if (a == hECL.BECh.EECs(-509315241 ^ -509121699))
                        {
                            // A fixed set of values for this language, with no check on setup type
                            // or licence.
                            this.tbMPTitle.Width = 300.0;
                            this.tbMPCaption.FontSize = 13.0;
                            this.tbIPCaption.FontSize = 13.0;
                            this.mpProIcon.Margin = new System.Windows.Thickness(-5.0, 12.0, 0.0, 0.0);
                            this.tbMPTitle.FontSize = 22.0;
                            this.tbIPTitle.FontSize = 22.0;
                            this.tbJunkTitle.FontSize = 23.0;
                            this.btnUnlockProText.FontSize = 15.0;
                            this.btnUnlockProText.Margin = new System.Windows.Thickness(5.0, 0.0, 0.0, 0.0);
                            this.UcRescanNow.FontSize = 13.0;
                            this.UcRescanNow.Margin = new System.Windows.Thickness(150.0, 0.0, 0.0, 0.0);
                        }
                        else if (a == hECL.BECh.EECs(unchecked(-934661261 - -1876099894) ^ 941588541))
                        {
                            this.tbIPTitle.FontSize = 22.0;
                            this.tbMPTitle.FontSize = 22.0;
                            this.tbMPTitle.Width = 280.0;
                            this.tbMPCaption.FontSize = 13.0;
                            this.tbIPCaption.FontSize = 14.0;
                            this.mpProIcon.Margin = new System.Windows.Thickness(0.0, 12.0, 0.0, 0.0);
                            this.btnUnlockProText.FontSize = 16.0;
                            this.btnUnlockProText.Margin = new System.Windows.Thickness(10.0, 0.0, 0.0, 0.0);
                            this.UcRescanNow.FontSize = 12.0;
                            this.UcRescanNow.Margin = new System.Windows.Thickness(150.0, 0.0, 0.0, 0.0);
                            this.ReStartPCBtn.FontSize = 18.0;
                        }
                        else if (a == hECL.BECh.EECs(1617951909 ^ 1617749847))
                        {
                            // Only margins and font sizes change for this language. Widths and
                            // wrapping keep their XAML values.
                            this.UcRescanNow.Margin = new System.Windows.Thickness(150.0, 0.0, 0.0, 0.0);
                            this.btnUnlockProText.Margin = new System.Windows.Thickness(20.0, 0.0, 0.0, 0.0);
                            this.tbCleanCaption.FontSize = 24.0;
                            this.tbJunkTitle.FontSize = 22.0;
                            this.tbMPTitle.FontSize = 22.0;
                            this.tbIPTitle.FontSize = 22.0;
                        }
                        else if (a == hECL.BECh.EECs(unchecked(1527180256 - 1480616643) ^ 46504663))
                        {
                            // This language splits on the licence flag. With the flag true,
                            // mpProIcon moves left, and the width is set to 300 only for FullTrial
                            // or NL_ONE_TIME_EMAIL_REGISTER. With the flag false, only the 300
                            // width is set.
                            this.UcRescanNow.Margin = new System.Windows.Thickness(150.0, 0.0, 0.0, 0.0);
                            this.tbCleanCaption.FontSize = 22.0;
                            bool flag11;
                            if (hQMj.gQMs.IEwF.lEwA())
                            {
                                flag11 = hQMj.gQMs.IEwF.PEw8();
                            }
                            else
                            {
                                flag11 = true;
                            }
                            bool flag12 = flag11;
                            if (flag12)
                            {
                                this.mpProIcon.Margin = new System.Windows.Thickness(-50.0, 12.0, 0.0, 0.0);
                                bool flag13;
                                if (eSetupType != O8M.a8b.eSetupType.FullTrial)
                                {
                                    flag13 = (eSetupType == O8M.a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER);
                                }
                                else
                                {
                                    flag13 = true;
                                }
                                bool flag14 = flag13;
                                // For other setup types with the flag true, no width is set here,
                                // so tbMPTitle keeps its XAML width or the width from an earlier
                                // call.
                                if (flag14)
                                {
                                    this.tbMPTitle.Width = 300.0;
                                }
                            }
                            else
                            {
                                this.tbMPTitle.Width = 300.0;
                            }
                            // From here on the settings apply whatever the licence outcome: font
                            // sizes, button margin and junk caption size.
                            this.tbMPTitle.FontSize = 22.0;
                            this.tbMPCaption.FontSize = 13.0;
                            this.tbIPCaption.FontSize = 13.0;
                            this.btnUnlockProText.FontSize = 12.0;
                            this.btnUnlockProText.Margin = new System.Windows.Thickness(5.0, 0.0, 0.0, 0.0);
                            this.tbJunkCaption.FontSize = 13.0;
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Runs once, before the type is first used. It makes the two setup calls, then gives
        /// FixType a non-null start value.
        /// </summary>
        static AutoCleanAdVFixes()
        {
            hECL.BECh.uEC7();
            IEJ6.jEJB.PE0K();
            // FixType starts as the empty string until an instance constructor assigns it, so any
            // read before then gets a non-null value.
            AutoCleanAdVFixes.FixType = string.Empty;
        }
    }
}
