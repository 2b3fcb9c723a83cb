using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;

namespace DrariVo
{
    /// <summary>
    /// Configuration and Global Variables
    /// </summary>
    public static class cGlobal
    {
        #region Global Variables

        /// <summary>
        /// Backing caches for AspManagerPath and ProdUcPath. They are public, so any code can
        /// overwrite or clear them, and an empty value makes the next get rebuild the path.
        /// </summary>
        public static string AspManagerPathCache;
        public static string ProductPathCache;

        /// <summary>
        /// Lazily combines the startup folder with the manager executable name. AspManagerAppPath
        /// further down builds the same path with its own cache field, so clearing one cache does
        /// not reset the other.
        /// </summary>
        public static string AspManagerPath
        {
            get
            {
                if (string.IsNullOrEmpty(AspManagerPathCache))
                {
                    AspManagerPathCache = Path.Combine(Application.StartupPath, "AspManager.exe");
                }
                return AspManagerPathCache;
            }
        }

        /// <summary>
        /// Uses the same lazy pattern as AspManagerPath and gives the full path of the main
        /// executable in the startup folder.
        /// </summary>
        public static string ProdUcPath
        {
            get
            {
                if (string.IsNullOrEmpty(ProductPathCache))
                {
                    ProductPathCache = Path.Combine(Application.StartupPath, "DrariVo.exe");
                }
                return ProductPathCache;
            }
        }

        /// <summary>
        /// The setter does not store a connectivity result; it switches the check on or off. After
        /// it is set to false, every get returns false without calling SystemHelper.SK9. Setting it
        /// to true brings back the live call on each get, since nothing is cached here.
        /// </summary>
        internal static bool IsDeviceInternetConnectionAvailable
        {
            get
            {
                if (isInternetCheckEnabled)
                    return SystemHelper.SK9();

                else
                    return false;
            }
            set { isInternetCheckEnabled = value; }
        }

        #endregion

        #region Branding

        /// <summary>
        /// ProductTitle is public and writable. SolutionName, ProductRegKey and StartupValueName
        /// copy or embed it once during type initialization, while SolutionTitle, the registry key
        /// properties and AppDataFolder read it on every call. A later change to it therefore
        /// reaches only the second group.
        /// </summary>
        public static string ProductTitle = "Advanced PC Cleanup";
        public static string ProductName = "Advanced PC Cleanup";
        public static string ProductKeyName = "Advanced PC Cleanup";
        internal static string SolutionName = ProductTitle;
        internal static string ProductCode = "SPC";
        internal static string ProductCodeRegKey = "Software\\Drarotec\\" + ProductCode;
        internal static string ProductRegKey = "Software\\Drarotec\\" + ProductTitle;
        internal static string OfflineActivationUrl = "http://updates.example/stofflineactivation/getkeycode.aspx";
        /// <summary>
        /// Created empty at type initialization; nothing in this class adds entries to it.
        /// </summary>
        internal static Dictionary<short, HMF.jMK> StatusMap = new Dictionary<short, HMF.jMK>();
        /// <summary>
        /// The three task names share the prefix gPkG.GPkA.hPiD, which is read once when cGlobal is
        /// initialized, and differ only in their suffix.
        /// </summary>
        internal static string TaskNameST = gPkG.GPkA.hPiD + "_ST";
        internal static string TaskNamePM = gPkG.GPkA.hPiD + "_PM";
        internal static string TaskNameSTPM = gPkG.GPkA.hPiD + "_ST_PM";
        //InternetAvailibility
        private static bool isInternetCheckEnabled = true;

        internal static string ProductWebsiteUrl = "http://www.fileoptimizer.example/";
        internal static lPtj.LPtn StringsInUse = null;
        internal static lPtj.LPtn StringsNotFound = null;
        /// <summary>
        /// Must stay declared above LogFilePath. Static initializers run in textual order, and
        /// LogFilePath calls SystemHelper.vKY, which would throw a null reference exception if this
        /// field were not yet assigned.
        /// </summary>
        internal static O0X.M0N SystemHelper = new O0X.M0N();
        internal static string StatusMessage = string.Empty;

        internal static string QuarantineFolder = "Quarantine";
        internal static string LogsFolder = "Logs";
        internal static string TempFolder = "Temp";
        internal static string UpdatesFolder = "updates";
        /// <summary>
        /// Each alternative is a literal dot plus an extension, anchored at the end of the input.
        /// "data.zip" matches, but "data.zip.bak" does not. Unless the caller uses
        /// RegexOptions.IgnoreCase, "DATA.ZIP" does not match either.
        /// </summary>
        internal static string ArchiveExtensionsPattern = "\\.zip$|\\.rar$|\\.gzip$|\\.cab$|\\.jar$|\\.iso$|\\.ace$|\\.7-zip$";
        /// <summary>
        /// Computed once at type initialization from vKY, so the path stays fixed for the life of
        /// the process.
        /// </summary>
        internal static string LogFilePath = Path.Combine(SystemHelper.vKY(), "ASPLog.txt");

        internal static string CommandScanName = "ASPCMDSC";

        internal static string SignaturesFolder = "signatures";

        internal static string QuarantineExtension = "._qt_";
        internal static string UnclassifiedThreatName = "Malware.Unclassified";

        internal static bool IsIeCheckDone = false;
        internal static string InternetExplorerRegKey = "Software\\Microsoft\\Internet Explorer";
        internal static bool RunAtStartup = true;
        /// <summary>
        /// Built once from SolutionTitle() during initialization. This works only because
        /// ProductTitle's initializer comes earlier in the file.
        /// </summary>
        internal static string StartupValueName = SolutionTitle() + "_startup";
        internal static string CommandScanArg = "cmscan";

        /// <summary>
        /// Starts as an empty array rather than null, so it can be enumerated before any arguments
        /// are stored in it.
        /// </summary>
        public static string[] CommandArgs = new string[] { };
        internal static ulong ScanTimeoutShort = 300;
        internal static ulong ScanTimeoutLong = 600;
        /// <summary>
        /// The volatile flags are read by IsDialogUIVisible and can be set from other threads.
        /// Volatile makes each read see the latest write, but a check followed by a set is still
        /// not atomic.
        /// </summary>
        internal static volatile bool IsScanInProgress = false;

        public static uint RequestState = 0;
        internal static string RequestId = string.Empty;
        internal static volatile bool IsCleanInProgress = false;
        internal static volatile bool IsUpdateInProgress = false;
        internal static volatile bool IsRegistrationInProgress = false;

        internal static int DefaultDelaySeconds = 30;

        /// <summary>
        /// The UTM properties skip the param registry key only when this is
        /// NL_ONE_TIME_EMAIL_REGISTER, and only if it is set before their first successful read,
        /// because their result is cached.
        /// </summary>
        internal static p6u.m6y.eSetupType SetupType = p6u.m6y.eSetupType.Normal;

        internal static bool IsSetupProcess = false;

        //shows whether it is a new isntallation or not
        internal static bool IsNewInstallation = false;

        internal static bool IsUpgrade = false;

