/*
 * Lists downloaded files and folders older than a configured age so the user can select, sort and
 * delete them. A load or rescan starts a BackgroundWorker that runs GetDownloadList off the UI
 * thread. That method pushes every UI change through the dispatcher and fills the static
 * downloadItems collection that lstDownload shows. The completion handler then updates the tab tag
 * and the no-item message. Two select-all checkboxes take turns: chkSelectAll is shown when every
 * row is checked, and chkSelectAll_new otherwise. Clean Now deletes the checked rows after a
 * confirmation and then rescans.
 */
using ExtractFiles;
using GPFV;
using IPAP;
using lPF5;
using LPH3;
using nPKi;
using OPLG;
using ScanDll;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using UP29;

namespace DrariVo.UserControls
{
    /// <summary>
    /// Interaction logic for ucOldDownloads.xaml
    /// </summary>
    public partial class UCOldDownloads : UserControl
    {
        #region Global Variable...
        /// <summary>
        /// Each caught exception message in this control is passed to gek (nef in loadStrings),
        /// together with a string naming the method it came from.
        /// </summary>
        public ieA.yet uiles = new ieA.yet();
        /// <summary>
        /// Static, so every instance of this control and the DownloadList property share one
        /// collection. It stays null until UserControl_Loaded assigns a new one, which is why
        /// ResetList checks for null.
        /// </summary>
        private static ObservableCollection<PPFB> downloadItems  = null;
        /// <summary>
        /// Colour of the number run in the item-count text. The static defaultCountBrush is
        /// initialised before any instance field, so this copy is never null.
        /// </summary>
        private Brush countBrush = defaultCountBrush;

        /// <summary>
        /// Owner window passed to the confirmation and message dialogs in btnCleanNow_Click.
        /// </summary>
        public Window ParentWindow = null;
        private static SolidColorBrush defaultCountBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#0063d2");

        /// <summary>
        /// One direction flag per column, each toggled by SortingListView. All start false, so the
        /// first click on any header sorts descending.
        /// </summary>
        private bool sortDateAsc = false, sortTypeAsc = false, sortSizeAsc = false, sortNameAsc = false;
        public static StringBuilder TextBuffer = new StringBuilder(11);
        #endregion Global Variable...


        #region Constructor...
        /// <summary>
        /// Texts are loaded first, and then the per-language margins and font sizes are applied to
        /// the same elements.
        /// </summary>
        public UCOldDownloads(Window owner)
        {
            InitializeComponent();
            loadStrings();
            ParentWindow = owner;

            AllLanguageBasedUIChange();
        }

        /// <summary>
        /// Gives access to the shared static collection. UserControl_Loaded replaces it, and
        /// GetDownloadList binds lstDownload to it.
        /// </summary>
        public static ObservableCollection<PPFB> DownloadList
        {
            get { return downloadItems; }
            set { downloadItems = value; }
        }
        #endregion Constructor...

