using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Diagnostics;
using DbType = pee.pex.eDbType;
using System.Threading;
using File = System.IO.File;
using Trace = System.Diagnostics.Trace;
using UpdateEntries;


namespace Updates
{
    /// <summary>
    /// The program's updater: it asks the update servers (App.config UPDATE_URL1...) for the
    /// version file, compares the program's and the signature database's versions with it,
    /// downloads what is newer, checks each download's SHA-1 hash and installs it; it also reads
    /// the utility kit's products (App.config UTILITY_KIT_URL) for the action centre.
    /// </summary>
    public class Updater
    {
        private delegate void SetTextCallback(string text);

        public delegate void DownloadProgressHandler(ProgressReports.ProgressReport oProgress);

        public delegate void DownloadStatusHandler(int nNumber, pee.pex.eDownloadStatus enumStatus);

        private delegate void SimpleCallback();

        public delegate void UpdateProgressHandler(ProgressReports.ProgressReport oProgress);

        public delegate void AppendTextHandler(string sMessage, bool PrintInNewLine);

        public delegate void CompleteProgressHandler(string sMessage, bool PrintInNewLine);

        public delegate void SleepLockHandler(ProgressReports.ProgressReport oProgress, bool PrintInNewLine);

        private delegate void FileProgressCallback(int filesRead, int totalFiles);

        public delegate void UpdateFinishedHandler(string sMessage, bool PrintInNewLine, bool bSuccess);

        #region Events

        public event AppendTextHandler AppendTextUpdate;

        public event UpdateProgressHandler UpdateProgress;

        public event SleepLockHandler SleepLock;

        public event DownloadProgressHandler DownloadProgress;

        public event UpdateFinishedHandler UpdateFinished;

        public event CompleteProgressHandler CompleteProgress;

        // The handlers the screens attach, one event each.
        public void AddUpdateFinishedHandler(UpdateFinishedHandler handler) { UpdateFinished += handler; }

        public void AddAppendTextHandler(AppendTextHandler handler) { AppendTextUpdate += handler; }

        public void AddUpdateProgressHandler(UpdateProgressHandler handler) { UpdateProgress += handler; }

        public void AddSleepLockHandler(SleepLockHandler handler) { SleepLock += handler; }

        public void AddDownloadProgressHandler(DownloadProgressHandler handler) { DownloadProgress += handler; }

        public void AddCompleteProgressHandler(CompleteProgressHandler handler) { CompleteProgress += handler; }

        #endregion

        #region SetGet

        public string DatabaseDate
        {
            get { return _sDatabaseDate; }
            set { _sDatabaseDate = value; }
        }

        public string DownloadFolder
        {
            get { return _sDownloadDir; }
            set { _sDownloadDir = value; }
        }

        public string ServerUrl
        {
            get { return _sServerUrl; }
            set { _sServerUrl = value; }
        }

        public string UpdateQuery
        {
            get { return _sUpdateQuery; }
            set { _sUpdateQuery = value; }
        }

        public uint DatabaseVersion
        {
            get { return _uDatabaseVersion; }
            set { _uDatabaseVersion = value; }
        }

        public string ProductName
        {
            get
            {
                return _ProductName;
            }
            set
            {
                _ProductName = value;
            }
        }

        public string ProductCode
        {
            get { return _sProductCode; }
            set { _sProductCode = value; }
        }

        public string Tag
        {
            get { return _sTag; }
            set { _sTag = value; }
        }

        public int Level
        {
            get { return _iLevel; }
            set { _iLevel = value; }
        }

        public string Note
        {
            get { return _sNote; }
            set { _sNote = value; }
        }

        /// <summary>Asks the update at work to stop (true), or clears that request (false).</summary>
        public void SetStop(bool value)
        {
            _bStop = value;
        }

        /// <summary>True when the update was asked to stop.</summary>
        public bool IsStopRequested()
        {
            return _bStop;
        }

        /// <summary>True while the download is paused.</summary>
        public bool IsPaused()
        {
            return _bPaused;
        }

        #endregion

        #region Private_Members
        private string _sServerUrl;
        private string _sUpdateQuery;
        private uint _uDatabaseVersion;
        private string _ProductName;
        private string _sProductCode;
        private string _sTag;
        private int _iLevel;
        private string _sNote;
        private bool _bStop;
        private bool _bPaused;
        private string _sDownloadDir;
        private string _sDatabaseDate;
        #endregion

        // How often the servers are asked and the downloads tried, the pause between tries (ms), how
        // long a fetched version file is used again (minutes), how many incremental database updates
        // are installed one by one before the merged one ([mdatabase]) replaces them, and the
        // download addresses tried since the last download that succeeded.
        private const int CheckRounds = 2;
        private const int RetryWait = 1000;
        private const int CheckCacheMinutes = 5;
        private const int UpdateRetries = 2;
        private const int DownloadRetries = 3;
        private const int MaxIncrementalUpdates = 5;
        private List<string> triedUrls = new List<string>();

        private long m_iBytes = 0; //downloaded bytes
        private long m_lFailedBytes = 0;
        private string _sOfflineDir = string.Empty;
        private Thread _threadScan = null;
        private int m_iprogreese = 0;

        public List<UpdateEntry> COffer = new List<UpdateEntry>();

        public EngineSupport.M0N Communicator = new EngineSupport.M0N();

        public e0m.W01 m_DBSqlite = new e0m.W01();

        public SignatureCache.cYD m_DBHandler = new SignatureCache.cYD();

        public SignatureRecords.xDq Securebin = new SignatureRecords.xDq();

        public ExtractFiles.Extract objeScan = new ExtractFiles.Extract();

        public DatabaseUpdates.DatabaseUpdater CoreFunction = new DatabaseUpdates.DatabaseUpdater();

        #region Structures
        private Dictionary<int, List<ulong>> dictMD5 = null;

        private Dictionary<int, List<ulong>> dictSignature = null;

        private Dictionary<int, List<ulong>> dictFilePath = null;

        private Dictionary<int, List<ulong>> dictFolder = null;

        private Dictionary<int, List<string>> dictCookies = null;

        private Dictionary<int, List<string>> dictRegistry = null;

        private Dictionary<int, List<ulong>> dictDigitalSign = null;

        private Dictionary<int, List<ulong>> dictSetupSign = null;

        private Dictionary<int, List<string>> dictStrSetup = null;

        #endregion

        #region Optional_Structure

        private Dictionary<int, List<ulong>> dictOptMD5 = null;

        private Dictionary<int, List<ulong>> dictOptFileSignature = null;

        private Dictionary<int, List<ulong>> dictOptFolder = null;

        private Dictionary<int, List<ulong>> dictOptFilePath = null;

        private Dictionary<int, List<string>> dictOptRegistry = null;

        private Dictionary<int, List<string>> dictOptCookies = null;

        private Dictionary<int, List<ulong>> dictOptDigitalSign = null;

        private Dictionary<int, List<ulong>> dictOptSetupSign = null;

        private Dictionary<int, List<string>> dictOptStrSetup = null;

        private Dictionary<int, List<string>> dictOptSFilePath = null;

        private Dictionary<int, List<string>> dictSOptFilePath = null;

        #endregion

        public ProgressReports.ProgressReport CurrentProgress = null;

        public bool ShowProgress = true;

        public List<UpdateCheckInfo> LastUpdated = new List<UpdateCheckInfo>();

        public VersionFileSettings.TelephoneSettings N0O = null;

        public Updater()
        {
            #region Initialize structures
            dictMD5 = new Dictionary<int, List<ulong>>();
            dictSignature = new Dictionary<int, List<ulong>>();
            dictFilePath = new Dictionary<int, List<ulong>>();
            dictFolder = new Dictionary<int, List<ulong>>();
            dictCookies = new Dictionary<int, List<string>>();
            dictRegistry = new Dictionary<int, List<string>>();
            dictDigitalSign = new Dictionary<int, List<ulong>>();
            dictSetupSign = new Dictionary<int, List<ulong>>();
            dictStrSetup = new Dictionary<int, List<string>>();
            dictOptMD5 = new Dictionary<int, List<ulong>>();
            dictOptFileSignature = new Dictionary<int, List<ulong>>();
            dictOptFolder = new Dictionary<int, List<ulong>>();
            dictOptFilePath = new Dictionary<int, List<ulong>>();
            dictOptRegistry = new Dictionary<int, List<string>>();
            dictOptCookies = new Dictionary<int, List<string>>();
            dictOptDigitalSign = new Dictionary<int, List<ulong>>();
            dictOptSetupSign = new Dictionary<int, List<ulong>>();
            dictOptStrSetup = new Dictionary<int, List<string>>();
            dictOptSFilePath = new Dictionary<int, List<string>>();
            #endregion

            m_DBSqlite.OpenDatabase(Path.GetDirectoryName(DatabaseFiles.DatabaseLocation.GetDatabaseFile(DbType.Spyware)), Path.GetFileName(DatabaseFiles.DatabaseLocation.GetDatabaseFile(DbType.Spyware)), true, false);

            _sProductCode = Communicator.GetProductId();
            _ProductName = Communicator.GetProductName();
            _sServerUrl = Communicator.GetPrimaryUpdateServer();
            GetDatabaseVersionDetails(out _uDatabaseVersion, out _sDatabaseDate);
            wkC.gk2.EsQ = (int)_uDatabaseVersion;
            _sUpdateQuery = Communicator.GetClientInfo(_sProductCode, _ProductName, _uDatabaseVersion);
            _sDownloadDir = Communicator.GetDownloadFolder();
            _sOfflineDir = "ARCHIVE_PASSWORD_PLACEHOLDER";

            _bPaused = false;
            _bStop = false;
            LastUpdated.Clear();
        }

