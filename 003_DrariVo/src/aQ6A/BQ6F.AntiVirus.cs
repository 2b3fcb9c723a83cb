/*
 * Runs the window's virus scans and maintains their JSON result file. TQOq checks the trial limit,
 * resets per-scan state and builds an option-and-folder string. aQOu stores that string in YQ3t
 * and the scan type in mQ3Y, then starts a BackgroundWorker; EQOJ later reads those two fields to
 * build the argument array passed to YQOT, with the engine object NQ3F created lazily. After a
 * scan, mQOM loads the result summary and result groups, qQOv and nQOU remove entries from the
 * results and lower the stored total, and OQOf sends "close". WQOR reads or sets a dry-run
 * registry flag, and most methods report exceptions through NQ4T.HcS rather than rethrowing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Automation;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

using Microsoft.Win32;

namespace aQ6A
{
    public partial class BQ6F : Window
    {
        #region AntiVirus Methods

        public void TQOq(bool flag = false)
        {
            try
            {
                // Trial installs are the FullTrial and NL_ONE_TIME_EMAIL_REGISTER setup types;
                // once vQ4R.LQQq() reaches the XQg3 limit, the method returns before any state is
                // reset or a scan is queued.
                O8M.a8b.eSetupType setupType = hQMj.gQMs.oQW8();
                bool isTrial = setupType == O8M.a8b.eSetupType.FullTrial || setupType == O8M.a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER;
                if (isTrial && vQ4R.LQQq() >= hQMj.gQMs.XQg3)
                    return;

                if (JQ4m != null) JQ4m.FRx(false);
                hQMj.gQMs.oQ0H = false;
                // The qQ09 check comes after FRx and oQ0H have already been reset, so those two
                // resets happen even when the scan is not started.
                if (hQMj.gQMs.qQ09) return;
                // Trial installs pass MQhz and others pass AQLV, so the follow-up action differs
                // by licence type.
                IQ6v(isTrial ? new Action(MQhz) : new Action(AQLV));
                qQ32 = flag; EQ3p = false; rQ3L = false; aQ4W = string.Empty; IOR.FOu.aZp.FWB();
                string options = string.Empty; oQ3m = APCAction.ASPScan; RQ8P = O8M.a8b.eASPScan.ScanStarted;
                // Options form a pipe-separated list, for example cookies plus registry gives
                // "Cookie|RegistryP|RegStartupApps|". RegStartupApps is a separate statement, so
                // it is appended whatever the settings say.
                if (IOR.FOu.YZ2.ScanCookies) options += "Cookie|";
                if (IOR.FOu.YZ2.ScanMemory) options += "MemoryP|";
                if (IOR.FOu.YZ2.ScanRegistry) options += "RegistryP|";
                if (IOR.FOu.YZ2.BMs()) options += "DeepRegP|";
                if (IOR.FOu.YZ2.ScanWindowsSettings) options += "WindowsSetting|"; options += "RegStartupApps|";
                string folders = string.Empty;
                // A folder list is only built when memory scanning is on; otherwise the scan data
                // is just the options followed by a lone ";".
                if (options.Contains("MemoryP"))
                {
                    folders = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
                    folders += ";" + System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                    folders += ";" + System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
                    // Removing " (x86)" from the Program Files path also adds the 64-bit folder
                    // when the process sees the x86 path; when there is no such suffix, the same
                    // folder is simply listed twice.
                    folders += ";" + System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles).Replace(" (x86)", "");
                    folders += ";" + System.Environment.GetFolderPath(System.Environment.SpecialFolder.System);
                    try
                    {
                        string paths = System.Environment.GetEnvironmentVariable("PATH");
                        if (!string.IsNullOrEmpty(paths))
                        {
                            // The whole PATH value, not each of its entries, is passed to
                            // Path.Combine with "OP.sys". Any failure here is only reported, and
                            // the folders gathered so far are still used.
                            folders += ";" + System.IO.Path.Combine(paths, "OP.sys");
                        }
                    }
                    catch (Exception e)
                    {
                        NQ4T.HcS("Error", e.Message);
                    }
                }
                // The "Virus" type string is parsed by aQOu with Enum.Parse, so it must match an
                // eASPScanType member name.
                aQOu(options + folders + ";", "Virus");
                folders = null;
            }
            catch (Exception e)
            {
                NQ4T.HcS("Error", e.Message);
            }
        }

        void EQOJ()
        {
            try
            {
                // QQ39 is set to true for the duration of argument building and reset to false
                // only on the early-return path of a failed file check.
                if (hQMj.gQMs.qQ09) return;
                QQ39 = true;
                string paths = string.Empty;

                string jsonPath = IOR.FOu.VFA();
                if (NQ3F == null) NQ3F = new M5b.t5f();
                // The single "crdownload" argument is the default. Any scan type without a case
                // below, including the "Virus" type that TQOq requests, is sent with this argument
                // alone.
                var parameters = new string[1] { "crdownload" };
                switch (mQ3Y)
                {
                    case O8M.a8b.eASPScanType.QuickScan:
                        parameters = new string[3] { "scan", "quick", "out:" + jsonPath };
                        break;
                    case O8M.a8b.eASPScanType.CustomScan:
                        paths = string.Empty;
                        // The trailing ";" that callers append is trimmed, so "C:\a;C:\b;" becomes
                        // "path:C:\a;C:\b".
                        if (!string.IsNullOrEmpty(YQ3t)) paths = YQ3t.TrimEnd(';');
                        parameters = new string[3] { "scan", "path:" + paths, "out:" + jsonPath };
                        paths = null;
                        break;
                    case O8M.a8b.eASPScanType.FileScan:
                        // FileScan data has the form "extensions@files". For example,
                        // "exe;dll;@C:\x.txt;" gives exts ["exe","dll"] and the arguments scan,
                        // file:C:\x.txt, out:json, exe, dll. Without an "@", names[1] throws and
                        // the outer catch reports the error.
                        string[] names = YQ3t.Split(new char[] { '@' });
                        var filesToScan = names[1].TrimEnd(';');
                        var exts = names[0].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Where(s => s != "").ToArray();
                        // When no files are given, the scan still runs with only the out: path
                        // plus the extension list.
                        if (string.IsNullOrEmpty(filesToScan))
                        {
                            parameters = new string[2] { "scan", "out:" + jsonPath };
                        }
                        else
                        {
                            try
                            {
                                var array = filesToScan.Split(';');
                                foreach (var arr in array)
                                {
                                    // The first path rejected by rFG aborts the whole scan: a
                                    // localized message box is shown, HQ3l and QQ39 are cleared
                                    // and YQOT is never called.
                                    if (!IOR.FOu.rFG(arr))
                                    {
                                        var dialog = new O8h.n8Z();
                                        dialog.q84(false);
                                        dialog.m8p(HQb2.uQbp.LoadString("Str_AV_Scan_Quar_File_Error"));
                                        HQ3l = false;
                                        System.Windows.MessageBox.Show(dialog.W83(), hQMj.gQMs.JQSr, MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                                        dialog = null;
                                        QQ39 = false;
                                        return;
                                    }
                                }
                            }
                            catch (Exception e) { u1n.l12.b1X("Error in scanning file in parameter" + e.Message); }
                            parameters = new string[3] { "scan", "file:" + filesToScan, "out:" + jsonPath };
                        }
                        // Extensions are appended after the out: argument, so the argument order
                        // is scan, target, out, then each extension.
                        parameters = parameters.Concat(exts).ToArray();
                        break;
                }

                JQ4m.NRN(false);

                if (!YQOT(parameters)) return;
            }
            catch (Exception e)
            {
                NQ4T.HcS("Error", e.Message);
            }
        }

        void aQOu(string scanData, string scanType)
        {
            try
            {
                if (hQMj.gQMs.qQ09) return;

                // The counters and shared scan state are reset before the worker starts, so any
                // earlier scan's total in gQgu and the state of Rcq do not carry over.
                JQ8q.Start(); JQ8D.Start();
                hQMj.gQMs.gQgu = 0L;
                yJE.wJQ.bum(0);
                IOR.FOu.QZo = bZC.pZj.hhP(null);
                YQ3t = scanData;
                // An unknown scanType name makes Enum.Parse throw. The catch below reports it and
                // no worker is started, although the timers have already been started.
                mQ3Y = (O8M.a8b.eASPScanType)Enum.Parse(typeof(O8M.a8b.eASPScanType), scanType);
                if (M5b.t5f.Rcq != null)
                    M5b.t5f.Rcq.Reset();

                // When a worker is still busy, the new data in YQ3t and mQ3Y is stored but no
                // second worker is launched. Each new run gets a fresh BackgroundWorker, so CQOk
                // and KQOw are attached once per instance.
                if (!GQ3O.IsBusy)
                {
                    GQ3O = new BackgroundWorker();
                    GQ3O.WorkerReportsProgress = true;
                    GQ3O.DoWork += new DoWorkEventHandler(CQOk);
                    GQ3O.RunWorkerCompleted += new RunWorkerCompletedEventHandler(KQOw);
                    GQ3O.RunWorkerAsync(O8M.a8b.eASPAction.Scan);
                }
            }
            catch (Exception e)
            {
                NQ4T.HcS("Error", e.Message);
            }
        }

        /// <summary>
        /// Returns the EnableDryRun value only when reading (setkey false), and clears it to 0
        /// after reading true, so a flag that was set is reported once. Writing, a missing key or
        /// an error all return false.
        /// </summary>
        public bool WQOR(string path, bool setkey)
        {
            bool enabledryrun = false;
            try
            {
                // The subkey is opened under HKEY_LOCAL_MACHINE for writing, which needs
                // sufficient rights; a failure is caught and reported.
                RegistryKey keyName = Registry.LocalMachine.OpenSubKey(hQcn.QQc2.QQcr(), true);
                if (keyName != null)
                {
                    if (setkey)
                    {
                        keyName.SetValue("EnableDryRun", path, RegistryValueKind.DWord);
                    }
                    else
                    {
                        enabledryrun = Convert.ToBoolean(keyName.GetValue("EnableDryRun", 0));
                        if (enabledryrun)
                        {
                            keyName.SetValue("EnableDryRun", 0, RegistryValueKind.DWord);
                        }
                    }
                }
                keyName = null;
            }
            catch (Exception e)
            {
                NQ4T.HcS("Error", e.Message);
            }
            return enabledryrun;
        }

        public void qQOv()
        {
            try
            {
                if (NQ3F == null) NQ3F = new M5b.t5f();
                string jsonPath = IOR.FOu.VFA();
                // The engine is asked to remove the items listed in xQgE. The JSON result file is
                // rewritten and the crash flags are checked only when that call returns true.
                if (NQ3F.b5M(new string[] { "remove:" + hQMj.gQMs.xQgE }))
                {
                    nQOU(jsonPath);
                    if (IOR.FOu.CZ7 && !IOR.FOu.YZD)
                    {
                        u1n.l12.b1X("Unexpected error occurred. File scan craches most frquently if you are using any other Computer Cleaner or same Cleaner any other instance running, close them and run the file scan again. For support: support@help.example and write details about the issue you are facing.");
                    }
                    else if (IOR.FOu.EZe)
                    {
                        u1n.l12.b1X("Unexpected error occurred in Registry scan, select all Registry scanning options from Settings and try again. If issue still persist, write details about the issue you are facing at support@help.example");
                    }

                    // CZ7 and EZe are cleared after use, so each message is logged at most once
                    // per removal.
                    IOR.FOu.CZ7 = false; IOR.FOu.EZe = false;
                }

                // With no removal list the result file is deleted outright.
                if (string.IsNullOrEmpty(hQMj.gQMs.xQgE))
                {
                    FileInfo file = new FileInfo(jsonPath);
                    if (file.Exists)
                    {
                        file.Delete();
                    }
                    file = null;
                }
                // OQOf runs last on the success path, so the engine is told to close after each
                // removal attempt.
                OQOf();
            }
            catch (Exception e)
            {
                NQ4T.HcS("Error", e.Message);
            }
        }

        /// <summary>
        /// The result JSON is read from VFA(), but the file that is deleted and rewritten is the
        /// path argument. qQOv passes VFA() itself, so both are the same file there.
        /// </summary>
        public void nQOU(string path)
        {
            int count = 0;
            try
            {
                ArrayList objectListNew = new ArrayList();
                string scanName = IOR.FOu.VFA();
                string strline = File.ReadAllText(scanName);
                object nb = yTl.NTt.yT5(strline);
                if (nb != null)
                {
                    ArrayList results = (ArrayList)nb;
                    if (results != null)
                    {
                        // xQgE holds pipe-separated entries. A result row counts as removed when
                        // any of its values equals one of those entries.
                        var filestoscan = hQMj.gQMs.xQgE.Split('|');

                        // to remove the entries from file scan 
                        if (!string.IsNullOrEmpty(hQMj.gQMs.xQgE.Trim()))
                        {
                            // Index 0 is the summary entry holding TotalCount, so only entries
                            // from index 1 onward are result rows.
                            for (int i = 1; i <= results.Count - 1; i++)
                            {
                                bool contains = false;

                                Hashtable row = (Hashtable)results[i];

                                foreach (var item in filestoscan)
                                {
                                    if (row.ContainsValue(item))
                                    {
                                        ArrayList maliciousList = (ArrayList)row["Items"];
                                        // The row's Items count is subtracted from the total
                                        // below. A row matching two entries adds its count twice.
                                        count += maliciousList.Count;
                                        contains = true;
                                        maliciousList = null;
                                    }
                                }
                                if (!contains) //To save all the remaining elements from json with old scan count
                                    objectListNew.Add(results[i]);
                                row = null;
                            }
                        }

                        //update count value of total scan json entry
                        if (filestoscan.Count() > 0)
                        {
                            Hashtable item = (Hashtable)results[0];
                            int t1 = Convert.ToInt32(item["TotalCount"]);
                            item["TotalCount"] = (t1 - count);
                            objectListNew.Insert(0, item);
                            item = null;
                        }
                        else objectListNew.Add(results[0]);
                        filestoscan = null;
                    }
                    results = null;
                }
                object nc = yTl.NTt.JTB(objectListNew);
                nb = null;

                File.Delete(path);
                //update the json file 
                if (objectListNew.Count > 1)
                {
                    u1n.l12.X1P(Convert.ToString(nc), path, true, false);
                }
                else
                {
                    path = null; nc = null;
                }

                strline = null;
                objectListNew = null;
                scanName = null;
            }
            catch (Exception e)
            {
                NQ4T.HcS("Error", e.Message);
            }
        }

        public void OQOf()
        {
            try
            {
                NQ3F = new M5b.t5f();

                string[] parameters = new string[1] { "close" };
                NQ3F.b5M(parameters);
            }
            catch (Exception e)
            {
                NQ4T.HcS("Error", e.Message);
            }
        }

        public void rQOb()
        {
            try
            {
                string path = IOR.FOu.VFA();
                FileInfo file = new FileInfo(path);
                if (!file.Exists)
                {
                    return;
                }
                // An empty file is left unread.
                if (file.Length > 0)
                {
                    string strline = File.ReadAllText(path);
                    strline = null;
                }
                file = null;
                path = null;
            }
            catch (Exception e)
            {
                NQ4T.HcS("Error", e.Message);
            }
        }

        private void mQOM()
        {
            try
            {
                var objectlstNew = new ArrayList();
                string contents = string.Empty;
                string scanName = IOR.FOu.VFA();
                string strline = File.ReadAllText(scanName);
                object nb = yTl.NTt.yT5(strline);
                if (nb != null)
                {
                    ArrayList lstobjects = (ArrayList)nb;
                    if (lstobjects != null)
                    {
                        // Only the first entry, the summary, is kept. An empty array makes the
                        // index throw, and the catch logs the error.
                        objectlstNew.Add(lstobjects[0]);
                    }
                    lstobjects = null;
                }

                if (objectlstNew.Count > 0)
                {
                    Hashtable row = (Hashtable)objectlstNew[0];
                    if (string.IsNullOrEmpty(Convert.ToString(row["ScanType"])))
                    {
                        // An empty ScanType defaults to "Virus", but only on the parsed object;
                        // the file is not rewritten.
                        row["ScanType"] = "Virus";
                    }
                    // gQgu takes the summary's TotalCount, and the result table is built only when
                    // that total is positive.
                    hQMj.gQMs.gQgu = Convert.ToInt32(row["TotalCount"]);
                    row = null;
                }

                if (hQMj.gQMs.gQgu > 0)
                {
                    WQOW();
                    // This pass covers the groups whose key contains "Virus".
                    Dictionary<String, List<jIe.sI7>> NetFiles = JQ4m.eui().Where(kvp => kvp.Key.Contains("Virus")).ToDictionary(x => x.Key, x => x.Value);
                    foreach (KeyValuePair<string, List<jIe.sI7>> kvp in NetFiles)
                        qQOS(kvp);

                    // Groups whose key has no "Virus" are passed to qQOS here, after the virus
                    // groups.
                    Dictionary<String, List<jIe.sI7>> NormalFiles = JQ4m.eui().Where(kvp => kvp.Key.Contains("Virus") == false).ToDictionary(x => x.Key, x => x.Value);
                    foreach (KeyValuePair<string, List<jIe.sI7>> kvp in NormalFiles)
                        qQOS(kvp);
                }

                objectlstNew = null;
                scanName = null;
                strline = null;
                nb = null;
                contents = null;
            }
            catch (Exception e)
            {
                // Errors here are sent to NQ4T.ucg with the class and method name instead of HcS.
                string errorMsg = string.Format("Error: Class:{0} Method:mQOM-{1}", this, e.Message); NQ4T.ucg(errorMsg);
            }
        }

        private void WQOW()
        {
            // Replaces the table each time, discarding earlier rows. The five columns are untyped
            // strings, and rows added through qQOS must follow this order.
            nQ3A = new DataTable();
            nQ3A.Columns.Add("Name");
            nQ3A.Columns.Add("Path");
            nQ3A.Columns.Add("Type");
            nQ3A.Columns.Add("Status");
            nQ3A.Columns.Add("Details");
        }
        #endregion
    }

}
