/*
 * Defines attached IsChecked and Parent properties that keep tri-state checks in sync across a
 * tree of elements. When IsChecked changes, the callback pushes a definite value to the items from
 * the element's CST7(). It then recomputes the element stored in its Parent property from that
 * parent's items. Setting the parent fires the same callback, so the update climbs one level at a
 * time.
 */
using System;
using System.Linq;
using System.Windows;
using w6Ia;

namespace DrariVo.TreeHelpers
{
	public class TreeCheckHelper : DependencyObject
	{
		public static void SetIsChecked(DependencyObject element, bool? value)
		{
			if (element != null)
			{
				element.SetValue(TreeCheckHelper.IsCheckedProperty, value);
			}
		}

		public static bool? GetIsChecked(DependencyObject element)
		{
			object result;
			// A null element reads as null, the same as indeterminate; the counting in the
			// callback relies on this.
			if (element == null)
			{
				result = null;
			}
			else
			{
				result = element.GetValue(TreeCheckHelper.IsCheckedProperty);
			}
			return (bool?)result;
		}

		public static void SetParent(DependencyObject element, object value)
		{
			if (element != null)
			{
				element.SetValue(TreeCheckHelper.ParentProperty, value);
			}
		}

		public static object GetParent(DependencyObject element)
		{
			if (element == null)
			{
				return null;
			}
			return element.GetValue(TreeCheckHelper.ParentProperty);
		}

		private static void OnIsCheckedChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
		{
			try
			{
				s6I5<object> item = element as s6I5<object>;
				if (item != null)
				{
					bool? newValue = (bool?)e.NewValue;
					if (newValue.HasValue)
					{
						// Each item is cast to DependencyObject; if the cast throws, the catch
						// below ends the callback with earlier changes kept.
						foreach (object child in item.CST7())
						{
							TreeCheckHelper.SetIsChecked((DependencyObject)child, (bool?)e.NewValue);
						}
					}
				}
				if (element != null)
				{
					// Both casts read the same stored value: counts come from one view, and the
					// result is written through the other.
					s6I5<object> parentItem = element.GetValue(TreeCheckHelper.ParentProperty) as s6I5<object>;
					DependencyObject parentObject = element.GetValue(TreeCheckHelper.ParentProperty) as DependencyObject;
					// Any indeterminate sibling makes the parent indeterminate.
					int checkedCount = parentItem?.CST7()?.Where(x => TreeCheckHelper.GetIsChecked(x as DependencyObject) == true).Count() ?? 0;
					int uncheckedCount = parentItem?.CST7()?.Where(x => TreeCheckHelper.GetIsChecked(x as DependencyObject) == false).Count() ?? 0;
					// The DependencyObject test keeps non-DependencyObject items, which read as
					// null, out of this count; they never match true or false either.
					int indeterminateCount = parentItem?.CST7()?.Where(x => x is DependencyObject && TreeCheckHelper.GetIsChecked(x as DependencyObject) == null).Count() ?? 0;
					// Example: siblings true and false give null; true and true give true; false
					// and false, or no siblings found, give false.
					if (indeterminateCount > 0 || (uncheckedCount > 0 && checkedCount > 0))
					{
						TreeCheckHelper.SetIsChecked(parentObject, null);
					}
					else if (checkedCount > 0)
					{
						TreeCheckHelper.SetIsChecked(parentObject, new bool?(true));
					}
					else
					{
						TreeCheckHelper.SetIsChecked(parentObject, new bool?(false));
					}
				}
			}
			catch (Exception)
			{
			}
		}

		static TreeCheckHelper()
		{
			// The default of false means an element that was never set reads as unchecked, not
			// indeterminate.
			TreeCheckHelper.IsCheckedProperty = DependencyProperty.RegisterAttached("IsChecked", typeof(bool?), typeof(TreeCheckHelper), new PropertyMetadata(false, new PropertyChangedCallback(TreeCheckHelper.OnIsCheckedChanged)));
			TreeCheckHelper.ParentProperty = DependencyProperty.RegisterAttached("Parent", typeof(object), typeof(TreeCheckHelper));
		}

		public static readonly DependencyProperty IsCheckedProperty;

		public static readonly DependencyProperty ParentProperty;
	}
}
