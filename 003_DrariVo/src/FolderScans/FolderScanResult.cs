using System;
using System.Collections.Generic;
using System.IO;

namespace FolderScans
{
    /// <summary>
    /// What one folder scan found: the files, their number, their bytes and the newest date.
    /// </summary>
    public class FolderScanResult
    {
        /// <summary>Number of files found.</summary>
        public long FileCount { get; set; }

        /// <summary>Bytes of the files found.</summary>
        public long TotalBytes { get; set; }

        /// <summary>Last write time of the newest file found.</summary>
        public DateTime NewestWriteTime { get; set; }

        /// <summary>The files found.</summary>
        public List<FileInfo> Files { get; } = new List<FileInfo>();
    }
}
