/*
 * Fetches the Windows shell's icon for a file path through SHGetFileInfo and returns it as a
 * managed Icon. GetFileIcon asks for the large or small icon, copies the shell's handle into an
 * Icon the caller owns, then destroys the shell handle; GetSmallIcon is the small-size shortcut.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace ShellIcons
{
    public class FileIconHelper
    {
        /// <summary>
        /// Managed layout of the shell's file info structure; the display name uses the
        /// 260-character path limit and the type name 80 characters, written inline through
        /// ByValTStr with the default ANSI marshalling.
        /// </summary>
        private struct SHFILEINFO
        {
            public IntPtr hIcon;

            public int iIcon;

            public uint dwAttributes;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        [DllImport("shell32.dll")]
        private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        public FileIconHelper()
        {
            oSwT.HSwG.mSjp();
        }

        public Icon GetFileIcon(string fileName, ScanEngine.StartupManager.IconSize size)
        {
            SHFILEINFO fileInfo = default(SHFILEINFO);
            if (size == ScanEngine.StartupManager.IconSize.Large)
            {
                // 256 is SHGFI_ICON, which returns the large icon; adding SHGFI_SMALLICON (1) in
                // the other branch gives 257 for the small one. With attributes 0 and no
                // SHGFI_USEFILEATTRIBUTES, the shell inspects the actual file.
                IntPtr intPtr = SHGetFileInfo(fileName, 0u, ref fileInfo, (uint)Marshal.SizeOf(fileInfo), 256u);
            }
            else
            {
                IntPtr intPtr = SHGetFileInfo(fileName, 0u, ref fileInfo, (uint)Marshal.SizeOf(fileInfo), 257u);
            }
            // Icon.FromHandle does not take ownership of hIcon, so the icon is cloned and the
            // shell's handle destroyed.
            if (fileInfo.hIcon == IntPtr.Zero)
            {
                // No handle means the shell found no icon, for example for a path it cannot
                // resolve, and callers get null.
                return null;
            }
            Icon result;
            using (Icon shellIcon = Icon.FromHandle(fileInfo.hIcon))
            {
                // The clone is owned by the caller, who disposes it.
                result = (Icon)shellIcon.Clone();
            }
            DestroyIcon(fileInfo.hIcon);
            return result;
        }

        public Icon GetSmallIcon(string fileName)
        {
            return GetFileIcon(fileName, ScanEngine.StartupManager.IconSize.Small);
        }

        static FileIconHelper()
        {
            gSXj.kSXC.BSXE();
        }
    }
}
