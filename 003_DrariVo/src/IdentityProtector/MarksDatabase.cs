using System;
using System.Data;
using System.Data.SQLite;

namespace IdentityProtector
{
    /// <summary>
    /// The store of the identity screen's last scan result (table tabSerializedData, whose
    /// SerializedData holds the result data set): the program's database DrariVo.db in its backup
    /// folder, where the identity settings (IP_Setting) and the cleaned logins (IP_RescueCentre) are
    /// kept too, opened through the program's SQLite wrapper.
    /// </summary>
    public class MarksDatabase : e0m.W01, IDisposable
    {
        public SQLiteCommand CommandMarkQuery;

        public SQLiteConnection ConnectionMarks
        {
            get { return GetDatabaseObject(); }
        }

        public bool DBConnectionForMarks()
        {
            OpenDatabase(new wCA.pCB().GetBackupFilesPath(), "DrariVo.db", false, true);
            CommandMarkQuery = GetConnection().CreateCommand();
            return true;
        }

        public bool IsMarksDatabaseOpen()
        {
            return ConnectionMarks != null && ConnectionMarks.State == ConnectionState.Open;
        }

        /// <summary>
        /// Asked on the store's own connection, which its reader goes on using (the wrapper's
        /// doesTableExist closes it).
        /// </summary>
        public bool IsTableExistForMarks(string tableName)
        {
            using (SQLiteCommand command = new SQLiteCommand("select count(*) from sqlite_master where type = 'table' and lower(name) = lower(@name)", GetConnection()))
            {
                command.Parameters.AddWithValue("@name", tableName);
                return Convert.ToInt32(command.ExecuteScalar()) > 0;
            }
        }

        /// <summary>Replaces the stored scan result with this one.</summary>
        public void SaveSerializedDataForMarks(DataTable result)
        {
            DBConnectionForMarks();
            CommandMarkQuery.CommandText = "create table if not exists tabSerializedData (SerializedData blob); delete from tabSerializedData; insert into tabSerializedData (SerializedData) values (@data)";
            CommandMarkQuery.Parameters.AddWithValue("@data", new ExCleanAimService().SerializeDataSetToMemory(result).ToArray());
            CommandMarkQuery.ExecuteNonQuery();
        }

        public void Dispose()
        {
            if (CommandMarkQuery != null)
            {
                CommandMarkQuery.Dispose();
            }
            if (ConnectionMarks != null)
            {
                ConnectionMarks.Dispose();
            }
        }
    }
}
