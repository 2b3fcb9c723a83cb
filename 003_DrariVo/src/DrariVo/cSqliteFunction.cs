/*
 * Wraps a SQLite database file with helpers that build connection strings, run selects into
 * DataSets or readers, read counts, maximums and single values, and run parameterised insert,
 * update and delete statements. Most methods share oConnection, which fnSetConnection or
 * sConnectionString points at a file; each call opens and closes it around its own command. Batch
 * writes use a separate set of public fields instead: FillBlankDataSet loads rows and builds
 * commands on nConnection, then UpdateViaDataset writes the changed rows back in one transaction.
 * Field lists arrive as parallel arrays of column names, DataType codes and string values, and
 * each name becomes an @name parameter. Many failures are passed to oLog.nKb and turned into 0,
 * false or empty results, while several methods have no catch and let exceptions reach the caller.
 */
using System;
using System.Linq;
using System.Data.SQLite;
using System.Data;
using System.IO;

namespace DrariVo
{
    /// <summary>
    /// Version 1.0.8 : Added
    /// </summary>
    public class cSqliteFunction
    {
        /// <summary>
        /// These values are compared as bytes against the caller's type-code arrays: 1 string, 2
        /// number, 3 date time. In every method here, a code outside 1 to 3 adds no parameter for
        /// that field.
        /// </summary>
        public enum DataType { String = 1, Number = 2, DateTime = 3 };
        /// <summary>
        /// Assigned a new DataSet by SelData, fnGetCount, fnGetMaxPlusOne and GetSqlDateTime.
        /// Because each call makes a fresh set, a set already returned to a caller is not cleared
        /// by the next call.
        /// </summary>
        public DataSet oDataSet;
        /// <summary>
        /// The connection used by every method except the batch pair; the constructors replace this
        /// initial object.
        /// </summary>
        SQLiteConnection oConnection = new SQLiteConnection();

        /// <summary>
        /// Reassigned by almost every method, so it only ever holds the command of the most recent
        /// call.
        /// </summary>
        SQLiteCommand oCommand = new SQLiteCommand();
        SQLiteCommand oSpareCommand = new SQLiteCommand();
        /// <summary>
        /// Reused by the parameterised SelData and by fnGetMaxPlusOne; each of them replaces it
        /// before filling.
        /// </summary>
        SQLiteDataAdapter oDataAdapter = new SQLiteDataAdapter();

        String sUsername;
        String sPassword;
        /// <summary>
        /// Defaults for the fnSetConnection and fnGetConnectionStringVersion2 overloads that take
        /// no flags. Only the parameterless constructor sets them to true; after the string
        /// constructor they stay false until bCompress or bConstraint is set.
        /// </summary>
        bool mbCompress;
        bool mbConstraint;
        // 1.00.00 INIT Date:04/10/2014
        public UInt32 nMinRowId = 100000;// minimum ID of row
        // 1.00.01 BEGIN Date:11/10/2014
        // To write data fast using Update by resolving each records
        public SQLiteConnection nConnection = new SQLiteConnection();
        /// <summary>
        /// Shared between FillBlankDataSet, which creates all four, and UpdateViaDataset, which
        /// reads them. UpdateViaDataset therefore needs FillBlankDataSet to have run first on the
        /// same instance. nConnection starts with no connection string, so a caller sets it through
        /// this public field.
        /// </summary>
        public SQLiteCommand nCommand = null;
        public SQLiteCommandBuilder nCommandBuilder = null;
        public SQLiteDataAdapter nDataAdapter = null;
        public DataSet nDataSet = null;
        // 1.00.01 END Date:11/10/2014

        private O0X.M0N oLog = new O0X.M0N();

        /// <summary>
        /// Sets the default credentials and turns both flags on. The connection gets an empty
        /// connection string, so no file is attached until fnSetConnection or sConnectionString
        /// supplies one.
        /// </summary>
        public cSqliteFunction()
        {
            sUsername = "Admin";
            sPassword = "<password>";
            mbCompress = true;
            mbConstraint = true;
            string mSqlConnection = "";
            oConnection = new SQLiteConnection(mSqlConnection);
        }

        /// <summary>
        /// Only the connection is set here; the username, password and both flags keep their
        /// default values of null and false.
        /// </summary>
        public cSqliteFunction(string mSqlConnection)
        {
            oConnection = new SQLiteConnection(mSqlConnection);
        }


        /// <summary>
        /// Reads and writes the string on the live oConnection object rather than keeping a copy.
        /// </summary>
        public string sConnectionString
        {
            get
            {
                string ConnString = oConnection.ConnectionString;
                return ConnString;
            }

            set
            {
                oConnection.ConnectionString = value;
            }
        }

        /// <summary>
        /// Hands out the connection object itself. Assigning a new one changes what every
        /// oConnection-based method uses, but it does not change nConnection.
        /// </summary>
        public SQLiteConnection moConnection
        {
            get
            {
                SQLiteConnection getConn = this.oConnection;
                return getConn;
            }
            set
            {
                this.oConnection = value;
            }
        }

        /// <summary>
        /// Changing this flag later does not rebuild a connection string that was already set; it
        /// only affects the next overload call that reads it.
        /// </summary>
        public bool bCompress
        {
            get
            {
                return mbCompress;
            }

            set
            {
                mbCompress = value;
            }
        }

