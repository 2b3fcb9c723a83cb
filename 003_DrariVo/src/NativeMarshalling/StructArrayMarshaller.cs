using System;
using System.Runtime.InteropServices;

namespace NativeMarshalling
{
    /// <summary>
    /// Hands arrays of records to native code.
    /// </summary>
    public static class StructArrayMarshaller
    {
        /// <summary>
        /// Copies the records into one block of unmanaged memory, one after another at the
        /// marshalled size of T, and returns its address; the caller frees it with
        /// Marshal.FreeHGlobal. An empty array gives a block of no records.
        /// </summary>
        public static IntPtr CopyToUnmanaged<T>(ref T[] items)
        {
            int size = Marshal.SizeOf(typeof(T));
            IntPtr block = Marshal.AllocHGlobal(size * items.Length);
            for (int i = 0; i < items.Length; i++)
            {
                Marshal.StructureToPtr(items[i], new IntPtr(block.ToInt64() + i * size), false);
            }
            return block;
        }
    }
}
