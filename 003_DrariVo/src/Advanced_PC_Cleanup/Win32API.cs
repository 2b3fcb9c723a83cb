/*
 * Declares kernel32, shell32 and Shlwapi calls with the structures and flags they need. Managed
 * helpers convert between DateTime and FILETIME through SystemTime and canonicalize URLs. The
 * nested Comparer orders STATURL history entries by last-visit time through CompareFileTime.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using MyReusableModules.MyOwnReusableModules;

namespace Advanced_PC_Cleanup
{
    internal class Win32API
    {
        [DllImport("kernel32.dll", EntryPoint = "CompareFileTime")]
        public static extern int apiCompareFileTime(ref System.Runtime.InteropServices.ComTypes.FILETIME lpFileTime1, ref System.Runtime.InteropServices.ComTypes.FILETIME lpFileTime2);

        [DllImport("kernel32.dll", EntryPoint = "FileTimeToSystemTime", CharSet = CharSet.Auto)]
        public static extern bool FileTimeToSystemTime(ref System.Runtime.InteropServices.ComTypes.FILETIME lpFileTime, ref SystemTime lpSystemTime);

        [DllImport("shell32.dll", EntryPoint = "SHGetFileInfo")]
        public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);

        [DllImport("kernel32.dll", EntryPoint = "SystemTimeToFileTime", CharSet = CharSet.Auto)]
        public static extern bool SystemTimeToFileTime(ref SystemTime lpSystemTime, ref System.Runtime.InteropServices.ComTypes.FILETIME lpFileTime);

        [DllImport("Shlwapi.dll", ExactSpelling = true, SetLastError = true, CharSet = CharSet.Ansi, EntryPoint = "UrlCanonicalizeA")]
        public static extern int UrlCanonicalize([MarshalAs(UnmanagedType.VBByRefStr)]
        ref string pszUrl, StringBuilder pszCanonicalized, ref int pcchCanonicalized, shlwapi_URL dwFlags);

        /// <summary>
        /// Canonicalizes into a 260-character buffer. A nonzero result is taken to mean the buffer
        /// was too short, so the returned length becomes the new capacity and the call is repeated
        /// once. The second call's result is not checked, and the buffer's contents are returned
        /// either way.
        /// </summary>
        public static string UrlCanonicalize(string pszUrl, shlwapi_URL dwFlags)
        {
            StringBuilder sb = new StringBuilder(260);
            int capacity = sb.Capacity;
            if (UrlCanonicalize(ref pszUrl, sb, ref capacity, dwFlags) != 0)
            {
                sb.Capacity = capacity;
                UrlCanonicalize(ref pszUrl, sb, ref capacity, dwFlags);
            }
            string strpszUrlCanonicalized = sb.ToString();
            return strpszUrlCanonicalized;
        }

        /// <summary>
        /// Copies the date parts field by field without converting the DateTime's kind, so local
        /// and UTC values are treated alike, and DayOfWeek stays zero. If SystemTimeToFileTime
        /// fails, its result is ignored and a zero FILETIME is returned.
        /// </summary>
        public static System.Runtime.InteropServices.ComTypes.FILETIME DateTimeToFileTime(DateTime dateTime)
        {
            System.Runtime.InteropServices.ComTypes.FILETIME fileTime = new System.Runtime.InteropServices.ComTypes.FILETIME();
            SystemTime systemTime = new SystemTime();
            systemTime.Year = (short)dateTime.Year;
            systemTime.Month = (short)dateTime.Month;
            systemTime.Day = (short)dateTime.Day;
            systemTime.Hour = (short)dateTime.Hour;
            systemTime.Minute = (short)dateTime.Minute;
            systemTime.Second = (short)dateTime.Second;
            systemTime.Millisecond = (short)dateTime.Millisecond;
            SystemTimeToFileTime(ref systemTime, ref fileTime);
            return fileTime;
        }

        /// <summary>
        /// If the conversion fails, the SystemTime stays all zero, and building a DateTime with
        /// year, month and day 0 throws ArgumentOutOfRangeException.
        /// </summary>
        public static DateTime FileTimeToDateTime(System.Runtime.InteropServices.ComTypes.FILETIME fileTime)
        {
            SystemTime systemTime = new SystemTime();
            FileTimeToSystemTime(ref fileTime, ref systemTime);
            DateTime dateTime = new DateTime(systemTime.Year, systemTime.Month, systemTime.Day, systemTime.Hour, systemTime.Minute, systemTime.Second, systemTime.Millisecond);
            return dateTime;
        }

        /// <summary>
        /// Non-generic comparer for sorting STATURL entries. Each element must be a boxed STATURL,
        /// or the cast throws InvalidCastException.
        /// </summary>
        public class Comparer : System.Collections.IComparer
        {
            [DllImport("kernel32.dll", EntryPoint = "CompareFileTime")]
            public static extern int CompareFileTime([In] ref System.Runtime.InteropServices.ComTypes.FILETIME lpFileTime1, [In] ref System.Runtime.InteropServices.ComTypes.FILETIME lpFileTime2);

            public int Compare(Object x, Object y)
            {
                STATURL entry1 = (STATURL)x;
                STATURL entry2 = (STATURL)y;
                // CompareFileTime returns -1, 0 or 1, so the earlier visit sorts first.
                return CompareFileTime(ref entry1.ftLastVisited, ref entry2.ftLastVisited);
            }

            public static System.Collections.IComparer Default()
            {
                System.Collections.IComparer comparer = new Comparer();
                return comparer;
            }
        }

        /// <summary>
        /// Field order and the fixed lengths of 260 and 80 characters must match the native
        /// structure, since SHGetFileInfo fills it in place and cbSizeFileInfo must give its
        /// marshaled size.
        /// </summary>
        public struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        [Flags()]
        public enum shlwapi_URL : uint
        {
            URL_ESCAPE_UNSAFE = 0x20000000,
            URL_UNESCAPE = 0x10000000,
            URL_ESCAPE_PERCENT = 0x00001000,
            URL_ESCAPE_SPACES_ONLY = 0x04000000,
            URL_DONT_SIMPLIFY = 0x08000000,
            URL_PLUGGABLE_PROTOCOL = 0x40000000
        }

        /// <summary>
        /// Sequential layout keeps the fields in the order of the Win32 SYSTEMTIME: eight 16-bit
        /// fields with DayOfWeek third. Reordering them would shift every value the API reads or
        /// writes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SystemTime
        {
            public short Year;
            public short Month;
            public short DayOfWeek;
            public short Day;
            public short Hour;
            public short Minute;
            public short Second;
            public short Millisecond;
        }
    }
}
