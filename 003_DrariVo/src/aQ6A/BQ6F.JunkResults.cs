/*
 * Builds the scan result lists for this window from two shared dictionaries keyed by area: one
 * holds file entries (bZC.pZj.Hhr) and the other holds registry entries (bZC.pZj.fhK). It totals
 * each area into one of two DataTables that share a schema, and it adds every area's size to XQ3i.
 * Each individual file or registry entry becomes a WE21 item in dQ37, and for each one a closure
 * method is passed to IQ6v. Both branches hand the two dictionaries to uBN.mBP.XBC. The method
 * finishes by possibly cutting dQ37 down, recording its count, and passing hQLd to IQ6v.
 */
namespace aQ6A {
public partial class BQ6F : System.Windows.Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector {
        private void LQFE() {
            try {
                // The state returned by iLm is captured before any work starts, so ULI at the end
                // runs only if it was true at this point.
                bool wasActive = ghW.nhM.iLm();
                System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<I8N.o8P>> fileResults = bZC.pZj.Hhr;
                System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<DQRs.YQRw>> registryResults = bZC.pZj.fhK;
                uBN.mBP areaNames = new uBN.mBP();
                // XQ3i is reset to zero here and then grows by every file and registry area's
                // size, including areas that produce no table row.
                XQ3i = 0L;
                // If both dictionaries are empty, dQ37 is cleared and XBC still gets the empty
                // dictionaries, but no tables or items are built.
                bool nothingFound = fileResults.Count <= 0 && registryResults.Count <= 0;
                if (nothingFound)
                {
                    dQ37.Clear();
                    uBN.mBP reportWriter = new uBN.mBP();
                    reportWriter.XBC(fileResults, registryResults);
                }
                else
                {
                    dQ37.Clear();
                    System.Data.DataTable fileTable = new System.Data.DataTable();
                    fileTable.Columns.Add("Scan Area", typeof(string));
                    fileTable.Columns.Add("Detected Item", typeof(long));
                    fileTable.Columns.Add("Detected Size", typeof(string));
                    fileTable.Columns.Add("ShowSize", typeof(bool));
                    // Clone copies only the four-column schema, so specialTable starts empty and
                    // can be filled separately from fileTable.
                    System.Data.DataTable specialTable = fileTable.Clone();
                    System.Collections.Generic.List<System.IO.FileInfo> files;
                    ghW.nhM fileHelper = new ghW.nhM();
                    foreach (string areaKey in fileResults.Keys)
                    {
                        try
                        {
                            long itemCount = 0L;
                            long totalSize = 0L;
                            System.Collections.Generic.List<I8N.o8P> entries = null;
                            // The key comes from Keys, so the lookup finds a list; a null list
                            // would throw in the foreach and be swallowed below, dropping the
                            // area.
                            fileResults.TryGetValue(areaKey, out entries);
                            foreach (I8N.o8P entry in entries)
                            {
                                // Null entries are skipped, so an area made only of nulls has a
                                // count of 0 and gets no row.
                                if (entry != null)
                                {
                                    itemCount += entry.z8s;
                                    totalSize += entry.L8k;
                                }
                            }
                            // The size is added before the zero-count check, so an area whose
                            // counts sum to 0 still contributes its size to XQ3i.
                            XQ3i += totalSize;
                            if (itemCount <= 0L)
                            {
                                continue;
                            }
                            System.Data.DataTable targetTable;
                            // Areas whose key equals one of these four literal keys go to
                            // specialTable, and every other area goes to fileTable.
                            if (areaKey == "2723963e-80be-2a5d-6e94-7f54826b281f" || areaKey == "c04384c1-f7d2-422d-b703-3f8ca955f1e6" || areaKey == "2be96fb5-995f-4e8b-9a75-986e0f32659d" || areaKey == "76aaee75-2a79-4a2d-9f18-119c246fddff")
                                targetTable = specialTable;
                            else
                                targetTable = fileTable;
                            System.Data.DataRow row = targetTable.NewRow();
                            // The row label comes from the key in three steps: vBm of the key is
                            // converted to an int, xBI is applied to that int, and double quotes
                            // are stripped from the result. If Convert.ToInt32 fails, the catch
                            // drops this area's row.
                            row[0] = areaNames.xBI(System.Convert.ToInt32(areaNames.vBm(areaKey.ToString()))).ToString().Replace("\"", "");
                            row[1] = itemCount;
                            // The Detected Size column is typed string, so the byte total is
                            // stored only in the form ELZ returns; the long total exists only in
                            // XQ3i.
                            row[2] = ghW.nhM.ELZ(totalSize);
                            row[3] = true;
                            targetTable.Rows.Add(row);
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                    // The file dictionary is read again from bZC.pZj.Hhr to collect the individual
                    // files for each row of fileTable.
                    System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<I8N.o8P>> fileResultsByArea = bZC.pZj.Hhr;
                    foreach (System.Data.DataRow areaRow in fileTable.Rows)
                    {
                        files = new System.Collections.Generic.List<System.IO.FileInfo>();
                        foreach (System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<I8N.o8P>> pair in fileResultsByArea)
                        {
                            string area = areaRow["Scan Area"].ToString().Trim();
                            System.Collections.Generic.List<I8N.o8P> entries = null;
                            bool isSpecialArea = area == "5f58d550-c417-402e-b3ac-9fb09902dfb1".Trim() || area == "4ed1ccfc-7a66-491c-9f84-e8a5d74c77e5" || area == "0f6c2d2a-a22b-4a85-b712-e8f952ad677c" || area == "e1f538f1-c5d8-45bd-b846-64f9f8eb4647";
                            // When both this check and the one below succeed, the same entries are
                            // expanded twice and each file is added to the list twice.
                            if (isSpecialArea && areaNames.vBm(area) == areaNames.vBm(pair.Key.ToString().Trim()))
                            {
                                fileResultsByArea.TryGetValue(pair.Key, out entries);
                                foreach (I8N.o8P entry in entries)
                                {
                                    // vLK turns one result entry into file objects, and the cast
                                    // lets their FileInfo values be appended to the row's list.
                                    files.AddRange((System.Collections.Generic.IEnumerable<System.IO.FileInfo>)fileHelper.vLK(entry));
                                }
                            }
                            if (areaNames.vBm(areaRow["Scan Area"].ToString().Trim()) == areaNames.vBm(pair.Key.ToString().Trim()))
                            {
                                fileResultsByArea.TryGetValue(pair.Key, out entries);
                                foreach (I8N.o8P entry in entries)
                                {
                                    files.AddRange((System.Collections.Generic.IEnumerable<System.IO.FileInfo>)fileHelper.vLK(entry));
                                }
                            }
                        }
                        // The loop walks a ToList copy of files; a file that throws while its item
                        // is being built is skipped without stopping the rest.
                        foreach (System.IO.FileInfo file in System.Linq.Enumerable.ToList(files))
                        {
                            try
                            {
                                BQ6F.yEap closure = new BQ6F.yEap();
                                closure.dEan = new BQ6F.WE21();
                                closure.dEan.DetectedItem = HQb2.uQbp.LoadString("fc0d7bb6-8cf0-45cc-bb5d-9fbd318ce33d");
                                closure.dEan.ItemScanArea = areaNames.qBk(System.Convert.ToInt32(areaNames.vBm(areaRow["Scan Area"].ToString().Trim().ToString())));
                                closure.dEan.ScanArea = file.Name.ToString();
                                closure.dEan.FileSize = ghW.nhM.ELZ(file.Length);
                                closure.dEan.uE2X(file.FullName);
                                // The closure method is handed to IQ6v before the item is added to
                                // dQ37, and the closure's field is then nulled so it no longer
                                // refers to the item.
                                this.IQ6v(new System.Action(closure.GEa2));
                                dQ37.Add(closure.dEan);
                                closure.dEan = null;
                            }
                            catch (System.Exception)
                            {
                            }
                        }
                    }
                    // This XBC call gets the same two dictionaries as in the empty-result branch,
                    // before the registry totals are computed.
                    uBN.mBP reportWriter = new uBN.mBP();
                    reportWriter.XBC(fileResults, registryResults);
                    foreach (string areaKey in registryResults.Keys)
                    {
                        bool showSize = true;
                        long itemCount = 0L;
                        long totalSize = 0L;
                        System.Collections.Generic.List<DQRs.YQRw> entries = null;
                        registryResults.TryGetValue(areaKey, out entries);
                        // Every non-null registry entry counts as one item. showSize ends with the
                        // value of the last non-null entry, so entries sized 10, 20 and 0 give a
                        // count of 3 and a total of 30.
                        foreach (DQRs.YQRw entry in entries)
                        {
                            if (entry != null)
                            {
                                showSize = entry.ShowSize;
                                itemCount += 1L;
                                totalSize += entry.RQRv();
                            }
                        }
                        XQ3i += totalSize;
                        if (itemCount > 0L)
                        {
                            // Registry areas never go to fileTable; each registry area with at
                            // least one item adds a row to specialTable.
                            System.Data.DataRow row = specialTable.NewRow();
                            row[0] = areaNames.xBI(System.Convert.ToInt32(areaNames.vBm(areaKey.ToString()))).ToString().Replace("\"", "");
                            row[1] = itemCount;
                            row[2] = ghW.nhM.ELZ(totalSize);
                            row[3] = showSize;
                            specialTable.Rows.Add(row);
                        }
                    }
                    registryResults = bZC.pZj.fhK;
                    // For specialTable rows, files are gathered only when the label equals one of
                    // the four literal values, but registry items are gathered for every row.
                    foreach (System.Data.DataRow areaRow in specialTable.Rows)
                    {
                        string area = areaRow["Scan Area"].ToString().Trim();
                        bool isSpecialArea = area == "8062ed12-0ad9-4932-925c-9cb6594d51da".Trim() || area == "bb4ee221-8536-4c23-b603-975d7af0a588" || area == "35662784-bcc8-4fed-ad79-8ca71297f2bd" || area == "39a265ec-0635-4520-86bd-6fda7e46c0c1";
                        if (isSpecialArea)
                        {
                            files = new System.Collections.Generic.List<System.IO.FileInfo>();
                            foreach (System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<I8N.o8P>> pair in fileResultsByArea)
                            {
                                System.Collections.Generic.List<I8N.o8P> entries = null;
                                if (areaNames.vBm(area) == areaNames.vBm(pair.Key.ToString().Trim()))
                                {
                                    fileResultsByArea.TryGetValue(pair.Key, out entries);
                                    foreach (I8N.o8P entry in entries)
                                    {
                                        files.AddRange((System.Collections.Generic.IEnumerable<System.IO.FileInfo>)fileHelper.vLK(entry));
                                    }
                                }
                            }
                            foreach (System.IO.FileInfo file in System.Linq.Enumerable.ToList(files))
                            {
                                try
                                {
                                    BQ6F.OEaX closure = new BQ6F.OEaX();
                                    closure.xEaN = new BQ6F.WE21();
                                    closure.xEaN.DetectedItem = HQb2.uQbp.LoadString("758f0ddf-ef0e-4ca2-9788-e0df72c3764f");
                                    closure.xEaN.ItemScanArea = areaNames.qBk(System.Convert.ToInt32(areaNames.vBm(areaRow["Scan Area"].ToString().Trim().ToString())));
                                    closure.xEaN.ScanArea = System.Convert.ToString(file.Name);
                                    closure.xEaN.FileSize = ghW.nhM.ELZ(file.Length);
                                    closure.xEaN.uE2X(file.FullName.ToString());
                                    this.IQ6v(new System.Action(closure.dEaP));
                                    dQ37.Add(closure.xEaN);
                                    closure.xEaN = null;
                                }
                                catch (System.Exception)
                                {
                                }
                            }
                        }
                        // If no registry key matches this row, the list stays empty and no
                        // registry items are produced.
                        System.Collections.Generic.List<DQRs.YQRw> registryEntries = new System.Collections.Generic.List<DQRs.YQRw>();
                        foreach (System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<DQRs.YQRw>> pair in registryResults)
                        {
                            if (areaNames.vBm(areaRow["Scan Area"].ToString().Trim()) == areaNames.vBm(pair.Key.ToString().Trim()))
                            {
                                if (registryResults.ContainsKey(pair.Key.Trim()))
                                {
                                    // The ContainsKey check guards against a trimmed key that is
                                    // not in the dictionary. Otherwise a failed TryGetValue would
                                    // set registryEntries to null and the foreach would throw
                                    // outside any try.
                                    registryResults.TryGetValue(pair.Key.Trim(), out registryEntries);
                                }
                            }
                        }
                        foreach (DQRs.YQRw entry in registryEntries)
                        {
                            try
                            {
                                BQ6F.hEao closure = new BQ6F.hEao();
                                closure.TEar = new BQ6F.WE21();
                                closure.TEar.DetectedItem = HQb2.uQbp.LoadString("fa0642a2-d97d-4de6-ad69-3bcda6bca59d");
                                closure.TEar.ScanArea = entry.Name.ToString();
                                closure.TEar.ItemScanArea = areaNames.qBk(System.Convert.ToInt32(areaNames.vBm(areaRow["Scan Area"].ToString().Trim().ToString())));
                                closure.TEar.FileSize = ghW.nhM.ELZ(entry.RQRv());
                                closure.TEar.uE2X(entry.FullPath);
                                this.IQ6v(new System.Action(closure.dEaa));
                                dQ37.Add(closure.TEar);
                                closure.TEar = null;
                            }
                            catch (System.Exception)
                            {
                            }
                        }
                    }
                }
                if (dQ37 != null)
                {
                    if (hQMj.gQMs.lQgS && hQMj.gQMs.sQgg)
                    {
                        // Trimming happens only when both flags are set. GetRange keeps the first
                        // limit items and throws if limit is negative or larger than the count;
                        // the outer catch handles that case.
                        int limit = (int)hQcn.QQc2.kQca(dQ37.Count);
                        dQ37 = dQ37.GetRange(0, limit);
                        // YQgf is passed through kQca as well, and bQ3j is set to true to record
                        // that the list was cut.
                        hQMj.gQMs.YQgf = hQcn.QQc2.kQca(System.Convert.ToInt32(hQMj.gQMs.YQgf));
                        hQMj.gQMs.pQgU = dQ37.Count;
                        BQ6F.bQ3j = true;
                    }
                    // pQgU is set to the final count of dQ37 whether or not it was trimmed.
                    hQMj.gQMs.pQgU = dQ37.Count;
                }
                else
                    hQMj.gQMs.pQgU = 0L;
                if (wasActive)
                {
                    ghW.nhM.ULI();
                }
                // hQLd is passed to IQ6v only after dQ37 and the counters are final.
                this.IQ6v(new System.Action(BQ6F.hQLd));
            }
            catch (System.Exception ex)
            {
                // Any exception that escapes the inner catches ends the method here; the message
                // is passed to HcS together with a fixed key string, and the steps after the
                // failure are skipped.
                this.NQ4T.HcS("df3facb9-92fb-45c2-9b3d-890ae35748f6", ex.Message);
            }
        }
}
}
