/*
 * Shows a list of trace rows read from a database query, lets the user tick rows, and sends the
 * serial number of each ticked row to a cleaner object once the user confirms the clean button.
 * LoadTraces is the entry point, run on Loaded and again after every clean. It sets label texts,
 * applies theme spacing, rebinds the list view to a fresh DataView from GetTraces, and refreshes
 * the counters. The DataTable behind the list view's ItemsSource is the shared state: the
 * selection handlers read and write its SELECTED column, then UpdateTraceCount and
 * UpdateSelectAllState recompute the count text, the clean button's enabled state and which of two
 * select-all checkboxes is visible. A separate IS_SELECTED column is flipped by clicks on elements
 * tagged "FIX", and turning it on depends on the result of a modal dialog.
 */
using System;
using System.Windows;
using System.ServiceProcess;
using System.Windows.Controls;
using System.Windows.Input;
using System.Data.SQLite;
using System.Data;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using Color = System.Windows.Media.Color;
using System.Windows.Media;
using Brushes = System.Windows.Media.Brushes;

namespace DrariVo.uiWindow
{
    public partial class ucAutoIntelliPCC : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        /// <summary>
        /// Every catch block in this control passes a fixed label and the exception message to HcS
        /// on this instance.
        /// </summary>
        public lcM.Ucb logger = new lcM.Ucb();

        /// <summary>
        /// Passed as the owner argument to the confirmation prompt in btnCleanNow_Click.
        /// </summary>
        public System.Windows.Window parentWindow;

        /// <summary>
        /// The result of HP3 on this instance is the first argument to XDB in GetTraces, so every
        /// reload runs through the same object.
        /// </summary>
        private pXU.mXv traceQueries = new pXU.mXv();

        /// <summary>
        /// Passed unchanged as the second argument to XDB on each load.
        /// </summary>
        private string traceDatabaseKey = "Trace Attenton Requered";

        /// <summary>
        /// Set only while the dialog opened from a "FIX" click is in use; the null checks in the
        /// mouse handler keep a second dialog from being created while one is tracked, and it is
        /// reset to null afterwards.
        /// </summary>
        private CQiX.nQin authenticationWindow = null;

        /// <summary>
        /// Static, so it is built once from the colour name and shared by every instance of the
        /// control.
        /// </summary>
        private static SolidColorBrush defaultCountBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("Red");

        /// <summary>
        /// Foreground of the total-count Run written by UpdateTraceCount; it starts as the shared
        /// default brush.
        /// </summary>
        private Brush countBrush = defaultCountBrush;

        public ucAutoIntelliPCC(System.Windows.Window windowParam)
        {
            // Must run before any named element such as txtBrowser or PersonalVaultListView is
            // touched.
            this.InitializeComponent();
            this.parentWindow = windowParam;
        }

        /// <summary>
        /// Rebuilds the whole view: label texts, theme spacing, a freshly queried table and the
        /// counters. Because GetTraces creates new rows with SELECTED set to false, every reload
        /// drops all ticks.
        /// </summary>
        public void LoadTraces()
        {
            try
            {
                this.txtBrowser.Text = HQb2.uQbp.LoadString("TXT_BROWSER");
                this.txtUserName.Text = HQb2.uQbp.LoadString("TXT_NAME");
                this.txtPassword.Text = HQb2.uQbp.LoadString("TXT_PASSWORD");
                this.AIPCleanNowText.Text = HQb2.uQbp.LoadString("TXT_BTN_CLEAN_NOW");
                this.ApplyThemeLayout();
                // Clearing ItemsSource first detaches the previous view before the new one is
                // bound.
                this.PersonalVaultListView.ItemsSource = null;
                this.PersonalVaultListView.ItemsSource = this.GetTraces().DefaultView;
                // Must follow the binding, since UpdateTraceCount reads its table back through
                // ItemsSource.
                this.UpdateTraceCount();
            }
            catch (Exception ex)
            {
                this.logger.HcS("Error In LP_PC_CLEAN_PERSONAL_TRACES", ex.Message);
            }
        }

