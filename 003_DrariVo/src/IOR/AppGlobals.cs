/*
 * Keeps process-wide settings, flags and shared service objects for the cleanup application in
 * static fields of one static class, all set once by its static constructor before first use.
 * Identifier and link values are looked up lazily: a getter returns its cached field, and only
 * while that field is empty does it search, in its own fixed order, some of the HKLM manufacturer
 * key, the per-user key, the per-machine app key and the application config file. BuildWebpageUrl
 * and the Open*Page methods combine these lookups with the license check in IsProVersion to choose
 * a page, add query parameters and launch it. The remaining helpers build registry and file paths,
 * wrap Registry.GetValue and SetValue with logging through Utility, and hold activation and
 * browser-setting records in nested types.
 */
namespace IOR
{
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using System.Web;
    using System.Windows.Forms;
    using qmW;

    /// <summary>
    /// Declared static because it hosts the StripHttp and IsSubDirectoryOf extension methods, which
    /// C# allows only in a non-nested, non-generic static class; every member is therefore shared
    /// by the whole process.
    /// </summary>
    public static class AppGlobals
    {
        public static string AppName = "Advanced PC Cleanup";

        /// <summary>
        /// Cached result of GetScanDatabasePath. It is public, so code that assigns it directly
        /// overrides the default path, and assigning null or an empty string makes the next call
        /// rebuild the path from the startup folder.
        /// </summary>
        public static string scanDatabasePath;
        public static string scanDataXmlPath;
        public static string AppVersion;
        public static string InstalledVersionKey = "InstalledVersion";
        internal static string AppTitle;
        internal static string ProductName;
        internal static string DatabaseName;
        internal static string UpdaterName;
        internal static string UrlServicesKey;
        internal static Dictionary<short, Yno.HnN> ItemMap;
        internal static string ExclusionsKey;
        internal static string ProtectedFilesKey;
        internal static string ProtectedEntriesKey;
        /// <summary>
        /// Gate read by IsFeatureEnabled: while it is false that method returns false without
        /// calling Utility.CPo; while it is true the result comes from Utility.CPo.
        /// </summary>
        private static bool featureEnabled;
        internal static string SoftwareRegistryPath;
        /// <summary>
        /// Both are set to null early in the static constructor and replaced only in its last two
        /// statements, so they are still null for the rest of initialisation.
        /// </summary>
        internal static bQUp.gQU3 ApcLibrary;
        internal static bQUp.gQU3 HProcLibrary;
        /// <summary>
        /// Must be created before VarFilePath is computed, because that path is built from
        /// Utility.HP3(). It also receives the log text in the catch blocks below.
        /// </summary>
        internal static pXU.mXv Utility;
        internal static string CurrentValue;
        internal static string PidKey;
        internal static string ReportsFolderName;
        internal static string ProVersionKey;
        internal static string RunRegistryPath;
        internal static string PolicyRunRegistryPath;
        internal static string VarFilePath;
        internal static string AvailableSoftKey;
        internal static string MacAccurateKey;
        internal static string EnablePerformanceTaskKey;
        internal static string NextScanTimeKey;
        internal static bool IsScheduledRun;
        internal static string VoucherCodeKey;
        internal static bool ShowNotifications;
        internal static string AppExeName;
        internal static string ProductExeName;
        public static string[] CommandArgs;
        /// <summary>
        /// Both bounds are unsigned, so they cannot hold negative values; they start at 300 and 600
        /// and nothing in this class checks that the minimum stays below the maximum.
        /// </summary>
        internal static ulong MinIntervalSeconds;
        internal static ulong MaxIntervalSeconds;
        /// <summary>
        /// Marked volatile so a write on a worker thread is seen by the UI thread without a lock;
        /// volatile does not make read-then-write sequences atomic. IsAnyWindowBusy reads this flag
        /// together with IsScanning, IsCleaning, IsDialogOpen and IsPopupOpen.
        /// </summary>
        internal static volatile bool IsBusy;
        public static uint SessionCounter;
        internal static string LastMessage;
        internal static volatile bool IsScanning;
        internal static volatile bool IsCleaning;
        internal static volatile bool IsUpdating;
        internal static int TimeoutSeconds;
        /// <summary>
        /// Changes how GetPackageId, GetPlid and GetPtid search: when it equals
        /// NL_ONE_TIME_EMAIL_REGISTER they skip the HKLM manufacturer key and start with the
        /// per-user registry value.
        /// </summary>
        internal static qmW.GmM.eSetupType SetupType;
        internal static bool IsFirstLaunch;
        internal static bool IsSilentMode;
        internal static bool IsTrayMode;
        internal static int LongTimerInterval;
        internal static int HourTimerInterval;
        internal static int MinuteTimerInterval;
        internal static int ShortTimerInterval;
        internal static int FiveMinuteTimerInterval;
        internal static bool AllowOnlineCheck;
        /// <summary>
        /// Backing fields for the lazy getters below. Each starts as an empty string, and empty
        /// means nothing has been found yet, so a getter searches again on every call until a
        /// source yields a non-empty value or a setter stores one.
        /// </summary>
        private static string serverUrl;
        private static string purchaseUrl;
        private static string upgradeUrl;
        private static string renewUrl;
        private static string upgradeRenewUrl;
        private static string downloadUrl;
        private static string forgotPasswordUrl;
        private static string imprintForgotPasswordUrl;
        private static string resetForgotPasswordUrl;
        private static string packageId;
        private static string plid;
        private static string ptid;
        private static string wid;
        private static string pid;
        private static string voucherCode;

