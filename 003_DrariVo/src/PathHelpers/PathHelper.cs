/*
 * Thin wrappers over System.IO.Path: a null directory name becomes an empty string, and a trailing
 * separator is added before combining.
 */
using System;

namespace PathHelpers
{
    public static class PathHelper
    {
        public static string GetDirectoryName(string path)
        {
            // Path.GetDirectoryName returns null for a root or a null path; here that becomes "".
            return System.IO.Path.GetDirectoryName(path) ?? "";
        }
        public static string Combine(string directory, string fileName)
        {
            // An empty directory is passed as is, so Combine returns fileName alone instead of a
            // rooted "\name". A null directory throws on Length.
            return System.IO.Path.Combine(directory.Length == 0 ? directory : directory.EnsureTrailingSeparator(), fileName);
        }
        public static string EnsureTrailingSeparator(this string path)
        {
            if (!path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                path += System.IO.Path.DirectorySeparatorChar;
            }

            return path;
        }
    }
}
