using System;
using System.Windows.Data;

namespace DrariVo.Converters
{
    /// <inheritdoc />
    /// <summary>
    ///     Sums int values and returns the negated total.
    /// </summary>
    internal class ConvertMultiplyIntToString : System.Windows.Data.IMultiValueConverter
    {
        /// <summary>
        ///     Sums the values that parse as int and negates the total.
        /// </summary>
        /// <param name="values">The values to sum.</param>
        /// <param name="targetType">Not used.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Not used.</param>
        /// <returns>Converted value - double.</returns>
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The total is a double, so the returned object is a boxed double even though the
            // inputs are parsed as int.
            var multiply = 0.0;
            foreach (var number in values)
            {
                // Values that do not parse as int are skipped, including doubles such as "1.5". A
                // null entry throws on ToString and the exception reaches the binding.
                if (int.TryParse(number.ToString(), out int res))
                {
                    multiply = multiply + res;
                }
            }

            // Negates the sum, e.g. values 10, "5" and "x" give -15.0. An empty array gives -0.0.
            multiply = multiply * -1;
            return multiply;
        }

        /// <summary>
        ///     Not supported.
        /// </summary>
        /// <param name="value">Not used.</param>
        /// <param name="targetType">Not used.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Not used.</param>
        /// <returns>Not used.</returns>
        public object[] ConvertBack(object value, System.Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
