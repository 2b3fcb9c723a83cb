/*
 * Holds process-wide state as static fields: fixed names, folder and file names, timing constants,
 * busy and cancel flags shared between threads, and shared helper instances created once in the
 * static constructor. String settings such as purchase URLs and tracking values are resolved
 * lazily. Each getter tries registry locations and the application configuration file in a fixed
 * order, caches the first non-empty result in a private field, and has a setter that overwrites
 * that cache. Registry helpers build per-user and machine key paths from the company and product
 * names. AppendTrackingParameters combines the cached tracking values into the URLs that
 * OpenBuyNow and OpenRenewNow launch. The nested Registration class keeps registration state in
 * memory, and BrowserSetting is a plain record of two indices, a flag and a setting.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EUU.rUw;
using hO9;
using Klmr;
using Microsoft.Win32;
using ROb;
using VlSF;
using BalP;

namespace Srg
{
    /// <summary>
    /// Declared static so that NormalizeUserHive and IsSubdirectoryOf can be extension methods.
    /// Every member is static, and the static constructor runs once, before the first access to any
    /// member of the class.
    /// </summary>
    public static class AppGlobals
    {
        /// <summary>
        /// Cache behind AspManagerPath. It stays null until that getter first runs, and a non-empty
        /// value assigned beforehand wins over the computed default.
        /// </summary>
        public static string AspManagerFile;
        /// <summary>
        /// Cache behind MainExePath, filled the same way.
        /// </summary>
        public static string MainExeFile;
        public static string ProductName;
        public static string ProductTitle;
        /// <summary>
        /// Name of the subkey under the per-user product key that GetSettingsValue and
        /// SetSettingsValue address.
        /// </summary>
        public static string SettingsKeyName;
        internal static string DisplayName;
        internal static string ShortName;
        /// <summary>
        /// Both subkeys are relative paths with no hive prefix, built in the static constructor.
        /// </summary>
        internal static string ShortNameRegistryKey;
        internal static string ProductRegistryKey;
        internal static string OfflineActivationUrl;
        internal static Dictionary<short, RgW.qgR> HeaderTable;
        internal static string StTaskName;
        internal static string PmTaskName;
        internal static string StPmTaskName;
        /// <summary>
        /// Backing field for MonitorEnabled, whose getter also requires Utility.qu8() to return
        /// true.
        /// </summary>
        private static bool monitorEnabled;
        internal static string ProductSiteUrl;
        /// <summary>
        /// Both are set to null in the static constructor and replaced only at its last two steps,
        /// once every field their paths depend on has been set.
        /// </summary>
        internal static ylme StringsInUse;
        internal static ylme StringsNotFound;
        /// <summary>
        /// Shared helper created early in the static constructor. LogFile's folder comes from its
        /// hu6 method, and the catch blocks below hand their error text to its g5Q method.
        /// </summary>
        internal static v51.H5f Utility;
        internal static string PendingPath;
        internal static string QuarantineFolder;
        internal static string LogsFolder;
        internal static string TempFolder;
        internal static string UpdatesFolder;
        /// <summary>
        /// Alternation of file extensions, each with an escaped dot and anchored by $ to the end of
        /// the input. So "setup.zip" matches while "setup.zip.bak" does not, and letter case
        /// matters unless the caller passes RegexOptions.IgnoreCase.
        /// </summary>
        internal static string ArchivePattern;
        internal static string LogFile;
        internal static string CommandScanName;
        internal static string SignaturesFolder;
        internal static string QuarantineSuffix;
        internal static string UnclassifiedThreatName;
        internal static bool DebugMode;
        internal static string InternetExplorerKey;
        internal static bool ShowNotifications;
        internal static string StartupValueName;
        internal static string ContextMenuScanArg;
        /// <summary>
        /// Starts as an empty array rather than null, so loops over it need no null check unless
        /// something reassigns it.
        /// </summary>
        public static string[] CommandArgs;
        /// <summary>
        /// Both intervals are in seconds: 300 is five minutes and 600 is ten.
        /// </summary>
        internal static ulong ShortIntervalSeconds;
        internal static ulong LongIntervalSeconds;
        /// <summary>
        /// Volatile because these flags are set on one thread and read on another, for example by
        /// IsBusy. Volatile stops a read from using a stale cached value, but does not make a check
        /// followed by a set atomic.
        /// </summary>
        internal static volatile bool ScanInProgress;
        public static uint StatusCode;
        internal static string StatusText;
        internal static volatile bool CleanInProgress;
        internal static volatile bool UpdateInProgress;
        internal static volatile bool RestartPending;
        internal static int TrialDays;
        internal static eSetupType SetupType;
        internal static bool IsSilentMode;
        internal static bool IsFirstRun;
        internal static bool IsAutoStart;
        /// <summary>
        /// Millisecond values set in the static constructor: 14400000 is four hours, 3600000 one
        /// hour, 60000 one minute, 10000 ten seconds and 300000 five minutes.
        /// </summary>
        internal static int NagIntervalMs;
        internal static int UpdateCheckIntervalMs;
        internal static int MinuteMs;
        internal static int ShortDelayMs;
        internal static int RetryIntervalMs;
        internal static bool ShowTrayIcon;
        /// <summary>
        /// Private caches for the lazily resolved getters below. The static constructor sets each
        /// to an empty string, and each getter treats empty as not yet resolved, so a lookup that
        /// finds nothing is repeated on every later call.
        /// </summary>
        private static string productCompany;
        private static string buyNowUrl;
        private static string renewNowUrl;
        private static string aspBuyNowUrl;
        private static string aspRenewNowUrl;
        private static string aduBuyNowUrl;
        private static string aduRenewNowUrl;
        private static string utmMedium;
        private static string utmCampaign;
        private static string utmSource;
        private static string affiliateId;
        private static string xAt;
        private static string afterInstallUrl;
        internal static int ReminderDays;
        internal static int MaxRetries;
        internal static int MaxAttempts;
        internal static int MaxReminders;
        internal static int MinReminders;
        internal static int WaitMs;
        internal static bool RegistrationChecked;
        internal static bool PowerBundleSuppressed;
        internal static bool PowerBundleEnabled;
        internal static bool IsBackgroundMode;
        internal static List<string> ExcludedItems;
        internal static bool ShowSummary;
        internal static bool IsMinimized;
        internal static bool AutoUpdateEnabled;
        internal static bool ScheduleEnabled;
        internal static bool IsCancelled;
        internal static bool IsRestored;
        internal static bool IsUninstalling;
        internal static bool IsElevated;
        internal static bool IsClosing;
        internal static bool IsExiting;
        internal static bool PlaySounds;
        internal static bool CheckUpdatesOnStart;
        internal static uint ThreatCount;
        internal static int ItemLimit;
        /// <summary>
        /// 120 seconds is two minutes.
        /// </summary>
        internal static int TimeoutSeconds;
        internal static int PageSize;
        /// <summary>
        /// Volatile for the same cross-thread reason as the in-progress flags above.
        /// </summary>
        internal static volatile bool IsScanStopped;
        internal static volatile bool IsCleanStopped;
        internal static volatile bool IsWorkerBusy;
        internal static volatile bool IsTimerBusy;
        internal static volatile bool IsRefreshing;
        internal static volatile bool IsLoading;
        /// <summary>
        /// Filled with the default command names by GetPowerBundleCommands the first time it is
        /// found empty.
        /// </summary>
        private static List<string> powerBundleCommands;
        internal static List<string> PendingCommands;
        /// <summary>
        /// DialogOpen and PopupOpen are among the flags that make IsBusy return true.
        /// </summary>
        internal static bool DialogOpen;
        public static bool PopupOpen;
        internal static PB__MSG PowerBundleMessage;
        /// <summary>
        /// 52428800 equals 50 × 1024 × 1024.
        /// </summary>
        internal static long LargeFileSize;
        internal static eLoadConfiguration LoadConfiguration;
        /// <summary>
        /// Shared instances created once in the static constructor. IsPowerBundleActive queries
        /// PowerBundle for an installed state.
        /// </summary>
        public static fOj PowerBundle;
        internal static DOc ScanEngine;
        internal static mali MaliciousStore;
        internal static Dictionary<string, string> StringTable;
        internal static Dictionary<string, KeyValuePair<string, string>> PairTable;
        internal static List<string> ItemList;
        public static RegistryKey OpenKey;
        internal static List<AppGlobals.BrowserSetting> BrowserSettings;
        internal static int MaxDays;
        /// <summary>
        /// 180000 milliseconds is three minutes.
        /// </summary>
        internal static int IdleTimeoutMs;
        internal static bool IsInitialized;
        internal static bool IsLoaded;
        internal static bool IsSynced;
        internal static bool IsReady;
        /// <summary>
        /// Cache for GetAspManagerLocation. It holds the same path as AspManagerFile but is a
        /// separate field, so setting one does not change the other.
        /// </summary>
        internal static string AspManagerLocation;
        /// <summary>
        /// Cache for GetProtectorExePath.
        /// </summary>
        internal static string ProtectorExeFile;
        internal static string HelpUrl;
        internal static string PowerBundleName;
        /// <summary>
        /// Cache for GetFileTypeHelperPath.
        /// </summary>
        internal static string FileTypeHelperFile;

        /// <summary>
        /// Builds the helper executable's path in the startup folder on first read and caches it in
        /// AspManagerFile. The check is IsNullOrEmpty, so assigning an empty string to the field
        /// makes the next read compute the default again.
        /// </summary>
        public static string AspManagerPath
        {
            get
            {
                if (string.IsNullOrEmpty(AppGlobals.AspManagerFile))
                {
                    AppGlobals.AspManagerFile = Path.Combine(Application.StartupPath, "AspManager.exe");
                }
                return AppGlobals.AspManagerFile;
            }
        }

        /// <summary>
        /// Same lazy pattern as AspManagerPath, caching the main executable's path in MainExeFile.
        /// </summary>
        public static string MainExePath
        {
            get
            {
                if (string.IsNullOrEmpty(AppGlobals.MainExeFile))
                {
                    AppGlobals.MainExeFile = Path.Combine(Application.StartupPath, "DrariVo.exe");
                }
                return AppGlobals.MainExeFile;
            }
        }

        /// <summary>
        /// Reading returns true only when the stored flag is true and Utility.qu8() also returns
        /// true. Because &amp;&amp; short-circuits, qu8 is not called while the flag is false, and
        /// setting true does not guarantee that a later read returns true.
        /// </summary>
        internal static bool MonitorEnabled
        {
            get
            {
                return AppGlobals.monitorEnabled && AppGlobals.Utility.qu8();
            }
            set
            {
                AppGlobals.monitorEnabled = value;
            }
        }
        
        /// <summary>
        /// Runs once before first use of the class, and its order matters. ProductName is set
        /// before DisplayName, the registry keys and StartupValueName copy it, and Utility exists
        /// before LogFile calls its hu6 method. StringsInUse and StringsNotFound are built last
        /// because their paths go through GetAppDataFolder, which needs ProductName. An exception
        /// escaping this constructor makes every later access to AppGlobals throw
        /// TypeInitializationException.
        /// </summary>
        static AppGlobals()
        {
            AppGlobals.ProductName = "Advanced PC Cleanup";
            AppGlobals.ProductTitle = "Advanced PC Cleanup";
            AppGlobals.SettingsKeyName = "Advanced PC Cleanup";
            AppGlobals.DisplayName = AppGlobals.ProductName;
            AppGlobals.ShortName = "SPC";
            // The two subkeys share one company folder and differ only in the last segment:
            // ShortName in the first, ProductName in the second.
            AppGlobals.ShortNameRegistryKey = "Software\\Drarotec\\" + AppGlobals.ShortName;
            AppGlobals.ProductRegistryKey = "Software\\Drarotec\\" + AppGlobals.ProductName;
            AppGlobals.OfflineActivationUrl = "http://updateservice1.example/stofflineactivation/getkeycode.aspx";
            AppGlobals.HeaderTable = new Dictionary<short, RgW.qgR>();
            // The three task names share hlSZ.UliX as a prefix and differ only by suffix, so a
            // change to that value renames all three together.
            AppGlobals.StTaskName = hlSZ.UliX + "_ST";
            AppGlobals.PmTaskName = hlSZ.UliX + "_PM";
            AppGlobals.StPmTaskName = hlSZ.UliX + "_ST_PM";
            // Starting true means MonitorEnabled depends only on Utility.qu8() until something
            // sets the flag false.
            AppGlobals.monitorEnabled = true;
            AppGlobals.ProductSiteUrl = "http://www.product-site.example/";
            // Cleared here and given real instances at the end of this constructor.
            AppGlobals.StringsInUse = null;
            AppGlobals.StringsNotFound = null;
            AppGlobals.Utility = new v51.H5f();
            AppGlobals.PendingPath = string.Empty;
            AppGlobals.QuarantineFolder = "Quarantine";
            AppGlobals.LogsFolder = "Logs";
            AppGlobals.TempFolder = "Temp";
            AppGlobals.UpdatesFolder = "updates";
            AppGlobals.ArchivePattern = "\\.zip$|\\.rar$|\\.gzip$|\\.cab$|\\.jar$|\\.iso$|\\.ace$|\\.7-zip$";
            // Needs Utility, which is created above. Moving this line before that assignment would
            // call hu6 on a null reference.
            AppGlobals.LogFile = Path.Combine(AppGlobals.Utility.hu6(), "ASPLog.txt");
            AppGlobals.CommandScanName = "ASPCMDSC";
            AppGlobals.SignaturesFolder = "signatures";
            AppGlobals.QuarantineSuffix = "._qt_";
            AppGlobals.UnclassifiedThreatName = "Malware.Unclassified";
            AppGlobals.DebugMode = false;
            AppGlobals.InternetExplorerKey = "Software\\Microsoft\\Internet Explorer";
            AppGlobals.ShowNotifications = true;
            // GetProductName returns ProductName, set at the top of this constructor, so the value
            // name is the product name followed by "_startup".
            AppGlobals.StartupValueName = AppGlobals.GetProductName() + "_startup";
            AppGlobals.ContextMenuScanArg = "cmscan";
            AppGlobals.CommandArgs = new string[0];
            AppGlobals.ShortIntervalSeconds = 300uL;
            AppGlobals.LongIntervalSeconds = 600uL;
            AppGlobals.ScanInProgress = false;
            AppGlobals.StatusCode = 0u;
            AppGlobals.StatusText = string.Empty;
            AppGlobals.CleanInProgress = false;
            AppGlobals.UpdateInProgress = false;
            AppGlobals.RestartPending = false;
            AppGlobals.TrialDays = 30;
            AppGlobals.SetupType = eSetupType.Normal;
            AppGlobals.IsSilentMode = false;
            AppGlobals.IsFirstRun = false;
            AppGlobals.IsAutoStart = false;
            AppGlobals.NagIntervalMs = 14400000;
            AppGlobals.UpdateCheckIntervalMs = 3600000;
            AppGlobals.MinuteMs = 60000;
            AppGlobals.ShortDelayMs = 10000;
            AppGlobals.RetryIntervalMs = 300000;
            AppGlobals.ShowTrayIcon = true;
            AppGlobals.productCompany = string.Empty;
            AppGlobals.buyNowUrl = string.Empty;
            AppGlobals.renewNowUrl = string.Empty;
            AppGlobals.aspBuyNowUrl = string.Empty;
            AppGlobals.aspRenewNowUrl = string.Empty;
            AppGlobals.aduBuyNowUrl = string.Empty;
            AppGlobals.aduRenewNowUrl = string.Empty;
            AppGlobals.utmMedium = string.Empty;
            AppGlobals.utmCampaign = string.Empty;
            AppGlobals.utmSource = string.Empty;
            AppGlobals.affiliateId = string.Empty;
            AppGlobals.xAt = string.Empty;
            AppGlobals.afterInstallUrl = string.Empty;
            AppGlobals.ReminderDays = 7;
            AppGlobals.MaxRetries = 3;
            AppGlobals.MaxAttempts = 3;
            AppGlobals.MaxReminders = 3;
            AppGlobals.MinReminders = 1;
            AppGlobals.WaitMs = 2000;
            AppGlobals.RegistrationChecked = false;
            AppGlobals.PowerBundleSuppressed = false;
            AppGlobals.PowerBundleEnabled = true;
            AppGlobals.IsBackgroundMode = false;
            AppGlobals.ExcludedItems = new List<string>();
            AppGlobals.ShowSummary = true;
            AppGlobals.IsMinimized = false;
            AppGlobals.AutoUpdateEnabled = true;
            AppGlobals.ScheduleEnabled = true;
            AppGlobals.IsCancelled = false;
            AppGlobals.IsRestored = false;
            AppGlobals.IsUninstalling = false;
            AppGlobals.IsElevated = false;
            AppGlobals.IsClosing = false;
            AppGlobals.IsExiting = false;
            AppGlobals.PlaySounds = true;
            AppGlobals.CheckUpdatesOnStart = true;
            AppGlobals.ThreatCount = 0u;
            AppGlobals.ItemLimit = 27;
            AppGlobals.TimeoutSeconds = 120;
            AppGlobals.PageSize = 5;
            AppGlobals.IsScanStopped = false;
            AppGlobals.IsCleanStopped = false;
            AppGlobals.IsWorkerBusy = false;
            AppGlobals.IsTimerBusy = false;
            AppGlobals.IsRefreshing = false;
            AppGlobals.IsLoading = false;
            AppGlobals.powerBundleCommands = new List<string>();
            AppGlobals.PendingCommands = new List<string>();
            AppGlobals.DialogOpen = false;
            AppGlobals.PopupOpen = false;
            AppGlobals.PowerBundleMessage = PB__MSG.PB__MSG_NONE;
            AppGlobals.LargeFileSize = 52428800L;
            AppGlobals.LoadConfiguration = eLoadConfiguration.BEST_APPLICATION_PERFORMANCE;
            AppGlobals.PowerBundle = new fOj();
            AppGlobals.ScanEngine = new DOc();
            AppGlobals.MaliciousStore = new mali();
            AppGlobals.StringTable = new Dictionary<string, string>();
            AppGlobals.PairTable = new Dictionary<string, KeyValuePair<string, string>>();
            AppGlobals.ItemList = new List<string>();
            AppGlobals.OpenKey = null;
            AppGlobals.BrowserSettings = new List<AppGlobals.BrowserSetting>();
            AppGlobals.MaxDays = 30;
            AppGlobals.IdleTimeoutMs = 180000;
            AppGlobals.IsInitialized = false;
            AppGlobals.IsLoaded = false;
            AppGlobals.IsSynced = false;
            AppGlobals.IsReady = false;
            AppGlobals.HelpUrl = string.Empty;
            AppGlobals.PowerBundleName = "powerbundle";
            // These run last. GetAppDataFolder combines the company name with ProductName and
            // creates the folder if it is missing, so that directory exists as a side effect of
            // loading the class.
            AppGlobals.StringsInUse = new ylme(AppGlobals.GetStringsInUsePath());
            AppGlobals.StringsNotFound = new ylme(AppGlobals.GetStringsNotFoundPath());
        }

        /// <summary>
        /// Fills the cache from the PRODUCT_COMPANY application setting once that setting is
        /// non-empty. A value stored with SetProductCompany is kept, because the setting is read
        /// only while the cache is empty. If the setting is missing, an empty string is returned
        /// and the lookup repeats on the next call.
        /// </summary>
        internal static string GetProductCompany()
        {
            if (string.IsNullOrEmpty(AppGlobals.productCompany) &&
                !string.IsNullOrEmpty(Convert.ToString(ConfigurationManager.AppSettings["PRODUCT_COMPANY"])))
            {
                AppGlobals.productCompany = Convert.ToString(ConfigurationManager.AppSettings["PRODUCT_COMPANY"]);
            }
            return AppGlobals.productCompany;
        }

        /// <summary>
        /// Overwrites the cache. Passing null or an empty string makes the next GetProductCompany
        /// read the configuration again.
        /// </summary>
        internal static void SetProductCompany(string val)
        {
            AppGlobals.productCompany = val;
        }

        /// <summary>
        /// Looks first at the BuyNowURL value under the machine product key, then at the
        /// PRODUCT_BUY_NOW application setting. GetMachineValue gives an empty string when the
        /// value is absent or the read fails, and null when the key itself is missing.
        /// Convert.ToString(object) turns that null into an empty string, so every miss falls
        /// through to the configuration file.
        /// </summary>
        internal static string GetBuyNowUrl()
        {
            if (string.IsNullOrEmpty(AppGlobals.buyNowUrl))
            {
                AppGlobals.buyNowUrl = Convert.ToString(AppGlobals.GetMachineValue("BuyNowURL", string.Empty));
                if (string.IsNullOrEmpty(AppGlobals.buyNowUrl) &&
                    !string.IsNullOrEmpty(Convert.ToString(ConfigurationManager.AppSettings["PRODUCT_BUY_NOW"])))
                {
                    AppGlobals.buyNowUrl = Convert.ToString(ConfigurationManager.AppSettings["PRODUCT_BUY_NOW"]);
                }
            }
            return AppGlobals.buyNowUrl;
        }

        /// <summary>
        /// Overrides the cached URL. An empty value reopens the lookup on the next GetBuyNowUrl.
        /// </summary>
        internal static void SetBuyNowUrl(string val)
        {
            AppGlobals.buyNowUrl = val;
        }

        /// <summary>
        /// Same two-step lookup as GetBuyNowUrl, using the RenewNowURL registry value and the
        /// PRODUCT_RENEW_NOW setting.
        /// </summary>
        internal static string GetRenewNowUrl()
        {
            if (string.IsNullOrEmpty(AppGlobals.renewNowUrl))
            {
                AppGlobals.renewNowUrl = Convert.ToString(AppGlobals.GetMachineValue("RenewNowURL", string.Empty));
                if (string.IsNullOrEmpty(AppGlobals.renewNowUrl) &&
                    !string.IsNullOrEmpty(Convert.ToString(ConfigurationManager.AppSettings["PRODUCT_RENEW_NOW"])))
                {
                    AppGlobals.renewNowUrl = Convert.ToString(ConfigurationManager.AppSettings["PRODUCT_RENEW_NOW"]);
                }
            }
            return AppGlobals.renewNowUrl;
        }

        internal static void SetRenewNowUrl(string val)
        {
            AppGlobals.renewNowUrl = val;
        }

        /// <summary>
        /// Same lookup pattern with BuyNowURLASP and ASP_BUY_NOW. OpenBuyNow uses this one when
        /// IsPowerBundleActive returns true.
        /// </summary>
        internal static string GetAspBuyNowUrl()
        {
            if (string.IsNullOrEmpty(AppGlobals.aspBuyNowUrl))
            {
                AppGlobals.aspBuyNowUrl = Convert.ToString(AppGlobals.GetMachineValue("BuyNowURLASP", string.Empty));
                if (string.IsNullOrEmpty(AppGlobals.aspBuyNowUrl) &&
                    !string.IsNullOrEmpty(Convert.ToString(ConfigurationManager.AppSettings["ASP_BUY_NOW"])))
                {
                    AppGlobals.aspBuyNowUrl = Convert.ToString(ConfigurationManager.AppSettings["ASP_BUY_NOW"]);
                }
            }
            return AppGlobals.aspBuyNowUrl;
        }

        internal static void SetAspBuyNowUrl(string val)
        {
            AppGlobals.aspBuyNowUrl = val;
        }

        /// <summary>
        /// Same lookup pattern with RenewNowURLASP and ASP_RENEW_NOW. OpenRenewNow picks it when
        /// IsPowerBundleActive returns true.
        /// </summary>
        internal static string GetAspRenewNowUrl()
        {
            if (string.IsNullOrEmpty(AppGlobals.aspRenewNowUrl))
            {
                AppGlobals.aspRenewNowUrl = Convert.ToString(AppGlobals.GetMachineValue("RenewNowURLASP", string.Empty));
                if (string.IsNullOrEmpty(AppGlobals.aspRenewNowUrl) &&
                    !string.IsNullOrEmpty(Convert.ToString(ConfigurationManager.AppSettings["ASP_RENEW_NOW"])))
                {
                    AppGlobals.aspRenewNowUrl = Convert.ToString(ConfigurationManager.AppSettings["ASP_RENEW_NOW"]);
                }
            }
            return AppGlobals.aspRenewNowUrl;
        }

        internal static void SetAspRenewNowUrl(string val)
        {
            AppGlobals.aspRenewNowUrl = val;
        }

        /// <summary>
        /// Same lookup pattern with the BuyNowURLADU registry value and the ADU_BUY_NOW setting.
        /// </summary>
        internal static string GetAduBuyNowUrl()
        {
            if (string.IsNullOrEmpty(AppGlobals.aduBuyNowUrl))
            {
                AppGlobals.aduBuyNowUrl = Convert.ToString(AppGlobals.GetMachineValue("BuyNowURLADU", string.Empty));
                if (string.IsNullOrEmpty(AppGlobals.aduBuyNowUrl) &&
                    !string.IsNullOrEmpty(Convert.ToString(ConfigurationManager.AppSettings["ADU_BUY_NOW"])))
                {
                    AppGlobals.aduBuyNowUrl = Convert.ToString(ConfigurationManager.AppSettings["ADU_BUY_NOW"]);
                }
            }
            return AppGlobals.aduBuyNowUrl;
        }

        internal static void SetAduBuyNowUrl(string val)
        {
            AppGlobals.aduBuyNowUrl = val;
        }

        /// <summary>
        /// Same lookup pattern with the RenewNowURLADU registry value and the ADU_RENEW_NOW
        /// setting.
        /// </summary>
        internal static string GetAduRenewNowUrl()
        {
            if (string.IsNullOrEmpty(AppGlobals.aduRenewNowUrl))
            {
                AppGlobals.aduRenewNowUrl = Convert.ToString(AppGlobals.GetMachineValue("RenewNowURLADU", string.Empty));
                if (string.IsNullOrEmpty(AppGlobals.aduRenewNowUrl) &&
                    !string.IsNullOrEmpty(Convert.ToString(ConfigurationManager.AppSettings["ADU_RENEW_NOW"])))
                {
                    AppGlobals.aduRenewNowUrl = Convert.ToString(ConfigurationManager.AppSettings["ADU_RENEW_NOW"]);
                }
            }
            return AppGlobals.aduRenewNowUrl;
        }

        internal static void SetAduRenewNowUrl(string val)
        {
            AppGlobals.aduRenewNowUrl = val;
        }

        /// <summary>
        /// Reads the GetParamValue key first, except when SetupType is NL_ONE_TIME_EMAIL_REGISTER,
        /// in which case that source is skipped; it then reads the machine product key. Unlike the
        /// campaign and source getters, it has no per-user fallback, so an empty result stays empty
        /// until one of the two sources has a value.
        /// </summary>
        internal static string GetUtmMedium()
        {
            if (string.IsNullOrEmpty(AppGlobals.utmMedium))
            {
                if (AppGlobals.SetupType != eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                {
                    AppGlobals.utmMedium = Convert.ToString(AppGlobals.GetParamValue("utm_medium", string.Empty));
                }
                if (string.IsNullOrEmpty(AppGlobals.utmMedium))
                {
                    AppGlobals.utmMedium = Convert.ToString(AppGlobals.GetMachineValue("utm_medium", string.Empty));
                }
            }
            return AppGlobals.utmMedium;
        }

        internal static void SetUtmMedium(string val)
        {
            AppGlobals.utmMedium = val;
        }

        /// <summary>
        /// Tries three sources in order: the GetParamValue key (skipped for
        /// NL_ONE_TIME_EMAIL_REGISTER), the machine product key, then the per-user product key. The
        /// first non-empty value is cached, so later registry changes are not seen unless
        /// SetUtmCampaign clears the cache.
        /// </summary>
        internal static string GetUtmCampaign()
        {
            if (string.IsNullOrEmpty(AppGlobals.utmCampaign))
            {
                if (AppGlobals.SetupType != eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                {
                    AppGlobals.utmCampaign = Convert.ToString(AppGlobals.GetParamValue("utm_campaign", string.Empty));
                }
                if (string.IsNullOrEmpty(AppGlobals.utmCampaign))
                {
                    AppGlobals.utmCampaign = Convert.ToString(AppGlobals.GetMachineValue("utm_campaign", string.Empty));
                }
                if (string.IsNullOrEmpty(AppGlobals.utmCampaign))
                {
                    AppGlobals.utmCampaign = Convert.ToString(AppGlobals.GetUserValue("utm_campaign", string.Empty));
                }
            }
            return AppGlobals.utmCampaign;
        }

        internal static void SetUtmCampaign(string val)
        {
            AppGlobals.utmCampaign = val;
        }

        /// <summary>
        /// Same three-source order and setup-type rule as GetUtmCampaign.
        /// </summary>
        internal static string GetUtmSource()
        {
            if (string.IsNullOrEmpty(AppGlobals.utmSource))
            {
                if (AppGlobals.SetupType != eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                {
                    AppGlobals.utmSource = Convert.ToString(AppGlobals.GetParamValue("utm_source", string.Empty));
                }
                if (string.IsNullOrEmpty(AppGlobals.utmSource))
                {
                    AppGlobals.utmSource = Convert.ToString(AppGlobals.GetMachineValue("utm_source", string.Empty));
                }
                if (string.IsNullOrEmpty(AppGlobals.utmSource))
                {
                    AppGlobals.utmSource = Convert.ToString(AppGlobals.GetUserValue("utm_source", string.Empty));
                }
            }
            return AppGlobals.utmSource;
        }

        internal static void SetUtmSource(string val)
        {
            AppGlobals.utmSource = val;
        }

        /// <summary>
        /// Same three-source order, but the GetParamValue key is read whatever SetupType is.
        /// </summary>
        internal static string GetAffiliateId()
        {
            if (string.IsNullOrEmpty(AppGlobals.affiliateId))
            {
                AppGlobals.affiliateId = Convert.ToString(AppGlobals.GetParamValue("affiliateid", string.Empty));
                if (string.IsNullOrEmpty(AppGlobals.affiliateId))
                {
                    AppGlobals.affiliateId = Convert.ToString(AppGlobals.GetMachineValue("affiliateid", string.Empty));
                }
                if (string.IsNullOrEmpty(AppGlobals.affiliateId))
                {
                    AppGlobals.affiliateId = Convert.ToString(AppGlobals.GetUserValue("affiliateid", string.Empty));
                }
            }
            return AppGlobals.affiliateId;
        }

        internal static void SetAffiliateId(string val)
        {
            AppGlobals.affiliateId = val;
        }

        /// <summary>
        /// Same order as GetAffiliateId. AppendTrackingParameters adds an x-at pair only when this
        /// returns a non-empty value.
        /// </summary>
        internal static string GetXAt()
        {
            if (string.IsNullOrEmpty(AppGlobals.xAt))
            {
                AppGlobals.xAt = Convert.ToString(AppGlobals.GetParamValue("x-at", string.Empty));
                if (string.IsNullOrEmpty(AppGlobals.xAt))
                {
                    AppGlobals.xAt = Convert.ToString(AppGlobals.GetMachineValue("x-at", string.Empty));
                }
                if (string.IsNullOrEmpty(AppGlobals.xAt))
                {
                    AppGlobals.xAt = Convert.ToString(AppGlobals.GetUserValue("x-at", string.Empty));
                }
            }
            return AppGlobals.xAt;
        }

        internal static void SetXAt(string val)
        {
            AppGlobals.xAt = val;
        }

        /// <summary>
        /// Uses two sources only: the GetParamValue key, then the machine product key.
        /// </summary>
        internal static string GetAfterInstallUrl()
        {
            if (string.IsNullOrEmpty(AppGlobals.afterInstallUrl))
            {
                AppGlobals.afterInstallUrl = Convert.ToString(AppGlobals.GetParamValue("afterInstallUrl", string.Empty));
                if (string.IsNullOrEmpty(AppGlobals.afterInstallUrl))
                {
                    AppGlobals.afterInstallUrl = Convert.ToString(AppGlobals.GetMachineValue("afterInstallUrl", string.Empty));
                }
            }
            return AppGlobals.afterInstallUrl;
        }

        internal static void SetAfterInstallUrl(string val)
        {
            AppGlobals.afterInstallUrl = val;
        }

        /// <summary>
        /// Reads apcnag_time through hlSZ.jlSN, and a null or empty result gives 0. Any other text
        /// must be a whole number in Int32 range: "14" gives 14, while "abc" makes Convert.ToInt32
        /// throw a FormatException that reaches the caller.
        /// </summary>
        internal static int GetNagTime()
        {
            string value = Convert.ToString(hlSZ.jlSN("apcnag_time", ""));
            int result;
            if (string.IsNullOrEmpty(value))
            {
                result = 0;
            }
            else
            {
                result = Convert.ToInt32(value);
            }
            return result;
        }

        /// <summary>
        /// Adds the seven default command names only when the list is empty, and returns the shared
        /// list itself. Items a caller adds or removes therefore persist for every later caller.
        /// After SetPowerBundleCommands with an empty list, the defaults are added into that
        /// caller's list on the next call.
        /// </summary>
        internal static List<string> GetPowerBundleCommands()
        {
            if (AppGlobals.powerBundleCommands.Count == 0)
            {
                AppGlobals.powerBundleCommands.Add("pbscan");
                AppGlobals.powerBundleCommands.Add("pbstopscan");
                AppGlobals.powerBundleCommands.Add("pbscanresults");
                AppGlobals.powerBundleCommands.Add("pbsetschedule");
                AppGlobals.powerBundleCommands.Add("pblaunch");
                AppGlobals.powerBundleCommands.Add("pbregister");
                AppGlobals.powerBundleCommands.Add("pbscheduleupdate");
            }
            return AppGlobals.powerBundleCommands;
        }

        /// <summary>
        /// Replaces the shared list instance. GetPowerBundleCommands reads its Count, so storing
        /// null makes the next call throw.
        /// </summary>
        internal static void SetPowerBundleCommands(List<string> val)
        {
            AppGlobals.powerBundleCommands = val;
        }

        /// <summary>
        /// Returns true at once when a scan, clean or update is running or the dialog or popup flag
        /// is set. Otherwise it counts visible open forms and stops as soon as it finds a second
        /// one. A visible main window alone gives false, while the main window plus one visible
        /// dialog gives true. Hidden forms are not counted.
        /// </summary>
        internal static bool IsBusy()
        {
            int num = 0;
            bool result = false;
            if (AppGlobals.ScanInProgress || AppGlobals.CleanInProgress || AppGlobals.DialogOpen || AppGlobals.PopupOpen || AppGlobals.UpdateInProgress)
            {
                result = true;
            }
            else
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Visible)
                    {
                        num++;
                    }
                    if (num > 1)
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Chooses a separator, then appends the tracking pairs. A URL already ending in "?" or
        /// "&amp;" is used as it is; otherwise "?" is added when the URL has no "=" anywhere, and
        /// "&amp;" when it does. So "buy" becomes "buy?utm_source=…" and "buy?id=5" becomes
        /// "buy?id=5&amp;utm_source=…".
        /// </summary>
        internal static string AppendTrackingParameters(string url)
        {
            string result;
            try
            {
                if (!url.EndsWith("?") && !url.EndsWith("&"))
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
                result = string.Empty;
                // When GetXAt is empty the x-at pair is left out. The rcpregvar pair appears in
                // both forms and can have an empty value.
                if (string.IsNullOrEmpty(AppGlobals.GetXAt()))
                {
                    result = string.Format("{0}utm_source={1}&utm_medium={2}&utm_campaign={3}&affiliateid={4}&rcpregvar={5}", new object[]
                    {
                        url, AppGlobals.GetUtmSource(), AppGlobals.GetUtmMedium(), AppGlobals.GetUtmCampaign(), AppGlobals.GetAffiliateId(), AppGlobals.GetRegCleanProRegVersion()
                    });
                }
                else
                {
                    result = string.Format("{0}utm_source={1}&utm_medium={2}&utm_campaign={3}&affiliateid={4}&x-at={5}&rcpregvar={6}", new object[]
                    {
                        url, AppGlobals.GetUtmSource(), AppGlobals.GetUtmMedium(), AppGlobals.GetUtmCampaign(), AppGlobals.GetAffiliateId(), AppGlobals.GetXAt(), AppGlobals.GetRegCleanProRegVersion()
                    });
                }
            }
            catch (Exception)
            {
                // Any exception, such as a null url failing at EndsWith, returns url as it stands,
                // which may already carry the separator added above.
                result = url;
            }
            return result;
        }

        /// <summary>
        /// Returns an empty string when the fixed HKEY_LOCAL_MACHINE subkey is absent, the REGVER
        /// value when it is present, and "0" when the subkey exists but REGVER does not. A failure
        /// while opening or reading hands the exception text to Utility.g5Q and still returns the
        /// empty string.
        /// </summary>
        internal static string GetRegCleanProRegVersion()
        {
            string text = string.Empty;
            try
            {
                if (Registry.LocalMachine.OpenSubKey("Software\\Drarotec\\RegClean Pro\\Version 6.1") != null)
                {
                    text = Convert.ToString(Registry.GetValue(
                        "HKEY_LOCAL_MACHINE\\Software\\Drarotec\\RegClean Pro\\Version 6.1", "REGVER", "0"));
                }
            }
            catch (Exception ex)
            {
                AppGlobals.Utility.g5Q("isRcpRegistered|error" + ex.ToString());
            }
            return text;
        }

        /// <summary>
        /// Reads apcotc through hlSZ.jlSN. A null or empty result gives "", and any other text is
        /// returned unchanged.
        /// </summary>
        public static string GetOneTimeCode()
        {
            string text = Convert.ToString(hlSZ.jlSN("apcotc", ""));
            string result;
            if (string.IsNullOrEmpty(text))
            {
                result = "";
            }
            else
            {
                result = text;
            }
            return result;
        }

        /// <summary>
        /// Writes val as a string value under the name apcotc, the name GetOneTimeCode reads,
        /// through hlSZ.OlSX.
        /// </summary>
        public static void SetOneTimeCode(string val)
        {
            hlSZ.OlSX("apcotc", val, RegistryValueKind.String);
        }

        /// <summary>
        /// Returns false without any query when PowerBundleSuppressed is set or PowerBundleEnabled
        /// is cleared. Otherwise it compares two installed states, the second filled by
        /// PowerBundle.aV0 through an out parameter. Both NotInstalled gives false, exactly one
        /// Registered gives true, and either Expired gives true. Any other pairing, such as both
        /// Registered, gives false.
        /// </summary>
        internal static bool IsPowerBundleActive()
        {
            bool result = false;
            if (!AppGlobals.PowerBundleSuppressed && AppGlobals.PowerBundleEnabled)
            {
                PBInstalledState pBInstalledState = PBInstalledState.NotInstalled;
                PBInstalledState pBInstalledState2 = PBInstalledState.NotInstalled;
                int num2 = 0;
                AppGlobals.PowerBundle.aV0(out pBInstalledState2, out num2);
                if (pBInstalledState == PBInstalledState.NotInstalled &&
                    pBInstalledState2 == PBInstalledState.NotInstalled)
                {
                    result = false;
                }
                else
                {
                    if (pBInstalledState == PBInstalledState.Registered &&
                        pBInstalledState2 != PBInstalledState.Registered)
                    {
                        result = true;
                    }
                    else if (pBInstalledState != PBInstalledState.Registered &&
                             pBInstalledState2 == PBInstalledState.Registered)
                    {
                        result = true;
                    }
                    else if (pBInstalledState == PBInstalledState.Expired)
                    {
                        result = true;
                    }
                    else if (pBInstalledState2 == PBInstalledState.Expired)
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
            }
            return result;
        }
        

        /// <summary>
        /// An expired registration, as stored through Registration.SetExpired, goes to OpenRenewNow
        /// instead. Otherwise IsPowerBundleActive decides between the standard and the ASP buy URL,
        /// tracking parameters are appended, and Process.Start hands the URL to the shell. An empty
        /// URL shows a message box instead.
        /// </summary>
        public static void OpenBuyNow()
        {
            if (AppGlobals.Registration.GetExpired())
            {
                AppGlobals.OpenRenewNow();
            }
            else
            {
                string text = string.Empty;
                if (!AppGlobals.IsPowerBundleActive())
                {
                    text = AppGlobals.GetBuyNowUrl();
                }
                else
                {
                    text = AppGlobals.GetAspBuyNowUrl();
                }
                if (!string.IsNullOrEmpty(text))
                {
                    Process.Start(AppGlobals.AppendTrackingParameters(text));
                }
                else
                {
                    MessageBox.Show("unable to find buy now URL");
                }
            }
        }

        /// <summary>
        /// Uses IsPowerBundleActive to choose between the standard and the ASP renew URL, then
        /// opens it with tracking parameters. An empty URL shows a message box.
        /// </summary>
        internal static void OpenRenewNow()
        {
            string text = string.Empty;
            if (!AppGlobals.IsPowerBundleActive())
            {
                text = AppGlobals.GetRenewNowUrl();
            }
            else
            {
                text = AppGlobals.GetAspRenewNowUrl();
            }
            if (!string.IsNullOrEmpty(text))
            {
                Process.Start(AppGlobals.AppendTrackingParameters(text));
            }
            else
            {
                MessageBox.Show("unable to find buy now URL");
            }
        }

        /// <summary>
        /// Starts the PRODUCT_REBATE_LINK setting as it is, without tracking parameters. A missing
        /// or empty setting shows a message box.
        /// </summary>
        internal static void OpenRebateLink()
        {
            if (!string.IsNullOrEmpty(Convert.ToString(ConfigurationManager.AppSettings["PRODUCT_REBATE_LINK"])))
            {
                Process.Start(ConfigurationManager.AppSettings["PRODUCT_REBATE_LINK"]);
            }
            else
            {
                MessageBox.Show("unable to find RebateLink URL");
            }
        }

        /// <summary>
        /// Same as OpenRebateLink, for the PRODUCT_LEARN_MORE setting.
        /// </summary>
        internal static void OpenLearnMore()
        {
            if (!string.IsNullOrEmpty(Convert.ToString(ConfigurationManager.AppSettings["PRODUCT_LEARN_MORE"])))
            {
                Process.Start(Convert.ToString(ConfigurationManager.AppSettings["PRODUCT_LEARN_MORE"]));
            }
            else
            {
                MessageBox.Show("unable to find LearnMore URL");
            }
        }

        /// <summary>
        /// The "{0}" format returns the product name unchanged.
        /// </summary>
        internal static string GetFormattedProductName()
        {
            string text = string.Format("{0}", AppGlobals.GetProductName());
            return text;
        }

        /// <summary>
        /// Fixed company name used as a path segment in every registry and app data path built
        /// below, so changing it moves all of those locations.
        /// </summary>
        public static string GetCompanyName()
        {
            string text = "Drarotec";
            return text;
        }

        /// <summary>
        /// Fixed publisher name that GetCopyright puts in place of the company name.
        /// </summary>
        internal static string GetPublisherName()
        {
            string text = "Example Software Co";
            return text;
        }

        /// <summary>
        /// Base name of the protector executable. GetProtectorExePath appends ".exe".
        /// </summary>
        public static string GetProtectorName()
        {
            string text = "AdvancedSystemProtector";
            return text;
        }

        /// <summary>
        /// Reads the file version attribute of the assembly that contains this class. Indexing [0]
        /// throws if the attribute is absent.
        /// </summary>
        public static string GetFileVersion()
        {
            string text = ((AssemblyFileVersionAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyFileVersionAttribute), true)[0]).Version;
            return text;
        }

        public static string GetProductName()
        {
            string name = AppGlobals.ProductName;
            return name;
        }

        /// <summary>
        /// Reads LegalCopyright from the file version resource of the entry assembly, which can
        /// differ from the assembly that GetCopyright reads.
        /// </summary>
        public static string GetLegalCopyright()
        {
            FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location);
            string legalCopyright = versionInfo.LegalCopyright;
            return legalCopyright;
        }

        internal static string GetCopyright()
        {
            string text = ((AssemblyCopyrightAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), true)[0]).Copyright;
            text = text.Replace(AppGlobals.GetCompanyName(), AppGlobals.GetPublisherName());
            return text;
        }

        /// <summary>
        /// Builds the same startup-folder path as AspManagerPath on first call, but caches it in
        /// AspManagerLocation.
        /// </summary>
        internal static string GetAspManagerLocation()
        {
            if (string.IsNullOrEmpty(AppGlobals.AspManagerLocation))
            {
                AppGlobals.AspManagerLocation = Path.Combine(Application.StartupPath, "AspManager.exe");
            }
            return AppGlobals.AspManagerLocation;
        }

        /// <summary>
        /// Builds GetProtectorName() plus ".exe" in the startup folder on first call and caches it.
        /// </summary>
        internal static string GetProtectorExePath()
        {
            if (string.IsNullOrEmpty(AppGlobals.ProtectorExeFile))
            {
                AppGlobals.ProtectorExeFile = Path.Combine(Application.StartupPath, AppGlobals.GetProtectorName() + ".exe");
            }
            return AppGlobals.ProtectorExeFile;
        }

        /// <summary>
        /// The value is cached only once PRODUCT_HELP is non-empty. Until then each call returns
        /// the empty string set by the static constructor and reads the configuration again.
        /// </summary>
        internal static string GetHelpUrl()
        {
            if (string.IsNullOrEmpty(AppGlobals.HelpUrl) &&
                !string.IsNullOrEmpty(Convert.ToString(ConfigurationManager.AppSettings["PRODUCT_HELP"])))
            {
                AppGlobals.HelpUrl = Convert.ToString(ConfigurationManager.AppSettings["PRODUCT_HELP"]);
            }
            return AppGlobals.HelpUrl;
        }

        /// <summary>
        /// Builds the path of filetypehelper.exe in the startup folder on first call and caches it.
        /// </summary>
        internal static string GetFileTypeHelperPath()
        {
            if (string.IsNullOrEmpty(AppGlobals.FileTypeHelperFile))
            {
                AppGlobals.FileTypeHelperFile = Path.Combine(Application.StartupPath, "filetypehelper.exe");
            }
            return AppGlobals.FileTypeHelperFile;
        }

        /// <summary>
        /// Full path that starts with the HKEY_CURRENT_USER root, because Registry.GetValue and
        /// Registry.SetValue need a root name at the start of the key.
        /// </summary>
        internal static string GetUserRegistryKey()
        {
            string text = string.Format("HKEY_CURRENT_USER\\Software\\{0}\\{1}",
                new object[]
                {
                    AppGlobals.GetCompanyName(),
                    AppGlobals.ProductName
                });
            return text;
        }

        /// <summary>
        /// Same path without the root, for use with an already opened root RegistryKey. The machine
        /// variant below returns the identical string, so only the hive it is opened under differs.
        /// </summary>
        internal static string GetUserRegistrySubKey()
        {
            string text = string.Format("Software\\{0}\\{1}", new object[]
            {
                AppGlobals.GetCompanyName(), AppGlobals.ProductName
            });
            return text;
        }

        internal static string GetMachineRegistrySubKey()
        {
            string text = string.Format("Software\\{0}\\{1}", new object[]
            {
                AppGlobals.GetCompanyName(), AppGlobals.ProductName
            });
            return text;
        }

        /// <summary>
        /// Registry.GetValue returns null when the key does not exist and defVal when only the
        /// value is missing. There is no exception handling here, so a failed read reaches the
        /// caller, unlike the machine-side readers.
        /// </summary>
        internal static object GetUserValue(string val, object defVal)
        {
            object value = Registry.GetValue(AppGlobals.GetUserRegistryKey(), val, defVal);
            return value;
        }

        /// <summary>
        /// Passes null as the default, so a missing key and a missing value both come back as null.
        /// </summary>
        internal static object ReadUserValue(string val)
        {
            object result = AppGlobals.GetUserValue(val, null);
            return result;
        }

        /// <summary>
        /// A null value is skipped without any error. Otherwise Registry.SetValue creates the key
        /// if needed and writes the value with the given kind; exceptions are not caught.
        /// </summary>
        internal static void SetUserValue(string val, object varVal, RegistryValueKind type)
        {
            if (varVal != null)
            {
                Registry.SetValue(AppGlobals.GetUserRegistryKey(), val, varVal, type);
            }
        }

        /// <summary>
        /// Full HKEY_LOCAL_MACHINE path of the product key. On an exception the message goes to
        /// Utility.g5Q and an empty string is returned.
        /// </summary>
        internal static string GetMachineRegistryKey()
        {
            string result;
            try
            {
                string text = string.Format("HKEY_LOCAL_MACHINE\\Software\\{0}\\{1}",
                    new object[]
                    {
                        AppGlobals.GetCompanyName(), AppGlobals.ProductName
                    });
                result = text;
            }
            catch (Exception ex)
            {
                AppGlobals.Utility.g5Q(string.Format("cGlobal|{0}|{1}",
                    new object[]
                    {
                        "VersionIndependentCommonRegKey", ex.Message
                    }));
                result = string.Empty;
            }
            return result;
        }

        /// <summary>
        /// Same as GetMachineRegistryKey with a trailing Variables subkey.
        /// </summary>
        internal static string GetVariablesRegistryKey()
        {
            string result;
            try
            {
                string text = string.Format("HKEY_LOCAL_MACHINE\\Software\\{0}\\{1}\\Variables",
                    new object[]
                    {
                        AppGlobals.GetCompanyName(), AppGlobals.ProductName
                    });
                result = text;
            }
            catch (Exception ex)
            {
                AppGlobals.Utility.g5Q(string.Format("cGlobal|{0}|{1}",
                    new object[]
                    {
                        "VersionIndependentCommonRegKey", ex.Message
                    }));
                result = string.Empty;
            }
            return result;
        }
        
        /// <summary>
        /// Reads a value from the machine product key. A missing value gives defVal and a missing
        /// key gives null, but any exception gives an empty string rather than defVal.
        /// ReadMachineValue therefore returns null for a missing value yet "" after a failed read.
        /// </summary>
        internal static object GetMachineValue(string val, object defVal)
        {
            object result;
            try
            {
                object value = Registry.GetValue(AppGlobals.GetMachineRegistryKey(), val, defVal);
                result = value;
            }
            catch (Exception ex)
            {
                AppGlobals.Utility.g5Q(string.Format("cGlobal|{0}|{1}",
                    new object[]
                    {
                        "GetCommonAppDataRegistryValue", ex.Message
                    }));
                result = string.Empty;
            }
            return result;
        }

        /// <summary>
        /// Same pattern against the Variables subkey, again returning an empty string on failure
        /// whatever defVal is.
        /// </summary>
        internal static object GetVariableValue(string val, object defVal)
        {
            object result;
            try
            {
                object value = Registry.GetValue(AppGlobals.GetVariablesRegistryKey(), val, defVal);
                result = value;
            }
            catch (Exception ex)
            {
                AppGlobals.Utility.g5Q(string.Format("cGlobal|{0}|{1}", new object[]
                {
                    "GetCommonAppDataRegistryValue", ex.Message
                }));
                result = string.Empty;
            }
            return result;
        }

        /// <summary>
        /// Uses null as the default, so a missing key or value gives null, while a failed read
        /// gives the empty string from GetMachineValue.
        /// </summary>
        internal static object ReadMachineValue(string val)
        {
            object result = AppGlobals.GetMachineValue(val, null);
            return result;
        }

        /// <summary>
        /// Null values are skipped. Write failures, such as lacking permission under
        /// HKEY_LOCAL_MACHINE, go to Utility.g5Q instead of being thrown.
        /// </summary>
        internal static void SetMachineValue(string val, object varVal, RegistryValueKind type)
        {
            try
            {
                if (varVal != null)
                {
                    Registry.SetValue(AppGlobals.GetMachineRegistryKey(), val, varVal, type);
                }
            }
            catch (Exception ex)
            {
                AppGlobals.Utility.g5Q(string.Format("cGlobal|{0}|{1}", new object[]
                {
                    "SetCommonAppDataRegistryValue", ex.Message
                }));
            }
        }

        /// <summary>
        /// Reads from a machine subkey named by the company and hlSZ.UliX rather than ProductName.
        /// It is the first source in the utm, affiliate, x-at and after-install lookups above, and
        /// a failure gives an empty string.
        /// </summary>
        internal static object GetParamValue(string val, object defVal)
        {
            object result;
            try
            {
                object value = Registry.GetValue(string.Format("hkey_local_machine\\software\\{0}\\{1}", new object[]
                {
                    AppGlobals.GetCompanyName(), hlSZ.UliX
                }), val, defVal);
                result = value;
            }
            catch (Exception ex)
            {
                AppGlobals.Utility.g5Q(string.Format("cGlobal|{0}|{1}", new object[]
                {
                    "GetCommonParamRegistryValue", ex.Message
                }));
                result = string.Empty;
            }
            return result;
        }

        /// <summary>
        /// Reads from the SettingsKeyName subkey under the per-user product key, without exception
        /// handling.
        /// </summary>
        internal static object GetSettingsValue(string val, object defVal)
        {
            object value = Registry.GetValue(string.Format("{0}\\{1}", new object[]
            {
                AppGlobals.GetUserRegistryKey(), AppGlobals.SettingsKeyName
            }), val, defVal);
            return value;
        }

        /// <summary>
        /// Writes to the same per-user settings subkey that GetSettingsValue reads, building the
        /// path out in full. Failures go to Utility.g5Q, including the ArgumentNullException that
        /// Registry.SetValue raises for a null value.
        /// </summary>
        internal static void SetSettingsValue(string val, object varVal, RegistryValueKind type)
        {
            try
            {
                Registry.SetValue(string.Format("HKEY_CURRENT_USER\\Software\\{0}\\{1}\\{2}", new object[]
                {
                    AppGlobals.GetCompanyName(), AppGlobals.ProductName, AppGlobals.SettingsKeyName
                }), val, varVal, type);
            }
            catch (Exception ex)
            {
                AppGlobals.Utility.g5Q(string.Format("cGlobal|{0}|{1}", new object[]
                {
                    "SetCommonAppDataRegistryValue", ex.Message
                }));
            }
        }

        /// <summary>
        /// Normalises every argument, including the program path that
        /// Environment.GetCommandLineArgs puts first. Backslashes, slashes and hyphens are removed,
        /// then the text is lower-cased and trimmed. So "/CMSCAN" and "-cmscan" both become
        /// "cmscan", matching ContextMenuScanArg, while "x-at" becomes "xat".
        /// </summary>
        public static List<string> GetCommandLineArgs()
        {
            List<string> result = (from rStr in Environment.GetCommandLineArgs()
                           select rStr.Replace("\\", "")
                               .Replace("/", "")
                               .Replace("-", "")
                               .ToLower()
                               .Trim()).ToList<string>();
            return result;
        }

        /// <summary>
        /// Extension method that acts only when the text contains "s-1-5-21" in any case. It then
        /// lower-cases the whole string, deletes each SID segment up to and including its following
        /// backslash, and maps "hku\" to "hkey_current_user\". For example,
        /// "HKU\S-1-5-21-1-2-3\Software" becomes "hkey_current_user\software". Text without that
        /// prefix is returned unchanged, keeping its case.
        /// </summary>
        public static string NormalizeUserHive(this string uid)
        {
            int num = uid.ToLower().IndexOf("s-1-5-21");
            if (num != -1)
            {
                uid = Regex.Replace(uid.ToLower(), "(s-1-5-21.*?)\\\\", "");
                uid = uid.Replace("hku\\", "hkey_current_user\\");
            }
            return uid;
        }

        /// <summary>
        /// Extension method that walks up from dirA's parent, comparing each ancestor's FullName
        /// with dirB's by exact, case-sensitive string equality. "C:\a\b\c" against "C:\a" matches
        /// at the second step. A directory is not its own subdirectory, "c:\a" does not match
        /// "C:\A", and any exception gives false.
        /// </summary>
        public static bool IsSubdirectoryOf(this string dirA, string dirB)
        {
            bool result = false;
            try
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(dirA);
                DirectoryInfo directoryInfo2 = new DirectoryInfo(dirB);
                while (directoryInfo.Parent != null)
                {
                    if (directoryInfo.Parent.FullName == directoryInfo2.FullName)
                    {
                        result = true;
                        break;
                    }
                    directoryInfo = directoryInfo.Parent;
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        public static string GetJsonLogPath()
        {
            // The folder comes from di2.ciu.Mi7().
            string text = Path.Combine(di2.ciu.Mi7(), "ASP_Log.json");
            return text;
        }

        /// <summary>
        /// True for an existing file or directory. Any exception, such as a path the DirectoryInfo
        /// constructor rejects, gives false.
        /// </summary>
        public static bool PathExists(string path)
        {
            bool result;
            try
            {
                if (File.Exists(path))
                {
                    result = true;
                }
                else
                {
                    DirectoryInfo directoryInfo = new DirectoryInfo(path);
                    if (!directoryInfo.Exists)
                    {
                        result = false;
                    }
                    else
                    {
                        result = true;
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Calling this creates the app data folder if it is missing, through GetAppDataFolder.
        /// </summary>
        public static string GetStringsInUsePath()
        {
            string text = Path.Combine(AppGlobals.GetAppDataFolder(), "StringsInUse.ini");
            return text;
        }

        public static string GetStringsNotFoundPath()
        {
            string path = Path.Combine(AppGlobals.GetAppDataFolder(), "StringsNotFound.ini");
            return path;
        }

        /// <summary>
        /// Builds ApplicationData\&lt;company&gt;\&lt;product&gt; and creates it when missing. Only
        /// TypeInitializationException is caught, and then whatever text holds at that point is
        /// returned; other exceptions, for example from CreateDirectory, propagate.
        /// </summary>
        public static string GetAppDataFolder()
        {
            string text = string.Empty;
            try
            {
                text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    Path.Combine(AppGlobals.GetCompanyName(), AppGlobals.ProductName));
                if (!Directory.Exists(text))
                {
                    Directory.CreateDirectory(text);
                }
            }
            catch (TypeInitializationException)
            {
            }
            return text;
        }

        /// <summary>
        /// Logs subfolder of the app data folder. Both levels are created on demand.
        /// </summary>
        public static string GetLogsFolder()
        {
            string text = Path.Combine(AppGlobals.GetAppDataFolder(), AppGlobals.LogsFolder);
            if (!Directory.Exists(text))
            {
                Directory.CreateDirectory(text);
            }
            return text;
        }

        /// <summary>
        /// Registration state kept only in memory for the life of the process; nothing here loads
        /// it from or saves it to disk or the registry. OpenBuyNow reads GetExpired to decide
        /// between buying and renewing.
        /// </summary>
        public static class Registration
        {
            private static bool isRegistered;

            private static long expiryTicks;

            private static bool isExpired;

            private static string key;

            private static int graceDays;

            private static ACTIVATION_STATUS activationStatus;

            public static bool GetRegistered()
            {
                bool result = Registration.isRegistered;
                return result;
            }

            public static void SetRegistered(bool value)
            {
                Registration.isRegistered = value;
            }

            public static long GetExpiryTicks()
            {
                long result = Registration.expiryTicks;
                return result;
            }

            public static void SetExpiryTicks(long value)
            {
                Registration.expiryTicks = value;
            }

            public static bool GetExpired()
            {
                bool result = Registration.isExpired;
                return result;
            }

            public static void SetExpired(bool value)
            {
                Registration.isExpired = value;
            }

            public static string Key
            {
                get
                {
                    return Registration.key;
                }
                set
                {
                    Registration.key = value;
                }
            }

            public static int GetGraceDays()
            {
                int result = Registration.graceDays;
                return result;
            }

            public static void SetGraceDays(int value)
            {
                Registration.graceDays = value;
            }

            public static ACTIVATION_STATUS GetActivationStatus()
            {
                ACTIVATION_STATUS result = Registration.activationStatus;
                return result;
            }

            public static void SetActivationStatus(ACTIVATION_STATUS value)
            {
                Registration.activationStatus = value;
            }

            /// <summary>
            /// Sets the grace days to 20 and the activation status to ONLINE_ACTIVATION_NEEDED
            /// before first use. The other fields keep their defaults of false, 0 and null.
            /// </summary>
            static Registration()
            {
                Registration.graceDays = 20;
                Registration.activationStatus = ACTIVATION_STATUS.ONLINE_ACTIVATION_NEEDED;
            }
        }

        /// <summary>
        /// Plain mutable record pairing a browser index and a setting index with an enabled flag
        /// and a setting value. AppGlobals.BrowserSettings holds a list of these that starts empty.
        /// </summary>
        public class BrowserSetting
        {
            public int GetBrowserIndex()
            {
                int result = this.browserIndex;
                return result;
            }

            public void SetBrowserIndex(int value)
            {
                this.browserIndex = value;
            }

            public int GetSettingIndex()
            {
                int result = this.settingIndex;
                return result;
            }

            public void SetSettingIndex(int value)
            {
                this.settingIndex = value;
            }

            public bool GetEnabled()
            {
                bool result = this.enabled;
                return result;
            }

            public void SetEnabled(bool value)
            {
                this.enabled = value;
            }

            public eWebBrowserSettings GetSetting()
            {
                eWebBrowserSettings result = this.setting;
                return result;
            }

            public void SetSetting(eWebBrowserSettings value)
            {
                this.setting = value;
            }

            /// <summary>
            /// Leaves all fields at their defaults: zero indices, false, and the
            /// eWebBrowserSettings value 0.
            /// </summary>
            public BrowserSetting()
            {
            }

            private int browserIndex;

            private int settingIndex;

            private bool enabled;

            private eWebBrowserSettings setting;
        }
    }
}
