/*
 * Code-behind for the main WPF window. The constructor gives every field a default, builds the
 * XAML components and registers the window as the static Instance. It then starts one background
 * thread and runs a long setup sequence on the calling thread. That sequence reads install markers
 * from gPCY.LPC3.tPCQ, writes a scan-status value, starts a refresh timer, loads localized
 * captions and sets config flags that depend on the license. A second, named thread fills
 * entryList and finishes the startup work. The other methods choose an offer dialog or message,
 * localize the tab headers and set shared flags on gPkG.GPkA; each catch logs through Log.gek
 * under the method's name.
 */
using AVo;
using azS;
using ieA;
using Microsoft.Win32;
using WelteRo.Forms;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DrariVo
{
    public partial class MainWindow : Window
    {
        private bool loadedFlag;
        private QP0q.kP0v view1;
        private WPpH.zPpd view2;
        private sPpA.lPpt listPage1;
        private sPpA.lPpt listPage2;
        private sPpA.lPpt listPage3;
        private sPpA.lPpt listPage4;
        private sPpA.lPpt listPage5;
        private sPpA.lPpt listPage6;
        private LPpX.mPpN detailPage1;
        private LPpX.mPpN detailPage2;
        private CP02.PP0C view3;
        private rP9z.WP9h view4;
        private MPKr.dPKI view5;
        private KPpa.fPp4 view6;
        private VPFX.UCRecycleBin view7;
        private GPp0.iPpM view8;
        private UPp8.hPpw view9;
        private kPpe.FPpr view10;
        private sPpf.QPpk view11;
        private nP0X.BP0N view12;
        private CP01.rP0O view13;
        private gPjr.pPjI view14;
        private cPjX.aPjN view15;
        private Settings settingsWindow;
        private List<lP3f.LP3k> entryList;
        private ScanTypeArea scanTypeArea;
        public static BELVELIO.AHB SharedHandler;
        private BackgroundWorker worker1;
        private BackgroundWorker worker2;
        private BackgroundWorker worker3;
        private BackgroundWorker worker4;
        private eScannerCategory scannerCategory;
        private BackgroundWorker worker5;
        private BackgroundWorker worker6;
        private BackgroundWorker worker7;
        public DateTime TimeStamp;
        internal fz6 config;
        private static bool staticFlag1;
        private static bool staticFlag2;
        private string currentDate;
        private bool flag2;
        private int counter1;
        private string text1;
        private static bool staticFlag3;
        private static bool staticFlag4;
        private static bool staticFlag5;
        /// <summary>
        /// Logger used by every catch block in this class part. It is created in the constructor
        /// before InitializeComponent, so a failure anywhere in the constructor's try block can
        /// still be logged.
        /// </summary>
        public yet Log;
        private static bool staticFlag6;
        private OPjk.BPjG dialog1;
        private OPjk.BPjG dialog2;
        private OPjk.BPjG dialog3;
        private OPjk.BPjG dialog4;
        private BackgroundWorker worker8;
        private rPLx.dPLD form1;
        private rPLx.dPLD form2;
        private rPLx.dPLD form3;
        private WPjb.IPjE form4;
        private hPav.BPa8 form5;
        private uPLj.VPLn form6;
        private qPLl.lPLa form7;
        private uPLp.nPLF form8;
        private zP4f.QP4k form9;
        private mPsN.DPso form10;
        private frmUpdateOffer_PR photosRecoveryOffer;
        private frmUpdateOffer_AIP identityProtectionOffer;
        private tPsG.EPsA downloadWindow;
        private gPsv.SPs8 form11;
        internal System.Timers.Timer timer1;
        internal System.Timers.Timer timer2;
        /// <summary>
        /// Created with the other fields. Its Interval and Elapsed handler are set during
        /// construction, and it is enabled only after the strings are loaded. System.Timers.Timer
        /// raises Elapsed on a thread-pool thread, not on the WPF dispatcher thread.
        /// </summary>
        internal System.Timers.Timer refreshTimer;
        private System.Windows.Threading.DispatcherTimer dispatcherTimer1;
        private System.Windows.Threading.DispatcherTimer dispatcherTimer2;
        public DPkW.dPGz Engine;
        private RPa2.SPaC form12;
        public static string SharedText1;
        public static string SharedText2;
        public static string SharedText3;
        public static string SharedText4;
        public static H1A.M1t.eASPScan AspScanState;
        public static eAIPScan AipScanState;
        private static SolidColorBrush brush1;
        private Brush accentBrush;
        private static SolidColorBrush defaultBrush;
        private Brush tabBrush1;
        private Brush tabBrush2;
        private Brush tabBrush3;
        public bool StateFlag;
        private Stopwatch stopwatch1;
        private static int elapsed1;
        private Stopwatch stopwatch2;
        private static int elapsed2;
        private Stopwatch stopwatch3;
        private static int elapsed3;
        private Stopwatch stopwatch4;
        private static int elapsed4;
        private Stopwatch stopwatch5;
        private static int elapsed5;
        private static string text2;
        /// <summary>
        /// Static handle to the constructed window. It is set right after InitializeComponent and
        /// before the first startup thread starts, and it stays unset if InitializeComponent
        /// throws.
        /// </summary>
        public static MainWindow Instance;
        private kP3j.tP3n.bEjY handler2;
        private kP3j.tP3n.WEj3 handler1;
        public static CE0N CleanerImpactInfo;
        public static WE0K SecurityImpactInfo;
        private bool flag3;
        private ImageSource windowIcon;
        public static readonly DependencyProperty StateProperty;
        public System.Windows.Threading.DispatcherTimer UiTimer;
        public static bool SharedFlag1;
        private Window popupWindow;
        private System.Windows.Forms.NotifyIcon trayIcon;
        private int count1;
        private int count2;
        private int count3;
        private int count4;
        private ObservableCollection<VEMP> items;
        public static Stopwatch SharedStopwatch;
        public static List<string> SharedList;
        /// <summary>
        /// Starts true and is cleared by the first startup thread. When that thread runs from the
        /// constructor it still reads true, so gPCY.LPC3.VPCR is not called on that path.
        /// </summary>
        private bool isFirstRun;
        public static H1A.M1t.eASPScanType AspScanType;
        public static string SharedText5;
        private static bool staticFlag7;
        public static Njt.Lj7 SharedObject;
        private static int staticCount1;
        public static string SharedText6;
        public static string SharedText7;
        private bool flag4;
        private BackgroundWorker worker9;
        private ert.gr7 helper1;
        private DataTable table1;
        private static bool staticFlag8;
        private O0X.M0N appInfo;
        public Dictionary<string, List<U6X.x6N>> ResultMap;
        public static bool SharedFlag2;
        private bool flag5;
        private bool flag6;
        private static bool staticFlag9;
        public static bool SharedFlag3;
        private static bool staticFlag10;
        private static bool staticFlag11;
        private static bool staticFlag12;
        private static bool staticFlag13;
        private static bool staticFlag14;
        private static bool staticFlag15;
        /// <summary>
        /// Set by the second startup thread to itself, so other code can reach the running
        /// "CreateIni()" thread.
        /// </summary>
        public Thread WorkerThread;
        public Thread SecondThread;
        public static string SharedText8;
        private static long staticSize1;
        private ArrayList list1;
        private ArrayList list2;
        public static SCAction CurrentAction;
        public static APCAction CurrentAppAction;
        private bool flag7;
        private List<PEMH> entries;
        private ArrayList list3;
        private static long staticSize2;
        public static bool SharedFlag4;
        private Dictionary<string, List<FileInfo>> fileMap1;
        private Dictionary<string, List<tPXA.PPXt>> entryMap;
        private Dictionary<string, List<FileInfo>> fileMap2;
        public eRCPScanArea RescueScanArea;
        private static int staticCount2;
        public static int SharedCount1;
        public static bool SharedFlag5;
        private System.Timers.Timer timer3;
        private System.Timers.Timer timer4;
        public static string SharedText9;
        public static int SharedCount2;
        public static int SharedCount3;
        public nEKT StateA;
        public nEKT StateB;
        public DriveInfo[] Drives;
        public DriveInfo[] SelectedDrives;
        private BackgroundWorker worker10;
        private ArrayList list4;
        private ArrayList list5;
        private List<iEKV> records1;
        private List<iEKV> records2;
        private DataTable table2;
        private static string text3;
        internal Grid Grid;
        internal Grid gridlefttop;
        internal Button btnShowMenu;
        internal Button menu;
        internal Button btnSettings;
        internal Button btnMininmize;
        internal Button btnClose;
        internal StackPanel spMainTabControl;
        internal TabControl APCTabControl;
        internal TabItem TbCCHead;
        internal TabItem TbSystemStatus;
        internal TabItem TbOneClickCare;
        internal TabItem TbJunkCleaner;
        internal TabItem TbTempFiles;
        internal TabItem TbRecycleBin;
        internal TabItem TbInvalidRegistry;
        internal TabItem TbManagerHead;
        internal TabItem TbStartup;
        internal TabItem TbUninstall;
        internal TabItem TbOldDownloadedFiles;
        internal TabItem TbSecurityHead;
        internal TabItem TbMalwareProtection;
        internal TabItem TbIdentityProtection;
        internal TabItem TbRescueCentre;
        internal TabItem RegisteredFooterPanel;
        internal Image TxtRegisteredIcon;
        internal TextBlock TxtRegisteredVersion;
        internal TabItem TbUnlockNow;
        internal DockPanel dpFullScreen;
        internal Image tbDrarotecLogo;
        internal StackPanel pnlTitleHeader;
        internal StackPanel pnlRegister;
        internal StackPanel pnlNotRegister;
        internal Image proFeatures;
        internal TextBlock TbASPHead_Free;
        internal TextBlock TbASPHead_Free2;
        internal TextBlock TbAIPHead_Free;
        internal TextBlock TbAIPHead_Free2;
        internal TextBlock TxtUnlockNow;
        internal Button btnBuyNow;
        internal TextBlock btnBuyNowText;
        internal StackPanel pnlIsRegister;
        internal TextBlock chkforupdate;
        internal TextBlock TxtUnlockNow2;
        internal Button btnBuyNowText_New;
        internal TextBlock btnBuyNowText1;
        internal StackPanel pnlRightMenu;
        internal Grid myPopupGrid;
        internal Grid propertiesPanel;
        internal TextBlock tbSettings;
        internal Button btnSetting;
        internal TextBlock tbRegisterNow;
        internal Button btnRegisternow;
        internal TextBlock tbStartup;
        internal Button btnStartupManager;
        internal TextBlock tbODFromSet;
        internal Button btnODFromSettings;
        internal TextBlock tbUninsFromSet;
        internal Button btnUninsFromSettings;
        internal Button btnWebsite;
        internal TextBlock tbAboutUs;
        internal Button btnAboutUs;
        internal TextBlock tbCheckforupdate;
        internal Button btnCheckforUpdate;
        internal TextBlock tbTechnialSupport;
        internal Button btnTechnicalSupport;
        internal StackPanel pnlSettingUK;
        internal TextBlock tbfaq;
        internal Button btnFaq;
        internal Border Splash;

        [DllImport("user32", EntryPoint = "GetMonitorInfo")]
        internal static extern bool GetMonitorInfo(IntPtr monitor, pE0I monitorInfo);

        [DllImport("user32", EntryPoint = "MonitorFromWindow")]
        internal static extern IntPtr MonitorFromWindow(IntPtr handle, int flags);

        [DllImport("shell32.dll", EntryPoint = "SHEmptyRecycleBin")]
        private static extern int SHEmptyRecycleBin(IntPtr handle, string rootPath, RecycleFlag flags);

        public MainWindow()
        {
// Explicit defaults for the fields. These assignments run before InitializeComponent and before
// either startup thread, so the collections, timers, Log, config and Engine already exist when
// those steps use them.
this.loadedFlag = false;
this.view1 = null;
this.view2 = null;
this.listPage1 = null;
this.listPage2 = null;
this.listPage3 = null;
this.listPage4 = null;
this.listPage5 = null;
this.listPage6 = null;
this.detailPage1 = null;
this.detailPage2 = null;
this.view3 = null;
this.view4 = null;
this.view5 = null;
this.view6 = null;
this.view7 = null;
this.view8 = null;
this.view9 = null;
this.view10 = null;
this.view11 = null;
this.view12 = null;
this.view13 = null;
this.view14 = null;
this.view15 = null;
this.settingsWindow = null;
this.entryList = new List<lP3f.LP3k>();
this.scanTypeArea = MainWindow.ScanTypeArea.None;
this.worker1 = new BackgroundWorker();
this.worker2 = new BackgroundWorker();
this.worker3 = new BackgroundWorker();
this.worker4 = null;
this.worker5 = new BackgroundWorker();
this.worker6 = new BackgroundWorker();
this.worker7 = new BackgroundWorker();
this.config = new fz6();
this.currentDate = string.Empty;
this.flag2 = false;
this.counter1 = 0;
this.text1 = string.Empty;
this.Log = new yet();
this.dialog1 = null;
this.dialog2 = null;
this.dialog3 = null;
this.dialog4 = null;
this.worker8 = null;
this.form1 = null;
this.form2 = null;
this.form3 = null;
this.form4 = null;
this.form5 = null;
this.form6 = null;
this.form7 = null;
this.form8 = null;
this.form9 = null;
this.form10 = null;
this.photosRecoveryOffer = null;
this.identityProtectionOffer = null;
this.downloadWindow = null;
this.form11 = null;
this.timer1 = new System.Timers.Timer();
this.timer2 = new System.Timers.Timer();
this.refreshTimer = new System.Timers.Timer();
this.dispatcherTimer1 = null;
this.dispatcherTimer2 = null;
this.Engine = new DPkW.dPGz();
this.form12 = null;
// BrushConverter.ConvertFrom returns object, so the parsed hex color is cast to SolidColorBrush.
this.accentBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#0063d2");
// All three tab brushes take the same reference that the static defaultBrush holds at construction
// time.
this.tabBrush1 = MainWindow.defaultBrush;
this.tabBrush2 = MainWindow.defaultBrush;
this.tabBrush3 = MainWindow.defaultBrush;
this.StateFlag = false;
this.stopwatch1 = new Stopwatch();
this.stopwatch2 = new Stopwatch();
this.stopwatch3 = new Stopwatch();
this.stopwatch4 = new Stopwatch();
this.stopwatch5 = new Stopwatch();
this.flag3 = false;
// Relative URI for the window icon. It is assigned to base.Icon later in the constructor.
this.windowIcon = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Images\\select-tab.png", UriKind.Relative));
this.UiTimer = null;
this.popupWindow = null;
this.trayIcon = new System.Windows.Forms.NotifyIcon();
this.count1 = 0;
this.count2 = 0;
this.count3 = 0;
this.count4 = 0;
this.isFirstRun = true;
this.worker9 = new BackgroundWorker();
this.helper1 = null;
this.table1 = new DataTable();
this.appInfo = new O0X.M0N();
this.ResultMap = new Dictionary<string, List<U6X.x6N>>();
this.flag5 = false;
this.flag6 = false;
this.list1 = new ArrayList();
this.list2 = new ArrayList();
this.flag7 = false;
this.entries = new List<MainWindow.PEMH>();
this.list3 = new ArrayList();
this.fileMap1 = new Dictionary<string, List<FileInfo>>();
this.entryMap = new Dictionary<string, List<tPXA.PPXt>>();
this.fileMap2 = new Dictionary<string, List<FileInfo>>();
this.RescueScanArea = MainWindow.eRCPScanArea.Scan;
this.timer3 = new System.Timers.Timer();
this.timer4 = new System.Timers.Timer();
this.StateA = new MainWindow.nEKT();
this.StateB = new MainWindow.nEKT();
this.SelectedDrives = null;
this.worker10 = new BackgroundWorker();
this.list4 = null;
this.list5 = null;
this.records1 = new List<MainWindow.iEKV>();
this.records2 = new List<MainWindow.iEKV>();
this.table2 = null;
// All setup runs in one try. An exception at any step skips every later step, including the start
// of the second thread, and is only logged under "MainWindow()".
try
{
this.InitializeComponent();
MainWindow.Instance = this;
// Runs QPpi and FP2F in parallel with the rest of the constructor. No synchronization is shown, so
// these calls may finish before or after the UI steps that follow.
new Thread(delegate ()
{
if (!isFirstRun)
{
gPCY.LPC3.VPCR();
}
isFirstRun = false;
QPpi();
FP2F();
}).Start();
this.BP2k();
this.view15 = new cPjX.aPjN();
// ToShortDateString uses the current culture's format, so this string's layout depends on the
// user's regional settings.
this.currentDate = DateTime.Now.ToShortDateString();
MainWindow.CurrentAction = MainWindow.SCAction.None;
// Delegates bound to pPRH and ePRD are stored in fields, so the same instances can be passed on
// later.
this.handler1 = new kP3j.tP3n.WEj3(this.pPRH);
this.handler2 = new kP3j.tP3n.bEjY(this.ePRD);
this.APVv();
// Written as a String value at every start, which resets "ALLScanStatus" to "0".
gPCY.LPC3.YPCM("ALLScanStatus", "0", RegistryValueKind.String);
base.Icon = this.windowIcon;
List<string> lPC = gPCY.LPC3.tPCQ;
// Null-safe count: if tPCQ is null or empty, gVH.uv8 is not refreshed here and keeps whatever it
// held before.
if (((lPC != null) ? lPC.Count : 0) > 0)
{
// ToList builds a new list, so later changes to tPCQ do not show up in uv8.
gVH.uv8 = (from s in gPCY.LPC3.tPCQ
select s).ToList<string>();
if (gVH.uv8.Contains("firstinstall"))
{
gPkG.GPkA.pPc7 = true;
// UTC tick count (100-nanosecond units) turned into a decimal string and handed to the static
// fz6.cPWk.
string text = DateTime.UtcNow.Ticks.ToString();
fz6.cPWk(text);
// Two local-time stamps: day-month-year joined by dashes, and a compact ddMMyyyy with 24-hour
// time.
this.config.UPWV(DateTime.Now.ToString("dd-MM-yyyy"));
this.config.MPWR(DateTime.Now.ToString("ddMMyyyy HH:mm:ss"));
ePh9.uPhg.PPhn();
// RvT is replaced only when Mf6() holds and GwC() is non-zero. GwC is called twice, once to test
// and once to store.
if (gVH.fvJ.Mf6() && gVH.GwC() != 0)
{
gVH.RvT = gVH.GwC();
}
}
// A separate if, not an else. When both "firstinstall" and "afterupdate" are present, both blocks
// run.
if (gVH.uv8.Contains("afterupdate"))
{
gPkG.GPkA.CPiR(DateTime.Now.ToString("dd-MM-yyyy"));
this.APVb(null);
}
}
// MP2i is skipped when either "firstinstall" or "autoscan" appears in uv8.
if (!gVH.uv8.Contains("firstinstall") && !gVH.uv8.Contains("autoscan"))
{
this.MP2i();
}
this.TbSystemStatus.Content = this.QPqP();
this.rP2H();
if (this.refreshTimer == null)
{
this.refreshTimer = new System.Timers.Timer();
}
// Interval is in milliseconds. System.Timers.Timer rejects a zero or negative value with
// ArgumentException, which the outer catch would log, and the remaining setup would be skipped.
this.refreshTimer.Interval = (double)gPkG.GPkA.bPc6;
// The handler is attached before Enabled is set further down, so no tick can arrive before the
// localized strings are loaded.
this.refreshTimer.Elapsed += this.lP2D;
this.loadUtilityKitControl();
this.BPBm();
this.rP2o();
this.LoadStringsFromIni();
this.refreshTimer.Enabled = true;
this.ChangeIcon(Convert.ToInt32(gPkG.GPkA.HPcB));
this.NPq5();
this.hP2L(gPkG.GPkA.UPcS);
// Both impact-info objects are static and shared. The two scan-area labels get " :" appended to
// the localized text, while the header and impact strings are used as loaded.
MainWindow.CleanerImpactInfo = new MainWindow.CE0N();
MainWindow.CleanerImpactInfo.zEKP(hPGs.BPGj.LoadString("IDS_SCAN_AREA_IMPACT_HEADER"));
MainWindow.CleanerImpactInfo.eE07(hPGs.BPGj.LoadString("IDS_MSG_Junk_and_Privacy_Scan") + " :");
MainWindow.CleanerImpactInfo.NE0i(hPGs.BPGj.LoadString("IDS_MSG_Invalid_Registry_Scan") + " :");
MainWindow.CleanerImpactInfo.JE0G(hPGs.BPGj.LoadString("IDS_SCAN_AREA_SC_IMPACT"));
MainWindow.CleanerImpactInfo.jE0h(hPGs.BPGj.LoadString("IDS_SCAN_AREA_RC_IMPACT"));
MainWindow.SecurityImpactInfo = new MainWindow.WE0K();
MainWindow.SecurityImpactInfo.VE0L(hPGs.BPGj.LoadString("IDS_SCAN_AREA_IMPACT_HEADER"));
MainWindow.SecurityImpactInfo.ScanArea = hPGs.BPGj.LoadString("IDS_MSG_Malware_Scan") + " :";
MainWindow.SecurityImpactInfo.ME0s(hPGs.BPGj.LoadString("IDS_WEB_PROTECTION") + " :");
MainWindow.SecurityImpactInfo.SE09(hPGs.BPGj.LoadString("IDS_SCAN_AREA_SP_IMPACT"));
MainWindow.SecurityImpactInfo.QE0l(hPGs.BPGj.LoadString("IDS_SCAN_AREA_WP_IMPACT"));
this.UpdateFooter();
this.OnlyScan25PerAreas();
this.cP26();
this.zP8x();
this.config.oPPZ(0);
// Runs only when NEDg.oED9() is false. Each branch calls its setters only when aPEu() returns "1":
// FullTrial calls six (zPPG through mPE5), NL_ONE_TIME_EMAIL_REGISTER calls five (no mPE5), and
// any other type calls four (zPPG, RPPi, TPPh, xPP7).
if (!gPkG.GPkA.NEDg.oED9())
{
H1A.M1t.eSetupType eSetupType = gPkG.GPkA.uPf9();
if (eSetupType == H1A.M1t.eSetupType.FullTrial)
{
if (this.config.aPEu() == "1")
{
this.config.zPPG(1);
this.config.RPPi(1);
this.config.TPPh(1);
this.config.xPP7(1);
this.config.aPEP(1);
this.config.mPE5(1);
}
}
else if (eSetupType == H1A.M1t.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
{
if (this.config.aPEu() == "1")
{
this.config.zPPG(1);
this.config.RPPi(1);
this.config.TPPh(1);
this.config.xPP7(1);
this.config.aPEP(1);
}
}
else if (this.config.aPEu() == "1")
{
this.config.zPPG(1);
this.config.RPPi(1);
this.config.TPPh(1);
this.config.xPP7(1);
}
// Checked apart from aPEu, so uP2E is set for this setup type even when the config value is not
// "1".
if (eSetupType == H1A.M1t.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
{
gPCY.LPC3.uP2E = true;
}
}
this.jP2n();
// Second startup thread. Its Name is set in the object initializer before Start, and the thread
// stores itself in WorkerThread.
new Thread(delegate ()
{
this.WorkerThread = Thread.CurrentThread;
try
{
// Replaces the list with a fresh one before fze fills it through the ref parameter.
this.entryList = new List<lP3f.LP3k>();
new fzc.fze().fze(ref this.entryList);
L9H.L9l.Qfn();
if (gPCY.LPC3.fP1I)
{
// Polls CPHb every 2000 ms with no timeout, so this thread stays here until the flag becomes true.
while (!gPCY.LPC3.CPHb)
{
Thread.Sleep(2000);
}
// Works on the shared list itself, not a copy. It is cleared and refilled with exactly two
// entries, labelled PPqW.Ok and PPqW.Yes, each false with 0.0.
List<Tuple<bool, string, double>> liRemvalDetails = gPkG.GPkA.liRemvalDetails;
liRemvalDetails.Clear();
liRemvalDetails.Add(new Tuple<bool, string, double>(false, MainWindow.PPqW.Ok, 0.0));
liRemvalDetails.Add(new Tuple<bool, string, double>(false, MainWindow.PPqW.Yes, 0.0));
// Each element equal to "menu_rescue_centre=1" triggers its own rPB5 call, so a duplicate entry
// queues the PPsN call again.
for (int j = 0; j < gPCY.LPC3.yPCr.Count; j++)
{
if (gPCY.LPC3.yPCr[j] == "menu_rescue_centre=1")
{
this.rPB5(delegate ()
{
PPsN.pPsN.pPsN(this.Log);
});
}
}
// BPHC is inserted into the localized template's placeholder before the message is passed to EWg.
this.EWg(string.Format(hPGs.BPGj.LoadString("IDS_STR_LR_REPAIRED_PRIVACYISSUES"), gPCY.LPC3.BPHC));
}
}
catch (Exception ex)
{
this.Log.gek("InstallMissSoftware()", ex.Message);
}
// These three calls sit after the try/catch, so they run whether or not the inner block failed.
this.CP2u();
this.PPBa();
this.GP2O();
})
{
Name = "CreateIni()"
}.Start();
}
catch (Exception ex2)
{
this.Log.gek("MainWindow()", ex2.Message);
}
}

        public void ShowOfferPR()
        {
            // Default state, overwritten by the out parameter of UPRz.
            p6u.m6y.PBInstalledState pbinstalledState = p6u.m6y.PBInstalledState.NotInstalled;
            bool flag = false;
            try
            {
                // iPAd() is called twice: first to rule out null, then to read the language. flag
                // is set only on an exact, case-sensitive match with "en", whereas
                // LoadStringsFromIni lowercases before comparing.
                if (IPAP.LPAW.iPAd() != null && IPAP.LPAW.iPAd().VPAI().ToString() == "en")
                {
                    flag = true;
                }
                this.UPRz(out pbinstalledState);
                // The non-short-circuit & evaluates both operands. The offer appears only when the
                // product is not installed and the language matched; otherwise the message box
                // below is shown.
                if (pbinstalledState == p6u.m6y.PBInstalledState.NotInstalled & flag)
                {
                    this.photosRecoveryOffer = new frmUpdateOffer_PR();
                    // Cleared before the modal dialog opens, so only the dialog setting it to true
                    // leads to the download path.
                    this.photosRecoveryOffer.DownloadOffer = false;
                    // uPBV(this) runs before the dialog. JPBR(this) runs only when the offer is
                    // declined; the download path does not call it here.
                    MainWindow.uPBV(this);
                    this.photosRecoveryOffer.Activate();
                    // ShowDialog blocks until the offer window closes, and DownloadOffer is read
                    // afterwards.
                    this.photosRecoveryOffer.ShowDialog();
                    if (this.photosRecoveryOffer.DownloadOffer)
                    {
                        // The download window is modeless and owned by this window. InstallNowLink
                        // is called right after it is shown.
                        this.downloadWindow = new tPsG.EPsA();
                        this.downloadWindow.lblAppName.Text = "Photos Recovery";
                        this.downloadWindow.Owner = this;
                        this.downloadWindow.Activate();
                        this.downloadWindow.Show();
                        this.InstallNowLink();
                    }
                    else
                    {
                        MainWindow.JPBR(this);
                    }
                }
                else
                {
                    // Reached when the installed-state check reports anything other than
                    // NotInstalled, or when the language is not "en".
                    LPH3.EPHJ.aPHa(this, hPGs.BPGj.LoadString("IDC_BC_PRODUCTUPDATE"), gPkG.GPkA.KPfb(), MessageBoxButton.OK, LPH3.EPHJ.MessageBoxImage.Asterisk, false);
                }
            }
            catch (Exception ex)
            {
                this.Log.gek("Show_OfferPR()", ex.Message);
            }
        }
        private void LoadStringsFromIni()
        {
            try
            {
                // All captions are set inside one try. If one lookup or assignment throws, the
                // captions after it keep their XAML values.
                this.TbCCHead.Header = hPGs.BPGj.LoadString("IDS_STR_CLEANER");
                this.TbSystemStatus.Header = hPGs.BPGj.LoadString("IDS_STR_SYSTEM_STATUS");
                this.TbOneClickCare.Header = hPGs.BPGj.LoadString("IDS_STR_OCC_HEADING");
                this.TbJunkCleaner.Header = hPGs.BPGj.LoadString("IDS_STR_JC_HEADING");
                this.TbTempFiles.Header = hPGs.BPGj.LoadString("IDS_STR_TEMPFILE_HEADING");
                this.TbRecycleBin.Header = hPGs.BPGj.LoadString("IDS_STR_RB_HEADING");
                this.TbInvalidRegistry.Header = hPGs.BPGj.LoadString("IDS_MSG_RESULT_REPAIR_INVALID_REGISTRY");
                this.TbStartup.Header = hPGs.BPGj.LoadString("IDS_StartupManager");
                this.TbUninstall.Header = hPGs.BPGj.LoadString("IDS_STR_UNINSTALL_HEADING");
                this.TbOldDownloadedFiles.Header = hPGs.BPGj.LoadString("IDS_STR_OD_Caption");
                this.TbSecurityHead.Header = hPGs.BPGj.LoadString("IDS_TEXT_OV_HDR_1");
                this.TbManagerHead.Header = hPGs.BPGj.LoadString("IDS_TEXT_HEADING_MANAGER");
                this.TbMalwareProtection.Header = hPGs.BPGj.LoadString("IDS_STR_SCAN_MALWARE_PROTECTION");
                this.TbIdentityProtection.Header = hPGs.BPGj.LoadString("IDS_STR_AIP_HEADING");
                this.TbRescueCentre.Header = hPGs.BPGj.LoadString("IDS_STR_RESCUE_CENTRE_HEADING");
                // appInfo.tKR() is inserted into the placeholder of the registered-status
                // template.
                this.TxtRegisteredVersion.Text = string.Format(hPGs.BPGj.LoadString("IDS_MAIN_Status_Registered"), this.appInfo.tKR());
                // Clearing first means repeated calls replace the inline text instead of adding to
                // it.
                this.chkforupdate.Inlines.Clear();
                this.chkforupdate.Inlines.Add(hPGs.BPGj.LoadString("IDS_STR_CHECK_FOR_UPDATE"));
                this.TbASPHead_Free.Text = hPGs.BPGj.LoadString("IDS_STR_SCAN_MALWARE_PROTECTION");
                this.TbASPHead_Free2.Text = hPGs.BPGj.LoadString("IDS_STR_ASP_HEAD_2");
                this.TbAIPHead_Free.Text = hPGs.BPGj.LoadString("IDS_STR_AIP_HEADING");
                this.TbAIPHead_Free2.Text = hPGs.BPGj.LoadString("IDS_STR_AIP_HEAD_2");
                this.TxtUnlockNow.Text = hPGs.BPGj.LoadString("IDS_STR_UNLOCK_PRO");
                this.TxtUnlockNow2.Text = hPGs.BPGj.LoadString("IDS_STR_UNLOCK_PRO");
                this.menu.Content = hPGs.BPGj.LoadString("IDS_STR_HEADER_MENU");
                // When rEDl() holds, both buy buttons show the renew caption; otherwise both show
                // the unlock caption.
                if (gPkG.GPkA.NEDg.rEDl())
                {
                    this.btnBuyNowText.Text = hPGs.BPGj.LoadString("IDS_BTN_RENEW_NOW");
                    this.btnBuyNowText1.Text = hPGs.BPGj.LoadString("IDS_BTN_RENEW_NOW");
                }
                else
                {
                    this.btnBuyNowText.Text = hPGs.BPGj.LoadString("IDS_STR_HOME_UNLOCK_TO_PRO");
                    this.btnBuyNowText1.Text = hPGs.BPGj.LoadString("IDS_STR_HOME_UNLOCK_TO_PRO");
                }
                // The menu is collapsed unless the lowercased language equals "en". Nothing here
                // makes it visible again.
                if (IPAP.LPAW.iPAd().VPAI().ToLower() != "en")
                {
                    this.menu.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                this.Log.gek("loadStringsFromINI()", ex.Message);
            }
        }
        public void UpdateFooter()
        {
            try
            {
            }
            catch (Exception ex)
            {
                this.Log.gek("updateFooter()", ex.Message);
            }
        }

        /// <summary>
        /// Get Shownotifier value from the registery
        /// </summary>
        private void SetShowNotifierNag()
        {
            bool flag = false;
            try
            {
                // If the key is missing, Registry.GetValue returns null and Convert.ToString turns
                // that into an empty string, so flag ends up true.
                string strKey = Convert.ToString(Registry.GetValue("HKEY_CURRENT_USER\\Software\\Drarotec\\Notifier", "BaseUID", ""));
                // flag stays false only when BaseUID equals this exact literal. Any other value,
                // or none, makes flag true.
                if (!string.IsNullOrEmpty(strKey) && strKey == "Advanced PC Cleanup")
                {
                    flag = false;
                }
                else
                {
                    flag = true;
                }
                // oPip is cleared when the registry check sets flag or when sEWM() returns false.
                // Otherwise it keeps its prior value.
                if (flag)
                {
                    gPkG.GPkA.oPip = false;
                }
                if (!QPzH.CPzd.sEWM())
                {
                    gPkG.GPkA.oPip = false;
                }
                // The ini file can override a false oPip. For example, if BaseUID differs, oPip
                // becomes false; then an Update.ini with "1" for ngfrmntfr sets it back to true.
                // Any other non-empty value leaves it false, and a missing file or empty value
                // changes nothing.
                if (!gPkG.GPkA.oPip)
                {
                    // Update.ini is looked up in the folder returned by appInfo.vKY().
                    string path = Path.Combine(this.appInfo.vKY(), "Update.ini");
                    if (File.Exists(path))
                    {
                        string value = QPzH.CPzd.KPzc("application", "ngfrmntfr", path);
                        if (!string.IsNullOrEmpty(value))
                        {
                            gPkG.GPkA.oPip = (value == "1");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.Log.gek("setShowNotifierNag()", ex.Message);
            }
        }

        private void OnlyScan25PerAreas()
        {
            try
            {
                // Both the shared flag and config.jPPV are kept in step. They are true when oED9()
                // is false or rEDl() is true, and false only when oED9() is true and rEDl() is
                // false.
                if (!gPkG.GPkA.NEDg.oED9() || gPkG.GPkA.NEDg.rEDl())
                {
                    gPkG.GPkA.ePQ5 = true;
                    this.config.jPPV(true);
                }
                else
                {
                    gPkG.GPkA.ePQ5 = false;
                    this.config.jPPV(false);
                }
            }
            catch (Exception ex)
            {
                this.Log.gek("onlyScan25PerAreas()", ex.Message);
            }
        }
    }
}
