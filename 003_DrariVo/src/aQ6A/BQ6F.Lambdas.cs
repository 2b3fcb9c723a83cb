/*
 * Holds the small predicate, selector and callback bodies that the BQ6F window's queries and
 * handlers use, mostly over scan results grouped as key-to-list pairs of sI7 items. Most cEX4
 * members either count or filter a group's items by action type (oIJ) and scan area (ikL), or
 * project a pair's key or list. This lets callers build per-area views that leave out quarantined
 * and ignored items. The other nested classes hold captured state: LEou stamps items with their
 * group key, and rEoM reaches the window through its fEoU to run a countdown that triggers the
 * restart path at zero.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Linq;
using System.Management;
using System.ServiceProcess;
using System.Web.Script.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Xml.Serialization;
using aQ6A.CCT;
using aQ6A.g1G;
using aQ6A.ii2;
using aQ6A.kbs;
using aQ6A.kIz;
using aQ6A.NQH;
using aQ6A.qMu;
using aQ6A.UqE;
using aQ6A.uuU;
using aQ6A.Y9P;
using DKg6;
using eQpI;
using HQb2;
using jIe;
using UZM.WPF.Toolkit;
using Xceed.Zip;

namespace aQ6A
{
	public partial class BQ6F : Window, IComponentConnector, IStyleConnector
	{
		private sealed partial class cEX4
		{
			/// <summary>
			/// Counts the items in the group whose action is Quarantine; for actions Quarantine,
			/// Ignored, Quarantine the result is 2. hEXI is the same test for one item.
			/// </summary>
			internal int fEXm(KeyValuePair<string, List<sI7>> x)
			{
				List<sI7> value = x.Value;
                return value.Where(y => y.oIJ == qmW.GmM.eActionType.Quarantine).ToList().Count;
			}

			internal bool hEXI(sI7 y)
			{
				return y.oIJ == qmW.GmM.eActionType.Quarantine;
			}

			internal int fEXk(KeyValuePair<string, List<sI7>> x)
			{
				List<sI7> value = x.Value;
                return value.Where(y => y.oIJ == qmW.GmM.eActionType.Quarantine).ToList().Count;
            }

			internal bool tEXw(sI7 y)
			{
				return y.oIJ == qmW.GmM.eActionType.Quarantine;
			}

			/// <summary>
			/// Takes the threat level from the first item only, so it assumes every item in a group
			/// shares one level; an empty list makes the indexer throw.
			/// </summary>
			internal short FEXs(KeyValuePair<string, List<sI7>> x)
			{
				return x.Value[0].ThreatLevel;
			}

			internal string oEXj(KeyValuePair<string, List<sI7>> x)
			{
				return x.Key;
			}

			internal List<sI7> xEXC(KeyValuePair<string, List<sI7>> x)
			{
				return x.Value;
			}

			/// <summary>
			/// Counts items still pending, meaning neither Quarantine nor Ignored, in either
			/// registry area. For Quarantine/Registry, NoActionTaken/RegistryValueData and
			/// Skipped/Cookies the result is 1: the first is excluded by action and the third by
			/// area.
			/// </summary>
			internal int vEXq(KeyValuePair<string, List<sI7>> x)
			{
				List<sI7> value = x.Value;
                return value.Where(y => y.oIJ != qmW.GmM.eActionType.Quarantine && y.oIJ != qmW.GmM.eActionType.Ignored && (y.ikL == qmW.GmM.eScanArea.Registry || y.ikL == qmW.GmM.eScanArea.RegistryValueData)).ToList().Count;
            }

			/// <summary>
			/// Tests the same condition as vEXq's filter, in nested form: the action check comes
			/// first, Registry returns true at once, and any other area passes only if it is
			/// RegistryValueData.
			/// </summary>
			internal bool kEXJ(sI7 y)
			{
				if (y.oIJ != qmW.GmM.eActionType.Quarantine && y.oIJ != qmW.GmM.eActionType.Ignored)
				{
					if (y.ikL != qmW.GmM.eScanArea.Registry)
					{
						return y.ikL == qmW.GmM.eScanArea.RegistryValueData;
					}
					return true;
				}
				return false;
			}

			/// <summary>
			/// Same pending-action rule as vEXq, limited to the Cookies area; AEXR is the
			/// single-item form.
			/// </summary>
			internal int iEXu(KeyValuePair<string, List<sI7>> x)
			{
				List<sI7> value = x.Value;
                return value.Where(y => y.oIJ != qmW.GmM.eActionType.Quarantine && y.oIJ != qmW.GmM.eActionType.Ignored && y.ikL == qmW.GmM.eScanArea.Cookies).ToList().Count;
            }

			internal bool AEXR(sI7 y)
			{
				if (y.oIJ != qmW.GmM.eActionType.Quarantine && y.oIJ != qmW.GmM.eActionType.Ignored)
				{
					return y.ikL == qmW.GmM.eScanArea.Cookies;
				}
				return false;
			}

			/// <summary>
			/// Same pending-action rule, limited to the FileSystem area; FEXU is the single-item
			/// form.
			/// </summary>
			internal int pEXv(KeyValuePair<string, List<sI7>> x)
			{
				List<sI7> value = x.Value;
                return value.Where(y => y.oIJ != qmW.GmM.eActionType.Quarantine && y.oIJ != qmW.GmM.eActionType.Ignored && y.ikL == qmW.GmM.eScanArea.FileSystem).ToList().Count;
            }

			internal bool FEXU(sI7 y)
			{
				if (y.oIJ != qmW.GmM.eActionType.Quarantine && y.oIJ != qmW.GmM.eActionType.Ignored)
				{
					return y.ikL == qmW.GmM.eScanArea.FileSystem;
				}
				return false;
			}

			/// <summary>
			/// Same pending-action rule, limited to the Memory area; FEXb is the single-item form.
			/// </summary>
			internal int uEXf(KeyValuePair<string, List<sI7>> x)
			{
				List<sI7> value = x.Value;
                return value.Where(y => y.oIJ != qmW.GmM.eActionType.Quarantine && y.oIJ != qmW.GmM.eActionType.Ignored && y.ikL == qmW.GmM.eScanArea.Memory).ToList().Count;
            }

			internal bool FEXb(sI7 y)
			{
				if (y.oIJ != qmW.GmM.eActionType.Quarantine && y.oIJ != qmW.GmM.eActionType.Ignored)
				{
					return y.ikL == qmW.GmM.eScanArea.Memory;
				}
				return false;
			}

			/// <summary>
			/// Counts pending items across every area, so it is at least the sum of the four
			/// per-area counts above.
			/// </summary>
			internal int tEXM(KeyValuePair<string, List<sI7>> x)
			{
				List<sI7> value = x.Value;
                return value.Where(y => y.oIJ != qmW.GmM.eActionType.Quarantine && y.oIJ != qmW.GmM.eActionType.Ignored).ToList().Count;
            }

			internal bool aEXW(sI7 y)
			{
				if (y.oIJ != qmW.GmM.eActionType.Quarantine)
				{
					return y.oIJ != qmW.GmM.eActionType.Ignored;
				}
				return false;
			}

			internal string wEXS(KeyValuePair<string, List<sI7>> x)
			{
				return x.Key;
			}

			/// <summary>
			/// Returns a new list of the pending registry items rather than a count, so a group can
			/// come back empty even when its source list was not.
			/// </summary>
			internal List<sI7> QEXg(KeyValuePair<string, List<sI7>> x)
			{
				List<sI7> value = x.Value;
                return value.Where(y => y.oIJ != qmW.GmM.eActionType.Quarantine && y.oIJ != qmW.GmM.eActionType.Ignored && (y.ikL == qmW.GmM.eScanArea.Registry || y.ikL == qmW.GmM.eScanArea.RegistryValueData)).ToList();
            }

			internal bool CEX0(sI7 y)
			{
				if (y.oIJ != qmW.GmM.eActionType.Quarantine && y.oIJ != qmW.GmM.eActionType.Ignored)
				{
					if (y.ikL != qmW.GmM.eScanArea.Registry)
					{
						return y.ikL == qmW.GmM.eScanArea.RegistryValueData;
					}
					return true;
				}
				return false;
			}

			/// <summary>
			/// Keeps only pairs whose list has at least one item; EEPd, YEPl and PEPe apply the
			/// same test.
			/// </summary>
			internal bool AEXT(KeyValuePair<string, List<sI7>> x)
			{
				return x.Value.Count > 0;
			}

			internal string sEXx(KeyValuePair<string, List<sI7>> x)
			{
				return x.Key;
			}

			internal List<sI7> xEXz(KeyValuePair<string, List<sI7>> x)
			{
				return x.Value;
			}

			internal string OEPV(KeyValuePair<string, List<sI7>> x)
			{
				return x.Key;
			}

			internal List<sI7> HEPQ(KeyValuePair<string, List<sI7>> x)
			{
				List<sI7> value = x.Value;
                // Same projection as QEXg for FileSystem items; hEPE is the matching item
                // predicate.
                return value.Where(y => y.oIJ != qmW.GmM.eActionType.Quarantine && y.oIJ != qmW.GmM.eActionType.Ignored && y.ikL == qmW.GmM.eScanArea.FileSystem).ToList();
            }

			internal bool hEPE(sI7 y)
			{
				if (y.oIJ != qmW.GmM.eActionType.Quarantine && y.oIJ != qmW.GmM.eActionType.Ignored)
				{
					return y.ikL == qmW.GmM.eScanArea.FileSystem;
				}
				return false;
			}

			internal bool EEPd(KeyValuePair<string, List<sI7>> x)
			{
				return x.Value.Count > 0;
			}

			internal string fEPH(KeyValuePair<string, List<sI7>> x)
			{
				return x.Key;
			}

			internal List<sI7> GEPy(KeyValuePair<string, List<sI7>> x)
			{
				return x.Value;
			}

			internal string IEP9(KeyValuePair<string, List<sI7>> x)
			{
				return x.Key;
			}

			internal List<sI7> UEPY(KeyValuePair<string, List<sI7>> x)
			{
				List<sI7> value = x.Value;
                // Same projection for Memory items; pEPt is the matching item predicate.
                return value.Where(y => y.oIJ != qmW.GmM.eActionType.Quarantine && y.oIJ != qmW.GmM.eActionType.Ignored && y.ikL == qmW.GmM.eScanArea.Memory).ToList();
            }

			internal bool pEPt(sI7 y)
			{
				if (y.oIJ != qmW.GmM.eActionType.Quarantine && y.oIJ != qmW.GmM.eActionType.Ignored)
				{
					return y.ikL == qmW.GmM.eScanArea.Memory;
				}
				return false;
			}

			internal bool YEPl(KeyValuePair<string, List<sI7>> x)
			{
				return x.Value.Count > 0;
			}

			internal string uEP5(KeyValuePair<string, List<sI7>> x)
			{
				return x.Key;
			}

			internal List<sI7> yEPc(KeyValuePair<string, List<sI7>> x)
			{
				return x.Value;
			}

			internal void KEPB()
			{
			}

			/// <summary>
			/// Accepts every string except one fixed value from the shared string lookup; the
			/// comparison is ordinal and case-sensitive.
			/// </summary>
			internal bool wEP6(string c)
			{
				return c != hECL.BECh.EECs(-1572253437 ^ -1571960959);
			}

			/// <summary>
			/// Classifies a whole group by the area of its first item, which assumes groups do not
			/// mix areas; an empty list throws here and in uEPA.
			/// </summary>
			internal bool yEP1(KeyValuePair<string, List<sI7>> x)
			{
				return x.Value[0].ikL == qmW.GmM.eScanArea.WindowsSettings;
			}

			internal string fEPO(KeyValuePair<string, List<sI7>> x)
			{
				return x.Key;
			}

			internal List<sI7> MEPF(KeyValuePair<string, List<sI7>> x)
			{
				return x.Value;
			}

			/// <summary>
			/// Exact complement of yEP1, so the two together split groups into WindowsSettings and
			/// all others.
			/// </summary>
			internal bool uEPA(KeyValuePair<string, List<sI7>> x)
			{
				return !(x.Value[0].ikL == qmW.GmM.eScanArea.WindowsSettings);
			}

			internal string PEPG(KeyValuePair<string, List<sI7>> x)
			{
				return x.Key;
			}

			internal List<sI7> UEPZ(KeyValuePair<string, List<sI7>> x)
			{
				return x.Value;
			}

			internal string IEPh(KeyValuePair<string, List<sI7>> x)
			{
				return x.Key;
			}

			internal List<sI7> VEPL(KeyValuePair<string, List<sI7>> x)
			{
				return x.Value;
			}

			internal bool dEP4(sI7 x)
			{
				return x.ikL == qmW.GmM.eScanArea.Cookies;
			}

			internal sI7 MEP8(sI7 x)
			{
				return x;
			}

			internal bool tEP3(sI7 x)
			{
				return x.ikL == qmW.GmM.eScanArea.WindowsSettings;
			}

			internal sI7 BEPp(sI7 x)
			{
				return x;
			}

			internal bool bEP2(sI7 x)
			{
				return x.ikL == qmW.GmM.eScanArea.Registry;
			}

			internal sI7 uEPn(sI7 x)
			{
				return x;
			}

			internal bool cEPX(sI7 x)
			{
				return x.ikL == qmW.GmM.eScanArea.RegistryValueData;
			}

			internal sI7 KEPP(sI7 x)
			{
				return x;
			}

			/// <summary>
			/// True for either FileSystem or Memory, so both areas can be handled by one query.
			/// </summary>
			internal bool fEPN(sI7 x)
			{
				if (x.ikL != qmW.GmM.eScanArea.FileSystem)
				{
					return x.ikL == qmW.GmM.eScanArea.Memory;
				}
				return true;
			}

			internal sI7 qEPo(sI7 x)
			{
				return x;
			}

			/// <summary>
			/// Resets the item's action to NoActionTaken by changing the item's own field in place.
			/// </summary>
			internal void fEPa(sI7 x)
			{
				x.oIJ = qmW.GmM.eActionType.NoActionTaken;
			}

			/// <summary>
			/// Marks the item Skipped, also in place.
			/// </summary>
			internal void oEPr(sI7 x)
			{
				x.oIJ = qmW.GmM.eActionType.Skipped;
			}

			internal string FEPK(KeyValuePair<string, List<sI7>> x)
			{
				return x.Key;
			}

			/// <summary>
			/// Returns the pending items of any area as a new list; pEP7 is the single-item form.
			/// </summary>
			internal List<sI7> FEPi(KeyValuePair<string, List<sI7>> x)
			{
				List<sI7> value = x.Value;
                return value.Where(item => item.oIJ != qmW.GmM.eActionType.Quarantine && item.oIJ != qmW.GmM.eActionType.Ignored).ToList();
            }

			internal bool pEP7(sI7 item)
			{
				if (item.oIJ != qmW.GmM.eActionType.Quarantine)
				{
					return item.oIJ != qmW.GmM.eActionType.Ignored;
				}
				return false;
			}

			internal bool PEPe(KeyValuePair<string, List<sI7>> x)
			{
				return x.Value.Count > 0;
			}

			internal string UEPD(KeyValuePair<string, List<sI7>> x)
			{
				return x.Key;
			}

			internal List<sI7> kEPm(KeyValuePair<string, List<sI7>> x)
			{
				return x.Value;
			}

			/// <summary>
			/// Runs HEa4's per-item callback over every item of the pair's list, with the pair
			/// captured in a new HEa4 instance. It always returns true, so when used as a filter it
			/// keeps every pair and acts only through the callback's side effects.
			/// </summary>
			internal bool dEPI(KeyValuePair<string, List<sI7>> x)
			{
				HEa4 closure = new HEa4();
				closure.HEa3 = x;
				closure.HEa3.Value.ForEach(closure.XEa8);
				bool result = true;
				return result;
			}

			internal short vEPk(KeyValuePair<string, List<sI7>> x)
			{
				return x.Value[0].ThreatLevel;
			}

			internal string yEPw(KeyValuePair<string, List<sI7>> x)
			{
				return x.Key;
			}

			internal List<sI7> PEPs(KeyValuePair<string, List<sI7>> x)
			{
				return x.Value;
			}

			internal string VEPj(KeyValuePair<string, List<sI7>> x)
			{
				return x.Key;
			}

			internal List<sI7> fEPC(KeyValuePair<string, List<sI7>> x)
			{
				return x.Value;
			}

			internal string rEPq(KeyValuePair<string, List<sI7>> x)
			{
				return x.Key;
			}

			internal List<sI7> oEPJ(KeyValuePair<string, List<sI7>> x)
			{
				return x.Value;
			}

			internal bool JEPu(sI7 x)
			{
				return x.ikL == qmW.GmM.eScanArea.Registry;
			}

			internal sI7 EEPR(sI7 x)
			{
				return x;
			}

			internal bool FEPv(sI7 x)
			{
				return x.ikL == qmW.GmM.eScanArea.RegistryValueData;
			}

			internal sI7 tEPU(sI7 x)
			{
				return x;
			}

			internal bool QEPf(sI7 x)
			{
				return x.ikL == qmW.GmM.eScanArea.Memory;
			}

			internal sI7 KEPb(sI7 x)
			{
				return x;
			}

			internal bool VEPM(sI7 x)
			{
				return x.ikL == qmW.GmM.eScanArea.FileSystem;
			}

			internal sI7 XEPW(sI7 x)
			{
				return x;
			}

			/// <summary>
			/// Matches only entries that meet all three tests: the Source equals a fixed string
			/// from the lookup, the type is Error, and the event ID is 1000.
			/// </summary>
			internal bool EEPS(EventLogEntry e)
			{
				if (e.Source == hECL.BECh.EECs(1311654094 << 3 ^ 1903595772) && e.EntryType == EventLogEntryType.Error)
				{
					return e.EventID == 1000;
				}
				return false;
			}

			/// <summary>
			/// Projects the entry's creation time, for example as an ordering key.
			/// </summary>
			internal DateTime XEPg(EventLogEntry e)
			{
				return e.TimeGenerated;
			}

			internal string nEP0(EEXy x)
			{
				return x.name;
			}

			internal string CEPT(EEXy c)
			{
				return c.version;
			}

			internal string aEPx(EEXy x)
			{
				return x.name;
			}

			internal string jEPz(EEXy c)
			{
				return c.version;
			}

			/// <summary>
			/// Unlike nEP0, which returns a null name as-is, calling ToString here throws when name
			/// is null.
			/// </summary>
			internal string EENV(EEXy x)
			{
				return x.name.ToString();
			}

			internal string vENQ(EEXy x)
			{
				return x.name.ToString();
			}

			internal string VENE(EEXy x)
			{
				return x.name.ToString();
			}

			/// <summary>
			/// Compares the string form of RQpq with the window's static AQpy using ordinal string
			/// equality.
			/// </summary>
			internal bool DENd(kQpm x)
			{
				return x.RQpq.ToString() == BQ6F.AQpy;
			}
		}

		/// <summary>
		/// Captures one group so that JEoR can be passed to ForEach over that group's items.
		/// </summary>
		private sealed class LEou
		{
			public KeyValuePair<string, List<sI7>> fEov;

			public LEou()
			{
				IEJ6.jEJB.PE0K();
			}

			/// <summary>
			/// Copies the group key into each item's bII. WindowsSettings items are also forced to
			/// NoActionTaken, whatever action they held before.
			/// </summary>
			internal void JEoR(sI7 Item)
			{
				Item.bII = fEov.Key;
				if (Item.ikL == qmW.GmM.eScanArea.WindowsSettings)
				{
					Item.oIJ = qmW.GmM.eActionType.NoActionTaken;
				}
			}

			static LEou()
			{
				hECL.BECh.uEC7();
			}
		}

		private sealed class fEoU
		{
			public string wEof;

			public BQ6F hEob;

			public fEoU()
			{
				IEJ6.jEJB.PE0K();
			}

			static fEoU()
			{
				hECL.BECh.uEC7();
			}
		}

		/// <summary>
		/// Per-tick state for a countdown: MEoS is the time left, and mEog leads to the mode string
		/// and the owning window.
		/// </summary>
		private sealed class rEoM
		{
			public TimeSpan MEoS;

			public fEoU mEog;

			public rEoM()
			{
				IEJ6.jEJB.PE0K();
			}

			/// <summary>
			/// Acts only when the captured mode string matches a fixed value and the window's PQ48
			/// exists. The label shows only the Minutes and Seconds components, so 1:05:30 left is
			/// shown as 5 and 30.
			/// </summary>
			internal void pEoW(object a, EventArgs c)
			{
				if (mEog.wEof == hECL.BECh.EECs(1580054642 ^ 1580166400))
				{
					if (mEog.hEob.PQ48 != null)
					{
						string text = string.Format(hECL.BECh.EECs(~-939776427 ^ 940003096), MEoS.Minutes, MEoS.Seconds);
						mEog.hEob.PQ48.TimerText.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(-1269234395 ^ -1268935691)), text);
						// The zero check runs before the decrement, so a start of three seconds
						// shows 0:03, 0:02, 0:01 and 0:00, and the restart path runs on the fourth
						// tick.
						if (MEoS == TimeSpan.Zero)
						{
							// Stops MQ84 first and then records the nag result and the app action
							// through kQG9. After that it calls NQ4T.ucg and PQ3Z.IPT(6) in that
							// order.
							mEog.hEob.MQ84.Stop();
							mEog.hEob.vQ4R.lzW(1L);
							BQ6F bQ6F = mEog.hEob;
							string nags = Nags.NagResultRestartNowCall.ToString();
							string lastAppAction = AppActions.RestartByTimeElapsed.ToString();
							bQ6F.kQG9(nags, lastAppAction, true, true);
							mEog.hEob.NQ4T.ucg(hECL.BECh.EECs(-1441914217 << 5 ^ 1103529190));
							mEog.hEob.PQ3Z.IPT(6);
						}
					}
				}
				// Decrements on every call, even when the mode or window check fails, so the
				// remaining time keeps dropping while nothing is displayed.
				MEoS = MEoS.Add(TimeSpan.FromSeconds(-1.0));
			}

			static rEoM()
			{
				hECL.BECh.uEC7();
			}
		}

		/// <summary>
		/// Captures two flags, the owning window and an action for a deferred call; BEoT only
		/// forwards to the window's fQ15.
		/// </summary>
		private sealed class pEo0
		{
			public bool MEox;

			public bool BEoz;

			public BQ6F JEaV;

			public Action yEaQ;

			public pEo0()
			{
				IEJ6.jEJB.PE0K();
			}

			internal void BEoT()
			{
				JEaV.fQ15();
			}

			static pEo0()
			{
				hECL.BECh.uEC7();
			}
		}

		private sealed partial class gEaE
		{
			public int lEaH;

			public O8M.a8b.eSetupType QEay;

			public pEo0 LEa9;

			public gEaE()
			{
				IEJ6.jEJB.PE0K();
			}
		}
	}
}
