using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;

using System.Text;
using System.Security.Permissions;
using System.ServiceProcess;
using System.IO;
using System.Management;
using Microsoft.Win32;

namespace MalwareScan
{
    public partial class zhy
    {
        private static int qAv = 0;
        public static bool COP = false;
        /// <summary>
        /// Runs only when a scan type is set. It loads each result database into its own
        /// collection, merges them all into lA8 and reports the total. Any exception is logged, and
        /// the scan is then not marked completed.
        /// </summary>
        public void cvv() //LoadResults
        {
            try
            {
                if (UOJ != pee.pex.eScanType.None)
                {
                    if (pAg == null)
                        pAg = new ProgressReports.ProgressReport();
                    if (ScanProgress != null)
                    {
                        pAg.SetShowProgress(true);
                        pAg.SetMessage(vqdk.IqdW.LoadString("IDS_LOADRES_IN_PROGRESS"));
                        ScanProgress(pAg);
                    }
                    dt7.SetFoundItemHandler(OnItemFound);
                    dt7.jDj<string>(ref NAV, pee.pex.eDbType.Cookies);
                    dt7.jDj<string>(ref EAw, pee.pex.eDbType.FilePathFIX);
                    dt7.jDj<ulong>(ref pAe, pee.pex.eDbType.Md5);
                    dt7.jDj<ulong>(ref PAC, pee.pex.eDbType.FilePaths);
                    dt7.jDj<ulong>(ref AAB, pee.pex.eDbType.Folders);
                    dt7.jDj<ulong>(ref hA2, pee.pex.eDbType.FileSignature);
                    dt7.jDj<string>(ref RAR, pee.pex.eDbType.Registry);
                    dt7.pD4<string>(NAV, ref lA8);
                    dt7.pD4<string>(EAw, ref lA8);
                    dt7.pD4<ulong>(pAe, ref lA8);
                    dt7.pD4<ulong>(PAC, ref lA8);
                    dt7.pD4<ulong>(AAB, ref lA8);
                    dt7.pD4<ulong>(hA2, ref lA8);
                    dt7.pD4<string>(RAR, ref lA8);
                    joB();
                    // joB reads NAV.Count, so it has to run before NAV is cleared below. uo2 adds
                    // the Windows settings group to lA8 after the seven per-type merges.
                    uo2(ref lA8);
                    // The per-type collections are cleared only after every pD4 merge into lA8 and
                    // after joB. Clearing any of them earlier would drop its detections from the
                    // final list.
                    NAV.Clear();
                    pAe.Clear();
                    PAC.Clear();
                    EAw.Clear();
                    AAB.Clear();
                    hA2.Clear();
                    RAR.Clear();
                    GC.Collect();
                    if (ScanSummary != null)
                    {
                        ScanSummary(string.Format("\r\nTotal Infections Found :{0}\r\n Scan Date: {1}\r\nScan Time: {2}\r\n-------------------------------------------------------------------",
                            qAv, DateTime.Now.ToLongDateString(), DateTime.Now.ToLongTimeString()));
                    }
                    // The scan is marked completed only after the whole merge has succeeded.
                    i6kl.MainWindow.E62i = wbp.NbF.eASPScan.ScanCompleted;
                }
            }
            catch (Exception ex)
            {
                ltt.nKb(string.Format("cScanEngine|LoadResults()|error:{0}", ex.Message));
            }
        }
        public bool uo2(ref Dictionary<string, List<ScanResults.UiT>> results)
        {
            bool merged = false;
            try
            {
                if (WindowsSettingsResults.RestrictedSettingsFound.FoundSettings.Count > 0)
                {
                    // The list is sized to the settings count up front, since one item is built
                    // per setting.
                    List<ScanResults.UiT> items = new List<ScanResults.UiT>(WindowsSettingsResults.RestrictedSettingsFound.FoundSettings.Count);
                    foreach (WindowsSettingEntries.WindowsSettingEntry setting in WindowsSettingsResults.RestrictedSettingsFound.FoundSettings)
                    {
                        ScanResults.UiT item = new ScanResults.UiT();
                        item.lii = setting.GetKeyName();
                        item.Ria = setting.GetValueName();
                        item.Value3 = setting.GetValueData();
                        item.Value5 = setting.GetOldValueData();
                        item.WindowsSettingSection = setting.GetSection();
                        item.V5g = pee.pex.eScanArea.WindowsSettings;
                        item.DbType = pee.pex.eDbType.Registry;
                        item.Bio = setting.Action;
                        item.SetActionToPerform(setting.GetActionToPerform());
                        // Threat level and category are the same fixed values for every settings
                        // entry.
                        item.ThreatLevel = 4;
                        item.IsPresent = true;
                        item.RestartType = setting.GetRestartType();
                        item.US6 = setting.GetIsSelected();
                        item.Category = 33;
                        item.Identifier = WindowsSettingsResults.RestrictedSettingsFound.GroupName;
                        items.Add(item);
                    }
                    // Dictionary.Add throws if pzn is already a key. That exception is caught
                    // below and the method returns false, so the merge succeeds at most once per
                    // results dictionary.
                    results.Add(WindowsSettingsResults.RestrictedSettingsFound.GroupName, items);
                    if (eAG != null)
                    {
                        // The whole settings group raises the infection count by one, however many
                        // items it holds.
                        TlF(slb() + 1);
                        WindowsSettingEntries.WindowsSettingEntry virus = null;
                        eAG(1, ref virus);
                    }
                    merged = true;
                }
            }
            catch (Exception ex)
            {
                ltt.nKb(string.Format("cScanEngine|Merge_WindowsSettings_ResultIn_FinalList()|error:{0}", ex.Message));
            }
            return merged;
        }
        public bool joB()
        {
            bool merged = false;
            try
            {
                // Cookie results add no entries here. When any exist, they only raise the
                // infection count by one and report progress once.
                if (NAV.Count > 0)
                {
                    if (eAG != null)
                    {
                        TlF(slb() + 1);
                        WindowsSettingEntries.WindowsSettingEntry virus = null;
                        eAG(1, ref virus);
                    }
                    merged = true;
                }
            }
            catch (Exception ex)
            {
                ltt.nKb(string.Format("cScanEngine|Merge_WindowsSettings_ResultIn_FinalList()|error:{0}", ex.Message));
            }
            return merged;
        }
        /// <summary>
        /// Returns true when the item was added, and false when the list for that key already
        /// contains it. A null results dictionary is created and handed back through ref.
        /// Convert.ChangeType throws if the key cannot be converted to TKey, and that is not caught
        /// here.
        /// </summary>
        public bool roV<TKey>(ref Dictionary<TKey, List<ScanResults.UiT>> results, object key, ScanResults.UiT item)
        {
            bool added = false;
            if (results == null)
                results = new Dictionary<TKey, List<ScanResults.UiT>>();
            TKey typedKey = (TKey)Convert.ChangeType(key, typeof(TKey));
            if (!results.ContainsKey(typedKey))
            {
                List<ScanResults.UiT> items = new List<ScanResults.UiT>();
                items.Add(item);
                results.Add(typedKey, items);
                added = true;
            }
            else
            {
                if (!results[typedKey].Contains(item))
                {
                    results[typedKey].Add(item);
                    added = true;
                }
            }
            return added;
        }
        /// <summary>
        /// sGu selects quarantine and UGC selects deletion, with quarantine checked first. If
        /// neither is set, nothing happens and OG7 keeps its value. OG7 is false once an action has
        /// started and true when it was declined or there was nothing to do.
        /// </summary>
        public void Qvr(bool askConfirmation = true)
        {
            if (sGu == true)
            {
                if (lA8.Count > 0)
                {
                    bool confirmed = false;
                    if (askConfirmation == true)
                        confirmed = true;
                    else
                        confirmed = true;
                    if (confirmed == true)
                    {
                        ltt.nKb("FOR DELETE");
                        if (dtc.IsStopped())
                            dtc.SetStopped(false);
                        string reportPath = Path.Combine(ltt.qK2(), ltt.IKB());
                        

                        dtc.SetQuarantineFolder(Path.Combine(ltt.vKY(), EXO()));
                        nGl = pee.pex.eCurrentAction.Quarantine_In_Progress;
                        // Quarantine here takes all of lA8, including settings groups, and passes
                        // true, unlike go8.
                        dtc.CZg<string>(ref lA8,slb(),true);
                        OG7 = false;
                    }
                    else
                    {
                        Console.WriteLine(vqdk.IqdW.LoadString("IDS_QR_ABORTED"));
                        OG7 = true;
                    }
                }
                else
                {
                    Console.WriteLine(vqdk.IqdW.LoadString("IDS_ALLUPTODATE_DRIVER"));
                    OG7 = true;
                }
            }
            else if (UGC == true)
            {
                if (lA8.Count > 0)
                {
                    bool confirmed = false;
                    if (eAl != null)
                    {
                        if (askConfirmation == true)
                            confirmed = eAl(vqdk.IqdW.LoadString("IDS_DEL_CMD_QUES"));
                        else
                            confirmed = true;
                    }
                    else
                    {
                        Console.WriteLine(vqdk.IqdW.LoadString("IDS_DEL_CMD_QUES"));
                        string answer = Console.ReadLine();
                        // Only "y", in any case, counts as consent. "yes" or an empty answer
                        // aborts.
                        confirmed = answer.ToLower().Equals("y");
                    }
                    if (confirmed == true)
                    {
                        if (Yti.ueW() == true)
                            Yti.Gek(false);
                        string reportPath = Path.Combine(ltt.qK2(), ltt.IKB());
                        Yti.DeleteProgress -= OnDeleteProgress; Yti.DeleteProgress += OnDeleteProgress;
                        Yti.DeleteCompleted -= OnDeleteCompleted; Yti.DeleteCompleted += OnDeleteCompleted;
                        nGl = pee.pex.eCurrentAction.Delete_In_Progress;
                        Yti.DeleteItem<string>(ref lA8, slb());
                        OG7 = false;
                    }
                    else
                    {
                        Console.WriteLine(vqdk.IqdW.LoadString("IDS_DELETE_ABORT"));
                        OG7 = true;
                    }
                }
                else
                {
                    Console.WriteLine(vqdk.IqdW.LoadString("IDS_ALLUPTODATE_DRIVER"));
                    OG7 = true;
                }
            }
        }
        public void go8()
        {
            if (sGu == true)
            {
                if (lA8.Count > 0)
                {
                    bool confirmed = false;
                    if (eAl != null)
                    {
                        // With no eAl handler, quarantine goes ahead without asking. The delete
                        // path instead falls back to asking on the console.
                        confirmed = eAl(vqdk.IqdW.LoadString("IDS_QT_CMD_QUES"));
                    }
                    else
                    {
                        confirmed = true;
                    }
                    if (confirmed == true)
                    {
                        if (dtc.IsStopped())
                            dtc.SetStopped(false);
                        string reportPath = Path.Combine(ltt.qK2(), ltt.IKB());
                        
                        dtc.SetQuarantineFolder(Path.Combine(ltt.vKY(), EXO()));
                        // ToDictionary builds a new dictionary, so the filtering below never
                        // removes keys from lA8. The lists themselves are the same objects as in
                        // lA8.
                        Dictionary<string, List<ScanResults.UiT>> allResults = lA8.Select(pair => new { pair.Key, Value = pair.Value }).ToDictionary(entry => entry.Key, entry => entry.Value);
                        // Each group is classified by its first item, so every list in lA8 is
                        // expected to be non-empty. Windows and browser settings groups are left
                        // out of quarantine here.
                        Dictionary<string, List<ScanResults.UiT>> filteredResults = allResults.Where(pair => pair.Value[0].V5g != pee.pex.eScanArea.WindowsSettings && pair.Value[0].V5g != pee.pex.eScanArea.BrowserSettings).Select(pair => new { pair.Key, Value = pair.Value }).ToDictionary(entry => entry.Key, entry => entry.Value);
                        nGl = pee.pex.eCurrentAction.Quarantine_In_Progress;
                        dtc.CZg<string>(ref filteredResults, slb(), false);
                        OG7 = false;
                    }
                    else
                    {
                        Console.WriteLine(vqdk.IqdW.LoadString("IDS_QR_ABORTED"));
                        OG7 = true;
                    }
                }
                else
                {
                    Console.WriteLine(vqdk.IqdW.LoadString("IDS_ALLUPTODATE_DRIVER"));
                    OG7 = true;
                }
            }
            else if (UGC == true)
            {
                if (lA8.Count > 0)
                {
                    bool confirmed = false;
                    if (eAl != null)
                    {
                        confirmed = eAl(vqdk.IqdW.LoadString("IDS_DEL_CMD_QUES"));
                    }
                    else
                    {
                        Console.WriteLine(vqdk.IqdW.LoadString("IDS_DEL_CMD_QUES"));
                        string answer = Console.ReadLine();
                        confirmed = answer.ToLower().Equals("y");
                    }
                    if (confirmed == true)
                    {
                        if (Yti.ueW() == true)
                            Yti.Gek(false);
                        string reportPath = Path.Combine(ltt.qK2(), ltt.IKB());
                        Yti.DeleteProgress -= OnDeleteProgress; Yti.DeleteProgress += OnDeleteProgress;
                        Yti.DeleteCompleted -= OnDeleteCompleted; Yti.DeleteCompleted += OnDeleteCompleted;
                        nGl = pee.pex.eCurrentAction.Delete_In_Progress;
                        Yti.DeleteItem<string>(ref lA8, slb());
                        OG7 = false;
                    }
                    else
                    {
                        Console.WriteLine(vqdk.IqdW.LoadString("IDS_DELETE_ABORT"));
                        OG7 = true;
                    }
                }
                else
                {
                    Console.WriteLine(vqdk.IqdW.LoadString("IDS_ALLUPTODATE_DRIVER"));
                    OG7 = true;
                }
            }
        }
        public bool AddToIgnoreList(string value, pee.pex.eIgnoreListType listType, bool checkExists, out bool alreadyExists)
        {
            alreadyExists = false;
            bool added = false;
            try
            {
                GtQ.OpenDatabase(ltt.vKY(), "Settings.db", false, true);
                // The table is created on demand, so the first add works on a fresh Settings.db.
                GtQ.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS [IgnoreList] ( [ILID] integer PRIMARY KEY ASC AUTOINCREMENT,[Value] varchar(255), [Type] int,OtherDetails varchar(255),spywareName varchar(255));");
                string[] values = value.Split(';');
                for (int index = 0; index < values.Length; index++)
                {
                    string spywareName = string.Empty;
                    switch (listType)
                    {
                        case pee.pex.eIgnoreListType.File:
                            if (checkExists && !File.Exists(values[index]))
                            {
                                if (fAk != null)
                                    fAk(string.Format(vqdk.IqdW.LoadString("IDS_IGNORELIST_FILE_ERR1"), values[index]));
                                // Returning here leaves the entries before this one already
                                // inserted, so a partly failed call can still change the list.
                                return false;
                            }
                            break;
                        case pee.pex.eIgnoreListType.Folder:
                            if (checkExists && !Directory.Exists(values[index]))
                            {
                                if (fAk != null)
                                    fAk(string.Format(vqdk.IqdW.LoadString("IDS_IGNORELIST_FOLDER_ERR"), values[index]));
                                return false;
                            }
                            break;
                        case pee.pex.eIgnoreListType.Registry:
                            if (values[index].Contains("|"))
                            {
                                // A registry entry splits at its first '|', or at its first '.' if
                                // there is no '|'. The part after it is stored as OtherDetails.
                                // For example, "KeyA|NameB" stores value "KeyA" with spyware name
                                // "NameB".
                                spywareName = values[index].Substring(values[index].IndexOf("|") + 1);
                                values[index] = values[index].Substring(0, values[index].IndexOf("|"));
                            }
                            else if (values[index].Contains("."))
                            {
                                spywareName = values[index].Substring(values[index].IndexOf(".") + 1);
                                values[index] = values[index].Substring(0, values[index].IndexOf("."));
                            }
                            break;
                    }
                    // Values are stored lowercased and passed through ltt.BKs. A duplicate means
                    // the same stored value with the same type.
                    DataSet existing = GtQ.SelectData("select value from IgnoreList", "Lower(value)=? and type=?", new string[] { "value", "type" }, new byte[] { 1, 2 }, new string[] { ltt.BKs(values[index].ToLower()), ((int)listType).ToString() });
                    if (existing.Tables[0].Rows.Count == 0)
                    {
                        GtQ.InsertData("IgnoreList", new string[] { "value", "type", "OtherDetails" }, new byte[] { 1, 2, 1 }, new string[] { ltt.BKs(values[index].ToLower()), ((int)listType).ToString(), spywareName });
                    }
                    else
                    {
                        // A duplicate is not inserted again and still counts as success. The
                        // message below reports values.Length, which includes duplicates.
                        alreadyExists = true;
                    }
                    existing.Dispose();
                }
                if (fAk != null)
                    fAk(string.Format(vqdk.IqdW.LoadString("IDS_IGNORELIST_FILE"), values.Length));
                added = true;
            }
            catch (Exception ex)
            {
               
                if (fAk != null)
                    fAk(vqdk.IqdW.LoadString("IDS_IGNORELIST_ERROR"));
                ltt.nKb(string.Format("cLoadDatabase|AddToIgnoreList({0},{1})|error:{2}", value, listType.ToString(), ex.Message));
                added = false;
            }
            return added;
        }
        /// <summary>
        /// Returns the stored values of one type, passed through BKs and lowercased. It is empty if
        /// the table is missing or on error.
        /// </summary>
        public List<string> GetFromIgnoreList(pee.pex.eIgnoreListType varType)
        {
            List<string> values = new List<string>();
            string condition = " where type=" + (int)varType;
            try
            {
                GtQ.OpenDatabase(ltt.vKY(), "Settings.db", false, true);
                if (GtQ.doesTableExist("IgnoreList"))
                {
                    DataSet rows = GtQ.SelectData("select value from [IgnoreList] " + condition);
                    for (int index = 0; index < rows.Tables[0].Rows.Count; index++)
                    {
                        values.Add(ltt.BKs(rows.Tables[0].Rows[index]["value"].ToString()).ToLower());
                    }
                    rows.Dispose();
                }
            }
            catch (Exception ex)
            {
                
                ltt.nKb(string.Format("cLoadDatabase|GetFromIgnoreList()|error:{0}", ex.Message));
            }
            return values;
        }
        /// <summary>
        /// Converts column 0 through BKs in place and returns value with OtherDetails. It returns
        /// an empty DataSet if the table is missing or on error. The DataSet is not disposed here.
        /// </summary>
        public DataSet GetIgnoreListDataSet(pee.pex.eIgnoreListType varType)
        {
            DataSet rows = new DataSet();
            string condition = " where type=" + (int)varType;
            try
            {
                GtQ.OpenDatabase(ltt.vKY(), "Settings.db", false, true);
                if (GtQ.doesTableExist("IgnoreList"))
                {
                    rows = GtQ.SelectData("select value,OtherDetails from [IgnoreList] " + condition);
                    for (int index = 0; index < rows.Tables[0].Rows.Count; index++)
                    {
                        rows.Tables[0].Rows[index][0] = ltt.BKs(rows.Tables[0].Rows[index][0].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                ltt.nKb(string.Format("cLoadDatabase|GetFromIgnoreList()|error:{0}", ex.Message));
            }
            return rows;
        }
        public bool RemoveFromIgnoreList(string[] invalues, pee.pex.eIgnoreListType varType)
        {
            bool removed = false;
            uint removedCount = 0;
            string condition = " ";
            StringBuilder valueList = new StringBuilder();
            try
            {
                if (varType != pee.pex.eIgnoreListType.None)
                {
                    // With type None, no type filter is added and the delete applies to every
                    // type.
                    condition = " and type=" + (int)varType;
                }
                GtQ.OpenDatabase(ltt.vKY(), "Settings.db", false, false);
                if (GtQ.doesTableExist("IgnoreList"))
                {
                    if (invalues != null)
                    {
                        for (int index = 0; index < invalues.Length; index++)
                        {
                            // Single quotes are doubled to keep each value a valid SQL string
                            // literal. Values are lowercased and passed through BKs, as when
                            // stored.
                            valueList.Append("'" + (ltt.BKs(invalues[index].ToLower()) ?? string.Empty).Replace("'", "''") + "',");
                        }
                        // An empty array builds no list, so nothing is deleted and the count
                        // reported is 0.
                        if (valueList.ToString().EndsWith(","))
                        {
                            valueList.Remove(valueList.Length - 1, 1);
                            removedCount = GtQ.ExecuteNonQuery("delete from [IgnoreList]  where LOWER(value) in (" + valueList.ToString() + ")  " + condition);
                        }
                        if (iAf != null)
                            iAf(string.Format(vqdk.IqdW.LoadString("IDS_IGNORELIST_FILE_REMOVE"), removedCount));
                    }
                    else if (eAl == null || eAl(vqdk.IqdW.LoadString("IDS_IGNORELIST_CMD_QUES")))
                    {
                        // The filter changes from " and type=N" to " where type=N". With type
                        // None, condition is a single space, so every row is deleted.
                        removedCount = GtQ.ExecuteNonQuery("delete from [IgnoreList] " + condition.Replace("and", "where"));
                        if (iAf != null)
                            iAf(string.Format(vqdk.IqdW.LoadString("IDS_IGNORELIST_FILE_REMOVE"), removedCount));
                    }
                    else if (iAf != null)
                    {
                        iAf(vqdk.IqdW.LoadString("IDS_IGNORELIST_FILE_ABORTED"));
                    }
                }
                // True is returned even when the table is missing or the user declines. False is
                // returned only when an exception occurs.
                removed = true;
            }
            catch (Exception ex)
            {
                removed = false;
                ltt.nKb(string.Format("cLoadDatabase|RemoveFromIgnoreList()|error:{0}", ex.Message));
            }
            return removed;
        }
        public string No1(object dbValue, pee.pex.eDbType dbType)
        {
            string details = string.Empty;
            GtQ.OpenDatabase(DatabaseFiles.DatabaseLocation.GetDatabaseFile(dbType));
            // Only a boxed long is compared as a number. A ulong or any other type goes through
            // the quoted string form. A null dbValue throws NullReferenceException here, and
            // nothing in this method catches it.
            if (dbValue.GetType() == typeof(long))
                details = GtQ.GetScalarString(string.Format("select s.N , s.L,s.C,D from  main.SpywareMaster s, main.[{0}] m where s.I= m.I and   m.D = {1}", dbType.ToString(), (long)dbValue));
            else
                details = GtQ.GetScalarString(string.Format("select s.N , s.L,s.C,D from  main.SpywareMaster s, main.[{0}] m where s.I= m.I and   m.D = '{1}'", dbType.ToString(), dbValue.ToString().Replace("'", "''")));
            return ltt.BKs(details);
        }
        public void XoJ(int spywareId, ref ScanResults.UiT item)
        {
            IE8x lookup = new IE8x();
            lookup.RE8H = 0;
            try
            {
                // The id is cast to uint, so 0 does nothing and nothing is looked up.
                lookup.RE8H = (uint)spywareId;
                if (lookup.RE8H != 0)
                {
                    if (DAU.Count(lookup.OE8Z) > 0)
                    {
                        SpywareDefinitions.SpywareMasterEntry spyware = DAU.Where(lookup.PE8d).First();
                        item.Identifier = spyware.GetName();
                        item.ThreatLevel = spyware.ThreatLevel;
                        item.Category = spyware.Category;
                        item.Id = spywareId;
                        // A name in uGS keeps its details but is marked Skipped so no action is
                        // taken on it.
                        if (uGS.Contains(item.Identifier))
                        {
                            item.Bio = pee.pex.eActionType.Skipped;
                        }
                        // g1A counts detections per spyware name. Only the first sighting of a
                        // name raises the overall count, so that count is one per distinct name.
                        if (!g1A.ContainsKey(spyware.GetName()))
                        {
                            fEww counter = new fEww();
                            counter.wEwv(1);
                            counter.rq3i(false);
                            g1A.Add(spyware.GetName(), counter);
                            TlF(slb() + 1);
                        }
                        else
                        {
                            fEww counter = g1A[spyware.GetName()];
                            int count = counter.rq3n();
                            counter.wEwv(count + 1);
                        }
                        spyware = null;
                    }
                    else
                    {
                        ltt.nKb(string.Format("cLoadDatabase|QuerySpywareDetails()|inner unable to find spywarename for id:{0}|{1}", lookup.RE8H, item.lii));
                    }
                }
            }
            catch (Exception ex)
            {
                ltt.nKb(string.Format("cLoadDatabase|QuerySpywareDetails()|error:{0}", ex.Message));
            }
        }
        public void Vo3(object dbValue, ref ScanResults.UiT item)
        {
            WE8o lookup = new WE8o();
            lookup.dE87 = 0;
            try
            {
                if (GtQ.GetDatabaseObject() == null)
                    GtQ.OpenDatabase(DatabaseFiles.DatabaseLocation.GetDatabaseFile(item.DbType));
                if (dbValue.GetType() == typeof(ulong))
                    lookup.dE87 = GtQ.GetScalar(string.Format("select I from  main.[{0}] m where  m.D = {1}", item.DbType.ToString(), (long)Convert.ToUInt64(dbValue)));
                else
                    lookup.dE87 = GtQ.GetScalar(string.Format("select I from  main.[{0}] m where  lower(m.D) =  '{1}'", item.DbType.ToString(), dbValue.ToString().ToLower().Replace("'", "''")));
                if (lookup.dE87 != 0)
                {
                    if (DAU.Count(lookup.OE8N) > 0)
                    {
                        // Unlike XoJ, this lookup fills details only and does not update g1A or
                        // the infection count.
                        SpywareDefinitions.SpywareMasterEntry spyware = DAU.Where(lookup.VE8X).First();
                        item.Identifier = spyware.GetName();
                        item.ThreatLevel = spyware.ThreatLevel;
                        item.Category = spyware.Category;
                        spyware = null;
                        if (uGS.Contains(item.Identifier))
                        {
                            item.Bio = pee.pex.eActionType.Skipped;
                        }
                    }
                    else
                    {
                        ltt.nKb(string.Format("cLoadDatabase|QuerySpywareDetails()|inner unable to find spywarename for id:{0}|{1}", lookup.dE87, item.lii));
                    }
                }
            }
            catch (Exception ex)
            {
                ltt.nKb(string.Format("cLoadDatabase|QuerySpywareDetails()|error:{0}",ex.Message));
            }
        }
        /// <summary>
        /// Checks run in a fixed order: Memory, Registry, FileSystem, WindowsSettings. Memory is
        /// also the result when none match or an exception occurs.
        /// </summary>
        public pee.pex.eScanArea GetScanArea()
        {
            try
            {
                if (jNF() == true)
                {
                    return pee.pex.eScanArea.Memory;
                }
                else
                {
                    if (KNM() == true)
                    {
                        return pee.pex.eScanArea.Registry;
                    }
                    else
                    {
                        if (MNJ() == true)
                        {
                            return pee.pex.eScanArea.FileSystem;
                        }
                        else if (jNs() == true)
                        {
                            return pee.pex.eScanArea.WindowsSettings;
                        }
                        else
                        {
                            return pee.pex.eScanArea.Memory;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ltt.nKb(string.Format("cLoadDatabase|Get_Scan_Area()|error:{0}", ex.Message));
            }
            return pee.pex.eScanArea.Memory;
        }
        /// <summary>
        /// The private forwarders below pass the call on only when a handler is subscribed, so an
        /// unhandled event is ignored.
        /// </summary>
        private void OnScanProgress(ProgressReports.ProgressReport status)
        {
            if (ScanProgress != null)
                ScanProgress(status);
        }
        private void OnItemFound(ScanResults.UiT item)
        {
            if (ItemFound!=null)
            ItemFound(item);
        }
        private void OnDeleteCompleted(bool value)
        {
            if (DeleteCompleted != null)
                DeleteCompleted(value);
        }
        private void OnDeleteProgress(ProgressReports.ProgressReport status)
        {
            if (DeleteProgress != null)
                DeleteProgress(status);
        }
        /// <summary>
        /// With no handler subscribed, false is returned, so a question nobody answers counts as
        /// declined.
        /// </summary>
        private bool Xop(string message)
        {
            bool result = false;
            if (fAo != null)
                result=fAo(message);
            return result;
        }
        private void OnQuarantineAddFinished(bool value)
        {
            if (QuarantineAddFinished != null)
                QuarantineAddFinished(value);
        }
        private void OnQuarantineAddProgressChanged(ProgressReports.ProgressReport status)
        {
            if (QuarantineAddProgressChanged != null)
                QuarantineAddProgressChanged(status);
        }
        private void OnQuarantineRestoreFinished(string message)
        {
            if (QuarantineRestoreFinished != null)
                QuarantineRestoreFinished(message);
        }
        private void OnQuarantineDeleteProgressChanged(ProgressReports.ProgressReport status)
        {
            if (QuarantineDeleteProgressChanged != null)
                QuarantineDeleteProgressChanged(status);
        }
        private void OnQuarantineRestoreInitialized(string message)
        {
            if (QuarantineRestoreInitialized != null)
                QuarantineRestoreInitialized(message);
        }
        private void OnRestartRequired(string message)
        {
            if (RestartRequired != null)
                RestartRequired(message);
        }
        private void OnQuarantineRestoreProgressChanged(ProgressReports.ProgressReport status)
        {
            if (QuarantineRestoreProgressChanged != null)
                QuarantineRestoreProgressChanged(status);
        }
        private void OnQuarantineDeleteFinished(string message)
        {
            if (QuarantineDeleteFinished != null)
                QuarantineDeleteFinished(message);
        }
        /// <summary>
        /// Returns false when eAl is not set.
        /// </summary>
        private bool OnDialogRequired(string message)
        {
            bool result = false;
            if (eAl != null)
                result = eAl(message);
            return result;
        }
        /// <summary>
        /// Returns false when XAN is not set.
        /// </summary>
        private bool OnAskQuestionYesNo(string message)
        {
            if (AskQuestionYesNo != null)
                return AskQuestionYesNo(message);
            return false;
        }
        private void OnUpdateProgress(ProgressReports.ProgressReport status)
        {
            if (UpdateProgress != null)
                UpdateProgress(status);
        }
        private void OnWindowsSettingFound(int progress, ref WindowsSettingEntries.WindowsSettingEntry virus)
        {
            if (eAG != null)
                eAG(progress, ref virus);
        }
    }
}
