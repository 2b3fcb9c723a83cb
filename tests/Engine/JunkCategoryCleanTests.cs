using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FolderScans;
using wCA;
using CleanerItems;
using CleanerStore;
using Xunit;

namespace DrariVo.Tests.Engine
{
    /// <summary>
    /// The junk clean of one category (MainWindow.JunkControlManualFix_CategoryWise, then DeleteJunkFiles): the junk view names each
    /// category by its label (CleanerStore.SystemCleanerStore.GetCategoryDisplayName of the category's number, as the scan's results do), and
    /// the clean takes the files the store keeps under that name. The store's database is put aside
    /// for the test and put back after it.
    /// </summary>
    public class JunkCategoryCleanTests : CleanerStoreTest
    {
        private FolderScanResult Found(params string[] names)
        {
            var found = new FolderScanResult();
            foreach (string name in names)
            {
                string path = Path.Combine(folder, name);
                File.WriteAllBytes(path, new byte[10]);
                found.Files.Add(new FileInfo(path));
            }
            return found;
        }

        [Fact]
        public void A_category_cleaned_by_the_label_the_junk_view_shows_takes_that_categorys_files_only()
        {
            FolderScanResult logs = Found("a.log", "b.log");
            FolderScanResult thumbnails = Found("thumbcache_1.db");
            new SystemCleanerStore().InsertSystemCleaner(new Dictionary<string, List<FolderScanResult>>
            {
                { "Log Files and activity traces", new List<FolderScanResult> { logs } },
                { "Thumbnail Cache", new List<FolderScanResult> { thumbnails } },
            }, new Dictionary<string, List<JunkItem>>());

            var store = new SystemCleanerStore();
            Dictionary<string, List<FileInfo>> byCategory = store.GetJunkFilesFromBackup(false);
            foreach (var category in new[] { new { Name = "Log Files and activity traces", Files = logs }, new { Name = "Thumbnail Cache", Files = thumbnails } })
            {
                string label = store.GetCategoryDisplayName(Convert.ToInt32(store.GetCategoryTypeValue(category.Name)));
                Assert.Contains(label, byCategory.Keys);
                Assert.Equal(category.Files.Files.Select(f => f.FullName).OrderBy(p => p), byCategory[label].Select(f => f.FullName).OrderBy(p => p));
            }
        }
    }
}
