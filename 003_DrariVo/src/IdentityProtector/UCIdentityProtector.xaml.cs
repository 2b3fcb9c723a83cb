using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using WelteRo.Forms;
using Windows.Security.Credentials.UI;
using IdentityItem = DrariVo.Models.ScanResultItem;

namespace IdentityProtector
{
    /// <summary>
    /// Interaction logic for ucIdentityProtector.xaml
    /// </summary>
    public partial class UCIdentityProtector : UserControl
    {
        public JdY.RdI Logger = new JdY.RdI();

        public Window _Owner;

        VaultPrompts.AlertOnShowPass winLockOptions = null;
        System.Timers.Timer _aTimer = null;

        /// <summary>
        /// Stores the last Hwnd that successfully called ConsentVerifier.
        /// </summary>
        IntPtr cWindowHwnd = IntPtr.Zero;

        bool isVerificationRunning = false;
        bool isCredentialPromptCancelled = false;

        bool isChrome = false;
        bool chromeClicked = false;
        bool isOpera = false;
        bool operaClicked = false;
        bool isFirefox = false;
        bool firefoxClicked = false;
        bool isInternetExplorer = false;
        bool internetExplorerClicked = false;
        bool isEdge = false;
        bool edgeClicked = false;

        public bool isvisibilityrequired = false;
        public bool IsVisibilityRequired { get { return isvisibilityrequired; } set { isvisibilityrequired = value; } }

        #region object

        public static ObservableCollection<IdentityItem> GlAIPIdendityList { get; set; }

        #endregion

        public class IdentityList
        {
            #region Member Variables

            private ImageSource _Icon;
            private string _location;
            private string _UserName;
            private string _Password;
            private string _Browser;
            private string _severity;
            #endregion

            #region Properties

            public ImageSource Icon
            {
                get { return _Icon; }
                set { _Icon = value; }
            }
            public string Location
            {
                get { return _location; }
                set { _location = value; }
            }

            public string UserName
            {
                get { return _UserName; }
                set { _UserName = value; }
            }
            public string Password
            {
                get { return _Password; }
                set { _Password = value; }
            }
            public string browser
            {
                get { return _Browser; }
                set { _Browser = value; }
            }
            public string severity
            {
                get { return _severity; }
                set { _severity = value; }
            }
            #endregion
        }

        #region API Code

        #region Windows 10 Credential Manager

        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll")]
        public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("credui.dll", CharSet = CharSet.Auto)]
        static extern bool CredUnPackAuthenticationBuffer(int dwFlags, IntPtr pAuthBuffer, uint cbAuthBuffer, StringBuilder pszUserName, ref int pcchMaxUserName, StringBuilder pszDomainName, ref int pcchMaxDomainName, StringBuilder pszPassword, ref int pcchMaxPassword);

