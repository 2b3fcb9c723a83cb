/*
 * Tells a multi-binding whether values[0] is the last element of the IList in values[1], and gives
 * false for a null item or a non-list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Data;

namespace WelteRo.UserControls
{
    public class IsLastItemConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            object current = values[0];
            IList list = values[1] as IList;

            // IndexOf finds the first match, so an earlier repeat of the last item gives false.
            return (current != null && list != null && list.IndexOf(current) == list.Count - 1);

        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
