/*
 * Switches the main window between its unregistered and registered layouts, and updates tabs,
 * buttons, progress text and result counts as a scan or an update runs. It reads shared counters
 * and flags on gPkG.GPkA and KPeD.zPeL, and reads and writes settings through gPCY.LPC3, which
 * takes a RegistryValueKind. wPmP zeroes those counters, disables the menu and records
 * ScanDateTime; VPme, LPmC and EPm0 later read the counters to build counts, tab tags and singular
 * or plural wording. XPmU and DPmu disable and re-enable the same set of controls. pPmq builds the
 * update window wP16, NPmm shows it as a dialog, and UPmO closes it and may resume work. Child
 * views such as uPOs, hPOd, DPOF, CPOn, KPO4 and zPOa can be null, so most methods test them
 * before touching their controls.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
namespace UP29
{
    public partial class vP2g : Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        /// <summary>
        /// Chooses a layout from the setup type returned by uPf9. FullTrial and
        /// NL_ONE_TIME_EMAIL_REGISTER both show the registered panels together with the buy text;
        /// the second also hides the identity tab and fixes the footer height. Every other value
        /// gets the unregistered layout.
        /// </summary>
        private void FPqh()
        {
            H1A.M1t.eSetupType setupType = gPkG.GPkA.uPf9();
            if ((setupType == H1A.M1t.eSetupType.FullTrial)) {
                TbUnlockNow.Visibility = System.Windows.Visibility.Collapsed;
                TbMalwareProtection.Visibility = System.Windows.Visibility.Visible;
                TbIdentityProtection.Visibility = System.Windows.Visibility.Visible;
                TbRescueCentre.Visibility = System.Windows.Visibility.Visible;
                RegisteredFooterPanel.Visibility = System.Windows.Visibility.Visible;
                pnlNotRegister.Visibility = System.Windows.Visibility.Collapsed;
                pnlIsRegister.Visibility = System.Windows.Visibility.Visible;
                TxtRegisteredVersion.Visibility = System.Windows.Visibility.Collapsed;
                TxtRegisteredIcon.Visibility = System.Windows.Visibility.Collapsed;
                chkforupdate.Visibility = System.Windows.Visibility.Collapsed;
                btnBuyNowText_New.Visibility = System.Windows.Visibility.Visible;
                TxtUnlockNow2.Visibility = System.Windows.Visibility.Visible;
            }
            else if ((setupType == H1A.M1t.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)) {
                TbUnlockNow.Visibility = System.Windows.Visibility.Collapsed;
                TbMalwareProtection.Visibility = System.Windows.Visibility.Visible;
                TbIdentityProtection.Visibility = System.Windows.Visibility.Collapsed;
                TbRescueCentre.Visibility = System.Windows.Visibility.Visible;
                RegisteredFooterPanel.Visibility = System.Windows.Visibility.Visible;
                pnlNotRegister.Visibility = System.Windows.Visibility.Collapsed;
                pnlIsRegister.Visibility = System.Windows.Visibility.Visible;
                TxtRegisteredVersion.Visibility = System.Windows.Visibility.Collapsed;
                TxtRegisteredIcon.Visibility = System.Windows.Visibility.Collapsed;
                chkforupdate.Visibility = System.Windows.Visibility.Collapsed;
                btnBuyNowText_New.Visibility = System.Windows.Visibility.Visible;
                TxtUnlockNow2.Visibility = System.Windows.Visibility.Visible;
                // This height is set only in this branch, so later calls to the other branches or
                // to nPqz leave it at 176.
                RegisteredFooterPanel.Height = 176;
            }
            else {
                TbUnlockNow.Visibility = System.Windows.Visibility.Visible;
                TbMalwareProtection.Visibility = System.Windows.Visibility.Collapsed;
                TbIdentityProtection.Visibility = System.Windows.Visibility.Collapsed;
                RegisteredFooterPanel.Visibility = System.Windows.Visibility.Collapsed;
                TbRescueCentre.Visibility = System.Windows.Visibility.Collapsed;
                // Only this branch changes IsEnabled on the footer panel. Neither registered
                // branch nor nPqz sets it back to true.
                RegisteredFooterPanel.IsEnabled = false;
                pnlNotRegister.Visibility = System.Windows.Visibility.Visible;
                pnlIsRegister.Visibility = System.Windows.Visibility.Collapsed;
                btnBuyNowText_New.Visibility = System.Windows.Visibility.Collapsed;
                TxtUnlockNow2.Visibility = System.Windows.Visibility.Collapsed;
                // With xPOK null, only the window-level controls change here and the home view
                // text is not touched.
                if ((xPOK != null)) {
                    xPOK.UpgradeNow.Content = hPGs.BPGj.LoadString("IDS_STR_HOME_UPGRADE_TEXT");
                    xPOK.HomeFeature1.Content = hPGs.BPGj.LoadString("IDS_STR_HOME_FEATURE1");
                    xPOK.HomeFeature2.Content = hPGs.BPGj.LoadString("IDS_STR_HOME_FEATURE2");
                    xPOK.HomeFeature3.Content = hPGs.BPGj.LoadString("IDS_STR_HOME_FEATURE3");
                    // ePqE gets false here and true in nPqz, matching the unregistered and
                    // registered home texts.
                    ePqE(false);
                    xPOK.btnBuyNow.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }
        
        /// <summary>
        /// Applies the fully registered layout whatever the setup type. All three protection tabs,
        /// the registered version text and icon and the update check are shown; both buy entries
        /// are hidden.
        /// </summary>
        private void nPqz()
        {
            TxtUnlockNow2.Visibility = System.Windows.Visibility.Collapsed;
            TbUnlockNow.Visibility = System.Windows.Visibility.Collapsed;
            TbMalwareProtection.Visibility = System.Windows.Visibility.Visible;
            TbIdentityProtection.Visibility = System.Windows.Visibility.Visible;
            TbRescueCentre.Visibility = System.Windows.Visibility.Visible;
            RegisteredFooterPanel.Visibility = System.Windows.Visibility.Visible;
            pnlNotRegister.Visibility = System.Windows.Visibility.Collapsed;
            pnlIsRegister.Visibility = System.Windows.Visibility.Visible;
            btnBuyNowText_New.Visibility = System.Windows.Visibility.Collapsed;
            TxtRegisteredVersion.Visibility = System.Windows.Visibility.Visible;
            TxtRegisteredIcon.Visibility = System.Windows.Visibility.Visible;
            chkforupdate.Visibility = System.Windows.Visibility.Visible;
            TxtUnlockNow2.Visibility = System.Windows.Visibility.Collapsed;
            if ((xPOK != null)) {
                xPOK.UpgradeNow.Content = hPGs.BPGj.LoadString("IDS_STR_HOME_REGISTERVERSION_TITLE");
                xPOK.HomeFeature1.Content = hPGs.BPGj.LoadString("IDS_STR_HOME_FEATURE1");
                xPOK.HomeFeature2.Content = hPGs.BPGj.LoadString("IDS_STR_HOME_FEATURE4");
                xPOK.HomeFeature3.Content = hPGs.BPGj.LoadString("IDS_STR_HOME_FEATURE2");
                ePqE(true);
                xPOK.btnBuyNow.Visibility = System.Windows.Visibility.Collapsed;
                // Margins are changed only here. FPqh never resets them, so they stay on this xPOK
                // instance.
                xPOK.imgWindowsIcon.Margin = new Thickness(0, 30, 11, 0);
                xPOK.lblosName.Margin = new Thickness(0, 15, 11, 0);
                xPOK.tbNeedAnyHelp.Margin = new Thickness(0, -10, 11, 0);
            }
        }
        
        /// <summary>
        /// Takes the automatic scan path only when uv8 contains "autoscan" or "sco". kP1n is
        /// disabled as soon as that match is found, whether or not a scan then starts.
        /// </summary>
        private void qPmW()
        {
            if (((AVo.gVH.uv8.Contains("autoscan") == true) 
                        || (AVo.gVH.uv8.Contains("sco") == true))) {
                kP1n.Enabled = false;
                // The scan runs only when the AutoScanLaunch setting reads exactly "1". Any other
                // value, including the default used when the setting is absent, skips it.
                string text = System.Convert.ToString(gPCY.LPC3.EPCK("AutoScanLaunch", ""));
                if ((text == "1")) {
                    p6u.m6y.eUpdateStatus status = p6u.m6y.eUpdateStatus.None;
                    // When uv8 also contains "firstinstall", Kjk is not called and status stays
                    // None, so the scan proceeds.
                    if (!AVo.gVH.uv8.Contains("firstinstall")) {
                        status = aPJY.Kjk(false, true);
                    }
                    
                    p6u.m6y.eUpdateStatus eUpdateStatus = status;
                    // Only NewAppUpdateAvailable stops the scan. None or any other status clears
                    // YP1y, sets aPJC and calls WP2c(true).
                    if (((eUpdateStatus == p6u.m6y.eUpdateStatus.NewAppUpdateAvailable) 
                                == false)) {
                        YP1y = false;
                        aPJC = true;
                        WP2c(true);
                    }
                }
            }
        }

        /// <summary>
        /// Zeroes the five gPkG.GPkA counters and KPeD.zPeL.tPei and clears two flags, so the
        /// result renderers later count from zero. It then locks the menu and stores the time and
        /// two zeroed status values.
        /// </summary>
        private void wPmP()
        {
            gPkG.GPkA.HPcB = 0L;
            gPkG.GPkA.oPcc = 0L;
            gPkG.GPkA.fPcz = 0L;
            gPkG.GPkA.zPQW = 0L;
            gPkG.GPkA.pPcw = 0L;
            KPeD.zPeL.tPei = 0L;
            gPkG.GPkA.UPQR = false;
            gPkG.GPkA.wPQw = false;
            if ((oPOk != null)) {
                // kXe(false) here pairs with the kXe(true) call in IPm8.
                oPOk.kXe(false);
            }
            
            // The menu button and menu stay disabled until DPmu turns them back on.
            btnShowMenu.IsEnabled = false;
            menu.IsEnabled = false;
            gPCY.LPC3.YPCM("ScanDateTime", DateTime.Now, Microsoft.Win32.RegistryValueKind.String);
            gPCY.LPC3.YPCM("RCPScanStatus", "0", Microsoft.Win32.RegistryValueKind.String);
            gPCY.LPC3.YPCM("ALLScanStatus", "0", Microsoft.Win32.RegistryValueKind.String);
        }

        private void XPmE()
        {
            if ((uPOs != null)) {
                uPOs.ScanningGif.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Asks the Yes/No question from IDS_REQUIRE_REBOOT. Yes logs a line and calls YPJj.DKz(6);
        /// any other answer clears gvj.
        /// </summary>
        private void qPmb()
        {
            MessageBoxResult boxResult = MessageBoxResult.Cancel;
            boxResult = LPH3.EPHJ.aPHa(this, hPGs.BPGj.LoadString("IDS_REQUIRE_REBOOT"), gPkG.GPkA.KPfb(), MessageBoxButton.YesNo, LPH3.EPHJ.MessageBoxImage.Question, false);
            if ((boxResult == MessageBoxResult.Yes)) {
                IP12.nef("SPC Malware Scan - Rebooting System");
                YPJj.DKz(6);
            }
            else {
                AVo.gVH.gvj = false;
            }
        }

        /// <summary>
        /// Same prompt pattern as qPmb, but with IDS_NEED_LOGOFF_SYS. Yes calls DKz(4); any other
        /// answer clears jvs.
        /// </summary>
        private void HPm5()
        {
            MessageBoxResult boxResult = MessageBoxResult.Cancel;
            boxResult = LPH3.EPHJ.aPHa(this, hPGs.BPGj.LoadString("IDS_NEED_LOGOFF_SYS"), gPkG.GPkA.KPfb(), MessageBoxButton.YesNo, LPH3.EPHJ.MessageBoxImage.Question, false);
            if ((boxResult == MessageBoxResult.Yes)) {
                IP12.nef("SPC Malware Scan - Force Log Off System");
                YPJj.DKz(4);
            }
            else {
                AVo.gVH.jvs = false;
            }
        }
        
        private void NPmy()
        {
            // SelectedIndex is zero-based, so 1 selects the second tab.
            APCTabControl.SelectedIndex = 1;
        }

        /// <summary>
        /// Re-enables exactly what XPmU disables. The DPOF buttons, pnlNotRegister, chkforupdate,
        /// btnBuyNowText_New and the KPO4 and zPOa views change only when DPOF exists, so with DPOF
        /// null they keep their current state.
        /// </summary>
        private void DPmu()
        {
            TbSystemStatus.IsEnabled = true;
            btnShowMenu.IsEnabled = true;
            menu.IsEnabled = true;

            // LinkUnlockPro is enabled on its own here, even when DPOF is null and the KPO4 view
            // itself is left as it is.
            if ((((KPO4 != null) 
                        && (KPO4.LinkUnlockPro != null)) == true)) {
                KPO4.LinkUnlockPro.IsEnabled = true;
            }
            
            if ((((zPOa != null) 
                        && (zPOa.LinkUnlockPro != null)) == true)) {
                zPOa.LinkUnlockPro.IsEnabled = true;
            }
            
            if ((DPOF != null)) {
                DPOF.btnRescan.IsEnabled = true;
                DPOF.btnCleanNow.IsEnabled = true;
                DPOF.btnCleanNowUpper.IsEnabled = true;
                DPOF.alreadyHaveKey.IsEnabled = true;
                DPOF.ExportLog.IsEnabled = true;
                pnlNotRegister.IsEnabled = true;
                chkforupdate.IsEnabled = true;
                btnBuyNowText_New.IsEnabled = true;
                if ((KPO4 != null)) {
                    KPO4.IsEnabled = true;
                }
                
                if ((zPOa != null)) {
                    zPOa.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Locks the window while work is running by disabling the system status tab, the menu, the
        /// unlock links and, when DPOF exists, the scan result actions. DPmu undoes every one of
        /// these settings.
        /// </summary>
        private void XPmU()
        {
            TbSystemStatus.IsEnabled = false;
            btnShowMenu.IsEnabled = false;
            menu.IsEnabled = false;

            if ((((KPO4 != null) 
                        && (KPO4.LinkUnlockPro != null)) == true)) {
                KPO4.LinkUnlockPro.IsEnabled = false;
            }
            
            if ((((zPOa != null) 
                        && (zPOa.LinkUnlockPro != null)) == true)) {
                zPOa.LinkUnlockPro.IsEnabled = false;
            }
            
            if ((DPOF != null)) {
                DPOF.btnRescan.IsEnabled = false;
                DPOF.btnCleanNow.IsEnabled = false;
                DPOF.btnCleanNowUpper.IsEnabled = false;
                DPOF.alreadyHaveKey.IsEnabled = false;
                DPOF.ExportLog.IsEnabled = false;
                pnlNotRegister.IsEnabled = false;
                chkforupdate.IsEnabled = false;
                btnBuyNowText_New.IsEnabled = false;
                if ((KPO4 != null)) {
                    KPO4.IsEnabled = false;
                }
                
                if ((zPOa != null)) {
                    zPOa.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Creates hPOd on first use, then binds the malware result list. Whether the list is empty
        /// is judged from qPJA, but the items shown come from oPJi.
        /// </summary>
        private void VPmT()
        {
            if ((hPOd == null)) {
                hPOd = new kPpe.FPpr();
            }

            if ((qPJA.Count == 0)) {
                hPOd.MalwareResultListView.ItemsSource = null;
                // With no results the list is unbound and cleaning is disabled.
                hPOd.MalCleanBtn.IsEnabled = false;
            }
            else {
                // Clearing ItemsSource first makes WPF rebind even when oPJi is the same instance
                // as before.
                hPOd.MalwareResultListView.ItemsSource = null;
                hPOd.MalwareResultListView.ItemsSource = this.oPJi;
                hPOd.MalCleanBtn.IsEnabled = true;
                // GetDefaultView returns the shared view for oPJi. Clearing its groupings before
                // adding ItemScanArea keeps repeated calls from stacking a second grouping level.
                System.Windows.Data.CollectionView collectionView = (System.Windows.Data.CollectionView)(System.Windows.Data.CollectionViewSource.GetDefaultView(hPOd.MalwareResultListView.ItemsSource));
                System.Windows.Data.PropertyGroupDescription propertyGroupDescription = new System.Windows.Data.PropertyGroupDescription("ItemScanArea");
                collectionView.GroupDescriptions.Clear();
                collectionView.GroupDescriptions.Add(propertyGroupDescription);
            }

            // RPVs and SPqC run whether or not any results exist.
            RPVs();
            SPqC();
        }

        /// <summary>
        /// Hides the close button on the update window if that window exists; FPmr shows it again.
        /// </summary>
        private void fPmI()
        {
            if ((wP16 != null)) {
                wP16.btnUpdateClose.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        private void FPmr()
        {
            if ((wP16 != null)) {
                wP16.btnUpdateClose.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Renders the malware count oPcc as a coloured number followed by a singular or plural
        /// word, sets the count on the malware tab and updates the uPOs summary. For example, oPcc
        /// = 3 gives "3 " plus string22, Tag 3 and the IDS_MSG_RESULT_REPAIR_ITEMS text.
        /// </summary>
        private void VPme()
        {
            if ((gPkG.GPkA.oPcc > 1L)) {
                if ((hPOd != null)) {
                    hPOd.txtMalEntries.Inlines.Clear();
                    hPOd.txtMalEntries.Inlines.Add(new Run((gPkG.GPkA.oPcc + " ")) {
                        Foreground = GP1o,
                    });
                    // oPcc is already above 1 inside this branch, so string22 is the word that
                    // gets added.
                    if ((gPkG.GPkA.oPcc > 1L)) {
                        hPOd.txtMalEntries.Inlines.Add(new Run(hPGs.BPGj.LoadString("string22")));
                    }
                    else {
                        hPOd.txtMalEntries.Inlines.Add(new Run(hPGs.BPGj.LoadString("IDS_STR_Item")));
                    }
                }

                TbMalwareProtection.Tag = gPkG.GPkA.oPcc;
                if ((uPOs != null)) {
                    uPOs.ItemViewDetails.Text = string.Format(hPGs.BPGj.LoadString("IDS_MSG_RESULT_REPAIR_ITEMS"), gPkG.GPkA.oPcc);
                    OPvc(uPOs, gPkG.GPkA.oPcc);
                }
            }
            else {
                // Handles counts of 1 or less. A count of 1 gives "1 " plus IDS_STR_Item, Tag 1
                // and the IDS_MSG_RESULT_REPAIR_ITEM text.
                if ((hPOd != null)) {
                    hPOd.txtMalEntries.Inlines.Clear();
                    hPOd.txtMalEntries.Inlines.Add(new Run((gPkG.GPkA.oPcc + " ")) {
                        Foreground = GP1o,
                    });
                    if ((gPkG.GPkA.oPcc > 1L)) {
                        hPOd.txtMalEntries.Inlines.Add(new Run(hPGs.BPGj.LoadString("string22")));
                    }
                    else {
                        hPOd.txtMalEntries.Inlines.Add(new Run(hPGs.BPGj.LoadString("IDS_STR_Item")));
                    }
                }

                // A count of zero clears Tag, so the tab carries no number.
                if ((gPkG.GPkA.oPcc == 0L)) {
                    TbMalwareProtection.Tag = null;
                }
                else {
                    TbMalwareProtection.Tag = gPkG.GPkA.oPcc;
                }
                if ((uPOs != null)) {
                    uPOs.ItemViewDetails.Text = string.Format(hPGs.BPGj.LoadString("IDS_MSG_RESULT_REPAIR_ITEM"), gPkG.GPkA.oPcc);
                    OPvc(uPOs, gPkG.GPkA.oPcc);
                }
            }

            if ((hPOd != null)) {
                // The category label uses the plural string when MPkf returns more than 1, and the
                // singular one for 0 or 1.
                int categeoryCount = gPkG.GPkA.MPkf();
                if ((categeoryCount > 1)) {
                    hPOd.tbCategoriesScanned.Text = (hPGs.BPGj.LoadString("IDS_STR_CATEGORY_SCANNED") + " ");
                }
                else {
                    hPOd.tbCategoriesScanned.Text = (hPGs.BPGj.LoadString("IDS_STR_CATEGORY_SCANNED_1") + " ");
                }

                hPOd.tbMalCategories.Text = System.Convert.ToString(categeoryCount);
            }
        }

        /// <summary>
        /// Does for the identity count RPQ2 what VPme does for malware, writing to NPOH,
        /// TbIdentityProtection and fPOj. For example, RPQ2 = 0 shows "0 " plus IDS_STR_Item and
        /// clears the tab Tag.
        /// </summary>
        private void LPmC()
        {
            if ((gPkG.GPkA.RPQ2 > 1)) {
                if ((NPOH != null)) {
                    NPOH.txtTotalTraces.Inlines.Clear();
                    NPOH.txtTotalTraces.Inlines.Add(new Run((gPkG.GPkA.RPQ2 + " ")) {
                        Foreground = GP1o,
                    });
                    if ((gPkG.GPkA.RPQ2 > 1)) {
                        NPOH.txtTotalTraces.Inlines.Add(new Run(hPGs.BPGj.LoadString("string22")));
                    }
                    else {
                        NPOH.txtTotalTraces.Inlines.Add(new Run(hPGs.BPGj.LoadString("IDS_STR_Item")));
                    }
                }

                TbIdentityProtection.Tag = gPkG.GPkA.RPQ2;
                if ((fPOj != null)) {
                    fPOj.ItemViewDetails.Text = string.Format(hPGs.BPGj.LoadString("IDS_MSG_RESULT_REPAIR_ITEMS"), gPkG.GPkA.RPQ2);
                    OPvc(fPOj, gPkG.GPkA.RPQ2);
                }
            }
            else {
                if ((NPOH != null)) {
                    NPOH.txtTotalTraces.Inlines.Clear();
                    NPOH.txtTotalTraces.Inlines.Add(new Run((gPkG.GPkA.RPQ2 + " ")) {
                        Foreground = GP1o,
                    });
                    if ((gPkG.GPkA.RPQ2 > 1)) {
                        NPOH.txtTotalTraces.Inlines.Add(new Run(hPGs.BPGj.LoadString("string22")));
                    }
                    else {
                        NPOH.txtTotalTraces.Inlines.Add(new Run(hPGs.BPGj.LoadString("IDS_STR_Item")));
                    }
                }

                if ((gPkG.GPkA.RPQ2 == 0)) {
                    TbIdentityProtection.Tag = null;
                }
                else {
                    TbIdentityProtection.Tag = gPkG.GPkA.RPQ2;
                }
                if ((fPOj != null)) {
                    // RPQ2 is at most 1 in this branch, so the IDS_MSG_RESULT_REPAIR_ITEM text is
                    // the one used.
                    if ((gPkG.GPkA.RPQ2 > 1)) {
                        fPOj.ItemViewDetails.Text = string.Format(hPGs.BPGj.LoadString("IDS_MSG_RESULT_REPAIR_ITEMS"), gPkG.GPkA.RPQ2);
                    }
                    else {
                        fPOj.ItemViewDetails.Text = string.Format(hPGs.BPGj.LoadString("IDS_MSG_RESULT_REPAIR_ITEM"), gPkG.GPkA.RPQ2);
                    }
                    OPvc(fPOj, gPkG.GPkA.RPQ2);
                }
            }
        }

        /// <summary>
        /// Reports low disk space for an update and clears vPJL.
        /// </summary>
        private void PPm2()
        {
            LPH3.EPHJ.aPHa(this, hPGs.BPGj.LoadString("IDS_SE_UPDATE_ERR_LOWDISK"), gPkG.GPkA.KPfb(), MessageBoxButton.OK, LPH3.EPHJ.MessageBoxImage.Asterisk, false);
            vPJL = false;
        }

        /// <summary>
        /// Hides the scanning animation on uPOs; XPmE does the same. APmV, TPmR and vPmw each show
        /// it again.
        /// </summary>
        private void xPmB()
        {
            if ((uPOs != null)) {
                uPOs.ScanningGif.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        private void APmV()
        {
            if ((uPOs != null)) {
                uPOs.ScanningGif.Visibility = System.Windows.Visibility.Visible;
            }
        }

        private void TPmR()
        {
            if ((uPOs != null)) {
                uPOs.ScanningGif.Visibility = System.Windows.Visibility.Visible;
            }
        }

        private void vPmw()
        {
            if ((uPOs != null)) {
                uPOs.ScanningGif.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Reports an update error, clears vPJL and calls oPOk.kXe(true). Unlike wPmP, this method
        /// does not check oPOk for null first.
        /// </summary>
        private void IPm8()
        {
            LPH3.EPHJ.aPHa(this, hPGs.BPGj.LoadString("IDS_ERORR_UPDATE"), gPkG.GPkA.KPfb(), MessageBoxButton.OK, LPH3.EPHJ.MessageBoxImage.Asterisk, false);
            vPJL = false;
            oPOk.kXe(true);
        }
        
        /// <summary>
        /// Creates tPOp if needed and hides its scanning animation.
        /// </summary>
        private void nPmv()
        {
            if ((tPOp == null)) {
                tPOp = new sPpA.lPpt();
            }
            tPOp.ScanningGif.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Builds a new update window each call, owned by this window, and shows the database
        /// version from iPcD. NPmm must follow it, since NPmm uses wP16 without a null check.
        /// </summary>
        private void pPmq()
        {
            uPBV(this);
            wP16 = new RPa2.SPaC();
            wP16.Owner = this;
            wP16.Activate();
            wP16.lblNewAppVersion.Text = string.Format("{0} : {1}", hPGs.BPGj.LoadString("IDS_DATABASE_VERSION"), gPkG.GPkA.iPcD);
            wP16.btnUpdateClose.Visibility = System.Windows.Visibility.Visible;
            // Removing SPwD before adding it keeps the handler attached exactly once.
            wP16.btnUpdateClose.MouseDown -= new MouseButtonEventHandler(SPwD);
            wP16.btnUpdateClose.MouseDown += new MouseButtonEventHandler(SPwD);
        }

        private void NPmm()
        {
            // ShowDialog blocks until wP16 closes. WPF throws InvalidOperationException if this
            // window is already visible or was closed, so each dialog needs a fresh pPmq.
            wP16.ShowDialog();
        }

        /// <summary>
        /// Closes the update window if it exists, then calls JPBR and rPRF. iPRW(false) runs only
        /// when SPOq() returns true and aPJY.Stop is false.
        /// </summary>
        private void UPmO()
        {
            if ((wP16 != null)) {
                wP16.Close();
            }
            JPBR(this);
            rPRF();
            if (((SPOq() == true) 
                        && (aPJY.Stop == false))) {
                iPRW(false);
            }
        }

        /// <summary>
        /// Forwards to YPq2 and does nothing else.
        /// </summary>
        private void RPm1()
        {
            YPq2();
        }

        /// <summary>
        /// Sets the DPOF progress texts for the restore point check; nPm3 sets the ones for the
        /// registry backup check.
        /// </summary>
        private void HPmJ()
        {
            if ((DPOF != null)) {
                DPOF.AnalyzingPC.Text = hPGs.BPGj.LoadString("STR_MSG_CHECKING_LAST_RESTORE_POINT");
                DPOF.ScanProgressDesc.Text = hPGs.BPGj.LoadString("STR_MSG_CHECKING_RESTORE_POINT");
            }
        }

        private void nPm3()
        {
            if ((DPOF != null)) {
                DPOF.AnalyzingPC.Text = hPGs.BPGj.LoadString("STR_MSG_CHECKING_LAST_REG_BACKUP");
                DPOF.ScanProgressDesc.Text = hPGs.BPGj.LoadString("STR_MSG_CHECKING_REG_BACKUP");
            }
        }

        /// <summary>
        /// Shows the CPOn scanning animation only when tPei is above zero; YPmM shows it in every
        /// case.
        /// </summary>
        private void aPmY()
        {
            if (((CPOn != null) 
                        && (KPeD.zPeL.tPei > 0L))) {
                CPOn.ScanningGif.Visibility = System.Windows.Visibility.Visible;
            }
        }

        private void YPmM()
        {
            if ((CPOn != null)) {
                CPOn.ScanningGif.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Hides the CPOn animation and, when SPOL already exists, rebuilds the registry results
        /// page with aPBd and fills its counts. It then tags TbInvalidRegistry and writes the CPOn
        /// summary from tPei.
        /// </summary>
        private void EPm0()
        {
            if ((CPOn != null)) {
                CPOn.ScanningGif.Visibility = System.Windows.Visibility.Collapsed;
            }
            // SPOL is replaced only when an instance already exists. When it is null, only the tag
            // and the CPOn text below are updated.
            if ((SPOL != null)) {
                SPOL = aPBd();
                TbInvalidRegistry.Content = SPOL;
                SPOL.nPpL();
                // lCi runs only when APiX is null or empty, and any exception it throws is
                // discarded. If APiX is still null afterwards, the category count shows 0.
                if ((((gPkG.GPkA.APiX != null) 
                            && (gPkG.GPkA.APiX.Count > 0)) == false)) {
                    try {
                        hCK.xC0 categoryLoader = new hCK.xC0();
                        categoryLoader.lCi();
                        categoryLoader = null;
                    }
                    catch (System.Exception ex) {
                    }
                }

                SPOL.tbCategoriesScanned.Text = (hPGs.BPGj.LoadString("IDS_STR_CATEGORY_SCANNED") + " ");
                SPOL.tbRCPCategories.Text = System.Convert.ToString(((gPkG.GPkA.APiX == null) ? 0 : gPkG.GPkA.APiX.Count));
                SPOL.txtInvalidRegEntries.Inlines.Clear();
                SPOL.txtInvalidRegEntries.Inlines.Add(new Run((KPeD.zPeL.tPei + " ")) {
                    Foreground = GP1o,
                });
                if ((KPeD.zPeL.tPei > 1L)) {
                    SPOL.txtInvalidRegEntries.Inlines.Add(new Run(hPGs.BPGj.LoadString("string22")));
                }
                else {
                    SPOL.txtInvalidRegEntries.Inlines.Add(new Run(hPGs.BPGj.LoadString("IDS_STR_Item")));
                }

                // The clean button is enabled only when at least one entry was found.
                if ((KPeD.zPeL.tPei > 0L)) {
                    SPOL.RCPCleanBtn.IsEnabled = true;
                }
                else {
                    SPOL.RCPCleanBtn.IsEnabled = false;
                }
            }

            // For example, tPei = 5 gives Tag 5 and the ITEMS text, tPei = 1 gives Tag 1 and the
            // ITEM text, and tPei = 0 gives Tag null and the ITEM text.
            if ((KPeD.zPeL.tPei > 1L)) {
                TbInvalidRegistry.Tag = KPeD.zPeL.tPei;
                if ((CPOn != null)) {
                    CPOn.ItemViewDetails.Text = string.Format(hPGs.BPGj.LoadString("IDS_MSG_RESULT_REPAIR_ITEMS"), KPeD.zPeL.tPei);
                    OPvc(CPOn, KPeD.zPeL.tPei);
                }
            }
            else {
                if ((KPeD.zPeL.tPei == 0L)) {
                    TbInvalidRegistry.Tag = null;
                }
                else {
                    TbInvalidRegistry.Tag = KPeD.zPeL.tPei;
                }
                if ((CPOn != null)) {
                    CPOn.ItemViewDetails.Text = string.Format(hPGs.BPGj.LoadString("IDS_MSG_RESULT_REPAIR_ITEM"), KPeD.zPeL.tPei);
                    OPvc(CPOn, KPeD.zPeL.tPei);
                }
            }
        }
    }
}
