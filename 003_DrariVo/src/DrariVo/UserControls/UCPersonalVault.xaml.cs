using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DrariVo.UserControls
{
    public partial class UCPersonalVault
    {
        /// <summary>
        /// Parsed once and shared by every instance; it colours the item count in
        /// TotalSelectedCount.
        /// </summary>
        private static SolidColorBrush ourBlueBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#0063d2");

        /// <summary>
        /// Owner window for the delete confirmation in btnCleanNow_Click.
        /// </summary>
        public Window WDw;
        public YouDoDo _youdada = new YouDoDo();
        AppPaths ObjDatabase = new AppPaths();
        private string db_path = "DrariVo.db";
        /// <summary>
        /// Non-null only while the password verification dialog is open, which stops a second
        /// dialog from being started.
        /// </summary>
        private DrariVo.UCPWInfo _ucpwinfo = null;
        /// <summary>
        /// Holds the same brush as ourBlueBrush, so the count run is drawn in #0063d2.
        /// </summary>
        private Brush ourOrangeBrush4 = ourBlueBrush;

        public UCPersonalVault(Window wdw)
        {
            InitializeComponent();
            WDw = wdw;
        }

        /// <summary>
        /// Rebuilds captions and rows from the database. It runs on every Loaded and after each
        /// deletion, so all check marks and revealed passwords start again as false.
        /// </summary>
        public void loadPersonalVault()
        {
            try
            {
                txtBrowser.Text = Languages.LoadString("IDS_IDENTITY_PROTECTOR_COL_BROWSER");
                txtUserName.Text = Languages.LoadString("IDS_IDENTITY_PROTECTOR_COL_USERNAME");
                txtPassword.Text = Languages.LoadString("IDS_IDENTITY_PROTECTOR_COL_PASSWORDS");
                AIPCleanNowText.Text = Languages.LoadString("IDS_MSG_Clean_Now");
                GetMultiLangCleanNow();
                // If building the table throws, the list is left with no source and the counters
                // are not updated.
                PersonalVaultListView.ItemsSource = null;
                PersonalVaultListView.ItemsSource = personalVaultFilesList().DefaultView;
                TotalSelectedCount();
            }
            catch (Exception ex)
            {
                _youdada.KeepErrorRecord("UCPersonalVault | loadPersonalVault() | Exception - ", ex.Message);
            }
        }
        /// <summary>
        /// Tunes the clean button caption and icon spacing per language code. "en", the empty cases
        /// and unknown codes keep the XAML values: caption margin 10,0,10,0, font size 20, icon
        /// margin 10,0,0,0.
        /// </summary>
        public void GetMultiLangCleanNow()
        {
            try
            {
                if (MultiLanguageLocalisation.getMultiLangObject() != null)
                {
                    // The code is compared lower-cased, so "DE" and "de" take the same branch.
                    if (MultiLanguageLocalisation.getMultiLangObject().getMultiLanguageLineSeparator().ToLower() != "en")
                    {
                        switch (MultiLanguageLocalisation.getMultiLangObject().getMultiLanguageLineSeparator().ToLower())
                        {
                            case "ptbr":
                                AIPCleanNowText.Margin = new Thickness(8, 0, 0, 0);
                                AIPCleanNowText.FontSize = 20;
                                DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                                break;
                            case "fr":
                                break;
                            case "de":
                                AIPCleanNowText.Margin = new Thickness(10, 0, 0, 0);
                                AIPCleanNowText.FontSize = 18;
                                DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                                break;
                            case "it":
                                break;
                            case "es":
                                AIPCleanNowText.Margin = new Thickness(5, 0, 0, 0);
                                AIPCleanNowText.FontSize = 20;
                                DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                                break;
                            case "ru":
                                break;
                            case "fi":
                                AIPCleanNowText.Margin = new Thickness(10, 0, 0, 0);
                                AIPCleanNowText.FontSize = 20;
                                DeleteIcon.Margin = new Thickness(15, 0, 0, 0);
                                break;
                            case "nl":
                                AIPCleanNowText.Margin = new Thickness(10, 0, 0, 0);
                                AIPCleanNowText.FontSize = 18;
                                DeleteIcon.Margin = new Thickness(10, 0, 0, 0);
                                break;
                            case "no":
                                break;
                            case "da":
                                break;
                            case "sv":
                                break;
                            case "ja":
                                AIPCleanNowText.Margin = new Thickness(5, 0, 0, 0);
                                // Japanese gets the smallest caption, 13 against the XAML 20.
                                AIPCleanNowText.FontSize = 13;
                                DeleteIcon.Margin = new Thickness(5, 0, 0, 0);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _youdada.KeepErrorRecord("AIP_Multilingual() ", ex.Message);
            }
        }

        /// <summary>
        /// Builds the table the list binds to; column names must match the Binding paths in the
        /// item template. When IP_RescueCentre does not exist the table comes back with columns but
        /// no rows, so the counters show 0.
        /// </summary>
        public DataTable personalVaultFilesList()
        {
            clsDatabseCentral objclsdb = new clsDatabseCentral();
            DataTable dt = new DataTable();
            dt.Columns.Add("nid", typeof(int));
            dt.Columns.Add("IsChecked", typeof(bool));

            dt.Columns.Add("Location", typeof(string));
            dt.Columns.Add("UserName", typeof(string));
            dt.Columns.Add("Password", typeof(string));
            // Untyped so it can hold an ImageSource for the Image binding; EyeIcon and EyeIcon2
            // follow the same rule.
            dt.Columns.Add("Icon");
            dt.Columns.Add("SID", typeof(string));
            dt.Columns.Add("EyeIcon");
            dt.Columns.Add("EyeIcon2");
            // Masked text is shown by default; setting Iseyeshowpass to true makes the DataTrigger
            // show Password and EyeIcon2 instead.
            dt.Columns.Add("eyeshowpass", typeof(string));
            dt.Columns.Add("Iseyeshowpass");


            // The database must be attached before TableExists and Select can see its tables.
            objclsdb.AttachDatabase(ObjDatabase.getBasePath(), db_path, false, true);

            if (objclsdb.TableExists("IP_RescueCentre"))
            {
                DataSet ds = objclsdb.Select("select * from IP_RescueCentre");
                foreach (DataRow dat in ds.Tables[0].Rows)
                {
                    DataRow rw = dt.NewRow();

                    rw["nid"] = dat["nid"];
                    // Every load starts with nothing selected and every password masked.
                    rw["IsChecked"] = false;
                    rw["Location"] = dat["Location"];
                    rw["UserName"] = dat["UserName"];
                    // Concatenating with "" turns a DBNull password into an empty string instead
                    // of storing DBNull.
                    rw["Password"] = "" + dat["Password"];
                    // Browser names not matched in getBrowserImageIcon leave the icon null, so the
                    // row shows no image.
                    rw["Icon"] = getBrowserImageIcon(Convert.ToString(dat["Browser"]));
                    rw["SID"] = dat["SID"];
                    rw["EyeIcon"] = new BitmapImage(new Uri(@"..\Resources\Latest\eye_pass.png", UriKind.Relative));
                    rw["EyeIcon2"] = new BitmapImage(new Uri(@"..\Resources\Latest\eye_pass_2.png", UriKind.Relative));
                    rw["eyeshowpass"] = emaskpassword.PassMask(Convert.ToString(dat["Password"]));
                    rw["Iseyeshowpass"] = false;
                    dt.Rows.Add(rw);

                }
            }
            return dt;
        }
        /// <summary>
        /// Matching is exact and case-sensitive, so "chrome" or "Microsoft Edge" return null.
        /// </summary>
        private ImageSource getBrowserImageIcon(string browser)
        {
            ImageSource bitmapImage = null;
            switch (browser)
            {
                case "Google Chrome":
                    bitmapImage = new BitmapImage(new Uri(@"..\Resources\Latest\chrome.png", UriKind.Relative));

                    break;
                case "Opera":
                    bitmapImage = new BitmapImage(new Uri(@"..\Resources\Latest\opera.png", UriKind.Relative));
                    break;
                case "Firefox":
                    bitmapImage = new BitmapImage(new Uri(@"..\Resources\Latest\mozila.png", UriKind.Relative));
                    break;
                case "InternetExplorer":
                    bitmapImage = new BitmapImage(new Uri(@"..\Resources\Latest\ie.png", UriKind.Relative));
                    break;
                case "Edge":
                    bitmapImage = new BitmapImage(new Uri(@"..\Resources\Latest\edge_new.png", UriKind.Relative));
                    break;
                default: break;
            }

            return bitmapImage;
        }

        /// <summary>
        /// Loaded fires again each time the control re-enters the visual tree, so returning to this
        /// view reloads the list and clears selections.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            loadPersonalVault();
        }

        //Number selection check
        private void TotalSelectedCount()
        {
            // Assumes ItemsSource is a DataView; when it is null the Table access throws and the
            // exception is only recorded. Example: 5 rows with 2 checked shows "5 " in blue plus
            // the plural caption, formats the marked caption with 2 and enables the clean button.
            try
            {
                DataTable dt = new DataTable();
                DataView dv = (DataView)PersonalVaultListView.ItemsSource;
                dt = dv.Table;
                int totalselected = dt.Select("IsChecked = true").Length;
                int totaltraces = dt.Rows.Count;
                txtTotalTraces.Inlines.Clear();
                txtTotalTraces.Inlines.Add(new Run(totaltraces + " ") { Foreground = ourOrangeBrush4 });
                // The plural caption is used only above 1; 0 and 1 rows both use IDS_STR_Item.
                if (totaltraces > 1)
                {
                    txtTotalTraces.Inlines.Add(new Run(Languages.LoadString("string22")));
                }
                else
                {
                    txtTotalTraces.Inlines.Add(new Run(Languages.LoadString("IDS_STR_Item")));
                }
                // The localized string is used as a format with totalselected as argument {0}.
                txtTotalTracesMarked.Text = String.Format(Languages.LoadString("IDS_STR_SCAN_TRACES_MARKED"), totalselected);

                if (Convert.ToInt32(totalselected) > 0)
                {
                    btnCleanNow.IsEnabled = true;
                }
                else
                {
                    btnCleanNow.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                _youdada.KeepErrorRecord("TotalSelectedCount()", ex.Message);
            }
        }
        //Number selection check
        private void CheckedVisiblity()
        {
            // The two header boxes share one cell and only one is visible: chkSelectAll when every
            // row is checked, chkSelectAll_new otherwise. With no rows 0 equals 0, so chkSelectAll
            // appears checked.
            try
            {
                DataTable dt = new DataTable();
                DataView dv = (DataView)PersonalVaultListView.ItemsSource;
                dt = dv.Table;
                int totalselected = dt.Select("IsChecked = true").Length;
                int totaltraces = dt.Rows.Count;
                if (totalselected == totaltraces)
                {
                    chkSelectAll.Visibility = Visibility.Visible;
                    chkSelectAll_new.Visibility = Visibility.Collapsed;
                    // If chkSelectAll was unchecked this raises its Checked handler, which calls
                    // back here; on that pass the value is already true, no event fires and the
                    // recursion ends.
                    chkSelectAll.IsChecked = true;
                }
                else
                {
                    chkSelectAll.Visibility = Visibility.Collapsed;
                    chkSelectAll_new.Visibility = Visibility.Visible;
                }
                if (Convert.ToInt32(totalselected) > 0)
                {
                    btnCleanNow.IsEnabled = true;
                }
                else
                {
                    btnCleanNow.IsEnabled = false;
                }
                TotalSelectedCount(); //Total Selection per traces - Checked
            }
            catch (Exception ex)
            {
                _youdada.KeepErrorRecord("UCPersonalVault | CheckedVisiblity() | Exception - ", ex.Message);
            }
        }
        //Select ALL & Select
        private void Select(bool flag)
        {
            try
            {
                DataTable dt = new DataTable();
                DataView dv = (DataView)PersonalVaultListView.ItemsSource;
                dt = dv.Table;
                foreach (DataRow dr in dt.Rows) // search whole table
                {
                    dr["IsChecked"] = flag;
                }
                // Rows are changed through the DataTable, so the list is refreshed to make the row
                // checkboxes show the new values.
                PersonalVaultListView.Items.Refresh();
                dt = null;
                dv = null;
                TotalSelectedCount(); //Total Selection per traces - select/deselect
            }
            catch (Exception ex)
            {
                _youdada.KeepErrorRecord("UCPersonalVault | Select() | Exception - ", ex.Message);
            }
        }
        //All select operation
        private void chkSelectAll_Checked(object sender, RoutedEventArgs e)
        {
            // Also called directly with null arguments from chkSelectAll_new_Checked; neither
            // sender nor e is read.
            try
            {
                // When reached directly with chkSelectAll unchecked, this raises its Checked event
                // and re-enters this handler before the code below runs.
                chkSelectAll.IsChecked = true;
                Select(true); // Select/Deselect Personalvault list view
                CheckedVisiblity();
            }
            catch (Exception ex)
            {
                _youdada.KeepErrorRecord("UCPersonalVault | chkSelectAll_Checked() | Exception - ", ex.Message);
            }
        }

        private void chkSelectAll_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                chkSelectAll.IsChecked = false;
                Select(false); // Select/Deselect Personalvault list view                
                // chkSelectAll is already false here, so chkSelectAll_new_Unchecked passes its
                // guard and clears every row as well.
                chkSelectAll_new.IsChecked = false;
                CheckedVisiblity();
            }
            catch (Exception ex)
            {
                _youdada.KeepErrorRecord("UCPersonalVault | chkSelectAll_Unchecked() | Exception - ", ex.Message);
            }
        }

        /// <summary>
        /// Raised by a row checkbox; re-evaluates which header box shows and the counters.
        /// </summary>
        private void chkItem_Checked(object sender, RoutedEventArgs e)
        {
            CheckedVisiblity();
        }

        /// <summary>
        /// Does nothing while every row is still checked.
        /// </summary>
        private void chkItem_Unchecked(object sender, RoutedEventArgs e)
        {
            DataTable dt = new DataTable();
            DataView dv = (DataView)PersonalVaultListView.ItemsSource;
            dt = dv.Table;
            int totalselected = dt.Select("IsChecked = true").Length;
            int totalunselected = dt.Select("IsChecked = false").Length;
            int totaltraces = dt.Rows.Count;
            if (totalselected != totaltraces)
            {
                // Cleared before chkSelectAll so that chkSelectAll_new_Unchecked still sees
                // chkSelectAll checked and keeps the other rows selected.
                chkSelectAll_new.IsChecked = false;
                // chkSelectAll drops only once every row is unchecked; its Unchecked handler then
                // clears rows that are already clear.
                if (totalunselected == totaltraces)
                {
                    chkSelectAll.IsChecked = false;
                }
                chkSelectAll.Visibility = Visibility.Collapsed;
                chkSelectAll_new.Visibility = Visibility.Visible;
                TotalSelectedCount();
            }
        }

        /// <summary>
        /// Shown while not every row is checked; checking it selects all rows through the
        /// chkSelectAll handler.
        /// </summary>
        private void chkSelectAll_new_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                chkSelectAll_Checked(null, null);
                CheckedVisiblity();
            }
            catch (Exception ex)
            {
                _youdada.KeepErrorRecord("UCPersonalVault | chkSelectAll_new_Checked() | Exception - ", ex.Message);
            }
        }

        private void chkSelectAll_new_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Rows are cleared only when chkSelectAll is also unchecked. Code that unchecks
                // this box while chkSelectAll is still checked, as in chkItem_Unchecked, leaves
                // the row selection alone.
                if (chkSelectAll.IsChecked == false)
                {
                    chkSelectAll.IsChecked = false;
                    Select(false); // Select/Deselect Personalvault list view
                    chkSelectAll_new.IsChecked = false;
                    CheckedVisiblity();
                }
            }
            catch (Exception ex)
            {
                _youdada.KeepErrorRecord("UCPersonalVault | chkSelectAll_new_Unchecked() | Exception - ", ex.Message);
            }
        }

        /// <summary>
        /// The button is enabled only while at least one row is checked. Deleting goes row by row;
        /// if DeleteRecord throws, rows already deleted stay gone and the list is not reloaded.
        /// </summary>
        private void btnCleanNow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Nothing is deleted unless the user answers Yes.
                MessageBoxResult msgRes = CustomMessageBox.ShowwithOkCancel(WDw, Languages.LoadString("IDS_MSG_DeleteFile_Selected"), Prodconstants.Description, MessageBoxButton.YesNo,
                CustomMessageBox.MessageBoxImage.Question, false);
                if (msgRes == MessageBoxResult.Yes)
                {
                    RescueCentreDatabase objclsdb = new RescueCentreDatabase();
                    DataTable dt = new DataTable();
                    DataView dv = (DataView)PersonalVaultListView.ItemsSource;
                    dt = dv.Table;
                    foreach (DataRow rw in dt.Rows)
                    {
                        if (Convert.ToBoolean(rw["IsChecked"]))
                        {
                            // Rows are deleted by nid, which the table holds as int and
                            // DeleteRecord takes as a string.
                            objclsdb.DeleteRecord(Convert.ToString(rw["nid"]));
                        }
                    }
                    dt = null;
                    dv = null;
                    objclsdb = null;
                    // Reloading rebuilds the table, clearing selections and revealed passwords.
                    loadPersonalVault();
                }
            }
            catch (Exception ex)
            {
                _youdada.KeepErrorRecord("UCPersonalVault | btnCleanNow_Click() | Exception - ", ex.Message);
            }
        }

        /// <summary>
        /// Acts only when the press lands on the eye image, recognised by its Tag "gpIp"; presses
        /// elsewhere fall through to normal selection. Selected and unselected rows get the same
        /// handling below.
        /// </summary>
        private void ListViewItem_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                WindowHelper.RunOnUiThread(new Action(() =>
                {
                    System.Windows.Controls.ListViewItem lvitem = sender as System.Windows.Controls.ListViewItem;
                    if (lvitem != null && lvitem.IsSelected == true)
                    {
                        try
                        {

                            var lvitem_content = lvitem.Content;
                            // An OriginalSource that is not a FrameworkElement throws here and is
                            // only recorded by the inner catch.
                            if (((FrameworkElement)e.OriginalSource).Tag != null && ((FrameworkElement)e.OriginalSource).Tag.ToString() == "gpIp")
                            {
                                // A masked password is revealed only after the verification dialog
                                // reports success; a revealed one is masked again without asking.
                                if (Convert.ToBoolean(((DataRowView)lvitem_content)["Iseyeshowpass"]) == false)
                                {

                                    // Guards against opening a second verification dialog while
                                    // one is still showing.
                                    if (_ucpwinfo == null)
                                    {
                                        _ucpwinfo = new DrariVo.UCPWInfo();
                                        _ucpwinfo.Configure(false);
                                        _ucpwinfo.Owner = WindowHelper.MainWindow;
                                        _ucpwinfo.Activate(); // to activate current selected window

                                        WindowHelper.MainWindow.WindowHelperState(WindowHelper.MainWindow);
                                        // ShowDialog blocks until the dialog closes, so bResult is
                                        // read only after the user has finished.
                                        _ucpwinfo.ShowDialog();
                                        WindowHelper.MainWindow.WindowHelperClose(WindowHelper.MainWindow);
                                        if (_ucpwinfo.bResult())
                                        {
                                            ((DataRowView)lvitem_content)["Iseyeshowpass"] = true;
                                        }
                                        // Cleared so the next eye click creates a new dialog.
                                        _ucpwinfo = null;

                                    }
                                }
                                else
                                {
                                    ((DataRowView)lvitem_content)["Iseyeshowpass"] = false;
                                }

                            }
                        }
                        catch (Exception ex)
                        {
                            _youdada.KeepErrorRecord("ListViewItem_PreviewMouseLeftButtonDown() | Inner - ", ex.Message);
                        }

                    }
                    if (lvitem != null && lvitem.IsSelected != true)
                    {
                        try
                        {
                            System.Windows.Controls.ListViewItem lvitem_1 = sender as System.Windows.Controls.ListViewItem;
                            var lvitem_content = lvitem_1.Content;
                            if (((FrameworkElement)e.OriginalSource).Tag != null && ((FrameworkElement)e.OriginalSource).Tag.ToString() == "gpIp")
                            {
                                if (Convert.ToBoolean(((DataRowView)lvitem_content)["Iseyeshowpass"]) == false)
                                {

                                    if (_ucpwinfo == null)
                                    {
                                        _ucpwinfo = new DrariVo.UCPWInfo();
                                        _ucpwinfo.Configure(false);
                                        _ucpwinfo.Owner = WindowHelper.MainWindow;
                                        _ucpwinfo.Activate(); // to activate current selected window

                                        WindowHelper.MainWindow.WindowHelperState(WindowHelper.MainWindow);
                                        _ucpwinfo.ShowDialog();
                                        WindowHelper.MainWindow.WindowHelperClose(WindowHelper.MainWindow);
                                        if (_ucpwinfo.bResult())
                                        {
                                            ((DataRowView)lvitem_content)["Iseyeshowpass"] = true;
                                        }
                                        _ucpwinfo = null;

                                    }
                                }
                                else
                                {
                                    ((DataRowView)lvitem_content)["Iseyeshowpass"] = false;
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            _youdada.KeepErrorRecord("ListViewItem_PreviewMouseLeftButtonDown() | Outer - ", ex.Message);
                        }
                    }
                }));
            }
            catch { }
        }

        private void PersonalVaultListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }
    }
}
