/*
 * Nested helper types for the driver updater control. Each holds a little state that the owning
 * control fills in, and its methods then run as delegates, either on a worker thread or marshalled
 * to the UI through MainWindow.W6XH. The restore, cancel and single-driver update paths call into
 * DriverSdk. The result handlers then rebuild the scanned list, the header text and the two Clean
 * Now buttons from the outcome, and in the restore and update handlers a result code of 1 counts
 * as success. The state they keep in step is the owner's updateCount, p6ue and lstDriversScanned,
 * and the shared pqVB.QqW7 count. The filter and match classes supply predicates over drivers,
 * backup records, excluded devices and XML elements.
 */
using aWw;
using DriverBackup;
using cqVA;
using DriverDownloadDialogs;
using F6tU;
using gSXj;
using i6kl;
using DriverBackupRecords;
using DriverUpdaterSdk;
using oSwT;
using PositionedItems;
using DriverDownloadWindow;
using s6WG;
using DriverIcons;
using vqdk;
using DriverExclusions;
using NativeMarshalling;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Xml.Linq;

namespace DriverUpdates
{
	public partial class ucDriverUpdater : UserControl, IComponentConnector, IStyleConnector
	{

		#region Public Classes 
		/// <summary>
		/// Plain holder for two strings and two unsigned numbers. Every Get/Set pair reads or
		/// writes its field directly with no checks, so null or empty strings are stored as given.
		/// </summary>
		public class BackupArchiveEntry
		{
			private string firstText;

			private string secondText;

			private uint firstNumber;

			private uint secondNumber;

			public BackupArchiveEntry()
			{
				HSwG.mSjp();
			}

			static BackupArchiveEntry()
			{
				kSXC.BSXE();
			}

			public string GetName()
			{
				return this.firstText;
			}

			public void SetName(string value)
			{
				this.firstText = value;
			}

			public string GetPath()
			{
				return this.secondText;
			}

			public void SetPath(string value)
			{
				this.secondText = value;
			}

			public uint vS6d()
			{
				return this.firstNumber;
			}

			public void nS6V(uint value)
			{
				this.firstNumber = value;
			}

			public uint nS6D()
			{
				return this.secondNumber;
			}

			public void xS6t(uint value)
			{
				this.secondNumber = value;
			}
		}
		public partial class aS9q
		{
			public aS9q()
			{
				HSwG.mSjp();
			}

			static aS9q()
			{
				kSXC.BSXE();
			}

			public void SetSelectedForBackup(bool value)
			{
				this._selectedForBackup = value;
			}

			public string sExlusion
			{
				get
				{
					return this._sExlusion;
				}
				set
				{
					this._sExlusion = value;
				}
			}

			// The version shown, under the name the row's view binds.
			public string availableVersion { get { return this.GetAvailableVersion(); } set { this.SetAvailableVersion(value); } }

			/// <summary>The device instance the update of this row is for.</summary>
			public string DeviceInstanceId { get; set; }
		}
		#endregion Public Classes 

		/// <summary>
		/// Groups the driver predicates and projections in one place. The static Func fields have
		/// the same signatures as the instance methods below; for example, Func&lt;IWs, bool&gt;
		/// fits both HasName and iS6C.
		/// </summary>
		[Serializable]
		private sealed class DriverFilters
		{
			public static readonly DriverFilters Instance;

			public static Func<IWs, bool> rS6o;

			public static Func<KeyValuePair<int, IWs>, bool> VS6P;

			public static Func<IWs, int, PositionedItem<IWs, int>> JS6J;

			public static Func<PositionedItem<IWs, int>, bool> xS6u;

			public static Func<PositionedItem<IWs, int>, IWs> HS63;

			public static Func<IWs, bool> hS6n;

			public static Func<aS9q, bool> pS60;

			/// <summary>
			/// Instance is created only after the two static setup calls have run, so Instance is
			/// non-null once the type has been initialized.
			/// </summary>
			static DriverFilters()
			{
				kSXC.BSXE();
				HSwG.mSjp();
				Instance = new DriverFilters();
			}

			public DriverFilters()
			{
				HSwG.mSjp();
			}

			/// <summary>
			/// True only for a non-null, non-empty driverName. A null driver reference throws here.
			/// </summary>
			internal bool HasName(IWs driver)
			{
				return !string.IsNullOrEmpty(driver.driverName);
			}

			/// <summary>
			/// True only when TWH and tW5 are both 0 and RkS is not 2. For example, TWH = 0, tW5 =
			/// 0, RkS = 2 gives false; the same entry with RkS = 1 gives true; any non-zero TWH
			/// gives false whatever RkS is.
			/// </summary>
			internal bool LS6F(KeyValuePair<int, IWs> entry)
			{
				bool result;
				if (entry.Value.TWH == 0 && entry.Value.tW5 == 0)
				{
					result = (entry.Value.RkS != 2);
				}
				else
				{
					result = false;
				}
				return result;
			}

			/// <summary>
			/// Pairs each driver with its position, so that pS67 can filter the pairs and GetDriver
			/// can unwrap them again afterwards.
			/// </summary>
			internal PositionedItem<IWs, int> ToPositioned(IWs driver, int index)
			{
				return new PositionedItem<IWs, int>(driver, index);
			}

