using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;

namespace i6kl
{
	// The members of MainWindow that its pieces use and none of them declares: its fields, its constructor,
	// and the methods written from their callers.
	public partial class MainWindow
	{
		internal UpdateDownload.UpdatesDownloadProgress updateDialog;
		internal System.ComponentModel.BackgroundWorker oBgUpdater = new System.ComponentModel.BackgroundWorker();
		internal DriverUpdates.ucDriverUpdater driverUpdater;
		public static DependencyProperty b6CZ;
		internal int B6j2;
		internal List<InstalledProgram> previousInstalledPrograms;
		internal ArrayList startupItems;
		internal bool bManualFix;
		internal int C628;
		internal CountTrayNag.TrayCountNag trayCountNag;
		internal System.ComponentModel.BackgroundWorker obgUpdator;
		public static bool c6Ce;
		internal bool C6Ch;
		internal Window childDimOverlay;
		internal string downloadProductUrl;
		internal StartupNagWindow.StartupNag newUpgradeDialog;
		internal int d62I;
		internal bool d67w;
		internal DataTable scanResultTable;
		internal System.ComponentModel.BackgroundWorker bg_aspFolderScanCMD;
		internal Window dimOverlay;
		internal System.Windows.Forms.NotifyIcon notifyIcon = new System.Windows.Forms.NotifyIcon();
		internal bool d6j6;
		internal bool d6j8;
		internal long D6jc;
		internal bool d6jg;
		internal ScanCompletion.ScanCompletedDialog scanCompletedDialog;
		public static wbp.NbF.eASPScan E62i;
		internal System.Diagnostics.Stopwatch junkScanStopwatch = new System.Diagnostics.Stopwatch();
		public static string E62n;
		internal List<CategoryRow> junkCategories;
		internal UtilityKitView.UcUtilityKit ucUtilityKit;
		internal System.ComponentModel.BackgroundWorker obgPPDwldUpdater;
		internal bool f6Cf;
		internal bool F6CM;
		internal List<DetectionRow> F6CY = new List<DetectionRow>();
		internal System.Timers.Timer G62o = new System.Timers.Timer();
		internal DispatcherTimer nagCountdownTimer;
		internal DrariVo.CleaningProcessPopUp cleaningProcessPopUp;
		internal ScanTypeArea scanTypeArea;
		internal DrariVo.UserControls.UCOldDownloads ucOldDownloads;
		internal bool g6C5;
		public static ObservableCollection<FileResultRow> junkResultItems = new ObservableCollection<FileResultRow>();
		internal System.ComponentModel.BackgroundWorker bgCheckIfStartupIsAdded;
		internal bool H624;
		internal AboutUs.UCAboutUs ucAboutUs;
		public static string H62x;
		internal JunkResults.UCResults_Junk ucResultsJunk;
		internal ScanItemViews.ucScanItems identityScanItem;
		internal LargeFilesView.UcLargeFiles ucLargeFiles;
		public static MainWindow h6CL;
		internal string h6j4;
		internal System.Text.StringBuilder windowsUpdatesText;
		internal AppManagerScreen.UCAppManager ucAppManager;
		internal System.ComponentModel.BackgroundWorker oBgUtilityKit = new System.ComponentModel.BackgroundWorker();
		internal RecycleBinScan.RecycleBinScanner recycleBinScanner;
		internal bool I6CP;
		internal System.Timers.Timer oTimerStartAutoScan = new System.Timers.Timer();
		internal ScanScreen.ScanControl ucScan;
		internal System.ComponentModel.BackgroundWorker oBgCheckForUpdate;
		internal int J6jh;
		internal DateTime k626;
		internal UpgradeOffer.NewUpgradeNag k62C;
		// Whether the one-click scan has finished (true also before the first one): the scan keeps
		// it as cqVA.pqVB.Iqts, set while it runs and cleared when it ends.
		internal bool k6CH { get { return !cqVA.pqVB.Iqts; } set { cqVA.pqVB.Iqts = !value; } }
		public static wbp.NbF.eASPScanType k6Cp;
		internal string K6CT;
		internal string k6jG;
		internal DispatcherTimer restartCountdownTimer;
		internal HomeOverview.UCHomeOverview L67G;
		internal DataTable l6j5;
		internal bool L6jK;
		internal SegregatedCountTrayNag.TraySegregatedCountNag traySegregatedCountNag;
		internal System.Diagnostics.Stopwatch malwareScanStopwatch = new System.Diagnostics.Stopwatch();
		internal RescueCentreScreen.UCRescueCentre ucRescueCentre;
		internal IdentityProtector.UCIdentityProtector ucIdentityProtector;
		internal Uninstaller.UCUninstall ucUninstall;
		public static Updates.Updater M6CC;
		internal System.Timers.Timer m6Cw;
		internal System.ComponentModel.BackgroundWorker oBgWindowsUpdate;
		internal System.ComponentModel.BackgroundWorker N629 = new System.ComponentModel.BackgroundWorker();
		internal SecurityView.UcSecurity ucSecurity;
		internal System.Windows.Media.Effects.Effect dialogEffect;
		internal List<CategoryRow> tempCategories;
		internal Dictionary<string, List<FileInfo>> n6jd;
		internal Dictionary<string, List<CleanerItems.JunkItem>> N6jZ;
		// The home's colours for counts and sizes (high) and for the status text and a single item (low).
		internal Brush o62E = sc_high;
		internal Brush O62M = sc_low;
		internal UtilityKitProductCard.UcUtilityKitProduct ucUtilityKitProduct;
		internal ScanItemViews.ucScanItems tempScanItem;
		internal CleanCompletion.UCCleanning_Completed ucCleanCompleted;
		internal Thread o6CO;
		internal int O6j7;
		public static ObservableCollection<FileResultRow> tempResultItems = new ObservableCollection<FileResultRow>();
		internal InstallNow.UkInstallNowForm P62s;
		internal bool P62S;
		internal string p6C1;
		public static string P6C7;
		public static bool p6Ca;
		internal System.Diagnostics.Stopwatch tempScanStopwatch = new System.Diagnostics.Stopwatch();
		internal System.Diagnostics.Stopwatch identityScanStopwatch = new System.Diagnostics.Stopwatch();
		public static string P6Co;
		internal System.Text.StringBuilder p6Cq;
		internal MalwareScan.ASPHelper aspScanner;
		internal System.Timers.Timer EventsNotifierTimer_startupOverInstall = new System.Timers.Timer();
		internal CrashedProgramAlert P6jj;
		internal string p6js;
		internal eScannerCategory scannerCategory;
		internal ScanItemViews.ucScanItems q672;
		internal J6xt.v6xD q67E;
		internal bool Q6C4;
		public static bool q6CE;
		internal bool q6Ci;
		public static bool malwareScanRunning;
		public static int R62r;
		internal int R62z;
		internal DiskAnalysis.UCDiskAnalyzer ucDiskAnalyzer;
		internal TempResultsScreen.ucResults_Temp ucResultsTemp;
		public static string r6CR;
		internal DriveInfo[] currentDrives;
		internal string r6jv;
		internal System.Diagnostics.Stopwatch s6C9 = new System.Diagnostics.Stopwatch();
		public static long S6Cm;
		internal Thread S6Cr;
		internal System.Timers.Timer EventsNotifierTimer = new System.Timers.Timer();
		internal List<FileResultRow> S6je = new List<FileResultRow>();
		internal List<FileInfo> deletedFiles;
		internal TrayOffer.DiscountTrayNag T62b;
		internal bool T62f;
		internal InstallNow.UkInstallNowForm T62w;
		internal ScanItemViews.ucScanItems t67C;
		internal PersonalVault.UCPersonalVault ucPersonalVault;
		public static MalwareScan.zhy t67y;
		public static APCAction T6j9;
		internal System.ComponentModel.BackgroundWorker oDownloadProduct;
		internal bool t6jM;
		internal FrameworkElement T6jp;
		internal FrameworkElement T6jp1;
		internal FrameworkElement T6jp_Scan;
		internal FrameworkElement T6jq;
		internal FrameworkElement T6jqJunkScan;
		internal FrameworkElement T6jqScan;
		internal int t6jx;
		internal FrameworkElement T6tqDelete;
		internal FrameworkElement T6tqScan;
		internal FrameworkElement T6uu;
		internal FrameworkElement T6uujunkFile;
		internal FrameworkElement T6uuRegistry;
		internal FrameworkElement T6uuScan;
		internal FrameworkElement T6uutemp;
		internal JdY.RdI U62d = new JdY.RdI();
		internal ScanItemViews.ucScanItems junkScanItem;
		internal StartupView.UcStartup ucStartup;
		internal string u6CG;
		public static bool U6Cn;
		internal f6ll.H6lv driverUpdaterPurchaseNag;
		public static string u6jp;
		internal string U6jw;
		internal int V621;
		internal string v62e;
		internal string V62K;
		internal InstallNow.UkInstallNowForm V62X;
		internal System.ComponentModel.BackgroundWorker oBgCleaner = new System.ComponentModel.BackgroundWorker();
		internal bool v6CF;
		internal string V6Ck;
		internal bool v6Cv;
		internal Dictionary<string, List<FileInfo>> V6jN = new Dictionary<string, List<FileInfo>>();
		public static bool w62c;
		internal string w62g;
		internal EventsTrayNag.TrayNagEvents trayNagEvents;
		internal wCA.pCB w6C0 = new wCA.pCB();
		internal K6qD.m6qU X62q = new K6qD.m6qU();
		internal MalwareScreen.H6HK ucMalwareResults;
		internal int X6C6;
		public static System.Diagnostics.Stopwatch scanStopwatch;
		internal Dictionary<string, List<ScanResults.UiT>> malwareResultsCopy;
		internal DriveInfo[] previousDrives;
		internal ScanItemViews.ucScanItems malwareScanItem;
		internal ScanItemViews.ucScanItems driverScanItem;
		public static bool Y6C2;
		internal bool Y6CB;
		public static SCAction Y6Cz;
		internal CrashedProgramAlert Y6jC;
		internal string y6jl;
		internal bool z6jA;
		internal ArrayList previousStartupItems;
		internal List<InstalledProgram> installedPrograms;
		public static List<DetectionRow> z6jq = new List<DetectionRow>();

