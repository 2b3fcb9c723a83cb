/*
 * Static utilities for a desktop application: error logging to a text file with the Windows event
 * log as fallback, creation of per-user and machine-wide data folders, lists of update server URLs
 * read from the config file, proxy selection, file hashing, mapping the running Windows version
 * onto eOS, and searching a WPF visual tree by element name. Proxy state lives in static fields
 * shared by every caller. LoadProxySettings first resets those fields through GetInternetSettings
 * and then builds a WebProxy from them. Most methods catch their own exceptions and log them
 * instead of throwing, returning a default value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Configuration;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using static DrariVo.AppEnums;


namespace DrariVo
{
    /// <summary>
    /// Every member is static, so all callers share the proxy fields and none of the helpers needs
    /// an instance.
    /// </summary>
    [System.Security.Permissions.FileIOPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true, AllFiles = System.Security.Permissions.FileIOPermissionAccess.AllAccess)]
    public class cUtils
    {
        #region " Variabled "
        /// <summary>
        /// Proxy settings shared by all callers; LoadProxySettings reads them right after
        /// GetInternetSettings overwrites them.
        /// </summary>
        private static bool _UseProxyServer;
        private static bool _ProxyAuthentication;
        private static bool _auto_detect_ie;
        private static string _ProxyServer;
        private static int _port;
        private static string _username;
        private static string _password;

        public static bool UseProxyServer
        {
            get { return _UseProxyServer; }
            set { _UseProxyServer = value; }
        }
        public static bool ProxyAuthentication
        {
            get { return _ProxyAuthentication; }
            set { _ProxyAuthentication = value; }
        }

        public static bool auto_detect_ie
        {
            get { return _auto_detect_ie; }
            set { _auto_detect_ie = value; }
        }
        public static string ProxyServer
        {
            get { return _ProxyServer; }
            set { _ProxyServer = value; }
        }
        public static int port
        {
            get { return _port; }
            set { _port = value; }
        }
        public static string UserName
        {
            get { return _username; }
            set { _username = value; }
        }
        public static string password
        {
            get { return _password; }
            set { _password = value; }
        }
        #endregion

        #region Function for writting log file for technical support flag 0 log user created mistake
        /// <summary>
        /// this function to write log file for error
        /// </summary>
        /// <param name="sMessage"></param>
        public static void WritetoFile(string sMessage)
        {
            try
            {
                // If the file is missing it is first created empty, then opened for append. Each
                // call adds one line made of a timestamp in month/day/year and 12-hour time, a
                // pipe, then the message.
                if (!File.Exists(ApplicationSettings.strErrorLogFileName))
                {
                    FileStream fc = new FileStream(ApplicationSettings.strErrorLogFileName, FileMode.CreateNew, FileAccess.Write);
                    fc.Close();
                    fc.Dispose();
                }

                StreamWriter sw = new StreamWriter(ApplicationSettings.strErrorLogFileName, true);
                sw.WriteLine(string.Format("{0}|{1}", DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss"), sMessage));
                sw.Close();
                sw.Dispose();
            }
            catch (Exception ex)
            {
                // If the log file cannot be written, the exception goes to the Windows event log
                // under the application's source name; an error raised there is not caught and
                // reaches the caller.
                System.Diagnostics.EventLog.WriteEntry(ApplicationSettings.SourceName(), "In WritetoFile :" + ex.ToString());
            }
        }

        /// <summary>
        /// Writes raw text to any path. With blnAppend false the file's contents are replaced, and
        /// with blnLineAppend false the message is written without a trailing newline, so several
        /// calls can build a single line.
        /// </summary>
        public static void WritetoFile(String strMessage, String strPath, bool blnLineAppend = true, bool blnAppend = true)
        {

            try
            {
                if (!File.Exists(strPath))
                {
                    FileStream fc = new FileStream(strPath, FileMode.CreateNew, FileAccess.Write);
                    fc.Close();
                    fc.Dispose();
                }

                StreamWriter sw = new StreamWriter(strPath, blnAppend);

                if (blnLineAppend)
                {
                    sw.WriteLine(strMessage);
                }
                else
                {
                    sw.Write(strMessage);
                }

                sw.Close();
                sw.Dispose();
            }
            catch (Exception ex)
            {
                System.Diagnostics.EventLog.WriteEntry(ApplicationSettings.SourceName(), "In WritetoFile :" + ex.ToString());
            }
        }

        public static string GetCurrentUserSetting()
        {
            string appFolderPath = string.Empty;
            try
            {
                // The path is the user's roaming ApplicationData folder plus the product name and
                // ApplicationSettings.AppDataFolder; the folder is created if missing, so callers
                // can write into it at once.
                appFolderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ApplicationSettings.ProductName(), ApplicationSettings.AppDataFolder);

                if (!Directory.Exists(appFolderPath))
                {
                    Directory.CreateDirectory(appFolderPath);
                }
            }

            catch (TypeInitializationException Te)
            {
                System.Diagnostics.Trace.WriteLine(Te.InnerException);
                throw;
            }

            return appFolderPath;
        }

        #endregion

        #region " Auto Update Core Functions "
        /// <summary>
        /// this function will build and get URL collection for application update
        /// </summary>
        /// <remarks>
        /// this function will build and get URL collection for application update based on updat type
        /// </remarks>
        /// <param name="eCheckType">update type</param>
        /// <returns>List of update URLs</returns>
        public static List<string> GetUpdateUrlCollection(eCheckForUpdateType eCheckType)
        {
            List<string> lstUpdateUrl = new List<string>();
            try
            {
                // Any eCheckForUpdateType value not listed below matches no case and returns an
                // empty list.
                switch (eCheckType)
                {
                    case eCheckForUpdateType.Check_All_Servers:
                        // UPDATE_URL_COUNT sets how many numbered keys are read, e.g. a count of 3
                        // reads UPDATE_URL1, UPDATE_URL2 and UPDATE_URL3 in that order. A missing
                        // count converts to 0 and gives an empty list.
                        int Cnt = Convert.ToInt32(ConfigurationManager.AppSettings["UPDATE_URL_COUNT"]);
                        for (int index = 1; index <= Cnt; index++)
                        {
                            lstUpdateUrl.Add(Convert.ToString(ConfigurationManager.AppSettings["UPDATE_URL" + index]));
                        }
                        break;
                    case eCheckForUpdateType.Check_Primary_Server:
                        // The primary server is the key suffixed 1 and the alternate the key
                        // suffixed 2, matching position 0 and position 1 of the full list that
                        // GetUrlServerType searches.
                        lstUpdateUrl.Add(Convert.ToString(ConfigurationManager.AppSettings["UPDATE_URL" + 1]));
                        break;
                    case eCheckForUpdateType.Check_Alternate_Server_1:
                        lstUpdateUrl.Add(Convert.ToString(ConfigurationManager.AppSettings["UPDATE_URL" + 2]));
                        break;
                }
            }
            catch (Exception ex)
            {
                // On an error such as a non-numeric count, the error is logged and any URLs
                // already added are still returned.
                WritetoFile(string.Format("{0}|GetUpdateUrlCollection()|error:{1}", "cUtils", ex.Message));
            }
            return lstUpdateUrl;
        }

        #endregion

        #region " Proxy Setting Functions "
        /// <summary>
        /// deternime http/https proxy setting and return WebProxy object to make http/https calls
        /// </summary>
        /// <remarks>
        /// if proxy setting is retruend please make sure to assign it before making http/https call
        /// </remarks>
        /// <returns>returns WebProxy object</returns>
        public static WebProxy LoadProxySettings()
        {

            WebProxy proxy = null;
            try
            {

                //load proxy settings
                GetInternetSettings();

                // GetInternetSettings has just set UseProxyServer to false and auto-detect to
                // true, so as the values stand the else branch runs and the system default proxy
                // is returned. The manual branch builds a proxy from host and port, and adds
                // credentials only when ProxyAuthentication is set.
                if (_UseProxyServer)
                {
                    if (!_auto_detect_ie) // using manually settings
                    {
                        proxy = new WebProxy(_ProxyServer, _port);

                        if (_ProxyAuthentication)
                        {
                            NetworkCredential nc = new NetworkCredential(_username, _password);
                            proxy.Credentials = nc;
                        }
                    }
                    else
                    {
                        proxy = WebProxy.GetDefaultProxy(); // using IE settings
                    }
                }
                else
                {
                    proxy = WebProxy.GetDefaultProxy();
                }

            }
            catch (Exception ex)
            {
                // On failure the error is logged and null is returned, so callers must handle a
                // null proxy.
                WritetoFile(string.Format("{0}|LoadProxySettings()|error:{1}", "cUtils", ex.Message));
            }

            return proxy;

        }

        public static void GetInternetSettings()
        {
            try
            {
                // Resets the shared proxy state to auto-detect with no manual server, blank
                // credentials and port 0; nothing is read from the system or from the config file.
                auto_detect_ie = true;
                UseProxyServer = false;
                UserName = password = ProxyServer = "";
                port = 0;
            }
            catch (Exception enrty)
            {
                WritetoFile(string.Format("{0}|GetInternetSettings()|error:{1}", "cUtils", enrty.Message));
            }
        }

        #endregion

        #region " Update Server Functions "
        /// <summary>
        /// this will get Update server type (Primary or Alternate) based on update url value
        /// </summary>
        /// <param name="sUrl">update url </param>
        /// <returns>update server type</returns>
        public static eCheckForUpdateType GetUrlServerType(string sUrl)
        {
            //by default this function will return primary server type
            eCheckForUpdateType eServerType = eCheckForUpdateType.Check_Primary_Server;

            // The stored URLs are lowercased before comparison but sUrl is not, so only a
            // lowercase sUrl can match an entry that contains capitals.
            try
            {
                //get all available update url collection (1st url is primary and other is alternate)
                List<string> lstUpdateUrl = GetUpdateUrlCollection(eCheckForUpdateType.Check_All_Servers);

                //get the index nuber of input url
                int iIndex = lstUpdateUrl.FindIndex(x => x.ToLower() == sUrl);

                //if this the first url then its primary server
                if (iIndex == 0)
                {
                    eServerType = eCheckForUpdateType.Check_Primary_Server;
                }
                //otherwise its alternate server
                else
                {
                    // Any index other than 0 lands here, including -1 for a URL not in the list;
                    // e.g. with three URLs, positions 1 and 2 and an unknown URL all count as
                    // alternate.
                    eServerType = eCheckForUpdateType.Check_Alternate_Server_1;
                }
            }
            catch (Exception ex)
            {
                // If reading the list fails, the primary type set at the start is returned.
                WritetoFile(string.Format("{0}|GetUrlServerType()|error:{1}", "cUtils", ex.Message));
            }

            return eServerType;
        }
        #endregion

        #region " General Utility Functions "
        /// <summary>
        /// gets sha1 value of a file.
        /// <remarks>Takes filename as input and returns string value.</remarks>
        /// </summary>
        /// <param name="filename">filename </param>
        /// <returns>string:Sha1 value of filename</returns>
        public static string getSha128(string filename)
        {
            try
            {
                // FileShare.ReadWrite lets the hash be read while another process still has the
                // file open for writing.
                FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

                SHA1 sha1 = new SHA1CryptoServiceProvider();

                // ComputeHash reads the stream to its end; SHA-1 yields 20 bytes.
                byte[] hash = sha1.ComputeHash(fs);
                fs.Close();

                StringBuilder sb = new StringBuilder(2 * 16 + 1);

                for (int i = 0; i < hash.Length; i++)
                {
                    // Each byte becomes two lowercase hex digits, padded so that 0x0A yields "0a",
                    // which gives a 40-character string.
                    sb.Append(Convert.ToString(hash[i], 16).PadLeft(2, '0'));
                }

                return sb.ToString();
            }
            catch (Exception ex)
            {
                WritetoFile(string.Format("error getting getSha128 for file {0} exception {1}", filename, ex.Message));
                // On failure the exception text is returned in place of a hash, so a caller
                // comparing hashes sees a mismatch rather than an exception.
                return ex.ToString();
            }
        }

        /// <summary>
        /// Log file folder
        /// </summary>
        /// <returns>LocalAppDataFolder</returns>
        public static string LocalAppDataFolder()
        {

            // The log folder sits inside the machine-wide folder from poolProgramDataFolder, and
            // both levels are created on demand; errors such as denied access are not caught here.
            string appFolderPath = Path.Combine(cUtils.poolProgramDataFolder(), ApplicationSettings.LogFolder);

            if (!Directory.Exists(appFolderPath))
            {
                Directory.CreateDirectory(appFolderPath);
            }

            return appFolderPath;
        }

        /// <summary>
        /// this function will pool program data folder
        /// </summary>
        /// <returns>program data folder</returns>
        public static string poolProgramDataFolder()
        {

            // CommonApplicationData is shared by all users of the machine, unlike the per-user
            // folder from GetCurrentUserSetting.
            string appFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Path.Combine(ApplicationSettings.ProductName(), AppConstants.ApplicationFolder));

            //create if not exist
            if (!Directory.Exists(appFolderPath))
            {
                Directory.CreateDirectory(appFolderPath);
            }

            return appFolderPath;
        }

        /// <summary>
        /// Gets Division of current OS Running
        /// </summary>
        /// <returns> OS Name</returns>
        public static eOS GetOperatingSystemName()
        {
            eOS eOSName = eOS.other;
            string osName;

            try
            {
                // Maps the name string from OSInfo onto eOS, grouping each server edition with its
                // desktop counterpart; a name that matches no case, like an error, leaves
                // eOS.other.
                osName = OSInfo.Name.ToString();

                switch (osName)
                {
                    case "Windows 2000":
                    case "Windows Server 2003":
                    case "Windows XP":
                        eOSName = eOS.XP;
                        break;

                    case "Windows Server 2008":
                    case "Windows Vista":
                        eOSName = eOS.Vista;
                        break;

                    case "Windows Server 2008 R2":
                    case "Windows 7":
                        eOSName = eOS.Win7;
                        break;
                    case "Windows Server 2012":
                    case "Windows 8":
                    case "Windows 8.1":
                    case "Windows Server 2012 R2":
                        eOSName = eOS.Win8;
                        break;
                    case "Windows Server 2016":
                    case "Windows 10":
                        eOSName = eOS.Win10;
                        break;
                    case "unknown":
                        eOSName = eOS.other;
                        break;

                }
            }
            catch (Exception ex)
            {
                WritetoFile(string.Format("{0}|GetOperatingSystemName()|unable to os|error:{1}", "cutils", ex.Message));
            }
            return eOSName;
        }

        /// <summary>
        /// Gets Name of current OS Running
        /// </summary>
        /// <returns> OS Name</returns>
        public static eOS GetOS()
        {
            eOS eOSName = eOS.other;
            try
            {
                OperatingSystem OS = Environment.OSVersion;
                string sBuild = Environment.OSVersion.Version.Build.ToString();
                // Only major.minor is used, e.g. version 6.1 becomes "6.1" and maps to Win7, while
                // 6.2 and 6.3 both map to Win8; unlisted versions keep eOS.other.
                string sVersion = OS.Version.Major.ToString() + "." + OS.Version.Minor.ToString();

                switch (sVersion)
                {
                    case "10.0":
                        eOSName = eOS.Win10;
                        break;
                    case "6.3":
                        eOSName = eOS.Win8;
                        break;
                    case "6.2":
                        eOSName = eOS.Win8;
                        break;
                    case "6.1":
                        eOSName = eOS.Win7;
                        break;
                    case "6.0":
                        eOSName = eOS.Vista;
                        break;
                    case "5.2":
                        // 5.2 is the only version mapped to XP64, while 5.0 and 5.1 both map to
                        // XP.
                        eOSName = eOS.XP64;
                        break;
                    case "5.1":
                        eOSName = eOS.XP;
                        break;
                    case "5.0":
                        eOSName = eOS.XP;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                WritetoFile(string.Format("{0}|GetOS()|unable to os|error:{1}", "cutils", ex.Message));
            }
            return eOSName;
        }

        /// <summary>
        /// This function will find control object which is at run time added.
        /// </summary>
        /// <param name="parent">Parent control object </param>
        /// <param name="name">control name.</param>
        /// <returns>dependency objectg</returns>
        public static UIElement FindChildControlRecursive(DependencyObject parent, string name)
        {
            // Depth-first: each child is tested by name and, if it does not match, its own subtree
            // is searched before the next sibling, so the first match in that order is returned.
            UIElement retValue = null;
           
            // A null parent, or no match anywhere, returns null; only children that are
            // FrameworkElement have a Name to compare.
            if (parent != null)
            {
                int childsCount = System.Windows.Media.VisualTreeHelper.GetChildrenCount(parent);

                for (int i = 0; i < childsCount; i++)
                {
                    DependencyObject currentChild = System.Windows.Media.VisualTreeHelper.GetChild(parent, i);

                    if (currentChild is System.Windows.FrameworkElement && ((System.Windows.FrameworkElement)currentChild).Name == name)
                    {
                        retValue = currentChild as UIElement;
                        break;
                    }
                    else
                    {
                        retValue = FindChildControlRecursive(currentChild, name);
                        if (retValue != null)
                            break;
                    }
                }
            }            
            return retValue;
        }

        #endregion
    }
}