        /// <summary>
        /// Runs once, before the first use of any AppGlobals member. AppName and
        /// InstalledVersionKey have field initialisers, which run before this body, so the
        /// statements here can already use them. The order of statements matters: Utility must
        /// exist before VarFilePath calls it, and the two library handles at the end go through
        /// GetAppDataFolder, which may create a folder on disk. An exception escaping this body
        /// surfaces as TypeInitializationException on every later use of the class.
        /// </summary>
        static AppGlobals()
        {
            AppVersion = "1.5.0.29192";

            AppTitle = AppName;
            ProductName = "Advanced PC Cleanup";

            // The two literals are joined with no separator, so the product name appears twice in
            // the resulting name.
            DatabaseName = "Advanced PC Cleanup" + ProductName;
            UpdaterName = "Free-PC-Keeper-Updater-" + AppName;
            UrlServicesKey = "urlServices";
            ItemMap = new Dictionary<short, Yno.HnN>();
            // These three keys start with hQMj.gQMs.JQSr, so reading it here also runs that type's
            // static initialisation inside AppGlobals' own.
            ExclusionsKey = hQMj.gQMs.JQSr + "Exclusions";
            ProtectedFilesKey = hQMj.gQMs.JQSr + "ProtectedFiles";

            ProtectedEntriesKey = hQMj.gQMs.JQSr + "ProtectedEntries";
            featureEnabled = true;
            SoftwareRegistryPath = "Software\\Cleanup";
            ApcLibrary = null;
            HProcLibrary = null;
            Utility = new pXU.mXv();
            CurrentValue = string.Empty;
            PidKey = "PID";
            ReportsFolderName = "Reports";
            ProVersionKey = "ProVersion";
            RunRegistryPath = "Software\\Microsoft\\Windows\\CurrentVersion\\Run";
            PolicyRunRegistryPath = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\policies\\Explorer\\Run";
            // Depends on Utility, assigned a few lines above; if this line moved above that
            // assignment, HP3 would be called on null.
            VarFilePath = System.IO.Path.Combine(Utility.HP3(), "var.dat");
            AvailableSoftKey = "availableSoft";
            MacAccurateKey = "MacAccurate";
            EnablePerformanceTaskKey = "EnablePerformanceTask";
            NextScanTimeKey = "NextScanTime";
            IsScheduledRun = false;
            VoucherCodeKey = "VoucherCode";
            ShowNotifications = true;
            // GetAppName returns AppName, which its field initialiser has already set, so this
            // produces the name plus ".exe" even though it runs inside the constructor.
            AppExeName = GetAppName() + ".exe";
            ProductExeName = "Advanced PC Cleanup" + ".exe";
            CommandArgs = new string[0];
            MinIntervalSeconds = 300UL;
            MaxIntervalSeconds = 600UL;
            IsBusy = false;

            SessionCounter = 0;
            LastMessage = string.Empty;
            IsScanning = false;
            IsCleaning = false;
            IsUpdating = false;
            TimeoutSeconds = 30;
            SetupType = qmW.GmM.eSetupType.Normal;
            IsFirstLaunch = false;
            IsSilentMode = false;
            IsTrayMode = false;
            // Hexadecimal timer values: 0xdbba00 is 14,400,000, 0x36ee80 is 3,600,000 and 0x2710
            // is 10,000; the minute and five-minute values are written in decimal as 60,000 and
            // 300,000.
            LongTimerInterval = 0xdbba00;
            HourTimerInterval = 0x36ee80;
            MinuteTimerInterval = 60000;
            ShortTimerInterval = 0x2710;
            FiveMinuteTimerInterval = 300000;

            AllowOnlineCheck = true;
            serverUrl = string.Empty;
            purchaseUrl = string.Empty;
            upgradeUrl = string.Empty;
            renewUrl = string.Empty;
            upgradeRenewUrl = string.Empty;
            downloadUrl = string.Empty;
            forgotPasswordUrl = string.Empty;
            imprintForgotPasswordUrl = string.Empty;
            resetForgotPasswordUrl = string.Empty;
            packageId = string.Empty;
            plid = string.Empty;
            ptid = string.Empty;
            wid = string.Empty;
            pid = string.Empty;
            voucherCode = string.Empty;
            // These fields are declared further down the class; C# lets a static constructor
            // assign any static field of its type regardless of where it is declared.
            TrialDays = 7;
            RetryCount = 3;
            MaxAttempts = 3;
            ReminderCount = 3;
            ScanMode = 1;
            // 0x7d0 is 2,000.
            DelayMilliseconds = 0x7d0;
            IsActivated = false;
            SkipLicenseCheck = false;
            CheckLicenseState = true;
            IsRegistered = false; 
            ScanPaths = new List<string>();
            EnableLogging = true;
            IsDebug = false;
            EnableAutoUpdate = true;
            EnableNotifications = true;
            IsExiting = false;
            IsRebootRequired = false;
            IsRestoring = false;

            IsUninstalling = false;

            IsRegistering = false;
            IsLoggedIn = false;
            ShowWelcome = true;
            EnableTray = true;
            StartCount = 0;
            // 0x1b is 27.
            DefaultCategoryCount = 0x1b;
            IdleSeconds = 120;
            MaxRetries = 5;
            IsScanCancelled = false;

            IsScanRunning = false;
            IsFixRunning = false;
            IsFixCancelled = false;
            IsUpdateRunning = false;
            IsClosing = false;
            // Starts as an empty list so that the first GetCategoryIds call fills it with the
            // built-in entries.
            categoryIds = new List<string>();
            SelectedCategories = new List<string>();
            IsDialogOpen = false;

            IsPopupOpen = false;
            PendingMessage = qmW.GmM.PB__MSG.PB__MSG_NONE;
            // 52,428,800 is 50 × 1024 × 1024.
            MaxLogSize = (long)52428800L;
            LoadConfiguration = qmW.GmM.eLoadConfiguration.BEST_APPLICATION_PERFORMANCE;
            // These service objects are created eagerly, so their constructors run as part of
            // AppGlobals' type initialisation, and any exception they throw makes the whole class
            // unusable.
            LicenseManager = new CWd.eWE();
            ScanManager = new KMI.wMm();
            ReportManager = new izp.rz3();
            StringMap = new Dictionary<string, string>();
            KeyValueMap = new Dictionary<string, KeyValuePair<string, string>>();
            ExcludedItems = new List<string>();
            AppRegistryKey = null;
            BrowserSettings = new List<BrowserSettingEntry>();
            MaxDays = 30;
            UpdateInterval = 0x2bf20;
            IsOptimizing = false;
            IsDefragging = false;
            IsMonitoring = false;
            IsStartup = false;

            installUserType = string.Empty;

            CurrentMode = "none";

            // Built last: GetApcDllPath and GetHProcDllPath go through GetAppDataFolder, which
            // creates the per-user application-data folder if it does not exist yet.
            ApcLibrary = new bQUp.gQU3(GetApcDllPath());

            HProcLibrary = new bQUp.gQU3(GetHProcDllPath()); 
        }

        #region :::::: Properties ::::::  

