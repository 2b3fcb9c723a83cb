/*
 * Converts a System.Drawing icon into a WPF ImageSource through its native handle, and adds a
 * leading underscore to a string that has none.
 */
using System;
using System.Drawing;
using System.Windows.Media;
using static System.Windows.Interop.Imaging;
using System.Windows;
using System.Windows.Media.Imaging;

namespace IconSources
{
    internal static class IconExtensions
    {

        internal static ImageSource ToImageSource(this Icon icn)
        {
            return CreateBitmapSourceFromHIcon(icn.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }

        internal static string WithLeadingUnderscore(this string value)
        {
            // The check looks at the whole string, not just its start: "a_b" comes back unchanged,
            // while "ab" becomes "_ab".
            if (value.Contains("_"))
            {
                return value;
            }
            return "_" + value;
        }
    }
}
