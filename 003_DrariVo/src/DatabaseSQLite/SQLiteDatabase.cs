/*
 * Wraps one System.Data.SQLite connection and a command created from it, building connection
 * strings from a folder, a file name, fixed options and an optional user and password. The
 * constructor copies the values set by InitializeDefaults into the working settings and creates an
 * unopened connection. Callers may then change settings and call CreateDatabase or OpenDatabase;
 * these reuse the shared connection, or create a new one with a new command when it is null.
 * TableExists, ColumnExists and CreateTable run on that shared command, so the database must be
 * open first. CloseDatabase and Dispose dispose the held objects and null their fields.
 */
using DatabaseColumn;
using DatabaseList;
using System;
using System.Data;
using System.Data.SQLite;
namespace DatabaseSQLite
{
    public class SQLiteDatabase : IDisposable
    {
        private System.Data.SQLite.SQLiteConnection connection;
        /// <summary>
        /// Every query helper here runs on this one command; OpenConnection may rebind it to a
        /// connection other than the shared one.
        /// </summary>
        private System.Data.SQLite.SQLiteCommand command;

        private string defaultConnectionOptions = "";

        private string defaultDatabaseName = "";
        private string defaultDatabasePath = "";
        private string defaultUserName = "";
        private string defaultPassword = "";
        /// <summary>
        /// Transaction, builder and adapter are stored only through their setters; ReleaseResources
        /// disposes all three, while CloseDatabase disposes only the adapter and builder.
        /// </summary>
        private System.Data.SQLite.SQLiteTransaction transaction;
        private System.Data.SQLite.SQLiteCommandBuilder commandBuilder;
        private System.Data.SQLite.SQLiteDataAdapter dataAdapter;

        /// <summary>
        /// Appended directly after the file path in each connection string, so it must start with
        /// ';' as the default does.
        /// </summary>
        private string connectionOptions;

        private string userName;
        private string password;

        private string databaseName;

        private string databasePath;
        /// <summary>
        /// Path of the temporary copy made by OpenDatabaseCopy, null until then; DeleteDatabaseCopy
        /// removes the file it names.
        /// </summary>
        private string tempDatabaseFile;

        /// <summary>
        /// The folder comes from bDP.yDo.DataFolder() and the password starts with
        /// cqVA.pqVB.GetCompanyName(). If either throws, the later defaults stay unset. The
        /// constructor's catch then also skips copying the settings and creating the connection,
        /// leaving those fields null.
        /// </summary>
        public void InitializeDefaults()
        {

            defaultConnectionOptions = ";New=True;Compress=True;Synchronous=Off;UseUTF8Encoding=True;Version=3";
            defaultDatabaseName = (""+"APC"+"IP"+"."+"db");
            defaultDatabasePath = (bDP.yDo.DataFolder());
            defaultUserName = ("Admin");
            defaultPassword =(cqVA.pqVB.GetCompanyName()+"DB_PASSWORD_SUFFIX_PLACEHOLDER");



        }
        private void ApplySettings()
        {

        }
        public string GetConnectionOptions()
        {

            return connectionOptions;
        }
        public void SetConnectionOptions(string value)
        {

            connectionOptions = value;
        }

        public string UserName
        {

            get
            {
                return userName;
            }
            set
            {
                userName = value;
            }
        }
        public string Password
        {

            get
            {
                return password;
            }
            set
            {
                password = value;
            }
        }

        public string GetDatabasePath()
        {
            return databasePath;
        }
        /// <summary>
        /// Value must be non-empty, as its last character is read; a missing trailing backslash is
        /// added, so "C:\Data" becomes "C:\Data\" while "C:\Data\" is kept as is.
        /// </summary>
        public void SetDatabasePath(string value)
        {
            databasePath = value;
            if (databasePath[databasePath.Length - 1].ToString() != "\\")
                databasePath = databasePath + "\\";
        }


        public string GetDatabaseName()
        {
            return databaseName;
        }
        public void SetDatabaseName(string value)
        {
            databaseName = value;
        }


