/*
 * Adds private helpers to wJQ that call optional callbacks, and nested types for reading registry
 * values through advapi32. Uuo turns one existing file path into a memory-area record and sends it
 * through filter processing. It stores the record under its path and raises a notification with a
 * running count. EEFn opens a key, reads one value into a 1024-character buffer and always closes
 * any handle it opened.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace yJE {
	public partial class wJQ {
		/// <summary>
		/// Returns false when no jb2 handler is attached, so a missing callback counts as a
		/// negative answer. wuX does the same with kb7.
		/// </summary>
		private bool vun(string value)
		{
			bool result = false;
			if (jb2 != null)
			{
				result = jb2(value);
			}
			return result;
		}

		private bool wuX(string value)
		{
			return kb7?.Invoke(value) ?? false;
		}

		private void OuP(ojC.ljj item)
		{
			hb8?.Invoke(item);
		}

		private void guN(int index, ref vT0.oTg info)
		{
			cbk?.Invoke(index, ref info);
		}

		/// <summary>
		/// Paths that do not exist are ignored, and no record is made for them.
		/// </summary>
		private void Uuo(string path, LsM.tsf<string> filter)
		{
			try
			{
				if (path.ToLower().Contains(hECL.BECh.EECs(1029432289 ^ 1029297029)))
				{
					Trace.WriteLine(path);
				}
				if (File.Exists(path))
				{
					jIe.sI7 item = new jIe.sI7();
					item.KIS = path;
					item.fIT = "";
					item.wkV = "";
					item.Nkd = Wfm.sXg(path);
					item.kIb = qmW.GmM.eDbType.FilePathFIX;
					item.ikL = qmW.GmM.eScanArea.Memory;
					string key = path;
					// juc gets the filter's xsW result and may change the record through ref,
					// including its action type.
					juc(filter.xsW(), ref item);
					if (item.oIJ != qmW.GmM.eActionType.Skipped)
					{
						// The counter rises and jbq fires only when BuE accepts the record for the
						// path key, so a rejected path is neither counted nor reported.
						if (BuE<string>(ref LbH, key, item))
						{
							Jbl = Jbl + 1;
							jbq?.Invoke(Jbl, ref item, 0ul);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception from this path is logged with the path and the exception message
				// and does not reach the caller.
				Wfm.APH(string.Format(hECL.BECh.EECs(1557195697 ^ 1557322703), path, ex.Message));
			}
		}

		public class fEFY
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private int JEF1;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private bool TEFO;

			public int BEFJ
			{
				get
				{
					return JEF1;
				}
				set
				{
					JEF1 = value;
				}
			}

			public bool pEFE
			{
				get
				{
					return TEFO;
				}
				set
				{
					TEFO = value;
				}
			}
		}

		public static class NEFF
		{
			/// <summary>
			/// These two values are passed as the rootKey argument of the registry calls below.
			/// </summary>
			public static UIntPtr VEFA = new UIntPtr(2147483650u);

			public static UIntPtr fEFG = new UIntPtr(2147483649u);
		}

		public static class HEFZ
		{
			[DllImport("advapi32.dll", EntryPoint = "RegOpenKeyEx")]
			public static extern uint IEFh(UIntPtr rootKey, string subKey, uint options, int samDesired, out IntPtr keyHandle);

			[DllImport("advapi32.dll", EntryPoint = "RegDeleteKeyEx")]
			public static extern uint vEFL(UIntPtr rootKey, string subKey, int samDesired, int reserved);

			[DllImport("advapi32.dll", EntryPoint = "RegDeleteTree")]
			public static extern uint YEF4(UIntPtr rootKey, string subKey);

			[DllImport("advapi32.dll", EntryPoint = "RegCloseKey")]
			private static extern uint CloseKey(IntPtr keyHandle);

			[DllImport("advapi32.dll", EntryPoint = "RegQueryValueEx")]
			public static extern int mEF3(IntPtr keyHandle, string valueName, int reserved, ref uint valueType, StringBuilder data, ref uint dataSize);

			/// <summary>
			/// qEFp reads through the 64-bit registry view and nEF2 through the 32-bit view; both
			/// go through EEFn.
			/// </summary>
			public static string qEFp(UIntPtr rootKey, string subKey, string valueName)
			{
				return EEFn(rootKey, subKey, RegSAM.WOW64_64Key, valueName);
			}

			public static string nEF2(UIntPtr rootKey, string subKey, string valueName)
			{
				return EEFn(rootKey, subKey, RegSAM.WOW64_32Key, valueName);
			}

			public static string EEFn(UIntPtr rootKey, string subKey, RegSAM view, string valueName)
			{
				IntPtr keyHandle = IntPtr.Zero;
				try
				{
					// Opens the key with query rights combined with the chosen view. Any nonzero
					// status returns null before a value is read.
					uint status = IEFh(rootKey, subKey, 0u, (int)RegSAM.QueryValue | (int)view, out keyHandle);
					if (status != 0u)
					{
						return null;
					}
					uint valueType = 0u;
					uint dataSize = 1024u;
					StringBuilder buffer = new StringBuilder(1024);
					// The size is given as 1024 to match the buffer capacity, and the method
					// returns whatever the buffer holds after the call.
					mEF3(keyHandle, valueName, 0, ref valueType, buffer, ref dataSize);
					return buffer.ToString();
				}
				finally
				{
					// The handle is closed only when the open produced one.
					if (keyHandle != IntPtr.Zero)
					{
						CloseKey(keyHandle);
					}
				}
			}
		}

		public enum RegSAM : int
		{
			QueryValue = 1,
			SetValue = 2,
			CreateSubKey = 4,
			EnumerateSubKeys = 8,
			Notify = 16,
			CreateLink = 32,
			WOW64_32Key = 512,
			WOW64_64Key = 256,
			WOW64_Res = 768,
			Read = 131097,
			Write = 131078,
			Execute = 131097,
			AllAccess = 983103,
		}
	}
}
