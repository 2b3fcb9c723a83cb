/*
 * Wraps a public list of column descriptions for SQLiteDatabase.CreateTable; Dispose empties and
 * nulls the list, so CreateTable given a disposed collection fails and returns false.
 */
using System.Collections.Generic;
namespace DatabaseList
{
    public class ColumnCollection : System.IDisposable
    {
        public List<DatabaseColumn.ColumnInfo> Columns;

        public ColumnCollection()
        {
            Columns = new List<DatabaseColumn.ColumnInfo>();
        }

        public void Dispose()
        {
            if (Columns != null)
            {
                Columns.Clear();
                Columns = null;
            }
        }
    }
}
