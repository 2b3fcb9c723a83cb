using System;
using System.Windows.Data;

namespace DrariVo.Converters
{
    /// <inheritdoc />
    /// <summary>
    /// Int to negative int converter.
    /// </summary>
    internal class ConvertDoubleToInversedDoubleHeight : System.Windows.Data.IValueConverter
    {
        /// <inheritdoc />
        /// <summary>
        /// Converts an int and returns its negative value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">The type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>Converted value - int.</returns>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The unboxing cast only accepts a boxed int; a double, long or string value throws
            // InvalidCastException, and a null value throws NullReferenceException, despite the
            // class name.
            int val = ((int)value);
            // Negates the value, e.g. 40 becomes -40. int.MinValue stays int.MinValue because
            // unchecked overflow wraps.
            return (val * -1);
        }

        /// <inheritdoc />
        /// <summary>
        /// Backs the convert.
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
