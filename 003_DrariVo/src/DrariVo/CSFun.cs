/*
 * Holds process-wide application state and helpers as static members: scan, clean and disk
 * counters, UI and cancellation flags, cached registry settings and license fields, all living as
 * long as the process. Registry access goes through key-path builders that format GetCompanyKey
 * and sProductName into several templates, with read and write wrappers on top; some wrappers
 * catch and log failures, while ReadSetting and WriteSetting let them propagate. Several getters
 * cache a registry value in a private field on the first non-empty read. Tracking runs from
 * TrackEventAsync to a thread-pool TrackEvent, then to SendTrackingRequest, which moves to the WPF
 * UI thread, builds the address with BuildTrackingUrl and navigates a WebBrowser that
 * OnTrackingPageLoaded disposes. Static initializers run in textual order, so fields derived from
 * sProductName must stay below it.
 */
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DrariVo
{
    /// <summary>
    /// Every member is static, so each field is one shared value for the whole process. Nothing in
    /// this class locks around these fields; only the fields marked volatile get the language's
    /// cross-thread visibility guarantee.
    /// </summary>
    public static class CSFun
    {
        public static bool bOptionEnabled = true;

        /// <summary>
        /// Evaluated once, when the type is first touched. The integer argument is computed with
        /// unchecked wrap-around before it is passed to hECL.BECh.EECs, and the same pattern
        /// produces most text in this class.
        /// </summary>
        public static string sTitle = hECL.BECh.EECs(unchecked(1527180256 - 1480616643) ^ 46320257);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static string _statusText;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static string _messageText;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static string _appName;

        public static string sStartupArgument = hECL.BECh.EECs(unchecked(-1414265218 - 1938221606) ^ 942231580);

        public static PQPq.SQPC.DownloadType eDownloadType = PQPq.SQPC.DownloadType.File;

        public static string sProductName = hECL.BECh.EECs(-1690912978 ^ -1690909056);

        /// <summary>
        /// Runs during type initialization, so if u1n.l12.H1N() or Path.Combine throws here, every
        /// later use of CSFun fails with a TypeInitializationException rather than the original
        /// error.
        /// </summary>
        public static string sDataFolder = System.IO.Path.Combine(u1n.l12.H1N(), hECL.BECh.EECs(unchecked(1527180256 - 1480616643) ^ 46320903));

        public static bool bScanRunning = false;

        public static bool bCleanRunning = false;

        public static lcM.Ucb oLogger = null;

        public static bool bCancelRequested = false;

        public static int iProductCode = 13093;

        public static int iBuildCode = 530092;

        public static int iAltBuildCode = 530094;

        /// <summary>
        /// Copies sProductName's value once, at initialization. A later assignment to sProductName
        /// is not seen here, and the line only works because sProductName is declared above it.
        /// </summary>
        internal static string sRegistryName = CSFun.sProductName;

        public static string sLinkPrimary = hECL.BECh.EECs(unchecked(310109674 + 723481454) ^ 1033835138);

        public static string sLinkSecondary = hECL.BECh.EECs(-905931215 << 5 ^ 1074915864);

        public static string sLinkTertiary = hECL.BECh.EECs(-918912688 ^ -918631768);

        internal static Dictionary<string, string> dictStrings = new Dictionary<string, string>();

        internal static Dictionary<string, KeyValuePair<string, string>> dictPairs = new Dictionary<string, KeyValuePair<string, string>>();

        public static List<O8M.a8b.SystemCleanerType> lstCleanerTypes = new List<O8M.a8b.SystemCleanerType>();

        public static List<RQpb.lQpf.RCP_CATEGORIES> lstCategories = new List<RQpb.lQpf.RCP_CATEGORIES>();

        public static RegistryKey regCurrentKey = null;

        public static RegistryKey regBackupKey = null;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static bool _isBusy;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static bool _isLoaded;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static bool _isUpdated;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static bool _isClosing;

        public static string sLastMessage = string.Empty;

        public static string sLastPath = string.Empty;

        public static int iLastCount = 0;

        public static bool bHasChanges = false;

        public static int iDelay = 500;

        public static bool bShowNotifications = true;

        internal static pXU.mXv oLog = new pXU.mXv();

        public static int iInterval = 1000;

        internal static string sTempText = string.Empty;

        internal static string sSettingName = hECL.BECh.EECs(unchecked(-1715264717 + -263343556) ^ -1978620317);

        internal static string sOptionName = hECL.BECh.EECs(unchecked(586025064 + 1263120576) ^ 1849149964);

        internal static string sStateName = hECL.BECh.EECs(unchecked(-207905666 + 494406522) ^ 286512328);

        internal static string sModeName = hECL.BECh.EECs(unchecked(-1278293086 + -708055610) ^ -1986344364);

        internal static string sTypeName = hECL.BECh.EECs(unchecked(-1414265218 - 1938221606) ^ 942501802);

        internal static string sTagName = hECL.BECh.EECs(~-939776427 ^ 939765170);

        public static DataSet dsData = new DataSet();

        public static string sDefaultText = hECL.BECh.EECs(unchecked(-(1064581710)) ^ -1064571872);

        public static string sCurrentItem = string.Empty;

        public static bool bScanComplete = false;

        /// <summary>
        /// These size and count totals start at zero. No method in this class updates them; they
        /// are public slots that callers fill and read.
        /// </summary>
        public static long lTotalSize = 0L;

        public static long lJunkSize = 0L;

        public static long lRegistrySize = 0L;

        public static long lPrivacySize = 0L;

        public static long lTempSize = 0L;

        public static long lOtherSize = 0L;

        public static bool bFirstScan = true;

        public static int iJunkCount = 0;

        public static int iRegistryCount = 0;

        public static int iPrivacyCount = 0;

        public static int iOtherCount = 0;

        public static long lCleanedSize = 0L;

        public static long lCleanedJunk = 0L;

        public static long lCleanedRegistry = 0L;

        public static long lCleanedPrivacy = 0L;

        public static long lCleanedTemp = 0L;

        public static long lCleanedOther = 0L;

        public static long lFreedSpace = 0L;

        public static long lStartTime = 0L;

        public static long lEndTime = 0L;

        public static int iPageIndex = 1;

        /// <summary>
        /// Marked volatile so a write from one thread is seen by a loop polling on another. The
        /// plain bools such as bCancelRequested do not carry that guarantee.
        /// </summary>
        internal static volatile bool bStopScan = false;

        internal static volatile bool bStopClean = false;

        internal static volatile bool bStopOptimize = false;

        internal static volatile bool bStopAll = false;

        public static int iProgress = 0;

        public static int iTimeout = 300000;

        public static bool bRestartPending = false;

        public static string sStatus = string.Empty;

        public static string sDetail = string.Empty;

        public static int iBrowserVersion = 0;

        public static int iRetryCount = 0;

        public static bool bUpdateAvailable = false;

        public static bool bAutoCheck = true;

        public static int iItemsFound = 0;

        public static int iItemsFixed = 0;

        public static long lElapsed = 0L;

        public static bool bMinimized = false;

        public static bool bShowTray = true;

        /// <summary>
        /// Shared instance whose jz0() result feeds both GetElapsedDays and GetDaysSince as the
        /// start date they count from.
        /// </summary>
        internal static izp.rz3 oInstallInfo = new izp.rz3();

        public static bool bExitRequested = false;

        public static RegistryKey regSettingsKey = null;

        internal static ulong ulRefreshSeconds = 600ul;

        internal static List<BrowserSettingInfo> lstBrowserSettings = new List<BrowserSettingInfo>();

        public static long lLastRun = 0L;

        /// <summary>
        /// Calls a method during type initialization. The next field reads sProductName through
        /// GetProductName, so it would get null if it were moved above the sProductName
        /// declaration.
        /// </summary>
        public static string sDefaultString = CSFun.GetDefaultString();

        public static string sProductKeyName = CSFun.GetProductName();

        public static long lDiskTotal = 0L;

        public static long lDiskFree = 0L;

        public static long lDiskUsed = 0L;

        public static bool bDiskChecked = false;

        public static long lMemoryTotal = 0L;

        public static bool bSoundEnabled = true;

        public static bool bDebug = false;

        public static long lDuplicateSize = 0L;

        public static long lLargeFileSize = 0L;

        public static long lOldFileSize = 0L;

        public static long lDownloadSize = 0L;

        public static long lBackupSize = 0L;

        public static long lLogSize = 0L;

        public static int iDuplicateCount = 0;

        public static int iLargeFileCount = 0;

        public static bool bDuplicatesScanned = false;

        public static bool bLargeFilesScanned = false;

        public static bool bOldFilesScanned = false;

        public static bool bDownloadsScanned = false;

        /// <summary>
        /// These lists start as null rather than empty, so readers must check for null before
        /// enumerating them.
        /// </summary>
        public static List<FileInfo> lstDuplicateFiles = null;

        public static List<FileInfo> lstLargeFiles = null;

        public static List<FileInfo> lstOldFiles = null;

        /// <summary>
        /// One shared builder with an initial capacity of 11 characters that grows on demand.
        /// StringBuilder is not safe for concurrent use, so callers on different threads must not
        /// use it at the same time.
        /// </summary>
        public static StringBuilder sbBuffer = new StringBuilder(11);

        public static Dictionary<string, List<FileInfo>> dictFileGroups = new Dictionary<string, List<FileInfo>>();

        public static List<FileInfo> lstDownloadFiles = null;

        /// <summary>
        /// Separate from LicenseInfo's activationStatus, although both start at
        /// ONLINE_ACTIVATION_NEEDED. Setting one does not change the other.
        /// </summary>
        private static qmW.GmM.ACTIVATION_STATUS eActivationStatus = qmW.GmM.ACTIVATION_STATUS.ONLINE_ACTIVATION_NEEDED;

        /// <summary>
        /// Filled lazily by GetDataFilePath. Because the field is internal, a value assigned here
        /// before the first call takes precedence over the computed path.
        /// </summary>
        internal static string sDataFilePath;

        /// <summary>
        /// Backing caches for the lazy getters below. Each getter treats an empty string as "not
        /// loaded yet" and tries again on the next call.
        /// </summary>
        private static string sProductSetting = string.Empty;

        private static string sElapsedDays = string.Empty;

        private static string sUserSetting = string.Empty;

        private static string sStoredKey = string.Empty;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static int iDaysSince;

        private static string sDaysSince = string.Empty;

        /// <summary>
        /// Guards SetBrowserEmulation so its body runs once per process. The flag is set before the
        /// registry work, so a failed attempt is not retried.
        /// </summary>
        private static volatile bool bBrowserEmulationSet = false;

        /// <summary>
        /// The Get/Set pairs that follow are plain accessors over private backing fields, with no
        /// validation and no change notification.
        /// </summary>
        [SpecialName]
        public static string GetStatusText()
        {
            return _statusText;
        }

        [SpecialName]
        public static void SetStatusText(string value)
        {
            _statusText = value;
        }

        [SpecialName]
        public static string GetMessageText()
        {
            return _messageText;
        }

        [SpecialName]
        public static void SetMessageText(string value)
        {
            _messageText = value;
        }

        public static string AppName
        {
            get
            {
                return _appName;
            }
            set
            {
                _appName = value;
            }
        }

        [SpecialName]
        public static bool GetIsBusy()
        {
            return _isBusy;
        }

        [SpecialName]
        public static void SetIsBusy(bool value)
        {
            _isBusy = value;
        }

        [SpecialName]
        public static bool GetIsLoaded()
        {
            return _isLoaded;
        }

        [SpecialName]
        public static void SetIsLoaded(bool value)
        {
            _isLoaded = value;
        }

        [SpecialName]
        public static bool GetIsUpdated()
        {
            return _isUpdated;
        }

        [SpecialName]
        public static void SetIsUpdated(bool value)
        {
            _isUpdated = value;
        }

        [SpecialName]
        public static bool GetIsClosing()
        {
            return _isClosing;
        }

        [SpecialName]
        public static void SetIsClosing(bool value)
        {
            _isClosing = value;
        }

        /// <summary>
        /// Reads rows from the table returned by uBN.mBP.mBT(). For every row it tests four
        /// columns, and each column whose value converts to exactly 1 adds one to the total, so a
        /// row adds between 0 and 4.
        /// </summary>
        public static int CountEnabledSettings()
        {
            int num = 0;
            try
            {
                uBN.mBP mBP = new uBN.mBP();
                DataTable dataTable = mBP.mBT();
                // Manual enumerator with a finally-dispose, equivalent to a foreach over
                // dataTable.Rows.
                IEnumerator enumerator = dataTable.Rows.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        DataRow dataRow = (DataRow)enumerator.Current;
                        // Each cell goes through ToString and then Convert.ToInt32. A DBNull cell
                        // becomes "", which throws FormatException; the outer catch then ends the
                        // loop and returns the count gathered so far. Example: rows (1,0,1,1) and
                        // (0,0,0,1) give 3 + 1 = 4.
                        int num2 = Convert.ToInt32(dataRow[hECL.BECh.EECs(-193532184 ^ 1439023018 ^ -1582100498)].ToString());
                        int num3 = Convert.ToInt32(dataRow[hECL.BECh.EECs(639307425 ^ 639324185)].ToString());
                        int num4 = Convert.ToInt32(dataRow[hECL.BECh.EECs(2109939871 ^ 2109963867)].ToString());
                        int num5 = Convert.ToInt32(dataRow[hECL.BECh.EECs(unchecked(391004589 + -812945615) ^ -421925362)].ToString());

                        // Only the exact value 1 counts. A cell holding 2 or -1 adds nothing.
                        if (num2 == 1)
                        {
                            num++;
                        }
                        if (num3 == 1)
                        {
                            num++;
                        }
                        if (num4 == 1)
                        {
                            num++;
                        }
                        if (num5 == 1)
                        {
                            num++;
                        }
                    }
                }
                finally
                {
                    IDisposable disposable;
                    if ((disposable = enumerator as IDisposable) != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
            catch (Exception)
            {
            }
            return num;
        }

        /// <summary>
        /// IOR.FOu.aZp.FWB() runs before any flag is read. The five checks then each add one, so
        /// the result ranges from 0 to 5; if anything throws, the total counted up to that point is
        /// returned, which is 0 when FWB itself throws.
        /// </summary>
        public static int CountEnabledScanOptions()
        {
            int num = 0;
            try
            {
                IOR.FOu.aZp.FWB();
                if (IOR.FOu.YZ2.BMs())
                {
                    num++;
                }
                if (IOR.FOu.YZ2.ScanMemory)
                {
                    num++;
                }
                if (IOR.FOu.YZ2.ScanRegistry)
                {
                    num++;
                }
                if (IOR.FOu.YZ2.ScanCookies)
                {
                    num++;
                }
                if (IOR.FOu.YZ2.ScanWindowsSettings)
                {
                    num++;
                }
            }
            catch (Exception)
            {
            }
            return num;
        }

        /// <summary>
        /// Creates a WebBrowser control only to read Version.Major, which reports the installed
        /// Internet Explorer engine version, and disposes it in the finally block.
        /// </summary>
        public static int GetBrowserVersion()
        {
            int num = 0;
            try
            {
                WebBrowser webBrowser = new WebBrowser();
                try
                {
                    num = webBrowser.Version.Major;
                }
                finally
                {
                    if (webBrowser != null)
                    {
                        ((IDisposable)webBrowser).Dispose();
                    }
                }
            }
            catch (Exception)
            {
            }
            // The result is stored even when it is 0 after a failure, so iBrowserVersion reflects
            // the most recent attempt.
            CSFun.iBrowserVersion = num;
            return num;
        }

        public static bool bScheduleStarted
        {
            get
            {
                // Registry.GetValue returns null when the key is missing, and
                // Convert.ToBoolean(null) is false. It returns the default true only when the key
                // exists but the value does not. A stored DWORD converts to true for any non-zero
                // value.
                bool result = System.Convert.ToBoolean(ReadSetting(hECL.BECh.EECs(-1268569845 ^ -544406487 ^ 1810522444), true));
                return result;
            }
            set
            {
                // A bool written with DWord kind is converted to an integer, 1 or 0, by the
                // registry API. No try/catch is used, so a write failure reaches the caller.
                WriteSetting(hECL.BECh.EECs(1372389571 ^ 1372146861), value, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// Returns true for exactly the nine characters Windows reserves in file names. Control
        /// characters and every other character return false.
        /// </summary>
        public static bool IsInvalidPathChar(char character)
        {
            switch (character)
            {
                case '"':
                case '*':
                case '/':
                case ':':
                case '<':
                case '>':
                case '?':
                case '\\':
                case '|':
                    return true;
                default:
                    return false;
            }
        }

        public static void WriteAppValue(string name, object value, RegistryValueKind kind)
        {
            try
            {
                // Registry.SetValue creates the key if it does not exist yet.
                Registry.SetValue(kEVy.SEVH.cEVZ(), name, value, kind);
            }
            catch (Exception ex)
            {
                // Failures are written through oLogger, which starts as null. It must be assigned
                // before this method can fail, or the catch block itself throws.
                oLogger.ucg(string.Format(hECL.BECh.EECs(~-840260243 ^ 840246440), ex.Message));
            }
        }

        /// <summary>
        /// Builds an address from url plus values stored under the install key. On any exception,
        /// including a null url, the error is logged and the empty text is returned.
        /// </summary>
        public static string BuildQueryUrl(string url, string extra = null)
        {
            string text = string.Empty;
            try
            {
                // The url is left unchanged when it already ends with either tested suffix.
                // Otherwise one of two texts is appended, chosen by whether the url already
                // contains a given text.
                if (!url.EndsWith(hECL.BECh.EECs(~-2067873774 ^ 2067875787)) && !url.EndsWith(hECL.BECh.EECs(-1422680504 ^ -1422662044)))
                {
                    if (!url.Contains(hECL.BECh.EECs(unchecked(-143771532 + -1136448815) ^ -1280214813)))
                    {
                        url += hECL.BECh.EECs(881368910 << 2 ^ -769522402);
                    }
                    else
                    {
                        url += hECL.BECh.EECs(976093984 ^ 976124684);
                    }
                }
                // Read once and passed as the last format argument in both branches.
                string text2 = ReadInstallValue(hECL.BECh.EECs(703877632 ^ 703866154));
                // With no extra, all five values after the url come from the registry. When extra
                // is given, it takes the fourth slot and a different template and key set are
                // used.
                if (extra == null)
                {
                    text = string.Format(hECL.BECh.EECs(-132609970 ^ -132332324), new object[]
                    {
                        url,
                        ReadInstallValue(hECL.BECh.EECs(-1618007840 ^ -1149081445 ^ 604845699)),
                        ReadInstallValue(hECL.BECh.EECs(-955516151 ^ 47848162 ^ -976120009)),
                        ReadInstallValue(hECL.BECh.EECs(unchecked(918127470 - 899143994) ^ 18996464)),
                        ReadInstallValue(hECL.BECh.EECs(-385934304 ^ -385914064)),
                        text2
                    });
                }
                else
                {
                    text = string.Format(hECL.BECh.EECs(-509315241 ^ -509592635), new object[]
                    {
                        url,
                        ReadInstallValue(hECL.BECh.EECs(-193179289 ^ -193189985)),
                        ReadInstallValue(hECL.BECh.EECs(2131299451 ^ 2131327655)),
                        extra,
                        ReadInstallValue(hECL.BECh.EECs(unchecked(2086800401 + -285767151) ^ 1801052466)),
                        text2
                    });
                }
            }
            catch (Exception ex)
            {
                oLogger.HcS(hECL.BECh.EECs(-1010377067 << 4 ^ 1013556346), ex.Message);
            }
            return text;
        }

        public static string ReadInstallValue(string name)
        {
            // The path is formatted from the company key and product name. Registry.GetValue needs
            // a full path that starts with a root name, so the template must produce one.
            string path = string.Format(hECL.BECh.EECs(-1422680504 ^ -1422662996), GetCompanyKey(), CSFun.sProductName);
            // A missing key makes GetValue return null and a missing value returns string.Empty;
            // Convert.ToString turns both into "". Nothing is caught here, so access or path
            // errors go to the caller.
            return System.Convert.ToString(Registry.GetValue(path, name, string.Empty));
        }

        internal static object ReadProductValue(string name)
        {
            // Uses null as the default, so a missing value comes back as null and not as "".
            return CSFun.ReadProductValue(name, null);
        }

        [SpecialName]
        public static qmW.GmM.ACTIVATION_STATUS GetActivationStatus()
        {
            return CSFun.eActivationStatus;
        }

        [SpecialName]
        public static void SetActivationStatus(qmW.GmM.ACTIVATION_STATUS status)
        {
            CSFun.eActivationStatus = status;
        }

        [SpecialName]
        internal static string GetDataFilePath()
        {
            // Combines the folder of the running executable with a fixed file name on the first
            // call, then returns the cached path.
            if (string.IsNullOrEmpty(CSFun.sDataFilePath))
            {
                CSFun.sDataFilePath = System.IO.Path.Combine(Application.StartupPath, hECL.BECh.EECs(-895421876 >> 5 ^ -27952190));
            }
            return CSFun.sDataFilePath;
        }

        [SpecialName]
        public static string GetAssemblyGuid()
        {
            // Uses the entry assembly, not this one. GetEntryAssembly can return null when the
            // process is started by an unmanaged host, and this line would then throw.
            object[] customAttributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(GuidAttribute), false);
            string result;
            if (customAttributes.Length == 0)
            {
                result = string.Empty;
            }
            else
            {
                result = ((GuidAttribute)customAttributes[0]).Value;
            }
            return result;
        }

        [SpecialName]
        internal static string SettingsKeyPath()
        {
            // SettingsKeyPath, ProductKeyPath, ExtraKeyPath and ConfigKeyPath all format the same
            // two arguments into different templates, so each points to its own key under the same
            // company and product names.
            string result = string.Format(hECL.BECh.EECs(1349317165 ^ 1349291605), CSFun.GetCompanyKey(), CSFun.sProductName);
            return result;
        }

        /// <summary>
        /// Branches are tested top to bottom and the first match wins, so a number covered by an
        /// earlier branch keeps that result even if a later branch also lists it. For example 232
        /// returns the 232–236 result.
        /// Non-numeric text, zero, negatives and 800–999 all give an empty string, as does any
        /// number above 999 that no branch matches.
        /// </summary>
        public static string GetRegionName(string code)
        {
            string result = string.Empty;
            int num = 0;
            // TryParse also returns false for null, spaces or a number outside the int range, so
            // all of those give the empty result without entering the try block.
            if (!int.TryParse(code, out num))
            {
                return result;
            }
            try
            {
                if (num <= 0 || (num >= 800 && num <= 999))
                {
                    result = string.Empty;
                }
                else if (num == 666 || (num >= 729 && num <= 749) || (num >= 773 && num <= 799))
                {
                    result = hECL.BECh.EECs(unchecked(-934661261 - -1876099894) ^ 941194223);
                }
                else if (num >= 1 && num <= 3)
                {
                    result = hECL.BECh.EECs(-581889995 ^ -581608085);
                }
                else if (num >= 4 && num <= 7)
                {
                    result = hECL.BECh.EECs(-1690912978 ^ -1691157934);
                }
                else if (num == 8 || num == 9)
                {
                    result = hECL.BECh.EECs(1801132821 ^ 1801410207);
                }
                else if (num >= 10 && num <= 34)
                {
                    result = hECL.BECh.EECs(-1269234395 ^ -1268954951);
                }
                else if (num >= 35 && num <= 39)
                {
                    result = hECL.BECh.EECs(400957237 >> 3 ^ 49843804);
                }
                else if (num >= 40 && num <= 49)
                {
                    result = hECL.BECh.EECs(1617951909 ^ 1617670515);
                }
                else if (num >= 50 && num <= 134)
                {
                    result = hECL.BECh.EECs(unchecked(-76904745 - -358314260) ^ 281131525);
                }
                else if (num >= 135 && num <= 158)
                {
                    result = hECL.BECh.EECs(807844602 << 2 ^ -1063344662);
                }
                else if (num >= 159 && num <= 211)
                {
                    result = hECL.BECh.EECs(-303919300 >> 1 ^ -151713404);
                }
                else if (num >= 212 && num <= 220)
                {
                    result = hECL.BECh.EECs(~-1002102642 ^ 1002344775);
                }
                else if (num == 221 || num == 222)
                {
                    result = hECL.BECh.EECs(1557195697 ^ 1557439995);
                }
                else if ((num >= 223 && num <= 231) || (num >= 691 && num <= 699))
                {
                    result = hECL.BECh.EECs(-1010377067 << 4 ^ 1013557006);
                }
                else if (num >= 232 && num <= 236)
                {
                    result = hECL.BECh.EECs(919184007 ^ -140047460 ^ -1049958551);
                }
                else if ((num >= 237 && num <= 246) || (num >= 681 && num <= 690) || num == 232)
                {
                    result = hECL.BECh.EECs(-1441914217 << 5 ^ 1103109232);
                }
                else if ((num >= 247 && num <= 251) || (num >= 654 && num <= 658))
                {
                    result = hECL.BECh.EECs(-121654585 ^ -121897865);
                }
                else if ((num >= 252 && num <= 260) || (num >= 667 && num <= 675))
                {
                    result = hECL.BECh.EECs(-1075924626 ^ -1076166722);
                }
                else if ((num >= 261 && num <= 267) || (num >= 589 && num <= 595) || (num >= 766 && num <= 772))
                {
                    result = hECL.BECh.EECs(unchecked(310109674 + 723481454) ^ 1033836474);
                }
                else if (num >= 268 && num <= 302)
                {
                    result = hECL.BECh.EECs(983407257 >> 1 ^ 491422648);
                }
                else if (num >= 303 && num <= 317)
                {
                    result = hECL.BECh.EECs(-764505011 << 4 ^ 653069264);
                }
                else if (num >= 318 && num <= 361)
                {
                    result = hECL.BECh.EECs(-193179289 ^ -193454475);
                }
                else if (num >= 362 && num <= 386)
                {
                    result = hECL.BECh.EECs(unchecked(-(1503739752)) ^ -1504014402);
                }
                else if (num >= 387 && num <= 399)
                {
                    result = hECL.BECh.EECs(unchecked(-143771532 + -1136448815) ^ -1279972225);
                }
                else if (num >= 400 && num <= 407)
                {
                    result = hECL.BECh.EECs(881368910 << 2 ^ -769248664);
                }
                else if ((num >= 408 && num <= 415) || (num >= 756 && num <= 763))
                {
                    result = hECL.BECh.EECs(unchecked(1509023872 - 394720724) ^ 1114547656);
                }
                else if (num >= 416 && num <= 424)
                {
                    result = hECL.BECh.EECs(2110526742 ^ 2110282348);
                }
                else if ((num >= 425 && num <= 428) || (num >= 752 && num <= 755) || num == 587 || num == 588)
                {
                    result = hECL.BECh.EECs(983407257 >> 1 ^ 491422400);
                }
                else if ((num >= 429 && num <= 432) || (num >= 676 && num <= 679))
                {
                    result = hECL.BECh.EECs(-1916858157 ^ 1550256586 ^ -774089025);
                }
                else if ((num >= 659 && num <= 665) || (num >= 433 && num <= 439))
                {
                    result = hECL.BECh.EECs(-509315241 ^ -509593363);
                }
                else if (num >= 440 && num <= 448)
                {
                    result = hECL.BECh.EECs(66614342 ^ 66861974);
                }
                else if ((num >= 449 && num <= 467) || (num >= 627 && num <= 645))
                {
                    result = hECL.BECh.EECs(~-1002102642 ^ 1002344599);
                }
                else if (num >= 468 && num <= 477)
                {
                    result = hECL.BECh.EECs(-1502959142 ^ -1502681554);
                }
                else if (num >= 478 && num <= 485)
                {
                    result = hECL.BECh.EECs(-1378006452 << 2 ^ -1217300166);
                }
                else if (num >= 486 && num <= 500)
                {
                    result = hECL.BECh.EECs(-918912688 ^ -918630074);
                }
                else if (num == 501 || num == 502)
                {
                    result = hECL.BECh.EECs(608453493 ^ -296661541 ^ -904831356);
                }
                else if (num == 503 || num == 504)
                {
                    result = hECL.BECh.EECs(unchecked(-1414265218 - 1938221606) ^ 942230558);
                }
                else if (num >= 505 && num <= 508)
                {
                    result = hECL.BECh.EECs(-746689843 ^ -746964305);
                }
                else if (num >= 509 && num <= 515)
                {
                    result = hECL.BECh.EECs(983407257 >> 1 ^ 491429178);
                }
                else if (num == 516 || num == 517)
                {
                    result = hECL.BECh.EECs(1868497485 >> 6 ^ 28912783);
                }
                else if (num == 518 || num == 519)
                {
                    result = hECL.BECh.EECs(~-1545980779 ^ 1545706482);
                }
                else if (num == 520)
                {
                    result = hECL.BECh.EECs(unchecked(1733858519 + 1626168627) ^ -935222612);
                }
                else if ((num >= 521 && num <= 524) || (num >= 650 && num <= 653))
                {
                    result = hECL.BECh.EECs(-1777102957 ^ -655281762 ^ 1323757237);
                }
                else if (num == 525 || num == 585 || num == 648 || num == 649)
                {
                    result = hECL.BECh.EECs(-1051235386 ^ -1051510006);
                }
                else if (num == 526 || num == 527 || num == 600 || num == 601 || num == 764 || num == 765)
                {
                    result = hECL.BECh.EECs(unchecked(-(-390290024)) ^ 390531724);
                }
                else if (num == 528 || num == 529 || num == 646 || num == 647)
                {
                    result = hECL.BECh.EECs(unchecked(1527180256 - 1480616643) ^ 46322155);
                }
                else if (num == 530 || num == 680)
                {
                    result = hECL.BECh.EECs(unchecked(391004589 + -812945615) ^ -421666340);
                }
                else if (num >= 531 && num <= 539)
                {
                    result = hECL.BECh.EECs(976093984 ^ 975852082);
                }
                else if (num >= 540 && num <= 544)
                {
                    result = hECL.BECh.EECs(-746689843 ^ -746963993);
                }
                else if ((num >= 545 && num <= 573) || (num >= 602 && num <= 626))
                {
                    result = hECL.BECh.EECs(-542684431 ^ -138117785 ^ 677865132);
                }
                else if (num == 574)
                {
                    result = hECL.BECh.EECs(978155497 << 5 ^ 1235922034);
                }
                else if ((num >= 575 && num <= 576) || num == 750 || num == 751)
                {
                    result = hECL.BECh.EECs(unchecked(-(1949725519)) ^ -1949442605);
                }
                else if (num >= 577 && num <= 579)
                {
                    result = hECL.BECh.EECs(421240864 ^ 421523794);
                }
                else if (num == 580)
                {
                    result = hECL.BECh.EECs(-568599570 ^ -568358288);
                }
                else if ((num >= 581 && num <= 584) || (num >= 596 && num <= 599))
                {
                    result = hECL.BECh.EECs(unchecked(-(1858141968)) ^ -1858383578);
                }
                else if (num == 586)
                {
                    result = hECL.BECh.EECs(1902352182 ^ -833897428 ^ -1087603990);
                }
                else if (num >= 700 && num <= 728)
                {
                    result = hECL.BECh.EECs(unchecked(-(1064581710)) ^ -1064331312);
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        public static string GetCompanyKey()
        {
            // Recomputed on each call. Every key path in this class starts from this value.
            string result = hECL.BECh.EECs(~483723239 ^ -483753000);
            return result;
        }

        public static string GetProductName()
        {
            // Returns the current value of sProductName, not the copy kept in sRegistryName.
            string result = CSFun.sProductName;
            return result;
        }

        internal static object ReadConfigValue(string name, object defaultValue)
        {
            object result;
            try
            {
                // A missing key gives null and a missing value gives defaultValue.
                result = Registry.GetValue(CSFun.ConfigKeyPath(), name, defaultValue);
            }
            catch (Exception ex)
            {
                u1n.l12.b1X(string.Format(hECL.BECh.EECs(-905931215 << 5 ^ 1074969540), ex.Message));
                // On an exception the caller gets "" and not defaultValue. Callers that compare
                // with their default should allow for both.
                result = string.Empty;
            }
            return result;
        }

        internal static object ReadSetting(string name)
        {
            return CSFun.ReadSetting(name, null);
        }

        /// <summary>
        /// Unlike ReadConfigValue, ReadProductValue and ReadCompanyValue, neither this overload nor
        /// WriteSetting catches exceptions, so registry errors reach the caller.
        /// </summary>
        internal static object ReadSetting(string name, object defaultValue)
        {
            return Registry.GetValue(CSFun.SettingsKeyPath(), name, defaultValue);
        }

        public static void WriteSetting(string name, object value, RegistryValueKind kind)
        {
            // Registry.SetValue creates the settings key on the first write if it is not there.
            Registry.SetValue(CSFun.SettingsKeyPath(), name, value, kind);
        }

        internal static void WriteProductValue(string name, object value, RegistryValueKind kind)
        {
            try
            {
                Registry.SetValue(CSFun.ProductKeyPath(), name, value, kind);
            }
            catch (Exception ex)
            {
                u1n.l12.b1X(string.Format(hECL.BECh.EECs(-955516151 ^ 47848162 ^ -976117807), ex.Message));
            }
        }

        internal static object ReadCompanyValue(string name, object defaultValue)
        {
            object result;
            try
            {
                // Uses a template formatted with the company key alone, so this value is shared
                // across products under that company key.
                result = Registry.GetValue(string.Format(hECL.BECh.EECs(1035437447 ^ 1035196277), CSFun.GetCompanyKey()), name, defaultValue);
            }
            catch (Exception ex)
            {
                u1n.l12.b1X(string.Format(hECL.BECh.EECs(-121654585 ^ -121648099), ex.Message));
                result = string.Empty;
            }
            return result;
        }

        internal static void WriteCompanyValue(string name, object value, RegistryValueKind kind)
        {
            try
            {
                // Writes to the key formatted from the company key alone, as ReadCompanyValue
                // reads; failures are logged and not rethrown.
                Registry.SetValue(string.Format(hECL.BECh.EECs(-178894402 >> 5 ^ -5316417), CSFun.GetCompanyKey()), name, value, kind);
            }
            catch (Exception ex)
            {
                u1n.l12.b1X(string.Format(hECL.BECh.EECs(~-1545980779 ^ 1545975216), ex.Message));
            }
        }

        internal static object ReadProductValue(string name, object defaultValue)
        {
            object result;
            try
            {
                // On failure returns "" instead of defaultValue, as ReadConfigValue does.
                result = Registry.GetValue(CSFun.ProductKeyPath(), name, defaultValue);
            }
            catch (Exception ex)
            {
                u1n.l12.b1X(string.Format(hECL.BECh.EECs(unchecked(-1414265218 - 1938221606) ^ 942498236), ex.Message));
                result = string.Empty;
            }
            return result;
        }

        internal static string GetProductPath()
        {
            // Formats the product name alone, without the company key used by the other path
            // builders.
            string result = string.Format(hECL.BECh.EECs(-1852618802 << 4 ^ 422840150), CSFun.GetProductName());
            return result;
        }

        public static string GetDefaultString()
        {
            string result = hECL.BECh.EECs(unchecked(1922003088 + -769976085) ^ 1152055509);
            return result;
        }

        public static string GetCopyright()
        {
            // Reads this assembly, not the entry assembly. Indexing [0] throws
            // IndexOutOfRangeException when the attribute is absent.
            return ((AssemblyCopyrightAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), true)[0]).Copyright;
        }

        [SpecialName]
        internal static string ProductKeyPath()
        {
            string result = string.Format(hECL.BECh.EECs(2110526742 ^ 2110548466), CSFun.GetCompanyKey(), CSFun.sProductName);
            return result;
        }

        [SpecialName]
        internal static string ExtraKeyPath()
        {
            string result = string.Format(hECL.BECh.EECs(-1542796188 ^ -1542803292), CSFun.GetCompanyKey(), CSFun.sProductName);
            return result;
        }

        [SpecialName]
        internal static string ConfigKeyPath()
        {
            string result;
            // Only the string.Format call is guarded. An empty result makes Registry.GetValue
            // throw, which ReadConfigValue then catches and turns into "".
            try
            {
                result = string.Format(hECL.BECh.EECs(-1754425009 >> 4 ^ -109665262), CSFun.GetCompanyKey(), CSFun.sProductName);
            }
            catch (Exception ex)
            {
                u1n.l12.b1X(string.Format(hECL.BECh.EECs(1580054642 ^ 1580057948), ex.Message));
                result = string.Empty;
            }
            return result;
        }

        public static bool IsWindows8Family()
        {
            bool result;
            // Needs a major version above 5 and a minor of at least 2. So 6.2 and 6.3 are true,
            // while 6.0, 6.1 and 10.0 are false because 10.0 has minor 0. Without a compatibility
            // manifest, Environment.OSVersion reports 6.2 on later Windows versions as well.
            if (Environment.OSVersion.Version.Major > 5)
            {
                result = (Environment.OSVersion.Version.Minor >= 2);
            }
            else
            {
                result = false;
            }
            return result;
        }

        public static bool IsVistaOr7()
        {
            OperatingSystem operatingSystem = Environment.OSVersion;
            bool result;
            // True only for NT 6.0 and 6.1.
            if (operatingSystem.Platform == PlatformID.Win32NT && operatingSystem.Version.Major == 6)
            {
                result = (operatingSystem.Version.Minor <= 1);
            }
            else
            {
                result = false;
            }
            return result;
        }

        public static bool IsVistaOrLater()
        {
            // Starts as true, so if reading the OS version throws, the method still reports Vista
            // or later.
            bool result = true;
            OperatingSystem operatingSystem;
            try
            {
                operatingSystem = Environment.OSVersion;
                result = (operatingSystem.Platform == PlatformID.Win32NT && operatingSystem.Version.Major >= 6);
            }
            catch (Exception ex)
            {
                u1n.l12.b1X(hECL.BECh.EECs(1192335614 ^ 1192610748) + ex.Message);
            }
            return result;
        }

        public static bool IsWindows8OrLater()
        {
            bool result;
            try
            {
                OperatingSystem operatingSystem = Environment.OSVersion;
                // 6.2 and 6.3 return true here, and any major of 7 or more, such as 10.0, also
                // returns true, unlike IsWindows8Family. 6.1 and 5.x fall through to false.
                if (operatingSystem.Version.Major == 6 && operatingSystem.Version.Minor >= 2)
                {
                    result = true;
                    return result;
                }
                if (operatingSystem.Version.Major >= 7)
                {
                    result = true;
                    return result;
                }
            }
            catch (Exception ex)
            {
                u1n.l12.b1X(hECL.BECh.EECs(unchecked(1471995345 + -80942551) ^ 1391301746) + ex.Message);
                result = false;
                return result;
            }
            result = false;
            return result;
        }

        public static bool IsWindowsXP()
        {
            bool result;
            // 5.1 and 5.2 give true, while 5.0 gives false.
            if (Environment.OSVersion.Version.Major == 5)
            {
                result = (Environment.OSVersion.Version.Minor >= 1);
            }
            else
            {
                result = false;
            }
            return result;
        }

        public static bool IsPreVista()
        {
            // Inherits IsVistaOrLater's fallback of true on failure, so a failure makes this
            // method return false.
            return !IsVistaOrLater();
        }

        public static ImageSource IconToImageSource(Icon icon)
        {
            // A null icon skips the conversion and returns null without logging.
            ImageSource result = null;
            try
            {
                if (!object.ReferenceEquals(icon, null))
                {
                    Bitmap bitmap = icon.ToBitmap();
                    try
                    {
                        MemoryStream memoryStream = new MemoryStream();
                        // The bitmap is saved as PNG so its alpha channel survives. Save leaves
                        // the stream at its end, so the position reset that follows is needed or
                        // BitmapFrame.Create would read nothing.
                        bitmap.Save(memoryStream, ImageFormat.Png);
                        memoryStream.Position = 0;
                        // The stream is not disposed, because BitmapFrame.Create with the default
                        // cache option may keep reading from it later. Dropping the reference
                        // leaves its cleanup to the garbage collector.
                        result = BitmapFrame.Create(memoryStream);
                        memoryStream = null;
                    }
                    finally
                    {
                        if (bitmap != null)
                        {
                            ((IDisposable)bitmap).Dispose();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CSFun.oLogger.HcS(hECL.BECh.EECs(-2128544891 ^ -2128304049), ex.Message);
            }
            return result;
        }

        public static string GetCategoryName(RQpb.lQpf.RCP_CATEGORIES category)
        {
            string result = "";
            try
            {
                // Fourteen enum values each map to the text that HQb2.uQbp.LoadString returns for
                // a per-category key. Any other value leaves the result as "".
                switch (category)
                {
                    case RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryCache:
                        result = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(1316975520 - -2081260509) ^ -897001735));
                        break;
                    case RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryCookies:
                        result = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1916858157 ^ 1550256586 ^ -774109527));
                        break;
                    case RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryTemporary:
                        result = HQb2.uQbp.LoadString(hECL.BECh.EECs(2110526742 ^ 2110705624));
                        break;
                    case RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryFonts:
                        result = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1916858157 ^ 1550256586 ^ -774109445));
                        break;
                    case RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryHelpFiles:
                        result = HQb2.uQbp.LoadString(hECL.BECh.EECs(~1635110988 ^ -1634857037));
                        break;
                    case RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryHistory:
                        result = HQb2.uQbp.LoadString(hECL.BECh.EECs(66614342 ^ 66868462));
                        break;
                    case RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryShared:
                        result = HQb2.uQbp.LoadString(hECL.BECh.EECs(~1706490082 ^ -1706219719));
                        break;
                    case RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryShortcuts:
                        result = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1618007840 ^ -1149081445 ^ 604594351));
                        break;
                    case RQpb.lQpf.RCP_CATEGORIES.rcp_CategorySoftware:
                        result = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(310109674 + 723481454) ^ 1033861904));
                        break;
                    case RQpb.lQpf.RCP_CATEGORIES.rcp_CategorySounds:
                        result = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(1984771549 - 891640157) ^ 1092877434));
                        break;
                    case RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryStartMenu:
                        result = HQb2.uQbp.LoadString(hECL.BECh.EECs(-932041209 ^ -931786775));
                        break;
                    case RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryStartup:
                        result = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-(-390290024)) ^ 390559870));
                        break;
                    case RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryDEEPSCAN_LM:
                        result = HQb2.uQbp.LoadString(hECL.BECh.EECs(1617951909 ^ 1617681643));
                        break;
                    case RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryDEEPSCAN_CU:
                        result = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(1316975520 - -2081260509) ^ -897001881));
                        break;
                }
            }
            catch (Exception ex)
            {
                // Logs through oLog, which is created at initialization, unlike oLogger, which
                // starts as null.
                oLog.APH(hECL.BECh.EECs(-303919300 >> 1 ^ -151710818) + ex.Message);
            }
            return result;
        }

        public static string CombinePaths(params string[] paths)
        {
            if (paths == null)
            {
                throw new ArgumentNullException(hECL.BECh.EECs(-1010377067 << 4 ^ 1013562836));
            }
            // Aggregate without a seed folds from the left. ("C:\a","b","c") becomes
            // Combine(Combine("C:\a","b"),"c") = "C:\a\b\c". A rooted later element drops
            // everything before it, a single element comes back unchanged, and an empty array
            // throws InvalidOperationException.
            return paths.Aggregate(new Func<string, string, string>(System.IO.Path.Combine));
        }

        public static string GetFirstPart(string text, char separator)
        {
            string result = text;
            try
            {
                string[] array = null;
                // Split always returns at least one element, and the loop assigns only index 0.
                // The result is therefore the text before the first separator: "a,b,c" with ','
                // gives "a", and text without the separator comes back whole.
                array = text.Split(new char[]
                {
                    separator
                });
                int num = 0;
                int num2 = array.Length - 1;
                for (int i = num; i <= num2; i++)
                {
                    if (i == 0)
                    {
                        result = array[i];
                    }
                }
            }
            catch (Exception ex)
            {
                // A null text fails at Split, is logged through oLogger, and returns null, since
                // result was initialized to text.
                oLogger.HcS(hECL.BECh.EECs(-581889995 ^ -581614425), ex.Message);
            }
            return result;
        }

        [SpecialName]
        internal static string GetProductSetting()
        {
            // The value is read from the product key and cached. An empty stored value is looked
            // up again on every call.
            if (string.IsNullOrEmpty(CSFun.sProductSetting))
            {
                CSFun.sProductSetting = System.Convert.ToString(CSFun.ReadProductValue(hECL.BECh.EECs(1902352182 ^ -833897428 ^ -1087602780), string.Empty));
            }
            return CSFun.sProductSetting;
        }

        [SpecialName]
        internal static void SetProductSetting(string value)
        {
            // Updates only the cache. The registry value is left unchanged.
            CSFun.sProductSetting = value;
        }

        [SpecialName]
        internal static string GetElapsedDays()
        {
            string result;
            // Requires the install date from oInstallInfo.jz0(). With none available, the elapsed
            // text becomes empty.
            if (!string.IsNullOrEmpty(System.Convert.ToString(CSFun.oInstallInfo.jz0())))
            {
                CultureInfo cultureInfo = new CultureInfo(hECL.BECh.EECs(-253297773 << 2 ^ -1013377460));
                string format = hECL.BECh.EECs(~-939776427 ^ 939615780);

                DateTime dateTime = DateTime.ParseExact(System.Convert.ToString(CSFun.oInstallInfo.jz0()), format, cultureInfo.DateTimeFormat);
                DateTime now = DateTime.Now;
                // The current time is formatted with one pattern and parsed back with the
                // install-date pattern, so the two patterns must agree. A FormatException from
                // either parse is not caught and goes to the caller.
                string s = now.ToString(hECL.BECh.EECs(-568599570 ^ -568761248));
                DateTime dateTime2 = DateTime.ParseExact(s, format, cultureInfo.DateTimeFormat);
                TimeSpan timeSpan = dateTime2 - dateTime;
                int num = timeSpan.Days;
                // A negative difference, meaning the install date is in the future, leaves
                // sElapsedDays at its previous value and does not clear it. For example, a date 10
                // days back gives "10".
                if (num >= 0)
                {
                    CSFun.sElapsedDays = (num).ToString();
                }
            }
            else
            {
                CSFun.sElapsedDays = string.Empty;
            }

            // Written to the settings key on every call, including the empty and unchanged cases.
            CSFun.WriteSetting(hECL.BECh.EECs(196081577 ^ 195913975), CSFun.sElapsedDays, RegistryValueKind.String);
            result = CSFun.sElapsedDays;
            return result;
        }

        [SpecialName]
        internal static void SetElapsedDays(string value)
        {
            // Writes only the registry. The next GetElapsedDays recomputes the value and
            // overwrites it anyway.
            CSFun.WriteSetting(hECL.BECh.EECs(-1900102786 ^ -1153706344 ^ 898101944), value, RegistryValueKind.String);
        }

        [SpecialName]
        internal static string GetUserSetting()
        {
            if (string.IsNullOrEmpty(CSFun.sUserSetting))
            {
                // Cached after the first non-empty read, so later calls do not go back to the
                // registry.
                CSFun.sUserSetting = System.Convert.ToString(CSFun.ReadSetting(hECL.BECh.EECs(976093984 ^ 976002078), string.Empty));
            }
            return CSFun.sUserSetting;
        }

        [SpecialName]
        internal static void SetUserSetting(string value)
        {
            // Writes only the registry and does not touch sUserSetting. After GetUserSetting has
            // cached a value, it keeps returning that value for the rest of the process.
            CSFun.WriteSetting(hECL.BECh.EECs(-932041209 ^ -932138695), value, RegistryValueKind.String);
        }

        [SpecialName]
        internal static string GetStoredKey()
        {
            if (string.IsNullOrEmpty(CSFun.sStoredKey))
            {
                if (string.IsNullOrEmpty(CSFun.sStoredKey))
                {
                    // The product key is tried first. If it has no value, the settings key is
                    // tried as a fallback; the first non-empty result is cached.
                    CSFun.sStoredKey = System.Convert.ToString(CSFun.ReadProductValue(hECL.BECh.EECs(1948553402 ^ 1948651408), string.Empty));
                }
                if (string.IsNullOrEmpty(CSFun.sStoredKey))
                {
                    CSFun.sStoredKey = System.Convert.ToString(CSFun.ReadSetting(hECL.BECh.EECs(unchecked(1922003088 + -769976085) ^ 1151866449), string.Empty));

                }
            }

            return CSFun.sStoredKey;
        }

        [SpecialName]
        internal static void SetStoredKey(string value)
        {
            // Changes only the cache, with no registry write. An empty value makes the next
            // GetStoredKey read the registry again.
            CSFun.sStoredKey = value;
        }

        [SpecialName]
        public static int GetDaysSinceCount()
        {
            return CSFun.iDaysSince;
        }

        [SpecialName]
        public static void SetDaysSinceCount(int value)
        {
            CSFun.iDaysSince = value;
        }

        [SpecialName]
        internal static string GetDaysSince()
        {
            string text = CSFun.oInstallInfo.jz0();
            string result;
            if (!string.IsNullOrEmpty(text))
            {
                try
                {
                    // Parsed with the invariant culture. Both sides are reduced to their dates
                    // before subtracting, so installing yesterday at 23:59 and checking today at
                    // 00:01 gives 1.
                    DateTime dateTime = System.DateTime.ParseExact(text, hECL.BECh.EECs(~1635110988 ^ -1635217347), System.Globalization.CultureInfo.InvariantCulture);
                    DateTime now = System.DateTime.Now;
                    now = now.Date;
                    TimeSpan timeSpan = now.Subtract(dateTime.Date);
                    int num = (int)timeSpan.TotalDays;
                    // Zero and negative day counts, meaning same day or a future date, are both
                    // stored as 0.
                    if (num > 0)
                    {
                        CSFun.SetDaysSinceCount(num);
                        CSFun.sDaysSince = num.ToString();
                    }
                    else
                    {
                        num = 0;
                        CSFun.SetDaysSinceCount(num);
                        CSFun.sDaysSince = num.ToString();
                    }
                }
                catch (Exception ex)
                {
                    // On a parse failure the error goes to hQcn.QQc2.IQce.Oc0, and the counters
                    // keep their previous values. Those values are still written below.
                    hQcn.QQc2.IQce.Oc0(hECL.BECh.EECs(unchecked(-934661261 - -1876099894) ^ 941187705), ex);
                }
            }
            else
            {
                // With no install date, the count is 0 and the text is a fixed value, not "0".
                CSFun.SetDaysSinceCount(0);
                CSFun.sDaysSince = hECL.BECh.EECs(-1010377067 << 4 ^ 1013814078);
            }

            // Persisted on every call, whichever branch ran.
            CSFun.WriteSetting(hECL.BECh.EECs(1660997191 ^ 1661096245), CSFun.sDaysSince, RegistryValueKind.String);
            result = CSFun.sDaysSince;
            return result;
        }

        [SpecialName]
        internal static void SetDaysSince(string value)
        {
            CSFun.WriteSetting(hECL.BECh.EECs(2144439853 ^ 2144538975), value, RegistryValueKind.String);
        }

        public static void InvokeOnUi(Action action)
        {
            try
            {
                // Dispatcher.Invoke is synchronous, so the caller waits until the action has run
                // on the WPF UI thread. Without a WPF Application, Current is null, and the action
                // silently never runs; exceptions thrown by the action are swallowed as well.
                System.Windows.Application.Current.Dispatcher.Invoke(action);
            }
            catch (Exception)
            {
            }
        }

        public static void TrackEventAsync(string format, params object[] args)
        {
            try
            {
                // Returns at once. format and args are captured by the delegate, so later changes
                // to objects inside args can change what gets formatted.
                ThreadPool.QueueUserWorkItem(delegate (object state)
                {
                    CSFun.TrackEvent(format, args);
                });
            }
            catch (Exception ex)
            {
                CSFun.oLog.APH(string.Format(hECL.BECh.EECs(-1900102786 ^ -1153706344 ^ 897992254), ex.Message));
            }
        }

        private static void TrackEvent(string format, params object[] args)
        {
            try
            {
                // A format that doesn't match args throws FormatException here. The catch logs it,
                // and no request is sent.
                string text = string.Format(format, args);
                CSFun.SendTrackingRequest(text, hECL.BECh.EECs(1580054642 ^ 1580110922), hECL.BECh.EECs(-1900102786 ^ -1153706344 ^ 897991094), 1);
            }
            catch (Exception ex)
            {
                CSFun.oLog.APH(string.Format(hECL.BECh.EECs(1580054642 ^ 1580110870), ex.Message));
            }
        }

        public static void SetBrowserEmulation()
        {
            try
            {
                if (CSFun.bBrowserEmulationSet)
                {
                    return;
                }
                CSFun.bBrowserEmulationSet = true;
                int num;
                WebBrowser webBrowser = new WebBrowser();
                try
                {
                    // The major version decides the mode written below: 11 or higher gives 11001,
                    // 10 gives 10001, 9 gives 9999, 8 gives 8888, and anything lower gives 7000.
                    num = webBrowser.Version.Major;
                }
                finally
                {
                    if (webBrowser != null)
                    {
                        ((IDisposable)webBrowser).Dispose();
                    }
                }
                int mode;
                if (num >= 11)
                {
                    mode = 11001;
                }
                else if (num == 10)
                {
                    mode = 10001;
                }
                else if (num == 9)
                {
                    mode = 9999;
                }
                else if (num == 8)
                {
                    mode = 8888;
                }
                else
                {
                    mode = 7000;
                }
                // CreateSubKey opens the current-user key, or creates it if it is missing, for
                // writing.
                RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(hECL.BECh.EECs(unchecked(-(1864417120)) ^ -1864690596), RegistryKeyPermissionCheck.ReadWriteSubTree);
                try
                {
                    // The value name is the process name, which has no extension, plus a suffix.
                    // It is written only when absent, so a value that already exists is never
                    // overwritten.
                    if (registryKey.GetValue(Process.GetCurrentProcess().ProcessName + hECL.BECh.EECs(~-2067873774 ^ 2067872837)) == null)
                    {
                        registryKey.SetValue(Process.GetCurrentProcess().ProcessName + hECL.BECh.EECs(-568599570 ^ -568600506), mode, RegistryValueKind.DWord);
                    }
                }
                finally
                {
                    if (registryKey != null)
                    {
                        ((IDisposable)registryKey).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                CSFun.oLog.APH(string.Format(hECL.BECh.EECs(unchecked(-(1949725519)) ^ -1949443819), ex.Message));
            }
        }

        private static void SendTrackingRequest(string label, string category = "apc_winapp", string action = "btnclick", int count = 1)
        {
            try
            {
                // Runs on the UI thread because WebBrowser wraps an ActiveX control that needs an
                // STA thread. Since InvokeOnUi blocks, the calling thread-pool thread waits until
                // navigation has started.
                CSFun.InvokeOnUi(delegate
                {
                    WebBrowser webBrowser = null;
                    try
                    {
                        string url = CSFun.BuildTrackingUrl(label, category, action, count);
                        webBrowser = new WebBrowser();
                        // The control is never placed on a form. It stays alive after the local
                        // reference is cleared, until OnTrackingPageLoaded disposes it.
                        webBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(CSFun.OnTrackingPageLoaded);
                        webBrowser.ScriptErrorsSuppressed = true;
                        webBrowser.Navigate(url);
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        webBrowser = null;
                    }
                });
            }
            catch (Exception ex)
            {
                CSFun.oLog.APH(string.Format(hECL.BECh.EECs(-253297773 << 2 ^ -1013398898), ex.Message));
            }
        }

        public static string BuildTrackingUrl(string label, string category = "apc_winapp", string action = "btnclick", int count = 1)
        {
            string result;
            try
            {
                string text = hECL.BECh.EECs(1660997191 ^ 1661246381);
                // Replacements run in order, so a substituted value that happens to contain a
                // later placeholder would be replaced again. A null replacement value removes its
                // placeholder. If any call throws, the method returns "".
                text =
                    text.Replace(hECL.BECh.EECs(880383394 ^ 880458648), pXU.mXv.kN5())
                        .Replace(hECL.BECh.EECs(-266048011 ^ -265862231), category)
                        .Replace(hECL.BECh.EECs(-(-2113799743) ^ 2113742935), action)
                        .Replace(hECL.BECh.EECs(1297646057 + -259955095 ^ 1037747750), label)
                        .Replace(hECL.BECh.EECs(-746689843 ^ -746765235), count.ToString())
                        .Replace(hECL.BECh.EECs(1192335614 ^ 1192408690), IOR.FOu.aAQ())
                        .Replace(hECL.BECh.EECs(~-939776427 ^ 939587378), IOR.FOu.dFg())
                        .Replace(hECL.BECh.EECs(-1478573388 ^ -1478628336), IOR.FOu.JFx());
                result = text;
                return result;
            }
            catch (Exception)
            {
            }
            result = string.Empty;
            return result;
        }

        private static void OnTrackingPageLoaded(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                ((WebBrowser)sender).Dispose();
                // The control is disposed on the first DocumentCompleted it raises. Clearing
                // sender affects only this local parameter.
                sender = null;
            }
            catch (Exception ex)
            {
                CSFun.oLog.APH(string.Format(hECL.BECh.EECs(1717021237 ^ 1716816215), ex.Message));
            }
        }

        public static string MaskText(string value)
        {
            string text = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    int length = value.Length;
                    // Strings longer than 2 keep their first character and last two characters,
                    // and everything between becomes '*'. For example "abcdef" gives "a" + "***" +
                    // "ef" = "a***ef". A 3-character value gets no stars and comes back unchanged,
                    // values of 1 or 2 characters are returned as is, and null or empty gives "".
                    bool flag = length > 2;
                    if (flag)
                    {
                        text = value.Substring(0, 1) + new string('*', length - 3) + value.Substring(length + -2);
                    }
                    else
                    {
                        text = value;
                    }
                }
            }
            catch (Exception)
            {
            }
            return text;
        }

        public static O8M.a8b.eSetupType GetSetupType()
        {
            try
            {
                int num = IOR.FOu.YZn.DzD();
                // The cast does not check the range, so an integer with no matching eSetupType
                // name still comes back as that raw value. The NORMAL fallback is used only when
                // the call throws.
                return (O8M.a8b.eSetupType)num;
            }
            catch (Exception ex)
            {
                CSFun.oLogger.HcS(hECL.BECh.EECs(-178894402 >> 5 ^ -5315235), ex.Message);
            }
            return O8M.a8b.eSetupType.NORMAL;
        }

        /// <summary>
        /// Plain holder for one browser-setting row, kept in lstBrowserSettings. A new instance
        /// starts with id 0, value 0, enabled false and the enum's default setting.
        /// </summary>
        public class BrowserSettingInfo
        {
            [SpecialName]
            public int GetId()
            {
                return this.id;
            }

            [SpecialName]
            public void SetId(int value)
            {
                this.id = value;
            }

            [SpecialName]
            public int GetValue()
            {
                return this.value;
            }

            [SpecialName]
            public void SetValue(int value)
            {
                this.value = value;
            }

            [SpecialName]
            public bool GetEnabled()
            {
                return this.enabled;
            }

            [SpecialName]
            public void SetEnabled(bool value)
            {
                this.enabled = value;
            }

            [SpecialName]
            public qmW.GmM.eWebBrowserSettings GetSetting()
            {
                return this.setting;
            }

            [SpecialName]
            public void SetSetting(qmW.GmM.eWebBrowserSettings value)
            {
                this.setting = value;
            }

            private int id;

            private int value;

            private bool enabled;

            private qmW.GmM.eWebBrowserSettings setting;
        }

        /// <summary>
        /// Static license state kept in memory only. Nothing in this class loads or saves it, and
        /// its activation status is independent of CSFun.eActivationStatus.
        /// </summary>
        public static class LicenseInfo
        {
            [SpecialName]
            public static bool GetRegistered()
            {
                return registered;
            }

            [SpecialName]
            public static void SetRegistered(bool value)
            {
                registered = value;
            }

            [SpecialName]
            public static long GetTimestamp()
            {
                return timestamp;
            }

            [SpecialName]
            public static void SetTimestamp(long value)
            {
                timestamp = value;
            }

            [SpecialName]
            public static bool GetTrial()
            {
                return trial;
            }

            [SpecialName]
            public static void SetTrial(bool value)
            {
                trial = value;
            }

            public static string Key
            {
                get
                {
                    return key;
                }
                set
                {
                    key = value;
                }
            }

            [SpecialName]
            public static int GetDays()
            {
                return days;
            }

            [SpecialName]
            public static void SetDays(int value)
            {
                days = value;
            }

            [SpecialName]
            public static qmW.GmM.ACTIVATION_STATUS GetActivationStatus()
            {
                return activationStatus;
            }

            [SpecialName]
            public static void SetActivationStatus(qmW.GmM.ACTIVATION_STATUS value)
            {
                activationStatus = value;
            }

            private static bool registered;

            private static long timestamp;

            private static bool trial;

            private static string key;

            /// <summary>
            /// Starts at 20 until SetDays changes it.
            /// </summary>
            private static int days = 20;

            private static qmW.GmM.ACTIVATION_STATUS activationStatus = qmW.GmM.ACTIVATION_STATUS.ONLINE_ACTIVATION_NEEDED;
        }
    }
}
