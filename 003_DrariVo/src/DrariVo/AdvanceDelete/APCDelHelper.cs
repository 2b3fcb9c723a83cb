/*
 * Queues files, folders and registry entries to be removed at the next boot by a native executable
 * that runs before the system fully starts. VerifyNativeCompatibility picks the 32- or 64-bit
 * executable name and checks that it exists in the system directory. If it does, it fixes the
 * input-file path and registers that path, the backup path and a BootExecute entry in the
 * registry. Each request is formatted as a prefixed, pipe-separated line and appended to the
 * nativeapp.in file. nativeAppName and nativeInFile are the shared state, so the compatibility
 * check must run before SetNativeAppManaged reads the name.
 */
using AqsZ;
using pee;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using wCA;
using wkC;
using Xceed.Compression;
using Xceed.FileSystem;
using Xceed.Zip;

namespace DrariVo.AdvanceDelete
{
    public class APCDelHelper
    {
        /// <summary>
        /// Supplies the data directory, the text append used for the input file, the random numbers
        /// for backup names and PC0, which every catch block logs to.
        /// </summary>
        private pCB utility;
        /// <summary>
        /// Stays empty until VerifyNativeCompatibility sets it, and both VerifyNativeAppExistence
        /// and SetNativeAppManaged read it.
        /// </summary>
        private string nativeAppName;
        /// <summary>
        /// Full path of nativeapp.in; AddtoNativeDelete fills it in itself if no compatibility
        /// check has set it yet.
        /// </summary>
        private string nativeInFile;
        private Dictionary<string, eNativeDeleteType> nativeEntries;
        /*
        *=========================================================================
        *   Constructor
        *=========================================================================
        */
        #region CONSTRUCTOR
        public APCDelHelper()
        {
            utility = new pCB();
            nativeAppName = string.Empty;
            nativeInFile = string.Empty;
            nativeEntries = new Dictionary<string, eNativeDeleteType>();

            nativeEntries = new Dictionary<string, eNativeDeleteType>();

        }
        #endregion
        #region VerifyNativeAppExistence
        /// <summary>
        /// Joins the system directory returned by LqsN.wqs2 with nativeAppName and tests for the
        /// file. With an empty name the combined path is the directory itself, and File.Exists
        /// returns false for directories. The LqsN redirection calls bracket only the lookup, and
        /// the second one runs before returning.
        /// </summary>
        public bool VerifyNativeAppExistence()
        {
            /*
             *====================================================================
             * begin
             *====================================================================
            */
            bool Rsult = false;
            LqsN.DisableFsRedirection();
            string nativeAppPath = LqsN.wqs2(pex.CSIDL.CSIDL_SYSTEM);
            nativeAppPath = System.IO.Path.Combine(nativeAppPath, nativeAppName);

            Rsult = File.Exists(nativeAppPath);

            LqsN.RevertFsRedirection();
            return Rsult;
        }
        #endregion
        #region IsOSNativeEnabled
        public bool IsOSNativeEnabled()
        {
            /*
            *====================================================================
            * begin
            *====================================================================
            */
            bool Rsult = false;
            try
            {
                // Returns false only when the major version is at least 6 and the revision is
                // exactly 3. For example, 6.1.7601.0 gives true because its revision is 0, and
                // 5.1.2600.3 gives true because its major version is 5.
                Rsult = !((Environment.OSVersion.Version.Major >= 6) && (Environment.OSVersion.Version.Revision == 3));
            }
            catch (Exception ErrMsg)
            {
                utility.PC0(string.Format("{0}|IsOSNativeEnabled()|Error:{1}", this, ErrMsg.Message));
                Rsult = false;
            }
            return Rsult;
        }
        #endregion

