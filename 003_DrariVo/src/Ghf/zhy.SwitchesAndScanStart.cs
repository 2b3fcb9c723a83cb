using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using MalwareScan;
using cqVA;
using SignatureCache;
namespace MalwareScan
{
	public partial class zhy
	{
		// params parsing from the command line
		private bool IsValidParam(string arg, List<string> args)
		{
			// clean arg
			arg = arg.ToLower();
			// A leading "-" becomes "/", so "-ds" and "/ds" match the same switch. The whole
			// argument is lowercased first, so any path or name taken after "=" is also lowercase.
			if (arg.IndexOf("-") == 0)
			{
				arg = "/" + arg.Substring(1).ToLower();
			}
			// check for binary options first
			if (aH8(arg, "config", "configuration"))
			{
				// Only "1" or "2" after "=" is accepted. Any other value, or no "=", rejects the
				// switch.
				var index = arg.IndexOf("=");
				if (index != -1)
				{
					var value = arg.Substring(index + 1);
					switch (value)
					{
						case "1":
							wkC.gk2.IwY = pee.pex.eLoadConfiguration.BEST_SYSTEM_PERFORMANCE;
							return true;
						case "2":
							wkC.gk2.IwY = pee.pex.eLoadConfiguration.BEST_APPLICATION_PERFORMANCE;
							return true;
					}
				}
				return false;
			}
			// Deep scan sets together the flags that /m, /c, /r and /fs set one at a time, rooted
			// at the system drive, e.g. "C:\".
			if (arg.Equals("/deepscan") || arg.Equals("/ds"))
			{
				UOJ = pee.pex.eScanType.DeepScan;
				OGE = true;
				UGb = true;
				sGP = true;
				XGW = true;
				IGp = System.Environment.GetEnvironmentVariable("systemdrive") + "\\";
				return ltt.RKZ(IGp, out oG6);
			}
			if (arg.Equals("/u") || arg.Equals("/update"))
			{
				UOJ = pee.pex.eScanType.None;
				MGj = true;
				return true;
			}
			if (arg.Equals("/m") || arg.Equals("/memory"))
			{
				UOJ = pee.pex.eScanType.CustomScan;
				OGE = true;
				return true;
			}
			if (arg.Equals("/c") || arg.Equals("/cookies"))
			{
				UOJ = pee.pex.eScanType.CustomScan;
				UGb = true;
				return true;
			}
			if (arg.Equals("/r") || arg.Equals("/registry"))
			{
				UOJ = pee.pex.eScanType.CustomScan;
				sGP = true;
				return true;
			}
			if (arg.Equals("/ws") || arg.Equals("/windowssettings"))
			{
				UOJ = pee.pex.eScanType.CustomScan;
				wG5 = true;
				return true;
			}
			if (arg.Equals("/qs") || arg.Equals("/quickscan"))
			{
				// Unlike the other scan switches, quick scan also writes its choices into
				// wkC.gk2.nG9.
				wkC.gk2.nG9.ScanType = UOJ = pee.pex.eScanType.QuickScan;
				OGE = true;
				UGb = true;
				sGP = true;
				XGW = true;
				wkC.gk2.nG9.ScanWindowsSettings = true;
				wkC.gk2.nG9.AIToggle = true;
				wkC.gk2.nG9.ScanCookies = wkC.gk2.nG9.ScanMemory = wkC.gk2.nG9.ScanRegistry = true;
				uNq(eNR().ToArray());
				return true;
			}
			if (aH8(arg, "sf", "scanfile"))
			{
				UOJ = pee.pex.eScanType.SingleFileScan;
				var index = arg.IndexOf("=");
				dt7.SetLogResults(true);
				XGW = true;
				if (index != -1)
				{
					// The value is everything after the first "=", so "/sf=a=b" yields "a=b".
					IGp = arg.Substring(index + 1);
					return ltt.HKd(IGp, out oG6);
				}
				else
				{
					return false;
				}
			}
			if (aH8(arg, "fs", "files"))
			{
				UOJ = pee.pex.eScanType.CustomScan;
				var index = arg.IndexOf("=");
				dt7.SetLogResults(true);
				XGW = true;
				if (index != -1)
				{
					IGp = arg.Substring(index + 1);
					return ltt.RKZ(IGp, out oG6);
				}
				else
				{
					IGp = System.Environment.GetEnvironmentVariable("systemdrive") + "\\";
					return ltt.RKZ(IGp, out oG6);
				}
			}
			if (arg.Equals("/ql") || arg.Equals("/quarantinelist"))
			{
				if (q7w())
				{
					// /ql is accepted only when no scan type is set yet or it is the only
					// argument. It then clears the scan type, so no scan runs.
					if (UOJ != pee.pex.eScanType.None && args.Count > 1)
					{
						return false;
					}
					UOJ = pee.pex.eScanType.None;
					HXK(true);
					return true;
				}
				else
				{
					return false;
				}
			}
			if (aH8(arg, "qr", "quarantinerestore"))
			{
				if (q7w())
				{
					// Restore and delete cannot be combined. /qr is refused after /qd, and /qd is
					// refused after /qr.
					if (eGs)
					{
						return false;
					}
					else
					{
						if (UOJ != pee.pex.eScanType.None && args.Count > 1)
						{
							return false;
						}
						UOJ = pee.pex.eScanType.None;
						eGr = true;
						var index = arg.IndexOf("=");
						if (index != -1)
						{
							KGe = arg.Substring(index + 1);
						}
						else
						{
							KGe = string.Empty;
						}
						return true;
					}
				}
				else
				{
					return false;
				}
			}
			if (aH8(arg, "qd", "quarantinedelete"))
			{
				if (q7w())
				{
					if (eGr)
					{
						return false;
					}
					else if (UOJ != pee.pex.eScanType.None)
					{
						return false;
					}
					UOJ = pee.pex.eScanType.None;
					eGs = true;
					var index = arg.IndexOf("=");
					if (index != -1)
					{
						MG4 = arg.Substring(index + 1);
					}
					else
					{
						MG4 = string.Empty;
					}
					return true;
				}
				else
				{
					return false;
				}
			}
			if (aH8(arg, "q", "quarantine"))
			{
				if (q7w())
				{
					// /q needs a scan type set by an earlier switch, so it must come after the
					// scan switch. Without "=" it falls back to cqVA.pqVB.Rqtd.
					if (UOJ == pee.pex.eScanType.None)
					{
						return false;
					}
					sGu = true;
					var index = arg.IndexOf("=");
					if (index != -1)
					{
						UGT = arg.Substring(index + 1);
						return ltt.cKo(UGT, true, 0);
					}
					else
					{
						UGT = cqVA.pqVB.Rqtd;
						return true;
					}
				}
				else
				{
					return false;
				}
			}
			if (arg.Equals("/d") || arg.Equals("/delete"))
			{
				if (q7w())
				{
					UGC = true;
					return true;
				}
				else
				{
					return false;
				}
			}
			if (aH8(arg, "rifile", "removeignorefile"))
			{
				// The ignore-list switches must be the only argument, and they clear the scan
				// type.
				if (args.Count > 1)
				{
					return false;
				}
				UOJ = pee.pex.eScanType.None;
				var index = arg.IndexOf("=");
				if (index != -1)
				{
					HGO = true;
					return ltt.HKd(arg.Substring(index + 1), out MGx);
				}
				else
				{
					HGO = true;
					return true;
				}
			}
			if (aH8(arg, "ridir", "removeignoredirectory"))
			{
				if (args.Count > 1)
				{
					return false;
				}
				UOJ = pee.pex.eScanType.None;
				var index = arg.IndexOf("=");
				if (index != -1)
				{
					zG1 = true;
					return ltt.RKZ(arg.Substring(index + 1), out sGZ);
				}
				else
				{
					zG1 = true;
					return true;
				}
			}
			if (aH8(arg, "ifilelist", "ignorefilelist"))
			{
				if (args.Count > 1)
				{
					return false;
				}
				UOJ = pee.pex.eScanType.None;
				sGJ = true;
				return true;
			}
			if (arg.Equals("/idirlist") || arg.Equals("/ignoredirectorylist"))
			{
				if (args.Count > 1)
				{
					return false;
				}
				UOJ = pee.pex.eScanType.None;
				TG3 = true;
				return true;
			}
			if (aH8(arg, "ifile", "ignorefile"))
			{
				if (args.Count > 1)
				{
					return false;
				}
				UOJ = pee.pex.eScanType.None;
				var index = arg.IndexOf("=");
				if (index != -1)
				{
					dGY = arg.Substring(index + 1);
					J7b(true);
					return true;
				}
				else
				{
					return false;
				}
			}
			if (aH8(arg, "idir", "ignoredirectory"))
			{
				if (args.Count > 1)
				{
					return false;
				}
				UOJ = pee.pex.eScanType.None;
				var index = arg.IndexOf("=");
				if (index != -1)
				{
					pGM = arg.Substring(index + 1);
					G7u(true);
					return true;
				}
				else
				{
					return false;
				}
			}
			if (aH8(arg, "xl", "xmllog"))
			{
				var index = arg.IndexOf("=");
				eGB = true;
				if (index != -1)
				{
					yGF = arg.Substring(index + 1);
					if (ltt.cKo(yGF, true, 1))
					{
						// FileMode.Truncate throws on a missing file, hence the Exists check. A
						// failed truncate is only logged, and the switch is still accepted.
						if (System.IO.File.Exists(yGF))
						{
							try
							{
								System.IO.FileStream stream = new FileStream(yGF, System.IO.FileMode.Truncate, System.IO.FileAccess.ReadWrite, System.IO.FileShare.Read);
								stream.Close();
							}
							catch (Exception ex)
							{
								ltt.nKb(string.Format("{0}|IsValidParam({1})|clear log file|error:{2}", this, arg, ex.Message));
							}
						}
						return true;
					}
					else
					{
						return false;
					}
				}
				else
				{
					// The default name is "aspcmd_" plus MM-dd-yy-hhmmss on the system drive root.
					// "hh" is a 12-hour clock.
					yGF = Path.Combine(Environment.GetEnvironmentVariable("systemdrive") + "\\", "aspcmd_" + System.DateTime.Now.ToString("MM-dd-yy-hhmmss")) + ".xml";
					return true;
				}
			}
			if (aH8(arg, "lr", "logresults"))
			{
				// /l and /lr share FG2, so only the first of them is accepted. jGR records which
				// one it was: true for /l, false for /lr.
				if (FG2)
				{
					return false;
				}
				var index = arg.IndexOf("=");
				dt7.SetLogResults(true);
				FG2 = true;
				jGR = false;
				if (index != -1)
				{
					var logPath = arg.Substring(index + 1);
					dt7.SetLogPath(logPath);
					QG0 = logPath;
					if (ltt.cKo(QG0, true, 1))
					{
						if (System.IO.File.Exists(QG0))
						{
							try
							{
								System.IO.FileStream stream = new FileStream(QG0, System.IO.FileMode.Truncate, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite);
								stream.Close();
							}
							catch (Exception ex)
							{
								ltt.nKb(string.Format("{0}|IsValidParam({1})|clear log file|error:{2}", this, arg, ex.Message));
							}
						}
						return true;
					}
					else
					{
						return false;
					}
				}
				else
				{
					var logPath = Path.Combine(Environment.GetEnvironmentVariable("systemdrive") + "\\", "aspcmd_" + System.DateTime.Now.ToString("MM-dd-yy-hhmmss")) + ".log";
					dt7.SetLogPath(logPath);
					QG0 = logPath;
					return true;
				}
			}
			if (aH8(arg, "l", "log"))
			{
				var index = arg.IndexOf("=");
				if (FG2)
				{
					return false;
				}
				FG2 = true;
				jGR = true;
				dt7.SetLogResults(true);
				if (index != -1)
				{
					var logPath = arg.Substring(index + 1);
					dt7.SetLogPath(logPath);
					QG0 = logPath;
					if (ltt.cKo(QG0, true, 1))
					{
						if (System.IO.File.Exists(QG0))
						{
							try
							{
								System.IO.FileStream stream = new FileStream(QG0, System.IO.FileMode.Truncate, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite);
								stream.Close();
							}
							catch (Exception ex)
							{
								ltt.nKb(string.Format("{0}|IsValidParam({1})|clear log file|error:{2}", this, arg, ex.Message));
							}
						}
						return true;
					}
					else
					{
						return false;
					}
				}
				else
				{
					var logPath = Path.Combine(Environment.GetEnvironmentVariable("systemdrive") + "\\", "aspcmd_" + System.DateTime.Now.ToString("MM-dd-yy-hhmmss")) + ".log";
					dt7.SetLogPath(logPath);
					QG0 = logPath;
					return true;
				}
			}
			if (aH8(arg, "extexclude", "extexclude"))
			{
				if (UOJ != pee.pex.eScanType.None && args.Count < 2) return false;
				var index = arg.IndexOf("=");
				if (index != -1)
				{
					EG9 = ltt.tKa(arg.Substring(index + 1));
					return true;
				}
				else
				{
					return false;
				}
			}
			if (aH8(arg, "ext", "ext"))
			{
				// /ext and /scancompress need a scan type set by an earlier switch.
				if (UOJ == pee.pex.eScanType.None)
				{
					return false;
				}
				var index = arg.IndexOf("=");
				if (index != -1)
				{
					MGg = ltt.tKa(arg.Substring(index + 1));
					return true;
				}
				else
				{
					return false;
				}
			}
			if (arg.Equals("/scancompress"))
			{
				if (UOJ == pee.pex.eScanType.None)
				{
					return false;
				}
				else
				{
					dGn = true;
					return true;
				}
			}
			if (aH8(arg, "jl", "jsonlog"))
			{
				int index = arg.IndexOf("=");
				XGV = true;
				if (index != -1)
				{
					xGK = arg.Substring(index + 1);
					if (ltt.cKo(xGK, true, 1))
					{
						if (System.IO.File.Exists(xGK))
						{
							try
							{
								System.IO.FileStream stream = new FileStream(xGK, System.IO.FileMode.Truncate, System.IO.FileAccess.ReadWrite, System.IO.FileShare.Read);
								stream.Close();
							}
							catch (Exception ex)
							{
								ltt.nKb(string.Format("{0}|IsValidParam({1})|clear log file|error:{2}", this, arg, ex.Message));
							}
						}
						return true;
					}
					else
					{
						return false;
					}
				}
				else
				{
					xGK = Path.Combine(Environment.GetEnvironmentVariable("systemdrive") + "\\", "aspcmd_" + System.DateTime.Now.ToString("MM-dd-yy-hhmmss")) + ".json";
					return true;
				}
			}
			return false;
		}
		#region Helpers                                        
		/// <summary>
		/// Matches "/short" or "/long" exactly, or either one followed by "=" and any value,
		/// including an empty one. A longer switch never matches a shorter name: "/qr" fails "q"
		/// because the next character must be "=" or the end.
		/// </summary>
		public  bool aH8(string arg, string shortName, string longName)
		{
			try
			{
				if (Regex.IsMatch(arg, string.Format("^/{0}$", shortName)) || Regex.IsMatch(arg, string.Format("^/{0}=(.*?)", shortName)) || Regex.IsMatch(arg, string.Format("^/{0}$", longName)) || Regex.IsMatch(arg, string.Format("^/{0}=(.*?)", longName)))
				{
					return true;
				}
				return false;
			}
			catch (Exception ex)
			{
				ltt.nKb(string.Format("{0}|IsValidParam({1},{2},{3})|error:{4}", this, arg, shortName, longName, ex.Message));
				return false;
			}
		}

