using System;
using System.Globalization;

using ConverterBase;

namespace TextConverters
{
    /// <summary>
    /// On the way back, empty text from a text box becomes zero, since the binding cannot turn an
    /// empty string into a number. In ConvertBack, a value that is neither null nor a string throws
    /// InvalidCastException, and other text goes back unchanged for the binding to convert.
    /// </summary>
    public class EmptyStringToZeroConverter : SingletonConverter<EmptyStringToZeroConverter>
    {
        #region Convert

        /// <summary>
        /// Passes the source value through unchanged; only the way back is converted.
        /// </summary>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Track our placeholder
            Object Parameter = value;

            // Return requested value
            return Parameter;
        }

        #endregion
        #region ConvertBack
        /// <summary>
        /// Given a value, PASS IT THROUGH 
        /// </summary>
        /// 
        /// <param name="value">Textbox's text property</param>
        /// <param name="targetType">Type of the selected property to pass back</param>
        /// <param name="parameter">Parameters to pass through the converter</param>
        /// <param name="culture">The culture to be used in the converter</param>
        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Track the provided value
            String Result = (String)value;

            // Pass back the placeholder if the text is empty
            object Output = (String.IsNullOrEmpty(Result)) ? 0 : value;

            // Return the output
            return Output;
        }

        #endregion
    }
}
