using System;
using System.IO;
using Xunit;

namespace DrariVo.Tests.Engine
{
    /// <summary>
    /// BootTimeCleanup.NativeCleaner, the boot-time removal the quarantine falls back to for a file it can't move:
    /// the backup place each file entry is moved to first.
    /// </summary>
    public class NativeCleanerTests
    {
        [Fact]
        public void The_backup_name_of_a_file_entry_holds_no_colon()
        {
            string kept = cqVA.pqVB.QuarantineFolderName;
            string quarantine = Path.Combine(Path.GetTempPath(), "NativeCleanerTests-" + Guid.NewGuid().ToString("N"));
            cqVA.pqVB.QuarantineFolderName = quarantine;
            try
            {
                string backup = null;
                Assert.True(new BootTimeCleanup.NativeCleaner().GetUniqueLocation("entry", ref backup, false));
                Assert.DoesNotContain(":", Path.GetFileName(backup));
            }
            finally
            {
                cqVA.pqVB.QuarantineFolderName = kept;
                if (Directory.Exists(quarantine)) Directory.Delete(quarantine, true);
            }
        }
    }
}
