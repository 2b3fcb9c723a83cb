/*
 * Queues file, folder and registry deletions for a native program that runs at the next boot. It
 * writes one command per line into a task file and registers that program in the Session Manager
 * registry key. InitializeNative must succeed before any command is queued: it picks the platform
 * DLL name, confirms the DLL is in the system folder, sets nativeTaskPath and rewrites the boot
 * registration. AddNativeEntry and DeleteKeyOrValueAtNextBoot both call it on every request, then
 * build command text (TaskAddElement with GetUniqueLocation, or ConvertRegistryPath) and pass it
 * to WriteTask. Failures are logged through helper.PC0 and reported as false instead of being
 * thrown.
 */
namespace BootTimeCleanup
{
    public class NativeCleaner
    {
        /// <summary>
        /// Kind of entry to remove; only the file and folder kinds are mapped to a command in
        /// TaskAddElement.
        /// </summary>
        public enum eNativeDeleteType
        {
            NATIVE_ENTRY_FILE = 1,
            NATIVE_ENTRY_FOLDER = 2,
            NATIVE_ENTRY_REG_VAL = 3,
            NATIVE_ENTRY_REG_KEY = 4,
        }

        /// <summary>
        /// Numbered 5 to 8 so its values never overlap eNativeDeleteType; only NATIVE_ACTION_DELETE
        /// produces a task.
        /// </summary>
        public enum eNativeDeleteAction
        {
            NATIVE_ACTION_DELETE = 5,
            NATIVE_ACTION_RENAME = 6,
            NATIVE_ACTION_CREATE = 7,
            NATIVE_ACTION_COPY = 8,
        }

        /// <summary>
        /// Both path fields start empty, so NativeDllExists and WriteTask see an empty name or path
        /// until InitializeNative runs.
        /// </summary>
        public NativeCleaner()
        {
            // Initial values.
            helper = new wCA.pCB();
            nativeDllName = string.Empty;
            nativeTaskPath = string.Empty;
            nativeEntries = new System.Collections.Generic.Dictionary<string, NativeCleaner.eNativeDeleteType>();
            nativeEntries = new System.Collections.Generic.Dictionary<string, NativeCleaner.eNativeDeleteType>();
        }

        // Checks that the native cleanup DLL exists in the system folder.
        public bool NativeDllExists()
        {
            var exists = false;
            // The file check sits between DisableRedirection and RevertRedirection so the revert
            // happens before the result is returned.
            EngineInterop.SystemCalls.DisableRedirection();
            var str = EngineInterop.SystemCalls.GetShellFolder(pee.pex.CSIDL.CSIDL_SYSTEM);
            str = System.IO.Path.Combine(str, nativeDllName);
            exists = System.IO.File.Exists(str);
            EngineInterop.SystemCalls.RevertRedirection();
            return exists;
        }

        public bool RebootPendingCheck()
        {
            try
            {
                // Returns false when the major version is 6 or higher and the revision is exactly
                // 3, and also when reading the version throws; every other case returns true.
                if (System.Environment.OSVersion.Version.Major >= 6 && System.Environment.OSVersion.Version.Revision == 3)
                {
                    return false;
                }
            }

            catch (System.Exception ex)
            {
                helper.PC0($"{this} - rebootPendingCheck {ex.Message}");
                return false;
            }

            return true;
        }

        // Sets the environment for the tool to run as expected and calculate path for Native.
        public bool InitializeNative()
        {
            var initialized = false;

            try
            {
                // A false result here ends initialization early, so neither the DLL check nor the
                // registry setup runs.
                if (!RebootPendingCheck())
                {
                    return false;
                }

                // The DLL name must match the process platform, because NativeDllExists looks for exactly this
                // file.
                if (EngineInterop.SystemCalls.GetPlatform() == pee.pex.Platform.X64)
                    nativeDllName = "NativeCleanup_x64.dll";
                else
                    nativeDllName = "NativeCleanup.dll";
                if (NativeDllExists())
                {
                    nativeTaskPath = GetNativeTaskPath(false);
                    // The boot registration is rewritten on every call. Mja and DeleteKeyOrValueAtNextBoot call bjo each
                    // time they run.
                    SetupRebootTask(nativeTaskPath, 0);
                    initialized = true;
                }
            }

            catch (System.Exception ex)
            {
                helper.PC0($"{this} - initializeNative {ex.Message}");
            }

            return initialized;
        }

