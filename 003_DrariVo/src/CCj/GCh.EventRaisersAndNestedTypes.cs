/*
 * Scans and classifies items for a spyware-scanning engine and provides helpers for raising its
 * events and reading the registry. Ndx builds an ENf entry for an existing file path and passes it
 * to qYz for classification. If the entry is not marked Skipped, it is added to xqq, the detection
 * counters are bumped and sAL is raised. xd6 fills in an entry's name, threat level and category
 * by looking up the key in the MqL database and matching the returned id against Cqv. The nested
 * klsd class reads string registry values through advapi32, choosing either the 32-bit or the
 * 64-bit registry view.
 */
namespace CCj
{
	using aEw;
	using da6J;
	using Eou;
	using FNp;
	using kXs;
	using PN1;
	using System;
	using System.Diagnostics;
	using System.IO;
	using System.Linq;
	using System.Runtime.InteropServices;
	using System.Text;

	public partial class GCh
	{
		/// <summary>
		/// Resets the shared static state once, before the class is first used.
		/// </summary>
		static GCh()
		{
			GCh.dqO = 0;
			GCh.JA7 = false;
		}

		/// <summary>
		/// Exceptions are logged through Pqc.g5Q and not rethrown, so one bad path does not stop
		/// the caller's loop.
		/// </summary>
		private void Ndx(string filePath, uEQ<string> source)
		{
			try
			{
				// Any path containing wmiprov.log, in any letter case, is also written to the
				// trace output.
				if (filePath.ToLower().Contains("wmiprov.log"))
				{
					Trace.WriteLine(filePath);
				}
				if (File.Exists(filePath))
				{
					ENf item = new ENf();
					item.KNN = filePath;
					item.kNE = "";
					item.qNC = "";
					item.uNh = this.Pqc.t5g(filePath);
					item.uN3 = EUU.rUw.eDbType.FilePathFIX;
					item.CXD = EUU.rUw.eScanArea.Memory;
					string key = filePath;
					// qYz receives the entry by ref and can set hNH to Skipped, for example when
					// the name is on the FOe list in xd6.
					this.qYz(source.wEU(), ref item);
					if (item.hNH != EUU.rUw.eActionType.Skipped)
					{
						// OYj adds the entry keyed by its path and returns false when it is not
						// added, so a repeated path is neither counted nor reported twice.
						bool added = this.OYj<string>(ref this.xqq, key, item);
						if (added)
						{
							bdM(FdF() + 1);
							this.CqT++;
							if (this.sAL != null)
							{
								// Subscribers get the running count CqT together with the entry,
								// so the first new file is reported as 1.
								this.sAL(this.CqT, ref item, 0uL);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				this.Pqc.g5Q(string.Format("ScanFileFIXReverse()|inner loop| Action|scanfile|file: {0} \terror:{1}", filePath, ex.Message));
			}
		}

		/// <summary>
		/// A ulong key is compared as a number against column D. Any other key is lowercased and
		/// compared as text, with single quotes doubled so they stay inside the SQL string literal.
		/// The table name comes from entry.uN3.
		/// </summary>
		public void xd6(object key, ref ENf entry)
		{
			uint spywareId = 0u;
			try
			{
				// Opens the database for this entry's type when no connection exists yet.
				if (this.MqL.bwu() == null)
				{
					this.MqL.T3t(NNK.INm(entry.uN3), true, false);
				}
				if (key.GetType() == typeof(ulong))
				{
					spywareId = this.MqL.twe(string.Format("select I from  main.[{0}] m where  m.D = {1}", entry.uN3.ToString(), (ulong)key));
				}
				else
				{
					spywareId = this.MqL.twe(string.Format("select I from  main.[{0}] m where  lower(m.D) =  '{1}'", entry.uN3.ToString(), key.ToString().ToLower().Replace("'", "''")));
				}
				// An id of 0 means no row was found, and the entry is left unchanged.
				if (spywareId != 0u)
				{
					if (this.Cqv.Count((eXn x) => x.rXU() == spywareId) > 0)
					{
						eXn match = this.Cqv.Where((eXn x) => x.rXU() == spywareId).First<eXn>();
						entry.tNM = match.qXQ();
						entry.ThreatLevel = match.ThreatLevel;
						entry.Category = match.Category;
						match = null;
						// Names listed in FOe are marked Skipped, so Ndx does not add them.
						if (this.FOe.Contains(entry.tNM))
						{
							entry.hNH = EUU.rUw.eActionType.Skipped;
						}
					}
					else
					{
						this.Pqc.g5Q(string.Format("cLoadDatabase|QuerySpywareDetails()|inner unable to find spywarename for id:{0}|{1}", spywareId, entry.KNN));
					}
				}
			}
			catch (Exception ex)
			{
				this.Pqc.g5Q(string.Format("cLoadDatabase|QuerySpywareDetails()|error:{0}", ex.Message));
			}
		}

		/// <summary>
		/// Returns the first area whose check passes, tested in the order Memory, Registry,
		/// FileSystem, WindowsSettings. If none passes, or an exception is thrown, it returns
		/// Memory.
		/// </summary>
		public EUU.rUw.eScanArea cda()
		{
			EUU.rUw.eScanArea result;
			try
			{
				if (this.ahp())
				{
					result = EUU.rUw.eScanArea.Memory;
					return result;
				}
				if (this.AhR())
				{
					result = EUU.rUw.eScanArea.Registry;
					return result;
				}
				if (this.ih6())
				{
					result = EUU.rUw.eScanArea.FileSystem;
					return result;
				}
				if (this.nhk())
				{
					result = EUU.rUw.eScanArea.WindowsSettings;
					return result;
				}
				result = EUU.rUw.eScanArea.Memory;
				return result;
			}
			catch (Exception ex)
			{
				this.Pqc.g5Q(string.Format("cLoadDatabase|Get_Scan_Area()|error:{0}", ex.Message));
			}
			result = EUU.rUw.eScanArea.Memory;
			return result;
		}

		/// <summary>
		/// Each raiser below calls its delegate only when there is a subscriber; the ones returning
		/// bool return false when there is none.
		/// </summary>
		private void hdl(uo5 item)
		{
			if (this.bAI != null)
			{
				this.bAI(item);
			}
		}

		private void udR(ENf entry)
		{
			if (this.lAR != null)
			{
				this.lAR(entry);
			}
		}

		private void IdW(bool value)
		{
			if (this.SAf != null)
			{
				this.SAf(value);
			}
		}

		private void tdK(uo5 item)
		{
			if (this.WAy != null)
			{
				this.WAy(item);
			}
		}

		private bool ydp(string text)
		{
			bool result = false;
			if (this.IA1 != null)
			{
				result = this.IA1(text);
			}
			return result;
		}

		private void zd8(bool value)
		{
			if (this.jAG != null)
			{
				this.jAG(value);
			}
		}

		private void IdD(uo5 item)
		{
			if (this.rAS != null)
			{
				this.rAS(item);
			}
		}

		private void SdI(string text)
		{
			if (this.XAr != null)
			{
				this.XAr(text);
			}
		}

		private void Ddm(uo5 item)
		{
			if (this.jAe != null)
			{
				this.jAe(item);
			}
		}

		private void Dd0(string text)
		{
			if (this.GAP != null)
			{
				this.GAP(text);
			}
		}

		private void Sdk(string text)
		{
			if (this.PA4 != null)
			{
				this.PA4(text);
			}
		}

		private void SdS(uo5 item)
		{
			if (this.CAB != null)
			{
				this.CAB(item);
			}
		}

		private void rdG(string text)
		{
			if (this.tAx != null)
			{
				this.tAx(text);
			}
		}

		private bool gdi(string text)
		{
			bool result = false;
			if (this.dAi != null)
			{
				result = this.dAi(text);
			}
			return result;
		}

		private bool SdP(string text)
		{
			return this.jAZ != null && this.jAZ(text);
		}

		private void Rde(uo5 item)
		{
			if (this.uAk != null)
			{
				this.uAk(item);
			}
		}

		private void mdr(int index, ref ia6o data)
		{
			if (this.UAg != null)
			{
				this.UAg(index, ref data);
			}
		}

		public class ElsQ
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private int number;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private bool flag;

			public int Yls3()
			{
				return this.number;
			}

			public void glsw(int value)
			{
				this.number = value;
			}

			public bool YlsN()
			{
				return this.flag;
			}

			public void flsX(bool value)
			{
				this.flag = value;
			}
		}

		public static class TlsJ
		{
			public static UIntPtr ulsC;

			public static UIntPtr wlsY;

			static TlsJ()
			{
				// 0x80000002 and 0x80000001 are the Windows predefined handles for
				// HKEY_LOCAL_MACHINE and HKEY_CURRENT_USER.
				GCh.TlsJ.ulsC = new UIntPtr(2147483650u);
				GCh.TlsJ.wlsY = new UIntPtr(2147483649u);
			}
		}

		public static class klsd
		{
			[DllImport("advapi32.dll", EntryPoint = "RegOpenKeyEx")]
			public static extern uint Xlsh(UIntPtr hKey, string subKey, uint options, int samDesired, out IntPtr result);

			[DllImport("advapi32.dll", EntryPoint = "RegDeleteKeyEx")]
			public static extern uint Elsj(UIntPtr hKey, string subKey, int samDesired, int reserved);

			[DllImport("advapi32.dll", EntryPoint = "RegDeleteTree")]
			public static extern uint Slsb(UIntPtr hKey, string subKey);

			[DllImport("advapi32.dll", EntryPoint = "RegCloseKey")]
			private static extern uint CloseKey(IntPtr hKey);

			[DllImport("advapi32.dll", EntryPoint = "RegQueryValueEx")]
			public static extern int klsA(IntPtr hKey, string valueName, int reserved, ref uint type, StringBuilder data, ref uint dataSize);

			public static string AlsO(UIntPtr hive, string subKey, string valueName)
			{
				return GCh.klsd.alst(hive, subKey, GCh.RegSAM.WOW64_64Key, valueName);
			}

			public static string tlsV(UIntPtr hive, string subKey, string valueName)
			{
				return GCh.klsd.alst(hive, subKey, GCh.RegSAM.WOW64_32Key, valueName);
			}

			/// <summary>
			/// Opens the key with QueryValue access ORed with the view flag and reads the value
			/// into a 1024-character buffer. It returns null if the key cannot be opened. The
			/// handle is closed in the finally block only when the open call set it.
			/// </summary>
			public static string alst(UIntPtr hive, string subKey, GCh.RegSAM view, string valueName)
			{
				IntPtr keyHandle = IntPtr.Zero;
				string result;
				try
				{
					uint openResult = GCh.klsd.Xlsh(hive, subKey, 0u, 1 | (int)view, out keyHandle);
					if (openResult != 0u)
					{
						result = null;
					}
					else
					{
						uint valueType = 0u;
						uint size = 1024u;
						StringBuilder buffer = new StringBuilder(1024);
						GCh.klsd.klsA(keyHandle, valueName, 0, ref valueType, buffer, ref size);
						string text = buffer.ToString();
						result = text;
					}
				}
				finally
				{
					if (keyHandle != IntPtr.Zero)
					{
						GCh.klsd.CloseKey(keyHandle);
					}
				}
				return result;
			}
		}

		public enum RegSAM
		{
			QueryValue = 1,
			SetValue,
			CreateSubKey = 4,
			EnumerateSubKeys = 8,
			Notify = 16,
			CreateLink = 32,
			WOW64_32Key = 512,
			/// <summary>
			/// These two flags choose the 64-bit or 32-bit registry view. AlsO passes the first and
			/// tlsV the second.
			/// </summary>
			WOW64_64Key = 256,
			WOW64_Res = 768,
			Read = 131097,
			Write = 131078,
			Execute = 131097,
			AllAccess = 983103
		}
	}
}
