/*
 * Detects software installs, updates and uninstalls by comparing the previous installed-software
 * list with the current one, and raises a tray alert for each change. DPvW sorts both lists,
 * filters each into a query held on a UEnQ object, lets that object's predicates pick the changed
 * entries, and passes each one to fPvE. fPvE drops entries whose publisher oPvP matches and turns
 * the rest into "name - version" alerts. The file also starts a junk scan on a BackgroundWorker,
 * routes tab clicks to pPvu, and clears tab Tags once each counter reaches gPkG.GPkA.rPcn.
 */
using hCK;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using YBY;

namespace UP29
{
	public partial class vP2g : Window, IComponentConnector, IStyleConnector
	{
		/// <summary>
		/// Runs as a BackgroundWorker DoWork handler, so any exception is only logged and never
		/// reaches RunWorkerCompleted.
		/// </summary>
		private void DPvW(object sender, DoWorkEventArgs e)
		{
			try
			{
				// The UEnQ object holds both filtered queries, and its predicates QEnh, YEnz and
				// DEjW read them when judging an entry.
				vP2g.UEnQ state = new vP2g.UEnQ();
				this.VP8h(this.DP3v);
				// When there is no previous snapshot, the current list stands in as the previous
				// one, so a first run compares the list with itself.
				if (this.wP38.Count == 0)
				{
					this.wP38 = this.DP3v;
				}
				if (vP2g.IEKg.kEgX == null)
				{
					vP2g.IEKg.kEgX = new Func<vP2g.iEKV, string>(vP2g.IEKg.tEpB.FEpu);
				}
				if (vP2g.IEKg.QEg7 == null)
				{
					vP2g.IEKg.QEg7 = new Func<vP2g.iEKV, string>(vP2g.IEKg.tEpB.YEpU);
				}
				this.DP3v = this.DP3v.OrderBy(vP2g.IEKg.kEgX).ThenBy(vP2g.IEKg.QEg7).ToList<vP2g.iEKV>();
				if (vP2g.IEKg.vEgt == null)
				{
					vP2g.IEKg.vEgt = new Func<vP2g.iEKV, string>(vP2g.IEKg.tEpB.zEpT);
				}
				if (vP2g.IEKg.YEgA == null)
				{
					vP2g.IEKg.YEgA = new Func<vP2g.iEKV, string>(vP2g.IEKg.tEpB.qEpI);
				}
				this.wP38 = this.wP38.OrderBy(vP2g.IEKg.vEgt).ThenBy(vP2g.IEKg.YEgA).ToList<vP2g.iEKV>();
				// Both queries are deferred, so each Count and each enumeration below reruns ePmH
				// or YPmo over the lists as they are at that moment.
				state.DEjE = from item in this.wP38
							where this.ePmH(item)
							select item;
				state.PEjP = from item in this.DP3v
							where this.YPmo(item)
							select item;
				// Three cases follow: both sides non-empty gives a full diff, only the previous
				// side gives all uninstalls, and only the current side gives all installs.
				if (state.DEjE.Count<vP2g.iEKV>() > 0)
				{
					if (state.PEjP.Count<vP2g.iEKV>() > 0)
					{
						// Updates and uninstalls are taken from the previous entries and installs
						// from the current ones, and each set is joined into one comma-separated
						// name string for lookup.
						IEnumerable<vP2g.iEKV> updatedEntries = from item in state.DEjE
															where state.QEnh(item)
															select item;
						IEnumerable<vP2g.iEKV> uninstalledEntries = from item in state.DEjE
															 where state.YEnz(item)
															 select item;
						IEnumerable<vP2g.iEKV> installedEntries = from item in state.PEjP
															 where state.DEjW(item)
															 select item;
						string separator = ",";
						if (vP2g.IEKg.GEgG == null)
						{
							vP2g.IEKg.GEgG = new Func<vP2g.iEKV, string>(vP2g.IEKg.tEpB.NEpr);
						}
						string updatedNames = string.Join(separator, updatedEntries.Select(vP2g.IEKg.GEgG).ToArray<string>());
						string separator2 = ",";
						if (vP2g.IEKg.aEgk == null)
						{
							vP2g.IEKg.aEgk = new Func<vP2g.iEKV, string>(vP2g.IEKg.tEpB.LEpe);
						}
						string installedNames = string.Join(separator2, installedEntries.Select(vP2g.IEKg.aEgk).ToArray<string>());
						string separator3 = ",";
						if (vP2g.IEKg.EEgf == null)
						{
							vP2g.IEKg.EEgf = new Func<vP2g.iEKV, string>(vP2g.IEKg.tEpB.cEpC);
						}
						string uninstalledNames = string.Join(separator3, uninstalledEntries.Select(vP2g.IEKg.EEgf).ToArray<string>());
						using (IEnumerator<vP2g.iEKV> currentEnumerator = state.PEjP.GetEnumerator())
						{
							while (currentEnumerator.MoveNext())
							{
								vP2g.iEKV software = currentEnumerator.Current;
								// The update check comes first, so a current entry whose name is
								// in both the updated and installed strings raises only an Update
								// alert.
								if (updatedNames.Contains(software.name))
								{
									updatedNames.Replace(software.name, "  ");
									this.fPvE(software.name, software.version, software.lEKq(), vP2g.eSoftwareEvent.Update, software.tEK1());
								}
								else if (installedNames.Contains(software.name))
								{
									installedNames.Replace(software.name, "  ");
									this.fPvE(software.name, software.version, software.lEKq(), vP2g.eSoftwareEvent.Install, software.tEK1());
								}
							}
						}
						// Uninstall alerts carry the previous entry's version, publisher and
						// detail, because the software is absent from the current list.
						using (IEnumerator<vP2g.iEKV> previousEnumerator = state.DEjE.GetEnumerator())
						{
							while (previousEnumerator.MoveNext())
							{
								vP2g.iEKV software = previousEnumerator.Current;
								if (uninstalledNames.Contains(software.name))
								{
									uninstalledNames.Replace(software.name, "  ");
									this.fPvE(software.name, software.version, software.lEKq(), vP2g.eSoftwareEvent.Uninstall, software.tEK1());
								}
							}
						}
					}
					else if (state.DEjE.Count<vP2g.iEKV>() > 0)
					{
						using (IEnumerator<vP2g.iEKV> previousEnumerator = state.DEjE.GetEnumerator())
						{
							while (previousEnumerator.MoveNext())
							{
								vP2g.iEKV software = previousEnumerator.Current;
								this.fPvE(software.name, software.version, software.lEKq(), vP2g.eSoftwareEvent.Uninstall, software.tEK1());
							}
						}
					}
				}
				else if (state.PEjP.Count<vP2g.iEKV>() > 0)
				{
					using (IEnumerator<vP2g.iEKV> currentEnumerator = state.PEjP.GetEnumerator())
					{
						while (currentEnumerator.MoveNext())
						{
							vP2g.iEKV software = currentEnumerator.Current;
							this.fPvE(software.name, software.version, software.lEKq(), vP2g.eSoftwareEvent.Install, software.tEK1());
						}
					}
				}
				// The current list becomes the baseline for the next run, and a fresh list is
				// started for the next scan.
				this.wP38 = this.DP3v;
				this.DP3v = new List<vP2g.iEKV>();
				state.DEjE = null;
				state.PEjP = null;
			}
			catch (Exception ex)
			{
				OB3.cBM(string.Format("{0}|checkIfAnySoftwareIsInstalledOrUninstalled - Outer| bg_checkIfSWInstalled_DoWork | Error:{1}", this, ex.Message));
			}
		}

