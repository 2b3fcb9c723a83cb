using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace DrariVo
{
    /// <summary>
    /// Engine of the disk analyzer screen (DiskAnalysis.UCDiskAnalyzer): walks a drive or folder, keeps its files,
    /// sums their sizes per file category and per folder, and builds the overview (one row per
    /// category) and file tables the screen shows. Folders that can't be read are skipped; a
    /// stopped scan (IsStopScan) ends the walk.
    /// </summary>
    public class DiskAnalyzer
    {
        /// <summary>A scanned drive or folder: its path and the bytes of its files and subfolders.</summary>
        public class DrivePathCounter
        {
            public string name;
            public long size;
        }

        /// <summary>The overview table of a scanned drive, kept under the drive's name.</summary>
        public class addGridTunnel
        {
            public string DateFolder { get; set; }
            public DataTable GridView { get; set; }
        }

        /// <summary>The file table of a scanned drive, kept under the drive's name.</summary>
        public class addGridViewTunnel
        {
            public string DateFolder { get; set; }
            public DataTable GridView { get; set; }
        }

        public static bool IsStopScan;
        /// <summary>Bytes of the files the screen lists for the current drive.</summary>
        public static long SizeInByte;
        /// <summary>Unit the sizes are shown in ("bytes", "KB", "MB", "GB", "TB"); null for the fitting one.</summary>
        public static string selectedUnit;
        public static List<addGridTunnel> addGridTner = new List<addGridTunnel>();
        public static List<addGridViewTunnel> addGridViewTuunnel = new List<addGridViewTunnel>();
        private static readonly Dictionary<string, DrivePathCounter> driveResults = new Dictionary<string, DrivePathCounter>();

        /// <summary>The files of the last scan.</summary>
        public List<FileInfo> fileInfoList = new List<FileInfo>();

        private static readonly string[] Units = { "bytes", "KB", "MB", "GB", "TB" };
        private Dictionary<string, string> categoryOfExtension;

        /// <summary>The categories of the overview, in the order of the screen's colours; files of no category are "Other Files".</summary>
        private static readonly string[][] Categories =
        {
            new[] { "Image Files", ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".tif", ".tiff", ".ico", ".psd", ".raw", ".svg", ".webp" },
            new[] { "Document Files", ".doc", ".docx", ".xls", ".xlsx", ".ppt", ".pptx", ".pdf", ".txt", ".rtf", ".odt", ".ods", ".odp", ".csv" },
            new[] { "Video Files", ".mp4", ".avi", ".mkv", ".mov", ".wmv", ".flv", ".mpg", ".mpeg", ".m4v", ".3gp", ".webm" },
            new[] { "Compressed Files", ".zip", ".rar", ".7z", ".gz", ".tar", ".bz2", ".cab", ".iso" },
            new[] { "Audio Files", ".mp3", ".wav", ".wma", ".aac", ".flac", ".ogg", ".m4a", ".mid" },
            new[] { "Junk Files", ".tmp", ".temp", ".log", ".bak", ".old", ".chk", ".dmp" },
        };

        /// <summary>Sets up the extension map of the categories before the first scan.</summary>
        public void CompareModeTime()
        {
            categoryOfExtension = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string[] category in Categories)
                for (int i = 1; i < category.Length; i++)
                    categoryOfExtension[category[i]] = category[0];
        }

        /// <summary>The ready drives: name and total size.</summary>
        public DataTable GetLogicalDriveList()
        {
            DataTable drives = new DataTable();
            drives.Columns.Add("Name");
            drives.Columns.Add("TotalSize");
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                if (drive.IsReady)
                    drives.Rows.Add(drive.Name, FormatBytes(drive.TotalSize, null));
            }
            return drives;
        }

        /// <summary>Walks the drive or folder: its files go to fileInfoList and their bytes to SizeInByte; the size is the sum of its subfolders' sizes and its own files.</summary>
        public DrivePathCounter RetriveFolderSize(string path)
        {
            fileInfoList = new List<FileInfo>();
            DrivePathCounter counter = Walk(new DirectoryInfo(path));
            SizeInByte = counter.size;
            return counter;
        }

        private DrivePathCounter Walk(DirectoryInfo folder)
        {
            DrivePathCounter counter = new DrivePathCounter { name = folder.FullName };
            try
            {
                foreach (FileInfo file in folder.GetFiles())
                {
                    fileInfoList.Add(file);
                    counter.size += file.Length;
                }
                foreach (DirectoryInfo sub in folder.GetDirectories())
                {
                    if (IsStopScan)
                        break;
                    // Reparse points (junctions, links) would count a folder twice or loop.
                    if ((sub.Attributes & FileAttributes.ReparsePoint) != 0)
                        continue;
                    DrivePathCounter child = Walk(sub);
                    counter.size += child.size;
                }
            }
            catch (Exception)
            {
                // A folder that can't be read is skipped.
            }
            return counter;
        }

        /// <summary>Keeps the result of a scan under the drive's name.</summary>
        public void GetCachedObjecTDriveWise(string name, DrivePathCounter info)
        {
            driveResults[name] = info;
        }

        private string CategoryOf(FileInfo file)
        {
            if (categoryOfExtension == null)
                CompareModeTime();
            string category;
            return categoryOfExtension.TryGetValue(file.Extension, out category) ? category : "Other Files";
        }

        private List<FileInfo> FilesOf(string category)
        {
            return fileInfoList.Where(f => CategoryOf(f) == category).ToList();
        }

        public List<FileInfo> getImageFileInfos() { return FilesOf("Image Files"); }
        public List<FileInfo> getDocumentFileInfos() { return FilesOf("Document Files"); }
        public List<FileInfo> getVideoFileInfos() { return FilesOf("Video Files"); }
        public List<FileInfo> getCompressFileInfos() { return FilesOf("Compressed Files"); }
        public List<FileInfo> getAudioFileInfos() { return FilesOf("Audio Files"); }
        public List<FileInfo> getJunkFileInfos() { return FilesOf("Junk Files"); }
        /// <summary>The files of no category.</summary>
        public List<FileInfo> IgnoredExtensiosAndPath { get { return FilesOf("Other Files"); } }

        /// <summary>
        /// The overview of a scanned drive: one row per category with its file count, size and
        /// share of totalSize; the byte size is the fifth column (a long).
        /// </summary>
        public DataTable GetFileExtensionswithSize(string name, long totalSize)
        {
            DataTable overview = new DataTable(name);
            overview.Columns.Add("Type_OV");
            overview.Columns.Add("Count_OV", typeof(int));
            overview.Columns.Add("Size_OV");
            overview.Columns.Add("Percent_OV");
            overview.Columns.Add("SizeInBytes_OV", typeof(long));
            foreach (string category in Categories.Select(c => c[0]).Concat(new[] { "Other Files" }))
            {
                List<FileInfo> files = FilesOf(category);
                long size = files.Sum(f => f.Length);
                overview.Rows.Add(category, files.Count, FormatSize(size, selectedUnit), Percent(size, totalSize), size);
            }
            return overview;
        }

        /// <summary>The file table of the drive's top files: all its files, largest first.</summary>
        public DataTable GetImageFiles(string name)
        {
            return OverveiwBySize(fileInfoList, fileInfoList.Sum(f => f.Length));
        }

        /// <summary>The files, largest first, each with its share of totalSize.</summary>
        public DataTable OverveiwBySize(List<FileInfo> files, long totalSize)
        {
            DataTable table = new DataTable();
            table.Columns.Add("Name");
            table.Columns.Add("Path");
            table.Columns.Add("Size");
            table.Columns.Add("SizeInBytes", typeof(long));
            table.Columns.Add("Percentage");
            foreach (FileInfo file in files.OrderByDescending(f => f.Length))
                table.Rows.Add(file.Name, file.DirectoryName, FormatSize(file.Length, selectedUnit), file.Length, Percent(file.Length, totalSize));
            return table;
        }

        private static string Percent(long part, long whole)
        {
            return (whole > 0 ? Math.Round(100m * part / whole, 2) : 0m).ToString("0.00") + "%";
        }

        public string FormatBytes(long bytes, string unit)
        {
            return FormatSize(bytes, unit);
        }

        /// <summary>The size in the unit given, or in the fitting unit when it is null.</summary>
        public static string FormatSize(long bytes, string unit)
        {
            int index = unit == null ? -1 : Array.IndexOf(Units, unit);
            if (index < 0)
                return mT7.fTp.ATr(bytes);
            return (bytes / Math.Pow(1024, index)).ToString("0.##") + " " + Units[index];
        }
    }
}
