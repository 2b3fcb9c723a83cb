using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DrariVo.Scanning;
using Xunit;

namespace DrariVo.Tests.Program003
{
    /// <summary>
    /// DrariVo.Scanning.LargeFileScanner, the walk of the large-files list (LargeFilesView.UcLargeFiles): the folders it
    /// reports to the screen's scanning path, and the files over the size.
    /// </summary>
    public class LargeFileScannerTests
    {
        [Fact]
        public void TheWalkReportsEveryFolderItReadsAndKeepsTheFilesOverTheSize()
        {
            string root = Path.Combine(Path.GetTempPath(), "LargeFileScannerTests-" + Guid.NewGuid().ToString("N"));
            string sub = Path.Combine(root, "sub");
            string deeper = Path.Combine(sub, "deeper");
            Directory.CreateDirectory(deeper);
            try
            {
                File.WriteAllBytes(Path.Combine(root, "small.bin"), new byte[10]);
                File.WriteAllBytes(Path.Combine(deeper, "large.bin"), new byte[5000]);
                cqVA.pqVB.Iqts = false;

                var walked = new List<string>();
                var scanner = new LargeFileScanner { FolderWalked = walked.Add };
                DirectoryEntry entry = scanner.GetDirectoryInfo(root);
                scanner.ScanDirectory(entry.name, entry);

                Assert.Equal(new[] { root, sub, deeper }.OrderBy(p => p), walked.OrderBy(p => p));
                Assert.Equal(new[] { Path.Combine(deeper, "large.bin") }, scanner.GetFilesLargerThan(1000).Select(f => f.FullName));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }
    }
}