        /// <summary>
        /// Exceptions are swallowed, so construction always succeeds. After a failure the working
        /// settings and connection may be null; the three-argument OpenDatabase or CreateDatabase
        /// then creates the connection on demand.
        /// </summary>
        public SQLiteDatabase()
        {

            defaultConnectionOptions = string.Empty;
            defaultDatabaseName = string.Empty;
            defaultDatabasePath = string.Empty;
            defaultUserName = string.Empty;
            defaultPassword = string.Empty;
            tempDatabaseFile = null;

            try
            {
                InitializeDefaults();
                ApplySettings();
                connectionOptions = defaultConnectionOptions;
                databaseName = defaultDatabaseName;
                databasePath = defaultDatabasePath;
                userName = defaultUserName;
                password = defaultPassword;
                connection = new System.Data.SQLite.SQLiteConnection();
                command = connection.CreateCommand();
            }
            catch (Exception ex)
            {
            }
        }
        public System.Data.SQLite.SQLiteConnection GetConnection()
        {
            return connection;
        }
        public void SetConnection(System.Data.SQLite.SQLiteConnection value)
        {
            connection = value;
        }

        public System.Data.SQLite.SQLiteTransaction GetTransaction()
        {
            return transaction;
        }
        public void SetTransaction(System.Data.SQLite.SQLiteTransaction value)
        {
            transaction = value;
        }
        public System.Data.SQLite.SQLiteDataAdapter GetDataAdapter()
        {
            return dataAdapter;
        }
        public void SetDataAdapter(System.Data.SQLite.SQLiteDataAdapter value)
        {
            dataAdapter = value;
        }
        public System.Data.SQLite.SQLiteCommandBuilder GetCommandBuilder()
        {
            return commandBuilder;
        }
        public void SetCommandBuilder(System.Data.SQLite.SQLiteCommandBuilder value)
        {
            commandBuilder = value;
        }

        public System.Data.SQLite.SQLiteCommand GetCommand()
        {
            return command;
        }
        public void SetCommand(System.Data.SQLite.SQLiteCommand value)
        {
            command = value;
        }

        /// <summary>
        /// Looks tableName up in SQLite's master table through a parameter and returns true only
        /// when the returned name equals it exactly; any query failure, such as a closed
        /// connection, gives false.
        /// </summary>
        public bool TableExists(string tableName)
        {
            bool exists = false;
            string previousText = command.CommandText;
            System.Data.SQLite.SQLiteParameter nameParameter = null;
            try
            {
                command.CommandText = "select name from SQLite_Master where name=@tableName";
                nameParameter = command.Parameters.AddWithValue("@tableName", tableName);
                object result = command.ExecuteScalar();
                if (result != null)
                {
                    if (result.ToString() == tableName)
                    {

                        exists = true;
                    }
                }
            }
            catch (Exception ex)
            {
                exists = false;
            }
            // Done after the try/catch so the parameter is detached and the old text restored even
            // when the query throws, leaving the shared command as it was found.
            if (nameParameter != null)
                command.Parameters.Remove(nameParameter);
            command.CommandText = previousText;
            return exists;
        }
        /// <summary>
        /// Loads only the schema of 'Select * from tableName' through a temporary adapter and
        /// checks its column names; a missing table or any other error gives false. CommandType is
        /// restored afterwards, but CommandText keeps this select.
        /// </summary>
        public bool ColumnExists(string tableName, string columnName)
        {
            bool exists = false;
            CommandType previousType = command.CommandType;
            try
            {
                command.CommandText = "Select * from " + tableName;
                command.CommandType = CommandType.Text;

                System.Data.SQLite.SQLiteDataAdapter adapter = new System.Data.SQLite.SQLiteDataAdapter(command);
                DataTable _MetaDataSchema = new System.Data.DataTable();
                adapter.FillSchema(_MetaDataSchema, System.Data.SchemaType.Source);
                adapter.Dispose();
                adapter = null;
                if (_MetaDataSchema != null)
                {
                    if (_MetaDataSchema.Columns != null)
                    {
                        if (_MetaDataSchema.Columns.Contains(columnName))
                        {
                            exists = true;
                        }
                    }
                }
                _MetaDataSchema.Dispose();
                _MetaDataSchema = null;
            }
            catch (Exception ex)
            {
            }
            command.CommandType = previousType;
            return exists;
        }


