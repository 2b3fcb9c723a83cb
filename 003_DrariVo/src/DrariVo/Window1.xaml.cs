/*
 * Defines the nested types Window1 works with. Row classes hold the text shown for detected items,
 * scan areas, details, file times and software. NativeRect and MonitorInfo give a fixed native
 * memory layout. WaitCursor switches the busy cursor through the WinForms application flag.
 * LambdaHelpers supplies the bodies of queries over string-keyed groups of sI7 items: it drops
 * items whose action is Quarantine or Ignored, reads a group's threat level from its first item
 * and matches scheduled tasks by name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media.Imaging;
using jIe;
using Microsoft.Win32.TaskScheduler;


namespace DrariVo
{
	public partial class Window1 : Window
	{
		/// <summary>
		/// Holder for one detected-item row; the setters store whatever they are given, with no
		/// null or format checks.
		/// </summary>
		public class DetectedItemEntry
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string itemScanArea;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string detectedItem;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string scanArea;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private BitmapImage iconImage;

			public string ItemScanArea
			{
				get
				{
					return itemScanArea;
				}
				set
				{
					itemScanArea = value;
				}
			}

			public string DetectedItem
			{
				get
				{
					return detectedItem;
				}
				set
				{
					detectedItem = value;
				}
			}

			public string ScanArea
			{
				get
				{
					return scanArea;
				}
				set
				{
					scanArea = value;
				}
			}

			public BitmapImage icon
			{
				get
				{
					return iconImage;
				}
				set
				{
					iconImage = value;
				}
			}
		}

		/// <summary>
		/// Mutable value type, so a copy is independent: changing First on a copy leaves the
		/// original pair unchanged.
		/// </summary>
		public struct IntPair
		{
			public int First;

			public int Second;

			public IntPair(int first, int second)
			{
				First = first;
				Second = second;
			}
		}

		/// <summary>
		/// Sequential layout keeps the fields in declared order for marshalling, and as a class it
		/// is passed by reference.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		public class MonitorInfo
		{
			public int Size;

			public NativeRect Monitor;

			public NativeRect WorkArea;

			public int Flags;

			public MonitorInfo()
			{
				// Native structures of this shape expect their own byte size in the first field:
				// int + two four-int rects + int gives 4 + 16 + 16 + 4 = 40 bytes.
				Size = Marshal.SizeOf(typeof(MonitorInfo));
				Monitor = default(NativeRect);
				WorkArea = default(NativeRect);
				Flags = 0;
			}
		}

		/// <summary>
		/// Four ints in the order left, top, right, bottom, laid out sequentially as the default
		/// for a C# struct.
		/// </summary>
		public struct NativeRect
		{
			public int left;

			public int top;

			public int right;

			public int bottom;

			public static readonly NativeRect Empty = default(NativeRect);

			public int Width
			{
				get
				{
					// Absolute difference, so the edge order does not matter: left 10, right 2
					// gives 8.
					int num = Math.Abs(right - left);
					return num;
				}
			}

			public int Height
			{
				get
				{
					// Signed difference: top 10, bottom 4 gives -6.
					int num = bottom - top;
					return num;
				}
			}

			public NativeRect(int left, int top, int right, int bottom)
			{
				this.left = left;
				this.top = top;
				this.right = right;
				this.bottom = bottom;
			}

			public NativeRect(NativeRect rect)
			{
				left = rect.left;
				top = rect.top;
				right = rect.right;
				bottom = rect.bottom;
			}

			public bool IsEmpty()
			{
				bool result;
				// Empty unless both spans are positive: (0,0,10,5) is not empty, (5,0,5,10) is
				// empty because left equals right.
				if (left < right)
				{
					result = (top >= bottom);
				}
				else
				{
					result = true;
				}
				return result;
			}

			public override string ToString()
			{
				// Empty is all zeros, so only (0,0,0,0) gets the fixed text.
				bool flag = this == Empty;
				string result;
				if (flag)
				{
					result = hECL.BECh.EECs(300530);
				}
				else
				{
					// Joins the four coordinates in the order left, top, right, bottom, with a
					// fixed text before each and one at the end.
					result = hECL.BECh.EECs(300558) + left + hECL.BECh.EECs(300590) + top + hECL.BECh.EECs(300612) + right + hECL.BECh.EECs(300638) + bottom + hECL.BECh.EECs(300666);
				}
				return result;
			}

			public override bool Equals(object obj)
			{
				// Null or any other type gives false before the unboxing cast is reached.
				bool flag = !(obj is NativeRect);
				bool result;
				if (flag)
				{
					result = false;
				}
				else
				{
					result = (this == (NativeRect)obj);
				}
				return result;
			}

			public override int GetHashCode()
			{
				// Sum of the four fields, so (1,2,3,4) and (4,3,2,1) both hash to 10, which is
				// allowed for unequal values; overflow wraps in the default unchecked context.
				int num = left.GetHashCode() + top.GetHashCode() + right.GetHashCode() + bottom.GetHashCode();
				return num;
			}

			public static bool operator ==(NativeRect a, NativeRect b)
			{
				bool arg;
				// Equal only when all four fields match.
				if (a.left == b.left && a.top == b.top && a.right == b.right)
				{
					arg = (a.bottom == b.bottom);
				}
				else
				{
					arg = false;
				}
				bool result = arg;
				return result;
			}

			public static bool operator !=(NativeRect a, NativeRect b)
			{
				bool result = !(a == b);
				return result;
			}
		}

		public class WaitCursor : IDisposable
		{
			/// <summary>
			/// Static, so one handle is shared by every instance and by the static SetWaitCursor.
			/// </summary>
			private static IntPtr windowHandle = IntPtr.Zero;

			[DllImport("user32.dll", EntryPoint = "SendMessage")]
			private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

			public WaitCursor()
			{
				// Uses whatever handle was stored last, IntPtr.Zero if none has been given yet.
				SetWaitCursor(true);
			}

			public WaitCursor(ref IntPtr handle)
			{
				// The handle is only read, but storing it replaces the shared handle for all
				// instances.
				windowHandle = handle;
				SetWaitCursor(true);
			}

			public void Dispose()
			{
				// Always clears the flag, so with nested instances the first one disposed turns
				// the cursor off for all of them.
				SetWaitCursor(false);
			}

			public static bool IsWaitCursorShown()
			{
				bool useWaitCursor = System.Windows.Forms.Application.UseWaitCursor;
				return useWaitCursor;
			}

			public static void SetWaitCursor(bool value)
			{
				// Skips the work when the flag already has this value, so no message is sent.
				bool flag = value == System.Windows.Forms.Application.UseWaitCursor;
				if (!flag)
				{
					System.Windows.Forms.Application.UseWaitCursor = value;
					// 32 is WM_SETCURSOR, with hit-test 1 (HTCLIENT) in lParam, so the window
					// picks its cursor again at once rather than on the next mouse move.
					SendMessage(windowHandle, 32, windowHandle, (IntPtr)1);
				}
			}
		}

		/// <summary>
		/// Only ScanArea is a property, so only it can be named in a WPF binding path; columns 2 to
		/// 5 are read and written through method calls.
		/// </summary>
		public class ScanAreaEntry
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string scanArea;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string column2;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string column3;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string column4;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string column5;

			public string ScanArea
			{
				get
				{
					return scanArea;
				}
				set
				{
					scanArea = value;
				}
			}

			public string GetColumn2()
			{
				return column2;
			}

			public void SetColumn2(string value)
			{
				column2 = value;
			}

			public string GetColumn3()
			{
				return column3;
			}

			public void SetColumn3(string value)
			{
				column3 = value;
			}

			public string GetColumn4()
			{
				return column4;
			}

			public void SetColumn4(string value)
			{
				column4 = value;
			}

			public string GetColumn5()
			{
				return column5;
			}

			public void SetColumn5(string value)
			{
				column5 = value;
			}
		}

		public class DetailEntry
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string column1;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string column2;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string column3;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string column4;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string column5;

			public string GetColumn1()
			{
				return column1;
			}

			public void SetColumn1(string value)
			{
				column1 = value;
			}

			public string GetColumn2()
			{
				return column2;
			}

			public void SetColumn2(string value)
			{
				column2 = value;
			}

			public string GetColumn3()
			{
				return column3;
			}

			public void SetColumn3(string value)
			{
				column3 = value;
			}

			public string GetColumn4()
			{
				return column4;
			}

			public void SetColumn4(string value)
			{
				column4 = value;
			}

			public string GetColumn5()
			{
				return column5;
			}

			public void SetColumn5(string value)
			{
				column5 = value;
			}
		}

		/// <summary>
		/// Pairs a file name with a DateTime.
		/// </summary>
		public class FileTimeEntry
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string fileName;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private DateTime fileTime;

			public string sFName
			{
				get
				{
					return fileName;
				}
				set
				{
					fileName = value;
				}
			}

			public DateTime sFTime
			{
				get
				{
					return fileTime;
				}
				set
				{
					fileTime = value;
				}
			}
		}

		/// <summary>
		/// Name and version are properties; the other two columns are reached through methods.
		/// </summary>
		public class SoftwareEntry
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string softwareName;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string softwareVersion;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string column3;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string column4;

			public string name
			{
				get
				{
					return softwareName;
				}
				set
				{
					softwareName = value;
				}
			}

			public string version
			{
				get
				{
					return softwareVersion;
				}
				set
				{
					softwareVersion = value;
				}
			}

			public string GetColumn3()
			{
				return column3;
			}

			public void SetColumn3(string value)
			{
				column3 = value;
			}

			public string GetColumn4()
			{
				return column4;
			}

			public void SetColumn4(string value)
			{
				column4 = value;
			}
		}

		[Serializable]
		private sealed partial class LambdaHelpers
		{
			/// <summary>
			/// Single shared object whose methods serve as delegate targets in the queries.
			/// </summary>
			public static readonly LambdaHelpers Instance = new LambdaHelpers();

			/// <summary>
			/// Filled on first use by SelectPendingItems, then reused.
			/// </summary>
			public static Func<sI7, bool> PendingItemFilter;

			internal void ClearFlag()
			{
				FQB5.PQBl.bQBZ(false);
			}

			internal string NormalizeName(string rStr)
			{
				// Removes two fixed substrings, then lowercases and trims; a null rStr throws.
				return rStr.Replace(hECL.BECh.EECs(1276), "").Replace(hECL.BECh.EECs(40240), "").ToLower().Trim();
			}

			internal void RunWorker()
			{
				wQ5M.UQ5b.oQ5W();
			}

			internal bool MatchesPrimaryTask(Task x)
			{
				string left = x.Name.ToLower();
				// Lowercasing both sides makes the name match case-insensitive.
				return left == IOR.FOu.xAv.ToLower();
			}

			internal bool MatchesSecondaryTask(Task x)
			{
				string left = x.Name.ToLower();
				return left == IOR.FOu.MAf.ToLower();
			}

			internal string NormalizeKey(string rStr)
			{
				// Same steps as NormalizeName, so keys normalized by either method compare equal.
				return rStr.Replace(hECL.BECh.EECs(1276), "").Replace(hECL.BECh.EECs(40240), "").ToLower().Trim();
			}

			internal string SelectKey(KeyValuePair<string, List<sI7>> x)
			{
				return x.Key;
			}

			internal List<sI7> SelectPendingItems(KeyValuePair<string, List<sI7>> x)
			{
				IEnumerable<sI7> source = x.Value;
				Func<sI7, bool> func = PendingItemFilter;
				if (func == null)
				{
					func = Instance.IsPending;
					PendingItemFilter = func;
				}
				// Builds a new list; the group's own list is not changed.
				return source.Where(func).ToList();
			}

			internal bool IsPending(sI7 item)
			{
				bool result;
				// Only Quarantine and Ignored are excluded; every other action type counts as
				// pending.
				if (item.oIJ != qmW.GmM.eActionType.Quarantine)
				{
					result = (item.oIJ != qmW.GmM.eActionType.Ignored);
				}
				else
				{
					result = false;
				}
				return result;
			}

			internal bool HasItems(KeyValuePair<string, List<sI7>> x)
			{
				List<sI7> value = x.Value;
				// Keeps only non-empty groups, which SelectThreatLevel needs.
				return value.Count > 0;
			}

			internal string SelectKey2(KeyValuePair<string, List<sI7>> x)
			{
				return x.Key;
			}

			internal List<sI7> SelectValue(KeyValuePair<string, List<sI7>> x)
			{
				return x.Value;
			}

			internal bool ApplyToGroupItems(KeyValuePair<string, List<sI7>> x)
			{
				LEou closure = new LEou();
				closure.fEov = x;
				// Runs JEoR on every item in the group through a closure that holds the group.
				closure.fEov.Value.ForEach(closure.JEoR);
				// Always true, so used as a Where predicate it keeps every group.
				bool result = true;
				return result;
			}

			internal short SelectThreatLevel(KeyValuePair<string, List<sI7>> x)
			{
				// Takes the level from the first item only; an empty list throws
				// ArgumentOutOfRangeException.
				return x.Value[0].ThreatLevel;
			}

			internal string SelectKey3(KeyValuePair<string, List<sI7>> x)
			{
				return x.Key;
			}

			internal List<sI7> SelectValue2(KeyValuePair<string, List<sI7>> x)
			{
				return x.Value;
			}
		}
	}
}
