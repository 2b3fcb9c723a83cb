using Microsoft.VisualBasic;
using Microsoft.Win32;
using Microsoft.Windows.Controls;
using Shell32;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;


namespace RecycleBinCleaner
{
    public class UCRecycleBin : System.Windows.Controls.UserControl, IComponentConnector
    {
        public System.Windows.Window ParentWindow;

        private static System.Windows.Media.SolidColorBrush HighlightBrush = (System.Windows.Media.SolidColorBrush)new System.Windows.Media.BrushConverter().ConvertFrom("#0063d2");

        public System.Windows.Controls.TextBlock TxtAppHeading;
        internal System.Windows.Controls.TextBlock TxtAppHeading2;
        internal FontAwesome.WPF.ImageAwesome scanLoading;
        internal System.Windows.Controls.TextBlock txtNoItemfound;
        internal System.Windows.Controls.TextBlock txtName;
        internal System.Windows.Controls.TextBlock txtDateModified;
        internal System.Windows.Controls.TextBlock txtSize;
        internal Microsoft.Windows.Controls.DataGrid RecycleBinListView;
        public System.Windows.Controls.TextBlock txtRBItems;
        internal System.Windows.Controls.TextBlock tbRecoverspace;
        internal System.Windows.Controls.TextBlock tbRBTotalSize;
        internal System.Windows.Controls.Button RBRescanBtn;
        internal System.Windows.Controls.Image RescanIcon;
        internal System.Windows.Controls.TextBlock RCPRescanNowText;
        internal System.Windows.Controls.Button RBCleanBtn;
        internal System.Windows.Controls.Image DeleteIcon;
        internal System.Windows.Controls.TextBlock RCPCleanNowText;

        private bool _contentLoaded;

        [DllImport("shell32.dll", EntryPoint = "SHEmptyRecycleBin")]
        private static extern int EmptyRecycleBin(IntPtr hwnd, string rootPath, RecycleFlag flags);

        private System.Windows.Media.Brush countBrush = HighlightBrush;

        public List<RecycleBinItem> RecycleBinItems = null;

        public UCRecycleBin(System.Windows.Window a)
        {
            try
            {
                InitializeComponent();
                LoadLanguageStrings();
                ParentWindow = a;
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("Exception | UCRecycleBin() | " + ex.Message);
            }
        }

        public void LoadLanguageStrings()
        {
            try
            {
                TxtAppHeading.Text = vqdk.IqdW.LoadString("IDS_RB_ITEMS");
                TxtAppHeading2.Text = vqdk.IqdW.LoadString("IDS_RB_HEADING_2");
                RCPRescanNowText.Text = vqdk.IqdW.LoadString("IDS_STR_SCAN_RESCAN");
                RCPCleanNowText.Text = vqdk.IqdW.LoadString("IDS_MSG_Clean_Now");
                txtName.Text = vqdk.IqdW.LoadString("IDS_NAME");
                txtDateModified.Text = vqdk.IqdW.LoadString("IDS_GRID_HEADER_DATE_MODIFIED");
                txtSize.Text = vqdk.IqdW.LoadString("IDS_UNINSTALL_COL_SIZE");
                AdjustLayoutForLanguage();
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("Exception | loadStrings() | " + ex.Message);
            }
        }

