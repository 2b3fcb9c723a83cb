using System;
using System.IO;
using System.Linq;
using ExtractFiles;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace DrariVo.Tests
{
    /// <summary>ExtractFiles.Extract.ExtractArchive on zips made here with SharpZipLib.</summary>
    public class ExtractFilesTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "extract-" + Guid.NewGuid().ToString("N"));

        public ExtractFilesTests() => Directory.CreateDirectory(folder);

        public void Dispose() => Directory.Delete(folder, true);

        /// <summary>A zip of a.txt, b.exe and sub/c.txt; encrypted when a password is given (AES when aesKeySize is 256).</summary>
        private string MakeZip(string password = null, int aesKeySize = 0)
        {
            string zipPath = Path.Combine(folder, "test.zip");
            using (var zip = new ZipOutputStream(File.Create(zipPath)))
            {
                zip.Password = password;
                foreach (string name in new[] { "a.txt", "b.exe", "sub/c.txt" })
                {
                    zip.PutNextEntry(new ZipEntry(name) { AESKeySize = aesKeySize });
                    byte[] content = System.Text.Encoding.ASCII.GetBytes("content of " + name);
                    zip.Write(content, 0, content.Length);
                }
            }
            return zipPath;
        }

        private string[] Extracted(string dest) =>
            Directory.Exists(dest) ? Directory.GetFiles(dest, "*", SearchOption.AllDirectories).Select(f => f.Substring(dest.Length + 1).Replace('\\', '/')).OrderBy(f => f).ToArray() : new string[0];

        [Fact]
        public void ExtractsTheEntriesThatMatchTheMask_IntoSubfolders_OverwritingOldFiles()
        {
            string zipPath = MakeZip();
            string dest = Path.Combine(folder, "out");
            Directory.CreateDirectory(Path.Combine(dest, "sub"));
            File.WriteAllText(Path.Combine(dest, "sub", "c.txt"), "old");

            Assert.True(new Extract().ExtractArchive(zipPath, dest, "*.TXT", null));

            Assert.Equal(new[] { "a.txt", "sub/c.txt" }, Extracted(dest));
            Assert.Equal("content of sub/c.txt", File.ReadAllText(Path.Combine(dest, "sub", "c.txt")));
        }

        [Theory]
        [InlineData(0)]   // ZipCrypto
        [InlineData(256)] // WinZip AES
        public void ExtractsAPasswordZip_WithThePassword(int aesKeySize)
        {
            string zipPath = MakeZip("secret", aesKeySize);
            string dest = Path.Combine(folder, "out");

            Assert.True(new Extract().ExtractArchive(zipPath, dest, "*.*", "secret"));

            Assert.Equal(new[] { "a.txt", "b.exe", "sub/c.txt" }, Extracted(dest));
            Assert.Equal("content of b.exe", File.ReadAllText(Path.Combine(dest, "b.exe")));
        }

        [Fact]
        public void AFailedCopy_WritesNothing_AndReportsFalse()
        {
            // A wrong password, no password or a missing zip make the copy fail, and that is
            // reported as a failure.
            string zipPath = MakeZip("secret");
            string dest = Path.Combine(folder, "out");

            Assert.False(new Extract().ExtractArchive(zipPath, dest, "*.*", "wrong"));
            Assert.False(new Extract().ExtractArchive(zipPath, dest, "*.*", null));
            Assert.False(new Extract().ExtractArchive(Path.Combine(folder, "missing.zip"), dest, "*.*", null));

            Assert.Empty(Extracted(dest));
        }

        [Fact]
        public void NoArchiveOrFolderName_ReportsFalse()
        {
            string zipPath = MakeZip();

            Assert.False(new Extract().ExtractArchive(null, folder, "*.*", null));
            Assert.False(new Extract().ExtractArchive(zipPath, "", "*.*", null));
        }
    }
}
