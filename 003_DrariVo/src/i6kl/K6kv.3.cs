namespace i6kl
{
    using System.IO;
    using System.Linq;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Documents;
    using System.Windows.Forms;
    using System.Windows.Media.Animation;
    using System.Runtime.CompilerServices;
    using uZm;
    using wbp;
    using xGX;
    using GzI;
    using vqdk;
    using wkC;
    using IiL;
    using pee;
    using o6HL;
    using K6qD;
    using Ghf;

    public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        public void J6wY (bool startFlag = true)
        {
            try
            {
                if ((this.X673 == null))
                {
                    this.X673 = new o6HL.H6HK();
                }
                // The scan time is written before any state is reset, so it is recorded even if
                // the start is cancelled further down.
                s6WG.E6Ww.P6WT("ScanDateTime", System.DateTime.Now, Microsoft.Win32.RegistryValueKind.String);
                cqVA.pqVB.BqW4 = 0;
                this.n6XT(true);
                cqVA.pqVB.bqtw = false;
                MainWindow.q6CQ = true;
                cqVA.pqVB.bqW5 = false;
                X673.T6Hd(true, "");
                NbF.eSetupType setupType = cqVA.pqVB.EqVz();
                // Both branches build the same scan string and differ only in the action queued
                // through W6XH (Y6pW or L6pk).
                if ((setupType == wbp.NbF.eSetupType.NL_ONE_TIME_EMAIL_REGISTER))
                {
                    string paths;
                    if ((t67y != null))
                    {
                        t67y.ryM(false);
                    }
                    cqVA.pqVB.zqW2 = false;
                    // When PqWo is set, the state above is reset but no scan is launched. M6G9 and
                    // r6wz check the same flag again.
                    if (!cqVA.pqVB.PqWo)
                    {
                        X673.q6HN(true);
                        W6XH(new Action(this.Y6pW));
                        MainWindow.q6CE = startFlag;
                        MainWindow.p6Ca = false;
                        MainWindow.c6Ce = false;
                        this.w62g = "";
                        wkC.gk2.nwz.em9();
                        paths = string.Empty;
                        T6j9 = APCAction.ASPScan;
                        E62i = wbp.NbF.eASPScan.ScanStarted;
                        if (wkC.gk2.nG9.ScanCookies)
                        {
                            paths = paths + "/c;";
                        }
                        if (wkC.gk2.nG9.ScanMemory)
                        {
                            paths = paths + "/m;";
                        }
                        if (wkC.gk2.nG9.ScanRegistry)
                        {
                            paths = paths + "/r;";
                        }
                        if (wkC.gk2.nG9.B1C())
                        {
                            paths = paths + "/fs;";
                        }
                        if (wkC.gk2.nG9.ScanWindowsSettings)
                        {
                            paths = paths + "/ws;";
                        }
                        // The '@' separates the switch list from the directory list. r6wz splits
                        // on it, so it must be added even when no switches are set.
                        paths = paths + "@";
                        string userdirPaths = string.Empty;
                        // Folders are added only when the file scan switch was chosen. Otherwise
                        // the string ends as "...@;", which r6wz reads as having no directory
                        // list.
                        if (paths.Contains("/fs;"))
                        {
                            userdirPaths = System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile);
                            userdirPaths = userdirPaths + ";" + System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
                            userdirPaths = userdirPaths + ";" + System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), "Downloads");
                            userdirPaths = userdirPaths + ";" + System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                            userdirPaths = userdirPaths + ";" + System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                            userdirPaths = userdirPaths + ";" + System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
                            userdirPaths = userdirPaths + ";" + System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
                            // On a 32-bit process on 64-bit Windows, ProgramFiles ends in "
                            // (x86)". Removing that suffix also adds the 64-bit folder. Where
                            // there is no suffix, the same path is simply listed twice.
                            userdirPaths = userdirPaths + ";" + System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles).Replace(" (x86)", "");
                            userdirPaths = userdirPaths + ";" + System.Environment.GetFolderPath(System.Environment.SpecialFolder.System);
                            // A failure while reading PUBLIC only drops the public desktop entry.
                            // The rest of the scan still goes ahead.
                            try
                            {
                                string public_path = Environment.GetEnvironmentVariable("PUBLIC");
                                if (!string.IsNullOrEmpty(public_path))
                                {
                                    userdirPaths = userdirPaths + ";" + Path.Combine(public_path, "desktop");
                                }
                            }
                            catch (System.Exception ex)
                            {
                                U62d.wV9("StartASP_Scan() - inner desktop (public) path 123 ", ex.Message);
                            }
                        }
                        this.M6G9(paths + userdirPaths + ";", "CustomScan");
                    }
                }
                else
                {
                    if ((t67y != null))
                    {
                        t67y.ryM(false);
                    }
                    cqVA.pqVB.zqW2 = false;
                    if (!cqVA.pqVB.PqWo)
                    {
                        X673.q6HN(true);
                        W6XH(new Action(this.L6pk));
                        MainWindow.q6CE = startFlag;
                        MainWindow.p6Ca = false;
                        MainWindow.c6Ce = false;
                        this.w62g = "";
                        wkC.gk2.nwz.em9();
                        string paths = string.Empty;
                        T6j9 = APCAction.ASPScan;
                        E62i = wbp.NbF.eASPScan.ScanStarted;
                        if (wkC.gk2.nG9.ScanCookies)
                        {
                            paths = paths + "/c;";
                        }
                        if (wkC.gk2.nG9.ScanMemory)
                        {
                            paths = paths + "/m;";
                        }
                        if (wkC.gk2.nG9.ScanRegistry)
                        {
                            paths = paths + "/r;";
                        }
                        if (wkC.gk2.nG9.B1C())
                        {
                            paths = paths + "/fs;";
                        }
                        if (wkC.gk2.nG9.ScanWindowsSettings)
                        {
                            paths = paths + "/ws;";
                        }
                        paths = paths + "@";
                        string userdirPaths = string.Empty;
                        if (paths.Contains("/fs;"))
                        {
                            userdirPaths = System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile);
                            userdirPaths = userdirPaths + ";" + System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
                            userdirPaths = userdirPaths + ";" + System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), "Downloads");
                            userdirPaths = userdirPaths + ";" + System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                            userdirPaths = userdirPaths + ";" + System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                            userdirPaths = userdirPaths + ";" + System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
                            userdirPaths = userdirPaths + ";" + System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
                            userdirPaths = userdirPaths + ";" + System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles).Replace(" (x86)", "");
                            userdirPaths = userdirPaths + ";" + System.Environment.GetFolderPath(System.Environment.SpecialFolder.System);
                            try
                            {
                                string public_path = Environment.GetEnvironmentVariable("PUBLIC");
                                if (!string.IsNullOrEmpty(public_path))
                                {
                                    userdirPaths = userdirPaths + ";" + Path.Combine(public_path, "desktop");
                                }
                            }
                            catch (System.Exception ex)
                            {
                                U62d.wV9("StartASP_Scan() - inner desktop (public) path ", ex.Message);
                            }
                        }
                        this.M6G9(paths + userdirPaths + ";", "CustomScan");
                    }
                }
            }
            catch (System.Exception ex)
            {
                U62d.wV9("StartASP_Scan() ", ex.Message);
            }
        }

        private void r6wz()
        {
            try
            {
                if ((cqVA.pqVB.PqWo == true))
                    return;
                this.v6CF = true;
                string files_to_scan = string.Empty;
                string jsonlog_path = wkC.gk2.bkz();
                if ((this.P6Cu == null))
                {
                    this.P6Cu = new uZm.BZ1(t67y, M6CC, this.w6C0);
                }
                string[] argv = new string[] { "NA" };
                switch (k6Cp)
                {
                    case wbp.NbF.eASPScanType.FullScan:
                        argv = new string[] { "/update", "/qs", "/jl=" + jsonlog_path };
                        break;
                    case wbp.NbF.eASPScanType.DriveScan:
                        string drive_paths = string.Empty;
                        if (!string.IsNullOrEmpty(P6C7))
                        {
                            drive_paths = P6C7.TrimEnd(new char[] { ';' });
                        }
                        argv = new string[] { "/update", "/ds=" + drive_paths, "/jl=" + jsonlog_path };
                        drive_paths = null;
                        break;
                    case wbp.NbF.eASPScanType.CustomScan:
                        // P6C7 is the string built in J6wY, "switches@dirs;". Index 1 only exists
                        // if an '@' is present, so a string without it throws here and the scan
                        // never starts.
                        string[] scan_arrayofpaths = P6C7.Split(new char[] { '@' });
                        // The trailing ';' that J6wY always adds is removed, so an input of "@;"
                        // gives an empty string. That empty string selects the branch with no
                        // "/fs=".
                        string userdirpaths = scan_arrayofpaths[1].TrimEnd(new char[] { ';' });
                        // Example: "/c;/m;/r;" becomes { "/c", "/m", "/r" }. These switches are
                        // appended to argv after the log switch, whether or not directory paths
                        // follow.
                        string[] memory_and_registry_paths = scan_arrayofpaths[0].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Where(s => !string.IsNullOrWhiteSpace(s)).ToArray();
                        if (string.IsNullOrEmpty(userdirpaths))
                        {
                            argv = new string[] { "/update", "/jl=" + jsonlog_path };
                        }
                        else
                        {
                            try
                            {
                                //validate the additional custom paths
                                string[] paths_vtc = userdirpaths.Split(new char[] { ';' });
                                foreach (string path in paths_vtc)
                                {
                                    // The first path that fails validation shows a message, clears
                                    // v6CF and returns before C6Gd runs, so one bad entry cancels
                                    // the whole scan.
                                    if ((wkC.gk2.YX9(path) == false))
                                    {
                                        ResultModels.OperationResult eAr = new ResultModels.OperationResult();
                                        eAr.SetSuccess(false);
                                        eAr.SetMessage(IqdW.LoadString("IDS_MSG_ASP_INVALID_PATH"));
                                        MainWindow.Y6C2 = false;
                                        System.Windows.MessageBox.Show(eAr.GetMessage(), cqVA.pqVB.YqDi, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                                        eAr = null;
                                        this.v6CF = false;
                                        return;
                                    }
                                }
                            }
                            catch (System.Exception ex)
                            {
                                bDP.yDo.YDJ("Exception | startASPScan() - DirectoryInfo | " + ex.Message);
                            }
                            argv = new string[] { "/update", "/fs=" + userdirpaths, "/jl=" + jsonlog_path };
                        }
                        argv = argv.Concat(memory_and_registry_paths).ToArray();
                        break;
                }
                t67y.Vyk(false);
                t67y.YXx(wkC.gk2.nwz.ScanCompressedFile);
                if ((this.C6Gd(argv) == false))
                {
                    return;
                }
            }
            catch (System.Exception ex)
            {
                U62d.wV9("startASPScan() ", ex.Message);
            }
        }

        private void M6G9(string scanPaths, string scanType)
        {
            try
            {
                if ((cqVA.pqVB.PqWo))
                    return;
                this.s6C9.Start();
                this.m62Q.Start();
                W6XH(new Action(this.b6pX));
                K6qD.m6qU.g6cQ(1);
                cqVA.pqVB.BqW4 = 0;
                zhy.TlF(0);
                wkC.gk2.UGK = xGX.zGk.rTS(null);
                // P6C7 and k6Cp are static and are read later by r6wz, so they must be set before
                // the worker starts.
                MainWindow.P6C7 = scanPaths;
                // scanType must match a member name of eASPScanType exactly; otherwise Enum.Parse
                // throws and the method stops in the catch. J6wY always passes "CustomScan".
                MainWindow.k6Cp = ((wbp.NbF.eASPScanType)(System.Enum.Parse(typeof(wbp.NbF.eASPScanType), scanType)));
                if ((BZ1.Jdy != null))
                {
                    BZ1.Jdy.Reset();
                }
                // A new worker is made only when the current one is idle. A call during a running
                // scan still sets P6C7 and k6Cp above, but starts nothing new.
                if ((this.d6CJ.IsBusy == false))
                {
                    this.d6CJ = new System.ComponentModel.BackgroundWorker();
                    this.d6CJ.WorkerReportsProgress = true;
                    this.d6CJ.DoWork += new System.ComponentModel.DoWorkEventHandler(this.A6wy);
                    this.d6CJ.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.z6wf);
                    this.d6CJ.RunWorkerAsync(wbp.NbF.eASPAction.Scan);
                }
            }
            catch (System.Exception ex)
            {
                U62d.wV9("startScan() ", ex.Message);
            }
        }

        public bool i6G6(string value, bool write)
        {
            bool showClean = false;
            try
            {
                // The key under LocalMachine is opened for writing. This fails without enough
                // rights, and the catch then returns false.
                Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(F6tU.h6tV.Y6tw(), true);
                if ((registryKey != null))
                {
                    if (write)
                    {
                        registryKey.SetValue("showclean", value, Microsoft.Win32.RegistryValueKind.DWord);
                    }
                    else
                    {
                        // A missing "showclean" value reads as 0, which means false. A true value
                        // is reset to 0 on read, so it is reported true only once per write.
                        showClean = System.Convert.ToBoolean(registryKey.GetValue("showclean", 0));
                        if (showClean)
                        {
                            registryKey.SetValue("showclean", 0, Microsoft.Win32.RegistryValueKind.DWord);
                        }
                    }
                }
                registryKey = null;
            }
            catch (System.Exception ex)
            {
                U62d.wV9("ManageCleanStartup() ", ex.Message);
            }
            return showClean;
        }

        public void o6Gq()
        {
            try
            {
                if ((this.P6Cu == null))
                {
                    this.P6Cu = new uZm.BZ1(t67y, M6CC, this.w6C0);
                }
                string jsonlog_path = wkC.gk2.bkz();
                string[] argv = new string[] { "/q=" + cqVA.pqVB.Rqtd };
                if ((this.P6Cu.MZI(argv)))
                {
                    this.l6GS(jsonlog_path);
                    // A reboot-pending state takes priority over logoff. Both flags are cleared
                    // after the prompt text is logged, so they cannot carry into the next
                    // quarantine.
                    if (((wkC.gk2.WGN) && !wkC.gk2.cGd))
                    {
                        bDP.yDo.YDJ("Some items will be removed on system reboot. Do you want to reboot your system now ?");
                    }
                    else
                    {
                        if ((wkC.gk2.KGZ))
                        {
                            bDP.yDo.YDJ("Fixing of some issues needs to logoff your system. Please click Yes to logoff now or No to manually logoff later");
                        }
                    }
                    wkC.gk2.WGN = false;
                    wkC.gk2.KGZ = false;
                }
                // An empty quarantine list means nothing was chosen, so the scan log is discarded
                // instead of being filtered.
                if ((string.IsNullOrEmpty(cqVA.pqVB.Rqtd)))
                {
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(jsonlog_path);
                    if ((fileInfo.Exists))
                    {
                        fileInfo.Delete();
                    }
                    fileInfo = null;
                }
                this.h6Gc();
            }
            catch (System.Exception ex)
            {
                U62d.wV9("quarantineASPInfectedOjects() ", ex.Message);
            }
        }

        public void l6GS(string jsonlog_path)
        {
            int objectfoundcount = 0;
            try
            {
                System.Collections.ArrayList jsonlog_listobj = new System.Collections.ArrayList();
                // The file is read from the path given by bkz(), not from the jsonlog_path
                // parameter. That parameter is only used for the delete and the rewrite.
                string parsed_jsonLogPath = wkC.gk2.bkz();
                string json_text = System.IO.File.ReadAllText(parsed_jsonLogPath);
                object result_list = GzI.qzm.TzY(json_text);
                if ((result_list != null))
                {
                    System.Collections.ArrayList arr1 = ((System.Collections.ArrayList)(result_list));
                    if ((arr1 != null))
                    {
                        string[] tbrpaths = cqVA.pqVB.Rqtd.Split(new char[] { '|' });
                        if (!string.IsNullOrEmpty(cqVA.pqVB.Rqtd.Trim()))
                        {
                            // Index 0 holds the summary hashtable and the entries start at 1. An
                            // entry is kept only if none of its values equals one of the
                            // '|'-separated quarantined paths.
                            for (int i = 1; (i <= (arr1.Count - 1)); i++)
                            {
                                bool bool_found = false;
                                System.Collections.Hashtable hash1 = ((System.Collections.Hashtable)(arr1[i]));
                                foreach (var tbr_path in tbrpaths)
                                {
                                    // ContainsValue compares against every value in the entry, not
                                    // just one key. A match adds the length of the entry's "Value"
                                    // list to the removed count.
                                    if (hash1.ContainsValue(tbr_path))
                                    {
                                        System.Collections.ArrayList arr2 = ((System.Collections.ArrayList)(hash1["Value"]));
                                        objectfoundcount = (objectfoundcount + arr2.Count);
                                        bool_found = true;
                                        arr2 = null;
                                    }
                                }
                                if (!bool_found)
                                {
                                    jsonlog_listobj.Add(arr1[i]);
                                }
                                hash1 = null;
                            }
                        }
                        // Split always returns at least one element, so this branch always runs.
                        // The summary entry at index 0 is always rebuilt with "objectfound"
                        // reduced by the counted items.
                        if ((tbrpaths.Count() > 0))
                        {
                            System.Collections.Hashtable hashtable_one = ((System.Collections.Hashtable)(arr1[0]));
                            int actual_objectfound = Convert.ToInt32(hashtable_one["objectfound"]);
                            // Example: objectfound 12 with two matched entries holding 3 and 2
                            // items gives 12 - (3 + 2) = 7.
                            hashtable_one["objectfound"] = (actual_objectfound - objectfoundcount);
                            jsonlog_listobj.Insert(0, hashtable_one);
                            hashtable_one = null;
                        }
                        else
                        {
                            jsonlog_listobj.Add(arr1[0]);
                        }
                        tbrpaths = null;
                    }
                    arr1 = null;
                }
                object updated_json = GzI.qzm.F699(jsonlog_listobj);
                result_list = null;
                // The old log is deleted before the rewrite. If only the summary is left (Count is
                // 1), no new file is written, so the log disappears.
                System.IO.File.Delete(jsonlog_path);
                if ((jsonlog_listobj.Count > 1))
                {
                    bDP.yDo.QDu(System.Convert.ToString(updated_json), jsonlog_path, true, false);
                }
                else
                {
                    jsonlog_path = null;
                    updated_json = null;
                }
                json_text = null;
                jsonlog_listobj = null;
                parsed_jsonLogPath = null;
            }
            catch (System.Exception ex)
            {
                U62d.wV9("UpdateResultJSON() ", ex.Message);
            }
        }

        public void h6Gc()
        {
            try
            {
                this.P6Cu = new uZm.BZ1(t67y, M6CC, this.w6C0);
                string[] argv = new string[] { "/ql" };
                this.P6Cu.MZI(argv);
            }
            catch (System.Exception ex)
            {
                U62d.wV9("Exception | listQuarantineASPInfectedOjects() | ", ex.Message);
            }
        }

        public void t6GK()
        {
            try
            {
                string jsonlog_path = wkC.gk2.bkz();
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(jsonlog_path);
                if (fileInfo.Exists && (fileInfo.Length > 0))
                {
                    // The file contents are read and then dropped, so this only checks that the
                    // log exists and is readable.
                    string json_str = System.IO.File.ReadAllText(jsonlog_path);
                    json_str = null;
                    jsonlog_path = null;
                }
                fileInfo = null;
            }
            catch (System.Exception ex)
            {
                U62d.wV9("Exception | sendASPResults() | ", ex.Message);
            }
        }

        private void p6GL()
        {
            try
            {
                System.Collections.ArrayList arr = new System.Collections.ArrayList();
                string result_str = string.Empty;
                string scanlog_path = wkC.gk2.bkz();
                string json_text = System.IO.File.ReadAllText(scanlog_path);
                object result_list = GzI.qzm.TzY(json_text);
                if ((result_list != null))
                {
                    System.Collections.ArrayList arr1 = ((System.Collections.ArrayList)(result_list));
                    if ((arr1 != null))
                    {
                        arr.Add(arr1[0]);
                    }
                    arr1 = null;
                }
                if ((arr.Count > 0))
                {
                    System.Collections.Hashtable obj_list = ((System.Collections.Hashtable)(arr[0]));
                    if ((string.IsNullOrEmpty(System.Convert.ToString(obj_list["time"]))))
                    {
                        // An empty "time" gets a fixed default. This changes only the local
                        // hashtable, not the log file.
                        obj_list["time"] = "00:00:05";
                    }
                    cqVA.pqVB.BqW4 = Convert.ToInt32(obj_list["objectfound"]);
                    obj_list = null;
                }
                // BqW4 was set to 0 when the scan started, so without a parsed summary no table is
                // built.
                if ((cqVA.pqVB.BqW4 > 0))
                {
                    this.g6G8();
                    // Both loops add rows for the same non-"Error" entries, so each result appears
                    // twice in d6C3.
                    var results = (t67y.blT().Where(p => p.Key != "Error").ToDictionary(p => p.Key, p => p.Value));
                    foreach (var entry in results)
                    {
                        this.F6Gg(entry);
                    }
                    var results_2 =
                            (from item in t67y.blT()
                             where item.Key.ToString() != "Error"
                             select item).ToDictionary(p => p.Key, p => p.Value);
                    foreach (var entry in results_2)
                    {
                        this.F6Gg(entry);
                    }
                }
                arr = null;
                scanlog_path = null;
                json_text = null;
                result_list = null;
                result_str = null;
            }
            catch (System.Exception ex)
            {
                U62d.cV6(string.Format("{0}|insert_ASP_Events-outer|Error:{1}", this, ex.Message));
            }
        }

        /// <summary>
        /// This replaces the table outright, so rows from an earlier scan are dropped.
        /// </summary>
        private void g6G8()
        {
            this.d6C3 = new System.Data.DataTable();
            this.d6C3.Columns.Add("ItemName");
            this.d6C3.Columns.Add("Status");
            this.d6C3.Columns.Add("ThreatLevel");
            this.d6C3.Columns.Add("Details");
            this.d6C3.Columns.Add("ScanType");
        }

        public void F6Gg(System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<AiB.UiT>> result)
        {
            try
            {
                System.Collections.Generic.List<string> resultRowCollection = new System.Collections.Generic.List<string>();
                string section_description = result.Key;
                if ((section_description.Contains(".")))
                {
                    // The text up to and including the first '.' is removed. Example:
                    // "ie.example.com" becomes "example.com".
                    section_description = section_description.Substring((section_description.IndexOf(".") + 1));
                }
                // The text is capped at 100 characters plus "..", which makes 102 characters at
                // most.
                if ((section_description.Length > 100))
                {
                    section_description = section_description.Substring(0, 100) + "..";
                }
                resultRowCollection.Clear();
                resultRowCollection.Add(result.Key);
                resultRowCollection.Add(section_description);
                resultRowCollection.Add("");
                // result.Value[0] assumes a non-empty list. An empty list, or a category not found
                // in JGS, throws and the row is skipped.
                resultRowCollection.Add(wkC.gk2.JGS[result.Value[0].Category.ToString()].Key);
                resultRowCollection.Add(IqdW.LoadString("IDS_INSTALLED"));
                resultRowCollection.Add(result.Value.Count.ToString());
                resultRowCollection.Add("");
                resultRowCollection.Add("");
                resultRowCollection.Add(IqdW.LoadString("string95"));
                resultRowCollection.Add(IqdW.LoadString("IDS_IGNORE_TEXT"));
                resultRowCollection.Add(IqdW.LoadString("string165"));
                resultRowCollection.Add(IqdW.LoadString("string166"));
                resultRowCollection.Add(IqdW.LoadString("string167"));
                resultRowCollection.Add(result.Value[0].ThreatLevel.ToString());
                string level = "";
                if ((result.Value[0].ThreatLevel > 0 || result.Value[0].ThreatLevel <= 5))
                {
                    pex.eThreatLevel threat_level = (pex.eThreatLevel)(System.Enum.Parse(typeof(pex.eThreatLevel), result.Value[0].ThreatLevel.ToString()));
                    // The check always passes because of the "||", so any ThreatLevel value
                    // reaches Enum.Parse; a value that does not parse throws and is logged by the
                    // catch below, and the row is skipped.
                    if ((threat_level != pex.eThreatLevel.None))
                    {
                        level = IqdW.LoadString(TiK.yiV(threat_level));
                    }
                }
                resultRowCollection.Add(level);
                resultRowCollection.Add(IqdW.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS"));
                resultRowCollection.Add(result.Key);
                System.Data.DataRow dataRow = this.d6C3.NewRow();
                dataRow["ItemName"] = result.Key.ToString();
                dataRow["Status"] = result.Value.Count.ToString();
                dataRow["ThreatLevel"] = level;
                dataRow["Details"] = IqdW.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS");
                dataRow["ScanType"] = result.Value.Count.ToString();
                this.d6C3.Rows.Add(dataRow);
            }
            catch (System.Exception ex)
            {
                U62d.cV6(string.Format("{0}|loadResultData()|Error:{1}", this, ex.Message));
            }
        }


        public void k6G4(AiB.UiT item, string scanArea, string category)
        {
            try
            {
                MainWindow.RegistryIconLoader resultHolder = new MainWindow.RegistryIconLoader();
                string _full_name = item.JiF;
                if ((scanArea == IqdW.LoadString("IDS_Internet_Cookies")))
                {
                    // The prefix before the first '.' is stripped only for cookie entries. The
                    // unchanged JiF is still stored by aqvq.
                    if ((_full_name.Contains(".")))
                    {
                        _full_name = _full_name.Substring((_full_name.IndexOf(".") + 1));
                    }
                }
                resultHolder.Item = new yqhI();
                resultHolder.Item.Uqhz(_full_name);
                resultHolder.Item.aqvq(item.JiF);
                resultHolder.Item.CategoryName = wkC.gk2.JGS[category].Key;
                resultHolder.Item.ScanArea = scanArea;
                resultHolder.Item.ManualFix = IqdW.LoadString("IDS_OCC_MANUAL_FIX");
                resultHolder.Item.DetectedItem = string.Format("{0}\\{1}\\{2}", item.lii, item.Ria, item.rih);
                // The UI update is queued through W6XH before the item is added to the instance
                // and static lists.
                W6XH(new System.Action(resultHolder.LoadIcon));
                this.F6CY.Add(resultHolder.Item);
                MainWindow.z6jq.Add(resultHolder.Item);
                _full_name = null;
            }
            catch (System.Exception ex)
            {
                U62d.cV6(string.Format("{0}|AddResultToTable()|Error:{1}", this, ex.Message));
            }
        }
    }
}
