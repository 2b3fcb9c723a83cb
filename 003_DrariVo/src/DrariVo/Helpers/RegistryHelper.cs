using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Reflection;

namespace DrariVo.Helpers
{
    public class RegistryHelper
    {
        public static UIntPtr HkeyCurrentUser = (UIntPtr)0x80000001;
        public static UIntPtr HkeyLocalMachine = (UIntPtr)0x80000002;
        public static int KeyQueryValue = 0x00000001;
        public static int KeyRead = 0x00020019;
        public static int KeySetValue = 0x00000002;
        public static int KeyCreateSubKey = 0x00000004;
        public static int KeyEnumerateSubKeys = 0x00000008;
        public static int KeyWow64_64Key = 0x00000100;
        public static int KeyWow64_32Key = 0x00000200;
        private UIntPtr openedKey;
        private static UIntPtr HkeyClassesRoot = new UIntPtr(0x80000000u);
        private static UIntPtr HkeyUsers = new UIntPtr(0x80000003u);
        private static UIntPtr HkeyPerformanceData = new UIntPtr(0x80000004u);
        private static UIntPtr HkeyCurrentConfig = new UIntPtr(0x80000005u);
        private static UIntPtr HkeyDynData = new UIntPtr(0x80000006u);
        private bool is64BitView;
        public enum RegistryRights
        {
            /// <summary>
            /// 131097 is 0x20019, the same value as KeyRead.
            /// </summary>
            ReadKey = 131097,// KEY_QUERY_VALUE | KEY_ENUMERATE_SUB_KEYS | KEY_NOTIFY | STANDARD_RIGHTS_READ
            WriteKey = 131078,// KEY_SET_VALUE | KEY_CREATE_SUB_KEY | STANDARD_RIGHTS_WRITE
        }

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int RegOpenKeyEx(UIntPtr hKey, string subKey, uint options, int sam, out UIntPtr phkResult);
        [DllImport("advapi32.dll", EntryPoint = "RegQueryValueEx")]
        public static extern int RegQueryValueEx(UIntPtr hKey, string lpValueName, int lpReserved, out uint lpType, System.Text.StringBuilder lpData, ref int lpcbData);
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        public static extern int RegEnumKey(UIntPtr hKey, int dwIndex, StringBuilder lpName, int cchName);
        [DllImport("advapi32.dll", EntryPoint = "RegOpenKeyEx", CharSet = CharSet.Auto)]
        public static extern int RegOpenKeyEx(IntPtr hKey, string subKey, int options, int sam, out IntPtr phkResult);
        [DllImport("advapi32.dll")]
        private static extern int RegCloseKey(UIntPtr hKey);

