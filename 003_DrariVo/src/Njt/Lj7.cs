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
using DbType = p6u.m6y.eDbType;
using System.Threading;
using File = System.IO.File;
using Trace = System.Diagnostics.Trace;
using p9X;


namespace Njt
{
    public class Lj7
    {
        private delegate void SetTextCallback(string text);

        public delegate void ProgressChangedHandler(sxc.jxi oProgress);

        public delegate void DownloadStatusHandler(int nNumber, p6u.m6y.eDownloadStatus enumStatus);

        private delegate void SimpleCallback();

        public delegate void UpdateProgressHandler(sxc.jxi oProgress);

        public delegate void AppendTextHandler(string sMessage, bool PrintInNewLine);

        public delegate void CompleteProgressHandler(string sMessage, bool PrintInNewLine);

        public delegate void SleepLockHandler(sxc.jxi oProgress, bool PrintInNewLine);

        private delegate void FileProgressCallback(int filesRead, int totalFiles);

        public delegate void UpdateFinishedHandler(string sMessage, bool PrintInNewLine, bool bSuccess);

        #region Events

        public event AppendTextHandler AppendTextUpdate;

        public event UpdateProgressHandler UpdateProgress;

        public event SleepLockHandler SleepLock;

        public event ProgressChangedHandler DownloadProgress;

        public event UpdateFinishedHandler UpdateFinished;

        public event CompleteProgressHandler CompleteProgress;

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

        public bool Stop
        {
            get
            {
                return _bStop;
            }
            set
            {
                _bStop = value;
            }
        }

        public bool Paused
        {
            get { return _bPaused; }
            set { _bPaused = value; }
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

        private long m_iBytes = 0; //downloaded bytes
        private long m_lFailedBytes = 0;
        private string _sOfflineDir = string.Empty;
        private Thread _threadScan = null;
        private int m_iprogreese = 0;

        public List<h9N> COffer = new List<h9N>();

        public O0X.M0N Communicator = new O0X.M0N();

        public xa1.aaO m_DBSqlite = new xa1.aaO();

        public pYx.cYD m_DBHandler = new pYx.cYD();

        public gDm.xDq Securebin = new gDm.xDq();

        public N9g.e9p objeScan = new N9g.e9p();

        public Ajq.zjv CoreFunction = new Ajq.zjv();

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

        public sxc.jxi ProgressInfo = null;

        public bool ShowProgress = true;

        public List<UpdateCheckInfo> LastUpdated = new List<UpdateCheckInfo>();

        public bno.gnH PhoneSettings = null;

        public Lj7()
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

            m_DBSqlite.MaJ(l6g.S6p.h6s(DbType.Spyware), true, false);

            _sProductCode = Communicator.tKR();
            _ProductName = Communicator.HKV();
            _sServerUrl = Communicator.qKw();
            GetDatabaseVersionDetails(out _uDatabaseVersion, out _sDatabaseDate);
            AVo.gVH.P8V = _uDatabaseVersion;
            AVo.gVH.l8R = _sDatabaseDate;
            _sUpdateQuery = Communicator.lK1(_sProductCode, _ProductName, _uDatabaseVersion);
            _sDownloadDir = Communicator.gKg();
            _sOfflineDir = "ARCHIVE_PASSWORD_PLACEHOLDER";

            _bPaused = false;
            _bStop = false;
            LastUpdated.Clear();
        }

