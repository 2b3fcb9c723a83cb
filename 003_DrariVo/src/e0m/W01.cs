/*
 * Wraps one SQLite database: it builds connection strings from a folder and file name, runs
 * selects into DataSets or a reader, reads counts, maxima and single values, and runs
 * parameterized insert, update and delete statements. Most methods share the connection
 * m_dbConnection and the command field m_dbCommand, closing and reopening the connection around
 * each statement so it is closed again afterwards; SelectDataReader and GetConnection instead
 * leave it open. A second connection, UpdateConnection, serves a batch path: FillBlankDataSet
 * loads a table shape into UpdateDataSet, callers add rows, and UpdateViaDataSet writes them in
 * one transaction. Typed values arrive as parallel arrays of names, DataType codes and strings,
 * converted per code into command parameters. Many failures go to m_log.PC0 and become empty or
 * zero results, while some methods let exceptions reach the caller.
 */
using System;
using System.Linq;
using System.IO;
using System.Data;
using System.Data.SQLite;
using wCA;
using wkC;

namespace e0m
{
  public class W01
  {
    #region Declarations
    // sqlite database
    SQLiteConnection m_dbConnection;

    /// <summary>
    /// Shared by most query methods, each of which replaces it with a new command, so it only ever
    /// holds the command of the latest call.
    /// </summary>
    SQLiteCommand m_dbCommand;
    SQLiteCommand m_dbInsertCommand;

    /// <summary>
    /// Only the filtered SelectData and GetMaxOrMinimum assign and use this adapter.
    /// </summary>
    SQLiteDataAdapter m_dbAdapter;

    /// <summary>
    /// Replaced with a new DataSet by SelectData, GetCount and GetMaxOrMinimum, so it holds the
    /// result of whichever of these ran last; GetCount and GetMaxOrMinimum clear it before
    /// returning.
    /// </summary>
    public DataSet TabletData;
    /// <summary>
    /// Only GetMaxOrMinimum reads it, as a lower bound on the value it returns; both constructors
    /// set it to 100000.
    /// </summary>
    public uint ConnectionTimeOut;

    /// <summary>
    /// Set only by the parameterless constructor; the other constructor leaves both null. They are
    /// passed on to ConfigureConnection and BuildConnectionString.
    /// </summary>
    string m_userName;
    string m_password;

    /// <summary>
    /// Defaults for the OpenDatabase and BuildConnectionString overloads that take no flags. Only
    /// the parameterless constructor sets them to true; with the string constructor they stay false
    /// unless the setters are called.
    /// </summary>
    bool m_compress;
    bool m_createNew;

    /// <summary>
    /// Kept apart from m_dbConnection so the DataSet update path (FillBlankDataSet,
    /// UpdateViaDataSet) does not share a connection with the other queries. The constructors give
    /// it no connection string, so callers set one, for example through UpdateDbConnection, before
    /// filling.
    /// </summary>
    public SQLiteConnection UpdateConnection;// SQLite Database Connection for dataset updates
    public SQLiteCommand UpdateCommand;
    public SQLiteCommandBuilder UpdateCommandBuilder;
    public SQLiteDataAdapter UpdateAdapter;
    public DataSet UpdateDataSet;

    /// <summary>
    /// Codes callers put in the fieldTypes, filterTypes and fieldTypes arrays, one byte per value.
    /// A code outside 1 to 3 adds no parameter for that value.
    /// </summary>
    public enum DataType
    {
      String = 1,
      Number = 2,
      DateTime = 3
    }

    pCB m_log;
    #endregion

    #region Initialization
    /// <summary>
    /// A static constructor runs once, before the first instance is created or any static member is
    /// used.
    /// </summary>
    static W01()
    {
      gSXj.kSXC.BSXE();
    }

    public W01()
    {
      oSwT.HSwG.mSjp();
                    
      m_dbConnection = new SQLiteConnection();
      m_dbCommand = new SQLiteCommand();

      m_dbInsertCommand = new SQLiteCommand();
      m_dbAdapter = new SQLiteDataAdapter();

      ConnectionTimeOut = 100000;

      UpdateConnection = new SQLiteConnection();
      UpdateCommand = null;
      UpdateCommandBuilder = null;
      UpdateAdapter = null;
      UpdateDataSet = null;
      m_log = new pCB();

      m_userName = "Admin";
      m_password = "<password>";

      m_compress = true;
      m_createNew = true;


        // Instantiates database connection
        string connectionString = "";
      // Replaces the connection created above with one whose connection string is empty, so a
      // database must be chosen with OpenDatabase, ConfigureConnection or SetConnectionString
      // before any query.
      m_dbConnection = new SQLiteConnection(connectionString);
    }

    public W01(string connectionString)
    {
      oSwT.HSwG.mSjp();
                    
      m_dbConnection = new SQLiteConnection();
      m_dbCommand = new SQLiteCommand();

      m_dbInsertCommand = new SQLiteCommand();
      m_dbAdapter = new SQLiteDataAdapter();

      ConnectionTimeOut = 100000;

      UpdateConnection = new SQLiteConnection();
      UpdateCommand = null;
      UpdateCommandBuilder = null;
      UpdateAdapter = null;
      UpdateDataSet = null;
      m_log = new pCB();
      
      // Unlike the parameterless constructor, this one leaves m_userName, m_password, m_compress
      // and m_createNew at their defaults.
      m_dbConnection = new SQLiteConnection(connectionString);
    }

