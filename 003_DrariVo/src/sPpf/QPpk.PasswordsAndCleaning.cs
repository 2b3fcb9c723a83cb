using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Media;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.IO;
using System.Threading;
using System.Windows.Threading;
using System.Windows.Input;
using System.Security;
using System.Diagnostics;
using System.Security.Principal;
using Windows.Security.Credentials;
using Windows.Security.Credentials.UI;
using System.Runtime.InteropServices;
using System.Windows.Media.Imaging;
using System.Threading.Tasks;
using System.Data;

namespace sPpf
{
    /// <summary>
    /// Interaction logic for ucIdentityProtector.xaml
    /// </summary>
    public partial class QPpk : UserControl
    {
        private static ObservableCollection<HP9e.uP9r> identityItems;
        public ieA.yet sPgX = new ieA.yet();
        KPsU.aPsu verifyWindow = null;
        BPsQ.UPsc credentialWindow = null;

        static SolidColorBrush highlightBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#0063d2");
        System.Windows.Media.Brush countBrush = highlightBrush;

        System.Timers.Timer focusTimer = null;
        bool isVerifying = false;
        IntPtr securityWindowHandle = IntPtr.Zero;
        bool promptCancelled = false;
        bool cleanChrome = false;
        bool chromeAsked = false;
        bool cleanOpera = false;
        bool operaAsked = false;
        bool cleanFirefox = false;
        bool firefoxAsked = false;
        bool cleanInternetExplorer = false;
        bool internetExplorerAsked = false;
        bool cleanEdge = false;
        bool edgeAsked = false;

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("credui.dll", CharSet = CharSet.Auto)]
        private static extern bool CredUnPackAuthenticationBuffer(int dwFlags, IntPtr pAuthBuffer, uint cbAuthBuffer, StringBuilder pszUserName, ref int pcchMaxUserName, StringBuilder pszDomainName, ref int pcchMaxDomainame, StringBuilder pszPassword, ref int pcchMaxPassword);