        /// <summary>
        /// These values follow the same pattern as InitialDelay below: 14400000 = 4 × 60 × 60 ×
        /// 1000, 3600000 = 60 × 60 × 1000, 60000 = 60 × 1000 and 300000 = 5 × 60 × 1000.
        /// </summary>
        internal static int UpdateCheckInterval = 14400000;
        internal static int ActivationCheckInterval = 3600000;
        internal static int MinuteInterval = 60000;
        internal static int StartupDelay = 10000;
        internal static int ReminderInterval = 300000;

        internal static bool ShowNotifications = true;

        /// <summary>
        /// Backing fields for the lazily resolved properties below. string.Empty means not resolved
        /// yet, so a source that yields nothing is queried again on every get.
        /// </summary>
        private static string productCompany = string.Empty;
        private static string buyNowUrl = string.Empty;
        private static string renewNowUrl = string.Empty;
        private static string aspBuyNowUrl = string.Empty;
        private static string aspRenewNowUrl = string.Empty;
        private static string rcpBuyNowUrl = string.Empty;
        private static string rcpRenewNowUrl = string.Empty;
        private static string aduBuyNowUrl = string.Empty;
        private static string aduRenewNowUrl = string.Empty;
        private static string utmMedium = string.Empty;
        private static string utmCampaign = string.Empty;
        private static string utmSource = string.Empty;
        private static string affiliateId = string.Empty;
        private static string xAt = string.Empty;
        private static string afterInstallUrl = string.Empty;

        /// <summary>
        /// TrialDays here and LicenseInfo.TrialDaysLimit (20) are separate values, and nothing in
        /// this class ties one to the other.
        /// </summary>
        internal static int TrialDays = 7;
        internal static int MaxRetryCount = 3;

        internal static int ReminderCount = 3;
        internal static int ScanThreadCount = 3;
        internal static int MinThreadCount = 1;
        internal static int RetryDelay = 2000;
        internal static bool IsExitRequested = false;

        internal static bool IsActivationCheckDisabled = false;
        internal static bool IsTrialCheckEnabled = true;
        internal static bool IsRestartRequired = false;
        internal static List<string> PendingFiles = new List<string>();

        internal static bool ShowTrayIcon = true;
        internal static bool IsMinimizedStart = false;
        internal static bool ShowAlerts = true;
        internal static bool AutoUpdateEnabled = true;
        internal static bool IsAutoCleanEnabled = false;

        internal static bool IsScheduledScan = false;
        internal static bool IsScheduledClean = false;
        internal static bool IsScheduledUpdate = false;

        internal static bool IsCommandLineScan = false;
        internal static bool IsSilentScan = false;
        internal static bool IsFirstScan = true;

        internal static bool ExcludeScheduleHours = true;

        internal static uint ScanCount = 0;
        internal static int ScheduleDay = 27;
        internal static int ScheduleDelayMinutes = 120;
        internal static int MaxLogFiles = 5;

        internal static volatile bool IsCleaning = false;
        internal static volatile bool IsOptimizing = false;
        internal static volatile bool IsRestoring = false;
        internal static volatile bool IsUndoing = false;
        internal static volatile bool IsUninstalling = false;
        internal static volatile bool IsClosing = false;

        /// <summary>
        /// Filled on demand by ActMgrRequestParamTokenList when it is empty.
        /// </summary>
        private static List<string> activationTokens = new List<string>();

        internal static List<string> ExcludedPaths = new List<string>();

        internal static bool IsMessageBoxShown = false;

        public static bool IsModalOpen = false;

        internal static p6u.m6y.PB__MSG PowerBundleMessage = p6u.m6y.PB__MSG.PB__MSG_NONE;
        /// <summary>
        /// 50 × 1024 × 1024 = 52,428,800. The product is computed as an int, which it fits, and
        /// then widened to long.
        /// </summary>
        internal static long MaxLogFileSize = 50 * 1024 * 1024;

        internal static p6u.m6y.eLoadConfiguration LoadConfiguration = p6u.m6y.eLoadConfiguration.BEST_APPLICATION_PERFORMANCE;

        public static qkR.ckV ActivationManager = new qkR.ckV();

        internal static IGA.yGt ScanEngine = new IGA.yGt();
        internal static azS.fz6 Scheduler = new azS.fz6();

        internal static Dictionary<string, string> StringTable = new Dictionary<string, string>();
        internal static Dictionary<string,KeyValuePair<string,string>> LinkTable = new Dictionary<string, KeyValuePair<string, string>>();
        internal static List<string> SkippedItems = new List<string>();

        /// <summary>
        /// Starts null and is never assigned or opened in this class, so code that uses it must
        /// check for null.
        /// </summary>
        public static RegistryKey AppRegistryKey = null;

        internal static List<BrowserSetting> BrowserSettings = new List<BrowserSetting>();

        internal static int UpdateCheckDays = 30;
        /// <summary>
        /// 3 × 60 × 1000 = 180,000.
        /// </summary>
        internal static int InitialDelay = 3 * 60 * 1000;

        internal static bool IsSignatureUpdate = false;
        internal static bool IsFullSetup = false;
        internal static bool IsUpdateRunning = false;
        internal static bool IsTaskbarMode = false;

        internal static string AspManagerAppPathCache;
        internal static string AspProductAppPathCache;
        internal static string ProductHelpCache = string.Empty;
        internal static string PowerBundleName = "powerbundle";
        internal static string FileTypeHelperPathCache;
        #endregion

        /// <summary>
        /// Runs after every static field initializer above. Both calls go through AppDataFolder,
        /// which creates the roaming data folder if needed. Any exception other than the one
        /// AppDataFolder catches escapes here, and every later access to cGlobal then throws
        /// TypeInitializationException.
        /// </summary>
        static cGlobal()
        {
            StringsInUse = new lPtj.LPtn(StringsInUseFilePath());
            StringsNotFound = new lPtj.LPtn(StringsNotFoundFilePath());
        }

        #region Properties

        /// <summary>
        /// Reads only from the config file's AppSettings. A missing or empty PRODUCT_COMPANY entry
        /// leaves the field empty, so the lookup repeats on the next get. A value given to the
        /// setter takes priority until it is set to empty.
        /// </summary>
        internal static string ProductCompany
        {
            get
            {
                if (string.IsNullOrEmpty(productCompany))
                {
                    if (!string.IsNullOrEmpty(Convert.ToString(ConfigurationManager.AppSettings["PRODUCT_COMPANY"])))
                    {
                        productCompany = Convert.ToString(ConfigurationManager.AppSettings["PRODUCT_COMPANY"]);
                    }
                }
                return productCompany;
            }
            set
            {
                productCompany = value;
            }
        }