    public string GetConnectionString()
    {
      return m_dbConnection.ConnectionString;
    }

    public void SetConnectionString(string value)
    {
      m_dbConnection.ConnectionString = value;
    }

    //provides mechanism for retrieving value
    public SQLiteConnection GetDatabaseObject()
    {
      return m_dbConnection;
    }

    /// <summary>
    /// Swaps the live connection used by every query method; a null here is handled by
    /// ConfigureConnection, which then creates a new connection.
    /// </summary>
    public void SetDatabaseObject(SQLiteConnection value)
    {
      m_dbConnection = value;
    }

    public bool GetCompress()
    {
      return m_compress;
    }

    public void SetCompress(bool value)
    {
      m_compress = value;
    }

    public bool GetCreateNew()
    {
      return m_createNew;
    }

    public void SetCreateNew(bool value)
    {
      m_createNew = value;
    }
    #endregion

    // the following database methods simplify the call basic execute sql functions
    public void OpenDatabase(string dataBaseName, bool compress, bool createNew)
    {
      ConfigureConnection(gk2.DatabaseFolder, dataBaseName, compress, createNew, m_userName, m_password);
    }

    //Opens Database based on Registry File Name and Starting Directory.
    public void OpenDatabase(string startDirectory, string dataBaseName, bool compress, bool createNew)
    {
      //Sets the DataBase connection 
      ConfigureConnection(startDirectory, dataBaseName, compress, createNew, m_userName, m_password);
    }

    public void OpenDatabase(string startDirectory, string dataBaseName)
    {
      //Sets the DataBase connection 
      ConfigureConnection(startDirectory, dataBaseName, m_compress, m_createNew, m_userName, m_password);
    }

    /// <summary>
    /// Splits at the last backslash only. "C:\db\main.db" gives the folder "C:\db" and the name
    /// "main.db"; a path ending in a backslash gives an empty name. A path without a backslash,
    /// forward slashes included, is treated as a bare file name.
    /// </summary>
    public void OpenDatabase(string path)
    {
      string dataBaseName = string.Empty;
      string startDirectory;
      startDirectory = string.Empty;

      if (path.Contains("\\") == true)
      {
        startDirectory = path.Substring(0, path.LastIndexOf("\\"));
        dataBaseName = path.Substring(path.LastIndexOf("\\") + 1);
      }
      else
      {
        // A bare file name is taken to be in the default directory gk2.DatabaseFolder.
        startDirectory = gk2.DatabaseFolder;

        //Passed in path is the database name
        dataBaseName = path;
      }

      ConfigureConnection(startDirectory, dataBaseName, m_compress, m_createNew, m_userName, m_password);
    }

    /// <summary>
    /// Only sets the connection string and does not open the connection; each query method opens it
    /// when it runs. Example: folder "C:\data", name "a.db", createNew and compress true give "Data
    /// Source=C:\data\a.db;Version=3;New=True;Compress=True;synchronous=ON;".
    /// </summary>
    public void ConfigureConnection(string startDirectory, string dataBaseName, bool compress, bool createNew, string userName, string password)
    {
      //Version=3	USING SQLite Engine version 3
      //New=False	Open existing database - If true we would CREATE a database if the file doesn’t exist
      //Compress=True	SQLite will compress the database for us to save space
      //synchronous=ON Will Provide back the state of the file written to the disk (i.e. not buffered state)

      string sqlConnectString = string.Format("Data Source={0};Version=3;New={1};Compress={2};synchronous=ON;",
                                       Path.Combine(startDirectory, dataBaseName), createNew, compress);

      //Sets the SQLite connection 
      if (m_dbConnection == null)
      {
        m_dbConnection = new SQLiteConnection(sqlConnectString);
      }
      else
      {
        // The connection string cannot be changed while the connection is open, so an open
        // connection is closed first.
        if (m_dbConnection.State == System.Data.ConnectionState.Open)
        {
          m_dbConnection.Close();
        }

        m_dbConnection.ConnectionString = sqlConnectString;
      }
    }

    /// <summary>
    /// Returns the string without touching m_dbConnection; it differs from the one
    /// ConfigureConnection builds only in synchronous=OFF.
    /// </summary>
    public string BuildConnectionString(string dataBaseName, bool compress, bool createNew)
    {
      string sqlConnectStringBB = BuildConnectionString(gk2.DatabaseFolder, dataBaseName, compress, createNew, m_userName, m_password);
      return sqlConnectStringBB;
    }

    public string BuildConnectionString(string startDirectory, string dataBaseName, bool compress, bool createNew)
    {
      string sqlConnectStringBB = BuildConnectionString(startDirectory, dataBaseName, compress, createNew, m_userName, m_password);
      return sqlConnectStringBB;
    }

    public string BuildConnectionString(string startDirectory, string dataBaseName)
    {
      string sqlConnectStringBB = BuildConnectionString(startDirectory, dataBaseName, m_compress, m_createNew, m_userName, m_password);
      return sqlConnectStringBB;
    }

