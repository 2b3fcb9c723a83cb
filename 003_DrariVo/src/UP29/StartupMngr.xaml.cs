/*
 * Builds the junk-scan result data, deletes scanned items, and updates the scan and status
 * counters for this window class. The load method groups scan results by category into DataTables
 * and flattens the displayed categories into the TPJc list. The delete passes work on copies of
 * their source dictionaries, held in HPJz, yP3P and DP3W. After a pass, each category it processed
 * maps to the items that could not be removed, and RPJf is set to true. State is shared through
 * static fields on gPkG.GPkA, such as the counters nPQu, UPQU and vPcV. The delete loops poll the
 * cancel flag wPQw, which is set by the abort button handler.
 */
using hCK;
using kP3j;
using ieA;
using jeO;
using System;
using System.Collections.Generic;
using System.Data;
using KPeD;
using lP3f;
using Microsoft.Win32;
using OqG;
using p6u;
using PPmb;
using System.ComponentModel;
using System.IO;
using gPCY;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32.TaskScheduler;
using tPXA;
using Task = System.Threading.Tasks.Task;
using gPkG;
using PcvA_UI.User_Interface.Scanner;
using System.Threading.Tasks;
using RCPManager;
using sPL7;
using VPYU;
using AdvanceSystemCare;
using Advanced_PC_Cleanup.User_Interface.Scanner;
using QWa.QWl;
using rEE1;
using System.Windows.Forms;
using System.Windows.Interop;
using uEkr;
using HPc5;
using dPN1;
using WP77;
using Jvx;
using HWND = System.IntPtr;

