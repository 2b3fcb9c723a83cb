using System;
using System.Data;
using System.Data.SQLite;

namespace a6a4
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

        public bool IsTableExistForMarks(string tableName)
        {
            return doesTableExist(tableName);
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
