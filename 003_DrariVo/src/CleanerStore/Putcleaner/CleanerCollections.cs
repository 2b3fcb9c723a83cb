using System.Collections.Generic;
using CleanerItems;

namespace CleanerStore.Putcleaner
{
    /// <summary>The junk and temporary items shown; the store empties them before it reads its results again.</summary>
    public static class CleanerCollections
    {
        public static List<JunkItem> JunkFileList = new List<JunkItem>();

        public static List<JunkItem> TempFileList = new List<JunkItem>();
    }
}
