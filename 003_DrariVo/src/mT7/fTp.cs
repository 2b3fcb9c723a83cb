using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using FolderScans;

namespace mT7
{
    /// <summary>
    /// File helper of the scans: finds the files of a folder with the filters set on it, formats
    /// sizes, names the shell folders and switches the 64-bit file system redirection off and on.
    /// </summary>
    public class fTp
    {
        public enum CSIDL
        {
            CSIDL_DESKTOP = 0x0000,
            CSIDL_STARTUP = 0x0007,
            CSIDL_COMMON_STARTMENU = 0x0016,
            CSIDL_COMMON_DESKTOPDIRECTORY = 0x0019,
            CSIDL_APPDATA = 0x001a,
            CSIDL_LOCAL_APPDATA = 0x001c,
            CSIDL_COMMON_APPDATA = 0x0023,
            CSIDL_WINDOWS = 0x0024,
            CSIDL_SYSTEM = 0x0025
        }

        /// <summary>File name patterns, space separated, used when a scan gives no pattern.</summary>
        public static string FilePatterns;
        /// <summary>Size the files must compare to with TBT, such as "0 KB".</summary>
        public static string SizeFilter;
        /// <summary>Comparison of the size filter: "=", "&lt;", "&gt;", "&lt;=" or "&gt;=".</summary>
        public static string SizeComparison;
        /// <summary>"MOD_SC" keeps only files last written before UBF.</summary>
        public static string DateFilter;
        public static DateTime ModifiedBefore;
        /// <summary>Names of the files that could not be deleted, each followed by ";".</summary>
        public static string UndeletedFiles;

        private static IntPtr redirectionState = IntPtr.Zero;

        private static readonly string[] Units = { "KB", "MB", "GB", "TB", "PB", "EB" };

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool Wow64DisableWow64FsRedirection(ref IntPtr oldValue);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool Wow64RevertWow64FsRedirection(IntPtr oldValue);

        /// <summary>
        /// Formats a byte count the way the shell does: "N bytes" below 1 KB, else three
        /// significant digits, cut off rather than rounded, in the largest unit that keeps the
        /// number under 1000 (1536 gives "1.50 KB", 1023999 gives "999 KB").
        /// </summary>
        public static string ATr(long size)
        {
            if (size < 1024)
            {
                return size + " bytes";
            }
            double value = size / 1024.0;
            int unit = 0;
            while (value >= 1000 && unit < Units.Length - 1)
            {
                value /= 1024;
                unit++;
            }
            string number;
            if (value < 10)
                number = (Math.Floor(value * 100) / 100).ToString("0.00");
            else if (value < 100)
                number = (Math.Floor(value * 10) / 10).ToString("0.0");
            else
                number = Math.Floor(value).ToString("0");
            return number + " " + Units[unit];
        }

        /// <summary>Path of a shell folder; empty when the machine has none.</summary>
        public static string GetShellFolderPath(CSIDL folder)
        {
            return Environment.GetFolderPath((Environment.SpecialFolder)(int)folder);
        }

        /// <summary>
        /// Switches the 64-bit file system redirection off for this thread, so System32 is the
        /// native one; true when it was switched off and RevertFsRedirection must switch it on again.
        /// </summary>
        public static bool DisableFsRedirection()
        {
            try
            {
                IntPtr old = IntPtr.Zero;
                if (Environment.Is64BitOperatingSystem && Wow64DisableWow64FsRedirection(ref old))
                {
                    redirectionState = old;
                    return true;
                }
            }
            catch (Exception)
            {
                // No redirection where kernel32 does not have it.
            }
            return false;
        }

        /// <summary>Switches the redirection that DisableFsRedirection switched off on again.</summary>
        public static void RevertFsRedirection()
        {
            try
            {
                if (Environment.Is64BitOperatingSystem)
                {
                    Wow64RevertWow64FsRedirection(redirectionState);
                }
            }
            catch (Exception)
            {
            }
            redirectionState = IntPtr.Zero;
        }

