using System.IO;
using System.Text;
using wCA;
using Xunit;

namespace DrariVo.Tests.Data
{
    public class EngineHelperTests
    {
        [Fact]
        public void A_detected_file_or_folder_is_removed_even_when_read_only()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string file = Path.Combine(root, "bad.exe");
            string folder = Path.Combine(root, "badfolder", "sub");
            Directory.CreateDirectory(folder);
            File.WriteAllText(file, "x");
            File.WriteAllText(Path.Combine(folder, "c.dll"), "y");
            File.SetAttributes(file, FileAttributes.ReadOnly);
            var helper = new pCB();

            helper.DeletePath(file);
            helper.DeletePath(Path.Combine(root, "badfolder"));
            helper.DeletePath(Path.Combine(root, "gone"));

            Assert.False(File.Exists(file));
            Assert.False(Directory.Exists(Path.Combine(root, "badfolder")));
            Directory.Delete(root, true);
        }

        [Fact]
        public void Text_is_written_over_a_file_or_after_it()
        {
            string file = Path.GetTempFileName();
            var helper = new pCB();

            helper.zCe("<info/>", file, true, false);
            helper.WriteTextInEncoding("entry1", file, true, true, Encoding.UTF8);
            helper.WriteTextInEncoding("entry2", file, true, true, Encoding.UTF8);
            Assert.Equal("<info/>entry1\nentry2\n".Replace("\n", System.Environment.NewLine), File.ReadAllText(file));

            helper.zCe("new", file, true, false);
            Assert.Equal("new", File.ReadAllText(file));
            File.Delete(file);
        }
    }
}
