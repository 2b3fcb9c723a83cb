/*
 * Keeps the junk and temp scan screens of the Lard window in step with the counters held in
 * VlSF.hlSZ. It writes those counts and sizes out through Uaef.Saey.cae1 and enables or disables
 * the junk and temp buttons from them. It also builds the junk details view Oa9n by grouping the
 * collection Fa5T by scan area and picking an icon for each group. The stop, rescan, scan and
 * clean buttons hand off to methods of the partial class, each called with the same value 6 where
 * one is passed. enableDisable_IndividualScan acts on the junk controls only after gobjJunkScan
 * has set pa9V to Junk, so the order of those calls matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using FontAwesome.WPF;
using PavWEE = Microsoft.Win32;
using OavM = Zenvobex.CWavD;
using PavN = Zenvobex.CavI;
using System.Windows;
using DK = Global_UI;
using K = Global_UI.DPSManager;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using kkxk = klkx;
using Xceed.Zip;
using System.Web.UI;

namespace Zenvobex
{
    public partial class Lard : Window
    {
        /// <summary>
        /// Writes the current scan totals and formatted sizes from VlSF.hlSZ under fixed names,
        /// each passed with RegistryValueKind.String; any exception is logged and the rest of the
        /// writes are skipped.
        /// </summary>
        public void UpdateCountInReg()
        {
            try
            {
                // AllItem adds four counters, so with rlem=1, cleS=5, mley=3 and Wleg=0 the value
                // stored as AllItemCountIPN is 9.
                long AllItem = VlSF.hlSZ.rlem + VlSF.hlSZ.cleS + VlSF.hlSZ.mley + VlSF.hlSZ.Wleg;
                Uaef.Saey.faev(VlSF.hlSZ.Wleg);
                // AllItemCount takes its value from FaF4() rather than from the local AllItem sum,
                // so the two stored totals can differ.
                Uaef.Saey.cae1("AllItemCount", FaF4(), PavWEE.RegistryValueKind.String);
                Uaef.Saey.cae1("AllItemCountIPN", AllItem, PavWEE.RegistryValueKind.String);
                // JunkFoundCount adds cleS, mley and Alec, the same three counters that are also
                // stored one by one as JCount, TCount and RBCount; for example 5 + 3 + 2 gives 10.
                Uaef.Saey.cae1("JunkFoundCount", VlSF.hlSZ.cleS + VlSF.hlSZ.mley + VlSF.hlSZ.Alec, PavWEE.RegistryValueKind.String);
                Uaef.Saey.cae1("JCount", VlSF.hlSZ.cleS, PavWEE.RegistryValueKind.String);
                Uaef.Saey.cae1("TCount", VlSF.hlSZ.mley, PavWEE.RegistryValueKind.String);
                Uaef.Saey.cae1("RBCount", VlSF.hlSZ.Alec, PavWEE.RegistryValueKind.String);
                Uaef.Saey.cae1("MalCount", VlSF.hlSZ.rlem, PavWEE.RegistryValueKind.String);
                Uaef.Saey.cae1("IdtCount", VlSF.hlSZ.Lle9, PavWEE.RegistryValueKind.String);
                //Storing Size
                if (Convert.ToString(ufc.JfM.Cfb(VlSF.hlSZ.wlPB)) == "0 bytes")
                    Uaef.Saey.cae1("JunkFoundSize", "0 byte", PavWEE.RegistryValueKind.String);
                else if (Convert.ToString(ufc.JfM.Cfb(VlSF.hlSZ.wlPB)) == "1 bytes")
                    Uaef.Saey.cae1("JunkFoundSize", "1 byte", PavWEE.RegistryValueKind.String);
                else
                    Uaef.Saey.cae1("JunkFoundSize", Convert.ToString(ufc.JfM.Cfb(VlSF.hlSZ.IlGF() + VlSF.hlSZ.MlG9())), PavWEE.RegistryValueKind.String);

                // Each size follows the same pattern as JunkFoundSize above: the text from
                // ufc.JfM.Cfb is compared with "0 bytes" and "1 bytes" and stored in the singular
                // form ("0 byte", "1 byte"), and any other text is stored as it comes.
                if (Convert.ToString(ufc.JfM.Cfb(VlSF.hlSZ.IlGF())) == "0 bytes")
                    Uaef.Saey.cae1("JSize", "0 byte", PavWEE.RegistryValueKind.String);
                else if (Convert.ToString(ufc.JfM.Cfb(VlSF.hlSZ.IlGF())) == "1 bytes")
                    Uaef.Saey.cae1("JSize", "1 byte", PavWEE.RegistryValueKind.String);
                else
                    Uaef.Saey.cae1("JSize", Convert.ToString(ufc.JfM.Cfb(VlSF.hlSZ.IlGF())), PavWEE.RegistryValueKind.String);

                if (Convert.ToString(ufc.JfM.Cfb(VlSF.hlSZ.MlG9())) == "0 bytes")
                    Uaef.Saey.cae1("TSize", "0 byte", PavWEE.RegistryValueKind.String);
                else if (Convert.ToString(ufc.JfM.Cfb(VlSF.hlSZ.MlG9())) == "1 bytes")
                    Uaef.Saey.cae1("TSize", "1 byte", PavWEE.RegistryValueKind.String);
                else
                    Uaef.Saey.cae1("TSize", Convert.ToString(ufc.JfM.Cfb(VlSF.hlSZ.MlG9())), PavWEE.RegistryValueKind.String);

                if (Convert.ToString(ufc.JfM.Cfb(VlSF.hlSZ.Tlea)) == "0 bytes")
                    Uaef.Saey.cae1("RBSize", "0 byte", PavWEE.RegistryValueKind.String);
                else if (Convert.ToString(ufc.JfM.Cfb(VlSF.hlSZ.Tlea)) == "1 bytes")
                    Uaef.Saey.cae1("RBSize", "1 byte", PavWEE.RegistryValueKind.String);
                else
                    Uaef.Saey.cae1("RBSize", Convert.ToString(ufc.JfM.Cfb(VlSF.hlSZ.Tlea)), PavWEE.RegistryValueKind.String);
            }
            catch (Exception ex)
            {
                // Logging here means a failed write leaves the earlier values already written and
                // skips all later ones.
                nagS.xkT("UpdateCountInReg() Exception: ", ex.Message);
            }
        }

        /// <summary>
        /// Sets the junk view's entries text and buttons from the flag and from cleS; the clean
        /// buttons end up enabled only when the flag is true and cleS is above zero.
        /// </summary>
        private void EnableDisableJunkControl(bool enableJunkCategoryScan)
        {
            try
            {
                // When enabling with cleS at 0, the entries text keeps whatever visibility it had,
                // because it is neither shown nor collapsed in that case.
                if (enableJunkCategoryScan)
                {
                    if (VlSF.hlSZ.cleS > 0)
                        Oa9n.txtJunkEntries.Visibility = Visibility.Visible;
                    Oa9n.JunkRescanBtn.IsEnabled = true;
                }
                else
                    Oa9n.txtJunkEntries.Visibility = Visibility.Collapsed;

                // Forcing the flag to false here means that, for example, a call with true and
                // cleS = 0 still enables Rescan but leaves both clean buttons disabled.
                if (VlSF.hlSZ.cleS == 0)
                    enableJunkCategoryScan = false;

                Oa9n.JunkCleanBtn.IsEnabled = enableJunkCategoryScan;
                Oa9n.btnCleanNowUpper.IsEnabled = enableJunkCategoryScan;
            }
            catch (Exception ex)
            {
                nagS.xkT("EnableDisableJunkControl() ", ex.Message);
            }
        }

        /// <summary>
        /// Mirrors EnableDisableJunkControl for the temp view Ka9s, keyed on mley instead of cleS,
        /// and it also makes TempRescanBtn visible when enabling.
        /// </summary>
        private void EnableDisableTempControl(bool enableTempCategoryScan)
        {
            try { 
                if (enableTempCategoryScan)
                {
                    if (VlSF.hlSZ.mley > 0)
                        Ka9s.txtTempEntries.Visibility = Visibility.Visible;
                    // Unlike the junk version, the rescan button is made visible here as well as
                    // enabled, since the temp view does not set its visibility elsewhere in this
                    // class.
                    Ka9s.TempRescanBtn.Visibility = Visibility.Visible;
                    Ka9s.TempRescanBtn.IsEnabled = true;
                }
                else
                    Ka9s.txtTempEntries.Visibility = Visibility.Collapsed;

                if (VlSF.hlSZ.mley == 0)
                    enableTempCategoryScan = false;

                Ka9s.TempCleanBtn.IsEnabled = enableTempCategoryScan;
                Ka9s.btnCleanNowUpper.IsEnabled = enableTempCategoryScan;                
            }
            catch (Exception ex)
            {
                nagS.xkT("EnableDisableTempControl() ", ex.Message);
            }
        }

        public void enableDisable_IndividualScan(bool status, bool isMalTscan = false)
        {
            // For Individual scan performed Right nav will be disabled till scan running status is false
            try
            {
                // The work is wrapped in raxE, and the category in pa9V decides which view is
                // touched; for any category other than Junk or Temp nothing changes.
                raxE(delegate
                {
                    if (pa9V == eScannerCategory.Junk)
                    {
                        EnableDisableJunkControl(status);
                    }

                    if (pa9V == eScannerCategory.Temp)
                    {
                        EnableDisableTempControl(status);
                    }
                });
            }
            catch (Exception ex)
            {
                nagS.xkT("enableDisable_IndividualScan() ", ex.Message);
            }
        }

        #region CategoryDetails_JunkTab

        /// <summary>
        /// Builds or refreshes the junk details view Oa9n from Fa5T and returns it. The field is
        /// returned even when a step throws, so callers get whatever state it reached.
        /// </summary>
        private PavN.IavU gobjJunkScan(bool rescan = false)
        {
            EUU.rUw.eUTM_BTN_TYPE ButtonJunkView;
            try
            {
                // pa9V must be set to Junk here so that later calls to
                // enableDisable_IndividualScan act on the junk controls.
                pa9V = eScannerCategory.Junk;
                ButtonJunkView = EUU.rUw.eUTM_BTN_TYPE.btnJunkPrivacyViewDetails;
                /* Traacking GUI Navigation*/
                this.ua1h(ButtonJunkView.ToString(), AppActions.BTN_Click.ToString(), true);
               
                // A rescan discards the previous view object, so the bindings and visibility set
                // on the old one are lost and rebuilt below.
                if (Oa9n == null || rescan)
                {
                    Oa9n = new PavN.IavU();
                }
                // With items present, cleS becomes their count and the grouped rows replace the
                // list's ItemsSource; with none, the counter is reset through xlGM(0) and
                // ItemsSource is left as it was.
                if (Fa5T.Count > 0)
                {
                    VlSF.hlSZ.cleS = Fa5T.Count;
                    ia5B = UpdateResultsTableWithCategory(Fa5T);
                    Oa9n.itemJunkCategory.ItemsSource = ia5B;
                }
                else
                {
                    VlSF.hlSZ.xlGM(0);
                }
                DafI(VlSF.hlSZ.cleS);
                // When tlP4 is set, both the clean buttons and Rescan are disabled whatever Fa5T
                // holds; otherwise the controls follow whether Fa5T has items.
                if (!VlSF.hlSZ.tlP4)
                {
                    if (Fa5T.Count > 0)
                    {
                        this.EnableDisableJunkControl(true);
                    }
                    else
                    {
                        this.EnableDisableJunkControl(false);
                    }
                }
                else
                {
                    this.EnableDisableJunkControl(false);
                    Oa9n.JunkRescanBtn.IsEnabled = false;
                }
               Oa9n.JunkDetails_Desc.Text = string.Format(kkxk.Hlkr.LoadString("IDS_HEADER_NEW_Junk_DESC"), (ufc.JfM.Cfb(VlSF.hlSZ.IlGF())));

                nagS.Jkz("Remove Later - loadJunkResultView() | cGlobal.scanCount_SC_SIZE :" + VlSF.hlSZ.IlGF());

                if (!VlSF.hlSZ.tlP4)
                    Daxy(false);

                eaZT(VlSF.hlSZ.cleS, false);

                // When waWJ() returns 0 and Fa5T is empty, the view switches to its
                // not-yet-scanned state: the start-scan button is shown, clean and rescan are
                // hidden, the header is collapsed and the description is set in semibold. This
                // overwrites the size description set just above.
                if ((BalP.mali.waWJ() == 0) && Fa5T.Count == 0)
                {
                    Oa9n.TxtAppHeading.Text = kkxk.Hlkr.LoadString("IDS_SCAN_STATUS") + ": " + kkxk.Hlkr.LoadString("IDS_STR_HEADER_ACTION_REQUIRED");
                    Oa9n.JunkDetails_Desc.Text = kkxk.Hlkr.LoadString("IDS_NO_SCAN_PERFORMED_YET_JUNK");
                    Oa9n.txtNoItemfound.Text = kkxk.Hlkr.LoadString("IDS_NO_SCAN_PERFORMED_YET_JUNK");
                    Oa9n.txtJunkEntries.Text = kkxk.Hlkr.LoadString("IDS_DU_SCAN_PERFORMED_YET_JUNK_FOOTER");
                    Oa9n.txtJunkEntries.Visibility = Visibility.Visible;
                    Oa9n.JunkCleanBtn.Visibility = Visibility.Collapsed;
                    Oa9n.JunkRescanBtn.Visibility = Visibility.Collapsed;
                    Oa9n.btnJunkStartScan.Visibility = Visibility.Visible;
                    Oa9n.stkPnlJunkHeader.Visibility = Visibility.Collapsed;
                    Oa9n.JunkDetails_Desc.FontWeight = System.Windows.FontWeights.SemiBold;

                }
                else
                {
                    // Any other case restores the header and the normal font weight, undoing a
                    // previous not-yet-scanned state on a reused view.
                    Oa9n.stkPnlJunkHeader.Visibility = Visibility.Visible;
                    Oa9n.JunkDetails_Desc.FontWeight = System.Windows.FontWeights.Normal;
                }
            }
            catch (Exception ex)
            {
                nagS.xkT("CategoryDetailsBtnJunk_Click() ", ex.Message);
            }

            return Oa9n;
        }

        /// <summary>
        /// Groups the scan items by ItemScanArea, ignoring case, into one row per area with a count
        /// and a summed size. For example, "Temporary Files" with size 100, "temporary files" with
        /// size 50 and "DNS Cache" with size 10 give two rows: one named "Temporary Files" with
        /// count 2 and size 150, and one for "DNS Cache".
        /// </summary>
        private List<NlYy> UpdateResultsTableWithCategory(System.Collections.ObjectModel.ObservableCollection<YlCc> myarray)
        {
            List<NlYy> resultList = null;

            try
            {
                // The dictionary compares keys ordinal and case-insensitively, so the row name
                // keeps the spelling of the first item seen for that area.
                var temparray = new Dictionary<string, rlYh>(StringComparer.OrdinalIgnoreCase);
                resultList = new List<NlYy>();

                for (int IntCntr = 0; IntCntr < myarray.Count; IntCntr++)
                {
                    try
                    {
                        // An item that throws, for example because its area is null, is logged and
                        // skipped, so the counts can be lower than myarray.Count.
                        if (temparray.TryGetValue(myarray[IntCntr].ItemScanArea, out rlYh existing))
                        {
                            existing.Count++;
                            existing.CategorySize += myarray[IntCntr].TlCQ();
                        }
                        else
                        {
                            temparray[myarray[IntCntr].ItemScanArea] = new rlYh { CategoryName = myarray[IntCntr].ItemScanArea, CategorySize = myarray[IntCntr].TlCQ(), Count = 1 };
                        }
                    }
                    catch (Exception ex)
                    { nagS.xkT("UpdateResultsTableWithCategoryRCP()| Inner 1 ", ex.Message); }
                }


                // Every row gets the same expanded state, read once from QliP before the loop.
                bool isExpand = VlSF.hlSZ.QliP;
                foreach (var Value in temparray.Values)
                {
                    try
                    {
                        // The summed raw size goes through PaXP.IaXi.oaXr before it is stored,
                        // while ItemCount keeps the raw count. If this outer block throws, the
                        // list built so far is returned.
                        resultList.Add(new NlYy
                        {
                            ItemSource = this.getCatgoryTypeValue((Value.CategoryName)),
                            ItemScanArea = Value.CategoryName,
                            CategorySize = PaXP.IaXi.oaXr(Value.CategorySize),
                            ItemCount = Value.Count,
                            ViewDetails = kkxk.Hlkr.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS"),
                            ManualFix = kkxk.Hlkr.LoadString("IDS_OCC_MANUAL_FIX"),
                            IsExpanded = isExpand
                        });
                    }
                    catch (Exception ex)
                    { nagS.xkT("UpdateResultsTableWithCategory()| Inner 2 ", ex.Message); }
                }
            }
            catch (Exception ex)
            {
                nagS.xkT("UpdateResultsTableWithCategory() ", ex.Message);
            }
            return resultList;
        }

        /// <summary>
        /// Maps a scan-area name to a relative-URI icon in the Resources\Latest\Junk folder;
        /// unknown names fall back to the temporary-files icon.
        /// </summary>
        private ImageSource getCatgoryTypeValue(string myline)
        {
            ImageSource _image = null;
            try
            {
                // Normalising spaces to underscores and lowercasing makes "Recycle Bin" match
                // "recycle_bin" and "Unnecessary Files - Dot Net" match
                // "unnecessary_files_-_dot_net". A null name throws here, is logged, and the
                // method returns null.
                string tmpLine = myline.Replace(" ", "_".ToString()).ToLower();

                switch (tmpLine)
                {
                    case "temporary_files":
                        _image = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\temporary-files.png", UriKind.Relative));
                        break;

                    // Several case labels share one image so that different spellings of the same
                    // area get the same icon.
                    case "backup_files_of_windows":
                    case "backup_copies_of_windows":
                        _image = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\backup-copies-windows.png", UriKind.Relative));
                        break;

                    case "downloaded_program_files":
                        _image = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\downlopad-program-files.png", UriKind.Relative));
                        break;

                    case "recently_used_programs":
                    case "recently_used_programs_&_document_and_settings":
                        _image = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\recently-used-programs.png", UriKind.Relative));
                        break;

                    case "log_files_and_activity_traces":
                        _image = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\log-files-activity-traces.png", UriKind.Relative));
                        break;

                    case "unnecessary_files_of_dot_net":
                    case "unnecessary_files_-_dot_net":
                        _image = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\unnecessary-files-dot-net.png", UriKind.Relative));
                        break;

                    case "unnecessary_files_of_wpf_font":
                    case "unnecessary_files_-_wpf_font":
                        _image = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\unnecessary-files-wpf-font.png", UriKind.Relative));
                        break;

                    case "thumbnail_cache":
                    // hot_fix_uninstaller is grouped with thumbnail_cache and so shows the
                    // thumbnail-cache icon.
                    case "hot_fix_uninstaller":
                        _image = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\thumbnail-cache.png", UriKind.Relative));
                        break;

                    case "report_and_log_files":
                    case "reports_and_log_files":
                        _image = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\report-and-log-files.png", UriKind.Relative));
                        break;

                    case "old_prefetch_data":
                        _image = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\old-prefetch-data.png", UriKind.Relative));
                        break;

                    case "network_passwords":
                        _image = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\network-passwords.png", UriKind.Relative));
                        break;

                    case "other_explorer_mrus":
                        _image = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\other-explorer-mrus.png", UriKind.Relative));
                        break;

                    case "search_autocomplete":
                    case "search_auto_complete":
                    case "find_and_search_history":
                        _image = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\search-autocomplete.png", UriKind.Relative));
                        break;

                    case "taskbar_jumplist":
                        _image = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\taskbar-jumplist.png", UriKind.Relative));
                        break;

                    case "chkdsk_file_fragments":
                        _image = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\chkdsk-file-fragments.png", UriKind.Relative));
                        break;

                    case "clipboard":
                        _image = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\clipboard.png", UriKind.Relative));
                        break;

                    case "desktop_shortcuts":
                        _image = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\desktop-shortcuts.png", UriKind.Relative));
                        break;

                    case "dns_cache":
                        _image = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\dns-cache.png", UriKind.Relative));
                        break;

                    case "memory_dumps":
                        _image = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\memory-dumps.png", UriKind.Relative));
                        break;

                    case "start_menu_shortcuts":
                        _image = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\start-menu-shortcuts.png", UriKind.Relative));
                        break;

                    case "windows_error_reporting":
                        _image = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\windows-error-reporting.png", UriKind.Relative));
                        break;

                    case "windows_log_files":
                        _image = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\windows-log-files.png", UriKind.Relative));
                        break;

                    case "recycle_bin":
                        _image = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\recycle-bin.png", UriKind.Relative));
                        break;
                    // Every unmatched name still gets an image, so a non-null result is returned
                    // unless building the BitmapImage or the name handling throws.
                    default:
                        _image = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\temporary-files.png", UriKind.Relative));
                        break;
                }
            }
            catch (Exception ex)
            { da5w.g5Q("getCatgoryTypeValue()|Method()|excpetion:" + ex.Message); }

            // Returns null only when an exception was caught above.
            return _image;
        }
        #endregion


        /// <summary>
        /// Chooses the footer text: one string when gaxi() is true, otherwise one of two variants
        /// picked by bulletPoint. On an exception it returns an empty string.
        /// </summary>
        public string returnFooterString(bool bulletPoint = false)
        {
            String gstrFooterString = string.Empty;
            try
            {
                if (gaxi())
                {
                   gstrFooterString =  kkxk.Hlkr.LoadString("IDS_STR_FOOTER_TEXT_IF_REG");
                }
                else
                {
                    if (bulletPoint)
                    {
                        gstrFooterString =  kkxk.Hlkr.LoadString("IDS_DU_FOOTER_REGISTER_NOW_DESC");
                    }
                    else
                        gstrFooterString =  kkxk.Hlkr.LoadString("IDS_FOOTER_REGISTER_NOW_DESC");
                }
            }
            catch (Exception ex)
            {
                nagS.xkT("returnFooterString()", ex.Message);
            }
            return gstrFooterString;
        }

        /// <summary>
        /// Stops the junk scan by passing 6 to iaxs, the same value this class passes to xaxQ when
        /// the junk scan starts.
        /// </summary>
        public void JunkStopScanBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                iaxs(6);
            }
            catch (Exception ex)
            {
                nagS.xkT("JunkStopScanBtn_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Starts a junk rescan by calling zaxn with the same value 6 used by the other junk scan
        /// handlers.
        /// </summary>
        public void JunkRescan_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                zaxn(6);
            }
            catch (Exception ex)
            {
                nagS.xkT("JunkRescan_Click() ", ex.Message);
            }
        }

        /// <summary>
        /// Prepares the junk view for a new scan and starts it; the view is created on first use so
        /// that the button settings below have an object to act on.
        /// </summary>
        public void ScanJunkFucntion()
        {
            try
            {
                if (Oa9n == null)
                {
                    Oa9n = new PavN.IavU();
                }

                // ulPo goes up by one for each junk scan started here.
                VlSF.hlSZ.ulPo = VlSF.hlSZ.ulPo + 1;
                //= false,Clean button should be disabled once scan is started
                enableDisable_IndividualScan(false);
				// xaxQ(6) runs only after the clean controls have been disabled, so a clean cannot
				// be requested while the scan is starting.
				xaxQ(6);

                // The clean buttons are made visible here but are left disabled by the
                // EnableDisableJunkControl(false) call below until results arrive.
                Oa9n.JunkCleanBtn.Visibility = Visibility.Visible;
                Oa9n.btnCleanNowUpper.Visibility = Visibility.Visible;
                // Rescan is shown only when tlP4 is set, and it stays disabled in both cases while
                // the scan runs.
                if (!VlSF.hlSZ.tlP4)
                { 
                    Oa9n.JunkRescanBtn.Visibility = Visibility.Collapsed; 
                }
                else
				{
                    Oa9n.JunkRescanBtn.Visibility = Visibility.Visible;
                }
                Oa9n.JunkRescanBtn.IsEnabled = false; 
                Oa9n.JunkStopScanBtn.Visibility = Visibility.Visible;
                // This direct call disables the junk controls even when pa9V is not Junk, a case
                // in which the earlier enableDisable_IndividualScan call changes nothing.
                this.EnableDisableJunkControl(false);
                VlSF.hlSZ.jleL = false;
               // The old results are cleared before the view is placed in TbJunkCleaner, so no
               // stale rows show during the new scan.
               Oa9n.itemJunkCategory.ItemsSource = null;
                TbJunkCleaner.Content = Oa9n;
                Iaua = APCAction.SCScan;
				// Iaua is set to SCScan before raZc(true) runs, so raZc sees the scan action.
				raZc(true);
               
            }
            catch (Exception ex)
            {
                nagS.xkT("ScanJunkFucntion() ", ex.Message);
            }
        }

        /// <summary>
        /// Starts cleaning only when gaxi() is true, the same check that selects the footer text;
        /// otherwise Wa1L gets the junk count and the name "UpgradeNowJunkCleanerNag" instead.
        /// </summary>
        public void JunkCleanBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // hlen is cleared before TaMr(true) runs, so TaMr reads the updated value.
                if (gaxi())
                {
                    VlSF.hlSZ.hlen = false;
                    TaMr(true);
                }
                else
                {
                    Wa1L(VlSF.hlSZ.cleS, "UpgradeNowJunkCleanerNag");
                }
            }
            catch (Exception ex)
            {
                nagS.xkT("JunkCleanBtn_Click() ", ex.Message);
            }
        }
    }
}
