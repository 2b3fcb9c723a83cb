namespace EY
{
    /// <summary>
    /// One row of the large-files list (LargeFilesView.UcLargeFiles): the file, its date and size as shown, and
    /// whether it is marked for cleaning. The main window reads FullPath of the selected row.
    /// </summary>
    public class aI
    {
        private long size;

        public bool IsChecked { get; set; }
        public string Title { get; set; }
        public string DateTime { get; set; }
        public string ApproxSize { get; set; }
        /// <summary>The text of the row's manual-fix link.</summary>
        public string Action { get; set; }
        /// <summary>The file's path, which the main window's right-click menu opens.</summary>
        public string FullPath { get; set; }
        public string FullFilePath { get; set; }
        /// <summary>The file's length in bytes, which the size column sorts by.</summary>
        public long Size { get { return size; } }

        public long GetSize()
        {
            return size;
        }

        public void SetSize(long value)
        {
            size = value;
        }
    }
}