        [DllImport("credui.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int CredUIPromptForWindowsCredentials(ref CREDUI_INFO notUsedHere, int authError, ref uint authPackage, IntPtr InAuthBuffer, uint InAuthBufferSize, out IntPtr refOutAuthBuffer, out uint refOutAuthBufferSize, ref bool fSave, int flags);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct CREDUI_INFO
        {
            public int cbSize;
            public IntPtr hwndParent;
            public string pszMessageText;
            public string pszCaptionText;
            public IntPtr hbmBanner;
        }

        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool LogonUser(String lpszUsername, String lpszDomain, String lpszPassword, int dwLogonType, int dwLogonProvider, out IntPtr phToken);

        #endregion Windows 10 Credential Manager

        #endregion API Code

        /// <summary>
        ///  Initializes a new instance of the UcIdentityProtector class.
        /// </summary>
        public UCIdentityProtector(Window _window)
        {
            try
            {
                InitializeComponent();
                setText();
                Multilingual();
                _Owner = _window;
            }
            catch (Exception ex)
            {
                Logger.wV9("UCIdentityProtector()", ex.Message);
            }
        }

        private void setText()
        {
            try
            {
                setAIPHeaderCount(0);

                AIPRescanNowText.Text = vqdk.IqdW.LoadString("IDS_BTN_RescanNow");

                AIPCleanNowText.Text = vqdk.IqdW.LoadString("IDS_MSG_Fix_All_Items");
                CleanNowTextUpper.Text = vqdk.IqdW.LoadString("IDS_MSG_Fix_All_Items");
                AIPStopScanText.Text = vqdk.IqdW.LoadString("IDS_MSG_Cancel_Scan");
                BackText.Text = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_BACK_BUTTON");

                txtTotalTracesMarked.Text = i6kl.MainWindow.h6CL.returnFooterString(false);

                txtBrowser.Text = vqdk.IqdW.LoadString("IDS_IDENTITY_PROTECTOR_COL_BROWSER");
                txtUserName.Text = vqdk.IqdW.LoadString("IDS_IDENTITY_PROTECTOR_COL_USERNAME");
                txtPassword.Text = vqdk.IqdW.LoadString("IDS_IDENTITY_PROTECTOR_COL_PASSWORDS");
                txtSeverity.Text = vqdk.IqdW.LoadString("IDS_IDENTITY_PROTECTOR_COL_SEVERITY");
                txtAIPStartScan.Text = vqdk.IqdW.LoadString("IDS_APPMANAGER_LARGEFILE_STARTSCAN");
                txtAction.Text = vqdk.IqdW.LoadString("IDS_STR_RECOMMNDED_ACTION");

                ScanProgressDesc.Text = vqdk.IqdW.LoadString("IDS_HEADER_SCANNING");

                AnalyzingPC.Text = vqdk.IqdW.LoadString("STR_MSG_Scanning_HEADER");
            }
            catch (Exception ex)
            {
               Logger.wV9("setText()", ex.Message);
            }
        }

        /// <summary>
        /// Adjusts sizes and margins for languages whose texts take more room. English and cultures
        /// not listed keep the layout from the XAML.
        /// </summary>
        public void Multilingual()
        {
            try
            {
                if (gqNH.AqN5.rqZp() != null)
                {
                    if (gqNH.AqN5.rqZp().YqNf().ToLower() != "en")
                    {
                        switch (gqNH.AqN5.rqZp().YqNf().ToLower())
                        {
                            case "ru":
                                AIPCleanNowText.FontSize = CleanNowTextUpper.FontSize = 14;
                                TxtAppHeading.FontSize = 16;

                                AIPRescanNowText.FontSize = 9;
                                BackText.FontSize = 12;
                                AIPStopScanText.FontSize = 10; AIPStopScanText.Width = 110; AIPStopScanText.Height = 60; AIPStopScanText.TextWrapping = TextWrapping.Wrap;

                                txtTotalTracesMarked.FontSize = 11; txtTotalTracesMarked.Width = 300;

                                AIPRescanBtn.Width = 140; AIPRescanBtn.Margin = new Thickness(0, 25, -20, 0);
                                txtAction.FontSize = 12; txtAction.Margin = new Thickness(-10, 0, 0, 0); BtnIdentityCategoryScanned.Margin = new Thickness(0, 0, -10, 9);

                                AIPRescanNowText.Width = 100; AIPRescanNowText.Height = 60; AIPRescanNowText.TextWrapping = TextWrapping.Wrap; AIPRescanNowText.Margin = new Thickness(7, 4, 0, 0);

                                break;
                            case "fi":
                                AIPCleanNowText.FontSize = CleanNowTextUpper.FontSize = 16;
                                TxtAppHeading.FontSize = 16;

                                AIPRescanNowText.FontSize = 10;
                                BackText.FontSize = 12;
                                AIPStopScanText.FontSize = 10; AIPStopScanText.Width = 110; AIPStopScanText.Height = 60; AIPStopScanText.TextWrapping = TextWrapping.Wrap;

                                txtTotalTracesMarked.FontSize = 11; txtTotalTracesMarked.Width = 300;

                                AIPRescanBtn.Width = 140; AIPRescanBtn.Margin = new Thickness(0, 25, -30, 0);
                                AIPRescanNowText.Width = 100; AIPRescanNowText.Height = 60; AIPRescanNowText.TextWrapping = TextWrapping.Wrap; AIPRescanNowText.Margin = new Thickness(7, 4, 0, 0);
                                txtAction.FontSize = 12;

                                break;
                            case "sv":
                                TxtAppHeading.FontSize = 16;

                                AIPRescanNowText.FontSize = 10;
                                BackText.FontSize = 12;
                                AIPStopScanText.FontSize = 10; AIPStopScanText.Width = 110; AIPStopScanText.Height = 60; AIPStopScanText.TextWrapping = TextWrapping.Wrap;

                                txtTotalTracesMarked.FontSize = 11; txtTotalTracesMarked.Width = 300;
                                AIPRescanBtn.Width = 140; AIPRescanBtn.Margin = new Thickness(0, 25, -35, 0);

                                txtAction.FontSize = 12; BtnIdentityCategoryScanned.Margin = new Thickness(0, 0, 60, 9);
                                break;
                            case "es":
                                TxtAppHeading.FontSize = 21;
                                AIPCleanNowText.FontSize = CleanNowTextUpper.FontSize = 12;

                                AIPRescanNowText.FontSize = 9;
                                BackText.FontSize = 12;
                                AIPStopScanText.FontSize = 9; AIPStopScanText.Width = 110; AIPStopScanText.Height = 60; AIPStopScanText.TextWrapping = TextWrapping.Wrap;

                                txtTotalTracesMarked.FontSize = 11; txtTotalTracesMarked.Width = 300;

                                AIPRescanBtn.Width = 140; AIPRescanBtn.Margin = new Thickness(-15, 25, -30, 0); BtnIdentityCategoryScanned.Margin = new Thickness(0, 0, 80, 9);

                                break;
                            case "ptbr":
                                AIPCleanNowText.FontSize = CleanNowTextUpper.FontSize = 14;

                                AIPRescanNowText.FontSize = 9;
                                BackText.FontSize = 12;
                                AIPStopScanText.FontSize = 9; AIPStopScanText.Width = 110; AIPStopScanText.Height = 60; AIPStopScanText.TextWrapping = TextWrapping.Wrap;

                                txtTotalTracesMarked.FontSize = 11; txtTotalTracesMarked.Width = 300;

                                AIPRescanBtn.Width = 140; BtnIdentityCategoryScanned.Margin = new Thickness(0, 0, 85, 9);
                                AIPRescanBtn.Margin = new Thickness(0, 25, -30, 0); AIPRescanNowText.Margin = new Thickness(3, 0, 0, 0);
                                AIPRescanNowText.TextWrapping = TextWrapping.Wrap; AIPRescanNowText.Height = 40; AIPRescanNowText.Width = 80;

                                break;
                            case "no":
                                AIPCleanNowText.FontSize = CleanNowTextUpper.FontSize = 17;

                                AIPRescanNowText.FontSize = 10;
                                BackText.FontSize = 12;
                                AIPStopScanText.FontSize = 10; AIPStopScanText.Width = 110; AIPStopScanText.Height = 60; AIPStopScanText.TextWrapping = TextWrapping.Wrap;

                                txtTotalTracesMarked.FontSize = 11; txtTotalTracesMarked.Width = 300;
                                AIPRescanBtn.Width = 140; AIPRescanBtn.Margin = new Thickness(0, 25, -30, 0);

                                BtnIdentityCategoryScanned.Margin = new Thickness(0, 0, 100, 9);
                                break;
                            case "ja":
                                AIPRescanNowText.FontSize = 10;
                                BackText.FontSize = 16;
                                AIPStopScanText.FontSize = 10; AIPStopScanText.Width = 110; AIPStopScanText.Height = 60; AIPStopScanText.TextWrapping = TextWrapping.Wrap;

                                break;
                            case "it":
                                AIPCleanNowText.FontSize = CleanNowTextUpper.FontSize = 14;

                                AIPRescanNowText.FontSize = 10;
                                BackText.FontSize = 12;
                                AIPStopScanText.FontSize = 10; AIPStopScanText.Width = 90; AIPStopScanText.Height = 60; AIPStopScanText.TextWrapping = TextWrapping.Wrap;
                                AIPStopScanBtn.Margin = new Thickness(10, 25, 0, 0);

                                txtTotalTracesMarked.FontSize = 11; txtTotalTracesMarked.Width = 300;

                                AIPRescanBtn.Width = 140; AIPRescanBtn.Margin = new Thickness(0, 25, -30, 0);
                                ScanProgressDesc.FontSize = 12; BtnIdentityCategoryScanned.Margin = new Thickness(0, 0, 85, 9);
                                break;
                            case "de":
                                AIPCleanNowText.FontSize = CleanNowTextUpper.FontSize = 18;

                                AIPRescanNowText.FontSize = 10;
                                BackText.FontSize = 12;
                                AIPStopScanText.FontSize = 10; AIPStopScanText.Width = 90; AIPStopScanText.Height = 60; AIPStopScanText.TextWrapping = TextWrapping.Wrap;
                                AIPStopScanBtn.Margin = new Thickness(10, 25, 0, 0);

                                txtTotalTracesMarked.FontSize = 11; txtTotalTracesMarked.Width = 300;

                                AIPRescanBtn.Width = 140;
                                AIPRescanNowText.Width = 110; AIPRescanNowText.Height = 60; AIPRescanNowText.TextWrapping = TextWrapping.Wrap; AIPRescanNowText.Margin = new Thickness(7, 4, 0, 0);
                                AIPRescanBtn.Margin = new Thickness(0, 25, -30, 0); BtnIdentityCategoryScanned.Margin = new Thickness(0, 0, 70, 9);
                                break;
                            case "fr":
                                TxtAppHeading.FontSize = 18;
                                AIPCleanNowText.FontSize = CleanNowTextUpper.FontSize = 13;

                                AIPRescanNowText.FontSize = 10;
                                BackText.FontSize = 12;
                                AIPStopScanText.FontSize = 10; AIPStopScanText.Width = 95; AIPStopScanText.Height = 60; AIPStopScanText.TextWrapping = TextWrapping.Wrap;

                                txtTotalTracesMarked.FontSize = 11; txtTotalTracesMarked.Width = 300;

                                AIPRescanBtn.Width = 140; AIPRescanBtn.Margin = new Thickness(0, 25, -20, 0);
                                AIPRescanNowText.Width = 110; AIPRescanNowText.Height = 60; AIPRescanNowText.TextWrapping = TextWrapping.Wrap; AIPRescanNowText.Margin = new Thickness(7, 4, 0, 0);
                                BtnIdentityCategoryScanned.Margin = new Thickness(0, 0, 100, 9);
                                break;
                            case "nl":
                                AIPCleanNowText.FontSize = 16; CleanNowTextUpper.FontSize = 16;

                                AIPRescanNowText.FontSize = 10;
                                BackText.FontSize = 12;
                                AIPStopScanText.FontSize = 10; AIPStopScanText.Width = 110; AIPStopScanText.Height = 60; AIPStopScanText.TextWrapping = TextWrapping.Wrap;
                                AIPStopScanText.Margin = new Thickness(7, 4, 0, 0);

                                txtTotalTracesMarked.FontSize = 12; txtTotalTracesMarked.Width = 300;

                                AIPRescanBtn.Width = 140; AIPRescanBtn.Margin = new Thickness(-15, 25, -20, 0); BtnIdentityCategoryScanned.Margin = new Thickness(0, 0, 80, 9);
                                break;
                            case "da":
                                AIPCleanNowText.FontSize = CleanNowTextUpper.FontSize = 16;

                                AIPRescanNowText.FontSize = 12;
                                BackText.FontSize = 12;
                                AIPStopScanText.FontSize = 9; AIPStopScanText.Width = 110; AIPStopScanText.Height = 60;
                                AIPStopScanText.Margin = new Thickness(7, 4, 0, 0); AIPStopScanText.TextWrapping = TextWrapping.Wrap;
                                AIPStopScanBtn.Margin = new Thickness(0, 25, 0, 0);
                                txtTotalTracesMarked.FontSize = 12; txtTotalTracesMarked.Width = 300;
                                BtnIdentityCategoryScanned.Margin = new Thickness(0, 0, 105, 9);
                                break;
                            default:
                                break;
                        }
                    }

                }
            }

            catch (Exception ex)
            {
               Logger.wV9("AIP_Multilingual() ", ex.Message);
            }
        }

        /// <summary>
        /// Loads the last saved scan. Rows are shown only if the scan state is 1. State 0 switches
        /// the screen to its "no scan yet" layout, with the Start Scan button in place of Clean and
        /// Rescan.
        /// </summary>
        public void LoadPreviousScan()
        {
            try
            {
                CleanerStore.SystemCleanerStore objODBCSqliteOperations = new CleanerStore.SystemCleanerStore();
                objODBCSqliteOperations.GetAutoCleanerSetting();
                objODBCSqliteOperations = null;
                if (GlAIPIdendityList != null)
                {
                    // The list is cleared first, so stale items are not shown when the stored
                    // result is empty or the scan state does not allow rows.
                    GlAIPIdendityList.Clear();
                }

                var dbbackup = new DataTable();
                dbbackup = loadprevItem();

                if (dbbackup.Rows.Count > 0 && K6qD.m6qU.SPCScanCount_DefInfSpy == 1)
                {
                    // A new collection is created before binding, so the ListView is bound to the
                    // current rows only.
                    GlAIPIdendityList = new ObservableCollection<IdentityItem>();
                    VoidDispatcher(() =>
                    {
                        setTableBinding(dbbackup);
                    });

                    cqVA.pqVB.cqWp = GlAIPIdendityList.Count;
                    cqVA.pqVB.AqDT = false;

                    VoidDispatcher(() =>
                    {
                        setAIPHeaderCount(GlAIPIdendityList.Count);
                        EnableDisableControlAIP(cqVA.pqVB.cqWp > 0 && !cqVA.pqVB.QqDp);
                    });

                    i6kl.MainWindow.h6CL.setAIPCount();

                    txtTotalTracesMarked.Text = i6kl.MainWindow.h6CL.returnFooterString(false);
                }
                else
                {
                    cqVA.pqVB.AqDT = false;

                    cqVA.pqVB.cqWp = 0;

                    i6kl.MainWindow.h6CL.setAIPCount();

                    EnableDisableControlAIP(false);

                    txtTotalTracesMarked.Text = i6kl.MainWindow.h6CL.returnFooterString(false);

                    if (K6qD.m6qU.SPCScanCount_DefInfSpy == 0)
                    {
                        TxtAppHeading.Text = vqdk.IqdW.LoadString("IDS_SCAN_STATUS") + ": " + vqdk.IqdW.LoadString("IDS_STR_HEADER_ACTION_REQUIRED");
                        TxtAppHeading2.Inlines.Clear();
                        TxtAppHeading2.Inlines.Add(vqdk.IqdW.LoadString("IDS_NO_SCAN_PERFORMED_YET_IDENITITY"));
                        txtNoItemfound.Text = vqdk.IqdW.LoadString("IDS_NO_SCAN_PERFORMED_YET_IDENITITY");
                        txtTotalTracesMarked.Text = vqdk.IqdW.LoadString("IDS_DU_SCAN_PERFORMED_YET_IDENITITY_FOOTER");

                        TxtAppHeading2.FontWeight = System.Windows.FontWeights.SemiBold;
                        stkPnlIdentityHeader.Visibility = Visibility.Collapsed;
                        txtTotalTracesMarked.Visibility = Visibility.Visible;
                        AIPCleanBtn.Visibility = Visibility.Collapsed;
                        AIPRescanBtn.Visibility = Visibility.Collapsed;
                        btnAIPStartScan.Visibility = Visibility.Visible;
                        BtnIdentityCategoryScanned.Visibility = Visibility.Collapsed;
                    }
                }
            }
            catch (Exception ex)
            {
               Logger.wV9("LoadLastScannedPasswords()", ex.Message);
            }

        }

        /// <summary>
        /// Builds the bound items. TempPassword holds the browser name. Rows of unknown browsers,
        /// or of browsers not selected in the scan settings, are dropped, so the count reflects
        /// only what is shown.
        /// </summary>
        private void setTableBinding(DataTable table)
        {
            foreach (DataRow row in table.Rows)
            {
                bool isBrowserSelected = false;
                IdentityItem item = new IdentityItem();

                switch (row["TempPassword"].ToString())
                {
                    case "Google Chrome":
                        item.Icon = new BitmapImage(new Uri(@"..\Resources\Latest\chrome.png", UriKind.Relative));
                        if (cqVA.pqVB.ChromeSelected) isBrowserSelected = true;
                        break;
                    case "Opera":
                        item.Icon = new BitmapImage(new Uri(@"..\Resources\Latest\opera.png", UriKind.Relative));
                        if (cqVA.pqVB.OperaSelected) isBrowserSelected = true;
                        break;
                    case "Firefox":
                        item.Icon = new BitmapImage(new Uri(@"..\Resources\Latest\mozila.png", UriKind.Relative));
                        if (cqVA.pqVB.FirefoxSelected) isBrowserSelected = true;
                        break;
                    case "InternetExplorer":
                        item.Icon = new BitmapImage(new Uri(@"..\Resources\Latest\ie.png", UriKind.Relative));
                        if (cqVA.pqVB.RegistryCleaningSelected) isBrowserSelected = true;
                        break;
                    case "Edge":
                        item.Icon = new BitmapImage(new Uri(@"..\Resources\Latest\edge_new.png", UriKind.Relative));
                        if (cqVA.pqVB.RegistryCleaningSelected) isBrowserSelected = true;
                        break;
                }

                item.nid = Convert.ToInt32(row["nid"].ToString());
                item.Location = row["Location"].ToString();
                item.UserName = row["UserName"].ToString();
                item.UserNameEncrypted = row["UserNameEncrypted"].ToString();
                item.Password = item.PasswordTT = row["Password"].ToString();
                item.browser = row["TempPassword"].ToString();

                try
                {
                    // A database NULL arrives as DBNull, not null. Convert.ToBoolean then throws,
                    // and the catch also sets false. A missing column takes the same path.
                    if (row["IsLoginDataForAccount"] == null)
                    {
                        item.IsLoginDataForAccount = false;
                    }
                    else
                    {
                        item.IsLoginDataForAccount = Convert.ToBoolean(row["IsLoginDataForAccount"]);
                    }
                }
                catch (Exception)
                {
                    item.IsLoginDataForAccount = false;
                }

                // An empty password means it could not be read. The row shows "-" as already
                // revealed, and the eye-click handler recognises it by the showPassword text and
                // does not toggle it.
                if (string.IsNullOrEmpty(item.Password))
                {
                    item.Password = item.eyeshowpass = "-";
                    item.PasswordTT = vqdk.IqdW.LoadString("IDS_IP_UNABLE_TO_READ");
                    item.severity = vqdk.IqdW.LoadString("IDS_IP_UNABLE_TO_READ");
                    item.showPassword = vqdk.IqdW.LoadString("IDS_IP_UNABLE_TO_READ");
                    item.Iseyeshowpass = true;
                }
                else
                {
                    item.severity = vqdk.IqdW.LoadString("IDS_AIP_HIDEPASSWORD");
                    item.showPassword = vqdk.IqdW.LoadString("IDS_AIP_SHOWPASSWORD");
                    item.eyeshowpass = row["eyeshowpass"].ToString();
                    item.Iseyeshowpass = false;
                }

                item.SetSID(row["SID"].ToString());
                item.EyeIcon = new BitmapImage(new Uri(@"..\Resources\Latest\eye_pass.png", UriKind.Relative));
                item.EyeIcon2 = new BitmapImage(new Uri(@"..\Resources\Latest\eye_pass_2.png", UriKind.Relative));
                item.ManualFix = vqdk.IqdW.LoadString("IDS_OCC_MANUAL_FIX");
                // Alternates the row status by nid parity; for example nid 4 gives true and nid 5
                // gives false.
                item.IsStatus = item.nid % 2 == 0;
                // For example, "C:\\Profile\\Login Data|user@x|Google Chrome|False".
                // Manualfix_MouseLeftButtonDown splits this on '|'.
                item.ManualFixVal = string.Format("{0}|{1}|{2}|{3}", row["Location"], row["UserName"], item.browser, item.IsLoginDataForAccount);

                if (isBrowserSelected)
                {
                    GlAIPIdendityList.Add(item);
                }
            }

            dgIdentyProtectorList.ItemsSource = GlAIPIdendityList;
        }

        /// <summary>
        /// isScanning and isCleaning override bEnable. During either, Rescan and Clean are
        /// disabled. Once both end, Rescan is enabled, and Clean is enabled again when the count is
        /// above 0, whatever bEnable was.
        /// </summary>
        public void SetControlsEnabled(bool bEnable) { EnableDisableControlAIP(bEnable); }
        public void ShowHeaderCount(long count) { setAIPHeaderCount(count); }
        public void SetHeaderEnabled(bool bIsEnable) { EnableDisableHeaderWhileCleaning(bIsEnable); }
        public void CleanItems(bool bIsCleanAll) { CleanAIP(bIsCleanAll); }

        public void EnableDisableControlAIP(bool bEnable)
        {
            try
            {
                // While cleaning or a Manual Fix runs, the layout is left as
                // EnableDisableHeaderWhileCleaning set it.
                if (this.isvisibilityrequired)
                    return;

                bool isCleaning = cqVA.pqVB.QqDp;
                bool isScanning = cqVA.pqVB.AqDT;

                this.AIPCleanBtn.Visibility = Visibility.Visible;
                this.btnAIPStartScan.Visibility = Visibility.Collapsed;

                btnCleanNowUpper.IsEnabled = AIPCleanBtn.IsEnabled = (bEnable && !isScanning);
                txtTotalTracesMarked.Visibility = (bEnable == true) ? Visibility.Visible : Visibility.Collapsed;

                this.AIPRescanBtn.Visibility = Visibility.Visible;
                this.AIPStopScanBtn.Visibility = Visibility.Collapsed;

                this.AIPRescanBtn.IsEnabled = bEnable;

                if (isScanning && !isCleaning)
                {
                    this.AIPStopScanBtn.Visibility = Visibility.Visible;
                    this.AIPRescanBtn.Visibility = Visibility.Collapsed;
                }
                else
                {
                    this.AIPStopScanBtn.Visibility = Visibility.Collapsed;
                    this.AIPRescanBtn.Visibility = Visibility.Visible;
                }

                if (isScanning || isCleaning)
                {
                    this.AIPRescanBtn.IsEnabled = false;
                    this.AIPCleanBtn.IsEnabled = false;
                }
                else
                {
                    this.AIPRescanBtn.IsEnabled = true;
                    if (cqVA.pqVB.cqWp > 0)
                    {
                        this.AIPCleanBtn.IsEnabled = this.btnCleanNowUpper.IsEnabled = true;
                    }
                }

                i6kl.MainWindow.h6CL.ShowHideNoItemFoundIdentity(cqVA.pqVB.cqWp, false, "");

            }
            catch (Exception ex)
            {
               Logger.wV9("EnableDisableControlAIP()", ex.Message);
            }
        }

        /// <summary>
        /// A count of 0 formats the summary with the "No" text. Any other count only selects the
        /// other header, which shows the global marked count, not the argument.
        /// </summary>
        public void setAIPHeaderCount(long count)
        {
            try
            {
                if (count == 0)
                {
                    TxtAppHeading.Text = System.String.Format(vqdk.IqdW.LoadString("IDS_STR_SCAN_IDENTITY_TRACES_SUMMARY"), vqdk.IqdW.LoadString("IDS_BTN_NO"));
                }
                else
                {
                    TxtAppHeading.Text = System.String.Format(vqdk.IqdW.LoadString("IDS_HEADER_NEW_Identity"), cqVA.pqVB.cqWp);
                }

                i6kl.MainWindow.h6CL.SetCountOnHome();
            }
            catch (Exception ex)
            {
               Logger.wV9("setAIPHeaderCount()", ex.Message);
            }
        }

        /// <summary>
        /// Every row of tabSerializedData is read, but each one replaces the previous result, so
        /// only the last stored data set is returned. With no table or no rows, an empty table is
        /// returned.
        /// </summary>
        public DataTable loadprevItem()
        {
            DataTable dtTemp = new DataTable();
            MarksDatabase objMarksDatabase = new MarksDatabase();
            try
            {
                try
                {
                    if (objMarksDatabase.DBConnectionForMarks())
                    {
                        if (objMarksDatabase.IsMarksDatabaseOpen())
                        {
                            if (objMarksDatabase.IsTableExistForMarks("tabSerializedData"))
                            {
                                string query = "select SerializedData from tabSerializedData";
                                objMarksDatabase.CommandMarkQuery.CommandText = query;
                                SQLiteDataReader dr = objMarksDatabase.CommandMarkQuery.ExecuteReader();

                                while (dr.Read())
                                {
                                    System.IO.MemoryStream s = MemoryStreamManager(dr);

                                    ExCleanAimService objExCleanService = new ExCleanAimService();
                                    dtTemp = objExCleanService.DeserializeDataSetFromMemory(s);
                                    objExCleanService = null;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.wV9("LoadScanResultTable()", ex.Message);
                }
            }
            finally
            {
                // The connection is closed and the object disposed in every path. The second check
                // covers a connection that exists but was not open.
                if (objMarksDatabase.ConnectionMarks != null)
                {
                    if (objMarksDatabase.ConnectionMarks.State == System.Data.ConnectionState.Open)
                    {
                        objMarksDatabase.ConnectionMarks.Close();
                        objMarksDatabase.Dispose();
                        objMarksDatabase = null;
                    }

                    if (objMarksDatabase != null)
                    {
                        objMarksDatabase.Dispose();
                        objMarksDatabase = null;
                    }
                }
            }
            return dtTemp;
        }

        /// <summary>
        /// Runs synchronously on the UI thread. From the UI thread it runs inline; from a
        /// background thread it blocks until done.
        /// </summary>
        /// <summary>The stored data set of the current row (its SerializedData blob).</summary>
        private static System.IO.MemoryStream MemoryStreamManager(SQLiteDataReader dr)
        {
            return new System.IO.MemoryStream((byte[])dr["SerializedData"]);
        }

        public static void VoidDispatcher(Action action)
        {
            Application.Current.Dispatcher.Invoke(action);
        }

        public void ShowScanningPanel()
        {
            VoidDispatcher(() =>
            {
                ScanningPanel.Visibility = Visibility.Visible;
                ScanHeader.Visibility = Visibility.Collapsed;
                i6kl.MainWindow.h6CL.ShowHideNoItemFoundIdentity(0, false, "");
            });
        }

        public void HideScanningPanel()
        {
            VoidDispatcher(() =>
            {
                ScanningPanel.Visibility = Visibility.Collapsed;
                ScanHeader.Visibility = Visibility.Visible;
            });
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void dgIdentyProtectorList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        #region Password visibility

        private void ListViewItem_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                i6kl.MainWindow.W6XH(() => ShowPasswordOnClick(sender, e));
            }
            catch
            {
            }
        }

        private async void ShowPasswordOnClick(object sender, MouseButtonEventArgs e)
        {
            ListViewItem SelectedItem = sender as ListViewItem;

            // The same toggle runs whether or not the row is already selected. When the row is
            // selected, a false result (unreadable password) ends the handler early.
            if (SelectedItem != null && SelectedItem.IsSelected)
            {
                try
                {
                    if (!await TogglePasswordVisibility(SelectedItem, e))
                    {
                        return;
                    }
                }
                catch (Exception ex)
                {
                    Logger.wV9("ListViewItem_PreviewMouseLeftButtonDown() | Inner - ", ex.Message);
                }
            }

            if (SelectedItem != null && !SelectedItem.IsSelected)
            {
                try
                {
                    await TogglePasswordVisibility(SelectedItem, e);
                }
                catch (Exception ex)
                {
                    Logger.wV9("ListViewItem_PreviewMouseLeftButtonDown() | Outer - ", ex.Message);
                }
            }
        }

        /// <summary>
        /// Shows or hides the password of the clicked row. Returns false when the password cannot be read.
        /// </summary>
        private async Task<bool> TogglePasswordVisibility(ListViewItem SelectedItem, MouseButtonEventArgs e)
        {
            var o = SelectedItem.Content;
            // The cast throws if the click comes from a non-FrameworkElement such as a text Run.
            // The caller logs and swallows that exception.
            FrameworkElement source = (FrameworkElement)e.OriginalSource;

            // Only a click on the eye image, which carries Tag "gpIp" in the item template,
            // toggles the password. Clicks anywhere else on the row return true without any
            // change.
            if (source.Tag != null && source.Tag.ToString() == "gpIp")
            {
                // Rows whose password could not be read are marked through showPassword in
                // setTableBinding. For those rows there is nothing to reveal, so false is
                // returned.
                if (((IdentityItem)o).showPassword == vqdk.IqdW.LoadString("IDS_IP_UNABLE_TO_READ"))
                {
                    return false;
                }

                if (((IdentityItem)o).Iseyeshowpass == false)
                {
                    bool paVerified = false;
                    bool CheckHello = false;
                    if (cqVA.pqVB.IsWindows8OrLater())
                    {
                        // Windows Hello availability is only queried on non-legacy systems.
                        // Everywhere else, and whenever Hello reports anything other than
                        // Available, the classic credential prompt is used.
                        CheckHello = await CheckConsentAvailability();
                    }

                    if (CheckHello == true)
                    {
                        paVerified = await TimerFunction();
                    }
                    else
                    {
                        // The main window is disabled while the credential prompt runs
                        // synchronously on this thread, so it takes no other clicks.
                        i6kl.MainWindow.h6CL.IsEnabled = false;
                        paVerified = IsOpenByUnTrusted();
                        i6kl.MainWindow.h6CL.IsEnabled = true;
                    }

                    // A verified user still has to pass VaultPrompts.AlertOnShowPass. The password is
                    // shown only if that dialog reports IsVerified. The null check keeps a second
                    // dialog from opening while one is shown.
                    if (paVerified == true && winLockOptions == null)
                    {
                        winLockOptions = new VaultPrompts.AlertOnShowPass();
                        winLockOptions.SetIsOK(false);
                        winLockOptions.Owner = i6kl.MainWindow.h6CL;
                        winLockOptions.Activate();

                        // The owner is set before ShowDialog and removed after it returns, so
                        // MainWindow stays the owner only for as long as the modal dialog is open.
                        i6kl.MainWindow.h6CL.j6XY(i6kl.MainWindow.h6CL);

                        winLockOptions.ShowDialog();

                        i6kl.MainWindow.h6CL.ClearEffectOverChild(i6kl.MainWindow.h6CL);

                        if (winLockOptions.GetIsOK())
                        {
                            ((IdentityItem)o).Iseyeshowpass = true;
                        }
                        winLockOptions = null;
                    }
                }
                else
                {
                    ((IdentityItem)o).Iseyeshowpass = false;
                }
            }

            o = null;
            return true;
        }

        private IntPtr GetWindowHandle()
        {
            IntPtr hWnd = IntPtr.Zero;
            try
            {
                // The consent prompt is found by its window title. FindWindow returns IntPtr.Zero
                // when no window with that title exists.
                hWnd = FindWindow(null, "Windows Security");

                Logger.cV6("hWnd: " + hWnd.ToString());
            }
            catch (Exception)
            {
            }
            return hWnd;
        }

        private void SetInvisibleWindowStart(IntPtr hWnd)
        {
            ShowWindow(hWnd, 0);
            // Index -20 is GWL_EXSTYLE and 0x80 is WS_EX_TOOLWINDOW: the prompt is hidden
            // (SW_HIDE, 0) and turned into a tool window, so it keeps no taskbar button. The
            // existing style bits are read first and OR-ed in, so other extended styles stay set.
            SetWindowLong(hWnd, -20, GetWindowLong(hWnd, -20) | 0x80);
        }

        /// <summary>
        ///  Performs user verification
        /// </summary>
        private async Task<bool> TimerFunction()
        {
            bool isVerified = false;
            try
            {
                // The guard stops a second request while one is pending. A click during that time
                // returns false, so the password stays hidden.
                if (isVerificationRunning == false)
                {
                    isVerificationRunning = true;
                    // The main window stays disabled until the result comes back. Both result
                    // branches enable it again. If the call throws, only the catch runs and the
                    // window is left disabled.
                    i6kl.MainWindow.h6CL.IsEnabled = false;

                    // A timer left from an earlier request is stopped first, so two timers never
                    // work on the same prompt.
                    if (_aTimer != null)
                    { _aTimer.Stop(); }

                    // The timer runs while RequestVerificationAsync is awaited, because the
                    // consent prompt only exists during that call. OnTimedEvent finds it by title
                    // and brings it forward.
                    _aTimer = new System.Timers.Timer();
                    _aTimer.Elapsed += OnTimedEvent;
                    _aTimer.Interval = 500;
                    _aTimer.Enabled = true;

                    var result = await UserConsentVerifier.RequestVerificationAsync(vqdk.IqdW.LoadString("IDS_WINDOW_AUTHENTICATION_APP_NAME_DESC"));

                    Logger.cV6("result: " + result);

                    // Every result other than Verified, including canceled, device busy and
                    // retries exhausted, counts as not verified.
                    if (result == UserConsentVerificationResult.Verified)
                    {
                        isVerified = true;
                        isVerificationRunning = false;
                        Logger.cV6("Authentication Successful!");
                        i6kl.MainWindow.h6CL.IsEnabled = true;
                    }
                    else
                    {
                        Logger.cV6("Authentication Canceled!");
                        i6kl.MainWindow.h6CL.IsEnabled = true;
                        isVerified = false;
                        isVerificationRunning = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.wV9("OnTimedEvent: ", ex.ToString());
            }

            return isVerified;
        }

        private async void OnTimedEvent(Object source, ElapsedEventArgs e)
        {
            IntPtr hWnd = IntPtr.Zero;
            try
            {
                Logger.cV6("OnTimedEvent() | Called - ");

                // This wait is added to the 500 ms interval, so the prompt is first looked for
                // about one second after the timer starts, giving it time to be created.
                await Task.Delay(500);

                hWnd = GetWindowHandle();

                // The style change and foreground push run only when a new prompt handle appears.
                // The last handle is kept in cWindowHwnd, so later ticks for the same prompt do
                // nothing.
                if (cWindowHwnd == IntPtr.Zero || cWindowHwnd != hWnd)
                {
                    Logger.cV6("OnTimedEvent() | Handle Change ");
                    cWindowHwnd = hWnd;
                    SetInvisibleWindowStart(hWnd);
                    // After the style change the prompt is brought back with SW_RESTORE (9) and
                    // pushed to the foreground, so the user sees it above this window instead of
                    // behind it.
                    ShowWindow(hWnd, 9);
                    SetForegroundWindow(hWnd);
                }
                // The timer is stopped only once TimerFunction has cleared isVerificationRunning,
                // so it keeps polling every 500 ms for as long as the consent prompt may be open.
                if (isVerificationRunning == false)
                {
                    _aTimer.Stop();
                    _aTimer.Dispose();
                }

            }
            catch (Exception ex)
            {
                // If a Win32 call throws, the window is still pushed to the foreground with
                // whatever handle was found. That handle is IntPtr.Zero when the lookup itself
                // failed.
                SetForegroundWindow(hWnd);

                Logger.wV9("OnTimedEvent: ", ex.ToString());
            }
        }

        private async Task<bool> CheckConsentAvailability()
        {
            try
            {
                var result = await UserConsentVerifier.CheckAvailabilityAsync();

                Logger.cV6("availability: " + result);

                return result == UserConsentVerifierAvailability.Available;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private bool IsOpenByUnTrusted()
        {
            bool lblnReturn = false;
            try
            {
                int authError = 0;
                isCredentialPromptCancelled = false;
                int retcount = 0;
                bool retUntrusted = false;
                // The user gets up to 3 tries. The loop stops at the first valid password or as
                // soon as the prompt is dismissed.
                while (retcount < 3 && retUntrusted == false)
                {
                    ++retcount;

                    retUntrusted = OpenCredentialWindow(ref authError);

                    // A dismissed prompt ends the loop at once and counts as not verified, so the
                    // user is not asked again.
                    if (isCredentialPromptCancelled == true)
                    {
                        lblnReturn = false;
                        break;
                    }
                }

                if (retUntrusted)
                {
                    lblnReturn = retUntrusted;
                }
            }
            catch (Exception)
            {
            }
            return lblnReturn;
        }

        private bool OpenCredentialWindow(ref int authError)
        {
            // The prompt's parent is found by window title. If no window has that title the handle
            // is IntPtr.Zero and the prompt has no parent.
            IntPtr hwndParent = FindWindow(null, "Advanced PC Cleanup");

            CREDUI_INFO credUi = new CREDUI_INFO();
            credUi.cbSize = Marshal.SizeOf(typeof(CREDUI_INFO));
            credUi.hwndParent = hwndParent;
            credUi.pszCaptionText = vqdk.IqdW.LoadString("IDS_DU_APP_NAME");
            credUi.pszMessageText = vqdk.IqdW.LoadString("IDS_WINDOW_AUTHENTICATION_APP_NAME_DESC");

            uint authPackage = 0;
            IntPtr outCredBuffer;
            uint outCredSize;
            bool save = false;

            // Flag 512 (0x200) is CREDUIWIN_ENUMERATE_CURRENT_USER, which offers only the
            // signed-in user. authError goes back into the prompt on each retry, so after a wrong
            // password the prompt shows a failure message.
            int result = CredUIPromptForWindowsCredentials(ref credUi, authError, ref authPackage, IntPtr.Zero, 0, out outCredBuffer, out outCredSize, ref save, 512);

            // Any non-zero return, including cancel, is handled as a dismissed prompt.
            if (result == 0)
            {
                StringBuilder usernameBuf = new StringBuilder(256);
                StringBuilder domainBuf = new StringBuilder(256);
                StringBuilder passwordBuf = new StringBuilder(256);
                int maxUserName = 256;
                int maxDomain = 256;
                int maxPassword = 256;

                bool isUnpacked = CredUnPackAuthenticationBuffer(0, outCredBuffer, outCredSize, usernameBuf, ref maxUserName, domainBuf, ref maxDomain, passwordBuf, ref maxPassword);
                // The buffer comes from CredUIPromptForWindowsCredentials and must be freed with
                // CoTaskMem whether or not unpacking worked.
                Marshal.FreeCoTaskMem(outCredBuffer);

                if (isUnpacked)
                {
                    // Only the password is taken from the prompt. It is checked against the
                    // signed-in user's name and domain, not against the name typed in the prompt.
                    bool isValid = ValidateUser(Environment.UserName, Environment.UserDomainName, passwordBuf.ToString());
                    if (!isValid)
                    {
                        // This is 0x8007052E (ERROR_LOGON_FAILURE as an HRESULT). It makes the
                        // next prompt say the logon failed.
                        authError = -2147023570;
                    }
                    return isValid;
                }
            }
            else
            {
                isCredentialPromptCancelled = true;
            }

            return false;
        }

        private bool ValidateUser(string username, string domain, string password)
        {
            try
            {
                // An empty domain falls back to the machine name, so local accounts are checked
                // against the local account store.
                if (string.IsNullOrWhiteSpace(domain))
                {
                    domain = Environment.MachineName;
                }

                IntPtr token;
                // Type 2 is LOGON32_LOGON_INTERACTIVE and 0 is the default provider. The returned
                // token is not used; only the success flag matters.
                return LogonUser(username, domain, password, 2, 0, out token);
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion Password visibility

        #region Clean

        /// <summary>
        /// Cleans every listed login. The confirmation is asked only when cleaning all. The listed
        /// items are copied before cleaning, because each cleaned item is removed from
        /// GlAIPIdendityList while the loop runs.
        /// </summary>
        public void CleanAIP(bool bIsCleanAll)
        {
            try
            {
                if (GlAIPIdendityList.Count > 0)
                {
                    if (bIsCleanAll == true)
                    {
                        bool isConfirmed = false;
                        VoidDispatcher(() =>
                        {
                            isConfirmed = i6kl.MainWindow.h6CL.M6GB(i6kl.MainWindow.h6CL, vqdk.IqdW.LoadString("IDS_MSG_SURE_TO_CLEAN_RB"));
                        });

                        // If the user declines, the cleaned count is set back to 0 so callers see
                        // that nothing was cleaned.
                        if (!isConfirmed)
                        {
                            cqVA.pqVB.rqto = 0;
                            return;
                        }

                        i6kl.MainWindow.h6CL.Q6w1(true, i6kl.MainWindow.eFixAllModule.Identity);
                    }

                    // isvisibilityrequired makes EnableDisableControlAIP return early and blocks
                    // Manual Fix clicks while cleaning runs. setDataItemSource and
                    // ResetAfterManualFix clear it again.
                    isvisibilityrequired = true;

                    VoidDispatcher(() =>
                    {
                        EnableDisableControlAIP(false);
                        EnableDisableHeaderWhileCleaning(true);
                        AIPRescanBtn.IsEnabled = false;
                    });

                    cqVA.pqVB.rqto = 0;

                    DataTable dtTemp = CleanBrowserItems(GlAIPIdendityList.ToList(), false);

                    // Rows are saved only if at least one login was removed. A declined browser
                    // close can leave the table empty.
                    if (dtTemp.Rows.Count > 0)
                    {
                        SaveCleanedRows(dtTemp);
                    }
                }
                else
                {
                    VoidDispatcher(() =>
                    {
                        cqVA.pqVB.rqto = 0;
                        i6kl.MainWindow.h6CL.M6GB(_Owner, vqdk.IqdW.LoadString("STR_MSG_SelectItem"), false);
                    });
                }
            }
            catch (Exception ex)
            {
               Logger.wV9("CleanAIP()", ex.Message);
            }
        }

        /// <summary>
        /// Each browser is handled once per run. The first item of a browser decides whether a
        /// running browser is closed. If the user declines, items of that browser are skipped and
        /// the rest of the run goes on.
        /// </summary>
        private DataTable CleanBrowserItems(List<IdentityItem> items, bool useTryAction)
        {
            DataTable dtTemp = new DataTable();
            dtTemp.Columns.Add("nid", typeof(int));
            dtTemp.Columns.Add("Location");
            dtTemp.Columns.Add("UserName");
            dtTemp.Columns.Add("Password");
            dtTemp.Columns.Add("TempPassword");
            dtTemp.Columns.Add("SID");

            // The per-browser decision flags are reset here, so every run asks again about
            // browsers that are still running.
            chromeClicked = false;
            operaClicked = false;
            firefoxClicked = false;
            internetExplorerClicked = false;
            edgeClicked = false;

            foreach (var item in items)
            {
                string filepath = item.Location;
                string UserName = item.UserName;
                string userNameEncrypted = item.UserNameEncrypted;

                //Chrome
                if (item.browser == "Google Chrome")
                {
                    if (chromeClicked == false)
                    {
                        if (IsProcessRunning("chrome"))
                        {
                            if (AskToCloseBrowser(vqdk.IqdW.LoadString("Scanner_lblCloseGoogle"), useTryAction))
                            {
                                // If the kill fails (no process killed), the decision flags keep
                                // their values from earlier runs, so whether this item is cleaned
                                // depends on that state.
                                if (KillProcesses("chrome"))
                                {
                                    isChrome = true;
                                    chromeClicked = true;
                                }
                            }
                            else
                            {
                                isChrome = false;
                                chromeClicked = true;
                                continue;
                            }
                        }
                        else
                        {
                            isChrome = true;
                        }
                    }

                    // With the browser closed or not running, each matching item is deleted from
                    // the profile and added to the result table, which also removes it from the
                    // list.
                    if (isChrome == true)
                    {
                        CleanGoogleChrome(filepath, UserName, item.IsLoginDataForAccount);
                        AddCleanedRow(dtTemp, item);
                    }
                }

                //Opera
                if (item.browser == "Opera")
                {
                    if (operaClicked == false)
                    {
                        if (IsProcessRunning("opera"))
                        {
                            if (AskToCloseBrowser(vqdk.IqdW.LoadString("SCANNER_LBLCLOSEOPERA"), useTryAction))
                            {
                                if (KillProcesses("opera"))
                                {
                                    isOpera = true;
                                    operaClicked = true;
                                }
                            }
                            else
                            {
                                isOpera = false;
                                operaClicked = true;
                                continue;
                            }
                        }
                        else
                        {
                            isOpera = true;
                        }
                    }

                    if (isOpera == true)
                    {
                        CleanOpera(filepath, UserName);
                        AddCleanedRow(dtTemp, item);
                    }
                }

                //Firefox
                if (item.browser == "Firefox")
                {
                    if (firefoxClicked == false)
                    {
                        if (IsProcessRunning("firefox"))
                        {
                            if (AskToCloseBrowser(vqdk.IqdW.LoadString("SCANNER_LBLCLOSEFIREFOX"), useTryAction))
                            {
                                if (KillProcesses("firefox"))
                                {
                                    isFirefox = true;
                                }
                            }
                            else
                            {
                                isFirefox = false;
                                firefoxClicked = true;
                                continue;
                            }
                        }
                        else
                        {
                            isFirefox = true;
                        }

                        if (isFirefox == true)
                        {
                            CleanFirefox(filepath, UserName, userNameEncrypted);
                            AddCleanedRow(dtTemp, item);
                        }
                    }
                }

                //Internet Explorer
                if (item.browser == "InternetExplorer")
                {
                    if (internetExplorerClicked == false)
                    {
                        if (IsProcessRunning("iexplore"))
                        {
                            if (AskToCloseBrowser(vqdk.IqdW.LoadString("Scanner_lblCloseInternetExplorer"), useTryAction))
                            {
                                if (KillProcesses("iexplore"))
                                {
                                    isInternetExplorer = true;
                                }
                            }
                            else
                            {
                                isInternetExplorer = false;
                                internetExplorerClicked = true;
                            }
                        }
                        else
                        {
                            isInternetExplorer = true;
                        }

                        if (isInternetExplorer == true)
                        {
                            CleanInternetExplorer(item.GetSID(), filepath, UserName);
                            AddCleanedRow(dtTemp, item);
                        }
                    }
                }

                //Edge
                if (item.browser == "Edge")
                {
                    if (edgeClicked == false)
                    {
                        if (IsProcessRunning("msedge"))
                        {
                            if (AskToCloseBrowser(vqdk.IqdW.LoadString("Scanner_lblCloseInternetExplorer_Edge"), useTryAction))
                            {
                                if (KillProcesses("msedge"))
                                {
                                    isEdge = true;
                                }
                            }
                            else
                            {
                                isEdge = false;
                                edgeClicked = true;
                            }
                        }
                        else
                        {
                            isEdge = true;
                        }

                        if (isEdge == true)
                        {
                            CleanEdge(item.GetSID(), filepath, UserName);
                            AddCleanedRow(dtTemp, item);
                        }
                    }
                }
            }

            return dtTemp;
        }

        /// <summary>
        /// The question is shown on the UI thread. useTryAction chooses MainWindow.W6XH,
        /// used by the Manual Fix path running in Task.Run, instead of Dispatcher.Invoke. In both
        /// cases the answer is read after the call returns.
        /// </summary>
        private bool AskToCloseBrowser(string message, bool useTryAction)
        {
            bool isClose = false;
            Action askAction = () =>
            {
                isClose = i6kl.MainWindow.h6CL.M6GB(i6kl.MainWindow.h6CL, message);
            };

            if (useTryAction)
            {
                i6kl.MainWindow.W6XH(askAction);
            }
            else
            {
                VoidDispatcher(askAction);
            }

            return isClose;
        }

        /// <summary>
        /// Returns true if at least one process with this name was killed. Any exception, for
        /// example access denied, ends the loop and returns whatever was reached.
        /// </summary>
        private static bool KillProcesses(string processName)
        {
            bool isKilled = false;
            try
            {
                foreach (Process p in Process.GetProcessesByName(processName))
                {
                    if (!p.HasExited)
                    {
                        p.Kill();  //To close any process
                        isKilled = true;
                    }
                }
            }
            catch { }
            return isKilled;
        }

        /// <summary>
        /// Column order here (nid, Location, UserName, Password, TempPassword, SID) must match the
        /// positions 1 to 5 read in SaveCleanedRows. TempPassword holds the browser name.
        /// </summary>
        private void AddCleanedRow(DataTable dtTemp, IdentityItem item)
        {
            DataRow dr = dtTemp.NewRow();
            dr["nid"] = item.nid;
            dr["Location"] = item.Location;
            dr["UserName"] = item.UserName;
            dr["Password"] = item.Password;
            dr["TempPassword"] = item.browser;
            dr["SID"] = item.GetSID();
            dtTemp.Rows.Add(dr);
            // The list is an ObservableCollection bound to the ListView, so it is changed only on
            // the UI thread.
            VoidDispatcher(() => { GlAIPIdendityList.Remove(item); });
        }

        private void SaveCleanedRows(DataTable dtTemp)
        {
            CleanerStore.SystemCleanerStore objODBCSqliteOperations = new CleanerStore.SystemCleanerStore();

            foreach (DataRow dr in dtTemp.Rows)
            {
                // Columns 1 to 5 are Location, UserName, Password, browser and SID, in the order
                // AddCleanedRow writes them. Column 0 (nid) is not passed.
                objODBCSqliteOperations.SaveIPPasswordsToVault(Convert.ToString(dr[1]), Convert.ToString(dr[2]), Convert.ToString(dr[3]), Convert.ToString(dr[4]), Convert.ToString(dr[5]));
            }
            objODBCSqliteOperations = null;

            VoidDispatcher(() =>
            {
                // The binding is dropped here. setDataItemSource binds the list again after a
                // Manual Fix.
                dgIdentyProtectorList.ItemsSource = null;
            });

            IdentityCleaner identityCleaner = new IdentityCleaner();
            identityCleaner.UpdateCleanResult(dtTemp);

            // The cleaned count is set last, after the stored results are updated, and equals the
            // number of rows removed.
            cqVA.pqVB.rqto = dtTemp.Rows.Count;
        }

        #endregion Clean

        #region Browser Login Credential Methods

        private bool IsProcessRunning(string sProcessName)
        {
            bool lblnReturn = false;
            try
            {
                System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName(sProcessName);
                if (processes.Length > 0)
                {
                    lblnReturn = true;
                }
            }
            catch (Exception e1)
            {
                Logger.wV9("IsProcessRunning", e1.Message);
            }
            return lblnReturn;

        }

        public void CleanGoogleChrome(string location, string username, bool bIsLoginDataForAccount)
        {
            try
            {
                IdentityCleaner identityCleaner = new IdentityCleaner();
                identityCleaner.DeleteIdentityCleanChrome(location, username, bIsLoginDataForAccount);
            }
            catch (Exception ex)
            {
                Logger.wV9("cleanGoogleChrome()", ex.Message);
            }
        }

        public void CleanOpera(string location, string username)
        {
            try
            {
                IdentityCleaner identityCleaner = new IdentityCleaner();
                identityCleaner.DeleteIdentityCleanOpera(location, username);
            }
            catch (Exception ex)
            {
                Logger.wV9("CleanOpera()", ex.Message);
            }
        }

        public void CleanFirefox(string location, string username, string Username_Encrypt)
        {
            try
            {
                IdentityCleaner identityCleaner = new IdentityCleaner();
                identityCleaner.DeleteIdentityCleanFirefox(location, username, Username_Encrypt);
            }
            catch (Exception ex)
            {
                Logger.wV9("CleanFirefox()", ex.Message);
            }
        }

        public void CleanInternetExplorer(string sidvalue, string location, string username)
        {
            try
            {
                IdentityCleaner identityCleaner = new IdentityCleaner();
                // On Windows 8 and later, IE logins are deleted by SID, user name and location.
                // Older systems use the location alone.
                if (cqVA.pqVB.IsWindows8OrLater()) // windows 8 to 10
                {
                    identityCleaner.DeleteRegistryKeyIE(sidvalue, username, location);
                }
                else
                {
                    identityCleaner.DeleteRegistryKeyIE(location);
                }
            }
            catch (Exception ex)
            {
                Logger.wV9("CleanInternetExplorer()", ex.Message);
            }
        }

        public void CleanEdge(string sidvalue, string location, string username)
        {
            try
            {
                IdentityCleaner identityCleaner = new IdentityCleaner();
                identityCleaner.DeleteRegistryKeyEdge(location, username);
            }
            catch (Exception ex)
            {
                Logger.wV9("CleanEdge()", ex.Message);
            }
        }

        #endregion Browser Login Credential Methods

        #region Manual Fix

        /// <summary>
        /// Declared async void because it is an event handler. Exceptions are caught here, because
        /// nothing awaits this method.
        /// </summary>
        private async void Manualfix_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (isvisibilityrequired)
                    return;

                if (((FrameworkElement)sender).Tag != null)
                {
                    // The tag is built in setTableBinding as
                    // "Location|UserName|browser|IsLoginDataForAccount". A '|' inside the location
                    // or user name would shift these fields.
                    string[] strTagItem = ((FrameworkElement)sender).Tag.ToString().Split('|');

                    // Set before the await, so further Manual Fix clicks and control updates are
                    // blocked until the fix finishes.
                    isvisibilityrequired = true;

                    bool isCleaned = await ManualFixIdentity(strTagItem.First(), strTagItem[1], strTagItem[2], Convert.ToBoolean(strTagItem[3]), true);
                    if (isCleaned)
                    {
                        i6kl.MainWindow.W6XH(setDataItemSource);
                    }
                    else
                    {
                        i6kl.MainWindow.W6XH(ResetAfterManualFix);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.wV9("Manualfix_MouseLeftButtonDown() || UCidentityProtector", ex.Message);
            }
        }

        public async Task<bool> ManualFixIdentity(string location, string username, string browser, bool bIsLoginDataForAccount, bool isShowMsg = true)
        {
            bool isCleaned = false;
            try
            {
                // If the item is no longer in the list, for example because it was already
                // cleaned, the user is told to select an item and nothing is deleted.
                bool lblnValid = GlAIPIdendityList.Where(x => x.Location == location && x.UserName == username && x.browser == browser).Count() > 0;

                if (lblnValid == true)
                {
                    if (isShowMsg)
                    {
                        if (!i6kl.MainWindow.h6CL.M6GB(i6kl.MainWindow.h6CL, vqdk.IqdW.LoadString("IDS_MSG_SURE_TO_CLEAN_RB")))
                        {
                            cqVA.pqVB.rqto = 0;
                            isCleaned = false;
                        }
                        else
                        {
                            i6kl.MainWindow.W6XH(() =>
                            {
                                EnableDisableControlAIP(false);
                                EnableDisableHeaderWhileCleaning(true);
                                AIPRescanBtn.IsEnabled = false;
                                cqVA.pqVB.rqto = 0;
                            });

                            // Cleaning runs off the UI thread. The UI work inside (confirmations,
                            // list removal, saving) is sent back through the dispatcher.
                            await Task.Run(() =>
                            {
                                // IsLoginDataForAccount is part of the match, so a Chrome account
                                // login and a profile login with the same location, user and
                                // browser are treated as separate items.
                                List<IdentityItem> items = GlAIPIdendityList.Where(x => x.Location == location && x.UserName == username && x.browser == browser && x.IsLoginDataForAccount == bIsLoginDataForAccount).ToList();

                                DataTable dtMain = CleanBrowserItems(items, true);

                                // isCleaned is set inside the UI-thread call, before the outer
                                // await returns, so the value returned reflects whether rows were
                                // saved.
                                i6kl.MainWindow.W6XH(() =>
                                {
                                    if (dtMain.Rows.Count > 0)
                                    {
                                        SaveCleanedRows(dtMain);
                                        isCleaned = true;
                                    }
                                });
                            });
                        }
                    }
                }
                else
                {
                    VoidDispatcher(() =>
                    {
                        cqVA.pqVB.rqto = 0;
                        i6kl.MainWindow.h6CL.M6GB(_Owner, vqdk.IqdW.LoadString("STR_MSG_SelectItem"), false);
                    });
                    isCleaned = false;
                }
            }
            catch (Exception ex)
            {
                Logger.wV9("CleanAIP()", ex.Message);
                isCleaned = false;
            }
            return isCleaned;
        }

        /// <summary>
        /// Runs after a successful Manual Fix. It binds the list again (SaveCleanedRows cleared the
        /// binding), recounts the items, and clears isvisibilityrequired before
        /// EnableDisableControlAIP, which would otherwise return early.
        /// </summary>
        private void setDataItemSource()
        {
            dgIdentyProtectorList.ItemsSource = GlAIPIdendityList;
            dgIdentyProtectorList.Items.Refresh();
            cqVA.pqVB.cqWp = GlAIPIdendityList.Count;
            isvisibilityrequired = false;
            setAIPHeaderCount(cqVA.pqVB.cqWp);

            if (cqVA.pqVB.cqWp > 0 && !cqVA.pqVB.QqDp)
            {
                EnableDisableControlAIP(true);
            }
            else
            {
                EnableDisableControlAIP(false);
            }

            EnableDisableHeaderWhileCleaning(false);
            i6kl.MainWindow.h6CL.setAIPCount();
            i6kl.MainWindow.h6CL.UpdateCountInReg();
            i6kl.MainWindow.h6CL.SetIdentityTabItemsValue(false);
            i6kl.MainWindow.h6CL.ShowHideNoItemFoundIdentity(cqVA.pqVB.cqWp, false, "");
            i6kl.MainWindow.h6CL.ShowManualFixUpgradeDialog(i6kl.MainWindow.eManualFixModule.Identity);
            i6kl.MainWindow.h6CL.HideScanningPanel(true, i6kl.MainWindow.eFixAllModule.Identity);
        }

        /// <summary>
        /// Runs when nothing was cleaned. It clears the cleaning lock and the header, then sets the
        /// buttons from the unchanged count.
        /// </summary>
        private void ResetAfterManualFix()
        {
            isvisibilityrequired = false;
            EnableDisableHeaderWhileCleaning(false);

            if (cqVA.pqVB.cqWp > 0 && !cqVA.pqVB.QqDp)
            {
                EnableDisableControlAIP(true);
            }
            else
            {
                EnableDisableControlAIP(false);
            }
        }

        #endregion Manual Fix

        /// <summary>
        /// Opens the settings on the identity category, where the scanned browsers are chosen.
        /// </summary>
        private void BtnIdentityCategoryScanned_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WelteRo.Forms.Settings.StartCategory = WelteRo.Forms.Settings.eSelectCat.AIP;
                i6kl.MainWindow.h6CL.H6Td(sender, null);
            }
            catch (Exception ex)
            {
                Logger.wV9("BtnIdentityCategoryScanned_Click()", ex.Message);
            }
        }

        /// <summary>
        /// true shows the cleaning panel in place of the scan header and disables Clean. false
        /// restores the scan header and the scanning texts, which share these controls.
        /// </summary>
        public void EnableDisableHeaderWhileCleaning(bool bIsEnable)
        {
            try
            {
                if (bIsEnable == true)
                {
                    AIPCleanBtn.IsEnabled = false;
                    ScanningPanel.Visibility = Visibility.Visible;
                    ScanHeader.Visibility = Visibility.Collapsed;

                    ScanProgressDesc.Text = vqdk.IqdW.LoadString("IDS_HEADER_CLEANING");

                    AnalyzingPC.Text = vqdk.IqdW.LoadString("IDS_OCC_CLEANING_TITILE");

                }
                else
                {
                    AIPCleanBtn.IsEnabled = true;
                    ScanningPanel.Visibility = Visibility.Collapsed;
                    ScanHeader.Visibility = Visibility.Visible;

                    ScanProgressDesc.Text = vqdk.IqdW.LoadString("IDS_HEADER_SCANNING");

                    AnalyzingPC.Text = vqdk.IqdW.LoadString("STR_MSG_Scanning_HEADER");

                }
            }
            catch (Exception ex)
            {
               Logger.wV9("EnableDisableHeaderWhileCleaning()", ex.Message);
            }
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            i6kl.MainWindow.h6CL.T6AR("TbOneClickCare", false, true);
        }
    }
}