        /// <summary>
        /// Joins databasePath and databaseName; a null part makes Path.Combine throw, which is
        /// reported as false.
        /// </summary>
        public bool DatabaseExists()
        {
            bool result = true;
            string fullPath = null;
            try
            {
                fullPath = System.IO.Path.Combine(databasePath, databaseName);
                result = FileExists(fullPath);
            }
            catch (Exception ex)
            {
                result = false;
            }
            return result;
        }
        public bool FileExists(string filePath)
        {

            bool result = true;

            try
            {
                if (System.IO.File.Exists(filePath))
                {

                    result = true;
                }
                else
                {

                    result = false;
                }
            }
            catch (Exception ex)
            {
                result = false;
            }
            return result;
        }
        public bool CreateDatabase()
        {
            bool result = true;
            string fullPath = null;
            try
            {
                fullPath = System.IO.Path.Combine(databasePath, databaseName);
                result = CreateDatabase(fullPath, userName, password);
            }
            catch (Exception ex)
            {
                result = false;
            }
            return result;

        }
        /// <summary>
        /// Appends the user and password only when they are non-empty: for example, file
        /// "C:\Data\x.db" with user "Admin" and no password gives "Data Source=C:\Data\x.db" +
        /// options + ";username=Admin". Opening and then closing lets SQLite create the file
        /// without keeping it open. On failure the shared connection is disposed and nulled, so the
        /// next open makes a new one.
        /// </summary>
        public bool CreateDatabase(string filePath, string user, string pass)
        {
            bool result = true;
            string connectionString = null;
            string directory = null;
            try
            {
                connectionString = "Data Source=" + filePath + connectionOptions;
                directory = System.IO.Path.GetDirectoryName(filePath);
                // The folder must exist beforehand, because SQLite creates a missing database file
                // but not its parent folders.
                if (System.IO.Directory.Exists(directory) == false)
                {
                    System.IO.Directory.CreateDirectory(directory);
                }
                if (string.IsNullOrEmpty(user) == false)
                {
                    connectionString = connectionString + ";username=" + user;
                }
                if (string.IsNullOrEmpty(pass) == false)
                {
                    connectionString = connectionString + ";Password=" + pass;
                }
                if (connection == null)
                {
                    connection = new System.Data.SQLite.SQLiteConnection();
                    command = connection.CreateCommand();
                }
                connection.ConnectionString = connectionString;
                connection.Open();
                connection.Close();
            }
            catch (Exception ex)
            {
                result = false;
                if (connection != null)
                    connection.Dispose();
                connection = null;
            }
            return result;
        }
        public bool OpenDatabase()
        {
            bool result = true;
            string fullPath = null;
            try
            {
                fullPath = System.IO.Path.Combine(databasePath, databaseName);

                result = OpenDatabase(fullPath, userName, password);
            }
            catch (Exception ex)
            {
                result = false;
            }
            return result;

        }

