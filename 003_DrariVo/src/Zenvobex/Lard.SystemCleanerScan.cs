/*
 * Collects junk-file findings for the system cleaner categories the user selected, then turns them
 * into summary rows and per-file result items. StartSCScan turns a semicolon list of category
 * codes into category values. It clears the shared static dictionaries Nyr.qye.Ffp and Nyr.qye.Lf8
 * and the counters on VlSF.hlSZ, then runs one scan method per category on a Nyr.qye instance.
 * SCResult reads those same two dictionaries afterwards, so it only shows what the latest
 * StartSCScan left there. It totals each category into two DataTables and hands each found file to
 * the window through raxE. Both methods log failures with nagS.xkT instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace Zenvobex
{
    public partial class Lard : System.Windows.Window
    {
        /// <summary>
        /// cleanerTypes holds integer codes separated by ';', for example "3;8;12" gives codes 3
        /// and 12, because 8 is dropped. A non-numeric entry makes Convert.ToInt32 throw before the
        /// dictionaries are cleared, so the previous results stay in place.
        /// </summary>
        private void StartSCScan(string cleanerTypes)
        {
            try
            {
                List<iFM.tFF.SystemCleanerType> SystemCleanerList_main = new List<iFM.tFF.SystemCleanerType>();
                // RemoveEmptyEntries makes ";;3;" yield only "3", so stray separators never reach
                // Convert.ToInt32.
                string[] Item_Arr = cleanerTypes.Split(new Char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (int iJunk = 0; iJunk < Item_Arr.Count(); iJunk++)
                {
                    int j = Convert.ToInt32(Item_Arr[iJunk]);
                    // Codes 7 to 10 are filtered out here and never reach the dispatch switch. Any
                    // other integer is cast as is, and a value with no matching case below simply
                    // does nothing.
                    switch (j)
                    {
                        case 7:
                        case 8:
                        case 9:
                        case 10:
                            break;
                        default:
                            SystemCleanerList_main.Add((iFM.tFF.SystemCleanerType)j);
                            break;
                    }
                }
                Item_Arr = null;
                // Ffp and Lf8 are reached through the type, so they are shared across instances;
                // clearing them here discards whatever an earlier scan left for SCResult.
                Nyr.qye cleaner = new Nyr.qye();
                Nyr.qye.Ffp.Clear();
                Nyr.qye.Lf8.Clear();
                // The VlSF.hlSZ counters are zeroed before any category runs, so totals are not
                // carried over from a previous scan.
                VlSF.hlSZ.cleS = 0L;
                VlSF.hlSZ.xlGM(0L);
                VlSF.hlSZ.Mle1 = 0L;
                VlSF.hlSZ.aleZ = 0L;
                Daxy(true);
                ufc.JfM.z11 = null;
                foreach (iFM.tFF.SystemCleanerType item in SystemCleanerList_main)
                {
                    // jleL is tested only between categories, so setting it stops the remaining
                    // ones but not the one already running; anything already collected stays in
                    // the dictionaries.
                    if (VlSF.hlSZ.jleL)
                        break;
                    // BagI is refreshed before each category with the Cfb text of IlGF(), the same
                    // Cfb used below to format sizes, so it reflects the categories finished so
                    // far.
                    BagI = Convert.ToString(ufc.JfM.Cfb(VlSF.hlSZ.IlGF()));
                    switch (item)
                    {
                        case iFM.tFF.SystemCleanerType.Start_Menu_Cache:
                            cleaner.ryx();
                            break;
                        case iFM.tFF.SystemCleanerType.Font_Cache:
                            cleaner.yyB();
                            break;
                        case iFM.tFF.SystemCleanerType.Temporary_Files:
                            cleaner.py4();
                            break;
                        case iFM.tFF.SystemCleanerType.Memory_Dumps:
                            cleaner.hyy();
                            break;
                        case iFM.tFF.SystemCleanerType.Flash_Player_Cache:
                            cleaner.Hyf();
                            break;
                        case iFM.tFF.SystemCleanerType.Shockwave_Player:
                            cleaner.Fy1();
                            break;
                        case iFM.tFF.SystemCleanerType.Recent_Documents:
                            cleaner.Wyw();
                            break;
                        case iFM.tFF.SystemCleanerType.Open_Save_History:
                            cleaner.qyU();
                            break;
                        case iFM.tFF.SystemCleanerType.Unfiltered_Delete_Files:
                            // MlSd() picks which of the two delete-file scans runs; exactly one of
                            // them runs for this category.
                            if (VlSF.hlSZ.MlSd())
                                cleaner.hyN();
                            else
                                cleaner.byq();
                            break;
                        case iFM.tFF.SystemCleanerType.Start_Menu:
                            cleaner.Uyv();
                            break;
                        case iFM.tFF.SystemCleanerType.Memory_Reports:
                            cleaner.pyE();
                            break;
                        case iFM.tFF.SystemCleanerType.Java_Cache:
                            cleaner.Jys();
                            break;
                        case iFM.tFF.SystemCleanerType.RunMRU_Cache:
                            cleaner.Qyo();
                            break;
                        case iFM.tFF.SystemCleanerType.Windows_Log_Files:
                            // Log files are scanned only when KayP() returns false; otherwise the
                            // category is silently skipped.
                            bool value = !KayP();
                            if (value)
                            {
                                cleaner.Nyj();
                            }
                            break;
                        case iFM.tFF.SystemCleanerType.Windows_Update_Cleanup:
                            cleaner.wyC();
                            break;
                        case iFM.tFF.SystemCleanerType.Downloads_History:
                            cleaner.Wyh();
                            break;
                        case iFM.tFF.SystemCleanerType.Taskbar_Jumplist:
                            cleaner.kyY();
                            break;
                        case iFM.tFF.SystemCleanerType.All_Chkdsk_Files:
                            cleaner.Oyd();
                            break;
                    }
                }
                SystemCleanerList_main = null;
                cleaner = null;
            }
            catch(Exception ex)
            {
                // Only the message is logged and the method returns normally, so the caller cannot
                // tell a failed scan from an empty one.
                nagS.xkT("StartSCScan()", ex.Message);
            }
         }

        /// <summary>
        /// Builds results from the static Ffp (lists of HFR.AFl per category name) and Lf8 (lists
        /// of flD7.dlDL per category name). It first handles Ffp, then saves through qSJ, then
        /// handles Lf8. It finally queues zacy.
        /// </summary>
        private void SCResult()
        {
            try
            {
                // M1k() is read once up front, so whether e1S runs at the end depends on the state
                // before any results were processed.
                bool isCountsChecked = ufc.JfM.M1k();

                // Dictionaries are reference types, so these locals are the same objects as
                // Nyr.qye.Ffp and Lf8, not copies.
                Dictionary<string, List<HFR.AFl>> SCDict = Nyr.qye.Ffp;
                Dictionary<string, List<flD7.dlDL>> SCDictMain = Nyr.qye.Lf8;
                ISH.wS2 typeHelper = new ISH.wS2();

                var files = (long)0;
                var totalSize = (long)0;
                // ya5t is rebuilt from zero as the sum of every category's size in both
                // dictionaries, including categories that end up with no row.
                ya5t = 0;

                // With nothing found, the table building is skipped, but the status still changes
                // and qSJ still receives the two empty dictionaries.
                if (SCDict.Count == 0 && SCDictMain.Count == 0)
                {
                    Action completedAction = () => nlhm.xlKq.hiV.Content = "Cleaning completed.";
                    // The status text is changed through raxE, the same path used for every
                    // per-file item and the final zacy call.
                    raxE(completedAction);

                    ISH.wS2 resultSaver = new ISH.wS2();
                    resultSaver.qSJ(SCDict, SCDictMain);
                    resultSaver = null;
                }
                else
                {
                    Action analyzingAction = () => nlhm.xlKq.hiV.Content = "Analyzing junk files...";
                    raxE(analyzingAction);

                    DataTable customDataTableSC = new DataTable();
                    customDataTableSC.Columns.Add("Date", typeof(string));
                    customDataTableSC.Columns.Add("TotalFiles", typeof(int));
                    customDataTableSC.Columns.Add("TotalSize", typeof(string));
                    customDataTableSC.Columns.Add("ShowSize", typeof(bool));
                    customDataTableSC.Columns.Add("Type", typeof(string));
                    // Clone copies only the column schema, so the "root" table starts empty with
                    // the same five columns.
                    DataTable CustomDataTableSCROOT = customDataTableSC.Clone();

                    List<FileInfo> customFilesList_SC = new List<FileInfo>();
                    ufc.JfM fileHelper = new ufc.JfM();

                    // First pass: one summary row per Ffp category. A failure inside one key is
                    // logged and only that key is skipped.
                    foreach (var dictData in SCDict.Keys)
                    {
                        try
                        {
                            long cdSize = 0;
                            long file_size = 0;
                            DateTime cdDate = DateTime.Now;
                            List<HFR.AFl> FilesList = null;
                            // The key comes from Keys, so the lookup succeeds; a null list stored
                            // under it makes the foreach throw into the inner catch.
                            SCDict.TryGetValue(dictData, out FilesList);

                            // cdSize sums SFP and file_size sums xFG over the non-null items.
                            // cdDate ends as the HFD of the last non-null item, or now if there is
                            // none; for example, items with SFP 2 and 3 give a TotalFiles of 5.
                            foreach (HFR.AFl file in FilesList)
                            {
                                if (file != null)
                                {
                                    cdSize += file.SFP;
                                    file_size += file.xFG;//Total file Length
                                    cdDate = file.HFD;//LastModified
                                }
                            }
                            // The size is added to ya5t before the zero-count check, so a category
                            // with no counted files still adds its bytes there.
                            ya5t += file_size;
                            DataRow row_sc = null;
                            DataTable dt_sc = null;

                            // Categories whose counted total is zero or negative get no row and no
                            // per-file items.
                            if (cdSize <= 0)
                                continue;

                            // These four category names go to the root table and are shown with
                            // the other root rows in the later pass; every other name goes to
                            // customDataTableSC.
                            if (dictData == "Taskbar Jumplist"
                                || dictData == "Chkdsk File Fragments"
                                || dictData == "Memory Dumps"
                                || dictData == "Windows Log Files")
                            {
                                row_sc = CustomDataTableSCROOT.NewRow();
                                dt_sc = CustomDataTableSCROOT;
                            }
                            else
                            {
                                row_sc = customDataTableSC.NewRow();
                                dt_sc = customDataTableSC;
                            }

                            //Adding Total Clean Size
                            files += cdSize;

                            totalSize += file_size;

                            //DateTime Value
                            row_sc["Date"] = cdDate;
                            row_sc["TotalFiles"] = cdSize;
                            row_sc["TotalSize"] = ufc.JfM.Cfb(file_size);
                            row_sc["ShowSize"] = true;
                            // PSX maps the key to a number and rSv maps that number back to a
                            // value whose name is shown with underscores as spaces, so
                            // "Memory_Dumps" would read "Memory Dumps".
                            row_sc["Type"] = typeHelper.rSv(Convert.ToInt32(typeHelper.PSX(dictData.ToString()))).ToString().Replace("_", " ");
                            dt_sc.Rows.Add(row_sc);
                        }
                        catch (Exception ex)
                        {
                            nagS.xkT("SCResult() | SCDict.Keys | Inner: ", ex.Message);
                        }
                    }
                    //Region SCResult CustomFileList 

                    var SCItemListFunc = new Dictionary<string, List<HFR.AFl>>();
                    // This is the same dictionary object as SCDict, which the loops below walk
                    // through by PSX code.
                    SCItemListFunc = Nyr.qye.Ffp;
                    foreach (DataRow dr in customDataTableSC.Rows)
                    {
                        customFilesList_SC = new List<FileInfo>();
                        foreach (var dict_item in SCItemListFunc)
                        {
                            var enum_filepath_SCount = dr["Type"].ToString().Trim();
                            List<HFR.AFl> FInfo = null;

                            if (enum_filepath_SCount.Trim() == "Taskbar Jumplist".Trim()
                                || enum_filepath_SCount.Trim() == "Windows Log Files"
                                || enum_filepath_SCount.Trim() == "Memory Dumps"
                                || enum_filepath_SCount.Trim() == "Chkdsk File Fragments"
                               )
                            {
                                // Rows and dictionary keys are matched by their PSX codes rather
                                // than by text, so a display name and a key with different
                                // spelling still pair up if both map to the same code.
                                if (typeHelper.PSX(enum_filepath_SCount.Trim()) == typeHelper.PSX(dict_item.Key.ToString().Trim()))
                                {
                                    SCItemListFunc.TryGetValue(dict_item.Key, out FInfo);
                                    foreach (HFR.AFl SCItem in FInfo)
                                    {
                                        customFilesList_SC.AddRange(fileHelper.m18(SCItem));
                                    }
                                }
                            }

                            // Every Ffp entry whose PSX code equals the row's contributes its
                            // files; m18 expands each HFR.AFl into FileInfo objects.
                            if (typeHelper.PSX(dr["Type"].ToString().Trim()) == typeHelper.PSX(dict_item.Key.ToString().Trim()))
                            {
                                SCItemListFunc.TryGetValue(dict_item.Key, out FInfo);
                                foreach (HFR.AFl SCItem in FInfo)
                                {
                                    customFilesList_SC.AddRange(fileHelper.m18(SCItem));
                                }
                            }

                        }

                        // One ElVW per file is filled with details and its hlVK is handed to raxE.
                        // A failure on one file is logged and the rest still run.
                        foreach (var sc_class_item in customFilesList_SC.ToList())
                        {
                            try
                            {
                                ElVW XU = new ElVW();
                                XU.tlVp = new YlCc();
                                // The labels are resource strings looked up by key, so the text
                                // can change without touching this code.
                                XU.tlVp.DetectedItem = klkx.Hlkr.LoadString("string165");
                                XU.tlVp.ItemScanArea = typeHelper.wSE(Convert.ToInt32(typeHelper.PSX(dr["Type"].ToString().Trim().ToString())));
                                XU.tlVp.ScanArea = sc_class_item.Name.ToString();
                                XU.tlVp.FileSize = ufc.JfM.Cfb(sc_class_item.Length);
                                // FileSize gets the formatted text from Cfb, while IlC3 receives
                                // the raw byte length.
                                XU.tlVp.IlC3(sc_class_item.Length);
                                XU.tlVp.DateModified = sc_class_item.LastWriteTime.ToString();
                                XU.tlVp.Filepath = sc_class_item.FullName;
                                XU.tlVp.ViewDetails = klkx.Hlkr.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS");
                                XU.tlVp.ManualFix = klkx.Hlkr.LoadString("IDS_OCC_MANUAL_FIX");

                                Action sli = XU.hlVK;
                                raxE(sli);
                                XU.tlVp = null;
                            }
                            catch (Exception ex)
                            {
                                nagS.xkT("SCResult() | customFilesList_SC | Inner: ", ex.Message);
                            }
                        }
                        customFilesList_SC = null;
                    }
                    // qSJ runs here with both dictionaries after the Ffp rows are built but before
                    // the Lf8 pass. Together with the empty branch, this means it runs on every
                    // path that does not throw earlier.
                    ISH.wS2 resultWriter = new ISH.wS2();
                    resultWriter.qSJ(SCDict, SCDictMain);
                    resultWriter = null;

                    //Region SCResult Main

                    foreach (var dict_item in SCDictMain.Keys)
                    {
                        bool ShowSize = true;
                        long cdSize = 0, file_size = 0;
                        DateTime cdDate = DateTime.Now;
                        List<flD7.dlDL> ScInfo = null;
                        SCDictMain.TryGetValue(dict_item, out ScInfo);

                        foreach (flD7.dlDL item in ScInfo)
                        {
                            if (item != null)
                            {
                                ShowSize = item.ShowSize;
                                cdSize = cdSize + 1;

                                file_size = file_size + item.wlDN();//Total file Length
                                                                            //Last Modified
                                cdDate = item.klDJ();
                            }
                        }
                        // Unlike the first pass, files and totalSize are also updated before the
                        // zero check here, though an empty category adds nothing.
                        ya5t += file_size;
                        //Adding Total Clean Size
                        files += cdSize;
                        totalSize += file_size;

                        if (cdSize <= 0)
                            continue;

                        // Every non-empty Lf8 category becomes a root row, placed after any root
                        // rows added from Ffp in the first pass.
                        DataRow row_sc = CustomDataTableSCROOT.NewRow();

                        //DateTime Value
                        row_sc["Date"] = cdDate;
                        row_sc["TotalFiles"] = cdSize;
                        row_sc["TotalSize"] = ufc.JfM.Cfb(file_size);
                        row_sc["ShowSize"] = ShowSize;
                        row_sc["Type"] = typeHelper.rSv(Convert.ToInt32(typeHelper.PSX(dict_item.ToString()))).ToString().Replace("_", " ");
                        CustomDataTableSCROOT.Rows.Add(row_sc);
                    }

                    SCDictMain = Nyr.qye.Lf8;
                    // The root table mixes rows from both passes; the four special names pull
                    // files from Ffp, and every row also looks for a matching Lf8 list.
                    foreach (DataRow dr in CustomDataTableSCROOT.Rows)
                    {
                        customFilesList_SC = new List<FileInfo>();
                        var enum_filepath_SCount = dr["Type"].ToString().Trim();

                        // For the four special names, the matching Ffp files are expanded and
                        // pushed as slV8 items via dlVD. Nested try blocks mean one bad entry or
                        // file only skips itself.
                        if (enum_filepath_SCount.Trim() == "Taskbar Jumplist".Trim()
                            || enum_filepath_SCount.Trim() == "Windows Log Files"
                            || enum_filepath_SCount.Trim() == "Memory Dumps"
                            || enum_filepath_SCount.Trim() == "Chkdsk File Fragments"
                           )
                        {
                            foreach (var SCDictItem in SCItemListFunc)
                            {
                                try
                                {
                                    List<HFR.AFl> SCDictItemList = null;
                                    if (typeHelper.PSX(enum_filepath_SCount.Trim()) == typeHelper.PSX(SCDictItem.Key.ToString().Trim()))
                                    {
                                        SCItemListFunc.TryGetValue(SCDictItem.Key, out SCDictItemList);
                                        foreach (HFR.AFl SCDictItems in SCDictItemList)
                                        {
                                            try
                                            {
                                                if (SCDictItems != null)
                                                {
                                                    // m18 may return null or an empty list; both are
                                                    // skipped so AddRange never receives null.
                                                    List<FileInfo> SCItem = fileHelper.m18(SCDictItems);
                                                    if (SCItem != null)
                                                    {
                                                        if (SCItem.Count > 0)
                                                            customFilesList_SC.AddRange(SCItem);
                                                    }
                                                }

                                            }
                                            catch (Exception ex)
                                            {
                                                nagS.xkT("SCResult() | SCDictMain | FInfo | Inner: ", ex.Message);
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    nagS.xkT("SCResult() | SCDictMain | Inner: ", ex.Message);
                                }

                            }



                            try
                            {
                                foreach (var sc_class_item in customFilesList_SC.ToList())
                                {
                                    try
                                    {
                                        slV8 XU = new slV8();
                                        XU.QlVI = new YlCc();
                                        XU.QlVI.DetectedItem = klkx.Hlkr.LoadString("string165");
                                        XU.QlVI.ItemScanArea = typeHelper.wSE(Convert.ToInt32(typeHelper.PSX(dr["Type"].ToString().Trim().ToString())));
                                        XU.QlVI.ScanArea = Convert.ToString(sc_class_item.Name);
                                        XU.QlVI.FileSize = ufc.JfM.Cfb(sc_class_item.Length);
                                        XU.QlVI.IlC3(sc_class_item.Length);
                                        XU.QlVI.Filepath = sc_class_item.FullName.ToString();
                                        XU.QlVI.DateModified = sc_class_item.LastWriteTime.ToString();
                                        XU.QlVI.ViewDetails = klkx.Hlkr.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS");
                                        XU.QlVI.ManualFix = klkx.Hlkr.LoadString("IDS_OCC_MANUAL_FIX");

                                        Action sli = XU.dlVD;
                                        raxE(sli);
                                        XU.QlVI = null;
                                    }
                                    catch (Exception ex)
                                    {
                                        nagS.xkT("SCResult() | customFilesList_SC | Inner 2: ", ex.Message);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                nagS.xkT("SCResult() | customFilesList_SC: ", ex.Message);
                            }

                            customFilesList_SC = null;
                        }

                        // If no Lf8 key matches the row, this empty list stays and the loop below
                        // does nothing. If several keys match, the last one found wins.
                        List<flD7.dlDL> CustomItemlist = new List<flD7.dlDL>();

                        foreach (var dictItem in SCDictMain)
                        {
                            if (typeHelper.PSX(dr["Type"].ToString().Trim()) == typeHelper.PSX(dictItem.Key.ToString().Trim()))
                            {
                                // The ContainsKey check on the trimmed key stops TryGetValue from
                                // replacing the list with null when the stored key has surrounding
                                // spaces.
                                if (SCDictMain.ContainsKey(dictItem.Key.Trim()))
                                {
                                    SCDictMain.TryGetValue(dictItem.Key.Trim(), out CustomItemlist);
                                }
                            }
                        }

                        try
                        {
                            foreach (var CustomItem in CustomItemlist)
                            {
                                try
                                {
                                    // Each non-null dlDL becomes an RlVm queued through zlV0,
                                    // using the item's own size, date and FullPath instead of a
                                    // FileInfo.
                                    RlVm g = new RlVm();

                                    if (CustomItem == null)
                                        continue;

                                    g.mlVk = new YlCc();
                                    g.mlVk.DetectedItem = klkx.Hlkr.LoadString("string165");
                                    g.mlVk.ScanArea = CustomItem.Name.ToString();
                                    g.mlVk.ItemScanArea = typeHelper.wSE(Convert.ToInt32(typeHelper.PSX(dr["Type"].ToString().Trim().ToString())));
                                    g.mlVk.FileSize = ufc.JfM.Cfb(CustomItem.wlDN());
                                    g.mlVk.IlC3(CustomItem.wlDN());
                                    g.mlVk.DateModified = CustomItem.klDJ().ToString();
                                    g.mlVk.Filepath = CustomItem.FullPath;
                                    g.mlVk.ViewDetails = klkx.Hlkr.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS");
                                    g.mlVk.ManualFix = klkx.Hlkr.LoadString("IDS_OCC_MANUAL_FIX");

                                    Action sli = g.zlV0;
                                    raxE(sli);
                                    g.mlVk = null;
                                }
                                catch (Exception ex)
                                {
                                    nagS.xkT("SCResult() | ScInfo | Inner: ", ex.Message);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            nagS.xkT("SCResult() | ScInfo | Inner: ", ex.Message);
                        }
                        CustomItemlist = null;
                    }
                    SCDictMain = null;
                    SCItemListFunc = null;
                }
                typeHelper = null;
                // e1S runs only when M1k() was true at the start, whichever branch was taken.
                if (isCountsChecked)
                {
                    ufc.JfM.e1S();
                }
                // zacy is queued last, after every item action, on both the empty and non-empty
                // paths; an exception that reaches the outer catch skips it.
                Action finishAction = zacy;
                raxE(finishAction);
            }
            catch (Exception ex)
            {
                // Only the message is logged, so a failure here can leave the window with only
                // part of the results.
                nagS.xkT("SCResult()", ex.Message);
            }
        }
    }
}
