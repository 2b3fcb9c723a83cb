/*
 * Part of MainWindow: turns the scan engine's results into display rows, checks for and applies
 * updates, and runs a scan driven by a parameter array through update check, database load, scan,
 * summary and optional fix. ASPScanResult reads the engine t67y's results from blT, sorts each
 * key's items by category and fills the two row lists F6CY and z6jq. InitializeScanParams checks
 * TyE before most stages and calls ryM(true) on each failure it meets, so stages gated on TyE
 * being false are then skipped. UI work from these paths is queued through W6XH, and a6GV switches
 * the results panel into its update-error state. ASPScanResult, InitializeScanParams and a6GV log
 * exceptions through U62d.wV9 instead of rethrowing.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Resources;
using System.Security.Principal;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Xceed.Compression;
using Xceed.Zip;

namespace i6kl
{
    public partial class MainWindow : Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        /// <summary>
        /// Rebuilds both row lists from scratch. Once t67y is non-null the lists are cleared before
        /// blT is checked, so a null blT leaves them empty but does not reset BqW4 or C628.
        /// </summary>
        private void ASPScanResult()
        {
            try
            {
                if (i6kl.MainWindow.t67y != null)
                {
                    i6kl.MainWindow.z6jq.Clear();
                    F6CY.Clear();
                    if (i6kl.MainWindow.t67y.blT() != null)
                    {
                        // Hands a copy of the current results to SetMalwareResultsCopy, so the later loops read
                        // GetMalwareResultsCopy by key instead of the engine's own collection.
                        this.SetMalwareResultsCopy(i6kl.MainWindow.t67y.blT().ToDictionary(t => t.Key, t => t.Value));
                        // When GetMalwareResultsCopy is empty, the else branch resets both lists and the counters
                        // BqW4 and C628 to zero, so the display shows nothing found.
                        if (this.GetMalwareResultsCopy().Count > 0)
                        {
                            // The loop walks blT but reads each key's items from the copy by that
                            // key. Rows are added per key in a fixed order: cookies, registry,
                            // both startup kinds, then files.
                            foreach (var enResult_DecT in i6kl.MainWindow.t67y.blT())
                            {
                                #region Category
                                // The whole key takes the category of its first item, so every row
                                // under that key is labelled with it. An empty item list throws
                                // here and the outer catch stops the remaining keys, leaving the
                                // lists partly filled.
                                var categoryy = enResult_DecT.Value[0].Category;
                                #endregion

                                #region Cookies
                                // Each section keeps only items whose eMalwareCategory.Of matches
                                // its category. Items in any other category produce no row at all.
                                var outcookies = this.GetMalwareResultsCopy()[enResult_DecT.Key].Where(o => eMalwareCategory.Of(o) == eMalwareCategory.COOKIE).Select(i => i).ToArray();
                                foreach (var b5o in outcookies)
                                {
                                    AddResultToTable(b5o, vqdk.IqdW.LoadString("IDS_Internet_Cookies"), categoryy.ToString());
                                }
                                #endregion

                                #region Registry
                                var registry = this.GetMalwareResultsCopy()[enResult_DecT.Key].Where(o => eMalwareCategory.Of(o) == eMalwareCategory.REG).Select(i => i).ToArray();
                                foreach (var reg in registry)
                                {
                                    AddResultToTable(reg, vqdk.IqdW.LoadString("STR_MSG_Setting_Windows_Settings"), categoryy.ToString());
                                }
                                #endregion

                                // REG_RUN and REG_RUN_SF items get the same startup-registry
                                // label, so the two kinds look alike in the table.
                                var outStartup = this.GetMalwareResultsCopy()[enResult_DecT.Key].Where(o => eMalwareCategory.Of(o) == eMalwareCategory.REG_RUN).Select(i => i).ToArray();
                                foreach (var startup in outStartup)
                                {
                                    AddResultToTable(startup, vqdk.IqdW.LoadString("IDS_STARTUP_LOCATION_REGISTRY"), categoryy.ToString());
                                }

                                var outStartup1 = this.GetMalwareResultsCopy()[enResult_DecT.Key].Where(o => eMalwareCategory.Of(o) == eMalwareCategory.REG_RUN_SF).Select(i => i).ToArray();
                                foreach (var startup in outStartup1)
                                {
                                    AddResultToTable(startup, vqdk.IqdW.LoadString("IDS_STARTUP_LOCATION_REGISTRY"), categoryy.ToString());
                                }

                                var file = this.GetMalwareResultsCopy()[enResult_DecT.Key].Where(o => eMalwareCategory.Of(o) == eMalwareCategory.FILE).Select(i => i).ToArray();
                                foreach (var fileInfo in file)
                                {
                                    // File rows are built inline here rather than through AddResultToTable.
                                    // They take their own text for type, manual fix and scan area.
                                    i6kl.MainWindow.BrowserHijackIconLoader enResultq = new i6kl.MainWindow.BrowserHijackIconLoader();
                                    // Key and full name both come from the identifier, so two file
                                    // items with the same identifier give rows with equal keys.
                                    enResultq.Item = new i6kl.MainWindow.DetectionRow();
                                    enResultq.Item.SetKey(fileInfo.Identifier.ToString());
                                    enResultq.Item.SetFullName(fileInfo.Identifier.ToString());
                                    string detectedItem = string.Empty;
                                    // For a compressed zip, DisplayValue is shown as the detected item
                                    // instead of lii, so the row names what was found inside the
                                    // zip.
                                    if (fileInfo.z5q == pee.pex.ePackedType.CompressedZip)
                                    {
                                        detectedItem = fileInfo.DisplayValue;
                                    }
                                    else
                                    {
                                        detectedItem = fileInfo.lii;
                                    }

                                    // ItemCategories is indexed by the category's string form. A
                                    // name missing from it throws and ends the whole rebuild
                                    // through the catch below.
                                    enResultq.Item.CategoryName = wkC.gk2.ItemCategories[categoryy.ToString()].Key;
                                    enResultq.Item.ManualFix = vqdk.IqdW.LoadString("IDS_OCC_MANUAL_FIX");
                                    enResultq.Item.DetectedItem = detectedItem;
                                    enResultq.Item.ScanArea = vqdk.IqdW.LoadString("STR_MSG_Setting_SystemFileSystemFolder");
                                    // LoadIcon runs through W6XH before the row is added to either
                                    // list.
                                    W6XH(new System.Action(enResultq.LoadIcon));
                                    // The same DetectionRow object goes into both lists, so a
                                    // change made through one list is seen through the other.
                                    F6CY.Add(enResultq.Item);
                                    i6kl.MainWindow.z6jq.Add(enResultq.Item);
                                }
                            }
                        }
                        else
                        {
                            F6CY.Clear();
                            i6kl.MainWindow.z6jq.Clear();
                            cqVA.pqVB.BqW4 = 0;
                            this.C628 = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged. The rows added before the failure stay in both
                // lists.
                this.U62d.wV9("ASPScanResult()", ex.Message);
            }
        }

        /// <summary>
        /// Returns true whenever CheckForUpdates and any download step finish without throwing,
        /// whatever status came back. It returns false only when an exception is caught.
        /// </summary>
        public bool F6GZ()
        {
            bool ret = false;
            try
            {
                // When a scan is requested, ShowMalwareScanningGif is queued through W6XH before the update check
                // begins.
                if (i6kl.MainWindow.Y6Cz == i6kl.MainWindow.SCAction.Scan || i6kl.MainWindow.T6j9 == i6kl.MainWindow.APCAction.ASPScan)
                {
                    W6XH(new Action(ShowMalwareScanningGif));
                }
                pee.pex.eUpdateStatus eUpdateStatus = pee.pex.eUpdateStatus.None;
                eUpdateStatus = i6kl.MainWindow.M6CC.CheckForUpdates(false);
                // All three "new version or update" outcomes end in the same DownloadAndInstallUpdates call. They are
                // kept as separate branches, but they behave the same.
                if (eUpdateStatus == pee.pex.eUpdateStatus.NewAppUpDateOpenBrowser)
                {
                    i6kl.MainWindow.M6CC.DownloadAndInstallUpdates();
                }
                else if ((eUpdateStatus == pee.pex.eUpdateStatus.NewUpdateAvailable) ||
                         (eUpdateStatus == pee.pex.eUpdateStatus.NewAppUpdateAvailable))
                {
                    i6kl.MainWindow.M6CC.DownloadAndInstallUpdates();
                }
                else
                {
                    // UptoDate and statuses other than ConnectionError do nothing. bqW5 is set on
                    // a connection error but never cleared here, so an earlier true value stays.
                    if (eUpdateStatus != pee.pex.eUpdateStatus.UptoDate)
                    {
                        if (eUpdateStatus == pee.pex.eUpdateStatus.ConnectionError)
                        {
                            cqVA.pqVB.bqW5 = true;
                        }
                    }
                }
                ret = true;
            }
            catch (Exception)
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Returns true only when TyE was false and phQ accepted the parameters. A later
        /// empty-result check can turn it back to false. Previous results are cleared first, even
        /// when PqWo causes the early false return.
        /// </summary>
        public bool InitializeScanParams(string[] param)
        {
            bool result = false;
            try
            {
                if (i6kl.MainWindow.t67y != null)
                {
                    if (i6kl.MainWindow.t67y.blT() != null)
                    {
                        i6kl.MainWindow.t67y.blT().Clear();
                    }
                }
                if (cqVA.pqVB.PqWo)
                {
                    return result;
                }
                // When TyE is already true, phQ is never called and result stays false, but the
                // later stages are still reached.
                if (!i6kl.MainWindow.t67y.TyE())
                {
                    if (!i6kl.MainWindow.t67y.phQ(param))
                    {
                        w6C0.PC0("Invalid Parameters Specified Aborting...");
                        i6kl.MainWindow.t67y.ryM(true);
                        result = false;
                    }
                    else
                    {
                        result = true;
                    }
                }

                // Update handling runs only when tfw is true. A nonzero ScanType first calls
                // U67U(true).
                if (i6kl.MainWindow.t67y.tfw())
                {
                    if ((byte)i6kl.MainWindow.t67y.ScanType != 0)
                    {
                        U67U(true);
                    }
                    //requestupdate
                    if (wkC.gk2.cw6)
                    {
                        // With cw6 set, the F6GZ path handles updates and esz is cleared
                        // afterwards. Otherwise the servers are checked directly below.
                        F6GZ();
                        wkC.gk2.esz = false;
                    }
                    else
                    {
                        if (i6kl.MainWindow.M6CC != null)
                        {
                            // bqW5 is cleared before the check, so after this branch it reflects
                            // only this check's outcome.
                            cqVA.pqVB.bqW5 = false;
                            pee.pex.eUpdateStatus oepeUpdateStatus = i6kl.MainWindow.M6CC.CheckAllServers(false, false);
                            #region Update
                            // Only NewUpdateAvailable starts the background database update.
                            // Statuses other than it and ConnectionError fall through with no
                            // action.
                            if (oepeUpdateStatus == pee.pex.eUpdateStatus.NewUpdateAvailable)
                            {
                                System.ComponentModel.BackgroundWorker backgroundWorker =
                                                                            new System.ComponentModel.BackgroundWorker();
                                backgroundWorker.WorkerReportsProgress = true;
                                // The handlers are removed before they are added, so oBgDatabaseUpdate_DoWork and oBgDatabaseUpdate_RunWorkerCompleted
                                // are hooked up exactly once. On a new worker the removal does
                                // nothing.
                                backgroundWorker.DoWork -=
                                    new System.ComponentModel.DoWorkEventHandler(this.oBgDatabaseUpdate_DoWork);
                                backgroundWorker.RunWorkerCompleted -=
                                    new System.ComponentModel.RunWorkerCompletedEventHandler(this.oBgDatabaseUpdate_RunWorkerCompleted);
                                backgroundWorker.DoWork +=
                                    new System.ComponentModel.DoWorkEventHandler(this.oBgDatabaseUpdate_DoWork);
                                backgroundWorker.RunWorkerCompleted +=
                                    new System.ComponentModel.RunWorkerCompletedEventHandler(this.oBgDatabaseUpdate_RunWorkerCompleted);
                                // RunWorkerAsync returns at once. zqW2 and ryM(true) are set while
                                // the update work is still running, and the TyE-gated scan stages
                                // below are then skipped.
                                backgroundWorker.RunWorkerAsync();
                                cqVA.pqVB.zqW2 = true;
                                i6kl.MainWindow.t67y.ryM(true);
                            }
                            else
                            {
                                if (oepeUpdateStatus == pee.pex.eUpdateStatus.ConnectionError)
                                {
                                    cqVA.pqVB.bqW5 = true;
                                    #region If ASP, show the update block in U/I 
                                    // The update-error block is shown only when q6CE is set.
                                    // a6GV(true) is queued through W6XH rather than called here
                                    // directly.
                                    if (i6kl.MainWindow.q6CE)
                                    {
                                        W6XH(new Action(delegate()
                                        {
                                            a6GV(true);

                                        }));
                                    }
                                    #endregion
                                }
                            }
                            #endregion
                        }
                    }

                }

                #region Start Scanning
                // Ah1 loads the database. On failure it logs and calls ryM(true), so the later
                // stages gated on TyE do not run.
                if (!i6kl.MainWindow.t67y.TyE())
                {
                    if (!i6kl.MainWindow.t67y.Ah1())
                    {
                        Console.WriteLine("Error Loading Complete database Aborting...");
                        i6kl.MainWindow.t67y.ryM(true);
                    }
                    else if (i6kl.MainWindow.t67y.UXv() && M6CC != null)
                    {
                        // The database this scan has just installed: the updater read the version
                        // at the start, before it was there.
                        uint installedVersion;
                        string installedDate;
                        M6CC.GetDatabaseVersionDetails(out installedVersion, out installedDate);
                        // The unsigned version is cast to int. In C#'s default unchecked context a
                        // value above int.MaxValue would wrap to a negative number.
                        wkC.gk2.EsQ = (int)installedVersion;
                    }
                }
                // This check runs even when TyE is already true. A nonzero ScanType with EsQ still
                // 0 is treated as having no definitions and calls ryM(true).
                if ((byte)i6kl.MainWindow.t67y.ScanType != 0)
                {
                    if (wkC.gk2.EsQ == 0)
                    {
                        Console.WriteLine("Database definitions not found. Please run /update command for downloading updates");
                        i6kl.MainWindow.t67y.ryM(true);
                    }
                }
                if (!i6kl.MainWindow.t67y.TyE())
                {
                    // FhY must succeed before the scan. When it fails, only the prerequisites
                    // failure message is printed and the stage is skipped.
                    if (i6kl.MainWindow.t67y.FhY())
                    {
                        if (i6kl.MainWindow.t67y.thz())
                        {
                            // Scanning runs only when thz is true and ScanType is nonzero. A zero
                            // ScanType passes this point without scanning.
                            if ((byte)i6kl.MainWindow.t67y.ScanType != 0)
                            {
                                i6kl.MainWindow.t67y.cvv();
                                // The summary reads the infection count from MalwareScan.zhy after cvv has
                                // run, so the count includes this scan.
                                D6wl(string.Format("\r\nTotal Infections Found :{0}\r\n Scan Date: {1}\r\nScan Time: {2}\r\n-------------------------------------------------------------------", MalwareScan.zhy.slb(), System.DateTime.Now.ToLongDateString(), System.DateTime.Now.ToLongTimeString()));
                                // For example, with 3 infections the text begins "Total Infections
                                // Found :3", then the long date, the long time and a dashed
                                // separator line.
                                System.GC.Collect();
                                // Cleaning after the scan needs Mdn true and zys or MyW. When nq2m
                                // is false and hqCq is true, the register prompt is shown instead
                                // of calling Qvr(false).
                                if (MalwareScan.ASPHelper.Mdn())
                                {
                                    //Allow registry cleaning
                                    if (i6kl.MainWindow.t67y.zys() || i6kl.MainWindow.t67y.MyW())
                                    {
                                        if ((!wkC.gk2.Sq21.nq2m()) &&
                                                    (wkC.gk2.Sq21.hqCq()))
                                        {

                                            I6w3("Register now clean all infections.", false);
                                        }
                                        else
                                        {
                                            i6kl.MainWindow.t67y.Qvr(false);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The outer check required TyE to be false, so this branch is reached
                            // only when FhY or thz changed what TyE reports. cvv then still runs
                            // for a nonzero ScanType.
                            if (i6kl.MainWindow.t67y.TyE())
                            {
                                if ((byte)i6kl.MainWindow.t67y.ScanType != 0)
                                {
                                    i6kl.MainWindow.t67y.cvv();
                                }
                            }
                        }
                    }
                    else
                    {
                        Console.WriteLine("oScanEngine.LoadPrerequisites():failed");
                    }
                }
                // This stage is not gated on TyE; it runs whenever zys or MyW is true. Vdu(false,
                // false) is called before blT is checked for items.
                if (i6kl.MainWindow.t67y.zys() || i6kl.MainWindow.t67y.MyW())
                {
                    MalwareScan.ASPHelper.Vdu(false, false);

                    if (i6kl.MainWindow.t67y.blT() != null)
                    {
                        // An empty result collection logs and sets result to false. The fix steps
                        // below still run.
                        if (i6kl.MainWindow.t67y.blT().Count <= 0)
                        {
                            Console.WriteLine("Unable to load last result scan data.");
                            result = false;
                        }
                    }

                    // Same test as after the scan: when it holds, only the register prompt is
                    // shown and no fix is applied.
                    if ((!wkC.gk2.Sq21.nq2m()) && (wkC.gk2.Sq21.hqCq()))
                    {
                        I6w3("Register now clean all infections.", false);
                    }
                    else
                    {
                        if (i6kl.MainWindow.t67y.MyW())
                        {
                            if (i6kl.MainWindow.t67y.vf9() != null)
                            {
                                if (!string.IsNullOrEmpty(i6kl.MainWindow.t67y.vf9().Trim()))
                                {
                                    // vf9 holds '|' separated result keys. Items under a listed
                                    // key get IsMarked false and all others get true. For "a|b", the
                                    // keys a and b are left out of the fix.
                                    var yrs = i6kl.MainWindow.t67y.vf9().Split(new char[] { '|' });
                                    if (yrs != null)
                                    {
                                        if (yrs.Length > 0)
                                        {
                                            // Every item under every key gets IsMarked set, so
                                            // marks left over from an earlier run do not survive.
                                            foreach (KeyValuePair<string, List<ScanResults.UiT>> kvp in i6kl.MainWindow.t67y.blT())
                                            {
                                                if (yrs.Contains(kvp.Key))
                                                {
                                                    kvp.Value.ForEach(oaa => oaa.IsMarked = false);
                                                }
                                                else
                                                {
                                                    kvp.Value.ForEach(oaa => oaa.IsMarked = true);
                                                }
                                            }
                                        }
                                    }
                                    yrs = null;
                                }
                            }
                        }
                        // Qvr(false) runs whether or not vf9 listed any keys. When no keys are
                        // listed, the items keep their current IsMarked values.
                        i6kl.MainWindow.t67y.Qvr(false);
                        i6kl.MainWindow.t67y.wf6(string.Empty);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                this.U62d.wV9("InitializeScanParams()", ex.Message);
            }
            return result;
        }
        #region SetControlsWhen No Internet
        /// <summary>
        /// With enb true, the category list and the no-item text are hidden, and the scanning path
        /// shows the update-error string. With enb false, only the category list is made visible
        /// again; the other three elements keep their last state. A null ucMalwareResults makes
        /// this a no-op.
        /// </summary>
        public void a6GV(bool enb)
        {
            try
            {
                if (this.ucMalwareResults != null)
                {
                    if (enb)
                    {
                        this.ucMalwareResults.itemMalwareCategory.Visibility = System.Windows.Visibility.Collapsed;
                        ucMalwareResults.txtNoItemfound.Visibility = System.Windows.Visibility.Collapsed;
                        ucMalwareResults.txtScanningPath.Visibility = System.Windows.Visibility.Visible;
                        ucMalwareResults.scanNoItemfound.Visibility = System.Windows.Visibility.Visible;
                        ucMalwareResults.txtScanningPath.Text = vqdk.IqdW.LoadString("IDS_ERORR_UPDATE");
                    }
                    else
                    {
                        this.ucMalwareResults.itemMalwareCategory.Visibility = System.Windows.Visibility.Visible;
                    }
                }
            }
            catch (Exception ex)
            {
                this.U62d.wV9("SetControlsWhenNoInternet_ASP()", ex.Message);
            }
        }
        #endregion

    }
}
