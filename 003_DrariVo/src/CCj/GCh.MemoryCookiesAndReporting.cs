/*
 * Gathers the module file paths of running processes and tests each against signature lookups,
 * walks cookie folders to match names cut from cookie file names against the collection Qqw, and
 * records hits in per-database dictionaries with counters and callbacks. Each hit is passed
 * through qYz and then checked for the Skipped action before it is stored. Long loops poll IjH,
 * sleeping 200 ms while it returns true, and end once BAA is set; oqV counts processed items.
 * ScanSystemMemory resets Srg.Rr9.F4g before UpdateDirNamesForQuickScan adds to it, so that call
 * depends on this order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.IO;
using PN1;
using System.Diagnostics;
using System.Text;
using System.Data;
using Msf;
using EUU;
using aEw;
using Eou;

namespace CCj
{
    public partial class GCh
    {
        #region Public Methods
        /// <summary>
        /// Records progress in nOi around the WqH.vJg call; when vJg throws, the exception is only
        /// logged and nOi stays at QuarantineDelete_In_Progress.
        /// </summary>
        public void QuarantineDeleteSpyware(string encFolderPath)
        {

            try
            {
                this.nOi = rUw.eCurrentAction.QuarantineDelete_In_Progress;

                // A null or empty argument keeps the folder already stored in qOS, so a caller can
                // pass string.Empty to reuse the previous path.
                if (!string.IsNullOrEmpty(encFolderPath))
                {
                    qOS = encFolderPath;
                }

                WqH.vJg(qOS);

                this.nOi = rUw.eCurrentAction.QuarantineDelete_In_Finished;
            }

            catch (Exception error)
            {
                Pqc.g5Q("QuarantineDeleteSpyware()| Exception: " + error.Message);
            }
        }

        /// <summary>
        /// Hands the list from WqH.UJZ to FAm subscribers and then clears that same list instance,
        /// so a handler that needs the items after it returns must copy them.
        /// </summary>
        public void GetQLoadSpywareitemsInfo()
        {
            List<ENf> listSpywareQuarantine = WqH.UJZ();
            if (FAm != null)
            {
                FAm(listSpywareQuarantine);
            }
            listSpywareQuarantine.Clear();
            listSpywareQuarantine = null;
        }

        /// <summary>
        /// Returns the DataSet from WqH.UJF unchanged; there is no exception handling here, so
        /// failures reach the caller.
        /// </summary>
        public DataSet LoadDetailedReports()
        {
            DataSet result = WqH.UJF();
            return result;
        }

        /// <summary>
        /// Returns true whenever the check and the optional install finish without throwing,
        /// whether or not an update was found; it returns false only on an exception, which is
        /// written to standard error rather than to the Pqc log.
        /// </summary>
        public bool UpdateSignatures()
        {
            bool lResult = false;
            try
            {
                Vsy updateObj = new Vsy();
                // The Rde handler is registered before osZ runs, so it is attached for both the
                // check and any following VsL call.
                updateObj.tQo(new Vsy.Ll7e(this.Rde));
                // VsL runs only when osZ(true) reports NewUpdateAvailable; every other status
                // skips the install step.
                bool updateAvail = updateObj.osZ(true) == rUw.eUpdateStatus.NewUpdateAvailable;
                if (updateAvail)
                    updateObj.VsL();
                lResult = true;
            }
            catch (Exception error)
            {
                Console.Error.WriteLine("UpdateSignatures()|" + error.Message);
                lResult = false;
            }
            return lResult;
        }

        /// <summary>
        /// Tries up to three ways to obtain the executable path of module. Each attempt opens its
        /// own handle for module.Id and closes it in a finally block, and the first one that fills
        /// lNewFilename returns true. The moduleHandle argument is reassigned by every attempt, so
        /// its incoming value is not read. Any exception is swallowed, and the method returns false
        /// with rModulePath left empty.
        /// </summary>
        public bool GetRunnigFilePath(IntPtr moduleHandle, Process module, out string rModulePath)
        {
            const uint processQueryInformationAndVmRead = 0x0410;
            const uint processQueryInformation = 0x0400;
            // One buffer with a capacity of 1024 is shared by all three attempts and by the drive
            // lookup, so each call overwrites the text left by the previous one.
            StringBuilder lNewFilename = new StringBuilder(1024);
            rModulePath = string.Empty;

            try
            {
                try
                {
                    if (Environment.OSVersion.Version.Major >= 6) // Windows Vista or higher
                    {
                        moduleHandle = flBk.UlB0.elBE(processQueryInformationAndVmRead, 0, (uint)module.Id);
                        if (moduleHandle != IntPtr.Zero)
                        {
                            try
                            {
                                // lLength is passed by ref and starts out as the buffer capacity.
                                int lLength = lNewFilename.Capacity;

                                if (flBk.UlB0.plBC(moduleHandle, 0, lNewFilename, ref lLength))
                                {
                                    rModulePath = lNewFilename.ToString();
                                    return true;
                                }
                            }
                            finally
                            {
                                flBk.UlB0.JlBo(moduleHandle);
                                moduleHandle = IntPtr.Zero;
                            }
                        }
                    }

                    // This attempt is reached when the OS major version is below 6 or when the
                    // first attempt did not return. It opens a fresh handle with the same rights
                    // and calls nlBX with a null module handle.
                    moduleHandle = flBk.UlB0.elBE(processQueryInformationAndVmRead, 0, (uint)module.Id);
                    if (moduleHandle != IntPtr.Zero)
                    {
                        try
                        {
                            if (flBk.UlB0.nlBX(moduleHandle, IntPtr.Zero, lNewFilename, lNewFilename.Capacity) != 0)
                            {
                                rModulePath = lNewFilename.ToString();
                                return true;
                            }
                        }
                        finally
                        {
                            flBk.UlB0.JlBo(moduleHandle);
                            moduleHandle = IntPtr.Zero;
                        }
                    }

                    // The last attempt opens the handle with only the processQueryInformation
                    // right. It runs after both earlier attempts fail to return.
                    moduleHandle = flBk.UlB0.elBE(processQueryInformation, 0, (uint)module.Id);

                    if (moduleHandle != IntPtr.Zero)
                    {
                        try
                        {
                            if (flBk.UlB0.FlBJ(moduleHandle, lNewFilename, lNewFilename.Capacity) != 0)
                            {
                                string rFileName = lNewFilename.ToString();

                                // Each logical drive, such as "C:\", is trimmed to "C:" and passed
                                // to QlBY, which fills the buffer. When the name from FlBJ starts
                                // with that text, the prefix is cut off and replaced by the drive.
                                // For example, if the buffer holds P and the name is P +
                                // "\app\x.exe", the result is "C:\app\x.exe".
                                string[] rFileNameNEw = Environment.GetLogicalDrives();

                                for (int i = 0; i < rFileNameNEw.Length; i++)
                                {
                                    string rFileCount = rFileNameNEw[i];
                                    if (flBk.UlB0.QlBY(rFileCount.TrimEnd('\\'), lNewFilename, lNewFilename.Capacity) != 0)
                                    {
                                        if (rFileName.StartsWith(lNewFilename.ToString()))
                                        {
                                            rFileName = rFileName.Remove(0, lNewFilename.Length);
                                            rModulePath = rFileCount.TrimEnd('\\') + rFileName;
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                        finally
                        {
                            lNewFilename = null;
                            flBk.UlB0.JlBo(moduleHandle);
                            moduleHandle = IntPtr.Zero;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                lNewFilename = null;
            }

            // Reached when every attempt fails or throws; rModulePath is still string.Empty.
            return false;
        }

        /// <summary>
        /// Announces the memory area through JCV, gets module paths from GetProcessModules and
        /// checks each non-empty path with VYo; hits go to ReportSpyware tagged Memory. The finally
        /// block clears the path list even on the early return inside the loop.
        /// </summary>
        public void ScanSystemMemory()
        {
            JCV(klkx.Hlkr.LoadString("IDS_SCN_MEM"), true, string.Empty, rUw.eScanArea.Memory, 0);
            // F4g is created or emptied here because UpdateDirNamesForQuickScan adds to it after
            // the loop and expects it to hold entries from this scan only.
            if (Srg.Rr9.F4g == null)
            {
                Srg.Rr9.F4g = new List<string>();
            }
            else
            {
                Srg.Rr9.F4g.Clear();
            }
            List<string> returnList = null;
            try
            {
                returnList = GetProcessModules();
                // KAD is created once and kept on the instance, and MoY(0) is called on it before
                // each pass.
                if (KAD == null)
                {
                    KAD = new Eou.uo5();
                }
                KAD.MoY(0);
                foreach (string processModule in returnList)
                {
                    while (IjH()) Thread.Sleep(200);
                    // When BAA ends the loop through this break, the quick-scan directory step
                    // below still runs, but the completion message does not.
                    if (BAA) break;

                    if (!string.IsNullOrEmpty(processModule))
                    {
                        // If BAA is set between the two checks, the method leaves at once and
                        // skips both the directory step and the completion message.
                        if (BAA) return;
                        oqV++;
                        ulong lID = 0;
                        ENf lResult = new ENf();
                        uEQ<ulong> rForm = null;
                        rUw.eDbType dbType;
                        // VYo fills lResult, lID, dbType and rForm. Only a true result is
                        // reported, with lID passed on as explorerFileName.
                        if (VYo(processModule, ref lResult, out lID, out dbType, string.Empty, out rForm))
                        {
                            this.ReportSpyware<ulong>(lResult, lID, dbType, rUw.eScanArea.Memory, rForm);
                        }
                        lResult = null;
                    }
                }

                if (Srg.Rr9.J42)
                {
                    UpdateDirNamesForQuickScan(returnList);
                }
                // Completion is reported through vCt, not JCV, and only when the scan was not
                // stopped.
                if (!BAA)
                {
                    vCt(klkx.Hlkr.LoadString("IDS_SCN_MEM_COMPLETED"), false, string.Empty, 0);
                }
            }

            catch (Exception error)
            {
                Pqc.g5Q("ScanSystemMemory|" + error.Message);
            }

            finally
            {
                if (returnList != null)
                {
                    returnList.Clear();
                }
                returnList = null;
            }
        }

        /// <summary>
        /// Runs only for QuickScan and needs Srg.Rr9.F4g to be non-null, which ScanSystemMemory
        /// ensures. Each module's directory is lowercased and added once. For example, "c:\program
        /// files\app\a.dll" adds "c:\program files\app", while any directory containing "windows",
        /// "microsoft" or "nativeimages" is skipped.
        /// </summary>
        public void UpdateDirNamesForQuickScan(List<string> processModuleList)
        {
            if (Srg.Rr9.R4z.ScanType == rUw.eScanType.QuickScan)
            {
                foreach (string pFile in processModuleList)
                {
                    string folderName = Path.GetDirectoryName(pFile).ToLower();
                    if (folderName.Contains("windows") || folderName.Contains("microsoft") || folderName.Contains("nativeimages"))
                        continue;
                    if (!Srg.Rr9.F4g.Contains(folderName))
                    {
                        Srg.Rr9.F4g.Add(folderName);
                    }
                }

                // Entries from EdO are appended without the duplicate check, and the whole list is
                // then passed to mdV as an array.
                Srg.Rr9.F4g.AddRange(EdO());
                mdV(Srg.Rr9.F4g.ToArray());
            }
        }

        /// <summary>
        /// Returns lowercased, de-duplicated module file paths from every process that can be read.
        /// When a process's modules cannot be listed, the method falls back to GetRunnigFilePath,
        /// whose result is added as returned, without lowercasing or the duplicate check. The
        /// result is null only when Process.GetProcesses itself throws.
        /// </summary>
        public List<string> GetProcessModules()
        {
            Process[] processList = null;
            List<string> returnList = null;

            try
            {
                processList = Process.GetProcesses();
                returnList = new List<string>();
                foreach (Process process in processList)
                {
                    while (IjH()) Thread.Sleep(200);
                    // oqV is incremented once per process here, and ScanSystemMemory increments it
                    // again for each module path.
                    if (BAA) break;
                    oqV++;

                    // The outer try keeps a failure in one process from ending the whole
                    // enumeration; the failure is logged with the process name and the loop moves
                    // on.
                    try
                    {
                        try
                        {
                            foreach (ProcessModule module in process.Modules)
                            {
                                if (!returnList.Contains(module.FileName.ToLower()))
                                    returnList.Add(module.FileName.ToLower());
                            }
                        }
                        catch (Win32Exception)
                        {
                            // Process.Modules throws Win32Exception when module enumeration is
                            // denied, and this handler covers that case.
                            string lModuleName = string.Empty;
                            if (GetRunnigFilePath(IntPtr.Zero, process, out lModuleName))
                            {
                                returnList.Add(lModuleName);
                            }
                            lModuleName = null;
                        }
                    }
                    catch (Exception error)
                    {
                        Pqc.g5Q("GetProcessModules|" + error.Message + "\nFor :" + process.ProcessName);
                    }
                }
            }

            catch (Exception error)
            {
                Pqc.g5Q(String.Format("ScanSystemMemory()|Exception : {0}", error.Message));
            }

            finally
            {
                if (processList != null)
                {
                    processList = null;
                }
            }

            return returnList;
        }
        #endregion
        #region Private Scanning Methods
        /// <summary>
        /// Scans the cookie folder returned by Nyr.qye.tf6, ignoring files whose names contain
        /// index.dat. On OS version 6.2 or 6.3, and on major version 10, it then scans cookie
        /// locations again, ignoring container.dat. The total passed to JCV counts only the files
        /// directly in the top folder, not those in subfolders.
        /// </summary>
        private void ScanCookies()
        {
            try
            {
                string strPath = Nyr.qye.tf6();
                string strSearch = "index.dat";

                DirectoryInfo cDirScan = new DirectoryInfo(strPath);
                // The folder's attributes are reset before any listing; if this throws, the whole
                // cookie scan ends in the catch below.
                cDirScan.Attributes = FileAttributes.Normal;

                JCV(klkx.Hlkr.LoadString("IDS_SCN_COOKIE"), true, string.Empty, rUw.eScanArea.Cookies, cDirScan.GetFiles().Length);
                ScanCookiesRecursive(cDirScan, strSearch);

                // On 6.2 and 6.3 the top folder is walked a second time together with its Low
                // subfolder, now skipping container.dat instead of index.dat, so files seen in the
                // first pass are checked again.
                if (Environment.OSVersion.Version.Major == 6 && (Environment.OSVersion.Version.Minor == 2 || Environment.OSVersion.Version.Minor == 3))
                {
                    strSearch = "container.dat";

                    List<string> cookieDirList = new List<string>();
                    cookieDirList.Add(strPath);
                    cookieDirList.Add(Path.Combine(strPath, "Low"));

                    //scan for ACTUAL cookie folder && its low folder
                    foreach (string strPathName in cookieDirList)
                    {
                        cDirScan = new DirectoryInfo(strPathName);
                        ScanCookiesRecursive(cDirScan, strSearch);
                    }
                    cookieDirList = null;

                }

                //scan for packages folder on windows 10
                if (Environment.OSVersion.Version.Major == 10)
                {
                    strSearch = "container.dat";

                    List<string> cookieDirList = Pqc.Suw();

                    foreach (string strPathName in cookieDirList)
                    {
                        cDirScan = new DirectoryInfo(strPathName);
                        ScanCookiesRecursive(cDirScan, strSearch);
                    }
                    cookieDirList = null;

                }
                if (!BAA)
                {
                    JCV(klkx.Hlkr.LoadString("IDS_SCN_COOKIE_COMPLETED"), false, string.Empty, rUw.eScanArea.Cookies, 0);
                }
            }

            catch (Exception error)
            {
                Pqc.g5Q("ScanCookes() | " + error.Message);
            }
        }

        /// <summary>
        /// Walks cDir depth-first, handling files first and then each subdirectory by recursion,
        /// and checks BAA once per file. Because the try wraps the whole body, an exception ends
        /// only the rest of that directory. A child's error is logged inside the child call, so the
        /// parent continues with the next sibling.
        /// </summary>
        private void ScanCookiesRecursive(DirectoryInfo cDir, string strSearch)
        {
            try
            {
                if (cDir != null && cDir.Exists)
                {
                    FileInfo[] cFInfo = cDir.GetFiles();
                    for (int nFile = 0; nFile < cFInfo.Length; nFile++)
                    {
                        if (BAA)
                            return;

                        var fl = cFInfo[nFile];

                        // Files whose lowercased name contains strSearch are skipped before the
                        // oqV count, so they are not counted as processed.
                        if (fl.Name.ToLower().IndexOf(strSearch) != -1) continue;

                        string fName = fl.Name;
                        fName = fName.Replace("www.", string.Empty);

                        int ads1 = fName.LastIndexOf("@");
                        int ads2 = fName.LastIndexOf("[");

                        if (ads1 != -1 && ads2 != -1)
                        {
                            fName = fName.Substring(ads1 + 1, ads2 - (ads1 + 1));
                        }

                        else if ((ads1 != -1))
                        {
                            fName = fName.Substring(ads1 + 1);
                        }

                        else if (ads2 != -1)
                        {
                            fName = fName.Substring(0, ads2 + 1);
                        }


                        // A null rForm means no collection entry matched, and the file only counts
                        // toward oqV.
                        uEQ<string> rForm = SearchCookieInCollection<string>(fName, ref Qqw);
                        if (rForm != null)
                        {
                            ENf lResult = new ENf();
                            lResult.uN3 = rUw.eDbType.Cookies;
                            lResult.CXD = rUw.eScanArea.Cookies;
                            lResult.KNN = fl.FullName;
                            lResult.kNE = Pqc.t5g(fl.FullName);

                            string fNameTmp = Pqc.Uum(fName);
                            // qYz receives the matched entry's wEU value together with lResult,
                            // and lResult.hNH is checked afterwards; Skipped items are neither
                            // stored nor counted.
                            qYz(rForm.wEU(), ref lResult);

                            if (lResult.hNH != rUw.eActionType.Skipped)
                            {
                                // OYj is given Nqj, the name from Pqc.Uum and lResult. Only a true
                                // return raises the found count through bdM, increments wAa and
                                // calls HAF with the new wAa.
                                bool fileAlreadyAdded = OYj<string>(ref Nqj, fNameTmp, lResult);

                                if (fileAlreadyAdded)
                                {
                                    bdM(FdF() + 1);
                                    wAa = wAa + 1;
                                    if (HAF != null)
                                    {
                                        HAF(wAa, ref lResult, fNameTmp);
                                    }
                                }
                            }
                            lResult = null;
                        }

                        oqV = oqV + 1;

                        fName = null;
                        ads1 = ads2 = 0;
                    }

                    foreach (DirectoryInfo cChildDir in cDir.GetDirectories())
                    {
                        ScanCookiesRecursive(cChildDir, strSearch);
                    }
                }
                cDir = null;
            }
            catch (Exception error)
            {
                Pqc.g5Q("ScanCookiesRecursive() | " + error.Message);
            }
        }

        /// <summary>
        /// Returns the last entry whose rJ9Gxr value equals fileName by Equals, so for strings the
        /// match is exact and case-sensitive, and among duplicates the later entry wins. Any
        /// exception, such as from a null collection or a null rJ9Gxr value, is logged and the
        /// method returns null.
        /// </summary>
        public uEQ<T> SearchCookieInCollection<T>(T fileName, ref ICollection<uEQ<T>> cookieCollection)
        {
            uEQ<T> result = null;
            try
            {
                result = cookieCollection.LastOrDefault(item => item.rJ9Gxr().Equals(fileName));
            }
            catch (Exception error)
            {
                Pqc.g5Q("SearchCookieInCollection() | " + error.Message);
            }
            return result;
        }

        /// <summary>
        /// Filters a detection and, if it passes, files it in the dictionary for its database type
        /// and raises the found count along with the Memory or FileSystem callback. It returns the
        /// entry already held in dqh only when IsFileAlreadyParsed finds one; every other path
        /// returns null.
        /// </summary>
        private ENf ReportSpyware<T>(ENf fileInfo, ulong explorerFileName, rUw.eDbType DbType, rUw.eScanArea scanArea, uEQ<T> cookieInfo)
        {
            bool quarantineFlag = false;
            fileInfo.CXD = scanArea;

            ENf outputFileInfo = null;
            ENf result;
            // cookieInfo is read only when fileInfo.hXe is zero or less, so callers with a
            // positive hXe may pass null. For example, an hXe of 42 is used as is, while an hXe of
            // 0 takes cookieInfo.wEU().
            int peuSpyIdValue = fileInfo.hXe > 0 ? fileInfo.hXe : cookieInfo.wEU();
            qYz(peuSpyIdValue, ref fileInfo);
            if (fileInfo.hNH == rUw.eActionType.Skipped)
            {
                result = outputFileInfo;
                return result;
            }
            else
            {
                quarantineFlag = true;
                // With j4F set, a path that is already in any list in xqq, compared ignoring case,
                // ends the report before any dictionary changes.
                if (Srg.Rr9.j4F && xqq != null && xqq.Count(pair => pair.Value.Any(item => string.Equals(item.KNN, fileInfo.KNN, StringComparison.OrdinalIgnoreCase))) > 0)
                {
                    System.Diagnostics.Trace.Write(String.Format("returning as {0} file already added in dFilesFixFoundItems", fileInfo.KNN));
                    result = outputFileInfo;
                    return result;
                }
                // IsFileAlreadyParsed returns false when dqh already holds the same path for the
                // AddIn, Folders or PotentiallyUnwanted types; the existing entry comes back
                // through outputFileInfo.
                if (!IsFileAlreadyParsed(fileInfo, explorerFileName, DbType, out outputFileInfo))
                {
                    System.Diagnostics.Trace.Write(String.Format("returning as {0} file already added in folder scan", fileInfo.KNN));
                    result = outputFileInfo;
                    return result;
                }
                // Types outside these four branches, such as AddIn or PotentiallyUnwanted, keep
                // quarantineFlag true without being added to any dictionary, so they are still
                // counted.
                if (DbType.Equals(rUw.eDbType.Md5))
                {
                    quarantineFlag = this.OYj<ulong>(ref uqC, explorerFileName, fileInfo); //Add to dictionary of MD5 files
                }
                else if (DbType.Equals(rUw.eDbType.FilePaths))
                {
                    quarantineFlag = this.OYj<ulong>(ref zqY, explorerFileName, fileInfo); //Add to dictionary of File paths
                }
                else if (DbType.Equals(rUw.eDbType.FileSignature))
                {
                    quarantineFlag = this.OYj<ulong>(ref Eqd, explorerFileName, fileInfo); //Add to dictionary of File signature files
                }
                else if (DbType.Equals(rUw.eDbType.Folders))
                {
                    quarantineFlag = this.OYj<ulong>(ref dqh, explorerFileName, fileInfo); //Add to dictionary of folders 
                    if (quarantineFlag)
                    {
                        // A Folders hit first goes into dqh, and then entries with the same path
                        // are removed from the other three dictionaries. If any entry was removed,
                        // the folder hit is not counted.
                        quarantineFlag = CheckForDuplicateFileInFolderResults(fileInfo, explorerFileName);
                    }
                }
                if (quarantineFlag)
                {
                    // Only the Memory and FileSystem areas have their own counters and callbacks;
                    // other areas only raise the total through bdM.
                    bdM(FdF() + 1);
                    if (scanArea == rUw.eScanArea.Memory)
                    {
                        eqz++;
                        if (PA9 != null)
                        {
                            PA9(eqz, ref fileInfo, explorerFileName);
                        }
                    }
                    else if (scanArea == rUw.eScanArea.FileSystem)
                    {
                        CqT = CqT + 1;
                        if (qAM != null)
                        {
                            qAM(CqT, ref fileInfo, explorerFileName);
                        }
                    }
                }
                result = outputFileInfo;
                return result;
            }
        }

        /// <summary>
        /// Rebuilds zqY, uqC and Eqd, dropping every item whose KNN equals info.KNN ignoring case,
        /// and replaces each field with a new dictionary of new lists. The isSameFile lambda clears
        /// isNewFile whenever it finds a match, so the method returns false if anything was
        /// removed. Keys whose lists become empty stay with an empty list. dqh is not filtered, so
        /// the entry ReportSpyware just added there stays.
        /// </summary>
        public bool CheckForDuplicateFileInFolderResults(ENf info, ulong explorerFileName)
        {
            bool isNewFile = true;
            try
            {
                Func<string, string, bool> isSameFile = (firstPath, secondPath) =>
                {
                    if (string.Equals(firstPath, secondPath, StringComparison.OrdinalIgnoreCase))
                    {
                        isNewFile = false;
                        return true;
                    }
                    return false;
                };

                if (zqY != null)
                {
                    // ToList inside ToDictionary runs the Where at once, so isNewFile is final
                    // before the method returns. If one rebuild throws, the dictionaries rebuilt
                    // before it keep their new contents.
                    zqY = zqY.ToDictionary(pair => pair.Key, pair => pair.Value.Where(item => !isSameFile(item.KNN, info.KNN)).ToList());
                }

                if (uqC != null)
                {
                    uqC = uqC.ToDictionary(pair => pair.Key, pair => pair.Value.Where(item => !isSameFile(item.KNN, info.KNN)).ToList());
                }

                if (Eqd != null)
                {
                    Eqd = Eqd.ToDictionary(pair => pair.Key, pair => pair.Value.Where(item => !isSameFile(item.KNN, info.KNN)).ToList());
                }
            }
            catch (Exception error)
            {
                Pqc.g5Q("CheckForDuplicateFileInFolderResults() | " + error.Message);
            }
            return isNewFile;
        }

        /// <summary>
        /// Returns true when the item is new and false when a matching path already exists. Only
        /// AddIn, Folders and PotentiallyUnwanted are looked up, in dqh, with paths compared
        /// ignoring case. Md5, FilePaths and every other type return true with cDestFile set to
        /// null.
        /// </summary>
        public bool IsFileAlreadyParsed(ENf cSourceFile, ulong explorerFileName, rUw.eDbType DbType, out ENf cDestFile)
        {
            bool result = true;
            cDestFile = null;
            try
            {
                switch (DbType)
                {
                    case rUw.eDbType.AddIn:
                    case rUw.eDbType.Folders:
                    case rUw.eDbType.PotentiallyUnwanted:
                        {
                            if (dqh != null)
                            {
                                cDestFile = dqh.Values.SelectMany(list => list).FirstOrDefault(item => string.Equals(item.KNN, cSourceFile.KNN, StringComparison.OrdinalIgnoreCase));
                                // cDestFile keeps the matching entry so that ReportSpyware can
                                // return it.
                                result = cDestFile == null;
                            }
                            break;
                        }

                    case rUw.eDbType.Md5:
                        {
                            break;
                        }

                    case rUw.eDbType.FilePaths:
                        {
                            break;
                        }
                }
            }
            catch (Exception error)
            {
                Pqc.g5Q("CheckForDuplicateFileInFolderResults() | " + error.Message);
            }
            return result;
        }
        #endregion
    }
}
