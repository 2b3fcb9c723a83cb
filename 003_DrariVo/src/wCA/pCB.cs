using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Microsoft.Win32;

namespace wCA
{
    /// <summary>
    /// Shared helper of the engine, the databases and the archive tools: the program's data and
    /// log folders under ProgramData\&lt;company&gt;\&lt;product&gt;, the engine log, text files
    /// and registry roots by name.
    /// </summary>
    public class pCB
    {
        /// <summary>Random numbers that keep generated file names apart.</summary>
        public Random RandomGenerator = new Random();

        /// <summary>The program's data folder (Settings.db, Update.ini and the rest).</summary>
        public static string GetDataFolder()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                cqVA.pqVB.GetCompanyName(), cqVA.pqVB.ProductName);
        }

        /// <summary>The program's data folder.</summary>
        public string GetDataPath()
        {
            return GetDataFolder();
        }

        /// <summary>The folder of the signature databases: the data folder.</summary>
        public string GetDatabaseFolder()
        {
            return GetDataFolder();
        }

        /// <summary>The program's version, as shown and sent with the web links.</summary>
        public string GCf()
        {
            return wkC.gk2.Sk5();
        }

        /// <summary>
        /// The version this one replaced, sent as oldappversion; the program keeps no record of it
        /// (its setup would), so there is none and the callers send no such parameter.
        /// </summary>
        public string dC1()
        {
            return string.Empty;
        }

        private string storedVersion = string.Empty;

        /// <summary>The version kept for the after-update page (read, then kept again).</summary>
        public string GetStoredVersion()
        {
            return storedVersion;
        }

        public void SetStoredVersion(string value)
        {
            storedVersion = value;
        }

        /// <summary>The folder the utility kit's installers are downloaded to, under the data folder.</summary>
        public string GetDownloadsFolder()
        {
            return Path.Combine(GetDataFolder(), "Downloads");
        }

        /// <summary>The download links of the utility kit's products, from the program's settings like the others (*_TRY_IT_NOW).</summary>
        public static DownloadLinks TryItNowLinks = new DownloadLinks();

        public class DownloadLinks
        {
            public string GetAipTryItNowUrl()
            {
                return Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["AIP_TRY_IT_NOW"]);
            }

            public string GetAduTryItNowUrl()
            {
                return Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["ADU_TRY_IT_NOW"]);
            }
        }

        /// <summary>The name of this computer, written in the scan log's header.</summary>
        public string PjM()
        {
            return Environment.MachineName;
        }

        /// <summary>
        /// Ends the processes a memory detection points at (those run from its path), and waits for
        /// them so that the file can be removed next. A process that can't be read or ended is left.
        /// </summary>
        public void Fjk(ScanResults.UiT item)
        {
            foreach (Process process in Process.GetProcesses())
            {
                try
                {
                    if (string.Equals(process.MainModule.FileName, item.lii, StringComparison.OrdinalIgnoreCase))
                    {
                        process.Kill();
                        process.WaitForExit(5000);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>The folder of the logs, scan logs included.</summary>
        public string Pjc()
        {
            return Path.Combine(GetDataFolder(), "Logs");
        }

        /// <summary>Adds a line with the time to the engine log; a log that can't be written is left.</summary>
        public void PC0(string message)
        {
            try
            {
                Directory.CreateDirectory(Pjc());
                File.AppendAllText(Path.Combine(Pjc(), "log.txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " | " + message + Environment.NewLine);
            }
            catch (Exception)
            {
            }
        }

        [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
        private static extern bool ExitWindowsEx(uint flags, uint reason);

        /// <summary>
        /// Ends the Windows session with ExitWindowsEx's flags (4 forces a log off, 6 a forced
        /// restart), once the shutdown privilege is on; a failure is logged.
        /// </summary>
        public void Ujo(int flags)
        {
            try
            {
                using (ProcessPrivileges.AccessTokenHandle token = ProcessPrivileges.ProcessExtensions.GetAccessTokenHandle(Process.GetCurrentProcess(), ProcessPrivileges.TokenAccessRights.AdjustPrivileges | ProcessPrivileges.TokenAccessRights.Query))
                {
                    ProcessPrivileges.ProcessExtensions.EnablePrivilege(token, ProcessPrivileges.Privilege.Shutdown);
                }
                if (!ExitWindowsEx((uint)flags, 0))
                {
                    PC0("Ujo(" + flags + ") | ExitWindowsEx error " + System.Runtime.InteropServices.Marshal.GetLastWin32Error());
                }
            }
            catch (Exception ex)
            {
                PC0("Ujo(" + flags + ") | " + ex.Message);
            }
        }

        // GetDataPath and PC0 under the names the system cleaner's store (CleanerStore.SystemCleanerStore) calls them.
        public string GetBackupFilesPath() { return GetDataPath(); }
        public void appendErrorLog(string message) { PC0(message); }

        /// <summary>Values of the signature database are kept as they stand, on write and on read (as EngineSupport.M0N.BKs keeps names).</summary>
        public string WjZ(string text)
        {
            return text;
        }

        /// <summary>Writes text to a file: over what it held, or after it; with a line end when newLine.</summary>
        public void zCe(string text, string path, bool overwrite, bool newLine)
        {
            WriteTextInEncoding(text, path, !overwrite, newLine, Encoding.UTF8);
        }

        /// <summary>Writes text to a file in the encoding given: after what it held when append.</summary>
        public void WriteTextInEncoding(string text, string path, bool append, bool newLine, Encoding encoding)
        {
            string content = newLine ? text + Environment.NewLine : text;
            if (append)
                File.AppendAllText(path, content, encoding);
            else
                File.WriteAllText(path, content, encoding);
        }

        /// <summary>
        /// Removes what a detection points at: the file, or the folder with all it holds; read-only
        /// files are made writable first. A path that is neither is left.
        /// </summary>
        public void DeletePath(string path)
        {
            if (File.Exists(path))
            {
                File.SetAttributes(path, FileAttributes.Normal);
                File.Delete(path);
            }
            else if (Directory.Exists(path))
            {
                foreach (string file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
                    File.SetAttributes(file, FileAttributes.Normal);
                Directory.Delete(path, true);
            }
        }

        /// <summary>The registry root a name stands for (HKEY_LOCAL_MACHINE or HKLM and so on); null for none.</summary>
        public RegistryKey GetRootKey(string rootName)
        {
            switch ((rootName ?? string.Empty).ToUpperInvariant())
            {
                case "HKEY_LOCAL_MACHINE":
                case "HKLM":
                    return Registry.LocalMachine;
                case "HKEY_CURRENT_USER":
                case "HKCU":
                    return Registry.CurrentUser;
                case "HKEY_CLASSES_ROOT":
                case "HKCR":
                    return Registry.ClassesRoot;
                case "HKEY_USERS":
                case "HKU":
                    return Registry.Users;
                case "HKEY_CURRENT_CONFIG":
                case "HKCC":
                    return Registry.CurrentConfig;
                default:
                    return null;
            }
        }
    }
}