        /// <summary>
        /// Copies the database over the empty file that GetTempFileName creates and opens the copy
        /// on the shared connection, so later work touches only the copy; tempDatabaseFile keeps
        /// its path for DeleteDatabaseCopy.
        /// </summary>
        public bool OpenDatabaseCopy()
        {
            bool result = true;
            string fullPath = null;
            try
            {
                fullPath = System.IO.Path.Combine(databasePath, databaseName);
                tempDatabaseFile = System.IO.Path.GetTempFileName();
                System.IO.File.Copy(fullPath, tempDatabaseFile, true);

                result = OpenDatabase(tempDatabaseFile, userName, password);
            }
            catch (Exception ex)
            {
                result = false;
            }
            return result;

        }
        /// <summary>
        /// Without a prior copy the path is null and File.Exists returns false; delete errors are
        /// swallowed and the field is not cleared.
        /// </summary>
        public void DeleteDatabaseCopy()
        {
            try
            {
                if (System.IO.File.Exists(tempDatabaseFile))
                {
                    System.IO.File.Delete(tempDatabaseFile);
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Uses the same connection string rules as CreateDatabase and first closes an open
        /// connection, since an ADO.NET connection string can only be changed while closed. Unlike
        /// CreateDatabase, it creates no folder and keeps the connection on failure.
        /// </summary>
        public bool OpenDatabase(string filePath, string user, string pass)
        {
            bool result = true;
            string connectionString = null;
            try
            {
                connectionString = "Data Source=" + filePath + connectionOptions;

                if (string.IsNullOrEmpty(user) == false)
                {
                    connectionString = connectionString + ";username=" + user;
                }
                if (string.IsNullOrEmpty(pass) == false)
                {
                    connectionString = connectionString + ";Password=" + pass;
                }
                if (connection == null)
                {
                    connection = new System.Data.SQLite.SQLiteConnection();
                    command = connection.CreateCommand();
                }

                if (connection.State != System.Data.ConnectionState.Closed)
                    connection.Close();
                connection.ConnectionString = connectionString;
                connection.Open();
            }
            catch (Exception ex)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Opens a caller-held connection with the same connection string rules. When the reference
        /// is null it creates a connection and rebinds the shared command to it, leaving the shared
        /// connection field unchanged. On failure the caller's variable is disposed and set to
        /// null.
        /// </summary>
        public bool OpenConnection(ref System.Data.SQLite.SQLiteConnection targetConnection, string filePath, string user, string pass)
        {
            bool result = true;
            string connectionString = null;
            try
            {
                connectionString = "Data Source=" + filePath + connectionOptions;
                if (targetConnection == null)
                {
                    targetConnection = new System.Data.SQLite.SQLiteConnection();

                    command = targetConnection.CreateCommand();
                }
                if (string.IsNullOrEmpty(user) == false)
                {
                    connectionString = connectionString + ";username=" + user;
                }
                if (string.IsNullOrEmpty(pass) == false)
                {
                    connectionString = connectionString + ";Password=" + pass;
                }
                targetConnection.ConnectionString = connectionString;
                targetConnection.Open();
            }
            catch (Exception ex)
            {
                result = false;
                targetConnection.Dispose();
                targetConnection = null;
            }
            return result;
        }


        /// <summary>
        /// The finally block nulls the command, connection, adapter and builder even when a dispose
        /// throws, so a later OpenDatabase builds fresh ones; calling this while the command or
        /// connection is already null returns false.
        /// </summary>
        public bool CloseDatabase()
        {
            bool result = true;

            try
            {
                command.Dispose();
                connection.Close();
                connection.Dispose();
                if (dataAdapter != null)
                    dataAdapter.Dispose();
                if (commandBuilder != null)
                    commandBuilder.Dispose();
             }
            catch (Exception ex)
            {
                result = false;
            }
            finally
            {
                command = null;
                connection = null;
                dataAdapter = null;
                commandBuilder = null;
            }
            return result;
        }

        /// <summary>
        /// Runs ReleaseResources on the finalizer thread unless Dispose has already suppressed
        /// finalization.
        /// </summary>
        ~SQLiteDatabase()
        {
            ReleaseResources(false);
        }
        /// <summary>
        /// Appends 'Name Type Constraint,' for each column, trims the trailing comma and closes the
        /// list. For example, Id/INTEGER/PRIMARY KEY and Title/TEXT/null give 'create table T(Id
        /// INTEGER PRIMARY KEY,Title TEXT )'. An empty collection gives 'create table T()', which
        /// SQLite rejects, so false is returned like for any other error.
        /// </summary>
        public bool CreateTable(string tableName, ColumnCollection columns)
        {
            bool result = true;
            string sql = null;
            try
            {
                sql = "create table " + tableName + "(";

                foreach (ColumnInfo column in columns.Columns)
                {
                    sql = sql + column.Name + " " + column.Type + " " + column.GetConstraint()+ ",";
                }
                sql = sql.TrimEnd(',');
                sql = sql + ")";
                GetCommand().CommandText = sql;
                GetCommand().ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                result = false;
            }
            return result;

        }

        /// <summary>
        /// Trailing commas are trimmed, so 'Id INTEGER,Name TEXT,' gives 'create table T(Id
        /// INTEGER,Name TEXT)', but a space after the last comma stops the trim.
        /// </summary>
        public bool CreateTable(string tableName, string columnDefinitions)
        {
            bool result = true;
            string sql = null;
            try
            {
                sql = "create table " + tableName + "(";
                sql = sql + columnDefinitions;
                sql = sql.TrimEnd(',');
                sql = sql + ")";
                GetCommand().CommandText = sql;
                GetCommand().ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                result = false;
            }
            return result;
        }
        public void Dispose()
        {
            ReleaseResources(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Disposes and nulls the command, connection, adapter, builder and transaction in that
        /// order, skipping nulls; an exception stops the remaining steps and is swallowed. Dispose
        /// and the finalizer run the same steps, as the flag is not read.
        /// </summary>
        private void ReleaseResources(bool disposing)
        {
            try
            {
                if (command != null)
                {
                    command.Dispose();
                    command = null;
                }
                if (connection != null)
                {
                    connection.Dispose();
                    connection = null;
                }
                if (dataAdapter != null)
                {
                    dataAdapter.Dispose();
                    dataAdapter = null;
                }
                if (commandBuilder != null)
                {
                    commandBuilder.Dispose();
                    commandBuilder = null;
                }
                if (transaction != null)
                {
                    transaction.Dispose();
                    transaction = null;
                }
            }
            catch (Exception ex)
            {
            }
        }




    }
}
