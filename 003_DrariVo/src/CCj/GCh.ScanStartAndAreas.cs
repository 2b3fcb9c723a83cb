/*
 * Runs one scan session and the non-scan actions that share its state. WCz drives the scan: it
 * clears old results, loads the spyware table, then runs each enabled area in turn (cookies, file
 * fixes, file system, registry, Windows settings). Between steps it checks BAA and stops early
 * when that flag is set. Each signature collection loads the same way: wqu.j9u is tried first,
 * then iqM.tvt, and on that fallback the result is stored through wqu.N9f. Progress goes through
 * JCV into the shared KAD object and the bAI callback. When HAn is None, zCT routes to
 * InitializeOtherOptions instead of scanning.
 */
using aEw;
using EUU;
using Eou;
using FNp;
using kXs;
using Msf;
using Newtonsoft.Json.Linq;
using ScanDll;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Text.RegularExpressions;
using System.Threading;
using v51;

namespace CCj
{
	public partial class GCh
	{
		/// <summary>
		/// Returns true when param is "/param1" or "/param2", or starts with either name followed
		/// by "=". For example ("/scan=C:\\", "scan", "x") matches the second pattern. The names go
		/// into the patterns unescaped, so regex characters in them act as pattern syntax. A regex
		/// exception is logged and yields false.
		/// </summary>
		public bool ECA(string param, string param1, string param2)
		{
			bool flag;
			try
			{
				bool flag2 = !Regex.IsMatch(param, string.Format("^/{0}$", param1)) && !Regex.IsMatch(param, string.Format("^/{0}=(.*?)", param1)) && !Regex.IsMatch(param, string.Format("^/{0}$", param2));
				if (flag2)
				{
					flag = Regex.IsMatch(param, string.Format("^/{0}=(.*?)", param2));
				}
				else
				{
					flag = true;
				}
			}
			catch (Exception ex)
			{
				Pqc.g5Q(string.Format("{0}|IsValidParam({1},{2},{3})|error:{4}", new object[]
				{
					this,
					param,
					param1,
					param2,
					ex.Message
				}));
				flag = false;
			}
			return flag;
		}

