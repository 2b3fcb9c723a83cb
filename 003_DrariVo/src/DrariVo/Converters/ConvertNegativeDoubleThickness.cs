using System;
using System.Windows;
using System.Windows.Data;

namespace DrariVo.Converters
{
    /// <inheritdoc />
    /// <summary>
    ///     Converts double to negative right thickness.
    /// </summary>
    internal class ConvertNegativeDoubleThickness : System.Windows.Data.IValueConverter
    {
        /// <inheritdoc />
        /// <summary>
        ///     Converts double and returns thickness.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">The type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>Converted value - Thickness class.</returns>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only a boxed double is accepted. Ints and other types fall through to
            // NotSupportedException.
            object retVal;
            if (value is double val)
            {
                // Only the right side is set, e.g. 12.5 gives Thickness(0,0,-12.5,0), so an
                // element can extend rightward by its own width.
                var negVal = new System.Windows.Thickness(0, 0, val * -1, 0);
                retVal = negVal;
            }
            else
            {
                // Throwing here makes the binding report an error rather than fall back to a
                // default value.
                throw new System.NotSupportedException();
            }

            return retVal;
        }

        /// <inheritdoc />
        /// <summary>
        ///     Backs the convert.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>Not supported.</returns>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way bindings are supported.
            throw new System.NotSupportedException();
        }
    }
}
