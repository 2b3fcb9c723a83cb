using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;

namespace DatabaseUpdates
{
    public class DatabaseUpdater
    {
        /// <summary>
        /// Target of every database write in this class except those in InsertDatabaseDetail; the
        /// LoadSafeTable methods also read from it.
        /// </summary>
        e0m.W01 mainDb;
        /// <summary>
        /// Source of update rows for the incremental inserts, InsertSpywareMaster,
        /// CopyDatabaseDetails and InsertDatabaseDetail; each query overwrites its TableData.
        /// </summary>
        e0m.W01 updateDb;
        /// <summary>
        /// Shared by the instance methods: PC0 receives error text, and WjZ is applied to every
        /// string value when it is split from or joined into a D column. The static methods create
        /// their own pCB instead.
        /// </summary>
        wCA.pCB logger;
        Dictionary<int, List<string>> stringData;
        Dictionary<int, List<string>> stringDataNoc;

        /// <summary>
        /// The parameterless W01 instances built here stay in place until InitializeConnection
        /// replaces them with connections to database files.
        /// </summary>
        public DatabaseUpdater()
        {
            mainDb = new e0m.W01();
            updateDb = new e0m.W01();
            logger = new wCA.pCB();
            stringData = null;
            stringDataNoc = null;
        }

        public bool InstallCompleteDatabase(string xmlData, out string message)
        {
            bool result = true;
            try
            {
                message = "";
            }
            catch (Exception ex)
            {
                logger.PC0(string.Format("InstallCompleteDataBase()|{0}", ex.Message));
                result = false;
                message = ex.ToString();
            }
            return result;
        }
        /// <summary>
        /// A failure here is only logged, so the caller is not told, and a handle whose constructor
        /// threw keeps the instance it had before.
        /// </summary>
        public void InitializeConnection(string _CurrentPath, string _UpdatePath)
        {
            try
            {
                // Updater passes the update's database first and the installed one second, and gHO
                // reads the safelists from the second: the first path opens updateDb, the second mainDb.
                string g10a = String.Format("data source={0};Version=3;New=False;Compress=True;", _CurrentPath);
                updateDb = new e0m.W01(g10a);
                g10a = String.Format("data source={0};Version=3;New=False;Compress=True;", _UpdatePath);
                mainDb = new e0m.W01(g10a);
            }
            catch (Exception ex)
            {
                logger.PC0(String.Format("InitialzeConnection()|{0}",ex.Message));
            }
        }
        /// <summary>
        /// Reads every non-empty row of the table from updateDb and merges each id's checksums into
        /// _CRCData. Failing rows are logged and skipped.
        /// </summary>
        public bool InsertCRCIncUpdateSafe(pee.pex.eDbType _DatabasTable, out string message, ref Dictionary<int, List<ulong>> _CRCData)
        {
            bool result = true;
            message = string.Empty;
            try
            {
                // The dictionary is passed by ref, so a null argument is replaced by a new
                // dictionary that the caller receives.
                if (_CRCData == null)
                {
                    _CRCData = new Dictionary<int, List<ulong>>();
                }
                int tableRows = 0;
                // The D<>'' filter keeps empty blobs out, so ByteArrayToList never gets a zero-length row from
                // this query.
                updateDb.TableData = updateDb.QueryData("Select * from " + _DatabasTable + " where D<>''");
                tableRows = updateDb.TableData.Tables[0].Rows.Count;
                if (tableRows > 0)
                {
                    for (int i = 0; i < tableRows; i++)
                    {
                        try
                        {
                            int vID = Convert.ToInt32(updateDb.TableData.Tables[0].Rows[i]["I"]);
                            if (!_CRCData.ContainsKey(vID))
                            {
                                _CRCData.Add(vID, ByteArrayToList((byte[])updateDb.TableData.Tables[0].Rows[i]["D"]));
                            }
                            else
                            {
                                // Concat then Distinct keeps the existing values first and appends
                                // only new ones: [1,2] merged with [2,3] gives [1,2,3].
                                _CRCData[vID] = _CRCData[vID].Concat(ByteArrayToList((byte[])updateDb.TableData.Tables[0].Rows[i]["D"])).Distinct().ToList();
                            }
                        }
                        catch (Exception ex)
                        {
                            logger.PC0(String.Format("InsertCRCIncUpdateSafe()|inner|{0}", ex.Message));
                        }
                    }
                }
                // Empties the dataset so the update rows do not stay in updateDb.TableData after
                // the merge.
                updateDb.TableData.Clear();
            }
            catch (Exception ex)
            {
                logger.PC0(String.Format("InsertCRCIncUpdateSafe()|{0}", ex.Message));
            }
        return result;
        }