    /// <summary>
    /// Splits the path exactly as OpenDatabase(string) does, then builds with the instance defaults
    /// for compress and createNew.
    /// </summary>
    public string BuildConnectionString(string path)
    {
      string dataBaseName = string.Empty;
      string startDirectory;
      startDirectory = string.Empty;

      if (path.Contains("\\") == true)
      {
        startDirectory = path.Substring(0, path.LastIndexOf("\\"));
        dataBaseName = path.Substring(path.LastIndexOf("\\") + 1);
      }
      else
      {
        startDirectory = gk2.DatabaseFolder;

        //Passed in path is the database name
        dataBaseName = path;
      }

      string sqlConnectStringBB = BuildConnectionString(startDirectory, dataBaseName, m_compress, m_createNew, m_userName, m_password);

      return sqlConnectStringBB;
    }

    public string BuildConnectionString(string startDirectory, string dataBaseName, bool compress, bool createNew, string userName, string password)
    {
      //Version=3	USING SQLite Engine version 3
      //New=False	Open existing database - If true we would CREATE a database if the file doesn’t exist
      //Compress=True	SQLite will compress the database for us to save space
      //synchronous=OFF Will NOT Provide back the state of the file written to the disk (i.e. will always buffer)

      string sqlConnectString = string.Format("Data Source={0};Version=3;New={1};Compress={2};synchronous=OFF;",
                                       Path.Combine(startDirectory, dataBaseName), createNew, compress);
      return sqlConnectString;
    }

    /// <summary>
    /// Works on UpdateConnection, not m_dbConnection. The command builder attached to UpdateAdapter
    /// generates the insert, update and delete commands from the select, which UpdateViaDataSet
    /// later runs. Fill opens and closes a closed connection by itself. On failure UpdateDataSet is
    /// left as a DataSet with no tables.
    /// </summary>
    public void FillBlankDataSet(string selectStatement)
    {
      try
      {
        UpdateDataSet = new DataSet();

        UpdateCommand = new SQLiteCommand(selectStatement, UpdateConnection);
        UpdateAdapter = new SQLiteDataAdapter(UpdateCommand);
        UpdateCommandBuilder = new SQLiteCommandBuilder(UpdateAdapter);
        UpdateAdapter.Fill(UpdateDataSet);

      }
      catch (Exception e)
      {
        m_log.PC0("cSqLiteFunction|FillBlankDataSet()|exception:" + e.Message);
      }
    }

    /// <summary>
    /// Fills the DataSet of target, not of this instance, with the SystemCleaner rows whose SCID is
    /// -1; when there are none, the table comes back with its columns and no rows, ready for new
    /// rows.
    /// </summary>
    public void FillBlankSystemCleaner(W01 target)
    {
      target.FillBlankDataSet(string.Format("select * from {0} where {1} = -1", "SystemCleaner", "SCID"));
    }

    public void FillBlankRBCleaner(W01 target)
    {
      target.FillBlankDataSet(string.Format("select * from {0} where {1} = -1", "RBCleaner", "SCID"));
    }

    public void FillBlankTempFile(W01 target)
    {
      target.FillBlankDataSet(string.Format("select * from {0} where {1} = -1", "TempFile", "SCID"));
    }

    /// <summary>
    /// Call after FillBlankDataSet and after adding rows to UpdateDataSet.Tables[0]. Returns false
    /// with nothing written when no DataSet was filled or the table has no rows. If the fill had
    /// failed and left no table, Tables[0] throws, which is caught and logged, and false is
    /// returned.
    /// </summary>
    public bool UpdateViaDataSet()
    {
      bool updated = false;
      try
      {
        if (UpdateDataSet == null)
        {
          return false;
        }

        if (UpdateDataSet.Tables[0].Rows.Count == 0)
        {
          return false;
        }


        // Open a SQLite Connection to update database table
        if (UpdateConnection.State != ConnectionState.Open)
        {
          UpdateConnection.Open();
        }

        // The adapter update runs inside this transaction, so the rows are committed together only
        // when Update succeeds; if it throws, the transaction is disposed without a commit.
        SQLiteTransaction transaction = UpdateConnection.BeginTransaction();

        try
        {
          UpdateAdapter.Update(UpdateDataSet.Tables[0]);

          transaction.Commit();

          // The disposed DataSet stays in UpdateDataSet, so dTset and UpdateData still return it
          // after a successful update.
          UpdateDataSet.Dispose();

          updated = true;
        }
        finally
        {
          if (transaction != null)
          {
            transaction.Dispose();
          }
        }
        UpdateConnection.Close();

      }
      catch (Exception e)
      {
        m_log.PC0("cSqLiteFunction|UpdateViaDataSet()|exception:" + e.Message);
      }

      return updated;
    }

