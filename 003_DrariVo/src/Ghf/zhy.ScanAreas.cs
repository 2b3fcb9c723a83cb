using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Data;
using Xceed.Zip;
using Xceed.FileSystem;
using System.Diagnostics;
using System.Security;
using System.Security.Principal;
using System.Security.Permissions;
using Microsoft.Win32;
using System.ComponentModel;
using System.Threading;
using System.Windows.Interop;
using System.Security.Cryptography;

namespace MalwareScan
{
    public partial class zhy
    {
        #region Public Functions
        /// <summary>
        /// Initializes the spyware db.
        /// </summary>
        public void InitializeSpywareDatabase()
        {
            try
            {
                // Existing collections are cleared in place rather than replaced, so anything
                // holding a reference to them sees the new contents.
                if (this.g1A == null)
                {
                    this.g1A = new Dictionary<string, zhy.fEww>();
                }
                else
                {
                    this.g1A.Clear();
                }
                if (this.DAU == null)
                {
                    this.DAU = new List<SpywareDefinitions.SpywareMasterEntry>();
                }
                else
                {
                    this.DAU.Clear();
                }
                GtQ.OpenDatabase(DatabaseFiles.DatabaseLocation.GetDatabaseFile(pee.pex.eDbType.Spyware));
                DataSet dataSet = GtQ.SelectData("select distinct I,N,C,L from spywaremaster");
                for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
                {
                    SpywareDefinitions.SpywareMasterEntry spyware = new SpywareDefinitions.SpywareMasterEntry();
                    spyware.SetId(Convert.ToUInt32(dataSet.Tables[0].Rows[i]["I"]));
                    spyware.ThreatLevel = Convert.ToInt16(dataSet.Tables[0].Rows[i]["L"]);
                    spyware.Category = Convert.ToInt16(dataSet.Tables[0].Rows[i]["C"]);
                    spyware.SetName(ltt.BKs(Convert.ToString(dataSet.Tables[0].Rows[i]["N"])));
                    this.DAU.Add(spyware);
                }
                dataSet.Clear();
                dataSet.Dispose();
            }
            catch (Exception ex)
            {
                ltt.nKb("InitializeSpywareDetails() | " + ex.Message);
            }
        }
        /// <summary>
        /// Initializes the cookie DB scan.
        /// </summary>
        public bool InitializeCookieScan()
        {
            // If the first loader fails, the second is tried, and when it succeeds its result is
            // passed to Atf.eYN. If both fail, the cookie scan does not run and false is returned.
            if (!Atf.aYc<hxy.oxb<string>>(ref this.WAb, pee.pex.eDbType.Cookies, this.vGw))
            {
                if (dt7.TD1<string>(ref this.WAb, pee.pex.eDbType.Cookies))
                {
                    Atf.eYN<hxy.oxb<string>>(ref this.WAb, pee.pex.eDbType.Cookies);
                }
                else
                {
                    return false;
                }
            }
            this.ScanCookies();
            // The cookie collection is released after the scan, so every call loads it again.
            this.WAb.Clear();
            this.WAb = null;
            GC.Collect();
            return true;
        }
        /// <summary>
        /// Initializes the file system scan for file content.
        /// </summary>
        public bool InitializeFileScan()
        {
            // All four databases must load, in this order. The first failure returns false and
            // leaves the ones already loaded in their fields until MvZ clears them.
            if (!Atf.aYc<hxy.oxb<ulong>>(ref this.Ktz, pee.pex.eDbType.FilePaths, this.vGw))
            {
                if (dt7.TD1<ulong>(ref this.Ktz, pee.pex.eDbType.FilePaths))
                {
                    Atf.eYN<hxy.oxb<ulong>>(ref this.Ktz, pee.pex.eDbType.FilePaths);
                }
                else
                {
                    return false;
                }
            }
            if (!Atf.aYc<hxy.oxb<ulong>>(ref this.KAE, pee.pex.eDbType.Folders, this.vGw))
            {
                if (dt7.TD1<ulong>(ref this.KAE, pee.pex.eDbType.Folders))
                {
                    Atf.eYN<hxy.oxb<ulong>>(ref this.KAE, pee.pex.eDbType.Folders);
                }
                else
                {
                    return false;
                }
            }
            if (!Atf.aYc<hxy.oxb<ulong>>(ref this.nAW, pee.pex.eDbType.Md5, this.vGw))
            {
                if (dt7.TD1<ulong>(ref this.nAW, pee.pex.eDbType.Md5))
                {
                    Atf.eYN<hxy.oxb<ulong>>(ref this.nAW, pee.pex.eDbType.Md5);
                }
                else
                {
                    return false;
                }
            }
            if (!Atf.aYc<hxy.oxb<ulong>>(ref this.FAP, pee.pex.eDbType.FileSignature, this.vGw))
            {
                if (dt7.TD1<ulong>(ref this.FAP, pee.pex.eDbType.FileSignature))
                {
                    Atf.eYN<hxy.oxb<ulong>>(ref this.FAP, pee.pex.eDbType.FileSignature);
                }
                else
                {
                    return false;
                }
            }
            // The results of these three loads are not checked, so a failure does not stop the
            // scan and the list keeps its previous value.
            this.eHF<ulong>(pee.pex.eDbType.DigSign, ref this.hAT);
            this.eHF<ulong>(pee.pex.eDbType.SetupSign, ref this.hAI);
            this.eHF<string>(pee.pex.eDbType.StrSetupSign, ref this.bAr);
            // The scanner globals receive the same list instances as hAI and bAr, not copies, so
            // clearing either side clears both.
            ScanDll.cGlobal.lsSetupSignatures = this.hAI;
            ScanDll.cGlobal.lsSetupStrings = this.bAr;
            ScanDll.cGlobal.nMaxFileSize = wkC.gk2.MaxHashFileSize;
            ScanDll.cGlobal.LogPath = wkC.gk2.GetScanLogFolder();
            ScanDll.cGlobal.UnpackerExePath = Path.Combine(EngineSupport.M0N.GetProgramFolder(), "clamunpack\\clamscan.exe");
            ScanDll.cGlobal.ExtractionPath = ltt.GetUnpackFolder();
            // CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(ScanDll.cGlobal.ExtractionPath))
            {
                Directory.CreateDirectory(ScanDll.cGlobal.ExtractionPath);
            }
            GC.Collect();
            return true;
        }
        /// <summary>
        /// Gets the list from generic collection.
        /// </summary>
        /// <typeparam name="T">The generic type.</typeparam>
        /// <param name="dbType">Type of the db.</param>
        /// <param name="lsData">The generic collection.</param>
        public bool eHF<T>(pee.pex.eDbType dbType, ref List<T> lsData)
        {
            bool result = false;
            try
            {
                // The loaded collection stays local and is dropped once its items are copied into
                // lsData.
                ICollection<hxy.oxb<T>> collection = null;
                if (!Atf.aYc<hxy.oxb<T>>(ref collection, dbType, this.vGw))
                {
                    if (dt7.TD1<T>(ref collection, dbType))
                    {
                        Atf.eYN<hxy.oxb<T>>(ref collection, dbType);
                    }
                    else
                    {
                        return false;
                    }
                }
                // Only the first element of the loaded collection is used. An empty collection
                // makes FirstOrDefault return null, the call throws, the catch logs it and false
                // is returned with lsData unchanged.
                lsData = new List<T>(collection.FirstOrDefault<hxy.oxb<T>>().YxI());
                collection = null;
                result = true;
            }
            catch (Exception ex)
            {
                ltt.nKb("GetListfromGenericCollection() | " + ex.Message);
            }
            return result;
        }
        /// <summary>
        /// Initializes the memory scan.
        /// </summary>
        public bool InitializeMemoryScan()
        {
            GC.Collect();
            // True is returned whether or not the memory scan runs; it runs only while hG8 is
            // unset.
            if (!this.hG8)
            {
                this.ScanMemory();
            }
            return true;
        }
        // This function is the entry point for inspecting the selected paths;
        // it skips excluded paths and calls the appropriate function
        // either for file or folder
        public bool iH9()
        {
            try
            {
                GC.Collect();
                if (this.hG8)
                {
                    return true;
                }
                this.cHq(vqdk.IqdW.LoadString("IDS_SCN_FILE"), true, string.Empty, pee.pex.eScanArea.FileSystem, 0);
                // isSystem is true only for a path under the system folder whose aEWl turned the
                // redirection off; bEW6 then turns it back on after that path, scanned or ignored.
                bool isSystem = false;
                for (int i = 0; i < this.oG6.Length; i++)
                {
                    string systemRoot = EngineInterop.SystemCalls.GetShellFolder(pee.pex.CSIDL.CSIDL_SYSTEM).ToLower();
                    isSystem = false;
                    if (this.oG6[i].StartsWith(systemRoot))
                    {
                        isSystem = EngineInterop.SystemCalls.DisableRedirection();
                    }
                    // A trailing backslash is dropped so that a folder gives the same lookup key
                    // with or without it. A drive root keeps its slash: "C:\temp\" becomes
                    // "C:\temp", but "C:\" stays as it is.
                    if (this.oG6[i].EndsWith("\\") && !this.oG6[i].EndsWith(":\\"))
                    {
                        this.oG6[i] = this.oG6[i].Substring(0, this.oG6[i].Length - 1);
                    }
                    // BinarySearch needs eGD and zGH sorted and holding lowercase entries. A
                    // negative result means the path is in neither list, and only then is it
                    // scanned.
                    if (this.eGD.BinarySearch(this.oG6[i].ToLower()) <= -1 && this.zGH.BinarySearch(this.oG6[i].ToLower()) <= -1)
                    {
                        // CustomScan logs the path and skips it when vHi returns true.
                        // SingleFileScan always treats the path as a file, and ContextMenuScan
                        // picks folder or file by ltt.rFU. Every other scan type treats the path
                        // as a folder.
                        if (this.UOJ == pee.pex.eScanType.CustomScan)
                        {
                            ltt.nKb(Convert.ToString(this.oG6[i]));
                            if (!this.vHi(this.oG6[i]))
                            {
                                if (ltt.rFU(this.oG6[i]))
                                {
                                    this.PHf(new DirectoryInfo(this.oG6[i]), string.Empty, true);
                                }
                                else
                                {
                                    this.ScanFile(new FileInfo(this.oG6[i]), string.Empty);
                                }
                            }
                        }
                        else if (this.UOJ == pee.pex.eScanType.SingleFileScan)
                        {
                            this.ScanFile(new FileInfo(this.oG6[i]), string.Empty);
                        }
                        else if (this.UOJ == pee.pex.eScanType.ContextMenuScan)
                        {
                            if (ltt.rFU(this.oG6[i]))
                            {
                                this.PHf(new DirectoryInfo(this.oG6[i]), string.Empty, true);
                            }
                            else
                            {
                                this.ScanFile(new FileInfo(this.oG6[i]), string.Empty);
                            }
                        }
                        else
                        {
                            this.PHf(new DirectoryInfo(this.oG6[i]), string.Empty, true);
                        }
                        systemRoot = null;
                    }
                    if (isSystem)
                    {
                        EngineInterop.SystemCalls.RevertRedirection();
                    }
                }
                if (!this.hG8)
                {
                    this.cHq(vqdk.IqdW.LoadString("IDS_SCN_FILE_COMPLETED"), false, string.Empty, pee.pex.eScanArea.FileSystem, 0);
                }
            }
            catch (Exception ex)
            {
                ltt.nKb("InitializeFileSystemScan() | " + ex.Message);
            }
            return true;
        }
        /// <summary>
        /// Initializes the registry scan.
        /// </summary>
        public bool InitializeRegistryScan()
        {
            GC.Collect();
            if (this.hG8)
            {
                return true;
            }
            this.cHq(vqdk.IqdW.LoadString("IDS_SCN_LOADREG"), true, string.Empty, pee.pex.eScanArea.Registry, 0);
            if (!Atf.aYc<hxy.oxb<string>>(ref this.GA5, pee.pex.eDbType.Registry, this.vGw))
            {
                if (dt7.TD1<string>(ref this.GA5, pee.pex.eDbType.Registry))
                {
                    Atf.eYN<hxy.oxb<string>>(ref this.GA5, pee.pex.eDbType.Registry);
                }
                else
                {
                    return false;
                }
            }
            this.ScanWindowsRegistry();
            if (!this.hG8)
            {
                this.cHq(vqdk.IqdW.LoadString("IDS_SCN_REG_COMPLETED"), true, string.Empty, pee.pex.eScanArea.Registry, 0);
            }
            this.GA5.Clear();
            this.GA5 = null;
            GC.Collect();
            return true;
        }
        /// <summary>
        /// This releases every file-scan database and the shared scanner lists, so the next SvK
        /// call loads them again.
        /// </summary>
        public void ReleaseFileScanDatabases()
        {
            if (this.Ktz != null)
            {
                this.Ktz.Clear();
            }
            if (this.nAW != null)
            {
                this.nAW.Clear();
            }
            if (this.FAP != null)
            {
                this.FAP.Clear();
            }
            if (this.KAE != null)
            {
                this.KAE.Clear();
            }
            this.Ktz = (this.nAW = (this.FAP = (this.KAE = null)));
            if (this.hAT != null)
            {
                this.hAT.Clear();
            }
            if (this.hAI != null)
            {
                this.hAI.Clear();
            }
            if (this.bAr != null)
            {
                this.bAr.Clear();
            }
            this.hAT = (this.hAI = null);
            this.bAr = null;
            if (wkC.gk2.QuickScanModuleFolders != null)
            {
                wkC.gk2.QuickScanModuleFolders.Clear();
            }
            wkC.gk2.QuickScanModuleFolders = null;
            if (ScanDll.cGlobal.lsSetupSignatures != null)
            {
                ScanDll.cGlobal.lsSetupSignatures.Clear();
            }
            if (ScanDll.cGlobal.lsSetupStrings != null)
            {
                ScanDll.cGlobal.lsSetupStrings.Clear();
            }
            ScanDll.cGlobal.lsSetupStrings = null;
            ScanDll.cGlobal.lsSetupSignatures = null;
            GC.Collect();
        }
        /// <summary>
        /// Resets the scan results.
        /// </summary>
        public void ResetScanResults()
        {
            try
            {
                if (this.pAe != null)
                {
                    this.pAe.Clear();
                }
                if (this.PAC != null)
                {
                    this.PAC.Clear();
                }
                if (this.hA2 != null)
                {
                    this.hA2.Clear();
                }
                if (this.AAB != null)
                {
                    this.AAB.Clear();
                }
                if (this.NAV != null)
                {
                    this.NAV.Clear();
                }
                if (this.RAR != null)
                {
                    this.RAR.Clear();
                }
                if (this.blT() != null)
                {
                    this.blT().Clear();
                }
                if (WindowsSettingsResults.RestrictedSettingsFound.FoundValues != null)
                {
                    WindowsSettingsResults.RestrictedSettingsFound.FoundValues.Clear();
                }
                if (WindowsSettingsResults.RestrictedSettingsFound.FoundSettings != null)
                {
                    WindowsSettingsResults.RestrictedSettingsFound.FoundSettings.Clear();
                }
                this.pAe = (this.PAC = (this.hA2 = (this.AAB = null)));
                this.NAV = (this.RAR = null);
                this.wlB(null);
                TlF(0);
                // Counters are zeroed along with the result lists so the next scan counts from
                // zero.
                this.EAq = (this.zAm = (this.tAO = (this.LA1 = (this.eAJ = (this.dA3 = 0)))));
            }
            catch (Exception ex)
            {
                ltt.nKb("ResetAllResults() | " + ex.Message);
            }
            finally
            {
                GC.Collect();
            }
        }
        /// <summary>
        /// Initializes the other options.
        /// </summary>
        private void InitializeOtherOptions()
        {
            try
            {
                // Only the first set flag in this chain is acted on, in this order: update, ignore
                // list, restore, delete, then the ignore-list additions, removals and listings.
                if (this.MGj)
                {
                    this.nGl = pee.pex.eCurrentAction.Update_In_Progress;
                    this.UpdateSignatures();
                    this.nGl = pee.pex.eCurrentAction.Update_Finished;
                }
                else if (this.UGI)
                {
                    cqVA.pqVB.ePcr = dtc.GetQuarantineSummary();
                }
                else if (this.eGr)
                {
                    if (!string.IsNullOrEmpty(this.KGe))
                    {
                        List<string> list = new List<string>();
                        // KGe holds '|'-separated items, and each one is restored on its own. SHa
                        // stores each item in KGe, so after the loop KGe holds only the last item.
                        list = this.KGe.Split('|').ToList<string>();
                        foreach (string text in list)
                        {
                            this.RestoreQuarantinedItems(text);
                        }
                        list = null;
                    }
                    else
                    {
                        this.RestoreQuarantinedItems(string.Empty);
                    }
                }
                else
                {
                    if (this.eGs)
                    {
                        this.nGl = pee.pex.eCurrentAction.QuarantineDelete_In_Progress;
                        if (!string.IsNullOrEmpty(this.MG4))
                        {
                            List<string> list2 = new List<string>();
                            // MG4 is split on '|' the same way, and each item goes to dtc.zZG; an
                            // empty MG4 passes an empty string.
                            list2 = this.MG4.Split('|').ToList<string>();
                            foreach (string item in list2)
                            {
                                dtc.DeleteQuarantinedItems(item);
                            }
                            list2 = null;
                        }
                        else
                        {
                            dtc.DeleteQuarantinedItems(string.Empty);
                        }
                        this.nGl = pee.pex.eCurrentAction.QuarantineDelete_In_Finished;
                    }
                    else
                    {
                        if (this.vGq)
                        {
                            bool flag = false;
                            // The out flag is not read.
                            this.AddToIgnoreList(this.dGY, pee.pex.eIgnoreListType.Files, true, out flag);
                        }
                        else
                        {
                            if (this.dGm)
                            {
                                bool flag2 = false;
                                this.AddToIgnoreList(this.pGM, pee.pex.eIgnoreListType.Folder, true, out flag2);
                            }
                            else
                            {
                                if (this.zG1)
                                {
                                    this.RemoveFromIgnoreList(this.sGZ, pee.pex.eIgnoreListType.Folder);
                                }
                                else
                                {
                                    if (this.HGO)
                                    {
                                        this.RemoveFromIgnoreList(this.MGx, pee.pex.eIgnoreListType.Files);
                                    }
                                    else
                                    {
                                        if (this.sGJ)
                                        {
                                            // The callback runs only when a handler is attached.
                                            if (!(null == this.MAi))
                                            {
                                                this.MAi(this.GetFromIgnoreList(pee.pex.eIgnoreListType.Files));
                                            }
                                        }
                                        else
                                        {
                                            if (this.TG3)
                                            {
                                                if (!(null == this.JAc))
                                                {
                                                    this.JAc(this.GetFromIgnoreList(pee.pex.eIgnoreListType.Folder));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ltt.nKb("InitializeOtherOptions()| " + ex.Message);
            }
        }
        public bool RestoreQuarantinedItems(string items)
        {
            bool result = false;
            this.nGl = pee.pex.eCurrentAction.QuarantineRestore_In_Progess;
            // A null or empty argument reuses the items already stored in KGe; a non-empty one
            // replaces them.
            if (!string.IsNullOrEmpty(items))
            {
                this.KGe = items;
            }
            result = dtc.RestoreQuarantinedItems(this.KGe);
            this.nGl = pee.pex.eCurrentAction.QuarantineRestore_Finished;
            return result;
        }
        public void DeleteQuarantinedItems(string items)
        {
            this.nGl = pee.pex.eCurrentAction.QuarantineDelete_In_Progress;
            // A null or empty argument reuses the items already stored in MG4; a non-empty one
            // replaces them.
            if (!string.IsNullOrEmpty(items))
            {
                this.MG4 = items;
            }
            dtc.DeleteQuarantinedItems(this.MG4);
            this.nGl = pee.pex.eCurrentAction.QuarantineDelete_In_Finished;
        }
        /// <summary>
        /// Gets the quarantined items.
        /// </summary>
        public void GetQuarantinedItems()
        {
            List<ScanResults.UiT> enumerable = dtc.GetQuarantineList();
            if (null != this.QuarantineListLoaded)
            {
                this.QuarantineListLoaded(enumerable);
            }
            // The list is cleared after the handler returns, so a handler that keeps it must copy
            // its contents.
            enumerable.Clear();
            enumerable = null;
        }
        /// <summary>
        /// Gets the ignore list details.
        /// </summary>
        public DataSet GetQuarantineSummary()
        {
            DataSet result = dtc.GetQuarantineSummary();
            return result;
        }
        /// <summary>
        /// Updates the signatures.
        /// </summary>
        public bool UpdateSignatures()
        {
            bool result = false;
            try
            {
                Updates.Updater updater = new Updates.Updater();
                updater.AddUpdateProgressHandler(new Updates.Updater.UpdateProgressHandler(this.OnUpdateProgress));
                // Updates are applied only when the check reports a new update. True is returned
                // even when nothing was applied. False comes only from an exception, which goes to
                // standard error rather than the log.
                if (updater.CheckForUpdates(true) == pee.pex.eUpdateStatus.NewUpdateAvailable)
                {
                    updater.DownloadAndInstallUpdates();
                }
                result = true;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("UpdateSignatures()|" + ex.Message);
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Gets the main module file path.
        /// </summary>
        /// <param name="hProcess">Not read; each attempt opens its own handle from the process id.</param>
        /// <param name="process">The process.</param>
        /// <param name="filePath">The file path found.</param>
        public bool GetMainModuleFilePath(IntPtr hProcess, Process process, out string filePath)
        {
            StringBuilder sbPath = new StringBuilder(1024);
            filePath = string.Empty;
            try
            {
                try
                {
                    // Three ways are tried in turn and the first success wins. This first one is
                    // used only when the OS major version is 6 or higher. Every handle is released
                    // in its finally block whether or not the query succeeds, and any exception
                    // ends with false and an empty filePath.
                    if (Environment.OSVersion.Version.Major >= 6)
                    {
                        IntPtr queryHandle = EngineInterop.SystemCalls.tEWv(0x410U, 0, (uint)process.Id);
                        if (queryHandle != IntPtr.Zero)
                        {
                            try
                            {
                                // size is passed by reference and starts at the buffer capacity of
                                // 1024 characters.
                                int size = sbPath.Capacity;
                                if (EngineInterop.SystemCalls.nEWO(queryHandle, 0, sbPath, ref size))
                                {
                                    filePath = sbPath.ToString();
                                    return true;
                                }
                            }
                            finally
                            {
                                EngineInterop.SystemCalls.kEWq(queryHandle);
                                queryHandle = IntPtr.Zero;
                            }
                        }
                    }
                    IntPtr moduleHandle = EngineInterop.SystemCalls.tEWv(0x410U, 0, (uint)process.Id);
                    if (moduleHandle != IntPtr.Zero)
                    {
                        try
                        {
                            if (EngineInterop.SystemCalls.LEWw(moduleHandle, IntPtr.Zero, sbPath, sbPath.Capacity) != 0u)
                            {
                                filePath = sbPath.ToString();
                                return true;
                            }
                        }
                        finally
                        {
                            EngineInterop.SystemCalls.kEWq(moduleHandle);
                            moduleHandle = IntPtr.Zero;
                        }
                    }
                    // This last attempt passes 0x400U instead of 0x410U, and its result counts as
                    // found only once it matches a drive below.
                    IntPtr imageHandle = EngineInterop.SystemCalls.tEWv(0x400U, 0, (uint)process.Id);
                    if (imageHandle != IntPtr.Zero)
                    {
                        try
                        {
                            if (EngineInterop.SystemCalls.rEWm(imageHandle, sbPath, sbPath.Capacity) != 0u)
                            {
                                string text = sbPath.ToString();
                                Path.GetPathRoot(text);
                                string[] logicalDrives = Environment.GetLogicalDrives();
                                for (int i = 0; i < logicalDrives.Length; i++)
                                {
                                    string lpDeviceName = logicalDrives[i].TrimEnd(new char[]
                                    {
                                        '\\'
                                    });
                                    // sbPath is refilled for each drive here, which is why the
                                    // image path was copied into text first. When the filled value
                                    // is a prefix of text, that prefix is replaced with the drive
                                    // name. For example, if the call fills "X" for "C:" and text
                                    // is "X\app\a.exe", filePath becomes "C:\app\a.exe". A drive
                                    // for which the call returns 0 is skipped.
                                    if (EngineInterop.SystemCalls.NEW1(lpDeviceName, sbPath, sbPath.Capacity) != 0u && text.StartsWith(sbPath.ToString()))
                                    {
                                        text = text.Remove(0, sbPath.Length);
                                        filePath = lpDeviceName + text;
                                        return true;
                                    }
                                }
                            }
                        }
                        finally
                        {
                            sbPath = null;
                            EngineInterop.SystemCalls.kEWq(imageHandle);
                            imageHandle = IntPtr.Zero;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                sbPath = null;
            }
            return false;
        }
        /// <summary>
        /// Scans the system memory.
        /// </summary>
        public void ScanMemory()
        {
            this.cHq(vqdk.IqdW.LoadString("IDS_SCN_MEM"), true, string.Empty, pee.pex.eScanArea.Memory, 0);
            // K8f is reused and emptied so paths from an earlier memory scan do not carry over.
            if (wkC.gk2.QuickScanModuleFolders == null)
            {
                wkC.gk2.QuickScanModuleFolders = new List<string>();
            }
            else
            {
                wkC.gk2.QuickScanModuleFolders.Clear();
            }
            List<string> list = null;
            try
            {
                list = this.GetProcessModules();
                if (this.pAg == null)
                {
                    this.pAg = new ProgressReports.ProgressReport();
                }
                this.pAg.SetProcessed(0);
                foreach (string modulePath in list)
                {
                    // This waits in 200 ms steps while lXc returns true, then checks hG8 before
                    // each module.
                    while (this.lXc())
                    {
                        Thread.Sleep(200);
                    }
                    if (this.hG8)
                    {
                        break;
                    }
                    if (!string.IsNullOrEmpty(modulePath))
                    {
                        // Returning here, unlike the break above, also skips wHZ and the
                        // completion message. The finally block still empties the list.
                        if (this.hG8)
                        {
                            return;
                        }
                        // EAq counts each non-empty module path here, on top of the per-process
                        // count added in pHd.
                        this.EAq++;
                        ulong threatId = 0uL;
                        ScanResults.UiT threat = new ScanResults.UiT();
                        hxy.oxb<ulong> oxb;
                        pee.pex.eDbType dbType;
                        if (this.MoI(modulePath, ref threat, out threatId, out dbType, string.Empty, out oxb))
                        {
                            this.jHt<ulong>(threat, threatId, dbType, pee.pex.eScanArea.Memory, oxb);
                        }
                        threat = null;
                    }
                }
                // Module folders feed the quick-scan list only when Fwo is set.
                if (wkC.gk2.Fwo)
                {
                    this.AddModuleFoldersToQuickScan(list);
                }
                if (!this.hG8)
                {
                    this.YHm(vqdk.IqdW.LoadString("IDS_SCN_MEM_COMPLETED"), false, string.Empty, 0);
                }
            }
            catch (Exception ex)
            {
                ltt.nKb("ScanSystemMemory|" + ex.Message);
            }
            finally
            {
                if (list != null)
                {
                    list.Clear();
                }
                list = null;
            }
        }
        /// <summary>
        /// Adds the folders of the loaded modules to the quick scan list.
        /// </summary>
        /// <param name="modulePaths">The module paths.</param>
        public void AddModuleFoldersToQuickScan(List<string> modulePaths)
        {
            // Only a QuickScan uses this. Folders whose lowercase path contains "windows",
            // "microsoft" or "nativeimages" anywhere are left out, so "c:\program files\microsoft
            // office" is skipped too. The rest are added lowercased, once each.
            if (wkC.gk2.nG9.ScanType == pee.pex.eScanType.QuickScan)
            {
                foreach (string text in modulePaths)
                {
                    string directoryName = Path.GetDirectoryName(text);
                    if (!directoryName.ToLower().Contains("windows") && !directoryName.ToLower().Contains("microsoft") && !directoryName.ToLower().Contains("nativeimages") && !wkC.gk2.QuickScanModuleFolders.Contains(directoryName.ToLower()))
                    {
                        wkC.gk2.QuickScanModuleFolders.Add(directoryName.ToLower());
                    }
                }
                // dNv results are appended without the duplicate check used above.
                wkC.gk2.QuickScanModuleFolders.AddRange(this.dNv());
                this.uNq(wkC.gk2.QuickScanModuleFolders.ToArray());
            }
        }
        /// <summary>
        /// Gets the processes modules.
        /// </summary>
        public List<string> GetProcessModules()
        {
            Process[] array = null;
            List<string> list = null;
            try
            {
                array = Process.GetProcesses();
                list = new List<string>();
                Process[] array2 = array;
                for (int i = 0; i < array2.Length; i++)
                {
                    Process process = array2[i];
                    while (this.lXc())
                    {
                        Thread.Sleep(200);
                    }
                    // A set hG8 ends the loop, and the modules gathered so far are returned.
                    if (this.hG8)
                    {
                        break;
                    }
                    // EAq is increased once per process, before its modules are read.
                    this.EAq++;
                    try
                    {
                        try
                        {
                            // Module paths are lowercased and added once each.
                            foreach (ProcessModule processModule in process.Modules)
                            {
                                string text = processModule.FileName.ToLower();
                                if (!list.Contains(text))
                                {
                                    list.Add(text);
                                }
                            }
                        }
                        catch (Win32Exception)
                        {
                            // When the module list cannot be read, only the main image path from
                            // THD is added, as returned, without lowercasing or a duplicate check.
                            string empty = string.Empty;
                            if (this.GetMainModuleFilePath(IntPtr.Zero, process, out empty))
                            {
                                list.Add(empty);
                            }
                            empty = null;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any other failure for one process is logged with its name, and the loop
                        // moves on.
                        ltt.nKb("GetProcessModules|" + ex.Message + "\nFor :" + process.ProcessName);
                    }
                }
            }
            catch (Exception ex2)
            {
                ltt.nKb(string.Format("ScanSystemMemory()|Exception : {0}", ex2.Message));
            }
            finally
            {
                if (array != null)
                {
                    array = null;
                }
            }
            return list;
        }
        #endregion

        #region Private Functions
        private void ScanCookies()
        {
            try
            {
                string text = Jvx.rvD.GetCookiesFolder();
                string text2 = "index.dat";
                DirectoryInfo directoryInfo = new DirectoryInfo(text);
                // Setting Normal clears read-only, hidden and system on the cookie folder. If the
                // folder is missing this throws and the catch ends the cookie scan. The file count
                // passed on covers only files directly in this folder, although the walk also
                // descends into subfolders.
                directoryInfo.Attributes = FileAttributes.Normal;
                this.cHq(vqdk.IqdW.LoadString("IDS_SCN_COOKIE"), true, string.Empty, pee.pex.eScanArea.Cookies, directoryInfo.GetFiles().Length);
                this.ScanCookiesRecursive(directoryInfo, text2);
                // On version 6.2 and 6.3 the root folder is walked a second time together with its
                // Low subfolder, now skipping container.dat instead of index.dat.
                if (Environment.OSVersion.Version.Major == 6 && (Environment.OSVersion.Version.Minor == 2 || Environment.OSVersion.Version.Minor == 3))
                {
                    text2 = "container.dat";
                    List<string> cookieFolders = new List<string>();
                    cookieFolders.Add(text);
                    cookieFolders.Add(Path.Combine(text, "Low"));
                    foreach (string folder in cookieFolders)
                    {
                        directoryInfo = new DirectoryInfo(folder);
                        this.ScanCookiesRecursive(directoryInfo, text2);
                    }
                    cookieFolders = null;
                }
                // On version 10 the folders come from ltt.GFT, again skipping container.dat.
                if (Environment.OSVersion.Version.Major == 10)
                {
                    text2 = "container.dat";
                    List<string> list = ltt.GFT();
                    foreach (string folder in list)
                    {
                        directoryInfo = new DirectoryInfo(folder);
                        this.ScanCookiesRecursive(directoryInfo, text2);
                    }
                    list = null;
                }
                if (!this.hG8)
                {
                    this.cHq(vqdk.IqdW.LoadString("IDS_SCN_COOKIE_COMPLETED"), false, string.Empty, pee.pex.eScanArea.Cookies, 0);
                }
            }
            catch (Exception ex)
            {
                ltt.nKb("ScanCookes() | " + ex.Message);
            }
        }
        private void ScanCookiesRecursive(DirectoryInfo directory, string indexFileName)
        {
            try
            {
                if (directory != null && directory.Exists)
                {
                    foreach (var file in directory.GetFiles())
                    {
                        if (this.hG8)
                        {
                            // This return leaves the current level only. Outer levels keep going
                            // through their subfolders, and each of those stops at its first file.
                            return;
                        }
                        // Files whose lowercase name contains indexFileName are skipped and not
                        // counted in EAq.
                        if (file.Name.ToLower().IndexOf(indexFileName) != -1)
                        {
                            continue;
                        }

                        // Parse cookie file
                        string cookie = file.Name;
                        int begin = cookie.LastIndexOf("@");
                        int end = cookie.LastIndexOf("[");
                        cookie = cookie.Replace("www.", String.Empty);
                        if (begin != -1 && end != -1)
                        {
                            cookie = cookie.Substring(begin + 1, end - (begin + 1));
                        }
                        else if (begin != -1)
                        {
                            cookie = cookie.Substring(begin + 1);
                        }
                        else if (end != -1)
                        {
                            cookie = cookie.Substring(0, end + 1);
                        }


                        // When several entries match, the last one in the collection is used.
                        hxy.oxb<string> oxb = this.nHN<string>(cookie, ref this.WAb);
                        if (oxb != null)
                        {
                            ScanResults.UiT threat = new ScanResults.UiT();
                            threat.DbType = pee.pex.eDbType.Cookies;
                            threat.V5g = pee.pex.eScanArea.Cookies;
                            threat.lii = file.FullName;
                            threat.Ria = ltt.GetMd5(file.FullName);

                            // The name goes through ltt.BKs only after the lookup, so matching
                            // uses the raw name and reporting uses the converted one.
                            cookie = ltt.BKs(cookie);

                            this.XoJ(oxb.Vxu(), ref threat);

                            // Items whose action came out as Skipped are neither stored nor
                            // reported. dA3 counts only the items roV accepts.
                            if (threat.Bio != pee.pex.eActionType.Skipped)
                            {
                                if (this.roV<string>(ref this.NAV, cookie, threat))
                                {
                                    this.dA3++;
                                    if (null != this.mAX)
                                    {
                                        this.mAX(this.dA3, ref threat, cookie);
                                    }
                                }
                            }
                            threat = null;
                        }

                        this.EAq++;

                        cookie = null;

                        end = 0;
                        begin = 0;
                    }

                    foreach (var subFolder in directory.GetDirectories())
                    {
                        this.ScanCookiesRecursive(subFolder, indexFileName);
                    }
                }

                directory = null;
            }
            catch (Exception ex)
            {
                // An exception ends the scan of this folder and its subfolders only; the caller's
                // loop goes on with the next sibling.
                ltt.nKb("ScanCookiesRecursive() | " + ex.Message);
            }
        }
        /// <summary>
        /// Searches the cookie in col list.
        /// </summary>
        /// <typeparam name="T">The value type.</typeparam>
        /// <param name="tValue">The value to search.</param>
        /// <param name="colList">The collection to search in.</param>
        public hxy.oxb<T> nHN<T>(T tValue, ref ICollection<hxy.oxb<T>> colList)
        {
            zhy.ME85<T> matcher = new zhy.ME85<T>();
            matcher.bE8U = tValue;
            hxy.oxb<T> result = null;
            try
            {
                // LastOrDefault returns the last match, or null when none match. A null colList
                // throws, which is logged and also gives null.
                result = colList.LastOrDefault<hxy.oxb<T>>(new Func<hxy.oxb<T>, bool>(matcher.HE8u));
            }
            catch (Exception ex)
            {
                ltt.nKb("SearchCookieInCollection() | " + ex.Message);
            }
            return result;
        }
        #endregion
    }
}
