using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;

namespace AqsZ
{
    /// <summary>
    /// System helpers: the platform and the system folders, the connection, drives, the file
    /// system redirection of a 32-bit process on 64-bit Windows, ini values and deleting files.
    /// </summary>
    public static class LqsN
    {
        private const int MOVEFILE_DELAY_UNTIL_REBOOT = 0x4;

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern int SHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken, uint dwFlags, StringBuilder pszPath);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool Wow64DisableWow64FsRedirection(ref IntPtr oldValue);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool Wow64RevertWow64FsRedirection(IntPtr oldValue);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool MoveFileEx(string existingFileName, string newFileName, int flags);

        private static IntPtr redirection = IntPtr.Zero;

        /// <summary>The platform of Windows, not of this process.</summary>
        public static pee.pex.Platform rqsn()
        {
            return Environment.Is64BitOperatingSystem ? pee.pex.Platform.X64 : pee.pex.Platform.X86;
        }

        /// <summary>A system folder by its shell id.</summary>
        public static string wqs2(pee.pex.CSIDL folder)
        {
            StringBuilder path = new StringBuilder(260);
            SHGetFolderPath(IntPtr.Zero, (int)folder, IntPtr.Zero, 0, path);
            return path.ToString();
        }

        /// <summary>True when a network connection is up.</summary>
        public static bool Oqsf()
        {
            try
            {
                return NetworkInterface.GetIsNetworkAvailable();
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>True when the drive of a root such as "C:\" is ready.</summary>
        public static bool IsDriveReady(string root)
        {
            try
            {
                return new DriveInfo(root).IsReady;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Lets a 32-bit process see the 64-bit system folder, until rqwc.</summary>
        public static void DisableFsRedirection()
        {
            if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
            {
                Wow64DisableWow64FsRedirection(ref redirection);
            }
        }

        /// <summary>Restores the redirection that DisableFsRedirection turned off.</summary>
        public static void RevertFsRedirection()
        {
            if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
            {
                Wow64RevertWow64FsRedirection(redirection);
            }
        }

        /// <summary>
        /// A value of an ini file, read as Windows reads one: section and key in any case, the value
        /// without the spaces around it; empty when the file, section or key is missing.
        /// </summary>
        public static string ReadIniValue(string section, string key, string iniPath)
        {
            if (!File.Exists(iniPath))
            {
                return string.Empty;
            }
            bool inSection = false;
            foreach (string text in File.ReadAllLines(iniPath))
            {
                string line = text.Trim();
                int equals = line.IndexOf('=');
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                }
                else if (inSection && equals > 0 && string.Equals(line.Substring(0, equals).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return line.Substring(equals + 1).Trim();
                }
            }
            return string.Empty;
        }

        /// <summary>Deletes a file, read-only or not.</summary>
        public static void pqsV(string path)
        {
            try
            {
                File.SetAttributes(path, FileAttributes.Normal);
                File.Delete(path);
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("LqsN|pqsV()|Exception :" + ex.Message);
            }
        }

        /// <summary>Deletes a file; one in use is deleted when Windows next starts.</summary>
        public static void DeleteFileOrOnReboot(string path)
        {
            try
            {
                File.SetAttributes(path, FileAttributes.Normal);
                File.Delete(path);
            }
            catch (Exception)
            {
                MoveFileEx(path, null, MOVEFILE_DELAY_UNTIL_REBOOT);
            }
        }
    }
}