        /// <summary>
        /// Each call repeats the full initialization, including the registry rewrite, before the
        /// single task is added; false means either initialization or the write failed.
        /// </summary>
        public bool AddNativeEntry(string entryName, string entryPath, NativeCleaner.eNativeDeleteType nativeDeleteType, NativeCleaner.eNativeDeleteAction nativeAction)
        {
            var added = false;

            try
            {
                if (InitializeNative())
                    added = TaskAddElement(entryName, entryPath, nativeDeleteType, nativeAction);
            }

            catch (System.Exception ex)
            {
                helper.PC0(ex.ToString());
            }

            return added;
        }

        // Makes sure the native working directory exists and returns the path to use.
        public string GetNativeTaskPath(bool afterReboot)
        {
            var path = string.Empty;
            
            // With afterReboot true the result is the quarantine folder itself; with false it is
            // an executable path inside a "Native" folder under the data path.
            if (afterReboot)
            {
                path = System.IO.Path.Combine(helper.GetDataPath(), cqVA.pqVB.QuarantineFolderName);
            }
            else
            {
                path = System.IO.Path.Combine(helper.GetDataPath(), "Native");
            }

            // The folder is created here, so callers can write into the returned path straight
            // away.
            if (!System.IO.Directory.Exists(path))
                System.IO.Directory.CreateDirectory(path);

            if (!afterReboot)
            {
                path = System.IO.Path.Combine(path, "AdwCleaner.exe");
            }

            // On x64 the lowercase "\native\" segment is swapped for "\native64\"; Replace is
            // case-sensitive, so only that exact spelling is changed.
            if (EngineInterop.SystemCalls.GetPlatform() == pee.pex.Platform.X64)
                path = path.Replace("\\native\\", "\\native64\\");

            return path;
        }