        /// <summary>
        /// Combines the WinForms startup folder with a fixed file name on first use and caches the
        /// result; GetScanDataXmlPath, GetSettingsXmlPath, GetAppXmlPath and GetSystemXmlPath
        /// follow the same pattern, each with its own cache field.
        /// </summary>
        public static string GetScanDatabasePath()
        {
            if (string.IsNullOrEmpty(scanDatabasePath)) scanDatabasePath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "scandata.db");
            return scanDatabasePath;
        }
        public static string GetScanDataXmlPath()
        {
            if (string.IsNullOrEmpty(scanDataXmlPath)) scanDataXmlPath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "scandata.xml");
            return scanDataXmlPath;
        }
        /// <summary>
        /// Both conditions must hold: the featureEnabled flag and the result of Utility.CPo.
        /// </summary>
        internal static bool IsFeatureEnabled() 
        {
            if (featureEnabled) return Utility.CPo();
            return false; 
        }
        internal static void SetFeatureEnabled(bool bVal) { featureEnabled = bVal; }

        /// <summary>
        /// Consults only the config file, not the registry. Convert.ToString turns a missing
        /// AppSettings entry (null) into an empty string, so an absent key leaves serverUrl empty
        /// and the config file is read again on the next call.
        /// </summary>
        internal static string GetServerUrl()
        {
            if (string.IsNullOrEmpty(serverUrl))
            {
                if (!string.IsNullOrEmpty(Convert.ToString(ConfigurationManager.AppSettings["ServerURL"])))
                    serverUrl = Convert.ToString(ConfigurationManager.AppSettings["ServerURL"]);
            }
            return serverUrl;
        }
        /// <summary>
        /// Storing a non-empty value bypasses the lookup on later calls; storing an empty string or
        /// null turns the lookup back on.
        /// </summary>
        internal static void SetServerUrl(string value) { serverUrl = value; }
        /// <summary>
        /// Search order: the per-user registry value PurchaseURL, then the PurchaseURL app setting.
        /// ReadUserRegistryValue yields null when the key is missing, the empty default when the
        /// value is missing, and an empty string when the read throws; Convert.ToString maps all
        /// three to an empty string, which moves the search on to the config file. The upgrade,
        /// renew, download and forgot-password getters below repeat this pattern, each with its own
        /// value name.
        /// </summary>
        internal static string GetPurchaseUrl()
        {
            if (string.IsNullOrEmpty(purchaseUrl))
            {
                purchaseUrl = Convert.ToString(ReadUserRegistryValue("PurchaseURL", string.Empty));
                if (string.IsNullOrEmpty(purchaseUrl))
                {
                    if (!string.IsNullOrEmpty(Convert.ToString(ConfigurationManager.AppSettings["PurchaseURL"])))
                        purchaseUrl = Convert.ToString(ConfigurationManager.AppSettings["PurchaseURL"]);
                }
            }
            return purchaseUrl;
        }
        internal static void SetPurchaseUrl(string value) { purchaseUrl = value; }
        /// <summary>
        /// Same two-step search as GetPurchaseUrl, using the value name UpgradeURL in both the
        /// per-user registry and the config file.
        /// </summary>
        internal static string GetUpgradeUrl()
        {
            if (string.IsNullOrEmpty(upgradeUrl))
            {
                upgradeUrl = Convert.ToString(ReadUserRegistryValue("UpgradeURL", string.Empty));
                if (string.IsNullOrEmpty(upgradeUrl))
                {
                    if (!string.IsNullOrEmpty(Convert.ToString(ConfigurationManager.AppSettings["UpgradeURL"])))
                        upgradeUrl = Convert.ToString(ConfigurationManager.AppSettings["UpgradeURL"]);
                }
            }
            return upgradeUrl;
        }
        internal static void SetUpgradeUrl(string value) { upgradeUrl = value; }
        internal static string GetRenewUrl()
        {
            if (string.IsNullOrEmpty(renewUrl))
            {
                renewUrl = Convert.ToString(ReadUserRegistryValue("RenewURL", string.Empty));
                if (string.IsNullOrEmpty(renewUrl))
                {
                    if (!string.IsNullOrEmpty(Convert.ToString(ConfigurationManager.AppSettings["RenewURL"])))
                        renewUrl = Convert.ToString(ConfigurationManager.AppSettings["RenewURL"]);
                }
            }
            return renewUrl;
        }
        internal static void SetRenewUrl(string value) { renewUrl = value; }
        /// <summary>
        /// Same search, under the value name UpgradeRenewURL; OpenUpgradePage uses it for licensed
        /// installs and GetUpgradeUrl for the rest.
        /// </summary>
        internal static string GetUpgradeRenewUrl()
        {
            if (string.IsNullOrEmpty(upgradeRenewUrl))
            {
                upgradeRenewUrl = Convert.ToString(ReadUserRegistryValue("UpgradeRenewURL", string.Empty));
                if (string.IsNullOrEmpty(upgradeRenewUrl))
                {
                    if (!string.IsNullOrEmpty(Convert.ToString(ConfigurationManager.AppSettings["UpgradeRenewURL"])))
                        upgradeRenewUrl = Convert.ToString(ConfigurationManager.AppSettings["UpgradeRenewURL"]);
                }
            }
            return upgradeRenewUrl;
        }
        internal static void SetUpgradeRenewUrl(string value) { upgradeRenewUrl = value; }
        internal static string GetDownloadUrl()
        {
            if (string.IsNullOrEmpty(downloadUrl))
            {
                downloadUrl = Convert.ToString(ReadUserRegistryValue("DownloadURL", string.Empty));
                if (string.IsNullOrEmpty(downloadUrl))
                {
                    if (!string.IsNullOrEmpty(Convert.ToString(ConfigurationManager.AppSettings["DownloadURL"])))
                        downloadUrl = Convert.ToString(ConfigurationManager.AppSettings["DownloadURL"]);
                }
            }
            return downloadUrl;
        }
        internal static void SetDownloadUrl(string value) { downloadUrl = value; }
        internal static string GetForgotPasswordUrl()
        {
            if (string.IsNullOrEmpty(forgotPasswordUrl))
            {
                forgotPasswordUrl = Convert.ToString(ReadUserRegistryValue("ForgotPasswordURL", string.Empty));
                if (string.IsNullOrEmpty(forgotPasswordUrl))
                {
                    if (!string.IsNullOrEmpty(Convert.ToString(ConfigurationManager.AppSettings["ForgotPasswordURL"])))
                        forgotPasswordUrl = Convert.ToString(ConfigurationManager.AppSettings["ForgotPasswordURL"]);
                }
            }
            return forgotPasswordUrl;
        }
        internal static void SetForgotPasswordUrl(string value) { forgotPasswordUrl = value; }
        internal static string GetImprintForgotPasswordUrl()
        {
            if (string.IsNullOrEmpty(imprintForgotPasswordUrl))
            {
                imprintForgotPasswordUrl = Convert.ToString(ReadUserRegistryValue("ImprintForgotPasswordURL", string.Empty));
                if (string.IsNullOrEmpty(imprintForgotPasswordUrl))
                {
                    if (!string.IsNullOrEmpty(Convert.ToString(ConfigurationManager.AppSettings["ImprintForgotPasswordURL"])))
                        imprintForgotPasswordUrl = Convert.ToString(ConfigurationManager.AppSettings["ImprintForgotPasswordURL"]);
                }
            }
            return imprintForgotPasswordUrl;
        }
        internal static void SetImprintForgotPasswordUrl(string value) { imprintForgotPasswordUrl = value; }
        internal static string GetResetForgotPasswordUrl()
        {
            if (string.IsNullOrEmpty(resetForgotPasswordUrl))
            {
                resetForgotPasswordUrl = Convert.ToString(ReadUserRegistryValue("ResetForgotPasswordURL", string.Empty));
                if (string.IsNullOrEmpty(resetForgotPasswordUrl))
                {
                    if (!string.IsNullOrEmpty(Convert.ToString(ConfigurationManager.AppSettings["ResetForgotPasswordURL"])))
                        resetForgotPasswordUrl = Convert.ToString(ConfigurationManager.AppSettings["ResetForgotPasswordURL"]);
                }
            }
            return resetForgotPasswordUrl;
        }
        internal static void SetResetForgotPasswordUrl(string value) { resetForgotPasswordUrl = value; }
        /// <summary>
        /// Unless SetupType is NL_ONE_TIME_EMAIL_REGISTER, the HKLM manufacturer value PackageID
        /// comes first; after that the per-user value named PID is used. Example: with no
        /// manufacturer PackageID or PID and a per-user PID of "x", both GetPackageId and GetPid
        /// return "x".
        /// </summary>
        internal static string GetPackageId()
        {
            if (string.IsNullOrEmpty(packageId))
            {
                if (SetupType != qmW.GmM.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                {
                    packageId = Convert.ToString(GetManufacturerKeyProperty("PackageID", string.Empty));
                }
                if (string.IsNullOrEmpty(packageId)) packageId = Convert.ToString(ReadUserRegistryValue("PID", string.Empty));
            }
            return packageId;
        }
        internal static void SetPackageId(string value) { packageId = value; }
        /// <summary>
        /// Searches up to three sources in turn: the manufacturer key (skipped for
        /// NL_ONE_TIME_EMAIL_REGISTER), then the per-user key, then the per-machine app key, all
        /// under the value name PLID.
        /// </summary>
        internal static string GetPlid()
        {
            if (string.IsNullOrEmpty(plid))
            {
                if (SetupType != qmW.GmM.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                {
                    plid = Convert.ToString(GetManufacturerKeyProperty("PLID", string.Empty));
                }
                if (string.IsNullOrEmpty(plid)) plid = Convert.ToString(ReadUserRegistryValue("PLID", string.Empty));
                if (string.IsNullOrEmpty(plid)) plid = Convert.ToString(ReadAppRegistryValue("PLID", string.Empty));
            }
            return plid;
        }
        internal static void SetPlid(string value) { plid = value; }
        /// <summary>
        /// The manufacturer key is read under the name PTID, but both registry fallbacks read a
        /// value named VCID.
        /// </summary>
        internal static string GetPtid()
        {
            if (string.IsNullOrEmpty(ptid))
            {
                if (SetupType != qmW.GmM.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                {
                    ptid = Convert.ToString(GetManufacturerKeyProperty("PTID", string.Empty));
                }
                if (string.IsNullOrEmpty(ptid)) ptid = Convert.ToString(ReadUserRegistryValue("VCID", string.Empty));
                if (string.IsNullOrEmpty(ptid)) ptid = Convert.ToString(ReadAppRegistryValue("VCID", string.Empty));
            }
            return ptid;
        }
        internal static void SetPtid(string value) { ptid = value; }
        /// <summary>
        /// Unlike the three getters above, this one reads the manufacturer key whatever SetupType
        /// is, then falls back to the per-user and per-machine WID values.
        /// </summary>
        internal static string GetWid()
        {
            if (string.IsNullOrEmpty(wid))
            {
                wid = Convert.ToString(GetManufacturerKeyProperty("WID", string.Empty));
                if (string.IsNullOrEmpty(wid)) wid = Convert.ToString(ReadUserRegistryValue("WID", string.Empty));
                if (string.IsNullOrEmpty(wid)) wid = Convert.ToString(ReadAppRegistryValue("WID", string.Empty));
            }
            return wid;
        }
        internal static void SetWid(string value) { wid = value; }
        /// <summary>
        /// Same three-source order as GetWid; an empty result makes BuildWebpageUrl leave out its
        /// PID parameter.
        /// </summary>
        internal static string GetPid()
        {
            if (string.IsNullOrEmpty(pid))
            {
                pid = Convert.ToString(GetManufacturerKeyProperty("PID", string.Empty));
                if (string.IsNullOrEmpty(pid)) pid = Convert.ToString(ReadUserRegistryValue("PID", string.Empty));
                if (string.IsNullOrEmpty(pid)) pid = Convert.ToString(ReadAppRegistryValue("PID", string.Empty));
            }
            return pid;
        }
        internal static void SetPid(string value) { pid = value; }
        /// <summary>
        /// Only two sources: the manufacturer key, then the per-user key; the per-machine app key
        /// is not consulted.
        /// </summary>
        internal static string GetVoucherCode()
        {
            if (string.IsNullOrEmpty(voucherCode))
            {
                voucherCode = Convert.ToString(GetManufacturerKeyProperty("VoucherCode", string.Empty));
                if (string.IsNullOrEmpty(voucherCode)) voucherCode = Convert.ToString(ReadUserRegistryValue("VoucherCode", string.Empty));
            }
            return voucherCode;
        }
        internal static void SetVoucherCode(string value) { voucherCode = value; }
        /// <summary>
        /// Reads InstalledDate through hQMj.gQMs.tQMz. A missing or empty value yields 0; anything
        /// else goes through Convert.ToInt32, which throws FormatException for non-numeric text and
        /// OverflowException outside the int range. The result is not cached.
        /// </summary>
        internal static int GetInstalledDate()
        {
            string numStr = Convert.ToString(hQMj.gQMs.tQMz("InstalledDate", ""));
            if (string.IsNullOrEmpty(numStr))
                return 0;
            else
                return Convert.ToInt32(numStr);
        }
        internal static int TrialDays; 
        internal static int RetryCount; 
        internal static int MaxAttempts; 
        internal static int ReminderCount; 
        internal static int ScanMode; 
        internal static int DelayMilliseconds; 
        internal static bool IsActivated; 
        internal static bool SkipLicenseCheck; 
        internal static bool CheckLicenseState; 
        internal static bool IsRegistered;
        internal static List<string> ScanPaths;
        internal static bool EnableLogging; 
        internal static bool IsDebug; 
        internal static bool EnableAutoUpdate; 
        internal static bool EnableNotifications;
        internal static bool IsExiting; 
        internal static bool IsRebootRequired; 
        internal static bool IsRestoring; 
        internal static bool IsUninstalling; 
        internal static bool IsRegistering; 
        internal static bool IsLoggedIn; 
        internal static bool ShowWelcome; 
        internal static bool EnableTray;
        internal static uint StartCount; 
        internal static int DefaultCategoryCount; 
        internal static int IdleSeconds; 
        internal static int MaxRetries; 
        /// <summary>
        /// Volatile for the same cross-thread visibility reason as IsBusy; they are plain flags
        /// with no lock protecting combined updates.
        /// </summary>
        internal static volatile bool IsScanCancelled; 
        internal static volatile bool IsScanRunning;
        internal static volatile bool IsFixRunning; 
        internal static volatile bool IsFixCancelled; 
        internal static volatile bool IsUpdateRunning; 
        internal static volatile bool IsClosing;
        /// <summary>
        /// Fills the list with seven built-in entries the first time it is empty and then returns
        /// the same list instance, so a caller that modifies the returned list changes the shared
        /// copy. If SetCategoryIds later stores an empty list, the next call adds the built-in
        /// entries into that caller's list.
        /// </summary>
        internal static List<string> GetCategoryIds()
        {
            if (categoryIds.Count == 0)
            {
                categoryIds.Add("0ecbffc");
                categoryIds.Add("0e9c1f6");
                categoryIds.Add("23f6c54");
                categoryIds.Add("15301f6");
                categoryIds.Add("0f7986c");
                categoryIds.Add("15b86c0");
                categoryIds.Add("0e12090");
            }
            return categoryIds;
        }
        /// <summary>
        /// Stores the reference as given, without copying; GetCategoryIds reads its Count, so the
        /// value must not be null.
        /// </summary>
        internal static void SetCategoryIds(List<string> value) 
        {
            categoryIds = value;
        }
        private static List<string> categoryIds; 
        internal static List<string> SelectedCategories;
        internal static bool IsDialogOpen; 
        public static bool IsPopupOpen; 
        internal static qmW.GmM.PB__MSG PendingMessage; 
        internal static long MaxLogSize; 
        internal static qmW.GmM.eLoadConfiguration LoadConfiguration; 
        public static CWd.eWE LicenseManager; 
        internal static KMI.wMm ScanManager; 
        internal static izp.rz3 ReportManager;
        internal static Dictionary<string, string> StringMap;
        internal static Dictionary<string, KeyValuePair<string, string>> KeyValueMap;
        internal static List<string> ExcludedItems;
        public static Microsoft.Win32.RegistryKey AppRegistryKey; 
        internal static List<BrowserSettingEntry> BrowserSettings; 
        internal static int MaxDays; 
        internal static int UpdateInterval; 
        internal static bool IsOptimizing; 
        internal static bool IsDefragging; 
        internal static bool IsMonitoring; 
        internal static bool IsStartup;
        internal static string settingsXmlPath; 
        internal static string appXmlPath; 
        internal static string installUserType; 
        internal static string CurrentMode;
        internal static string systemXmlPath;
        /// <summary>
        /// Busy when any of the five flags is set. Otherwise it counts visible open forms and stops
        /// at the second. Example: only the main window visible gives a count of 1 and returns
        /// false; the main window plus a visible dialog gives 2 and returns true.
        /// </summary>
        internal static bool IsAnyWindowBusy()
        {
            int num = 0;
            bool flag = false;
            if ((IsBusy || IsScanning || IsDialogOpen || IsPopupOpen || IsCleaning))
            {
                flag = true;
            }
            else
            {
                foreach (Form form in System.Windows.Forms.Application.OpenForms)
                {
                    if (form.Visible)  num++; 
                    if (num > 1)
                    {
                        flag = true;
                        break;
                    }
                }
            }
            return flag;
        }
        /// <summary>
        /// Adds "?" when the URL has no query yet or "&amp;" when it has one, unless it ends with
        /// ".aspx" or "/", in which case the parameters are appended directly. Example: "page"
        /// becomes "page?QID=...", and "page?a=1" becomes "page?a=1&amp;QID=...". The parameter
        /// values are inserted as returned, without escaping. Any exception, including a null
        /// argument reaching EndsWith, returns the argument unchanged.
        /// </summary>
        internal static string BuildWebpageUrl(string webpageURL)
        {
            try
            {
                if ((!webpageURL.EndsWith(".aspx") && !webpageURL.EndsWith("/")))
                {
                    if (!webpageURL.Contains("?"))
                        webpageURL = webpageURL + "?";
                    else
                        webpageURL = webpageURL + "&";
                }
                string str = string.Empty;
                // Parameters map as QID to GetPtid, SPC to GetPackageId, Key to GetPlid, uHash to
                // GetWid and OptID to GetPartnerCode; PID is inserted before OptID only when
                // GetPid is non-empty, so the placeholder indexes differ between the two formats.
                if (string.IsNullOrEmpty(GetPid()))
                    str = string.Format("{0}QID={1}&SPC={2}&Key={3}&uHash={4}&OptID={5}", new object[] { webpageURL, GetPtid(), GetPackageId(), GetPlid(), GetWid(), GetPartnerCode() });
                else
                    str = string.Format("{0}QID={1}&SPC={2}&Key={3}&uHash={4}&PID={5}&OptID={6}", new object[] { webpageURL, GetPtid(), GetPackageId(), GetPlid(), GetWid(), GetPid(), GetPartnerCode() });
                return str;
            }
            catch (Exception)
            {
                return webpageURL;
            }
        }
        /// <summary>
        /// Returns an empty string when the fixed HKLM subkey does not exist or the read throws
        /// (the exception is logged). When the subkey exists but has no OptId value,
        /// Registry.GetValue returns its default, so the result is the literal "PartnerCode".
        /// </summary>
        internal static string GetPartnerCode()
        {
            String partnerCode = string.Empty;
            try
            {
                if ((Registry.LocalMachine.OpenSubKey("SOFTWARE\\NOTEPAD.EXE\\Speedup") != null))
                    partnerCode = Convert.ToString(Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\NOTEPAD.EXE\\Speedup", "OptId", "PartnerCode"));
            }
            catch (Exception ex)
            {
                Utility.APH("Exception in merchandiser details " + ex);
            }
            return partnerCode;
        }

        /// <summary>
        /// Convert.ToString turns a null read into an empty string, so the result is never null;
        /// the value is read on every call and not cached.
        /// </summary>
        public static string GetProactiveProfile()
        {
            string disabledCategoryUrl = Convert.ToString(hQMj.gQMs.tQMz("Proactive_Profile_Key", ""));
            if (string.IsNullOrEmpty(disabledCategoryUrl)) { return ""; } else { return disabledCategoryUrl; }
        }
        /// <summary>
        /// Stored as a registry string value under the same name GetProactiveProfile reads.
        /// </summary>
        public static void SetProactiveProfile(string value) { hQMj.gQMs.hQWV("Proactive_Profile_Key", value, RegistryValueKind.String); }
      
        #endregion  

        #region ::::: Methods ::::: 

        /// <summary>
        /// Returns false without querying anything when SkipLicenseCheck is set or
        /// CheckLicenseState is cleared. Otherwise both license states are read and the day counts
        /// are ignored: both NotInstalled gives false; exactly one Registered gives true; failing
        /// those, either Expired gives true. Examples: Registered and Registered falls through to
        /// false; Expired and NotInstalled passes the first three tests and matches the Expired
        /// check, so it returns true.
        /// </summary>
        internal static bool IsProVersion()
        {
            bool isProVersion = false;
            if (!SkipLicenseCheck && CheckLicenseState)
            {
                qmW.GmM.PBInstalledState pro_state = qmW.GmM.PBInstalledState.NotInstalled, online_state = qmW.GmM.PBInstalledState.NotInstalled;
                int pro_licdays = 0, online_licdays = 0;
                LicenseManager.KW4(out pro_state, out pro_licdays);
                LicenseManager.xW8(out online_state, out online_licdays);
                if (pro_state == qmW.GmM.PBInstalledState.NotInstalled && online_state == qmW.GmM.PBInstalledState.NotInstalled)
                {
                    isProVersion = false;
                }
                else if ((pro_state == qmW.GmM.PBInstalledState.Registered) && (online_state != qmW.GmM.PBInstalledState.Registered))
                {
                    isProVersion = true;
                }
                else if ((pro_state != qmW.GmM.PBInstalledState.Registered) && (online_state == qmW.GmM.PBInstalledState.Registered))
                {
                    isProVersion = true;
                }
                else if (pro_state == qmW.GmM.PBInstalledState.Expired) { isProVersion = true; }
                else if (online_state == qmW.GmM.PBInstalledState.Expired) { isProVersion = true; }
                else isProVersion = false;
            }
            return isProVersion;
        }
        /// <summary>
        /// The upgrade flag in ActivationInfo takes priority and hands over to OpenUpgradePage.
        /// Otherwise unlicensed installs get the purchase page and licensed ones the renew page,
        /// with tracking parameters added by BuildWebpageUrl; Process.Start passes the URL to the
        /// shell so the default browser opens it.
        /// </summary>
        public static void OpenPurchasePage()
        {
            if (AppGlobals.ActivationInfo.GetIsUpgrade())
            {
                OpenUpgradePage();
                return;
            }
            string url = string.Empty;
            if ((!IsProVersion()))
                url = GetPurchaseUrl();
            else
                url = GetRenewUrl();
            if ((!string.IsNullOrEmpty(url)))
                Process.Start(BuildWebpageUrl(url));
            else
                MessageBox.Show("Purchase url not found");
        }
        /// <summary>
        /// Same choice as OpenPurchasePage between an unlicensed and a licensed link, using the
        /// upgrade URLs instead.
        /// </summary>
        internal static void OpenUpgradePage()
        {
            string url = string.Empty;
            if ((!IsProVersion()))
                url = GetUpgradeUrl();
            else
                url = GetUpgradeRenewUrl();
            if ((!string.IsNullOrEmpty(url)))
                Process.Start(BuildWebpageUrl(url));
            else
                MessageBox.Show("Upgrade url not found");
        }
        /// <summary>
        /// Opens the configured address as it is, without BuildWebpageUrl's parameters; the check
        /// and the launch each read the setting separately.
        /// </summary>
        internal static void OpenContactSupport()
        {
            if ((!string.IsNullOrEmpty(Convert.ToString(ConfigurationManager.AppSettings["ContactSupportURL"]))))
                Process.Start(ConfigurationManager.AppSettings["ContactSupportURL"]);
            else
                MessageBox.Show("Contact Support url " + "not found");
        }
        internal static void OpenFaq()
        {
            if ((!string.IsNullOrEmpty(Convert.ToString(ConfigurationManager.AppSettings["FAQURL"]))))
                Process.Start(Convert.ToString(ConfigurationManager.AppSettings["FAQURL"]));
            else
                MessageBox.Show("FAQ url " + "not found");
        }
        /// <summary>
        /// A hive-relative path, so it must be opened under a registry hive key rather than passed
        /// to Registry.GetValue, which needs the hive name in front.
        /// </summary>
        internal static string GetInstallDetailsPath()
        {
            string str = string.Format("SOFTWARE\\{0}\\InstallDetails", AppGlobals.GetAppName());
            return str;
        }
        public static string GetRegistryRootName()
        {
            string str = "Advanced PC Cleanup";
            return str;
        }
        internal static string GetManufacturerName()
        {
            string str = "Advanced PC Cleanup";
            return str;
        }

        /// <summary>
        /// Joins three literals with no spaces; GetAppXmlPath uses the result as the base name of
        /// its XML file.
        /// </summary>
        public static string GetCompactName()
        {
            string str = "Advanced" + "PC" + "Cleanup";
            return str;
        }
        /// <summary>
        /// The [0] index throws IndexOutOfRangeException if the executing assembly has no
        /// AssemblyFileVersionAttribute.
        /// </summary>
        public static string GetFileVersion()
        {
            string str = ((AssemblyFileVersionAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyFileVersionAttribute), true)[0]).Version;
            return str;
        }
        public static string GetAppName()
        {
            return AppName;
        }
        /// <summary>
        /// Reads the version resource of the entry assembly's file, which can differ from the
        /// executing assembly that GetFileVersion and GetCopyright inspect.
        /// </summary>
        public static string GetLegalCopyright()
        {
            return FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetEntryAssembly().Location).LegalCopyright;
        }
        /// <summary>
        /// Takes the first AssemblyCopyrightAttribute of the executing assembly and replaces every
        /// occurrence of GetRegistryRootName() in it with the display literal.
        /// </summary>
        internal static string GetCopyright()
        {
            string str = (Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), true)[0] as AssemblyCopyrightAttribute).Copyright;
            string str2 = str.Replace(GetRegistryRootName(), "Advanced PC Cleanup");
            return str2;
        }
        internal static string GetSettingsXmlPath()
        {
            if (string.IsNullOrEmpty(settingsXmlPath))
                settingsXmlPath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Settings.xml");
            return settingsXmlPath;
        }
        internal static string GetAppXmlPath()
        {
            if (string.IsNullOrEmpty(appXmlPath))
                appXmlPath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, GetCompactName() + ".xml");
            return appXmlPath;
        }
        /// <summary>
        /// Config-file only, cached once non-empty, retried while the setting is absent.
        /// </summary>
        internal static string GetInstallUserType()
        {
            if ((string.IsNullOrEmpty(installUserType)))
            {
                if ((!string.IsNullOrEmpty(Convert.ToString(ConfigurationManager.AppSettings["InstallUserType"]))))
                    installUserType = Convert.ToString(ConfigurationManager.AppSettings["InstallUserType"]);
            }
            return installUserType;
        }
        internal static string GetSystemXmlPath()
        {
            if (string.IsNullOrEmpty(systemXmlPath))
                systemXmlPath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "System.xml");
            return systemXmlPath;
        }
        /// <summary>
        /// The user, machine and app paths are the same "SOFTWARE\Root\App" string under a hive.
        /// </summary>
        internal static string GetAppRegistryPath()
        {
            string str = "HKEY_LOCAL_MACHINE\\SOFTWARE\\{0}\\{1}";
            string str2 = string.Format(str, GetRegistryRootName(), AppName);
            return str2;
        }
        /// <summary>
        /// The result is "SOFTWARE\" followed by the registry root name, with no application level
        /// and no hive prefix.
        /// </summary>
        internal static string GetRootRegistryPath()
        {
            string str = "SOFTWARE\\{0}";
            string str2 = string.Format(str, GetRegistryRootName(), AppName);
            return str2;
        }
        /// <summary>
        /// Hive-relative like GetRootRegistryPath but one level deeper, under the application key's
        /// EvaluationData subkey.
        /// </summary>
        internal static string GetEvaluationRegistryPath()
        {
            string str = "SOFTWARE\\{0}\\{1}\\EvaluationData";
            string str2 = string.Format(str, GetRegistryRootName(), AppName);
            return str2;
        }
        /// <summary>
        /// No try/catch, unlike the user and machine readers, so registry exceptions reach the
        /// caller. Registry.GetValue returns null when the key is missing and aDefault when only
        /// the value is missing.
        /// </summary>
        internal static object ReadAppRegistryValue(string aKey, object aDefault)
        { return Microsoft.Win32.Registry.GetValue(GetAppRegistryPath(), aKey, aDefault); }
        /// <summary>
        /// Returns null in both cases, so a caller cannot tell a missing key from a missing value.
        /// </summary>
        internal static object ReadAppRegistryValueOrNull(string aKey) 
        {
            return ReadAppRegistryValue(aKey, null); 
        }
        /// <summary>
        /// A null value is skipped silently. Registry.SetValue creates the key if it does not
        /// exist, and any exception, such as lacking rights to write under HKLM, propagates to the
        /// caller.
        /// </summary>
        internal static void WriteAppRegistryValue(string aKey, object aValue, Microsoft.Win32.RegistryValueKind aKind)
        {
            if (aValue != null) { Microsoft.Win32.Registry.SetValue(GetAppRegistryPath(), aKey, aValue, aKind); }
        }

        /// <summary>
        /// Builds the same SOFTWARE\root\app path as GetMachineRegistryPath, but under
        /// HKEY_CURRENT_USER.
        /// </summary>
        internal static string GetUserRegistryPath()
        {
            try
            {
                string str = "HKEY_CURRENT_USER\\SOFTWARE\\{0}\\{1}";
                string str2 = string.Format(str, GetRegistryRootName(), AppName);
                return str2;
            }
            catch (Exception ex)
            {
                Utility.APH(string.Format("REGISTRY_EXCEPTION:: Exception occurred in GetRegistryPathForUser for AppSettings. Exception details :{0}", ex.Message));
                return string.Empty;
            }
        }
        internal static string GetMachineRegistryPath()
        {
            try
            {
                string str = "HKEY_LOCAL_MACHINE\\SOFTWARE\\{0}\\{1}";
                string str2 = string.Format(str, GetRegistryRootName(), AppName);
                return str2;
            }
            catch (Exception ex)
            {
                Utility.APH(string.Format("REGISTRY_EXCEPTION:: Exception occurred in GetRegistryPathForLocalmachine for AppSettings. Exception details :{0}", ex.Message));
                return string.Empty;
            }
        }
        /// <summary>
        /// On an exception the error is logged and an empty string is returned instead of aDefault,
        /// so a caller passing null as the default may still receive an empty string.
        /// </summary>
        internal static object ReadUserRegistryValue(string aKey, object aDefault)
        {
            object objectValue;
            try
            {
                objectValue = Microsoft.Win32.Registry.GetValue(GetUserRegistryPath(), aKey, aDefault);
            }
            catch (Exception ex)
            {
                Utility.APH(string.Format("REGISTRY_EXCEPTION:: Exception occurred in ReadUserRegistryValue() for AppSettings. Exception Details : {0}", ex.Message));
                objectValue = string.Empty;
                return objectValue;
            }
            return objectValue;
        }
        /// <summary>
        /// Reads the same key as ReadAppRegistryValue, but logs exceptions and returns an empty
        /// string instead of letting them escape.
        /// </summary>
        internal static object ReadMachineRegistryValue(string aKey, object aDefault)
        {
            object objectValue;
            try
            {
                objectValue = Microsoft.Win32.Registry.GetValue(GetMachineRegistryPath(), aKey, aDefault);
            }
            catch (Exception ex)
            {
                Utility.APH(string.Format("REGISTRY_EXCEPTION:: Exception occurred in ReadMachineRegistryValue() for AppSettings. Exception Details : {0}", ex.Message));
                objectValue = string.Empty;
                return objectValue;
            }
            return objectValue;
        }
        /// <summary>
        /// Yields null for a missing key or value, but an empty string when the read throws,
        /// because of ReadUserRegistryValue's catch block.
        /// </summary>
        internal static object ReadUserRegistryValueOrNull(string aKey)
        {
            object objectValue = ReadUserRegistryValue(aKey, null);
            return objectValue;
        }
        /// <summary>
        /// Null values are skipped; exceptions are logged and swallowed, so the caller is not told
        /// whether the write happened.
        /// </summary>
        internal static void WriteUserRegistryValue(string aKey, object aValue, Microsoft.Win32.RegistryValueKind aKind)
        {
            try
            {
                if ((aValue != null))
                    Microsoft.Win32.Registry.SetValue(GetUserRegistryPath(), aKey, aValue, aKind);
            }
            catch (Exception ex)
            {
                Utility.APH(string.Format("REGISTRY_EXCEPTION:: Exception occurred in WriteRegistryValue() for AppSettings. Exception Details : {0}", ex.Message));
            }
        }

        /// <summary>
        /// Reads HKLM\SOFTWARE\root\JQSr, where the last level comes from hQMj.gQMs.JQSr rather
        /// than AppName. The identifier getters above try this key first, and an exception here
        /// returns an empty string, which sends them on to their next source.
        /// </summary>
        internal static object GetManufacturerKeyProperty(string aKey, Object aDefault)
        {
            Object objValue;
            try
            {
                objValue = Microsoft.Win32.Registry.GetValue(string.Format("HKEY_LOCAL_MACHINE\\SOFTWARE\\{0}\\{1}", GetRegistryRootName(), hQMj.gQMs.JQSr), aKey, aDefault);
            }
            catch (Exception ex)
            {
                Utility.APH(string.Format("REGISTRY_EXCEPTION:: Exception occurred in UIGetManufacturerKeyProperty(). Exception Details : {0}", ex.Message));
                return string.Empty;
            }
            return objValue;
        }
        /// <summary>
        /// Reads the InstalledVersion subkey under the per-machine app key, without a try/catch.
        /// </summary>
        internal static object GetInstalledVersionProperty(string aKey, Object aDefault)
        { return Microsoft.Win32.Registry.GetValue(GetAppRegistryPath() + "\\" + InstalledVersionKey, aKey, aDefault); }
        /// <summary>
        /// Writes to the InstalledVersion subkey that GetInstalledVersionProperty reads, not to the
        /// key that GetManufacturerKeyProperty reads; exceptions are logged and swallowed.
        /// </summary>
        internal static void SetManufacturerKeyProperty(string aKey, object aValue, Microsoft.Win32.RegistryValueKind aKind)
        {
            try
            {
                Microsoft.Win32.Registry.SetValue(string.Format("HKEY_LOCAL_MACHINE\\SOFTWARE\\{0}\\{1}\\{2}", GetRegistryRootName(), AppName, InstalledVersionKey), aKey, aValue, aKind);
            }
            catch (Exception ex)
            {
                Utility.APH(string.Format("REGISTRY_EXCEPTION:: Exception occurred in UIChangeManufacturerKeyProperty(). Exception Details : {0}", ex.Message));
            }
        }
        #endregion

        #region ::::: Utils ::::: 

        /// <summary>
        /// Normalises every argument, including element 0, which holds the program path: removes
        /// all double quotes, hyphens and forward slashes anywhere in the text, lowercases and
        /// trims. Example: "/Silent" and "-silent" both become "silent".
        /// </summary>
        public static List<string> GetCommandLineArgs()
        {
            string[] Args = Environment.GetCommandLineArgs();
            return Args.Select(rStr => rStr.Replace("\"", "").Replace("-", "").Replace("/", "").ToLower().Trim()).ToList();
        }
        public static string StripHttp(this string s)
        {
            int index = s.ToLower().IndexOf("http://");
            if (index != -1)
            {
                s = Regex.Replace(s.ToLower(), "http://", "");
                s = s.Replace("/", "\\");
            }

            return s;
        }
        /// <summary>
        /// Walks up from the parent of subPath and compares each ancestor's FullName with
        /// parentPath's FullName by exact, case-sensitive string equality. Example: "C:\a\b\c"
        /// against "C:\a" checks "C:\a\b" and then "C:\a" and returns true, while a path compared
        /// with itself returns false because the walk starts at its parent. Exceptions leave the
        /// result false.
        /// </summary>
        public static bool IsSubDirectoryOf(this string subPath, string parentPath)
        {
            bool flag = false;
            try
            {
                DirectoryInfo info = new DirectoryInfo(subPath);
                DirectoryInfo info2 = new DirectoryInfo(parentPath);
                while (info.Parent != null)
                {
                    if (info.Parent.FullName == info2.FullName)
                    {
                        flag = true;
                        break;
                    }
                    info = info.Parent;
                }
            }
            catch (Exception ex)
            {
                string str = string.Format("IsSubDirectory():: Exception occurred while finding path {0} is subpath of {1}. Exception deatils:{2}", subPath, parentPath, ex);
            }
            return flag;
        }
        public static string GetSaveExePath()
        {
            return System.IO.Path.Combine(u1n.l12.H1N(), "Save.exe");
        }
        /// <summary>
        /// A file path is checked first and then a directory path; any exception, such as an
        /// invalid path, returns false.
        /// </summary>
        public static bool PathExists(string path)
        {
            try
            {
                if (System.IO.File.Exists(path))
                {
                    return true;
                }
                System.IO.DirectoryInfo directoryInfo = new System.IO.DirectoryInfo(path);
                if (!directoryInfo.Exists)
                {
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }
        public static string GetApcDllPath()
        {
            string str = System.IO.Path.Combine(GetAppDataFolder(), "APC.dll");
            return str;
        }
        public static string GetHProcDllPath()
        {
            string str = System.IO.Path.Combine(GetAppDataFolder(), "HProc.dll");
            return str;
        }
        /// <summary>
        /// Combines the per-user roaming ApplicationData folder with AppName and creates it if
        /// missing. Only TypeInitializationException is caught, so other failures from
        /// CreateDirectory propagate; because the static constructor calls this, such a failure
        /// there makes AppGlobals unusable.
        /// </summary>
        public static string GetAppDataFolder()
        {
            string str = string.Empty;
            try
            {
                str = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), AppName);
                if (!(System.IO.Directory.Exists(str)))
                    System.IO.Directory.CreateDirectory(str);
            }
            catch (TypeInitializationException)
            {
            }
            return str;
        }
        /// <summary>
        /// Creates the Reports subfolder under GetAppDataFolder if needed, without a catch, so I/O
        /// errors reach the caller.
        /// </summary>
        public static string GetReportsFolder()
        {
            string reportPath = System.IO.Path.Combine(GetAppDataFolder(), ReportsFolderName);
            if (!(System.IO.Directory.Exists(reportPath)))
                System.IO.Directory.CreateDirectory(reportPath);
            return reportPath;
        }

        /// <summary>
        /// Process-wide activation record with separate getter and setter pairs; fields without an
        /// initialiser start at their defaults (false, 0, null), while daysLeft starts at 20 and
        /// status at ONLINE_ACTIVATION_NEEDED. OpenPurchasePage reads the upgrade flag to choose
        /// between the purchase and upgrade pages.
        /// </summary>
        public static class ActivationInfo
        {
            private static bool isValidated; 
            private static long expiryTicks; 
            private static bool isUpgrade; 
            private static string key; 
            private static int daysLeft = 20; 
            private static qmW.GmM.ACTIVATION_STATUS status = qmW.GmM.ACTIVATION_STATUS.ONLINE_ACTIVATION_NEEDED;

            public static bool GetIsValidated()
            {
                bool value = isValidated;
                return value;
            }
            public static void SetIsValidated(bool value) { isValidated = value; }
            public static long GetExpiryTicks()
            {
                long value = expiryTicks;
                return value;
            }
            public static void SetExpiryTicks(long value) { expiryTicks = value; }
            public static bool GetIsUpgrade()
            {
                bool value = isUpgrade;
                return value;
            }
            public static void SetIsUpgrade(bool value) { isUpgrade = value; }
            public static string Key
            {
                get
                {
                    string value = key;
                    return value;
                }
                set { key = value; }
            }
            public static int GetDaysLeft()
            {
                int value = daysLeft;
                return value;
            }
            public static void SetDaysLeft(int value) { daysLeft = value; }
            public static qmW.GmM.ACTIVATION_STATUS GetStatus()
            {
                qmW.GmM.ACTIVATION_STATUS value = status;
                return value;
            }
            public static void SetStatus(qmW.GmM.ACTIVATION_STATUS value) { status = value; }
        }
        /// <summary>
        /// Mutable record kept in AppGlobals.BrowserSettings, pairing a browser setting value with
        /// an id, an order number and an enabled flag; new instances start as 0, 0, false and the
        /// enum's default value.
        /// </summary>
        public class BrowserSettingEntry
        {
            private int id;
            private int order; 
            private bool enabled; 
            private qmW.GmM.eWebBrowserSettings setting; 
            public int GetId()
            {
                int value = id;
                return value;
            }
            public void SetId(int value) { id = value; }
            public int GetOrder()
            {
                int value = order;
                return value;
            }
            public void SetOrder(int value) { order = value; }
            public bool IsEnabled()
            {
                bool value = enabled;
                return value;
            }
            public void SetEnabled(bool value) { enabled = value; }
            public qmW.GmM.eWebBrowserSettings GetSetting()
            {
                qmW.GmM.eWebBrowserSettings value = setting;
                return value;
            }
            public void SetSetting(qmW.GmM.eWebBrowserSettings value) { setting = value; }
        }
        #endregion
    }
}
