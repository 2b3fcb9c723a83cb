/*
 * Maps a bool to WPF visibility and back, so a binding can show an element only while a flag is
 * true.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace WelteRo
{
    class BoolToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
	System.Globalization.CultureInfo culture)
        {
            bool visible = false;

            // Anything that is not a boolean, null included, counts as false and gives Collapsed.
            if (value is bool)
                visible = (bool)value;

            if (!visible)
            {
                return Visibility.Collapsed;
            }
            else
            {
                return Visibility.Visible;
            }
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            bool returnVal = false;
            // Only Visible maps back to true; Hidden, Collapsed and any non-Visibility value give
            // false.
            if (value is Visibility)
            {
                Visibility vis = (Visibility)value;

                returnVal = (vis == Visibility.Visible);
            }
            return returnVal;
        }
    }
}
