/*
 * Loads a cleaning configuration and turns a list of cleaner categories into calls that clear
 * browser data. initConfigClean reads a decoded settings object into shared fields, reads a log
 * file into a dictionary, filters it several times into JQ4m, counts existing files, folders,
 * registry keys and dependency lists for matched entries, then calls FQOg. PrepareCategories joins
 * the selected category values into one string, and CategoriesDispatcher parses a
 * semicolon-separated string, resets shared counters and runs one bZC.pZj method per category
 * until hQMj.gQMs.qQ09 is set. RemoveFromInstalled reads a per-user registry flag that gates the
 * IE history step.
 */
namespace aQ6A
{
    using hECL;
    using lgk;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;
    using yJE;

    public partial class BQ6F
    {
        /// <summary>
        /// Fills shared configuration state from the decoded settings object and, when a log path
        /// is present, builds the filtered entry lists and the item counters; any exception is
        /// logged and swallowed.
        /// </summary>
        private void initConfigClean()
        {
            bool is_scanned = false;
            W2C.y2j logReader = null;

            try
            {
                logReader = new W2C.y2j();
                lgk.UgI jsonDecoded = IOR.FOu.aZp.bWY();

                iQ4f = Convert.ToString(jsonDecoded.OgJ().ToString());
                // The mode is stored in hQMj.gQMs.gQgu and passed to wJQ.bum before wJQ.MuD is
                // read, so MuD sees the new value.
                int consoleMode = jsonDecoded.qgj();
                hQMj.gQMs.gQgu = Convert.ToInt32(consoleMode.ToString());

                wJQ.bum(System.Convert.ToInt32(hQMj.gQMs.gQgu));
                // This local is never changed, so the condition below depends only on whether
                // LogPath is non-empty.
                int defaultPidMatchers = 0;
                if (wJQ.MuD() == 0)
                {
                    tQ4M = 0;
                }
                else
                {
                    tQ4M = jsonDecoded.WgW();
                }

                if (!string.IsNullOrEmpty(jsonDecoded.LogPath) && defaultPidMatchers != -1)
                {
                    SQ3B = jsonDecoded.LogPath;
                    var logDic = new Dictionary<string, List<jIe.sI7>>();
                    // Un5 fills logDic through the ref parameter, keyed by string, from the file
                    // at LogPath.
                    is_scanned = logReader.Un5<string, List<jIe.sI7>>(ref logDic, jsonDecoded.LogPath);

                    // First pass keeps only entries whose NonSpecificFile is false.
                    JQ4m.mu7(logDic.ToDictionary(f => f.Key, f => f.Value.Where(c => c.NonSpecificFile == false).ToList()));
                    // Second pass drops keys whose list is null, then removes entries of trash
                    // type YFT_REMOVER and entries whose is64bit is ENABLED.
                    JQ4m.mu7(JQ4m.eui().Where(f => f.Value != null).ToDictionary(f => f.Key, f => f.Value.Where(c => c.TrashType != ep3.FileTrashType.YFT_REMOVER && c.is64bit != ep3.DisabledEnum.ENABLED && c.NonSpecificFile == false).ToList()));
                    JQ4m.eui().All(f => f.Value != null);
                    // Keys are ordered by how many entries they hold, fewest first, and each list
                    // by ignoreAggressivity descending; with key A holding 3 entries and B holding
                    // 1, B comes first.
                    JQ4m.mu7(JQ4m.eui().OrderBy(f => f.Value.Count).ToDictionary(f => f.Key, f => f.Value.Where(c => c.TrashType != ep3.FileTrashType.YFT_REMOVER && c.is64bit != ep3.DisabledEnum.ENABLED).OrderByDescending(c => c.ignoreAggressivity).ToList()));
                    logDic.Clear();
                    logDic = null;

                    jsonDecoded = null;
                    // aQ4t receives a copy of JQ4m with the same trash-type and is64bit filter;
                    // the loops below index CQ4Y() with each JQ4m key.
                    aQ4t(JQ4m.eui().ToDictionary(f => f.Key, f => f.Value.Where(c => c.TrashType != ep3.FileTrashType.YFT_REMOVER && c.is64bit != ep3.DisabledEnum.ENABLED).ToList()));
                    foreach (var file in JQ4m.eui())
                    {
                        // XQ3G becomes true as soon as any key has at least one entry; nothing
                        // here sets it back to false.
                        foreach (dynamic inCommonFile in CQ4Y()[file.Key].ToArray())
                        {
                            XQ3G = true;
                        }
                    }

                    if (XQ3G)
                    {
                        // Entries in the PROCESS_CLEANER category are removed from the aQ4t set
                        // before counting.
                        aQ4t(JQ4m.eui().ToDictionary(f => f.Key, f => f.Value.Where(c => c.cat_type != ep3.CatType.PROCESS_CLEANER).ToList()));
                        if (CQ4Y().Count > 0)
                        {
                            foreach (var file in JQ4m.eui())
                            {
                                // Entries are dynamic, so file_path is resolved at run time; each
                                // entry whose file exists adds one to the counter read by zub and
                                // written by AuM.
                                foreach (dynamic inCommonFile in CQ4Y()[file.Key].Where(c => File.Exists(c.file_path)).ToArray())
                                {
                                    JQ4m.AuM(JQ4m.zub() + 1);
                                }
                            }

                            foreach (var file in JQ4m.eui())
                            {
                                // Existing folders raise the same counter as files, so 2 existing
                                // files and 1 existing folder raise zub by 3.
                                foreach (dynamic inCommonFile in CQ4Y()[file.Key].Where(c => Directory.Exists(c.folder_path)).ToArray())
                                {
                                    JQ4m.AuM(JQ4m.zub() + 1);
                                }
                            }

                            foreach (var file in JQ4m.eui())
                            {
                                foreach (dynamic inCommonFile in CQ4Y()[file.Key].Where(c => !string.IsNullOrEmpty(c.reg_key)).ToArray())
                                {
                                    // Entries with a non-empty reg_key are counted separately
                                    // through suv and XuU.
                                    JQ4m.XuU(JQ4m.suv() + 1);
                                }
                            }

                            foreach (var file in JQ4m.eui())
                            {
                                foreach (dynamic inCommonFile in CQ4Y()[file.Key].Where(c => c.DLL_Depends != null).ToArray())
                                {
                                    // Entries whose DLL_Depends is not null are counted through
                                    // cuJ and buu.
                                    JQ4m.buu(JQ4m.cuJ() + 1);
                                }
                            }
                        }
                    }
                }

                // FQOg runs whether or not a log path was configured.
                FQOg();
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-1900102786 ^ -1153706344 ^ 898080082), ex.Message);
            }
            finally
            {
                logReader = null;
            }
        }

        /// <summary>
        /// Returns true only when the value under the current-user subkey is nonzero; a missing
        /// subkey, a missing value, which defaults to 0, or a value Convert.ToInt32 cannot parse
        /// all give false.
        /// </summary>
        private bool RemoveFromInstalled()
        {
            bool result = false;
            try
            {
                // OpenSubKey opens the key read-only and returns null when it does not exist.
                var subkey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(hECL.BECh.EECs(419175247 >> 2 ^ 104723981));

                if (subkey != null)
                {
                    int isPCInstalled = Convert.ToInt32(subkey.GetValue(hECL.BECh.EECs(-1240878308 ^ -1240736434), 0));

                    if (isPCInstalled == 0)
                    {
                        result = false;
                    }
                    else
                    {
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(1717021237 ^ 1716869891), ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Appends each selected category's integer value followed by a separator string, so values
        /// 1 and 3 give "1", separator, "3", separator; an empty selection returns an empty string.
        /// </summary>
        private string PrepareCategories()
        {
            string categoryIDs = "";
            try
            {
                foreach (O8M.a8b.SystemCleanerType cType in hQMj.gQMs.bQSm)
                {
                    categoryIDs += Convert.ToInt32(cType) + hECL.BECh.EECs(-984449870 ^ -984473214);
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(2147257168 ^ 2147383816), ex.Message);
            }

            return categoryIDs;
        }

        /// <summary>
        /// Parses category IDs, resets the shared result state, then runs the clearing method for
        /// each category in order.
        /// </summary>
        private void CategoriesDispatcher(string categoryIDs)
        {
            try
            {
                List<O8M.a8b.SystemCleanerType> sysClean = new List<O8M.a8b.SystemCleanerType>();

                // RemoveEmptyEntries discards the empty token after a trailing separator, so
                // "1;3;" yields "1" and "3"; a non-numeric token throws in Convert.ToInt32 before
                // any category runs.
                var ids = categoryIDs.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (int j = 0; j < ids.Count(); j++)
                {
                    var id = Convert.ToInt32(ids[j]);
                    switch (id)
                    {
                        // IDs 7 through 10 are skipped and never dispatched.
                        case 7:
                        case 8:
                        case 9:
                        case 10:
                            break;
                        default:
                            // Any other integer is cast, even one without a named enum value; such
                            // values match no case in the switch below and do nothing.
                            sysClean.Add((O8M.a8b.SystemCleanerType)id);
                            break;
                    }
                }

                ids = null;

                // The static lists and the counters are cleared before the run, so results from an
                // earlier run are not added to this one.
                var uwu = new bZC.pZj();
                bZC.pZj.Hhr.Clear();
                bZC.pZj.fhK.Clear();
                hQMj.gQMs.pQgU = 0;
                hQMj.gQMs.YQgf = 0;
                hQMj.gQMs.RQgx = 0;
                hQMj.gQMs.nQgz = 0;
                ghW.nhM.hLU = null;

                foreach (O8M.a8b.SystemCleanerType cType in sysClean)
                {
                    // The stop flag is checked only between categories, so a category that is
                    // already running finishes before the loop exits.
                    if (hQMj.gQMs.qQ09)
                    {
                        break;
                    }

                    // aQ4W is refreshed from YQgf before each category; YQgf starts at 0 from the
                    // reset above.
                    aQ4W = Convert.ToString(ghW.nhM.ELZ(hQMj.gQMs.YQgf));

                    switch (cType)
                    {
                        case O8M.a8b.SystemCleanerType.CHROME_COOKIES:
                            uwu.VZq();
                            break;
                        case O8M.a8b.SystemCleanerType.FIREFOX_COOKIES:
                            uwu.oZJ();
                            break;
                        case O8M.a8b.SystemCleanerType.EDGE_COOKIES:
                            uwu.lZu();
                            break;
                        case O8M.a8b.SystemCleanerType.OPERA_COOKIES:
                            uwu.XZR();
                            break;
                        case O8M.a8b.SystemCleanerType.BRAVE_COOKIES:
                            uwu.nZv();
                            break;
                        case O8M.a8b.SystemCleanerType.SAFARI_COOKIES:
                            uwu.nZU();
                            break;
                        case O8M.a8b.SystemCleanerType.OPERAGX_COOKIES:
                        // These four categories are accepted but run no method.
                        case O8M.a8b.SystemCleanerType.BRAVE_BROWSER_COOKIES:
                        case O8M.a8b.SystemCleanerType.TOR_COOKIES:
                        case O8M.a8b.SystemCleanerType.WAVE_BROWSER_COOKIES:
                            break;
                        case O8M.a8b.SystemCleanerType.AVAST_SECUREBR_COOKIES:
                            uwu.wh9();
                            break;
                        case O8M.a8b.SystemCleanerType.CHROME_HISTORIES:
                            uwu.JhY();
                            break;
                        case O8M.a8b.SystemCleanerType.FIREFOX_HISTORIES:
                            // jQWY selects which of two Firefox history methods runs.
                            if (hQMj.gQMs.jQWY())
                            {
                                uwu.Aht();
                            }
                            else
                            {
                                uwu.ehh();
                            }

                            break;
                        case O8M.a8b.SystemCleanerType.EDGE_HISTORIES:
                            uwu.Bh5();
                            break;
                        case O8M.a8b.SystemCleanerType.OPERA_HISTORIES:
                            uwu.nhc();
                            break;
                        case O8M.a8b.SystemCleanerType.BRAVE_HISTORIES:
                            uwu.Lhd();
                            break;
                        case O8M.a8b.SystemCleanerType.SAFARI_HISTORIES:
                            uwu.ChB();
                            break;
                        case O8M.a8b.SystemCleanerType.IE_HISTORIES:
                            // The IE history step runs only when the registry flag read by
                            // RemoveFromInstalled is zero or absent.
                            if (!RemoveFromInstalled())
                            {
                                uwu.fhG();
                            }

                            break;
                        case O8M.a8b.SystemCleanerType.CHROME_INTERNET_AUTOFILL:
                            uwu.vh1();
                            break;
                        case O8M.a8b.SystemCleanerType.FIREFOX_INTERNET_AUTOFILL:
                            uwu.UhA();
                            break;
                        case O8M.a8b.SystemCleanerType.EDGE_INTERNET_AUTOFILL:
                            uwu.yhO();
                            break;
                        case O8M.a8b.SystemCleanerType.OPERA_INTERNET_AUTOFILL:
                            uwu.AhF();
                            break;
                    }
                }

                sysClean = null;
                uwu = null;
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(unchecked(-(1949725519)) ^ -1949598411), ex.Message);
            }
        }
    }
}
