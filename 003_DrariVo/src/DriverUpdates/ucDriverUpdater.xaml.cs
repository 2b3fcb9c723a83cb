/*
 * Runs driver backups through the native DriverUpdaterSdk.DriverSdk.BackupDrivers call, fills the
 * summary window once an operation ends, opens the purchase nag and the update-all progress
 * dialog, starts updating every driver, and puts the view into its scanning state. A backup loads
 * driver records from ScannedDriversFile, keeps either the selected ones or all of them, copies
 * them to unmanaged memory and passes the pointer with its count to the SDK. Before that call it
 * starts the q6tl counter with the same count. m6uV later reads that counter's totals (vqhS) and
 * completed count (NqhL) to build the summary. Temp folders are cleared both before and after each
 * SDK call. The nested aS9q class holds per-driver display data, and its selection flag decides
 * what BackupSelectedDrivers includes.
 */
using FontAwesome.WPF;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DriverUpdates
{
	public partial class ucDriverUpdater : UserControl
	{
		/// <summary>
		/// Backs up only the drivers flagged in cqVA.pqVB.pqWC, matching them by driverName against
		/// records in the scanned drivers file; the operation flag is set on entry and cleared in
		/// finally on every path.
		/// </summary>
		private void BackupSelectedDrivers()
		{
			try
			{
				// Set before any other work, so the flag is raised for the whole operation; the
				// finally block below is its only reset.
				s6WG.E6Ww.SetOperationGoing(true);
				// The path from C6uB is used twice: as a directory to clear and as a buffer
				// argument to BackupDrivers, so the same folder is emptied before and after the
				// SDK call.
				StringBuilder stringBuilder = this.C6uB();
				// Both temp folders are cleared before the SDK runs; the same two calls repeat
				// after it returns.
				this.ClearTempDirectory(stringBuilder.ToString());
				this.ClearTempDirectory(ucDriverUpdater.SdkTempFolder);
				aWw.IWs[] array2 = null;
				// Two builders come from BackupPath: this one and a fresh one made inline in the
				// call, so the SDK receives two distinct buffers for those arguments.
				StringBuilder backupPath = new StringBuilder(cqVA.pqVB.BackupPath);
				// Empty builder passed as the ninth SDK argument.
				StringBuilder stringBuilder2 = new StringBuilder("");
				List<string> list = new List<string>();
				// Only drivers whose IsSelectedForBackup() is true get their name collected here. An empty list
				// leads to a zero-length array being passed on with a length of 0.
				foreach (aS9q current in cqVA.pqVB.pqWC)
				{
					if (current.IsSelectedForBackup())
					{
						list.Add(current.driverName);
					}
				}
				aWw.IWs[] array = null;
				// The driver records are loaded from the file at F6tU.h6tV.ScannedDriversFile into array. If
				// array is still null after this, the inner loop throws, and the catch below logs
				// the error.
				bool flag2 = ListFiles.ListFileStore.Load<aWw.IWs[]>(ref array, F6tU.h6tV.ScannedDriversFile);
				// The counter starts at the number of selected names, not the file's record count,
				// so the summary totals reflect the selection.
				F6tU.h6tV.q6tl.Start(list.Count);
				// One slot per selected name; a slot whose name has no match in the file keeps its
				// default value.
				array2 = new aWw.IWs[list.Count];
				int i = 0;
				// Linear search per selected name; the first record with an equal driverName wins
				// if names repeat. Example: selected ["A","C"], file [A,B,C] gives array2 = [A,C],
				// in selection order.
				while (i < list.Count)
				{
					aWw.IWs[] array3 = array;
					int j = 0;
					while (j < array3.Length)
					{
						aWw.IWs driverRecord = array3[j];
						if (list[i] == driverRecord.driverName)
						{
							array2[i] = driverRecord;
							break;
						}
						j++;
					}
					i++;
				}
				// The matched records are copied to unmanaged memory, and the pointer goes to the
				// SDK together with array2.Length as the element count.
				IntPtr ptr = NativeMarshalling.StructArrayMarshaller.CopyToUnmanaged<aWw.IWs>(ref array2);
				// Progress reports during the backup come back through this.progressCallback,
				// wrapped in the SDK's ProgressCallback delegate.
				int num = DriverUpdaterSdk.DriverSdk.BackupDrivers(new DriverUpdaterSdk.DriverSdk.ProgressCallback(this.progressCallback), this.e6uo, this.G6uP, new StringBuilder(F6tU.h6tV.DriversFolder), new StringBuilder(cqVA.pqVB.BackupPath), stringBuilder, this.j6uJ, backupPath, stringBuilder2, ptr, array2.Length);
				// Runs only after BackupDrivers returns; an exception anywhere above skips it and
				// the cleanup below.
				this.ProgressCompleted(false);
				this.ClearTempDirectory(stringBuilder.ToString());
				this.ClearTempDirectory(ucDriverUpdater.SdkTempFolder);
			}
			catch (Exception ex)
			{
				// Failures are only logged with this label; nothing is shown to the user from
				// here.
				i6kl.MainWindow.h6CL.U62d.cV6("btnBackupSelected_Click - Inner - " + ex.Message);
			}
			finally
			{
				// Clears the flag whether the backup finished or threw.
				s6WG.E6Ww.SetOperationGoing(false);
			}
		}

		/// <summary>
		/// Backs up every driver record loaded from F6tU.h6tV.ScannedDriversFile, with no selection filter.
		/// Unlike BackupSelectedDrivers, it only clears the SetOperationGoing flag at the end and never sets it.
		/// </summary>
		private void BackupAllDrivers()
		{
			try
			{
				StringBuilder stringBuilder = this.C6uB();
				this.ClearTempDirectory(stringBuilder.ToString());
				this.ClearTempDirectory(ucDriverUpdater.SdkTempFolder);
				StringBuilder backupPath = new StringBuilder(cqVA.pqVB.BackupPath);
				StringBuilder stringBuilder2 = new StringBuilder("");
				aWw.IWs[] array = null;
				// Loads the full record array; no selection filter is applied before marshalling.
				bool flag = ListFiles.ListFileStore.Load<aWw.IWs[]>(ref array, F6tU.h6tV.ScannedDriversFile);
				// The counter total is the full file length. Example: 12 records gives a total of
				// 12. If the load leaves array null, reading Length throws and the catch logs it.
				F6tU.h6tV.q6tl.Start(array.Length);
				// The whole loaded array goes to unmanaged memory, and its Length is passed as the
				// count.
				IntPtr ptr = NativeMarshalling.StructArrayMarshaller.CopyToUnmanaged<aWw.IWs>(ref array);
				int num = DriverUpdaterSdk.DriverSdk.BackupDrivers(new DriverUpdaterSdk.DriverSdk.ProgressCallback(this.progressCallback), this.e6uo, this.G6uP, new StringBuilder(F6tU.h6tV.DriversFolder), new StringBuilder(cqVA.pqVB.BackupPath), stringBuilder, this.j6uJ, backupPath, stringBuilder2, ptr, array.Length);
				// Same post-call sequence as the selected backup: completion handling, then both
				// temp folders cleared.
				this.ProgressCompleted(false);
				this.ClearTempDirectory(stringBuilder.ToString());
				this.ClearTempDirectory(ucDriverUpdater.SdkTempFolder);
			}
			catch (Exception ex)
			{
				i6kl.MainWindow.h6CL.U62d.cV6("btnBackupAll_Click (Inner) - " + ex.Message);
			}
			finally
			{
				s6WG.E6Ww.SetOperationGoing(false);
			}
		}

		/// <summary>
		/// Fills the summary window P6u1 from the q6tl counters after a backup or restore: vqhS
		/// serves as both total and selected count, NqhL as completed. Does nothing when P6u1 is
		/// null.
		/// </summary>
		private void m6uV()
		{
			try
			{
				bool flag = this.P6u1 != null;
				if (flag)
				{
					this.P6u1.lblTotalDriverCount.Text = this.D6JA(F6tU.h6tV.q6tl.vqhS());
					this.P6u1.lblTotalDriverBackupCompletedCount.Text = this.D6JA(F6tU.h6tV.q6tl.NqhL());
					this.P6u1.lblTotalDriverSelectedCount.Text = this.D6JA(F6tU.h6tV.q6tl.vqhS());
					// Failed count is the difference. Example: vqhS 10, NqhL 7 gives 3.
					int num = F6tU.h6tV.q6tl.vqhS() - F6tU.h6tV.q6tl.NqhL();
					// Only a positive failure count switches the header icon and turns the failed
					// labels amber; at zero they keep their existing look.
					bool flag2 = num > 0;
					if (flag2)
					{
						this.P6u1.imgHeader.Source = new BitmapImage(new Uri("..\\Resources\\Latest\\backup-restore-info-icon.png", UriKind.Relative));
						this.P6u1.txtFailedCount.Foreground = (Brush)new BrushConverter().ConvertFrom("#ffc223");
						this.P6u1.lblTotalDriverFailedCount.Foreground = (Brush)new BrushConverter().ConvertFrom("#ffc223");
					}
					this.P6u1.lblTotalDriverFailedCount.Text = this.D6JA(num);
					this.P6u1.bdTitle.Visibility = Visibility.Visible;
					this.P6u1.grdSuccess.Visibility = Visibility.Visible;
					this.P6u1.grdUpdating.Visibility = Visibility.Collapsed;
					this.P6u1.stkpnlRestore.Visibility = Visibility.Collapsed;
					this.P6u1.txtTotalDrivers.Text = vqdk.IqdW.LoadString("IDS_DU_TOTAL_DRIVERS");
					this.P6u1.CloseICon.Visibility = Visibility.Visible;
					this.P6u1.bdSuccessTable.Margin = new Thickness(0.0, 30.0, 0.0, 30.0);
					// When D6XU() is false the window gets the taller layout with the recommended
					// panel; otherwise that panel is collapsed and the sizes set above stay.
					bool flag3 = !i6kl.MainWindow.D6XU();
					if (flag3)
					{
						this.P6u1.Height = 524.0;
						this.P6u1.rdRecomm.Height = new GridLength(97.0);
						this.P6u1.RDCommon.Height = new GridLength(300.0);
						this.P6u1.RDRestore.Height = new GridLength(0.0);
						this.P6u1.bdRecommended.Visibility = Visibility.Visible;
						this.P6u1.bdSuccessTable.Margin = new Thickness(0.0, 0.0, 0.0, 0.0);
						this.P6u1.imgSuccess.Margin = new Thickness(60.0, 0.0, 0.0, 0.0);
					}
					else
					{
						this.P6u1.bdRecommended.Visibility = Visibility.Collapsed;
					}
					// W6Wy() picks the restore texts; otherwise l6Wh() picks the backup texts. If
					// neither is true, the status labels keep whatever they held before.
					bool flag4 = s6WG.E6Ww.W6Wy();
					if (flag4)
					{
						this.P6u1.lblBackupStatus.Text = vqdk.IqdW.LoadString("IDS_DU_RESTORE_PROCESS_COMPLETED");
						this.P6u1.txtDriverSelected.Text = vqdk.IqdW.LoadString("IDS_DU_TOTAL_DRIVER_SELECTED_RESTORE");
						this.P6u1.txtBackupCompleted.Text = vqdk.IqdW.LoadString("IDS_DU_TOTAL_DRIVER_COMPLETED_RESTORE");
						this.P6u1.txtFailedCount.Text = vqdk.IqdW.LoadString("IDS_DU_TOTAL_DRIVER_FAILED_RESTORE");
						this.P6u1.RDCommon.Height = new GridLength(217.0);
						this.P6u1.RDRestore.Height = new GridLength(90.0);
						this.P6u1.rdSuccessTotalDriver.Height = new GridLength(0.0);
						this.P6u1.bdSuccessTable.Height = 141.0;
						// The restore panel appears, and t6lk runs, only when at least one driver
						// completed.
						bool flag5 = F6tU.h6tV.q6tl.NqhL() > 0;
						if (flag5)
						{
							this.P6u1.stkpnlRestore.Visibility = Visibility.Visible;
							this.P6u1.t6lk();
						}
						else
						{
							this.P6u1.stkpnlRestore.Visibility = Visibility.Collapsed;
						}
						// Any mismatch counts as failure, even one driver. Example: 7 of 10
						// replaces the completed text with the failed text and image.
						bool flag6 = F6tU.h6tV.q6tl.NqhL() != F6tU.h6tV.q6tl.vqhS();
						if (flag6)
						{
							this.P6u1.lblBackupStatus.Text = vqdk.IqdW.LoadString("IDS_DU_RESTORE_PROCESS_FAILED");
							this.P6u1.imgSuccess.Source = new BitmapImage(new Uri("..\\Resources\\Latest\\backup-restore-failed.png", UriKind.Relative));
						}
					}
					else
					{
						bool flag7 = s6WG.E6Ww.l6Wh();
						if (flag7)
						{
							bool flag8 = i6kl.MainWindow.D6XU();
							if (flag8)
							{
								// Extra bottom margin only when D6XU() is true.
								this.P6u1.grdSuccess.Margin = new Thickness(0.0, 0.0, 0.0, 100.0);
							}
							this.P6u1.lblBackupStatus.Text = vqdk.IqdW.LoadString("IDS_DU_BACKUP_PROCESS_COMPLETED");
							this.P6u1.txtDriverSelected.Text = vqdk.IqdW.LoadString("IDS_DU_TOTAL_DRIVER_SELECTED_BACKUP");
							this.P6u1.txtBackupCompleted.Text = vqdk.IqdW.LoadString("IDS_DU_TOTAL_DRIVER_COMPLETED_BACKUP");
							this.P6u1.txtFailedCount.Text = vqdk.IqdW.LoadString("IDS_DU_TOTAL_DRIVER_FAILED_BACKUP");
							this.P6u1.imgSuccess.Margin = new Thickness(60.0, 20.0, 0.0, 20.0);
							// Same rule as for restore: completed not equal to total switches to
							// the failed status and image.
							bool flag9 = F6tU.h6tV.q6tl.NqhL() != F6tU.h6tV.q6tl.vqhS();
							if (flag9)
							{
								this.P6u1.lblBackupStatus.Text = vqdk.IqdW.LoadString("IDS_DU_BACKUP_PROCESS_FAILED");
								this.P6u1.imgSuccess.Source = new BitmapImage(new Uri("..\\Resources\\Latest\\backup-restore-failed.png", UriKind.Relative));
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Errors here go to k6tA, not the U62d logger used by the backups.
				F6tU.h6tV.k6tA.wV9("ProgressCompleted : While update UI after operation complete.", ex.Message);
			}
		}

		/// <summary>
		/// Builds a new nag window on every call, sets its texts from the driver count QqW7, and
		/// shows it modally over the main window.
		/// </summary>
		private void a6uU()
		{
			this.j6u7 = new f6ll.H6lv();
			this.j6u7.txtHeader.Text = vqdk.IqdW.LoadString("IDS_DU_PURCHASE_NAG_FIX_IT_ALL");
			// Exactly 1 uses the singular string; 0 or more than 1 use the plural one. Both
			// receive the count as format argument.
			bool flag = cqVA.pqVB.QqW7 == 1;
			if (flag)
			{
				this.j6u7.TxtAppHeading.Text = string.Format(vqdk.IqdW.LoadString("IDS_DRIVER_FOUND"), cqVA.pqVB.QqW7);
			}
			else
			{
				this.j6u7.TxtAppHeading.Text = string.Format(vqdk.IqdW.LoadString("IDS_DRIVERS_FOUND"), cqVA.pqVB.QqW7);
			}
			this.j6u7.btnQuitNow.Visibility = Visibility.Collapsed;
			this.j6u7.Activate();
			// Detaching before attaching keeps at most one O6Tw subscription on the button.
			this.j6u7.btnRegisterNowNag.Click -= new RoutedEventHandler(i6kl.MainWindow.h6CL.O6Tw);
			this.j6u7.btnRegisterNowNag.Click += new RoutedEventHandler(i6kl.MainWindow.h6CL.O6Tw);
			this.j6u7.Owner = i6kl.MainWindow.h6CL;
			i6kl.MainWindow.h6CL.g6BJ(this.j6u7.MainGrid);
			i6kl.MainWindow.h6CL.r6XI(i6kl.MainWindow.h6CL);
			// E62n is set before ShowDialog, so it already holds this value while the nag is open.
			i6kl.MainWindow.E62n = "UpgradeNowDriverUpdaterNag";
			// Blocks until the nag window closes.
			this.j6u7.ShowDialog();
		}

		/// <summary>
		/// Builds two parallel arrays from p6ue: each key indexes K6ux for the first, each value
		/// fills the second. Example: p6ue {3:X, 7:Y} gives [K6ux[3], K6ux[7]] and [X, Y].
		/// </summary>
		private void W6uD()
		{
			aWw.IWs[] array = new aWw.IWs[this.p6ue.Count];
			aWw.IWs[] array2 = new aWw.IWs[this.p6ue.Count];
			for (int i = 0; i < this.p6ue.Count; i++)
			{
				// ElementAt walks the sequence from the start on each call, so this loop is
				// quadratic in p6ue.Count.
				KeyValuePair<int, aWw.IWs> keyValuePair = this.p6ue.ElementAt(i);
				array[i] = this.K6ux[keyValuePair.Key];
				array2[i] = keyValuePair.Value;
			}
			// Raised before UpdateDrivers and not reset in this method.
			cqVA.pqVB.IsUpdatingAllDrivers = true;
			// -1 and UPDATE_FLAG_ALL are passed as given; the returned value is captured by the
			// delegate below.
			int result = this.UpdateDrivers(array, array2, -1, DriverUpdaterSdk.DriverSdk.UPDATE_FLAGS.UPDATE_FLAG_ALL, null);
			try
			{
				// The result is shown through UpdateAllResult (the list, the header and the update flag); its
				// exceptions are caught and logged inside the delegate, so they never reach the
				// outer catch.
				i6kl.MainWindow.W6XH(delegate
				{
					try
					{
						new UpdateAllResult { result = result, owner = this }.ShowResult();
					}
					catch (Exception ex)
					{
						i6kl.MainWindow.h6CL.U62d.cV6("btnUpdateAll_Click_New - " + ex.Message);
					}
				});
				// SaveOutdatedDriverList() runs after W6XH returns. Whether the update has finished by then depends
				// on W6XH.
				this.SaveOutdatedDriverList();
			}
			catch (Exception ex)
			{
				i6kl.MainWindow.h6CL.U62d.cV6("btnUpdateAll_Click_New | " + ex.Message);
			}
			array = null;
			array2 = null;
		}

		/// <summary>
		/// Creates a fresh DriverDownload window in its "updating all drivers" state and shows it
		/// modally, owned by the main window.
		/// </summary>
		private void h6ut()
		{
			this.E6ur = new DriverDownloadWindow.DriverDownload();
			// Set before the window is shown, so it applies for the window's whole lifetime.
			this.E6ur.CancelUpdaterOnClose = true;
			this.E6ur.Activate();
			this.E6ur.txtDriverName.Text = vqdk.IqdW.LoadString("IDS_DU_DRIVER_UPDATING_ALL_DRIVERS");
			this.E6ur.txtDriverName1.Text = vqdk.IqdW.LoadString("IDS_DU_DRIVER_UPDATING_ALL_DRIVERS");
			this.E6ur.txtUpdateStatus.Text = vqdk.IqdW.LoadString("IDS_DU_DRIVER_UPDATE_STARTED");
			// Success grid hidden, cancel button and updating grid shown: the dialog opens in its
			// in-progress state.
			this.E6ur.grdSuccess.Visibility = Visibility.Collapsed;
			this.E6ur.btnCancel.Visibility = Visibility.Visible;
			this.E6ur.grdUpdating.Visibility = Visibility.Visible;
			// Owner is set and g6BJ/r6XI run on the main window before ShowDialog, which blocks
			// until the window closes.
			this.E6ur.Owner = i6kl.MainWindow.h6CL;
			i6kl.MainWindow.h6CL.g6BJ(this.E6ur.MainGrid);
			i6kl.MainWindow.h6CL.r6XI(i6kl.MainWindow.h6CL);
			this.E6ur.ShowDialog();
		}

		/// <summary>
		/// Switches the control into its scanning layout: sets the header text, chooses between the
		/// stop and rescan buttons, disables the action buttons and shows the scanning panel and
		/// GIF.
		/// </summary>
		private void ShowScanningState()
		{
			this.ScanProgressDesc.Text = vqdk.IqdW.LoadString("IDS_HEADER_SCANNING");
			if (!cqVA.pqVB.Iqts)
			{
				this.DUStopScanBtn.Visibility = Visibility.Visible;
				this.DURescanBtn.Visibility = Visibility.Collapsed;
			}
			else
			{
				this.DURescanBtn.Visibility = Visibility.Visible;
			}
			// Must come before the three lines below, because those turn off specific buttons
			// afterwards and so must win over the general enabling.
			this.EnableDisableControls(true);
			this.CleanNow.IsEnabled = false;
			this.btnCleanNowUpper.IsEnabled = false;
			this.DURescanBtn.IsEnabled = false;
			this.ScanHeader.Visibility = Visibility.Collapsed;
			this.ScanningPanel.Visibility = Visibility.Visible;
			this.ShowHideScanNotStartedControls(true);
			// driverScanItem is created on demand so the next line never dereferences null.
			if (i6kl.MainWindow.h6CL.driverScanItem == null)
			{
				i6kl.MainWindow.h6CL.driverScanItem = new ScanItemViews.ucScanItems();
			}
			i6kl.MainWindow.h6CL.driverScanItem.ScanningGif.Visibility = Visibility.Visible;
			this.ShowHideScanningInProgressControls(true);
			// Fixed footer column width for the scanning layout.
			i6kl.MainWindow.h6CL.driverUpdater.cdFooter.Width = new GridLength(450.0);
		}

		public partial class aS9q
		{
			/// <summary>
			/// Backing fields for the members below. Each accessor only reads or writes its field,
			/// with no checks and no events.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private ImageSource _imageSource;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private ImageSource _imageSourceOutDated;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private ImageSource _imageSourceUpdated;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _driverName;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _dtInstalled;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _updateInfo;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _strOutdated;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _installedVersion;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _availableVersion;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private int _scanIndex;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _manualFix;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _viewDetails;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _category;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private int _categoryIndex;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _provider;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _strUpdated;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private bool _bManualFix;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private bool _selectedForBackup;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _sExlusion;

			public ImageSource imageSource
			{
				[CompilerGenerated]
				get
				{
					return this._imageSource;
				}
				[CompilerGenerated]
				set
				{
					this._imageSource = value;
				}
			}

			public ImageSource imageSourceOutDated
			{
				[CompilerGenerated]
				get
				{
					return this._imageSourceOutDated;
				}
				[CompilerGenerated]
				set
				{
					this._imageSourceOutDated = value;
				}
			}

			public ImageSource imageSourceUpdated
			{
				[CompilerGenerated]
				get
				{
					return this._imageSourceUpdated;
				}
				[CompilerGenerated]
				set
				{
					this._imageSourceUpdated = value;
				}
			}

			public string driverName
			{
				[CompilerGenerated]
				get
				{
					return this._driverName;
				}
				[CompilerGenerated]
				set
				{
					this._driverName = value;
				}
			}

			public string dtInstalled
			{
				[CompilerGenerated]
				get
				{
					return this._dtInstalled;
				}
				[CompilerGenerated]
				set
				{
					this._dtInstalled = value;
				}
			}

			/// <summary>
			/// Values exposed as Get/Set method pairs cannot be used as WPF binding paths; only the
			/// properties in this class can.
			/// </summary>
			[CompilerGenerated]
			public string GetUpdateInfo()
			{
				return this._updateInfo;
			}

			[CompilerGenerated]
			public void SetUpdateInfo(string value)
			{
				this._updateInfo = value;
			}

			public string strOutdated
			{
				[CompilerGenerated]
				get
				{
					return this._strOutdated;
				}
				[CompilerGenerated]
				set
				{
					this._strOutdated = value;
				}
			}

			[CompilerGenerated]
			public string vS9k()
			{
				return this._installedVersion;
			}

			[CompilerGenerated]
			public void SetInstalledVersion(string value)
			{
				this._installedVersion = value;
			}

			[CompilerGenerated]
			public string GetAvailableVersion()
			{
				return this._availableVersion;
			}

			[CompilerGenerated]
			public void SetAvailableVersion(string value)
			{
				this._availableVersion = value;
			}

			/// <summary>
			/// Returns the stored _scanIndex unchanged; SetScanIndex is its only writer shown here.
			/// </summary>
			[CompilerGenerated]
			public int wS9B()
			{
				return this._scanIndex;
			}

			[CompilerGenerated]
			public void SetScanIndex(int value)
			{
				this._scanIndex = value;
			}

			public string ManualFix
			{
				[CompilerGenerated]
				get
				{
					return this._manualFix;
				}
				[CompilerGenerated]
				set
				{
					this._manualFix = value;
				}
			}

			public string ViewDetails
			{
				[CompilerGenerated]
				get
				{
					return this._viewDetails;
				}
				[CompilerGenerated]
				set
				{
					this._viewDetails = value;
				}
			}

			public string category
			{
				[CompilerGenerated]
				get
				{
					return this._category;
				}
				[CompilerGenerated]
				set
				{
					this._category = value;
				}
			}

			[CompilerGenerated]
			public int GetCategoryIndex()
			{
				return this._categoryIndex;
			}

			[CompilerGenerated]
			public void SetCategoryIndex(int value)
			{
				this._categoryIndex = value;
			}

			/// <summary>
			/// Returns the stored _provider; SetProvider below writes it.
			/// </summary>
			[CompilerGenerated]
			public string JS9J()
			{
				return this._provider;
			}

			[CompilerGenerated]
			public void SetProvider(string value)
			{
				this._provider = value;
			}

			public string strUpdated
			{
				[CompilerGenerated]
				get
				{
					return this._strUpdated;
				}
				[CompilerGenerated]
				set
				{
					this._strUpdated = value;
				}
			}

			public bool bManualFix
			{
				[CompilerGenerated]
				get
				{
					return this._bManualFix;
				}
				[CompilerGenerated]
				set
				{
					this._bManualFix = value;
				}
			}

			/// <summary>
			/// Returns the stored flag that BackupSelectedDrivers uses to decide whether this driver is included in
			/// a selected backup.
			/// </summary>
			[CompilerGenerated]
			public bool IsSelectedForBackup()
			{
				return this._selectedForBackup;
			}
		}
	}
}
