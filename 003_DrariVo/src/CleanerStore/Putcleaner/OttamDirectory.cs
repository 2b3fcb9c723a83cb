using System.IO;

namespace CleanerStore.Putcleaner
{
    /// <summary>Folder removal the store uses from Windows Vista on.</summary>
    public static class OttamDirectory
    {
        /// <summary>Removes an empty folder.</summary>
        public static void DirectoryDelete(string path)
        {
            Directory.Delete(path);
        }
    }
}
