using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace MalwareScan
{
	public partial class zhy
	{
		public class fEww
		{
			public int rq3n()
			{
				return number;
			}
			public void wEwv(int value)
			{
				number = value;
			}
			public bool oq3e()
			{
				return flag;
			}
			public void rq3i(bool value)
			{
				flag = value;
			}
			private int number;
			private bool flag;
		}
		/// <summary>Finds the signature record that holds a value.</summary>
		public class ME85<T>
		{
			public T bE8U;

			public bool HE8u(hxy.oxb<T> record)
			{
				return record.YxI().Contains(bE8U);
			}
		}
		/// <summary>The detection at work in jHt; yE8r finds its file among the fix-list results.</summary>
		public class DE8T<T>
		{
			public ScanResults.UiT QE8e;

			public bool yE8r(KeyValuePair<string, List<ScanResults.UiT>> pair)
			{
				return pair.Key == QE8e.lii;
			}
		}
		/// <summary>A folder detection, and whether it may stay in the folder results.</summary>
		public class HE8C
		{
			public ScanResults.UiT vE8V;
			public bool SE8B;

			public bool wE82(ScanResults.UiT item)
			{
				return item.Equals(vE8V);
			}
		}
		/// <summary>Takes the folder detection out of the lists of the other result sets.</summary>
		public class bE8R
		{
			public HE8C YE8J;
			public Predicate<ScanResults.UiT> uE81;

			public List<ScanResults.UiT> sE8w(KeyValuePair<ulong, List<ScanResults.UiT>> pair)
			{
				pair.Value.RemoveAll(uE81);
				return pair.Value;
			}

			public List<ScanResults.UiT> nE8v(KeyValuePair<ulong, List<ScanResults.UiT>> pair)
			{
				return sE8w(pair);
			}

			public List<ScanResults.UiT> kE8m(KeyValuePair<ulong, List<ScanResults.UiT>> pair)
			{
				return sE8w(pair);
			}
		}
		/// <summary>Finds a detection equal to KE8F.</summary>
		public class TE80
		{
			public ScanResults.UiT KE8F;

			public bool iE8K(ScanResults.UiT item)
			{
				return item.Equals(KE8F);
			}
		}
		/// <summary>Finds the spyware of an id (XoJ).</summary>
		public class IE8x
		{
			public uint RE8H;

			public bool OE8Z(SpywareDefinitions.SpywareMasterEntry spyware)
			{
				return spyware.Id == RE8H;
			}

			public bool PE8d(SpywareDefinitions.SpywareMasterEntry spyware)
			{
				return OE8Z(spyware);
			}
		}
		/// <summary>Finds the spyware of an id (Vo3).</summary>
		public class WE8o
		{
			public uint dE87;

			public bool OE8N(SpywareDefinitions.SpywareMasterEntry spyware)
			{
				return spyware.Id == dE87;
			}

			public bool VE8X(SpywareDefinitions.SpywareMasterEntry spyware)
			{
				return OE8N(spyware);
			}
		}
		/// <summary>A subfolder of a folder scan; LE8g tells whether an excluded part lies in its path.</summary>
		public class QE8p
		{
			public string NE89;

			public bool LE8g(string excluded)
			{
				return NE89.Contains(excluded);
			}
		}
		/// <summary>
		/// Runs on its own thread once a scan is over: empties the folder archives were unpacked to
		/// for the scan.
		/// </summary>
		public class cEwa
		{
			public zhy UEwS;
			public string EEw6;

			public void VEwl()
			{
				try
				{
					if (Directory.Exists(EEw6))
					{
						Directory.Delete(EEw6, true);
					}
				}
				catch (Exception ex)
				{
					UEwS.ltt.nKb("cEwa|VEwl()|error:" + ex.Message);
				}
			}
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
			public static extern uint jEwF(UIntPtr hKey, string subKey, uint options, int samDesired, out IntPtr result);

			[DllImport("advapi32.dll", EntryPoint = "RegDeleteKeyEx")]
			public static extern uint bEwp(UIntPtr hKey, string subKey, int samDesired, int reserved);

			[DllImport("advapi32.dll", EntryPoint = "RegDeleteTree")]
			public static extern uint CEwg(UIntPtr hKey, string subKey);

			[DllImport("advapi32.dll", EntryPoint = "RegCloseKey")]
			private static extern uint RegCloseKey(IntPtr hKey);

			[DllImport("advapi32.dll", EntryPoint = "RegQueryValueEx")]
			public static extern int uEwn(IntPtr hKey, string valueName, int reserved, ref uint type, StringBuilder data, ref uint dataSize);

			/// <summary>
			/// Reads from the 64-bit registry view, even from a 32-bit process.
			/// </summary>
			public static string PEwj(UIntPtr hive, string subKey, string valueName)
			{
				string result = KEwK.uEw4(hive, subKey, zhy.RegSAM.WOW64_64Key, valueName);
				return result;
			}

			/// <summary>
			/// Reads from the 32-bit view, where WOW64 redirects keys such as Software to
			/// Wow6432Node.
			/// </summary>
			public static string BEws(UIntPtr hive, string subKey, string valueName)
			{
				string result = KEwK.uEw4(hive, subKey, zhy.RegSAM.WOW64_32Key, valueName);
				return result;
			}

			/// <summary>
			/// Returns null only when the key cannot be opened. A value that is missing or fails to
			/// read comes back as an empty string, because the query result is not checked.
			/// </summary>
			public static string uEw4(UIntPtr hive, string subKey, zhy.RegSAM view, string valueName)
			{
				IntPtr num = IntPtr.Zero;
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
					if (num != IntPtr.Zero)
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
		public delegate void UpdateProgressHandler(ProgressReports.ProgressReport oProgressArgs);

		public delegate void QuarantineRestoreProgressHandler(ProgressReports.ProgressReport oProgressArgs);

		public delegate void IgnoreListAddMessageHandler(string sMessage);

		public delegate void QuarantineRestoreInitializedHandler(string sMessage);

		public delegate bool QuarantineQuestionHandler(string sQuestion);

		public delegate void FileIgnoreListHandler(List<string> olsFileIgnoreList);

		public delegate void FolderIgnoreListHandler(List<string> olsDirectoryIgnoreList);

		public delegate void ScanSummaryHandler(string oMessage);

		public delegate void QuarantineRestartRequiredHandler(string sMessage);

		public delegate void Pq3T(string sMessage);

		public delegate void ScanFinishedHandler(bool bStarted);

		public delegate void QuarantineAddFinishedHandler(bool bFinished);

		public delegate void QuarantineDeleteFinishedHandler(string sMessage);

		public delegate bool bEwy(string sQuestion);

		public delegate void QuarantineRestoreFinishedHandler(string oMessage);

		public delegate bool QuarantineDialogRequiredHandler(string sQuestion);

		public delegate void RegistryFoundHandler(int nRegistryFound, ref ScanResults.UiT oFoundRegistry, string sKey);

		public delegate void ScanProgressHandler(ProgressReports.ProgressReport oProgress);

		public delegate void IgnoreListRemoveMessageHandler(string sMessage);

		public delegate void rEwR(int nMemoryFound, ref ScanResults.UiT oFoundMemFile, ulong sKey);

		public delegate void QuarantineAddProgressHandler(ProgressReports.ProgressReport oQProgressArgs);

		public delegate void FileFoundHandler(int nFileFound, ref ScanResults.UiT oFoundFile, ulong sKey);

		public delegate void WindowsSettingFoundHandler(int nWinSettingsFound, ref WindowsSettingEntries.WindowsSettingEntry oRegistryFound);

		public delegate void QuarantineDeleteProgressHandler(ProgressReports.ProgressReport oProgressArgs);

		public delegate void DeleteCompletedHandler(bool bFinished);

		public delegate void CookieFoundHandler(int nCookieFound, ref ScanResults.UiT oFoundCookie, string sKey);

		public delegate void ItemFoundHandler(ScanResults.UiT oFoundItems);

		public delegate void QuarantineListHandler(List<ScanResults.UiT> oLsQItems);

		public delegate void DeleteProgressHandler(ProgressReports.ProgressReport oScanProgressClass);

		public delegate void ScanStartedHandler(bool bStarted);

		public delegate void MemoryFoundHandler(int nMemoryFound, ref ScanResults.UiT oFoundMemFile, ulong sKey);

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
					ScanResults.UiT oQItem_Params = new ScanResults.UiT
					{
						lii = filePath,
						Ria = "",
						Value3 = "",
						Value4 = this.ltt.GetMd5(filePath),
						DbType = pee.pex.eDbType.FilePathFIX,
						V5g = pee.pex.eScanArea.Memory
					};
					string sKey = filePath;
					// XoJ may mark the item Skipped. Such an item is neither counted nor reported,
					// and neither is one that roV does not accept into EAw under its path.
					this.XoJ(entry.Vxu(), ref oQItem_Params);
					if (oQItem_Params.Bio != pee.pex.eActionType.Skipped && this.roV<string>(ref this.EAw, sKey, oQItem_Params))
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
