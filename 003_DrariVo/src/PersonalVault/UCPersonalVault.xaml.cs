using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using FontAwesome.WPF;

namespace PersonalVault
{
    public class UCPersonalVault : UserControl, IComponentConnector, IStyleConnector
    {
        private static readonly SolidColorBrush DefaultHighlightBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#0063d2");

        public JdY.RdI Logger;

        public Window ParentWindow;

        private wCA.pCB databaseLocation;

        private string databaseName;

        private VaultPrompts.AlertOnShowPass passwordDialog;

        private Brush highlightBrush;

        internal ImageAwesome scanLoading;

        internal CheckBox chkSelectAll;

        internal CheckBox chkSelectAll_new;

        internal TextBlock txtBrowser;

        internal TextBlock txtUserName;

        internal TextBlock txtPassword;

        internal TextBlock txtSeverity;

        internal ListView PersonalVaultListView;

        public TextBlock txtTotalTraces;

        public TextBlock txtTotalTracesMarked;

        internal Button btnCleanNow;

        internal Image DeleteIcon;

        internal TextBlock AIPCleanNowText;

        private bool _contentLoaded;

        public UCPersonalVault(Window parentWindow)
        {
            this.Logger = new JdY.RdI();
            this.databaseLocation = new wCA.pCB();
            this.databaseName = "DrariVo.db";
            this.passwordDialog = null;
            this.highlightBrush = DefaultHighlightBrush;
            this.InitializeComponent();
            this.ParentWindow = parentWindow;
        }

        public void LoadPersonalVault()
        {
            try
            {
                TextBlock textBlock1 = this.txtBrowser;
                string s1 = vqdk.IqdW.LoadString("IDS_IDENTITY_PROTECTOR_COL_BROWSER");
                textBlock1.Text = s1;
                TextBlock textBlock2 = this.txtUserName;
                string s2 = vqdk.IqdW.LoadString("IDS_IDENTITY_PROTECTOR_COL_USERNAME");
                textBlock2.Text = s2;
                TextBlock textBlock3 = this.txtPassword;
                string s3 = vqdk.IqdW.LoadString("IDS_IDENTITY_PROTECTOR_COL_PASSWORDS");
                textBlock3.Text = s3;
                TextBlock aieCleanNowText = this.AIPCleanNowText;
                string s4 = vqdk.IqdW.LoadString("IDS_MSG_Clean_Now");
                aieCleanNowText.Text = s4;
                this.ApplyMultilingualLayout();
                this.PersonalVaultListView.ItemsSource = (IEnumerable)null;
                this.PersonalVaultListView.ItemsSource = (IEnumerable)this.GetPersonalVaultData().DefaultView;
                this.TotalSelectedCount();
            }
            catch (Exception ex)
            {
                this.Logger.wV9("UCPersonalVault | loadPersonalVault() | Exception - ", ex.Message);
            }
        }

