/*
 * Path helpers: GetDirectoryOrEmpty gets a path's directory as text, and the other two join a
 * directory and file name, making sure the directory ends in the platform separator.
 */
using System.IO;

namespace PathHelpers
{
    public static class PathUtil
    {
        public static string GetDirectoryOrEmpty(string path)
        {
            string result;
            // GetDirectoryName returns null for a root such as "C:\" or for a null path, so those
            // cases give "".
            if ((result = Path.GetDirectoryName(path)) == null)
            {
                result = "";
            }
            return result;
        }

        public static string CombineWithFolder(string directory, string fileName)
        {
            // For example, "logs" and "a.txt" become "logs\a.txt" on Windows.
            return Path.Combine(directory.WithTrailingSeparator(), fileName);
        }

        public static string WithTrailingSeparator(this string path)
        {
            if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                path = path + Path.DirectorySeparatorChar;
            }
            return path;
        }
    }
}
