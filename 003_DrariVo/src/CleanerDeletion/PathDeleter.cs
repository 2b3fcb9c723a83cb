using System.IO;

namespace CleanerDeletion
{
    /// <summary>
    /// The cleaners' delete on Windows after XP (on XP they delete directly): a scanned file, or a
    /// scanned folder that must be empty. A path that cannot be deleted throws, so the caller
    /// keeps it among the items left.
    /// </summary>
    public static class PathDeleter
    {
        public static void Delete(string path)
        {
            if (Directory.Exists(path))
            {
                Directory.Delete(path);
                return;
            }
            // A read-only file would make File.Delete throw.
            File.SetAttributes(path, FileAttributes.Normal);
            File.Delete(path);
        }
    }
}
