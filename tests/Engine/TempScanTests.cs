using System;
using System.IO;
using System.Linq;
using cqVA;
using Xunit;

namespace DrariVo.Tests.Engine
{
    public class TempScanTests
    {
        [Fact]
        public void The_temporary_files_scan_puts_the_files_of_the_users_temp_folder_under_its_category()
        {
            // With no user name set, the engine's local AppData is the shell folder, which Mono
            // takes from XDG_DATA_HOME.
            string oldUser = pqVB.iqDm;
            string oldData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            string localAppData = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string temp = Path.Combine(localAppData, "Temp");
            Directory.CreateDirectory(Path.Combine(temp, "sub"));
            File.WriteAllText(Path.Combine(temp, "a.tmp"), "abc");
            File.WriteAllText(Path.Combine(temp, "sub", "b.log"), "de");
            pqVB.iqDm = string.Empty;
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", localAppData);
            try
            {
                new JunkScan.JunkScanner().GetTemporaryFiles();

                var userTemp = JunkScan.JunkScanner.HT4["Temporary Files"].Single(r => r != null && r.Files.Any());
                Assert.Equal(new[] { "a.tmp", "b.log" }, userTemp.Files.Select(f => f.Name).OrderBy(n => n));
                Assert.Equal(2, userTemp.FileCount);
                Assert.Equal(5, userTemp.TotalBytes);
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
