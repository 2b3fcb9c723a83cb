/*
 * Runs a scan-and-clean sequence for a partial class. lPR2 checks the arguments, looks for
 * updates, verifies the database and prerequisites, runs a scan, then reloads stored results and
 * marks them for cleaning. bPRB reads saved settings and a result log into the engine's result
 * dictionary, then filters and orders it. It also counts entries whose path text matches fixed
 * patterns. QPRR writes the selected cleaner types as a semicolon-separated string, and fPRw
 * parses that string and calls one cleaner method per type. State is shared through the engine
 * object oPOk, the singletons gPkG.GPkA and AVo.gVH, and fields such as DPJn.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using H1A.M1t;
using Jvx;
using Microsoft.Win32;
using pYx;
using qii;
using BELVELIO;
using U6X;

namespace UP29
{
    /// <summary>
    /// Interaction logic for Splasher.xaml
    /// </summary>    
    public partial class vP2g
    {
        #region Protected Methods

        /// <summary>
        /// Returns true only when oPOk.DXr() is false and oPOk.mHR(args) accepts the arguments.
        /// Later steps can reset it to false but never set it back to true. An exception leaves
        /// whatever value was last assigned.
        /// </summary>
        public bool lPR2(string[] args)
        {
            bool result = false;
            try
            {
                // Clears previously held results so a reload later in this call starts empty. Only
                // this step checks oPOk for null.
                if (oPOk != null && oPOk.Koo() != null)
                    oPOk.Koo().Clear();

                // When the UPQR flag is already set, returns false before any work. The same flag
                // stops the cleaner loop in fPRw.
                if (gPkG.GPkA.UPQR)
                    return result;

                try
                {
                    // Arguments are parsed only when DXr() is false. When it is true, parsing is
                    // skipped and result stays false.
                    if (!oPOk.DXr())
                    {
                        if (!oPOk.mHR(args))
                        {
                            YPJj.nKb("Invalid Parameters Specified Aborting...");
                            oPOk.kXe(true);
                            result = false;
                        }
                        else
                           result = true;

                    }
                }
                catch (Exception ex)
                {
                    // A failure while parsing is handled like invalid arguments: it is logged and
                    // kXe(true) is called.
                    YPJj.nKb($"Error DoVerification(): {ex.Message}");
                    oPOk.kXe(true);
                    result = false;
                }

                // The update step runs only when bXd() is true. For any nonzero ScanType,
                // uPOm(true) is called first.
                if (oPOk.bXd())
                {
                    if ((byte)oPOk.ScanType != 0)
                        uPOm(true);

                    try
                    {
                        // When C8J is set, zPRC runs and p8O is cleared instead of checking for
                        // updates.
                        if (AVo.gVH.C8J)
                        {
                            zPRC();
                            AVo.gVH.p8O = false;
                        }
                        else
                        {
                            if (aPJY != null)
                            {
                                // When Kjk reports NewUpdateAvailable, a BackgroundWorker runs
                                // yPR9 on a thread-pool thread with vPRn as its completion
                                // handler. This method does not wait for it, sets rPQB, calls
                                // kXe(true) and carries on.
                                p6u.m6y.eUpdateStatus updateStatus = aPJY.Kjk(false, false);
                                if (updateStatus == p6u.m6y.eUpdateStatus.NewUpdateAvailable)
                                {
                                    BackgroundWorker worker = new BackgroundWorker();
                                    worker.WorkerReportsProgress = true;
                                    worker.DoWork += yPR9;
                                    worker.RunWorkerCompleted += vPRn;
                                    worker.RunWorkerAsync();
                                    gPkG.GPkA.rPQB = true;
                                    oPOk.kXe(true);
                                }
                                else if (updateStatus == p6u.m6y.eUpdateStatus.ConnectionError)
                                {
                                    // On ConnectionError, IPm8 is handed to rPB5 only when vPJL is
                                    // true.
                                    if (vPJL)
                                        rPB5(() => IPm8());
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Update-step failures are only logged, and the rest of the method still
                        // runs.
                        YPJj.nKb($"Error lPR2(): {ex.Message}");
                    }
                }

                // When both DXr() and JHv() are false, kXe(true) is called, but execution still
                // falls through to the following checks.
                if (!oPOk.DXr() && !oPOk.JHv())
                {
                    Console.WriteLine("Error Loading Complete database Aborting...");
                    oPOk.kXe(true);
                }

                // A nonzero ScanType with P8V equal to zero means no definitions are loaded, so
                // the user is told to run /update.
                if ((byte)oPOk.ScanType != 0 && AVo.gVH.P8V == 0u)
                {
                    Console.WriteLine("Database definitions not found. Please run /update command for downloading updates");
                    oPOk.kXe(true);
                }

                if (!oPOk.DXr())
                {
                    // HHO() gates the scan. When it is false, only a console message is written.
                    if (oPOk.HHO())
                    {
                        if (oPOk.IH1() && (byte)oPOk.ScanType != 0)
                        {
                            // After KoC runs, the summary takes its total from AHB.ro7() and
                            // stamps it with the current local time in long date and long time
                            // formats. GC.Collect then forces a full collection.
                            oPOk.KoC();
                            pPVf($"\r\nTotal Infections Found :{AHB.ro7()}\r\n Scan Date: {System.DateTime.Now.ToLongDateString()}\r\nScan Time: {System.DateTime.Now.ToLongTimeString()}\r\n-------------------------------------------------------------------");
                            GC.Collect();
                            if (ert.gr7.Ieg())
                            {
                                if (oPOk.sNZ() || oPOk.dNL())
                                {
                                    if (!AVo.gVH.QEIS.nEIL() && AVo.gVH.QEIS.sEIo())
                                        UPVD("Register now clean all infections.", false);
                                    else
                                        oPOk.Gow(false);
                                }
                            }
                        }
                    }
                    else
                    {
                        Console.WriteLine("oScanEngine.LoadPrerequisites():failed");
                    }
                }

                // The second pass for sNZ or dNL reloads results through feF(false, false). An
                // empty result dictionary makes the method return false. A null dictionary skips
                // this count check.
                if (oPOk.sNZ() || oPOk.dNL())
                {
                    ert.gr7.feF(false, false);
                    if (oPOk.Koo() != null && oPOk.Koo().Count <= 0)
                    {
                        Console.WriteLine("Unable to load last result scan data.");
                        result = false;
                    }

                    if (!AVo.gVH.QEIS.nEIL() && AVo.gVH.QEIS.sEIo())
                    {
                        UPVD("Register now clean all infections.", false);
                    }
                    else
                    {
                        if (oPOk.dNL())
                        {
                            if (oPOk.vX3() != null && !string.IsNullOrEmpty(oPOk.vX3().Trim()))
                            {
                                // vX3 holds keys separated by '|', e.g. "A|B" gives ["A", "B"]. A
                                // result group whose key equals one of these exactly has every
                                // item set to Unchecked, and every other group is set to Checked.
                                // The split uses the untrimmed string, so surrounding spaces stay
                                // part of the outer keys.
                                string[] excludedKeys = oPOk.vX3().Split('|');
                                if (excludedKeys != null && excludedKeys.Length > 0)
                                {
                                    foreach (KeyValuePair<string, List<x6N>> entry in oPOk.Koo())
                                    {
                                        if (excludedKeys.Contains(entry.Key))
                                            entry.Value.ForEach(item => item.VXuf = x6N.PXYq.Unchecked);
                                        else
                                            entry.Value.ForEach(item => item.VXuf = x6N.PXYq.Checked);
                                    }
                                }

                                excludedKeys = null;
                            }
                        }

                        // After marking, Gow(false) is called and the key list is cleared with
                        // qXY(string.Empty).
                        oPOk.Gow(false);
                        oPOk.qXY(string.Empty);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other exception is logged under this label, and the last assigned result is
                // returned.
                IP12.gek("InitializeScanParams()", ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Restores saved scan results. zP1u takes the ncP text from the settings. oPcc comes from
        /// Oih and is passed to AHB.not. gP1T is 0 when AHB.ro7() is 0 and otherwise comes from
        /// IcI.
        /// </summary>
        private void bPRB()
        {
            cYD loader = null;
            try
            {
                try
                {
                    loader = new cYD();

                    nif settings = AVo.gVH.fvJ.Hkq();
                    zP1u = System.Convert.ToString(settings.ncP().ToString());

                    int value = settings.Oih();
                    gPkG.GPkA.oPcc = System.Convert.ToInt32(value.ToString());
                    AHB.not(System.Convert.ToInt32(gPkG.GPkA.oPcc));

                    int status = 0;

                    if (AHB.ro7() == 0)
                        gP1T = 0;
                    else
                        gP1T = settings.IcI();

                    // Results are loaded only when LogPath is non-empty, and vPJ0 keeps that path.
                    if (!string.IsNullOrEmpty(settings.LogPath) && (status != -1))
                    {
                        vPJ0 = settings.LogPath;
                        Dictionary<string, List<x6N>> logData = new Dictionary<string, List<x6N>>();
                        // nMI fills logData from the file at LogPath.
                        loader.nMI(ref logData, settings.LogPath);
                        // The stored results are replaced three times in turn: first with a copy
                        // of the log data, then without keys containing "SCAN" (case-sensitive),
                        // then ordered by the IKuu of each list's first item cast to short. Every
                        // remaining list must therefore hold at least one item; an empty list
                        // throws and skips the rest of the try block, including FPRe.
                        oPOk.RoN(logData.ToDictionary(pair => pair.Key, pair => pair.Value));
                        oPOk.RoN(oPOk.Koo().Where(pair => !pair.Key.Contains("SCAN")).ToDictionary(pair => pair.Key, pair => pair.Value));
                        oPOk.Koo().All(pair => pair.Value != null);
                        oPOk.RoN(oPOk.Koo().OrderBy(pair => (short)pair.Value[0].IKuu).ToDictionary(pair => pair.Key, pair => pair.Value));
                        logData.Clear();
                        logData = null;
                        settings = null;

                        // rPOJ gets a copy of the results. QPO1() is then indexed by every key of
                        // Koo(), so a missing key throws KeyNotFoundException into the catch.
                        rPOJ(oPOk.Koo().ToDictionary(pair => pair.Key, pair => pair.Value));

                        // DPJn becomes true when any list in QPO1() has at least one item. It is
                        // never set back to false here, so an earlier true value persists.
                        foreach (KeyValuePair<string, List<x6N>> entry in oPOk.Koo())
                        {
                            x6N[] items = QPO1()[entry.Key].ToArray();

                            for (int index = 0; index < items.Length; index++)
                                DPJn = true;
                        }

                        if (DPJn)
                        {
                            // rPOJ gets a fresh copy before the counting passes.
                            rPOJ(oPOk.Koo().ToDictionary(pair => pair.Key, pair => pair.Value));

                            if (QPO1().Count > 0)
                            {
                                // Each of the four passes adds one to a counter for every item
                                // whose LiJh contains a fixed registry path (ordinal,
                                // case-sensitive). Three matching items in one list raise the
                                // counter by three. The first two passes feed yN5/TNy, the third
                                // feeds yNP/RNE, and the fourth feeds woh/joz.
                                foreach (KeyValuePair<string, List<x6N>> entry in oPOk.Koo())
                                {
                                    List<x6N> items = QPO1()[entry.Key];
                                    x6N[] matches = items.Where(item => item.LiJh.Contains(@"Software\Microsoft\WebTV\Nsvhf")).Select(item => item).ToArray();
                                    for (int index = 0; index < matches.Length; index++)
                                        oPOk.TNy(oPOk.yN5() + 1);
                                }

                                foreach (KeyValuePair<string, List<x6N>> entry in oPOk.Koo())
                                {
                                    List<x6N> items = QPO1()[entry.Key];
                                    // This pass, like the next one, also requires LiJh to start
                                    // with the given prefix, including the leading backslash.
                                    x6N[] matches = items.Where(item => item.LiJh.Contains(@"\Software\Classes\CLSID\AniImpl DataStore.Object.Autorun\Autorun") && item.LiJh.StartsWith(@"\Software\Classes\CLSID\AniImpl DataStore.Object")).Select(item => item).ToArray();
                                    for (int index = 0; index < matches.Length; index++)
                                        oPOk.TNy(oPOk.yN5() + 1);
                                }

                                foreach (KeyValuePair<string, List<x6N>> entry in oPOk.Koo())
                                {
                                    List<x6N> items = QPO1()[entry.Key];
                                    x6N[] matches = items.Where(item => item.LiJh.Contains(@"Software\Classes\Scrolls\Scrolls\DefaultIcon") && item.LiJh.StartsWith(@"\Software\Classes\Scrolls\Scrolls")).Select(item => item).ToArray();
                                    for (int index = 0; index < matches.Length; index++)
                                        oPOk.RNE(oPOk.yNP() + 1);
                                }

                                foreach (KeyValuePair<string, List<x6N>> entry in oPOk.Koo())
                                {
                                    List<x6N> items = QPO1()[entry.Key];
                                    x6N[] matches = items.Where(item => item.LiJh.Contains(@"SOFTWARE\Microsoft\.NETFramework")).Select(item => item).ToArray();
                                    for (int index = 0; index < matches.Length; index++)
                                        oPOk.joz(oPOk.woh() + 1);
                                }
                            }
                        }
                    }
                    // FPRe runs whether or not a log path was set, but not after an exception.
                    FPRe();
                }
                catch (Exception ex)
                {
                    IP12.gek($"LoadASPResultData()", ex.Message);
                }
            }
            finally
            {
                // Drops the loader reference whether loading succeeded or failed.
                loader = null;
            }
        }

        /// <summary>
        /// Reads the DisableCMD value under the current user's Windows system policy key. Any
        /// nonzero value returns true. A missing key or value returns false, and a read error is
        /// logged and also returns false.
        /// </summary>
        private bool RPRV()
        {
            bool isDisabled = false;
            try
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Policies\Microsoft\Windows\System");
                if (key != null)
                {
                    int value = System.Convert.ToInt32(key.GetValue("DisableCMD", 0));
                    if (value == 0)
                        isDisabled = false;
                    else isDisabled = true;
                }
            }
            catch (Exception ex)
            {
                IP12.gek("isCMDDisabled()", ex.Message);
            }
            return isDisabled;
        }

        /// <summary>
        /// Writes each type in cPiN as its integer value followed by ';', so types 2 and 5 give
        /// "2;5;". An empty list gives "", and an exception returns the part built so far.
        /// </summary>
        private string QPRR()
        {
            string scanTypes = "";
            try
            {
                foreach (SystemCleanerType cleanerType in gPkG.GPkA.cPiN)
                {
                    scanTypes = scanTypes + Convert.ToInt32(cleanerType) + ";";
                }
            }
            catch (Exception ex)
            {
                IP12.gek("f_GetScanTypeValue()", ex.Message);
            }
            return scanTypes;
        }

        /// <summary>
        /// Parses the format produced by QPRR. Empty entries are dropped, so the trailing ';' is
        /// harmless. A non-numeric entry throws before any cleaning runs, and the error is logged.
        /// </summary>
        private void fPRw(string scanTypes)
        {
            try
            {
                List<SystemCleanerType> cleanerTypes = new List<SystemCleanerType>();
                string[] values = scanTypes.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                for (int index = 0; index < values.Count(); index++)
                {
                    int value = Convert.ToInt32(values[index]);
                    // Values 7 through 10 are skipped and never reach the dispatch below.
                    if (value != 7 && value != 8 && value != 9 && value != 10)
                        cleanerTypes.Add((SystemCleanerType)value);
                }

                values = null;

                // The static lists uqg and Yq9, four running totals and YmX are reset before the
                // loop, so each run starts from zero.
                rvD cleaner = new rvD();
                rvD.uqg.Clear();
                rvD.Yq9.Clear();
                gPkG.GPkA.fPcz = 0L;
                gPkG.GPkA.zPQW = 0L;
                gPkG.GPkA.hPQT = 0L;
                gPkG.GPkA.zPQI = 0L;
                OqG.PqA.YmX = null;

                foreach (SystemCleanerType cleanerType in cleanerTypes)
                {
                    // The stop flag is checked before each type. Types that have already run are
                    // not undone.
                    if (gPkG.GPkA.UPQR)
                        break;

                    // DP1I is refreshed from rm8(zPQW) before each type, so it reflects the total
                    // left by the earlier types.
                    DP1I = System.Convert.ToString(OqG.PqA.rm8(gPkG.GPkA.zPQW));

                    switch (cleanerType)
                    {
                        case SystemCleanerType.CreditCard_Upgradation:
                            cleaner.FvZ();
                            break;
                        case SystemCleanerType.EmptyBin_TempFilesList:
                            cleaner.ivd();
                            break;
                        case SystemCleanerType.EmptyTrash:
                            cleaner.EvH();
                            break;
                        case SystemCleanerType.DeviceManager_USBStor:
                            cleaner.Ovo();
                            break;
                        case SystemCleanerType.InternetExplorerHisKeyTyp:
                            cleaner.evN();
                            break;
                        case SystemCleanerType.RecentDocumentMRU:
                            cleaner.cvX();
                            break;
                        // RecentPrograms, LogFilesStorage, Null and AlternateMethod have no work
                        // here.
                        case SystemCleanerType.RecentPrograms:
                            break;
                        case SystemCleanerType.LogFilesStorage:
                            break;
                        case SystemCleanerType.Null:
                            break;
                        case SystemCleanerType.AlternateMethod:
                            break;
                        case SystemCleanerType.Recycle_Windows81:
                            cleaner.rqy();
                            break;
                        case (SystemCleanerType.InternetExplorerCache):
                            cleaner.Fqu();
                            break;
                        case SystemCleanerType.Yahoo_Gmail:
                            // fPfw() chooses between hqU and Eqv.
                            if (gPkG.GPkA.fPfw())
                                cleaner.hqU();
                            else
                                cleaner.Eqv();

                            break;
                        case SystemCleanerType.Windows_Mail:
                            cleaner.EqI();
                            break;
                        case SystemCleanerType.Outlook:
                            cleaner.Eqr();
                            break;
                        case SystemCleanerType.GoogleGmail:
                            cleaner.tqE();
                            break;
                        case SystemCleanerType.DiskDefragment:
                            cleaner.Bqe();
                            break;
                        case SystemCleanerType.CommandPromptHistory:
                            // Command prompt history is left alone when RPRV reports the
                            // DisableCMD policy as set.
                            if (!RPRV())
                                cleaner.Cqw();
                            break;
                        case SystemCleanerType.DNS:
                            cleaner.dq2();
                            break;
                        case SystemCleanerType.ClipboardData:
                            cleaner.FqR();
                            break;
                        case SystemCleanerType.PrefetchFiles:
                            cleaner.FqB();
                            break;
                        case SystemCleanerType.ThumbnailCache:
                            cleaner.nqV();
                            break;
                    }
                }

                cleanerTypes = null;
                cleaner = null;
            }
            catch (Exception ex)
            {
                // Parse or cleaner failures are logged under this label, and the remaining types
                // are skipped.
                IP12.gek("StartSCScan()", ex.Message);
            }
        }

        #endregion Eprotected Methods
    }
}
