using System.Drawing;
using System.Runtime.InteropServices;

namespace i6kl
{
    /// <summary>Placing and showing the nag windows (MainWindow.showEventsNotifierNag).</summary>
    public static class Helper
    {
        /// <summary>
        /// The top-left point of a window of the setting's size in its corner of the working area;
        /// e.g. BottomRight of 0,0,1920,1040 for 400x330 is 1520,710.
        /// </summary>
        public static Point GetAbsolute(Rectangle workingArea, NagDisplaySetting setting)
        {
            return new Point(workingArea.Right - setting.Width, workingArea.Bottom - setting.Height);
        }

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(System.IntPtr hWnd, int nCmdShow);
    }
}
