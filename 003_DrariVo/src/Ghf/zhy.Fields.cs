using System.Collections.Generic;
using System.Security.Permissions;

namespace MalwareScan
{
    [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust"), 
    FileIOPermissionAttribute(SecurityAction.Demand, Unrestricted = true), 
    RegistryPermissionAttribute(SecurityAction.Demand, Unrestricted = true)]
    public partial class zhy
    {
        /// <summary>
        /// None of these fields has an initializer here, so each component and collection stays
        /// null until something assigns it. Code that reads them must not assume they exist.
        /// </summary>
        private gDm.xDq dt7;
        private EngineSupport.M0N ltt;
        private SignaturePaths.PathNormalizer KtA;
        private Archiving.ZipArchiver ttG;
        private RarArchives.cUnrar Utk;
        private SignatureCache.cYD Atf;
        private SpywareDeletion.cDeleteSpyware Yti;
        private Quarantine.cQuarantineSpyware dtc;
        private e0m.W01 GtQ;
        private RestrictedSettings.yPEp ith;
        private ICollection<hxy.oxb<ulong>> Ktz;
        private ICollection<hxy.oxb<ulong>> nAW;
        private ICollection<hxy.oxb<ulong>> FAP;
        private ICollection<hxy.oxb<ulong>> KAE;
        private ICollection<hxy.oxb<string>> WAb;
        private ICollection<hxy.oxb<string>> GA5;
        private ICollection<hxy.oxb<string>> eAy;
        private List<ScanResults.UiT> SAu;
        private List<SpywareDefinitions.SpywareMasterEntry> DAU;
        private List<ulong> hAT;
        private List<ulong> hAI;
        private List<string> bAr;
        private Dictionary<ulong, List<ScanResults.UiT>> pAe;
        private Dictionary<ulong, List<ScanResults.UiT>> PAC;
        private Dictionary<ulong, List<ScanResults.UiT>> AAB;
        private Dictionary<ulong, List<ScanResults.UiT>> hA2;
        private Dictionary<string, List<ScanResults.UiT>> NAV;
        private Dictionary<string, List<ScanResults.UiT>> EAw;
        private Dictionary<string, List<ScanResults.UiT>> RAR;
        private Dictionary<string, List<ScanResults.UiT>> lA8;
        private int EAq;
        private int zAm;
        private int tAO;
        private int LA1;
        private int eAJ;
        private int dA3;
        private string iAY;
        /// <summary>
        /// Outside this class, code can only subscribe to or unsubscribe from these events. Only
        /// the class itself can raise them, and with no subscribers an event is null, so it must be
        /// checked before invoking.
        /// </summary>
        public event ItemFoundHandler ItemFound;
        public event QuarantineRestoreFinishedHandler QuarantineRestoreFinished;
        public event ScanSummaryHandler ScanSummary;
        public event ScanStartedHandler ScanStarted;
        public event ScanFinishedHandler ScanFinished;
        private ProgressReports.ProgressReport pAg;
        public event ScanProgressHandler ScanProgress;
        public event QuarantineListHandler QuarantineListLoaded;
        private ProgressReports.ProgressReport worker2;
        public event DeleteProgressHandler DeleteProgress;
        public event QuarantineAddProgressHandler QuarantineAddProgressChanged;
        public event QuarantineAddFinishedHandler QuarantineAddFinished;
        public event QuarantineDialogRequiredHandler eAl;
        public event QuarantineRestoreInitializedHandler QuarantineRestoreInitialized;
        public event QuarantineDeleteProgressHandler QuarantineDeleteProgressChanged;
        public event QuarantineRestartRequiredHandler RestartRequired;
        public event QuarantineDeleteFinishedHandler QuarantineDeleteFinished;
        public event QuarantineRestoreProgressHandler QuarantineRestoreProgressChanged;
        public event Pq3T Event17;
        public event UpdateProgressHandler UpdateProgress;
        public event DeleteCompletedHandler DeleteCompleted;
        public event bEwy fAo;
        public event QuarantineQuestionHandler AskQuestionYesNo;
        /// <summary>
        /// Unlike the events above, these are private delegate fields. They have no public add or
        /// remove, and the class can overwrite them outright.
        /// </summary>
        private CookieFoundHandler mAX;
        private FileFoundHandler lA7;
        private RegistryFoundHandler NAt;
        private MemoryFoundHandler SAA;
        private WindowsSettingFoundHandler eAG;
        private IgnoreListAddMessageHandler fAk;
        private IgnoreListRemoveMessageHandler iAf;
        private FileIgnoreListHandler MAi;
        private FolderIgnoreListHandler JAc;
        private rEwR OAQ;
        /// <summary>
        /// This is a public field, so any code can change it at any time and nothing is notified.
        /// ScanType reads and writes it too.
        /// </summary>
        public pee.pex.eScanType UOJ;
        private bool XGW;
        private bool sGP;
        private bool OGE;
        private bool UGb;
        private bool wG5;
        private bool rGy;
        private bool sGu;
        private string xGK;
        private string IGp;
        private bool UGC;
        private bool FG2;
        private string QG0;
        private bool eGB;
        private bool jGR;
        private bool XGV;
        private bool hG8;
        private bool vGw;
        private bool UGI;
        private bool eGr;
        private bool dGn;
        private bool MGj;
        private bool eGs;
        private bool DGv;
        private bool vGq;
        private bool dGm;
        private bool sGJ;
        private string yGF;
        private string UGT;
        private string AGU;
        private string KGe;
        private string EG9;
        private string MGg;
        private string MG4;
        private string dGY;
        private bool TG3;
        private bool cGa;
        private bool rGN;
        private string pGM;
        private bool HGO;
        private pee.pex.eCurrentAction nGl;
        private string[] oG6;
        private List<string> IGL;
        private List<string> eGD;
        private List<string> WGo;
        private string[] MGx;
        private string[] sGZ;
        private List<string> uGS;
        private List<string> zGH;
        private List<string> PGd;
        private bool zG1;
        /// <summary>
        /// Any caller can replace this dictionary or change its contents directly.
        /// </summary>
        public Dictionary<string, fEww> g1A;
        public bool OG7;

