using System;
using System.Data.SQLite;
using System.IO;
using Xunit;

namespace DrariVo.Tests.Program003
{
    /// <summary>
    /// The identity clean (IdentityProtector.IdentityCleaner) over browser profiles the test makes. Under Mono the
    /// user's local and roaming folders follow XDG_DATA_HOME and XDG_CONFIG_HOME, which each test
    /// points at a folder of its own and puts back after.
    /// </summary>
    public class IdentityCleanerTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "drarivoid" + Guid.NewGuid().ToString("N"));
        private readonly string keptData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        private readonly string keptConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public IdentityCleanerTests()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(root, "local"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(root, "roaming"));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", keptData);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", keptConfig);
            SQLiteConnection.ClearAllPools();
            Directory.Delete(root, true);
        }

        [Fact]
        public void ChromeLoginOfThatSiteAndUserIsRemovedInEveryProfile()
        {
            string[] profiles = { "Default", "Profile 1" };
            foreach (string profile in profiles)
            {
                string folder = Path.Combine(root, "local", @"Google\Chrome\User Data", profile);
                Directory.CreateDirectory(folder);
                using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + Path.Combine(folder, "Login Data")))
                {
                    connection.Open();
                    new SQLiteCommand("CREATE TABLE logins (origin_url TEXT, username_value TEXT); INSERT INTO logins VALUES ('https://a.example/', 'alice'), ('https://a.example/', 'bob'), ('https://b.example/', 'alice');", connection).ExecuteNonQuery();
                }
            }

            new IdentityProtector.IdentityCleaner().DeleteIdentityCleanChrome("https://a.example/", "alice", false);

            foreach (string profile in profiles)
            {
                using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + Path.Combine(root, "local", @"Google\Chrome\User Data", profile, "Login Data")))
                {
                    connection.Open();
                    Assert.Equal("https://a.example/ bob,https://b.example/ alice", Convert.ToString(new SQLiteCommand("SELECT group_concat(origin_url || ' ' || username_value) FROM (SELECT * FROM logins ORDER BY origin_url, username_value)", connection).ExecuteScalar()));
                }
            }
        }
    }
}
