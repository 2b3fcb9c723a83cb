using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Xunit;

namespace DrariVo.Tests.Program003
{
    /// <summary>
    /// The identity scan (PrivacyScans.SavedLogins.LoginScanner) over browser profiles the test makes, its result stored
    /// as the main window stores it (ItemFoundProgress, then the "Completed" step) and read back as
    /// the identity screen reads it (UCIdentityProtector.loadprevItem); then the screen's Clean (IdentityProtector.IdentityCleaner).
    /// Under Mono the user's local and roaming folders follow XDG_DATA_HOME and XDG_CONFIG_HOME; the
    /// store, DrariVo.db in the program's data folder, is put aside and back.
    /// </summary>
    public class IdentityScanTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "drarivoidscan" + Guid.NewGuid().ToString("N"));
        private readonly string keptData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        private readonly string keptConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly string store = Path.Combine(new wCA.pCB().GetBackupFilesPath(), "DrariVo.db");
        private readonly byte[] keptStore;

        public IdentityScanTests()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(root, "local"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(root, "roaming"));
            Directory.CreateDirectory(Path.GetDirectoryName(store));
            keptStore = File.Exists(store) ? File.ReadAllBytes(store) : null;
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", keptData);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", keptConfig);
            SQLiteConnection.ClearAllPools();
            if (keptStore != null) File.WriteAllBytes(store, keptStore); else File.Delete(store);
            Directory.Delete(root, true);
        }

        private string ChromeFile(string name)
        {
            return Path.Combine(root, "local", @"Google\Chrome\User Data", "Default", name);
        }

        private string FirefoxFile()
        {
            return Path.Combine(root, "roaming", @"Mozilla\Firefox\Profiles", "x.default", "logins.json");
        }

        private static void Logins(string file, string rows)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (var connection = new SQLiteConnection("Data Source=" + file))
            {
                connection.Open();
                new SQLiteCommand("CREATE TABLE logins (origin_url TEXT, username_value TEXT, password_value BLOB); INSERT INTO logins (origin_url, username_value) VALUES " + rows, connection).ExecuteNonQuery();
            }
        }

        private static string LoginsOf(string file)
        {
            using (var connection = new SQLiteConnection("Data Source=" + file))
            {
                connection.Open();
                return Convert.ToString(new SQLiteCommand("SELECT group_concat(origin_url || ' ' || username_value) FROM (SELECT * FROM logins ORDER BY origin_url)", connection).ExecuteScalar());
            }
        }

        /// <summary>The stored result, read as loadprevItem reads it.</summary>
        private static DataTable Stored()
        {
            DataTable stored = new DataTable();
            using (var database = new IdentityProtector.MarksDatabase())
            {
                Assert.True(database.DBConnectionForMarks() && database.IsMarksDatabaseOpen());
                Assert.True(database.IsTableExistForMarks("tabSerializedData"));
                database.CommandMarkQuery.CommandText = "select SerializedData from tabSerializedData";
                using (SQLiteDataReader reader = database.CommandMarkQuery.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        stored = new IdentityProtector.ExCleanAimService().DeserializeDataSetFromMemory(new MemoryStream((byte[])reader["SerializedData"]));
                    }
                }
            }
            return stored;
        }

        [Fact]
        public void The_scan_stores_the_saved_logins_for_the_screen_and_Clean_removes_them_from_the_profiles_and_the_store()
        {
            Logins(ChromeFile("Login Data"), "('https://a.example/', 'alice'), ('https://b.example/', 'bob')");
            Logins(ChromeFile("Login Data For Account"), "('https://c.example/', 'carol')");
            Directory.CreateDirectory(Path.GetDirectoryName(FirefoxFile()));
            File.WriteAllText(FirefoxFile(), "{\"nextId\":3,\"logins\":[{\"id\":1,\"hostname\":\"https://d.example\",\"encryptedUsername\":\"AAA\"},{\"id\":2,\"hostname\":\"https://d.example\",\"encryptedUsername\":\"BBB\"}]}");

            // ItemFoundProgress adds each login to the window's table; "Completed" stores it.
            DataTable found = null;
            var scan = new PrivacyScans.SavedLogins.LoginScanner();
            scan.AddItemFoundHandler((count, row) => (found = found ?? IdentityProtector.ExCleanAimService.NewScanResultTable()).Rows.Add(row));
            scan.AddProgressHandler(progress =>
            {
                if (progress.GetStatus() == "Completed")
                    using (var database = new IdentityProtector.MarksDatabase()) database.SaveSerializedDataForMarks(found);
            });
            scan.Scan();

            DataTable stored = Stored();
            Assert.Equal(new[] { "Firefox https://d.example  AAA", "Firefox https://d.example  BBB", "Google Chrome https://a.example/ alice ", "Google Chrome https://b.example/ bob ", "Google Chrome https://c.example/ carol " },
                stored.Rows.Cast<DataRow>().Select(r => string.Join(" ", r["TempPassword"], r["Location"], r["UserName"], r["UserNameEncrypted"])).OrderBy(s => s, StringComparer.Ordinal));
            Assert.Equal(new[] { "https://c.example/" }, stored.Rows.Cast<DataRow>().Where(r => Convert.ToBoolean(r["IsLoginDataForAccount"])).Select(r => r["Location"]));
            Assert.Equal(5, stored.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["nid"].ToString())).Distinct().Count());

            // Clean, as CleanBrowserItems does for each row, all but Firefox's login BBB; then
            // the cleaned rows leave the store.
            var cleaner = new IdentityProtector.IdentityCleaner();
            List<DataRow> cleaned = stored.Rows.Cast<DataRow>().Where(r => !Equals(r["UserNameEncrypted"], "BBB")).ToList();
            foreach (DataRow row in cleaned)
            {
                if (Equals(row["TempPassword"], "Google Chrome"))
                    cleaner.DeleteIdentityCleanChrome((string)row["Location"], (string)row["UserName"], (bool)row["IsLoginDataForAccount"]);
                else
                    cleaner.DeleteIdentityCleanFirefox((string)row["Location"], (string)row["UserName"], (string)row["UserNameEncrypted"]);
            }
            DataTable cleanedRows = stored.Clone();
            cleaned.ForEach(row => cleanedRows.ImportRow(row));
            cleaner.UpdateCleanResult(cleanedRows);

            Assert.Equal(string.Empty, LoginsOf(ChromeFile("Login Data")));
            Assert.Equal(string.Empty, LoginsOf(ChromeFile("Login Data For Account")));
            Assert.Equal("{\"nextId\":3,\"logins\":[{\"id\":2,\"hostname\":\"https://d.example\",\"encryptedUsername\":\"BBB\"}]}", File.ReadAllText(FirefoxFile()));
            Assert.Equal(new[] { "BBB" }, Stored().Rows.Cast<DataRow>().Select(r => r["UserNameEncrypted"]));
        }
    }
}
