using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace EngineInterop
{
    /// <summary>
    /// The Windows calls of the scan engine: the paths of a process's image, the 32-bit view of
    /// the system folder, shell folders, network paths, protected system files and free space.
    /// </summary>
    public static class SystemCalls
    {
        [DllImport("kernel32.dll", EntryPoint = "OpenProcess", SetLastError = true)]
        public static extern IntPtr tEWv(uint desiredAccess, int inheritHandle, uint processId);

        [DllImport("kernel32.dll", EntryPoint = "CloseHandle")]
        public static extern bool kEWq(IntPtr handle);

        [DllImport("kernel32.dll", EntryPoint = "QueryFullProcessImageNameW", CharSet = CharSet.Unicode)]
        public static extern bool nEWO(IntPtr process, int flags, StringBuilder exeName, ref int size);

        [DllImport("psapi.dll", EntryPoint = "GetModuleFileNameExW", CharSet = CharSet.Unicode)]
        public static extern uint LEWw(IntPtr process, IntPtr module, StringBuilder fileName, int size);

        [DllImport("psapi.dll", EntryPoint = "GetProcessImageFileNameW", CharSet = CharSet.Unicode)]
        public static extern uint rEWm(IntPtr process, StringBuilder imageFileName, int size);

        [DllImport("kernel32.dll", EntryPoint = "QueryDosDeviceW", CharSet = CharSet.Unicode)]
        public static extern uint NEW1(string deviceName, StringBuilder targetPath, int size);

        [DllImport("shlwapi.dll", EntryPoint = "PathIsNetworkPathW", CharSet = CharSet.Unicode)]
        private static extern bool PathIsNetworkPath(string path);

        [DllImport("sfc.dll", EntryPoint = "SfcIsFileProtected", CharSet = CharSet.Unicode)]
        private static extern bool SfcIsFileProtected(IntPtr server, string fileName);

        [DllImport("shell32.dll", EntryPoint = "SHGetFolderPathW", CharSet = CharSet.Unicode)]
        private static extern int SHGetFolderPath(IntPtr owner, int folder, IntPtr token, uint flags, StringBuilder path);

        [DllImport("kernel32.dll", EntryPoint = "Wow64DisableWow64FsRedirection")]
        private static extern bool Wow64DisableWow64FsRedirection(out IntPtr oldValue);

        [DllImport("kernel32.dll", EntryPoint = "Wow64RevertWow64FsRedirection")]
        private static extern bool Wow64RevertWow64FsRedirection(IntPtr oldValue);

        [ThreadStatic]
        private static IntPtr redirection;

        /// <summary>The bitness of Windows.</summary>
        public static pee.pex.Platform GetPlatform()
        {
            return Environment.Is64BitOperatingSystem ? pee.pex.Platform.X64 : pee.pex.Platform.X86;
        }

        /// <summary>
        /// Lets a 32-bit process on 64-bit Windows see the real system folder, until RevertRedirection; true when
        /// the redirection was turned off.
        /// </summary>
        public static bool DisableRedirection()
        {
            return Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess && Wow64DisableWow64FsRedirection(out redirection);
        }

        public static void RevertRedirection()
        {
            if (redirection != IntPtr.Zero)
            {
                Wow64RevertWow64FsRedirection(redirection);
                redirection = IntPtr.Zero;
            }
        }

        /// <summary>A shell folder, lowercase; empty when Windows has none.</summary>
        public static string GetShellFolder(pee.pex.CSIDL folder)
        {
            StringBuilder path = new StringBuilder(260);
            return SHGetFolderPath(IntPtr.Zero, (int)folder, IntPtr.Zero, 0, path) == 0 ? path.ToString().ToLower() : string.Empty;
        }

        /// <summary>Whether a path lies on the network.</summary>
        public static bool IsNetworkPath(string path)
        {
            return PathIsNetworkPath(path);
        }

        /// <summary>Whether Windows protects the file as part of the system: such a file is not scanned.</summary>
        public static bool IsProtectedFile(string filePath)
        {
            return SfcIsFileProtected(IntPtr.Zero, filePath);
        }

        /// <summary>Deletes a file, read-only or hidden as it may be; true when it is gone.</summary>
        public static bool ForceDelete(string filePath)
        {
            try
            {
                if (File.Exists(filePath))
                {
                    File.SetAttributes(filePath, FileAttributes.Normal);
                    File.Delete(filePath);
                }
            }
            catch (Exception)
            {
            }
            return !File.Exists(filePath);
        }

        /// <summary>Whether the drive of a root ("C:\") has room to restore what the quarantine holds (100 MB).</summary>
        public static bool HasRoomToRestore(string root)
        {
            return new DriveInfo(root).AvailableFreeSpace > 100L * 1024 * 1024;
        }

        /// <summary>Whether the system drive has room for a registry backup (600 MB).</summary>
        public static bool HasRoomForRegistryBackup()
        {
            DriveInfo drive = new DriveInfo(Path.GetPathRoot(Environment.SystemDirectory));
            return drive.AvailableFreeSpace > 600L * 1024 * 1024;
        }

        /// <summary>Whether the drive of the signature database has room for the given megabytes (the caches of an installed update).</summary>
        public static bool HasRoomForDatabase(int megabytes)
        {
            DriveInfo drive = new DriveInfo(Path.GetPathRoot(new wCA.pCB().GetDatabaseFolder()));
            return drive.AvailableFreeSpace > (long)megabytes * 1024 * 1024;
        }

        /// <summary>Whether the system drive has room for the signature database loaded for a scan (100 MB).</summary>
        public static bool HasRoomForScan()
        {
            DriveInfo drive = new DriveInfo(Path.GetPathRoot(Environment.SystemDirectory));
            return drive.AvailableFreeSpace > 100L * 1024 * 1024;
        }
    }
}