		public bool FCO()
		{
			// zAq is true only after a bundled database was installed in this call, and later j9u
			// loads receive it.
			this.zAq = false;
			string text = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CompleteDatabase.zip");
			string text2 = Pqc.guK();
			bool flag = this.KAD == null;
			if (flag)
			{
				this.KAD = new uo5();
			}
			this.KAD.foQ(klkx.Hlkr.LoadString("IDS_DB_CHECKING"));
			this.KAD.Koo(true);
			this.KAD.UoU(DateTime.Now);
			bool flag2 = File.Exists(text);
			bool result;
			// With no CompleteDatabase.zip beside the executable, nothing is installed and the
			// result is still true.
			if (flag2)
			{
				bool flag3 = this.bAI != null;
				if (flag3)
				{
					this.KAD.foQ(klkx.Hlkr.LoadString("IDS_DB_INSTALLING"));
					this.bAI(this.KAD);
				}
				// The zip is deleted and iqM.UEy is told about text2 only when H7R succeeds; on
				// failure the zip stays and false is returned.
				bool flag4 = this.xq5.H7R(text, text2, this.VAl);
				if (flag4)
				{
					File.Delete(text);
					this.zAq = true;
					this.iqM.UEy(text2);
					result = true;
				}
				else
				{
					result = false;
				}
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Copies the progress values into the shared KAD object, refreshes the VlSF.hlSZ fields,
		/// then calls bAI. Every exception is swallowed, so a progress failure can never interrupt
		/// a scan.
		/// </summary>
		public void JCV(string message, bool IsIndeterminate, string scanPath, rUw.eScanArea scanArea, int infectionsCount)
		{
			try
			{
				bool flag = this.KAD == null;
				if (flag)
				{
					this.KAD = new uo5();
				}
				this.KAD.foQ(message);
				this.KAD.Koo(IsIndeterminate);
				this.KAD.Ao7(scanPath);
				this.KAD.Coj(infectionsCount);
				this.KAD.ScanArea = scanArea;
				VlSF.hlSZ.kleP = this.FdF();
				bool flag2 = !this.JA7;
				if (flag2)
				{
					// rlem is refreshed only while JA7 is false; kleP is refreshed on every call.
					VlSF.hlSZ.rlem = this.FdF();
				}
				bool flag3 = this.bAI != null;
				if (flag3)
				{
					this.bAI(this.KAD);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Same as JCV, with the scan area fixed at None.
		/// </summary>
		public void vCt(string message, bool IsIndeterminate, string scanPath, int infectionsCount)
		{
			this.JCV(message, IsIndeterminate, scanPath, rUw.eScanArea.None, infectionsCount);
		}

		public bool zCT()
		{
			bool result;
			try
			{
				// No scan type selected means the request is a maintenance action, which runs here
				// and always reports true.
				bool flag = this.HAn == rUw.eScanType.None;
				if (flag)
				{
					this.InitializeOtherOptions();
					result = true;
				}
				else
				{
					this.FOe = this.aYV(rUw.eIgnoreListType.Spyware);
					this.SOr = this.aYV(rUw.eIgnoreListType.Files);
					this.JOx = this.aYV(rUw.eIgnoreListType.Folder);
					// Sorting is required because pYI looks up folders in JOx with BinarySearch.
					this.FOe.Sort();
					this.SOr.Sort();
					this.JOx.Sort();
					// A failed check reports two messages and returns false; an exception, by
					// contrast, is logged and returns true.
					bool flag2 = !this.flBk.UlB0.xlBH();
					if (flag2)
					{
						this.vCt(string.Format(klkx.Hlkr.LoadString("IDS_DB_ERROR_CONFIG"), Srg.Rr9.H4t.ToString().Replace("_", " ")), true, string.Empty, 0);
						this.vCt(klkx.Hlkr.LoadString("IDS_DB_LOWDISK"), true, string.Empty, 0);
						result = false;
					}
					else
					{
						this.vCt(klkx.Hlkr.LoadString("IDS_DB_LOADING"), true, string.Empty, 0);
						result = true;
					}
				}
			}
			catch (Exception ex)
			{
				Pqc.g5Q("LoadPrerequisites()| " + ex.Message);
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Returns false only when BAA is already set, the cookie list cannot load, or YYK fails;
		/// every other path returns true, even after a caught exception.
		/// </summary>
		public bool WCz()
		{
			try
			{
				bool flag = this.KAp != null;
				if (flag)
				{
					this.KAp(true);
				}
				bool bAA = this.BAA;
				if (bAA)
				{
					return false;
				}
				// Results and counters must be reset before wYR refills Cqv.
				this.dYk();
				this.nOi = rUw.eCurrentAction.Scan_In_Progress;
				Vsy vsy = new Vsy();
				vsy.XsX();
				this.wYR();
				bool flag2 = this.TAw && !this.BAA && !this.WYW();
				if (flag2)
				{
					return false;
				}
				bool flag3 = this.lAN && !this.BAA;
				if (flag3)
				{
					this.InitializeFileFixScan();
				}
				bool flag4 = this.mA3 && !this.BAA;
				if (flag4)
				{
					// YYK loads the signature lists that PYB needs, and gY0 frees them afterwards.
					// That is why the qAs branch below must call YYK again.
					if (!this.YYK())
					{
						return false;
					}
					this.iYD();
					this.gY0();
				}
				bool flag5 = this.gAQ && !this.BAA;
				if (flag5)
				{
					this.VYm();
				}
				bool flag6 = this.qAs && !this.BAA;
				if (flag6)
				{
					if (!this.YYK())
					{
						return false;
					}
					this.pYI();
				}
				bool flag7 = this.wAU && !this.BAA;
				if (flag7)
				{
					this.InitializeWindowsSettingsScan();
				}
				// Frees the signature lists a second time, covering a run where only qAs loaded
				// them.
				this.gY0();
				bool flag8 = this.Cqv != null;
				if (flag8)
				{
					this.Cqv.Clear();
				}
				this.Cqv = null;
				try
				{
					GCh.VlsT cleanupState = new GCh.VlsT();
					cleanupState.UlQa = this;
					bool flag9 = this.BAA;
					if (flag9)
					{
						// An early return here skips the WA8 callback and leaves nOi at
						// Scan_In_Progress.
						return true;
					}
					string path = Path.Combine(H5f.H5z(), "Temp");
					bool flag10 = Directory.Exists(path);
					if (flag10)
					{
						try
						{
							// The Temp folder under H5z is deleted recursively; a failure is only
							// logged and the scan continues.
							Directory.Delete(path, true);
						}
						catch (Exception deleteEx)
						{
							Pqc.g5Q("InitializeScan() - tempdir delete | " + deleteEx.Message);
						}
					}
					bool flag11 = this.BAA;
					if (flag11)
					{
						return true;
					}
					cleanupState.blQ6 = Pqc.zua();
					// mlsz runs on its own thread, holding this instance and the path from Pqc.zua
					// in cleanupState.
					new Thread(new ThreadStart(cleanupState.mlsz)).Start();
				}
				catch (Exception ex)
				{
					Pqc.g5Q("InitializeScan() - tempdir | " + ex.Message);
				}
				bool flag12 = this.WA8 != null;
				if (flag12)
				{
					this.WA8(true);
				}
				this.nOi = rUw.eCurrentAction.Scan_Finished;
			}
			catch (Exception ex2)
			{
				Pqc.g5Q("InitializeScan() | " + ex2.Message);
			}
			return true;
		}

		private bool InitializeWindowsSettingsScan()
		{
			bool result;
			try
			{
				// Returns true on every path, including when the scan is skipped or fails.
				GC.Collect();
				bool bAA = this.BAA;
				if (bAA)
				{
					result = true;
				}
				else
				{
					// The registry settings scan is skipped when its name, lowercased, is in the
					// spyware ignore list.
					bool flag = this.FOe.Contains(eal8.Xalp.DalI.ToLower());
					if (flag)
					{
						result = true;
					}
					else
					{
						eal8.Xalp.lalD();
						this.Dq7.ScanRegistry();
						result = true;
					}
				}
			}
			catch (Exception ex)
			{
				Pqc.g5Q("InitializeWindowsSettingsScan() | " + ex.Message);
				result = true;
			}
			return result;
		}

		private bool InitializeFileFixScan()
		{
			try
			{
				GC.Collect();
				bool bAA = this.BAA;
				if (bAA)
				{
					return true;
				}
				// Returns false only when neither the cache nor iqM can supply the FilePathFIX
				// list; exceptions are logged and give true.
				bool flag = !this.wqu.j9u<uEQ<string>>(ref this.nqN, rUw.eDbType.FilePathFIX, this.zAq);
				if (flag)
				{
					bool flag2 = this.iqM.tvt<string>(ref this.nqN, rUw.eDbType.FilePathFIX);
					if (flag2)
					{
						this.wqu.N9f<uEQ<string>>(ref this.nqN, rUw.eDbType.FilePathFIX);
					}
					else
					{
						return false;
					}
				}
				this.RYl();
			}
			catch (Exception ex)
			{
				Pqc.g5Q("InitializeWindowsSettingsScan() | " + ex.Message);
			}
			return true;
		}

		/// <summary>
		/// For each FilePathFIX entry, checks every listed path by calling Ndx with the expanded
		/// path and that entry. LEv is copied with ToList before iterating. While IjH is true the
		/// loop sleeps in 200 ms steps; BAA stops it.
		/// </summary>
		public void RYl()
		{
			try
			{
				Action<string, uEQ<string>> action = new Action<string, uEQ<string>>(this.Ndx);
				foreach (uEQ<string> current in this.nqN)
				{
					try
					{
						while (this.IjH())
						{
							Thread.Sleep(200);
						}
						bool bAA = this.BAA;
						if (bAA)
						{
							break;
						}
						IEnumerable<string> enumerable = (from module in current.LEv()
						select module).ToList<string>();
						using (IEnumerator<string> enumerator2 = enumerable.GetEnumerator())
						{
							while (enumerator2.MoveNext())
							{
								string text = enumerator2.Current;
								try
								{
									string text2 = Environment.ExpandEnvironmentVariables(text);
									while (this.IjH())
									{
										Thread.Sleep(200);
									}
									bool bAA2 = this.BAA;
									if (bAA2)
									{
										return;
									}
									this.oqV++;
									// oqV counts every check, including the extra variants below.
									// Only the first increment is tested, so a multiple can be
									// skipped: 998 becomes 999 (tested), the extra check makes it
									// 1000 (untested), and the next path tests 1001.
									bool flag = this.oqV % 1000 == 0;
									if (flag)
									{
										this.JCV(text2, false, text2, this.cda(), 0);
									}
									bool flag2 = this.oqV % 5000 == 0;
									if (flag2)
									{
										GC.Collect();
									}
									action(text2, current);
									// IndexOf is case-sensitive, so only lowercase tokens trigger
									// these variants. The Program Files variant swaps in
									// ProgramW6432 without expanding other variables in text.
									bool flag3 = text.IndexOf("%programfiles%") > -1 && this.flBk.UlB0.nlB3() == rUw.Platform.X64;
									if (flag3)
									{
										this.oqV++;
										string text3 = text.Replace("%programfiles%", Environment.GetEnvironmentVariable("ProgramW6432"));
										action(text3, current);
									}
									bool flag4 = text.IndexOf("%windir%\\system32\\") > -1 && this.flBk.UlB0.nlB3() == rUw.Platform.X64;
									if (flag4)
									{
										this.oqV++;
										// The same expanded path is checked again between the ml4W
										// and fl4K calls on 64-bit platforms.
										this.flBk.UlB0.ml4W();
										action(text2, current);
										this.flBk.UlB0.fl4K();
									}
									bool flag5 = text.IndexOf("%homepath%\\desktop") > -1;
									if (flag5)
									{
										this.oqV++;
										// Desktop paths are checked a second time against the
										// common desktop folder.
										string text4 = text.Replace("%homepath%\\desktop", this.flBk.UlB0.clB5(rUw.CSIDL.CSIDL_COMMON_DESKTOPDIRECTORY));
										action(text4, current);
									}
								}
								catch (Exception ex)
								{
									Pqc.g5Q("ScanFileFIXReverse()|inner loop| " + ex.Message);
								}
							}
						}
					}
					catch (Exception ex2)
					{
						Pqc.g5Q("cScanEngine()|ScanFileFIXReverse()|inner|exception:" + ex2.Message);
					}
				}
			}
			catch (Exception ex3)
			{
				Pqc.g5Q("cScanEngine()|ScanFileFIXReverse()|exception:" + ex3.Message);
			}
		}

		/// <summary>
		/// Rebuilds Cqv from the spyware database: one eXn per distinct row, holding the id (I),
		/// threat level (L), category (C) and the name (N) passed through Pqc.Uum. A DBNull or
		/// unconvertible value ends the load with a log entry, and the rows already added are kept.
		/// </summary>
		public void wYR()
		{
			try
			{
				bool flag = this.IOF == null;
				if (flag)
				{
					this.IOF = new Dictionary<string, ElsQ>();
				}
				else
				{
					this.IOF.Clear();
				}
				bool flag2 = this.Cqv == null;
				if (flag2)
				{
					this.Cqv = new List<eXn>();
				}
				else
				{
					this.Cqv.Clear();
				}
				this.MqL.T3t(NNK.INm(rUw.eDbType.Spyware), true, false);
				DataSet dataSet = this.MqL.Owk("select distinct I,N,C,L from spywaremaster");
				for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
				{
					eXn eXn = new eXn();
					eXn.VXN(Convert.ToUInt32(dataSet.Tables[0].Rows[i]["I"]));
					eXn.ThreatLevel = Convert.ToInt16(dataSet.Tables[0].Rows[i]["L"]);
					eXn.Category = Convert.ToInt16(dataSet.Tables[0].Rows[i]["C"]);
					eXn.HX3(Pqc.Uum(Convert.ToString(dataSet.Tables[0].Rows[i]["N"])));
					this.Cqv.Add(eXn);
				}
				dataSet.Clear();
				dataSet.Dispose();
			}
			catch (Exception ex)
			{
				Pqc.g5Q("InitializeSpywareDetails() | " + ex.Message);
			}
		}

		/// <summary>
		/// Returns false only when the Cookies list cannot be loaded; after ScanCookies the list is
		/// cleared and nulled to free memory.
		/// </summary>
		public bool WYW()
		{
			bool flag = !this.wqu.j9u<uEQ<string>>(ref this.Qqw, rUw.eDbType.Cookies, this.zAq);
			if (flag)
			{
				bool flag2 = this.iqM.tvt<string>(ref this.Qqw, rUw.eDbType.Cookies);
				if (flag2)
				{
					this.wqu.N9f<uEQ<string>>(ref this.Qqw, rUw.eDbType.Cookies);
				}
				else
				{
					return false;
				}
			}
			this.ScanCookies();
			this.Qqw.Clear();
			this.Qqw = null;
			GC.Collect();
			return true;
		}

		/// <summary>
		/// Loads the FilePaths, Folders, Md5 and FileSignature lists in that order, each from the
		/// cache or iqM. It returns false when any of them is unavailable or BAA is set between
		/// steps.
		/// </summary>
		public bool YYK()
		{
			bool bAA = this.BAA;
			if (bAA)
			{
				return false;
			}
			bool flag = !this.wqu.j9u<uEQ<ulong>>(ref this.iqn, rUw.eDbType.FilePaths, this.zAq);
			if (flag)
			{
				bool flag2 = this.iqM.tvt<ulong>(ref this.iqn, rUw.eDbType.FilePaths);
				if (flag2)
				{
					this.wqu.N9f<uEQ<ulong>>(ref this.iqn, rUw.eDbType.FilePaths);
				}
				else
				{
					return false;
				}
			}
			bool bAA2 = this.BAA;
			if (bAA2)
			{
				return false;
			}
			bool flag3 = !this.wqu.j9u<uEQ<ulong>>(ref this.Hq3, rUw.eDbType.Folders, this.zAq);
			if (flag3)
			{
				bool flag4 = this.iqM.tvt<ulong>(ref this.Hq3, rUw.eDbType.Folders);
				if (flag4)
				{
					this.wqu.N9f<uEQ<ulong>>(ref this.Hq3, rUw.eDbType.Folders);
				}
				else
				{
					return false;
				}
			}
			bool bAA3 = this.BAA;
			if (bAA3)
			{
				return false;
			}
			bool flag5 = !this.wqu.j9u<uEQ<ulong>>(ref this.fqs, rUw.eDbType.Md5, this.zAq);
			if (flag5)
			{
				bool flag6 = this.iqM.tvt<ulong>(ref this.fqs, rUw.eDbType.Md5);
				if (flag6)
				{
					this.wqu.N9f<uEQ<ulong>>(ref this.fqs, rUw.eDbType.Md5);
				}
				else
				{
					return false;
				}
			}
			bool bAA4 = this.BAA;
			if (bAA4)
			{
				return false;
			}
			bool flag7 = !this.wqu.j9u<uEQ<ulong>>(ref this.NqQ, rUw.eDbType.FileSignature, this.zAq);
			if (flag7)
			{
				bool flag8 = this.iqM.tvt<ulong>(ref this.NqQ, rUw.eDbType.FileSignature);
				if (flag8)
				{
					this.wqu.N9f<uEQ<ulong>>(ref this.NqQ, rUw.eDbType.FileSignature);
				}
				else
				{
					return false;
				}
			}
			bool bAA5 = this.BAA;
			if (bAA5)
			{
				return false;
			}
			// The results of these three loads are not checked; a failed load leaves the previous
			// list value in place.
			this.zYp<ulong>(rUw.eDbType.DigSign, ref this.NqE);
			this.zYp<ulong>(rUw.eDbType.SetupSign, ref this.Mqo);
			this.zYp<string>(rUw.eDbType.StrSetupSign, ref this.qqJ);
			bool bAA6 = this.BAA;
			if (bAA6)
			{
				return false;
			}
			// cGlobal now refers to the same Mqo and qqJ list objects, so clearing either one in
			// gY0 empties both views.
			cGlobal.lsSetupSignatures = this.Mqo;
			cGlobal.lsSetupStrings = this.qqJ;
			cGlobal.nMaxFileSize = Srg.Rr9.i4V;
			cGlobal.LogPath = Srg.Rr9.WBQ;
			cGlobal.UnpackerExePath = Path.Combine(H5f.H5z(), "clamunpack\\clamscan.exe");
			cGlobal.ExtractionPath = Pqc.zua();
			bool flag9 = !Directory.Exists(cGlobal.ExtractionPath);
			if (flag9)
			{
				// The extraction folder is created whenever it is missing, before any file scan
				// needs it.
				Directory.CreateDirectory(cGlobal.ExtractionPath);
			}
			GC.Collect();
			return true;
		}

		/// <summary>
		/// Fills list with the items of the first entry of the loaded collection. The ref list is
		/// replaced by a new List, so the previous list object is not changed. An empty collection
		/// makes FirstOrDefault return null; the call on it throws, which is logged and gives
		/// false.
		/// </summary>
		public bool zYp<T>(rUw.eDbType eDbTypeParam, ref List<T> list)
		{
			bool result = false;
			bool result2;
			try
			{
				bool bAA = this.BAA;
				if (bAA)
				{
					result2 = false;
				}
				else
				{
					ICollection<uEQ<T>> collection = null;
					bool flag = !this.wqu.j9u<uEQ<T>>(ref collection, eDbTypeParam, this.zAq);
					if (flag)
					{
						bool flag2 = this.iqM.tvt<T>(ref collection, eDbTypeParam);
						if (flag2)
						{
							this.wqu.N9f<uEQ<T>>(ref collection, eDbTypeParam);
							list = new List<T>(collection.FirstOrDefault<uEQ<T>>().LEv());
						}
						else
						{
							result2 = false;
						}
					}
					else
					{
						list = new List<T>(collection.FirstOrDefault<uEQ<T>>().LEv());
					}
					collection = null;
					result = true;
				}
			}
			catch (Exception ex)
			{
				Pqc.g5Q("GetListfromGenericCollection() | " + ex.Message);
			}
			result2 = result;
			return result2;
		}

		/// <summary>
		/// Runs PYB unless BAA is set; returns true either way.
		/// </summary>
		public bool iYD()
		{
			GC.Collect();
			bool result;
			if (!this.BAA)
			{
				this.PYB();
				result = true;
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Scans each TOP entry according to HAn and returns true on every path. Entries found in
		/// the sorted ignore lists JOx or UOf are skipped.
		/// </summary>
		public bool pYI()
		{
			bool result;
			try
			{
				bool flag = false;
				GC.Collect();
				bool bAA = this.BAA;
				if (bAA)
				{
					result = true;
				}
				else
				{
					this.JCV(klkx.Hlkr.LoadString("IDS_SCN_FILE"), true, string.Empty, rUw.eScanArea.FileSystem, 0);
					for (int i = 0; i < this.TOP.Length; i++)
					{
						string text = this.flBk.UlB0.clB5(rUw.CSIDL.CSIDL_SYSTEM).ToLower();
						flag = false;
						bool flag2 = this.TOP[i].StartsWith(text);
						if (flag2)
						{
							// ml4W is called for paths under the system folder, and fl4K follows
							// only when ml4W returned true.
							flag = this.flBk.UlB0.ml4W();
						}
						// Trailing backslashes are trimmed except at drive roots: "c:\\temp\\"
						// becomes "c:\\temp", while "c:\\" is kept. The trimmed value is written
						// back into TOP.
						bool flag3 = this.TOP[i].EndsWith("\\") && !this.TOP[i].EndsWith(":\\");
						if (flag3)
						{
							this.TOP[i] = this.TOP[i].Substring(0, this.TOP[i].Length - 1);
						}
						// BinarySearch needs JOx and UOf sorted in the default string order; zCT
						// sorts JOx.
						bool flag4 = this.JOx.BinarySearch(this.TOP[i].ToLower()) <= -1 && this.UOf.BinarySearch(this.TOP[i].ToLower()) <= -1;
						if (flag4)
						{
							// Custom scans skip paths for which SY2 is true. Custom and
							// context-menu scans use Au3 to choose between a recursive directory
							// scan and a single file. Single-file scans always scan a file, and
							// any other type recurses the directory.
							bool flag5 = this.HAn == rUw.eScanType.CustomScan;
							if (flag5)
							{
								Pqc.g5Q(Convert.ToString(this.TOP[i]));
								bool flag6 = !this.SY2(this.TOP[i]);
								if (flag6)
								{
									bool flag7 = Pqc.Au3(this.TOP[i]);
									if (flag7)
									{
										this.rYu(new DirectoryInfo(this.TOP[i]), string.Empty, true);
									}
									else
									{
										this.ScanFile(new FileInfo(this.TOP[i]), string.Empty);
									}
								}
							}
							else
							{
								bool flag8 = this.HAn == rUw.eScanType.SingleFileScan;
								if (flag8)
								{
									this.ScanFile(new FileInfo(this.TOP[i]), string.Empty);
								}
								else
								{
									bool flag9 = this.HAn == rUw.eScanType.ContextMenuScan;
									if (flag9)
									{
										bool flag10 = Pqc.Au3(this.TOP[i]);
										if (flag10)
										{
											this.rYu(new DirectoryInfo(this.TOP[i]), string.Empty, true);
										}
										else
										{
											this.ScanFile(new FileInfo(this.TOP[i]), string.Empty);
										}
									}
									else
									{
										this.rYu(new DirectoryInfo(this.TOP[i]), string.Empty, true);
									}
								}
							}
							text = null;
						}
						bool flag11 = flag;
						if (flag11)
						{
							this.flBk.UlB0.fl4K();
						}
					}
					bool flag12 = !this.BAA;
					if (flag12)
					{
						this.JCV(klkx.Hlkr.LoadString("IDS_SCN_FILE_COMPLETED"), false, string.Empty, rUw.eScanArea.FileSystem, 0);
					}
					result = true;
				}
			}
			catch (Exception ex)
			{
				Pqc.g5Q("InitializeFileSystemScan() | " + ex.Message);
				result = true;
			}
			return result;
		}

		public bool VYm()
		{
			GC.Collect();
			bool bAA = this.BAA;
			if (bAA)
			{
				return true;
			}
			// Returns false only when the Registry list cannot be loaded; otherwise yYQ runs and
			// LqU is freed.
			this.JCV(klkx.Hlkr.LoadString("IDS_SCN_LOADREG"), true, string.Empty, rUw.eScanArea.Registry, 0);
			bool flag = !this.wqu.j9u<uEQ<string>>(ref this.LqU, rUw.eDbType.Registry, this.zAq);
			if (flag)
			{
				bool flag2 = this.iqM.tvt<string>(ref this.LqU, rUw.eDbType.Registry);
				if (flag2)
				{
					this.wqu.N9f<uEQ<string>>(ref this.LqU, rUw.eDbType.Registry);
				}
				else
				{
					return false;
				}
			}
			this.yYQ();
			bool flag3 = !this.BAA;
			if (flag3)
			{
				this.JCV(klkx.Hlkr.LoadString("IDS_SCN_REG_COMPLETED"), true, string.Empty, rUw.eScanArea.Registry, 0);
			}
			this.LqU.Clear();
			this.LqU = null;
			GC.Collect();
			return true;
		}

		/// <summary>
		/// Clears and nulls every signature list, Srg.Rr9.F4g and the cGlobal setup lists. The null
		/// checks let it run repeatedly; YYK must be called again before any file scan.
		/// </summary>
		public void gY0()
		{
			bool flag = this.iqn != null;
			if (flag)
			{
				this.iqn.Clear();
			}
			bool flag2 = this.fqs != null;
			if (flag2)
			{
				this.fqs.Clear();
			}
			bool flag3 = this.NqQ != null;
			if (flag3)
			{
				this.NqQ.Clear();
			}
			bool flag4 = this.Hq3 != null;
			if (flag4)
			{
				this.Hq3.Clear();
			}
			this.iqn = (this.fqs = (this.NqQ = (this.Hq3 = null)));
			bool flag5 = this.NqE != null;
			if (flag5)
			{
				this.NqE.Clear();
			}
			bool flag6 = this.Mqo != null;
			if (flag6)
			{
				this.Mqo.Clear();
			}
			bool flag7 = this.qqJ != null;
			if (flag7)
			{
				this.qqJ.Clear();
			}
			this.NqE = (this.Mqo = null);
			this.qqJ = null;
			bool flag8 = Srg.Rr9.F4g != null;
			if (flag8)
			{
				Srg.Rr9.F4g.Clear();
			}
			Srg.Rr9.F4g = null;
			bool flag9 = cGlobal.lsSetupSignatures != null;
			if (flag9)
			{
				cGlobal.lsSetupSignatures.Clear();
			}
			bool flag10 = cGlobal.lsSetupStrings != null;
			if (flag10)
			{
				cGlobal.lsSetupStrings.Clear();
			}
			cGlobal.lsSetupStrings = null;
			cGlobal.lsSetupSignatures = null;
			GC.Collect();
		}

		/// <summary>
		/// Empties every result collection and zeroes the counters before a new scan. GC.Collect
		/// runs in finally, even after a logged exception.
		/// </summary>
		public void dYk()
		{
			try
			{
				bool flag = this.uqC != null;
				if (flag)
				{
					this.uqC.Clear();
				}
				bool flag2 = this.zqY != null;
				if (flag2)
				{
					this.zqY.Clear();
				}
				bool flag3 = this.Eqd != null;
				if (flag3)
				{
					this.Eqd.Clear();
				}
				bool flag4 = this.dqh != null;
				if (flag4)
				{
					this.dqh.Clear();
				}
				bool flag5 = this.Nqj != null;
				if (flag5)
				{
					this.Nqj.Clear();
				}
				bool flag6 = this.Hqb != null;
				if (flag6)
				{
					this.Hqb.Clear();
				}
				bool flag7 = this.Ndf() != null;
				if (flag7)
				{
					this.Ndf().Clear();
				}
				bool flag8 = eal8.Xalp.Hal0 != null;
				if (flag8)
				{
					eal8.Xalp.Hal0.Clear();
				}
				bool flag9 = eal8.Xalp.zalk != null;
				if (flag9)
				{
					eal8.Xalp.zalk.Clear();
				}
				this.uqC = (this.zqY = (this.Eqd = (this.dqh = null)));
				this.Nqj = (this.Hqb = null);
				this.dd1(null);
				this.bdM(0);
				this.oqV = 0;
				this.jqt = 0;
				this.CqT = 0;
				this.eqz = 0;
				this.tA6 = 0;
				this.wAa = 0;
			}
			catch (Exception ex)
			{
				Pqc.g5Q("ResetAllResults() | " + ex.Message);
			}
			finally
			{
				GC.Collect();
			}
		}

		/// <summary>
		/// Runs only the first enabled action, tested in order: update (KO0), quarantine listing
		/// (HAo), restore (oAJ), delete (yOk), add file or folder ignore (xAV, nAt), remove folder
		/// or file ignore (yAz, bAT), then pass the file or folder ignore list to EA2 or lAH.
		/// </summary>
		private void InitializeOtherOptions()
		{
			try
			{
				bool kO = this.KO0;
				if (kO)
				{
					this.nOi = rUw.eCurrentAction.Update_In_Progress;
					this.SYr();
					this.nOi = rUw.eCurrentAction.Update_Finished;
				}
				else
				{
					bool hAo = this.HAo;
					if (hAo)
					{
						VlSF.hlSZ.WlP0 = this.WqH.UJF();
					}
					else
					{
						bool oAJ = this.oAJ;
						if (oAJ)
						{
							bool flag = !string.IsNullOrEmpty(this.HAC);
							if (flag)
							{
								List<string> list = new List<string>();
								// HAC holds ids separated by '|'. "a||b" calls eYG with "a", "",
								// "b"; the empty id reuses HAC, which by then is "a", so "a" is
								// restored twice.
								list = this.HAC.Split(new char[]
								{
									'|'
								}).ToList<string>();
								foreach (string param in list)
								{
									this.eYG(param);
								}
								list = null;
							}
							else
							{
								this.eYG(string.Empty);
							}
						}
						else
						{
							bool yOk = this.yOk;
							if (yOk)
							{
								this.nOi = rUw.eCurrentAction.QuarantineDelete_In_Progress;
								bool flag2 = !string.IsNullOrEmpty(this.qOS);
								if (flag2)
								{
									List<string> list2 = new List<string>();
									list2 = this.qOS.Split(new char[]
									{
										'|'
									}).ToList<string>();
									foreach (string guID in list2)
									{
										this.WqH.vJg(guID);
									}
									list2 = null;
								}
								else
								{
									// An empty id is passed through unchanged to vJg.
									this.WqH.vJg(string.Empty);
								}
								this.nOi = rUw.eCurrentAction.QuarantineDelete_In_Finished;
							}
							else
							{
								bool xAV = this.xAV;
								if (xAV)
								{
									bool flag3 = false;
									this.fYO(this.XOl, rUw.eIgnoreListType.Files, true, out flag3);
								}
								else
								{
									bool nAt = this.nAt;
									if (nAt)
									{
										bool flag4 = false;
										this.fYO(this.FOR, rUw.eIgnoreListType.Folder, true, out flag4);
									}
									else
									{
										bool yAz = this.yAz;
										if (yAz)
										{
											this.RemoveFromIgnoreList(this.OO4, rUw.eIgnoreListType.Folder);
										}
										else
										{
											bool bAT = this.bAT;
											if (bAT)
											{
												this.RemoveFromIgnoreList(this.UOB, rUw.eIgnoreListType.Files);
											}
											else
											{
												bool jO6 = this.jO6;
												if (jO6)
												{
													bool flag5 = this.EA2 != null;
													if (flag5)
													{
														this.EA2(this.aYV(rUw.eIgnoreListType.Files));
													}
												}
												else
												{
													bool yOa = this.YOa;
													if (yOa)
													{
														bool flag6 = this.lAH != null;
														if (flag6)
														{
															this.lAH(this.aYV(rUw.eIgnoreListType.Folder));
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Pqc.g5Q("InitializeOtherOptions()| " + ex.Message);
			}
		}

		/// <summary>
		/// A non-empty guID replaces HAC; an empty one restores whatever HAC already holds. The
		/// result of LJM is returned, with nOi marking the start and end.
		/// </summary>
		public bool eYG(string guID)
		{
			bool flag = false;
			this.nOi = rUw.eCurrentAction.QuarantineRestore_In_Progess;
			bool flag2 = !string.IsNullOrEmpty(guID);
			if (flag2)
			{
				this.HAC = guID;
			}
			flag = this.WqH.LJM(this.HAC);
			this.nOi = rUw.eCurrentAction.QuarantineRestore_Finished;
			return flag;
		}
	}
}
