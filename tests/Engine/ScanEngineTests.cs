using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using ScanResults;
using Xunit;

namespace DrariVo.Tests.Engine
{
    public class ScanEngineTests
    {
        private static UiT Detection(string spyware, string path)
        {
            return new UiT { Identifier = spyware, lii = path, V5g = pee.pex.eScanArea.FileSystem };
        }

        [Fact]
        public void Detections_of_every_type_merge_into_one_list_per_spyware()
        {
            var results = new SignatureRecords.xDq();
            var found = new List<UiT>();
            results.SetFoundItemHandler(found.Add);
            var byMd5 = new Dictionary<ulong, List<UiT>> { { 1UL, new List<UiT> { Detection("Trojan.A", @"c:\a.exe") } } };
            var byPath = new Dictionary<ulong, List<UiT>> { { 2UL, new List<UiT> { Detection("Trojan.A", @"c:\a.exe"), Detection("Adware.B", @"c:\b.dll") } } };
            Dictionary<string, List<UiT>> cookies = null;
            Dictionary<string, List<UiT>> merged = null;

            results.jDj(ref byMd5, pee.pex.eDbType.Md5);
            results.jDj(ref cookies, pee.pex.eDbType.Cookies);
            results.MergeResults(byMd5, ref merged);
            results.MergeResults(byPath, ref merged);
            results.MergeResults(cookies, ref merged);

            Assert.Single(found);
            Assert.Empty(cookies);
            Assert.Equal(new[] { "Trojan.A", "Adware.B" }, merged.Keys);
            Assert.Single(merged["Trojan.A"]);
        }

        [Fact]
        public void A_path_is_looked_up_under_the_variable_of_the_deepest_known_folder()
        {
            string oldProfile = Environment.GetEnvironmentVariable("userprofile");
            string oldAppData = Environment.GetEnvironmentVariable("appdata");
            Environment.SetEnvironmentVariable("userprofile", @"C:\Users\Bob");
            Environment.SetEnvironmentVariable("appdata", @"C:\Users\Bob\AppData\Roaming\");
            try
            {
                var normalizer = new SignaturePaths.PathNormalizer();
                string inAppData = @"C:\Users\Bob\AppData\Roaming\Evil\x.exe";
                string inProfile = @"c:\users\bob\desktop\y.exe";
                string elsewhere = @"d:\tools\z.exe";
                string sibling = @"c:\users\bobby\z.exe";

                normalizer.Normalize(ref inAppData);
                normalizer.Normalize(ref inProfile);
                normalizer.Normalize(ref elsewhere);
                normalizer.Normalize(ref sibling);

                Assert.Equal(@"%appdata%\evil\x.exe", inAppData);
                Assert.Equal(@"%userprofile%\desktop\y.exe", inProfile);
                Assert.Equal(@"d:\tools\z.exe", elsewhere);
                Assert.Equal(@"c:\users\bobby\z.exe", sibling);
            }
            finally
            {
                Environment.SetEnvironmentVariable("userprofile", oldProfile);
                Environment.SetEnvironmentVariable("appdata", oldAppData);
            }
        }

        [Fact]
        public void Switch_values_become_file_filters_and_existing_paths()
        {
            var helper = new EngineSupport.M0N();
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "x.exe");
            File.WriteAllText(file, "MZ");
            string[] paths;

            string pattern = helper.ExtensionPattern("exe, .dll");

            Assert.Matches(new Regex(pattern, RegexOptions.IgnoreCase), "SETUP.EXE");
            Assert.DoesNotMatch(new Regex(pattern), "notes.exe.txt");
            Assert.True(helper.GetExistingPaths(folder + ";" + Path.Combine(folder, "gone"), out paths));
            Assert.Equal(new[] { folder }, paths);
            Assert.False(helper.GetExistingFiles(folder, out paths));
            long size;
            Assert.Equal(pee.pex.eFileType.PE, helper.GetFileType(file, out size));
            Assert.Equal(2, size);
            Directory.Delete(folder, true);
        }

        /// <summary>Works until it is cancelled, for at most two seconds.</summary>
        private class WaitingRunner : AsyncOperations.AsyncRunner
        {
            public bool SawCancel;

            public WaitingRunner() : base(null) { }

            protected override void DoWork()
            {
                for (int i = 0; i < 200 && !CancellationPending; i++) System.Threading.Thread.Sleep(10);
                SawCancel = CancellationPending;
            }
        }

        [Fact]
        public void A_cancel_right_after_start_reaches_the_operation()
        {
            var runner = new WaitingRunner();

            runner.Start();
            runner.CancelAndWait();

            Assert.True(runner.SawCancel);
        }
    }
}
