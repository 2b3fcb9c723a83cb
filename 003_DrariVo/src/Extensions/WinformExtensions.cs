/*
 * Extension helpers for WinForms and collections: run a delegate on a control's UI thread, flatten
 * a typed list into a DataTable by its properties, and sort a List in place by a selected key.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Data;

namespace Extensions
{
    public static class WinformExtensions
    {
        /// <summary>
        /// Runs the action synchronously, through Invoke when called from a thread other than the
        /// one that owns the control, otherwise directly on the caller.
        /// </summary>
        public static void InvokeIfRequired(this Control control, Action action)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(action);
            }
            else
            {
                action();
            }
        }

        public static DataTable ToDataTable<T>(this IList<T> list)
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(T));

            DataTable table = new DataTable();

            for (int index = 0; index < properties.Count; index++)
            {
                PropertyDescriptor property = properties[index];

                // DataTable columns cannot be Nullable<T>, so the underlying type is used; an int?
                // property gives an Int32 column.
                table.Columns.Add(property.Name, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
            }

            object[] values = new object[properties.Count];

            foreach (T item in list)
            {
                for (int column = 0; column < values.Length; column++)
                {
                    values[column] = properties[column].GetValue(item);
                }

                table.Rows.Add(values);
            }
            return table;
        }

        public static void SortBy<TSource, TKey>(this List<TSource> list, Func<TSource, TKey> keySelector)
        {
            list.Sort(((x, y) => Comparer<TKey>.Default.Compare(keySelector(x), keySelector(y))));
        }

        /// <summary>
        /// Swaps the arguments relative to SortBy to give descending order; List.Sort is not
        /// stable, so items with equal keys may change order.
        /// </summary>
        public static void SortByDescending<TSource, TKey>(this List<TSource> list, Func<TSource, TKey> keySelector)
        {
            list.Sort(((x, y) => Comparer<TKey>.Default.Compare(keySelector(y), keySelector(x))));
        }
    }
}
