/*
 * Updates the main window's scan results page when a scan or clean run starts or finishes. The
 * update also persists the run's totals. SEad reads a shared state object, LEa9, whose MEox flag
 * picks the finished or in-progress layout and whose BEoz flag marks a clean run rather than a
 * scan. It toggles tabs and controls, totals the per-category counts, shows counts and sizes, and
 * writes them as string registry values through FQB5.PQBl.LQBc. The other nested classes each hold
 * one or two fields and one small method that sets an icon, stamps a list item or asks a question
 * in a message box.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media.Imaging;

namespace aQ6A
{
    public partial class BQ6F : Window, IComponentConnector, IStyleConnector
    {
        private sealed partial class gEaE
        {
            /// <summary>
            /// Runs once, before gEaE is first used, so the hECL.BECh.uEC7 call always precedes the
            /// string lookups through hECL.BECh.EECs in SEad.
            /// </summary>
            static gEaE()
            {
                hECL.BECh.uEC7();
            }

            /// <summary>
            /// Brings the results page in line with LEa9.MEox. When MEox is true it shows totals,
            /// stores them and re-enables the controls. When false it switches to the scanning
            /// panel and locks the controls. It needs the JEaV window's named controls to exist.
            /// RQ41 and the optional pages are null-checked.
            /// </summary>
            internal void SEad()
            {
                bool done = LEa9.MEox;
                // A finished run updates only when the progress object agrees. For a clean run
                // (BEoz true), vQ4R.uQQX() must be at least lEaH. For a scan run, vQ4R.TQQp() must
                // equal lEaH. Example: if BEoz is true, lEaH is 5 and uQQX() returns 4, nothing
                // changes. An unfinished run (MEox false) always passes.
                if (!done || ((!LEa9.BEoz || LEa9.JEaV.vQ4R.uQQX() >= lEaH) && (LEa9.BEoz || LEa9.JEaV.vQ4R.TQQp() == lEaH)))
                {
                    // The main tabs, menu button and menu follow MEox. They are disabled while a
                    // run is in progress and enabled again once it is done.
                    LEa9.JEaV.TbRescueCentre.IsEnabled = LEa9.MEox;
                    LEa9.JEaV.TbSystemStatus.IsEnabled = LEa9.MEox;
                    LEa9.JEaV.TbJunkCleaner.IsEnabled = LEa9.MEox;
                    LEa9.JEaV.TbTempFiles.IsEnabled = LEa9.MEox;
                    LEa9.JEaV.TbRecycleBin.IsEnabled = LEa9.MEox;
                    LEa9.JEaV.TbInvalidRegistry.IsEnabled = LEa9.MEox;
                    LEa9.JEaV.btnShowMenu.IsEnabled = LEa9.MEox;
                    LEa9.JEaV.menu.IsEnabled = LEa9.MEox;
                    // The unlock links live on pages that may not exist yet. Each page and link is
                    // checked for null before use.
                    if (LEa9.JEaV.UQ4L != null && LEa9.JEaV.UQ4L.LinkUnlockPro != null)
                    {
                        LEa9.JEaV.UQ4L.LinkUnlockPro.IsEnabled = LEa9.MEox;
                    }
                    if (LEa9.JEaV.gQ44 != null && LEa9.JEaV.gQ44.LinkUnlockPro != null)
                    {
                        LEa9.JEaV.gQ44.LinkUnlockPro.IsEnabled = LEa9.MEox;
                    }
                    // The malware and identity tabs follow MEox only when IEwF.lEwA() is true and
                    // IEwF.PEw8() is false. Otherwise the setup type checks below decide.
                    if (hQMj.gQMs.IEwF.lEwA() && !hQMj.gQMs.IEwF.PEw8())
                    {
                        LEa9.JEaV.TbMalwareProtection.IsEnabled = LEa9.MEox;
                        LEa9.JEaV.TbIdentityProtection.IsEnabled = LEa9.MEox;
                    }
                    // FullTrial toggles both tabs. NL_ONE_TIME_EMAIL_REGISTER toggles only the
                    // malware tab, so the identity tab keeps whatever state it had. Any other
                    // setup type leaves both tabs alone here.
                    if (QEay == O8M.a8b.eSetupType.FullTrial)
                    {
                        LEa9.JEaV.TbMalwareProtection.IsEnabled = LEa9.MEox;
                        LEa9.JEaV.TbIdentityProtection.IsEnabled = LEa9.MEox;
                    }
                    else if (QEay == O8M.a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                    {
                        LEa9.JEaV.TbMalwareProtection.IsEnabled = LEa9.MEox;
                    }
                    if (LEa9.JEaV.RQ41 != null)
                    {
                        // Finished run: show Rescan instead of Stop and enable clean, key entry
                        // and log export.
                        if (LEa9.MEox)
                        {
                            LEa9.JEaV.RQ41.btnRescan.Visibility = Visibility.Visible;
                            LEa9.JEaV.RQ41.btnStopScan.Visibility = Visibility.Collapsed;
                            LEa9.JEaV.RQ41.btnCleanNow.IsEnabled = true;
                            LEa9.JEaV.RQ41.alreadyHaveKey.IsEnabled = true;
                            LEa9.JEaV.RQ41.ExportLog.IsEnabled = true;
                            long num = 0L;
                            // Total item count. When lEwA() is true and PEw8() is false, or the
                            // setup is FullTrial, six counters are added.
                            // NL_ONE_TIME_EMAIL_REGISTER drops QQ0d, leaving five. Any other type
                            // adds only pQgU, IQg0, XQ0E and eQck. Example: gQgu=3, pQgU=5,
                            // IQg0=2, XQ0E=1, eQck=4, QQ0d=6 gives 21, 15 or 12.
                            num = ((!hQMj.gQMs.IEwF.lEwA() || hQMj.gQMs.IEwF.PEw8()) ? ((QEay == O8M.a8b.eSetupType.FullTrial) ? (hQMj.gQMs.gQgu + hQMj.gQMs.pQgU + hQMj.gQMs.IQg0 + hQMj.gQMs.XQ0E + hQcn.QQc2.eQck + hQMj.gQMs.QQ0d) : ((QEay != O8M.a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER) ? (hQMj.gQMs.pQgU + hQMj.gQMs.IQg0 + hQMj.gQMs.XQ0E + hQcn.QQc2.eQck) : (hQMj.gQMs.gQgu + hQMj.gQMs.pQgU + hQMj.gQMs.IQg0 + hQMj.gQMs.XQ0E + hQcn.QQc2.eQck))) : (hQMj.gQMs.gQgu + hQMj.gQMs.pQgU + hQMj.gQMs.IQg0 + hQMj.gQMs.XQ0E + hQcn.QQc2.eQck + hQMj.gQMs.QQ0d));
                            // Recoverable size in bytes is the sum of three size counters. ELZ
                            // later turns this total into display text.
                            hQMj.gQMs.xQgl = hQMj.gQMs.YQgf + hQMj.gQMs.zQgT + hQMj.gQMs.TQgI;
                            // A count above one uses one resource string. Zero and one share the
                            // other. Both receive the count as the format argument.
                            if (num > 1)
                            {
                                LEa9.JEaV.RQ41.ScanHeaderText.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(639307425 ^ 639130919)), Convert.ToString(num));
                            }
                            else
                            {
                                LEa9.JEaV.RQ41.ScanHeaderText.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(1192335614 ^ 1192413980)), Convert.ToString(num));
                            }
                            // The label is a loaded resource string, a separator string and the
                            // formatted size joined together.
                            LEa9.JEaV.RQ41.RecoverableSpace.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(2076698684 ^ 2076521000)) + hECL.BECh.EECs(~-2067873774 ^ 2068047271) + Convert.ToString(ghW.nhM.ELZ(hQMj.gQMs.xQgl));
                            LEa9.JEaV.NQZT();
                            IQ6v(LEa9.BEoT);
                            // Every value is stored as RegistryValueKind.String even though most
                            // are long counters. LQBc receives the value name, the value and the
                            // kind. The first value is the total count computed above.
                            FQB5.PQBl.LQBc(hECL.BECh.EECs(~-1545980779 ^ 1545690516), num, RegistryValueKind.String);
                            // This stored sum covers only pQgU, IQg0 and XQ0E, unlike the total
                            // count. The following lines store each counter on its own.
                            FQB5.PQBl.LQBc(hECL.BECh.EECs(-1502959142 ^ -1502724416), hQMj.gQMs.pQgU + hQMj.gQMs.IQg0 + hQMj.gQMs.XQ0E, RegistryValueKind.String);
                            FQB5.PQBl.LQBc(hECL.BECh.EECs(unchecked(1316975520 - -2081260509) ^ -897032121), hQcn.QQc2.eQck, RegistryValueKind.String);
                            FQB5.PQBl.LQBc(hECL.BECh.EECs(-542684431 ^ -138117785 ^ 677880014), hQMj.gQMs.pQgU, RegistryValueKind.String);
                            FQB5.PQBl.LQBc(hECL.BECh.EECs(~1706490082 ^ -1706192779), hQMj.gQMs.IQg0, RegistryValueKind.String);
                            FQB5.PQBl.LQBc(hECL.BECh.EECs(-2128544891 ^ -2128319235), hQMj.gQMs.XQ0E, RegistryValueKind.String);
                            FQB5.PQBl.LQBc(hECL.BECh.EECs(-1572253437 ^ -1571961207), hQMj.gQMs.gQgu, RegistryValueKind.String);
                            FQB5.PQBl.LQBc(hECL.BECh.EECs(~1635110988 ^ -1634813907), hQMj.gQMs.QQ0d, RegistryValueKind.String);
                            // If the formatted total size equals either of two fixed strings, a
                            // fixed string is stored instead. Otherwise the formatted size itself
                            // is stored. ELZ is called again for each comparison and for the
                            // write.
                            if (Convert.ToString(ghW.nhM.ELZ(hQMj.gQMs.xQgl)) == hECL.BECh.EECs(unchecked(1509023872 - 394720724) ^ 1114288502) || Convert.ToString(ghW.nhM.ELZ(hQMj.gQMs.xQgl)) == hECL.BECh.EECs(-1010377067 << 4 ^ 1013546722))
                            {
                                FQB5.PQBl.LQBc(hECL.BECh.EECs(-1916858157 ^ 1550256586 ^ -774074659), hECL.BECh.EECs(608453493 ^ -296661541 ^ -904816308), RegistryValueKind.String);
                            }
                            else if (Convert.ToString(ghW.nhM.ELZ(hQMj.gQMs.xQgl)) == hECL.BECh.EECs(unchecked(-(1503739752)) ^ -1504028886))
                            {
                                FQB5.PQBl.LQBc(hECL.BECh.EECs(-1010377067 << 4 ^ 1013546644), hECL.BECh.EECs(-1240878308 ^ -1240652562), RegistryValueKind.String);
                            }
                            else
                            {
                                FQB5.PQBl.LQBc(hECL.BECh.EECs(-730138224 ^ -729911724), Convert.ToString(ghW.nhM.ELZ(hQMj.gQMs.xQgl)), RegistryValueKind.String);
                            }
                            // Same pattern for the YQgf size: two known formatted strings map to a
                            // fixed value, anything else is stored as formatted.
                            if (Convert.ToString(ghW.nhM.ELZ(hQMj.gQMs.YQgf)) == hECL.BECh.EECs(unchecked(-815676369 - 1069636734) ^ -1885324181))
                            {
                                FQB5.PQBl.LQBc(hECL.BECh.EECs(-984449870 ^ -984161104), hECL.BECh.EECs(-132609970 ^ -132374612), RegistryValueKind.String);
                            }
                            else if (Convert.ToString(ghW.nhM.ELZ(hQMj.gQMs.YQgf)) == hECL.BECh.EECs(unchecked(1527180256 - 1480616643) ^ 46274223))
                            {
                                unchecked
                                {
                                    FQB5.PQBl.LQBc(hECL.BECh.EECs(1733858519 + 1626168627 ^ -935237112), hECL.BECh.EECs(1509023872 - 394720724 ^ 1114537310), RegistryValueKind.String);
                                }
                            }
                            else
                            {
                                FQB5.PQBl.LQBc(hECL.BECh.EECs(419175247 >> 2 ^ 104570577), Convert.ToString(ghW.nhM.ELZ(hQMj.gQMs.YQgf)), RegistryValueKind.String);
                            }
                            // Same pattern for zQgT. Its second comparison uses the same constant
                            // expression as the TQgI block below.
                            if (Convert.ToString(ghW.nhM.ELZ(hQMj.gQMs.zQgT)) == hECL.BECh.EECs(-1478573388 ^ -1478583954))
                            {
                                FQB5.PQBl.LQBc(hECL.BECh.EECs(unchecked(-76904745 - -358314260) ^ 281112571), hECL.BECh.EECs(919184007 ^ -140047460 ^ -1050001671), RegistryValueKind.String);
                            }
                            else if (Convert.ToString(ghW.nhM.ELZ(hQMj.gQMs.zQgT)) == hECL.BECh.EECs(unchecked(-(-2113799743)) ^ 2113573261))
                            {
                                FQB5.PQBl.LQBc(hECL.BECh.EECs(2110526742 ^ 2110295302), hECL.BECh.EECs(-1672092188 ^ 1746207213 ^ -196840453), RegistryValueKind.String);
                            }
                            else
                            {
                                FQB5.PQBl.LQBc(hECL.BECh.EECs(703877632 ^ 703646224), Convert.ToString(ghW.nhM.ELZ(hQMj.gQMs.zQgT)), RegistryValueKind.String);
                            }
                            // Same pattern for TQgI. These writes use the sizes as they stand
                            // before the clean-run reset further down.
                            if (Convert.ToString(ghW.nhM.ELZ(hQMj.gQMs.TQgI)) == hECL.BECh.EECs(unchecked(-207905666 + 494406522) ^ 286522402))
                            {
                                FQB5.PQBl.LQBc(hECL.BECh.EECs(1989783208 ^ 1990014646), hECL.BECh.EECs(unchecked(-(564397374)) ^ -564171488), RegistryValueKind.String);
                            }
                            else if (Convert.ToString(ghW.nhM.ELZ(hQMj.gQMs.TQgI)) == hECL.BECh.EECs(unchecked(-(-2113799743)) ^ 2113573261))
                            {
                                FQB5.PQBl.LQBc(hECL.BECh.EECs(-193532184 ^ 1439023018 ^ -1581790884), hECL.BECh.EECs(722169064 ^ 722467610), RegistryValueKind.String);
                            }
                            else
                            {
                                FQB5.PQBl.LQBc(hECL.BECh.EECs(2144439853 ^ 2144671283), Convert.ToString(ghW.nhM.ELZ(hQMj.gQMs.TQgI)), RegistryValueKind.String);
                            }
                            // Swap the progress panel back to the results header.
                            LEa9.JEaV.RQ41.ScanHeader.Visibility = Visibility.Visible;
                            LEa9.JEaV.RQ41.ScanningPanel.Visibility = Visibility.Collapsed;
                            // No action is running any more. The in-progress branch sets this to
                            // Scan or Clean.
                            nQ3D = SCAction.None;
                            // Re-enable the optional pages and the registration, update and
                            // purchase controls that the in-progress branch disabled. Missing
                            // pages are skipped.
                            if (LEa9.JEaV.WQ4O != null)
                            {
                                LEa9.JEaV.WQ4O.IsEnabled = true;
                            }
                            if (LEa9.JEaV.uQ4F != null)
                            {
                                LEa9.JEaV.uQ4F.IsEnabled = true;
                            }
                            if (LEa9.JEaV.pQ4A != null)
                            {
                                LEa9.JEaV.pQ4A.IsEnabled = true;
                            }
                            if (LEa9.JEaV.MQ4G != null)
                            {
                                LEa9.JEaV.MQ4G.IsEnabled = true;
                            }
                            if (LEa9.JEaV.WQ4Z != null)
                            {
                                LEa9.JEaV.WQ4Z.IsEnabled = true;
                            }
                            if (LEa9.JEaV.AQ4h != null)
                            {
                                LEa9.JEaV.AQ4h.IsEnabled = true;
                            }
                            LEa9.JEaV.pnlNotRegister.IsEnabled = true;
                            LEa9.JEaV.chkforupdate.IsEnabled = true;
                            LEa9.JEaV.btnBuyNowText_New.IsEnabled = true;
                            if (LEa9.JEaV.UQ4L != null)
                            {
                                LEa9.JEaV.UQ4L.IsEnabled = true;
                            }
                            if (LEa9.JEaV.gQ44 != null)
                            {
                                LEa9.JEaV.gQ44.IsEnabled = true;
                            }
                            // Clean run only: set the progress value and label, then summarise
                            // what was cleaned.
                            if (LEa9.BEoz)
                            {
                                LEa9.JEaV.vQ4R.GQQa(1);
                                LEa9.JEaV.vQ4R.AQQb(hECL.BECh.EECs(unchecked(-207905666 + 494406522) ^ 286518704));
                                // Cleaned bytes come from a separate set of counters (RQgA, TQgh,
                                // aQg8), not from the scanned sizes shown above.
                                long cleanedBytes = hQMj.gQMs.RQgA + hQMj.gQMs.TQgh + hQMj.gQMs.aQg8;
                                string cleanedSize = ghW.nhM.ELZ(cleanedBytes);
                                LEa9.JEaV.vQ4R.lQQP(0);
                                // The scanned sizes are cleared after they were displayed and
                                // stored. A later total without a new scan therefore starts from
                                // zero.
                                hQMj.gQMs.TQgI = 0L;
                                hQMj.gQMs.YQgf = 0L;
                                hQMj.gQMs.zQgT = 0L;
                                LEa9.JEaV.FQGU(true);
                                // The one-click care tab label is built by WQ1B from a looked-up
                                // string and the cleaned size.
                                LEa9.JEaV.TbOneClickCare.Content = LEa9.JEaV.WQ1B(hECL.BECh.EECs(-1378006452 << 2 ^ -1216872974), cleanedSize);
                            }
                            // A scan, not a clean, that found nothing while tab 1 or 2 is selected
                            // calls oQGf with a looked-up string and two true flags.
                            if (num == 0L && !LEa9.BEoz && (LEa9.JEaV.APCTabControl.SelectedIndex == 2 || LEa9.JEaV.APCTabControl.SelectedIndex == 1))
                            {
                                LEa9.JEaV.oQGf(hECL.BECh.EECs(unchecked(-143771532 + -1136448815) ^ -1280068293), true, true);
                            }
                            // A minimized window is restored and activated so the result is
                            // visible.
                            if (LEa9.JEaV.WindowState == WindowState.Minimized)
                            {
                                LEa9.JEaV.Show();
                                LEa9.JEaV.WindowState = WindowState.Normal;
                                LEa9.JEaV.Activate();
                                // Setting Topmost on and straight off raises the window above
                                // others without leaving it pinned on top.
                                LEa9.JEaV.Topmost = true;
                                LEa9.JEaV.Topmost = false;
                                LEa9.JEaV.Focus();
                            }
                            // Optional text box: refreshed from gQMs.JQSr when present.
                            if (LEa9.JEaV.BQ8x != null)
                            {
                                LEa9.JEaV.BQ8x.Text = hQMj.gQMs.JQSr;
                            }
                        }
                        else
                        {
                            // Run in progress: show Stop instead of Rescan and lock actions that
                            // would clash with the running scan or clean.
                            LEa9.JEaV.RQ41.btnRescan.Visibility = Visibility.Collapsed;
                            LEa9.JEaV.RQ41.btnStopScan.Visibility = Visibility.Visible;
                            LEa9.JEaV.RQ41.btnCleanNow.IsEnabled = false;
                            LEa9.JEaV.RQ41.alreadyHaveKey.IsEnabled = false;
                            LEa9.JEaV.RQ41.ExportLog.IsEnabled = false;
                            LEa9.JEaV.RQ41.ScanHeader.Visibility = Visibility.Collapsed;
                            LEa9.JEaV.RQ41.ScanningPanel.Visibility = Visibility.Visible;
                            // Mirrors the re-enable list in the finished branch. Any control added
                            // there must be disabled here too.
                            if (LEa9.JEaV.UQ4L != null)
                            {
                                LEa9.JEaV.UQ4L.IsEnabled = false;
                            }
                            if (LEa9.JEaV.gQ44 != null)
                            {
                                LEa9.JEaV.gQ44.IsEnabled = false;
                            }
                            if (LEa9.JEaV.WQ4O != null)
                            {
                                LEa9.JEaV.WQ4O.IsEnabled = false;
                            }
                            if (LEa9.JEaV.uQ4F != null)
                            {
                                LEa9.JEaV.uQ4F.IsEnabled = false;
                            }
                            if (LEa9.JEaV.pQ4A != null)
                            {
                                LEa9.JEaV.pQ4A.IsEnabled = false;
                            }
                            if (LEa9.JEaV.MQ4G != null)
                            {
                                LEa9.JEaV.MQ4G.IsEnabled = false;
                            }
                            if (LEa9.JEaV.WQ4Z != null)
                            {
                                LEa9.JEaV.WQ4Z.IsEnabled = false;
                            }
                            if (LEa9.JEaV.AQ4h != null)
                            {
                                LEa9.JEaV.AQ4h.IsEnabled = false;
                            }
                            LEa9.JEaV.pnlNotRegister.IsEnabled = false;
                            LEa9.JEaV.chkforupdate.IsEnabled = false;
                            LEa9.JEaV.btnBuyNowText_New.IsEnabled = false;
                            // The progress texts and the nQ3D action are picked by BEoz. True
                            // marks a clean, false a scan.
                            if (LEa9.BEoz)
                            {
                                LEa9.JEaV.RQ41.AnalyzingPC.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(~-2067873774 ^ 2067986099));
                                LEa9.JEaV.RQ41.ScanProgressDesc.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-303919300 >> 1 ^ -151658576));
                                LEa9.JEaV.RQ41.StopScanText.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(667014037 + 515275649) ^ 1182475866));
                                nQ3D = SCAction.Clean;
                            }
                            else
                            {
                                LEa9.JEaV.RQ41.AnalyzingPC.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(~-840260243 ^ 840024782));
                                LEa9.JEaV.RQ41.ScanProgressDesc.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-(1864417120)) ^ -1864640466));
                                LEa9.JEaV.RQ41.StopScanText.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(1801132821 ^ 1801044401));
                                nQ3D = SCAction.Scan;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Holds one aE2e item and sets its icon. The static constructor runs uEC7 once before
        /// first use, and each new instance calls PE0K.
        /// </summary>
        private sealed class qEaY
        {
            public aE2e TEal;

            static qEaY()
            {
                hECL.BECh.uEC7();
            }

            public qEaY()
            {
                IEJ6.jEJB.PE0K();
            }

            internal void cEat()
            {
                // A relative URI is resolved against the application's base location when the
                // image loads. TEal must be set before cEat runs.
                TEal.icon = new BitmapImage(new Uri(hECL.BECh.EECs(-509315241 ^ -509176999), UriKind.Relative));
            }
        }

        /// <summary>
        /// Same shape as qEaY: one aE2e item and a method that gives it a different icon.
        /// </summary>
        private sealed class QEa5
        {
            public aE2e MEaB;

            static QEa5()
            {
                hECL.BECh.uEC7();
            }

            public QEa5()
            {
                IEJ6.jEJB.PE0K();
            }

            internal void NEac()
            {
                // MEaB must be assigned before NEac is called.
                MEaB.icon = new BitmapImage(new Uri(hECL.BECh.EECs(-253297773 << 2 ^ -1013380542), UriKind.Relative));
            }
        }

        /// <summary>
        /// Same shape as qEaY, holding PEaO and setting another fixed icon.
        /// </summary>
        private sealed class REa6
        {
            public aE2e PEaO;

            static REa6()
            {
                hECL.BECh.uEC7();
            }

            public REa6()
            {
                IEJ6.jEJB.PE0K();
            }

            internal void OEa1()
            {
                PEaO.icon = new BitmapImage(new Uri(hECL.BECh.EECs(-1051235386 ^ -1051357240), UriKind.Relative));
            }
        }

        /// <summary>
        /// Same shape as qEaY, holding KEaG and setting another fixed icon.
        /// </summary>
        private sealed class CEaF
        {
            public aE2e KEaG;

            static CEaF()
            {
                hECL.BECh.uEC7();
            }

            public CEaF()
            {
                IEJ6.jEJB.PE0K();
            }

            internal void KEaA()
            {
                KEaG.icon = new BitmapImage(new Uri(hECL.BECh.EECs(880383394 ^ 880505260), UriKind.Relative));
            }
        }

        /// <summary>
        /// Same shape as qEaY, holding HEaL and setting another fixed icon.
        /// </summary>
        private sealed class qEaZ
        {
            public aE2e HEaL;

            static qEaZ()
            {
                hECL.BECh.uEC7();
            }

            public qEaZ()
            {
                IEJ6.jEJB.PE0K();
            }

            internal void IEah()
            {
                HEaL.icon = new BitmapImage(new Uri(hECL.BECh.EECs(1948553402 ^ 1948256262), UriKind.Relative));
            }
        }

        /// <summary>
        /// Holds one dictionary entry: a string key with a list of sI7 items. XEa8 applies that
        /// entry to a single item.
        /// </summary>
        private sealed class HEa4
        {
            public KeyValuePair<string, List<jIe.sI7>> HEa3;

            static HEa4()
            {
                hECL.BECh.uEC7();
            }

            public HEa4()
            {
                IEJ6.jEJB.PE0K();
            }

            /// <summary>
            /// Copies the entry's key into the item's bII. Items in the WindowsSettings scan area
            /// are also marked NoActionTaken. Items in other areas keep their action type.
            /// </summary>
            internal void XEa8(jIe.sI7 Item)
            {
                Item.bII = HEa3.Key;
                if (Item.ikL == qmW.GmM.eScanArea.WindowsSettings)
                {
                    Item.oIJ = qmW.GmM.eActionType.NoActionTaken;
                }
            }
        }

        /// <summary>
        /// Holds one WE21 item and sets its icon. The static and instance constructors follow the
        /// same pattern as the aE2e holders.
        /// </summary>
        private sealed class yEap
        {
            public WE21 dEan;

            static yEap()
            {
                hECL.BECh.uEC7();
            }

            public yEap()
            {
                IEJ6.jEJB.PE0K();
            }

            internal void GEa2()
            {
                // dEan must be assigned before GEa2 is called, or the icon assignment fails on a
                // null reference.
                dEan.icon = new BitmapImage(new Uri(hECL.BECh.EECs(400957237 >> 3 ^ 49830680), UriKind.Relative));
            }
        }

        /// <summary>
        /// Same shape as yEap, holding xEaN and setting another fixed icon.
        /// </summary>
        private sealed class OEaX
        {
            public WE21 xEaN;

            static OEaX()
            {
                hECL.BECh.uEC7();
            }

            public OEaX()
            {
                IEJ6.jEJB.PE0K();
            }

            internal void dEaP()
            {
                xEaN.icon = new BitmapImage(new Uri(hECL.BECh.EECs(-1269234395 ^ -1268933157), UriKind.Relative));
            }
        }

        /// <summary>
        /// Same shape as yEap, holding TEar and setting another fixed icon.
        /// </summary>
        private sealed class hEao
        {
            public WE21 TEar;

            static hEao()
            {
                hECL.BECh.uEC7();
            }

            public hEao()
            {
                IEJ6.jEJB.PE0K();
            }

            internal void dEaa()
            {
                TEar.icon = new BitmapImage(new Uri(hECL.BECh.EECs(unchecked(-(1949725519)) ^ -1949494193), UriKind.Relative));
            }
        }

        /// <summary>
        /// Same shape as yEap, holding AEa7 and setting another fixed icon.
        /// </summary>
        private sealed class XEaK
        {
            public WE21 AEa7;

            static XEaK()
            {
                hECL.BECh.uEC7();
            }

            public XEaK()
            {
                IEJ6.jEJB.PE0K();
            }

            internal void aEai()
            {
                AEa7.icon = new BitmapImage(new Uri(hECL.BECh.EECs(1311654094 << 3 ^ 1903599246), UriKind.Relative));
            }
        }

        /// <summary>
        /// Same shape as yEap, holding sEam and setting another fixed icon.
        /// </summary>
        private sealed class REae
        {
            public WE21 sEam;

            static REae()
            {
                hECL.BECh.uEC7();
            }

            public REae()
            {
                IEJ6.jEJB.PE0K();
            }

            internal void PEaD()
            {
                sEam.icon = new BitmapImage(new Uri(hECL.BECh.EECs(unchecked(-2078429004 - -2081917568) ^ 3253194), UriKind.Relative));
            }
        }

        /// <summary>
        /// Same shape as yEap, holding dEaw and setting another fixed icon.
        /// </summary>
        private sealed class GEaI
        {
            public WE21 dEaw;

            static GEaI()
            {
                hECL.BECh.uEC7();
            }

            public GEaI()
            {
                IEJ6.jEJB.PE0K();
            }

            internal void pEak()
            {
                dEaw.icon = new BitmapImage(new Uri(hECL.BECh.EECs(376761963 ^ 376469141), UriKind.Relative));
            }
        }

        /// <summary>
        /// Same shape as yEap, holding mEaC and setting another fixed icon.
        /// </summary>
        private sealed class sEas
        {
            public WE21 mEaC;

            static sEas()
            {
                hECL.BECh.uEC7();
            }

            public sEas()
            {
                IEJ6.jEJB.PE0K();
            }

            internal void nEaj()
            {
                mEaC.icon = new BitmapImage(new Uri(hECL.BECh.EECs(-1422680504 ^ -1422457074), UriKind.Relative));
            }
        }

        /// <summary>
        /// Shows a message box owned by the window in vEaR and keeps the button pressed in eEau.
        /// The caller reads eEau after HEaJ returns.
        /// </summary>
        private sealed class FEaq
        {
            /// <summary>
            /// Result of the last HEaJ call. It stays at its default until HEaJ runs.
            /// </summary>
            public MessageBoxResult eEau;

            public BQ6F vEaR;

            static FEaq()
            {
                hECL.BECh.uEC7();
            }

            public FEaq()
            {
                IEJ6.jEJB.PE0K();
            }

            internal void HEaJ()
            {
                // The dialog's shape depends on iQzA(). When true it is a Yes/No question, so eEau
                // can be Yes or No. When false it is an OK-only notice, so eEau can only reflect
                // OK.
                if (LQxe.yQx7.iQzA())
                {
                    // Both variants pass the window as owner and gQMs.CQMW() as the caption
                    // argument, with false as the final argument.
                    eEau = LQqO.iQq1.VQqX(vEaR, HQb2.uQbp.LoadString(hECL.BECh.EECs(639307425 ^ 639312039)), hQMj.gQMs.CQMW(), MessageBoxButton.YesNo, LQqO.iQq1.MessageBoxImage.Question, false);
                }
                else
                {
                    eEau = LQqO.iQq1.VQqX(vEaR, HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(1297646057 + -259955095) ^ 1037583982)), hQMj.gQMs.CQMW(), MessageBoxButton.OK, LQqO.iQq1.MessageBoxImage.Asterisk, false);
                }
            }
        }

        private sealed partial class AEav
        {

            /// <summary>
            /// First of two long totals kept with the window reference JEaM. The instance
            /// constructor calls PE0K like the other helpers.
            /// </summary>
            public long aEaf;

            public long sEab;

            public BQ6F JEaM;


            public AEav()
                : base()
            {
                IEJ6.jEJB.PE0K();
            }
        }
    }
}
