using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace StartupIcons
{
    /// <summary>
    /// Icons of the startup entries, and the closing of native handles.
    /// </summary>
    public class StartupIconReader
    {
        private Icon icon;

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr handle);

        /// <summary>Closes a native handle; false when it was none.</summary>
        public static bool CloseNativeHandle(IntPtr handle)
        {
            return CloseHandle(handle);
        }

        /// <summary>The icon the shell shows for a file; null when it has none or can't be read.</summary>
        public Icon GetFileIcon(string filePath)
        {
            try
            {
                icon = Icon.ExtractAssociatedIcon(filePath);
            }
            catch (Exception)
            {
                icon = null;
            }
            return icon;
        }

        /// <summary>
        /// The icon of the file a program's name stands for. It throws when there is none, so that
        /// the uninstall list goes on to look in the program's install folder.
        /// </summary>
        public Icon GetProgramIcon(string name)
        {
            icon = Icon.ExtractAssociatedIcon(name);
            return icon;
        }

        /// <summary>Lets go of the last icon; the entry keeps its own reference.</summary>
        public void ReleaseIcon()
        {
            icon = null;
        }
    }
}