        #region Private Function...
        /// <summary>
        /// Adjusts margins, font sizes and wrapping of the rescan and clean buttons, the heading
        /// and the search box for longer translated strings. English and any code not listed keep
        /// the XAML layout.
        /// </summary>
        private void AllLanguageBasedUIChange()
        {
            try
            {
                // If the language source returns null, nothing is changed. The lowercased code is
                // then compared with the two-letter codes and with "ptbr".
                if ((LPAW.iPAd() != null))
                {
                    if (LPAW.iPAd().VPAI().ToLower() != "en")
                    {
                        switch (LPAW.iPAd().VPAI().ToLower())
                        {
                            case "es":
                                RefreshNowText.Margin = new Thickness(5, 0, 0, 0);
                                RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                                RefreshNowText.FontSize = 15;
                                CleanNowText.Margin = new Thickness(5, 0, 0, 0);
                                CleanNowText.FontSize = 20;
                                DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                                TxtAppHeading2.FontSize = 13;
                                txtSearch.FontSize = 13;
                                break;
                            case "fr":
                                RefreshNowText.Margin = new Thickness(5, 0, 0, 0);
                                RefreshNowText.FontSize = 15;
                                RescanIcon.Margin = new Thickness(8, 0, 0, 0);
                                TxtAppHeading2.Margin = new Thickness(30, 0, 0, 0);
                                TxtAppHeading2.FontSize = 13;
                                txtSearch.FontSize = 11;
                                break;
                            case "it":
                                RefreshNowText.Margin = new Thickness(5, 0, 0, 0);
                                RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                                RefreshNowText.FontSize = 15;
                                break;
                            case "fi":
                                RefreshNowText.Margin = new Thickness(5, 0, 0, 0);
                                RescanIcon.Margin = new Thickness(5, 0, 0, 0);
                                RefreshNowText.FontSize = 15;
                                CleanNowText.Margin = new Thickness(10, 0, 0, 0);
                                CleanNowText.FontSize = 20;
                                DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                                txtSearch.FontSize = 12;
                                break;
                            case "ru":
                                RefreshNowText.Margin = new Thickness(15, 0, 0, 0);
                                RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                                RefreshNowText.FontSize = 16;
                                RefreshNowText.TextWrapping = TextWrapping.Wrap;
                                RefreshNowText.Width = 165;
                                TxtAppHeading2.Margin = new Thickness(30, 0, 0, 0);
                                TxtAppHeading2.FontSize = 13;
                                txtSearch.FontSize = 11;
                                break;
                            case "ptbr":
                                RefreshNowText.Margin = new Thickness(15, 0, 0, 0);
                                RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                                RefreshNowText.FontSize = 18;
                                RefreshNowText.TextWrapping = TextWrapping.Wrap;
                                RefreshNowText.Width = 120;
                                CleanNowText.Margin = new Thickness(8, 0, 0, 0);
                                CleanNowText.FontSize = 20;
                                DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                                txtSearch.FontSize = 13;
                                break;
                            case "de":
                                RefreshNowText.Margin = new Thickness(10, 0, 0, 0);
                                RefreshNowText.FontSize = 18;
                                RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                                CleanNowText.Margin = new Thickness(10, 0, 0, 0);
                                CleanNowText.FontSize = 17;
                                DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                                TxtAppHeading2.FontSize = 13;
                                break;
                            case "no":
                                RefreshNowText.Margin = new Thickness(5, 0, 0, 0);
                                RescanIcon.Margin = new Thickness(10, 0, 0, 0);
                                RefreshNowText.FontSize = 18;
                                break;
                            case "nl":
                                RefreshNowText.Margin = new Thickness(5, 0, 0, 0);
                                RefreshNowText.FontSize = 15;
                                RescanIcon.Margin = new Thickness(5, 0, 0, 0);
                                CleanNowText.Margin = new Thickness(10, 0, 0, 0);
                                CleanNowText.FontSize = 18;
                                DeleteIcon.Margin = new Thickness(10, 0, 0, 0);
                                break;
                            case "da":
                                RefreshNowText.Margin = new Thickness(15, 0, 0, 0);
                                RefreshNowText.FontSize = 18;
                                RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                                break;
                            case "ja":
                                RefreshNowText.Margin = new Thickness(15, 0, 0, 0);
                                RefreshNowText.FontSize = 16;
                                RescanIcon.Margin = new Thickness(15, 0, 0, 0);
                                CleanNowText.Margin = new Thickness(5, 0, 0, 0);
                                CleanNowText.FontSize = 12;
                                DeleteIcon.Margin = new Thickness(5, 0, 0, 0);
                                TxtAppHeading2.Margin = new Thickness(30, 0, 0, 0);
                                TxtAppHeading2.FontSize = 12;
                                txtSearch.FontSize = 10;
                                break;
                            case "sv":
                                RefreshNowText.Margin = new Thickness(5, 0, 0, 0);
                                RescanIcon.Margin = new Thickness(8, 0, 0, 0);
                                RefreshNowText.FontSize = 14;
                                TxtAppHeading2.FontSize = 13;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                uiles.gek("win_Registration |AllLanguageBasedUIChange()", ex.Message);
            }
        }

        /// <summary>
        /// Dispatcher.Invoke is synchronous: a worker thread blocks until the action has run on the
        /// UI thread, and a call made from the UI thread runs the action inline. GetDownloadList
        /// depends on this to finish summing length before it reads it.
        /// </summary>
        public static void RunOnUIThread(Action action)
        {
            Application.Current.Dispatcher.Invoke(action);
        }

        /// <summary>
        /// Can be called from the worker thread because the visibility change is sent through the
        /// dispatcher.
        /// </summary>
        private void ShowScanLoading()
        {
            RunOnUIThread(SetScanLoadingVisible);
        }

        private void SetScanLoadingVisible()
        {
            scanLoading.Visibility = Visibility.Visible;
        }

        private void HideScanLoading()
        {
            RunOnUIThread(SetScanLoadingCollapsed);
        }

        private void SetScanLoadingCollapsed()
        {
            scanLoading.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Must run on the UI thread because it touches controls and the bound collection. It
        /// disables cleaning and unchecks both select-all boxes before the list is emptied.
        /// </summary>
        private void ResetList()
        {
            btnCleanNow.IsEnabled = false;
            chkSelectAll.IsChecked = false;
            chkSelectAll_new.IsChecked = false;
            if (downloadItems != null)
                downloadItems.Clear();
        }

        /// <summary>
        /// Sets IsChecked on every row to the same value. Any exception, including one from a null
        /// collection, is logged rather than thrown.
        /// </summary>
        private void SelectAllItems(bool isChecked)
        {
            try
            {
                // ToList takes a snapshot, so the loop does not enumerate the live collection
                // directly.
                downloadItems.ToList().ForEach(item => item.IsChecked = isChecked);
                // Redraws the rows so their checkboxes show the updated item values.
                lstDownload.Items.Refresh();
            }
            catch (Exception ex)
            {
                uiles.gek("UCOldDownloads | Select() | Exception - ", ex.Message);
            }
        }

        /// <summary>
        /// Order matters: the header box is checked first, then the rows, and only then are
        /// visibility and the Clean Now state computed from the new row values.
        /// </summary>
        private void CheckAll()
        {
            chkSelectAll.IsChecked = true;
            SelectAllItems(true);
            UpdateSelectionState();
        }

        /// <summary>
        /// Unchecks both select-all boxes and every row, then recomputes which box is shown and
        /// disables Clean Now because no row is left checked.
        /// </summary>
        private void UncheckAll()
        {
            chkSelectAll.IsChecked = false;
            SelectAllItems(false);
            chkSelectAll_new.IsChecked = false;
            UpdateSelectionState();
        }

        /// <summary>
        /// Passes RefreshSelectionState to vP2g.rPB5. Any exception is rethrown to the caller,
        /// whose handler logs it.
        /// </summary>
        private void UpdateSelectionState()
        {
            try
            {
                vP2g.rPB5(RefreshSelectionState);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Chooses the header checkbox from the counts. When every row is checked, chkSelectAll is
        /// shown and ticked. Otherwise chkSelectAll_new is shown instead.
        /// </summary>
        private void RefreshSelectionState()
        {
            string checkedCount = downloadItems.Where(m => m.IsChecked == true).ToList().Count().ToString();
            string totalCount = downloadItems.Count().ToString();

            // An empty list counts as all checked (0 == 0): chkSelectAll is then shown and ticked,
            // yet Clean Now stays disabled by the test below.
            if (Convert.ToInt32(checkedCount) == Convert.ToInt32(totalCount))
            {
                chkSelectAll.Visibility = Visibility.Visible;
                chkSelectAll_new.Visibility = Visibility.Collapsed;
                chkSelectAll.IsChecked = true;
            }
            else
            {
                chkSelectAll.Visibility = Visibility.Collapsed;
                chkSelectAll_new.Visibility = Visibility.Visible;
                btnCleanNow.IsEnabled = false;
            }

            // Clean Now's final state comes from here: enabled when at least one row is checked.
            // For example, 2 of 5 checked shows chkSelectAll_new and enables the button.
            if (Convert.ToInt32(checkedCount) > 0)
            {
                btnCleanNow.IsEnabled = true;
            }
            else
            {
                btnCleanNow.IsEnabled = false;
            }
        }

        /// <summary>
        /// Runs after a single row is unticked. The partial checkbox is always shown and cleared,
        /// chkSelectAll is hidden, and chkSelectAll is unticked only when no row is left checked.
        /// </summary>
        private void RefreshUncheckedState()
        {
            chkSelectAll_new.IsChecked = false;
            string uncheckedCount = downloadItems.Where(m => m.IsChecked == false).ToList().Count().ToString();
            string totalCount = downloadItems.Count().ToString();

            // For example, unticking the last checked row of 3 gives 3 unchecked of 3, so
            // chkSelectAll is cleared and Clean Now is disabled below.
            if (Convert.ToInt32(uncheckedCount) == Convert.ToInt32(totalCount))
            {
                chkSelectAll.IsChecked = false;
            }
            chkSelectAll.Visibility = Visibility.Collapsed;
            chkSelectAll_new.Visibility = Visibility.Visible;

            string checkedCount = downloadItems.Where(m => m.IsChecked == true).ToList().Count().ToString();
            if (Convert.ToInt32(checkedCount) > 0)
            {
                btnCleanNow.IsEnabled = true;
            }
            else
            {
                btnCleanNow.IsEnabled = false;
            }
        }
        #endregion Private Function...

        #region Public Function...
        /// <summary>
        /// Fills the headings, button captions, column headers and search hint from resource keys.
        /// A failure stops the remaining assignments and is logged through nef.
        /// </summary>
        public void loadStrings()
        {
            try
            {
                TxtAppHeading.Text = hPGs.BPGj.LoadString("IDS_STR_OD_HEADING");
                TxtAppHeading2.Text = hPGs.BPGj.LoadString("IDS_STR_OD_HEADING_2");
                RefreshNowText.Text = hPGs.BPGj.LoadString("IDS_STR_SCAN_RESCAN");
                CleanNowText.Text = hPGs.BPGj.LoadString("IDS_MSG_Clean_Now");
                txtODName.Text = hPGs.BPGj.LoadString("IDS_NAME");
                txtODDM.Text = hPGs.BPGj.LoadString("IDS_GRID_HEADER_DATE_MODIFIED");
                txtODType.Text = hPGs.BPGj.LoadString("IDS_GRID_HEADER_TYPE");
                txtODSize.Text = hPGs.BPGj.LoadString("IDS_UNINSTALL_COL_SIZE");
                txtSearch.Header = hPGs.BPGj.LoadString("IDS_STR_MSG_TYPE_HERE_TO_SEARCH");
            }
            catch (Exception ex)
            {
                uiles.nef("Exception | loadStrings() | " + ex.Message);
            }
        }

        /// <summary>
        /// Runs on a worker thread. It shows the spinner, empties the list, computes a cutoff date
        /// from the saved range settings, and adds each older scanned item on the UI thread. It
        /// then writes the count, the recoverable-space text and the tab tag, and hides the
        /// spinner. A failing scan is logged, and the summary is still written for an empty list.
        /// </summary>
        public void GetDownloadList()
        {
            try
            {
                // Both calls go through Dispatcher.Invoke, so the list is already empty before
                // scanning starts.
                ShowScanLoading();
                RunOnUIThread(ResetList);

                long length = 0;
                string dateChange = "";

                // The two stored settings give an amount and a unit. Convert.ToInt32 throws on a
                // non-numeric value, which the outer catch logs; the spinner then stays visible.
                dateChange = Convert.ToString(gPCY.LPC3.EPCK("DateRange", "2"));
                string rangeType = Convert.ToString(gPCY.LPC3.EPCK("CboRange", "3"));
                DateTime toDate = default(DateTime);
                var RangeChage = Convert.ToInt32(dateChange);
                toDate = DateTime.Now;

                var rangeFilter = Convert.ToInt32(rangeType);
                // The amount is multiplied by 1, 7, 30 or 365 to get days. For example, DateRange
                // 2 with CboRange 3 gives 60, so the cutoff is 60 days before now.
                switch (rangeFilter)
                {
                    case 1:
                        RangeChage = RangeChage * 1;
                        toDate = toDate.AddDays(-RangeChage);
                        break;

                    case 2:
                        RangeChage = RangeChage * 7;
                        toDate = toDate.AddDays(-RangeChage);
                        break;

                    case 3:
                        RangeChage = RangeChage * 30;
                        toDate = toDate.AddDays(-RangeChage);
                        break;

                    case 4:
                        RangeChage = RangeChage * 365;
                        toDate = toDate.AddDays(-RangeChage);
                        break;

                    // Any other unit value treats the amount as days.
                    default:
                        RangeChage = RangeChage * 1;
                        toDate = toDate.AddDays(-RangeChage);
                        break;
                }

                try
                {
                    // A null or empty result skips straight to the summary, which then shows a
                    // count of 0.
                    var getList = RPFb.nPFe();
                    if (getList != null && getList.Count > 0)
                    {
                        // Keeps items whose UpdatedDate falls on or before the cutoff day. Times
                        // of day are ignored on both sides.
                        List<PPFB> filter = getList.Where(d => (d.UpdatedDate.Date <= toDate.Date)).ToList();
                        if (filter != null && filter.Count > 0)
                        {
                            // Adds newest first by UpdatedDate. The null check skips any null
                            // entry in the sequence.
                            foreach (var item in filter.Distinct().DefaultIfEmpty().OrderByDescending(d => d.UpdatedDate))
                            {
                                #region Loop
                                if (item != null)
                                {
                                    // Each item is copied into a new PPFB on the UI thread,
                                    // because the collection is bound to lstDownload.
                                    RunOnUIThread(() =>
                                    {
                                        PPFB download = new PPFB();
                                        download.Title = item.Title;
                                        download.IsChecked = item.IsChecked;
                                        download.Type = item.Type;
                                        download.ApproxSize = item.ApproxSize;
                                        download.CreatedDate = item.CreatedDate;
                                        download.UpdatedDate = item.UpdatedDate;
                                        download.FullPath = item.FullPath;
                                        download.Icon = item.Icon;
                                        // The running total is a captured local. The synchronous
                                        // Invoke makes each addition finish before the summary
                                        // lambda reads it.
                                        length += (long)item.mPF0();
                                        downloadItems.Add(download);
                                    });
                                }
                            }
                            #endregion Loop
                        }
                    }
                }
                catch (Exception ex)
                {
                    uiles.gek("UCOldDownloads | GetDownloadList() - Inner | Exception - ", ex.Message);

                }
                // Rebinds lstDownload to the shared collection and writes the summary. It runs
                // once, after all items have been added.
                RunOnUIThread(() =>
                {
                    chkSelectAll.IsChecked = false;
                    chkSelectAll_new.IsChecked = false;

                    lstDownload.ItemsSource = DownloadList;
                    tbTotalDownloadCount.Inlines.Clear();
                    tbTotalDownloadCount.Inlines.Add(new Run(downloadItems.Count + " ") { Foreground = countBrush });
                    // Zero and one both use the singular string, so an empty list reads as "0"
                    // plus the singular word.
                    if (downloadItems.Count <= 1)
                        tbTotalDownloadCount.Inlines.Add(new Run(hPGs.BPGj.LoadString("IDS_STR_Item")));
                    else
                        tbTotalDownloadCount.Inlines.Add(new Run(hPGs.BPGj.LoadString("string22")));
                    // The shared count is kept in gPkG.GPkA.CPco. ShowOldDownloadResult and
                    // btnCleanNow_Click read or update the same value.
                    gPkG.GPkA.CPco = downloadItems.Count;
                    tbRecoverspace.Text = (hPGs.BPGj.LoadString("IDS_STR_RECOVERABLE_SPACE")) + " : ";
                    // The recoverable-space text is RPFb.hPFu applied to the summed length of the
                    // listed items.
                    tbDownloadTotalSize.Text = RPFb.hPFu(length);

                    lstDownload.Items.Refresh();
                    // The tab's Tag holds the count, or null when nothing was found.
                    if (gPkG.GPkA.CPco == 0)
                    {
                        vP2g.tPJb.TbOldDownloadedFiles.Tag = null;
                    }
                    else
                    {
                        vP2g.tPJb.TbOldDownloadedFiles.Tag = gPkG.GPkA.CPco;
                    }
                });
                // Reached even after an inner scan failure, but not when the outer catch handles
                // an exception.
                HideScanLoading();
            }
            catch (Exception ex)
            {
                uiles.gek("UCOldDownloads | GetDownloadList() | Exception - ", ex.Message);
            }
        }
        #endregion Public Function...

        #region Event Handler...
        /// <summary>
        /// Delegates to vP2g.rPB5 with CheckAll, which ticks every row and recomputes the header
        /// state.
        /// </summary>
        private void chkSelectAll_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                vP2g.rPB5(CheckAll);
            }
            catch (Exception ex)
            {
                uiles.gek("UCOldDownloads | chkSelectAll_Checked() | Exception - ", ex.Message);

            }
        }

        private void chkSelectAll_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                vP2g.rPB5(UncheckAll);
            }
            catch (Exception ex)
            {
                uiles.gek("UCOldDownloads | chkSelectAll_Unchecked() | Exception - ", ex.Message);

            }
        }

        /// <summary>
        /// Recomputes the header checkbox and Clean Now state after one row is ticked. This can
        /// switch to chkSelectAll when the last unchecked row is ticked.
        /// </summary>
        private void ProdCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                UpdateSelectionState();
            }
            catch (Exception ex)
            {
                uiles.gek("UCOldDownloads | ProdCheckBox_Checked() | Exception - ", ex.Message);
            }
        }

