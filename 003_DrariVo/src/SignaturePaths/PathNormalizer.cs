using System;
using System.Collections.Generic;

namespace SignaturePaths
{
    /// <summary>
    /// Puts a path in the form the signature database keeps paths in: the known folder it lies in
    /// is written as its environment variable (for example "c:\users\bob\appdata\roaming\x.exe"
    /// becomes "%appdata%\x.exe"), so one entry matches on every machine.
    /// </summary>
    public class PathNormalizer
    {
        private static readonly string[] Variables = { "temp", "localappdata", "appdata", "userprofile", "allusersprofile", "commonprogramfiles", "programfiles", "windir" };

        /// <summary>
        /// Replaces the longest known folder the lowercase path begins with; a path in none of them
        /// stays as it is.
        /// </summary>
        public void Normalize(ref string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            string lowerPath = path.ToLower();
            KeyValuePair<string, string> best = new KeyValuePair<string, string>();
            foreach (string variable in Variables)
            {
                string folder = (Environment.GetEnvironmentVariable(variable) ?? string.Empty).TrimEnd('\\').ToLower();
                if (folder.Length > 0 && (lowerPath == folder || lowerPath.StartsWith(folder + "\\")) && folder.Length > (best.Value ?? string.Empty).Length)
                {
                    best = new KeyValuePair<string, string>(variable, folder);
                }
            }
            if (best.Key != null)
            {
                path = "%" + best.Key + "%" + lowerPath.Substring(best.Value.Length);
            }
        }
    }
}
