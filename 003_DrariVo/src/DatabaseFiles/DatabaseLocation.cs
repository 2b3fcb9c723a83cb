using System.IO;

namespace DatabaseFiles
{
    /// <summary>Where the signature database lies.</summary>
    public static class DatabaseLocation
    {
        /// <summary>
        /// The database file that holds the table of a signature type together with the
        /// SpywareMaster table: all types share completedatabase.db in the database folder, the
        /// name the database update installs it under.
        /// </summary>
        public static string GetDatabaseFile(pee.pex.eDbType dbType)
        {
            return Path.Combine(new wCA.pCB().GetDatabaseFolder(), "completedatabase.db");
        }
    }
}
