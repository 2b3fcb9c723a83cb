using System;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;

namespace NativeRegistry
{
    /// <summary>
    /// Reads registry values through the native key handle, as the startup lists do for the
    /// 64-bit run keys.
    /// </summary>
    public static class RegistryValueReader
    {
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, EntryPoint = "RegQueryValueExW")]
        private static extern int RegQueryValueEx(UIntPtr hKey, string valueName, IntPtr reserved, out uint type, StringBuilder data, ref uint dataSize);

        /// <summary>The native handle of an open key.</summary>
        public static IntPtr GetHandle(RegistryKey key)
        {
            return key.Handle.DangerousGetHandle();
        }

        /// <summary>
        /// The text of a value as stored, environment variables left unexpanded; empty when the
        /// value can't be read.
        /// </summary>
        public static string ReadUnexpandedString(UIntPtr key, string valueName)
        {
            uint type;
            uint size = 0;
            if (RegQueryValueEx(key, valueName, IntPtr.Zero, out type, null, ref size) != 0 || size == 0)
                return string.Empty;
            StringBuilder data = new StringBuilder((int)(size / 2) + 1);
            if (RegQueryValueEx(key, valueName, IntPtr.Zero, out type, data, ref size) != 0)
                return string.Empty;
            return data.ToString();
        }
    }
}
