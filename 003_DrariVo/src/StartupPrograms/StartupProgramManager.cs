/*
 * Collects Windows startup entries and turns each one into a StartupItem. The sources are registry
 * run keys, registry backups of disabled entries, tasks in the root folder of the Task Scheduler,
 * and the per-user and all-users startup folders. GetStartupItems builds a fresh startupItems list
 * and calls the readers in a fixed order. Every reader passes its finds to AddItem, which works
 * out the executable, checks it on disk, fills in publisher and icon, and compares against items
 * already listed when a destination path is given. Disabling and restoring move folder files into
 * or out of backup folders or toggle a task's Enabled flag, while RemoveItem chooses what to
 * delete from the item's location. ScheduleTasks is shared scratch state that GetScheduleItems
 * fills and each consumer clears, and static helpers enable privileges and mount a user's
 * NTUSER.DAT with RegLoadKey.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;
using ProcessPrivileges;
using static StartupConstants.Constants;
using StartupConstants;
using RegistryViews;

namespace StartupPrograms
{
    /// <summary>
    /// GetStartupItems returns the startupItems field itself, and Dispose clears that same list, so
    /// a caller that kept the returned reference sees it emptied after Dispose.
    /// </summary>
    public class StartupProgramManager : IDisposable
    {
        string statusMessage = string.Empty;
        /// <summary>
        /// Filled by GetStartupItems and appended to by AddItem. AddItem needs it non-null: with a
        /// null list the duplicate scan or the Add throws, the catch in AddItem absorbs it, and the
        /// item is dropped with a false result.
        /// </summary>
        List<StartupItem> startupItems = null;
        /// <summary>
        /// Scratch list of root-folder tasks. ShowScheduleTasks, EnableScheduleTasks and
        /// DisableScheduleTasks each clear and null it when done, so ShowScheduleTasks must follow
        /// a GetScheduleItems call, which the other two make themselves.
        /// </summary>
        List<Task> ScheduleTasks = null;
        /// <summary>
        /// Turns off file-system redirection for the calling thread, so that a 32-bit process sees
        /// the real 64-bit system folders. AddItem pairs it with Wow64RevertWow64FsRedirection and
        /// passes back the OldValue this call fills.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "Wow64DisableWow64FsRedirection", SetLastError = true)]
        private static extern bool Wow64DisableWow64FsRedirection(ref IntPtr OldValue);
        [DllImport("kernel32.dll", EntryPoint = "Wow64RevertWow64FsRedirection", SetLastError = true)]
        private static extern bool Wow64RevertWow64FsRedirection(IntPtr OldValue);
        /// <summary>
        /// Callers pass folder id 24 with fCreate false and a 260-character buffer, and they do not
        /// check the bool result. The buffer text goes straight to Directory.Exists or to a string
        /// comparison.
        /// </summary>
        [DllImport("shell32.dll")]
        private static extern bool SHGetSpecialFolderPath(IntPtr hwndOwner, [Out] StringBuilder lpszPath, int nFolder,
        bool fCreate);
        /// <summary>
        /// No CharSet is given, so strings on these imports marshal as ANSI. The strings read back
        /// from the version block are decoded with Marshal.PtrToStringAnsi to match.
        /// </summary>
        [DllImport("version.dll")]
        public static extern bool GetFileVersionInfo(string lpFilename, int dwHandle, int dwLen, byte[] lpData);
        [DllImport("version.dll")]
        public static extern int GetFileVersionInfoSize(string lpFilename, out int lpdwHandle);
        [DllImport("version.dll")]
        public static extern bool VerQueryValue(byte[] pBlock, string pSubBlock, out IntPtr pValue, out uint len);
        [DllImport("kernel32", SetLastError = true)]
        public static extern bool CloseHandle(IntPtr Handle);
        /// <summary>
        /// The unchecked cast turns 0x80000003 into a negative int, and new IntPtr(int)
        /// sign-extends it on 64-bit, which is the form Windows uses for its predefined registry
        /// root handles. loadUserRegistryHive passes it to RegLoadKey.
        /// </summary>
        internal static readonly IntPtr HKEY_USERS = new IntPtr(unchecked((int)0x80000003));
        /// <summary>
        /// Close starts false in the callers, and only a handler can set it to true, which allows
        /// the process to be killed and the file moved. With no subscriber it stays false, so a
        /// running file is never moved.
        /// </summary>
        public delegate void NeedProcessKillEventHandler(object sender, string ProcessName, ref bool Close);
        public event NeedProcessKillEventHandler OnNeedProcessKill;
        public delegate void LogShowEventHandler(object sender, StartupItem StartUpProgram);
        public event LogShowEventHandler OnLogShow;
        /// <summary>
        /// Mounts the hive file lpFile as subkey lpSubKey under hKey and returns a Win32 error
        /// code, which is zero on success.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern int RegLoadKey(IntPtr hKey, string lpSubKey, string lpFile);
        /// <summary>
        /// Returns the list even when one reader fails part-way, because each reader catches its
        /// own exceptions. The outer catch only passes the message to bDP.yDo.YDJ.
        /// </summary>
        public List<StartupItem> GetStartupItems()
        {
            try
            {
                // A new list replaces the previous one, so items from an earlier scan are not
                // carried over.
                startupItems = new List<StartupItem>();
                startupItems.Clear();
                // Live registry entries are listed first because the backup readers that follow
                // depend on AddItem comparing against items already in the list. A backup found to
                // match is deleted.
                GetStatupInfoFromRegistry();
                if (Constants.OSPlatform == ePlatform.X64)
                {
                    // On 64-bit platforms the backup key is read through the 64-bit LocalMachine
                    // view here and through the 32-bit view on the next line. CurrentUser is read
                    // once.
                    AddToListStatupInfoFromRegistry(Constants.BackupStartupKey, Constants.HiveLocalMachine, true);
                }
                AddToListStatupInfoFromRegistry(Constants.BackupStartupKey, Constants.HiveLocalMachine, false);
                AddToListStatupInfoFromRegistry(Constants.BackupStartupKey, Constants.HiveCurrentUser, false);
                // GetScheduleItems fills ScheduleTasks, and ShowScheduleTasks turns it into items
                // and nulls it, so the two must run in this order. If the Task Scheduler cannot be
                // reached, ScheduleTasks is still an empty list and ShowScheduleTasks adds
                // nothing.
                GetScheduleItems();
                ShowScheduleTasks();
                // The live startup folders are read before the backup folders, so that a backup
                // file matching a live item is rejected by AddItem and deleted.
                GetStatupInfoFromStartUpFolder();
                GetStatupInfoFromBackupStartUpFolder();
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("GetStatupInfo | " + ex.Message);
            }
            return startupItems;
        }
        /// <summary>
        /// Reads disabled registry entries kept as backups. Each subkey under RegKey is walked
        /// recursively and treated as one backup entry. Under LocalMachine the bool picks the
        /// registry view: the 64-bit view when set, the 32-bit view otherwise. The recursive call
        /// passes it on, so nested keys are read through the same view.
        /// </summary>
        private void AddToListStatupInfoFromRegistry(string RegKey, int RegHive, bool attempt = false)
        {
            RegistryKey oRegKey = null;
            string ItemKey = string.Empty;
            string Value = string.Empty;
            string RegistryPath = string.Empty;
            // Defaults to true when the backup has no Wow6432Node value, and the item stores
            // whatever this flag holds.
            bool IsWow6432Node = true;
            string filePath = string.Empty;
            // Stays 0 when the backup has no RegistryHive value. The delete step below picks its
            // hive from this value, not from the hive that was read.
            int iRegistryHive = 0;
            try
            {
                if (!string.IsNullOrEmpty(RegKey))
                {
                    if (RegHive == Constants.HiveLocalMachine)
                    {
                        // OpenSubKey opens read-only here, so the delete step later opens its own
                        // writable key.
                        oRegKey = Utility.OpenHive(RegistryHive.LocalMachine, attempt ? Utility.RegistryHiveType.X64 : Utility.RegistryHiveType.X86).OpenSubKey(RegKey, false);
                    }
                    else if (RegHive == Constants.HiveCurrentUser)
                    {
                        oRegKey = Registry.CurrentUser.OpenSubKey(RegKey, false);
                    }
                    if (oRegKey != null)
                    {
                        // Children are handled first, each in its own call with its own locals, so
                        // a nested backup is listed or deleted before this key's own values are
                        // read. A key with no values leaves RegistryPath, ItemKey and Value empty.
                        if (oRegKey.SubKeyCount > 0)
                        {
                            foreach (string sSubKey in oRegKey.GetSubKeyNames())
                            {
                                // Path.Combine joins with a backslash, so RegKey "A\B" and subkey
                                // "Item1" give "A\B\Item1", which OpenSubKey accepts as a nested
                                // path.
                                AddToListStatupInfoFromRegistry(Path.Combine(RegKey, sSubKey), RegHive, attempt);
                            }
                        }
                        if (oRegKey.ValueCount > 0)
                        {
                            RegistryPath = oRegKey.Name;
                            foreach (string sValueName in oRegKey.GetValueNames())
                            {
                                // Three value names hold metadata. Any other value is the entry
                                // itself: its name becomes the item and its data the command. When
                                // a key has several such values, the last one enumerated wins.
                                switch (sValueName)
                                {
                                    case "Wow6432Node":
                                        IsWow6432Node = Convert.ToBoolean(oRegKey.GetValue(sValueName));
                                        break;
                                    case "RegistryHive":
                                        iRegistryHive = Convert.ToInt32(oRegKey.GetValue(sValueName));
                                        break;
                                    case "Path":
                                        // Lower-cased and passed to AddItem as destinationpath. A
                                        // backup with a Path value therefore gets the duplicate
                                        // check, and one without it does not.
                                        filePath = oRegKey.GetValue(sValueName).ToString().ToLower();
                                        break;
                                    default:
                                        ItemKey = sValueName;
                                        Value = oRegKey.GetValue(sValueName).ToString().ToLower();
                                        break;
                                }
                            }
                        }
                        // AddItem returns false when the backup duplicates an item already listed,
                        // or when it holds no path. Either way the backup
                        // subkey is deleted, so a false result destroys the backup.
                        if (!AddItem(eCurrentStatus.Disabled, ItemKey, Value, eScheduleLocation.Registry, RegistryPath, IsWow6432Node, iRegistryHive, filePath))
                        {
                            int lastIndex=0;
                            string regPath = string.Empty;
                            // The subkey to delete is the last segment of the full key name. For
                            // example "HKEY_CURRENT_USER\X\Y\Entry" yields "Entry", which is then
                            // deleted under Constants.BackupStartupKey in the hive read from the backup's own
                            // metadata.
                            lastIndex = RegistryPath.LastIndexOf(@"\");
                            // When RegistryPath is empty, LastIndexOf returns -1 and Substring(0)
                            // yields an empty string, so the IsNullOrEmpty test below skips the
                            // delete. This is the case for a key that has subkeys but no values of
                            // its own.
                            regPath = RegistryPath.Substring(lastIndex + 1);
                            // The writable key is opened through the default views of
                            // Registry.LocalMachine or Registry.CurrentUser, not the view chosen
                            // by attempt. If the RegistryHive metadata matches neither code,
                            // oRegKey still refers to the read-only key opened above.
                            if (iRegistryHive == Constants.HiveLocalMachine)
                            {
                                oRegKey = Registry.LocalMachine.OpenSubKey(Constants.BackupStartupKey, true);
                            }
                            else if (iRegistryHive == Constants.HiveCurrentUser)
                            {
                                oRegKey = Registry.CurrentUser.OpenSubKey(Constants.BackupStartupKey, true);
                            }
                            if (oRegKey != null && !string.IsNullOrEmpty(regPath))
                            {
                                // DeleteSubKeyTree removes the named direct child of
                                // Constants.BackupStartupKey together with everything under it.
                                oRegKey.DeleteSubKeyTree(regPath);
                                oRegKey.Close();
                                oRegKey = null;
                            }
                        }
                        oRegKey.Close();
                        oRegKey = null;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// On 64-bit platforms each key in Constants.RunKeys is read twice: once through the 64-bit
        /// registry view and once through the default view. AddItem drops the duplicates.
        /// </summary>
        private void GetStatupInfoFromRegistry()
        {
            try
            {
                string[] regKeys = Constants.RunKeys;
                foreach (string regKey in regKeys)
                {
                    if (Constants.OSPlatform == ePlatform.X64)
                    {
                        AddtoStatupInfoFromRegistry(Constants.HiveLocalMachine, regKey);
                    }
                    AddToListStatupInfoFromRegistry(Constants.HiveLocalMachine, regKey);
                }
                string[] hkLMRKeys = Constants.PolicyRunKeys;
                foreach (string regKey in hkLMRKeys)
                {
                    AddToListStatupInfoFromRegistry(Constants.HiveLocalMachine, regKey);
                }

                string[] hkCURKeys = Constants.AllRunKeys;
                foreach (string regKey in hkCURKeys)
                {
                    AddToListStatupInfoFromRegistry(Constants.HiveCurrentUser, regKey);
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("GetStatupInfoFromRegistry | " + ex.Message);
            }
        }
        /// <summary>
        /// Reads a run key through the 64-bit registry view. Values are fetched through the native
        /// handle with NativeRegistry.RegistryValueReader.ReadUnexpandedString rather than RegistryKey.GetValue. Only the LocalMachine hive
        /// is handled, so for any other hive myKey stays null and nothing is added.
        /// </summary>
        private void AddtoStatupInfoFromRegistry(int nRegHive, string strKey)
        {
            RegistryKey myKey = null;
            string filePath = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(strKey))
                {
                    if (nRegHive == Constants.HiveLocalMachine)
                    {
                        // Utility.OpenHive may return null, in which case myKey stays null and the
                        // method adds nothing.
                        RegistryKey x64Root = Utility.OpenHive(RegistryHive.LocalMachine, Utility.RegistryHiveType.X64);
                        if (x64Root != null)
                            myKey = x64Root.OpenSubKey(strKey);
                        x64Root = null;
                        // The stored key is "HKEY_LOCAL_MACHINE" joined to the subkey, the same
                        // shape as RegistryKey.Name, so RemoveRegistryItem can split it at the
                        // first backslash.
                        filePath = Path.Combine("HKEY_LOCAL_MACHINE", strKey);
                    }
                    if (myKey != null)
                    {
                        UIntPtr Key = UIntPtr.Zero;
                        string[] Registrykeys = myKey.GetValueNames();
                        IntPtr Hkey = NativeRegistry.RegistryValueReader.GetHandle(myKey);
                        if (Hkey != IntPtr.Zero)
                        {
                            // The native handle is widened to an unsigned pointer-sized value,
                            // because that is the form ReadUnexpandedString takes.
                            Key = new UIntPtr((UInt64)Hkey.ToInt64());
                            Hkey = IntPtr.Zero;
                        }

                        if (Registrykeys != null && Key != UIntPtr.Zero)
                        {
                            foreach (string regkey in Registrykeys)
                            {
                               // RegistryKey.GetValue with default options would expand
                               // REG_EXPAND_SZ data. The string read here goes to AddItem as the
                               // command, and AddItem expands variables only in the FilePath it
                               // derives for its file check.
                               string RegKeyValue = NativeRegistry.RegistryValueReader.ReadUnexpandedString(Key, regkey);
                                // Wow6432Node is passed as false, which RemoveRegistryItem treats
                                // as the sign to delete through DeleteRegistryValue and the 64-bit
                                // view. Both this reader and the default-view reader pass an empty
                                // destination, so AddItem runs no duplicate check and an entry
                                // read through both views is listed twice.
                                AddItem(eCurrentStatus.Enabled, regkey, RegKeyValue, eScheduleLocation.Registry, filePath, false, nRegHive, "");
                                RegKeyValue = null;
                            }
                            Key = UIntPtr.Zero;
                        }
                        myKey.Close();
                        myKey = null;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Reads one run key through the process's default registry view and lists each value as an
        /// enabled item. The key stored with each item is the full key name, such as one starting
        /// with HKEY_CURRENT_USER\. No destination is passed, so no duplicate check runs.
        /// </summary>
        private void AddToListStatupInfoFromRegistry(int RegHive, string RegKey)
        {
            RegistryKey myKey = null;
            bool IsWow6432Node = false;
            string orgRegKey = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(RegKey))
                {
                    if (RegHive == Constants.HiveLocalMachine)
                    {
                        myKey = Registry.LocalMachine.OpenSubKey(RegKey);
                        // Items read from LocalMachine here carry Wow6432Node true.
                        // RemoveRegistryItem then opens Registry.LocalMachine instead of calling
                        // DeleteRegistryValue, so the item is removed through the same default
                        // view it was read from.
                        IsWow6432Node = true;
                        IsWow6432Node = true;
                    }
                    else if (RegHive == Constants.HiveCurrentUser)
                    {
                        myKey = Registry.CurrentUser.OpenSubKey(RegKey);
                    }
                    if (myKey != null)
                    {
                        if (myKey.ValueCount > 0)
                        {
                            // orgRegKey is empty on entry, so it always takes myKey.Name here.
                            if (string.IsNullOrEmpty(orgRegKey))
                            {
                                orgRegKey = myKey.Name;
                            }
                            string[] Registrykeys = myKey.GetValueNames();
                            foreach (string regkey in Registrykeys)
                            {
                                // GetValue with default options expands REG_EXPAND_SZ data.
                                // Commands listed here can therefore differ in text from those
                                // that AddtoStatupInfoFromRegistry reads for the same value.
                                AddItem(eCurrentStatus.Enabled, regkey, myKey.GetValue(regkey).ToString(), eScheduleLocation.Registry, orgRegKey, IsWow6432Node, RegHive, "");
                            }
                        }
                        myKey.Close();
                        myKey = null;
                    }
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("AddToListStatupInfoFromRegistry | " + ex.Message);
            }

        }
        /// <summary>
        /// Deletes ItemValue from RegKey under the 64-bit LocalMachine view. It returns true only
        /// when the key opens for writing and DeleteValue does not throw. A missing key returns
        /// false, and a missing value throws, which the catch turns into false.
        /// </summary>
        private bool DeleteRegistryValue(string RegKey, string ItemValue)
        {
            bool result = false;
            RegistryKey myKey = null;
            try
            {
                RegistryKey Reg_x64Hive = Utility.OpenHive(RegistryHive.LocalMachine, Utility.RegistryHiveType.X64);
                if (Reg_x64Hive != null)
                {
                    myKey = Reg_x64Hive.OpenSubKey(RegKey, true);

                }
                Reg_x64Hive = null;
                if (myKey != null)
                {
                    myKey.DeleteValue(ItemValue);
                    result = true;
                    myKey.Close();
                    myKey = null;
                }
            }
            catch (Exception)
            {
            }
            return result;
        }
        /// <summary>
        /// Deletes one registry startup entry. For a disabled entry this means the backup subkey
        /// under Constants.BackupStartupKey. For an enabled entry it means the value inside the run key that
        /// was recorded for it.
        /// </summary>
        public bool RemoveRegistryItem(StartupItem StartUpProgram)
        {
            RegistryKey oRegKey = null;
            int lastIndex = 0;
            bool itemremoved = false;
            string nRegkey = string.Empty;
            int nRoot = 0;
            try
            {
                // An item with no recorded registry path is left alone, and false is returned.
                if (!string.IsNullOrEmpty(StartUpProgram.GetRegistryPath()))
                {
                    if (StartUpProgram.Status == eCurrentStatus.Disabled)
                    {
                        // As in the backup reader, only the last segment of the path is kept, and
                        // it is deleted as a direct child of Constants.BackupStartupKey.
                        lastIndex = StartUpProgram.GetRegistryPath().LastIndexOf(@"\");
                        nRegkey = StartUpProgram.GetRegistryPath().Substring(lastIndex + 1);
                        if (StartUpProgram.RegistryHive == Constants.HiveLocalMachine)
                        {
                            oRegKey = Registry.LocalMachine.OpenSubKey(Constants.BackupStartupKey, true);
                        }
                        else if (StartUpProgram.RegistryHive == Constants.HiveCurrentUser)
                        {
                            // CurrentUser backups are deleted under cqVA.pqVB.StartupHive, while
                            // the reader opened them under Registry.CurrentUser.
                            oRegKey = cqVA.pqVB.StartupHive.OpenSubKey(Constants.BackupStartupKey, true);
                        }
                        if (oRegKey != null)
                        {
                            oRegKey.DeleteSubKeyTree(nRegkey);
                            itemremoved = true;
                            oRegKey.Close();
                            oRegKey = null;
                        }
                    }
                    else if (StartUpProgram.Status == eCurrentStatus.Enabled)
                    {
                        // Enabled items split at the first backslash, so
                        // "HKEY_LOCAL_MACHINE\Soft\Run" gives root "HKEY_LOCAL_MACHINE" and subkey
                        // "Soft\Run". A path with no backslash makes IndexOf return -1, Remove(-1)
                        // throws, and the catch returns false.
                        lastIndex = StartUpProgram.GetRegistryPath().IndexOf(@"\");
                        string strRoot = StartUpProgram.GetRegistryPath().Remove(lastIndex);
                        nRegkey = StartUpProgram.GetRegistryPath().Substring(lastIndex + 1);

                        // Constants.GetHiveCode turns the root name into the code compared below.
                        // A code that matches no branch leaves oRegKey null and the result false.
                        nRoot = Constants.GetHiveCode(strRoot);

                        if (nRoot == Constants.HiveLocalMachine)
                        {
                            // Status is already Enabled in this branch, so only Wow6432Node
                            // decides. False sends the delete to the 64-bit view through
                            // DeleteRegistryValue and returns at once.
                            if (!StartUpProgram.Wow6432Node && StartUpProgram.Status == eCurrentStatus.Enabled)
                            {
                                itemremoved = DeleteRegistryValue(nRegkey, StartUpProgram.Item);
                                return itemremoved;
                            }

                            oRegKey = Registry.LocalMachine.OpenSubKey(nRegkey, true);
                        }
                        else if (nRoot == Constants.HiveCurrentUser)
                        {
                            oRegKey = cqVA.pqVB.StartupHive.OpenSubKey(nRegkey, true);
                        }
                        else if (nRoot == Constants.HiveUsers)
                        {
                            // Reached only for paths whose root maps to Constants.HiveUsers. The
                            // readers in this class record LocalMachine and CurrentUser names.
                            oRegKey = Registry.Users.OpenSubKey(nRegkey, true);
                        }

                        if (oRegKey != null)
                        {
                            // DeleteValue throws when the value no longer exists, and the catch
                            // then returns false.
                            oRegKey.DeleteValue(StartUpProgram.Item);
                            itemremoved = true;
                            oRegKey.Close();
                            oRegKey = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("RemoveRegistryItem | " + ex.Message);
            }
            return itemremoved;
        }

        /// <summary>
        /// Lists the per-user startup folder returned by JunkScan.JunkScanner.lT9 and the all-users startup
        /// folder (CSIDL 24). Hidden files are skipped. A .lnk file is resolved to its target, and
        /// any other file is listed as the item itself.
        /// </summary>
        private bool GetStatupInfoFromStartUpFolder()
        {
            bool result = false;
            string FolderPath;
            try
            {
                // JunkScan.JunkScanner.lT9 supplies the first folder. A path that does not exist
                // skips straight to the second folder.
                FolderPath = JunkScan.JunkScanner.lT9();
                if (Directory.Exists(FolderPath))
                {
                    string[] files = Directory.GetFiles(FolderPath);
                    foreach (string file in files)
                    {

                        FileAttributes attr = File.GetAttributes(file);
                        // Hidden files are skipped, for example a hidden desktop.ini, so they
                        // never become items.
                        if ((attr & FileAttributes.Hidden) == FileAttributes.Hidden)
                            continue;
                        // The extension test is case-sensitive, so a shortcut whose name ends in
                        // ".LNK" is listed as a plain file rather than resolved.
                        if (Path.GetExtension(file) == ".lnk")
                        {
                            // An exception from CreateShortcut is not caught inside
                            // GetShortCutInformation. It ends this whole try block, so the second
                            // folder is not scanned either.
                            if (!string.IsNullOrEmpty(GetShortCutInformation(file, eCurrentStatus.Enabled, string.Empty)))
                            {
                                result = true;
                            }
                        }
                        else
                        {
                            string strPath = Path.GetDirectoryName(file);
                            string strName = Path.GetFileName(file);
                            string strFilePath = Path.Combine(strPath, strName).ToLower();
                            // The folder becomes the item's key and the file name its item, and
                            // RemoveItem later joins the two to delete the file. Joining the
                            // directory and the name rebuilds the full path, which is lower-cased
                            // to form the command.
                            AddItem(eCurrentStatus.Enabled, strName, strFilePath, eScheduleLocation.Path, strPath, false, 0, string.Empty);
                            result = true;
                        } 
                    }
                }

                StringBuilder programfiles = new StringBuilder(260);
                // The all-users folder is fetched fresh and gets the same hidden-file, shortcut
                // and plain-file handling as the first folder.
                SHGetSpecialFolderPath(IntPtr.Zero, programfiles, 24, false);
                string path2 = programfiles.ToString();
                programfiles = null;
                if (Directory.Exists(path2))
                {
                    string[] files = Directory.GetFiles(path2);
                    foreach (string file in files)
                    {
                        FileAttributes attr = File.GetAttributes(file);
                        if ((attr & FileAttributes.Hidden) == FileAttributes.Hidden)
                            continue;

                        if (Path.GetExtension(file) == ".lnk")
                        {
                            if (!string.IsNullOrEmpty(GetShortCutInformation(file, eCurrentStatus.Enabled, string.Empty)))
                            {
                                result = true;
                            }
                        }
                        else
                        {
                            string strPath = Path.GetDirectoryName(file);
                            string strName = Path.GetFileName(file);
                            string strFilePath = Path.Combine(strPath, strName).ToLower();
                            AddItem(eCurrentStatus.Enabled, strName, strFilePath, eScheduleLocation.Path, strPath, false, 0, string.Empty);
                            result = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("GetStatupInfoFromStartUpFolder | " + ex.Message);
            }
            return result;
        }
        /// <summary>
        /// Lists the files that were disabled by moving them into a backup folder. The per-user
        /// backup lies under JunkScan.JunkScanner.NG1, and the all-users backup lies under
        /// CommonApplicationData. The destination stored with each item is the startup folder it
        /// would be restored to.
        /// </summary>
        private bool GetStatupInfoFromBackupStartUpFolder()
        {
            bool result = false;
            string FolderPath = string.Empty;
            try
            {
                // Per-user backups sit in Constants.BackupStartupFilesFolder under
                // JunkScan.JunkScanner.NG1. Unlike the live scan, hidden files are not skipped
                // here.
                FolderPath = Path.Combine(JunkScan.JunkScanner.NG1(), Constants.BackupStartupFilesFolder);
                if (Directory.Exists(FolderPath))
                {
                    string[] files = Directory.GetFiles(FolderPath);
                    foreach (string file in files)
                    {
                        // The per-user Startup folder is passed as destinationpath, and that
                        // non-empty value makes AddItem run its duplicate check.
                        string destinationFile = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
                        if (Path.GetExtension(file) == ".lnk")
                        {
                            if (!string.IsNullOrEmpty(GetShortCutInformation(file, eCurrentStatus.Disabled, destinationFile)))
                            {
                                result = true;
                            }
                        }
                        else
                        {
                            string strPath = Path.GetDirectoryName(file);
                            string strName = Path.GetFileName(file);
                            string strFilePath = Path.Combine(strPath, strName).ToLower();
                            // For a backup file "...\backup\a.exe" with destination "c:\startup",
                            // AddItem compares the item as "c:\startup\a.exe". If StartupItem's
                            // Equals reports a match with a listed item, false comes back.
                            if (!AddItem(eCurrentStatus.Disabled, strName, strFilePath, eScheduleLocation.Path, strPath, false, 0, destinationFile))
                            {
                                // A backup that AddItem rejects is deleted from disk. This covers
                                // a duplicate of an item already listed.
                                File.Delete(file);
                            }
                            result = true;
                        }
                    }
                }

                // All-users backups live under CommonApplicationData. Their restore target is the
                // folder returned for id 24, which is read once before the loop.
                FolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Constants.BackupStartupFilesFolder);
                if (Directory.Exists(FolderPath))
                {
                    StringBuilder programfiles = new StringBuilder(260);
                    SHGetSpecialFolderPath(IntPtr.Zero, programfiles, 24, false);
                    string path2 = programfiles.ToString();
                    programfiles = null;
                    string[] files = Directory.GetFiles(FolderPath);
                    foreach (string file in files)
                    {
                        if (Path.GetExtension(file) == ".lnk")
                        {
                            if (!string.IsNullOrEmpty(GetShortCutInformation(file, eCurrentStatus.Disabled, path2)))
                            {
                                result = true;
                            }
                        }
                        else
                        {
                            string strPath = Path.GetDirectoryName(file);
                            string strName = Path.GetFileName(file);
                            string strFilePath = Path.Combine(strPath, strName).ToLower();
                            // The same rejection rule as in the per-user loop applies: a false
                            // result from AddItem deletes the backup file.
                            if (!AddItem(eCurrentStatus.Disabled, strName, strFilePath, eScheduleLocation.Path, strPath, false, 0, path2))
                            {
                                File.Delete(file);
                            }
                            result = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("GetStatupInfoFromBackupStartUpFolder | " + ex.Message);
            }
            return result;
        }
        /// <summary>
        /// Restores a disabled startup-folder file by moving it from a backup folder back to its
        /// startup folder. filepath picks the backup folder: a case-insensitive substring of the
        /// per-user backup path, otherwise a case-sensitive substring of the all-users one. If it
        /// matches neither, the result stays FAIL. A missing folder or no matching file gives
        /// ITEMEXISTS, and a completed move gives SUCCESS.
        /// </summary>
        private eResult ModifyStatupInfoFromStartUpFolder(string fileName, string filepath)
        {
            eResult result = eResult.FAIL;
            string DataPath = string.Empty;
            try
            {
                DataPath = Path.Combine(JunkScan.JunkScanner.NG1(), Constants.BackupStartupFilesFolder);
                // The key of an item listed from a backup folder is that backup folder itself, so
                // passing the item's key satisfies this test.
                bool isDataPathPresent = DataPath.ToLower().Contains(filepath.ToLower());
                if (isDataPathPresent)
                {
                    if (Directory.Exists(DataPath))
                    {
                        result = eResult.ITEMEXISTS;
                        string[] files = Directory.GetFiles(DataPath);
                        foreach (string file in files)
                        {
                            // fileName is matched as a substring of the full path, and the first
                            // file in Directory.GetFiles order that contains it is moved, so
                            // "a.exe" also matches "ba.exe".
                            if (file.Contains(fileName))
                            {
                                string strFolder = JunkScan.JunkScanner.lT9();
                                string strPath = Path.Combine(strFolder, Path.GetFileName(file));
                                // File.Move throws when the destination already exists. The catch
                                // then returns the ITEMEXISTS value set before the loop.
                                File.Move(file, strPath);
                                result = eResult.SUCCESS;
                                break;
                            }
                            result = eResult.ITEMEXISTS;
                        }
                    }
                    else
                    {
                        result = eResult.ITEMEXISTS;
                    }
                }
                else
                {
                    DataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Constants.BackupStartupFilesFolder);
                    bool isProgramDataPathPresent = DataPath.Contains(filepath);
                    if (isProgramDataPathPresent)
                    {
                        if (Directory.Exists(DataPath))
                        {
                            result = eResult.ITEMEXISTS;
                            string[] files = Directory.GetFiles(DataPath);

                            foreach (string file in files)
                            {
                                if (file.Contains(fileName))
                                {
                                    StringBuilder programfiles = new StringBuilder(260);
                                    // The all-users startup folder for id 24 is the restore target
                                    // in this branch.
                                    SHGetSpecialFolderPath(IntPtr.Zero, programfiles, 24, false);
                                    string path2 = programfiles.ToString();
                                    string path = Path.Combine(path2, Path.GetFileName(file));
                                    File.Move(file, path);
                                    result = eResult.SUCCESS;
                                    programfiles = null;
                                    break;
                                }
                                result = eResult.ITEMEXISTS;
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
                bDP.yDo.YDJ("EnableStatupInfoFromStartUpFolder | " + ex.Message);
            }
            return result;
        }
        /// <summary>
        /// Disables a startup-folder item by moving it into the matching backup folder, creating
        /// that folder when needed. A running non-.lnk file is moved only if the OnNeedProcessKill
        /// handler sets Close to true, and the process is killed first. If it is declined, the
        /// result is ITEMRUNNING and nothing is moved.
        /// </summary>
        private eResult ModifyStatusStatupFolderItemButSaveToBackUpFolder(string strFile, string filepath)
        {
            bool TerminatedOrNot = false;
            eResult result = eResult.FAIL;
            try
            {
                string SourceFolderPath = JunkScan.JunkScanner.lT9();
                bool isSourceFolderPresent = false;
                // filepath picks the source folder. A case-insensitive substring of the lT9 folder
                // picks the per-user branch, and otherwise an exact match with the all-users
                // folder picks the second branch.
                if(SourceFolderPath.ToLower().Contains(filepath.ToLower()))
                {
                    isSourceFolderPresent = true;
                }
                else if(SourceFolderPath.ToLower() ==  filepath.ToLower())
                {
                    isSourceFolderPresent = true;
                }
                if (isSourceFolderPresent)
                {
                    if (Directory.Exists(SourceFolderPath))
                    {
                        result = eResult.ITEMEXISTS;
                        string[] files = Directory.GetFiles(SourceFolderPath);
                        foreach (string file in files)
                        {
                            // As in the restore method, the first file whose full path contains
                            // strFile is the one moved.
                            if (file.Contains(strFile))
                            {
                                string strDestinationPath = Path.Combine(JunkScan.JunkScanner.NG1(), Constants.BackupStartupFilesFolder);
                                if (!Directory.Exists(strDestinationPath))
                                {
                                    // The per-user backup folder is created the first time a file
                                    // is disabled.
                                    Directory.CreateDirectory(strDestinationPath);
                                }

                                string DestinationFilePath = Path.Combine(strDestinationPath, Path.GetFileName(file));
                                int id = 0;
                                // Shortcuts are not checked for a running process. Other files go
                                // through IsProcessRunning, which returns 0 when no process's main
                                // module path occurs in the file path.
                                if (Path.GetExtension(file) != ".lnk")
                                {
                                    id = IsProcessRunning(file);
                                }
                                if (id != 0)
                                {
                                    if (OnNeedProcessKill != null)
                                    {
                                        // TerminatedOrNot starts false, and only the handler can
                                        // set it. The handler receives strFile as the process
                                        // name.
                                        OnNeedProcessKill(this, strFile, ref TerminatedOrNot);
                                    }

                                    if (TerminatedOrNot)
                                    {
                                        // If the move throws after the kill, the catch leaves
                                        // result at the ITEMEXISTS value set before the loop.
                                        Process.GetProcessById(id).Kill();
                                        File.Move(file, DestinationFilePath);
                                    }
                                }
                                else
                                {
                                    File.Move(file, DestinationFilePath);
                                }
                                // Traced out: with id 0 the result is SUCCESS. A running file
                                // whose handler set Close to true is also SUCCESS. A running file
                                // that is not closed gives ITEMRUNNING and stays in place.
                                result = (id == 0 || TerminatedOrNot) ? eResult.SUCCESS : eResult.ITEMRUNNING;
                                break;
                            }
                            result = eResult.ITEMEXISTS;
                        }
                    }
                    else
                    {
                        result = eResult.ITEMEXISTS;
                    }
                }
                else
                {
                    StringBuilder allUserStartup = new StringBuilder(260);
                    SHGetSpecialFolderPath(IntPtr.Zero, allUserStartup, 24, false);
                    string allUserStartupFolder = allUserStartup.ToString();
                    allUserStartup = null;

                    // This comparison is exact and case-sensitive, unlike the per-user test. A
                    // filepath that matches neither folder leaves the result at FAIL.
                    if (allUserStartupFolder == filepath)
                    {
                        if (Directory.Exists(allUserStartupFolder))
                        {
                            result = eResult.ITEMEXISTS;
                            string[] files = Directory.GetFiles(allUserStartupFolder);

                            foreach (string file in files)
                            {

                                if (file.Contains(strFile))
                                {
                                    string allUserBackupFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Constants.BackupStartupFilesFolder);
                                    if (!Directory.Exists(allUserBackupFolder))
                                    {
                                        // The all-users backup folder is created under
                                        // CommonApplicationData on first use.
                                        Directory.CreateDirectory(allUserBackupFolder);
                                    }

                                    string DestinationFilePath = Path.Combine(allUserBackupFolder, Path.GetFileName(file));

                                    int id = 0;
                                    if (Path.GetExtension(file) != ".lnk")
                                    {
                                        id = IsProcessRunning(file);
                                    }

                                    if (id != 0)
                                    {
                                        if (OnNeedProcessKill != null)
                                        {
                                            OnNeedProcessKill(this, strFile, ref TerminatedOrNot);
                                        }
                                        if (TerminatedOrNot)
                                        {
                                            Process.GetProcessById(id).Kill();
                                            File.Move(file, DestinationFilePath);
                                        }
                                    }
                                    else
                                    {
                                        File.Move(file, DestinationFilePath);
                                    }

                                    result = (id == 0 || TerminatedOrNot) ? eResult.SUCCESS : eResult.ITEMRUNNING;
                                    break;
                                }
                                result = eResult.ITEMEXISTS;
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
                bDP.yDo.YDJ("DisableStatupInfoFromStartUpFolder | " + ex.Message);
            }

            return result;
        }
        /// <summary>
        /// Resolves a shortcut through the Windows Script Host and adds its target as an item. A
        /// shortcut whose item is rejected as a duplicate is deleted. The return
        /// value is always an empty string, so the callers' "result = true" branches never run.
        /// </summary>
        public string GetShortCutInformation(string lnkFile, eCurrentStatus status, string destinationFilePath)
        {          
            // The folder and file name of the .lnk itself become the item's key and item, so
            // removing the item deletes the shortcut, not its target.
            string Folder = Path.GetDirectoryName(lnkFile);
            string FileName = Path.GetFileName(lnkFile);
            // WshShell.CreateShortcut on an existing .lnk path loads that shortcut. These two
            // calls sit outside the try, so their exceptions reach the caller.
            IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShellClass();
            IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(lnkFile);
            if (shortcut != null)
            {
                try
                {
                    string strPath = shortcut.TargetPath;
                    if (!string.IsNullOrEmpty(strPath))
                    {
                        // For live folders destinationFilePath is empty, so AddItem runs no
                        // duplicate check. For backup folders, a shortcut whose target matches a
                        // listed item is rejected and the .lnk deleted. A shortcut with an empty
                        // TargetPath is neither listed nor deleted.
                        if (!AddItem(status, FileName, strPath, eScheduleLocation.Path, Folder, false, 0, destinationFilePath))
                        {
                            File.Delete(lnkFile);
                        }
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
        /// Deletes the file at oraginalfilepath joined with ItemValue, so folder "c:\s" and item
        /// "a.lnk" give "c:\s\a.lnk". Returns false when no file is there or when the delete
        /// throws.
        /// </summary>
        public bool RemoveStatupInfoFromStartUpFolder(string ItemValue, string oraginalfilepath)
        {
            bool success = false;
            string strPath;
            try
            {
                strPath = Path.Combine(oraginalfilepath, ItemValue);
                if (File.Exists(strPath))
                {
                    File.Delete(strPath);
                    success = true;
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("RemoveStatupInfoFromStartUpFolder | " + ex.Message);
            }
            return success;
        }
        /// <summary>
        /// Refills ScheduleTasks with the tasks in the root folder only, because subfolders
        /// are not walked. Returns false only when the Task Scheduler service cannot be used.
        /// Callers rely on ScheduleTasks being non-null after a true result.
        /// </summary>
        private bool GetScheduleItems()
        {
            bool success = true;
            try
            {
                // The list is created before the service is opened, so it is non-null even when
                // TaskService throws and false is returned.
                ScheduleTasks = new List<Task>();
                ScheduleTasks.Clear();
                // The service is disposed when the using block ends, after the root folder's tasks
                // have been copied into ScheduleTasks.
                using (Microsoft.Win32.TaskScheduler.TaskService taskServer = new Microsoft.Win32.TaskScheduler.TaskService())
                {
                    EnumerateScheduleTasks(taskServer.RootFolder);
                }
            }
            catch (Exception ex)
            {
                success = false;
                bDP.yDo.YDJ("GetScheduleItems |  Exception |" + ex.Message);
            }

            return success;
        }
        /// <summary>
        /// Appends the tasks of the given folder, and no deeper, to ScheduleTasks, which must
        /// already exist. An exception ends the scan and keeps whatever was added before it.
        /// </summary>
        private void EnumerateScheduleTasks(Microsoft.Win32.TaskScheduler.TaskFolder oTaskFolder)
        {
            string TaskAbsolutePath = string.Empty;
            string Key = string.Empty;
            try
            {
                Microsoft.Win32.TaskScheduler.TaskCollection Tasks = oTaskFolder.Tasks;
                if (Tasks != null)
                {
                    foreach (Microsoft.Win32.TaskScheduler.Task oneTask in Tasks)
                    {
                        // Enabled and disabled tasks are both collected, so ShowScheduleTasks
                        // lists each with its state.
                        if (oneTask != null)
                        {
                            ScheduleTasks.Add(oneTask);
                        }
                    }
                    Tasks.Dispose();
                    Tasks = null;
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("EnumerateScheduleTasks" + ex.Message);
            }
        }
        /// <summary>
        /// Turns each collected task into an item and then releases ScheduleTasks. A null
        /// ScheduleTasks makes the foreach throw, the catch absorbs it, and no task items are
        /// added.
        /// </summary>
        private void ShowScheduleTasks()
        {
            string TaskAbsolutePath = string.Empty;
            try
            {
                
                foreach (Task task in ScheduleTasks)
                {
                    TaskAbsolutePath = task.Path;
                    // Only the first action is read. A task whose first action is of another
                    // kind, or that has no actions, is skipped.
                    Microsoft.Win32.TaskScheduler.ExecAction action = task.Definition.Actions.Count > 0 ? task.Definition.Actions[0] as Microsoft.Win32.TaskScheduler.ExecAction : null;
                    if (action == null)
                        continue;
                    // The command is the expanded action path, a space and the arguments, so path
                    // "c:\t\a.exe" with arguments "-q" gives "c:\t\a.exe -q". With no arguments a
                    // trailing space remains, and AddItem's pattern stops before it.
                    string value = Environment.ExpandEnvironmentVariables(action.Path) + " " + action.Arguments;
                    // Any state other than Disabled, such as Ready or Running, counts as enabled.
                    // The item stores task.Path as its key and the task name as its item, and
                    // EnableScheduleTasks and DisableScheduleTasks match on that name.
                    if (task.State != TaskState.Disabled)
                    {
                        AddItem(eCurrentStatus.Enabled, task.Name.ToString(), value, eScheduleLocation.TaskScheduler, TaskAbsolutePath, false, 0, "");
                    }
                    else if (task.State == TaskState.Disabled)
                    {
                        AddItem(eCurrentStatus.Disabled, task.Name.ToString(), value, eScheduleLocation.TaskScheduler, TaskAbsolutePath, false, 0, "");
                    }
                }

                ScheduleTasks.Clear();
                ScheduleTasks = null;
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("ShowScheduleTasks" + ex.Message);
            }
        }
        /// <summary>
        /// Looks up the task by name among the root-folder tasks and sets Enabled. The function
        /// returns SUCCESS on a name match and ITEMEXISTS when the list has no match.
        /// </summary>
        private eResult EnableScheduleTasks(string TaskName)
        {
            eResult result = eResult.FAIL;
            try
            {
                if (GetScheduleItems())
                {
                    foreach (Task task in ScheduleTasks)
                    {
                        // result is reset to FAIL at the top of every pass and set to ITEMEXISTS
                        // at the end of a pass that finds no match. An empty list therefore
                        // returns FAIL, no match returns ITEMEXISTS and a match returns SUCCESS.
                        // The name comparison is case-sensitive.
                        result = eResult.FAIL;
                        if (task.Name == TaskName)
                        {
                            task.Enabled = true;

                            // On Windows versions whose major number is 5 or lower, the definition
                            // is registered again in the task's folder with an interactive-token
                            // logon. Errors there are ignored, and SUCCESS is still returned.
                            if(Environment.OSVersion.Version.Major <= 5)
                            {
                                try
                                {
                                    task.Definition.Principal.LogonType = TaskLogonType.InteractiveToken;
                                    TaskService ts = new TaskService();
                                    // Path.GetDirectoryName of a root task path such as "\Task1"
                                    // gives "\", which is the root folder.
                                    ts.GetFolder(Path.GetDirectoryName(task.Path)).RegisterTaskDefinition(task.Name, task.Definition);
                                    ts = null;
                                }
                                catch(Exception)
                                {

                                }
                            }

                            result = eResult.SUCCESS;
                            break;
                        }
                        result = eResult.ITEMEXISTS;
                    }
                    ScheduleTasks.Clear();
                    ScheduleTasks = null;
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("EnableScheduleTasks | " + ex.Message);
            }
            return result;
        }
        /// <summary>
        /// Disables the root-folder task named TaskName. bOverRide decides what happens when the
        /// task is running: false returns ITEMRUNNING and true stops the task first. An empty list
        /// or no match gives the same results as in EnableScheduleTasks.
        /// </summary>
        private eResult DisableScheduleTasks(string TaskName, bool bOverRide = false)
        {
            eResult result = eResult.FAIL;
            try
            {
                if (GetScheduleItems())
                {
                    foreach (Task task in ScheduleTasks)
                    {
                        result = eResult.FAIL;
                        if (task.Name == TaskName)
                        {
                            task.Enabled = false;

                            if (Environment.OSVersion.Version.Major <= 5)
                            {
                                try
                                {
                                    TaskService ts = new TaskService();
                                    ts.GetFolder(Path.GetDirectoryName(task.Path)).RegisterTaskDefinition(task.Name, task.Definition);
                                    ts = null;
                                }
                                catch (Exception)
                                {

                                }
                            }
                            // State is read after Enabled was set. Disabled gives SUCCESS, and
                            // Running goes to the override branch. Any other state ends with the
                            // FAIL set at the start of the pass.
                            if(task.State == TaskState.Disabled)
                            {
                                result = eResult.SUCCESS;
                            }
                            else if(task.State == TaskState.Running)
                            {
                                // Enabled was already set to false above before this early return,
                                // and the list is released here because the shared cleanup after
                                // the loop is skipped.
                                if (!bOverRide)
                                {
                                    result = eResult.ITEMRUNNING;
                                    ScheduleTasks.Clear();
                                    ScheduleTasks = null;
                                    return result;
                                }

                                try
                                {
                                    // Errors from Stop are ignored. Enabled is set again and the
                                    // state is read again, and only a Disabled state turns the
                                    // result into SUCCESS.
                                    task.Stop();
                                }
                                catch (Exception)
                                {

                                }
                                task.Enabled = false;
                                if (task.State == TaskState.Disabled)
                                {
                                    result = eResult.SUCCESS;
                                }
                            }                         
                            break;
                        }
                        result = eResult.ITEMEXISTS;
                    }
                    ScheduleTasks.Clear();
                    ScheduleTasks = null;
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("DisableScheduleTasks | " + ex.Message);
            }
            return result;
        }
        /// <summary>
        /// Registers a logon-triggered task in the root folder. For AllUsers the principal is the
        /// built-in Users group. For CurrentUser the trigger is limited to the current identity.
        /// ScheduledTaskHelpers.ScheduleManager.CreateSchedule applies the trigger settings to the definition, and its result becomes
        /// the return value even though registration happens afterwards.
        /// </summary>
        private bool CreateScheduleForStartup(string strTaskName, string strProgramPath, string strArguments
            , eUserType enuUserType, eStartType startype)
        {

            bool success = false;
            ScheduledTaskHelpers.ScheduleManager scheduleOptions = new ScheduledTaskHelpers.ScheduleManager();
            try
            {
                TaskService ts = new TaskService();
                TaskDefinition td = ts.NewTask();
                td.Settings.Priority = System.Diagnostics.ProcessPriorityClass.Normal;
                // A logon trigger with no UserId fires for any user's logon. The CurrentUser case
                // narrows it to the name of the current Windows identity.
                LogonTrigger logonTrigger = new LogonTrigger();
                if (enuUserType == eUserType.AllUsers)
                {
                    // For AllUsers the task runs for the group name that GetBuildInUserName
                    // returns, with the Group logon type.
                    td.Principal.GroupId = GetBuildInUserName();
                    td.Principal.LogonType = TaskLogonType.Group;
                }
                else if (enuUserType == eUserType.CurrentUser)
                {
                    logonTrigger.UserId = WindowsIdentity.GetCurrent().Name;
                }
                // The Highest run level is requested only when the OS major version is above 5.
                if(System.Environment.OSVersion.Version.Major > 5)
                {
                    td.Principal.RunLevel = TaskRunLevel.Highest;
                }
                
                var triggerSettings = new ScheduledTaskHelpers.ScheduleManager.ScheduleOptions();
                // For RunOnce, ScheduleOptions gets the current time and an active flag through
                // GetTime. How they end up on td is left to
                // ScheduledTaskHelpers.ScheduleManager.CreateSchedule.
                if(startype == eStartType.RunOnce)
                {
                    triggerSettings.GetTime().Date = DateTime.Now;
                    triggerSettings.GetTime().Active = true;
                }
                td.Triggers.Add(logonTrigger);
                td.Actions.Add(new Microsoft.Win32.TaskScheduler.ExecAction(strProgramPath, strArguments, null));
                success = scheduleOptions.CreateSchedule(ref triggerSettings, ref td);
                // Registration happens after CreateSchedule has adjusted td. An exception here
                // sets the result to false even if CreateSchedule succeeded.
                ts.RootFolder.RegisterTaskDefinition(strTaskName, td);
                logonTrigger.Dispose();
                logonTrigger = null;
                ts.Dispose();
                ts = null;
            }
            catch (Exception ex)
            {
                success = false;
                bDP.yDo.YDJ("CreateScheduleForStartup | " + ex.Message);
            }
            return success;
        }
        /// <summary>
        /// Deletes the root-folder task with the given name, using a case-sensitive comparison. It
        /// returns true both when a task is deleted and when no task has that name, and only an
        /// exception gives false.
        /// </summary>
        public bool DeleteSchedule(string TaskName)
        {
            bool success = true;
            try
            {
                using (Microsoft.Win32.TaskScheduler.TaskService taskServer = new Microsoft.Win32.TaskScheduler.TaskService())
                {
                    Microsoft.Win32.TaskScheduler.TaskCollection Collec = taskServer.RootFolder.Tasks;
                    foreach (var item in Collec)
                    {
                        if (item.Name == TaskName)
                        {
                            taskServer.RootFolder.DeleteTask(TaskName);
                            break;
                        }
                    }
                    Collec.Dispose();
                    Collec = null;
                }
            }
            catch (Exception ex)
            {
                success = false;
                bDP.yDo.YDJ(string.Format("DeleteSchedule()", ex.Message));
            }
            return success;
        }

        /// <summary>
        /// Translates the built-in Users SID to its account name, so the text follows the system
        /// language, for example "BUILTIN\Users" on an English system. Translate throws if the SID
        /// cannot be mapped, and this method does not catch that exception.
        /// </summary>
        public string GetBuildInUserName()
        {
            SecurityIdentifier builtinUsersSid = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
            string strName = builtinUsersSid.Translate(typeof(NTAccount)).Value;
            builtinUsersSid = null;
            return strName;
        }

        /// <summary>
        /// Returns the registry roots to scan. The 64-bit LocalMachine view is added only when
        /// MachineFacts.SystemFacts.Is64BitWindows is true. Both LocalMachine views are named "All Users".
        /// </summary>
        public List<HiveEntry> GetRegistryRoots()
        {
            // The entries come in this order: the optional 64-bit view, the 32-bit view, then
            // CurrentUser named by cqVA.pqVB.iqDm. A 32-bit system therefore gets two entries and
            // a 64-bit one three.
            List<HiveEntry> Hives = new List<HiveEntry>();
            if (MachineFacts.SystemFacts.Is64BitWindows())
            {
                var x64Root = Utility.OpenHive(RegistryHive.LocalMachine, Utility.RegistryHiveType.X64);
                Hives.Add(new HiveEntry() { Name = "All Users", Root = x64Root });
                x64Root = null;
            }
            var x86Root = Utility.OpenHive(RegistryHive.LocalMachine, Utility.RegistryHiveType.X86);
            Hives.Add(new HiveEntry() { Name = "All Users", Root = x86Root });
            x86Root = null;
            var CurrentRoot = Microsoft.Win32.Registry.CurrentUser;
            Hives.Add(new HiveEntry() { Name = cqVA.pqVB.iqDm, Root = CurrentRoot });
            CurrentRoot = null;

            return Hives;
        }

        /// <summary>
        /// Pairs a display name with an open root key. GetRoot and GetName return the same values
        /// as the properties.
        /// </summary>
        public class HiveEntry
        {
            public string Name { get; set; }
            public Microsoft.Win32.RegistryKey Root { get; set; }
            public Microsoft.Win32.RegistryKey GetRoot() { return Root; }
            public string GetName() { return Name; }
        }
       
        /// <summary>
        /// Starts with every list null. GetStartupItems creates startupItems and GetScheduleItems
        /// creates ScheduleTasks before they are used.
        /// </summary>
        public StartupProgramManager()
        {
            statusMessage = string.Empty;
            startupItems = null;
            ScheduleTasks = null;
            Registrykeys = null;
        }

        /// <summary>
        /// Returns the id of the first process whose main module path occurs in Imagepath, or 0
        /// when there is none. The test is a case-sensitive substring check, so Imagepath
        /// "C:\S\a.exe" matches a process whose Modules[0] is "C:\S\a.exe".
        /// </summary>
        private int IsProcessRunning(string Imagepath)
        {
            int id = 0;
            try
            {
                Process[] processes = Process.GetProcesses();
                foreach (Process p in processes)
                {
                    // Reading another process's modules can throw, for example for protected
                    // processes or across 32-bit and 64-bit boundaries. The inner catch skips such
                    // a process and moves on to the next.
                    try
                    {
                        if (p.Modules != null)
                        {
                            string app_name = p.Modules[0].FileName;
                            if (Imagepath.Contains(app_name))
                            {
                                id = p.Id;
                                break;
                            }
                        }                       
                    }
                    catch(Exception)
                    {

                    }
                }
            }
            catch(Exception ex)
            {
                bDP.yDo.YDJ("IsProcessRunning | " + ex.Message);
            }
            return id;
        }
        /// <summary>
        /// Builds an item and appends it to startupItems, which must already exist. A duplicate
        /// check runs only when destinationpath is not blank. The return is false for a duplicate
        /// or for an empty path. Otherwise the item is listed and the return is true, even if its
        /// target file is missing.
        /// </summary>
        private bool AddItem(eCurrentStatus status, string item, string path, eScheduleLocation fromwhere,string key,bool isWow6432Node = false,int RegHive =0, string destinationpath = "")
        {
            bool success = false;
            StartupItem Graph = new StartupItem();
            string FilePath = string.Empty;
            bool bCurrentExported = false;
            try
            {
               
                Graph.Status = status;
                Graph.Item = item;
                // The command is stored in lower case, so every later comparison and the FilePath
                // derived from it work on lower-case text.
                Graph.SetCommand(path.ToLower());
                Graph.SetScheduleLocation(fromwhere);
                Graph.SetRegistryPath(key);
                Graph.Wow6432Node = isWow6432Node;
                Graph.RegistryHive = RegHive;
                Graph.SetLocationPath(destinationpath);
                // A null destinationpath makes Trim throw, and the catch then returns false.
                if (!string.IsNullOrEmpty(destinationpath.Trim()))
                {
                    // For a disabled plain file from a backup folder, the command is swapped for
                    // the path the file would have once restored, and only then compared. It is
                    // put back afterwards, so the listed item still points at the backup file.
                    if (fromwhere == eScheduleLocation.Path && status == eCurrentStatus.Disabled && Path.GetExtension(item) != ".lnk")
                    {
                        Graph.SetCommand(Path.Combine(destinationpath, Path.GetFileName(path)).ToLower());

                        foreach (var existingItem in startupItems)
                        {
                            // object.Equals calls StartupItem's Equals, so what counts as a
                            // duplicate is decided by that type.
                            if (object.Equals(existingItem,Graph))
                            {
                                return false;
                            }
                        }
                        Graph.SetCommand(path.ToLower());
                    }
                    else
                    {
                        foreach (var existingItem in startupItems)
                        {
                            if (object.Equals(existingItem, Graph))
                            {
                                return false;
                            }
                        }
                    }
                }


                // An empty command, such as a registry backup with no entry value, skips
                // everything and returns false, which callers treat as a rejection.
                if(!string.IsNullOrEmpty( Graph.GetCommand()))
                {
                    // Extracts the executable from a command line. After a leading quote it takes
                    // the text up to the closing quote; otherwise the text up to the first dot and
                    // onward until a space or the end. For example "\"C:\\A\\b.exe\" -x" gives
                    // C:\A\b.exe in group 2.
                    string pattern = @"^(""){0,1}((?(1)[^""]*|.*?(\.)\S*))";
                    // Unquoted text runs lazily to the first dot, so "c:\program files\x.exe /s"
                    // gives "c:\program files\x.exe" even though it contains a space. A command
                    // with no dot, such as "notepad", does not match at all, and the whole command
                    // is used instead.
                    Match match = Regex.Match(Graph.GetCommand(), pattern, RegexOptions.IgnoreCase);
                    if (match != null && !string.IsNullOrEmpty(match.Value))
                    {
                        if (match.Groups.Count > 0)
                        {
                            FilePath = match.Groups[2].Value;
                        }
                    }
                    if (string.IsNullOrEmpty(FilePath))
                        FilePath = Graph.GetCommand();
                    // Environment variables are expanded only here, for the file check. A command
                    // such as "%SystemRoot%\a.exe" keeps its variable, while FilePath holds the
                    // expanded path.
                    FilePath = System.Environment.ExpandEnvironmentVariables(FilePath);
                    Graph.FilePath = FilePath;
                    // When the file is found, the item is marked as present.
                    if (File.Exists(FilePath))
                    {
                        bCurrentExported = true;
                        success = true;
                    }
                    else if (Constants.OSPlatform == ePlatform.X64)
                    {
                        IntPtr OldValue = default(IntPtr);
                        // With redirection off, the check sees the real 64-bit system folders, and
                        // " (x86)" is also removed, so "c:\program files (x86)\a\b.exe" becomes
                        // "c:\program files\a\b.exe". The replace finds its text because the path
                        // is already lower case.
                        if (Wow64DisableWow64FsRedirection(ref OldValue))
                        {
                            FilePath = FilePath.Replace(" (x86)", "");
                            if (File.Exists(FilePath))
                            {
                                bCurrentExported = true;
                                Graph.FilePath = FilePath;
                            } 
                            // Redirection is restored before the publisher and icon reads below,
                            // so those run with it back on.
                            Wow64RevertWow64FsRedirection(OldValue);
                            success = true;
                        }
                        if (OldValue != IntPtr.Zero)
                            StartupIcons.StartupIconReader.CloseNativeHandle(OldValue);
                    }
                    if (bCurrentExported)
                    {
                        try
                        {
                            // The publisher comes from the file's CompanyName version string. A
                            // failure leaves Publisher unset, and the item is still listed.
                            Graph.Publisher = getPropertyFromFile(FilePath, "CompanyName");
                        }
                        catch (Exception ex)
                        {
                            bDP.yDo.YDJ("AddItem FileVersionInfo | " + ex.Message);
                        }

                        // The icon is read from FilePath, which is the path without " (x86)" when
                        // only that form was found.
                        StartupIcons.StartupIconReader objUtility = new StartupIcons.StartupIconReader();
                        Graph.SetPlatform(eFilePlateform.Unknown);
                        Graph.Icon = objUtility.GetFileIcon(FilePath);
                        objUtility.ReleaseIcon();
                        objUtility = null;
                    }
                    else
                    {
                        // A missing target is still listed, but it is flagged through SetFileMissing.
                        Graph.SetFileMissing(true);
                    }
                    // Every item that gets this far is added, whether its file was found or
                    // flagged as missing, and the result is true.
                    startupItems.Add(Graph);
                    success = true;
                    Graph = null;
                }
                
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("AddItem | " + ex.Message);
            }
            return success;
        }
        /// <summary>
        /// Reads a version-resource string such as CompanyName from filePath. An empty string comes
        /// back when the file has no version data, when reading it fails, or when no string is
        /// found.
        /// </summary>
        public string getPropertyFromFile(string filePath, string Property)
        {
            string Value = string.Empty;
            try
            {
                int handle = 0;
                // A size of 0 means no version resource could be read, so the empty result is
                // returned at once.
                int size = GetFileVersionInfoSize(filePath, out handle);
                if (size == 0)
                    return Value;
                byte[] buffer = new byte[size];
                if (!GetFileVersionInfo(filePath, handle, size, buffer))
                {
                    return string.Empty;
                }
                uint len = 0;
                IntPtr buf;
                // Without a Translation entry, the fallback list below is not tried either, and
                // the result is empty.
                if (VerQueryValue(buffer, @"\VarFileInfo\Translation", out buf, out len))
                {
                    // The Translation block holds pairs of 16-bit words. The first pair is read,
                    // and each word is written as four upper-case hex digits, so words 0x0001 and
                    // 0x0002 give the block name "00010002".
                    Int16 h = Marshal.ReadInt16(buf);
                    Int16 l = Marshal.ReadInt16(buf + Marshal.SizeOf(typeof(UInt16)));
                    string key = @"\StringFileInfo\" + h.ToString("X4") + l.ToString("X4") + @"\" + Property;
                    if (VerQueryValue(buffer, key, out buf, out len))
                        Value = Marshal.PtrToStringAnsi(buf);
                    if(string.IsNullOrEmpty(Value))
                    {
                        // When the translated block has no such string, three fixed block names
                        // are tried in order. Format slot {1} takes the block name and {0} the
                        // property, giving for example "\StringFileInfo\040904b0\CompanyName".
                        string[] codePage = new string[] { "040904b0", "040904e4", "04090000" };
                        foreach (string code in codePage)
                        {
                            if (VerQueryValue(buffer, string.Format(@"\StringFileInfo\{1}\{0}", Property, code), out buf, out len))
                            {
                                Value = Marshal.PtrToStringAnsi(buf);
                                if (!string.IsNullOrEmpty(Value))
                                    break;
                            }
                        }
                    }
                }
                buffer = null;
            }   
            catch (Exception ex)
            {
                bDP.yDo.YDJ("getPropertyFromFile | " + ex.Message);
            }

            return Value;
        }
        /// <summary>
        /// Dispatches on the item's location. A task item is removed by name through
        /// ScheduledTaskHelpers.ScheduleManager.DeleteSchedule. A folder item is removed by joining
        /// its key, which for these items holds the folder, with its file name. Any other location
        /// returns false.
        /// </summary>
        public bool RemoveItem(StartupItem StartUpProgram)
        {
            try
            {
                if (StartUpProgram.GetScheduleLocation() == eScheduleLocation.Registry)
                {
                    return RemoveRegistryItem(StartUpProgram);
                }
                else if (StartUpProgram.GetScheduleLocation() == eScheduleLocation.TaskScheduler)
                {
                    bool bremoved = false;
                    ScheduledTaskHelpers.ScheduleManager scheduleOptions = new ScheduledTaskHelpers.ScheduleManager();
                    bremoved = scheduleOptions.DeleteSchedule(StartUpProgram.Item);
                    scheduleOptions = null;
                    return bremoved;
                }
                else if (StartUpProgram.GetScheduleLocation() == eScheduleLocation.Path)
                {
                    return RemoveStatupInfoFromStartUpFolder(StartUpProgram.Item, StartUpProgram.GetRegistryPath());
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("RemoveItem" + ex.Message);
            }
            return false;
        }
        /// <summary>
        /// Only startupItems is cleared and dropped, and this also empties the list a caller got
        /// from GetStartupItems, since it is the same object. ScheduleTasks and Registrykeys are
        /// left unchanged.
        /// </summary>
        public void Dispose()
        {
            if (startupItems != null)
            {
                startupItems.Clear();
            }
            startupItems = null;
        }
        /// <summary>
        /// Enables the Backup and Restore privileges on the current process token, which RegLoadKey
        /// needs. A privilege can be enabled only if the token already holds it, as an elevated
        /// administrator token does. The outcome is passed to bDP.yDo.YDJ instead of being
        /// returned.
        /// </summary>
        public static void adjustPriviledge()
        {
            try
            {
                // The token handle is opened with adjust and query rights and is released when the
                // using block ends.
                using (var processToken = ProcessExtensions.GetAccessTokenHandle(
                                   Process.GetCurrentProcess(),
                                   TokenAccessRights.AdjustPrivileges | TokenAccessRights.Query))
                {
                    var backupResult = ProcessExtensions.EnablePrivilege(processToken, Privilege.Backup);
                    var restoreResult = ProcessExtensions.EnablePrivilege(processToken, Privilege.Restore);
                    bDP.yDo.YDJ(Privilege.Backup + " " + ProcessExtensions.GetPrivilegeState(processToken, Privilege.Backup) + " " + backupResult);
                    bDP.yDo.YDJ(Privilege.Backup + " " + ProcessExtensions.GetPrivilegeState(processToken, Privilege.Restore) + " " + restoreResult);
                }
            }
            catch(Exception ex)
            {
                bDP.yDo.YDJ("adjustPriviledge | Exception |" + ex.Message);
            }
        }

        public static void loadUserRegistryHive(string uSid, string MountName,string HivePath = null)
        {
            try
            {
                if(string.IsNullOrEmpty(HivePath))
                {
                    HivePath = cqVA.pqVB.CombinePath(new string[] { JunkScan.JunkScanner.AGY(), "users", uSid, "NTUSER.DAT" });
                }
                   
                FileInfo file = new FileInfo(HivePath);
                if (file.Exists)
                {
                    adjustPriviledge();
                    // A non-zero return from RegLoadKey means the hive was not mounted.
                    int lResult = RegLoadKey(HKEY_USERS, MountName, HivePath);
                }
                else
                {
                    string Hivepath2 = Path.Combine(JunkScan.JunkScanner.AGY(), @"users\Default\NTUSER.DAT");
                    FileInfo file2 = new FileInfo(Hivepath2);
                    if (file2.Exists)
                    {
                        adjustPriviledge();
                        RegLoadKey(HKEY_USERS, MountName, Hivepath2);
                    }
                    else
                    {
                        // When neither file exists, nothing is mounted, and only the message is
                        // passed on.
                        bDP.yDo.YDJ("loadUserRegistryHive | 2nd Attempt(Failure) : " + Hivepath2);
                    }
                    Hivepath2 = null;
                    file2 = null;
                }
                HivePath = null;
                file = null;
            }
            catch(Exception ex)
            {
                bDP.yDo.YDJ("loadUserRegistryHive | Exception |" + ex.Message);
            }
        }

        /// <summary>
        /// Filled by loadStaticRegistryList with the subkey names under ProfileList. The
        /// constructor sets it to null.
        /// </summary>
        List<string> Registrykeys = null;
        /// <summary>
        /// Collects the subkey names of ProfileList, which are the security identifiers of the
        /// machine's user profiles. Registrykeys is created before the try, so the finally can read
        /// its Count even after an exception, and it then reports how many names were added before
        /// the failure.
        /// </summary>
        private void loadStaticRegistryList()
        {
            Registrykeys = new List<string>();
            try
            {
                RegistryKey hkcu = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\ProfileList");
                if (hkcu != null)
                {
                    string[] subkeyNames = hkcu.GetSubKeyNames();
                    foreach (string regkey in subkeyNames)
                    {
                        Registrykeys.Add(regkey);
                    }

                }
                hkcu = null;
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("loadStaticRegistryList() | Exception | " + ex.Message);
            }
            finally
            {
                bDP.yDo.YDJ("Program.registryKeys Count: " + Registrykeys.Count);
            }
        }
        /// <summary>
        /// Builds the NTUSER.DAT path from the profile's ProfileImagePath, so "C:\Users\name" gives
        /// "C:\Users\name\NTUSER.DAT", and GetValue expands an expandable value by default. An
        /// unknown SID returns null. A profile key without ProfileImagePath gives
        /// Convert.ToString(null), which is "", and so the result is just "NTUSER.DAT".
        /// </summary>
        private string getHivePath(string userSid)
        {
            string temp = null;
            try
            {
                RegistryKey hkcu = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\ProfileList");
                if (hkcu != null)
                {
                    RegistryKey subkey = hkcu.OpenSubKey(userSid);
                    if (subkey != null)
                    {
                        temp = Path.Combine(Convert.ToString(subkey.GetValue("ProfileImagePath")), "NTUSER.DAT");
                        return temp;
                    }
                }
                hkcu = null;
            }
            catch(Exception ex)
            {
                bDP.yDo.YDJ("getHivePath() | Exception | " + ex.Message);
            }
            return temp;
        }
    }
   
}