        /// <summary>
        /// Adjusts the left margin and font size of the clean-now text and the delete icon for the
        /// current theme name. A null theme object leaves the layout untouched.
        /// </summary>
        public void ApplyThemeLayout()
        {
            try
            {
                if (cQUb.MQUf.yQf7() != null)
                {
                    if (cQUb.MQUf.yQf7().KQUz().ToLower() != "NORMAL")
                    {
                        // Names are matched in lower case, so "Dark" and "DARK" both take the dark
                        // branch. A name with no case keeps whatever margins and sizes were set
                        // before, from the markup or an earlier call.
                        switch (cQUb.MQUf.yQf7().KQUz().ToLower())
                        {
                            case "dark":
                                {
                                    this.AIPCleanNowText.Margin = new Thickness(10, 0, 0, 0);
                                    this.AIPCleanNowText.FontSize = 20;
                                    this.DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                                    break;
                                }
                            case "light":
                                {
                                    this.AIPCleanNowText.Margin = new Thickness(5, 0, 0, 0);
                                    this.AIPCleanNowText.FontSize = 20;
                                    this.DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                                    break;
                                }
                            case "forest":
                                {
                                    this.AIPCleanNowText.Margin = new Thickness(8, 0, 0, 0);
                                    this.AIPCleanNowText.FontSize = 20;
                                    this.DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                                    break;
                                }
                            // This theme is the only one with the smaller 13 font and a 5-unit
                            // icon margin; the other themes use 18 or 20 and 10 or 15.
                            case "logan":
                                {
                                    this.AIPCleanNowText.Margin = new Thickness(5, 0, 0, 0);
                                    this.AIPCleanNowText.FontSize = 13;
                                    this.DeleteIcon.Margin = new Thickness(5, 0, 0, 0);
                                    break;
                                }
                            case "nature":
                                {
                                    this.AIPCleanNowText.Margin = new Thickness(10, 0, 0, 0);
                                    this.AIPCleanNowText.FontSize = 18;
                                    this.DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                                    break;
                                }
                            case "sea":
                                {
                                    this.AIPCleanNowText.Margin = new Thickness(10, 0, 0, 0);
                                    this.AIPCleanNowText.FontSize = 18;
                                    this.DeleteIcon.Margin = new Thickness(10, 0, 0, 0);
                                    break;
                                }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.logger.HcS("Error in SYS_STD_AIPCC", ex.Message);
            }
        }

        /// <summary>
        /// Builds a new table with a fixed set of columns and copies in one row per row of the
        /// first table returned by GDp("Table"). When LD7("Recordset") is false, it returns the
        /// empty table with its columns still defined, so the list binds with zero rows and the
        /// counters show 0.
        /// </summary>
        public DataTable GetTraces()
        {
            gD5.zDl database = new gD5.zDl();
            DataTable resultTable = new System.Data.DataTable();
            resultTable.Columns.Add("SERIAL_NUMBER", typeof(int));
            // SELECTED is typed bool, which is what lets the Select("SELECTED = 1") and
            // Select("SELECTED = 0") filters elsewhere match ticked and unticked rows.
            resultTable.Columns.Add("SELECTED", typeof(bool));
            resultTable.Columns.Add("TOOL_NAME");
            resultTable.Columns.Add("SEVERITY");
            resultTable.Columns.Add("TYPE");
            resultTable.Columns.Add("SEVERITY_LEVEL");
            resultTable.Columns.Add("PATH");
            resultTable.Columns.Add("Logo");
            resultTable.Columns.Add("Icon");
            resultTable.Columns.Add("CATEGORY_NAME");
            resultTable.Columns.Add("IS_SELECTED");
            // The query text and key come from the fields above; the two flags are passed as
            // constants.
            database.XDB(traceQueries.HP3(), traceDatabaseKey, false, true);
            if (database.LD7("Recordset"))
            {
                System.Data.DataSet dataSetFiles = database.GDp("Table");
                foreach (DataRow dataRow in dataSetFiles.Tables[0].Rows)
                {
                    DataRow newRow = resultTable.NewRow();
                    newRow["SERIAL_NUMBER"] = dataRow["SERIAL_NUMBER"];
                    newRow["SELECTED"] = false;
                    newRow["TOOL_NAME"] = dataRow["TOOL_NAME"];
                    newRow["SEVERITY"] = dataRow["SEVERITY"];
                    // TYPE is stored as text and is also the input that hQW4 maps to CATEGORY_NAME
                    // further down.
                    newRow["TYPE"] = dataRow["TYPE"].ToString();
                    // The indicator image is chosen from the source CLASS column, while the
                    // SEVERITY text is copied separately above.
                    newRow["SEVERITY_LEVEL"] = this.GetSeverityImage(Convert.ToString(dataRow["CLASS"]));
                    newRow["PATH"] = dataRow["PATH"];
                    // Every row gets the same logo and icon, loaded from relative pack URIs into a
                    // resource assembly.
                    newRow["Logo"] = new BitmapImage(new Uri(@"/CCleaner;component/Images/Cleaner/Cleaner_Browsers_other.png", UriKind.Relative));
                    newRow["Icon"] = new BitmapImage(new Uri(@"/CCleaner;component/Images/information1.png", UriKind.Relative));
                    newRow["CATEGORY_NAME"] = hQMj.gQMs.hQW4(Convert.ToString(dataRow["TYPE"]));
                    newRow["IS_SELECTED"] = false;
                    resultTable.Rows.Add(newRow);
                }
            }
            return resultTable;
        }

        /// <summary>
        /// Matches the text exactly and case-sensitively against five values; any other input
        /// returns null, so that row shows no indicator. For example, "High" or "high" returns
        /// null, and only "HIGH" gives the High image.
        /// </summary>
        private ImageSource GetSeverityImage(string severity)
        {
            ImageSource imageSource = null;
            string text = severity;
            if (text != null)
            {
                if (text == "HIGH")
                {
                    imageSource = new BitmapImage(new Uri("/CCleaner;component/Images/Indicator/High.png", UriKind.Relative));
                }
                else if (text == "LOW")
                {
                    imageSource = new BitmapImage(new Uri("/CCleaner;component/Images/Indicator/Low.png", UriKind.Relative));
                }
                else if (text == "MEDIUM")
                {
                    imageSource = new BitmapImage(new Uri("/CCleaner;component/Images/Indicator/Medium.png", UriKind.Relative));
                }
                else if (text == "CRITICAL")
                {
                    // CRITICAL is the one level that maps to the warning image file rather than a
                    // file named after the level.
                    imageSource = new BitmapImage(new Uri("/CCleaner;component/Images/Indicator/imgwarning.png", UriKind.Relative));
                }
                else if (text == "INFO")
                {
                    imageSource = new BitmapImage(new Uri("/CCleaner;component/Images/Indicator/Info.png", UriKind.Relative));
                }
            }
            return imageSource;
        }

        /// <summary>
        /// WPF can raise Loaded again when the control is added back to the visual tree, and each
        /// time this reloads the data and clears the ticks.
        /// </summary>
        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            this.LoadTraces();
        }

        /// <summary>
        /// Also called directly with null arguments from chkSelectAll_new_Checked. Setting
        /// IsChecked to true when it is already true raises no second Checked event. Rows are
        /// ticked first, so the following UpdateSelectAllState sees every row selected and shows
        /// this checkbox.
        /// </summary>
        private void chkSelectAll_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                this.chkSelectAll.IsChecked = new bool?(true);
                this.SetAllSelected(true);
                this.UpdateSelectAllState();
            }
            catch (Exception ex)
            {
                this.logger.HcS("Error SYS_CHECK_ALL", ex.Message);
            }
        }

