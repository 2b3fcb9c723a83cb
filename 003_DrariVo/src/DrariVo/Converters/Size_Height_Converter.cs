/*
 * Adds up every bound value whose text parses as an integer and returns the negated total as a
 * nullable double. For example, the values "10", 5 and "abc" give -15.
 */
namespace DrariVo.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    internal class Size_Height_Converter : IMultiValueConverter
    {
        public object Convert(
            object[] values,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            // The sum starts at 0 rather than null, so it always has a value and the result is 0.0
            // when nothing parses.
            double? num1 = new double?(0.0);
            foreach (object obj in values)
            {
                int result;
                // ToString() throws on a null element, and text such as "2.5" fails int.TryParse
                // and is skipped.
                if (int.TryParse(obj.ToString(), out result))
                {
                    double? nullable1 = num1;
                    double num2 = (double)result;
                    num1 = nullable1.HasValue ? new double?(nullable1.GetValueOrDefault() + num2) : new double?();
                }
            }
            double? nullable2 = num1;
            double num3 = -1.0;
            // Negation happens once, after the loop, so {3, 4} returns -7.
            num1 = nullable2.HasValue ? new double?(nullable2.GetValueOrDefault() * num3) : new double?();
            return num1;
        }

        public object[] ConvertBack(
            object value,
            Type[] targetTypes,
            object parameter,
            CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
