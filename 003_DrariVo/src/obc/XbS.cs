using System;
using System.Collections.Generic;
using System.IO;

namespace obc
{
    /// <summary>
    /// What one folder scan found: the files, their number, their bytes and the newest date.
    /// </summary>
    public class XbS
    {
        /// <summary>Number of files found.</summary>
        public long cbW { get; set; }

        /// <summary>Bytes of the files found.</summary>
        public long qbD { get; set; }

        /// <summary>Last write time of the newest file found.</summary>
        public DateTime qb4 { get; set; }

        /// <summary>The files found.</summary>
        public List<FileInfo> Files { get; } = new List<FileInfo>();
    }
}
