using System;
using System.Windows.Data;
using System.Windows.Markup;

namespace ConverterBase
{
    /// <summary>
    /// <see cref="IValueConverter"/> abstract class that allows you to create a singleton converter usable as regular markup extension
    /// </summary>
    /// <typeparam name="T">type of the converter</typeparam>
    [MarkupExtensionReturnType(typeof(IValueConverter))]
    public abstract class SingletonConverter<T> : MarkupExtension, IValueConverter where T : class, IValueConverter, new()
    {
        /// <summary>
        /// Because this field is static in a generic class, there is one instance per converter
        /// type. It is shared by every binding that uses that converter, so converters must keep no
        /// per-binding state.
        /// </summary>
        private static T instance;

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // XAML creates a T to act as the markup extension itself. The shared instance is
            // returned in its place and is created on first use.
            return instance ?? (instance = new T());
        }

        #region IValueConverter Members

        /// <summary>
        /// Converts a value. 
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public abstract object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture);

        /// <summary>
        /// Converts a value. 
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public abstract object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture);

        /// <summary>
        /// Passes null for the target type, parameter and culture, so a converter called this way
        /// must handle all three being null.
        /// </summary>
        public object ConvertSimple(object value)
        {
            return Convert(value, default(Type), default(object), default(System.Globalization.CultureInfo));
        }

        public object ConvertBackSimple(object value)
        {
            return ConvertBack(value, default(Type), default(object), default(System.Globalization.CultureInfo));
        }
        #endregion
    }
}
