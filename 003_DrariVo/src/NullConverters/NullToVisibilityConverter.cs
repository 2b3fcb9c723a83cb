/*
 * Shows an element when its bound value is present and collapses it when the value is null or
 * unset, and a Boolean converter parameter reverses that.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

using ValueConversion;

namespace NullConverters
{
    public class NullToVisibilityConverter : ConverterBase.SingletonConverter<NullToVisibilityConverter>
    {
        #region Convert

        /// <summary>
        /// Convert null to visibility 
        /// </summary>
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Certain bindings interpret as unset, which is bad rolls
            bool Inverted = false;
            // A parameter that TryConvert cannot read leaves Inverted false, while true or the
            // text "1" or "true" in any case sets it; the XOR below then gives Visible for null
            // and Collapsed for a real value.
            if (parameter != null)
                TypeConversion.TryConvert<bool>(parameter, out Inverted);

            // Check final value against provided parameter
            bool Outcomes = ((value != null)
                            && (value != DependencyProperty.UnsetValue))
                            ^ Inverted;

            // Return current value
            return Outcomes ? Visibility.Visible : Visibility.Collapsed;
        }

        #endregion

        #region ConvertBack

        public override object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return System.Windows.Data.Binding.DoNothing;
        }

        #endregion
    }
}