namespace UP29
{
    public partial class vP2g
    {
        /// <summary>
        /// Rebuilds the junk result data from xC0.cCA(). Each category gets a count and a summed
        /// size and becomes a row in one of two tables. The items of the rows in groupedDT are then
        /// turned into display records in TPJc. The list may be trimmed, nPQu is updated, and the
        /// totals are written to the registry through GPRO.
        /// </summary>
        private void TPRq()
        {
            //Junk items
            try
            {
                // The counters and the list are reset first, so that calling this method again
                // rebuilds the data instead of adding to it.
                gPkG.GPkA.nPQu = 0;
                TPJc.Clear();
                gPkG.GPkA.UPQU = 0;
                xC0 oCleaner = new xC0();
                var Junks = oCleaner.cCA();
                long lngSCTempFilesCount = 0;
                long lngSCTempFileSize = 0;


                // Yma is called before the work and PqA.Xml is called at the end only if Yma
                // returned true. The delete passes below use the same pairing around files under
                // the system folder.
                bool isXML = PqA.Yma();

                // On an empty result only LPc2 is set to false. The counters stay at the zero they
                // were just reset to, TPJc stays empty, and the registry values are not rewritten.
                if (Junks.Count > 0)
                {
                    LPJQ = 0;
                    gPkG.GPkA.LPc2 = true;

                    // Datatable for groupby result
                    DataTable groupedDT = new DataTable();
                    // The column order matters because rows are filled by index below: 0 Type, 1
                    // TotalFiles, 2 TotalSize, 3 ShowSize. Clone copies only this schema, not the
                    // rows.
                    groupedDT.Columns.Add("Type", typeof(string));
                    groupedDT.Columns.Add("TotalFiles", typeof(long));
                    groupedDT.Columns.Add("TotalSize", typeof(string));
                    groupedDT.Columns.Add("ShowSize", typeof(bool));

                    // Datatable for MS Cleaner result
                    DataTable groupedDTMSCleaner = groupedDT.Clone();
                    // This list is replaced for each table row in the flattening loop below, so
                    // this first instance is only a placeholder.
                    List<PPXt> list = new List<PPXt>();

                    PqA sUtility = new PqA();
                    var J = 0;

                    // Datatable result on SC Tab
                    foreach (var data in Junks.ToList())
                    {
                        // These totals are per category and are folded into the method-wide totals
                        // in both switch branches.
                        long lngTempFilesCount = 0;
                        long lngTempFileSize = 0;

                        // Add File Size for every File
                        try
                        {
                            // A size read that throws ends the summing for this category but keeps
                            // the partial sum. For items of 10 and 20 followed by one that throws,
                            // the category total stays at 30.
                            foreach (var junkFile in data.Value.ToList())
                            {
                                lngTempFileSize = lngTempFileSize + junkFile.DPXh();
                            }
                        }
                        catch
                        {
                        }

                        // The file count comes from the list length, so it is right even when the
                        // size summing above stopped early.
                        lngTempFilesCount += data.Value.Count;


                        string Key = data.Key.ToString();
                        // Four categories go into groupedDTMSCleaner and every other key goes into
                        // groupedDT. Only groupedDT rows are expanded into TPJc below. Both
                        // branches add to the overall file and size totals in the same way.
                        switch (Key)
                        {
                            case "Taskbar Jumplist":
                            case "Chkdsk File Fragments":
                            case "Memory Dumps":
                            case "Windows Log Files":
                                {
                                    var rowEvt = groupedDTMSCleaner.NewRow();

                                    lngSCTempFilesCount = lngSCTempFilesCount + lngTempFilesCount;
                                    lngSCTempFileSize = lngSCTempFileSize + lngTempFileSize;
                                    // The key is mapped to a code by HCa and back to a name by
                                    // nCl. Underscores in that name become spaces, so a name like
                                    // A_B is shown as A B.
                                    rowEvt[0] = oCleaner.nCl(Convert.ToInt32(oCleaner.HCa(data.Key.ToString()))).ToString().Replace("_", " ");
                                    rowEvt[1] = lngTempFilesCount;
                                    // The size column is formatted by PqA.rm8 from the shared
                                    // total gPkG.GPkA.UPQU, not from this category's own sum.
                                    rowEvt[2] = PqA.rm8(gPkG.GPkA.UPQU);
                                    rowEvt[3] = true;

                                    groupedDTMSCleaner.Rows.Add(rowEvt);
    
                                    J = J + 1;
                                    continue;
                                }
                            default:
                                {
                                    var row = groupedDT.NewRow();

                                    lngSCTempFilesCount = lngSCTempFilesCount + lngTempFilesCount;
                                    lngSCTempFileSize = lngSCTempFileSize + lngTempFileSize;
                                    // This is the same name mapping as the other branch. The
                                    // flattening loop later matches rows to keys by comparing HCa
                                    // codes, not raw text.
                                    row[0] = oCleaner.nCl(Convert.ToInt32(oCleaner.HCa(data.Key.ToString()))).ToString().Replace("_", " ");
                                    row[1] = lngTempFilesCount;
                                    row[2] = PqA.rm8(gPkG.GPkA.UPQU);
                                    row[3] = true;

                                    groupedDT.Rows.Add(row);
    
                                    J = J + 1;
                                    continue;
                                }
                        }
                    }

                    // LPJQ receives the shared size total once all categories have been grouped.
                    LPJQ = gPkG.GPkA.UPQU;


                    // Each displayed row is matched to every scan category whose HCa code equals
                    // the row's, after both sides are trimmed. All matching item lists are merged
                    // into one list for that row.
                    foreach (DataRow row in groupedDT.Rows)
                    {
                        // A fresh list for each row keeps one category's items from carrying over
                        // into the next.
                        list = new List<PPXt>();
                        foreach (var data in Junks)
                        {
                            row["Type"].ToString().Trim();
                            if (oCleaner.HCa(row["Type"].ToString().Trim()) == oCleaner.HCa(data.Key.ToString().Trim()))
                            {
                                list.AddRange(data.Value);
                            }
                        }

                        // Each item becomes a cEMJ record holding its name, formatted size,
                        // modification date, scan-area label from EC6 and full path.
                        foreach (var v in list.ToList())
                        {
                            try
                            {
                                EE9A ocEMI = new EE9A();
                                var fszIndiv = v.DPXh();
                                ocEMI.wE9k = new cEMJ();
                                string strContents = string.Empty;
                                ocEMI.wE9k.DetectedItem = strContents;
                                ocEMI.wE9k.ScanArea = v.Name.ToString();
                                ocEMI.wE9k.FileSize = PqA.rm8(v.DPXh());
                                ocEMI.wE9k.DateModified = Convert.ToString(v.zP7b());
                                ocEMI.wE9k.ItemScanArea = oCleaner.EC6(Convert.ToInt32(oCleaner.HCa(row["Type"].ToString().Trim().ToString())));
                                ocEMI.wE9k.FEMa(v.FullPath);


                                // The holder's QE9G is handed to rPB5 while wE9k still points at
                                // the record. The record is added to TPJc before the holder's
                                // reference is cleared, so clearing it does not remove the list
                                // entry.
                                rPB5(ocEMI.QE9G);

                                // add to list object
                                TPJc.Add(ocEMI.wE9k);
                                ocEMI.wE9k = null;
                            }
                            catch
                            {
                            }
                        }

                        list = null;
                    }

                    // When both ePQ5 and vPQy are set, TPJc keeps only its first XPeo(count)
                    // entries and the size total is replaced by XPeo of itself. If XPeo turned 12
                    // into 5, for example, the first 5 records would remain.
                    if (gPkG.GPkA.ePQ5 && gPkG.GPkA.vPQy)
                    {
                        pPJh = true;
                        var v = zPeL.XPeo(TPJc.Count);
                        TPJc = TPJc.GetRange(0, (int)v);
                        gPkG.GPkA.UPQU = zPeL.XPeo(gPkG.GPkA.UPQU);
                    }

                    // nPQu was zeroed at the start, so after this line it equals the number of
                    // records left in TPJc.
                    gPkG.GPkA.nPQu = gPkG.GPkA.nPQu + TPJc.Count;

                    // The file total passed here covers the categories of both tables, while the
                    // size is the shared UPQU.
                    GPRO(lngSCTempFilesCount, gPkG.GPkA.UPQU);
                    groupedDT = null;
                    groupedDTMSCleaner = null;

                    Junks = null;
                    oCleaner = null;
                }
                else
                {
                    gPkG.GPkA.LPc2 = false;
                }

                if (isXML)
                {
                    // This completes the Yma/Xml pairing started before the scan data was read.
                    PqA.Xml();
                }
            }
            catch (Exception ex)
            {
                IP12.gek("loadTempResultData()", ex.Message);
            }
        }

