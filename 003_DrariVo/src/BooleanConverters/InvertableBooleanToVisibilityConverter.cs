/*
 * Maps a binding value to Visibility: false and null collapse the element, true shows it, and
 * words in the parameter can flip the test or choose Hidden over Collapsed; converting back does
 * nothing.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

using ConverterBase;

namespace BooleanConverters
{
    public class InvertableBooleanToVisibilityConverter : SingletonConverter<InvertableBooleanToVisibilityConverter>
    {
        #region Convert

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null returns here before the parameter is read, so "inverse" cannot make a null
            // value visible.
            if (value == null)
                return Visibility.Collapsed;

            // Any other non-Boolean value counts as true.
            Boolean TestMode = true;
            if (value is Boolean)
                TestMode = (Boolean)value;

            // Both words match as case-insensitive substrings, so "InverseHidden" inverts the test
            // and also picks Hidden.
            String Parameter = (parameter == null ? String.Empty : parameter.ToString()) ?? string.Empty;

            // Check if we need to invert the test
            if (Parameter.IndexOf("inverse", StringComparison.OrdinalIgnoreCase) >= 0)
                TestMode = !TestMode;

            // Convert... 
            // see http://msdn.microsoft.com/en-us/library/system.windows.visibility.aspx
            return TestMode ? Visibility.Visible : (Parameter.IndexOf("hidden", StringComparison.OrdinalIgnoreCase) >= 0 ? Visibility.Hidden : Visibility.Collapsed);
        }

        #endregion
        #region ConvertBack

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }

        #endregion
    }
}