        public bool bConstraint
        {
            get
            {
                return mbConstraint;
            }

            set
            {
                mbConstraint = value;
            }
        }

        /// <summary>
        /// SETS CONNECTION STRING
        /// </summary>
        /// <param name="mFilename"></param>
        /// <param name="mCompress"></param>
        /// <param name="mConstraint"></param>
        public void fnSetConnection(string mFilename, bool mCompress, bool mConstraint)
        {

            // With no folder given, the file name is joined to AVo.gVH.Swi.
            fnSetConnection(AVo.gVH.Swi, mFilename, mCompress, mConstraint, this.sUsername, this.sPassword);

            return;
        }
        public void fnSetConnection(string mDataDir, string mFilename, bool mCompress, bool mConstraint)
        {

            fnSetConnection(mDataDir, mFilename, mCompress, mConstraint, this.sUsername, this.sPassword);

            return;
        }
        public void fnSetConnection(string mDataDir, string mFilename)
        {
            fnSetConnection(mDataDir, mFilename, this.mbCompress, this.mbConstraint, this.sUsername, this.sPassword);
        }

        /// <summary>
        /// Splits a path at its last backslash. For example, "C:\data\app.db" gives the folder
        /// "C:\data" and the file "app.db". Forward slashes are not split on. A name with no
        /// backslash is placed under AVo.gVH.Swi.
        /// </summary>
        public void fnSetConnection(string mFilename)
        {
            string mFolder = string.Empty;
            string mFile = string.Empty;

            if (mFilename.Contains(@"\"))
            {
                mFolder = mFilename.Substring(0, mFilename.LastIndexOf(@"\"));
                mFile = mFilename.Substring(mFilename.LastIndexOf(@"\") + 1);
            }
            else
            {
                mFolder = AVo.gVH.Swi;
                mFile = mFilename;
            }

            fnSetConnection(mFolder, mFile, this.mbCompress, this.mbConstraint, this.sUsername, this.sPassword);
        }

        /// <summary>
        /// This sets the connection string
        /// </summary>
        public void fnSetConnection(string mDataDir, string mFilename, bool mCompress, bool mConstraint, string mUsername, string mPassword)
        {
            // For example, folder "C:\data", file "app.db", mConstraint true and mCompress true
            // give "Data Source=C:\data\app.db;Version=3;New=True;Compress=True;synchronous=ON;".
            // mConstraint fills the New key, and the username and password parameters are not
            // written into the string.
            string mSqlConnection = string.Format("Data Source={0};Version=3;New={1};Compress={2};synchronous=ON;",
                Path.Combine(mDataDir, mFilename),
                mConstraint,
                mCompress );

            // The existing object is updated in place, so anyone holding it through moConnection
            // sees the new file.
            if (this.oConnection == null)
            {
                this.oConnection = new SQLiteConnection(mSqlConnection);
            }
            else
            {
                // An open connection is closed first, so the new string takes effect on the next
                // Open.
                if (this.oConnection.State == ConnectionState.Open)
                {
                    this.oConnection.Close();
                }
                this.oConnection.ConnectionString = mSqlConnection;
            }
        }

        //29/03/2014 - This builds the connection string
        public string fnGetConnectionStringVersion2(string mFilename, bool mCompress, bool mConstraint)
        {
            // Builds the same kind of string as fnSetConnection but only returns it; oConnection
            // is left unchanged.
            string mSqlConnection = fnGetConnectionStringVersion2(AVo.gVH.Swi, mFilename, mCompress, mConstraint, sUsername, sPassword);
            return mSqlConnection;
        }

        //29/03/2014 - This builds the connection string
        public string fnGetConnectionString(string mDataDir, string mFilename, bool mCompress, bool mConstraint)
        {
            // Uses the Version2 builder, so the result has synchronous=OFF.
            string mSqlConnection = fnGetConnectionStringVersion2(mDataDir, mFilename, mCompress, mConstraint, sUsername, sPassword);
            return mSqlConnection;
        }

        //29/03/2014 - This builds the connection string
        public string fnGetConnectionStringVersion2(string mDataDir, string mFilename)
        {
            string mSqlConnection = fnGetConnectionStringVersion2(mDataDir, mFilename, this.mbCompress, this.mbConstraint, sUsername, sPassword);
            return mSqlConnection;
        }

        //29/03/2014 - This builds the connection string
        public string fnGetConnectionStringVersion2(string mFilename)
        {
            string mFolder = string.Empty;
            string mFile = string.Empty;

            // Splits the path at its last backslash exactly as fnSetConnection(string) does.
            if (mFilename.Contains(@"\"))
            {
                mFolder = mFilename.Substring(0, mFilename.LastIndexOf(@"\"));
                mFile = mFilename.Substring(mFilename.LastIndexOf(@"\") + 1);
            }
            else
            {
                mFolder = AVo.gVH.Swi;
                mFile = mFilename;
            }

            string mSqlConnection = fnGetConnectionStringVersion2(mFolder, mFile, this.mbCompress, this.mbConstraint, sUsername, sPassword);
            return mSqlConnection;
        }

        //29/03/2014 - This builds the connection string
        public string fnGetConnectionStringVersion2(string mDataDir, string mFilename, bool mCompress, bool mConstraint, string mUsername, string mPassword)
        {
            // Matches fnSetConnection's format except that it uses synchronous=OFF. A string from
            // this builder therefore differs from the one that fnSetConnection applies for the
            // same file.
            string mSqlConnection = string.Format("Data Source={0};Version=3;New={1};Compress={2};synchronous=OFF;",
                Path.Combine(mDataDir, mFilename),
                mConstraint,
                mCompress);

            return mSqlConnection;
        }

        /// <summary>
        /// FILLS DATASET
        /// </summary>
        /// <param name="oQuery"></param>
        public void FillBlankDataSet(string oQuery)
        {
            // Every call replaces all four batch fields. The adapter's Fill opens and closes
            // nConnection itself when it is closed. The command builder gives the adapter insert,
            // update and delete commands derived from the select, and UpdateViaDataset later
            // relies on them. On failure the error is logged, and the fields can be left partly
            // rebuilt.
            try
            {
                nDataSet = new DataSet();
                nCommand = new SQLiteCommand(oQuery, nConnection);
                nDataAdapter = new SQLiteDataAdapter(nCommand);
                nCommandBuilder = new SQLiteCommandBuilder(nDataAdapter);
                nDataAdapter.Fill(nDataSet);

            }
            catch (Exception nException)
            {
                oLog.nKb("cSqLiteFunction|FillBlankDataSet()|exception:" + nException.Message);
            }
            return;
        }

        public void zcsGetSystemCleaner(cSqliteFunction mFunc)
        {
            // Fills the batch fields of mFunc, not of this instance. It selects only SystemCleaner
            // rows whose SCID is -1, which gives the table's columns for rows to be added before
            // UpdateViaDataset.
            mFunc.FillBlankDataSet( string.Format("select * from {0} where {1} = -1", "SystemCleaner", "SCID") );
        }

        /// <summary>
        /// Same pattern for the TempFile table, keyed on SCID = -1 and filling mFunc's batch
        /// fields.
        /// </summary>
        public void zcsGetTempFiles(cSqliteFunction mFunc)
        {
            mFunc.FillBlankDataSet(string.Format("select * from {0} where {1} = -1", "TempFile", "SCID"));
        }

        /// <summary>
        /// UPDATES THE TABLE BASED ON DATASET
        /// </summary>
        /// <returns></returns>
        public bool UpdateViaDataset()
        {
            // Returns false without touching the database when FillBlankDataSet has not run or the
            // first table has no rows. Rows.Count counts rows in every state, including added,
            // changed and deleted rows.
            bool returnVal = false;
            try
            {
                if( nDataSet == null )
                { return false; }

                if( nDataSet.Tables[0].Rows.Count == 0 )
                { return false; }

                // nConnection is opened explicitly so that all row writes happen inside one
                // transaction, which is committed once at the end.
                nConnection.Open();
                using (var transaction = nConnection.BeginTransaction())
                {
                    nDataAdapter.Update(nDataSet.Tables[0]);
                    transaction.Commit();
                    nDataSet.Dispose();
                    returnVal = true;
                }
                nConnection.Close();
            }
            catch (Exception ex)
            {
                // If anything fails, including the commit, the using block disposes the
                // uncommitted transaction, which rolls it back. The connection is closed and false
                // is returned.
                oLog.nKb("cSqLiteFunction|UpdateViaDataSet()|exception:" + ex.Message);
                if (nConnection.State == ConnectionState.Open)
                {
                    nConnection.Close();
                }
            }

            return returnVal;
        }

        /// <summary>
        /// Select Data from the DB
        /// </summary>
        /// <returns>Dataset</returns>

        public DataSet SelData(string query)
        {
            // The adapter opens and closes oConnection as needed. On error the query and exception
            // are logged, and the returned set may have no table at all.
            oDataSet = new DataSet();
            try
            {
                oDataSet.Clear();
                SQLiteDataAdapter nSQLiteDataAdapter = new SQLiteDataAdapter();
                oCommand = new SQLiteCommand(query, oConnection);
                nSQLiteDataAdapter = new SQLiteDataAdapter(oCommand);
                nSQLiteDataAdapter.Fill(oDataSet);
                oCommand.Dispose();
                return oDataSet;
               
            }
            catch (Exception ex)
            {
                oLog.nKb(string.Format("cSqliteFunction|SelectData({0}):error:{1}", query, ex));
                return oDataSet;
            }
            
        }

        /// <summary>
        /// Opens oConnection if it is closed and leaves it open so the reader can stream rows. Most
        /// other methods here close an open oConnection before running, which would end a reader
        /// still in use. Returns null when the command fails.
        /// </summary>
        public SQLiteDataReader SelDataReader(string query)
        {
            SQLiteDataReader nSQLiteDataReader = null;

            try
            {
                oCommand = new SQLiteCommand(query, oConnection);

                if( oConnection.State == ConnectionState.Closed )
                {
                    oConnection.Open();
                }

                    nSQLiteDataReader = oCommand.ExecuteReader();

                return nSQLiteDataReader;
            }
            catch (Exception ex)
            {
                oLog.nKb(string.Format("cSqliteFunction|SelectDataReader({0}):error:{1}", query, ex));
                return nSQLiteDataReader;
            }
        }

        /// <summary>
        /// Execute Select Query
        /// Example :
        /// SelectData: "Select * From logtable", 
        /// WhereClause: "Loginname = @Loginname", 
        /// FieldArray: { Loginname }, 
        /// FieldType : { 1: String, 2: Number, 3: DateTime}
        /// </summary>
        /// <param name="query">String: Query to be executed</param>
        /// <param name="whereClause">String: Condition placed after Where</param>
        /// <param name="nFieldArray">Array: Column Name used between Where</param>
        /// <param name="nFieldType">Array: 1 - String, 2 - Number, 3 - DateTime</param>
        /// <param name="nFieldValues">Array: Column Value used in Where</param>
        /// <returns>DataSet</returns>
        public DataSet SelData(String query, string whereClause, string[] nFieldArray, byte[] nFieldType, string[] nFieldValues)
        {
            // The query is run only when the three arrays have equal lengths; otherwise an empty
            // set comes back. For example, query "Select * From logtable", whereClause "Loginname
            // = @Loginname", names {"Loginname"}, types {1} and values {"guest"} run "Select *
            // From logtable where Loginname = @Loginname" with @Loginname set to "guest".
            oDataSet = new DataSet();
            oDataSet.Clear();
            String ceQuery = "";
            try
            {
                if (nFieldArray.Length == nFieldType.Length && nFieldType.Length == nFieldValues.Length)
                {
                    ceQuery = query + " where " + whereClause;
                    oCommand = new SQLiteCommand(ceQuery, oConnection);
                    for (byte ct = 0; ct < nFieldValues.Length; ct++)
                    {
                        if(nFieldType[ct] == (byte)DataType.String)                        
                        // 1 - String - 2014-02-13
                        { 
                            // String parameters get a size of 4000. A number value goes through
                            // Convert.ToInt32, so a text such as "3.5" throws, and the catch logs
                            // the error and returns the empty set.
                            oCommand.Parameters.Add("@" + nFieldArray[ct], DbType.AnsiStringFixedLength, 4000).Value = Convert.ToString(nFieldValues[ct]); 
                        }
                        else
                            if (nFieldType[ct] == (byte)DataType.Number)
                                oCommand.Parameters.Add("@" + nFieldArray[ct], DbType.Double).Value = Convert.ToInt32(nFieldValues[ct]);
                            else
                                if (nFieldType[ct] == (byte)DataType.DateTime)
                                    oCommand.Parameters.Add("@" + nFieldArray[ct], DbType.DateTime).Value = Convert.ToDateTime(nFieldValues[ct]);
                    }
                    oDataAdapter = new SQLiteDataAdapter(oCommand);
                    oDataAdapter.Fill(oDataSet);
                }
            }
            catch (Exception mSqlEx)
            {
                oLog.nKb(string.Format("cSqliteFunction|SelectData({0},{1}):error:{2}", query, whereClause, mSqlEx));
            }
            return oDataSet;
        }

        /// <summary>
        /// Get Count of entry - Prevention of DateSet
        /// </summary>
        /// <param name="mTableName"></param>
        /// <param name="mFieldName"></param>
        /// <returns></returns>
        public UInt32 fnGetCount(String mTableName, String mFieldName)
        {
            // This method has no try block, so SQL errors reach the caller. An aggregate without
            // GROUP BY returns exactly one row, which is read as an unsigned count.
            oDataSet = new DataSet();
            String ceQuery = "";
            UInt32 nCount = 0;
            
            ceQuery = "SELECT Count(" + mFieldName + ") as Cnt from " + mTableName;
            SQLiteCommand ifSQLiteComand = new SQLiteCommand(ceQuery, oConnection);
            SQLiteDataAdapter ifSQLiteDataAdapter = new SQLiteDataAdapter(ifSQLiteComand);
            ifSQLiteDataAdapter.Fill(oDataSet);
            if (oDataSet.Tables[0].Rows.Count > 0)
            {
                nCount = Convert.ToUInt32(oDataSet.Tables[0].Rows[0]["Cnt"]);
            }
            oDataSet.Clear();
            return nCount;
        }

        /// <summary>
        /// Get Count of entry With Where
        /// </summary>
        /// <param name="mTableName"></param>
        /// <param name="mFieldName"></param>
        /// <returns></returns>
        public UInt32 fnGetCount(String mTableName, String mFieldName, string mWhereStmt)
        {
            // An empty mWhereStmt leaves out the where clause. For example, table "Log", field
            // "Id" and where "Id > 5" run "SELECT Count(Id) as Cnt from Log where Id > 5". There
            // is no catch, so errors reach the caller.
            string iTest = "";
            UInt32 nCount = 0;

            iTest = "SELECT Count(" + mFieldName + ") as Cnt from " + mTableName;
            if (mWhereStmt != string.Empty)
            {
                iTest = iTest + " where " + mWhereStmt;
            }

            // Any open oConnection is closed and reopened, so each call starts on a fresh open.
            oCommand = new SQLiteCommand(iTest, oConnection);
            if (oConnection.State == ConnectionState.Open)
            { oConnection.Close(); }
            oConnection.Open();
            nCount = Convert.ToUInt32(oCommand.ExecuteScalar());
            oConnection.Close();
            return nCount;
        }

        /// <summary>
        /// Execute - Scalar Query
        /// Example 'Select Count(*) from test'
        /// </summary>
        /// <param name="ceQuery"></param>
        /// <returns></returns>
        public UInt32 getScalar(string ceQuery)
        {
            // A query that returns no row gives null, which converts to 0. A NULL value, a
            // negative value or a value above UInt32.MaxValue throws during conversion; the catch
            // logs it, closes the connection and returns 0.
            UInt32 nOut = 0;
            
            try
            {
                oCommand = new SQLiteCommand(ceQuery, oConnection);

                if (oConnection.State == ConnectionState.Open) 
                {
                    oConnection.Close();
                }
                oConnection.Open();
                nOut = Convert.ToUInt32(oCommand.ExecuteScalar());
                oConnection.Close();
                oCommand.Dispose();
                return nOut;
            }
            catch (Exception ex)
            {
                oLog.nKb(string.Format("getScalar({0})|error:{1}", ceQuery, ex.Message));

                if (oConnection.State == ConnectionState.Open) 
                {
                    oConnection.Close();
                }
                return nOut;
            }
        }

        /// <summary>
        /// Execute - Scalar Query returning text
        /// </summary>
        /// <param name="ceQuery"></param>
        /// <returns></returns>
        public string getScalarString(string ceQuery)
        {
            // Convert.ToString turns both a missing row and a NULL value into an empty string,
            // which is also what a failure returns. Its log entry uses the getScalar label.
            string sOut = string.Empty;

            try
            {
                oCommand = new SQLiteCommand(ceQuery, oConnection);

                if (oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
                oConnection.Open();
                sOut = Convert.ToString(oCommand.ExecuteScalar());
                oConnection.Close();
                oCommand.Dispose();
                return sOut;
            }
            catch (Exception ex)
            {
                if (oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
                oLog.nKb(string.Format("getScalar({0})|error:{1}", ceQuery, ex.Message));
                return sOut;
            }
        }

        /// <summary>
        /// Gets Max Number excluding null value
        /// </summary>
        /// <param name="mTableName"></param>
        /// <param name="mFieldName"></param>
        /// <returns></returns>
        public UInt32 fnGetMAX(String mTableName, String mFieldName)
        {           
            // IFNULL turns an empty table or an all-NULL column into 0. A negative maximum fails
            // the unsigned conversion, and the catch logs it and returns 0.
            string iTest = "";
            UInt32 nOut = 0;

            try
            {
                iTest = "SELECT IFNULL(Max(" + mFieldName + ") ,0) as Mx from " + mTableName;
                oCommand = new SQLiteCommand(iTest, oConnection);

                if (oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
                oConnection.Open();
                nOut = Convert.ToUInt32(oCommand.ExecuteScalar());
                oConnection.Close();
                return nOut;
            }
            catch (Exception ex)
            {
                if (oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
                oLog.nKb(string.Format("getMax({0})|error:{1}", mTableName, ex.Message));
            }
            return nOut;
        }

        /// <summary>
        /// Gets Max Number excluding null value
        /// </summary>
        /// <param name="mTableName"></param>
        /// <param name="mFieldName"></param>
        /// <returns></returns>
        public UInt32 fnGetMAX(String mTableName, String mFieldName, string mWhereClause)
        {
            // Same query as the two-argument overload, with " where " plus mWhereClause appended
            // unless the clause is empty. There is no catch, so errors reach the caller.
            string iTest = "";
            UInt32 nOut = 0;


                iTest = "SELECT IFNULL(Max(" + mFieldName + "),0) as Mx from " + mTableName;
                if (mWhereClause != "")
                {
                    iTest = iTest + " where " + mWhereClause;
                }

                oCommand = new SQLiteCommand(iTest, oConnection);
                if (oConnection.State == ConnectionState.Open)
                {
                    oConnection.Close();
                }
                oConnection.Open();
                nOut = Convert.ToUInt32(oCommand.ExecuteScalar());
                oConnection.Close();
            return nOut;
        }

        /// <summary>
        /// Gets Max Number and sets min value
        /// </summary>
        /// <param name="mTableName"></param>
        /// <param name="mFieldName"></param>
        /// <returns></returns>
        public UInt32 fnGetMaxPlusOne(String mTableName, String mFieldName)
        {
            // Returns the current maximum without adding one, raised to nMinRowId when it is
            // lower. With the default nMinRowId of 100000, a maximum of 42 returns 100000 and
            // 150000 returns 150000. An empty table or an all-NULL column returns 200000.
            oDataSet = new DataSet();
            string iTest = "";
            UInt32 nOut = 0;
            
            
            iTest = "SELECT Max(" + mFieldName + ") as Mx from " + mTableName;
            oCommand = new SQLiteCommand(iTest, oConnection);
            oDataAdapter = new SQLiteDataAdapter(oCommand);
            oDataAdapter.Fill(oDataSet);
            // MAX without GROUP BY always yields one row, so Rows[0] exists. It holds DBNull when
            // there are no values.
            if (oDataSet.Tables[0].Rows[0]["Mx"] != DBNull.Value)
            {
                nOut = Convert.ToUInt32(oDataSet.Tables[0].Rows[0]["Mx"]);

                // 1.00.01 - Begin
                if (nOut < nMinRowId)
                { nOut = nMinRowId; }
                // 1.00.01 - End
            }
            else
            {
                nOut = 200000;
            }
            oDataSet.Clear();
            return nOut;
        }

        /// <summary>
        /// INSERTS RECORD
        /// </summary>
        /// <param name="nTableName"></param>
        /// <param name="nFieldArray"></param>
        /// <param name="nFieldType"></param>
        /// <param name="nFieldValues"></param>
        /// <returns></returns>
        public uint Insert(string nTableName, string[] nFieldArray, byte[] nFieldType, string[] nFieldValues)
        {
            // The loop runs over nFieldValues.Length, so the name and type arrays must be at least
            // that long. For example, names {"Id","Name"} on table "T" build "insert into T
            // (Id,Name) values (@Id,@Name)".
            string subQClause;
            string ceQuery;
            string subQValue;
            int nOut = 0;

            try
            {
                ceQuery = "";
                subQClause = "";
                subQValue = "";
                for (int ct = 0; ct < nFieldValues.Length; ct = ct + 1)
                {
                    if (ct != nFieldValues.Length - 1)
                    {
                        subQValue = subQValue + Convert.ToString(nFieldArray[ct]) + ",";
                        subQClause = subQClause + "@" + Convert.ToString(nFieldArray[ct]) + ",";
                    }
                    else
                    {
                        subQValue = subQValue + Convert.ToString(nFieldArray[ct]);
                        subQClause = subQClause + "@" + Convert.ToString(nFieldArray[ct]);
                    }
                }
                // An empty values array leaves the placeholder list empty, and an empty table name
                // does the same. Both return 0 without opening the connection.
                if (subQClause != "" && subQClause != null && nTableName != "")
                {
                    ceQuery = "insert into " + nTableName + " (" + subQValue + ") values (" + subQClause + ")";
                    oCommand = oConnection.CreateCommand();
                    oCommand.CommandText = ceQuery;
                    for (byte ct = 0; ct < nFieldValues.Length; ct++)
                    {
                        // Type codes are compared as text "1", "2" and "3", which are the same
                        // values as DataType.
                        if (Convert.ToString(nFieldType[ct]) == "1")
                            oCommand.Parameters.Add("@" + Convert.ToString(nFieldArray[ct]), DbType.AnsiStringFixedLength, 5000).Value = Convert.ToString(nFieldValues[ct]);
                        else if (Convert.ToString(nFieldType[ct]) == "2")                        
                            {
                                // For a number field, an empty string stores NULL, and "true" or
                                // "false" in any case stores 1 or 0. Any other text goes through
                                // Convert.ToInt32, so "abc" throws and the catch returns 0.
                                if( nFieldValues[ct].ToString() != string.Empty )
                                {
                                    if (nFieldValues[ct].ToString().ToLower() == "true")
                                    {
                                        oCommand.Parameters.Add("@" + Convert.ToString(nFieldArray[ct]), DbType.Double).Value = 1;
                                    }
                                    else if (nFieldValues[ct].ToString().ToLower() == "false")
                                    {
                                        oCommand.Parameters.Add("@" + Convert.ToString(nFieldArray[ct]), DbType.Double).Value = 0;
                                    }
                                    else
                                    {
                                        oCommand.Parameters.Add("@" + Convert.ToString(nFieldArray[ct]), DbType.Double).Value = Convert.ToInt32(nFieldValues[ct]);
                                    }
                                }
                                else
                                {
                                    oCommand.Parameters.Add("@" + Convert.ToString(nFieldArray[ct]), DbType.Double).Value = DBNull.Value;
                                }

                            }
                        else if (Convert.ToString(nFieldType[ct]) == "3")
                            oCommand.Parameters.Add("@" + Convert.ToString(nFieldArray[ct]), DbType.DateTime).Value = Convert.ToDateTime(nFieldValues[ct]);
                    }

                    // Closes any open connection and reopens it, then returns the affected row
                    // count, which is 1 for a single inserted row. A return of 0 covers both a
                    // skipped insert and a failed one.
                    if (oConnection.State == ConnectionState.Open)
                    { oConnection.Close(); }
                    oConnection.Open();
                    nOut = 0;
                    nOut = oCommand.ExecuteNonQuery();
                    oConnection.Close();
                    oCommand.Dispose();
                    return (uint)nOut;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                oLog.nKb(string.Format("insertData({0})|error:{1}", nTableName, ex.ToString()));
                oConnection.Close();
                if (oCommand != null)
                { oCommand.Dispose(); }
                return 0;
            }
        }
         
        /// <summary>
        /// BELOW FUNCTION WILL CHECK IF THE TABLE EXISTS
        /// IT WILL NOT WORK IF THE CONNECTION IS NOT EXISTING, OR THE CONNECTION STRING IS WRONG, OR THE FILE DOES NOT EXIST
        /// </summary>
        /// <param name="mTableName">"OP099"</param>
        /// <returns>bool</returns>
        public bool fnDoesTableExist(string mTableName)
        {
            // Reads the file path out of the lowercased connection string. For example, "Data
            // Source=C:\Data\app.db;Version=3;" gives "c:\data\app.db". If no ";" follows the
            // path, the Substring call throws, and the catch returns false.
            bool returnVal = false;
            

            try
            {
                // 1.00.02 Begin Date:04/10/2014
                string mSqlConnection = oConnection.ConnectionString.ToLower();
                if (mSqlConnection.IndexOf("data source=") != -1)
                {
                    mSqlConnection = mSqlConnection.Substring(mSqlConnection.IndexOf("data source=") + "data source=".Length);
                    mSqlConnection = mSqlConnection.Substring(0, mSqlConnection.IndexOf(";"));
                    // A missing file returns false before the connection is opened.
                    if( !File.Exists(mSqlConnection) )
                    { return false; }
                    
                }
                // 1.00.02 End   Date:04/10/2014

                SQLiteCommand mSQLiteCommand = new SQLiteCommand(oConnection);

                try
                {
                    if (oConnection.State == ConnectionState.Open)
                    {
                        oConnection.Close();
                    }

                    oConnection.Open();
                    // The name is matched without regard to case against every object in
                    // sqlite_master. An index, view or trigger with that name also counts as a
                    // match.
                    mSQLiteCommand.CommandText = "SELECT name FROM sqlite_master WHERE lower(name)=@name";
                    mSQLiteCommand.Parameters.AddWithValue("@name", mTableName.ToLower());


                    var mSQLiteDataReader = mSQLiteCommand.ExecuteReader();
                    if (mSQLiteDataReader.HasRows)
                    {
                        returnVal = true;

                    }
                    else
                    {
                        returnVal = false;
                    }

                    mSQLiteDataReader.Dispose();
                    oConnection.Close();
                    mSQLiteCommand.Dispose();
                }
                finally
                {
                    if (mSQLiteCommand != null)
                    {
                        mSQLiteCommand.Dispose();
                    }
                }
                        
            }
            catch (Exception ex)
            {
                // Any failure, such as an invalid connection string or an unreadable file, is
                // logged and reported as false.
                oLog.nKb(string.Format("doesTableExist({0})|error:{1}", mTableName, ex.Message));
                returnVal = false;
            }

            return returnVal;
        }

        /// <summary>
        /// UPDATE RECORD
        /// </summary>
        /// <param name="nTableName"></param>
        /// <param name="whereFldArray"></param>
        /// <param name="whereFldType"></param>
        /// <param name="whereFldValue"></param>
        /// <returns></returns>
        public uint Update(string nTableName, string[] nFieldArray, byte[] nFieldType, string[] nFieldValues,
            string whereFldArray, string[] whereFldType, byte[] whereFldValue, string[] whereFldValues)
        {
            // Builds the SET list from the field arrays. For example, {"A","B"} gives "A = @A,B =
            // @B". whereFldArray is inserted whole after "where".
            string updClause = "";
            string subQClause = "";

            for (byte ct = 0; ct < nFieldValues.Length; ct++)
            {
                if (ct != nFieldValues.Length - 1)
                    subQClause = subQClause + Convert.ToString(nFieldArray[ct]) + " = @" + Convert.ToString(nFieldArray[ct]) + ",";
                else
                    subQClause = subQClause + Convert.ToString(nFieldArray[ct]) + " = @" + Convert.ToString(nFieldArray[ct]);
            }

            updClause = "UPDATE " + nTableName + " set " + subQClause + " where " + whereFldArray;
            oCommand = oConnection.CreateCommand();
            oCommand.CommandText = updClause;

            for (byte ct = 0; ct < nFieldValues.Length; ct++)
            {
                // String parameters here get no size. In the number branch, "true" and "false"
                // become 1 and 0, but an empty string goes to Convert.ToInt32 and throws. This
                // method has no catch, so the exception reaches the caller.
                if (nFieldType[ct] == (byte)DataType.String)
                    oCommand.Parameters.Add("@" + Convert.ToString(nFieldArray[ct]), DbType.AnsiStringFixedLength).Value = Convert.ToString(nFieldValues[ct]);
                else if (nFieldType[ct] == (byte)DataType.Number)
                {
                    if (nFieldValues[ct].ToString().ToLower() == "true")
                    {
                        oCommand.Parameters.Add("@" + Convert.ToString(nFieldArray[ct]), DbType.Double).Value = 1;
                    }
                    else if (nFieldValues[ct].ToString().ToLower() == "false")
                    {
                        oCommand.Parameters.Add("@" + Convert.ToString(nFieldArray[ct]), DbType.Double).Value = 0;
                    }
                    else
                    {
                        oCommand.Parameters.Add("@" + Convert.ToString(nFieldArray[ct]), DbType.Double).Value = Convert.ToInt32(nFieldValues[ct]);
                    }
                    
                }
                else if (nFieldType[ct] == (byte)DataType.DateTime)
                    oCommand.Parameters.Add("@" + nFieldArray[ct], DbType.DateTime).Value = Convert.ToDateTime(nFieldValues[ct]);
            }

            // For the where parameters, whereFldType supplies each name after "@", whereFldValue
            // supplies the DataType code and whereFldValues the value. The value is added as the
            // string given, with no conversion.
            for (byte ct = 0; ct < whereFldValues.Length; ct++)
            {
                if (whereFldValue[ct] == (byte)DataType.String)
                    oCommand.Parameters.Add("@" + whereFldType[ct], DbType.AnsiStringFixedLength).Value = whereFldValues[ct];
                else if (whereFldValue[ct] == (byte)DataType.Number)
                    oCommand.Parameters.Add("@" + whereFldType[ct], DbType.Double).Value = whereFldValues[ct];
                else if (whereFldValue[ct] == (byte)DataType.DateTime)
                    oCommand.Parameters.Add("@" + whereFldType[ct], DbType.DateTime).Value = whereFldValues[ct];
            }

            // An empty table name returns 0 only after the command has been built, and nothing is
            // executed.
            if (nTableName != "")
            {

                // Any state other than Closed is closed first, so the command always runs on a
                // freshly opened connection.
                if (oConnection.State != ConnectionState.Closed) { oConnection.Close(); }
                oConnection.Open();
                int iRowAffected = 0;
                iRowAffected = oCommand.ExecuteNonQuery();
                oConnection.Close();
                return (uint)iRowAffected;
            }
            else
            { return 0; }
        }


        /// <summary>
        /// DELETE RECORD
        /// </summary>
        public uint Delete(string nTableName, string whereClause, string[] whereFld, byte[] whereFldType, string[] whereFldValue)
        {
            // For example, whereClause "Id = @Id", names {"Id"}, types {2} and values {"7"} delete
            // the rows where Id equals 7. A number value goes through Convert.ToInt32, and there
            // is no catch, so errors reach the caller.
            string subDel;
            subDel = "DELETE from " + nTableName + " where " + whereClause;
            oCommand = oConnection.CreateCommand();
            oCommand.CommandText = subDel;
            for (byte ct = 0; ct < whereFldValue.Length; ct++)
            {
                if (whereFldType[ct] == (byte)DataType.String)
                    oCommand.Parameters.Add("@" + Convert.ToString(whereFld[ct]), DbType.AnsiStringFixedLength, 4000).Value = Convert.ToString(whereFldValue[ct]);
                else if (whereFldType[ct] == (byte)DataType.Number)
                    oCommand.Parameters.Add("@" + Convert.ToString(whereFld[ct]), DbType.Double).Value = Convert.ToInt32(whereFldValue[ct]);
                else if (whereFldType[ct] == (byte)DataType.DateTime)
                    oCommand.Parameters.Add("@" + Convert.ToString(whereFld[ct]), DbType.DateTime).Value = Convert.ToDateTime(whereFldValue[ct]);
            }
            if (nTableName != "")
            {
                if (oConnection.State != ConnectionState.Closed) { oConnection.Close(); }
                oConnection.Open();
                int iRowAffected = 0;
                iRowAffected = oCommand.ExecuteNonQuery();
                oConnection.Close();
                return (uint)iRowAffected;
            }
            else
            { return 0; }
        }

        
        /// <summary>
        /// EXECUTING QUERY
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        
        public uint ExecuteQuery(string query)
        {
            // Runs any non-select text as given and returns the affected row count. An empty query
            // returns 0 without opening the connection. There is no catch, so errors reach the
            // caller.
            if (query != "")
            {
                oCommand = oConnection.CreateCommand();
                oCommand.CommandText = query;
                if (oConnection.State != ConnectionState.Closed) { oConnection.Close(); }
                oConnection.Open();
                int iRowAffected = 0;
                iRowAffected = oCommand.ExecuteNonQuery();
                oConnection.Close();
                oCommand.Dispose();
                return (uint)iRowAffected;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// GETTING SQL DATETIME
        /// </summary>
        /// <returns></returns>
        public DateTime GetSqlDateTime()
        {
            // SQLite's datetime('now','localtime') returns text in the form "YYYY-MM-DD HH:MM:SS",
            // which Convert.ToDateTime parses. If the select fails, SelData returns a set with no
            // table, and indexing Tables[0] throws here.
            oDataSet = SelData("SELECT datetime('now','localtime') As Date");
            DateTime CurSqlDateTime = Convert.ToDateTime(oDataSet.Tables[0].Rows[0]["Date"]);
            return CurSqlDateTime;
        }

        /// <summary>
        /// Any exception while reading the Date value of the first row, for example when SelData
        /// returns a set with no table, is swallowed. The local clock time from DateTime.Now is
        /// returned instead.
        /// </summary>
        public DateTime GetSqlDateTime(Byte ct)
        {
            DateTime CurSqlDateTime;
            try
            {
                oDataSet = SelData("SELECT Convert(varchar,getdate(), " + ct + ") As Date");
                CurSqlDateTime = Convert.ToDateTime(oDataSet.Tables[0].Rows[0]["Date"]);
            }
            catch (Exception)
            {
                CurSqlDateTime = DateTime.Now;
            }
            return CurSqlDateTime;
        }
    }
}