        /// <summary>
        /// Registers the native executable to run at the next boot and adds the cleanup module
        /// to the excluded known modules in the registry.
        /// </summary>
        public void SetupRebootTask(string executablePath, int fromRegistry)
        {
            try
            {
                var subkey = "SYSTEM\\CurrentControlSet\\Control\\Session Manager";

                // CreateSubKey pwns Access Denied checks, only execute IF the Key does not exist.
                Microsoft.Win32.RegistryKey subKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(subkey, true);
                if (subKey == null)
                    subKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(subkey);

                if (subKey != null)
                {
                    // The "\??\" prefix turns the Win32 path into an NT object path, the form a
                    // boot-time program is named by.
                    var value = $"\\??\\{executablePath}";
                    subKey.SetValue("BootExecute", (object) value, Microsoft.Win32.RegistryValueKind.String);
                    // The quarantine folder path, from GetNativeTaskPath(true), is written as the
                    // value data.
                    var afterRebootPath = $@"{GetNativeTaskPath(true)}";
                    subKey.SetValue("AllowProtectedRenames", (object) afterRebootPath,
                        Microsoft.Win32.RegistryValueKind.String);
                    subKey.Close();
                }
                else
                {
                    // Returning here skips the known-modules update, so it only runs after the
                    // boot values were written.
                    helper.PC0($"{this} - Native_setupRebootTask - Cannot set registy.");
                    return;
                }

                // Exclude the executable.
                var valueName = "ExcludeFromKnownModules";
                var valueData = "AdwCleanerSelfExec";
                Microsoft.Win32.RegistryKey regKey =
                    Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Session Manager",
                        true);

                if (regKey != null)
                {
                    // Test for existing keys and assure a value is inserted.
                    var arrayValue = System.Linq.Enumerable.ToList((string[]) regKey.GetValue(valueName) ?? new string[0]);
                    if (arrayValue.Count == 0)
                        arrayValue.Add(valueData);
                    // Matching uses the DLL name without ".dll", e.g. "NativeCleanup_x64", and
                    // looks for it as a case-sensitive substring of each entry.
                    var data = new ModuleNameMatcher {ModuleName = System.IO.Path.GetFileNameWithoutExtension(nativeDllName)};
                    // Trace with no existing value on x64: the list becomes [default], the module
                    // isn't found and is appended. On the next call it is found but is not first,
                    // so it is removed and reinserted, giving [NativeCleanup_x64, default]. A
                    // third call leaves the list unchanged.
                    if (string.IsNullOrEmpty(
                        System.Linq.Enumerable.FirstOrDefault(arrayValue, new System.Func<string, bool>(data.Matches))))
                    {
                        arrayValue.Add(data.ModuleName);
                    }
                    else if (arrayValue[0].ToLower() != data.ModuleName.ToLower())
                    {
                        arrayValue.Remove(data.ModuleName);
                        arrayValue.Insert(0, data.ModuleName);
                    }

                    // The whole list is written back as REG_MULTI_SZ, even when nothing changed.
                    regKey.SetValue(valueName, arrayValue.ToArray(), Microsoft.Win32.RegistryValueKind.MultiString);
                }
            }

            catch (System.Exception ex)
            {
                helper.PC0($"{this} - setupRebootTask {ex.Message}");
            }
        }

        /// <summary>
        /// Builds a task to remove an entry, first moving the data to a unique backup location.
        /// </summary>
        public bool TaskAddElement(string entryName, string entryPath, NativeCleaner.eNativeDeleteType nativeDeleteType, NativeCleaner.eNativeDeleteAction nativeAction)
        {
            var added = false;

            try
            {
                var command = string.Empty;
                var task = string.Empty;
                // Registry kinds leave command empty, so a delete request for them writes lines
                // that start with a space.
                switch (nativeDeleteType)
                {
                    case eNativeDeleteType.NATIVE_ENTRY_FILE:
                        command = "MoveFileEx";
                        break;

                    case eNativeDeleteType.NATIVE_ENTRY_FOLDER:
                        command = "DeleteDirectory";
                        break;

                    case eNativeDeleteType.NATIVE_ENTRY_REG_VAL:
                        break;

                    case eNativeDeleteType.NATIVE_ENTRY_REG_KEY:
                        break;
                }

                // Only NATIVE_ACTION_DELETE writes anything; the other actions leave added false.
                switch (nativeAction)
                {
                    case eNativeDeleteAction.NATIVE_ACTION_DELETE:
                        var backupLocation = string.Empty;
                        GetUniqueLocation(entryName, ref backupLocation, false);
                        // For a file, e.g. C:\a.txt, two lines are queued: MoveFileEx "C:\a.txt"
                        // "<backup>" and then MoveFileEx "C:\a.txt". A folder gets only
                        // DeleteDirectory "<path>".
                        if (nativeDeleteType != eNativeDeleteType.NATIVE_ENTRY_FOLDER)
                        {
                            task = $"{command} \"{entryPath}\" \"{backupLocation}\"";
                            WriteTask(task);
                        }

                        task = $"{command} \"{entryPath}\"";
                        // Only the result of this last write is returned; a failure of the backup
                        // line is logged inside WriteTask but not reported.
                        added = WriteTask(task);
                        break;

                    case eNativeDeleteAction.NATIVE_ACTION_RENAME:
                        break;

                    case eNativeDeleteAction.NATIVE_ACTION_CREATE:
                        break;

                    case eNativeDeleteAction.NATIVE_ACTION_COPY:
                        break;
                }
            }

            catch (System.Exception ex)
            {
                helper.PC0($"{this} - taskAddElement {ex.Message}");
            }

            return added;
        }