			/// <summary>
			/// A wWE of 13 or an eWa of 1 rejects the driver outright. Otherwise it passes only
			/// with a non-empty category. For example, wWE = 5, eWa = 0 with category "Display"
			/// gives true, and the same driver with an empty category gives false.
			/// </summary>
			internal bool pS67(PositionedItem<IWs, int> pair)
			{
				bool result;
				if (pair.i.wWE != 13u && pair.i.eWa != 1)
				{
					result = !string.IsNullOrEmpty(pair.i.category);
				}
				else
				{
					result = false;
				}
				return result;
			}

			internal IWs GetDriver(PositionedItem<IWs, int> pair)
			{
				return pair.i;
			}

			/// <summary>
			/// Checks only the first of the conditions LS6F uses, so it accepts a superset of what
			/// LS6F accepts.
			/// </summary>
			internal bool iS6C(IWs driver)
			{
				return driver.TWH == 0;
			}

			internal bool IsManualFix(aS9q item)
			{
				return item.bManualFix;
			}
		}

		/// <summary>
		/// qS6i is the owning control whose P6u1 dialog is built. AS65 picks the "all drivers"
		/// status string over the single-driver one.
		/// </summary>
		private sealed class ProgressDialogState
		{
			public ucDriverUpdater qS6i;

			public bool AS65;

			public ProgressDialogState()
			{
				HSwG.mSjp();
			}

			static ProgressDialogState()
			{
				kSXC.BSXE();
			}

			/// <summary>
			/// Builds a fresh L6lU into the owner's P6u1, replacing any earlier reference. It fills
			/// in the text, adjusts the layout for the current mode, then shows the dialog modally.
			/// Any exception is logged with its message only and is not rethrown.
			/// </summary>
			internal void SS6e()
			{
				try
				{
					string text = string.Empty;
					this.qS6i.P6u1 = new L6lU();
					this.qS6i.P6u1.Activate();
					this.qS6i.P6u1.txtDriverName.Margin = new Thickness(20.0, 0.0, 0.0, 0.0);
					this.qS6i.P6u1.txtUpdateStatus.Text = text;
					this.qS6i.P6u1.grdUpdating.Margin = new Thickness(0.0, 0.0, 0.0, 0.0);
					this.qS6i.P6u1.grdSuccess.Visibility = Visibility.Collapsed;
					this.qS6i.P6u1.grdUpdating.Visibility = Visibility.Visible;
					this.qS6i.P6u1.txtRecommAction.Text = IqdW.LoadString("IDS_STR_HOME_RECOMMENDED_ACTION");
					this.qS6i.P6u1.txtRecommActionDesc.Text = IqdW.LoadString("IDS_DU_BACKUP_RECOMMNDED_ACTION_DESC");
					this.qS6i.P6u1.btnFinishRegisterNow.Content = IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_UPGRADE_NOW");
					this.qS6i.P6u1.txtRestartLater.Text = IqdW.LoadString("167");
					this.qS6i.P6u1.btnRestart.Content = IqdW.LoadString("IDS_RESTART");
					// When MainWindow.D6XU() is true, the recommendation rows are collapsed and the
					// dialog is shortened to a fixed height of 454.
					bool hideRecommendation = MainWindow.D6XU();
					if (hideRecommendation)
					{
						this.qS6i.P6u1.Height = 454.0;
						this.qS6i.P6u1.rdRecomm.Height = new GridLength(0.0);
						this.qS6i.P6u1.RDRestore.Height = new GridLength(0.0);
						this.qS6i.P6u1.bdRecommended.Visibility = Visibility.Collapsed;
						this.qS6i.P6u1.bdSuccessTable.Margin = new Thickness(0.0, 0.0, 0.0, 35.0);
						this.qS6i.P6u1.imgSuccess.Margin = new Thickness(60.0, 5.0, 0.0, 30.0);
						this.qS6i.P6u1.grdUpdating.Margin = new Thickness(0.0, 0.0, 0.0, 70.0);
					}
					// Restore is checked before backup, and the backup check is skipped while a
					// restore runs. When neither is running, the status text stays empty and
					// btnCancel keeps whatever content the dialog gave it.
					bool restoring = E6Ww.W6Wy();
					if (restoring)
					{
						this.qS6i.P6u1.btnCancel.Content = IqdW.LoadString("IDS_DU_STOP_RESTORE");
						bool allDrivers = this.AS65;
						if (allDrivers)
						{
							text = IqdW.LoadString("IDS_DU_ALL_RESTORE_IN_PROGRESS");
						}
						else
						{
							text = IqdW.LoadString("IDS_DU_RESTORE_IN_PROGRESS");
						}
						this.qS6i.P6u1.txtUpdateStatus.Text = text;
						this.qS6i.P6u1.lblBackupStatus.Text = text;
						this.qS6i.P6u1.CloseICon.Visibility = Visibility.Collapsed;
						this.qS6i.P6u1.imgProcessing.Margin = new Thickness(60.0, 35.0, 0.0, 0.0);
					}
					else
					{
						bool backingUp = E6Ww.l6Wh();
						if (backingUp)
						{
							this.qS6i.P6u1.btnCancel.Content = IqdW.LoadString("IDS_DU_STOP_BACKUP");
							bool allDrivers = this.AS65;
							if (allDrivers)
							{
								text = IqdW.LoadString("IDS_DU_ALL_BACKUP_IN_PROGRESS");
							}
							else
							{
								text = IqdW.LoadString("IDS_DU_BACKUP_IN_PROGRESS");
							}
							this.qS6i.P6u1.txtUpdateStatus.Text = text;
							this.qS6i.P6u1.lblBackupStatus.Text = text;
						}
					}
					// The owner and the two main-window calls must come before ShowDialog, because
					// ShowDialog blocks this thread until the dialog is closed.
					this.qS6i.P6u1.Owner = MainWindow.h6CL.X67H;
					MainWindow.h6CL.g6BJ(this.qS6i.P6u1.MainGrid);
					MainWindow.h6CL.j6XY(MainWindow.h6CL.X67H);
					this.qS6i.P6u1.ShowDialog();
				}
				catch (Exception ex)
				{
					h6tV.k6tA.wV9("ShowProgress : While update UI after operation complete.", ex.Message);
				}
			}
		}
		/// <summary>
		/// Predicate over backup records. string.Compare with ignoreCase true compares in the
		/// current culture and treats two null strings as equal.
		/// </summary>
		private sealed class BackupNameMatch
		{
			public string backupName;

