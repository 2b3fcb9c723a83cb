/*
 * Drives the status text, progress bars and list rows of the driver updater control while drivers
 * are scanned, backed up, restored, downloaded and updated. Small nested classes each hold the
 * state that one callback needs. Most hold a driver plus a DriverEntry whose scanState points back
 * to the owning control. They write the same message to the owner's label3, to whichever of the
 * E6ur and P6u1 dialogs exists, and to the main window's scan description. Scanned drivers become
 * aS9q rows that go into both lstDriversScanned and the shared cqVA.pqVB.pqWC collection, which
 * the details view later searches by name. DriverExclusionList maps an XML "newdataset" document
 * of device elements.
 */
using F6tU;
using i6kl;
using DriverExclusions;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Media.Imaging;
using System.Xml.Serialization;
using vqdk;
using DriverExclusions;
namespace DriverUpdates
{
	public partial class ucDriverUpdater : UserControl, IComponentConnector, IStyleConnector
	{
		private sealed partial class ScanProgressState
		{
			/// <summary>
			/// Writes the completed-backup total to both dialogs, and to the main window's scan
			/// description only while cqVA.pqVB.Iqts is false; each target is skipped when it is
			/// null.
			/// </summary>
			internal void ShowBackupCompletedStatus()
			{
				if (owner.P6u1 != null)
				{
					owner.P6u1.txtUpdateStatus.Text = IqdW.LoadString("IDS_DU_TOTAL_DRIVER_COMPLETED_BACKUP");
				}
				if (owner.E6ur != null)
				{
					owner.E6ur.txtUpdateStatus.Text = IqdW.LoadString("IDS_DU_TOTAL_DRIVER_COMPLETED_BACKUP");
				}
				if (MainWindow.h6CL.ucScan != null && !cqVA.pqVB.Iqts)
				{
					MainWindow.h6CL.ucScan.ScanProgressDesc.Text = IqdW.LoadString("IDS_DU_TOTAL_DRIVER_COMPLETED_BACKUP");
				}
			}

			/// <summary>
			/// Same three targets and guards as ShowBackupCompletedStatus, with the temporary-files
			/// removal message.
			/// </summary>
			internal void ShowRemoveTempFilesStatus()
			{
				if (owner.P6u1 != null)
				{
					owner.P6u1.txtUpdateStatus.Text = IqdW.LoadString("IDS_DU_REMOVE_TEMP_INSTALLTION_FILES");
				}
				if (owner.E6ur != null)
				{
					owner.E6ur.txtUpdateStatus.Text = IqdW.LoadString("IDS_DU_REMOVE_TEMP_INSTALLTION_FILES");
				}
				if (MainWindow.h6CL.ucScan != null && !cqVA.pqVB.Iqts)
				{
					MainWindow.h6CL.ucScan.ScanProgressDesc.Text = IqdW.LoadString("IDS_DU_REMOVE_TEMP_INSTALLTION_FILES");
				}
			}

			/// <summary>
			/// label3 receives fixed English text, while only E6ur gets the localized resource
			/// string; P6u1 and the main window's scan description keep their previous text.
			/// </summary>
			internal void ShowInternetError()
			{
				owner.label3.Text = "Retrieving failed! Internet Error!!";
				if (owner.E6ur != null)
				{
					owner.E6ur.txtUpdateStatus.Text = IqdW.LoadString("IDS_DU_RETRIEVING_FAILED_INTERNET");
				}
			}

			/// <summary>
			/// Both migration-list messages go only to label3, not to any dialog.
			/// </summary>
			internal void ShowMigrationListStarted()
			{
				owner.label3.Text = IqdW.LoadString("IDS_DU_OS_MIGRATION_LIST_STARTED");
			}

			internal void ShowMigrationListFailed()
			{
				owner.label3.Text = IqdW.LoadString("IDS_DU_OS_MIGRATION_LIST_FAILED");
			}

			/// <summary>
			/// Unlike ShowBackupCompletedStatus, this leaves E6ur unchanged and updates only P6u1
			/// and the main window's description.
			/// </summary>
			internal void ShowBackupCompleted()
			{
				if (owner.P6u1 != null)
				{
					owner.P6u1.txtUpdateStatus.Text = IqdW.LoadString("IDS_DU_BACKUP_COMPLETED");
				}
				if (MainWindow.h6CL.ucScan != null && !cqVA.pqVB.Iqts)
				{
					MainWindow.h6CL.ucScan.ScanProgressDesc.Text = IqdW.LoadString("IDS_DU_BACKUP_COMPLETED");
				}
			}

