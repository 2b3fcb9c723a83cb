using System;
using System.Runtime.InteropServices;

namespace ePEi
{
    /// <summary>Has Explorer redraw the desktop once a desktop icon setting has changed.</summary>
    public class wPEf
    {
        private const int SHCNE_ASSOCCHANGED = 0x08000000;
        private const int SHCNF_IDLIST = 0;

        [DllImport("shell32.dll")]
        private static extern void SHChangeNotify(int eventId, int flags, IntPtr item1, IntPtr item2);

        public void NPb5(bool wait)
        {
            SHChangeNotify(SHCNE_ASSOCCHANGED, SHCNF_IDLIST, IntPtr.Zero, IntPtr.Zero);
        }
    }
}
