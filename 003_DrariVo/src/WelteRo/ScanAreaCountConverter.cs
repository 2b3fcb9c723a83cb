/*
 * Two multi-value converters that pack bound values into one object: the first into a pair of text
 * and count, the second into a single "area|path" string; neither converts back.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace WelteRo
{
    public class ScanAreaCountConverter : IMultiValueConverter
    {
        public object Convert(object[] value, Type targetType, object parameter, CultureInfo culture)
        {
            // value[0] becomes its string form or null, and value[1] becomes an int with null read
            // as 0; System.Convert.ToInt32 throws for text that is not a number.
            Tuple<string, int> treeViewCountArea = Tuple.Create(value[0] == null ? null : value[0].ToString(), value[1] == null ? 0 : System.Convert.ToInt32(value[1]));
            return treeViewCountArea;
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    public class FilepathAreaConverter : IMultiValueConverter
    {
        public object Convert(object[] value, Type targetType, object parameter, CultureInfo culture)
        {
            // Nulls become empty strings, so area "A" with a null path gives "A|".
            string area = ((value[0] == null ? null : value[0].ToString()) ?? "");
            string path = ((value[1] == null ? null : value[1].ToString()) ?? "");
            return area + "|" + path;

        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
