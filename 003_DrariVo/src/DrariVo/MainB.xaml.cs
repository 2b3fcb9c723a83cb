/*
 * Builds the main window's scan-result views and starts a scan from command-line arguments.
 * AddThreatRow turns one result entry (a key and its list of sI7 items) into a new row of the nQ3A
 * table. PopulateListWithItems rebuilds the dQ3e and dQ3k lists from JQ4m.eui(), adding one aE2e
 * per item of type Driver, ScheduledTasks, AppX, Service and CompressedZip, in that order.
 * StartScan clears earlier results, checks the arguments, may check for updates through
 * CheckForUpdates or Qiw, and, depending on the JQ4m flags, runs the scan and applies a
 * '|'-separated selection to the results. Each method catches its own exceptions, so callers never
 * see them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using jIe;
using qmW.GmM;

#pragma warning disable CS0168

namespace DrariVo
{
	public partial class MainB : System.Windows.Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
	{
		public void AddThreatRow(KeyValuePair<string, List<sI7>> entry)
		{
			try
			{
				List<string> list = new List<string>();
				string text = entry.Key;
				// When the key contains the EECs marker, only the part after the first match of
				// the second EECs text is kept; if that second text is absent, IndexOf gives -1
				// and Substring(0) keeps the whole key.
				if (text.Contains(hECL.BECh.EECs(1989783208 ^ 1989788728)))
				{
					text = text.Substring(text.IndexOf(hECL.BECh.EECs(-132609970 ^ -132586786)) + 1);
				}
				int length = text.Length;
				// Keys longer than 100 characters are cut to their first 100 characters plus an
				// EECs suffix, so a 150-character key becomes 100 characters plus that suffix.
				if (length > 100)
				{
					text = text.Substring(0, 100) + hECL.BECh.EECs(unchecked(-76904745 - -358314260) ^ 281483643);
				}
				list.Clear();
				list.Add(entry.Key);
				list.Add(text);
				list.Add(string.Empty);
				list.Add(HQb2.uQbp.LoadString(hECL.BECh.EECs(807844602 << 2 ^ -1063778960)));
				list.Add(entry.Value.Count.ToString());
				list.Add(string.Empty);
				list.Add(string.Empty);
				list.Add(HQb2.uQbp.LoadString(hECL.BECh.EECs(2147257168 ^ 2147378662)));
				list.Add(HQb2.uQbp.LoadString(hECL.BECh.EECs(-1269234395 ^ -1269044241)));
				list.Add(HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(391004589 + -812945615) ^ -422043014)));
				list.Add(HQb2.uQbp.LoadString(hECL.BECh.EECs(1029432289 ^ 1029337435)));
				list.Add(HQb2.uQbp.LoadString(hECL.BECh.EECs(1580054642 ^ 1579952802)));
				// The threat level is taken from the first item only, so an entry with an empty
				// list throws here; the catch below logs it and no row is added.
				short threatLevel = entry.Value[0].ThreatLevel;
				list.Add(threatLevel.ToString());
				string value = string.Empty;
				if (entry.Value[0].ThreatLevel > 0 || entry.Value[0].ThreatLevel <= 5)
				{
					// The short is parsed through its text, so a level of 3 becomes "3" and then
					// enum value 3. A parsed value of 0 leaves the threat text empty.
					eThreatLevel eThreatLevel = (eThreatLevel)Enum.Parse(typeof(eThreatLevel), entry.Value[0].ThreatLevel.ToString());
					if (eThreatLevel != 0)
					{
						value = HQb2.uQbp.LoadString(HIZ.pIG.qI2(eThreatLevel));
					}
				}
				list.Add(value);
				list.Add(HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(1527180256 - 1480616643) ^ 46428145)));
				list.Add(entry.Key);
				// Cells are addressed by column names from EECs; two different columns both
				// receive the item count as text.
				DataRow dataRow = this.nQ3A.NewRow();
				dataRow[hECL.BECh.EECs(1035437447 ^ 1035299805)] = entry.Key.ToString();
				dataRow[hECL.BECh.EECs(-437295454 ^ -437417780)] = entry.Value.Count.ToString();
				dataRow[hECL.BECh.EECs(358271008 >> 3 ^ 44637104)] = value;
				dataRow[hECL.BECh.EECs(-1502959142 ^ -1503115356)] = HQb2.uQbp.LoadString(hECL.BECh.EECs(~-280075899 ^ 280195222));
				dataRow[hECL.BECh.EECs(unchecked(-(1064581710)) ^ -1064727758)] = entry.Value.Count.ToString();
				this.nQ3A.Rows.Add(dataRow);
			}
			catch (Exception ex)
			{
				// The logged text is formatted from this window and the exception message.
				this.NQ4T.ucg(string.Format(hECL.BECh.EECs(~1635110988 ^ -1635204933), this, ex.Message));
			}
		}

		private void PopulateListWithItems()
		{
			try
			{
				// Nothing is cleared or rebuilt while JQ4m is null.
				if (JQ4m != null)
				{
					dQ3k.Clear();
					dQ3e.Clear();
					if (JQ4m.eui() != null)
					{
						// A dictionary copy of the current results is handed to aQ4t; the loops
						// below read items back through CQ4Y() by key.
						aQ4t(JQ4m.eui().ToDictionary(x => x.Key, x => x.Value));

						if (CQ4Y().Count > 0)
						{
							foreach (KeyValuePair<string, List<sI7>> item in JQ4m.eui())
							{
								// List of items. Drivers
								sI7[] items = CQ4Y()[item.Key].Where(t => t.CkO == ePackedType.Driver).Select(t => t).ToArray();
								foreach (sI7 detected in items)
								{
									qEaY driverEntry = new qEaY();
									driverEntry.TEal = new aE2e
									{
										ItemScanArea = detected.bII.ToString(),
										ScanArea = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(586025064 + 1263120576) ^ 1848989280)),
										DetectedItem = string.Format(hECL.BECh.EECs(unchecked(2086800401 + -285767151) ^ 1801156950), detected.KIS, detected.fIT, detected.wkV)
									};

									IQ6v(driverEntry.cEat);
									dQ3e.Add(driverEntry.TEal);
									dQ3k.Add(driverEntry.TEal);
								}

								// List of items. Task Scheduler
								items = CQ4Y()[item.Key].Where(t => t.CkO == ePackedType.ScheduledTasks).Select(t => t).ToArray();
								foreach (sI7 detected in items)
								{
									QEa5 taskEntry = new QEa5();
									taskEntry.MEaB = new aE2e
									{
										ItemScanArea = detected.bII.ToString(),
										ScanArea = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-(-2113799743)) ^ 2113726897)),
										DetectedItem = string.Format(hECL.BECh.EECs(1192335614 ^ 1192458122), detected.KIS, detected.fIT, detected.wkV)
									};

									IQ6v(taskEntry.NEac);
									dQ3e.Add(taskEntry.MEaB);
									dQ3k.Add(taskEntry.MEaB);
								}

								// List of items. AppX Package
								items = CQ4Y()[item.Key].Where(t => t.CkO == ePackedType.AppX).Select(t => t).ToArray();
								foreach (sI7 detected in items)
								{
									REa6 packageEntry = new REa6();
									packageEntry.PEaO = new aE2e
									{
										ItemScanArea = detected.bII.ToString(),
										ScanArea = HQb2.uQbp.LoadString(hECL.BECh.EECs(1315733187 << 2 ^ 968037598)),
										DetectedItem = string.Format(hECL.BECh.EECs(unchecked(-934661261 - -1876099894) ^ 941611485), detected.KIS, detected.fIT, detected.wkV)
									};

									IQ6v(packageEntry.OEa1);
									dQ3e.Add(packageEntry.PEaO);
									dQ3k.Add(packageEntry.PEaO);
								}

								// List of items. Services
								items = CQ4Y()[item.Key].Where(t => t.CkO == ePackedType.Service).Select(t => t).ToArray();
								foreach (sI7 detected in items)
								{
									CEaF serviceEntry = new CEaF();
									serviceEntry.KEaG = new aE2e
									{
										ItemScanArea = detected.bII.ToString(),
										DetectedItem = string.Format(hECL.BECh.EECs(-746689843 ^ -746814023), detected.KIS, detected.fIT, detected.wkV),
										ScanArea = HQb2.uQbp.LoadString(hECL.BECh.EECs(608453493 ^ -296661541 ^ -904404612))
									};

									IQ6v(serviceEntry.KEaA);
									dQ3e.Add(serviceEntry.KEaG);
									dQ3k.Add(serviceEntry.KEaG);
								}

								// Archive entries show zkG as their detected item instead of the
								// formatted KIS, fIT and wkV text used for the other types.
								items = CQ4Y()[item.Key].Where(t => t.CkO == ePackedType.CompressedZip).Select(t => t).ToArray();
								foreach (sI7 detected in items)
								{
									qEaZ archiveEntry = new qEaZ();
									archiveEntry.HEaL = new aE2e
									{
										ItemScanArea = detected.bII.ToString()
									};

									string name = string.Empty;

									if (detected.CkO == ePackedType.CompressedZip)
									{
										name = detected.zkG;
									}
									else
									{
										name = detected.KIS;
									}

									archiveEntry.HEaL.DetectedItem = name;
									archiveEntry.HEaL.ScanArea = HQb2.uQbp.LoadString(hECL.BECh.EECs(2109939871 ^ 2109853837));

									IQ6v(archiveEntry.IEah);
									dQ3e.Add(archiveEntry.HEaL);
									dQ3k.Add(archiveEntry.HEaL);
								}
							}
						}
						else
						{
							// Clear list
							this.dQ3e.Clear();
							this.dQ3k.Clear();
							// With no results, the counters gQgu and tQ4M are also reset to zero
							// along with both lists.
							hQMj.gQMs.gQgu = 0L;
							tQ4M = 0;
						}
					}
				}
			}
			catch (Exception ex)
			{
				this.NQ4T.HcS(hECL.BECh.EECs(~-2067873774 ^ 2068041615), ex.Message);
			}
		}

		public bool CheckForUpdates()
		{
			bool result = false;
			try
			{
				// IQ6v(fQLQ) runs only when the current action is Scan or ASPScan.
				if (nQ3D == SCAction.Scan || oQ3m == APCAction.ASPScan)
				{
					IQ6v(fQLQ);
				}
				// Stop is reset before tik runs, so an earlier stop request does not carry over
				// into this check.
				IQ35.Stop = false;
				eUpdateStatus eUpdateStatus = eUpdateStatus.None;
				eUpdateStatus = IQ35.tik(false);
				// Both branches call miv; any other status calls nothing more.
				if (eUpdateStatus == eUpdateStatus.NewAppUpDateOpenBrowser)
				{
					IQ35.miv();
				}
				else if (eUpdateStatus == eUpdateStatus.NewUpdateAvailable
				|| eUpdateStatus == eUpdateStatus.NewAppUpdateAvailable)
				{
					IQ35.miv();
				}
				// The result is true whenever no exception occurs, whatever update status was
				// returned.
				result = true;
			}
			catch (Exception ex)
			{
				result = false;
			}

			return result;
		}

		public bool StartScan(string[] args)
		{
			bool result = false;
			try
			{
				if (JQ4m != null && JQ4m.eui() != null)
				{
					// Results from an earlier run are cleared first, so the later count check sees
					// only this run's items.
					JQ4m.eui().Clear();
				}
				if (hQMj.gQMs.qQ09)
				{
					return result;
				}
				// When ERT is false, the arguments are handed to SJd. If it rejects them, APH
				// shows an EECs message, FRx(true) is called and the result is false; otherwise
				// the result becomes true. A true result can still be reset to false further down.
				if (!JQ4m.ERT())
				{
					if (!JQ4m.SJd(args))
					{
						PQ3Z.APH(hECL.BECh.EECs(722169064 ^ 722161520));
						JQ4m.FRx(true);
						result = false;
					}
					else
					{
						result = true;
					}
				}
				if (JQ4m.Yvr())
				{
					if ((byte) JQ4m.ScanType != 0)
					{
						this.BQ4y(true);
					}

					// When PGp is set, a full update check runs and LG8 is cleared. Otherwise Qiw
					// runs, and a new update starts QQFA on a background worker, sets oQ0H and
					// calls FRx(true).
					if (IOR.FOu.PGp)
					{
						CheckForUpdates();
						IOR.FOu.LG8 = false;
					}
					else if (IQ35 != null)
					{
						eUpdateStatus eUpdateStatus = IQ35.Qiw(false, false);
						if (eUpdateStatus == eUpdateStatus.NewUpdateAvailable)
						{
							BackgroundWorker backgroundWorker = new BackgroundWorker();
							backgroundWorker.WorkerReportsProgress = true;
							backgroundWorker.DoWork += this.QQFA;
							backgroundWorker.RunWorkerCompleted += this.qQFG;
							backgroundWorker.RunWorkerAsync();
							hQMj.gQMs.oQ0H = true;
							JQ4m.FRx(true);
						}
						else if (eUpdateStatus == eUpdateStatus.ConnectionError)
						{
							if (qQ32)
							{
								IQ6v(UQLE);
							}
						}
					}
				}
				if (!JQ4m.ERT() && !JQ4m.tJ9())
				{
					Console.WriteLine(hECL.BECh.EECs(unchecked(2086800401 + -285767151) ^ 1801041358));
					JQ4m.FRx(true);
				}
				// A non-zero scan type while VGF is zero prints a message and calls FRx(true).
				if ((byte) JQ4m.ScanType != 0 && IOR.FOu.VGF == 0U)
				{
					Console.WriteLine(hECL.BECh.EECs(-266048011 ^ -266057293));
					JQ4m.FRx(true);
				}
				if (!JQ4m.ERT())
				{
					if (JQ4m.aJl())
					{
						if (JQ4m.jJ5())
						{
							if ((byte) JQ4m.ScanType != 0)
							{
								JQ4m.TJz();
								// The message passed to oQOI is built from MuD and the current
								// long date and time.
								this.oQOI(string.Format(hECL.BECh.EECs(-1478573388 ^ -1478695238), yJE.wJQ.MuD(), DateTime.Now.ToLongDateString(), DateTime.Now.ToLongTimeString()));
								GC.Collect();
								if (M5b.t5f.Hcr())
								{
									if (JQ4m.sRa() || JQ4m.IRP())
									{
										if (!IOR.FOu.SEto.YEta() && IOR.FOu.SEto.yEtD())
										{
											lQOn(hECL.BECh.EECs(~1635110988 ^ -1635120291), false);
										}
										else
										{
											JQ4m.WuH(false);
										}
									}
								}
							}
						}
					}
					else
					{
						Console.WriteLine(hECL.BECh.EECs(-1240878308 ^ -1240885718));
					}
				}
				if (JQ4m.sRa() || JQ4m.IRP())
				{
					M5b.t5f.nco(false, false);
					// An empty result set prints a message and makes the method return false, even
					// after earlier success.
					if (JQ4m.eui() != null && JQ4m.eui().Count <= 0)
					{
						Console.WriteLine(hECL.BECh.EECs(-918912688 ^ -918903594));
						result = false;
					}
					if (!IOR.FOu.SEto.YEta() && IOR.FOu.SEto.yEtD())
					{
						lQOn(hECL.BECh.EECs(807844602 << 2 ^ -1063596282), false);
					}
					else
					{
						if (JQ4m.IRP())
						{
							// AvB holds keys separated by '|'. For "a|b", the items under keys
							// exactly equal to "a" or "b" are selected and get qdQ set to their
							// KIS, and the items under every other key are deselected with qdQ
							// emptied.
							if (JQ4m.AvB() != null && !string.IsNullOrEmpty(JQ4m.AvB().Trim()))
							{
								string[] source = JQ4m.AvB().Split(new char[]
								{
									'|'
								});
								if (source != null && source.Length != 0)
								{
									foreach (KeyValuePair<string, List<sI7>> keyValuePair in JQ4m.eui())
									{
										if (source.Contains(keyValuePair.Key))
										{
											keyValuePair.Value.ForEach(delegate(sI7 t)
											{
												t.Select = true;
												t.qdQ = t.KIS;
											});
										}
										else
										{
											keyValuePair.Value.ForEach(delegate(sI7 t)
											{
												t.Select = false;
												t.qdQ = string.Empty;
											});
										}
									}
								}
							}
						}
						// WuH(false) and ov6 with an empty string run only on this branch, after
						// the selection has been applied.
						JQ4m.WuH(false);
						JQ4m.ov6(string.Empty);
					}
				}
			}
			catch (Exception ex)
			{
				this.NQ4T.HcS(hECL.BECh.EECs(-1618007840 ^ -1149081445 ^ 605008127), ex.Message);
			}
			return result;
		}
	}
}