        public void AdjustLayoutForLanguage()
        {
            try
            {
                if (gqNH.AqN5.rqZp() == null || !(gqNH.AqN5.rqZp().YqNf().ToLower() != "en"))
                {
                    return;
                }
                string text;
                switch (text = gqNH.AqN5.rqZp().YqNf().ToLower())
                {
                    case "fr":
                        RCPRescanNowText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                        RCPRescanNowText.FontSize = 15.0;
                        RescanIcon.Margin = new Thickness(8.0, 0.0, 0.0, 0.0);
                        break;
                    case "ja":
                        RCPRescanNowText.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
                        RCPRescanNowText.FontSize = 16.0;
                        RescanIcon.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
                        RCPCleanNowText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                        RCPCleanNowText.FontSize = 15.0;
                        DeleteIcon.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                        break;
                    case "sv":
                        RCPRescanNowText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                        RescanIcon.Margin = new Thickness(8.0, 0.0, 0.0, 0.0);
                        RCPRescanNowText.FontSize = 14.0;
                        break;
                    case "da":
                        RCPRescanNowText.FontSize = 18.0;
                        RCPRescanNowText.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
                        RescanIcon.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
                        break;
                    case "de":
                        RCPRescanNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                        RCPRescanNowText.FontSize = 18.0;
                        RescanIcon.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                        RCPCleanNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                        RCPCleanNowText.FontSize = 18.0;
                        DeleteIcon.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
                        break;
                    case "fi":
                        RCPRescanNowText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                        RescanIcon.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                        RCPRescanNowText.FontSize = 15.0;
                        RCPCleanNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                        RCPCleanNowText.FontSize = 20.0;
                        DeleteIcon.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
                        break;
                    case "it":
                        RCPRescanNowText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                        RescanIcon.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                        RCPRescanNowText.FontSize = 15.0;
                        break;
                    case "no":
                        RCPRescanNowText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                        RescanIcon.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                        RCPRescanNowText.FontSize = 18.0;
                        break;
                    case "nl":
                        RCPRescanNowText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                        RCPRescanNowText.FontSize = 15.0;
                        RescanIcon.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                        RCPCleanNowText.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                        RCPCleanNowText.FontSize = 18.0;
                        DeleteIcon.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                        break;
                    case "es":
                        RCPRescanNowText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                        RescanIcon.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                        RCPRescanNowText.FontSize = 15.0;
                        RCPCleanNowText.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                        RCPCleanNowText.FontSize = 20.0;
                        DeleteIcon.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
                        break;
                    case "ptbr":
                        RCPRescanNowText.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
                        RescanIcon.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
                        RCPRescanNowText.FontSize = 18.0;
                        RCPRescanNowText.TextWrapping = TextWrapping.Wrap;
                        RCPRescanNowText.Width = 120.0;
                        RCPCleanNowText.Margin = new Thickness(8.0, 0.0, 0.0, 0.0);
                        RCPCleanNowText.FontSize = 20.0;
                        DeleteIcon.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
                        break;
                    case "ru":
                        RCPRescanNowText.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
                        RescanIcon.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
                        RCPRescanNowText.FontSize = 16.0;
                        RCPRescanNowText.TextWrapping = TextWrapping.Wrap;
                        RCPRescanNowText.Width = 165.0;
                        break;
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("Recycle_Multilingual() " + ex.Message);
            }
        }

        public void ScanRecycleBin(bool a = false)
        {
            try
            {
                RecycleBinItems = new List<RecycleBinItem>();
                // The bin is listed by the main window's recycle-bin scan, from the "$I" record of
                // each deleted item; the scan keeps the bin's count and size (pqWF, NqW9).
                i6kl.MainWindow mainWindow = ParentWindow as i6kl.MainWindow;
                RecycleBinScan.RecycleBinScanner bin = (mainWindow != null) ? (mainWindow.recycleBinScanner ?? (mainWindow.recycleBinScanner = new RecycleBinScan.RecycleBinScanner())) : new RecycleBinScan.RecycleBinScanner();
                bin.Scan(true);
                foreach (RecycleBinScan.RecycleBinScanner.DeletedItem fItem in bin.Items)
                {
                    RecycleBinItem item = new RecycleBinItem
                    {
                        sFName = Path.GetFileName(fItem.GetOriginalPath()),
                        sFSize = mT7.fTp.ATr(fItem.GetSize()),
                        sFTime = fItem.GetDeletedAt()
                    };
                    item.SetIsFolder(fItem.IsFolder());
                    if (fItem.IsFolder())
                    {
                        item.icon = ConvertBitmapToImageSource(WelteRo.Properties.Resources.folder);
                    }
                    else
                    {
                        item.icon = ConvertBitmapToImageSource(WelteRo.Properties.Resources.temp_file);
                    }
                    RecycleBinItems.Add(item);
                    if (a && RecycleBinItems.Count % 5 == 0 && mainWindow != null)
                    {
                        mainWindow.displayRBProgress();
                        i6kl.MainWindow.W6XH(mainWindow.SetCountOnHome);
                    }
                }
                if (a && mainWindow != null)
                {
                    mainWindow.displayRBProgress();
                }
                s6WG.E6Ww.P6WT("RecycleCount", RecycleBinItems.Count, RegistryValueKind.String);
                s6WG.E6Ww.P6WT("RecycleSize", cqVA.pqVB.NqW9, RegistryValueKind.String);
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("Exception | GetRecycleBinFiles() | " + ex.Message);
            }
        }

        private System.Windows.Media.ImageSource ConvertBitmapToImageSource(System.Drawing.Bitmap a)
        {
            System.Windows.Media.ImageSource result = null;
            try
            {
                if (a != null)
                {
                    MemoryStream memoryStream = new MemoryStream();
                    a.Save(memoryStream, ImageFormat.Png);
                    memoryStream.Position = 0L;
                    // The list is made on a worker and shown by the window's thread, so the image is
                    // read at once and frozen.
                    result = BitmapFrame.Create(memoryStream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                    result.Freeze();
                    memoryStream = null;
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("ucRecycleBin|convertIcoToImageSource()|error:" + ex.Message);
            }
            return result;
        }

        public Shell32.Folder GetShellFolder(object a)
        {
            Type typeFromProgID = Type.GetTypeFromProgID("Shell.Application");
            object obj = Activator.CreateInstance(typeFromProgID);
            return (Shell32.Folder)obj.GetType().InvokeMember("Namespace", System.Reflection.BindingFlags.InvokeMethod, null, obj, new object[1] { a });
        }

        public static void InvokeOnUi(System.Action a)
        {
            System.Windows.Application.Current.Dispatcher.Invoke(a);
        }

        private void BeginLoading()
        {
            InvokeOnUi(ShowScanLoading);
        }

        private void EndLoading()
        {
            InvokeOnUi(HideScanLoading);
        }

        public void LoadRecycleBin(bool a = false)
        {
            try
            {
                BeginLoading();
                ScanRecycleBin(a);
                InvokeOnUi(BindItems);
                cqVA.pqVB.pqWF = RecycleBinItems.Count;
                InvokeOnUi(UpdateSummary);
                EndLoading();
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UCRecycleBin | loadRecycleBinItemsList() | Exception - " + ex.Message);
            }
        }

        public void SetButtonsEnabled(bool a)
        {
            try
            {
                InvokeOnUi(delegate
                {
                    RBRescanBtn.IsEnabled = a;
                    RBCleanBtn.IsEnabled = a;
                    if (a)
                    {
                        if (cqVA.pqVB.pqWF > 0)
                        {
                            RBCleanBtn.IsEnabled = true;
                        }
                        else
                        {
                            RBCleanBtn.IsEnabled = false;
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UCRecycleBin | RBRescanBtn_Click() | Exception - " + ex.Message);
            }
        }

        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (!_contentLoaded)
            {
                _contentLoaded = true;
                System.Windows.Application.LoadComponent(this, new Uri("/DrariVo;component/usercontrols/ucrecyclebin.xaml", UriKind.Relative));
            }
        }

        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int a, object b)
        {
            switch (a)
            {
                case 1:
                    TxtAppHeading = (System.Windows.Controls.TextBlock)b;
                    break;
                case 2:
                    TxtAppHeading2 = (System.Windows.Controls.TextBlock)b;
                    break;
                case 3:
                    scanLoading = (FontAwesome.WPF.ImageAwesome)b;
                    break;
                case 4:
                    txtNoItemfound = (System.Windows.Controls.TextBlock)b;
                    break;
                case 5:
                    txtName = (System.Windows.Controls.TextBlock)b;
                    break;
                case 6:
                    txtDateModified = (System.Windows.Controls.TextBlock)b;
                    break;
                case 7:
                    txtSize = (System.Windows.Controls.TextBlock)b;
                    break;
                case 8:
                    RecycleBinListView = (Microsoft.Windows.Controls.DataGrid)b;
                    break;
                case 9:
                    txtRBItems = (System.Windows.Controls.TextBlock)b;
                    break;
                case 10:
                    tbRecoverspace = (System.Windows.Controls.TextBlock)b;
                    break;
                case 11:
                    tbRBTotalSize = (System.Windows.Controls.TextBlock)b;
                    break;
                case 12:
                    RBRescanBtn = (System.Windows.Controls.Button)b;
                    break;
                case 13:
                    RescanIcon = (System.Windows.Controls.Image)b;
                    break;
                case 14:
                    RCPRescanNowText = (System.Windows.Controls.TextBlock)b;
                    break;
                case 15:
                    RBCleanBtn = (System.Windows.Controls.Button)b;
                    break;
                case 16:
                    DeleteIcon = (System.Windows.Controls.Image)b;
                    break;
                case 17:
                    RCPCleanNowText = (System.Windows.Controls.TextBlock)b;
                    break;
                default:
                    _contentLoaded = true;
                    break;
            }
        }

        private void ShowScanLoading()
        {
            scanLoading.Visibility = Visibility.Visible;
        }

        private void HideScanLoading()
        {
            scanLoading.Visibility = Visibility.Collapsed;
        }

        private void BindItems()
        {
            RecycleBinListView.ItemsSource = RecycleBinItems;
        }

        private void UpdateSummary()
        {
            txtRBItems.Inlines.Clear();
            Run countRun = new Run(cqVA.pqVB.pqWF + " ");
            countRun.Foreground = countBrush;
            txtRBItems.Inlines.Add(countRun);
            if (cqVA.pqVB.pqWF > 1)
            {
                txtRBItems.Inlines.Add(new Run(vqdk.IqdW.LoadString("string22")));
            }
            else
            {
                txtRBItems.Inlines.Add(new Run(vqdk.IqdW.LoadString("IDS_STR_Item")));
            }
            if (cqVA.pqVB.pqWF > 0)
            {
                RBCleanBtn.IsEnabled = true;
            }
            else
            {
                RBCleanBtn.IsEnabled = false;
            }
            tbRecoverspace.Text = vqdk.IqdW.LoadString("IDS_STR_RECOVERABLE_SPACE") + " : ";
            tbRBTotalSize.Text = mT7.fTp.ATr(cqVA.pqVB.NqW9);
            if (RecycleBinItems.Count > 10)
            {
                RecycleBinListView.Columns[2].MinWidth = 222.0;
            }
        }

        public class RecycleBinItem
        {
            private bool isFolder;

            public System.Windows.Media.ImageSource icon { get; set; }

            public string sFName { get; set; }

            public DateTime sFTime { get; set; }

            public string sFSize { get; set; }

            public bool IsFolder()
            {
                return isFolder;
            }

            public void SetIsFolder(bool a)
            {
                isFolder = a;
            }
        }

        private enum RecycleFlag
        {
            SHERB_NOCONFIRMATION = 1,
            SHERB_NOPROGRESSUI = 2,
            SHERB_NOSOUND = 4
        }
    }
}
