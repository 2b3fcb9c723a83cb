using System;
using System.Drawing;
using System.Windows.Media;
using static System.Windows.Interop.Imaging;
using System.Windows;
using System.Windows.Media.Imaging;

namespace CPHG
{
    internal static class RPHA
    {

        /// <summary>
        /// Wraps the icon's native handle as a WPF image; the empty rect means the whole icon is
        /// used.
        /// </summary>
        internal static ImageSource RPHk(this Icon icn)
        {
            return CreateBitmapSourceFromHIcon(icn.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }

        /// <summary>
        /// Adds a leading underscore unless one appears anywhere: "ab" becomes "_ab", "a_b" is
        /// returned unchanged.
        /// </summary>
        internal static string nPHf(this string value)
        {
            if (value.Contains("_"))
            {
                return value;
            }
            return "_" + value;
        }
    }
}
