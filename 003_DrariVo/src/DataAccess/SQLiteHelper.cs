/*
 * Wraps one SQLiteConnection and one shared SQLiteCommand for a database file whose path, name,
 * user, password and connection arguments start from defaults set by init. The *_APCIP_DBase
 * methods combine the stored path and file name and forward to Create_DBase or Connect_DBase.
 * Those build a connection string and open the shared connection, and Copy_APCIP_DBase points it
 * at a temporary copy instead. Schema checks and table creation run through the shared command, so
 * they need a prior connect. Most methods catch exceptions and return false instead of throwing.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SQLite;

namespace DataAccess
{
    public class SQLiteHelper : IDisposable
    {
        /// <summary>
        /// These working settings are copied from the _DEF_ fields in the constructor and changed
        /// later through the setters and properties.
        /// </summary>
        private string _ConnectionStringArgs = string.Empty;
        private string _DatabaseFileName = string.Empty;
        private string _DatabasePath = string.Empty;
        private string _DatabaseUserName = string.Empty;
        private string _DatabasePassword = string.Empty;

        /// <summary>
        /// The _DEF_ fields are filled only by init.
        /// </summary>
        private string _DEF_ConnectionStringArgs = string.Empty;
        private string _DEF_DatabaseFileName = string.Empty;
        private string _DEF_DatabasePath = string.Empty;
        private string _DEF_DatabaseUserName = string.Empty;
        private string _DEF_DatabasePassword = string.Empty;
        /// <summary>
        /// Holds the temporary copy's path. It stays null until Copy_APCIP_DBase runs, which
        /// Delete_APCIP_DBase_Copy checks.
        /// </summary>
        private string _DatabaseCopyFileName = null;

        /// <summary>
        /// init must run before the copy step, which reads the defaults it fills. Any exception is
        /// swallowed, which can leave _dbConnection and _dbCommand null.
        /// </summary>
        public SQLiteHelper()
        {
            try
            {
                init();
                myInit();

                //Create the defaults
                this._ConnectionStringArgs = _DEF_ConnectionStringArgs;
                this._DatabaseFileName = _DEF_DatabaseFileName;
                this._DatabasePath = _DEF_DatabasePath;
                this._DatabaseUserName = _DEF_DatabaseUserName;
                this._DatabasePassword = _DEF_DatabasePassword;

                //Create the Connection
                this._dbConnection = new SQLiteConnection();
                // The command stays bound to this connection object, and the connect methods only
                // swap its connection string, so the command remains usable.
                this._dbCommand = this._dbConnection.CreateCommand();
            }
            catch (Exception ex)
            {
            }
        }

        public SQLiteConnection _dbConnection { get; set; }
        public SQLiteTransaction _dbTransaction { get; set; }
        public SQLiteDataAdapter dbAdapter { get; set; }
        public SQLiteCommandBuilder dbCommandBuilder { get; set; }
        public SQLiteCommand _dbCommand { get; set; }

        public bool IsTheTableExists(string TableName)
        {
            bool Result = false;
            // The command is shared, so its text is saved here and restored after the lookup.
            string OldCommandTextValue = this._dbCommand.CommandText;
            SQLiteParameter NameParam = null;

            try
            {
                //Setup the Command
                this._dbCommand.CommandText = "select name from SQLite_Master where name=@TableName";
                // The table name goes in as a parameter rather than being concatenated.
                NameParam = this._dbCommand.Parameters.AddWithValue("@TableName", TableName);
                Object BuffObj = this._dbCommand.ExecuteScalar();

                //Read the Return
                if (BuffObj != null && BuffObj.ToString() == TableName)
                {
                    Result = true;
                }
            }
            catch (Exception ex)
            {
                Result = false;
            }

            //Reset
            if (NameParam != null)
            {
                this._dbCommand.Parameters.Remove(NameParam);
            }
            this._dbCommand.CommandText = OldCommandTextValue;
            return Result;
        }

        public bool IsTheFieldExists(string TableName, string FieldName)
        {
            bool Result = false;
            // Only CommandType is saved, so after the call CommandText is left as the select
            // statement.
            CommandType OldCommandType = this._dbCommand.CommandType;
            try
            {
                // The table name is concatenated into the SQL, so an unknown table makes
                // FillSchema throw and the result stays false.
                this._dbCommand.CommandText = "Select * from " + TableName;
                this._dbCommand.CommandType = CommandType.Text;
                SQLiteDataAdapter da = new SQLiteDataAdapter(this._dbCommand);
                DataTable dataTable = new DataTable();
                // SchemaType.Source fills only the column definitions, not the rows.
                da.FillSchema(dataTable, SchemaType.Source);
                da.Dispose();
                da = null;

                if (dataTable != null &&
                    dataTable.Columns != null &&
                    dataTable.Columns.Contains(FieldName) == true)
                {
                    Result = true;
                }

                //Tidy
                dataTable.Dispose();
                dataTable = null;
            }
            catch (Exception ex)
            {
            }

            //Reset
            this._dbCommand.CommandType = OldCommandType;
            return Result;
        }

        /// <summary>
        /// Checks only that the combined database file exists on disk.
        /// </summary>
        public bool Is_APCIP_DBase_ConnectionString_Exists()
        {
            bool Result = true;
            string TxtBuff;

            try
            {
                //Get the File Name
                TxtBuff = Path.Combine(this._DatabasePath, this._DatabaseFileName);
                Result = Is_DBase_Connection_String_Exists(TxtBuff);
            }
            catch (Exception ex)
            {
                Result = false;
            }

            return Result;
        }

        public bool Is_DBase_Connection_String_Exists(string DatabaseFileName)
        {
            // File.Exists returns false for null, empty or invalid paths rather than throwing.
            bool Result = true;
            try
            {
                //Get the File name
                if (System.IO.File.Exists(DatabaseFileName))
                {
                    Result = true;
                }
                else
                {
                    Result = false;
                }
            }
            catch (Exception ex)
            {
                Result = false;
            }

            return Result;
        }

        public bool Create_APCIP_DBase()
        {
            bool Result = true;
            string TxtBuff;

            try
            {
                //The Main build
                TxtBuff = Path.Combine(this._DatabasePath, this._DatabaseFileName);
                // Uses the stored user and password, whose defaults come from init.
                Result = Create_DBase(TxtBuff, this._DatabaseUserName, this._DatabasePassword);
            }
            catch (Exception ex)
            {
                Result = false;
            }

            return Result;
        }

        public bool Create_DBase(string DatabaseFileName, string UserName, string Password)
        {
            bool Result = true;
            string ConString;
            string FolderName;

            try
            {
                //The Main Connection String
                ConString = "Data Source=" + DatabaseFileName + this._ConnectionStringArgs;

                //Make sure the folder is there
                FolderName = System.IO.Path.GetDirectoryName(DatabaseFileName);
                if (!System.IO.Directory.Exists(FolderName))
                {
                    System.IO.Directory.CreateDirectory(FolderName);
                }

                //Do we have a username that has been set
                if (!string.IsNullOrEmpty(UserName))
                {
                    // The user name and password are appended after the arguments, giving e.g.
                    // "...;Version=3;username=Admin;Password=...".
                    ConString = ConString + ";username=" + UserName;
                }

                //Do we have a password set?
                if (!string.IsNullOrEmpty(Password))
                {
                    ConString = ConString + ";Password=" + Password;
                }

                //Open and close to create the file
                if (this._dbConnection == null)
                {
                    this._dbConnection = new SQLiteConnection();
                    this._dbCommand = this._dbConnection.CreateCommand();
                }
                this._dbConnection.ConnectionString = ConString;
                // The connection is opened only so SQLite creates the file, then closed again.
                // Connect_DBase must follow before any queries.
                this._dbConnection.Open();
                this._dbConnection.Close();
            }
            catch (Exception ex)
            {
                // Disposing and nulling the connection makes the next connect call build a new
                // connection and command.
                Result = false;
                if (this._dbConnection != null)
                    this._dbConnection.Dispose();
                this._dbConnection = null;
            }

            return Result;
        }

        public bool Connect_APCIP_DBase()
        {
            bool Result = true;
            string TxtBuff;

            try
            {
                //Get the File Name
                TxtBuff = Path.Combine(this._DatabasePath, this._DatabaseFileName);
                Result = Connect_DBase(TxtBuff, this._DatabaseUserName, this._DatabasePassword);
            }
            catch (Exception ex)
            {
                Result = false;
            }

            return Result;
        }

        public bool Copy_APCIP_DBase()
        {
            bool Result = true;
            string TxtBuff;

            try
            {
                //Get the File Name
                TxtBuff = Path.Combine(this._DatabasePath, this._DatabaseFileName);
                // GetTempFileName creates an empty file and returns its path. The copy overwrites
                // it, and the shared connection then points at the copy, not the original.
                _DatabaseCopyFileName = System.IO.Path.GetTempFileName();
                System.IO.File.Copy(TxtBuff, _DatabaseCopyFileName, true);
                Result = Connect_DBase(_DatabaseCopyFileName, this._DatabaseUserName, this._DatabasePassword);
            }
            catch (Exception ex)
            {
                Result = false;
            }

            return Result;
        }

        /// <summary>
        /// The copy's path is kept, so calling Disconnect_DBase first lets the file be released.
        /// Any delete failure is silently ignored.
        /// </summary>
        public void Delete_APCIP_DBase_Copy()
        {
            try
            {
                if (String.IsNullOrEmpty(_DatabaseCopyFileName) == false)
                {
                    if (File.Exists(_DatabaseCopyFileName) == true)
                    {
                        File.Delete(_DatabaseCopyFileName);
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        public bool Connect_DBase(string DatabaseFileName, string UserName, string Password)
        {
            bool Result = true;
            string ConString;

            try
            {
                //The Main Connection String
                ConString = "Data Source=" + DatabaseFileName + this._ConnectionStringArgs;

                //Do we have a username that has been set
                if (!string.IsNullOrEmpty(UserName))
                {
                    ConString = ConString + ";username=" + UserName;
                }

                //Do we have a password set?
                if (!string.IsNullOrEmpty(Password))
                {
                    ConString = ConString + ";Password=" + Password;
                }

                //Now let's make a connection
                if (this._dbConnection == null)
                {
                    //Create the Connection
                    this._dbConnection = new SQLiteConnection();
                    this._dbCommand = this._dbConnection.CreateCommand();
                }

                //This
                if (this._dbConnection.State != ConnectionState.Closed)
                    this._dbConnection.Close();
                this._dbConnection.ConnectionString = ConString;
                this._dbConnection.Open();
            }
            catch (Exception ex)
            {
                Result = false;
            }

            return Result;
        }

        /// <summary>
        /// Opens a connection the caller holds by ref. If that is null, a new connection is created
        /// and assigned back. On failure the connection is disposed and the caller's variable set
        /// to null.
        /// </summary>
        public bool Connect_DBase(ref SQLiteConnection DB_Conn, string DatabaseFileName, string UserName, string Password)
        {
            bool Result = true;
            string ConString;

            //Connect to the database
            try
            {
                //The Main Connection String
                ConString = "Data Source=" + DatabaseFileName + this._ConnectionStringArgs;

                //Do we have to Create Or Use a db connection
                if (DB_Conn == null)
                {
                    //Create the Connection
                    DB_Conn = new SQLiteConnection();
                    // _dbCommand is moved to the caller's connection only when a new one is
                    // created here. An existing connection leaves it on the helper's own.
                    this._dbCommand = DB_Conn.CreateCommand();
                }

                //Do we have a username that has been set
                if (!string.IsNullOrEmpty(UserName))
                {
                    ConString = ConString + ";username=" + UserName;
                }

                //Do we have a password set?
                if (!string.IsNullOrEmpty(Password))
                {
                    ConString = ConString + ";Password=" + Password;
                }

                //Now let's Make a Connection
                DB_Conn.ConnectionString = ConString;
                DB_Conn.Open();
            }
            catch (Exception ex)
            {
                Result = false;
                DB_Conn.Dispose();
                DB_Conn = null;
            }

            return Result;
        }

        /// <summary>
        /// Disposes the command before closing the connection. The finally block nulls all four
        /// objects even on failure, so the next connect rebuilds the connection and command. The
        /// transaction is not touched here.
        /// </summary>
        public bool Disconnect_DBase()
        {
            bool Result = true;

            try
            {
                //Tidy
                this._dbCommand.Dispose();
                this._dbConnection.Close();
                this._dbConnection.Dispose();

                if (this.dbAdapter != null)
                    this.dbAdapter.Dispose();

                if (this.dbCommandBuilder != null)
                    this.dbCommandBuilder.Dispose();
            }
            catch (Exception ex)
            {
                Result = false;
            }
            finally
            {
                this._dbCommand = null;
                this._dbConnection = null;
                this.dbAdapter = null;
                this.dbCommandBuilder = null;
            }

            return Result;
        }

        /// <summary>
        /// Dispose(bool) does not look at its flag, so the finalizer releases the same objects as
        /// Dispose().
        /// </summary>
        ~SQLiteHelper()
        {
            Dispose(false);
        }

        /// <summary>
        /// Builds "create table Name(" plus, for each entry of Config.JEET, its Name, Type and
        /// vEEP() result separated by spaces and followed by a comma. An empty JEET yields "create
        /// table Name()", which SQLite rejects, so the result is false.
        /// </summary>
        public bool Create_Table_From_Config(string TableName, zEEU.bEEu Config)
        {
            bool ret_buff = true;
            string SQLComm;

            try
            {
                SQLComm = "create table " + TableName + "(";

                foreach (IEPc.fEPi column in Config.JEET)
                {
                    SQLComm = SQLComm + column.Name + " " + column.Type + " " + column.vEEP() + ",";
                }

                // TrimEnd strips every trailing comma, removing the one after the last column.
                SQLComm = SQLComm.TrimEnd(new char[] { ',' });
                SQLComm = SQLComm + ")";

                this._dbCommand.CommandText = SQLComm;
                this._dbCommand.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                ret_buff = false;
            }

            return ret_buff;
        }

        /// <summary>
        /// Takes the column list as one string, so "Id INTEGER, Name TEXT," works because trailing
        /// commas are trimmed.
        /// </summary>
        public bool Create_Table_From_Config(string TableName, string Try)
        {
            bool ret_buff = true;
            string SQLComm;

            try
            {
                SQLComm = "create table " + TableName + "(";
                SQLComm = SQLComm + Try;
                SQLComm = SQLComm.TrimEnd(new char[] { ',' });
                SQLComm = SQLComm + ")";

                this._dbCommand.CommandText = SQLComm;
                this._dbCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ret_buff = false;
            }

            return ret_buff;
        }

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization stops the finalizer from running Dispose again.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Each object is nulled after disposal, so repeated calls skip it. Any exception is
        /// swallowed and stops the remaining releases.
        /// </summary>
        private void Dispose(bool disposing)
        {
            try
            {
                // get rid of managed resources
                if (this._dbCommand != null)
                {
                    this._dbCommand.Dispose();
                    this._dbCommand = null;
                }

                if (this._dbConnection != null)
                {
                    this._dbConnection.Dispose();
                    this._dbConnection = null;
                }

                if (this.dbAdapter != null)
                {
                    this.dbAdapter.Dispose();
                    this.dbAdapter = null;
                }

                if (this.dbCommandBuilder != null)
                {
                    this.dbCommandBuilder.Dispose();
                    this.dbCommandBuilder = null;
                }

                if (this._dbTransaction != null)
                {
                    this._dbTransaction.Dispose();
                    this._dbTransaction = null;
                }
            }
            catch (Exception ex)
            {
            }
        }

        #endregion

        #region user_functions
        /// <summary>
        /// init only fills the _DEF_ fields. Calling it after construction doesn't change the
        /// working settings, which were copied once in the constructor.
        /// </summary>
        public void init()
        {
            // The leading ';' lets this be appended right after the Data Source file name.
            this._DEF_ConnectionStringArgs = ";New=True;Compress=True;Synchronous=Off;UseUTF8Encoding=True;Version=3";
            this._DEF_DatabaseFileName = "APCIP.db";
            this._DEF_DatabasePath = YBY.OB3.oBK();
            this._DEF_DatabaseUserName = "Admin";
            this._DEF_DatabasePassword = gPkG.GPkA.fPfE() + "SecureIdIdentity";
        }

        private void myInit()
        {
        }

        public string GetConnectionStringArgs()
        {
            return this._ConnectionStringArgs;
        }

        /// <summary>
        /// A non-empty value must start with ';' because it is appended directly after the file
        /// name.
        /// </summary>
        public void SetConnectionStringArgs(string Value)
        {
            this._ConnectionStringArgs = Value;
        }

        public string UserName
        {
            get
            {
                return this._DatabaseUserName;
            }
            set
            {
                this._DatabaseUserName = value;
            }
        }

        /// <summary>
        /// The new value is used only by the next create, connect or copy call, not by an already
        /// open connection.
        /// </summary>
        public string Password
        {
            get
            {
                return this._DatabasePassword;
            }
            set
            {
                this._DatabasePassword = value;
            }
        }

        public string DatabasePath
        {
            get
            {
                return this._DatabasePath;
            }
            set
            {
                this._DatabasePath = value;

                // Adds a trailing backslash, so "C:\data" becomes "C:\data\". An empty string
                // throws IndexOutOfRangeException and null throws NullReferenceException.
                if (this._DatabasePath[this._DatabasePath.Length - 1].ToString() != @"\")
                {
                    this._DatabasePath = this._DatabasePath + @"\";
                }
            }
        }
        public string GetDatabaseFileName()
        {
            return this._DatabaseFileName;
        }

        public void SetDatabaseFileName(string Value)
        {
            // The new name is used by the next *_APCIP_DBase call.
            this._DatabaseFileName = Value;
        }
        #endregion
    }
}