		/// <summary>
		/// Installs the bundled CompleteDatabase.zip into the database folder. The archive is
		/// deleted only after C99 succeeds, so a failed install is tried again next run. With no
		/// archive, nothing is installed and the result is true.
		/// </summary>
		public bool Ah1()
		{
			vGw = false;
			string archivePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CompleteDatabase.zip");
			string databaseFolder = ltt.GetDatabaseFolder();
			if (pAg == null)
				pAg = new ProgressReports.ProgressReport();

			pAg.SetMessage(vqdk.IqdW.LoadString("IDS_DB_CHECKING"));
			pAg.SetShowProgress(true);
			pAg.SetStartedAt(DateTime.Now);

			if (System.IO.File.Exists(archivePath))
			{
				if (ScanProgress != null)
				{
					pAg.SetMessage(vqdk.IqdW.LoadString("IDS_DB_INSTALLING"));
					ScanProgress(pAg);
				}
				if (Utk.ExtractArchive(archivePath, databaseFolder, iAY))
				{
					File.Delete(archivePath);
					// vGw marks a freshly installed database. QH3 passes it on when loading
					// definitions.
					vGw = true;
					dt7.xDo(databaseFolder);
					return true;
				}
				else
					return false;
			}
			return true;
		}

		/// <summary>
		/// Exceptions are swallowed so that progress reporting can never abort a scan. BqW4 is
		/// refreshed only while COP is false.
		/// </summary>
		public void cHq(string status, bool isInfo, string itemPath, pee.pex.eScanArea scanArea, int count)
		{
			try
			{
				if (pAg == null) pAg = new ProgressReports.ProgressReport();
				pAg.SetMessage(status);
				pAg.SetShowProgress(isInfo);
				pAg.SetFullPath(itemPath);
				pAg.SetTotal(count);
				pAg.ScanArea = scanArea;
				cqVA.pqVB.oPQb = slb();
				if (COP == false)
				{
					cqVA.pqVB.BqW4 = slb();
				}
				if (ScanProgress != null)
					ScanProgress(pAg);
			}
			catch (Exception)
			{

			}
		}

