/// ****************************************************
/// Main Window
/// ***************************************************

using System;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.VisualBasic;
using AVR;
using System.ServiceProcess;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Diagnostics;
using System.Xml;
using System.Xml.XPath;
using OqG;
using Newtonsoft.Json;
using Microsoft.Win32;
using System.Windows.Interop;
using System.Security.Cryptography;
using AIP;
using ASA;
using ASP;
using Microsoft.Win32.TaskScheduler;
using P_29;
using System.Collections.Generic;
using System.Management;
using System.Collections;
using ASA.Spybot;
using Microsoft.Windows.Controls;
using MessageBox = System.Windows.MessageBox;
using P_29.GSContents;
using System.Linq;
using System.Windows.Data;
using H1A;
using System.Security;
using AVR.BAV;
using AVR.ASP;
using Ammyy;
using AVR.GIV;
using SystemInformation;
using System.Security.Principal;
using MJH;
using BELVELIO;
using GPK;
using System.Data.SQLite;
using System.Security.Permissions;
using GPK.AIPWindow;
using P_29.GIT;
using XsGl;
using System.Windows.Threading;
using WKPW;
using Binding = System.Windows.Data.Binding;
using OpenFileDialog = Microsoft.Win32.OpenFileDialog;
using yCvP;
using wBpL;
using UP29;
using BDG.SBP;
using static H1A.SubKeywords;
using System.Security.AccessControl;
using System.DirectoryServices.AccountManagement;
using static AVR.a0Fi;
using Xceed.Compression;
using static BDG.SBP.SBPAPIs;
using P_29.ASPWindow;
using P_29.Launchpad;
using BitmapDecoder = System.Windows.Media.Imaging.BitmapDecoder;
using BitmapFrame = System.Windows.Media.Imaging.BitmapFrame;
using ColorConverter = System.Windows.Media.ColorConverter;
using Image = System.Drawing.Image;
using static AVR.ScanDatabase;
using Color = System.Windows.Media.Color;
using static MJH.UIHelper;
using static Ammyy.MBR;

namespace UP29
{
    public partial class vP2g : Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        System.Windows.Controls.ContextMenu CreateContextMenu()
        {
            System.Windows.Controls.ContextMenu contextMenu = new System.Windows.Controls.ContextMenu();
            try
            {
                System.Collections.Generic.List<MenuItem> menuItemList = new System.Collections.Generic.List<MenuItem>();
                MenuItem menuItem1 = new MenuItem();
                menuItem1.Header =(object)hPGs.BPGj.LoadString("IDS_PP_MENU_OPENCONTAININGFOLDER");
                menuItem1.Name = "OpenFolder";
                string str = hPGs.BPGj.LoadString("IDS_PP_MENU_OPENCONTAININGFOLDER").ToString().Replace(" ", "");
                menuItem1.Click += new System.Windows.RoutedEventHandler(OpenContainingFolder_Click);
                MenuItem menuItem2 = new MenuItem();
                menuItem2.Header = (object)hPGs.BPGj.LoadString("IDS_PP_MENU_PROPERTIES");
                menuItem2.Name = "Properties";
                menuItem2.Click += new System.Windows.RoutedEventHandler(Properties_Click);
                menuItemList.Add(menuItem1);
                menuItemList.Add(menuItem2);
                foreach (MenuItem menuItem3 in menuItemList)
                    contextMenu.Items.Add((object)menuItem3);
            }
            catch (Exception ex)
            {
                IP12.gek("f_FillSystemCleanerContextMenuList() ", ex.Message);
            }
            return contextMenu;
        }

