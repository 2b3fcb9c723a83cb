/*
 * Turns grouped scan data into rows of the shared list MPJt, plus per-category summary tables and
 * byte totals. NPR8 reads the groups already stored in Jvx.rvD. VPRv loads fresh groups through
 * hCK.xC0 and stores the path groups back into Jvx.rvD.Yq9. Both methods follow the same path.
 * First they tally each group into one of two DataTables. Then they walk each table row, collect
 * the group items whose HCa value matches the row type, wrap each item in a cEMJ, pass it to rPB5
 * and add it to MPJt. Both finish by optionally cutting MPJt to a limit and updating gPkG.GPkA
 * counters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Xceed.FileSystem;

namespace UP29
{
    public partial class vP2g
    {
        /// <summary>
        /// Uses the file groups in Jvx.rvD.uqg, where each entry expands to FileInfo objects
        /// through vm9, and the path groups in Jvx.rvD.Yq9. It rebuilds MPJt from scratch and
        /// recomputes DPJ7 as the byte total of both kinds. Rows in the second table come from the
        /// four named types and from every path group.
        /// </summary>
        private void NPR8()
        {
            try
            {
                // The result is kept so that Xml runs at the end only when Yma returned true; an
                // exception skips that call.
                var restore = OqG.PqA.Yma();
                var fileGroups = Jvx.rvD.uqg;
                var pathGroups = Jvx.rvD.Yq9;
                var categories = new hCK.xC0();
                var totalFiles = 0L;
                var totalSize = 0L;
                // DPJ7 accumulates group byte counts below, so it must start at zero on every run.
                DPJ7 = 0L;
                // With no groups of either kind, no rows are built, but KCx is still called on the
                // same two dictionaries, as in the other branch.
                if (fileGroups.Count <= 0 && pathGroups.Count <= 0)
                {
                    MPJt.Clear();
                    var saver = new hCK.xC0();
                    saver.KCx(fileGroups, pathGroups);
                    saver = null;
                }
                else
                {
                    MPJt.Clear();
                    var mainTable = new DataTable();
                    mainTable.Columns.Add("Type", typeof(string));
                    mainTable.Columns.Add("TotalFiles", typeof(long));
                    mainTable.Columns.Add("TotalSize", typeof(string));
                    mainTable.Columns.Add("ShowSize", typeof(bool));
                    // Clone copies the four-column schema without rows, so both tables share
                    // column order: type, count, formatted size, show-size flag.
                    var otherTable = mainTable.Clone();
                    var files = new List<FileInfo>();
                    var fileHelper = new OqG.PqA();
                    // Each key has its own try, so a key whose list is null is skipped. A null
                    // list throws in the foreach, and the empty catch swallows it.
                    foreach (var key in fileGroups.Keys)
                        try
                        {
                            long fileCount = 0;
                            long byteCount = 0;
                            List<a1K.B10> entries = null;
                            fileGroups.TryGetValue(key, out entries);
                            foreach (var entry in entries)
                                if (entry != null)
                                {
                                    fileCount += entry.i1L;
                                    byteCount += entry.G16;
                                }

                            // Bytes are added before the zero-count check. A group whose i1L
                            // values sum to 0 but whose G16 values sum to 4096 still adds 4096 to
                            // DPJ7 and gets no row.
                            DPJ7 += byteCount;
                            DataRow row = null;
                            DataTable table = null;
                            if (fileCount <= 0) continue;
                            var keyName = key;
                            var typeName = keyName;
                            // Routing uses the raw key. Only these four exact strings go to the
                            // second table, where their file items are listed together with the
                            // path groups.
                            if (typeName != null && (typeName == "Taskbar Jumplist" || typeName == "Chkdsk File Fragments" || typeName == "Memory Dumps" || typeName == "Windows Log Files"))
                            {
                                row = otherTable.NewRow();
                                table = otherTable;
                            }
                            else
                            {
                                row = mainTable.NewRow();
                                table = mainTable;
                            }

                            totalFiles += fileCount;
                            totalSize += byteCount;
                            // The shown type is found by passing the key to HCa, converting the
                            // result to int and passing it to nCl. Underscores in the name become
                            // spaces, so a value whose text is A_B shows as "A B".
                            row[0] = categories.nCl(Convert.ToInt32(categories.HCa(key.ToString()))).ToString()
                                .Replace("_", " ");
                            row[1] = fileCount;
                            // The size column holds the text made by rm8, not a number, so it
                            // cannot be sorted numerically.
                            row[2] = OqG.PqA.rm8(byteCount);
                            row[3] = true;
                            table.Rows.Add(row);
                        }
                        catch (Exception)
                        {
                        }

                    // The new dictionary is replaced at once; groups ends up as the same instance
                    // as fileGroups.
                    var groups = new Dictionary<string, List<a1K.B10>>();
                    groups = Jvx.rvD.uqg;
                    foreach (var rowItem in mainTable.Rows)
                    {
                        var typeRow = (DataRow) rowItem;
                        files = new List<FileInfo>();
                        // No try guards this gathering. A null list or a failing vm9 call goes to
                        // the outer catch and ends the whole method, skipping everything after it.
                        foreach (var group in groups)
                        {
                            // The row text has had underscores replaced, so matching goes through
                            // HCa on both sides rather than comparing the strings.
                            var rowType = typeRow["Type"].ToString().Trim();
                            List<a1K.B10> groupEntries = null;
                            if ((rowType.Trim() == "Taskbar Jumplist".Trim() || rowType.Trim() == "Windows Log Files" || rowType.Trim() == "Memory Dumps" || rowType.Trim() == "Chkdsk File Fragments") &&
                                categories.HCa(rowType.Trim()) == categories.HCa(group.Key.ToString().Trim()))
                            {
                                groups.TryGetValue(group.Key, out groupEntries);
                                foreach (var item in groupEntries)
                                    files.AddRange(fileHelper.vm9(item));
                            }

                            // Any group whose key gives the same HCa value as the row type adds
                            // its expanded files to this row's list.
                            if (categories.HCa(typeRow["Type"].ToString().Trim()) != categories.HCa(group.Key.ToString().Trim())) continue;
                            groups.TryGetValue(group.Key, out groupEntries);
                            foreach (var member in groupEntries)
                                files.AddRange(fileHelper.vm9(member));
                        }

                        // The loop runs over a copy. Each file has its own try, so a file whose
                        // Length throws FileNotFoundException because it no longer exists is
                        // skipped alone.
                        foreach (var file in files.ToList())
                            try
                            {
                                // Each item follows the same steps. A fresh cEMJ is filled in,
                                // FEMa gets the full file path, rPB5 gets the holder's GE9s, and
                                // the cEMJ is added to MPJt. Clearing the holder's field
                                // afterwards leaves the object in MPJt.
                                var holder = new HE9j();
                                holder.FE94 = new cEMJ();
                                holder.FE94.DetectedItem =
                                    hPGs.BPGj.LoadString("string165");
                                // ItemScanArea is made by EC6 from the same HCa integer that nCl
                                // used for the row text.
                                holder.FE94.ItemScanArea =
                                    categories.EC6(Convert.ToInt32(categories.HCa(typeRow["Type"].ToString().Trim()
                                        .ToString())));
                                holder.FE94.ScanArea = file.Name.ToString();
                                holder.FE94.FileSize = OqG.PqA.rm8(file.Length);
                                holder.FE94.FEMa(file.FullName);
                                rPB5(holder.GE9s);
                                MPJt.Add(holder.FE94);
                                holder.FE94 = null;
                            }
                            catch (Exception)
                            {
                            }

                        files = null;
                    }

                    // KCx runs after the file-group items are in MPJt and before the path groups
                    // are tallied, in the same way as in the empty branch.
                    var finisher = new hCK.xC0();
                    finisher.KCx(fileGroups, pathGroups);
                    finisher = null;
                    foreach (var pathKey in pathGroups.Keys)
                    {
                        var showSize = true;
                        long count = 0;
                        long size = 0;
                        List<tPXA.PPXt> paths = null;
                        pathGroups.TryGetValue(pathKey, out paths);
                        // showSize keeps the flag of the last non-null path. For flags true,
                        // false, true the row shows true; for true, true, false it shows false.
                        foreach (var path in paths)
                            if (path != null)
                            {
                                showSize = path.ShowSize;
                                count += 1;
                                size += path.DPXh();
                            }

                        // As with files, the size reaches DPJ7 before an empty group is skipped.
                        DPJ7 += size;
                        totalFiles += count;
                        totalSize += size;
                        if (count <= 0) continue;
                        // Path-group rows always go to the second table, never to the main one.
                        var newRow = otherTable.NewRow();
                        newRow[0] = categories.nCl(Convert.ToInt32(categories.HCa(pathKey.ToString()))).ToString().Replace("_", " ");
                        newRow[1] = count;
                        newRow[2] = OqG.PqA.rm8(size);
                        newRow[3] = showSize;
                        otherTable.Rows.Add(newRow);
                    }

                    // Re-reading Yq9 gives the current path dictionary for the item pass below.
                    pathGroups = Jvx.rvD.Yq9;
                    foreach (DataRow otherRow in otherTable.Rows)
                    {
                        var rowType = otherRow["Type"].ToString().Trim();
                        // Only the four named types pull file-group items into this section; other
                        // rows here produce path items only.
                        if (rowType.Trim() == "Taskbar Jumplist".Trim() || rowType.Trim() == "Windows Log Files" || rowType.Trim() == "Memory Dumps" || rowType.Trim() == "Chkdsk File Fragments")
                        {
                            files = new List<FileInfo>();
                            foreach (var group in groups)
                            {
                                List<a1K.B10> groupEntries = null;
                                if (categories.HCa(rowType.Trim()) != categories.HCa(group.Key.ToString().Trim())) continue;
                                groups.TryGetValue(group.Key, out groupEntries);
                                foreach (var entry in groupEntries)
                                    files.AddRange(fileHelper.vm9(entry));
                            }

                            foreach (var file in files.ToList())
                                try
                                {
                                    var holder = new iE9a();
                                    holder.QE96 = new cEMJ();
                                    holder.QE96.DetectedItem =
                                        hPGs.BPGj.LoadString("string165");
                                    holder.QE96.ItemScanArea =
                                        categories.EC6(Convert.ToInt32(categories.HCa(otherRow["Type"].ToString().Trim()
                                            .ToString())));
                                    holder.QE96.ScanArea = Convert.ToString(file.Name);
                                    holder.QE96.FileSize = OqG.PqA.rm8(file.Length);
                                    holder.QE96.FEMa(file.FullName.ToString());
                                    rPB5(holder.aE9l);
                                    MPJt.Add(holder.QE96);
                                    holder.QE96 = null;
                                }
                                catch (Exception)
                                {
                                }

                            files = null;
                        }

                        // When several path keys match, each TryGetValue replaces pathList, so the
                        // last match wins. With no match the empty list stays. The ContainsKey
                        // check on the trimmed key keeps a failed lookup from setting pathList to
                        // null.
                        var pathList = new List<tPXA.PPXt>();
                        foreach (var pathGroup in pathGroups)
                            if (categories.HCa(otherRow["Type"].ToString().Trim()) == categories.HCa(pathGroup.Key.ToString().Trim()) && pathGroups.ContainsKey(pathGroup.Key.Trim()))
                                pathGroups.TryGetValue(pathGroup.Key.Trim(), out pathList);

                        foreach (var path in pathList)
                            try
                            {
                                var holder = new FE9S();
                                holder.oE9D = new cEMJ();
                                holder.oE9D.DetectedItem =
                                    hPGs.BPGj.LoadString("string165");
                                holder.oE9D.ScanArea = path.Name.ToString();
                                holder.oE9D.ItemScanArea =
                                    categories.EC6(Convert.ToInt32(categories.HCa(otherRow["Type"].ToString().Trim()
                                        .ToString())));

                                holder.oE9D.FileSize = OqG.PqA.rm8(path.DPXh());

                                // Path items pass FullPath to FEMa, as file items pass FullName.
                                holder.oE9D.FEMa(path.FullPath);
                                rPB5(holder.rE9L);
                                MPJt.Add(holder.oE9D);
                                holder.oE9D = null;
                            }
                            catch (Exception)
                            {
                            }

                        pathList = null;
                    }

                    pathGroups = null;
                    groups = null;
                }

                categories = null;

                if (MPJt != null)
                {
                    // The cut to a limit happens only when both ePQ5 and vPQy are set.
                    if (gPkG.GPkA.ePQ5 && gPkG.GPkA.vPQy)
                    {
                        // XPeo gives the number of items to keep. If it is larger than Count or
                        // negative, GetRange throws ArgumentException, which the outer catch logs,
                        // skipping Xml and rPB5(nPmv).
                        var limit = (int) KPeD.zPeL.XPeo(MPJt.Count);
                        MPJt = MPJt.GetRange(0, limit);
                        gPkG.GPkA.zPQW = KPeD.zPeL.XPeo(Convert.ToInt32(gPkG.GPkA.zPQW));
                        gPkG.GPkA.fPcz = MPJt.Count;
                        pPJh = true;
                    }

                    // fPcz is set to the final list size on every path, so the assignment inside
                    // the block above has no lasting effect.
                    gPkG.GPkA.fPcz = MPJt.Count;
                }
                else
                {
                    gPkG.GPkA.fPcz = 0L;
                }

                // Calls Xml only if Yma reported true at the start, then hands nPmv to rPB5 once
                // all items are in place.
                if (restore) OqG.PqA.Xml();
                rPB5(nPmv);
            }
            catch (Exception ex)
            {
                // Every failure not caught by an inner handler ends up here, and it is logged
                // under this tag.
                IP12.gek("SCResult()", ex.Message);
            }
        }

        /// <summary>
        /// Builds results from a fresh load instead of the stored groups. Both group kinds come
        /// from hCK.xC0 as lists of tPXA.PPXt, whose sizes come from DPXh. Unlike NPR8, this method
        /// adds items directly without vm9, stores the path groups for later reads, and reports
        /// totals through GPRO.
        /// </summary>
        private void VPRv()
        {
            try
            {
                // The counters and MPJt are cleared before Yma is called, so they stay cleared
                // even if Yma or the load throws.
                gPkG.GPkA.fPcz = 0;
                MPJt.Clear();
                gPkG.GPkA.zPQW = 0;
                var categories = new hCK.xC0();
                var fileGroups = categories.qC7();
                var pathGroups = categories.ICk();
                var totalFiles = 0L;
                var totalSize = 0L;
                var restore = OqG.PqA.Yma();
                if (fileGroups.Count <= 0 && pathGroups.Count <= 0)
                {
                    // With nothing loaded, only LPc2 is cleared. fPcz stays 0, no cut to a limit
                    // happens and GPRO is not called.
                    gPkG.GPkA.LPc2 = false;
                }
                else
                {
                    DPJ7 = 0L;
                    gPkG.GPkA.LPc2 = true;
                    var mainTable = new DataTable();
                    mainTable.Columns.Add("Type", typeof(string));
                    mainTable.Columns.Add("TotalFiles", typeof(long));
                    mainTable.Columns.Add("TotalSize", typeof(string));
                    mainTable.Columns.Add("ShowSize", typeof(bool));
                    var otherTable = mainTable.Clone();
                    var entries = new List<tPXA.PPXt>();
                    new OqG.PqA();
                    var rowCount = 0;
                    // There is no zero-count skip here, so every group gets a row, even one with
                    // an empty list.
                    foreach (var group in fileGroups.ToList())
                    {
                        long fileCount = 0;
                        long byteCount = 0;
                        var groupEntries = group.Value;
                        // The try wraps the whole sum, so one failure stops it early. With three
                        // entries where the second DPXh throws, only the first entry's size is
                        // counted.
                        try
                        {
                            foreach (var entry in groupEntries.ToList())
                                byteCount += entry.DPXh();
                        }
                        catch (Exception)
                        {
                        }

                        // The count is the full list length, including entries whose size could
                        // not be read.
                        fileCount += groupEntries.Count;
                        DataRow row = null;
                        DataTable table = null;
                        var keyName = group.Key.ToString();
                        var typeName = keyName;
                        if (typeName != null && (typeName == "Taskbar Jumplist" || typeName == "Chkdsk File Fragments" || typeName == "Memory Dumps" || typeName == "Windows Log Files"))
                        {
                            row = otherTable.NewRow();
                            table = otherTable;
                        }
                        else
                        {
                            row = mainTable.NewRow();
                            table = mainTable;
                        }

                        totalFiles += fileCount;
                        totalSize += byteCount;
                        row[0] = categories.nCl(Convert.ToInt32(categories.HCa(group.Key.ToString()))).ToString()
                            .Replace("_", " ");
                        row[1] = fileCount;

                        // The size column is formatted from zPQW, zeroed at the start, not from
                        // byteCount.
                        row[2] = OqG.PqA.rm8(gPkG.GPkA.zPQW);
                        row[3] = true;
                        table.Rows.Add(row);
                        rowCount += 1;
                    }

                    // DPJ7 is overwritten here with the file byte total. The path loop below then
                    // adds each path size, so file bytes of 500 with paths of 100 and 50 leave
                    // DPJ7 at 650.
                    DPJ7 = totalSize;
                    foreach (var rowItem in mainTable.Rows)
                    {
                        var typeRow = (DataRow) rowItem;
                        entries = new List<tPXA.PPXt>();
                        // Matching lists are added whole; the same HCa rule as in NPR8 decides
                        // which groups belong to the row.
                        foreach (var pair in fileGroups)
                        {
                            var rowType = typeRow["Type"].ToString().Trim();
                            if ((rowType.Trim() == "Taskbar Jumplist".Trim() || rowType.Trim() == "Windows Log Files" || rowType.Trim() == "Memory Dumps" || rowType.Trim() == "Chkdsk File Fragments") &&
                                categories.HCa(rowType.Trim()) == categories.HCa(pair.Key.ToString().Trim())) entries.AddRange(pair.Value);

                            if (categories.HCa(typeRow["Type"].ToString().Trim()) == categories.HCa(pair.Key.ToString().Trim())) entries.AddRange(pair.Value);
                        }

                        try
                        {
                            foreach (var entry in entries.ToList())
                                try
                                {
                                    var holder = new TE9x();
                                    // This first DPXh result is thrown away; the size is read
                                    // again when FileSize is set.
                                    entry.DPXh();
                                    var detected = "";
                                    holder.HE9d = new cEMJ();
                                    holder.HE9d.DetectedItem = detected;
                                    holder.HE9d.ScanArea = entry.Name.ToString();
                                    holder.HE9d.FileSize = OqG.PqA.rm8(entry.DPXh());
                                    holder.HE9d.ItemScanArea =
                                        categories.EC6(Convert.ToInt32(
                                            categories.HCa(typeRow["Type"].ToString().Trim().ToString())));
                                    // FEMa gets the entry's Name here, while path items below pass
                                    // FullPath.
                                    holder.HE9d.FEMa(entry.Name);
                                    rPB5(holder.pE9Z);
                                    MPJt.Add(holder.HE9d);
                                    holder.HE9d = null;
                                }
                                catch (Exception)
                                {
                                    // ignored
                                }
                        }
                        catch (Exception)
                        {
                            // ignored
                        }

                        entries = null;
                    }

                    // Stores the fresh path groups where NPR8 reads them; uqg is not written by
                    // this method.
                    Jvx.rvD.Yq9 = pathGroups;
                    foreach (var pathKey in pathGroups.Keys)
                    {
                        var showSize = true;
                        long count = 0;
                        long size = 0;
                        List<tPXA.PPXt> paths = null;
                        pathGroups.TryGetValue(pathKey, out paths);
                        foreach (var path in paths)
                            if (path != null)
                            {
                                showSize = path.ShowSize;
                                count += 1;
                                size += path.DPXh();
                            }

                        DPJ7 += size;
                        totalFiles += count;
                        // totalSize grows by zPQW for each path group, not by that group's own
                        // size, which goes only into DPJ7.
                        totalSize += gPkG.GPkA.zPQW;
                        if (count <= 0) continue;
                        var newRow = otherTable.NewRow();
                        newRow[0] = categories.nCl(Convert.ToInt32(categories.HCa(pathKey.ToString()))).ToString().Replace("_", " ");
                        newRow[1] = count;
                        newRow[2] = OqG.PqA.rm8(gPkG.GPkA.zPQW);
                        newRow[3] = showSize;
                        otherTable.Rows.Add(newRow);
                    }

                    foreach (DataRow otherRow in otherTable.Rows)
                    {
                        var rowType = otherRow["Type"].ToString().Trim();
                        entries = new List<tPXA.PPXt>();
                        if (rowType.Trim() == "Taskbar Jumplist".Trim() || rowType.Trim() == "Windows Log Files" || rowType.Trim() == "Memory Dumps" || rowType.Trim() == "Chkdsk File Fragments")
                        {
                            foreach (var pair in fileGroups)
                                if (categories.HCa(rowType.Trim()) == categories.HCa(pair.Key.ToString().Trim()) && fileGroups.ContainsKey(pair.Key.Trim())) fileGroups.TryGetValue(pair.Key.Trim(), out entries);

                            foreach (var entry in entries.ToList())
                                try
                                {
                                    var holder = new pE9H();
                                    entry.DPXh();
                                    var detected = "";
                                    holder.zE9N = new cEMJ();
                                    holder.zE9N.DetectedItem = detected;
                                    holder.zE9N.ScanArea = entry.Name.ToString();
                                    holder.zE9N.ItemScanArea =
                                        categories.EC6(Convert.ToInt32(
                                            categories.HCa(otherRow["Type"].ToString().Trim().ToString())));
                                    holder.zE9N.FileSize = OqG.PqA.rm8(entry.DPXh());
                                    holder.zE9N.FEMa(entry.Name);
                                    rPB5(holder.KE9o);
                                    MPJt.Add(holder.zE9N);
                                    holder.zE9N = null;
                                }
                                catch (Exception)
                                {
                                    // ignored
                                }
                        }

                        var pathList = new List<tPXA.PPXt>();
                        foreach (var pathPair in pathGroups)
                            if (categories.HCa(otherRow["Type"].ToString().Trim()) == categories.HCa(pathPair.Key.ToString().Trim()) && pathGroups.ContainsKey(pathPair.Key.Trim()))
                                pathGroups.TryGetValue(pathPair.Key.Trim(), out pathList);

                        // Iterates a copy, so changes to the stored list do not affect this pass.
                        foreach (var path in pathList.ToList())
                            try
                            {
                                var holder = new fE9X();
                                holder.WE9t = new cEMJ();
                                var detected = "";
                                holder.WE9t.DetectedItem = detected;
                                holder.WE9t.ScanArea = path.Name.ToString();
                                holder.WE9t.ItemScanArea = categories.EC6(Convert.ToInt32(categories.HCa(otherRow["Type"].ToString().Trim().ToString())));

                                holder.WE9t.FileSize = OqG.PqA.rm8(path.DPXh());
                                holder.WE9t.FEMa(path.FullPath);
                                rPB5(holder.tE97);
                                MPJt.Add(holder.WE9t);
                                holder.WE9t = null;
                            }
                            catch (Exception)
                            {
                                // ignored
                            }

                        pathList = null;
                    }

                    pathGroups = null;

                    // Unlike NPR8, fPcz is not set inside this block; it is updated once below.
                    if (gPkG.GPkA.ePQ5 && gPkG.GPkA.vPQy)
                    {
                        var limit = (int) KPeD.zPeL.XPeo(MPJt.Count);
                        MPJt = MPJt.GetRange(0, limit);
                        gPkG.GPkA.zPQW = KPeD.zPeL.XPeo(Convert.ToInt32(gPkG.GPkA.zPQW));

                        pPJh = true;
                    }

                    // The list size is added to fPcz instead of replacing it; fPcz was zeroed at
                    // entry.
                    gPkG.GPkA.fPcz = gPkG.GPkA.fPcz + MPJt.Count;
                    // GPRO gets the summed file and path counts together with zPQW after any cut
                    // to a limit.
                    GPRO(totalFiles, gPkG.GPkA.zPQW);
                    mainTable = null;
                    otherTable = null;
                    pathGroups = null;
                    fileGroups = null;
                    categories = null;
                }

                if (restore) OqG.PqA.Xml();
            }
            catch (Exception ex)
            {
                // Errors not caught inside the loops are logged under this tag. Nothing is
                // restored, so MPJt may hold only part of the items.
                IP12.gek("loadSCResultData()", ex.Message);
            }
        }
    }
}
