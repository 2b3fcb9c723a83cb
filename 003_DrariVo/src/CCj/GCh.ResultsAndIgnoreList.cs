/*
 * Gathers the scan results into one dictionary, OqA, keyed by category name, removes them on
 * request, and keeps an ignore list in Settings.db. EYY merges the per-category result fields into
 * OqA, adds Windows settings entries through iYd, drops empty categories and reports totals
 * through optional callbacks. wYq and pYA then take OqA down one of two paths, chosen by the flags
 * vAX and OAY. Both ask for confirmation through dAi or the console before passing the results to
 * WqH or Gq2. The ignore-list methods add, read and delete rows of the IgnoreList table. KYT and
 * qYz look up signature details, and qYz counts hits per name in IOF.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using klkx;

namespace CCj {
    public partial class GCh {

        #region "Scanning methods"

        /// <summary>
        /// <para>This function classifies the scan results according to their catagories and finally adds 
        /// all of them to a dictionary.</para>
        /// </summary>
        public void EYY() {
            try {
                // When HAn is the None scan type, nothing is loaded, no callback fires and EagX is
                // not marked as completed.
                if (!(this.HAn == EUU.rUw.eScanType.None)) {
                    // KAD is created on first use and then reused by later calls.
                    if (this.KAD == null) {
                        this.KAD = new Eou.uo5();
                    }

                    // The bAI callback is optional. When it is set, it receives KAD after KAD has
                    // been flagged with Koo(true) and given the localized in-progress message.
                    if (!(this.bAI == null)) {
                        this.KAD.Koo(true);
                        this.KAD.foQ(klkx.Hlkr.LoadString("IDS_LOADRES_IN_PROGRESS"));
                        this.bAI(this.KAD);
                    }

                    // XEM runs first. Each OEI call then takes one category field by ref along
                    // with its database type. The LE0 calls below pass the same seven fields, in
                    // the same order, together with OqA by ref, so every OEI call must come before
                    // its LE0 call.
                    this.iqM.XEM(this.udR);
                    this.iqM.OEI(ref this.Nqj, EUU.rUw.eDbType.Cookies);
                    this.iqM.OEI(ref this.xqq, EUU.rUw.eDbType.FilePathFIX);
                    this.iqM.OEI(ref this.uqC, EUU.rUw.eDbType.Md5);
                    this.iqM.OEI(ref this.zqY, EUU.rUw.eDbType.FilePaths);
                    this.iqM.OEI(ref this.dqh, EUU.rUw.eDbType.Folders);
                    this.iqM.OEI(ref this.Eqd, EUU.rUw.eDbType.FileSignature);
                    this.iqM.OEI(ref this.Hqb, EUU.rUw.eDbType.Registry);

                    this.iqM.LE0(this.Nqj, ref this.OqA);
                    this.iqM.LE0(this.xqq, ref this.OqA);
                    this.iqM.LE0(this.uqC, ref this.OqA);
                    this.iqM.LE0(this.zqY, ref this.OqA);
                    this.iqM.LE0(this.dqh, ref this.OqA);
                    this.iqM.LE0(this.Eqd, ref this.OqA);
                    this.iqM.LE0(this.Hqb, ref this.OqA);

                    // BYh reads Nqj to decide whether to notify UAg, so it has to run before Nqj
                    // is cleared below.
                    this.BYh();

                    // The Windows settings results are added under their own key after the seven
                    // categories have been merged.
                    this.iYd(ref this.OqA);

                    // The seven category fields are cleared only after LE0 and BYh have read them.
                    this.Nqj.Clear();
                    this.uqC.Clear();
                    this.zqY.Clear();
                    this.xqq.Clear();
                    this.dqh.Clear();
                    this.Eqd.Clear();
                    this.Hqb.Clear();

                    // rs holds the categories that have no entries. Except then drops
                    // exactly those key/value pairs from OqA and rebuilds the dictionary from what
                    // is left.
                    var rs = this.OqA.Where(entry => entry.Value.Count == 0).ToDictionary(entry => entry.Key, entry => entry.Value);

                    // Except matches whole key/value pairs, and the list references in rs are the
                    // same objects as in OqA, so exactly the empty categories drop out. For
                    // example, {A:[x], B:[]} gives rs = {B:[]} and leaves OqA = {A:[x]}.
                    this.OqA = this.OqA.Except(rs).ToDictionary(entry => entry.Key, entry => entry.Value);
                    // Forces a full garbage collection once the category lists have been cleared
                    // and OqA has been rebuilt.
                    System.GC.Collect();

                    if (!(this.vAK == null)) {
                        // vAK receives a summary with the infection count dqO and the current date
                        // and time in long format.
                        this.vAK(string.Format("\r\nTotal Infections Found :{0}\r\n Scan Date: {1}\r\nScan Time: {2}\r\n-------------------------------------------------------------------", this.dqO, System.DateTime.Now.ToLongDateString(), System.DateTime.Now.ToLongTimeString()));
                    }

                    // This line is reached only if every step above succeeded. An exception skips
                    // it and leaves EagX at its previous value.
                    Zenvobex.Lard.EagX = iFM.tFF.eASPScan.ScanCompleted;
                }
            }
            catch (System.Exception ex) {
                // Any failure is only logged, with the exception message. EYY returns normally,
                // and OqA may be left partly built.
                Pqc.g5Q(string.Format("cScanEngine|LoadResults()|error:{0}", ex.Message));
            }
        }
        /// <summary>
        /// <para>This function classifies the scan results of Win Settings scanning and then 
        /// adds it to the dictionary with other scan results.</para>
        /// </summary>
        public bool iYd(ref Dictionary<string, List<PN1.ENf>> results) {
            // Returns true only when at least one Windows settings entry was turned into a result
            // and added.
            bool Result =  false;
            try {
                // With no settings entries, nothing is added to results and the method returns
                // false.
                if (eal8.Xalp.zalk.Count > 0) {
                    List<PN1.ENf> settingsResults = new List<PN1.ENf>(eal8.Xalp.zalk.Count);

                    foreach (da6J.ia6o SE in eal8.Xalp.zalk) {
                        PN1.ENf Item =  new PN1.ENf();
                        Item.KNN = SE.aa6j();
                        Item.hNH = SE.Action;
                        Item.kNE = SE.ya6A();
                        Item.qNC = SE.Ha6t();
                        Item.nNq = SE.gaa6();
                        Item.UNV = SE.sa6Y();
                        // Every settings item is tagged with the WindowsSettings area and the
                        // Registry database type. Each also gets threat level 4, category 33, mNz
                        // set to true, and the name DalI that also serves as its dictionary key.
                        Item.CXD = EUU.rUw.eScanArea.WindowsSettings;
                        Item.uN3 = EUU.rUw.eDbType.Registry;
                        Item.IN7(SE.MaaK());
                        Item.ThreatLevel = 4;
                        Item.mNz = true;
                        Item.JX0 = SE.yaaD();
                        Item.yXG = SE.Saa0();
                        Item.Category = 33;
                        Item.tNM = eal8.Xalp.DalI;
                        settingsResults.Add(Item);
                    }

                    // Dictionary.Add throws when results already holds the key DalI. The catch
                    // below then logs the error, returns false and skips the UAg notification.
                    results.Add(eal8.Xalp.DalI, settingsResults);

                    if (!(this.UAg == null)) {
                        // Sets the value read by FdF to one more than its current value, then
                        // notifies UAg with 1 and a null sender passed by ref.
                        this.bdM(this.FdF() + 1);
                        da6J.ia6o Sender = null;
                        this.UAg(1, ref Sender);
                    }


                    Result =  true;
                }
            }
            catch (System.Exception ex) {
                Pqc.g5Q(string.Format("cScanEngine|Merge_WindowsSettings_ResultIn_FinalList()|error:{0}", ex.Message));
            }

            return  Result;
        }
        /// <summary>
        /// <para>This function notifies the progress handler when cookie scan results were found.</para>
        /// </summary>
        public bool BYh() {
            // Returns true whenever Nqj has entries, whether or not a UAg callback is attached.
            bool Result =  false;
            try {
                if (this.Nqj.Count > 0) {
                    if (!(this.UAg == null)) {
                        da6J.ia6o Sender = null;
                        this.UAg(1, ref Sender);
                    }

                    Result =  true;
                }
            }
            catch (System.Exception ex) {
                Pqc.g5Q(string.Format("cScanEngine|Merge_WindowsSettings_ResultIn_FinalList()|error:{0}", ex.Message));
            }

            return  Result;
        }
        /// <summary>
        /// <para>This function adds the scan results in the dictionary.</para>
        /// </summary>
        public bool OYj<TKey>(ref Dictionary<TKey, List<PN1.ENf>> results, object key, PN1.ENf item) {
            // Returns true when item was added, and false when the list for that key already
            // contains an equal item.
            bool result = false;

            // Because results is passed by ref, a dictionary created here replaces the caller's
            // null variable.
            if (results == null) {
                results = new Dictionary<TKey, List<PN1.ENf>>();
            }

            // Convert.ChangeType turns key into TKey. For example, the int 5 with TKey string
            // becomes "5". A key that cannot be converted throws, and this method does not catch
            // it.
            TKey tKey = (TKey)System.Convert.ChangeType(key, typeof(TKey));

            // An unseen key gets a new list holding only item. Otherwise item is appended unless
            // Contains already finds an equal one.
            if (!results.ContainsKey(tKey)) {
                List<PN1.ENf> ListOfResults = new List<PN1.ENf>();
                ListOfResults.Add(item);
                results.Add(tKey, ListOfResults);
                result = true;
            }
            else if (!results[tKey].Contains(item)) {
                results[tKey].Add(item);
                result = true;
            }

            return result;
        }
        #endregion

        #region "Quarantine spywares"

        /// <summary>
        /// <para>This function attempts to backup and then quarantine the infected files, folders, registry entries, cookies.</para>
        /// </summary>
        public void wYq(bool confirm = true) {
            // vAX selects the quarantine path through WqH. Otherwise OAY selects the delete path
            // through Gq2. If both flags are false, nothing runs and pOM keeps its previous value.
            try {
                if (this.vAX) {
                    if (this.OqA.Count > 0) {
                        // With confirm set, the dAi callback is asked; without a callback,
                        // quarantine goes ahead without asking.
                        bool Handle = (confirm && this.dAi != null) ? this.dAi(Hlkr.LoadString("IDS_QT_CMD_QUES")) : true;
                        if (Handle) {
                            Pqc.g5Q("FOR DELETE");

                            // If WqH.TJY reports true, oJd(false) is called before the new run
                            // starts.
                            if (WqH.TJY()) {
                                WqH.oJd(false);
                            }

                            var backupPath = Path.Combine(Pqc.D5C(), Pqc.W5Y());
                            // pJQ receives the path formed from the Pqc.hu6 folder and mhT.
                            WqH.pJQ(Path.Combine(Pqc.hu6(), this.mhT()));

                            // nOi is set before zJp is called, so the current action already reads
                            // Quarantine_In_Progress while zJp runs.
                            this.nOi = EUU.rUw.eCurrentAction.Quarantine_In_Progress;
                            // zJp gets OqA itself by ref, together with the FdF count and true.
                            // pYA instead passes a filtered copy and false.
                            WqH.zJp(ref this.OqA, this.FdF(), true);

                            // pOM is false after a removal has been started, and true when the
                            // user declined or there was nothing to remove.
                            this.pOM = false;
                        } else {
                            System.Console.WriteLine(Hlkr.LoadString("IDS_QR_ABORTED"));
                            this.pOM = true;
                        }
                    }
                    else {
                        // An empty OqA prints the up-to-date message and sets pOM without asking
                        // anything.
                        System.Console.WriteLine(Hlkr.LoadString("IDS_ALLUPTODATE_DRIVER"));
                        this.pOM = true;
                    }
                }
                else {
                    if (this.OAY) {
                        if (this.OqA.Count > 0) {
                            bool result_0 = false;

                            // With dAi set, confirm false skips the question and counts as yes.
                            // Without dAi, the console always asks, even when confirm is false.
                            if (!(this.dAi == null)) {
                                result_0 = (confirm) ? this.dAi(Hlkr.LoadString("IDS_DEL_CMD_QUES")) : true;
                            }
                            else {
                                System.Console.WriteLine(Hlkr.LoadString("IDS_DEL_CMD_QUES"));
                                var answer = System.Console.ReadLine();
                                // Only a lower- or upper-case "y" counts as yes. If input has
                                // ended, ReadLine returns null and nothing is deleted.
                                result_0 = answer != null && answer.ToLower().Equals("y");
                            }

                            if (result_0) {

                                if (Gq2.SUe()) {
                                    Gq2.IUr(false);
                                }

                                var backupPath = Path.Combine(Pqc.D5C(), Pqc.W5Y());
                                // Three handlers, ydp, tdK and IdW, are attached to Gq2 before nUS
                                // starts deleting.
                                Gq2.WU9(new fU0.iUm.tlnK(ydp));
                                Gq2.sUf(new fU0.iUm.vlnR(tdK));
                                Gq2.FUF(new fU0.iUm.WlnW(IdW));

                                // The current action reads Delete_In_Progress before nUS receives
                                // OqA by ref and the FdF count.
                                this.nOi = EUU.rUw.eCurrentAction.Delete_In_Progress;
                                Gq2.nUS(ref this.OqA, this.FdF());

                                this.pOM = false;
                            } else {
                                System.Console.WriteLine(Hlkr.LoadString("IDS_DELETE_ABORT"));
                                this.pOM = true;
                            }
                        }
                        else {
                            System.Console.WriteLine(Hlkr.LoadString("IDS_ALLUPTODATE_DRIVER"));
                            this.pOM = true;
                        }
                    }
                }
            }
            catch (AccessViolationException ex) {
                // An access violation is caught separately and logged under its own tag. Like any
                // other exception, it leaves pOM unchanged.
                Pqc.g5Q(string.Format("cScanEngine|RemoveSpywares()|AccessViolationException: {0}", ex.Message));
            }
            catch (System.Exception ex) {
                Pqc.g5Q(string.Format("cScanEngine|RemoveSpywares()|error: {0}", ex.Message));
            }
        }

        /// <summary>
        /// <para>This function attempts to quarantine the infected files, folders, registry entries, cookies.</para>
        /// </summary>
        public void pYA() {
            // Unlike wYq, this method has no try/catch, so exceptions reach the caller. It also
            // asks dAi every time it is set, because there is no confirm flag.
            if (this.vAX) {
                if (this.OqA.Count > 0) {
                    bool result_0 = false;

                    if (!(this.dAi == null)) {
                        result_0 = this.dAi(Hlkr.LoadString("IDS_QT_CMD_QUES"));
                    }
                    else {
                        result_0 = true;
                    }

                    if (result_0) {

                        if (WqH.TJY()) {
                            WqH.oJd(false);
                        }

                        var backupPath = Path.Combine(Pqc.D5C(), Pqc.W5Y());
                        WqH.pJQ(Path.Combine(Pqc.hu6(), this.mhT()));

                        // Builds a new dictionary that holds only the non-empty categories. OqA
                        // keeps all its entries, and because zJp gets a separate dictionary by
                        // ref, replacing that variable does not touch OqA.
                        Dictionary<string, List<PN1.ENf>> filteredResults = this.OqA.ToDictionary(entry => entry.Key, entry => entry.Value);
                        filteredResults = filteredResults.Where(entry => entry.Value.Count > 0).ToDictionary(entry => entry.Key, entry => entry.Value);

                        this.nOi = EUU.rUw.eCurrentAction.Quarantine_In_Progress;
                        WqH.zJp(ref filteredResults, this.FdF(), false);
                        this.pOM = false;
                    }
                    else {
                        System.Console.WriteLine(Hlkr.LoadString("IDS_QR_ABORTED"));
                        this.pOM = true;
                    }
                }
                else {
                    System.Console.WriteLine(Hlkr.LoadString("IDS_ALLUPTODATE_DRIVER"));
                    this.pOM = true;
                }
            } else {
                // Deletion runs only when OAY is set. When neither flag is set, nothing happens
                // and pOM is not changed.
                if (this.OAY) {
                    if (this.OqA.Count > 0) {
                        bool result_0 = false;

                        if (!(this.dAi == null)) {
                            result_0 = this.dAi(Hlkr.LoadString("IDS_DEL_CMD_QUES"));
                        }
                        else {
                            System.Console.WriteLine(Hlkr.LoadString("IDS_DEL_CMD_QUES"));
                            var answer = System.Console.ReadLine();
                            // As in wYq, only "y" or "Y" counts as yes, and a null from ReadLine,
                            // meaning input has ended, counts as no.
                            result_0 = answer != null && answer.ToLower().Equals("y");
                        }

                        if (result_0) {

                            if (Gq2.SUe()) {
                                Gq2.IUr(false);
                            }

                            var backupPath = Path.Combine(Pqc.D5C(), Pqc.W5Y());
                            Gq2.WU9(new fU0.iUm.tlnK(ydp));
                            Gq2.sUf(new fU0.iUm.vlnR(tdK));
                            Gq2.FUF(new fU0.iUm.WlnW(IdW));

                            this.nOi = EUU.rUw.eCurrentAction.Delete_In_Progress;
                            Gq2.nUS(ref this.OqA, this.FdF());
                            this.pOM = false;
                        }
                        else {
                            System.Console.WriteLine(Hlkr.LoadString("IDS_DELETE_ABORT"));
                            this.pOM = true;
                        }

                    }
                    else {
                        System.Console.WriteLine(Hlkr.LoadString("IDS_ALLUPTODATE_DRIVER"));
                        this.pOM = true;
                    }
                }
            }
        }
        #endregion

        #region "Ignore list"

        /// <summary>
        /// <para>This function attempts to add the scan results to the ignore list database.</para>
        /// </summary>
        public bool fYO(string values, EUU.rUw.eIgnoreListType listType, bool checkExists, out bool alreadyExists) {
            // alreadyExists becomes true if any one of the values was already stored, even when
            // the other values were inserted.
            alreadyExists = false;

            bool Result_v0 = false;
            try {
                // Opens Settings.db in the Pqc.hu6 folder and creates the IgnoreList table if it
                // is missing, so the lookups below always have a table.
                MqL.W3T(Pqc.hu6(), "Settings.db", false, true);
                MqL.cwF("CREATE TABLE IF NOT EXISTS [IgnoreList] ( [ILID] integer PRIMARY KEY ASC AUTOINCREMENT,[Value] varchar(255), [Type] int,OtherDetails varchar(255),spywareName varchar(255));");

                // Values are split on ';'. For example, "a;b" gives two entries, while a trailing
                // ';' or an empty string produces an empty entry that is still looked up and
                // stored.
                string[] Splits = values.Split(new char[] { ';' });

                for (int i = 0; i < Splits.Length; i++) {

                    string OtherDetails = string.Empty;

                    switch (listType) {
                        // With checkExists set, a FileSignature entry must exist as a file. The
                        // first missing one returns false at once, and entries inserted earlier in
                        // the loop stay in the table.
                        case EUU.rUw.eIgnoreListType.FileSignature: {
                            if (checkExists // If Perform Disk 'existenece' Check
                                && !(File.Exists(Splits[i]))) {

                                if (!(this.nA5 == null)) {
                                    this.nA5(string.Format(Hlkr.LoadString("IDS_IGNORELIST_FILE_ERR1"), Splits[i]));
                                }

                                return false;
                            }
                            break;
                        }
                        // FilePath entries are checked with Directory.Exists, so with checkExists
                        // set a path to a plain file is rejected.
                        case EUU.rUw.eIgnoreListType.FilePath: {
                            if (checkExists // If Perform Disk 'existenece' Check
                                && !(Directory.Exists(Splits[i]))) {

                                if (!(this.nA5 == null)) {
                                    this.nA5(string.Format(Hlkr.LoadString("IDS_IGNORELIST_FOLDER_ERR"), Splits[i]));
                                }

                                return false;
                            }
                            break;
                        }
                        // A registry entry is cut at its first '|', or at its first '.' if it has
                        // no '|'. The text after the cut goes to OtherDetails. For example,
                        // "Run|App" stores the value "Run" with OtherDetails "App".
                        case EUU.rUw.eIgnoreListType.Registry: {
                            if (Splits[i].Contains("|")) {
                                OtherDetails = Splits[i].Substring(Splits[i].IndexOf("|") + 1);
                                Splits[i] = Splits[i].Substring(0, Splits[i].IndexOf("|"));
                            } else {
                                if (Splits[i].Contains(".")) {
                                    OtherDetails = Splits[i].Substring(Splits[i].IndexOf(".") + 1);
                                    Splits[i] = Splits[i].Substring(0, Splits[i].IndexOf("."));
                                }
                            }
                            break;
                        }
                    }

                    // The entry is matched against stored rows by its lowercased value passed
                    // through Pqc.Uum and by the list type as a number, using query parameters.
                    var Result_Contents = MqL.XwG("select value from IgnoreList", "Lower(value)=? and type=?", new string[2] { "value", "type" }, new byte[2] { 1, 2 }, 
                                                                                         new string[2] {
                        Pqc.Uum(Splits[i].ToLower()),
                        ((int)listType).ToString(),
                    });

                    // A new row is inserted only when no row matches, so calling this again with
                    // the same value adds no duplicate and only sets alreadyExists.
                    if (Result_Contents.Tables[0].Rows.Count == 0) {
                        MqL.kwy("IgnoreList", new string[3] { "value", "type", "OtherDetails", },
                                                      new byte[3] { 1, 2, 1 },
                                                      new string[3] {
                            Pqc.Uum(Splits[i].ToLower()),
                            ((int)listType).ToString(),
                            OtherDetails
                        });
                    } else {
                        alreadyExists = true;
                    }

                    Result_Contents.Dispose();
                }

                if (!(this.nA5 == null)) {
                    // The reported count is Splits.Length, which also counts entries that already
                    // existed and were not inserted.
                    this.nA5(string.Format(Hlkr.LoadString("IDS_IGNORELIST_FILE"), Splits.Length));
                }

                Result_v0 = true;
            }
            catch (System.Exception ex) {

                // On any error, nA5 gets the generic error message, the inputs are logged, and the
                // method returns false.
                if (!(this.nA5 == null)) {
                    this.nA5(Hlkr.LoadString("IDS_IGNORELIST_ERROR"));
                }
                Pqc.g5Q(string.Format("cLoadDatabase|AddToIgnoreList({0},{1})|error:{2}", values, listType.ToString(), ex.Message));

                Result_v0 = false;
            }

            return Result_v0;
        }
        /// <summary>
        /// <para>This function attempts to retreive the contents from the ignore list database.</para>
        /// </summary>
        public System.Collections.Generic.List<string> aYV(EUU.rUw.eIgnoreListType listType) {
            // Returns the stored values of one list type, each passed through Pqc.Uum and
            // lowercased. The list is empty when the table is missing or the query fails.
            System.Collections.Generic.List<string> result = new System.Collections.Generic.List<string>();
            try {
                string where = " where type=" + ((int)listType);
                MqL.W3T(Pqc.hu6(), "Settings.db", false, true);
                if (MqL.Cwf("IgnoreList")) {
                    // The type filter is built from the enum's integer value, so only rows of that
                    // type are read.
                    System.Data.DataSet dataSet = MqL.Owk("select value from [IgnoreList] " + where);
                    for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++) {
                        result.Add(Pqc.Uum(dataSet.Tables[0].Rows[i]["value"].ToString()).ToLower());
                    }
                    dataSet.Dispose();
                }
            }
            catch (System.Exception EX) {
                Pqc.g5Q(string.Format("cLoadDatabase|GetFromIgnoreList()|error:{0}", EX.Message));
            }
            return result;
        }
        /// <summary>
        /// <para>This function attempts to retreive the contents with the 'Other detailes' column from the ignore list database.</para>
        /// </summary>
        public System.Data.DataSet NYt(EUU.rUw.eIgnoreListType listType) {
            // Returns an empty DataSet when the table is missing or the query fails.
            System.Data.DataSet result = new System.Data.DataSet();
            try {
                string where = " where type=" + ((int)listType);
                MqL.W3T(Pqc.hu6(), "Settings.db", false, true);
                if (MqL.Cwf("IgnoreList")) {
                    result = MqL.Owk("select value,OtherDetails from [IgnoreList] " + where);
                    for (int i = 0; i < result.Tables[0].Rows.Count; i++) {
                        // Only the value column is passed through Pqc.Uum and written back into
                        // its row; OtherDetails is returned as stored.
                        result.Tables[0].Rows[i][0] = Pqc.Uum(result.Tables[0].Rows[i][0].ToString());
                    }
                }
            }
            catch (System.Exception EX) {
                Pqc.g5Q(string.Format("cLoadDatabase|GetFromIgnoreList()|error:{0}", EX.Message));
            }
            return result;
        }


        /// <summary>
        /// <para>This function attempts to remove the contents from the ignore list database.</para>
        /// </summary>
        public bool RemoveFromIgnoreList(string[] RemoveItemList, EUU.rUw.eIgnoreListType oIgnoreListType) {
            // Returns true whenever no exception occurs. This includes an aborted prompt, a
            // missing table, and an empty RemoveItemList.
            bool functionReturnValue = false;
            uint iCount = 0;

            try {
                string whereString = string.Empty;
                System.Text.StringBuilder strParams = new System.Text.StringBuilder();
                // The Reset type adds no type filter, so deletions then cover rows of every type.
                if ((oIgnoreListType != EUU.rUw.eIgnoreListType.Reset)) {
                    whereString = " and type=" + (int)oIgnoreListType;
                }

                MqL.W3T(Pqc.hu6(), "Settings.db", false, false);
                if (MqL.Cwf("IgnoreList")) {

                    // Delete from database
                    if (RemoveItemList != null) {
                        for (int i = 0; i < RemoveItemList.Length; i++) {
                            // Each item is lowercased, passed through Pqc.Uum, has its single
                            // quotes doubled, and is wrapped in quotes with a trailing comma,
                            // building the IN list for the delete.
                            strParams.Append("'" + Pqc.Uum(RemoveItemList[i].ToLower()).Replace("'", "''") + "',");
                        }

                        // The trailing comma is removed before the delete. An empty array runs no
                        // delete, and its count of 0 is still reported through NAu.
                        if (strParams.ToString().EndsWith(",")) {
                            strParams.Remove((strParams.Length - 1), 1);
                            iCount = MqL.cwF("delete from [IgnoreList] " + " where LOWER(value) in (" + strParams.ToString() + ") " + whereString);
                        }

                        if (!(this.NAu == null)) {
                            this.NAu(string.Format(Hlkr.LoadString("IDS_IGNORELIST_FILE_REMOVE"), iCount));
                        }
                    }
                    else {
                        // A null RemoveItemList means clearing the whole list type. With no dAi,
                        // this goes ahead without asking.
                        if (this.dAi == null || this.dAi(Hlkr.LoadString("IDS_IGNORELIST_CMD_QUES"))) {
                            // The " and type=N" filter is rewritten as " where type=N". For Reset
                            // the filter is empty, so every row in IgnoreList is deleted.
                            iCount = MqL.cwF("delete from [IgnoreList] " + whereString.Replace("and", "where"));

                            if (!(this.NAu == null)) {
                                this.NAu(string.Format(Hlkr.LoadString("IDS_IGNORELIST_FILE_REMOVE"), iCount));
                            }
                        }
                        else {
                            if (!(this.NAu == null)) {
                                this.NAu(Hlkr.LoadString("IDS_IGNORELIST_FILE_ABORTED"));
                            }
                        }
                    }
                }

                functionReturnValue = true;
            }
            catch (System.Exception ex) {
                functionReturnValue = false;
                Pqc.g5Q(string.Format("cLoadDatabase|RemoveFromIgnoreList()|error:{0}", ex.Message));
            }

            return functionReturnValue;
        }
        #endregion

        #region Database

        /// <summary>
        /// <para>This function is used to query the spyware folders table.</para>
        /// </summary>
        public string KYT(object value, EUU.rUw.eDbType dbType) {
            // Queries the table named by dbType.ToString(), joined to SpywareMaster on I, for the
            // row whose D column equals value. A null value throws at GetType, and because there
            // is no try/catch, errors reach the caller.
            string szVendor = string.Empty;

            // Qw6 is called with the database that FNp.NNK.INm selects for dbType, before the
            // query runs.
            MqL.Qw6(FNp.NNK.INm(dbType));

            if (value.GetType() == typeof(ulong)) {
                // A ulong is cast to long without a range check. For example, 18446744073709551615
                // becomes -1 in the query text. Any other value is quoted, with its single quotes
                // doubled.
                szVendor = MqL.awr(string.Format("select s.N , s.L,s.C,D from  main.SpywareMaster s, main.[{0}] m where s.I= m.I and   m.D = {1}", dbType.ToString(), (long)(ulong)value));
            } else {
                szVendor = MqL.awr(string.Format("select s.N , s.L,s.C,D from  main.SpywareMaster s, main.[{0}] m where s.I= m.I and   m.D = '{1}'", dbType.ToString(), value.ToString().Replace("'", "''")));
            }

            string functionReturnValue = Pqc.Uum(szVendor);
            return functionReturnValue;
        }

        /// <summary>
        /// <para>This function is used to query the spyware database.</para>
        /// </summary>
        public void qYz(int signatureId, ref PN1.ENf result) {
            // signatureId is converted to uint. Zero leaves result untouched, and in an unchecked
            // context a negative id such as -1 becomes 4294967295.
            uint ulSignatureID = 0;
            try {
                ulSignatureID = (uint)signatureId;

                if ((ulSignatureID != 0)) {
                    // result is filled only when Cqv holds an entry whose XQQ equals the id. The
                    // first such entry supplies the name, threat level and category.
                    if ((Cqv.Where(entry => entry.XQQ == ulSignatureID)).Count() > 0) {
                        kXs.eXn ExternalDB_OBJ = (from x in Cqv
                                                  where x.XQQ == ulSignatureID
                                                  select x).First();
                        result.tNM = ExternalDB_OBJ.qXQ();
                        result.ThreatLevel = ExternalDB_OBJ.ThreatLevel;
                        result.Category = ExternalDB_OBJ.Category;
                        result.hXe = signatureId; /*Signature ID*/

                        // A name listed in FOe changes the item's action to Skipped, while the
                        // other details are still filled in.
                        if (FOe.Contains(result.tNM)) {
                            result.hNH = EUU.rUw.eActionType.Skipped;
                        }

                        // IOF counts hits per name. The first hit stores a new ElsQ with count 1
                        // and flsX(false); each later hit sets the count to Yls3() plus one, so
                        // the third hit gives 3.
                        if (!IOF.ContainsKey(ExternalDB_OBJ.qXQ())) {
                            ElsQ Spyware_Data = new ElsQ();
                            Spyware_Data.glsw(1);
                            Spyware_Data.flsX(false);
                            IOF.Add(ExternalDB_OBJ.qXQ(), Spyware_Data);
                        }
                        else {
                            ElsQ Spyware_Data = IOF[ExternalDB_OBJ.qXQ()];
                            int intCount = Spyware_Data.Yls3();
                            Spyware_Data.glsw(intCount + 1);
                        }

                        ExternalDB_OBJ = null;
                    }
                    else {
                        // An unknown id is only logged, with the id and the item's KNN, and result
                        // keeps its other values.
                        Pqc.g5Q(string.Format("cLoadDatabase|QuerySpywareDetails()|inner unable to find spywarename for id:{0}|{1}", ulSignatureID, result.KNN));
                    }
                }
            }
            catch (System.Exception ex) {
                // Any error is logged, and the fields already copied into result stay as they are.
                Pqc.g5Q(string.Format("cLoadDatabase|QuerySpywareDetails()|error:{0}", ex.Message));
            }
        }

        #endregion
    }
}