    /// <summary>
    /// Each call gives a new DataSet, also stored in TabletData. On failure the DataSet returned
    /// has whatever Fill put in it before the error, often no tables; GetServerDate(byte) checks
    /// Tables.Count for that case.
    /// </summary>
    public DataSet SelectData(string selectStatement)
    {
      TabletData = new DataSet();

      try
      {
        TabletData.Clear();
        SQLiteDataAdapter adapter = new SQLiteDataAdapter();

        m_dbCommand = new SQLiteCommand(selectStatement, m_dbConnection);

        adapter = new SQLiteDataAdapter(m_dbCommand);

        adapter.Fill(TabletData);

        m_dbCommand.Dispose();

        return TabletData;
      }
      catch (Exception ex)
      {
        string message = String.Format("cSqliteFunction|SelectData({0}):error:{1}", selectStatement, ex);

        m_log.PC0(message);

        return TabletData;
      }
    }

    /// <summary>
    /// Leaves the connection open for the reader, which the caller owns and must dispose. Methods
    /// here that close m_dbConnection should not run while the reader is still in use. Returns null
    /// when the command fails.
    /// </summary>
    public SQLiteDataReader SelectDataReader(string selectStatement)
    {
      SQLiteDataReader reader = null;
      try
      {
        m_dbCommand = new SQLiteCommand(selectStatement, m_dbConnection);

        if (m_dbConnection.State == System.Data.ConnectionState.Closed)
        {
          m_dbConnection.Open();
        }
        reader = m_dbCommand.ExecuteReader();

        return reader;
      }
      catch (Exception ex)
      {
        string message = String.Format("cSqliteFunction|SelectDataReader({0}):error:{1}", selectStatement, ex);

        m_log.PC0(message);

        return reader;
      }
    }

    //Function for select procedure and adding filter
    public DataSet SelectData(string selectStatement, string filterParams, string[] fieldNames, byte[] fieldTypes, string[] fValues)
    {
      TabletData = new DataSet();
      TabletData.Clear();

      string statement = "";

      try
      {
        //Validate the filter paramater
        if (fieldNames.Length == fieldTypes.Length && fieldTypes.Length == fValues.Length)
        {
          statement = selectStatement + " where " + filterParams;

          //Set command parameters
          m_dbCommand = new SQLiteCommand(statement, m_dbConnection);

          for (byte index = 0; index < fValues.Length; index++)
          {
            //String = 1,
            if (fieldTypes[index] == ((byte)(DataType.String)))
            {
              m_dbCommand.Parameters.Add("@" + fieldNames[index],
                      System.Data.DbType.AnsiStringFixedLength, 4000).Value = Convert.ToString(fValues[index]);
            }
            else if (fieldTypes[index] == ((byte)(DataType.Number)))//Number = 2,
            {
              // Number values go through Convert.ToInt32, so "5.5" or "" throws; the catch below
              // logs it and returns the empty DataSet.
              m_dbCommand.Parameters.Add("@" + fieldNames[index],
                      System.Data.DbType.Double).Value = Convert.ToInt32(fValues[index]);
            }
            else if (fieldTypes[index] == ((byte)(DataType.DateTime)))//DateTime = 3
            {
              m_dbCommand.Parameters.Add("@" + fieldNames[index],
                    System.Data.DbType.DateTime).Value = Convert.ToDateTime(fValues[index]);
            }
          }

          //Set adapter
          m_dbAdapter = new SQLiteDataAdapter(m_dbCommand);

          m_dbAdapter.Fill(TabletData);

          return TabletData;
        }
        else
        {
          return TabletData;
        }

      }
      catch (Exception ex)
      {
        string message = String.Format("cSqliteFunction|SelectData({0},{1}):error:{2}", selectStatement, filterParams, ex);
        m_log.PC0(message);

        return TabletData;
      }
    }

    /// <summary>
    /// Count(column) counts the rows where that column is not NULL; the aggregate always yields one
    /// row, so the check below only guards an empty result. No exception is caught here.
    /// </summary>
    public uint GetCount(string tableName, string columnName)
    {
      TabletData = new DataSet();
      string query = "";
      uint count = 0;

      query = "SELECT Count(" + columnName + ") as Cnt from " + tableName;

      SQLiteCommand dbComand = new SQLiteCommand(query, m_dbConnection);

      SQLiteDataAdapter dbAdapter = new SQLiteDataAdapter(dbComand);

      dbAdapter.Fill(TabletData);

      if (TabletData.Tables[0].Rows.Count > 0)
      {
        count = Convert.ToUInt32(TabletData.Tables[0].Rows[0]["Cnt"]);
      }
      TabletData.Clear();

      return count;
    }

    /// <summary>
    /// Opens its own connection instead of using an adapter, and closes it afterwards. An empty
    /// filter leaves the query without a where clause. Exceptions reach the caller.
    /// </summary>
    public uint GetCount(string tableName, string columnName, string filter)
    {
      string query = "";
      uint count = 0;

      query = "SELECT Count(" + columnName + ") as Cnt from " + tableName;

      if (filter != string.Empty)
      {
        query = query + " where " + filter;
      }

      m_dbCommand = new SQLiteCommand(query, m_dbConnection);

      if (m_dbConnection.State == System.Data.ConnectionState.Open)
      {
        m_dbConnection.Close();
      }
      m_dbConnection.Open();

      count = Convert.ToUInt32(m_dbCommand.ExecuteScalar());

      m_dbConnection.Close();

      return count;
    }

