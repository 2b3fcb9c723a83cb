using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ScanResults;
using Updates;
using ResultLogs;
using MalwareScan;
using ProgressReports;
using wCA;
using pex = pee.pex;
namespace MalwareScan
{
	/// <summary>
	/// Static state shared by every instance; Dispose on any instance nulls RdM, ldh, Mdv and Jdy
	/// for all callers.
	/// </summary>
	public class ASPHelper : IDisposable
	{
		public static zhy RdM;

		public static Updater ldh;

		public static pCB Mdv;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private static bool autoClean;

		public static Stopwatch ScanTimer = new Stopwatch();

		public static string Hdf = string.Empty;

		private static bool updateFinished;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private static bool scanAfterUpdate;

		/// <summary>
		/// Report base name; edg sets it to "log_" plus the local time, Vdu replaces it with the
		/// stored log path.
		/// </summary>
		public static string QdO = string.Empty;

		private static int progressCount;

		/// <summary>
		/// Scan start time; DdN writes it as the JSON header date, while Td4 stamps the XML header
		/// with the time of writing.
		/// </summary>
		public static DateTime Tdm = DateTime.Now;

		/// <summary>
		/// The main window makes one for each scan, quarantine or quarantine list with its scan
		/// engine, updater and log helper, which the statics then hold until a Dispose.
		/// </summary>
		public ASPHelper(zhy engine, Updater updater, pCB helper)
		{
			RdM = engine;
			ldh = updater;
			Mdv = helper;
		}

		public class Iq7V
		{
			public string date { get; set; }

			public string istrial { get; set; }

			public string system { get; set; }

			public string os { get; set; }

			public string dbversion { get; set; }

			public string scantype { get; set; }

			public string time { get; set; }

			public string objectscanned { get; set; }

			public string objectfound { get; set; }

			public string cultureinfo { get; set; }

			public string Aborted { get; set; }

			public string pname { get; set; }

			public string company { get; set; }

			public string version { get; set; }

			public List<yqwu.iqwJ.ASt6> avinfo { get; set; }
		}

		/// <summary>
		/// Accessors for the auto-clean, scan-after-update and update-finished flags.
		/// </summary>
		public static bool Mdn()
		{
			return autoClean;
		}

		public static void SetAutoClean(bool value)
		{
			autoClean = value;
		}

		public static bool GetScanAfterUpdate()
		{
			return scanAfterUpdate;
		}

		public static void Jdi(bool value)
		{
			scanAfterUpdate = value;
		}

		public static bool IsUpdateFinished()
		{
			return updateFinished;

		}

		public static void SetUpdateFinished(bool value)
		{
			updateFinished = value;
		}

