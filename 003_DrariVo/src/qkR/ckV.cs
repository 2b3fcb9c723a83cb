/*
 * Keeps the application's settings in a SQLite file named Settings.db and in the registry, and
 * mirrors them into fields exposed through getter and setter pairs. The constructor creates the
 * file and any missing tables with seed rows, applies defaults, then loads proxy settings, shield
 * states and shield events. Other methods read or write scan history, scan options, general
 * options, language, proxy and shield data when called. A second group installs or removes startup
 * entries, trying a Task Scheduler logon task first and falling back to a value under the machine
 * Run key. Some state is shared through static members of gVH, such as gVH.wv3 for scan options
 * and gVH.n8u for the exit flag.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Principal;
using System.Windows.Forms;
using AVo;
using hPGs;
using IPAP;
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;
using O0X;
using PPUd;
using QPzH;
using qii;
using xa1;
using XiS;
using Application = System.Windows.Forms.Application;
using CSIDL = p6u.m6y.CSIDL;
using eScanType = p6u.m6y.eScanType;
using eShieldType = p6u.m6y.eShieldType;
using PBInstalledState = p6u.m6y.PBInstalledState;
using Platform = p6u.m6y.Platform;
using Trigger = Microsoft.Win32.TaskScheduler.Trigger;

namespace qkR
{
    /// <summary>
    /// Nearly every public method catches all exceptions and logs them through utility.nKb. A
    /// failure therefore shows up as a default return value such as false, 0, null or an empty
    /// DataSet, or as fields left unchanged, rather than as a thrown exception. Callers have to
    /// check those return values.
    /// </summary>
    public class ckV
    {
        /// <summary>
        /// List of LPAW entries that is read and replaced through Bft and NfA. The constructor
        /// starts it empty, and no method in this class adds to it.
        /// </summary>
        private List<LPAW> itemList;

        /// <summary>
        /// The proxy fields are filled by Ek7 from the proxyserversettings row and read by qkA to
        /// build a WebProxy. Ek7 resets them to their defaults before every read. A value set
        /// through the setters therefore lasts only until the next Ek7 or qkA call.
        /// </summary>
        private bool useProxy;

        private bool proxyAuthentication;

        private bool autoDetectProxy;

        private string proxyAddress;

        private int proxyPort;

        private string userName;

        /// <summary>
        /// Holds the proxy password exactly as read from the password column of
        /// proxyserversettings. It is passed unchanged into a NetworkCredential by qkA when proxy
        /// authentication is on.
        /// </summary>
        private string password;

        /// <summary>
        /// The two shield flags are set by WkG from the shieldmaster rows. Both are forced to false
        /// when both gVH.QEIS checks return true.
        /// </summary>
        private bool hostFileShieldEnabled;

        private bool homePageShieldEnabled;

        /// <summary>
        /// In-memory copy of the shieldevents table. The constructor fills it through qki, and Bkc,
        /// fkQ and dkh keep it in step with their table changes. fkQ and dkh replace the list
        /// object rather than editing it, so a reference taken earlier through Ef9 goes stale after
        /// those calls.
        /// </summary>
        private List<mi6> shieldEvents;

        /// <summary>
        /// Database wrapper for Settings.db. The constructor points it at the file with eaM and
        /// later gives it a fresh connection built from dak(). gkw builds its own aaO on the same
        /// connection string instead of using this one.
        /// </summary>
        private aaO database;

        /// <summary>
        /// Supplies the folder that holds Settings.db (vKY), the folder joined to bare log names in
        /// gkw (pKK), and the logging call nKb used in every catch block that logs.
        /// </summary>
        private M0N utility;

        /// <summary>
        /// ePU7 decides whether Task Scheduler is tried at all. bPUN is applied to each new task
        /// definition before it is registered, and its return value becomes the result of the
        /// task-creation methods.
        /// </summary>
        private QPUZ taskHelper;

        /// <summary>
        /// Run subkey path, opened under both LocalMachine and CurrentUser. Each startup value
        /// written here is the quoted executable path followed by a space and an argument string.
        /// </summary>
        private string runKeyPath;

        /// <summary>
        /// Relative to HKEY_CLASSES_ROOT, this is the shell key whose verbs apply to files of every
        /// type. rka adds a verb below it and Dkl removes that verb.
        /// </summary>
        private string shellKeyPath;

        /// <summary>
        /// Name used for both the scheduled task and the Run value. It starts as gVH.HwN, but dkx
        /// and kkZ reassign it. Later calls to Wko, Rkd or gkH therefore act on whichever name was
        /// set most recently.
        /// </summary>
        private string startupEntryName;

        /// <summary>
        /// Fixed at gVH.CwX by the constructor. zkN removes the task and the Run values that carry
        /// this name.
        /// </summary>
        private string secondaryEntryName;

        /// <summary>
        /// The option flags from here down mirror the OtherSettings row. Bkg copies the stored
        /// values into them, and SaveGeneralSettings writes them back as 0 or 1 integers.
        /// </summary>
        private bool autoScan;

        private bool autoUpdate;

        /// <summary>
        /// Stored in the langPref column. The constructor default and the seed row inserted when
        /// the table is created both use 33.
        /// </summary>
        private int languagePreference;

        /// <summary>
        /// The language id and code are read from or written to the lang registry subkey by mkK,
        /// YkF and Qkp. Qkp replaces an empty code with en before saving.
        /// </summary>
        private int languageId;

        private string languageCode;

        private bool autoLaunch;

        private bool autoTrayNags;

        private bool eventNags;

        private bool scanCompressedFile;

        private bool exitOnClose;

        private bool autoSendLogs;

        /// <summary>
        /// Stored in the isLog and LSdate columns of OtherSettings. SfW writes them and cfP reads
        /// them back, although cfP loads them into gVH.fvJ rather than into this instance.
        /// </summary>
        private bool isLogSent;

        private DateTime lastSendDate;

        public bool bfU()
        {
            return useProxy;
        }

        public void vfT(bool value)
        {
            useProxy = value;
        }

        public bool Yfr()
        {
            return proxyAuthentication;
        }

        public void rfe(bool value)
        {
            proxyAuthentication = value;
        }

        public bool Ff2()
        {
            return autoDetectProxy;
        }

        public void sfB(bool value)
        {
            autoDetectProxy = value;
        }

        public string BfR()
        {
            string text = proxyAddress;
            return text;
        }

        public void lfw(string value)
        {
            proxyAddress = value;
        }

        public int Pfv()
        {
            int num = proxyPort;
            return num;
        }

        public void gfq(int value)
        {
            proxyPort = value;
        }

        public string UserName
        {
            get
            {
                string text = userName;
                return text;
            }
            set
            {
                userName = value;
            }
        }

        public string sfJ()
        {
            string text = password;
            return text;
        }

        public void lf3(string value)
        {
            password = value;
        }

        public bool PfM()
        {
            return hostFileShieldEnabled;
        }

        public void bf0(bool value)
        {
            hostFileShieldEnabled = value;
        }

        public bool IfF()
        {
            return homePageShieldEnabled;
        }

        public void ufp(bool value)
        {
            homePageShieldEnabled = value;
        }

        public List<mi6> Ef9()
        {
            List<mi6> result = shieldEvents;
            return result;
        }

        public void Ufn(List<mi6> value)
        {
            shieldEvents = value;
        }

        public bool AutoScan
        {
            get
            {
                return autoScan;
            }
            set
            {
                autoScan = value;
            }
        }

        public bool AutoLaunch
        {
            get
            {
                return autoLaunch;
            }
            set
            {
                autoLaunch = value;
            }
        }

        public bool Mf6()
        {
            return autoTrayNags;
        }

        public void tfS(bool value)
        {
            autoTrayNags = value;
        }

        public bool EventNags
        {
            get
            {
                return eventNags;
            }
            set
            {
                eventNags = value;
            }
        }

        public bool AutoUpdate
        {
            get
            {
                return autoUpdate;
            }
            set
            {
                autoUpdate = value;
            }
        }

        public int mfH()
        {
            int num = languagePreference;
            return num;
        }

        public void bfo(int value)
        {
            languagePreference = value;
        }

        public bool ExitOnClose
        {
            get
            {
                return exitOnClose;
            }
            set
            {
                // Besides setting the field, the setter copies the value into the static gVH.n8u.
                // Code that reads that flag sees the change without holding this instance. Bkg
                // loads the stored value through this property, so loading also updates gVH.n8u.
                ckV settings = this;
                bool flag = value;
                bool exitFlag = flag;
                settings.exitOnClose = flag;
                gVH.n8u = exitFlag;
            }
        }

        public List<LPAW> Bft()
        {
            List<LPAW> result = itemList;
            return result;
        }

        public void NfA(List<LPAW> value)
        {
            itemList = value;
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

        public bool AutoSendLogs
        {
            get
            {
                return autoSendLogs;
            }
            set
            {
                autoSendLogs = value;
            }
        }

        public string mfQ()
        {
            string text = languageCode;
            return text;
        }

        public void Jfh(string value)
        {
            languageCode = value;
        }

        public int ziW()
        {
            int num = languageId;
            return num;
        }

        public void fiP(int value)
        {
            languageId = value;
        }

        public bool aib()
        {
            return isLogSent;
        }

        public void Bi5(bool value)
        {
            isLogSent = value;
        }

        public DateTime Riu()
        {
            DateTime result = lastSendDate;
            return result;
        }

        public void riU(DateTime value)
        {
            lastSendDate = value;
        }

        public ckV()
        {
            itemList = new List<LPAW>();
            shieldEvents = new List<mi6>();
            database = new aaO();
            utility = new M0N();
            taskHelper = new QPUZ();
            runKeyPath = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";
            shellKeyPath = "*\\shell";
            // Both entry names are read from gVH when the object is built. Later changes to
            // gVH.HwN take effect only where a method assigns startupEntryName again, as dkx does.
            startupEntryName = gVH.HwN;
            secondaryEntryName = gVH.CwX;
            // Every setup and load step below sits in one try block with an empty catch. If one
            // table creation throws, the later tables are not created and the loads at the end are
            // skipped. The object is still returned, holding only the field defaults assigned
            // above.
            try
            {
                string text = Path.Combine(utility.vKY(), "Settings.db");
                // CreateFile is called only when the file is missing. An existing settings file
                // and the data in it are therefore kept across runs.
                if (!File.Exists(text))
                {
                    System.Data.SQLite.SQLiteConnection.CreateFile(text);
                }
                // eaM receives the file path before any lac() call, so the connection checked
                // below belongs to this file.
                database.eaM(text);
                // The open-state check is repeated before each schema query so GetSchema always
                // runs on an open connection, whatever state the previous dat call left it in.
                if (database.lac().State == System.Data.ConnectionState.Closed)
                {
                    database.lac().Open();
                }
                // GetSchema("Tables") returns a DataTable describing the database's tables. Select
                // filters it by Table_Name, and zero matching rows means the table still has to be
                // created.
                if (database.lac().GetSchema("Tables").Select("Table_Name = 'LastScanLog'").Length == 0)
                {
                    // LastScanLog holds one row per scan log file. Each row stores the scan date,
                    // fixed and found counts, log path, database version, threat level, objects
                    // scanned and elapsed time as text. gkw writes these rows and Pkm and YkO read
                    // them.
                    database.dat("CREATE TABLE IF NOT EXISTS [LastScanLog] ( [ScanID] integer PRIMARY KEY ASC AUTOINCREMENT,[ScanDate] datetime , [TotalFixedCount] int default 0,TotalProblemFound int, logpath varchar(255) ,DbVersion int,ThreatLevel int default 0,ObjectScanned int default 0, TimeElapsed varchar(50)) ;");
                }
                if (database.lac().State == System.Data.ConnectionState.Closed)
                {
                    database.lac().Open();
                }
                if (database.lac().GetSchema("Tables").Select("Table_Name = 'ScanSettings'").Length == 0)
                {
                    // ScanSettings stores the scan type and five include flags as integers. HkM
                    // keeps a single row here, updating it when it exists and inserting it
                    // otherwise.
                    database.dat("CREATE TABLE IF NOT EXISTS [ScanSettings] ( [SettingID] integer PRIMARY KEY ASC AUTOINCREMENT,[ScanType] int , [ScanFile] int,[ScanRegistry] int,[ScanCookies] int,[ScanMemory] int ,[ScanWindowsSettings] int);");
                }
                if (database.lac().State == System.Data.ConnectionState.Closed)
                {
                    database.lac().Open();
                }
                if (database.lac().GetSchema("Tables").Select("Table_Name = 'CustomScanPaths'").Length == 0)
                {
                    // The custom and deep path tables share one layout: an id, a path and an
                    // IsActive flag that defaults to 1. YkJ reads columns 1 and 2 by position, so
                    // the column order here matters to it.
                    database.dat("CREATE TABLE IF NOT EXISTS [CustomScanPaths] ( [CScanId] integer PRIMARY KEY ASC AUTOINCREMENT,[FilePath] varchar(255), [IsActive] int default 1);");
                }
                if (database.lac().State == System.Data.ConnectionState.Closed)
                {
                    database.lac().Open();
                }
                if (database.lac().GetSchema("Tables").Select("Table_Name = 'DeepScanPaths'").Length == 0)
                {
                    database.dat("CREATE TABLE IF NOT EXISTS [DeepScanPaths] ( [CScanId] integer PRIMARY KEY ASC AUTOINCREMENT,[FilePath] varchar(255), [IsActive] int default 1);");
                }
                if (database.lac().State == System.Data.ConnectionState.Closed)
                {
                    database.lac().Open();
                }
                if (database.lac().GetSchema("Tables").Select("Table_Name = 'OtherSettings'").Length == 0)
                {
                    // OtherSettings is created together with one seed row whose langPref is 33 and
                    // whose other columns take their defaults. The update methods that look up a
                    // SettingId then find a row to update, instead of inserting a first row.
                    database.dat(string.Concat(new object[]
                    {
                        "CREATE TABLE IF NOT EXISTS [OtherSettings] ( [SettingId] integer PRIMARY KEY ASC AUTOINCREMENT,autoscan int default 0, autoupdate int default 1, autolaunch int default 1,ScanCompressedFile int default 0 , ExitOnClose int default 1, langPref int, autosendlogs int default 1, LSdate datetime default null, isLog int default 0,autoTrayNags int default 1,eventNags int default 1);insert into OtherSettings(langPref) values(",
                        33,
                        ");"
                    }));
                }
                if (database.lac().State == System.Data.ConnectionState.Closed)
                {
                    database.lac().Open();
                }
                if (database.lac().GetSchema("Tables").Select("Table_Name = 'proxyserversettings'").Length == 0)
                {
                    // port is a text column. Ek7 treats an empty port as 0, and ykt writes the
                    // number into it.
                    database.dat("CREATE TABLE IF NOT EXISTS [proxyserversettings] ( [settingid] integer PRIMARY KEY ASC AUTOINCREMENT,useproxyserver int default 0, auto_detect_ie int default 1, ipaddress varchar(100) ,port varchar(100)  , proxy_authentication int default 0, username varchar(255),password varchar(255))");
                }
                if (database.lac().State == System.Data.ConnectionState.Closed)
                {
                    database.lac().Open();
                }
                if (database.lac().GetSchema("Tables").Select("Table_Name = 'shieldevents'").Length == 0)
                {
                    // Holds one row per remembered path per shield. EventType 1 or 0 is turned
                    // into allow or block labels by gkf.
                    database.dat("CREATE TABLE IF NOT EXISTS [shieldevents] ( [eventid] integer PRIMARY KEY ASC AUTOINCREMENT,ShieldId int , EventType int, path varchar(255))");
                }
                if (database.lac().State == System.Data.ConnectionState.Closed)
                {
                    database.lac().Open();
                }
                if (database.lac().GetSchema("Tables").Select("Table_Name = 'shieldmaster'").Length == 0)
                {
                    string[] parts = new string[5];
                    // Seeds two rows, with ids 1 and 2, named after the HostFileMonitor and
                    // IEHomePageMonitor members and both enabled. WkG parses ShieldId back into
                    // eShieldType, and its switch recognises an id only if it equals the numeric
                    // value of one of those members.
                    parts[0] = "CREATE TABLE IF NOT EXISTS [shieldmaster] ( [ShieldId] integer ,ShieldName varchar(255),isenabled int default 1); insert into shieldmaster values(1,'";
                    eShieldType shieldType = eShieldType.HostFileMonitor;
                    parts[1] = shieldType.ToString();
                    parts[2] = "',1); insert into shieldmaster values(2,'";
                    shieldType = eShieldType.IEHomePageMonitor;
                    parts[3] = shieldType.ToString();
                    parts[4] = "',1);";
                    database.dat(string.Concat(parts));
                }
                // The setup connection is closed, and WlV is then assigned a new SQLiteConnection
                // built from the connection string returned by dak().
                if (database.lac().State == System.Data.ConnectionState.Open)
                {
                    database.lac().Close();
                }
                database.WlV = new System.Data.SQLite.SQLiteConnection(database.dak());
                // These defaults are applied before any stored OtherSettings values are read. The
                // constructor does not call Bkg, so they stay in effect until a caller loads the
                // saved row.
                AutoScan = false;
                AutoUpdate = true;
                AutoLaunch = false;
                tfS(true);
                bfo(33);
                Bi5(false);
                // Loads the proxy settings, then the shield enabled states, then the shield event
                // list. qki appends to shieldEvents, so it depends on the list created at the top
                // of the constructor.
                Ek7();
                WkG();
                qki();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Records a finished scan in LastScanLog. It inserts a row for a new log path or updates
        /// the row that already has that path, then prunes history once there are more than 20
        /// rows. Bare names are completed first: a name with no backslash goes into the pKK folder,
        /// and a name with no extension gets .xml, so scan1 becomes that folder plus scan1.xml. The
        /// path is lowercased for both lookup and storage, so matching is case-insensitive.
        /// </summary>
        public void gkw(string logPath, int problemCount, int fixedCount, bool updateFixedCount, int threatLevel, int objectsScanned, string timeElapsed)
        {
            aaO aaO = null;
            try
            {
                // Uses a separate aaO built on the same connection string from dak(). The
                // reference is cleared in finally.
                aaO = new aaO(database.dak());
                string text = logPath;
                if (!text.Contains("\\"))
                {
                    text = Path.Combine(utility.pKK(), text);
                }
                if (string.IsNullOrEmpty(Path.GetExtension(text)))
                {
                    text += ".xml";
                }
                // The value returned by TaD is used as the ScanID of the matching row. Zero means
                // no row exists for this path yet; AUTOINCREMENT ids start at 1, so a real row
                // never has id 0.
                uint num = aaO.TaD(string.Format("select ScanID from LastScanLog where lower(LogPath) ='{0}'", EscapeSqlValue(text.ToLower())));
                if (num == 0u)
                {
                    // The type codes run parallel to the column names. In this file, 1 goes with
                    // text columns and 2 with integer columns. DbVersion comes from gVH.P8V, and
                    // the date is stored as DateTime.Now.ToString() in the current culture's
                    // format.
                    aaO.Gao("LastScanLog", new[]
                    {
                        "ScanDate",
                        "TotalProblemFound",
                        "TotalFixedCount",
                        "LogPath",
                        "DbVersion",
                        "ThreatLevel",
                        "ObjectScanned",
                        "TimeElapsed"
                    }, new byte[]
                    {
                        1,
                        2,
                        2,
                        1,
                        2,
                        2,
                        2,
                        1
                    }, new[]
                    {
                        DateTime.Now.ToString(),
                        problemCount.ToString(),
                        fixedCount.ToString(),
                        text.ToLower(),
                        gVH.P8V.ToString(),
                        threatLevel.ToString(),
                        objectsScanned.ToString(),
                        timeElapsed
                    });
                }
                else
                {
                    utility.nKb("update data");
                    // When the same log is scanned again, fixedCount is added to the stored total
                    // if updateFixedCount is true, so a stored 5 plus 3 gives 8; otherwise 0 is
                    // added. The other columns are overwritten. Placeholders follow the array
                    // order, so {2} is the ScanID and {3} is the increment.
                    aaO.dat(string.Format("update LastScanLog set TotalFixedCount= TotalFixedCount + {3} ,TotalProblemFound={0}, ScanDate='{1}', DbVersion={4},ThreatLevel={5},ObjectScanned={6},TimeElapsed='{7}'  where ScanID={2}", new object[]
                    {
                        problemCount,
                        DateTime.Now.ToString(),
                        num,
                        updateFixedCount ? fixedCount.ToString() : "0",
                        gVH.P8V,
                        threatLevel,
                        objectsScanned,
                        EscapeSqlValue(timeElapsed)
                    }));
                }
                utility.nKb("update arm");
                int num2 = Convert.ToInt32(gk8());
                num2 += fixedCount;
                // Pruning has its own try block. A failure while deleting files or rows is logged,
                // but the insert or update above is kept.
                try
                {
                    utility.nKb("delete last scan log");
                    // The value returned by TaS is compared with 20 as the row count. Pruning
                    // happens only when there are more than 20 rows.
                    uint num3 = aaO.TaS("LastScanLog", "ScanID");
                    if (num3 > 20u)
                    {
                        uint num4 = num3 - 20u;
                        List<int> list = new List<int>();
                        // In SQLite, LIMIT 1,n skips one row and then takes n rows. With 23 rows,
                        // num4 is 3, so the three rows that follow the lowest ScanID are selected.
                        System.Data.DataSet dataSet = aaO.qaa("select scanid,LogPath from LastScanLog order by ScanID limit 1," + num4 + " ");
                        for (int index = 0; index < dataSet.Tables[0].Rows.Count; index++)
                        {
                            string text2 = dataSet.Tables[0].Rows[index]["LogPath"].ToString();
                            list.Add(Convert.ToInt32(dataSet.Tables[0].Rows[index]["ScanID"]));
                            // Each selected log file is deleted from disk if it exists, and its
                            // ScanID is collected so that all the rows are removed in one
                            // statement.
                            if (File.Exists(text2))
                            {
                                File.Delete(text2);
                            }
                        }
                        if (list.Count > 0)
                        {
                            // The collected ids are joined with commas, so ids 2, 3 and 4 produce
                            // "in (2,3,4)". The count check avoids running an empty IN list.
                            aaO.dat("delete from LastScanLog where scanid in (" + string.Join(",", list.Select(x => x.ToString()).ToArray()) + ")");
                        }
                        list.Clear();
                        list = null;
                    }
                }
                catch (Exception ex)
                {
                    utility.nKb(string.Format("{0}|unable to delete logs|SaveLastScanLogDetails(LogPath,TotalProblemFound,TotalFixedCount)|Error:{1}", this, ex.Message));
                }
                utility.nKb("deleted last scan log");
            }
            catch (Exception ex2)
            {
                utility.nKb(string.Format("{0}|SaveLastScanLogDetails(LogPath,TotalProblemFound,TotalFixedCount)|Error:{1}", this, ex2.Message));
            }
            finally
            {
                aaO = null;
            }
        }

        public uint gk8()
        {
            uint result = 0u;
            try
            {
            }
            catch (Exception ex)
            {
                utility.nKb(string.Format("{0}|GetTotalCleanItemsCountARM()|Error:{1}", this, ex.Message));
            }
            return result;
        }

        /// <summary>
        /// Sums TotalFixedCount over every LastScanLog row through TaD. If the query throws, the
        /// error is logged and 0 is returned.
        /// </summary>
        public uint zkv()
        {
            uint result = 0u;
            try
            {
                result = database.TaD("select sum(TotalFixedCount) as TotalFixedCount from LastScanLog");
            }
            catch (Exception ex)
            {
                utility.nKb(string.Format("{0}|GetTotalCleanItemsCount()|Error:{1}", this, ex.Message));
            }
            return result;
        }

        /// <summary>
        /// Passes an empty path, so Pkm falls back to the newest scan row.
        /// </summary>
        public nif Hkq()
        {
            nif result = Pkm(string.Empty);
            return result;
        }

        /// <summary>
        /// Builds a scan summary. Its fields start at "not scanned yet" defaults, with the
        /// localized IDS_NOTSCAN_YET text and zero counts. These defaults are returned unchanged
        /// when the table is empty, when no row matches, or when an error occurs after the object
        /// has been created.
        /// </summary>
        public nif Pkm(string logPath)
        {
            nif summary = null;
            try
            {
                summary = new nif();
                summary.Tcy(0);
                summary.Liz(0);
                summary.scE(BPGj.LoadString("IDS_NOTSCAN_YET"));
                summary.TotalFixedCount = 0;
                summary.gcV(0);
                summary.LogPath = string.Empty;
                summary.DbVersion = 0;
                summary.tcr(0);
                summary.ObjectScanned = 0;
                summary.TimeElapsed = string.Empty;
                // The default clause picks the row with the highest ScanID. A non-empty logPath
                // replaces it with an exact path match that is case-insensitive because both sides
                // are lowercased.
                string text = " order by ScanID desc Limit 1";
                if (!string.IsNullOrEmpty(logPath))
                {
                    text = " where lower(LogPath)='" + EscapeSqlValue(logPath.ToLower()) + "'";
                }
                // The TaS result is checked for zero before querying, so an empty table skips the
                // query and the defaults are kept.
                if (database.TaS("LastScanLog", "TotalProblemFound") != 0u)
                {
                    // ScanDate is cast to text here so that DateTime.Parse can read it below.
                    System.Data.DataSet dataSet = database.qaa("select LogPath, Cast(ScanDate as VarChar) as ScanDate, sum(TotalFixedCount) as SumTotalFixedCount,TotalFixedCount , TotalProblemFound,DbVersion,ThreatLevel,objectscanned,timeelapsed  from LastScanLog " + text);
                    if (dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
                    {
                        summary.Liz(Convert.ToInt32(dataSet.Tables[0].Rows[0]["TotalProblemFound"]));
                        // The date is shown with ToLongDateString, which formats it in the current
                        // culture and replaces the "not scanned yet" text.
                        summary.scE(DateTime.Parse(dataSet.Tables[0].Rows[0]["ScanDate"].ToString()).ToLongDateString());
                        summary.TotalFixedCount = Convert.ToInt32(gk8());
                        summary.gcV(Convert.ToInt32(dataSet.Tables[0].Rows[0]["TotalFixedCount"]));
                        summary.LogPath = Convert.ToString(dataSet.Tables[0].Rows[0]["LogPath"]);
                        summary.DbVersion = Convert.ToInt32(dataSet.Tables[0].Rows[0]["DbVersion"]);
                        summary.tcr(Convert.ToInt32(dataSet.Tables[0].Rows[0]["ThreatLevel"]));
                        summary.ObjectScanned = Convert.ToInt32(dataSet.Tables[0].Rows[0]["objectscanned"]);
                        summary.TimeElapsed = Convert.ToString(dataSet.Tables[0].Rows[0]["timeelapsed"]);
                        // Any positive Oih() gives Tcy status 1, whatever gcB() holds. Zero or
                        // less gives status 2, with the threat level reset to 0. When no row is
                        // loaded, the status stays at its initial 0.
                        if (summary.Oih() > 0)
                        {
                            summary.tcr(Convert.ToInt32(dataSet.Tables[0].Rows[0]["ThreatLevel"]));
                            if (summary.Oih() > summary.gcB())
                            {
                                summary.Tcy(1);
                            }
                            else
                            {
                                summary.Tcy(1);
                            }
                        }
                        else
                        {
                            summary.tcr(0);
                            summary.Tcy(2);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                utility.nKb(string.Format("{0}|ShowLastScanLogDetails()|Error:{1}", this, ex.Message));
            }
            nif result = summary;
            return result;
        }

        /// <summary>
        /// Returns every scan row, newest first. TotalProblemFound is reported as found plus fixed,
        /// so 4 found and 6 fixed shows as 10. On error the empty DataSet created above is
        /// returned, not null.
        /// </summary>
        public System.Data.DataSet YkO()
        {
            System.Data.DataSet result = new System.Data.DataSet();
            try
            {
                result = database.qaa("select LogPath, Cast(ScanDate as VarChar) as ScanDate, TotalFixedCount , (TotalFixedCount + TotalProblemFound) as TotalProblemFound,DbVersion  from LastScanLog order by ScanID desc");
            }
            catch (Exception ex)
            {
                utility.nKb(string.Format("{0}|ShowLastScanLogDetails()|Error:{1}", this, ex.Message));
            }
            return result;
        }

        /// <summary>
        /// Deletes the history row first and then the file. A missing file is not an error. True
        /// means neither step threw. The path match is case-insensitive because both sides are
        /// lowercased.
        /// </summary>
        public bool kk1(string logPath)
        {
            bool result = false;
            try
            {
                database.dat(string.Format("delete from LastScanLog where lower(logpath)='{0}'", EscapeSqlValue(logPath.ToLower())));
                if (File.Exists(logPath))
                {
                    File.Delete(logPath);
                }
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                utility.nKb(string.Format("{0}|DeleteLog({2})|Error:{1}", this, ex.Message, logPath));
            }
            return result;
        }

        /// <summary>
        /// Replaces the shared path list in gVH.wv3 with the rows of CustomScanPaths when the type
        /// is CustomScan, and with DeepScanPaths for any other type. Column 1 is read as the path
        /// and column 2 as the active flag, by position. An empty table still replaces the list
        /// with an empty one.
        /// </summary>
        public void YkJ(eScanType scanType)
        {
            try
            {
                string text = (scanType == eScanType.CustomScan) ? "CustomScanPaths" : "DeepScanPaths";
                System.Data.DataSet dataSet = database.qaa("select * from " + text);
                if (dataSet.Tables.Count > 0)
                {
                    gVH.wv3.Lku(new List<KeyValuePair<string, int>>());
                    for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
                    {
                        gVH.wv3.Tky().Add(new KeyValuePair<string, int>(dataSet.Tables[0].Rows[i][1].ToString(), Convert.ToInt32(dataSet.Tables[0].Rows[i][2])));
                    }
                }
                dataSet.Dispose();
            }
            catch (Exception ex)
            {
                utility.nKb(string.Format("{0}|GetCustomScanPathList()|Error:{1}", this, ex.Message));
            }
        }

        /// <summary>
        /// Copies the single ScanSettings row into gVH.wv3. ScanType is stored as its numeric
        /// value, and Enum.Parse on that number text yields the member with that value. Only
        /// CustomScan and DeepScan then load their path lists through YkJ. A missing table, as
        /// reported by FaN, leaves gVH.wv3 untouched.
        /// </summary>
        public void jk3()
        {
            try
            {
                if (database.FaN("ScanSettings"))
                {
                    System.Data.DataSet dataSet = database.qaa("select * from ScanSettings");
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        gVH.wv3.ScanCookies = Convert.ToBoolean(dataSet.Tables[0].Rows[0]["ScanCookies"]);
                        gVH.wv3.EGi(Convert.ToBoolean(dataSet.Tables[0].Rows[0]["ScanFile"]));
                        gVH.wv3.ScanMemory = Convert.ToBoolean(dataSet.Tables[0].Rows[0]["ScanMemory"]);
                        gVH.wv3.ScanRegistry = Convert.ToBoolean(dataSet.Tables[0].Rows[0]["ScanRegistry"]);
                        gVH.wv3.ScanWindowsSettings = Convert.ToBoolean(dataSet.Tables[0].Rows[0]["ScanWindowsSettings"]);
                        gVH.wv3.ScanType = (eScanType)Enum.Parse(typeof(eScanType), dataSet.Tables[0].Rows[0]["ScanType"].ToString());
                        // flag ends up true for CustomScan or DeepScan and false for every other
                        // scan type.
                        bool flag;
                        if (gVH.wv3.ScanType != eScanType.CustomScan)
                        {
                            eScanType scanType = gVH.wv3.ScanType;
                            flag = (scanType == eScanType.DeepScan);
                        }
                        else
                        {
                            flag = true;
                        }
                        if (flag)
                        {
                            YkJ(gVH.wv3.ScanType);
                        }
                    }
                    dataSet.Dispose();
                }
            }
            catch (Exception ex)
            {
                utility.nKb(string.Format("{0}|GetCustomScanSettings()|Error:{1}", this, ex.Message));
            }
        }

        /// <summary>
        /// Saves the scan options together with the path list for the current scan type.
        /// </summary>
        public bool dkY()
        {
            return HkM(true);
        }

        /// <summary>
        /// Writes the scan options in gVH.wv3 into ScanSettings. If TaS reports rows, it updates
        /// the row whose id VaZ returns; otherwise it inserts the first row. ScanType is written as
        /// its byte value so that jk3 can parse the number back. Returns true only if nothing
        /// threw.
        /// </summary>
        public bool HkM(bool savePaths)
        {
            bool result = false;
            try
            {
                if (database.TaS("ScanSettings", "SettingID") != 0u)
                {
                    uint num = database.VaZ("ScanSettings", "SettingID");
                    database.YaX("ScanSettings", new[]
                    {
                        "ScanType",
                        "ScanFile",
                        "ScanRegistry",
                        "ScanCookies",
                        "ScanMemory",
                        "ScanWindowsSettings"
                    }, new byte[]
                    {
                        2,
                        2,
                        2,
                        2,
                        2,
                        2
                    }, new[]
                    {
                        ((byte)gVH.wv3.ScanType).ToString(),
                        gVH.wv3.aGf().ToString(),
                        gVH.wv3.ScanRegistry.ToString(),
                        gVH.wv3.ScanCookies.ToString(),
                        gVH.wv3.ScanMemory.ToString(),
                        gVH.wv3.ScanWindowsSettings.ToString()
                    }, "Settingid=@SettingId", new[]
                    {
                        "SettingId"
                    }, new byte[]
                    {
                        2
                    }, new[]
                    {
                        num.ToString()
                    });
                }
                else
                {
                    database.Gao("ScanSettings", new[]
                    {
                        "ScanType",
                        "ScanFile",
                        "ScanRegistry",
                        "ScanCookies",
                        "ScanMemory",
                        "ScanWindowsSettings"
                    }, new byte[]
                    {
                        2,
                        2,
                        2,
                        2,
                        2,
                        2
                    }, new[]
                    {
                        ((byte)gVH.wv3.ScanType).ToString(),
                        gVH.wv3.aGf().ToString(),
                        gVH.wv3.ScanRegistry.ToString(),
                        gVH.wv3.ScanCookies.ToString(),
                        gVH.wv3.ScanMemory.ToString(),
                        gVH.wv3.ScanWindowsSettings.ToString()
                    });
                }
                // With savePaths set, the list for the current scan type is rewritten: every row
                // is deleted, then each pair in gVH.wv3.Tky() is inserted, so removed entries do
                // not survive. A scan type other than custom or deep leaves both path tables
                // unchanged.
                if (savePaths)
                {
                    if (gVH.wv3.ScanType == eScanType.CustomScan)
                    {
                        database.dat("delete from CustomScanPaths");
                        using (List<KeyValuePair<string, int>>.Enumerator enumerator = gVH.wv3.Tky().GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                KeyValuePair<string, int> current = enumerator.Current;
                                database.Gao("CustomScanPaths", new[]
                                {
                                    "FilePath",
                                    "IsActive"
                                }, new byte[]
                                {
                                    1,
                                    2
                                }, new[]
                                {
                                    current.Key,
                                    current.Value.ToString()
                                });
                            }
                        }
                    }
                    if (gVH.wv3.ScanType == eScanType.DeepScan)
                    {
                        database.dat("delete from DeepScanPaths");
                        using (List<KeyValuePair<string, int>>.Enumerator enumerator2 = gVH.wv3.Tky().GetEnumerator())
                        {
                            while (enumerator2.MoveNext())
                            {
                                KeyValuePair<string, int> current2 = enumerator2.Current;
                                database.Gao("DeepScanPaths", new[]
                                {
                                    "FilePath",
                                    "IsActive"
                                }, new byte[]
                                {
                                    1,
                                    2
                                }, new[]
                                {
                                    current2.Key,
                                    current2.Value.ToString()
                                });
                            }
                        }
                    }
                }
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                utility.nKb(string.Format("{0}|SaveCustomScanSettings()|Error:{1}", this, ex.Message));
            }
            return result;
        }

        /// <summary>
        /// Returns all OtherSettings rows, newest first. It returns null when FaN reports the table
        /// missing or when the query throws, so callers must handle null.
        /// </summary>
        public System.Data.DataSet Sk0()
        {
            System.Data.DataSet result = null;
            try
            {
                if (database.FaN("OtherSettings"))
                {
                    result = database.qaa("select * from OtherSettings order by SettingId desc");
                }
            }
            catch (Exception ex)
            {
                utility.nKb(string.Format("{0}|SaveGeneralSettings()|Error:{1}", this, ex.Message));
            }
            return result;
        }

        /// <summary>
        /// Looks for a PBLangId value under the lang subkey of gVH.PwF(), first in LocalMachine and
        /// then in CurrentUser, with a CurrentUser hit overriding LocalMachine. On a hit it passes
        /// both PB value names to gVH.IvY's NzZ and AzH for the lang section, stores the id and
        /// code, and returns true. Otherwise the fields are left untouched and it returns false.
        /// </summary>
        public bool mkK()
        {
            bool result = false;
            string text = "en";
            int num = 0;
            try
            {
                // The LocalMachine read has its own empty catch, so an error there, such as
                // missing read access, still lets the CurrentUser check run.
                try
                {
                    RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(gVH.PwF() + "\\lang", false);
                    if (registryKey != null)
                    {
                        string[] valueNames = registryKey.GetValueNames();
                        // Value names are compared in lowercase, so PBLangId in any letter case
                        // counts. FirstOrDefault yields null when the name is absent, and
                        // IsNullOrEmpty treats that as not found.
                        if (!string.IsNullOrEmpty(valueNames.FirstOrDefault(x => x.ToLower() == "pblangid")))
                        {
                            // When a value is missing, GetValue falls back to an empty code and id
                            // 0.
                            text = Convert.ToString(registryKey.GetValue("PBLangCode", string.Empty));
                            num = Convert.ToInt32(registryKey.GetValue("PBLangId", 0));
                            result = true;
                        }
                    }
                }
                catch (Exception)
                {
                }
                RegistryKey registryKey2 = Registry.CurrentUser.OpenSubKey(gVH.PwF() + "\\lang", false);
                if (registryKey2 != null)
                {
                    string[] valueNames2 = registryKey2.GetValueNames();
                    if (!string.IsNullOrEmpty(valueNames2.FirstOrDefault(x => x.ToLower() == "pblangid")))
                    {
                        text = Convert.ToString(registryKey2.GetValue("PBLangCode", string.Empty));
                        num = Convert.ToInt32(registryKey2.GetValue("PBLangId", 0));
                        result = true;
                    }
                }
                if (result)
                {
                    gVH.IvY.NzZ("lang", "PBLangCode");
                    gVH.IvY.NzZ("lang", "PBLangId");
                    gVH.IvY.AzH("lang", "PBLangCode");
                    gVH.IvY.AzH("lang", "PBLangId");
                    fiP(num);
                    Jfh(text);
                }
            }
            catch (Exception ex)
            {
                utility.nKb(string.Format("{0}|GetLanguageFromPB()|Error:{1}", this, ex.Message));
            }
            return result;
        }

        /// <summary>
        /// When mkK finds no PB values, reads LangCode and LangId from LocalMachine and then
        /// CurrentUser, with the later read winning, and stores the result. The defaults en and 0
        /// survive only when neither key exists. When mkK succeeds, Qkp writes the values it found
        /// back under the plain value names.
        /// </summary>
        public void YkF()
        {
            string text = "en";
            int num = 0;
            try
            {
                if (!mkK())
                {
                    try
                    {
                        RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(gVH.PwF() + "\\lang", false);
                        if (registryKey != null)
                        {
                            text = Convert.ToString(registryKey.GetValue("LangCode", string.Empty));
                            num = Convert.ToInt32(registryKey.GetValue("LangId", 0));
                        }
                    }
                    catch (Exception)
                    {
                    }
                    RegistryKey registryKey2 = Registry.CurrentUser.OpenSubKey(gVH.PwF() + "\\lang", false);
                    if (registryKey2 != null)
                    {
                        string[] valueNames = registryKey2.GetValueNames();
                        // First throws when no value named langid exists. That exception reaches
                        // the outer catch, which skips the fiP and Jfh calls below.
                        if (!string.IsNullOrEmpty(valueNames.First(x => x.ToLower() == "langid")))
                        {
                            text = Convert.ToString(registryKey2.GetValue("LangCode", string.Empty));
                            num = Convert.ToInt32(registryKey2.GetValue("LangId", 0));
                        }
                    }
                    fiP(num);
                    Jfh(text);
                }
                else
                {
                    Qkp();
                }
            }
            catch (Exception ex)
            {
                utility.nKb(string.Format("{0}|GetLanguageFromRegistry()|Error:{1}", this, ex.Message));
            }
        }

        /// <summary>
        /// Writes the current language code as the string LangCode and the id as the DWORD LangId
        /// under the lang subkey, first in CurrentUser and then in LocalMachine, creating the
        /// subkey when it is missing. An empty code is replaced with en first, so en is what gets
        /// written.
        /// </summary>
        public void Qkp()
        {
            try
            {
                // This try block covers both hives. A LocalMachine write failure, which needs
                // write access to HKLM, is logged after the CurrentUser values have already been
                // written.
                try
                {
                    if (string.IsNullOrEmpty(mfQ()))
                    {
                        Jfh("en");
                    }
                    RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(gVH.PwF() + "\\lang", true);
                    if (registryKey == null)
                    {
                        registryKey = Registry.CurrentUser.CreateSubKey(gVH.PwF() + "\\lang");
                    }
                    if (registryKey != null)
                    {
                        registryKey.SetValue("LangCode", mfQ(), RegistryValueKind.String);
                        registryKey.SetValue("LangId", ziW(), RegistryValueKind.DWord);
                    }

                    RegistryKey registryKey2 = Registry.LocalMachine.OpenSubKey(gVH.PwF() + "\\lang", true);
                    if (registryKey2 == null)
                    {
                        registryKey2 = Registry.LocalMachine.CreateSubKey(gVH.PwF() + "\\lang");
                    }
                    if (registryKey2 != null)
                    {
                        registryKey2.SetValue("LangCode", mfQ(), RegistryValueKind.String);
                        registryKey2.SetValue("LangId", ziW(), RegistryValueKind.DWord);
                    }
                }
                catch (Exception ex)
                {
                    utility.nKb(string.Format("{0}|SetLanguageFromRegistry()|LocalMachine|Error:{1}", this, ex.Message));
                }
                // The second pass rewrites CurrentUser only when a langid value already exists
                // there. First throws when it is absent, and that exception is caught and logged
                // here.
                try
                {
                    RegistryKey registryKey3 = Registry.CurrentUser.OpenSubKey(gVH.PwF() + "\\lang", true);
                    if (registryKey3 != null)
                    {
                        string[] valueNames = registryKey3.GetValueNames();
                        if (!string.IsNullOrEmpty(valueNames.First(x => x.ToLower() == "langid")))
                        {
                            registryKey3.SetValue("LangCode", mfQ(), RegistryValueKind.String);
                            registryKey3.SetValue("LangId", ziW(), RegistryValueKind.DWord);
                        }
                    }
                }
                catch (Exception ex)
                {
                    utility.nKb(string.Format("{0}|SetLanguageFromRegistry()|CurrentUser|Error:{1}", this, ex.Message));
                }
            }
            catch (Exception ex)
            {
                utility.nKb(string.Format("{0}|SetLanguageFromRegistry()|Error:{1}", this, ex.Message));
            }
        }

        /// <summary>
        /// Loads the newest OtherSettings row into the option properties. DataRow column lookup
        /// falls back to a case-insensitive match, so "AutoScan" finds the autoscan column.
        /// ExitOnClose is set through its property, so gVH.n8u is updated too. LSdate and isLog are
        /// selected but are loaded by cfP, not here.
        /// </summary>
        public void Bkg()
        {
            try
            {
                if (database.FaN("OtherSettings"))
                {
                    System.Data.DataSet dataSet = database.qaa("select SettingId,autoscan,autoupdate,autolaunch,ScanCompressedFile,ExitOnClose,langPref,autosendlogs,Cast(LSdate as varchar) as LSdate,isLog,autoTrayNags,eventNags from OtherSettings order by Settingid desc");
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        AutoScan = Convert.ToBoolean(dataSet.Tables[0].Rows[0]["AutoScan"]);
                        AutoUpdate = Convert.ToBoolean(dataSet.Tables[0].Rows[0]["AutoUpdate"]);
                        AutoLaunch = Convert.ToBoolean(dataSet.Tables[0].Rows[0]["Autolaunch"]);
                        ScanCompressedFile = Convert.ToBoolean(dataSet.Tables[0].Rows[0]["ScanCompressedFile"]);
                        ExitOnClose = Convert.ToBoolean(dataSet.Tables[0].Rows[0]["ExitOnClose"]);
                        bfo(Convert.ToInt32(dataSet.Tables[0].Rows[0]["langPref"]));
                        AutoSendLogs = Convert.ToBoolean(dataSet.Tables[0].Rows[0]["autosendlogs"]);
                        tfS(Convert.ToBoolean(dataSet.Tables[0].Rows[0]["autoTrayNags"]));
                        EventNags = Convert.ToBoolean(dataSet.Tables[0].Rows[0]["eventNags"]);
                    }
                }
            }
            catch (Exception ex)
            {
                utility.nKb(string.Format("{0}|SaveGeneralSettings()|Error:{1}", this, ex.Message));
            }
        }

        /// <summary>
        /// Saves the current in-memory options through the overload below.
        /// </summary>
        public bool SaveGeneralSettings()
        {
            return SaveGeneralSettings(AutoScan, AutoUpdate, AutoLaunch, ScanCompressedFile, ExitOnClose, mfH(), Mf6(), EventNags);
        }

        /// <summary>
        /// Updates the OtherSettings row whose id VaZ returns, writing booleans as 0 or 1, or
        /// inserts a row when VaZ returns 0. AutoSendLogs is taken from the property in both
        /// branches, not from a parameter. Qkp runs afterwards even when the table is missing, so
        /// each call also rewrites the language registry values.
        /// </summary>
        public bool SaveGeneralSettings(bool oAutoScan, bool oAutoUpdate, bool oAutoLaunch, bool oScanCompressed, bool oExitOnClose, int olanguagePref, bool oAutoTrayNags, bool oEventNags)
        {
            bool result = false;
            try
            {
                if (database.FaN("OtherSettings"))
                {
                    uint num = database.VaZ("OtherSettings", "SettingId");
                    if (num != 0u)
                    {
                        database.dat(string.Format("update OtherSettings set AutoScan={0}, AutoUpdate={1},  AutoLaunch={2}, ScanCompressedFile={3} , ExitOnClose = {4}, langPref={5} , AutoSendLogs={6},autoTrayNags={7}, EventNags={8} where SettingId = {9}", new object[]
                        {
                            Convert.ToInt32(oAutoScan),
                            Convert.ToInt32(oAutoUpdate),
                            Convert.ToInt32(oAutoLaunch),
                            Convert.ToInt32(oScanCompressed),
                            Convert.ToInt32(oExitOnClose),
                            olanguagePref,
                            Convert.ToInt32(AutoSendLogs),
                            Convert.ToInt32(oAutoTrayNags),
                            Convert.ToInt32(oEventNags),
                            num
                        }));
                    }
                    else
                    {
                        database.Gao("OtherSettings", new[]
                        {
                            "AutoScan",
                            "AutoUpdate",
                            "AutoLaunch",
                            "ScanCompressedFile",
                            "ExitOnClose",
                            "langPref",
                            "AutoSendLogs",
                            "autoTrayNags",
                            "EventNags"
                        }, new byte[]
                        {
                            2,
                            2,
                            2,
                            2,
                            2,
                            2,
                            2,
                            2
                        }, new[]
                        {
                            oAutoScan.ToString(),
                            oAutoUpdate.ToString(),
                            oAutoLaunch.ToString(),
                            oScanCompressed.ToString(),
                            oExitOnClose.ToString(),
                            olanguagePref.ToString(),
                            AutoSendLogs.ToString(),
                            oAutoTrayNags.ToString(),
                            oEventNags.ToString()
                        });
                    }
                    // true means the table exists and the write did not throw. A missing table
                    // still returns false even though Qkp runs below.
                    result = true;
                }
                Qkp();
            }
            catch (Exception ex)
            {
                result = false;
                utility.nKb(string.Format("{0}|SaveGeneralSettings()|Error:{1}", this, ex.Message));
            }
            return result;
        }

        /// <summary>
        /// Updates only AutoScan and AutoLaunch on the existing row. Unlike SaveGeneralSettings, it
        /// inserts nothing when no row exists, yet still returns true because the table exists.
        /// </summary>
        public bool Nk9(bool autoScanValue, bool autoLaunchValue)
        {
            bool result = false;
            try
            {
                if (database.FaN("OtherSettings"))
                {
                    uint num = database.VaZ("OtherSettings", "SettingId");
                    if (num != 0u)
                    {
                        database.dat(string.Format("update OtherSettings set AutoScan={0}, AutoLaunch={1} where SettingId = {2}", Convert.ToInt32(autoScanValue), Convert.ToInt32(autoLaunchValue), num));
                    }
                    result = true;
                }
            }
            catch (Exception ex)
            {
                result = false;
                utility.nKb(string.Format("{0}|SaveAutoLaunchSettings()|Error:{1}", this, ex.Message));
            }
            return result;
        }

        /// <summary>
        /// Writes AutoUpdate as the given integer, so callers should pass 0 or 1 to match the
        /// boolean reads in Bkg. When no row exists, it inserts one with only AutoUpdate set.
        /// </summary>
        public bool Wkn(int autoUpdateValue)
        {
            bool result = false;
            try
            {
                if (database.FaN("OtherSettings"))
                {
                    uint num = database.VaZ("OtherSettings", "SettingId");
                    if (num != 0u)
                    {
                        database.dat(string.Format("update OtherSettings set AutoUpdate={0} where SettingId = {1}", autoUpdateValue, num));
                    }
                    else
                    {
                        database.Gao("OtherSettings", new[]
                        {
                            "AutoUpdate"
                        }, new byte[]
                        {
                            2
                        }, new[]
                        {
                            autoUpdateValue.ToString()
                        });
                    }
                    result = true;
                }
            }
            catch (Exception ex)
            {
                result = false;
                utility.nKb(string.Format("{0}|SaveGeneralSettings()|Error:{1}", this, ex.Message));
            }
            return result;
        }

        /// <summary>
        /// Works out an install and registration state for another product from a vendor key under
        /// LocalMachine and from known executable locations. count is always 0. When the key or the
        /// version subkey is missing, the state stays NotInstalled.
        /// </summary>
        public void akj(out PBInstalledState state, out int count)
        {
            state = PBInstalledState.NotInstalled;
            count = 0;
            int num = 0;
            int num2 = 0;
            try
            {
                string text = "regcleanpro.exe";
                string text2 = string.Empty;
                // On 64-bit systems, the default folder is looked up under the x86 Program Files
                // path returned by sEW5.
                if (CPzd.jEW2() == Platform.X64)
                {
                    text2 = Path.Combine(CPzd.sEW5(CSIDL.CSIDL_PROGRAM_FILESX86) + "\\regclean pro", text);
                }
                else
                {
                    text2 = Path.Combine(CPzd.sEW5(CSIDL.CSIDL_PROGRAM_FILES) + "\\regclean pro", text);
                }
                string text3 = "software\\drarotec\\RegClean Pro";
                if (Registry.LocalMachine.OpenSubKey(text3) != null)
                {
                    string[] array = Registry.LocalMachine.OpenSubKey(text3).GetSubKeyNames();
                    // Takes the first subkey whose name starts with "version". First throws when
                    // there is none, and the catch logs it, leaving the state NotInstalled.
                    string text4 = array.Where(x => x.ToLower().StartsWith("version")).First();
                    if (!string.IsNullOrEmpty(text4))
                    {
                        text3 = Path.Combine(text3, text4);
                        if (Registry.LocalMachine.OpenSubKey(text3) != null)
                        {
                            string text5 = Convert.ToString(Registry.LocalMachine.OpenSubKey(text3).GetValue("installedpath", string.Empty));
                            if (!string.IsNullOrEmpty(text5))
                            {
                                // The executable found under installedpath, or failing that under
                                // the default folder, means Installed. An empty installedpath goes
                                // straight to the default folder check.
                                if (File.Exists(Path.Combine(text5, text)))
                                {
                                    state = PBInstalledState.Installed;
                                }
                                else
                                {
                                    if (File.Exists(text2))
                                    {
                                        state = PBInstalledState.Installed;
                                    }
                                    else
                                    {
                                        state = PBInstalledState.NotInstalled;
                                    }
                                }
                            }
                            else
                            {
                                if (File.Exists(text2))
                                {
                                    state = PBInstalledState.Installed;
                                }
                                else
                                {
                                    state = PBInstalledState.NotInstalled;
                                }
                            }
                            // A second default folder is tried before the state is settled as
                            // NotInstalled.
                            if (state == PBInstalledState.NotInstalled)
                            {
                                if (CPzd.jEW2() == Platform.X64)
                                {
                                    text2 = Path.Combine(CPzd.sEW5(CSIDL.CSIDL_PROGRAM_FILESX86) + "\\RCP", text);
                                }
                                else
                                {
                                    text2 = Path.Combine(CPzd.sEW5(CSIDL.CSIDL_PROGRAM_FILES) + "\\RCP", text);
                                }
                                state = File.Exists(text2) ? PBInstalledState.Installed : PBInstalledState.NotInstalled;
                            }
                            // -1 marks a missing value. When both values exist, REGVER-UNINSTALL 1
                            // with Expired 0 gives Registered, REGVER-UNINSTALL 1 with any other
                            // Expired gives Expired, and any other REGVER-UNINSTALL gives
                            // UnRegistered. These results replace whatever the file checks
                            // decided.
                            num = Convert.ToInt32(Registry.LocalMachine.OpenSubKey(text3).GetValue("REGVER-UNINSTALL", -1));
                            num2 = Convert.ToInt32(Registry.LocalMachine.OpenSubKey(text3).GetValue("Expired", -1));
                            if (num != -1 && num2 != -1)
                            {
                                if (num == 1)
                                {
                                    if (num2 == 0)
                                    {
                                        state = PBInstalledState.Registered;
                                    }
                                    else
                                    {
                                        state = PBInstalledState.Expired;
                                    }
                                }
                                else
                                {
                                    state = PBInstalledState.UnRegistered;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                utility.nKb(string.Format("{0}|GetRCPDetails()|Error:{1}", this, ex.Message));
            }
        }

        /// <summary>
        /// Same approach for a different product's key. The presence of the key sets Installed
        /// straight away. The installedpath and default-folder checks can lower it to NotInstalled,
        /// but an empty installedpath keeps Installed. The registration values then decide the
        /// final state. count is always 0.
        /// </summary>
        public void Aks(out PBInstalledState state, out int count)
        {
            state = PBInstalledState.NotInstalled;
            count = 0;
            try
            {
                string text = "adu.exe";
                string text2 = string.Empty;
                if (CPzd.jEW2() == Platform.X64)
                {
                    text2 = Path.Combine(CPzd.sEW5(CSIDL.CSIDL_PROGRAM_FILESX86) + "\\advanced driver updater", text);
                }
                else
                {
                    text2 = Path.Combine(CPzd.sEW5(CSIDL.CSIDL_PROGRAM_FILES) + "\\advanced driver updater", text);
                }
                string text3 = "software\\drarotec\\adu";
                int num = 0;
                string text4 = string.Empty;
                string text5 = string.Empty;
                if (Registry.LocalMachine.OpenSubKey(text3) != null)
                {
                    state = PBInstalledState.Installed;
                    if (Registry.LocalMachine.OpenSubKey(text3) != null)
                    {
                        text5 = Convert.ToString(Registry.LocalMachine.OpenSubKey(text3).GetValue("installedpath", string.Empty));
                        if (!string.IsNullOrEmpty(text5))
                        {
                            if (File.Exists(Path.Combine(text5, text)))
                            {
                                state = PBInstalledState.Installed;
                            }
                            else
                            {
                                if (File.Exists(text2))
                                {
                                    state = PBInstalledState.Installed;
                                }
                                else
                                {
                                    state = PBInstalledState.NotInstalled;
                                }
                            }
                        }
                        // A non-empty IsRegisteredUser with Expired 0 (0 is also the default when
                        // Expired is missing) gives Registered. A non-empty IsRegisteredUser with
                        // a non-zero Expired gives Expired. An empty IsRegisteredUser gives
                        // UnRegistered.
                        text4 = Convert.ToString(Registry.LocalMachine.OpenSubKey(text3).GetValue("IsRegisteredUser", string.Empty));
                        num = Convert.ToInt32(Registry.LocalMachine.OpenSubKey(text3).GetValue("Expired", 0));
                        if (!string.IsNullOrEmpty(text4))
                        {
                            if (num == 0)
                            {
                                state = PBInstalledState.Registered;
                            }
                            else
                            {
                                state = PBInstalledState.Expired;
                            }
                        }
                        else
                        {
                            state = PBInstalledState.UnRegistered;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                utility.nKb(string.Format("{0}|GetADUDetails()|Error:{1}", this, ex.Message));
            }
        }

        /// <summary>
        /// Returns true when the executable exists in the folder named by the vendor key's
        /// installedpath, or else at the default Program Files location. An error returns false.
        /// </summary>
        internal bool vk4()
        {
            bool result = false;
            try
            {
                string text = string.Empty;
                if (CPzd.jEW2() == Platform.X64)
                {
                    text = Path.Combine(CPzd.sEW5(CSIDL.CSIDL_PROGRAM_FILESX86), "power bundle\\powerbundle.exe");
                }
                else
                {
                    text = Path.Combine(CPzd.sEW5(CSIDL.CSIDL_PROGRAM_FILES), "power bundle\\powerbundle.exe");
                }
                string text2 = "software\\Drarotec\\power bundle";
                string text3 = string.Empty;
                if (Registry.LocalMachine.OpenSubKey(text2) != null && Registry.LocalMachine.OpenSubKey(text2) != null)
                {
                    text3 = Convert.ToString(Registry.LocalMachine.OpenSubKey(text2).GetValue("installedpath", string.Empty));
                    if (File.Exists(Path.Combine(text3, "powerbundle.exe")))
                    {
                        result = true;
                    }
                }
                if (!result)
                {
                    result = File.Exists(text);
                }
            }
            catch (Exception ex)
            {
                utility.nKb(string.Format("{0}|IsPowerBundleInstalled()|Error:{1}", this, ex.Message));
            }
            return result;
        }

        /// <summary>
        /// Adds a verb named "Scan with " plus gVH.zRW() to the context menu for all files. It sets
        /// an icon value pointing to gVH.hVh() + ".ico" in the startup folder, and a command that
        /// runs this executable with /scu /fs= followed by the selected file in quotes. The shell
        /// replaces %1 with the clicked file's path. Failures, such as missing write access to the
        /// classes root, are logged.
        /// </summary>
        public void rka()
        {
            try
            {
                RegistryKey registryKey = Registry.ClassesRoot.OpenSubKey(shellKeyPath, true);
                if (registryKey != null)
                {
                    RegistryKey registryKey2 = registryKey.CreateSubKey("Scan with " + gVH.zRW());
                    registryKey2.SetValue("icon", "\"" + Path.Combine(Application.StartupPath, gVH.hVh() + ".ico") + "\"");
                    registryKey2.Close();
                    registryKey.Close();
                }
                // The command subkey is created by its full path. It is written even when the
                // shell key could not be opened above, because CreateSubKey also creates any
                // missing parent keys.
                RegistryKey registryKey3 = Registry.ClassesRoot.CreateSubKey(shellKeyPath + "\\Scan with " + gVH.zRW() + "\\command");
                if (registryKey3 != null)
                {
                    registryKey3.SetValue("", "\"" + Application.ExecutablePath + "\" /scu /fs=\"%1\"");
                    registryKey3.Close();
                }
            }
            catch (Exception ex)
            {
                utility.nKb(string.Format("{0}|AddInWindowsContextMenu()|error:{1}", this, ex.Message));
            }
        }

        /// <summary>
        /// Removes the verb together with its command subkey. DeleteSubKeyTree throws when the verb
        /// does not exist, and that exception is caught and logged.
        /// </summary>
        public void Dkl()
        {
            try
            {
                RegistryKey registryKey = Registry.ClassesRoot.OpenSubKey(shellKeyPath, true);
                if (registryKey != null)
                {
                    registryKey.DeleteSubKeyTree("Scan with " + gVH.zRW());
                    registryKey.Close();
                }
            }
            catch (Exception ex)
            {
                utility.nKb(string.Format("{0}|RemoveFromWindowsContextMenu()|error:{1}", this, ex.Message));
            }
        }

        /// <summary>
        /// Replaces any task named startupEntryName with one that runs this executable with the
        /// given arguments at logon, for the built-in Users group. The task runs at the highest run
        /// level on versions above 5. The result is what taskHelper.bPUN returns, and the task is
        /// registered whatever bPUN returns. An exception gives false, which makes callers fall
        /// back to the Run key.
        /// </summary>
        private bool CreateLogonTask(string arguments)
        {
            bool result = false;
            try
            {
                TaskService taskService = new TaskService();
                // IsStartupTask compares names case-insensitively. Any existing task with this
                // name is deleted before the new definition is registered.
                if (taskService.RootFolder.Tasks.Count(new Func<Task, bool>(IsStartupTask)) > 0)
                {
                    taskService.RootFolder.DeleteTask(startupEntryName);
                }
                TaskDefinition taskDefinition = taskService.NewTask();
                taskDefinition.Settings.Priority = ProcessPriorityClass.Normal;
                taskDefinition.Settings.DisallowStartIfOnBatteries = false;
                taskDefinition.Settings.StopIfGoingOnBatteries = false;
                // GroupId combined with LogonType.Group lets the task run for any user in that
                // group. JkD supplies the group's account name as this system resolves it.
                taskDefinition.Principal.GroupId = JkD();
                taskDefinition.Principal.LogonType = TaskLogonType.Group;
                // Major version 6 and later has Task Scheduler 2.0, which is where RunLevel is
                // available. Older versions keep the default run level.
                if (Environment.OSVersion.Version.Major > 5)
                {
                    taskDefinition.Principal.RunLevel = TaskRunLevel.Highest;
                }
                QPUZ.rE3U taskOptions = new QPUZ.rE3U();
                taskDefinition.Triggers.Add(Trigger.CreateTrigger(TaskTriggerType.Logon));
                taskDefinition.Actions.Add(new ExecAction(Application.ExecutablePath, arguments, null));
                result = taskHelper.bPUN(ref taskOptions, ref taskDefinition);
                taskService.RootFolder.RegisterTaskDefinition(startupEntryName, taskDefinition);
                taskService.Dispose();
            }
            catch (Exception ex)
            {
                result = false;
                utility.nKb(string.Format("{0}|CreateScheduleForStartup()|error:{1}", this, ex.ToString()));
            }
            return result;
        }

        /// <summary>
        /// Builds the same kind of logon task as CreateLogonTask, under the same name and with the
        /// same settings. kkZ calls it after choosing startupEntryName.
        /// </summary>
        private bool CreateStartupTask(string arguments)
        {
            bool result = false;
            try
            {
                TaskService taskService = new TaskService();
                if (taskService.RootFolder.Tasks.Count(new Func<Task, bool>(IsLaunchTask)) > 0)
                {
                    taskService.RootFolder.DeleteTask(startupEntryName);
                }
                TaskDefinition taskDefinition = taskService.NewTask();
                taskDefinition.Settings.Priority = ProcessPriorityClass.Normal;
                taskDefinition.Settings.DisallowStartIfOnBatteries = false;
                taskDefinition.Settings.StopIfGoingOnBatteries = false;
                taskDefinition.Principal.GroupId = JkD();
                taskDefinition.Principal.LogonType = TaskLogonType.Group;
                if (Environment.OSVersion.Version.Major > 5)
                {
                    taskDefinition.Principal.RunLevel = TaskRunLevel.Highest;
                }
                QPUZ.rE3U taskOptions = new QPUZ.rE3U();
                taskDefinition.Triggers.Add(Trigger.CreateTrigger(TaskTriggerType.Logon));
                taskDefinition.Actions.Add(new ExecAction(Application.ExecutablePath, arguments, null));
                result = taskHelper.bPUN(ref taskOptions, ref taskDefinition);
                taskService.RootFolder.RegisterTaskDefinition(startupEntryName, taskDefinition);
                taskService.Dispose();
            }
            catch (Exception ex)
            {
                result = false;
                utility.nKb(string.Format("{0}|CreateScheduleForStartup()|error:{1}", this, ex.ToString()));
            }
            return result;
        }

        /// <summary>
        /// Like CreateLogonTask, but the logon trigger's StartBoundary is set the given number of
        /// days ahead. With days = 3, logons during the next three days do not start it. A days
        /// value of 0 makes it active immediately.
        /// </summary>
        private bool CreateDelayedTask(string arguments, int days)
        {
            bool result = false;
            try
            {
                TaskService taskService = new TaskService();
                if (taskService.RootFolder.Tasks.Count(new Func<Task, bool>(IsDelayedTask)) > 0)
                {
                    taskService.RootFolder.DeleteTask(startupEntryName);
                }
                TaskDefinition taskDefinition = taskService.NewTask();
                taskDefinition.Settings.Priority = ProcessPriorityClass.Normal;
                taskDefinition.Settings.DisallowStartIfOnBatteries = false;
                taskDefinition.Settings.StopIfGoingOnBatteries = false;
                taskDefinition.Principal.GroupId = JkD();
                taskDefinition.Principal.LogonType = TaskLogonType.Group;
                if (Environment.OSVersion.Version.Major > 5)
                {
                    taskDefinition.Principal.RunLevel = TaskRunLevel.Highest;
                }
                QPUZ.rE3U taskOptions = new QPUZ.rE3U();
                taskDefinition.Triggers.Add(Trigger.CreateTrigger(TaskTriggerType.Logon));
                // The trigger added on the line above is the only one, so index 0 is the logon
                // trigger.
                taskDefinition.Triggers[0].StartBoundary = DateTime.Now.AddDays((double)days);
                taskDefinition.Actions.Add(new ExecAction(Application.ExecutablePath, arguments, null));
                result = taskHelper.bPUN(ref taskOptions, ref taskDefinition);
                taskService.RootFolder.RegisterTaskDefinition(startupEntryName, taskDefinition);
                taskService.Dispose();
            }
            catch (Exception ex)
            {
                result = false;
                utility.nKb(string.Format("{0}|CreateScheduleForStartup()|error:{1}", this, ex.ToString()));
            }
            return result;
        }

        /// <summary>
        /// Translates the well-known BUILTIN Users SID into its account name. The name differs with
        /// the system language, and the SID lets the task principal resolve it on localized
        /// systems.
        /// </summary>
        public string JkD()
        {
            SecurityIdentifier securityIdentifier = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
            string value = securityIdentifier.Translate(typeof(NTAccount)).Value;
            return value;
        }

        /// <summary>
        /// Registers the normal startup entry under gVH.HwN with the argument autolaunch, or
        /// /autoscan when AutoScan is on. It tries a logon task first when ePU7 and the OS version
        /// allow. Otherwise, or when task creation returns false, it writes the LocalMachine Run
        /// value as the quoted executable path followed by the argument.
        /// </summary>
        public void dkx()
        {
            try
            {
                bool flag = false;
                startupEntryName = gVH.HwN;
                string text = "autolaunch";
                if (AutoScan)
                {
                    text = "/autoscan";
                }
                if (taskHelper.ePU7() && Environment.OSVersion.Version.Major > 5)
                {
                    flag = CreateLogonTask(text);
                }
                if (!flag)
                {
                    RegistryKey registryKey = null;
                    try
                    {
                        // CreateSubKey opens the Run key or creates it. Writing under LocalMachine
                        // needs administrator rights, and an exception here is caught, leaving
                        // flag false.
                        registryKey = Registry.LocalMachine.CreateSubKey(runKeyPath);
                        if (registryKey != null)
                        {
                            registryKey.SetValue(startupEntryName, "\"" + Application.ExecutablePath + "\" " + text);
                            registryKey.Close();
                            registryKey = null;
                            flag = true;
                        }
                    }
                    catch (Exception)
                    {
                        flag = false;
                    }
                    finally
                    {
                        if (registryKey != null)
                        {
                            registryKey.Close();
                            registryKey = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                utility.nKb(string.Format("{0}|AddInStartupList()|error:{1}", this, ex.Message));
            }
        }

        /// <summary>
        /// When the arguments contain autolaunch, it first removes the gVH.HwN entry and the
        /// secondary entries through gVH.fvJ, switches the name to gVH.Vw7 and, if gVH.fvJ.AutoScan
        /// is set, turns "autolaunch" into "/autoscan". Any other arguments are registered under
        /// gVH.CwX. Null or empty arguments take that second path. After that it tries a task first
        /// and falls back to the Run value.
        /// </summary>
        public void kkZ(string arguments)
        {
            try
            {
                bool flag = false;
                if (!string.IsNullOrEmpty(arguments) && arguments.Contains("autolaunch"))
                {
                    gVH.fvJ.Wko(gVH.HwN);
                    gVH.fvJ.zkN();
                    startupEntryName = gVH.Vw7;
                    if (gVH.fvJ.AutoScan)
                    {
                        arguments = arguments.Replace("autolaunch", "/autoscan");
                    }
                }
                else
                {
                    startupEntryName = gVH.CwX;
                }
                if (taskHelper.ePU7() && Environment.OSVersion.Version.Major > 5)
                {
                    flag = CreateStartupTask(arguments);
                }
                if (!flag)
                {
                    RegistryKey registryKey = null;
                    try
                    {
                        registryKey = Registry.LocalMachine.CreateSubKey(runKeyPath);
                        if (registryKey != null)
                        {
                            registryKey.SetValue(startupEntryName, "\"" + Application.ExecutablePath + "\" " + arguments);
                            registryKey.Close();
                            registryKey = null;
                            flag = true;
                        }
                    }
                    catch (Exception)
                    {
                        flag = false;
                    }
                    finally
                    {
                        if (registryKey != null)
                        {
                            registryKey.Close();
                            registryKey = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                utility.nKb(string.Format("{0}|AddInStartupList()|error:{1}", this, ex.Message));
            }
        }
        /// <summary>
        /// Registers the argument cleanreboot under the current startupEntryName, reusing whatever
        /// name dkx or kkZ set last. Here an error in the Run-key fallback goes to the outer catch
        /// and is logged.
        /// </summary>
        public void Rkd()
        {
            try
            {
                bool flag = false;
                string text = "cleanreboot";
                if (taskHelper.ePU7() && Environment.OSVersion.Version.Major > 5)
                {
                    flag = CreateLogonTask(text);
                }
                if (!flag)
                {
                    RegistryKey registryKey = Registry.LocalMachine.CreateSubKey(runKeyPath);
                    if (registryKey != null)
                    {
                        registryKey.SetValue(startupEntryName, "\"" + Application.ExecutablePath + "\" " + text);
                        registryKey.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                utility.nKb(string.Format("{0}|AddInStartupList()|error:{1}", this, ex.Message));
            }
        }

        /// <summary>
        /// Like dkx with the argument autolaunch, but it goes through CreateDelayedTask, so the
        /// task is active only after the given number of days. The Run-key fallback has no delay.
        /// </summary>
        public void gkH(int days)
        {
            try
            {
                bool flag = false;
                string text = "autolaunch";
                if (taskHelper.ePU7() && Environment.OSVersion.Version.Major > 5)
                {
                    flag = CreateDelayedTask(text, days);
                }
                if (!flag)
                {
                    RegistryKey registryKey = Registry.LocalMachine.CreateSubKey(runKeyPath);
                    if (registryKey != null)
                    {
                        registryKey.SetValue(startupEntryName, "\"" + Application.ExecutablePath + "\" " + text);
                        registryKey.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                utility.nKb(string.Format("{0}|AddInStartupList()|error:{1}", this, ex.Message));
            }
        }

        /// <summary>
        /// Removes the task named taskName, matched case-insensitively, when ePU7 allows Task
        /// Scheduler use. It then removes the Run values named startupEntryName from LocalMachine
        /// and CurrentUser. When gVH.ORY() is true, gVH.HwN values are removed as well. The task is
        /// matched by taskName while the Run values are matched by startupEntryName.
        /// </summary>
        public void Wko(string taskName)
        {
            try
            {
                RegistryKey registryKey;
                if (taskHelper.ePU7())
                {
                    TaskService taskService = new TaskService();
                    if (taskService.RootFolder.Tasks.Count((Task x) => x.Name.ToLower() == taskName.ToLower()) > 0)
                    {
                        taskService.RootFolder.DeleteTask(taskName);
                    }
                    if (gVH.ORY() && taskService.RootFolder.Tasks.Count((Task x) => x.Name.ToLower() == taskName.ToLower()) > 0)
                    {
                        taskService.RootFolder.DeleteTask(taskName);
                    }
                }
                registryKey = Registry.LocalMachine.OpenSubKey(runKeyPath, true);
                if (registryKey != null)
                {
                    string[] valueNames = registryKey.GetValueNames();
                    List<string> list = new List<string>(valueNames.Length);
                    list.AddRange(valueNames);
                    // Names are checked first because DeleteValue(name) throws when the value does
                    // not exist.
                    if (list.Contains(startupEntryName))
                    {
                        registryKey.DeleteValue(startupEntryName);
                    }
                    if (gVH.ORY() && list.Contains(gVH.HwN))
                    {
                        registryKey.DeleteValue(gVH.HwN);
                    }
                    registryKey.Close();
                }
                RegistryKey registryKey2 = Registry.CurrentUser.OpenSubKey(runKeyPath, true);
                if (registryKey2 != null)
                {
                    string[] valueNames2 = registryKey2.GetValueNames();
                    List<string> list2 = new List<string>(valueNames2.Length);
                    list2.AddRange(valueNames2);
                    if (list2.Contains(startupEntryName))
                    {
                        registryKey2.DeleteValue(startupEntryName);
                    }
                    if (gVH.ORY() && list2.Contains(gVH.HwN))
                    {
                        registryKey2.DeleteValue(gVH.HwN);
                    }
                    registryKey2.Close();
                }
            }
            catch (Exception ex)
            {
                utility.nKb(string.Format("{0}|RemoveFromStartupList|error:{1}", this, ex.Message));
            }
        }

        /// <summary>
        /// Does the same cleanup for the secondary name: the task and Run values named
        /// secondaryEntryName, plus gVH.CwX when gVH.ORY() is true. secondaryEntryName is set from
        /// gVH.CwX in the constructor, so both names usually refer to the same entry.
        /// </summary>
        public void zkN()
        {
            try
            {
                if (taskHelper.ePU7())
                {
                    TaskService taskService = new TaskService();
                    if (taskService.RootFolder.Tasks.Count(new Func<Task, bool>(IsSecondaryTask)) > 0)
                    {
                        taskService.RootFolder.DeleteTask(secondaryEntryName);
                    }
                    if (gVH.ORY() && taskService.RootFolder.Tasks.Count((Task x) => x.Name.ToLower() == gVH.CwX.ToLower()) > 0)
                    {
                        taskService.RootFolder.DeleteTask(gVH.CwX);
                    }
                }
                RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(runKeyPath, true);
                if (registryKey != null)
                {
                    string[] valueNames = registryKey.GetValueNames();
                    List<string> list = new List<string>(valueNames.Length);
                    list.AddRange(valueNames);
                    if (list.Contains(secondaryEntryName))
                    {
                        registryKey.DeleteValue(secondaryEntryName);
                    }
                    if (gVH.ORY() && list.Contains(gVH.CwX))
                    {
                        registryKey.DeleteValue(gVH.CwX);
                    }
                    registryKey.Close();
                }
                RegistryKey key = Registry.CurrentUser.OpenSubKey(runKeyPath, true);
                if (key != null)
                {
                    string[] valueNames2 = key.GetValueNames();
                    List<string> list = new List<string>(valueNames2.Length);
                    list.AddRange(valueNames2);
                    if (list.Contains(secondaryEntryName))
                    {
                        key.DeleteValue(secondaryEntryName);
                    }
                    if (gVH.ORY() && list.Contains(gVH.CwX))
                    {
                        key.DeleteValue(gVH.CwX);
                    }
                    key.Close();
                }
            }
            catch (Exception ex)
            {
                utility.nKb(string.Format("{0}|RemoveFromStartupList|error:{1}", this, ex.Message));
            }
        }

        public void UkX(string language)
        {
            try
            {
            }
            catch (Exception ex)
            {
                utility.nKb(string.Format("{0}|SetLanguage()|Error:{1}", this, ex.Message));
            }
        }

        /// <summary>
        /// Resets the proxy fields to auto-detect with no proxy, then reads the first
        /// proxyserversettings row. Address, port, auto-detect, authentication and credentials are
        /// copied in only when useproxyserver is 1; otherwise the defaults stay. With no row at
        /// all, the defaults also stay.
        /// </summary>
        public void Ek7()
        {
            try
            {
                autoDetectProxy = true;
                useProxy = false;
                // The chained assignment sets proxyAddress, userName and password to the empty
                // string.
                string cleared = (proxyAddress = (userName = string.Empty));
                password = cleared;
                proxyPort = 0;
                System.Data.DataSet dataSet = database.qaa("select * from proxyserversettings");
                if (dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
                {
                    if (Convert.ToInt32(dataSet.Tables[0].Rows[0]["useproxyserver"]) == 1)
                    {
                        useProxy = Convert.ToBoolean(dataSet.Tables[0].Rows[0]["useproxyserver"]);
                        proxyAddress = Convert.ToString(dataSet.Tables[0].Rows[0]["ipaddress"]);
                        // port is stored as text. An empty string gives 0, and other text is
                        // converted, so "8080" becomes 8080. Non-numeric text throws and is
                        // logged, leaving the fields after this one at their reset values.
                        proxyPort = Convert.ToInt32((Convert.ToString(dataSet.Tables[0].Rows[0]["port"]) != string.Empty) ? dataSet.Tables[0].Rows[0]["port"] : 0);
                        autoDetectProxy = Convert.ToBoolean(dataSet.Tables[0].Rows[0]["auto_detect_ie"]);
                        proxyAuthentication = Convert.ToBoolean(dataSet.Tables[0].Rows[0]["proxy_authentication"]);
                        userName = Convert.ToString(dataSet.Tables[0].Rows[0]["username"]);
                        password = Convert.ToString(dataSet.Tables[0].Rows[0]["password"]);
                    }
                    else
                    {
                        autoDetectProxy = true;
                        useProxy = false;
                        string clearedValue = (proxyAddress = (userName = string.Empty));
                        password = clearedValue;
                        proxyPort = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                utility.nKb(string.Format("{0}|GetInternetSettings()|error:{1}", this, ex.Message));
            }
        }

        /// <summary>
        /// Updates the existing proxy row, or inserts the first one when VaZ returns 0. In the
        /// update, text values have their single quotes doubled. The in-memory fields are not
        /// changed here; qkA reloads them through Ek7. Returns true when nothing threw.
        /// </summary>
        public bool ykt(bool useProxyServer, bool autoDetect, string ipAddress, int portNumber, bool authenticate, string proxyUser, string proxyPassword)
        {
            bool result = false;
            try
            {
                uint num = database.VaZ("proxyserversettings", "settingid");
                if (num != 0u)
                {
                    database.dat(string.Format("update proxyserversettings set useproxyserver={0} ,auto_detect_ie={1},ipaddress='{2}', port={3} , proxy_authentication={4},username='{5}',password='{6}' where settingid={7}", new object[]
                    {
                        Convert.ToInt32(useProxyServer),
                        Convert.ToInt32(autoDetect),
                        EscapeSqlValue(ipAddress),
                        portNumber,
                        Convert.ToInt32(authenticate),
                        EscapeSqlValue(proxyUser),
                        EscapeSqlValue(proxyPassword),
                        num
                    }));
                }
                else
                {
                    database.Gao("proxyserversettings", new[]
                    {
                        "useproxyserver",
                        "auto_detect_ie",
                        "ipaddress",
                        "port",
                        "proxy_authentication",
                        "username",
                        "password"
                    }, new byte[]
                    {
                        2,
                        2,
                        1,
                        1,
                        2,
                        1,
                        1
                    }, new[]
                    {
                        useProxyServer.ToString(),
                        autoDetect.ToString(),
                        ipAddress,
                        portNumber.ToString(),
                        authenticate.ToString(),
                        proxyUser,
                        proxyPassword
                    });
                }
                result = true;
            }
            catch (Exception ex)
            {
                utility.nKb(string.Format("{0}|SetInternetSettings()|error:{1}", this, ex.Message));
            }
            return result;
        }

        /// <summary>
        /// Reloads the settings, then returns an explicit proxy only when use-proxy is on and
        /// auto-detect is off, adding credentials when authentication is on. In every other case it
        /// returns the system default from WebProxy.GetDefaultProxy. On error it returns null.
        /// </summary>
        public WebProxy qkA()
        {
            WebProxy webProxy = null;
            try
            {
                Ek7();
                if (useProxy)
                {
                    if (!autoDetectProxy)
                    {
                        webProxy = new WebProxy(proxyAddress, proxyPort);
                        if (proxyAuthentication)
                        {
                            NetworkCredential credentials = new NetworkCredential(userName, password);
                            webProxy.Credentials = credentials;
                        }
                    }
                    else
                    {
                        webProxy = WebProxy.GetDefaultProxy();
                    }
                }
                else
                {
                    webProxy = WebProxy.GetDefaultProxy();
                }
            }
            catch (Exception ex)
            {
                utility.nKb(string.Format("{0}|LoadProxySettings()|error:{1}", this, ex.Message));
            }
            return webProxy;
        }

        /// <summary>
        /// When both gVH.QEIS checks return true, both shields are turned off regardless of the
        /// database. Otherwise each shieldmaster row sets its shield from isEnabled. An id that
        /// matches neither known member turns both off, and a later row can turn one back on, so
        /// row order affects the result. Errors here are swallowed without logging.
        /// </summary>
        public void WkG()
        {
            try
            {
                if (gVH.QEIS.nEIL() && gVH.QEIS.sEIo())
                {
                    ufp(false);
                    bf0(false);
                }
                else
                {
                    if (database.FaN("ShieldMaster"))
                    {
                        System.Data.DataSet dataSet = database.qaa("select * from ShieldMaster");
                        for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
                        {
                            eShieldType shieldType = (eShieldType)Enum.Parse(typeof(eShieldType), dataSet.Tables[0].Rows[i]["ShieldID"].ToString());
                            switch (shieldType)
                            {
                                case eShieldType.HostFileMonitor:
                                    bf0(Convert.ToBoolean(dataSet.Tables[0].Rows[i]["isEnabled"]));
                                    break;

                                case eShieldType.IEHomePageMonitor:
                                    ufp(Convert.ToBoolean(dataSet.Tables[0].Rows[i]["isEnabled"]));
                                    break;

                                default:
                                    ufp(false);
                                    bf0(false);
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
        /// Updates isEnabled for the row whose ShieldID equals the enum's numeric value, or inserts
        /// a row when Rad returns 0. It then rereads all shield states through WkG so the fields
        /// match the table. The value returned by Rad is used directly as the ShieldID in the
        /// update.
        /// </summary>
        public bool Mkk(eShieldType shieldType, bool enabled)
        {
            bool result = false;
            try
            {
                if (database.FaN("ShieldMaster"))
                {
                    uint num = database.Rad("ShieldMaster", "ShieldID", "ShieldID = " + (int)shieldType);
                    if (num != 0u)
                    {
                        database.dat(string.Format("update ShieldMaster set IsEnabled={0} where ShieldID = {1}", Convert.ToInt32(enabled), num));
                    }
                    else
                    {
                        database.Gao("ShieldMaster", new[]
                        {
                            "ShieldID",
                            "ShieldName",
                            "IsEnabled"
                        }, new byte[]
                        {
                            2,
                            2
                        }, new[]
                        {
                            ((int)shieldType).ToString(),
                            shieldType.ToString(),
                            enabled.ToString()
                        });
                    }
                    WkG();
                    result = true;
                }
            }
            catch (Exception ex)
            {
                utility.nKb(string.Format("{0}|SetShieldSettings()|Error:{1}", this, ex.Message));
            }
            return result;
        }

        /// <summary>
        /// Lists the events for one shield. EventType 1 is shown as the localized allow text and 0
        /// as the block text, and any other value comes back null from the CASE. The localized
        /// strings have their quotes doubled because they sit inside quoted SQL literals.
        /// </summary>
        public System.Data.DataSet gkf(eShieldType shieldType)
        {
            System.Data.DataSet result = new System.Data.DataSet();
            try
            {
                string text = BPGj.LoadString("IDS_SHIELD_HOST_AL_ALLOW");
                string text2 = BPGj.LoadString("IDS_SHIELD_HOST_AL_BLOCK");
                result = database.qaa(string.Concat(new object[]
                {
                    "select Path, case EventType when 1 then '",
                    EscapeSqlValue(text),
                    "' when 0 then '",
                    EscapeSqlValue(text2),
                    "' end as EventType, eventid  from shieldEvents where shieldId = ",
                    (int)shieldType
                }));
            }
            catch (Exception ex)
            {
                utility.nKb(string.Format("{0}|GetShieldEvents()|Error:{1}", this, ex.Message));
            }
            return result;
        }

        /// <summary>
        /// Appends one mi6 per shieldevents row, with the path lowercased. The list is not cleared
        /// first, so calling this a second time duplicates the entries. ShieldID is parsed from its
        /// number text into eShieldType.
        /// </summary>
        public void qki()
        {
            try
            {
                System.Data.DataSet dataSet = database.qaa("select * from shieldEvents");
                for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
                {
                    eShieldType shieldType = (eShieldType)Enum.Parse(typeof(eShieldType), dataSet.Tables[0].Rows[i]["ShieldID"].ToString());
                    mi6 shieldEvent = new mi6();
                    shieldEvent.EventID = Convert.ToInt32(dataSet.Tables[0].Rows[i]["EventID"]);
                    shieldEvent.Path = Convert.ToString(dataSet.Tables[0].Rows[i]["path"]).ToLower();
                    shieldEvent.SiH(Convert.ToInt32(dataSet.Tables[0].Rows[i]["EventType"]));
                    shieldEvent.DiX(shieldType);
                    Ef9().Add(shieldEvent);
                }
                dataSet.Clear();
                dataSet.Dispose();
            }
            catch (Exception ex)
            {
                utility.nKb(string.Format("{0}|LoadShieldEventList()|Error:{1}", this, ex.Message));
            }
        }

        /// <summary>
        /// Always inserts a database row, with the path lowercased. An entry is added to the
        /// in-memory list only when no entry has the same lowercased path and shield type. The
        /// table can therefore hold duplicate rows that the list does not.
        /// </summary>
        public bool Bkc(eShieldType type, int eventType, string filePath)
        {
            string text = filePath;
            eShieldType shieldtype = type;
            bool result = false;
            text = text.ToLower();
            try
            {
                database.Gao("shieldevents", new[]
                {
                    "ShieldID",
                    "EventType",
                    "Path"
                }, new byte[]
                {
                    2,
                    2,
                    1
                }, new[]
                {
                    ((int)shieldtype).ToString(),
                    eventType.ToString(),
                    text
                });
                if (Ef9().Count(new Func<mi6, bool>(x => x.Path == text && x.fiN() == shieldtype)) == 0)
                {
                    mi6 shieldEvent = new mi6();
                    shieldEvent.Path = text;
                    shieldEvent.SiH(eventType);
                    shieldEvent.DiX(shieldtype);
                    Ef9().Add(shieldEvent);
                }
            }
            catch (Exception ex)
            {
                utility.nKb(string.Format("{0}|InsertShieldEvent()|Error:{1}", this, ex.Message));
            }
            return result;
        }

        /// <summary>
        /// Deletes matching rows in SQL, where the path comparison is case-insensitive. It then
        /// rebuilds the in-memory list without the entries whose path equals filePath exactly and
        /// whose shield type matches.
        /// </summary>
        public bool fkQ(eShieldType type, string filePath)
        {
            string path = filePath;
            eShieldType shieldtype = type;
            bool result = false;
            try
            {
                database.dat(string.Format("delete from shieldevents where lower(path)=lower('{0}') and Shieldid={1}", EscapeSqlValue(path), (int)shieldtype));
                Ufn(Ef9().Where(x => x.Path != path || x.fiN() != shieldtype).ToList<mi6>());
            }
            catch (Exception ex)
            {
                utility.nKb(string.Format("{0}|InsertShieldEvent()|Error:{1}", this, ex.Message));
            }
            return result;
        }

        /// <summary>
        /// Removes the event with this id and shield type from both the table and the in-memory
        /// list. The list is rebuilt as a new List object.
        /// </summary>
        public bool dkh(eShieldType type, int id)
        {
            int eventid = id;
            eShieldType shieldtype = type;
            bool result = false;
            try
            {
                database.dat(string.Format("delete from shieldevents where EventId={0} and Shieldid={1}", eventid, (int)shieldtype));
                Ufn(Ef9().Where(x => x.EventID != eventid || x.fiN() != shieldtype).ToList<mi6>());
            }
            catch (Exception ex)
            {
                utility.nKb(string.Format("{0}|InsertShieldEvent()|Error:{1}", this, ex.Message));
            }
            return result;
        }

        /// <summary>
        /// Saves the in-memory last send date and log flag through SfW.
        /// </summary>
        public bool wkz()
        {
            return SfW(Riu(), aib());
        }

        /// <summary>
        /// Writes LSDate as the text from sendDate.ToString(), which is empty for a null value, and
        /// isLog as 0 or 1 into the existing OtherSettings row. When no row exists, it inserts one
        /// with just those two values. Like SaveGeneralSettings, it also calls Qkp, which rewrites
        /// the language registry values.
        /// </summary>
        public bool SfW(DateTime? sendDate, bool isLog)
        {
            bool result = false;
            try
            {
                if (database.FaN("OtherSettings"))
                {
                    uint num = database.VaZ("OtherSettings", "SettingId");
                    if (num != 0u)
                    {
                        database.dat(string.Format("update OtherSettings set LSDate='{0}', isLog={1} where SettingId = {2}", sendDate.ToString(), Convert.ToInt32(isLog), num));
                    }
                    else
                    {
                        database.Gao("OtherSettings", new[]
                        {
                            "LSDate",
                            "isLog"
                        }, new byte[]
                        {
                            1,
                            2,
                            2,
                            2,
                            2,
                            2,
                            2
                        }, new[]
                        {
                            sendDate.ToString(),
                            isLog.ToString()
                        });
                    }
                    result = true;
                }
                Qkp();
            }
            catch (Exception ex)
            {
                result = false;
                utility.nKb(string.Format("{0}|SaveGeneralSettings()|Error:{1}", this, ex.Message));
            }
            return result;
        }

        /// <summary>
        /// Reads the date and the flag back from the first OtherSettings row into gVH.fvJ rather
        /// than into this instance. A null LSdate, as in the seed row, makes Convert.ToDateTime
        /// throw, so neither value is loaded and the error is logged.
        /// </summary>
        public void cfP()
        {
            try
            {
                if (database.FaN("OtherSettings"))
                {
                    System.Data.DataSet dataSet = database.qaa("select Cast(LSdate as VarChar) as LSdate, isLog from OtherSettings");
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        gVH.fvJ.riU(Convert.ToDateTime(dataSet.Tables[0].Rows[0]["LSdate"]));
                        gVH.fvJ.Bi5(Convert.ToBoolean(dataSet.Tables[0].Rows[0]["isLog"]));
                    }
                    dataSet.Dispose();
                }
            }
            catch (Exception ex)
            {
                utility.nKb(string.Format("{0}|GetLogSendDetails()|Error:{1}", this, ex.Message));
            }
        }

        /// <summary>
        /// Performs a general installed check against a CurrentUser key. The key's presence gives
        /// Installed. A non-empty valueName entry that points to a folder without exeName keeps
        /// Installed only when exePath exists. exePath always returns the default location, whether
        /// or not the file is there, and count stays 0.
        /// </summary>
        public void SfE(out PBInstalledState state, out int count, string registryPath, string folderName, string exeName, string valueName, out string exePath)
        {
            exePath = string.Empty;
            state = PBInstalledState.NotInstalled;
            count = 0;
            try
            {
                if (CPzd.jEW2() == Platform.X64)
                {
                    exePath = Path.Combine(CPzd.sEW5(CSIDL.CSIDL_PROGRAM_FILESX86) + "\\" + folderName, exeName);
                }
                else
                {
                    exePath = Path.Combine(CPzd.sEW5(CSIDL.CSIDL_PROGRAM_FILES) + "\\" + folderName, exeName);
                }
                string installedPath = string.Empty;
                if (Registry.CurrentUser.OpenSubKey(registryPath) != null)
                {
                    state = PBInstalledState.Installed;

                    if (Registry.CurrentUser.OpenSubKey(registryPath) != null)
                    {
                        installedPath = Convert.ToString(Registry.CurrentUser.OpenSubKey(registryPath).GetValue(valueName, string.Empty));
                        if (!string.IsNullOrEmpty(installedPath))
                        {
                            if (File.Exists(Path.Combine(installedPath, exeName)))
                            {
                                state = PBInstalledState.Installed;
                            }
                            else
                            {
                                if (File.Exists(exePath))
                                {
                                    state = PBInstalledState.Installed;
                                }
                                else
                                {
                                    state = PBInstalledState.NotInstalled;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                utility.nKb(string.Format("{0}|GetProductDetails()|Error:{1}", this, ex.Message));
                state = PBInstalledState.NotInstalled;
            }
        }

        /// <summary>
        /// The task-name predicates compare lowercased names. The first three all match
        /// startupEntryName and differ only in which method uses them.
        /// </summary>
        private bool IsStartupTask(Task task)
        {
            return task.Name.ToLower() == startupEntryName.ToLower();
        }

        private bool IsLaunchTask(Task task)
        {
            return task.Name.ToLower() == startupEntryName.ToLower();
        }

        private bool IsDelayedTask(Task task)
        {
            return task.Name.ToLower() == startupEntryName.ToLower();
        }

        private bool IsSecondaryTask(Task task)
        {
            return task.Name.ToLower() == secondaryEntryName.ToLower();
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a single-quoted SQL literal; it''s
        /// is what goes into the statement for it's. Null passes through as null.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
