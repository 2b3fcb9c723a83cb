/*
 * Holds process-wide state for a Windows cleanup utility in one static class: option flags, scan
 * and clean counters, result collections and registry handles that other code reads and writes
 * directly. Helpers build registry paths from a company name and the product name, then read and
 * write values under HKEY_LOCAL_MACHINE and HKEY_CURRENT_USER. Campaign values derived from the
 * install date are written back to the user key each time they are read, and stored campaign
 * values are appended to URLs. Analytics events are sent by queuing work on the thread pool and
 * then navigating a hidden WebBrowser on the WPF dispatcher thread. Static fields are initialized
 * in textual order on first use of the class, so initializers that call other members run at that
 * moment. Smaller helpers cover OS version checks, icon conversion, path joining, text masking and
 * mapping a numeric area code to a region name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32;

namespace CleanupCore
{
    /// <summary>
    /// Every member is static, so every caller in the process shares one copy of each field. Writes
    /// from a worker thread are not synchronized, except that the stop and running flags are marked
    /// volatile.
    /// </summary>
    public static class CommonGlobals
    {
        /// <summary>
        /// Feature and launch-mode switches that are public and mutable; other code sets them at
        /// startup and reads them later.
        /// </summary>
        public static bool IsEnabled = true;
        public static string SupportEmail = "support@utility.example";
        public static string ProtectionMode = "ProtectedByPassword";
        public static lPF5.RPFb.DownloadType DownloadMode = lPF5.RPFb.DownloadType.File;
        public static bool IsSilentMode = false;
        public static bool IsServiceMode = false;
        public static bool IsStartupLaunch = false;
        /// <summary>
        /// Numeric identifiers kept as plain settings; this class does not read them.
        /// </summary>
        public static int ProductId = 13093;
        public static int CampaignId = 530092;
        public static int AlternateCampaignId = 530094;

        public static string AnalyticsTrackingId = "UA-00000000-0";
        public static string AnalyticsCategory = "apc_winapp";
        public static string NotifierExeName = "APCNotifier.exe";

        /// <summary>
        /// Auto-properties with no backing logic; they stay null until other code assigns them.
        /// </summary>
        public static string LicenseKey { get; set; }
        public static string LicenseName { get; set; }
        public static string AppName { get; set; }

        public static string ProductName = "Advanced PC Cleanup";
        /// <summary>
        /// Evaluated during type initialization, so an exception thrown by the folder call here
        /// surfaces as a TypeInitializationException on first use of any member of the class.
        /// </summary>
        public static string LogFilePath = Path.Combine(YBY.OB3.oBK(), "SuperPCCareLogs.txt");
        /// <summary>
        /// Stays null until it is assigned elsewhere; the members below that log through it depend
        /// on that assignment having happened.
        /// </summary>
        public static ieA.yet Logger = null;
        /// <summary>
        /// Copies ProductName at initialization; this works because static initializers run in
        /// textual order and ProductName is declared above. If that declaration moved below this
        /// line, DisplayName would be null.
        /// </summary>
        internal static string DisplayName = ProductName;
        /// <summary>
        /// Shared lookup tables, created empty and filled by other code.
        /// </summary>
        internal static Dictionary<string, string> StringMap = new Dictionary<string, string>();
        internal static Dictionary<string, KeyValuePair<string, string>> KeyValueMap = new Dictionary<string, KeyValuePair<string, string>>();
        public static List<H1A.M1t.SystemCleanerType> SystemCleanerTypes = new List<H1A.M1t.SystemCleanerType>();
        public static List<VPYU.FPYu.RCP_CATEGORIES> RegistryCategories = new List<VPYU.FPYu.RCP_CATEGORIES>();

        /// <summary>
        /// Registry handles start out null; this class never opens or closes them.
        /// </summary>
        public static RegistryKey LocalMachineKey = null;
        public static RegistryKey CurrentUserKey = null;
        /// <summary>
        /// Phase flags set by the scan, clean and update flows so that other code can tell which
        /// operation is in progress.
        /// </summary>
        public static bool IsScanning { get; set; }
        public static bool IsCleaning { get; set; }
        public static bool IsUpdating { get; set; }
        public static bool IsClosing { get; set; }
        /// <summary>
        /// Status values for the UI, starting empty or zero.
        /// </summary>
        public static string StatusText = string.Empty;
        public static string StatusDetail = string.Empty;
        public static int StatusCode = 0;
        public static bool IsCancelled = false;

        public static int RefreshInterval = 500;
        public static bool ShowNotifications = true;
        /// <summary>
        /// Error logger created during type initialization; the tracking and scan-area helpers
        /// below write to it instead of to Logger.
        /// </summary>
        internal static O0X.M0N ErrorLog = new O0X.M0N();
        public static int TimerInterval = 1000;

        internal static string CurrentFolder = String.Empty;
        internal static string QuarantineFolderName = "Quarantine";
        internal static string LogsFolderName = "Logs";
        internal static string TempFolderName = "Temp";
        internal static string UpdatesFolderName = "updates";
        internal static string SignaturesFolderName = "signatures";
        internal static string UnclassifiedMalwareName = "Malware.Unclassified";
        /// <summary>
        /// Shared result container; KeyColumnName names the column that other code uses as the key.
        /// </summary>
        public static DataSet ResultDataSet = new DataSet();
        public static string KeyColumnName = "key";
        public static string SessionId = string.Empty;

        /// <summary>
        /// Scan and clean totals that accumulate; sizes use long so byte counts above the int range
        /// do not overflow.
        /// </summary>
        public static bool IsScanComplete = false;
        public static long ScannedFilesSize = 0;
        public static long CleanedFilesSize = 0;
        public static long JunkFilesSize = 0;
        public static long TempFilesSize = 0;
        public static long CacheFilesSize = 0;
        public static long LogFilesSize = 0;
        public static bool IsFirstScan = true;
        public static int ScannedItemsCount = 0;
        public static int CleanedItemsCount = 0;
        public static int ErrorItemsCount = 0;
        public static int SkippedItemsCount = 0;
        public static long RegistryItemsCount = 0;
        public static long CookieItemsCount = 0;
        public static long MemoryFreed = 0;
        public static long StartupItemsCount = 0;
        public static long TrackItemsCount = 0;
        public static long MalwareItemsCount = 0;
        public static long InvalidShortcutsCount = 0;
        public static long DuplicateItemsCount = 0;
        public static long ObsoleteItemsCount = 0;
        public static int CurrentPage = 1;
        /// <summary>
        /// Marked volatile so a flag written on the UI thread is seen at once by the scan or clean
        /// worker loop that polls it, and the reverse.
        /// </summary>
        internal static volatile bool IsScanStopRequested = false;
        internal static volatile bool IsCleanStopRequested = false;
        internal static volatile bool IsScanThreadRunning = false;
        internal static volatile bool IsCleanThreadRunning = false;
        public static int ProtectionLevel = 0;
        public static int PendingCleanTimeout = 300000;
        public static bool IsPendingCleanDone = false;
        public static string LastScanDate = string.Empty;
        public static string LastCleanDate = string.Empty;
        public static int BrowserVersion = 0;
        public static int ThreatCount = 0;
        public static bool IsRebootRequired = false;
        public static bool IsAutoCleanEnabled = true;
        public static int SelectedCount = 0;
        public static int TotalCount = 0;
        public static long TotalScanTime = 0;
        public static bool IsMinimized = false;
        public static bool IsUiVisible = true;
        internal static azS.fz6 InstallInfo = new azS.fz6();
        public static bool IsExitRequested = false;
        public static RegistryKey SettingsKey = null;

        /// <summary>
        /// Unsigned, so it cannot hold a negative timeout.
        /// </summary>
        internal static ulong ScanTimeoutSeconds = 600;
        internal static List<BrowserSettingItem> BrowserSettingsList = new List<BrowserSettingItem>();
        public static long LastActivityTicks = 0;
        /// <summary>
        /// Both initializers call methods while the type is being initialized; the two methods
        /// return constants, so the order of fields does not matter here.
        /// </summary>
        public static string ProductTitle = GetProductTitle();
        public static string ProductKeyName = GetProductKeyName();
        public static long DiskTotalSize = 0;
        public static long DiskFreeSize = 0;
        public static long DiskUsedSize = 0;
        public static bool IsDiskInfoLoaded = false;
        public static long FreedSpace = 0;
        public static bool IsOnline = true;
        public static bool IsTrial = false;
        public static long SystemJunkSize = 0;
        public static long BrowserJunkSize = 0;
        public static long DownloadsSize = 0;
        public static long RecycleBinSize = 0;
        public static long TemporaryFilesSize = 0;
        public static long OldFilesSize = 0;
        public static int DuplicateCount = 0;
        public static int LargeFileCount = 0;
        public static bool IsSystemJunkScanned = false;
        public static bool IsBrowserJunkScanned = false;
        public static bool IsDownloadsScanned = false;
        public static bool IsRecycleBinScanned = false;
        /// <summary>
        /// These lists stay null until a scan fills them, so readers must check for null before
        /// enumerating.
        /// </summary>
        public static List<FileInfo> SystemJunkFiles = null;
        public static List<FileInfo> DownloadFiles = null;
        public static List<FileInfo> RecycleBinFiles = null;
        /// <summary>
        /// Buffer created with a capacity of 11 characters and shared by every caller, so two
        /// threads writing into it at once would interfere.
        /// </summary>
        public static StringBuilder ShortPathBuffer = new StringBuilder(11);
        public static Dictionary<string, List<FileInfo>> FilesByCategory = new Dictionary<string, List<FileInfo>>();
        public static List<FileInfo> OldFiles = null;
        public static p6u.m6y.ACTIVATION_STATUS ActivationStatus { get; set; } = p6u.m6y.ACTIVATION_STATUS.ONLINE_ACTIVATION_NEEDED;
        /// <summary>
        /// Backing field for FileTypeHelperPath; it starts empty, which tells the getter to compute
        /// the path.
        /// </summary>
        internal static string fileTypeHelperPath = string.Empty;

        /// <summary>
        /// Backing caches for the Utm* properties, where an empty string means "not loaded yet".
        /// </summary>
        private static string utmCid = string.Empty;
        private static string utmDays = string.Empty;
        private static string utmUpdateDate = string.Empty;
        private static string utmUpdt = string.Empty;
        private static string utmNagDays = string.Empty;
        /// <summary>
        /// Volatile guard that makes SetWebBrowserEmulation run its body once per process.
        /// </summary>
        private static volatile bool browserEmulationSet = false;

        /// <summary>
        /// Set as a side effect of reading UtmNagDays.
        /// </summary>
        public static int NagDays { get; set; }

        /// <summary>
        /// Computed on first access and then cached; if the field is reset to empty, the next read
        /// rebuilds the path from the startup folder.
        /// </summary>
        internal static string FileTypeHelperPath
        {
            get
            {
                if (string.IsNullOrEmpty(fileTypeHelperPath))
                {
                    fileTypeHelperPath = Path.Combine(System.Windows.Forms.Application.StartupPath, "filetypehelper.exe");
                }
                return fileTypeHelperPath;
            }
        }

        /// <summary>
        /// Reads the GuidAttribute of the entry assembly and returns an empty string when none is
        /// declared. If no entry assembly exists, for example when the code is called from
        /// unmanaged code, GetEntryAssembly returns null and this throws.
        /// </summary>
        public static string AssemblyGuid
        {
            get
            {
                object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(GuidAttribute), false);
                if (attributes.Length == 0)
                {
                    return string.Empty;
                }
                return ((GuidAttribute)attributes[0]).Value;
            }
        }

        /// <summary>
        /// Full registry paths in the form Registry.GetValue and Registry.SetValue expect, with the
        /// hive name first; RegistrySubKeyPath is the same path without a hive, for use with an
        /// already opened root key.
        /// </summary>
        internal static string CurrentUserRegistryPath
        {
            get { return string.Format("HKEY_CURRENT_USER\\Software\\{0}\\{1}", GetCompanyName(), ProductName); }
        }

        internal static string CommonRegistryPath
        {
            get { return string.Format("HKEY_LOCAL_MACHINE\\Software\\{0}\\{1}", GetCompanyName(), ProductName); }
        }

        internal static string RegistrySubKeyPath
        {
            get { return string.Format("Software\\{0}\\{1}", GetCompanyName(), ProductName); }
        }

        /// <summary>
        /// The try cannot catch anything realistic, because formatting two constant strings does
        /// not throw; a logged failure would return an empty string as the path.
        /// </summary>
        internal static string VariablesRegistryPath
        {
            get
            {
                try
                {
                    return string.Format("HKEY_LOCAL_MACHINE\\Software\\{0}\\{1}\\Variables", GetCompanyName(), ProductName);
                }
                catch (Exception ex)
                {
                    YBY.OB3.cBM(string.Format("cGlobal|VersionIndependentCommonRegKey|{0}", ex.Message));
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Counts browser flags over every row of the table the database object returns, so each
        /// row adds 0 to 4. For example, a row with isIE=1 and isGC=1 and the other flags 0 adds 2.
        /// A non-numeric flag or a missing column throws, and the catch returns the count reached
        /// so far.
        /// </summary>
        public static int GetInstalledBrowserCount()
        {
            int intResult = 0;
            try
            {
                hCK.xC0 pagesDb = new hCK.xC0();
                DataTable browsers = pagesDb.KCc();
                foreach (DataRow browserRow in browsers.Rows)
                {
                    int intIE = Convert.ToInt32(browserRow["isIE"].ToString());
                    int intGC = Convert.ToInt32(browserRow["isGC"].ToString());
                    int intMF = Convert.ToInt32(browserRow["isMF"].ToString());
                    int intOP = Convert.ToInt32(browserRow["isOP"].ToString());
                    if (intIE == 1)
                    {
                        intResult = (intResult + 1);
                    }
                    if (intGC == 1)
                    {
                        intResult = (intResult + 1);
                    }
                    if (intMF == 1)
                    {
                        intResult = (intResult + 1);
                    }
                    if (intOP == 1)
                    {
                        intResult = (intResult + 1);
                    }
                }
            }
            catch (Exception)
            {
            }
            return intResult;
        }
        /// <summary>
        /// Counts how many of five scan areas are enabled, giving a result from 0 to 5. The first
        /// call runs before the checks; if it or any check throws, the count reached so far is
        /// returned.
        /// </summary>
        public static int GetSelectedScanAreaCount()
        {
            int count = 0;
            try
            {
                AVo.gVH.fvJ.jk3();
                if (AVo.gVH.wv3.aGf())
                {
                    count = count + 1;
                }
                if (AVo.gVH.wv3.ScanMemory)
                {
                    count = count + 1;
                }
                if (AVo.gVH.wv3.ScanRegistry)
                {
                    count = count + 1;
                }
                if (AVo.gVH.wv3.ScanCookies)
                {
                    count = count + 1;
                }
                if (AVo.gVH.wv3.ScanWindowsSettings)
                {
                    count = count + 1;
                }
            }
            catch (Exception)
            {
            }
            return count;
        }
        /// <summary>
        /// Creating a WebBrowser control reads the installed IE engine version; this needs an STA
        /// thread, so on other threads the constructor throws and 0 is returned. The result is also
        /// cached in BrowserVersion.
        /// </summary>
        public static int GetBrowserVersion()
        {
            int ver = 0;
            try
            {
                using (var browser = new WebBrowser()) { ver = browser.Version.Major; }
            }
            catch (Exception)
            {
            }
            BrowserVersion = ver;
            return ver;
        }
        /// <summary>
        /// Backed by the current-user product key. A missing key makes GetValue return null and
        /// Convert.ToBoolean(null) returns false, while a missing value under an existing key gives
        /// the default true. A stored DWORD is true when it is nonzero.
        /// </summary>
        public static bool bScheduleStarted { get { return Convert.ToBoolean(GetUserRegistryValue("bScheduleStarted", true)); } set { SetUserRegistryValue("bScheduleStarted", value, RegistryValueKind.DWord); } }

        /// <summary>
        /// Returns true for any of the nine characters listed, which covers path separators, the
        /// drive colon, wildcards, the quote, the pipe and angle brackets. Control characters are
        /// not checked.
        /// </summary>
        public static bool IsInvalidFileNameChar(char character)
        {
            var flag = character != '/' && character != '\\' && character != ':' && character != '*' && character != '?' && character != '"' && character != '|' && character != '<' && character != '>';
            return !flag;
        }
        /// <summary>
        /// Writes under the registry path returned by the call inside; failures are logged through
        /// Logger, so Logger must already be assigned.
        /// </summary>
        public static void SetCommonAppDataRegistryValue(string name, object value, RegistryValueKind kind)
        {
            try
            {
                Registry.SetValue(oEPV.HEPB.pEPK(), name, value, kind);
            }
            catch (Exception ex)
            {
                Logger.nef(string.Format("cGlobal|SetCommonAppDataRegistryValue|{0}", ex.Message));
            }
        }


        /// <summary>
        /// Picks a separator first: a URL that already ends in '?' or '&amp;' is used as is, a URL
        /// with no '=' gets '?', and one with a query such as "a=1" gets '&amp;'. Then utm_source,
        /// utm_campaign, utm_medium, affiliateid and x-at are appended from the install key in
        /// HKLM. A non-null medium replaces the stored utm_medium. On any exception the method
        /// returns an empty string, not the input URL.
        /// </summary>
        public static string AppendTrackingParameters(string url, string medium = null)
        {
            var result = string.Empty;

            try
            {
                if (!(url.EndsWith("?") || url.EndsWith("&")))
                {
                    if (!url.Contains("="))
                    {
                        url += "?";
                    }
                    else
                    {
                        url += "&";
                    }
                }

                String x_at = GetInstallRegistryValue("x-at");


                if (medium == null)
                {
                    result = String.Format("{0}utm_source={1}&utm_campaign={2}&utm_medium={3}&affiliateid={4}&x-at={5}", url, GetInstallRegistryValue("utm_source"), GetInstallRegistryValue("utm_campaign"), GetInstallRegistryValue("utm_medium"), GetInstallRegistryValue("affiliateid"), x_at);
                }
                else
                {
                    result = String.Format("{0}utm_source={1}&utm_campaign={2}&utm_medium={3}&affiliateid={4}&x-at={5}", url, GetInstallRegistryValue("utm_source"), GetInstallRegistryValue("utm_campaign"), medium, GetInstallRegistryValue("affiliateid"), x_at);
                }
            }
            catch (Exception ex)
            {
                Logger.gek("combineUrl()", ex.Message);
            }

            return result;
        }


        /// <summary>
        /// Reads from the same HKLM product key as CommonRegistryPath, without a try. A missing
        /// value gives the empty-string default, and a missing key makes GetValue return null,
        /// which Convert.ToString turns into "". Access errors propagate to the caller.
        /// </summary>
        public static String GetInstallRegistryValue(String name)
        {
            String key = String.Format("HKEY_LOCAL_MACHINE\\Software\\{0}\\{1}", GetCompanyName(), ProductName);
            string value = Convert.ToString(Microsoft.Win32.Registry.GetValue(key, name, String.Empty));

            return value;
        }

        internal static object GetCommonRegistryValue(string name)
        {
            return GetCommonRegistryValue(name, null);
        }

        /// <summary>
        /// Parses the first digits of a number and maps them to a region name. Branches are tested
        /// top to bottom and the first match wins, so the order matters where ranges overlap.
        /// Non-numeric input, zero or negative values, 800 to 999 and anything above 999 give an
        /// empty string; 666 and the listed gaps give "Unassigned". Example: "100" parses to 100,
        /// misses every branch before 50–134 and returns "New York".
        /// </summary>
        public static string GetStateFromSsnArea(string ssnArea)
        {
            string result = string.Empty;
            int area;
            if (!int.TryParse(ssnArea, out area))
            {
                return result;
            }

            if (area <= 0 || IsBetween(area, 800, 999)) { result = string.Empty; }
            else if (area == 666 || IsBetween(area, 734, 749) || IsBetween(area, 773, 799)) { result = "Unassigned"; }
            else if (IsBetween(area, 1, 3)) { result = "New Hampshire"; }
            else if (IsBetween(area, 4, 7)) { result = "Maine"; }
            else if (area == 8 || area == 9) { result = "Vermont"; }
            else if (IsBetween(area, 10, 34)) { result = "Massachusetts"; }
            else if (IsBetween(area, 35, 39)) { result = "Rhode Island"; }
            else if (IsBetween(area, 40, 49)) { result = "Conneticut"; }
            else if (IsBetween(area, 50, 134)) { result = "New York"; }
            else if (IsBetween(area, 135, 158)) { result = "New Jersey"; }
            else if (IsBetween(area, 159, 211)) { result = "Pennsilvania"; }
            else if (IsBetween(area, 212, 220)) { result = "Maryland"; }
            else if (area == 221 || area == 222) { result = "Delaware"; }
            else if (IsBetween(area, 223, 231) || IsBetween(area, 691, 699)) { result = "Virginia"; }
            else if (IsBetween(area, 232, 236)) { result = "West Virginia"; }
            else if (IsBetween(area, 237, 246) || IsBetween(area, 681, 690) || area == 232) { result = "North Carolina"; }
            else if (IsBetween(area, 247, 251) || IsBetween(area, 654, 658)) { result = "South Carolina"; }
            else if (IsBetween(area, 252, 260) || IsBetween(area, 667, 675)) { result = "Georgia"; }
            else if (IsBetween(area, 261, 267) || IsBetween(area, 589, 595) || IsBetween(area, 766, 772)) { result = "Florida"; }
            else if (IsBetween(area, 268, 302)) { result = "Ohio"; }
            else if (IsBetween(area, 303, 317)) { result = "Indiana"; }
            else if (IsBetween(area, 318, 361)) { result = "Illinois"; }
            else if (IsBetween(area, 362, 386)) { result = "Michigan"; }
            else if (IsBetween(area, 387, 399)) { result = "Wisconsin"; }
            else if (IsBetween(area, 400, 407)) { result = "Kentucky"; }
            else if (IsBetween(area, 408, 415) || IsBetween(area, 756, 763)) { result = "Tennessee"; }
            else if (IsBetween(area, 416, 424)) { result = "Alabama"; }
            else if (IsBetween(area, 425, 428) || IsBetween(area, 752, 755) || area == 587 || area == 588) { result = "Mississippi"; }
            else if (IsBetween(area, 429, 432) || IsBetween(area, 676, 679)) { result = "Arkansas"; }
            else if (IsBetween(area, 659, 665) || IsBetween(area, 433, 439)) { result = "Louisiana"; }
            else if (IsBetween(area, 440, 448)) { result = "Oaklahoma"; }
            else if (IsBetween(area, 449, 467) || IsBetween(area, 627, 645)) { result = "Texas"; }
            else if (IsBetween(area, 468, 477)) { result = "Minnesota"; }
            else if (IsBetween(area, 478, 485)) { result = "Iowa"; }
            else if (IsBetween(area, 486, 500)) { result = "Missouri"; }
            else if (area == 501 || area == 502) { result = "North Dakota"; }
            else if (area == 503 || area == 504) { result = "South Dakota"; }
            else if (IsBetween(area, 505, 508)) { result = "Nebraska"; }
            else if (IsBetween(area, 509, 515)) { result = "Kansas"; }
            else if (area == 516 || area == 517) { result = "Montana"; }
            else if (area == 518 || area == 519) { result = "Idaho"; }
            else if (area == 520) { result = "Wyoming"; }
            else if (IsBetween(area, 521, 524) || IsBetween(area, 650, 653)) { result = "Colorado"; }
            else if (area == 525 || area == 585 || area == 648 || area == 649) { result = "New Mexico"; }
            else if (area == 526 || area == 527 || area == 600 || area == 601 || area == 764 || area == 765) { result = "Arizona"; }
            else if (area == 528 || area == 529 || area == 646 || area == 647) { result = "Utah"; }
            else if (area == 530 || area == 680) { result = "Nevada"; }
            else if (IsBetween(area, 531, 539)) { result = "Washington"; }
            else if (IsBetween(area, 540, 544)) { result = "Oregon"; }
            else if (IsBetween(area, 545, 573) || IsBetween(area, 602, 626)) { result = "California"; }
            else if (area == 574) { result = "Alaska"; }
            else if (IsBetween(area, 575, 576) || area == 750 || area == 751) { result = "Hawaii"; }
            else if (IsBetween(area, 577, 579)) { result = "District of Columbia"; }
            else if (area == 580) { result = "Virgin Islands,Puerto Rico"; }
            else if (IsBetween(area, 581, 584) || IsBetween(area, 596, 599)) { result = "Puerto Rico"; }
            else if (area == 586) { result = "Guam,American Samoa,Philippine Islands"; }
            else if (IsBetween(area, 700, 728)) { result = "Rail Road Retirement (Discontinued July 1, 1963)"; }
            else if (IsBetween(area, 729, 733)) { result = "Enumeration at Entry"; }

            return result;
        }

        /// <summary>
        /// The bounds are inclusive at both ends, so IsBetween(3, 1, 3) is true.
        /// </summary>
        private static bool IsBetween(int value, int min, int max)
        {
            return value >= min && value <= max;
        }

        public static string GetCompanyName()
        {
            return "Drarotec";
        }

        public static string GetProductKeyName()
        {
            return ProductName;
        }

        /// <summary>
        /// On an exception it returns an empty string, not defaultValue, so callers cannot tell a
        /// failed read from an empty stored value.
        /// </summary>
        internal static object GetVariablesRegistryValue(string name, object defaultValue)
        {
            try
            {
                return Registry.GetValue(VariablesRegistryPath, name, defaultValue);
            }
            catch (Exception ex)
            {
                YBY.OB3.cBM(string.Format("cGlobal|GetCommonAppDataRegistryValue|{0}", ex.Message));
                return string.Empty;
            }
        }

        internal static object GetUserRegistryValue(string name)
        {
            return GetUserRegistryValue(name, null);
        }

        /// <summary>
        /// Unlike the HKLM readers, there is no try here, so access errors reach the caller. When
        /// the key is missing the result is null, not defaultValue.
        /// </summary>
        internal static object GetUserRegistryValue(string name, object defaultValue)
        {
            return Registry.GetValue(CurrentUserRegistryPath, name, defaultValue);
        }

        /// <summary>
        /// Registry.SetValue creates the product key under HKCU if it does not exist yet.
        /// </summary>
        public static void SetUserRegistryValue(string name, object value, RegistryValueKind kind)
        {
            Registry.SetValue(CurrentUserRegistryPath, name, value, kind);
        }

        internal static void SetCommonRegistryValue(string name, object value, RegistryValueKind kind)
        {
            try
            {
                Registry.SetValue(CommonRegistryPath, name, value, kind);
            }
            catch (Exception ex)
            {
                YBY.OB3.cBM(string.Format("cGlobal|SetCommonAppDataRegistryValue|{0}", ex.Message));
            }
        }

        /// <summary>
        /// Reads from a shared "params" key under the company key in HKLM, not under the product
        /// key; the hive name is matched case-insensitively, so the lowercase spelling works.
        /// </summary>
        internal static object GetParamRegistryValue(string name, object defaultValue)
        {
            try
            {
                return Registry.GetValue(string.Format("hkey_local_machine\\software\\{0}\\params", GetCompanyName()), name, defaultValue);
            }
            catch (Exception ex)
            {
                YBY.OB3.cBM(string.Format("cGlobal|GetCommonParamRegistryValue|{0}", ex.Message));
                return string.Empty;
            }
        }

        /// <summary>
        /// Writing to HKLM usually needs elevation; without it the exception is logged and the
        /// value is silently not stored.
        /// </summary>
        internal static void SetParamRegistryValue(string name, object value, RegistryValueKind kind)
        {
            try
            {
                Registry.SetValue(string.Format("hkey_local_machine\\software\\{0}\\params", GetCompanyName()), name, value, kind);
            }
            catch (Exception ex)
            {
                YBY.OB3.cBM(string.Format("cGlobal|GetCommonParamRegistryValue|{0}", ex.Message));
            }
        }

        /// <summary>
        /// Same pattern as GetVariablesRegistryValue: an exception returns an empty string instead
        /// of defaultValue.
        /// </summary>
        internal static object GetCommonRegistryValue(string name, object defaultValue)
        {
            try
            {
                return Registry.GetValue(CommonRegistryPath, name, defaultValue);
            }
            catch (Exception ex)
            {
                YBY.OB3.cBM(string.Format("cGlobal|GetCommonAppDataRegistryValue|{0}", ex.Message));
                return string.Empty;
            }
        }

        internal static string GetProductDisplayName()
        {
            return string.Format("{0}", GetProductKeyName());
        }

        public static string GetProductTitle()
        {
            return "Advanced PC Cleanup";
        }

        /// <summary>
        /// Assumes the executing assembly declares AssemblyCopyrightAttribute; without one, the [0]
        /// index throws.
        /// </summary>
        public static string GetCopyright()
        {
            return ((AssemblyCopyrightAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), true)[0]).Copyright;
        }

        /// <summary>
        /// True when the major version is above 5 and the minor is at least 2. A version reported
        /// as 10.0 fails the minor check, so this does not use the same test as IsWin8OrHigher.
        /// </summary>
        public static bool IsWin8Family()
        {
            return Environment.OSVersion.Version.Major > 5 && Environment.OSVersion.Version.Minor >= 2;
        }

        /// <summary>
        /// Matches NT 6.0 and 6.1 only.
        /// </summary>
        public static bool IsWinVistaOrWin7()
        {
            OperatingSystem os = Environment.OSVersion;
            return os.Platform == PlatformID.Win32NT && os.Version.Major == 6 && os.Version.Minor <= 1;
        }

        /// <summary>
        /// Starts as true, so if reading the OS version throws, the method reports Vista or higher.
        /// </summary>
        public static bool IsWinVistaOrHigher()
        {
            bool result = true;
            try
            {
                OperatingSystem os = Environment.OSVersion;
                result = os.Platform == PlatformID.Win32NT && os.Version.Major >= 6;
            }
            catch (Exception ex)
            {
                YBY.OB3.cBM("IsWinVistaOrHigher | Exception | " + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Accepts 6.2 and above within major 6, or any major of 7 or more; any exception returns
        /// false.
        /// </summary>
        public static bool IsWin8OrHigher()
        {
            try
            {
                OperatingSystem os = Environment.OSVersion;
                if (os.Version.Major == 6 && os.Version.Minor >= 2)
                {
                    return true;
                }
                return os.Version.Major >= 7;
            }
            catch (Exception ex)
            {
                YBY.OB3.cBM("Exception | IsWin8OrHigher() | " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Matches 5.1 and 5.2 but not 5.0.
        /// </summary>
        public static bool IsWinXpOr2003()
        {
            return Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor >= 1;
        }

        public static bool IsBelowVista()
        {
            return !IsWinVistaOrHigher();
        }

        /// <summary>
        /// Converts a GDI icon to a WPF ImageSource by saving it as PNG to memory and decoding that
        /// stream. The position is reset to 0 so the decoder reads from the start. A null icon, or
        /// a failure that gets logged, returns null.
        /// </summary>
        public static ImageSource ConvertIconToImageSource(Icon icon)
        {
            ImageSource imageSource = null;
            try
            {
                if (icon != null)
                {
                    using (Bitmap bitmap = icon.ToBitmap())
                    {
                        var stream = new MemoryStream();
                        bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                        stream.Position = 0;
                        imageSource = BitmapFrame.Create(stream);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.gek("convertIcoToImageSource()", ex.Message);
            }
            return imageSource;
        }

        /// <summary>
        /// Maps a registry-scan category to its localized label by resource key; a category with no
        /// case, or a failed lookup, returns an empty string.
        /// </summary>
        public static string GetScanAreaName(VPYU.FPYu.RCP_CATEGORIES category)
        {
            string name = "";
            try
            {
                switch (category)
                {
                    case VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryActiveX:
                        name = hPGs.BPGj.LoadString("IDS_Reg_ActiveXandCom");
                        break;
                    case VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryAppPaths:
                        name = hPGs.BPGj.LoadString("IDS_Reg_ApplicationPath");
                        break;
                    case VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryFileTypes:
                        name = hPGs.BPGj.LoadString("IDS_Reg_FileTypes");
                        break;
                    case VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryFonts:
                        name = hPGs.BPGj.LoadString("IDS_Reg_Fonts");
                        break;
                    case VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryHelpFiles:
                        name = hPGs.BPGj.LoadString("IDS_Reg_HelpFile");
                        break;
                    case VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryHistory:
                        name = hPGs.BPGj.LoadString("IDS_Reg_HistoryLists");
                        break;
                    case VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryShared:
                        name = hPGs.BPGj.LoadString("IDS_Reg_SharedFiles");
                        break;
                    case VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryShortcuts:
                        name = hPGs.BPGj.LoadString("IDS_Reg_Shortcuts");
                        break;
                    case VPYU.FPYu.RCP_CATEGORIES.rcp_CategorySoftware:
                        name = hPGs.BPGj.LoadString("IDS_Reg_Add_RemovePrograms");
                        break;
                    case VPYU.FPYu.RCP_CATEGORIES.rcp_CategorySounds:
                        name = hPGs.BPGj.LoadString("IDS_Reg_Sounds");
                        break;
                    case VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryStartMenu:
                        name = hPGs.BPGj.LoadString("IDS_Reg_Start_Menu");
                        break;
                    case VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryStartup:
                        name = hPGs.BPGj.LoadString("IDS_Reg_StartupPrograms");
                        break;
                    case VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryDEEPSCAN_LM:
                        name = hPGs.BPGj.LoadString("IDS_Reg_DeepScan");
                        break;
                    case VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryDEEPSCAN_CU:
                        name = hPGs.BPGj.LoadString("IDS_Reg_CurrentUser");
                        break;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.nKb("getScanAreaNameOfRCP_AccordingToCategoryID()|Method()|excpetion:" + ex.Message);
            }
            return name;
        }

        /// <summary>
        /// Folds the segments from left to right with Path.Combine, so ("a","b","c") becomes
        /// Combine(Combine("a","b"),"c"). An empty array throws InvalidOperationException from
        /// Aggregate, and a rooted later segment discards everything before it.
        /// </summary>
        public static string CombinePaths(params string[] paths)
        {
            if (paths == null)
            {
                throw new ArgumentNullException("paths");
            }
            return paths.Aggregate(new Func<string, string, string>(Path.Combine));
        }

        /// <summary>
        /// Returns the text before the first separator, or the whole text when the separator is
        /// absent; for example "a|b" with '|' gives "a". Null text makes Split throw; the exception
        /// is logged and the original null is returned.
        /// </summary>
        public static string GetFirstSplitValue(string text, char separator)
        {
            string result = text;
            try
            {
                result = text.Split(new char[] { separator })[0];
            }
            catch (Exception ex)
            {
                Logger.gek("f_SplitStringValue()", ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Loaded once from the HKLM product key and cached after the first non-empty read. The
        /// setter changes only the cache, not the registry.
        /// </summary>
        internal static string UtmCid
        {
            get
            {
                if (string.IsNullOrEmpty(utmCid))
                {
                    utmCid = Convert.ToString(GetCommonRegistryValue("utm_cid", string.Empty));
                }
                return utmCid;
            }
            set { utmCid = value; }
        }
        /// <summary>
        /// Computes the whole days from the install date to today, both in dd-MM-yyyy. Today is
        /// formatted and parsed again so its time of day becomes midnight, and the difference
        /// counts only calendar days. For example, an install five days ago gives "5". A negative
        /// difference keeps the earlier cached value. Each read writes the result to the HKCU key,
        /// and a date that does not match the format throws out of the getter.
        /// </summary>
        internal static string UtmDays
        {
            get
            {
                if (String.IsNullOrEmpty(Convert.ToString(InstallInfo.KPWC())) == false)
                {
                    var cultureinfo = new CultureInfo("en-US");
                    const string format = "dd-MM-yyyy";
                    var dtStart = DateTime.ParseExact(Convert.ToString(InstallInfo.KPWC()), format, cultureinfo.DateTimeFormat);
                    DateTime dtNow = DateTime.Now;
                    var strNow = dtNow.ToString("dd-MM-yyyy");
                    var dtEnd = DateTime.ParseExact(strNow, format, cultureinfo.DateTimeFormat);
                    var dtDifference = dtEnd - dtStart;
                    var days = dtDifference.Days;
                    if (days >= 0) { utmDays = days.ToString(); }
                }
                else
                {
                    utmDays = string.Empty;
                }
                SetUserRegistryValue("utm_days", utmDays, RegistryValueKind.String);
                return utmDays;
            }
            set
            {
                SetUserRegistryValue("utm_days", value, RegistryValueKind.String);
            }
        }
        /// <summary>
        /// The getter caches the first non-empty value it reads, while the setter writes only to
        /// the registry, so a read after a set can still return the earlier cached value.
        /// </summary>
        internal static string UtmUpdateDate
        {
            get
            {
                if (string.IsNullOrEmpty(utmUpdateDate))
                {
                    utmUpdateDate = Convert.ToString(GetUserRegistryValue("utm_updatedate", string.Empty));
                }
                return utmUpdateDate;
            }
            set
            {
                SetUserRegistryValue("utm_updatedate", value, RegistryValueKind.String);
            }
        }
        /// <summary>
        /// Checks the HKLM product key first and falls back to HKCU only when that value is empty;
        /// a non-empty result is cached.
        /// </summary>
        internal static string UtmUpdt
        {
            get
            {
                if (string.IsNullOrEmpty(utmUpdt))
                {
                    if (string.IsNullOrEmpty(utmUpdt))
                    {
                        utmUpdt = Convert.ToString(GetCommonRegistryValue("utm_updt", string.Empty));
                    }
                    if (string.IsNullOrEmpty(utmUpdt))
                    {
                        utmUpdt = Convert.ToString(GetUserRegistryValue("utm_updt", string.Empty));
                    }
                }
                return utmUpdt;
            }
            set { utmUpdt = value; }
        }
        /// <summary>
        /// Like UtmDays, but it uses the invariant culture, clamps zero or negative day counts to
        /// 0, and also updates NagDays. A parse failure is logged and the previous cached value is
        /// written and returned. An empty install date gives "0".
        /// </summary>
        internal static string UtmNagDays
        {
            get
            {
                var val = InstallInfo.KPWC();
                if (!string.IsNullOrEmpty(val))
                {
                    try
                    {
                        var createdDate = DateTime.ParseExact(val,
                        "dd-MM-yyyy",
                        CultureInfo.InvariantCulture);
                        var now = DateTime.Now;
                        now = now.Date;
                        var timeSpan = now.Subtract(createdDate.Date);
                        var nagDays = (int)timeSpan.TotalDays;
                        if (nagDays > 0) { NagDays = nagDays; utmNagDays = nagDays.ToString(); }
                        else { nagDays = 0; NagDays = 0; utmNagDays = nagDays.ToString(); }
                    }
                    catch (Exception ex) { KPeD.zPeL.BPeA.fei("cGlobal:: UTM_DAYS: ", ex); }
                }
                else { NagDays = 0; utmNagDays = "0"; }
                SetUserRegistryValue("utm_nagdays", utmNagDays, RegistryValueKind.String);
                return utmNagDays;
            }
            set
            {
                SetUserRegistryValue("utm_nagdays", value, RegistryValueKind.String);
            }
        }
        /// <summary>
        /// Runs the action synchronously on the WPF application dispatcher and blocks until it
        /// finishes. When there is no current WPF Application, the null Current throws; that
        /// exception, like any thrown by the action, is swallowed and the action simply does not
        /// run.
        /// </summary>
        public static void InvokeOnUiThread(Action action) { try { System.Windows.Application.Current.Dispatcher.Invoke(action); } catch (Exception) { } }
        /// <summary>
        /// The format string and its arguments are applied on a pool thread so the caller does not
        /// wait; the event is then sent with the fixed category and action defaults.
        /// </summary>
        public static void FireEventTrackingPixelInThread(string format, params object[] args)
        {
            try { ThreadPool.QueueUserWorkItem(delegate (object o) { FireEventTrackingPixelFormatted(format, args); }); }
            catch (Exception ex) { ErrorLog.nKb(String.Format("{0}|FireEventTrackingPixelInThread()|Error:{1}", "cGlobal", ex.Message)); }
        }
        private static void FireEventTrackingPixelFormatted(string format, params object[] args)
        {
            try
            {
                var pageUrl = String.Format(format, args);
                FireEventTrackingPixel(pageUrl, "apc_winapp", "btnclick", 1);
            }
            catch (Exception ex) { ErrorLog.nKb(String.Format("{0}|FireEventTrackingPixel-format()|Error:{1}", "cGlobal", ex.Message)); }
        }
        /// <summary>
        /// Sets the flag before doing any work, so a failed attempt is not retried later in the
        /// process. It maps the installed IE major version to an emulation value and stores it as a
        /// DWORD named after this process's executable under the HKCU FeatureControl key. The value
        /// is written only if none exists, so an existing setting is kept.
        /// </summary>
        public static void SetWebBrowserEmulation()
        {
            int requiredBrVersion;
            try
            {
                if (browserEmulationSet) { return; }
                browserEmulationSet = true;

                int intCurrentBrowserVersion;
                using (var browser = new WebBrowser()) { intCurrentBrowserVersion = browser.Version.Major; }
                if (intCurrentBrowserVersion >= 11) { requiredBrVersion = 11001; }
                else if (intCurrentBrowserVersion == 10) { requiredBrVersion = 10001; }
                else if (intCurrentBrowserVersion == 9) { requiredBrVersion = 9999; }
                else if (intCurrentBrowserVersion == 8) { requiredBrVersion = 8888; } else { requiredBrVersion = 7000; }
                using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Microsoft\\Internet Explorer\\Main\\FeatureControl\\FEATURE_BROWSER_EMULATION", RegistryKeyPermissionCheck.ReadWriteSubTree))
                {
                    if (regKey.GetValue(Process.GetCurrentProcess().ProcessName + ".exe") == null) { regKey.SetValue(Process.GetCurrentProcess().ProcessName + ".exe", requiredBrVersion, Microsoft.Win32.RegistryValueKind.DWord); }
                }
            }
            catch (Exception ex) { ErrorLog.nKb(String.Format("{0}|settingWebBrowser()|Error:{1}", "cGlobal", ex.Message)); }
        }
        /// <summary>
        /// Marshals to the UI thread because the WebBrowser control needs an STA thread with a
        /// message loop. The control is never shown; it is disposed by the DocumentCompleted
        /// handler, so a navigation that never completes leaves it alive.
        /// </summary>
        private static void FireEventTrackingPixel(string label, string category = "apc_winapp", string action = "btnclick", int value = 1)
        {
            try
            {
                InvokeOnUiThread(delegate ()
                {
                    try
                    {
                        var pageUrl = BuildTrackingUrl(label, category, action, value);
                        var oBrowser = new WebBrowser();
                        oBrowser.DocumentCompleted += OnTrackingBrowserDocumentCompleted;
                        oBrowser.ScriptErrorsSuppressed = true;
                        oBrowser.Navigate(pageUrl);
                    }
                    catch (Exception) { }
                });
            }
            catch (Exception ex) { ErrorLog.nKb(String.Format("{0}|FireEventTrackingPixel()|Error:{1}", "cGlobal", ex.Message)); }
        }
        /// <summary>
        /// Fills each placeholder in a fixed Google Analytics collect URL: cid comes from a
        /// generated value, the event fields from the arguments, and the campaign fields from three
        /// other calls. Values are inserted as they are, without URL encoding. Any exception
        /// returns an empty string.
        /// </summary>
        public static string BuildTrackingUrl(string label, string category = "apc_winapp", string action = "btnclick", int value = 1)
        {
            try
            {
                var pageUrl = "http://www.google-analytics.com/collect?v=1&tid=UA-00000000-0&cid=<random_number>&t=event&ec=<ec>&ea=<ea>&el=<el>&ev=<ev>&cs=<cs>&cm=<cm>&cn=<cn>";
                pageUrl = pageUrl.Replace("<random_number>", O0X.M0N.rFC()).Replace("<ec>", category).Replace("<ea>", action).Replace("<el>", label)
                .Replace("<ev>", value.ToString()).Replace("<cs>", AVo.gVH.owW()).Replace("<cm>", AVo.gVH.qRf()).Replace("<cn>", AVo.gVH.LRQ());
                return pageUrl;
            }
            catch (Exception) { }
            return string.Empty;
        }
        /// <summary>
        /// Disposes the hidden browser that fired the event, which releases the control created by
        /// FireEventTrackingPixel.
        /// </summary>
        private static void OnTrackingBrowserDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try { var oBrowser = sender as WebBrowser; oBrowser.Dispose(); oBrowser = null; }
            catch (Exception ex) { ErrorLog.nKb(String.Format("{0}|oBrowser_DocumentCompleted()|exception:{1}", "cGlobal", ex.Message)); }
        }
        /// <summary>
        /// Keeps the first character and the last two and replaces the rest with '*', so the length
        /// is unchanged. For example, "abcdef" (6) gives "a" + 3 stars + "ef" = "a***ef". Text of
        /// three characters gives "a" + 0 stars + "bc", and text of two or fewer characters is
        /// returned unmasked.
        /// </summary>
        public static string MaskText(string text)
        {
            var flag = string.IsNullOrEmpty(text);
            string result;
            if (flag)
            {
                result = string.Empty;
            }
            else
            {
                var num = text.Length;
                bool flag2 = num > 2;
                if (flag2)
                {
                    result = (text.Substring(0, 1) + new string('*', num - 3) + text.Substring(num - 2));
                }
                else
                {
                    result = text;
                }
            }
            return result;
        }
        /// <summary>
        /// Casts the stored setup value straight to the enum, so a number with no matching member
        /// still produces that value. It falls back to NORMAL only when reading throws.
        /// </summary>
        public static H1A.M1t.eSetupType GetSetupType()
        {
            try
            {
                var val = AVo.gVH.IvY.uzG();
                return (H1A.M1t.eSetupType)val;
            }
            catch (Exception ex) { Logger.gek("geSetupType() ", ex.Message); }
            return H1A.M1t.eSetupType.NORMAL;
        }

        /// <summary>
        /// One row in BrowserSettingsList: the setting, its position, an item count, and whether
        /// the user selected it.
        /// </summary>
        public class BrowserSettingItem
        {
            public int Index { get; set; }
            public int Count { get; set; }
            public bool IsSelected { get; set; }
            public p6u.m6y.eWebBrowserSettings Setting { get; set; }
        }
        /// <summary>
        /// Separate static holder for activation data. Its Status starts at the same value as the
        /// outer ActivationStatus, but the two are not linked; the trial length defaults to 20
        /// days.
        /// </summary>
        public static class ActivationState
        {
            public static bool IsActivated { get; set; } = false;
            public static long ExpiryTicks { get; set; } = 0L;
            public static bool IsExpired { get; set; } = false;
            public static string Key { get; set; }
            public static int TrialDays { get; set; } = 20;
            public static p6u.m6y.ACTIVATION_STATUS Status { get; set; } = p6u.m6y.ACTIVATION_STATUS.ONLINE_ACTIVATION_NEEDED;
        }
    }
}
