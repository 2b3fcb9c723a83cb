/*
 * Collects the programs that start at logon into one list of fEOe records, and removes, enables or
 * disables them. The sources are registry run keys, a registry store of disabled entries under
 * cPuW, the startup folders and their backup folders, and root-folder Task Scheduler tasks.
 * GetStatupInfo runs a fixed sequence of scans, and each scan hands what it finds to AddItem.
 * AddItem parses the command into a file path, rejects duplicates, reads the publisher from
 * version resources and appends to the shared lstStartUpProgram. Enabling or disabling a
 * startup-folder file moves it between a startup folder and a backup folder, and RemoveItem
 * dispatches on an entry's location. Static helpers enable the backup and restore privileges and
 * mount a user's NTUSER.DAT under HKEY_USERS.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.ServiceProcess;
using System.Text;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;
using ProcessPrivileges;
using Xceed.Compression;
using Xceed.Compression.Formats;
using Xceed.Zip;

using static WPyl.LPya;
using YBY;
using Jvx;
using qPy9;
using rPyu;
using rPub;
using gPkG;
using PPUd;
using sqa;

namespace JP5v {

    /// <summary>
    /// Call GetStatupInfo on an instance before any path that reaches AddItem, because AddItem
    /// appends to lstStartUpProgram and only GetStatupInfo creates that list. The registry-hive
    /// helpers are static and need no instance.
    /// </summary>
    public class StartupManager : IDisposable
    {
        #region Delegates
        /// <summary>
        /// A handler reports its decision by assigning to bAction. The raiser passes the flag in by
        /// ref and reads it back after the call.
        /// </summary>
        public delegate void ItemActionHandler(object sender, string strItem, ref bool bAction);
        /// <summary>
        /// DisableStatupInfoFromStartUpFolder raises this with the item name and a flag that starts
        /// false. It kills the process and moves the file only if a handler sets bAction to true.
        /// </summary>
        public delegate void MessageActionHandler(object sender, string strMessage, ref bool bAction);
        #endregion

        #region Events
        /// <summary>
        /// Turning off WOW64 file-system redirection lets a 32-bit process see the real system and
        /// program folders. Redirection stays off for the calling thread until it is reverted, so
        /// AddItem pairs each successful disable with a revert.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool Wow64DisableWow64FsRedirection(ref IntPtr ptr);
        /// <summary>
        /// The revert takes the value that the disable call stored in ptr. SHGetSpecialFolderPath,
        /// declared next, fills a caller-sized buffer with a shell folder path. Callers pass a
        /// buffer of MAX_PATH capacity and set fCreate to false, so a missing folder is not
        /// created.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool Wow64RevertWow64FsRedirection(IntPtr ptr); [DllImport("shell32.dll")]
        static extern bool SHGetSpecialFolderPath(IntPtr hwndOwner, [Out] StringBuilder
        lpszPath, int nFolder, bool fCreate);
        /// <summary>
        /// This is the predefined HKEY_USERS handle value from the Windows headers. It needs
        /// unchecked because the value does not fit a positive Int32. RegLoadKey mounts hives
        /// beneath it.
        /// </summary>
        internal static readonly IntPtr HKEY_USERS = new IntPtr(unchecked((Int32)0x80000003));
        /// <summary>
        /// Capacity of each StringBuilder passed to SHGetSpecialFolderPath, the classic Windows
        /// path length limit.
        /// </summary>
        private const int MAX_PATH = 260;
        /// <summary>
        /// Shell folder id of the all-users startup folder, used in every common-startup lookup in
        /// this class.
        /// </summary>
        private const int CSIDL_COMMON_STARTUP = 24;
        /// <summary>
        /// GetFileVersionInfoProperty uses these three functions in order. It gets the resource
        /// size, reads the whole version block into a buffer, then queries sub-blocks inside that
        /// buffer.
        /// </summary>
        [DllImport("version.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetFileVersionInfo(string filename, int handle, int len, byte[] data);
        [DllImport("version.dll")]
        public static extern int GetFileVersionInfoSize(string filename, out int handle);
        [DllImport("version.dll")]
        public static extern bool VerQueryValue(byte[] pBlock, string pSubBlock, out IntPtr pValue, out uint len);
        [DllImport("Kernel32", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool CloseHandle(IntPtr hObject);
        /// <summary>
        /// Loads a hive file as a subkey of hKey and returns a Win32 error code. The calling
        /// process needs the backup and restore privileges, which AdjustPriviledge enables before
        /// each load.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        static extern int RegLoadKey(IntPtr hKey, string lpSubKey, string lpFile);
        private string strCompany = string.Empty;
        /// <summary>
        /// Shared result list. GetStatupInfo replaces it on each scan and returns this same object.
        /// AddItem appends to it and checks it for duplicates. Dispose clears it, which also
        /// empties the list a caller is holding.
        /// </summary>
        private List<fEOe> lstStartUpProgram = null;
        /// <summary>
        /// Holds the tasks from GetScheduleItems only until a consumer clears and nulls it. The
        /// consumers are ShowScheduleTasks, EnableScheduleTasks and DisableScheduleTasks, so each
        /// one must refill the list first.
        /// </summary>
        private List<Task> taskList = null;
        /// <summary>
        /// Profile subkey names read by LoadStaticRegistryList; that method rebuilds the list on
        /// each call.
        /// </summary>
        private List<string> _registryKeys = null;
        /// <summary>
        /// Raised when a startup-folder file that is about to be disabled matches a running
        /// process. The handler decides whether that process may be killed.
        /// </summary>
        public event MessageActionHandler _cancelSchedTask;
        public event ItemActionHandler _cancellationRequested;
        #endregion
        /// <summary>
        ///  GetStatupInfo
        /// </summary>
        public List<fEOe> GetStatupInfo()
        {
            // The scan order matters because AddItem drops a record equal to one already listed.
            // Enabled run-key values are collected before the disabled records under cPuW, and
            // live startup-folder files before their backups. A disabled copy of something already
            // enabled can then be rejected, and its subkey or backup file deleted.
            try
            {
                // Each call gets a new list, so a second scan does not add to the results of the
                // first.
                lstStartUpProgram = new List<fEOe>();
                lstStartUpProgram.Clear();
                GetStatupInfoFromRegistry();
                // On a 64-bit platform, the 64-bit view of cPuW under PPyf is read as well as the
                // 32-bit view read next.
                if ((WPyG == ePlatform.X64))
                {
                    AddToListStatupInfoFromRegistry(cPuW, PPyf, true);
                }
                AddToListStatupInfoFromRegistry(cPuW, PPyf, false);
                AddToListStatupInfoFromRegistry(cPuW, mPyi, false);
                // GetScheduleItems fills taskList and ShowScheduleTasks empties it, so these two
                // calls must stay together and in this order.
                GetScheduleItems();
                ShowScheduleTasks();
                GetStatupInfoFromStartUpFolder();
                GetStatupInfoFromBackupStartUpFolder();
            }
            catch (Exception ex)
            {
                // An exception stops the remaining scans, but the entries gathered so far are
                // still returned.
                OB3.cBM("GetStatupInfo | " + ex.Message);
            }
            return lstStartUpProgram;
        }
        /// <summary>
        ///  AddToListStatupInfoFromRegistry. Under PPyf the 64-bit view is read when getwow6432Node
        ///  is set, else the 32-bit view.
        /// </summary>
        private void AddToListStatupInfoFromRegistry(string subKey, int registryHive, bool getwow6432Node =
        false)
        {
            RegistryKey rk = null;
            string strItem = string.Empty;
            string strStartUpProgram = string.Empty;
            string strFullSubkeyName = string.Empty;
            bool bWow6432 = true;
            string strPath = string.Empty;
            int iRegistryHive = 0;
            try
            {
                if (!string.IsNullOrEmpty(subKey))
                {
                    // Under PPyf the key is opened read-only through SPyg.aPyj in the chosen view,
                    // and under mPyi from the current user's hive. Any other hive leaves rk null
                    // and nothing is listed.
                    if (registryHive == PPyf)
                    {
                        rk = SPyg.aPyj(Microsoft.Win32.RegistryHive.LocalMachine, getwow6432Node ? SPyg.RegistryHiveType.X64 :
                        SPyg.RegistryHiveType.X86).OpenSubKey(subKey, false);
                    }
                    else if (registryHive == mPyi)
                    {
                        rk = Registry.CurrentUser.OpenSubKey(subKey, false);
                    }
                    if (rk != null)
                    {
                        // The tree is walked depth-first. Each subkey is handled by a recursive
                        // call before this key's own values are read.
                        if (rk.SubKeyCount > 0)
                        {
                            string[] subkeyNames = rk.GetSubKeyNames();
                            for (int i = 0; i < subkeyNames.Length; i++)
                            {
                                string szSubkeyName = subkeyNames[i];
                                // Path.Combine joins with a backslash, which is also the registry
                                // separator, so the child path is valid for OpenSubKey.
                                AddToListStatupInfoFromRegistry(Path.Combine(subKey, szSubkeyName), registryHive,
                                getwow6432Node);
                            }
                        }
                        // Values named Path, Wow6432Node and RegistryHive fill fields of the
                        // record. Any other value name becomes the item and its data, lowercased,
                        // the command. If a key has several such values, the last one read wins.
                        if (rk.ValueCount > 0)
                        {
                            strFullSubkeyName = rk.Name;
                            string[] valueNames = rk.GetValueNames();
                            foreach (string szValueName in valueNames)
                            {
                                switch (szValueName)
                                {
                                    case "Path":
                                        strPath = rk.GetValue(szValueName).ToString().ToLower();
                                        break;
                                    case "Wow6432Node":
                                        bWow6432 = Convert.ToBoolean(rk.GetValue(szValueName));
                                        break;
                                    case "RegistryHive":
                                        iRegistryHive = Convert.ToInt32(rk.GetValue(szValueName));
                                        break;
                                    default:
                                        strItem = szValueName;
                                        strStartUpProgram = rk.GetValue(szValueName).ToString().ToLower();
                                        break;
                                }
                            }
                        }
                        // Every visited key, even a parent with no values, is offered to AddItem
                        // as a disabled registry entry with the stored hive, view flag and Path
                        // value. A false result means an empty command or, when Path is set, an
                        // entry equal to one already listed.
                        if (!AddItem(eCurrentStatus.Disabled, strItem, strStartUpProgram, eScheduleLocation.Registry,
                        strFullSubkeyName, bWow6432, iRegistryHive, strPath))
                        {
                            // A rejected record's own subkey is deleted from cPuW, opened writable
                            // in the hive given by the stored RegistryHive value. The subkey name
                            // is the last segment of rk.Name, so a key name ending in \Entry gives
                            // Entry.
                            int idx = 0;
                            string szName = string.Empty;
                            idx = strFullSubkeyName.LastIndexOf("\\");
                            szName = strFullSubkeyName.Substring(idx + 1);
                            if (iRegistryHive == PPyf)
                            {
                                rk = Registry.LocalMachine.OpenSubKey(cPuW, true);
                            }
                            else if (iRegistryHive == mPyi)
                            {
                                rk = Registry.CurrentUser.OpenSubKey(cPuW, true);
                            }
                            if ((rk != null) && (!string.IsNullOrEmpty(szName)))
                            {
                                rk.DeleteSubKeyTree(szName);
                                rk.Close();
                                rk = null;
                            }
                        }
                        rk.Close();
                        rk = null;
                    }
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        ///  GetStatupInfoFromRegistry
        /// </summary>
        private void GetStatupInfoFromRegistry()
        {
            string[] x86_hkcurun_path;
            int i;
            string item;
            try
            {
                // Each mPyQ key is read from HKLM in both views on a 64-bit platform, and
                // otherwise only through Registry.LocalMachine. yPyh keys are read only through
                // Registry.LocalMachine, and oPyz keys only from the current user's hive.
                x86_hkcurun_path = mPyQ;
                for (i = 0; i < x86_hkcurun_path.Length; i++)
                {
                    item = x86_hkcurun_path[i];
                    if ((WPyG == ePlatform.X64))
                    {
                        // Entries read here are flagged Wow6432Node false. Entries from
                        // GetStatupInfoFromRegistry32 under PPyf are flagged true, and
                        // RemoveRegistryItem uses that flag to choose which view to delete from.
                        GetStatupInfoFromRegistry64(PPyf, item);
                    }
                    GetStatupInfoFromRegistry32(PPyf, item);
                }
                string[] lm_runoncex64_path = yPyh;
                for (i = 0; i < lm_runoncex64_path.Length; i++)
                {
                    item = lm_runoncex64_path[i];
                    GetStatupInfoFromRegistry32(PPyf, item);
                }
                string[] hkcurunonce_path = oPyz;
                for (i = 0; i < hkcurunonce_path.Length; i++)
                {
                    string item2 = hkcurunonce_path[i];
                    GetStatupInfoFromRegistry32(mPyi, item2);
                }
            }
            catch (Exception ex)
            {
                OB3.cBM("GetStatupInfoFromRegistry | " + ex.Message);
            }
        }
        /// <summary>
        ///  GetStatupInfoFromRegistry64
        /// </summary>
        private void GetStatupInfoFromRegistry64(int registryHive, string subKey)
        {
            RegistryKey rk = null;
            string strFullSubkeyName = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(subKey))
                {
                    // Only PPyf is handled. For any other hive rk stays null and nothing is
                    // listed.
                    if (registryHive == PPyf)
                    {
                        RegistryKey baseKey = SPyg.aPyj(Microsoft.Win32.RegistryHive.LocalMachine, SPyg.RegistryHiveType.X64);
                        if (baseKey != null)
                        {
                            rk = baseKey.OpenSubKey(subKey);
                        }
                        baseKey = null;
                        // The name is built here instead of taken from rk.Name, for example
                        // HKEY_LOCAL_MACHINE\ followed by subKey. RemoveRegistryItem later splits
                        // it at the first backslash to get the hive and the subkey back.
                        strFullSubkeyName = Path.Combine("HKEY_LOCAL_MACHINE", subKey);
                    }
                    if (rk != null)
                    {
                        UIntPtr hKey = UIntPtr.Zero;
                        string[] valueNames = rk.GetValueNames();
                        // Values are read through the native handle from BPyy.kPyR with BPyy.aPy2,
                        // not through rk.GetValue. If no handle comes back, hKey stays zero and
                        // the key's values are skipped.
                        IntPtr intptr = BPyy.kPyR(rk);
                        if (intptr != IntPtr.Zero)
                        {
                            hKey = new UIntPtr((ulong)intptr.ToInt64());
                            intptr = IntPtr.Zero;
                        }
                        if ((valueNames != null) && (hKey != UIntPtr.Zero))
                        {
                            foreach (string szValueName in valueNames)
                            {
                                string Value = BPyy.aPy2(hKey, szValueName);
                                // Each value becomes an enabled entry with an empty Path, so
                                // AddItem runs no duplicate check on it.
                                AddItem(eCurrentStatus.Enabled, szValueName, Value, eScheduleLocation.Registry,
                                strFullSubkeyName, false, registryHive, string.Empty);
                                Value = null;
                            }
                            hKey = UIntPtr.Zero;
                        }
                        rk.Close();
                        rk = null;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        ///  GetStatupInfoFromRegistry32
        /// </summary>
        /// <param name="subKey">Registry Subkey Location</param>
        private void GetStatupInfoFromRegistry32(int registryHive, string subKey)
        {
            RegistryKey rk = null;
            bool getX86_32 = false;
            string strFullSubkeyName = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(subKey))
                {
                    // Registry.LocalMachine opens the view that matches the process bitness.
                    // Entries from it are flagged Wow6432Node true, so RemoveRegistryItem deletes
                    // them through Registry.LocalMachine rather than RemoveRegistry64.
                    if (registryHive == PPyf)
                    {
                        rk = Registry.LocalMachine.OpenSubKey(subKey, false);
                        getX86_32 = true;
                        getX86_32 = true;
                    }
                    else if (registryHive == mPyi)
                    {
                        rk = Registry.CurrentUser.OpenSubKey(subKey, false);
                    }
                    if (rk != null)
                    {
                        if (rk.ValueCount > 0)
                        {
                            if (string.IsNullOrEmpty(strFullSubkeyName))
                            {
                                // rk.Name is the full path starting with the hive name, which is
                                // the form RemoveRegistryItem splits at its first backslash.
                                strFullSubkeyName = rk.Name;
                            }
                            string[] valueNames = rk.GetValueNames();
                            foreach (string szValueName in valueNames)
                            {
                                // An exception on one value ends the loop, so the later values of
                                // this key are not listed.
                                AddItem(eCurrentStatus.Enabled, szValueName, rk.GetValue(szValueName).ToString(), eScheduleLocation.Registry, strFullSubkeyName, getX86_32, registryHive, string.Empty);
                            }
                        }
                        rk.Close();
                        rk = null;
                    }
                }
            }
            catch (Exception e)
            {
                OB3.cBM("AddToListStatupInfoFromRegistry | " + e.Message);
            }
        }
        /// <summary>
        /// Deletes one value from a key opened writable in the 64-bit HKLM view. It returns true
        /// only when the key opened and DeleteValue did not throw; a missing value name, for
        /// example, leaves the result false.
        /// </summary>
        private bool RemoveRegistry64(string subKey, string strItem)
        {
            bool result = false;
            RegistryKey rk = null;
            try
            {
                RegistryKey baseKey = SPyg.aPyj(Microsoft.Win32.RegistryHive.LocalMachine, SPyg.RegistryHiveType.X64);
                if (baseKey != null)
                {
                    rk = baseKey.OpenSubKey(subKey, true);
                }
                baseKey = null;
                if (rk != null)
                {
                    rk.DeleteValue(strItem);
                    result = true;
                    rk.Close();
                    rk = null;
                }
            }
            catch (Exception) { }
            return result;
        }
        /// <summary>
        /// Reads item.vEOa() as a registry path and deletes according to the status. A disabled
        /// record is a whole subkey under cPuW, and an enabled one is a single value inside a run
        /// key.
        /// </summary>
        public bool RemoveRegistryItem(fEOe item)
        {
            RegistryKey rk = null;
            int idx = 0;
            bool result = false;
            int registryHive = 0;
            string strItem = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(item.vEOa()))
                {
                    if (item.Status == eCurrentStatus.Disabled)
                    {
                        // The last path segment names the record's subkey, so a path ending in
                        // \Entry gives Entry. That tree is deleted from cPuW in the hive stored on
                        // the item.
                        idx = item.vEOa().LastIndexOf("\\");
                        strItem = item.vEOa().Substring(idx + 1);
                        if (item.RegistryHive == PPyf)
                        {
                            rk = Registry.LocalMachine.OpenSubKey(cPuW, true);
                        }
                        else if (item.RegistryHive == mPyi)
                        {
                            rk = GPkA.fPit.OpenSubKey(cPuW, true);
                        }
                        if (rk != null)
                        {
                            rk.DeleteSubKeyTree(strItem);
                            result = true;
                            rk.Close();
                            rk = null;
                        }
                    }
                    else if (item.Status == eCurrentStatus.Enabled)
                    {
                        // The path is split at the first backslash.
                        // HKEY_LOCAL_MACHINE\SOFTWARE\X\Run gives strHive HKEY_LOCAL_MACHINE and
                        // strItem SOFTWARE\X\Run, and tPyD turns the hive name into the code
                        // compared below. A path with no backslash gives idx -1, Remove throws,
                        // and the catch returns false.
                        idx = item.vEOa().IndexOf("\\");
                        string strHive = item.vEOa().Remove(idx);
                        strItem = item.vEOa().Substring(idx + 1);
                        registryHive = tPyD(strHive);
                        if (registryHive == PPyf)
                        {
                            // Wow6432Node false marks an entry read from the 64-bit view, so that
                            // is the view it is deleted from.
                            if (!item.Wow6432Node && (item.Status == eCurrentStatus.Enabled))
                            {
                                result = RemoveRegistry64(strItem, item.Item); return result;
                            }
                            rk = Registry.LocalMachine.OpenSubKey(strItem, true);
                        }
                        else if (registryHive == mPyi)
                        {
                            rk = GPkA.fPit.OpenSubKey(strItem, true);
                        }
                        else if (registryHive == nPyc)
                        {
                            rk = Registry.Users.OpenSubKey(strItem, true);
                        }
                        if (rk != null)
                        {
                            // DeleteValue throws when the value does not exist, and the catch
                            // turns that into a logged false result.
                            rk.DeleteValue(item.Item);
                            result = true;
                            rk.Close();
                            rk = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                OB3.cBM("RemoveRegistryItem | " + e.Message);
            }
            return result;
        }
        /// <summary>
        ///  GetStatupInfoFromStartUpFolder
        /// </summary>
        private bool GetStatupInfoFromStartUpFolder()
        {
            bool result = false;
            string startupPath = string.Empty;
            string[] items;
            int i;
            string strComppath;
            FileAttributes attr;
            string strRoot;
            string strName;
            string strPath;
            StringBuilder sb;
            string szPath;
            try
            {
                // Two folders are scanned with the same rules: the one from rvD.iq3() and the
                // all-users startup folder from the shell. Hidden files are skipped and .lnk files
                // go through GetStatupInfoFromStartUpFolderLink. Any other file is listed with its
                // lowercased full path as the command and its folder as the location.
                startupPath = rvD.iq3();
                if (Directory.Exists(startupPath))
                {
                    items = Directory.GetFiles(startupPath);
                    for (i = 0; i < items.Length; i++)
                    {
                        strComppath = items[i];
                        attr = File.GetAttributes(strComppath);
                        if (!((attr & FileAttributes.Hidden) == FileAttributes.Hidden))
                        {
                            if (Path.GetExtension(strComppath) == ".lnk")
                            {
                                // result reflects only non-link files, because
                                // GetStatupInfoFromStartUpFolderLink returns string.Empty on every
                                // path. The shortcut is still listed inside that call.
                                if (!string.IsNullOrEmpty(GetStatupInfoFromStartUpFolderLink(strComppath,
                                eCurrentStatus.Enabled, string.Empty)))
                                {
                                    result = true;
                                }
                            }
                            else
                            {
                                strRoot = Path.GetDirectoryName(strComppath);
                                strName = Path.GetFileName(strComppath);
                                strPath = Path.Combine(strRoot, strName).ToLower();
                                // Hive 0 and an empty strPath mean AddItem runs no duplicate check
                                // on a live file.
                                AddItem(eCurrentStatus.Enabled, strName, strPath, eScheduleLocation.Path, strRoot, false, 0,
                                string.Empty);
                                result = true;
                            }
                        }
                    }
                }
                sb = new StringBuilder(MAX_PATH);
                // The return value is not checked. If the call fails, the buffer stays empty,
                // Directory.Exists on an empty string is false, and the second folder is skipped.
                SHGetSpecialFolderPath(IntPtr.Zero, sb, CSIDL_COMMON_STARTUP, false);
                szPath = sb.ToString();
                sb = null;
                if (Directory.Exists(szPath))
                {
                    string[] dirs = Directory.GetFiles(szPath);
                    foreach (var item in dirs)
                    {
                        FileAttributes attr2 = File.GetAttributes(item);
                        if (!((attr2 & FileAttributes.Hidden) == FileAttributes.Hidden))
                        {
                            if (Path.GetExtension(item) == ".lnk")
                            {
                                if (!string.IsNullOrEmpty(GetStatupInfoFromStartUpFolderLink(item,
                               eCurrentStatus.Enabled, string.Empty)))
                                {
                                    result = true;
                                }
                            }
                            else
                            {
                                string strMachineStartUpdir44 = Path.GetDirectoryName(item);
                                string strName44 = Path.GetFileName(item);
                                string strPath44 = Path.Combine(strMachineStartUpdir44, strName44).ToLower();
                                AddItem(eCurrentStatus.Enabled, strName44, strPath44, eScheduleLocation.Path,
                                strMachineStartUpdir44, false, 0, string.Empty);
                                result = true;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                OB3.cBM("GetStatupInfoFromStartUpFolder | " + e.Message);
            }
            return result;
        }
        /// <summary>
        ///  GetStatupInfoFromBackupStartUpFolder
        /// </summary>
        private bool GetStatupInfoFromBackupStartUpFolder()
        {
            bool result = false;
            string backupPath = string.Empty;
            try
            {
                // The first backup folder is IPuP under rvD.wqq(). Its files are listed as
                // disabled, with the user's startup folder as strPath, the place a file would
                // return to. Unlike the live scan, hidden files are not skipped here.
                backupPath = Path.Combine(rvD.wqq(), IPuP);
                if (Directory.Exists(backupPath))
                {
                    string[] items = Directory.GetFiles(backupPath);
                    foreach (var item in items)
                    {
                        string strUserStartUpdir = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
                        if (Path.GetExtension(item) == ".lnk")
                        {
                            if (!string.IsNullOrEmpty(GetStatupInfoFromStartUpFolderLink(item,
                            eCurrentStatus.Disabled, strUserStartUpdir)))
                            {
                                result = true;
                            }
                        }
                        else
                        {
                            string strRoot = Path.GetDirectoryName(item);
                            string strName = Path.GetFileName(item);
                            string strPath = Path.Combine(strRoot, strName).ToLower();
                            // A false result means an empty command or a copy of a file already in
                            // the startup folder (see the Path branch in AddItem). In that case
                            // the backup copy is deleted.
                            if (!AddItem(eCurrentStatus.Disabled, strName, strPath, eScheduleLocation.Path, strRoot,
                            false, 0, strUserStartUpdir))
                            {
                                File.Delete(item);
                            }
                            result = true;
                        }
                    }
                }
                // The second backup folder is IPuP under the common application-data folder,
                // paired with the all-users startup folder from the shell.
                backupPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), IPuP);
                if (Directory.Exists(backupPath))
                {
                    StringBuilder sb = new StringBuilder(MAX_PATH);
                    SHGetSpecialFolderPath(IntPtr.Zero, sb, CSIDL_COMMON_STARTUP, false);
                    string szPath = sb.ToString();
                    sb = null;
                    string[] items = Directory.GetFiles(backupPath);
                    foreach (var item in items)
                    {
                        if (Path.GetExtension(item) == ".lnk")
                        {
                            if (!string.IsNullOrEmpty(GetStatupInfoFromStartUpFolderLink(item,
                            eCurrentStatus.Disabled, szPath)))
                            {
                                result = true;
                            }
                        }
                        else
                        {
                            string strRoot = Path.GetDirectoryName(item);
                            string strName = Path.GetFileName(item);
                            string strPath = Path.Combine(strRoot, strName).ToLower();
                            if (!AddItem(eCurrentStatus.Disabled, strName, strPath, eScheduleLocation.Path, strRoot,
                            false, 0, szPath))
                            {
                                File.Delete(item);
                            }
                            result = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                OB3.cBM("GetStatupInfoFromBackupStartUpFolder | " + e.Message);
            }
            return result;
        }
        /// <summary>
        ///  EnableStatupInfoFromStartUpFolder
        /// </summary>
        /// <param name="item"></param>
        /// <param name="location"></param>
        /// <returns></returns>
        private eResult EnableStatupInfoFromStartUpFolder(string item, string location)
        {
            eResult result = eResult.FAIL;
            string strComparePath = string.Empty;
            string[] files;
            int i;
            string file;
            string strMachineStartUpdir;
            string sourceFile;
            string destFile;
            StringBuilder sb;
            string szPath;
            try
            {
                strComparePath = Path.Combine(rvD.wqq(), IPuP);
                // This test ignores case, but the common-folder branch below is case-sensitive. A
                // location that matches neither leaves FAIL.
                if (strComparePath.ToLower().Contains(location.ToLower()))
                {
                    if (Directory.Exists(strComparePath))
                    {
                        result = eResult.ITEMEXISTS;
                        files = Directory.GetFiles(strComparePath); ;
                        for (i = 0; i < files.Length; i++)
                        {
                            file = files[i];
                            // The first file whose full path contains item is moved, in
                            // Directory.GetFiles order, so item "app" would also match
                            // "myapp.lnk". If no file matches, ITEMEXISTS is returned.
                            if (file.Contains(item))
                            {
                                strMachineStartUpdir = rvD.iq3();
                                sourceFile = file;
                                // The target is the rvD.iq3() folder, the same folder the disable
                                // path moves files out of.
                                destFile = Path.Combine(strMachineStartUpdir, Path.GetFileName(file));
                                // File.Move throws when the target already exists. The catch then
                                // logs and leaves result at ITEMEXISTS.
                                File.Move(sourceFile, destFile);
                                result = eResult.SUCCESS;
                                break;
                            }
                            else
                            {
                                result = eResult.ITEMEXISTS;
                            }
                        }
                    }
                    else
                    {
                        result = eResult.ITEMEXISTS;
                    }
                }
                else
                {
                    strComparePath = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), IPuP);
                    if (strComparePath.Contains(location))
                    {
                        if (Directory.Exists(strComparePath))
                        {
                            result = eResult.ITEMEXISTS;
                            string[] files44 = Directory.GetFiles(strComparePath);
                            foreach (var file44 in files44)
                            {
                                if (file44.Contains(item))
                                {
                                    sb = new StringBuilder(MAX_PATH);
                                    SHGetSpecialFolderPath(IntPtr.Zero, sb, CSIDL_COMMON_STARTUP, false);
                                    szPath = sb.ToString();
                                    string strMachineStartUpdir44 = szPath;
                                    string sourceFile44 = file44;
                                    string destFile44 = Path.Combine(strMachineStartUpdir44,
                                    Path.GetFileName(file44));
                                    File.Move(sourceFile44, destFile44);
                                    result = eResult.SUCCESS;
                                    sb = null;
                                    break;
                                }
                                else
                                {
                                    result = eResult.ITEMEXISTS;
                                }
                            }
                        }
                        else
                        {
                            result = eResult.ITEMEXISTS;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                OB3.cBM("EnableStatupInfoFromStartUpFolder | " + ex.Message);
            }
            return result;
        }
        /// <summary>
        ///  DisableStatupInfoFromStartUpFolder
        /// </summary>
        /// <param name="item"></param>
        /// <param name="location"></param>
        private eResult DisableStatupInfoFromStartUpFolder(string item, string location)
        {
            bool allow = false; eResult result = eResult.FAIL;
            try
            {
                string strMachineStartUpdir = rvD.iq3();
                // This branch is taken when location is a substring of the rvD.iq3() folder path,
                // ignoring case.
                if (strMachineStartUpdir.ToLower().Contains(location.ToLower()) || (strMachineStartUpdir.ToLower() ==
                location.ToLower()))
                {
                    if (Directory.Exists(strMachineStartUpdir))
                    {
                        result = eResult.ITEMEXISTS;
                        string[] files = Directory.GetFiles(strMachineStartUpdir); ;
                        for (int i = 0; i < files.Length; i++)
                        {
                            string file = files[i];
                            if (file.Contains(item))
                            {
                                string strBackupdir =
                                Path.Combine(rvD.wqq(), IPuP);
                                // The backup folder is created on first use so the move has a
                                // target.
                                if (!Directory.Exists(strBackupdir))
                                {
                                    Directory.CreateDirectory(strBackupdir);
                                }
                                string sourceFile = file;
                                string destFile = Path.Combine(strBackupdir, Path.GetFileName(file));
                                int processId = 0;
                                // Only non-link files are checked for a running process; a
                                // shortcut is moved without that check.
                                if (Path.GetExtension(file) != ".lnk")
                                {
                                    processId = IsProcessRunning(file);
                                }
                                // With no handler attached, allow stays false and ITEMRUNNING is
                                // returned without moving anything. A handler that sets allow to
                                // true gets the process killed and then the file moved.
                                if (processId != 0)
                                {
                                    if (_cancelSchedTask != null)
                                        _cancelSchedTask(this, item, ref allow);
                                    if (allow)
                                    {
                                        Process.GetProcessById(processId).Kill();
                                        File.Move(sourceFile, destFile);
                                    }
                                    else
                                    {
                                        return eResult.ITEMRUNNING;
                                    }
                                }
                                else
                                {
                                    File.Move(sourceFile, destFile);
                                }
                                result = eResult.SUCCESS;
                                break;
                            }
                            else
                            {
                                result = eResult.ITEMEXISTS;
                            }
                        }
                    }
                    else
                    {
                        result = eResult.ITEMEXISTS;
                    }
                }
                else
                {
                    StringBuilder sb = new StringBuilder(MAX_PATH);
                    SHGetSpecialFolderPath(IntPtr.Zero, sb, CSIDL_COMMON_STARTUP, false);
                    string szPath = sb.ToString();
                    sb = null;
                    // This is an exact, case-sensitive match with the all-users startup path. Any
                    // other location leaves FAIL.
                    if (szPath == location)
                    {
                        if (Directory.Exists(szPath))
                        {
                            result = eResult.ITEMEXISTS;
                            string[] files = Directory.GetFiles(szPath);
                            foreach (var file in files)
                            {
                                if (file.Contains(item))
                                {
                                    // Files from the all-users folder go to the common
                                    // application-data backup, which is where
                                    // EnableStatupInfoFromStartUpFolder and the backup scan look
                                    // for them.
                                    string strBackupdir44 = Path.Combine(Environment.GetFolderPath
                                    (System.Environment.SpecialFolder.CommonApplicationData), IPuP);
                                    if (!Directory.Exists(strBackupdir44))
                                    {
                                        Directory.CreateDirectory(strBackupdir44);
                                    }
                                    string sourceFile44 = file;
                                    string destFile44 = Path.Combine(strBackupdir44, Path.GetFileName(file));
                                    int processId = 0;
                                    if (Path.GetExtension(file) != ".lnk")
                                    {
                                        processId = IsProcessRunning(file);
                                    }
                                    if (processId != 0)
                                    {
                                        if (_cancelSchedTask != null)
                                            _cancelSchedTask(this, item, ref allow);
                                        if (allow)
                                        {
                                            Process.GetProcessById(processId).Kill();
                                            File.Move(sourceFile44, destFile44);
                                        }
                                        else
                                        {
                                            return eResult.ITEMRUNNING;
                                        }
                                    }
                                    else
                                    {
                                        File.Move(sourceFile44, destFile44);
                                    }
                                    result = eResult.SUCCESS;
                                    break;
                                }
                                else
                                {
                                    result = eResult.ITEMEXISTS;
                                }
                            }
                        }
                        else
                        {
                            result = eResult.ITEMEXISTS;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                OB3.cBM("DisableStatupInfoFromStartUpFolder | " + ex.Message);
            }
            return result;
        }
        /// <summary>
        ///  GetStatupInfoFromStartUpFolderLink
        /// </summary>
        public string GetStatupInfoFromStartUpFolderLink(string item, eCurrentStatus status, string fullPath)
        {
            string strRoot = Path.GetDirectoryName(item);
            string strName = Path.GetFileName(item);
            IWshRuntimeLibrary.WshShell wsh = new IWshRuntimeLibrary.WshShellClass();
            IWshRuntimeLibrary.IWshShortcut shortcut = wsh.CreateShortcut(item) as
            IWshRuntimeLibrary.IWshShortcut;
            if (shortcut != null)
            {
                try
                {
                    string strExProgram = shortcut.TargetPath;
                    // The shortcut is deleted only when it is disabled and AddItem rejects its
                    // target as empty or a duplicate. A link with an empty target is never offered
                    // to AddItem and is not deleted.
                    if (!string.IsNullOrEmpty(strExProgram) && !AddItem(status, strName, strExProgram,
                    eScheduleLocation.Path, strRoot, false, 0, fullPath) && (status == eCurrentStatus.Disabled))
                    {
                        File.Delete(item);
                    }
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }
            return string.Empty;
        }
        /// <summary>
        ///  RemoveStatupInfoFromStartUpFolder
        /// </summary>
        public bool RemoveStatupInfoFromStartUpFolder(string strItem, string strLocation)
        {
            bool bSucceeded = false;
            try
            {
                string strFullPath = Path.Combine(strLocation, strItem);
                if (File.Exists(strFullPath))
                {
                    File.Delete(strFullPath);
                    bSucceeded = true;
                }
            }
            catch (Exception e)
            {
                OB3.cBM("RemoveStatupInfoFromStartUpFolder | " + e.Message);
            }
            return bSucceeded;
        }
        /// <summary>
        ///  GetScheduleItems
        /// </summary>
        private bool GetScheduleItems()
        {
            bool result = true;
            try
            {
                // Each call replaces taskList. The TaskService is disposed when the using block
                // ends, and the Task objects gathered remain in taskList.
                taskList = new List<Task>();
                taskList.Clear();
                using (var taskServices = new TaskService())
                {
                    EnumerateScheduleTasks(taskServices.RootFolder);
                }
            }
            catch (Exception ex)
            {
                // EnumerateScheduleTasks catches its own exceptions, so a false result here comes
                // from creating the TaskService or reading its root folder.
                result = false;
                OB3.cBM("GetScheduleItems |  Exception |" + ex.Message);
            }
            return result;
        }
        /// <summary>
        /// Only tasks directly in oTaskFolder are collected, disabled ones included; subfolders
        /// are not visited.
        /// </summary>
        private void EnumerateScheduleTasks(TaskFolder oTaskFolder)
        {
            try
            {
                TaskCollection colTasks = oTaskFolder.Tasks;
                if (colTasks != null)
                {
                    foreach (Task objTask in colTasks)
                    {
                        if (objTask != null)
                        {
                            taskList.Add(objTask);
                        }
                    }
                    // The collection is disposed after copying, and only the Task objects already
                    // added to taskList are used afterwards.
                    colTasks.Dispose();
                    colTasks = null;
                }
            }
            catch (Exception ex)
            {
                OB3.cBM("EnumerateScheduleTasks" + ex.Message);
            }
        }
        /// <summary>
        /// Turns each collected task into a list entry and then releases taskList. GetScheduleItems
        /// must run again before the list is reused.
        /// </summary>
        private void ShowScheduleTasks()
        {
            string strComppath = string.Empty;
            try
            {
                foreach (Task task in taskList)
                {
                    strComppath = task.Path;
                    // Only the first action counts, and only when it is an ExecAction. A task with
                    // no actions or a different first action is left out.
                    ExecAction execAction = (task.Definition.Actions.Count > 0) ? (task.Definition.Actions[0] as ExecAction) : null;
                    if (execAction == null)
                    {
                        continue;
                    }
                    // Variables are expanded in the program path but not in the arguments, and the
                    // two are joined with one space. %SystemRoot%\run.exe with arguments -q gives
                    // the expanded root, then \run.exe -q. Empty arguments leave a trailing space.
                    string strCmdToRun = Environment.ExpandEnvironmentVariables(execAction.Path) + " " +
                    execAction.Arguments;
                    // Any state other than Disabled, such as Ready or Running, is listed as
                    // enabled. task.Path is stored as the location, and the empty strPath means no
                    // duplicate check.
                    if (task.State != TaskState.Disabled)
                    {
                        AddItem(eCurrentStatus.Enabled, task.Name.ToString(), strCmdToRun,
                        eScheduleLocation.TaskScheduler, strComppath, false, 0, string.Empty);
                    }
                    else if (task.State == TaskState.Disabled)
                    {
                        AddItem(eCurrentStatus.Disabled, task.Name.ToString(), strCmdToRun,
                        eScheduleLocation.TaskScheduler, strComppath, false, 0, string.Empty);
                    }
                }
                taskList.Clear();
                taskList = null;
            }
            catch (Exception ex)
            {
                OB3.cBM("ShowScheduleTasks" + ex.Message);
            }
        }
        /// <summary>
        ///  EnableScheduleTasks
        /// </summary>
        /// <param name="taskFolderName"></param>
        private eResult EnableScheduleTasks(string taskFolderName)
        {
            eResult result = eResult.FAIL;
            try
            {
                if (GetScheduleItems())
                {
                    foreach (Task task in taskList)
                    {
                        result = eResult.FAIL;
                        if ((task.Name == taskFolderName))
                        {
                            // On OS major version 5 or lower, the definition is also re-registered
                            // in the task's folder with an interactive-token logon, and a failure
                            // there is ignored.
                            task.Enabled = true;
                            if ((Environment.OSVersion.Version.Major <= 5))
                            {
                                try
                                {
                                    task.Definition.Principal.LogonType = TaskLogonType.InteractiveToken;
                                    TaskService taskSvc = new TaskService();
                                    // Path.GetDirectoryName of a root-level task path such as
                                    // \Updater gives \, the root folder.
                                    taskSvc.GetFolder(Path.GetDirectoryName(task.Path)).RegisterTaskDefinition(task.
                                    Name, task.Definition);
                                    taskSvc = null;
                                }
                                catch (Exception) { }
                            }
                            result = eResult.SUCCESS;
                            break;
                        }
                        else
                        {
                            result = eResult.ITEMEXISTS;
                        }
                    }
                    taskList.Clear();
                    taskList = null;
                }
            }
            catch (Exception ex)
            {
                OB3.cBM("EnableScheduleTasks | " + ex.Message);
            }
            return result;
        }
        /// <summary>
        ///  DisableScheduleTasks
        /// </summary>
        /// <param name="taskFolderName"></param>
        /// <param name="kill"></param>
        private eResult DisableScheduleTasks(string taskFolderName, bool kill = false)
        {
            eResult result = eResult.FAIL;
            try
            {
                if (GetScheduleItems())
                {
                    foreach (Task task in taskList)
                    {
                        result = eResult.FAIL;
                        if ((task.Name == taskFolderName))
                        {
                            task.Enabled = false;
                            if ((Environment.OSVersion.Version.Major <= 5))
                            {
                                try
                                {
                                    TaskService taskSvc = new TaskService();
                                    taskSvc.GetFolder(Path.GetDirectoryName(task.Path)).RegisterTaskDefinition(task.
                                    Name, task.Definition);
                                    taskSvc = null;
                                }
                                catch (Exception) { }
                            }
                            if (task.State == TaskState.Disabled)
                            {
                                result = eResult.SUCCESS;
                            }
                            else if (task.State == TaskState.Running)
                            {
                                // This early return skips the clean-up after the loop, so taskList
                                // is released here first.
                                if (!kill)
                                {
                                    result = eResult.ITEMRUNNING;
                                    taskList.Clear();
                                    taskList = null;
                                    return result;
                                }
                                else
                                {
                                    try
                                    {
                                        // A failure to stop the task is ignored. The result then
                                        // depends only on whether the state afterwards reads
                                        // Disabled.
                                        task.Stop();
                                    }
                                    catch (Exception) { }
                                    task.Enabled = false;
                                    if (task.State == TaskState.Disabled)
                                    {
                                        result = eResult.SUCCESS;
                                    }
                                }
                            }
                            break;
                        }
                        else
                        {
                            result = eResult.ITEMEXISTS;
                        }
                    }
                    taskList.Clear();
                    taskList = null;
                }
            }
            catch (Exception ex)
            {
                OB3.cBM("DisableScheduleTasks | " + ex.Message);
            }
            return result;
        }
        /// <summary>
        /// Builds a task with a logon trigger that runs executablePath with arguments and registers
        /// it under name in the root folder. The return value is what QPUZ.bPUN reports, not
        /// whether registration succeeded, and an exception during registration makes it false.
        /// </summary>
        private bool AddTaskScheduler(string name, string executablePath, string arguments, eUserType
        userType, eStartType startType)
        {
            bool res = false;
            var _package = new QPUZ();
            try
            {
                var taskSvr = new TaskService();
                var task = taskSvr.NewTask();
                task.Settings.Priority = System.Diagnostics.ProcessPriorityClass.Normal;
                LogonTrigger logonTrigger = new LogonTrigger();
                // For all users, the principal is the group named by GetActiveSID with a group
                // logon. For the current user, the trigger is limited to that user's logon. Any
                // other user type gets a logon trigger with no user set.
                if (userType == eUserType.AllUsers)
                {
                    task.Principal.GroupId = GetActiveSID();
                    task.Principal.LogonType = TaskLogonType.Group;
                }
                else if (userType == eUserType.CurrentUser)
                {
                    logonTrigger.UserId = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
                }
                // The Highest run level is set only on OS major versions above 5.
                if (System.Environment.OSVersion.Version.Major > 5)
                {
                    task.Principal.RunLevel = TaskRunLevel.Highest;
                }
                var PrivilegedBase = new QPUZ.rE3U();
                // For RunOnce, PrivilegedBase.hE3Y() is stamped with the current time and marked
                // active before it goes to bPUN together with the task.
                if (startType == eStartType.RunOnce)
                {
                    PrivilegedBase.hE3Y().Date = System.DateTime.Now;
                    PrivilegedBase.hE3Y().Active = true;
                }
                task.Triggers.Add(logonTrigger);
                task.Actions.Add(new ExecAction(executablePath, arguments, null));
                // bPUN receives both objects by ref and runs before registration, so the
                // definition that RegisterTaskDefinition stores is whatever task holds after this
                // call.
                res = _package.bPUN(ref PrivilegedBase, ref task);
                taskSvr.RootFolder.RegisterTaskDefinition(name, task);
                logonTrigger.Dispose();
                logonTrigger = null;
                taskSvr.Dispose();
                taskSvr = null;
            }
            catch (Exception ex)
            {
                res = false;
                OB3.cBM("CreateScheduleForStartup | " + ex.Message);
            }
            return res;
        }
        /// <summary>
        ///  DeleteSchedule
        /// </summary>
        public bool DeleteSchedule(string taskName)
        {
            bool bSuccess = true;
            try
            {
                using (TaskService ts = new TaskService())
                {
                    TaskCollection taskCollection = ts.RootFolder.Tasks;
                    foreach (Task task in taskCollection)
                    {
                        if ((task.Name == taskName))
                        {
                            ts.RootFolder.DeleteTask(taskName);
                            break;
                        }
                    }
                    taskCollection.Dispose();
                    taskCollection = null;
                }
            }
            catch (Exception ex)
            {
                bSuccess = false;
                OB3.cBM(string.Format("DeleteSchedule() | {0}", ex.Message));
            }
            return bSuccess;
        }
        /// <summary>
        /// Returns the account name of the built-in Users group, not a SID string, translated from
        /// its well-known SID, so its text depends on the system language. AddTaskScheduler uses it
        /// as a group id.
        /// </summary>
        public string GetActiveSID()
        {
            var builtinSid = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
            string usersSidString = builtinSid.Translate(typeof(NTAccount)).Value;
            builtinSid = null;
            return usersSidString;
        }
        /// <summary>
        /// Returns the id of the first process whose main-module file name is a substring of
        /// Imagepath, or 0 when none matches. The comparison is case-sensitive.
        /// </summary>
        private int IsProcessRunning(string Imagepath)
        {
            int iPID = 0;
            try
            {
                Process[] prc = System.Diagnostics.Process.GetProcesses();
                foreach (var item in prc)
                {
                    try
                    {
                        // Reading Modules throws for processes this one cannot inspect, and the
                        // inner catch skips them so the search goes on.
                        if (item.Modules != null)
                        {
                            string strComp = item.Modules[0].FileName;
                            if (Imagepath.Contains(strComp))
                            {
                                iPID = item.Id;
                                break;
                            }
                        }
                    }
                    catch (Exception) { }
                }
                prc = null;
            }
            catch (Exception ex)
            {
                OB3.cBM("IsProcessRunning | " + ex.Message);
            }
            return iPID;
        }
        /// <summary>
        ///  AddItem
        /// </summary>
        private bool AddItem(eCurrentStatus status, string strItem, string strValue, eScheduleLocation
        scheduleLocation, string strFullSubkeyName, bool Wow6432Node, int iRegistryHive, string strPath)
        {
            // Builds the record and returns false without adding it when strPath is set and an
            // equal record is already listed. Otherwise it adds the record whenever the command is
            // non-empty.
            bool bSuccess = false;
            fEOe newProgram = new fEOe();
            string strFilePath = string.Empty;
            bool bGood = false;
            try
            {
                newProgram.Status = status;
                newProgram.Item = strItem;
                // The command is stored lowercased, so the path checks and comparisons below all
                // work on lowercase text.
                newProgram.wEO9(strValue.ToLower());
                newProgram.rEOs(scheduleLocation);
                newProgram.JEOl(strFullSubkeyName);
                newProgram.Wow6432Node = Wow6432Node;
                newProgram.RegistryHive = iRegistryHive;
                newProgram.gEOx(strPath);
                // The duplicate check runs only when strPath is not blank. Enabled registry
                // values, task entries and live folder files pass an empty strPath and are never
                // rejected as duplicates.
                if (!string.IsNullOrEmpty(strPath.Trim()))
                {
                    // A disabled non-link file is compared as if it were back in its startup
                    // folder. strValue c:\backup\app.exe with strPath c:\startup is checked as
                    // c:\startup\app.exe, then the command is set back to the backup path.
                    if ((scheduleLocation == eScheduleLocation.Path) && (status == eCurrentStatus.Disabled) && (Path.GetExtension(strItem) != ".lnk"))
                    {
                        newProgram.wEO9(Path.Combine(strPath, Path.GetFileName(strValue)).ToLower());
                        foreach (var item in lstStartUpProgram)
                        {
                            // Equality is whatever fEOe.Equals defines. Returning here leaves the
                            // list unchanged.
                            if (item.Equals(newProgram)) { return false; }
                        }
                        newProgram.wEO9(strValue.ToLower());
                    }
                    else
                    {
                        foreach (var item in lstStartUpProgram)
                        {
                            if (item.Equals(newProgram)) { return false; }
                        }
                    }
                }
                // An entry with an empty command is never listed, and the result stays false.
                if (!string.IsNullOrEmpty(newProgram.GEOg()))
                {
                    // Group 2 is the file path. A quoted path runs to its closing quote; an
                    // unquoted one runs to its first dot, then lazily up to the next quote,
                    // whitespace or end. Example: "\"c:\tools\app.exe\" /min" and
                    // "c:\tools\app.exe /min" both give "c:\tools\app.exe". An unquoted value
                    // with no dot does not match, and the whole value is used.
                    string strPattern = "^(\"){0,1}((?(1)[^\"]*|.*?\\..*?))(\"|\\ |\\s|$)";
                    Match fileNameMatch = Regex.Match(newProgram.GEOg(), strPattern, RegexOptions.
                    IgnoreCase);
                    if ((fileNameMatch != null) && (!string.IsNullOrEmpty(fileNameMatch.Value)) &&
                    (fileNameMatch.Groups.Count > 0))
                    {
                        strFilePath = fileNameMatch.Groups[2].Value;
                    }
                    if (string.IsNullOrEmpty(strFilePath))
                    {
                        strFilePath = newProgram.GEOg();
                    }
                    // Variables are expanded after the path is extracted, so a quoted
                    // %var%\app.exe still resolves.
                    strFilePath = Environment.ExpandEnvironmentVariables(strFilePath);
                    newProgram.FilePath = strFilePath;
                    // The return value is true whenever the entry is listed, which it is whenever
                    // the command is not empty, found or not. It is false for an empty command or a
                    // duplicate, and callers delete the backup copy on false.
                    if (File.Exists(strFilePath))
                    {
                        bGood = true;
                        bSuccess = true;
                    }
                    else if (WPyG == ePlatform.X64)
                    {
                        // When the file is not found on a 64-bit platform, redirection is switched
                        // off and " (x86)" is removed. c:\program files (x86)\app\a.exe becomes
                        // c:\program files\app\a.exe, and FilePath changes only if that file
                        // exists.
                        IntPtr ptr = new IntPtr();
                        if (Wow64DisableWow64FsRedirection(ref ptr))
                        {
                            strFilePath = strFilePath.Replace(" (x86)", "");
                            if (File.Exists(strFilePath))
                            {
                                newProgram.FilePath = strFilePath;
                            }
                            Wow64RevertWow64FsRedirection(ptr);
                            bSuccess = true;
                        }
                        if (ptr != IntPtr.Zero)
                        {
                            FPuE.lPuC(ptr);
                        }
                    }
                    // The publisher is read only when the first File.Exists succeeded. A path
                    // found only after the " (x86)" rewrite gets no publisher.
                    if (bGood)
                    {
                        try
                        {
                            newProgram.Publisher = GetFileVersionInfoProperty(strFilePath, "CompanyName");
                        }
                        catch (Exception ex)
                        {
                            OB3.cBM("AddItem FileVersionInfo | " + ex.Message);
                        }
                    }
                    lstStartUpProgram.Add(newProgram);
                    bSuccess = true;
                    newProgram = null;
                }
            }
            catch (Exception ex)
            {
                OB3.cBM("AddItem | " + ex.Message);
            }
            return bSuccess;
        }
        /// <summary>
        ///  GetFileVersionInfoProperty
        /// </summary>
        public string GetFileVersionInfoProperty(string fileName, string propertyName)
        {
            string result = string.Empty;
            try
            {
                int handle = 0;
                int size = 0;
                // A size of 0 means the file has no version resource or cannot be read.
                size = GetFileVersionInfoSize(fileName, out handle);
                if (size == 0)
                {
                    return result;
                }
                byte[] buffer = new byte[size];
                if (!GetFileVersionInfo(fileName, handle, size, buffer))
                {
                    return string.Empty;
                }
                IntPtr intPtr;
                uint intUint = 0;
                if (VerQueryValue(buffer, "\\VarFileInfo\\Translation", out intPtr, out
                intUint))
                {
                    // A translation entry is two 16-bit words, language then code page, read at
                    // the pointer and at the pointer plus 2.
                    short language =
                    System.Runtime.InteropServices.Marshal.ReadInt16(intPtr);
                    short codepage =
                    System.Runtime.InteropServices.Marshal.ReadInt16((IntPtr)(intPtr.ToInt64() +
                    System.Runtime.InteropServices.Marshal.SizeOf(typeof(short))));
                    // Each word becomes four hex digits. Language 0x0409 with code page 0x04B0,
                    // for example, gives \StringFileInfo\040904B0\CompanyName.
                    string subBlock = "\\StringFileInfo\\" + language.ToString("X4") +
                    codepage.ToString("X4") + "\\" + propertyName;
                    if (VerQueryValue(buffer, subBlock, out intPtr, out intUint))
                    {
                        result = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(intPtr);
                    }
                    if (string.IsNullOrEmpty(result))
                    {
                        string[] defaultEncodings = new string[] { "040904b0", "040904e4", "04090000" };
                        foreach (var encoding in defaultEncodings)
                        {
                            // In the format string, argument 1 (the block) comes before argument 0
                            // (the property), giving \StringFileInfo\ followed by the block, then
                            // \ and the property.
                            VerQueryValue(buffer, string.Format("\\StringFileInfo\\{1}\\{0}", propertyName,
                            encoding), out intPtr, out intUint);
                            result = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(intPtr);
                        }
                    }
                }
                buffer = null;
            }
            catch (Exception ex)
            {
                OB3.cBM("getPropertyFromFile | " + ex.Message);
            }
            return result;
        }
        /// <summary>
        /// Dispatches on DEOj(). Registry entries go to RemoveRegistryItem, task entries to
        /// QPUZ.iPUo with the task name, and folder entries to RemoveStatupInfoFromStartUpFolder
        /// with Item and vEOa(). Any other location, or an exception, returns false.
        /// </summary>
        public bool RemoveItem(fEOe StartUpProgram)
        {
            try
            {
                if (StartUpProgram.DEOj() == eScheduleLocation.Registry)
                {
                    return RemoveRegistryItem(StartUpProgram);
                }
                else if (StartUpProgram.DEOj() == eScheduleLocation.TaskScheduler)
                {
                    bool bResult = false;
                    var _package = new QPUZ();
                    bResult = _package.iPUo(StartUpProgram.Item);
                    _package = null;
                    return bResult;
                }
                else if (StartUpProgram.DEOj() == eScheduleLocation.Path)
                {
                    return RemoveStatupInfoFromStartUpFolder(StartUpProgram.Item, StartUpProgram.vEOa());
                }
            }
            catch (Exception e)
            {
                OB3.cBM("RemoveItem" + e.Message);
            }
            return false;
        }
        /// <summary>
        /// Only the result list is released. GetStatupInfo returned this same list, so a caller
        /// still holding it sees it emptied.
        /// </summary>
        public void Dispose()
        {
            if (lstStartUpProgram != null)
                lstStartUpProgram.Clear();
            lstStartUpProgram = null;
        }
        /// <summary>
        ///  adjustPriviledge
        /// </summary>
        public static void AdjustPriviledge()
        {
            try
            {
                using (AccessTokenHandle hProcessToken = ProcessExtensions.GetAccessTokenHandle(System.Diagnostics.Process.GetCurrentProcess(),
                TokenAccessRights.AdjustPrivileges | TokenAccessRights.Query))
                {
                    AdjustPrivilegeResult resultBackup = ProcessExtensions.EnablePrivilege(hProcessToken,
                    Privilege.Backup);
                    AdjustPrivilegeResult resultRestore = ProcessExtensions.EnablePrivilege(hProcessToken,
                    Privilege.Restore);
                    OB3.cBM(Privilege.Backup + " " + ProcessExtensions.GetPrivilegeState(hProcessToken,
                    Privilege.Backup) + " " + resultBackup);
                    OB3.cBM(Privilege.Backup + " " + ProcessExtensions.GetPrivilegeState(hProcessToken,
                    Privilege.Restore) + " " + resultRestore);
                }
            }
            catch (Exception ex)
            {
                OB3.cBM("adjustPriviledge | Exception |" + ex.Message);
            }
        }
        /// <summary>
        ///  loadUserRegistryHive
        /// </summary>
        public static void LoadUserRegistryHive(string sidString, string HKEYUSERSId, string filePath = null)
        {
            try
            {
                if (string.IsNullOrEmpty(filePath))
                {
                    filePath = GetHivePath(sidString);
                    if (string.IsNullOrEmpty(filePath))
                    {
                        filePath = GPkA.yPf1(new string[] { rvD.Qq1(), "users", sidString,
                        "NTUSER.DAT" });
                    }
                }
                FileInfo oSorceHivePath = new FileInfo(filePath);
                if (oSorceHivePath.Exists)
                {
                    // Privileges are enabled right before each load because RegLoadKey needs them.
                    AdjustPriviledge();
                    RegLoadKey(HKEY_USERS, HKEYUSERSId, filePath);
                }
                else
                {
                    string Tmpattempt = Path.Combine(rvD.Qq1(),
                    "users\\Default\\NTUSER.DAT");
                    FileInfo Tmp_attempt_picked_up = new FileInfo(Tmpattempt);
                    if (Tmp_attempt_picked_up.Exists)
                    {
                        AdjustPriviledge(); RegLoadKey(HKEY_USERS, HKEYUSERSId, Tmpattempt);
                    }
                    else
                    {
                        // When both files are missing, nothing is loaded and only the fallback
                        // path that was tried is logged.
                        OB3.cBM("loadUserRegistryHive | 2nd Attempt(Failure) : " + Tmpattempt);
                    }
                    Tmpattempt = null; Tmp_attempt_picked_up = null;
                }
                filePath = null; oSorceHivePath = null;
            }
            catch (Exception ex)
            {
                OB3.cBM("loadUserRegistryHive | Exception |" + ex.Message);
            }
        }
        /// <summary>
        ///  loadRegistryList
        /// </summary>
        private void LoadStaticRegistryList()
        {
            _registryKeys = new List<string>();
            try
            {
                RegistryKey rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\ProfileList");
                if (rk != null)
                {
                    string[] subkeyNames = rk.GetSubKeyNames();
                    foreach (string szSubkeyName in subkeyNames)
                    {
                        _registryKeys.Add(szSubkeyName);
                    }
                }
                rk = null;
            }
            catch (Exception ex)
            {
                OB3.cBM("loadStaticRegistryList() | Exception | " + ex.Message);
            }
            finally
            {
                OB3.cBM("Program.registryKeys Count: " + _registryKeys.Count);
            }
        }
        /// <summary>
        ///  getHivePath
        /// </summary>
        private static string GetHivePath(string sidString)
        {
            string filePath = null;
            try
            {
                RegistryKey rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\ProfileList");
                if (rk != null)
                {
                    RegistryKey rkChild = rk.OpenSubKey(sidString);
                    if (rkChild != null)
                    {
                        filePath = Path.Combine(Convert.ToString(rkChild.GetValue("ProfileImagePath")),
                        "NTUSER.DAT");
                        return (filePath);
                    }
                }
                rk = null;
            }
            catch (Exception ex)
            {
                OB3.cBM("getHivePath() | Exception | " + ex.Message);
            }
            return (filePath);
        }
        /// <summary>
        ///  getMountRoot
        /// </summary>
        public List<KeyValueModel> GetMountRoot()
        {
            List<KeyValueModel> mountRootPair = new List<KeyValueModel>();
            if (Cq4.AqZ())
            {
                RegistryKey hkcu = SPyg.aPyj(Microsoft.Win32.RegistryHive.LocalMachine, SPyg.RegistryHiveType.X64);
                KeyValueModel addKeys = new KeyValueModel();
                addKeys.Key = "All Users";
                addKeys.Value = hkcu;
                mountRootPair.Add(addKeys);
                addKeys = null;
                hkcu = null;
            }
            RegistryKey hklm = SPyg.aPyj(Microsoft.Win32.RegistryHive.LocalMachine,
            SPyg.RegistryHiveType.X86);
            KeyValueModel addKeys2 = new KeyValueModel();
            addKeys2.Key = "All Users";
            addKeys2.Value = hklm;
            mountRootPair.Add(addKeys2);
            addKeys2 = null;
            hklm = null;
            RegistryKey hkcu2 = Registry.CurrentUser;
            KeyValueModel addKeys3 = new KeyValueModel();
            addKeys3.Key = GPkA.aPic;
            addKeys3.Value = hkcu2;
            mountRootPair.Add(addKeys3);
            addKeys3 = null;
            hkcu2 = null;
            return (mountRootPair);
        }
        /// <summary>
        /// Pairs a display label with an open registry root key.
        /// </summary>
        public class KeyValueModel
        {
            public string Key { get; set; }
            public RegistryKey Value { get; set; }
        }
    }
}
