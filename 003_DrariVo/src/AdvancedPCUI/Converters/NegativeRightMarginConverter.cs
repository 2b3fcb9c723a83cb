/*
 * Turns a double from a WPF binding into a Thickness whose only nonzero part is the right margin,
 * set to the negated value, so 12.5 becomes a right margin of -12.5; any other input type, and any
 * conversion back, throws NotSupportedException.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;


namespace AdvancedPCUI.Converters
{
    class NegativeRightMarginConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            object result = null;
            if (value is double)
            {
                double val = (double)value;
                result = new Thickness(0, 0, val * -1, 0);

            }
            else
            {
                throw new NotSupportedException();
            }


            return result;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