			/// <summary>
			/// Picks the header by updateCount. A count of 1 uses the singular resources and 2 or
			/// more uses the plural ones. Zero or a negative count falls through to the
			/// driver-updated header with an empty description.
			/// </summary>
			internal void ShowScanResultHeader()
			{
				if (owner.updateCount > 0)
				{
					if (owner.updateCount == 1)
					{
						owner.UpdateHeaderText(string.Format(IqdW.LoadString("IDS_DU_HEADER_NEW_DRIVER"), owner.updateCount), string.Format(IqdW.LoadString("IDS_DU_HEADER_NEW_DRIVER_DESC"), owner.updateCount));
					}
					else
					{
						owner.UpdateHeaderText(string.Format(IqdW.LoadString("IDS_DU_HEADER_NEW_DRIVERS"), owner.updateCount), string.Format(IqdW.LoadString("IDS_DU_HEADER_NEW_DRIVERS_DESC"), owner.updateCount));
					}
				}
				else
				{
					owner.UpdateHeaderText(string.Format(IqdW.LoadString("IDS_DRIVER_DETAILS_DRIVER_UPDATED"), owner.updateCount), "");
				}
				// The count is stored before setDUCount() so that call works from the current number.
				cqVA.pqVB.QqW7 = owner.updateCount;
				MainWindow.h6CL.setDUCount();
				// totalItems supplies the backup count shown after the scan header is set.
				owner.label3.Text = string.Format("Total {0} driver backup data found", totalItems);
			}

			/// <summary>
			/// Same backup-count text as the end of ShowScanResultHeader, without touching the
			/// header or the shared count.
			/// </summary>
			internal void ShowBackupCount()
			{
				owner.label3.Text = string.Format("Total {0} driver backup data found", totalItems);
			}

			internal void ShowExclusionCount()
			{
				// totalItems is reused here as the exclusion count, so its meaning depends on which step
				// set it.
				owner.label3.Text = "Total drivers in exclusion list: " + totalItems;
			}

			internal void AddScannedDriverId()
			{
				// itemPosition must be a valid index into excludedDrivers.
				cqVA.pqVB.ExcludedDriverNames.Add(owner.excludedDrivers[itemPosition].driverName);
			}

			internal void UpdateScanProgress()
			{
				// Copies the count before refreshing, and SetDUTabItemsValue(false) runs only when at least one
				// driver is found. A zero count leaves that state untouched.
				cqVA.pqVB.QqW7 = owner.updateCount;
				MainWindow.h6CL.setDUCount();
				if (cqVA.pqVB.QqW7 > 0)
				{
					MainWindow.h6CL.SetDUTabItemsValue(false);
				}
				if (owner.E6ur != null)
				{
					// progressValue drives both progress bars, and whichever dialog exists is updated.
					owner.E6ur.progressbar.Value = progressValue;
				}
				if (owner.P6u1 != null)
				{
					owner.P6u1.progressbar.Value = progressValue;
				}
			}
		}

		/// <summary>
		/// Carries one scanned driver's fields into a list row; scanState links back to the control
		/// whose list receives the row.
		/// </summary>
		private sealed class DriverEntry
		{
			public string driverName;
			public string category;
			public int categoryIndex;
			public string version;
			public string dtInstalled;
			public string driverInfo;
			public string displayVersion;
			public string updateInfo;
			public string deviceInstanceId;
			public ScanProgressState scanState;

