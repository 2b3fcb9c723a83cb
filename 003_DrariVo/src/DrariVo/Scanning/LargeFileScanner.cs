using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DrariVo.Scanning
{
    /// <summary>The folder a large-files scan starts from.</summary>
    public class DirectoryEntry
    {
        public string name;
    }

    /// <summary>
    /// Finds the files of a folder and its subfolders for the large-files list (LargeFilesView.UcLargeFiles).
    /// Folders that can't be read are skipped; a stopped scan (cqVA.pqVB.Iqts) ends the walk.
    /// </summary>
    public class LargeFileScanner
    {
        private readonly List<FileInfo> files = new List<FileInfo>();

        /// <summary>Told each folder the walk reads, for the screen's scanning path.</summary>
        public System.Action<string> FolderWalked;

        public DirectoryEntry GetDirectoryInfo(string path)
        {
            return new DirectoryEntry { name = path };
        }

        public void ScanDirectory(string path, DirectoryEntry entry)
        {
            files.Clear();
            Stack<string> folders = new Stack<string>();
            folders.Push(path);
            while (folders.Count > 0 && !cqVA.pqVB.Iqts)
            {
                DirectoryInfo folder = new DirectoryInfo(folders.Pop());
                if (FolderWalked != null)
                    FolderWalked(folder.FullName);
                try
                {
                    files.AddRange(folder.GetFiles());
                    foreach (DirectoryInfo sub in folder.GetDirectories())
                        folders.Push(sub.FullName);
                }
                catch (System.Exception)
                {
                    // A folder that can't be read is skipped.
                }
            }
        }

        public List<FileInfo> GetFilesLargerThan(long size)
        {
            return files.Where(f => f.Length > size).ToList();
        }
    }
}