			public BackupNameMatch()
			{
				HSwG.mSjp();
			}

			static BackupNameMatch()
			{
				kSXC.BSXE();
			}

			internal bool Matches(DriverBackupRecord entry)
			{
				return string.Compare(entry.Name, this.backupName, true) == 0;
			}
		}

		/// <summary>
		/// xS6v is handed to the SDK restore call as a text buffer. GS6l receives the SDK's out
		/// value. cS6y is the owning control, which supplies the driver array and settings.
		/// </summary>
		private sealed class RestoreState
		{
			public StringBuilder xS6v;

			public int GS6l;

			public ucDriverUpdater cS6y;

			public RestoreState()
			{
				HSwG.mSjp();
			}

			static RestoreState()
			{
				kSXC.BSXE();
			}

			/// <summary>
			/// Runs the restore of the owner's I6uv drivers through DriverSdk and then signals
			/// completion. Errors are logged through the main window's logger.
			/// </summary>
			internal void RestoreSelectedDrivers()
			{
				try
				{
					// StructArrayMarshaller.CopyToUnmanaged receives I6uv by ref; the same array is then walked after a
					// successful restore.
					IntPtr driverBuffer = StructArrayMarshaller.CopyToUnmanaged<IWs>(ref this.cS6y.I6uv);
					// Copies of the drivers folder and the backup path are passed as
					// StringBuilders. The array length passed must match the buffer built from the
					// same I6uv array just above.
					int result = DriverSdk.RestoreDrivers(new DriverSdk.ProgressCallback(this.cS6y.progressCallback), this.cS6y.e6uo, this.cS6y.G6uP, new StringBuilder(h6tV.DriversFolder), new StringBuilder(pqVB.BackupPath), this.cS6y.C6uB(), this.cS6y.j6uJ, this.xS6v, driverBuffer, this.cS6y.I6uv.Length, out this.GS6l);
					// Only a result of 1 marks each driver as restored. ProgressCompleted(false) runs whatever
					// the result.
					bool restored = result == 1;
					if (restored)
					{
						IWs[] drivers = this.cS6y.I6uv;
						for (int i = 0; i < drivers.Length; i++)
						{
							IWs driver = drivers[i];
							// Each driver is passed wrapped in a nullable, one call per array
							// entry.
							this.cS6y.RemoveDriverAfterRestore(new IWs?(driver));
						}
					}
					this.cS6y.ProgressCompleted(false);
				}
				catch (Exception ex)
				{
					MainWindow.h6CL.U62d.cV6("btnRestoreSelected_Click (Inner) - " + ex.Message);
				}
				finally
				{
					// The other-operation flag is cleared on success, on a failed result and after
					// an exception alike.
					E6Ww.SetOtherOperationGoing(false);
				}
			}
		}

		/// <summary>
		/// Holds a hardware id for a predicate over XML elements. The string == operator makes the
		/// comparison ordinal and case-sensitive.
		/// </summary>
		private sealed class HardwareIdMatch
		{
			public string hardwareIdToMatch;

			public HardwareIdMatch()
			{
				HSwG.mSjp();
			}

			static HardwareIdMatch()
			{
				kSXC.BSXE();
			}

			internal bool Matches(XElement element)
			{
				// The string cast turns a missing HardwareIdentifier element into null, so a
				// lookup on a null hardwareIdToMatch matches elements that lack it.
				return (string)element.Element("HardwareIdentifier") == this.hardwareIdToMatch;
			}
		}

		/// <summary>
		/// Removes an excluded row from the scanned list and redraws the counts and header from the
		/// owner's updateCount.
		/// </summary>
		private sealed class ExcludedRowRemoval
		{
			public aS9q item;

			public ucDriverUpdater owner;

			public ExcludedRowRemoval()
			{
				HSwG.mSjp();
			}

			static ExcludedRowRemoval()
			{
				kSXC.BSXE();
			}

