/*
 * Checks update servers for new application, signature-database, custom-signature and fix-database
 * packages, downloads them with resume support and applies them. CheckForUpdates and
 * CheckAllServers lead into CheckServers. CheckServers fetches a server response or reuses the one
 * held in ServerCacheList, saves it lower-cased to LU.txt, reads keys back from that file and
 * fills the ordered Updates list. DownloadAndInstallUpdates then drives DownloadUpdates,
 * DownloadFileWithResumeSupport and InstallUpdates, retrying attempts and moving to another server
 * through GetNextServer and a fresh CheckServers. Installing merges entries into the paired
 * ...List and ...Updates dictionaries, and SaveDatabases writes them out and then sets them to
 * null; only the constructor creates them. Stop and Pause are read inside the download loops, so
 * setting them during a download aborts or holds it between buffer reads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace iim
{
    public partial class YiD
    {
        /// <summary>
        /// Base address set in the constructor from Utility.XPG; only CheckProductUpdates uses it,
        /// joined directly in front of updateQuery.
        /// </summary>
        private string updateServerUrl;
        /// <summary>
        /// Query text appended to each server address; rebuilt on every check so that it carries
        /// the installerId that was just reloaded.
        /// </summary>
        private string updateQuery;
        /// <summary>
        /// Installer number read from ApplicationSettings by GetInstallerInfo and copied to
        /// IOR.FOu.VGF. CheckServers compares custom-signature and incremental versions against
        /// that copy, so with VGF 120 an incremental numbered 121 is kept and one numbered 120 is
        /// dropped.
        /// </summary>
        private uint installerId;
        private string productName;
        private string productCode;
        private string statusText;
        private int progressValue;
        private string currentFileName;
        /// <summary>
        /// Read at the start of each download method, before each file and after each buffer read;
        /// true returns DownloadAborted.
        /// </summary>
        private bool stop;
        /// <summary>
        /// While true, DownloadFileWithResumeSupport sleeps in 200 ms steps before the request and
        /// between buffer reads, so a paused download keeps its open connection.
        /// </summary>
        private bool pause;
        private string updateFolder;
        private string databaseVersion;
        private long receivedBytes;
        private long totalBytes;
        /// <summary>
        /// Set to "/" in the constructor and passed as the third argument to every Extractor.Lrh
        /// call.
        /// </summary>
        private string pathSeparator;
        private Thread workerThread;
        private int retryCount;
        /// <summary>
        /// One-based position of the file being processed, used in the "Downloading File n of m"
        /// messages; reset to 0 at the start of each download pass.
        /// </summary>
        private int fileNumber;
        private int errorCount;

        /// <summary>
        /// Ordered list of pending packages filled by the check methods. Entry 0 decides the
        /// returned status, and the value from CrW selects how InstallUpdates applies each entry: 2
        /// starts an installer and exits, 3 runs a patch, 1 extracts custom signatures, 4 installs
        /// the fix database, and any other value is treated as a CAB package merged into the
        /// signature tables.
        /// </summary>
        public List<gre.hr7> Updates;
        public pXU.mXv Utility;
        public gD5.zDl Database;
        public W2C.y2j DataStore;
        public lst.KsY ListStore;
        public lrZ.FrG Extractor;
        public SiY.ni9 SignatureDatabase;

        /// <summary>
        /// Per-table collections keyed by an int. The ...List fields are loaded through
        /// SignatureDatabase.KiZ or diF, changed by Kic, wiO, ni5 and wi1, and written by
        /// DataStore.W2M in SaveDatabases; ulong tables hold numeric entries and string tables text
        /// entries.
        /// </summary>
        private Dictionary<int, List<ulong>> md5List;
        private Dictionary<int, List<ulong>> signatureList;
        private Dictionary<int, List<ulong>> filePathList;
        private Dictionary<int, List<ulong>> folderList;
        private Dictionary<int, List<string>> cookieList;
        private Dictionary<int, List<string>> registryList;
        private Dictionary<int, List<ulong>> digSignList;
        private Dictionary<int, List<ulong>> setupSignList;
        private Dictionary<int, List<string>> strSetupSignList;
        /// <summary>
        /// Pending changes collected by Kic and wiO next to the matching ...List field;
        /// InstallUpdates passes them to liB or Ri6 when any queued entry has CrW 0, and
        /// SaveDatabases clears and nulls them.
        /// </summary>
        private Dictionary<int, List<ulong>> md5Updates;
        private Dictionary<int, List<ulong>> signatureUpdates;
        private Dictionary<int, List<ulong>> folderUpdates;
        private Dictionary<int, List<ulong>> filePathUpdates;
        private Dictionary<int, List<string>> registryUpdates;
        private Dictionary<int, List<string>> cookieUpdates;
        private Dictionary<int, List<ulong>> digSignUpdates;
        private Dictionary<int, List<ulong>> setupSignUpdates;
        private Dictionary<int, List<string>> strSetupSignUpdates;
        /// <summary>
        /// Used only by InstallFixDatabase and written by SaveDatabases; unlike the other eighteen
        /// collections, SaveDatabases neither clears nor nulls this pair.
        /// </summary>
        private Dictionary<int, List<string>> filePathFixUpdates;
        private Dictionary<int, List<string>> filePathFixList;

        /// <summary>
        /// Shared progress record created on first need and reused by every Raise helper and by the
        /// closing UpdateFinished call, so each raise overwrites the message, counts, file name and
        /// time of the previous one.
        /// </summary>
        public ojC.ljj ProgressInfo;

        /// <summary>
        /// Each event is raised only when it has a handler; most raises are also gated by
        /// ShowProgress or by the showProgressBar argument of the check methods.
        /// </summary>
        public event ME6q UpdateCheckStarted;
        public event cE6J DownloadProgressChanged;
        public event zE6u DownloadStarting;
        public event sE6R FileDownloaded;
        public event OE6v UpdateFinished;
        public event tE6U StatusChanged;

        /// <summary>
        /// Gates the Raise helpers, the apply-status message in InstallUpdates and the closing
        /// UpdateFinished calls; CheckForUpdates sets it back to true.
        /// </summary>
        public bool ShowProgress = true;
        /// <summary>
        /// Holds at most one entry, because every Add is preceded by Clear: the last successful
        /// server response with its server address and fetch time, which TryGetCachedResponse
        /// reuses.
        /// </summary>
        public List<ServerCache> ServerCacheList = new List<ServerCache>();

        /// <summary>
        /// Replaced from LU.txt by every CheckServers call that gets a response; stays null until
        /// the first such call.
        /// </summary>
        public YKi.mKK ServerSettings = null;

        public string DatabaseVersion
        {
            get
            {
                return databaseVersion;
            }
            set
            {
                databaseVersion = value;
            }
        }

        public string UpdateFolder
        {
            get
            {
                return updateFolder;
            }
            set
            {
                updateFolder = value;
            }
        }

        public string UpdateServerUrl
        {
            get
            {
                return updateServerUrl;
            }
            set
            {
                updateServerUrl = value;
            }
        }

        public string UpdateQuery
        {
            get
            {
                return updateQuery;
            }
            set
            {
                updateQuery = value;
            }
        }

        public uint InstallerId
        {
            get
            {
                return installerId;
            }
            set
            {
                installerId = value;
            }
        }

        public string ProductName
        {
            get
            {
                return productName;
            }
            set
            {
                productName = value;
            }
        }

        public string ProductCode
        {
            get
            {
                return productCode;
            }
            set
            {
                productCode = value;
            }
        }

        public string StatusText
        {
            get
            {
                return statusText;
            }
            set
            {
                statusText = value;
            }
        }

        public int ProgressValue
        {
            get
            {
                return progressValue;
            }
            set
            {
                progressValue = value;
            }
        }

        public string CurrentFileName
        {
            get
            {
                return currentFileName;
            }
            set
            {
                currentFileName = value;
            }
        }

        /// <summary>
        /// Setting this to true lets DownloadUpdates, DownloadInstaller and
        /// DownloadFileWithResumeSupport return DownloadAborted at their next check; nothing in
        /// this class sets it back to false after construction.
        /// </summary>
        public bool Stop
        {
            get
            {
                return stop;
            }
            set
            {
                stop = value;
            }
        }

        /// <summary>
        /// Polled every 200 ms while true; clearing it resumes the download from where the loop
        /// stopped.
        /// </summary>
        public bool Pause
        {
            get
            {
                return pause;
            }
            set
            {
                pause = value;
            }
        }

        /// <summary>
        /// Calls hECL.BECh.uEC7 once, before the first instance is built or any static member is
        /// used; the same class's EECs method supplies many of the strings used below.
        /// </summary>
        static YiD()
        {
            hECL.BECh.uEC7();
        }

        /// <summary>
        /// Builds every collection first, then opens the database and reads product data in a fixed
        /// order: GetInstallerInfo needs the open database, and updateQuery needs productCode,
        /// productName and installerId to be set already.
        /// </summary>
        public YiD()
        {
            receivedBytes = 0L;
            totalBytes = 0L;
            pathSeparator = string.Empty;
            workerThread = null;
            retryCount = 0;
            fileNumber = 0;
            Updates = new List<gre.hr7>();
            errorCount = 0;
            Utility = new pXU.mXv();
            Database = new gD5.zDl();
            DataStore = new W2C.y2j();
            ListStore = new lst.KsY();
            Extractor = new lrZ.FrG();
            SignatureDatabase = new SiY.ni9();
            md5List = new Dictionary<int, List<ulong>>();
            signatureList = new Dictionary<int, List<ulong>>();
            filePathList = new Dictionary<int, List<ulong>>();
            folderList = new Dictionary<int, List<ulong>>();
            cookieList = new Dictionary<int, List<string>>();
            registryList = new Dictionary<int, List<string>>();
            digSignList = new Dictionary<int, List<ulong>>();
            setupSignList = new Dictionary<int, List<ulong>>();
            strSetupSignList = new Dictionary<int, List<string>>();
            md5Updates = new Dictionary<int, List<ulong>>();
            signatureUpdates = new Dictionary<int, List<ulong>>();
            folderUpdates = new Dictionary<int, List<ulong>>();
            filePathUpdates = new Dictionary<int, List<ulong>>();
            registryUpdates = new Dictionary<int, List<string>>();
            cookieUpdates = new Dictionary<int, List<string>>();
            digSignUpdates = new Dictionary<int, List<ulong>>();
            setupSignUpdates = new Dictionary<int, List<ulong>>();
            strSetupSignUpdates = new Dictionary<int, List<string>>();
            filePathFixUpdates = new Dictionary<int, List<string>>();

            // Opens the database named by HIZ.pIG.zI8 for the Spyware type; GetInstallerInfo below
            // queries ApplicationSettings and ProductType through this same Database object.
            Database.YDc(HIZ.pIG.zI8(qmW.GmM.eDbType.Spyware), true, false);
            productCode = Utility.pPA();
            productName = Utility.uPF();
            updateServerUrl = Utility.XPG();
            // The return value is not used; only the two out values matter, and both fields keep
            // the defaults set by GetInstallerInfo when the table is missing or a read fails.
            GetInstallerInfo(out installerId, out databaseVersion);
            // Publishes the installer number and version through IOR.FOu so other code sees them;
            // InstallUpdates repeats this after a database update.
            IOR.FOu.VGF = installerId;
            IOR.FOu.gGA = databaseVersion;
            updateQuery = Utility.oPL(productCode, productName, installerId);
            updateFolder = Utility.YPN();
            pathSeparator = "/";
            pause = false;
            stop = false;
            ServerCacheList.Clear();
        }
        /// <summary>
        /// Starts from aid 0 and the localized "lblDataNotAvailable" text and overwrites them only
        /// as far as the reads succeed. The version query filters on the installerId field rather
        /// than on aid; when the caller passes out installerId, as every caller here does, aid is
        /// that same field, so the value NDa just returned is used. Callers in this class rely only
        /// on the out values.
        /// </summary>
        public bool GetInstallerInfo(out uint aid, out string aVersion)
        {
            bool retValue = false;
            aid = 0;
            aVersion = HQb2.uQbp.LoadString("lblDataNotAvailable");

            try
            {
                bool isDbTableExists = Database.LD7("ApplicationSettings");

                if (isDbTableExists)
                {
                    aid = Database.NDa("nInstaller_ID", "aInstaller_ID");
                    // An installer number of 0 skips the version lookup, so aVersion keeps the
                    // not-available text.
                    if (aid != 0)
                    {
                        DataSet vDSet = Database.GDp("Select * from ProductType where productID=" + installerId);
                        if (vDSet.Tables.Count > 0)
                        {
                            if (vDSet.Tables[0].Rows.Count > 0)
                            {
                                // Only the first matching row is read; further rows with the same
                                // productID are ignored.
                                aVersion = vDSet.Tables[0].Rows[0]["versionNo"].ToString();
                            }
                        }
                        vDSet.Dispose();

                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are reported through Utility.APH, and the out values keep whatever had
                // been set before the failure.
                Utility.APH(String.Format("{0} Error: {1}", this, ex.Message));
            }
            return retValue;
        }
        /// <summary>
        /// Forces ShowProgress to true and passes it as showProgressBar, so this caller's argument
        /// actually becomes showProgressDialog; passing false therefore suppresses a newer
        /// application package rather than the progress bar.
        /// </summary>
        public qmW.GmM.eUpdateStatus CheckForUpdates(bool showProgressBar = true)
        {
            ShowProgress = true;
            return CheckAllServers(ShowProgress, showProgressBar);
        }
        /// <summary>
        /// Uses the Check_All_Servers list from Utility.jPZ for CheckServers.
        /// </summary>
        public qmW.GmM.eUpdateStatus CheckAllServers(bool showProgressBar, bool showProgressDialog = true)
        {
            return CheckServers(showProgressBar, qmW.GmM.eCheckForUpdateType.Check_All_Servers, showProgressDialog);
        }
        /// <summary>
        /// Reached from CheckServers when the server reports NoOfUpdates as 1. It downloads again
        /// from updateServerUrl alone and overwrites LU.txt. When URL0 is present, one application
        /// entry with type 2 and order 1 is queued. Otherwise NoOfUpdates entries are read from
        /// numbered keys; for example a count of 3 reads "1", "Size1", "UpdateType1", "CKSum1"
        /// through the keys ending in 3, with orders 1 to 3. The status then depends on the first
        /// queued entry.
        /// </summary>
        public qmW.GmM.eUpdateStatus CheckProductUpdates(bool showProgressBar)
        {
            try
            {
                if (UpdateCheckStarted != null && showProgressBar)
                {
                    UpdateCheckStarted.Invoke("Data available", true);
                }

                Updates.Clear();
                GetInstallerInfo(out installerId, out databaseVersion);
                updateQuery = Utility.oPL(productCode, productName, installerId);
                string downloadedData = string.Empty;
                // On failure the update-finished handler receives false as its third argument,
                // unlike the up-to-date case, which passes true.
                if (!(TryReadUrl(updateServerUrl + updateQuery, out downloadedData, false)))
                {
                    if (UpdateFinished != null && showProgressBar)
                    {
                        UpdateFinished.Invoke("Sorry, Unable to connect server", true, false);
                    }
                    return qmW.GmM.eUpdateStatus.ConnectionError;
                }

                // The response is lower-cased before it is saved, so every URL and checksum read
                // back from LU.txt is lower-case; IsAlreadyDownloaded compares checksums
                // case-insensitively for this reason. FileMode.Create replaces the file written by
                // an earlier check.
                string download_FileName = Path.Combine(Utility.HP3(), "LU.txt");
                FileStream msFile = new FileStream(download_FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                StreamWriter sWriter = new StreamWriter(msFile);
                sWriter.Write(downloadedData.ToLower());
                sWriter.Close();
                msFile.Close();

                string URL = string.Empty;
                // A non-empty URL0 marks the single application-package layout; an empty one
                // selects the numbered layout in the else branch.
                URL = LQxe.yQx7.oQxu("URL0", "NS", download_FileName);

                if (!string.IsNullOrEmpty(URL))
                {
                    gre.hr7 oDetails = new gre.hr7();
                    oDetails.Orw(LQxe.yQx7.oQxu("URL0", "NS", download_FileName));
                    // Convert.ToInt32 throws on non-numeric text, which the outer catch turns into
                    // ConnectionError and which leaves any entries added before it in Updates.
                    oDetails.TotalSize = Convert.ToInt32(LQxe.yQx7.oQxu("Size0", "NS", download_FileName));
                    oDetails.GKV(Convert.ToString(LQxe.yQx7.oQxu("CKSum0", "NS", download_FileName)));

                    oDetails.WrT(Convert.ToInt32(LQxe.yQx7.oQxu("Restart0", "NS", download_FileName)));
                    oDetails.hrS(2);
                    oDetails.frb(1);


                    // The local file name is the text after the last '/', so "a/b/pkg.exe" gives
                    // "pkg.exe"; with no '/' LastIndexOf gives -1 and the whole URL text is used.
                    string updateFileName = oDetails.grk().Substring(oDetails.grk().LastIndexOf("/") + 1);
                    // The update folder is created on demand because NrC stores a path inside it
                    // before anything is downloaded.
                    if (!Directory.Exists(updateFolder))
                        Directory.CreateDirectory(updateFolder);
                    oDetails.NrC(Path.Combine(updateFolder, updateFileName));
                    oDetails.urm(updateFileName);
                    Updates.Add(oDetails);
                }
                else
                {
                    int noOfUpdates = 0;
                    // A missing or non-numeric count leaves noOfUpdates at 0, which reports the
                    // system as up to date.
                    int.TryParse(LQxe.yQx7.oQxu("NoOfUpdates", "NS", download_FileName), out noOfUpdates);
                    if (noOfUpdates > 0)
                    {
                        for (int i = 0; i < noOfUpdates; i++)
                        {
                            int j = i + 1;
                            gre.hr7 oDetails = new gre.hr7();
                            oDetails.Orw(LQxe.yQx7.oQxu("NS", j.ToString(), download_FileName));
                            oDetails.TotalSize = Convert.ToInt32(LQxe.yQx7.oQxu("NS", "Size" + j, download_FileName));
                            oDetails.hrS(Convert.ToInt32(LQxe.yQx7.oQxu("NS", "UpdateType" + j, download_FileName)));
                            oDetails.GKV(Convert.ToString(LQxe.yQx7.oQxu("NS", "CKSum" + j, download_FileName)));
                            oDetails.frb(j);

                            string updateFileName = string.Empty;
                            updateFileName = oDetails.grk().Substring(oDetails.grk().LastIndexOf("/") + 1);
                            if (!Directory.Exists(updateFolder))
                                Directory.CreateDirectory(updateFolder);
                            oDetails.NrC(Path.Combine(updateFolder, updateFileName));
                            oDetails.urm(updateFileName);
                            Updates.Add(oDetails);
                        }
                    }
                    else
                    {
                        if (UpdateFinished != null && showProgressBar)
                        {
                            UpdateFinished.Invoke("Your system is up-to-date.", true, true);
                        }
                        return qmW.GmM.eUpdateStatus.UptoDate;
                    }
                }

                // Type 2 at index 0 means an application package: nr0 equal to 1 asks for the
                // browser variant, any other value for the in-place update; any other first type
                // reports NewUpdateAvailable.
                if (Updates.Count > 0)
                {
                    if (Updates[0].CrW() == 2)
                    {
                        if (Updates[0].nr0() == 1)
                        {
                            return qmW.GmM.eUpdateStatus.NewAppUpDateOpenBrowser;
                        }
                        return qmW.GmM.eUpdateStatus.NewAppUpdateAvailable;
                    }
                    else
                        return qmW.GmM.eUpdateStatus.NewUpdateAvailable;
                }
            }
            catch (Exception ex)
            {
                Utility.APH("Error occurred " + ex.Message);
                return qmW.GmM.eUpdateStatus.ConnectionError;
            }
            return qmW.GmM.eUpdateStatus.ConnectionError;
        }
        /// <summary>
        /// Hands back the cached response body, despite the out parameter's name, when the single
        /// cache entry is younger than IOR.FOu.FGU minutes. With FGU at 30, an entry fetched 12
        /// minutes ago is reused and true is returned; one fetched 45 minutes ago is cleared and
        /// false is returned, so the caller goes to the network.
        /// </summary>
        public bool TryGetCachedResponse(out string sUrlToReadFileFrom)
        {
            sUrlToReadFileFrom = string.Empty;
            bool retValue = false;
            try
            {
                if (ServerCacheList.Count > 0)
                {
                    DateTime vDtNow = DateTime.Now;
                    TimeSpan vTsDiff = vDtNow.Subtract(ServerCacheList[0].FetchedAt);
                    if (vTsDiff.TotalMinutes < IOR.FOu.FGU)
                    {
                        // Only index 0 is ever read, matching the one-entry rule kept by
                        // CheckServers.
                        sUrlToReadFileFrom = ServerCacheList[0].Content;
                        retValue = true;
                    }
                    else
                    {
                        ServerCacheList.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.APH("Error occurred " + ex.Message);
            }
            return retValue;
        }
        /// <summary>
        /// Creates the request with the proxy from IOR.FOu.aZp.uWI and applies the timeout only
        /// when it is positive, so TryReadUrl's 0 keeps the WebRequest default. NoCacheNoStore
        /// stops a local HTTP cache from answering, so every check reaches the server. The caller
        /// owns the returned response and must close it.
        /// </summary>
        public WebResponse GetResponse(Uri address, int timeOut)
        {
            WebRequest currRequest = WebRequest.Create(address);
            currRequest.Proxy = IOR.FOu.aZp.uWI();
            if (timeOut > 0)
                currRequest.Timeout = timeOut;

            var cachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel.NoCacheNoStore);
            currRequest.CachePolicy = cachePolicy;
            WebResponse currResponse = currRequest.GetResponse();
            Console.WriteLine("From Cache? {0}", currResponse.IsFromCache);
            return currResponse;
        }
        /// <summary>
        /// Main check routine. It reloads installer data, gets a response from the cache or from
        /// the servers for iChkTyp, saves it to LU.txt and reads it back key by key. A newer
        /// application version wins when showProgressDialog is true; otherwise custom-signature,
        /// optional and incremental database packages are queued, filtered against IOR.FOu.VGF and
        /// possibly collapsed into one merged package. IOR.FOu.LG8 ends true only when database
        /// packages are being returned.
        /// </summary>
        public qmW.GmM.eUpdateStatus CheckServers(bool showProgressBar, qmW.GmM.eCheckForUpdateType iChkTyp, bool showProgressDialog = true)
        {
            try
            {
                // Reset first so that an early return, such as a connection error, never leaves
                // the flag from a previous check.
                IOR.FOu.LG8 = false;
                if (UpdateCheckStarted != null && showProgressBar)
                {
                    UpdateCheckStarted.Invoke("Data Available", true);
                }

                Updates.Clear();

                GetInstallerInfo(out installerId, out databaseVersion);
                // Rebuilt here so that the query carries the installerId just reloaded by
                // GetInstallerInfo.
                updateQuery = aQ6A.BQ6F.CQ8R.NQ1J(Utility.oPL(productCode, productName, installerId), null, false, false);

                string sUrlToReadFileFrom = string.Empty;
                List<string> urlList = Utility.jPZ(iChkTyp);
                bool isDownloaded = TryGetCachedResponse(out sUrlToReadFileFrom);
                if (!isDownloaded)
                {
                    // Makes up to IOR.FOu.IGv passes over urlList and sleeps IOR.FOu.oGf
                    // milliseconds after each failed pass. With IGv 3 and two servers that is at
                    // most six requests and three sleeps, since the sleep also follows the last
                    // pass.
                    for (int i = 0; i < IOR.FOu.IGv; i++)
                    {
                        foreach (string serverUrl in urlList)
                        {
                            if (TryReadUrl(serverUrl + updateQuery, out sUrlToReadFileFrom, false))
                            {
                                ServerCacheList.Clear();
                                // The cache is replaced by the server that answered, and the first
                                // success ends both loops.
                                ServerCacheList.Add(new ServerCache() { IsValid = true, ServerUrl = serverUrl, Content = sUrlToReadFileFrom, FetchedAt = DateTime.Now });
                                isDownloaded = true;
                                break;
                            }
                        }

                        if (isDownloaded)
                        {
                            break;
                        }
                        Thread.Sleep(IOR.FOu.oGf);
                    }
                }
                // Reached when the cache was stale and every pass failed; the status text goes
                // only to the handler and only when showProgressBar is true.
                if (!isDownloaded)
                {
                    if (UpdateFinished != null && showProgressBar)
                    {
                        UpdateFinished.Invoke("Sorry, Unable to connect servers", true, false);
                    }
                    return qmW.GmM.eUpdateStatus.ConnectionError;
                }


                string download_FileName = Path.Combine(Utility.HP3(), "LU.txt");
                FileStream msFile = new FileStream(download_FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                StreamWriter sWriter = new StreamWriter(msFile);
                sWriter.Write(sUrlToReadFileFrom.ToLower());
                sWriter.Close();
                msFile.Close();

                int isProduct_Uptodate = 0;
                // A count of exactly 1 hands the whole check over to CheckProductUpdates, which
                // fetches again from updateServerUrl; any other count, or an unparsable one,
                // continues here.
                if (int.TryParse(LQxe.yQx7.oQxu("NoOfUpdates", "NS", download_FileName), out isProduct_Uptodate))
                {
                    if (isProduct_Uptodate == 1)
                    {
                        return CheckProductUpdates(showProgressBar);
                    }
                }

                string VersionNo = string.Empty;
                VersionNo = LQxe.yQx7.oQxu("VersionNo", "NS", download_FileName);
                Version currentAppVersion = new Version(IOR.FOu.TFV());
                Version newAppVersion = new Version(string.IsNullOrEmpty(VersionNo) ? "0.0.0.0" : VersionNo);

                // Publishes the server's version text for other code through hQMj.gQMs.RQga,
                // whether or not it is newer.
                hQMj.gQMs.RQga = Convert.ToString(newAppVersion);

                string IsMandatoryForWhiteList = LQxe.yQx7.oQxu("IsMandatoryForWhiteList", "NS", download_FileName);
                if (!string.IsNullOrEmpty(IsMandatoryForWhiteList))
                {
                    hQMj.gQMs.iQSL = IsMandatoryForWhiteList == "YES";
                }

                // Reads server settings from the same saved file on every check that got a
                // response, replacing any earlier ServerSettings object.
                ServerSettings = ReadServerSettings(download_FileName);

                if (newAppVersion > currentAppVersion && showProgressDialog)
                {
                    gre.hr7 oDetails = new gre.hr7();
                    oDetails.Orw(LQxe.yQx7.oQxu("URL0", "NS", download_FileName));
                    oDetails.TotalSize = Convert.ToInt32(LQxe.yQx7.oQxu("Size0", "NS", download_FileName));
                    oDetails.GKV(Convert.ToString(LQxe.yQx7.oQxu("CKSum0", "NS", download_FileName)));

                    oDetails.WrT(Convert.ToInt32(LQxe.yQx7.oQxu("Restart0", "NS", download_FileName)));

                    // CheckSum0 is parsed leniently and becomes 0 on bad text, while Size0 and
                    // Restart0 above throw on bad text.
                    int oChkSum = 0;
                    int.TryParse(LQxe.yQx7.oQxu("CheckSum0", "NS", download_FileName), out oChkSum);
                    oDetails.lK9(oChkSum);

                    oDetails.hrS(2);
                    oDetails.frb(1);

                    string updateFileName = oDetails.grk().Substring(oDetails.grk().LastIndexOf("/") + 1);
                    if (!Directory.Exists(updateFolder))
                        Directory.CreateDirectory(updateFolder);
                    oDetails.NrC(Path.Combine(updateFolder, updateFileName));
                    oDetails.urm(updateFileName);
                    Updates.Add(oDetails);
                }
                else
                {
                    // A custom-signature package is queued only when the server reports at least
                    // one and its version is above IOR.FOu.VGF; with VGF 120 and version 125 it is
                    // queued from the "URL" keys with order 1, and eQgr receives the version
                    // either way.
                    int cusSigUpdates = 0;
                    int.TryParse(LQxe.yQx7.oQxu("CustSignUpdates", "NS", download_FileName), out cusSigUpdates);
                    if (cusSigUpdates > 0)
                    {
                        int custSignVersion = Convert.ToInt32(LQxe.yQx7.oQxu(hECL.BECh.EECs(-984449870 ^ -984364004), hECL.BECh.EECs(unchecked(1811502687 + 1623777932) ^ -859696605), download_FileName));
                        hQMj.gQMs.eQgr = custSignVersion.ToString();
                        if (custSignVersion > IOR.FOu.VGF)
                        {
                            IOR.FOu.LG8 = true;
                            gre.hr7 oDetails = ReadUpdateDetails("URL", download_FileName, qmW.GmM.eUpdateType.CompleteDatabase, 0, 1);
                            Updates.Add(oDetails);
                        }
                    }

                    // Optional packages have their own try block, so a bad value here, including a
                    // non-numeric ScanEngine, is reported and skips only this package.
                    try
                    {
                        int custDownlCount = 0;
                        int.TryParse(LQxe.yQx7.oQxu("NoOfCustUpdates", "NS", download_FileName), out custDownlCount);
                        if (custDownlCount > 0)
                        {
                            IOR.FOu.LG8 = true;
                            int scanEngine = Convert.ToInt32(LQxe.yQx7.oQxu("ScanEngine", "NS", download_FileName));
                            gre.hr7 oDetails = ReadUpdateDetails("Optional", download_FileName, qmW.GmM.eUpdateType.OptionalUpdate, 0, 1);

                            // A package whose file already matches its checksum is not queued;
                            // otherwise any stale file at its path is deleted first, because
                            // DownloadFileWithResumeSupport appends to an existing file instead of
                            // starting over.
                            if (!IsAlreadyDownloaded(oDetails))
                            {
                                try
                                {
                                    if (File.Exists(oDetails.crj()))
                                    {
                                        File.Delete(oDetails.crj());
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Utility.APH("Error occurred " + ex);
                                }
                                Updates.Add(oDetails);
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        Utility.APH("Error occurred " + ex);
                    }

                    // Each incremental package j reads the keys ending in j and gets the next free
                    // order number; eQgr is overwritten each time, so it ends with the value of
                    // the last one read.
                    int incUpdatesCount = 0;
                    int.TryParse(LQxe.yQx7.oQxu("NoOfIncrementalUpdates", "NS", download_FileName), out incUpdatesCount);
                    if (incUpdatesCount > 0)
                    {
                        for (int i = 0; i < incUpdatesCount; i++)
                        {
                            IOR.FOu.LG8 = true;
                            int j = i + 1;
                            gre.hr7 oDetails = ReadUpdateDetails("Inc_Merged_Update", download_FileName, qmW.GmM.eUpdateType.Inc_Merged_Database, j, Updates.Count + 1);
                            Updates.Add(oDetails);
                            if (oDetails != null)
                            {
                                hQMj.gQMs.eQgr = oDetails.iKE().ToString();
                            }
                        }

                        // Applies to the whole list, including custom and optional entries queued
                        // above: anything numbered at or below IOR.FOu.VGF is dropped unless its
                        // type is 4. With VGF 120 and incrementals 119 to 122, only 121 and 122
                        // remain.
                        Updates.RemoveAll(x => (x.iKE() <= IOR.FOu.VGF) && (x.CrW() != 4));
                        // All packages were already installed, so the check ends as up to date and
                        // LG8 goes back to false.
                        if (Updates.Count == 0)
                        {
                            IOR.FOu.LG8 = false;
                            if (UpdateFinished != null && showProgressBar)
                            {
                                UpdateFinished.Invoke("Your system is up-to-date.", true, true);
                            }
                            return qmW.GmM.eUpdateStatus.UptoDate;
                        }

                        // When more than IOR.FOu.UGJ type-0 entries remain and the server names a
                        // product update number P, they are collapsed into the merged package from
                        // the unnumbered keys. With UGJ 2, entries 121 to 125 and P 124, entry 124
                        // is replaced by the merged package, and the type-0 entries 121 to 123 are
                        // removed; 125 stays. When no entry is numbered P, the older ones are
                        // removed and the merged package is appended.
                        if (Updates.Count(x => x.CrW() == 0) > IOR.FOu.UGJ)
                        {
                            int productUpdateNo = 0;
                            int noOfMergedUpdatesAfterThisProduct = 0;
                            int.TryParse(LQxe.yQx7.oQxu("NoOfMergedUpdatesAfterThisProduct", "NS", download_FileName), out noOfMergedUpdatesAfterThisProduct);
                            if (noOfMergedUpdatesAfterThisProduct > 0)
                            {
                                productUpdateNo = Convert.ToInt32(LQxe.yQx7.oQxu("UpdateAvailable", "NS", download_FileName));

                                int eIdx = Updates.FindIndex(x => (x.iKE() == productUpdateNo));
                                if (eIdx > -1)
                                {
                                    Updates[eIdx] = ReadUpdateDetails("Inc_Merged_Update", download_FileName, qmW.GmM.eUpdateType.Inc_Merged_Database, 0, 2);
                                    // Runs after the replacement, so the slot now holding the
                                    // merged package is judged by that package's own values, not
                                    // by those of the entry it replaced.
                                    Updates.RemoveAll(x => ((x.iKE() < productUpdateNo) && (x.CrW() == 0)));
                                }
                                else
                                {
                                    Updates.RemoveAll(x => ((x.iKE() < productUpdateNo) && (x.CrW() == 0)));
                                    Updates.Add(ReadUpdateDetails("Inc_Merged_Update", download_FileName, qmW.GmM.eUpdateType.Inc_Merged_Database, 0, Updates.Count + 1));
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without incremental packages the check is up to date only when neither a
                        // custom nor an optional package was queued above.
                        if (Updates.Count == 0)
                        {
                            IOR.FOu.LG8 = false;
                            if (UpdateFinished != null && showProgressBar)
                            {
                                UpdateFinished.Invoke("Your system is up-to-date.", true, true);
                            }
                            return qmW.GmM.eUpdateStatus.UptoDate;
                        }
                    }
                }

                // FKy equal to 1 selects the mandatory variants of the application statuses; any
                // database package at index 0 leaves LG8 true and reports NewUpdateAvailable.
                if (Updates.Count > 0)
                {
                    if (Updates[0].CrW() == 2)
                    {
                        IOR.FOu.LG8 = false;
                        if (Updates[0].nr0() == 1)
                            return Updates[0].FKy() == 1 ? qmW.GmM.eUpdateStatus.MandatoryAppUpdateOpenBrowser : qmW.GmM.eUpdateStatus.NewAppUpDateOpenBrowser;
                        return Updates[0].FKy() == 1 ? qmW.GmM.eUpdateStatus.MandatoryAppUpdateAvailable : qmW.GmM.eUpdateStatus.NewAppUpdateAvailable;
                    }
                    IOR.FOu.LG8 = true;
                    return qmW.GmM.eUpdateStatus.NewUpdateAvailable;
                }
            }
            catch (Exception ex)
            {
                Utility.APH("Error occurred " + ex.Message);
                return qmW.GmM.eUpdateStatus.ConnectionError;
            }
            return qmW.GmM.eUpdateStatus.ConnectionError;
        }
        /// <summary>
        /// Builds server settings from the saved response through the bQUp.gQU3 reader. Each
        /// integer setting is stored only when its text parses, and ServerHashURL replaces the
        /// TheURL value through jKe when non-empty. The object is created before any read, so a
        /// failure partway returns it partly filled rather than null.
        /// </summary>
        public YKi.mKK ReadServerSettings(string aFilePath)
        {
            YKi.mKK settings = null;
            try
            {
                settings = new YKi.mKK();

                bQUp.gQU3 iniReader = new bQUp.gQU3(aFilePath);
                settings.jKe(Convert.ToString(iniReader.EQUa("TheURL", "UpdateURLs")));

                // Each DynamicFiles value is split on ':' and only the first two pieces are used,
                // so "a:b:c" maps "a" to "b"; values without ':' are skipped, and for a repeated
                // key the first one wins.
                List<KeyValuePair<string, string>> dynfLst = iniReader.DQUK("DynamicFiles");
                var dynLst = dynfLst.Select(x => x.Value).ToList();
                if (dynLst.Count > 0)
                {
                    settings.uKI(new Dictionary<string, string>());
                    dynLst.ForEach(x =>
                    {
                        if (x.IndexOf(":") > -1)
                        {
                            string[] shdr = x.Split(':');
                            if (!settings.IKm().ContainsKey(shdr[0]))
                            {
                                settings.IKm().Add(shdr[0], shdr[1]);
                            }
                        }
                    });
                }


                string ServerHashURL = Convert.ToString(iniReader.EQUa("ServerHashURL", IOR.FOu.aAQ()));

                if (!string.IsNullOrEmpty(ServerHashURL))
                {
                    settings.jKe(ServerHashURL);
                }

                int ScanEngineVersion = 0;
                if (int.TryParse(iniReader.EQUa("ScanEngineVersion", "USRVerInfo"), out ScanEngineVersion))
                {
                    settings.eKs(ScanEngineVersion);
                }

                int ScanEngineURLSCount = 0;
                if (int.TryParse(iniReader.EQUa("ScanEngineURLs", "Updates"), out ScanEngineURLSCount))
                {
                    settings.tKq(ScanEngineURLSCount);
                }

                int carScanCount = 0;
                if (int.TryParse(iniReader.EQUa("CustSignUpdates", "UpdateAvailable"), out carScanCount))
                {
                    settings.cKR(carScanCount);
                }

                int ccVer = 0;
                if (int.TryParse(iniReader.EQUa("ClusterCleanVersionInfo", "UpdateAvailable"), out ccVer))
                {
                    settings.VKf(ccVer);

                }

                int ccUptdCount = 0;
                if (int.TryParse(iniReader.EQUa("ClusterCleanURLs", "Updates"), out ccUptdCount))
                {
                    settings.DKW(ccUptdCount);
                }

                int noOfMergedUpdatesAfterThisProduct = 0;
                if (int.TryParse(iniReader.EQUa("NoOfMergedUpdatesAfterThisProduct", "UpdateAvailable"), out noOfMergedUpdatesAfterThisProduct))
                {
                    settings.jK0(noOfMergedUpdatesAfterThisProduct);
                }

            }
            catch (Exception ex)
            {
                Utility.APH("Error occurred - eLTUpdt " + ex.Message);
            }

            return settings;
        }
        /// <summary>
        /// Acts only when cQUb.MQUf.yQf7().KQUz() returns exactly "Unable to retrieve CPU ID" and
        /// serverSettings is not null. The new value starts as serverSettings.YK7 and is replaced
        /// by the dynamic-file entry whose key equals the stored CPUID. It is stored through both
        /// IOR.FOu.cF5 and IOR.FOu.sF9 only when non-empty and different. With stored "X" and a map
        /// {X: Y}, "Y" is written and true is returned.
        /// </summary>
        public bool UpdateCpuIdentifier(YKi.mKK serverSettings)
        {

            bool retValue = false;

            try
            {
                if (cQUb.MQUf.yQf7().KQUz() != "Unable to retrieve CPU ID")
                {
                    return false;
                }

                if (serverSettings == null)
                {
                    return false;
                }

                string cpuId = string.Empty;
                string sendCPUID = Convert.ToString(IOR.FOu.nFY("CPUID", string.Empty));
                if (string.IsNullOrEmpty(sendCPUID))
                {
                    cpuId = serverSettings.YK7();
                }
                else
                {
                    cpuId = serverSettings.YK7();
                    if (serverSettings.IKm() != null && serverSettings.IKm().Count > 0)
                    {
                        if (serverSettings.IKm().ContainsKey(sendCPUID))
                        {
                            cpuId = serverSettings.IKm()[sendCPUID];
                        }
                    }
                }

                if (!string.IsNullOrEmpty(cpuId) && sendCPUID != cpuId)
                {
                    retValue = true;
                    IOR.FOu.cF5("CPUID", cpuId, Microsoft.Win32.RegistryValueKind.String);
                    IOR.FOu.sF9("CPUID", cpuId, Microsoft.Win32.RegistryValueKind.String);
                }
            }
            catch (Exception ex)
            {
                Utility.APH("Error occurred " + ex.Message);
            }

            return retValue;
        }
        /// <summary>
        /// Builds one package from the keys of the group named by updtTyp; idx above 0 adds a
        /// suffix, so idx 2 reads "Checksum2", "URL2", "Size2" and "CKSum2", while 0 or less reads
        /// the bare keys. "Checksum" is parsed as an int for oKd and "CKSum" is kept as text for
        /// GKV; they are separate keys. On any error the partly filled object is returned rather
        /// than null, so callers always add an object.
        /// </summary>
        public gre.hr7 ReadUpdateDetails(string updtTyp, string localFileName, qmW.GmM.eUpdateType uT, int idx, int order)
        {
            gre.hr7 oDetails = new gre.hr7();
            try
            {
                oDetails.oKd(Convert.ToInt32(LQxe.yQx7.oQxu(updtTyp, "Checksum" + (idx <= 0 ? string.Empty : idx.ToString()), localFileName)));
                oDetails.Orw(LQxe.yQx7.oQxu(updtTyp, "URL" + (idx <= 0 ? string.Empty : idx.ToString()), localFileName));
                oDetails.TotalSize = Convert.ToInt32(LQxe.yQx7.oQxu(updtTyp, "Size" + (idx <= 0 ? string.Empty : idx.ToString()), localFileName));

                oDetails.hrS((int)uT);

                oDetails.GKV(Convert.ToString(LQxe.yQx7.oQxu(updtTyp, "CKSum" + (idx <= 0 ? string.Empty : idx.ToString()), localFileName)));
                oDetails.frb(order);

                string updateFileName = string.Empty;
                // The local file name is the text after the last '/', placed inside updateFolder,
                // which is created when missing.
                updateFileName = oDetails.grk().Substring(oDetails.grk().LastIndexOf("/") + 1);
                if (!Directory.Exists(updateFolder))
                    Directory.CreateDirectory(updateFolder);
                oDetails.NrC(Path.Combine(updateFolder, updateFileName));
                oDetails.urm(updateFileName);

                // When the group has RndmURLs, three alternate addresses and a count are stored; a
                // positive RandomURL makes the download loops pick one of the alternates at
                // random.
                if (LQxe.yQx7.HQxR(updtTyp, "RndmURLs", localFileName))
                {
                    oDetails.QKl(LQxe.yQx7.oQxu(updtTyp, "RndmURLs", localFileName));
                    oDetails.dKB(LQxe.yQx7.oQxu(updtTyp, "RndmCKSum", localFileName));
                    oDetails.XKO(LQxe.yQx7.oQxu(updtTyp, "RndmSize", localFileName));
                    oDetails.RandomURL = Convert.ToInt16(LQxe.yQx7.oQxu(updtTyp, "RndmURLCount", localFileName));
                }
            }
            catch (Exception ex)
            {
                Utility.APH("Error occurred " + ex.Message);
            }

            return oDetails;

        }
        /// <summary>
        /// Downloads and applies the queued packages with two nested retry loops: up to IOR.FOu.CGR
        /// server rounds, each with up to IOR.FOu.wGu attempts. An attempt ends its round unless
        /// its status counts as an error. With CGR 2 and wGu 3 there are up to three attempts, then
        /// a new check against the next server, then up to three more. The return value is true
        /// only after a successful download and install, or after a browser package was opened.
        /// </summary>
        public bool DownloadAndInstallUpdates()
        {
            bool rbVal = false;
            try
            {
                if (ProgressInfo == null)
                    ProgressInfo = new ojC.ljj();

                qmW.GmM.eCheckForUpdateType vTyp = qmW.GmM.eCheckForUpdateType.Check_All_Servers;

                if (ServerCacheList.Count > 0)
                {
                    // Starts the server rotation from the type of the server whose response is
                    // cached, as mapped by Utility.TPh.
                    vTyp = (qmW.GmM.eCheckForUpdateType)Utility.TPh(ServerCacheList[0].ServerUrl);
                }


                if (Updates.Count > 0)
                {
                    // A browser package is not downloaded: its URL is handed to Process.Start and
                    // the method reports success.
                    if (Updates[0].nr0() == 1)
                    {
                        Process.Start(Updates[0].grk());
                        rbVal = true;
                    }
                    else
                    {
                        bool isError = false;
                        for (int i = 1; i <= IOR.FOu.CGR; i++)
                        {
                            for (int j = 0; j < IOR.FOu.wGu; j++)
                            {
                                // A re-check in an earlier round can leave Updates empty, which
                                // ends the attempts as an error.
                                if (Updates.Count == 0)
                                {
                                    rbVal = false;
                                    isError = true;
                                    break;
                                }

                                qmW.GmM.eDownloadStatus drSta = DownloadUpdates();

                                if (ProgressInfo == null)
                                    ProgressInfo = new ojC.ljj();
                                switch (drSta)
                                {
                                    case qmW.GmM.eDownloadStatus.DownloadSucessFull:
                                        ProgressInfo.ojf("Update Completed Successfully. Click done to close the wizard.");
                                        rbVal = true;
                                        isError = false;
                                        // aQ6A.BQ6F.MQ3U is set to true only for DownloadError and
                                        // reset to false for every other status handled here.
                                        aQ6A.BQ6F.MQ3U = false;
                                        break;
                                    case qmW.GmM.eDownloadStatus.DownloadAborted:
                                        ProgressInfo.ojf("Update Aborted");
                                        isError = false;
                                        aQ6A.BQ6F.MQ3U = false;
                                        rbVal = false;
                                        break;
                                    case qmW.GmM.eDownloadStatus.DownloadError:
                                        ProgressInfo.ojf("Error occured while downloading. Please try again later.");
                                        isError = true;
                                        rbVal = false;
                                        aQ6A.BQ6F.MQ3U = true;
                                        break;
                                    case qmW.GmM.eDownloadStatus.PartialDownload:
                                        ProgressInfo.ojf("Some files were not updated. Please try again later");
                                        isError = true;
                                        rbVal = false;
                                        aQ6A.BQ6F.MQ3U = false;
                                        break;
                                    case qmW.GmM.eDownloadStatus.InstallError:
                                        ProgressInfo.ojf("Error occurred in installation process. Please try again later.");
                                        isError = false;
                                        aQ6A.BQ6F.MQ3U = false;
                                        rbVal = false;
                                        break;
                                    // A low-disk result counts as not an error, so the attempts
                                    // stop here and rbVal keeps the value it already had.
                                    case qmW.GmM.eDownloadStatus.DownloadFailed_LowDiskSpace:
                                        ProgressInfo.ojf("Not enough space in your drive to store update files. You need at least 200MB free space in the drive where you have installed Advanced PC Cleanup.");
                                        Utility.APH(hECL.BECh.EECs(unchecked(552781227 + -1455853655) ^ -902987292) + ProgressInfo.IjU());
                                        isError = false;
                                        aQ6A.BQ6F.MQ3U = false;
                                        break;
                                }
                                // Marks the shared progress record as completed after each
                                // attempt, whatever its outcome.
                                ProgressInfo.njx(true);

                                // Success, abort, install error and low disk end the attempts at
                                // once; only DownloadError and PartialDownload sleep IOR.FOu.oGf
                                // milliseconds and try again.
                                if (!isError)
                                    break;

                                Utility.APH("Update Attempt : " + j);
                                Thread.Sleep(IOR.FOu.oGf);

                            }
                            // Forgets the alternate addresses tried in this round, so the next
                            // round can choose from all of them again.
                            IOR.FOu.zZN = new List<string>();
                            if (isError && !rbVal)
                            {
                                if (i < IOR.FOu.CGR)
                                {
                                    // The logged server name depends only on whether i is odd, not
                                    // on vTyp.
                                    Utility.APH("Downloading Updates Failed using " + (i % 2 != 0 ? qmW.GmM.eCheckForUpdateType.Check_Alternate_Server_1 : qmW.GmM.eCheckForUpdateType.Check_Primary_Server));

                                    try
                                    {
                                        // Moves one step from the current type, or from the cached
                                        // server's type when that response is still fresh, and
                                        // clears the cache so the re-check below must contact the
                                        // server.
                                        vTyp = GetNextServer(vTyp);
                                        if (ServerCacheList.Count > 0)
                                        {
                                            DateTime vDtNow = DateTime.Now;
                                            TimeSpan vTsDiff = vDtNow.Subtract(ServerCacheList[0].FetchedAt);
                                            if (vTsDiff.TotalMinutes < IOR.FOu.FGU)
                                            {
                                                vTyp = GetNextServer(Utility.TPh(ServerCacheList[0].ServerUrl));
                                            }
                                            ServerCacheList.Clear();
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Utility.APH("Error occurred " + ex.Message);
                                    }

                                    // Re-checks quietly and refills Updates from the chosen server
                                    // before the next round; its status is not examined, and an
                                    // empty result ends the next round at once.
                                    CheckServers(false, vTyp, true);
                                }
                            }
                            else
                            {
                                break;
                            }
                        }


                    }
                }

                // Sends the last progress message and its state to the handler together with the
                // overall result.
                if (UpdateFinished != null && ShowProgress)
                {
                    UpdateFinished.Invoke(ProgressInfo.IjU(), ProgressInfo.GjT(), rbVal);
                }
            }
            catch (Exception ex)
            {
                Utility.APH("Error occurred " + ex.Message);
            }
            return rbVal;
        }
        /// <summary>
        /// Rotates through the servers: Check_All_Servers goes to Primary, Primary to Alternate 1,
        /// Alternate 1 to Alternate 2 and Alternate 2 back to Primary; any other value returns
        /// Check_All_Servers. Starting from All, repeated calls give Primary, Alternate 1,
        /// Alternate 2, Primary and so on.
        /// </summary>
        public qmW.GmM.eCheckForUpdateType GetNextServer(qmW.GmM.eCheckForUpdateType current)
        {
            qmW.GmM.eCheckForUpdateType next = qmW.GmM.eCheckForUpdateType.Check_Alternate_Server_2;
            try
            {
                switch (current)
                {
                    case qmW.GmM.eCheckForUpdateType.Check_All_Servers:
                        next = qmW.GmM.eCheckForUpdateType.Check_Primary_Server;
                        break;
                    case qmW.GmM.eCheckForUpdateType.Check_Primary_Server:
                        next = qmW.GmM.eCheckForUpdateType.Check_Alternate_Server_1;
                        break;
                    case qmW.GmM.eCheckForUpdateType.Check_Alternate_Server_1:
                        next = qmW.GmM.eCheckForUpdateType.Check_Alternate_Server_2;
                        break;
                    case qmW.GmM.eCheckForUpdateType.Check_Alternate_Server_2:
                        next = qmW.GmM.eCheckForUpdateType.Check_Primary_Server;
                        break;
                    default:
                        next = qmW.GmM.eCheckForUpdateType.Check_All_Servers;
                        break;
                }
            }
            catch (Exception)
            {

            }


            return next;
        }
        /// <summary>
        /// Downloads every queued package in order and installs them once all have finished. It
        /// checks Stop, an empty list and free space on the drive root of Utility.HP3 first, where
        /// a false result from LQxe.yQx7.cQxz means DownloadFailed_LowDiskSpace. Any non-success
        /// status for a file is returned at once without installing. A package other than type 3
        /// that fails its checksum after downloading ends the loop with PartialDownload, and
        /// InstallUpdates still runs for the list.
        /// </summary>
        private qmW.GmM.eDownloadStatus DownloadUpdates()
        {
            qmW.GmM.eDownloadStatus retStatus = qmW.GmM.eDownloadStatus.DownloadSucessFull;

            try
            {
                if (stop)
                {
                    if (UpdateFinished != null)
                    {
                        UpdateFinished.Invoke(ProgressInfo.IjU(), true, true);
                    }
                    return qmW.GmM.eDownloadStatus.DownloadAborted;
                }

                if (Updates.Count == 0)
                {
                    return qmW.GmM.eDownloadStatus.DownloadError;
                }

                if (!(LQxe.yQx7.cQxz(Directory.GetDirectoryRoot(Utility.HP3()))))
                {
                    return qmW.GmM.eDownloadStatus.DownloadFailed_LowDiskSpace;
                }

                RaiseDownloadStarting(string.Format("Downloading File {0} of {1}", 1, Updates.Count), Updates[0].crD(), 100, 2, true);


                fileNumber = 0;

                for (int e = 0; e < Updates.Count; e++)
                {
                    if (stop)
                    {
                        if (UpdateFinished != null)
                        {
                            UpdateFinished.Invoke(ProgressInfo.IjU(), true, true);
                        }
                        return qmW.GmM.eDownloadStatus.DownloadAborted;
                    }

                    fileNumber += 1;
                    totalBytes = receivedBytes = 0;

                    qmW.GmM.eDownloadStatus fileStatus = qmW.GmM.eDownloadStatus.DownloadError;
                    if (Updates.Count > 1)
                    {
                        if (e > 0)
                        {
                            fileStatus = qmW.GmM.eDownloadStatus.PartialDownload;
                        }
                    }
                    string dUrl = string.Empty;
                    // Candidates are the three alternate addresses minus those already in
                    // IOR.FOu.zZN, shuffled by ordering on new Guids. If A and B were tried, C is
                    // chosen; if all three were tried, FirstOrDefault gives null and the package's
                    // main URL is used.
                    if (Updates[e].RandomURL > 0)
                    {
                        List<string> urlLst = new List<string>();
                        urlLst.Add(Updates[e].WKt());
                        urlLst.Add(Updates[e].oKc());
                        urlLst.Add(Updates[e].KK1());
                        if (IOR.FOu.zZN.Count > 0)
                        {
                            urlLst = urlLst.Except(IOR.FOu.zZN).ToList();
                        }
                        dUrl = urlLst.OrderBy(x => Guid.NewGuid()).FirstOrDefault();
                        IOR.FOu.zZN.Add(dUrl);
                        if (string.IsNullOrEmpty(dUrl))
                        {
                            dUrl = Updates[e].grk();
                        }
                    }
                    else
                    {
                        dUrl = Updates[e].grk();
                    }

                    int reDwnldSiz = 0;
                    // A file already on disk with a matching checksum is not fetched again; its
                    // full TotalSize is counted as downloaded.
                    if (!(IsAlreadyDownloaded(Updates[e])))
                    {
                        try
                        {
                            DirectoryInfo downloadFolder = new DirectoryInfo(Path.GetDirectoryName(Updates[e].crj()));
                            if (downloadFolder.Exists)
                            {
                                foreach (FileInfo oldFile in downloadFolder.GetFiles())
                                {
                                    // Before a fresh download, files in the package's folder whose
                                    // names begin with the prefix from hECL.BECh.EECs are deleted;
                                    // a failure here is reported and the download still goes
                                    // ahead.
                                    if (oldFile.Exists && oldFile.Name.StartsWith(hECL.BECh.EECs(-1268569845 ^ -544406487 ^ 1810864694)))
                                    {
                                        oldFile.Delete();
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Utility.APH(hECL.BECh.EECs(608453493 ^ -296661541 ^ -904611452) + ex.Message);
                        }
                        fileStatus = DownloadFileWithResumeSupport(dUrl, Updates[e].crj(), ref reDwnldSiz, Updates[e].crD(), Updates[e]);
                    }
                    else
                    {
                        reDwnldSiz = Updates[e].TotalSize;
                        fileStatus = qmW.GmM.eDownloadStatus.DownloadSucessFull;
                    }
                    // Success clears the tried-address list so the next package can choose from
                    // all its alternates.
                    if (fileStatus == qmW.GmM.eDownloadStatus.DownloadSucessFull)
                    {
                        IOR.FOu.zZN = new List<string>();
                    }

                    // FileDownloaded is raised for every status except DownloadError, including
                    // aborted and partial results.
                    if (fileStatus != qmW.GmM.eDownloadStatus.DownloadError)
                    {
                        RaiseFileDownloaded(string.Format("Downloading File {0} of {1}", fileNumber, Updates.Count), Updates[e].crD(), Updates.Count, fileNumber, true);
                    }

                    if (fileStatus.Equals(qmW.GmM.eDownloadStatus.DownloadSucessFull))
                    {
                        // Type 3 packages are never checksum-verified here; their recorded size is
                        // set to TotalSize, which InstallUpdates later compares with TotalSize.
                        if (Updates[e].CrW() != 3)
                        {
                            if (IsAlreadyDownloaded(Updates[e]))
                            {
                                Updates[e].urv(reDwnldSiz);
                            }
                            else
                            {
                                retStatus = qmW.GmM.eDownloadStatus.PartialDownload;
                                break;
                            }
                        }
                        else
                        {
                            Updates[e].urv(Updates[e].TotalSize);
                        }
                    }
                    else
                    {
                        return fileStatus;
                    }
                }

                if (!InstallUpdates())
                {
                    return qmW.GmM.eDownloadStatus.InstallError;
                }
            }
            catch (Exception ex)
            {
                Utility.APH("DA Error " + ex.Message);
                return qmW.GmM.eDownloadStatus.DownloadError;
            }

            return retStatus;
        }
        /// <summary>
        /// True only when the package file exists and Utility.QX0 of that file equals the expected
        /// value from Wrz, ignoring case; a missing file or any exception gives false.
        /// </summary>
        public bool IsAlreadyDownloaded(gre.hr7 x)
        {
            bool retValue = false;
            try
            {
                if (File.Exists(x.crj()))
                {
                    if (Utility.QX0(x.crj()).ToLower() == x.Wrz().ToLower())
                        retValue = true;
                }
            }
            catch (Exception ex)
            {
                Utility.APH("Error occurred " + ex.Message);
            }
            return retValue;
        }
        /// <summary>
        /// Downloads one file, resuming when part of it exists: a non-empty local file is opened
        /// for appending and the request asks for the range from its current length, while an empty
        /// or missing one is created fresh. DownloadedSize counts only bytes received in this call.
        /// An HTTP protocol error deletes the local file in finally so the next attempt starts from
        /// zero; other failures and aborts keep the partial file for a later resume. finally closes
        /// the response, stream and file on every exit.
        /// </summary>
        private qmW.GmM.eDownloadStatus DownloadFileWithResumeSupport(string downloadFileName, string localFileName, ref int DownloadedSize, string UpdateName, gre.hr7 oDetails)
        {
            bool isErrordownloading = false;
            while (Pause)
            {
                Thread.Sleep(200); //200 milli seconds
            }

            if (stop)
            {
                return qmW.GmM.eDownloadStatus.DownloadAborted;
            }

            Stream dataStream = null;
            Stream streamToWriteAppend = null;

            HttpWebRequest currentDownload = null;
            HttpWebResponse webResponse = null;

            try
            {
                long existLen = 0;
                if (File.Exists(localFileName))
                {
                    FileInfo oFileInfo = new FileInfo(localFileName);
                    existLen = oFileInfo.Length;
                }
                if (existLen > 0)
                {
                    streamToWriteAppend = new FileStream(localFileName, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                }
                else
                {
                    streamToWriteAppend = new FileStream(localFileName, FileMode.Create, FileAccess.Write, FileShare.None);
                }

                currentDownload = (HttpWebRequest)WebRequest.Create(downloadFileName);
                if (existLen > 0)
                {
                    currentDownload.AddRange((int)existLen);
                }

                webResponse = (HttpWebResponse)currentDownload.GetResponse();
                dataStream = webResponse.GetResponseStream();

                // For a range request ContentLength is the number of remaining bytes, so the
                // percentage describes this session rather than the whole file.
                long TotalSize = webResponse.ContentLength;

                int bytesSize = 0;
                double currentSize = 0;
                double progressPercent = 0;

                byte[] downloadBuffer = new byte[16384];

                while ((bytesSize = dataStream.Read(downloadBuffer, 0, downloadBuffer.Length)) > 0)
                {
                    while (Pause)
                    {
                        Thread.Sleep(200); //200 milli seconds
                    }

                    if (stop)
                    {
                        return qmW.GmM.eDownloadStatus.DownloadAborted;
                    }

                    // currentSize is still 0 on the first read, so the first report shows 0
                    // percent. The percentage is computed before the current buffer is counted:
                    // with ContentLength 1,000,000 and three 16,384-byte buffers received, the
                    // fourth report shows 49,152 × 100 / 1,000,000 rounded to 4.9.
                    if (currentSize > 0)
                    {
                        progressPercent = Math.Round(DownloadedSize * (100.0 / TotalSize), 1);
                    }

                    if (DownloadProgressChanged != null)
                    {
                        // The "lblDownloading" text is used for type 2 packages and
                        // "lblDownloadingDB" for all others; sizes are shown in kilobytes with one
                        // decimal.
                        RaiseDownloadProgress(string.Format(HQb2.uQbp.LoadString(oDetails.CrW() == 2 ? "lblDownloading" : "lblDownloadingDB"), Math.Round(currentSize / 1024, 1), Math.Round(TotalSize / 1024d, 1), progressPercent), downloadFileName, Convert.ToInt32(Math.Round(TotalSize / 1024d, 1)), Convert.ToInt32(Math.Round(currentSize / 1024, 1)), false);
                    }

                    streamToWriteAppend.Write(downloadBuffer, 0, bytesSize);
                    currentSize += bytesSize;
                    DownloadedSize += bytesSize;
                }

                // A final report uses "lblDownloadCompletedPercent", computed after the last
                // buffer was written.
                if (DownloadProgressChanged != null)
                {
                    progressPercent = Math.Round(DownloadedSize * (100.0 / TotalSize), 1);
                    RaiseDownloadProgress(string.Format(HQb2.uQbp.LoadString("lblDownloadCompletedPercent"), Math.Round(currentSize / 1024, 1), Math.Round(TotalSize / 1024d, 1), progressPercent), downloadFileName, Convert.ToInt32(Math.Round(TotalSize / 1024d, 1)), Convert.ToInt32(Math.Round(currentSize / 1024, 1)), false);
                }
            }
            catch (WebException ex)
            {
                // Only ProtocolError, an HTTP error status, marks the partial file for deletion;
                // timeouts and connection failures keep it.
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    isErrordownloading = true;
                }

                Utility.APH(this + " - Error occurred. " + ex.ToString());
                return qmW.GmM.eDownloadStatus.DownloadError;
            }
            catch (Exception ex)
            {
                Utility.APH(this + " - Error occurred. " + ex.ToString());
                return qmW.GmM.eDownloadStatus.DownloadError;
            }
            finally
            {
                if (webResponse != null)
                {
                    webResponse.Close();
                }

                if (dataStream != null)
                {
                    dataStream.Close();
                }

                if (streamToWriteAppend != null)
                {
                    streamToWriteAppend.Close();
                }

                if (isErrordownloading)
                {
                    if (File.Exists(localFileName))
                    {
                        File.Delete(localFileName);
                    }
                }
            }

            return qmW.GmM.eDownloadStatus.DownloadSucessFull;
        }
        /// <summary>
        /// Simpler resume download with a 1,024,000-byte buffer and no progress, pause, stop or
        /// error handling, so exceptions reach the caller. The range header is always added; with
        /// an empty file it asks for everything from byte 0.
        /// </summary>
        public void DownloadWithResume(string downloadFileName, string localFileName)
        {
            int bufferSize = 1024;
            bufferSize *= 1000;
            long existLen = 0;

            if (File.Exists(localFileName))
            {
                FileInfo oFileInfo = new FileInfo(localFileName);
                existLen = oFileInfo.Length;
            }
            FileStream saveFileStream;
            if (existLen > 0)
                saveFileStream = new FileStream(localFileName,
                                               FileMode.Append, FileAccess.Write,
                                               FileShare.ReadWrite);
            else
                saveFileStream = new FileStream(localFileName,
                                          FileMode.Create, FileAccess.Write,
                                          FileShare.ReadWrite);

            HttpWebRequest httpReq;
            HttpWebResponse httpRes;
            httpReq = (HttpWebRequest)WebRequest.Create(downloadFileName);
            httpReq.AddRange((int)existLen);
            Stream resStream;

            httpRes = (HttpWebResponse)httpReq.GetResponse();
            resStream = httpRes.GetResponseStream();

            int byteSize;
            byte[] downBuffer = new byte[bufferSize];

            while ((byteSize = resStream.Read(downBuffer, 0, downBuffer.Length)) > 0)
            {
                saveFileStream.Write(downBuffer, 0, byteSize);
            }
            saveFileStream.Close();

        }
        /// <summary>
        /// On success content holds the response body; on failure it holds the exception text and
        /// false is returned, so callers must check the result before using content.
        /// </summary>
        public bool TryReadUrl(string url, out string content, bool silent = false)
        {
            content = string.Empty;
            WebResponse webResponse;
            Stream dataStream;
            try
            {
                webResponse = GetResponse(new Uri(url), 0);
                dataStream = webResponse.GetResponseStream();
                StreamReader reader = null;
                reader = new StreamReader(dataStream);
                content = reader.ReadToEnd();
                reader.Close();
                dataStream.Close();
                webResponse.Close();
                return true;
            }

            catch (Exception ex)
            {
                content = ex.ToString();
                Utility.APH("Error occurred" + url + "- >" + content);
            }

            return false;
        }
        /// <summary>
        /// Applies the queued packages in order. Each must pass its check first: type 3 by recorded
        /// size, every other type by checksum. The first failure stops the loop, but the settings
        /// reset and save below still run for the packages already applied. Types 2 and 3 end the
        /// method at once with true. dtbFlg holds the result of the last applied package, not a
        /// combined result, and decides whether SaveDatabases runs.
        /// </summary>
        internal bool InstallUpdates()
        {
            bool safeListsLoaded = false;
            bool dtbFlg = false;
            try
            {
                foreach (gre.hr7 eachUpdt in Updates)
                {
                    if (eachUpdt.CrW() == 3)
                    {
                        if (eachUpdt.TotalSize != eachUpdt.TrR())
                        {
                            Utility.APH("Installation failed for : " + eachUpdt.crD());
                            break;
                        }
                    }
                    else
                    {
                        if (!(IsAlreadyDownloaded(eachUpdt)))
                        {
                            Utility.APH("Update failed for : " + eachUpdt.crD());
                            break;
                        }
                    }

                    if (StatusChanged != null && ShowProgress)
                    {
                        StatusChanged.Invoke(HQb2.uQbp.LoadString("lblApplyUpdates"), true);
                    }

                    if (eachUpdt.CrW() == 2 || eachUpdt.CrW() == 3)
                    {
                        if (eachUpdt.CrW() == 2)
                        {
                            // RunInstaller is started on its own thread before Application.Exit,
                            // so the installer launch does not depend on the message loop that is
                            // shutting down.
                            Thread vT = new Thread(RunInstaller);
                            vT.Start(eachUpdt);
                            System.Windows.Forms.Application.Exit();
                        }
                        else
                        {
                            RunPatch(eachUpdt, true);
                        }
                        return true;
                    }

                    if (eachUpdt.CrW() == 1)
                    {
                        dtbFlg = ExtractCustomSignatures(eachUpdt);
                    }
                    else if (eachUpdt.CrW() == 4)
                    {
                        dtbFlg = InstallFixDatabase(eachUpdt);
                    }
                    else
                    {
                        // The folder is the package path up to its last backslash, and the CAB
                        // name is the package's display name with ".cab"; an older CAB of that
                        // name is removed so the extraction output is current.
                        string downlFolPath = eachUpdt.crj().Substring(0, eachUpdt.crj().LastIndexOf(@"\"));
                        string cabFilNam = Path.GetFileNameWithoutExtension(eachUpdt.crD()) + ".cab";
                        if (File.Exists(Path.Combine(downlFolPath, cabFilNam)))
                        {
                            File.Delete(Path.Combine(downlFolPath, cabFilNam));
                        }

                        if (!(Extractor.Lrh(eachUpdt.crj(), downlFolPath, pathSeparator)))
                        {
                            return false;
                        }

                        string dbVers = string.Empty;
                        // Passes the extracted CAB and the Spyware database path inside
                        // IOR.FOu.yA0 to SignatureDatabase.jil before the tables are merged.
                        SignatureDatabase.jil(Path.Combine(downlFolPath, cabFilNam), Path.Combine(IOR.FOu.yA0, HIZ.pIG.zI8(qmW.GmM.eDbType.Spyware)));

                        // The safe lists are loaded only for the first CAB package, so several
                        // incremental packages in one pass add to the same collections.
                        if (!safeListsLoaded)
                        {
                            SignatureDatabase.KiZ(qmW.GmM.eDbType.SafeCookies, ref cookieList);
                            SignatureDatabase.KiZ(qmW.GmM.eDbType.SafeReg, ref registryList);
                            SignatureDatabase.diF(qmW.GmM.eDbType.SafeMd5, ref md5List);
                            SignatureDatabase.diF(qmW.GmM.eDbType.SafeSign, ref signatureList);
                            SignatureDatabase.diF(qmW.GmM.eDbType.SafeFilePaths, ref filePathList);
                            SignatureDatabase.diF(qmW.GmM.eDbType.SafeFolders, ref folderList);
                            SignatureDatabase.diF(qmW.GmM.eDbType.SafeDigSign, ref digSignList);
                            SignatureDatabase.diF(qmW.GmM.eDbType.SafeSetupSign, ref setupSignList);
                            SignatureDatabase.KiZ(qmW.GmM.eDbType.SafeStrSetupSign, ref strSetupSignList);
                            safeListsLoaded = true;
                        }

                        SignatureDatabase.fih(qmW.GmM.eDbType.SpywareMaster, out dbVers);

                        // Each call passes a table's pending updates and its full list together;
                        // SignatureDatabase.siL below runs after all tables, and dbVers keeps only
                        // the value from the last call.
                        SignatureDatabase.Kic(qmW.GmM.eDbType.Md5, out dbVers, ref md5Updates, ref md5List);
                        SignatureDatabase.Kic(qmW.GmM.eDbType.FilePaths, out dbVers, ref filePathUpdates, ref filePathList);
                        SignatureDatabase.Kic(qmW.GmM.eDbType.FileSignature, out dbVers, ref signatureUpdates, ref signatureList);
                        SignatureDatabase.Kic(qmW.GmM.eDbType.Folders, out dbVers, ref folderUpdates, ref folderList);
                        SignatureDatabase.wiO(qmW.GmM.eDbType.Registry, out dbVers, ref registryUpdates, ref registryList);
                        SignatureDatabase.wiO(qmW.GmM.eDbType.Cookies, out dbVers, ref cookieUpdates, ref cookieList);
                        SignatureDatabase.Kic(qmW.GmM.eDbType.DigSign, out dbVers, ref digSignUpdates, ref digSignList);
                        SignatureDatabase.Kic(qmW.GmM.eDbType.SetupSign, out dbVers, ref setupSignUpdates, ref setupSignList);
                        SignatureDatabase.wiO(qmW.GmM.eDbType.StrSetupSign, out dbVers, ref strSetupSignUpdates, ref strSetupSignList);

                        //Add safe list second 
                        SignatureDatabase.ni5(qmW.GmM.eDbType.SafeMd5, out dbVers, ref md5List);
                        SignatureDatabase.ni5(qmW.GmM.eDbType.SafeFilePaths, out dbVers, ref filePathList);
                        SignatureDatabase.ni5(qmW.GmM.eDbType.SafeSign, out dbVers, ref signatureList);
                        SignatureDatabase.ni5(qmW.GmM.eDbType.SafeFolders, out dbVers, ref folderList);
                        SignatureDatabase.wi1(qmW.GmM.eDbType.SafeReg, out dbVers, ref registryList);
                        SignatureDatabase.wi1(qmW.GmM.eDbType.SafeCookies, out dbVers, ref cookieList);
                        SignatureDatabase.ni5(qmW.GmM.eDbType.SafeDigSign, out dbVers, ref digSignList);
                        SignatureDatabase.ni5(qmW.GmM.eDbType.SafeSetupSign, out dbVers, ref setupSignList);
                        SignatureDatabase.wi1(qmW.GmM.eDbType.SafeStrSetupSign, out dbVers, ref strSetupSignList);

                        SignatureDatabase.siL(out dbVers);

                        if (Directory.Exists(downlFolPath))
                        {
                            // Removes downlFolPath and everything in it after each CAB package.
                            Directory.Delete(downlFolPath, true);
                        }
                        dtbFlg = true;
                    }
                }

                // Writes the pending updates and the safe lists through liB and Ri6 only when at
                // least one type-0 package was queued.
                if (Updates.Count(x => x.CrW() == 0) > 0)
                {
                    SignatureDatabase.liB(qmW.GmM.eDbType.Md5, ref md5Updates);
                    SignatureDatabase.liB(qmW.GmM.eDbType.Folders, ref folderUpdates);
                    SignatureDatabase.liB(qmW.GmM.eDbType.FileSignature, ref signatureUpdates);
                    SignatureDatabase.liB(qmW.GmM.eDbType.FilePaths, ref filePathUpdates);
                    SignatureDatabase.Ri6(qmW.GmM.eDbType.Cookies, ref cookieUpdates);
                    SignatureDatabase.Ri6(qmW.GmM.eDbType.Registry, ref registryUpdates);
                    SignatureDatabase.liB(qmW.GmM.eDbType.DigSign, ref digSignUpdates);
                    SignatureDatabase.liB(qmW.GmM.eDbType.SetupSign, ref setupSignUpdates);
                    SignatureDatabase.Ri6(qmW.GmM.eDbType.StrSetupSign, ref strSetupSignUpdates);

                    SignatureDatabase.liB(qmW.GmM.eDbType.SafeMd5, ref md5List);
                    SignatureDatabase.liB(qmW.GmM.eDbType.SafeFilePaths, ref filePathList);
                    SignatureDatabase.liB(qmW.GmM.eDbType.SafeSign, ref signatureList);
                    SignatureDatabase.liB(qmW.GmM.eDbType.SafeFolders, ref folderList);
                    SignatureDatabase.Ri6(qmW.GmM.eDbType.SafeCookies, ref cookieList);
                    SignatureDatabase.Ri6(qmW.GmM.eDbType.SafeReg, ref registryList);
                    SignatureDatabase.liB(qmW.GmM.eDbType.SafeDigSign, ref digSignList);
                    SignatureDatabase.liB(qmW.GmM.eDbType.SafeSetupSign, ref setupSignList);
                    SignatureDatabase.Ri6(qmW.GmM.eDbType.SafeStrSetupSign, ref strSetupSignList);
                }
                // Runs after every install pass that reaches this point, even when no database was
                // applied.
                ResetApplicationSettings();

                // After a database change the installer number and version are reloaded and
                // republished before the collections are saved.
                if (dtbFlg)
                {
                    GetInstallerInfo(out installerId, out databaseVersion);
                    IOR.FOu.VGF = installerId;
                    IOR.FOu.gGA = databaseVersion;
                    return SaveDatabases();
                }

                return dtbFlg;
            }
            catch (Exception ex)
            {
                Utility.APH("Exception at sig() - " + ex.Message);
                return false;
            }
            finally
            {
                // Writes the trace line on every exit, including returns and exceptions.
                Trace.WriteLine("Db Updated on " + DateTime.Now.ToString("dd-MM-yyyy hh:mm:ss"));
            }
        }
        /// <summary>
        /// Runs one UPDATE with no WHERE clause, so every row of ApplicationSettings gets these
        /// defaults, for example "update ApplicationSettings set aInstaller_ID = 0 ,cLogExpiry = 9
        /// ... ,cLMRobust = 0". A failure is reported and not rethrown.
        /// </summary>
        public void ResetApplicationSettings()
        {
            try
            {
                //Build Query
                var strBld = new StringBuilder();

                strBld.Append("update ApplicationSettings set ");
                strBld.Append("aInstaller_ID = ").Append(0.ToString()).Append(" ");
                strBld.Append(",cLogExpiry = ").Append(9).Append(" ");
                strBld.Append(",bDefaultMonitoring = ").Append(0).Append(" ");
                strBld.Append(",cLockdownAdd = ").Append(0).Append(" ");
                strBld.Append(",nInstaller_ID = ").Append(1).Append(" ");
                strBld.Append(",nConfigAvailable = ").Append(0).Append(" ");
                strBld.Append(",nLastUpdateNo = ").Append(0).Append(" ");
                strBld.Append(",cAppLanguage = ").Append(1).Append(" ");
                strBld.Append(",cLMReportPeriod = ").Append(0).Append(" ");
                strBld.Append(",cLMRobust = ").Append(0);
                Database.bDm(strBld.ToString());
            }
            catch (Exception ex)
            {
                Utility.APH("Unable to save settings : " + ex.Message);
            }

        }
        /// <summary>
        /// Inserts one row with the same values, in the same column order, as
        /// ResetApplicationSettings; a change to either column list needs the same change in the
        /// other.
        /// </summary>
        public void InsertApplicationSettings()
        {
            try
            {
                //Build Query
                var strBld = new StringBuilder();
                strBld.Append("INSERT INTO ApplicationSettings(");
                strBld.Append("aInstaller_ID, cLogExpiry, bDefaultMonitoring, cLockdownAdd, nInstaller_ID, nConfigAvailable, nLastUpdateNo, cAppLanguage, cLMReportPeriod, cLMRobust");
                strBld.Append(")");
                strBld.Append("Values(");
                strBld.Append(0).Append(",");
                strBld.Append(9).Append(",");
                strBld.Append(0).Append(",");
                strBld.Append(0).Append(",");
                strBld.Append(1).Append(",");
                strBld.Append(0).Append(",");
                strBld.Append(0).Append(",");
                strBld.Append(1).Append(",");
                strBld.Append(0).Append(",");
                strBld.Append(0).Append("");
                strBld.Append(")");
                Database.bDm(strBld.ToString());
            }
            catch (Exception ex)
            {
                Utility.APH("Unable to save settings : " + ex.Message);
            }
        }
        /// <summary>
        /// Starts the downloaded patch with the argument "patchUpdt". On Windows versions above
        /// major version 5 the "runas" verb asks for elevation. The object parameter must hold a
        /// gre.hr7; any other value makes the cast throw, and the error is reported.
        /// </summary>
        public void RunPatch(object update, bool waitForExit)
        {
            try
            {
                gre.hr7 details = (gre.hr7)update;
                string fileName = details.crj();
                string arguments = "patchUpdt";

                Process process = new Process();
                process.StartInfo.FileName = fileName;

                process.StartInfo.Arguments = arguments;

                if (Environment.OSVersion.Version.Major > 5)
                {
                    process.StartInfo.Verb = "runas";
                }
                process.Start();
                // Only a waiting caller disposes the Process; InstallUpdates always waits, so the
                // patch finishes before that method returns.
                if (waitForExit)
                {
                    process.WaitForExit();
                    process.Dispose();
                }
            }
            catch (Exception ex)
            {
                Utility.APH(String.Format("{0} Error: {1}", this, ex.Message));
            }
        }
        /// <summary>
        /// Takes an object so it can serve as a ParameterizedThreadStart, as InstallUpdates uses
        /// it; starts the installer with "/S", requests elevation above major version 5 and does
        /// not wait.
        /// </summary>
        public void RunInstaller(object update)
        {
            try
            {
                gre.hr7 details = (gre.hr7)update;
                string fileName = details.crj();
                string arguments = "/S";

                Process process = new Process();
                process.StartInfo.FileName = fileName;

                process.StartInfo.Arguments = arguments;

                if (Environment.OSVersion.Version.Major > 5)
                {
                    process.StartInfo.Verb = "runas";
                }
                process.Start();
            }
            catch (Exception ex)
            {
                Utility.APH(String.Format("{0} Error: {1}", this, ex.Message));
            }
        }
        /// <summary>
        /// Extracts the package into Utility.CPP, deletes every .xml file there and renames each
        /// .udx file whose name does not start with "sign.persignupdt_" to sign.persignupdt.xml,
        /// replacing the previous one, so with several such files the last one moved is kept. A
        /// missing package file returns true without doing anything; a failed extraction returns
        /// false.
        /// </summary>
        public bool ExtractCustomSignatures(gre.hr7 a)
        {
            try
            {
                string downlFolPath = a.crj();
                string extractPath = Utility.CPP();

                if (File.Exists(downlFolPath))
                {
                    if (Extractor.Lrh(downlFolPath, extractPath, pathSeparator))
                    {
                        string[] xmlFiles = Directory.GetFiles(extractPath, "*.xml");
                        foreach (string file in xmlFiles)
                        {
                            File.Delete(file);
                        }

                        string[] udxfiles = Directory.GetFiles(extractPath, "*.udx");
                        foreach (string file in udxfiles)
                        {
                            try
                            {
                                if (!(Path.GetFileNameWithoutExtension(file).StartsWith("sign.persignupdt_")))
                                {
                                    string scFilNam = Path.Combine(extractPath, "sign.persignupdt.xml");
                                    if (File.Exists(scFilNam))
                                    {
                                        File.Delete(scFilNam);
                                    }
                                    File.Move(file, scFilNam);
                                }
                            }
                            catch (Exception ex)
                            {
                                Utility.APH("Error occurred  " + ex.Message);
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
                Utility.APH("Error occurred  " + ex.Message);
                return false;
            }


            return true;
        }
        /// <summary>
        /// Installs the fix database: extracts the CAB beside the package, imports it with
        /// SignatureDatabase.jil, runs DiP for the FilePathFIX table, rebuilds filePathFixUpdates
        /// through wiO and writes it through Ri6, then deletes the download folder. True is
        /// returned only when every step ran without an exception.
        /// </summary>
        internal bool InstallFixDatabase(gre.hr7 a)
        {
            bool retValue = false;
            try
            {
                string downlFolPath = a.crj().Substring(0, a.crj().LastIndexOf(@"\"));
                string cabFilNam = Path.GetFileNameWithoutExtension(a.crD()) + ".cab";

                if (File.Exists(Path.Combine(downlFolPath, cabFilNam)))
                {
                    File.Delete(Path.Combine(downlFolPath, cabFilNam));
                }

                if (!(Extractor.Lrh(a.crj(), downlFolPath, pathSeparator)))
                {
                    retValue = false;
                    return (retValue);
                }

                string dbVers = string.Empty;
                SignatureDatabase.jil(Path.Combine(downlFolPath, cabFilNam), Path.Combine(IOR.FOu.yA0, HIZ.pIG.zI8(qmW.GmM.eDbType.Spyware)));

                SignatureDatabase.DiP<string>(qmW.GmM.eDbType.FilePathFIX);
                if (filePathFixUpdates != null)
                {
                    filePathFixUpdates.Clear();
                }
                SignatureDatabase.wiO(qmW.GmM.eDbType.FilePathFIX, out dbVers, ref filePathFixUpdates, ref filePathFixList);
                SignatureDatabase.Ri6(qmW.GmM.eDbType.FilePathFIX, ref filePathFixUpdates);

                if (Directory.Exists(downlFolPath))
                {
                    Directory.Delete(downlFolPath, true);
                }
                retValue = true;
            }
            catch (Exception ex)
            {
                Utility.APH(string.Format("Error occurred at 'InstFIXDB' {0}", ex.Message));
            }
            return (retValue);
        }
        /// <summary>
        /// Loads a stored table through DataStore.m2T, removes removeItems, adds addItems, writes
        /// the result with h2v and forces a full collection. When both inputs are empty, true is
        /// returned without touching the store; when m2T fails, false is returned. The collection
        /// is a HashSet when IOR.FOu.MZ3 is BEST_APPLICATION_PERFORMANCE and a List otherwise.
        /// </summary>
        internal bool MergeCollections<T>(qmW.GmM.eDbType dbType, ref ICollection<T> removeItems, ref ICollection<T> addItems, bool option)
        {
            bool result = false;
            try
            {
                if (removeItems.Count > 0 || addItems.Count > 0)
                {
                    ICollection<T> items = null;
                    if (IOR.FOu.MZ3.Equals(qmW.GmM.eLoadConfiguration.BEST_APPLICATION_PERFORMANCE))
                    {
                        items = new HashSet<T>();
                    }
                    else
                    {
                        items = new List<T>();
                    }

                    if (DataStore.m2T<T>(ref items, dbType, false))
                    {
                        if (removeItems.Count > 0)
                        {
                            if (IOR.FOu.MZ3.Equals(qmW.GmM.eLoadConfiguration.BEST_APPLICATION_PERFORMANCE))
                            {
                                ((HashSet<T>)items).ExceptWith(removeItems);
                            }
                            else
                            {
                                // List mode sorts once and removes one occurrence per item through
                                // binary search: items [5, 3, 3, 9] with removeItems [3] become
                                // [3, 5, 9]. removeItems must be a List<T> here, and T must be
                                // sortable.
                                List<T> sortedItems = items as List<T>;
                                sortedItems.Sort();
                                List<T> toRemove = removeItems as List<T>;
                                foreach (T item in toRemove)
                                {
                                    int index = sortedItems.BinarySearch(item);
                                    if (index > -1)
                                    {
                                        sortedItems.RemoveAt(index);
                                    }
                                }
                            }
                        }

                        if (addItems.Count > 0)
                        {
                            if (IOR.FOu.MZ3.Equals(qmW.GmM.eLoadConfiguration.BEST_APPLICATION_PERFORMANCE))
                            {
                                ((HashSet<T>)items).UnionWith(addItems);
                            }
                            else
                            {
                                ((List<T>)items).AddRange(addItems);
                                // After AddRange, duplicates are dropped with the first occurrence
                                // kept: [3, 5] plus [5, 7] gives [3, 5, 7].
                                items = RemoveDuplicates((List<T>)items);
                            }
                        }

                        DataStore.h2v<T>(ref items, dbType);
                        // Clears the loaded collection after saving and forces a generation-2
                        // collection, since whole tables are held in memory.
                        items.Clear();
                        GC.Collect(2, GCCollectionMode.Forced);
                        result = true;
                    }
                }
                else
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                Utility.APH(string.Format(hECL.BECh.EECs(1240669900 ^ 1240652018), ex.Message));
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Returns a new list with each distinct item once, in order of first appearance; a
        /// Dictionary serves as the seen-set, so a null item throws ArgumentNullException.
        /// </summary>
        internal List<T> RemoveDuplicates<T>(List<T> items)
        {
            List<T> uniqueItems = new List<T>(items.Count);
            Dictionary<T, object> seen = new Dictionary<T, object>();
            foreach (T item in items)
            {
                if (!seen.ContainsKey(item))
                {
                    uniqueItems.Add(item);
                    seen.Add(item, null);
                }
            }
            return uniqueItems;
        }
        /// <summary>
        /// Shortcut for messages that belong to no file: the file name is empty and both counts are
        /// 0.
        /// </summary>
        internal void RaiseDownloadProgress(string message, bool completed)
        {
            RaiseDownloadProgress(message, string.Empty, 0, 0, completed);
        }
        /// <summary>
        /// Fills the shared ProgressInfo, stamps it with the current time and passes it to the
        /// handler; nothing happens without a handler or when ShowProgress is false.
        /// </summary>
        internal void RaiseDownloadProgress(string message, string fileName, int total, int current, bool completed)
        {
            if (DownloadProgressChanged != null && ShowProgress)
            {
                if (ProgressInfo == null)
                    ProgressInfo = new ojC.ljj();
                ProgressInfo.ojf(message);
                ProgressInfo.njx(completed);
                ProgressInfo.LCH(total);
                ProgressInfo.sCQ(current);
                ProgressInfo.FjR(fileName);
                ProgressInfo.FjW(DateTime.Now);
                DownloadProgressChanged.Invoke(ProgressInfo);
            }
        }
        /// <summary>
        /// Same as the progress helper, but for the start of a download pass and only with a
        /// DownloadStarting handler.
        /// </summary>
        internal void RaiseDownloadStarting(string message, string fileName, int total, int current, bool completed)
        {
            if (DownloadStarting != null && ShowProgress)
            {
                if (ProgressInfo == null)
                    ProgressInfo = new ojC.ljj();
                ProgressInfo.ojf(message);
                ProgressInfo.njx(completed);
                ProgressInfo.LCH(total);
                ProgressInfo.sCQ(current);
                ProgressInfo.FjR(fileName);
                ProgressInfo.FjW(DateTime.Now);
                DownloadStarting.Invoke(ProgressInfo);
            }
        }
        /// <summary>
        /// Same as the progress helper, raised after each file with its one-based position and the
        /// total count.
        /// </summary>
        internal void RaiseFileDownloaded(string message, string fileName, int total, int current, bool completed)
        {
            if (FileDownloaded != null && ShowProgress)
            {
                if (ProgressInfo == null)
                    ProgressInfo = new ojC.ljj();
                ProgressInfo.ojf(message);
                ProgressInfo.njx(completed);
                ProgressInfo.LCH(total);
                ProgressInfo.sCQ(current);
                ProgressInfo.FjR(fileName);
                ProgressInfo.FjW(DateTime.Now);
                FileDownloaded.Invoke(ProgressInfo);
            }
        }
        /// <summary>
        /// Saves the merged collections. It first requires LQxe.yQx7.YQzV(200) to succeed,
        /// otherwise it reports through UpdateFinished and returns false before touching any file.
        /// It deletes the matching files in IOR.FOu.yA0, writes ten tables through DataStore.W2M,
        /// then clears and nulls eighteen collections. Only the constructor creates them again, so
        /// a later merge on this instance receives null.
        /// </summary>
        internal bool SaveDatabases()
        {
            try
            {
                if (!LQxe.yQx7.YQzV(200ul))
                {
                    if (UpdateFinished != null)
                    {
                        UpdateFinished.Invoke(HQb2.uQbp.LoadString(hECL.BECh.EECs(-2128544891 ^ -2128527895)), true, false);
                    }
                    return false;
                }

                string databaseFolder = IOR.FOu.yA0;
                DirectoryInfo folderInfo = new DirectoryInfo(databaseFolder);
                int fileCount = folderInfo.GetFiles(hECL.BECh.EECs(881368910 << 2 ^ -769411018)).Length;
                if (fileCount > 0)
                {
                    // A file that cannot be deleted is reported and skipped; the remaining files
                    // and the table writes still go ahead.
                    foreach (FileInfo file in folderInfo.GetFiles(hECL.BECh.EECs(-492996452 ^ -493044334)))
                    {
                        try
                        {
                            file.Delete();
                        }
                        catch (Exception ex)
                        {
                            Utility.APH(string.Format(hECL.BECh.EECs(unchecked(552781227 + -1455853655) ^ -902958090), ex.Message));
                        }
                    }
                }

                if (StatusChanged != null)
                {
                    StatusChanged.Invoke(string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(1868497485 >> 6 ^ 29148621))), false);
                }

                DataStore.W2M<string>(qmW.GmM.eDbType.Cookies, ref cookieList);
                DataStore.W2M<ulong>(qmW.GmM.eDbType.FilePaths, ref filePathList);
                DataStore.W2M<ulong>(qmW.GmM.eDbType.FileSignature, ref signatureList);
                DataStore.W2M<ulong>(qmW.GmM.eDbType.Folders, ref folderList);
                DataStore.W2M<ulong>(qmW.GmM.eDbType.Md5, ref md5List);
                DataStore.W2M<string>(qmW.GmM.eDbType.Registry, ref registryList);
                DataStore.W2M<ulong>(qmW.GmM.eDbType.DigSign, ref digSignList);
                DataStore.W2M<ulong>(qmW.GmM.eDbType.SetupSign, ref setupSignList);
                DataStore.W2M<string>(qmW.GmM.eDbType.StrSetupSign, ref strSetupSignList);
                DataStore.W2M<string>(qmW.GmM.eDbType.FilePathFIX, ref filePathFixList);

                if (StatusChanged != null)
                {
                    StatusChanged.Invoke(string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(~-1963404881 ^ 1963366292))), false);
                }

                Trace.WriteLine(hECL.BECh.EECs(1029432289 ^ 1029317935) + DateTime.Now.ToString(hECL.BECh.EECs(~483723239 ^ -483705120)));

                // Clearing before nulling also empties the collections for any other code that
                // still holds them.
                if (cookieUpdates != null)
                    cookieUpdates.Clear();
                if (signatureUpdates != null)
                    signatureUpdates.Clear();
                if (folderUpdates != null)
                    folderUpdates.Clear();
                if (registryUpdates != null)
                    registryUpdates.Clear();
                if (filePathUpdates != null)
                    filePathUpdates.Clear();
                if (md5Updates != null)
                    md5Updates.Clear();
                if (digSignUpdates != null)
                    digSignUpdates.Clear();
                if (setupSignUpdates != null)
                    setupSignUpdates.Clear();
                if (strSetupSignUpdates != null)
                    strSetupSignUpdates.Clear();
                if (cookieList != null)
                    cookieList.Clear();
                if (signatureList != null)
                    signatureList.Clear();
                if (folderList != null)
                    folderList.Clear();
                if (registryList != null)
                    registryList.Clear();
                if (filePathList != null)
                    filePathList.Clear();
                if (md5List != null)
                    md5List.Clear();
                if (digSignList != null)
                    digSignList.Clear();
                if (setupSignList != null)
                    setupSignList.Clear();
                if (strSetupSignList != null)
                    strSetupSignList.Clear();

                cookieUpdates = registryUpdates = strSetupSignUpdates = null;
                signatureUpdates = folderUpdates = md5Updates = filePathUpdates = null;
                digSignUpdates = setupSignUpdates = null;
                cookieList = registryList = strSetupSignList = null;
                signatureList = md5List = filePathList = folderList = null;
                digSignList = setupSignList = null;
                GC.Collect();
            }
            catch (Exception ex)
            {
                Utility.APH(hECL.BECh.EECs(~-1963404881 ^ 1963387204) + ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Copies the rows returned by sourceQuery into tableName of targetDatabase in one
        /// transaction. The connection string comes from the source object's yDF for
        /// targetDatabase. For each row, as many columns as the target table has are copied by
        /// position, so the source query must return at least those columns in the same order. A
        /// failing row rolls everything back and returns.
        /// </summary>
        internal void CopyTableRows(string sourceQuery, string tableName, string targetDatabase, string sourceFolder, string sourceFile)
        {
            gD5.zDl sourceDb = new gD5.zDl();
            sourceDb.XDB(sourceFolder, sourceFile, false, false);
            DataSet targetSet = null;
            SQLiteConnection connection = new SQLiteConnection(sourceDb.yDF(targetDatabase, false, false));
            connection.Open();
            using (SQLiteTransaction transaction = connection.BeginTransaction())
            {
                try
                {
                    try
                    {
                        SQLiteCommand command = new SQLiteCommand(hECL.BECh.EECs(-581889995 ^ -581904625) + tableName + hECL.BECh.EECs(2147257168 ^ 2147298468), connection);
                        SQLiteDataAdapter adapter = new SQLiteDataAdapter(command);
                        // The builder is never used by name, but it must exist for adapter.Update
                        // to generate the INSERT commands for the new rows.
                        SQLiteCommandBuilder builder = new SQLiteCommandBuilder(adapter);
                        targetSet = new DataSet();
                        adapter.Fill(targetSet);
                        DataSet sourceSet = sourceDb.GDp(sourceQuery);
                        for (int row = 0; row < sourceSet.Tables[0].Rows.Count; row++)
                        {
                            try
                            {
                                DataRow newRow = targetSet.Tables[0].NewRow();
                                for (int column = 0; column < targetSet.Tables[0].Columns.Count; column++)
                                {
                                    newRow[column] = sourceSet.Tables[0].Rows[row][column];
                                }
                                targetSet.Tables[0].Rows.Add(newRow);
                            }
                            catch (Exception ex)
                            {
                                Utility.APH(hECL.BECh.EECs(unchecked(667014037 + 515275649) ^ 1182369916) + ex.Message);
                                transaction.Rollback();
                                return;
                            }
                        }
                        // Rows are written inside the open transaction and become permanent only
                        // on the Commit that follows.
                        adapter.Update(targetSet.Tables[0]);
                        transaction.Commit();
                        sourceSet.Clear();
                        sourceSet.Dispose();
                    }
                    catch (Exception ex)
                    {
                        Utility.APH(hECL.BECh.EECs(1801132821 ^ 1801116799) + ex.Message);
                        transaction.Rollback();
                    }
                }
                finally
                {
                    connection.Close();
                    targetSet.Clear();
                    targetSet.Dispose();
                }
            }
        }
        /// <summary>
        /// Checks for the file named after dbType, with the suffix from hECL.BECh.EECs, inside
        /// IOR.FOu.yA0.
        /// </summary>
        internal bool DatabaseExists(qmW.GmM.eDbType dbType)
        {
            return File.Exists(Path.Combine(IOR.FOu.yA0, dbType.ToString() + hECL.BECh.EECs(880383394 ^ 880378416)));
        }
        /// <summary>
        /// Copies the first two columns of each source row into the table named after dbType and,
        /// when that database file existed before this call, also adds column 1 of each row to
        /// items. The existence check comes first because opening a SQLite connection creates a
        /// missing file. An empty query result does nothing, and a null items is created as a
        /// HashSet or a List sized to the row count.
        /// </summary>
        internal void ImportRows<T>(string query, qmW.GmM.eDbType dbType, string sourceFolder, string sourceFile, ref ICollection<T> items)
        {
            bool databaseExists = DatabaseExists(dbType);
            gD5.zDl sourceDb = new gD5.zDl();
            sourceDb.XDB(sourceFolder, sourceFile, false, false);
            DataSet sourceSet = sourceDb.GDp(query);
            if (sourceSet.Tables[0].Rows.Count > 0)
            {
                SQLiteConnection connection = new SQLiteConnection(sourceDb.yDF(HIZ.pIG.zI8(dbType), false, false));
                connection.Open();
                using (SQLiteTransaction transaction = connection.BeginTransaction())
                {
                    try
                    {
                        try
                        {
                            DataSet targetSet = null;
                            SQLiteCommand command = new SQLiteCommand(hECL.BECh.EECs(419175247 >> 2 ^ 104776005) + dbType + hECL.BECh.EECs(-509315241 ^ -509226845), connection);
                            SQLiteDataAdapter adapter = new SQLiteDataAdapter(command);
                            SQLiteCommandBuilder builder = new SQLiteCommandBuilder(adapter);
                            targetSet = new DataSet();
                            adapter.Fill(targetSet);
                            if (items == null)
                            {
                                if (IOR.FOu.MZ3.Equals(qmW.GmM.eLoadConfiguration.BEST_APPLICATION_PERFORMANCE))
                                {
                                    items = new HashSet<T>();
                                }
                                else
                                {
                                    items = new List<T>(sourceSet.Tables[0].Rows.Count);
                                }
                            }

                            for (int row = 0; row < sourceSet.Tables[0].Rows.Count; row++)
                            {
                                try
                                {
                                    DataRow newRow = targetSet.Tables[0].NewRow();
                                    newRow[0] = sourceSet.Tables[0].Rows[row][0];
                                    newRow[1] = sourceSet.Tables[0].Rows[row][1];
                                    targetSet.Tables[0].Rows.Add(newRow);
                                    if (databaseExists)
                                    {
                                        // ulong values come through Convert.ToInt64 and an
                                        // unchecked cast, so -1 becomes 18446744073709551615;
                                        // every other type is converted from the text returned by
                                        // Utility.tPK.
                                        if (typeof(T) != typeof(ulong))
                                        {
                                            items.Add((T)Convert.ChangeType(Utility.tPK(sourceSet.Tables[0].Rows[row][1].ToString()), typeof(T)));
                                        }
                                        else
                                        {
                                            items.Add((T)Convert.ChangeType((ulong)Convert.ToInt64(sourceSet.Tables[0].Rows[row][1]), typeof(T)));
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Utility.APH(hECL.BECh.EECs(-1677025593 ^ -1676977807) + ex.Message);
                                    // Any failing row rolls back the whole import and returns;
                                    // rows already added to items stay there.
                                    transaction.Rollback();
                                    return;
                                }
                            }

                            adapter.Update(targetSet.Tables[0]);
                            transaction.Commit();
                            adapter.Dispose();
                            command.Dispose();
                            builder.Dispose();
                            targetSet.Clear();
                            targetSet.Dispose();
                        }
                        catch (Exception ex)
                        {
                            Utility.APH(hECL.BECh.EECs(1801132821 ^ 1801116835) + ex.Message);
                            transaction.Rollback();
                        }
                    }
                    finally
                    {
                        connection.Close();
                        sourceSet.Clear();
                        sourceSet.Dispose();
                    }
                }
            }
        }
        /// <summary>
        /// Opens both databases and runs one formatted statement on the target, built from the
        /// source file path, tableName, columns and filter; errors are reported and not rethrown.
        /// </summary>
        internal void CopyDatabaseTable(string filter, string tableName, string columns, string targetDatabase, string sourceFolder, string sourceFile)
        {
            try
            {
                gD5.zDl sourceDb = new gD5.zDl();
                sourceDb.XDB(sourceFolder, sourceFile, false, false);
                gD5.zDl targetDb = new gD5.zDl();
                targetDb.YDc(targetDatabase, false, false);
                targetDb.bDm(string.Format(hECL.BECh.EECs(2147257168 ^ 2147306684), Path.Combine(sourceFolder, sourceFile), tableName, columns, filter));
            }
            catch (Exception ex)
            {
                Utility.APH(hECL.BECh.EECs(-1542796188 ^ -1542781788) + ex.Message);
            }
        }
        /// <summary>
        /// Reads the source rows with a data reader and, only when the target database file existed
        /// beforehand, adds column 0 of each row to items, which must already be non-null. The
        /// reader's connection is closed through RDC before one formatted statement copies the rows
        /// into the target table named after dbType. With no rows, only the connection is closed.
        /// </summary>
        internal void ImportFromDatabase<T>(string query, qmW.GmM.eDbType dbType, string columns, string sourceFolder, string sourceFile, ref ICollection<T> items)
        {
            try
            {
                bool databaseExists = DatabaseExists(dbType);
                gD5.zDl sourceDb = new gD5.zDl();
                sourceDb.XDB(sourceFolder, sourceFile, false, false);
                SQLiteDataReader reader = sourceDb.GD2(query);
                if (reader.HasRows)
                {
                    if (databaseExists)
                    {
                        while (reader.Read())
                        {
                            if (typeof(T) != typeof(ulong))
                            {
                                items.Add((T)Convert.ChangeType(Utility.tPK(reader.GetString(0)), typeof(T)));
                            }
                            else
                            {
                                items.Add((T)Convert.ChangeType((ulong)reader.GetInt64(0), typeof(T)));
                            }
                        }
                    }
                    sourceDb.RDC().Close();
                    gD5.zDl targetDb = new gD5.zDl();
                    targetDb.YDc(HIZ.pIG.zI8(dbType), false, false);
                    targetDb.bDm(string.Format(hECL.BECh.EECs(421240864 ^ 421161164), Path.Combine(sourceFolder, sourceFile), dbType, columns));
                }
                else
                {
                    sourceDb.RDC().Close();
                }
            }
            catch (Exception ex)
            {
                Utility.APH(hECL.BECh.EECs(880383394 ^ 880303202) + ex.Message);
            }
        }
        /// <summary>
        /// Rebuilds IOR.FOu.BAR from a product list fetched from the address in the application
        /// settings and saved to a file under Utility.HP3. For each index from 1 to the count it
        /// reads fields from index-formatted keys, downloads an image as Base64, asks
        /// IOR.FOu.aZp.qWU for the install state, and reads localized texts for the current
        /// language, falling back to default keys when a text is empty. An exception stops the
        /// loop, keeps the products already added and sets hGT to false.
        /// </summary>
        public void LoadRecommendedProducts()
        {
            try
            {
                IOR.FOu.BAR = new Dictionary<short, Yno.HnN>();
                string productData = string.Empty;
                string productListUrl = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings[hECL.BECh.EECs(~-939776427 ^ 939659332)]);
                TryReadUrl(productListUrl, out productData, true);
                string productFile = Path.Combine(Utility.HP3(), hECL.BECh.EECs(1557195697 ^ 1557209505));
                FileStream fileStream = new FileStream(productFile, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                StreamWriter writer = new StreamWriter(fileStream);
                writer.Write(productData);
                writer.Close();
                fileStream.Close();

                short productCount = Convert.ToInt16(LQxe.yQx7.oQxu(hECL.BECh.EECs(1152919668 ^ 1153032774), hECL.BECh.EECs(unchecked(-76904745 - -358314260) ^ 281296289), productFile));
                string notInstalledText = HQb2.uQbp.LoadString(hECL.BECh.EECs(1989783208 ^ 1989698752));
                string installedText = HQb2.uQbp.LoadString(hECL.BECh.EECs(~-280075899 ^ 279991520));
                if (productCount > 0)
                {
                    // hGT is true only when the stored setting read through IOR.FOu.nFY converts
                    // to 1; a count of 0 or less sets it to false.
                    IOR.FOu.hGT = Convert.ToInt32(IOR.FOu.nFY(hECL.BECh.EECs(-2128544891 ^ -2128531143), 0)) == 1;
                    qmW.GmM.PBInstalledState installedState = qmW.GmM.PBInstalledState.NotInstalled;
                    for (int index = 1; index <= productCount; index++)
                    {
                        int installedVersion = 0;
                        string installedPath = string.Empty;
                        string language = IOR.FOu.aZp.iSj();

                        Yno.HnN product = new Yno.HnN();
                        product.ProductName = LQxe.yQx7.oQxu(string.Format(hECL.BECh.EECs(unchecked(-207905666 + 494406522) ^ 286420278), index), hECL.BECh.EECs(1216175568 ^ 1216124726), productFile);
                        product.FXy(LQxe.yQx7.oQxu(string.Format(hECL.BECh.EECs(unchecked(-934661261 - -1876099894) ^ 941423719), index), hECL.BECh.EECs(~-280075899 ^ 279991672), productFile));
                        product.nXE(DownloadImageAsBase64(product.VXH()));
                        string registryKey = LQxe.yQx7.oQxu(string.Format(hECL.BECh.EECs(-799053754 ^ -799104376), index), hECL.BECh.EECs(unchecked(1471995345 + -80942551) ^ 1390939362), productFile);
                        string registryValue = LQxe.yQx7.oQxu(string.Format(hECL.BECh.EECs(1617951909 ^ 1617835627), index), hECL.BECh.EECs(807844602 << 2 ^ -1063575334), productFile);
                        string registryPath = LQxe.yQx7.oQxu(string.Format(hECL.BECh.EECs(983407257 >> 1 ^ 491718530), index), hECL.BECh.EECs(-1777102957 ^ -655281762 ^ 1323529565), productFile);
                        string processName = LQxe.yQx7.oQxu(string.Format(hECL.BECh.EECs(722169064 ^ 722118182), index), hECL.BECh.EECs(-1069958030 ^ -1070041320), productFile);
                        string downloadUrl = LQxe.yQx7.oQxu(string.Format(hECL.BECh.EECs(358271008 >> 3 ^ 44733386), index), hECL.BECh.EECs(1372389571 ^ 1372375891), productFile);
                        IOR.FOu.aZp.qWU(out installedState, out installedVersion, registryKey, registryValue, registryPath, processName, out installedPath);
                        // An install state other than 0 shows the installed text; state 0 shows
                        // the other text and sets the flag passed to Mnj.
                        product.fnD((int)installedState != 0 ? installedText : notInstalledText);
                        product.Mnj((int)installedState == 0);
                        product.wnJ(installedPath);
                        product.lnv(LQxe.yQx7.oQxu(string.Format(hECL.BECh.EECs(-1268569845 ^ -544406487 ^ 1810884588), index), hECL.BECh.EECs(2144439853 ^ 2144355723), productFile));
                        product.EULA = LQxe.yQx7.oQxu(string.Format(hECL.BECh.EECs(-1269234395 ^ -1269248021), index), hECL.BECh.EECs(unchecked(-(1858141968)) ^ -1858155698), productFile);
                        product.PrivacyPolicy = LQxe.yQx7.oQxu(string.Format(hECL.BECh.EECs(-638836791 ^ -638724857), index), hECL.BECh.EECs(1152919668 ^ 1153033150), productFile);
                        product.aXO(registryKey);
                        product.TXG(registryValue);
                        product.UXL(registryPath);
                        product.LX3(processName);
                        product.Key = Convert.ToInt16(index);
                        product.MXn(downloadUrl);

                        HQUk.LQUI iniReader = new HQUk.LQUI();
                        iniReader.eQUu(productFile);
                        string title = string.Empty;
                        string description = string.Empty;
                        string buttonText = string.Empty;
                        string footer = string.Empty;
                        iniReader.eQUC(string.Format(hECL.BECh.EECs(2109939871 ^ 2109925969), index), string.Format(hECL.BECh.EECs(1152919668 ^ 1153033116), language), ref title);
                        iniReader.eQUC(string.Format(hECL.BECh.EECs(-932041209 ^ -931928887), index), string.Format(hECL.BECh.EECs(-1441914217 << 5 ^ 1103470318), language), ref description);
                        iniReader.eQUC(string.Format(hECL.BECh.EECs(~-280075899 ^ 279991476), index), string.Format(hECL.BECh.EECs(1349317165 ^ 1349336583), language), ref buttonText);
                        iniReader.eQUC(string.Format(hECL.BECh.EECs(unchecked(-1715264717 + -263343556) ^ -1978589279), index), string.Format(hECL.BECh.EECs(~483723239 ^ -483707810), language), ref footer);
                        if (string.IsNullOrEmpty(title))
                        {
                            iniReader.eQUC(string.Format(hECL.BECh.EECs(unchecked(1471995345 + -80942551) ^ 1390939444), index), hECL.BECh.EECs(-1051235386 ^ -1051285596), ref title);
                        }
                        if (string.IsNullOrEmpty(description))
                        {
                            iniReader.eQUC(string.Format(hECL.BECh.EECs(unchecked(918127470 - 899143994) ^ 18899194), index), hECL.BECh.EECs(-437295454 ^ -437343708), ref description);
                        }
                        if (string.IsNullOrEmpty(buttonText))
                        {
                            iniReader.eQUC(string.Format(hECL.BECh.EECs(-1051235386 ^ -1051287288), index), hECL.BECh.EECs(978155497 << 5 ^ 1236218240), ref buttonText);
                        }
                        if (string.IsNullOrEmpty(footer))
                        {
                            iniReader.eQUC(string.Format(hECL.BECh.EECs(1717021237 ^ 1716936955), index), hECL.BECh.EECs(1240669900 ^ 1240650358), ref footer);
                        }
                        product.Ani(title);
                        product.OnW(description);
                        product.Xn0(buttonText);
                        product.Inz(footer);
                        IOR.FOu.BAR.Add(Convert.ToInt16(index), product);
                    }
                }
                else
                {
                    IOR.FOu.hGT = false;
                }
            }
            catch (Exception ex)
            {
                Utility.APH(hECL.BECh.EECs(-799053754 ^ -799103854) + ex.Message);
                IOR.FOu.hGT = false;
            }
        }
        /// <summary>
        /// Returns the image bytes as a Base64 string, or an empty string when the address is
        /// invalid or the download fails.
        /// </summary>
        private string DownloadImageAsBase64(string imageUrl)
        {
            string imageData = string.Empty;
            try
            {
                Uri address = new Uri(imageUrl);
                WebClient client = new WebClient();
                byte[] data = client.DownloadData(address);
                imageData = Convert.ToBase64String(data);
            }
            catch (Exception ex)
            {
                Utility.APH(hECL.BECh.EECs(~1706490082 ^ -1706505699) + ex.Message);
            }
            return imageData;
        }
        /// <summary>
        /// Downloads the queued packages and runs the first one as an installer, with up to
        /// IOR.FOu.wGu attempts and no server switching. Only DownloadError and PartialDownload
        /// lead to another attempt after IOR.FOu.oGf milliseconds. With an empty Updates list
        /// nothing is downloaded and the initial DownloadSucessFull is returned; the handler is
        /// still called with false.
        /// </summary>
        public qmW.GmM.eDownloadStatus DownloadAndRunInstaller()
        {
            qmW.GmM.eDownloadStatus drSta = qmW.GmM.eDownloadStatus.DownloadSucessFull;
            try
            {
                bool isCompleted = false;
                if (ProgressInfo == null)
                    ProgressInfo = new ojC.ljj();

                qmW.GmM.eCheckForUpdateType vTyp = qmW.GmM.eCheckForUpdateType.Check_All_Servers;

                if (ServerCacheList.Count > 0)
                {
                    vTyp = (qmW.GmM.eCheckForUpdateType)Utility.TPh(ServerCacheList[0].ServerUrl);
                }



                if (Updates.Count > 0)
                {
                    bool isError = false;
                    for (int i = 0; i < IOR.FOu.wGu; i++)
                    {
                        drSta = DownloadInstaller();

                        if (ProgressInfo == null)
                            ProgressInfo = new ojC.ljj();
                        switch (drSta)
                        {
                            case qmW.GmM.eDownloadStatus.DownloadSucessFull:
                                ProgressInfo.ojf("Download Completed Successfully.");
                                isCompleted = true;
                                isError = false;
                                break;
                            case qmW.GmM.eDownloadStatus.DownloadAborted:
                                ProgressInfo.ojf("Update Aborted");
                                isError = false;
                                isCompleted = false;
                                break;
                            case qmW.GmM.eDownloadStatus.DownloadError:
                                ProgressInfo.ojf("Error occured while downloading. Please try again later.");
                                isError = true;
                                isCompleted = false;
                                break;
                            case qmW.GmM.eDownloadStatus.PartialDownload:
                                ProgressInfo.ojf("Some files were not updated. Please try again later");
                                isError = true;
                                isCompleted = false;
                                break;
                            case qmW.GmM.eDownloadStatus.InstallError:
                                ProgressInfo.ojf("Error occurred in installation process. Please try again later.");
                                isError = false;
                                isCompleted = false;
                                break;
                            case qmW.GmM.eDownloadStatus.DownloadFailed_LowDiskSpace:
                                ProgressInfo.ojf("Not enough space in your drive to store update files. You need at least 500MB free space in the drive where you have installed Advanced PC Cleanup.");
                                isError = false;
                                break;
                        }
                        ProgressInfo.njx(true);

                        if (!isError)
                            break;

                        Utility.APH("Update Attempt : " + i);
                        Thread.Sleep(IOR.FOu.oGf);

                    }


                }

                if (UpdateFinished != null && ShowProgress)
                {
                    UpdateFinished.Invoke(ProgressInfo.IjU(), ProgressInfo.GjT(), isCompleted);
                }
            }
            catch (Exception ex)
            {
                Utility.APH("Error Occurred : Unable to download" + ex.Message);
            }

            return drSta;
        }
        /// <summary>
        /// Same download loop as DownloadUpdates, but without clearing old files, with a checksum
        /// check for every package regardless of type, and returning PartialDownload at the first
        /// mismatch. When all files pass, RunDownloadedInstaller runs the first one.
        /// </summary>
        private qmW.GmM.eDownloadStatus DownloadInstaller()
        {
            qmW.GmM.eDownloadStatus retStatus = qmW.GmM.eDownloadStatus.DownloadSucessFull;
            try
            {
                if (stop)
                {
                    if (UpdateFinished != null)
                    {
                        UpdateFinished.Invoke(ProgressInfo.IjU(), true, true);
                    }
                    return qmW.GmM.eDownloadStatus.DownloadAborted;
                }

                if (Updates.Count == 0)
                {
                    return qmW.GmM.eDownloadStatus.DownloadError;
                }

                if (!(LQxe.yQx7.cQxz(Directory.GetDirectoryRoot(Utility.HP3()))))
                {
                    return qmW.GmM.eDownloadStatus.DownloadFailed_LowDiskSpace;
                }

                RaiseDownloadStarting(string.Format("Downloading File {0} of {1}", 1, Updates.Count), Updates[0].crD(), 100, 2, true);


                fileNumber = 0;


                for (int j = 0; j < Updates.Count; j++)
                {
                    if (stop)
                    {
                        if (UpdateFinished != null)
                        {
                            UpdateFinished.Invoke(ProgressInfo.IjU(), true, true);
                        }
                        return qmW.GmM.eDownloadStatus.DownloadAborted;
                    }

                    fileNumber += 1;
                    totalBytes = receivedBytes = 0;

                    retStatus = qmW.GmM.eDownloadStatus.DownloadError;
                    if (Updates.Count > 1)
                    {
                        if (j > 0)
                        {
                            retStatus = qmW.GmM.eDownloadStatus.PartialDownload;
                        }
                    }
                    string dUrl = string.Empty;
                    if (Updates[j].RandomURL > 0)
                    {
                        List<string> urlLst = new List<string>();
                        urlLst.Add(Updates[j].WKt());
                        urlLst.Add(Updates[j].oKc());
                        urlLst.Add(Updates[j].KK1());
                        if (IOR.FOu.zZN.Count > 0)
                        {
                            urlLst = urlLst.Except(IOR.FOu.zZN).ToList();
                        }
                        dUrl = urlLst.OrderBy(x => Guid.NewGuid()).FirstOrDefault();
                        IOR.FOu.zZN.Add(dUrl);
                        if (string.IsNullOrEmpty(dUrl))
                        {
                            dUrl = Updates[j].grk();
                        }
                    }
                    else
                    {
                        dUrl = Updates[j].grk();
                    }

                    int reDwnldSiz = 0;
                    if (!(IsAlreadyDownloaded(Updates[j])))
                    {
                        retStatus = DownloadFileWithResumeSupport(dUrl, Updates[j].crj(), ref reDwnldSiz, Updates[j].crD(), Updates[j]);
                    }
                    else
                    {
                        reDwnldSiz = Updates[j].TotalSize;
                        retStatus = qmW.GmM.eDownloadStatus.DownloadSucessFull;
                    }

                    if (retStatus != qmW.GmM.eDownloadStatus.DownloadError)
                    {
                        RaiseFileDownloaded(string.Format("Downloading File {0} of {1}", fileNumber, Updates.Count), Updates[j].crD(), Updates.Count, fileNumber, true);
                    }

                    if (retStatus.Equals(qmW.GmM.eDownloadStatus.DownloadSucessFull))
                    {
                        if (!(IsAlreadyDownloaded(Updates[j])))
                        {
                            return qmW.GmM.eDownloadStatus.PartialDownload;
                        }
                        Updates[j].urv(reDwnldSiz);

                    }
                    else
                    {
                        return retStatus;
                    }
                }

                if (!RunDownloadedInstaller())
                {
                    return qmW.GmM.eDownloadStatus.InstallError;
                }
            }
            catch (Exception ex)
            {
                Utility.APH("DA Error " + ex.Message);
                return qmW.GmM.eDownloadStatus.DownloadError;
            }

            return qmW.GmM.eDownloadStatus.DownloadSucessFull;
        }
        /// <summary>
        /// Runs only the first queued file, with "/S", and waits for it to exit. UseShellExecute is
        /// false, so no elevation verb can be used and the new process inherits this one's rights.
        /// The file is deleted afterwards whether or not it ran, ignoring deletion errors; a
        /// missing file returns false.
        /// </summary>
        internal bool RunDownloadedInstaller()
        {
            bool retValue = false;

            try
            {
                if (Updates.Count > 0)
                {
                    string filePath = Updates[0].crj();

                    if (File.Exists(filePath))
                    {

                        ProcessStartInfo cpsInfo = new ProcessStartInfo();
                        cpsInfo.CreateNoWindow = false;
                        cpsInfo.UseShellExecute = false;

                        cpsInfo.FileName = filePath;
                        cpsInfo.Arguments = "/S";

                        try
                        {
                            if (StatusChanged != null && ShowProgress)
                            {
                                StatusChanged.Invoke(HQb2.uQbp.LoadString("lblApplyUpdates"), true);
                            }
                            using (Process vProcess = Process.Start(cpsInfo))
                            {
                                vProcess.WaitForExit();
                            }

                            retValue = true;
                        }
                        catch (Exception ex)
                        {
                            Utility.APH(String.Format("{0} Error: {1}", this, ex.Message));
                            retValue = false;
                        }

                        try
                        {
                            File.Delete(filePath);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.APH("Error occurred " + ex.Message);
                retValue = false;
            }



            return retValue;
        }

        /// <summary>
        /// One cached server response: the answering server's address, the response body and the
        /// local time it was fetched, which TryGetCachedResponse and DownloadAndInstallUpdates
        /// compare with IOR.FOu.FGU minutes.
        /// </summary>
        public class ServerCache
        {
            public bool IsValid { get; set; }

            public string ServerUrl { get; set; }

            public string Content { get; set; }

            public DateTime FetchedAt { get; set; }
        }
    }
}
