/*
 * Static helpers for the rest of the program. They append text to files and send failures to the
 * Windows event log, find and create app data folders, and read update URLs from appSettings. They
 * also build a WebProxy from static proxy fields that GetInternetSettings fills, hash files, map
 * the running OS to an enum and search a WPF visual tree. Many methods catch their own exceptions,
 * log them through WritetoLogFile and return a default value instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Text;
using System.Windows;
using System.Windows.Media;

namespace DrariVo
{
	/// <summary>
	/// This class contains common utility methods and functions used throughout the application.
	/// </summary>

	[FileIOPermissionAttribute(SecurityAction.Demand, Unrestricted = true, AllFiles = FileIOPermissionAccess.AllAccess)]
	public class cUtils
	{
		//Proxy.
		private static bool _UseProxyServer;
		private static bool _ProxyAuthentication;
		private static bool _AutoDetect_IE_ProxySettings;
		private static string _IPAddress;
		private static int _Port;
		private static string _UserName;
		private static string _Password;

        /// <summary>
        /// These static properties give get/set access to the proxy fields above. Every value is
        /// shared across the process: GetInternetSettings overwrites all of them, and
        /// LoadProxySettings reads them right after calling it.
        /// </summary>
        public static bool UseProxyServer
        {
            get { return cUtils._UseProxyServer; }
            set { cUtils._UseProxyServer = value; }
        }

        public static bool ProxyAuthentication
        {
            get { return cUtils._ProxyAuthentication; }
            set { cUtils._ProxyAuthentication = value; }
        }

        public static bool AutoDetect_IE_ProxySettings
        {
            get { return cUtils._AutoDetect_IE_ProxySettings; }
            set { cUtils._AutoDetect_IE_ProxySettings = value; }
        }

        public static string IPAddress
        {
            get { return cUtils._IPAddress; }
            set { cUtils._IPAddress = value; }
        }

        public static int Port
        {
            get { return cUtils._Port; }
            set { cUtils._Port = value; }
        }

        public static string UserName
        {
            get { return cUtils._UserName; }
            set { cUtils._UserName = value; }
        }

        public static string Password
        {
            get { return cUtils._Password; }
            set { cUtils._Password = value; }
        }

		/// <summary>
		/// Appends one line to the log file at AVo.gVH.a8P, creating the file first if it is
		/// missing; any exception is written to the event log under the source from AVo.gVH.zRW()
		/// and is not rethrown.
		/// </summary>
		static public void WritetoLogFile(string str)
		{
			StreamWriter logfile = null;
			try
			{
				if (!File.Exists(AVo.gVH.a8P))
				{
					// The empty file is created and closed before the StreamWriter opens it;
					// CreateNew throws if the file appeared after the Exists check, and that lands
					// in the catch.
					FileStream fs = new FileStream(AVo.gVH.a8P, FileMode.CreateNew, FileAccess.Write);
					fs.Close();
					fs.Dispose();
				}
				logfile = new StreamWriter(AVo.gVH.a8P, true);

				// Each line reads "MM/dd/yyyy hh:mm:ss|text", using the 12-hour hh field, so a
				// message logged at 14:05:09 on 3 March shows as "03/03/yyyy 02:05:09|text".
				logfile.WriteLine(string.Format("{0}|{1}", DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss"), str));
				logfile.Close();
				logfile.Dispose();
			}
			catch (Exception ex)
			{

				EventLog.WriteEntry(AVo.gVH.zRW(), "In WritetoFile :" + ex.ToString());
			}
		}

		/// <summary>
		/// Writes the text to a external file.
		/// </summary>
		/// <param name="strwrite"></param>
		/// <param name="pathwrite"></param>
		/// <param name="writeLine"></param>
		/// <param name="appendtofile"></param>
		static public void writefile(string strwrite, string pathwrite, bool writeLine, bool appendtofile)
		{
			StreamWriter logfile = null;
			try
			{
				//create the file 
				if (!File.Exists(pathwrite))
				{
					FileStream fs = new FileStream(pathwrite, FileMode.CreateNew, FileAccess.Write);
					fs.Close();
					fs.Dispose();
				}
				// A false appendtofile truncates an existing file and overwrites it; true adds the
				// text at its end.
				logfile = new StreamWriter(pathwrite, appendtofile);
				// With writeLine a newline follows the text; otherwise the text is written as it
				// is, so consecutive calls run together on one line.
				if (writeLine)
				{
					logfile.WriteLine(strwrite);
				}
				else
				{
					logfile.Write(strwrite);
				}
				logfile.Close();
				logfile.Dispose();
			}
			catch (Exception ex)
			{

				EventLog.WriteEntry(AVo.gVH.zRW(), "In WritetoFile :" + ex.ToString());
			}
		}

		public static string WinLogFileDirectory()
		{
			var directory = string.Empty;
			try
			{
				// Joins the roaming per-user ApplicationData folder with AVo.gVH.Sw6 and creates
				// the result if it does not exist.
				directory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), AVo.gVH.Sw6);

				if (!Directory.Exists(directory)) // if the directory doesn't exist
				{
					Directory.CreateDirectory(directory); // create new directory
				}

			}
			catch (TypeInitializationException ex)
			{
				// Only a TypeInitializationException is caught here: its inner exception is traced
				// and the original is rethrown. Any other exception, such as one from
				// CreateDirectory, propagates untraced.
				Trace.WriteLine(ex.InnerException);
				throw;
			}

			return directory;
		}

		/// <summary>
		/// Gets the collection of update urls as specified in the config file, passed GetupdateUrlType parameter.
		/// </summary>
		/// <returns></returns>
		public static List<string> GetUpdateUrlCollection(p6u.m6y.eCheckForUpdateType GetupdateType)
		{
			var url = new List<String>();

			try
			{

				var size = 0;
				switch (GetupdateType)
				{
					case p6u.m6y.eCheckForUpdateType.Check_All_Servers:

						// UPDATE_URL_COUNT decides how many numbered keys are read. A count of 3
						// reads UPDATE_URL1, UPDATE_URL2 and UPDATE_URL3 in that order, so index 0
						// is always UPDATE_URL1. A missing count converts to 0 and gives an empty
						// list; a non-numeric count throws FormatException, which is logged.
						size = Convert.ToInt32(ConfigurationManager.AppSettings["UPDATE_URL_COUNT"]);

						for (int cnt = 1; cnt <= size; cnt++)
						{
							url.Add(Convert.ToString(ConfigurationManager.AppSettings["UPDATE_URL" + cnt]));
						}
						break;

					case p6u.m6y.eCheckForUpdateType.Check_Primary_Server:
						// Primary reads only UPDATE_URL1 and Alternate_Server_1 reads only
						// UPDATE_URL2; any other enum value leaves the list empty.
						url.Add(Convert.ToString(ConfigurationManager.AppSettings["UPDATE_URL" + 1]));
						break;

					case p6u.m6y.eCheckForUpdateType.Check_Alternate_Server_1:
						url.Add(Convert.ToString(ConfigurationManager.AppSettings["UPDATE_URL" + 2]));
						break;

					default:
						break;
				}
			}
			catch (Exception ex)
			{

				WritetoLogFile(string.Format("{0}|GetUpdateUrlCollection()|error:{1}", "cUtils", ex.Message));
			}

			// After a caught exception, the list holds whatever was added before it.
			return url;
		}

		/// <summary>
		/// Loads the settings used to connect to the Internet.
		/// </summary>
		/// <returns></returns>
		public static WebProxy LoadProxySettings()
		{
			WebProxy proxySettings = null;
			try
			{
				//Load the Proxy setting-- 
				GetInternetSettings();

				// Checked after the static fields are refreshed. An explicit proxy at
				// IPAddress:Port is built only when a proxy is enabled and auto-detect is off,
				// with credentials added only if ProxyAuthentication is set; every other case uses
				// WebProxy.GetDefaultProxy.
				if (UseProxyServer == true)
				{
					if (AutoDetect_IE_ProxySettings == false)
					{
						proxySettings = new WebProxy(IPAddress, Port);

						if (ProxyAuthentication == true)
						{
							var credentials = new NetworkCredential(cUtils.UserName, cUtils.Password);
							proxySettings.Credentials = credentials;
						}
					}
					else
					{
						// Use the IE settings.
						proxySettings = WebProxy.GetDefaultProxy(); //To use I.E settings on the system.
					}
				}
				else
				{
					proxySettings = WebProxy.GetDefaultProxy(); //To use I.E settings on the system.
				}
			}
			catch (Exception ex)
			{

				WritetoLogFile(string.Format("{0}|LoadProxySettings()|error:{1}", "cUtils", ex.Message));
			}

			// Stays null if an exception was caught before proxySettings was assigned.
			return proxySettings;
		}

		public static void GetInternetSettings()
		{
			try
			{
				// Every field is first reset to defaults (auto-detect on, no proxy, empty address
				// and credentials, port 0), so values from an earlier call never carry over.
				AutoDetect_IE_ProxySettings = true;
				UseProxyServer = false;
				Password = UserName = IPAddress = string.Empty;
				Port = 0;

				DataSet ds = null;

				if (ds != null && (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0))
				{
					// Only a useproxyserver value that converts to 1 loads the row; any other
					// value takes the else branch, which restores the same defaults.
					if (Convert.ToInt32(ds.Tables[0].Rows[0]["useproxyserver"]) == 1)
					{
						UseProxyServer = Convert.ToBoolean(ds.Tables[0].Rows[0]["useproxyserver"]);
						IPAddress = Convert.ToString(ds.Tables[0].Rows[0]["ipaddress"]);
						// An empty port column becomes 0 rather than being passed to
						// Convert.ToInt32 on an empty string.
						Port = ((Convert.ToString(ds.Tables[0].Rows[0]["port"]) == string.Empty) ? 0 : Convert.ToInt32(ds.Tables[0].Rows[0]["port"]));
						AutoDetect_IE_ProxySettings = Convert.ToBoolean(ds.Tables[0].Rows[0]["auto_detect_ie"]);
						ProxyAuthentication = Convert.ToBoolean(ds.Tables[0].Rows[0]["proxy_authentication"]);
						UserName = Convert.ToString(ds.Tables[0].Rows[0]["username"]);
						Password = Convert.ToString(ds.Tables[0].Rows[0]["password"]);
					}
					else
					{
						AutoDetect_IE_ProxySettings = true;
						UseProxyServer = false;
						Password = UserName = IPAddress = string.Empty;
						Port = 0;
					}
				}
			}
			catch (Exception ex)
			{
				WritetoLogFile(string.Format("{0}|GetInternetSettings()|error:{1}", "cUtils", ex.Message));
			}
		}

		public static p6u.m6y.eCheckForUpdateType GetUrlServerType(string url)
		{
			// This initial value is returned only when an exception is caught.
			var type = p6u.m6y.eCheckForUpdateType.Check_Primary_Server;

			try
			{
				List<string> listUrl = cUtils.GetUpdateUrlCollection(p6u.m6y.eCheckForUpdateType.Check_All_Servers);

				int index = listUrl.FindIndex(x => x.ToLower() == url); //returns -1 if not found.
				switch (index)
				{
					// Index 0 gives Check_Primary_Server; any other index, including -1 for no
					// match, gives Check_Alternate_Server_1.
					case 0:
						type = p6u.m6y.eCheckForUpdateType.Check_Primary_Server;
						break;
					default:
						type = p6u.m6y.eCheckForUpdateType.Check_Alternate_Server_1;
						break;
				}

			}
			catch (Exception ex)
			{
				WritetoLogFile(string.Format("{0}|GetUrlServerType()|error:{1}", "cUtils", ex.Message));
			}

			return type;
		}

		/// <summary>
		/// Calculates the SHA1 hash for a file.
		/// </summary>
		/// <param name="Filename"></param>
		/// <returns></returns>
		static public string getSha128(string Filename)
		{
			string hashval = null;
			try
			{
				// FileShare.ReadWrite lets the file be hashed while another process has it open
				// for reading or writing.
				using (var input = new FileStream(Filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					var hash = new SHA1CryptoServiceProvider();
					var hashByte = hash.ComputeHash(input);
					input.Close();
					var sb = new StringBuilder(33);
					// SHA-1 gives 20 bytes, turned into 40 lower-case hex digits; each byte is
					// padded to two digits, so 0x0a becomes "0a", not "a".
					for (int i = 0; i <= hashByte.Length - 1; i++)
					{
						sb.Append(Convert.ToString(hashByte[i], 16).PadLeft(2, '0'));
					}
					hashval = sb.ToString();
				}
			}
			catch (Exception ex)
			{
				WritetoLogFile(string.Format("error getting getSha128 for file {0} exception {1}", Filename, ex.Message));
				// On failure the exception text is returned in place of a hash, so the result is
				// not null but also is not 40 hex digits.
				hashval = ex.ToString();
			}
			return hashval;
		}

		public static string GetAppPath()
		{
			// Joins the folder from GetCommonAppDataDirectory with AVo.gVH.Kwz and creates it if
			// missing; exceptions from CreateDirectory propagate to the caller.
			string strPath = Path.Combine(GetCommonAppDataDirectory(), AVo.gVH.Kwz);

			if (!Directory.Exists(strPath))     // if the directory doesn't exist
			{
				Directory.CreateDirectory(strPath); // create new directory
			}
			return strPath;
		}

		public static string GetCommonAppDataDirectory()
		{
			// The path is CommonApplicationData, then AVo.gVH.wVc(), then gPkG.GPkA.hPiD;
			// CreateDirectory also makes any missing intermediate folders.
			var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
				Path.Combine(AVo.gVH.wVc(), gPkG.GPkA.hPiD));

			if (!Directory.Exists(path)) // if the directory doesn't exist
			{
				Directory.CreateDirectory(path); // create new directory
			}

			return path;
		}

		/// <summary>
		/// The method returns the OS in human readable format and not the predefined string enum CONSTANTS.csOPERATINGSYSTEM.
		/// This was implemented during the creation of dump file.
		/// </summary>
		/// <returns></returns>
		public static p6u.m6y.eOS GetOperatingSystemName()
		{
			p6u.m6y.eOS os = p6u.m6y.eOS.other;
			string op = string.Empty;

			try
			{

				// The name from oPQc.WPQi.Name is matched exactly, and several names share one
				// enum value, for example "Windows Server 2008 R2" gives Win7 and "Windows 2000"
				// gives XP. Any name not listed keeps the initial value other.
				op = oPQc.WPQi.Name.ToString();
				switch (op)
				{
					case "Windows Vista":
						os = p6u.m6y.eOS.Vista;
						break;
					case "Windows 10":
						os = p6u.m6y.eOS.Win10;
						break;
					case "Windows XP":
						os = p6u.m6y.eOS.XP;
						break;
					case "Windows 2000":
						os = p6u.m6y.eOS.XP;
						break;

					case "Windows Server 2003":
						os = p6u.m6y.eOS.XP;
						break;
					case "Windows Server 2008":
						os = p6u.m6y.eOS.Vista;
						break;
					case "Windows Server 2012":
						os = p6u.m6y.eOS.Win8;
						break;
					case "Windows Server 2012 R2":
						os = p6u.m6y.eOS.Win8;
						break;
					case "Windows Server 2016":
						os = p6u.m6y.eOS.Win10;
						break;
					case "Windows Server 2008 R2":
						os = p6u.m6y.eOS.Win7;
						break;
					case "Windows 7":
						os = p6u.m6y.eOS.Win7;
						break;
					case "Windows 8":
						os = p6u.m6y.eOS.Win8;
						break;
					case "Windows 8.1":
						os = p6u.m6y.eOS.Win8;
						break;
					case "unknown":
						os = p6u.m6y.eOS.other;
						break;

					default:
						break;
				}

			}
			catch (Exception ex)
			{

				WritetoLogFile(string.Format("{0}|GetOperatingSystemName()|unable to os|error:{1}", "cutils", ex.Message));

			}
			return os;
		}

		/// <summary>
		/// This method returns only the limited OS used by the reports. This was implemented during the creation of dump file.
		/// </summary>
		/// <returns></returns>
		public static p6u.m6y.eOS GetOS()
		{
			try
			{
				OperatingSystem osInfo = Environment.OSVersion;
				int MyOSVersion = osInfo.Version.Major;
				string strOSVersion = MyOSVersion.ToString() + "." + osInfo.Version.Minor.ToString();

				// The key is "Major.Minor" from Environment.OSVersion, so version 6.1 becomes
				// "6.1" and gives Win7. Both 6.2 and 6.3 give Win8, 5.0 and 5.1 give XP, and any
				// other version or a caught exception gives other.
				switch (strOSVersion)
				{
					case "5.1":
					case "5.0":
						return p6u.m6y.eOS.XP;
					case "5.2":
						return p6u.m6y.eOS.XP64;
					case "6.0":
						return p6u.m6y.eOS.Vista;
					case "6.1":
						return p6u.m6y.eOS.Win7;
					case "6.2":
						return p6u.m6y.eOS.Win8;
					case "6.3":
						return p6u.m6y.eOS.Win8;
					case "10.0":
						return p6u.m6y.eOS.Win10;
					default:
						break;
				}


			}
			catch (Exception ex)
			{

				WritetoLogFile(string.Format("{0}|GetOS()|unable to os|error:{1}", "cutils", ex.Message));
			}

			return p6u.m6y.eOS.other;
		}

		/// <summary>
		/// Finds the instance of type UIelement recursively in the visualtree.
		/// </summary>
		/// <param name="o"></param>
		/// <param name="ChildName"></param>
		/// <returns></returns>
		public static UIElement FindVisualChild(DependencyObject o, string ChildName)
		{
			UIElement child = null;
			if (o != null)
			{
				// A depth-first, pre-order search: each child's Name is tested before that child's
				// subtree is searched, and o itself is never tested. The result is null when o is
				// null or nothing matches.
				int cnt = VisualTreeHelper.GetChildrenCount(o);
				for (int index = 0; index <= cnt - 1; index++)
				{
					var frameElmt = VisualTreeHelper.GetChild(o, index);
					// A child that is not a FrameworkElement has no Name to test, so the search
					// only descends into it.
					if ((frameElmt as FrameworkElement) != null
						 && (frameElmt as FrameworkElement).Name == ChildName) //Is the current framework element the one we're digging for
					{
						child = frameElmt as UIElement;
						break;
					}
					else //Keep digging down!
					{
						child = FindVisualChild(frameElmt, ChildName);

						// Stopping at the first non-null result means a match deep inside an
						// earlier child wins over a match in a later sibling.
						if (child != null)
							break;
					}
				}
			}

			return child;
		}
	}
}
