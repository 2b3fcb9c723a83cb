/*
 * Collects scan findings into grouped threat records, starts quarantine or deletion of those
 * results, and keeps an ignore list in a database. Results live in the dictionary field oby, keyed
 * by string. WuH and puy read oby, ask for confirmation through the jb2 callback or the console,
 * then hand the results to WfC or Xfj. They set kMD to false when the action starts and to true
 * when it is declined or there is nothing to do. The ignore-list methods open the database through
 * kfq.XDB before each query and store entries after lowercasing them and passing them through
 * Wfm.tPK. juc and QuB look a definition up in IfS and copy its data onto a threat.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Permissions;
using System.Text;
using ckU;
using Gm3;
using HQb2;
using jIe;
using ojC;
using qmW;
using vT0;
using yQu;
using zma;
using yfS;
using tJK;
using UAR;

namespace yJE
{
	[PermissionSet(SecurityAction.LinkDemand, Name="FullTrust"), FileIOPermission(SecurityAction.Demand, Unrestricted=true), RegistryPermission(SecurityAction.Demand, Unrestricted=true)]
	public partial class wJQ
	{
		/// <summary>
		/// Builds one sI7 per item in TzF.pzO.UzL, all with area WindowsSettings, type Registry,
		/// level 4, category 33 and fkB set, and adds the list under the key TzF.pzO.DzG.
		/// Dictionary.Add throws if that key is already in threats; the catch then logs the error
		/// and the method returns false. It returns true only when at least one item existed and
		/// the add succeeded.
		/// </summary>
		public bool puV(ref Dictionary<string, List<sI7>> threats)
		{
			bool added = false;
			try
			{
				if (TzF.pzO.UzL.Count > 0)
				{
					List<sI7> list = new List<sI7>(TzF.pzO.UzL.Count);
					foreach (oTg item in TzF.pzO.UzL)
					{
						sI7 threat = new sI7();
						threat.KIS = item.zxQ();
						threat.fIT = item.zxH();
						threat.wkV = item.fxY();
						threat.Sk9 = item.ix5();
						threat.tkl = item.ATx();
						threat.ikL = GmM.eScanArea.WindowsSettings;
						threat.kIb = GmM.eDbType.Registry;
						threat.oIJ = item.Action;
						threat.OIR(item.nxO());
						threat.ThreatLevel = 4;
						threat.fkB = true;
						threat.xk3 = item.sxG();
						threat.skn = item.sxL();
						threat.Category = 33;
						threat.bII = TzF.pzO.DzG;
						list.Add(threat);
					}
					threats.Add(TzF.pzO.DzG, list);
					// With a cbk handler attached, the counter read by MuD is raised by one
					// through bum, and cbk fires once with code 1 and a null item.
					if (this.cbk != null)
					{
						this.bum(this.MuD() + 1);
						oTg none = null;
						this.cbk(1, ref none);
					}
					added = true;
				}
			}
			catch (Exception ex)
			{
				Wfm.APH(string.Format(hECL.BECh.EECs(unchecked(-207905666 + 494406522) ^ 286360218), ex.Message));
			}
			return added;
		}

		/// <summary>
		/// Unlike puV this builds nothing; when MbE has entries it only raises the counter, fires
		/// cbk and returns true.
		/// </summary>
		public bool cuQ()
		{
			bool added = false;
			try
			{
				if (MbE.Count > 0)
				{
					if (this.cbk != null)
					{
						this.bum(this.MuD() + 1);
						oTg none = null;
						this.cbk(1, ref none);
					}
					added = true;
				}
			}
			catch (Exception ex)
			{
				Wfm.APH(string.Format(hECL.BECh.EECs(-1542796188 ^ -1542919930), ex.Message));
			}
			return added;
		}

		/// <summary>
		/// The dictionary is created here when null, which is why it is passed by ref. There is no
		/// try block, so a key that Convert.ChangeType cannot turn into T throws to the caller. For
		/// example, an int key 5 with T = string lands in group "5".
		/// </summary>
		public bool BuE<T>(ref Dictionary<T, List<sI7>> groups, object key, sI7 threat)
		{
			bool added = false;
			if (groups == null)
			{
				groups = new Dictionary<T, List<sI7>>();
			}
			T groupKey = (T)Convert.ChangeType(key, typeof(T));
			if (!groups.ContainsKey(groupKey))
			{
				List<sI7> list = new List<sI7>();
				list.Add(threat);
				groups.Add(groupKey, list);
				added = true;
			}
			else
			{
				// Duplicates are detected with List.Contains, so sI7 equality decides. Adding the
				// same threat twice returns false the second time.
				if (!groups[groupKey].Contains(threat))
				{
					groups[groupKey].Add(threat);
					added = true;
				}
			}
			return added;
		}

		/// <summary>
		/// The XbW branch uses WfC and the Qbz branch uses Xfj; XbW is checked first. When neither
		/// flag is set, nothing runs and kMD keeps its previous value.
		/// </summary>
		public void WuH(bool askConfirmation = true)
		{
			if (this.XbW)
			{
				if (this.oby.Count > 0)
				{
					bool proceed = false;
					if (askConfirmation)
					{
						// When askConfirmation is true and jb2 is null, the quarantine runs
						// without any prompt.
						proceed = this.jb2 == null || this.jb2(uQbp.LoadString(hECL.BECh.EECs(-121654585 ^ -121793375)));
					}
					else
					{
						proceed = true;
					}
					if (proceed)
					{
						Wfm.APH(hECL.BECh.EECs(376761963 ^ 376884109));
						// When WfC.HCz() reports true, WfC.OqV(false) runs before the target path
						// is set and MCZ starts.
						if (WfC.HCz())
						{
							WfC.OqV(false);
						}
						string path = Path.Combine(Wfm.rP1(), Wfm.APO());
						WfC.kCv(Path.Combine(Wfm.HP3(), this.lvl()));
						this.DM2 = GmM.eCurrentAction.Quarantine_In_Progress;
						// The whole of oby is passed with the flag true. puy passes a filtered
						// copy with false instead.
						WfC.MCZ<string>(ref this.oby, this.MuD(), true);
						this.kMD = false;
					}
					else
					{
						Console.WriteLine(uQbp.LoadString(hECL.BECh.EECs(unchecked(-2078429004 - -2081917568) ^ 3612362)));
						this.kMD = true;
					}
				}
				else
				{
					Console.WriteLine(uQbp.LoadString(hECL.BECh.EECs(-1051235386 ^ -1051264250)));
					this.kMD = true;
				}
			}
			else
			{
				if (this.Qbz)
				{
					if (this.oby.Count > 0)
					{
						bool proceed = false;
						if (this.jb2 != null)
						{
							// askConfirmation is only consulted when jb2 is set. Without jb2 the
							// console prompt below is always shown.
							if (askConfirmation)
							{
								proceed = this.jb2(uQbp.LoadString(hECL.BECh.EECs(-895421876 >> 5 ^ -27844212)));
							}
							else
							{
								proceed = true;
							}
						}
						else
						{
							Console.WriteLine(uQbp.LoadString(hECL.BECh.EECs(419175247 >> 2 ^ 104669389)));
							// The console answer is lowercased and compared to a fixed string. A
							// null line at end of input counts as no.
							proceed = Console.ReadLine()?.ToLower().Equals(hECL.BECh.EECs(-385934304 ^ -386066312)) == true;
						}
						if (proceed)
						{
							if (Xfj.PmN())
							{
								Xfj.vmo(false);
							}
							string path = Path.Combine(Wfm.rP1(), Wfm.APO());
							// These three handlers are registered before dm2 starts, so Xfj can
							// call back into this class. BuG answers with Cbi's result, NuA
							// forwards to Vbr and ruF forwards to VbK.
							Xfj.hmw(new jm8.BE1i(this.BuG));
							Xfj.Cm7(new jm8.GE1r(this.NuA));
							Xfj.Amm(new jm8.uE1K(this.ruF));
							this.DM2 = GmM.eCurrentAction.Delete_In_Progress;
							Xfj.dm2<string>(ref this.oby, this.MuD());
							this.kMD = false;
						}
						else
						{
							Console.WriteLine(uQbp.LoadString(hECL.BECh.EECs(1580054642 ^ 1580178992)));
							this.kMD = true;
						}
					}
					else
					{
						Console.WriteLine(uQbp.LoadString(hECL.BECh.EECs(639307425 ^ 639278689)));
						this.kMD = true;
					}
				}
			}
		}

		/// <summary>
		/// Behaves like WuH with askConfirmation fixed to true, except that the quarantine branch
		/// works only on groups that hold a selected threat. The delete branch still passes all of
		/// oby to Xfj.
		/// </summary>
		public void puy()
		{
			if (this.XbW)
			{
				if (this.oby.Count > 0)
				{
					bool proceed = false;
					if (this.jb2 != null)
					{
						proceed = this.jb2(uQbp.LoadString(hECL.BECh.EECs(-121654585 ^ -121793375)));
					}
					else
					{
						proceed = true;
					}
					if (proceed)
					{
						if (WfC.HCz())
						{
							WfC.OqV(false);
						}
						string path = Path.Combine(Wfm.rP1(), Wfm.APO());
						WfC.kCv(Path.Combine(Wfm.HP3(), this.lvl()));
						Dictionary<string, List<sI7>> dictionary = this.oby.ToDictionary((KeyValuePair<string, List<sI7>> kvp) => kvp.Key, (KeyValuePair<string, List<sI7>> kvp) => kvp.Value);
						// A group is kept whole when any of its threats has fkB true. For example,
						// group A holding [false, true] is kept with both threats, while group B
						// holding [false, false] is dropped.
						Dictionary<string, List<sI7>> selected = (from pair in dictionary
						where pair.Value.Where((sI7 threat) => threat.fkB != false).Count<sI7>() > 0
						select pair).ToDictionary((KeyValuePair<string, List<sI7>> kvp) => kvp.Key, (KeyValuePair<string, List<sI7>> kvp) => kvp.Value);
						this.DM2 = GmM.eCurrentAction.Quarantine_In_Progress;
						WfC.MCZ<string>(ref selected, this.MuD(), false);
						this.kMD = false;
					}
					else
					{
						Console.WriteLine(uQbp.LoadString(hECL.BECh.EECs(196081577 ^ 195940951)));
						this.kMD = true;
					}
				}
				else
				{
					Console.WriteLine(uQbp.LoadString(hECL.BECh.EECs(-193532184 ^ 1439023018 ^ -1582120574)));
					this.kMD = true;
				}
			}
			else
			{
				if (this.Qbz)
				{
					if (this.oby.Count > 0)
					{
						bool proceed = false;
						if (this.jb2 != null)
						{
							proceed = this.jb2(uQbp.LoadString(hECL.BECh.EECs(2147257168 ^ 2147396942)));
						}
						else
						{
							Console.WriteLine(uQbp.LoadString(hECL.BECh.EECs(unchecked(-1278293086 + -708055610) ^ -1986486410)));
							proceed = Console.ReadLine()?.ToLower().Equals(hECL.BECh.EECs(-1916858157 ^ 1550256586 ^ -774234815)) == true;
						}
						if (proceed)
						{
							if (Xfj.PmN())
							{
								Xfj.vmo(false);
							}
							string path = Path.Combine(Wfm.rP1(), Wfm.APO());
							Xfj.hmw(new jm8.BE1i(this.BuG));
							Xfj.Cm7(new jm8.GE1r(this.NuA));
							Xfj.Amm(new jm8.uE1K(this.ruF));
							this.DM2 = GmM.eCurrentAction.Delete_In_Progress;
							Xfj.dm2<string>(ref this.oby, this.MuD());
							this.kMD = false;
						}
						else
						{
							Console.WriteLine(uQbp.LoadString(hECL.BECh.EECs(1989783208 ^ 1989904618)));
							this.kMD = true;
						}
					}
					else
					{
						Console.WriteLine(uQbp.LoadString(hECL.BECh.EECs(unchecked(1527180256 - 1480616643) ^ 46600669)));
						this.kMD = true;
					}
				}
			}
		}

		/// <summary>
		/// Processes ';'-separated entries one by one: it validates each entry, looks for an
		/// existing row with the same stored value and list type, and inserts the entry only if no
		/// such row exists. A missing file or folder returns false at once, and entries handled
		/// before it stay inserted. alreadyPresent becomes true if any entry already existed.
		/// </summary>
		public bool qu9(string items, GmM.eIgnoreListType listType, bool checkExists, out bool alreadyPresent)
		{
			alreadyPresent = false;
			try
			{
				// The database is opened, then one statement runs through bDm before the loop
				// begins.
				kfq.XDB(Wfm.HP3(), hECL.BECh.EECs(-1051235386 ^ -1051374258), false, true);
				kfq.bDm(hECL.BECh.EECs(639307425 ^ 639182851));
				// Empty pieces are kept. "a;;b" gives three entries, and with checkExists the
				// empty one fails File.Exists and ends the call with false.
				string[] entries = items.Split(new char[]
				{
					';'
				});
				for (int i = 0; i < entries.Length; i++)
				{
					string valueName = string.Empty;
					switch (listType)
					{
					case GmM.eIgnoreListType.File:
						if (checkExists)
						{
							if (!File.Exists(entries[i]))
							{
								if (this.tbw != null)
								{
									this.tbw(string.Format(uQbp.LoadString(hECL.BECh.EECs(unchecked(667014037 + 515275649) ^ 1182427368)), entries[i]));
								}
								return false;
							}
						}
						break;
					case GmM.eIgnoreListType.Folder:
						if (checkExists)
						{
							if (!Directory.Exists(entries[i]))
							{
								if (this.tbw != null)
								{
									this.tbw(string.Format(uQbp.LoadString(hECL.BECh.EECs(-1378006452 << 2 ^ -1216937726)), entries[i]));
								}
								return false;
							}
						}
						break;
					case GmM.eIgnoreListType.Registry:
						// Two separators are tried, the first one taking precedence. The text
						// after the first occurrence becomes valueName and the entry is cut before
						// it, so "key<sep>val" yields entry "key" and valueName "val". The +1
						// skips exactly one character.
						if (entries[i].Contains(hECL.BECh.EECs(unchecked(-(1949725519)) ^ -1949720007)))
						{
							valueName = entries[i].Substring(entries[i].IndexOf(hECL.BECh.EECs(2109939871 ^ 2109935127)) + 1);
							entries[i] = entries[i].Substring(0, entries[i].IndexOf(hECL.BECh.EECs(~-1545980779 ^ 1545987554)));
						}
						else
						{
							if (entries[i].Contains(hECL.BECh.EECs(1426010200 << 2 ^ 1409068016)))
							{
								valueName = entries[i].Substring(entries[i].IndexOf(hECL.BECh.EECs(unchecked(-76904745 - -358314260) ^ 281386363)) + 1);
								entries[i] = entries[i].Substring(0, entries[i].IndexOf(hECL.BECh.EECs(-1672092188 ^ 1746207213 ^ -197095783)));
							}
						}
						break;
					}
					// Column names, type codes and values are passed as parallel arrays, so all
					// three must keep the same order and length.
					DataSet dataSet = kfq.EDn(hECL.BECh.EECs(~-1545980779 ^ 1546117890), hECL.BECh.EECs(-955516151 ^ 47848162 ^ -975976113), new string[]
					{
						hECL.BECh.EECs(983407257 >> 1 ^ 491578774),
						hECL.BECh.EECs(~1635110988 ^ -1634996209)
					}, new byte[]
					{
						1,
						2
					}, new string[]
					{
						Wfm.tPK(entries[i].ToLower()),
						((int)listType).ToString()
					});
					// A row is inserted only when the lookup finds none, which keeps one row per
					// value and list type.
					if (dataSet.Tables[0].Rows.Count == 0)
					{
						kfq.dDi(hECL.BECh.EECs(-1010377067 << 4 ^ 1013957048), new string[]
						{
							hECL.BECh.EECs(-1872507336 ^ -1872632094),
							hECL.BECh.EECs(1527180256 - 1480616643 ^ 46620321),
							hECL.BECh.EECs(unchecked(-1414265218 - 1938221606) ^ 942617944)
						}, new byte[]
						{
							1,
							2,
							1
						}, new string[]
						{
							Wfm.tPK(entries[i].ToLower()),
							((int)listType).ToString(),
							valueName
						});
					}
					else
					{
						alreadyPresent = true;
					}
					dataSet.Dispose();
				}
				if (this.tbw != null)
				{
					// The count reported is entries.Length, so entries that were already present
					// are included.
					this.tbw(string.Format(uQbp.LoadString(hECL.BECh.EECs(unchecked(1527180256 - 1480616643) ^ 46442497)), entries.Length));
				}
			}
			catch (Exception ex)
			{
				if (this.tbw != null)
				{
					this.tbw(uQbp.LoadString(hECL.BECh.EECs(unchecked(1509023872 - 394720724) ^ 1114162154)));
				}
				Wfm.APH(string.Format(hECL.BECh.EECs(-385934304 ^ -386058926), items, listType.ToString(), ex.Message));
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns the stored values for one list type, passed through tPK and lowercased. The list
		/// is empty when LD7 reports false or when an error is logged.
		/// </summary>
		public List<string> nuY(GmM.eIgnoreListType listType)
		{
			List<string> list = new List<string>();
			try
			{
				// The numeric value of the enum is appended to a fixed prefix to form the query
				// condition.
				string filter = hECL.BECh.EECs(-1268569845 ^ -544406487 ^ 1810629876) + (int)listType;
				kfq.XDB(Wfm.HP3(), hECL.BECh.EECs(-984449870 ^ -984589766), false, true);
				if (kfq.LD7(hECL.BECh.EECs(-1572253437 ^ -1572111893)))
				{
					DataSet dataSet = kfq.GDp(hECL.BECh.EECs(-1872507336 ^ -1872631862) + filter);
					for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
					{
						list.Add(Wfm.tPK(dataSet.Tables[0].Rows[i][hECL.BECh.EECs(unchecked(1471995345 + -80942551) ^ 1391193888)].ToString()).ToLower());
					}
					dataSet.Dispose();
				}
			}
			catch (Exception ex)
			{
				Wfm.APH(string.Format(hECL.BECh.EECs(-1900102786 ^ -1153706344 ^ 898058194), ex.Message));
			}
			return list;
		}

		/// <summary>
		/// Column 0 of each row is replaced in place by its tPK form. Unlike nuY, the DataSet is
		/// returned without being disposed, so the caller owns it. On failure an empty DataSet
		/// comes back.
		/// </summary>
		public DataSet Uut(GmM.eIgnoreListType listType)
		{
			DataSet dataSet = new DataSet();
			try
			{
				string filter = hECL.BECh.EECs(-132609970 ^ -132472424) + (int)listType;
				kfq.XDB(Wfm.HP3(), hECL.BECh.EECs(unchecked(1471995345 + -80942551) ^ 1391190386), false, true);
				if (kfq.LD7(hECL.BECh.EECs(~1706490082 ^ -1706348555)))
				{
					dataSet = kfq.GDp(hECL.BECh.EECs(639307425 ^ 639181871) + filter);
					for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
					{
						dataSet.Tables[0].Rows[i][0] = Wfm.tPK(dataSet.Tables[0].Rows[i][0].ToString());
					}
				}
			}
			catch (Exception ex)
			{
				Wfm.APH(string.Format(hECL.BECh.EECs(66614342 ^ 66739826), ex.Message));
			}
			return dataSet;
		}

		/// <summary>
		/// With items, removes those entries; with null, asks through jb2 (or proceeds when jb2 is
		/// null) and removes every entry matching the filter. For list type None the filter stays
		/// empty, so the statement has no type condition. The result is true whenever no exception
		/// occurs, including when the user declines.
		/// </summary>
		public bool Oul(string[] items, GmM.eIgnoreListType listType)
		{
			bool result;
			uint affected = 0u;
			try
			{
				string filter = string.Empty;
				StringBuilder stringBuilder = new StringBuilder();
				if (listType != GmM.eIgnoreListType.None)
				{
					filter = hECL.BECh.EECs(unchecked(-815676369 - 1069636734) ^ -1885188773) + (int)listType;
				}
				// Unlike the other ignore-list methods, XDB is called here with false as its last
				// argument.
				kfq.XDB(Wfm.HP3(), hECL.BECh.EECs(1717021237 ^ 1716882621), false, false);
				if (kfq.LD7(hECL.BECh.EECs(639307425 ^ 639182409)))
				{
					if (items != null)
					{
						for (int i = 0; i < items.Length; i++)
						{
							stringBuilder.Append(hECL.BECh.EECs(-1441914217 << 5 ^ 1103377314) + Wfm.tPK(items[i].ToLower()) + hECL.BECh.EECs(1868497485 >> 6 ^ 29182307));
						}
						// The trailing character is trimmed before the statement is built. An
						// empty items array adds nothing, so no statement runs and 0 is reported.
						if (stringBuilder.ToString().EndsWith(hECL.BECh.EECs(880383394 ^ 880388108)))
						{
							stringBuilder.Remove(stringBuilder.Length - 1, 1);
							affected = kfq.bDm(hECL.BECh.EECs(-2128544891 ^ -2128424825) + stringBuilder.ToString() + hECL.BECh.EECs(unchecked(-(-88984879)) ^ 89122375) + filter);
						}
						if (this.pbs != null)
						{
							this.pbs(string.Format(uQbp.LoadString(hECL.BECh.EECs(703877632 ^ 704018802)), affected));
						}
					}
					else
					{
						if (this.jb2 == null || this.jb2(uQbp.LoadString(hECL.BECh.EECs(~-840260243 ^ 840397112))))
						{
							// The filter text is rewritten with Replace before being joined to the
							// statement, so it differs from the condition used with items.
							affected = kfq.bDm(hECL.BECh.EECs(-1618007840 ^ -1149081445 ^ 604990375) + filter.Replace(hECL.BECh.EECs(unchecked(-(1064581710)) ^ -1064710188), hECL.BECh.EECs(-1051235386 ^ -1051375660)));
							if (this.pbs != null)
							{
								this.pbs(string.Format(uQbp.LoadString(hECL.BECh.EECs(-1010377067 << 4 ^ 1013957154)), affected));
							}
						}
						else
						{
							if (this.pbs != null)
							{
								this.pbs(uQbp.LoadString(hECL.BECh.EECs(unchecked(-(1949725519)) ^ -1949589359)));
							}
						}
					}
				}
				result = true;
			}
			catch (Exception ex)
			{
				result = false;
				Wfm.APH(string.Format(hECL.BECh.EECs(-1572253437 ^ -1572111015), ex.Message));
			}
			return result;
		}

		/// <summary>
		/// Reads a single value from the database that HIZ.pIG.zI8 selects for dbType. A ulong key
		/// is cast to long, which wraps in the default unchecked context, so 18446744073709551615
		/// is formatted as -1. A null key throws from GetType, since there is no try block.
		/// </summary>
		public string Nu5(object key, GmM.eDbType dbType)
		{
			string text = string.Empty;
			kfq.rD1(HIZ.pIG.zI8(dbType));
			if (key.GetType() == typeof(ulong))
			{
				text = kfq.PDo(string.Format(hECL.BECh.EECs(1035437447 ^ 1035315517), dbType.ToString(), (long)((ulong)key)));
			}
			else
			{
				text = kfq.PDo(string.Format(hECL.BECh.EECs(1617951909 ^ 1617809887), dbType.ToString(), key));
			}
			return Wfm.tPK(text);
		}

		/// <summary>
		/// The id is taken as a uint, where 0 means no definition; a negative id wraps, so -1
		/// becomes 4294967295. Besides filling in the threat, it counts hits per definition name in
		/// cMe. The counter behind MuD rises only for a name's first hit, so it counts distinct
		/// names.
		/// </summary>
		public void juc(int id, ref sI7 threat)
		{
			uint definitionId = 0u;
			try
			{
				definitionId = (uint)id;
				if (definitionId != 0u)
				{
					// IfS is scanned twice, once to count matches and once to take the first, so
					// the first matching entry wins when ids repeat.
					if (this.IfS.Count((pkv b) => b.Nke == definitionId) > 0)
					{
						pkv definition = this.IfS.Where((pkv b) => b.Nke == definitionId).First<pkv>();
						threat.bII = definition.dkf();
						threat.ThreatLevel = definition.ThreatLevel;
						threat.Category = definition.Category;
						threat.pkN = id;
						// Any name listed in mMX forces the threat's action to Skipped, overriding
						// the action already set.
						if (this.mMX.Contains(threat.bII))
						{
							threat.oIJ = GmM.eActionType.Skipped;
						}
						if (!this.cMe.ContainsKey(definition.dkf()))
						{
							wJQ.fEFY counter = new wJQ.fEFY();
							counter.mEFl(1);
							counter.YEFB(false);
							this.cMe.Add(definition.dkf(), counter);
							this.bum(this.MuD() + 1);
						}
						else
						{
							wJQ.fEFY counter = this.cMe[definition.dkf()];
							int count = counter.HEFt();
							counter.mEFl(count + 1);
						}
					}
					else
					{
						// An id missing from IfS is only logged together with threat.KIS, and the
						// threat is left unchanged.
						Wfm.APH(string.Format(hECL.BECh.EECs(1426010200 << 2 ^ 1409216350), definitionId, threat.KIS));
					}
				}
			}
			catch (Exception ex)
			{
				Wfm.APH(string.Format(hECL.BECh.EECs(376761963 ^ 376881283), ex.Message));
			}
		}

		/// <summary>
		/// Resolves the definition id from the key with an rDN query instead of receiving it. A
		/// connection is opened first if RDC returns null. Unlike juc it neither sets pkN nor
		/// updates cMe, and string keys are lowercased before the query.
		/// </summary>
		public void QuB(object key, ref sI7 threat)
		{
			uint definitionId = 0u;
			try
			{
				if (this.kfq.RDC() == null)
				{
					this.kfq.YDc(HIZ.pIG.zI8(threat.kIb), true, false);
				}
				if (key.GetType() == typeof(ulong))
				{
					definitionId = this.kfq.rDN(string.Format(hECL.BECh.EECs(-1502959142 ^ -1503099236), threat.kIb.ToString(), (long)((ulong)key)));
				}
				else
				{
					definitionId = this.kfq.rDN(string.Format(hECL.BECh.EECs(-1572253437 ^ -1572110687), threat.kIb.ToString(), key.ToString().ToLower()));
				}
				if (definitionId != 0u)
				{
					if (this.IfS.Count((pkv b) => b.Nke == definitionId) > 0)
					{
						pkv definition = this.IfS.Where((pkv b) => b.Nke == definitionId).First<pkv>();
						threat.bII = definition.dkf();
						threat.ThreatLevel = definition.ThreatLevel;
						threat.Category = definition.Category;
						if (this.mMX.Contains(threat.bII))
						{
							threat.oIJ = GmM.eActionType.Skipped;
						}
					}
					else
					{
						Wfm.APH(string.Format(hECL.BECh.EECs(unchecked(552781227 + -1455853655) ^ -902947990), definitionId, threat.KIS));
					}
				}
			}
			catch (Exception ex)
			{
				Wfm.APH(string.Format(hECL.BECh.EECs(unchecked(1733858519 + 1626168627) ^ -934814494), ex.Message));
			}
		}

		/// <summary>
		/// The checks run in a fixed order (Memory, Registry, FileSystem, WindowsSettings) and the
		/// first one that is true wins. When none is true, or an error is logged, the result is
		/// Memory.
		/// </summary>
		public GmM.eScanArea fu6()
		{
			try
			{
				if (this.ARA())
				{
					return GmM.eScanArea.Memory;
				}
				if (this.kR1())
				{
					return GmM.eScanArea.Registry;
				}
				if (this.JRc())
				{
					return GmM.eScanArea.FileSystem;
				}
				if (this.aR8())
				{
					return GmM.eScanArea.WindowsSettings;
				}
				return GmM.eScanArea.Memory;
			}
			catch (Exception ex)
			{
				Wfm.APH(string.Format(hECL.BECh.EECs(1216175568 ^ 1216310722), ex.Message));
			}
			return GmM.eScanArea.Memory;
		}

		/// <summary>
		/// Each private method from here on invokes one delegate field with its argument and does
		/// nothing when that field is null.
		/// </summary>
		private void qu1(ljj item)
		{
			if (this.qbh != null)
			{
				this.qbh(item);
			}
		}

		private void yuO(sI7 threat)
		{
			if (this.Cb1 != null)
			{
				this.Cb1(threat);
			}
		}

		private void ruF(bool value)
		{
			if (this.VbK != null)
			{
				this.VbK(value);
			}
		}

		private void NuA(ljj item)
		{
			if (this.Vbr != null)
			{
				this.Vbr(item);
			}
		}

		/// <summary>
		/// Used as Xfj's question handler in the delete paths; with no Cbi handler every question
		/// is answered false.
		/// </summary>
		private bool BuG(string message)
		{
			bool result = false;
			if (this.Cbi != null)
			{
				result = this.Cbi(message);
			}
			return result;
		}

		private void AuZ(bool value)
		{
			if (this.sbp != null)
			{
				this.sbp(value);
			}
		}

		private void Nuh(ljj item)
		{
			if (this.ob3 != null)
			{
				this.ob3(item);
			}
		}

		private void YuL(string message)
		{
			if (this.vbP != null)
			{
				this.vbP(message);
			}
		}

		private void du4(ljj item)
		{
			if (this.IbX != null)
			{
				this.IbX(item);
			}
		}

		private void tu8(string message)
		{
			if (this.xbn != null)
			{
				this.xbn(message);
			}
		}

		private void Vu3(string message)
		{
			if (this.rba != null)
			{
				this.rba(message);
			}
		}

		private void yup(ljj item)
		{
			if (this.Cbo != null)
			{
				this.Cbo(item);
			}
		}

		private void Nu2(string message)
		{
			if (this.XbN != null)
			{
				this.XbN(message);
			}
		}
	}
}