		public void YHm(string status, bool isInfo, string itemPath, int count)
		{
			cHq(status, isInfo, itemPath, pee.pex.eScanArea.None, count);
		}

		/// <summary>
		/// Returns false only when the wEWU check fails. Any exception is logged and still returns
		/// true.
		/// </summary>
		public bool FhY()
		{
			try
			{
				// With no scan type, for example after /u or a quarantine or ignore-list switch,
				// nH4 runs instead of loading ignore lists.
				if (UOJ == pee.pex.eScanType.None)
				{
					InitializeOtherOptions();
					return true;
				}
				uGS = GetFromIgnoreList(pee.pex.eIgnoreListType.Spyware);
				IGL = GetFromIgnoreList(pee.pex.eIgnoreListType.Files);
				eGD = GetFromIgnoreList(pee.pex.eIgnoreListType.Folder);

				uGS.Sort();
				IGL.Sort();
				eGD.Sort();

				if (!EngineInterop.SystemCalls.wEWU())
				{
					this.YHm(string.Format(vqdk.IqdW.LoadString("IDS_DB_ERROR_CONFIG"), (wkC.gk2.IwY.ToString()).Replace("_", " ")), true, string.Empty, 0);
					this.YHm(vqdk.IqdW.LoadString("IDS_DB_LOWDISK"), true, string.Empty, 0);
					return false;
				}

				this.YHm(vqdk.IqdW.LoadString("IDS_DB_LOADING"), true, string.Empty, 0);
			}
			catch (Exception ex)
			{
				ltt.nKb("LoadPrerequisites()| " + ex.Message);
			}

			return true;
		}

