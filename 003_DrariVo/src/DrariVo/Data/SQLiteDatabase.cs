/*
 * Wraps a System.Data.SQLite connection with helpers that build connection strings, fill DataSets,
 * return scalar counts or strings, and run parameterized statements. Most scalar and non-query
 * helpers close the connection if it is open, reopen it, execute, and close it again, so each call
 * stands on its own; getSingleRow instead leaves the connection open for the reader it returns.
 * The command, dataAdapter and resultData fields are shared and overwritten by each call, so a
 * DataSet held in resultData is replaced by the next query. A separate group of mapping fields
 * supports a fill-then-save cycle: setDataAdpater fills mappingDataSet, and Committ_DB_Connection
 * writes its changes back inside a transaction. Many methods log errors through logger and return
 * a default value, while others let exceptions reach the caller.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace DrariVo.Data
{
    public class SQLiteDatabase
    {
        /// <summary>
        /// The byte codes in the paramType and pType arrays follow these values: 1 binds a string,
        /// 2 a number, 3 a date-time. The methods compare against the literals 1, 2 and 3, and a
        /// code outside them adds no parameter for that entry.
        /// </summary>
        public enum DataType
        {
            String = 1,
            Number = 2,
            DateTime = 3
        }
        /// <summary>
        /// The connection used by every query helper except the mapping pair. The constructors and
        /// _SqliteConn replace it, and ReCreateConnection rewrites its connection string.
        /// </summary>
        private SQLiteConnection sqliteConnection = new SQLiteConnection();
        /// <summary>
        /// Reassigned by nearly every query method, so it only ever holds the command of the latest
        /// call.
        /// </summary>
        private SQLiteCommand command = new SQLiteCommand();
        private SQLiteCommand spareCommand = new SQLiteCommand();
        /// <summary>
        /// Replaced at the start of getDataSet, getData, getCountRows and MaxValue. getCountRows
        /// and MaxValue clear it before they return, so it holds no rows after those calls.
        /// </summary>
        public DataSet resultData;
        private SQLiteDataAdapter dataAdapter = new SQLiteDataAdapter();
        /// <summary>
        /// Floor applied by MaxValue: a column maximum of 42 is returned as 100000, while 250000 is
        /// returned unchanged.
        /// </summary>
        public uint minimumMaxValue = 100000u;
        /// <summary>
        /// Only the parameterless constructor assigns dbVersion and dbPassword. They are passed on
        /// to the six-argument overloads.
        /// </summary>
        private string dbVersion;
        private string dbPassword;
        /// <summary>
        /// Defaults used by the overloads that take no pooling or enlist arguments. The string
        /// constructor never sets them, so they stay false there.
        /// </summary>
        private bool connectionPooling;
        private bool enlistTransaction;
        /// <summary>
        /// A second connection used only by setDataAdpater and Committ_DB_Connection. This class
        /// never assigns its connection string, so the caller must set it before either method
        /// runs.
        /// </summary>
        public SQLiteConnection mappingConnection = new SQLiteConnection();
        public SQLiteCommand mappingCommand = null;
        public SQLiteCommandBuilder mappingCommandBuilder = null;
        public SQLiteDataAdapter mappingAdapter = null;
        public DataSet mappingDataSet = null;
        /// <summary>
        /// Error text from the catch blocks goes to logger.APH.
        /// </summary>
        private pXU.mXv logger = new pXU.mXv();

        /// <summary>
        /// Runs once, before the first use of the type.
        /// </summary>
        static SQLiteDatabase()
        {
            hECL.BECh.uEC7();
        }

        /// <summary>
        /// Starts with an empty connection string, so a ReCreateConnection overload or
        /// connectionString must set a database before any query. Pooling and enlist default to
        /// true here.
        /// </summary>
        public SQLiteDatabase()
        {
            IEJ6.jEJB.PE0K();
            dbVersion = hECL.BECh.EECs(-266048011 ^ -265968645);
            dbPassword = hECL.BECh.EECs(unchecked(-934661261 - -1876099894) ^ 941398585);
            connectionPooling = true;
            enlistTransaction = true;
            string conn = "";
            sqliteConnection = new SQLiteConnection(conn);
        }
        /// <summary>
        /// Leaves dbVersion and dbPassword null and the pooling and enlist flags false, and the
        /// short ReCreateConnection and GetConnectionString overloads use those values.
        /// </summary>
        public SQLiteDatabase(string conn)
        {
            IEJ6.jEJB.PE0K();
            sqliteConnection = new SQLiteConnection(conn);
        }

        /// <summary>
        /// Reads and writes the string of the current sqliteConnection instance, so it follows any
        /// instance set through _SqliteConn.
        /// </summary>
        public string connectionString
        {
            get
            {
                return sqliteConnection.ConnectionString;
            }
            set
            {
                sqliteConnection.ConnectionString = value;
            }
        }

        /// <summary>
        /// Swaps the instance used by all query helpers. The previous connection is not closed
        /// here.
        /// </summary>
        public SQLiteConnection _SqliteConn
        {
            get
            {
                return sqliteConnection;
            }
            set
            {
                sqliteConnection = value;
            }
        }

        public bool ConnectionPooling
        {
            get
            {
                return connectionPooling;
            }
            set
            {
                connectionPooling = value;
            }
        }

        public bool Enlist
        {
            get
            {
                return enlistTransaction;
            }
            set
            {
                enlistTransaction = value;
            }
        }

        /// <summary>
        /// Treats databasePath as a file name inside the directory IOR.FOu.yA0.
        /// </summary>
        public void ReCreateConnection(string databasePath, bool connectionPool, bool enlist)
        {
            ReCreateConnection(IOR.FOu.yA0, databasePath, connectionPool, enlist, dbVersion, dbPassword);
        }

        public void ReCreateConnection(string path, string dbFile, bool connectionPool, bool enlist)
        {
            ReCreateConnection(path, dbFile, connectionPool, enlist, dbVersion, dbPassword);
        }

        public void ReCreateConnection(string path, string dbFile)
        {
            ReCreateConnection(path, dbFile, connectionPooling, enlistTransaction, dbVersion, dbPassword);
        }

        /// <summary>
        /// Splits at the last backslash. For example, "C:\db\app.db" becomes directory "C:\db" and
        /// file "app.db". A name with no backslash is placed in IOR.FOu.yA0. Only '\' is checked,
        /// and a null argument throws before any connection change.
        /// </summary>
        public void ReCreateConnection(string file)
        {
            string path = string.Empty, dbFile = path; path = string.Empty;
            if (file.Contains("\\"))
            {
                path = file.Substring(0, file.LastIndexOf("\\"));
                dbFile = file.Substring(file.LastIndexOf("\\") + 1);
            }
            else
            {
                path = IOR.FOu.yA0;
                dbFile = file;
            }
            ReCreateConnection(path, dbFile, connectionPooling, enlistTransaction, dbVersion, dbPassword);
        }

        /// <summary>
        /// Formats the string that every other overload ends in. For example, path "C:\db", dbFile
        /// "app.db", enlist true and pool false give "Data Source=C:\db\app.db; New=True;
        /// Pooling=False; version=3". The enlist flag fills the New= key, and the booleans are
        /// written as True or False.
        /// </summary>
        public void ReCreateConnection(string path, string dbFile, bool connectionPool, bool enlist, string ver, string pass)
        {
            string conStr = string.Format("Data Source={0}; New={1}; Pooling={2}; version=3", System.IO.Path.Combine(path, dbFile), enlist, connectionPool);
            if (sqliteConnection == null)
                sqliteConnection = new SQLiteConnection(conStr);
            else
            {
                // An open connection is closed before its string changes, so the next query that
                // opens it uses the new file.
                if (sqliteConnection.State == ConnectionState.Open)
                    sqliteConnection.Close();
                sqliteConnection.ConnectionString = conStr;
            }
        }

        /// <summary>
        /// The GetConnectionString overloads mirror the ReCreateConnection overloads one for one
        /// but only return the text and leave sqliteConnection untouched. Both format strings must
        /// be kept identical.
        /// </summary>
        public string GetConnectionString(string databasePath, bool connectionPool, bool enlist)
        {
            string conStr = GetConnectionString(IOR.FOu.yA0, databasePath, connectionPool, enlist, dbVersion, dbPassword);
            return conStr;
        }

        public string GetConnectionString(string path, string dbFile, bool connectionPool, bool enlist)
        {
            string conStr = GetConnectionString(path, dbFile, connectionPool, enlist, dbVersion, dbPassword);
            return conStr;
        }

        public string GetConnectionString(string path, string dbFile)
        {
            string conStr = GetConnectionString(path, dbFile, connectionPooling, enlistTransaction, dbVersion, dbPassword);
            return conStr;
        }

        /// <summary>
        /// Splits the path the same way as ReCreateConnection(string): at the last backslash, or
        /// into IOR.FOu.yA0 when no backslash is present.
        /// </summary>
        public string GetConnectionString(string file)
        {
            string path = string.Empty, dbFile = path; path = string.Empty;
            if (file.Contains("\\"))
            {
                path = file.Substring(0, file.LastIndexOf("\\"));
                dbFile = file.Substring(file.LastIndexOf("\\") + 1);
            }
            else
            {
                path = IOR.FOu.yA0;
                dbFile = file;
            }
            string conStr = GetConnectionString(path, dbFile, connectionPooling, enlistTransaction, dbVersion, dbPassword);
            return conStr;
        }

        public string GetConnectionString(string path, string dbFile, bool connectionPool, bool enlist, string ver, string pass)
        {
            string conStr = string.Format("Data Source={0}; New={1}; Pooling={2}; version=3", System.IO.Path.Combine(path, dbFile), enlist, connectionPool);
            return conStr;
        }

        /// <summary>
        /// Each call replaces all four mapping objects. The command builder lets
        /// mappingAdapter.Update produce insert, update and delete commands from the select, and
        /// Fill opens and closes mappingConnection itself when it is closed. If the call fails, the
        /// message is logged and mappingDataSet can be left with no tables.
        /// </summary>
        public void setDataAdpater(string sql)
        {
            try
            {
                mappingDataSet = new DataSet(); mappingCommand = new SQLiteCommand(sql, mappingConnection);
                mappingAdapter = new SQLiteDataAdapter(mappingCommand);
                mappingCommandBuilder = new SQLiteCommandBuilder(mappingAdapter);
                mappingAdapter.Fill(mappingDataSet);
            }
            catch (Exception ex)
            {
                logger.APH(hECL.BECh.EECs(~-2067873774 ^ 2067853555) + ex.Message);
            }
        }

        /// <summary>
        /// Fills the mapping fields of mDB, not of this instance. The table name and the type value
        /// come from hECL.BECh.EECs and are placed into the text by string.Format.
        /// </summary>
        public void ColumMapping_Master_Tran(SQLiteDatabase mDB)
        {
            mDB.setDataAdpater(string.Format("Select SQL From {0} Where type = '{1}'", hECL.BECh.EECs(-918912688 ^ -918895828), hECL.BECh.EECs(unchecked(310109674 + 723481454) ^ 1033541272)));
        }

        /// <summary>
        /// Same as ColumMapping_Master_Tran, with a different table name and type value, and it
        /// also acts on mDB.
        /// </summary>
        public void ColumMapping_MX_Tran(SQLiteDatabase mDB)
        {
            mDB.setDataAdpater(string.Format("Select SQL from {0} where type = '{1}'", hECL.BECh.EECs(400957237 >> 3 ^ 50102350), hECL.BECh.EECs(~-840260243 ^ 840209746)));
        }

        /// <summary>
        /// Returns false, without opening the connection, when setDataAdpater has not produced a
        /// DataSet or its first table has no rows. A DataSet with no tables makes Tables[0] throw,
        /// and the catch logs it and returns false.
        /// </summary>
        public bool Committ_DB_Connection()
        {
            bool mA = false;
            try
            {
                if (mappingDataSet == null) return false;
                if (mappingDataSet.Tables[0].Rows.Count == 0) return false;
                mappingConnection.Open();
                // Update sends the table's row changes through the builder-generated commands. If
                // Update throws, the transaction is disposed without Commit, so the changes are
                // rolled back.
                SQLiteTransaction myTrans = mappingConnection.BeginTransaction();
                try
                {
                    mappingAdapter.Update(mappingDataSet.Tables[0]);
                    myTrans.Commit();
                    // The DataSet is disposed only after a successful commit, but the field still
                    // refers to it afterward.
                    mappingDataSet.Dispose();
                    mA = true;
                }
                finally
                {
                    if (myTrans != null)
                        myTrans.Dispose();
                }
                // This Close is reached only when Update and Commit succeed. On an exception,
                // the catch block closes the connection.
                mappingConnection.Close();
            }
            catch (Exception ex)
            {
                logger.APH(hECL.BECh.EECs(~-2067873774 ^ 2067853345) + ex.Message);
                if (mappingConnection.State == ConnectionState.Open)
                    mappingConnection.Close();
            }
            return mA;
        }

        /// <summary>
        /// Fill opens and closes the connection itself when it is closed. On failure the exception
        /// is logged along with the SQL text, and the empty or partly filled DataSet is returned,
        /// never null.
        /// </summary>
        public DataSet getDataSet(string sqlCom)
        {
            resultData = new DataSet();
            try
            {
                resultData.Clear();
                SQLiteDataAdapter da = new SQLiteDataAdapter();
                command = new SQLiteCommand(sqlCom, sqliteConnection);
                da = new SQLiteDataAdapter(command);
                da.Fill(resultData); command.Dispose();
                return resultData;
            }
            catch (Exception ex)
            {
                logger.APH(string.Format(hECL.BECh.EECs(-1269234395 ^ -1269246705), sqlCom, ex));
                return resultData;
            }
        }

        /// <summary>
        /// Opens the connection only when it is Closed and leaves it open for the returned reader,
        /// which the caller must read and dispose. Most other helpers close an open connection
        /// before running, so the reader must be finished before calling them. Returns null on
        /// failure.
        /// </summary>
        public SQLiteDataReader getSingleRow(string sqlComm)
        {
            SQLiteDataReader sdr = null;
            try
            {
                command = new SQLiteCommand(sqlComm, sqliteConnection);
                if (sqliteConnection.State == ConnectionState.Closed)
                    sqliteConnection.Open();
                sdr = command.ExecuteReader();
                return sdr;
            }
            catch (Exception ex)
            {
                logger.APH(string.Format(hECL.BECh.EECs(-1051235386 ^ -1051280570), sqlComm, ex));
                return sdr;
            }
        }

        /// <summary>
        /// Runs sqlcom and trans as one batch joined by "; ". When the three arrays differ in
        /// length, an empty DataSet is returned without running anything. Each name gets an "@"
        /// prefix.
        /// </summary>
        public DataSet getData(string sqlcom, string trans, string[] parameters, byte[] paramType, string[] paramValue)
        {
            resultData = new DataSet();
            resultData.Clear();
            string strSql = "";
            try
            {
                if (parameters.Length == paramType.Length && paramType.Length == paramValue.Length)
                {
                    strSql = sqlcom + "; " + trans;
                    command = new SQLiteCommand(strSql, sqliteConnection);
                    for (byte x = 0; x < paramValue.Length; x++)
                    {
                        if (paramType[x] == 1)
                        {
                            command.Parameters.Add("@" + parameters[x], DbType.AnsiStringFixedLength, 4000).Value = Convert.ToString(paramValue[x]);
                        }
                        else
                            if (paramType[x] == 2)
                            {
                                // Bound as Double, but the text goes through Convert.ToInt32, so a
                                // value such as "1.5" throws FormatException, which is logged, and
                                // an empty DataSet is returned.
                                command.Parameters.Add("@" + parameters[x], DbType.Double).Value = Convert.ToInt32(paramValue[x]);
                            }
                            else
                                if (paramType[x] == 3)
                                {
                                    command.Parameters.Add("@" + parameters[x], DbType.DateTime).Value = Convert.ToDateTime(paramValue[x]);
                                }
                    }
                    dataAdapter = new SQLiteDataAdapter(command);
                    dataAdapter.Fill(resultData);
                    return resultData;
                }
                return resultData;
            }
            catch (Exception ex)
            {
                logger.APH(string.Format(hECL.BECh.EECs(-1422680504 ^ -1422766414), sqlcom, trans, ex));
                return resultData;
            }
        }

        /// <summary>
        /// Builds "Select Count (*) ADC from &lt;table&gt; Where &lt;where&gt;", so where must be a
        /// non-empty condition. There is no catch here, so SQL errors reach the caller. Fill opens
        /// and closes the connection itself.
        /// </summary>
        public uint getCountRows(string where, string tableName)
        {
            resultData = new DataSet();
            string strCommand = "";
            uint count = 0;
            strCommand = "Select Count (*) ADC from " + tableName + " Where " + where;
            SQLiteCommand cmd = new SQLiteCommand(strCommand, sqliteConnection);
            SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
            da.Fill(resultData);
            if (resultData.Tables[0].Rows.Count > 0)
            {
                count = Convert.ToUInt32(resultData.Tables[0].Rows[0]["ADC"]);
            }
            // Clearing the DataSet means resultData holds no rows after this call, and only the
            // returned count carries the result.
            resultData.Clear();
            return count;
        }

        /// <summary>
        /// The having text is appended after the WHERE clause with a space. A null having counts as
        /// non-empty and adds only the space. ExecuteScalar returns null when no row comes back,
        /// for example a grouped query with no matching groups, and Convert.ToUInt32(null) gives 0.
        /// Exceptions are not caught.
        /// </summary>
        public uint getCountStatement(string where, string tableName, string having)
        {
            string strcommand = "";
            uint mreturn = 0u;
            strcommand = "Select Count (*) from " + tableName + " Where " + where;
            if (having != string.Empty)
            {
                strcommand = strcommand + " " + having;
            }
            command = new SQLiteCommand(strcommand, sqliteConnection);
            if (sqliteConnection.State == ConnectionState.Open)
                sqliteConnection.Close();
            sqliteConnection.Open();
            mreturn = Convert.ToUInt32(command.ExecuteScalar());
            sqliteConnection.Close();
            return mreturn;
        }

        /// <summary>
        /// Runs any single-value query and converts the first column of the first row to uint. A
        /// negative value throws OverflowException, and a non-numeric value throws FormatException.
        /// Both are logged, the connection is closed, and 0 is returned.
        /// </summary>
        public uint getCountSingleData(string sqlstring)
        {
            uint count = 0u;
            try
            {
                command = new SQLiteCommand(sqlstring, sqliteConnection);
                if (sqliteConnection.State == ConnectionState.Open)
                    sqliteConnection.Close();
                sqliteConnection.Open();
                count = Convert.ToUInt32(command.ExecuteScalar());
                sqliteConnection.Close(); command.Dispose();
                return count;
            }
            catch (Exception ex)
            {
                logger.APH(string.Format(hECL.BECh.EECs(unchecked(1984771549 - 891640157) ^ 1093012768), sqlstring, ex.Message));
                if (sqliteConnection.State == ConnectionState.Open)
                    sqliteConnection.Close();
                return count;
            }
        }

        /// <summary>
        /// Convert.ToString turns a null result (no rows) or a DBNull (SQL NULL) into an empty
        /// string, so "" means no value as well as an empty value.
        /// </summary>
        public string getSingleRowMember(string getSQLstr)
        {
            string stringR = string.Empty;
            try
            {
                command = new SQLiteCommand(getSQLstr, sqliteConnection);
                if (sqliteConnection.State == ConnectionState.Open)
                    sqliteConnection.Close();
                sqliteConnection.Open();
                stringR = Convert.ToString(command.ExecuteScalar());
                sqliteConnection.Close(); command.Dispose();
                return stringR;
            }
            catch (Exception ex)
            {
                if (sqliteConnection.State == ConnectionState.Open)
                    sqliteConnection.Close();
                logger.APH(string.Format(hECL.BECh.EECs(1617951909 ^ 1617833221), getSQLstr, ex.Message));
                return stringR;
            }
        }

        /// <summary>
        /// Same count query as getCountRows but read through ExecuteScalar. Failures are logged
        /// with the where text, the connection is closed, and 0 is returned.
        /// </summary>
        public uint GetSingeltonCount(string where, string tableName)
        {
            uint numRet = 0;
            try
            {
                string strSQl = "Select Count (*) from " + tableName + " Where " + where;
                command = new SQLiteCommand(strSQl, sqliteConnection);
                if (sqliteConnection.State == ConnectionState.Open)
                    sqliteConnection.Close();
                sqliteConnection.Open();
                numRet = Convert.ToUInt32(command.ExecuteScalar());
                sqliteConnection.Close();
                return numRet;
            }
            catch (Exception ex)
            {
                if (sqliteConnection.State == ConnectionState.Open)
                    sqliteConnection.Close();
                logger.APH(string.Format(hECL.BECh.EECs(-1441914217 << 5 ^ 1103462594), where, ex.Message));
                return numRet;
            }
        }

        /// <summary>
        /// Same as getCountStatement, except that having is compared with "". Here too a null
        /// having appends only a space, and exceptions reach the caller.
        /// </summary>
        public uint getCountMOP(string where, string tableName, string having)
        {
            string mwhere = "";
            uint mreturn = 0u;
            mwhere = "Select Count (*) from " + tableName + " Where " + where;
            if (having != "")
            {
                mwhere = mwhere + " " + having;
            }
            command = new SQLiteCommand(mwhere, sqliteConnection);
            if (sqliteConnection.State == ConnectionState.Open)
                sqliteConnection.Close();
            sqliteConnection.Open();
            mreturn = Convert.ToUInt32(command.ExecuteScalar());
            sqliteConnection.Close();
            return mreturn;
        }

        /// <summary>
        /// IFNULL turns an empty table or an all-NULL column into 0, which the floor then raises to
        /// minimumMaxValue. An empty table therefore returns 100000. The value returned is the
        /// maximum itself, not the maximum plus one.
        /// </summary>
        public uint MaxValue(string feild, string tableName)
        {
            resultData = new DataSet();
            string mwhere = "";
            uint count = 0;
            mwhere = "Select Ifnull(Max(" + feild + "), 0) ADC from " + tableName;
            command = new SQLiteCommand(mwhere, sqliteConnection);
            dataAdapter = new SQLiteDataAdapter(command);
            dataAdapter.Fill(resultData);
            // A DBNull value gives the fixed value 200000 and skips the floor. A negative maximum
            // makes Convert.ToUInt32 throw, and that exception is not caught here.
            if (!(resultData.Tables[0].Rows[0]["ADC"] == System.DBNull.Value))
            {
                count = Convert.ToUInt32(resultData.Tables[0].Rows[0]["ADC"]);
                if (count < minimumMaxValue)
                    count = minimumMaxValue;
            }
            else
                count = 200000u;
            resultData.Clear();
            return count;
        }

        public uint getData(string tableName, string[] findParam, byte[] paramType, string[] parameters)
        {
            string columnName, columnParam, strSQL;
            int j;
            try
            {
                strSQL = "";
                columnName = "";
                columnParam = "";
                j = 0;
                // For findParam {"Id","Name"}, this gives columnParam "Id,Name" and columnName "
                // AND Id=@Id AND Name=@Name". The leading " AND " stays in columnName.
                while (j < parameters.Length)
                {
                    if (j != parameters.Length - 1)
                    {
                        columnParam = columnParam + Convert.ToString(findParam[j]) + ",";
                        columnName = columnName + " AND " + Convert.ToString(findParam[j]) + "=@" + Convert.ToString(findParam[j]);
                    }
                    else
                    {
                        columnParam = columnParam + Convert.ToString(findParam[j]);
                        columnName = columnName + " AND " + Convert.ToString(findParam[j]) + "=@" + Convert.ToString(findParam[j]);
                    }
                    j++;
                }
                // An empty parameters array leaves columnName empty, so 0 is returned without
                // running anything. An empty table name does the same.
                if ((columnName != string.Empty && columnName != null) && tableName != "")
                {
                    strSQL = hECL.BECh.EECs(-1069958030 ^ -1070043450) + tableName + hECL.BECh.EECs(-638836791 ^ -638726887) + columnParam + hECL.BECh.EECs(-178894402 >> 5 ^ -5545835) + columnName + hECL.BECh.EECs(1349317165 ^ 1349342935);

                    command = sqliteConnection.CreateCommand();
                    command.CommandText = strSQL;
                    for (byte z = 0; z < parameters.Length; ++z)
                    {
                        if (paramType[z] == 1)
                        {
                            command.Parameters.Add("@" + Convert.ToString(findParam[z]), DbType.AnsiStringFixedLength, 5000).Value = Convert.ToString(parameters[z]);
                        }
                        else if (paramType[z] == 2)
                        {
                            // For numeric codes, "true" and "false" in any case bind 1 and 0, an
                            // empty string binds NULL, and any other text must parse as an Int32.
                            if (parameters[z].ToString() != string.Empty)
                            {
                                if (parameters[z].ToString().ToLower() == "true")
                                {
                                    command.Parameters.Add("@" + Convert.ToString(findParam[z]), DbType.Double).Value = 1;
                                }
                                else if (parameters[z].ToString().ToLower() == "false")
                                {
                                    command.Parameters.Add("@" + Convert.ToString(findParam[z]), DbType.Double).Value = 0;
                                }
                                else
                                    command.Parameters.Add("@" + Convert.ToString(findParam[z]), DbType.Double).Value = Convert.ToInt32(parameters[z]);
                            }
                            else
                            {
                                command.Parameters.Add("@" + Convert.ToString(findParam[z]), DbType.Double).Value = System.DBNull.Value;
                            }
                        }
                        else if (paramType[z] == 3)
                        {
                            command.Parameters.Add("@" + Convert.ToString(findParam[z]), DbType.DateTime).Value =
                                Convert.ToDateTime(parameters[z]);
                        }
                    }
                    if (sqliteConnection.State == ConnectionState.Open)
                        sqliteConnection.Close();
                    sqliteConnection.Open();
                    int resultCount = 0;
                    resultCount = command.ExecuteNonQuery();
                    sqliteConnection.Close(); command.Dispose();
                    return ((uint)resultCount);
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                // On any failure the connection is closed and the command disposed, so this
                // overload always returns 0 instead of throwing.
                logger.APH(string.Format(hECL.BECh.EECs(421240864 ^ 421163818), tableName, ex.ToString()));
                sqliteConnection.Close();
                if (command != null) command.Dispose();
                return 0;
            }
        }

        /// <summary>
        /// Reads the file path out of the connection string and returns false when the file is
        /// missing, so the connection is not opened against it.
        /// </summary>
        public bool SqliteTableExist(string tableName)
        {
            bool IsTableExist = false;
            try
            {
                string ConnectionString = sqliteConnection.ConnectionString.ToLower();
                if (ConnectionString.IndexOf("data source") != -1)
                {
                    // For "Data Source=C:\db\app.db; New=True; ...", the lowercased text after the
                    // key, with spaces and '=' trimmed, is "c:\db\app.db; new=true; ...". The next
                    // step cuts it at the first ';', leaving "c:\db\app.db". With no ';' after the
                    // path, Substring(0, -1) throws, and the catch returns false.
                    ConnectionString = ConnectionString.Substring(ConnectionString.IndexOf("data source") + "Data Source".Length).TrimStart(' ', '=');
                    ConnectionString = ConnectionString.Substring(0, ConnectionString.IndexOf(";"));

                    if (!System.IO.File.Exists(ConnectionString))
                        return false;
                }
                // A connection string with no data source key skips the file check and goes
                // straight to the query.
                SQLiteCommand MyCommand = new SQLiteCommand(sqliteConnection);
                if (sqliteConnection.State == ConnectionState.Open)
                    sqliteConnection.Close();
                sqliteConnection.Open();
                MyCommand.CommandText = "SELECT NAME FROM sqlite_master WHERE type='table' AND NAME = @name";
                // The table name is passed as given to the comparison against sqlite_master, which
                // is case sensitive.
                MyCommand.Parameters.AddWithValue("@name", tableName);
                SQLiteDataReader SQLiteDataReaderObj = MyCommand.ExecuteReader();
                if (SQLiteDataReaderObj.HasRows)
                    IsTableExist = true;
                else
                    IsTableExist = false;
                SQLiteDataReaderObj.Dispose();
                sqliteConnection.Close();
                MyCommand.Dispose();
                return IsTableExist;
            }
            catch (Exception ex)
            {
                // Failures are logged with the table name, and false is returned.
                logger.APH(string.Format(hECL.BECh.EECs(-1916858157 ^ 1550256586 ^ -774255907), tableName, ex.Message));
                return IsTableExist;
            }
        }

        public uint getData(string tableName, string[] findParam, byte[] paramType, string[] parameters, string where
            ,string[] fPeram, byte[] pType, string[] parm)
        {
            string strSQL = "";
            string values = "";
            for (byte i = 0; i < parameters.Length; i++)
            {
                if (i != parameters.Length - 1)
                {
                    values = values + findParam[i] + "=@" + findParam[i] + " AND ";
                }
                else
                    values = values + findParam[i] + "=@" + findParam[i];
            }
            strSQL = hECL.BECh.EECs(1617951909 ^ 1617832107) + tableName + hECL.BECh.EECs(-509315241 ^ -509238409) + values + hECL.BECh.EECs(unchecked(1527180256 - 1480616643) ^ 46617087) + where;
            command = sqliteConnection.CreateCommand();
            command.CommandText = strSQL;
            for (byte z = 0; z < parameters.Length; ++z)
            {
                if (paramType[z] == 1)
                {
                    command.Parameters.Add("@" + findParam[z], DbType.AnsiStringFixedLength).Value = Convert.ToString(parameters[z]);
                }
                else if (paramType[z] == 2)
                {
                    // Unlike the four-argument overload, an empty numeric value is not turned into
                    // NULL here, so Convert.ToInt32("") throws FormatException.
                    if (parameters[z].ToString().ToLower() == "true")
                    {
                        command.Parameters.Add("@" + Convert.ToString(findParam[z]), DbType.Double).Value = 1;
                    }
                    else if (parameters[z].ToString().ToLower() == "false")
                    {
                        command.Parameters.Add("@" + Convert.ToString(findParam[z]), DbType.Double).Value = 0;
                    }
                    else
                        command.Parameters.Add("@" + Convert.ToString(findParam[z]), DbType.Double).Value = Convert.ToInt32(parameters[z]);
                }
                else if (paramType[z] == 3)
                {
                    command.Parameters.Add("@" + findParam[z], DbType.DateTime).Value = Convert.ToDateTime(parameters[z]);
                }
            }
            // Values in the second set are bound as the raw strings, with only the DbType set and
            // no conversion. The loop runs to parm.Length, so pType and fPeram must be at least
            // that long.
            for (byte z = 0; z < parm.Length; ++z)
            {
                if (pType[z] == 1)
                {
                    command.Parameters.Add("@" + fPeram[z], DbType.AnsiStringFixedLength).Value = parm[z];
                }
                else if (pType[z] == 2)
                {
                    command.Parameters.Add("@" + fPeram[z], DbType.Double).Value = parm[z];
                }
                else if (pType[z] == 3)
                {
                    command.Parameters.Add("@" + fPeram[z], DbType.DateTime).Value = parm[z];
                }
            }

            // The command and its parameters are built before this check, but with an empty table
            // name nothing runs and 0 is returned.
            if (tableName != "")
            {
                // The connection is closed in any state other than Closed, not only when Open,
                // before it is reopened for the statement.
                if (sqliteConnection.State != ConnectionState.Closed)
                    sqliteConnection.Close();
                sqliteConnection.Open();
                int resultCount = 0;
                resultCount = command.ExecuteNonQuery();
                sqliteConnection.Close();
                return ((uint)resultCount);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// The statement text comes from hECL.BECh.EECs pieces around tableName, followed by
        /// condition, whose @ placeholders are bound from parameters and paramValue. The loop runs
        /// to paramValue.Length, so the other two arrays must be at least that long. Numeric values
        /// must parse as Int32. Exceptions are not caught.
        /// </summary>
        public uint executeData(string tableName, string condition, string[] parameters, byte[] paramType, string[] paramValue)
        {
            string strSQL = "";
            strSQL = hECL.BECh.EECs(-193179289 ^ -193100471) + tableName + hECL.BECh.EECs(~979156240 ^ -979201523) + condition;
            command = sqliteConnection.CreateCommand();
            command.CommandText = strSQL;
            for (byte z = 0; z < paramValue.Length; ++z)
            {
                if (paramType[z] == 1)
                {
                    command.Parameters.Add("@" + Convert.ToString(parameters[z]), DbType.AnsiStringFixedLength, 4000).Value = Convert.ToString(paramValue[z]);
                }
                else if (paramType[z] == 2)
                {
                    command.Parameters.Add("@" + Convert.ToString(parameters[z]), DbType.Double).Value = Convert.ToInt32(paramValue[z]);
                }
                else if (paramType[z] == 3)
                {
                    command.Parameters.Add("@" + Convert.ToString(parameters[z]), DbType.DateTime).Value = Convert.ToDateTime(paramValue[z]);
                }
            }

            if (tableName != "")
            {
                if (sqliteConnection.State != ConnectionState.Closed)
                    sqliteConnection.Close();
                sqliteConnection.Open();
                int resultCount = 0;
                resultCount = command.ExecuteNonQuery();
                sqliteConnection.Close();
                return ((uint)resultCount);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Runs the given text as a non-query on the main connection and returns the number of
        /// affected rows. An empty string returns 0 without opening the connection.
        /// </summary>
        public uint getDataPMsg(string trans)
        {
            if (trans != "")
            {
                command = sqliteConnection.CreateCommand();
                command.CommandText = trans;
                if (sqliteConnection.State != ConnectionState.Closed)
                    sqliteConnection.Close();
                sqliteConnection.Open();
                int resultCount = 0;
                resultCount = command.ExecuteNonQuery();
                sqliteConnection.Close(); command.Dispose();
                return ((uint)resultCount);
            }
            else
            {
                return 0;
            }
        }

        public System.DateTime getLocalDateTime()
        {
            // SQLite's current_timestamp is in UTC, and the column is read by the same name as in
            // the select. If getDataSet fails, it returns a DataSet with no tables, and Tables[0]
            // then throws to the caller.
            resultData = getDataSet("Select current_timestamp");
            System.DateTime result = System.Convert.ToDateTime(resultData.Tables[0].Rows[0]["current_timestamp"]);
            return result;
        }

        public System.DateTime getDateTimeUTC(byte plusMinutes)
        {
            // plusMinutes is a byte, so the query can only shift the time forward by 0 to 255
            // minutes. The query text is built from hECL.BECh.EECs pieces, and the result is read
            // from the ADC column.
            DateTime result; string where;
            try
            {
                where = hECL.BECh.EECs(unchecked(1922003088 + -769976085) ^ 1152081357) + plusMinutes + hECL.BECh.EECs(2142345303 ^ 2142260393);

                // getDataSet logs its own failures and returns a DataSet with no tables, which
                // sends this method to DateTime.Now, the local clock. A result with no rows still
                // throws IndexOutOfRange, which the SQLiteException catch does not handle.
                resultData = getDataSet(where);

                if (resultData.Tables.Count > 0)
                    result = Convert.ToDateTime(resultData.Tables[0].Rows[0]["ADC"]);
                else
                    result = DateTime.Now;
            }
            catch (SQLiteException)
            {
                result = DateTime.Now;
            }
            return result;
        }


    }
}
