using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Security.Principal;
using System.Security.AccessControl;

namespace DrariVo.Windows
{
    public class RegKey
    {
        // Predefined root keys used directly by this class
        public static nuint HKEY_CURRENT_USER = (nuint)0x80000001;
        public static nuint HKEY_LOCAL_MACHINE = (nuint)0x80000002;

        // class variables
        public static int KEY_QUERY_VALUE = 0x00000001;          //Query key open option
        /// <summary>
        /// KEY_READ (0x20019) already includes the KEY_QUERY_VALUE bit (0x1) and
        /// KEY_ENUMERATE_SUB_KEYS (0x8), so ORing them in changes nothing. For example, 0x20019 |
        /// 0x1 | 0x200 = 0x20219.
        /// </summary>
        public static int KEY_READ = 0x20019;             // read-only (for enumerating key container and values) 
        public static int KEY_SET_VALUE = 0x00000002;       //Set values
        public static int KEY_CREATE_SUB_KEY = 0x00000004;     //Create subkeys
        public static int KEY_ENUMERATE_SUB_KEYS = 0x00000008;         //Enumerate subkeys
        public static int KEY_WOW64_64KEY = 0x00000100;     //64-bit
        public static int KEY_WOW64_32KEY = 0x00000200;     //32-bit

        public enum RegistryRights
        {
            /// <summary>
            /// ReadKey is 0x20019, the same as KEY_READ. WriteKey is 0x20006, which is
            /// KEY_SET_VALUE (0x2) plus KEY_CREATE_SUB_KEY (0x4) plus the 0x20000 base.
            /// </summary>
            ReadKey = 131097,  
            WriteKey = 131078    
        }

        public enum RegWow64Options
        {
            None = 0,
            /// <summary>
            /// These match the KEY_WOW64_* constants above, so an option can be ORed straight into
            /// an access mask.
            /// </summary>
            KEY_WOW64_64KEY = 0x0100,
            KEY_WOW64_32KEY = 0x0200,
        }

        //For HKEY constants see https://msdn.microsoft.com/en-us/library/windows/desktop/ms724881(v=vs.85).aspx
        private static nuint HKEY_CLASSES_ROOT = new UIntPtr(unchecked((uint)0x80000000));
        /// <summary>
        /// Shared across calls; each RegValueGet overwrites it with the handle it opened.
        /// </summary>
        nuint subKeyHandle;   // placeholder for subkey return value
        static nuint HKEY_USERS = new UIntPtr(unchecked((uint)0x80000003));
        static nuint HKEY_PERFORMANCE_DATA = new UIntPtr(unchecked((uint)0x80000004));
        static nuint HKEY_CURRENT_CONFIG = new UIntPtr(unchecked((uint)0x80000005));
        static nuint HKEY_DYN_DATA = new UIntPtr(unchecked((uint)0x80000006));

        //-----------------------------------------
        // PInvoke calls in Advapi32.Dll
        //-----------------------------------------

        // Open the key referenced by the HKEY param with perms specified in the
        // sam param; return possible new HKEY in the Int32 pointed at by the Result