        /// <summary>
        /// Looks first for the HKLM value BuyNowURL under VersionIndependentCommonRegKey, then for
        /// the PRODUCT_BUY_NOW app setting, and caches the first non-empty result. A registry error
        /// comes back as string.Empty from GetCommonAppDataRegistryValue, so it also falls through
        /// to the config file. The other buy and renew properties below follow the same two-step
        /// pattern with their own names.
        /// </summary>
        internal static string BuyNowUrl
        {
            get
            {
                if (string.IsNullOrEmpty(buyNowUrl))
                {
                    // Convert.ToString turns the null that Registry.GetValue returns for a missing
                    // key into string.Empty, so a missing key behaves like an empty value.
                    buyNowUrl = Convert.ToString(GetCommonAppDataRegistryValue("BuyNowURL", string.Empty));
                    if (string.IsNullOrEmpty(buyNowUrl))
                    {
                        if (!string.IsNullOrEmpty(Convert.ToString(ConfigurationManager.AppSettings["PRODUCT_BUY_NOW"])))
                        {
                            buyNowUrl = Convert.ToString(ConfigurationManager.AppSettings["PRODUCT_BUY_NOW"]);
                        }
                    }
                }
                return buyNowUrl;
            }
            set { buyNowUrl = value; }
        }

        /// <summary>
        /// Read by GetRetailURL for retail licenses while the trial check reports not expired.
        /// </summary>
        internal static string RenewNowUrl
        {
            get
            {
                if (string.IsNullOrEmpty(renewNowUrl))
                {
                    renewNowUrl = Convert.ToString(GetCommonAppDataRegistryValue("RenewNowURL", string.Empty));

                    if (string.IsNullOrEmpty(renewNowUrl))
                    {
                        if (!string.IsNullOrEmpty(Convert.ToString(ConfigurationManager.AppSettings["PRODUCT_RENEW_NOW"])))
                        {
                            renewNowUrl = Convert.ToString(ConfigurationManager.AppSettings["PRODUCT_RENEW_NOW"]);
                        }
                    }
                }
                return renewNowUrl;
            }
            set { renewNowUrl = value; }
        }

        /// <summary>
        /// Read by GetBuyNowURL once the trial is judged expired. It uses the same lookup chain
        /// with BuyNowURLASP and ASP_BUY_NOW.
        /// </summary>
        internal static string AspBuyNowUrl
        {
            get
            {
                if (string.IsNullOrEmpty(aspBuyNowUrl))
                {
                    aspBuyNowUrl = Convert.ToString(GetCommonAppDataRegistryValue("BuyNowURLASP", string.Empty));
                    if (string.IsNullOrEmpty(aspBuyNowUrl))
                    {
                        if (!string.IsNullOrEmpty(Convert.ToString(ConfigurationManager.AppSettings["ASP_BUY_NOW"])))
                        {
                            aspBuyNowUrl = Convert.ToString(ConfigurationManager.AppSettings["ASP_BUY_NOW"]);
                        }
                    }
                }
                return aspBuyNowUrl;
            }
            set { aspBuyNowUrl = value; }
        }

        /// <summary>
        /// Read by GetRetailURL once the trial is judged expired. It uses RenewNowURLASP, then
        /// ASP_RENEW_NOW.
        /// </summary>
        internal static string AspRenewNowUrl
        {
            get
            {
                if (string.IsNullOrEmpty(aspRenewNowUrl))
                {
                    aspRenewNowUrl = Convert.ToString(GetCommonAppDataRegistryValue("RenewNowURLASP", string.Empty));
                    if (string.IsNullOrEmpty(aspRenewNowUrl))
                    {
                        if (!string.IsNullOrEmpty(Convert.ToString(ConfigurationManager.AppSettings["ASP_RENEW_NOW"])))
                        {
                            aspRenewNowUrl = Convert.ToString(ConfigurationManager.AppSettings["ASP_RENEW_NOW"]);
                        }
                    }
                }
                return aspRenewNowUrl;
            }
            set { aspRenewNowUrl = value; }
        }

        /// <summary>
        /// Same two-step lookup as BuyNowUrl, keyed by BuyNowURLRCP and RCP_BUY_NOW.
        /// </summary>
        internal static string RcpBuyNowUrl
        {
            get
            {
                if (string.IsNullOrEmpty(rcpBuyNowUrl))
                {
                    rcpBuyNowUrl = Convert.ToString(GetCommonAppDataRegistryValue("BuyNowURLRCP", string.Empty));

                    if (string.IsNullOrEmpty(rcpBuyNowUrl))
                    {
                        if (!string.IsNullOrEmpty(Convert.ToString(ConfigurationManager.AppSettings["RCP_BUY_NOW"])))
                        {
                            rcpBuyNowUrl = Convert.ToString(ConfigurationManager.AppSettings["RCP_BUY_NOW"]);
                        }
                    }
                }
                return rcpBuyNowUrl;
            }
            set { rcpBuyNowUrl = value; }
        }

        internal static string RcpRenewNowUrl
        {
            get
            {
                if (string.IsNullOrEmpty(rcpRenewNowUrl))
                {
                    rcpRenewNowUrl = Convert.ToString(GetCommonAppDataRegistryValue("RenewNowURLRCP", string.Empty));
                    if (string.IsNullOrEmpty(rcpRenewNowUrl))
                    {
                        if (!string.IsNullOrEmpty(Convert.ToString(ConfigurationManager.AppSettings["RCP_RENEW_NOW"])))
                        {
                            rcpRenewNowUrl = Convert.ToString(ConfigurationManager.AppSettings["RCP_RENEW_NOW"]);
                        }
                    }
                }
                return rcpRenewNowUrl;
            }
            set { rcpRenewNowUrl = value; }
        }

        /// <summary>
        /// Same two-step lookup as BuyNowUrl, keyed by BuyNowURLADU and ADU_BUY_NOW.
        /// </summary>
        internal static string AduBuyNowUrl
        {
            get
            {
                if (string.IsNullOrEmpty(aduBuyNowUrl))
                {
                    aduBuyNowUrl = Convert.ToString(GetCommonAppDataRegistryValue("BuyNowURLADU", string.Empty));

                    if (string.IsNullOrEmpty(aduBuyNowUrl))
                    {
                        if (!string.IsNullOrEmpty(Convert.ToString(ConfigurationManager.AppSettings["ADU_BUY_NOW"])))
                        {
                            aduBuyNowUrl = Convert.ToString(ConfigurationManager.AppSettings["ADU_BUY_NOW"]);
                        }
                    }
                }

                return aduBuyNowUrl;
            }
            set { aduBuyNowUrl = value; }
        }

        internal static string AduRenewNowUrl
        {
            get
            {
                if (string.IsNullOrEmpty(aduRenewNowUrl))
                {
                    aduRenewNowUrl = Convert.ToString(GetCommonAppDataRegistryValue("RenewNowURLADU", string.Empty));
                    if (string.IsNullOrEmpty(aduRenewNowUrl))
                    {
                        if (!string.IsNullOrEmpty(Convert.ToString(ConfigurationManager.AppSettings["ADU_RENEW_NOW"])))
                        {
                            aduRenewNowUrl = Convert.ToString(ConfigurationManager.AppSettings["ADU_RENEW_NOW"]);
                        }
                    }
                }

                return aduRenewNowUrl;
            }
            set { aduRenewNowUrl = value; }
        }

