using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using Microsoft.Win32;
using pee;
using Shell32;
using static wbp.NbF;

namespace i6kl
{
	public partial class MainWindow : Window, IComponentConnector, IStyleConnector
	{
		public bool ResetRecycleBinByProcess(string FolderName)
		{
			try
			{
				Shell32.Shell shell = (Shell32.Shell)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("13709620-C279-11CE-A49E-444553540000")));
				Folder folder = shell.NameSpace(10);
				FolderItems folderItems = folder.Items();
				for (int i = 0; i < folderItems.Count; i++)
				{
					try
					{
						FolderItem folderItem = folderItems.Item(i);
						string detailsOf = folder.GetDetailsOf(folderItem, 0);
						if (detailsOf.Equals(FolderName, StringComparison.OrdinalIgnoreCase))
						{
							folderItem.InvokeVerb(Missing.Value);
							return true;
						}
					}
					catch (Exception ex)
					{
						U62d.wV9("OpenRecycleBinItem() Inner: ", ex.Message);
					}
				}
			}
			catch (Exception ex2)
			{
				U62d.wV9("OpenRecycleBinItem()", ex2.Message);
			}
			return false;
		}

		private bool CheckIfSCDetectedItemISRegistry(string strRitem)
		{
			try
			{
				if (!string.IsNullOrEmpty(strRitem))
				{
					if (strRitem.StartsWith("HKEY_CLASSES_ROOT"))
					{
						return true;
					}
					if (strRitem.StartsWith("HKEY_CURRENT_USER"))
					{
						return true;
					}
					if (strRitem.StartsWith("HKEY_LOCAL_MACHINE"))
					{
						return true;
					}
					if (strRitem.StartsWith("HKEY_USERS"))
					{
						return true;
					}
					return false;
				}
			}
			catch (Exception ex)
			{
				U62d.wV9("CheckIfSCDetectedItemISRegistry() ", ex.Message);
				return false;
			}
			return false;
		}

		public ListView FindDataGridInItemContainerRCP()
		{
			try
			{
				if (this.ucMalwareResults != null)
				{
					foreach (object obj in this.ucMalwareResults.itemMalwareCategory.Items)
					{
						CategoryRow scanAreaItem = (CategoryRow)obj;
						try
						{
							bool flag2 = scanAreaItem.ItemScanArea.ToLower() != cqVA.pqVB.SelectedSpywareItem.ToLower();
							if (!flag2)
							{
								FrameworkElement frameworkElement = this.ucMalwareResults.itemMalwareCategory.ItemContainerGenerator.ContainerFromItem(scanAreaItem) as FrameworkElement;
								if (frameworkElement != null)
								{
									ListView listView = FindVisualChild<ListView>(frameworkElement, "MalwareResultListView");
									if (listView != null)
									{
										return listView;
									}
								}
							}
						}
						catch (Exception ex)
						{
							U62d.cV6("FindDataGridInItemContainerRCP() | Inner: " + ex.Message);
						}
					}
				}
				return null;
			}
			catch (Exception ex2)
			{
				U62d.cV6("FindDataGridInItemContainerJunk(): " + ex2.Message);
			}
			return null;
		}

		public System.Windows.Controls.DataGrid FindDataGridInItemContainerJunk()
		{
			try
			{
				if (this.ucResultsJunk != null)
				{
					foreach (object obj in this.ucResultsJunk.itemJunkCategory.Items)
					{
						CategoryRow scanAreaItem = (CategoryRow)obj;
						try
						{
							bool flag2 = scanAreaItem.ItemScanArea.ToLower() != cqVA.pqVB.JunkMenuScanArea.ToLower();
							if (!flag2)
							{
								FrameworkElement frameworkElement = this.ucResultsJunk.itemJunkCategory.ItemContainerGenerator.ContainerFromItem(scanAreaItem) as FrameworkElement;
								if (frameworkElement != null)
								{
									System.Windows.Controls.DataGrid dataGrid = FindVisualChild<System.Windows.Controls.DataGrid>(frameworkElement, "JunkResultListView");
									if (dataGrid != null)
									{
										return dataGrid;
									}
								}
							}
						}
						catch (Exception ex)
						{
							U62d.cV6("FindDataGridInItemContainerJunk() | Inner: " + ex.Message);
						}
					}
				}
				return null;
			}
			catch (Exception ex2)
			{
				U62d.cV6("FindDataGridInItemContainerJunk(): " + ex2.Message);
			}
			return null;
		}

		public System.Windows.Controls.DataGrid FindDataGridInItemContainerTemp()
		{
			try
			{
				if (this.ucResultsTemp != null)
				{
					foreach (object obj in this.ucResultsTemp.itemTempCategory.Items)
					{
						CategoryRow scanAreaItem = (CategoryRow)obj;
						try
						{
							bool flag2 = scanAreaItem.ItemScanArea.ToLower() != cqVA.pqVB.TempMenuScanArea.ToLower();
							if (!flag2)
							{
								FrameworkElement frameworkElement = this.ucResultsTemp.itemTempCategory.ItemContainerGenerator.ContainerFromItem(scanAreaItem) as FrameworkElement;
								if (frameworkElement != null)
								{
									System.Windows.Controls.DataGrid dataGrid = FindVisualChild<System.Windows.Controls.DataGrid>(frameworkElement, "TempResultListView");
									if (dataGrid != null)
									{
										return dataGrid;
									}
								}
							}
						}
						catch (Exception ex)
						{
							U62d.cV6("FindDataGridInItemContainerTemp() | Inner: " + ex.Message);
						}
					}
				}
				return null;
			}
			catch (Exception ex2)
			{
				U62d.cV6("FindDataGridInItemContainerTemp(): " + ex2.Message);
			}
			return null;
		}

		public static TChildItem FindVisualChild<TChildItem>(DependencyObject depObj, string ctlName) where TChildItem : DependencyObject
		{
			bool flag = depObj == null;
			TChildItem result2;
			if (flag)
			{
				result2 = default(TChildItem);
			}
			else
			{
				for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
				{
					DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
					TChildItem tchildItem = child as TChildItem;
					if (tchildItem != null)
					{
						if (!string.IsNullOrEmpty(ctlName))
						{
							FrameworkElement frameworkElement = child as FrameworkElement;
							bool flag4;
							if (frameworkElement != null)
							{
								bool flag5 = frameworkElement.Name == ctlName;
								flag4 = flag5;
							}
							else
							{
								flag4 = false;
							}
							if (flag4)
							{
								return tchildItem;
							}
						}
						else
						{
							if (tchildItem != null)
							{
								return tchildItem;
							}
						}
					}
					TChildItem tchildItem2 = FindVisualChild<TChildItem>(child, ctlName);
					if (tchildItem2 != null)
					{
						return tchildItem2;
					}
				}
				result2 = default(TChildItem);
			}
			return result2;
		}

		// The elements of mainwindow.xaml that Connect sets.
		internal System.Windows.Controls.Viewbox DpiViewbox;
		internal Grid MainContent;
		internal Grid Grid;
		internal Grid MainHeader;
		internal Grid gridlefttop;
		internal System.Windows.Controls.Button imgBtnActionCenter;
		internal System.Windows.Controls.Button btnActionCenter;
		internal System.Windows.Controls.Button TbResCenHead1;
		internal System.Windows.Controls.Button TbResCenHead;
		internal System.Windows.Controls.Button btnShowMenu;
		internal System.Windows.Controls.Button menu;
		internal System.Windows.Controls.Button btnSettings;
		internal System.Windows.Controls.Button btnMininmize;
		internal System.Windows.Controls.Button btnClose;
		internal StackPanel spMainTabControl;
		internal System.Windows.Controls.TabControl APCTabControl;
		internal System.Windows.Controls.TabItem TbCCHead;
		internal System.Windows.Controls.TabItem TbSystemStatus;
		internal System.Windows.Controls.TabItem TbOneClickCare;
		internal System.Windows.Controls.TabItem TbDriverUpdater;
		internal System.Windows.Controls.TabItem TbMalwareProtection;
		internal System.Windows.Controls.TabItem TbIdentityProtection;
		internal System.Windows.Controls.TabItem TbJunkCleaner;
		internal System.Windows.Controls.TabItem TbTempFiles;
		internal System.Windows.Controls.TabItem TbRecycleBin;
		internal System.Windows.Controls.TabItem TbInvalidRegistry;
		internal System.Windows.Controls.TabItem TbManagerHead;
		internal System.Windows.Controls.TabItem TbStartup;
		internal System.Windows.Controls.TabItem TbUninstall;
		internal System.Windows.Controls.TabItem TbSpaceManager;
		internal System.Windows.Controls.TabItem TbAppManager;
		internal System.Windows.Controls.TabItem TbOldDownloadedFiles;
		internal System.Windows.Controls.TabItem TbDiskAnalyzer;
		internal System.Windows.Controls.TabItem TbRescueCentre;
		internal System.Windows.Controls.TabItem RegisteredFooterPanel;
		internal Image TxtRegisteredIcon;
		internal TextBlock TxtRegisteredVersion;
		internal System.Windows.Controls.TabItem TbUnlockNow;
		internal DockPanel dpFullScreen;
		internal StackPanel pnlTitleHeader;
		internal Image tbDrarotecLogo;
		internal StackPanel pnlRegister;
		internal StackPanel pnlNotRegister;
		internal System.Windows.Controls.Button btnBuyNow;
		internal TextBlock btnBuyNowText;
		internal StackPanel pnlIsRegister;
		internal StackPanel stkPanlReg;
		internal TextBlock txtRegisterVer;
		internal Image imgDrarotec;
		internal StackPanel stkPanlTrial;
		internal System.Windows.Controls.Button btnBuyNowText_New;
		internal TextBlock btnBuyNowText1;
		internal Image imgDrarotec1;
		internal TextBlock txtTrialVer;
		internal TextBlock chkforupdate;
		internal Hyperlink CheckForUpdateLink;
		internal TextBlock TxtUnlockNow2;
		internal TextBlock txtalreadyKey;
		internal Hyperlink AlreadyKeyLink;
		internal StackPanel pnlRightMenu;
		internal Grid myPopupGrid;
		internal Grid propertiesPanel;
		internal Image tbSettings;
		internal System.Windows.Controls.Button btnSetting;
		internal Image tbRegisterNow;
		internal System.Windows.Controls.Button btnRegisternow;
		internal Image tbCheckforupdate;
		internal System.Windows.Controls.Button btnCheckforUpdate;
		internal Image tbTechnialSupport;
		internal System.Windows.Controls.Button btnTechnicalSupport;
		internal System.Windows.Controls.Button btnWebsite;
		internal Image tbAboutUs;
		internal System.Windows.Controls.Button btnAboutUs;
		internal Border Splash;
		private bool _contentLoaded;

		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCode]
		public void InitializeComponent()
		{
			bool contentLoaded = this._contentLoaded;
			if (!contentLoaded)
			{
				this._contentLoaded = true;
				Uri resourceLocator = new Uri("/DrariVo;component/mainwindow.xaml", UriKind.Relative);
				Application.LoadComponent(this, resourceLocator);
			}
		}

		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCode]
		internal Delegate _CreateDelegate(Type delegateType, string handler)
		{
			return Delegate.CreateDelegate(delegateType, this, handler);
		}

		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCode]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			int num = connectionId;
			switch (num)
			{
			case 1:
				((MainWindow)target).KeyDown += this.g6By;
				((MainWindow)target).PreviewMouseDown += this.TextBlock_PreviewMouseDown;
				((MainWindow)target).MouseDown += this.TextBlock_MouseDown;
				((MainWindow)target).Loaded += this.q6X8;
				((MainWindow)target).SourceInitialized += this.Window_OnSourceInitialized;
				return;
			case 2:
				((System.Windows.Controls.MenuItem)target).Click += this.btnAboutUs_Click;
				return;
			case 3:
				((System.Windows.Controls.MenuItem)target).Click += this.MenuItem_Exit_Click;
				return;
			case 4:
				this.DpiViewbox = (System.Windows.Controls.Viewbox)target;
				return;
			case 5:
				this.MainContent = (Grid)target;
				return;
			case 6:
				this.Grid = (Grid)target;
				return;
			case 7:
				this.MainHeader = (Grid)target;
				return;
			case 8:
				this.gridlefttop = (Grid)target;
				return;
			case 9:
				this.imgBtnActionCenter = (System.Windows.Controls.Button)target;
				this.imgBtnActionCenter.Click += this.ActionCenter_Click;
				return;
			case 10:
				this.btnActionCenter = (System.Windows.Controls.Button)target;
				this.btnActionCenter.Click += this.ActionCenter_Click;
				return;
			case 11:
				this.TbResCenHead1 = (System.Windows.Controls.Button)target;
				this.TbResCenHead1.Click += this.TbResCenHead_Click;
				return;
			case 12:
				this.TbResCenHead = (System.Windows.Controls.Button)target;
				this.TbResCenHead.Click += this.TbResCenHead_Click;
				return;
			case 13:
				this.btnShowMenu = (System.Windows.Controls.Button)target;
				this.btnShowMenu.Click += this.ShowMenu_Click;
				return;
			case 14:
				this.menu = (System.Windows.Controls.Button)target;
				this.menu.Click += this.ShowMenu_Click;
				return;
			case 15:
				this.btnSettings = (System.Windows.Controls.Button)target;
				this.btnSettings.Click += this.H6Td;
				return;
			case 16:
				this.btnMininmize = (System.Windows.Controls.Button)target;
				this.btnMininmize.Click += this.btnMininmize_Click;
				return;
			case 17:
				this.btnClose = (System.Windows.Controls.Button)target;
				this.btnClose.Click += this.btnClose_Click;
				return;
			case 18:
				this.spMainTabControl = (StackPanel)target;
				return;
			case 19:
				this.APCTabControl = (System.Windows.Controls.TabControl)target;
				this.APCTabControl.PreviewMouseLeftButtonDown += this.TabControl_PreviewMouseLeftButtonDown;
				return;
			case 20:
				this.TbCCHead = (System.Windows.Controls.TabItem)target;
				return;
			case 21:
				this.TbSystemStatus = (System.Windows.Controls.TabItem)target;
				return;
			case 22:
				this.TbOneClickCare = (System.Windows.Controls.TabItem)target;
				return;
			case 23:
				this.TbDriverUpdater = (System.Windows.Controls.TabItem)target;
				return;
			case 24:
				this.TbMalwareProtection = (System.Windows.Controls.TabItem)target;
				return;
			case 25:
				this.TbIdentityProtection = (System.Windows.Controls.TabItem)target;
				return;
			case 26:
				this.TbJunkCleaner = (System.Windows.Controls.TabItem)target;
				return;
			case 27:
				this.TbTempFiles = (System.Windows.Controls.TabItem)target;
				return;
			case 28:
				this.TbRecycleBin = (System.Windows.Controls.TabItem)target;
				return;
			case 29:
				this.TbInvalidRegistry = (System.Windows.Controls.TabItem)target;
				return;
			case 30:
				this.TbManagerHead = (System.Windows.Controls.TabItem)target;
				return;
			case 31:
				this.TbStartup = (System.Windows.Controls.TabItem)target;
				return;
			case 32:
				this.TbUninstall = (System.Windows.Controls.TabItem)target;
				return;
			case 33:
				this.TbSpaceManager = (System.Windows.Controls.TabItem)target;
				return;
			case 34:
				this.TbAppManager = (System.Windows.Controls.TabItem)target;
				return;
			case 35:
				this.TbOldDownloadedFiles = (System.Windows.Controls.TabItem)target;
				return;
			case 36:
				this.TbDiskAnalyzer = (System.Windows.Controls.TabItem)target;
				return;
			case 37:
				this.TbRescueCentre = (System.Windows.Controls.TabItem)target;
				return;
			case 38:
				this.RegisteredFooterPanel = (System.Windows.Controls.TabItem)target;
				return;
			case 39:
				this.TxtRegisteredIcon = (Image)target;
				return;
			case 40:
				this.TxtRegisteredVersion = (TextBlock)target;
				return;
			case 41:
				this.TbUnlockNow = (System.Windows.Controls.TabItem)target;
				return;
			case 42:
				this.dpFullScreen = (DockPanel)target;
				return;
			case 43:
				this.pnlTitleHeader = (StackPanel)target;
				return;
			case 44:
				this.tbDrarotecLogo = (Image)target;
				return;
			case 45:
				this.pnlRegister = (StackPanel)target;
				return;
			case 46:
				this.pnlNotRegister = (StackPanel)target;
				this.pnlNotRegister.MouseLeftButtonDown += this.pnlNotRegister_MouseLeftButtonDown;
				return;
			case 47:
				this.btnBuyNow = (System.Windows.Controls.Button)target;
				this.btnBuyNow.Click += this.BuyNow_Click;
				return;
			case 48:
				this.btnBuyNowText = (TextBlock)target;
				return;
			case 49:
				this.pnlIsRegister = (StackPanel)target;
				return;
			case 50:
				this.stkPanlReg = (StackPanel)target;
				return;
			case 51:
				this.txtRegisterVer = (TextBlock)target;
				return;
			case 52:
				this.imgDrarotec = (Image)target;
				return;
			case 53:
				this.stkPanlTrial = (StackPanel)target;
				return;
			case 54:
				this.btnBuyNowText_New = (System.Windows.Controls.Button)target;
				this.btnBuyNowText_New.Click += this.BuyNow_Click;
				return;
			case 55:
				this.btnBuyNowText1 = (TextBlock)target;
				return;
			case 56:
				this.imgDrarotec1 = (Image)target;
				return;
			case 57:
				this.txtTrialVer = (TextBlock)target;
				return;
			case 58:
				this.chkforupdate = (TextBlock)target;
				this.chkforupdate.MouseLeftButtonDown += this.CheckNow_Click;
				return;
			case 59:
				this.CheckForUpdateLink = (Hyperlink)target;
				this.CheckForUpdateLink.Click += this.CheckNow_Click;
				return;
			case 60:
				this.TxtUnlockNow2 = (TextBlock)target;
				return;
			case 61:
				this.txtalreadyKey = (TextBlock)target;
				this.txtalreadyKey.MouseLeftButtonDown += this.BuyNow_Click;
				return;
			case 62:
				this.AlreadyKeyLink = (Hyperlink)target;
				this.AlreadyKeyLink.Click += this.BuyNow_Click;
				return;
			case 63:
				this.pnlRightMenu = (StackPanel)target;
				return;
			case 64:
				this.myPopupGrid = (Grid)target;
				return;
			case 66:
				this.propertiesPanel = (Grid)target;
				return;
			case 67:
				this.tbSettings = (Image)target;
				this.tbSettings.MouseLeftButtonDown += this.TBActivate_MouseLeftButtonDown;
				this.tbSettings.MouseLeftButtonUp += this.TextBlock_Activate_MouseLeftButtonDown;
				return;
			case 68:
				this.btnSetting = (System.Windows.Controls.Button)target;
				this.btnSetting.Click += this.H6Td;
				return;
			case 69:
				this.tbRegisterNow = (Image)target;
				this.tbRegisterNow.MouseLeftButtonDown += this.TextBlock_BuyNow_MouseLeftButtonDown;
				this.tbRegisterNow.MouseLeftButtonUp += this.TxtBox_BuyNow_MouseLeftButtonDown;
				return;
			case 70:
				this.btnRegisternow = (System.Windows.Controls.Button)target;
				this.btnRegisternow.Click += this.btnRegisternow_Click_1;
				return;
			case 71:
				this.tbCheckforupdate = (Image)target;
				this.tbCheckforupdate.MouseLeftButtonDown += this.TBCheckForUpdate_MouseLeftButtonDown;
				this.tbCheckforupdate.MouseLeftButtonUp += this.TextBlock_Check4UpdatesMouseLeftButtonDown;
				return;
			case 72:
				this.btnCheckforUpdate = (System.Windows.Controls.Button)target;
				this.btnCheckforUpdate.Click += this.btnCheckforUpdate_Click;
				return;
			case 73:
				this.tbTechnialSupport = (Image)target;
				this.tbTechnialSupport.MouseLeftButtonDown += this.TBTechSupport_MouseLeftButtonDown;
				this.tbTechnialSupport.MouseLeftButtonUp += this.TextBlock_TSupport_MouseLeftButtonDown;
				return;
			case 74:
				this.btnTechnicalSupport = (System.Windows.Controls.Button)target;
				this.btnTechnicalSupport.Click += this.btnTechnicalSupport_Click;
				return;
			case 75:
				this.btnWebsite = (System.Windows.Controls.Button)target;
				this.btnWebsite.Click += this.btnWebsite_Click;
				return;
			case 76:
				this.tbAboutUs = (Image)target;
				this.tbAboutUs.MouseLeftButtonDown += this.UKIEula_MouseLeftButtonDown;
				this.tbAboutUs.MouseLeftButtonUp += this.TextBlock_AU_MouseLeftButtonDown;
				return;
			case 77:
				this.btnAboutUs = (System.Windows.Controls.Button)target;
				this.btnAboutUs.Click += this.btnAboutUs_Click;
				return;
			case 78:
				this.Splash = (Border)target;
				return;
			case 79:
				this.T6uu = (Image)target;
				return;
			case 80:
				this.T6uuRegistry = (Image)target;
				return;
			case 81:
				this.T6uujunkFile = (Image)target;
				return;
			case 82:
				this.T6uutemp = (Image)target;
				return;
			case 83:
				this.T6uuScan = (Image)target;
				return;
			case 84:
				this.T6jp = (Image)target;
				return;
			case 85:
				this.T6jp1 = (Image)target;
				return;
			case 86:
				this.T6jp_Scan = (Image)target;
				return;
			case 87:
				this.T6jq = (Image)target;
				return;
			case 88:
				this.T6jqScan = (Image)target;
				return;
			case 89:
				this.T6jqJunkScan = (Image)target;
				return;
			case 90:
				this.T6tqScan = (Image)target;
				return;
			case 91:
				this.T6tqDelete = (Image)target;
				return;
			default:
				this._contentLoaded = true;
				return;
			}
		}

		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerNonUserCode]
		void IStyleConnector.Connect(int connectionId, object target)
		{
			int num = connectionId;
			if (num != 65)
			{
				return;
			}
			EventSetter eventSetter = new EventSetter();
			eventSetter.Event = System.Windows.Controls.Primitives.ButtonBase.ClickEvent;
			eventSetter.Handler = new RoutedEventHandler(this.ShowMenu_Click);
			((Style)target).Setters.Add(eventSetter);
		}

		static MainWindow()
		{
			MainWindow.t67y = new MalwareScan.zhy();
			MainWindow.fForceExit = false;
			MainWindow.bfirstinstallCall = false;
			MainWindow.fDurationInterval = false;
			MainWindow.fProblemRelatedCompSelected = false;
			MainWindow.fAutoOpeningLaunch = false;
			MainWindow.fAutoLaunchFromTray = false;
			MainWindow.strAutolaunchProb = string.Empty;
			MainWindow.GscanID = string.Empty;
			MainWindow.strlistofScan = string.Empty;
			MainWindow.strtype = string.Empty;
			MainWindow.E62i = eASPScan.None;
			MainWindow.eCurPCSCType = MainWindow.eAIPScan.None;
			MainWindow.sc_low = (System.Windows.Media.SolidColorBrush)new System.Windows.Media.BrushConverter().ConvertFrom("#000000");
			MainWindow.sc_high = (System.Windows.Media.SolidColorBrush)new System.Windows.Media.BrushConverter().ConvertFrom("#FFAA22");
			MainWindow.ucCardTabPanel = null;
			MainWindow.ucCleanCleanPanel = null;
			MainWindow.ucp2 = null;
			MainWindow.b6CZ = DependencyProperty.Register("Image", typeof(ImageSource), typeof(Window));
			MainWindow.fIsFirstInstall = false;
			MainWindow.stopwatch = new Stopwatch();
			MainWindow.resultReturn = new List<string>();
			MainWindow.k6Cp = wbp.NbF.eASPScanType.QuickScan;
			MainWindow.AppInfo = null;
			MainWindow.enable_startup_notification = false;
			MainWindow.M6CC = null;
			MainWindow.nCleanModule = 0;
			MainWindow.strautocmdline = string.Empty;
			MainWindow.strAPCPath = string.Empty;
			MainWindow.IsAutoOpenApp = false;
			MainWindow.fIsMinFromSysTray = false;
			MainWindow.bTransientWindow = true;
			MainWindow.fFromUninstall = false;
			MainWindow.fProcessedFromCC = false;
			MainWindow.fStartSelectedItemClean = false;
			MainWindow.fScanInProgress = false;
			MainWindow.fCleanInProgress = false;
			MainWindow.fScanStopped = false;
			MainWindow.fCleanStopped = false;
			MainWindow.fRebootRequired = false;
			MainWindow.fShowResultOnly = false;
			MainWindow.sflastOneClicktCleanResult720 = 0L;
			MainWindow.Y6Cz = MainWindow.SCAction.Scan;
			MainWindow.T6j9 = MainWindow.APCAction.None;
			MainWindow.fUninstallTimeEnd = 0L;
			MainWindow.fAlreadyScanDone = false;
			MainWindow.gblInt = 0;
			MainWindow.fscan720 = false;
			MainWindow.ExpPath = string.Empty;
			MainWindow.FreeSpccOld = 0;
			MainWindow.strscandir = string.Empty;
			MainWindow.strregdir = string.Empty;
		}

		private void isFirstInstall()
		{
			bool flag2;
			if (!wkC.gk2.LaunchArguments.Contains("autoscan"))
			{
				flag2 = wkC.gk2.LaunchArguments.Contains("sco");
			}
			else
			{
				flag2 = true;
			}
			if (flag2)
			{
				oTimerStartAutoScan.Enabled = false;
				string text = Convert.ToString(s6WG.E6Ww.X6WA("AutoScanLaunch", ""));
				if (text == "1")
				{
					pex.eUpdateStatus eUpdateStatus = pex.eUpdateStatus.None;
					if (!wkC.gk2.LaunchArguments.Contains("firstinstall"))
					{
						eUpdateStatus = M6CC.CheckAllServers(false, true);
					}
					if (eUpdateStatus != pex.eUpdateStatus.NewAppUpdateAvailable)
					{
						bfirstinstallCall = false;
						fIsFirstInstall = true;
						T6AR("TbStartup", false, true);
						T6AR("TbUninstall", false, true);
						T6AR("TbSpaceManager", false, true);
						T6AR("TbDiskAnalyzer", false, true);
						if (cqVA.pqVB.bScheduleStarted) DeleteRepeatSchedule();
						U6XR(true);
					}
				}
			}
		}

		private void ApplyRegisterStatus()
		{
			wbp.NbF.eSetupType eSetupType = cqVA.pqVB.EqVz();
			this.txtTrialVer.Text = (vqdk.IqdW.LoadString("IDS_ABOUT_US_Status_Trial") ?? "") + ": " + w6C0.GCf();
			this.stkPanlTrial.Visibility = Visibility.Visible;
			this.stkPanlReg.Visibility = Visibility.Collapsed;
			if (eSetupType == wbp.NbF.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
			{
				this.TbUnlockNow.Visibility = Visibility.Collapsed;
				this.TbMalwareProtection.Visibility = Visibility.Visible;
				this.TbIdentityProtection.Visibility = Visibility.Collapsed;
				this.pnlNotRegister.Visibility = Visibility.Collapsed;
				this.pnlIsRegister.Visibility = Visibility.Visible;
				this.TxtRegisteredVersion.Visibility = Visibility.Collapsed;
				this.TxtRegisteredIcon.Visibility = Visibility.Collapsed;
				this.chkforupdate.Visibility = Visibility.Collapsed;
				this.imgDrarotec.Visibility = Visibility.Collapsed;
				this.RegisteredFooterPanel.Height = 176.0;
			}
			else
			{
				this.TbUnlockNow.Visibility = Visibility.Collapsed;
				this.TbMalwareProtection.Visibility = Visibility.Visible;
				this.TbIdentityProtection.Visibility = Visibility.Visible;
				this.pnlNotRegister.Visibility = Visibility.Collapsed;
				this.pnlIsRegister.Visibility = Visibility.Visible;
				this.TxtRegisteredVersion.Visibility = Visibility.Collapsed;
				this.TxtRegisteredIcon.Visibility = Visibility.Collapsed;
				this.chkforupdate.Visibility = Visibility.Collapsed;
				this.imgDrarotec.Visibility = Visibility.Collapsed;
			}
		}

		private void navigateToRegisterPanel()
		{
			this.TxtUnlockNow2.Visibility = Visibility.Collapsed;
			this.TbUnlockNow.Visibility = Visibility.Collapsed;
			this.TbMalwareProtection.Visibility = Visibility.Visible;
			this.TbIdentityProtection.Visibility = Visibility.Visible;
			this.pnlNotRegister.Visibility = Visibility.Collapsed;
			this.pnlIsRegister.Visibility = Visibility.Visible;
			this.txtRegisterVer.Text = string.Format(vqdk.IqdW.LoadString("IDS_MAIN_Status_Registered"), w6C0.GCf());
			this.TxtRegisteredVersion.Visibility = Visibility.Visible;
			this.TxtRegisteredIcon.Visibility = Visibility.Visible;
			this.imgDrarotec.Visibility = Visibility.Visible;
			this.txtRegisterVer.Visibility = Visibility.Visible;
			this.txtRegisterVer.Margin = new Thickness(0.0, 10.0, 0.0, 0.0);
			this.TxtUnlockNow2.Visibility = Visibility.Collapsed;
			this.txtalreadyKey.Visibility = Visibility.Collapsed;
			this.stkPanlTrial.Visibility = Visibility.Collapsed;
			this.stkPanlReg.Visibility = Visibility.Visible;
		}

		private void isFirstInstall720()
		{
			bool flag2;
			if (!wkC.gk2.LaunchArguments.Contains("autoscan"))
			{
				flag2 = wkC.gk2.LaunchArguments.Contains("sco");
			}
			else
			{
				flag2 = true;
			}
			if (flag2)
			{
				oTimerStartAutoScan.Enabled = false;
				string text = Convert.ToString(s6WG.E6Ww.X6WA("AutoScanLaunch", ""));
				if (text == "1")
				{
					pex.eUpdateStatus eUpdateStatus = pex.eUpdateStatus.None;
					if (!wkC.gk2.LaunchArguments.Contains("firstinstall"))
					{
						eUpdateStatus = M6CC.CheckAllServers(false, true);
					}
					if (eUpdateStatus != pex.eUpdateStatus.NewAppUpdateAvailable)
					{
						bfirstinstallCall = false;
						fIsFirstInstall = true;
						U6XR(true);
					}
				}
			}
		}
	}
}