        /// <summary>
        /// Same merge as InsertCRCIncUpdateSafe, plus every checksum the update adds for an id is removed from
        /// _CRCDataNoc for that id. A failed row sets result to false, but the loop goes on with
        /// the remaining rows.
        /// </summary>
        public bool InsertCRCIncUpdate(pee.pex.eDbType _DatabasTable, out string message, ref Dictionary<int, List<ulong>> _CRCData, ref Dictionary<int, List<ulong>> _CRCDataNoc)
        {
            bool result = true;
            message = string.Empty;
            try
            {
                if (_CRCData == null)
                {
                    _CRCData = new Dictionary<int, List<ulong>>();
                }

                if (_CRCDataNoc == null)
                {
                    _CRCDataNoc = new Dictionary<int, List<ulong>>();
                }
                int tableRows = 0;
                updateDb.TableData = updateDb.QueryData("Select * from " + _DatabasTable + " where D<>''");
                tableRows = updateDb.TableData.Tables[0].Rows.Count;
                if (tableRows > 0)
                {
                    for (int i = 0; i < tableRows; i++)
                    {
                        try
                        {
                            int vID = Convert.ToInt32(updateDb.TableData.Tables[0].Rows[i]["I"]);

                            // Except returns a distinct set, so this step also collapses
                            // duplicates in the Noc list: Noc [10,11,11] against an update of
                            // [11,12] becomes [10].
                            if (_CRCDataNoc.ContainsKey(vID))
                            {
                                _CRCDataNoc[vID] = _CRCDataNoc[vID].Except(ByteArrayToList((byte[])updateDb.TableData.Tables[0].Rows[i]["D"])).ToList();
                            }

                            if (!_CRCData.ContainsKey(vID))
                            {
                                _CRCData.Add(vID, ByteArrayToList((byte[])updateDb.TableData.Tables[0].Rows[i]["D"]));
                            }
                            else
                            {
                                _CRCData[vID] = _CRCData[vID].Concat(ByteArrayToList((byte[])updateDb.TableData.Tables[0].Rows[i]["D"])).Distinct().ToList();
                            }
                        }
                        catch (Exception ex)
                        {
                            logger.PC0(String.Format("InsertCRCIncUpdate()|inner|{0}", ex.Message));
                            result = false;
                            message = ex.ToString();
                        }
                    }
                }
                updateDb.TableData.Clear();
            }
            catch (Exception ex)
            {
                logger.PC0(String.Format("InsertCRCIncUpdate()|{0}", ex.Message));
                result = false;
                message = ex.ToString();
            }
            return result;
        }