			/// <summary>
			/// Does not change updateCount; it only copies it into pqVB.QqW7. A count of 1 picks
			/// the singular header strings, anything above 1 the plural ones, and 0 or less the
			/// "updated" header with an empty description and both Clean Now buttons disabled. For
			/// example, updateCount = 3 formats the plural strings with 3.
			/// </summary>
			internal void RemoveExcludedRow()
			{
				bool hasItem = this.item != null;
				if (hasItem)
				{
					this.owner.lstDriversScanned.Items.Remove(this.item);
				}
				// Refresh runs even when item is null, so the list view is redrawn either way.
				this.owner.lstDriversScanned.Items.Refresh();
				pqVB.QqW7 = this.owner.updateCount;
				MainWindow.h6CL.setDUCount();
				MainWindow.h6CL.SetDUTabItemsValue(false);
				bool anyRemaining = this.owner.updateCount > 0;
				if (anyRemaining)
				{
					bool singleRemaining = this.owner.updateCount == 1;
					if (singleRemaining)
					{
						this.owner.UpdateHeaderText(string.Format(IqdW.LoadString("IDS_DU_HEADER_NEW_DRIVER"), this.owner.updateCount), string.Format(IqdW.LoadString("IDS_DU_HEADER_NEW_DRIVER_DESC"), this.owner.updateCount));
					}
					else
					{
						this.owner.UpdateHeaderText(string.Format(IqdW.LoadString("IDS_DU_HEADER_NEW_DRIVERS"), this.owner.updateCount), string.Format(IqdW.LoadString("IDS_DU_HEADER_NEW_DRIVERS_DESC"), this.owner.updateCount));
					}
					this.owner.btnCleanNowUpper.IsEnabled = true;
					this.owner.CleanNow.IsEnabled = true;
					return;
				}
				this.owner.UpdateHeaderText(string.Format(IqdW.LoadString("IDS_DRIVER_DETAILS_DRIVER_UPDATED"), this.owner.updateCount), "");
				this.owner.btnCleanNowUpper.IsEnabled = false;
				this.owner.CleanNow.IsEnabled = false;
			}
		}

		/// <summary>
		/// owner is the control whose flags choose the operation. stopped holds the value
		/// DriverSdk.StopOperation returned, and is left as it was when nothing was stopped.
		/// </summary>
		private sealed class CancelState
		{
			public ucDriverUpdater owner;

			public bool stopped;

			public CancelState()
			{
				HSwG.mSjp();
			}

			static CancelState()
			{
				kSXC.BSXE();
			}

			internal void CancelRunningOperation()
			{
				// 27 is the fallback value. If no scan, backup or restore is running, DriverSdk.StopOperation is
				// never called and stopped stays unchanged.
				int operation = 27;
				bool scanInProgress;
				// isScanning is checked before isUpdating. When both are true, operation 17 is used.
				if (!this.owner.isScanning)
				{
					scanInProgress = this.owner.isUpdating;
				}
				else
				{
					scanInProgress = true;
				}
				bool stopScan = scanInProgress;
				if (stopScan)
				{
					// The cancel flag is set and the stop button disabled before the SDK call.
					// Stop and rescan are re-enabled after it returns. Both button changes go
					// through W6XH.
					pqVB.DriverScanCancelled = true;
					MainWindow.W6XH(new System.Action(this.DisableStopButton));
					bool primary = this.owner.isScanning;
					if (primary)
					{
						operation = 17;
					}
					else
					{
						bool secondary = this.owner.isUpdating;
						if (secondary)
						{
							operation = 18;
						}
					}
					this.stopped = DriverSdk.StopOperation(operation);
					MainWindow.W6XH(new System.Action(this.EnableStopAndRescanButtons));
					return;
				}
				// Backup and restore are checked only when neither scanning nor updating is true.
				// A running backup stops with 19, and the restore check is then skipped.
				bool backingUp = E6Ww.l6Wh();
				if (backingUp)
				{
					operation = 19;
					this.stopped = DriverSdk.StopOperation(operation);
					return;
				}
				bool restoring = E6Ww.W6Wy();
				if (restoring)
				{
					operation = 22;
					this.stopped = DriverSdk.StopOperation(operation);
				}
			}

			internal void DisableStopButton()
			{
				this.owner.DUStopScanBtn.IsEnabled = false;
			}

			internal void EnableStopAndRescanButtons()
			{
				this.owner.DUStopScanBtn.IsEnabled = true;
				this.owner.DURescanBtn.IsEnabled = true;
			}
		}

		/// <summary>
		/// Carries one driver update from the list row to the worker and on to the UI result.
		/// driverIndex keys the entry in the owner's p6ue, item is the list row, and driverName
		/// labels the download dialog.
		/// </summary>
		private sealed class SingleDriverUpdate
		{
			public IWs[] driversToUpdate;

			public IWs[] newDrivers;

			public int driverIndex;

			public aS9q item;

			public string driverName;

			public ucDriverUpdater owner;

			public SingleDriverUpdate()
			{
				HSwG.mSjp();
			}

			static SingleDriverUpdate()
			{
				kSXC.BSXE();
			}

