using System.IO;
using Utilities;
using Xunit;

namespace DrariVo.Tests.Data
{
    public class WindowsFunctionsTests
    {
        [Fact]
        public void A_full_path_with_folder_separators_has_no_invalid_path_characters()
        {
            string path = Path.Combine(Path.GetTempPath(), "folder", "file.txt");

            Assert.False(path.ContainsInvalidPathChars());
            Assert.True((path + "\0").ContainsInvalidPathChars());
        }
    }
}