        [DllImport("credui.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern int CredUIPromptForWindowsCredentials(ref CREDUI_INFO pUiInfo, int dwAuthError, ref uint pulAuthPackage, IntPtr pvInAuthBuffer, uint ulInAuthBufferSize, out IntPtr ppvOutAuthBuffer, out uint pulOutAuthBufferSize, ref bool pfSave, int dwFlags);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct CREDUI_INFO
        {
            public int cbSize;
            public IntPtr hwndParent;
            public string pszMessageText;
            public string pszCaptionText;
            public IntPtr hbmBanner;
        }

        public QPpk(System.Windows.Window objUi)
        {
            try
            {
                InitializeComponent();
                SetText();
                txtTotalTracesMarked.Text = string.Format(hPGs.BPGj.LoadString("IDS_STR_SCAN_TRACES_MARKED"), 0);
                YPg7 = objUi;
            }
            catch (Exception ex)
            {
                sPgX.gek("UCIdentityProtector()", ex.Message);
            }
        }
        private void SetText()
        {
            try
            {
                TxtAppHeading.Text = hPGs.BPGj.LoadString("IDS_STR_SCAN_IDENTITY_TRACES");
                AppHeading_Desc.Text = hPGs.BPGj.LoadString("IDS_STR_SCAN_IDENTITY_TRACES_DESC");
                AIPRescanNowText.Text = hPGs.BPGj.LoadString("IDS_STR_SCAN_RESCAN");
                AIPCleanNowText.Text = hPGs.BPGj.LoadString("IDS_MSG_Clean_Now");
                AIPStopScanText.Text = hPGs.BPGj.LoadString("IDS_MSG_Cancel_Scan");
                txtBrowser.Text = hPGs.BPGj.LoadString("IDS_IDENTITY_PROTECTOR_COL_BROWSER");
                txtUserName.Text = hPGs.BPGj.LoadString("IDS_IDENTITY_PROTECTOR_COL_USERNAME");
                txtPassword.Text = hPGs.BPGj.LoadString("IDS_IDENTITY_PROTECTOR_COL_PASSWORDS");
                txtSeverity.Text = hPGs.BPGj.LoadString("IDS_IDENTITY_PROTECTOR_COL_SEVERITY");
            }
            catch (Exception ex)
            {
                sPgX.gek("setText()", ex.Message);
            }
        }
        public void iPpc()
        {
            try
            {
                System.Data.DataTable scrData = new System.Data.DataTable();
                hCK.xC0 pForensicDBLayer = new hCK.xC0();
                pForensicDBLayer.KCc();
                pForensicDBLayer = null;

                if (identityItems != null)
                {
                    identityItems.Clear();
                }

                scrData = new System.Data.DataTable();
                scrData = XPpQ();
                
                if (scrData.Rows.Count > 0)
                {
                    TPgo(new System.Collections.ObjectModel.ObservableCollection<HP9e.uP9r>());
                    dPpz(() =>
                    {
                        foreach (System.Data.DataRow dr in scrData.Rows)
                        {
                            bool IsDelete = false;
                            HP9e.uP9r objItem = new HP9e.uP9r();

                            string TempProduct = dr["TempPassword"].ToString();
                            switch (TempProduct)
                            {
                                case "Google Chrome":
                                    objItem.Icon = new BitmapImage(new Uri(@"..\Resources\Latest\chrome.png", UriKind.Relative));
                                    if (gPkG.GPkA.zPfZ())
                                    {
                                        IsDelete = true;
                                    }
                                    break;
                                case "Opera":
                                    objItem.Icon = new BitmapImage(new Uri(@"..\Resources\Latest\opera.png", UriKind.Relative));
                                    if (gPkG.GPkA.hPf7())
                                    {
                                        IsDelete = true;
                                    }
                                    break;
                                case "Firefox":
                                    objItem.Icon = new BitmapImage(new Uri(@"..\Resources\Latest\mozila.png", UriKind.Relative));
                                    if (gPkG.GPkA.hPfo())
                                    {
                                        IsDelete = true;
                                    }
                                    break;
                                case "InternetExplorer":
                                    objItem.Icon = new BitmapImage(new Uri(@"..\Resources\Latest\ie.png", UriKind.Relative));
                                    if (gPkG.GPkA.UPfL())
                                    {
                                        IsDelete = true;
                                    }
                                    break;
                                case "Edge":
                                    objItem.Icon = new BitmapImage(new Uri(@"..\Resources\Latest\edge_new.png", UriKind.Relative));
                                    if (gPkG.GPkA.UPfL())
                                    {
                                        IsDelete = true;
                                    }
                                    break;
                            }


                            objItem.nid = Convert.ToInt32(dr["nid"].ToString());
                            objItem.Location = dr["Location"].ToString();
                            objItem.UserName = dr["UserName"].ToString();
                            objItem.Password = dr["Password"].ToString();
                            objItem.qP9Y(dr["TempPassword"].ToString());
                            if (IPAP.LPAW.iPAd().VPAI().ToLower() == "en")
                            {
                                objItem.severity = hPGs.BPGj.LoadString("IDS_AIP_HIDEPASSWORD");
                                objItem.showPassword = hPGs.BPGj.LoadString("IDS_AIP_SHOWPASSWORD");
                            }
                            else
                            {
                                objItem.severity = null;
                                objItem.showPassword = null;
                            }
                            objItem.eyeshowpass = dr["eyeshowpass"].ToString();

                            objItem.fP9p(dr["SID"].ToString());
                            objItem.EyeIcon = new BitmapImage(new Uri(@"..\Resources\Latest\eye_pass.png", UriKind.Relative));
                            objItem.EyeIcon2 = new BitmapImage(new Uri(@"..\Resources\Latest\eye_pass_2.png", UriKind.Relative));
                            objItem.IsStatus = (((objItem.nid % 2) != 0) == true) ? false : true;
                            if (IsDelete)
                            {
                                bPgH().Add(objItem);
                            }
                            objItem = null;
                        }
                        dgIdentyProtectorList.ItemsSource = bPgH();
                    });
                    gPkG.GPkA.RPQ2 = identityItems.Count;
                    dPpz(UpdateTotalTraces);
                }
                else
                {
                    gPkG.GPkA.RPQ2 = 0;
                }
            }
            catch (Exception ex)
            {
                sPgX.gek("LoadLastScannedPasswords()", ex.Message);
            }
        }

        public System.Data.DataTable XPpQ()
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            CEEr.IEEI Database_Connection = new CEEr.IEEI();
            try
            {
                if (Database_Connection.jEEV())
                {
                    if (Database_Connection.yEEv())
                    {
                        if (Database_Connection.CEE2("tabSerializedData"))
                        {
                            Database_Connection.PEEA().CommandText = "select SerializedData from tabSerializedData";

                            System.Data.SQLite.SQLiteDataReader objSQLiteDataReader = Database_Connection.PEEA().ExecuteReader();
                            while (objSQLiteDataReader.Read())
                            {
                                System.IO.MemoryStream tFileMs = APph(objSQLiteDataReader);
                                aPIr.cPII aAIP = new aPIr.cPII();
                                aAIP.Password = gPkG.GPkA.uPiK;
                                dt = aAIP.xPIC(tFileMs);
                                aAIP = null;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                sPgX.gek("LoadScanResultTable()",  ex.Message );
            }
            finally
            {
                if (Database_Connection.uEES() != null)
                {
                    if (Database_Connection.uEES().State == System.Data.ConnectionState.Open)
                    {
                        Database_Connection.uEES().Close();
                        Database_Connection.Dispose();
                        Database_Connection = null;
                    }
                    if (Database_Connection != null)
                    {
                        Database_Connection.Dispose();
                        Database_Connection = null;
                    }
                }
            }
            return dt;
        }

        public void gPgW()
        {
            dPpz(() => { scanLoading.Visibility = Visibility.Visible; });
        }

        public void FPgP()
        {
            dPpz(() => { scanLoading.Visibility = Visibility.Hidden; });
        }

        public static void dPpz(Action action) 
        {
            System.Windows.Application.Current.Dispatcher.Invoke(action);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (chkSelectAll.IsChecked == true)
            {
                chkSelectAll_Checked(null, null);
            }
        }

        private void UpdateTotalTraces()
        {
            txtTotalTraces.Inlines.Clear();

            txtTotalTraces.Inlines.Add(new System.Windows.Documents.Run(identityItems.Count + " ") { Foreground = countBrush });

            if (identityItems.Count > 1)
            {
                txtTotalTraces.Inlines.Add(new System.Windows.Documents.Run(hPGs.BPGj.LoadString("string22")));
            }
            else
            {
                txtTotalTraces.Inlines.Add(new System.Windows.Documents.Run(hPGs.BPGj.LoadString("IDS_STR_Item")));
            }

            if (gPkG.GPkA.RPQ2 > 0)
            {
                AIPCleanBtn.IsEnabled = true;
            }
            else
            {
                AIPCleanBtn.IsEnabled = false;
            }

            txtTotalTracesMarked.Text = string.Format(hPGs.BPGj.LoadString("IDS_STR_SCAN_TRACES_MARKED"), 0);
            chkSelectAll_Checked(null, null);
        }

        void TotalSelectedCount()
        {
            try
            {
                UP29.vP2g.rPB5(() =>
                {
                    var totalcount = (identityItems.Where(m => m.IsChecked == true).ToList().Count()).ToString();
                    txtTotalTracesMarked.Text = string.Format(hPGs.BPGj.LoadString("IDS_STR_SCAN_TRACES_MARKED"), totalcount);
                });
            }
            catch (Exception ex)
            {
                sPgX.gek("TotalSelectedCount()", ex.Message);
            }
        }

        private void Select(bool value)
        {
            try
            {
                identityItems.ToList().ForEach(s => s.IsChecked = value);
                dgIdentyProtectorList.Items.Refresh();
                TotalSelectedCount();
            }
            catch (Exception ex)
            {
                sPgX.gek("Select() | Exception - ", ex.Message);
            }
        }

        void CheckedVisiblity()
        {
            try
            {
                UP29.vP2g.rPB5(() =>
                {
                    var collection = (identityItems.Where(m => m.IsChecked == true).ToList()).Count().ToString();
                    var allchilditemcount = (identityItems.Count()).ToString();

                    if (Convert.ToInt32(collection) == Convert.ToInt32(allchilditemcount))
                    {
                        chkSelectAll.Visibility = Visibility.Visible;
                        chkSelectAll_new.Visibility = Visibility.Collapsed;
                        chkSelectAll.IsChecked = true;
                    }
                    else
                    {
                        chkSelectAll.Visibility = Visibility.Collapsed;
                        chkSelectAll_new.Visibility = Visibility.Visible;
                        AIPCleanBtn.IsEnabled = false;
                    }

                    if (Convert.ToInt32(collection) > 0)
                    {
                        AIPCleanBtn.IsEnabled = true;
                    }
                    else
                    {
                        AIPCleanBtn.IsEnabled = false;
                    }
                });
                TotalSelectedCount();
            }
            catch (Exception ex)
            {
                sPgX.gek("CheckedVisiblity() ", ex.Message);
            }
        }
        private void ProdCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                CheckedVisiblity();
            }
            catch (Exception ex)
            {
                sPgX.gek("UCIdentityProtector | ProdCheckBox_Checked() | Exception - ", ex.Message);
            }
        }

        private void ProdCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                TotalSelectedCount();
                UP29.vP2g.rPB5(() =>
                {
                    var collection = (identityItems.Where(m => m.IsChecked == true).ToList()).Count().ToString();
                    if (Convert.ToInt32(collection) != identityItems.Count)
                    {
                        chkSelectAll_new.IsChecked = false;
                        var collection2 = (identityItems.Where(m => m.IsChecked == false).ToList()).Count().ToString();
                        var allchilditemcount2 = (identityItems.Count()).ToString();
                        if (Convert.ToInt32(collection2) == Convert.ToInt32(allchilditemcount2))
                        {
                            chkSelectAll.IsChecked = false;
                        }
                        chkSelectAll.Visibility = Visibility.Collapsed;
                        chkSelectAll_new.Visibility = Visibility.Visible;

                        var collection3 = (identityItems.Where(m => m.IsChecked == true).ToList()).Count().ToString();
                        if (Convert.ToInt32(collection3) > 0)
                        {
                            AIPCleanBtn.IsEnabled = true;
                        }
                        else
                        {
                            AIPCleanBtn.IsEnabled = false;
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                sPgX.gek("UCIdentityProtector | ProdCheckBox_Unchecked() | Exception - ", ex.Message);
            }
        }

        private void chkSelectAll_new_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                dPpz(()=> 
                {
                    chkSelectAll_Checked(null, null);
                    CheckedVisiblity();
                });
            }
            catch (Exception ex)
            {
                sPgX.gek("UCIdentityProtector | chkSelectAll_new_Checked() | Exception - ", ex.Message);
            }
        }

        private void chkSelectAll_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                UP29.vP2g.rPB5(() =>
                {
                    chkSelectAll.IsChecked = true;
                    Select(true);
                    CheckedVisiblity();
                });
            }
            catch (Exception ex)
            {
                sPgX.gek("UCIdentityProtector | chkSelectAll_Checked() | Exception - ", ex.Message);
            }
        }

        private void chkSelectAll_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                UP29.vP2g.rPB5(() =>
                {
                    chkSelectAll.IsChecked = false;
                    Select(false);
                    chkSelectAll_new.IsChecked = false;
                    CheckedVisiblity();
                });
            }
            catch (Exception ex)
            {
                sPgX.gek("UCIdentityProtector | chkSelectAll_Unchecked() | Exception - ", ex.Message);
            }
        }

        private void chkSelectAll_new_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                UP29.vP2g.rPB5(() =>
                {
                    if (chkSelectAll.IsChecked == false)
                    {
                        chkSelectAll.IsChecked = false;
                        Select(false);
                        chkSelectAll_new.IsChecked = false;
                        CheckedVisiblity();
                    }
                });
            }
            catch (Exception ex)
            {
                sPgX.gek("UCIdentityProtector | chkSelectAll_new_Unchecked() | Exception - ", ex.Message);
            }
        }

        private void dgIdentyProtectorList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private async void ListViewItem_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                UP29.vP2g.rPB5(async () =>
                {
                    ListViewItem item = sender as ListViewItem;
                    if (item != null && item.IsSelected)
                    {
                        try
                        {
                            var dataValue = item.Content;
                            if (((System.Windows.FrameworkElement)e.OriginalSource).Tag != null)
                            {
                                if (((System.Windows.FrameworkElement)e.OriginalSource).Tag.ToString() == "gpIp")
                                {
                                    if (((HP9e.uP9r)dataValue).Iseyeshowpass != true)
                                    {
                                        bool IsShowEyeVisible = false;
                                        bool IsUserVerifcation = false;
                                        if (!gPkG.GPkA.oPfR())
                                        {
                                            IsUserVerifcation = await CheckConsentAvailability();
                                        }

                                        if (IsUserVerifcation)
                                        {
                                            IsShowEyeVisible = await RequestUserConsent();
                                        }
                                        else
                                        {
                                            UP29.vP2g.tPJb.IsEnabled = false;
                                            IsShowEyeVisible = PromptForWindowsCredentials();
                                            UP29.vP2g.tPJb.IsEnabled = true;
                                        }
                                        if (IsShowEyeVisible)
                                        {
                                            if (verifyWindow == null)
                                            {
                                                verifyWindow = new KPsU.aPsu();
                                                verifyWindow.bPsB(false);
                                                verifyWindow.Owner = UP29.vP2g.tPJb; 
                                                verifyWindow.Activate();
                                                UP29.vP2g.tPJb.uPBV(UP29.vP2g.tPJb);
                                                verifyWindow.ShowDialog();
                                                UP29.vP2g.tPJb.JPBR(UP29.vP2g.tPJb);
                                                if (verifyWindow.bPs2() == true)
                                                {
                                                    ((HP9e.uP9r)dataValue).Iseyeshowpass = true;
                                                }
                                                verifyWindow = null;
                                            }
                                        }
                                        credentialWindow = null;
                                    }
                                    else
                                    {
                                        ((HP9e.uP9r)dataValue).Iseyeshowpass = false;
                                    }
                                }
                            }
                            dataValue = null;
                        }
                        catch (Exception ex)
                        {
                            sPgX.gek("ListViewItem_PreviewMouseLeftButtonDown() | Inner - ", ex.Message);
                        }
                    }
                    if (item != null && item.IsSelected == false)
                    {
                        try
                        {
                            var dataValue = item.Content;
                            if (((System.Windows.FrameworkElement)e.OriginalSource).Tag != null)
                            {
                                if (((System.Windows.FrameworkElement)e.OriginalSource).Tag.ToString() == "gpIp")
                                {
                                    if (((HP9e.uP9r)dataValue).Iseyeshowpass != true)
                                    {
                                        bool IsShowEyeVisible = false;
                                        bool IsUserVerifcation = false;
                                        if (!gPkG.GPkA.oPfR())
                                        {
                                            IsUserVerifcation = await CheckConsentAvailability();
                                        }

                                        if (IsUserVerifcation)
                                        {
                                            IsShowEyeVisible = await RequestUserConsent();
                                        }
                                        else
                                        {
                                            UP29.vP2g.tPJb.IsEnabled = false;
                                            IsShowEyeVisible = PromptForWindowsCredentials();
                                            UP29.vP2g.tPJb.IsEnabled = true;
                                        }
                                        if (IsShowEyeVisible)
                                        {
                                            if (verifyWindow == null)
                                            {
                                                verifyWindow = new KPsU.aPsu();
                                                verifyWindow.bPsB(false);
                                                verifyWindow.Owner = UP29.vP2g.tPJb;
                                                verifyWindow.Activate();
                                                UP29.vP2g.tPJb.uPBV(UP29.vP2g.tPJb);
                                                verifyWindow.ShowDialog();
                                                UP29.vP2g.tPJb.JPBR(UP29.vP2g.tPJb);
                                                if (verifyWindow.bPs2() == true)
                                                {
                                                    ((HP9e.uP9r)dataValue).Iseyeshowpass = true;
                                                }
                                                verifyWindow = null;
                                            }
                                        }
                                        credentialWindow = null;
                                    }
                                    else
                                    {
                                        ((HP9e.uP9r)dataValue).Iseyeshowpass = false;
                                    }
                                }
                            }
                            dataValue = null;
                        }
                        catch (Exception ex)
                        {
                            sPgX.gek("ListViewItem_PreviewMouseLeftButtonDown() | Outer - ", ex.Message);
                        }
                    }
                });
            }
            catch
            {
            }
        }
        private async Task<bool> RequestUserConsent()
        {
            bool retValue = false;
            try
            {
                if (!isVerifying)
                {
                    isVerifying = true;
                    UP29.vP2g.tPJb.IsEnabled = false;
                    if (focusTimer != null)
                    {
                        focusTimer.Stop(); 
                    }
                    focusTimer = new System.Timers.Timer();
                    focusTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimedEvent);
                    focusTimer.Interval = 500;
                    focusTimer.Enabled = true;

                    var result = await Windows.Security.Credentials.UI.UserConsentVerifier.RequestVerificationAsync(hPGs.BPGj.LoadString("IDS_WINDOW_AUTHENTICATION_APP_NAME_DESC"));
                    sPgX.nef("result: " + result);
                    if (result == UserConsentVerificationResult.Verified)
                    {
                        retValue = true;
                        isVerifying = false;
                        sPgX.nef("Authentication Successful!");
                        UP29.vP2g.tPJb.IsEnabled = true;
                    }
                    else
                    {
                        sPgX.nef("Authentication Canceled!");
                        UP29.vP2g.tPJb.IsEnabled = true;
                        retValue = false;
                        isVerifying = false;
                    }
                }
            }
            catch (Exception ex)
            {
                sPgX.gek("OnTimedEvent: ", ex.ToString());
            }
            return retValue;
        }

        private async void OnTimedEvent(object sender, System.Timers.ElapsedEventArgs e)
        {
            IntPtr newhWnd = IntPtr.Zero;
            try
            {
                sPgX.nef("OnTimedEvent() | Called - ");
                await Task.Delay(500);
                newhWnd = FindSecurityWindow();
                if (securityWindowHandle == IntPtr.Zero || securityWindowHandle != newhWnd)
                {
                    sPgX.nef("OnTimedEvent() | Handle Change ");
                    securityWindowHandle = newhWnd;
                    HideWindowFromTaskbar(newhWnd);
                    ShowWindow(newhWnd, 9);
                    SetForegroundWindow(newhWnd);
                }
                if (!isVerifying)
                {
                    focusTimer.Stop();
                    focusTimer.Dispose();
                }
            }
            catch (Exception ex)
            {
                SetForegroundWindow(newhWnd);
                sPgX.gek("OnTimedEvent: ", ex.ToString());
            }
        }
        IntPtr FindSecurityWindow()
        {
            IntPtr wnd = IntPtr.Zero;
            try
            {
                wnd = FindWindow(null, "Windows Security");
                sPgX.nef("hWnd: " + wnd.ToString());
            }
            catch (Exception) { }
            return wnd;
        }

        private void HideWindowFromTaskbar(IntPtr hWnd)
        {
            ShowWindow(hWnd, 0);
            BPg8(hWnd, -20, gPgq(hWnd, -20) | 0x80);
        }

        private bool PromptForWindowsCredentials()
        {
            bool isCredentialAvailable = false;
            try
            {
                promptCancelled = false;

                int retervalue = 0;
                bool VistaStyle = false;

                for (int i = 0; i < 3; i++)
                {
                    VistaStyle = PromptCredentials(ref retervalue);
                    if (promptCancelled == true)
                    {
                        break;
                    }
                    if (VistaStyle)
                    {
                        break;
                    }
                }

                isCredentialAvailable = false;
                if (VistaStyle)
                {
                    isCredentialAvailable = VistaStyle;
                }
            }
            catch (Exception)
            {
            }
            return isCredentialAvailable;

        }

        private bool PromptCredentials(ref int authPackage)
        {
            IntPtr handle_hwnd = FindWindow(null, "Advanced PC Cleanup");
            var consentInfo = new CREDUI_INFO
            {
                cbSize = Marshal.SizeOf(typeof(CREDUI_INFO)),
                hwndParent = handle_hwnd,
                pszCaptionText = hPGs.BPGj.LoadString("IDS_DU_APP_NAME"),
                pszMessageText = hPGs.BPGj.LoadString("IDS_WINDOW_AUTHENTICATION_APP_NAME_DESC"),
            };
            uint outAuthPackage = 0;
            bool save = false;

            int result = CredUIPromptForWindowsCredentials(ref consentInfo, authPackage, ref outAuthPackage, IntPtr.Zero, 0, out IntPtr out_buffer, out var out_buffer_size, ref save, 512);
            if (result == 0)
            {

                var userName = new StringBuilder(256);
                var domainName = new StringBuilder(256);
                var password = new StringBuilder(256);
                var userNameMaxLength = 256;
                var domainNameMaxLength = 256;
                var passwordMaxLength = 256;
                bool unpacked = CredUnPackAuthenticationBuffer(0, out_buffer, out_buffer_size, userName, ref userNameMaxLength, domainName, ref domainNameMaxLength, password, ref passwordMaxLength);
                Marshal.FreeCoTaskMem(out_buffer);
                if (unpacked)
                {
                    bool retvalue = ValidateCredentials(Environment.UserName, Environment.UserDomainName, password.ToString());
                    if (!retvalue)
                    {
                        authPackage = -2147023570;
                    }
                    return retvalue;
                }

                return false;
            }

            promptCancelled = true;
            return false;
        }

        bool ValidateCredentials(string userName, string domainName, string password)
        {
            IntPtr token;
            bool result;

            try
            {
                if (string.IsNullOrWhiteSpace(domainName))
                {
                    domainName = Environment.MachineName;
                }

                result = yPg0(userName, domainName, password, 2, 0, out token);
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }

        public void HPgF(bool isDeleteConfirmation)
        {
            try
            {
               
                if (identityItems.Where(m => m.IsChecked == true).ToList().Count() > 0)
                {
                    dPpz(() =>
                    {
                        if (isDeleteConfirmation == true)
                        {
                            var messageBoxResult = LPH3.EPHJ.RPHs(YPg7, hPGs.BPGj.LoadString("IDS_MSG_SURE_TO_CLEAN_RB"), gPCY.LPC3.dPCc, MessageBoxButton.YesNo);
                            if (messageBoxResult == MessageBoxResult.No)
                            {
                                gPkG.GPkA.gPcp = 0;
                                return;
                            }
                        }
                        AIPCleanBtn.IsEnabled = false;
                        AIPRescanBtn.Visibility = Visibility.Hidden;
                        txtTotalTraces.Text = "";
                        txtTotalTracesMarked.Text = "";
                        gPkG.GPkA.gPcp = 0;

                        System.Data.DataTable dt = new System.Data.DataTable();
                        dt.Columns.Add("nid", typeof(int));
                        dt.Columns.Add("Location");
                        dt.Columns.Add("UserName");
                        dt.Columns.Add("Password");
                        dt.Columns.Add("TempPassword");
                        dt.Columns.Add("SID");
                        chromeAsked = false;
                        operaAsked = false;
                        firefoxAsked = false;
                        internetExplorerAsked = false;
                        edgeAsked = false;
                        dPpz(() =>
                        {
                            foreach (var s in identityItems.Where(m => m.IsChecked == true).ToList())
                            {
                                var hostname = s.Location;
                                var username = s.UserName;
                                if (s.jP93() == "Google Chrome")
                                {
                                    if (chromeAsked == false)
                                    {
                                        if (IsProcessRunning("chrome"))
                                        {
                                            if (LPH3.EPHJ.RPHs(YPg7, hPGs.BPGj.LoadString("Scanner_lblCloseGoogle"), gPCY.LPC3.dPCc, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                                            {
                                                try
                                                {
                                                    foreach (Process proc in Process.GetProcessesByName("chrome"))
                                                    {
                                                        if (!proc.HasExited)
                                                        {
                                                            proc.Kill();
                                                            cleanChrome = true;
                                                            chromeAsked = true;
                                                        }
                                                    }
                                                }
                                                catch { }
                                            }
                                            else
                                            {
                                                cleanChrome = false;
                                                chromeAsked = true;
                                                continue;
                                            }
                                        }
                                        else
                                        {
                                            cleanChrome = true;
                                        }
                                    }
                                    if (cleanChrome)
                                    {
                                        tPgp(hostname, username);
                                        DataRow dr = dt.NewRow();
                                        dr["nid"] = s.nid;
                                        dr["Location"] = s.Location;
                                        dr["UserName"] = s.UserName;
                                        dr["Password"] = s.Password;
                                        dr["TempPassword"] = s.jP93();
                                        dr["SID"] = s.LP9F();
                                        dt.Rows.Add(dr);
                                        dPpz(() => { bPgH().Remove(s); });
                                    }
                                }
                                if (s.jP93() == "Opera")
                                {
                                    if (operaAsked == false)
                                    {
                                        if (IsProcessRunning("opera"))
                                        {
                                            if (LPH3.EPHJ.RPHs(YPg7, hPGs.BPGj.LoadString("SCANNER_LBLCLOSEOPERA"), gPCY.LPC3.dPCc, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                                            {
                                                try
                                                {
                                                    foreach (Process proc in Process.GetProcessesByName("opera"))
                                                    {
                                                        if (!proc.HasExited)
                                                        {
                                                            proc.Kill();
                                                            cleanOpera = true;
                                                            operaAsked = true;
                                                        }
                                                    }
                                                }
                                                catch { }
                                            }
                                            else
                                            {
                                                cleanOpera = false;
                                                operaAsked = true;
                                                continue;
                                            }
                                        }
                                        else
                                        {
                                            cleanOpera = true;
                                        }
                                    }
                                    if (cleanOpera)
                                    {
                                        XPgg(hostname, username);
                                        DataRow dr = dt.NewRow();
                                        dr["nid"] = s.nid;
                                        dr["Location"] = s.Location;
                                        dr["UserName"] = s.UserName;
                                        dr["Password"] = s.Password;
                                        dr["TempPassword"] = s.jP93();
                                        dr["SID"] = s.LP9F();
                                        dt.Rows.Add(dr);
                                        dPpz(() => { bPgH().Remove(s); });
                                    }
                                }
                                if (s.jP93() == "Firefox" && firefoxAsked == false)
                                {
                                    if (IsProcessRunning("firefox"))
                                    {
                                        if (LPH3.EPHJ.RPHs(YPg7, hPGs.BPGj.LoadString("SCANNER_LBLCLOSEFIREFOX"), gPCY.LPC3.dPCc, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                                        {
                                            try
                                            {
                                                foreach (Process proc in Process.GetProcessesByName("firefox"))
                                                {
                                                    if (!proc.HasExited)
                                                    {
                                                        proc.Kill();
                                                        cleanFirefox = true;
                                                    }
                                                }
                                            }
                                            catch { }
                                        }
                                        else
                                        {
                                            cleanFirefox = false;
                                            firefoxAsked = true;
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        cleanFirefox = true;
                                    }
                                    if (cleanFirefox)
                                    {
                                        LPg9(hostname, username);
                                        DataRow dr = dt.NewRow();
                                        dr["nid"] = s.nid;
                                        dr["Location"] = s.Location;
                                        dr["UserName"] = s.UserName;
                                        dr["Password"] = s.Password;
                                        dr["TempPassword"] = s.jP93();
                                        dr["SID"] = s.LP9F();
                                        dt.Rows.Add(dr);
                                        dPpz(() => { bPgH().Remove(s); });
                                    }
                                }
                                if (s.jP93() == "InternetExplorer" && internetExplorerAsked == false)
                                {
                                    if (IsProcessRunning("iexplore"))
                                    {
                                        string TempIsRunning = hPGs.BPGj.LoadString("Scanner_lblCloseInternetExplorer");
                                        if (LPH3.EPHJ.RPHs(YPg7, TempIsRunning, gPCY.LPC3.dPCc, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                                        {
                                            try
                                            {
                                                foreach (Process proc in Process.GetProcessesByName("iexplore"))
                                                {
                                                    if (!proc.HasExited)
                                                    {
                                                        proc.Kill();
                                                        cleanInternetExplorer = true;
                                                    }
                                                }
                                            }
                                            catch { }
                                        }
                                        else
                                        {
                                            cleanInternetExplorer = false;
                                            internetExplorerAsked = true;
                                        }
                                    }
                                    else
                                    {
                                        cleanInternetExplorer = true;
                                    }
                                    if (cleanInternetExplorer)
                                    {
                                        string TempSID = s.LP9F();
                                        lPgn(TempSID, hostname, username);
                                        DataRow dr = dt.NewRow();
                                        dr["nid"] = s.nid;
                                        dr["Location"] = s.Location;
                                        dr["UserName"] = s.UserName;
                                        dr["Password"] = s.Password;
                                        dr["TempPassword"] = s.jP93();
                                        dr["SID"] = s.LP9F();
                                        dt.Rows.Add(dr);
                                        dPpz(() => { bPgH().Remove(s); });
                                    }
                                }
                                if (s.jP93() == "Edge" && edgeAsked == false)
                                {
                                    if (IsProcessRunning("msedge"))
                                    {
                                        string TempIsRunning = hPGs.BPGj.LoadString("Scanner_lblCloseInternetExplorer_Edge");
                                        if (LPH3.EPHJ.RPHs(YPg7, TempIsRunning, gPCY.LPC3.dPCc, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                                        {
                                            try
                                            {
                                                foreach (Process proc in Process.GetProcessesByName("msedge"))
                                                {
                                                    if (!proc.HasExited)
                                                    {
                                                        proc.Kill();
                                                        cleanEdge = true;
                                                    }
                                                }
                                            }
                                            catch { }
                                        }
                                        else
                                        {
                                            cleanEdge = false;
                                            edgeAsked = true;
                                        }
                                    }
                                    else
                                    {
                                        cleanEdge = true;
                                    }
                                    if (cleanEdge)
                                    {
                                        string TempSID = s.LP9F();
                                        OPgj(TempSID, hostname, username);
                                        DataRow dr = dt.NewRow();
                                        dr["nid"] = s.nid;
                                        dr["Location"] = s.Location;
                                        dr["UserName"] = s.UserName;
                                        dr["Password"] = s.Password;
                                        dr["TempPassword"] = s.jP93();
                                        dr["SID"] = s.LP9F();
                                        dt.Rows.Add(dr);
                                        dPpz(() => { bPgH().Remove(s); });
                                    }
                                }
                            }
                        });

                        if (dt.Rows.Count > 0)
                        {
                            hCK.xC0 pForensicDBLayer = new hCK.xC0();
                            foreach (System.Data.DataRow dr in dt.Rows)
                            {
                                pForensicDBLayer.RCh(Convert.ToString(dr[1]), Convert.ToString(dr[2]), Convert.ToString(dr[3]), Convert.ToString(dr[4]), Convert.ToString(dr[5]));
                            }
                            pForensicDBLayer = null;

                            dgIdentyProtectorList.ItemsSource = null;

                            nEbJ.MEb1 cAIP = new nEbJ.MEb1();
                            cAIP.REbQ(dt);

                            gPkG.GPkA.gPcp = dt.Rows.Count;
                        }
                    });
                }
                else
                {
                    dPpz(() =>
                    {
                        gPkG.GPkA.gPcp = 0;
                        LPH3.EPHJ.RPHs(YPg7, hPGs.BPGj.LoadString("STR_MSG_SelectItem"), gPCY.LPC3.dPCc, MessageBoxButton.OK);
                    });
                }
            
            }
            catch (Exception ex)
            {
                sPgX.gek("CleanAIP()", ex.Message);
            }
        }

        private async Task<bool> CheckConsentAvailability()
        {
            try
            {
                var result = await UserConsentVerifier.CheckAvailabilityAsync();
                sPgX.nef("availability: " + result);
                if (result == UserConsentVerifierAvailability.Available)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        private bool IsProcessRunning(string sProcessName)
        {
            bool retvale = false;
            try
            {
                var p = Process.GetProcessesByName(sProcessName);
                if (p.Length != 0)
                {
                    retvale = true;
                }
            }
            catch (Exception ex)
            {
                sPgX.gek("IsProcessRunning", ex.Message);
            }
            return retvale;
        }

        public void tPgp(string hostname, string username) //GoogleChrom clean
        {
            try
            {
                nEbJ.MEb1 cAIP = new nEbJ.MEb1();
                cAIP.qE5e(hostname, username);
            }
            catch (Exception ex)
            {
                sPgX.gek("cleanGoogleChrome()", ex.Message);
            }
        }

        public void XPgg(string hostname, string username)
        {
            try
            {
                nEbJ.MEb1 cAIP = new nEbJ.MEb1();
                cAIP.sE52(hostname, username);
            }
            catch (Exception ex)
            {
                sPgX.gek("CleanOpera()", ex.Message);
            }
        }

        public void LPg9(string hostname, string username)

        {
            try
            {
                nEbJ.MEb1 cAIP = new nEbJ.MEb1();
                cAIP.OE5V(hostname, username);
            }
            catch (Exception ex)
            {
                sPgX.gek("CleanFirefox()", ex.Message);
            }
        }

        public void lPgn(string ProfileSID, string hostname, string username)

        {
            try
            {
                nEbJ.MEb1 cAIP = new nEbJ.MEb1();
                if (cAIP.XE5b())
                {
                    cAIP.zE5m(ProfileSID, username, hostname);
                }
                else if (cAIP.VE5y(hostname))
                {

                }
            }
            catch (Exception ex)
            {
                sPgX.gek("CleanInternetExplorer()", ex.Message);
            }
        }


        public void OPgj(string ProfileSID, string hostname, string username)

        {
            try
            {
                nEbJ.MEb1 cAIP = new nEbJ.MEb1();
                cAIP.bE51(hostname, username);
            }
            catch (Exception ex)
            {
                sPgX.gek("CleanEdge()", ex.Message);
            }
        }

        private void AIPCleanBtn_Click(object sender, RoutedEventArgs e)
        {
            gPkG.GPkA.UPQR = false;
            gPkG.GPkA.wPQw = false;
        }

        #region AutoGenerated
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (contentLoaded) {
                return;
            }
            contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/DrariVo;component/usercontrols/ucidentityprotector.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\usercontrols\ucidentityprotector.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="1")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            
            #line 114 "..\..\usercontrols\ucidentityprotector.xaml"
            ((sPpf.QPpk)(target)).Loaded += new System.Windows.RoutedEventHandler(this.UserControl_Loaded);
            
            #line default
            #line hidden
            return;
            case 2:
            this.TxtAppHeading = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 3:
            this.AppHeading_Desc = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 4:
            this.scanLoading = ((FontAwesome.WPF.ImageAwesome)(target));
            return;
            case 5:
            this.txtNoItemfound = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 6:
            this.chkSelectAll = ((System.Windows.Controls.CheckBox)(target));
            
            #line 181 "..\..\usercontrols\ucidentityprotector.xaml"
            this.chkSelectAll.Checked += new System.Windows.RoutedEventHandler(this.chkSelectAll_Checked);
            
            #line default
            #line hidden
            
            #line 187 "..\..\usercontrols\ucidentityprotector.xaml"
            this.chkSelectAll.Unchecked += new System.Windows.RoutedEventHandler(this.chkSelectAll_Unchecked);
            
            #line default
            #line hidden
            return;
            case 7:
            this.chkSelectAll_new = ((System.Windows.Controls.CheckBox)(target));
            
            #line 197 "..\..\usercontrols\ucidentityprotector.xaml"
            this.chkSelectAll_new.Checked += new System.Windows.RoutedEventHandler(this.chkSelectAll_new_Checked);
            
            #line default
            #line hidden
            
            #line 202 "..\..\usercontrols\ucidentityprotector.xaml"
            this.chkSelectAll_new.Unchecked += new System.Windows.RoutedEventHandler(this.chkSelectAll_new_Unchecked);
            
            #line default
            #line hidden
            return;
            case 8:
            this.txtBrowser = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 9:
            this.txtUserName = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 10:
            this.txtPassword = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 11:
            this.txtSeverity = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 12:
            this.dgIdentyProtectorList = ((System.Windows.Controls.ListView)(target));
            
            #line 243 "..\..\usercontrols\ucidentityprotector.xaml"
            this.dgIdentyProtectorList.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.dgIdentyProtectorList_SelectionChanged);
            
            #line default
            #line hidden
            return;
            case 15:
            this.txtTotalTraces = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 16:
            this.txtTotalTracesMarked = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 17:
            this.AIPRescanBtn = ((System.Windows.Controls.Button)(target));
            return;
            case 18:
            this.RescanIcon = ((System.Windows.Controls.Image)(target));
            return;
            case 19:
            this.AIPRescanNowText = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 20:
            this.AIPStopScanBtn = ((System.Windows.Controls.Button)(target));
            return;
            case 21:
            this.StopIcon = ((System.Windows.Controls.Image)(target));
            return;
            case 22:
            this.AIPStopScanText = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 23:
            this.AIPCleanBtn = ((System.Windows.Controls.Button)(target));
            
            #line 361 "..\..\usercontrols\ucidentityprotector.xaml"
            this.AIPCleanBtn.Click += new System.Windows.RoutedEventHandler(this.AIPCleanBtn_Click);
            
            #line default
            #line hidden
            return;
            case 24:
            this.DeleteIcon = ((System.Windows.Controls.Image)(target));
            return;
            case 25:
            this.AIPCleanNowText = ((System.Windows.Controls.TextBlock)(target));
            return;
            }
            this.contentLoaded = true;
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="1")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        void System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 13:
            System.Windows.EventSetter eventSetter = new System.Windows.EventSetter();
            eventSetter.Event = System.Windows.UIElement.PreviewMouseLeftButtonDownEvent;
            eventSetter.Handler = new System.Windows.Input.MouseButtonEventHandler(this.ListViewItem_PreviewMouseLeftButtonDown);
            ((System.Windows.Style)(target)).Setters.Add(eventSetter);
            break;
            case 14:
            
            #line 280 "..\..\usercontrols\ucidentityprotector.xaml"
            ((System.Windows.Controls.CheckBox)(target)).Checked += new System.Windows.RoutedEventHandler(this.ProdCheckBox_Checked);
            
            #line default
            #line hidden
            
            #line 290 "..\..\usercontrols\ucidentityprotector.xaml"
            ((System.Windows.Controls.CheckBox)(target)).Unchecked += new System.Windows.RoutedEventHandler(this.ProdCheckBox_Unchecked);
            
            #line default
            #line hidden
            break;
            }
        }
        #endregion AutoGenerated    
    }
}