        /// <summary>
        /// Writes SELECTED straight into the table behind the view, then calls Items.Refresh so the
        /// row templates show the new values. An empty table changes nothing, but the counters are
        /// still refreshed.
        /// </summary>
        private void SetAllSelected(bool selected)
        {
            try
            {
                DataTable dataTable = new DataTable();
                DataView dataView = (DataView)this.PersonalVaultListView.ItemsSource;
                dataTable = dataView.Table;
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    dataRow["SELECTED"] = selected;
                }
                this.PersonalVaultListView.Items.Refresh();
                dataTable = null;
                dataView = null;
                this.UpdateTraceCount();
            }
            catch (Exception ex)
            {
                this.logger.HcS("Error SYS_TOGGLE_TRACES", ex.Message);
            }
        }

        /// <summary>
        /// Writes the total row count in countBrush followed by a singular or plural phrase, then
        /// the ticked count, and enables the clean button only when at least one row is ticked. For
        /// example, with 3 rows and 1 ticked, it writes "3 " plus the TRACES_FOUND text, the marked
        /// line gets 1, and the button is enabled. With 0 or 1 rows, the TRACE_FOUND text is used.
        /// </summary>
        private void UpdateTraceCount()
        {
            try
            {
                DataTable dataTable = new DataTable();
                DataView dataView = (DataView)this.PersonalVaultListView.ItemsSource;
                dataTable = dataView.Table;
                int num = dataTable.Select("SELECTED = 1").Length;
                int count = dataTable.Rows.Count;
                this.txtTotalTraces.Inlines.Clear();
                this.txtTotalTraces.Inlines.Add(new Run(string.Concat(count, " ")) { Foreground = this.countBrush });
                if (count > 1)
                {
                    this.txtTotalTraces.Inlines.Add(new Run(HQb2.uQbp.LoadString("TRACES_FOUND")));
                }
                else
                {
                    this.txtTotalTraces.Inlines.Add(new Run(HQb2.uQbp.LoadString("TRACE_FOUND")));
                }
                // The ticked count is passed as the {0} argument of the TEXT_TIMES_TO_CLEAN format
                // string.
                this.txtTotalTracesMarked.Text = string.Format(HQb2.uQbp.LoadString("TEXT_TIMES_TO_CLEAN"), num);
                if (Convert.ToInt32(num) > 0)
                {
                    this.btnCleanNow.IsEnabled = true;
                }
                else
                {
                    this.btnCleanNow.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                this.logger.HcS("Error LP_GET_TOTAL_FILES_FIXED", ex.Message);
            }
        }

        /// <summary>
        /// Swaps the two select-all boxes: chkSelectAll is shown, and checked, only when every row
        /// is ticked; otherwise chkSelectAll_new is shown. With zero rows, num and count are both
        /// 0, so chkSelectAll is shown checked. If that box was unchecked, setting it raises
        /// chkSelectAll_Checked, which comes back here once; on the second pass the box is already
        /// checked, so no further event fires.
        /// </summary>
        private void UpdateSelectAllState()
        {
            try
            {
                DataTable dataTable = new DataTable();
                DataView dataView = (DataView)this.PersonalVaultListView.ItemsSource;
                dataTable = dataView.Table;
                int num = dataTable.Select("SELECTED = 1").Length;
                int count = dataTable.Rows.Count;
                if (num == count)
                {
                    this.chkSelectAll.Visibility = Visibility.Visible;
                    this.chkSelectAll_new.Visibility = Visibility.Collapsed;
                    this.chkSelectAll.IsChecked = new bool?(true);
                }
                else
                {
                    this.chkSelectAll.Visibility = Visibility.Collapsed;
                    this.chkSelectAll_new.Visibility = Visibility.Visible;
                }
                if (Convert.ToInt32(num) > 0)
                {
                    this.btnCleanNow.IsEnabled = true;
                }
                else
                {
                    this.btnCleanNow.IsEnabled = false;
                }
                this.UpdateTraceCount();
            }
            catch (Exception ex)
            {
                this.logger.HcS("Error SYS_CHECKED_COUNT", ex.Message);
            }
        }

        /// <summary>
        /// Clears every tick and unchecks the other box as well. The closing UpdateSelectAllState
        /// then shows chkSelectAll_new unless the table is empty.
        /// </summary>
        private void chkSelectAll_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                this.chkSelectAll.IsChecked = new bool?(false);
                this.SetAllSelected(false);
                this.chkSelectAll_new.IsChecked = new bool?(false);
                this.UpdateSelectAllState();
            }
            catch (Exception ex)
            {
                this.logger.HcS("Error SYS_UNCHECK_ALL", ex.Message);
            }
        }

        /// <summary>
        /// Only recomputes the shared checkbox, counter and button state; it writes nothing to
        /// SELECTED itself.
        /// </summary>
        private void chkTrace_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            this.UpdateSelectAllState();
        }

        /// <summary>
        /// Acts only when at least one row is unticked; if every row still counts as ticked,
        /// nothing changes. For example, with 4 rows and one just unticked, num is 3, which is not
        /// 4, so chkSelectAll_new is unchecked and shown, and chkSelectAll keeps its value but is
        /// collapsed. This handler has no try block, so a failed cast of ItemsSource is not logged
        /// here.
        /// </summary>
        private void chkTrace_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            DataTable dataTable = new DataTable();
            DataView dataView = (DataView)this.PersonalVaultListView.ItemsSource;
            dataTable = dataView.Table;
            int num = dataTable.Select("SELECTED = 1").Length;
            int num2 = dataTable.Select("SELECTED = 0").Length;
            int count = dataTable.Rows.Count;
            if (num != count)
            {
                this.chkSelectAll_new.IsChecked = new bool?(false);
                // The hidden box is unchecked only when no row remains ticked; if it was checked,
                // this raises chkSelectAll_Unchecked, which clears rows that are already clear.
                if (num2 == count)
                {
                    this.chkSelectAll.IsChecked = new bool?(false);
                }
                this.chkSelectAll.Visibility = Visibility.Collapsed;
                this.chkSelectAll_new.Visibility = Visibility.Visible;
                this.UpdateTraceCount();
            }
        }

        /// <summary>
        /// Delegates to the main select-all handler, so all rows are ticked and chkSelectAll
        /// becomes the visible box; the state is then recomputed a second time.
        /// </summary>
        private void chkSelectAll_new_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                this.chkSelectAll_Checked(null, null);
                this.UpdateSelectAllState();
            }
            catch (Exception ex)
            {
                this.logger.HcS("Error SYS_AUTO_CHECK_ALL", ex.Message);
            }
        }

        /// <summary>
        /// Rows are cleared only if chkSelectAll is already unchecked. When it is still checked,
        /// this does nothing, so the programmatic uncheck in chkTrace_Unchecked leaves the
        /// remaining ticks in place.
        /// </summary>
        private void chkSelectAll_new_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                if (this.chkSelectAll.IsChecked == false)
                {
                    this.chkSelectAll.IsChecked = new bool?(false);
                    this.SetAllSelected(false);
                    this.chkSelectAll_new.IsChecked = new bool?(false);
                    this.UpdateSelectAllState();
                }
            }
            catch (Exception ex)
            {
                this.logger.HcS("Error SYS_NEW_AUTO_UNCHECK_ALL", ex.Message);
            }
        }

        /// <summary>
        /// After a Yes/No prompt from VQqX, only Yes proceeds. Each ticked row's serial number,
        /// converted to a string, is then passed to A6V on one new instance, one call per row in
        /// table order, and the list is reloaded. If a call throws, the remaining rows are skipped
        /// and no reload happens; the exception is logged.
        /// </summary>
        private void btnCleanNow_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                MessageBoxResult messageBoxResult = LQqO.iQq1.VQqX(this.parentWindow, HQb2.uQbp.LoadString("TRACES_PROCESSING"), FQB5.PQBl.xQBw, MessageBoxButton.YesNo, LQqO.iQq1.MessageBoxImage.Question, false);
                if (messageBoxResult == MessageBoxResult.Yes)
                {
                    uBN.mBP traceCleaner = new uBN.mBP();
                    DataTable dataTable = new DataTable();
                    DataView dataView = (DataView)this.PersonalVaultListView.ItemsSource;
                    dataTable = dataView.Table;
                    foreach (DataRow dataRow in dataTable.Rows)
                    {
                        bool flag = Convert.ToBoolean(dataRow["SELECTED"]);
                        if (flag)
                        {
                            traceCleaner.A6V(Convert.ToString(dataRow["SERIAL_NUMBER"]));
                        }
                    }
                    dataTable = null;
                    dataView = null;
                    traceCleaner = null;
                    this.LoadTraces();
                }
            }
            catch (Exception ex)
            {
                this.logger.HcS("Error SYS_AIPC_LETS_START", ex.Message);
            }
        }

        /// <summary>
        /// Hands its work to IQ6v as an Action. Only presses whose original source has the Tag
        /// "FIX" matter: when the row's IS_SELECTED is false, it is set true only if the dialog's
        /// pQir returns true; when it is true, it is cleared with no dialog. A source that is not a
        /// FrameworkElement makes the cast throw, which the inner catch logs.
        /// </summary>
        private void TraceItem_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                aQ6A.BQ6F.IQ6v(new Action(() =>
                {
                    ListViewItem listViewItem = sender as ListViewItem;
                    if (listViewItem != null && listViewItem.IsSelected == true)
                    {
                        try
                        {
                            object item = listViewItem.Content;

                            if (((FrameworkElement)e.OriginalSource).Tag != null)
                            {
                                if (((FrameworkElement)e.OriginalSource).Tag.ToString() == "FIX")
                                {
                                    bool originalStatus = Convert.ToBoolean(((DataRowView)item)["IS_SELECTED"]);

                                    if (originalStatus == false)
                                    {
                                        if (this.authenticationWindow == null)
                                        {
                                            this.authenticationWindow = new CQiX.nQin();
                                            this.authenticationWindow.yQiK(false);
                                            this.authenticationWindow.Owner = aQ6A.BQ6F.CQ8R;
                                            this.authenticationWindow.Activate();
                                            aQ6A.BQ6F.CQ8R.QQ6z(aQ6A.BQ6F.CQ8R);
                                            // ShowDialog blocks until the dialog closes, so pQir
                                            // is read only after it is dismissed, and the paired
                                            // QQ6z and kQ1V calls on CQ8R bracket the whole time
                                            // it is open.
                                            this.authenticationWindow.ShowDialog();
                                            aQ6A.BQ6F.CQ8R.kQ1V(aQ6A.BQ6F.CQ8R);
                                            bool flag = this.authenticationWindow.pQir();
                                            if (flag == true)
                                            {
                                                ((DataRowView)item)["IS_SELECTED"] = true;
                                            }
                                            // Clearing the field lets the next "FIX" press open a
                                            // new dialog.
                                            this.authenticationWindow = null;
                                        }
                                    }
                                    else
                                    {
                                        ((DataRowView)item)["IS_SELECTED"] = false;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            this.logger.HcS("Error SYS_CHECK_ON_ROW", ex.Message);
                        }
                    }
                    // Repeats the same IS_SELECTED logic for a row that is not the selected list
                    // item, logging under its own label.
                    if (listViewItem != null && listViewItem.IsSelected == false)
                    {
                        try
                        {
                            object item2 = listViewItem.Content;
                            if (((FrameworkElement)e.OriginalSource).Tag != null)
                            {
                                if (((FrameworkElement)e.OriginalSource).Tag.ToString() == "FIX")
                                {
                                    bool originalStatus2 = Convert.ToBoolean(((DataRowView)item2)["IS_SELECTED"]);
                                    if (originalStatus2 == false)
                                    {
                                        if (this.authenticationWindow == null)
                                        {
                                            this.authenticationWindow = new CQiX.nQin();

                                            this.authenticationWindow.yQiK(false);
                                            this.authenticationWindow.Owner = aQ6A.BQ6F.CQ8R;
                                            this.authenticationWindow.Activate();
                                            aQ6A.BQ6F.CQ8R.QQ6z(aQ6A.BQ6F.CQ8R);
                                            this.authenticationWindow.ShowDialog();
                                            aQ6A.BQ6F.CQ8R.kQ1V(aQ6A.BQ6F.CQ8R);
                                            bool flag = this.authenticationWindow.pQir();
                                            if (flag == true)
                                            {
                                                ((DataRowView)item2)["IS_SELECTED"] = true;
                                            }
                                            // Reset here as well, so this branch does not block
                                            // later dialogs.
                                            this.authenticationWindow = null;
                                        }
                                    }
                                    else
                                    {
                                        ((DataRowView)item2)["IS_SELECTED"] = false;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            this.logger.HcS("Error SYS_CHECK_ON_ROW_ALL", ex.Message);
                        }
                    }
                }));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Selection changes have no effect here; IS_SELECTED is changed only through the mouse
        /// handler above, and SELECTED only through the checkbox handlers and SetAllSelected.
        /// </summary>
        private void PersonalVaultListView_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
        }
    }
}
