using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using aWw;
using mT7;
using NativeMarshalling;
using Xunit;

namespace DrariVo.Tests.Data
{
    public class FileHelperTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "fTp" + Guid.NewGuid().ToString("N"));
        private readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;

        public FileHelperTests()
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Directory.CreateDirectory(Path.Combine(root, "sub"));
            Directory.CreateDirectory(Path.Combine(root, "$NtUninstallKB1$"));
            File.WriteAllText(Path.Combine(root, "a.log"), "12345");
            File.WriteAllText(Path.Combine(root, "empty.tmp"), "");
            File.WriteAllText(Path.Combine(root, "sub", "b.log"), "123");
            File.WriteAllText(Path.Combine(root, "$NtUninstallKB1$", "c.dat"), "1");
        }

        public void Dispose()
        {
            fTp.FilePatterns = fTp.SizeFilter = fTp.SizeComparison = fTp.DateFilter = null;
            Thread.CurrentThread.CurrentCulture = culture;
            Directory.Delete(root, true);
        }

        [Fact]
        public void Sizes_are_shown_with_three_digits_cut_off_in_the_largest_unit_under_1000()
        {
            Assert.Equal("0 bytes", fTp.ATr(0));
            Assert.Equal("1023 bytes", fTp.ATr(1023));
            Assert.Equal("1.50 KB", fTp.ATr(1536));
            Assert.Equal("1.99 KB", fTp.ATr(2047));
            Assert.Equal("999 KB", fTp.ATr(1023999));
            Assert.Equal("0.97 MB", fTp.ATr(1024000));
            Assert.Equal("2.00 GB", fTp.ATr(2L * 1024 * 1024 * 1024));
        }

        [Fact]
        public void A_folder_scan_counts_files_and_bytes_of_the_top_folder_or_the_whole_tree()
        {
            var scanner = new fTp();
            var top = scanner.FindFiles(root, "", true, true, false, true, null, true);
            var tree = scanner.FindFiles(root, "", false, true, false, true, null, true);

            Assert.Equal(2, top.FileCount);
            Assert.Equal(5, top.TotalBytes);
            Assert.Equal(4, tree.FileCount);
            Assert.Equal(9, tree.TotalBytes);
            Assert.Equal(4, scanner.GetResultFiles(tree).Count);
            Assert.Null(scanner.FindFiles(Path.Combine(root, "missing"), "", true, true, false, true, null, true));
            Assert.Empty(scanner.GetResultFiles(null));
        }

        [Fact]
        public void The_static_filters_narrow_a_folder_scan()
        {
            var scanner = new fTp();

            fTp.FilePatterns = "*.log";
            Assert.Equal(new[] { "a.log", "b.log" }, scanner.FindFiles(root, "", false, true, false, true, null, true).Files.Select(f => f.Name).OrderBy(n => n));
            fTp.FilePatterns = null;

            fTp.SizeFilter = "0 KB";
            fTp.SizeComparison = "=";
            Assert.Equal("empty.tmp", scanner.FindFiles(root, "", true, true, false, true, null, true).Files.Single().Name);
            fTp.SizeFilter = fTp.SizeComparison = null;

            fTp.DateFilter = "MOD_SC";
            fTp.ModifiedBefore = DateTime.Now.AddDays(-7);
            Assert.Equal(0, scanner.FindFiles(root, "", false, true, false, true, null, true).FileCount);
            fTp.DateFilter = null;

            Assert.Equal("c.dat", scanner.FindFilesCounted(0, 0, root, "", false, true, false, true, "$NtUninstallKB*$").Files.Single().Name);
        }

        [Fact]
        public void Driver_records_are_handed_to_native_code_one_after_another()
        {
            var drivers = new[] { new IWs { driverName = "Audio", YWe = 3, SWY = 42 }, new IWs { driverName = "Video", YWe = 7 } };
            IntPtr block = StructArrayMarshaller.CopyToUnmanaged(ref drivers);
            try
            {
                int size = Marshal.SizeOf(typeof(IWs));
                var second = (IWs)Marshal.PtrToStructure(new IntPtr(block.ToInt64() + size), typeof(IWs));
                var first = (IWs)Marshal.PtrToStructure(block, typeof(IWs));
                Assert.Equal("Audio", first.driverName);
                Assert.Equal(42, first.SWY);
                Assert.Equal("Video", second.driverName);
                Assert.Equal(7, second.YWe);
            }
            finally
            {
                Marshal.FreeHGlobal(block);
            }
        }
    }
}