        #region VerifyNativeCompatibility
        /// <summary>
        /// Runs on every AddNativeDeleteEntry and HandleRegistryDelete call, so the registry
        /// registration is rewritten each time. It returns true whenever the executable exists,
        /// even if SetNativeAppManaged logged an error, because that method swallows its own
        /// exceptions.
        /// </summary>
        public bool VerifyNativeCompatibility()
        {
            /*
            *====================================================================
            * begin
            *====================================================================
            */
            bool Result = false;

            try
            {

                if (IsOSNativeEnabled() == false)
                {
                    // Returns before nativeAppName is set, so the name keeps whatever value an
                    // earlier call gave it.
                    return false;
                }

          
                if (LqsN.rqsn() == pex.Platform.X64)
                {
                    nativeAppName = "apcnative64.exe";
                }
                else
                {
                    nativeAppName = "apcnative32.exe";
                }


                if (VerifyNativeAppExistence())
                {
                    nativeInFile = GetNativePath(false);
                    SetNativeAppManaged(nativeInFile, 0);
                    Result = true;
                }
            }
            catch (Exception ErrMsg)
            {
                utility.PC0(string.Format("{0}|VerifyNativeCompatibility()|Error:{1}", this, ErrMsg.Message));
            }
            return Result;
        }
        #endregion
        /// <summary>
        /// Gates each request on a fresh compatibility check and returns false without writing
        /// anything when the check fails.
        /// </summary>
        public bool AddNativeDeleteEntry(string scanId, string entryPath, eNativeDeleteType deleteType, eNativeDeleteAction deleteAction)
        {
            bool Result = false;
            try
            {
                if (VerifyNativeCompatibility() == true)
                {
                    Result = AddFileToDeleteOnReboot(scanId, entryPath, deleteType, deleteAction);
                }
               
            }
            catch (Exception ErrMsg)
            {
                utility.PC0(ErrMsg.ToString());
            }
            return Result;
        }
        #region PathConversions

