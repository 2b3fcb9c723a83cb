using System;
using System.IO;
using System.Linq;
using System.Text;
using cqVA;
using RecycleBinScan;
using Xunit;

namespace DrariVo.Tests.Engine
{
    /// <summary>
    /// The recycle-bin scan that the recycle-bin tab, its screen and the junk scan run (RecycleBinScan.RecycleBinScanner),
    /// on a "$Recycle.Bin" folder the test makes.
    /// </summary>
    public class RecycleBinScanTests : IDisposable
    {
        private readonly string bin = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "$Recycle.Bin");

        public void Dispose()
        {
            Directory.Delete(Path.GetDirectoryName(bin), true);
        }

        // A "$I" record as Windows writes it (version 2), beside its "$R" item.
        private void Deleted(string user, string id, string originalPath, long size, bool folder)
        {
            string folderPath = Path.Combine(bin, user);
            Directory.CreateDirectory(folderPath);
            var bytes = new MemoryStream();
            var writer = new BinaryWriter(bytes);
            writer.Write(2L);
            writer.Write(size);
            writer.Write(new DateTime(2024, 5, 2).ToFileTime());
            writer.Write(originalPath.Length + 1);
            writer.Write(Encoding.Unicode.GetBytes(originalPath + "\0"));
            File.WriteAllBytes(Path.Combine(folderPath, "$I" + id), bytes.ToArray());
            if (folder)
                Directory.CreateDirectory(Path.Combine(folderPath, "$R" + id));
            else
                File.WriteAllBytes(Path.Combine(folderPath, "$R" + id), new byte[1]);
        }

        [Fact]
        public void The_scan_lists_each_users_deleted_items_with_their_size_and_keeps_the_bins_size_and_count()
        {
            Deleted("S-1-5-21-1001", "AB12CD.txt", @"C:\Users\a\notes.txt", 300, false);
            Deleted("S-1-5-21-1001", "EF34GH", @"C:\Users\a\Photos", 4096, true);
            Deleted("S-1-5-21-1002", "IJ56KL.doc", @"D:\report.doc", 700, false);
            File.WriteAllText(Path.Combine(bin, "S-1-5-21-1001", "desktop.ini"), "");

            var scan = new RecycleBinScanner();
            scan.Scan(new[] { bin, Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) });

            Assert.Equal(new[] { @"C:\Users\a\Photos", @"C:\Users\a\notes.txt", @"D:\report.doc" }, scan.Items.Select(i => i.GetOriginalPath()).OrderBy(p => p, StringComparer.Ordinal));
            Assert.Equal(4096, scan.Items.Single(i => i.GetOriginalPath() == @"C:\Users\a\Photos").GetSize());
            Assert.True(scan.Items.Single(i => i.GetOriginalPath() == @"C:\Users\a\Photos").IsFolder());
            Assert.False(scan.Items.Single(i => i.GetOriginalPath() == @"D:\report.doc").IsFolder());
            Assert.Equal(5096, pqVB.NqW9);
            Assert.Equal(3, pqVB.pqWF);

            // Once emptied, a new scan puts the bin's size and count back to nothing.
            Directory.Delete(bin, true);
            Directory.CreateDirectory(bin);
            scan.Scan(new[] { bin });
            Assert.Empty(scan.Items);
            Assert.Equal(0, pqVB.NqW9);
            Assert.Equal(0, pqVB.pqWF);
        }
    }
}
