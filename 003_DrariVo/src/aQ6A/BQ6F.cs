/*
 * Builds and starts the main application window. The constructor gives most instance fields a
 * starting value, loads the XAML element tree and publishes the window through the static CQ8R. It
 * then runs a fixed startup sequence: it starts background threads, checks the string list from
 * FQB5.PQBl.AQBs for markers, wires the zQ8h timer, fills localized labels and sets feature values
 * on vQ4R according to the setup type. The last step, jQ6G, reads FQB5.PQBl.dQBu, which that
 * setup-type step may have just set, so the two must run in that order. KQ6Z chooses between an
 * offer dialog and a message box from an installed state, and three Win32 entry points for
 * monitors and the recycle bin are declared at the end.
 */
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
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Microsoft.Win32;

namespace aQ6A
{
public partial class BQ6F:Window, IComponentConnector, IStyleConnector {
  private bool wQ4B;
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
  /// <summary>
  /// From here on, most reference fields start as null and are only filled in later. Code that
  /// reads them must not assume the constructor created them.
  /// </summary>
  private JQXV.PQnz bQ46;
  public static yJE.wJQ JQ4m;
  private MQon.QQo2 RQ41;
  private QQor.PQoa WQ4O;
  private QQor.PQoa uQ4F;
  private QQor.PQoa pQ4A;
  private QQor.PQoa MQ4G;
  private QQor.PQoa WQ4Z;
  private QQor.PQoa AQ4h;
  private uQoN.nQoP UQ4L;
  private uQoN.nQoP gQ44;
  private YQnW.MQnM PQ48;
  private MQrh.PQrZ IQ43;
  private KQXf.wQXU OQ4p;
  private EQoG.AQoA xQ42;
  private fQNN.oQNP BQ4n;
  private LQot.PQoY mQ4X;
  private aQNx.FQNT bQ4P;
  private cQNb.lQNf XQ4N;
  private KQo7.tQoi NQ4o;
  private oQXN.WQXP yQ4a;
  private oQXd.IQXE xQ4r;
  private gQKo.mQKN MQ4K;
  private iQil.TQit uQ4i;
  private WelteRo.Forms.Settings kQ47;
  private List<eQpI.kQpm> xQ4e;
  private BQ6F.ScanTypeArea lQ4D;
  private BackgroundWorker jQ4I;
  private BackgroundWorker CQ4k;
  private BackgroundWorker yQ4w;
  private BackgroundWorker jQ4s;
  private BQ6F.eScannerCategory YQ4j;
  private BackgroundWorker hQ4C;
  private BackgroundWorker zQ4q;
  private BackgroundWorker rQ4J;
  public DateTime XQ4u;
  internal izp.rz3 vQ4R;
  private static bool gQ4v;
  private static bool lQ4U;
  private string iQ4f;
  private bool YQ4b;
  private int tQ4M;
  private string aQ4W;
  private static bool XQ4S;
  private static bool HQ4g;
  private static bool YQ40;
  public lcM.Ucb NQ4T;
  private static bool GQ4x;
  private gQi1.FQi6 QQ4z;
  private gQi1.FQi6 rQ8V;
  private gQi1.FQi6 EQ8Q;
  private gQi1.FQi6 aQ8E;
  private BackgroundWorker JQ8d;
  private RQkK.AQkr rQ8H;
  private RQkK.AQkr QQ8y;
  private RQkK.AQkr IQ89;
  private OQK3.GQK8 IQ8Y;
  private GQe5.jQel MQ8t;
  private QQkp.cQk3 jQ8l;
  private nQkP.uQkX hQ85;
  private XQkL.RQkh eQ8c;
  private IQ7J.wQ7q TQ8B;
  private TQ7Y.WQ79 kQ86;
  private WelteRo.Forms.frmUpdateOffer_PR hQ81;
  private WelteRo.Forms.frmUpdateOffer_AIP HQ8O;
  private qQ7B.LQ7c UQ8F;
  private QQim.gQiD cQ8A;
  /// <summary>
  /// These three System.Timers timers are created in the constructor, so they are never null right
  /// after it. Their Elapsed handlers run on thread-pool threads, not on the WPF dispatcher.
  /// </summary>
  internal System.Timers.Timer cQ8G;
  internal System.Timers.Timer wQ8Z;
  internal System.Timers.Timer zQ8h;
  /// <summary>
  /// These dispatcher timers start as null, unlike the System.Timers timers above.
  /// </summary>
  private DispatcherTimer kQ8L;
  private DispatcherTimer MQ84;
  public OQbf.aQbU QQ88;
  private lQeH.VQed hQ83;
  public static string qQ8p;
  public static string bQ82;
  public static string zQ8n;
  public static string kQ8X;
  public static O8M.a8b.eASPScan RQ8P;
  public static BQ6F.eAIPScan KQ8N;
  private static SolidColorBrush eQ8o;
  private Brush kQ8a;
  private static SolidColorBrush aQ8r;
  private Brush JQ8K;
  private Brush aQ8i;
  private Brush EQ87;
  public bool jQ8e;
  private Stopwatch JQ8D;
  private static int XQ8m;
  private Stopwatch oQ8I;
  private static int yQ8k;
  private Stopwatch aQ8w;
  private static int YQ8s;
  private Stopwatch mQ8j;
  private static int hQ8C;
  private Stopwatch JQ8q;
  private static int mQ8J;
  private static string lQ8u;
  /// <summary>
  /// Static reference to the most recently constructed window. The constructor sets it only after
  /// InitializeComponent returns, so if that throws it keeps its previous value.
  /// </summary>
  public static BQ6F CQ8R;
  private QQpZ.DQpG.fEKF nQ8v;
  private QQpZ.DQpG.jEKO SQ8U;
  public static BQ6F.EEnm hQ8f;
  public static BQ6F.bEnZ NQ8b;
  /// <summary>
  /// Starts as false in the constructor. jQ6G reads it together with FQB5.PQBl.dQBu to decide
  /// whether to skip its deferred action.
  /// </summary>
  private bool XQ8M;
  private ImageSource QQ8W;
  public static readonly DependencyProperty DQ8S;
  public DispatcherTimer BQ8g;
  public static bool FQ80;
  private Window PQ8T;
  private System.Windows.Forms.NotifyIcon BQ8x;
  private int bQ8z;
  private int EQ3V;
  private int IQ3Q;
  private int RQ3E;
  private ObservableCollection<BQ6F.jEpb> VQ3d;
  public static Stopwatch zQ3H;
  public static List<string> GQ3y;
  private bool QQ39;
  public static O8M.a8b.eASPScanType mQ3Y;
  public static string YQ3t;
  private static bool HQ3l;
  public static iim.YiD IQ35;
  private static int xQ3c;
  public static string SQ3B;
  public static string IQ36;
  /// <summary>
  /// Hidden from debugger variable windows by the attribute, as is the handler field further down.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private bool dQ31;
  private BackgroundWorker GQ3O;
  private M5b.t5f NQ3F;
  private DataTable nQ3A;
  private static bool XQ3G;
  private pXU.mXv PQ3Z;
  public Dictionary<string, List<jIe.sI7>> IQ3h;
  public static bool rQ3L;
  private bool gQ34;
  private bool RQ38;
  private static bool iQ33;
  public static bool EQ3p;
  private static bool qQ32;
  private static bool WQ3n;
  private static bool dQ3X;
  private static bool OQ3P;
  private static bool yQ3N;
  private static bool KQ3o;
  public System.Threading.Thread DQ3a;
  public System.Threading.Thread zQ3r;
  public static string qQ3K;
  private static long XQ3i;
  private ArrayList dQ37;
  private ArrayList dQ3e;
  public static BQ6F.SCAction nQ3D;
  public static BQ6F.APCAction oQ3m;
  private bool HQ3I;
  private List<BQ6F.aE2e> dQ3k;
  private ArrayList bQ3w;
  private static long dQ3s;
  public static bool bQ3j;
  private Dictionary<string, List<FileInfo>> mQ3C;
  private Dictionary<string, List<DQRs.YQRw>> TQ3q;
  private Dictionary<string, List<FileInfo>> rQ3J;
  public BQ6F.eRCPScanArea TQ3u;
  private static int aQ3R;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private PropertyChangedEventHandler ag;
  public static int FQ3v;
  public static bool MQ3U;
  private System.Timers.Timer bQ3f;
  private System.Timers.Timer RQ3b;
  public static string dQ3M;
  public static int MQ3W;
  public static int hQ3S;
  public BQ6F.HEnx EQ3g;
  public BQ6F.HEnx BQ30;
  public DriveInfo[] cQ3T;
  public DriveInfo[] YQ3x;
  private BackgroundWorker WQ3z;
  private ArrayList JQpV;
  private ArrayList uQpQ;
  private List<BQ6F.EEXy> EQpE;
  private List<BQ6F.EEXy> mQpd;
  private DataTable mQpH;
  private static string AQpy;
  private bool HQp9;