        public bool GetDatabaseVersionDetails(out uint iInstalledDatabaseVersion, out string strDate)
        {
            var bDatabaseVersionExists = false;
            iInstalledDatabaseVersion = 0;
            strDate = hPGs.BPGj.LoadString("IDS_SE_NODB");
            try
            {
                if (m_DBSqlite.FaN("databasedetails"))
                {
                    iInstalledDatabaseVersion = m_DBSqlite.VaZ("databasedetails", "version");
                    if (iInstalledDatabaseVersion != 0)
                    {
                        var objDataSet = m_DBSqlite.qaa("select  cast(Max(databaseDate) as varchar) as  databasedate from databasedetails where version = " + _uDatabaseVersion);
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

        public p6u.m6y.eUpdateStatus CheckForUpdate2(bool process = true)
        {
            ShowProgress = true;
            var updatestatus = CheckForUpdate3(ShowProgress, process);
            return updatestatus;
        }

        public p6u.m6y.eUpdateStatus CheckForUpdate3(bool prompt, bool process = true)
        {
            var updatestatus = CheckForUpdate4(prompt, p6u.m6y.eCheckForUpdateType.Check_All_Servers, process);
            return updatestatus;
        }

        public p6u.m6y.eUpdateStatus CheckForUpdate5(bool prompt)
        {
            try
            {
                if (AppendTextUpdate != null && prompt)
                {
                    AppendTextUpdate(hPGs.BPGj.LoadString("IDS_SE_CHECKING_FORUPDATE"),
                        true);
                }
                COffer.Clear();
                GetDatabaseVersionDetails(out _uDatabaseVersion, out _sDatabaseDate);
                _sUpdateQuery = Communicator.lK1(_sProductCode, _ProductName, _uDatabaseVersion);
                var strUpdateContents = string.Empty;
                var bStatus = DownloadWebPage(_sServerUrl + _sUpdateQuery, out strUpdateContents);
                if (!bStatus)
                {
                    if (UpdateFinished != null && prompt)
                    {
                        UpdateFinished(hPGs.BPGj.LoadString("IDS_ERORR_UPDATE"),
                            true, false);
                    }
                    return p6u.m6y.eUpdateStatus.ConnectionError;
                }
                var strUpdatepath = Path.Combine(Communicator.vKY(),
                    "Update.ini");

                var fs = new FileStream(strUpdatepath,
                    FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                var sw = new StreamWriter(fs);
                sw.Write(strUpdateContents.ToLower());
                sw.Close();
                fs.Close();

                var strVersion = string.Empty;
                strVersion = QPzH.CPzd.KPzc("application", "program_version",
                    strUpdatepath);
                if (!string.IsNullOrEmpty(strVersion))
                {
                    var objoDetails = new h9N();
                    objoDetails.J9k(
                        QPzH.CPzd.KPzc("application", "program_url", strUpdatepath));
                    objoDetails.TotalSize = Convert.ToInt32(
                        QPzH.CPzd.KPzc("application", "program_size", strUpdatepath));
                    objoDetails.in2(Convert.ToString(QPzH.CPzd.KPzc("application", "hash", strUpdatepath)));
                    objoDetails.Wnr(Convert.ToInt32(
                        QPzH.CPzd.KPzc("application", "open_browser", strUpdatepath)));
                    objoDetails.knU((int)p6u.m6y.eUpdateType.Application);
                    objoDetails.tn5(1);

                    var strFileName = objoDetails.S9G().Substring(objoDetails.S9G().LastIndexOf("/") + 1);
                    if (!Directory.Exists(_sDownloadDir))
                    {
                        Directory.CreateDirectory(_sDownloadDir);
                    }
                    objoDetails.x9c(Path.Combine(_sDownloadDir,
                        strFileName));
                    objoDetails.J9t(strFileName);

                    COffer.Add(objoDetails);
                    objoDetails = null;

                }
                else
                {

                    var iCount = 0;
                    int.TryParse(
                        QPzH.CPzd.KPzc("database", "updatecount",
                            strUpdatepath), out iCount);

                    if (iCount > 0)
                    {
                        for (var i = 0; i < iCount; i++)
                        {
                            var I = (i + 1);
                            var objoDetails = new h9N();
                            objoDetails.J9k(
                                QPzH.CPzd.KPzc("database", I + "",
                                    strUpdatepath));
                            objoDetails.TotalSize = Convert.ToInt32(
                                QPzH.CPzd.KPzc("database", "size" + I,
                                    strUpdatepath));
                            objoDetails.knU(
                                Convert.ToInt32(
                                    QPzH.CPzd.KPzc("database",
                                        "completedatabase" + I,
                                        strUpdatepath)));
                            objoDetails.in2(Convert.ToString(
                                QPzH.CPzd.KPzc("database", "hash" + I,
                                    strUpdatepath)));
                            objoDetails.tn5(I);
                            var strFileName = string.Empty;
                            strFileName = objoDetails.S9G().Substring(objoDetails.S9G().LastIndexOf("/") + 1);
                            if (!Directory.Exists(_sDownloadDir))
                            {
                                Directory.CreateDirectory(_sDownloadDir);
                            }
                            objoDetails.x9c(Path.Combine(_sDownloadDir,
                                strFileName));
                            objoDetails.J9t(strFileName);
                            COffer.Add(objoDetails);
                            objoDetails = null;
                        }
                    }
                }

                if (COffer.Count > 0)
                {
                    if (COffer[0].cnu() == (int)p6u.m6y.eUpdateType.Application)
                    {
                        if (COffer[0].qnI() == 1)
                        {
                            return p6u.m6y.eUpdateStatus.NewAppUpDateOpenBrowser;
                        }
                        return p6u.m6y.eUpdateStatus.NewAppUpdateAvailable;
                    }
                    return p6u.m6y.eUpdateStatus.NewUpdateAvailable;
                }
                else
                {
                    if (UpdateFinished != null && prompt)
                    {
                        UpdateFinished(hPGs.BPGj.LoadString("IDS_ALLUPTODATE_DEFINITION"),
                            true, true);
                    }
                    return p6u.m6y.eUpdateStatus.UptoDate;
                }
            }
            catch (Exception e)
            {
                Communicator.nKb("CheckForUpdate()|" + e.Message);
                return p6u.m6y.eUpdateStatus.ConnectionError;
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
                    if (timeDiffrence.TotalMinutes < AVo.gVH.U8X)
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

            request.Proxy = AVo.gVH.fvJ.qkA();

            if (nTimeout > 0)
                request.Timeout = nTimeout;

            System.Net.Cache.HttpRequestCachePolicy noCachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel.NoCacheNoStore);
            request.CachePolicy = noCachePolicy;

            WebResponse response = request.GetResponse();
            Console.WriteLine("IsFromCache? {0}", response.IsFromCache);
            return response;
        }

        public p6u.m6y.eUpdateStatus CheckForUpdate4(bool prompt, p6u.m6y.eCheckForUpdateType eCheckUpdateType, bool process = true)
        {
            try
            {
                AVo.gVH.p8O = false;
                if (AppendTextUpdate != null && prompt)
                {
                    AppendTextUpdate(hPGs.BPGj.LoadString("IDS_SE_CHECKING_FORUPDATE"),
                        true);
                }
                COffer.Clear();
                GetDatabaseVersionDetails(out _uDatabaseVersion, out _sDatabaseDate);
                _sUpdateQuery = UP29.vP2g.tPJb.nPVP(Communicator.lK1(_sProductCode, _ProductName, _uDatabaseVersion), null, false, false);
                var strUpdateContents = string.Empty;
                var lstSrvURL = Communicator.UKm(eCheckUpdateType);
                bool updStatus = GetLastModifiedIniTime(out strUpdateContents);
                if (!updStatus)
                {
                    for (int iOuter = 0; iOuter < AVo.gVH.U8N; iOuter++)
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
                        Thread.Sleep(AVo.gVH.L87);
                    }
                }
                if (!updStatus)
                {
                    if (UpdateFinished != null && prompt)
                    {
                        UpdateFinished(hPGs.BPGj.LoadString("IDS_ERORR_UPDATE"),
                            true, false);
                    }
                    return p6u.m6y.eUpdateStatus.ConnectionError;
                }
                var strUpdatepath = Path.Combine(Communicator.vKY(),
                    "Update.ini");

                var fs = new FileStream(strUpdatepath,
                    FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                var sw = new StreamWriter(fs);
                sw.Write(strUpdateContents.ToLower());
                sw.Close();
                fs.Close();

                int _IsLegacy = 0;
                if (int.TryParse(QPzH.CPzd.KPzc("updatetype", "checkwitholdversion",
                    strUpdatepath), out _IsLegacy) && _IsLegacy == 1)
                {
                    return CheckForUpdate5(prompt);
                }
                else
                {
                    try
                    {
                        O0X.M0N.oFR.rFK(QPzH.CPzd.KPzc("downloads", "trynowoffer1",
                        strUpdatepath));
                        O0X.M0N.oFR.cFg(QPzH.CPzd.KPzc("downloads", "trynowoffer2",
                        strUpdatepath));
                    }
                    catch (Exception)
                    {
                    }
                }


                var strVersion = string.Empty;
                strVersion = QPzH.CPzd.KPzc("application", "program_version",
                    strUpdatepath);
                var Isnosystemupdate = new Version(AVo.gVH.TVz());
                var NewAppversionExists = new Version(string.IsNullOrEmpty(strVersion) ? "1.0.0.0" : strVersion);
                gPkG.GPkA.vPcL = Convert.ToString(NewAppversionExists);
                var NGAppfrmtx = QPzH.CPzd.KPzc("application", "ngfrmntfr", strUpdatepath);
                if (!string.IsNullOrEmpty(NGAppfrmtx))
                {
                    gPkG.GPkA.oPip = NGAppfrmtx == "1";
                }
                PhoneSettings = ReadPhoneSection(strUpdatepath);
                if (PhoneSettings != null)
                {
                    azS.fz6 objCommon = new azS.fz6();
                    objCommon.xPPI(PhoneSettings.DnN());
                    objCommon.gPPW(PhoneSettings.wnk() == 1);
                    objCommon.WPPb(PhoneSettings.Enc() == 1);
                    objCommon.YPPu(PhoneSettings.Pnz() == 1);
                    objCommon = null;
                }

                if ((NewAppversionExists > Isnosystemupdate) && process)
                {
                    var objoDetails = new h9N();
                    objoDetails.J9k(
                        QPzH.CPzd.KPzc("application", "program_url", strUpdatepath));
                    objoDetails.TotalSize = Convert.ToInt32(
                        QPzH.CPzd.KPzc("application", "program_size", strUpdatepath));
                    objoDetails.in2(Convert.ToString(QPzH.CPzd.KPzc("application", "hash", strUpdatepath)));
                    objoDetails.Wnr(Convert.ToInt32(
                        QPzH.CPzd.KPzc("application", "open_browser", strUpdatepath)));
                    var isMandatory = 0;
                    int.TryParse(QPzH.CPzd.KPzc("application", "is_mandatory", strUpdatepath), out isMandatory);
                    objoDetails.mnv(isMandatory);
                    objoDetails.knU((int)p6u.m6y.eUpdateType.Application);
                    objoDetails.tn5(1);

                    var strFileName = objoDetails.S9G().Substring(objoDetails.S9G().LastIndexOf("/") + 1);
                    if (!Directory.Exists(_sDownloadDir))
                    {
                        Directory.CreateDirectory(_sDownloadDir);
                    }
                    objoDetails.x9c(Path.Combine(_sDownloadDir,
                        strFileName));
                    objoDetails.J9t(strFileName);
                    COffer.Add(objoDetails);
                    objoDetails = null;

                }
                else
                {
                    var iCount = 0;
                    int.TryParse(
                        QPzH.CPzd.KPzc("cdatabase", "updatecount",
                            strUpdatepath), out iCount);
                    if (iCount > 0)
                    {
                        var iOfflineDBVer = Convert.ToInt32(QPzH.CPzd.KPzc("cdatabase", "version",
                                    strUpdatepath));
                        gPkG.GPkA.iPcD = iOfflineDBVer.ToString();
                        if (iOfflineDBVer > AVo.gVH.P8V)
                        {
                            AVo.gVH.p8O = true;
                            var objoDetails = GetDetailsFromIni("cdatabase", strUpdatepath,
                                                    p6u.m6y.eUpdateType.CompleteDatabase, 0, 1);
                            COffer.Add(objoDetails);
                        }
                    }


                    try
                    {
                        int iOptiCount = 0;
                        int.TryParse(
                            QPzH.CPzd.KPzc("odatabase", "updatecount",
                            strUpdatepath), out iOptiCount);
                        if (iOptiCount > 0)
                        {
                            AVo.gVH.p8O = true;
                            var iOptiOfflineDBVer = Convert.ToInt32(QPzH.CPzd.KPzc("odatabase", "version",
                                        strUpdatepath));
                            var objoDetails = GetDetailsFromIni("odatabase", strUpdatepath,
                                                p6u.m6y.eUpdateType.OptionalUpdate, 0, 1);
                            if (!CheckDownloadedUpdate(objoDetails))
                            {
                                try
                                {
                                    if (File.Exists(objoDetails.Q9i()))
                                    {
                                        File.Delete(objoDetails.Q9i());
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
                        QPzH.CPzd.KPzc("database", "updatecount",
                            strUpdatepath), out iCount1);
                    if (iCount1 > 0)
                    {

                        for (int i = 0; i < iCount1; i++)
                        {
                            AVo.gVH.p8O = true;
                            var I = (i + 1);
                            h9N objoDetails = GetDetailsFromIni("database", strUpdatepath,
                                                    p6u.m6y.eUpdateType.Inc_Merged_Database, I, COffer.Count + 1);
                            COffer.Add(objoDetails);

                            if (objoDetails != null)
                            {
                                int iIncDBVer = objoDetails.wnV();
                                gPkG.GPkA.iPcD = iIncDBVer.ToString();
                            }
                            objoDetails = null;
                        }
                        COffer.RemoveAll(x => x.wnV() <= AVo.gVH.P8V && x.cnu() != (int)p6u.m6y.eUpdateType.OptionalUpdate);

                        if (COffer.Count == 0)
                        {
                            AVo.gVH.p8O = false;
                            if (UpdateFinished != null && prompt)
                            {
                                UpdateFinished(hPGs.BPGj.LoadString("IDS_ALLUPTODATE_DEFINITION"),
                               true, true);
                            }
                            return p6u.m6y.eUpdateStatus.UptoDate;
                        }

                        if (COffer.Count(x => x.cnu() == (int)p6u.m6y.eUpdateType.Inc_Merged_Database) > AVo.gVH.T8d)
                        {

                            var intCmplteDBVer = 0;
                            int.TryParse(
                           QPzH.CPzd.KPzc("mdatabase", "updatecount",
                               strUpdatepath), out intCmplteDBVer);
                            if (intCmplteDBVer > 0)
                            {
                                intCmplteDBVer = Convert.ToInt32(QPzH.CPzd.KPzc("mdatabase", "version",
                                               strUpdatepath));

                                var i = COffer.FindIndex(x => x.wnV() == intCmplteDBVer);
                                if (i > -1)
                                {
                                    COffer[i] = GetDetailsFromIni("mdatabase", strUpdatepath,
                                                        p6u.m6y.eUpdateType.Inc_Merged_Database, 0, 2);
                                    COffer.RemoveAll(x => (x.wnV() < intCmplteDBVer && x.cnu() == (int)p6u.m6y.eUpdateType.Inc_Merged_Database));
                                }
                                else
                                {
                                    COffer.RemoveAll(x => (x.wnV() < intCmplteDBVer && x.cnu() == (int)p6u.m6y.eUpdateType.Inc_Merged_Database));
                                    COffer.Add(GetDetailsFromIni("mdatabase", strUpdatepath,
                                                        p6u.m6y.eUpdateType.Inc_Merged_Database, 0, COffer.Count + 1));
                                }
                            }
                        }
                    }
                    else
                    {
                        if (COffer.Count == 0)
                        {
                            AVo.gVH.p8O = false;
                            if (UpdateFinished != null && prompt)
                            {
                                UpdateFinished(hPGs.BPGj.LoadString("IDS_ALLUPTODATE_DEFINITION"),
                               true, true);
                            }
                            return p6u.m6y.eUpdateStatus.UptoDate;
                        }
                    }
                }

                if (COffer.Count > 0)
                {
                    if (COffer[0].cnu() == (int)p6u.m6y.eUpdateType.Application)
                    {
                        AVo.gVH.p8O = false;
                        if (COffer[0].qnI() == 1)
                        {
                            return (COffer[0].Vn8() == 1) ? p6u.m6y.eUpdateStatus.IsRunningNewAppUpDateOpenBrowser : p6u.m6y.eUpdateStatus.NewAppUpDateOpenBrowser;
                        }
                        return (COffer[0].Vn8() == 1) ? p6u.m6y.eUpdateStatus.IsRunningNewAppUpdateAvailable : p6u.m6y.eUpdateStatus.NewAppUpdateAvailable;
                    }
                    AVo.gVH.p8O = true;
                    return p6u.m6y.eUpdateStatus.NewUpdateAvailable;
                }
            }
            catch (Exception e)
            {
                Communicator.nKb("CheckForUpdate()|" + e.Message);
                return p6u.m6y.eUpdateStatus.ConnectionError;
            }
            return p6u.m6y.eUpdateStatus.ConnectionError;
        }

        public bno.gnH ReadPhoneSection(string getInifilePath)
        {
            bno.gnH objOfferInItem = null;

            try
            {
                objOfferInItem = new bno.gnH();
                lPtj.LPtn objIni = new lPtj.LPtn(getInifilePath);
                objOfferInItem.FnX(Convert.ToString(objIni.kPtL("telno", "telno")));
                var arrnosplit = objIni.TPtx("telnolist").Select(x => x.Value).ToList();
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

                var strTelnumber = Convert.ToString(objIni.kPtL("source", AVo.gVH.owW()));
                if (!string.IsNullOrEmpty(strTelnumber))
                {
                    objOfferInItem.FnX((strTelnumber));
                }

                var iIsShowTelNum = 0;
                if (int.TryParse(objIni.kPtL("application", "istelnoneeded"), out iIsShowTelNum))
                {
                    objOfferInItem.vnf(iIsShowTelNum);
                }
                var iNumbershow = 0;
                if (int.TryParse(objIni.kPtL("application", "isshownumberinregver"), out iNumbershow))
                {
                    objOfferInItem.qnQ(iNumbershow);
                }
                var iTrialshow = 0;
                if (int.TryParse(objIni.kPtL("application", "isshownumberintrialver"), out iTrialshow))
                {
                    objOfferInItem.XjW(iTrialshow);
                }
                var tbmoviebehav = 0;
                if (int.TryParse(objIni.kPtL("application", "tbmovtoregtbatactnow"), out tbmoviebehav))
                {
                    objOfferInItem.hjb(tbmoviebehav);
                }
                var RandomURLList = 0;
                if (int.TryParse(objIni.kPtL("application", "rndng"), out RandomURLList))
                {
                    objOfferInItem.iju(RandomURLList);
                }
                int iOfferNotify = 0;
                if (int.TryParse(objIni.kPtL("application", "isnprc"), out iOfferNotify))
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

        public bool UpdateTelephoneNo(bno.gnH objOfferInItem)
        {
            bool retstatus = false;
            try
            {
                #region Check language en, return false otherwise

                if (IPAP.LPAW.iPAd().VPAI() != "en")
                {
                    return false;
                }

                if (objOfferInItem == null)
                {
                    return false;
                }
                #endregion

                string strTelnumber = string.Empty;
                var TelnumberFromRegistry = Convert.ToString(AVo.gVH.VRu("TELNO", string.Empty));

                if (string.IsNullOrEmpty(TelnumberFromRegistry))
                {
                    strTelnumber = objOfferInItem.DnN();
                }
                else
                {
                    strTelnumber = objOfferInItem.DnN();

                    if (objOfferInItem.Bnt() != null && objOfferInItem.Bnt().Count > 0 && objOfferInItem.Bnt().ContainsKey(TelnumberFromRegistry))
                    {
                        strTelnumber = objOfferInItem.Bnt()[TelnumberFromRegistry];
                    }

                }

                if (!string.IsNullOrEmpty(strTelnumber) && TelnumberFromRegistry != strTelnumber)
                {
                    retstatus = true;
                    AVo.gVH.MRI("TELNO", strTelnumber, Microsoft.Win32.RegistryValueKind.String);
                    AVo.gVH.yRy("TELNO", strTelnumber, Microsoft.Win32.RegistryValueKind.String);
                }

            }
            catch (Exception ex)
            {
                Communicator.nKb("UpdateTelephoneNo()|" + ex.Message);
            }
            return retstatus;
        }

        public h9N GetDetailsFromIni(string strSectionName, string iniPath, p6u.m6y.eUpdateType eUpdateType, int vercount, int level)
        {
            var objoDetails = new h9N();
            try
            {
                objoDetails.fnR(Convert.ToInt32(
                                    QPzH.CPzd.KPzc(strSectionName,
                                                    "version" + (vercount > 0 ? vercount.ToString() : string.Empty), iniPath)));
                objoDetails.J9k (QPzH.CPzd.KPzc(strSectionName,
                                                    "url" + (vercount > 0 ? vercount.ToString() : string.Empty), iniPath));
                objoDetails.TotalSize = Convert.ToInt32(QPzH.CPzd.KPzc(strSectionName,
                                                    "size" + (vercount > 0 ? vercount.ToString() : string.Empty), iniPath));
                objoDetails.knU((int)eUpdateType);

                objoDetails.in2(Convert.ToString(QPzH.CPzd.KPzc(strSectionName,
                                                    "hash" + (vercount > 0 ? vercount.ToString() : string.Empty), iniPath)));

                objoDetails.tn5(level);
                var strFileName = string.Empty;
                strFileName = objoDetails.S9G().Substring(objoDetails.S9G().LastIndexOf("/") + 1);
                if (!Directory.Exists(_sDownloadDir))
                {
                    Directory.CreateDirectory(_sDownloadDir);
                }
                objoDetails.x9c(Path.Combine(_sDownloadDir,
                    strFileName));
                objoDetails.J9t(strFileName);

                if (QPzH.CPzd.lPzQ(strSectionName, "randomurl", iniPath))
                {
                    objoDetails.NnO(QPzH.CPzd.KPzc(strSectionName,
                                                    "url1", iniPath));
                    objoDetails.xn3(QPzH.CPzd.KPzc(strSectionName,
                                                    "url2", iniPath));
                    objoDetails.On0(QPzH.CPzd.KPzc(strSectionName,
                                                    "url3", iniPath));
                    objoDetails.RandomURL = Convert.ToInt16(QPzH.CPzd.KPzc(strSectionName,
                                                    "RandomURL", iniPath));
                }
            }
            catch (Exception ex)
            {
                Communicator.nKb("GetDetailsFromINI()|" + ex.Message);
            }
            return objoDetails;
        }

        public bool StartDownloadUpdates2()
        {
            bool bStatus = false;
            try
            {
                if (ProgressInfo == null)
                {
                    ProgressInfo = new sxc.jxi();
                }

                p6u.m6y.eDownloadStatus downloadStatus;
                p6u.m6y.eCheckForUpdateType eCheckUpdateType = (LastUpdated.Count <= 0) ? p6u.m6y.eCheckForUpdateType.Check_All_Servers : Communicator.mKO(LastUpdated[0].ServerUrl);
                if (COffer.Count > 0)
                {
                    if (COffer[0].qnI() == 1)
                    {
                        Process.Start(COffer[0].S9G());
                        bStatus = true;
                    }
                    else
                    {
                        bool retryForUpdate = false;
                        for (int updRetryCont = 1; updRetryCont <= AVo.gVH.C8o; updRetryCont++)
                        {
                            for (int iRetryCont = 0; iRetryCont < AVo.gVH.X8H; iRetryCont++)
                            {
                                if (COffer.Count == 0)
                                {
                                    bStatus = false;
                                    retryForUpdate = true;
                                    break;
                                }
                                downloadStatus = DownloadUpdates2();
                                if (ProgressInfo == null)
                                {
                                    ProgressInfo = new sxc.jxi();
                                }
                                switch (downloadStatus)
                                {
                                    case p6u.m6y.eDownloadStatus.DownloadSucessFull:
                                        ProgressInfo.eZb(hPGs.BPGj.LoadString("IDS_SE_UPDATE_SUCESS"));
                                        bStatus = true;
                                        retryForUpdate = false;
                                        UP29.vP2g.xP3y = false;
                                        break;
                                    case p6u.m6y.eDownloadStatus.DownloadAborted:
                                        ProgressInfo.eZb(hPGs.BPGj.LoadString("IDS_SE_UPDATE_ABORTED"));
                                        retryForUpdate = false;
                                        UP29.vP2g.xP3y = false;
                                        bStatus = false;
                                        break;
                                    case p6u.m6y.eDownloadStatus.DownloadError:
                                        ProgressInfo.eZb(hPGs.BPGj.LoadString("IDS_ERORR_UPDATE"));
                                        retryForUpdate = true;
                                        bStatus = false;
                                        UP29.vP2g.xP3y = true;
                                        break;
                                    case p6u.m6y.eDownloadStatus.PartialDownload:
                                        ProgressInfo.eZb(hPGs.BPGj.LoadString("IDS_SE_UPDATE_PARTIAL"));
                                        retryForUpdate = true;
                                        bStatus = false;
                                        UP29.vP2g.xP3y = false;
                                        break;
                                    case p6u.m6y.eDownloadStatus.InstallError:
                                        ProgressInfo.eZb(hPGs.BPGj.LoadString("IDS_SE_UPDATE_ERR_UNKNOWN"));
                                        retryForUpdate = false;
                                        UP29.vP2g.xP3y = false;
                                        bStatus = false;
                                        break;
                                    case p6u.m6y.eDownloadStatus.DownloadFailed_LowDiskSpace:
                                        ProgressInfo.eZb(hPGs.BPGj.LoadString("IDS_SE_UPDATE_ERR_LOWDISK"));
                                        Communicator.nKb("StartDownloadUpdates()|DownloadFailed_LowDiskSpace :" + ProgressInfo.cZE());
                                        retryForUpdate = false;
                                        UP29.vP2g.xP3y = false;
                                        break;
                                }
                                ProgressInfo.xZe(true);
                                if (retryForUpdate)
                                {
                                    Communicator.nKb("StartDownloadUpdates()|retrying download update retry no :" + iRetryCont);
                                    Thread.Sleep(AVo.gVH.L87);
                                    continue;
                                }
                                break;
                            }
                            AVo.gVH.CvK = new List<string>();
                            if (retryForUpdate == true && bStatus == false)
                            {
                                if (updRetryCont < AVo.gVH.C8o)
                                {
                                    Communicator.nKb("StartDownloadUpdates()|retrying check for update from alternate url : " + ((updRetryCont % 2 != 0) ? p6u.m6y.eCheckForUpdateType.Check_Alternate_Server_1 : p6u.m6y.eCheckForUpdateType.Check_Primary_Server));
                                    try
                                    {
                                        eCheckUpdateType = UpdateAppTypeForNextLoop(eCheckUpdateType);
                                        if (LastUpdated.Count > 0)
                                        {
                                            DateTime dateTimeNow = DateTime.Now;
                                            TimeSpan timeDiffrence = dateTimeNow.Subtract(LastUpdated[0].CheckedTime);
                                            if (timeDiffrence.TotalMinutes < AVo.gVH.U8X)
                                            {
                                                eCheckUpdateType = UpdateAppTypeForNextLoop(Communicator.mKO(LastUpdated[0].ServerUrl));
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
                    UpdateFinished(ProgressInfo.cZE(),
                        ProgressInfo.iZr(), bStatus);
                }
            }
            catch (Exception ex)
            {
                Communicator.nKb("StartDownloadUpdates()|" + ex.Message);
            }
            return bStatus;
        }

        public p6u.m6y.eCheckForUpdateType UpdateAppTypeForNextLoop(p6u.m6y.eCheckForUpdateType eCheckUpdateType)
        {
            p6u.m6y.eCheckForUpdateType updatedType = p6u.m6y.eCheckForUpdateType.Check_Alternate_Server_2;
            try
            {
                switch (eCheckUpdateType)
                {
                    case p6u.m6y.eCheckForUpdateType.Check_All_Servers:
                        updatedType = p6u.m6y.eCheckForUpdateType.Check_Primary_Server;
                        break;
                    case p6u.m6y.eCheckForUpdateType.Check_Primary_Server:
                        updatedType = p6u.m6y.eCheckForUpdateType.Check_Alternate_Server_1;
                        break;
                    case p6u.m6y.eCheckForUpdateType.Check_Alternate_Server_1:
                        updatedType = p6u.m6y.eCheckForUpdateType.Check_Alternate_Server_2;
                        break;
                    case p6u.m6y.eCheckForUpdateType.Check_Alternate_Server_2:
                        updatedType = p6u.m6y.eCheckForUpdateType.Check_Primary_Server;
                        break;
                    default:
                        updatedType = p6u.m6y.eCheckForUpdateType.Check_All_Servers;
                        break;
                }
            }
            catch (Exception)
            {
            }
            return updatedType;
        }

        private p6u.m6y.eDownloadStatus DownloadUpdates2()
        {
            var retDownloadStatus = p6u.m6y.eDownloadStatus.DownloadSucessFull;
            p6u.m6y.eDownloadStatus eResult;
            try
            {
                if (_bStop)
                {
                    if (UpdateFinished != null)
                    {
                        UpdateFinished(ProgressInfo.cZE(), true, true);
                    }
                    return p6u.m6y.eDownloadStatus.DownloadAborted;
                }
                if (COffer.Count == 0)
                {
                    return p6u.m6y.eDownloadStatus.DownloadError;
                }
                if (!QPzH.CPzd.GEWI(Directory.GetDirectoryRoot(Communicator.vKY())))
                {
                    return p6u.m6y.eDownloadStatus.DownloadFailed_LowDiskSpace;
                }

                NotifyDownloadStart(string.Format(hPGs.BPGj.LoadString("IDS_SE_UPDATE_DOWNLOADING"), 1, COffer.Count), COffer[0].c97(), 100, 2, true);

                m_iprogreese = 0;
                for (var iCount = 0; iCount < COffer.Count; iCount++)
                {
                    if (this._bStop)
                    {
                        if (UpdateFinished != null)
                        {
                            UpdateFinished(ProgressInfo.cZE(), true, true);
                        }
                        return p6u.m6y.eDownloadStatus.DownloadAborted;
                    }
                    m_iprogreese++;
                    var offlineUpd = this;
                    m_lFailedBytes = 0L;
                    offlineUpd.m_iBytes = 0;

                    eResult = p6u.m6y.eDownloadStatus.DownloadError;
                    if (COffer.Count > 1 && iCount > 0)
                    {
                        eResult = p6u.m6y.eDownloadStatus.PartialDownload;
                    }

                    var strOfferURL = string.Empty;
                    if (COffer[iCount].RandomURL > 0)
                    {
                        var lstUrls = new List<string>() { COffer[iCount].ynm(), COffer[iCount].unJ(), COffer[iCount].PnM() };
                        if (AVo.gVH.CvK.Count > 0)
                        {
                            lstUrls = lstUrls.Except(AVo.gVH.CvK).ToList();
                        }
                        strOfferURL = lstUrls.OrderBy(x => Guid.NewGuid()).FirstOrDefault();
                        AVo.gVH.CvK.Add(strOfferURL);
                        if (string.IsNullOrEmpty(strOfferURL))
                        {
                            strOfferURL = COffer[iCount].S9G();
                        }
                    }
                    else
                    {
                        strOfferURL = COffer[iCount].S9G();
                    }

                    var iMainDownloadedSize = 0;
                    if (!CheckDownloadedUpdate(COffer[iCount]))
                    {
                        try
                        {
                            var dirInfo = new DirectoryInfo(Path.GetDirectoryName(COffer[iCount].Q9i()));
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
                            COffer[iCount].Q9i(), ref iMainDownloadedSize, COffer[iCount].c97(), COffer[iCount]);
                    }
                    else
                    {
                        iMainDownloadedSize = COffer[iCount].TotalSize;
                        eResult = p6u.m6y.eDownloadStatus.DownloadSucessFull;
                    }

                    if (eResult == p6u.m6y.eDownloadStatus.DownloadSucessFull)
                    {
                        AVo.gVH.CvK = new List<string>();
                    }

                    if (eResult != p6u.m6y.eDownloadStatus.DownloadError)
                    {
                        NotifyDownloadProgress(string.Format(hPGs.BPGj.LoadString("IDS_SE_UPDATE_DOWNLOADING"), m_iprogreese, COffer.Count), COffer[iCount].c97(), COffer.Count, m_iprogreese, true);
                    }

                    if (!eResult.Equals(p6u.m6y.eDownloadStatus.DownloadSucessFull))
                    {
                        return eResult;
                    }
                    if (COffer[iCount].cnu() != (int)p6u.m6y.eUpdateType.Spyware)
                    {
                        if (!CheckDownloadedUpdate(COffer[iCount]))
                        {
                            retDownloadStatus = p6u.m6y.eDownloadStatus.PartialDownload;
                            break;
                        }
                        COffer[iCount].qnP(iMainDownloadedSize);
                    }
                    else
                    {
                        COffer[iCount].qnP(COffer[iCount].TotalSize);
                    }
                }

                if (InstallAllDownloadUpdates2() == false)
                {
                    return p6u.m6y.eDownloadStatus.InstallError;
                }
            }
            catch (Exception e)
            {
                Communicator.nKb("DownloadUpdates()|" + e.Message);
                return p6u.m6y.eDownloadStatus.DownloadError;
            }
            return retDownloadStatus;
        }

        public bool CheckDownloadedUpdate(h9N h9N)
        {
            var r = false;
            try
            {
                if (File.Exists(h9N.Q9i()) && Communicator.d0i(h9N.Q9i()).ToLower() == h9N.CnC().ToLower())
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

        private p6u.m6y.eDownloadStatus DonwloadFile(string strDownloadedFullPath, string strDownloadedPath, ref int Progress, string strUpdateName, h9N oDetails)
        {
            while (Paused)
            {
                Thread.Sleep(200);
            }
            Stream sPartnerHttpWebResponse = null;
            Stream botFile = null;
            HttpWebResponse sResponse = null;
            if (_bStop)
            {
                return p6u.m6y.eDownloadStatus.DownloadAborted;
            }
            using (WebClient webClient = new WebClient())
            {
                try
                {
                    sResponse = (HttpWebResponse)DownloadFromWebWithZeroCache(new Uri(strDownloadedFullPath), 20000);
                    long totalBytes = sResponse.ContentLength;

                    webClient.Proxy = AVo.gVH.fvJ.qkA();

                    sPartnerHttpWebResponse = webClient.OpenRead(strDownloadedFullPath);
                    botFile = new FileStream(strDownloadedPath, FileMode.Create, FileAccess.Write, FileShare.None);

                    int Bytesread;
                    double TotalBytesRead = 0;
                    double per = 0.0;
                    byte[] buffer = new byte[16384];
                    while ((Bytesread = sPartnerHttpWebResponse.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        while (Paused)
                        {
                            Thread.Sleep(200);
                        }
                        if (this._bStop)
                        {
                            return p6u.m6y.eDownloadStatus.DownloadAborted;
                        }
                        if (TotalBytesRead > 0)
                        {
                            per = Math.Round((Progress * (100.0 / totalBytes)), 1);
                        }
                        if (UpdateProgress != null)
                        {
                            AppendTextToUpdateWindow_Thread(string.Format(hPGs.BPGj.LoadString(((oDetails.cnu() == (int)p6u.m6y.eUpdateType.Application) ? "IDS_SE_UPDATE_DOWNLOAD_PROG" : "IDS_SE_UPDATE_DOWNLOAD_APP_PROG")),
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
                        AppendTextToUpdateWindow_Thread(string.Format(hPGs.BPGj.LoadString("IDS_SE_UPDATE_DOWNLOAD_PROG"),
                                           Math.Round((TotalBytesRead / 1024), 1), Math.Round((totalBytes / 1024.0), 1), per),
                                           strDownloadedFullPath, Convert.ToInt32(Math.Round((totalBytes / 1024.0), 1)), Convert.ToInt32(Math.Round((TotalBytesRead / 1024), 1)), false);

                    }
                }
                catch (Exception e)
                {
                    Communicator.nKb(string.Format("{0}|DonwloadFile()|error:{1}",
                        this, e.ToString()));
                    return p6u.m6y.eDownloadStatus.DownloadError;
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

            return p6u.m6y.eDownloadStatus.DownloadSucessFull;
        }

        private p6u.m6y.eDownloadStatus DownloadFileWithResumeSupport(string downloadFileName, string localFileName, ref int DownloadedSize, string UpdateName, h9N oDetails)
        {
            bool retry = false;
            while (Paused)
            {
                Thread.Sleep(200);
            }
            if (_bStop)
            {
                return p6u.m6y.eDownloadStatus.DownloadAborted;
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
                    while (Paused)
                    {
                        Thread.Sleep(200);
                    }
                    if (this._bStop)
                    {
                        return p6u.m6y.eDownloadStatus.DownloadAborted;
                    }
                    if (TotalBytesRead > 0)
                    {
                        per = Math.Round((DownloadedSize * (100.0 / totalBytes)), 1);
                    }
                    if (UpdateProgress != null)
                    {
                        AppendTextToUpdateWindow_Thread(string.Format(hPGs.BPGj.LoadString(((oDetails.cnu() == (int)p6u.m6y.eUpdateType.Application) ? "IDS_SE_UPDATE_DOWNLOAD_PROG" : "IDS_SE_UPDATE_DOWNLOAD_APP_PROG")),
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
                    AppendTextToUpdateWindow_Thread(string.Format(hPGs.BPGj.LoadString("IDS_SE_UPDATE_DOWNLOAD_PROG"),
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
                return p6u.m6y.eDownloadStatus.DownloadError;
            }
            catch (Exception e)
            {
                Communicator.nKb(string.Format("{0}|DonwloadFile()|error:{1}",
                    this, e.ToString()));
                return p6u.m6y.eDownloadStatus.DownloadError;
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
            return p6u.m6y.eDownloadStatus.DownloadSucessFull;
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
                    if (item.cnu() == (int)p6u.m6y.eUpdateType.Spyware)
                    {
                        if (item.TotalSize != item.QnW())
                        {
                            Communicator.nKb("InstallDatabaseUpdates()|error : update file size mismatch : " + item.c97());
                            break;
                        }
                    }
                    else
                    {
                        if (!CheckDownloadedUpdate(item))
                        {
                            Communicator.nKb("InstallDatabaseUpdates()|error : update file size mismatch : " + item.c97());
                            break;
                        }
                    }

                    if (CompleteProgress != null && ShowProgress)
                    {
                        CompleteProgress(hPGs.BPGj.LoadString("IDS_UPDATE_STEP3"),
                            true);
                    }
                    if (item.cnu() == (int)p6u.m6y.eUpdateType.Application || item.cnu() == (int)p6u.m6y.eUpdateType.Spyware)
                    {
                        if (item.cnu() == (int)p6u.m6y.eUpdateType.Application)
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
                    else if (item.cnu() == (int)p6u.m6y.eUpdateType.CompleteDatabase)
                    {
                        retstatus = InstallCompleteDatabase(item);
                    }
                    else if (item.cnu() == (int)p6u.m6y.eUpdateType.OptionalUpdate)
                    {
                        retstatus = InstallOptionalDatabase(item);
                    }
                    else
                    {
                        string strExtractTo = item.Q9i().Substring(0,item.Q9i().LastIndexOf("."));
                        string strExtractdbName = Path.GetFileNameWithoutExtension(item.c97()) + ".db";
                        if (File.Exists(Path.Combine(strExtractTo, strExtractdbName)))
                        {
                            File.Delete(Path.Combine(strExtractTo, strExtractdbName));
                        }
                        if (objeScan.C99(item.Q9i(), strExtractTo, _sOfflineDir) == false)
                        {
                            return false;
                        }
                        var strstatus = string.Empty;
                        CoreFunction.KjO(Path.Combine(strExtractTo, strExtractdbName),
                            Path.Combine(AVo.gVH.Swi, l6g.S6p.h6s(DbType.Spyware)));

                        if (bSafeListLoaded == false)
                        {
                            CoreFunction.Ljg(DbType.SafeCookies, ref dictCookies);
                            CoreFunction.Ljg(DbType.SafeReg, ref dictRegistry);
                            CoreFunction.tjK(DbType.SafeMd5, ref dictMD5);
                            CoreFunction.tjK(DbType.SafeSign, ref dictSignature);
                            CoreFunction.tjK(DbType.SafeFilePaths, ref dictFilePath);
                            CoreFunction.tjK(DbType.SafeFolders, ref dictFolder);
                            CoreFunction.tjK(DbType.SafeDigSign, ref dictDigitalSign);
                            CoreFunction.tjK(DbType.SafeSetupSign, ref dictSetupSign);
                            CoreFunction.Ljg(DbType.SafeStrSetupSign, ref dictStrSetup);
                            bSafeListLoaded = true;
                        }
                        CoreFunction.hj9(DbType.SpywareMaster, out strstatus);
                        CoreFunction.XjJ(DbType.Md5, out strstatus, ref dictOptMD5, ref dictMD5);
                        CoreFunction.XjJ(DbType.FilePaths, out strstatus, ref dictOptFilePath, ref dictFilePath);
                        CoreFunction.XjJ(DbType.FileSignature, out strstatus, ref dictOptFileSignature, ref dictSignature);
                        CoreFunction.XjJ(DbType.Folders, out strstatus, ref dictOptFolder, ref dictFolder);
                        CoreFunction.Rj0(DbType.Registry, out strstatus, ref dictOptRegistry, ref dictRegistry);
                        CoreFunction.Rj0(DbType.Cookies, out strstatus, ref dictOptCookies, ref dictCookies);
                        CoreFunction.XjJ(DbType.DigSign, out strstatus, ref dictOptDigitalSign, ref dictDigitalSign);
                        CoreFunction.XjJ(DbType.SetupSign, out strstatus, ref dictOptSetupSign, ref dictSetupSign);
                        CoreFunction.Rj0(DbType.StrSetupSign, out strstatus, ref dictOptStrSetup, ref dictStrSetup);

                        CoreFunction.Lj1(DbType.SafeMd5, out strstatus, ref dictMD5);
                        CoreFunction.Lj1(DbType.SafeFilePaths, out strstatus, ref dictFilePath);
                        CoreFunction.Lj1(DbType.SafeSign, out strstatus, ref dictSignature);
                        CoreFunction.Lj1(DbType.SafeFolders, out strstatus, ref dictFolder);
                        CoreFunction.TjM(DbType.SafeReg, out strstatus, ref dictRegistry);
                        CoreFunction.TjM(DbType.SafeCookies, out strstatus, ref dictCookies);
                        CoreFunction.Lj1(DbType.SafeDigSign, out strstatus, ref dictDigitalSign);
                        CoreFunction.Lj1(DbType.SafeSetupSign, out strstatus, ref dictSetupSign);
                        CoreFunction.TjM(DbType.SafeStrSetupSign, out strstatus, ref dictStrSetup);

                        CoreFunction.Njn(out strstatus);
                        if (Directory.Exists(strExtractTo))
                        {
                            Directory.Delete(strExtractTo, true);
                        }
                        retstatus = true;
                    }
                }

                if (COffer.Count(x => x.cnu() == (int)p6u.m6y.eUpdateType.Inc_Merged_Database) > 0)
                {
                    CoreFunction.cj3(DbType.Md5, ref dictOptMD5);
                    CoreFunction.cj3(DbType.Folders, ref dictOptFolder);
                    CoreFunction.cj3(DbType.FileSignature, ref dictOptFileSignature);
                    CoreFunction.cj3(DbType.FilePaths, ref dictOptFilePath);
                    CoreFunction.cjY(DbType.Cookies, ref dictOptCookies);
                    CoreFunction.cjY(DbType.Registry, ref dictOptRegistry);
                    CoreFunction.cj3(DbType.DigSign, ref dictOptDigitalSign);
                    CoreFunction.cj3(DbType.SetupSign, ref dictOptSetupSign);
                    CoreFunction.cjY(DbType.StrSetupSign, ref dictOptStrSetup);

                    CoreFunction.cj3(DbType.SafeMd5, ref dictMD5);
                    CoreFunction.cj3(DbType.SafeFilePaths, ref dictFilePath);
                    CoreFunction.cj3(DbType.SafeSign, ref dictSignature);
                    CoreFunction.cj3(DbType.SafeFolders, ref dictFolder);

                    CoreFunction.cjY(DbType.SafeCookies, ref dictCookies);
                    CoreFunction.cjY(DbType.SafeReg, ref dictRegistry);
                    CoreFunction.cj3(DbType.SafeDigSign, ref dictDigitalSign);
                    CoreFunction.cj3(DbType.SafeSetupSign, ref dictSetupSign);
                    CoreFunction.cjY(DbType.SafeStrSetupSign, ref dictStrSetup);
                }
                buildIndex();


                if (retstatus == true)
                {
                    GetDatabaseVersionDetails(out _uDatabaseVersion, out _sDatabaseDate);
                    AVo.gVH.P8V = _uDatabaseVersion;
                    AVo.gVH.l8R = _sDatabaseDate;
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

                m_DBSqlite.dat(n.ToString());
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
                m_DBSqlite.dat(n.ToString());
            }
            catch (Exception ex)
            {
                Communicator.nKb("buildIndex()|" + ex.Message);
            }

        }

        public void InstallApplicationUpdate(object objDetails, bool waitForExit)
        {
            h9N objdetails = null;
            bool bwaitForExit = false;
            string path = string.Empty;
            string startargument = string.Empty;
            try
            {
                objdetails = (h9N)objDetails;
                bwaitForExit = waitForExit;
                path = string.Empty;
                startargument = string.Empty;
                path = objdetails.Q9i();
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
            h9N objdetails = null;
            bool bwaitForExit = false;
            string path = string.Empty;
            string startargument = string.Empty;
            try
            {
                objdetails = (h9N)strPath;
                bwaitForExit = false;
                path = string.Empty;
                startargument = string.Empty;
                path = objdetails.Q9i(); // application setup file path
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

        public bool InstallCompleteDatabase(h9N objDetails)
        {
            string path = string.Empty;
            string strDatabaseDir = string.Empty;
            try
            {
                path = objDetails.Q9i(); //complete database archive path
                strDatabaseDir = Communicator.pKp();
                if (File.Exists(path))
                {
                    if (objeScan.C99(path, strDatabaseDir, _sOfflineDir) == true)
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

        internal bool InstallOptionalDatabase(h9N objDetails)
        {
            var retstatus = false;
            try
            {
                string strExtractTo = objDetails.Q9i().Substring(0, objDetails.Q9i().LastIndexOf("."));
                string strExtractdbName = Path.GetFileNameWithoutExtension(objDetails.c97()) + ".db";
                if (File.Exists(Path.Combine(strExtractTo, strExtractdbName)))
                {
                    File.Delete(Path.Combine(strExtractTo, strExtractdbName));
                }
                if (!objeScan.C99(objDetails.Q9i(), strExtractTo, _sOfflineDir))
                {
                    return false;
                }

                var strstatus = string.Empty;

                CoreFunction.KjO(Path.Combine(strExtractTo, strExtractdbName),
                    Path.Combine(AVo.gVH.Swi, l6g.S6p.h6s(DbType.Spyware)));

                //for filepath fix

                CoreFunction.hjL<string>(DbType.FilePathFIX);

                if (dictOptSFilePath != null)
                {
                    dictOptSFilePath.Clear();
                }
                CoreFunction.Rj0(DbType.FilePathFIX, out strstatus, ref dictOptSFilePath, ref dictSOptFilePath);

                CoreFunction.cjY(DbType.FilePathFIX, ref dictOptSFilePath);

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
                    if (AVo.gVH.Lv1.Equals(p6u.m6y.eLoadConfiguration.BEST_APPLICATION_PERFORMANCE))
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
                            if (AVo.gVH.Lv1.Equals(p6u.m6y.eLoadConfiguration.BEST_APPLICATION_PERFORMANCE))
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
                            if (AVo.gVH.Lv1.Equals(p6u.m6y.eLoadConfiguration.BEST_APPLICATION_PERFORMANCE))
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
                if (ProgressInfo == null)
                {
                    ProgressInfo = new sxc.jxi();
                }
                ProgressInfo.eZb(sMessage);
                ProgressInfo.xZe(PrintInNewLine);
                ProgressInfo.tZw(totalFiles);
                ProgressInfo.dZB(readFiles);
                ProgressInfo.jZW(filename);
                ProgressInfo.aZu(DateTime.Now);
                UpdateProgress(ProgressInfo);
            }
        }

        internal void NotifyDownloadStart(string sMessage, string filename, int totalFiles, int readFiles, bool PrintInNewLine)
        {
            if (SleepLock != null && ShowProgress)
            {
                if (ProgressInfo == null)
                {
                    ProgressInfo = new sxc.jxi();
                }
                ProgressInfo.eZb(sMessage);
                ProgressInfo.xZe(PrintInNewLine);
                ProgressInfo.tZw(totalFiles);
                ProgressInfo.dZB(readFiles);
                ProgressInfo.jZW(filename);
                ProgressInfo.aZu(DateTime.Now);
                if (DownloadProgress != null)
                {
                    DownloadProgress(ProgressInfo);
                }
            }
        }

        internal void NotifyDownloadProgress(string sMessage, string filename, int totalFiles, int readFiles, bool PrintInNewLine)
        {
            if (DownloadProgress != null && ShowProgress)
            {
                if (ProgressInfo == null)
                {
                    ProgressInfo = new sxc.jxi();
                }
                ProgressInfo.eZb(sMessage);
                ProgressInfo.xZe(PrintInNewLine);
                ProgressInfo.tZw(totalFiles);
                ProgressInfo.dZB(readFiles);
                ProgressInfo.jZW(filename);
                ProgressInfo.aZu(DateTime.Now);
                DownloadProgress(ProgressInfo);
            }
        }

        internal bool CreateBinFile()
        {
            try
            {
                if (!QPzH.CPzd.NEWr(200))
                {
                    if (UpdateFinished != null)
                    {
                        UpdateFinished(hPGs.BPGj.LoadString("IDS_SE_GENDEF_ERR_LOWDISK"),
                            true, false);
                    }
                    return false;
                }
                var sOfflinePath = AVo.gVH.Swi;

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
                        hPGs.BPGj.LoadString("IDS_UPDATE_STEP3")),
                                                        false);
                }


                m_DBHandler.bYA(DbType.Cookies, ref dictCookies);
                m_DBHandler.bYA(DbType.FilePaths, ref dictFilePath);
                m_DBHandler.bYA(DbType.FileSignature, ref dictSignature);
                m_DBHandler.bYA(DbType.Folders, ref dictFolder);
                m_DBHandler.bYA(DbType.Md5, ref dictMD5);
                m_DBHandler.bYA(DbType.Registry, ref dictRegistry);
                m_DBHandler.bYA(DbType.DigSign, ref dictDigitalSign);
                m_DBHandler.bYA(DbType.SetupSign, ref dictSetupSign);
                m_DBHandler.bYA(DbType.StrSetupSign, ref dictStrSetup);
                m_DBHandler.bYA(DbType.FilePathFIX, ref dictSOptFilePath);

                if (CompleteProgress != null)
                {
                    CompleteProgress(String.Format(
                        hPGs.BPGj.LoadString("IDS_UPDATE_STEP3")),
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
            xa1.aaO oUpdateDb = new xa1.aaO();
            oUpdateDb.xa3(_FilePathForScanSql, usOfflineDatabaseName, false, false);
            DataSet objDataSet = null;
            SQLiteConnection objSQlcon = new SQLiteConnection(oUpdateDb.GaK(strName1, false, false));
            objSQlcon.Open();
            SQLiteTransaction objSQLiteTran = objSQlcon.BeginTransaction();
            try
            {
                SQLiteCommand sqlCommand2 = new SQLiteCommand("select L,C,I,N,A from " + strTable + " where I=0", objSQlcon);
                SQLiteDataAdapter sqlAdaptor2 = new SQLiteDataAdapter(sqlCommand2);
                SQLiteCommandBuilder cmdBuilder2 = new SQLiteCommandBuilder(sqlAdaptor2);
                objDataSet = new DataSet();
                sqlAdaptor2.Fill(objDataSet);
                DataSet objDataSet1 = oUpdateDb.qaa(strQuery);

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
                        objSQLiteTran.Rollback();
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
            string extraDbName = Path.Combine(AVo.gVH.Swi, (dbType.ToString() + ".bin"));
            return File.Exists(extraDbName);
        }

        internal void CopyUpdate_Data<Items>(string strQuery, DbType tableName, string _FilePathForScanSql, string usOfflineDatabaseName, ref ICollection<Items> collectionList)
        {
            bool balancingColFound = IsExtraFileTableExists(tableName);

            xa1.aaO oUpdateDb = new xa1.aaO();
            oUpdateDb.xa3(_FilePathForScanSql, usOfflineDatabaseName, false, false);
            DataSet objDataSet1 = oUpdateDb.qaa(strQuery);
            if (objDataSet1.Tables[0].Rows.Count > 0)
            {
                SQLiteConnection objSQlcon = new SQLiteConnection(oUpdateDb.GaK(l6g.S6p.h6s(tableName), false, false));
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
                        if (AVo.gVH.Lv1.Equals(p6u.m6y.eLoadConfiguration.BEST_APPLICATION_PERFORMANCE))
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
                            objSQLiteTran.Rollback();
                            break;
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
                xa1.aaO oUpdateDb = new xa1.aaO();
                oUpdateDb.xa3(_FilePathForScanSql, usOfflineDatabaseName, false, false);

                xa1.aaO oTargetDb = new xa1.aaO();
                oTargetDb.MaJ(strDBPath, false, false);

                oTargetDb.dat("attach database '" + Path.Combine(_FilePathForScanSql, usOfflineDatabaseName).Replace("'", "''") + "' as [Update]; delete from " + strTable + " where " + strwhereUpdate + " in (select " + strwhereUpdate + " from [Update]." + strTable + " where " + aSQL + ")");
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
                xa1.aaO oUpdateDb = new xa1.aaO();
                oUpdateDb.xa3(_FilePathForScanSql, usOfflineDatabaseName, false, false);
                SQLiteDataReader sqlReader = oUpdateDb.Mal(aSQL);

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
                    oUpdateDb.lac().Close();

                    xa1.aaO oTargetDb = new xa1.aaO();
                    oTargetDb.MaJ(l6g.S6p.h6s(tableName), false, false);
                    oTargetDb.dat("attach database '" + Path.Combine(_FilePathForScanSql, usOfflineDatabaseName).Replace("'", "''") + "' as [Update]; delete from " + tableName + " where " + strwhereUpdate + " in (select " + strwhereUpdate + " from [Update]." + tableName + " where T=0)");
                }
                else
                {
                    oUpdateDb.lac().Close();
                }

            }
            catch (Exception ex)
            {
                Communicator.nKb("RemoveSpywareDetails|" + ex.Message);
            }

        }


        public void Check_Utility_kit()
        {
            try
            {
                AVo.gVH.Bwo = new Dictionary<short, HMF.jMK>();

                string sUtilityUtilityKitContent = string.Empty;
                string strUtilityKitURL = Convert.ToString(ConfigurationManager.AppSettings["UTILITY_KIT_URL"]);
                DownloadWebPage(strUtilityKitURL, out sUtilityUtilityKitContent, true);
                var sUtilityKitUpdatepath = Path.Combine(Communicator.vKY(), "Utility_kit.ini");

                var fs = new FileStream(sUtilityKitUpdatepath,
                                                FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                var sw = new StreamWriter(fs);
                sw.Write(sUtilityUtilityKitContent);
                sw.Close();
                fs.Close();

                Int16 iProductCount = 0;
                iProductCount = Convert.ToInt16(QPzH.CPzd.KPzc("utilitykit", "total_product", sUtilityKitUpdatepath));
                string sInstalled = hPGs.BPGj.LoadString("IDS_SET_SAVE_START_SCAN");
                string sNotInstalled = hPGs.BPGj.LoadString("IDC_BC_TRYITNOW");
                if (iProductCount > 0)
                {

                    AVo.gVH.G8c = (Convert.ToInt32(AVo.gVH.VRu("showutk", 0)) == 1) ? true : false;
                    p6u.m6y.PBInstalledState _eBrowserExtensionStatus = p6u.m6y.PBInstalledState.NotInstalled;
                    for (Int16 iIndex = 1; iIndex <= iProductCount; iIndex++)
                    {
                        int iVersion = 0;
                        string strInstalledVersion = string.Empty;
                        var strLanguage = AVo.gVH.fvJ.mfQ();

                        var objUtiltyKitProductDetails = new HMF.jMK();
                        objUtiltyKitProductDetails.ProductName = QPzH.CPzd.KPzc("product" + iIndex, "product_name", sUtilityKitUpdatepath);
                        objUtiltyKitProductDetails.Y05(QPzH.CPzd.KPzc("product" + iIndex, "image_url", sUtilityKitUpdatepath));
                        objUtiltyKitProductDetails.P0P(Getbase64String(objUtiltyKitProductDetails.R0b()));
                        var strproKey = QPzH.CPzd.KPzc("product" + iIndex, "product_key", sUtilityKitUpdatepath);
                        var strProFN = QPzH.CPzd.KPzc("product" + iIndex, "product_fname", sUtilityKitUpdatepath);
                        var strproExe = QPzH.CPzd.KPzc("product" + iIndex, "product_exe", sUtilityKitUpdatepath);
                        string strproKeyvalue = QPzH.CPzd.KPzc("product" + iIndex, "product_key_value", sUtilityKitUpdatepath);
                        string strScanparam = QPzH.CPzd.KPzc("product" + iIndex, "scanparam", sUtilityKitUpdatepath);
                        AVo.gVH.fvJ.SfE(out _eBrowserExtensionStatus, out iVersion, strproKey,
                               strProFN, strproExe, strproKeyvalue, out strInstalledVersion);
                        objUtiltyKitProductDetails.rM4(_eBrowserExtensionStatus != p6u.m6y.PBInstalledState.Installed ? sNotInstalled : sInstalled);
                        objUtiltyKitProductDetails.jMD(_eBrowserExtensionStatus == p6u.m6y.PBInstalledState.Installed);
                        objUtiltyKitProductDetails.zMd(strInstalledVersion);
                        objUtiltyKitProductDetails.oMN(QPzH.CPzd.KPzc("product" + iIndex, "installurl", sUtilityKitUpdatepath));
                        objUtiltyKitProductDetails.EULA = QPzH.CPzd.KPzc("product" + iIndex, "EULA", sUtilityKitUpdatepath);
                        objUtiltyKitProductDetails.PrivacyPolicy = QPzH.CPzd.KPzc("product" + iIndex, "PrivacyPolicy", sUtilityKitUpdatepath);
                        objUtiltyKitProductDetails.x0B(strproKey);
                        objUtiltyKitProductDetails.c0w(strProFN);
                        objUtiltyKitProductDetails.h0q(strproExe);
                        objUtiltyKitProductDetails.o01(strproKeyvalue);
                        objUtiltyKitProductDetails.Key = Convert.ToInt16(iIndex);
                        objUtiltyKitProductDetails.a0Y(strScanparam);
                        //Product title and buyButtonString start
                        DPt7.ePtX objIni = new DPt7.ePtX();
                        objIni.APtc(sUtilityKitUpdatepath);

                        string strTitle = string.Empty, strBuyString1 = string.Empty, strBuyString2 = string.Empty, strBuyString3 = string.Empty;
                        objIni.QPtk("product" + iIndex, "product_title_" + strLanguage, ref strTitle);
                        objIni.QPtk("product" + iIndex, "key_str_" + strLanguage + "1", ref strBuyString1);
                        objIni.QPtk("product" + iIndex, "key_str_" + strLanguage + "2", ref strBuyString2);
                        objIni.QPtk("product" + iIndex, "key_str_" + strLanguage + "3", ref strBuyString3);
                        if (string.IsNullOrEmpty(strTitle))
                        {
                            objIni.QPtk("product" + iIndex, "product_title_en", ref strTitle);
                        }
                        if (string.IsNullOrEmpty(strBuyString1))
                        {
                            objIni.QPtk("product" + iIndex, "key_str_en1", ref strBuyString1);
                        }
                        if (string.IsNullOrEmpty(strBuyString2))
                        {
                            objIni.QPtk("product" + iIndex, "key_str_en2", ref strBuyString2);
                        }
                        if (string.IsNullOrEmpty(strBuyString3))
                        {
                            objIni.QPtk("product" + iIndex, "key_str_en3", ref strBuyString3);
                        }
                        objUtiltyKitProductDetails.yMn(strTitle);
                        objUtiltyKitProductDetails.nMG(strBuyString1);
                        objUtiltyKitProductDetails.gMi(strBuyString2);
                        objUtiltyKitProductDetails.JMh(strBuyString3);
                        //Product title and buyButtonString end
                        AVo.gVH.Bwo.Add(Convert.ToInt16(iIndex), objUtiltyKitProductDetails);
                        objUtiltyKitProductDetails = null;
                        objIni = null;
                    }
                }
                else
                {
                    AVo.gVH.G8c = false;
                }
            }
            catch (Exception ex)
            {
                Communicator.nKb("Check_Utility_kit()|" + ex.Message);
                AVo.gVH.G8c = false;
            }

        }
        // Get base64 from image
        private string Getbase64String(string imgURL)
        {
            string imageURLBase64 = string.Empty;
            try
            {
                Uri imageUri = new Uri(imgURL);
                WebClient wcClient = new WebClient();
                var imageByte = wcClient.DownloadData(imageUri);
                imageURLBase64 = Convert.ToBase64String(imageByte);
                imageUri = null;
                wcClient = null;
                imageByte = null;
            }
            catch (Exception ex)
            {
                Communicator.nKb("Getbase64String()|" + ex.Message);
            }
            return imageURLBase64;
        }


        public p6u.m6y.eDownloadStatus Download_Install_Offer()
        {
            p6u.m6y.eDownloadStatus DownloadStatus = p6u.m6y.eDownloadStatus.DownloadSucessFull;
            bool retStatus = false;
            try
            {
                retStatus = false;
                if (ProgressInfo == null)
                {
                    ProgressInfo = new sxc.jxi();
                }

                if (COffer.Count > 0)
                {
                    bool retryForUpdate = false;
                    for (int iRetryCont = 0; iRetryCont < AVo.gVH.X8H; iRetryCont++)
                    {

                        DownloadStatus = Download_Install_OfferNow();
                        if (ProgressInfo == null)
                        {
                            ProgressInfo = new sxc.jxi();
                        }

                        switch (DownloadStatus)
                        {
                            case p6u.m6y.eDownloadStatus.DownloadSucessFull:
                                ProgressInfo.eZb(hPGs.BPGj.LoadString("IDS_SE_UPDATE_SUCESS"));
                                retStatus = true;
                                retryForUpdate = false;
                                break;
                            case p6u.m6y.eDownloadStatus.DownloadAborted:
                                ProgressInfo.eZb(hPGs.BPGj.LoadString("IDS_SE_UPDATE_ABORTED"));
                                retryForUpdate = false;
                                retStatus = false;
                                break;
                            case p6u.m6y.eDownloadStatus.DownloadError:
                                ProgressInfo.eZb(hPGs.BPGj.LoadString("IDS_ERORR_UPDATE"));
                                retryForUpdate = true;
                                retStatus = false;
                                break;
                            case p6u.m6y.eDownloadStatus.PartialDownload:
                                ProgressInfo.eZb(hPGs.BPGj.LoadString("IDS_SE_UPDATE_PARTIAL"));
                                retryForUpdate = true;
                                retStatus = false;
                                break;
                            case p6u.m6y.eDownloadStatus.InstallError:
                                ProgressInfo.eZb(hPGs.BPGj.LoadString("IDS_SE_UPDATE_ERR_UNKNOWN"));
                                retryForUpdate = false;
                                retStatus = false;
                                break;
                            case p6u.m6y.eDownloadStatus.DownloadFailed_LowDiskSpace:
                                ProgressInfo.eZb(hPGs.BPGj.LoadString("IDS_SE_UPDATE_ERR_LOWDISK"));
                                retryForUpdate = false;
                                break;
                        }
                        ProgressInfo.xZe(true);
                        if (retryForUpdate)
                        {
                            Communicator.nKb("Download_Install_Offer()|retrying download update retry no :" + iRetryCont);
                            Thread.Sleep(AVo.gVH.L87);
                            continue;
                        }
                        break;
                    }
                }

                if (UpdateFinished != null && ShowProgress)
                {
                    UpdateFinished(ProgressInfo.cZE(), ProgressInfo.iZr(), retStatus);
                }
            }
            catch (Exception ex)
            {
                Communicator.nKb("StartDownloadUpdates()|" + ex.Message);
            }
            return DownloadStatus;
        }

        private p6u.m6y.eDownloadStatus Download_Install_OfferNow()
        {
            var retDownloadStatus = p6u.m6y.eDownloadStatus.DownloadSucessFull;
            p6u.m6y.eDownloadStatus eResult;
            try
            {
                if (_bStop)
                {
                    if (UpdateFinished != null)
                    {
                        UpdateFinished(ProgressInfo.cZE(), true, true);
                    }
                    return p6u.m6y.eDownloadStatus.DownloadAborted;
                }
                if (COffer.Count == 0)
                {
                    return p6u.m6y.eDownloadStatus.DownloadError;
                }
                if (!QPzH.CPzd.GEWI(Directory.GetDirectoryRoot(Communicator.vKY())))
                {
                    return p6u.m6y.eDownloadStatus.DownloadFailed_LowDiskSpace;
                }

                NotifyDownloadStart(string.Format(hPGs.BPGj.LoadString("IDS_SE_UPDATE_DOWNLOADING"), 1, COffer.Count), COffer[0].c97(), 100, 2, true);

                m_iprogreese = 0;
                for (var iCount = 0; iCount < COffer.Count; iCount++)
                {
                    if (this._bStop)
                    {
                        if (UpdateFinished != null)
                        {
                            UpdateFinished(ProgressInfo.cZE(), true, true);
                        }
                        return p6u.m6y.eDownloadStatus.DownloadAborted;
                    }
                    m_iprogreese++;
                    var offlineUpd = this;
                    m_lFailedBytes = 0L;
                    offlineUpd.m_iBytes = 0;

                    eResult = p6u.m6y.eDownloadStatus.DownloadError;
                    if (COffer.Count > 1 && iCount > 0)
                    {
                        eResult = p6u.m6y.eDownloadStatus.PartialDownload;
                    }

                    var strOfferURL = string.Empty;
                    if (COffer[iCount].RandomURL > 0)
                    {
                        var lstUrls = new List<string>() { COffer[iCount].ynm(), COffer[iCount].unJ(), COffer[iCount].PnM() };
                        if (AVo.gVH.CvK.Count > 0)
                        {
                            lstUrls = lstUrls.Except(AVo.gVH.CvK).ToList();
                        }
                        strOfferURL = lstUrls.OrderBy(x => Guid.NewGuid()).FirstOrDefault();
                        AVo.gVH.CvK.Add(strOfferURL);
                        if (string.IsNullOrEmpty(strOfferURL))
                        {
                            strOfferURL = COffer[iCount].S9G();
                        }
                    }
                    else
                    {
                        strOfferURL = COffer[iCount].S9G();
                    }

                    var iMainDownloadedSize = 0;


                    if (!CheckDownloadedUpdate(COffer[iCount]))
                    {
                        eResult = DownloadFileWithResumeSupport(strOfferURL,
                            COffer[iCount].Q9i(), ref iMainDownloadedSize, COffer[iCount].c97(), COffer[iCount]);
                    }
                    else
                    {
                        iMainDownloadedSize = COffer[iCount].TotalSize;
                        eResult = p6u.m6y.eDownloadStatus.DownloadSucessFull;
                    }

                    if (eResult != p6u.m6y.eDownloadStatus.DownloadError)
                    {
                        NotifyDownloadProgress(string.Format(hPGs.BPGj.LoadString("IDS_SE_UPDATE_DOWNLOADING"), m_iprogreese, COffer.Count), COffer[iCount].c97(), COffer.Count, m_iprogreese, true);
                    }

                    if (!eResult.Equals(p6u.m6y.eDownloadStatus.DownloadSucessFull))
                    {
                        return eResult;
                    }
                    if (COffer[iCount].cnu() != (int)p6u.m6y.eUpdateType.Spyware && !CheckDownloadedUpdate(COffer[iCount]))
                    {
                        Communicator.nKb("Download_Install_OfferNow()|error : hash mismatch : " + COffer[iCount].c97());
                        return p6u.m6y.eDownloadStatus.PartialDownload;
                    }
                    COffer[iCount].qnP(iMainDownloadedSize);
                }


                if (Installupdate() == false)
                {
                    return p6u.m6y.eDownloadStatus.InstallError;
                }
            }
            catch (Exception e)
            {
                Communicator.nKb("DownloadUpdates()|" + e.Message);
                return p6u.m6y.eDownloadStatus.DownloadError;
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
                    var strpath = COffer[0].Q9i();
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
                                CompleteProgress(hPGs.BPGj.LoadString("IDS_UPDATE_STEP3"),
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