        public void CommitDataInMainDbCrc(pee.pex.eDbType _DatabasTable, ref Dictionary<int, List<ulong>> _CRCData)
        {
            try
            {
                // An empty dictionary skips the work entirely, so the query below never runs with
                // an empty IN list.
                if (_CRCData.Count != 0)
                {
                    // UpdateDbConnection gets a new connection built from mainDb's connection
                    // string before FillUpdateDataSet and SaveUpdateDataSet use it.
                    mainDb.UpdateDbConnection = new System.Data.SQLite.SQLiteConnection(mainDb.ReadConnectionString());
                    // Only the ids being committed are loaded, so rows for other ids are not in
                    // the dataset and are not rewritten.
                    mainDb.FillUpdateDataSet("Select * from " + _DatabasTable + " where I in (" + string.Join(",", _CRCData.Keys.Select(x => x.ToString()).ToArray()) + ")");
                    Dictionary<int, List<ulong>> CRCReDoc = new Dictionary<int, List<ulong>>(mainDb.UpdateData.Tables[0].Rows.Count);
                    for (int vcnti = 0; vcnti < mainDb.UpdateData.Tables[0].Rows.Count; vcnti++)
                    {
                        try
                        {
                            // A row that fails to decode, such as a D that cannot be cast to
                            // byte[], is logged and left out of CRCReDoc.
                            CRCReDoc.Add(Convert.ToInt32(mainDb.UpdateData.Tables[0].Rows[vcnti]["I"]), ByteArrayToList((byte[])mainDb.UpdateData.Tables[0].Rows[vcnti]["D"]));
                        }
                        catch (Exception ex)
                        {
                            logger.PC0(string.Format("{0}|CommitDataInMainDbCrc()|Error:{1}", this, ex.Message));
                        }
                    }

                    byte[] databyte = null;
                    foreach (var data in _CRCData)
                    {
                        try
                        {
                            if (CRCReDoc.ContainsKey(data.Key))
                            {
                                 CRCReDoc[data.Key] = CRCReDoc[data.Key].Concat(data.Value).Distinct().ToList();
                            }
                            else
                            {
                                int k = 0;
                                CRCReDoc.Add(data.Key, data.Value);
                                System.Data.DataRow row = mainDb.UpdateData.Tables[0].NewRow();
                                // Each value takes 8 bytes via BitConverter, so 3 checksums become
                                // a 24-byte blob. ByteArrayToList reads the blob back in the same 8-byte
                                // steps.
                                databyte = new byte[data.Value.Count * 8];
                                // Convert.ToUInt64 on a ulong returns it unchanged. The bytes
                                // match what BitConverter.ToInt64 reads back in ByteArrayToList,
                                // and the (ulong) cast there keeps the bit pattern in an unchecked
                                // context, so values above long.MaxValue round-trip.
                                data.Value.ForEach(x => { System.Buffer.BlockCopy(BitConverter.GetBytes(Convert.ToUInt64(x)), 0, databyte, k, 8); k = k + 8;  });
                                // Columns are set by position, matching the [I], [D] order that
                                // RecreateTable creates.
                                row[0] = data.Key;
                                row[1] = databyte;
                                mainDb.UpdateData.Tables[0].Rows.Add(row);
                                databyte = null;
                            }
                        }
                        catch (Exception ex)
                        {
                            logger.PC0(string.Format("{0}|CommitDataInMainDbCrc()|Error:{1}", this, ex.Message));
                        }
                    }
                    int vcnt = 0;
                    // Rows are rewritten by position: the n-th entry enumerated from CRCReDoc goes
                    // to the n-th table row. New ids were added to the table and to CRCReDoc in
                    // the same pass, and their blob is written a second time here.
                    foreach (var PUAList in CRCReDoc)
                    {
                        try
                        {
                            int k = 0;
                            databyte = new byte[PUAList.Value.Count * 8];
                            PUAList.Value.ForEach(x => { System.Buffer.BlockCopy(BitConverter.GetBytes(Convert.ToUInt64(x)), 0, databyte, k, 8); k = k + 8; });
                            mainDb.UpdateData.Tables[0].Rows[vcnt]["I"] = PUAList.Key;
                            mainDb.UpdateData.Tables[0].Rows[vcnt]["D"] = databyte;
                            vcnt++;
                            databyte = null;
                        }
                        catch (Exception ex)
                        {
                            logger.PC0(string.Format("{0}|CommitDataInMainDbCrc()|Error:{1}", this, ex.Message));
                        }
                    }
                    mainDb.SaveUpdateDataSet();
                }
            }
            catch (Exception ex)
            {
                logger.PC0(string.Format("{0}|CommitDataInMainDbCrc()|{1}", this, ex.Message));
            }
        }
        /// <summary>
        /// String version of Aum. D holds comma-joined values, each passed through logger.WjZ on
        /// write and again by StringToListValue on read. An empty dictionary does nothing.
        /// </summary>
        public void CommitDataInMainDbString(pee.pex.eDbType _DatabasTable, ref Dictionary<int, List<string>> _StrData)
        {
            try
            {
                if (_StrData.Count != 0)
                {
                    mainDb.UpdateDbConnection = new System.Data.SQLite.SQLiteConnection(mainDb.ReadConnectionString());
                    mainDb.FillUpdateDataSet("Select * from " + _DatabasTable + " where I in (" + string.Join(",", _StrData.Keys.Select(x => x.ToString()).ToArray()) + ")");
                    Dictionary<int, List<string>> StrReDoc = new Dictionary<int, List<string>>(mainDb.UpdateData.Tables[0].Rows.Count);
                    for (int vcnti = 0; vcnti < mainDb.UpdateData.Tables[0].Rows.Count; vcnti++)
                    {
                        try
                        {                            
                            StrReDoc.Add(Convert.ToInt32(mainDb.UpdateData.Tables[0].Rows[vcnti]["I"]), StringToListValue(mainDb.UpdateData.Tables[0].Rows[vcnti]["D"].ToString()));
                        }
                        catch (Exception ex)
                        {
                            logger.PC0(String.Format("CommitDataInMainDbString()|{0}", ex.Message));
                        }
                    }
                    string DataValue = string.Empty;
                    foreach (var data in _StrData)
                    {
                        try
                        {
                            if (StrReDoc.ContainsKey(data.Key))
                            {
                                StrReDoc[data.Key] = StrReDoc[data.Key].Concat(data.Value).Distinct().ToList();
                            }
                            else
                            {
                                System.Data.DataRow row = mainDb.UpdateData.Tables[0].NewRow();
                                StrReDoc.Add(data.Key, data.Value);
                                DataValue = string.Join(",", data.Value.Select(x => logger.WjZ(x)).ToArray());                                
                                row[0] = data.Key;
                                row[1] = DataValue;
                                mainDb.UpdateData.Tables[0].Rows.Add(row);
                                DataValue = null;
                            }
                        }
                        catch (Exception ex)
                        {
                            logger.PC0(String.Format("CommitDataInMainDbString()|{0}", ex.Message));
                        }
                    }
                    int vcnt = 0;
                    // Same positional rewrite as the checksum version; each id's list is re-joined
                    // through WjZ, including the ids just added above.
                    foreach (var PUAList in StrReDoc)
                    {
                        try
                        {
                            DataValue = string.Join(",", PUAList.Value.Select(x => logger.WjZ(x)).ToArray());
                            mainDb.UpdateData.Tables[0].Rows[vcnt]["I"] = PUAList.Key;
                            mainDb.UpdateData.Tables[0].Rows[vcnt]["D"] = DataValue;
                            vcnt++;
                            DataValue = string.Empty;
                        }
                        catch (Exception ex)
                        {
                            logger.PC0(String.Format("CommitDataInMainDbString()|{0}", ex.Message));
                        }
                    }
                    mainDb.SaveUpdateDataSet();
                }
            }
            catch (Exception ex)
            {
                logger.PC0(String.Format("{0}|CommitDataInMainDbString()|Error:{1}", this, ex.Message));
            }
        }
        /// <summary>
        /// Text counterpart of InsertCRCIncUpdateSafe: each row's D is split by StringToListValue
        /// and merged into _StrData with duplicates dropped. A failing row is logged and sets
        /// result to false, while message stays empty.
        /// </summary>
        public bool InsertStringIncUpdateSafe(pee.pex.eDbType _DatabasTable, out string message, ref Dictionary<int, List<string>> _StrData)
        {
            bool result = true;
            message = string.Empty;
            try
            {
                if (_StrData == null)
                {
                    _StrData = new Dictionary<int, List<string>>();
                }
                int tableRows = 0;
                updateDb.TableData = updateDb.QueryData("Select * from " + _DatabasTable + " where D<>''");
                tableRows = updateDb.TableData.Tables[0].Rows.Count;
                if (tableRows > 0)
                {
                    for (int i = 0; i < tableRows; i++)
                    {
                        try
                        {
                            int vID = Convert.ToInt32(updateDb.TableData.Tables[0].Rows[i]["I"]);
                            if (_StrData.ContainsKey(vID))
                            {
                                _StrData[vID] = _StrData[vID].Concat(StringToListValue(updateDb.TableData.Tables[0].Rows[i]["D"].ToString())).Distinct().ToList();
                            }
                            else
                            {
                                _StrData.Add(vID, StringToListValue(updateDb.TableData.Tables[0].Rows[i]["D"].ToString()));
                            }
                        }
                        catch (Exception ex)
                        {
                            logger.PC0(string.Format("InsertStringIncUpdateSafe()|inner|{0}", ex.Message));
                            result = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.PC0(string.Format("InsertStringIncUpdateSafe()|inner|{0}", ex.Message));
                result = false;
            }
            return result;
        }

        /// <summary>
        /// String counterpart of InsertCRCIncUpdate. Values the update adds for an id are removed from that id's
        /// _StrDataNoc list, then merged into _StrData.
        /// </summary>
        public bool InsertStringIncUpdate(pee.pex.eDbType _DatabasTable, out string message, ref Dictionary<int, List<string>> _StrData, ref Dictionary<int, List<string>> _StrDataNoc)
        {
            bool result = true;
            message = string.Empty;
            try
            {
                if (_StrData == null)
                {
                    _StrData = new Dictionary<int, List<string>>();
                }

                if (_StrDataNoc == null)
                {
                    _StrDataNoc = new Dictionary<int, List<string>>();
                }

                int tableRows = 0;
                updateDb.TableData = updateDb.QueryData("Select * from " + _DatabasTable + " where D<>''");
                tableRows = updateDb.TableData.Tables[0].Rows.Count;
                if (tableRows > 0)
                {
                    for (int i = 0; i < tableRows; i++)
                    {
                        try
                        {
                            int vID = Convert.ToInt32(updateDb.TableData.Tables[0].Rows[i]["I"]);

                            if (_StrDataNoc.ContainsKey(vID))
                            {
                                _StrDataNoc[vID] = _StrDataNoc[vID].Except(StringToListValue(updateDb.TableData.Tables[0].Rows[i]["D"].ToString())).ToList();
                            }

                            if (_StrData.ContainsKey(vID))
                            {
                                _StrData[vID] = _StrData[vID].Concat(StringToListValue(updateDb.TableData.Tables[0].Rows[i]["D"].ToString())).Distinct().ToList();
                            }
                            else
                            {
                                _StrData.Add(vID, StringToListValue(updateDb.TableData.Tables[0].Rows[i]["D"].ToString()));
                            }
                        }
                        catch (Exception ex)
                        {
                            logger.PC0(string.Format("InsertStringIncUpdate()|inner|{0}", ex.Message));
 
                            result = false;
                        }
                    }
                } 
            }
            catch (Exception ex)
            {
                logger.PC0(string.Format("InsertStringIncUpdate()|{0}", ex.Message));
                
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Fills _CRCData from mainDb's non-empty rows, one decoded blob per id. Dictionary.Add
        /// throws on a key already present, so an id the caller put in the dictionary beforehand
        /// keeps its list, and that row is only logged.
        /// </summary>
        public void LoadSafeTableDataCRC(pee.pex.eDbType _DatabasTable, ref Dictionary<int, List<ulong>> _CRCData)
        {
            try
            {
                if (_CRCData == null)
                {
                    _CRCData = new Dictionary<int, List<ulong>>();
                }
                int tableRows = 0;
                mainDb.TableData = mainDb.QueryData("Select * from " + _DatabasTable + " where D<>''");                
                tableRows = mainDb.TableData.Tables[0].Rows.Count;
                for (int i = 0; i < tableRows; i++)
                {
                    try
                    {
                        _CRCData.Add(Convert.ToInt32(mainDb.TableData.Tables[0].Rows[i]["I"]), ByteArrayToList((byte[])mainDb.TableData.Tables[0].Rows[i]["D"]));
                    }
                    catch (Exception ex)
                    {
                        logger.PC0(string.Format("LoadSafeTableDataCRC()|inner|{0}", ex.Message));
                    }
                }
            }
            catch (Exception ex)
            {
                logger.PC0(string.Format("LoadSafeTableDataCRC(){0}", ex.Message));
            }
           
        }
        /// <summary>
        /// Generic form of the two loaders. T chooses the decoder: ulong reads D as a checksum
        /// blob, and any other T reads it as comma-joined text.
        /// </summary>
        public void LoadSafeTableData<T>(pee.pex.eDbType _DatabasTable, ref Dictionary<int, List<T>> _StrData)
        {
            try
            {
                if (_StrData == null)
                {
                    _StrData = new Dictionary<int, List<T>>();
                }
                int tableRows = 0;
                mainDb.TableData = mainDb.QueryData("Select * from " + _DatabasTable + " where D<>''");
                tableRows = mainDb.TableData.Tables[0].Rows.Count;      
                for (int i = 0; i < tableRows; i++)
                {
                    try
                    {
                        List<T> vData = null;
                        if (typeof(T) == typeof(ulong))
                        {
                            // Convert.ChangeType returns a value that is not IConvertible
                            // unchanged only when it already has the target type. This works for T
                            // = ulong here and for T = string on the text path; any other T makes
                            // every row throw and be logged, so those ids never reach the
                            // dictionary.
                            vData = (List<T>)Convert.ChangeType(ByteArrayToList((byte[])mainDb.TableData.Tables[0].Rows[i]["D"]), typeof(List<T>));
                        }
                        else
                        {
                            vData = (List<T>)Convert.ChangeType(StringToListValue(mainDb.TableData.Tables[0].Rows[i]["D"].ToString()), typeof(List<T>));
                        }
                        _StrData.Add(Convert.ToInt32(mainDb.TableData.Tables[0].Rows[i]["I"]), vData);
                    }
                    catch (Exception ex)
                    {
                        logger.PC0(string.Format("LoadSafeTableDataString()|inner|{0}", ex.Message));
                    }
                }
            }
            catch (Exception ex)
            {
                logger.PC0(string.Format("LoadSafeTableDataString()|{0}", ex.Message));
            }
        }
        /// <summary>
        /// Same result as LoadSafeTableData&lt;string&gt;: text rows are split by
        /// StringToListValue, and ids already in _StrData are logged and skipped.
        /// </summary>
        public void LoadSafeTableDataString(pee.pex.eDbType _DatabasTable, ref Dictionary<int, List<string>> _StrData)
        {
            try
            {
                if (_StrData == null)
                {
                    _StrData = new Dictionary<int, List<string>>();
                }
                int tableRows = 0;
                mainDb.TableData = mainDb.QueryData("Select * from " + _DatabasTable + " where D<>''");
                tableRows = mainDb.TableData.Tables[0].Rows.Count;
                for (int i = 0; i < tableRows; i++)
                {
                    try
                    {
                        _StrData.Add(Convert.ToInt32(mainDb.TableData.Tables[0].Rows[i]["I"]), StringToListValue(mainDb.TableData.Tables[0].Rows[i]["D"].ToString()));
                    }
                    catch (Exception ex)
                    {
                        logger.PC0(string.Format("LoadSafeTableDataString()|inner|{0}", ex.Message));
                    }
                }
            }
            catch (Exception ex)
            {
                logger.PC0(string.Format("LoadSafeTableDataString()|{0}", ex.Message));
            }
        }

        /// <summary>
        /// Copies every row of the update's table into mainDb, replacing stored rows that share an
        /// id. It builds the new rows, deletes the matching ids, then merges and saves. Unlike the
        /// other methods, it reads all rows with no D filter and copies the columns A, L, C, N and
        /// I.
        /// </summary>
        public bool InsertSpywareMaster(pee.pex.eDbType _DatabasTable, out string message)
        {
            bool result = true;
            message = string.Empty;
            try
            {               
                updateDb.TableData = updateDb.QueryData("Select * from " + _DatabasTable);
                List<int> vSpyRecord = new List<int>(updateDb.TableData.Tables[0].Rows.Count);
                // The I=0 query yields a table with mainDb's schema to add rows to; it holds only
                // stored rows whose id is 0, if there are any.
                mainDb.TableData = mainDb.QueryData("Select * from " + _DatabasTable + " where I=0");
                for (int vCnt = 0; vCnt < updateDb.TableData.Tables[0].Rows.Count; vCnt++)
                {
                    try
                    {
                        vSpyRecord.Add(Convert.ToInt32(updateDb.TableData.Tables[0].Rows[vCnt]["I"]));
                        // Values go into row[0] to row[4] by position, so mainDb's table must list
                        // its columns in the order A, L, C, N, I.
                        System.Data.DataRow row = mainDb.TableData.Tables[0].NewRow();
                        row[0] = updateDb.TableData.Tables[0].Rows[vCnt]["A"];
                        row[1] = updateDb.TableData.Tables[0].Rows[vCnt]["L"];
                        row[2] = updateDb.TableData.Tables[0].Rows[vCnt]["C"];
                        row[3] = updateDb.TableData.Tables[0].Rows[vCnt]["N"];
                        row[4] = updateDb.TableData.Tables[0].Rows[vCnt]["I"];
                        mainDb.TableData.Tables[0].Rows.Add(row);
                    }
                    catch (Exception ex)
                    {
                        logger.PC0(string.Format("InsertSpywareMaster()|inner|{0}", ex.Message));
                        message = ex.ToString();
                    }
                }
                // Ids are collected from the update rows, so the delete removes exactly the stored
                // rows the update supplies again.
                mainDb.RunNonQuery("Delete from " + _DatabasTable + " where I in (" + string.Join(",", vSpyRecord.Select(x => x.ToString()).ToArray()) + ")");
                mainDb.UpdateDbConnection = new System.Data.SQLite.SQLiteConnection(mainDb.ReadConnectionString());
                mainDb.FillUpdateDataSet("Select * from " + _DatabasTable + " where I=0");
                // Merge carries the new rows from TableData into the dataset that
                // SaveUpdateDataSet writes.
                mainDb.UpdateData.Merge(mainDb.TableData);
                mainDb.SaveUpdateDataSet();
            }
            catch (Exception ex)
            {
                logger.PC0(string.Format("InsertSpywareMaster()|{0}", ex.Message));
                result = false;
                message = ex.ToString();
            }
            return result;
        }
        /// <summary>
        /// Appends one DatabaseDetails row to mainDb, taken from the first row of the update's
        /// table; other rows are ignored. An update table with no rows throws at Rows[0], which is
        /// logged and gives false with the exception text in message.
        /// </summary>
        public bool CopyDatabaseDetails(out string message)
        {
            bool result = false;
            try
            {               
                // The cast makes databaseDate arrive as text, which is then placed in a quoted SQL
                // literal.
                updateDb.TableData = updateDb.QueryData("Select cast(databaseDate as varchar) as  databasedate,Version from DatabaseDetails");
                logger.PC0(updateDb.TableData.Tables[0].Rows.Count.ToString());
                logger.PC0(updateDb.TableData.Tables[0].Rows[0]["databasedate"].ToString());
                int vVersion = Convert.ToInt32(updateDb.TableData.Tables[0].Rows[0]["Version"]);
                // Single quotes in the date are doubled so they stay inside the string literal;
                // Version goes in unquoted as an int.
                mainDb.RunNonQuery("Insert into DataBaseDetails values ('" + updateDb.TableData.Tables[0].Rows[0]["databasedate"].ToString().Replace("'", "''") + "'," + vVersion + ")");
                result = true;
                message = "";
            }
            catch (Exception ex)
            {
                logger.PC0(string.Format("InsertDatabaseDetail()|inner|{0}", ex.Message));
                message = ex.ToString();
            }
            return result;
        }
        /// <summary>
        /// Decodes a blob into 8-byte values, reading each one with BitConverter.ToInt64 at offsets
        /// 0, 8, 16 and so on. A length that is not a multiple of 8 makes the last read throw: a
        /// 20-byte blob yields 2 values, then the error is logged and those 2 are returned. A null
        /// array throws at PUA.Length before the try and reaches the caller.
        /// </summary>
        public static List<ulong> ByteArrayToList(byte[] PUA)
        {
            wCA.pCB logger = new wCA.pCB();
            List<ulong> vCRCInfo = new List<ulong>(PUA.Length / 8);
            
            try
            {
                for (int vUA = 0; vUA < PUA.Length; vUA = vUA + 8)
                {
                    vCRCInfo.Add((ulong)BitConverter.ToInt64(PUA, vUA));
                }
            }
            catch(Exception ex)
            {
                logger.PC0(string.Format("ByteArrayToList<T>()|inner|{0}", ex.Message));
            }
            return vCRCInfo;
        }
        /// <summary>
        /// Decodes like ByteArrayToList into T. Under BEST_APPLICATION_PERFORMANCE it builds a HashSet, so
        /// duplicates collapse and there is no order. Otherwise it builds a sorted List that keeps
        /// duplicates. On a failure it returns whatever was added before the error.
        /// </summary>
        public static ICollection<T> GenByteArrayToList<T>(byte[] PUA)
        {
            wCA.pCB logger = new wCA.pCB();
            ICollection<T> vlist = null;
            try
            {
                if (wkC.gk2.LoadConfiguration == pee.pex.eLoadConfiguration.BEST_APPLICATION_PERFORMANCE)
                {
                    vlist = (ICollection<T>)new HashSet<T>();
                }
                else
                {
                    // On this path a null PUA throws inside the constructor, so null is returned;
                    // on the HashSet path the empty set is returned instead.
                    vlist = new List<T>(PUA.Length / 8);
                }
                
                for (int vUA = 0; vUA < PUA.Length; vUA = vUA + 8)
                {
                    vlist.Add((T)Convert.ChangeType((ulong)BitConverter.ToInt64(PUA, vUA), typeof(T)));
                }
                if(vlist.GetType() == typeof(List<T>))
                {
                    (vlist as List<T>).Sort();                   
                }
            }
            catch(Exception ex)
            {
                logger.PC0(string.Format("GenByteArrayToList<T>()|inner|{0}", ex.Message)); 
            }
            return vlist;
        }
        /// <summary>
        /// Splits on every comma and passes each part through logger.WjZ, keeping order and
        /// duplicates. A comma has no special meaning in a regular expression, so Regex.Split here
        /// acts as a plain comma split. A null string makes the split throw, which is logged, and
        /// an empty list is returned.
        /// </summary>
        public List<string> StringToListValue(string pString)
        {
            List<string> vTempList = new List<string>();
            try
            {                
                // All serves only to run the lambda over every part; the lambda always returns
                // true, so no part is skipped.
                System.Text.RegularExpressions.Regex.Split(pString, ",").All( s => { vTempList.Add(logger.WjZ(s.ToString())); return true;});

            }
            catch (Exception ex)
            {
                logger.PC0(string.Format("StringToListValue()|{0}", ex.Message));
            }
            return vTempList;
        }

        /// <summary>
        /// Text counterpart of GenByteArrayToList: a HashSet or a sorted List, chosen by the same setting. A part
        /// that cannot convert to T stops the split and is logged, and the partial collection is
        /// returned.
        /// </summary>
        public static ICollection<T>StringToList<T>(string pString)
        {
            wCA.pCB logger = new wCA.pCB();
            ICollection<T> vDataList = null;
            try
            {
                if (wkC.gk2.LoadConfiguration == pee.pex.eLoadConfiguration.BEST_APPLICATION_PERFORMANCE)
                {
                    vDataList = new HashSet<T>();
                }
                else
                {
                    vDataList = new List<T>();
                }

                // Each part goes through WjZ before Convert.ChangeType, so the conversion sees the
                // transformed text.
                System.Text.RegularExpressions.Regex.Split(pString, ",").All(s => { vDataList.Add((T)Convert.ChangeType(logger.WjZ(s), typeof(T))); return true; });                

                if (vDataList.GetType() == typeof(List<T>))
                {
                    (vDataList as List<T>).Sort();                
                }
            }
            catch (Exception ex)
            {
                logger.PC0(string.Format("StringToList<T>()|{0}",ex.Message));
            }
            return vDataList;
        }
        /// <summary>
        /// Runs only if the update has the addon safelist table with a nonzero addonid result. It
        /// clears that table in the database at UpdatePath, then copies the update's rows into it
        /// through an attached database.
        /// </summary>
        public bool InsertDatabaseDetail(string UpdatePath)
        {
            bool result = false;
            try
            {               
                // The table name comes from GetExeName on the enum value, not from the enum's own
                // name, which the other methods put into their SQL.
                if (updateDb.TableExists(EnumAttributeReading.EnumAttributeReader.GetExeName((Enum)pee.pex.eDbType.AddonSafelist)))
                {
                    if (updateDb.CountRows(EnumAttributeReading.EnumAttributeReader.GetExeName((Enum)pee.pex.eDbType.AddonSafelist), "addonid") != 0)
                    {
                        e0m.W01 addonDb = new e0m.W01();
                        string vConnString = String.Format("data source={0};Version=3;New=False;Compress=True;", UpdatePath);
                        addonDb = new e0m.W01(vConnString);
                        addonDb.RunNonQuery(String.Format("delete from {0}", EnumAttributeReading.EnumAttributeReader.GetExeName((Enum)pee.pex.eDbType.AddonSafelist)));                        
                        // The command text attaches the file at UpdatePath as [Update] and inserts
                        // into its table from the unqualified table of updateDb's own database.
                        updateDb.RunNonQuery(String.Format("attach database '{0}' as [Update];Insert into [Update].{1} select * from {1}", UpdatePath, EnumAttributeReading.EnumAttributeReader.GetExeName((Enum)pee.pex.eDbType.AddonSafelist)));
                    }
                }
                // Reaching this line gives true, including when the table is missing or has no
                // addonid rows and nothing was copied.
                result = true;
            }
            catch (Exception ex)
            {
                logger.PC0(string.Format("InsertDatabaseDetail()|inner|{0}", ex.Message));
            }
            return result;
        }

        /// <summary>
        /// Drops and recreates a table in mainDb with the two-column shape the other methods read
        /// and write: [I] as integer primary key, and [D] as varchar when T is string or blob for
        /// any other T. Any exception gives false without logging.
        /// </summary>
        public bool RecreateTable<T>(pee.pex.eDbType _TableName)
        {
            bool result = false;
            try
            {
                if (mainDb.TableExists(_TableName.ToString()))
                {
                    mainDb.RunNonQuery(string.Format("drop table if exists {0}", _TableName.ToString()));
                }
                mainDb.RunNonQuery(string.Format("create table {0} ( [I] integer PRIMARY KEY, [D] {1} )", _TableName.ToString(), (typeof(T) == typeof(string)) ? "varchar" : "blob"));
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

    }
}