			internal void InstallUpdate()
			{
				SingleUpdateResult completion = new SingleUpdateResult();
				completion.update = this;
				// This runs the update of the driver in driversToUpdate and newDrivers (the one device instance of the
				// row item) before any UI work. ShowResult is then marshalled through MainWindow.W6XH with the
				// result code. If no list item matched the driver's name, item is null and the
				// thread throws on DeviceInstanceId.
				completion.result = this.owner.UpdateDrivers(this.driversToUpdate, this.newDrivers, 1, DriverSdk.UPDATE_FLAGS.DCF_INSTALL_NOT_NEEDED_DRIVERS, this.item.DeviceInstanceId);
				try
				{
					MainWindow.W6XH(new System.Action(completion.ShowResult));
					// An exception from queueing the result or from saving the list is only
					// logged, and the arrays are still released afterwards.
					this.owner.SaveOutdatedDriverList();
				}
				catch (Exception ex)
				{
					MainWindow.h6CL.U62d.cV6("UserUpdates.Remove | " + ex.Message);
				}
				// The arrays are released only after the completion has been queued, since ShowResult
				// reads them only through driverIndex and item.
				this.driversToUpdate = null;
				this.newDrivers = null;
			}

			/// <summary>
			/// Stores a new DriverDownload in the owner's E6ur, replacing any earlier reference.
			/// Because CancelUpdaterOnClose is set to true, closing the dialog is tied to
			/// cancelling the update. The dialog is shown modally, so this blocks until it closes.
			/// </summary>
			internal void ShowDownloadDialog()
			{
				this.owner.E6ur = new DriverDownload();
				this.owner.E6ur.Activate();
				this.owner.E6ur.CancelUpdaterOnClose = true;
				this.owner.E6ur.txtDriverName.Text = this.driverName;
				this.owner.E6ur.txtDriverName1.Text = this.driverName;
				// Only the first driver supplies the icon, so driversToUpdate must hold at least one entry or
				// this throws.
				this.owner.E6ur.ImgIcon.Source = DriverCategoryIcons.GetCategoryIcon(this.driversToUpdate[0].category, true, this.driversToUpdate[0].YWe);
				this.owner.E6ur.txtUpdateStatus.Text = IqdW.LoadString("IDS_DU_DRIVER_UPDATE_STARTED");
				this.owner.E6ur.grdSuccess.Visibility = Visibility.Collapsed;
				this.owner.E6ur.btnCancel.Visibility = Visibility.Visible;
				this.owner.E6ur.grdUpdating.Visibility = Visibility.Visible;
				this.owner.E6ur.Owner = MainWindow.h6CL;
				MainWindow.h6CL.g6BJ(this.owner.E6ur.MainGrid);
				MainWindow.h6CL.r6XI(MainWindow.h6CL);
				this.owner.E6ur.ShowDialog();
			}
		}

		/// <summary>
		/// Carries the SDK result from InstallUpdate to the UI thread. update links back to the
		/// row, the index and the owner.
		/// </summary>
		private sealed class SingleUpdateResult
		{
			public int result;

			public SingleDriverUpdate update;

			public SingleUpdateResult()
			{
				HSwG.mSjp();
			}

			static SingleUpdateResult()
			{
				kSXC.BSXE();
			}

			internal void ShowResult()
			{
				// Only a result of 1 removes the entry from p6ue, decrements updateCount and removes the
				// row. Any other result only refreshes the list and leaves the counts as they
				// were.
				bool updated = this.result == 1;
				if (updated)
				{
					// Removes the p6ue entry for this driver's driverIndex before the count and
					// the database are updated.
					this.update.owner.p6ue.Remove(this.update.driverIndex);
					// This guard keeps updateCount at zero or above. If it is already 0, a successful
					// update leaves it at 0.
					bool canDecrement = this.update.owner.updateCount > 0;
					if (canDecrement)
					{
                        ucDriverUpdater owner = this.update.owner;
                        owner.updateCount = owner.updateCount - 1;
                    }
					// The database update runs after updateCount has been decremented, so it sees
					// the reduced count.
					this.update.owner.UpdateDbAfterUpdate();
					bool hasItem = this.update.item != null;
					if (hasItem)
					{
						this.update.owner.lstDriversScanned.Items.Remove(this.update.item);
						pqVB.pqWC.Remove(this.update.item);
					}
					this.update.owner.lstDriversScanned.Items.Refresh();
				}
				else
				{
					this.update.owner.lstDriversScanned.Items.Refresh();
				}
				// For example, updateCount = 2 before a successful update becomes 1, which picks
				// the singular header strings. With a failed result and updateCount = 2, the
				// plural strings are kept.
				bool anyRemaining = this.update.owner.updateCount > 0;
				if (anyRemaining)
				{
					bool singleRemaining = this.update.owner.updateCount == 1;
					if (singleRemaining)
					{
                        ucDriverUpdater owner = this.update.owner;
                        owner.UpdateHeaderText(string.Format(IqdW.LoadString("IDS_DU_HEADER_NEW_DRIVER"), owner.updateCount), string.Format(IqdW.LoadString("IDS_DU_HEADER_NEW_DRIVER_DESC"), this.update.owner.updateCount));
					}
					else
					{
                        ucDriverUpdater owner = this.update.owner;
                        owner.UpdateHeaderText(string.Format(IqdW.LoadString("IDS_DU_HEADER_NEW_DRIVERS"), owner.updateCount), string.Format(IqdW.LoadString("IDS_DU_HEADER_NEW_DRIVERS_DESC"), this.update.owner.updateCount));
					}
					this.update.owner.btnCleanNowUpper.IsEnabled = true;
					this.update.owner.CleanNow.IsEnabled = true;
				}
				else
				{
					this.update.owner.UpdateHeaderText(string.Format(IqdW.LoadString("IDS_DRIVER_DETAILS_DRIVER_UPDATED"), this.update.owner.updateCount), "");
					this.update.owner.btnCleanNowUpper.IsEnabled = false;
					this.update.owner.CleanNow.IsEnabled = false;
				}
				// The shared count is copied from updateCount after the header is chosen, so the header
				// and the shared count always show the same value.
				pqVB.QqW7 = this.update.owner.updateCount;
				MainWindow.h6CL.setDUCount();
				MainWindow.h6CL.SetDUTabItemsValue(false);
			}
		}