  /// <summary>
  /// Every step after field setup sits in one try block. An exception at any point skips all
  /// remaining steps, gets logged through NQ4T.HcS, and still returns a window that may be only
  /// partly set up.
  /// </summary>
  public BQ6F()
  {
    IEJ6.jEJB.PE0K();
    this.wQ4B = false;
    this.bQ46 = (JQXV.PQnz) null;
    this.RQ41 = (MQon.QQo2) null;
    this.WQ4O = (QQor.PQoa) null;
    this.uQ4F = (QQor.PQoa) null;
    this.pQ4A = (QQor.PQoa) null;
    this.MQ4G = (QQor.PQoa) null;
    this.WQ4Z = (QQor.PQoa) null;
    this.AQ4h = (QQor.PQoa) null;
    this.UQ4L = (uQoN.nQoP) null;
    this.gQ44 = (uQoN.nQoP) null;
    this.PQ48 = (YQnW.MQnM) null;
    this.IQ43 = (MQrh.PQrZ) null;
    this.OQ4p = (KQXf.wQXU) null;
    this.xQ42 = (EQoG.AQoA) null;
    this.BQ4n = (fQNN.oQNP) null;
    this.mQ4X = (LQot.PQoY) null;
    this.bQ4P = (aQNx.FQNT) null;
    this.XQ4N = (cQNb.lQNf) null;
    this.NQ4o = (KQo7.tQoi) null;
    this.yQ4a = (oQXN.WQXP) null;
    this.xQ4r = (oQXd.IQXE) null;
    this.MQ4K = (gQKo.mQKN) null;
    this.uQ4i = (iQil.TQit) null;
    this.kQ47 = (WelteRo.Forms.Settings) null;
    this.xQ4e = new List<eQpI.kQpm>();
    this.lQ4D = BQ6F.ScanTypeArea.None;
    this.jQ4I = new BackgroundWorker();
    this.CQ4k = new BackgroundWorker();
    this.yQ4w = new BackgroundWorker();
    this.jQ4s = (BackgroundWorker) null;
    this.hQ4C = new BackgroundWorker();
    this.zQ4q = new BackgroundWorker();
    this.rQ4J = new BackgroundWorker();
    this.vQ4R = new izp.rz3();
    this.iQ4f = string.Empty;
    this.YQ4b = false;
    this.tQ4M = 0;
    this.aQ4W = string.Empty;
    this.NQ4T = new lcM.Ucb();
    this.QQ4z = (gQi1.FQi6) null;
    this.rQ8V = (gQi1.FQi6) null;
    this.EQ8Q = (gQi1.FQi6) null;
    this.aQ8E = (gQi1.FQi6) null;
    this.JQ8d = (BackgroundWorker) null;
    this.rQ8H = (RQkK.AQkr) null;
    this.QQ8y = (RQkK.AQkr) null;
    this.IQ89 = (RQkK.AQkr) null;
    this.IQ8Y = (OQK3.GQK8) null;
    this.MQ8t = (GQe5.jQel) null;
    this.jQ8l = (QQkp.cQk3) null;
    this.hQ85 = (nQkP.uQkX) null;
    this.eQ8c = (XQkL.RQkh) null;
    this.TQ8B = (IQ7J.wQ7q) null;
    this.kQ86 = (TQ7Y.WQ79) null;
    this.hQ81 = (WelteRo.Forms.frmUpdateOffer_PR) null;
    this.HQ8O = (WelteRo.Forms.frmUpdateOffer_AIP) null;
    this.UQ8F = (qQ7B.LQ7c) null;
    this.cQ8A = (QQim.gQiD) null;
    this.cQ8G = new System.Timers.Timer();
    this.wQ8Z = new System.Timers.Timer();
    this.zQ8h = new System.Timers.Timer();
    this.kQ8L = (DispatcherTimer) null;
    this.MQ84 = (DispatcherTimer) null;
    this.QQ88 = new OQbf.aQbU();
    this.hQ83 = (lQeH.VQed) null;
    // Instance brushes start from the static brushes: kQ8a takes eQ8o, and the next three take
    // aQ8r.
    this.kQ8a = (Brush) BQ6F.eQ8o;
    this.JQ8K = (Brush) BQ6F.aQ8r;
    this.aQ8i = (Brush) BQ6F.aQ8r;
    this.EQ87 = (Brush) BQ6F.aQ8r;
    this.jQ8e = false;
    this.JQ8D = new Stopwatch();
    this.oQ8I = new Stopwatch();
    this.aQ8w = new Stopwatch();
    this.mQ8j = new Stopwatch();
    this.JQ8q = new Stopwatch();
    this.XQ8M = false;
    // A relative-URI bitmap is prepared here and later assigned to the window's Image property
    // once the components exist.
    this.QQ8W = (ImageSource) new BitmapImage(new Uri(hECL.BECh.EECs(~-1545980779 ^ 1546089558), UriKind.Relative));
    this.BQ8g = (DispatcherTimer) null;
    this.PQ8T = (Window) null;
    this.BQ8x = new System.Windows.Forms.NotifyIcon();
    this.bQ8z = 0;
    this.EQ3V = 0;
    this.IQ3Q = 0;
    this.RQ3E = 0;
    this.QQ39 = true;
    this.GQ3O = new BackgroundWorker();
    this.NQ3F = (M5b.t5f) null;
    this.nQ3A = new DataTable();
    this.PQ3Z = new pXU.mXv();
    this.IQ3h = new Dictionary<string, List<jIe.sI7>>();
    this.gQ34 = false;
    this.RQ38 = false;
    this.dQ37 = new ArrayList();
    this.dQ3e = new ArrayList();
    this.HQ3I = false;
    this.dQ3k = new List<BQ6F.aE2e>();
    this.bQ3w = new ArrayList();
    this.mQ3C = new Dictionary<string, List<FileInfo>>();
    this.TQ3q = new Dictionary<string, List<DQRs.YQRw>>();
    this.rQ3J = new Dictionary<string, List<FileInfo>>();
    this.TQ3u = BQ6F.eRCPScanArea.Scan;
    this.bQ3f = new System.Timers.Timer();
    this.RQ3b = new System.Timers.Timer();
    this.EQ3g = new BQ6F.HEnx();
    this.BQ30 = new BQ6F.HEnx();
    this.YQ3x = (DriveInfo[]) null;
    this.WQ3z = new BackgroundWorker();
    this.JQpV = (ArrayList) null;
    this.uQpQ = (ArrayList) null;
    this.EQpE = new List<BQ6F.EEXy>();
    this.mQpd = new List<BQ6F.EEXy>();
    this.mQpH = (DataTable) null;
    try
    {
      // Must come before any use of named elements such as TbSystemStatus, which are null until
      // the XAML tree is connected.
      this.InitializeComponent();
      BQ6F.CQ8R = this;
      // The delegate is cached in a static field through ??, so it is created once and reused by
      // later windows. The thread is started and never joined, so it runs alongside the rest of
      // the constructor.
      ThreadStart threadStart = BQ6F.cEX4.uENy ?? (BQ6F.cEX4.uENy = new ThreadStart(BQ6F.cEX4.yENH.EEX8));
      new Thread(threadStart).Start();
      PQ6m();
      uQ4i = new iQil.TQit();
      BQ6F bq6F = this;
      // The date is stored as a culture-dependent short date string, so its text format follows
      // the current user's regional settings.
      DateTime now = DateTime.Now;
      string shortDateString = now.ToShortDateString();
      bq6F.iQ4f = shortDateString;
      BQ6F.nQ3D = BQ6F.SCAction.None;
      // The handlers fQFo and MQFn are wrapped in the delegate types that QQpZ.DQpG expects and
      // are kept in fields for later use.
      SQ8U = new QQpZ.DQpG.jEKO(fQFo);
      nQ8v = new QQpZ.DQpG.fEKF(MQFn);
      rQOd();
      // Passes two strings to LQBc with RegistryValueKind.String as the value kind.
      FQB5.PQBl.LQBc(hECL.BECh.EECs(-132609970 ^ -132499650), hECL.BECh.EECs(-1777102957 ^ -655281762 ^ 1323484259), RegistryValueKind.String);
      this.Image = this.QQ8W;
      bool flag1;
      // flag1 is true only when AQBs exists and holds at least one entry. Both a null list and an
      // empty one skip the marker handling below.
      if (FQB5.PQBl.AQBs != null)
      {
        flag1 = FQB5.PQBl.AQBs.Count> 0;
      }
      else
        flag1 = false;
      if (flag1)
      {
        // AQBs is projected through a cached mapping function and copied with ToList. The Contains
        // checks below therefore work on a snapshot that later changes to AQBs do not affect.
        IOR.FOu.bZZ = FQB5.PQBl.AQBs.Select<string, string>(BQ6F.cEX4.nEN9 ?? (BQ6F.cEX4.nEN9 = new Func<string, string>(BQ6F.cEX4.yENH.XEX3))).ToList<string>();
        // When the first marker is present, cQgk is set and timestamps are recorded: UtcNow ticks
        // as a string to hQVm, and two formatted local times to vQ4R.
        bool flag2 = IOR.FOu.bZZ.Contains(hECL.BECh.EECs(unchecked(2086800401 + -285767151) ^ 1801012444));
        if (flag2)
        {
          hQMj.gQMs.cQgk= true;
          izp.rz3.hQVm(DateTime.UtcNow.Ticks.ToString());
          this.vQ4R.qzz(DateTime.Now.ToString(hECL.BECh.EECs(unchecked(1316975520 - -2081260509) ^ -896644877)));
          this.vQ4R.BQVV(DateTime.Now.ToString(hECL.BECh.EECs(807844602 << 2 ^ -1063758770)));
          FQT8.VQT4.fQT3();
          // JZl is overwritten only when aZp.eSn() is true and wA6() returns a non-zero value. A
          // zero result leaves the existing JZl unchanged, and wA6 is called a second time to get
          // the value it assigns.
          if (IOR.FOu.aZp.eSn())
          {
            if (IOR.FOu.wA6() != 0)
              IOR.FOu.JZl = IOR.FOu.wA6();
          }
        }
        // A second marker, checked independently of the first, records a formatted local time
        // through FQS9 and then calls LQ1R with null.
        if (IOR.FOu.bZZ.Contains(hECL.BECh.EECs(639307425 ^ 639218029)))
        {
          hQMj.gQMs.FQS9(DateTime.Now.ToString(hECL.BECh.EECs(unchecked(-1414265218 - 1938221606) ^ 942646230)));
          LQ1R(null);
        }
      }
      // kQ6k runs only when bZZ contains neither of two further markers. If the block above did
      // not run, bZZ still holds whatever value it had before this constructor.
      bool flag3;
      if (!IOR.FOu.bZZ.Contains(hECL.BECh.EECs(unchecked(1527180256 - 1480616643) ^ 46552035)))
      {
        flag3 = !IOR.FOu.bZZ.Contains(hECL.BECh.EECs(204081473 ^ -139022988 ^ -73527631));
      }
      else
        flag3 = false;
      if (flag3)
        kQ6k();
      // The system status tab's content is replaced by the object that wQZJ returns.
      this.TbSystemStatus.Content = (object) wQZJ();
      rQ6o();
      // The constructor already created zQ8h, so this creates a new timer only if rQ6o or
      // something before it left the field null.
      if (zQ8h == null)
        zQ8h =new System.Timers.Timer();
      // The interval is in milliseconds and comes from aQgN. System.Timers.Timer rejects values of
      // zero or less with an exception.
      this.zQ8h.Interval = (double) hQMj.gQMs.aQgN;
      // Each constructed window adds CQ6n once. Because the timer is enabled only after the four
      // setup calls below, CQ6n cannot fire before they finish.
      this.zQ8h.Elapsed += new ElapsedEventHandler(CQ6n);
      loadUtilityKitControl();
      SQ1y();
      SQ6a();
      gQ6h();
      this.zQ8h.Enabled = true;
      // xQgH is converted with Convert.ToInt32 and passed to ChangeIcon. A value that cannot be
      // converted throws and ends the startup sequence at this point.
      int region1 = Convert.ToInt32(hQMj.gQMs.xQgH);
      ChangeIcon(region1);
      WQZv();
      GQ62(hQMj.gQMs.vQgo);
      // hQ8f and NQ8b are static, so each new window replaces the label sets that earlier windows
      // built. Some of their strings get a fixed suffix appended after the localized text.
      BQ6F.hQ8f = new BQ6F.EEnm();
      BQ6F.hQ8f.gEnb(HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-1715264717 + -263343556) ^ -1978504567)));
      BQ6F.hQ8f.hEnk(HQb2.uQbp.LoadString(hECL.BECh.EECs(-509315241 ^ -509167753)) + hECL.BECh.EECs(-542684431 ^ -138117785 ^ 677509064));
      BQ6F.hQ8f.rEnJ(HQb2.uQbp.LoadString(hECL.BECh.EECs(-1900102786 ^ -1153706344 ^ 898084224)) + hECL.BECh.EECs(376761963 ^ 376843829));
      BQ6F.hQ8f.QEnj(HQb2.uQbp.LoadString(hECL.BECh.EECs(~-280075899 ^ 280190686)));
      BQ6F.hQ8f.rEnv(HQb2.uQbp.LoadString(hECL.BECh.EECs(-895421876 >> 5 ^ -27801788)));
      BQ6F.NQ8b = new BQ6F.bEnZ();
      BQ6F.NQ8b.SEna(HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(552781227 + -1455853655) ^ -902919502)));
      BQ6F.NQ8b.ScanArea = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(1297646057 + -259955095) ^ 1037773146)) + hECL.BECh.EECs(-1754425009 >> 4 ^ -109831734);
      BQ6F.NQ8b.oEn2(HQb2.uQbp.LoadString(hECL.BECh.EECs(-509315241 ^ -509168029)) + hECL.BECh.EECs(880383394 ^ 880498172));
      BQ6F.NQ8b.UEn8(HQb2.uQbp.LoadString(hECL.BECh.EECs(1801132821 ^ 1801050697)));
      BQ6F.NQ8b.nEnP(HQb2.uQbp.LoadString(hECL.BECh.EECs(-2101895058 ^ -2102042144)));
      LQ6L();
      uQ68();
      wQ63();
      this.vQ4R.lQQP(0);
      // This block is skipped when IEwF.lEwA() is true. Otherwise aQQf() is compared with a string
      // chosen by the setup type, and on a match a number of vQ4R setters receive 1.
      if (!hQMj.gQMs.IEwF.lEwA())
      {
        O8M.a8b.eSetupType pEV2 = hQMj.gQMs.oQW8();
        // FullTrial sets six values: KQQD, AQQk, xQQj, SQQi, wQQJ and VQQv.
        if (pEV2 == O8M.a8b.eSetupType.FullTrial)
        {
          if (this.vQ4R.aQQf() == hECL.BECh.EECs(-2128544891 ^ -2128563763))
          {
            vQ4R.KQQD(1);
            vQ4R.AQQk(1);
            vQ4R.xQQj(1);
            vQ4R.SQQi(1);
            vQ4R.wQQJ(1);
            vQ4R.VQQv(1);
          }
        }
        else if (pEV2 == O8M.a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
        {
          if (vQ4R.aQQf() == hECL.BECh.EECs(unchecked(1811502687 + 1623777932) ^ -859671901))
          {
            vQ4R.KQQD(1);
            vQ4R.AQQk(1);
            vQ4R.xQQj(1);
            vQ4R.SQQi(1);
            vQ4R.wQQJ(1);
          }
        }
        else if (this.vQ4R.aQQf() == hECL.BECh.EECs(1029432289 ^ 1029417385))
        {
          vQ4R.KQQD(1);
          vQ4R.AQQk(1);
          vQ4R.xQQj(1);
          vQ4R.SQQi(1);
        }
        // dQBu is set for this setup type whether or not the aQQf comparison above matched.
        if (pEV2 == O8M.a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
          FQB5.PQBl.dQBu = true;
      }
      // This must follow the setup-type block. For example, with NL_ONE_TIME_EMAIL_REGISTER, dQBu
      // is now true while XQ8M is still false, so jQ6G returns without invoking its action.
      jQ6G();
      // A second fire-and-forget thread, whose delegate is also cached statically, gets a name so
      // it can be identified while it runs.
      Thread thread = new Thread(BQ6F.cEX4.rENY ?? (BQ6F.cEX4.rENY = new ThreadStart(BQ6F.cEX4.yENH.aEXp))) { Name = hECL.BECh.EECs(-121654585 ^ -121801977) };
      thread.Start();
    }
    catch (Exception ex)
    {
      // Only the exception message is passed on, together with a fixed key, and the constructor
      // returns normally.
      this.NQ4T.HcS(hECL.BECh.EECs(-568599570 ^ -568780236), ex.Message);
    }
  }

  /// <summary>
  /// Returns early only when dQBu is true and XQ8M is false. Otherwise it hands JQhs to IQ6v. Any
  /// exception is caught and ignored.
  /// </summary>
  public void jQ6G()
  {
    try
    {
      if (FQB5.PQBl.dQBu && !this.XQ8M)
        return;
      this.IQ6v(new Action(JQhs));
    }
    catch (Exception ex)
    {
    }
  }

  /// <summary>
  /// The offer path runs only when RQFC reports NotInstalled and the flag is set. Every other
  /// combination ends in the message box at the bottom.
  /// </summary>
  public void KQ6Z()
  {
    try
    {
      // Starts as NotInstalled; RQFC then sets it through its out parameter.
      qmW.GmM.PBInstalledState installed = qmW.GmM.PBInstalledState.NotInstalled;
      bool flag = false;
      // The flag is true only when yQf7() returns a non-null object whose KQUz() value, turned
      // into a string, equals a fixed string. yQf7 is called twice for this check.
      if (cQUb.MQUf.yQf7() != null && cQUb.MQUf.yQf7().KQUz().ToString() == hECL.BECh.EECs(-492996452 ^ -493041048))
        flag = true;
      this.RQFC(out installed);
      if (installed == qmW.GmM.PBInstalledState.NotInstalled & flag)
      {
        this.hQ81 = new WelteRo.Forms.frmUpdateOffer_PR();
        // DownloadOffer is cleared before the dialog opens, so after the modal ShowDialog returns
        // it reflects only what happened in that dialog.
        this.hQ81.DownloadOffer = false;
        this.QQ6z(this);
        this.hQ81.Activate();
        this.hQ81.ShowDialog();
        // If the offer was accepted, a non-modal LQ7c window owned by this window is shown with
        // its label set, and InstallNowLink runs while it stays open. If not, kQ1V receives this
        // window.
        if (this.hQ81.DownloadOffer)
        {
          this.UQ8F = new qQ7B.LQ7c();
          this.UQ8F.lblAppName.Text = hECL.BECh.EECs(-1754425009 >> 4 ^ -109832094);
          this.UQ8F.Owner = (Window) this;
          this.UQ8F.Activate();
          this.UQ8F.Show();
          this.InstallNowLink();
        }
        else
          this.kQ1V((Window) this);
      }
      else
        LQqO.iQq1.VQqX(this, HQb2.uQbp.LoadString(hECL.BECh.EECs(-730138224 ^ -730317944)), hQMj.gQMs.CQMW(), MessageBoxButton.OK, LQqO.iQq1.MessageBoxImage.Asterisk, false);
    }
    catch (Exception ex)
    {
      // Only the exception message is logged, and the caller sees no exception.
      this.NQ4T.HcS(hECL.BECh.EECs(-1484225169 ^ -1484110037), ex.Message);
    }
  }

  /// <summary>
  /// Win32 GetMonitorInfo fills the UE2z argument with details of the monitor whose handle is p0,
  /// and returns false on failure.
  /// </summary>
  [DllImport("user32", EntryPoint = "GetMonitorInfo")]
  internal static extern bool hQAx(IntPtr p0, BQ6F.UE2z p1);

  /// <summary>
  /// Win32 MonitorFromWindow returns the monitor handle for window p0. The integer p1 tells it what
  /// to return when the window lies on no monitor.
  /// </summary>
  [DllImport("user32", EntryPoint = "MonitorFromWindow")]
  internal static extern IntPtr vQAz(IntPtr p0, int p1);

  /// <summary>
  /// Win32 SHEmptyRecycleBin: p0 is the owner window, p1 a root path, and the flags control its
  /// confirmation, progress and sound behavior. It returns an HRESULT, where zero means success.
  /// </summary>
  [DllImport("shell32.dll", EntryPoint = "SHEmptyRecycleBin")]
  private static extern int zQGb(IntPtr p0, string p1, BQ6F.RecycleFlag p2);
}
}