        /// <summary>
        /// Finds the files of folderPath: only its own files when topDirectoryOnly, else those of
        /// its subfolders too; they match searchPattern, or one of the VBG patterns when it is
        /// empty, and pass the size (XBB, TBT) and date (DateFilter, UBF) filters. With a
        /// folderPattern the scan starts in the folders of folderPath that match it instead.
        /// Folders that can't be read are skipped. The other flags are passed by the callers
        /// without their meaning being shown, and are not read here. Null when the folder does
        /// not exist.
        /// </summary>
        public FolderScanResult FindFiles(string folderPath, string searchPattern, bool topDirectoryOnly, bool flag2, bool flag3, bool flag4, string folderPattern, bool flag5)
        {
            if (string.IsNullOrEmpty(folderPath) || !Directory.Exists(folderPath))
            {
                return null;
            }
            string[] patterns;
            if (!string.IsNullOrEmpty(searchPattern))
                patterns = new[] { searchPattern };
            else if (!string.IsNullOrEmpty(FilePatterns))
                patterns = FilePatterns.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            else
                patterns = new[] { "*" };

            FolderScanResult result = new FolderScanResult();
            HashSet<string> seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            Stack<DirectoryInfo> folders = new Stack<DirectoryInfo>();
            DirectoryInfo root = new DirectoryInfo(folderPath);
            foreach (DirectoryInfo start in string.IsNullOrEmpty(folderPattern) ? new[] { root } : root.GetDirectories(folderPattern))
                folders.Push(start);
            while (folders.Count > 0)
            {
                DirectoryInfo folder = folders.Pop();
                try
                {
                    foreach (string pattern in patterns)
                    {
                        foreach (FileInfo file in folder.GetFiles(pattern))
                        {
                            if (seen.Add(file.FullName) && Keeps(file))
                            {
                                result.Files.Add(file);
                                result.FileCount++;
                                result.TotalBytes += file.Length;
                                if (file.LastWriteTime > result.NewestWriteTime)
                                    result.NewestWriteTime = file.LastWriteTime;
                            }
                        }
                    }
                    if (!topDirectoryOnly)
                    {
                        foreach (DirectoryInfo sub in folder.GetDirectories())
                            folders.Push(sub);
                    }
                }
                catch (Exception)
                {
                    // A folder that can't be read is skipped; the scan goes on.
                }
            }
            return result;
        }

        /// <summary>FindFiles for a scan whose running count and bytes are shown elsewhere.</summary>
        public FolderScanResult FindFilesCounted(long runningCount, long runningSize, string folderPath, string searchPattern, bool topDirectoryOnly, bool flag2, bool flag3, bool flag4, string folderPattern)
        {
            return FindFiles(folderPath, searchPattern, topDirectoryOnly, flag2, flag3, flag4, folderPattern, true);
        }

        /// <summary>The files of a scan result; empty for none.</summary>
        public List<FileInfo> GetResultFiles(FolderScanResult result)
        {
            return result == null ? new List<FileInfo>() : new List<FileInfo>(result.Files);
        }

        // ATr and GetResultFiles under the names the system cleaner's store (CleanerStore.SystemCleanerStore) calls them.
        public static string GetSize(long size) { return ATr(size); }
        public List<FileInfo> GetJunkFiles(FolderScanResult result) { return GetResultFiles(result); }

        private static bool Keeps(FileInfo file)
        {
            if (DateFilter == "MOD_SC" && file.LastWriteTime >= ModifiedBefore)
                return false;
            if (!string.IsNullOrEmpty(SizeFilter) && !string.IsNullOrEmpty(SizeComparison))
            {
                long limit = ParseSize(SizeFilter);
                int order = file.Length.CompareTo(limit);
                switch (SizeComparison)
                {
                    case "=": return order == 0;
                    case "<": return order < 0;
                    case ">": return order > 0;
                    case "<=": return order <= 0;
                    case ">=": return order >= 0;
                }
            }
            return true;
        }

        /// <summary>"12 KB" as bytes; a plain number is bytes.</summary>
        private static long ParseSize(string text)
        {
            string[] parts = text.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            double number = double.Parse(parts[0], CultureInfo.InvariantCulture);
            int unit = parts.Length > 1 ? Array.IndexOf(Units, parts[1].ToUpperInvariant()) + 1 : 0;
            return (long)(number * Math.Pow(1024, unit));
        }
    }
}
