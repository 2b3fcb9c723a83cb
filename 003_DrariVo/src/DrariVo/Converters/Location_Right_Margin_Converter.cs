/*
 * Negates a boxed int. For example, 12 returns -12 as a boxed int.
 */
namespace DrariVo.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    internal class Location_Right_Margin_Converter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast needs an exact boxed int, so a long, a double or a string throws
            // InvalidCastException.
            int num = (int)value;
            return num * -1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