			internal void AddUpdatedDriver()
			{
				// Runs before the guard, so the scanning controls are hidden even when no row is
				// added because the list is null or Y639 is set.
				scanState.owner.ShowHideScanningInProgressControls(false);
				if (scanState.owner.lstDriversScanned != null && !scanState.owner.Y639)
				{
					aS9q item = new aS9q();
					item.driverName = driverName;
					item.category = category;
					item.SetCategoryIndex(categoryIndex);
					item.SetAvailableVersion(IqdW.LoadString("IDS_VERSION") + " " + version);
					// Both the available and the installed version come from the same version
					// field; the available one gets the IDS_VERSION string and a space in front.
					item.SetInstalledVersion(version);
					item.dtInstalled = dtInstalled;
					item.SetScanIndex(scanState.itemPosition);
					item.strOutdated = null;
					item.strUpdated = IqdW.LoadString("IDS_OUTDATED_DRIVER_LIST_STATUS_UPDATED");
					item.imageSource = DriverIcons.DriverCategoryIcons.GetCategoryIcon(category, true, categoryIndex);
					item.ViewDetails = IqdW.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS");
					item.ManualFix = null;
					item.SetProvider(driverInfo);
					item.DeviceInstanceId = deviceInstanceId;
					item.bManualFix = false;
					scanState.owner.lstDriversScanned.Items.Add(item);
					// The row also goes into the shared pqWC collection, which DriverDetailsView
					// walks to find a driver by name.
					cqVA.pqVB.pqWC.Add(item);
				}
			}

			/// <summary>
			/// Builds a row for a driver with a newer version; unlike AddUpdatedDriver it does not
			/// hide the scanning controls.
			/// </summary>
			internal void AddOutdatedDriver()
			{
				if (scanState.owner.lstDriversScanned != null && !scanState.owner.Y639)
				{
					aS9q item = new aS9q();
					item.driverName = driverName;
					item.category = category;
					item.SetCategoryIndex(categoryIndex);
					item.SetInstalledVersion(version);
					// The installed version shows version and the available one shows
					// displayVersion, so this row can present two different versions.
					item.SetAvailableVersion(IqdW.LoadString("IDS_VERSION") + " " + displayVersion);
					item.dtInstalled = dtInstalled;
					item.SetUpdateInfo(updateInfo);
					item.SetScanIndex(scanState.itemPosition);
					item.imageSourceUpdated = new BitmapImage(new Uri("..\\Resources\\Latest\\updat-driver-info-icon.png", UriKind.Relative));
					item.imageSourceOutDated = new BitmapImage(new Uri("..\\Resources\\Latest\\updat-driver-info-icon.png", UriKind.Relative));
					item.strOutdated = IqdW.LoadString("IDS_OUTDATED_DRIVER_LIST_STATUS_OUTDATED");
					item.strUpdated = null;
					item.imageSource = DriverIcons.DriverCategoryIcons.GetCategoryIcon(category, true, categoryIndex);
					item.SetProvider(driverInfo);
					item.ViewDetails = IqdW.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS");
					item.ManualFix = IqdW.LoadString("IDS_OUTDATED_DRIVER_MANUAL_UPDATE");
					item.DeviceInstanceId = deviceInstanceId;
					item.sExlusion = IqdW.LoadString("IDS_DU_STR_CONTEXT_MENU");
					// Outdated rows set bManualFix to true and carry a ManualFix label, where
					// updated rows set ManualFix to null and bManualFix to false.
					item.bManualFix = true;
					// Inserting at index 0 keeps outdated rows above the appended updated ones;
					// with several outdated drivers, the last one added ends up first.
					scanState.owner.lstDriversScanned.Items.Insert(0, item);
					cqVA.pqVB.pqWC.Add(item);
				}
			}
		}

		/// <summary>
		/// Each status class pairs a nullable driver with a DriverEntry. driver must hold a value,
		/// since reading .Value on an empty nullable throws InvalidOperationException, and
		/// entry.scanState.owner must be set.
		/// </summary>
		private sealed class UpdateStartedStatus
		{
			public aWw.IWs? driver;
			public DriverEntry entry;

			internal void ShowUpdatingDriver()
			{
				string status = string.Format(IqdW.LoadString("IDS_DU_UPDATE_DRIVER"), driver.Value.driverName);
				entry.scanState.owner.label3.Text = status;
				if (entry.scanState.owner.E6ur != null)
				{
					entry.scanState.owner.E6ur.txtUpdateStatus.Text = status;
				}
				if (MainWindow.h6CL.ucScan != null && !cqVA.pqVB.Iqts)
				{
					MainWindow.h6CL.ucScan.ScanProgressDesc.Text = status;
				}
			}
		}

		private sealed class UpdateCompletedStatus
		{
			public aWw.IWs? driver;
			public DriverEntry entry;

