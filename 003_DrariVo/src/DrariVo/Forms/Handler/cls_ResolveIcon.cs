/*
 * Asks the Windows shell for a file's type description, such as the text shown in Explorer's Type
 * column. It returns "File" when the shell call fails.
 */
using System;

namespace DrariVo.Forms.Handler
{
    class cls_ResolveIcon
    {

        /// <summary>
        /// Mirrors the native SHFILEINFO layout. The fixed string lengths of 260 and 80 must match
        /// the native struct, or the marshaled size and field offsets will be wrong.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;

            /// <summary>
            /// The argument is ignored. The constructor exists so the string fields start non-null.
            /// </summary>
            public SHFILEINFO(bool initialize)
            {
                hIcon = IntPtr.Zero;
                iIcon = 0;
                dwAttributes = 0;
                szDisplayName = "";
                szTypeName = "";
            }
        }

        [System.Runtime.InteropServices.DllImport("shell32.dll", EntryPoint = "SHGetFileInfo", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern IntPtr SHGetFileInfo([System.Runtime.InteropServices.In] string path, [System.Runtime.InteropServices.In] int fileAttributes, ref SHFILEINFO fileInfo, [System.Runtime.InteropServices.In] uint fileInfoSize, [System.Runtime.InteropServices.In] int flags);

        public static string GetFileTypeName(string path)
        {
            SHFILEINFO fileInfo = new SHFILEINFO(true);
            // 0x400 requests only the type name. 0x80 is the normal-file attribute, but without
            // the use-file-attributes flag the shell reads the actual path instead of that value.
            IntPtr result = SHGetFileInfo(path, 0x00000080, ref fileInfo, (uint)System.Runtime.InteropServices.Marshal.SizeOf(fileInfo), 0x000000400);
            string typeName;
            // A zero result means the shell call failed, and szTypeName is not used in that case.
            if (result == IntPtr.Zero)
                typeName = "File";
            else
                typeName = fileInfo.szTypeName;

            return typeName;
        }
    }
}