		/// <summary>
		/// hG8 is checked before each stage, so once it is set the remaining stages are skipped.
		/// Memory and file stages also require SvK to succeed. An exception is logged and still
		/// returns true.
		/// </summary>
		public bool thz() // Scan Initialize Method
		{
			try
			{
				if (ScanStarted != null)
				{
					ScanStarted(true);
				}
				if (hG8)
				{
					return false;
				}
				ResetScanResults();
				nGl = pee.pex.eCurrentAction.Scan_In_Progress;
				InitializeSpywareDatabase();
				if (UGb && !hG8)
				{

					if (!InitializeCookieScan())
					{
						return false;
					}
				}
				if (rGy && !hG8)
				{
					QH3();
				}
				if (OGE && !hG8)
				{

					if (!InitializeFileScan())
					{
						return false;
					}
					InitializeMemoryScan();
					ReleaseFileScanDatabases();
				}
				if (sGP && !hG8)
				{
					InitializeRegistryScan();
				}
				if (XGW && !hG8)
				{
					if (!InitializeFileScan())
					{
						return false;
					}
					iH9();
				}
				if (wG5 && !hG8)
				{
					pHJ();
				}
				ReleaseFileScanDatabases();
				if (DAU != null)
				{
					DAU.Clear();
				}
				DAU = null;
				try
				{

					var worker = new cEwa();
					worker.UEwS = this;
					if (hG8)
					{
						return false;
					}

					// The Temp folder is removed recursively before the worker thread starts.
					// Scan_Finished is set right after Start, while the worker may still be
					// running.
					var tempDirectory = System.IO.Path.Combine(EngineSupport.M0N.GetProgramFolder(), "Temp");
					if (System.IO.Directory.Exists(tempDirectory))
					{
						try
						{
							System.IO.Directory.Delete(tempDirectory, true);
						}
						catch (Exception deleteEx)
						{
							ltt.nKb("InitializeScan() - tempdir delete | " + deleteEx.Message);
						}
					}
					if (hG8)
					{
						return false;
					}
					worker.EEw6 = ltt.GetUnpackFolder();
					new Thread(worker.VEwl).Start();
				}
				catch (Exception ex)
				{
					ltt.nKb("InitializeScan() - tempdir | " + ex.Message);
				}
				if (ScanFinished != null)
				{
					ScanFinished(true);
				}
				nGl = pee.pex.eCurrentAction.Scan_Finished;
			}
			catch (Exception ex)
			{
				ltt.nKb("InitializeScan() | " + ex.Message);
			}
			return true;
		}
		private bool pHJ()
		{
			try
			{
				GC.Collect();
				if (hG8)
				{
					return true;
				}
				// The Windows settings scan is skipped when its lowercased name is on the spyware
				// ignore list.
				if (uGS.Contains(WindowsSettingsResults.RestrictedSettingsFound.GroupName.ToLower()))
				{
					return true;
				}
				WindowsSettingsResults.RestrictedSettingsFound.Clear();
				ith.ScanRegistry();
			}
			catch (Exception ex)
			{
				ltt.nKb("InitializeWindowsSettingsScan() | " + ex.Message);
			}
			return true;
		}

