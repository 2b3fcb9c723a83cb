/*
 * Lists downloads whose UpdatedDate is at or before a cutoff computed from an age read through
 * FQB5.PQBl.bQB6, lets the user tick them, and deletes the ticked files and folders from disk. A
 * load runs off the UI thread in a BackgroundWorker, started either on first Loaded or from a
 * named thread on refresh, and calls LoadOldDownloads, which routes every UI change through
 * RunOnUiThread into the static OldDownloadItems collection before ShowResults binds it to
 * lstDownload and writes the totals. Two select-all checkboxes alternate: chkSelectAll shows when
 * every item is ticked, chkSelectAll_new otherwise, and RefreshSelectAllState and
 * RefreshAfterItemUnchecked keep them and btnCleanNow in step with the item flags.
 * OldDownloadItems, HighlightBrush and the count in hQMj.gQMs.KQgD are static, so every instance
 * shares them. The txtOD* mouse-down handlers sort the bound view, flipping one direction flag per
 * column.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace DrariVo.Controls
{
    /// <summary>
    /// Interaction logic for OldAndDownload.xaml
    /// </summary>
    public partial class OldAndDownload : UserControl
    {
        /// <summary>
        /// Static, so all instances of the control share one list; UserControl_Loaded replaces it
        /// with a new collection when lstDownload has no rows, and ResetList empties it before each
        /// load. It stays null until UserControl_Loaded first assigns it.
        /// </summary>
        public static ObservableCollection<NQPg.OQPS> OldDownloadItems { get; set; }

        public static StringBuilder TextBuilder;
        public Window ParentWindow;
        public lcM.Ucb Logger;
        /// <summary>
        /// Built once from a string by BrushConverter; each instance copies it into countBrush,
        /// which colors the item count in ShowResults.
        /// </summary>
        private static SolidColorBrush HighlightBrush;
        private Brush countBrush;
        /// <summary>
        /// One direction flag per sortable column. SortList reads the flag to pick the direction
        /// and then flips it, so each click on the same header reverses the order; a false flag
        /// means the next click sorts descending.
        /// </summary>
        private bool sortNameAscending;
        private bool sortDateAscending;
        private bool sortTypeAscending;
        private bool sortSizeAscending;

        /// <summary>
        /// Runs once, before the first instance is built, calling hECL.BECh.uEC7 and IEJ6.jEJB.PE0K
        /// ahead of any other static setup and then building the shared brush. If ConvertFrom
        /// throws here, the type initializer fails and every later use of the type fails with it.
        /// </summary>
        static OldAndDownload()
        {
            hECL.BECh.uEC7();
            IEJ6.jEJB.PE0K();
            TextBuilder = new StringBuilder(11);
            HighlightBrush = (SolidColorBrush)
                             new BrushConverter()
                                 .ConvertFrom(hECL.BECh.EECs(-1572253437 ^ -1572158117));
        }

        /// <summary>
        /// InitializeComponent has to run before SetLanguageText and AdjustLayoutForLanguage,
        /// because both write to named elements that exist only after it. Logger is created first
        /// so their catch blocks have an object to call. owner becomes ParentWindow, the window
        /// passed to the dialogs in btnCleanNow_Click.
        /// </summary>
        public OldAndDownload(Window owner)
        {
            IEJ6.jEJB.PE0K();
            lcM.Ucb logger;
            logger = new lcM.Ucb();
            Logger = logger;
            countBrush = HighlightBrush;
            // With false, the first click on the name header sorts descending.
            sortNameAscending = false;
            InitializeComponent();
            SetLanguageText();
            ParentWindow = owner;
            AdjustLayoutForLanguage();
        }

        /// <summary>
        /// Dispatcher.Invoke is synchronous: the caller waits until action has finished on the UI
        /// thread, and a call made on the UI thread runs action at once. LoadOldDownloads relies on
        /// this, because it reads totalSize only after every queued add has completed.
        /// </summary>
        public static void RunOnUiThread(Action action) { Application.Current.Dispatcher.Invoke(action); }
        private void ShowLoading() { RunOnUiThread(ShowLoadingIcon); }
        /// <summary>
        /// Hidden keeps the icon's layout space, so showing and hiding it does not move the
        /// neighbouring elements.
        /// </summary>
        private void ShowLoadingIcon() { this.scanLoading.Visibility = Visibility.Visible; }
        private void HideLoading() { RunOnUiThread(HideLoadingIcon); }
        private void HideLoadingIcon() { this.scanLoading.Visibility = Visibility.Hidden; }

        /// <summary>
        /// Sets the flag on every listed item. ToList takes a snapshot before ForEach, and
        /// Items.Refresh rebuilds the list's rows so the new flags show. A null collection throws
        /// here and ends in the catch.
        /// </summary>
        private void SetChecked(bool isChecked)
        {
            try
            {
                OldDownloadItems.ToList().ForEach(item => item.IsChecked = isChecked);
                this.lstDownload.Items.Refresh();
            }
            catch (Exception ex) { Logger.HcS(hECL.BECh.EECs(-1373106295 ^ -1372874531), ex.Message); }
        }

        /// <summary>
        /// Each label takes the text HQb2.uQbp.LoadString returns for its key. A failure on any key
        /// leaves the remaining labels unset, and the message goes to Logger.ucg behind a prefix.
        /// </summary>
        public void SetLanguageText()
        {
            try
            {
                this.TxtAppHeading.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-905931215 << 5 ^ 1074876808));
                this.TxtAppHeading2.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-(-2113799743)) ^ 2113769967));
                this.RefreshNowText.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1754425009 >> 4 ^ -109837376));
                this.CleanNowText.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(~-280075899 ^ 280183812));
                this.txtODName.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-143771532 + -1136448815) ^ -1280250507));
                this.txtODDM.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(1316975520 - -2081260509) ^ -896652467));
                this.txtODType.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1373106295 ^ -1372874635));
                this.txtODSize.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-(1949725519)) ^ -1949608379));
                this.txtSearch.Header = HQb2.uQbp.LoadString(hECL.BECh.EECs(1216175568 ^ 1216267768));
            }
            catch (Exception ex)
            {
                Logger.ucg(hECL.BECh.EECs(196081577 ^ 195846907)
                           + ex.Message);
            }
        }

        /// <summary>
        /// Tweaks margins, font sizes, wrapping and widths for the language code taken lower-cased
        /// from cQUb.MQUf.yQf7().KQUz(). Nothing changes when yQf7 returns null, when the code
        /// equals the first compared value, or when it matches none of the branches; those cases
        /// keep the XAML layout. Each branch sets only a left margin and leaves top, right and
        /// bottom at zero.
        /// </summary>
        private void AdjustLayoutForLanguage()
        {
            try
            {
                bool hasLanguage = cQUb.MQUf.yQf7() != null;
                if (hasLanguage)
                {
                    // Both sides are compared lower-cased, so the case of the stored code does not
                    // affect the match.
                    bool isNotDefault = cQUb.MQUf.yQf7().KQUz().ToLower() != hECL.BECh.EECs(-193179289 ^ -193076333);
                    if (isNotDefault)
                    {
                        string language = cQUb.MQUf.yQf7().KQUz().ToLower();
                        // Only the first matching branch applies. The branches touch different
                        // subsets of the same controls, and a control a branch leaves out keeps
                        // its XAML value.
                        if (language == hECL.BECh.EECs(-1373106295 ^ -1372908453))
                        {
                            this.RefreshNowText.Margin = new Thickness(15d, 0d, 0d, 0d);
                            this.RescanIcon.Margin = new Thickness(15d, 0d, 0d, 0d);
                            this.RefreshNowText.FontSize = 16d;
                            this.RefreshNowText.TextWrapping = TextWrapping.Wrap;
                            // A fixed width combined with Wrap makes the refresh label break onto
                            // a second line instead of growing wider.
                            this.RefreshNowText.Width = 165d;
                            this.TxtAppHeading2.Margin = new Thickness(30d, 0d, 0d, 0d);
                            this.TxtAppHeading2.FontSize = 13d;
                            this.txtSearch.FontSize = 11d;
                        }
                        else if (language == hECL.BECh.EECs(983407257 >> 1 ^ 491643900))
                        {
                            this.RefreshNowText.Margin = new Thickness(5d, 0d, 0d, 0d);
                            this.RescanIcon.Margin = new Thickness(8d, 0d, 0d, 0d);
                            this.RefreshNowText.FontSize = 14d;
                            this.TxtAppHeading2.FontSize = 13d;
                        }
                        else if (language == hECL.BECh.EECs(~-840260243 ^ 840272304))
                        {
                            this.RefreshNowText.Margin = new Thickness(5d, 0d, 0d, 0d);
                            this.RefreshNowText.FontSize = 15d;
                            this.RescanIcon.Margin = new Thickness(5d, 0d, 0d, 0d);
                            this.CleanNowText.Margin = new Thickness(10d, 0d, 0d, 0d);
                            this.CleanNowText.FontSize = 18d;
                            this.DeleteIcon.Margin = new Thickness(10d, 0d, 0d, 0d);
                        }
                        else if (language == hECL.BECh.EECs(1660997191 ^ 1661195677))
                        {
                            this.RefreshNowText.Margin = new Thickness(5d, 0d, 0d, 0d);
                            this.RefreshNowText.FontSize = 15d;
                            this.RescanIcon.Margin = new Thickness(8d, 0d, 0d, 0d);
                            this.TxtAppHeading2.Margin = new Thickness(30d, 0d, 0d, 0d);
                            this.TxtAppHeading2.FontSize = 13d;
                            this.txtSearch.FontSize = 11d;
                        }
                        else if (language == hECL.BECh.EECs(1868497485 >> 6 ^ 29255675))
                        {
                            this.RefreshNowText.Margin = new Thickness(5d, 0d, 0d, 0d);
                            this.RescanIcon.Margin = new Thickness(10d, 0d, 0d, 0d);
                            this.RefreshNowText.FontSize = 15d;
                        }
                        else if (language == hECL.BECh.EECs(919184007 ^ -140047460 ^ -1049774823))
                        {
                            this.RefreshNowText.Margin = new Thickness(5d, 0d, 0d, 0d);
                            this.RescanIcon.Margin = new Thickness(10d, 0d, 0d, 0d);
                            this.RefreshNowText.FontSize = 15d;
                            this.CleanNowText.Margin = new Thickness(5d, 0d, 0d, 0d);
                            this.CleanNowText.FontSize = 20d;
                            this.DeleteIcon.Margin = new Thickness(15d, 0d, 0d, 0d);
                            this.TxtAppHeading2.FontSize = 13d;
                            this.txtSearch.FontSize = 13d;
                        }
                        else if (language == hECL.BECh.EECs(-132609970 ^ -132410444))
                        {
                            this.RefreshNowText.Margin = new Thickness(5d, 0d, 0d, 0d);
                            this.RescanIcon.Margin = new Thickness(10d, 0d, 0d, 0d);
                            this.RefreshNowText.FontSize = 18d;
                        }
                        else if (language == hECL.BECh.EECs(-1182414675 ^ -1182302663))
                        {
                            this.RefreshNowText.Margin = new Thickness(15d, 0d, 0d, 0d);
                            this.RescanIcon.Margin = new Thickness(15d, 0d, 0d, 0d);
                            this.RefreshNowText.FontSize = 18d;
                            this.RefreshNowText.TextWrapping = TextWrapping.Wrap;
                            this.RefreshNowText.Width = 120d;
                            this.CleanNowText.Margin = new Thickness(8d, 0d, 0d, 0d);
                            this.CleanNowText.FontSize = 20d;
                            this.DeleteIcon.Margin = new Thickness(15d, 0d, 0d, 0d);
                            this.txtSearch.FontSize = 13d;
                        }
                        else if (language == hECL.BECh.EECs(1315733187 << 2 ^ 968025862))
                        {
                            this.RefreshNowText.Margin = new Thickness(5d, 0d, 0d, 0d);
                            this.RescanIcon.Margin = new Thickness(5d, 0d, 0d, 0d);
                            this.RefreshNowText.FontSize = 15d;
                            this.CleanNowText.Margin = new Thickness(10d, 0d, 0d, 0d);
                            this.CleanNowText.FontSize = 20d;
                            this.DeleteIcon.Margin = new Thickness(15d, 0d, 0d, 0d);
                            this.txtSearch.FontSize = 12d;
                        }
                        else if (language == hECL.BECh.EECs(-1690912978 ^ -1690981148))
                        {
                            this.RefreshNowText.Margin = new Thickness(15d, 0d, 0d, 0d);
                            this.RefreshNowText.FontSize = 16d;
                            this.RescanIcon.Margin = new Thickness(15d, 0d, 0d, 0d);
                            this.CleanNowText.Margin = new Thickness(5d, 0d, 0d, 0d);
                            this.CleanNowText.FontSize = 12d;
                            this.DeleteIcon.Margin = new Thickness(5d, 0d, 0d, 0d);
                            this.TxtAppHeading2.Margin = new Thickness(30d, 0d, 0d, 0d);
                            this.TxtAppHeading2.FontSize = 12d;
                            this.txtSearch.FontSize = 10d;
                        }
                        else if (language == hECL.BECh.EECs(2110526742 ^ 2110721788))
                        {
                            this.RefreshNowText.Margin = new Thickness(10d, 0d, 0d, 0d);
                            this.RefreshNowText.FontSize = 18d;
                            this.RescanIcon.Margin = new Thickness(10d, 0d, 0d, 0d);
                            this.CleanNowText.Margin = new Thickness(10d, 0d, 0d, 0d);
                            this.CleanNowText.FontSize = 17d;
                            this.DeleteIcon.Margin = new Thickness(15d, 0d, 0d, 0d);
                            this.TxtAppHeading2.FontSize = 13d;
                        }
                        else if (language == hECL.BECh.EECs(unchecked(-1414265218 - 1938221606) ^ 942540730))
                        {
                            this.RefreshNowText.Margin = new Thickness(15d, 0d, 0d, 0d);
                            this.RefreshNowText.FontSize = 18d;
                            this.RescanIcon.Margin = new Thickness(15d, 0d, 0d, 0d);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.HcS(hECL.BECh.EECs(unchecked(552781227 + -1455853655) ^ -902845122),
                           ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds OldDownloadItems from the list PQPq.SQPC.rQPb returns, keeping entries updated
        /// on or before the cutoff day. It can run on any thread because every UI change goes
        /// through RunOnUiThread. It is called from Worker_DoWork on the worker thread and, on the
        /// UI thread, at the end of btnCleanNow_Click.
        /// </summary>
        public void LoadOldDownloads()
        {
            try
            {
                long totalSize;
                ShowLoading();
                // ResetList empties the shared list and clears the select-all boxes first, so a
                // reload never appends to the previous results.
                RunOnUiThread(ResetList);
                totalSize = 0L;
                // The age number and its unit are read as two separate values. Convert.ToInt32
                // throws on text that isn't a whole number; that goes to the outer catch, which
                // skips both ShowResults and HideLoading.
                string ageValue = Convert.ToString(FQB5.PQBl.bQB6(hECL.BECh.EECs(-1618007840 ^ -1149081445 ^ 604952765), hECL.BECh.EECs(unchecked(-(1864417120)) ^ -1864430866)));
                string ageUnit = Convert.ToString(FQB5.PQBl.bQB6(hECL.BECh.EECs(1035437447 ^ 1035214171), hECL.BECh.EECs(unchecked(-(564397374)) ^ -564416362)));
                int days = Convert.ToInt32(ageValue);
                DateTime cutoffDate = DateTime.Now;
                // Converts the unit into days: 2 multiplies by 7, 3 by 30, 4 by 365, and any other
                // unit value leaves the number as days. For example, value 3 with unit 2 gives 21
                // days back from now, and value 2 with unit 3 gives 60.
                switch (Convert.ToInt32(ageUnit))
                {
                    case 2:
                        days = days * 7;
                        break;
                    case 3:
                        days = days * 30;
                        break;
                    case 4:
                        days = days * 365;
                        break;
                }
                // Only the date parts are compared below, so a download updated at any time on the
                // cutoff day counts as old, whatever the current time of day.
                cutoffDate = cutoffDate.AddDays((double)(-days));
                try
                {
                    List<NQPg.OQPS> downloads = PQPq.SQPC.rQPb();
                    if (downloads != null && downloads.Count > 0)
                    {
                        List<NQPg.OQPS> oldDownloads = downloads
                            .Where(download => download.UpdatedDate.Date <= cutoffDate.Date)
                            .ToList();
                        if (oldDownloads != null && oldDownloads.Count > 0)
                        {
                            // Distinct drops repeats as OQPS equality defines them, and the most
                            // recently updated entries come first, which is the order the rows are
                            // added. DefaultIfEmpty adds a null only to an empty sequence, and the
                            // null check in the loop skips such an entry.
                            IEnumerable<NQPg.OQPS> sorted = oldDownloads
                                .Distinct()
                                .DefaultIfEmpty()
                                .OrderByDescending(download => download.UpdatedDate);
                            foreach (NQPg.OQPS entry in sorted)
                            {
                                if (entry != null)
                                {
                                    // Each pass has its own loop variable, so the queued action
                                    // copies the entry for that pass.
                                    NQPg.OQPS source = entry;
                                    // The copy is built and added on the UI thread because, once
                                    // bound to lstDownload, the collection has to be changed
                                    // there. totalSize is also updated inside this action, and
                                    // since Invoke waits, it holds the full sum before ShowResults
                                    // is queued.
                                    RunOnUiThread(() =>
                                    {
                                        NQPg.OQPS copy = new NQPg.OQPS();
                                        copy.Title = source.Title;
                                        copy.IsChecked = source.IsChecked;
                                        copy.Type = source.Type;
                                        copy.ApproxSize = source.ApproxSize;
                                        copy.CreatedDate = source.CreatedDate;
                                        copy.UpdatedDate = source.UpdatedDate;
                                        copy.FullPath = source.FullPath;
                                        copy.Icon = source.Icon;
                                        // The sum uses source.jQNt(), which is a separate value
                                        // from the ApproxSize copied above.
                                        totalSize = totalSize + source.jQNt();
                                        OldDownloadItems.Add(copy);
                                    });
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure while fetching or filtering is logged here and the method carries
                    // on, so ShowResults still shows whatever was added before the failure.
                    Logger.HcS(hECL.BECh.EECs(1216175568 ^ 1216267552),
                               ex.Message);
                }
                RunOnUiThread(() => ShowResults(totalSize));
                HideLoading();
            }
            catch (Exception ex)
            {
                Logger.HcS(hECL.BECh.EECs(~-939776427 ^ 939540684),
                           ex.Message);
            }
        }

        /// <summary>
        /// Runs on the UI thread. Binds the shared list, writes the count and size totals, stores
        /// the count in hQMj.gQMs.KQgD and mirrors it into the Tag of
        /// aQ6A.BQ6F.CQ8R.TbOldDownloadedFiles, which is null when the count is zero. Both
        /// select-all boxes are cleared for the new list.
        /// </summary>
        private void ShowResults(long totalSize)
        {
            this.chkSelectAll.IsChecked = false;
            this.chkSelectAll_new.IsChecked = false;
            this.lstDownload.ItemsSource = OldDownloadItems;
            this.tbTotalDownloadCount.Inlines.Clear();
            InlineCollection inlines = this.tbTotalDownloadCount.Inlines;
            // The count run takes the highlight brush. The text after it uses one key for 0 or 1
            // items and the other key for 2 or more.
            Run countRun = new Run(OldDownloadItems.Count + hECL.BECh.EECs(1801132821 ^ 1801126123));
            countRun.Foreground = countBrush;
            inlines.Add(countRun);
            if (OldDownloadItems.Count <= 1) { this.tbTotalDownloadCount.Inlines.Add(new Run(HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-(1864417120)) ^ -1864525500)))); }
            else { this.tbTotalDownloadCount.Inlines.Add(new Run(HQb2.uQbp.LoadString(hECL.BECh.EECs(2109939871 ^ 2109864607)))); }
            hQMj.gQMs.KQgD = OldDownloadItems.Count;
            this.tbRecoverspace.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(807844602 << 2 ^ -1063767556)) + hECL.BECh.EECs(-542684431 ^ -138117785 ^ 677506524);
            // tbDownloadTotalSize shows totalSize as formatted by PQPq.SQPC.kQPu.
            this.tbDownloadTotalSize.Text = PQPq.SQPC.kQPu(totalSize);
            this.lstDownload.Items.Refresh();
            if (hQMj.gQMs.KQgD == 0) { aQ6A.BQ6F.CQ8R.TbOldDownloadedFiles.Tag = null; }
            else { aQ6A.BQ6F.CQ8R.TbOldDownloadedFiles.Tag = hQMj.gQMs.KQgD; }
        }

        /// <summary>
        /// Forwards SelectAll to aQ6A.BQ6F.IQ6v; SelectAllFromPartial also calls this handler
        /// directly with null arguments.
        /// </summary>
        private void chkSelectAll_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                aQ6A.BQ6F.IQ6v(new Action(SelectAll));
            }
            catch (Exception ex)
            {
                Logger.HcS(hECL.BECh.EECs(unchecked(-1278293086 + -708055610) ^ -1986453340),
                           ex.Message);
            }
        }
        private void chkSelectAll_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                aQ6A.BQ6F.IQ6v(new Action(DeselectAll));
            }
            catch (Exception ex)
            {
                Logger.HcS(hECL.BECh.EECs(2109939871 ^ 2109782691),
                           ex.Message);
            }
        }
        /// <summary>
        /// Exceptions are rethrown so that the calling handler's catch logs them.
        /// </summary>
        private void UpdateSelectionState()
        {
            try
            {
                aQ6A.BQ6F.IQ6v(new Action(RefreshSelectAllState));
            }
            catch (Exception) { throw; }
        }
        /// <summary>
        /// Checking one item may complete the set, so the state refresh decides whether to swap
        /// back to chkSelectAll.
        /// </summary>
        private void ItemCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                UpdateSelectionState();
            }
            catch (Exception ex)
            {
                Logger.HcS(hECL.BECh.EECs(-1618007840 ^ -1149081445 ^ 604953291),
                           ex.Message);
            }
        }
        /// <summary>
        /// After an uncheck, not every item can be checked, so RefreshAfterItemUnchecked always
        /// shows chkSelectAll_new and clears chkSelectAll only when no item is left checked.
        /// </summary>
        private void ItemCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                aQ6A.BQ6F.IQ6v(new Action(RefreshAfterItemUnchecked));
            }
            catch (Exception ex)
            {
                Logger.HcS(hECL.BECh.EECs(66614342 ^ 66842470), ex.Message);
            }
        }
        /// <summary>
        /// Deletes every checked item after a Yes/No confirmation and then reloads the list; with
        /// nothing checked it shows a message with a single OK button instead.
        /// </summary>
        private void btnCleanNow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool hasChecked = OldDownloadItems.Where(item => item.IsChecked).ToList().Count() > 0;
                if (hasChecked)
                {
                    MessageBoxResult result;
                    result = LQqO.iQq1.EQq2(this.ParentWindow,
                                HQb2.uQbp.LoadString(hECL.BECh.EECs(-1378006452 << 2 ^ -1216880964)),
                                FQB5.PQBl.xQBw,
                                MessageBoxButton.YesNo);
                    bool confirmed = result == MessageBoxResult.Yes;
                    if (confirmed)
                    {
                        // Looping over this snapshot lets each deleted item be removed from
                        // OldDownloadItems inside the loop without changing the sequence being
                        // walked.
                        List<NQPg.OQPS> selected = OldDownloadItems.Where(item => item.IsChecked).ToList();
                        foreach (NQPg.OQPS item in selected)
                        {
                            PQPq.SQPC.DownloadType folderType = PQPq.SQPC.DownloadType.Folder;
                            // The type is compared as text against the name of
                            // DownloadType.Folder.
                            bool isFolder = item.Type == folderType.ToString();
                            // A delete that throws (a locked file, access denied) is logged, its
                            // item stays listed, and the later items are still deleted.
                            try
                            {
                                if (isFolder)
                                {
                                    // The recursive delete removes the folder together with
                                    // everything inside it.
                                    System.IO.Directory.Delete(item.FullPath, true);
                                    OldDownloadItems.Remove(item);
                                    // The shared count is kept in step after each removal.
                                    hQMj.gQMs.KQgD = OldDownloadItems.Count;
                                }
                                else
                                {
                                    // A file that no longer exists is skipped and stays listed
                                    // until the reload below rebuilds the list.
                                    if (System.IO.File.Exists(item.FullPath))
                                    {
                                        System.IO.File.Delete(item.FullPath);
                                        OldDownloadItems.Remove(item);
                                        hQMj.gQMs.KQgD = OldDownloadItems.Count;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.HcS(hECL.BECh.EECs(1372389571 ^ 1372494679), ex.Message);
                            }
                        }
                        // The reload rebuilds the list and recounts the totals, so items whose
                        // delete failed appear again.
                        LoadOldDownloads();
                    }
                }
                else { LQqO.iQq1.EQq2(
                            this.ParentWindow,
                            HQb2.uQbp.LoadString(hECL.BECh.EECs(204081473 ^ -139022988 ^ -73456461)),
                            FQB5.PQBl.xQBw,
                            MessageBoxButton.OK); }
            }
            catch (Exception ex)
            { Logger.HcS(hECL.BECh.EECs(1372389571 ^ 1372494679), ex.Message); }
        }
        /// <summary>
        /// Hides the no-items text, calls aQ6A.BQ6F.CQ8R.hQ6S, and starts the load on a new named
        /// thread so the click returns at once. That thread only starts a BackgroundWorker, which
        /// does the loading.
        /// </summary>
        private void btnRefershNow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.txtNoItemfound.Visibility = Visibility.Hidden;
                aQ6A.BQ6F.CQ8R.hQ6S();
                Thread loadThread;
                loadThread = new Thread(LoadInBackground);
                loadThread.Name = hECL.BECh.EECs(-1900102786 ^ -1153706344 ^ 898037272);
                loadThread.Start();
            }
            catch (Exception ex)
            {
                Logger.HcS(hECL.BECh.EECs(639307425 ^ 639144589),
                           ex.Message);
            }
        }
        /// <summary>
        /// Checking the box shown during a partial selection checks every item. The state refresh
        /// that follows then finds all items checked and swaps back to chkSelectAll.
        /// </summary>
        private void chkSelectAllNew_Checked(object sender, RoutedEventArgs e)
        {
            try { RunOnUiThread(SelectAllFromPartial); }
            catch (Exception ex)
            {
                Logger.HcS(hECL.BECh.EECs(-568599570 ^ -568834188),
                           ex.Message);
            }
        }
        /// <summary>
        /// Unchecking chkSelectAll_new clears the items only when chkSelectAll is unchecked too.
        /// </summary>
        private void chkSelectAllNew_Unchecked(object sender, RoutedEventArgs e)
        {
            try { aQ6A.BQ6F.IQ6v(new Action(ClearSelectionIfUnchecked)); }
            catch (Exception ex)
            {
                Logger.HcS(hECL.BECh.EECs(-1777102957 ^ -655281762 ^ 1323377439),
                           ex.Message);
            }
        }
        private void lstDownload_SelectionChanged(object sender, SelectionChangedEventArgs e) { }
        /// <summary>
        /// Loads only when lstDownload has no rows, so a control that already shows results keeps
        /// them. A new shared collection replaces any previous one before the background load
        /// starts, and if chkSelectAll is already checked, select-all is applied again.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                bool isEmpty = this.lstDownload.Items.Count == 0;
                if (isEmpty)
                {
                    OldDownloadItems = new ObservableCollection<NQPg.OQPS>();
                    this.OldDownloadItemLoaded();
                    if (this.chkSelectAll.IsChecked == true) { this.chkSelectAll_Checked(null, null); }
                }
            }
            catch (Exception ex)
            {
                Logger.HcS(hECL.BECh.EECs(unchecked(1297646057 + -259955095) ^ 1037727196),
                           ex.Message);
            }
        }
        /// <summary>
        /// A new BackgroundWorker is made on every call, so each call starts its own load.
        /// Worker_DoWork runs LoadOldDownloads on a pool thread, and Worker_RunWorkerCompleted then
        /// updates the Tag and the empty-list text.
        /// </summary>
        public void OldDownloadItemLoaded()
        {
            try
            {
                BackgroundWorker worker;
                worker = new BackgroundWorker();
                worker.DoWork -= new DoWorkEventHandler(Worker_DoWork);
                worker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
                worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
                bool isIdle = !worker.IsBusy;
                if (isIdle) { worker.RunWorkerAsync(); }
            }
            catch (Exception ex) { Logger.HcS(hECL.BECh.EECs(881368910 << 2 ^ -769531710), ex.Message); }
        }
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try { this.LoadOldDownloads(); }
            catch (Exception ex) { Logger.HcS(hECL.BECh.EECs(-581889995 ^ -581792167), ex.Message); }
        }
        /// <summary>
        /// RunWorkerCompleted can arrive on a thread other than the UI thread, for example when the
        /// worker was started from the refresh thread, so the update goes through RunOnUiThread.
        /// </summary>
        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try { RunOnUiThread(UpdateAfterLoad); }
            catch (Exception ex)
            {
                Logger.HcS(hECL.BECh.EECs(unchecked(-(564397374)) ^ -564611928),
                           ex.Message);
            }
        }
        private void txtODName_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                SortList(
                    ref sortNameAscending,
                    hECL.BECh.EECs(-932041209 ^ -932073253));
            }
            catch (Exception ex)
            {
                Logger.HcS(hECL.BECh.EECs(-303919300 >> 1 ^ -151856780), ex.Message);
            }
        }
        /// <summary>
        /// Replaces any earlier sort with one on propertyName, so only the last clicked column
        /// orders the rows. For example, a false flag sorts descending and sets the flag to true,
        /// so the next click on that header sorts ascending. Each column keeps its own flag, so
        /// switching columns leaves the others as they were.
        /// </summary>
        private void SortList(ref bool ascending, string propertyName)
        {
            try
            {
                CollectionView view;
                // Before ShowResults has set ItemsSource, GetDefaultView returns null, and the
                // Clear call below throws into the catch.
                view = (CollectionView)
                    CollectionViewSource.GetDefaultView(this.lstDownload.ItemsSource);
                view.SortDescriptions.Clear();
                if (ascending)
                {
                    view.SortDescriptions.Add(
                        new SortDescription(
                            propertyName,
                            ListSortDirection.Ascending));
                    ascending = false;
                }
                else
                {
                    view.SortDescriptions.Add(
                        new SortDescription(
                            propertyName,
                            ListSortDirection.Descending));
                    ascending = true;
                }
                view.Refresh();
            }
            catch (Exception ex)
            {
                Logger.HcS(hECL.BECh.EECs(1240669900 ^ 1240498614), ex.Message);
            }
        }
        private void txtODSize_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                SortList(
                    ref sortSizeAscending,
                    hECL.BECh.EECs(1717021237 ^ 1716794837));
            }
            catch (Exception ex)
            {
                Logger.HcS(hECL.BECh.EECs(-730138224 ^ -730241432),
                           ex.Message);
            }
        }
        private void txtODDM_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                SortList(
                    ref sortDateAscending,
                    hECL.BECh.EECs(~-840260243 ^ 840257232));
            }
            catch (Exception ex)
            {
                Logger.HcS(hECL.BECh.EECs(1902352182 ^ -833897428 ^ -1087665262),
                           ex.Message);
            }
        }
        private void txtODType_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                SortList(
                    ref sortTypeAscending,
                    hECL.BECh.EECs(-918912688 ^ -918908230));
            }
            catch (Exception ex)
            {
                Logger.HcS(
                    hECL.BECh.EECs(unchecked(-934661261 - -1876099894) ^ 941529021),
                    ex.Message);
            }
        }

        /// <summary>
        /// Runs on the UI thread at the start of each load. It disables the clean button and clears
        /// both select-all boxes before emptying the list, and leaves a null list alone.
        /// </summary>
        private void ResetList()
        {
            this.btnCleanNow.IsEnabled = false;
            this.chkSelectAll.IsChecked = false;
            this.chkSelectAll_new.IsChecked = false;
            bool hasItems = OldDownloadItems != null;
            if (hasItems) { OldDownloadItems.Clear(); }
        }
        /// <summary>
        /// Sets the box and checks every item, then lets RefreshSelectAllState swap the checkboxes
        /// and enable btnCleanNow.
        /// </summary>
        private void SelectAll()
        {
            this.chkSelectAll.IsChecked = true;
            SetChecked(true);
            UpdateSelectionState();
        }
        /// <summary>
        /// Unchecks both boxes and every item; the state refresh then disables btnCleanNow.
        /// </summary>
        private void DeselectAll()
        {
            this.chkSelectAll.IsChecked = false;
            SetChecked(false);
            this.chkSelectAll_new.IsChecked = false;
            UpdateSelectionState();
        }

        /// <summary>
        /// Compares the checked count with the total. Equal counts, which includes an empty list,
        /// show chkSelectAll and check it; otherwise chkSelectAll_new shows. For example, 3 of 5
        /// checked shows chkSelectAll_new and, through the second test, enables btnCleanNow, while
        /// 0 of 0 shows chkSelectAll but leaves the button disabled.
        /// </summary>
        private void RefreshSelectAllState()
        {
            ObservableCollection<NQPg.OQPS> items = OldDownloadItems;
            string checkedCount; string totalCount;
            int count = items.Where(item => item.IsChecked).ToList().Count(); checkedCount = count.ToString();
            count = OldDownloadItems.Count(); totalCount = count.ToString();
            bool allChecked = Convert.ToInt32(checkedCount) == Convert.ToInt32(totalCount);
            if (allChecked)
            {
                this.chkSelectAll.Visibility = Visibility.Visible;
                this.chkSelectAll_new.Visibility = Visibility.Hidden;
                this.chkSelectAll.IsChecked = true;
            }
            else
            {
                this.chkSelectAll.Visibility = Visibility.Hidden;
                this.chkSelectAll_new.Visibility = Visibility.Visible;
                // The button state set here is overwritten by the test below, so only the checked
                // count decides it.
                this.btnCleanNow.IsEnabled = false;
            }
            bool anyChecked = Convert.ToInt32(checkedCount) > 0;
            if (anyChecked) { this.btnCleanNow.IsEnabled = true; }
            else { this.btnCleanNow.IsEnabled = false; }
        }

        /// <summary>
        /// Clears chkSelectAll_new first, then clears chkSelectAll only when every item is
        /// unchecked. For example, unchecking 1 of 4 checked items leaves 3 checked: chkSelectAll
        /// keeps its state, chkSelectAll_new shows, and the button stays enabled.
        /// </summary>
        private void RefreshAfterItemUnchecked()
        {
            this.chkSelectAll_new.IsChecked = false;
            ObservableCollection<NQPg.OQPS> items = OldDownloadItems;
            string uncheckedCount; string totalCount; string checkedCount;
            int count = items.Where(item => !item.IsChecked).ToList().Count(); uncheckedCount = count.ToString();
            count = OldDownloadItems.Count(); totalCount = count.ToString();
            bool noneChecked = Convert.ToInt32(uncheckedCount) == Convert.ToInt32(totalCount);
            if (noneChecked)
            { this.chkSelectAll.IsChecked = false; }
            this.chkSelectAll.Visibility = Visibility.Hidden;
            this.chkSelectAll_new.Visibility = Visibility.Visible;
            ObservableCollection<NQPg.OQPS> current = OldDownloadItems;
            count = current.Where(item => item.IsChecked).ToList().Count(); checkedCount = count.ToString();
            bool anyChecked = Convert.ToInt32(checkedCount) > 0;
            if (anyChecked)
            {
                this.btnCleanNow.IsEnabled = true;
            }
            else { this.btnCleanNow.IsEnabled = false; }
        }
        /// <summary>
        /// Body of the refresh thread; it returns as soon as the worker has started.
        /// </summary>
        private void LoadInBackground()
        { OldDownloadItemLoaded(); }
        /// <summary>
        /// Called through RunOnUiThread from chkSelectAllNew_Checked.
        /// </summary>
        private void SelectAllFromPartial()
        {
            chkSelectAll_Checked(null, null);
            UpdateSelectionState();
        }

        /// <summary>
        /// Because of this check, unchecking the partial box while chkSelectAll is still checked
        /// changes nothing.
        /// </summary>
        private void ClearSelectionIfUnchecked()
        {
            if (this.chkSelectAll.IsChecked == false)
            {
                this.chkSelectAll.IsChecked = false;
                SetChecked(false);
                this.chkSelectAll_new.IsChecked = false;
                UpdateSelectionState();
            }
        }
        /// <summary>
        /// Reads the count that ShowResults stored. The Tag is null at zero and holds the count
        /// otherwise; at zero the no-items text is loaded through LoadString and shown, and
        /// btnRefershNow_Click hides it again before the next load.
        /// </summary>
        private void UpdateAfterLoad()
        {
            bool isEmpty = hQMj.gQMs.KQgD == 0;
            if (isEmpty) { aQ6A.BQ6F.CQ8R.TbOldDownloadedFiles.Tag = null; }
            else { aQ6A.BQ6F.CQ8R.TbOldDownloadedFiles.Tag = hQMj.gQMs.KQgD; }
            bool noItems = hQMj.gQMs.KQgD < 1;
            if (noItems)
            {
                this.txtNoItemfound.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(~1635110988 ^ -1635203085));
                this.txtNoItemfound.Visibility = Visibility.Visible;
            }
        }
    }
}
