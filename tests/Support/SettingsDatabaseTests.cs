using System;
using System.IO;
using Xunit;

namespace DrariVo.Tests.Support
{
    /// <summary>
    /// The last scans the program keeps in Settings.db (SettingsStore.SettingsDatabase, wkC.gk2.nwz). Each test works on a
    /// Settings.db of its own in the program's data folder; one that was there is put back after.
    /// </summary>
    public class SettingsDatabaseTests : IDisposable
    {
        private readonly string database;
        private readonly string kept;
        private readonly string logs = Path.Combine(Path.GetTempPath(), "drarivotest" + Guid.NewGuid().ToString("N"));

        public SettingsDatabaseTests()
        {
            string dataFolder = new wCA.pCB().GetDataPath();
            // The folder the database loader sets before the settings are opened.
            wkC.gk2.DatabaseFolder = dataFolder;
            Directory.CreateDirectory(dataFolder);
            Directory.CreateDirectory(logs);
            database = Path.Combine(dataFolder, "Settings.db");
            kept = database + "." + Guid.NewGuid().ToString("N");
            if (File.Exists(database))
            {
                File.Move(database, kept);
            }
        }

        public void Dispose()
        {
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            File.Delete(database);
            if (File.Exists(kept))
            {
                File.Move(kept, database);
            }
            Directory.Delete(logs, true);
        }

        [Fact]
        public void TheLastScanIsKeptAndReadBack()
        {
            SettingsStore.SettingsDatabase settings = new SettingsStore.SettingsDatabase();
            fY7.RYp none = settings.j11();
            Assert.Equal(0, none.yYj());
            Assert.Equal(string.Empty, none.LogPath);

            // A bare log name stands in the log folder, as an .xml file.
            settings.X1Q("scan1", 5, 0, false, 3, 120, "00:02:00");
            fY7.RYp last = new SettingsStore.SettingsDatabase().j11();
            Assert.Equal(5, last.yYj());
            Assert.Equal(3, last.GetThreatLevel());
            Assert.Equal(120, last.ObjectScanned);
            Assert.Equal("00:02:00", last.TimeElapsed);
            Assert.Equal(Path.Combine(new wCA.pCB().Pjc(), "scan1.xml").ToLower(), last.LogPath);
            Assert.Equal(DateTime.Now.ToLongDateString(), last.cYP());

            // The same log saved again adds what was fixed; a scan that found nothing has no threat level.
            string second = Path.Combine(logs, "scan2.xml");
            settings.X1Q(second, 2, 1, true, 3, 80, "00:01:00");
            Assert.Equal(1, settings.ShowLastScanLogDetails(second).yYM());
            settings.X1Q(second, 0, 2, true, 3, 80, "00:01:00");
            fY7.RYp again = settings.ShowLastScanLogDetails(second);
            Assert.Equal(3, again.yYM());
            Assert.Equal(0, again.yYj());
            Assert.Equal(0, again.GetThreatLevel());
        }

        [Fact]
        public void SavingALogAgainWithoutItsFixedCountKeepsTheStoredCount()
        {
            SettingsStore.SettingsDatabase settings = new SettingsStore.SettingsDatabase();
            string log = Path.Combine(logs, "scan3.xml");
            settings.X1Q(log, 4, 0, false, 3, 10, "00:00:10");
            settings.X1Q(log, 0, 3, true, 3, 10, "00:00:10");
            settings.X1Q(log, 2, 0, false, 3, 10, "00:00:10");
            fY7.RYp row = settings.ShowLastScanLogDetails(log);
            Assert.Equal(3, row.yYM());
            Assert.Equal(2, row.yYj());
        }

        [Fact]
        public void TheScanHistoryKeepsTwentyScansAndTheFirst()
        {
            SettingsStore.SettingsDatabase settings = new SettingsStore.SettingsDatabase();
            for (int scan = 1; scan <= 22; scan++)
            {
                string log = Path.Combine(logs, "scan" + scan + ".xml");
                File.WriteAllText(log, string.Empty);
                settings.X1Q(log, scan, 0, false, 0, 1, "00:00:01");
            }

            Assert.Equal(20, settings.ShowScannedLogs().Tables[0].Rows.Count);
            Assert.True(File.Exists(Path.Combine(logs, "scan1.xml")));
            Assert.False(File.Exists(Path.Combine(logs, "scan2.xml")));
            Assert.False(File.Exists(Path.Combine(logs, "scan3.xml")));
        }
    }
}
