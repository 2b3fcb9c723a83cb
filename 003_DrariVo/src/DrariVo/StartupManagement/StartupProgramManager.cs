/*
 * Builds and edits a list of programs that run when Windows starts. The list is drawn from
 * registry Run keys, a registry area of disabled records, the Task Scheduler, the live Startup
 * folders, and backup folders that hold disabled folder items. GetStartupInfo rebuilds the shared
 * lstStartupPrograms list by calling each reader in a fixed order. Every reader passes what it
 * finds through AddItem, which works out the program path, rejects duplicates when given a startup
 * folder path, and attaches publisher and icon data. Enabling or disabling a folder item moves its
 * file between a live Startup folder and a backup folder, while scheduled tasks are toggled
 * through the TaskScheduler library and removal dispatches on the item's location. Static helpers
 * enable backup and restore privileges and mount a user's registry hive file under HKEY_USERS.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;
using System.IO;
using System.Text.RegularExpressions;
using System.Security.Principal;

using Microsoft.Win32.TaskScheduler;
using ProcessPrivileges;
using System.Security.AccessControl;
using DrariVo;

namespace DrariVo.StartupManagement
{
    /// <summary>
    /// An instance holds the result of one scan at a time. The enable, disable and schedule helpers
    /// reload their own data from the folders or the Task Scheduler rather than reading the cached
    /// list, so their outcome does not depend on a previous GetStartupInfo call.
    /// </summary>
    public class StartupProgramManager : IDisposable
    {
        /// <summary>
        /// In the shown calls strMessage carries the startup item's name. A subscriber sets bAction
        /// to true to allow the running process to be killed before the file is moved. With several
        /// subscribers the same ref variable is passed to each, so the last value written decides.
        /// </summary>
        public delegate void ItemInUseHandler(object sender, string strMessage, ref bool bAction);

        /// <summary>This event is raised when a startup item cannot be moved because its program is actually running...</summary>
        public event ItemInUseHandler ItemInUse;

        /// <summary>
        /// As with ItemInUseHandler, the ref flag carries a subscriber's decision back to the code
        /// that raises the event.
        /// </summary>
        public delegate void ItemActionHandler(object sender, string strItem, ref bool bAction);

        public event ItemActionHandler ItemAction;

        private string strInfo = string.Empty;
        /// <summary>
        /// Result list of the current scan. AddItem appends to it and walks it for duplicate
        /// checks, so it must exist before any reader runs. GetStartupInfo creates it and Dispose
        /// clears it and drops it.
        /// </summary>
        private List<WPyl.LPya.fEOe> lstStartupPrograms = null;
        /// <summary>
        /// Scratch list of Task objects. GetScheduleItems fills it, and ShowScheduleTasks,
        /// EnableScheduleTask and DisableScheduleTask each clear it and set it to null when done.
        /// It is therefore only usable between a GetScheduleItems call and the next of those
        /// consumers.
        /// </summary>
        private List<Task> lstScheduledTasks = null;
        /// <summary>
        /// Subkey names read from the ProfileList key by LoadProfileList; a fresh list is made on
        /// each call.
        /// </summary>
        private List<String> lstProfileKeys = null;

        /// <summary>
        /// Shell folder id of the all-users Startup folder, passed to SHGetSpecialFolderPath
        /// wherever the common Startup folder is resolved.
        /// </summary>
        private const int CSIDL_COMMON_STARTUP = 24;

        /// <summary>
        /// Pairs a display name with an open root RegistryKey for GetRegistryRoots; the key is held
        /// as given and is not closed by this class.
        /// </summary>
        public class RegistryRootItem
        {
            private string name;
            private RegistryKey key;

            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            public RegistryKey Key
            {
                get { return key; }
                set { key = value; }
            }

            public RegistryRootItem()
            {
            }
        }

        #region "Dll Imports"

        /// <summary>
        /// Used as a pair in AddItem. Disabling redirection returns a token in ptr, and that token
        /// must be handed back to the revert call on the same thread, or later file calls on that
        /// thread stay unredirected.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool Wow64DisableWow64FsRedirection(ref IntPtr ptr);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool Wow64RevertWow64FsRedirection(IntPtr ptr);

        /// <summary>
        /// Predefined root handle for HKEY_USERS, the parent under which RegLoadKey mounts a hive
        /// file in LoadUserRegistryHive.
        /// </summary>
        internal static readonly IntPtr HKEY_USERS = new IntPtr(unchecked((int)0x80000003));
        [DllImport("shell32.dll")]
        static extern bool SHGetSpecialFolderPath(IntPtr hwndOwner, [Out] StringBuilder lpszPath, int nFolder, bool fCreate);

        /// <summary>
        /// GetPropertyFromFile calls GetFileVersionInfoSize, GetFileVersionInfo and VerQueryValue
        /// in that order: it sizes the version resource, copies it into a byte buffer, then looks
        /// up paths inside that buffer.
        /// </summary>
        [DllImport("version.dll")]
        public static extern bool GetFileVersionInfo(string sFileName, int handle, int size, byte[] infoBuffer);

        [DllImport("version.dll")]
        public static extern int GetFileVersionInfoSize(string sFileName, out int handle);

        [DllImport("version.dll")]
        public static extern bool VerQueryValue(byte[] pBlock, string pSubBlock, out IntPtr pValue, out uint len);

        [DllImport("kernel32", SetLastError = true)]
        public static extern bool CloseHandle(IntPtr hObject);

        /// <summary>
        /// Mounts a hive file as a named subkey of hKey and returns a Win32 error code, zero on
        /// success. The caller needs the backup and restore privileges, which is why
        /// LoadUserRegistryHive calls AdjustPrivileges first.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern int RegLoadKey(IntPtr hKey, string lpSubKey, string lpFile);
        #endregion "Dll Imports"

        public StartupProgramManager()
        {

        }

        #region "Get or Refresh StartUp Information..."

        /// <summary>
        /// Get Information For StartUp Programs
        /// </summary>
        public List<WPyl.LPya.fEOe> GetStartupInfo()
        {
            // The order of the steps matters. Enabled registry entries are read before the
            // disabled registry records, and the live Startup folders before the backup folders.
            // When a disabled source then meets an equal item already listed, AddItem rejects it
            // and the caller deletes the disabled copy.
            try
            {
                // A new list is made on every call, so a list returned by an earlier call is not
                // touched by this scan.
                lstStartupPrograms = new List<WPyl.LPya.fEOe>();
                lstStartupPrograms.Clear();

                // 1. Registry Run, RunOnce, RunServicesOnce and RunServices:
                GetStartupInfoFromRegistry();

                // 2. Disabled registry items:
                if (WPyl.LPya.WPyG == WPyl.LPya.ePlatform.X64)
                    GetDisabledRegistryItems(WPyl.LPya.cPuW, WPyl.LPya.PPyf, true);  /* LocalMachine - 64-bit view of the registry */
                // With the flag false, the LocalMachine records are read through the 32-bit view;
                // on a 64-bit platform the call above has already read the 64-bit view, so both
                // views are covered. The CurrentUser call below ignores the flag except when
                // passing it on to recursive calls.
                GetDisabledRegistryItems(WPyl.LPya.cPuW, WPyl.LPya.PPyf, false);
                GetDisabledRegistryItems(WPyl.LPya.cPuW, WPyl.LPya.mPyi, false);

                // 3. TaskScheduler:
                GetScheduleItems();
                // Must follow GetScheduleItems, since it walks lstScheduledTasks and then sets it
                // to null.
                ShowScheduleTasks();

                // 4. Startup FOLDER IS STILL ALLOWED:
                GetStartupInfoFromStartupFolder();

                // 5. Backup Startup FOLDER:
                GetStartupInfoFromBackupFolder();
            }
            catch (Exception ex)
            {
                // An exception that escapes a reader ends the scan early, and the partly filled
                // list is still returned below.
                YBY.OB3.cBM("GetStatupInfo | " + ex.Message);
            }

            return lstStartupPrograms;
        }

        /// <summary>
        /// Lists the records kept under sSubKeyPath in the given hive as Disabled items. Under
        /// LocalMachine the 64-bit view is read when bWow6432Node is set, else the 32-bit view.
        /// </summary>
        private void GetDisabledRegistryItems(string sSubKeyPath, int iRegHive, bool bWow6432Node = false)
        {
            RegistryKey key = null;

            string activeNode = string.Empty;
            string regname = string.Empty;
            string regpath = string.Empty;
            bool bIsWow64 = true;
            string regStartupFolder = string.Empty;
            int regHive = 0;

            try
            {
                if (!string.IsNullOrEmpty(sSubKeyPath))
                {
                    if (iRegHive == WPyl.LPya.PPyf)
                    {
                        // The bWow6432Node flag picks which view of HKEY_LOCAL_MACHINE
                        // qPy9.SPyg.aPyj opens. For CurrentUser the flag is only handed on to the
                        // recursive calls.
                        key = qPy9.SPyg.aPyj(RegistryHive.LocalMachine, bWow6432Node ? qPy9.SPyg.RegistryHiveType.X64 : qPy9.SPyg.RegistryHiveType.X86).OpenSubKey(sSubKeyPath);
                    }
                    else if (iRegHive == WPyl.LPya.mPyi)
                    {
                        key = Registry.CurrentUser.OpenSubKey(sSubKeyPath);
                    }

                    if (key != null)
                    {
                        if (key.SubKeyCount > 0)
                        {
                            string[] subKeyNames = key.GetSubKeyNames();
                            // Subkeys are walked depth first, before this key's own values are
                            // read. Each recursive call has its own locals, so one record's Path,
                            // Wow6432Node and RegistryHive values never carry over into a sibling
                            // or the parent.
                            foreach (string subKeyName in subKeyNames)
                            {
                                GetDisabledRegistryItems(Path.Combine(sSubKeyPath, subKeyName), iRegHive, bWow6432Node);
                            }
                        }

                        if (key.ValueCount > 0)
                        {
                            // activeNode is set only when the key has values. A key with none,
                            // such as a plain container, keeps it empty; AddItem then rejects the
                            // empty command, and the delete step below finds no subkey name to
                            // remove.
                            activeNode = key.Name;
                            string[] valueNames = key.GetValueNames();

                            foreach (string valuesName in valueNames)
                            {
                                // Three value names hold record fields, and every other value is
                                // the startup entry itself: its name becomes the item name and its
                                // data, lower-cased, the command. If a record has more than one
                                // such value, only the last one read is kept.
                                switch (valuesName)
                                {
                                    case "Path":
                                        // A non-blank Path value turns on AddItem's duplicate
                                        // check for this record; without it, AddItem can reject
                                        // the record only for an empty command or a failure.
                                        regStartupFolder = key.GetValue(valuesName).ToString().ToLower();
                                        break;
                                    case "Wow6432Node":
                                        // A missing Wow6432Node value leaves the flag at true.
                                        // Convert.ToBoolean accepts a DWORD, where any non-zero
                                        // number is true, or the strings True and False.
                                        bIsWow64 = Convert.ToBoolean(key.GetValue(valuesName));
                                        break;
                                    case "RegistryHive":
                                        // regHive picks the root that the delete step below
                                        // reopens for writing.
                                        regHive = Convert.ToInt32(key.GetValue(valuesName));
                                        break;
                                    default:
                                        regname = valuesName;
                                        regpath = key.GetValue(valuesName).ToString().ToLower();
                                        break;

                                }
                            }
                        }

                        // A false return deletes this whole disabled record. AddItem also returns
                        // false for an empty command, not only for duplicates.
                        if (!AddItem(WPyl.LPya.eCurrentStatus.Disabled, regname, regpath, WPyl.LPya.eScheduleLocation.Registry, activeNode, bIsWow64, regHive, regStartupFolder))
                        {
                            int iActiveNodeIndex = 0;
                            string DeleteSubKeyPath = string.Empty;

                            // Only the last segment of the record's full key name is used, as a
                            // direct child of cPuW. Example: activeNode HKEY_CURRENT_USER\…\abc
                            // gives abc. An empty activeNode gives LastIndexOf -1, Substring(0)
                            // returns the empty string, and nothing is deleted.
                            iActiveNodeIndex = activeNode.LastIndexOf("\\");
                            DeleteSubKeyPath = activeNode.Substring(iActiveNodeIndex + 1);

                            if (regHive == WPyl.LPya.PPyf)
                            {
                                key = Registry.LocalMachine.OpenSubKey(WPyl.LPya.cPuW, true);
                            }
                            else if (regHive == WPyl.LPya.mPyi)
                            {
                                key = Registry.CurrentUser.OpenSubKey(WPyl.LPya.cPuW, true);
                            }

                            if (key != null && !string.IsNullOrEmpty(DeleteSubKeyPath))
                            {
                                key.DeleteSubKeyTree(DeleteSubKeyPath);
                                key.Close();
                                key = null;
                            }
                        }
                        key.Close();
                        key = null;
                    }
                }

            }
            catch (Exception ex) { }
        }

        private void GetStartupInfoFromRegistry()
        {
            try
            {
                #region "Retrieve Information From Registry:"
                // Each path in mPyQ is read from HKEY_LOCAL_MACHINE: first through the 64-bit view
                // on a 64-bit platform, then through the default view. The two reads mark their
                // items with different Wow6432Node flags, which RemoveRegistryItem later uses to
                // pick the view to delete from. Paths in yPyh are read from LocalMachine only, and
                // those in oPyz from CurrentUser only.
                foreach (string strRegKeyPath in WPyl.LPya.mPyQ)
                {
                    if (WPyl.LPya.WPyG == WPyl.LPya.ePlatform.X64)
                        GetX64RegistryItems(WPyl.LPya.PPyf, strRegKeyPath); /* LocalMachine - 64-bit view of the registry */
                    AddRegistryItems(WPyl.LPya.PPyf, strRegKeyPath);     /* LocalMachine - default view of the registry */
                }

                foreach (string OneX64Key in WPyl.LPya.yPyh)
                {
                    AddRegistryItems(WPyl.LPya.PPyf, OneX64Key);         /* LocalMachine */
                }

                foreach (string RegCURKey in WPyl.LPya.oPyz)
                {
                    AddRegistryItems(WPyl.LPya.mPyi, RegCURKey);  /* CurrentUser - per user setting */
                }

                #endregion "Retrieve Information From Registry:"
            }
            catch (Exception ex) { YBY.OB3.cBM("GetStatupInfoFromRegistry | " + ex.Message); }
        }

        /// <summary>
        /// Reads every value of one HKEY_LOCAL_MACHINE key through the 64-bit view and lists each
        /// as an enabled registry item with the Wow6432Node flag false. Value names come from the
        /// managed key, while each value's data is read by rPyu.BPyy.aPy2 on the native handle
        /// taken from that key. A hive code other than PPyf opens nothing and adds nothing.
        /// </summary>
        private void GetX64RegistryItems(int iRegHive, string sSubKeyPath)
        {
            RegistryKey key = null;
            string activeNode = string.Empty;
            RegistryKey regKey = null;

            try
            {
                if (!string.IsNullOrEmpty(sSubKeyPath))
                {
                    if (iRegHive == WPyl.LPya.PPyf)
                    {
                        regKey = qPy9.SPyg.aPyj(RegistryHive.LocalMachine, qPy9.SPyg.RegistryHiveType.X64);
                        if (regKey != null)
                            key = regKey.OpenSubKey(sSubKeyPath);
                        regKey = null;
                        // Path.Combine joins with a backslash, giving the same
                        // HKEY_LOCAL_MACHINE\<sub> form that RegistryKey.Name gives the items of
                        // AddRegistryItems. Example: sub SOFTWARE\X\Run gives
                        // HKEY_LOCAL_MACHINE\SOFTWARE\X\Run.
                        activeNode = Path.Combine("HKEY_LOCAL_MACHINE", sSubKeyPath);
                    }

                    if (key != null)
                    {
                        UIntPtr pKeyPtr = UIntPtr.Zero;

                        string[] names = key.GetValueNames();
                        IntPtr pKey = rPyu.BPyy.kPyR(key);
                        if (pKey != IntPtr.Zero)
                        {
                            // aPy2 takes the handle as a UIntPtr, so the IntPtr is converted
                            // through its 64-bit integer value.
                            pKeyPtr = new UIntPtr((ulong)pKey.ToInt64());
                            pKey = IntPtr.Zero;
                        }
                        /* names is regname, pKeyPtr is HKEY_PTR */
                        if (names != null && pKeyPtr != UIntPtr.Zero)
                        {
                            foreach (string name in names)
                            {
                                string sRegValue = rPyu.BPyy.aPy2(pKeyPtr, name);
                                // Each value becomes an enabled item with an empty startup folder
                                // path, so AddItem runs no duplicate check against entries already
                                // listed.
                                AddItem(WPyl.LPya.eCurrentStatus.Enabled, name, sRegValue, WPyl.LPya.eScheduleLocation.Registry, activeNode, false, iRegHive, "");
                                sRegValue = null;
                            }

                            pKeyPtr = UIntPtr.Zero;
                        }
                        key.Close();
                        key = null;
                    }
                }

            }
            catch (Exception ex) { }

        }

        /// <summary>
        /// Reads every value of one key, from LocalMachine's default view or from CurrentUser, and
        /// lists each as an enabled registry item. The value name is the item, its data as text is
        /// the command, and the key's full name is the location. LocalMachine items carry the
        /// Wow6432Node flag true and CurrentUser items false; for LocalMachine items
        /// RemoveRegistryItem reads that flag to choose how to delete.
        /// </summary>
        private void AddRegistryItems(int iRegHive, string sSubKeyPath)
        {
            RegistryKey key = null;
            bool bWow6432Node = false;
            string name = string.Empty;

            try
            {
                if (!string.IsNullOrEmpty(sSubKeyPath))
                {
                    if (iRegHive == WPyl.LPya.PPyf)
                    {
                        key = Registry.LocalMachine.OpenSubKey(sSubKeyPath, false);
                        bWow6432Node = true;
                        bWow6432Node = true;
                    }
                    else if (iRegHive == WPyl.LPya.mPyi)
                    {
                        key = Registry.CurrentUser.OpenSubKey(sSubKeyPath, false);
                    }

                    if (key != null)
                    {
                        if (key.ValueCount > 0)
                        {
                            if (string.IsNullOrEmpty(name)) name = key.Name;
                            string[] valueNames = key.GetValueNames();

                            foreach (string valuesName in valueNames)
                            {
                                // GetValue expands environment variables in REG_EXPAND_SZ data by
                                // default, and a DWORD or other non-string value is turned into
                                // text by ToString.
                                AddItem(WPyl.LPya.eCurrentStatus.Enabled, valuesName, key.GetValue(valuesName).ToString(), WPyl.LPya.eScheduleLocation.Registry, name, bWow6432Node, iRegHive, "");
                            }
                        }
                        key.Close();
                        key = null;
                    }
                }
            }
            catch (Exception ex) { YBY.OB3.cBM("AddToListStatupInfoFromRegistry | " + ex.Message); }
        }

        /// <summary>
        /// Deletes one named value from a HKEY_LOCAL_MACHINE subkey through the 64-bit view. It
        /// returns true only when the subkey opened for writing and DeleteValue completed. A
        /// missing subkey gives false; a missing value makes DeleteValue throw, which is caught and
        /// also gives false.
        /// </summary>
        private bool DeleteX64RegistryValue(string sub, string name)
        {
            bool RegistryExists = false;
            RegistryKey DeleteKey = null;
            try
            {
                RegistryKey regKey = qPy9.SPyg.aPyj(RegistryHive.LocalMachine, qPy9.SPyg.RegistryHiveType.X64);
                if (regKey != null)
                    DeleteKey = regKey.OpenSubKey(sub, true);
                regKey = null;
                if (DeleteKey != null)
                {
                    DeleteKey.DeleteValue(name);
                    RegistryExists = true;
                    DeleteKey.Close();
                    DeleteKey = null;
                }
            }
            catch (Exception ex) { }

            return RegistryExists;
        }

        /// <summary>
        /// Startup Process : Remove Registry Entries
        /// </summary>
        public bool RemoveRegistryItem(WPyl.LPya.fEOe oStatupBean)
        {
            RegistryKey DeleteKey = null;
            int serial = 0;
            bool RegistryExists = false;
            int RegistryHive = 0;
            string DeleteSubKeyPath = string.Empty;

            try
            {
                // An empty vEOa() string skips every branch and returns false.
                if (!string.IsNullOrEmpty(oStatupBean.vEOa()))
                {
                    if (oStatupBean.Status == WPyl.LPya.eCurrentStatus.Disabled)
                    {
                        // A disabled item is deleted as a whole record. The text after the last
                        // backslash names a subkey directly under cPuW, in LocalMachine or in the
                        // root from gPkG.GPkA.fPit, and DeleteSubKeyTree removes it with
                        // everything below it.
                        serial = oStatupBean.vEOa().LastIndexOf("\\");
                        DeleteSubKeyPath = oStatupBean.vEOa().Substring(serial + 1);

                        if (oStatupBean.RegistryHive == WPyl.LPya.PPyf)
                        {
                            DeleteKey = Registry.LocalMachine.OpenSubKey(WPyl.LPya.cPuW, true);
                        }
                        else if (oStatupBean.RegistryHive == WPyl.LPya.mPyi)
                        {
                            DeleteKey = gPkG.GPkA.fPit.OpenSubKey(WPyl.LPya.cPuW, true);
                        }

                        if (DeleteKey != null)
                        {
                            DeleteKey.DeleteSubKeyTree(DeleteSubKeyPath);
                            RegistryExists = true;
                            DeleteKey.Close();
                            DeleteKey = null;
                        }
                    }
                    else if (oStatupBean.Status == WPyl.LPya.eCurrentStatus.Enabled)
                    {
                        // For an enabled item the string is split at its first backslash into a
                        // root name and a subkey path, and tPyD maps the root name to a hive code.
                        // Example: HKEY_LOCAL_MACHINE\SOFTWARE\X\Run gives HKEY_LOCAL_MACHINE and
                        // SOFTWARE\X\Run. A string with no backslash makes Remove(-1) throw, which
                        // is logged and gives false.
                        serial = oStatupBean.vEOa().IndexOf("\\");
                        string sHive = oStatupBean.vEOa().Remove(serial);
                        DeleteSubKeyPath = oStatupBean.vEOa().Substring(serial + 1);
                        RegistryHive = WPyl.LPya.tPyD(sHive);

                        if (RegistryHive == WPyl.LPya.PPyf)
                        {
                            // Items read through the 64-bit view carry Wow6432Node false. They are
                            // deleted through that same view by DeleteX64RegistryValue, and its
                            // answer is returned at once.
                            if (!oStatupBean.Wow6432Node && oStatupBean.Status == WPyl.LPya.eCurrentStatus.Enabled)
                            {
                                bool b = DeleteX64RegistryValue(DeleteSubKeyPath, oStatupBean.Item);
                                RegistryExists = b;
                                return RegistryExists;
                            }

                            DeleteKey = Registry.LocalMachine.OpenSubKey(DeleteSubKeyPath, true);
                        }
                        else if (RegistryHive == WPyl.LPya.mPyi)
                        {
                            DeleteKey = gPkG.GPkA.fPit.OpenSubKey(DeleteSubKeyPath, true);
                        }
                        else if (RegistryHive == WPyl.LPya.nPyc)
                        {
                            // Hive code nPyc deletes under HKEY_USERS, with the subkey path taken
                            // relative to that root.
                            DeleteKey = Registry.Users.OpenSubKey(DeleteSubKeyPath, true);
                        }

                        // DeleteValue throws on a missing name, so true here means the value
                        // existed and was removed.
                        if (DeleteKey != null)
                        {
                            DeleteKey.DeleteValue(oStatupBean.Item);
                            RegistryExists = true;
                            DeleteKey.Close();
                            DeleteKey = null;
                        }
                    }
                }

            }
            catch (Exception ex) { YBY.OB3.cBM("RemoveRegistryItem | " + ex.Message); }

            return RegistryExists;
        }

        #endregion  "Get or Refresh StartUp Information..."

        #region "Process StartUp Folder Items ..."

        /// <summary>
        /// Lists the files of two live Startup folders as enabled items: the folder from
        /// Jvx.rvD.iq3() and the all-users folder from the shell. Shortcuts are resolved to their
        /// targets through GetShortcutInfo; any other file is listed with its own full path as the
        /// command.
        /// </summary>
        private bool GetStartupInfoFromStartupFolder()
        {
            bool bResult = false;
            string sStartUpFolder;

            try
            {
                sStartUpFolder = Jvx.rvD.iq3();
                if (Directory.Exists(sStartUpFolder))
                {
                    // Retrieve All "CurrentPC\StartUp" filenames
                    string[] strStartupFiles = Directory.GetFiles(sStartUpFolder);

                    // Display Startup Names:
                    foreach (string strStartupItem in strStartupFiles)
                    {
                        FileAttributes FileAttr = File.GetAttributes(strStartupItem);

                        // Hidden files are skipped in both live folders; the backup folder scan
                        // has no such filter.
                        if ((FileAttr & FileAttributes.Hidden) != FileAttributes.Hidden)
                        {
                            // The extension test is case-sensitive, so a file ending in .LNK is
                            // listed as a plain file rather than resolved as a shortcut.
                            if (Path.GetExtension(strStartupItem) == ".lnk")
                            {
                                if (!string.IsNullOrEmpty(GetShortcutInfo(strStartupItem, WPyl.LPya.eCurrentStatus.Enabled, string.Empty)))
                                    bResult = true;
                            }
                            else
                            {
                                string path = Path.GetDirectoryName(strStartupItem);
                                string name = Path.GetFileName(strStartupItem);
                                // The command is the file's own lower-cased path and the location
                                // is its folder. The empty startup folder path means AddItem
                                // checks no duplicates here.
                                string commandLine = Path.Combine(path, name).ToLower();
                                AddItem(WPyl.LPya.eCurrentStatus.Enabled, name, commandLine, WPyl.LPya.eScheduleLocation.Path, path, false, 0, string.Empty);
                                bResult = true;
                            }
                        }
                    }
                }

                // Commom StartUp Folder:
                StringBuilder sbPath = new StringBuilder(260);
                // The buffer holds 260 characters, the MAX_PATH size this call expects, and
                // fCreate false means a missing folder is not created. If the call fails the
                // buffer stays empty, Directory.Exists on the empty string is false, and the block
                // is skipped.
                SHGetSpecialFolderPath(IntPtr.Zero, sbPath, CSIDL_COMMON_STARTUP, false);
                sStartUpFolder = sbPath.ToString();
                sbPath = null;

                if (Directory.Exists(sStartUpFolder))
                {
                    // Retrieve All "CommonPC\StartUp" filenames
                    string[] strStartupFiles = Directory.GetFiles(sStartUpFolder);

                    // Display Startup Names:
                    foreach (string strStartupItem in strStartupFiles)
                    {
                        FileAttributes FileAttr = File.GetAttributes(strStartupItem);

                        if ((FileAttr & FileAttributes.Hidden) != FileAttributes.Hidden)
                        {
                            if (Path.GetExtension(strStartupItem) == ".lnk")
                            {
                                if (!string.IsNullOrEmpty(GetShortcutInfo(strStartupItem, WPyl.LPya.eCurrentStatus.Enabled, string.Empty)))
                                    bResult = true;
                            }
                            else
                            {
                                string path = Path.GetDirectoryName(strStartupItem);
                                string name = Path.GetFileName(strStartupItem);
                                string commandLine = Path.Combine(path, name).ToLower();
                                AddItem(WPyl.LPya.eCurrentStatus.Enabled, name, commandLine, WPyl.LPya.eScheduleLocation.Path, path, false, 0, string.Empty);
                                bResult = true;
                            }
                        }
                    }
                }

            }
            catch (Exception ex) { YBY.OB3.cBM("GetStatupInfoFromStartUpFolder | " + ex.Message); }

            return bResult;
        }

        /// <summary>
        /// To Get the Backup StartUp Programs (StartUp Disabled) from the Backup StartUp Folder...
        /// </summary>
        private bool GetStartupInfoFromBackupFolder()
        {
            bool bResult = false;

            string strAppFolderPath = string.Empty;
            string strUserStartupFolderPath = string.Empty;
            string strCommonStartupFolderPath = string.Empty;

            try
            {
                // Current Logged on user StartUp Folder :
                strAppFolderPath = Path.Combine(Jvx.rvD.wqq(), WPyl.LPya.IPuP);

                // The user backup folder is Jvx.rvD.wqq() joined with IPuP, the same folder
                // DisableStartupFolderItem moves user items into. Each file is listed as disabled,
                // with the user's Startup folder as its folder path, which makes AddItem check it
                // against items already listed.
                if (Directory.Exists(strAppFolderPath))
                {
                    // Retrieve All filenames
                    string[] strStartupFiles = Directory.GetFiles(strAppFolderPath);

                    // Display Startup Names:
                    foreach (string strStartupItem in strStartupFiles)
                    {
                        strUserStartupFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
                        if (Path.GetExtension(strStartupItem) == ".lnk")
                        {
                            if (!string.IsNullOrEmpty(GetShortcutInfo(strStartupItem, WPyl.LPya.eCurrentStatus.Disabled, strUserStartupFolderPath)))
                                bResult = true;
                        }
                        else
                        {
                            string strStartupCmdPath = Path.GetDirectoryName(strStartupItem);
                            string strStartupItemName = Path.GetFileName(strStartupItem);
                            string strStartupCmdLine = Path.Combine(strStartupCmdPath, strStartupItemName).ToLower();
                            // A false return deletes the backup copy. That happens for an item
                            // fEOe.Equals finds already in the list, for an empty command, or for
                            // a failure inside AddItem.
                            if (!AddItem(WPyl.LPya.eCurrentStatus.Disabled, strStartupItemName, strStartupCmdLine,
                                WPyl.LPya.eScheduleLocation.Path, strStartupCmdPath, false, 0, strUserStartupFolderPath))
                            {
                                // the item is already listed as an enabled startup item
                                File.Delete(strStartupItem);
                            }
                            bResult = true;
                        }

                    }
                }

                // All User's StartUp Folder :
                strCommonStartupFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), WPyl.LPya.IPuP);

                // The all-users backup folder sits under CommonApplicationData. Its items are
                // given the shell's all-users Startup folder as their folder path, resolved once
                // before the loop.
                if (Directory.Exists(strCommonStartupFolderPath))
                {
                    // Commom StartUp Folder:
                    StringBuilder sbPath = new StringBuilder(260);
                    SHGetSpecialFolderPath(IntPtr.Zero, sbPath, CSIDL_COMMON_STARTUP, false);
                    string sStartUpFolder = sbPath.ToString();
                    sbPath = null;

                    // Retrieve All filenames
                    string[] strStartupFiles = Directory.GetFiles(strCommonStartupFolderPath);

                    // Display Startup Names:
                    foreach (string strStartupItem in strStartupFiles)
                    {
                        if (Path.GetExtension(strStartupItem) == ".lnk")
                        {
                            if (!string.IsNullOrEmpty(GetShortcutInfo(strStartupItem, WPyl.LPya.eCurrentStatus.Disabled, sStartUpFolder)))
                                bResult = true;
                        }
                        else
                        {
                            string path = Path.GetDirectoryName(strStartupItem);
                            string name = Path.GetFileName(strStartupItem);
                            string commandLine = Path.Combine(path, name).ToLower();

                            if (!AddItem(WPyl.LPya.eCurrentStatus.Disabled, name, commandLine, WPyl.LPya.eScheduleLocation.Path, path, false, 0, sStartUpFolder))
                            {
                                // the item is already listed as an enabled startup item
                                File.Delete(strStartupItem);
                            }
                            bResult = true;
                        }
                    }
                }
            }
            catch (Exception ex) { YBY.OB3.cBM("GetStatupInfoFromBackupStartUpFolder | " + ex.Message); }

            return bResult;
        }

        /// <summary>
        /// Moves a disabled folder item from a backup folder back into its live Startup folder,
        /// with sPath choosing the pair. If the user backup path contains sPath, ignoring case, the
        /// file goes to the folder from Jvx.rvD.iq3(); otherwise, if the all-users backup path
        /// contains sPath, case-sensitively, it goes to the shell's all-users Startup folder.
        /// Returns SUCCESS after a move, ITEMEXISTS when the folder is missing or no file matches,
        /// and FAIL when sPath matches neither. An empty sPath always selects the user branch; a
        /// null sPath throws and gives FAIL.
        /// </summary>
        private WPyl.LPya.eResult EnableStartupFolderItem(string strStatupName, string sPath)
        {
            WPyl.LPya.eResult result = WPyl.LPya.eResult.FAIL;
            string sPathname = string.Empty;
            try
            {
                // if Selected Process is in the Backup StartUp Folder :
                sPathname = Path.Combine(Jvx.rvD.wqq(), WPyl.LPya.IPuP);

                if (sPathname.ToLower().Contains(sPath.ToLower()))
                {
                    if (Directory.Exists(sPathname))
                    {
                        result = WPyl.LPya.eResult.ITEMEXISTS;
                        // Retrieve All filenames
                        string[] strStartupFiles = Directory.GetFiles(sPathname);

                        // Display Startup Names:
                        foreach (string strStartupItem in strStartupFiles)
                        {
                            // Matching is a case-sensitive substring test on the full file path,
                            // and the first file in Directory.GetFiles order that contains
                            // strStatupName is moved. File.Move throws when the destination
                            // already exists; the exception is logged and the result stays at
                            // ITEMEXISTS.
                            if (strStartupItem.Contains(strStatupName))
                            {
                                string sDestination = Jvx.rvD.iq3();

                                string SrcFilepath = strStartupItem;
                                string DestFilepath = Path.Combine(sDestination, Path.GetFileName(strStartupItem));

                                File.Move(SrcFilepath, DestFilepath);
                                result = WPyl.LPya.eResult.SUCCESS;
                                break;
                            }
                            else
                                result = WPyl.LPya.eResult.ITEMEXISTS;

                        }
                    }
                    else
                        result = WPyl.LPya.eResult.ITEMEXISTS;
                }
                else
                {
                    // Commom StartUp Folder:
                    sPathname = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), WPyl.LPya.IPuP);

                    if (sPathname.Contains(sPath))
                    {
                        if (Directory.Exists(sPathname))
                        {
                            result = WPyl.LPya.eResult.ITEMEXISTS;
                            // Retrieve All filenames
                            string[] strStartupFiles = Directory.GetFiles(sPathname);

                            // Display Startup Names:
                            foreach (string strStartupItem in strStartupFiles)
                            {
                                if (strStartupItem.Contains(strStatupName))
                                {
                                    // Commom StartUp Folder:
                                    StringBuilder sbPath = new StringBuilder(260);
                                    SHGetSpecialFolderPath(IntPtr.Zero, sbPath, CSIDL_COMMON_STARTUP, false);
                                    string sStartUpCommonFolder = sbPath.ToString();
                                    string SrcFilepath = strStartupItem;
                                    string DestFilepath = Path.Combine(sStartUpCommonFolder, Path.GetFileName(strStartupItem));

                                    File.Move(SrcFilepath, DestFilepath);
                                    result = WPyl.LPya.eResult.SUCCESS;
                                    sbPath = null;
                                    break;
                                }
                                else
                                    result = WPyl.LPya.eResult.ITEMEXISTS;

                            }
                        }
                        else
                            result = WPyl.LPya.eResult.ITEMEXISTS;
                    }

                }
            }
            catch (Exception ex) { YBY.OB3.cBM("EnableStatupInfoFromStartUpFolder | " + ex.Message); }

            return result;
        }

        /// <summary>
        /// Moves an enabled item from a live Startup folder into the matching backup folder,
        /// creating that backup folder when needed. The user folder is chosen when its path
        /// contains sPath, ignoring case; the all-users folder only on an exact, case-sensitive
        /// match. Results follow EnableStartupFolderItem, plus ITEMRUNNING when the item's program
        /// is running and no ItemInUse subscriber agreed to stop it.
        /// </summary>
        private WPyl.LPya.eResult DisableStartupFolderItem(string strStatupName, string sPath)
        {
            bool bAction = false;
            WPyl.LPya.eResult result = WPyl.LPya.eResult.FAIL;

            string sPathname = null;
            int iPid = 0;

            try
            {
                sPathname = Jvx.rvD.iq3();

                if (sPathname.ToLower().Contains(sPath.ToLower()) || sPathname.ToLower() == sPath.ToLower())
                {
                    if (Directory.Exists(sPathname))
                    {
                        result = WPyl.LPya.eResult.ITEMEXISTS;
                        // Retrieve All filenames
                        string[] strStartupFiles = Directory.GetFiles(sPathname);

                        // Display Startup Names:
                        foreach (string strStartupItem in strStartupFiles)
                        {
                            if (strStartupItem.Contains(strStatupName))
                            {
                                string sDestination = Path.Combine(Jvx.rvD.wqq(), WPyl.LPya.IPuP);
                                if (!Directory.Exists(sDestination)) Directory.CreateDirectory(sDestination);

                                string SrcFilepath = strStartupItem;
                                string DestFilepath = Path.Combine(sDestination, Path.GetFileName(strStartupItem));

                                iPid = 0;
                                // Shortcuts are never checked for a running process. For other
                                // files, IsProcessRunning returns the id of a process whose main
                                // module path appears inside the file's path, or 0.
                                if (Path.GetExtension(strStartupItem) != ".lnk")
                                    iPid = IsProcessRunning(strStartupItem);

                                if (iPid != 0)
                                {
                                    // bAction starts false, so with no subscriber, or one that
                                    // leaves it false, the move is refused and ITEMRUNNING is
                                    // returned. When it is true the process is killed before the
                                    // move. Kill does not wait for the process to exit, so a file
                                    // still locked makes File.Move throw; that is logged and the
                                    // result stays at ITEMEXISTS.
                                    if (this.ItemInUse != null)
                                        this.ItemInUse(this, strStatupName, ref bAction);

                                    if (bAction)
                                    {
                                        Process.GetProcessById(iPid).Kill();
                                        File.Move(SrcFilepath, DestFilepath);
                                    }
                                    else
                                    {
                                        result = WPyl.LPya.eResult.ITEMRUNNING;
                                        break;
                                    }
                                }
                                else
                                    File.Move(SrcFilepath, DestFilepath);

                                result = WPyl.LPya.eResult.SUCCESS;
                                break;
                            }
                            else
                                result = WPyl.LPya.eResult.ITEMEXISTS;

                        }
                    }
                    else
                        result = WPyl.LPya.eResult.ITEMEXISTS;
                }
                else
                {
                    StringBuilder sbPath = new StringBuilder(260);
                    SHGetSpecialFolderPath(IntPtr.Zero, sbPath, CSIDL_COMMON_STARTUP, false);
                    string sStartUpFolder = sbPath.ToString();
                    sbPath = null;

                    // Unlike the user branch, this comparison is exact and case-sensitive, so
                    // sPath has to equal the shell's spelling of the all-users Startup folder.
                    if (sStartUpFolder == sPath)
                    {
                        if (Directory.Exists(sStartUpFolder))
                        {
                            result = WPyl.LPya.eResult.ITEMEXISTS;
                            // Retrieve All filenames
                            string[] strStartupFiles = Directory.GetFiles(sStartUpFolder);

                            // Display Startup Names:
                            foreach (string strStartupItem in strStartupFiles)
                            {
                                if (strStartupItem.Contains(strStatupName))
                                {
                                    string sDestination = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), WPyl.LPya.IPuP);
                                    if (!Directory.Exists(sDestination)) Directory.CreateDirectory(sDestination);

                                    string SrcFilepath = strStartupItem;
                                    string DestFilepath = Path.Combine(sDestination, Path.GetFileName(strStartupItem));

                                    iPid = 0;
                                    if (Path.GetExtension(strStartupItem) != ".lnk")
                                        iPid = IsProcessRunning(strStartupItem);

                                    if (iPid != 0)
                                    {
                                        if (this.ItemInUse != null)
                                            this.ItemInUse(this, strStatupName, ref bAction);

                                        if (bAction)
                                        {
                                            Process.GetProcessById(iPid).Kill();
                                            File.Move(SrcFilepath, DestFilepath);
                                        }
                                        else
                                        {
                                            result = WPyl.LPya.eResult.ITEMRUNNING;
                                            break;
                                        }
                                    }
                                    else
                                        File.Move(SrcFilepath, DestFilepath);

                                    result = WPyl.LPya.eResult.SUCCESS;
                                    break;
                                }
                                else
                                    result = WPyl.LPya.eResult.ITEMEXISTS;

                            }
                        }
                        else
                            result = WPyl.LPya.eResult.ITEMEXISTS;
                    }
                }
            }
            catch (Exception ex) { YBY.OB3.cBM("DisableStatupInfoFromStartUpFolder | " + ex.Message); }

            return result;
        }

        /// <summary>
        /// To get shortcut information for the startup items in the Startup Folder
        /// </summary>
        public string GetShortcutInfo(string strStartUpFilepath, WPyl.LPya.eCurrentStatus startUpStatus, string oCurrentStartupFolderPath)
        {
            string path = Path.GetDirectoryName(strStartUpFilepath);
            string name = Path.GetFileName(strStartUpFilepath);

            // CreateShortcut on an existing .lnk path loads that shortcut, so TargetPath reads its
            // target; nothing is saved back to the file.
            IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShellClass();
            IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(strStartUpFilepath);
            if (shortcut != null)
            {
                try
                {
                    string targetpath = shortcut.TargetPath;

                    if (!string.IsNullOrEmpty(targetpath))
                    {
                        // The target becomes the command and the shortcut's file name the item
                        // name. A shortcut with no target, or whose properties throw, is skipped.
                        // On a false return the .lnk is deleted; with an empty folder path AddItem
                        // has no duplicate check, so for live-folder shortcuts that follows only
                        // from a failure inside AddItem.
                        if (!AddItem(startUpStatus, name, targetpath, WPyl.LPya.eScheduleLocation.Path, path, false, 0, oCurrentStartupFolderPath))
                        {
                            // the item is already listed as an enabled startup item
                            File.Delete(strStartUpFilepath);
                        }
                    }
                }
                catch (Exception ex) { return string.Empty; }
            }
            return string.Empty;
        }

        /// <summary>
        /// Deletes sFileName from the given folder. Returns true only after a delete; an absent
        /// file or a delete that throws gives false.
        /// </summary>
        public bool RemoveStartupFolderItem(string sFileName, string sCurrentPCStartupPath)
        {
            bool bResult = false;
            string path = string.Empty;

            try
            {
                path = Path.Combine(sCurrentPCStartupPath, sFileName);

                if (File.Exists(path))
                {
                    File.Delete(path);
                    bResult = true;
                }
            }
            catch (Exception ex) { YBY.OB3.cBM("RemoveStatupInfoFromStartUpFolder | " + ex.Message); }

            return bResult;
        }
        #endregion "Process StartUp Folder Items ..."

        #region "Task Scheduler - Action functions..."

        /// <summary>
        /// To Get the Task scheduler...
        /// </summary>
        private bool GetScheduleItems()
        {
            // Rebuilds lstScheduledTasks from the Task Scheduler root folder only. Returns false
            // only when connecting to the service or opening the root folder throws; enumeration
            // errors are logged by EnumerateScheduleTasks and still give true.
            bool bResult = true;

            try
            {
                lstScheduledTasks = new List<Task>();
                lstScheduledTasks.Clear();
                // Get the service on the local machine
                using (TaskService oTaskService = new TaskService())
                {
                    EnumerateScheduleTasks(oTaskService.RootFolder);
                }

            }
            catch (Exception ex)
            {
                bResult = false;
                YBY.OB3.cBM("GetScheduleItems |  Exception |" + ex.Message);
            }

            return bResult;
        }

        /// <summary>
        /// Collects the tasks of the specified TaskFolder
        /// </summary>
        private void EnumerateScheduleTasks(TaskFolder oTaskFolder)
        {
            // Adds every non-null task of the given folder to lstScheduledTasks, which must
            // already exist; subfolders are not visited.
            TaskCollection taskCollection;

            try
            {
                taskCollection = oTaskFolder.Tasks;
                if (taskCollection != null)
                {
                    foreach (Task oTask in taskCollection)
                    {
                        // Enabled and disabled tasks are both collected.
                        if (oTask != null)
                        {
                            lstScheduledTasks.Add(oTask);
                        }
                    }
                    // The Task references are already in lstScheduledTasks, so only the collection
                    // wrapper is disposed here.
                    taskCollection.Dispose();
                    taskCollection = null;
                }


            }
            catch (Exception ex)
            {
                YBY.OB3.cBM("EnumerateScheduleTasks" + ex.Message);
            }
        }

        private void ShowScheduleTasks()
        {
            string strStartUpFilepath = string.Empty;

            try
            {
                foreach (Task task in lstScheduledTasks)
                { 
                    strStartUpFilepath = task.Path;
                    // Only the first action is read, and it must be an ExecAction. A task whose
                    // first action is of any other kind, or that has no actions, is skipped.
                    ExecAction oAction = (task.Definition.Actions.Count > 0) ? (task.Definition.Actions[0] as ExecAction) : null;
                    if (oAction == null)
                        continue;
                    // Environment variables in the program path are expanded, and the arguments
                    // follow after one space even when empty. Example: %windir%\x.exe with no
                    // arguments gives C:\Windows\x.exe plus a trailing space, which AddItem's path
                    // pattern cuts at that space.
                    string sAction = Environment.ExpandEnvironmentVariables(oAction.Path) + " " + oAction.Arguments;

                    // Any state other than Disabled, such as Ready, Running or Queued, lists the
                    // task as enabled. The task's full scheduler path is stored as its location.
                    if (task.State != TaskState.Disabled)
                    {
                        AddItem(WPyl.LPya.eCurrentStatus.Enabled, task.Name.ToString(), sAction, WPyl.LPya.eScheduleLocation.TaskScheduler, strStartUpFilepath,
                            false, 0, string.Empty);
                    }
                    else if (task.State == TaskState.Disabled)
                    {
                        AddItem(WPyl.LPya.eCurrentStatus.Disabled, task.Name.ToString(), sAction, WPyl.LPya.eScheduleLocation.TaskScheduler, strStartUpFilepath,
                            false, 0, string.Empty);
                    }
                }

                lstScheduledTasks.Clear();
                lstScheduledTasks = null;
            }
            catch (Exception ex)
            {
                YBY.OB3.cBM("ShowScheduleTasks" + ex.Message);
            }
        }

        /// <summary>
        /// Task Scheduler Modifications
        /// </summary>
        private WPyl.LPya.eResult EnableScheduleTask(string sEnableProgram)
        {
            // Reloads the tasks and enables the first one whose Name equals sEnableProgram
            // exactly. The loop resets the result for every task. Afterwards, SUCCESS means found;
            // ITEMEXISTS means tasks were present but none matched; FAIL means the list was empty
            // or GetScheduleItems failed. Example: tasks A and B with sEnableProgram C gives
            // ITEMEXISTS.
            WPyl.LPya.eResult result = WPyl.LPya.eResult.FAIL;

            try
            {
                if (GetScheduleItems())
                {
                    foreach (Task oTask in lstScheduledTasks)
                    {
                        result = WPyl.LPya.eResult.FAIL;
                        if (oTask.Name == sEnableProgram)
                        {
                            oTask.Enabled = true;

                            // On Windows versions with a major number below 6, the definition is
                            // also re-registered in the task's own folder with an
                            // interactive-token logon. Errors there are ignored, and the result is
                            // still SUCCESS.
                            if (Environment.OSVersion.Version.Major < 6)
                            {
                                try
                                {
                                    oTask.Definition.Principal.LogonType = TaskLogonType.InteractiveToken;

                                    TaskService ts = new TaskService();
                                    TaskFolder tskfolder = ts.GetFolder(Path.GetDirectoryName(oTask.Path));
                                    tskfolder.RegisterTaskDefinition(oTask.Name, oTask.Definition);
                                    ts = null;
                                }
                                catch (Exception ex) { }
                            }

                            result = WPyl.LPya.eResult.SUCCESS;
                            break;
                        }
                        else
                            result = WPyl.LPya.eResult.ITEMEXISTS;
                    }

                    lstScheduledTasks.Clear();
                    lstScheduledTasks = null;
                }
            }
            catch (Exception ex) { YBY.OB3.cBM("EnableScheduleTasks | " + ex.Message); }

            return result;
        }

        /// <summary>
        /// Task Scheduler Modifications
        /// </summary>
        private WPyl.LPya.eResult DisableScheduleTask(string sStatupName, bool killIfRunning = false)
        {
            // Works like EnableScheduleTask, but clears Enabled and then reads the task's State to
            // decide the result.
            WPyl.LPya.eResult result = WPyl.LPya.eResult.FAIL;

            try
            {
                if (GetScheduleItems())
                {
                    foreach (Task oTask in lstScheduledTasks)
                    {
                        result = WPyl.LPya.eResult.FAIL;
                        if (oTask.Name == sStatupName)
                        {
                            oTask.Enabled = false;

                            if (Environment.OSVersion.Version.Major < 6)
                            {
                                try
                                {
                                    TaskService ts = new TaskService();
                                    TaskFolder tskfolder = ts.GetFolder(Path.GetDirectoryName(oTask.Path));
                                    tskfolder.RegisterTaskDefinition(oTask.Name, oTask.Definition);
                                    ts = null;
                                }
                                catch (Exception ex) { }
                            }

                            // SUCCESS needs State to read Disabled after the change. A running
                            // task returns ITEMRUNNING at once unless killIfRunning is set, with
                            // Enabled already cleared. With killIfRunning set, the task is
                            // stopped, errors from Stop are ignored, and it is disabled again. A
                            // task in any other state, such as Ready or Queued, leaves the result
                            // at FAIL.
                            if (oTask.State == TaskState.Disabled)
                            {
                                result = WPyl.LPya.eResult.SUCCESS;
                            }
                            else if (oTask.State == TaskState.Running)
                            {
                                if (killIfRunning == false)
                                {
                                    result = WPyl.LPya.eResult.ITEMRUNNING;
                                    lstScheduledTasks.Clear();
                                    lstScheduledTasks = null;
                                    return WPyl.LPya.eResult.ITEMRUNNING;
                                }

                                try
                                {
                                    oTask.Stop();
                                }
                                catch (Exception ex) { }
                                oTask.Enabled = false;

                                if (oTask.State == TaskState.Disabled)
                                {
                                    result = WPyl.LPya.eResult.SUCCESS;
                                }
                            }

                            break;
                        }
                        else
                            result = WPyl.LPya.eResult.ITEMEXISTS;
                    }

                    lstScheduledTasks.Clear();
                    lstScheduledTasks = null;
                }
            }
            catch (Exception ex) { YBY.OB3.cBM("DisableScheduleTasks | " + ex.Message); }

            return result;
        }

        /// <summary>
        /// Registers a task in the scheduler root folder that runs sCommand with sCmdLineArgs at
        /// logon, at normal priority. The return value is what PPUd.QPUZ.bPUN reports, while
        /// registration follows bPUN whatever it returns, unless an exception is thrown.
        /// </summary>
        private bool CreateScheduleForStartup(string sScheduleTaskName, string sCommand, string sCmdLineArgs,
            WPyl.LPya.eUserType oUserType, WPyl.LPya.eStartType oStartType)
        {
            bool result = false;
            PPUd.QPUZ oStartupSchedule = new PPUd.QPUZ();

            try
            {
                // Get the service on the local machine
                TaskService oTaskService = new TaskService();
                // Create a new task definition and assign properties
                TaskDefinition oTaskDefinition = oTaskService.NewTask();
                oTaskDefinition.Settings.Priority = ProcessPriorityClass.Normal;

                LogonTrigger oLogonTrigger = new LogonTrigger();

                if (oUserType == WPyl.LPya.eUserType.AllUsers)
                {
                    oTaskDefinition.Principal.GroupId = GetUsersGroupName();
                    oTaskDefinition.Principal.LogonType = TaskLogonType.Group;

                }
                else if (oUserType == WPyl.LPya.eUserType.CurrentUser)
                {
                    oLogonTrigger.UserId = WindowsIdentity.GetCurrent().Name;
                }

                // Run level is only set on Windows versions with a major number above 5; Highest
                // runs the task with the user's full rights.
                if (Environment.OSVersion.Version.Major > 5)
                    oTaskDefinition.Principal.RunLevel = TaskRunLevel.Highest;

                PPUd.QPUZ.rE3U oLogonScheduler = new PPUd.QPUZ.rE3U();

                // Only RunOnce touches the rE3U object, setting the Date of its hE3Y() to now and
                // Active to true, before it is handed to bPUN.
                if (oStartType == WPyl.LPya.eStartType.RunOnce)
                {
                    oLogonScheduler.hE3Y().Date = DateTime.Now;
                    oLogonScheduler.hE3Y().Active = true;
                }

                oTaskDefinition.Triggers.Add((Trigger)oLogonTrigger);
                oTaskDefinition.Actions.Add(new ExecAction(sCommand, sCmdLineArgs, null));

                // bPUN receives both the scheduler object and the task definition by reference and
                // runs before registration, so any change it makes to the definition is what gets
                // registered.
                result = oStartupSchedule.bPUN(ref oLogonScheduler, ref oTaskDefinition);

                oTaskService.RootFolder.RegisterTaskDefinition(sScheduleTaskName, oTaskDefinition);

                oLogonTrigger.Dispose();
                oLogonTrigger = null;

                oTaskService.Dispose();
                oTaskService = null;

            }
            catch (Exception ex)
            {
                result = false;
                YBY.OB3.cBM("CreateScheduleForStartup | " + ex.Message);
            }

            return result;
        }

        public bool DeleteSchedule(string taskName)
        {
            // Starts at true, so a name that matches no root-folder task still returns true; only
            // an exception gives false. Subfolders are not searched, and the name comparison is
            // case-sensitive.
            bool bDeleted = true;
            try
            {
                // Get the service on the local machine
                using (TaskService ts = new TaskService())
                {
                    TaskCollection tasks = ts.RootFolder.Tasks;
                    foreach (Task task in tasks)
                    {
                        if (task.Name == taskName)
                        {
                            ts.RootFolder.DeleteTask(taskName);
                            break;
                        }
                    }
                    tasks.Dispose();
                    tasks = null;
                }
            }
            catch (Exception ex)
            {
                bDeleted = false;
                YBY.OB3.cBM(string.Format("DeleteSchedule() | {0}", ex.Message));
            }
            return bDeleted;
        }

        public string GetUsersGroupName()
        {
            // The Users group is found by its well-known SID because its account name is
            // localized. Translate gives the DOMAIN\name form, such as BUILTIN\Users on an English
            // system.
            SecurityIdentifier sid = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
            string strAcctName = sid.Translate(typeof(NTAccount)).Value;
            sid = null;

            return strAcctName;
        }
        #endregion "Task Scheduler..."

        #region "StartUp Functions for Registry Keys, StartUp Folders..."

        /// <summary>
        /// Returns a process id, not a count: that of the first process whose main module file path
        /// occurs inside Imagepath, or 0 when none does.
        /// </summary>
        private int IsProcessRunning(string Imagepath)
        {
            Process[] processes = null;
            int InstanceCount = 0;

            try
            {
                processes = Process.GetProcesses();
                foreach (Process p in processes)
                {
                    try
                    {
                        if (p.Modules != null)
                        {
                            // Modules[0] is the main executable. Reading the modules of a
                            // protected process, or of a 64-bit process from a 32-bit one, throws,
                            // and that process is skipped. The test is a case-sensitive substring
                            // match, so Imagepath must contain the module path with the same case.
                            string sFilename = p.Modules[0].FileName;
                            if (Imagepath.Contains(sFilename))
                            {
                                InstanceCount = p.Id;
                                break;
                            }
                        }
                    }
                    catch (Exception ex) { }
                }
                processes = null;
            }
            catch (Exception ex) { YBY.OB3.cBM("IsProcessRunning | " + ex.Message); }

            return InstanceCount;
        }

        /// <summary>
        /// Builds one entry and appends it when the command is non-empty. Returns true whenever
        /// the entry is listed, a missing file included. Returns false for a duplicate, an empty
        /// command, or an exception. Callers that scan disabled entries delete their source on
        /// false.
        /// lstStartupPrograms must already exist, and sCurrentStartupFolderPath must not be null.
        /// </summary>
        private bool AddItem(WPyl.LPya.eCurrentStatus oCurrentStatus, string sItemName,
            string sCommand, WPyl.LPya.eScheduleLocation oLocation, string sCurrentService,
            bool bIsWow64, int RegHive, string sCurrentStartupFolderPath)
        {
            bool result = false;
            WPyl.LPya.fEOe oItem = new WPyl.LPya.fEOe();
            string strFilePath = string.Empty;
            bool bFileExist = false;

            try
            {
                // Every field is set before the duplicate check, so Equals compares fully built
                // items; the command is stored lower-cased.
                oItem.Status = oCurrentStatus;
                oItem.Item = sItemName;
                oItem.wEO9(sCommand.ToLower());
                oItem.rEOs(oLocation);
                oItem.JEOl(sCurrentService);
                oItem.Wow6432Node = bIsWow64;
                oItem.RegistryHive = RegHive;
                oItem.gEOx(sCurrentStartupFolderPath);

                // Duplicate checks run only when a startup folder path is given. Trim on a null
                // path throws; the exception is logged and the method returns false.
                if (!string.IsNullOrEmpty(sCurrentStartupFolderPath.Trim()))
                {
                    if (
                    (oLocation == WPyl.LPya.eScheduleLocation.Path) && (oCurrentStatus == WPyl.LPya.eCurrentStatus.Enabled) && (Path.GetExtension(sItemName) != ".lnk")

                    )
                    {
                        // For an enabled non-shortcut folder item, the command is rebuilt as the
                        // startup folder plus the command's file name only for the comparison,
                        // then restored. Example: command D:\Tools\App.exe with folder C:\Startup
                        // compares as c:\startup\app.exe.
                        oItem.wEO9(Path.Combine(sCurrentStartupFolderPath, Path.GetFileName(sCommand)).ToLower());

                        // the item is not added when it is already in the list
                        foreach (WPyl.LPya.fEOe item in lstStartupPrograms)
                        {
                            if (item.Equals(oItem))
                                return false;
                        }
                        oItem.wEO9(sCommand.ToLower());
                    }
                    else
                    {
                        // iterate the all items to be added - works for adding disabled entry
                        foreach (WPyl.LPya.fEOe item in lstStartupPrograms)
                        {
                            if (item.Equals(oItem))
                                return false;
                        }
                    }
                }

                // When GEOg() is empty nothing is listed and false is returned; this is the
                // empty-command case.
                if (!string.IsNullOrEmpty(oItem.GEOg()))
                {
                    // Pulls the program path out of a command line. The leading quote is optional;
                    // a quoted path runs to the closing quote, and an unquoted one runs past its
                    // first dot to a space or the end. Example: "c:\program
                    // files\app\app.exe" /min gives group 2 = c:\program files\app\app.exe, and
                    // unquoted c:\program files\app\app.exe -x gives the same path.
                    string strFilePathPattern = @"^(" + "\"" + "){0,1}((?(1)[^" + "\"" + "]*|.*?\\..*?))(" + "\"" + "|\\ |\\s|$)";
                    Match oMatch = Regex.Match(oItem.GEOg(), strFilePathPattern, RegexOptions.IgnoreCase);

                    if (oMatch != null && !string.IsNullOrEmpty(oMatch.Value))
                    {
                        if (oMatch.Groups.Count > 0)
                        {
                            strFilePath = oMatch.Groups[2].Value;
                        }
                    }

                    // A command with no dot at all never matches, because the unquoted branch of
                    // the pattern needs one, so the whole command is used as the path. Example:
                    // notepad stays notepad.
                    if (string.IsNullOrEmpty(strFilePath))
                        strFilePath = oItem.GEOg();

                    // Expansion runs after extraction. Example: %windir%\notepad.exe -x first
                    // gives %windir%\notepad.exe, and that is then expanded to a full path.
                    strFilePath = Environment.ExpandEnvironmentVariables(strFilePath);

                    oItem.FilePath = strFilePath;

                    if (File.Exists(strFilePath))
                    {
                        bFileExist = true;
                        result = true;
                    }
                    else if (WPyl.LPya.WPyG == WPyl.LPya.ePlatform.X64)
                    {
                        // On a 64-bit platform, a path that is not found is tried once more with
                        // file system redirection turned off and with " (x86)" removed. Example:
                        // c:\program files (x86)\app\app.exe is then checked as c:\program
                        // files\app\app.exe. FilePath is only replaced when that second check
                        // finds the file.
                        IntPtr value = default(IntPtr);
                        if (Wow64DisableWow64FsRedirection(ref value))
                        {
                            strFilePath = strFilePath.Replace(" (x86)", "");

                            if (File.Exists(strFilePath))
                            {
                                bFileExist = true;
                                oItem.FilePath = strFilePath;
                            }

                            Wow64RevertWow64FsRedirection(value);
                            result = true;
                        }
                        if (value != IntPtr.Zero)
                            rPub.FPuE.lPuC(value);
                    }

                    // Publisher, from the CompanyName version string, and icon are read only for a
                    // file that exists. Otherwise vEON(true) is called on the item and it is still
                    // listed.
                    if (bFileExist)
                    {
                        rPub.FPuE oFileIcon = new rPub.FPuE();
                        try
                        {
                            oItem.Publisher = GetPropertyFromFile(strFilePath, "CompanyName");
                        }
                        catch (Exception ex) { YBY.OB3.cBM("AddItem FileVersionInfo | " + ex.Message); }

                        oItem.yEO0(WPyl.LPya.eFilePlateform.Unknown);
                        oItem.Icon = oFileIcon.BPuu(strFilePath);
                        oFileIcon.MPuq();
                        oFileIcon = null;
                    }
                    else
                        oItem.vEON(true);

                    lstStartupPrograms.Add(oItem);
                    result = true;

                    oItem = null;
                }
            }
            catch (Exception ex) { YBY.OB3.cBM("AddItem | " + ex.Message); }

            return result;
        }

        /// <summary>
        /// Gets the property using version infos.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        ///
        /// <returns>
        /// The property using version infos.
        /// </returns>
        public string GetPropertyFromFile(string filePath, string key)
        {
            string value = string.Empty;

            try
            {
                int intValSize, handle;
                IntPtr intVal;
                uint outputLen;
                // Quotes are stripped first, so a quoted path taken from a command line still
                // names the file.
                filePath = filePath.Replace("\"", string.Empty);
                intValSize = GetFileVersionInfoSize(filePath, out handle);

                // A size of 0 means the file has no version resource or could not be read, and the
                // empty string is returned.
                if (intValSize == 0)  // If file has no version information
                    return value;

                byte[] byteValue = new byte[intValSize];

                if (GetFileVersionInfo(filePath, handle, intValSize, byteValue))
                {
                    if (VerQueryValue(byteValue, @"\VarFileInfo\Translation", out intVal, out outputLen))
                    {
                        // The Translation entry holds pairs of a 16-bit language id and code page;
                        // only the first pair is used. Each is written as four hex digits, so
                        // language 0x0409 with code page 0x04B0 gives the block
                        // \StringFileInfo\040904B0\ followed by key.
                        short langId = Marshal.ReadInt16(intVal);
                        short charSet = Marshal.ReadInt16(intVal + Marshal.SizeOf(typeof(short)));
                        string acValue = @"\StringFileInfo\" + langId.ToString("X4") + charSet.ToString("X4") + @"\" + key;

                        if (VerQueryValue(byteValue, acValue, out intVal, out outputLen))
                        {
                            value = Marshal.PtrToStringAnsi(intVal);
                        }

                        if (string.IsNullOrEmpty(value))
                        {
                            // When the file's own translation yields nothing, three common US
                            // English blocks are tried in order and the first non-empty value is
                            // kept. The format puts the block in {1} and the key in {0}, giving
                            // for example \StringFileInfo\040904b0\CompanyName.
                            string[] windows_1252_values = { "040904b0", "040904e4", "04090000" };
                            foreach (string windows_1252_value in windows_1252_values)
                            {
                                if (VerQueryValue(byteValue, string.Format(@"\StringFileInfo\{1}\{0}", key, windows_1252_value), out intVal, out outputLen))
                                {
                                    value = Marshal.PtrToStringAnsi(intVal);
                                    if (!string.IsNullOrEmpty(value))
                                        break;
                                }
                            }
                        }
                    }
                }

                byteValue = null;
            }
            catch (Exception ex) { YBY.OB3.cBM("getPropertyFromFile | " + ex.Message); }

            return value;
        }
        #endregion "StartUp Functions for Registry Keys, StartUp Folders..."

        /// <summary>
        /// Routes removal by the item's location. Registry items go to RemoveRegistryItem,
        /// scheduled tasks to PPUd.QPUZ.iPUo with the task name, and folder items to
        /// RemoveStartupFolderItem with the item name and the vEOa() folder. Any other location, or
        /// an exception, returns false. The cached list is not changed, so callers rescan to see
        /// the result.
        /// </summary>
        public bool RemoveItem(WPyl.LPya.fEOe StartUpProgram)
        {
            try
            {
                if (StartUpProgram.DEOj() == WPyl.LPya.eScheduleLocation.Registry)
                {
                    return RemoveRegistryItem(StartUpProgram);
                }
                else if (StartUpProgram.DEOj() == WPyl.LPya.eScheduleLocation.TaskScheduler)
                {
                    bool bDeleted = false;
                    PPUd.QPUZ oAction = new PPUd.QPUZ();
                    bDeleted = oAction.iPUo(StartUpProgram.Item);

                    oAction = null;
                    return bDeleted;
                }
                else if (StartUpProgram.DEOj() == WPyl.LPya.eScheduleLocation.Path)
                {
                    return RemoveStartupFolderItem(StartUpProgram.Item, StartUpProgram.vEOa());
                }
            }
            catch (Exception ex) { YBY.OB3.cBM("RemoveItem" + ex.Message); }
            return false;
        }

        /// <summary>
        /// Only the result list is released. GetStartupInfo creates a new one, so an instance can
        /// still be scanned again after Dispose. Keys handed out by GetRegistryRoots are not
        /// tracked here.
        /// </summary>
        public void Dispose()
        {
            if (lstStartupPrograms != null)
                lstStartupPrograms.Clear();
            lstStartupPrograms = null;
        }

        /// <summary>
        /// Enables the backup and restore privileges on the current process token, which RegLoadKey
        /// needs. A privilege can only be enabled if the token already holds it, as an elevated
        /// administrator token does. Each outcome is written to the log.
        /// </summary>
        public static void AdjustPrivileges()
        {
            try
            {
                using (var handle = ProcessExtensions.GetAccessTokenHandle(Process.GetCurrentProcess(), TokenAccessRights.AdjustPrivileges | TokenAccessRights.Query))
                {
                    var result = ProcessExtensions.EnablePrivilege(handle, Privilege.Backup);
                    var aResult = ProcessExtensions.EnablePrivilege(handle, Privilege.Restore);
                    YBY.OB3.cBM(Privilege.Backup + " " + ProcessExtensions.GetPrivilegeState(handle, Privilege.Backup) + " " + result);
                    YBY.OB3.cBM(Privilege.Backup + " " + ProcessExtensions.GetPrivilegeState(handle, Privilege.Restore) + " " + aResult);

                }
            }
            catch (Exception ex) { YBY.OB3.cBM("adjustPriviledge | Exception |" + ex.Message); }
        }

        /// <summary>
        /// To Load UserRegistry Hives
        /// </summary>
        public static void LoadUserRegistryHive(string username, string key, string sCustomHivePath = null)
        {
            FileInfo fi;
            try
            {
                // Without a custom path, the hive file is looked for under Jvx.rvD.Qq1(), a users
                // folder and the user name, joined by gPkG.GPkA.yPf1. If the chosen file is
                // missing, whether custom or built, the Default profile's NTUSER.DAT under the
                // same root is mounted under the same key. A failure is logged only when both are
                // missing.
                if (string.IsNullOrEmpty(sCustomHivePath))
                    sCustomHivePath = gPkG.GPkA.yPf1(new string[] { Jvx.rvD.Qq1(), "users", username, @"NTUSER.DAT" });

                fi = new FileInfo(sCustomHivePath);
                if (fi.Exists)
                {
                    AdjustPrivileges();
                    // RegLoadKey fails, among other cases, when the file is already in use as a
                    // loaded hive, as the profile of a logged-on user is.
                    RegLoadKey(HKEY_USERS, key, sCustomHivePath);
                }
                else
                {
                    // Alternative Retrys:
                    string sHivePath = Path.Combine(Jvx.rvD.Qq1(), @"users\Default\NTUSER.DAT");
                    FileInfo fiTry = new FileInfo(sHivePath);
                    if (fiTry.Exists)
                    {
                        AdjustPrivileges();
                        RegLoadKey(HKEY_USERS, key, sHivePath);
                    }
                    else
                        YBY.OB3.cBM("loadUserRegistryHive | 2nd Attempt(Failure) : " + sHivePath);

                    sHivePath = null;
                    fiTry = null;
                }

                sCustomHivePath = null;
                fi = null;
            }
            catch (Exception ex) { YBY.OB3.cBM("loadUserRegistryHive | Exception |" + ex.Message); }
        }

        private void LoadProfileList()
        {
            // The list is created before the try so the finally block can always log its count,
            // which is 0 when the ProfileList key is missing or reading it throws. Each subkey
            // name is a profile SID.
            lstProfileKeys = new List<string>();
            RegistryKey hKey;

            try
            {
                hKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\ProfileList");
                if (hKey != null)
                {
                    var subkeys = hKey.GetSubKeyNames();

                    foreach (var subkey in subkeys)
                    {
                        lstProfileKeys.Add(subkey);
                    }
                }
                hKey = null;
            }
            catch (Exception ex) { YBY.OB3.cBM("loadStaticRegistryList() | Exception | " + ex.Message); }
            finally
            { YBY.OB3.cBM("Program.registryKeys Count: " + lstProfileKeys.Count); }
        }

        private string GetHivePath(string str_SID)
        {
            string reg_path = null;
            RegistryKey hKey;

            try
            {
                hKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\ProfileList");
                if (hKey != null)
                {
                    RegistryKey hiveKey = hKey.OpenSubKey(str_SID);

                    if (hiveKey != null)
                    {
                        // ProfileImagePath is usually an expandable string, and GetValue expands
                        // it; for example, %SystemDrive%\Users\name becomes C:\Users\name before
                        // NTUSER.DAT is added. A SID with no profile key gives null. A key without
                        // the value gives just NTUSER.DAT, since Convert.ToString(null) is empty.
                        reg_path = Path.Combine(Convert.ToString(hiveKey.GetValue("ProfileImagePath")), "NTUSER.DAT");
                        return reg_path;
                    }
                }
                hKey = null;
            }
            catch (Exception ex) { YBY.OB3.cBM("getHivePath() | Exception | " + ex.Message); }

            return reg_path;
        }

        /// <summary>
        /// Returns the LocalMachine root through the 64-bit view when sqa.Cq4.AqZ() is true, then
        /// LocalMachine through the 32-bit view, then CurrentUser under the name gPkG.GPkA.aPic.
        /// Both LocalMachine entries are named All Users, so the name alone does not tell them
        /// apart. The open keys pass to the caller.
        /// </summary>
        public List<RegistryRootItem> GetRegistryRoots()
        {
            List<RegistryRootItem> list = new List<RegistryRootItem>();
            if (sqa.Cq4.AqZ())
            {
                RegistryKey regKey = qPy9.SPyg.aPyj(RegistryHive.LocalMachine, qPy9.SPyg.RegistryHiveType.X64);
                RegistryRootItem item = new RegistryRootItem();
                item.Name = "All Users";
                item.Key = regKey;
                list.Add(item);
                item = null;
                regKey = null;
            }
            RegistryKey localKey = qPy9.SPyg.aPyj(RegistryHive.LocalMachine, qPy9.SPyg.RegistryHiveType.X86);
            RegistryRootItem item2 = new RegistryRootItem();
            item2.Name = "All Users";
            item2.Key = localKey;
            list.Add(item2);
            item2 = null;
            localKey = null;

            RegistryKey currentUserKey = Registry.CurrentUser;
            RegistryRootItem item3 = new RegistryRootItem();
            item3.Name = gPkG.GPkA.aPic;
            item3.Key = currentUserKey;
            list.Add(item3);
            item3 = null;
            currentUserKey = null;

            return list;
        }
    }
}