        /// <summary>
        /// Resets TotalSystemTrace and TotalSystemSize to 0 under the systemCleaner subkey of the
        /// ePiy() path in HKEY_LOCAL_MACHINE. The key is opened writable, or created if it is
        /// missing. A failure to open or write, for example from missing rights, is logged rather
        /// than thrown.
        /// </summary>
        private void JPRm()
        {
            try
            {
                var subKey = Registry.LocalMachine.OpenSubKey(gPkG.GPkA.ePiy() + @"\systemCleaner\", true);
                if (subKey == null)
                {
                    subKey = Registry.LocalMachine.CreateSubKey(gPkG.GPkA.ePiy() + @"\systemCleaner\");
                }

                if (subKey != null)
                {
                    subKey.SetValue("TotalSystemTrace", 0, RegistryValueKind.DWord);
                    subKey.SetValue("TotalSystemSize", 0, RegistryValueKind.DWord);
                }
            }
            catch (Exception ex)
            {
                IP12.gek("setRegistrySCLastStatusJunkItems()", ex.Message);
            }
        }


        /// <summary>
        /// Writes the trace and size totals to the same HKEY_LOCAL_MACHINE key that JPRm resets,
        /// creating the key if needed. The values are passed as strings with the DWord kind, so the
        /// registry API converts them to 32-bit integers. A total above Int32.MaxValue fails that
        /// conversion and is logged by the catch. TotalSystemTrace is written first, so it may
        /// already be stored when the size write fails.
        /// </summary>
        private void GPRO(long totalTrace, long totalSize)
        {
            try
            {
                var subKey = Registry.LocalMachine.OpenSubKey(gPkG.GPkA.ePiy() + @"\systemCleaner\", true);
                if (subKey == null)
                {
                    subKey = Registry.LocalMachine.CreateSubKey(gPkG.GPkA.ePiy() + @"\systemCleaner\");
                }

                if (subKey != null)
                {
                    subKey.SetValue("TotalSystemTrace", totalTrace.ToString(), RegistryValueKind.DWord);
                    subKey.SetValue("TotalSystemSize", totalSize.ToString(), RegistryValueKind.DWord);
                }
            }
            catch (Exception ex)
            {
                IP12.gek("setRegistryValue()", ex.Message);
            }
        }

        #region SystemCleaner Delete Items

        /// <summary>
        /// Always returns true, so the filter checks in dPR3 and RPRM never skip an item.
        /// </summary>
        private bool iPR1(string strFileName)
        {
            return true;
        }

        #endregion

        #region Windows Tab

        /// <summary>
        /// Always returns true, so the filter check in APRY never skips an item.
        /// </summary>
        private bool YPRJ(string strFileName)
        {
            return true;
        }

        #endregion


        /// <summary>
        /// Deletes the items returned by xC0.aCt(), category by category. HPJz starts as a copy of
        /// that dictionary, and each processed category's entry is replaced with the files that
        /// were not removed. The deletion mode is chosen per file by comparing NP7X.jP7G() with
        /// UltimateSecureDelete: the matching mode calls FileInfo.Delete, and any other mode passes
        /// the path to zPc.CPi.nEW.
        /// </summary>
        private void dPR3()
        {
            try
            {
                xC0 oCleaner = new xC0();
                var Dict_SCPAir = oCleaner.aCt();
                // The copy has its own entries but shares the original list objects. This is
                // harmless because those lists are replaced below, never changed in place.
                HPJz = new Dictionary<string, List<FileInfo>>(Dict_SCPAir);
         
                foreach (var dPair in Dict_SCPAir)
                {

                    // When the cancel flag is set, the categories not yet reached keep their full
                    // lists in HPJz. RPJf is still set to true after the loop.
                    if (gPkG.GPkA.wPQw == true)
                    {
                        break;
                    }

                    System.Collections.Generic.List<FileInfo> lstScFiles = null;

                    System.Collections.Generic.List<FileInfo> FriedLstScFiles;
                    {
                        FriedLstScFiles = new System.Collections.Generic.List<FileInfo>();
                    }

                    // The lookup uses the key being enumerated, so it returns that same category's
                    // list.
                    Dict_SCPAir.TryGetValue(dPair.Key, out lstScFiles);

                    if (lstScFiles != null)
                    {
                        try
                        {
                            int J = 0;

                                // The system folder path is read once per category. Files under it
                                // get the Yma/Xml pairing around their deletion.
                                var strSystem = PqA.vmg(OqG.PqA.CSIDL.CSIDL_SYSTEM);
                                foreach (var lstScIndiv in lstScFiles)
                                {
                                    if (lstScIndiv != null)
                                    {
                                        if (!iPR1(lstScIndiv.Name))
                                        {
                                            continue;
                                        }

                                        try
                                        {
                                            J++;

                                            // A cancel inside the file loop ends only this
                                            // category's loop. The code after it still records in
                                            // HPJz the files removed so far.
                                            if (gPkG.GPkA.wPQw == true)
                                            {
                                                break;
                                            }

                                            bool isXML = false;
                                            if (lstScIndiv.FullName.StartsWith(strSystem))
                                            {
                                                isXML = PqA.Yma();
                                            }

                                            try
                                            {
                                                if (NP7X.jP7G() == (int)kfd.pga.UltimateSecureDelete)
                                                {
                                                    // A file that no longer exists is still counted as
                                                    // removed, so it drops out of HPJz.
                                                    if(lstScIndiv.Exists)
                                                        lstScIndiv.Delete();
                                                    FriedLstScFiles.Add(lstScIndiv);
                                                }
                                                else
                                                {

                                                    zPc.CPi.nEW(lstScIndiv.FullName);
                                                    FriedLstScFiles.Add(lstScIndiv);
                                                }

                                            }
                                            catch (Exception)
                                            {
                                                // When deletion throws, the file stays out of the
                                                // removed list, so it remains in HPJz, and vPcV is
                                                // not incremented for it.
                                                continue;
                                            }



                                            if (isXML)
                                            {
                                                PqA.Xml();
                                            }
                                            // vPcV is a shared running count of removed items, and
                                            // the other delete passes add to it as well.
                                            gPkG.GPkA.vPcV = gPkG.GPkA.vPcV + 1;
                                        }
                                        catch (Exception ex)
                                        {
                                            IP12.gek("deleteAllItems_SC_Win()|Inner Exception", ex.Message);
                                        }
                                    }
                                }

                                #region MyRegion

                                // Except compares FileInfo objects by reference and returns
                                // distinct results. For a list [a, b, c] where only b was removed,
                                // the category becomes [a, c].
                                HPJz.Remove(dPair.Key);

                                HPJz.Add(dPair.Key,
                                    lstScFiles.Except(FriedLstScFiles).ToList());

                                #endregion

                        }
                        catch (Exception ex)
                        {
	                        IP12.gek("deleteAllItemsSystemCleanerJunk()|Inner Exception", ex.Message);
                        }
                    }

                    lstScFiles = null;
                }

                Dict_SCPAir = null;
                // RPJf marks that a delete pass has finished. It is set even when the pass was
                // cancelled part way.
                RPJf = true;
                oCleaner = null;
            }
            catch (Exception ex)
            {
                IP12.gek("deleteAllItemsSystemCleanerJunk()", ex.Message);
            }
        }

        /// <summary>
        /// Works like dPR3 but over the temp categories from xCG(), recording the remaining files
        /// in yP3P. When the last category handled was Temporary Files, it also calls z2E after the
        /// loop.
        /// </summary>
        private void APRY()
        {
            try
            {
                xC0 oCleaner = new xC0();
                bool isCleanTemp = false;
                
                Dictionary<string, List<FileInfo>> Dict_SCTemp = oCleaner.xCG();
                yP3P = new Dictionary<string, List<FileInfo>>(Dict_SCTemp);

                foreach (KeyValuePair<string, List<FileInfo>> dPair in Dict_SCTemp)
                {
                    if (gPkG.GPkA.wPQw == true)
                    {
                        break;
                    }

                    // isCleanTemp is overwritten for every category. After the loop it reflects
                    // only the last category that reached this check, so z2E runs only when that
                    // category was Temporary Files.
                    if (dPair.Key == "Temporary Files")
                    {
                        isCleanTemp = true;
                    }
                    else
                        isCleanTemp = false;

                    System.Collections.Generic.List<FileInfo> lstScFiles = null;
                    System.Collections.Generic.List<FileInfo> FriedLstScFiles = new System.Collections.Generic.List<FileInfo>();
                    // This is the same lookup as in dPR3: the enumerated key returns its own list.
                    Dict_SCTemp.TryGetValue(dPair.Key, out lstScFiles);

                    if (lstScFiles != null)
                    {
                        try
                        {
                            int J = 0;
                            var strSystem = PqA.vmg(OqG.PqA.CSIDL.CSIDL_SYSTEM);
                            
                            foreach (var lstScIndiv in lstScFiles)
                            {
                                if (lstScIndiv != null)
                                {

                                    if (!YPRJ(lstScIndiv.FullName))
                                    {
                                        continue;
                                    }

                                    try
                                    {
                                        J++;

                                        // A cancel here leaves the rest of this category's files
                                        // undeleted, but the yP3P entry below is still updated
                                        // with what was removed.
                                        if (gPkG.GPkA.wPQw == true)
                                        {
                                            break;
                                        }

                                        bool isXML = false;
                                        if (lstScIndiv.FullName.StartsWith(strSystem))
                                        {
                                            isXML = PqA.Yma();
                                        }

                                        try
                                        {
                                            if (NP7X.jP7G() == (int)kfd.pga.UltimateSecureDelete)
                                            {
                                                // This branch deletes without checking that the file
                                                // exists first. A failure is caught by the continue
                                                // handler below.
                                                lstScIndiv.Delete();
                                                FriedLstScFiles.Add(lstScIndiv);

                                            }
                                            else
                                            {
                                                zPc.CPi.nEW(lstScIndiv.FullName);
                                                FriedLstScFiles.Add(lstScIndiv);
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            // A failed file stays out of the removed list, so it
                                            // remains in yP3P and is not counted in vPcV.
                                            continue;
                                        }

                                        if (isXML)
                                        {
                                            PqA.Xml();
                                        }

                                        gPkG.GPkA.vPcV = gPkG.GPkA.vPcV + 1;
                                    }
                                    catch (Exception ex)
                                    {
                                        IP12.gek("deleteAllItemsSystemCleanerTemp()|Inner Exception", ex.Message);
                                    }
                                }
                            }

                            // The entry is replaced with the undeleted files: Except by reference,
                            // with duplicates collapsed.
                            yP3P.Remove(dPair.Key);

                            yP3P.Add(dPair.Key,
                                lstScFiles.Except(FriedLstScFiles).ToList());
                        }
                        catch (Exception ex)
                        {
                            IP12.gek("deleteAllItemsSystemCleanerTemp()|Inner Exception", ex.Message);
                        }
                    }

                    lstScFiles = null;
                }

                Dict_SCTemp = null;

                // z2E runs after all lists have been processed, including after a cancel.
                if (isCleanTemp)
                {
                    oCleaner.z2E();
                }

                RPJf = true;
                oCleaner = null;
            }
            catch (Exception ex)
            {
                IP12.gek("deleteAllItemsSystemCleanerTemp()", ex.Message);
            }
        }

        #region Windows Setup

        /*
         * 3rd Party Apps Cleaner Area
         */

        private void RPRM()
        {
            // Registry items carry the key name and value name separated by '!'

            try
            {
                OqG.PqA sUtility = new OqG.PqA();
                // Deletes the entries of the static dictionary rvD.Yq9, which can be registry
                // values or file and directory paths. DP3W starts as a copy, and each category
                // processed is replaced with the items that were not removed.
                Dictionary<string, System.Collections.Generic.List<PPXt>> Dictionary_ = rvD.Yq9;
                DP3W = new Dictionary<string, List<PPXt>>(Dictionary_);
                var oCleaner = new rvD();

                foreach (var dPair in Dictionary_)
                {
                    if (gPkG.GPkA.wPQw == true)
                    {
                        break;
                    }

                    var IsDeleteNWPasswordKey = false;
                    // Clipboard and DNS Cache are each cleared by a single call, Pqb or Tq8. Their
                    // category is then removed from DP3W instead of being re-added. Network
                    // Passwords turns on the removal of keys left empty after their values are
                    // deleted.
                    switch (dPair.Key)
                    {
                        case "Clipboard":
                            oCleaner.Pqb();
                            DP3W.Remove(dPair.Key);
                            continue;
                        case "Network Passwords":
                            IsDeleteNWPasswordKey = true;
                            break;
                        case "DNS Cache":
                            oCleaner.Tq8();
                            DP3W.Remove(dPair.Key);
                            continue;
                        default:
                            IsDeleteNWPasswordKey = false;
                            break;
                    }

                    System.Collections.Generic.List<PPXt> ListItem = null;

                    System.Collections.Generic.List<PPXt> FriedItem;
                    {
                        FriedItem = new System.Collections.Generic.List<PPXt>();
                    }

                    int J = 0;
                    // The lookup returns the enumerated category's own list. A null entry leaves
                    // ListItem null.
                    Dictionary_.TryGetValue(dPair.Key, out ListItem);

                    if (ListItem != null)
                    {
                        foreach (var item in ListItem)
                        {
                            if (gPkG.GPkA.wPQw == true)
                            {
                                break;
                            }

                            J++;
                            if (item != null)
                            {
                                try
                                {
                                    if (!iPR1(item.FullPath))
                                    {
                                        continue;
                                    }

                                    // A path beginning with HKEY is treated as a registry value;
                                    // anything else as a file or directory. Registry paths under a
                                    // hive other than the three handled below are left in place.
                                    if (item.FullPath.StartsWith(@"HKEY"))
                                    {

                                        if (item.FullPath.StartsWith(@"HKEY_LOCAL_MACHINE"))
                                        {
                                            // Substring drops the hive name and the one separator
                                            // after it, and zPfJ with '!' then gives the key path
                                            // to open. For a FullPath of
                                            // HKEY_LOCAL_MACHINE\Software\X!V, the text passed to
                                            // zPfJ is Software\X!V.
                                            int lengthToCheck = @"HKEY_LOCAL_MACHINE".Length;
                                            string leftSubstring =
                                                item.FullPath.Substring(lengthToCheck + 1);
                                            leftSubstring = gPkG.GPkA.zPfJ(leftSubstring, '!');

                                            RegistryKey subKey =
                                                Registry.LocalMachine.OpenSubKey(leftSubstring, true);

                                            // OpenSubKey returns null for a missing key. In that
                                            // case the item is not recorded as removed and stays
                                            // in DP3W.
                                            if (subKey != null)
                                            {
                                                try
                                                {
                                                    // The value name is the text after the first '!' in
                                                    // item.Name, so a Name of X!V deletes value V. A
                                                    // Name without '!' throws here, and the empty catch
                                                    // leaves the item in place.
                                                    string K = item.Name.Split('!')[1];
                                                    subKey.DeleteValue(K);
                                                    FriedItem.Add(item);
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                        else if (item.FullPath.StartsWith(@"HKEY_CURRENT_USER"))
                                        {
                                            int lengthToCheck = @"HKEY_CURRENT_USER".Length;
                                            string leftSubstring = item.FullPath.Substring(lengthToCheck + 1);
                                            leftSubstring = gPkG.GPkA.zPfJ(leftSubstring, '!');

                                            RegistryKey subKey =
                                                Registry.CurrentUser.OpenSubKey(leftSubstring, true);

                                            if (subKey != null)
                                            {
                                                // This split is outside the inner try, so a Name
                                                // without '!' goes to the outer catch. There it is
                                                // logged, and the item stays.
                                                string K = item.Name.Split('!')[1];

                                                try
                                                {
                                                    subKey.DeleteValue(K);
                                                    FriedItem.Add(item);
                                                }
                                                catch
                                                {
                                                    
                                                }
                                            }

                                            // For Network Passwords, a key that has no subkeys and
                                            // no values after the deletion is removed as well.
                                            // Passing false means a key that is already gone does
                                            // not throw.
                                            if (IsDeleteNWPasswordKey)
                                            {
                                                try
                                                {
                                                    if (subKey != null && subKey.GetSubKeyNames().Count() == 0 &&
                                                        subKey.GetValueNames().Count() == 0)
                                                    {
                                                        Registry.CurrentUser.DeleteSubKey(leftSubstring, false);
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                        else if (item.FullPath.StartsWith(@"HKEY_USERS"))
                                        {
                                            int lengthToCheck = @"HKEY_USERS".Length;
                                            string leftSubstring = item.FullPath.Substring(lengthToCheck + 1);
                                            leftSubstring = gPkG.GPkA.zPfJ(leftSubstring, '!');

                                            RegistryKey subKey =
                                                Registry.Users.OpenSubKey(leftSubstring, true);

                                            // In this hive the value deletion and the empty-key
                                            // cleanup share one try, so a failed value delete also
                                            // skips the cleanup.
                                            try
                                            {
                                                if (subKey != null)
                                                {
                                                    string K = item.Name.Split('!')[1];
                                                    subKey.DeleteValue(K);
                                                    FriedItem.Add(item);
                                                }

                                                if (IsDeleteNWPasswordKey)
                                                {
                                                    if (subKey != null && subKey.GetSubKeyNames().Count() == 0 &&
                                                        subKey.GetValueNames().Count() == 0)
                                                    {
                                                        Registry.Users.DeleteSubKey(leftSubstring, false);
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Files and directories use the same mode switch as the
                                        // other passes. Directory.Delete without the recursive
                                        // flag throws on a non-empty directory, which leaves the
                                        // item in DP3W. A path that is neither a file nor a
                                        // directory also stays.
                                        if (File.Exists(item.FullPath))
                                        {
                                            try
                                            {
                                                if (NP7X.jP7G() == (int)kfd.pga.UltimateSecureDelete)
                                                {
                                                    File.Delete(item.FullPath);
                                                }
                                                else
                                                {
                                                    zPc.CPi.nEW(item.FullPath);
                                                }

                                                FriedItem.Add(item);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        else if (Directory.Exists(item.FullPath))
                                        {
                                            try
                                            {
                                                if (NP7X.jP7G() == (int)kfd.pga.UltimateSecureDelete)
                                                {
                                                    Directory.Delete(item.FullPath);
                                                }
                                                else
                                                {
                                                    zPc.CPi.nEW(item.FullPath);
                                                }

                                                FriedItem.Add(item);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    IP12.gek("deleteAllItems_SC_Win()|Inner Exception", ex.Message);
                                }

                                // Unlike dPR3 and APRY, vPcV is incremented here for every
                                // non-null item reached, whether or not it was removed. Only items
                                // skipped by a cancel are not counted.
                                gPkG.GPkA.vPcV = gPkG.GPkA.vPcV + 1;
                            }
                        }
                    }

                    DP3W.Remove(dPair.Key);
                    // If the category's list is null, Except throws. The outer catch then ends the
                    // whole pass, and RPJf is not set.
                    DP3W.Add(dPair.Key, ListItem.Except(FriedItem).ToList());
                }

                RPJf = true;
                oCleaner = null;
            }
            catch (Exception ex)
            {
                IP12.gek("deleteAllItems_SC_Win()", ex.Message);
            }
        }

        #endregion

        #region Cancel & Update

        /// <summary>
        /// Handles the abort button. It sets the shared cancel flag that every delete loop here
        /// polls, then passes the button and action names to zP8O. Nothing in this file resets the
        /// flag.
        /// </summary>
        private void RPR0(object sender, RoutedEventArgs e)
        {
            try
            {
                gPkG.GPkA.wPQw = true;
                zP8O(m6y.eUTM_BTN_TYPE.btnAbortCleaning.ToString(),
                    AppActions.BTN_Click.ToString(), true, false, "", "", "", "", "");
            }
            catch (Exception ex)
            {
                IP12.gek("btnAbortCleaning_Click() ", ex.Message);
            }
        }

        public void yPRK()
        {
            try
            {

                // hPJB is only updated when it exists, so this is harmless to call before the
                // control is created.
                if (hPJB != null)
                    hPJB.Text = gPkG.GPkA.hPiD;
            }
            catch (Exception ex)
            {
                IP12.gek("setControlsIfScanAborted()", ex.Message);
            }
        }

        private void rPRF()
        {
            try
            {
            }
            catch (Exception ex)
            {
                IP12.gek("setDBVersionOnOverviewTab()", ex.Message);
            }
        }

        private void aPRp()
        {
            try
            {
                // When P8V is non-zero the p8O flag decides whether an update may run; when P8V is
                // zero the update is always allowed.
                var canUpdate = AVo.gVH.P8V != 0 ? AVo.gVH.p8O : true;
                if (canUpdate)
                {
                    var updatePrompt = new HE9f();
                    updatePrompt.IE9Q = this;
                    // The answer is preset to No, so any outcome of the prompt other than setting
                    // Yes is treated as declining.
                    updatePrompt.eE9c = MessageBoxResult.No;
                    rPB5(updatePrompt.mE9i);

                    if (updatePrompt.eE9c == MessageBoxResult.Yes)
                    {
                        // p8O is cleared before the download starts, and cleared again on
                        // completion in vPRn.
                        AVo.gVH.p8O = false;
                        rPB5(pPmq);

                        // The download runs through zPRC on a background thread. rPB5 is given
                        // NPmm right after the start, without waiting for the download to finish.
                        BackgroundWorker tekBgw = new BackgroundWorker();

                        tekBgw.WorkerReportsProgress = true;
                        tekBgw.DoWork += yPR9;
                        tekBgw.RunWorkerCompleted += vPRn;
                        tekBgw.RunWorkerAsync();

                        rPB5(NPmm);
                    }
                }
            }
            catch (Exception ex)
            {
                IP12.gek("downloadDBUpdates()", ex.Message);
            }
        }

        /// <summary>
        /// Handles a click on the database version label: it calls uPOm with false, then starts the
        /// update flow in aPRp.
        /// </summary>
        private void sPRg(object sender, MouseButtonEventArgs e)
        {
            try
            {
                uPOm(false);
                aPRp();
            }
            catch (Exception ex)
            {
                IP12.gek("LblDatabaseVersion_MouseDown()", ex.Message);
            }
        }

        private void yPR9(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Exceptions are caught and logged here, so the completion handler never sees an
                // error from zPRC in its event arguments.
                zPRC();
            }
            catch (Exception ex)
            {
                IP12.gek("LblDatabaseVersion_MouseDown()", ex.Message);
            }
        }

        private void vPRn(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The completion handler runs whether zPRC succeeded or not, because DoWork
                // swallows errors.
                AVo.gVH.p8O = false;
                rPB5(UPmO);
            }
            catch (Exception ex)
            {
                IP12.gek("LblDatabaseVersion_MouseDown()", ex.Message);
            }
        }

        #endregion

        #region  SystemCleaner

        /// <summary>
        /// Puts the junk count and size into a GE9h, along with a back-reference to this window,
        /// and hands its GE9z to rPB5. Only a failure inside rPB5 is caught and logged.
        /// </summary>
        public void oPRj(long junkCount, long junkSize)
        {
            var scanUpdate = new GE9h();
            scanUpdate.KEnW = junkCount;
            scanUpdate.QEnP = junkSize;
            scanUpdate.bEnE = this;
            try
            {
                rPB5(scanUpdate.GE9z);
            }
            catch (Exception ex)
            {
                IP12.gek("ScanUpdateSCDelegateControl()", ex.Message);
            }
        }

        /// <summary>
        /// Same pattern as oPRj, but with an EEnb carrying item count and size, whose IEn5 is
        /// handed to rPB5.
        /// </summary>
        public void mPRs(long itemCount, long itemSize)
        {
            var scanUpdate = new EEnb();
            scanUpdate.EEny = itemCount;
            scanUpdate.LEnu = itemSize;
            scanUpdate.aEnU = this;
            try
            {
                rPB5(scanUpdate.IEn5);
            }
            catch (Exception ex)
            {
                IP12.gek("ScanUpdateSCDelegateControl()", ex.Message);
            }
        }

        #endregion


        /// <summary>
        /// Returns true when wv3 is set and at least one of five scan options is on: cookies,
        /// memory, registry, the aGf() check, or Windows settings. A null wv3 gives false. Each
        /// check can only turn the result on, so the order does not matter. An exception keeps
        /// whatever had been found before it.
        /// </summary>
        private bool SPR4()
        {
            bool blnGetScanTypeASP = false;
            try
            {
                if (AVo.gVH.wv3 != null)
                {
                    if (AVo.gVH.wv3.ScanCookies)
                    {
                        blnGetScanTypeASP = true;
                    }
                    if (AVo.gVH.wv3.ScanMemory)
                    {
                        blnGetScanTypeASP = true;
                    }


                    if (AVo.gVH.wv3.ScanRegistry)
                    {
                        blnGetScanTypeASP = true;
                    }

                    if (AVo.gVH.wv3.aGf())
                    {
                        blnGetScanTypeASP = true;
                    }

                    if (AVo.gVH.wv3.ScanWindowsSettings)
                    {
                        blnGetScanTypeASP = true;
                    }
                }
            }
            catch (Exception ex)
            {
                IP12.gek("f_IsGetScanTypeASP()", ex.Message);
            }

            return blnGetScanTypeASP;
        }

        // Update Status bar
        public void KPRa()
        {
            try
            {
                // The status total adds six counters in this case, five for the one-time email
                // register setup type (no RPQ2), and four otherwise (no oPcc and no RPQ2). With
                // fPcz 3, nPQu 10, SPQC 2 and tPei 5, the last case gives 20, and an oPcc of 4
                // raises the middle case to 24.
                if (gPkG.GPkA.NEDg.oED9() && !gPkG.GPkA.NEDg.rEDl())
                {
                    gPkG.GPkA.HPcB = gPkG.GPkA.oPcc + gPkG.GPkA.fPcz + gPkG.GPkA.nPQu + gPkG.GPkA.SPQC +
                                     zPeL.tPei + gPkG.GPkA.RPQ2;
                }
                else if (AVo.gVH.t8m == m6y.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                {
                    gPkG.GPkA.HPcB = gPkG.GPkA.oPcc + gPkG.GPkA.fPcz + gPkG.GPkA.nPQu + gPkG.GPkA.SPQC +
                                     zPeL.tPei;
                }
                else
                {
                    gPkG.GPkA.HPcB = gPkG.GPkA.fPcz + gPkG.GPkA.nPQu + gPkG.GPkA.SPQC +
                                     zPeL.tPei;
                }

                // The size total always combines the same three values, whichever branch set the
                // count.
                gPkG.GPkA.UPcv = gPkG.GPkA.zPQW + gPkG.GPkA.UPQU + gPkG.GPkA.HPcX;

                rPB5(RPm1);

            }
            catch (Exception ex)
            {
                IP12.gek("btnStartupManager_Click()", ex.Message);
            }
        }

        #region RegTab

        /// <summary>
        /// Refreshes the registry scan results. When wP3G is set, YP3o is called first. OPOA is
        /// always cleared, and eP3l reloads the results unless the stored RCPScanStatus is "1".
        /// </summary>
        public void HPRl()
        {
            try
            {
                if (tP3n.wP3G)
                {
                    tP3n.YP3o(KPeD.zPeL.qPec, KPeD.zPeL.IPeQ, ePRD);
                }

                OPOA.Clear();
                // Convert.ToString turns a null value into an empty string, so a missing status is
                // not "1" and the reload goes ahead.
                var strRCPScanStatus = Convert.ToString(LPC3.EPCK("RCPScanStatus", ""));

                if (strRCPScanStatus == "1")
                {
                    return;
                }

                tP3n.eP3l(KPeD.zPeL.qPec, KPeD.zPeL.IPeQ, ePRD);
            }
            catch (Exception ex)
            {
                IP12.gek("loadRCPResultData()", ex.Message);
            }
        }

        /// <summary>
        /// Combines the values in gPkG.GPkA.APiX with bitwise OR into one flag set. Values 1, 4 and
        /// 4 give 5, since a repeat adds nothing, and an empty collection gives 0. A value that
        /// fails to convert ends the loop, and the flags gathered so far are returned.
        /// </summary>
        private int wPR6()
        {
            int ByteFlags = 0;
            try
            {
                foreach (var i in gPkG.GPkA.APiX)
                {
                    ByteFlags = ByteFlags | Convert.ToInt32(i);
                }
            }
            catch (Exception ex)
            {
                IP12.gek("f_RegistryScanArea()", ex.Message);
            }

            return ByteFlags;
        }

        #endregion
    }
}
