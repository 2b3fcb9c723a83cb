/*
 * Builds a WPF view that lists downloaded files and folders last updated before a chosen time
 * frame and lets the user delete them. The constructor loads texts, fills the five-entry
 * time-frame combo and starts a scan. OldDownloadItemLoaded switches the screen to scanning mode,
 * then after a one-second one-shot timer runs a BackgroundWorker. Its DoWork is
 * ShowOldDownloadItems, which filters DownloadProvider.GetDownloadList() by a date cutoff, copies
 * matches into the static DownloadItems collection on the dispatcher and publishes the count and
 * total size. The completion handler restores the buttons. The delete handlers and sorting
 * handlers work on that same collection, with the count mirrored in cqVA.pqVB.lqt1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using DrariVo;
using DownloadProvider = DrariVo.Downloads.DownloadDetails;
using DrariVo.Model;
using LanguageResources = vqdk.IqdW;
using MainWindow = i6kl.MainWindow;
using System.Collections.ObjectModel;

namespace DrariVo.UserControls
{
    /// <summary>
    /// Interaction logic for UCCleanerView.xaml
    /// </summary>
    public partial class UCOldDownloads : UserControl
    {
        /// <summary>
        /// Static buffer with an initial capacity of 11 characters, shared by every instance of the
        /// control.
        /// </summary>
        public static StringBuilder TextBuffer = new StringBuilder(11);
        public System.Windows.Window ParentWindow;

        public JdY.RdI logger = new JdY.RdI();
        /// <summary>
        /// Accent colour parsed once from a hex string and shared by all instances; selectedBrush
        /// starts out pointing to the same brush.
        /// </summary>
        private static SolidColorBrush accentBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF6B1C");
        Brush selectedBrush = accentBrush;
        /// <summary>
        /// Per-column sort toggles passed by ref to SortingListView. Each starts false, so the
        /// first click on a header sorts that column descending.
        /// </summary>
        bool isSortByName = false;

        bool isSortByDate = false;
        bool isSortByType = false;
        bool isSortBySize = false;

        /// <summary>
        /// The order of calls matters. Texts are loaded first. The combo is filled before index 1
        /// (the two-month entry) is selected, because selecting earlier would find no item. Font
        /// tweaks run after the texts are set. The collection is created before
        /// OldDownloadItemLoaded, which clears it and starts the first scan.
        /// </summary>
        public UCOldDownloads(System.Windows.Window sender)
        {
            InitializeComponent();
            loadStrings();
            loadSizeInComboBox();
            SizeTxtBox.SelectedIndex = 1;
            ParentWindow = sender;
            AllLanguageBasedUIChange();
            DownloadItems = new ObservableCollection<DownloadItem>();
            OldDownloadItemLoaded();
        }

        /// <summary>
        /// Uses the synchronous Dispatcher.Invoke, so the caller waits until the action has run on
        /// the UI thread. That is why values written inside the action can be read right after the
        /// call returns. A call made from the UI thread runs the action directly.
        /// </summary>
        public static void InvokeOnDispatcher(Action action)
        {
            Application.Current.Dispatcher.Invoke(action);
        }

        /// <summary>
        /// Showing the loading indicator also hides the "no items found" text, so the two never
        /// appear together. Hiding it leaves the other text as it is.
        /// </summary>
        private void loadingLabelVisibility(bool isVisible)
        {
            InvokeOnDispatcher(() =>
            {
                if (isVisible)
                {
                    scanLoading.Visibility = Visibility.Visible;
                    txtNoItemfound.Visibility = Visibility.Collapsed;
                }
                else
                {
                    scanLoading.Visibility = Visibility.Collapsed;
                }
            });
        }

        /// <summary>
        /// Multiselect checkbox for list view items
        /// </summary>
        /// <param name="isChecked"></param>
        private void IsMultiSelection(bool isChecked)
        {
            try
            {
                // Works on a snapshot list and sets the flag on every item, checked or not. The
                // Items.Refresh that follows redraws the rows so the new check state appears.
                DownloadItems.ToList().ForEach(s => s.IsChecked = isChecked);
                lstDownload.Items.Refresh();
            }
            catch (Exception ex)
            {
                logger.wV9("UCOldDownloads | Select() | Exception - ", ex.Message);
            }
        }

        /// <summary>
        /// Loads xaml text in controls
        /// </summary>
        public void loadStrings()
        {
            try
            {
                // Any missing resource or control throws here. The catch then logs it, and every
                // later text in this block keeps its XAML value.
                RefreshNowText.Text = LanguageResources.LoadString("IDS_BTN_RescanNow");
                CleanNowText.Text = LanguageResources.LoadString("IDS_BTN_RescanNow");
                lblEnterSize.Content = LanguageResources.LoadString("IDS_STR_OD_SELECT_TIMEFRAME");
                txtStopScan.Text = LanguageResources.LoadString("IDS_MSG_Cancel_Scan");
                txtScan.Text = LanguageResources.LoadString("IDS_APPMANAGER_LARGEFILE_STARTSCAN");
                // Header Column names
                txtNoItemfound.Text = LanguageResources.LoadString("IDS_STR_NO_ITEMS_FOUND");
                txtODName.Text = LanguageResources.LoadString("IDS_FILE_NAME");
                txtODDM.Text = LanguageResources.LoadString("IDS_GRID_HEADER_DATE_MODIFIED");
                txtODSize.Text = LanguageResources.LoadString("IDS_UNINSTALL_COL_SIZE");
                txtAction.Text = LanguageResources.LoadString("IDS_STR_RECOMMNDED_ACTION");
                BackText.Text = LanguageResources.LoadString("IDS_SYSTEM_STATUS_BACK_BUTTON");
            }
            catch (Exception ex)
            {
                logger.cV6("Exception | loadStrings() | " + ex.Message);
            }
        }

        /// <summary>
        /// Controls the layout of screens according to the language selected
        /// </summary>
        private void AllLanguageBasedUIChange()
        {
            try
            {
                // The language code is fetched again for each comparison and lowercased. English,
                // and any code without a case below, keeps the font sizes set in XAML.
                if (gqNH.AqN5.rqZp() != null)
                {
                    if (gqNH.AqN5.rqZp().YqNf().ToLower() != "en")
                        switch (gqNH.AqN5.rqZp().YqNf().ToLower())
                        {
                            // Each case sets only the sizes that language needs. Controls not
                            // named in a case keep their XAML defaults.
                            case "ru":
                                {
                                    CleanNowText.FontSize = 14;
                                    RefreshNowText.FontSize = 10;
                                    BackText.FontSize = 12;
                                    this.txtStopScan.FontSize = 14;
                                    this.tbFooter.FontSize = 11;
                                    this.txtAction.Margin = new Thickness(0);
                                }
                                break;
                            case "sv":
                                {
                                    RefreshNowText.FontSize = 10;
                                    BackText.FontSize = 12;
                                    this.txtStopScan.FontSize = 14;
                                    this.tbFooter.FontSize = 11;
                                }
                                break;
                            case "nl":
                                {
                                    CleanNowText.FontSize = 16;
                                    RefreshNowText.FontSize = 10;
                                    BackText.FontSize = 12;
                                    this.tbFooter.FontSize = 12;
                                }
                                break;

                            case "fr":
                                {
                                    CleanNowText.FontSize = 13;
                                    RefreshNowText.FontSize = 8;
                                    BackText.FontSize = 12;
                                    this.tbFooter.FontSize = 11;

                                }
                                break;
                            case "it":
                                {
                                    CleanNowText.FontSize = 15;
                                    RefreshNowText.FontSize = 10;
                                    BackText.FontSize = 12;
                                    this.tbFooter.FontSize = 12;
                                }
                                break;

                            case "es":
                                {
                                    RefreshNowText.FontSize = 10;
                                    BackText.FontSize = 12;
                                    this.tbFooter.FontSize = 11;
                                }
                                break;

                            case "no":
                                {
                                    CleanNowText.FontSize = 18;
                                    RefreshNowText.FontSize = 10;
                                    BackText.FontSize = 12;
                                    this.tbFooter.FontSize = 12;
                                }
                                break;

                            case "ptbr":
                                {
                                    CleanNowText.FontSize = 14;
                                    RefreshNowText.FontSize = 9;
                                    BackText.FontSize = 12;
                                    this.tbFooter.FontSize = 12;
                                }
                                break;
                            case "fi":
                                {
                                    RefreshNowText.FontSize = 10;
                                    BackText.FontSize = 12;
                                    this.txtStopScan.FontSize = 16;
                                    this.tbFooter.FontSize = 11;
                                    this.CleanNowText.FontSize = 16;

                                }
                                break;
                            case "ja":
                                {
                                    RefreshNowText.FontSize = 11;

                                }
                                break;
                            case "de":
                                {
                                    CleanNowText.FontSize = 16;
                                    RefreshNowText.FontSize = 10;
                                    BackText.FontSize = 12;
                                    this.txtStopScan.FontSize = 16;
                                    this.tbFooter.FontSize = 12;

                                }
                                break;

                            case "da":
                                {
                                    CleanNowText.FontSize = 16;
                                    RefreshNowText.FontSize = 12;
                                    BackText.FontSize = 12;
                                    this.txtStopScan.FontSize = 16;
                                    this.tbFooter.FontSize = 12;
                                }
                                break;
                        }
                }
            }
            catch (System.Exception ex)
            {
                logger.wV9("win_Registration |AllLanguageBasedUIChange()", ex.Message);
            }
        }

        /// <summary>
        /// Start scanning for old downloaded items
        /// </summary>
        public void ShowOldDownloadItems()
        {
            // Runs on the BackgroundWorker thread, so every control access is routed through
            // InvokeOnDispatcher.
            try
            {
                // The initial 1 is overwritten by the synchronous dispatcher read that follows. It
                // only matters if that read throws.
                Int32 intSizeTxtBoxIDX = 1;
                InvokeOnDispatcher(() =>
                {
                    intSizeTxtBoxIDX = SizeTxtBox.SelectedIndex;
                });

                long totalSize = 0;
                // Tabs are disabled while the scan runs. They are turned back on in the final
                // dispatcher block and again by the worker's completion handler.
                MainWindow.h6CL.bEnableDisableTabs(false);
                string daterange = Convert.ToString(cqVA.pqVB.DqVn("DateRange", "2"));
                string DateTimeSIZE = Convert.ToString(cqVA.pqVB.DqVn("CboRange", "3"));
                // dtLimit is the cutoff date. The combo index picks how many months to go back: 0
                // gives 1, 1 gives 2, 2 gives 3, 3 gives 6 and 4 gives 12, matching the order
                // loadSizeInComboBox adds its entries. Any other index, such as -1 with nothing
                // selected, leaves the cutoff at today, so every item updated today or earlier
                // qualifies.
                DateTime dtLimit = new DateTime();
                int i = Convert.ToInt32(daterange);
                dtLimit = DateTime.Now;

                switch (intSizeTxtBoxIDX)
                {
                    case 0:
                        dtLimit = dtLimit.AddMonths(-1);
                        break;
                    case 1:
                        dtLimit = dtLimit.AddMonths(-2);
                        break;
                    case 2:
                        dtLimit = dtLimit.AddMonths(-3);
                        break;
                    case 3:
                        dtLimit = dtLimit.AddMonths(-6);
                        break;
                    case 4:
                        dtLimit = dtLimit.AddMonths(-12);
                        break;
                }

                try
                {
                    List<DownloadItem> FinalDownLoadList = new List<DownloadItem>();
                    FinalDownLoadList = DownloadProvider.GetDownloadList();
                    if (FinalDownLoadList != null && FinalDownLoadList.Count > 0)
                    {
                        // The comparison uses whole days and is inclusive. Example: with index 1,
                        // an item updated exactly two months before today is kept, while one
                        // updated a day later is dropped.
                        var dListFilter = FinalDownLoadList.Where(d => d.GetUpdatedDate().Date <= dtLimit.Date).ToList();
                        if (dListFilter != null && dListFilter.Count > 0)
                        {
                            // Distinct relies on DownloadItem's equality. Sorting by GetSize
                            // descending makes the largest items reach the collection first.
                            // Because the list is known to be non-empty at this point,
                            // DefaultIfEmpty adds no null entry.
                            dListFilter.Distinct().DefaultIfEmpty().OrderByDescending(d => d.GetSize()).ToList().ForEach((DownloadItem delegateVar) =>
                            {
                                // The try sits inside the loop, so a failure on one item is logged
                                // and the remaining items are still processed.
                                try
                                {
                                    if (delegateVar != null)
                                    {
                                        // Each copy is built and added on the UI thread because
                                        // DownloadItems is bound to lstDownload. totalSize is
                                        // updated inside this synchronous call, so it is complete
                                        // by the time the final dispatcher block reads it.
                                        InvokeOnDispatcher(() =>
                                        {
                                            // A fresh item is created, pre-checked, carrying the
                                            // localized manual-fix text.
                                            DownloadItem item = new DownloadItem();
                                            item.Title = delegateVar.Title;
                                            item.IsChecked = true;
                                            item.Type = delegateVar.Type;
                                            item.ManualFix = LanguageResources.LoadString("IDS_OCC_MANUAL_FIX");
                                            item.ApproxSize = delegateVar.ApproxSize;
                                            item.CreatedDate = delegateVar.CreatedDate;
                                            item.SetUpdatedDate(delegateVar.GetUpdatedDate());//To calculate time hours minut
                                            // Display string in day-month-year order with a
                                            // 12-hour clock and AM/PM designator. The raw value is
                                            // kept through SetUpdatedDate.
                                            item.sUpdatedDate = delegateVar.GetUpdatedDate().ToString("dd-MM-yyyy hh:mm:ss tt");
                                            item.FullPath = delegateVar.FullPath;
                                            item.Icon = delegateVar.Icon;
                                            item.SetSize(delegateVar.GetSize());
                                            totalSize += delegateVar.GetSize();
                                            // Contains uses DownloadItem's equality to avoid
                                            // adding an entry that is already listed.
                                            if (!DownloadItems.Contains(item))
                                                DownloadItems.Add(item);
                                        });

                                    }
                                }
                                catch (Exception ins)
                                {
                                    logger.wV9("UCOldDownloads | Lstcls_DownloadItem_Filtered() - Inner | Exception - ", ins.Message);
                                }
                            });
                        }
                        else
                            MainWindow.W6XH(() =>
                            {
                                // Reached when items exist but none is old enough. The upper and
                                // lower clean buttons are both disabled through MainWindow.W6XH.
                                MainWindow.h6CL.q67E.btnCleanNowUpperOD.IsEnabled = false;
                                MainWindow.h6CL.ucOldDownloads.btnCleanNow.IsEnabled = false;
                            });
                    }
                }
                catch (Exception ex)
                {
                    logger.wV9("UCOldDownloads | GetDownloadList() - Inner | Exception - ", ex.Message);
                }

                // This runs whether or not the fetch succeeded. It binds the collection and
                // publishes the item count to cqVA.pqVB.lqt1 and the total bytes to
                // ScanStatus.OldDownloadsSize.
                InvokeOnDispatcher(() =>
                {
                    lstDownload.ItemsSource = DownloadItems;
                    ShowHideFooterText(true);
                    cqVA.pqVB.lqt1 = DownloadItems.Count;
                    J6xt.v6xD.ScanStatus.OldDownloadsSize = totalSize;
                    lstDownload.Items.Refresh();
                    // With no items, the tab badge Tag is cleared and the screen returns to its
                    // start-scan layout. Otherwise the Tag carries the item count.
                    if (cqVA.pqVB.lqt1 == 0)
                    {
                        MainWindow.h6CL.TbOldDownloadedFiles.Tag = null;
                        EnableDisableControl(false);
                        EnableDisableScanStopButton(true);
                    }
                    else
                    {
                        MainWindow.h6CL.TbOldDownloadedFiles.Tag = cqVA.pqVB.lqt1;
                        EnableDisableControl(true);
                    }
                    MainWindow.h6CL.bEnableDisableTabs(true);
                    MainWindow.h6CL.q67E.RefreshOldDownloads();
                });
                loadingLabelVisibility(false);
            }
            catch (Exception ex)
            {
                logger.wV9("UCOldDownloads | GetDownloadList() | Exception - ", ex.Message);
            }
        }

        /// <summary>
        /// Shows hide footer text for scan displaying
        /// </summary>
        /// <param name="IsShow">True - Show, False - Hide</param>
        public void ShowHideFooterText(bool IsShow)
        {
            try
            {
                // Hiding only empties the text. Showing rebuilds the inlines from scratch, so
                // repeated calls never stack old runs.
                if (!IsShow)
                    tbFooter.Text = "";
                else
                {
                    string timeframe = LanguageResources.LoadString("IDS_STR_CHANGE_TIMEFRAME");
                    // The footer resource is formatted with the lowercased combo text and the
                    // localized "change timeframe" phrase. A null SelectedValue throws here, and
                    // the exception is logged by the catch below.
                    string str = string.Format(LanguageResources.LoadString("IDS_STR_FOOTER_OLD_DOWNLOADS"), SizeTxtBox.SelectedValue.ToString().ToLower(), timeframe);

                    int tsIndex = str.IndexOf(LanguageResources.LoadString("IDS_STR_CHANGE_TIMEFRAME"));
                    tbFooter.Inlines.Clear();
                    // The footer is split around the first occurrence of the phrase. If the phrase
                    // is missing, the index is -1 and Substring throws, leaving the footer with
                    // its inlines cleared.
                    int changeIndex = str.IndexOf(timeframe);
                    tbFooter.Inlines.Add(new Run(str.Substring(0, changeIndex)));

                    // Only the phrase becomes a clickable hyperlink. Clicking it opens the
                    // time-frame combo through Change_Click.
                    Hyperlink link = new Hyperlink(new Run(timeframe))
                    {
                        Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#4DA3FF"),
                        Cursor = Cursors.Hand,
                        FontWeight = FontWeights.Bold
                    };
                    link.Click += Change_Click;
                    tbFooter.Inlines.Add(link);

                    string RemainSubstr = str.Substring(changeIndex + timeframe.Length);

                    // Example: if str is "A [B]" and the phrase is "B", the inlines become "A [",
                    // the link "B", and "]" with no line break. Any other remainder goes on a new
                    // line.
                    if (RemainSubstr != "]")
                        tbFooter.Inlines.Add(new LineBreak());

                    tbFooter.Inlines.Add(new Run(RemainSubstr));
                }
            }
            catch (Exception ex)
            {
                logger.wV9("UCOldDownloads | GetDownloadList() | Exception - ", ex.Message);
            }
        }

        /// <summary>
        /// Changes Timeframe
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Change_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Focus is given before opening so the dropdown opens on an active combo.
                SizeTxtBox.Focus();
                SizeTxtBox.IsDropDownOpen = true;
            }
            catch (Exception ex)
            {
                logger.wV9("UCOldDownloads | Change_Click() | Exception - ", ex.Message);
            }
        }

        /// <summary>
        /// Enable-Disable controls accroding to the list view items is empty or not
        /// </summary>
        /// <param name="isEnable">returns true if item count not empty</param>
        public void EnableDisableControl(bool isEnable)
        {
            try
            {
                // The upper button lives on the panel referenced by MainWindow.h6CL.q67E, which is
                // null-checked here because it may not exist yet. The footer is made visible in
                // both the enabled and the disabled case.
                btnCleanNow.IsEnabled = isEnable;
                if (MainWindow.h6CL.q67E != null)
                    MainWindow.h6CL.q67E.btnCleanNowUpperOD.IsEnabled = isEnable;
                tbFooter.Visibility = Visibility.Visible;
            }
            catch (Exception ex)
            {
                logger.wV9("UCOldDownloads | EnableDisableControl() | Exception - ", ex.Message);
            }
        }

        /// <summary>
        /// Hide show cleaner scan and stop scan button 
        /// </summary>
        /// <param name="IsShowStartScanBtn">This param shows or hides start/stop button. Ex - True, we want to show start scan. False we want to show stop scan</param>
        public void EnableDisableScanStopButton(bool IsShowStartScanBtn)
        {
            try
            {
                // The clean button is disabled first. Only the start-scan branches below turn it
                // back on.
                btnCleanNow.IsEnabled = false;
                if (IsShowStartScanBtn)
                {
                    // Start-scan layout: the Back column takes the width and the Rescan column
                    // collapses to zero. The combo is enabled again so the time frame can change.
                    cdBack.Width = new GridLength(110);
                    cdRescan.Width = new GridLength(0);
                    TempRescanBtn.Visibility = Visibility.Visible;
                    ScanBtn.Visibility = Visibility.Visible;
                    btnStopScan.Visibility = Visibility.Collapsed;
                    txtScanningPath.Visibility = Visibility.Collapsed;

                    SizeTxtBox.IsEnabled = true;
                    // OldDownloadsStatus is set to 1 at every scan start. Together with a zero
                    // count, this branch is the "scan finished, nothing found" state.
                    if (J6xt.v6xD.ScanStatus.OldDownloadsStatus == 1 && cqVA.pqVB.lqt1 < 1)
                    {
                        txtNoItemfound.Visibility = Visibility.Visible;
                        scanNoItemfound.Visibility = Visibility.Visible;
                        TempRescanBtn.Visibility = Visibility.Visible;
                        btnCleanNow.IsEnabled = true;
                        ScanBtn.Visibility = Visibility.Collapsed;
                        btnStopScan.Visibility = Visibility.Collapsed;
                        MainWindow.h6CL.q67E.ScanBtnOD.Visibility = Visibility.Collapsed;
                        MainWindow.h6CL.q67E.btnCleanNowUpperOD.Visibility = Visibility.Visible;
                        MainWindow.h6CL.q67E.btnCleanNowUpperOD.IsEnabled = true;
                        MainWindow.h6CL.q67E.btnCleanNowUpperOD.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        // Items were found: the clean buttons are shown and enabled, and the scan
                        // buttons are hidden.
                        ScanBtn.Visibility = Visibility.Collapsed;
                        btnStopScan.Visibility = Visibility.Collapsed;
                        btnCleanNow.IsEnabled = true;
                        btnCleanNow.Visibility = Visibility.Visible;
                        txtNoItemfound.Visibility = Visibility.Collapsed;
                        scanNoItemfound.Visibility = Visibility.Collapsed;
                        MainWindow.h6CL.q67E.btnCleanNowUpperOD.IsEnabled = true;
                        MainWindow.h6CL.q67E.ScanBtnOD.Visibility = Visibility.Collapsed;
                        MainWindow.h6CL.q67E.btnCleanNowUpperOD.Visibility = Visibility.Visible;
                    }
                }
                else
                {
                    // Scanning layout: the stop button and the scanning path are shown, and the
                    // combo is disabled so the time frame cannot change mid-scan.
                    TempRescanBtn.Visibility = Visibility.Collapsed;
                    SizeTxtBox.IsEnabled = false;
                    ScanBtn.Visibility = Visibility.Collapsed;
                    btnStopScan.Visibility = Visibility.Visible;
                    txtScanningPath.Visibility = Visibility.Visible;
                    txtNoItemfound.Visibility = Visibility.Collapsed;
                    scanNoItemfound.Visibility = Visibility.Visible;
                    MainWindow.h6CL.q67E.ScanBtnOD.Visibility = Visibility.Collapsed;
                    MainWindow.h6CL.q67E.btnCleanNowUpperOD.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                logger.wV9("UCOldDownloads | EnableDisableScanStopButtons() | Exception - ", ex.Message);
            }
        }

        /// <summary>
        /// Clean the selected files which are displayed in the list view.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnCleanNow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The cleaned totals are reset before any deletion so they count only this run.
                J6xt.v6xD.ScanStatus.CleanedSize = 0;
                J6xt.v6xD.ScanStatus.CleanedCount = 0;
                // When MainWindow.D6XU() returns false, nothing is deleted and G6Bo is given the
                // item count instead.
                if (MainWindow.D6XU())
                {
                    if (DownloadItems.Count > 0)
                    {
                        if (MainWindow.h6CL.Y6GT(LanguageResources.LoadString("IDS_MSG_SURE_TO_CLEAN_RB")))
                        {
                            // A failed delete is logged and its item stays listed; the
                            // remaining items are still deleted and leave the list.
                            foreach (DownloadItem item in DownloadItems.ToList())
                            {
                                try
                                {
                                    // Folder entries are recognised by comparing Type with the
                                    // Folder enum name, then deleted recursively. Deletion covers
                                    // every listed item; IsChecked is not read here.
                                    if (item.Type == DownloadProvider.DownloadType.Folder.ToString())
                                    {
                                        Directory.Delete(item.FullPath, true);
                                        J6xt.v6xD.ScanStatus.CleanedSize += item.GetSize();
                                        J6xt.v6xD.ScanStatus.CleanedCount += 1;
                                    }
                                    else if (File.Exists(item.FullPath))
                                    {
                                        File.Delete(item.FullPath);
                                        J6xt.v6xD.ScanStatus.CleanedSize += item.GetSize();
                                        J6xt.v6xD.ScanStatus.CleanedCount += 1;
                                    }
                                    // An item whose file no longer exists is still taken off the
                                    // list, but it is not counted as cleaned.
                                    DownloadItems.Remove(item);
                                }
                                catch (Exception ex)
                                {
                                    logger.wV9("UCOldDownloads | btnCleanNow_Click() | Exception - ", ex.Message);
                                }
                            }

                            // The shared count is refreshed before windowClosingOD so that method
                            // sees what is left after the deletions.
                            cqVA.pqVB.lqt1 = DownloadItems.Count;
                            MainWindow.h6CL.q67E.windowClosingOD();
                        }
                    }
                    else
                        MainWindow.h6CL.M6GB(ParentWindow, LanguageResources.LoadString("STR_MSG_SelectItem"), false);
                }
                else
                    MainWindow.h6CL.G6Bo(DownloadItems.Count, "");
            }
            catch (Exception ex)
            {
                logger.wV9("UCOldDownloads | btnCleanNow_Click() | Exception - ", ex.Message);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Change status to scanning and calls for files scan 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRefershNow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                txtNoItemfound.Visibility = Visibility.Collapsed;
                // The scan is started on a new named thread so the click returns at once. The
                // scanning flag checked in OldDownloadItemLoaded turns a click during a running
                // scan into a no-op.
                MainWindow.h6CL.f_hideRightPanel();
                System.Threading.Thread t = new System.Threading.Thread(() => OldDownloadItemLoaded());
                t.Name = "OldDownloadItemLoaded";
                t.Start();
            }
            catch (Exception ex)
            {
                logger.wV9("UCOldDownloads | btnRefershNow_Click() | Exception - ", ex.Message);
            }
        }

        private void lstDownload_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Refreshes the footer text when the selected time frame changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SizeTxtBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Rebuilds the footer so it names the newly chosen time frame. The list itself is
                // only refreshed by a new scan.
                ShowHideFooterText(true);
            }
            catch (Exception ex)
            {
                logger.wV9("UCOldDownloads | SizeTxtBox_SelectionChanged() | Exception - ", ex.Message);
            }
        }

        /// <summary>
        /// It loads the time frame items in the combobox so that user can select the items accordingly.
        /// </summary>
        private void loadSizeInComboBox()
        {
            try
            {
                // The order of these five entries defines the index-to-months mapping used in
                // ShowOldDownloadItems, so they must stay in step.
                SizeTxtBox.Items.Add(LanguageResources.LoadString("IDS_STR_FILES_1_MONTHS"));
                SizeTxtBox.Items.Add(LanguageResources.LoadString("IDS_STR_FILES_2_MONTHS"));
                SizeTxtBox.Items.Add(LanguageResources.LoadString("IDS_STR_FILES_3_MONTHS"));
                SizeTxtBox.Items.Add(LanguageResources.LoadString("IDS_STR_FILES_6_MONTHS"));
                SizeTxtBox.Items.Add(LanguageResources.LoadString("IDS_STR_FILES_12_MONTHS"));
            }
            catch (Exception ex)
            {
                logger.wV9("loadSizeInComboBox | Select() | Exception - ", ex.Message);
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                logger.wV9("UCOldDownloads | UserControl_Loaded() | Exception - ", ex.Message);
            }
        }

        /// <summary>
        /// Raises the shared stop flag. OldDownloadItemLoaded clears it again at the start of every
        /// scan.
        /// </summary>
        public void IsStopScan()
        {
            cqVA.pqVB.AqDw = true;
        }

        /// <summary>
        /// Static, so the collection is shared by all instances. The constructor and ScanBtn_Click
        /// each replace it with a new, empty collection.
        /// </summary>
        public static ObservableCollection<DownloadItem> DownloadItems { get; set; }

        /// <summary>
        /// Calls function for files scan
        /// </summary>
        public void OldDownloadItemLoaded()
        {
            try
            {
                // Guard against overlapping scans. The flag is set below and cleared only in
                // bgOldDownload_RunWorkerCompleted.
                if (J6xt.v6xD.ScanStatus.IsOldDownloadsScanning)
                    return;

                // The binding is removed before the collection is cleared, and the footer is
                // emptied so no stale time frame is shown during the scan.
                InvokeOnDispatcher(() =>
                {
                    lstDownload.ItemsSource = null;
                    if (DownloadItems != null)
                        DownloadItems.Clear();
                    ShowHideFooterText(false);
                });


                // The order matters: the stop request is reset and the scanning state published
                // before the layout switches to scanning mode.
                cqVA.pqVB.AqDw = false;
                J6xt.v6xD.ScanStatus.IsOldDownloadsScanning = true;
                J6xt.v6xD.ScanStatus.OldDownloadsStatus = 1;
                if (MainWindow.h6CL.q67E != null)
                {
                    MainWindow.h6CL.q67E.stpnlTbOldDownloads.Visibility = Visibility.Collapsed;
                }
                EnableDisableScanStopButton(false);
                MainWindow.T6j9 = MainWindow.APCAction.OldDownloadsFilesScan;
                MainWindow.h6CL.q67E.statusText(true, 3);

                // A one-shot timer of 1000 ms delays the scan start. Its Elapsed handler runs on a
                // pool thread, creates the worker and disposes the timer after starting it.
                System.Timers.Timer aTimer = new System.Timers.Timer(1000);
                aTimer.Elapsed += (sender, e) =>
                {
                    // A new worker is built for each scan, with DoWork as ShowOldDownloadItems and
                    // completion as the reset handler.
                    BackgroundWorker bw = new BackgroundWorker();
                    bw.DoWork -= new DoWorkEventHandler(bgOldDownload_DoWork);
                    bw.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(bgOldDownload_RunWorkerCompleted);
                    bw.DoWork += new DoWorkEventHandler(bgOldDownload_DoWork);
                    bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgOldDownload_RunWorkerCompleted);
                    if (!bw.IsBusy)
                        bw.RunWorkerAsync();
                    aTimer.Dispose();
                };

                aTimer.AutoReset = false;
                aTimer.Start();

            }
            catch (Exception ex)
            {
                logger.wV9("UCOldDownloads | OldDownloadItemLoaded() | Exception - ", ex.Message);
            }
        }

        /// <summary>
        /// Background worker - Shows old downloaded files
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgOldDownload_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // All of the filtering work, including the dispatcher marshalling, happens inside
                // ShowOldDownloadItems.
                ShowOldDownloadItems();
            }
            catch (Exception ex)
            {
                logger.wV9("UCOldDownloads | bgOldDownload_DoWork() | Exception - ", ex.Message);
            }
        }

        /// <summary>
        /// Scanning completed - Resets the scan state and buttons
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgOldDownload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The worker was started from a timer thread, so this handler need not run on the
                // UI thread. That is why the control changes are marshalled here while the flags
                // are set directly.
                J6xt.v6xD.ScanStatus.IsOldDownloadsScanning = false;
                MainWindow.T6j9 = MainWindow.APCAction.OldDownloadsFilesScanCompleted;

                InvokeOnDispatcher(() =>
                {
                    EnableDisableScanStopButton(true);
                    MainWindow.h6CL.q67E.statusText(false, 3);
                });

                MainWindow.h6CL.bEnableDisableTabs(true);
            }
            catch (Exception ex)
            {
                logger.wV9("bgOldDownload_RunWorkerCompleted()", ex.Message);
            }
        }

        /// <summary>
        /// Sorting Listview
        /// </summary>
        /// <param name="isSort"></param>
        /// <param name="Sortby"></param>
        private void SortingListView(ref bool isSort, string Sortby)
        {
            try
            {
                // Sorting acts on the default view of the bound collection, not on the collection
                // itself. Clearing the existing descriptions first means only one column is sorted
                // at a time.
                CollectionView oView = (CollectionView)CollectionViewSource.GetDefaultView(lstDownload.ItemsSource);
                oView.SortDescriptions.Clear();
                // Toggle trace: with the flag false, the view sorts descending and sets the flag
                // to true, so the next click on that column sorts ascending.
                if (isSort)
                {
                    oView.SortDescriptions.Add(new SortDescription(Sortby, ListSortDirection.Ascending));
                    isSort = false;
                }
                else
                {
                    oView.SortDescriptions.Add(new SortDescription(Sortby, ListSortDirection.Descending));
                    isSort = true;
                }
                oView.Refresh();
            }
            catch (Exception ex)
            {
                logger.wV9("UCOldDownloads | SortingListView() | Exception - ", ex.Message);
            }
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            // Back to the one-click care page when it was the last one opened (aqDU), else to the
            // system status page.
            if (cqVA.pqVB.aqDU)
            {
                MainWindow.h6CL.T6AR("TbOneClickCare", false, true);
            }
            else
            {
                MainWindow.h6CL.T6AR("TbSystemStatus", false, true);
            }
        }

        private void PathTextBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The clicked element's Tag carries the full path. The deletion happens only after
                // confirmation and only when a file exists at that path, so folder paths change
                // nothing here.
                if (MainWindow.h6CL.Y6GT(LanguageResources.LoadString("IDS_MSG_SURE_TO_CLEAN_PERMANENT_ITEM")))
                {
                    string Path = ((FrameworkElement)sender).Tag.ToString();
                    if (File.Exists(Path))
                    {
                        File.Delete(Path);
                        // Removes the first entry with the same path. If none matches, First
                        // throws and the exception is logged below, after the file is already
                        // gone.
                        DownloadItems.Remove(DownloadItems.Where(m => m.FullPath == Path).First());
                        cqVA.pqVB.lqt1 = DownloadItems.Count;
                        MainWindow.h6CL.q67E.RefreshOldDownloads();
                        MainWindow.h6CL.bEnableDisableTabs(true);
                        MainWindow.h6CL.ShowManualFixUpgradeDialog(MainWindow.eManualFixModule.OldDownloads);
                    }
                }

            }
            catch (Exception ex)
            {
                logger.wV9("UCOldDownloads | TextBlock_MouseLeftButtonDown() | Exception - ", ex.Message);
            }
        }

        public void ScanBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A new empty collection replaces the old one before the scan.
                // OldDownloadItemLoaded rebinds it once the scan finishes.
                DownloadItems = new ObservableCollection<DownloadItem>();
                OldDownloadItemLoaded();
            }
            catch (Exception ex)
            {
                logger.wV9("UCOldDownloads | ScanBtn_Click() | Exception - ", ex.Message);
            }
        }

        public void btnStopScan_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only raises the shared stop flag; the worker is not cancelled here.
                IsStopScan();
            }
            catch (Exception ex)
            {
                logger.wV9("UCOldDownloads | btnStopScan_Click() | Exception - ", ex.Message);
            }
        }

        /// <summary>
        /// Calls manahge rgt menu fn.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstDownload_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The right-click handling is delegated entirely to the main window.
                MainWindow.h6CL.dg_MouseRightButtonUp(sender, e);
            }
            catch (Exception ex)
            {
                logger.wV9("UCOldDownloads | LstDownload_MouseRightButtonUp() | Exception - ", ex.Message);
            }
        }

        private void TxtODSize_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Sorts on the view by the property name "Size".
                SortingListView(ref isSortBySize, "Size");
            }
            catch (Exception ex)
            {
                logger.wV9("UCOldDownloads | txtODSize_PreviewMouseLeftButtonDown() | Exception - ", ex.Message);
            }
        }

        private void txtODDM_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The date column sorts by CreatedDate, not by the updated date shown in
                // sUpdatedDate.
                SortingListView(ref isSortByDate, "CreatedDate");
            }
            catch (Exception ex)
            {
                logger.wV9("UCOldDownloads | txtODDM_PreviewMouseLeftButtonDown() | Exception - ", ex.Message);

            }
        }

        private void txtODType_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Sorts by the Type string, so folders and files group by their type text.
                SortingListView(ref isSortByType, "Type");
            }
            catch (Exception ex)
            {
                logger.wV9("UCOldDownloads | txtODType_PreviewMouseLeftButtonDown() | Exception - ", ex.Message);
            }
        }

        private void txtODName_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Sorts by the Title property with its own toggle, independent of the other
                // columns.
                SortingListView(ref isSortByName, "Title");
            }
            catch (Exception ex)
            {
                logger.wV9("UCOldDownloads | txtODName_PreviewMouseLeftButtonDown() | Exception - ", ex.Message);
            }
        }
    }
}