		/// <summary>
		/// Handles the outcome of updating every listed driver on the UI thread. result is the SDK
		/// code and owner the control whose list is trimmed.
		/// </summary>
		private sealed class UpdateAllResult
		{
			public int result;

			public ucDriverUpdater owner;

			public UpdateAllResult()
			{
				HSwG.mSjp();
			}

			static UpdateAllResult()
			{
				kSXC.BSXE();
			}

			/// <summary>
			/// Result 1 removes the fixed rows, clears p6ue and completes. Result 18 subtracts
			/// pqVB.hqtp from the shared count and completes, but keeps the rows and p6ue. Any
			/// other result only refreshes the list.
			/// </summary>
			internal void ShowResult()
			{
				bool succeeded = this.result == 1;
				if (succeeded)
				{
					// Removes the head of the list once per entry in p6ue: outdated drivers are
					// inserted at the top, so the first p6ue.Count rows are the fixed drivers.
					// pqVB.pqWC has them appended after the up-to-date ones, so each row is
					// removed from it by reference. If the list is shorter than p6ue, the read of
					// row 0 throws.
					for (int i = 0; i < this.owner.p6ue.Count; i++)
					{
						aS9q removedItem = (aS9q)this.owner.lstDriversScanned.Items[0];
						this.owner.lstDriversScanned.Items.RemoveAt(0);
						pqVB.pqWC.Remove(removedItem);
					}
					// The shared count can drop below zero when updateCount is larger than QqW7, so it is
					// clamped. For example, QqW7 = 2 and updateCount = 3 gives -1, which is then set to
					// 0.
					pqVB.QqW7 -= this.owner.updateCount;
					bool belowZero = pqVB.QqW7 < 0;
					if (belowZero)
					{
						pqVB.QqW7 = 0;
					}
					this.owner.lstDriversScanned.Items.Refresh();
					this.owner.p6ue.Clear();
					MainWindow.h6CL.HideScanningPanel(true, MainWindow.eFixAllModule.DU);
					this.owner.UpdateDbAfterUpdate();
					MainWindow.h6CL.DriverUpdaterUpdateCompleted();
				}
				else
				{
					bool partlySucceeded = this.result == 18;
					if (partlySucceeded)
					{
						pqVB.QqW7 -= pqVB.hqtp;
						this.owner.lstDriversScanned.Items.Refresh();
						this.owner.UpdateDbAfterUpdate();
						MainWindow.h6CL.DriverUpdaterUpdateCompleted();
					}
					else
					{
						this.owner.lstDriversScanned.Items.Refresh();
					}
				}
				// Unlike the single-driver handler, the header here is built from pqVB.QqW7 using
				// the scan-summary strings. For example, QqW7 = 1 picks the singular summary.
				MainWindow.h6CL.setDUCount();
				bool anyRemaining = pqVB.QqW7 > 0;
				if (anyRemaining)
				{
					bool singleRemaining = pqVB.QqW7 == 1;
					if (singleRemaining)
					{
						this.owner.UpdateHeaderText(string.Format(IqdW.LoadString("IDS_STR_SCAN_SUMMARY_1"), pqVB.QqW7), string.Format(IqdW.LoadString("IDS_OUTDATED_DRIVER_SCAN_SUMMARY_ONE"), pqVB.QqW7));
					}
					else
					{
						this.owner.UpdateHeaderText(string.Format(IqdW.LoadString("IDS_STR_SCAN_SUMMARY"), pqVB.QqW7), string.Format(IqdW.LoadString("IDS_OUTDATED_DRIVER_SCAN_SUMMARY"), pqVB.QqW7));
					}
					this.owner.btnCleanNowUpper.IsEnabled = true;
					this.owner.CleanNow.IsEnabled = true;
				}
				else
				{
					this.owner.UpdateHeaderText(string.Format(IqdW.LoadString("IDS_DRIVER_DETAILS_DRIVER_UPDATED"), pqVB.QqW7), "");
					this.owner.btnCleanNowUpper.IsEnabled = false;
					this.owner.CleanNow.IsEnabled = false;
				}
				// Both of these run on every outcome, so on success HideScanningPanel is called
				// twice.
				pqVB.IsUpdatingAllDrivers = false;
				MainWindow.h6CL.HideScanningPanel(true, MainWindow.eFixAllModule.DU);
			}
		}

