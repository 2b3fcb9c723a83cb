/*
 * Reads a property of a MainWindow.CategoryRow by reflection, taking its name from the converter
 * parameter, so one converter can expose any public row property to a binding.
 */
using i6kl;
using System;
using System.Reflection;
using System.Windows.Data;

namespace WelteRo
{
	public class GroupPropertyExtractorConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object param, System.Globalization.CultureInfo culture)
		{
			MainWindow.CategoryRow item = value as MainWindow.CategoryRow;
			string propertyName = param as string;
			// A null or non-row value, a row with ItemCount of zero or less, or an empty name all
			// give null.
			bool isEmpty = item == null || item.ItemCount <= 0 || string.IsNullOrEmpty(propertyName);
			object result;
			if (isEmpty)
			{
				result = null;
			}
			else
			{
				Type itemType = item.GetType();
				PropertyInfo property = itemType.GetProperty(propertyName);
				// A name with no matching public property on the row gives null instead of an
				// error.
				if (property != null)

				{
					result = property.GetValue(item);
				}
				else
				{
					result = null;
				}
			}
			return result;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
