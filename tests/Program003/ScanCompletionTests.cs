using System;
using System.IO;
using System.Linq;
using cqVA;
using Xunit;

namespace DrariVo.Tests.Program003
{
    /// <summary>
    /// The end of the one-click scan keeps the scan in the history (Settings.db, LastScanLog) with
    /// its counts. The test's own Settings.db stands in the program's data folder; one that was
    /// there is put back after.
    /// </summary>
    public class ScanCompletionTests : IDisposable
    {
        private readonly string database;
        private readonly string kept;
        private readonly SettingsStore.SettingsDatabase settings;

        public ScanCompletionTests()
        {
            string dataFolder = new wCA.pCB().GetDataPath();
            wkC.gk2.DatabaseFolder = dataFolder;
            Directory.CreateDirectory(dataFolder);
            database = Path.Combine(dataFolder, "Settings.db");
            kept = database + "." + Guid.NewGuid().ToString("N");
            if (File.Exists(database))
            {
                File.Move(database, kept);
            }
            // The settings, made once the folder is set (off Windows their database path takes it from
            // wkC.gk2.DatabaseFolder), make their tables in the test's database.
            settings = wkC.gk2.nwz;
            wkC.gk2.nwz = new SettingsStore.SettingsDatabase();
        }

        public void Dispose()
        {
            wkC.gk2.nwz = settings;
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            File.Delete(database);
            if (File.Exists(kept))
            {
                File.Move(kept, database);
            }
        }

        [Fact]
        public void TheEndOfTheScanKeepsTheScanInTheHistory()
        {
            // The temporary files area on a folder the test makes (the user's temp folder).
            string oldUser = pqVB.iqDm;
            string oldData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            string localAppData = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(localAppData, "Temp"));
            File.WriteAllText(Path.Combine(localAppData, "Temp", "a.tmp"), "abc");
            File.WriteAllText(Path.Combine(localAppData, "Temp", "b.log"), "de");
            pqVB.iqDm = string.Empty;
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", localAppData);
            var counts = new K6qD.m6qU();
            try
            {
                new JunkScan.JunkScanner().GetTemporaryFiles();
                long found = JunkScan.JunkScanner.HT4["Temporary Files"].Where(r => r != null).Sum(r => (long)r.FileCount);
                Assert.Equal(2, found);

                // The end of the scan: a new row with what was found.
                string log = counts.SaveScanHistory(string.Empty, found, 0L, false, 40, "00:00:05");
                fY7.RYp row = new SettingsStore.SettingsDatabase().j11();
                Assert.StartsWith("log_", log);
                Assert.EndsWith(log + ".xml", row.LogPath);
                Assert.Equal(2, row.yYj());
                Assert.Equal(0, row.yYM());
                Assert.Equal(40, row.ObjectScanned);
                Assert.Equal(DateTime.Now.ToLongDateString(), row.cYP());

                // The end of its Fix All: the same row, with what was fixed.
                Assert.Equal(log, counts.SaveScanHistory(log, 0L, found, true, 40, "00:00:05"));
                row = new SettingsStore.SettingsDatabase().j11();
                Assert.EndsWith(log + ".xml", row.LogPath);
                Assert.Equal(0, row.yYj());
                Assert.Equal(2, row.yYM());
            }
            finally
            {
                pqVB.iqDm = oldUser;
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", oldData);
                Directory.Delete(localAppData, true);
            }
        }
    }
}
