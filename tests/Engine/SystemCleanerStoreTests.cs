using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using cqVA;
using FolderScans;
using wCA;
using WqgP;
using XVJ;
using Xunit;
using SystemCleanerType = wbp.NbF.SystemCleanerType;

namespace DrariVo.Tests.Engine
{
    /// <summary>
    /// The system cleaner's store, XVJ.OVP, on its database DrariVo.db in the program's data folder.
    /// A database found there is put aside for the test and put back after it.
    /// </summary>
    public class SystemCleanerStoreTests : CleanerStoreTest
    {
        private FileInfo MakeFile(string name, int length)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllBytes(path, new byte[length]);
            return new FileInfo(path);
        }

        [Fact]
        public void Temp_files_found_are_stored_read_back_for_cleaning_and_what_a_clean_leaves_replaces_them()
        {
            var found = new FolderScanResult();
            found.Files.AddRange(new[] { MakeFile("a.tmp", 100), MakeFile("b.tmp", 250), MakeFile("c.log", 50) });
            new OVP().pVl(new Dictionary<string, List<FolderScanResult>> { { "Temporary Files", new List<FolderScanResult> { found } } });

            pqVB.XqU7(0);
            Dictionary<string, List<FileInfo>> stored = new OVP().zUS(true);
            Assert.Equal(new[] { "Temporary Files" }, stored.Keys);
            Assert.Equal(found.Files.Select(f => f.FullName).OrderBy(p => p), stored["Temporary Files"].Select(f => f.FullName).OrderBy(p => p));
            Assert.Equal(400, pqVB.cqUp());

            File.Delete(found.Files[0].FullName);
            var left = new Dictionary<string, List<FileInfo>> { { "Temporary Files", stored["Temporary Files"].Where(f => File.Exists(f.FullName)).ToList() } };
            new OVP().dVf(left);
            Assert.Equal(2, new OVP().zUS(false)["Temporary Files"].Count);

            Assert.True(new OVP().IU9(found.Files[1].FullName));
            Assert.False(new OVP().IU9(found.Files[0].FullName));
            Assert.Single(new OVP().zUS(false)["Temporary Files"]);
        }

        [Fact]
        public void A_stored_trace_file_over_2_GB_is_read_back_and_counted_in_the_junk_size()
        {
            long size = 3L * 1024 * 1024 * 1024;
            var dump = new tqgo { Name = "memory.dmp", FullPath = MakeFile("memory.dmp", 10).FullName };
            dump.SetFileSize(size);
            new OVP().HVv(new Dictionary<string, List<FolderScanResult>>(), new Dictionary<string, List<tqgo>> { { "Memory dumps", new List<tqgo> { dump } } });

            pqVB.SetJunkFileSize(0);
            var store = new OVP();
            Dictionary<string, List<tqgo>> traces = store.CUc();
            Assert.Equal(new[] { dump.FullPath }, traces[store.dVE(19).Replace("_", " ")].Select(t => t.FullPath));
            Assert.Equal(size, pqVB.GetJunkFileSize());
        }

        [Fact]
        public void Categories_checked_in_the_settings_select_the_scans_of_the_same_number_and_names_give_their_number_back()
        {
            new OVP().FUK();
            List<SystemCleanerType> selected = pqVB.zqDh;
            // Checked by default: 4 log files and activity traces, 7 temporary files, 22 Windows log files.
            Assert.Contains(SystemCleanerType.FpL, selected);
            Assert.Contains(SystemCleanerType.SC_RUN_INSTALLER, selected);
            Assert.Contains(SystemCleanerType.FpR0Y, selected);
            // Not checked: 1 backup copies of Windows.
            Assert.DoesNotContain(SystemCleanerType.FpR, selected);

            var store = new OVP();
            for (int type = 1; type <= 25; type++)
                Assert.Equal(type.ToString(), store.aVa(store.dVE(type).Replace("_", " ")));
            Assert.Equal("", store.aVa("no such category"));
        }
    }
}
