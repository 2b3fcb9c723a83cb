using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace BELVELIO
{
	public partial class AHB
	{
		public class fEww
		{
			public int pEw8()
			{
				return number;
			}
			public void wEwv(int value)
			{
				number = value;
			}
			public bool SEwm()
			{
				return flag;
			}
			public void SEwO(bool value)
			{
				flag = value;
			}
			private int number;
			private bool flag;
		}
		public static class pEwY
		{
			/// <summary>
			/// Predefined hive handles: 0x80000002 is HKEY_LOCAL_MACHINE and 0x80000001 (below) is
			/// HKEY_CURRENT_USER.
			/// </summary>
			public static UIntPtr nEwM = new UIntPtr(2147483650);

			public static UIntPtr nEw0 = new UIntPtr(2147483649);
		}
		public static class KEwK
		{
			/// <summary>
			/// No CharSet is set, so strings marshal as ANSI and the A variants of these functions
			/// are bound.
			/// </summary>
			[DllImport("advapi32.dll", EntryPoint = "RegOpenKeyEx")]
			public static extern uint jEwF(UIntPtr hKey, string subKey, uint options, int samDesired, out int result);

			[DllImport("advapi32.dll", EntryPoint = "RegDeleteKeyEx")]
			public static extern uint bEwp(UIntPtr hKey, string subKey, int samDesired, int reserved);

			[DllImport("advapi32.dll", EntryPoint = "RegDeleteTree")]
			public static extern uint CEwg(UIntPtr hKey, string subKey);

			[DllImport("advapi32.dll", EntryPoint = "RegCloseKey")]
			private static extern uint RegCloseKey(int hKey);

			[DllImport("advapi32.dll", EntryPoint = "RegQueryValueEx")]
			public static extern int uEwn(int hKey, string valueName, int reserved, ref uint type, StringBuilder data, ref uint dataSize);

			/// <summary>
			/// Reads from the 64-bit registry view, even from a 32-bit process.
			/// </summary>
			public static string PEwj(UIntPtr hive, string subKey, string valueName)
			{
				string result = KEwK.uEw4(hive, subKey, AHB.RegSAM.WOW64_64Key, valueName);
				return result;
			}

			/// <summary>
			/// Reads from the 32-bit view, where WOW64 redirects keys such as Software to
			/// Wow6432Node.
			/// </summary>
			public static string BEws(UIntPtr hive, string subKey, string valueName)
			{
				string result = KEwK.uEw4(hive, subKey, AHB.RegSAM.WOW64_32Key, valueName);
				return result;
			}

			/// <summary>
			/// Returns null only when the key cannot be opened. A value that is missing or fails to
			/// read comes back as an empty string, because the query result is not checked.
			/// </summary>
			public static string uEw4(UIntPtr hive, string subKey, AHB.RegSAM view, string valueName)
			{
				int num = 0;
				string empty;
				try
				{
					// The access mask is QueryValue (1) plus the view flag. For the 64-bit view
					// that is 1 | 256 = 257.
					uint num2 = KEwK.jEwF(hive, subKey, 0u, 1 | (int)view, out num);
					if (num2 != 0u)
					{
						empty = null;
					}
					else
					{
						uint p = 0u;
						// This size is in bytes. With ANSI marshalling it matches the
						// 1024-character buffer.
						uint p2 = 1024u;
						StringBuilder stringBuilder = new StringBuilder(1024);
						KEwK.uEwn(num, valueName, 0, ref p, stringBuilder, ref p2);
						string text = stringBuilder.ToString();
						empty = text;
					}
				}
				finally
				{
					// The handle stays 0 when the open fails, so only a key that was opened gets
					// closed.
					if (num != 0)
					{
						KEwK.RegCloseKey(num);
					}
				}
				return empty;
			}
		}
		public enum RegSAM
		{
			AllAccess = 983103,
			CreateLink = 32,
			CreateSubKey = 4,
			EnumerateSubKeys = 8,
			Execute = 131097,
			Notify = 16,
			QueryValue = 1,
			Read = 131097,
			SetValue = 2,
			Write = 131078,
			WOW64_32Key = 512,
			WOW64_64Key = 256,
			WOW64_Res = 768
		}
		public delegate void SEwb(sxc.jxi oProgressArgs);

		public delegate void aEwP(sxc.jxi oProgressArgs);

		public delegate void hEwC(string sMessage);

		public delegate void NERQ(string sMessage);

		public delegate bool tEwu(string sQuestion);

		public delegate void dEwB(List<string> olsFileIgnoreList);

		public delegate void EEwV(List<string> olsDirectoryIgnoreList);

		public delegate void CERX(string oMessage);

		public delegate void KERz(string sMessage);

		public delegate void PEwE(string sMessage);

		public delegate void bERt(bool bStarted);

		public delegate void iERi(bool bFinished);

		public delegate void eEwW(string sMessage);

		public delegate bool bEwy(string sQuestion);

		public delegate void LERN(string oMessage);

		public delegate bool iERc(string sQuestion);

		public delegate void nEwI(int nRegistryFound, ref U6X.x6N oFoundRegistry, string sKey);

		public delegate void vERA(sxc.jxi oProgress);

		public delegate void sEw2(string sMessage);

		public delegate void rEwR(int nMemoryFound, ref U6X.x6N oFoundMemFile, ulong sKey);

		public delegate void FERf(sxc.jxi oQProgressArgs);

		public delegate void FEwT(int nFileFound, ref U6X.x6N oFoundFile, ulong sKey);

		public delegate void IEwe(int nWinSettingsFound, ref ChC.che oRegistryFound);

		public delegate void FERh(sxc.jxi oProgressArgs);

		public delegate void bEw5(bool bFinished);

		public delegate void IEwU(int nCookieFound, ref U6X.x6N oFoundCookie, string sKey);

		public delegate void HERo(U6X.x6N oFoundItems);

		public delegate void LERG(List<U6X.x6N> oLsQItems);

		public delegate void FERk(sxc.jxi oScanProgressClass);

		public delegate void zER7(bool bStarted);

		public delegate void zEwr(int nMemoryFound, ref U6X.x6N oFoundMemFile, ulong sKey);

		private void Box(string filePath, hxy.oxb<string> entry)
		{
			try
			{
				if (filePath.ToLower().Contains("wmiprov.log"))
				{
					Trace.WriteLine(filePath);
				}
				// A file that no longer exists is skipped without a report.
				if (File.Exists(filePath))
				{
					U6X.x6N oQItem_Params = new U6X.x6N
					{
						nSU = filePath,
						ISr = "",
						wS2 = "",
						hSR = this.ltt.M0f(filePath),
						qS5 = p6u.m6y.eDbType.FilePathFIX,
						iSn = p6u.m6y.eScanArea.Memory
					};
					string sKey = filePath;
					// XoJ may mark the item Skipped. Such an item is neither counted nor reported,
					// and neither is one that roV does not accept into EAw under its path.
					this.XoJ(entry.Vxu(), ref oQItem_Params);
					if (oQItem_Params.x6h != p6u.m6y.eActionType.Skipped && this.roV<string>(ref this.EAw, sKey, oQItem_Params))
					{
						// tAO counts accepted finds and is passed to OAQ as the running total. The
						// key argument here is always 0.
						this.tAO++;
						if (this.OAQ != null)
						{
							this.OAQ(this.tAO, ref oQItem_Params, 0uL);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// The error is logged and not rethrown, so a failing file never propagates to the
				// caller.
				this.ltt.nKb(string.Format("ScanFileFIXReverse()|inner loop| Action|scanfile|file: {0} \terror:{1}", filePath, ex.Message));
			}
		}
	}
}
