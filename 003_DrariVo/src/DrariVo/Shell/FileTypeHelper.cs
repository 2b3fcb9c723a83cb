/*
 * Gets the shell's type description for a path by calling SHGetFileInfo into an SHFILEINFO buffer
 * and reading szTypeName, and falls back to the text File when the call returns zero.
 */
using System;
using System.Runtime.InteropServices;

namespace DrariVo.Shell
{
    internal class FileTypeHelper
    {
        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SHGetFileInfo(string path, int fileAttributes, ref SHFILEINFO fileInfo, uint fileInfoSize, int flags);
        public static string GetFileTypeName(string path)
        {
            SHFILEINFO fileInfo = new SHFILEINFO(true);
            // The struct's marshalled size tells the shell how much it may write, and a zero
            // return selects the fallback.
            bool flag = SHGetFileInfo(path, 128, ref fileInfo, (uint)Marshal.SizeOf(fileInfo), 1024) == IntPtr.Zero;
            string result;
            if (flag)
            {
                result = "File";
            }
            else
            {
                result = fileInfo.szTypeName;
            }
            return result;
        }
        /// <summary>
        /// Matches the shell's SHFILEINFO layout, with in-line character buffers of 260 and 80 for
        /// the display name and type name.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
            /// <summary>
            /// The bool argument is unused; the constructor gives every field a defined start
            /// value, with the strings empty.
            /// </summary>
            public SHFILEINFO(bool initialize)
            {
                hIcon = IntPtr.Zero;
                iIcon = 0;
                dwAttributes = 0u;
                szDisplayName = "";
                szTypeName = "";
            }
        }
    }
}
