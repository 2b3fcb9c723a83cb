/*
 * Keeps the program's settings in a SQLite file named Settings.db, in the Windows registry and in
 * the task scheduler. The constructor creates the file and any missing tables, seeding the rows
 * some tables need, then swaps in a new connection object and loads proxy settings, shield flags
 * and the shield event list. Most methods then read or write one table through settingsDb, catch
 * exceptions and pass a message to helper.PC0 rather than throw. Several methods read or write
 * shared state reached through wkC.gk2 instead of this instance. The startup methods first try a
 * scheduled logon task and fall back to a value under the Run key. They share the startupTaskName
 * field, so the order of calls decides which name each one uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using Microsoft.Win32;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32.TaskScheduler;
using System.Data;
using System.Net;
using System.Security.Principal;
namespace SettingsStore
{
    /// <summary>
    /// Properties only hold values in memory. Nothing reaches the database or the registry until a
    /// Save, Set, Add or Remove method runs. Stored values are loaded only by the constructor or by
    /// the explicit Load and Get methods.
    /// </summary>
    public class SettingsDatabase
    {
        /// <summary>
        /// In-memory copy of the shieldevents rows. LoadShieldEventList fills it and
        /// InsertShieldEvent adds to it. The two remove methods assign a new filtered list, so a
        /// reference taken from ShieldActionList earlier still holds the removed entries.
        /// </summary>
        List<PCCleanupPlus.VirusScanLib.Module.ShieldEvent> shieldActionList;
        private bool useProxyServer;
        private bool autoDetectProxy;
        private bool proxyAuthentication;
        private string proxyAddress;
        private int port;
        private List<DrariVo.Models.RegistryExclusion> excludeList;
        private string password;
        /// <summary>
        /// Relative key path. It is opened under LocalMachine when startup entries are added, and
        /// under both LocalMachine and CurrentUser when they are removed.
        /// </summary>
        private string runKeyPath = string.Empty;
        private bool autoUpdate;
        private int languagePref;
        private string languageName;
        private int languageId;
        private bool scanCompressedFile;
        private bool isEnabled;
        private bool ieHomePageMonitor;
        /// <summary>
        /// Backs LSDate, which the parameterless SaveLogSendDetails writes. GetLogSendDetails fills
        /// the copy on wkC.gk2.nwz, not this field.
        /// </summary>
        private DateTime lsDate;
        /// <summary>
        /// Every method except DeleteRepeatSchedule reaches Settings.db through this object. Once
        /// the tables exist, the constructor gives it a new connection object, and all later
        /// queries use that object.
        /// </summary>
        private e0m.W01 settingsDb;
        /// <summary>
        /// startupTaskName is reassigned by the AddInStartupList overloads. It is read by the task
        /// predicates, by the Run key writes and by RemoveFromStartupList(string), so whichever
        /// overload ran last decides the name the others use. shellKeyPath is the class-root key
        /// under which the context menu entries go.
        /// </summary>
        private string startupTaskName, shellKeyPath;
        /// <summary>
        /// Set once in the constructor. It is used by the parameterless RemoveFromStartupList and
        /// by that method's task predicate.
        /// </summary>
        private string secondaryTaskName;
        /// <summary>
        /// Supplies the folder of Settings.db and the folder for bare log file names. It also
        /// provides PC0, which every catch block passes its message to.
        /// </summary>
        private wCA.pCB helper;
        /// <summary>
        /// IsSchedulerRunning is checked before any task is created or deleted, and each new task
        /// definition is handed to CreateSchedule.
        /// </summary>
        private ScheduledTaskHelpers.ScheduleManager taskHelper;
        /// <summary>
        /// Defaults to false in the constructor and is replaced by LoadGeneralSettings. The
        /// parameterless AddInStartupList reads it to pick "/autoscan" over "autolaunch".
        /// </summary>
        public bool AutoScan
        {
            get;
            set;
        }
        public bool AutoLaunch
        {
            get;
            set;
        }
        /// <summary>
        /// Set to true by the constructor, so it reads true until LoadGeneralSettings loads the
        /// stored autoupdate column.
        /// </summary>
        public bool AutoUpdate
        {
            get { return autoUpdate; }
            set { autoUpdate = value; }
        }
        /// <summary>
        /// Gets no default in the constructor, so it is false until LoadGeneralSettings reads the
        /// eventNags column.
        /// </summary>
        public bool EventNags
        {
            get;
            set;
        }
        public bool ScanCompressedFile
        {
            get
            {
                return scanCompressedFile;
            }
            set
            {
                scanCompressedFile = value;
            }
        }
        /// <summary>
        /// Not set by the constructor. Both SaveGeneralSettings overloads write this property,
        /// since the long overload takes no parameter for it.
        /// </summary>
        public bool AutoSendLogs
        {
            get;
            set;
        }
        /// <summary>
        /// GetInternetSettings fills it only when the stored useproxyserver value equals 1.
        /// LoadProxySettings builds an explicit proxy only when this is true and AutoDetectProxy is
        /// false.
        /// </summary>
        public bool UseProxyServer
        {
            get
            {
                return useProxyServer;
            }
            set
            {
                useProxyServer = value;
            }
        }
        /// <summary>
        /// Reset to true at the start of each GetInternetSettings call, and replaced from
        /// auto_detect_ie only when the proxy is in use.
        /// </summary>
        public bool AutoDetectProxy
        {
            get
            {
                return autoDetectProxy;
            }
            set
            {
                autoDetectProxy = value;
            }
        }
        /// <summary>
        /// Read from proxy_authentication when the proxy is in use. LoadProxySettings attaches
        /// credentials only when it is true.
        /// </summary>
        public bool ProxyAuthentication
        {
            get
            {
                return proxyAuthentication;
            }
            set
            {
                proxyAuthentication = value;
            }
        }
        /// <summary>
        /// Host passed to the WebProxy constructor. It is empty after GetInternetSettings whenever
        /// the stored proxy is off.
        /// </summary>
        public string ProxyAddress
        {
            get
            {
                return proxyAddress;
            }
            set
            {
                proxyAddress = value;
            }
        }
        /// <summary>
        /// Zero when the stored port text is empty or the proxy is off. Otherwise it is the stored
        /// text converted with Convert.ToInt32.
        /// </summary>
        public int Port
        {
            get
            {
                return port;
            }
            set
            {
                port = value;
            }
        }
        /// <summary>
        /// Proxy user name from the username column. It is paired with Password in the
        /// NetworkCredential that LoadProxySettings builds.
        /// </summary>
        public string UserName
        {
            get;
            set;
        }
        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                password = value;
            }
        }
        public List<DrariVo.Models.RegistryExclusion> ExcludeList
        {
            get { return excludeList; }
            set { excludeList = value; }
        }
        /// <summary>
        /// The setter replaces the list object, which is how the remove methods drop entries.
        /// </summary>
        public List<PCCleanupPlus.VirusScanLib.Module.ShieldEvent> ShieldActionList
        {
            get { return shieldActionList; }
            set { shieldActionList = value; }
        }
        /// <summary>
        /// The constructor sets it to 33, the same value the seed row of OtherSettings stores, and
        /// it keeps that value until LoadGeneralSettings reads langPref.
        /// </summary>
        public int LanguagePref
        {
            get
            {
                return languagePref;
            }
            set
            {
                languagePref = value;
            }
        }
        /// <summary>
        /// SetLanguageFromRegistry replaces a null or empty value with "en" before writing it, so
        /// an empty name never reaches the LangCode value.
        /// </summary>
        public string LanguageName
        {
            get
            {
                return languageName;
            }
            set
            {
                languageName = value;
            }
        }
        /// <summary>
        /// SetLanguageFromRegistry writes it as the LangId DWORD. It is zero when the hive that was
        /// read held no LangId value.
        /// </summary>
        public int LanguageId
        {
            get
            {
                return languageId;
            }
            set
            {
                languageId = value;
            }
        }
        /// <summary>
        /// Defaults to true in the constructor and is replaced from autoTrayNags by
        /// LoadGeneralSettings.
        /// </summary>
        public bool AutoTrayNags { get; set; }
        /// <summary>The language and the tray nags, under the names the main window sets them by.</summary>
        public void SetLanguageName(string value)
        {
            LanguageName = value;
        }
        public void SetLanguageId(int value)
        {
            LanguageId = value;
        }
        public void SetAutoTrayNags(bool value)
        {
            AutoTrayNags = value;
        }
        /// <summary>
        /// Flag for the HostFileMonitor shield. Dmp sets it from that shield's ShieldMaster row,
        /// and forces it to false in the cases its first test covers.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return isEnabled;
            }
            set
            {
                isEnabled = value;
            }
        }
        /// <summary>
        /// Flag for the IEHomePageMonitor shield row. Dmp sets it along with IsEnabled, and both
        /// become false together in Dmp's first branch and in its default case.
        /// </summary>
        public bool IEHomePageMonitor
        {
            get
            {
                return ieHomePageMonitor;
            }
            set
            {
                ieHomePageMonitor = value;
            }
        }
        /// <summary>
        /// Backs the value the parameterless SaveLogSendDetails stores. This instance never fills
        /// it from the database.
        /// </summary>
        public DateTime LSDate
        {
            get
            {
                return lsDate;
            }
            set
            {
                lsDate = value;
            }
        }
        /// <summary>
        /// Defaults to false in the constructor. SaveLogSendDetails stores it in the isLog column
        /// as 0 or 1.
        /// </summary>
        public bool isLog
        {
            get;
            set;
        }

        /// <summary>
        /// Creates the helpers and fixed paths first, then opens or creates Settings.db. The name
        /// fields are copied from wkC.gk2 once here, and only startupTaskName changes later.
        /// </summary>
        public SettingsDatabase()
        {
            this.excludeList = new List<DrariVo.Models.RegistryExclusion>();
            this.shieldActionList = new List<PCCleanupPlus.VirusScanLib.Module.ShieldEvent>();
            this.settingsDb = new e0m.W01();
            this.helper = new wCA.pCB();
            this.taskHelper = new ScheduledTaskHelpers.ScheduleManager();
            this.runKeyPath = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";
            // Under ClassesRoot, the * key applies to every file type, so the entries
            // AddInWindowsContextMenu writes appear for any file.
            this.shellKeyPath = "*\\shell";
            this.startupTaskName = wkC.gk2.StartupTaskName;
            this.secondaryTaskName = wkC.gk2.SecondaryTaskName;
            // Everything from here through the loads sits in one try with an empty catch. If any
            // step throws, the later steps are skipped without a message. For example, a failure
            // while opening the file leaves AutoUpdate at its field default of false instead of
            // true, and no proxy, shield or event data is loaded.
            try
            {
                // The database file sits in the folder returned by helper.Pj6(). It is created
                // empty on first run, and the tables are added after that.
                String sPath = Path.Combine(this.helper.GetDataPath(), "Settings.db");

                if (!System.IO.File.Exists(sPath))
                {
                    SQLiteConnection.CreateFile(sPath);
                }
                this.settingsDb.OpenDatabase(sPath);
                // Before each table check, the connection is reopened if it is closed, so
                // GetSchema always runs on an open connection whatever state the previous
                // statement left it in.
                if (this.settingsDb.GetDatabaseObject().State == ConnectionState.Closed)
                {
                    this.settingsDb.GetDatabaseObject().Open();
                }
                // GetSchema("Tables") lists the existing tables and Select filters them by name.
                // The CREATE statements already say IF NOT EXISTS. The check matters for the
                // tables that also seed rows, because their seed inserts then run only when the
                // table is first created.
                if (this.settingsDb.GetDatabaseObject().GetSchema("Tables").Select("Table_Name = 'LastScanLog'").Length == 0)
                {

                    // One row per scan log file. X1Q inserts or updates rows by LogPath, and it
                    // trims the table once it holds more than 20 rows.
                    this.settingsDb.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS [LastScanLog] ( [ScanID] integer PRIMARY KEY ASC AUTOINCREMENT,[ScanDate] datetime , [TotalFixedCount] int default 0,TotalProblemFound int, logpath varchar(255) ,DbVersion int,ThreatLevel int default 0,ObjectScanned int default 0, TimeElapsed varchar(50)) ;");
                }

                if (this.settingsDb.GetDatabaseObject().State == ConnectionState.Closed)
                {
                    this.settingsDb.GetDatabaseObject().Open();
                }

                if (this.settingsDb.GetDatabaseObject().GetSchema("Tables").Select("Table_Name = 'ScanSettings'").Length == 0)
                {
                    // The save and load methods work on a single row. Saving updates the row with
                    // the highest SettingID, and loading reads the first row returned.
                    this.settingsDb.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS [ScanSettings] ( [SettingID] integer PRIMARY KEY ASC AUTOINCREMENT,[ScanType] int , [ScanFile] int,[ScanRegistry] int,[ScanCookies] int,[ScanMemory] int ,[ScanWindowsSettings] int);");
                }

                if (this.settingsDb.GetDatabaseObject().State == ConnectionState.Closed)
                {
                    this.settingsDb.GetDatabaseObject().Open();
                }

                if (this.settingsDb.GetDatabaseObject().GetSchema("Tables").Select("Table_Name = 'CustomScanPaths'").Length == 0)
                {
                    // GetPathList reads FilePath and IsActive by position (columns 1 and 2), so
                    // the column order here must stay as it is. DeepScanPaths below has the same
                    // shape.
                    this.settingsDb.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS [CustomScanPaths] ( [CScanId] integer PRIMARY KEY ASC AUTOINCREMENT,[FilePath] varchar(255), [IsActive] int default 1);");
                }

                if (this.settingsDb.GetDatabaseObject().State == ConnectionState.Closed)
                {
                    this.settingsDb.GetDatabaseObject().Open();
                }

                if (this.settingsDb.GetDatabaseObject().GetSchema("Tables").Select("Table_Name = 'DeepScanPaths'").Length == 0)
                {
                    this.settingsDb.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS [DeepScanPaths] ( [CScanId] integer PRIMARY KEY ASC AUTOINCREMENT,[FilePath] varchar(255), [IsActive] int default 1);");
                }

                if (this.settingsDb.GetDatabaseObject().State == ConnectionState.Closed)
                {
                    this.settingsDb.GetDatabaseObject().Open();
                }

                if (this.settingsDb.GetDatabaseObject().GetSchema("Tables").Select("Table_Name = 'OtherSettings'").Length == 0)
                {
                    // Creating the table also inserts one row with langPref 33 and the column
                    // defaults. OtherSettings therefore has a row from the first run onward, and
                    // the save methods' update branch works on it.
                    this.settingsDb.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS [OtherSettings] ( [SettingId] integer PRIMARY KEY ASC AUTOINCREMENT,autoscan int default 0, autoupdate int default 1, autolaunch int default 1,ScanCompressedFile int default 0 , ExitOnClose int default 0, langPref int, autosendlogs int default 1, LSdate datetime default null, isLog int default 0,autoTrayNags int default 1,eventNags int default 1);insert into OtherSettings(langPref) values(33);");
                }

                if (this.settingsDb.GetDatabaseObject().State == ConnectionState.Closed)
                {
                    this.settingsDb.GetDatabaseObject().Open();
                }

                if (this.settingsDb.GetDatabaseObject().GetSchema("Tables").Select("Table_Name = 'proxyserversettings'").Length == 0)
                {
                    // No row is seeded here. The first SetInternetSettings call takes the insert
                    // branch, and GetInternetSettings keeps its defaults until then.
                    this.settingsDb.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS [proxyserversettings] ( [settingid] integer PRIMARY KEY ASC AUTOINCREMENT,useproxyserver int default 0, auto_detect_ie int default 1, ipaddress varchar(100) ,port varchar(100)  , proxy_authentication int default 0, username varchar(255),password varchar(255))");
                }
                if (this.settingsDb.GetDatabaseObject().State == ConnectionState.Closed)
                {
                    this.settingsDb.GetDatabaseObject().Open();
                }
                if (this.settingsDb.GetDatabaseObject().GetSchema("Tables").Select("Table_Name = 'shieldevents'").Length == 0)
                {
                    // EventType holds 1 or 0, which GetShieldEvents turns into the allow and block
                    // texts.
                    this.settingsDb.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS [shieldevents] ( [eventid] integer PRIMARY KEY ASC AUTOINCREMENT,ShieldId int , EventType int, path varchar(255))");
                }
                if (this.settingsDb.GetDatabaseObject().State == ConnectionState.Closed)
                {
                    this.settingsDb.GetDatabaseObject().Open();
                }
                if (this.settingsDb.GetDatabaseObject().GetSchema("Tables").Select("Table_Name = 'shieldmaster'").Length == 0)
                {
                    // Seeds two shield rows, ids 1 and 2, both enabled, named after the
                    // eShieldType values. Dmp parses ShieldId back into that
                    // enum, so the ids must stay in step with it.
                    this.settingsDb.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS [shieldmaster] ( [ShieldId] integer ,ShieldName varchar(255),isenabled int default 1); insert into shieldmaster values(1,'" + pee.pex.eShieldType.HostFileMonitor.ToString() + "',1); insert into shieldmaster values(2,'" + pee.pex.eShieldType.IEHomePageMonitor.ToString() + "',1);");
                }
                if (this.settingsDb.GetDatabaseObject().State == ConnectionState.Closed)
                {
                    this.settingsDb.GetDatabaseObject().Open();
                }
                // The scheduled scan of the settings window: its kind in the second column, which
                // DeleteRepeatSchedule reads (1, a scan that runs once), and when it runs.
                if (this.settingsDb.GetDatabaseObject().GetSchema("Tables").Select("Table_Name = 'tblSchedule'").Length == 0)
                {
                    this.settingsDb.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS [tblSchedule] ( [ScheduleId] integer PRIMARY KEY ASC AUTOINCREMENT, ScheduleType int, ScheduleDate varchar(50))");
                }


                // The connection used for setup is closed and replaced with a new SQLiteConnection
                // built from the same connection string. The reads below and every later call go
                // through the new object.
                if (this.settingsDb.GetDatabaseObject().State == ConnectionState.Open)
                {
                    this.settingsDb.GetDatabaseObject().Close();
                }
                this.settingsDb.SetDatabaseObject(new SQLiteConnection(this.settingsDb.GetConnectionString()));
                this.AutoScan = false;
                this.AutoUpdate = true;
                this.AutoLaunch = false;
                this.AutoTrayNags = true;
                // Defaults apply before anything is read. LoadGeneralSettings is not called
                // here, so these stay in effect until a caller loads the stored row.
                this.LanguagePref = 33;
                this.isLog = false;
                // The loads run in this order: proxy settings, then the shield flags from
                // shieldmaster, then the shield events into ShieldActionList. Each method has its
                // own try, so a failure inside one does not stop the next.
                this.GetInternetSettings();
                this.Dmp();
                this.LoadShieldEventList();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example,
        /// it's becomes it''s. A null value stays null. Callers apply it only to quoted strings,
        /// and numbers go into the SQL text as formatted.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Saves one scan summary keyed by the log file path, then keeps LastScanLog to 20 rows. A
        /// new path inserts a row, and a path already stored updates that row.
        /// </summary>
        public void X1Q(string LogPath, int TotalProblemFound, int TotalFixFound, bool inclFixCount, int threatLevel, int objectScanned, string timeElapsed)
        {
            e0m.W01 scanLogDb = null;
            try
            {
                scanLogDb = new e0m.W01(settingsDb.GetConnectionString());
                String logFile = LogPath;
                // A bare file name with no backslash is placed under helper.Pjc(), and ".xml" is
                // added when there is no extension. For example, "scan1" becomes
                // "<folder>\scan1.xml".
                if (logFile.Contains("\\") == false)
                {
                    logFile = Path.Combine(helper.Pjc(), logFile);
                }
                if (string.IsNullOrEmpty(Path.GetExtension(logFile)))
                {
                    logFile = logFile + ".xml";
                }
                // Both sides of the comparison are lowercase, since the insert below stores
                // logFile.ToLower(), so paths that differ only in case match the same row.
                // AUTOINCREMENT ids start at 1, so a real ScanID is never 0, and 0 from GetScalar
                // takes the insert branch.
                uint scanId = scanLogDb.GetScalar(string.Format("select ScanID from LastScanLog where lower(LogPath) ='{0}'", EscapeSql(logFile.ToLower())));
                if (scanId == 0)
                {
                    // ScanDate is stored as DateTime.Now.ToString() in the current culture, and
                    // ShowLastScanLogDetails parses it back with DateTime.Parse, which also uses
                    // the current culture. DbVersion comes from wkC.gk2.EsQ.
                    scanLogDb.InsertData("LastScanLog", new String[] {"ScanDate","TotalProblemFound","TotalFixedCount",
                    "LogPath","DbVersion","ThreatLevel","ObjectScanned","TimeElapsed" }, new byte[] { 1, 2, 2, 1, 2, 2, 2, 1 }, new String[] { DateTime.Now.ToString(), TotalProblemFound.ToString(), TotalFixFound.ToString(), logFile.ToLower(), wkC.gk2.EsQ.ToString(), threatLevel.ToString(), objectScanned.ToString(), timeElapsed });

                }
                else
                {
                    helper.PC0("update data");
                    // On update, TotalFixedCount grows instead of being replaced. With 5 stored
                    // and TotalFixFound 3, it becomes 8 when inclFixCount is true and stays 5 when
                    // false. The other columns are overwritten, and only timeElapsed is quoted
                    // text that needs escaping.
                    scanLogDb.ExecuteNonQuery(string.Format("update LastScanLog set TotalFixedCount= TotalFixedCount + {3} ,TotalProblemFound={0}, ScanDate='{1}', DbVersion={4},ThreatLevel={5},ObjectScanned={6},TimeElapsed='{7}'  where ScanID={2}", TotalProblemFound, DateTime.Now.ToString(), scanId, (!inclFixCount) ? "0" : TotalFixFound.ToString(), wkC.gk2.EsQ, threatLevel, objectScanned, EscapeSql(timeElapsed)));
                }
                helper.PC0("update arm");
                try
                {
                    helper.PC0("delete last scan log");
                    // Trimming runs in its own try, so a failure there does not undo the save.
                    // When GetCount reports more than 20 rows, leftCount is the excess. The
                    // query's "limit 1, n" means offset 1, so it skips the first row by ScanID and
                    // takes the next leftCount rows. With 23 rows, leftCount is 3 and the second,
                    // third and fourth oldest rows go, leaving 20 rows that include the oldest.
                    uint totalCountInLastScanLog = scanLogDb.GetCount("LastScanLog", "ScanID");
                    if (totalCountInLastScanLog > 20)
                    {
                        uint leftCount = (totalCountInLastScanLog - 20);
                        List<int> itemsToDelte = new List<int>();
                        DataSet result = scanLogDb.SelectData("select scanid,LogPath from LastScanLog order by ScanID limit 1," + leftCount + " ");
                        for (int cnt = 0; cnt < result.Tables[0].Rows.Count; cnt++)
                        {
                            string filelocationnew = result.Tables[0].Rows[cnt]["LogPath"].ToString();
                            itemsToDelte.Add(Convert.ToInt32(result.Tables[0].Rows[cnt]["ScanID"]));
                            // Each trimmed row's log file is deleted before any row is removed. If
                            // a File.Delete throws, control reaches the catch below and none of
                            // the rows are deleted from the table.
                            if (File.Exists(filelocationnew))
                            {
                                File.Delete(filelocationnew);
                            }
                        }
                        if (itemsToDelte.Count > 0)
                        {
                            // The ids are integers taken from the result set, so they are joined
                            // into the IN list without quoting.
                            scanLogDb.ExecuteNonQuery("delete from LastScanLog where scanid in (" + String.Join(",", itemsToDelte.Select(x => x.ToString()).ToArray()) + ")");
                        }
                        itemsToDelte.Clear();
                        itemsToDelte = null;
                    }
                }
                catch (Exception ex1)
                {
                    helper.PC0(string.Format("{0}|unable to delete logs|SaveLastScanLogDetails(LogPath,TotalProblemFound,TotalFixedCount)|Error:{1}", this, ex1.Message));
                }
                helper.PC0("deleted last scan log");
            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("{0}|SaveLastScanLogDetails(LogPath,TotalProblemFound,TotalFixedCount)|Error:{1}", this, ex.Message));
            }
            finally
            {
                scanLogDb = null;
            }
        }
        public uint GetTotalCleanItemsCountARM()
        {
            uint count = 0;
            try
            {
            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("{0}|GetTotalCleanItemsCountARM()|Error:{1}", this, ex.Message));
            }
            return count;
        }
        /// <summary>
        /// Returns the sum of TotalFixedCount across every LastScanLog row, as GetScalar gives it,
        /// or 0 when the query throws.
        /// </summary>
        public uint GetTotalCleanItemsCount()
        {
            uint count = 0;
            try
            {
                count = settingsDb.GetScalar("select sum(TotalFixedCount) as TotalFixedCount from LastScanLog");
            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("{0}|GetTotalCleanItemsCount()|Error:{1}", this, ex.Message));
            }
            return count;
        }
        /// <summary>
        /// The newest scan: an empty path makes ShowLastScanLogDetails pick the row with the
        /// highest ScanID.
        /// </summary>
        public fY7.RYp j11()
        {
            return ShowLastScanLogDetails(string.Empty);
        }
        /// <summary>
        /// Starts from a placeholder record whose values are zero or empty apart from the
        /// IDS_NOTSCAN_YET text, then overwrites it from one LastScanLog row. Without a path, that
        /// row is the one with the highest ScanID; with a path, it is the row whose lowercased
        /// LogPath matches. On an exception, the record comes back as filled so far, and it is null
        /// only if creating it throws.
        /// </summary>
        public fY7.RYp ShowLastScanLogDetails(string logpath)
        {
            fY7.RYp lastScan = null;
            try
            {
                lastScan = new fY7.RYp();
                lastScan.PT3(0);
                lastScan.mTH(0);
                lastScan.pTn(vqdk.IqdW.LoadString("IDS_NOTSCAN_YET"));
                lastScan.TotalFixedCount = 0;
                lastScan.MTY(0);
                lastScan.LogPath = string.Empty;
                lastScan.DbVersion = 0;
                lastScan.pTv(0);
                lastScan.ObjectScanned = 0;
                lastScan.TimeElapsed = string.Empty;
                // With no path, the clause only orders and limits. With a path, it filters by the
                // lowercased, escaped path and has no order or limit.
                string whereClause = " order by ScanID desc Limit 1";
                if (!string.IsNullOrEmpty(logpath))
                {
                    whereClause = " where lower(LogPath)='" + EscapeSql(logpath.ToLower()) + "'";
                }
                // The query runs only when GetCount reports a nonzero value for the table. Otherwise
                // the placeholder record is returned unchanged.
                if (settingsDb.GetCount("LastScanLog", "TotalProblemFound") != 0)
                {
                    DataSet lastscanlog = settingsDb.SelectData("select LogPath, Cast(ScanDate as VarChar) as ScanDate, sum(TotalFixedCount) as SumTotalFixedCount,TotalFixedCount , TotalProblemFound,DbVersion,ThreatLevel,objectscanned,timeelapsed  from LastScanLog " + whereClause);
                    if (lastscanlog.Tables.Count > 0)
                    {
                        if (lastscanlog.Tables[0].Rows.Count > 0)
                        {
                            lastScan.mTH(Convert.ToInt32(lastscanlog.Tables[0].Rows[0]["TotalProblemFound"]));
                            // The query cast ScanDate to text; here it is parsed and turned into a
                            // long date string in the current culture.
                            lastScan.pTn(DateTime.Parse(lastscanlog.Tables[0].Rows[0]["ScanDate"].ToString()).ToLongDateString());
                            lastScan.TotalFixedCount = Convert.ToInt32(GetTotalCleanItemsCountARM());
                            lastScan.MTY(Convert.ToInt32(lastscanlog.Tables[0].Rows[0]["TotalFixedCount"]));
                            lastScan.LogPath = Convert.ToString(lastscanlog.Tables[0].Rows[0]["LogPath"]);
                            lastScan.DbVersion = Convert.ToInt32(lastscanlog.Tables[0].Rows[0]["DbVersion"]);
                            lastScan.pTv(Convert.ToInt32(lastscanlog.Tables[0].Rows[0]["ThreatLevel"]));
                            lastScan.ObjectScanned = Convert.ToInt32(lastscanlog.Tables[0].Rows[0]["objectscanned"]);
                            lastScan.TimeElapsed = Convert.ToString(lastscanlog.Tables[0].Rows[0]["timeelapsed"]);
                            // When yYj() is positive the status is set to 1. Otherwise the threat
                            // level is cleared and the status is set to 2.
                            if (lastScan.yYj() > 0)
                            {
                                lastScan.pTv(Convert.ToInt32(lastscanlog.Tables[0].Rows[0]["ThreatLevel"]));
                                if (lastScan.yYj() > lastScan.yYM())
                                {
                                    lastScan.PT3(1);
                                }
                                else
                                {
                                    lastScan.PT3(1);
                                }
                            }
                            else
                            {
                                lastScan.pTv(0);
                                lastScan.PT3(2);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("{0}|ShowLastScanLogDetails()|Error:{1}", this, ex.Message));
            }
            return lastScan;
        }
        /// <summary>
        /// Lists all scans, newest first. The result's TotalProblemFound column is fixed plus
        /// found, so a row with 3 fixed and 4 found shows 7. An empty DataSet comes back when the
        /// query throws.
        /// </summary>
        public DataSet ShowScannedLogs()
        {
            DataSet scanLogs = new DataSet();
            try
            {
                scanLogs = settingsDb.SelectData("select LogPath, Cast(ScanDate as VarChar) as ScanDate, TotalFixedCount , (TotalFixedCount + TotalProblemFound) as TotalProblemFound,DbVersion  from LastScanLog order by ScanID desc");
            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("{0}|ShowLastScanLogDetails()|Error:{1}", this, ex.Message));
            }
            return scanLogs;
        }
        /// <summary>
        /// First deletes the row by lowercased path, then the file at logPath as given. Returns
        /// true only when neither step throws. If the file delete fails, the row is already gone
        /// and the result is false.
        /// </summary>
        public bool DeleteLog(string logPath)
        {
            bool result = false;
            try
            {
                settingsDb.ExecuteNonQuery(string.Format("delete from LastScanLog where lower(logpath)='{0}'", EscapeSql(logPath.ToLower())));
                if (File.Exists(logPath))
                {
                    File.Delete(logPath);
                }
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                helper.PC0(string.Format("{0}|DeleteLog({2})|Error:{1}", this, ex.Message, logPath));
            }
            return result;
        }
        /// <summary>
        /// Fills wkC.gk2.nG9.Quarentined from one path table: CustomScanPaths for CustomScan, and
        /// DeepScanPaths for every other scan type. The list is replaced, not appended to, and only
        /// when the result contains a table.
        /// </summary>
        public void GetPathList(pee.pex.eScanType ScanType)
        {
            try
            {
                string tName = (ScanType == pee.pex.eScanType.CustomScan) ? "CustomScanPaths" : "DeepScanPaths";
                DataSet DS = settingsDb.SelectData("select * from " + tName);
                if (DS.Tables.Count > 0)
                {
                    wkC.gk2.nG9.Quarentined = new List<KeyValuePair<string, int>>();
                    for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
                    {
                        // By their position in the CREATE TABLE statement, columns 1 and 2 are
                        // FilePath and IsActive, so each pair is (path, active flag).
                        wkC.gk2.nG9.Quarentined.Add(new KeyValuePair<string, int>(DS.Tables[0].Rows[i][1].ToString(), Convert.ToInt32(DS.Tables[0].Rows[i][2])));
                    }
                }
                DS.Dispose();
            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("{0}|GetCustomScanPathList()|Error:{1}", this, ex.Message));
            }
        }
        /// <summary>
        /// Copies the first ScanSettings row into wkC.gk2.nG9, and changes nothing when the table
        /// is missing or empty. The ScanFile column goes into AIToggle.
        /// </summary>
        public void GetCustomScanSettings()
        {
            try
            {
                if (settingsDb.doesTableExist("ScanSettings"))
                {
                    DataSet CusScanSets = settingsDb.SelectData("select * from ScanSettings");
                    if (CusScanSets.Tables[0].Rows.Count > 0)
                    {
                        wkC.gk2.nG9.ScanCookies = Convert.ToBoolean(CusScanSets.Tables[0].Rows[0]["ScanCookies"]);
                        wkC.gk2.nG9.AIToggle = Convert.ToBoolean(CusScanSets.Tables[0].Rows[0]["ScanFile"]);
                        wkC.gk2.nG9.ScanMemory = Convert.ToBoolean(CusScanSets.Tables[0].Rows[0]["ScanMemory"]);
                        wkC.gk2.nG9.ScanRegistry = Convert.ToBoolean(CusScanSets.Tables[0].Rows[0]["ScanRegistry"]);
                        wkC.gk2.nG9.ScanWindowsSettings = Convert.ToBoolean(CusScanSets.Tables[0].Rows[0]["ScanWindowsSettings"]);
                        // ScanType is stored as a number, and Enum.Parse accepts numeric text, so
                        // "2" becomes the member whose value is 2. Only CustomScan and DeepScan
                        // then go on to load their path list.
                        wkC.gk2.nG9.ScanType = (pee.pex.eScanType)Enum.Parse(typeof(pee.pex.eScanType), CusScanSets.Tables[0].Rows[0]["ScanType"].ToString());
                        if (wkC.gk2.nG9.ScanType == pee.pex.eScanType.CustomScan || wkC.gk2.nG9.ScanType == pee.pex.eScanType.DeepScan)
                        {
                            GetPathList(wkC.gk2.nG9.ScanType);
                        }
                    }
                    CusScanSets.Dispose();
                }
            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("{0}|GetCustomScanSettings()|Error:{1}", this, ex.Message));
            }
        }
        public bool SaveCustomScanSettings()
        {
            return SaveCustomScanSettings(true);
        }
        /// <summary>
        /// Writes the scan options from wkC.gk2.nG9 to ScanSettings. It updates the row with the
        /// highest SettingID when GetCount reports rows, and inserts one otherwise. When
        /// saveFolders is true and the scan type is CustomScan or DeepScan, the matching path table
        /// is emptied and refilled from Quarentined. Other scan types leave both path tables as
        /// they are.
        /// </summary>
        public bool SaveCustomScanSettings(bool saveFolders)
        {
            bool retVal = false;
            try
            {
                uint SetID = settingsDb.GetCount("ScanSettings", "SettingID");
                if (SetID != 0)
                {
                    uint rowidx = settingsDb.GetMax("ScanSettings", "SettingID");
                    // ScanType is written as its byte value, the numeric form that
                    // GetCustomScanSettings parses back.
                    settingsDb.UpdateRecord("ScanSettings", new string[] { "ScanType", "ScanFile", "ScanRegistry", "ScanCookies", "ScanMemory", "ScanWindowsSettings" }, new byte[] { 2, 2, 2, 2, 2, 2 }, new string[] { ((byte)wkC.gk2.nG9.ScanType).ToString(), wkC.gk2.nG9.IsFileScanOn().ToString(), wkC.gk2.nG9.ScanRegistry.ToString(), wkC.gk2.nG9.ScanCookies.ToString(), wkC.gk2.nG9.ScanMemory.ToString(), wkC.gk2.nG9.ScanWindowsSettings.ToString() }, "Settingid=@SettingId", new string[] { "SettingId" }, new byte[] { 2 }, new string[] { rowidx.ToString() });
                }
                else
                {
                    settingsDb.InsertData("ScanSettings", new string[] { "ScanType", "ScanFile", "ScanRegistry", "ScanCookies", "ScanMemory", "ScanWindowsSettings" }, new byte[] { 2, 2, 2, 2, 2, 2 }, new string[] { ((byte)wkC.gk2.nG9.ScanType).ToString(), wkC.gk2.nG9.IsFileScanOn().ToString(), wkC.gk2.nG9.ScanRegistry.ToString(), wkC.gk2.nG9.ScanCookies.ToString(), wkC.gk2.nG9.ScanMemory.ToString(), wkC.gk2.nG9.ScanWindowsSettings.ToString() });
                }
                if (saveFolders == true)
                {
                    if (wkC.gk2.nG9.ScanType == pee.pex.eScanType.CustomScan)
                    {
                        // The delete comes before the inserts. If an insert throws, the table
                        // keeps only the pairs written before it, and the method returns false.
                        settingsDb.ExecuteNonQuery("delete from CustomScanPaths");
                        foreach (var pair in wkC.gk2.nG9.Quarentined)
                        {
                            settingsDb.InsertData("CustomScanPaths", new String[] { "FilePath", "IsActive" }, new byte[] { 1, 2 }, new string[] { pair.Key, pair.Value.ToString() });
                        }
                    }
                    if (wkC.gk2.nG9.ScanType == pee.pex.eScanType.DeepScan)
                    {
                        settingsDb.ExecuteNonQuery("delete from DeepScanPaths");
                        foreach (var pair in wkC.gk2.nG9.Quarentined)
                        {
                            settingsDb.InsertData("DeepScanPaths", new String[] { "FilePath", "IsActive" }, new byte[] { 1, 2 }, new string[] { pair.Key, pair.Value.ToString() });
                        }
                    }
                }
                retVal = true;
            }
            catch (Exception ex)
            {
                retVal = false;
                helper.PC0(string.Format("{0}|SaveCustomScanSettings()|Error:{1}", this, ex.Message));
            }
            return retVal;
        }
        /// <summary>
        /// Returns all OtherSettings rows with the highest SettingId first, so row 0 is the one the
        /// save methods update. Returns null when the table is missing or the query throws.
        /// </summary>
        public DataSet GetSettings()
        {
            DataSet retVal = null;
            try
            {
                if (settingsDb.doesTableExist("OtherSettings"))
                {
                    retVal = settingsDb.SelectData("select * from OtherSettings order by SettingId desc");
                }
            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("{0}|SaveGeneralSettings()|Error:{1}", this, ex.Message));
            }
            return retVal;
        }
        /// <summary>
        /// Looks for PBLangId and PBLangCode under the lang subkey of wkC.gk2.ps8(), first in
        /// LocalMachine and then in CurrentUser, so a CurrentUser value wins. A key counts only
        /// when it has a value named pblangid, in any letter case. Returns true when either hive
        /// had one.
        /// </summary>
        public bool GetLanguageFromPB()
        {
            bool retVal = false;
            string langCode = "en";
            int langId = 0;
            try
            {
                RegistryKey typeHKLM, typeHKCU;
                // A LocalMachine read that throws is ignored, so the CurrentUser check still runs.
                try
                {
                    typeHKLM = Registry.LocalMachine.OpenSubKey(wkC.gk2.ps8() + "\\lang", false);
                    if (typeHKLM != null)
                    {
                        if (!string.IsNullOrEmpty(typeHKLM.GetValueNames().FirstOrDefault(x => x.ToLower() == "pblangid")))
                        {
                            // Only the PBLangId name was checked, so a missing PBLangCode value
                            // gives an empty code.
                            langCode = Convert.ToString(typeHKLM.GetValue("PBLangCode", string.Empty));
                            langId = Convert.ToInt32(typeHKLM.GetValue("PBLangId", 0));
                            retVal = true;
                        }
                    }
                }
                catch (Exception) { }
                typeHKCU = Registry.CurrentUser.OpenSubKey(wkC.gk2.ps8() + "\\lang", false);
                if (typeHKCU != null)
                {
                    if (!string.IsNullOrEmpty(typeHKCU.GetValueNames().FirstOrDefault(x => x.ToLower() == "pblangid")))
                    {
                        langCode = Convert.ToString(typeHKCU.GetValue("PBLangCode", string.Empty));
                        langId = Convert.ToInt32(typeHKCU.GetValue("PBLangId", 0));
                        retVal = true;
                    }
                }
                // When a value was found, deletes the two PB values (current user, then machine)
                // and copies the found code and id into the properties.
                if (retVal == true)
                {
                    wkC.gk2.oG6.DeleteUserAppdataRegistryValue("lang", "PBLangCode");
                    wkC.gk2.oG6.DeleteUserAppdataRegistryValue("lang", "PBLangId");
                    wkC.gk2.oG6.DeleteMachineRegistryValue("lang", "PBLangCode");
                    wkC.gk2.oG6.DeleteMachineRegistryValue("lang", "PBLangId");
                    LanguageId = langId;
                    LanguageName = langCode;
                }
            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("{0}|GetLanguageFromPB()|Error:{1}", this, ex.Message));
            }
            return retVal;
        }
        /// <summary>
        /// Sets LanguageName and LanguageId. When GetLanguageFromPB found values,
        /// SetLanguageFromRegistry writes them back as LangCode and LangId. Otherwise LangCode and
        /// LangId are read from LocalMachine, then from CurrentUser when that key has a LangId
        /// value, and the later read wins.
        /// </summary>
        public void GetLanguageFromRegistry()
        {
            string retLang = "en";
            int retLanguageID = 0;
            try
            {
                if (!GetLanguageFromPB())
                {
                    RegistryKey typeHKLM, typeHKCU;
                    try
                    {
                        typeHKLM = Registry.LocalMachine.OpenSubKey(wkC.gk2.ps8() + "\\lang", false);
                        if (typeHKLM != null)
                        {
                            // Unlike the CurrentUser read, this one does not check that the values
                            // exist. A LocalMachine key with neither value gives an empty code and
                            // id 0, replacing the "en" default. SetLanguageFromRegistry turns that
                            // empty code back into "en" when it next writes.
                            retLang = Convert.ToString(typeHKLM.GetValue("LangCode", string.Empty));
                            retLanguageID = Convert.ToInt32(typeHKLM.GetValue("LangId", 0));
                        }
                    }
                    catch (Exception) { }
                    typeHKCU = Registry.CurrentUser.OpenSubKey(wkC.gk2.ps8() + "\\lang", false);
                    if (typeHKCU != null)
                    {
                        if (!string.IsNullOrEmpty(typeHKCU.GetValueNames().FirstOrDefault(x => x.ToLower() == "langid")))
                        {
                            retLang = Convert.ToString(typeHKCU.GetValue("LangCode", string.Empty));
                            retLanguageID = Convert.ToInt32(typeHKCU.GetValue("LangId", 0));
                        }
                    }
                    LanguageId = retLanguageID;
                    LanguageName = retLang;
                }
                else
                {
                    SetLanguageFromRegistry();
                }
            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("{0}|GetLanguageFromRegistry()|Error:{1}", this, ex.Message));
            }
        }
        /// <summary>
        /// Writes LanguageName as LangCode (string) and LanguageId as LangId (DWORD) under the lang
        /// subkey, creating the key where it is missing: first in CurrentUser, then in
        /// LocalMachine. regLM holds the CurrentUser key and regCU the LocalMachine key. Both
        /// writes share one try, so if the LocalMachine part throws, the CurrentUser values already
        /// written stay.
        /// </summary>
        public void SetLanguageFromRegistry()
        {
            try
            {
                try
                {
                    if (string.IsNullOrEmpty(LanguageName))
                    {
                        LanguageName = "en";
                    }
                    RegistryKey regLM = Registry.CurrentUser.OpenSubKey(wkC.gk2.ps8() + "\\lang", true);
                    if (regLM == null)
                    {
                        regLM = Registry.CurrentUser.CreateSubKey(wkC.gk2.ps8() + "\\lang");
                    }
                    if (regLM != null)
                    {
                        regLM.SetValue("LangCode", LanguageName, RegistryValueKind.String);
                        regLM.SetValue("LangId", LanguageId, RegistryValueKind.DWord);
                    }
                    RegistryKey regCU = Registry.LocalMachine.OpenSubKey(wkC.gk2.ps8() + "\\lang", true);
                    if (regCU == null)
                    {
                        regCU = Registry.LocalMachine.CreateSubKey(wkC.gk2.ps8() + "\\lang");
                    }
                    if (regCU != null)
                    {
                        regCU.SetValue("LangCode", LanguageName, RegistryValueKind.String);
                        regCU.SetValue("LangId", LanguageId, RegistryValueKind.DWord);
                    }
                }
                catch (Exception ex)
                {
                    helper.PC0(string.Format("{0}|SetLanguageFromRegistry()|LocalMachine|Error:{1}", this, ex.Message));

                }
                try
                {
                    // Writes the CurrentUser values again, but only when a LangId-named value is
                    // present. First throws InvalidOperationException when no name matches, and
                    // the catch below takes it.
                    RegistryKey typeHKCU = Registry.CurrentUser.OpenSubKey(wkC.gk2.ps8() + "\\lang", true);
                    if (typeHKCU != null)
                    {
                        if (!string.IsNullOrEmpty(typeHKCU.GetValueNames().First(x => x.ToLower() == "langid")))
                        {
                            typeHKCU.SetValue("LangCode", LanguageName, RegistryValueKind.String);
                            typeHKCU.SetValue("LangId", LanguageId, RegistryValueKind.DWord);
                        }
                    }
                }
                catch (Exception ex)
                {
                    helper.PC0(string.Format("{0}|SetLanguageFromRegistry()|CurrentUser|Error:{1}", this, ex.Message));

                }
            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("{0}|SetLanguageFromRegistry()|Error:{1}", this, ex.Message));

            }
        }
        /// <summary>
        /// Reads the row with the highest SettingId into the properties. DataRow lookups by name
        /// fall back to a case-insensitive match, so "AutoScan" finds the autoscan column.
        /// Convert.ToBoolean on the stored integers gives false for 0 and true for any other
        /// number.
        /// </summary>
        public void LoadGeneralSettings()
        {
            try
            {
                if (settingsDb.doesTableExist("OtherSettings"))
                {
                    DataSet OSets = settingsDb.SelectData("select SettingId,autoscan,autoupdate,autolaunch,ScanCompressedFile,ExitOnClose,langPref,autosendlogs,Cast(LSdate as varchar) as LSdate,isLog,autoTrayNags,eventNags from OtherSettings order by Settingid desc");
                    if (OSets.Tables[0].Rows.Count > 0)
                    {
                        AutoScan = Convert.ToBoolean(OSets.Tables[0].Rows[0]["AutoScan"]);
                        AutoUpdate = Convert.ToBoolean(OSets.Tables[0].Rows[0]["AutoUpdate"]);
                        AutoLaunch = Convert.ToBoolean(OSets.Tables[0].Rows[0]["Autolaunch"]);
                        ScanCompressedFile = Convert.ToBoolean(OSets.Tables[0].Rows[0]["ScanCompressedFile"]);
                        LanguagePref = Convert.ToInt32(OSets.Tables[0].Rows[0]["langPref"]);
                        AutoSendLogs = Convert.ToBoolean(OSets.Tables[0].Rows[0]["autosendlogs"]);
                        AutoTrayNags = Convert.ToBoolean(OSets.Tables[0].Rows[0]["autoTrayNags"]);
                        EventNags = Convert.ToBoolean(OSets.Tables[0].Rows[0]["eventNags"]);
                    }
                }
            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("{0}|SaveGeneralSettings()|Error:{1}", this, ex.Message));
            }
        }
        /// <summary>
        /// Saves the current property values through the overload below.
        /// </summary>
        public bool SaveGeneralSettings()
        {
            return this.SaveGeneralSettings(AutoScan, AutoUpdate, AutoLaunch, ScanCompressedFile, LanguagePref, AutoTrayNags, EventNags);
        }
        /// <summary>
        /// Updates the OtherSettings row with the highest SettingId, or inserts one when GetMax
        /// returns 0. AutoSendLogs always comes from the property. Unless the database step throws,
        /// SetLanguageFromRegistry runs afterwards, even when the table is missing, so each call
        /// also rewrites the language in the registry. Returns true only when the table exists and
        /// nothing throws.
        /// </summary>
        public bool SaveGeneralSettings(bool oAutoScan, bool oAutoUpdate, bool oAutoLaunch, bool oScanCompressed, int olanguagePref, bool oAutoTrayNags, bool oEventNags)
        {
            bool retVal = false;
            try
            {
                if (settingsDb.doesTableExist("OtherSettings"))
                {
                    uint setID = settingsDb.GetMax("OtherSettings", "SettingId");
                    if (setID != 0)
                    {
                        // Booleans go in as 0 or 1 through Convert.ToInt32, the form
                        // LoadGeneralSettings reads back with Convert.ToBoolean.
                        settingsDb.ExecuteNonQuery(string.Format("update OtherSettings set AutoScan={0}, AutoUpdate={1},  AutoLaunch={2}, ScanCompressedFile={3}, langPref={4} , AutoSendLogs={5},autoTrayNags={6}, EventNags={7} where SettingId = {8}",
                            Convert.ToInt32(oAutoScan),
                            Convert.ToInt32(oAutoUpdate),
                            Convert.ToInt32(oAutoLaunch),
                            Convert.ToInt32(oScanCompressed),
                            olanguagePref,
                            Convert.ToInt32(AutoSendLogs),
                            Convert.ToInt32(oAutoTrayNags),
                            Convert.ToInt32(oEventNags),
                            setID));
                    }
                    else
                    {
                        settingsDb.InsertData("OtherSettings", new String[] { "AutoScan", "AutoUpdate", "AutoLaunch", "ScanCompressedFile", "langPref", "AutoSendLogs", "autoTrayNags", "EventNags" }, new byte[] { 2, 2, 2, 2, 2, 2, 2 }, new string[] { oAutoScan.ToString(), oAutoUpdate.ToString(), oAutoLaunch.ToString(), oScanCompressed.ToString(), olanguagePref.ToString(), AutoSendLogs.ToString(), oAutoTrayNags.ToString(), oEventNags.ToString() });
                    }
                    retVal = true;
                }
                SetLanguageFromRegistry();
            }
            catch (Exception ex)
            {
                retVal = false;
                helper.PC0(string.Format("{0}|SaveGeneralSettings()|Error:{1}", this, ex.Message));
            }
            return retVal;
        }

        /// <summary>
        /// Updates only AutoScan and AutoLaunch in the row with the highest SettingId. When GetMax
        /// returns 0, nothing is written, yet the result is still true as long as the table exists.
        /// </summary>
        public bool SaveAutoLaunchSettings(bool oAutoScan, bool oAutoLaunch)
        {
            bool retVal = false;
            try
            {
                if (settingsDb.doesTableExist("OtherSettings"))
                {
                    uint setID = settingsDb.GetMax("OtherSettings", "SettingId");
                    if (setID != 0)
                    {
                        settingsDb.ExecuteNonQuery(string.Format("update OtherSettings set AutoScan={0}, AutoLaunch={1} where SettingId = {2}",
                            Convert.ToInt32(oAutoScan),
                            Convert.ToInt32(oAutoLaunch),
                            setID));
                    }
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                retVal = false;
                helper.PC0(string.Format("{0}|SaveAutoLaunchSettings()|Error:{1}", this, ex.Message));
            }
            return retVal;
        }

        /// <summary>
        /// Keeps the one scheduled scan of the settings window in place of any earlier one: its kind
        /// (1, a scan that runs once) and when it runs.
        /// </summary>
        public bool SaveSchedule(int scheduleType, DateTime runAt)
        {
            bool retVal = false;
            try
            {
                if (settingsDb.doesTableExist("tblSchedule"))
                {
                    // Deleting before inserting keeps at most one row. The invariant yyyy-MM-dd
                    // HH:mm text reads the same under any culture and sorts in time order. The
                    // result is true only when InsertData returns 1.
                    settingsDb.ExecuteNonQuery("delete from tblSchedule");
                    retVal = settingsDb.InsertData("tblSchedule", new String[] { "ScheduleType", "ScheduleDate" }, new byte[] { 2, 1 }, new string[] { scheduleType.ToString(), runAt.ToString("yyyy-MM-dd HH:mm", System.Globalization.CultureInfo.InvariantCulture) }) == 1;
                }
            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("{0}|SaveSchedule()|Error:{1}", this, ex.Message));
            }
            return retVal;
        }

        /// <summary>When the stored scheduled scan runs (yyyy-MM-dd HH:mm); null when none is stored.</summary>
        public string GetSchedule()
        {
            try
            {
                if (settingsDb.doesTableExist("tblSchedule"))
                {
                    // Returns the newest row's ScheduleDate text as stored, without parsing it.
                    DataSet schedule = settingsDb.SelectData("select ScheduleDate from tblSchedule order by ScheduleId desc");
                    if (schedule != null && schedule.Tables[0].Rows.Count > 0)
                    {
                        return Convert.ToString(schedule.Tables[0].Rows[0]["ScheduleDate"]);
                    }
                }
            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("{0}|GetSchedule()|Error:{1}", this, ex.Message));
            }
            return null;
        }

        /// <summary>
        /// Clears one-off schedules (the main window's DeleteRepeatSchedule). If any tblSchedule row has type 1 in
        /// column 1, the program's schedule task is deleted and every row in the table is deleted,
        /// not just the type-1 rows; returns whether it did.
        /// </summary>
        public bool DeleteRepeatSchedule()
        {
            // Uses its own helper and a connection opened on the data folder and Settings.db, not
            // settingsDb. Nothing in this method catches, so any exception goes to the caller.
            wCA.pCB settingsInfo = new wCA.pCB();
            e0m.W01 database = new e0m.W01();
            int num = 0;
            bool flag = false;
            database.OpenDatabase(settingsInfo.GetDataPath(), "Settings.db", false, true);
            if (database.doesTableExist("tblSchedule"))
            {
                string query = "select * from tblSchedule";
                using (SQLiteDataReader sQLiteDataReader = database.SelectDataReader(query))
                {
                    while (sQLiteDataReader.Read())
                    {

                        // Column 1 is ScheduleType, by its position in CREATE TABLE. A NULL value
                        // arrives as DBNull, which passes the null check, and Convert.ToInt32 then
                        // throws. Only type 1 sets the flag; 0, 2, 3, 4 and any other value leave
                        // it unchanged, so a single type-1 row is enough.
                        if (sQLiteDataReader[1] != null)
                        {
                            num = Convert.ToInt32(sQLiteDataReader[1]);
                            switch (num)
                            {
                                case 0:
                                    break;
                                case 1:
                                    flag = true;
                                    break;
                                case 2:
                                    break;
                                case 3:
                                    break;
                                case 4:
                                    break;
                            }
                        }
                    }
                    // The reader is closed before the task is removed and the table is emptied
                    // through the same connection.
                    sQLiteDataReader.Close();
                    if (flag)
                    {
                        ScheduledTaskHelpers.ScheduleManager setting = new ScheduledTaskHelpers.ScheduleManager();
                        // The task removed is the one named by cqVA.pqVB.GetTaskPrefix(), not
                        // startupTaskName.
                        setting.DeleteSchedule(cqVA.pqVB.GetTaskPrefix());
                        setting = null;

                        if (database.doesTableExist("tblSchedule"))
                        {
                            database.ExecuteNonQuery("delete from tblSchedule");
                        }
                    }
                }
            }
            // Reached only if nothing threw; after an exception the connection is left to the
            // caller's catch.
            database.GetDatabaseObject().Close();
            return flag;
        }

        /// <summary>
        /// Writes oAutoUpdate as given into the OtherSettings row with the highest SettingId. When
        /// GetMax returns 0, it inserts a row with only that column set, so the other columns take
        /// their defaults.
        /// </summary>
        public bool SaveAutUpdateSettingsModules(int oAutoUpdate)
        {
            bool retVal = false;
            try
            {
                if (settingsDb.doesTableExist("OtherSettings"))
                {
                    uint setID = settingsDb.GetMax("OtherSettings", "SettingId");
                    if (setID != 0)
                    {
                        settingsDb.ExecuteNonQuery(string.Format("update OtherSettings set AutoUpdate={0} where SettingId = {1}", oAutoUpdate, setID));
                    }
                    else
                    {
                        settingsDb.InsertData("OtherSettings", new String[] { "AutoUpdate" }, new byte[] { 2 }, new string[] { oAutoUpdate.ToString() });
                    }
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                retVal = false;
                helper.PC0(string.Format("{0}|SaveGeneralSettings()|Error:{1}", this, ex.Message));
            }
            return retVal;
        }

        /// <summary>
        /// Sets aduInstallState from a LocalMachine key, and leaves it NotInstalled when the key is
        /// absent. With the key present, installedpath and the file checks set Installed or
        /// NotInstalled, and then IsRegisteredUser decides the final state. A non-empty value gives
        /// Registered when the key's Expired value is 0 and Expired otherwise; an empty value gives
        /// UnRegistered. For example, key present, file missing and no IsRegisteredUser gives
        /// UnRegistered.
        /// </summary>
        public void GetADUDetails(out pee.pex.PBInstalledState aduInstallState, out int Expired)
        {
            aduInstallState = pee.pex.PBInstalledState.NotInstalled;
            Expired = 0;
            try
            {
                string filename = "adu.exe";
                string filelocationold = string.Empty;
                // When rqsn reports X64, the fallback file location is under the folder wqs2
                // returns for CSIDL_PROGRAM_FILESX86; otherwise it is under the folder for
                // CSIDL_PROGRAM_FILES.
                if ((AqsZ.LqsN.rqsn() == pee.pex.Platform.X64))
                {
                    filelocationold = Path.Combine(AqsZ.LqsN.wqs2(pee.pex.CSIDL.CSIDL_PROGRAM_FILESX86) + @"\advanced driver updater", filename);
                }
                else
                {
                    filelocationold = Path.Combine(AqsZ.LqsN.wqs2(pee.pex.CSIDL.CSIDL_PROGRAM_FILES) + @"\advanced driver updater", filename);
                }

                String configkeylocation = "software\\drarotec\\adu";
                int intvar = 0;
                string registeruser = string.Empty;
                string installedLoc = string.Empty;
                if (Microsoft.Win32.Registry.LocalMachine.OpenSubKey(configkeylocation) != null)
                {
                    aduInstallState = pee.pex.PBInstalledState.Installed;
                    if (Microsoft.Win32.Registry.LocalMachine.OpenSubKey(configkeylocation) != null)
                    {
                        installedLoc = Convert.ToString(Microsoft.Win32.Registry.LocalMachine.OpenSubKey(configkeylocation).GetValue("installedpath", string.Empty));
                        if (!string.IsNullOrEmpty(installedLoc))
                        {
                            if (File.Exists(Path.Combine(installedLoc, filename)))
                            {
                                aduInstallState = pee.pex.PBInstalledState.Installed;
                            }
                            else if (File.Exists(filelocationold))
                            {
                                aduInstallState = pee.pex.PBInstalledState.Installed;
                            }
                            else
                            {
                                aduInstallState = pee.pex.PBInstalledState.NotInstalled;
                            }
                        }
                        registeruser = Convert.ToString(Microsoft.Win32.Registry.LocalMachine.OpenSubKey(configkeylocation).GetValue("IsRegisteredUser", string.Empty));
                        intvar = Convert.ToInt32(Microsoft.Win32.Registry.LocalMachine.OpenSubKey(configkeylocation).GetValue("Expired", 0));
                        if (!string.IsNullOrEmpty(registeruser))
                        {
                            if (intvar == 0)
                            {
                                aduInstallState = pee.pex.PBInstalledState.Registered;
                            }
                            else
                            {
                                aduInstallState = pee.pex.PBInstalledState.Expired;
                            }
                        }
                        else
                        {
                            aduInstallState = pee.pex.PBInstalledState.UnRegistered;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("{0}|GetADUDetails()|Error:{1}", this, ex.Message));
            }
        }
        /// <summary>
        /// True when the named executable exists in the folder given by the key's installedpath
        /// value. Otherwise it checks the fixed location under the Program Files folder, chosen the
        /// same way as in GetADUDetails. An empty or missing installedpath makes Path.Combine
        /// return the bare file name, which File.Exists checks against the current directory.
        /// </summary>
        internal bool IsPowerBundleInstalled()
        {
            bool retVal = false;
            try
            {
                string filelocationold = string.Empty;

                if (AqsZ.LqsN.rqsn() == pee.pex.Platform.X64)
                {
                    filelocationold = Path.Combine(AqsZ.LqsN.wqs2(pee.pex.CSIDL.CSIDL_PROGRAM_FILESX86), @"power bundle\powerbundle.exe");
                }
                else
                {
                    filelocationold = Path.Combine(AqsZ.LqsN.wqs2(pee.pex.CSIDL.CSIDL_PROGRAM_FILES), @"power bundle\powerbundle.exe");
                }

                String configkeylocation = @"software\Drarotec\power bundle";

                string installedLoc = string.Empty;
                if (Microsoft.Win32.Registry.LocalMachine.OpenSubKey(configkeylocation) != null)
                {
                    if (Microsoft.Win32.Registry.LocalMachine.OpenSubKey(configkeylocation) != null)
                    {
                        installedLoc = Convert.ToString(Microsoft.Win32.Registry.LocalMachine.OpenSubKey(configkeylocation).GetValue("installedpath", string.Empty));
                        if (File.Exists(Path.Combine(installedLoc, "powerbundle.exe")))
                        {
                            retVal = true;
                        }
                    }
                }
                if (retVal == false)
                {
                    retVal = File.Exists(filelocationold);
                }
            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("{0}|IsPowerBundleInstalled()|Error:{1}", this, ex.Message));
            }
            return retVal;
        }
        /// <summary>
        /// Adds a shell verb for every file type: a key named "Scan with " plus wkC.gk2.QkH(), with
        /// an icon value that points at the .ico file of that name beside the executable. Its
        /// command subkey's default value runs the executable with /scu and /fs set to the quoted
        /// %1, which the shell replaces with the chosen file's path.
        /// </summary>
        public void AddInWindowsContextMenu()
        {
            try
            {
                RegistryKey regShell = Registry.ClassesRoot.OpenSubKey(shellKeyPath, true);
                if (regShell != null)
                {
                    RegistryKey regShieldOptimizer = regShell.CreateSubKey("Scan with " + wkC.gk2.QkH());
                    regShieldOptimizer.SetValue("icon", "\"" + Path.Combine(Application.StartupPath, wkC.gk2.QkH() + ".ico") + "\"");
                    regShieldOptimizer.Close();
                    regShell.Close();
                }
                // CreateSubKey builds any missing keys on the way, so the command key is written
                // even when the shell key could not be opened above.
                RegistryKey regCmd = Registry.ClassesRoot.CreateSubKey(shellKeyPath + @"\Scan with " + wkC.gk2.QkH() + @"\command");
                if (regCmd != null)
                {
                    regCmd.SetValue("", "\"" + Application.ExecutablePath + "\" /scu /fs=\"%1\"");
                    regCmd.Close();
                }
            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("{0}|AddInWindowsContextMenu()|error:{1}", this, ex.Message));
            }
        }
        /// <summary>
        /// Removes the verb key together with its command subkey. DeleteSubKeyTree throws when the
        /// key is absent, and the catch turns that into a message.
        /// </summary>
        public void RemoveFromWindowsContextMenu()
        {
            try
            {
                RegistryKey regShell = Registry.ClassesRoot.OpenSubKey(shellKeyPath, true);
                if (regShell != null)
                {
                    regShell.DeleteSubKeyTree("Scan with " + wkC.gk2.QkH());
                    regShell.Close();
                }
            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("{0}|RemoveFromWindowsContextMenu()|error:{1}", this, ex.Message));
            }
        }

        /// <summary>
        /// Replaces the logon task named by startupTaskName in the root folder. An existing task,
        /// matched case-insensitively, is deleted, then a new one is built and registered under the
        /// same name. The task runs for the built-in Users group at normal priority, also on
        /// battery power, with the highest run level where the OS major version is above 5. It
        /// starts the executable with CommandArgs at each logon.
        /// </summary>
        private bool CreateScheduleForStartup(string CommandArgs)
        {
            bool retVal = false;
            TaskService MyTask = null;
            TaskDefinition td = null;
            try
            {
                MyTask = new TaskService();
                TaskFolder tF = MyTask.RootFolder;
                if (tF.Tasks.Count(CheckIfUserAccessRightExists) > 0)
                {
                    tF.DeleteTask(startupTaskName);
                }
                td = MyTask.NewTask();
                td.Settings.Priority = System.Diagnostics.ProcessPriorityClass.Normal;
                td.Settings.DisallowStartIfOnBatteries = false;
                td.Settings.StopIfGoingOnBatteries = false;
                // The group is given by the local name from GetBuiltinUsersGroupName, which
                // follows the system language.
                td.Principal.GroupId = GetBuiltinUsersGroupName();
                td.Principal.LogonType = TaskLogonType.Group;
                if (System.Environment.OSVersion.Version.Major > 5)
                {
                    td.Principal.RunLevel = Microsoft.Win32.TaskScheduler.TaskRunLevel.Highest;
                }
                ScheduledTaskHelpers.ScheduleManager.ScheduleOptions taskOptions = new ScheduledTaskHelpers.ScheduleManager.ScheduleOptions();
                td.Triggers.Add(Trigger.CreateTrigger(TaskTriggerType.Logon));
                td.Actions.Add(new ExecAction(Application.ExecutablePath, CommandArgs, null));
                // The return value comes from CreateSchedule. The task is registered whether or not CreateSchedule
                // succeeds.
                retVal = taskHelper.CreateSchedule(ref taskOptions, ref td);
                // The task is registered only after CreateSchedule has been given td by reference,
                // so any change that method makes to td is included.
                tF.RegisterTaskDefinition(startupTaskName, td);
                MyTask.Dispose();
            }
            catch (Exception ex)
            {
                retVal = false;
                helper.PC0(string.Format("{0}|CreateScheduleForStartup()|error:{1}", this, ex.ToString()));
            }
            return retVal;
        }
        /// <summary>
        /// Same steps as CreateScheduleForStartup(string). Only the predicate differs, and it
        /// compares with the same startupTaskName.
        /// </summary>
        private bool CreateScheduleForStartupWithException(string CommandArgs)
        {
            bool retVal = false;
            TaskService MyTask = null;
            TaskDefinition td = null;
            try
            {
                MyTask = new TaskService();
                TaskFolder tF = MyTask.RootFolder;
                if (tF.Tasks.Count(CheckIfUserAccessRightExistsWithException) > 0)
                {
                    tF.DeleteTask(startupTaskName);
                }
                td = MyTask.NewTask();
                td.Settings.Priority = System.Diagnostics.ProcessPriorityClass.Normal;
                td.Settings.DisallowStartIfOnBatteries = false;
                td.Settings.StopIfGoingOnBatteries = false;
                td.Principal.GroupId = GetBuiltinUsersGroupName();
                td.Principal.LogonType = TaskLogonType.Group;
                if (System.Environment.OSVersion.Version.Major > 5)
                {
                    td.Principal.RunLevel = Microsoft.Win32.TaskScheduler.TaskRunLevel.Highest;
                }
                ScheduledTaskHelpers.ScheduleManager.ScheduleOptions taskOptions = new ScheduledTaskHelpers.ScheduleManager.ScheduleOptions();
                td.Triggers.Add(Trigger.CreateTrigger(TaskTriggerType.Logon));
                td.Actions.Add(new ExecAction(Application.ExecutablePath, CommandArgs, null));
                retVal = taskHelper.CreateSchedule(ref taskOptions, ref td);
                tF.RegisterTaskDefinition(startupTaskName, td);
                MyTask.Dispose();
            }
            catch (Exception ex)
            {
                retVal = false;
                helper.PC0(string.Format("{0}|CreateScheduleForStartup()|error:{1}", this, ex.ToString()));
            }
            return retVal;
        }
        /// <summary>
        /// Same as CreateScheduleForStartup(string), except that the logon trigger's StartBoundary
        /// is set to now plus nowDelay days, so earlier logons do not start the task. With 3, the
        /// first logon that runs it is at least three days away; 0 makes it active at once.
        /// </summary>
        private bool CreateScheduleForStartup(string CommandArgs, int nowDelay)
        {
            bool retVal = false;
            TaskService MyTask = null;
            TaskDefinition td = null;
            try
            {
                MyTask = new TaskService();
                TaskFolder tF = MyTask.RootFolder;
                if (tF.Tasks.Count(CheckIfUserAccessRightExistsWithDelay) > 0)
                {
                    tF.DeleteTask(startupTaskName);
                }
                td = MyTask.NewTask();
                td.Settings.Priority = System.Diagnostics.ProcessPriorityClass.Normal;
                td.Settings.DisallowStartIfOnBatteries = false;
                td.Settings.StopIfGoingOnBatteries = false;
                td.Principal.GroupId = GetBuiltinUsersGroupName();
                td.Principal.LogonType = TaskLogonType.Group;
                if (System.Environment.OSVersion.Version.Major > 5)
                {
                    td.Principal.RunLevel = Microsoft.Win32.TaskScheduler.TaskRunLevel.Highest;
                }
                ScheduledTaskHelpers.ScheduleManager.ScheduleOptions taskOptions = new ScheduledTaskHelpers.ScheduleManager.ScheduleOptions();
                td.Triggers.Add(Trigger.CreateTrigger(TaskTriggerType.Logon));
                td.Triggers[0].StartBoundary = DateTime.Now.AddDays(nowDelay);
                td.Actions.Add(new ExecAction(Application.ExecutablePath, CommandArgs, null));
                retVal = taskHelper.CreateSchedule(ref taskOptions, ref td);
                tF.RegisterTaskDefinition(startupTaskName, td);
                MyTask.Dispose();
            }
            catch (Exception ex)
            {
                retVal = false;
                helper.PC0(string.Format("{0}|CreateScheduleForStartup()|error:{1}", this, ex.ToString()));
            }
            return retVal;
        }
        /// <summary>
        /// Translates the well-known BuiltinUsersSid to its account name, which differs with the
        /// system language. Translate throws IdentityNotMappedException when the SID cannot be
        /// mapped; the task builders call this inside their try blocks.
        /// </summary>
        public string GetBuiltinUsersGroupName()
        {
            SecurityIdentifier usersSid = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
            NTAccount nta = (usersSid.Translate(typeof(NTAccount)) as NTAccount);
            return nta.Value;
        }
        /// <summary>
        /// Registers the main startup entry. startupTaskName is first reset to
        /// wkC.gk2.StartupTaskName, because the other overloads change it. The argument is
        /// "autolaunch", or "/autoscan" when AutoScan is true.
        /// </summary>
        public void AddInStartupList()
        {
            try
            {
                bool retVal = false;
                startupTaskName = wkC.gk2.StartupTaskName;
                string cmdArg = "autolaunch";
                if (AutoScan)
                {
                    cmdArg = "/autoscan";
                }

                // Falls back to the Run key when the task scheduler is not running, on versions 5.x and older, or
                // when creating the task returns false.
                if (taskHelper.IsSchedulerRunning() && Environment.OSVersion.Version.Major > 5)
                {
                    retVal = CreateScheduleForStartup(cmdArg);
                }
                if (!retVal)
                {
                    RegistryKey reg = null;
                    try
                    {
                        reg = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(runKeyPath);
                        if (reg != null)
                        {
                            // The Run value is the quoted executable path followed by the
                            // argument, stored under the task name; for example, "<exe>"
                            // /autoscan.
                            reg.SetValue(startupTaskName, "\"" + Application.ExecutablePath + "\" " + cmdArg);
                            reg.Close();
                            reg = null;
                            retVal = true;
                        }
                    }
                    catch (Exception)
                    {
                        retVal = false;
                    }
                    finally
                    {
                        if (reg != null)
                        {
                            reg.Close();
                            reg = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("{0}|AddInStartupList()|error:{1}", this, ex.Message));
            }
        }
        /// <summary>
        /// Registers a second entry for command. A command containing "autolaunch" first calls both
        /// RemoveFromStartupList overloads on wkC.gk2.nwz and then uses StartupSecondaryTaskName;
        /// when nwz.AutoScan is set, "autolaunch" is replaced by "/autoscan". A null command, or
        /// any other, uses SecondaryTaskName. The chosen name stays in startupTaskName for later
        /// calls on this instance.
        /// </summary>
        public void AddInStartupList(string command)
        {
            try
            {
                bool retVal = false;
                if (!string.IsNullOrEmpty(command) && command.Contains("autolaunch"))
                {
                    wkC.gk2.nwz.RemoveFromStartupList(wkC.gk2.StartupTaskName);
                    wkC.gk2.nwz.RemoveFromStartupList();
                    startupTaskName = wkC.gk2.StartupSecondaryTaskName;
                    if (wkC.gk2.nwz.AutoScan)
                    {
                        command = command.Replace("autolaunch", "/autoscan");
                    }
                }
                else
                {
                    startupTaskName = wkC.gk2.SecondaryTaskName;
                }
                if (taskHelper.IsSchedulerRunning() && Environment.OSVersion.Version.Major > 5)
                {
                    retVal = CreateScheduleForStartupWithException(command);
                }
                if (!retVal)
                {
                    RegistryKey reg = null;
                    try
                    {
                        reg = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(runKeyPath);
                        if (reg != null)
                        {
                            reg.SetValue(startupTaskName, "\"" + Application.ExecutablePath + "\" " + command);
                            reg.Close();
                            reg = null;
                            retVal = true;
                        }
                    }
                    catch (Exception)
                    {
                        retVal = false;
                    }
                    finally
                    {
                        if (reg != null)
                        {
                            reg.Close();
                            reg = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("{0}|AddInStartupList()|error:{1}", this, ex.Message));
            }
        }
        /// <summary>
        /// Registers "cleanreboot" under startupTaskName as it currently stands. Unlike the
        /// parameterless AddInStartupList, it does not reset the name, so after
        /// AddInStartupList(string) it replaces the secondary entry.
        /// </summary>
        public void AddInStartupListForDD()
        {
            try
            {
                bool retVal = false;
                string cmdArg = "cleanreboot";
                if (taskHelper.IsSchedulerRunning() && Environment.OSVersion.Version.Major > 5)
                {
                    retVal = CreateScheduleForStartup(cmdArg);
                }
                if (!retVal)
                {
                    RegistryKey reg = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(runKeyPath);
                    if (reg != null)
                    {
                        reg.SetValue(startupTaskName, "\"" + Application.ExecutablePath + "\" " + cmdArg);
                        reg.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("{0}|AddInStartupList()|error:{1}", this, ex.Message));
            }
        }
        /// <summary>
        /// Registers "autolaunch" under the current startupTaskName with a logon trigger delayed by
        /// DelayDays. The Run key fallback has no delay, so that entry starts at the next logon.
        /// </summary>
        public void AddInStartupList(int DelayDays)
        {
            try
            {
                bool retVal = false;
                string cmdArg = "autolaunch";
                if (taskHelper.IsSchedulerRunning() && Environment.OSVersion.Version.Major > 5)
                {
                    retVal = CreateScheduleForStartup(cmdArg, DelayDays);
                }
                if (!retVal)
                {
                    RegistryKey reg = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(runKeyPath);
                    if (reg != null)
                    {
                        reg.SetValue(startupTaskName, "\"" + Application.ExecutablePath + "\" " + cmdArg);
                        reg.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("{0}|AddInStartupList()|error:{1}", this, ex.Message));
            }
        }
        /// <summary>
        /// When the scheduler is running, deletes the scheduled task named command, matched
        /// case-insensitively. The Run values are removed whether or not it runs, from LocalMachine
        /// and then CurrentUser. They are matched by startupTaskName rather than command, plus
        /// wkC.gk2.StartupTaskName when RemovesMainStartupEntry() is true. A SecurityException
        /// while opening the LocalMachine key for writing goes to the catch, and the CurrentUser
        /// key is then skipped.
        /// </summary>
        public void RemoveFromStartupList(string command)
        {
            try
            {
                RegistryKey reg = null;

                if (taskHelper.IsSchedulerRunning())
                {
                    TaskService MyTask = new TaskService();
                    if (MyTask.RootFolder.Tasks.Count(x => x.Name.ToLower() == command.ToLower()) > 0)
                    {
                        MyTask.RootFolder.DeleteTask(command);
                    }
                    TaskFolder tF = MyTask.RootFolder;
                    // When RemovesMainStartupEntry() is true, the ssb entries are removed as well.
                    if (wkC.gk2.RemovesMainStartupEntry())
                    {
                        if (tF.Tasks.Count(x => x.Name.ToLower() == command.ToLower()) > 0)
                        {
                            MyTask.RootFolder.DeleteTask(command);
                        }
                    }
                }
                reg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(runKeyPath, true);
                if (reg != null)
                {
                    string[] valueNames = reg.GetValueNames();
                    List<string> lstKeys = new List<string>(valueNames.Length);
                    lstKeys.AddRange(valueNames);
                    // List.Contains compares names exactly, so only a value whose name has the
                    // same letter case as startupTaskName is deleted.
                    if (lstKeys.Contains(startupTaskName)) reg.DeleteValue(startupTaskName);
                    if (wkC.gk2.RemovesMainStartupEntry())
                    {
                        if (lstKeys.Contains(wkC.gk2.StartupTaskName)) reg.DeleteValue(wkC.gk2.StartupTaskName);
                    }
                    reg.Close();
                }
                reg = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(runKeyPath, true);
                if (reg != null)
                {
                    string[] valueNames = reg.GetValueNames();
                    List<string> lstKeys = new List<string>(valueNames.Length);
                    lstKeys.AddRange(valueNames);
                    if (lstKeys.Contains(startupTaskName)) reg.DeleteValue(startupTaskName);
                    if (wkC.gk2.RemovesMainStartupEntry())
                    {
                        if (lstKeys.Contains(wkC.gk2.StartupTaskName)) reg.DeleteValue(wkC.gk2.StartupTaskName);
                    }
                    reg.Close();
                }
            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("{0}|RemoveFromStartupList|error:{1}", this, ex.Message));
            }
        }
        /// <summary>
        /// Removes the secondary entry. This covers the task matched by
        /// CheckIfUserAccessRightExistsForDRDLW and the Run values named by secondaryTaskName in
        /// LocalMachine and CurrentUser. When RemovesMainStartupEntry() is true, the task and
        /// values named wkC.gk2.SecondaryTaskName go as well.
        /// </summary>
        public void RemoveFromStartupList()
        {
            try
            {
                RegistryKey reg = null;

                if (taskHelper.IsSchedulerRunning())
                {
                    TaskService MyTask = new TaskService();
                    if (MyTask.RootFolder.Tasks.Count(CheckIfUserAccessRightExistsForDRDLW) > 0)
                    {
                        MyTask.RootFolder.DeleteTask(secondaryTaskName);
                    }
                    TaskFolder tF = MyTask.RootFolder;
                    if (wkC.gk2.RemovesMainStartupEntry())
                    {
                        if (tF.Tasks.Count(x => x.Name.ToLower() == wkC.gk2.SecondaryTaskName.ToLower()) > 0)
                        {
                            MyTask.RootFolder.DeleteTask(wkC.gk2.SecondaryTaskName);
                        }
                    }
                }
                reg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(runKeyPath, true);
                if (reg != null)
                {
                    string[] valueNames = reg.GetValueNames();
                    List<string> lstKeys = new List<string>(valueNames.Length);
                    lstKeys.AddRange(valueNames);
                    if (lstKeys.Contains(secondaryTaskName)) reg.DeleteValue(secondaryTaskName);
                    if (wkC.gk2.RemovesMainStartupEntry())
                    {
                        if (lstKeys.Contains(wkC.gk2.SecondaryTaskName)) reg.DeleteValue(wkC.gk2.SecondaryTaskName);
                    }
                    reg.Close();
                }
                reg = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(runKeyPath, true);
                if (reg != null)
                {
                    string[] valueNames = reg.GetValueNames();
                    List<string> lstKeys = new List<string>(valueNames.Length);
                    lstKeys.AddRange(valueNames);
                    if (lstKeys.Contains(secondaryTaskName)) reg.DeleteValue(secondaryTaskName);
                    if (wkC.gk2.RemovesMainStartupEntry())
                    {
                        if (lstKeys.Contains(wkC.gk2.SecondaryTaskName)) reg.DeleteValue(wkC.gk2.SecondaryTaskName);
                    }
                    reg.Close();
                }
            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("{0}|RemoveFromStartupList|error:{1}", this, ex.Message));
            }
        }
        public void SetLanguage(string language)
        {
            try
            {
            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("{0}|SetLanguage()|Error:{1}", this, ex.Message));
            }
        }
        /// <summary>
        /// Resets the proxy properties to no proxy with auto-detect on, then reads the first
        /// proxyserversettings row. The other columns are copied only when useproxyserver equals 1.
        /// Any other value keeps the reset values, and so does a missing row or table.
        /// </summary>
        public void GetInternetSettings()
        {
            try
            {
                UseProxyServer = false;
                AutoDetectProxy = true;
                DataSet IntSets;
                ProxyAddress = UserName = Password = string.Empty;
                Port = 0;
                IntSets = settingsDb.SelectData("select * from proxyserversettings");
                if (IntSets.Tables.Count > 0)
                {
                    if (IntSets.Tables[0].Rows.Count > 0)
                    {
                        if (Convert.ToInt32(IntSets.Tables[0].Rows[0]["useproxyserver"]) == 1)
                        {
                            UseProxyServer = Convert.ToBoolean(IntSets.Tables[0].Rows[0]["useproxyserver"]);
                            ProxyAddress = Convert.ToString(IntSets.Tables[0].Rows[0]["ipaddress"]);
                            // An empty port text becomes 0; otherwise the stored value is
                            // converted, so "8080" gives 8080. Text that is not a number throws
                            // into the catch, leaving only the fields read before it set.
                            Port = Convert.ToInt32((Convert.ToString(IntSets.Tables[0].Rows[0]["port"]) == string.Empty) ? 0 : IntSets.Tables[0].Rows[0]["port"]);
                            AutoDetectProxy = Convert.ToBoolean(IntSets.Tables[0].Rows[0]["auto_detect_ie"]);
                            ProxyAuthentication = Convert.ToBoolean(IntSets.Tables[0].Rows[0]["proxy_authentication"]);
                            UserName = Convert.ToString(IntSets.Tables[0].Rows[0]["username"]);
                            Password = Convert.ToString(IntSets.Tables[0].Rows[0]["password"]);
                        }
                        else
                        {
                            AutoDetectProxy = true;
                            UseProxyServer = false;
                            ProxyAddress = UserName = Password = string.Empty;
                            Port = 0;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("{0}|GetInternetSettings()|error:{1}", this, ex.Message));
            }
        }
        /// <summary>
        /// Updates the newest proxy row or inserts the first one. The text fields are quoted in the
        /// update, and the insert passes them through InsertData as typed values.
        /// </summary>
        public bool SetInternetSettings(bool useProxy, bool useIEDetect, string strIpaddress, int intPort, bool useproxyAuth, string strUsername, string strPassword)
        {
            bool retVal = false;
            try
            {
                uint ID;
                ID = settingsDb.GetMax("proxyserversettings", "settingid");
                if (ID != 0)
                {
                    // Booleans go in as 0 or 1, and intPort goes into the SQL unquoted.
                    settingsDb.ExecuteNonQuery(string.Format("update proxyserversettings set useproxyserver={0} ,auto_detect_ie={1},ipaddress='{2}', port={3} , proxy_authentication={4},username='{5}',password='{6}' where settingid={7}", Convert.ToInt32(useProxy), Convert.ToInt32(useIEDetect), EscapeSql(strIpaddress), intPort, Convert.ToInt32(useproxyAuth), EscapeSql(strUsername), EscapeSql(strPassword), ID));
                }
                else
                {
                    settingsDb.InsertData("proxyserversettings", new String[] { "useproxyserver", "auto_detect_ie", "ipaddress", "port", "proxy_authentication", "username", "password" }, new byte[] { 2, 2, 1, 1, 2, 1, 1 }, new string[] { useProxy.ToString(), useIEDetect.ToString(), strIpaddress, intPort.ToString(), useproxyAuth.ToString(), strUsername, strPassword });
                }
                retVal = true;
            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("{0}|SetInternetSettings()|error:{1}", this, ex.Message));
            }
            return retVal;
        }
        /// <summary>
        /// Reloads the proxy settings from the database on every call. An explicit WebProxy with
        /// ProxyAddress and Port is built only when UseProxyServer is true and AutoDetectProxy is
        /// false, and credentials are added when ProxyAuthentication is true. Every other case
        /// returns WebProxy.GetDefaultProxy(), and the result is null when anything throws.
        /// </summary>
        public WebProxy LoadProxySettings()
        {
            WebProxy wp = null;
            try
            {
                GetInternetSettings();
                if (UseProxyServer == true)
                {
                    if (AutoDetectProxy == false)
                    {
                        wp = new WebProxy(ProxyAddress, Port);
                        if (ProxyAuthentication == true)
                        {
                            NetworkCredential login = new NetworkCredential(UserName, Password);
                            wp.Credentials = login;
                        }
                    }
                    else
                    {
                        wp = WebProxy.GetDefaultProxy();
                    }
                }
                else
                {
                    wp = WebProxy.GetDefaultProxy();
                }
            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("{0}|LoadProxySettings()|error:{1}", this, ex.Message));
            }
            return wp;
        }
        /// <summary>
        /// Both shields are turned off when the copy is not registered or has expired. Otherwise each
        /// ShieldMaster row sets the flag for its shield type.
        /// </summary>
        public void Dmp()
        {
            try
            {
                if (!cqVA.pqVB.GSUt.iSUW() || cqVA.pqVB.GSUt.HSUT())
                {
                    IEHomePageMonitor = IsEnabled = false;
                }
                else
                {

                    if (settingsDb.doesTableExist("ShieldMaster"))
                    {
                        DataSet ShieldSettings = settingsDb.SelectData("select * from ShieldMaster");
                        for (int ind = 0; ind < ShieldSettings.Tables[0].Rows.Count; ind++)
                        {
                            // ShieldID is parsed from its number text, so row 1 maps to the member
                            // whose value is 1. Rows run in table order, and a later row can
                            // overwrite an earlier flag; a ShieldID matching neither case turns
                            // both flags off. A row that throws stops the loop in the empty catch,
                            // leaving the flags as set so far.
                            pee.pex.eShieldType shieldType = (pee.pex.eShieldType)Enum.Parse(typeof(pee.pex.eShieldType), ShieldSettings.Tables[0].Rows[ind]["ShieldID"].ToString());

                            switch (shieldType)
                            {
                                case pee.pex.eShieldType.HostFileMonitor:
                                    IsEnabled = Convert.ToBoolean(ShieldSettings.Tables[0].Rows[ind]["isEnabled"]);
                                    break;
                                case pee.pex.eShieldType.IEHomePageMonitor:
                                    IEHomePageMonitor = Convert.ToBoolean(ShieldSettings.Tables[0].Rows[ind]["isEnabled"]);
                                    break;
                                default:
                                    IEHomePageMonitor = IsEnabled = false;
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Stores one shield's enabled flag in its ShieldMaster row, updating the row when GetMax
        /// finds the ShieldID and inserting one otherwise. It then calls Dmp so that IsEnabled and
        /// IEHomePageMonitor follow the table. Because Dmp applies its first test again, the
        /// properties can read false even after a true value is stored.
        /// </summary>
        public bool SetShieldSettings(pee.pex.eShieldType eShield, bool settingValue)
        {
            bool retVal = false;
            try
            {
                if (settingsDb.doesTableExist("ShieldMaster"))
                {

                    uint setID = settingsDb.GetMax("ShieldMaster", "ShieldID", "ShieldID = " + (int)eShield);
                    if (setID != 0)
                    {
                        settingsDb.ExecuteNonQuery(string.Format("update ShieldMaster set IsEnabled={0} where ShieldID = {1}", Convert.ToInt32(settingValue), setID));
                    }
                    else
                    {
                        settingsDb.InsertData("ShieldMaster", new String[] { "ShieldID", "ShieldName", "IsEnabled" }, new byte[] { 2, 2 }, new string[] { ((int)eShield).ToString(), eShield.ToString(), settingValue.ToString() });
                    }
                    Dmp();
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("{0}|SetShieldSettings()|Error:{1}", this, ex.Message));
            }
            return retVal;
        }


        /// <summary>
        /// Returns one shield's rows with the path, eventid, and EventType shown as the localized
        /// allow text for 1 and block text for 0. A CASE without ELSE gives NULL for any other
        /// EventType. The texts go into the SQL as literals, which is why they are escaped.
        /// </summary>
        public DataSet GetShieldEvents(pee.pex.eShieldType eShield)
        {
            DataSet retVal = new DataSet();

            try
            {
                string allowText = vqdk.IqdW.LoadString("IDS_SHIELD_HOST_AL_ALLOW");
                string blockText = vqdk.IqdW.LoadString("IDS_SHIELD_HOST_AL_BLOCK");
                retVal = settingsDb.SelectData("select Path, case EventType when 1 then '" + EscapeSql(allowText) + "' when 0 then '" + EscapeSql(blockText) + "' end as EventType, eventid  from shieldEvents where shieldId = " + (int)eShield);

            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("{0}|GetShieldEvents()|Error:{1}", this, ex.Message));
            }
            return retVal;
        }

        /// <summary>
        /// Appends a ShieldEvent for each shieldevents row, with its id, lowercased path, EventType
        /// as Risk and parsed shield type. The list is not cleared first, so calling this again
        /// adds every row a second time; the constructor calls it once.
        /// </summary>
        public void LoadShieldEventList()
        {
            try
            {
                DataSet EventList = settingsDb.SelectData("select * from shieldEvents");
                for (int i = 0; i < EventList.Tables[0].Rows.Count; i++)
                {
                    pee.pex.eShieldType shieldType = (pee.pex.eShieldType)Enum.Parse(typeof(pee.pex.eShieldType), EventList.Tables[0].Rows[i]["ShieldID"].ToString());
                    PCCleanupPlus.VirusScanLib.Module.ShieldEvent shieldEvent = new PCCleanupPlus.VirusScanLib.Module.ShieldEvent
                    {
                        EventID = Convert.ToInt32(EventList.Tables[0].Rows[i]["EventID"]),
                        Path = Convert.ToString(EventList.Tables[0].Rows[i]["path"]).ToLower()
                    };
                    shieldEvent.Risk = Convert.ToInt32(EventList.Tables[0].Rows[i]["EventType"]);
                    shieldEvent.ShieldType = shieldType;
                    ShieldActionList.Add(shieldEvent);
                }
                EventList.Clear();
                EventList.Dispose();
            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("{0}|LoadShieldEventList()|Error:{1}", this, ex.Message));
            }
        }
        /// <summary>
        /// The path is lowercased before the try, so a null fPath throws to the caller. A table row
        /// is added on every call, even for a path and shield already stored. The list gets an
        /// entry only when no existing entry has the same path and shield. The new list entry has
        /// no EventID from the table, so RemoveShieldEventUsingID can match it only after
        /// LoadShieldEventList reloads the list.
        /// </summary>
        public bool InsertShieldEvent(pee.pex.eShieldType eShield, int eventType, string fPath)
        {
            bool retVal = false;
            fPath = fPath.ToLower();

            try
            {
                settingsDb.InsertData("shieldevents", new String[] { "ShieldID", "EventType", "Path" }, new byte[] { 2, 2, 1 }, new string[] { ((int)eShield).ToString(), eventType.ToString(), fPath });
                if (ShieldActionList.Count(x => x.Path == fPath && x.ShieldType == eShield) == 0)
                {
                    PCCleanupPlus.VirusScanLib.Module.ShieldEvent shieldEvent = new PCCleanupPlus.VirusScanLib.Module.ShieldEvent
                    {
                        Path = fPath
                    };
                    shieldEvent.Risk = eventType;
                    shieldEvent.ShieldType = eShield;
                    ShieldActionList.Add(shieldEvent);
                }

            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("{0}|InsertShieldEvent()|Error:{1}", this, ex.Message));
            }
            return retVal;
        }
        /// <summary>
        /// Deletes the shield's rows for fPath using a case-insensitive match, then drops list
        /// entries whose Path equals fPath exactly. List paths are lowercase, so a mixed-case fPath
        /// such as C:\X removes the row stored as c:\x but keeps the list entry.
        /// </summary>
        public bool RemoveShieldEvent(pee.pex.eShieldType eShield, string fPath)
        {
            bool retVal = false;
            try
            {
                settingsDb.ExecuteNonQuery(string.Format("delete from shieldevents where lower(path)=lower('{0}') and Shieldid={1}", EscapeSql(fPath), (int)eShield));

                ShieldActionList = ShieldActionList.Where(x => !(x.Path == fPath && x.ShieldType == eShield)).ToList();
            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("{0}|InsertShieldEvent()|Error:{1}", this, ex.Message));
            }
            return retVal;
        }
        /// <summary>
        /// Deletes by EventId and shield, from both the table and the list.
        /// </summary>
        public bool RemoveShieldEventUsingID(pee.pex.eShieldType eShield, int EventID)
        {
            bool retVal = false;
            try
            {
                settingsDb.ExecuteNonQuery(string.Format("delete from shieldevents where EventId={0} and Shieldid={1}", EventID, (int)eShield));
                ShieldActionList = ShieldActionList.Where(x => !(x.EventID == EventID && x.ShieldType == eShield)).ToList();
            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("{0}|InsertShieldEvent()|Error:{1}", this, ex.Message));
            }
            return retVal;
        }
        /// <summary>
        /// Stores LSDate and isLog through the overload below.
        /// </summary>
        public bool SaveLogSendDetails()
        {
            return SaveLogSendDetails(LSDate, isLog);
        }
        /// <summary>
        /// Writes the send date and log flag to the OtherSettings row with the highest SettingId,
        /// or inserts them when GetMax returns 0. It then rewrites the language in the registry, as
        /// SaveGeneralSettings does. The date is stored as lSendDate.ToString(), which is empty for
        /// a null value and culture-formatted otherwise.
        /// </summary>
        public bool SaveLogSendDetails(DateTime? lSendDate, bool IsLog)
        {
            bool retVal = false;
            try
            {
                if (settingsDb.doesTableExist("OtherSettings"))
                {
                    uint setID = settingsDb.GetMax("OtherSettings", "SettingId");
                    if (setID != 0)
                    {
                        settingsDb.ExecuteNonQuery(string.Format("update OtherSettings set LSDate='{0}', isLog={1} where SettingId = {2}",
                            lSendDate.ToString(), Convert.ToInt32(IsLog), setID));
                    }
                    else
                    {
                        settingsDb.InsertData("OtherSettings", new String[] { "LSDate", "isLog" }, new byte[] { 1, 2, 2, 2, 2, 2, 2 }, new string[] { lSendDate.ToString(), IsLog.ToString() });
                    }
                    retVal = true;
                }
                SetLanguageFromRegistry();
            }
            catch (Exception ex)
            {
                retVal = false;
                helper.PC0(string.Format("{0}|SaveGeneralSettings()|Error:{1}", this, ex.Message));
            }
            return retVal;
        }
        /// <summary>
        /// Reads LSdate and isLog from the first row returned, into wkC.gk2.nwz rather than this
        /// instance. The date is converted first. A NULL LSdate, the column default, arrives as
        /// DBNull, and Convert.ToDateTime throws; an empty stored date throws a FormatException.
        /// Either way, isLog is not read.
        /// </summary>
        public void GetLogSendDetails()
        {
            try
            {
                if (settingsDb.doesTableExist("OtherSettings"))
                {
                    DataSet OSets = settingsDb.SelectData("select Cast(LSdate as VarChar) as LSdate, isLog from OtherSettings");
                    if (OSets.Tables[0].Rows.Count > 0)
                    {
                        wkC.gk2.nwz.LSDate = Convert.ToDateTime(OSets.Tables[0].Rows[0]["LSdate"]);
                        wkC.gk2.nwz.isLog = Convert.ToBoolean(OSets.Tables[0].Rows[0]["isLog"]);
                    }
                    OSets.Dispose();
                }
            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("{0}|GetLogSendDetails()|Error:{1}", this, ex.Message));
            }
        }
        /// <summary>
        /// Works out the install state of a file the caller names. pcCleanupFullPath is first set
        /// to the default location: on X64, the CSIDL_PROGRAM_FILESX86 folder plus dirDefaultNew
        /// and filename. The state becomes Installed only when the CurrentUser key registerKeyPath
        /// has a non-empty valueName and the file exists in that folder or at the default location;
        /// otherwise it stays NotInstalled.
        /// </summary>
        public void qm3(out pee.pex.PBInstalledState pcCleanupInstallState, out int Expired, string registerKeyPath,
            string dirDefaultNew, string filename, string valueName, out string pcCleanupFullPath)
        {
            pcCleanupFullPath = string.Empty;
            pcCleanupInstallState = pee.pex.PBInstalledState.NotInstalled;
            Expired = 0;
            try
            {
                if ((AqsZ.LqsN.rqsn() == pee.pex.Platform.X64))
                {
                    pcCleanupFullPath = Path.Combine(AqsZ.LqsN.wqs2(pee.pex.CSIDL.CSIDL_PROGRAM_FILESX86) + "\\" + dirDefaultNew, filename);
                    // When the first path has no file, a second is tried. A folder reading
                    // C:\Program Files (x86) loses "(x86)" and then the trailing space, giving
                    // C:\Program Files.
                    if (File.Exists(pcCleanupFullPath) == false)
                        pcCleanupFullPath = Path.Combine(AqsZ.LqsN.wqs2(pee.pex.CSIDL.CSIDL_PROGRAM_FILES).Replace("(x86)", "").Trim() + "\\" + dirDefaultNew, filename);
                }
                else
                {
                    pcCleanupFullPath = Path.Combine(AqsZ.LqsN.wqs2(pee.pex.CSIDL.CSIDL_PROGRAM_FILES) + "\\" + dirDefaultNew, filename);
                }
                string installedLoc = string.Empty;
                if ((Microsoft.Win32.Registry.CurrentUser.OpenSubKey(registerKeyPath) != null))
                {
                    pcCleanupInstallState = pee.pex.PBInstalledState.NotInstalled;
                    var regKeyVersion = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(registerKeyPath);
                    if (regKeyVersion != null)
                    {
                        installedLoc = Convert.ToString((regKeyVersion).GetValue(valueName, string.Empty));
                        if (!string.IsNullOrEmpty(installedLoc))
                        {
                            if (File.Exists(Path.Combine(installedLoc, filename)))
                            {
                                pcCleanupInstallState = pee.pex.PBInstalledState.Installed;
                            }
                            else if (File.Exists(pcCleanupFullPath))
                            {
                                pcCleanupInstallState = pee.pex.PBInstalledState.Installed;
                            }
                            else
                            {
                                pcCleanupInstallState = pee.pex.PBInstalledState.NotInstalled;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                helper.PC0(string.Format("{0}|GetProductDetails()|Error:{1}", this, ex.Message));
                pcCleanupInstallState = pee.pex.PBInstalledState.NotInstalled;
            }
        }

        /// <summary>
        /// The predicates compare a task name case-insensitively with the field's value at the time
        /// of the call, so they follow any change the AddInStartupList overloads made to
        /// startupTaskName.
        /// </summary>
        private bool CheckIfUserAccessRightExists(Task sTask)
        {
            return sTask.Name.ToLower() == startupTaskName.ToLower();
        }
        private bool CheckIfUserAccessRightExistsWithException(Task sTask)
        {
            return sTask.Name.ToLower() == startupTaskName.ToLower();
        }
        private bool CheckIfUserAccessRightExistsWithDelay(Task sTask)
        {
            return sTask.Name.ToLower() == startupTaskName.ToLower();
        }
        /// <summary>
        /// Matches secondaryTaskName, which does not change after the constructor.
        /// </summary>
        private bool CheckIfUserAccessRightExistsForDRDLW(Task sTask)
        {
            return sTask.Name.ToLower() == secondaryTaskName.ToLower();
        }
    }
}