        public void ApplyMultilingualLayout()
        {
            try
            {
                if (gqNH.AqN5.rqZp() != null)
                {
                    if (gqNH.AqN5.rqZp().YqNf().ToLower() != "en")
                    {
                        switch (gqNH.AqN5.rqZp().YqNf().ToLower())
                        {
                            case "fi":
                                this.AIPCleanNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                                this.AIPCleanNowText.FontSize = 20.0;
                                this.DeleteIcon.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
                                break;
                            case "es":
                                this.AIPCleanNowText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                                this.AIPCleanNowText.FontSize = 20.0;
                                this.DeleteIcon.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
                                break;
                            case "ptbr":
                                this.AIPCleanNowText.Margin = new Thickness(8.0, 0.0, 0.0, 0.0);
                                this.AIPCleanNowText.FontSize = 20.0;
                                this.DeleteIcon.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
                                break;
                            case "ja":
                                this.AIPCleanNowText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                                this.AIPCleanNowText.FontSize = 13.0;
                                this.DeleteIcon.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                                break;
                            case "de":
                                this.AIPCleanNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                                this.AIPCleanNowText.FontSize = 18.0;
                                this.DeleteIcon.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
                                break;
                            case "nl":
                                this.AIPCleanNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                                this.AIPCleanNowText.FontSize = 18.0;
                                this.DeleteIcon.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.Logger.wV9("AIP_Multilingual() ", ex.Message);
            }
        }

        public DataTable GetPersonalVaultData()
        {
            e0m.W01 database = new e0m.W01();
            DataTable dataTable1 = new DataTable();
            dataTable1.Columns.Add("nid", typeof(int));
            dataTable1.Columns.Add("IsChecked", typeof(bool));
            dataTable1.Columns.Add("Location");
            dataTable1.Columns.Add("UserName");
            dataTable1.Columns.Add("Password");
            dataTable1.Columns.Add("Icon");
            dataTable1.Columns.Add("SID");
            dataTable1.Columns.Add("EyeIcon");
            dataTable1.Columns.Add("EyeIcon2");
            dataTable1.Columns.Add("eyeshowpass");
            dataTable1.Columns.Add("Iseyeshowpass");
            database.OpenDatabase(this.databaseLocation.GetDataPath(), this.databaseName, false, true);
            if (database.doesTableExist("IP_RescueCentre"))
            {
                DataSet dataSet = database.SelectData("select * from IP_RescueCentre");
                foreach (DataRow row in dataSet.Tables[0].Rows)
                {
                    DataRow dataRow = dataTable1.NewRow();
                    dataRow["nid"] = row["nid"];
                    dataRow["IsChecked"] = (object)false;
                    dataRow["Location"] = row["Location"];
                    dataRow["UserName"] = row["UserName"];
                    dataRow["Password"] = (object)row["Password"].ToString();
                    dataRow["Icon"] = (object)this.GetBrowserIcon(Convert.ToString(row["Browser"]));
                    dataRow["SID"] = row["SID"];
                    dataRow["EyeIcon"] = (object)new BitmapImage(new Uri("..\\Resources\\Latest\\eye_pass.png", UriKind.Relative));
                    dataRow["EyeIcon2"] = (object)new BitmapImage(new Uri("..\\Resources\\Latest\\eye_pass_2.png", UriKind.Relative));
                    dataRow["eyeshowpass"] = (object)cqVA.pqVB.MaskPassword(Convert.ToString(row["Password"]));
                    dataRow["Iseyeshowpass"] = (object)false;
                    dataTable1.Rows.Add(dataRow);
                }
            }

            return dataTable1;
        }

        private ImageSource GetBrowserIcon(string browser)
        {
            ImageSource image = (ImageSource)null;
            switch (browser)
            {
                case "Google Chrome":
                    image = (ImageSource)new BitmapImage(new Uri("..\\Resources\\Latest\\chrome.png", UriKind.Relative));
                    break;
                case "Opera":
                    image = (ImageSource)new BitmapImage(new Uri("..\\Resources\\Latest\\opera.png", UriKind.Relative));
                    break;
                case "Firefox":
                    image = (ImageSource)new BitmapImage(new Uri("..\\Resources\\Latest\\mozila.png", UriKind.Relative));
                    break;
                case "InternetExplorer":
                    image = (ImageSource)new BitmapImage(new Uri("..\\Resources\\Latest\\ie.png", UriKind.Relative));
                    break;
                case "Edge":
                    image = (ImageSource)new BitmapImage(new Uri("..\\Resources\\Latest\\edge_new.png", UriKind.Relative));
                    break;
            }
            return image;
        }

        private void AIPReload(object sender, RoutedEventArgs e)
        {
            this.LoadPersonalVault();
        }

        private void chkSelectAll_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                this.chkSelectAll.IsChecked = new bool?(true);
                this.SelectAll(true);
                this.CheckedVisibility();
            }
            catch (Exception ex)
            {
                this.Logger.wV9("UCPersonalVault | chkSelectAll_Checked() | Exception - ", ex.Message);
            }
        }

        private void SelectAll(bool isSelect)
        {
            try
            {
                var table1 = new DataTable();
                var table2 = (DataView)this.PersonalVaultListView.ItemsSource;
                table1 = table2.Table;
                foreach (DataRow row in table1.Rows)
                {
                    row["IsChecked"] = (object)isSelect;
                }

                this.PersonalVaultListView.Items.Refresh();
                table1 = (DataTable)null;
                table2 = (DataView)null;
                this.TotalSelectedCount();
            }
            catch (Exception ex)
            {
                this.Logger.wV9("UCPersonalVault | Select() | Exception - ", ex.Message);
            }
        }

        private void TotalSelectedCount()
        {
            try
            {
                var table1 = new DataTable();
                var table2 = (DataView)this.PersonalVaultListView.ItemsSource;
                table1 = table2.Table;
                int length1 = table1.Select("IsChecked = true").Length;
                int count = table1.Rows.Count;
                this.txtTotalTraces.Inlines.Clear();
                InlineCollection inlines = this.txtTotalTraces.Inlines;
                var run = new Run(count.ToString() + " ");
                run.Foreground = this.highlightBrush;
                inlines.Add((Inline)run);
                if (count <= 1)
                    this.txtTotalTraces.Inlines.Add((Inline)new Run(vqdk.IqdW.LoadString("IDS_STR_Item")));
                else
                    this.txtTotalTraces.Inlines.Add((Inline)new Run(vqdk.IqdW.LoadString("string22")));
                this.txtTotalTracesMarked.Text = string.Format(
                  vqdk.IqdW.LoadString("IDS_STR_SCAN_TRACES_MARKED"), 
                  (object)length1);
                int length2 = Convert.ToInt32(length1);
                if (length2 > 0)
                    this.btnCleanNow.IsEnabled = true;
                else
                    this.btnCleanNow.IsEnabled = false;
            }
            catch (Exception ex)
            {
                this.Logger.wV9("TotalSelectedCount()", ex.Message);
            }
        }

        private void CheckedVisibility()
        {
            try
            {
                var table1 = new DataTable();
                var table2 = (DataView)this.PersonalVaultListView.ItemsSource;
                table1 = table2.Table;
                int length1 = table1.Select("IsChecked = true").Length;
                int count = table1.Rows.Count;
                if (length1 == count)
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
                int length2 = Convert.ToInt32(length1);
                if (length2 > 0)
                    this.btnCleanNow.IsEnabled = true;
                else
                    this.btnCleanNow.IsEnabled = false;
                this.TotalSelectedCount();
            }
            catch (Exception ex)
            {
                this.Logger.wV9("UCPersonalVault | CheckedVisiblity() | Exception - ", ex.Message);
            }
        }

        private void chkSelectAll_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                this.chkSelectAll.IsChecked = new bool?(false);
                this.SelectAll(false);
                this.chkSelectAll_new.IsChecked = new bool?(false);
                this.CheckedVisibility();
            }
            catch (Exception ex)
            {
                this.Logger.wV9("UCPersonalVault | chkSelectAll_Unchecked() | Exception - ", ex.Message);
            }
        }

