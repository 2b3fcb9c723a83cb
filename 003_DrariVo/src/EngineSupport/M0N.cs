using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace EngineSupport
{
    /// <summary>
    /// The scan engine's helpers: its log, its folders, the paths and switches of its command line,
    /// file hashes and types, shortcuts, and the folder lists it skips or scans first.
    /// </summary>
    public class M0N
    {
        /// <summary>The program's folder, where the tools it ships with lie.</summary>
        public static string GetProgramFolder()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>Writes a line to the program's log.</summary>
        public void nKb(string message)
        {
            bDP.yDo.YDJ(message);
        }

        /// <summary>The folder of the signature database.</summary>
        public string GetDatabaseFolder()
        {
            return new wCA.pCB().GetDatabaseFolder();
        }

        /// <summary>The folder of the program's data: Settings.db and the quarantine.</summary>
        public string GetDataFolder()
        {
            return new wCA.pCB().GetDataPath();
        }

        /// <summary>The folder of the scan reports, and the name of a report.</summary>
        public string GetReportFolder()
        {
            return wkC.gk2.GetScanLogFolder();
        }

        public string NewReportName()
        {
            return "report_" + DateTime.Now.ToString("MM-dd-yy-hhmmss") + ".log";
        }

        /// <summary>The folder archives are unpacked to for scanning.</summary>
        public string GetUnpackFolder()
        {
            return Path.Combine(GetProgramFolder(), "Temp");
        }

        /// <summary>A new folder under NKM for one archive, made when create is set.</summary>
        public string NewUnpackFolder(bool create)
        {
            string folder = Path.Combine(GetUnpackFolder(), Guid.NewGuid().ToString("N"));
            if (create)
            {
                Directory.CreateDirectory(folder);
            }
            return folder;
        }

        /// <summary>A spyware name as a folder name: characters a file name may not hold become '_'.</summary>
        public string ToFolderName(string name)
        {
            foreach (char invalid in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(invalid, '_');
            }
            return name;
        }

        /// <summary>
        /// Runs a program with its arguments, without a window unless showWindow is set, waits for
        /// it when wait is set and returns its exit code; -1 when it could not run.
        /// </summary>
        public int PKe(string fileName, string arguments, bool showWindow, bool wait, bool hidden)
        {
            try
            {
                ProcessStartInfo startInfo = new ProcessStartInfo(fileName, arguments);
                startInfo.UseShellExecute = false;
                startInfo.CreateNoWindow = !showWindow;
                startInfo.WindowStyle = hidden ? ProcessWindowStyle.Hidden : ProcessWindowStyle.Normal;
                using (Process process = Process.Start(startInfo))
                {
                    if (!wait)
                    {
                        return 0;
                    }
                    process.WaitForExit();
                    return process.ExitCode;
                }
            }
            catch (Exception ex)
            {
                nKb(string.Format("M0N|PKe({0})|error:{1}", fileName, ex.Message));
                return -1;
            }
        }

        /// <summary>
        /// The bytes of a registry export (UTF-16, as regedit writes it); without its first line,
        /// the "Windows Registry Editor" header, when it is to be added to another export.
        /// </summary>
        public byte[] ReadRegistryExport(string filePath, bool withoutHeader)
        {
            byte[] bytes = File.ReadAllBytes(filePath);
            if (!withoutHeader)
            {
                return bytes;
            }
            string text = Encoding.Unicode.GetString(bytes).TrimStart('\uFEFF');
            int lineEnd = text.IndexOf('\n');
            return Encoding.Unicode.GetBytes(lineEnd < 0 ? string.Empty : text.Substring(lineEnd + 1));
        }

        /// <summary>Writes the bytes to a file, or adds them at its end.</summary>
        public void RKI(byte[] bytes, string filePath, bool append)
        {
            using (FileStream stream = new FileStream(filePath, append ? FileMode.Append : FileMode.Create, FileAccess.Write))
            {
                stream.Write(bytes, 0, bytes.Length);
            }
        }

        /// <summary>The text of a file, in the encoding its byte order mark names.</summary>
        public string ReadText(string filePath)
        {
            return File.ReadAllText(filePath);
        }

        /// <summary>Names from the database and the ignore list are kept as they stand.</summary>
        public string BKs(string text)
        {
            return text;
        }

        /// <summary>The ';'-separated folders and files of a /fs switch that exist; false when none does.</summary>
        public bool GetExistingPaths(string paths, out string[] existing)
        {
            existing = Split(paths).Where(p => Directory.Exists(p) || File.Exists(p)).ToArray();
            return existing.Length > 0;
        }

        /// <summary>The ';'-separated files of a /sf switch that exist; false when none does.</summary>
        public bool GetExistingFiles(string paths, out string[] existing)
        {
            existing = Split(paths).Where(File.Exists).ToArray();
            return existing.Length > 0;
        }

        private static IEnumerable<string> Split(string paths)
        {
            return (paths ?? string.Empty).Split(';').Select(p => p.Trim().Trim('"')).Where(p => p.Length > 0);
        }

        /// <summary>
        /// Whether a switch's value can be used: kind 0 is a name (of a quarantine folder), which
        /// must hold no character a file name may not; kind 1 is a file to write, whose folder must
        /// exist, or is made when create is set.
        /// </summary>
        public bool IsValidSwitchValue(string value, bool create, int kind)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            if (kind == 0)
            {
                return value.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
            }
            try
            {
                string folder = Path.GetDirectoryName(Path.GetFullPath(value));
                if (!Directory.Exists(folder) && create)
                {
                    Directory.CreateDirectory(folder);
                }
                return Directory.Exists(folder);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>The file names of a ','- or ';'-separated extension list, as a pattern: "exe,dll" gives "\.(exe|dll)$".</summary>
        public string ExtensionPattern(string extensions)
        {
            IEnumerable<string> names = extensions.Split(',', ';').Select(e => Regex.Escape(e.Trim().TrimStart('*').TrimStart('.'))).Where(e => e.Length > 0);
            return @"\.(" + string.Join("|", names) + ")$";
        }

        /// <summary>The MD5 of a file as hex, empty when it cannot be read.</summary>
        public string GetMd5(string filePath)
        {
            try
            {
                using (MD5 md5 = MD5.Create())
                using (FileStream stream = File.OpenRead(filePath))
                {
                    return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", string.Empty).ToLower();
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>The 64-bit value a text is looked up by in the database.</summary>
        public ulong GetLookupHash(string text)
        {
            return MachineIdentity.Hashing.Crc64.Compute(0UL, Encoding.Default.GetBytes(text));
        }

        /// <summary>The PE signature the scanner reads from a file, empty when it has none.</summary>
        public string GetPeSignature(string filePath)
        {
            ScanDll.cScanFile scanFile = new ScanDll.cScanFile();
            scanFile.FileName = filePath;
            scanFile.ScanFile();
            return scanFile.Signature == 0 ? string.Empty : scanFile.Signature.ToString();
        }

        /// <summary>Whether a file is an executable image (begins with "MZ"), and its size.</summary>
        public pee.pex.eFileType GetFileType(string filePath, out long size)
        {
            size = 0;
            try
            {
                using (FileStream stream = File.OpenRead(filePath))
                {
                    size = stream.Length;
                    return stream.ReadByte() == 'M' && stream.ReadByte() == 'Z' ? pee.pex.eFileType.PE : pee.pex.eFileType.NONPE;
                }
            }
            catch (Exception)
            {
                return pee.pex.eFileType.NONPE;
            }
        }

        public bool FolderExists(string path)
        {
            return Directory.Exists(path);
        }

        /// <summary>Whether a file is a shortcut, and the file it points to.</summary>
        public bool IsShortcut(string filePath)
        {
            return filePath.EndsWith(".lnk", StringComparison.OrdinalIgnoreCase);
        }

        public string GetShortcutTarget(string shortcutPath)
        {
            try
            {
                IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShell();
                return ((IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(shortcutPath)).TargetPath;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>The registry hive a database entry names ("hkey_local_machine", "hkcu" ...).</summary>
        public RegistryKey GetHive(string hive)
        {
            switch (hive.ToLower())
            {
                case "hkey_local_machine":
                case "hklm":
                    return Registry.LocalMachine;
                case "hkey_classes_root":
                case "hkcr":
                    return Registry.ClassesRoot;
                case "hkey_users":
                case "hku":
                    return Registry.Users;
                default:
                    return Registry.CurrentUser;
            }
        }

        /// <summary>The cookie folders of Internet Explorer and Edge on Windows 10.</summary>
        public List<string> GetCookieFolders()
        {
            string cookies = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Microsoft", "Windows", "INetCookies");
            return new List<string> { cookies, Path.Combine(cookies, "Low") };
        }

        /// <summary>Folders a scan never enters: the program's own and its data folder.</summary>
        public void GetExcludedFolders(ref List<string> folders)
        {
            folders = new List<string> { GetProgramFolder().TrimEnd('\\').ToLower(), GetDataFolder().TrimEnd('\\').ToLower() };
        }

        /// <summary>Parts of a path that leave it out of a scan: the quarantine under the data folder.</summary>
        public void GetExcludedPathParts(ref List<string> parts)
        {
            parts = new List<string> { GetDataFolder().TrimEnd('\\').ToLower() + "\\" };
        }

        /// <summary>The folders a quick scan goes through: where programs put what runs at start and what they fetch.</summary>
        public void GetQuickScanFolders(ref List<string> folders)
        {
            folders = new List<string>
            {
                Environment.GetFolderPath(Environment.SpecialFolder.Startup),
                Environment.GetFolderPath(Environment.SpecialFolder.CommonStartup),
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                Path.GetTempPath()
            }.Select(f => f.TrimEnd('\\').ToLower()).Distinct().ToList();
        }
    

        #region The updater's (Updates.Updater): its server, the query it sends, its download folder

        /// <summary>The product id the program's server addresses carry (13093, as its links send it).</summary>
        public string GetProductId()
        {
            return "13093";
        }

        /// <summary>The product name.</summary>
        public string GetProductName()
        {
            return cqVA.pqVB.ProductName;
        }

        /// <summary>The first update server (App.config UPDATE_URL1).</summary>
        public string GetPrimaryUpdateServer()
        {
            return Convert.ToString(ConfigurationManager.AppSettings["UPDATE_URL1"]);
        }

        /// <summary>
        /// The update servers to ask (App.config): all UPDATE_URL_COUNT of UPDATE_URL1, UPDATE_URL2...,
        /// or the one a retry turns to.
        /// </summary>
        public List<string> GetUpdateServers(pee.pex.eCheckForUpdateType checkType)
        {
            List<string> servers = new List<string>();
            switch (checkType)
            {
                case pee.pex.eCheckForUpdateType.Check_All_Servers:
                    int count;
                    int.TryParse(Convert.ToString(ConfigurationManager.AppSettings["UPDATE_URL_COUNT"]), out count);
                    for (int i = 1; i <= count; i++)
                    {
                        servers.Add(Convert.ToString(ConfigurationManager.AppSettings["UPDATE_URL" + i]));
                    }
                    break;
                case pee.pex.eCheckForUpdateType.Check_Primary_Server:
                    servers.Add(Convert.ToString(ConfigurationManager.AppSettings["UPDATE_URL1"]));
                    break;
                case pee.pex.eCheckForUpdateType.Check_Alternate_Server_1:
                    servers.Add(Convert.ToString(ConfigurationManager.AppSettings["UPDATE_URL2"]));
                    break;
            }
            return servers;
        }

        /// <summary>Which server an address is: the first of GetUpdateServers is the primary one, any other an alternate.</summary>
        public pee.pex.eCheckForUpdateType GetServerType(string serverUrl)
        {
            return GetUpdateServers(pee.pex.eCheckForUpdateType.Check_All_Servers).FindIndex(url => string.Equals(url, serverUrl, StringComparison.OrdinalIgnoreCase)) == 0
                ? pee.pex.eCheckForUpdateType.Check_Primary_Server
                : pee.pex.eCheckForUpdateType.Check_Alternate_Server_1;
        }

        /// <summary>
        /// What the check appends to a server's address: App.config ClientInfoFormat with the product
        /// id ({0}), name ({1}) and installed database version ({2}); empty when there is none.
        /// </summary>
        public string GetClientInfo(string productCode, string productName, uint databaseVersion)
        {
            return string.Format(ConfigurationManager.AppSettings["ClientInfoFormat"] ?? string.Empty, productCode, Uri.EscapeDataString(productName), databaseVersion);
        }

        /// <summary>The folder updates are downloaded to, under the data folder.</summary>
        public string GetDownloadFolder()
        {
            return Path.Combine(GetDataFolder(), "Updates");
        }

        /// <summary>The SHA-1 hash of a file in lower-case hex, as the version file gives it.</summary>
        public string GetSha1(string filePath)
        {
            using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (SHA1 sha1 = SHA1.Create())
            {
                return BitConverter.ToString(sha1.ComputeHash(stream)).Replace("-", string.Empty).ToLower();
            }
        }

        #endregion
    }
}
