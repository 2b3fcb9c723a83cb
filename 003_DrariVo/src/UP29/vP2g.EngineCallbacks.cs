/*
 * Connects the scan engine and updater to this window, keeps scan timing, turns detected registry
 * entries into list rows, and combines four damage levels into one summary string. APVv creates
 * the engine oPOk and the updater aPJY, then registers this class's methods as their callbacks.
 * Most callbacks either pass a status object to FPVz or refresh counts through rPB5. kPVx and sPVZ
 * share the static stopwatch qPJq, and the elapsed text they leave in qPJK is passed on by pPVj
 * and pPVf when they serialize the engine's found-item dictionary under the log name held in vPJ0.
 * UPVD has an empty body, so the text built for it is neither stored nor shown.
 */
using AVo;
using ChC;
using cLn;
using ert;
using gPkG;
using hPGs;
using lP3f;
using Njt;
using pYx;
using sqa;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media.Imaging;
using BELVELIO;
using U6X;
using VPYU;
using YBY;

namespace UP29
{
	public partial class vP2g : Window, IComponentConnector, IStyleConnector
	{
		/// <summary>
		/// SPOq and uPOm read and write uPJF directly and have no other effects.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public bool SPOq()
		{
			return this.uPJF;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void uPOm(bool value)
		{
			this.uPJF = value;
		}

		/// <summary>
		/// Returns the dictionary instance held in FPJs rather than a copy, so a caller that edits
		/// it also changes this window's state.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public Dictionary<string, List<x6N>> QPO1()
		{
			Dictionary<string, List<x6N>> result = this.FPJs;
			return result;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void rPOJ(Dictionary<string, List<x6N>> value)
		{
			this.FPJs = value;
		}

		/// <summary>
		/// Returns the worst of the four levels from vPVV, YPVB, rPV2 and DPVC. For example, LOW,
		/// MEDIUM, NOERRORS and LOW give MEDIUM. Each tier calls all four methods again, so they
		/// can run up to three times. If any call throws, the result stays NOERRORS.
		/// </summary>
		private vP2g.RCPDamageLevel WPVR()
		{
			vP2g.RCPDamageLevel result = vP2g.RCPDamageLevel.DAMAGE_LEVEL_NOERRORS;
			try
			{
				bool flag = this.vPVV() == vP2g.RCPDamageLevel.DAMAGE_LEVEL_HIGH || this.YPVB() == vP2g.RCPDamageLevel.DAMAGE_LEVEL_HIGH || this.rPV2() == vP2g.RCPDamageLevel.DAMAGE_LEVEL_HIGH || this.DPVC() == vP2g.RCPDamageLevel.DAMAGE_LEVEL_HIGH;
				if (flag)
				{
					result = vP2g.RCPDamageLevel.DAMAGE_LEVEL_HIGH;
				}
				else
				{
					bool flag2 = this.vPVV() == vP2g.RCPDamageLevel.DAMAGE_LEVEL_MEDIUM || this.YPVB() == vP2g.RCPDamageLevel.DAMAGE_LEVEL_MEDIUM || this.rPV2() == vP2g.RCPDamageLevel.DAMAGE_LEVEL_MEDIUM || this.DPVC() == vP2g.RCPDamageLevel.DAMAGE_LEVEL_MEDIUM;
					if (flag2)
					{
						result = vP2g.RCPDamageLevel.DAMAGE_LEVEL_MEDIUM;
					}
					else
					{
						bool flag3 = this.vPVV() == vP2g.RCPDamageLevel.DAMAGE_LEVEL_LOW || this.YPVB() == vP2g.RCPDamageLevel.DAMAGE_LEVEL_LOW || this.rPV2() == vP2g.RCPDamageLevel.DAMAGE_LEVEL_LOW || this.DPVC() == vP2g.RCPDamageLevel.DAMAGE_LEVEL_LOW;
						if (flag3)
						{
							result = vP2g.RCPDamageLevel.DAMAGE_LEVEL_LOW;
						}
						else
						{
							result = vP2g.RCPDamageLevel.DAMAGE_LEVEL_NOERRORS;
						}
					}
				}
			}
			catch (Exception)
			{
			}
			return result;
		}

		/// <summary>
		/// Maps the combined level to a localized string through BPGj.LoadString, and LOW and
		/// NOERRORS share the same resource. On an exception the error is logged through IP12 and
		/// the empty string is returned.
		/// </summary>
		private string CPVw()
		{
			string result = "";
			try
			{
				vP2g.RCPDamageLevel rCPDamageLevel = this.WPVR();
				bool flag = rCPDamageLevel == vP2g.RCPDamageLevel.DAMAGE_LEVEL_HIGH;
				if (flag)
				{
					result = BPGj.LoadString("string167");
				}
                else if (rCPDamageLevel == vP2g.RCPDamageLevel.DAMAGE_LEVEL_MEDIUM)
                {
                    result = BPGj.LoadString("string166");
                }
                else if (rCPDamageLevel == vP2g.RCPDamageLevel.DAMAGE_LEVEL_LOW)
                {
                    result = BPGj.LoadString("string165");
                }
                else
                {
                    result = BPGj.LoadString("string165");
                }
            }
			catch (Exception ex)
			{
				this.IP12.gek("f_RCPAllSummaryResult() ", ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Builds two views of each OPOA entry. The first is a display row with labelled ScanArea
		/// text and an icon, returned in the ArrayList. The second is a plainer copy added to lPJv.
		/// The four counters are zeroed and lPJv is replaced first, so each call starts empty. If
		/// an exception occurs, the rows built so far are still returned.
		/// </summary>
		private ArrayList lPV8()
		{
			ArrayList arrayList = new ArrayList();
			try
			{
				this.FPJ8 = 0;
				this.vPJw = 0;
				this.EPJR = 0;
				this.NPJV = 0;
				this.lPJv = new ObservableCollection<vP2g.VEMP>();
				bool flag = this.OPOA.Count > 0;
				if (flag)
				{
					List<lP3f.LP3k>.Enumerator enumerator = this.OPOA.GetEnumerator();
					try
					{
						while (enumerator.MoveNext())
						{
							lP3f.LP3k detectedItem = enumerator.Current;
							VEMP listItem = new VEMP();
							listItem.DetectedItem = this.hPVr(Convert.ToInt32(detectedItem.mP3i));
							// When Cq4.AqZ() is true, the text starts with the key label and a
							// bitness tag: YP3h 0 gives "64 bit" and any other value gives "32
							// bit".
							bool flag2 = Cq4.AqZ();
							if (flag2)
							{
								string text = "32 bit";
								bool flag3 = detectedItem.YP3h == 0;
								if (flag3)
								{
									text = "64 bit";
								}
								// Entries in the help-file category show the value name KPYP as
								// well as the value data, while other categories show a single
								// value line. In both cases an empty oPYE is replaced by the
								// no-data string.
								bool flag4 = detectedItem.PP3c == FPYu.RCP_CATEGORIES.rcp_CategoryHelpFiles;
								if (flag4)
								{
									listItem.ScanArea = string.Concat(new string[]
									{
										BPGj.LoadString("IDS_STR_KEY"),
										" ",
										text,
										": ",
										detectedItem.tPYW,
										Environment.NewLine,
										"[",
										BPGj.LoadString("IDS_STR_VALUE_NAME"),
										": ",
										detectedItem.KPYP,
										"]  ",
										BPGj.LoadString("IDS_STR_VALUE_DATA"),
										": ",
										(detectedItem.oPYE.ToString() != "") ? detectedItem.oPYE : BPGj.LoadString("IDS_STR_NO_DATA")
									});
								}
								else
								{
									listItem.ScanArea = string.Concat(new string[]
									{
										BPGj.LoadString("IDS_STR_KEY"),
										" ",
										text,
										": ",
										detectedItem.tPYW,
										Environment.NewLine,
										BPGj.LoadString("IDS_STR_VALUE"),
										": ",
										(detectedItem.oPYE.ToString() != "") ? detectedItem.oPYE : BPGj.LoadString("IDS_STR_NO_DATA")
									});
								}
							}
							else
							{
								bool flag5 = detectedItem.PP3c == FPYu.RCP_CATEGORIES.rcp_CategoryHelpFiles;
								if (flag5)
								{
									listItem.ScanArea = string.Concat(new string[]
									{
										detectedItem.tPYW,
										Environment.NewLine,
										"[",
										BPGj.LoadString("IDS_STR_VALUE_NAME"),
										": ",
										detectedItem.KPYP,
										"]  ",
										BPGj.LoadString("IDS_STR_VALUE_DATA"),
										": ",
										(detectedItem.oPYE.ToString() != "") ? detectedItem.oPYE : BPGj.LoadString("IDS_STR_NO_DATA")
									});
								}
								else
								{
									listItem.ScanArea = string.Concat(new string[]
									{
										detectedItem.tPYW,
										Environment.NewLine,
										BPGj.LoadString("IDS_STR_VALUE"),
										": ",
										(detectedItem.oPYE.ToString() != "") ? detectedItem.oPYE : BPGj.LoadString("IDS_STR_NO_DATA")
									});
								}
							}
							listItem.ItemScanArea = GPkA.DPfO(detectedItem.PP3c);
							listItem.ItemKey = detectedItem.tPYW;
							// ItemValueName holds the data oPYE, not the value name KPYP, and
							// falls back to the no-data string when the converted value is null or
							// empty.
							listItem.ItemValueName = (!string.IsNullOrEmpty(Convert.ToString(detectedItem.oPYE)) ? detectedItem.oPYE : BPGj.LoadString("IDS_STR_NO_DATA"));
							// YP3h 1 gives 0 and any other value gives 1, so YP3h 2 gives 1 with a
							// "32 bit" tag. The row and its copy receive the same number through
							// cEM2.
							int num = (detectedItem.YP3h == 1) ? 0 : 1;
							listItem.cEM2(num);
							// Every row gets a new BitmapImage built from the same relative image
							// path.
							listItem.icon = new BitmapImage(new Uri("..\\Images\\old-windows-registry.png", UriKind.Relative));
							arrayList.Add(listItem);
							// The lPJv copy recomputes DetectedItem through hPVr and uses the bare
							// key tPYW as its ScanArea, without labels or value text.
							VEMP copy = new VEMP
							{
								DetectedItem = this.hPVr(Convert.ToInt32(detectedItem.mP3i)),
								ItemScanArea = listItem.ItemScanArea,
								ScanArea = detectedItem.tPYW,
								ItemKey = detectedItem.tPYW,
								ItemValueName = (!string.IsNullOrEmpty(Convert.ToString(detectedItem.oPYE)) ? detectedItem.oPYE : BPGj.LoadString("IDS_STR_NO_DATA"))
							};
							copy.cEM2(num);
							this.lPJv.Add(copy);
							listItem = null;
						}
					}
					finally
					{
						// Disposes the enumerator even when building a row throws.
						enumerator.Dispose();
					}
				}
			}
			catch (Exception ex)
			{
				this.IP12.gek("load_RCPDetectedItemsList() ", ex.Message);
			}
			return arrayList;
		}

		/// <summary>
		/// Must run before any scan or update, because the handlers read oPOk and aPJY as shared
		/// static fields. OPVk is registered for two engine events, and YPVT and RPVp each serve
		/// two events as well.
		/// </summary>
		private void APVv()
		{
			try
			{
				oPOk = new AHB();
				aPJY = new Lj7();
				// Sets the engine's starting state, a true flag and scan type None, and clears
				// gVH.j8Q before any handler is attached.
				oPOk.T78(true);
				oPOk.rAz = p6u.m6y.eScanType.None;
				gVH.j8Q = false;
				// kPVx and sPVZ form the start and finish pair that times a scan.
				oPOk.g7K(new AHB.zER7(kPVx));
				oPOk.k7g(new AHB.bERt(sPVZ));
				oPOk.w7q(new AHB.HERo(vPVd));
				oPOk.s7j(new AHB.vERA(pPVH));
				oPOk.z7a(new AHB.LERG(dPVo));
				oPOk.K7S(new AHB.FERk(wPVX));
				oPOk.w71(new AHB.LERN(HPVN));
				oPOk.L7Y(new AHB.CERX(pPVf));
				oPOk.KtM(new AHB.nEwI(xPV6));
				oPOk.AtF(new AHB.zEwr(APVl));
				oPOk.QtJ(new AHB.FEwT(TPVa));
				oPOk.Xt9(new AHB.IEwe(sPVS));
				oPOk.wtm(new AHB.IEwU(pPVL));
				oPOk.j7H(new AHB.iERi(pPVj));
				oPOk.x7x(new AHB.FERf(gPVg));
				oPOk.k7X(new AHB.iERc(OPVk));
				oPOk.qtI(new AHB.SEwb(nPV9));
				oPOk.ltC(new AHB.bEw5(EPVn));
				oPOk.qts(new AHB.hEwC(YPVt));
				oPOk.dtl(new AHB.sEw2(YPVt));
				oPOk.ktL(new AHB.dEwB(RPVp));
				oPOk.dtZ(new AHB.EEwV(RPVp));
				oPOk.s7A(new AHB.NERQ(hPVF));
				oPOk.J7f(new AHB.FERh(fPVK));
				oPOk.O7Q(new AHB.KERz(oPV0));
				oPOk.ztW(new AHB.eEwW(pPVM));
				oPOk.Atb(new AHB.aEwP(lPVY));
				oPOk.dtu(new AHB.PEwE(gPV3));
				// From here on, the handlers attached are the updater's: qPVG, RPVJ, VPV1, GPVO,
				// bPVm and TPVq.
				aPJY = new Lj7();
				aPJY.u4m(new Lj7.zEBh(qPVG));
				aPJY.q4I(new Lj7.fEBf(RPVJ));
				aPJY.M4C(new Lj7.XEBi(VPV1));
				aPJY.H4V(new Lj7.nEBc(GPVO));
				aPJY.q48(new Lj7.GEBQ(bPVm));
				aPJY.C4J(new Lj7.mEBz(TPVq));
				oPOk.ht8(new AHB.tEwu(OPVk));
			}
			catch (Exception ex)
			{
				this.IP12.gek("s_InitASP() ", ex.Message);
			}
		}

		/// <summary>
		/// Runs fPmI through rPB5, then reports the message with its state set to false; the state
		/// argument is not read.
		/// </summary>
		public void TPVq(string message, bool state)
		{
			try
			{
				this.rPB5(new Action(this.fPmI));
				sxc.jxi status = new sxc.jxi();
				status.eZb(message);
				status.xZe(false);
				this.FPVz(status);
			}
			catch (Exception ex)
			{
				this.IP12.gek("oUpdator_oShowUpdateInstallEvent() ", ex.Message);
			}
		}

		public void bPVm(sxc.jxi status)
		{
			try
			{
				this.FPVz(status);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Runs FPmr through rPB5 before forwarding the status; the state argument is not read.
		/// </summary>
		public void GPVO(sxc.jxi status, bool state)
		{
			try
			{
				this.rPB5(new Action(this.FPmr));
				this.FPVz(status);
			}
			catch (Exception)
			{
			}
        }

		public void VPV1(sxc.jxi status)
		{
			try
			{
				this.FPVz(status);
			}
			catch (Exception)
			{
			}
        }

		/// <summary>
		/// Wraps a plain message and its state in a new status object, so FPVz receives the same
		/// shape that bPVm and VPV1 pass through.
		/// </summary>
		public void RPVJ(string message, bool state)
		{
			try
			{
				sxc.jxi status = new sxc.jxi();
				status.eZb(message);
				status.xZe(state);
				this.FPVz(status);
			}
			catch (Exception)
			{
			}
        }

		/// <summary>
		/// These empty handlers take the engine's events without acting on them.
		/// </summary>
		private static void gPV3(string message)
		{
		}

		private static void lPVY(sxc.jxi status)
		{
		}

		private static void pPVM(string message)
		{
		}

		private static void oPV0(string message)
		{
		}

		private static void fPVK(sxc.jxi status)
		{
		}

		private static void hPVF(string message)
		{
		}

		/// <summary>
		/// Sends each item, then a count line, to UPVD, with the append flag taken from oPOk.QNo().
		/// For example, three items make four calls, and the last is "\r\n3 Items found".
		/// </summary>
		private static void RPVp(List<string> items)
		{
			try
			{
				foreach (string text in items)
				{
					vP2g.UPVD(text, vP2g.oPOk.QNo());
				}
				vP2g.UPVD(string.Format("\r\n{0} Items found", items.Count), vP2g.oPOk.QNo());
			}
			catch (Exception)
			{
			}
		}

		private static void gPVg(sxc.jxi status)
		{
		}

		private static void nPV9(sxc.jxi status)
		{
		}

		private static void EPVn(bool finished)
		{
			try
			{
				vP2g.UPVD("Delete Finished", true);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Runs JPVh, then totals the entries across all lists in Koo(); lists of 2 and 3 give 5.
		/// It then serializes the dictionary and records it through gVH.fvJ.gkw. The fifth argument
		/// is 3 when AHB.ro7() is positive and 0 otherwise.
		/// </summary>
		private void pPVj(bool finished)
		{
			try
			{
				this.JPVh();
				int num = vP2g.oPOk.Koo().Sum((KeyValuePair<string, List<x6N>> n) => n.Value.Count<x6N>());
				cYD serializer = new cYD();
				bool flag = string.IsNullOrEmpty(vP2g.vPJ0);
				if (flag)
				{
					// Reuses the name pPVf set when there is one. Otherwise it builds "log_"
					// followed by the day, month, year and time fields of DateTime.Now.
					vP2g.vPJ0 = "log_" + DateTime.Now.ToString("dd-MM-yy_hh-mm-ss");
				}
				serializer.IMb<string, List<x6N>>(vP2g.oPOk.Koo(), vP2g.vPJ0);
				gVH.fvJ.gkw(vP2g.vPJ0, AHB.ro7(), num, true, (AHB.ro7() > 0) ? 3 : 0, vP2g.oPOk.YoG(), vP2g.qPJK);
			}
			catch (Exception ex)
			{
				this.IP12.gek("oScanEngine_oShowQuarantineProgressFinishedEvent() ", ex.Message);
			}
			// Runs after the try block even when serializing or recording failed.
			vP2g.UPVD("Quarantine Finished", true);
		}

		/// <summary>
		/// Refreshes the displayed counts by handing VPme to rPB5. The found-item and progress
		/// handlers below call it. SPV4 does the same for LPmC.
		/// </summary>
		private void RPVs()
		{
			try
			{
				this.rPB5(new Action(this.VPme));
			}
			catch (Exception ex)
			{
				this.IP12.gek("setMalwareCount() ", ex.Message);
			}
		}

		private void SPV4()
		{
			try
			{
				this.rPB5(new Action(this.LPmC));
			}
			catch (Exception ex)
			{
				this.IP12.gek("setAIPCount() ", ex.Message);
			}
		}

        /// <summary>
        /// Unless the item's action is Skipped, copies the engine total AHB.ro7() into GPkA.oPcc
        /// and refreshes the counts. APVl and xPV6 apply the same rule.
        /// </summary>
        private void TPVa(int index, ref x6N item, ulong value)
		{
			try
			{
				bool flag = item.x6h != p6u.m6y.eActionType.Skipped;
				if (flag)
				{
					GPkA.oPcc = AHB.ro7();
                    RPVs();
                }
            }
			catch (Exception ex)
			{
				this.IP12.gek("oScanEngine_oFileFoundEventArgs() ", ex.Message);
			}
		}

		private void APVl(int index, ref x6N item, ulong value)
		{
			try
			{
				bool flag = item.x6h != p6u.m6y.eActionType.Skipped;
				if (flag)
				{
                    GPkA.oPcc = AHB.ro7();
                    RPVs();
                }
            }
			catch (Exception ex)
			{
				this.IP12.gek("oScanEngine_oMemoryFoundEventArgs() ", ex.Message);
			}
		}

		private void xPV6(int index, ref x6N item, string path)
		{
			try
			{
				bool flag = item.x6h != p6u.m6y.eActionType.Skipped;
				if (flag)
				{
                    GPkA.oPcc = AHB.ro7();
                    RPVs();
                }
            }
			catch (Exception ex)
			{
				this.IP12.gek("oScanEngine_oRegistryFoundEventArgs() ", ex.Message);
			}
		}

		/// <summary>
		/// sPVS and pPVL update the count without checking any action type.
		/// </summary>
		private void sPVS(int index, ref che setting)
		{
			try
			{
                GPkA.oPcc = AHB.ro7();
                RPVs();
            }
			catch (Exception ex)
			{
				this.IP12.gek("oScanEngine_oWinSettingsFoundEventArgs() ", ex.Message);
			}
		}

		private void pPVL(int index, ref x6N item, string path)
		{
			try
			{
                GPkA.oPcc = AHB.ro7();
                RPVs();
            }
			catch (Exception ex)
			{
				this.IP12.gek("oScanEngine_oCookieFoundEventArgs() ", ex.Message);
			}
		}

        /// <summary>
        /// The body is empty, so every message and append value passed here is dropped.
        /// </summary>
        public static void UPVD(string message, bool append = false)
		{
		}

		/// <summary>
		/// Creates the shared stopwatch on first use, then resets and starts it so each scan is
		/// timed from zero; started is not read.
		/// </summary>
		public static void kPVx(bool started)
		{
			try
			{
				bool flag = vP2g.qPJq == null;
				if (flag)
				{
					vP2g.qPJq = new Stopwatch();
				}
				vP2g.qPJq.Reset();
				vP2g.qPJq.Start();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Stores the elapsed time as hh:mm:ss in qPJK. For example, 1 h 2 min 5.7 s gives
		/// "01:02:05": fractional seconds are cut and Days are dropped, so 25 h shows as 01. If the
		/// stopwatch was never created, qPJK keeps its previous value.
		/// </summary>
		public static void sPVZ(bool finished)
		{
			try
			{
				bool flag = vP2g.qPJq != null;
				if (flag)
				{
					vP2g.qPJq.Stop();
					TimeSpan elapsed = vP2g.qPJq.Elapsed;
					vP2g.qPJK = string.Format("{0:00}:{1:00}:{2:00}", elapsed.Hours, elapsed.Minutes, elapsed.Seconds);
				}
			}
			catch (Exception ex)
			{
                OB3.cBM("oScanEngine_oShowScanFinishedEvent | Error | " + ex.Message);
			}
		}

		/// <summary>
		/// Formats one detection line by item type. Registry items show three path parts. Folders,
		/// FileSignature and Md5 items are labelled "File". Other items show their type name. For
		/// CompressedZip items the path comes from dSp instead of nSU.
		/// </summary>
		private static void vPVd(x6N item)
		{
			try
			{
				bool flag = item.qS5 == p6u.m6y.eDbType.Registry;
				if (flag)
				{
					// The timestamp is argument 5 but is printed first, and argument 4, R6A,
					// follows "detected:".
					vP2g.UPVD(string.Format("{5}\t detected:{4}\t\t{0}:\t{1}\\{2}\\{3}", new object[]
					{
						item.qS5,
						item.nSU,
						item.ISr,
						item.wS2,
						item.R6A,
						DateTime.Now.ToString("MM-dd-yyyy:hh:mm:ffff")
					}), true);
				}
				else
				{
					bool flag2 = item.qS5 == p6u.m6y.eDbType.Folders || item.qS5 == p6u.m6y.eDbType.FileSignature || item.qS5 == p6u.m6y.eDbType.Md5;
					if (flag2)
					{
						bool flag3 = item.pS0 == p6u.m6y.ePackedType.CompressedZip;
						if (flag3)
						{
							vP2g.UPVD(string.Format("{5}\t detected:{4}\t{0}:{1}\tMd5:{2}\tSign:{3}\tmd5hash:{6}", new object[]
							{
								"File",
								item.dSp,
								item.ISr,
								item.wS2,
								item.R6A,
								DateTime.Now.ToString("MM-dd-yyyy:hh:mm:ffff"),
								item.hSR
							}), true);
						}
						else
						{
							vP2g.UPVD(string.Format("{5}\t detected:{4}\t{0}:{1}\tMd5:{2}\tSign:{3}\tmd5hash:{6}", new object[]
							{
								"File",
								item.nSU,
								item.ISr,
								item.wS2,
								item.R6A,
								DateTime.Now.ToString("MM-dd-yyyy:hh:mm:ffff"),
								item.hSR
							}), true);
						}
					}
					else
					{
						bool flag4 = item.pS0 == p6u.m6y.ePackedType.CompressedZip;
						if (flag4)
						{
							vP2g.UPVD(string.Format("{5}\t detected:{4}\t{0}:{1}\tMd5:{2}\tSign:{3}\tmd5hash:{6}", new object[]
							{
								item.qS5,
								item.dSp,
								item.ISr,
								item.wS2,
								item.R6A,
								DateTime.Now.ToString("MM-dd-yyyy:hh:mm:ffff"),
								item.hSR
							}), true);
						}
						else
						{
							vP2g.UPVD(string.Format("{5}\t detected:{4}\t{0}:{1}\tMd5:{2}\tSign:{3}\tmd5hash:{6}", new object[]
							{
								item.qS5,
								item.nSU,
								item.ISr,
								item.wS2,
								item.R6A,
								DateTime.Now.ToString("MM-dd-yyyy:hh:mm:ffff"),
								item.hSR
							}), true);
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Forwards the progress to FPVz before calling cZE on it, then refreshes the counts.
		/// </summary>
		private void pPVH(sxc.jxi status)
		{
			try
			{
				this.FPVz(status);
				status.cZE();
				this.RPVs();
			}
			catch (Exception ex)
			{
				this.IP12.gek("oScanEngine_oShowScanProgress() ", ex.Message);
			}
		}

		/// <summary>
		/// Writes one three-line block per item (name, lower-case type, dSp), or "No Items Found"
		/// when the list is empty. A null list throws, and the exception is swallowed.
		/// </summary>
		private static void dPVo(List<x6N> items)
		{
			try
			{
				bool flag = items.Count > 0;
				if (flag)
				{
					for (int i = 0; i < items.Count; i++)
					{
						string format = "spywarename : {0}\r\ntype : {1}\r\nItem : {2}";
						string name = items[i].R6A;
						p6u.m6y.eDbType type = items[i].qS5;
						vP2g.UPVD(string.Format(format, new object[]
						{
							name,
							type.ToString().ToLower(),
							items[i].dSp
						}), vP2g.oPOk.QNo());
					}
				}
				else
				{
					vP2g.UPVD("No Items Found\r\n", vP2g.oPOk.QNo());
				}
			}
			catch (Exception)
			{
			}
		}

		private static void HPVN(string message)
		{
			vP2g.UPVD(message, true);
		}

		/// <summary>
		/// Has no try block, unlike the other forwarders, so an exception from FPVz reaches the
		/// engine that called it.
		/// </summary>
		public void wPVX(sxc.jxi status)
		{
			this.FPVz(status);
		}

		private void IPV7(x6N item)
		{
		}

		private void YPVt(string message)
		{
		}

		private void wPVA(string message)
		{
		}

		/// <summary>
		/// Polls aPJY.R4u() every 200 ms until it returns false, blocking the calling thread
		/// meanwhile. It then clears gVH.z8w and VaC, and reports the message only if the updater's
		/// Stop flag is false.
		/// </summary>
		public void qPVG(string message, bool state, bool option)
		{
			try
			{
				while (vP2g.aPJY.R4u())
				{
					Thread.Sleep(200);
				}
				gVH.z8w = false;
				vP2g.aPJY.VaC = null;
				bool stop = vP2g.aPJY.Stop;
				if (!stop)
				{
					sxc.jxi status = new sxc.jxi();
					status.eZb(message);
					status.xZe(state);
					this.FPVz(status);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Returns true whatever the message. The catch branch cannot be reached because nothing in
		/// the try block throws.
		/// </summary>
		private static bool OPVk(string message)
		{
			bool result;
			try
			{
				result = true;
			}
			catch (Exception)
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Sorts the engine's dictionary by the lR5 of each list's first entry and hands the result
		/// back through RoN. A key whose list is empty throws during the sort, which silently ends
		/// the whole export.
		/// </summary>
		public static void pPVf(string path)
		{
			try
			{
				cYD serializer = new cYD();
				vP2g.oPOk.RoN(vP2g.oPOk.Koo().OrderBy(n => n.Value[0].lR5).ToDictionary((KeyValuePair<string, List<x6N>> n) => n.Key, (KeyValuePair<string, List<x6N>> n) => n.Value));
				// Always builds a fresh name here, replacing any earlier vPJ0, and pPVj later
				// reuses that name.
				vP2g.vPJ0 = "log_" + DateTime.Now.ToString("dd-MM-yy_hh-mm-ss");
				string logFile = vP2g.vPJ0;
				// A bare name is placed under gVH.NRm() and given ".xml", making logFile a full
				// path. The serializer still receives the bare vPJ0.
				bool flag = !logFile.Contains("\\");
				if (flag)
				{
					logFile = Path.Combine(gVH.NRm(), vP2g.vPJ0);
				}
				bool flag2 = string.IsNullOrEmpty(Path.GetExtension(logFile));
				if (flag2)
				{
					logFile += ".xml";
				}
				serializer.IMb<string, List<x6N>>(vP2g.oPOk.Koo(), vP2g.vPJ0);
				gVH.fvJ.gkw(logFile, AHB.ro7(), 0, gVH.QEIS.nEIL(), 3, vP2g.oPOk.YoG(), vP2g.qPJK);
				// When kN7 is set, the log is copied to aX5's path and loaded with no resolver, so
				// external references are not fetched. It is then transformed by gr7.Leb and
				// written back over the copy.
				bool flag3 = vP2g.oPOk.kN7();
				if (flag3)
				{
					string text = vP2g.oPOk.aX5();
					bool flag4 = string.IsNullOrEmpty(Path.GetExtension(text));
					if (flag4)
					{
						text += ".xml";
					}
					File.Copy(logFile, text, true);
					string text2 = string.Empty;
					System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
					xmlDocument.XmlResolver = null;
					xmlDocument.Load(text);
					text2 = xmlDocument.DocumentElement.OuterXml;
					xmlDocument = null;
					text2 = gr7.Leb(text2, false);
					File.WriteAllText(text, text2);
				}
				else if (vP2g.oPOk.tXU())
				{
					// When tXU is set instead, the output goes to vNi's path, with ".json" added
					// if it has no extension. gr7.pe5 fills info before dL9.tLx turns it into
					// text3, and gr7.vey runs afterwards.
					gr7.nETW info = new gr7.nETW();
					gr7.pe5(false, ref info);
					string text3 = dL9.tLx(info);
					gr7.vey();
					string text4 = vP2g.oPOk.vNi();
					bool flag5 = string.IsNullOrEmpty(Path.GetExtension(text4));
					if (flag5)
					{
						text4 += ".json";
					}
					string text5 = dL9.tLx(vP2g.oPOk.Koo());
					// Drops the first and last characters, the outer brackets of the serialized
					// entries, so [a,b] becomes a,b. A result shorter than two characters throws
					// here.
					text5 = text5.Remove(0, 1);
					text5 = text5.Remove(text5.Length - 1, 1);
					// The entries follow the summary in one array, as bPRy reads a result file
					// (the summary at 0). With no entries text5 is empty, and the array holds the
					// summary alone.
					File.WriteAllText(text4, string.IsNullOrEmpty(text5) ? "[" + text3 + "]" : "[" + text3 + "," + text5 + "]");
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