        /// <summary>
        /// With isBackupDir true it returns the backup directory. Otherwise it returns the
        /// nativeapp.in path inside a "native" folder under the data path. Either way the directory
        /// is created first, so the input file's parent always exists.
        /// </summary>
        public string GetNativePath(bool isBackupDir)
        {
            /*
            *====================================================================
            * begin
            *====================================================================
            */
            string ErrMsg = string.Empty;
            if (isBackupDir)
            {
                ErrMsg = Path.Combine(utility.GetDataPath(), gk2.BootDeleteBackupFolder);
            }
            else
            {
                ErrMsg = Path.Combine(utility.GetDataPath(), "native");
            }
            if (!Directory.Exists(ErrMsg)) { Directory.CreateDirectory(ErrMsg); }
            if (isBackupDir != true)
            {
                ErrMsg = Path.Combine(ErrMsg, "nativeapp.in");
            }
            if (LqsN.rqsn() == pex.Platform.X64)
            {
                // string.Replace is case-sensitive, so only the exact lowercase "system32" is
                // swapped; "System32" in the path stays unchanged.
                ErrMsg = ErrMsg.Replace("system32", "SysWOW64");
            }

            return ErrMsg;
        }
        #endregion
        #region SetNativeAppManaged
        /// <summary>
        /// Writes two string values under HKLM\System\&lt;BootHelperKeyName&gt;, then makes sure
        /// the executable's name is the first BootExecute entry. scanType plays no part in what is
        /// written.
        /// </summary>
        public void SetNativeAppManaged(string inFilePath, int scanType)
        {
            /*
            *====================================================================
            * begin
            *====================================================================
            */
            try
            {

                string activeKeyPath = "System\\" + gk2.BootHelperKeyName;
                var activeKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(activeKeyPath, true);
                // CreateSubKey is used only when the key cannot be opened, and both calls need
                // write access to HKLM.
                if (activeKey == null) { activeKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(activeKeyPath); }
                if (activeKey != null)
                {
                    // The \??\ prefix turns a Win32 path into an NT object-manager path. For
                    // example, C:\data\native\nativeapp.in becomes
                    // \??\C:\data\native\nativeapp.in.
                    var inFileValue = string.Format("\\??\\{0}", inFilePath);
                    activeKey.SetValue("InfilePath", inFileValue, Microsoft.Win32.RegistryValueKind.String);
                    var backupValue = string.Format("\\??\\{0}", GetNativePath(true));
                    activeKey.SetValue("BackupPath", backupValue, Microsoft.Win32.RegistryValueKind.String);
                    activeKey.Close();
                }
                else
                {
                    utility.PC0(string.Format("{0}|SetNativeAppManaged()|Error:{1}", this, "unable to write backup path skipping"));
                    return;
                }

                var bootExecuteName = "BootExecute";
                var defaultBootEntry = "autocheck autochk *";
                var sessionManagerKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Session Manager", true);
                if (sessionManagerKey != null)
                {
                    // If BootExecute is missing, GetValue returns null and the query throws. The
                    // outer catch then logs the error, and the InfilePath and BackupPath values
                    // already written stay in place.
                    var bootExecQuery = from BootExecList in (string[])sessionManagerKey.GetValue(bootExecuteName) select BootExecList;

                    var bootEntries = bootExecQuery.ToList<string>();
                    // An empty list gets the default autocheck line, so adding the helper never
                    // leaves autochk as the only casualty of an empty value.
                    if (bootEntries.Count == 0)
                    {
                        /*add this so support entry exists in the boot*/
                        bootEntries.Add(defaultBootEntry);
                    }
                    BootEntryMatcher matcher = new BootEntryMatcher();
                    // The entry is the bare file name, for example "apcnative64" for
                    // apcnative64.exe.
                    matcher.EntryName = Path.GetFileNameWithoutExtension(nativeAppName);

                    // Matching uses a case-sensitive substring test, so a line such as
                    // "apcnative64 /x" also counts as an existing entry.
                    var existingEntry = bootEntries.FirstOrDefault(matcher.Matches);

                    if (string.IsNullOrEmpty(existingEntry))
                    {

                        bootEntries.Add(matcher.EntryName);
                    }
                    else
                    {
                        // Moves the bare name to the front, for example ["autocheck autochk *",
                        // "apcnative64"] becomes ["apcnative64", "autocheck autochk *"]. Remove
                        // drops only an element exactly equal to the bare name, so an entry found
                        // by substring that carries extra text stays where it is alongside the
                        // inserted one.
                        if (bootEntries[0].ToLower() != matcher.EntryName.ToLower())
                        {
                            bootEntries.Remove(matcher.EntryName);
                            var firstIndex = 0;
                            bootEntries.Insert(firstIndex, matcher.EntryName);
                        }
                    }
                    // The list is written back as REG_MULTI_SZ, which BootExecute requires.
                    sessionManagerKey.SetValue(bootExecuteName, bootEntries.ToArray(), Microsoft.Win32.RegistryValueKind.MultiString);
                }
            }
            catch (Exception ErrMsg)
            {
                utility.PC0(string.Format("{0}|SetNativeAppManaged()|Error:{1}",this,
                    ErrMsg.Message));
            }
        }
        #endregion
        #region AddFileToDeleteOnReboot
        /// <summary>
        /// Only NATIVE_ACTION_DELETE produces output; every other action returns false. A file
        /// produces two lines, a copy to a fresh backup path and then a delete. For example,
        /// C:\x\a.dll gives "file:\??\C:\x\a.dll|^copy^|\??\&lt;backup&gt;" followed by
        /// "file:\??\C:\x\a.dll|^delete^|". A folder gets only the delete line, and registry types
        /// get no prefix here.
        /// </summary>
        public bool AddFileToDeleteOnReboot(string scanId, string entryPath, eNativeDeleteType deleteType, eNativeDeleteAction deleteAction)
        {
            /*
            *====================================================================
            * begin
            *====================================================================
            */
            bool Result = false;
            try
            {

                string entryPrefix=string.Empty,dirPath = string.Empty;
                switch (deleteType)
                {
                    case eNativeDeleteType.NATIVE_ENTRY_FILE:
                        entryPrefix = "file:\\??\\";
                        break;
                    case eNativeDeleteType.NATIVE_ENTRY_FOLDER:
                        entryPrefix = "dir:\\??\\";
                        break;
                    case eNativeDeleteType.NATIVE_ENTRY_REG_KEY:
                        break;
                    case eNativeDeleteType.NATIVE_ENTRY_REG_VAL:
                        break;
                }
                switch (deleteAction) 
                {
                    case eNativeDeleteAction.NATIVE_ACTION_CREATE:
                        break;
                    case eNativeDeleteAction.NATIVE_ACTION_COPY:
                        break;
                    case eNativeDeleteAction.NATIVE_ACTION_DELETE:
                        string BackupPath = string.Empty;
                        // The return value is not checked, so if this fails BackupPath stays
                        // empty. The scan folder is created even for folder entries, which never
                        // use the path.
                        GetBackupPath(scanId, ref BackupPath, false);
                        if (deleteType != eNativeDeleteType.NATIVE_ENTRY_FOLDER)
                        {
                            dirPath = string.Format("{0}{1}|{2}|{3}", entryPrefix, entryPath, "^copy^", "\\??\\" + BackupPath);
                            AddtoNativeDelete(dirPath);
                        }
                        dirPath = string.Format("{0}{1}|{2}|", entryPrefix, entryPath, "^delete^");
                        // Result reflects only the delete line; the result of the copy append is
                        // discarded.
                        Result = AddtoNativeDelete(dirPath);
                        break;
                    case eNativeDeleteAction.NATIVE_ACTION_RENAME:
                        break;
                }
            }
            catch (Exception ErrMsg)
            {
                utility.PC0(string.Format("{0}|AddFileToDeleteOnReboot()|Error:{1}", this,ErrMsg.Message)); 
            }
            return Result;
        }
        #endregion
        #region AddtoNativeDelete
        /// <summary>
        /// Appends one entry to the input file in UTF-16 (Encoding.Unicode). It returns false only
        /// if the path lookup or the write throws.
        /// </summary>
        public bool AddtoNativeDelete(string nativeEntry)
        {
            bool Result = false;
            try
            {
                if (string.IsNullOrEmpty(nativeInFile)) { nativeInFile = GetNativePath(false); }
                /*
                *====================================================================
                * append the text to file for native app to handle.
                *====================================================================
                */
                utility.WriteTextInEncoding(nativeEntry, nativeInFile, true, true, Encoding.Unicode);
                Result = true;
            }
            catch (Exception ErrMsg)
            {
                utility.PC0(string.Format("{0}|AddtoNativeDelete()|Error:{1}", this,ErrMsg.Message));
            }
            return Result;
        }
        #endregion
        #region GetBackupPath
        /// <summary>
        /// Builds
        /// &lt;data&gt;\&lt;BootDeleteBackupFolder&gt;\&lt;scanId&gt;\&lt;stamp&gt;_&lt;stamp&gt;&lt;random&gt;.saf,
        /// or .sar for registry backups. Only the scan folder is created; the backup file itself is
        /// not. A null scanId throws on ToString, which is caught, and the method returns false.
        /// </summary>
        public bool GetBackupPath(string scanId, ref string backupPath, bool isRegistry)
        {
            /*
            *====================================================================
            * begin
            *====================================================================
            */
            bool Result = false;
            try
            {
                /*
                *====================================================================
                * Get systemtime and set is as folder name
                *====================================================================
                */
                string FEScanID = scanId.ToString();
                string backupDir = Path.Combine(utility.GetDataPath(), gk2.BootDeleteBackupFolder);
                backupDir = Path.Combine(backupDir, FEScanID);
                if (!Directory.Exists(backupDir)) { Directory.CreateDirectory(backupDir); }
                var now = DateTime.Now;
                // hh is the 12-hour clock, so 02:00 and 14:00 produce the same "02". The random
                // suffix is what separates names created within the same second.
                string timeStamp = now.ToString("dd_MM_yy_hh_mm_ss");
                string uniquePart = timeStamp +utility.RandomGenerator.Next();
                FEScanID = string.Format("{0}_{1}.{2}", timeStamp, uniquePart,
                    ((isRegistry) == false) ? "saf" : "sar");
                backupDir = Path.Combine(backupDir, FEScanID);
                backupPath = backupDir;
                Result = true;
            }
            catch (Exception ErrMsg)
            {
                utility.PC0(string.Format("{0}|GetBackupPath()|Error:{1}", this,ErrMsg.Message));

            }
            return Result;
        }
        #endregion
        #region HandleRegistryDelete
        /// <summary>
        /// Converts a ^~^-separated registry entry into a regkey or regval line for the native
        /// executable. Anything under hkey_current_user is skipped and returns false. A null entry
        /// throws on ToLower, is caught, and also returns false.
        /// </summary>
        public bool HandleRegistryDelete(string registryEntry)
        {
            /*
            *====================================================================
            * Hkey_current_user can't be deleted at niether of boot
            * Therefore return false by default..
            * 
            *====================================================================
            */
            bool Result=false;
            try
            {

                // ToLower never returns null, so this test only lowercases the entry for all the
                // checks that follow.
                if ((registryEntry = registryEntry.ToLower()) != null)
                {
                    if (VerifyNativeCompatibility() == false) { return false; }
                    var CWal = "regkey:\\REGISTRY\\";
                    var CRedVal = "regval:\\REGISTRY\\";
                    if (registryEntry.IndexOf("hkey_current_user") == -1)
                    {
                        string[] entryParts = null;
                        // The carets are escaped because ^ is a regex anchor, so the pattern
                        // splits on the literal text "^~^".
                        entryParts = Regex.Split(registryEntry.ToLower(), "\\^~\\^");

                        string rootKey = string.Empty;
                        string keyPath = string.Empty;
                        string valueName = string.Empty;
                        // Two parts mean a key, and three or four parts take the value name from
                        // index 2. An entry with no separator leaves valueName empty and is
                        // treated as a key delete.
                        if (entryParts.Length == 4)
                        {
                            rootKey = entryParts[0];
                            keyPath = entryParts[1];
                            valueName = entryParts[2];
                        }
                        else if (entryParts.Length == 3)
                        {
                            rootKey = entryParts[0];
                            keyPath = entryParts[1];
                            valueName = entryParts[2];

                        }
                        else if (entryParts.Length == 2)
                        {
                            rootKey = entryParts[0];
                            keyPath = entryParts[1];
                        }


                        string nativePath = registryEntry;
                        MakeNativeCompatibleEntry(ref nativePath);
                        string nativeEntry = string.Empty;

                        if (string.IsNullOrEmpty(valueName))
                        {
                            //this is a reg key delete
                            if (nativePath.EndsWith(@"\\"))
                            {
                                // A key path ends with exactly one backslash. For example,
                                // "hkey_local_machine^~^software\foo" becomes
                                // "regkey:\REGISTRY\MACHINE\software\foo\|^delete^|".
                                nativePath = nativePath.Remove(nativePath.Length - 2);
                            }
                            if (!nativePath.EndsWith(@"\"))
                            {
                                nativePath = nativePath + @"\";
                            }
                            nativeEntry = string.Format("{0}{1}|{2}|", CWal, nativePath, "^delete^");
                        }
                        else
                        {
                            //this is a reg value delete
                            if (nativePath.EndsWith(@"\"))
                            {
                                // A value path has no trailing backslash. For example,
                                // "hkey_local_machine^~^software\foo^~^bar" gives
                                // "regval:\REGISTRY\MACHINE\software\foo\bar|^delete^|".
                                nativePath = nativePath.Remove(nativePath.Length - 1);
                            }
                            nativeEntry = string.Format("{0}{1}|{2}|", CRedVal, nativePath, "^delete^");
                        }
                        Result = AddtoNativeDelete(nativeEntry);
                    }
                }
            }
            catch (Exception ErrMsg)
            {
                utility.PC0(string.Format("{0}|GetBackupPath()|Error:{1}", this,ErrMsg.Message));

            }
            return Result;
        }
        #endregion

        #region MakeNativeCompatibleEntry
        /// <summary>
        /// Lowercases the path, turns each ^~^ into a backslash and maps the root to its \REGISTRY
        /// form. Only the first matching root is mapped, because the checks are else-if. Other
        /// hives stay lowercase and unmapped, and the inserted "MACHINE" text keeps its capitals.
        /// It returns false only when an exception occurs, such as on null input.
        /// </summary>
        public bool MakeNativeCompatibleEntry(ref string registryPath)
        {
            /*
            *====================================================================
            * begin
            *====================================================================
            */
            bool Result = false;
            try
            {

                if ((registryPath = registryPath.ToLower()) != null)
                {
                    registryPath = registryPath.Replace("^~^", @"\");
                    if (registryPath.IndexOf("hkey_classes_root") != -1)
                    {
                        registryPath = registryPath.Replace("hkey_classes_root", @"MACHINE\Software\Classes");
                    }
                    else if (registryPath.IndexOf("hkey_local_machine") != -1)
                    {
                        registryPath = registryPath.Replace("hkey_local_machine", "MACHINE");
                    }
                    Result = true;
                }
            }
            catch (Exception ErrMsg)
            {
                Result = false;
                utility.PC0(string.Format("{0}|MakeNativeCompatibleEntry()|Error:{1}", this,ErrMsg.Message));

            }
            return Result;
        }
        #endregion

        #region DataStructures
        /// <summary>
        /// Carries EntryName into the FirstOrDefault predicate. The Contains test is case-sensitive
        /// and throws if EntryName is null.
        /// </summary>
        private sealed class BootEntryMatcher
        {
            public string EntryName;

            internal bool Matches(string x)
            {
                return x.Contains(EntryName);
            }
        }
        /// <summary>
        /// Values run 5, 6, 7 and 8 in order from DELETE to COPY, and AddFileToDeleteOnReboot acts
        /// only on DELETE.
        /// </summary>
        public enum eNativeDeleteAction
        {
            NATIVE_ACTION_DELETE = 5,
            NATIVE_ACTION_RENAME,
            NATIVE_ACTION_CREATE,
            NATIVE_ACTION_COPY
        }
        /// <summary>
        /// Values run 1 to 4. Only FILE and FOLDER get a prefix in AddFileToDeleteOnReboot, while
        /// registry entries are formatted by HandleRegistryDelete.
        /// </summary>
        public enum eNativeDeleteType
        {
            NATIVE_ENTRY_FILE = 1,
            NATIVE_ENTRY_FOLDER,
            NATIVE_ENTRY_REG_VAL,
            NATIVE_ENTRY_REG_KEY
        }

        #endregion
    }
}
