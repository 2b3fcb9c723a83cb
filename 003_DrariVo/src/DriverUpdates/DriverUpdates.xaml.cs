/*
 * Loads saved driver scan results from files into the scanned-driver array K6ux and the
 * outdated-driver dictionary p6ue, whose keys are positions in K6ux. From these it sets category
 * flags on F6tU.h6tV, rebuilds lstDriversScanned and cqVA.pqVB.pqWC, and updates the header and
 * clean buttons. The button handlers start scans, run backup and restore work on new threads with
 * a progress dialog, and pass backup and exclusion requests to DriverUpdaterSdk.DriverSdk, copying
 * arrays to unmanaged memory where the SDK needs them. Handlers catch their exceptions and log
 * them rather than rethrowing, so a failure shows up only in the log or a message box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using aWw;
using DriverBackupRecords;
using DriverExclusions;

namespace DriverUpdates
{
	public partial class ucDriverUpdater : UserControl, IComponentConnector, IStyleConnector
	{
		/// <summary>
		/// Reads three files in a fixed order: scanned drivers, selected (outdated) drivers, then
		/// backed-up drivers. The order matters because the selected pass indexes K6ux by
		/// dictionary key, so K6ux must already be loaded. If the scanned file is missing or
		/// unreadable, K6ux is null, the selected pass is skipped, and the list is built from p6ue
		/// alone.
		/// </summary>
		public void LoadSavedScanResults()
		{
			if (File.Exists(F6tU.h6tV.ScannedDriversFile))
			{
				if (ListFiles.ListFileStore.Load<IWs[]>(ref this.K6ux, F6tU.h6tV.ScannedDriversFile))
				{
					// p6ue starts as a fresh empty dictionary after each successful scanned load.
					// If the selected file then exists but fails to load, it stays empty, which
					// gives updateCount 0 and the "updated" header further down.
					this.p6ue = new Dictionary<int, IWs>();
					// Counts installed drivers that pass the DriverFilters.Instance.HasName filter. This runs before
					// the null and empty check below, so the array from a successful read must be
					// non-null here.
					this.totalDriverCount = this.K6ux.Where(DriverFilters.Instance.HasName).Count<IWs>();
					if (this.K6ux != null && this.K6ux.Length != 0)
					{
						IWs[] array = this.K6ux;
						for (int i = 0; i < array.Length; i++)
						{
							IWs driver = array[i];
							try
							{
								// The four Contains checks form an else-if chain, so each driver
								// sets at most one flag: the first match in the order P6tP, x6tJ,
								// x6tu, L6t3. This method only ever sets these flags to true and
								// never clears them.
								if (!(driver.BWF == null))
								{
									if (driver.BWF.Contains(F6tU.h6tV.P6tP))
									{
										F6tU.h6tV.U6ti = true;
									}
									else
									{
										if (driver.BWF.Contains(F6tU.h6tV.x6tJ))
										{
											F6tU.h6tV.Y6t5 = true;
										}
										else
										{
											if (driver.BWF.Contains(F6tU.h6tV.x6tu))
											{
												F6tU.h6tV.F6tH = true;
											}
											else
											{
												if (driver.BWF.Contains(F6tU.h6tV.L6t3))
												{
													F6tU.h6tV.u6ta = true;
												}
											}
										}
									}
								}
							}
							catch (Exception ex)
							{
								// The catch sits inside the loop, so one failing entry is logged
								// and the remaining drivers are still checked.
								F6tU.h6tV.k6tA.YVq("progressCallback", ex);
							}
						}
					}
				}
				else
				{
					this.K6ux = null;
				}
			}
			else
			{
				this.K6ux = null;
			}
			if (File.Exists(F6tU.h6tV.SelectedDriversFile))
			{
				if (ListFiles.ListFileStore.LoadDictionary<int, IWs>(ref this.p6ue, F6tU.h6tV.SelectedDriversFile))
				{
					// The outdated count is reported only when the dictionary loads successfully;
					// it counts the entries that pass LS6F.
					s6WG.E6Ww.SetDriverOutdatedCount(this.p6ue.Where(DriverFilters.Instance.LS6F).Count<KeyValuePair<int, IWs>>());
				}
				if (this.K6ux != null && this.K6ux.Length != 0 && this.p6ue != null && this.p6ue.Count > 0)
				{
					// Each key is used as an index into K6ux, so key 5 reads K6ux[5]. A key past
					// the end of the array throws, is logged by the catch below, and the loop
					// moves on. Each match overwrites the stored key for its category, so the last
					// matching entry in enumeration order wins.
					using (Dictionary<int, IWs>.Enumerator enumerator = this.p6ue.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							KeyValuePair<int, IWs> current = enumerator.Current;
							try
							{
								if (!(this.K6ux[current.Key].BWF == null))
								{
									if (this.K6ux[current.Key].BWF.Contains(F6tU.h6tV.P6tP))
									{
										F6tU.h6tV.c6tE = true;
										F6tU.h6tV.W6tn = current.Key;
									}
									else
									{
										if (this.K6ux[current.Key].BWF.Contains(F6tU.h6tV.x6tJ))
										{
											F6tU.h6tV.u6tM = true;
											F6tU.h6tV.Y6t0 = current.Key;
										}
										else
										{
											if (this.K6ux[current.Key].BWF.Contains(F6tU.h6tV.x6tu))
											{
												F6tU.h6tV.I6th = true;
												F6tU.h6tV.k6tx = current.Key;
											}
											else
											{
												if (this.K6ux[current.Key].BWF.Contains(F6tU.h6tV.L6t3))
												{
													F6tU.h6tV.m6tv = true;
													F6tU.h6tV.o6te = current.Key;
												}
											}
										}
									}
								}
							}
							catch (Exception ex2)
							{
								F6tU.h6tV.k6tA.YVq("progressCallback", ex2);
							}
						}
					}
				}
			}
			else
			{
				this.p6ue = null;
			}
			// If there is no separate saved list, or it cannot be read, BackedUpDrivers falls back to the
			// same array reference as K6ux.
			if (File.Exists(F6tU.h6tV.BackupDriversFile))
			{
				if (!ListFiles.ListFileStore.Load<IWs[]>(ref BackedUpDrivers, F6tU.h6tV.BackupDriversFile))
				{
					BackedUpDrivers = this.K6ux;
				}
			}
			else
			{
				BackedUpDrivers = this.K6ux;
			}
			// Both the list and pqWC are emptied first, so calling this method again does not
			// duplicate items.
			lstDriversScanned.Items.Clear();
			if (cqVA.pqVB.pqWC != null)
			{
				cqVA.pqVB.pqWC.Clear();
			}
			else
			{
				cqVA.pqVB.pqWC = new List<aS9q>();
			}
			if (this.K6ux != null)
			{
				IWs[] array = this.K6ux;
				for (int i = 0; i < array.Length; i++)
				{
					IWs driver = array[i];
					if (!string.IsNullOrEmpty(driver.driverName))
					{
						aS9q driverItem = new aS9q();
						driverItem.driverName = driver.driverName;
						driverItem.category = driver.category;
						driverItem.SetCategoryIndex(driver.YWe);
						// The available and installed versions both come from NWG. The available
						// text is the loaded IDS_VERSION string, a space, then NWG.
						driverItem.SetAvailableVersion(vqdk.IqdW.LoadString("IDS_VERSION") + " " + driver.NWG);
						driverItem.SetInstalledVersion(driver.NWG);
						driverItem.dtInstalled = driver.RWp;
						driverItem.SetScanIndex(driver.GWz);
						driverItem.SetProvider(driver.wWB);
						driverItem.strOutdated = null;
						driverItem.strUpdated = vqdk.IqdW.LoadString("IDS_OUTDATED_DRIVER_LIST_STATUS_UPDATED");
						driverItem.imageSource = DriverIcons.DriverCategoryIcons.GetCategoryIcon(driver.category, true, driver.YWe);
						driverItem.ViewDetails = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS");
						driverItem.ManualFix = null;
						driverItem.bManualFix = false;
						lstDriversScanned.Items.Add(driverItem);
						cqVA.pqVB.pqWC.Add(driverItem);
						driverItem = null;
					}
				}
			}
			if (this.p6ue != null)
			{
				// Each outdated item is inserted at position 0, so outdated items sit above the
				// scanned ones in reverse key order: keys enumerated as 3 then 7 end up as 7, 3.
				// pqWC only appends, so it holds the scanned items first and then the outdated
				// ones in enumeration order.
				using (Dictionary<int, IWs>.KeyCollection.Enumerator enumerator2 = this.p6ue.Keys.GetEnumerator())
				{
					while (enumerator2.MoveNext())
					{
						int num = enumerator2.Current;
						IWs updateDriver;
						this.p6ue.TryGetValue(num, out updateDriver);
						if (!string.IsNullOrEmpty(updateDriver.driverName))
						{
							aS9q updateItem = new aS9q();
							updateItem.driverName = updateDriver.driverName;
							updateItem.category = updateDriver.category;
							updateItem.SetCategoryIndex(updateDriver.YWe);
							updateItem.SetInstalledVersion(updateDriver.NWG);
							updateItem.SetAvailableVersion(vqdk.IqdW.LoadString("IDS_VERSION") + " " + updateDriver.NWG);
							updateItem.dtInstalled = updateDriver.RWp;
							updateItem.SetUpdateInfo(updateDriver.RWp);
							// Outdated items take their scan index from the dictionary key, while
							// scanned items use GWz.
							updateItem.SetScanIndex(num);
							updateItem.imageSourceUpdated = new BitmapImage(new Uri("..\\Resources\\Latest\\updat-driver-info-icon.png", UriKind.Relative));
							updateItem.imageSourceOutDated = new BitmapImage(new Uri("..\\Resources\\Latest\\updat-driver-info-icon.png", UriKind.Relative));
							updateItem.strOutdated = vqdk.IqdW.LoadString("IDS_OUTDATED_DRIVER_LIST_STATUS_OUTDATED");
							updateItem.strUpdated = null;
							updateItem.imageSource = DriverIcons.DriverCategoryIcons.GetCategoryIcon(updateDriver.category, true, updateDriver.YWe);
							updateItem.SetProvider(updateDriver.wWB);
							updateItem.ViewDetails = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS");
							updateItem.ManualFix = vqdk.IqdW.LoadString("IDS_OUTDATED_DRIVER_MANUAL_UPDATE");
							updateItem.sExlusion = vqdk.IqdW.LoadString("IDS_DU_STR_CONTEXT_MENU");
							updateItem.bManualFix = true;
							lstDriversScanned.Items.Insert(0, updateItem);
							cqVA.pqVB.pqWC.Add(updateItem);
							updateItem = null;
						}
					}
				}
				// Counts, header and buttons change only when p6ue is non-null. When the selected
				// file is missing, they keep their previous state. QqW7 is the number that
				// ScanCompletedHeader later shows.
				this.updateCount = this.p6ue.Count;
				cqVA.pqVB.QqW7 = this.p6ue.Count;
				i6kl.MainWindow.h6CL.setDUCount();
				if (this.updateCount > 0)
				{
					// For example, a count of 1 uses the singular templates and a count of 4 uses
					// the plural ones with {0} = 4. A count of 0 shows the "updated" text with an
					// empty description and disables both clean buttons.
					if (this.updateCount == 1)
					{
						this.UpdateHeaderText(string.Format(vqdk.IqdW.LoadString("IDS_DU_HEADER_NEW_DRIVER"), this.updateCount), string.Format(vqdk.IqdW.LoadString("IDS_DU_HEADER_NEW_DRIVER_DESC"), this.updateCount));
					}
					else
					{
						this.UpdateHeaderText(string.Format(vqdk.IqdW.LoadString("IDS_DU_HEADER_NEW_DRIVERS"), this.updateCount), string.Format(vqdk.IqdW.LoadString("IDS_DU_HEADER_NEW_DRIVERS_DESC"), this.updateCount));
					}
					this.btnCleanNowUpper.IsEnabled = true;
					this.CleanNow.IsEnabled = true;
				}
				else
				{
					this.UpdateHeaderText(string.Format(vqdk.IqdW.LoadString("IDS_DRIVER_DETAILS_DRIVER_UPDATED"), this.updateCount), "");
					this.btnCleanNowUpper.IsEnabled = false;
					this.CleanNow.IsEnabled = false;
				}
			}
			// Saving, the tab reset and the control toggle run in every case, even when both the
			// array and the dictionary are null.
			this.SaveOutdatedDriverList();
			i6kl.MainWindow.h6CL.SetDUTabItemsValue(false);
			this.ShowHideScanNotStartedControls(false);
		}

		private void ScanInstalledDrivers_Click(object sender, EventArgs e)
		{
			// The two scan handlers differ only in this flag: false here, true in
			// ScanForUpdates_Click.
			this.StartScanForDrivers(false);
		}

		private void ScanForUpdates_Click(object sender, EventArgs e)
		{
			this.StartScanForDrivers(true);
		}

		public void btnBackupSelected_Click(object sender, EventArgs e)
		{
			try
			{
				// The backup runs on a background thread so the click returns at once, and
				// IsBackground keeps that thread from holding the process open on exit. This path
				// passes false to ShowProgress, while backing up all drivers passes true.
				if (this.lstDriversScanned.Items == null || this.lstDriversScanned.Items.Count <= 0)
				{
					i6kl.MainWindow.h6CL.M6GB(this.ownerWindow, vqdk.IqdW.LoadString("IDS_MESSAGE_PLEASE_SELECT_DRIVERS"), false);
				}
				else
				{
					Thread thread = new Thread(new ThreadStart(this.BackupSelectedDrivers));
					thread.Name = "StartDriverBackupOperation";
					thread.IsBackground = true;
					thread.Start();
					this.ShowProgress(false);
				}
			}
			catch (Exception ex)
			{
				i6kl.MainWindow.h6CL.U62d.cV6("btnBackupSelected_Click - " + ex.Message);
			}
		}

		/// <summary>
		/// Deletes recursively, does nothing when the directory is missing, and logs any failure
		/// instead of throwing, so the caller cannot tell whether the delete succeeded.
		/// </summary>
		private void ClearTempDirectory(string path)
		{
			try
			{
				if (Directory.Exists(path))
				{
					Directory.Delete(path, true);
				}
			}
			catch (Exception ex)
			{
				i6kl.MainWindow.h6CL.U62d.cV6("ClearTempDirectory - " + ex.Message);
			}
		}

		public void btnBackupAll_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.lstDriversScanned.Items == null || this.lstDriversScanned.Items.Count <= 0)
				{
					i6kl.MainWindow.h6CL.M6GB(this.ownerWindow, vqdk.IqdW.LoadString("IDS_MESSAGE_PERFORAM_DRIVER_SCAN_FIRST"), false);
				}
				else
				{
					// The operation flag is set before the thread starts, so it is already raised
					// when BackupAllDrivers begins.
					s6WG.E6Ww.SetOperationGoing(true);
					Thread thread = new Thread(new ThreadStart(this.BackupAllDrivers));
					thread.Name = "StartDriverBackupOperation";
					thread.IsBackground = true;
					thread.Start();
					this.ShowProgress(true);
				}
			}
			catch (Exception ex)
			{
				i6kl.MainWindow.h6CL.U62d.cV6("btnBackupSelected_Click - " + ex.Message);
			}
		}

		public void ProgressCompleted(bool flag = false)
		{
			try
			{
				// Passes m6uV to W6XH. Any exception from that call is logged with wV9 and not
				// rethrown.
				i6kl.MainWindow.W6XH(new Action(this.m6uV));
			}
			catch (Exception ex)
			{
				F6tU.h6tV.k6tA.wV9("ProgressCompleted(Outer): ", ex.Message);
			}
		}

		/// <summary>
		/// Counts of 1 or less, including 0, use the singular word: 0 gives "0 " plus
		/// IDS_DU_DRIVER, and 3 gives "3 " plus IDS_DU_DRIVERS.
		/// </summary>
		public string D6JA(int count)
		{
			string result;
			if (count <= 1)
			{
				result = string.Format("{0} {1}", count, vqdk.IqdW.LoadString("IDS_DU_DRIVER"));
			}
			else
			{
				result = string.Format("{0} {1}", count, vqdk.IqdW.LoadString("IDS_DU_DRIVERS"));
			}
			return result;
		}

		/// <summary>
		/// count only picks the template. The number placed into it is cqVA.pqVB.QqW7, which
		/// LoadSavedScanResults sets to the size of p6ue.
		/// </summary>
		public string ScanCompletedHeader(int count)
		{
			string result;
			if (count <= 1)
			{
				result = string.Format(vqdk.IqdW.LoadString("IDS_DU_SCAN_COMPLETED_HEADER_SINGLE"), cqVA.pqVB.QqW7);
			}
			else
			{
				result = string.Format(vqdk.IqdW.LoadString("IDS_DU_SCAN_COMPLETED_HEADER"), cqVA.pqVB.QqW7);
			}
			return result;
		}

		public void ShowProgress(bool flag = false)
		{
			// ProgressDialogState carries this control and the flag to SS6e, which is handed to
			// W6XH.
			ProgressDialogState progressState = new ProgressDialogState();
			progressState.qS6i = this;
			progressState.AS65 = flag;
			try
			{
				i6kl.MainWindow.W6XH(new Action(progressState.SS6e));
			}
			catch (Exception ex)
			{
				F6tU.h6tV.k6tA.wV9("ShowProgress(Outer): ", ex.Message);
			}
		}

		public void btnListBackupArchives_Click(object sender, EventArgs e)
		{
			try
			{
				// Every SDK call in this control takes the same leading arguments:
				// progressCallback, e6uo, G6uP, a new StringBuilder for DriversFolder, one for
				// BackupPath, C6uB() and j6uJ.
				int num = DriverUpdaterSdk.DriverSdk.ListBackups(new DriverUpdaterSdk.DriverSdk.ProgressCallback(this.progressCallback), this.e6uo, this.G6uP, new StringBuilder(F6tU.h6tV.DriversFolder), new StringBuilder(cqVA.pqVB.BackupPath), this.C6uB(), this.j6uJ);
			}
			catch (Exception ex)
			{
				i6kl.MainWindow.h6CL.U62d.cV6("btnListBackupArchives_Click - " + ex.Message);
			}
		}

		public void btnLoadBackupToRestore_Click(object sender, EventArgs e)
		{
			try
			{
				BackupNameMatch backupFilter = new BackupNameMatch();
				if (this.backupArchives == null || this.backupArchives.Length == 0)
				{
					i6kl.MainWindow.h6CL.M6GB(this.ownerWindow, vqdk.IqdW.LoadString("IDS_MESSAGE_NO_BACKUP_ARCHIVES_FOUND"), false);
				}
				else
				{
					// A backup is only chosen when there are archives and selectedBackupName is set. The first
					// archive that matches the Matches filter is the one loaded.
					backupFilter.backupName = this.selectedBackupName;
					if (string.IsNullOrEmpty(backupFilter.backupName))
					{
						i6kl.MainWindow.h6CL.M6GB(this.ownerWindow, vqdk.IqdW.LoadString("IDS_MESSAGE_BACKUP_NOT_FOUND"), false);
					}
					else
					{
						IEnumerable<DriverBackupRecord> source = this.backupArchives.Where(new Func<DriverBackupRecord, bool>(backupFilter.Matches));
						if (source == null || source.Count<DriverBackupRecord>() <= 0)
						{
							i6kl.MainWindow.h6CL.M6GB(this.ownerWindow, vqdk.IqdW.LoadString("IDS_MESSAGE_BACKUP_NOT_FOUND"), false);
						}
						else
						{
							// Where is evaluated lazily, so Count and FirstOrDefault each run
							// Matches over the archives again.
							DriverBackupRecord pkd = source.FirstOrDefault<DriverBackupRecord>();
							this.backupArchivePath = pkd.Path;
							this.label3.Text = string.Format("Load backup file: {0}", pkd.Name);
							StringBuilder extractPath = new StringBuilder().Append(pkd.Path);
							// extractPath holds the chosen archive's path, and that path is also
							// stored in backupArchivePath for a later restore.
							int num = DriverUpdaterSdk.DriverSdk.ListBackupDrivers(new DriverUpdaterSdk.DriverSdk.ProgressCallback(this.progressCallback), this.e6uo, this.G6uP, new StringBuilder(F6tU.h6tV.DriversFolder), new StringBuilder(cqVA.pqVB.BackupPath), this.C6uB(), this.j6uJ, extractPath);
						}
					}
				}
			}
			catch (Exception ex)
			{
				i6kl.MainWindow.h6CL.U62d.cV6("btnLoadBackupToRestore_Click - " + ex.Message);
			}
		}

		public void btnRestoreSelected_Click(object sender, EventArgs e)
		{
			try
			{
				RestoreState restoreState = new RestoreState();
				restoreState.cS6y = this;
				// The confirmation dialog is owned by X67H. If the user declines, nothing is
				// loaded or started.
				if (i6kl.MainWindow.h6CL.ShowChoiceDialog(i6kl.MainWindow.h6CL.X67H, vqdk.IqdW.LoadString("IDS_INCOMPLETE_RESTORE_WARNING"), false, true))
				{
					// Loads the matching backup first, so that backupArchivePath points at the archive before
					// it is copied into the restore state.
					this.btnLoadBackupToRestore_Click(sender, e);
					s6WG.E6Ww.SetOtherOperationGoing(true);
					// GS6l is reset to 0, and xS6v gets the archive path, before any restore
					// thread can read them.
					restoreState.GS6l = 0;
					restoreState.xS6v = new StringBuilder().Append(this.backupArchivePath);
					IWs[] array = null;
					bool flag = ListFiles.ListFileStore.Load<IWs[]>(ref array, F6tU.h6tV.ScannedDriversFile);
					// The restore thread starts only when I6uv has entries. It is not marked as a
					// background thread.
					if (this.I6uv != null && this.I6uv.Length != 0)
					{
						new Thread(new ThreadStart(restoreState.RestoreSelectedDrivers)).Start();
						this.ShowProgress(false);
					}
				}
			}
			catch (Exception ex)
			{
				i6kl.MainWindow.h6CL.U62d.cV6("btnRestoreSelected_Click - " + ex.Message);
			}
		}

		public void RemoveDriverAfterRestore(IWs? driver)
		{
			try
			{
				// If the exclusions file is missing or malformed, Load throws, and the catch logs
				// the error without removing anything.
				XDocument xdocument = XDocument.Load(F6tU.h6tV.DeviceExclusionsFile);
				// A null driver gives a null id, which matches a device without a HardwareIdentifier
				// element (HardwareIdMatch).
				string hardwareId = (driver == null) ? null : driver.Value.YWb;
				// Only the first device with a matching HardwareIdentifier is removed, and the file
				// is saved only when something was removed.
				XElement xelement = xdocument.Descendants("device").FirstOrDefault(new HardwareIdMatch { hardwareIdToMatch = hardwareId }.Matches);
				if (xelement != null)
				{
					xelement.Remove();
					xdocument.Save(F6tU.h6tV.DeviceExclusionsFile);
					i6kl.MainWindow.h6CL.U62d.cV6("removeDriverAfterRestore - Device removed successfully.");
				}
				else
				{
					i6kl.MainWindow.h6CL.U62d.cV6("removeDriverAfterRestore - Device not found.");
				}
			}
			catch (Exception ex)
			{
				i6kl.MainWindow.h6CL.U62d.cV6("removeDriverAfterRestore - " + ex.Message);
			}
		}

		public void btnExclusionList_Click(object sender, EventArgs e)
		{
			try
			{
				int num = 0;
				int num2 = DriverUpdaterSdk.DriverSdk.ListExclusions(new DriverUpdaterSdk.DriverSdk.ProgressCallback(this.progressCallback), this.e6uo, this.G6uP, new StringBuilder(F6tU.h6tV.DriversFolder), new StringBuilder(cqVA.pqVB.BackupPath), this.C6uB(), this.j6uJ, out num);
				// The label is set whenever ListExclusions returns, whatever value it returned.
				this.label3.Text = "Exclude driver list complete";
			}
			catch (Exception ex)
			{
				i6kl.MainWindow.h6CL.U62d.cV6("btnExclusionList_Click - " + ex.Message);
			}
		}

		private void btnAddToExclusionList_Click(object sender, EventArgs e)
		{
			try
			{
				// ExcludedRowRemoval holds this control and, once found, the matching list item
				// that RemoveExcludedRow uses on the UI.
				ExcludedRowRemoval exclusionState = new ExcludedRowRemoval();
				exclusionState.owner = this;
				// The guards run in order: no scanned drivers, then no outdated drivers, then an
				// empty list, each with its own message.
				if (this.K6ux == null || this.K6ux.Length == 0)
				{
					i6kl.MainWindow.h6CL.M6GB(this.ownerWindow, vqdk.IqdW.LoadString("IDS_MESSAGE_DRIVER_NOT_FOUND"), false);
				}
				else if (this.p6ue == null || this.p6ue.Count <= 0)
				{
					i6kl.MainWindow.h6CL.M6GB(this.ownerWindow, vqdk.IqdW.LoadString("IDS_MESSAGE_DRIVER_UPDATES_NOT_FOUND"), false);
				}
				else if (this.lstDriversScanned.Items.Count <= 0)
				{
					i6kl.MainWindow.h6CL.M6GB(this.ownerWindow, vqdk.IqdW.LoadString("IDS_MESSAGE_DRIVER_SELECT_EXCLUDE"), false);
				}
				else
				{
					// K6ux is reloaded from the scanned file before it is marshalled, so the SDK
					// gets the file contents rather than the array in memory.
					bool flag = ListFiles.ListFileStore.Load<IWs[]>(ref this.K6ux, F6tU.h6tV.ScannedDriversFile);
					string driverName = string.Empty;
					// A null sender means a call from code rather than a button, and then the name
					// comes from e63S instead of the element's Tag.
					if (sender == null)
					{
						driverName = this.e63S;
					}
					else
					{
						driverName = Convert.ToString(((FrameworkElement)sender).Tag);
					}
					int num = -1;
					int num2 = -1;
					exclusionState.item = null;
					// Finds the first list item with that name. num is its wS9B value, and num2 is
					// that value's position among p6ue's keys. Example: keys 4, 9, 12 and wS9B 9
					// give num2 = 1, and ElementAt(1).Key is 9.
					for (int i = 0; i < lstDriversScanned.Items.Count; i++)
					{
						aS9q driverItem = (aS9q)this.lstDriversScanned.Items[i];
						if (driverItem.driverName == driverName)
						{
							exclusionState.item = driverItem;
							num = exclusionState.item.wS9B();
							num2 = this.p6ue.Keys.ToList<int>().IndexOf(num);
							break;
						}
					}
					// If no item has the name, or its key is not in p6ue, num3 is -1. ElementAt
					// then throws, the outer catch logs it, and AddExclusion is not called.
					int num3 = num2;
					// Both arrays are copied to unmanaged memory and passed with their lengths:
					// the whole scan first, then the outdated values in key order.
					IntPtr intPtr = NativeMarshalling.StructArrayMarshaller.CopyToUnmanaged<IWs>(ref this.K6ux);
					IWs[] array = this.p6ue.Values.ToArray<IWs>();
					IntPtr intPtr2 = NativeMarshalling.StructArrayMarshaller.CopyToUnmanaged<IWs>(ref array);
					int num4 = DriverUpdaterSdk.DriverSdk.AddExclusion(new DriverUpdaterSdk.DriverSdk.ProgressCallback(this.progressCallback), this.e6uo, this.G6uP, new StringBuilder(F6tU.h6tV.DriversFolder), new StringBuilder(cqVA.pqVB.BackupPath), this.C6uB(), this.j6uJ, intPtr, this.K6ux.Length, intPtr2, this.p6ue.Count, this.p6ue.ElementAt(num3).Key, num3);
					// The confirmation message is shown after the call, whatever AddExclusion
					// returned.
					i6kl.MainWindow.h6CL.M6GB(this.ownerWindow, vqdk.IqdW.LoadString("IDS_MESSAGE_DRIVER_SELECT_ADDED_EXCLUDE_LIST"), false);
					try
					{
						// The local removal runs only after the SDK call. Its failures are logged
						// with their own prefix and do not reach the outer catch.
						this.p6ue.Remove(num);
						this.updateCount = this.p6ue.Count;
						i6kl.MainWindow.W6XH(new Action(exclusionState.RemoveExcludedRow));
						this.UpdateDbAfterUpdate();
					}
					catch (Exception ex)
					{
						i6kl.MainWindow.h6CL.U62d.cV6("UserUpdates.Remove | " + ex.Message);
					}
				}
			}
			catch (Exception ex2)
			{
				i6kl.MainWindow.h6CL.U62d.cV6("btnAddToExclusionList_Click - " + ex2.Message);
			}
		}

		public void btnRemoveFromExclusion_Click(object sender, EventArgs e)
		{
			try
			{
				int num = 0;
				if (this.excludedDrivers == null || this.excludedDrivers.Length == 0)
				{
					i6kl.MainWindow.h6CL.M6GB(this.ownerWindow, vqdk.IqdW.LoadString("IDS_MESSAGE_DRIVER_NO_ITEM_TO_REMOVE_EXCLUSION_LIST"), false);
				}
				else if (i6kl.MainWindow.h6CL.i62H == null)
				{
					i6kl.MainWindow.h6CL.M6GB(this.ownerWindow, vqdk.IqdW.LoadString("IDS_MESSAGE_DRIVER_SELECT_ITEM_FROM_LIST"), false);
				}
				else if (i6kl.MainWindow.h6CL.ShowChoiceDialog(this.ownerWindow, vqdk.IqdW.LoadString("IDS_SETTINGS_REMOVE_IGNORE"), true, false))
				{
					// This one-slot array receives the first exclusion whose driverName equals the
					// selected name i62H.
					this.t6uQ = new DriverExclusion[1];
					int num2 = 0;
					while (num2 < this.excludedDrivers.Count<DriverExclusion>())
					{
						if (this.excludedDrivers[num2].driverName == i6kl.MainWindow.h6CL.i62H)
						{
							this.t6uQ[0] = this.excludedDrivers[num2];
							break;
						}
						num2++;
					}
					if (this.t6uQ != null && this.t6uQ.Length != 0)
					{
						// The single-entry array is copied to unmanaged memory and passed with its
						// length, and num (0) is passed as the last argument.
						IntPtr intPtr = NativeMarshalling.StructArrayMarshaller.CopyToUnmanaged<DriverExclusion>(ref this.t6uQ);
						int num3 = DriverUpdaterSdk.DriverSdk.RemoveExclusions(new DriverUpdaterSdk.DriverSdk.ProgressCallback(this.progressCallback), this.e6uo, this.G6uP, new StringBuilder(F6tU.h6tV.DriversFolder), new StringBuilder(cqVA.pqVB.BackupPath), this.C6uB(), this.j6uJ, intPtr, this.t6uQ.Length, num);
						label3.Text = "Selected driver(s) removed from Exclusion list. Count: " + this.t6uQ.Length;
						this.UpdateDbAfterUpdate();
					}
					else
					{
						i6kl.MainWindow.h6CL.M6GB(this.ownerWindow, vqdk.IqdW.LoadString("IDS_MESSAGE_DRIVER_NOT_ITEM_FOUND_TO_REMOVE"), false);
					}
				}
			}
			catch (Exception ex)
			{
				i6kl.MainWindow.h6CL.U62d.cV6("btnRemoveFromExclusion_Click - " + ex.Message);
			}
		}

		public void btnRemoveAllFromExclusion_Click(object sender, EventArgs e)
		{
			try
			{
				if (i6kl.MainWindow.h6CL.ShowChoiceDialog(this.ownerWindow, vqdk.IqdW.LoadString("IDS_SETTINGS_REMOVE_IGNORE_ALL"), true, false))
				{
					// Runs only after the user confirms. Afterwards, a second ShowChoiceDialog,
					// owned by the main window, shows the result message, and its answer is not
					// used.
					int num = DriverUpdaterSdk.DriverSdk.ClearExclusions(new DriverUpdaterSdk.DriverSdk.ProgressCallback(this.progressCallback), this.e6uo, this.G6uP, new StringBuilder(F6tU.h6tV.DriversFolder), new StringBuilder(cqVA.pqVB.BackupPath), this.C6uB(), this.j6uJ);
					i6kl.MainWindow.h6CL.ShowChoiceDialog(i6kl.MainWindow.h6CL, vqdk.IqdW.LoadString("IDS_MESSAGE_DRIVER_ALL_EXCLUDE"), false, false);
				}
			}
			catch (Exception ex)
			{
				i6kl.MainWindow.h6CL.U62d.cV6("btnRemoveAllFromExclusion_Click - " + ex.Message);
			}
		}

		public bool CancelOperation()
		{
			// CancelState carries this control to CancelRunningOperation, with stopped starting as
			// false.
			CancelState cancelState = new CancelState();
			cancelState.owner = this;
			cancelState.stopped = false;
			try
			{
				// Cancelling runs on its own thread. This method returns stopped right away, before
				// that thread can set it.
				new Thread(new ThreadStart(cancelState.CancelRunningOperation))
				{
					// The thread is named but not marked as a background thread. If creating or
					// starting it throws, the error is logged and stopped is still returned as
					// false.
					Name = "Th-CancelScanning"
				}.Start();
			}
			catch (Exception ex)
			{
				i6kl.MainWindow.h6CL.U62d.cV6("CancelOperation- " + ex.Message);
			}
			return cancelState.stopped;
		}
	}
}