		/// <summary>
		/// Returns true only for a non-empty publisher that, after lowercasing, equals or starts
		/// with one of the fixed names below. Null, empty and any thrown exception all give false.
		/// </summary>
		private bool oPvP(string publisher)
		{
			bool result;
			try
			{
				if (!string.IsNullOrEmpty(publisher))
				{
					publisher = publisher.ToLower();
					if ((publisher == "drarotec software") || (publisher == "drarotec") || (publisher == "tweaking technologies") || (publisher == "tweaking"))
					{
						result = true;
						return result;
					}
					if (publisher.StartsWith("drarotec software") || publisher.StartsWith("drarotec") || publisher.StartsWith("tweaking technologies") || publisher.StartsWith("tweaking"))
					{
						result = true;
						return result;
					}
					if (publisher == "drarotec.com")
					{
						result = true;
						return result;
					}
					result = false;
					return result;
				}
			}
			catch (Exception e)
			{
				OB3.cBM(string.Format("{0}|CheckIfDrarotecProduct - | Error:{1}", this, e.Message));
				result = false;
				return result;
			}
			result = false;
			return result;
		}

		/// <summary>
		/// The detail argument is not used here. Only the name, the version and the event kind
		/// reach the tray alert, each through MPwf with its third argument set to true.
		/// </summary>
		private void fPvE(string name, string version, string detail, vP2g.eSoftwareEvent softwareEvent, string publisher)
		{
			try
			{
				// Software whose publisher oPvP matches never raises an alert of any kind.
				if (!this.oPvP(publisher))
				{
					switch (softwareEvent)
					{
					case vP2g.eSoftwareEvent.Update:
						this.MPwf(vP2g.eTrayNagEvents.SoftwareUpdateAlert, string.Format("{0} - {1}", name, version), true);
						break;
					case vP2g.eSoftwareEvent.Install:
						this.MPwf(vP2g.eTrayNagEvents.SoftwareInstallAlert, string.Format("{0} - {1}", name, version), true);
						break;
					case vP2g.eSoftwareEvent.Uninstall:
						this.MPwf(vP2g.eTrayNagEvents.SoftwareUninstallAlert, string.Format("{0} - {1}", name, version), true);
						break;
					}
				}
			}
			catch (Exception e2)
			{
				OB3.cBM(string.Format("{0}| showSoftwareChangedEvent | Error:{1}", this, e2.Message));
			}
		}