		// The window's constructor: loads the view (mainwindow.xaml) through the connector, keeps the
		// instance that the other classes reach through h6CL, then fills the texts (loadStringsFromINI)
		// and the free or registered panels (setFreeAndRegisteredTabs). It makes the workers the window
		// reads before it starts them, the scan engine with its handlers and the updater (s_InitASP),
		// takes the launch arguments, reloads the previous results (unless a first install or an auto
		// scan starts afresh), shows the home, reads the settings, shows the tray icon, acts on the
		// arguments (f_CheckAutoScanAndLaunch) and sets the 25% scan of a free copy, in the other
		// versions' order. The timers get their handlers (the licence check hourly, the auto scan once
		// enabled), the dim effect of the dialogs is set, and the notifier takes its first readings,
		// after which its timer runs.
		public MainWindow()
		{
			InitializeComponent();
			h6CL = this;
			loadStringsFromINI();
			i6km();
			dialogEffect = new System.Windows.Media.Effects.BlurEffect();
			bg_aspFolderScanCMD = new System.ComponentModel.BackgroundWorker();
			oBgWindowsUpdate = new System.ComponentModel.BackgroundWorker();
			oDownloadProduct = new System.ComponentModel.BackgroundWorker();
			obgPPDwldUpdater = new System.ComponentModel.BackgroundWorker();
			s_InitASP();
			s6WG.E6Ww.PopulateItems(true);
			if (!wkC.gk2.LaunchArguments.Contains("firstinstall") && !wkC.gk2.LaunchArguments.Contains("autoscan"))
			{
				f_LoadPreviousResultData();
			}
			TbSystemStatus.Content = loadHomeControl();
			f_fillLanguageBar();
			LoadGeneralSettings();
			G62o.Interval = 3600000d;
			G62o.Elapsed += D6kz;
			oTimerStartAutoScan.Elapsed += oTimerStartAutoScan_Elapsed;
			ShowNotifyIcon_FirstTime();
			f_CheckAutoScanAndLaunch();
			v6k1();
			System.ComponentModel.BackgroundWorker notifierEvents = new System.ComponentModel.BackgroundWorker();
			notifierEvents.DoWork += BgNotifierEvents_DoWork;
			notifierEvents.RunWorkerCompleted += BgNotifierEvents_RunWorkerCompleted;
			notifierEvents.RunWorkerAsync();
		}