			internal void ShowUpdateCompleted()
			{
				string status = string.Format(IqdW.LoadString("IDS_DU_UPDATE_DRIVER_PROCESS_COMPLETED"), driver.Value.driverName);
				entry.scanState.owner.label3.Text = status;
				if (entry.scanState.owner.E6ur != null)
				{
					entry.scanState.owner.E6ur.txtUpdateStatus.Text = status;
				}
				if (MainWindow.h6CL.ucScan != null && !cqVA.pqVB.Iqts)
				{
					MainWindow.h6CL.ucScan.ScanProgressDesc.Text = status;
				}
			}
		}

		/// <summary>
		/// Uses the same resource string and targets as ShowUpdateCompleted, so both events read
		/// the same on screen.
		/// </summary>
		private sealed class UpdateFinishedStatus
		{
			public aWw.IWs? driver;
			public DriverEntry entry;

			internal void ShowUpdateFinished()
			{
				string status = string.Format(IqdW.LoadString("IDS_DU_UPDATE_DRIVER_PROCESS_COMPLETED"), driver.Value.driverName);
				entry.scanState.owner.label3.Text = status;
				if (entry.scanState.owner.E6ur != null)
				{
					entry.scanState.owner.E6ur.txtUpdateStatus.Text = status;
				}
				if (MainWindow.h6CL.ucScan != null && !cqVA.pqVB.Iqts)
				{
					MainWindow.h6CL.ucScan.ScanProgressDesc.Text = status;
				}
			}
		}

		private sealed class UpdateFailedStatus
		{
			public aWw.IWs? driver;
			public DriverEntry entry;

			internal void ShowUpdateFailed()
			{
				// Failure text goes only to label3 and E6ur; the main window's scan description
				// keeps its previous message.
				entry.scanState.owner.label3.Text = "Driver update process failed for driver  - " + driver.Value.driverName;
				if (entry.scanState.owner.E6ur != null)
				{
					entry.scanState.owner.E6ur.txtUpdateStatus.Text = string.Format(IqdW.LoadString("IDS_DU_UPDATE_DRIVER_PROCESS_FAILED"), driver.Value.driverName);
				}
			}
		}

		private sealed class DownloadStartedStatus
		{
			public aWw.IWs? driver;
			public DriverEntry entry;

			internal void ShowDownloadStarted()
			{
				string status = string.Format(IqdW.LoadString("IDS_DU_UPDATE_DRIVER_DOWNLOAD_STARTED"), driver.Value.driverName);
				entry.scanState.owner.label3.Text = status;
				if (entry.scanState.owner.E6ur != null)
				{
					entry.scanState.owner.E6ur.txtUpdateStatus.Text = status;
				}
				if (MainWindow.h6CL.ucScan != null && !cqVA.pqVB.Iqts)
				{
					MainWindow.h6CL.ucScan.ScanProgressDesc.Text = status;
				}
			}
		}

		private sealed class DownloadCompletedStatus
		{
			public aWw.IWs? driver;
			public DriverEntry entry;

			internal void ShowDownloadCompleted()
			{
				// label3 gets a per-driver English message, while E6ur and the main description
				// get the installation header, which is not formatted with the driver name.
				string status = IqdW.LoadString("IDS_DRIVER_INSTALLATION_HEADER");
				entry.scanState.owner.label3.Text = "Download completed for driver  - " + driver.Value.driverName;
				if (entry.scanState.owner.E6ur != null)
				{
					entry.scanState.owner.E6ur.txtUpdateStatus.Text = status;
				}
				if (MainWindow.h6CL.ucScan != null && !cqVA.pqVB.Iqts)
				{
					MainWindow.h6CL.ucScan.ScanProgressDesc.Text = status;
				}
			}
		}

		private sealed class BackupProgressStatus
		{
			public aWw.IWs? driver;
			public DriverEntry entry;