        private void Properties_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                if (this.tPOh == eScannerCategory.RCP)
                {
                    if (this.SPOL.RCPResultListView.SelectedCells.Count > 0)
                        jP3m = ((cEMJ)this.SPOL.RCPResultListView.SelectedCells[0].Item).cEM4();
                }
                else if (this.tPOh == eScannerCategory.Junk)
                {
                    if (this.pPOx.JunkResultListView.SelectedCells.Count > 0)
                        jP3m = ((cEMJ)this.pPOx.JunkResultListView.SelectedCells[0].Item).cEM4();
                }
                else if (this.tPOh == eScannerCategory.Temp)
                {
                    if (this.uPOZ.TempResultListView.SelectedCells.Count > 0)
                        jP3m = ((cEMJ)this.uPOZ.TempResultListView.SelectedCells[0].Item).cEM4();
                }
                if (string.IsNullOrEmpty(jP3m))
                {
                    jP3m = (string)null;
                }
                else
                {
                    bool systemPermissions_64 = false;
                    if (jP3m.ToLower().StartsWith(OqG.PqA.vmg(OqG.PqA.CSIDL.CSIDL_SYSTEM).ToLower()) || jP3m.ToLower() == OqG.PqA.vmg(OqG.PqA.CSIDL.CSIDL_SYSTEM).ToLower())
                        systemPermissions_64 = OqG.PqA.Yma();
                    if (!File.Exists(jP3m))
                        return;
                    QPzH.CPzd.XEWd(jP3m);
                    if (systemPermissions_64)
                        OqG.PqA.Xml();
                    jP3m = (string)null;
                }
            }
            catch (Exception ex)
            {
                IP12.gek("m_PP_MENU_PROPERTIES() ", ex.Message);
            }
        }

        private void OpenContainingFolder_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                if (this.tPOh == eScannerCategory.RCP)
                {
                    if (this.SPOL.RCPResultListView.SelectedCells.Count > 0)
                        jP3m = ((cEMJ)this.SPOL.RCPResultListView.SelectedCells[0].Item).cEM4();
                }
                else if (this.tPOh == eScannerCategory.Junk)
                {
                    if (this.pPOx.JunkResultListView.SelectedCells.Count > 0)
                        jP3m = ((cEMJ)this.pPOx.JunkResultListView.SelectedCells[0].Item).cEM4();
                }
                else if (this.tPOh == eScannerCategory.Temp)
                {
                    if (this.uPOZ.TempResultListView.SelectedCells.Count > 0)
                        jP3m = ((cEMJ)this.uPOZ.TempResultListView.SelectedCells[0].Item).cEM4();
                }
                string path = jP3m;
                if (!string.IsNullOrEmpty(path))
                {
                    bool systemPermissions_64 = false;
                    if (path.ToLower().StartsWith(OqG.PqA.vmg(OqG.PqA.CSIDL.CSIDL_SYSTEM).ToLower()) || path.ToLower() == OqG.PqA.vmg(OqG.PqA.CSIDL.CSIDL_SYSTEM).ToLower())
                        systemPermissions_64 = OqG.PqA.Yma();
                    if (File.Exists(path))
                    {
                        string str = "/select, \"" + path + "\"";
                        Process.Start("explorer.exe", str);
                        str = (string)null;
                        if (systemPermissions_64)
                            OqG.PqA.Xml();
                    }
                    path = (string)null;
                }
            }
            catch (Exception ex)
            {
                IP12.gek("m_PP_MENU_OPENCONTAININGFOLDER() ", ex.Message);
            }
        }

        private void HPqf(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                this.rPBr();
                Microsoft.Windows.Controls.DataGrid d = sender as Microsoft.Windows.Controls.DataGrid;
                Microsoft.Windows.Controls.DataGridCell cell = (Microsoft.Windows.Controls.DataGridCell)null;
                try
                {
                    DependencyObject parent;
                    for (parent = VisualTreeHelper.GetParent(((HitTestResult)VisualTreeHelper.HitTest((System.Windows.Media.Visual)sender, e.GetPosition((IInputElement)sender))).VisualHit); parent != null && !(parent is Microsoft.Windows.Controls.DataGridCell); parent = VisualTreeHelper.GetParent(parent))
                    {
                    }
                    cell = parent as Microsoft.Windows.Controls.DataGridCell;
                }
                catch (Exception ex)
                {
                    IP12.gek("dg_MouseRightButtonUp() - Inner", ex.Message);
                }
                if (this.MPJt.Count > 0)
                {
                    if (cell != null)
                    {
                        cEMJ dataContext = (cEMJ)cell.DataContext;
                        if (dataContext != null)
                        {
                            if (dataContext?.ItemScanArea == "DNS Cache" || dataContext?.ItemScanArea == "Clipboard")
                            {
                                ((System.Windows.FrameworkElement)d).ContextMenu = (System.Windows.Controls.ContextMenu)null;
                                return;
                            }
                            else
                            {
                                if (this.IsRegistryPath(dataContext?.ScanArea))
                                {
                                    ((System.Windows.FrameworkElement)d).ContextMenu = (System.Windows.Controls.ContextMenu)null;
                                    return;
                                }
                                string path = dataContext?.ScanArea;
                                try
                                {
                                    if (!string.IsNullOrEmpty(path))
                                    {
                                        FileInfo fileInfo = new FileInfo(path);
                                        if (fileInfo.Exists)
                                        {
                                            ((System.Windows.FrameworkElement)d).ContextMenu = this.CreateContextMenu();
                                            return;
                                        }
                                        ((System.Windows.FrameworkElement)d).ContextMenu = (System.Windows.Controls.ContextMenu)null;
                                        return;
                                    }
                                }
                                catch (Exception)
                                {
                                    ((System.Windows.FrameworkElement)d).ContextMenu = (System.Windows.Controls.ContextMenu)null;
                                    return;
                                }
                            }
                        }
                        dataContext = null;
                        ((System.Windows.FrameworkElement)d).ContextMenu = this.CreateContextMenu();
                    }
                    else
                        ((System.Windows.FrameworkElement)d).ContextMenu = (System.Windows.Controls.ContextMenu)null;
                }
                else
                    ((System.Windows.FrameworkElement)d).ContextMenu = (System.Windows.Controls.ContextMenu)null;
            }
            catch (Exception ex)
            {
                IP12.gek("dg_MouseRightButtonUp() ", ex.Message);
                return;
            }
        }

        private bool IsRegistryPath(string s)
        {
            try
            {
                if (!string.IsNullOrEmpty(s))
                {
                    if (s.StartsWith("HKEY_CLASSES_ROOT"))
                        return true;
                    if (s.StartsWith("HKEY_CURRENT_USER"))
                        return true;
                    if (s.StartsWith("HKEY_LOCAL_MACHINE"))
                        return true;
                    if (s.StartsWith("HKEY_USERS"))
                        return true;
                    return false;
                }
                return false;
            }
            catch (Exception ex)
            {
                IP12.gek("CheckIfSCDetectedItemISRegistry() ", ex.Message);
                return false;
            }
        }

        private void OPqc()
        {
            try
            {
                if (this.SPOL.RCPResultListView.SelectedCells.Count > 0)
                {
                    Microsoft.Windows.Controls.DataGridCellInfo selectedCell = this.SPOL.RCPResultListView.SelectedCells[0];
                    jP3m = ((VEMP)selectedCell.Item).ItemKey;
                }
                this.kP3j.tP3n.vP3H(KPeD.zPeL.qPec, KPeD.zPeL.IPeQ, new string[1] { jP3m }, 1);
                try
                {
                    OPOA.RemoveAll((Predicate<lP3f.LP3k>)(item => item.Path == jP3m));
                }
                catch (Exception ex)
                {
                    IP12.gek("f_Go_To_ExclusionItems()|Inner ", ex.Message);
                }
                this.HPRl();
                KPeD.zPeL.tPei = OPOA.Count;
                ((ItemsControl)this.SPOL.RCPResultListView).ItemsSource = (System.Collections.IEnumerable)this.lPV8();
                this.xPvT();
            }
            catch (Exception ex)
            {
                IP12.gek("f_Go_To_ExclusionItems() ", ex.Message);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (this.xP3O)
                return;
            this.xP3O = true;
            System.Windows.Application.LoadComponent((object)this, new Uri("/DrariVo;component/mainwindow.xaml", UriKind.Relative));
        }

        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler)
        {
            return System.Delegate.CreateDelegate(delegateType, (object)this, handler);
        }

        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    ((vP2g)target).KeyDown += new System.Windows.Input.KeyEventHandler(this.hP81);
                    ((vP2g)target).PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.zPBC);
                    ((vP2g)target).MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.QPBe);
                    ((vP2g)target).Loaded += new System.Windows.RoutedEventHandler(this.WP27);
                    ((vP2g)target).SourceInitialized += new EventHandler(this.zP8e);
                    break;
                case 2:
                    ((MenuItem)target).Click += new System.Windows.RoutedEventHandler(this.mPB3);
                    break;
                case 3:
                    ((MenuItem)target).Click += new System.Windows.RoutedEventHandler(this.YPBM);
                    break;
                case 4:
                    this.Grid = (System.Windows.Controls.Grid)target;
                    break;
                case 5:
                    this.gridlefttop = (System.Windows.Controls.Grid)target;
                    break;
                case 6:
                    this.btnShowMenu = (System.Windows.Controls.Button)target;
                    this.btnShowMenu.Click += new System.Windows.RoutedEventHandler(this.fPRt);
                    break;
                case 7:
                    this.menu = (System.Windows.Controls.Button)target;
                    this.menu.Click += new System.Windows.RoutedEventHandler(this.fPRt);
                    break;
                case 8:
                    this.btnSettings = (System.Windows.Controls.Button)target;
                    this.btnSettings.Click += new System.Windows.RoutedEventHandler(this.OPRN);
                    break;
                case 9:
                    this.btnMininmize = (System.Windows.Controls.Button)target;
                    this.btnMininmize.Click += new System.Windows.RoutedEventHandler(this.uPR7);
                    break;
                case 10:
                    this.btnClose = (System.Windows.Controls.Button)target;
                    this.btnClose.Click += new System.Windows.RoutedEventHandler(this.nPBw);
                    break;
                case 11:
                    this.spMainTabControl = (System.Windows.Controls.StackPanel)target;
                    break;
                case 12:
                    this.APCTabControl = (System.Windows.Controls.TabControl)target;
                    this.APCTabControl.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.qPv5);
                    break;
                case 13:
                    this.TbCCHead = (System.Windows.Controls.TabItem)target;
                    break;
                case 14:
                    this.TbSystemStatus = (System.Windows.Controls.TabItem)target;
                    break;
                case 15:
                    this.TbOneClickCare = (System.Windows.Controls.TabItem)target;
                    break;
                case 16:
                    this.TbJunkCleaner = (System.Windows.Controls.TabItem)target;
                    break;
                case 17:
                    this.TbTempFiles = (System.Windows.Controls.TabItem)target;
                    break;
                case 18:
                    this.TbRecycleBin = (System.Windows.Controls.TabItem)target;
                    break;
                case 19:
                    this.TbInvalidRegistry = (System.Windows.Controls.TabItem)target;
                    break;
                case 20:
                    this.TbManagerHead = (System.Windows.Controls.TabItem)target;
                    break;
                case 21:
                    this.TbStartup = (System.Windows.Controls.TabItem)target;
                    break;
                case 22:
                    this.TbUninstall = (System.Windows.Controls.TabItem)target;
                    break;
                case 23:
                    this.TbOldDownloadedFiles = (System.Windows.Controls.TabItem)target;
                    break;
                case 24:
                    this.TbSecurityHead = (System.Windows.Controls.TabItem)target;
                    break;
                case 25:
                    this.TbMalwareProtection = (System.Windows.Controls.TabItem)target;
                    break;
                case 26:
                    this.TbIdentityProtection = (System.Windows.Controls.TabItem)target;
                    break;
                case 27:
                    this.TbRescueCentre = (System.Windows.Controls.TabItem)target;
                    break;
                case 28:
                    this.RegisteredFooterPanel = (System.Windows.Controls.TabItem)target;
                    break;
                case 29:
                    this.TxtRegisteredIcon = (System.Windows.Controls.Image)target;
                    break;
                case 30:
                    this.TxtRegisteredVersion = (System.Windows.Controls.TextBlock)target;
                    break;
                case 31:
                    this.TbUnlockNow = (System.Windows.Controls.TabItem)target;
                    break;
                case 32:
                    this.dpFullScreen = (System.Windows.Controls.DockPanel)target;
                    break;
                case 33:
                    this.tbDrarotecLogo = (System.Windows.Controls.Image)target;
                    break;
                case 34:
                    this.pnlTitleHeader = (System.Windows.Controls.StackPanel)target;
                    break;
                case 35:
                    this.pnlRegister = (System.Windows.Controls.StackPanel)target;
                    break;
                case 36:
                    this.pnlNotRegister = (System.Windows.Controls.StackPanel)target;
                    this.pnlNotRegister.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.XPqs);
                    break;
                case 37:
                    this.proFeatures = (System.Windows.Controls.Image)target;
                    break;
                case 38:
                    this.TbASPHead_Free = (System.Windows.Controls.TextBlock)target;
                    break;
                case 39:
                    this.TbASPHead_Free2 = (System.Windows.Controls.TextBlock)target;
                    break;
                case 40:
                    this.TbAIPHead_Free = (System.Windows.Controls.TextBlock)target;
                    break;
                case 41:
                    this.TbAIPHead_Free2 = (System.Windows.Controls.TextBlock)target;
                    break;
                case 42:
                    this.TxtUnlockNow = (System.Windows.Controls.TextBlock)target;
                    break;
                case 43:
                    this.btnBuyNow = (System.Windows.Controls.Button)target;
                    this.btnBuyNow.Click += new System.Windows.RoutedEventHandler(this.cPqn);
                    break;
                case 44:
                    this.btnBuyNowText = (System.Windows.Controls.TextBlock)target;
                    break;
                case 45:
                    this.pnlIsRegister = (System.Windows.Controls.StackPanel)target;
                    break;
                case 46:
                    this.chkforupdate = (System.Windows.Controls.TextBlock)target;
                    this.chkforupdate.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.OPvl);
                    break;
                case 47:
                    this.TxtUnlockNow2 = (System.Windows.Controls.TextBlock)target;
                    break;
                case 48:
                    this.btnBuyNowText_New = (System.Windows.Controls.Button)target;
                    this.btnBuyNowText_New.Click += new System.Windows.RoutedEventHandler(this.cPqn);
                    break;
                case 49:
                    this.btnBuyNowText1 = (System.Windows.Controls.TextBlock)target;
                    break;
                case 50:
                    this.pnlRightMenu = (System.Windows.Controls.StackPanel)target;
                    break;
                case 51:
                    this.myPopupGrid = (System.Windows.Controls.Grid)target;
                    break;
                case 53:
                    this.propertiesPanel = (System.Windows.Controls.Grid)target;
                    break;
                case 54:
                    this.tbSettings = (System.Windows.Controls.TextBlock)target;
                    this.tbSettings.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.OPw8);
                    this.tbSettings.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.sPwv);
                    break;
                case 55:
                    this.btnSetting = (System.Windows.Controls.Button)target;
                    this.btnSetting.Click += new System.Windows.RoutedEventHandler(this.OPRN);
                    break;
                case 56:
                    this.tbRegisterNow = (System.Windows.Controls.TextBlock)target;
                    this.tbRegisterNow.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.YPwq);
                    this.tbRegisterNow.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.yPwm);
                    break;
                case 57:
                    this.btnRegisternow = (System.Windows.Controls.Button)target;
                    this.btnRegisternow.Click += new System.Windows.RoutedEventHandler(this.RPqt);
                    break;
                case 58:
                    this.tbStartup = (System.Windows.Controls.TextBlock)target;
                    this.tbStartup.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.DPwY);
                    this.tbStartup.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.QPwM);
                    break;
                case 59:
                    this.btnStartupManager = (System.Windows.Controls.Button)target;
                    this.btnStartupManager.Click += new System.Windows.RoutedEventHandler(this.NPRA);
                    break;
                case 60:
                    this.tbODFromSet = (System.Windows.Controls.TextBlock)target;
                    this.tbODFromSet.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.iPq4);
                    this.tbODFromSet.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.TPqa);
                    break;
                case 61:
                    this.btnODFromSettings = (System.Windows.Controls.Button)target;
                    this.btnODFromSettings.Click += new System.Windows.RoutedEventHandler(this.hPRG);
                    break;
                case 62:
                    this.tbUninsFromSet = (System.Windows.Controls.TextBlock)target;
                    this.tbUninsFromSet.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.RPql);
                    this.tbUninsFromSet.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.qPq6);
                    break;
                case 63:
                    this.btnUninsFromSettings = (System.Windows.Controls.Button)target;
                    this.btnUninsFromSettings.Click += new System.Windows.RoutedEventHandler(this.WPRk);
                    break;
                case 64:
                    this.btnWebsite = (System.Windows.Controls.Button)target;
                    this.btnWebsite.Click += new System.Windows.RoutedEventHandler(this.iPwV);
                    break;
                case 65:
                    this.tbAboutUs = (System.Windows.Controls.TextBlock)target;
                    this.tbAboutUs.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.jPwR);
                    this.tbAboutUs.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.kPww);
                    break;
                case 66:
                    this.btnAboutUs = (System.Windows.Controls.Button)target;
                    this.btnAboutUs.Click += new System.Windows.RoutedEventHandler(this.btnAboutUs_Click);
                    break;
                case 67:
                    this.tbCheckforupdate = (System.Windows.Controls.TextBlock)target;
                    this.tbCheckforupdate.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.qPw0);
                    this.tbCheckforupdate.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.GPwK);
                    break;
                case 68:
                    this.btnCheckforUpdate = (System.Windows.Controls.Button)target;
                    this.btnCheckforUpdate.Click += new System.Windows.RoutedEventHandler(this.btnCheckforUpdate_Click);
                    break;
                case 69:
                    this.tbTechnialSupport = (System.Windows.Controls.TextBlock)target;
                    this.tbTechnialSupport.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TPwO);
                    this.tbTechnialSupport.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.jPw1);
                    break;
                case 70:
                    this.btnTechnicalSupport = (System.Windows.Controls.Button)target;
                    this.btnTechnicalSupport.Click += new System.Windows.RoutedEventHandler(this.zPwB);
                    break;
                case 71:
                    this.pnlSettingUK = (System.Windows.Controls.StackPanel)target;
                    break;
                case 72:
                    this.tbfaq = (System.Windows.Controls.TextBlock)target;
                    this.tbfaq.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.KPwJ);
                    this.tbfaq.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.iPw3);
                    break;
                case 73:
                    this.btnFaq = (System.Windows.Controls.Button)target;
                    this.btnFaq.Click += new System.Windows.RoutedEventHandler(this.oPw2);
                    break;
                case 74:
                    this.Splash = (System.Windows.Controls.Border)target;
                    break;
                default:
                    this.xP3O = true;
                    break;
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 52:
                    EventSetter eventSetter = new EventSetter();
                    eventSetter.Event = System.Windows.Controls.Primitives.ButtonBase.ClickEvent;
                    eventSetter.Handler = (System.Delegate)new System.Windows.RoutedEventHandler(this.fPRt);
                    ((Style)target).Setters.Add((SetterBase)eventSetter);
                    break;
            }
        }

        #region Static Form Variables

        public static BELVELIO.AHB oPOk = new BELVELIO.AHB();
        public static bool VP15 = false;
        public static bool YP1y = false;
        public static bool WP1r = false;
        public static bool sP1e = false;
        public static bool jP1C = false;

        public static bool gP1B = false;

        public static string sP1S = string.Empty;
        public static string wP1L = string.Empty;

        public static string DP1D = string.Empty;

        public static string cP1x = string.Empty;

        public static H1A.M1t.eASPScan PP1Z = H1A.M1t.eASPScan.None;
        public static eAIPScan JP1d = eAIPScan.None;
        public static SolidColorBrush DP1H = (SolidColorBrush)new BrushConverter().ConvertFrom("#000000");
        public static SolidColorBrush sP1N = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFAA22");

        #endregion
        #region Static Main Variables
        public static DependencyProperty KPJr = DependencyProperty.Register("Image",
typeof(System.Windows.Media.ImageSource), typeof(vP2g));

        public static Timer tPJb = null;
        public static Timer ePJu = null;
        public static Timer mPJU = null;

        private static bool aPJC = false;
        private static Stopwatch qPJq = new Stopwatch();
        private static List<string> sPJm = new List<string>();
        private static H1A.M1t.eASPScanType IPJ1 = H1A.M1t.eASPScanType.QuickScan;
        private static Timer sPJJ = null;
        public static bool EPJ3 = false;
        public static UP12 aPJY = null;
        private static int RPJM = 0;
        public static string vPJ0 = string.Empty;

        public static string qPJK = string.Empty;
        public static bool DPJn = false;

        public static bool wPJ4 = false;
        public static bool gPJ6 = false;
        public static bool OPJS = false;
        public static bool vPJL = false;
        public static bool mPJD = false;
        public static bool aPJx = false;

        public static bool yPJZ = false;

        public static bool fPJd = false;
        public static bool mPJH = false;
        public static long DPJ7 = 0L;

        public static vP2g.SCAction gPJG = vP2g.SCAction.Scan;

        public H1A.M1t.eASPScanType APJg = H1A.M1t.eASPScanType.None;

        public static vP2g.APCAction MPJk = vP2g.APCAction.None;

        public static long LPJQ = 0L;
        #endregion

        public static bool pPJh = false;

        public static int jP3b = 0;

        public static int fP35 = 0;

        public static bool xP3y = false;

        public static string yP3T = string.Empty;
        public static int bP3r = 0;

        public static string jP3m = string.Empty;
        private void RPqQ()
        {
            if (AVo.gVH.uv8.Contains("autoscan") || AVo.gVH.uv8.Contains("sco"))
            {
                kP1n.Enabled = false;


                string TempFlag = Convert.ToString(gPCY.LPC3.EPCK("AutoScanLaunch", ""));
                if (TempFlag == "1")
                {
                    var updateStatus = p6u.m6y.eUpdateStatus.None;
                    if (!AVo.gVH.uv8.Contains("firstinstall"))
                    {
                        updateStatus = aPJY.Kjk(false, true);
                    }

                    switch (updateStatus)
                    {
                        case p6u.m6y.eUpdateStatus.NewAppUpdateAvailable:
                            {
                                break;
                            }
                        default:
                            {
                                YP1y = false;
                                aPJC = true;
                                WP2c(true);
                                break;
                            }
                    }
                }
            }
        }
    }
}