		/// <summary>
		/// Validates arguments, updates signatures, loads the database, scans, then loads the last
		/// results and marks which threat groups to clean. RdM.ryM(true) flags an abort but
		/// processing continues.
		/// </summary>
		public bool MZI(string[] args)
		{
			// Stays false unless parameter parsing succeeds; a later failure to load results sets
			// it back to false.
			bool result = false;
			try
			{
				if (!RdM.TyE())
				{
					if (!RdM.phQ(args))
					{
						Mdv.PC0("Invalid Parameters Specified Aborting...");
						RdM.ryM(true);
						result = false;
					}
					else
					{
						result = true;
					}
				}
				// A requested scan is deferred until the update finishes by setting
				// scanAfterUpdate.
				if (RdM.tfw())
				{
					if (RdM.ScanType != 0)
					{
						Jdi(true);
					}
					OdJ();
				}
				if (!RdM.TyE() && !RdM.Ah1())
				{
					Console.WriteLine("Error Loading Complete database Aborting...");
					RdM.ryM(true);
				}
				// A database version of 0 means no definitions are present, so a scan cannot run.
				if (RdM.ScanType != 0 && wkC.gk2.EsQ == 0)
				{
					Console.WriteLine("Database definitions not found. Please run /update command for downloading updates");
					RdM.ryM(true);
				}
				if (!RdM.TyE())
				{
					if (RdM.FhY())
					{
						if (RdM.thz())
						{
							if (RdM.ScanType != 0)
							{
								RdM.cvv();
								// The scan leaves large result sets behind, so memory is reclaimed
								// before cleaning starts.
								GC.Collect();
								if (Mdn() && (RdM.zys() || RdM.MyW()))
								{
									// On an unregistered copy that meets the hqCq condition, only
									// a registration message is shown and nothing is cleaned.
									if (!wkC.gk2.Sq21.nq2m() && wkC.gk2.Sq21.hqCq())
									{
										Rd6("Register now clean all infections.");
									}
									else
									{
										RdM.Qvr(false);
									}
								}
							}
							else if (RdM.TyE() && RdM.ScanType != 0)
							{
								RdM.cvv();
							}
						}
					}
					else
					{
						Console.WriteLine("oScanEngine.LoadPrerequisites():failed");
					}
				}
				// Cleaning works from the last saved log, not from in-memory scan state, so
				// results are reloaded first.
				if (RdM.zys() || RdM.MyW())
				{
					Vdu(false, false);
					if (RdM.blT().Count <= 0)
					{
						Console.WriteLine("Unable to load last result scan data.");
						result = false;
					}
					if (!wkC.gk2.Sq21.nq2m() && wkC.gk2.Sq21.hqCq())
					{
						Rd6("Register now clean all infections.");
						return result;
					}
					// Groups named in the '|'-separated list are marked NoActionTaken so they are
					// processed. Every other group is marked Skipped. For "A|B", only groups A and
					// B stay eligible.
					if (RdM.MyW() && !string.IsNullOrEmpty(RdM.vf9().Trim()))
					{
						string[] selectedNames = RdM.vf9().Split('|');
						if (selectedNames != null && selectedNames.Length != 0)
						{
							foreach (KeyValuePair<string, List<UiT>> item in RdM.blT())
							{
								if (selectedNames.Contains(item.Key))
								{
									item.Value.ForEach(delegate(UiT x)
									{
										x.Bio = pex.eActionType.NoActionTaken;
									});
								}
								else
								{
									item.Value.ForEach(delegate(UiT x)
									{
										x.Bio = pex.eActionType.Skipped;
									});
								}
							}
						}
					}
					RdM.Qvr(false);
					// The selection is cleared after use so a later run does not apply it again.
					RdM.wf6(string.Empty);
				}
			}
			catch (Exception ex)
			{
				Mdv.PC0($"{"cASPHelper"}|InitializeScanParams()|Error:{ex.Message}");
			}
			return result;
		}

		public void AbortScan()
		{
			RdM.ryM(true);
		}

		/// <summary>
		/// Stops the scan timer and formats the elapsed time as HH:mm:ss. Hours above 23 are not
		/// folded into days, so 25 h 3 m 7 s becomes "01:03:07".
		/// </summary>
		public static void StopScanTimer(bool aborted)
		{
			try
			{
				if (ScanTimer != null)
				{
					ScanTimer.Stop();
					TimeSpan elapsed = ScanTimer.Elapsed;
					Hdf = $"{elapsed.Hours:00}:{elapsed.Minutes:00}:{elapsed.Seconds:00}";
				}
			}
			catch (Exception ex)
			{
				bDP.yDo.YDJ("oScanEngine_oShowScanFinishedEvent | Error | " + ex.Message);
			}
		}

		/// <summary>
		/// Restarts the timer from zero and records the start time; the timer is recreated if
		/// Dispose nulled it.
		/// </summary>
		public static void StartScanTimer(bool started)
		{
			try
			{
				if (ScanTimer == null)
				{
					ScanTimer = new Stopwatch();
				}
				ScanTimer.Reset();
				ScanTimer.Start();
				Tdm = DateTime.Now;
			}
			catch (Exception)
			{
			}
		}

		public static void Rd6(string message, bool writeToLog = false)
		{
		}

