using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32;

namespace cqVA
{
    /// <summary>
    /// The program's globals: its names and registry keys, the settings kept in the registry, the
    /// licence state of this run (GSUt), the counters of the scans and cleans, and the flags that
    /// the screens share.
    /// </summary>
    public class pqVB
    {
        #region Names and keys

        /// <summary>The product name (the assembly's): the title of the program's windows and message boxes.</summary>
        public static string ProductName = Attribute<AssemblyProductAttribute>(attribute => attribute.Product);

        /// <summary>The argument a restarted program gets, to wait two seconds before starting.</summary>
        public static string LqDs = "delay2Sec";

        /// <summary>The company name (the assembly's), under which the program keeps its keys and folders.</summary>
        public static string GetCompanyName()
        {
            return Attribute<AssemblyCompanyAttribute>(attribute => attribute.Company);
        }

        private static string Attribute<T>(Func<T, string> value) where T : System.Attribute
        {
            object[] attributes = typeof(pqVB).Assembly.GetCustomAttributes(typeof(T), false);
            return attributes.Length == 0 ? "DrariVo" : value((T)attributes[0]);
        }

        /// <summary>The program's registry key, below a hive: Software\company\product.</summary>
        public static string GqUe()
        {
            return "Software\\" + GetCompanyName() + "\\" + ProductName;
        }

        /// <summary>The program's key of the current user, written out with its hive.</summary>
        public static string GetCurrentUserKeyPath()
        {
            return "HKEY_CURRENT_USER\\" + GqUe();
        }

        /// <summary>The prefix of the program's scheduled tasks.</summary>
        public static string GetTaskPrefix()
        {
            return ProductName + " ";
        }

        /// <summary>The first value of the program, the title its messages carry.</summary>
        public static string GetAppTitle()
        {
            return ProductName;
        }

        /// <summary>The copyright of the program's assembly.</summary>
        public static string sqVE()
        {
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            return attributes.Length == 0 ? string.Empty : ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
        }

        /// <summary>The folder that backups are written to, under the program's data folder.</summary>
        public static string BackupPath
        {
            get { return Path.Combine(bDP.yDo.DataFolder(), "Backup"); }
        }

        /// <summary>Creates the program's folders at start: data, log and backup.</summary>
        public static void qqVp()
        {
            Directory.CreateDirectory(wCA.pCB.GetDataFolder());
            Directory.CreateDirectory(bDP.yDo.LogFolder());
            Directory.CreateDirectory(BackupPath);
        }

        /// <summary>The support address the About page shows.</summary>
        public static string kqDK = "support@software-vendor.example";

        /// <summary>The name of the user who runs the program.</summary>
        public static string iqDm = Environment.UserName;

        #endregion

        #region Settings in the registry

