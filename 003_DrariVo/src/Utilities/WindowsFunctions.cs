/*
 * Static Windows file-system helpers: listing local fixed and removable drives, string operations
 * on paths, creating empty or preallocated files, and checking ACL entries for the current user's
 * read access. Drive listing relies on GetRealPath, which asks QueryDosDevice for the device
 * behind a drive letter so that CD-ROM and floppy drives reported as fixed or removable can be
 * left out. Most path helpers are string extensions that chain; CombinePath uses
 * AppendDirectorySeparator, and TrimTrailingVolumeSeparator uses TrimTrailingDirectorySeparator.
 * Failures are mostly caught and logged, with false or an empty string returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;


namespace Utilities
{

    public static class WindowsFunctions
    {
        /// <summary>
        /// Capacity in characters of the buffer GetShortPath creates; the same value is passed to
        /// the API as the buffer length, so the two stay equal.
        /// </summary>
        const Int32 ShortPathBufferSize = 255;

        /// <summary>
        /// Writes the 8.3 short form of the path in the first argument into the StringBuilder,
        /// whose capacity is given as the third argument.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetShortPathName", CharSet = CharSet.Auto, SetLastError = true)]

        public static extern int GetShortPathName([MarshalAs(UnmanagedType.LPTStr)] string p0,
        [MarshalAs(UnmanagedType.LPTStr)] StringBuilder p1, int p2);

        [DllImport("kernel32.dll", EntryPoint = "GetLongPathName", CharSet = CharSet.Auto, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U4)]
        public static extern int GetLongPathName(
            [MarshalAs(UnmanagedType.LPTStr)] string p0,
            [MarshalAs(UnmanagedType.LPTStr)] StringBuilder p1,
            [MarshalAs(UnmanagedType.U4)] int p2);

        /// <summary>
        /// Maps an MS-DOS device name such as C: to its NT device path, for example
        /// \Device\HarddiskVolume1, written into the buffer.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "QueryDosDevice")]
        static extern uint QueryDosDevice(string p0, StringBuilder p1, int p2);

        /// <summary>
        /// Only Fixed and Removable drives are candidates. A candidate is kept when it is not a
        /// CD-ROM or floppy, its format is NTFS or contains FAT (so FAT32 and exFAT qualify), and
        /// it is ready. Names are returned as DriveInfo reports them, for example C:\.
        /// </summary>
        public static List<string> GetLocalDrives()
        {
            List<string> result = new List<string>();
            
            DriveInfo[] drives = DriveInfo.GetDrives();
            
            foreach (DriveInfo drive in drives)
            {
                try
                {
                    switch (drive.DriveType)
                    {
                        case DriveType.Removable:
                        case DriveType.Fixed:
                            
                            try
                            {
                                // if a cdrom is attached to the system ,it is gathered by DriveType
                                if (IsCdRomOrFloppy(drive.Name))
                                    break;

                                // Reading DriveFormat on a drive that is not ready throws, and the
                                // catch below turns that into skipping the drive.
                                if ((drive.DriveFormat == "NTFS" || drive.DriveFormat.Contains("FAT")) && drive.IsReady)
                                    result.Add(drive.Name);
                                
                            }
                            catch (Exception)
                            {
                                break;
                            }

                            break;
                        case DriveType.Unknown:
                        case DriveType.NoRootDirectory:
                        case DriveType.Network:
                        case DriveType.CDRom:
                        case DriveType.Ram:
                        default:
                            // skip
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // A failure on one drive is logged, and the loop goes on with the next drive.
                    Logging.DebugLog.WriteLine("======== GetLocalDrives listing ========");
                }
            }

            return result;
        }

        /// <summary>
        /// Joins with exactly one separator, so c:\data and a.txt give c:\data\a.txt; a rooted
        /// fileName replaces the directory entirely.
        /// </summary>
        public static string CombinePath(string directory, string fileName)
        {
            string s = Path.Combine(directory.AppendDirectorySeparator(), fileName);

            return s;
        }

        /// <summary>
        /// Adds the platform separator only when it is missing, so c:\data and c:\data\ both become
        /// c:\data\.
        /// </summary>
        public static string AppendDirectorySeparator(this string path)
        {
            if ( !path.EndsWith(Path.DirectorySeparatorChar.ToString()))
                path = path + Path.DirectorySeparatorChar;

            return path;
        }

        /// <summary>
        /// Removes at most one leading separator, so \\server becomes \server.
        /// </summary>
        public static string TrimLeadingDirectorySeparator(this string path)
        {

            if (path.StartsWith(Path.DirectorySeparatorChar.ToString()))
                path = path.Substring(Path.DirectorySeparatorChar.ToString().Length);

            return path;
        }

        public static string TrimLeadingAltDirectorySeparator(this string path)
        {
            
            if (path.StartsWith(Path.AltDirectorySeparatorChar.ToString()))
                path = path.Substring(Path.AltDirectorySeparatorChar.ToString().Length);

            return path;
        }

        /// <summary>
        /// Splits on both separator kinds and keeps empty segments, so c:\a\ gives c:, a and an
        /// empty string.
        /// </summary>
        public static List<string> SplitPath(this string path)
        {
            List<string> s = path.Split(
                    Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar
                ).ToList();
            
            return s;
        }

        /// <summary>
        /// Split always returns at least one element, so this is the text before the first
        /// separator; \a\b gives an empty string and a\b gives a.
        /// </summary>
        public static string GetFirstPathSegment(this string path)
        {
            var result = path.SplitPath().DefaultIfEmpty(String.Empty).First();

            return result;
        }


        public static bool ContainsInvalidPathChars( this string path)
        {
            // The path set is tested first, as GetFileName throws on it; the file-name set, which
            // includes '\', '/' and ':', is tested on the last segment only, so "c:\a" passes.
            return path.IndexOfAny(Path.GetInvalidPathChars()) > -1 || Path.GetFileName(path).IndexOfAny(Path.GetInvalidFileNameChars()) > -1;
        }


        /// <summary>
        /// Deletes every character from the invalid file-name set one at a time, so a:b?.txt
        /// becomes ab.txt; path separators are removed too.
        /// </summary>
        public static string RemoveInvalidFileNameChars(string fileName)
        {
            var result = Path.GetInvalidFileNameChars().Aggregate(fileName, (current, c) => current.Replace(c.ToString(), String.Empty));
            
            return result;
        }

        /// <summary>
        /// Removes one trailing separator, for example c:\data\ becomes c:\data.
        /// </summary>
        public static string TrimTrailingDirectorySeparator(this string path)
        {

            if (path.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                path = path.Remove(path.Length - 1);
            }

            return path;
        }

        /// <summary>
        /// Strips a trailing separator and then a trailing volume separator, so C:\ becomes C.
        /// </summary>
        public static string TrimTrailingVolumeSeparator(this string path)
        {
            path = path.TrimTrailingDirectorySeparator();

            if (path.EndsWith(Path.VolumeSeparatorChar.ToString()))
            {
                path = path.Remove(path.Length - 1);
            }

            return path;
        }

        /// <summary>
        /// Writes the message, a colon and the local time down to milliseconds to the Trace
        /// listeners.
        /// </summary>
        public static void TraceWithTimestamp(string message)
        {
            System.Diagnostics.Trace.WriteLine(message + ":" + DateTime.Now.ToString("dd-MM-yyyy hh:mm:ss fff"));
        }

        /// <summary>
        /// Drops every colon, forward slash and backslash, so c:\a/b becomes cab.
        /// </summary>
        public static string RemovePathSeparators (string path)
        {
            string s = path;
            s = s.Replace(":", "");
            s = s.Replace("/", "");
            s = s.Replace(@"\", "");

            return s;
        }
        
        public static bool PathExists(string path)
        {
            
            return Directory.Exists(path) || System.IO.File.Exists(path);
        }

        /// <summary>
        /// Any exception, including one for a missing path, is traced and reported as false, so
        /// false does not tell a file apart from an absent path.
        /// </summary>
        public static bool IsDirectory(string path)
        {
            try
            {
                FileAttributes attributes = File.GetAttributes(path);

                return (attributes & FileAttributes.Directory)
                       == FileAttributes.Directory;

            }
            catch(Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());

                return false;
            }
        }

        /// <summary>
        /// Creates any missing parent directory, then creates or truncates the file and sets its
        /// length to size bytes. For a positive size, one zero byte is written at offset 0, which
        /// leaves the length unchanged. Any exception, such as a negative size or a bare name like
        /// a.txt whose directory part is empty, is logged and gives false.
        /// </summary>
        public static bool PreallocateSpaceUsingDumpFile(string path, long size)
        {
            try
            {
                string directory = Path.GetDirectoryName(path);

                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                using (FileStream stream = File.Create(path))
                {
                    stream.SetLength(size);

                    if ( size > 0)
                        stream.WriteByte(0);

                    stream.Close();
                    stream.Dispose();
                }
                
                return true;
            }
            catch (Exception ex)
            {
                Logging.AppLogger.Instance.LogError("FileFunctions::PreallocateSpaceUsingDumpFile", ex);
            }
            
            return false;
        }

        /// <summary>
        /// Follows the same steps as PreallocateSpaceUsingDumpFile without setting a length;
        /// File.Create truncates an existing file to zero bytes.
        /// </summary>
        public static bool CreateZeroByteFile(string path)
        {
            try
            {
                if (!Directory.Exists(Path.GetDirectoryName(path)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                }

                using (FileStream stream = File.Create(path))
                {
                    stream.Close();
                    stream.Dispose();
                }

                return true;
            }
            catch (Exception ex)
            {
                Logging.AppLogger.Instance.LogError("FileFunctions::CreateZeroByteFile", ex);
            }

            return false;
        }



        /// <summary>
        /// Fills a buffer of ShortPathBufferSize characters with the 8.3 form of path and returns
        /// what the buffer holds.
        /// </summary>
        private static string GetShortPath(string path)
        {
            StringBuilder buffer = new StringBuilder (ShortPathBufferSize);
           
            GetShortPathName(path, buffer, ShortPathBufferSize);

            string result = buffer.ToString();

            buffer = null;

            return result;
        }


        /// <summary>
        /// Takes the root of the path, for example C:\, and removes backslashes to get the device
        /// name C:. It returns the NT device path QueryDosDevice writes for that name. Any
        /// exception, such as one for an invalid path, is logged and gives an empty string.
        /// </summary>
        private static string GetRealPath(string path)
        {
            try
            {
                StringBuilder buffer = new StringBuilder(260);

                string root = Path.GetPathRoot(path).Replace(@"\", "");


                QueryDosDevice(root, buffer, 260);

                return buffer.ToString();

            }
            catch (Exception ex)
            {
                Logging.AppLogger.Instance.LogError("======== GetRealPath ========",  ex);
            }

            return String.Empty;
        }

        /// <summary>
        /// Both sides are lower-cased, so the match ignores case; CD-ROM drives map to names like
        /// \Device\CdRom0.
        /// </summary>
        public static bool IsCdRom(string path)
        {
            
                return GetRealPath(path).ToLower().Contains(@"\device\cdrom".ToLower());
            
        }

        public static bool IsFloppy(string path)
        {
            return GetRealPath(path).ToLower().Contains(@"\Device\Floppy".ToLower());
        }

        public static bool IsCdRomOrFloppy(string path)
        {
            return IsFloppy(path) || IsCdRom(path);
        }

        /// <summary>
        /// The root of the system directory, for example C:\ for C:\Windows\system32.
        /// </summary>
        public static string GetSystemDrive()
        {
            var result = Path.GetPathRoot(Environment.SystemDirectory);

            return result;
        }

        /// <summary>
        /// The limit is inclusive: a 248-character path passes and a 249-character path fails.
        /// </summary>
        public static bool IsValidDirectoryPathLength(string path)
        {
            return (path.Length <= 248);
        }

        public static bool IsValidFilePathLength(string path)
        {
            return (path.Length <= 260);
        }

        /// <summary>
        /// Looks up the current user's SID and scans the directory's explicit and inherited access
        /// rules. Only rules whose identity is exactly that SID count, not rules for groups the
        /// user belongs to. A matching deny rule that covers ReadData returns false at once;
        /// otherwise the result is true when a matching rule carries all ReadData bits. Every
        /// exception is logged and gives false.
        /// </summary>
        public static bool DirectoryCanListFiles(string directory)
        {

            try
            {

                bool canList = false;

                string userName = WindowsIdentity.GetCurrent().Name;
                NTAccount account = new NTAccount(userName);

                SecurityIdentifier sid = account.Translate(typeof(SecurityIdentifier)) as SecurityIdentifier;

                DirectorySecurity security = Directory.GetAccessControl(directory);

                AuthorizationRuleCollection rules = security.GetAccessRules(true, true, typeof(SecurityIdentifier));

                foreach (FileSystemAccessRule rule in rules)
                {
                    if (sid.CompareTo(rule.IdentityReference as SecurityIdentifier) == 0)
                    {
                        FileSystemRights rights = rule.FileSystemRights;
                        
                        Console.WriteLine(rights);

                        // Rights are compared as flags; a deny rule covering ReadData refuses
                        // listing.
                        if (rule.AccessControlType == AccessControlType.Deny &&
                            (rights & FileSystemRights.ReadData) != 0)
                        {
                            return false;
                        }

                        // A deny rule that covers ReadData has already returned, so this sets the
                        // flag for allow rules; a rule without ReadData leaves canList unchanged.
                        if ((rights & FileSystemRights.ReadData) == FileSystemRights.ReadData)
                        {
                            canList = true;
                        }
                    }
                }

                return canList;
            }
            catch (UnauthorizedAccessException ex)
            {
                Logging.AppLogger.Instance.LogError("DirectoryCanListFiles::UnauthorizedAccessException", ex);
                
                return false;
            }
            catch (DirectoryNotFoundException ex)
            {
                Logging.AppLogger.Instance.LogError("DirectoryCanListFiles::DirectoryNotFoundException", ex);

                return false;
            }
            catch (Exception ex)
            {
                Logging.AppLogger.Instance.LogError("DirectoryCanListFiles::Exception", ex);

                return false;
            }
        }

        /// <summary>
        /// Runs the same rule scan as DirectoryCanListFiles on a file's ACL, where ReadData means
        /// reading the file's contents; every exception is logged and gives false.
        /// </summary>
        public static bool DoesFileHasReadPermissions(string file)
        {
            try
            {
                bool authorized = false;

                string name = System.Security.Principal.WindowsIdentity.GetCurrent().Name;

                NTAccount nt = new NTAccount(name);

                var sid = nt.Translate(typeof(SecurityIdentifier)) as SecurityIdentifier;

                FileSecurity fileSecurity = File.GetAccessControl(file);

                AuthorizationRuleCollection AuthRules = fileSecurity.GetAccessRules(true, true, typeof(SecurityIdentifier));

                foreach (FileSystemAccessRule rule in AuthRules)
                {
                    if (sid.CompareTo(rule.IdentityReference as SecurityIdentifier) == 0)
                    {
                        FileSystemRights rightses = rule.FileSystemRights;

                        Console.WriteLine(rightses);
                        if (rule.AccessControlType == AccessControlType.Deny &&
                            (rightses & FileSystemRights.ReadData) != 0)
                        {
                            return false;
                        }

                        if ((rightses & FileSystemRights.ReadData) == FileSystemRights.ReadData)
                        {
                            authorized = true;
                        }
                    }
                }
                return authorized;
            }
            catch (Exception ex)
            {
                Logging.AppLogger.Instance.LogError("DoesFileHasReadPermissions", ex);

                return false;
            }
        }
    }
}
