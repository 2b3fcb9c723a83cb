using System;
using System.Runtime.InteropServices;

namespace DesktopRefresh
{
    /// <summary>Has Explorer redraw the desktop once a desktop icon setting has changed.</summary>
    public class DesktopIconRefresher
    {
        private const int SHCNE_ASSOCCHANGED = 0x08000000;
        private const int SHCNF_IDLIST = 0;

        [DllImport("shell32.dll")]
        private static extern void SHChangeNotify(int eventId, int flags, IntPtr item1, IntPtr item2);

        public void RefreshDesktop(bool wait)
        {
            SHChangeNotify(SHCNE_ASSOCCHANGED, SHCNF_IDLIST, IntPtr.Zero, IntPtr.Zero);
        }
    }
}
