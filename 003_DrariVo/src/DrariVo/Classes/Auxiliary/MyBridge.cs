/*
 * Reads and writes registry values and opens registry subkeys through advapi32 calls instead of
 * the managed registry API alone. OpenSubKey builds an access mask from a rights enum and a WOW64
 * view option and calls RegOpenKeyEx on the native handle of an existing RegistryKey. It then
 * wraps the resulting handle back into a RegistryKey, so callers stay with the managed type.
 * GetRegistryKeyHandle and CreateRegistryKey move between the managed and native forms by
 * reflecting over non-public members of RegistryKey and SafeRegistryHandle. GetStringValue and
 * SetStringValue work directly on a handle the caller already holds.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Management;
using System.Reflection;
using System.ServiceProcess;
using System.Web.Script.Serialization;

namespace DrariVo.Classes.Auxiliary
{
    // ** Registry API ** //
    public class MyBridge
    {
        /// <summary>
        /// HKEY_CURRENT_USER
        /// </summary>
        public static UIntPtr HKEY_CURRENT_USER = new UIntPtr(0x80000001u);
        /// <summary>
        /// HKEY_LOCAL_MACHINE 
        /// </summary>
        public static UIntPtr HKEY_LOCAL_MACHINE = new UIntPtr(0x80000002u);
        /// <summary>
        /// KEY_QUERY_VALUE is OR-ed into every mask that OpenSubKey builds.
        /// </summary>
        public static int KEY_QUERY_VALUE = 1;	// KEY_QUERY_VALUE
        public static int KEY_READ = 0x00020019;  // KEY_READ
        public static int KEY_SET_VALUE = 0x02;	// KEY_SET_VALUE
        public static int KEY_CREATE_SUB_KEY = 0x04;	// KEY_CREATE_SUB_KEY
        public static int KEY_ENUMERATE_SUB_KEYS = 0x08;
        public static int KEY_WOW64_64KEY = 0x00000100; // KEY_WOW64_64KEY
        public static int KEY_WOW64_32KEY = 0x00000200; // KEY_WOW64_32KEY

        /// <summary>
        /// Each nonzero value picks the 64-bit or 32-bit registry view when it is OR-ed into the
        /// access mask; None leaves the default view.
        /// </summary>
        public enum RegWow64Options
        {
            None = 0x0000,
            KEY_WOW64_64KEY = 0x0100,
            KEY_WOW64_32KEY = 0x0200
        }

        /// <summary>
        /// Using this enum, user can set rights easilly
        /// </summary>
        public enum RegistryRights
        {
            // KEY_QUERY_VALUE | KEY_ENUMERATE_SUB_KEYS | KEY_NOTIFY | KEY_READ(0x00020019)
            ReadKey = 131097,
            // KEY_SET_VALUE | KEY_CREATE_SUB_KEY(0x00020006)
            WriteKey = 131078,
            // KEY_WRITE | KEY_READ | KEY_EXECUTE | KEY_QUERY_VALUE | KEY_SET_VALUE | KEY_CREATE_SUB_KEY | KEY_ENUMERATE_SUB_KEYS | KEY_NOTIFY | KEY_CREATE_LINK(0x000F003F)
            All = 983103
        };


        #region Win32 APIs
        /// <summary>
        /// These predefined root handles use the same 0x8000000x numbering as the public ones
        /// above.
        /// </summary>
        private static UIntPtr HKEY_CLASSES_ROOT = new UIntPtr(0x80000000u);	// HKEY_CLASSES_ROOT
        private static UIntPtr HKEY_USERS = new UIntPtr(0x80000003u);	// HKEY_USERS
        private static UIntPtr HKEY_PERFORMANCE_DATA = new UIntPtr(0x80000004u);  // HKEY_PERFORMANCE_DATA
        private static UIntPtr HKEY_CURRENT_CONFIG = new UIntPtr(0x80000005u);   // HKEY_CURRENT_CONFIG
        private static UIntPtr HKEY_DYN_DATA = new UIntPtr(0x80000006u);	// HKEY_DYN_DATA

        /// <summary>
        /// Two opening imports exist: this one takes and returns UIntPtr, while OpenSubKey uses the
        /// IntPtr variant below.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "RegOpenKeyExW", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern int RegOpenKeyExW(UIntPtr hkey, string subKey, uint ulOptions, int samDesired, out UIntPtr result);

        [DllImport("advapi32.dll", EntryPoint = "RegEnumKeyW", CharSet = CharSet.Unicode)]
        public static extern int RegEnumKey(
         UIntPtr hKey, int dwIndex, StringBuilder lpName, int cchName);

        [DllImport("Advapi32.dll", EntryPoint = "RegOpenKeyEx", CharSet = CharSet.Auto)]
        public static extern int RegOpenKeyEx(IntPtr hKey, string lpSubKey, int ulOptions,
              int samDesired, out IntPtr hkResult);

        /// <summary>
        /// The value's text is written into the StringBuilder, and lpcbData is updated in place
        /// with the size the data needs.
        /// </summary>
        [DllImport("Advapi32.dll", EntryPoint = "RegQueryValueEx")]
        public static extern int RegQueryValueEx(UIntPtr hKey, string lpValueName,
        int lpReserved, out uint lpType, StringBuilder lpData, ref int lpcbData);

        /// <summary>
        /// The name and data are marshalled as ANSI strings, so lpcbData counts single-byte
        /// characters.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "RegSetValueEx", SetLastError = true)]
        public static extern int RegSetValueEx(IntPtr hKey, [MarshalAs(UnmanagedType.LPStr)] string lpValueName,
            int lpReserved, RegistryValueKind dwType, [MarshalAs(UnmanagedType.LPStr)] string lpData, int lpcbData);

        [DllImport("Advapi32.dll", EntryPoint = "RegDeleteValue")]
        public static extern Int32 RegDeleteValue(IntPtr hKey, string lpValueName);
        #endregion Win32 APIs

        // Common usage of GetXXXXValue
        public static string GetStringValue(UIntPtr hKey, string valueName)
        { // hkey, path
            int result;
            uint valueType;

            // The first read tries a 100-slot buffer and passes its capacity as the available
            // size.
            StringBuilder sb = new StringBuilder(100);
            int sbValueSize = sb.Capacity;
            result = RegQueryValueEx(hKey, valueName, 0, out valueType, sb, ref sbValueSize);
            // ERROR_MORE_DATA: sbValueSize now holds the needed size, so read again.
            if (result == 234)
            {
                sb = new StringBuilder(sbValueSize);
                result = RegQueryValueEx(hKey, valueName, 0, out valueType, sb, ref sbValueSize);
            }
            // Any other failure, such as a missing value, returns null, which keeps a failed read
            // apart from an empty string.
            if (result != 0) return null;

            return sb.ToString();
        }

        // Common usage of SetXXXXValue
        public static bool SetStringValue(UIntPtr hKey, string valueName, string value)
        { //hkey,regName,value

            bool success = false;
            IntPtr keyHandle = new IntPtr((long)hKey.ToUInt64());
            // The size is one more than the text length so that the terminating null character is
            // also stored.
            int result = RegSetValueEx(keyHandle, valueName, 0, RegistryValueKind.String, value, value.Length + 1);
            if (result == 0) success = true; ;

            return success;
        }

        // Common usage And helper function of RegOpenKeyEx
        public static RegistryKey OpenSubKey(RegistryKey baseKey, string subKeyName, bool writable, RegWow64Options options)
        {

            // A null base key, or one whose native handle is zero, gives null rather than an
            // exception.
            if (baseKey == null || GetRegistryKeyHandle(baseKey) == IntPtr.Zero) return null;

            // Worked mask: read-only gives 0x20019 | 1 | 0x100 = 0x20119 with KEY_WOW64_64KEY, and
            // writable gives 0x20006 | 1 | 0x100 = 0x20107.
            int dwMask = (int)MyBridge.RegistryRights.ReadKey;
            if (writable == true)
                dwMask = (int)MyBridge.RegistryRights.WriteKey;

            IntPtr baseKeyHandle = GetRegistryKeyHandle(baseKey); int result; IntPtr resultHandle;

            // The access mask merges the query right, the chosen rights and the WOW64 view flag.
            result = RegOpenKeyEx(baseKeyHandle, subKeyName, 0, KEY_QUERY_VALUE | dwMask | (int)options, out resultHandle);
            // A nonzero Win32 status means the open failed, for example because the subkey does
            // not exist, and the caller gets null.
            if (result != 0)
            {
                return null;
            }
            // ownsHandle is true, so the returned key takes over closing the new native handle.
            return CreateRegistryKey(resultHandle, writable, true);
        }

        // Reads the native handle held by a RegistryKey
        public static IntPtr GetRegistryKeyHandle(RegistryKey key)
        {
            Type t1 = typeof(RegistryKey);

            // This depends on RegistryKey having a non-public instance field named "hkey" that
            // holds a SafeHandle.
            FieldInfo safeHandleField = t1.GetField("hkey", BindingFlags.NonPublic | BindingFlags.Instance);
            SafeHandle safeHandle = (SafeHandle)safeHandleField.GetValue(key);
            // DangerousGetHandle returns the raw value without adding a reference, so it stays
            // valid only while the source key remains open.
            IntPtr ret = safeHandle.DangerousGetHandle();

            return ret;
        }

        /// <summary>
        /// Wraps a native registry handle in a RegistryKey
        /// </summary>
        public static RegistryKey CreateRegistryKey(IntPtr handle, bool writable, bool ownsHandle)
        {

            BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;


            Assembly asm = typeof(RegistryKey).Assembly;
            // SafeRegistryHandle is looked up by name in the assembly that defines RegistryKey.
            Type safeRegType = asm.GetType("Microsoft.Win32.SafeHandles.SafeRegistryHandle");

            // Create SafeRegistryHandle
            Type[] safeTypes = { typeof(IntPtr), typeof(bool) };
            // This is the non-public (IntPtr, bool) constructor; its bool argument decides whether
            // the wrapper releases the handle.
            ConstructorInfo safeConstructor = safeRegType.GetConstructor(flags, null, safeTypes, null);
            object safeView = safeConstructor.Invoke(new object[] { handle, ownsHandle });
            // Only the local copy is cleared here. From this point the wrapper, not this method,
            // is responsible for the handle.
            handle = IntPtr.Zero;

            // Create Registry key
            Type t1 = typeof(RegistryKey);
            Type[] regTypes = { safeRegType, typeof(bool) };
            // RegistryKey's non-public constructor takes the safe handle and a writable flag that
            // controls whether writes are allowed through the key.
            ConstructorInfo regConstructor = t1.GetConstructor(flags, null, regTypes, null);
            RegistryKey ret = (RegistryKey)regConstructor.Invoke(new object[] { safeView, writable });

            return ret;
        }
    }
}
