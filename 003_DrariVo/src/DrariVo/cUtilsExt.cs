#region

using System;
using System.Threading;

#endregion

namespace DrariVo {
    public static class cUtilsExt {
        public static void SafeExitWriteLock(this ReaderWriterLockSlim rwLockSlim) {
            // Exits only if the current thread holds the write lock, so a call without the lock
            // does not throw.
            if (rwLockSlim.IsWriteLockHeld) rwLockSlim.ExitWriteLock();
        }

        /// <summary>
        ///     Executes the action on the thread that owns the control.
        /// </summary>
        public static void Set(this System.Windows.Forms.Control control, Action action) {
            // A null or disposed control skips the action silently; Invoke runs it synchronously
            // on the owning thread.
            if ((control == null) || (control.IsDisposed)) return;

            if (control.InvokeRequired) control.Invoke(action);
            else action();
        }

        /// <summary>
        ///     Example usage:
        ///     DataTable dt = objectlist.ToDataTable();
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <returns></returns>
        public static System.Data.DataTable ToDataTable<T>(this System.Collections.Generic.IList<T> source) {
            // Columns come from the public properties of T, not of the runtime type of each item.
            // A Nullable<> property type is rejected by DataColumn, so its underlying type is used.
            System.ComponentModel.PropertyDescriptorCollection props = System.ComponentModel.TypeDescriptor.GetProperties(
                typeof (T));
            System.Data.DataTable table = new System.Data.DataTable();
            for (int i = 0; i < props.Count; i++) table.Columns.Add(props[i].Name, Nullable.GetUnderlyingType(props[i].PropertyType) ?? props[i].PropertyType);
            object[] values = new object[props.Count];
            foreach (T item in source) {
                for (int i = 0; i < values.Length; i++) values[i] = props[i].GetValue(item);
                // Rows.Add copies the values, so reusing the array for the next item is allowed.
                table.Rows.Add(values);
            }
            return table;
        }

        public static void Sort<TSource, TKey>(this System.Collections.Generic.List<TSource> source, System.Func<TSource, TKey> keySelector) {
            System.Collections.Generic.Comparer<TKey> comparer = System.Collections.Generic.Comparer<TKey>.Default;
            // List.Sort is not stable, so items with equal keys may change order.
            source.Sort((x, y) => comparer.Compare(keySelector(x), keySelector(y)));
        }

        public static void OrderByReverse<TSource, TKey>(this System.Collections.Generic.List<TSource> source, System.Func<TSource, TKey> keySelector) {
            System.Collections.Generic.Comparer<TKey> comparer = System.Collections.Generic.Comparer<TKey>.Default;
            // The key arguments are swapped to produce descending order.
            source.Sort((x, y) => comparer.Compare(keySelector(y), keySelector(x)));
        }
    }
}
