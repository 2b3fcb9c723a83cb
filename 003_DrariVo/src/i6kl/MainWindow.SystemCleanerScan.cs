/*
 * Loads a malware scan's results into the window's shared result store, and runs a system-cleaner
 * scan over a chosen set of categories. LoadAspResultData reads the scan summary and log into
 * t67y, where it filters and orders the result lists. It then copies them through
 * SetMalwareResultsCopy, tallies entries matching certain lower-case registry paths into t67y's
 * counters, and calls ASPScanResult. GetScanTypeValue turns the categories selected in
 * cqVA.pqVB.zqDh into a semicolon-separated string of integers, which StartSystemCleanerScan
 * parses back to reset junk totals and dispatch each category to a JunkScanner routine.
 * IsCmdDisabled reads the per-user DisableCMD policy, which gates the DNS cache scan, and every
 * method logs its exceptions through U62d.wV9 without rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Win32;

namespace i6kl
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Takes the infection count from the summary that wkC.gk2.nwz.j11() returns and stores it
        /// in cqVA.pqVB.BqW4 and MalwareScan.zhy. C628 gets the ignored count, or zero when slb()
        /// reports zero, and a set log path loads the parsed log into t67y. ASPScanResult runs
        /// after the log step whether or not a path was present, but an exception anywhere skips it
        /// and is logged instead.
        /// </summary>
        void LoadAspResultData()
        {
            try
            {
                var resultReader = new ResultLogs.W7k();
                var scanInfo = wkC.gk2.nwz.j11();
                V62K = Convert.ToString(scanInfo.cYP());

                var scanValue = scanInfo.yYj();
                // The value is turned to text and then parsed, so a non-numeric result throws
                // FormatException and lands in the catch.
                cqVA.pqVB.BqW4 = Convert.ToInt32(scanValue.ToString());

                MalwareScan.zhy.SetInfectionCount(Convert.ToInt32(cqVA.pqVB.BqW4));

                var status = 0;
                if (MalwareScan.zhy.slb() == 0)
                {
                    C628 = 0;
                }
                else
                {
                    C628 = scanInfo.GetIgnoredCount();
                }
                if (!string.IsNullOrEmpty(scanInfo.LogPath) && status != -1)
                {
                    r6CR = scanInfo.LogPath;

                    var results = new Dictionary<string, List<ScanResults.UiT>>();
                    // G7a fills the dictionary passed by ref from the log file at LogPath; its
                    // keys become the Identifier of every item in that key's list two steps below.
                    resultReader.G7a<string, List<ScanResults.UiT>>(ref results, scanInfo.LogPath);

                    // Keeps, per key, the items neither quarantined nor ignored, then drops the
                    // keys left empty; each item takes its key as its name.
                    t67y.wlB(results.ToDictionary(pair => pair.Key, pair => pair.Value.Where(item => item.Bio != pee.pex.eActionType.Quarantine && item.Bio != pee.pex.eActionType.Ignored).ToList()));
                    // Removing empty lists here also means the later ordering by each list's first
                    // threat level always reads a real item rather than a default value.
                    t67y.wlB(t67y.blT().Where(pair => pair.Value.Count > 0).ToDictionary(pair => pair.Key, pair => pair.Value));
                    // All is used only to visit every pair, and the lambda returns true so no pair
                    // is skipped. Items from the WindowsSettings scan area are set to
                    // NoActionTaken after the filter above, so this change does not affect which
                    // items were kept.
                    t67y.blT().All(pair => { pair.Value.ForEach(item => { item.Identifier = pair.Key; if (item.V5g == pee.pex.eScanArea.WindowsSettings) item.Bio = pee.pex.eActionType.NoActionTaken; }); return true; });
                    // Orders keys by the threat level of each list's first item.
                    t67y.wlB(t67y.blT().OrderBy(pair => pair.Value.Select(item => item.ThreatLevel).FirstOrDefault()).ToDictionary(pair => pair.Key, pair => pair.Value));

                    // From here on, only t67y.blT() holds the working results; the raw log
                    // dictionary and the summary object are released.
                    results.Clear();
                    results = null;
                    scanInfo = null;
                    // The new dictionary holds the same list objects as t67y, because ToDictionary
                    // copies only the references to each value.
                    SetMalwareResultsCopy(t67y.blT().ToDictionary(pair => pair.Key, pair => pair.Value));

                    foreach (var pair in t67y.blT())
                    {
                        // The GetMalwareResultsCopy() lookup uses the keys of t67y.blT(), so both must hold the
                        // same keys. A missing key throws KeyNotFoundException, which the outer
                        // catch logs, and the rest of the load is skipped.
                        foreach (var item in GetMalwareResultsCopy()[pair.Key].ToArray())
                        {
                            // U6Cn is only ever set here, never cleared, so it is true if any list
                            // now has an item or if the flag was already true before this call.
                            U6Cn = true;
                        }
                    }

                    // Rebuilds the copy from t67y before counting, so the lookups below see the
                    // same keys as the outer loops.
                    if (U6Cn)
                    {
                        SetMalwareResultsCopy(t67y.blT().ToDictionary(pair => pair.Key, pair => pair.Value));
                        if (GetMalwareResultsCopy().Count > 0)
                        {
                            foreach (var pair in t67y.blT())
                            {
                                // Adds one to the Qlx counter per matching entry (their paths are
                                // kept in lower case). The next loop adds to the same counter, so
                                // an entry that matches both is counted twice.
                                foreach (var item in GetMalwareResultsCopy()[pair.Key].Where(entry => entry.lii.Contains(@"software\microsoft\webtv\nsvhf")).Select(entry => entry))
                                {
                                    t67y.SetItemCount(t67y.GetItemCount() + 1);
                                }
                            }
                            foreach (var pair in t67y.blT())
                            {
                                // An entry counts only when its path both starts with the
                                // data-store key (leading backslash included) and contains the
                                // autorun subkey.
                                foreach (var item in GetMalwareResultsCopy()[pair.Key].Where(entry => entry.lii.Contains(@"\software\classes\clsid\aniimpl datastore.object.autorun\autorun") && entry.lii.StartsWith(@"\software\classes\clsid\aniimpl datastore.object"))
                                        .Select(entry => entry))
                                {
                                    t67y.SetItemCount(t67y.GetItemCount() + 1);
                                }
                            }
                            foreach (var pair in t67y.blT())
                            {
                                // Uses the same two-part test as the loop above, but each hit
                                // raises the recompile counter instead of the item counter.
                                foreach (var item in GetMalwareResultsCopy()[pair.Key].Where(entry => entry.lii.Contains(@"software\classes\scrolls\scrolls\defaulticon") && entry.lii.StartsWith(@"\software\classes\scrolls\scrolls"))
                                        .Select(entry => entry))
                                {
                                    t67y.SetRecompileCount(t67y.GetRecompileCount() + 1);
                                }
                            }
                            foreach (var pair in t67y.blT())
                            {
                                // A path containing this text anywhere counts, since there is no
                                // prefix test. Example: two lists with one matching entry each add
                                // 2 to the RiskThree counter.
                                foreach (var item in GetMalwareResultsCopy()[pair.Key].Where(entry => entry.lii.Contains(@"software\microsoft\.netframework"))
                                        .Select(entry => entry))
                                {
                                    t67y.SetRiskThreeCount(t67y.GetRiskThreeCount() + 1);
                                }
                            }
                        }
                    }
                }
                ASPScanResult();
            }
            catch (Exception ex)
            {
                U62d.wV9("LoadASPResultData()", ex.Message);
            }
        }

        /// <summary>
        /// Returns true only when HKCU\SOFTWARE\Policies\Microsoft\Windows\System exists and its
        /// DisableCMD value is nonzero. A missing key or value gives false, because the default is
        /// 0. A read or conversion error is logged and also gives false.
        /// </summary>
        bool IsCmdDisabled()
        {
            var isDisabled = false;
            RegistryKey policyKey;
            try
            {

                policyKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Policies\Microsoft\Windows\System");
                if (policyKey != null)
                {
                    var disableCmd = Convert.ToInt32(policyKey.GetValue("DisableCMD", 0));
                    if (disableCmd == 0)
                    {
                        isDisabled = false;
                    }
                    else
                    {
                        isDisabled = true;
                    }

                }
            }
            catch (Exception ex)
            {
                U62d.wV9("isCMDDisabled()", ex.Message);
            }


            return isDisabled;
        }

        /// <summary>
        /// Appends each selected type's integer value followed by a semicolon, so types 3 and 7
        /// give "3;7;", and no selection gives an empty string. If a conversion fails midway, the
        /// part built so far is returned.
        /// </summary>
        string GetScanTypeValue()
        {
            var scanTypeValue = "";
            try
            {
                foreach (var scanType in cqVA.pqVB.zqDh)
                {
                    scanTypeValue += Convert.ToInt32(scanType) + ";";
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("f_GetScanTypeValue()", ex.Message);
            }
            return scanTypeValue;
        }
        /// <summary>
        /// Parses the string built by GetScanTypeValue. RemoveEmptyEntries drops the empty part
        /// after the trailing semicolon, so "3;7;" yields 3 and 7. Categories are scanned in the
        /// order they appear in the string.
        /// </summary>
        void StartSystemCleanerScan(string scanTypeValue)
        {
            try
            {
                var scanTypes = new List<wbp.NbF.SystemCleanerType>();
                var scanTypeParts = scanTypeValue.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (var index = 0; index < scanTypeParts.Count(); index++)
                {

                    // A non-numeric part throws here, and the catch ends the whole scan before any
                    // category runs.
                    var scanType = Convert.ToInt32(scanTypeParts[index]);
                    switch (scanType)
                    {
                        // These four categories are left out of the list, so their empty cases in
                        // the dispatch switch below are never reached.
                        case (int)wbp.NbF.SystemCleanerType.Temporary_Files:
                        case (int)wbp.NbF.SystemCleanerType.Report_And_Log_Files:
                        case (int)wbp.NbF.SystemCleanerType.Thumbnail_Cache:
                        case (int)wbp.NbF.SystemCleanerType.Old_Prefetch_Data:
                            continue;
                    }
                    // Any other integer is cast to the enum even if it names no member; such a
                    // value matches no case below and does nothing.
                    scanTypes.Add((wbp.NbF.SystemCleanerType)scanType);
                }

                scanTypeParts = null;

                var cleaner = new JunkScan.JunkScanner();
                // Clears the shared static collections and the totals in cqVA.pqVB before the
                // first category, so values left from a previous run are not added to this one.
                JunkScan.JunkScanner.cT8.Clear();
                JunkScan.JunkScanner.KTg.Clear();
                cqVA.pqVB.nqWd = 0;
                cqVA.pqVB.SetJunkSize(0);
                cqVA.pqVB.DqWT = 0;
                cqVA.pqVB.vqWB = 0;
                SetJunkTabItemsValue(true);

                mT7.fTp.DateFilter = null;

                foreach (var cleanerType in scanTypes)
                {
                    // PqWo is checked before each category, so setting it stops the loop before
                    // the next routine starts; a routine already running is not interrupted here.
                    if (cqVA.pqVB.PqWo)
                    {
                        break;
                    }
                    // w62g is refreshed before each category, from the value mT7.fTp.ATr returns
                    // for cqVA.pqVB.KqUA().
                    w62g = Convert.ToString(mT7.fTp.ATr((cqVA.pqVB.KqUA())));

                    switch (cleanerType)
                    {
                        case wbp.NbF.SystemCleanerType.Backup_Files_Of_Windows:
                            cleaner.GetBackupCopiesOfWindows();
                            break;
                        case wbp.NbF.SystemCleanerType.Downloaded_Program_Files:
                            cleaner.GetDownloadedProgramFiles();
                            break;
                        case wbp.NbF.SystemCleanerType.Recently_Used_Programs:
                            cleaner.GetRecentlyUsedProgramsDocuments();
                            break;
                        case wbp.NbF.SystemCleanerType.Log_Files_and_Activity_Traces:
                            cleaner.GetLogFilesActivityTraces();
                            break;
                        case wbp.NbF.SystemCleanerType.Unnecessary_Files_of_Dot_Net:
                            cleaner.GetDotNetUnnecessaryFiles();
                            break;
                        case wbp.NbF.SystemCleanerType.Unnecessary_Files_of_WPF_Font:
                            cleaner.GetWPFFontFiles();
                            break;
                        case wbp.NbF.SystemCleanerType.Temporary_Files:
                            break;
                        case wbp.NbF.SystemCleanerType.Report_And_Log_Files:
                            break;
                        case wbp.NbF.SystemCleanerType.Thumbnail_Cache:
                            break;
                        case wbp.NbF.SystemCleanerType.Old_Prefetch_Data:
                            break;
                        case wbp.NbF.SystemCleanerType.Network_Passwords:
                            cleaner.GetNetworkPasswords();
                            break;
                        case wbp.NbF.SystemCleanerType.Other_Explorer_MRUs:
                            cleaner.GetOtherExplorerMRUs();
                            break;
                        case wbp.NbF.SystemCleanerType.Search_Auto_Complete:
                            // The IsVistaOrLater() flag chooses which of the two routines scans this
                            // category.
                            if (cqVA.pqVB.IsVistaOrLater())
                            {
                                cleaner.GetSearchAutoCompleteItems();
                            }
                            else
                            {
                                cleaner.GetFindAndSearchHistory();
                            }
                            break;
                        case wbp.NbF.SystemCleanerType.Taskbar_Jumplist:
                            cleaner.GetTaskbarJumplist();
                            break;
                        case wbp.NbF.SystemCleanerType.Chkdsk_File_Fragments:
                            cleaner.GetCheckdiskFileFragments();
                            break;
                        case wbp.NbF.SystemCleanerType.Clipboard:
                            cleaner.GetClipboardTextSize();
                            break;
                        case wbp.NbF.SystemCleanerType.Desktop_Shortcuts:
                            cleaner.GetDesktopShortcuts();
                            break;
                        case wbp.NbF.SystemCleanerType.DNS_Cache:
                            // The DNS cache is scanned only when the DisableCMD policy is absent
                            // or zero; otherwise this category is skipped without any message.
                            if (!IsCmdDisabled())
                            {
                                cleaner.GetDNSCache();
                            }
                            break;
                        case wbp.NbF.SystemCleanerType.Memory_Dumps:
                            cleaner.GetMemoryDumps();
                            break;
                        case wbp.NbF.SystemCleanerType.Start_Menu_Shortcuts:
                            cleaner.GetStartMenuShortcuts();
                            break;
                        case wbp.NbF.SystemCleanerType.Windows_Error_Reporting:
                            cleaner.GetWindowsErrorReporting();
                            break;
                        case wbp.NbF.SystemCleanerType.Windows_Log_Files:
                            cleaner.GetWindowsLogFiles();
                            break;
                    }
                }

            }
            catch (Exception ex)
            {
                // An exception from any routine ends the loop, so later categories are not
                // scanned; the error is only logged.
                U62d.wV9("StartSCScan()", ex.Message);
            }
        }

    }
}