    /// <summary>
    /// The first column of the first row is converted to uint. No rows gives null, which converts
    /// to 0; a NULL result throws InvalidCastException and a negative value OverflowException, both
    /// caught so 0 is returned.
    /// </summary>
    public uint GetScalar(string queryStatement)
    {
      uint result = 0;
      try
      {

        m_dbCommand = new SQLiteCommand(queryStatement, m_dbConnection);

        if (m_dbConnection.State == System.Data.ConnectionState.Open)
        {
          m_dbConnection.Close();
        }
        m_dbConnection.Open();

        result = Convert.ToUInt32(m_dbCommand.ExecuteScalar());
        m_dbConnection.Close();

        m_dbCommand.Dispose();

        return result;
      }
      catch (Exception ex)
      {
        m_log.PC0(String.Format("getScalar({0})|error:{1}", queryStatement, ex.Message));
        if (m_dbConnection.State == System.Data.ConnectionState.Open)
        {
          m_dbConnection.Close();
        }

        return result;
      }
    }

    /// <summary>
    /// Convert.ToString turns both a missing row and a NULL value into an empty string, so "" can
    /// mean either case or a caught failure.
    /// </summary>
    public string GetScalarString(string queryStatement)
    {
      string result = string.Empty;

      try
      {
        m_dbCommand = new SQLiteCommand(queryStatement, m_dbConnection);

        if (m_dbConnection.State == System.Data.ConnectionState.Open)
        {
          m_dbConnection.Close();
        }
        m_dbConnection.Open();

        result = Convert.ToString(m_dbCommand.ExecuteScalar());
        m_dbConnection.Close();

        m_dbCommand.Dispose();

        return result;
      }
      catch (Exception ex)
      {
        if (m_dbConnection.State == System.Data.ConnectionState.Open)
        {
          m_dbConnection.Close();
        }

        m_log.PC0(String.Format("getScalar({0})|error:{1}", queryStatement, ex.Message));

        return result;
      }
    }

    /// <summary>
    /// IFNULL makes an empty table return 0 rather than NULL. A negative maximum overflows uint;
    /// the exception is caught and 0 returned.
    /// </summary>
    public uint GetMax(string tableName, string columnName)
    {
      uint max = 0;

      try
      {
        string query = "SELECT IFNULL(Max(" + columnName + ") ,0) as Mx from " + tableName;

        m_dbCommand = new SQLiteCommand(query, m_dbConnection);

        if (m_dbConnection.State == System.Data.ConnectionState.Open)
        {
          m_dbConnection.Close();
        }
        m_dbConnection.Open();

        max = Convert.ToUInt32(m_dbCommand.ExecuteScalar());
        m_dbConnection.Close();

        return max;
      }
      catch (Exception ex)
      {
        if (m_dbConnection.State == System.Data.ConnectionState.Open)
        {
          m_dbConnection.Close();
        }

        m_log.PC0(String.Format("getMax({0})|error:{1}", tableName, ex.Message));

        return max;
      }
    }

    /// <summary>
    /// Same query as GetMax plus an optional filter, but without a try block, so conversion or SQL
    /// errors reach the caller.
    /// </summary>
    public uint GetMax(string tableName, string columnName, string filter)
    {
      string query;
      uint max = 0;

      query = "SELECT IFNULL(Max(" + columnName + "),0) as Mx from " + tableName;

      if (filter != "")
      {
        query = query + " where " + filter;
      }

      m_dbCommand = new SQLiteCommand(query, m_dbConnection);

      if (m_dbConnection.State == System.Data.ConnectionState.Open)
      {
        m_dbConnection.Close();
      }
      m_dbConnection.Open();

      max = Convert.ToUInt32(m_dbCommand.ExecuteScalar());
      m_dbConnection.Close();

      return max;
    }

    /// <summary>
    /// Raises the maximum to at least ConnectionTimeOut and uses 200000 when the column has no
    /// values. With the default 100000: a maximum of 42 returns 100000, 150000 returns 150000, and
    /// an empty table returns 200000.
    /// </summary>
    public uint GetMaxOrMinimum(string tableName, string columnName)
    {
      TabletData = new DataSet();
      string query;
      uint max = 0;

      query = "SELECT Max(" + columnName + ") as Mx from " + tableName;

      m_dbCommand = new SQLiteCommand(query, m_dbConnection);

      m_dbAdapter = new SQLiteDataAdapter(m_dbCommand);

      m_dbAdapter.Fill(TabletData);

      if (TabletData.Tables[0].Rows[0]["Mx"] != System.DBNull.Value)
      {
        max = Convert.ToUInt32(TabletData.Tables[0].Rows[0]["Mx"]);
        if (max < ConnectionTimeOut)
        {
          max = ConnectionTimeOut;
        }
      }
      else
      {
        max = 200000;
      }
      TabletData.Clear();

      return max;
    }

