using System.Collections.Generic;
using System.IO;
using ResultLogs;
using Xunit;

namespace DrariVo.Tests.Data
{
    public class ScanLogTests
    {
        [Fact]
        public void Results_written_to_a_log_read_back_the_same_and_a_missing_log_leaves_them()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string logName = Path.Combine(folder, "log_01-02-24_10-00-00");
            var log = new W7k();
            var results = new Dictionary<string, List<string>> { { "Adware", new List<string> { "a.exe", "b.dll" } }, { "Tracking", new List<string>() } };
            try
            {
                Assert.True(log.F70(results, logName));
                Assert.True(File.Exists(logName + ".xml"));

                var read = new Dictionary<string, List<string>>();
                Assert.True(log.G7a(ref read, logName));
                Assert.Equal(results, read);

                var kept = new Dictionary<string, List<string>> { { "x", null } };
                Assert.False(log.G7a(ref kept, Path.Combine(folder, "missing")));
                Assert.Single(kept);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
