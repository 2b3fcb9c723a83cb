using System;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;

namespace DrariVo.Tests.Program003
{
    /// <summary>
    /// DrariVo.DiskAnalyzer: the disk analyzer screen's walk of a folder, its sizes per file
    /// category and per folder, and its top-files table.
    /// </summary>
    public class DiskAnalyzerTests
    {
        [Fact]
        public void AnalysisSumsTheSizesPerCategoryAndFolder()
        {
            string root = Path.Combine(Path.GetTempPath(), "DiskAnalyzerTests-" + Guid.NewGuid().ToString("N"));
            string sub = Path.Combine(root, "sub");
            Directory.CreateDirectory(sub);
            try
            {
                File.WriteAllBytes(Path.Combine(root, "a.JPG"), new byte[100]);
                File.WriteAllBytes(Path.Combine(root, "b.mp3"), new byte[50]);
                File.WriteAllBytes(Path.Combine(sub, "c.docx"), new byte[30]);
                File.WriteAllBytes(Path.Combine(sub, "d.jpeg"), new byte[15]);
                File.WriteAllBytes(Path.Combine(sub, "e.xyz"), new byte[5]);

                DiskAnalyzer analyzer = new DiskAnalyzer();
                analyzer.CompareModeTime();
                Assert.Equal(50, analyzer.RetriveFolderSize(sub).size);
                DiskAnalyzer.DrivePathCounter info = analyzer.RetriveFolderSize(root);
                Assert.Equal(200, info.size);
                Assert.Equal(200, DiskAnalyzer.SizeInByte);
                Assert.Equal(5, analyzer.fileInfoList.Count);

                DataTable overview = analyzer.GetFileExtensionswithSize(root, info.size);
                DataRow image = overview.Rows.Cast<DataRow>().Single(r => (string)r["Type_OV"] == "Image Files");
                Assert.Equal(2, image["Count_OV"]);
                Assert.Equal(115L, image[4]);
                Assert.Equal(57.5m, Convert.ToDecimal(image["Percent_OV"].ToString().TrimEnd('%')));
                DataRow other = overview.Rows.Cast<DataRow>().Single(r => (string)r["Type_OV"] == "Other Files");
                Assert.Equal(5L, other[4]);
                Assert.Equal(200L, overview.Rows.Cast<DataRow>().Sum(r => (long)r[4]));

                DataTable top = analyzer.GetImageFiles(root);
                Assert.Equal(new[] { "a.JPG", "b.mp3", "c.docx", "d.jpeg", "e.xyz" }, top.Rows.Cast<DataRow>().Select(r => (string)r["Name"]));
                Assert.Equal(new[] { "d.jpeg" }, analyzer.getImageFileInfos().Where(f => f.DirectoryName == sub).Select(f => f.Name));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }
    }
}
