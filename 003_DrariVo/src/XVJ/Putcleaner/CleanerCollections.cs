using System.Collections.Generic;
using WqgP;

namespace XVJ.Putcleaner
{
    /// <summary>The junk and temporary items shown; the store empties them before it reads its results again.</summary>
    public static class CleanerCollections
    {
        public static List<tqgo> JunkFileList = new List<tqgo>();

        public static List<tqgo> TempFileList = new List<tqgo>();
    }
}
