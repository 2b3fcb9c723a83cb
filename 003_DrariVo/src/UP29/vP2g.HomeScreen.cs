/*
 * Refreshes the home screen of the main window. A home control is created on first use, then
 * filled with totals from shared scan state, text chosen by license and setup type, an OS icon and
 * label, and click handlers, and returned for display. The control is kept in a field and reused,
 * so each call resets the fonts, margins, inlines and handlers that an earlier call may have
 * changed. Three small click handlers forward to other window methods and log any exception
 * through IP12.gek with a tag string.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using UP29;
using PCCLEAN = UP29;
using PCClean = UP29;


namespace UP29
{
    public partial class vP2g : System.Windows.Window
    {
        #region HomeScreen_Event_Handler

        /// <summary>
        /// Forwards to TPVT. Any exception is logged with a fixed tag and swallowed, so the click
        /// never passes an error on to the WPF dispatcher.
        /// </summary>
        private void uPvh(object a, System.Windows.RoutedEventArgs
            c)
        {
            try
            {
                this.TPVT();
            }
            catch (Exception ex)
            {
                IP12.gek("BtnStopScan_Click()", ex.Message);
            }
        }

        private void nPvz(object a, System.Windows.RoutedEventArgs
            c)
        {
            try
            {
                // Marking the routed event handled before calling fPRc stops it from bubbling, so
                // parent elements do not also react to the click.
                c.Handled = true;
                fPRc("ActivateNow");
            }
            catch (Exception ex)
            {
                IP12.gek("LinkUnlockPro_Click() ", ex.Message);
            }
        }

        private void KPqW(object a, System.Windows.RoutedEventArgs c)
        {
            try
            {
                // rPBr runs before APwF in one try block. If rPBr throws, APwF is skipped and only
                // the message is logged.
                rPBr();
                APwF();
            }
            catch (Exception ex)
            {
                IP12.gek("ExportLog_Click() ", ex.Message);
            }
        }

        #endregion

        #region HomeScreen

        /// <summary>
        /// Builds or refreshes the home control and returns it. Once the control exists, callers
        /// get the same instance each time. If creating it throws, the exception is logged and the
        /// still-null field is returned.
        /// </summary>
        public QP0q.kP0v QPqP()
        {
            try
            {
                if (this.xPOK == null)
                    this.xPOK = new QP0q.kP0v();

                // UPcv is the sum of three shared counters. A value above zero switches the header
                // to a size display; otherwise the item count HPcB is shown.
                gPkG.GPkA.UPcv = gPkG.GPkA.zPQW + gPkG.GPkA.UPQU + gPkG.GPkA.HPcX;
                // HPcB is zeroed before the branches, so if a license query below throws, it is
                // left at 0 rather than holding a count from an earlier call.
                gPkG.GPkA.HPcB = 0;

                // HPcB depends on license and setup state. Take oPcc=2, fPcz=3, nPQu=1, SPQC=4,
                // tPei=5 and RPQ2=6. This branch and FullTrial both give 21.
                // NL_ONE_TIME_EMAIL_REGISTER drops RPQ2 and gives 15. Any other setup type also
                // drops oPcc and gives 13.
                if (gPkG.GPkA.NEDg.oED9() == true && gPkG.GPkA.NEDg.rEDl() ==
                    false)
                {
                    gPkG.GPkA.HPcB = gPkG.GPkA.oPcc + gPkG.GPkA.fPcz + gPkG.GPkA.nPQu + gPkG.GPkA.SPQC + KPeD.zPeL.tPei + gPkG.GPkA.RPQ2;
                }
                else
                {
                    if (gPkG.GPkA.uPf9() == H1A.M1t.eSetupType.FullTrial)
                    {
                        gPkG.GPkA.HPcB = gPkG.GPkA.oPcc + gPkG.GPkA.fPcz + gPkG.GPkA.nPQu + gPkG.GPkA.SPQC + KPeD.zPeL.tPei + gPkG.GPkA.RPQ2;
                    }
                    else if (gPkG.GPkA.uPf9() == H1A.M1t.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                    {
                        gPkG.GPkA.HPcB = gPkG.GPkA.oPcc + gPkG.GPkA.fPcz + gPkG.GPkA.nPQu + gPkG.GPkA.SPQC + KPeD.zPeL.tPei;
                    }
                    else
                    {
                        gPkG.GPkA.HPcB = gPkG.GPkA.fPcz + gPkG.GPkA.nPQu + gPkG.GPkA.SPQC + KPeD.zPeL.tPei;
                    }
                }

                // The value is read with an empty default. When no scan time is stored,
                // UcHomeLastScan is not touched here and keeps whatever text it already had.
                string sScanDateTime = Convert.ToString(gPCY.LPC3.EPCK("ScanDateTime", ""));

                this.xPOK.UcHome_status.Content = hPGs.BPGj.LoadString("IDS_SCAN_STATUS");

                if (!string.IsNullOrEmpty(sScanDateTime))
                {
                    this.xPOK.UcHomeLastScan.Text = string.Format("{0} {1}", hPGs.BPGj.LoadString("IDS_MSG_OVERVIEW_LASTSCAN_PERFORMED"), sScanDateTime);
                }

                this.xPOK.UCHomeHeaderText.Text = string.Format(hPGs.BPGj.LoadString("IDS_SYS_ANALYZE_REQ"));

               

                // UcHomeTotalJunkSize shows either a size formatted by rm8 or the raw item count.
                // The count wording uses the plural string only above 1, so both 0 and 1 get the
                // singular string.
                if (gPkG.GPkA.UPcv > 0)
                {
                    this.xPOK.UcHomeJunkOnPC.Text = hPGs.BPGj.LoadString("IDS_STR_HOME_JUNK_ON_PC");
                    this.xPOK.UcHomeTotalJunkSize.Content = Convert.ToString(OqG.PqA.rm8(gPkG.GPkA.UPcv));
                }
                else
                {
                    if (gPkG.GPkA.HPcB > 1)
                        this.xPOK.UcHomeJunkOnPC.Text = hPGs.BPGj.LoadString("IDS_SYSTEM_STATUS2");
                    else
                        this.xPOK.UcHomeJunkOnPC.Text = hPGs.BPGj.LoadString("IDS_SYSTEM_STATUS2_One");
                    this.xPOK.UcHomeTotalJunkSize.Content = Convert.ToString(gPkG.GPkA.HPcB);
                }

                // This brush is set before the branches. When HPcB is 0, both later branches
                // override it with white.
                this.xPOK.UcHomeTotalJunkSize.Foreground = this.GP1o;

                // Font size and margin are reset on every call because the zero-item branches
                // below change them on the reused control.
                this.xPOK.UcHomeJunkOnPC.FontSize = 15;
                this.xPOK.UcHomeJunkOnPC.Margin = new Thickness(3, 12, 0, 0);

                this.xPOK.UCHomeItemsRemLabel.Inlines.Clear();

                this.xPOK.UcHomeRecommendedAction.Content = hPGs.BPGj.LoadString("IDS_STR_HOME_RECOMMENDED_ACTION");
                this.xPOK.UcHomeFixNowLink.Inlines.Clear();
                this.xPOK.UcHomeFixNowLink.Inlines.Add(hPGs.BPGj.LoadString("IDS_MSG_UPGRADE_NOW_NAG_FIX_NOW"));

                this.xPOK.UCHomeItemsRemLabel_status.Inlines.Clear();

                // When items are found, UCHomeItemsRemLabel_status shows the count in the GP1o
                // brush, followed by plural or singular text. For example, HPcB=1 gives "1" plus
                // IDS_SYSTEM_STATUS3_1. Label 2 is shown and label 3 is filled with the rm8 size
                // only when UPcv is above zero.
                if (gPkG.GPkA.HPcB > 0)
                {
                    if (gPkG.GPkA.HPcB > 1)
                        this.xPOK.UCHomeItemsRemLabel.Inlines.Add(string.Concat(gPkG.GPkA.HPcB, " ", hPGs.BPGj.LoadString("IDS_SYSTEM_STATUS3")));
                    else
                        this.xPOK.UCHomeItemsRemLabel.Inlines.Add(string.Concat(gPkG.GPkA.HPcB, " ", hPGs.BPGj.LoadString("IDS_SYSTEM_STATUS3_1")));
                    this.xPOK.UCHomeItemsRemLabel_status.Inlines.Clear();

                    if (gPkG.GPkA.HPcB > 1)
                    {
                        this.xPOK.UCHomeItemsRemLabel_status.Inlines.Add(new Run(gPkG.GPkA.HPcB.ToString()) { Foreground = GP1o });
                        this.xPOK.UCHomeItemsRemLabel_status.Inlines.Add(new Run(" " + hPGs.BPGj.LoadString("IDS_SYSTEM_STATUS3")) { });

                        this.xPOK.UCHomeItemsRemLabel2.Visibility = System.Windows.Visibility.Collapsed;
                        this.xPOK.UCHomeItemsRemLabel3.Inlines.Clear();

                        if (gPkG.GPkA.UPcv > 0)
                        {
                            this.xPOK.UCHomeItemsRemLabel2.Visibility = System.Windows.Visibility.Visible;
                            this.xPOK.UCHomeItemsRemLabel3.Inlines.Add(new Run(System.Convert.ToString(OqG.PqA.rm8(gPkG.GPkA.UPcv)) + " " + hPGs.BPGj.LoadString("IDS_STR_HOME_HEADER_DESC_TEXT")) { Foreground = (SolidColorBrush)(new BrushConverter().ConvertFrom("#000000")) });
                        }
						
                    }
                    else
                    {
                        this.xPOK.UCHomeItemsRemLabel_status.Inlines.Add(new Run(gPkG.GPkA.HPcB.ToString()) { Foreground = GP1o });
                        this.xPOK.UCHomeItemsRemLabel_status.Inlines.Add(new Run(" " + hPGs.BPGj.LoadString("IDS_SYSTEM_STATUS3_1")) { });

                        this.xPOK.UCHomeItemsRemLabel2.Visibility = System.Windows.Visibility.Collapsed;
                        this.xPOK.UCHomeItemsRemLabel3.Inlines.Clear();

                        if (gPkG.GPkA.UPcv > 0)
                        {
                            this.xPOK.UCHomeItemsRemLabel2.Visibility = System.Windows.Visibility.Visible;
                            this.xPOK.UCHomeItemsRemLabel3.Inlines.Add(new Run( System.Convert.ToString(OqG.PqA.rm8(gPkG.GPkA.UPcv))+" "+ hPGs.BPGj.LoadString("IDS_STR_HOME_HEADER_DESC_TEXT")) { Foreground = (SolidColorBrush)(new BrushConverter().ConvertFrom("#000000")) });
                        }
						
                    }
                }
                else
                {
                    // With no items, the fix-now link text becomes a scan-now prompt. The handler
                    // attached to this link further down stays the same.
                    this.xPOK.UcHomeFixNowLink.Inlines.Clear();
                    this.xPOK.UcHomeFixNowLink.Inlines.Add(hPGs.BPGj.LoadString("IDS_LINK_SCAN_NOW"));

                    // This not-scanned-yet state needs all three conditions: uv8 contains
                    // "firstinstall", it does not contain "autoscan", and pPc7 is true. If any one
                    // fails, the up-to-date state below is shown.
                    if ((AVo.gVH.uv8.Contains("firstinstall") && !AVo.gVH.uv8.Contains("autoscan")) && gPkG.GPkA.pPc7){
                        this.xPOK.UcHomeTotalJunkSize.Foreground = (SolidColorBrush)(new BrushConverter().ConvertFrom("#FFFFFF"));
                        this.xPOK.UCHomeItemsRemLabel_status.Inlines.Clear();
                        this.xPOK.UCHomeItemsRemLabel_status.Inlines.Add(new Run(hPGs.BPGj.LoadString("IDS_MSG_OVERVIEW_LASTSCANPERFORMED")) { Foreground = (SolidColorBrush)(new BrushConverter().ConvertFrom("#000000")) });
                        this.xPOK.UcHomeTotalJunkSize.Content = hPGs.BPGj.LoadString("IDS_STR_STARTUP_STATUS");
                        this.xPOK.UcHomeJunkOnPC.Text = hPGs.BPGj.LoadString("IDS_STARTUP_LOCATION_UNKNOWN");
                        this.xPOK.UcHomeJunkOnPC.Margin = new Thickness(3, 12, 0, 0);
                        this.xPOK.UcHomeJunkOnPC.FontSize = 17;
                        this.xPOK.UCHomeItemsRemLabel.Inlines.Clear();
                        this.xPOK.UCHomeItemsRemLabel.Inlines.Add(new Run(hPGs.BPGj.LoadString("IDS_MSG_OVERVIEW_LASTSCANPERFORMED")) { Foreground = (SolidColorBrush)(new BrushConverter().ConvertFrom("#000000")) });
                        this.xPOK.UCHomeItemsRemLabel2.Visibility = System.Windows.Visibility.Collapsed;
                        this.xPOK.UCHomeItemsRemLabel3.Inlines.Clear();
                        this.xPOK.UcHomeLastScan.Text = string.Format("{0} {1}", hPGs.BPGj.LoadString("IDS_MSG_OVERVIEW_LASTSCAN_PERFORMED"), hPGs.BPGj.LoadString("IDS_NOTSCAN_YET"));
                    }
                    else  {
                        // In the up-to-date state the size label is blanked. The junk text is
                        // enlarged and pulled up with a negative top margin to fill the freed
                        // space.
                        this.xPOK.UcHomeTotalJunkSize.Foreground = (SolidColorBrush)(new BrushConverter().ConvertFrom("#FFFFFF"));
                        this.xPOK.UcHomeTotalJunkSize.Content = "";
                        this.xPOK.UcHomeJunkOnPC.Margin = new Thickness(0, -12, 0, 0);
                        this.xPOK.UcHomeJunkOnPC.FontSize = 20;
                        this.xPOK.UcHomeJunkOnPC.Text = hPGs.BPGj.LoadString("IDS_STR_PC_UP_TO_DATE_1") + " " + hPGs.BPGj.LoadString("IDS_STR_PC_UP_TO_DATE_2");
                        this.xPOK.UCHomeItemsRemLabel2.Visibility = System.Windows.Visibility.Collapsed;
                        this.xPOK.UCHomeItemsRemLabel3.Inlines.Clear();



                        // When wPPH is above zero, the all-items-fixed message is chosen instead
                        // of the no-unwanted-item message.
                        if (this.QP1b.wPPH() > 0)
                        {
                            this.xPOK.UCHomeItemsRemLabel.Inlines.Add(new Run(hPGs.BPGj.LoadString("IDS_MSG_OVERVIEW_ALL_ITEMS_Fixed")) { Foreground = (SolidColorBrush)(new BrushConverter().ConvertFrom("#000000")) });
                        }
                        else
                        {
                            this.xPOK.UCHomeItemsRemLabel.Inlines.Add(new Run(hPGs.BPGj.LoadString("IDS_MSG_OVERVIEW_NO_POTENTIALLY_UNWANTED_ITEM")) { Foreground = (SolidColorBrush)(new BrushConverter().ConvertFrom("#000000")) });
                        }
                        this.xPOK.UCHomeItemsRemLabel_status.Inlines.Clear();
                        // The language code is lowercased before comparing. Any code other than
                        // "en" gets the no-item-found string; no language object counts as "en".
                        if (IPAP.LPAW.iPAd() != null && IPAP.LPAW.iPAd().VPAI().ToLower() != "en")
                        {
                            this.xPOK.UCHomeItemsRemLabel_status.Inlines.Add(new Run(hPGs.BPGj.LoadString("IDS_MSG_RESULT_REPAIR_NO_ITEM_FOUND")) { Foreground = (SolidColorBrush)(new BrushConverter().ConvertFrom("#000000")) });
                        }
                        else
                        {
                            this.xPOK.UCHomeItemsRemLabel_status.Inlines.Add(new Run(hPGs.BPGj.LoadString("IDS_MSG_OVERVIEW_NO_POTENTIALLY_UNWANTED_ITEM")) {Foreground=(SolidColorBrush)(new BrushConverter().ConvertFrom("#000000")) });
                        }

                        if (UP29.IPAP.LPAW.iPAd() != null && IPAP.LPAW.iPAd().VPAI().ToLower() !=
                            "en")
                        {
                            // Only non-English codes reach this switch. The listed codes get a
                            // tighter margin and a fixed 200 width for longer text. "de" only
                            // shrinks the font to 15. Any other code keeps the -12 margin and size
                            // 20 set above. Width is not reset anywhere in this method, so it
                            // stays 200 on later calls.
                            switch (IPAP.LPAW.iPAd().VPAI().ToLower())
                            {
                                case "es":
                                case "ru":
                                case "sv":
                                case "da":
                                case "fi":
                                case "ja":
                                case "ptbr":
                                    this.xPOK.UcHomeJunkOnPC.Margin = new Thickness(0, -15, 0, 0);
                                    this.xPOK.UcHomeJunkOnPC.FontSize = 20;
                                    this.xPOK.UcHomeJunkOnPC.Width = 200;
                                    break;
                                case "de":
                                    this.xPOK.UcHomeJunkOnPC.FontSize = 15;
                                    break;
                            }
                        }
                    }
                }

                // This runs after every branch. Whatever text the branches put into
                // UCHomeItemsRemLabel is replaced by the start-scan description, and labels 2 and
                // 3 end collapsed in every case. Only UCHomeItemsRemLabel_status keeps
                // branch-specific text.
                this.xPOK.UCHomeItemsRemLabel.Inlines.Clear();
                this.xPOK.UCHomeItemsRemLabel.Inlines.Add(hPGs.BPGj.LoadString("IDS_SPC_STARTSCAN_DESC"));

                this.xPOK.UCHomeItemsRemLabel2.Visibility = System.Windows.Visibility.Collapsed;
                this.xPOK.UCHomeItemsRemLabel3.Visibility = System.Windows.Visibility.Collapsed;

                this.xPOK.StartScanBtn.Content = hPGs.BPGj.LoadString("IDS_BTN_StartScanNow");

                this.xPOK.UCHome_ScanDesc.Text = hPGs.BPGj.LoadString("IDS_STR_HOME_SCAN_DESC");

                // This test is the exact negation of the first license test above. This branch
                // sets upgrade wording, a filled license status line and a visible buy button. The
                // other branch hides the button, leaves the license line empty and shifts the
                // margins of the OS icon, OS name and help text.
                if (gPkG.GPkA.NEDg.oED9() == false ||gPkG.GPkA.NEDg.rEDl() == true)
                {
                    this.xPOK.UpgradeNow.Content = hPGs.BPGj.LoadString("IDS_STR_HOME_UPGRADE_TEXT");
                    this.xPOK.HomeFeature1.Content = hPGs.BPGj.LoadString("IDS_STR_HOME_FEATURE1");
                    this.xPOK.HomeFeature2.Content = hPGs.BPGj.LoadString("IDS_STR_HOME_FEATURE2");
                    this.xPOK.HomeFeature3.Content = hPGs.BPGj.LoadString("IDS_STR_HOME_FEATURE3");
                    this.ePqE(false);
                    this.xPOK.btnBuyNow.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    this.xPOK.UpgradeNow.Content = hPGs.BPGj.LoadString("IDS_STR_HOME_REGISTERVERSION_TITLE");
                    this.xPOK.HomeFeature1.Content = hPGs.BPGj.LoadString("IDS_STR_HOME_FEATURE1");
                    this.xPOK.HomeFeature2.Content = hPGs.BPGj.LoadString("IDS_STR_HOME_FEATURE4");
                    this.xPOK.HomeFeature3.Content = hPGs.BPGj.LoadString("IDS_STR_HOME_FEATURE2");
                    this.xPOK.btnBuyNow.Visibility = System.Windows.Visibility.Collapsed;
                    this.ePqE(true);
                    this.xPOK.imgWindowsIcon.Margin = new Thickness(0, 30, 11, 0);
                    this.xPOK.lblosName.Margin = new Thickness(0, 15, 11, 0);
                    this.xPOK.tbNeedAnyHelp.Margin = new Thickness(0, -10, 11, 0);
                }

                // The value starts as other and is then replaced by the result of gB4. The switch
                // maps each value to an icon and a name from eOSFullName with underscores turned
                // into spaces, so Windows_10 becomes "Windows 10". A value with no case leaves the
                // previous icon and name in place.
                PCCLEAN.p6u.m6y.eOS _eOS = PCCLEAN.p6u.m6y.eOS.other;


                _eOS = PCCLEAN.YBY.OB3.gB4();


                switch (_eOS)
                {
                    case PCCLEAN.p6u.m6y.eOS.other:
                        this.xPOK.imgWindowsIcon.Source = new BitmapImage(new Uri("../Resources/Latest/windows-7-2.png", UriKind.Relative));
                        this.xPOK.lblosName.Content = PCCLEAN.p6u.m6y.eOSFullName.Unknown.ToString().Replace("_", " ");
                        break;
                    case PCCLEAN.p6u.m6y.eOS.win7:
                        this.xPOK.imgWindowsIcon.Source = new BitmapImage(new Uri("../Resources/Latest/windows-7.png", UriKind.Relative));
                        this.xPOK.lblosName.Content = PCCLEAN.p6u.m6y.eOSFullName.Windows_7.ToString().Replace("_", " ");
                        break;
                    case PCCLEAN.p6u.m6y.eOS.win8:
                        this.xPOK.imgWindowsIcon.Source = new BitmapImage(new Uri("../Resources/Latest/windows-8.png", UriKind.Relative));
                        this.xPOK.lblosName.Content = PCCLEAN.p6u.m6y.eOSFullName.Windows_8.ToString().Replace("_", " ");
                        break;
                    case PCCLEAN.p6u.m6y.eOS.win10:
                        this.xPOK.imgWindowsIcon.Source = new BitmapImage(new Uri("../Resources/Latest/widnows-10.png", UriKind.Relative));
                        this.xPOK.lblosName.Content =  PCCLEAN.p6u.m6y.eOSFullName.Windows_10.ToString().Replace("_", " ");
                        break;
                    default:
                        break;
                }

                // The same renew or unlock text goes to the home control's button and to the
                // window's two buttons. Only the renew branch sets the 55-pixel left margin. The
                // unlock branch leaves margins as they are, so after a renew display they stay at
                // 55.
                if (gPkG.GPkA.NEDg.rEDl())
                {
                    this.xPOK.btnBuyNowText.Text = hPGs.BPGj.LoadString("IDS_BTN_RENEW_NOW");
                    this.btnBuyNowText.Text = hPGs.BPGj.LoadString("IDS_BTN_RENEW_NOW");
                    this.btnBuyNowText1.Text = hPGs.BPGj.LoadString("IDS_BTN_RENEW_NOW");
                    this.xPOK.btnBuyNowText.Margin = new Thickness(55, 0, 0, 0);
                    this.btnBuyNowText.Margin = new Thickness(55, 0, 0, 0);
                    this.btnBuyNowText1.Margin = new Thickness(55, 0, 0, 0);
                }
                else
                {
                    this.xPOK.btnBuyNowText.Text = hPGs.BPGj.LoadString("IDS_STR_HOME_UNLOCK_TO_PRO");
                    this.btnBuyNowText.Text = hPGs.BPGj.LoadString("IDS_STR_HOME_UNLOCK_TO_PRO");
                    this.btnBuyNowText1.Text = hPGs.BPGj.LoadString("IDS_STR_HOME_UNLOCK_TO_PRO");
                }

                this.xPOK.LinkNeedHelp.Inlines.Clear();
                this.xPOK.LinkNeedHelp.Inlines.Add(hPGs.BPGj.LoadString("IDS_STR_HOME_NEED_HELP"));

                // Each handler is removed before it is added because the control is reused across
                // calls. Removing a delegate that is not attached does nothing, and two delegates
                // for the same instance method compare equal. Repeated calls therefore never stack
                // a second subscription.
                this.xPOK.LinkNeedHelp.Click -= new RoutedEventHandler(this.fPqB);
                this.xPOK.LinkNeedHelp.Click += new RoutedEventHandler(this.fPqB);

                this.xPOK.StartScanBtn.Click -= new RoutedEventHandler(this.bPBI);
                this.xPOK.StartScanBtn.Click += new RoutedEventHandler(this.bPBI);

                this.xPOK.btnBuyNow.Click -= new RoutedEventHandler(this.oPv6);
                this.xPOK.btnBuyNow.Click += new RoutedEventHandler(this.oPv6);

                this.xPOK.UcHomeFixNowLink.Click -= new System.Windows.RoutedEventHandler(this.zPqR);
                this.xPOK.UcHomeFixNowLink.Click += new System.Windows.RoutedEventHandler(this.zPqR);

                // These three calls run only after every field above is set. Because they share
                // the same try block, an exception anywhere earlier skips them.
                this.YPq2();
                this.TPvy(false);
                this.RPqb();
            }
            catch (Exception ex)
            {
                // The failure is logged and swallowed, and the control is returned partly updated.
                IP12.gek("loadHomeControl() ", ex.Message);
            }
            return xPOK;
        }

        /// <summary>
        /// When a is false, the status caption and the unregistered text are written as separate
        /// runs, the second in semibold. When a is true, as in the branch that hides the buy
        /// button, the line is left empty.
        /// </summary>
        private void ePqE(bool a)
        {
            // The line is cleared first so that repeated calls do not append a second copy of the
            // status text.
            this.xPOK.LicenseStatus.Inlines.Clear();
            if (!a)
            {
               
               
                this.xPOK.LicenseStatus.Inlines.Add(new Run( hPGs.BPGj.LoadString("IDS_STR_LICENSE_STATUS")));
                this.xPOK.LicenseStatus.Inlines.Add(new Run(" " + hPGs.BPGj.LoadString("IDS_PB_UNREGISTERED")) {FontWeight=FontWeights.SemiBold  });
            }

        }

        #endregion
    }
}
