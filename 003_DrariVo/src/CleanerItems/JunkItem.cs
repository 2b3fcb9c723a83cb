using System;

namespace CleanerItems
{
    /// <summary>
    /// One privacy item a scan found (a registry value, a stored password, clipboard data, a
    /// shortcut): its name, where it is, and its size when it has one.
    /// </summary>
    public class JunkItem
    {
        private long sizeInBytes;
        private DateTime foundAt = DateTime.Now;

        public string Name { get; set; }

        public string FullPath { get; set; }

        /// <summary>False for items whose size means nothing, such as registry values.</summary>
        public bool ShowSize { get; set; }

        /// <summary>The size as shown.</summary>
        public string Size { get; set; }

        /// <summary>Size in bytes.</summary>
        public long GetSizeInBytes()
        {
            return sizeInBytes;
        }

        public void SetSizeInBytes(long value)
        {
            sizeInBytes = value;
        }

        /// <summary>When the scan found the item.</summary>
        public DateTime GetFoundAt()
        {
            return foundAt;
        }

        // Under the names the system cleaner's store (CleanerStore.SystemCleanerStore) calls them; it sets the date of a stored item.
        public void SetFileSize(long value) { SetSizeInBytes(value); }
        public void SetModifiedDate(DateTime value) { foundAt = value; }
    }
}
