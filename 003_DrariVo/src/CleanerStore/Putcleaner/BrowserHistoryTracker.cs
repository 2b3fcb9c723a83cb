using System;
using System.IO;

namespace CleanerStore.Putcleaner
{
    /// <summary>One browser trace: its file, its size, when it changed and the scan area it belongs to.</summary>
    public class BrowserHistoryTracker
    {
        /// <summary>The category the trace is stored under.</summary>
        public string ItemScanArea { get; set; }

        /// <summary>The trace as shown.</summary>
        public string ScanArea { get; set; }

        public string Filepath { get; set; }

        public DateTime DateModified { get; set; }

        /// <summary>The size of its file; 0 when the file is gone.</summary>
        public long GetFileSize()
        {
            FileInfo file = new FileInfo(Filepath);
            return file.Exists ? file.Length : 0;
        }
    }
}
