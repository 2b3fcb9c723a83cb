using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Markup;
using System.Xml;

namespace i6kl
{
	public partial class MainWindow : Window, IComponentConnector, IStyleConnector
	{
		public static void D6wl(string logName)
		{
			try
			{
				f7X.W7k logWriter = new f7X.W7k();
				// Groups are reordered by the threat level of their first item. A group with an empty
				// list gets the default key 0, so it sorts ahead of any group whose first
				// threat level is positive.
				MainWindow.t67y.wlB((from x in MainWindow.t67y.blT()
				orderby x.Value.Select((AiB.UiT r) => r.ThreatLevel).FirstOrDefault()
				select x).ToDictionary((KeyValuePair<string, List<AiB.UiT>> x) => x.Key, (KeyValuePair<string, List<AiB.UiT>> x) => x.Value));
				string path = "log_";
				DateTime now = DateTime.Now;
				// "hh" is the 12-hour clock with no AM/PM marker, so two runs twelve hours apart
				// on the same day produce the same log name.
				MainWindow.r6CR = path + now.ToString("dd-MM-yy_hh-mm-ss");
				string logFile = MainWindow.r6CR;
				// Only a bare file name is placed under the folder from wkC.gk2.wXc(). A value
				// that already holds a backslash is used as it stands.
				bool isFileNameOnly = !logFile.Contains("\\");
				if (isFileNameOnly)
				{
					logFile = System.IO.Path.Combine(wkC.gk2.wXc(), MainWindow.r6CR);
				}
				bool hasNoExtension = string.IsNullOrEmpty(System.IO.Path.GetExtension(logFile));
				if (hasNoExtension)
				{
					logFile += ".xml";
				}
				// The writer receives r6CR, the bare name without folder or extension, not the
				// full logFile path built above.
				logWriter.F70<string, List<AiB.UiT>>(MainWindow.t67y.blT(), MainWindow.r6CR);
				wkC.gk2.nwz.X1Q(logFile, Ghf.zhy.slb(), 0, wkC.gk2.Sq21.nq2m(), 3, MainWindow.t67y.Fl7(), MainWindow.P6Co);
				bool exportXml = MainWindow.t67y.tyb();
				if (exportXml)
				{
					// Passing true overwrites any file already at the export path.
					File.Copy(logFile, MainWindow.t67y.Ayx(), true);
					string exportFile = MainWindow.t67y.Ayx();
					bool exportHasNoExtension = string.IsNullOrEmpty(System.IO.Path.GetExtension(exportFile));
					if (exportHasNoExtension)
					{
						exportFile += ".xml";
					}
					string xmlContent = string.Empty;
					XmlDocument xmlDocument = new XmlDocument();
					xmlDocument.Load(exportFile);
					xmlContent = xmlDocument.DocumentElement.OuterXml;
					xmlDocument = null;
					xmlContent = uZm.BZ1.Td4(xmlContent, false);
				}
				else
				{
					bool exportJson = MainWindow.t67y.Ty5();
					if (exportJson)
					{
						uZm.BZ1.Iq7V summary = new uZm.BZ1.Iq7V();
						uZm.BZ1.DdN(false, ref summary);
						string summaryJson = uHg.rH8.kHk(summary);
						uZm.BZ1.TdZ();
						string jsonFile = MainWindow.t67y.xyj();
						bool jsonHasNoExtension = string.IsNullOrEmpty(System.IO.Path.GetExtension(jsonFile));
						if (jsonHasNoExtension)
						{
							jsonFile += ".json";
						}
						string resultsJson = uHg.rH8.kHk(MainWindow.t67y.blT());
						// The serializer output is expected to start and end with one bracket
						// character. Both are stripped so the entries can be spliced into one
						// array after the summary.
						resultsJson = resultsJson.Remove(0, 1);
						resultsJson = resultsJson.Remove(resultsJson.Length - 1, 1);
						string combinedJson = null;
						// An empty collection serializes to just its two brackets, which leaves an
						// empty string here, so the array holds only the summary.
						bool hasResults = !string.IsNullOrEmpty(resultsJson);
						if (hasResults)
						{
							combinedJson = string.Format("[{0},{1}]", summaryJson, resultsJson);
						}
						else
						{
							combinedJson = string.Format("[{0}]", summaryJson);
						}
						jsonFile = string.Empty;
						resultsJson = string.Empty;
						combinedJson = string.Empty;
						summaryJson = string.Empty;
					}
				}
			}
			catch (Exception)
			{
			}
		}