        public bool WriteTask(string task)
        {
            var result = false;
 
            try
            {
                // nativeTaskPath is filled lazily, so WriteTask also works when InitializeNative
                // never set it.
                if (string.IsNullOrEmpty(nativeTaskPath))
                    nativeTaskPath = GetNativeTaskPath(false);
                // Text goes to the task file as UTF-16 (Encoding.Unicode).
                helper.WriteTextInEncoding(task, nativeTaskPath, true, true, System.Text.Encoding.Unicode);
                result = true;
            }

            catch (System.Exception ex)
            {
                helper.PC0($"{this} - writeTask {ex.Message}");
            }

            return result;
        }

        /// <summary>
        /// backupLocation is only assigned on success; if an exception is thrown it keeps the
        /// caller's value and false is returned.
        /// </summary>
        public bool GetUniqueLocation(string entryName, ref string backupLocation, bool remediate)
        {
            var found = false;

            try
            {
                var name = entryName.ToString();
                // The per-entry folder is quarantine folder\entryName and is created if missing;
                // the backup name itself is not created as a file or folder.
                var location = System.IO.Path.Combine(helper.GetDataPath(), cqVA.pqVB.QuarantineFolderName);
                location = System.IO.Path.Combine(location, name);
                if (!remediate)
                    System.IO.Path.Combine(location, "Backup");
                else
                    System.IO.Path.Combine(location, "remediateBackup");
                if (!System.IO.Directory.Exists(location))
                    System.IO.Directory.CreateDirectory(location);
                var now = System.DateTime.Now;
                // The timestamp pattern has 14 digits and no colon, as a Windows file name
                // cannot hold one. It is repeated inside uniqueId together with a value from
                // helper.Vj1.Next().
                var timestamp = now.ToString("yyyyMMddHHmmss");
                var uniqueId = $"{timestamp}{helper.RandomGenerator.Next()}";
                // With a 14-digit timestamp T and random value 42 the name is "backup_T_T42", plus
                // "_remediateBackup" when remediate is true.
                name = string.Format("backup_{0}_{1}{2}", timestamp, uniqueId, remediate ? "_remediateBackup" : string.Empty);
                location = System.IO.Path.Combine(location, name);
                backupLocation = location;
                found = true;
            }

            catch (System.Exception ex)
            {
                helper.PC0($"{this} - nativeGetUniqueLocation {ex.Message}");
            }

            return found;
        }

