/*
 * Collects programs set to start at logon into one list of StartupItem objects. The sources are
 * registry run keys, the Task Scheduler root folder, startup folders, and entries saved earlier as
 * disabled in a backup registry key or backup folders. GetStartupInfo drives the scan, and every
 * source goes through AddItem, which resolves each item's executable path and rejects duplicates,
 * which some callers then delete. Enabling and disabling move files between a startup folder and
 * its backup folder or toggle scheduled tasks, and RemoveItem deletes an item where it was found.
 * Static helpers enable backup and restore privileges and load a user's NTUSER.DAT hive.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;
using ProcessPrivileges;

namespace StartupEntries
{
    public partial class StartupItemManager : IDisposable
    {
        /// <summary>Asks whether the running program holding a startup file may be closed.</summary>
        public delegate void RunningItemHandler(object sender, string ProcessName, ref bool Close);
        /// <summary>Shows a startup item in the log.</summary>
        public delegate void StartupItemHandler(object sender, StartupConstants.Constants.StartupItem StartUpProgram);

        private string platform;
        /// <summary>
        /// Filled by the current GetStartupInfo call and read by AddItem's duplicate check. It is
        /// null until the first scan and again after Dispose, and AddItem needs it to be non-null.
        /// </summary>
        private List<StartupConstants.Constants.StartupItem> startupList;
        /// <summary>
        /// Shared buffer of tasks. GetStartupInfoFromTaskScheduler refills it, and
        /// ShowScheduleTasks, EnableScheduleTask and DisableScheduleTask read it and then set it to
        /// null. Each reader therefore needs a fresh fill right before it runs.
        /// </summary>
        private List<Task> taskList;
        /// <summary>
        /// Combined delegate that the folder-disable code asks before it kills a running program.
        /// It is changed only through AddRunningItemHandler and RemoveRunningItemHandler.
        /// </summary>
        private RunningItemHandler runningItemHandler;
        /// <summary>
        /// Combined delegate built by AddStartupItemHandler and RemoveStartupItemHandler.
        /// </summary>
        private StartupItemHandler taskHandler;
        /// <summary>
        /// Parent key handle passed to RegLoadKey when a user hive is loaded. It is set once in the
        /// static constructor.
        /// </summary>
        internal static readonly IntPtr HKeyUsers;
        /// <summary>
        /// Subkey names read from the ProfileList key by LoadStaticRegistryList. The list is
        /// replaced on each call.
        /// </summary>
        private List<string> registryKeys;

        /// <summary>
        /// Used as a pair in AddItem: redirection is turned off so a file path can be checked, and
        /// then restored with the value the first call returned.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool Wow64DisableWow64FsRedirection(ref IntPtr p0);
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool Wow64RevertWow64FsRedirection(IntPtr p0);
        /// <summary>
        /// Fills a caller-supplied buffer with a special folder path. Every call in this class
        /// passes folder id 24 and a buffer with capacity 260.
        /// </summary>
        [DllImport("shell32.dll")]
        private static extern bool SHGetSpecialFolderPath(IntPtr p0, [Out] StringBuilder p1, int p2, bool p3);
        /// <summary>
        /// Version resource imports under odd names with their entry points given explicitly. With
        /// no CharSet set, the default ANSI marshalling applies, which is why GetPropertyFromFile
        /// reads their strings with PtrToStringAnsi.
        /// </summary>
        [DllImport("version.dll", EntryPoint = "GetFileVersionInfo")]
        public static extern bool n68k(string p0, int p1, int p2, byte[] p3);
        [DllImport("version.dll", EntryPoint = "GetFileVersionInfoSize")]
        public static extern int B68X(string p0, out int p1);
        [DllImport("version.dll", EntryPoint = "VerQueryValue")]
        public static extern bool K68s(byte[] p0, string p1, out IntPtr p2, out uint p3);
        [DllImport("kernel32", EntryPoint = "CloseHandle", SetLastError = true)]
        public static extern bool R68w(IntPtr p0);
        /// <summary>
        /// Loads a hive file under a subkey of the parent handle. LoadUserRegistryHive calls it
        /// only after AdjustPrivilege has run.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern int RegLoadKey(IntPtr p0, string p1, string p2);

        /// <summary>
        /// Runs every source in a fixed order and returns the list that was built. The order
        /// matters because AddItem checks duplicates only against entries already in the list: live
        /// run keys, tasks and startup folders go in before the disabled backups that would clash
        /// with them.
        /// </summary>
        public List<StartupConstants.Constants.StartupItem> GetStartupInfo()
        {
            try
            {
                // A new list per call, so entries from an earlier scan are dropped rather than
                // merged.
                startupList = new List<StartupConstants.Constants.StartupItem>();
                startupList.Clear();
                GetStartupInfoFromRegistry();
                // On 64-bit, the local machine backup key is read through the 64-bit view first.
                // The next two calls read it through the 32-bit view and then under the current
                // user. Duplicates that AddItem rejects are deleted from the backup key.
                if (StartupConstants.Constants.OSPlatform == StartupConstants.Constants.ePlatform.X64)
                {
                    GetStartupInfoFromRegistryPath(StartupConstants.Constants.BackupStartupKey, StartupConstants.Constants.HiveLocalMachine, true);
                }
                GetStartupInfoFromRegistryPath(StartupConstants.Constants.BackupStartupKey, StartupConstants.Constants.HiveLocalMachine);
                GetStartupInfoFromRegistryPath(StartupConstants.Constants.BackupStartupKey, StartupConstants.Constants.HiveCurrentUser);

                // ShowScheduleTasks reads the taskList that this call fills, so the two must stay
                // in this order.
                GetStartupInfoFromTaskScheduler();
                ShowScheduleTasks();

                GetStartupInfoFromStartupFolder();

                // The backup folders are read after the live folders, so a disabled copy can be
                // matched against an enabled file that is already listed and then deleted.
                GetStartupInfoFromBackupStartupFolder();
            }
            catch (Exception ex)
            {
                // An exception that escapes a source ends the remaining sources, but the partial
                // list is still returned.
                bDP.yDo.YDJ("GetStatupInfo | " + ex.Message);
            }
            return startupList;
        }

        /// <summary>
        /// Reads disabled items saved as subkeys under SubKeyName. Only the local machine and
        /// current user hive codes open a key; any other code does nothing. The local machine key
        /// is read through the 64-bit view when Wow6432Node is set, else through the 32-bit view.
        /// Every exception is swallowed, so one bad key ends the scan of that branch without any
        /// message.
        /// </summary>
        private void GetStartupInfoFromRegistryPath(string SubKeyName, int HiveKey, bool Wow6432Node = false)
        {
            RegistryKey StartupKey = null;

            string item_name = string.Empty;
            string item_path = string.Empty;
            string KeyPath = string.Empty;
            // Defaults used when a saved subkey lacks the matching value: Wow6432 stays true and
            // RegistryHive stays 0. With a hive of 0, neither branch below reopens the backup key
            // for deleting.
            bool Wow6432 = true;
            string path = string.Empty;
            int RegistryHive = 0;
            try
            {
                if (!string.IsNullOrEmpty(SubKeyName))
                {
                    if (HiveKey == StartupConstants.Constants.HiveLocalMachine)
                    {
                        StartupKey = RegistryViews.Utility.OpenHive(Microsoft.Win32.RegistryHive.LocalMachine, Wow6432Node ? RegistryViews.Utility.RegistryHiveType.X64 : RegistryViews.Utility.RegistryHiveType.X86).OpenSubKey(SubKeyName, false);
                    }
                    else if (HiveKey == StartupConstants.Constants.HiveCurrentUser)
                    {
                        StartupKey = Registry.CurrentUser.OpenSubKey(SubKeyName, false);
                    }
                    if (StartupKey != null)
                    {
                        if (StartupKey.SubKeyCount > 0)
                        {
                            // Subkeys are processed before this key's own values, so nested saved
                            // entries enter the list ahead of the entry stored at this level.
                            string[] subkeys = StartupKey.GetSubKeyNames();
                            foreach (string subkey in subkeys)
                            {
                                // Recurses into every subkey, passing the hive and the Wow6432
                                // flag. Each subkey is read as its own disabled item.
                                GetStartupInfoFromRegistryPath(Path.Combine(SubKeyName, subkey), HiveKey, Wow6432Node);
                            }
                        }

                        if (StartupKey.ValueCount > 0)
                        {
                            KeyPath = StartupKey.Name;
                            string[] Values = StartupKey.GetValueNames();
                            foreach (string Value in Values)
                            {
                                string Key = Value;

                                // Saved entries keep three fixed value names for metadata. Any
                                // other value name is taken as the item name, and its data is the
                                // command.
                                switch (Key)
                                {
                                    case "Path":
                                        path = StartupKey.GetValue(Value).ToString().ToLower();
                                        break;
                                    case "Wow6432Node":
                                        Wow6432 = Convert.ToBoolean(StartupKey.GetValue(Value));
                                        break;
                                    case "RegistryHive":
                                        RegistryHive = Convert.ToInt32(StartupKey.GetValue(Value));
                                        break;
                                    // If a subkey holds more than one non-reserved value, the last
                                    // one read sets the item, and the others are not added.
                                    default:
                                        item_name = Value;
                                        item_path = StartupKey.GetValue(Value).ToString().ToLower();
                                        break;
                                }
                            }
                        }

                        // Here path is the saved Path value, passed as backupPath, so AddItem
                        // checks for duplicates. For the backup key itself, which has no item
                        // value, the command is empty, so AddItem returns false. KeyPath is also
                        // empty, which leaves regKeyName empty, so nothing is deleted.
                        if (!AddItem(StartupConstants.Constants.eCurrentStatus.Disabled, item_name, item_path, StartupConstants.Constants.eScheduleLocation.Registry, KeyPath, Wow6432, RegistryHive, path))
                        {
                            int lastBackslashIndex = 0;
                            string regKeyName = String.Empty;
                            // The subkey's own name is taken from the text after the last
                            // backslash. For example, KeyPath "HKEY_LOCAL_MACHINE\...\Backup\Foo"
                            // gives "Foo", which is deleted from the backup key.
                            lastBackslashIndex = KeyPath.LastIndexOf("\\");
                            regKeyName = KeyPath.Substring(lastBackslashIndex + 1);

                            // The backup key is reopened writable through the default view, in the
                            // hive that the entry recorded, and not the hive or view it was read
                            // from.
                            if (RegistryHive == StartupConstants.Constants.HiveLocalMachine)
                            {
                                StartupKey = Registry.LocalMachine.OpenSubKey(StartupConstants.Constants.BackupStartupKey, true);
                            }
                            else if (RegistryHive == StartupConstants.Constants.HiveCurrentUser)
                            {
                                StartupKey = Registry.CurrentUser.OpenSubKey(StartupConstants.Constants.BackupStartupKey, true);
                            }

                            if (StartupKey != null && !string.IsNullOrEmpty(regKeyName))
                            {

                                StartupKey.DeleteSubKeyTree(regKeyName);
                                StartupKey.Close();
                                StartupKey = null;
                            }
                        }


                        StartupKey.Close();
                        StartupKey = null;
                    }
                }
            }

            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Reads the live run keys. RunKeys are read from the local machine hive, through both
        /// views on 64-bit. PolicyRunKeys are read only through the default local machine view, and
        /// AllRunKeys only from the current user hive. Each entry is added as Enabled.
        /// </summary>
        private void GetStartupInfoFromRegistry()
        {
            try
            {
                string[] HKCU_KEYS = StartupConstants.Constants.RunKeys;
                foreach (string key_path in HKCU_KEYS)
                {
                    // On 64-bit the same key path is read first through the 64-bit view with
                    // Wow6432 false, then through the default view with Wow6432 true.
                    // RemoveRegistryItem uses that flag to pick which view to delete from.
                    if (StartupConstants.Constants.OSPlatform == StartupConstants.Constants.ePlatform.X64)
                    {
                        AddStartupInfoFromRegistryWow(StartupConstants.Constants.HiveLocalMachine, key_path);
                    }
                    AddToListStartupInfoFromRegistry(StartupConstants.Constants.HiveLocalMachine, key_path);

                }

                string[] HKLM_KEYS = StartupConstants.Constants.PolicyRunKeys;
                foreach (string key_path in HKLM_KEYS)
                {
                    AddToListStartupInfoFromRegistry(StartupConstants.Constants.HiveLocalMachine, key_path);

                }
                string[] HKCU_WOW_KEYS = StartupConstants.Constants.AllRunKeys;
                foreach (string key_path in HKCU_WOW_KEYS)
                {
                    AddToListStartupInfoFromRegistry(StartupConstants.Constants.HiveCurrentUser, key_path);
                }

            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("GetStatupInfoFromRegistry | " + ex.Message);
            }


        }


        /// <summary>
        /// Reads the values of one local machine key through the 64-bit view, using
        /// NativeRegistry.RegistryValueReader on the key's native handle rather than
        /// RegistryKey.GetValue. Any hive code other than local machine leaves StartupKey null, and
        /// nothing is added.
        /// </summary>
        private void AddStartupInfoFromRegistryWow(int FristKey, string SubKeyName)

        {
            RegistryKey StartupKey = null;
            string KeyPath = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(SubKeyName))
                {
                    if (FristKey == StartupConstants.Constants.HiveLocalMachine)
                    {

                        RegistryKey root = RegistryViews.Utility.OpenHive(Microsoft.Win32.RegistryHive.LocalMachine, RegistryViews.Utility.RegistryHiveType.X64);

                        if (root != null)
                        {
                            StartupKey = root.OpenSubKey(SubKeyName);
                        }


                        root = null;
                        // The item's registry path is the hive name and subkey joined by a
                        // backslash, for example "HKEY_LOCAL_MACHINE\Software\...\Run".
                        // RemoveRegistryItem splits at the first backslash to recover both parts.
                        KeyPath = Path.Combine("HKEY_LOCAL_MACHINE", SubKeyName);
                    }


                    if (StartupKey != null)
                    {
                        UIntPtr startupRegKeyPtr = UIntPtr.Zero;
                        string[] itemNames = StartupKey.GetValueNames();
                        // The native handle is turned into a UIntPtr for the reader. If the handle
                        // comes back zero, startupRegKeyPtr stays zero, and no value is read.
                        IntPtr registryHandle = NativeRegistry.RegistryValueReader.GetHandle(StartupKey);
                        if (registryHandle != IntPtr.Zero)
                        {
                            startupRegKeyPtr = new UIntPtr((ulong)registryHandle.ToInt64());
                            registryHandle = IntPtr.Zero;
                        }
                        if (itemNames != null && startupRegKeyPtr != UIntPtr.Zero)
                        {
                            foreach (var iname in itemNames)
                            {
                                string itempath = NativeRegistry.RegistryValueReader.ReadUnexpandedString(startupRegKeyPtr, iname);
                                // Wow6432 is false here, so a later removal of this entry goes
                                // through DeleteRegistryValue and the 64-bit view.
                                AddItem(StartupConstants.Constants.eCurrentStatus.Enabled, iname, itempath, StartupConstants.Constants.eScheduleLocation.Registry, KeyPath, false, FristKey, "");
                                itempath = null;

                            }
                            startupRegKeyPtr = UIntPtr.Zero;
                        }

                        StartupKey.Close();
                        StartupKey = null;
                    }

                }
            }

            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Adds each value of a run key as an Enabled entry, with the value name as the item and
        /// its data as the command. Local machine keys open through Registry.LocalMachine, current
        /// user keys through Registry.CurrentUser, and any other hive code adds nothing.
        /// </summary>
        private void AddToListStartupInfoFromRegistry(int FristKey, string SubKeyName)
        {
            RegistryKey StartupKey = null;
            bool Wow6432 = false;
            string path = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(SubKeyName))
                {

                    if (FristKey == StartupConstants.Constants.HiveLocalMachine)
                    {
                        StartupKey = Registry.LocalMachine.OpenSubKey(SubKeyName, false);
                        // Every local machine entry read here is marked as Wow6432. RemoveRegistryItem relies on
                        // this mark to choose the default view over the 64-bit view when deleting.
                        Wow6432 = true;
                        Wow6432 = true;

                    }
                    else if (FristKey == StartupConstants.Constants.HiveCurrentUser)
                    {
                        StartupKey = Registry.CurrentUser.OpenSubKey(SubKeyName, false);

                    }

                    if (StartupKey != null)
                    {
                        if (StartupKey.ValueCount > 0)
                        {
                            if (string.IsNullOrEmpty(path))
                            {
                                // StartupKey.Name is the full key name including the hive, such as
                                // "HKEY_CURRENT_USER\Software\...\Run". RemoveRegistryItem later
                                // splits it to choose the hive.
                                path = StartupKey.Name;
                            }

                            string[] ValueNames = StartupKey.GetValueNames();
                            for (int val = 0; val <= ValueNames.Length - 1; val++)
                            {
                                // GetValue expands environment strings in expandable values by
                                // default. Entries read here can therefore carry expanded
                                // commands, while those from AddStartupInfoFromRegistryWow come
                                // from the native reader.
                                AddItem(StartupConstants.Constants.eCurrentStatus.Enabled, ValueNames[val], StartupKey.GetValue(ValueNames[val]).ToString(), StartupConstants.Constants.eScheduleLocation.Registry, path, Wow6432, FristKey, "");


                            }
                        }
                        StartupKey.Close();
                        StartupKey = null;
                    }
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("AddToListStatupInfoFromRegistry | " + ex.Message);
            }

        }

        /// <summary>
        /// Deletes one named value under a local machine key opened writable through the 64-bit
        /// view. It returns true only after DeleteValue succeeds. A missing key gives false, and a
        /// missing value makes DeleteValue throw, which also ends in false.
        /// </summary>
        private bool DeleteRegistryValue(string path, string name)
        {
            bool status = false;
            RegistryKey StartupKey = null;
            try
            {
                RegistryKey root = RegistryViews.Utility.OpenHive(Microsoft.Win32.RegistryHive.LocalMachine, RegistryViews.Utility.RegistryHiveType.X64);

                if (root != null)
                {
                    StartupKey = root.OpenSubKey(path, true);
                }


                root = null;


                if (StartupKey != null)
                {
                    StartupKey.DeleteValue(name);
                    status = true;
                    StartupKey.Close();
                    StartupKey = null;
                }



            }
            catch (Exception)
            {

            }
            return status;
        }




        /// <summary>
        /// Removes a registry entry according to its status. For a Disabled entry, the whole saved
        /// subkey is deleted from the backup key of its recorded hive. For an Enabled entry, the
        /// value named by Item is deleted from the key given by its registry path. It returns false
        /// if the key cannot be opened or an exception occurs.
        /// </summary>
        public bool RemoveRegistryItem(StartupConstants.Constants.StartupItem startupInfo)
        {
            RegistryKey registryKey = null;
            int index = 0;
            bool result = false;

            string registryPath = string.Empty;
            try
            {


                if (!string.IsNullOrEmpty(startupInfo.GetRegistryPath()))
                {
                    if (startupInfo.Status == StartupConstants.Constants.eCurrentStatus.Disabled)
                    {
                        // Disabled entries keep the full saved key name, and the last segment is
                        // the subkey to delete. For example, "HKEY_CURRENT_USER\...\Backup\Foo"
                        // deletes "Foo".
                        index = startupInfo.GetRegistryPath().LastIndexOf("\\");
                        registryPath = startupInfo.GetRegistryPath().Substring(index + 1);
                        if (startupInfo.RegistryHive == StartupConstants.Constants.HiveLocalMachine)
                        {
                            registryKey = Registry.LocalMachine.OpenSubKey(StartupConstants.Constants.BackupStartupKey, true);

                        }
                        else if (startupInfo.RegistryHive == StartupConstants.Constants.HiveCurrentUser)
                        {

                            registryKey = cqVA.pqVB.StartupHive.OpenSubKey(StartupConstants.Constants.BackupStartupKey, true);

                        }
                        if (registryKey != null)
                        {


                            registryKey.DeleteSubKeyTree(registryPath);
                            result = true;
                            registryKey.Close();
                            registryKey = null;
                        }
                    }
                    else if (startupInfo.Status == StartupConstants.Constants.eCurrentStatus.Enabled)
                    {
                        // The path is split at the first backslash.
                        // "HKEY_LOCAL_MACHINE\Software\X\Run" gives hk "HKEY_LOCAL_MACHINE" and
                        // registryPath "Software\X\Run", and GetHiveCode turns hk into a hive
                        // code.
                        index = startupInfo.GetRegistryPath().IndexOf("\\");
                        string hk = startupInfo.GetRegistryPath().Remove(index);
                        registryPath = startupInfo.GetRegistryPath().Substring(index + 1);
                        int RegistryHive = StartupConstants.Constants.GetHiveCode(hk);
                        if (RegistryHive == StartupConstants.Constants.HiveLocalMachine)
                        {
                            // Entries read through the 64-bit view carry Wow6432 false, so they
                            // are deleted through that same view by DeleteRegistryValue. The
                            // method returns at once, with that call's result.
                            if (startupInfo.Wow6432Node == false && startupInfo.Status == StartupConstants.Constants.eCurrentStatus.Enabled)
                            {
                                result = DeleteRegistryValue(registryPath, startupInfo.Item);
                                return result;
                            }
                            else
                            {
                                registryKey = Registry.LocalMachine.OpenSubKey(registryPath, true);
                            }


                        }
                        else if (RegistryHive == StartupConstants.Constants.HiveCurrentUser)
                        {
                            registryKey = cqVA.pqVB.StartupHive.OpenSubKey(registryPath, true);
                        }
                        else if (RegistryHive == StartupConstants.Constants.HiveUsers)
                        {
                            registryKey = Microsoft.Win32.Registry.Users.OpenSubKey(registryPath, true);
                        }

                        if (registryKey != null)
                        {




                            registryKey.DeleteValue(startupInfo.Item);
                            result = true;
                            registryKey.Close();
                            registryKey = null;
                        }

                    }

                }

            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("RemoveRegistryItem | " + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Lock-free add. Each try combines the handler with the last value seen and swaps it in
        /// only if the field still holds that value. If another thread changed it first,
        /// CompareExchange returns the newer value, and the loop retries with it.
        /// </summary>
        public void AddRunningItemHandler(RunningItemHandler value)
        {
            RunningItemHandler current = runningItemHandler;
            RunningItemHandler previous;
            do
            {
                previous = current;
                RunningItemHandler combined = (RunningItemHandler)Delegate.Combine(previous, value);
                current = Interlocked.CompareExchange(ref runningItemHandler, combined, previous);
            }
            while ((object)current != (object)previous);
        }

        /// <summary>
        /// The same retry loop as the add method. Removing a handler that was never added leaves
        /// the delegate unchanged, and removing the last one sets the field to null.
        /// </summary>
        public void RemoveRunningItemHandler(RunningItemHandler value)
        {
            RunningItemHandler current = runningItemHandler;
            RunningItemHandler previous;
            do
            {
                previous = current;
                RunningItemHandler removed = (RunningItemHandler)Delegate.Remove(previous, value);
                current = Interlocked.CompareExchange(ref runningItemHandler, removed, previous);
            }
            while ((object)current != (object)previous);
        }

        /// <summary>
        /// The same compare-and-swap pattern, applied to taskHandler.
        /// </summary>
        public void AddStartupItemHandler(StartupItemHandler value)
        {
            StartupItemHandler current = taskHandler;
            StartupItemHandler previous;
            do
            {
                previous = current;
                StartupItemHandler combined = (StartupItemHandler)Delegate.Combine(previous, value);
                current = Interlocked.CompareExchange(ref taskHandler, combined, previous);
            }
            while ((object)current != (object)previous);
        }

        public void RemoveStartupItemHandler(StartupItemHandler value)
        {
            StartupItemHandler current = taskHandler;
            StartupItemHandler previous;
            do
            {
                previous = current;
                StartupItemHandler removed = (StartupItemHandler)Delegate.Remove(previous, value);
                current = Interlocked.CompareExchange(ref taskHandler, removed, previous);
            }
            while ((object)current != (object)previous);
        }

        /// <summary>
        /// Scans two folders as Enabled entries: the one lT9 returns and the one
        /// SHGetSpecialFolderPath returns for id 24. Shortcuts are resolved to their target, and
        /// other files are listed as themselves. Status is set only by non-shortcut files.
        /// </summary>
        private bool GetStartupInfoFromStartupFolder()
        {
            bool status = false;
            string startUpFolder = string.Empty;
            try
            {
                startUpFolder = JunkScan.JunkScanner.lT9();

                if (Directory.Exists(startUpFolder))
                {

                    string[] files = Directory.GetFiles(startUpFolder);


                    foreach (string file in files)
                    {
                        FileAttributes fileAttritubes = System.IO.File.GetAttributes(file);
                        // Hidden files are skipped in both live folders. The backup folder scan
                        // has no such check.
                        if ((fileAttritubes & FileAttributes.Hidden) == FileAttributes.Hidden)
                        {
                            continue;
                        }
                        string extension = Path.GetExtension(file);

                        // The extension comparison is case-sensitive, so a file ending in ".LNK"
                        // is added as a plain file rather than resolved as a shortcut.
                        if (extension == ".lnk")
                        {
                            // AddShortcutItem always returns an empty string, so this check never sets status
                            // for shortcuts.
                            if (!String.IsNullOrEmpty(AddShortcutItem(file, StartupConstants.Constants.eCurrentStatus.Enabled, string.Empty)))
                            {
                                status = true;
                            }
                        }
                        else
                        {
                            string dirpath = Path.GetDirectoryName(file);
                            string filename = Path.GetFileName(file);
                            string path = Path.Combine(dirpath, filename).ToLower();
                            // backupPath is empty, so AddItem does no duplicate check for these
                            // files. The registry path field holds the file's folder, which
                            // RemoveItem combines with the file name to delete it.
                            AddItem(StartupConstants.Constants.eCurrentStatus.Enabled, filename, path, StartupConstants.Constants.eScheduleLocation.Path, dirpath, false, 0, string.Empty);
                            status = true;
                        }

                    }



                }
                // The second folder is read even when the first one is missing, because this block
                // sits outside the first if.
                StringBuilder startuppath = new StringBuilder(260);
                SHGetSpecialFolderPath(IntPtr.Zero, startuppath, 24, false);
                string folder = startuppath.ToString();
                startuppath = null;
                if (Directory.Exists(folder))
                {

                    string[] files = Directory.GetFiles(folder);


                    foreach (string file in files)
                    {
                        FileAttributes fileAttritubes = System.IO.File.GetAttributes(file);
                        if ((fileAttritubes & FileAttributes.Hidden) == FileAttributes.Hidden)
                        {
                            continue;
                        }
                        string extension = Path.GetExtension(file);

                        if (extension == ".lnk")
                        {
                            if (!String.IsNullOrEmpty(AddShortcutItem(file, StartupConstants.Constants.eCurrentStatus.Enabled, string.Empty)))
                            {
                                status = true;
                            }
                        }
                        else
                        {
                            string dirpath = Path.GetDirectoryName(file);
                            string filename = Path.GetFileName(file);
                            string path = Path.Combine(dirpath, filename).ToLower();
                            AddItem(StartupConstants.Constants.eCurrentStatus.Enabled, filename, path, StartupConstants.Constants.eScheduleLocation.Path, dirpath, false, 0, string.Empty);
                            status = true;
                        }

                    }



                }

            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("GetStatupInfoFromStartUpFolder | " + ex.Message);
            }

            return status;
        }
        /// <summary>
        /// Lists files held in the two backup folders as Disabled entries. Each one records the
        /// startup folder it came from as its location path. Copies that AddItem rejects as
        /// duplicates are deleted from the backup folder on disk.
        /// </summary>
        private bool GetStartupInfoFromBackupStartupFolder()
        {
            bool status = false;
            string startUpFolder = string.Empty;
            try
            {
                startUpFolder = Path.Combine(JunkScan.JunkScanner.NG1(), StartupConstants.Constants.BackupStartupFilesFolder);

                if (Directory.Exists(startUpFolder))
                {
                    string[] files = Directory.GetFiles(startUpFolder);
                    foreach (string file in files)
                    {
                        // Files in the first backup folder are paired with the user's Startup
                        // folder. That folder path becomes backupPath, and AddItem uses it to
                        // rebuild the file's original location for the duplicate check.
                        string path = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
                        string extension = Path.GetExtension(file);

                        if (extension == ".lnk")
                        {
                            if (!String.IsNullOrEmpty(AddShortcutItem(file, StartupConstants.Constants.eCurrentStatus.Disabled, path)))
                            {
                                status = true;
                            }
                        }
                        else
                        {
                            string dirpath = Path.GetDirectoryName(file);
                            string filename = Path.GetFileName(file);
                            string filepath = Path.Combine(dirpath, filename).ToLower();

                            // A rejected copy is deleted, but status is still set to true for it.
                            if (!AddItem(StartupConstants.Constants.eCurrentStatus.Disabled, filename, filepath, StartupConstants.Constants.eScheduleLocation.Path, dirpath, false, 0, path))
                            {
                                File.Delete(file);


                            }
                            status = true;
                        }
                    }

                }
                // The common application data backup folder is paired with the folder id 24
                // returns, matching where DisableStartupInfoFromStartupFolder moves files from
                // that folder.
                startUpFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), StartupConstants.Constants.BackupStartupFilesFolder);
                if (Directory.Exists(startUpFolder))
                {
                    StringBuilder startuppath = new StringBuilder(260);
                    SHGetSpecialFolderPath(IntPtr.Zero, startuppath, 24, false);
                    string path = startuppath.ToString();
                    startuppath = null;

                    string[] files = Directory.GetFiles(startUpFolder);
                    foreach (string file in files)
                    {
                        string extension = Path.GetExtension(file);


                        if (extension == ".lnk")
                        {
                            if (!String.IsNullOrEmpty(AddShortcutItem(file, StartupConstants.Constants.eCurrentStatus.Disabled, path)))
                            {
                                status = true;
                            }
                        }
                        else
                        {
                            string dirpath = Path.GetDirectoryName(file);
                            string filename = Path.GetFileName(file);
                            string filepath = Path.Combine(dirpath, filename).ToLower();
                            if (!AddItem(StartupConstants.Constants.eCurrentStatus.Disabled, filename, filepath, StartupConstants.Constants.eScheduleLocation.Path, dirpath, false, 0, path))
                            {
                                File.Delete(file);


                            }
                            status = true;
                        }


                    }

                }

            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("GetStatupInfoFromBackupStartUpFolder | " + ex.Message);
            }

            return status;
        }


        /// <summary>
        /// Moves a file from a backup folder back into its startup folder. Which pair is used
        /// depends on which backup folder path contains path. The result is FAIL if path matches
        /// neither backup folder, ITEMEXISTS if the folder is missing or no file name matches, and
        /// SUCCESS after a move.
        /// </summary>
        private StartupConstants.Constants.eResult EnableStartupInfoFromStartupFolder(string filename, string path)
        {
            StartupConstants.Constants.eResult result = StartupConstants.Constants.eResult.FAIL;
            string backupFolder = string.Empty;

            try
            {
                backupFolder = Path.Combine(JunkScan.JunkScanner.NG1(), StartupConstants.Constants.BackupStartupFilesFolder);

                // This comparison ignores case, while the second backup folder check below is
                // case-sensitive.
                if (backupFolder.ToLower().Contains(path.ToLower()))
                {

                    if (Directory.Exists(backupFolder))
                    {
                        result = StartupConstants.Constants.eResult.ITEMEXISTS;
                        string[] files = Directory.GetFiles(backupFolder);
                        foreach (string file in files)
                        {

                            // Matching is by substring of the full file path, so the first file
                            // that GetFiles returns whose path contains filename is moved.
                            if (file.Contains(filename))
                            {
                                string sourcedestpath = JunkScan.JunkScanner.lT9();
                                string sourceFilePath = Path.Combine(sourcedestpath, Path.GetFileName(file));

                                File.Move(file, sourceFilePath);
                                result = StartupConstants.Constants.eResult.SUCCESS;
                                break;
                            }
                            else
                            {
                                result = StartupConstants.Constants.eResult.ITEMEXISTS;
                            }
                        }


                    }
                    else
                    {
                        result = StartupConstants.Constants.eResult.ITEMEXISTS;
                    }

                }
                else
                {
                    backupFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), StartupConstants.Constants.BackupStartupFilesFolder);
                    // The fallback does not check ToLower, so path must match the case of the
                    // common backup folder path.
                    if (backupFolder.Contains(path))
                    {
                        if (Directory.Exists(backupFolder))
                        {

                            result = StartupConstants.Constants.eResult.ITEMEXISTS;
                            string[] files = Directory.GetFiles(backupFolder);
                            foreach (string file in files)
                            {

                                if (file.Contains(filename))
                                {
                                    StringBuilder startuppath = new StringBuilder(260);

                                    SHGetSpecialFolderPath(IntPtr.Zero, startuppath, 24, false);
                                    string sourcedestpath = startuppath.ToString();
                                    string sourceFilePath = Path.Combine(sourcedestpath, Path.GetFileName(file));

                                    File.Move(file, sourceFilePath);
                                    result = StartupConstants.Constants.eResult.SUCCESS;
                                    startuppath = null;
                                    break;
                                }
                                else
                                {
                                    result = StartupConstants.Constants.eResult.ITEMEXISTS;
                                }
                            }


                        }
                        else
                        {
                            result = StartupConstants.Constants.eResult.ITEMEXISTS;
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
        /// Moves a startup file into a backup folder, creating the folder if needed. If the file is
        /// an executable that is currently running, the handler decides whether to kill it. When no
        /// handler is attached, or the handler leaves reboot false, nothing is moved and the
        /// result is ITEMRUNNING.
        /// </summary>
        private StartupConstants.Constants.eResult DisableStartupInfoFromStartupFolder(string filename, string path)
        {
            // Set by the running-item handler through its ref parameter. It stays false when no
            // handler is attached.
            bool reboot = false;
            StartupConstants.Constants.eResult result = StartupConstants.Constants.eResult.FAIL;
            string sourceFolder = string.Empty;

            try
            {
                sourceFolder = JunkScan.JunkScanner.lT9();

                // A file is taken from the lT9 folder when that folder path contains path or
                // equals it, ignoring case. Only otherwise is the folder from id 24 compared, and
                // there path must equal it exactly.
                if (sourceFolder.ToLower().Contains(path.ToLower()) || sourceFolder.ToLower() == path.ToLower())
                {

                    if (Directory.Exists(sourceFolder))
                    {
                        result = StartupConstants.Constants.eResult.ITEMEXISTS;
                        string[] files = Directory.GetFiles(sourceFolder);
                        foreach (string file in files)
                        {

                            if (file.Contains(filename))
                            {
                                string destFolder = Path.Combine(JunkScan.JunkScanner.NG1(), StartupConstants.Constants.BackupStartupFilesFolder);
                                if (!Directory.Exists(destFolder))
                                {
                                    Directory.CreateDirectory(destFolder);
                                }
                                string destFilePath = Path.Combine(destFolder, Path.GetFileName(file));
                                int id = 0;
                                // Shortcuts are never checked against running processes, so a .lnk
                                // file is always moved directly.
                                if (Path.GetExtension(file) != ".lnk")
                                {
                                    id = IsProcessRunning(file);
                                }

                                if (id != 0)
                                {
                                    if (runningItemHandler != null)
                                    {
                                        runningItemHandler(this, filename, ref reboot);
                                    }
                                    if (reboot)
                                    {
                                        // The process is killed before the move, so a running
                                        // executable is not moved while it still runs. If the kill
                                        // or the move throws, the catch leaves result at
                                        // ITEMEXISTS.
                                        Process.GetProcessById(id).Kill();
                                        File.Move(file, destFilePath);
                                    }
                                }
                                else
                                {
                                    File.Move(file, destFilePath);
                                }

                                result = (id == 0 || reboot) ? StartupConstants.Constants.eResult.SUCCESS : StartupConstants.Constants.eResult.ITEMRUNNING;
                                break;
                            }
                            else
                            {
                                result = StartupConstants.Constants.eResult.ITEMEXISTS;
                            }
                        }

                    }

                    else
                    {
                        result = StartupConstants.Constants.eResult.ITEMEXISTS;
                    }
                }
                else
                {
                    StringBuilder startuppath = new StringBuilder(260);

                    SHGetSpecialFolderPath(IntPtr.Zero, startuppath, 24, false);
                    string startupFolder = startuppath.ToString();
                    startuppath = null;
                    // An exact, case-sensitive comparison. Any difference in case or a trailing
                    // separator leaves result at FAIL.
                    if (startupFolder == path)
                    {
                        if (Directory.Exists(startupFolder))
                        {

                            result = StartupConstants.Constants.eResult.ITEMEXISTS;
                            string[] files = Directory.GetFiles(startupFolder);
                            foreach (string file in files)
                            {

                                if (file.Contains(filename))
                                {
                                    string destFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), StartupConstants.Constants.BackupStartupFilesFolder);
                                    if (!Directory.Exists(destFolder))
                                    {
                                        Directory.CreateDirectory(destFolder);
                                    }
                                    string destFilePath = Path.Combine(destFolder, Path.GetFileName(file));
                                    int id = 0;
                                    if (Path.GetExtension(file) != ".lnk")
                                    {
                                        id = IsProcessRunning(file);
                                    }

                                    if (id != 0)
                                    {
                                        if (runningItemHandler != null)
                                        {
                                            runningItemHandler(this, filename, ref reboot);
                                        }
                                        if (reboot)
                                        {
                                            Process.GetProcessById(id).Kill();
                                            File.Move(file, destFilePath);
                                        }
                                    }
                                    else
                                    {
                                        File.Move(file, destFilePath);
                                    }

                                    result = (id == 0 || reboot) ? StartupConstants.Constants.eResult.SUCCESS : StartupConstants.Constants.eResult.ITEMRUNNING;
                                    break;
                                }
                                else
                                {
                                    result = StartupConstants.Constants.eResult.ITEMEXISTS;
                                }
                            }
                        }
                        else
                        {
                            result = StartupConstants.Constants.eResult.ITEMEXISTS;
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
        /// Reads a .lnk file through the WSH shell object and lists its target as a Path entry,
        /// with the shortcut's file name as the item and its folder as the registry path. Every
        /// path through the method returns an empty string.
        /// </summary>
        public string AddShortcutItem(string path, StartupConstants.Constants.eCurrentStatus status, string backupPath)
        {
            string pathDir = System.IO.Path.GetDirectoryName(path);
            string filename = System.IO.Path.GetFileName(path);
            IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShellClass();
            // CreateShortcut sits outside the try, so a failure there reaches the caller's catch
            // and ends the rest of that caller's folder scan.
            IWshRuntimeLibrary.IWshShortcut link = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(path);
            if (link != null)
            {
                try
                {
                    string targetPath = link.TargetPath;
                    if (!String.IsNullOrEmpty(targetPath))
                    {
                        if (!AddItem(status, filename, targetPath, StartupConstants.Constants.eScheduleLocation.Path, pathDir, false, 0, backupPath))
                        {
                            // The shortcut file itself is deleted when AddItem rejects the entry
                            // as a duplicate. A shortcut with an empty target is never added or
                            // deleted.
                            System.IO.File.Delete(path);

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
        /// Deletes path\filename and returns true only if the file existed and the delete
        /// succeeded. A missing file returns false without error.
        /// </summary>
        public bool RemoveStartupInfoFromStartupFolder(string filename, string path)
        {
            bool result = false;
            try
            {
                string completefilepath = System.IO.Path.Combine(path, filename);
                if (File.Exists(completefilepath))
                {
                    File.Delete(completefilepath);
                    result = true;
                }


            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("RemoveStatupInfoFromStartUpFolder | " + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Refills taskList with the tasks of the root folder only; subfolders are not
        /// walked. It returns false if the Task Scheduler service cannot be reached.
        /// </summary>
        private bool GetStartupInfoFromTaskScheduler()
        {
            bool result = true;
            try
            {
                // A new list each call. If TaskService throws, the list exists but stays empty,
                // and the method returns false.
                taskList = new List<Task>();
                taskList.Clear();

                using (TaskService ts = new TaskService())
                {
                    EnumerateScheduleTasks(ts.RootFolder);
                }
            }
            catch (Exception ex)
            {
                result = false;
                bDP.yDo.YDJ("GetScheduleItems |  Exception |" + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Adds each non-null task of one folder to taskList, which must already exist. Subfolders
        /// are not walked, and an exception is passed to bDP.yDo.YDJ with no other effect.
        /// </summary>
        private void EnumerateScheduleTasks(TaskFolder oTaskFolder)
        {
            string s_TaskName = string.Empty;
            string s_TaskPath = string.Empty;
            try
            {
                TaskCollection tasks = oTaskFolder.Tasks;
                if (tasks != null)
                {

                    foreach (Task task in tasks)
                    {
                        if (task != null)
                        {
                            taskList.Add(task);

                        }
                    }
                    // The collection is disposed, but the Task objects already copied into
                    // taskList remain in use by later readers.
                    tasks.Dispose();
                    tasks = null;
                }
            }
            catch (Exception ex)
            {

                bDP.yDo.YDJ("EnumerateScheduleTasks" + ex.Message);
            }
        }


        /// <summary>
        /// Turns each task in taskList into an entry and then sets taskList to null. If it runs
        /// without a fresh fill, the foreach throws on null, and the catch ends it.
        /// </summary>
        private void ShowScheduleTasks()
        {
            string taskpath = string.Empty;

            try
            {
                foreach (Task task in taskList)
                {
                    taskpath = task.Path;
                    // Only the first action is looked at, and tasks with no actions or whose first
                    // action is not an executable action are skipped.
                    ExecAction action = task.Definition.Actions.Count > 0 ? task.Definition.Actions[0] as ExecAction : null;
                    if (action == null)
                    {
                        continue;
                    }
                    // The command is the expanded program path, a space, and the arguments. An
                    // action with no arguments still leaves a trailing space, for example
                    // "c:\app\run.exe ".
                    string Path = Environment.ExpandEnvironmentVariables(action.Path) + " " + action.Arguments;
                    // The list holds enabled and disabled tasks, and each is listed with its state.
                    if (task.State != TaskState.Disabled)
                    {
                        AddItem(StartupConstants.Constants.eCurrentStatus.Enabled, task.Name.ToString(), Path, StartupConstants.Constants.eScheduleLocation.TaskScheduler, taskpath, false, 0, "");
                    }
                    else if (task.State == TaskState.Disabled)
                    {

                        AddItem(StartupConstants.Constants.eCurrentStatus.Disabled, task.Name.ToString(), Path, StartupConstants.Constants.eScheduleLocation.TaskScheduler, taskpath, false, 0, "");
                    }

                }

                // The list is dropped only when the loop finishes. An exception part way through
                // leaves taskList set.
                taskList.Clear();
                taskList = null;
            }
            catch (Exception ex)
            {

                bDP.yDo.YDJ("ShowScheduleTasks" + ex.Message);
            }
        }
        /// <summary>
        /// Refills taskList and enables the first task in it whose name matches. Each non-matching
        /// task sets result to ITEMEXISTS, so a missing name gives ITEMEXISTS. An empty root folder
        /// or a Task Scheduler failure leaves FAIL.
        /// </summary>
        private StartupConstants.Constants.eResult EnableScheduleTask(string taskname)
        {
            StartupConstants.Constants.eResult result = StartupConstants.Constants.eResult.FAIL;
            try
            {
                if (GetStartupInfoFromTaskScheduler())
                {
                    foreach (Task task in taskList)
                    {
                        result = StartupConstants.Constants.eResult.FAIL;
                        if (task.Name == taskname)
                        {
                            task.Enabled = true;
                            // On OS major version 5 or lower, the logon type is also set to
                            // InteractiveToken and the definition is registered again in the
                            // task's folder. Errors in that step are ignored, and SUCCESS is still
                            // returned.
                            if (Environment.OSVersion.Version.Major <= 5)
                            {
                                try
                                {
                                    task.Definition.Principal.LogonType = TaskLogonType.InteractiveToken;
                                    TaskService svc = new TaskService();
                                    TaskFolder destFolder = svc.GetFolder(Path.GetDirectoryName(task.Path));
                                    destFolder.RegisterTaskDefinition(task.Name, task.Definition);

                                    svc = null;


                                }
                                catch (Exception)
                                {


                                }

                            }

                            result = StartupConstants.Constants.eResult.SUCCESS;
                            break;
                        }
                        result = StartupConstants.Constants.eResult.ITEMEXISTS;
                    }
                    taskList.Clear();
                    taskList = null;
                }

            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("EnableScheduleTasks | " + ex.Message);
            }

            return result;
        }
        /// <summary>
        /// Refills taskList and disables the first task whose name matches. A task that reads as
        /// Disabled afterwards gives SUCCESS. A running task gives ITEMRUNNING unless taskpath is
        /// true, in which case it is stopped and disabled again.
        /// </summary>
        private StartupConstants.Constants.eResult DisableScheduleTask(string taskname, bool taskpath = false)
        {
            StartupConstants.Constants.eResult result = StartupConstants.Constants.eResult.FAIL;
            try
            {
                if (GetStartupInfoFromTaskScheduler())
                {
                    foreach (Task task in taskList)
                    {
                        result = StartupConstants.Constants.eResult.FAIL;
                        if (task.Name == taskname)
                        {
                            task.Enabled = false;
                            if (Environment.OSVersion.Version.Major <= 5)
                            {
                                try
                                {
                                    TaskService svc = new TaskService();
                                    TaskFolder destFolder = svc.GetFolder(Path.GetDirectoryName(task.Path));
                                    destFolder.RegisterTaskDefinition(task.Name, task.Definition);

                                    svc = null;


                                }
                                catch (Exception)
                                {


                                }

                            }
                            if (task.State == TaskState.Disabled)
                            {
                                result = StartupConstants.Constants.eResult.SUCCESS;
                            }
                            else if (task.State == TaskState.Running)
                            {
                                // taskpath acts as a flag to stop a running task. When it is
                                // false, the method returns early and clears taskList itself,
                                // because the clearing at the end of the block is skipped.
                                if (taskpath == false)
                                {
                                    result = StartupConstants.Constants.eResult.ITEMRUNNING;
                                    taskList.Clear();
                                    taskList = null;

                                    return result;
                                }
                                else
                                {

                                    try
                                    {
                                        task.Stop();
                                    }
                                    catch (Exception)
                                    {

                                    }
                                    task.Enabled = false;
                                    if (task.State == TaskState.Disabled)
                                    {
                                        result = StartupConstants.Constants.eResult.SUCCESS;
                                    }



                                }


                            }

                            // If the task's state is neither Disabled nor Running after being
                            // disabled, result stays FAIL when the loop breaks.
                            break;
                        }

                        result = StartupConstants.Constants.eResult.ITEMEXISTS;
                    }
                    taskList.Clear();
                    taskList = null;
                }

            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("DisableScheduleTasks | " + ex.Message);
            }

            return result;
        }



        /// <summary>
        /// Builds a logon-triggered task that runs itemname with itempath as its arguments. For all
        /// users, the task runs as the built-in Users group. On OS major version 6 and later, it
        /// runs with highest privileges. The return value comes from CreateSchedule, but the task is
        /// registered in the root folder whatever that value is.
        /// </summary>
        private bool CreateScheduleForStartup(string taskname, string itemname, string itempath, StartupConstants.Constants.eUserType user, StartupConstants.Constants.eStartType start)
        {
            bool status = false;


            // The result of this helper's CreateSchedule becomes the return value. The helper
            // receives the options and the definition by reference before the definition is
            // registered.
            ScheduledTaskHelpers.ScheduleManager task = new ScheduledTaskHelpers.ScheduleManager();

            try
            {
                //CREATE TASK SCHEDULER INSTANCE
                TaskService ts = new TaskService();
                TaskDefinition td = ts.NewTask();
                td.Settings.Priority = System.Diagnostics.ProcessPriorityClass.Normal;
                LogonTrigger logtrigger = new LogonTrigger();




                if (user == StartupConstants.Constants.eUserType.AllUsers)
                {
                    // The group is found by its well-known SID, so the localized name of the
                    // built-in Users group is used on any system language.
                    td.Principal.GroupId = GetUsersGroupName();
                    td.Principal.LogonType = TaskLogonType.Group;


                }
                else if (user == StartupConstants.Constants.eUserType.CurrentUser)
                {
                    logtrigger.UserId = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
                }


                if (Environment.OSVersion.Version.Major > 5)
                {
                    td.Principal.RunLevel = TaskRunLevel.Highest;
                }

                ScheduledTaskHelpers.ScheduleManager.ScheduleOptions time = new ScheduledTaskHelpers.ScheduleManager.ScheduleOptions();


                // RunOnce sets the options returned by GetTime to the current time and marks them
                // active. Other start types pass them unchanged.
                if (start == StartupConstants.Constants.eStartType.RunOnce)
                {
                    time.GetTime().Date = DateTime.Now;
                    time.GetTime().Active = true;
                }

                //ADD TRIGGER TO TASK SCHEDULER
                td.Triggers.Add(logtrigger);

                //ADD ACTION ITEM TO TASK SCHEDULER

                td.Actions.Add(new ExecAction(itemname, itempath, null));


                //REGISTER TASK
                status = task.CreateSchedule(ref time, ref td);


                // Registering in the root folder replaces or creates the task under taskname. It
                // runs even when CreateSchedule returned false, and only an exception changes
                // status to false.
                ts.RootFolder.RegisterTaskDefinition(taskname, td);

                logtrigger.Dispose();
                logtrigger = null;

                ts.Dispose();
                ts = null;
            }
            catch (Exception ex)
            {
                status = false;
                bDP.yDo.YDJ("CreateScheduleForStartup | " + ex.Message);
            }
            return status;
        }
        /// <summary>
        /// Looks for taskname in the root folder only and deletes the first match. It returns true
        /// even when no task matched, and false only when an exception occurs.
        /// </summary>
        public bool DeleteSchedule(string taskname)
        {
            bool status = true;
            try
            {
                using (TaskService ts = new TaskService())
                {
                    TaskCollection tasks = ts.RootFolder.Tasks;
                    foreach (Task tasc in tasks)
                    {
                        if (tasc.Name == taskname)
                        {
                            ts.RootFolder.DeleteTask(taskname);
                            break;
                        }

                    }
                    tasks.Dispose();
                    tasks = null;
                }

            }
            catch (Exception ex)
            {
                status = false;
                bDP.yDo.YDJ(string.Format("DeleteSchedule() | {0}", ex.Message));
            }
            return status;
        }



        public string GetUsersGroupName()
        {
            SecurityIdentifier securityIdentifier = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
            string accountName = securityIdentifier.Translate(typeof(NTAccount)).Value;
            securityIdentifier = null;

            return accountName;
        }



        /// <summary>
        /// Returns the id of the first process whose main module file name is contained in
        /// Imagepath, or 0 if there is none. Processes whose modules cannot be read throw inside
        /// the inner try and are skipped.
        /// </summary>
        private int IsProcessRunning(string Imagepath)
        {

            int retVal = 0;
            try
            {
                Process[] pListUsers2;
                pListUsers2 = System.Diagnostics.Process.GetProcesses();
                foreach (Process p in pListUsers2)
                {
                    try
                    {
                        if (p.Modules != null)
                        {
                            // Modules[0] is the process's main module. Its full path is what gets
                            // compared.
                            string file = p.Modules[0].FileName;
                            // The comparison is a case-sensitive substring test. "C:\App\run.exe"
                            // does not match "c:\app\run.exe".
                            if (Imagepath.Contains(file))
                            {
                                retVal = p.Id;
                                break;
                            }

                        }
                    }
                    catch (Exception) { }

                }


                pListUsers2 = null;
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("IsProcessRunning | " + ex.Message);
            }
            return retVal;
        }
        /// <summary>
        /// Builds one entry and appends it to startupList whenever the command string is not empty.
        /// It returns false for a duplicate disabled entry or an empty command string. Callers
        /// treat false as "drop this copy".
        /// </summary>
        private bool AddItem(StartupConstants.Constants.eCurrentStatus status, string item, string path, StartupConstants.Constants.eScheduleLocation scheduleLocation, string itemPath, bool Wow6432, int RegistryHive, string backupPath)
        {
            // Starts false. It becomes true only once the entry is appended, or after the
            // redirection check below succeeds.
            bool itemAdded = false;
            StartupConstants.Constants.StartupItem startupInfo = new StartupConstants.Constants.StartupItem();
            string filepath = string.Empty;

            try
            {
                startupInfo.Status = status;
                startupInfo.Item = item;
                startupInfo.SetCommand(path.ToLower());
                startupInfo.SetScheduleLocation(scheduleLocation);
                startupInfo.SetRegistryPath(itemPath);
                startupInfo.Wow6432Node = Wow6432;
                startupInfo.RegistryHive = RegistryHive;
                startupInfo.SetLocationPath(backupPath);
                // A duplicate check happens only when backupPath has text. Entries from live run
                // keys, tasks and live folders pass an empty backupPath and are never rejected as
                // duplicates.
                if (!String.IsNullOrEmpty(backupPath.Trim()))
                {
                    if (scheduleLocation == StartupConstants.Constants.eScheduleLocation.Path && status == StartupConstants.Constants.eCurrentStatus.Disabled && Path.GetExtension(item) != ".lnk")
                    {
                        // For a disabled folder file, the command is set to its original location
                        // while the list is searched, then set back. For example, backupPath
                        // "c:\...\startup" with file "app.exe" compares as
                        // "c:\...\startup\app.exe".
                        startupInfo.SetCommand(Path.Combine(backupPath, Path.GetFileName(path)).ToLower());

                        foreach (StartupConstants.Constants.StartupItem startup in startupList)
                        {

                            if (Object.Equals(startup, startupInfo))
                            {
                                return false;
                            }
                        }
                        startupInfo.SetCommand(path.ToLower());

                    }
                    else
                    {
                        foreach (StartupConstants.Constants.StartupItem startup in startupList)
                        {

                            if (Object.Equals(startup, startupInfo))
                            {
                                return false;
                            }
                        }
                    }


                }

                // An empty command adds nothing and returns false. That is how blank saved entries
                // are rejected.
                if (!String.IsNullOrEmpty(startupInfo.GetCommand()))
                {
                    // After a leading quote the pattern takes everything up to the closing quote;
                    // otherwise everything up to the first dot and then up to the next space or end
                    // of string. Group 2 holds the executable path without its quotes or arguments.
                    // For example, "\"c:\\app\\run.exe\" -min" gives c:\app\run.exe.
                    string ExecPattern = @"^(\""){0,1}((?(1)[^\""]*|.*?(\.)\S*))";
                    Match match = Regex.Match(startupInfo.GetCommand(), ExecPattern, RegexOptions.IgnoreCase);
                    if (match != null && !string.IsNullOrEmpty(match.Value))
                    {
                        if (match.Groups.Count > 0)
                        {
                            filepath = match.Groups[2].Value;
                        }
                    }
                    // If an unquoted command has no dot at all, the whole command string is used as
                    // the file path, arguments included.
                    if (string.IsNullOrEmpty(filepath))
                    {
                        filepath = startupInfo.GetCommand();
                    }
                    // Environment variables are expanded after the path is split, so
                    // "%windir%\x.exe" resolves to the real folder before File.Exists is tried.
                    filepath = System.Environment.ExpandEnvironmentVariables(filepath);
                    startupInfo.FilePath = filepath;

                    // An entry whose file cannot be found is still added to the list below, and the
                    // return value is then true as well.
                    if (File.Exists(filepath))
                    {
                        itemAdded = true;
                    }
                    else
                    {



                        if (StartupConstants.Constants.OSPlatform == StartupConstants.Constants.ePlatform.X64)
                        {
                            IntPtr wow64Value = IntPtr.Zero;



                            // With redirection off, " (x86)" is removed from a missing path and
                            // the result is tried again. FilePath changes only if that new path
                            // exists. For example, "c:\program files (x86)\a.exe" becomes
                            // "c:\program files\a.exe".
                            if (Wow64DisableWow64FsRedirection(ref wow64Value))
                            {

                                if (filepath.Contains(" (x86)"))
                                {
                                    filepath = filepath.Replace(" (x86)", "");
                                    if (File.Exists(filepath))
                                    {
                                        startupInfo.FilePath = filepath;

                                    }

                                }
                                Wow64RevertWow64FsRedirection(wow64Value);
                                itemAdded = true;
                            }
                            if (wow64Value != IntPtr.Zero)
                            {
                                StartupIcons.StartupIconReader.CloseNativeHandle(wow64Value);
                            }

                        }

                    }

                    startupList.Add(startupInfo);
                    itemAdded = true;
                    startupInfo = null;
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("AddItem | " + ex.Message);
            }
            return itemAdded;
        }
        /// <summary>
        /// Reads one version resource string, such as a company or description value, from a file.
        /// It first tries the file's own translation and then a fixed list of ids. It returns an
        /// empty string if the file has no version resource or none of the lookups gives text.
        /// </summary>
        public string GetPropertyFromFile(string file, string tag)
        {
            string value = string.Empty;
            try
            {
                int handle = 0;
                // A size of zero means the file has no readable version resource, and the method
                // returns at once.
                int size = B68X(file, out handle);
                if (size == 0)
                {
                    return value;
                }
                byte[] buffer = new byte[size];
                if (!n68k(file, handle, size, buffer))
                {
                    return string.Empty;
                }

                UInt32 len = 0;


                // The translation block starts with two 16-bit numbers. They are formatted as four
                // hex digits each to build the sub-block path for the requested tag.
                if (K68s(buffer, "\\VarFileInfo\\Translation", out IntPtr lpBuffer, out len))
                {
                    Int16 value1 = Marshal.ReadInt16(lpBuffer);
                    Int16 value2 = Marshal.ReadInt16(lpBuffer + Marshal.SizeOf(typeof(Int16)));
                    // For example, the values 0x1A2B and 0x3C4D give "\StringFileInfo\1A2B3C4D\"
                    // followed by the tag.
                    string subBlock = "\\StringFileInfo\\" + value1.ToString("X4") + value2.ToString("X4") + "\\" + tag;
                    if (K68s(buffer, subBlock, out IntPtr ptr, out len))
                    {
                        value = Marshal.PtrToStringAnsi(ptr);
                    }

                    if (string.IsNullOrEmpty(value))
                    {
                        // If the file's own translation gives nothing, these three ids are tried
                        // in order, and the first non-empty string wins.
                        string[] langIDs = { "040904b0", "040904e4", "04090000" };
                        foreach (var id in langIDs)
                        {
                            string pops = string.Format(@"\StringFileInfo\{1}\{0}", tag, id);
                            if (K68s(buffer, pops, out ptr, out len))
                            {
                                value = Marshal.PtrToStringAnsi(ptr);
                                if (!string.IsNullOrEmpty(value))
                                {
                                    break;
                                }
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
            return value;
        }

        /// <summary>
        /// Chooses how to remove an item from where it was found. Task removal goes through DeleteSchedule,
        /// and folder removal deletes the file at GetRegistryPath()\Item.
        /// </summary>
        public bool RemoveItem(StartupConstants.Constants.StartupItem StartUpProgram)
        {
            try
            {
                if (StartUpProgram.GetScheduleLocation() == StartupConstants.Constants.eScheduleLocation.Registry)
                {
                    return RemoveRegistryItem(StartUpProgram);
                }
                else if (StartUpProgram.GetScheduleLocation() == StartupConstants.Constants.eScheduleLocation.TaskScheduler)
                {
                    bool result = false;


                    ScheduledTaskHelpers.ScheduleManager removestat = new ScheduledTaskHelpers.ScheduleManager();
                    result = removestat.DeleteSchedule(StartUpProgram.Item);
                    removestat = null;
                    return result;



                }
                else if (StartUpProgram.GetScheduleLocation() == StartupConstants.Constants.eScheduleLocation.Path)
                {

                    // For a live folder file, the registry path is its folder. For a disabled
                    // file, it is the backup folder. Either way, the copy that was found during
                    // the scan is the one deleted.
                    return RemoveStartupInfoFromStartupFolder(StartUpProgram.Item, StartUpProgram.GetRegistryPath());

                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("RemoveItem" + ex.Message);
            }
            // A location outside the three handled kinds, or an exception, gives false.
            return false;
        }

        /// <summary>
        /// Dispose only clears the list, if GetStartupInfo has made one.
        /// </summary>
        public void Dispose()
        {
            if (startupList != null)
                startupList.Clear();
            startupList = null;
        }


        /// <summary>
        /// Enables the backup and restore privileges on the current process token, which loading a
        /// hive file needs. The result of each enable and the state read back are passed to
        /// bDP.yDo.YDJ, and failures do not stop the caller.
        /// </summary>
        public static void AdjustPrivilege()
        {
            try
            {
                Privilege privilege = Privilege.Backup;
                Privilege privilege2 = Privilege.Restore;

                using (AccessTokenHandle hp = ProcessExtensions.GetAccessTokenHandle(Process.GetCurrentProcess(), TokenAccessRights.AdjustPrivileges | TokenAccessRights.Query))
                {
                    AdjustPrivilegeResult action = ProcessExtensions.EnablePrivilege(hp, privilege);
                    AdjustPrivilegeResult action2 = ProcessExtensions.EnablePrivilege(hp, privilege2);
                    bDP.yDo.YDJ(privilege + " " + ProcessExtensions.GetPrivilegeState(hp, privilege) + " " + action);
                    bDP.yDo.YDJ(privilege2 + " " + ProcessExtensions.GetPrivilegeState(hp, privilege2) + " " + action2);


                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("adjustPriviledge | Exception |" + ex.Message);
            }
        }
        /// <summary>
        /// Loads a user's NTUSER.DAT under HKeyUsers\subKey. Without a given hive path, the path is
        /// built from AGY(), "users", the user folder and "NTUSER.DAT". If that file is missing,
        /// the default profile's hive is loaded under the same subKey instead.
        /// </summary>
        public static void LoadUserRegistryHive(string userFolder, string subKey, string UserHive = null)
        {
            try
            {
                if (string.IsNullOrEmpty(UserHive))
                {
                    UserHive = cqVA.pqVB.CombinePath(new string[] { JunkScan.JunkScanner.AGY(), "users", userFolder, "NTUSER.DAT" });
                }
                FileInfo ntuserDat = new FileInfo(UserHive);
                if (ntuserDat.Exists)
                {
                    AdjustPrivilege();
                    // AdjustPrivilege runs first so the process token holds the privileges before
                    // RegLoadKey is called.
                    var returnInt = RegLoadKey(HKeyUsers, subKey, UserHive);

                }
                else
                {
                    // The fallback path is AGY() joined with "users\Default\NTUSER.DAT". If that
                    // is missing too, nothing is loaded, and the failed path is passed to
                    // bDP.yDo.YDJ.
                    string defaultUserHive = Path.Combine(JunkScan.JunkScanner.AGY(), "users\\Default\\NTUSER.DAT");
                    FileInfo defaultNtuserDat = new FileInfo(defaultUserHive);
                    if (defaultNtuserDat.Exists)
                    {
                        AdjustPrivilege();

                        RegLoadKey(HKeyUsers, subKey, defaultUserHive);
                    }
                    else
                    {
                        bDP.yDo.YDJ("loadUserRegistryHive | 2nd Attempt(Failure) : " + defaultUserHive);
                    }
                    defaultUserHive = null;
                    defaultNtuserDat = null;
                }


                UserHive = null;
                ntuserDat = null;
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("loadUserRegistryHive | Exception |" + ex.Message);
            }
        }
        /// <summary>
        /// Collects the subkey names of the ProfileList key, one per profile known to the system.
        /// The list is created before the try, so the count reported in finally is valid even when
        /// opening the key fails.
        /// </summary>
        private void LoadStaticRegistryList()
        {
            registryKeys = new List<string>();
            try
            {
                RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\ProfileList");

                if (registryKey != null)
                {
                    string[] subKeyNames = registryKey.GetSubKeyNames();
                    foreach (var subKeyName in subKeyNames)
                    {
                        registryKeys.Add(subKeyName);
                    }
                }
                registryKey = null;
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("loadStaticRegistryList() | Exception | " + ex.Message);
            }
            finally
            {
                bDP.yDo.YDJ("Program.registryKeys Count: " + registryKeys.Count);
            }
        }
        /// <summary>
        /// Returns the NTUSER.DAT path inside the profile folder recorded under
        /// ProfileList\registryKeyName. It returns null if either key is missing or an exception
        /// occurs.
        /// </summary>
        private string GetHivePath(string registryKeyName)
        {
            string hivePath = null;
            try
            {
                RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\ProfileList");
                if (registryKey != null)
                {
                    RegistryKey subKey = registryKey.OpenSubKey(registryKeyName);
                    if (subKey != null)
                    {
                        // GetValue expands an expandable ProfileImagePath, so
                        // "%SystemDrive%\Users\x" becomes a real path before "NTUSER.DAT" is
                        // added. A missing value converts to an empty string and gives just
                        // "NTUSER.DAT".
                        hivePath = Path.Combine(Convert.ToString(subKey.GetValue("ProfileImagePath")), "NTUSER.DAT");
                        return hivePath;
                    }
                }
                registryKey = null;
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("getHivePath() | Exception | " + ex.Message);
            }
            return hivePath;
        }

        /// <summary>
        /// Lists hives as name and key pairs. The 64-bit local machine view is added only when
        /// Is64BitWindows() is true. The 32-bit view and the current user hive are always added.
        /// </summary>
        public List<HiveEntry> ListHives()
        {
            List<HiveEntry> CachedHives = new List<HiveEntry>();
            if (MachineFacts.SystemFacts.Is64BitWindows())
            {
                // Keys opened here are handed to the entries still open. Closing them is left to
                // whoever uses the returned list.
                RegistryKey HKLM_key = RegistryViews.Utility.OpenHive(RegistryHive.LocalMachine, RegistryViews.Utility.RegistryHiveType.X64);
                HiveEntry loadHives = new HiveEntry();
                loadHives.SetName("All Users");
                loadHives.SetKey(HKLM_key);
                CachedHives.Add(loadHives);
                loadHives = null;
                HKLM_key = null;
            }
            RegistryKey HKLM_Wow = RegistryViews.Utility.OpenHive(RegistryHive.LocalMachine, RegistryViews.Utility.RegistryHiveType.X86);
            HiveEntry loadHivesWow = new HiveEntry();
            loadHivesWow.SetName("All Users");
            loadHivesWow.SetKey(HKLM_Wow);
            CachedHives.Add(loadHivesWow);
            loadHivesWow = null;
            HKLM_Wow = null;

            RegistryKey HKCU_key = Registry.CurrentUser;
            HiveEntry CurLogin = new HiveEntry();
            // The current user entry's name comes from cqVA.pqVB.iqDm, while both local machine
            // views share the name "All Users".
            CurLogin.SetName(cqVA.pqVB.iqDm);
            CurLogin.SetKey(HKCU_key);
            CachedHives.Add(CurLogin);
            CurLogin = null;
            HKCU_key = null;
            return CachedHives;
        }


        /// <summary>
        /// A pair of a display name and an open registry key, built by ListHives.
        /// </summary>
        public class HiveEntry
        {

            private string name;
            private RegistryKey key;

            public string GetName()
            {
                return name;
            }

            public void SetName(string value)
            {
                name = value;
            }

            public RegistryKey GetKey()
            {
                return key;
            }

            public void SetKey(RegistryKey value)
            {
                key = value;
            }
        }
        /// <summary>
        /// All lists start null. startupList and taskList only come into being through
        /// GetStartupInfo and GetStartupInfoFromTaskScheduler.
        /// </summary>
        public StartupItemManager()
        {
            platform = String.Empty;
            startupList = null;
            taskList = null;
            registryKeys = null;
        }
        /// <summary>
        /// Sets HKeyUsers once before any instance or static member is used.
        /// </summary>
        static StartupItemManager()
        {
            HKeyUsers = new IntPtr(-2147483645);
        }
    }

}
