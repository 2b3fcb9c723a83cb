/*
 * Turns a double into a Thickness whose only non-zero side is a right margin equal to the negated
 * value. For example, 20 gives (0,0,-20,0).
 */
namespace DrariVo.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    internal class AC_Left_Margin_Converter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any input that is not a boxed double throws, and ConvertBack always throws.
            if (!(value is double))
            {
                throw new NotImplementedException();
            }
            double num = (double)value;
            Thickness thickness = new Thickness(0.0, 0.0, num * -1.0, 0.0);
            return thickness;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
