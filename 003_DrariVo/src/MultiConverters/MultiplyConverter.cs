/*
 * Multiplies an integer count by a double step for a multi-binding, and passes the step through
 * unchanged while the count is null or unset.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace MultiConverters
{
    public class MultiplyConverter : DependencyObject, IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // No item count supplied
            if ((values[0] ?? DependencyProperty.UnsetValue)
            == DependencyProperty.UnsetValue)
                return values[1];

            // The casts need exactly an int and a double, e.g. 3 and 20.0 give 60.0.
            int ItemCount = (int)values[0];
            double Increments = (double)values[1];

            double Result = Increments * ItemCount;

            return Result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