    public uint InsertData(string tableName, string[] columnNames, byte[] fieldTypes, string[] fValues)
    {
      try
      {

        string statement = "";
        string parameterList = "";
        string columnList = "";


        for (int index = 0; index < fValues.Length; index++)
        {
          if (index != fValues.Length - 1)
          {
            columnList = columnList + Convert.ToString(columnNames[index]) + ",";
            parameterList = parameterList + "@" + Convert.ToString(columnNames[index]) + ",";
          }
          else
          {
            columnList = columnList + Convert.ToString(columnNames[index]);
            parameterList = parameterList + "@" + Convert.ToString(columnNames[index]);
          }
        }

        if (parameterList != "" && parameterList != null && tableName != "")
        {
          statement = "insert into " + tableName + " (" + columnList + ") values (" + parameterList + ")";

          //Set command parameters
          m_dbCommand = m_dbConnection.CreateCommand();

          m_dbCommand.CommandText = statement;

          for (byte index = 0; index < fValues.Length; index++)
          {
            //String = 1,
            if (Convert.ToString(fieldTypes[index]) == "1")
            {
              m_dbCommand.Parameters.Add("@" + Convert.ToString(columnNames[index]),
                      System.Data.DbType.AnsiStringFixedLength, 5000).Value = Convert.ToString(fValues[index]);
            }
            else if (Convert.ToString(fieldTypes[index]) == "2")//Number = 2,
            {
              // For Number columns, "true" and "false" in any case become 1 and 0, an empty string
              // becomes NULL, and anything else must parse as Int32.
              if (fValues[index].ToString() != string.Empty)
              {
                if (fValues[index].ToString().ToLower() == "true")
                {
                  m_dbCommand.Parameters.Add("@" + Convert.ToString(columnNames[index]),
                      System.Data.DbType.Double).Value = 1;
                }
                else if (fValues[index].ToString().ToLower() == "false")
                {
                  m_dbCommand.Parameters.Add("@" + Convert.ToString(columnNames[index]),
                      System.Data.DbType.Double).Value = 0;
                }
                else
                {
                  m_dbCommand.Parameters.Add("@" + Convert.ToString(columnNames[index]),
                      System.Data.DbType.Double).Value = Convert.ToInt32(fValues[index]);
                }
              }
              else
              {
                m_dbCommand.Parameters.Add("@" + Convert.ToString(columnNames[index]),
                      System.Data.DbType.Double).Value = System.DBNull.Value;
              }
            }
            else if (Convert.ToString(fieldTypes[index]) == "3")//DateTime = 3
            {
              m_dbCommand.Parameters.Add("@" + Convert.ToString(columnNames[index]),
                    System.Data.DbType.DateTime).Value = Convert.ToDateTime(fValues[index]);
            }
          }

          if (m_dbConnection.State == System.Data.ConnectionState.Open)
          {
            m_dbConnection.Close();
          }
          m_dbConnection.Open();
          int nRet = 0;
          nRet = m_dbCommand.ExecuteNonQuery();
          m_dbConnection.Close();

          m_dbCommand.Dispose();

          return (uint)nRet;
        }
        else
        {
          return 0;
        }
      }
      catch (Exception ex)
      {
        // On failure the connection is closed and the command disposed, so the next call starts
        // from a closed connection.
        m_log.PC0(String.Format("insertData({0})|error:{1}", tableName, ex.ToString()));
        m_dbConnection.Close();

        if (m_dbCommand != null)
        {
          m_dbCommand.Dispose();
        }
        return 0;
      }
    }

    public bool doesTableExist(string tableName)
    {
      bool exists = false;

      try
      {
        // The file path is taken from the connection string (its key found in any case), up to
        // the next ';'. "Data Source=C:\x.db;Version=3" gives "C:\x.db". When the key is
        // missing, the file check is skipped.
        string connStr = m_dbConnection.ConnectionString;
        if (connStr.ToLower().IndexOf("data source=") != -1)
        {
          connStr = connStr.Substring(connStr.ToLower().IndexOf("data source=") + "data source=".Length);
          // A connection string with no ';' after the path throws here; the catch then returns
          // false. Strings from ConfigureConnection and BuildConnectionString always end in ';'.
          connStr = connStr.Substring(0, connStr.IndexOf(";"));
          if (!System.IO.File.Exists(connStr))
          {//the file doesn't exist so the table can't either
            return false;
          }
        }

        using (SQLiteCommand cmd = new SQLiteCommand(m_dbConnection))
        {
          if (m_dbConnection.State == System.Data.ConnectionState.Open)
          {
            m_dbConnection.Close();
          }
          m_dbConnection.Open();

          // sqlite_master also lists indexes, views and triggers, so any of these with the given
          // name counts as existing. Lowering both sides makes the match ignore case.
          cmd.CommandText = "SELECT name FROM sqlite_master WHERE lower(name)=@name";
          cmd.Parameters.AddWithValue("@name", tableName.ToLower());

          using (SQLiteDataReader rdr = cmd.ExecuteReader())
          {
            if (rdr.HasRows)
            {
              exists = true;
            }
            else
            {
              exists = false;
            }
            rdr.Dispose();
          }

          m_dbConnection.Close();

          cmd.Dispose();
        }
      }
      catch (Exception ex)
      {
        m_log.PC0(String.Format("doesTableExist({0})|error:{1}", tableName, ex.Message));

        return false;
      }
      return exists;
    }

