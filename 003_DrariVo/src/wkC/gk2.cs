using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace wkC
{
    /// <summary>
    /// The program's second set of globals: its key and the two stores of its settings (the
    /// current user's and the machine's), its names, and the launch arguments and switches that
    /// the screens share.
    /// </summary>
    public static class gk2
    {
        /// <summary>The utility kit's products by their number, as the offers list gives them.</summary>
        public static Dictionary<short, UtilityKitProducts.UtilityKitProduct> UtilityKitProducts = new Dictionary<short, UtilityKitProducts.UtilityKitProduct>();

        /// <summary>The program's registry key, below a hive.</summary>
        public static string ps8()
        {
            return cqVA.pqVB.GqUe();
        }

        /// <summary>Writes a value under the program's key of the current user.</summary>
        public static void Fkv(string name, object value, RegistryValueKind kind)
        {
            cqVA.pqVB.rqV0(name, value, kind);
        }

        /// <summary>Reads a value under the program's key of the current user; null when it is missing.</summary>
        public static object Mkh(string name)
        {
            return LkM(name, null);
        }

        /// <summary>Reads a value under the program's key of the current user; defaultValue when it is missing.</summary>
        public static object LkM(string name, object defaultValue)
        {
            return cqVA.pqVB.DqVn(name, defaultValue);
        }

        /// <summary>Writes a value under the program's key of the machine.</summary>
        public static void pkQ(string name, object value, RegistryValueKind kind)
        {
            cqVA.pqVB.EqVx(name, value, kind);
        }

        /// <summary>Reads a value the setup wrote under the program's key of the machine; null when it is missing.</summary>
        public static object ukf(string name)
        {
            return cqVA.pqVB.CqV5(name, null);
        }

        /// <summary>The free clean done ("1"), as kept in the machine's store.</summary>
        public static string dXO()
        {
            return Convert.ToString(ukf("apcfcd"));
        }

        public static void jX1(string value)
        {
            pkQ("apcfcd", value, RegistryValueKind.String);
        }

        /// <summary>The company name.</summary>
        public static string ckx()
        {
            return cqVA.pqVB.GetCompanyName();
        }

        /// <summary>The program's version.</summary>
        public static string Sk5()
        {
            return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>The path of the program's executable.</summary>
        public static string GetExecutablePath()
        {
            return Process.GetCurrentProcess().MainModule.FileName;
        }

        /// <summary>The prefix of the program's scheduled tasks, as its other tasks take it (GetTaskPrefix).</summary>
        public static string GetTaskPrefix()
        {
            return cqVA.pqVB.GetTaskPrefix();
        }

        /// <summary>
        /// The folder of the scan logs: the engine's log folder (wCA.pCB.Pjc), where the result
        /// writer W7k and the scan history (SettingsStore.SettingsDatabase.X1Q) put and look for them.
        /// </summary>
        public static string GetScanLogFolder()
        {
            return new wCA.pCB().Pjc();
        }

        /// <summary>The campaign values the setup stored: source, campaign and medium of the tracking links.</summary>
        public static string GetUtmSource()
        {
            return cqVA.pqVB.MqVj("utm_source");
        }

        public static string GetUtmCampaign()
        {
            return cqVA.pqVB.MqVj("utm_campaign");
        }

        public static string GetUtmMedium()
        {
            return cqVA.pqVB.MqVj("utm_medium");
        }

        /// <summary>The product name, as the scan reports and the saved shell commands carry it.</summary>
        public static string QkH()
        {
            return cqVA.pqVB.ProductName;
        }

        /// <summary>The file type helper beside the program, which scans files of unknown type.</summary>
        public static string GetFileTypeHelperPath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "filetypehelper.exe");
        }

        /// <summary>The JSON log the malware scanner writes its results to, in the log folder.</summary>
        public static string GetAspScanLogPath()
        {
            return Path.Combine(GetScanLogFolder(), "ASPScanLog.json");
        }

        /// <summary>A custom scan path is valid when it names an existing folder or file.</summary>
        public static bool IsValidScanPath(string path)
        {
            return !string.IsNullOrEmpty(path) && (Directory.Exists(path) || File.Exists(path));
        }

        /// <summary>The licence state: registered, key and the free-clean limit.</summary>
        public static VqdP.wqdo Sq21 = new VqdP.wqdo();

        /// <summary>The options of the malware scan.</summary>
        public static DrariVo.Module.ScanSettings nG9 = new DrariVo.Module.ScanSettings();

        /// <summary>The process that takes the scan progress through aspcomm.dll: the ASP manager.</summary>
        public static string AspManagerProcessName = "AspManager";

        /// <summary>The folder under the data folder that boot-time deletes back up to.</summary>
        public static string BootDeleteBackupFolder = "Backup";

        /// <summary>The key under HKLM\System where the boot-time helper reads its input and backup paths.</summary>
        public static string BootHelperKeyName = cqVA.pqVB.ProductName;

        /// <summary>
        /// The program's own scheduled tasks (the "_ST", "_PM" and "_ST_PM" tasks under the
        /// program's task prefix). The startup alerts pass them by.
        /// </summary>
        public static string StartupTaskName = cqVA.pqVB.GetTaskPrefix() + "_ST";
        public static string SecondaryTaskName = cqVA.pqVB.GetTaskPrefix() + "_PM";
        public static string StartupSecondaryTaskName = cqVA.pqVB.GetTaskPrefix() + "_ST_PM";

        /// <summary>The launch arguments, without slashes and quotes, in lower case.</summary>
        public static List<string> LaunchArguments = new List<string>();

        /// <summary>The item categories: key, then category and name.</summary>
        public static Dictionary<string, KeyValuePair<string, string>> ItemCategories = new Dictionary<string, KeyValuePair<string, string>>();

        /// <summary>The registry hive the startup scan reads.</summary>
        public static RegistryKey StartupScanHive;

        /// <summary>The folder of the scan databases, as the database loader set it.</summary>
        public static string DatabaseFolder;

        /// <summary>The version of the database.</summary>
        public static int EsQ;

        public static pee.pex.eLoadConfiguration LoadConfiguration;
        public static pee.pex.eSetupType SetupType;

        public static bool LogOffRequired;
        public static bool WGN;
        public static bool cGd;
        public static bool Iwe;
        public static bool dwf;
        public static bool cw6;
        public static bool Fwo;
        /// <summary>
        /// Scan engine options: the largest file it hashes, in bytes (no limit unless set); the
        /// names of the archives it opens; whether a folder scan looks folders up by their path;
        /// the network paths it scans (none: a file on a network path is skipped); whether a file
        /// the fix list already holds is left out of the file results.
        /// </summary>
        public static long MaxHashFileSize = long.MaxValue;
        public static string ArchiveNamePattern = @"\.zip$";
        public static bool LookUpFoldersByPath = true;
        public static string NetworkScanPaths = string.Empty;
        public static bool SkipFixListFiles;
        /// <summary>The folders of the loaded modules that a quick scan adds to its paths.</summary>
        public static List<string> QuickScanModuleFolders;
        /// <summary>The ending of the archives the quarantine keeps its items in.</summary>
        public static string QuarantineArchiveExtension = ".zip";
        public static bool NsO;
        public static bool esz;

        /// <summary>
        /// Whether taking one of the program's startup entries away takes its main one (ssb) with
        /// it. Nothing in this version asks for that, so the main entry stays.
        /// </summary>
        public static bool RemovesMainStartupEntry()
        {
            return false;
        }

        /// <summary>The settings kept in the registry: registration, free clean, scan summaries.</summary>
        public static K6qD.m6qU oG6 = new K6qD.m6qU();

        /// <summary>The settings kept in Settings.db: the last scans, scan options, general, proxy and shield settings.</summary>
        public static SettingsStore.SettingsDatabase nwz = new SettingsStore.SettingsDatabase();
    }
}