        /// <summary>
        /// Uses RefreshUncheckedState instead of RefreshSelectionState, so the partial checkbox is
        /// always shown after an untick.
        /// </summary>
        private void ProdCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                
                vP2g.rPB5(RefreshUncheckedState);
            }
            catch (Exception ex)
            {
                uiles.gek("UCOldDownloads | ProdCheckBox_Unchecked() | Exception - ", ex.Message);
               
            }
        }

        /// <summary>
        /// Needs at least one checked row; otherwise a select-item message is shown. After a Yes
        /// confirmation, each checked row is deleted from disk and removed from the list, and then
        /// the list is rescanned.
        /// </summary>
        private void btnCleanNow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The checked rows are counted from the shared collection, which must already
                // exist.
                if (downloadItems.Where(d => (d.IsChecked)).ToList().Count() > 0)
                {
                    // The result is compared with MessageBoxResult.Yes. Any other answer leaves
                    // files and list unchanged.
                    var result = LPH3.EPHJ.RPHs(ParentWindow, hPGs.BPGj.LoadString("IDS_MSG_SURE_TO_CLEAN_RB"), gPCY.LPC3.dPCc, System.Windows.MessageBoxButton.YesNo);
                    if (result == MessageBoxResult.Yes)
                    {
                        // ToList takes a snapshot, so removing items from downloadItems inside the
                        // loop does not break the enumeration.
                        foreach (var item in downloadItems.Where(d => (d.IsChecked)).ToList())
                        {
                            // Folders are deleted recursively with their contents. Files are
                            // deleted only if they still exist, and a missing file stays in the
                            // list until the rescan. An exception from a delete is logged, its
                            // item stays listed, and the later items are still deleted.
                            try
                            {
                                if (item.Type == RPFb.DownloadType.Folder.ToString())
                                {
                                    Directory.Delete(item.FullPath, true);
                                    downloadItems.Remove(item);
                                    gPkG.GPkA.CPco = downloadItems.Count;
                                }
                                else
                                {
                                    if (File.Exists(item.FullPath))
                                    {
                                        File.Delete(item.FullPath);
                                        downloadItems.Remove(item);
                                        gPkG.GPkA.CPco = downloadItems.Count;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                uiles.gek("UCOldDownloads | btnCleanNow_Click() | Exception - ", ex.Message);
                            }

                        }
                        // Runs on the UI thread here, so each dispatcher call inside it runs
                        // inline. The list is cleared and rebuilt, and the count and recoverable
                        // size then match what is still on disk.
                        GetDownloadList();
                    }
                }
                else
                {
                    // Shown when nothing is checked. The dialog result is not used.
                    LPH3.EPHJ.RPHs(ParentWindow, hPGs.BPGj.LoadString("STR_MSG_SelectItem"), gPCY.LPC3.dPCc, System.Windows.MessageBoxButton.OK);
                }

            }
            catch (Exception ex)
            {
                uiles.gek("UCOldDownloads | btnCleanNow_Click() | Exception - ", ex.Message);
            }

        }

        private void LoadOldDownloadItems()
        {
            OldDownloadItemLoaded();
        }

        /// <summary>
        /// Hides the no-item message and calls vP2g.tPJb.rPBr. It then starts the rescan from a new
        /// named thread, so the click handler returns at once.
        /// </summary>
        private void btnRefershNow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                txtNoItemfound.Visibility = Visibility.Collapsed;
                vP2g.tPJb.rPBr();
                // The thread only creates and starts a BackgroundWorker, which does the scan
                // itself.
                Thread thread = new Thread(LoadOldDownloadItems);
                thread.Name = "OldDownloadItemLoaded";
                thread.Start();
            }
            catch (Exception ex)
            {
                uiles.gek("UCOldDownloads | btnRefershNow_Click() | Exception - ", ex.Message);
            }

        }

        /// <summary>
        /// Runs the full select-all path from the partial checkbox, then recomputes visibility so
        /// chkSelectAll replaces chkSelectAll_new.
        /// </summary>
        private void SelectAllFromPartial()
        {
            chkSelectAll_Checked(null, null);
            UpdateSelectionState();
        }

        private void chkSelectAll_new_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                RunOnUIThread(SelectAllFromPartial);
            }
            catch (Exception ex)
            {
                uiles.gek("UCOldDownloads | chkSelectAll_new_Checked() | Exception - ", ex.Message);

            }
        }

        /// <summary>
        /// Acts only while chkSelectAll is unticked. It then clears every row and both boxes and
        /// recomputes the state. When chkSelectAll is ticked, nothing changes.
        /// </summary>
        private void UnselectAllFromPartial()
        {
            if (chkSelectAll.IsChecked == false)
            {
                chkSelectAll.IsChecked = false;
                SelectAllItems(false);
                chkSelectAll_new.IsChecked = false;
                UpdateSelectionState();
            }
        }

        private void chkSelectAll_new_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {

                vP2g.rPB5(UnselectAllFromPartial);
            }
            catch (Exception ex)
            {
                uiles.gek("UCOldDownloads | chkSelectAll_new_Unchecked() | Exception - ", ex.Message);

            }

        }

        private void lstDownload_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Scans only when lstDownload has no rows. In that case it replaces the shared collection
        /// with an empty one before starting the background load.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            bool i = true;
            try
            {
                if (lstDownload.Items.Count == 0)
                {
                    DownloadList = new ObservableCollection<PPFB>();
                    OldDownloadItemLoaded();
                    // bool? compared with true: a null (indeterminate) state does not select all.
                    if (chkSelectAll.IsChecked == i)
                    {
                        chkSelectAll_Checked(null, null);
                    }
                }
            }
            catch (Exception ex)
            {
                uiles.gek("UCOldDownloads | UserControl_Loaded() | Exception - ", ex.Message);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. GetDownloadList catches its own exceptions, so this catch
        /// is reached only by rare failures.
        /// </summary>
        private void bgOldDownload_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                GetDownloadList();
            }
            catch (Exception ex)
            {
                uiles.gek("UCOldDownloads | bgOldDownload_DoWork() | Exception - ", ex.Message);
            }
        }

        /// <summary>
        /// Mirrors the tab tag update at the end of GetDownloadList. When the count is below 1, it
        /// also shows the no-item-found message.
        /// </summary>
        private void ShowOldDownloadResult()
        {
            if (gPkG.GPkA.CPco == 0)
            {
                vP2g.tPJb.TbOldDownloadedFiles.Tag = null;
            }
            else
            {
                vP2g.tPJb.TbOldDownloadedFiles.Tag = gPkG.GPkA.CPco;
            }
            if (gPkG.GPkA.CPco < 1)
            {
                txtNoItemfound.Text = hPGs.BPGj.LoadString("IDS_MSG_RESULT_REPAIR_NO_ITEM_FOUND");
                txtNoItemfound.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// RunWorkerCompleted runs on the UI thread only when the worker was created there. From
        /// the refresh thread it is raised on a pool thread, so the update is sent through the
        /// dispatcher.
        /// </summary>
        private void bgOldDownload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                RunOnUIThread(ShowOldDownloadResult);
            }
            catch (Exception ex)
            {
                uiles.gek("bgOldDownload_RunWorkerCompleted()", ex.Message);
            }
        }

        /// <summary>
        /// Creates a new BackgroundWorker on each call and attaches the handlers: DoWork scans and
        /// fills the list, and RunWorkerCompleted shows the result. A freshly created worker is not
        /// busy, so RunWorkerAsync is called every time.
        /// </summary>
        public void OldDownloadItemLoaded()
        {
            try
            {
                BackgroundWorker bgOldDownload = new BackgroundWorker();
                bgOldDownload.DoWork -= bgOldDownload_DoWork;
                bgOldDownload.RunWorkerCompleted -= bgOldDownload_RunWorkerCompleted;

                bgOldDownload.DoWork += bgOldDownload_DoWork;
                bgOldDownload.RunWorkerCompleted += bgOldDownload_RunWorkerCompleted;

                if (!bgOldDownload.IsBusy)
                {
                    bgOldDownload.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                uiles.gek("UCOldDownloads | OldDownloadItemLoaded() | Exception - ", ex.Message);
            }
        }

        /// <summary>
        /// Replaces any earlier sort with a single sort on the property, then flips the column's
        /// flag through ref. A flag of false gives descending and becomes true, so the next click
        /// sorts ascending. Other columns keep their own flags.
        /// </summary>
        private void SortingListView(ref bool ascending, string propertyName)
        {
            try
            {
                // The default view of the bound collection is sorted, so the shared collection
                // itself keeps its order.
                var gv = (CollectionView)CollectionViewSource.GetDefaultView(lstDownload.ItemsSource);
                gv.SortDescriptions.Clear();

                if (ascending)
                {
                    gv.SortDescriptions.Add(new SortDescription(propertyName, ListSortDirection.Ascending));
                    ascending = false;
                }
                else
                {
                    gv.SortDescriptions.Add(new SortDescription(propertyName, ListSortDirection.Descending));
                    ascending = true;
                }
                gv.Refresh();
            }
            catch (Exception ex)
            {
                uiles.gek("UCOldDownloads | SortingListView() | Exception - ", ex.Message);
            }
        }

        private void txtODName_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Sorts rows on the Title property.
                SortingListView(ref sortNameAsc, "Title");
            }
            catch (Exception ex)
            {
                uiles.gek("UCOldDownloads | txtODName_PreviewMouseLeftButtonDown() | Exception - ", ex.Message);
            }
        }

        private void txtODSize_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Sorts on ApproxSize, in whatever ordering that property's type has.
                SortingListView(ref sortSizeAsc, "ApproxSize");
            }
            catch (Exception ex)
            {
                uiles.gek("UCOldDownloads | txtODSize_PreviewMouseLeftButtonDown() | Exception - ", ex.Message);
            }
        }

        private void txtODDM_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Sorts on the CreatedDate property.
                SortingListView(ref sortDateAsc, "CreatedDate");
            }
            catch (Exception ex)
            {
                uiles.gek("UCOldDownloads | txtODDM_PreviewMouseLeftButtonDown() | Exception - ", ex.Message);
            }
        }

        private void txtODType_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Sorts on the Type string, where folder rows use the name of
                // RPFb.DownloadType.Folder.
                SortingListView(ref sortTypeAsc, "Type");
            }
            catch (Exception ex)
            {
                uiles.gek("UCOldDownloads | txtODType_PreviewMouseLeftButtonDown() | Exception - ", ex.Message);
            }
        }
        #endregion Event Handler...
    }
}
