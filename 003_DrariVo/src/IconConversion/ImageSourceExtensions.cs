/*
 * Extension helpers: one turns a System.Drawing.Icon into a WPF ImageSource through its native
 * icon handle, and the other puts a prefix in front of a string unless the string already contains
 * a second marker string.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace IconConversion
{
    internal static class ImageSourceExtensions
    {
        internal static System.Windows.Media.ImageSource ToImageSource(this System.Drawing.Icon icon)
        {
            // Int32Rect.Empty takes the whole icon, and empty size options keep the icon's native
            // size.
            return System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(
            icon.Handle,
            System.Windows.Int32Rect.Empty,
            System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
        }


        internal static string EnsurePrefix(this string x)
        {
            // Both the marker tested here and the prefix added below come from hECL.BECh.EECs,
            // called with different arguments.
            if (x.Contains(hECL.BECh.EECs(unchecked(-207905666 + 494406522) ^ 286491870)))
            {
                return x;
            }
            else
            {
                return hECL.BECh.EECs(-1502959142 ^ -1502967044) + x;
            }
        }
    }
}