        private void ItemCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            this.CheckedVisibility();
        }

        private void ItemCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            var table1 = new DataTable();
            var table2 = (DataView)this.PersonalVaultListView.ItemsSource;
            table1 = table2.Table;
            int length1 = table1.Select("IsChecked = true").Length;
            int length2 = table1.Select("IsChecked = false").Length;
            int count = table1.Rows.Count;
            if (length1 == count)
                return;
            this.chkSelectAll_new.IsChecked = new bool?(false);
            if (length2 == count)
                this.chkSelectAll.IsChecked = new bool?(false);
            this.chkSelectAll.Visibility = Visibility.Collapsed;
            this.chkSelectAll_new.Visibility = Visibility.Visible;
            this.TotalSelectedCount();
        }

        private void chkSelectAll_new_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                this.chkSelectAll_Checked((object)null, (RoutedEventArgs)null);
                this.CheckedVisibility();
            }
            catch (Exception ex)
            {
                this.Logger.wV9("UCPersonalVault | chkSelectAll_new_Checked() | Exception - ", ex.Message);
            }
        }

        private void chkSelectAll_new_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                bool? isChecked = this.chkSelectAll.IsChecked;
                bool flag = false;
                if (!(isChecked.GetValueOrDefault() == flag & isChecked.HasValue))
                    return;
                this.chkSelectAll.IsChecked = new bool?(false);
                this.SelectAll(false);
                this.chkSelectAll_new.IsChecked = new bool?(false);
                this.CheckedVisibility();
            }
            catch (Exception ex)
            {
                this.Logger.wV9("UCPersonalVault | chkSelectAll_new_Unchecked() | Exception - ", ex.Message);
            }
        }

        private void btnCleanNow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string sText;
                sText = vqdk.IqdW.LoadString("IDS_MSG_DeleteFile_Selected");
                if (!i6kl.MainWindow.h6CL.Y6GT(sText))
                    return;
                CleanerStore.SystemCleanerStore vaultStore = new CleanerStore.SystemCleanerStore();
                var dtblSelectedNotes = new DataTable();
                var DVSelectedNotesDV = (DataView)PersonalVaultListView.ItemsSource;
                dtblSelectedNotes = DVSelectedNotesDV.Table;

                foreach (DataRow row in dtblSelectedNotes.Rows)
                {
                    bool included = Convert.ToBoolean(row["IsChecked"]);
                    if (included == true)
                    {
                        vaultStore.DeleteIPPasswordsFromVault(Convert.ToString(row["nid"]));
                    }
                }
                dtblSelectedNotes = (DataTable)null;
                DVSelectedNotesDV = (DataView)null;
                vaultStore = (CleanerStore.SystemCleanerStore)null;
                this.LoadPersonalVault();
            }
            catch (Exception ex)
            {
                this.Logger.wV9("UCPersonalVault | btnCleanNow_Click() | Exception - ", ex.Message);
            }
        }

        private void ListViewItem_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                i6kl.MainWindow.W6XH((Action)(() =>
                {
                    ListViewItem item = sender as ListViewItem;
                    if (item != null && item.IsSelected)
                    {
                        try
                        {
                            object dr1 = item.Content;
                            if (((FrameworkElement)e.OriginalSource).Tag != null && ((FrameworkElement)e.OriginalSource).Tag.ToString() == "gpIp")
                            {
                                if (Convert.ToBoolean(((DataRowView)dr1)["Iseyeshowpass"]))
                                {
                                    ((DataRowView)dr1)["Iseyeshowpass"] = (object)false;
                                }
                                else
                                {
                                    if (this.passwordDialog == null)
                                    {
                                        this.passwordDialog = new VaultPrompts.AlertOnShowPass();
                                        this.passwordDialog.SetIsOK(false);
                                        this.passwordDialog.Owner = (Window)i6kl.MainWindow.h6CL;
                                        this.passwordDialog.Activate();
                                        i6kl.MainWindow.h6CL.r6XI(i6kl.MainWindow.h6CL);
                                        this.passwordDialog.ShowDialog();
                                        i6kl.MainWindow.h6CL.D6Xz(i6kl.MainWindow.h6CL);
                                        if (this.passwordDialog.GetIsOK())
                                            ((DataRowView)dr1)["Iseyeshowpass"] = (object)true;
                                        this.passwordDialog = (VaultPrompts.AlertOnShowPass)null;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            this.Logger.wV9("ListViewItem_PreviewMouseLeftButtonDown() | Inner - ", ex.Message);
                        }
                    }

                    if (item != null && !item.IsSelected)
                    {
                        try
                        {
                            object dr2 = item.Content;
                            if (((FrameworkElement)e.OriginalSource).Tag != null && ((FrameworkElement)e.OriginalSource).Tag.ToString() == "gpIp")
                            {
                                if (Convert.ToBoolean(((DataRowView)dr2)["Iseyeshowpass"]))
                                {
                                    ((DataRowView)dr2)["Iseyeshowpass"] = (object)false;
                                }
                                else
                                {
                                    if (this.passwordDialog == null)
                                    {
                                        this.passwordDialog = new VaultPrompts.AlertOnShowPass();
                                        this.passwordDialog.SetIsOK(false);
                                        this.passwordDialog.Owner = (Window)i6kl.MainWindow.h6CL;
                                        this.passwordDialog.Activate();
                                        i6kl.MainWindow.h6CL.r6XI(i6kl.MainWindow.h6CL);
                                        this.passwordDialog.ShowDialog();
                                        i6kl.MainWindow.h6CL.D6Xz(i6kl.MainWindow.h6CL);
                                        if (this.passwordDialog.GetIsOK())
                                            ((DataRowView)dr2)["Iseyeshowpass"] = (object)true;
                                        this.passwordDialog = (VaultPrompts.AlertOnShowPass)null;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            this.Logger.wV9("ListViewItem_PreviewMouseLeftButtonDown() | Outer - ", ex.Message);
                        }
                    }

                }));
            }
            catch {

            }
        }

        private void PersonalVaultListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
                return;
            this._contentLoaded = true;

            Uri resourceLocater = new Uri("/DrariVo;component/usercontrols/ucpersonalvault.xaml", UriKind.Relative);
            Application.LoadComponent((object)this, resourceLocater);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    ((UCPersonalVault)target).Loaded += new RoutedEventHandler(this.AIPReload);
                    break;
                case 2:
                    this.scanLoading = (ImageAwesome)target;
                    break;
                case 3:
                    this.chkSelectAll = (CheckBox)target;
                    this.chkSelectAll.Checked += new RoutedEventHandler(this.chkSelectAll_Checked);
                    this.chkSelectAll.Unchecked += new RoutedEventHandler(this.chkSelectAll_Unchecked);
                    break;
                case 4:
                    this.chkSelectAll_new = (CheckBox)target;
                    this.chkSelectAll_new.Checked += new RoutedEventHandler(this.chkSelectAll_new_Checked);
                    this.chkSelectAll_new.Unchecked += new RoutedEventHandler(this.chkSelectAll_new_Unchecked);
                    break;
                case 5:
                    this.txtBrowser = (TextBlock)target;
                    break;
                case 6:
                    this.txtUserName = (TextBlock)target;
                    break;
                case 7:
                    this.txtPassword = (TextBlock)target;
                    break;
                case 8:
                    this.txtSeverity = (TextBlock)target;
                    break;
                case 9:
                    this.PersonalVaultListView = (ListView)target;
                    this.PersonalVaultListView.SelectionChanged += new SelectionChangedEventHandler(this.PersonalVaultListView_SelectionChanged);
                    break;
                case 12:
                    this.txtTotalTraces = (TextBlock)target;
                    break;
                case 13:
                    this.txtTotalTracesMarked = (TextBlock)target;
                    break;
                case 14:
                    this.btnCleanNow = (Button)target;
                    this.btnCleanNow.Click += new RoutedEventHandler(this.btnCleanNow_Click);
                    break;
                case 15:
                    this.DeleteIcon = (Image)target;
                    break;
                case 16:
                    this.AIPCleanNowText = (TextBlock)target;
                    break;
                default:
                    this._contentLoaded = true;
                    break;
            }
        }

        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void IStyleConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 10:
                    EventSetter eventSetter = new EventSetter();
                    eventSetter.Event = UIElement.PreviewMouseLeftButtonDownEvent;
                    eventSetter.Handler = (Delegate)new MouseButtonEventHandler(this.ListViewItem_PreviewMouseLeftButtonDown);
                    ((Style)target).Setters.Add((SetterBase)eventSetter);
                    break;
                case 11:
                    ((CheckBox)target).Checked += new RoutedEventHandler(this.ItemCheckBox_Checked);
                    ((CheckBox)target).Unchecked += new RoutedEventHandler(this.ItemCheckBox_Unchecked);
                    break;
            }
        }
    }
}