        [DllImport("advapi32.dll", EntryPoint = "RegOpenKeyExW", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int RegOpenKeyExW(nuint hKey, string subKey,
                                            uint options, int samDesired,
                                            out nuint result);


        // return the indexed subkey name as string in StringBuilder param
        [DllImport("advapi32.dll", EntryPoint = "RegEnumKeyW", CharSet = CharSet.Unicode)]
        public static extern int RegEnumKeyW(nuint hKey, int index,
                                            StringBuilder name, int nameLength);

        // close a key handle opened by RegOpenKeyExW
        [DllImport("advapi32.dll")]
        private static extern int RegCloseKey(nuint hKey);


        // gets a REG_SZ value from a key and puts it in StringBuilder param
        // also returns type of value as an unsigned int
        [DllImport("advapi32.dll", EntryPoint = "RegQueryValueEx")]
        public static extern int RegQueryValueEx(nuint hKey, string valueName,
                                            int reserved,
                                            out uint type,
                                            StringBuilder data,
                                            ref int dataLength
                    );

        // Open the key referenced by the HKEY param with perms specified in the
        // sam param; return possible new HKEY in the pointer-sized handle pointed at by the Result
        [DllImport("advapi32.dll", EntryPoint = "RegOpenKeyEx", CharSet = CharSet.Auto)]
        public static extern int RegOpenKeyEx(nint hKey, string subKey,
                                                  int options, int samDesired, out nint result);

        /// <summary>
        /// The match is case-sensitive. Any unrecognised or differently cased hive name falls back
        /// to HKEY_LOCAL_MACHINE.
        /// </summary>
        nuint GetHKey(string hiveName)
        {
            switch (hiveName)
            {
            case "HKEY_CLASSES_ROOT":
                return HKEY_CLASSES_ROOT;

            case "HKEY_CURRENT_USER":
                return HKEY_CURRENT_USER;

            case "HKEY_LOCAL_MACHINE":
                return HKEY_LOCAL_MACHINE;

            case "HKEY_USERS":
                return HKEY_USERS;

            case "HKEY_PERFORMANCE_DATA":
                return HKEY_PERFORMANCE_DATA;

            case "HKEY_CURRENT_CONFIG":
                return HKEY_CURRENT_CONFIG;

            case "HKEY_DYN_DATA":
                return HKEY_DYN_DATA;
            }
            return HKEY_LOCAL_MACHINE;
        }//GetHKEY

        // retRegValue:
        //      Returns the specific value of the registry item
        // Params: 
        //      regKeyPath - where to look for the value
        //      name - name of the value to look for
        //      key32_64 - read the 32-bit (32) or the 64-bit (any other value) registry view
        public string RegValueGet(string regKeyPath, string name, int key32_64)
        {
            // regKeyPath must hold a hive name and at least one backslash.
            // "HKEY_CURRENT_USER\Software\X" gives hive "HKEY_CURRENT_USER" and path "Software\X".
            // Without a backslash, Remove throws ArgumentOutOfRangeException.
            string HiveName = regKeyPath.Split('\\')[0];
            string Path = regKeyPath.Remove(0, HiveName.Length + 1);

            int ErrorCode;
            if (key32_64 == 32)
                ErrorCode = KEY_WOW64_32KEY; //32-bit view
            else
                ErrorCode = KEY_WOW64_64KEY; //64-bit view

            //Note that KEY_WOW64_32KEY = "0x0200"
            ErrorCode = RegOpenKeyExW(GetHKey(HiveName), Path, 0,
                                         KEY_READ | KEY_QUERY_VALUE | ErrorCode,
                                                       out subKeyHandle);

            if (ErrorCode == 0)   // if RegOpenKeyExW returns Zero (successful) read REG VALUE"
            {
                string value = RegValueGetFromHandle(subKeyHandle, name);
                RegCloseKey(subKeyHandle);
                return value;
            }
            else
            {
                // Null means the key could not be opened in the chosen view, or the value is
                // missing or not a string; it does not mean the value is empty.
                return null;
            }
        }


        //return handle to registry key
        public nuint GetRegistryKeyHandle(string regKeyPath)
        {
            if (string.IsNullOrEmpty(regKeyPath))
                throw new ArgumentNullException("regKeyPath", "GetRegistryKeyHandle: regKeyPath is null or empty.");

            //Try out 64-bit option first;
            is64Bit = true;
            int ErrorCode;
            nuint RegKeyHandle;
            // regKeyPath is relative to HKEY_CURRENT_USER and must not carry a hive prefix.
            ErrorCode = RegOpenKeyExW(HKEY_CURRENT_USER, regKeyPath,
                                         0, KEY_READ | KEY_QUERY_VALUE | KEY_WOW64_64KEY,
                                         out RegKeyHandle);

            // The 64-bit view is tried first; is64Bit records which view succeeded.
            if (ErrorCode != 0)
            {
                is64Bit = false;
                ErrorCode = RegOpenKeyExW(HKEY_CURRENT_USER, regKeyPath,
                                             0, KEY_READ | KEY_QUERY_VALUE | KEY_WOW64_32KEY,
                                             out RegKeyHandle);
                // Failing in both views throws instead of returning a zero handle.
                if (ErrorCode != 0)
                    throw new ApplicationException(string.Format("GetRegistryKeyHandle: Could not find regstrykey [{0}\\{1}]", Microsoft.Win32.Registry.LocalMachine, regKeyPath));
            }
            return (RegKeyHandle);
        }//GetRegistryKeyHandle

        public string RegValueGetFromHandle(nuint hKey, string name)
        {
            StringBuilder sb = new StringBuilder(100);
            // The buffer holds 100 characters.
            int sbCapacity = sb.Capacity;
            uint uType;
            Int32 rResult;

            //add string to  StringBuilder
            rResult = RegQueryValueEx(hKey, name, 0, out uType, sb, ref sbCapacity);
            if (rResult == 234)   // ERROR_MORE_DATA: grow the buffer to the reported size and read again
            {
                sb.EnsureCapacity(sbCapacity + 1);
                sbCapacity = sb.Capacity;
                rResult = RegQueryValueEx(hKey, name, 0, out uType, sb, ref sbCapacity);
            }

            if (rResult != 0 || (uType != 1 && uType != 2))   // REG_SZ or REG_EXPAND_SZ only
                return null;
            return sb.ToString();
        }

        /// <summary>
        /// Maps each subkey name to its default value. A value is null where that subkey cannot be
        /// reopened or has no string default value.
        /// </summary>
        public Dictionary<string, string> GetSubKeyDefaultValues(string regKeyPath)
        {
            Dictionary<string, string> MyDictionary = new Dictionary<string, string>(); //(1)

            // This call must come first, because it sets is64Bit, which the loop uses.
            nuint hKey = GetRegistryKeyHandle(regKeyPath);

            // The full capacity of 2048 characters is passed as the maximum name length.
            StringBuilder sb = new StringBuilder(2048);
            int result;
            int iCtr = 0;

            while ((result = RegEnumKeyW(hKey,  // open reg key
                iCtr,    // subkey index
                sb, sb.Capacity)) == 0)   // get subkey name into StringBuilder
            {
                // The empty value name reads the subkey's default value, in the same registry view
                // in which the parent was found.
                MyDictionary.Add(sb.ToString(), RegValueGet("HKEY_CURRENT_USER\\" + regKeyPath + "\\" + sb.ToString(), "", is64Bit?64:32));
                System.Console.WriteLine(sb.ToString());
                // Clearing Length keeps the 2048-character capacity for the next index.
                sb.Length = 0;  // reset StringBuilder
                iCtr++;         // increment sub-key index
            }

            RegCloseKey(hKey);

            // after RegEnumKeyW fails, check to see if normal breakout
            // 259 means at end of subkeys
            if (result != 259)
                throw new ApplicationException("This RegEnumKeyW result is unknown");

            return (MyDictionary); //(5)
        }

        //https://msdn.microsoft.com/en-us/library/microsoft.win32.registrykey.aspx
        public static Microsoft.Win32.RegistryKey OpenSubKey(Microsoft.Win32.RegistryKey parentKey, string regKeyPath, bool writable, RegKey.RegWow64Options options)
        {
          // Returns null rather than throwing when there is no usable parent.
          if (parentKey == null || GetNativeHandle(parentKey) == IntPtr.Zero)
          {
            return null;
          }

          // 131097 is 0x20019, the same mask as RegistryRights.ReadKey.
          uint num = 131097u;
          if (writable)
          {
            num = 131078u;
          }

          nuint hKey;
          // Reading in the 64-bit view gives 0x1 | 0x20019 | 0x100 = 0x20119.
          int num2 = RegOpenKeyExW(unchecked((nuint)(nint)GetNativeHandle(parentKey)), regKeyPath, 0, KEY_QUERY_VALUE | (int) num | (int) options, out hKey);
          if (num2 != 0)
          {
            return null;
          }

          // With ownsHandle true, disposing the returned key closes the native handle.
          Microsoft.Win32.RegistryKey registryKey = PointerToRegistryKey(unchecked((IntPtr)(nint)hKey), writable, true);
          return registryKey;
        }

        /// <summary>
        /// Reads the non-public "hkey" field by reflection. DangerousGetHandle adds no reference,
        /// so the value is valid only while registryKey stays open.
        /// </summary>
        public static IntPtr GetNativeHandle(Microsoft.Win32.RegistryKey registryKey)
        {
            Type type = typeof(Microsoft.Win32.RegistryKey);
            FieldInfo field = type.GetField("hkey", BindingFlags.Instance | BindingFlags.NonPublic);
            SafeHandle safeHandleZeroOrMinusOneIsInvalid = (SafeHandle)field.GetValue(registryKey);
            IntPtr value = safeHandleZeroOrMinusOneIsInvalid.DangerousGetHandle();
            return value;
        }

        /// <summary>
        /// Builds the handle wrapper and then the RegistryKey through constructors found by
        /// reflection. If a lookup returns null, the Invoke call throws.
        /// </summary>
        public static Microsoft.Win32.RegistryKey PointerToRegistryKey(IntPtr hKey, bool writable, bool ownsHandle)
        {
            Type type = typeof(Microsoft.Win32.SafeHandles.SafeHandleZeroOrMinusOneIsInvalid);
            Type type2 = type.Assembly.GetType("Microsoft.Win32.SafeHandles.SafeRegistryHandle");
            Type[] array = new Type[2]
            {
            typeof(IntPtr),
            typeof(bool)
            };
            ConstructorInfo constructor = type2.GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null, array, null);

            object value = constructor.Invoke(new object[2]
        {
        hKey,
        ownsHandle
        });

            Type type3 = typeof(Microsoft.Win32.RegistryKey);
            array = new Type[2]
            {
            type2,
            typeof(bool)
            };
            ConstructorInfo constructor2 = type3.GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null, array, null);
            object obj = constructor2.Invoke(new object[2]
            {
            value,
            writable
            });
            return (Microsoft.Win32.RegistryKey)obj;
        }

        /// <summary>
        /// Set by GetRegistryKeyHandle and read by GetSubKeyDefaultValues.
        /// </summary>
        private bool is64Bit = false;
    }
}