		private void A6wy(object sender, DoWorkEventArgs e)
		{
			try
			{
				bool skipScan = cqVA.pqVB.PqWo;
				if (skipScan)
				{
					return;
				}
				bool hasFolders;
				if (!string.IsNullOrEmpty(MainWindow.P6C7))
				{
					// The exact value "@;", after trimming, counts as no folders configured, the
					// same as null or empty.
					hasFolders = (MainWindow.P6C7.Trim() != "@;");
				}
				else
				{
					hasFolders = false;
				}
				bool shouldScan = hasFolders;
				if (shouldScan)
				{
					bool hasView = this.X673 != null;
					if (hasView)
					{
						this.X673.q6HN(true);
						this.X673.Y6HZ(false);
					}
					bool hasArgs = e != null;
					if (hasArgs)
					{
						// The worker thread is recorded so other code can reach the thread running
						// this scan.
						this.o6CO = Thread.CurrentThread;
						bool cancellationPending = this.d6CJ.CancellationPending;
						if (cancellationPending)
						{
							e.Cancel = true;
							this.d6CJ.CancelAsync();
							bool hasScanner = this.P6Cu != null;
							if (hasScanner)
							{
								this.P6Cu.lZY();
							}
						}
						else
						{
							this.g67l = MainWindow.ScanTypeArea.ASP;
							bool isDriveReady = AqsZ.LqsN.cqsP(Directory.GetDirectoryRoot(this.w6C0.Pj6()));
							if (isDriveReady)
							{
								MainWindow.c6Ce = false;
								// Any action not listed below leaves e.Result null, and the
								// completion handler reads null as false.
								switch ((wbp.NbF.eASPAction)e.Argument)
								{
								case wbp.NbF.eASPAction.FullScanNavigate:
								{
									MainWindow.Y6C2 = true;
									this.r6wz();
									e.Result = true;
									break;
								}
								case wbp.NbF.eASPAction.FullScanWithoutNavigate:
								{
									this.o6Gq();
									e.Result = false;
									break;
								}
								case wbp.NbF.eASPAction.OnlyCleanMalware:
								{
									this.i6G6("0", false);
									MainWindow.U6Cn = true;
									e.Result = false;
									break;
								}
								}
							}
							else
							{
								MainWindow.c6Ce = true;
								bool shouldNotify = MainWindow.q6CE;
								if (shouldNotify)
								{
									W6XH(new Action(this.M6pD));
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				this.U62d.wV9("bg_aspFolderScanCMD_DoWork() ", ex.Message);
			}
		}

		private void z6wf(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				MainWindow.T6j9 = MainWindow.APCAction.ASPScanComplete;
				bool isClosing = cqVA.pqVB.zqW2;
				if (!isClosing)
				{
					bool hasArgs = e != null;
					if (hasArgs)
					{
						// A null result, from cancellation or an unlisted action, is treated as
						// false, the not-navigated path.
						bool result = (e.Result != null) ? ((bool)e.Result) : false;
						bool navigated = result;
						if (navigated)
						{
							bool updateCounts = this.v6CF;
							if (updateCounts)
							{
								this.b6wr();
							}
							bool hasScanner = this.P6Cu != null;
							if (hasScanner)
							{
								this.P6Cu.Dispose();
								this.P6Cu = null;
							}
						}
						else
						{
							bool hasScanner = this.P6Cu != null;
							if (hasScanner)
							{
								this.P6Cu.Dispose();
								this.P6Cu = null;
							}
						}
					}
					// This runs whenever the window is not closing, even when e is null, so the
					// panel always leaves the scanning state.
					this.U6wQ();
				}
			}
			catch (Exception ex)
			{
				this.U62d.wV9("bg_aspFolderScanCMD_RunWorkerCompleted() ", ex.Message);
			}
		}

		private void U6wQ()
		{
			try
			{
				this.X673.q6HN(false);
				W6XH(new Action(this.x6pt));
				this.n6XT(false);
				this.m62Q.Stop();
				TimeSpan elapsed = this.m62Q.Elapsed;
				// Convert.ToInt32 rounds the double to the nearest integer, with halves going to
				// even. For example, 2.5 s becomes 2 and 3.5 s becomes 4.
				MainWindow.R62r = Convert.ToInt32(elapsed.TotalSeconds);
				this.X62q.y6cL(this.X62q.n6cK() + 1);
				MainWindow.q6CQ = false;
				this.r6sR(true, false);
				// Splitting on '.' drops the fractional seconds of the TimeSpan text, for example
				// 00:01:05.1234567 becomes 00:01:05. A string argument ignores the hh:mm:ss format
				// item, so the text passes through unchanged.
				this.U62d.wV9("Malware Scan: Done", string.Format("Total Time Taken : {0}, Total Files: {1}", string.Format("{0:hh:mm:ss}", elapsed.ToString().Split(new char[]{'.'})[0]), cqVA.pqVB.BqW4));
				bool isPending = MainWindow.q6CE;
				if (isPending)
				{
					// One pending job is consumed for this completed scan before the follow-up
					// call.
					cqVA.pqVB.jqta--;
					this.N6su(true, false);
				}
				this.q6Ci = false;
				MainWindow.Y6C2 = false;
				bool skipScan = cqVA.pqVB.PqWo;
				if (skipScan)
				{
					this.A6Gr();
				}
				else
				{
					fY7.RYp settings = wkC.gk2.nwz.j11();
					this.C628 = settings.GetIgnoredCount();
				}
				bool hasView = this.X673 != null;
				if (hasView)
				{
					this.X673.q6HN(false);
					this.X673.Y6HZ(true);
				}
				this.D6sy();
				bool showMalware;
				// The malware tab opens only when files were scanned, the Iqts flag is off, q6CE
				// is set and tab index 4 is already selected.
				if (cqVA.pqVB.BqW4 > 0L && !cqVA.pqVB.Iqts && MainWindow.q6CE)
				{
					showMalware = (this.APCTabControl.SelectedIndex == 4);
				}
				else
				{
					showMalware = false;
				}
				bool openMalwareTab = showMalware;
				if (openMalwareTab)
				{
					MainWindow.h6CL.e6Gw(MainWindow.eTab.TbMalware);
				}
			}
			catch (Exception ex)
			{
				this.U62d.wV9("setMalwareGridOnComplete() ", ex.Message);
			}
		}

		public void b6wr()
		{
			try
			{
				bool hasResults = MainWindow.t67y != null && MainWindow.t67y.blT() != null;
				if (hasResults)
				{
					// Gle receives the item count across all groups. XlH and flJ receive the
					// counts of items of threat level 2 and 3, and Pln and TlF receive the
					// recompile and reanalysis counts.
					MainWindow.t67y.Gle(MainWindow.t67y.blT().Sum((KeyValuePair<string, List<AiB.UiT>> p) => p.Value.Count));
					MainWindow.t67y.XlH(MainWindow.t67y.blT().Sum((KeyValuePair<string, List<AiB.UiT>> l) => l.Value.FindAll((AiB.UiT r) => r.ThreatLevel == 2).Count));
					MainWindow.t67y.flJ(MainWindow.t67y.blT().Sum((KeyValuePair<string, List<AiB.UiT>> m) => m.Value.FindAll((AiB.UiT r) => r.ThreatLevel == 3).Count));
					MainWindow.t67y.Pln(MainWindow.t67y.blT().Sum((KeyValuePair<string, List<AiB.UiT>> s) => s.Value.FindAll((AiB.UiT r) => r.IsRecompile).Count));
					Ghf.zhy.TlF(MainWindow.t67y.blT().Sum((KeyValuePair<string, List<AiB.UiT>> u) => u.Value.FindAll((AiB.UiT r) => r.IsReanalysis).Count));
					bool hasFirstGroup = MainWindow.t67y.Qlx() > 0;
					if (hasFirstGroup)
					{
						Dictionary<string, List<AiB.UiT>> dictionary = (from x in MainWindow.t67y.blT()
						select x).ToDictionary((KeyValuePair<string, List<AiB.UiT>> x) => x.Key, (KeyValuePair<string, List<AiB.UiT>> x) => x.Value);
						Dictionary<string, List<AiB.UiT>> filtered = (from m in dictionary
						where m.Value.Count > 0
						select m).ToDictionary((KeyValuePair<string, List<AiB.UiT>> m) => m.Key, (KeyValuePair<string, List<AiB.UiT>> m) => m.Value);
						filtered.Clear();
						filtered = null;
					}
					bool hasSecondGroup = MainWindow.t67y.WlP() > 0;
					if (hasSecondGroup)
					{
						Dictionary<string, List<AiB.UiT>> dictionary2 = (from x in MainWindow.t67y.blT()
						select x).ToDictionary((KeyValuePair<string, List<AiB.UiT>> x) => x.Key, (KeyValuePair<string, List<AiB.UiT>> x) => x.Value);
						Dictionary<string, List<AiB.UiT>> filtered2 = (from m in dictionary2
						where m.Value.Count > 0
						select m).ToDictionary((KeyValuePair<string, List<AiB.UiT>> m) => m.Key, (KeyValuePair<string, List<AiB.UiT>> m) => m.Value);
						filtered2.Clear();
						filtered2 = null;
					}
					bool hasThirdGroup = MainWindow.t67y.ul3() > 0;
					if (hasThirdGroup)
					{
						Dictionary<string, List<AiB.UiT>> dictionary3 = (from x in MainWindow.t67y.blT()
						select x).ToDictionary((KeyValuePair<string, List<AiB.UiT>> x) => x.Key, (KeyValuePair<string, List<AiB.UiT>> x) => x.Value);
						Dictionary<string, List<AiB.UiT>> filtered3 = (from m in dictionary3
						where m.Value.Count > 0
						select m).ToDictionary((KeyValuePair<string, List<AiB.UiT>> m) => m.Key, (KeyValuePair<string, List<AiB.UiT>> m) => m.Value);
						filtered3.Clear();
						filtered3 = null;
					}
				}
			}
			catch (Exception ex)
			{
				this.U62d.wV9("SetAllCounts() ", ex.Message);
			}
		}

		public void M6wO(hEj.PEC status)
		{
			try
			{
				string message = status.gE3();
				// The message is compared with the localized low-disk text, so this detection
				// depends on the current resource string.
				bool isLowDisk = message == vqdk.IqdW.LoadString("IDS_SE_UPDATE_ERR_LOWDISK");
				if (isLowDisk)
				{
					// Nothing in this method resets the flag. Once it is set, every later call
					// also sleeps.
					MainWindow.p6Ca = true;
				}
				W6XH(delegate()
				{
				});
				bool p6Ca = MainWindow.p6Ca;
				if (p6Ca)
				{
					// This blocks the calling thread for six seconds. When called on the UI
					// thread, the window stops responding for that time.
					Thread.Sleep(6000);
				}
			}
			catch (Exception ex)
			{
				this.w6C0.PC0("DisplayStatus | Exception | " + ex.Message);
			}
		}

		public void Q6w1(bool isCleaning, MainWindow.eFixAllModule module = MainWindow.eFixAllModule.None)
		{
			try
			{
				// The value is true when the panel does not exist yet, so it is created on first
				// use.
				bool hasPanel = this.J67T == null;
				if (hasPanel)
				{
					this.J67T = new S6HI.q6Hm();
				}
				// The flag is cleared before the panel switches, and qqWX is refreshed from
				// k6bP().
				cqVA.pqVB.KqW6 = false;
				cqVA.pqVB.qqWX = this.k6bP();
				this.J67T.ScanHeader.Visibility = Visibility.Collapsed;
				this.J67T.ScanningPanel.Visibility = Visibility.Visible;
				bool cleaning = isCleaning;
				if (cleaning)
				{
					this.J67T.AnalyzingPC.Text = vqdk.IqdW.LoadString("IDS_OCC_CLEANING_TITILE");
					this.J67T.ScanProgressDesc.Text = vqdk.IqdW.LoadString("STR_MSG_CLEANING_DESC");
					// The rescan and clean buttons stay disabled while cleaning. d6wI re-enables
					// them only once K6wm() reports idle.
					this.J67T.btnRescan.IsEnabled = (this.J67T.btnCleanNow.IsEnabled = false);
					W6XH(new FixAllProgressShow { Module = module, Owner = this }.ShowProgress);
				}
				else
				{
					this.J67T.AnalyzingPC.Text = vqdk.IqdW.LoadString("STR_MSG_Scanning_HEADER");
				}
			}
			catch (Exception ex)
			{
				this.w6C0.PC0("DisplayStatus | Exception | " + ex.Message);
			}
		}

		private bool K6wm()
		{
			// Idle means none of these busy flags is set. Any running scan, clean or other task
			// keeps the panel in its busy state.
			return !cqVA.pqVB.Iqts && !cqVA.pqVB.HqDb && !cqVA.pqVB.QqDA && !cqVA.pqVB.iqDB && !cqVA.pqVB.AqDT && !MainWindow.q6CQ && !cqVA.pqVB.aqDF && !cqVA.pqVB.bqtw && !cqVA.pqVB.QqDp && !cqVA.pqVB.LqD7 && !cqVA.pqVB.HqD2;
		}

		public void d6wI(bool notify, MainWindow.eFixAllModule module = MainWindow.eFixAllModule.None)
		{
			try
			{
				bool hasPanel = this.J67T == null;
				if (hasPanel)
				{
					this.J67T = new S6HI.q6Hm();
				}
				bool isIdle = this.K6wm();
				if (isIdle)
				{
					// The header and buttons are restored only when idle. Otherwise the panel
					// keeps its scanning layout, and only the optional notify step below still
					// runs.
					this.J67T.ScanHeader.Visibility = Visibility.Visible;
					this.J67T.ScanningPanel.Visibility = Visibility.Collapsed;
					this.J67T.btnRescan.IsEnabled = (this.J67T.btnCleanNow.IsEnabled = true);
				}
				bool shouldNotify = notify;
				if (shouldNotify)
				{
					W6XH(new FixAllProgressHide { Module = module, Owner = this }.HideProgress);
				}
			}
			catch (Exception ex)
			{
				this.w6C0.PC0("DisplayStatus | Exception | " + ex.Message);
			}
		}
	}
}