		/// <summary>
		/// Builds one tab-separated log line; registry items print key\value\data, and files inside
		/// zip archives print the archive entry (h5K) in place of the path (lii).
		/// </summary>
		private static void LogDetectedItem(UiT item)
		{
			if (item.DbType == pex.eDbType.Registry)
			{
				// "hh" is a 12-hour clock with no AM/PM, so morning and evening entries cannot be
				// told apart.
				string message = $"{DateTime.Now.ToString("MM-dd-yyyy:hh:mm:ffff")}\t detected:{item.Identifier}\t\t{item.DbType}:\t{item.lii}\\{item.Ria}\\{item.Value3}";
				Rd6(message, true);
			}
			else if (item.DbType == pex.eDbType.Folders || item.DbType == pex.eDbType.FileSignature || item.DbType == pex.eDbType.Md5)
			{
				if (item.z5q == pex.ePackedType.CompressedZip)
				{
					string message2 = $"{DateTime.Now.ToString("MM-dd-yyyy:hh:mm:ffff")}\t detected:{item.Identifier}\t{"File"}:{item.DisplayValue}\tMd5:{item.Ria}\tSign:{item.Value3}\tmd5hash:{item.Value4}";
					Rd6(message2, true);
				}
				else
				{
					string message3 = $"{DateTime.Now.ToString("MM-dd-yyyy:hh:mm:ffff")}\t detected:{item.Identifier}\t{"File"}:{item.lii}\tMd5:{item.Ria}\tSign:{item.Value3}\tmd5hash:{item.Value4}";
					Rd6(message3, true);
				}
			}
			else if (item.z5q == pex.ePackedType.CompressedZip)
			{
				string message4 = $"{DateTime.Now.ToString("MM-dd-yyyy:hh:mm:ffff")}\t detected:{item.Identifier}\t{item.DbType}:{item.DisplayValue}\tMd5:{item.Ria}\tSign:{item.Value3}\tmd5hash:{item.Value4}";
				Rd6(message4, true);
			}
			else
			{
				string message5 = $"{DateTime.Now.ToString("MM-dd-yyyy:hh:mm:ffff")}\t detected:{item.Identifier}\t{item.DbType}:{item.lii}\tMd5:{item.Ria}\tSign:{item.Value3}\tmd5hash:{item.Value4}";
				Rd6(message5, true);
			}
		}

		private static void OnScanProgress(ProgressReport progress)
		{
			ShowProgress(progress);
			_ = progress.GetMessage();
		}

		private static void ShowProgress(ProgressReport progress)
		{
			try
			{
				_ = progress.GetMessage();
				progressCount++;
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.ToString());
			}
		}

		private static void ShowDetectedItems(List<UiT> items)
		{
			if (items.Count > 0)
			{
				for (int i = 0; i < items.Count; i++)
				{
					string message = $"spywarename : {items[i].Identifier}\r\ntype : {items[i].DbType.ToString().ToLower()}\r\nItem : {items[i].DisplayValue}";
					Rd6(message, RdM.oyT());
				}
			}
			else
			{
				Rd6("No Items Found\r\n", RdM.oyT());
			}
		}

		private static void WriteLogLine(string message)
		{
			Rd6(message, true);
		}

		private static void OnScanStatus(ProgressReport progress)
		{
			ShowProgress(progress);
		}

