/*
 * Opens, reads and writes Windows registry keys through advapi32 calls, with a choice of the
 * 32-bit or 64-bit registry view. OpenSubKey takes a managed RegistryKey and gets its raw native
 * handle by reflection with GetKeyHandle. It then opens the child through RegOpenKeyEx with the
 * requested rights and view flag, and wraps the new handle back into a RegistryKey with
 * CreateRegistryKey. QueryStringValue and SetStringValue work on raw handles instead, such as the
 * predefined hive values declared at the bottom.
 */
using System;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace DrariVo.RegistryTools {
    public class RegistryNative {
        [System.Runtime.InteropServices.DllImport("advapi32", CharSet=System.Runtime.InteropServices.CharSet.Unicode, EntryPoint="RegOpenKeyExW", SetLastError=true)]
        public static extern int RegOpenKeyExW ( UIntPtr hKey,  string subKey,  uint options,  int samDesired, out UIntPtr result );
        
        
        [System.Runtime.InteropServices.DllImport("advapi32", CharSet=System.Runtime.InteropServices.CharSet.Unicode, EntryPoint="RegEnumKeyW")]
        public static extern int RegEnumKeyW ( UIntPtr hKey,  int index,  System.Text.StringBuilder name,  int nameLength );
        
        [System.Runtime.InteropServices.DllImport("advapi32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RegOpenKeyEx")]
        public static extern int RegOpenKeyEx ( IntPtr hKey,  string subKey,  int options,  int samDesired, out IntPtr result );
        
        /// <summary>
        /// No CharSet is given, so strings marshal as ANSI; dataLength goes in as the buffer size
        /// and comes back as the size written or needed.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("advapi32.dll", EntryPoint="RegQueryValueEx")]
        public static extern int RegQueryValueEx ( UIntPtr hKey,  string valueName,  int reserved, out uint type,  System.Text.StringBuilder data, ref int dataLength );
        
        /// <summary>
        /// Name and data are both marshalled as ANSI byte strings, so dataLength is a byte count
        /// that includes the terminating null.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("advapi32.dll", EntryPoint="RegSetValueEx", SetLastError=true)]
        public static extern int RegSetValueEx ( IntPtr hKey, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string valueName,  int reserved,  Microsoft.Win32.RegistryValueKind type, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string data,  int dataLength );
        
        
        [System.Runtime.InteropServices.DllImport("advapi32.dll", EntryPoint="RegDeleteValue")]
        public static extern int RegDeleteValue ( IntPtr hKey,  string valueName );
        
        
        /// <summary>
        /// Reads into a 100-character buffer. The status code and the value type written to num are
        /// not checked, so whatever text the buffer holds after the call is returned.
        /// </summary>
        public static string QueryStringValue( UIntPtr hKey, string valueName ) {
            string str;
            uint num;
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(100);
            int capacity = stringBuilder.Capacity;
            RegistryNative.RegQueryValueEx(hKey, valueName, 0, out num, stringBuilder, ref capacity);
            str = stringBuilder.ToString();
            return str;
        }
        

        /// <summary>
        /// Writes value as a string value and returns true only when RegSetValueEx returns 0. The
        /// length is the character count plus one for the terminating null: for "abc" it is 4, the
        /// four ANSI bytes sent. The handle goes through its 64-bit value because this import takes
        /// an IntPtr.
        /// </summary>
        public static bool SetStringValue( System.UIntPtr hKey, string valueName, string value ) {
            bool flag = false;
            System.IntPtr intPtrl = new System.IntPtr((long)hKey.ToUInt64());
            if (RegistryNative.RegSetValueEx(intPtrl, valueName, 0, Microsoft.Win32.RegistryValueKind.String, value, value.Length + 1) == 0) {
                flag = true;
            }
            bool flag1 = flag;
            return flag1;
        }
        

        /// <summary>
        /// Returns null when parentKey is null, when its native handle is zero, or when
        /// RegOpenKeyEx returns non-zero. Otherwise it returns a new RegistryKey that owns the
        /// opened handle, and the caller must dispose it.
        /// </summary>
        public static RegistryKey OpenSubKey( RegistryKey parentKey, string subKeyName, bool writable, RegistryNative.RegWow64Options options ) {
            RegistryKey registryKey;
            RegistryKey registryKey1;
            RegistryKey registryKey2;
            RegistryKey registryKey3;
            if (parentKey != null) {
                registryKey1 = parentKey;
                registryKey = registryKey1;
            } else {
                registryKey = null;
            }
            RegistryKey registryKey4 = registryKey;
            if (registryKey4 == null) {
                registryKey2 = null;
            } else {
                if (RegistryNative.GetKeyHandle(registryKey4) == IntPtr.Zero) {
                    registryKey2 = null;
                } else {
                    // The mask ORs query rights, read or write rights and the view flag. For a
                    // read with the 64-bit view, 131097 already contains KeyQueryValue (1), so
                    // 131097 | 1 | 256 = 131353. For a write with the same view, 131078 | 1 | 256
                    // = 131335.
                    int num = (int)RegistryNative.RegistryRights.ReadKey;
                    if (writable) {
                        num = (int)RegistryNative.RegistryRights.WriteKey;
                    }
                    IntPtr subKeyHandle;
                    int num1 = RegistryNative.RegOpenKeyEx(RegistryNative.GetKeyHandle(registryKey4), subKeyName, 0x0, RegistryNative.KeyQueryValue | num | (int)options, out subKeyHandle);
                    if (num1 != 0) {
                        registryKey2 = null;
                    } else {
                        RegistryKey registryKey5 = RegistryNative.CreateRegistryKey(subKeyHandle, writable, true);
                        registryKey2 = registryKey5;
                    }
                }
            }
            RegistryKey registryKey6 = registryKey2;
            registryKey3 = registryKey6;
            return registryKey3;
        }
        

        /// <summary>
        /// Reads the non-public hkey field of RegistryKey. DangerousGetHandle adds no reference, so
        /// the raw handle is valid only while key stays open. If the field is not found, GetField
        /// returns null and the next lines throw.
        /// </summary>
        public static IntPtr GetKeyHandle( RegistryKey key ) {
            Type type = typeof(RegistryKey);
            FieldInfo field = type.GetField("hkey", BindingFlags.Instance | BindingFlags.NonPublic);
            SafeHandle value = (SafeHandle)field.GetValue(key);
            IntPtr intPtr = value.DangerousGetHandle();
            IntPtr intPtr1 = intPtr;
            return intPtr1;
        }
        

        /// <summary>
        /// Wraps a native handle by invoking two non-public constructors:
        /// SafeRegistryHandle(IntPtr, bool), found in the assembly holding
        /// SafeHandleZeroOrMinusOneIsInvalid, then RegistryKey(SafeRegistryHandle, bool). With
        /// ownsHandle true the safe handle closes the native handle when released.
        /// </summary>
        public static RegistryKey CreateRegistryKey( IntPtr handle, bool writable, bool ownsHandle ) {
            BindingFlags bindingFlag = BindingFlags.Instance | BindingFlags.NonPublic;
            Assembly assembly = typeof(SafeHandleZeroOrMinusOneIsInvalid).Assembly;
            Type type = assembly.GetType("Microsoft.Win32.SafeHandles.SafeRegistryHandle");
            Type[] typeArray = new Type[] { typeof(IntPtr), typeof(bool) };
            ConstructorInfo constructor = type.GetConstructor(bindingFlag, null, typeArray, null);
            object obj = constructor.Invoke(new object[] { handle, ownsHandle });
            Type type1 = typeof(RegistryKey);
            Type[] typeArray1 = new Type[] { type, typeof(bool) };
            ConstructorInfo constructorInfo = type1.GetConstructor(bindingFlag, null, typeArray1, null);
            RegistryKey registryKey = (RegistryKey)constructorInfo.Invoke(new object[] { obj, writable });
            RegistryKey registryKey1 = registryKey;
            return registryKey1;
        }
        

        /// <summary>
        /// Predefined hive handles: 2147483649 is 0x80000001 (HKEY_CURRENT_USER) and 2147483650 is
        /// 0x80000002 (HKEY_LOCAL_MACHINE), passed directly as hKey to the UIntPtr imports.
        /// </summary>
        public static UIntPtr HKeyCurrentUser = (UIntPtr)2147483649u;
        public static UIntPtr HKeyLocalMachine = (UIntPtr)2147483650u;
        public static int KeyQueryValue = 1;
        public static int KeyRead = 131097;
        public static int KeySetValue = 2;
        public static int KeyCreateSubKey = 4;
        public static int KeyEnumerateSubKeys = 8;
        /// <summary>
        /// View flags for the access mask: 256 selects the 64-bit view and 512 the 32-bit view, the
        /// same values as RegWow64Options.
        /// </summary>
        public static int KeyWow64_64Key = 256;
        public static int KeyWow64_32Key = 512;
        private static UIntPtr HKeyClassesRoot = new UIntPtr(0x80000000u);
        private static UIntPtr HKeyUsers = new UIntPtr(0x80000003u);
        private static UIntPtr HKeyPerformanceData = new UIntPtr(0x80000004u);
        private static UIntPtr HKeyCurrentConfig = new UIntPtr(0x80000005u);
        private static UIntPtr HKeyDynData = new UIntPtr(0x80000006u);
        /// <summary>
        /// Access masks chosen by OpenSubKey: 131097 is KEY_READ, 131078 is KEY_WRITE and 983103 is
        /// KEY_ALL_ACCESS.
        /// </summary>
        public enum RegistryRights {
            ReadKey = 131097,
            WriteKey = 131078,
            All = 983103
        }
        public enum RegWow64Options {
            None = 0,
            KEY_WOW64_64KEY = 256,
            KEY_WOW64_32KEY = 512
        }
    }
}