        public bool GetDatabaseVersionDetails(out uint iInstalledDatabaseVersion, out string strDate)
        {
            var bDatabaseVersionExists = false;
            iInstalledDatabaseVersion = 0;
            strDate = vqdk.IqdW.LoadString("IDS_SE_NODB");
            try
            {
                if (m_DBSqlite.doesTableExist("databasedetails"))
                {
                    iInstalledDatabaseVersion = m_DBSqlite.GetMax("databasedetails", "version");
                    if (iInstalledDatabaseVersion != 0)
                    {
                        var objDataSet = m_DBSqlite.SelectData("select  cast(Max(databaseDate) as varchar) as  databasedate from databasedetails where version = " + _uDatabaseVersion);
                        if (objDataSet.Tables.Count > 0 && objDataSet.Tables[0].Rows.Count > 0)
                        {
                            strDate = objDataSet.Tables[0].Rows[0]["databasedate"].ToString();
                        }
                        objDataSet.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                Communicator.nKb(string.Format("{0}|GetDatabaseVersionDetails()|Error:{1}",
                    this, ex.Message));
            }
            return bDatabaseVersionExists;
        }

        public pee.pex.eUpdateStatus CheckForUpdates(bool process = true)
        {
            ShowProgress = true;
            return CheckAllServers(ShowProgress, process);
        }

        /// <summary>The check the main window runs in the background at start; its answer is not kept.</summary>
        public void CheckForUpdatesInBackground()
        {
            CheckForUpdates();
        }

        public pee.pex.eUpdateStatus CheckAllServers(bool prompt, bool process = true)
        {
            return CheckForUpdate4(prompt, pee.pex.eCheckForUpdateType.Check_All_Servers, process);
        }

        public pee.pex.eUpdateStatus CheckForUpdate5(bool prompt)
        {
            try
            {
                if (AppendTextUpdate != null && prompt)
                {
                    AppendTextUpdate(vqdk.IqdW.LoadString("IDS_SE_CHECKING_FORUPDATE"),
                        true);
                }
                COffer.Clear();
                GetDatabaseVersionDetails(out _uDatabaseVersion, out _sDatabaseDate);
                _sUpdateQuery = Communicator.GetClientInfo(_sProductCode, _ProductName, _uDatabaseVersion);
                var strUpdateContents = string.Empty;
                var bStatus = DownloadWebPage(_sServerUrl + _sUpdateQuery, out strUpdateContents);
                if (!bStatus)
                {
                    if (UpdateFinished != null && prompt)
                    {
                        UpdateFinished(vqdk.IqdW.LoadString("IDS_ERORR_UPDATE"),
                            true, false);
                    }
                    return pee.pex.eUpdateStatus.ConnectionError;
                }
                var strUpdatepath = Path.Combine(Communicator.GetDataFolder(),
                    "Update.ini");

                var fs = new FileStream(strUpdatepath,
                    FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                var sw = new StreamWriter(fs);
                sw.Write(strUpdateContents.ToLower());
                sw.Close();
                fs.Close();

                var strVersion = string.Empty;
                strVersion = AqsZ.LqsN.ReadIniValue("application", "program_version",
                    strUpdatepath);
                if (!string.IsNullOrEmpty(strVersion))
                {
                    var objoDetails = new UpdateEntry();
                    objoDetails.SetUrl(
                        AqsZ.LqsN.ReadIniValue("application", "program_url", strUpdatepath));
                    objoDetails.TotalSize = Convert.ToInt32(
                        AqsZ.LqsN.ReadIniValue("application", "program_size", strUpdatepath));
                    objoDetails.SetHash(Convert.ToString(AqsZ.LqsN.ReadIniValue("application", "hash", strUpdatepath)));
                    objoDetails.SetOpenBrowser(Convert.ToInt32(
                        AqsZ.LqsN.ReadIniValue("application", "open_browser", strUpdatepath)));
                    objoDetails.SetUpdateType((int)pee.pex.eUpdateType.Application);
                    objoDetails.SetLevel(1);

                    var strFileName = objoDetails.GetUrl().Substring(objoDetails.GetUrl().LastIndexOf("/") + 1);
                    if (!Directory.Exists(_sDownloadDir))
                    {
                        Directory.CreateDirectory(_sDownloadDir);
                    }
                    objoDetails.SetLocalPath(Path.Combine(_sDownloadDir,
                        strFileName));
                    objoDetails.SetFileName(strFileName);

                    COffer.Add(objoDetails);
                    objoDetails = null;

                }
                else
                {

                    var iCount = 0;
                    int.TryParse(
                        AqsZ.LqsN.ReadIniValue("database", "updatecount",
                            strUpdatepath), out iCount);

                    if (iCount > 0)
                    {
                        for (var i = 0; i < iCount; i++)
                        {
                            var I = (i + 1);
                            var objoDetails = new UpdateEntry();
                            objoDetails.SetUrl(
                                AqsZ.LqsN.ReadIniValue("database", I + "",
                                    strUpdatepath));
                            objoDetails.TotalSize = Convert.ToInt32(
                                AqsZ.LqsN.ReadIniValue("database", "size" + I,
                                    strUpdatepath));
                            objoDetails.SetUpdateType(
                                Convert.ToInt32(
                                    AqsZ.LqsN.ReadIniValue("database",
                                        "completedatabase" + I,
                                        strUpdatepath)));
                            objoDetails.SetHash(Convert.ToString(
                                AqsZ.LqsN.ReadIniValue("database", "hash" + I,
                                    strUpdatepath)));
                            objoDetails.SetLevel(I);
                            var strFileName = string.Empty;
                            strFileName = objoDetails.GetUrl().Substring(objoDetails.GetUrl().LastIndexOf("/") + 1);
                            if (!Directory.Exists(_sDownloadDir))
                            {
                                Directory.CreateDirectory(_sDownloadDir);
                            }
                            objoDetails.SetLocalPath(Path.Combine(_sDownloadDir,
                                strFileName));
                            objoDetails.SetFileName(strFileName);
                            COffer.Add(objoDetails);
                            objoDetails = null;
                        }
                    }
                }

                if (COffer.Count > 0)
                {
                    if (COffer[0].GetUpdateType() == (int)pee.pex.eUpdateType.Application)
                    {
                        if (COffer[0].GetOpenBrowser() == 1)
                        {
                            return pee.pex.eUpdateStatus.NewAppUpDateOpenBrowser;
                        }
                        return pee.pex.eUpdateStatus.NewAppUpdateAvailable;
                    }
                    return pee.pex.eUpdateStatus.NewUpdateAvailable;
                }
                else
                {
                    if (UpdateFinished != null && prompt)
                    {
                        UpdateFinished(vqdk.IqdW.LoadString("IDS_ALLUPTODATE_DEFINITION"),
                            true, true);
                    }
                    return pee.pex.eUpdateStatus.UptoDate;
                }
            }
            catch (Exception e)
            {
                Communicator.nKb("CheckForUpdate()|" + e.Message);
                return pee.pex.eUpdateStatus.ConnectionError;
            }
        }

        public bool GetLastModifiedIniTime(out string content)
        {
            content = string.Empty;
            var retstatus = false;
            try
            {
                if (LastUpdated.Count > 0)
                {
                    DateTime dateTimeNow = DateTime.Now;
                    TimeSpan timeDiffrence = dateTimeNow.Subtract(LastUpdated[0].CheckedTime);
                    if (timeDiffrence.TotalMinutes < CheckCacheMinutes)
                    {
                        content = LastUpdated[0].Content;
                        retstatus = true;
                    }
                    else
                    {
                        LastUpdated.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                Communicator.nKb("GetLastModifiedIniTime()|" + ex.Message);
            }
            return retstatus;
        }

        public WebResponse DownloadFromWebWithZeroCache(Uri address, int nTimeout)
        {
            WebRequest request = WebRequest.Create(address);

            request.Proxy = WebRequest.DefaultWebProxy;

            if (nTimeout > 0)
                request.Timeout = nTimeout;

            System.Net.Cache.HttpRequestCachePolicy noCachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel.NoCacheNoStore);
            request.CachePolicy = noCachePolicy;

            WebResponse response = request.GetResponse();
            Console.WriteLine("IsFromCache? {0}", response.IsFromCache);
            return response;
        }

        public pee.pex.eUpdateStatus CheckForUpdate4(bool prompt, pee.pex.eCheckForUpdateType eCheckUpdateType, bool process = true)
        {
            try
            {
                if (AppendTextUpdate != null && prompt)
                {
                    AppendTextUpdate(vqdk.IqdW.LoadString("IDS_SE_CHECKING_FORUPDATE"),
                        true);
                }
                COffer.Clear();
                GetDatabaseVersionDetails(out _uDatabaseVersion, out _sDatabaseDate);
                _sUpdateQuery = Communicator.GetClientInfo(_sProductCode, _ProductName, _uDatabaseVersion);
                var strUpdateContents = string.Empty;
                var lstSrvURL = Communicator.GetUpdateServers(eCheckUpdateType);
                bool updStatus = GetLastModifiedIniTime(out strUpdateContents);
                if (!updStatus)
                {
                    for (int iOuter = 0; iOuter < CheckRounds; iOuter++)
                    {
                        foreach (string sServer in lstSrvURL)
                        {
                            if (DownloadWebPage(sServer + _sUpdateQuery, out strUpdateContents))
                            {
                                LastUpdated.Clear();
                                LastUpdated.Add(new UpdateCheckInfo() { IsSuccess = true, ServerUrl = sServer, Content = strUpdateContents, CheckedTime = DateTime.Now });
                                updStatus = true;
                                break;
                            }
                        }
                        if (updStatus)
                        {
                            break;
                        }
                        Thread.Sleep(RetryWait);
                    }
                }
                if (!updStatus)
                {
                    if (UpdateFinished != null && prompt)
                    {
                        UpdateFinished(vqdk.IqdW.LoadString("IDS_ERORR_UPDATE"),
                            true, false);
                    }
                    return pee.pex.eUpdateStatus.ConnectionError;
                }
                var strUpdatepath = Path.Combine(Communicator.GetDataFolder(),
                    "Update.ini");

                var fs = new FileStream(strUpdatepath,
                    FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                var sw = new StreamWriter(fs);
                sw.Write(strUpdateContents.ToLower());
                sw.Close();
                fs.Close();

                int _IsLegacy = 0;
                if (int.TryParse(AqsZ.LqsN.ReadIniValue("updatetype", "checkwitholdversion",
                    strUpdatepath), out _IsLegacy) && _IsLegacy == 1)
                {
                    return CheckForUpdate5(prompt);
                }


                var strVersion = string.Empty;
                strVersion = AqsZ.LqsN.ReadIniValue("application", "program_version",
                    strUpdatepath);
                var Isnosystemupdate = new Version(wkC.gk2.Sk5());
                var NewAppversionExists = new Version(string.IsNullOrEmpty(strVersion) ? "1.0.0.0" : strVersion);
                cqVA.pqVB.NewAppVersion = Convert.ToString(NewAppversionExists);
                var NGAppfrmtx = AqsZ.LqsN.ReadIniValue("application", "ngfrmntfr", strUpdatepath);
                if (!string.IsNullOrEmpty(NGAppfrmtx))
                {
                    cqVA.pqVB.PqDg = NGAppfrmtx == "1";
                }
                N0O = ReadPhoneSection(strUpdatepath);

                if ((NewAppversionExists > Isnosystemupdate) && process)
                {
                    var objoDetails = new UpdateEntry();
                    objoDetails.SetUrl(
                        AqsZ.LqsN.ReadIniValue("application", "program_url", strUpdatepath));
                    objoDetails.TotalSize = Convert.ToInt32(
                        AqsZ.LqsN.ReadIniValue("application", "program_size", strUpdatepath));
                    objoDetails.SetHash(Convert.ToString(AqsZ.LqsN.ReadIniValue("application", "hash", strUpdatepath)));
                    objoDetails.SetOpenBrowser(Convert.ToInt32(
                        AqsZ.LqsN.ReadIniValue("application", "open_browser", strUpdatepath)));
                    var isMandatory = 0;
                    int.TryParse(AqsZ.LqsN.ReadIniValue("application", "is_mandatory", strUpdatepath), out isMandatory);
                    objoDetails.SetMandatory(isMandatory);
                    objoDetails.SetUpdateType((int)pee.pex.eUpdateType.Application);
                    objoDetails.SetLevel(1);

                    var strFileName = objoDetails.GetUrl().Substring(objoDetails.GetUrl().LastIndexOf("/") + 1);
                    if (!Directory.Exists(_sDownloadDir))
                    {
                        Directory.CreateDirectory(_sDownloadDir);
                    }
                    objoDetails.SetLocalPath(Path.Combine(_sDownloadDir,
                        strFileName));
                    objoDetails.SetFileName(strFileName);
                    COffer.Add(objoDetails);
                    objoDetails = null;

                }
                else
                {
                    var iCount = 0;
                    int.TryParse(
                        AqsZ.LqsN.ReadIniValue("cdatabase", "updatecount",
                            strUpdatepath), out iCount);
                    if (iCount > 0)
                    {
                        var iOfflineDBVer = Convert.ToInt32(AqsZ.LqsN.ReadIniValue("cdatabase", "version",
                                    strUpdatepath));
                        cqVA.pqVB.DatabaseVersion = iOfflineDBVer.ToString();
                        if (iOfflineDBVer > wkC.gk2.EsQ)
                        {
                            var objoDetails = GetDetailsFromIni("cdatabase", strUpdatepath,
                                                    pee.pex.eUpdateType.CompleteDatabase, 0, 1);
                            COffer.Add(objoDetails);
                        }
                    }


                    try
                    {
                        int iOptiCount = 0;
                        int.TryParse(
                            AqsZ.LqsN.ReadIniValue("odatabase", "updatecount",
                            strUpdatepath), out iOptiCount);
                        if (iOptiCount > 0)
                        {
                            var iOptiOfflineDBVer = Convert.ToInt32(AqsZ.LqsN.ReadIniValue("odatabase", "version",
                                        strUpdatepath));
                            var objoDetails = GetDetailsFromIni("odatabase", strUpdatepath,
                                                pee.pex.eUpdateType.OptionalUpdate, 0, 1);
                            if (!CheckDownloadedUpdate(objoDetails))
                            {
                                try
                                {
                                    if (File.Exists(objoDetails.GetLocalPath()))
                                    {
                                        File.Delete(objoDetails.GetLocalPath());
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Communicator.nKb("CheckForUpdate()|unable to delete optional update file error : " + ex);
                                }
                                COffer.Add(objoDetails);
                            }
                        }
                    }
                    catch(Exception ex)
                    {
                        Communicator.nKb("CheckForUpdate()|optional update check failed " + ex);
                    }


                    int iCount1 = 0;
                    int.TryParse(
                        AqsZ.LqsN.ReadIniValue("database", "updatecount",
                            strUpdatepath), out iCount1);
                    if (iCount1 > 0)
                    {

                        for (int i = 0; i < iCount1; i++)
                        {
                            var I = (i + 1);
                            UpdateEntry objoDetails = GetDetailsFromIni("database", strUpdatepath,
                                                    pee.pex.eUpdateType.Inc_Merged_Database, I, COffer.Count + 1);
                            COffer.Add(objoDetails);

                            if (objoDetails != null)
                            {
                                int iIncDBVer = objoDetails.GetVersion();
                                cqVA.pqVB.DatabaseVersion = iIncDBVer.ToString();
                            }
                            objoDetails = null;
                        }
                        COffer.RemoveAll(x => x.GetVersion() <= wkC.gk2.EsQ && x.GetUpdateType() != (int)pee.pex.eUpdateType.OptionalUpdate);

                        if (COffer.Count == 0)
                        {
                            if (UpdateFinished != null && prompt)
                            {
                                UpdateFinished(vqdk.IqdW.LoadString("IDS_ALLUPTODATE_DEFINITION"),
                               true, true);
                            }
                            return pee.pex.eUpdateStatus.UptoDate;
                        }

                        if (COffer.Count(x => x.GetUpdateType() == (int)pee.pex.eUpdateType.Inc_Merged_Database) > MaxIncrementalUpdates)
                        {

                            var intCmplteDBVer = 0;
                            int.TryParse(
                           AqsZ.LqsN.ReadIniValue("mdatabase", "updatecount",
                               strUpdatepath), out intCmplteDBVer);
                            if (intCmplteDBVer > 0)
                            {
                                intCmplteDBVer = Convert.ToInt32(AqsZ.LqsN.ReadIniValue("mdatabase", "version",
                                               strUpdatepath));

                                var i = COffer.FindIndex(x => x.GetVersion() == intCmplteDBVer);
                                if (i > -1)
                                {
                                    COffer[i] = GetDetailsFromIni("mdatabase", strUpdatepath,
                                                        pee.pex.eUpdateType.Inc_Merged_Database, 0, 2);
                                    COffer.RemoveAll(x => (x.GetVersion() < intCmplteDBVer && x.GetUpdateType() == (int)pee.pex.eUpdateType.Inc_Merged_Database));
                                }
                                else
                                {
                                    COffer.RemoveAll(x => (x.GetVersion() < intCmplteDBVer && x.GetUpdateType() == (int)pee.pex.eUpdateType.Inc_Merged_Database));
                                    COffer.Add(GetDetailsFromIni("mdatabase", strUpdatepath,
                                                        pee.pex.eUpdateType.Inc_Merged_Database, 0, COffer.Count + 1));
                                }
                            }
                        }
                    }
                    else
                    {
                        if (COffer.Count == 0)
                        {
                            if (UpdateFinished != null && prompt)
                            {
                                UpdateFinished(vqdk.IqdW.LoadString("IDS_ALLUPTODATE_DEFINITION"),
                               true, true);
                            }
                            return pee.pex.eUpdateStatus.UptoDate;
                        }
                    }
                }

                if (COffer.Count > 0)
                {
                    if (COffer[0].GetUpdateType() == (int)pee.pex.eUpdateType.Application)
                    {
                        if (COffer[0].GetOpenBrowser() == 1)
                        {
                            return (COffer[0].GetMandatory() == 1) ? pee.pex.eUpdateStatus.IsRunningNewAppUpDateOpenBrowser : pee.pex.eUpdateStatus.NewAppUpDateOpenBrowser;
                        }
                        return (COffer[0].GetMandatory() == 1) ? pee.pex.eUpdateStatus.IsRunningNewAppUpdateAvailable : pee.pex.eUpdateStatus.NewAppUpdateAvailable;
                    }
                    return pee.pex.eUpdateStatus.NewUpdateAvailable;
                }
            }
            catch (Exception e)
            {
                Communicator.nKb("CheckForUpdate()|" + e.Message);
                return pee.pex.eUpdateStatus.ConnectionError;
            }
            return pee.pex.eUpdateStatus.ConnectionError;
        }

        public VersionFileSettings.TelephoneSettings ReadPhoneSection(string getInifilePath)
        {
            VersionFileSettings.TelephoneSettings objOfferInItem = null;

            try
            {
                objOfferInItem = new VersionFileSettings.TelephoneSettings();
                IniStorage.IniFile objIni = new IniStorage.IniFile(getInifilePath);
                objOfferInItem.FnX(Convert.ToString(objIni.IniReadValue("telno", "telno")));
                var arrnosplit = objIni.GetSectionValuesAsList("telnolist").Select(x => x.Value).ToList();
                if (arrnosplit.Count > 0)
                {
                    objOfferInItem.dnA(new Dictionary<string, string>());

                    arrnosplit.ForEach(delegate(string strrecord)
                    {
                        if (strrecord.IndexOf(":") > -1)
                        {
                            string[] strTelno = strrecord.Split(new char[] {':'});
                            if (!objOfferInItem.Bnt().ContainsKey(strTelno[0]))
                            {
                                objOfferInItem.Bnt().Add(strTelno[0], strTelno[1]);
                            }
                        }
                    });
                }

                var strTelnumber = Convert.ToString(objIni.IniReadValue("source", wkC.gk2.GetUtmSource()));
                if (!string.IsNullOrEmpty(strTelnumber))
                {
                    objOfferInItem.FnX((strTelnumber));
                }

                var iIsShowTelNum = 0;
                if (int.TryParse(objIni.IniReadValue("application", "istelnoneeded"), out iIsShowTelNum))
                {
                    objOfferInItem.vnf(iIsShowTelNum);
                }
                var iNumbershow = 0;
                if (int.TryParse(objIni.IniReadValue("application", "isshownumberinregver"), out iNumbershow))
                {
                    objOfferInItem.qnQ(iNumbershow);
                }
                var iTrialshow = 0;
                if (int.TryParse(objIni.IniReadValue("application", "isshownumberintrialver"), out iTrialshow))
                {
                    objOfferInItem.XjW(iTrialshow);
                }
                var tbmoviebehav = 0;
                if (int.TryParse(objIni.IniReadValue("application", "tbmovtoregtbatactnow"), out tbmoviebehav))
                {
                    objOfferInItem.hjb(tbmoviebehav);
                }
                var RandomURLList = 0;
                if (int.TryParse(objIni.IniReadValue("application", "rndng"), out RandomURLList))
                {
                    objOfferInItem.iju(RandomURLList);
                }
                int iOfferNotify = 0;
                if (int.TryParse(objIni.IniReadValue("application", "isnprc"), out iOfferNotify))
                {
                    objOfferInItem.qjI(iOfferNotify);
                }
            }
            catch (Exception ex)
            {
                Communicator.nKb("ReadPhoneSection()|" + ex.Message);
            }
            return objOfferInItem;
        }

        public bool UpdateTelephoneNo(VersionFileSettings.TelephoneSettings objOfferInItem)
        {
            bool retstatus = false;
            try
            {
                #region Check language en, return false otherwise

                if (gqNH.AqN5.rqZp().bqZC() != "en")
                {
                    return false;
                }

                if (objOfferInItem == null)
                {
                    return false;
                }
                #endregion

                string strTelnumber = string.Empty;
                var TelnumberFromRegistry = Convert.ToString(wkC.gk2.LkM("TELNO", string.Empty));

                if (string.IsNullOrEmpty(TelnumberFromRegistry))
                {
                    strTelnumber = objOfferInItem.GetTelephone();
                }
                else
                {
                    strTelnumber = objOfferInItem.GetTelephone();

                    if (objOfferInItem.Bnt() != null && objOfferInItem.Bnt().Count > 0 && objOfferInItem.Bnt().ContainsKey(TelnumberFromRegistry))
                    {
                        strTelnumber = objOfferInItem.Bnt()[TelnumberFromRegistry];
                    }

                }

                if (!string.IsNullOrEmpty(strTelnumber) && TelnumberFromRegistry != strTelnumber)
                {
                    retstatus = true;
                    wkC.gk2.Fkv("TELNO", strTelnumber, Microsoft.Win32.RegistryValueKind.String);
                    wkC.gk2.pkQ("TELNO", strTelnumber, Microsoft.Win32.RegistryValueKind.String);
                }

            }
            catch (Exception ex)
            {
                Communicator.nKb("UpdateTelephoneNo()|" + ex.Message);
            }
            return retstatus;
        }

        public UpdateEntry GetDetailsFromIni(string strSectionName, string iniPath, pee.pex.eUpdateType eUpdateType, int vercount, int level)
        {
            var objoDetails = new UpdateEntry();
            try
            {
                objoDetails.SetVersion(Convert.ToInt32(
                                    AqsZ.LqsN.ReadIniValue(strSectionName,
                                                    "version" + (vercount > 0 ? vercount.ToString() : string.Empty), iniPath)));
                objoDetails.SetUrl (AqsZ.LqsN.ReadIniValue(strSectionName,
                                                    "url" + (vercount > 0 ? vercount.ToString() : string.Empty), iniPath));
                objoDetails.TotalSize = Convert.ToInt32(AqsZ.LqsN.ReadIniValue(strSectionName,
                                                    "size" + (vercount > 0 ? vercount.ToString() : string.Empty), iniPath));
                objoDetails.SetUpdateType((int)eUpdateType);

                objoDetails.SetHash(Convert.ToString(AqsZ.LqsN.ReadIniValue(strSectionName,
                                                    "hash" + (vercount > 0 ? vercount.ToString() : string.Empty), iniPath)));

                objoDetails.SetLevel(level);
                var strFileName = string.Empty;
                strFileName = objoDetails.GetUrl().Substring(objoDetails.GetUrl().LastIndexOf("/") + 1);
                if (!Directory.Exists(_sDownloadDir))
                {
                    Directory.CreateDirectory(_sDownloadDir);
                }
                objoDetails.SetLocalPath(Path.Combine(_sDownloadDir,
                    strFileName));
                objoDetails.SetFileName(strFileName);

                if (!string.IsNullOrEmpty(AqsZ.LqsN.ReadIniValue(strSectionName, "randomurl", iniPath)))
                {
                    objoDetails.SetUrl1(AqsZ.LqsN.ReadIniValue(strSectionName,
                                                    "url1", iniPath));
                    objoDetails.SetUrl2(AqsZ.LqsN.ReadIniValue(strSectionName,
                                                    "url2", iniPath));
                    objoDetails.SetUrl3(AqsZ.LqsN.ReadIniValue(strSectionName,
                                                    "url3", iniPath));
                    objoDetails.RandomURL = Convert.ToInt16(AqsZ.LqsN.ReadIniValue(strSectionName,
                                                    "RandomURL", iniPath));
                }
            }
            catch (Exception ex)
            {
                Communicator.nKb("GetDetailsFromINI()|" + ex.Message);
            }
            return objoDetails;
        }

        public bool DownloadAndInstallUpdates()
        {
            bool bStatus = false;
            try
            {
                if (CurrentProgress == null)
                {
                    CurrentProgress = new ProgressReports.ProgressReport();
                }

                pee.pex.eDownloadStatus downloadStatus;
                pee.pex.eCheckForUpdateType eCheckUpdateType = (LastUpdated.Count <= 0) ? pee.pex.eCheckForUpdateType.Check_All_Servers : Communicator.GetServerType(LastUpdated[0].ServerUrl);
                if (COffer.Count > 0)
                {
                    if (COffer[0].GetOpenBrowser() == 1)
                    {
                        Process.Start(COffer[0].GetUrl());
                        bStatus = true;
                    }
                    else
                    {
                        bool retryForUpdate = false;
                        for (int updRetryCont = 1; updRetryCont <= UpdateRetries; updRetryCont++)
                        {
                            for (int iRetryCont = 0; iRetryCont < DownloadRetries; iRetryCont++)
                            {
                                if (COffer.Count == 0)
                                {
                                    bStatus = false;
                                    retryForUpdate = true;
                                    break;
                                }
                                downloadStatus = DownloadUpdates2();
                                if (CurrentProgress == null)
                                {
                                    CurrentProgress = new ProgressReports.ProgressReport();
                                }
                                switch (downloadStatus)
                                {
                                    case pee.pex.eDownloadStatus.DownloadSucessFull:
                                        CurrentProgress.SetMessage(vqdk.IqdW.LoadString("IDS_SE_UPDATE_SUCESS"));
                                        bStatus = true;
                                        retryForUpdate = false;
                                        break;
                                    case pee.pex.eDownloadStatus.DownloadAborted:
                                        CurrentProgress.SetMessage(vqdk.IqdW.LoadString("IDS_SE_UPDATE_ABORTED"));
                                        retryForUpdate = false;
                                        bStatus = false;
                                        break;
                                    case pee.pex.eDownloadStatus.DownloadError:
                                        CurrentProgress.SetMessage(vqdk.IqdW.LoadString("IDS_ERORR_UPDATE"));
                                        retryForUpdate = true;
                                        bStatus = false;
                                        break;
                                    case pee.pex.eDownloadStatus.PartialDownload:
                                        CurrentProgress.SetMessage(vqdk.IqdW.LoadString("IDS_SE_UPDATE_PARTIAL"));
                                        retryForUpdate = true;
                                        bStatus = false;
                                        break;
                                    case pee.pex.eDownloadStatus.InstallError:
                                        CurrentProgress.SetMessage(vqdk.IqdW.LoadString("IDS_SE_UPDATE_ERR_UNKNOWN"));
                                        retryForUpdate = false;
                                        bStatus = false;
                                        break;
                                    case pee.pex.eDownloadStatus.DownloadFailed_LowDiskSpace:
                                        CurrentProgress.SetMessage(vqdk.IqdW.LoadString("IDS_SE_UPDATE_ERR_LOWDISK"));
                                        Communicator.nKb("StartDownloadUpdates()|DownloadFailed_LowDiskSpace :" + CurrentProgress.GetMessage());
                                        retryForUpdate = false;
                                        break;
                                }
                                CurrentProgress.SetShowProgress(true);
                                if (retryForUpdate)
                                {
                                    Communicator.nKb("StartDownloadUpdates()|retrying download update retry no :" + iRetryCont);
                                    Thread.Sleep(RetryWait);
                                    continue;
                                }
                                break;
                            }
                            triedUrls = new List<string>();
                            if (retryForUpdate == true && bStatus == false)
                            {
                                if (updRetryCont < UpdateRetries)
                                {
                                    Communicator.nKb("StartDownloadUpdates()|retrying check for update from alternate url : " + ((updRetryCont % 2 != 0) ? pee.pex.eCheckForUpdateType.Check_Alternate_Server_1 : pee.pex.eCheckForUpdateType.Check_Primary_Server));
                                    try
                                    {
                                        eCheckUpdateType = UpdateAppTypeForNextLoop(eCheckUpdateType);
                                        if (LastUpdated.Count > 0)
                                        {
                                            DateTime dateTimeNow = DateTime.Now;
                                            TimeSpan timeDiffrence = dateTimeNow.Subtract(LastUpdated[0].CheckedTime);
                                            if (timeDiffrence.TotalMinutes < CheckCacheMinutes)
                                            {
                                                eCheckUpdateType = UpdateAppTypeForNextLoop(Communicator.GetServerType(LastUpdated[0].ServerUrl));
                                            }
                                            LastUpdated.Clear();
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Communicator.nKb("StartDownloadUpdates()|checking LsLastUpdateCheckedStatus |error: " + ex.Message);
                                    }


                                    CheckForUpdate4(false, eCheckUpdateType);
                                    continue;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }

                if (UpdateFinished != null && ShowProgress)
                {
                    UpdateFinished(CurrentProgress.GetMessage(),
                        CurrentProgress.GetShowProgress(), bStatus);
                }
            }
            catch (Exception ex)
            {
                Communicator.nKb("StartDownloadUpdates()|" + ex.Message);
            }
            return bStatus;
        }

        public pee.pex.eCheckForUpdateType UpdateAppTypeForNextLoop(pee.pex.eCheckForUpdateType eCheckUpdateType)
        {
            pee.pex.eCheckForUpdateType updatedType = pee.pex.eCheckForUpdateType.Check_Alternate_Server_2;
            try
            {
                switch (eCheckUpdateType)
                {
                    case pee.pex.eCheckForUpdateType.Check_All_Servers:
                        updatedType = pee.pex.eCheckForUpdateType.Check_Primary_Server;
                        break;
                    case pee.pex.eCheckForUpdateType.Check_Primary_Server:
                        updatedType = pee.pex.eCheckForUpdateType.Check_Alternate_Server_1;
                        break;
                    case pee.pex.eCheckForUpdateType.Check_Alternate_Server_1:
                        updatedType = pee.pex.eCheckForUpdateType.Check_Alternate_Server_2;
                        break;
                    case pee.pex.eCheckForUpdateType.Check_Alternate_Server_2:
                        updatedType = pee.pex.eCheckForUpdateType.Check_Primary_Server;
                        break;
                    default:
                        updatedType = pee.pex.eCheckForUpdateType.Check_All_Servers;
                        break;
                }
            }
            catch (Exception)
            {
            }
            return updatedType;
        }

        private pee.pex.eDownloadStatus DownloadUpdates2()
        {
            var retDownloadStatus = pee.pex.eDownloadStatus.DownloadSucessFull;
            pee.pex.eDownloadStatus eResult;
            try
            {
                if (_bStop)
                {
                    if (UpdateFinished != null)
                    {
                        UpdateFinished(CurrentProgress.GetMessage(), true, true);
                    }
                    return pee.pex.eDownloadStatus.DownloadAborted;
                }
                if (COffer.Count == 0)
                {
                    return pee.pex.eDownloadStatus.DownloadError;
                }
                if (!EngineInterop.SystemCalls.HasRoomToRestore(Directory.GetDirectoryRoot(Communicator.GetDataFolder())))
                {
                    return pee.pex.eDownloadStatus.DownloadFailed_LowDiskSpace;
                }

                NotifyDownloadStart(string.Format(vqdk.IqdW.LoadString("IDS_SE_UPDATE_DOWNLOADING"), 1, COffer.Count), COffer[0].GetFileName(), 100, 2, true);

                m_iprogreese = 0;
                for (var iCount = 0; iCount < COffer.Count; iCount++)
                {
                    if (this._bStop)
                    {
                        if (UpdateFinished != null)
                        {
                            UpdateFinished(CurrentProgress.GetMessage(), true, true);
                        }
                        return pee.pex.eDownloadStatus.DownloadAborted;
                    }
                    m_iprogreese++;
                    var offlineUpd = this;
                    m_lFailedBytes = 0L;
                    offlineUpd.m_iBytes = 0;

                    eResult = pee.pex.eDownloadStatus.DownloadError;
                    if (COffer.Count > 1 && iCount > 0)
                    {
                        eResult = pee.pex.eDownloadStatus.PartialDownload;
                    }

                    var strOfferURL = string.Empty;
                    if (COffer[iCount].RandomURL > 0)
                    {
                        var lstUrls = new List<string>() { COffer[iCount].GetUrl1(), COffer[iCount].GetUrl2(), COffer[iCount].GetUrl3() };
                        if (triedUrls.Count > 0)
                        {
                            lstUrls = lstUrls.Except(triedUrls).ToList();
                        }
                        strOfferURL = lstUrls.OrderBy(x => Guid.NewGuid()).FirstOrDefault();
                        triedUrls.Add(strOfferURL);
                        if (string.IsNullOrEmpty(strOfferURL))
                        {
                            strOfferURL = COffer[iCount].GetUrl();
                        }
                    }
                    else
                    {
                        strOfferURL = COffer[iCount].GetUrl();
                    }

                    var iMainDownloadedSize = 0;
                    if (!CheckDownloadedUpdate(COffer[iCount]))
                    {
                        try
                        {
                            var dirInfo = new DirectoryInfo(Path.GetDirectoryName(COffer[iCount].GetLocalPath()));
                            if (dirInfo.Exists)
                            {
                                foreach (var file in dirInfo.GetFiles())
                                {
                                    if (file.Exists && file.Name.StartsWith("apcupdate"))
                                    {
                                        file.Delete();
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Communicator.nKb("Exception | DownloadUpdates - Deleting old updates | cUpdator | " + ex.Message);
                        }
                        eResult = DownloadFileWithResumeSupport(strOfferURL,
                            COffer[iCount].GetLocalPath(), ref iMainDownloadedSize, COffer[iCount].GetFileName(), COffer[iCount]);
                    }
                    else
                    {
                        iMainDownloadedSize = COffer[iCount].TotalSize;
                        eResult = pee.pex.eDownloadStatus.DownloadSucessFull;
                    }

                    if (eResult == pee.pex.eDownloadStatus.DownloadSucessFull)
                    {
                        triedUrls = new List<string>();
                    }

                    if (eResult != pee.pex.eDownloadStatus.DownloadError)
                    {
                        NotifyDownloadProgress(string.Format(vqdk.IqdW.LoadString("IDS_SE_UPDATE_DOWNLOADING"), m_iprogreese, COffer.Count), COffer[iCount].GetFileName(), COffer.Count, m_iprogreese, true);
                    }

                    if (!eResult.Equals(pee.pex.eDownloadStatus.DownloadSucessFull))
                    {
                        return eResult;
                    }
                    if (COffer[iCount].GetUpdateType() != (int)pee.pex.eUpdateType.Spyware)
                    {
                        if (!CheckDownloadedUpdate(COffer[iCount]))
                        {
                            retDownloadStatus = pee.pex.eDownloadStatus.PartialDownload;
                            break;
                        }
                        COffer[iCount].SetDownloadedSize(iMainDownloadedSize);
                    }
                    else
                    {
                        COffer[iCount].SetDownloadedSize(COffer[iCount].TotalSize);
                    }
                }

                if (InstallAllDownloadUpdates2() == false)
                {
                    return pee.pex.eDownloadStatus.InstallError;
                }
            }
            catch (Exception e)
            {
                Communicator.nKb("DownloadUpdates()|" + e.Message);
                return pee.pex.eDownloadStatus.DownloadError;
            }
            return retDownloadStatus;
        }

        public bool CheckDownloadedUpdate(UpdateEntry h9N)
        {
            var r = false;
            try
            {
                if (File.Exists(h9N.GetLocalPath()) && Communicator.GetSha1(h9N.GetLocalPath()).ToLower() == h9N.GetHash().ToLower())
                {
                    r = true;
                }
            }
            catch (Exception e)
            {
                Communicator.nKb("CheckDownloadedUpdate()|" + e.Message);
            }
            return r;
        }

        /// <summary>
        /// Downloads the file.
        /// </summary>
        /// <param name="strDownloadedFullPath">download url.</param>
        /// <param name="strDownloadedPath">Path where to download.</param>
        /// <param name="Progress">param used to show the progress.</param>
        /// <param name="strUpdateName">update name.</param>
        /// <param name="oDetails">details of the update being downloaded.</param>
        /// <returns>status of download.</returns>

        private pee.pex.eDownloadStatus DonwloadFile(string strDownloadedFullPath, string strDownloadedPath, ref int Progress, string strUpdateName, UpdateEntry oDetails)
        {
            while (IsPaused())
            {
                Thread.Sleep(200);
            }
            Stream sPartnerHttpWebResponse = null;
            Stream botFile = null;
            HttpWebResponse sResponse = null;
            if (_bStop)
            {
                return pee.pex.eDownloadStatus.DownloadAborted;
            }
            using (WebClient webClient = new WebClient())
            {
                try
                {
                    sResponse = (HttpWebResponse)DownloadFromWebWithZeroCache(new Uri(strDownloadedFullPath), 20000);
                    long totalBytes = sResponse.ContentLength;

                    webClient.Proxy = WebRequest.DefaultWebProxy;

                    sPartnerHttpWebResponse = webClient.OpenRead(strDownloadedFullPath);
                    botFile = new FileStream(strDownloadedPath, FileMode.Create, FileAccess.Write, FileShare.None);

                    int Bytesread;
                    double TotalBytesRead = 0;
                    double per = 0.0;
                    byte[] buffer = new byte[16384];
                    while ((Bytesread = sPartnerHttpWebResponse.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        while (IsPaused())
                        {
                            Thread.Sleep(200);
                        }
                        if (this._bStop)
                        {
                            return pee.pex.eDownloadStatus.DownloadAborted;
                        }
                        if (TotalBytesRead > 0)
                        {
                            per = Math.Round((Progress * (100.0 / totalBytes)), 1);
                        }
                        if (UpdateProgress != null)
                        {
                            AppendTextToUpdateWindow_Thread(string.Format(vqdk.IqdW.LoadString(((oDetails.GetUpdateType() == (int)pee.pex.eUpdateType.Application) ? "IDS_SE_UPDATE_DOWNLOAD_PROG" : "IDS_SE_UPDATE_DOWNLOAD_APP_PROG")),
                                                    Math.Round((TotalBytesRead / 1024), 1),
                                                    Math.Round((totalBytes / 1024.0), 1)
                                                    , per),
                                                       strDownloadedFullPath, Convert.ToInt32(Math.Round((totalBytes / 1024.0), 1)),
                                                       Convert.ToInt32(Math.Round((TotalBytesRead / 1024), 1)), false);
                        }
                        botFile.Write(buffer, 0, Bytesread);
                        TotalBytesRead += Bytesread;
                        Progress += Bytesread;
                    }
                    if (UpdateProgress != null)
                    {
                        per = Math.Round((Progress * (100.0 / totalBytes)), 1);
                        AppendTextToUpdateWindow_Thread(string.Format(vqdk.IqdW.LoadString("IDS_SE_UPDATE_DOWNLOAD_PROG"),
                                           Math.Round((TotalBytesRead / 1024), 1), Math.Round((totalBytes / 1024.0), 1), per),
                                           strDownloadedFullPath, Convert.ToInt32(Math.Round((totalBytes / 1024.0), 1)), Convert.ToInt32(Math.Round((TotalBytesRead / 1024), 1)), false);

                    }
                }
                catch (Exception e)
                {
                    Communicator.nKb(string.Format("{0}|DonwloadFile()|error:{1}",
                        this, e.ToString()));
                    return pee.pex.eDownloadStatus.DownloadError;
                }
                finally
                {
                    if (sResponse != null)
                    {
                        sResponse.Close();
                    }
                    if (sPartnerHttpWebResponse != null)
                    {
                        sPartnerHttpWebResponse.Close();
                    }
                    if (botFile != null)
                    {
                        botFile.Close();
                    }
                }
            }

            return pee.pex.eDownloadStatus.DownloadSucessFull;
        }

        private pee.pex.eDownloadStatus DownloadFileWithResumeSupport(string downloadFileName, string localFileName, ref int DownloadedSize, string UpdateName, UpdateEntry oDetails)
        {
            bool retry = false;
            while (IsPaused())
            {
                Thread.Sleep(200);
            }
            if (_bStop)
            {
                return pee.pex.eDownloadStatus.DownloadAborted;
            }
            Stream sPartnerHttpWebResponse = null;
            Stream botFile = null;
            HttpWebRequest webRequest = null;
            HttpWebResponse sResponse = null;
            try
            {
                long existLen = 0;

                if (File.Exists(localFileName))
                {
                    var fInfo1 = new FileInfo(localFileName);
                    existLen = fInfo1.Length;
                    fInfo1 = null;
                }
                if (existLen > 0)
                {
                    botFile = new FileStream(localFileName, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                }
                else
                {
                    botFile = new FileStream(localFileName, FileMode.Create, FileAccess.Write, FileShare.None);
                }

                webRequest = (HttpWebRequest)WebRequest.Create(downloadFileName);

                if (existLen > 0)
                {
                    webRequest.AddRange((int)existLen);
                }

                sResponse = (HttpWebResponse)webRequest.GetResponse();
                sPartnerHttpWebResponse = sResponse.GetResponseStream();
                long totalBytes = sResponse.ContentLength;

                int Bytesread;
                double TotalBytesRead = 0;
                double per = 0.0;
                byte[] buffer = new byte[16384];
                while ((Bytesread = sPartnerHttpWebResponse.Read(buffer, 0, buffer.Length)) > 0)
                {
                    while (IsPaused())
                    {
                        Thread.Sleep(200);
                    }
                    if (this._bStop)
                    {
                        return pee.pex.eDownloadStatus.DownloadAborted;
                    }
                    if (TotalBytesRead > 0)
                    {
                        per = Math.Round((DownloadedSize * (100.0 / totalBytes)), 1);
                    }
                    if (UpdateProgress != null)
                    {
                        AppendTextToUpdateWindow_Thread(string.Format(vqdk.IqdW.LoadString(((oDetails.GetUpdateType() == (int)pee.pex.eUpdateType.Application) ? "IDS_SE_UPDATE_DOWNLOAD_PROG" : "IDS_SE_UPDATE_DOWNLOAD_APP_PROG")),
                                                                            Math.Round((TotalBytesRead / 1024), 1),
                                                                            Math.Round((totalBytes / 1024.0), 1), per),
                                                                               downloadFileName, Convert.ToInt32(Math.Round((totalBytes / 1024.0), 1)),
                                                                               Convert.ToInt32(Math.Round((TotalBytesRead / 1024), 1)), false);
                    }

                    botFile.Write(buffer, 0, Bytesread);
                    TotalBytesRead += Bytesread;
                    DownloadedSize = DownloadedSize + Bytesread;
                }
                if (UpdateProgress != null)
                {
                    per = Math.Round((DownloadedSize * (100.0 / totalBytes)), 1);
                    AppendTextToUpdateWindow_Thread(string.Format(vqdk.IqdW.LoadString("IDS_SE_UPDATE_DOWNLOAD_PROG"),
                                                                              Math.Round((TotalBytesRead / 1024), 1),
                                                                              Math.Round((totalBytes / 1024.0), 1) , per),
                                                                                 downloadFileName, Convert.ToInt32(Math.Round((totalBytes / 1024.0), 1)),
                                                                                 Convert.ToInt32(Math.Round((TotalBytesRead / 1024), 1)), false);

                }
            }
            catch (WebException webEx)
            {
                if (webEx.Status == WebExceptionStatus.ProtocolError)
                {
                    retry = true;
                }
                Communicator.nKb(string.Format("{0}|DonwloadFile()|WebException:{1}",
                    this, webEx.ToString()));
                return pee.pex.eDownloadStatus.DownloadError;
            }
            catch (Exception e)
            {
                Communicator.nKb(string.Format("{0}|DonwloadFile()|error:{1}",
                    this, e.ToString()));
                return pee.pex.eDownloadStatus.DownloadError;
            }
            finally
            {
                if (sResponse != null)
                {
                    sResponse.Close();
                }
                if (sPartnerHttpWebResponse != null)
                {
                    sPartnerHttpWebResponse.Close();
                }
                if (botFile != null)
                {
                    botFile.Close();
                }
                //a rejected range request leaves an unusable partial file,
                //so it is removed and the next attempt starts from the beginning
                if (retry && File.Exists(localFileName))
                {
                    File.Delete(localFileName);
                }
            }
            return pee.pex.eDownloadStatus.DownloadSucessFull;
        }

        public void DownLoadFile(string strDownloadedFullPath, string strDownloadedPath)
        {
            int iTotalSize = 1024;
            iTotalSize = 1024000;
            long existLen = 0;

            if (File.Exists(strDownloadedPath))
            {
                var fInfo1 = new FileInfo(strDownloadedPath);
                existLen = fInfo1.Length;
            }
            FileStream flStream;
            if (existLen > 0)
            {
                flStream = new FileStream(strDownloadedPath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
            }
            else
            {
                flStream = new FileStream(strDownloadedPath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
            }

            HttpWebRequest webRequest10 = (HttpWebRequest)WebRequest.Create(strDownloadedFullPath);
            webRequest10.AddRange((int)existLen);
            var sResponse = (HttpWebResponse)webRequest10.GetResponse();
            Stream sPartnerHttpWebResponse = sResponse.GetResponseStream();
            long totalBytes = sResponse.ContentLength;
            int iBytesread;
            byte[] buffer = new byte[iTotalSize];
            while ((iBytesread = sPartnerHttpWebResponse.Read(buffer, 0, buffer.Length)) > 0)
            {
                flStream.Write(buffer, 0, iBytesread);
            }

            flStream.Close();
        }

        public bool DownloadWebPage(string UpdateIfoFile, out string strFileContent, bool bcalcHash = false)
        {

            strFileContent = string.Empty;
            try
            {
                var objResponse = DownloadFromWebWithZeroCache(new Uri(UpdateIfoFile), 0);
                var objStream = objResponse.GetResponseStream();
                StreamReader objrdr = null;

                objrdr = new StreamReader(objStream);
                strFileContent = objrdr.ReadToEnd();
                objrdr.Close();
                objStream.Close();
                objResponse.Close();

                return true;
            }
            catch (Exception ex)
            {
                strFileContent = ex.ToString();
                Communicator.nKb("DownloadWebPage()| Url: " + UpdateIfoFile + "\n" + strFileContent);
                return false;
            }
        }

        internal bool InstallAllDownloadUpdates2()
        {
            try
            {
                bool bSafeListLoaded = false;
                bool retstatus = false;
                foreach (var item in COffer)
                {
                    if (item.GetUpdateType() == (int)pee.pex.eUpdateType.Spyware)
                    {
                        if (item.TotalSize != item.GetDownloadedSize())
                        {
                            Communicator.nKb("InstallDatabaseUpdates()|error : update file size mismatch : " + item.GetFileName());
                            break;
                        }
                    }
                    else
                    {
                        if (!CheckDownloadedUpdate(item))
                        {
                            Communicator.nKb("InstallDatabaseUpdates()|error : update file size mismatch : " + item.GetFileName());
                            break;
                        }
                    }

                    if (CompleteProgress != null && ShowProgress)
                    {
                        CompleteProgress(vqdk.IqdW.LoadString("IDS_UPDATE_STEP3"),
                            true);
                    }
                    if (item.GetUpdateType() == (int)pee.pex.eUpdateType.Application || item.GetUpdateType() == (int)pee.pex.eUpdateType.Spyware)
                    {
                        if (item.GetUpdateType() == (int)pee.pex.eUpdateType.Application)
                        {
                            var thread = new Thread(installapp10);
                            thread.Start(item);
                            System.Windows.Forms.Application.Exit();
                        }
                        else
                        {
                            InstallApplicationUpdate(item, true);
                        }
                        return true;
                    }
                    else if (item.GetUpdateType() == (int)pee.pex.eUpdateType.CompleteDatabase)
                    {
                        retstatus = InstallCompleteDatabase(item);
                    }
                    else if (item.GetUpdateType() == (int)pee.pex.eUpdateType.OptionalUpdate)
                    {
                        retstatus = InstallOptionalDatabase(item);
                    }
                    else
                    {
                        string strExtractTo = item.GetLocalPath().Substring(0,item.GetLocalPath().LastIndexOf("."));
                        string strExtractdbName = Path.GetFileNameWithoutExtension(item.GetFileName()) + ".db";
                        if (File.Exists(Path.Combine(strExtractTo, strExtractdbName)))
                        {
                            File.Delete(Path.Combine(strExtractTo, strExtractdbName));
                        }
                        if (objeScan.ExtractArchive(item.GetLocalPath(), strExtractTo, "*.*", _sOfflineDir) == false)
                        {
                            return false;
                        }
                        var strstatus = string.Empty;
                        CoreFunction.InitializeConnection(Path.Combine(strExtractTo, strExtractdbName),
                            Path.Combine(Communicator.GetDatabaseFolder(), DatabaseFiles.DatabaseLocation.GetDatabaseFile(DbType.Spyware)));

                        if (bSafeListLoaded == false)
                        {
                            CoreFunction.LoadSafeTableDataString(DbType.SafeCookies, ref dictCookies);
                            CoreFunction.LoadSafeTableDataString(DbType.SafeReg, ref dictRegistry);
                            CoreFunction.LoadSafeTableDataCRC(DbType.SafeMd5, ref dictMD5);
                            CoreFunction.LoadSafeTableDataCRC(DbType.SafeSign, ref dictSignature);
                            CoreFunction.LoadSafeTableDataCRC(DbType.SafeFilePaths, ref dictFilePath);
                            CoreFunction.LoadSafeTableDataCRC(DbType.SafeFolders, ref dictFolder);
                            CoreFunction.LoadSafeTableDataCRC(DbType.SafeDigSign, ref dictDigitalSign);
                            CoreFunction.LoadSafeTableDataCRC(DbType.SafeSetupSign, ref dictSetupSign);
                            CoreFunction.LoadSafeTableDataString(DbType.SafeStrSetupSign, ref dictStrSetup);
                            bSafeListLoaded = true;
                        }
                        CoreFunction.InsertSpywareMaster(DbType.SpywareMaster, out strstatus);
                        CoreFunction.InsertCRCIncUpdate(DbType.Md5, out strstatus, ref dictOptMD5, ref dictMD5);
                        CoreFunction.InsertCRCIncUpdate(DbType.FilePaths, out strstatus, ref dictOptFilePath, ref dictFilePath);
                        CoreFunction.InsertCRCIncUpdate(DbType.FileSignature, out strstatus, ref dictOptFileSignature, ref dictSignature);
                        CoreFunction.InsertCRCIncUpdate(DbType.Folders, out strstatus, ref dictOptFolder, ref dictFolder);
                        CoreFunction.InsertStringIncUpdate(DbType.Registry, out strstatus, ref dictOptRegistry, ref dictRegistry);
                        CoreFunction.InsertStringIncUpdate(DbType.Cookies, out strstatus, ref dictOptCookies, ref dictCookies);
                        CoreFunction.InsertCRCIncUpdate(DbType.DigSign, out strstatus, ref dictOptDigitalSign, ref dictDigitalSign);
                        CoreFunction.InsertCRCIncUpdate(DbType.SetupSign, out strstatus, ref dictOptSetupSign, ref dictSetupSign);
                        CoreFunction.InsertStringIncUpdate(DbType.StrSetupSign, out strstatus, ref dictOptStrSetup, ref dictStrSetup);

                        CoreFunction.InsertCRCIncUpdateSafe(DbType.SafeMd5, out strstatus, ref dictMD5);
                        CoreFunction.InsertCRCIncUpdateSafe(DbType.SafeFilePaths, out strstatus, ref dictFilePath);
                        CoreFunction.InsertCRCIncUpdateSafe(DbType.SafeSign, out strstatus, ref dictSignature);
                        CoreFunction.InsertCRCIncUpdateSafe(DbType.SafeFolders, out strstatus, ref dictFolder);
                        CoreFunction.InsertStringIncUpdateSafe(DbType.SafeReg, out strstatus, ref dictRegistry);
                        CoreFunction.InsertStringIncUpdateSafe(DbType.SafeCookies, out strstatus, ref dictCookies);
                        CoreFunction.InsertCRCIncUpdateSafe(DbType.SafeDigSign, out strstatus, ref dictDigitalSign);
                        CoreFunction.InsertCRCIncUpdateSafe(DbType.SafeSetupSign, out strstatus, ref dictSetupSign);
                        CoreFunction.InsertStringIncUpdateSafe(DbType.SafeStrSetupSign, out strstatus, ref dictStrSetup);

                        CoreFunction.CopyDatabaseDetails(out strstatus);
                        if (Directory.Exists(strExtractTo))
                        {
                            Directory.Delete(strExtractTo, true);
                        }
                        retstatus = true;
                    }
                }

                if (COffer.Count(x => x.GetUpdateType() == (int)pee.pex.eUpdateType.Inc_Merged_Database) > 0)
                {
                    CoreFunction.CommitDataInMainDbCrc(DbType.Md5, ref dictOptMD5);
                    CoreFunction.CommitDataInMainDbCrc(DbType.Folders, ref dictOptFolder);
                    CoreFunction.CommitDataInMainDbCrc(DbType.FileSignature, ref dictOptFileSignature);
                    CoreFunction.CommitDataInMainDbCrc(DbType.FilePaths, ref dictOptFilePath);
                    CoreFunction.CommitDataInMainDbString(DbType.Cookies, ref dictOptCookies);
                    CoreFunction.CommitDataInMainDbString(DbType.Registry, ref dictOptRegistry);
                    CoreFunction.CommitDataInMainDbCrc(DbType.DigSign, ref dictOptDigitalSign);
                    CoreFunction.CommitDataInMainDbCrc(DbType.SetupSign, ref dictOptSetupSign);
                    CoreFunction.CommitDataInMainDbString(DbType.StrSetupSign, ref dictOptStrSetup);

                    CoreFunction.CommitDataInMainDbCrc(DbType.SafeMd5, ref dictMD5);
                    CoreFunction.CommitDataInMainDbCrc(DbType.SafeFilePaths, ref dictFilePath);
                    CoreFunction.CommitDataInMainDbCrc(DbType.SafeSign, ref dictSignature);
                    CoreFunction.CommitDataInMainDbCrc(DbType.SafeFolders, ref dictFolder);

                    CoreFunction.CommitDataInMainDbString(DbType.SafeCookies, ref dictCookies);
                    CoreFunction.CommitDataInMainDbString(DbType.SafeReg, ref dictRegistry);
                    CoreFunction.CommitDataInMainDbCrc(DbType.SafeDigSign, ref dictDigitalSign);
                    CoreFunction.CommitDataInMainDbCrc(DbType.SafeSetupSign, ref dictSetupSign);
                    CoreFunction.CommitDataInMainDbString(DbType.SafeStrSetupSign, ref dictStrSetup);
                }
                buildIndex();


                if (retstatus == true)
                {
                    GetDatabaseVersionDetails(out _uDatabaseVersion, out _sDatabaseDate);
                    wkC.gk2.EsQ = (int)_uDatabaseVersion;
                    return CreateBinFile();
                }
                else
                {
                    return retstatus;
                }
            }
            catch (Exception ex)
            {
                Communicator.nKb("InstallDatabaseUpdates()|" + ex.Message);
                return false;
            }
            finally
            {
                Trace.WriteLine("update install end time:" + DateTime.Now.ToString("dd-MM-yy hh:mm:ss:fff"));
            }
        }



        public void buildIndex()
        {
            try
            {
                StringBuilder n = new StringBuilder();
                n.Append("Begin Transaction ; ");
                n.Append("drop index if exists  idxSpywareMaster; create index idxSpywareMaster On SpywareMaster (I);");
                n.Append("drop index if exists  idxCookies;  create index idxCookies On Cookies (I);");
                n.Append("drop index if exists  idxFilePaths;  create index idxFilePaths On FilePaths (I);");
                n.Append("drop index if exists  idxFileSignature;  create index idxFileSignature On FileSignature (I);");
                n.Append("drop index if exists  idxFolders;  create index idxFolders On Folders (I);");
                n.Append("drop index if exists  idxmd5;  create index idxmd5 On md5 (I);");
                n.Append("drop index if exists  idxRegistry;  create index idxRegistry On Registry (I);");
                n.Append("drop index if exists  idxDigSign;  create index idxDigSign On DigSign (I);");
                n.Append("drop index if exists  idxSetupSign;  create index idxSetupSign On SetupSign (I);");
                n.Append("drop index if exists  idxStrSetupsign;  create index idxStrSetupsign On StrSetupsign (I);");
                n.Append("Commit Transaction;");

                m_DBSqlite.ExecuteNonQuery(n.ToString());
            }
            catch (Exception ex)
            {
                Communicator.nKb("buildIndex()|" + ex.Message);
            }

        }

        public void readAllindex()
        {
            try
            {
                StringBuilder n = new StringBuilder();
                n.Append("Begin Transaction ; ");
                n.Append("create index if not exists idxSpywareMaster On SpywareMaster (I);");
                n.Append(" create index if not exists idxCookies On Cookies (I);");
                n.Append(" create index if not exists idxFilePaths On FilePaths (I);");
                n.Append(" create index if not exists idxFileSignature On FileSignature (I);");
                n.Append(" create index if not exists idxFolders On Folders (I);");
                n.Append(" create index if not exists idxmd5 On md5 (I);");
                n.Append(" create index if not exists idxRegistry On Registry (I);");
                n.Append("Commit Transaction;");
                m_DBSqlite.ExecuteNonQuery(n.ToString());
            }
            catch (Exception ex)
            {
                Communicator.nKb("buildIndex()|" + ex.Message);
            }

        }

        public void InstallApplicationUpdate(object objDetails, bool waitForExit)
        {
            UpdateEntry objdetails = null;
            bool bwaitForExit = false;
            string path = string.Empty;
            string startargument = string.Empty;
            try
            {
                objdetails = (UpdateEntry)objDetails;
                bwaitForExit = waitForExit;
                path = string.Empty;
                startargument = string.Empty;
                path = objdetails.GetLocalPath();
                startargument = "/verysilent";
                Process proc = new Process();
                proc.StartInfo.FileName = path;
                proc.StartInfo.Arguments = startargument;
                if (Environment.OSVersion.Version.Major > 5)
                {
                    proc.StartInfo.Verb = "runas";
                }
                proc.Start();
                if (bwaitForExit)
                {
                    proc.WaitForExit();
                    proc.Dispose();
                }
            }
            catch (Exception ex)
            {
                Communicator.nKb(String.Format("{0}|InstallApplicationUpdate()|Error:{1}",
                    this, ex.Message));
            }
        }

        public void installapp10(object strPath)
        {
            UpdateEntry objdetails = null;
            bool bwaitForExit = false;
            string path = string.Empty;
            string startargument = string.Empty;
            try
            {
                objdetails = (UpdateEntry)strPath;
                bwaitForExit = false;
                path = string.Empty;
                startargument = string.Empty;
                path = objdetails.GetLocalPath(); // application setup file path
                startargument = "/verysilent";
                Process proc = new Process
                {
                    StartInfo =
               {
                   FileName = path,
                Arguments = startargument
               }
                };
                if (Environment.OSVersion.Version.Major > 5)
                {
                    proc.StartInfo.Verb = "runas";
                }
                proc.Start();
                if (bwaitForExit)
                {
                    proc.WaitForExit();
                    proc.Dispose();
                }
            }
            catch (Exception ex)
            {
                Communicator.nKb(String.Format("{0}|InstallApplicationUpdate()|Error:{1}",
                    this, ex.Message));
            }
        }

        public bool InstallCompleteDatabase(UpdateEntry objDetails)
        {
            string path = string.Empty;
            string strDatabaseDir = string.Empty;
            try
            {
                path = objDetails.GetLocalPath(); //complete database archive path
                strDatabaseDir = Communicator.GetDatabaseFolder();
                if (File.Exists(path))
                {
                    if (objeScan.ExtractArchive(path, strDatabaseDir, "*.*", _sOfflineDir) == true)
                    {
                        var lstdatabase = Directory.GetFiles(strDatabaseDir, "*.bin");
                        for (int CountForDatabase = 0; CountForDatabase <= lstdatabase.Length - 1; CountForDatabase++)
                        {
                            File.Delete(lstdatabase[CountForDatabase]);
                        }
                        var lstdatabase1 = Directory.GetFiles(strDatabaseDir, "*completedatabase*");
                        for (int CountDb = 0; CountDb <= lstdatabase1.Length - 1; CountDb++)
                        {
                            try
                            {
                                var strFileCompDb = Path.GetFileNameWithoutExtension(lstdatabase1[CountDb]);
                                if (!strFileCompDb.StartsWith("completedatabase"))
                                {
                                    var db1 = Path.Combine(strDatabaseDir, "completedatabase.db");

                                    if (File.Exists(db1))
                                    {
                                        File.Delete(db1);
                                    }
                                    File.Move(lstdatabase1[CountDb], db1);
                                }
                            }
                            catch (Exception exr)
                            {
                                Communicator.nKb(string.Format(
                                    "InstallCompleteDatabase()|inner loop|{0}",
                                    exr.Message));
                            }
                        }
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Communicator.nKb(String.Format("InstallCompleteDatabase()|{0}", ex.Message));
                return false;
            }
            return true;
        }

        internal bool InstallOptionalDatabase(UpdateEntry objDetails)
        {
            var retstatus = false;
            try
            {
                string strExtractTo = objDetails.GetLocalPath().Substring(0, objDetails.GetLocalPath().LastIndexOf("."));
                string strExtractdbName = Path.GetFileNameWithoutExtension(objDetails.GetFileName()) + ".db";
                if (File.Exists(Path.Combine(strExtractTo, strExtractdbName)))
                {
                    File.Delete(Path.Combine(strExtractTo, strExtractdbName));
                }
                if (!objeScan.ExtractArchive(objDetails.GetLocalPath(), strExtractTo, "*.*", _sOfflineDir))
                {
                    return false;
                }

                var strstatus = string.Empty;

                CoreFunction.InitializeConnection(Path.Combine(strExtractTo, strExtractdbName),
                    Path.Combine(Communicator.GetDatabaseFolder(), DatabaseFiles.DatabaseLocation.GetDatabaseFile(DbType.Spyware)));

                //for filepath fix

                CoreFunction.RecreateTable<string>(DbType.FilePathFIX);

                if (dictOptSFilePath != null)
                {
                    dictOptSFilePath.Clear();
                }
                CoreFunction.InsertStringIncUpdate(DbType.FilePathFIX, out strstatus, ref dictOptSFilePath, ref dictSOptFilePath);

                CoreFunction.CommitDataInMainDbString(DbType.FilePathFIX, ref dictOptSFilePath);

                if (Directory.Exists(strExtractTo))
                {
                    Directory.Delete(strExtractTo, true);
                }
                retstatus = true;
            }
            catch (Exception ex)
            {
                Communicator.nKb(String.Format("InstallOptionalDatabase()|{0}", ex.Message));
            }
            return retstatus;
        }

        internal bool ReCreateBinFile<Items>(DbType _dbType, ref ICollection<Items> colInsert, ref ICollection<Items> colRemove, bool writeNow)
        {
            bool RetStatus = false;
            try
            {
                if (colInsert.Count > 0 || colRemove.Count > 0)
                {

                    ICollection<Items> hsDBHex = null;
                    if (wkC.gk2.LoadConfiguration.Equals(pee.pex.eLoadConfiguration.BEST_APPLICATION_PERFORMANCE))
                    {
                        hsDBHex = new HashSet<Items>();
                    }
                    else
                    {
                        hsDBHex = new List<Items>();
                    }

                    if (m_DBHandler.aYc<Items>(ref hsDBHex, _dbType, false) == true)
                    {

                        if (colInsert.Count > 0)
                        {
                            if (wkC.gk2.LoadConfiguration.Equals(pee.pex.eLoadConfiguration.BEST_APPLICATION_PERFORMANCE))
                            {
                                ((HashSet<Items>)hsDBHex).ExceptWith(colInsert);
                            }
                            else
                            {
                                var hsList = (List<Items>)hsDBHex;
                                hsList.Sort();
                                var colDbHex = (List<Items>)colInsert;
                                foreach (var item in colDbHex)
                                {
                                    var aa = hsList.BinarySearch(item);
                                    if (aa > -1)
                                    {
                                        hsList.RemoveAt(aa);
                                    }
                                }
                            }
                        }


                        if (colRemove.Count > 0)
                        {
                            if (wkC.gk2.LoadConfiguration.Equals(pee.pex.eLoadConfiguration.BEST_APPLICATION_PERFORMANCE))
                            {
                                ((HashSet<Items>)hsDBHex).UnionWith(colRemove);
                            }
                            else
                            {
                                ((List<Items>)hsDBHex).AddRange(colRemove);
                                hsDBHex = RemoveDuplicates((List<Items>)hsDBHex);
                            }
                        }

                        m_DBHandler.eYN(ref hsDBHex, _dbType);

                        hsDBHex.Clear();
                        hsDBHex = null;
                        GC.Collect(2, GCCollectionMode.Forced);

                        RetStatus = true;
                    }
                }
                else
                {
                    RetStatus = true;
                }
            }
            catch (Exception ex)
            {
                Communicator.nKb(string.Format("ReCreateBinFile()|{0}", ex.Message));
                RetStatus = false;
            }
            return RetStatus;
        }

        internal List<TSource> RemoveDuplicates<TSource>(List<TSource> source)
        {
            var list = new List<TSource>(source.Count);
            var seenKeys = new Dictionary<TSource, object>();
            foreach (TSource element in source)
            {
                if (!seenKeys.ContainsKey(element))
                {
                    list.Add(element);
                    seenKeys.Add(element, null);
                }
            }
            return list;
        }

        internal void AppendTextToUpdateWindow_Thread(string sMessage, bool PrintInNewLine)
        {
            AppendTextToUpdateWindow_Thread(sMessage, String.Empty, 0, 0, PrintInNewLine);
        }

        internal void AppendTextToUpdateWindow_Thread(string sMessage, string filename, int totalFiles, int readFiles, bool PrintInNewLine)
        {
            if (UpdateProgress != null && ShowProgress)
            {
                if (CurrentProgress == null)
                {
                    CurrentProgress = new ProgressReports.ProgressReport();
                }
                CurrentProgress.SetMessage(sMessage);
                CurrentProgress.SetShowProgress(PrintInNewLine);
                CurrentProgress.SetTotal(totalFiles);
                CurrentProgress.SetProcessed(readFiles);
                CurrentProgress.SetFullPath(filename);
                CurrentProgress.SetStartedAt(DateTime.Now);
                UpdateProgress(CurrentProgress);
            }
        }

        internal void NotifyDownloadStart(string sMessage, string filename, int totalFiles, int readFiles, bool PrintInNewLine)
        {
            if (SleepLock != null && ShowProgress)
            {
                if (CurrentProgress == null)
                {
                    CurrentProgress = new ProgressReports.ProgressReport();
                }
                CurrentProgress.SetMessage(sMessage);
                CurrentProgress.SetShowProgress(PrintInNewLine);
                CurrentProgress.SetTotal(totalFiles);
                CurrentProgress.SetProcessed(readFiles);
                CurrentProgress.SetFullPath(filename);
                CurrentProgress.SetStartedAt(DateTime.Now);
                if (DownloadProgress != null)
                {
                    DownloadProgress(CurrentProgress);
                }
            }
        }

        internal void NotifyDownloadProgress(string sMessage, string filename, int totalFiles, int readFiles, bool PrintInNewLine)
        {
            if (DownloadProgress != null && ShowProgress)
            {
                if (CurrentProgress == null)
                {
                    CurrentProgress = new ProgressReports.ProgressReport();
                }
                CurrentProgress.SetMessage(sMessage);
                CurrentProgress.SetShowProgress(PrintInNewLine);
                CurrentProgress.SetTotal(totalFiles);
                CurrentProgress.SetProcessed(readFiles);
                CurrentProgress.SetFullPath(filename);
                CurrentProgress.SetStartedAt(DateTime.Now);
                DownloadProgress(CurrentProgress);
            }
        }

        internal bool CreateBinFile()
        {
            try
            {
                if (!EngineInterop.SystemCalls.HasRoomForDatabase(200))
                {
                    if (UpdateFinished != null)
                    {
                        UpdateFinished(vqdk.IqdW.LoadString("IDS_SE_GENDEF_ERR_LOWDISK"),
                            true, false);
                    }
                    return false;
                }
                var sOfflinePath = Communicator.GetDatabaseFolder();

                var dir = new DirectoryInfo(sOfflinePath);
                var iDatabaseCount = dir.GetFiles("*.bin").Length;
                if (iDatabaseCount > 0)
                {
                    foreach (var file in dir.GetFiles("*.bin"))
                    {
                        try
                        {
                            file.Delete();


                        }
                        catch (Exception e)
                        {
                            Communicator.nKb(String.Format("UpdateBinFiles()|{0}", e.Message));
                        }
                    }
                }

                if (CompleteProgress != null)
                {
                    CompleteProgress(String.Format(
                        vqdk.IqdW.LoadString("IDS_UPDATE_STEP3")),
                                                        false);
                }


                // The scan engine (MalwareScan.zhy) makes each .bin cache again from the database when it
                // finds none, so none is written here.

                if (CompleteProgress != null)
                {
                    CompleteProgress(String.Format(
                        vqdk.IqdW.LoadString("IDS_UPDATE_STEP3")),
                                                        false);
                }

                Trace.WriteLine("end install time : " + DateTime.Now.ToString("hh:mm:ss:fff"));
                if (dictOptCookies != null)
                {
                    dictOptCookies.Clear();
                }
                if (dictOptFileSignature != null)
                {
                    dictOptFileSignature.Clear();
                }
                if (dictOptFolder != null)
                {
                    dictOptFolder.Clear();
                }
                if (dictOptRegistry != null)
                {
                    dictOptRegistry.Clear();
                }
                if (dictOptFilePath != null)
                {
                    dictOptFilePath.Clear();
                }
                if (dictOptMD5 != null)
                {
                    dictOptMD5.Clear();
                }
                if (dictOptDigitalSign != null)
                {
                    dictOptDigitalSign.Clear();
                }
                if (dictOptSetupSign != null)
                {
                    dictOptSetupSign.Clear();
                }
                if (dictOptStrSetup != null)
                {
                    dictOptStrSetup.Clear();
                }
                if (dictCookies != null)
                {
                    dictCookies.Clear();
                }
                if (dictSignature != null)
                {
                    dictSignature.Clear();
                }
                if (dictFolder != null)
                {
                    dictFolder.Clear();
                }
                if (dictRegistry != null)
                {
                    dictRegistry.Clear();
                }
                if (dictFilePath != null)
                {
                    dictFilePath.Clear();
                }
                if (dictMD5 != null)
                {
                    dictMD5.Clear();
                }
                if (dictDigitalSign != null)
                {
                    dictDigitalSign.Clear();
                }
                if (dictSetupSign != null)
                {
                    dictSetupSign.Clear();
                }
                if (dictStrSetup != null)
                {
                    dictStrSetup.Clear();
                }
                dictOptCookies = dictOptRegistry = dictOptStrSetup = null;
                dictOptFileSignature = dictOptFolder = dictOptMD5 = dictOptFilePath = null;
                dictOptDigitalSign = dictOptSetupSign = null;
                dictCookies = dictRegistry = dictStrSetup = null;
                dictSignature = dictMD5 = dictFilePath = dictFolder = null;
                dictDigitalSign = dictSetupSign = null;
                GC.Collect();
            }
            catch (Exception e)
            {
                Communicator.nKb("UpdateBinFiles()|" + e.Message);
                return false;
            }
            return true;
        }

        internal void CopyUpdate(string strQuery, string strTable, string strName1, string _FilePathForScanSql,
            string usOfflineDatabaseName)
        {
            e0m.W01 oUpdateDb = new e0m.W01();
            oUpdateDb.OpenDatabase(_FilePathForScanSql, usOfflineDatabaseName, false, false);
            DataSet objDataSet = null;
            SQLiteConnection objSQlcon = new SQLiteConnection(oUpdateDb.BuildConnectionString(strName1, false, false));
            objSQlcon.Open();
            SQLiteTransaction objSQLiteTran = objSQlcon.BeginTransaction();
            try
            {
                SQLiteCommand sqlCommand2 = new SQLiteCommand("select L,C,I,N,A from " + strTable + " where I=0", objSQlcon);
                SQLiteDataAdapter sqlAdaptor2 = new SQLiteDataAdapter(sqlCommand2);
                SQLiteCommandBuilder cmdBuilder2 = new SQLiteCommandBuilder(sqlAdaptor2);
                objDataSet = new DataSet();
                sqlAdaptor2.Fill(objDataSet);
                DataSet objDataSet1 = oUpdateDb.SelectData(strQuery);

                for (int CountRow = 0; CountRow < objDataSet1.Tables[0].Rows.Count; CountRow++)
                {
                    try
                    {
                        DataRow objrow = objDataSet.Tables[0].NewRow();
                        for (int CountColmn = 0; CountColmn < objDataSet.Tables[0].Columns.Count; CountColmn++)
                        {
                            objrow[CountColmn] = objDataSet1.Tables[0].Rows[CountRow][CountColmn];
                        }
                        objDataSet.Tables[0].Rows.Add(objrow);
                    }
                    catch (Exception strException)
                    {
                        Communicator.nKb("InsertSpywareList()|" + strException.Message);
                        throw;
                    }
                }

                sqlAdaptor2.Update(objDataSet.Tables[0]);
                objSQLiteTran.Commit();
                objDataSet1.Clear();
                objDataSet1.Dispose();
            }
            catch (Exception ex)
            {
                Communicator.nKb("InsertSpywareList()|" + ex.Message);
                objSQLiteTran.Rollback();
            }
            finally
            {
                objSQlcon.Close();
                objDataSet.Clear();
                objDataSet.Dispose();
                if (objSQLiteTran != null)
                {
                    objSQLiteTran.Dispose();
                }
            }
        }

        internal bool IsExtraFileTableExists(DbType dbType)
        {
            string extraDbName = Path.Combine(Communicator.GetDatabaseFolder(), (dbType.ToString() + ".bin"));
            return File.Exists(extraDbName);
        }

        internal void CopyUpdate_Data<Items>(string strQuery, DbType tableName, string _FilePathForScanSql, string usOfflineDatabaseName, ref ICollection<Items> collectionList)
        {
            bool balancingColFound = IsExtraFileTableExists(tableName);

            e0m.W01 oUpdateDb = new e0m.W01();
            oUpdateDb.OpenDatabase(_FilePathForScanSql, usOfflineDatabaseName, false, false);
            DataSet objDataSet1 = oUpdateDb.SelectData(strQuery);
            if (objDataSet1.Tables[0].Rows.Count > 0)
            {
                SQLiteConnection objSQlcon = new SQLiteConnection(oUpdateDb.BuildConnectionString(DatabaseFiles.DatabaseLocation.GetDatabaseFile(tableName), false, false));
                objSQlcon.Open();
                var objSQLiteTran = objSQlcon.BeginTransaction();
                try
                {

                    DataSet objDataSet = null;
                    SQLiteCommand sqlCommand2 = new SQLiteCommand("select * from " + tableName + " where I=0", objSQlcon);
                    SQLiteDataAdapter sqlAdaptor2 = new SQLiteDataAdapter(sqlCommand2);
                    SQLiteCommandBuilder cmdBuilder2 = new SQLiteCommandBuilder(sqlAdaptor2);
                    objDataSet = new DataSet();
                    sqlAdaptor2.Fill(objDataSet);

                    if (collectionList == null)
                    {
                        if (wkC.gk2.LoadConfiguration.Equals(pee.pex.eLoadConfiguration.BEST_APPLICATION_PERFORMANCE))
                        {
                            collectionList = new HashSet<Items>();
                        }
                        else
                        {
                            collectionList = new List<Items>(objDataSet1.Tables[0].Rows.Count);
                        }

                    }
                    for (int CountRow = 0; CountRow < objDataSet1.Tables[0].Rows.Count; CountRow++)
                    {
                        try
                        {
                            DataRow objrow = objDataSet.Tables[0].NewRow();
                            objrow[0] = objDataSet1.Tables[0].Rows[CountRow][0];
                            objrow[1] = objDataSet1.Tables[0].Rows[CountRow][1];
                            objDataSet.Tables[0].Rows.Add(objrow);
                            if (balancingColFound)
                            {
                                if (typeof(Items) != typeof(System.UInt64))
                                {
                                    collectionList.Add((Items)Convert.ChangeType(Communicator.BKs(objDataSet1.Tables[0].Rows[CountRow][1].ToString()), typeof(Items)));
                                }
                                else
                                {
                                    collectionList.Add((Items)Convert.ChangeType(unchecked((ulong)Convert.ToInt64(objDataSet1.Tables[0].Rows[CountRow][1])), typeof(Items)));
                                }
                            }
                        }
                        catch (Exception strException)
                        {
                            Communicator.nKb("InsertSpywareSignature()|" + strException.Message);
                            throw;
                        }
                    }
                    sqlAdaptor2.Update(objDataSet.Tables[0]);
                    objSQLiteTran.Commit();
                    sqlAdaptor2.Dispose();
                    sqlCommand2.Dispose();
                    cmdBuilder2.Dispose();
                    objDataSet.Clear();
                    objDataSet.Dispose();
                }
                catch (Exception ex)
                {
                    Communicator.nKb("InsertSpywareSignature()|" + ex.Message);
                    objSQLiteTran.Rollback();
                }
                finally
                {
                    objSQlcon.Close();
                    objDataSet1.Clear();
                    objDataSet1.Dispose();
                    if (objSQLiteTran != null)
                    {
                        objSQLiteTran.Dispose();
                    }
                }
            }
        }
        internal void RemoveUpdate(string aSQL, string strTable, string strwhereUpdate, string strDBPath, string _FilePathForScanSql, string usOfflineDatabaseName)
        {

            try
            {
                e0m.W01 oUpdateDb = new e0m.W01();
                oUpdateDb.OpenDatabase(_FilePathForScanSql, usOfflineDatabaseName, false, false);

                e0m.W01 oTargetDb = new e0m.W01();
                oTargetDb.OpenDatabase(Path.GetDirectoryName(strDBPath), Path.GetFileName(strDBPath), false, false);

                oTargetDb.ExecuteNonQuery("attach database '" + Path.Combine(_FilePathForScanSql, usOfflineDatabaseName).Replace("'", "''") + "' as [Update]; delete from " + strTable + " where " + strwhereUpdate + " in (select " + strwhereUpdate + " from [Update]." + strTable + " where " + aSQL + ")");
            }
            catch (Exception ex)
            {
                Communicator.nKb("RemoveSpywareList()|" + ex.Message);
            }
        }

        internal void RemoveUpdate_Data<Items>(string aSQL, DbType tableName, string strwhereUpdate, string _FilePathForScanSql, string usOfflineDatabaseName, ref ICollection<Items> colTempRemove)
        {


            try
            {
                var balancingColFound = IsExtraFileTableExists(tableName);
                e0m.W01 oUpdateDb = new e0m.W01();
                oUpdateDb.OpenDatabase(_FilePathForScanSql, usOfflineDatabaseName, false, false);
                SQLiteDataReader sqlReader = oUpdateDb.SelectDataReader(aSQL);

                if (sqlReader.HasRows)
                {
                    if (balancingColFound)
                    {
                        while (sqlReader.Read())
                        {
                            if (typeof(Items) != typeof(System.UInt64))
                            {
                                colTempRemove.Add((Items)Convert.ChangeType(Communicator.BKs(sqlReader.GetString(0)), typeof(Items)));
                            }
                            else
                            {
                                colTempRemove.Add((Items)Convert.ChangeType(unchecked((ulong)sqlReader.GetInt64(0)), typeof(Items)));
                            }
                        }
                    }
                    oUpdateDb.GetDatabaseObject().Close();

                    e0m.W01 oTargetDb = new e0m.W01();
                    oTargetDb.OpenDatabase(Path.GetDirectoryName(DatabaseFiles.DatabaseLocation.GetDatabaseFile(tableName)), Path.GetFileName(DatabaseFiles.DatabaseLocation.GetDatabaseFile(tableName)), false, false);
                    oTargetDb.ExecuteNonQuery("attach database '" + Path.Combine(_FilePathForScanSql, usOfflineDatabaseName).Replace("'", "''") + "' as [Update]; delete from " + tableName + " where " + strwhereUpdate + " in (select " + strwhereUpdate + " from [Update]." + tableName + " where T=0)");
                }
                else
                {
                    oUpdateDb.GetDatabaseObject().Close();
                }

            }
            catch (Exception ex)
            {
                Communicator.nKb("RemoveSpywareDetails|" + ex.Message);
            }

        }


        public void dnc()
        {
            try
            {
                wkC.gk2.UtilityKitProducts = new Dictionary<short, UtilityKitProducts.UtilityKitProduct>();

                string sUtilityUtilityKitContent = string.Empty;
                string strUtilityKitURL = Convert.ToString(ConfigurationManager.AppSettings["UTILITY_KIT_URL"]);
                DownloadWebPage(strUtilityKitURL, out sUtilityUtilityKitContent, true);
                var sUtilityKitUpdatepath = Path.Combine(Communicator.GetDataFolder(), "Utility_kit.ini");

                var fs = new FileStream(sUtilityKitUpdatepath,
                                                FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                var sw = new StreamWriter(fs);
                sw.Write(sUtilityUtilityKitContent);
                sw.Close();
                fs.Close();

                Int16 iProductCount = 0;
                iProductCount = Convert.ToInt16(AqsZ.LqsN.ReadIniValue("utilitykit", "total_product", sUtilityKitUpdatepath));
                string sInstalled = vqdk.IqdW.LoadString("IDS_SET_SAVE_START_SCAN");
                string sNotInstalled = vqdk.IqdW.LoadString("IDC_BC_TRYITNOW");
                if (iProductCount > 0)
                {

                    cqVA.pqVB.NqDX = (Convert.ToInt32(wkC.gk2.LkM("showutk", 0)) == 1) ? true : false;
                    pee.pex.PBInstalledState _eBrowserExtensionStatus = pee.pex.PBInstalledState.NotInstalled;
                    for (Int16 iIndex = 1; iIndex <= iProductCount; iIndex++)
                    {
                        int iVersion = 0;
                        string strInstalledVersion = string.Empty;
                        var strLanguage = gqNH.AqN5.rqZp().bqZC();

                        var objUtiltyKitProductDetails = new UtilityKitProducts.UtilityKitProduct();
                        objUtiltyKitProductDetails.ProductName = AqsZ.LqsN.ReadIniValue("product" + iIndex, "product_name", sUtilityKitUpdatepath);
                        objUtiltyKitProductDetails.SetIconPath(AqsZ.LqsN.ReadIniValue("product" + iIndex, "image_url", sUtilityKitUpdatepath));
                        var strproKey = AqsZ.LqsN.ReadIniValue("product" + iIndex, "product_key", sUtilityKitUpdatepath);
                        var strProFN = AqsZ.LqsN.ReadIniValue("product" + iIndex, "product_fname", sUtilityKitUpdatepath);
                        var strproExe = AqsZ.LqsN.ReadIniValue("product" + iIndex, "product_exe", sUtilityKitUpdatepath);
                        string strproKeyvalue = AqsZ.LqsN.ReadIniValue("product" + iIndex, "product_key_value", sUtilityKitUpdatepath);
                        wkC.gk2.nwz.qm3(out _eBrowserExtensionStatus, out iVersion, strproKey,
                               strProFN, strproExe, strproKeyvalue, out strInstalledVersion);
                        objUtiltyKitProductDetails.SetInstallUrl(AqsZ.LqsN.ReadIniValue("product" + iIndex, "installurl", sUtilityKitUpdatepath));
                        objUtiltyKitProductDetails.EULA = AqsZ.LqsN.ReadIniValue("product" + iIndex, "EULA", sUtilityKitUpdatepath);
                        objUtiltyKitProductDetails.PrivacyPolicy = AqsZ.LqsN.ReadIniValue("product" + iIndex, "PrivacyPolicy", sUtilityKitUpdatepath);
                        objUtiltyKitProductDetails.SetRegistryKeyPath(strproKey);
                        objUtiltyKitProductDetails.SetDefaultFolder(strProFN);
                        objUtiltyKitProductDetails.SetProgramFile(strproExe);
                        objUtiltyKitProductDetails.SetFolderValueName(strproKeyvalue);
                        //Product title start
                        string strTitle = AqsZ.LqsN.ReadIniValue("product" + iIndex, "product_title_" + strLanguage, sUtilityKitUpdatepath);
                        if (string.IsNullOrEmpty(strTitle))
                        {
                            strTitle = AqsZ.LqsN.ReadIniValue("product" + iIndex, "product_title_en", sUtilityKitUpdatepath);
                        }
                        objUtiltyKitProductDetails.SetDescription(strTitle);
                        //Product title end
                        wkC.gk2.UtilityKitProducts.Add(Convert.ToInt16(iIndex), objUtiltyKitProductDetails);
                        objUtiltyKitProductDetails = null;
                    }
                }
                else
                {
                    cqVA.pqVB.NqDX = false;
                }
            }
            catch (Exception ex)
            {
                Communicator.nKb("dnc()|" + ex.Message);
                cqVA.pqVB.NqDX = false;
            }

        }
        public pee.pex.eDownloadStatus Download_Install_Offer()
        {
            pee.pex.eDownloadStatus DownloadStatus = pee.pex.eDownloadStatus.DownloadSucessFull;
            bool retStatus = false;
            try
            {
                retStatus = false;
                if (CurrentProgress == null)
                {
                    CurrentProgress = new ProgressReports.ProgressReport();
                }

                if (COffer.Count > 0)
                {
                    bool retryForUpdate = false;
                    for (int iRetryCont = 0; iRetryCont < DownloadRetries; iRetryCont++)
                    {

                        DownloadStatus = Download_Install_OfferNow();
                        if (CurrentProgress == null)
                        {
                            CurrentProgress = new ProgressReports.ProgressReport();
                        }

                        switch (DownloadStatus)
                        {
                            case pee.pex.eDownloadStatus.DownloadSucessFull:
                                CurrentProgress.SetMessage(vqdk.IqdW.LoadString("IDS_SE_UPDATE_SUCESS"));
                                retStatus = true;
                                retryForUpdate = false;
                                break;
                            case pee.pex.eDownloadStatus.DownloadAborted:
                                CurrentProgress.SetMessage(vqdk.IqdW.LoadString("IDS_SE_UPDATE_ABORTED"));
                                retryForUpdate = false;
                                retStatus = false;
                                break;
                            case pee.pex.eDownloadStatus.DownloadError:
                                CurrentProgress.SetMessage(vqdk.IqdW.LoadString("IDS_ERORR_UPDATE"));
                                retryForUpdate = true;
                                retStatus = false;
                                break;
                            case pee.pex.eDownloadStatus.PartialDownload:
                                CurrentProgress.SetMessage(vqdk.IqdW.LoadString("IDS_SE_UPDATE_PARTIAL"));
                                retryForUpdate = true;
                                retStatus = false;
                                break;
                            case pee.pex.eDownloadStatus.InstallError:
                                CurrentProgress.SetMessage(vqdk.IqdW.LoadString("IDS_SE_UPDATE_ERR_UNKNOWN"));
                                retryForUpdate = false;
                                retStatus = false;
                                break;
                            case pee.pex.eDownloadStatus.DownloadFailed_LowDiskSpace:
                                CurrentProgress.SetMessage(vqdk.IqdW.LoadString("IDS_SE_UPDATE_ERR_LOWDISK"));
                                retryForUpdate = false;
                                break;
                        }
                        CurrentProgress.SetShowProgress(true);
                        if (retryForUpdate)
                        {
                            Communicator.nKb("Download_Install_Offer()|retrying download update retry no :" + iRetryCont);
                            Thread.Sleep(RetryWait);
                            continue;
                        }
                        break;
                    }
                }

                if (UpdateFinished != null && ShowProgress)
                {
                    UpdateFinished(CurrentProgress.GetMessage(), CurrentProgress.GetShowProgress(), retStatus);
                }
            }
            catch (Exception ex)
            {
                Communicator.nKb("StartDownloadUpdates()|" + ex.Message);
            }
            return DownloadStatus;
        }

        private pee.pex.eDownloadStatus Download_Install_OfferNow()
        {
            var retDownloadStatus = pee.pex.eDownloadStatus.DownloadSucessFull;
            pee.pex.eDownloadStatus eResult;
            try
            {
                if (_bStop)
                {
                    if (UpdateFinished != null)
                    {
                        UpdateFinished(CurrentProgress.GetMessage(), true, true);
                    }
                    return pee.pex.eDownloadStatus.DownloadAborted;
                }
                if (COffer.Count == 0)
                {
                    return pee.pex.eDownloadStatus.DownloadError;
                }
                if (!EngineInterop.SystemCalls.HasRoomToRestore(Directory.GetDirectoryRoot(Communicator.GetDataFolder())))
                {
                    return pee.pex.eDownloadStatus.DownloadFailed_LowDiskSpace;
                }

                NotifyDownloadStart(string.Format(vqdk.IqdW.LoadString("IDS_SE_UPDATE_DOWNLOADING"), 1, COffer.Count), COffer[0].GetFileName(), 100, 2, true);

                m_iprogreese = 0;
                for (var iCount = 0; iCount < COffer.Count; iCount++)
                {
                    if (this._bStop)
                    {
                        if (UpdateFinished != null)
                        {
                            UpdateFinished(CurrentProgress.GetMessage(), true, true);
                        }
                        return pee.pex.eDownloadStatus.DownloadAborted;
                    }
                    m_iprogreese++;
                    var offlineUpd = this;
                    m_lFailedBytes = 0L;
                    offlineUpd.m_iBytes = 0;

                    eResult = pee.pex.eDownloadStatus.DownloadError;
                    if (COffer.Count > 1 && iCount > 0)
                    {
                        eResult = pee.pex.eDownloadStatus.PartialDownload;
                    }

                    var strOfferURL = string.Empty;
                    if (COffer[iCount].RandomURL > 0)
                    {
                        var lstUrls = new List<string>() { COffer[iCount].GetUrl1(), COffer[iCount].GetUrl2(), COffer[iCount].GetUrl3() };
                        if (triedUrls.Count > 0)
                        {
                            lstUrls = lstUrls.Except(triedUrls).ToList();
                        }
                        strOfferURL = lstUrls.OrderBy(x => Guid.NewGuid()).FirstOrDefault();
                        triedUrls.Add(strOfferURL);
                        if (string.IsNullOrEmpty(strOfferURL))
                        {
                            strOfferURL = COffer[iCount].GetUrl();
                        }
                    }
                    else
                    {
                        strOfferURL = COffer[iCount].GetUrl();
                    }

                    var iMainDownloadedSize = 0;


                    if (!CheckDownloadedUpdate(COffer[iCount]))
                    {
                        eResult = DownloadFileWithResumeSupport(strOfferURL,
                            COffer[iCount].GetLocalPath(), ref iMainDownloadedSize, COffer[iCount].GetFileName(), COffer[iCount]);
                    }
                    else
                    {
                        iMainDownloadedSize = COffer[iCount].TotalSize;
                        eResult = pee.pex.eDownloadStatus.DownloadSucessFull;
                    }

                    if (eResult != pee.pex.eDownloadStatus.DownloadError)
                    {
                        NotifyDownloadProgress(string.Format(vqdk.IqdW.LoadString("IDS_SE_UPDATE_DOWNLOADING"), m_iprogreese, COffer.Count), COffer[iCount].GetFileName(), COffer.Count, m_iprogreese, true);
                    }

                    if (!eResult.Equals(pee.pex.eDownloadStatus.DownloadSucessFull))
                    {
                        return eResult;
                    }
                    if (COffer[iCount].GetUpdateType() != (int)pee.pex.eUpdateType.Spyware && !CheckDownloadedUpdate(COffer[iCount]))
                    {
                        Communicator.nKb("Download_Install_OfferNow()|error : hash mismatch : " + COffer[iCount].GetFileName());
                        return pee.pex.eDownloadStatus.PartialDownload;
                    }
                    COffer[iCount].SetDownloadedSize(iMainDownloadedSize);
                }


                if (Installupdate() == false)
                {
                    return pee.pex.eDownloadStatus.InstallError;
                }
            }
            catch (Exception e)
            {
                Communicator.nKb("DownloadUpdates()|" + e.Message);
                return pee.pex.eDownloadStatus.DownloadError;
            }
            return retDownloadStatus;
        }

        internal bool Installupdate()
        {
            var retstatus = false;
            try
            {
                if (COffer.Count > 0)
                {
                    var strpath = COffer[0].GetLocalPath();
                    if (File.Exists(strpath))
                    {
                        var objstartInfo = new ProcessStartInfo();
                        objstartInfo.CreateNoWindow = false;
                        objstartInfo.UseShellExecute = false;
                        objstartInfo.FileName = strpath;
                        objstartInfo.Arguments = "/verysilent";
                        try
                        {
                            if (CompleteProgress != null && ShowProgress)
                            {
                                CompleteProgress(vqdk.IqdW.LoadString("IDS_UPDATE_STEP3"),
                                    true);
                            }
                            using (var pro = Process.Start(objstartInfo))
                            {
                                pro.WaitForExit();
                            }
                            retstatus = true;

                        }
                        catch (Exception ex)
                        {
                            Communicator.nKb(String.Format(
                                  "{0}|InstallOffer()|Inner Error:{1}",
                                  this, ex.Message));
                            retstatus = false;
                        }
                        try
                        {
                            File.Delete(strpath);
                        }
                        catch
                        {
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Communicator.nKb("InstallOffer()|" + ex.Message);
                retstatus = false;
            }
            return retstatus;
        }

        public class UpdateCheckInfo
        {
            public bool IsSuccess { get; set; }

            public string ServerUrl { get; set; }

            public string Content { get; set; }

            public DateTime CheckedTime { get; set; }
        }
    }

}