		/// <summary>
		/// Sorts results by the first item's threat level and writes the XML log. It then writes an
		/// XML copy with a header or a JSON report. XML takes priority when both are requested.
		/// </summary>
		public static void edg(string logPath)
		{
			try
			{
				W7k logWriter = new W7k();
				// x.Value[0] throws on an empty group; the catch below then aborts the whole
				// report.
				RdM.wlB((from x in RdM.blT()
				orderby x.Value[0].ThreatLevel
				select x).ToDictionary((KeyValuePair<string, List<UiT>> x) => x.Key, (KeyValuePair<string, List<UiT>> x) => x.Value));
				QdO = "log_" + DateTime.Now.ToString("dd-MM-yy_hh-mm-ss");
				string text = QdO;
				// A bare name goes into the log folder, and a name with no extension gets ".xml".
				if (!text.Contains("\\"))
				{
					text = Path.Combine(Mdv.Pjc(), QdO);
				}
				if (string.IsNullOrEmpty(Path.GetExtension(text)))
				{
					text += ".xml";
				}
				logWriter.F70(RdM.blT(), QdO);
				wkC.gk2.nwz.X1Q(text, zhy.slb(), 0, wkC.gk2.Sq21.nq2m(), 3, RdM.Fl7(), Hdf);
				if (RdM.tyb())
				{
					string text2 = RdM.Ayx();
					if (string.IsNullOrEmpty(Path.GetExtension(text2)))
					{
						text2 += ".xml";
					}
					File.Copy(text, text2, overwrite: true);
					string text3 = string.Empty;
					XmlDocument xmlDocument = new XmlDocument();
					xmlDocument.Load(text2);
					text3 = xmlDocument.DocumentElement.OuterXml;
					xmlDocument = null;
					// The copied file's root element is wrapped in an <info> header and the file
					// is rewritten.
					text3 = Td4(text3, false);
					Mdv.zCe(text3, text2, true, false);
					return;
				}
				if (RdM.Ty5())
				{
					Iq7V header = new Iq7V();
					DdN(false, ref header);
					string headerJson = uHg.rH8.kHk(header);
					TdZ();
					string text4 = RdM.xyj();
					if (string.IsNullOrEmpty(Path.GetExtension(text4)))
					{
						text4 += ".json";
					}
					// The serialized results have their outer brackets removed so the items can be
					// merged into one array after the header. For example, header H and results
					// "[a,b]" give "[H,a,b]".
					string str = uHg.rH8.kHk(RdM.blT());
					str = str.Remove(0, 1);
					str = str.Remove(str.Length - 1, 1);
					string value = null;
					// When no results remain, the array holds only the header, so no trailing
					// comma is left.
					if (!string.IsNullOrEmpty(str))
					{
						value = "[" + headerJson + "," + str + "]";
					}
					else
					{
						value = "[" + headerJson + "]";
					}
					Mdv.zCe(value, text4, true, false);
					text4 = string.Empty;
					str = string.Empty;
					value = string.Empty;
					headerJson = string.Empty;
				}
			}
			catch (Exception ex)
			{
				Mdv.PC0($"oScanEngine_oScanResultLoadCompleteEvent()|Error:{ex.ToString()}");
			}
		}