		/// <summary>
		/// Runs only while QP1b.tPPf() is below gPkG.GPkA.rPcn, and the flag is kept in vP2g.mPJD.
		/// </summary>
		public void FPvb(bool flag = false)
		{
			try
			{
				if (this.QP1b.tPPf() < gPkG.GPkA.rPcn)
				{
					vP2g.mPJD = flag;
					this.FP1c.Start();
					vP2g.pPJh = false;
					// UPQR is cleared before kPmN runs through rPB5, so its value after that call
					// chooses the path below.
					gPkG.GPkA.UPQR = false;
					gPkG.GPkA.wPQw = false;
					vP2g.MPJk = vP2g.APCAction.SCScan;
					this.rPB5(new Action(this.kPmN));
					// While UPQR is still false, the scan counters are reset to zero and JPvn runs
					// on a new worker with 1000 as its argument, and lPvj handles completion.
					if (!gPkG.GPkA.UPQR)
					{
						new xC0().jCf();
						gPkG.GPkA.fPcz = 0L;
						gPkG.GPkA.zPQW = 0L;
						gPkG.GPkA.UPQR = false;
						vP2g.DPJ7 = 0L;
						this.zPOG = vP2g.ScanTypeArea.SC;
						vP2g.sPJX = this.QPRR();
						BackgroundWorker backgroundWorker = new BackgroundWorker();
						backgroundWorker.WorkerReportsProgress = true;
						backgroundWorker.DoWork += this.JPvn;
						backgroundWorker.RunWorkerCompleted += this.lPvj;
						backgroundWorker.RunWorkerAsync(1000);
						return;
					}
					// The other path only shows gPkG.GPkA.hPiD in hPJB, if hPJB exists, and then
					// runs nPmX through rPB5.
					if (this.hPJB != null)
					{
						this.hPJB.Text = gPkG.GPkA.hPiD;
					}
					this.rPB5(new Action(this.nPmX));
				}
			}
			catch (Exception ex)
			{
				this.IP12.gek("ScanJunk()", ex.Message);
			}
		}

		/// <summary>
		/// Handles a mouse press on a tab item by passing the tab's Name to pPvu with both flags
		/// set to true. A press on any other source is ignored.
		/// </summary>
		private void qPv5(object sender, MouseButtonEventArgs e)
		{
			try
			{
				if (e.Source is TabItem)
				{
					TabItem tabItem = (TabItem)e.Source;
					if (tabItem != null)
					{
						string name = tabItem.Name;
						this.pPvu(name, true, true);
					}
				}
			}
			catch (Exception ex)
			{
				this.IP12.gek("TabControl_PreviewMouseLeftButtonDown()", ex.Message);
			}
		}

		/// <summary>
		/// Clears the Tag of a tab once its matching QP1b counter has reached rPcn: zPPA for
		/// InvalidRegistry, wPPQ for TempFiles, tPPf for JunkCleaner and GPPX for RecycleBin.
		/// </summary>
		private void TPvy(bool clearAll = false)
		{
			try
			{
				// The OneClickCare tab is cleared only when all four counters have reached the
				// limit. For example, if only zPPA() is at or above rPcn, only TbInvalidRegistry
				// loses its Tag.
				if (this.QP1b.zPPA() >= gPkG.GPkA.rPcn && this.QP1b.wPPQ() >= gPkG.GPkA.rPcn && this.QP1b.tPPf() >= gPkG.GPkA.rPcn && this.QP1b.GPPX() >= gPkG.GPkA.rPcn)
				{
					this.TbOneClickCare.Tag = null;
					this.TbJunkCleaner.Tag = null;
					this.TbTempFiles.Tag = null;
					this.TbInvalidRegistry.Tag = null;
					this.TbRecycleBin.Tag = null;
				}
				else
				{
					if (this.QP1b.zPPA() >= gPkG.GPkA.rPcn)
					{
						this.TbInvalidRegistry.Tag = null;
					}
					if (this.QP1b.wPPQ() >= gPkG.GPkA.rPcn)
					{
						this.TbTempFiles.Tag = null;
					}
					if (this.QP1b.tPPf() >= gPkG.GPkA.rPcn)
					{
						this.TbJunkCleaner.Tag = null;
					}
					if (this.QP1b.GPPX() >= gPkG.GPkA.rPcn)
					{
						this.TbRecycleBin.Tag = null;
					}
				}
				// clearAll also clears the IdentityProtection and MalwareProtection tabs, which
				// the counter checks above never touch.
				if (clearAll)
				{
					this.TbOneClickCare.Tag = null;
					this.TbJunkCleaner.Tag = null;
					this.TbTempFiles.Tag = null;
					this.TbInvalidRegistry.Tag = null;
					this.TbRecycleBin.Tag = null;
					this.TbIdentityProtection.Tag = null;
					this.TbMalwareProtection.Tag = null;
				}
			}
			catch (Exception ex)
			{
				this.IP12.gek("setTagIfFreeTrialOver()", ex.Message);
			}
		}
	}
}