        /// <summary>Writes a setting under the program's key of the current user.</summary>
        public static void rqV0(string name, object value, RegistryValueKind kind)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(GqUe()))
            {
                key.SetValue(name, value, kind);
            }
        }

        /// <summary>Reads a setting under the program's key of the current user; defaultValue when it is missing.</summary>
        public static object DqVn(string name, object defaultValue)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(GqUe()))
            {
                return key == null ? defaultValue : key.GetValue(name, defaultValue);
            }
        }

        /// <summary>Reads a setting of the current user; null when it is missing.</summary>
        public static object RqV3(string name)
        {
            return DqVn(name, null);
        }

        /// <summary>Writes a setting of the current user (the flags of the clean counters).</summary>
        public static void rqVi(string name, object value, RegistryValueKind kind)
        {
            rqV0(name, value, kind);
        }

        /// <summary>Reads a setting of the current user written by rqVi.</summary>
        public static object HqVe(string name, object defaultValue)
        {
            return DqVn(name, defaultValue);
        }

        /// <summary>Writes a setting under the program's key of the machine, shared by all users.</summary>
        public static void EqVx(string name, object value, RegistryValueKind kind)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(GqUe()))
            {
                key.SetValue(name, value, kind);
            }
        }

        /// <summary>Reads a setting under the program's key of the machine; defaultValue when it is missing.</summary>
        public static object CqV5(string name, object defaultValue)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(GqUe()))
            {
                return key == null ? defaultValue : key.GetValue(name, defaultValue);
            }
        }

        /// <summary>
        /// Reads a value the setup wrote under the program's key of the machine (campaign values,
        /// registered, expired); an empty string when it is missing.
        /// </summary>
        public static string MqVj(string name)
        {
            return Convert.ToString(CqV5(name, string.Empty));
        }

        /// <summary>The setup type the setup stored as "regtyp".</summary>
        public static wbp.NbF.eSetupType EqVz()
        {
            int value;
            int.TryParse(MqVj("regtyp"), out value);
            return (wbp.NbF.eSetupType)value;
        }

        #endregion

        #region Tracking values of the links

        private static string cid = string.Empty;

        /// <summary>The client id the setup stored ("utm_cid"), read until one is found: the links' x-cid.</summary>
        public static string RqUa()
        {
            if (string.IsNullOrEmpty(cid))
            {
                cid = MqVj("utm_cid");
            }
            return cid;
        }

        /// <summary>
        /// Whole days since the install (the UTC ticks stored as "utcinstalleddate"); empty when
        /// no install date is stored, and 0 for one in the future.
        /// </summary>
        public static string vqUh()
        {
            long ticks;
            if (!long.TryParse(Convert.ToString(DqVn("utcinstalleddate", string.Empty)), out ticks) || ticks <= 0)
            {
                return string.Empty;
            }
            int days = (DateTime.UtcNow.Date - new DateTime(ticks, DateTimeKind.Utc).Date).Days;
            return Math.Max(days, 0).ToString();
        }

        /// <summary>The update value of the links ("utm_updt"): the machine's first, then the current user's.</summary>
        public static string mqUr()
        {
            string value = MqVj("utm_updt");
            return string.IsNullOrEmpty(value) ? Convert.ToString(DqVn("utm_updt", string.Empty)) : value;
        }

        /// <summary>The date of the last update, as stored for the links ("utm_updatedate").</summary>
        public static string BqUy()
        {
            return Convert.ToString(DqVn("utm_updatedate", string.Empty));
        }

        /// <summary>The server code the links carry; empty when none is given.</summary>
        public static string rqtl = string.Empty;

        /// <summary>"1" on the launch that follows the install (the /firstinstall argument), else "0".</summary>
        public static string tqty
        {
            get { return wkC.gk2.LaunchArguments.Contains("firstinstall") ? "1" : "0"; }
        }

        #endregion

        #region Licence state of this run

        /// <summary>
        /// The licence state of this run: registered, expired, days left and key, as VqdP.wqdo
        /// read them at start and after each check.
        /// </summary>
        public static class GSUt
        {
            private static bool registered;
            private static bool expired;
            private static int days;

            public static string Key { get; set; }

            public static bool iSUW()
            {
                return registered;
            }

            public static void oSUk(bool value)
            {
                registered = value;
            }

            public static bool HSUT()
            {
                return expired;
            }

            public static void XSUB(bool value)
            {
                expired = value;
            }

            public static int JSUw()
            {
                return days;
            }

            public static void JSUw(int value)
            {
                days = value;
            }
        }

        #endregion

        #region Operating system

        /// <summary>Windows 8 or 8.1 (6.2 and 6.3).</summary>
        public static bool IsWindows8()
        {
            Version version = Environment.OSVersion.Version;
            return version.Major == 6 && (version.Minor == 2 || version.Minor == 3);
        }

        /// <summary>Windows XP and older (5.x).</summary>
        public static bool IsWindowsXPOrOlder()
        {
            return Environment.OSVersion.Version.Major <= 5;
        }

        /// <summary>Windows 8 or later.</summary>
        public static bool IsWindows8OrLater()
        {
            Version version = Environment.OSVersion.Version;
            return version.Major > 6 || (version.Major == 6 && version.Minor >= 2);
        }

        /// <summary>Windows Vista or later.</summary>
        public static bool IsVistaOrLater()
        {
            return Environment.OSVersion.Version.Major >= 6;
        }

        #endregion

        #region Helpers

        /// <summary>Joins the parts of a path.</summary>
        public static string CombinePath(string[] parts)
        {
            return Path.Combine(parts);
        }

        /// <summary>The text before the first separator; the whole text when there is none.</summary>
        public static string TextBefore(string text, char separator)
        {
            int index = text.IndexOf(separator);
            return index < 0 ? text : text.Substring(0, index);
        }

        /// <summary>A password as the vault shows it while hidden: one dot a character.</summary>
        public static string MaskPassword(string password)
        {
            return new string('\u25CF', string.IsNullOrEmpty(password) ? 0 : password.Length);
        }

        /// <summary>A file's icon as an image for the lists.</summary>
        public static ImageSource IconToImageSource(Icon icon)
        {
            if (icon == null)
            {
                return null;
            }
            return Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }

        /// <summary>The buffer that sizes are formatted into.</summary>
        public static StringBuilder SizeBuffer = new StringBuilder(32);

        /// <summary>Records the time (ticks) a scan started.</summary>
        public static void Vqsj(long ticks)
        {
            scanStartTicks = ticks;
        }

        private static long scanStartTicks;

        /// <summary>
        /// Has the embedded browser of the tracking pages use the installed Internet Explorer's
        /// own mode (FEATURE_BROWSER_EMULATION of the program's process), once a run; an entry
        /// already there is kept.
        /// </summary>
        public static void mqVm()
        {
            if (browserEmulationSet)
            {
                return;
            }
            browserEmulationSet = true;
            try
            {
                int major;
                using (System.Windows.Forms.WebBrowser browser = new System.Windows.Forms.WebBrowser())
                {
                    major = browser.Version.Major;
                }
                int mode = major >= 11 ? 11001 : major == 10 ? 10001 : major == 9 ? 9999 : major == 8 ? 8888 : 7000;
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Microsoft\\Internet Explorer\\Main\\FeatureControl\\FEATURE_BROWSER_EMULATION"))
                {
                    string name = System.Diagnostics.Process.GetCurrentProcess().ProcessName + ".exe";
                    if (key.GetValue(name) == null)
                    {
                        key.SetValue(name, mode, RegistryValueKind.DWord);
                    }
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("pqVB|mqVm()|Exception :" + ex.Message);
            }
        }

        private static bool browserEmulationSet;

        /// <summary>The log writer of the shared helpers (the ini files), made on first use.</summary>
        public static JdY.RdI SharedLog { get { return sharedLog ?? (sharedLog = new JdY.RdI()); } }

        private static JdY.RdI sharedLog;

        #endregion

        #region Counters of the scans and cleans

        private static long junkSize;
        private static long systemCleanerSize;

        /// <summary>The size of the junk found.</summary>
        public static long KqUA()
        {
            return junkSize;
        }

        public static void SetJunkSize(long value)
        {
            junkSize = value;
        }

        /// <summary>The size the system cleaner found.</summary>
        public static long cqUp()
        {
            return systemCleanerSize;
        }

        public static void SetSystemCleanerSize(long value)
        {
            systemCleanerSize = value;
        }

        // These counters and the selected categories (zqDh) under the names the system cleaner's store (CleanerStore.SystemCleanerStore) calls them.
        public static long GetJunkFileSize() { return KqUA(); }
        public static void SetJunkFileSize(long value) { SetJunkSize(value); }
        public static long GetTempFileSize() { return cqUp(); }
        public static void SetTempFileSize(long value) { SetSystemCleanerSize(value); }
        public static List<wbp.NbF.SystemCleanerType> SelectedSystemCleanerTypes { get { return zqDh; } set { zqDh = value; } }
        public static bool ClearBrowserTraces { get { return tqDy; } }

        /// <summary>The browsers the identity protection covers, as the store reads them from its settings (IP_Setting).</summary>
        public static bool RegistryCleaningSelected, ChromeSelected, FirefoxSelected, OperaSelected;
        public static void SetRegistryCleaningSelected(bool value) { RegistryCleaningSelected = value; }
        public static void SetChromeSelected(bool value) { ChromeSelected = value; }
        public static void SetFirefoxSelected(bool value) { FirefoxSelected = value; }
        public static void SetOperaSelected(bool value) { OperaSelected = value; }

        /// <summary>The malware and identity items the last scan found, as the overview counts them.</summary>
        public static int MqVF()
        {
            return (int)BqW4;
        }

        public static int XqVb()
        {
            return (int)cqWp;
        }

        /// <summary>The scan area of the junk and temporary item whose context menu is open.</summary>
        public static string JunkMenuScanArea = string.Empty;
        public static string TempMenuScanArea = string.Empty;

        /// <summary>The items of the free clean, reported to the server with the free key.</summary>
        public static long aqt0;

        /// <summary>The categories of the system cleaner that are selected.</summary>
        public static List<wbp.NbF.SystemCleanerType> zqDh = new List<wbp.NbF.SystemCleanerType>();

        /// <summary>The registry engine's categories checked in the settings, which a registry scan covers.</summary>
        public static List<RegistryCleanerCodes.RcpTypes.RCP_CATEGORIES> SelectedRegistryScanAreas = new List<RegistryCleanerCodes.RcpTypes.RCP_CATEGORIES>();

        public static long BqW4;
        /// <summary>Infections the scan engine has counted, a startup-items scan included.</summary>
        public static long InfectionCount;
        /// <summary>The quarantine list the scan engine's /ql switch read last.</summary>
        public static System.Data.DataSet QuarantineList;
        /// <summary>The items the quarantine's last pass moved.</summary>
        public static long aPiQ;
        public static int QqW7;
        /// <summary>The names of the drivers in the driver updater's exclusion list, as the SDK lists them.</summary>
        public static List<string> ExcludedDriverNames = new List<string>();
        public static long nqWd;
        public static long DqWT;
        public static long vqWB;
        public static long LqWw;
        public static long cqWp;
        public static long NqW9;
        public static long pqWF;
        public static long SqtX;
        public static long hqtU;
        public static long BqtI;
        public static long lqt1;
        public static long Xqtk;
        public static long fqtt;
        public static int jqta;
        public static long Dqtb;
        public static long QqtA;
        public static long mqtj;
        public static long vqtD;
        public static long FqtW;
        public static long TqtF;
        public static long hqtR;
        public static long gqtu;
        public static long rqto;
        public static long tqtP;
        public static int hqtp;
        public static long iqtn;
        public static long pqDI;
        public static long BqtT;
        public static long oqtB;
        public static long tqtG;
        public static long Lqtx;

        /// <summary>The totals of the temporary files found: count and size.</summary>
        public static long TempFileCount;
        public static long TempFileSize;

        /// <summary>The spyware item or category chosen in the results, "" when none is.</summary>
        public static string SelectedSpywareItem = string.Empty;

        /// <summary>
        /// The quarantine folder's name under the data folder (the engine's /q= folder; the other
        /// versions' globals hold it as QuarantineFolder).
        /// </summary>
        public static string QuarantineFolderName = "Quarantine";

        /// <summary>The version of the program that an update offers.</summary>
        public static string NewAppVersion = string.Empty;

        /// <summary>The version of the database.</summary>
        public static string DatabaseVersion = string.Empty;

        /// <summary>The registry hive the startup manager reads.</summary>
        public static RegistryKey StartupHive;

        #endregion

        #region Flags the screens share

        public static bool bScheduleStarted;
        public static bool AqDT;
        public static bool AqDY;
        public static bool AqDw;
        public static bool AqtH;
        public static bool DqWi;
        public static bool FqWS;
        public static bool GqDD;
        public static bool HqD2;
        public static bool IsDriverScanRunning;
        public static bool Iqts;
        public static bool KqW6;
        public static bool LqD7;
        /// <summary>
        /// The action centre (the utility kit) is shown: at start as the setup's showutk setting
        /// says, then as the updater's reading of Utility_kit.ini finds (Updates.Updater.dnc).
        /// </summary>
        public static bool NqDX = Convert.ToString(DqVn("showutk", 0)) == "1";
        public static bool NqDc;
        public static bool Oqt5;
        public static bool PqDg;
        public static bool PqWo;
        public static bool QqDA;
        public static bool QqDp;
        public static bool UqDR;
        public static bool VqWm;
        public static bool WqDW;
        public static bool WqDk;
        public static bool YqDt;
        public static bool IsUpdatingAllDrivers;
        public static bool aqDU;
        public static bool bqDN;
        public static bool bqW5;
        public static bool bqWO;
        public static bool bqtw;
        public static bool cqDV;
        public static bool eqtQ;
        public static bool eqtV;
        public static bool hqD4;
        public static bool hqWk;
        public static bool hqWq;
        public static bool iqDB;
        public static bool iqDG;
        public static bool iqti;
        public static bool kqte;
        public static bool kqtr;
        public static bool qqWX;
        public static bool sqDj;
        public static bool sqWW;
        public static bool tqDy;
        public static bool uqDC;
        public static bool DriverScanCancelled;
        public static bool uqWt;
        public static bool wqDZ;
        public static bool xqWJ;
        public static bool zqW2;
        public static bool zqWH;

        /// <summary>The settings kept in the registry, as the free-clean report reads them.</summary>
        public static K6qD.m6qU FqWc = new K6qD.m6qU();

        /// <summary>
        /// The drivers the driver scan found (the driver updater's list and tree). Kept as an object,
        /// so that pqVB's fields name no type of a WPF screen and the class loads where WPF does not.
        /// </summary>
        public static List<DriverUpdates.ucDriverUpdater.aS9q> pqWC
        {
            get { return (List<DriverUpdates.ucDriverUpdater.aS9q>)foundDrivers; }
            set { foundDrivers = value; }
        }
        private static object foundDrivers;

        /// <summary>The kind of downloads the downloads list shows.</summary>
        public static DrariVo.Downloads.DownloadDetails.DownloadType DownloadsFilter = DrariVo.Downloads.DownloadDetails.DownloadType.File;

        #endregion
    }
}
