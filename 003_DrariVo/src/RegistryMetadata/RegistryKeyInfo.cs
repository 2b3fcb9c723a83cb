/*
 * Reads the last-write time of a registry key given as a text path such as HKLM\Software\Example.
 * GetRegistryDate passes the path to GetRegistryDiscriptor, which picks a predefined hive handle
 * from the first path segment, opens the rest with RegOpenKeyEx, and calls RegQueryInfoKey to fill
 * the static fields with the key's counts, sizes and timestamp. GetRegistryDate then converts the
 * stored timestamp to a DateTime. All results pass through static fields, so each call overwrites
 * the last and concurrent calls share the same state.
 */
using System;
using System.Text;
using System.ComponentModel;

namespace RegistryMetadata
{
    public class RegistryKeyInfo
    {
        /// <summary>
        /// Starts at the value the HKLM branch assigns and is never reset, so a path whose prefix
        /// matches no branch reuses the hive chosen by the previous call.
        /// </summary>
        private static UIntPtr hiveHandle = (UIntPtr)(0x80000002u);
        private static UIntPtr keyHandle;
        private static StringBuilder classNameBuffer;
        private static uint classNameLength;
        private static uint subKeyCount;
        private static uint maxSubKeyLength;
        private static uint maxClassLength;
        private static uint valueCount;
        private static uint maxValueNameLength;
        private static uint maxValueLength;
        private static uint securityDescriptorSize;
        /// <summary>
        /// Raw FILETIME written by RegQueryInfoKey, a count of 100-nanosecond intervals.
        /// </summary>
        private static long lastWriteTime;
        [System.Runtime.InteropServices.DllImport("advapi32.dll", SetLastError = true)]
        static extern int RegOpenKeyEx(
        UIntPtr hKey,
        string subKey,
        uint options,
        int sam,
        out UIntPtr phkResult);

        [System.Runtime.InteropServices.DllImport("advapi32.dll")]
        static extern int RegQueryInfoKey(
            UIntPtr hkey,
            StringBuilder lpClass,
            ref uint lpcbClass,
            IntPtr lpReserved,
            out uint lpcSubKeys,
            out uint lpcbMaxSubKeyLen,
            out uint lpcbMaxClassLen,
            out uint lpcValues,        // number of values for key 
            out uint lpcbMaxValueNameLen,
            out uint lpcbMaxValueLen,
            out uint lpcbSecurityDescriptor,
            out long lpftLastWriteTime);

        [System.Runtime.InteropServices.DllImport("advapi32.dll")]
        static extern int RegCloseKey(UIntPtr hKey);

        private static void GetRegistryDiscriptor(string subKey)
        {
            // Splits into at most two parts, the hive prefix and the rest. A path with no
            // backslash gives one part and names the hive key itself.
            string[] nameParts = subKey.Split(new char[] { '\\' }, 2);
            if (String.Equals(nameParts[0], "HKEY_LOCAL_MACHINE", StringComparison.OrdinalIgnoreCase) || String.Equals(nameParts[0], "HKLM", StringComparison.OrdinalIgnoreCase))
            {
                hiveHandle = (UIntPtr)(0x80000002u);
            }
            else if (String.Equals(nameParts[0], "HKEY_CURRENT_USER", StringComparison.OrdinalIgnoreCase) || String.Equals(nameParts[0], "HKCU", StringComparison.OrdinalIgnoreCase))
            {
                hiveHandle = (UIntPtr)((uint)(0x80000001));
            }
            else if (String.Equals(nameParts[0], "HKEY_CLASSES_ROOT", StringComparison.OrdinalIgnoreCase) || String.Equals(nameParts[0], "HKCR", StringComparison.OrdinalIgnoreCase))
            {
                hiveHandle = (UIntPtr)((uint)(0x80000000));
            }
            else if (String.Equals(nameParts[0], "HKEY_USERS", StringComparison.OrdinalIgnoreCase) || String.Equals(nameParts[0], "HKU", StringComparison.OrdinalIgnoreCase))
            {
                hiveHandle = (UIntPtr)((uint)(0x80000003));
            }
            else if (String.Equals(nameParts[0], "HKEY_CURRENT_CONFIG", StringComparison.OrdinalIgnoreCase) || String.Equals(nameParts[0], "HKCC", StringComparison.OrdinalIgnoreCase))
            {
                hiveHandle = (UIntPtr)((uint)(0x80000005));
            }
            classNameBuffer = new StringBuilder(255);
            // The size goes in as 256, one more than the buffer capacity, and RegQueryInfoKey
            // writes the class name's actual length back through the ref argument.
            classNameLength = (uint)(classNameBuffer.Capacity + 1);
            // A path holding only a hive name gives an empty subkey, so the hive key itself is
            // opened; "HKCU\Software" opens "Software" under the HKCU handle.
            int openResult = RegOpenKeyEx(hiveHandle, nameParts.Length > 1 ? nameParts[1] : string.Empty, 0, 1, out keyHandle);
            if (openResult != 0)
            {
                classNameBuffer = null;
                throw new Win32Exception(openResult);
            }
            try
            {
                int queryResult = RegQueryInfoKey(keyHandle, classNameBuffer, ref classNameLength, (IntPtr)0, out subKeyCount, out maxSubKeyLength, out maxClassLength, out valueCount, out maxValueNameLength, out maxValueLength, out securityDescriptorSize, out lastWriteTime);
                if (queryResult != 0)
                {
                    throw new Win32Exception(queryResult);
                }
            }
            finally
            {
                // Runs even when the query throws, so the opened handle is released before the
                // exception leaves; a handle equal to the predefined hive value is left open.
                if (keyHandle != hiveHandle)
                {
                    RegCloseKey(keyHandle);
                }
                classNameBuffer = null;
            }
            classNameBuffer = null;
        }

        public static DateTime GetRegistryDate(string KeyPath)
        {
            GetRegistryDiscriptor(KeyPath);
            // FromFileTime converts the UTC file time to local time.
            return DateTime.FromFileTime(lastWriteTime);
        }
    }
}
