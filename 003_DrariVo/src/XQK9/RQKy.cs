/*
 * Reads the last write time of a registry key given as a path: a root name, a backslash, then the
 * subkey. tQK5 calls ReadKeyInfo, which splits the path, picks a predefined root handle, opens the
 * subkey and stores every RegQueryInfoKey result in static fields. tQK5 then converts the stored
 * FILETIME to a local DateTime.
 */
using hECL;
using IEJ6;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace XQK9
{
  public class RQKy
  {
    private static UIntPtr hiveHandle;
    private static UIntPtr keyHandle;
    private static StringBuilder className;
    private static uint classNameLength;
    private static uint subKeyCount;
    private static uint maxSubKeyLength;
    private static uint maxClassLength;
    private static uint valueCount;
    private static uint maxValueNameLength;
    private static uint maxValueLength;
    private static uint securityDescriptorLength;
    private static long lastWriteTime;

    static RQKy()
    {
      BECh.uEC7();
      jEJB.PE0K();
      // 2147483650 is 0x80000002, the Win32 HKEY_LOCAL_MACHINE handle. It is the root used when a
      // path's first segment matches none of the names in ReadKeyInfo and no earlier call has
      // changed hiveHandle.
      RQKy.hiveHandle = (UIntPtr) 2147483650u;
    }

    public RQKy()
    {
      jEJB.PE0K();
    }

    /// <summary>
    /// Returns 0 on success. samDesired is passed as 1, which is KEY_QUERY_VALUE.
    /// </summary>
    [DllImport("advapi32.dll", EntryPoint = "RegOpenKeyEx", SetLastError = true)]
    private static extern int RegOpenKeyEx(
      UIntPtr hKey,
      string subKey,
      uint options,
      int samDesired,
      out UIntPtr result);

    [DllImport("advapi32.dll", EntryPoint = "RegQueryInfoKey")]
    private static extern int RegQueryInfoKey(
      UIntPtr hKey,
      StringBuilder classBuffer,
      ref uint classLength,
      IntPtr reserved,
      out uint subKeys,
      out uint maxSubKeyLen,
      out uint maxClassLen,
      out uint values,
      out uint maxValueNameLen,
      out uint maxValueLen,
      out uint securityDescriptor,
      out long lastWrite);

    private static void ReadKeyInfo(string keyPath)
    {
      // A split count of 2 keeps any later backslashes inside the subkey part. A path with no
      // backslash has no parts[1], so the open call throws IndexOutOfRangeException.
      string[] parts = keyPath.Split(new char[1] {
        '\\'
      }, 2);
      // Each root accepts two names, compared case-insensitively. The values are the Win32
      // predefined keys 0x80000002, 0x80000001, 0x80000000, 0x80000003 and 0x80000005 (local
      // machine, current user, classes root, users, current config). An unmatched name leaves
      // hiveHandle as the previous call set it.
      if (string.Equals(parts[0], BECh.EECs(1426010200 << 2 ^ 1409045352), StringComparison.OrdinalIgnoreCase) || string.Equals(parts[0], BECh.EECs(66614342 ^ 66723226), StringComparison.OrdinalIgnoreCase))
        RQKy.hiveHandle = (UIntPtr) 2147483650u;
      else if (string.Equals(parts[0], BECh.EECs(~-1002102642 ^ 1001961705), StringComparison.OrdinalIgnoreCase) || string.Equals(parts[0], BECh.EECs(-1478573388 ^ -1478710428), StringComparison.OrdinalIgnoreCase))
        RQKy.hiveHandle = (UIntPtr) 2147483649u;
      else if (string.Equals(parts[0], BECh.EECs(unchecked (-(1064581710)) ^ -1064721692), StringComparison.OrdinalIgnoreCase) || string.Equals(parts[0], BECh.EECs(~1635110988 ^ -1635236233), StringComparison.OrdinalIgnoreCase))
        RQKy.hiveHandle = (UIntPtr) 2147483648u;
      else if (string.Equals(parts[0], BECh.EECs(1152919668 ^ 1152945970), StringComparison.OrdinalIgnoreCase) || string.Equals(parts[0], BECh.EECs(-1916858157 ^ 1550256586 ^ -774134871), StringComparison.OrdinalIgnoreCase))
        RQKy.hiveHandle = (UIntPtr) 2147483651u;
      else if (string.Equals(parts[0], BECh.EECs(unchecked (-143771532 + -1136448815) ^ -1280111683), StringComparison.OrdinalIgnoreCase) || string.Equals(parts[0], BECh.EECs(unchecked (-(-2113799743)) ^ 2113780869), StringComparison.OrdinalIgnoreCase))
        RQKy.hiveHandle = (UIntPtr) 2147483653u;
      // A capacity of 255 gives a class length of 256 passed to RegQueryInfoKey.
      RQKy.className = new StringBuilder((int) byte.MaxValue);
      RQKy.classNameLength = (uint) (RQKy.className.Capacity + 1);
      // The handle and every query result are static fields, so all callers share them, and each
      // call overwrites them.
      // A failed open or query leaves lastWriteTime at 0 (1601), not the time of an earlier key;
      // a throw here would drop the program from its caller's uninstall list.
      RQKy.lastWriteTime = 0;
      int status = RQKy.RegOpenKeyEx(RQKy.hiveHandle, parts[1], 0U, 1, out RQKy.keyHandle);
      // The query runs only if the open succeeded, so status holds the first nonzero error code.
      if (status == 0)
        status = RQKy.RegQueryInfoKey(RQKy.keyHandle, RQKy.className, ref RQKy.classNameLength, IntPtr.Zero, out RQKy.subKeyCount, out RQKy.maxSubKeyLength, out RQKy.maxClassLength, out RQKy.valueCount, out RQKy.maxValueNameLength, out RQKy.maxValueLength, out RQKy.securityDescriptorLength, out RQKy.lastWriteTime);
      if (status != 0)
        RQKy.lastWriteTime = 0;
      parts = (string[]) null;
      RQKy.className = (StringBuilder) null;
    }

    public static DateTime tQK5(string a)
    {
      RQKy.ReadKeyInfo(a);
      // FromFileTime reads the value as UTC 100-nanosecond ticks since 1601 and returns local
      // time. For example, 0 becomes midnight on 1 January 1601 UTC, shifted into the local zone.
      DateTime fromFileTime = DateTime.FromFileTime(RQKy.lastWriteTime);
      return fromFileTime;
    }
  }
}
