using System;
using System.IO;
using System.Text;
using RecycleBinScan;
using Xunit;

namespace DrariVo.Tests.Data
{
    public class RecycleBinTests
    {
        private static string Record(long version, long size, DateTime deleted, string path)
        {
            var bytes = new MemoryStream();
            var writer = new BinaryWriter(bytes);
            writer.Write(version);
            writer.Write(size);
            writer.Write(deleted.ToFileTime());
            if (version == 2)
            {
                writer.Write(path.Length + 1);
                writer.Write(Encoding.Unicode.GetBytes(path + "\0"));
            }
            else
            {
                writer.Write(Encoding.Unicode.GetBytes(path.PadRight(260, '\0')));
            }
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, bytes.ToArray());
            return file;
        }

        [Fact]
        public void Both_record_versions_give_path_size_and_deletion_time_and_others_are_skipped()
        {
            var deleted = new DateTime(2024, 3, 1, 10, 30, 0);
            string v1 = Record(1, 2048, deleted, @"C:\Users\a\old.txt");
            string v2 = Record(2, 77, deleted, @"D:\report.docx");
            string bad = Path.GetTempFileName();
            File.WriteAllBytes(bad, new byte[30]);
            try
            {
                var first = RecycleBinScanner.DeletedItem.Read(v1);
                var second = RecycleBinScanner.DeletedItem.Read(v2);
                Assert.Equal(@"C:\Users\a\old.txt", first.GetOriginalPath());
                Assert.Equal(2048, first.GetSize());
                Assert.Equal(deleted, first.GetDeletedAt());
                Assert.Equal(@"D:\report.docx", second.GetOriginalPath());
                Assert.Equal(77, second.GetSize());
                Assert.Null(RecycleBinScanner.DeletedItem.Read(bad));
            }
            finally
            {
                File.Delete(v1);
                File.Delete(v2);
                File.Delete(bad);
            }
        }
    }
}