        /// <summary>
        /// A hive name that matches none of the entries falls back to HKEY_LOCAL_MACHINE.
        /// </summary>
        private UIntPtr GetHiveHandle(string hiveName) { UIntPtr hive;
            if (hiveName == hECL.BECh.EECs(unchecked(-1414265218 - 1938221606) ^ 942635790)) { hive = HkeyClassesRoot; }
            else if (hiveName == hECL.BECh.EECs(-1069958030 ^ -1069818902)) { hive = HkeyCurrentUser; }
            else if (hiveName == hECL.BECh.EECs(~-840260243 ^ 840288410)) { hive = HkeyLocalMachine; }
            else if (hiveName == hECL.BECh.EECs(1717021237 ^ 1716981107)) { hive = HkeyUsers; }
            else if (hiveName == hECL.BECh.EECs(-568599570 ^ -568762456)) { hive = HkeyPerformanceData; }
            else if (hiveName == hECL.BECh.EECs(-895421876 >> 5 ^ -27824278)) { hive = HkeyCurrentConfig; }
            else if (hiveName == hECL.BECh.EECs(-1572253437 ^ -1572088457)) { hive = HkeyDynData; }
            else { hive = HkeyLocalMachine; }
            return hive; }
        /// <summary>
        /// keyPath must start with a hive name followed by a backslash. For
        /// "HKEY_LOCAL_MACHINE\Software\X", parts[0] is the hive and subKey becomes "Software\X".
        /// Without a backslash, Remove asks for more characters than the string holds and throws.
        /// Any bitness other than 32 selects the 64-bit view.
        /// </summary>
        public string ReadValue(string keyPath, string valueName, int bitness) { string[] parts = keyPath.Split('\\'); string subKey = keyPath.Remove(0, parts[0].Length + 1); int viewFlag, result; if (bitness == 32) { viewFlag = KeyWow64_32Key; } else { viewFlag = KeyWow64_64Key; }
            // The value is queried through QueryValue only when the open returns 0, and the key is
            // closed after the query; if the open fails the result is null.
            result = RegOpenKeyEx(GetHiveHandle(parts[0]), subKey, 0, KeyRead | KeyQueryValue | viewFlag, out openedKey); if (result == 0) { string value = QueryValue(openedKey, valueName); RegCloseKey(openedKey); return value; } return null; }
        /// <summary>
        /// A null or empty subKey is rejected before any registry call is made.
        /// </summary>
        public UIntPtr OpenCurrentUserKey(string subKey) { UIntPtr key; if (string.IsNullOrEmpty(subKey)) { throw new ArgumentNullException(hECL.BECh.EECs(1192335614 ^ 1192434796), hECL.BECh.EECs(-895421876 >> 5 ^ -27819208)); }
            // The 64-bit view is tried first and the 32-bit view only if that fails. is64BitView
            // records which view succeeded, and ReadSubKeyValues relies on it when reading the
            // child keys.
            is64BitView = true; bool failed64 = RegOpenKeyEx(HkeyCurrentUser, subKey, 0, KeyRead | KeyQueryValue | KeyWow64_64Key, out key) != 0; if (failed64) { is64BitView = false; bool failed32 = RegOpenKeyEx(HkeyCurrentUser, subKey, 0, KeyRead | KeyQueryValue | KeyWow64_32Key, out key) != 0; if (failed32) { throw new ApplicationException(string.Format(hECL.BECh.EECs(1801452870 ^ 1801287764), Registry.LocalMachine, subKey)); } }
            UIntPtr openedHandle = key; return openedHandle; }
        /// <summary>
        /// The buffer holds 100 characters, and its capacity is passed in as the size; a longer value
        /// (234, more data) is read again into a buffer of the size the query reports. If the query
        /// fails, or the value is not a string (REG_SZ 1, REG_EXPAND_SZ 2), the result is null.
        /// </summary>
        public string QueryValue(UIntPtr key, string valueName) { int result; System.Text.StringBuilder data = new System.Text.StringBuilder(100); int size = data.Capacity; result = RegQueryValueEx(key, valueName, 0, out uint valueType, data, ref size); if (result == 234) { data.EnsureCapacity(size + 1); size = data.Capacity; result = RegQueryValueEx(key, valueName, 0, out valueType, data, ref size); } if (result != 0 || (valueType != 1 && valueType != 2)) { return null; } string value = data.ToString(); return value; }
        /// <summary>
        /// Returns subkey name mapped to one value read from that subkey. A subkey that cannot be
        /// opened throws from OpenCurrentUserKey before any entry is added.
        /// </summary>
        public Dictionary<string, string> ReadSubKeyValues(string subKey) { Dictionary<string, string> values = new Dictionary<string, string>(); UIntPtr key = OpenCurrentUserKey(subKey); StringBuilder name = new StringBuilder(2048); for (int index = 0; ; index++) { int result = RegEnumKey(key, index, name, name.Capacity); bool found = result == 0; if (found) { Dictionary<string, string> target = values; string subKeyName = name.ToString(); int bitness; if (is64BitView == false) { bitness = 32; } else { bitness = 64; }

                    // Error 259 means there are no more subkeys, so enumeration stops there. Any
                    // other nonzero code throws. Either way the parent key is closed first. Clearing the name buffer lets the next call write
                    // a fresh name into it. Each subkey is read with the same 32 or 64-bit view
                    // that opened its parent.
                    target.Add(subKeyName, this.ReadValue(hECL.BECh.EECs(unchecked(1297646057 + -259955095) ^ 1037790682) + subKey + hECL.BECh.EECs(1989783208 ^ 1989782442) + name.ToString(), hECL.BECh.EECs(-749728363 ^ -749671707), bitness)); Console.WriteLine(name.ToString()); name.Length = 0; } else { RegCloseKey(key); bool noMoreItems = result == 259; if (noMoreItems) { break; } throw new ApplicationException(hECL.BECh.EECs(400957237 >> 3 ^ 50218582)); } }
            Dictionary<string, string> collected = values; return collected; }
        public enum RegWow64Options { KEY_WOW64_64KEY = 0x0100, KEY_WOW64_32KEY = 0x0200, None = 0x0000, }
        /// <summary>
        /// A null parent, or a parent whose handle is zero, gives null instead of an exception.
        /// </summary>
        public static RegistryKey OpenSubKey(RegistryKey parentKey, string subKeyName, bool writable, RegWow64Options options) { bool invalidParent; if (parentKey != null) { invalidParent = GetKeyHandle(parentKey) == IntPtr.Zero; } else { invalidParent = true; }
            if (invalidParent) { return null; } int rights = (int)RegistryRights.ReadKey; if (writable) { rights = (int)RegistryRights.WriteKey; }
            // Asks for read or write rights plus the requested registry view. The opened handle
            // comes back as a pointer-sized handle.
            int result = RegOpenKeyEx(GetKeyHandle(parentKey), subKeyName, 0, KeyQueryValue | rights | (int)options, out IntPtr keyHandle); if (result != 0) { return null; }
            // ownsHandle is true, so closing or disposing the returned RegistryKey closes the native
            // handle.
            RegistryKey subKey = CreateRegistryKey(keyHandle, writable, true); return subKey; }
        /// <summary>
        /// Reads the key's non-public handle field through reflection. The RegistryKey still owns
        /// the handle, so it must stay open while the raw value is in use.
        /// </summary>
        public static IntPtr GetKeyHandle(RegistryKey key) { Type keyType; FieldInfo handleField; SafeHandle safeHandle; IntPtr handle; keyType = typeof(RegistryKey); handleField = keyType.GetField(hECL.BECh.EECs(unchecked(1733858519 + 1626168627) ^ -934840334), BindingFlags.Instance | BindingFlags.NonPublic); safeHandle = (SafeHandle)handleField.GetValue(key); handle = safeHandle.DangerousGetHandle();
            IntPtr rawHandle = handle; return rawHandle; }
        /// <summary>
        /// Wraps a native handle by calling the non-public constructors of the framework's handle
        /// type and of RegistryKey, since neither is publicly constructible from a handle.
        /// </summary>
        public static RegistryKey CreateRegistryKey(IntPtr handle, bool writable, bool ownsHandle) { BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            Type safeHandleType = typeof(RegistryKey).Assembly.GetType(hECL.BECh.EECs(unchecked(-(1864417120)) ^ -1864373874)); Type[] safeHandleArgs = new Type[] { typeof(IntPtr), typeof(bool) }; ConstructorInfo safeHandleCtor = safeHandleType.GetConstructor(flags, null, safeHandleArgs, null); object safeHandle = safeHandleCtor.Invoke(new object[] { handle, ownsHandle });
            Type keyType = typeof(RegistryKey); Type[] keyArgs = new Type[] { safeHandleType, typeof(bool) }; ConstructorInfo keyCtor = keyType.GetConstructor(flags, null, keyArgs, null);
            RegistryKey created = (RegistryKey)keyCtor.Invoke(new object[] { safeHandle, writable }); RegistryKey result = created; return result; }
    }
}