        /// <summary>
        /// Skips the param key under gPkG.GPkA.hPiD when SetupType is NL_ONE_TIME_EMAIL_REGISTER,
        /// then tries the HKLM common key. Unlike UtmCampaign and UtmSource, it has no HKCU
        /// fallback. SetupType matters only until a value is cached, so a later change to it has no
        /// effect.
        /// </summary>
        internal static string UtmMedium
        {
            get
            {
                if (string.IsNullOrEmpty(utmMedium))
                {
                    if (SetupType != p6u.m6y.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                    {
                        utmMedium = Convert.ToString(GetCommonParamRegistryValue("utm_medium", string.Empty));
                    }

                    if (string.IsNullOrEmpty(utmMedium))
                    {
                        utmMedium = Convert.ToString(GetCommonAppDataRegistryValue("utm_medium", string.Empty));
                    }
                }
                return utmMedium;
            }
            set { utmMedium = value; }
        }

        /// <summary>
        /// Tries the param key (skipped for NL_ONE_TIME_EMAIL_REGISTER), then the HKLM common key,
        /// then the HKCU app key through GetAppRegistryValue. That last call has no try block, so a
        /// registry exception at that step reaches the caller; AppendURL catches it.
        /// </summary>
        internal static string UtmCampaign
        {
            get
            {
                if (string.IsNullOrEmpty(utmCampaign))
                {
                    if (SetupType != p6u.m6y.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                    {
                        utmCampaign = Convert.ToString(GetCommonParamRegistryValue("utm_campaign", string.Empty));
                    }

                    if (string.IsNullOrEmpty(utmCampaign))
                    {
                        utmCampaign = Convert.ToString(GetCommonAppDataRegistryValue("utm_campaign", string.Empty));
                    }

                    if (string.IsNullOrEmpty(utmCampaign))
                    {
                        utmCampaign = Convert.ToString(GetAppRegistryValue("utm_campaign", string.Empty));
                    }
                }
                return utmCampaign;
            }
            set { utmCampaign = value; }
        }

        /// <summary>
        /// Uses the same three-source order as UtmCampaign, with the utm_source value name.
        /// </summary>
        internal static string UtmSource
        {
            get
            {
                if (string.IsNullOrEmpty(utmSource))
                {
                    if (SetupType != p6u.m6y.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                    {
                        utmSource = Convert.ToString(GetCommonParamRegistryValue("utm_source", string.Empty));
                    }

                    if (string.IsNullOrEmpty(utmSource))
                    {
                        utmSource = Convert.ToString(GetCommonAppDataRegistryValue("utm_source", string.Empty));
                    }

                    if (string.IsNullOrEmpty(utmSource))
                    {
                        utmSource = Convert.ToString(GetAppRegistryValue("utm_source", string.Empty));
                    }
                }
                return utmSource;
            }
            set { utmSource = value; }
        }

        /// <summary>
        /// Uses the same three sources as UtmSource, but the param key is checked whatever
        /// SetupType is.
        /// </summary>
        internal static string AffiliateId
        {
            get
            {
                if (string.IsNullOrEmpty(affiliateId))
                {
                    affiliateId = Convert.ToString(GetCommonParamRegistryValue("affiliateid", string.Empty));

                    if (string.IsNullOrEmpty(affiliateId))
                    {
                        affiliateId = Convert.ToString(GetCommonAppDataRegistryValue("affiliateid", string.Empty));
                    }

                    if (string.IsNullOrEmpty(affiliateId))
                    {
                        affiliateId = Convert.ToString(GetAppRegistryValue("affiliateid", string.Empty));
                    }
                }
                return affiliateId;
            }
            set { affiliateId = value; }
        }

        /// <summary>
        /// Uses the same chain as AffiliateId. AppendURL adds an x-at parameter only when this ends
        /// up non-empty.
        /// </summary>
        internal static string XAt
        {
            get
            {
                if (string.IsNullOrEmpty(xAt))
                {
                    xAt = Convert.ToString(GetCommonParamRegistryValue("x-at", string.Empty));

                    if (string.IsNullOrEmpty(xAt))
                    {
                        xAt = Convert.ToString(GetCommonAppDataRegistryValue("x-at", string.Empty));
                    }

                    if (string.IsNullOrEmpty(xAt))
                    {
                        xAt = Convert.ToString(GetAppRegistryValue("x-at", string.Empty));
                    }
                }
                return xAt;
            }
            set { xAt = value; }
        }

        /// <summary>
        /// Has only two sources, the param key and then the HKLM common key, with no config file or
        /// HKCU fallback.
        /// </summary>
        internal static string AfterInstallUrl
        {
            get
            {
                if (string.IsNullOrEmpty(afterInstallUrl))
                {
                    afterInstallUrl = Convert.ToString(GetCommonParamRegistryValue("afterInstallUrl", string.Empty));

                    if (string.IsNullOrEmpty(afterInstallUrl))
                    {
                        afterInstallUrl = Convert.ToString(GetCommonAppDataRegistryValue("afterInstallUrl", string.Empty));
                    }
                }
                return afterInstallUrl;
            }
            set { afterInstallUrl = value; }
        }
        #endregion

        #region ActivationManager Methods

        internal static int ActMgrStartNotificationTime
        {
            get
            {
                // Read fresh on every get, with no caching. An empty or missing value gives 0, and
                // "3600" gives 3600. Non-numeric text throws FormatException, and a number outside
                // the int range throws OverflowException; both reach the caller.
                string _StartTime = Convert.ToString(gPkG.GPkA.pPfI("apcnag_time", ""));

                if (string.IsNullOrEmpty(_StartTime))
                {
                    return 0;
                }
                else
                {
                    return Convert.ToInt32(_StartTime);
                }
            }
        }

        internal static List<string> ActMgrRequestParamTokenList
        {
            get
            {
                // Returns the live list, so callers that add or remove tokens change it for
                // everyone. While the list is empty, each get refills the seven defaults, so
                // clearing it or assigning an empty list restores them on the next read. Assigning
                // null makes the next get throw on Count.
                if (activationTokens.Count == 0)
                {
                    activationTokens.Add("pbscan");
                    activationTokens.Add("pbstopscan");
                    activationTokens.Add("pbscanresults");
                    activationTokens.Add("pbsetschedule");
                    activationTokens.Add("pblaunch");
                    activationTokens.Add("pbregister");
                    activationTokens.Add("pbscheduleupdate");
                }
                return activationTokens;
            }
            set { activationTokens = value; }
        }

        #endregion

        #region Methods

        internal static bool IsDialogUIVisible()
        {
            int iVisibleFormsCount = 0;
            bool bRet = false;
            // Any scan, clean, open message box or modal flag, or an update in progress, counts as
            // dialog UI right away, without looking at the forms.
            if (IsScanInProgress || IsCleanInProgress || IsMessageBoxShown || IsModalOpen)
            {
                return true;
            }

            if (IsUpdateInProgress)
            {
                bRet = true;
                return bRet;
            }

            // Counts visible open forms and stops at the second one, treating the first as the
            // main window. A main form plus one visible settings form gives true, and a main form
            // alone gives false. A hidden main form with a single visible dialog also gives false.
            foreach (Form iForm in Application.OpenForms)
            {
                if (iForm.Visible)
                {
                    iVisibleFormsCount++;
                }

                //to exclude Main Form
                if (iVisibleFormsCount > 1)
                {
                    bRet = true;
                    break;
                }
            }
            return bRet;
        }

        #endregion

        #region Global Methods

        /// <summary>
        /// To append proper file path separator to the URL
        /// </summary>
        internal static string AppendURL(string aURLPath)
        {
            try
            {
                string aRet = string.Empty;

                if (!(aURLPath.EndsWith("?") || aURLPath.EndsWith("&")))
                {
                    if (!aURLPath.Contains("="))
                    {
                        aURLPath += "?";
                    }
                    else
                    {
                        aURLPath += "&";
                    }
                }

                aRet = string.Empty;

                // The campaign properties are read here and may go to the registry on first use.
                // rcpregvar is always the last parameter.
                aRet = string.Format("{0}utm_source={1}&utm_medium={2}&utm_campaign={3}&affiliateid={4}&rcpregvar={5}",
                    aURLPath, UtmSource, UtmMedium, UtmCampaign, AffiliateId, GetRCPInstalledRegValue());

                // When XAt is non-empty, the string built above is discarded and rebuilt with x-at
                // placed just before rcpregvar. The rest of the order is the same.
                if(!string.IsNullOrEmpty(XAt))
                {
                    aRet = string.Format("{0}utm_source={1}&utm_medium={2}&utm_campaign={3}&affiliateid={4}&x-at={5}&rcpregvar={6}",
                    aURLPath, UtmSource, UtmMedium, UtmCampaign, AffiliateId, XAt, GetRCPInstalledRegValue());
                }

                return aRet;
            }
            catch (Exception)
            {
                // A null URL or a failing property read ends up here. The caller gets aURLPath as
                // it stood at that point, so it may already carry the added '?' or '&'.
                return aURLPath;
            }
        }

        internal static string GetRCPInstalledRegValue()
        {
            String strRCPRegVar = string.Empty;
            try
            {
                // Returns REGVER as text: "0" when the key exists but has no REGVER value, and
                // string.Empty when the key is absent or any error occurs. The OpenSubKey test
                // comes first because Registry.GetValue returns null, not the default, when the
                // key itself is missing.
                if (null != Registry.LocalMachine.OpenSubKey("Software\\Drarotec\\RegClean Pro\\Version 6.1"))
                {
                    strRCPRegVar = Convert.ToString(Registry.GetValue("HKEY_LOCAL_MACHINE\\Software\\Drarotec\\RegClean Pro\\Version 6.1", "REGVER", "0"));
                }
            }
            catch (Exception ex)
            {
                // The exception text goes to SystemHelper.nKb with an identifying prefix, and the
                // method still returns whatever was set before the failure.
                SystemHelper.nKb("isRcpRegistered|error" + ex.ToString());
            }

            return strRCPRegVar;
        }

        /// <summary>
        /// Gets or sets the updater date.
        /// </summary>
        public static string ASPUpdaterDate
        {
            get
            {
                // Read on every get through gPkG.GPkA.pPfI with the name "apcotc".
                // Convert.ToString maps null to empty, so both branches below return the same
                // text.
                string _StartTime = Convert.ToString(gPkG.GPkA.pPfI("apcotc", ""));

                if (string.IsNullOrEmpty(_StartTime))
                {
                    return "";
                }
                else
                {
                    return _StartTime;
                }
            }
            set
            {
                // Each set writes the value back through gPkG.GPkA.fPfr as
                // RegistryValueKind.String, with no check on the value's format.
                gPkG.GPkA.fPfr("apcotc", value, RegistryValueKind.String);
            }
        }

        /// <summary>
        /// To validate that the activation status
        /// </summary>
        internal static bool IsProductTrialActivationExpired()
        {
            bool rRet = false;

            // When activation checks are disabled or the trial check is off, the method reports
            // not expired without asking ActivationManager for anything.
            if (!IsActivationCheckDisabled && IsTrialCheckEnabled)
            {
                p6u.m6y.PBInstalledState LocalInstallState = p6u.m6y.PBInstalledState.NotInstalled;
                p6u.m6y.PBInstalledState GPInstallState = p6u.m6y.PBInstalledState.NotInstalled;

                int aTickCnt = 0, aTickCnt2 = 0;

                ActivationManager.akj(out LocalInstallState, out aTickCnt);
                ActivationManager.Aks(out GPInstallState, out aTickCnt2);

                // The first matching rule wins: both NotInstalled gives false, exactly one
                // Registered gives true, either Expired gives true, and anything else gives false.
                // Registered/Registered gives false, and NotInstalled/Registered gives true.
                // Expired/NotInstalled passes the first three tests and is caught by the fourth,
                // giving true.
                if (LocalInstallState == p6u.m6y.PBInstalledState.NotInstalled && GPInstallState == p6u.m6y.PBInstalledState.NotInstalled)
                {
                    rRet = false;
                }
                else if (LocalInstallState == p6u.m6y.PBInstalledState.Registered && GPInstallState != p6u.m6y.PBInstalledState.Registered)
                {
                    rRet = true;
                }
                else if (LocalInstallState != p6u.m6y.PBInstalledState.Registered && GPInstallState == p6u.m6y.PBInstalledState.Registered)
                {
                    rRet = true;
                }
                else if (LocalInstallState == p6u.m6y.PBInstalledState.Expired)
                {
                    rRet = true;
                }
                else if (GPInstallState == p6u.m6y.PBInstalledState.Expired)
                {
                    rRet = true;
                }
                else
                {
                    rRet = false;
                }
            }
            return rRet;
        }

        /// <summary>
        /// Opens the Buy Now URL
        /// </summary>
        public static void GetBuyNowURL()
        {
            // Retail licenses go to the renew links in GetRetailURL. All others get BuyNowUrl, or
            // AspBuyNowUrl once the trial check reports expired.
            if (LicenseInfo.IsRetail)
            {
                GetRetailURL();
            }
            else
            {
                string aRetURL = string.Empty;
                if (!IsProductTrialActivationExpired())
                {
                    aRetURL = BuyNowUrl;
                }
                else
                {
                    //This is to handle Trial Expired
                    aRetURL = AspBuyNowUrl;
                }

                if (!string.IsNullOrEmpty(aRetURL))
                {
                    Process p = new Process();
                    // AppendURL adds the campaign parameters to the chosen link. UseShellExecute
                    // hands it to the shell, which opens the default handler for the URL instead
                    // of running it as an executable.
                    p.StartInfo.FileName = AppendURL(aRetURL);
                    p.StartInfo.UseShellExecute = true;
                    p.Start();
                }
                else
                {
                    // Reached when every source for the chosen link gave nothing.
                    MessageBox.Show("unable to find buy now URL");
                }
            }
        }

        internal static void GetRetailURL()
        {
            String aRetURL = string.Empty;
            // Works like the non-retail branch of GetBuyNowURL, but picks RenewNowUrl or
            // AspRenewNowUrl. The same message text is shown when both are empty.
            if (!IsProductTrialActivationExpired())
            {
                aRetURL = RenewNowUrl;
            }
            else
            {
                aRetURL = AspRenewNowUrl;
            }

            if (!string.IsNullOrEmpty(aRetURL))
            {
                Process p = new Process();
                p.StartInfo.FileName = AppendURL(aRetURL);
                p.StartInfo.UseShellExecute = true;
                p.Start();
            }
            else
            {
                MessageBox.Show("unable to find buy now URL");
            }
        }

        internal static void GetRebateLink()
        {
            // Rereads the config file on every call and opens the link as it is, without the
            // campaign parameters that AppendURL adds to buy and renew links.
            if (!string.IsNullOrEmpty(Convert.ToString(ConfigurationManager.AppSettings["PRODUCT_REBATE_LINK"])))
            {
                Process p = new Process();
                p.StartInfo.FileName = ConfigurationManager.AppSettings["PRODUCT_REBATE_LINK"];
                p.StartInfo.UseShellExecute = true;
                p.Start();
            }
            else
            {
                MessageBox.Show("unable to find RebateLink URL");
            }
        }

        internal static void GetLearnMore()
        {
            // Works like GetRebateLink: read on each call, no tracking parameters, and a message
            // box when PRODUCT_LEARN_MORE is missing or empty.
            if (!string.IsNullOrEmpty(Convert.ToString(ConfigurationManager.AppSettings["PRODUCT_LEARN_MORE"])))
            {
                Process p = new Process();
                p.StartInfo.FileName = Convert.ToString(ConfigurationManager.AppSettings["PRODUCT_LEARN_MORE"]);
                p.StartInfo.UseShellExecute = true;
                p.Start();
            }
            else
            {
                MessageBox.Show("unable to find LearnMore URL");
            }
        }

        internal static string IPCFunc_HandlerBroadCastMsg_AIO()
        {
            // The broadcast text is just the current solution title, so it changes if ProductTitle
            // is reassigned.
            string aBMsg = string.Format("{0}", SolutionTitle());

            return aBMsg;
        }

        #endregion

        #region AssemblyMetaData
        /// <summary>
        /// Product company name
        /// </summary>
        public static string CompanyName()
        {
            // Used as a path segment by RegKeyAppSW, RegKeySW and the HKLM keys, and as the search
            // text in GetAssemblyCopyrightComapnyNameDisclammerVersion. Changing it moves every
            // registry location built in this class.
            string aCompanyName = "Drarotec";

            return aCompanyName;
        }

        /// <summary>
        /// Product company legal name, used in license agreement
        /// </summary>
        internal static string CompanyNameLegal()
        {
            string aCompanyNameLegal = "Contoso Labs";

            return aCompanyNameLegal;
        }

        /// <summary>
        /// Name of the protector product
        /// </summary>
        public static string AspProductName()
        {
            string aProductName = "AdvancedSystemProtector";

            return aProductName;
        }

        /// <summary>
        /// Fetch the application version
        /// </summary>
        /// <returns></returns>
        public static string ProductVersion()
        {
            // Takes the first AssemblyFileVersionAttribute of the assembly that contains this
            // class. If that attribute is missing, the [0] index throws IndexOutOfRangeException.
            string aVersion = ((AssemblyFileVersionAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyFileVersionAttribute), true)[0]).

            Version;
            return aVersion;
        }

        /// <summary>
        /// Fetch the solution title
        /// </summary>
        /// <returns></returns>
        public static string SolutionTitle()
        {
            string aProductTitle = ProductTitle;

            return aProductTitle;
        }

        /// <summary>
        /// Fetches the copyright text of the entry assembly
        /// </summary>
        /// <returns></returns>
        public static string CopyrightDetails()
        {
            // Unlike the method below, which reads an attribute of the executing assembly, this
            // reads LegalCopyright from the file version resource of the entry assembly, the
            // executable that started the process.
            FileVersionInfo versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(
                          Assembly.GetEntryAssembly().Location);

            string rVal = versionInfo.LegalCopyright;

            return rVal;
        }

        internal static string GetAssemblyCopyrightComapnyNameDisclammerVersion()
        {

            string aVersion = ((AssemblyCopyrightAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), true)[0]).Copyright;

            string rRet = aVersion.Replace(CompanyName(), "Contoso Labs");
            return rRet;
        }
        #endregion

        #region Paths
        internal static string AspManagerAppPath
        {
            get
            {
                // Builds the same path as AspManagerPath, but caches it in AspManagerAppPathCache.
                if (string.IsNullOrEmpty(AspManagerAppPathCache))
                {
                    AspManagerAppPathCache = Path.Combine(Application.StartupPath, "AspManager.exe");
                }
                return AspManagerAppPathCache;
            }
        }

        internal static string AspProductAppPath
        {
            get
            {
                if (string.IsNullOrEmpty(AspProductAppPathCache))
                {
                    // The executable name is AspProductName() plus ".exe", placed in the startup
                    // folder.
                    AspProductAppPathCache = Path.Combine(Application.StartupPath, AspProductName() + ".exe");
                }
                return AspProductAppPathCache;
            }
        }

        internal static string Phelp
        {
            get
            {
                // Caches only a non-empty PRODUCT_HELP setting. While the setting is missing, each
                // get rereads the config file and returns string.Empty.
                if (string.IsNullOrEmpty(ProductHelpCache) && !string.IsNullOrEmpty(Convert.ToString(ConfigurationManager.AppSettings["PRODUCT_HELP"])))
                {
                    ProductHelpCache = Convert.ToString(ConfigurationManager.AppSettings["PRODUCT_HELP"]);
                }
                return ProductHelpCache;
            }
        }

        internal static string PFileExTyHelper
        {
            get
            {
                // Lazily built in the startup folder; the file's presence is not checked here.
                if (string.IsNullOrEmpty(FileTypeHelperPathCache))
                {
                    FileTypeHelperPathCache = Path.Combine(Application.StartupPath, "filetypehelper.exe");
                }
                return FileTypeHelperPathCache;
            }
        }

        internal static string RegKeyAppSW
        {
            get
            {
                // Full root-qualified name, as Registry.GetValue and SetValue require, e.g.
                // "HKEY_CURRENT_USER\Software\Drarotec\Advanced PC Cleanup". RegKeySW below is the
                // same path without the hive, for use with an already opened root key.
                string aRetKey = string.Format("HKEY_CURRENT_USER\\Software\\{0}\\{1}", CompanyName(), ProductTitle);
                return aRetKey;
            }
        }

        internal static string RegKeySW
        {
            get
            {
                String aRetKey = string.Format("Software\\{0}\\{1}", CompanyName(), ProductTitle);
                return aRetKey;
            }
        }

        internal static string CommonRegKeySWDrarotec
        {
            get
            {
                // Produces exactly the same text as RegKeySW, with no hive prefix, so the caller
                // chooses the root key it is opened under.
                String aRetKey = string.Format("Software\\{0}\\{1}", CompanyName(), ProductTitle);
                return aRetKey;
            }
        }
        #endregion

        #region Registry
        /// <summary>
        /// Fetches the Registry value
        /// </summary>
        /// <param name="name">value name</param>
        /// <param name="value">default value</param>
        /// <returns></returns>
        internal static object GetAppRegistryValue(string name, object value)
        {
            // An HKCU lookup with no try block. Registry.GetValue returns the given default when
            // the value name is missing, but null when the key itself is missing. Other failures,
            // such as a security error, reach the caller.
            object oRet = Registry.GetValue(RegKeyAppSW, name, value);
            return oRet;

        }

        /// <summary>
        /// Fetches the Registry value
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        internal static object GetAppRegistryValue(string name)
        {
            // A null default makes a missing key and a missing value both come back as null.
            object oRet = GetAppRegistryValue(name, null);
            return oRet;
        }

        /// <summary>
        /// Saves the Registry value
        /// </summary>
        /// <param name="name"></param>
        /// <param name="data"></param>
        /// <param name="type"></param>
        internal static void SetAppRegistryValue(string name, object data, RegistryValueKind type)
        {
            // Null data is skipped silently. Otherwise Registry.SetValue creates the key path if
            // it does not exist. With no try block, write failures reach the caller, unlike in
            // SetCommonAppDataRegistryValue.
            if (null != data)
            {
                Registry.SetValue(RegKeyAppSW, name, data, type);
            }
        }

        internal static string VersionIndependentCommonRegKey
        {
            get
            {
                try
                {
                    // The HKLM counterpart of RegKeyAppSW, with the same company and title
                    // segments under the local-machine hive.
                    string _res = string.Format("HKEY_LOCAL_MACHINE\\Software\\{0}\\{1}", CompanyName(), ProductTitle);
                    return _res;
                }
                catch (Exception ex)
                {
                    SystemHelper.nKb(string.Format("cGlobal|VersionIndependentCommonRegKey|{0}", ex.Message));
                    return string.Empty;
                }
            }
        }

        internal static string CommonVariablesRegKey
        {
            get
            {
                try
                {
                    // One level deeper than VersionIndependentCommonRegKey, in a Variables subkey.
                    string _res = string.Format("HKEY_LOCAL_MACHINE\\Software\\{0}\\{1}\\{2}", CompanyName(), ProductTitle, "Variables");
                    return _res;
                }
                catch (Exception ex)
                {
                    SystemHelper.nKb(string.Format("cGlobal|VersionIndependentCommonRegKey|{0}", ex.Message));
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// fetches the Registry value
        /// </summary>
        /// <param name="name"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        internal static object GetCommonAppDataRegistryValue(string name, object data)
        {
            try
            {
                // Returns the stored value, the given default when the value name is absent, or
                // null when the key is absent. Any exception gives string.Empty instead of the
                // default, so callers cannot tell a failure from an empty value.
                object oRetval = Registry.GetValue(VersionIndependentCommonRegKey, name, data);

                return oRetval;
            }
            catch (Exception ex)
            {
                SystemHelper.nKb(string.Format("cGlobal|GetCommonAppDataRegistryValue|{0}", ex.Message));
                return string.Empty;
            }
        }

        /// <summary>
        /// fetches the Registry value from the common variables key
        /// </summary>
        /// <param name="name"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        internal static object GetCommonVariablesRegistryValue(string name, object data)
        {
            try
            {
                // Same contract as GetCommonAppDataRegistryValue, but reads under the Variables
                // subkey.
                object oRetval = Registry.GetValue(CommonVariablesRegKey, name, data);

                return oRetval;
            }
            catch (Exception ex)
            {
                SystemHelper.nKb(string.Format("cGlobal|GetCommonAppDataRegistryValue|{0}", ex.Message));
                return string.Empty;
            }
        }

        /// <summary>
        /// Fetches the Registry value from HKLM
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        internal static object GetCommonAppDataRegistryValue(string name)
        {
            // A null default makes a missing value and a missing key both return null. A read
            // error still gives string.Empty.
            object oRetval = GetCommonAppDataRegistryValue(name, null);

            return oRetval;
        }

        /// <summary>
        /// Save the Registry value ib HKLM
        /// </summary>
        /// <param name="name"></param>
        /// <param name="data"></param>
        /// <param name="type"></param>
        internal static void SetCommonAppDataRegistryValue(string name, object data, RegistryValueKind type)
        {
            try
            {
                // Writing under HKEY_LOCAL_MACHINE usually needs administrative rights. Without
                // them SetValue throws, the catch only passes the message on, and the caller gets
                // no sign that nothing was written.
                if (null != data)
                {
                    Registry.SetValue(VersionIndependentCommonRegKey, name, data, type);
                }
            }
            catch (Exception ex)
            {
                SystemHelper.nKb(string.Format("cGlobal|SetCommonAppDataRegistryValue|{0}", ex.Message));
            }

        }

        /// <summary>
        /// Fetches the Registry value
        /// </summary>
        /// <param name="name"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        internal static object GetCommonParamRegistryValue(string name, object data)
        {
            try
            {
                // The key path is built on each call from CompanyName() and gPkG.GPkA.hPiD. It is
                // the first source checked by the campaign, affiliate, x-at and after-install
                // properties, and an error gives string.Empty.
                object oRet = Registry.GetValue(string.Format("hkey_local_machine\\software\\{0}\\{1}", CompanyName(), gPkG.GPkA.hPiD), name, data);
                return oRet;
            }
            catch (Exception ex)
            {
                SystemHelper.nKb(string.Format("cGlobal|GetCommonParamRegistryValue|{0}", ex.Message));
                return string.Empty;
            }
        }

        /// <summary>
        /// Fetches the Registry value
        /// </summary>
        /// <param name="name"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        internal static object GetAppSubKeyRegistryValue(string name, object data)
        {
            // Reads from a subkey named by ProductKeyName under the per-user app key.
            // SetAppSubKeyRegistryValue builds the same path with its own format string, so the
            // two must change together.
            object oRet = Registry.GetValue(RegKeyAppSW + "\\" + ProductKeyName, name, data);
            return oRet;

        }

        /// <summary>
        /// To save the Registry Value
        /// </summary>
        /// <param name="name">value name</param>
        /// <param name="data">value</param>
        /// <param name="type">Registry Value Type</param>
        internal static void SetAppSubKeyRegistryValue(string name, object data, RegistryValueKind type)
        {
            try
            {
                // Unlike SetAppRegistryValue, this does not filter out null data.
                // Registry.SetValue throws ArgumentNullException for it, and the catch absorbs
                // that along with any other write error.
                Registry.SetValue(string.Format("HKEY_CURRENT_USER\\Software\\{0}\\{1}\\{2}", CompanyName(), ProductTitle, ProductKeyName), name, data, type);
            }
            catch (Exception ex)
            {
                SystemHelper.nKb(string.Format("cGlobal|SetCommonAppDataRegistryValue|{0}", ex.Message));
            }
        }
        #endregion

        #region Helpers
        /// <summary>
        /// This will provide URL-specific parameter values as passed on the command
        /// </summary>
        public static List<string> GetCommandLineParams()
        {
            // Environment.GetCommandLineArgs puts the program path in element 0, so it is
            // normalized too: "C:\Apps\x.exe" becomes "c:appsx.exe".
            string[] args = Environment.GetCommandLineArgs();

            // Removes every backslash, slash and hyphen, then lower-cases and trims. "/CMScan" and
            // "--cmscan" both become "cmscan", matching CommandScanArg, while a hyphenated name
            // such as "x-at" becomes "xat".
            List<string> RetVal = args.ToList().Select(rStr => rStr.Replace("\\", "").Replace("/", "").Replace("-", "").ToLower().Trim()).ToList();

            return RetVal;
        }

        /// <summary>
        /// Removes the user SID part from a registry path
        /// </summary>
        /// <param name="path">String to be Converted</param>
        /// <returns>String</returns>
        public static string ToUserRegistryPath(this string path)
        {
            // Only paths that contain the SID prefix s-1-5-21 are changed, and then the whole
            // result is lower-case. "HKU\S-1-5-21-10-20-30-1001\Software\App" is lowered, the SID
            // up to and including its next backslash is removed, giving "hku\software\app", and
            // that becomes "hkey_current_user\software\app". Other paths keep their original case.
            int aIndex = path.ToLower().IndexOf("s-1-5-21");
            if (aIndex != -1)
            {
                // Regex.Replace removes every match, so each SID segment in the path is dropped. A
                // SID with no backslash after it does not match and stays in the path.
                path = Regex.Replace(path.ToLower(), "(s-1-5-21.*?)\\\\", "");
                path = path.Replace("hku\\", "hkey_current_user\\");
            }
            return path;
        }

        /// <summary>
        /// To check weather a directory lives under a certain parent directory
        /// </summary>
        /// <param name="path">complete path to a file or directory</param>
        /// <param name="parentPath">complete path to a parent directory</param>
        /// <returns>Boolean</returns>
        public static bool IsSubDirectoryOf(this string path, string parentPath)
        {
            bool bRetVal = false;

            try
            {
                DirectoryInfo aDir = new DirectoryInfo(path);
                DirectoryInfo aParentDir = new DirectoryInfo(parentPath);

                // Walks up from path and compares each parent's FullName with the parent path by
                // exact, case-sensitive string equality. For "C:\a\b\c.txt" against "C:\a", the
                // first parent "C:\a\b" fails and the next one, "C:\a", matches, giving true.
                // Equal paths give false, because path itself is never compared, and so does
                // "c:\A" against "C:\a".
                for (; aDir.Parent != null; aDir = aDir.Parent)
                {
                    if (aDir.Parent.FullName == aParentDir.FullName)
                    {
                        bRetVal = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {

                string.Format("Unable to check directories {0} and {1}: {2}", path, parentPath, ex);
            }
            return bRetVal;
        }

        /// <summary>
        /// Fetches the ASP log file path
        /// </summary>
        /// <returns>String</returns>
        public static string AspLogJsonPath()
        {
            // Joins the folder returned by YBY.OB3.oBK() with the file name. The folder is not
            // created here.
            string aRetVal = Path.Combine(YBY.OB3.oBK(), "ASP_Log.json");
            return aRetVal;
        }

        /// <summary>
        /// To Check weather the Folder Path or File path exists or not
        /// </summary>
        /// <param name="path">Path</param>
        /// <returns>Boolean</returns>
        public static bool PathExists(string path)
        {
            try
            {
                // Checks for a file first, then a directory, so either kind counts. Invalid path
                // characters or access errors give false rather than an exception.
                if (File.Exists(path))
                    return true;

                DirectoryInfo aDir = new DirectoryInfo(path);
                if (!aDir.Exists)
                    return false;

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Path of the file with strings in use
        /// </summary>
        /// <returns>String</returns>
        public static string StringsInUseFilePath()
        {
            // Called from the static constructor. Through AppDataFolder it creates the data folder
            // as a side effect; StringsNotFoundFilePath below does the same.
            string aLogFilePath = Path.Combine(AppDataFolder(), "StringsInUse.ini");
            return aLogFilePath;
        }

        /// <summary>
        /// Path of the file with strings not found
        /// </summary>
        /// <returns>String</returns>
        public static string StringsNotFoundFilePath()
        {
            string aLogFilePath = Path.Combine(AppDataFolder(), "StringsNotFound.ini");
            return aLogFilePath;
        }

        /// <summary>
        /// To get the data storage folder path in Application Data folder
        /// </summary>
        /// <returns>String</returns>
        public static string AppDataFolder()
        {
            string aAppDataPath = string.Empty;

            try
            {
                // The roaming application-data folder plus ProductTitle, created when absent. Only
                // TypeInitializationException is caught, so IO or permission errors from
                // CreateDirectory reach the caller.
                aAppDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ProductTitle);

                if (!Directory.Exists(aAppDataPath))
                {
                    Directory.CreateDirectory(aAppDataPath);
                }
            }
            catch (TypeInitializationException)
            {
                //ignored
            }

            string aRetVal = aAppDataPath;
            return aRetVal;
        }

        /// <summary>
        /// To get the Logs folder path
        /// </summary>
        /// <returns>String</returns>
        public static string GetLogsFolderPath()
        {
            // Creates the Logs subfolder of AppDataFolder on first use. There is no try block, so
            // directory errors reach the caller.
            String aLogsPath = Path.Combine(AppDataFolder(), LogsFolder);

            if (!Directory.Exists(aLogsPath))
            {
                Directory.CreateDirectory(aLogsPath);
            }

            string aRetVal = aLogsPath;
            return aRetVal;
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// Process-wide license state kept in plain static fields, with no validation or
        /// persistence here. The defaults are not activated, not retail, no key, a trial limit of
        /// 20 and status ONLINE_ACTIVATION_NEEDED. IsRetail decides whether GetBuyNowURL uses buy
        /// or renew links.
        /// </summary>
        public static class LicenseInfo
        {
            private static bool isActivated;
            private static long activationTime;
            private static bool isRetail;
            private static string key;
            private static int trialDaysLimit = 20;
            private static p6u.m6y.ACTIVATION_STATUS status = p6u.m6y.ACTIVATION_STATUS.ONLINE_ACTIVATION_NEEDED;

            public static bool IsActivated
            {
                get { return isActivated; }
                set { isActivated = value; }
            }

            public static long ActivationTime
            {
                get { return activationTime; }
                set { activationTime = value; }
            }

            public static bool IsRetail
            {
                get { return isRetail; }
                set { isRetail = value; }
            }

            public static string Key
            {
                get { return key; }
                set { key = value; }
            }

            public static int TrialDaysLimit
            {
                get { return trialDaysLimit; }
                set { trialDaysLimit = value; }
            }

            public static p6u.m6y.ACTIVATION_STATUS Status
            {
                get { return status; }
                set { status = value; }
            }
        }

        /// <summary>
        /// A plain data holder for one browser setting; instances are kept in
        /// cGlobal.BrowserSettings.
        /// </summary>
        public class BrowserSetting
        {
            public int Id { get; set; }

            public int Value { get; set; }

            public bool IsSelected { get; set; }

            public p6u.m6y.eWebBrowserSettings Setting { get; set; }
        }

        #endregion
    }
}
