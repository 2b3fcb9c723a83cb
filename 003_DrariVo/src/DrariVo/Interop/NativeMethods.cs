/*
 * Declares Win32 imports for file times, shell file info and URL canonicalization, with the
 * matching structs and a flags enum. The static helpers convert between DateTime and FILETIME
 * through SYSTEMTIME, and retry URL canonicalization with a larger buffer. FileTimeComparer sorts
 * items of type ePr0.ePrM by their DPr6 FILETIME.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using FILETIME = System.Runtime.InteropServices.ComTypes.FILETIME;
using System.Text;

namespace DrariVo.Interop
{
	internal class NativeMethods
	{
		[DllImport("kernel32.dll", EntryPoint = "CompareFileTime")]
		public static extern int CompareFileTime(ref FILETIME fileTime1, ref FILETIME fileTime2);

		[DllImport("kernel32.dll", EntryPoint = "FileTimeToSystemTime", CharSet = CharSet.Auto)]
		public static extern bool FileTimeToSystemTime(ref FILETIME fileTime, ref NativeMethods.SYSTEMTIME systemTime);

		[DllImport("shell32.dll", EntryPoint = "SHGetFileInfo")]
		public static extern IntPtr SHGetFileInfo(string path, uint fileAttributes, ref NativeMethods.SHFILEINFO fileInfo, uint fileInfoSize, uint flags);

		[DllImport("kernel32.dll", EntryPoint = "SystemTimeToFileTime", CharSet = CharSet.Auto)]
		public static extern bool SystemTimeToFileTime(ref NativeMethods.SYSTEMTIME systemTime, ref FILETIME fileTime);

		/// <summary>
		/// The ANSI entry point is bound explicitly, and VBByRefStr passes the string as a
		/// modifiable ANSI buffer.
		/// </summary>
		[DllImport("Shlwapi.dll", CharSet = CharSet.Ansi, EntryPoint = "UrlCanonicalizeA", ExactSpelling = true, SetLastError = true)]
		public static extern int UrlCanonicalize([MarshalAs(UnmanagedType.VBByRefStr)] ref string url, StringBuilder canonicalized, ref int length, NativeMethods.shlwapi_URL flags);

		/// <summary>
		/// Tries first with a 260-character buffer. If the call returns a nonzero HRESULT, num
		/// holds the size the API asked for, so the capacity is grown and the call repeated once.
		/// </summary>
		public static string CanonicalizeUrl(string url, NativeMethods.shlwapi_URL flags)
		{
			StringBuilder stringBuilder = new StringBuilder(260);
			int num = stringBuilder.Capacity;
			if (NativeMethods.UrlCanonicalize(ref url, stringBuilder, ref num, flags) != 0)
			{
				stringBuilder.Capacity = num;
				NativeMethods.UrlCanonicalize(ref url, stringBuilder, ref num, flags);
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Copies the wall-clock fields as they are, with no time-zone conversion, whatever
		/// DateTime.Kind is. wDayOfWeek stays 0 because SystemTimeToFileTime ignores it.
		/// </summary>
		public static FILETIME ToFileTime(DateTime dateTime)
		{
			FILETIME result = default(FILETIME);
			NativeMethods.SYSTEMTIME systemTime = default(NativeMethods.SYSTEMTIME);
			systemTime.wYear = (short)dateTime.Year;
			systemTime.wMonth = (short)dateTime.Month;
			systemTime.wDay = (short)dateTime.Day;
			systemTime.wHour = (short)dateTime.Hour;
			systemTime.wMinute = (short)dateTime.Minute;
			systemTime.wSecond = (short)dateTime.Second;
			systemTime.wMilliseconds = (short)dateTime.Millisecond;
			NativeMethods.SystemTimeToFileTime(ref systemTime, ref result);
			return result;
		}

		/// <summary>
		/// The result has Kind Unspecified. If the conversion fails, the zeroed fields make the
		/// DateTime constructor throw ArgumentOutOfRangeException.
		/// </summary>
		public static DateTime ToDateTime(FILETIME fileTime)
		{
			NativeMethods.SYSTEMTIME systemTime = default(NativeMethods.SYSTEMTIME);
			NativeMethods.FileTimeToSystemTime(ref fileTime, ref systemTime);
			return new DateTime((int)systemTime.wYear, (int)systemTime.wMonth, (int)systemTime.wDay, (int)systemTime.wHour, (int)systemTime.wMinute, (int)systemTime.wSecond, (int)systemTime.wMilliseconds);
		}

		/// <summary>
		/// These are bit flags and may be combined with bitwise OR before calling CanonicalizeUrl.
		/// </summary>
		[Flags]
		public enum shlwapi_URL : uint
		{
			URL_DONT_SIMPLIFY = 134217728U,
			URL_ESCAPE_PERCENT = 4096U,
			URL_ESCAPE_SPACES_ONLY = 67108864U,
			URL_ESCAPE_UNSAFE = 536870912U,
			URL_PLUGGABLE_PROTOCOL = 1073741824U,
			URL_UNESCAPE = 268435456U
		}

		/// <summary>
		/// The field order and the fixed buffers of 260 and 80 characters must match the native
		/// struct layout that SHGetFileInfo writes into.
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

		/// <summary>
		/// The sequential field order matches the Win32 SYSTEMTIME layout, so fields must not be
		/// reordered.
		/// </summary>
		public struct SYSTEMTIME
		{
			public short wYear;

			public short wMonth;

			public short wDayOfWeek;

			public short wDay;

			public short wHour;

			public short wMinute;

			public short wSecond;

			public short wMilliseconds;
		}

		public class FileTimeComparer : IComparer
		{
			[DllImport("kernel32.dll", EntryPoint = "CompareFileTime")]
			public static extern int CompareFileTime([In] ref FILETIME fileTime1, [In] ref FILETIME fileTime2);

			/// <summary>
			/// Returns -1, 0 or 1 from CompareFileTime, so the items sort oldest first. Any other
			/// item type throws InvalidCastException.
			/// </summary>
			public int Compare(object x, object y)
			{
				ePr0.ePrM first = (ePr0.ePrM)x;
				ePr0.ePrM second = (ePr0.ePrM)y;
				return NativeMethods.FileTimeComparer.CompareFileTime(ref first.DPr6, ref second.DPr6);
			}

			public static IComparer Create()
			{
				IComparer result = new NativeMethods.FileTimeComparer();
				return result;
			}
		}
	}
}
