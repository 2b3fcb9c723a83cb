/*
 * Shared helpers: cross-thread invocation for WinForms controls, write-lock handling for
 * ReaderWriterLockSlim, conversion of a list of objects into a DataTable, in-place sorting of a
 * List by a selected key, and reading a property name from a lambda. SafeInvoke waits until the
 * action has run on the control's thread. WriteLock returns a disposable that holds the write lock
 * until it is disposed, meant for a using block on the same thread.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using System.Collections.Concurrent;
using System.Threading;
using System.Windows.Controls.Primitives;
using System.ComponentModel;
using System.Reflection;
using System.Data;


namespace DrariVo
{
    public static class ExtenstionWindows
    {
        #region Thread Safe Invoke
        public static void SafeInvoke(this System.Windows.Forms.Control control, System.Action action)
        {
            // A null or disposed control makes the call a silent no-op, so the action is dropped
            // rather than throwing.
            if (control == null || control.IsDisposed)
                return;
            if (control.InvokeRequired)
            {
                // Invoke blocks the caller until the control's thread has run the action, unlike
                // the BeginInvoke used by SafeInvokeAction.
                control.Invoke(action);
            }
            else
            {
                action();
            }
        }

        #endregion

        #region Dispose Lock
        public static void SafeDispose(this System.Threading.ReaderWriterLockSlim lockObject)
        {
            // Only a write lock held by the current thread is released, and only once; read or
            // upgradeable locks stay held, and the lock object itself is not disposed.
            if (lockObject.IsWriteLockHeld)
            {
                lockObject.ExitWriteLock();
            }
        }

        #endregion

        /// <summary>
        /// Converts List to Datatable
        /// </summary>
        /// <typeparam name="T"> Model to convert to datatable</typeparam>
        /// <param name="models"></param>
        /// <returns>DataTable</returns>
        public static DataTable ToDataTable<T>(this IList<T> models)
        {
            var tb = new DataTable();
            // Columns follow the order in which TypeDescriptor returns the properties of T, and
            // each row's values are read in that same order, so column i always matches props[i].
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(typeof(T));

            for (int i = 0; i < props.Count; i++)
            {
                PropertyDescriptor prop = props[i];
                // DataTable columns do not accept Nullable types, so the underlying type is used.
                tb.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
            }
            // One buffer is reused for every row, because Rows.Add copies the values into a new
            // DataRow; overwriting them for the next item does not change earlier rows. An empty
            // list yields a table with columns and no rows.
            object[] values = new object[props.Count];
            
            foreach (T models1 in models)
            {
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = props[i].GetValue(models1);
                }
                tb.Rows.Add(values);
            }
            return tb;
        }
        /// <summary>
        /// Short Property
        /// </summary>
        /// <typeparam name="tA">type</typeparam>
        /// <typeparam name="tB">type of property</typeparam>
        /// <param name="list">List</param>
        /// <param name="property">Property</param>
        public static void ShortByInt<tA, tB>(this List<tA> list, Func<tA, tB> property)
        {
            // Arguments are compared as (y, x), which gives descending order by key, e.g. keys 3,
            // 9, 5 end up as 9, 5, 3. List.Sort is not stable, so items with equal keys may change
            // order.
            Comparer<tB> comparer = Comparer<tB>.Default;
            list.Sort((x, y) => comparer.Compare(property(y), property(x)));
        }
        /// <summary>
        /// Short Property By FileName
        /// </summary>
        /// <typeparam name="tA">type</typeparam>
        /// <typeparam name="tB">type of File Name</typeparam>
        /// <param name="list">List</param>
        /// <param name="property">property</param>
        public static void ShortByFileName<tA, tB>(this List<tA> list, Func<tA, tB> property)
        {
            Comparer<tB> comparer = Comparer<tB>.Default;
            // Here the comparison is (x, y), so the list ends in ascending order by key under the
            // default comparer for tB, e.g. names b, a, c become a, b, c.
            list.Sort((x, y) => comparer.Compare(property(x), property(y)));
        }
    }

    public static class ExtenstionExpression
    {
        #region Expression Name
        public static string GetPropertyName<T>(System.Linq.Expressions.Expression<Func<T>> expr)
        {
            // The cast only succeeds when the lambda body is a member access, as in () =>
            // someObject.Count, which yields "Count"; any other body throws InvalidCastException.
            var body = (System.Linq.Expressions.MemberExpression)expr.Body;
            var propertyName = body.Member.Name;
            return propertyName;
        }
        #endregion
    }

    public static class SharedExtensions
    {
        /// <summary>
        /// Write Lock
        /// </summary>
        /// <param name="rwl">ReaderWriterLockSlim</param>
        /// <returns>IDisposable</returns>
        public static IDisposable WriteLock(this System.Threading.ReaderWriterLockSlim rwl)
        {
            // The write lock is entered inside the constructor, so it is already held when this
            // returns; the caller must dispose the result on the same thread.
            return new WriteLockDisposable(rwl);
        }
        private class WriteLockDisposable : IDisposable
        {
            private System.Threading.ReaderWriterLockSlim _rwl;
            public WriteLockDisposable(System.Threading.ReaderWriterLockSlim rwl)
            {
                _rwl = rwl;
                // EnterWriteLock blocks until no other thread holds a read or write lock.
                rwl.EnterWriteLock();
            }
            public void Dispose()
            {
                if (_rwl != null)
                {
                    _rwl.ExitWriteLock();
                    // Clearing the field makes a second Dispose a no-op instead of a second
                    // ExitWriteLock.
                    _rwl = null;
                }
            }
        }
    }

}
