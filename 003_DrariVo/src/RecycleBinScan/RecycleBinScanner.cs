using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace RecycleBinScan
{
    /// <summary>
    /// Lists what lies in the recycle bin of every fixed drive: the "$I" record Windows keeps
    /// beside each deleted item in $Recycle.Bin\&lt;user SID&gt; gives its original path, size and
    /// deletion time. Folders of other users that can't be read are skipped.
    /// </summary>
    public class RecycleBinScanner
    {
        /// <summary>The items found by the last scan.</summary>
        public List<DeletedItem> Items;

        /// <summary>Scans the recycle bin again; without refresh a list already made is kept.</summary>
        public void Scan(bool refresh)
        {
            if (!refresh && Items != null)
            {
                return;
            }
            List<string> bins = new List<string>();
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                try
                {
                    if (drive.DriveType == DriveType.Fixed)
                        bins.Add(Path.Combine(drive.RootDirectory.FullName, "$Recycle.Bin"));
                }
                catch (Exception)
                {
                }
            }
            Scan(bins);
        }

        /// <summary>
        /// Lists the items of the given "$Recycle.Bin" folders (one folder per user in each), and
        /// keeps the bin's size and count where the program reads them: cqVA.pqVB.NqW9 and pqWF.
        /// </summary>
        public void Scan(IEnumerable<string> bins)
        {
            List<DeletedItem> items = new List<DeletedItem>();
            foreach (string bin in bins)
            {
                try
                {
                    if (!Directory.Exists(bin))
                        continue;
                    foreach (string userFolder in Directory.GetDirectories(bin))
                    {
                        try
                        {
                            foreach (string infoFile in Directory.GetFiles(userFolder, "$I*"))
                            {
                                DeletedItem item = DeletedItem.Read(infoFile);
                                if (item != null)
                                    items.Add(item);
                            }
                        }
                        catch (Exception)
                        {
                            // Another user's folder: not readable, not listed.
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            Items = items;
            cqVA.pqVB.NqW9 = items.Sum(item => item.GetSize());
            cqVA.pqVB.pqWF = items.Count;
        }

        /// <summary>Scans the recycle bin again.</summary>
        public void Rescan()
        {
            Scan(true);
        }

        /// <summary>One deleted file or folder.</summary>
        public class DeletedItem
        {
            private string originalPath;
            private long size;
            private DateTime deletedAt;
            private bool isFolder;

            /// <summary>Where the item was before it was deleted.</summary>
            public string GetOriginalPath()
            {
                return originalPath;
            }

            /// <summary>Its size in bytes.</summary>
            public long GetSize()
            {
                return size;
            }

            /// <summary>When it was deleted.</summary>
            public DateTime GetDeletedAt()
            {
                return deletedAt;
            }

            /// <summary>Whether it was a folder: its "$R" counterpart in the bin is one.</summary>
            public bool IsFolder()
            {
                return isFolder;
            }

            // Under the names the system cleaner's store (CleanerStore.SystemCleanerStore) calls them: it keeps the path as
            // the item's name and reads the list back from its database.
            public string _Name() { return originalPath; }
            public long _FileSize() { return size; }
            public DateTime FileModifiedDate() { return deletedAt; }
            public void SetFileName(string value) { originalPath = value; }
            public void SetFilePath(string value) { originalPath = value; }
            public void SetFileSize(long value) { size = value; }
            public void SetFileModifiedDate(DateTime value) { deletedAt = value; }

            /// <summary>
            /// Reads a "$I" record: version (1 or 2), size and deletion time as 64-bit values,
            /// then the path: 260 UTF-16 characters in version 1, a character count and the
            /// characters in version 2. Null for anything else.
            /// </summary>
            public static DeletedItem Read(string infoFile)
            {
                byte[] data = File.ReadAllBytes(infoFile);
                if (data.Length < 24)
                    return null;
                long version = BitConverter.ToInt64(data, 0);
                string path;
                if (version == 1)
                {
                    path = Encoding.Unicode.GetString(data, 24, Math.Min(520, data.Length - 24));
                }
                else if (version == 2 && data.Length >= 28)
                {
                    int chars = BitConverter.ToInt32(data, 24);
                    path = Encoding.Unicode.GetString(data, 28, Math.Min(chars * 2, data.Length - 28));
                }
                else
                {
                    return null;
                }
                return new DeletedItem
                {
                    originalPath = path.TrimEnd('\0').Split('\0')[0],
                    size = BitConverter.ToInt64(data, 8),
                    deletedAt = DateTime.FromFileTime(BitConverter.ToInt64(data, 16)),
                    isFolder = Directory.Exists(Path.Combine(Path.GetDirectoryName(infoFile), "$R" + Path.GetFileName(infoFile).Substring(2)))
                };
            }
        }
    }
}
