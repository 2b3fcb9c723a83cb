/*
 * Scans the modules loaded by running processes and the files in cookie folders against rule
 * collections, and records matches in dictionaries that are keyed by ulong and hold lists of
 * jIe.sI7 entries. It also carries out queued quarantine, update and ignore-list commands. eJo
 * collects module paths through gJr, checks each one with yJ0 and passes matches to NJm. NJm uses
 * dJw to test whether a stored folder already covers the path, then stores the entry in Vfx, Efz,
 * vbV or IbQ. ScanCookies walks folders through RJK, which finds a rule for each file with WJ7 and
 * adds matches to MbE. Scan loops wait in 200 ms sleeps while AvC returns true, stop when AMy is
 * set, raise counters and notify the matching handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using LsM;
using qmW;
using ojC;
using iim;
using HQb2;

namespace yJE
{
    public partial class wJQ
    {
        /// <summary>
        /// Runs at most one command: the first in this chain whose flag is set, so the order of the
        /// checks decides which command wins when several flags are true. The commands are an
        /// update, a quarantine listing, a restore, a delete, two qu9 calls, two Oul calls and two
        /// ignore-list reports. Any exception is logged by Wfm.APH with its message and is not
        /// rethrown.
        /// </summary>
        private void zJ3()
        {
            try
            {
                if (this.JM4)
                {
                    // HJP catches its own exceptions, so Update_Finished is set even when the
                    // update fails.
                    this.DM2 = GmM.eCurrentAction.Update_In_Progress;
                    this.HJP();
                    this.DM2 = GmM.eCurrentAction.Update_Finished;
                }
                else if (this.ib0)
                {
                    // Publishes the DataSet from WfC.xCe through a static slot rather than a
                    // return value, because this method returns nothing.
                    hQMj.gQMs.QQgV = this.WfC.xCe();
                }
                else if (this.qbT)
                {
                    if (!string.IsNullOrEmpty(this.obx))
                    {
                        // obx may hold several ids separated by '|'. For "a|b" this calls FJp("a")
                        // and then FJp("b"). Each call overwrites obx with its single id, so
                        // afterwards obx holds only the last id.
                        List<string> entryIds = this.obx.Split(new char[] { '|' }).ToList();
                        foreach (string entryId in entryIds)
                        {
                            this.FJp(entryId);
                        }
                    }
                    else
                    {
                        // With no ids, FJp leaves obx unchanged and hands that null or empty value
                        // to WfC.sCD.
                        this.FJp(string.Empty);
                    }
                }
                else if (this.nM8)
                {
                    this.DM2 = GmM.eCurrentAction.QuarantineDelete_In_Progress;
                    if (!string.IsNullOrEmpty(this.vM3))
                    {
                        // Unlike the restore branch, this calls WfC.qCk for each id directly, so
                        // vM3 keeps the full '|' list.
                        List<string> entryIds = this.vM3.Split(new char[] { '|' }).ToList();
                        foreach (string entryID in entryIds)
                        {
                            this.WfC.qCk(entryID);
                        }
                    }
                    else
                    {
                        this.WfC.qCk(string.Empty);
                    }
                    this.DM2 = GmM.eCurrentAction.QuarantineDelete_In_Finished;
                }
                else if (this.gMY)
                {
                    bool added = false;
                    // The out flag from qu9 is discarded. Only the side effect of adding nM6 to
                    // the Files list is kept.
                    this.qu9(this.nM6, GmM.eIgnoreListType.Files, true, out added);
                }
                else if (this.LMt)
                {
                    bool added = false;
                    this.qu9(this.oM1, GmM.eIgnoreListType.Folder, true, out added);
                }
                else if (this.cM5)
                {
                    this.Oul(this.rMa, GmM.eIgnoreListType.Folder);
                }
                else if (this.iMl)
                {
                    this.Oul(this.kMo, GmM.eIgnoreListType.Files);
                }
                else if (this.dMc)
                {
                    if (this.dbj != null)
                    {
                        // Each handler is checked for null first, so with no listener nuY is never
                        // called.
                        this.dbj(this.nuY(GmM.eIgnoreListType.Files));
                    }
                }
                else if (this.TMB)
                {
                    if (this.IbC != null)
                    {
                        this.IbC(this.nuY(GmM.eIgnoreListType.Folder));
                    }
                }
            }
            catch (Exception ex)
            {
                this.Wfm.APH(hECL.BECh.EECs(-1672092188 ^ 1746207213 ^ -196936273) + ex.Message);
            }
        }

        /// <summary>
        /// A non-empty argument replaces obx. A null or empty argument reuses the obx stored
        /// earlier. If sCD throws, the exception propagates and DM2 stays at the in-progress value.
        /// </summary>
        public bool FJp(string entryIds)
        {
            bool result = false;
            this.DM2 = GmM.eCurrentAction.QuarantineRestore_In_Progess;
            if (!string.IsNullOrEmpty(entryIds))
            {
                this.obx = entryIds;
            }
            result = this.WfC.sCD(this.obx);
            this.DM2 = GmM.eCurrentAction.QuarantineRestore_Finished;
            return result;
        }

        /// <summary>
        /// Follows the same pattern as FJp, but uses vM3 and returns no result. An empty argument
        /// deletes whatever ids vM3 already holds.
        /// </summary>
        public void LJ2(string entryIds)
        {
            this.DM2 = GmM.eCurrentAction.QuarantineDelete_In_Progress;
            if (!string.IsNullOrEmpty(entryIds))
            {
                this.vM3 = entryIds;
            }
            this.WfC.qCk(this.vM3);
            this.DM2 = GmM.eCurrentAction.QuarantineDelete_In_Finished;
        }

        /// <summary>
        /// The handler receives the same list object that is cleared right after it returns. A
        /// listener that needs the items later must copy them during the call.
        /// </summary>
        public void lJn()
        {
            List<jIe.sI7> items = this.WfC.VC7();
            if (this.MbL != null)
            {
                this.MbL(items);
            }
            items.Clear();
        }

        public DataSet BJX()
        {
            DataSet dataSet = this.WfC.xCe();
            return dataSet;
        }

        /// <summary>
        /// Registers OuP as the updater's callback before asking tik(true) for the status. miv runs
        /// only when an update is reported. The result is true whenever no exception occurred,
        /// including when no update was needed.
        /// </summary>
        public bool HJP()
        {
            bool success = false;
            try
            {
                YiD updater = new YiD();
                updater.d7z(new YiD.cE6J(this.OuP));
                if (updater.tik(true) == GmM.eUpdateStatus.NewUpdateAvailable)
                {
                    updater.miv();
                }
                success = true;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(hECL.BECh.EECs(-1269234395 ^ -1269097221) + ex.Message);
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Tries up to three ways to get the full path of the process image into a 1024-character
        /// buffer and returns on the first one that succeeds. Every opened handle is closed in a
        /// finally block. Any exception is swallowed, leaving path empty and the result false.
        /// </summary>
        public bool eJN(IntPtr handle, Process process, out string path)
        {
            StringBuilder buffer = new StringBuilder(1024);
            path = string.Empty;
            try
            {
                // The first attempt runs only when the OS major version is 6 or higher. The later
                // attempts also run when it fails.
                if (Environment.OSVersion.Version.Major >= 6)
                {
                    IntPtr queryHandle = LQxe.yQx7.BQzl(1040u, 0, (uint)process.Id);
                    if (queryHandle != IntPtr.Zero)
                    {
                        try
                        {
                            // size starts as the buffer capacity and is passed by ref, so the
                            // native call both reads it as a limit and can update it.
                            int size = buffer.Capacity;
                            if (LQxe.yQx7.GQzB(queryHandle, 0, buffer, ref size))
                            {
                                path = buffer.ToString();
                                return true;
                            }
                        }
                        finally
                        {
                            LQxe.yQx7.aQz5(queryHandle);
                        }
                    }
                }
                // The second attempt passes a zero module handle, which asks for the process's
                // main module. A non-zero return counts as success.
                IntPtr moduleHandle = LQxe.yQx7.BQzl(1040u, 0, (uint)process.Id);
                if (moduleHandle != IntPtr.Zero)
                {
                    try
                    {
                        if (LQxe.yQx7.vQzY(moduleHandle, IntPtr.Zero, buffer, buffer.Capacity) != 0u)
                        {
                            path = buffer.ToString();
                            return true;
                        }
                    }
                    finally
                    {
                        LQxe.yQx7.aQz5(moduleHandle);
                    }
                }
                // The third attempt opens the process with a different access value and reads an
                // image path that must be mapped onto a drive letter.
                IntPtr imageHandle = LQxe.yQx7.BQzl(1024u, 0, (uint)process.Id);
                if (imageHandle != IntPtr.Zero)
                {
                    try
                    {
                        if (LQxe.yQx7.yQzc(imageHandle, buffer, buffer.Capacity) != 0u)
                        {
                            // The image path is copied out before the loop, because each TQz6 call
                            // below overwrites the same buffer.
                            string devicePath = buffer.ToString();
                            foreach (string drive in Environment.GetLogicalDrives())
                            {
                                // For each drive such as "C:\", the trailing backslash is removed
                                // and the prefix for "C:" is read into the buffer.
                                if (LQxe.yQx7.TQz6(drive.TrimEnd(new char[] { '\\' }), buffer, buffer.Capacity) != 0u)
                                {
                                    if (devicePath.StartsWith(buffer.ToString()))
                                    {
                                        // buffer.Length is the length of the matched prefix. For
                                        // an image string made of prefix P followed by "\x\y.exe",
                                        // the result is "C:\x\y.exe".
                                        devicePath = devicePath.Remove(0, buffer.Length);
                                        path = drive.TrimEnd(new char[] { '\\' }) + devicePath;
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        LQxe.yQx7.aQz5(imageHandle);
                    }
                }
            }
            catch (Exception)
            {
            }
            // Also reached when every attempt fails or no drive prefix matches.
            return false;
        }

        /// <summary>
        /// Starts the Memory progress with a total of 0 before any paths are known. RGg is created
        /// or emptied first, so QJa collects only the directories found in this scan.
        /// </summary>
        public void eJo()
        {
            this.IJY(uQbp.LoadString(hECL.BECh.EECs(-932041209 ^ -932170737)), true, string.Empty, GmM.eScanArea.Memory, 0);
            if (IOR.FOu.RGg == null)
            {
                IOR.FOu.RGg = new List<string>();
            }
            else
            {
                IOR.FOu.RGg.Clear();
            }
            List<string> modulePaths = null;
            try
            {
                try
                {
                    modulePaths = this.gJr();
                    if (this.xbZ == null)
                    {
                        this.xbZ = new ljj();
                    }
                    // xbZ is created once and reused, and sCQ(0) is applied to it before each
                    // scan.
                    this.xbZ.sCQ(0);
                    foreach (string modulePath in modulePaths)
                    {
                        // Waits in 200 ms steps while AvC returns true, then checks AMy. A break
                        // here still lets QJa run, but gJt is skipped.
                        while (this.AvC())
                        {
                            Thread.Sleep(200);
                        }
                        if (this.AMy)
                        {
                            break;
                        }
                        if (!string.IsNullOrEmpty(modulePath))
                        {
                            if (this.AMy)
                            {
                                // Returning here skips both QJa and the completion message. The
                                // finally block still clears the list.
                                return;
                            }
                            // WbY is also incremented once per process in gJr, so it counts
                            // processes and non-empty paths together.
                            this.WbY++;
                            ulong key = 0uL;
                            jIe.sI7 entry = new jIe.sI7();
                            GmM.eDbType dbType;
                            tsf<ulong> rule = null;
                            // yJ0 fills in the entry, key, database type and rule. Only paths for
                            // which it returns true reach NJm, and NJm's return value is ignored.
                            if (this.yJ0(modulePath, ref entry, out key, out dbType, string.Empty, out rule))
                            {
                                this.NJm<ulong>(entry, key, dbType, GmM.eScanArea.Memory, rule);
                            }
                        }
                    }
                    if (IOR.FOu.WGx)
                    {
                        this.QJa(modulePaths);
                    }
                    if (!this.AMy)
                    {
                        this.gJt(uQbp.LoadString(hECL.BECh.EECs(unchecked(-207905666 + 494406522) ^ 286375386)), false, string.Empty, 0);
                    }
                }
                catch (Exception ex)
                {
                    this.Wfm.APH(hECL.BECh.EECs(unchecked(-207905666 + 494406522) ^ 286375336) + ex.Message);
                }
            }
            finally
            {
                if (modulePaths != null)
                {
                    // gJr can return null when Process.GetProcesses throws. The foreach then
                    // fails, the outer catch logs it, and this null check keeps the finally block
                    // from failing too.
                    modulePaths.Clear();
                }
            }
        }

        /// <summary>
        /// Does anything only for a QuickScan. Each module's directory is lower-cased and kept
        /// unless it contains one of three fixed substrings. The kept directories are added to RGg
        /// without duplicates, YR9's results are appended with no duplicate check, and fRY receives
        /// the combined array.
        /// </summary>
        public void QJa(List<string> modulePaths)
        {
            if (IOR.FOu.YZ2.ScanType == GmM.eScanType.QuickScan)
            {
                foreach (string modulePath in modulePaths)
                {
                    string directory = Path.GetDirectoryName(modulePath).ToLower();
                    bool isSystemFolder = directory.Contains(hECL.BECh.EECs(unchecked(1471995345 + -80942551) ^ 1391189388))
                        || directory.Contains(hECL.BECh.EECs(-1441914217 << 5 ^ 1103385218))
                        || directory.Contains(hECL.BECh.EECs(983407257 >> 1 ^ 491575236));
                    if (!isSystemFolder)
                    {
                        if (!IOR.FOu.RGg.Contains(directory))
                        {
                            IOR.FOu.RGg.Add(directory);
                        }
                    }
                }
                IOR.FOu.RGg.AddRange(this.YR9());
                this.fRY(IOR.FOu.RGg.ToArray());
            }
        }

        /// <summary>
        /// Lists all processes and collects the lower-cased FileName of each loaded module,
        /// skipping any path already in the list. A per-process failure is logged with the process
        /// name and the loop moves on. The list is created only after GetProcesses succeeds, so an
        /// early failure returns null.
        /// </summary>
        public List<string> gJr()
        {
            List<string> modulePaths = null;
            try
            {
                Process[] processes = Process.GetProcesses();
                modulePaths = new List<string>();
                foreach (Process process in processes)
                {
                    while (this.AvC())
                    {
                        Thread.Sleep(200);
                    }
                    if (this.AMy)
                    {
                        break;
                    }
                    this.WbY++;
                    try
                    {
                        try
                        {
                            foreach (ProcessModule processModule in process.Modules)
                            {
                                string fileName = processModule.FileName.ToLower();
                                if (!modulePaths.Contains(fileName))
                                {
                                    modulePaths.Add(fileName);
                                }
                            }
                        }
                        catch (Win32Exception)
                        {
                            string imagePath = string.Empty;
                            // When the modules cannot be enumerated, eJN supplies only the image
                            // path. That path is added as eJN returns it, without lower-casing or
                            // a duplicate check.
                            if (this.eJN(IntPtr.Zero, process, out imagePath))
                            {
                                modulePaths.Add(imagePath);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        this.Wfm.APH(hECL.BECh.EECs(608453493 ^ -296661541 ^ -904457206) + ex.Message + hECL.BECh.EECs(2144439853 ^ 2144572641) + process.ProcessName);
                    }
                }
            }
            catch (Exception ex)
            {
                this.Wfm.APH(string.Format(hECL.BECh.EECs(1617951909 ^ 1617815161), ex.Message));
            }
            return modulePaths;
        }

        /// <summary>
        /// Counts only the files directly in the root folder for the progress total, even though
        /// RJK also recurses into subfolders.
        /// </summary>
        private void ScanCookies()
        {
            try
            {
                string cookiesPath = bZC.pZj.Phn();
                string skipPattern = hECL.BECh.EECs(-266048011 ^ -265914671);
                DirectoryInfo startDirectory = new DirectoryInfo(cookiesPath);
                // Resetting the attributes can throw, for example when the folder is missing. The
                // catch below then logs the error and the whole cookie scan is skipped.
                startDirectory.Attributes = FileAttributes.Normal;
                this.IJY(uQbp.LoadString(hECL.BECh.EECs(~-840260243 ^ 840384936)), true, string.Empty, GmM.eScanArea.Cookies, startDirectory.GetFiles().Length);
                this.RJK(startDirectory, skipPattern);
                // On OS version 6.2 or 6.3, the root and one named subfolder are walked again with
                // a second skip pattern, so root files can be checked a second time.
                bool isWindows8 = Environment.OSVersion.Version.Major == 6 && (Environment.OSVersion.Version.Minor == 2 || Environment.OSVersion.Version.Minor == 3);
                if (isWindows8)
                {
                    skipPattern = hECL.BECh.EECs(-509315241 ^ -509187059);
                    List<string> folders = new List<string>();
                    folders.Add(cookiesPath);
                    folders.Add(Path.Combine(cookiesPath, hECL.BECh.EECs(-1422680504 ^ -1422818000)));
                    foreach (string folder in folders)
                    {
                        startDirectory = new DirectoryInfo(folder);
                        this.RJK(startDirectory, skipPattern);
                    }
                }
                if (Environment.OSVersion.Version.Major == 10)
                {
                    skipPattern = hECL.BECh.EECs(1192335614 ^ 1192461220);
                    // On major version 10, Wfm.mN9 supplies the folders to walk, using a third
                    // skip pattern.
                    List<string> folders = this.Wfm.mN9();
                    foreach (string folder in folders)
                    {
                        startDirectory = new DirectoryInfo(folder);
                        this.RJK(startDirectory, skipPattern);
                    }
                }
                if (!this.AMy)
                {
                    this.IJY(uQbp.LoadString(hECL.BECh.EECs(-1478573388 ^ -1478698698)), false, string.Empty, GmM.eScanArea.Cookies, 0);
                }
            }
            catch (Exception ex)
            {
                this.Wfm.APH(hECL.BECh.EECs(703877632 ^ 704006582) + ex.Message);
            }
        }

        /// <summary>
        /// Walks a folder tree recursively. For each file it takes a domain from the file name,
        /// looks the domain up in cff, and stores each match in MbE. The single try block means one
        /// failure abandons the rest of this folder and its subfolders, while sibling folders
        /// handled by the caller continue.
        /// </summary>
        private void RJK(DirectoryInfo directory, string skipPattern)
        {
            try
            {
                if (directory != null && directory.Exists)
                {
                    foreach (FileInfo fileInfo in directory.GetFiles())
                    {
                        if (this.AMy)
                        {
                            return;
                        }
                        // The name is lower-cased before the search, so a pattern containing
                        // upper-case letters never matches.
                        if (fileInfo.Name.ToLower().IndexOf(skipPattern) != -1)
                        {
                            continue;
                        }
                        string domain = fileInfo.Name;
                        domain = domain.Replace(hECL.BECh.EECs(983407257 >> 1 ^ 491574932), string.Empty);
                        // The domain is the text between the last start marker and the last end
                        // marker. With start at 3 and end at 10, Substring(4, 6) keeps characters
                        // 4 to 9.
                        int start = domain.LastIndexOf(hECL.BECh.EECs(unchecked(-207905666 + 494406522) ^ 286422796));
                        int end = domain.LastIndexOf(hECL.BECh.EECs(-1572253437 ^ -1572303191));
                        if (start != -1 && end != -1)
                        {
                            domain = domain.Substring(start + 1, end - (start + 1));
                        }
                        else if (start != -1)
                        {
                            domain = domain.Substring(start + 1);
                        }
                        else if (end != -1)
                        {
                            // When only the end marker is found, the marker itself is kept, unlike
                            // in the case where both markers are found.
                            domain = domain.Substring(0, end + 1);
                        }
                        // Files with no matching rule are still counted in WbY, but nothing is
                        // stored for them.
                        tsf<string> rule = this.WJ7<string>(domain, ref this.cff);
                        if (rule != null)
                        {
                            jIe.sI7 entry = new jIe.sI7();
                            entry.kIb = GmM.eDbType.Cookies;
                            entry.ikL = GmM.eScanArea.Cookies;
                            entry.KIS = fileInfo.FullName;
                            entry.fIT = this.Wfm.sXg(fileInfo.FullName);
                            string key = this.Wfm.tPK(domain);
                            // juc sets the entry's action from the rule. Entries marked Skipped
                            // are not stored and are not counted in ObB.
                            this.juc(rule.xsW(), ref entry);
                            if (entry.oIJ != GmM.eActionType.Skipped)
                            {
                                // ObB is raised and Ybe notified only when BuE reports that the
                                // entry was added under key in MbE.
                                if (this.BuE<string>(ref this.MbE, key, entry))
                                {
                                    this.ObB++;
                                    if (this.Ybe != null)
                                    {
                                        this.Ybe(this.ObB, ref entry, key);
                                    }
                                }
                            }
                        }
                        this.WbY++;
                    }
                    foreach (DirectoryInfo subDirectory in directory.GetDirectories())
                    {
                        this.RJK(subDirectory, skipPattern);
                    }
                }
            }
            catch (Exception ex)
            {
                this.Wfm.APH(hECL.BECh.EECs(unchecked(-(-2113799743)) ^ 2113674715) + ex.Message);
            }
        }

        /// <summary>
        /// Uses vEFS.CEF0, with value set as LEFT, as the match test, and returns the last matching
        /// rule, so later rules win over earlier ones. A null collection makes LastOrDefault throw;
        /// the exception is logged and null is returned.
        /// </summary>
        public tsf<T> WJ7<T>(T value, ref ICollection<tsf<T>> rules)
        {
            vEFS<T> matcher = new vEFS<T>();
            matcher.LEFT = value;
            tsf<T> rule = null;
            try
            {
                rule = rules.LastOrDefault(new Func<tsf<T>, bool>(matcher.CEF0));
            }
            catch (Exception ex)
            {
                this.Wfm.APH(hECL.BECh.EECs(unchecked(-(-2113799743)) ^ 2113673765) + ex.Message);
            }
            return rule;
        }

        /// <summary>
        /// Stores one match in the dictionary chosen by dbType and notifies listeners by scan area.
        /// It returns the stored folder entry that covers this path when dJw rejects it, and null
        /// in every other case.
        /// </summary>
        private jIe.sI7 NJm<T>(jIe.sI7 entry, ulong key, GmM.eDbType dbType, GmM.eScanArea scanArea, tsf<T> rule)
        {
            bool added = false;
            entry.ikL = scanArea;
            jIe.sI7 found = null;
            // A positive pkN on the entry overrides the rule's action. For example, pkN 3 uses 3,
            // while pkN 0 uses rule.xsW(). The rule must therefore be non-null whenever pkN is 0
            // or less.
            int action = entry.pkN > 0 ? entry.pkN : rule.xsW();
            this.juc(action, ref entry);
            if (entry.oIJ == GmM.eActionType.Skipped)
            {
                return found;
            }
            if (IOR.FOu.cGb && this.LbH != null)
            {
                // When cGb is set, an entry is dropped if any key in LbH is a case-insensitive
                // prefix of its path.
                if (this.LbH.Count((KeyValuePair<string, List<jIe.sI7>> m) => entry.KIS.StartsWith(m.Key, StringComparison.CurrentCultureIgnoreCase)) > 0)
                {
                    Trace.Write(string.Format(hECL.BECh.EECs(-1900102786 ^ -1153706344 ^ 898068926), entry.KIS));
                    return found;
                }
            }
            if (!this.dJw(entry, key, dbType, out found))
            {
                Trace.Write(string.Format(hECL.BECh.EECs(unchecked(1316975520 - -2081260509) ^ -896603219), entry.KIS));
                return found;
            }
            // Only these four database types are stored. Any other type, such as Cookies, leaves
            // added false, so nothing is counted.
            if (dbType.Equals(GmM.eDbType.Md5))
            {
                added = this.BuE<ulong>(ref this.Vfx, key, entry);
            }
            else if (dbType.Equals(GmM.eDbType.FilePaths))
            {
                added = this.BuE<ulong>(ref this.Efz, key, entry);
            }
            else if (dbType.Equals(GmM.eDbType.FileSignature))
            {
                added = this.BuE<ulong>(ref this.vbV, key, entry);
            }
            else if (dbType.Equals(GmM.eDbType.Folders))
            {
                added = this.BuE<ulong>(ref this.IbQ, key, entry);
                if (added)
                {
                    // When a folder is added, PJk removes every stored file-level entry beneath
                    // it. PJk always returns true, so added stays true.
                    added = this.PJk(entry, key);
                }
            }
            if (added)
            {
                // Only the Memory and FileSystem areas have counters and handlers. Matches in any
                // other area are stored silently.
                if (scanArea == GmM.eScanArea.Memory)
                {
                    this.Ub5++;
                    if (this.hbI != null)
                    {
                        this.hbI(this.Ub5, ref entry, key);
                    }
                }
                else if (scanArea == GmM.eScanArea.FileSystem)
                {
                    this.Jbl++;
                    if (this.dbD != null)
                    {
                        this.dbD(this.Jbl, ref entry, key);
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Rebuilds the file-path, hash and signature stores, dropping from each list the entries
        /// whose path lies under the folder's path. Always returns true, even when rebuilding
        /// throws.
        /// </summary>
        public bool PJk(jIe.sI7 folderEntry, ulong key)
        {
            bool result = true;
            try
            {
                if (this.Efz != null)
                {
                    // ToDictionary builds new dictionaries and keeps every key, even when its
                    // filtered list becomes empty.
                    this.Efz = this.Efz.ToDictionary((KeyValuePair<ulong, List<jIe.sI7>> x) => x.Key, delegate (KeyValuePair<ulong, List<jIe.sI7>> x)
                    {
                        List<jIe.sI7> value = x.Value;
                        return value.Where((jIe.sI7 X) => !X.KIS.StartsWith(folderEntry.KIS, StringComparison.CurrentCultureIgnoreCase)).ToList<jIe.sI7>();
                    });
                }
                if (this.Vfx != null)
                {
                    this.Vfx = this.Vfx.ToDictionary((KeyValuePair<ulong, List<jIe.sI7>> x) => x.Key, delegate (KeyValuePair<ulong, List<jIe.sI7>> x)
                    {
                        List<jIe.sI7> value = x.Value;
                        return value.Where((jIe.sI7 X) => !X.KIS.StartsWith(folderEntry.KIS, StringComparison.CurrentCultureIgnoreCase)).ToList<jIe.sI7>();
                    });
                }
                if (this.vbV != null)
                {
                    this.vbV = this.vbV.ToDictionary((KeyValuePair<ulong, List<jIe.sI7>> x) => x.Key, delegate (KeyValuePair<ulong, List<jIe.sI7>> x)
                    {
                        List<jIe.sI7> value = x.Value;
                        return value.Where((jIe.sI7 X) => !X.KIS.StartsWith(folderEntry.KIS, StringComparison.CurrentCultureIgnoreCase)).ToList<jIe.sI7>();
                    });
                }
            }
            catch (Exception ex)
            {
                this.Wfm.APH(hECL.BECh.EECs(unchecked(667014037 + 515275649) ^ 1182421550) + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// For the Md5, Folders and Cookies types, looks for any entry stored in IbQ whose path is
        /// a case-insensitive prefix of the entry's path, and returns false when one is found. The
        /// check is a plain string prefix, so a folder "c:\a" also covers "c:\ab\x". Equal paths
        /// count as covered too. FilePaths and FileSignature, a null IbQ, and an exception all
        /// return true.
        /// </summary>
        public bool dJw(jIe.sI7 entry, ulong key, GmM.eDbType dbType, out jIe.sI7 found)
        {
            bool result = true;
            found = null;
            try
            {
                switch (dbType)
                {
                    case GmM.eDbType.Md5:
                    case GmM.eDbType.Folders:
                    case GmM.eDbType.Cookies:
                        if (this.IbQ != null)
                        {
                            found = this.IbQ.Values.SelectMany((List<jIe.sI7> v) => v).FirstOrDefault((jIe.sI7 s) => entry.KIS.StartsWith(s.KIS, StringComparison.CurrentCultureIgnoreCase));
                            result = (found == null);
                        }
                        break;
                    case GmM.eDbType.FilePaths:
                        break;
                    case GmM.eDbType.FileSignature:
                        break;
                }
            }
            catch (Exception ex)
            {
                this.Wfm.APH(hECL.BECh.EECs(-492996452 ^ -492870236) + ex.Message);
            }
            return result;
        }
    }
}