        /// <summary>
        /// The setter swaps the whole dictionary reference and does not check for null. Anyone
        /// still holding the old dictionary keeps seeing its old contents.
        /// </summary>
        public Dictionary<string, List<ScanResults.UiT>> EntriesByName1
        {
            get { return NAV; }
            set { NAV = value; }
        }
        public Dictionary<string, List<ScanResults.UiT>> blT() { return lA8; }
        public void wlB(Dictionary<string, List<ScanResults.UiT>> value) { lA8 = value; }
        /// <summary>
        /// The value is static, so every zhy instance shares it. Setting it through one instance
        /// changes it for all of them.
        /// </summary>
        public static int slb() { return qAv; }
        public static void TlF(int value) { qAv = value; }
        /// <summary>
        /// These counters pass values straight through with no range check, so negative values are
        /// stored as given.
        /// </summary>
        public int Fl7() { return EAq; }
        /// <summary>
        /// The counts the main window keeps of the last results: all items (Gle, Qlx), items of
        /// risk 2 (XlH) and of risk 3 (flJ, WlP), and items to recompile (Pln, ul3).
        /// </summary>
        private int itemCount, riskTwoCount, riskThreeCount, recompileCount;
        public void Gle(int value) { itemCount = value; }
        public int Qlx() { return itemCount; }
        public void XlH(int value) { riskTwoCount = value; }
        public void flJ(int value) { riskThreeCount = value; }
        public int WlP() { return riskThreeCount; }
        public void Pln(int value) { recompileCount = value; }
        public int ul3() { return recompileCount; }
        public int Count2
        {
            get { return zAm; }
            set { zAm = value; }
        }
        public int Count3
        {
            get { return tAO; }
            set { tAO = value; }
        }
        public int Count4
        {
            get { return LA1; }
            set { LA1 = value; }
        }
        public int Count5
        {
            get { return eAJ; }
            set { eAJ = value; }
        }
        public int Count6
        {
            get { return dA3; }
            set { dA3 = value; }
        }
    }
}