    public uint UpdateRecord(string tableName, string[] columnNames, byte[] fieldTypes, string[] fValues, string whereClause,
      string[] fieldNames, byte[] filterTypes, string[] filterValues)
    {
      string statement = "";

      string setList = "";

      for (byte index = 0; index < fValues.Length; index++)
      {

        if (index != fValues.Length - 1)
        {
          setList = setList + columnNames[index] + " = @" + columnNames[index] + ",";
        }
        else
        {
          setList = setList + columnNames[index] + " = @" + columnNames[index];
        }
      }
      statement = "UPDATE " + tableName + " set " + setList + " where " + whereClause;

      //Set command parameters
      m_dbCommand = m_dbConnection.CreateCommand();

      m_dbCommand.CommandText = statement;

      //SET SECTION
      for (byte index = 0; index < fValues.Length; index++)
      {
        if (fieldTypes[index] == 1)
        {
          m_dbCommand.Parameters.Add("@" + columnNames[index],
                  System.Data.DbType.AnsiStringFixedLength).Value = Convert.ToString(fValues[index]);
        }
        else if (fieldTypes[index] == 2)
        {
          // Unlike InsertData, an empty Number value is not turned into NULL; Convert.ToInt32
          // throws on it.
          if (fValues[index].ToString().ToLower() == "true")
          {
            m_dbCommand.Parameters.Add("@" + Convert.ToString(columnNames[index]),
                System.Data.DbType.Double).Value = 1;
          }
          else if (fValues[index].ToString().ToLower() == "false")
          {
            m_dbCommand.Parameters.Add("@" + Convert.ToString(columnNames[index]),
                System.Data.DbType.Double).Value = 0;
          }
          else
          {
            m_dbCommand.Parameters.Add("@" + Convert.ToString(columnNames[index]),
                System.Data.DbType.Double).Value = Convert.ToInt32(fValues[index]);
          }
        }
        else if (fieldTypes[index] == 3)//DateTime = 3
        {
          m_dbCommand.Parameters.Add("@" + columnNames[index],
                  System.Data.DbType.DateTime).Value = Convert.ToDateTime(fValues[index]);
        }
      }

      //WHERE SECTION
      for (byte index = 0; index < filterValues.Length; index++)
      {
        // Filter values are given to the parameters as strings, unconverted; the parameter's
        // DbType decides how they are bound.
        if (filterTypes[index] == 1)
        {
          m_dbCommand.Parameters.Add("@" + fieldNames[index],
                  System.Data.DbType.AnsiStringFixedLength).Value = filterValues[index];
        }
        else if (filterTypes[index] == 2)
        {
          m_dbCommand.Parameters.Add("@" + fieldNames[index],
                  System.Data.DbType.Double).Value = filterValues[index];
        }
        else if (filterTypes[index] == 3)//DateTime = 3
        {
          m_dbCommand.Parameters.Add("@" + fieldNames[index],
                  System.Data.DbType.DateTime).Value = filterValues[index];
        }
      }


      // The command is built above for any table name, but an empty name returns 0 before anything
      // runs.
      if (tableName != "")
      {
        if (m_dbConnection.State != ConnectionState.Closed)
        {
          m_dbConnection.Close();
        }
        m_dbConnection.Open();
        int nRet = 0;
        nRet = m_dbCommand.ExecuteNonQuery();
        m_dbConnection.Close();

        return (uint)nRet;
      }
      else
      {
        return 0;
      }
    }

    /// <summary>
    /// filterStatement is appended after " where " and refers to the values as "@" plus each
    /// fieldNames entry. Returns the number of rows deleted; exceptions reach the caller.
    /// </summary>
    public uint DeleteData(string tableName, string filterStatement, string[] fieldNames, byte[] fieldTypes, string[] fValues)
    {
      string statement = "";

      //DELETE from tblA where (Param=1)
      statement = "DELETE from " + tableName + " where " + filterStatement;

      //Set command parameters
      m_dbCommand = m_dbConnection.CreateCommand();

      m_dbCommand.CommandText = statement;

      //WHERE SECTION
      for (byte index = 0; index < fValues.Length; index++)
      {

        //String = 1, Number = 2, DateTime = 3
        if (fieldTypes[index] == ((byte)(DataType.String)))
        {
          m_dbCommand.Parameters.Add("@" + Convert.ToString(fieldNames[index]),
                  System.Data.DbType.AnsiStringFixedLength, 4000).Value = Convert.ToString(fValues[index]);
        }
        else if (fieldTypes[index] == ((byte)(DataType.Number)))//Number = 2,
        {
          m_dbCommand.Parameters.Add("@" + Convert.ToString(fieldNames[index]),
                  System.Data.DbType.Double).Value = Convert.ToInt32(fValues[index]);
        }
        else if (fieldTypes[index] == ((byte)(DataType.DateTime)))//DateTime = 3
        {
          m_dbCommand.Parameters.Add("@" + Convert.ToString(fieldNames[index]),
                  System.Data.DbType.DateTime).Value = Convert.ToDateTime(fValues[index]);
        }
      }


      if (tableName != "")
      {
        if (m_dbConnection.State != ConnectionState.Closed)
        {
          m_dbConnection.Close();
        }
        m_dbConnection.Open();
        int nRet = 0;
        nRet = m_dbCommand.ExecuteNonQuery();
        m_dbConnection.Close();

        return (uint)nRet;
      }
      else
      {
        return 0;
      }
    }