			/// <summary>
			/// Advances the shared h6tV.q6tl counter by one per backed-up driver, then caps it at
			/// vqhS(). With vqhS() at 5 and NqhL() at 5, SetDone(6) runs; if NqhL() then reports 6,
			/// SetDone(5) brings it back.
			/// </summary>
			internal void ShowBackupProgress()
			{
				if (h6tV.q6tl != null)
				{
					h6tV.DriverProgress counter = h6tV.q6tl;
					counter.SetDone(counter.NqhL() + 1);
				}
				if (h6tV.q6tl != null && h6tV.q6tl.NqhL() > h6tV.q6tl.vqhS())
				{
					h6tV.q6tl.SetDone(h6tV.q6tl.vqhS());
				}
				if (entry.scanState.owner.P6u1 != null)
				{
					entry.scanState.owner.P6u1.txtUpdateStatus.Text = IqdW.LoadString("IDS_DU_BACKUP_IN_PROGRESS");
					// The argument order maps {2} to the done count and {0} to the total, giving
					// "(3/5) name"; if q6tl is null, both counts format as empty, giving "(/)
					// name".
					entry.scanState.owner.P6u1.txtDriverName.Text = string.Format("({2}/{0}) {1}", h6tV.q6tl?.vqhS(), driver.Value.driverName, h6tV.q6tl?.NqhL());
				}
			}
		}

		private sealed class RestoreProgressStatus
		{
			public aWw.IWs? driver;
			public DriverEntry entry;

			internal void ShowRestoreProgress()
			{
				if (h6tV.q6tl != null)
				{
					h6tV.DriverProgress counter = h6tV.q6tl;
					// Restore has no clamp, and its total comes from totalItems rather than vqhS(). The
					// shown count can therefore pass the total if more callbacks arrive than totalItems
					// counts.
					counter.SetDone(counter.NqhL() + 1);
				}
				if (entry.scanState.owner.P6u1 != null)
				{
					entry.scanState.owner.P6u1.txtUpdateStatus.Text = IqdW.LoadString("IDS_DU_RESTORE_IN_PROGRESS_STR");
					// With totalItems at 4 and NqhL() at 2, this shows "(2/4) name".
					entry.scanState.owner.P6u1.txtDriverName.Text = string.Format("({2}/{0}) {1}", entry.scanState.totalItems, driver.Value.driverName, h6tV.q6tl?.NqhL());
				}
			}
		}

		/// <summary>
		/// Holds the row, which is read when isUpdated is true, and the available drivers, which
		/// are read otherwise.
		/// </summary>
		private sealed class DriverDetailsView
		{
			public ucDriverUpdater owner;
			public string driverName;
			public bool isUpdated;
			public aS9q item;
			public aWw.IWs[] availableDrivers;