		/// <summary>
		/// tSqA is the owning control whose download and success dialogs are driven. tSqb is the
		/// set of drivers that was installed.
		/// </summary>
		private sealed class InstallResultDialog
		{
			public ucDriverUpdater tSqA;

			public IWs[] tSqb;

			public InstallResultDialog()
			{
				HSwG.mSjp();
			}

			static InstallResultDialog()
			{
				kSXC.BSXE();
			}

			/// <summary>
			/// Closes the download dialog if one exists. When MainWindow.D6XU() is false, it then
			/// shows a modal success dialog named after the first driver, so tSqb must hold at
			/// least one entry or this throws.
			/// </summary>
			internal void bSqG()
			{
				bool dialogOpen = this.tSqA.E6ur != null;
				if (dialogOpen)
				{
					this.tSqA.E6ur.Close();
					MainWindow.h6CL.D6Xz(MainWindow.h6CL);
				}
				bool showSuccess = !MainWindow.D6XU();
				if (showSuccess)
				{
					this.tSqA.T6uO = new DriverDownloadSuccess();
					this.tSqA.T6uO.Activate();
					this.tSqA.T6uO.txtDriverName.Text = string.Format(IqdW.LoadString("IDS_DU_SUCCESS_NEW_HEADER"), this.tSqb[0].driverName);
					this.tSqA.T6uO.txtDriverName.ToolTip = string.Format(IqdW.LoadString("IDS_DU_SUCCESS_NEW_HEADER"), this.tSqb[0].driverName);
					this.tSqA.T6uO.Owner = MainWindow.h6CL;
					MainWindow.h6CL.g6BJ(this.tSqA.T6uO.MainGrid);
					MainWindow.h6CL.r6XI(MainWindow.h6CL);
					this.tSqA.T6uO.ShowDialog();
				}
			}

			internal void ShowStopped()
			{
				bool dialogOpen = this.tSqA.E6ur != null;
				if (dialogOpen)
				{
					this.tSqA.E6ur.txtUpdateStatus.Text = IqdW.LoadString("IDS_DU_DRIVER_UPDATED_DRIVERS_STOP");
				}
			}

			/// <summary>
			/// Changes the text only when a download dialog exists. Clearing CancelUpdaterOnClose
			/// means closing the dialog after a failure does not cancel the updater.
			/// </summary>
			internal void ShowFailed()
			{
				bool dialogOpen = this.tSqA.E6ur != null;
				if (dialogOpen)
				{
					this.tSqA.E6ur.txtUpdateStatus.Text = IqdW.LoadString("IDS_FAILED");
					this.tSqA.E6ur.btnCancel.Content = IqdW.LoadString("string8");
					this.tSqA.E6ur.CancelUpdaterOnClose = false;
				}
			}
		}

		/// <summary>
		/// Shows the SDK error in the open download dialog. ToString prints the enum member's name,
		/// or the plain number when the value is not a defined member.
		/// </summary>
		private sealed class UpdateErrorStatus
		{
			public DriverSdk.DUSDK_ERROR_CODES error;

			public InstallResultDialog installResult;

			public UpdateErrorStatus()
			{
				HSwG.mSjp();
			}

			static UpdateErrorStatus()
			{
				kSXC.BSXE();
			}

			internal void ShowError()
			{
				bool dialogOpen = this.installResult.tSqA.E6ur != null;
				if (dialogOpen)
				{
					this.installResult.tSqA.E6ur.txtUpdateStatus.Text = this.error.ToString();
					this.installResult.tSqA.E6ur.btnCancel.Content = IqdW.LoadString("string8");
					this.installResult.tSqA.E6ur.CancelUpdaterOnClose = false;
				}
			}
		}

		/// <summary>
		/// Holds the excluded device that other entries are compared with.
		/// </summary>
		private sealed class ExcludedDeviceMatch
		{
			public ExcludedDevice deviceToMatch;

			public ExcludedDeviceMatch()
			{
				HSwG.mSjp();
			}

			static ExcludedDeviceMatch()
			{
				kSXC.BSXE();
			}

			/// <summary>
			/// Matches when either E63G or HardwareIdentifier agrees, ignoring case ordinally.
			/// string.Equals treats two nulls as equal, so two entries that both lack E63G match
			/// each other.
			/// </summary>
			internal bool Matches(ExcludedDevice entry)
			{
				return string.Equals(entry.E63G, this.deviceToMatch.E63G, StringComparison.OrdinalIgnoreCase) || string.Equals(entry.HardwareIdentifier, this.deviceToMatch.HardwareIdentifier, StringComparison.OrdinalIgnoreCase);
			}
		}

		private sealed class lSqo
		{
			public ucDriverUpdater PSqP;

			public bool JSqJ;

			public lSqo()
			{
				HSwG.mSjp();
			}

			static lSqo()
			{
				kSXC.BSXE();
			}
		}

		private sealed class JSqu
		{
			public uint jSqn;

			public lSqo USq0;