    /// <summary>
    /// An empty statement returns 0 without touching the connection. The connection is closed first
    /// if not already closed, so a reader opened by SelectDataReader will not survive this call.
    /// </summary>
    public uint ExecuteNonQuery(string queryStatement)
    {
      if (queryStatement != "")
      {
        m_dbCommand = m_dbConnection.CreateCommand();

        m_dbCommand.CommandText = queryStatement;

        if (m_dbConnection.State != ConnectionState.Closed)
        {
          m_dbConnection.Close();
        }
        m_dbConnection.Open();
        int nRet = 0;
        nRet = m_dbCommand.ExecuteNonQuery();
        m_dbConnection.Close();

        m_dbCommand.Dispose();

        return (uint)nRet;
      }
      else
      {
        return 0;
      }
    }

    /// <summary>
    /// Reads one row from the result; if SelectData fails and returns no table, the indexing throws
    /// and the exception reaches the caller.
    /// </summary>
    public DateTime GetServerDate()
    {
      TabletData = SelectData("SELECT Convert(varchar,getdate(), 120) As Date");

      DateTime Date = Convert.ToDateTime(TabletData.Tables[0].Rows[0]["Date"]);

      return Date;
    }

    /// <summary>
    /// The style number is appended to the SQL text as its decimal digits.
    /// </summary>
    public DateTime GetServerDate(byte styleID)
    {
      try
      {
        TabletData = SelectData("SELECT Convert(varchar,getdate(), " + styleID + ") As Date");

        if (TabletData.Tables.Count == 0)
        {
          return DateTime.Now;
        }

        DateTime Date = Convert.ToDateTime(TabletData.Tables[0].Rows[0]["Date"]);

        return Date;
      }
      catch (SQLiteException)
      {
        // A query that fails inside SelectData gives no table and falls back to local time above;
        // an SQLiteException does here, and other exceptions reach the caller.
        DateTime Date = DateTime.Now;

        return Date;
      }
    }

    #region Under the names the system cleaner's store (XVJ.OVP) calls them
    /// <summary>
    /// Configures the connection string only; the connection stays closed until a query opens it.
    /// </summary>
    public void CheckMyConnState(string startDirectory, string dataBaseName, bool compress, bool createNew) { OpenDatabase(startDirectory, dataBaseName, compress, createNew); }
    public bool CheckValidTableName(string tableName) { return doesTableExist(tableName); }
    // The store reads the schema through it, after queries that close the connection.
    public SQLiteConnection GetConnection() { if (m_dbConnection.State == ConnectionState.Closed) m_dbConnection.Open(); return m_dbConnection; }
    /// <summary>
    /// Loads the SystemCleaner shape into target's UpdateDataSet; no database transaction is begun
    /// here. EndTransaction writes the added rows in one transaction.
    /// </summary>
    public void BeginTransaction(W01 target) { FillBlankSystemCleaner(target); }
    public void BeginTransaction2(W01 target) { FillBlankRBCleaner(target); }
    public void BeginTransaction3(W01 target) { FillBlankTempFile(target); }
    /// <summary>
    /// Returns the DataSet the BeginTransaction methods filled, for callers to add rows to before
    /// EndTransaction.
    /// </summary>
    public DataSet dTset { get { return UpdateDataSet; } }
    public bool EndTransaction() { return UpdateViaDataSet(); }
    public DataSet ReadDataSet(string selectStatement) { return SelectData(selectStatement); }
    public uint InsertRecord(string tableName, string[] columnNames, byte[] fieldTypes, string[] fValues) { return InsertData(tableName, columnNames, fieldTypes, fValues); }
    #endregion

    #region Under the names the signature database loader (Fuf.Cuy) calls them
    /// <summary>
    /// Exposes TabletData, so it shows whichever query last replaced it and may be cleared after
    /// GetCount or GetMaxOrMinimum.
    /// </summary>
    public DataSet TableData { get { return TabletData; } set { TabletData = value; } }
    public DataSet QueryData(string selectStatement) { return SelectData(selectStatement); }
    /// <summary>
    /// Lets the loader supply the connection FillUpdateDataSet and SaveUpdateDataSet use, since the
    /// constructors give it no connection string.
    /// </summary>
    public SQLiteConnection UpdateDbConnection { get { return UpdateConnection; } set { UpdateConnection = value; } }
    public string ReadConnectionString() { return GetConnectionString(); }
    /// <summary>
    /// Call before UpdateData and SaveUpdateDataSet; unlike the BeginTransaction methods it fills
    /// this instance, with any select statement.
    /// </summary>
    public void FillUpdateDataSet(string selectStatement) { FillBlankDataSet(selectStatement); }
    public DataSet UpdateData { get { return UpdateDataSet; } }
    public bool SaveUpdateDataSet() { return UpdateViaDataSet(); }
    public uint RunNonQuery(string queryStatement) { return ExecuteNonQuery(queryStatement); }
    public bool TableExists(string tableName) { return doesTableExist(tableName); }
    public uint CountRows(string tableName, string columnName) { return GetCount(tableName, columnName); }
    #endregion
  }
}
