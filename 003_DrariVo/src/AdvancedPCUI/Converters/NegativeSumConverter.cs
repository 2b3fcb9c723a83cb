/*
 * Combines several bound values into one double: each value whose ToString text parses as an int
 * is added, the rest are skipped, and the sum is negated, so inputs 10, "5" and 2.5 give -15
 * because "2.5" does not parse as an int.
 */
using System;
using System.Globalization;
using System.Windows.Data;


namespace AdvancedPCUI.Converters
{
    class NegativeSumConverter : IMultiValueConverter
    {
        public object Convert(object[] values, System.Type targetType, object parameter, CultureInfo culture)
        {
            double result = 0;
            int paramIntValue = 0;
            foreach (object val in values)
            {
                bool isConvert = int.TryParse(val.ToString(), out paramIntValue);
                if (isConvert)
                {
                    result = result + paramIntValue;
                }
            }
            // With nothing parsable the sum stays 0 and the method still returns a double, never
            // throwing for unparsable text.
            result = result * (-1);


            return result;
        }

        /// <summary>
        /// Only one-way bindings are supported.
        /// </summary>
        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
