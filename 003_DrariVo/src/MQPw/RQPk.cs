using System;
using System.Runtime.InteropServices;

namespace MQPw
{
  internal class RQPk
  {
    /// <summary>
    /// Field order, types and the fixed 260 and 80 character sizes must stay as they are, because
    /// the native call fills this struct by layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    private struct ShFileInfo
    {
      public IntPtr hIcon;
      public int iIcon;
      public uint dwAttributes;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
      public string szDisplayName;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
      public string szTypeName;

      /// <summary>
      /// A struct constructor must assign every field. The parameter only selects this overload and
      /// its value is never read.
      /// </summary>
      public ShFileInfo(bool clear)
      {
        IEJ6.jEJB.PE0K();
        this.hIcon = IntPtr.Zero;
        this.iIcon = 0;
        this.dwAttributes = 0U;
        this.szDisplayName = "";
        this.szTypeName = "";
      }
    }

    [DllImport("shell32.dll", EntryPoint = "SHGetFileInfo", CharSet = CharSet.Unicode)]
    private static extern IntPtr SHGetFileInfo(
      string pszPath,
      int dwFileAttributes,
      ref RQPk.ShFileInfo psfi,
      uint cbFileInfo,
      int uFlags);

    public static string tQPj(string path)
    {
      RQPk.ShFileInfo info = new RQPk.ShFileInfo(true);
      // A zero return means the lookup failed. In that case the fallback text is returned instead
      // of the unfilled type name.
      return RQPk.SHGetFileInfo(path, 128, ref info, (uint) Marshal.SizeOf<RQPk.ShFileInfo>(info), 1024) != IntPtr.Zero ? info.szTypeName : hECL.BECh.EECs(~-939776427 ^ 939785728);
    }
  }
}
