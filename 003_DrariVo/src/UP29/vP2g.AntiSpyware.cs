/*
 * Runs an anti-spyware scan from a WPF window and then works on the results file whose path comes
 * from gVH.tRR(). MQJ.uQY parses that file into an ArrayList of Hashtables, with index 0 holding
 * the summary. MPRE starts timers and a BackgroundWorker for the scan. rPR5 hands the
 * pipe-separated UPcC list to gr7.WrA, has bPRy trim the matching records out of the file, then
 * prompts and requests a "/ql" listing. lPRT loads the summary count into gPkG.GPkA.oPcc and
 * rebuilds the wPJ9 table, while FPRe turns oPOk detections into PEMH rows. Each method catches
 * and logs its own exceptions, so a failure leaves partly updated state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Markup;
using AVo;
using dQ3;
using ert;
using H1A.M1t;
using hPGs;
using KPeD;
using Microsoft.Win32;
using p6u.m6y;
using BELVELIO;
using U6X;
using YBY;

namespace UP29
{
	public partial class vP2g : Window, IComponentConnector, IStyleConnector
	{
		private void MPRE(string scanLocation, string value)
		{
			try
			{
				// When UPQR is set the call returns before any timer starts or any state is reset.
				if (gPkG.GPkA.UPQR)
				{
					return;
				}
				OPJW.Start();
				wP1G.Start();
				// Clears the found-object count left over from the last scan before the new one
				// starts.
				gPkG.GPkA.oPcc = 0L;
				AHB.not(0);
				gVH.TvF = Jvx.rvD.zq0(null);
				sPJJ = scanLocation;
				// value must be an eASPScanType name or numeric string, or Enum.Parse throws and
				// the catch logs it after both timers have already started.
				IPJ1 = (eASPScanType)Enum.Parse(typeof(eASPScanType), value);
				if (gr7.veZ != null)
				{
					gr7.veZ.Reset();
				}
				// A new worker is built only when the current one is idle, so a call during a scan
				// still overwrites sPJJ and IPJ1 and restarts the timers but starts no second
				// scan.
				if (!gPJp.IsBusy)
				{
					gPJp = new BackgroundWorker();
					gPJp.WorkerReportsProgress = true;
					gPJp.DoWork += aPVi;
					gPJp.RunWorkerCompleted += zPVc;
					// eASPAction.Scan reaches the aPVi DoWork handler as its argument, and zPVc
					// runs once that work completes.
					gPJp.RunWorkerAsync(eASPAction.Scan);
				}
			}
			catch (Exception ex)
			{
				IP12.gek("startScan() ", ex.Message);
			}
		}

		/// <summary>
		/// With isSettingsCall the value is stored as the "showclean" DWord. Otherwise the flag is
		/// read and, if set, cleared, so a stored 1 returns true once and the next call returns
		/// false.
		/// </summary>
		public bool yPRb(string value, bool isSettingsCall)
		{
			bool result = false;
			try
			{
				// A missing key gives null and the method returns false. A failure to open the key
				// for writing is caught and logged, which also returns false.
				RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(zPeL.nPeN(), writable: true);
				if (registryKey != null)
				{
					if (isSettingsCall)
					{
						registryKey.SetValue("showclean", value, RegistryValueKind.DWord);
					}
					else
					{
						bool flag = Convert.ToBoolean(registryKey.GetValue("showclean", 0));
						result = flag;
						if (flag)
						{
							registryKey.SetValue("showclean", 0, RegistryValueKind.DWord);
						}
					}
				}
				registryKey = null;
			}
			catch (Exception ex)
			{
				IP12.gek("ManageCleanStartup() ", ex.Message);
			}
			return result;
		}

		public void rPR5()
		{
			try
			{
				if (cPJg == null)
				{
					cPJg = new gr7();
				}
				// The path is taken before WrA runs because bPRy rewrites this file and the
				// empty-list branch below deletes it.
				string text = gVH.tRR();
				// The file is trimmed and the prompts shown only when WrA reports success for the
				// "/q=" argument.
				if (cPJg.WrA(new string[1]
				{
					"/q=" + gPkG.GPkA.UPcC
				}))
				{
					bPRy(text);
					if (gVH.gvj && !gVH.kv4)
					{
						OB3.cBM("Some items will be removed on system reboot. Do you want to reboot your system now ?");
					}
					else if (gVH.jvs)
					{
						OB3.cBM("Fixing of some issues needs to logoff your system. Please click Yes to logoff now or No to manually logoff later");
					}
					// Both flags are reset so the same reboot or logoff prompt is not raised again
					// after the next run.
					gVH.gvj = false;
					gVH.jvs = false;
				}
				// With nothing in UPcC, the results file is removed instead of being kept.
				if (string.IsNullOrEmpty(gPkG.GPkA.UPcC))
				{
					FileInfo fileInfo = new FileInfo(text);
					if (fileInfo.Exists)
					{
						fileInfo.Delete();
					}
					fileInfo = null;
				}
				// The quarantine listing is requested whether or not WrA succeeded.
				ePRu();
			}
			catch (Exception ex)
			{
				IP12.gek("quarantineASPInfectedOjects() ", ex.Message);
			}
		}

		public void bPRy(string resultFile)
		{
			int num = 0;
			try
			{
				ArrayList arrayList = new ArrayList();
				// The file is read from gVH.tRR(), and resultFile is used only as the target to
				// delete and rewrite.
				string path = gVH.tRR();
				string text = File.ReadAllText(path);
				object obj = MQJ.uQY(text);
				if (obj != null)
				{
					ArrayList arrayList2 = (ArrayList)obj;
					if (arrayList2 != null)
					{
						string[] array = gPkG.GPkA.UPcC.Split(new char[1]
						{
							'|'
						});
						if (!string.IsNullOrEmpty(gPkG.GPkA.UPcC.Trim()))
						{
							// Index 0 is the summary, so detail records start at 1. A record is
							// kept unless any of its values equals one of the split names.
							int num2 = 1;
							while (num2 <= arrayList2.Count - 1)
							{
								bool flag = false;
								Hashtable hashtable = (Hashtable)arrayList2[num2];
								string[] array2 = array;
								foreach (string text2 in array2)
								{
									if (hashtable.ContainsValue(text2))
									{
										ArrayList arrayList3 = (ArrayList)hashtable["Value"];
										// Each matching name adds the size of that record's
										// "Value" list, so a record matched by two names is
										// counted twice.
										num += arrayList3.Count;
										flag = true;
										arrayList3 = null;
									}
								}
								if (!flag)
								{
									arrayList.Add(arrayList2[num2]);
								}
								hashtable = null;
								num2++;
							}
						}
						// The summary's objectfound is reduced by the removed items, for example 7
						// minus records of 2 and 3 items gives 5, and it goes back to the front.
						if (array.Count() > 0)
						{
							Hashtable hashtable2 = (Hashtable)arrayList2[0];
							int num3 = Convert.ToInt32(hashtable2["objectfound"]);
							hashtable2["objectfound"] = num3 - num;
							arrayList.Insert(0, hashtable2);
							hashtable2 = null;
						}
						else
						{
							arrayList.Add(arrayList2[0]);
						}
						array = null;
					}
					arrayList2 = null;
				}
				// The trimmed list is serialized before the old file is deleted.
				object text3 = MQJ.fQ0(arrayList);
				obj = null;
				File.Delete(resultFile);
				// The file is written again only if a detail record survives. When UPcC is blank,
				// the loop adds none, so only the summary remains and the file stays deleted.
				if (arrayList.Count > 1)
				{
					OB3.vB0(Convert.ToString(text3), resultFile, true, false);
				}
				else
				{
					resultFile = null;
					text3 = null;
				}
				text = null;
				arrayList = null;
				path = null;
			}
			catch (Exception ex)
			{
				IP12.gek("UpdateResultJSON() ", ex.Message);
			}
		}

		public void ePRu()
		{
			try
			{
				// Each call builds a new gr7, replacing whatever cPJg held.
				cPJg = new gr7();
				string[] args = new string[1]
				{
					"/ql"
				};
				cPJg.WrA(args);
			}
			catch (Exception ex)
			{
				IP12.gek("Exception | listQuarantineASPInfectedOjects() | ", ex.Message);
			}
		}

		public void NPRU()
		{
			try
			{
				string path = gVH.tRR();
				FileInfo fileInfo = new FileInfo(path);
				if (fileInfo.Exists && fileInfo.Length > 0)
				{
					File.ReadAllText(path);
					path = null;
				}
				fileInfo = null;
			}
			catch (Exception ex)
			{
				IP12.gek("Exception | sendASPResults() | ", ex.Message);
			}
		}

		private void lPRT()
		{
			try
			{
				ArrayList arrayList = new ArrayList();
				string path = gVH.tRR();
				string text = File.ReadAllText(path);
				object obj = MQJ.uQY(text);
				if (obj != null)
				{
					ArrayList arrayList2 = (ArrayList)obj;
					if (arrayList2 != null)
					{
						// Only the summary record at index 0 is used.
						arrayList.Add(arrayList2[0]);
					}
					arrayList2 = null;
				}
				if (arrayList.Count > 0)
				{
					Hashtable hashtable = (Hashtable)arrayList[0];
					if (string.IsNullOrEmpty(Convert.ToString(hashtable["time"])))
					{
						// A blank time defaults to "00:00:05" in memory only, since the file is
						// not rewritten.
						hashtable["time"] = "00:00:05";
					}
					gPkG.GPkA.oPcc = Convert.ToInt32(hashtable["objectfound"]);
					hashtable = null;
				}
				if (gPkG.GPkA.oPcc > 0)
				{
					// The table is rebuilt so that rows from an earlier scan do not pile up.
					nPRI();
					// Two passes add rows whose first detection has ThreatLevel above 1, then the
					// rest, so higher levels come first. Each list needs at least one element,
					// because element 0 is read.
					foreach (KeyValuePair<string, List<x6N>> item in (from kvp in oPOk.Koo()
						where kvp.Value[0].ThreatLevel > 1
						select kvp).ToDictionary((KeyValuePair<string, List<x6N>> kvp) => kvp.Key, (KeyValuePair<string, List<x6N>> kvp) => kvp.Value))
					{
						jPRr(item);
					}
					foreach (KeyValuePair<string, List<x6N>> item2 in (from kvp in oPOk.Koo()
						where kvp.Value[0].ThreatLevel <= 1
						select kvp).ToDictionary((KeyValuePair<string, List<x6N>> kvp) => kvp.Key, (KeyValuePair<string, List<x6N>> kvp) => kvp.Value))
					{
						jPRr(item2);
					}
				}
				arrayList = null;
				path = null;
				text = null;
				obj = null;
			}
			catch (Exception ex)
			{
				IP12.nef($"{this}|insert_ASP_Events-outer|Error:{ex.Message}");
			}
		}

		private void nPRI()
		{
			wPJ9 = new DataTable();
			wPJ9.Columns.Add("ItemName");
			wPJ9.Columns.Add("Status");
			wPJ9.Columns.Add("ThreatLevel");
			wPJ9.Columns.Add("Details");
			wPJ9.Columns.Add("ScanType");
		}

		public void jPRr(KeyValuePair<string, List<x6N>> keyVal)
		{
			try
			{
				List<string> list = new List<string>();
				string text = keyVal.Key;
				// The display name drops everything up to and including the first dot, so "a.b.c"
				// becomes "b.c".
				if (text.Contains("."))
				{
					text = text.Substring(text.IndexOf(".") + 1);
				}
				// Names over 100 characters are cut to 100 and given "..".
				if (text.Length > 100)
				{
					text = text.Substring(0, 100) + "..";
				}
				list.Clear();
				list.Add(keyVal.Key);
				list.Add(text);
				list.Add(string.Empty);
				list.Add(BPGj.LoadString("IDS_INSTALLED"));
				list.Add(keyVal.Value.Count.ToString());
				list.Add(string.Empty);
				list.Add(string.Empty);
				list.Add(BPGj.LoadString("string95"));
				list.Add(BPGj.LoadString("IDS_IGNORE_TEXT"));
				list.Add(BPGj.LoadString("string165"));
				list.Add(BPGj.LoadString("string166"));
				list.Add(BPGj.LoadString("string167"));
				list.Add(keyVal.Value[0].ThreatLevel.ToString());
				string text2 = string.Empty;
				if (keyVal.Value[0].ThreatLevel > 0 || keyVal.Value[0].ThreatLevel <= 5)
				{
					// Parsing the numeric string succeeds even for a number that is not a defined
					// member. The zero level leaves the label empty.
					eThreatLevel eThreatLevel = (eThreatLevel)Enum.Parse(typeof(eThreatLevel), keyVal.Value[0].ThreatLevel.ToString());
					if (eThreatLevel != 0)
					{
						text2 = BPGj.LoadString(l6g.S6p.b6l(eThreatLevel));
					}
				}
				list.Add(text2);
				list.Add(BPGj.LoadString("IDS_DOWNLOAD"));
				list.Add(keyVal.Key);
				// Status and ScanType both hold the detection count, so a key with 4 items shows
				// "4" in each.
				DataRow dataRow = wPJ9.NewRow();
				dataRow["ItemName"] = keyVal.Key.ToString();
				dataRow["Status"] = keyVal.Value.Count.ToString();
				dataRow["ThreatLevel"] = text2;
				dataRow["Details"] = BPGj.LoadString("IDS_DOWNLOAD");
				dataRow["ScanType"] = keyVal.Value.Count.ToString();
				wPJ9.Rows.Add(dataRow);
			}
			catch (Exception ex)
			{
				IP12.nef($"{this}|loadResultData()|Error:{ex.Message}");
			}
		}

		private void FPRe()
		{
			try
			{
				// A null oPOk returns before the lists are cleared, so earlier rows remain.
				if (oPOk == null)
				{
					return;
				}
				// Only these two lists are cleared, and vqeg.Items keeps what it already holds.
				oPJi.Clear();
				qPJA.Clear();
				if (oPOk.Koo() != null)
				{
					// rPOJ gets a copy of the detections, and QPO1() is then looked up with every
					// key from oPOk, so a key missing from it throws and ends the loop.
					rPOJ(oPOk.Koo().ToDictionary((KeyValuePair<string, List<x6N>> keyVal) => keyVal.Key, (KeyValuePair<string, List<x6N>> keyVal) => keyVal.Value));
					if (QPO1().Count > 0)
					{
						foreach (KeyValuePair<string, List<x6N>> item in oPOk.Koo())
						{
							// Detections are grouped by pS0. Each PEMH is added to vqeg through a
							// delegate passed to rPB5, and also to qPJA and oPJi.
							x6N[] array = QPO1()[item.Key].Where((x6N kv) => kv.pS0 == ePackedType.Cookies).Select((x6N kv) => kv).ToArray();
							foreach (x6N x6N2 in array)
							{
								PEMH pEMH = new PEMH();
								pEMH.ItemScanArea = x6N2.R6A.ToString();
								pEMH.ScanArea = BPGj.LoadString("IDS_Internet_Cookies");
								// DetectedItem joins nSU, ISr and wS2 with backslashes.
								pEMH.DetectedItem = $"{x6N2.nSU}\\{x6N2.ISr}\\{x6N2.wS2}";
								rPB5(delegate
								{
									vqeg.Items.Add(pEMH);
								});
								qPJA.Add(pEMH);
								oPJi.Add(pEMH);
							}
							x6N[] array2 = QPO1()[item.Key].Where((x6N kv) => kv.pS0 == ePackedType.Creds).Select((x6N kv) => kv).ToArray();
							foreach (x6N x6N4 in array2)
							{
								PEMH pEMH3 = new PEMH();
								pEMH3.ItemScanArea = x6N4.R6A.ToString();
								pEMH3.ScanArea = BPGj.LoadString("STR_MSG_Setting_Windows_Settings");
								pEMH3.DetectedItem = $"{x6N4.nSU}\\{x6N4.ISr}\\{x6N4.wS2}";
								rPB5(delegate
								{
									vqeg.Items.Add(pEMH3);
								});
								qPJA.Add(pEMH3);
								oPJi.Add(pEMH3);
							}
							x6N[] array3 = QPO1()[item.Key].Where((x6N kv) => kv.pS0 == ePackedType.Registry).Select((x6N kv) => kv)
								.ToArray();
							foreach (x6N x6N6 in array3)
							{
								PEMH pEMH5 = new PEMH();
								pEMH5.ItemScanArea = x6N6.R6A.ToString();
								pEMH5.ScanArea = BPGj.LoadString("STR_MSG_Setting_SystemRegistry");
								pEMH5.DetectedItem = $"{x6N6.nSU}\\{x6N6.ISr}\\{x6N6.wS2}";
								rPB5(delegate
								{
									vqeg.Items.Add(pEMH5);
								});
								qPJA.Add(pEMH5);
								oPJi.Add(pEMH5);
							}
							// Files, compressed zips and folders share one group.
							x6N[] array4 = QPO1()[item.Key].Where((x6N kv) => kv.pS0 == ePackedType.File || kv.pS0 == ePackedType.CompressedZip || kv.pS0 == ePackedType.Folder).Select((x6N kv) => kv)
								.ToArray();
							foreach (x6N x6N8 in array4)
							{
								PEMH pEMH7 = new PEMH();
								pEMH7.ItemScanArea = x6N8.R6A.ToString();
								pEMH7.ScanArea = BPGj.LoadString("STR_MSG_Setting_SystemRegistry");
								pEMH7.DetectedItem = $"{x6N8.nSU}\\{x6N8.ISr}\\{x6N8.wS2}";
								rPB5(delegate
								{
									vqeg.Items.Add(pEMH7);
								});
								qPJA.Add(pEMH7);
								oPJi.Add(pEMH7);
							}
							x6N[] array5 = QPO1()[item.Key].Where((x6N kv) => kv.pS0 == ePackedType.CombinedProcessAndIni).Select((x6N kv) => kv)
								.ToArray();
							foreach (x6N x6N10 in array5)
							{
								PEMH pEMH9 = new PEMH();
								pEMH9.ItemScanArea = x6N10.R6A.ToString();
								string text = string.Empty;
								// This group shows nSU alone rather than the three-part path.
								text = ((x6N10.pS0 != ePackedType.CompressedZip) ? x6N10.nSU : x6N10.dSp);
								pEMH9.DetectedItem = text;
								pEMH9.ScanArea = BPGj.LoadString("STR_MSG_Setting_SystemFileSystemFolder");
								rPB5(delegate
								{
									vqeg.Items.Add(pEMH9);
								});
								qPJA.Add(pEMH9);
								oPJi.Add(pEMH9);
							}
						}
					}
					else
					{
						// When QPO1 is empty, both lists, the found count and gP1T are reset to
						// show a clean result.
						qPJA.Clear();
						oPJi.Clear();
						gPkG.GPkA.oPcc = 0L;
						gP1T = 0;
					}
				}
			}
			catch (Exception ex)
			{
				IP12.gek("ASPScanResult()", ex.Message);
			}
		}

		public bool zPRC()
		{
			bool result = false;
			try
			{
				// The vPmw refresh runs only after a scan action.
				if (gPJG == SCAction.Scan || MPJk == APCAction.ASPScan)
				{
					rPB5(vPmw);
				}
				// Stop is cleared before wjG runs the update check.
				aPJY.Stop = false;
				eUpdateStatus eUpdateStatus = eUpdateStatus.None;
				eUpdateStatus = aPJY.wjG(false);
				// Both update outcomes call VsP. The method returns true unless an exception
				// occurs.
				if (eUpdateStatus == eUpdateStatus.NewAppUpDateOpenBrowser)
				{
					aPJY.VsP();
				}
				else if (eUpdateStatus == eUpdateStatus.NewUpdateAvailable || eUpdateStatus == eUpdateStatus.NewAppUpdateAvailable)
				{
					aPJY.VsP();
				}
				result = true;
			}
			catch (Exception)
			{
				result = false;
			}
			return result;
		}
	}
}
