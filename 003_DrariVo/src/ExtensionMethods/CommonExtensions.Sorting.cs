/*
 * Sorts a List<T> in place by a key taken from each item, using the default comparer for the key
 * type.
 */
using System;
using System.Collections.Generic;

namespace ExtensionMethods
{
    public static partial class CommonExtensions
    {
        public static void SortBy<T, TKey>(this List<T> items, Func<T, TKey> extractString)
        {
            items.Sort((x, y) => Comparer<TKey>.Default.Compare(extractString(x), extractString(y)));
        }
        public static void SortByDescending<T, TKey>(this List<T> items, Func<T, TKey> extractString)
        {
            // Swapping x and y reverses every comparison and gives descending order; List.Sort is
            // not stable, so items with equal keys may change order.
            items.Sort((x, y) => Comparer<TKey>.Default.Compare(extractString(y), extractString(x)));
        }
    }
}
