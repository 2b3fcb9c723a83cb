/*
 * Extension helpers: one turns a GDI icon handle into a WPF image source at its full size, and the
 * other prefixes a string with an underscore unless it already holds one.
 */
using System.Windows;
using System.Windows.Interop;

namespace WpfMessageboxHelpers
{
    internal static class WpfMessagebox
    {
        internal static System.Windows.Media.ImageSource ConvertFromIcon(this System.Drawing.Icon icon)
        {  
            return System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
	    }
 
       internal static string ValidateSystemName(this string param)
       {
	        // Any underscore anywhere counts: "abc" becomes "_abc", while "a_b" stays as it is.
	        return param.Contains("_") ? param : "_" + param;
        }
    }
}