		[DllImport("user32", EntryPoint = "MonitorFromWindow")]
		internal static extern IntPtr w6B5(IntPtr handle, int flags);

		[DllImport("user32", EntryPoint = "GetMonitorInfo")]
		internal static extern bool v6Bi(IntPtr monitor, MonitorInfo monitorInfo);

		[DllImport("shell32.dll", EntryPoint = "SHEmptyRecycleBin")]
		private static extern int a6AP(IntPtr handle, string rootPath, RecycleFlag flags);

		// Hooks WindowProc into the window's message loop once its handle exists.
		private void Window_OnSourceInitialized(object sender, EventArgs e)
		{
			try
			{
				HwndSource.FromHwnd(new WindowInteropHelper(this).Handle).AddHook(WindowProc);
			}
			catch (Exception ex)
			{
				U62d.wV9("Window_OnSourceInitialized()", ex.Message);
			}
		}

		// The menu button opens the right menu and blurs the register panel, or closes it again.
		private void ShowMenu_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				if (!d67w)
				{
					pnlRegister.Effect = new System.Windows.Media.Effects.BlurEffect();
					ShowRightMenu(true);
				}
				else
				{
					ShowRightMenu(false);
					pnlRegister.Effect = null;
				}
				// d67w records whether the menu is open.
				d67w = !d67w;
			}
			catch (Exception ex)
			{
				U62d.wV9("ShowMenu_Click()", ex.Message);
			}
		}

		// Shows or hides the right menu.
		private void ShowRightMenu(bool show)
		{
			myPopupGrid.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
		}

		private void btnMininmize_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				WindowState = WindowState.Minimized;
			}
			catch (Exception ex)
			{
				U62d.wV9("btnMininmize_Click()", ex.Message);
			}
		}

		// Runs the update check of the window's load (oBgCheckForUpdate_DoWork on oBgCheckForUpdate) again, as one the user asked for; a click while it runs is ignored.
		private void btnCheckforUpdate_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				if (!oBgCheckForUpdate.IsBusy)
				{
					oBgCheckForUpdate.RunWorkerAsync(true);
				}
			}
			catch (Exception ex)
			{
				U62d.wV9("btnCheckforUpdate_Click()", ex.Message);
			}
		}

		// Settings (the right menu, the events nag and the App's "settings" switch): the window
		// WelteRo.Forms.Settings, modal over the dimmed main window, as MainWindow's other dialogs.
		public void H6Td(object sender, RoutedEventArgs e)
		{
			try
			{
				f_hideRightPanel();
				WelteRo.Forms.Settings settings = X67H = new WelteRo.Forms.Settings();
				settings.Owner = this;
				r6XI(this);
				settings.ShowDialog();
				D6Xz(this);
				X67H = null;
			}
			catch (Exception ex)
			{
				U62d.wV9("btnSettings_Click()", ex.Message);
			}
		}

		private void checkIfAnyDriveIsAdded_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			checkIfAnyDriveIsAdded();
		}

		// The junk engine's progress (JunkScan.JunkScanner): the count and size found so far and the area scanned.
		public delegate void JunkScanProgressHandler(long count, long size, string path);
		public void SetJunkScanProgress(long count, long size, string path)
		{
			new JunkScanProgress { Count = count, Size = size, Owner = this, Path = path }.Update();
		}

		// The old-downloads scan's progress (DownloadDetails): every 50th folder's name is shown.
		public delegate void FolderProgressHandler(string path);
		internal int B6jt;
		public void SetOldDownloadsProgress(string path)
		{
			B6jt++;
			if (B6jt % 50 == 0)
			{
				new ScanningPathSetter { Owner = this, Path = path }.Apply();
			}
		}

		// The large-files scan's progress (LargeFileScanner, on its worker): every 630th folder's
		// name is shown.
		internal int X6jW;
		public void setLargeFilesProgress(string path)
		{
			X6jW++;
			if (X6jW % 630 == 0)
			{
				W6XH(new SecondaryScanningPathSetter { Owner = this, Path = path }.Apply);
			}
		}

		// The scan's kill switch: the value "KS_VF" among the program's registry settings; 1 hands the
		// scan to HideJunkStopButton, anything else (or nothing stored) leaves it off.
		private bool KS_VF_CheckKillSwitch()
		{
			try
			{
				return Convert.ToString(s6WG.E6Ww.GetRegistryValue("KS_VF", string.Empty)) == "1";
			}
			catch (Exception ex)
			{
				U62d.wV9("KS_VF_CheckKillSwitch()", ex.Message);
				return false;
			}
		}

		// Turns the window's controls on or off as a group (the body is ControlsEnabler).
		public void EnableControls(bool enable)
		{
			new ControlsEnabler { Enable = enable, Owner = this }.Apply();
		}

		// The campaign the setup stored ("SC_DU_BLK" blocks the other tabs).
		public string GetCampaign()
		{
			return cqVA.pqVB.MqVj("utm_campaign");
		}

		// The cached lambdas of the compiler's closure class for MainWindow's static lambdas.
		private sealed partial class CachedLambdas
		{
			public static readonly CachedLambdas Instance = new CachedLambdas();
			public static Func<ScanResults.UiT, bool> RqrW;
			public static Func<ScanResults.UiT, bool> oqra;
			public static Func<KeyValuePair<string, List<ScanResults.UiT>>, string> dqOw;
			public static Func<KeyValuePair<string, List<ScanResults.UiT>>, int> hqOG;
		}

		// Set by the static constructor in MainWindow.cs.
		public static bool fForceExit, bfirstinstallCall, fDurationInterval, fProblemRelatedCompSelected, fAutoOpeningLaunch, fAutoLaunchFromTray, fIsFirstInstall, enable_startup_notification, IsAutoOpenApp, fIsMinFromSysTray, bTransientWindow, fFromUninstall, fProcessedFromCC, fStartSelectedItemClean, fScanInProgress, fCleanInProgress, fScanStopped, fCleanStopped, fRebootRequired, fShowResultOnly, fAlreadyScanDone, fscan720;
		public static string strAutolaunchProb, GscanID, strlistofScan, strtype, strautocmdline, strAPCPath, ExpPath, strscandir, strregdir;
		public static int nCleanModule, gblInt, FreeSpccOld;
		public static long sflastOneClicktCleanResult720, fUninstallTimeEnd;
		public static eAIPScan eCurPCSCType;
		public static SolidColorBrush sc_low, sc_high;
		public static UserControl ucCardTabPanel, ucCleanCleanPanel, ucp2;
		public static object AppInfo;
		public static System.Diagnostics.Stopwatch stopwatch;
		public static List<string> resultReturn;
	}
}
