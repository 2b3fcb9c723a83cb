/*
 * Collects general helpers: exiting a write lock only when it is held, running an action on a
 * control's UI thread, copying a list's public properties into a DataTable, and sorting a List in
 * place by a selected key.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;

namespace MiscExtensions
{
    public static class GeneralExtensions
    {
        public static void ExitWriteLockIfHeld(this ReaderWriterLockSlim readerWriterLock)
        {
            if (readerWriterLock.IsWriteLockHeld)
            {
                // The IsWriteLockHeld check keeps this from exiting a write lock the calling
                // thread never entered.
                readerWriterLock.ExitWriteLock();
            }
        }

        public static void InvokeIfRequired(this Control control, Action action)
        {
            // A null or disposed control makes the call return without running the action at all.
            if (!(control == null || control.IsDisposed))
            {
                if (control.InvokeRequired)
                {
                    // Invoke blocks the caller until the UI thread has finished running the
                    // action.
                    control.Invoke(action);
                }
                else
                {
                    action();
                }
            }
        }

        public static DataTable ToDataTable<T>(this IList<T> items)
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(T));
            DataTable dataTable = new DataTable();
            for (int i = 0; i < properties.Count; i++)
            {
                PropertyDescriptor propertyDescriptor = properties[i];
                // Columns use the non-nullable form of each property type, so an int? property
                // becomes an int column.
                dataTable.Columns.Add(propertyDescriptor.Name, Nullable.GetUnderlyingType(propertyDescriptor.PropertyType) ?? propertyDescriptor.PropertyType);
            }
            // One buffer is reused for every item; each Rows.Add call copies its values into a new
            // row.
            object[] array = new object[properties.Count];
            foreach (T item in items)
            {
                for (int j = 0; j < array.Length; j++)
                {
                    array[j] = properties[j].GetValue(item);
                }
                dataTable.Rows.Add(array);
            }
            return dataTable;
        }

        public static void SortBy<T, TKey>(this List<T> list, Func<T, TKey> keySelector)
        {
            Comparer<TKey> comparer = Comparer<TKey>.Default;
            // Keys are compared with the default comparer for TKey, and List.Sort does not keep
            // the order of equal keys.
            list.Sort((T x, T y) => comparer.Compare(keySelector(x), keySelector(y)));
        }

        public static void SortByDescending<T, TKey>(this List<T> list, Func<T, TKey> keySelector)
        {
            Comparer<TKey> comparer = Comparer<TKey>.Default;
            // Passing y before x reverses the comparison, which gives largest-first order.
            list.Sort((T x, T y) => comparer.Compare(keySelector(y), keySelector(x)));
        }
    }
}