		private bool QH3()
		{
			try
			{
				GC.Collect();
				if (hG8)
				{
					return true;
				}
				// Definitions come from Atf first. If that fails, dt7 supplies them and they are
				// stored back through eYN. If both fail, nothing is scanned.
				if (!Atf.aYc<hxy.oxb<string>>(ref eAy, pee.pex.eDbType.FilePathFIX, vGw))
				{
					if (dt7.TD1<string>(ref eAy, pee.pex.eDbType.FilePathFIX))
					{

						Atf.eYN<hxy.oxb<string>>(ref eAy, pee.pex.eDbType.FilePathFIX);
					}
					else
					{
						return false;
					}
				}
				ScanFileFIXReverse();
			}
			catch (Exception ex)
			{
				ltt.nKb("InitializeWindowsSettingsScan() | " + ex.Message);
			}
			return true;
		}



		public void ScanFileFIXReverse() // ScanFileFIXReverse 
		{

			var scanAction = new Action<string, hxy.oxb<string>>(Box);
			try
			{
				var enumerator = eAy.GetEnumerator();
				while (enumerator.MoveNext())
				{
					try
					{
						// Waits in 200 ms steps while lXc holds, then checks hG8 so a stop request
						// is honoured right after the wait.
						while (lXc())
						{
							Thread.Sleep(200);
						}
						if (hG8)
						{
							return;
						}
						var definition = enumerator.Current;
						foreach (var entry in (from m in definition.YxI()
											  select m).ToList())
						{
							try
							{
								var expandedPath = Environment.ExpandEnvironmentVariables(entry);
								while (lXc())
								{
									Thread.Sleep(200);
								}
								if (hG8)
								{
									return;
								}
								// EAq also counts the extra x64 and desktop passes. An x64
								// "%programfiles%" entry therefore advances it by 2, which shifts
								// the 1000 and 5000 step points.
								EAq++;
								if (EAq % 1000 == 0)
								{
									cHq(expandedPath, false, expandedPath, GetScanArea(), 0);
								}
								if (EAq % 5000 == 0)
								{
									GC.Collect();
								}
								scanAction(expandedPath, definition);
								// On x64 the same entry is scanned a second time under
								// ProgramW6432, so the 64-bit Program Files folder is covered too.
								if (entry.IndexOf("%programfiles%") > -1 && EngineInterop.SystemCalls.GetPlatform() == pee.pex.Platform.X64)
								{
									EAq++;
									var programFilesPath = entry.Replace("%programfiles%", Environment.GetEnvironmentVariable("ProgramW6432"));
									scanAction(programFilesPath, definition);
								}
								if (entry.IndexOf("%windir%\\system32\\") > -1 && EngineInterop.SystemCalls.GetPlatform() == pee.pex.Platform.X64)
								{
									EAq++;
									// The same expanded path is scanned a second time, between the
									// aEWl and bEW6 calls.
									EngineInterop.SystemCalls.DisableRedirection();
									scanAction(expandedPath, definition);
									EngineInterop.SystemCalls.RevertRedirection();
								}
								// Desktop entries are also scanned against the common desktop
								// folder.
								if (entry.IndexOf("%homepath%\\desktop") > -1)
								{
									EAq++;
									var desktopPath = entry.Replace("%homepath%\\desktop", EngineInterop.SystemCalls.GetShellFolder(pee.pex.CSIDL.CSIDL_COMMON_DESKTOPDIRECTORY));
									scanAction(desktopPath, definition);
								}
							}
							catch (Exception ex2)
							{
								ltt.nKb("ScanFileFIXReverse()|inner loop| " + ex2.Message);
							}
						}
					}
					catch (Exception ex)
					{
						ltt.nKb("cScanEngine()|ScanFileFIXReverse()|inner|exception:" + ex.Message);
					}
				}
			}
			catch (Exception ex)
			{
				ltt.nKb("cScanEngine()|ScanFileFIXReverse()|exception:" + ex.Message);
			}
		}

		#endregion
	}
}
