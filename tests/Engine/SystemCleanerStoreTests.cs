using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using cqVA;
using FolderScans;
using wCA;
using CleanerItems;
using CleanerStore;
using Xunit;
using SystemCleanerType = wbp.NbF.SystemCleanerType;

namespace DrariVo.Tests.Engine
{
    /// <summary>
    /// The system cleaner's store, CleanerStore.SystemCleanerStore, on its database DrariVo.db in the program's data folder.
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
            new SystemCleanerStore().InsertTempFiles(new Dictionary<string, List<FolderScanResult>> { { "Temporary Files", new List<FolderScanResult> { found } } });

            pqVB.SetSystemCleanerSize(0);
            Dictionary<string, List<FileInfo>> stored = new SystemCleanerStore().GetTempFiles(true);
            Assert.Equal(new[] { "Temporary Files" }, stored.Keys);
            Assert.Equal(found.Files.Select(f => f.FullName).OrderBy(p => p), stored["Temporary Files"].Select(f => f.FullName).OrderBy(p => p));
            Assert.Equal(400, pqVB.cqUp());

            File.Delete(found.Files[0].FullName);
            var left = new Dictionary<string, List<FileInfo>> { { "Temporary Files", stored["Temporary Files"].Where(f => File.Exists(f.FullName)).ToList() } };
            new SystemCleanerStore().UpdateTempFilesDBAfterCleaning(left);
            Assert.Equal(2, new SystemCleanerStore().GetTempFiles(false)["Temporary Files"].Count);

            Assert.True(new SystemCleanerStore().DeleteTempFile(found.Files[1].FullName));
            Assert.False(new SystemCleanerStore().DeleteTempFile(found.Files[0].FullName));
            Assert.Single(new SystemCleanerStore().GetTempFiles(false)["Temporary Files"]);
        }

        [Fact]
        public void A_stored_trace_file_over_2_GB_is_read_back_and_counted_in_the_junk_size()
        {
            long size = 3L * 1024 * 1024 * 1024;
            var dump = new JunkItem { Name = "memory.dmp", FullPath = MakeFile("memory.dmp", 10).FullName };
            dump.SetFileSize(size);
            new SystemCleanerStore().InsertSystemCleaner(new Dictionary<string, List<FolderScanResult>>(), new Dictionary<string, List<JunkItem>> { { "Memory dumps", new List<JunkItem> { dump } } });

            pqVB.SetJunkFileSize(0);
            var store = new SystemCleanerStore();
            Dictionary<string, List<JunkItem>> traces = store.GetTraceItems();
            Assert.Equal(new[] { dump.FullPath }, traces[store.GetCategoryKey(19).Replace("_", " ")].Select(t => t.FullPath));
            Assert.Equal(size, pqVB.GetJunkFileSize());
        }

        [Fact]
        public void Categories_checked_in_the_settings_select_the_scans_of_the_same_number_and_names_give_their_number_back()
        {
            new SystemCleanerStore().GetCheckedSystemCleanerTypes();
            List<SystemCleanerType> selected = pqVB.zqDh;
            // Checked by default: 4 log files and activity traces, 7 temporary files, 22 Windows log files.
            Assert.Contains(SystemCleanerType.Log_Files_and_Activity_Traces, selected);
            Assert.Contains(SystemCleanerType.SC_RUN_INSTALLER, selected);
            Assert.Contains(SystemCleanerType.Windows_Log_Files, selected);
            // Not checked: 1 backup copies of Windows.
            Assert.DoesNotContain(SystemCleanerType.Backup_Files_Of_Windows, selected);

            var store = new SystemCleanerStore();
            for (int type = 1; type <= 25; type++)
                Assert.Equal(type.ToString(), store.GetCategoryTypeValue(store.GetCategoryKey(type).Replace("_", " ")));
            Assert.Equal("", store.GetCategoryTypeValue("no such category"));
        }
    }
}