			/// <summary>
			/// Creates a new U6uI dialog on every call and fills its labels from resources before
			/// choosing the updated or the outdated layout.
			/// </summary>
			internal void ShowDriverDetails()
			{
				owner.U6uI = new K6lz.j6lY();
				owner.U6uI.txtItemType.Text = IqdW.LoadString("IDS_DU_VIEW_DETAILS_ITEM_TYPE");
				owner.U6uI.txtProvider.Text = IqdW.LoadString("IDS_DU_VIEW_DETAILS_ITEM_PROVIDER");
				owner.U6uI.txtDriverStatus.Text = IqdW.LoadString("IDS_DRIVER_DETAILS_DRIVER_STATUS");
				owner.U6uI.txtOutdated.Text = IqdW.LoadString("IDS_DRIVER_DETAILS_OUTDATED").ToUpper();
				owner.U6uI.txtVersion.Text = IqdW.LoadString("IDS_ABOUT_US_CurrentVersion");
				owner.U6uI.txtDate.Text = IqdW.LoadString("IDS_DU_VIEW_DETAILS_ITEM_CUR_DATE");
				owner.U6uI.txtItemType1.Text = IqdW.LoadString("IDS_DU_VIEW_DETAILS_ITEM_TYPE");
				owner.U6uI.txtProvider1.Text = IqdW.LoadString("IDS_DU_VIEW_DETAILS_ITEM_PROVIDER");
				owner.U6uI.txtDriverStatus1.Text = IqdW.LoadString("IDS_DRIVER_DETAILS_DRIVER_STATUS");
				owner.U6uI.txtOutdated1.Text = IqdW.LoadString("IDS_OUTDATED_DRIVER_LIST_STATUS_UPDATED");
				owner.U6uI.txtVersion1.Text = IqdW.LoadString("IDS_VERSION");
				owner.U6uI.txtDate1.Text = IqdW.LoadString("IDS_DRIVER_DETAILS_DATE");
				owner.U6uI.txtAvlVersion.Text = IqdW.LoadString("IDS_DU_VIEW_DETAILS_ITEM_AVL_VER");
				owner.U6uI.txtAvlDate.Text = IqdW.LoadString("IDS_DU_VIEW_DETAILS_ITEM_AVL_DATE");
				owner.U6uI.txtRecommnded.Text = IqdW.LoadString("IDS_DU_VIEW_DETAILS_ALL_RECOMMNDED_DESC");
				owner.U6uI.btnRegisterNow.Content = IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_UPGRADE_NOW");
				owner.U6uI.btnUpdate.Content = IqdW.LoadString("IDS_DRIVER_DETAILS_UPDATE");
				owner.U6uI.txtDriverName.Text = driverName;
				owner.U6uI.btnRegisterNow.Visibility = Visibility.Visible;
				// The updated layout reads every value from the row, hides the available-version
				// fields and fixes the dialog's height at 390.
				if (isUpdated)
				{
					owner.U6uI.btnUpdate.Visibility = Visibility.Collapsed;
					owner.U6uI.txtItemTypeVal1.Text = item.category;
					owner.U6uI.txtProviderVal1.Text = item.JS9J();
					owner.U6uI.txtVersionValue1.Text = item.vS9k();
					owner.U6uI.txtDateValue1.Text = item.dtInstalled;
					owner.U6uI.txtAVlVersionValue.Visibility = Visibility.Collapsed;
					owner.U6uI.txtAVlDateValue.Visibility = Visibility.Collapsed;
					owner.U6uI.txtAvlVersion.Visibility = Visibility.Collapsed;
					owner.U6uI.txtAvlDate.Visibility = Visibility.Collapsed;
					owner.U6uI.grdUpdated.Visibility = Visibility.Visible;
					owner.U6uI.grdOutdated.Visibility = Visibility.Collapsed;
					owner.U6uI.grdMain.Height = 388d;
					owner.U6uI.Height = 390d;
					owner.U6uI.txtRecommnded.Margin = new Thickness(30d, -10d, 30d, 0d);
				}
				else
				{
					// availableDrivers must hold at least one entry; its first SWY is read as a
					// UTC Windows file time and shown as day-month-year.
					DateTime availableDate = DateTime.FromFileTimeUtc(availableDrivers[0].SWY);
					owner.U6uI.txtAVlDateValue.Text = availableDate.ToString("dd-MM-yyyy");
					// The first pqWC row whose name matches supplies the current date and version,
					// and its wS9B() value must be a valid index into owner.K6ux. With no match,
					// both fields keep the dialog's initial text.
					foreach (aS9q scanned in cqVA.pqVB.pqWC)
					{
						if (scanned.driverName == driverName)
						{
							owner.U6uI.txtDateValue.Text = owner.getDateFromFileTime(owner.K6ux[scanned.wS9B()].SWY);
							owner.U6uI.txtVersionValue.Text = scanned.vS9k();
							break;
						}
					}
					owner.U6uI.btnUpdate.Visibility = Visibility.Visible;
					owner.U6uI.txtItemTypeVal.Text = availableDrivers[0].category;
					owner.U6uI.txtProviderVal.Text = availableDrivers[0].wWB;
					owner.U6uI.txtAVlVersionValue.Text = availableDrivers[0].NWG;
					owner.U6uI.grdUpdated.Visibility = Visibility.Collapsed;
					owner.U6uI.grdOutdated.Visibility = Visibility.Visible;
				}
				// Removing each handler before adding it leaves exactly one subscription to u6uq
				// and F6u6.
				owner.U6uI.btnUpdate.Click -= owner.u6uq;
				owner.U6uI.btnUpdate.Click += owner.u6uq;
				owner.U6uI.btnRegisterNow.Click -= owner.F6u6;
				owner.U6uI.btnRegisterNow.Click += owner.F6u6;
				// Overrides the earlier Visible setting: the upgrade button shows only when D6XU()
				// returns false.
				if (!MainWindow.D6XU())
				{
					owner.U6uI.btnRegisterNow.Visibility = Visibility.Visible;
				}
				else
				{
					owner.U6uI.btnRegisterNow.Visibility = Visibility.Collapsed;
				}
				MainWindow.E62n = "UpgradeNowDriverUpdaterNag";
				owner.U6uI.Activate();
				owner.U6uI.Owner = MainWindow.h6CL;
				MainWindow.h6CL.g6BJ(owner.U6uI.MainGrid);
				MainWindow.h6CL.r6XI(MainWindow.h6CL);
				// ShowDialog blocks this call until the dialog closes, so Owner, E62n and the g6BJ
				// and r6XI calls are all set up before it.
				owner.U6uI.ShowDialog();
			}
		}