        public bool DeleteKeyOrValueAtNextBoot(string registryPath)
        {
            var result = false;
            try
            {
                // Lowercasing first makes the later substring checks and ConvertRegistryPath
                // case-insensitive with respect to the input.
                registryPath = registryPath.ToLower();
                if (InitializeNative() == false)
                {
                    return false;
                }
                string nativeDeleteKeyType = "DeleteKey";
                string nativeDeleteValueType = "DeleteValueKey";
                // Paths that contain this executable name are skipped, and the method returns
                // false without writing a task.
                if (registryPath.IndexOf("_aswmbrremediate.exe") == -1)
                {
                    string[] arrayKeyPath = null;
                    arrayKeyPath = System.Text.RegularExpressions.Regex.Split(registryPath.ToLower(), "\\\\");
                    string keyAlt = string.Empty;
                    string keyMain = string.Empty;
                    string keyName = string.Empty;
                    // Only three or four segments set keyName. Any other count, or a path ending
                    // in a backslash such as "hklm\software\" (its last segment is empty), leads
                    // to a DeleteKey command.
                    if (arrayKeyPath.Length == 4)
                    {
                        keyAlt = arrayKeyPath[0];
                        keyMain = arrayKeyPath[1];
                        keyName = arrayKeyPath[2];
                    }
                    else if (arrayKeyPath.Length == 3)
                    {
                        keyAlt = arrayKeyPath[0];
                        keyMain = arrayKeyPath[1];
                        keyName = arrayKeyPath[2];
                    }
                    else if (arrayKeyPath.Length == 2)
                    {
                        keyAlt = arrayKeyPath[0];
                        keyMain = arrayKeyPath[1];
                    }
                    string rootKey = registryPath;
                    ConvertRegistryPath(ref rootKey);
                    string strCmd = string.Empty;
                    // Example: "hklm\software" has two segments, becomes "\\software", gets a
                    // trailing "\\" and is written as DeleteKey "\\software\\". TrimEnd first
                    // strips every trailing backslash so exactly two are appended.
                    if (string.IsNullOrEmpty(keyName))
                    {
                        if (rootKey.EndsWith("\\"))
                            rootKey = rootKey.TrimEnd('\\');
                        if (!rootKey.EndsWith(@"\\"))
                            rootKey = rootKey + @"\\";
                        strCmd = string.Format("{0} \"{1}\"", nativeDeleteKeyType, rootKey);
                    }
                    else
                    {
                        // Example: "hklm\software\foo" has three segments, becomes
                        // "\\software\foo" and is written as DeleteValueKey "\\software\foo" with
                        // any single trailing backslash removed.
                        if (rootKey.EndsWith(@"\"))
                            rootKey = rootKey.Remove(rootKey.Length - 1);
                        strCmd = string.Format("{0} \"{1}\"", nativeDeleteValueType, rootKey);
                    }
                    result = WriteTask(strCmd);
                }
            }

            catch (System.Exception ex)
            {
                helper.PC0($"{this} - NativeDeleteKeyOrValueAtNextBoot {ex.Message}");
            }

            return result;
        }

        /// <summary>
        /// The returned flag is true unless lowercasing or replacing throws;
        /// DeleteKeyOrValueAtNextBoot ignores it and uses the converted text either way.
        /// </summary>
        public bool ConvertRegistryPath(ref string registryPath)
        {
            var result = false;

            try
            {
                registryPath = registryPath.ToLower();
                // Strips a "key_" prefix from any segment, e.g. "hklm\key_software" becomes
                // "hklm\software" before the hive is replaced.
                registryPath = registryPath.Replace(@"\key_", @"\");
                // The "hklm\" form is checked first; the "\registry\machine\" form is only
                // replaced when "hklm\" is absent, and both become a leading "\\".
                if (registryPath.IndexOf("hklm\\") != -1)
                {
                    registryPath = registryPath.Replace("hklm\\", @"\\");
                }
                else if (registryPath.IndexOf(@"\registry\machine\") != -1)
                {
                    registryPath = registryPath.Replace(@"\registry\machine\", @"\\");
                }

                result = true;
            }

            catch (System.Exception ex)
            {
                result = false;
                helper.PC0($"{this} - NativeConvertRegistryPath {ex.Message}");
            }

            return result;
        }

        /// <summary>
        /// Used for logging (PC0), the data path, writing the task file and the random part of
        /// backup names.
        /// </summary>
        wCA.pCB helper;
        string nativeDllName;
        /// <summary>
        /// Task file that WriteTask writes every command line into; set by InitializeNative or
        /// lazily by WriteTask.
        /// </summary>
        string nativeTaskPath;
        System.Collections.Generic.Dictionary<string, eNativeDeleteType> nativeEntries;
        /// <summary>
        /// Predicate for FirstOrDefault in SetupRebootTask; a null list entry would throw here and
        /// be logged by that method's catch.
        /// </summary>
        sealed class ModuleNameMatcher
        {
            public string ModuleName;
            internal bool Matches(string x)
            {
                return x.Contains(ModuleName);
            }
        }
    }
}
