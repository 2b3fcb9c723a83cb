/*
 * Reads the last-write time of a registry key, which the .NET registry classes do not expose, by
 * calling the Win32 registry API directly. GetLastWriteTime hands the path to ParseKeyPath. That
 * method picks the root handle from the first path segment, opens the rest of the path for query
 * access, and asks RegQueryInfoKey for the key's details. It stores the timestamp in a static
 * field that GetLastWriteTime then converts. All state lives in static fields, so every call
 * shares and overwrites it.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;

namespace KeyTimes
{
    public class RegKeyTime
    {
        #region RegTime
        private static UIntPtr rootKey = (UIntPtr)0x80000002u;
        private static UIntPtr keyHandle;
        private static StringBuilder className;
        private static uint classNameLength;
        /// <summary>
        /// RegQueryInfoKey fills in these counts and lengths. Only lastWriteTime is read
        /// afterwards; the others exist because the call needs somewhere to write them.
        /// </summary>
        private static uint subKeyCount;
        private static uint maxSubKeyLength;
        private static uint maxClassLength;
        private static uint valueCount;
        private static uint maxValueNameLength;
        private static uint maxValueLength;
        private static uint securityDescriptorLength;
        private static long lastWriteTime;
        [DllImport("advapi32.dll", EntryPoint = "RegOpenKeyEx", SetLastError = true)]
        private static extern int RegOpenKeyEx(UIntPtr hKey, string subKey, uint options, Int32 samDesired, out UIntPtr result);
        [DllImport("advapi32.dll", EntryPoint = "RegCloseKey")]
        private static extern int RegCloseKey(UIntPtr hKey);
        [DllImport("advapi32.dll", EntryPoint = "RegQueryInfoKey")]
        private static extern int RegQueryInfoKey(UIntPtr hKey, StringBuilder classBuffer, ref uint classLength, IntPtr reserved, out uint subKeys, out uint maxSubKeyLen, out uint maxClassLen, out uint values, out uint maxValueNameLen, out uint maxValueLen, out uint securityDescriptor, out long lastWrite);
        /// <summary>
        /// Parse the registry path and get the key handle.
        /// </summary>
        private static void ParseKeyPath(string path)
        {
            // Split the input path into two strings
            string[] parts = path.Split(new char[] { '\\' }, 2);

            // For "HKLM\Software\Foo" the split gives "HKLM" and "Software\Foo", and later
            // backslashes stay in the subkey. Prefixes match in full or short form, ignoring case.
            // An unrecognized prefix sets nothing, so rootKey keeps its value from the previous
            // call, which is HKLM on the first call.
            if (string.Equals(parts[0], "HKEY_LOCAL_MACHINE", StringComparison.OrdinalIgnoreCase) || string.Equals(parts[0], "HKLM", StringComparison.OrdinalIgnoreCase))
            {
                rootKey = (UIntPtr)0x80000002u;
            }
            else if (string.Equals(parts[0], "HKEY_CURRENT_USER", StringComparison.OrdinalIgnoreCase) || string.Equals(parts[0], "HKCU", StringComparison.OrdinalIgnoreCase))
            {
                rootKey = (UIntPtr)0x80000001u;
            }
            else if (string.Equals(parts[0], "HKEY_CLASSES_ROOT", StringComparison.OrdinalIgnoreCase) || string.Equals(parts[0], "HKCR", StringComparison.OrdinalIgnoreCase))
            {
                rootKey = (UIntPtr)0x80000000u;
            }
            else if (string.Equals(parts[0], "HKEY_USERS", StringComparison.OrdinalIgnoreCase) || string.Equals(parts[0], "HKU", StringComparison.OrdinalIgnoreCase))
            {
                rootKey = (UIntPtr)0x80000003u;
            }
            else if (string.Equals(parts[0], "HKEY_CURRENT_CONFIG", StringComparison.OrdinalIgnoreCase) || string.Equals(parts[0], "HKCC", StringComparison.OrdinalIgnoreCase))
            {
                rootKey = (UIntPtr)0x80000005u;
            }
            className = new StringBuilder(255);
            // The buffer holds 255 characters, so the length passed in is 256.
            classNameLength = (uint)(className.Capacity + 1);
            // A path with no backslash names the root key itself.
            int result = RegOpenKeyEx(rootKey, parts.Length > 1 ? parts[1] : string.Empty, 0, 1, out keyHandle);
            // A failed open or query leaves lastWriteTime at 0, which GetLastWriteTime turns into
            // 1601, the date its caller (UCUninstall) shows as none; no time of an earlier key is kept.
            lastWriteTime = 0;
            // Zero means success. The open uses access mask 1 (KEY_QUERY_VALUE), which is enough
            // for RegQueryInfoKey.
            if (result == 0)
            {
                result = RegQueryInfoKey(keyHandle, className, ref classNameLength, IntPtr.Zero, out subKeyCount, out maxSubKeyLength, out maxClassLength, out valueCount, out maxValueNameLength, out maxValueLength, out securityDescriptorLength, out lastWriteTime);
                if (result != 0)
                {
                    lastWriteTime = 0;
                }
                // A predefined root handle is never passed to RegCloseKey; only a handle that the
                // open produced separately is closed.
                if (keyHandle != rootKey)
                {
                    RegCloseKey(keyHandle);
                }
            }
            parts = null;
            className = null;
        }
        /// <summary>
        ///  Get LastWriteTime (As registry key LastWriteTime is not accessible through the .net framework)
        /// </summary>
        public static DateTime GetLastWriteTime(string key)
        {
            ParseKeyPath(key);
            // FromFileTime reads the value as a Windows file time in UTC and returns it converted
            // to local time.
            DateTime time = DateTime.FromFileTime(lastWriteTime);
            return time;
        }
        #endregion
    }
}
