using System;
using System.Collections.Generic;

namespace ListHelpers
{
    /// <summary>List helpers.</summary>
    public static class ListExtensions
    {
        /// <summary>Leaves in the list only the first item of each key.</summary>
        public static void RemoveDuplicates<T, TKey>(List<T> items, Func<T, TKey> key)
        {
            HashSet<TKey> seen = new HashSet<TKey>();
            items.RemoveAll(item => !seen.Add(key(item)));
        }
    }
}