			public JSqu()
			{
				HSwG.mSjp();
			}

			static JSqu()
			{
				kSXC.BSXE();
			}

			/// <summary>
			/// Starts a driver scan on the shared owner, passing 0, this instance's jSqn and the
			/// flag held in USq0.
			/// </summary>
			internal void RSq3()
			{
				this.USq0.PSqP.RunDriverScan(0, this.jSqn, this.USq0.JSqJ);
			}
		}

		/// <summary>
		/// scanWasRunning decides whether controls are re-enabled. owner is the control whose scan
		/// view is reset.
		/// </summary>
		private sealed class ScanCompletionState
		{
			public bool scanWasRunning;

			public ucDriverUpdater owner;

			public ScanCompletionState()
			{
				HSwG.mSjp();
			}

			static ScanCompletionState()
			{
				kSXC.BSXE();
			}

			internal void ShowScanCompleted()
			{
				this.owner.ShowHideScanningInProgressControls(false);
				MainWindow.T6j9 = MainWindow.APCAction.DUScanCompleted;
				this.owner.label3.Text = "Scan completed ...";
				bool onDriverTab;
				// The scan-completed dialog appears only when outdated drivers remain, Iqts is
				// false, v6Cv is true and tab index 3 is selected.
				if (pqVB.QqW7 > 0 && !pqVB.Iqts && MainWindow.h6CL.v6Cv)
				{
					onDriverTab = (MainWindow.h6CL.APCTabControl.SelectedIndex == 3);
				}
				else
				{
					onDriverTab = false;
				}
				bool switchTab = onDriverTab;
				if (switchTab)
				{
					MainWindow.h6CL.ShowScanCompletedDialog(MainWindow.eTab.TbDriverUpdater);
				}
				// Receives the inverse of scanWasRunning.
				this.owner.EnableDisableControls(!this.scanWasRunning);
				bool hasScanView = MainWindow.h6CL.driverScanItem != null;
				if (hasScanView)
				{
					MainWindow.h6CL.driverScanItem.ScanningGif.Visibility = Visibility.Collapsed;
				}
				this.owner.DUStopScanBtn.Visibility = Visibility.Collapsed;
				bool canRescan;
				// The rescan button is made visible only when pqVB.Iqts is false; with Iqts true,
				// the condition below cannot hold.
				if (pqVB.Iqts)
				{
					canRescan = (!pqVB.Iqts && pqVB.DriverScanCancelled);
				}
				else
				{
					canRescan = true;
				}
				bool showRescan = canRescan;
				if (showRescan)
				{
					this.owner.DURescanBtn.Visibility = Visibility.Visible;
					this.owner.DURescanBtn.IsEnabled = true;
				}
				MainWindow.h6CL.SetDUTabItemsValue(false);
				MainWindow.h6CL.enableDisableTabs(true, false);
				this.owner.ScanHeader.Visibility = Visibility.Visible;
				this.owner.ScanningPanel.Visibility = Visibility.Collapsed;
			}
		}

		#region PSqH
		/// <summary>
		/// owner receives the progress text. fileIndex is the value written to the download
		/// dialog's progress bar.
		/// </summary>
		private sealed class DownloadProgressState
		{
			public ucDriverUpdater owner;

			public int fileIndex;

			public DownloadProgressState()
			{
				HSwG.mSjp();
			}

			static DownloadProgressState()
			{
				kSXC.BSXE();
			}
		}
		#endregion PSqH

		#region DownloadProgressStatus
		private sealed class DownloadProgressStatus
		{
			public string message;

			public DownloadProgressState state;

			public DownloadProgressStatus()
			{
				HSwG.mSjp();
			}

			static DownloadProgressStatus()
			{
				kSXC.BSXE();
			}

			/// <summary>
			/// The label is always updated. The dialog's status text and progress bar change only
			/// while a download dialog exists, and fileIndex is written directly to the bar's
			/// Value.
			/// </summary>
			internal void ShowDownloadProgress()
			{
				this.state.owner.label3.Text = this.message;
				bool dialogOpen = this.state.owner.E6ur != null;
				if (dialogOpen)
				{
					this.state.owner.E6ur.txtUpdateStatus.Text = this.message;
					this.state.owner.E6ur.progressbar.Value = this.state.fileIndex;
				}
			}
		}
		#endregion DownloadProgressStatus

		private sealed partial class ScanProgressState
		{
			public ucDriverUpdater owner;

			public int itemPosition;

			public int totalItems;

			public int progressValue;

			public ScanProgressState()
			{
				HSwG.mSjp();
			}

			internal void ShowScanningDrivers()
			{
				this.owner.label3.Text = "Scanning drivers ... ";
			}

			internal void ShowGettingUpdates()
			{
				this.owner.label3.Text = "Getting driver updates ... ";
			}

			internal void ShowScanCompleted()
			{
				// The shared count is taken from updateCount before setDUCount refreshes the main window.
				pqVB.QqW7 = this.owner.updateCount;
				MainWindow.h6CL.setDUCount();
				this.owner.label3.Text = "Scan completed";
				this.owner.ScanHeader.Visibility = Visibility.Visible;
				this.owner.ScanningPanel.Visibility = Visibility.Collapsed;
			}
		}
	}

}