		/// <summary>
		/// Wraps existing XML in an &lt;info&gt; root that has a &lt;loginfo&gt; header first. On
		/// any error the content is returned unchanged.
		/// </summary>
		public static string Td4(string content, bool aborted)
		{
			try
			{
				string text = Mdv.PjM();
				string key = wkC.gk2.Sq21.Key;
				XmlWriterSettings xmlWriterSettings = new XmlWriterSettings
				{
					Indent = true,
					Encoding = new UTF8Encoding(encoderShouldEmitUTF8Identifier: false)
				};
				string result = string.Empty;
				using (MemoryStream memoryStream = new MemoryStream())
				{
					using (XmlWriter writer = XmlWriter.Create(memoryStream, xmlWriterSettings))
					{
						writer.WriteStartDocument(standalone: true);
						fY7.RYp scanInfo = wkC.gk2.nwz.j11();
						writer.WriteStartElement("info");
						writer.WriteStartElement("loginfo");
						writer.WriteElementString("date", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
						writer.WriteElementString("key", key);
						// "istrial" is the inverse of nq2m, the registration check.
						writer.WriteElementString("istrial", (!wkC.gk2.Sq21.nq2m()).ToString());
						writer.WriteElementString("system", text);
						writer.WriteElementString("os", $"{s6WG.E6Ww.GetOSName()} {((AqsZ.LqsN.rqsn() != pex.Platform.X64) ? "32" : "64")} Bit, Version : {Environment.OSVersion.VersionString}");
						writer.WriteElementString("dbversion", wkC.gk2.EsQ.ToString());
						writer.WriteElementString("scantype", wkC.gk2.nG9.ScanType.ToString());
						writer.WriteElementString("time", scanInfo.TimeElapsed);
						writer.WriteElementString("objectscanned", scanInfo.ObjectScanned.ToString());
						writer.WriteElementString("objectfound", scanInfo.yYj().ToString());
						writer.WriteElementString("cultureinfo", CultureInfo.CurrentCulture.EnglishName);
						writer.WriteElementString("Aborted", Convert.ToInt16(aborted).ToString());
						writer.WriteElementString("pname", wkC.gk2.QkH());
						writer.WriteElementString("company", wkC.gk2.ckx());
						writer.WriteElementString("version", wkC.gk2.Sk5());
						if (wkC.gk2.Iwe)
						{
							yqwu.iqwJ avProvider = new yqwu.iqwJ();
							List<yqwu.iqwJ.ASt6> list = avProvider.Aqw3();
							writer.WriteStartElement("avinfo");
							list.ForEach(delegate(yqwu.iqwJ.ASt6 x)
							{
								writer.WriteStartElement("avitem");
								writer.WriteElementString("name", x.vStq());
								writer.WriteElementString("state", ((int)x.xStK()).ToString());
								writer.WriteEndElement();
							});
							writer.WriteEndElement();
							avProvider = null;
							list.Clear();
							list = null;
						}
						writer.WriteEndElement();
						// Content is written raw, unescaped, so it must already be well-formed
						// XML, or the document is broken.
						writer.WriteRaw(content);
						writer.WriteEndElement();
						scanInfo = null;
					}
					// The writer emits UTF-8 with no BOM, and the bytes are decoded as such.
					result = xmlWriterSettings.Encoding.GetString(memoryStream.ToArray());
				}
				return result;
			}
			catch (Exception ex)
			{
				Mdv.PC0($"AppendHeaderInXML()|Error:{ex.Message}");
				return content;
			}
		}

		/// <summary>
		/// Fills the JSON header with the same fields as Td4's XML header. Failures are logged and
		/// leave the fields set so far.
		/// </summary>
		public static void DdN(bool aborted, ref Iq7V header)
		{
			try
			{
				string text = Mdv.PjM();
				string key = wkC.gk2.Sq21.Key;
				fY7.RYp scanInfo = wkC.gk2.nwz.j11();
				header.date = Tdm.ToString("yyyy-MM-dd HH:mm:ss");
				header.istrial = (!wkC.gk2.Sq21.nq2m()).ToString();
				header.system = text;
				header.os = $"{s6WG.E6Ww.GetOSName()} {((AqsZ.LqsN.rqsn() != pex.Platform.X64) ? "32" : "64")} Bit, Version : {Environment.OSVersion.VersionString}";
				header.dbversion = wkC.gk2.EsQ.ToString();
				header.scantype = wkC.gk2.nG9.ScanType.ToString();
				header.time = scanInfo.TimeElapsed;
				header.objectscanned = scanInfo.ObjectScanned.ToString();
				header.objectfound = scanInfo.yYj().ToString();
				header.cultureinfo = CultureInfo.CurrentCulture.EnglishName;
				header.Aborted = Convert.ToInt16(aborted).ToString();
				header.pname = wkC.gk2.QkH();
				header.company = wkC.gk2.ckx();
				header.version = wkC.gk2.Sk5();
				if (wkC.gk2.Iwe)
				{
					yqwu.iqwJ avProvider = new yqwu.iqwJ();
					header.avinfo = avProvider.Aqw3();
					avProvider = null;
				}
			}
			catch (Exception ex)
			{
				Mdv.PC0($"HeaderInfo()|Error:{ex.Message}");
			}
		}

		/// <summary>
		/// Loads "key=text|detail" entries from categories.ini into JGS. Values without '|' are
		/// skipped. Always returns true.
		/// </summary>
		public static bool TdZ()
		{
			try
			{
				IniStorage.IniFile iniFile = new IniStorage.IniFile(Path.Combine(Application.StartupPath, "categories.ini"));
				string[] sectionNames = iniFile.GetSectionNames();
				for (int i = 0; i < sectionNames.Length; i++)
				{
					string text = sectionNames[i];
					List<KeyValuePair<string, string>> entries = iniFile.GetSectionValuesAsList(text);
					entries.ForEach(delegate(KeyValuePair<string, string> x)
					{
						if (x.Value.IndexOf("|") != -1)
						{
							// Dictionary.Add throws on a key seen twice, and the catch then stops
							// loading all later entries.
							wkC.gk2.JGS.Add(x.Key, new KeyValuePair<string, string>(x.Value.Substring(0, x.Value.IndexOf("|")), x.Value.Substring(x.Value.IndexOf("|") + 1)));
						}
					});
				}
			}
			catch (Exception ex)
			{
				Mdv.PC0($"LoadStringsFromIni()|Error:{ex.Message}");
			}
			return true;
		}

		private static void OnItemSizeProgress(int index, ref UiT item, ulong size)
		{
		}

		private static void OnItemSizeTotal(int index, ref UiT item, ulong size)
		{
		}

		private static void OnItemStatus(int index, ref UiT item, string status)
		{
		}

		private static void OnQuarantineProgress(ProgressReport progress)
		{
		}

		private static void OnQuarantineFinished(bool success)
		{
			Rd6("Quarantine Finished", true);
		}

		/// <summary>
		/// The question text is not used; the answer comes from cqVA.pqVB.AqDY, and any failure
		/// counts as "No".
		/// </summary>
		private static bool AskConfirmation(string question)
		{
			try
			{
				return cqVA.pqVB.AqDY;
			}
			catch (Exception)
			{
				return false;
			}
		}

		private static void OnDeleteProgress(ProgressReport progress)
		{
		}

		private static void OnDeleteFinished(bool success)
		{
			Rd6("Delete Finished", true);
		}

		private static void OnShowMessage(string message)
		{
			Rd6(message, RdM.oyT());
		}

		private static void OnShowItemList(List<string> items)
		{
			foreach (string item in items)
			{
				Rd6(item, RdM.oyT());
			}
			Rd6($"\r\n{items.Count} Items found", RdM.oyT());
		}

		private static void OnRestoreStatus(string message)
		{
		}

		private static void OnRestoreProgress(ProgressReport progress)
		{
		}

		private static void OnRestoreFinished(string message)
		{
		}

		private static void OnCleanStatus(string message)
		{
		}

		private static void OnCleanProgress(ProgressReport progress)
		{
		}

		private static void OnCleanFinished(string message)
		{
		}

		private static void OnUpdateStatus(string message, bool showProgress)
		{
			ProgressReport pEC = new ProgressReport();
			pEC.SetMessage(message);
			pEC.SetShowProgress(showProgress);
			ShowProgress(pEC);
			pEC = null;
		}

		private static void OnUpdateInstall(string message, bool showProgress)
		{
			try
			{
				ProgressReport pEC = new ProgressReport();
				pEC.SetMessage(message);
				pEC.SetShowProgress(false);
				ShowProgress(pEC);
			}
			catch (Exception ex)
			{
				Mdv.PC0($"{"program"}|oUpdator_oShowUpdateInstallEvent()|Error:{ex.Message}");
			}
		}

		private static void OnUpdateFinished(string message, bool showProgress, bool success)
		{
			try
			{
				// Polls every 200 ms until ldh.znx() turns false before shared update state is
				// reset. There is no timeout.
				while (ldh.IsPaused())
				{
					Thread.Sleep(200);
				}
				wkC.gk2.NsO = false;
				ldh.u0E = null;
				if (!ldh.IsStopRequested())
				{
					ProgressReport pEC = new ProgressReport();
					pEC.SetMessage(message);
					pEC.SetShowProgress(showProgress);
					ShowProgress(pEC);
				}
				// Set last so that waiters on EdH see the update as finished only after the
				// cleanup.
				SetUpdateFinished(true);
			}
			catch (Exception ex)
			{
				Mdv.PC0($"{"program"}|oUpdator_oShowUpdateFinishedEvent()|Error:{ex.Message}");
			}
		}

		private static void OnUpdateInitialized(string message, bool showProgress)
		{
			try
			{
				ProgressReport pEC = new ProgressReport();
				pEC.SetMessage(message);
				pEC.SetShowProgress(showProgress);
				ShowProgress(pEC);
			}
			catch (Exception ex)
			{
				Mdv.PC0($"{"program"}|oUpdator_oShowUpdateInitializedEvent()|Error:{ex.Message}");
			}
		}

		private static void OnUpdateProgress(ProgressReport progress)
		{
			try
			{
				ShowProgress(progress);
			}
			catch (Exception ex)
			{
				Mdv.PC0($"{"program"}|oScanEngine_oShowUpdateProgress()|Error:{ex.Message}");
			}
		}

		private static void OnDownloadProgress(ProgressReport progress, bool completed)
		{
			ShowProgress(progress);
		}

		private static void OnDownloadStatus(ProgressReport progress)
		{
			ShowProgress(progress);
		}

		/// <summary>
		/// Checks for updates and installs those found. Returns true if no exception occurred,
		/// whether or not an update was applied.
		/// </summary>
		public static bool OdJ()
		{
			bool result = false;
			try
			{
				ldh.SetStop(false);
				pex.eUpdateStatus updateStatus = pex.eUpdateStatus.None;
				updateStatus = ldh.CheckForUpdates(true);
				// Only this status asks first, and only when dwf is set. Declining runs the
				// finished handler so waiters are released.
				if (updateStatus == pex.eUpdateStatus.NewAppUpDateOpenBrowser)
				{
					bool flag = false;
					if (wkC.gk2.dwf)
					{
						// updateStatus is NewAppUpDateOpenBrowser here, so the app-update text is
						// always chosen.
						string resourceKey = (updateStatus != pex.eUpdateStatus.NewUpdateAvailable) ? "IDS_UPDATER_APP_NEWUPDATE" : "IDS_UPDATER_NEWUPDATE";
						string prompt = "\n{0}. " + vqdk.IqdW.LoadString(resourceKey) + " (Y/N)";
						flag = AskConfirmation(string.Format(prompt, RdM.GetLoadConfiguration().ToString().Replace("_", " ")));
					}
					else
					{
						flag = true;
					}
					if (flag)
					{
						ldh.DownloadAndInstallUpdates();
					}
					else
					{
						OnUpdateFinished(string.Empty, true, true);
					}
				}
				else if (updateStatus == pex.eUpdateStatus.NewUpdateAvailable || updateStatus == pex.eUpdateStatus.NewAppUpdateAvailable)
				{
					ldh.DownloadAndInstallUpdates();
				}
				result = true;
			}
			catch (Exception ex)
			{
				Mdv.PC0($"{"program"}|UpdateSignatures()|Error:{ex.Message}");
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Loads the last scan log into RdM. It drops Quarantine and Ignored items and then empty
		/// groups. It stamps each item with its group name, resets WindowsSettings items to
		/// NoActionTaken, and sorts groups by threat level. Errors are ignored and leave RdM as it
		/// was.
		/// </summary>
		public static void Vdu(bool refresh, bool silent = false)
		{
			bool flag = false;
			W7k logReader = null;
			try
			{
				logReader = new W7k();
				fY7.RYp scanInfo = wkC.gk2.nwz.j11();
				if (!string.IsNullOrEmpty(scanInfo.LogPath))
				{
					QdO = scanInfo.LogPath;
					Dictionary<string, List<UiT>> loadedResults = new Dictionary<string, List<UiT>>();
					flag = logReader.G7a(ref loadedResults, scanInfo.LogPath);
					if (loadedResults.Count > 0 && RdM != null)
					{
						RdM.wlB((from x in loadedResults
						select x).ToDictionary((KeyValuePair<string, List<UiT>> x) => x.Key, (KeyValuePair<string, List<UiT>> x) => x.Value.Where((UiT item) => item.Bio != pex.eActionType.Quarantine && item.Bio != pex.eActionType.Ignored).ToList()));
						RdM.wlB((from x in RdM.blT()
						where x.Value.Count > 0
						select x).ToDictionary((KeyValuePair<string, List<UiT>> x) => x.Key, (KeyValuePair<string, List<UiT>> x) => x.Value));
						_ = RdM.blT().All(delegate(KeyValuePair<string, List<UiT>> x)
						{
							x.Value.ForEach(delegate(UiT Item)
							{
								Item.Identifier = x.Key;
								if (Item.V5g == pex.eScanArea.WindowsSettings)
								{
									Item.Bio = pex.eActionType.NoActionTaken;
								}
							});
							return true;
						});
						// Safe to use Value[0] here because empty groups were removed above.
						RdM.wlB((from x in RdM.blT()
						orderby x.Value[0].ThreatLevel
						select x).ToDictionary((KeyValuePair<string, List<UiT>> x) => x.Key, (KeyValuePair<string, List<UiT>> x) => x.Value));
						loadedResults.Clear();
					}
					loadedResults = null;
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				logReader = null;
			}
		}

		public static void Sd3()
		{
		}

		public void Dispose()
		{
			RdM = null;
			ldh = null;
			Mdv = null;
			ScanTimer = null;
		}
	}
}