		private sealed class UpgradeDetailsView
		{
			public ucDriverUpdater owner;
			public string driverName;
			public aWw.IWs[] availableDrivers;

			/// <summary>
			/// Shows a fresh DriverDetailsPage.I6lp from availableDrivers[0], which must exist; a
			/// null date or version leaves that field as the dialog created it.
			/// </summary>
			internal void ShowUpgradeDetails()
			{
				owner.t6um = new DriverDetailsPage.I6lp();
				owner.t6um.Activate();
				owner.t6um.txtDriverName.Text = driverName;
				if (availableDrivers[0].RWp != null)
				{
					// Keeps the text before the first 'T' of RWp; a value with no 'T' is shown
					// whole.
					owner.t6um.txtDateValue.Text = availableDrivers[0].RWp.Split(new char[] { 'T' })[0];
				}
				if (availableDrivers[0].NWG != null)
				{
					owner.t6um.txtVersionValue.Text = availableDrivers[0].NWG;
				}
				owner.t6um.btnUpdate.Click -= owner.u6uq;
				owner.t6um.btnUpdate.Click += owner.u6uq;
				owner.t6um.btnRegisterNow.Click -= owner.F6u6;
				owner.t6um.btnRegisterNow.Click += owner.F6u6;
				owner.t6um.Owner = MainWindow.h6CL;
				MainWindow.E62n = "UpgradeNowDriverUpdaterNag";
				MainWindow.h6CL.g6BJ(owner.t6um.MainGrid);
				MainWindow.h6CL.r6XI(MainWindow.h6CL);
				owner.t6um.ShowDialog();
			}
		}

		private sealed class ContextMenuOpener
		{
			public object sender;

			internal void OpenContextMenu()
			{
				// A sender that is not a ContextMenu is ignored.
				ContextMenu menu = sender as ContextMenu;
				if (menu != null)
				{
					CursorPoint cursor;
					GetCursorPos(out cursor);
					// The cursor is converted into the coordinates of the main window, which
					// becomes the placement target below. The cursor arrives
					// in screen pixels.
					Point point = Application.Current.MainWindow.PointFromScreen(new Point(cursor.X, cursor.Y));
					// With RelativePoint and the main window as the target, the offsets put the
					// menu's corner at the cursor.
					menu.Placement = PlacementMode.RelativePoint;
					menu.PlacementTarget = Application.Current.MainWindow;
					menu.HorizontalOffset = point.X;
					menu.VerticalOffset = point.Y;
					// The menu opens only while it accepts hit tests; otherwise any open menu is
					// closed.
					if (menu.IsHitTestVisible)
					{
						menu.IsOpen = true;
					}
					else
					{
						menu.IsOpen = false;
					}
				}
			}
		}

		/// <summary>
		/// Pair of integer X and Y coordinates.
		/// </summary>
		public struct MousePoint
		{
			public int X;

			public int Y;
		}
	}
}
namespace DriverExclusions
{
	/// <summary>
	/// XmlSerializer maps a root "newdataset" element onto this class.
	/// </summary>
	[Serializable]
	[XmlType("newdataset")]
	[XmlRoot("newdataset")]
	public class DriverExclusionList
	{
		/// <summary>
		/// XmlElement on a list makes each entry a repeated "device" child directly under the root,
		/// with no wrapping element.
		/// </summary>
		[XmlElement("device")]
		public List<ExcludedDevice> device
		{
			get
			{
				return this.devices;
			}
			set
			{
				this.devices = value;
			}
		}

		/// <summary>
		/// Hidden from debugger views, so the list appears only through the device property.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<ExcludedDevice> devices;
	}
}
