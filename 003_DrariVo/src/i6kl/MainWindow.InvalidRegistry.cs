using System;
using System.Text;
using System.Threading;
using System.Windows;
using Microsoft.Win32;

namespace i6kl
{
	// The invalid registry (tab TbInvalidRegistry, screen RegistryCleanerScreen.RegistryCleaner): scan, stop and clean
	// through the native registry engine RCPDLL.dll (RegistryCleanerInterop.RcpNativeMethods), as the other version's window drives
	// it (StartRCPScan, StartRCPClean and the engine's two callbacks). Without the engine its call
	// throws; the error is logged and the scan or clean ends there.
	public partial class MainWindow
	{
		internal RegistryCleanerScreen.RegistryCleaner ucInvalidRegistry;

		// The invalid entries the last scan found: one for each record the engine hands over.
		internal static long RCPFoundCount;

		// Set by Stop; the engine's next progress report asks it to stop (entry #2).
		internal static bool RCPStopRequested;

		private bool rcpEnableDisable;

		// Set when Fix All runs the clean (no message), whose end reports to the scan state.
		private bool rcpFixAll;

		// Kept in fields while the engine may call them, so that the collector leaves them alone.
		private RegistryCleanerInterop.RcpNativeMethods.ScanUpdateHandler rcpScanUpdate;
		private RegistryCleanerInterop.RcpNativeMethods.ScanResultHandler rcpScanResult;

		// CategoryDetailsBtnRCP: the screen with its buttons, the number of areas the settings check
		// and the last scan's result.
		private RegistryCleanerScreen.RegistryCleaner LoadInvalidRegistryView()
		{
			try
			{
				if (ucInvalidRegistry == null)
				{
					ucInvalidRegistry = new RegistryCleanerScreen.RegistryCleaner();
				}
				// Removed before added, so that a revisit attaches each handler once.
				ucInvalidRegistry.RCPRescanBtn.Click -= RCPRescanBtn_Click;
				ucInvalidRegistry.RCPRescanBtn.Click += RCPRescanBtn_Click;
				ucInvalidRegistry.RCPCleanBtn.Click -= RCPCleanBtn_Click;
				ucInvalidRegistry.RCPCleanBtn.Click += RCPCleanBtn_Click;
				ucInvalidRegistry.RCPStopBtn.Click -= RCPStopBtn_Click;
				ucInvalidRegistry.RCPStopBtn.Click += RCPStopBtn_Click;
				new CleanerStore.SystemCleanerStore().GetCustomeSettingRegisterScanArea();
				int areas = cqVA.pqVB.SelectedRegistryScanAreas.Count;
				ucInvalidRegistry.tbCategoriesScanned.Text = vqdk.IqdW.LoadString(areas <= 1 ? "IDS_STR_CATEGORY_SCANNED_1" : "IDS_STR_CATEGORY_SCANNED") + " ";
				ucInvalidRegistry.tbRCPCategories.Text = Convert.ToString(areas);
				ShowRCPResult();
			}
			catch (Exception ex)
			{
				U62d.wV9("CategoryDetailsBtnRCP_Click() ", ex.Message);
			}
			return ucInvalidRegistry;
		}

		// The screen and the tab's count as the scan left them: Stop while it runs, Rescan after,
		// Clean with something found.
		private void ShowRCPResult()
		{
			bool scanning = T6j9 == APCAction.RCPScan;
			TbInvalidRegistry.Tag = RCPFoundCount == 0 ? null : (object)RCPFoundCount;
			if (ucInvalidRegistry == null)
			{
				return;
			}
			ucInvalidRegistry.RCPStopBtn.Visibility = scanning ? Visibility.Visible : Visibility.Collapsed;
			ucInvalidRegistry.RCPRescanBtn.Visibility = scanning ? Visibility.Collapsed : Visibility.Visible;
			ucInvalidRegistry.RCPCleanBtn.IsEnabled = !scanning && RCPFoundCount > 0;
			ucInvalidRegistry.txtInvalidRegEntries.Text = string.Format(vqdk.IqdW.LoadString(RCPFoundCount == 1 ? "IDS_MSG_RESULT_REPAIR_ITEM" : "IDS_MSG_RESULT_REPAIR_ITEMS"), RCPFoundCount);
			ucInvalidRegistry.txtNoItemfound.Text = vqdk.IqdW.LoadString("IDS_MSG_RESULT_REPAIR_NO_ITEM_FOUND");
			ucInvalidRegistry.txtNoItemfound.Visibility = !scanning && RCPFoundCount == 0 ? Visibility.Visible : Visibility.Collapsed;
			if (scanning)
			{
				ucInvalidRegistry.ScanLoadingVisibility();
			}
			else
			{
				ucInvalidRegistry.ScanLoadingVisibilityClose();
			}
		}

		private void RCPRescanBtn_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				RescanModules((int)eTab.TbInvalidRegistry);
			}
			catch (Exception ex)
			{
				U62d.wV9("RCPRescanBtn_Click()", ex.Message);
			}
		}

		private void RCPCleanBtn_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				if (D6XU())
				{
					StartRCPClean(true, true);
				}
				else
				{
					G6Bo(RCPFoundCount, "UpgradeNowInvalidRegistryNag");
				}
			}
			catch (Exception ex)
			{
				U62d.wV9("RCPCleanBtn_Click()", ex.Message);
			}
		}

		// GetRcpCategoryFlags: the areas the settings check, one bit each, as the engine takes them.
		private int GetRcpCategoryFlags()
		{
			int flags = 0;
			new CleanerStore.SystemCleanerStore().GetCustomeSettingRegisterScanArea();
			foreach (RegistryCleanerCodes.RcpTypes.RCP_CATEGORIES area in cqVA.pqVB.SelectedRegistryScanAreas)
			{
				flags |= (int)area;
			}
			return flags;
		}

		public void StartRCPScan()
		{
			try
			{
				scanTypeArea = ScanTypeArea.RCP;
				RCPFoundCount = 0;
				RCPStopRequested = false;
				int areas = GetRcpCategoryFlags();
				T6j9 = APCAction.RCPScan;
				ShowRCPResult();
				rcpScanUpdate = new RegistryCleanerInterop.RcpNativeMethods.ScanUpdateHandler(RCPScanUpdate);
				rcpScanResult = new RegistryCleanerInterop.RcpNativeMethods.ScanResultHandler(RCPScanResult);
				Thread scanThread = new Thread(delegate ()
				{
					try
					{
						RegistryCleanerInterop.RcpNativeMethods.StartRCPScan(new StringBuilder(cqVA.pqVB.GqUe()), new StringBuilder(new wCA.pCB().GetDataPath()), areas, 0, rcpScanUpdate, rcpScanResult);
					}
					catch (Exception ex)
					{
						U62d.wV9("StartRCPScan()", ex.Message);
						W6XH(() => RCPScanEnded(true));
					}
				});
				scanThread.Name = "StartRCPScan";
				scanThread.IsBackground = true;
				scanThread.Start();
			}
			catch (Exception ex)
			{
				U62d.wV9("StartRCPScan()", ex.Message);
			}
		}

		// With nothing found it only counts as done. From the tab (bShowMsg) it asks first and backs the
		// registry up (createRestorePointAndTakeRegistryBackup); Fix All has done both before. bEnableDisable keeps the tabs off meanwhile.
		public void StartRCPClean(bool bShowMsg = true, bool bEnableDisable = true)
		{
			try
			{
				if (RCPFoundCount <= 0)
				{
					X62q.N6c4(X62q.h6cg() + 1);
					return;
				}
				if (bShowMsg && !Y6GT(vqdk.IqdW.LoadString("IDS_MSG_SURE_TO_CLEAN_RB")))
				{
					return;
				}
				if (ucInvalidRegistry != null)
				{
					ucInvalidRegistry.RCPCleanBtn.IsEnabled = false;
				}
				rcpEnableDisable = bEnableDisable;
				rcpFixAll = !bShowMsg;
				if (bEnableDisable)
				{
					bEnableDisableTabs(false);
				}
				Q6w1(true, eFixAllModule.InvalidRegistry);
				RCPStopRequested = false;
				int areas = GetRcpCategoryFlags();
				rcpScanUpdate = new RegistryCleanerInterop.RcpNativeMethods.ScanUpdateHandler(RCPScanUpdate);
				Thread cleanThread = new Thread(delegate ()
				{
					if (bShowMsg)
					{
						createRestorePointAndTakeRegistryBackup();
					}
					try
					{
						RegistryCleanerInterop.RcpNativeMethods.uQpL(new StringBuilder(cqVA.pqVB.GqUe()), new StringBuilder(new wCA.pCB().GetDataPath()), areas, rcpScanUpdate);
					}
					catch (Exception ex)
					{
						U62d.wV9("StartRCPClean()", ex.Message);
						W6XH(() => RCPCleanEnded(false));
					}
				});
				cleanThread.Name = "StartRCPClean";
				cleanThread.IsBackground = true;
				cleanThread.Start();
			}
			catch (Exception ex)
			{
				U62d.wV9("StartRCPClean()", ex.Message);
			}
		}

		// The engine's progress (RegistryCleanerCodes.RcpTypes.CURRENT_ACTION_GOING_ON), on the engine's thread.
		private int RCPScanUpdate(int callbackType, int count, IntPtr fileNamePtr, int reserved)
		{
			try
			{
				if (RCPStopRequested)
				{
					RCPStopRequested = false;
					RegistryCleanerInterop.RcpNativeMethods.bQph();
				}
				switch ((RegistryCleanerCodes.RcpTypes.CURRENT_ACTION_GOING_ON)callbackType)
				{
					case RegistryCleanerCodes.RcpTypes.CURRENT_ACTION_GOING_ON.ACTION_SCAN_STOPPED:
						W6XH(() => RCPScanEnded(true));
						break;
					case RegistryCleanerCodes.RcpTypes.CURRENT_ACTION_GOING_ON.ACTION_SCAN_COMPLETED:
						W6XH(() => RCPScanEnded(false));
						break;
					case RegistryCleanerCodes.RcpTypes.CURRENT_ACTION_GOING_ON.ACTION_CLEANING_STOPPED:
						W6XH(() => RCPCleanEnded(false));
						break;
					case RegistryCleanerCodes.RcpTypes.CURRENT_ACTION_GOING_ON.ACTION_CLEANING_COMPLETED:
						W6XH(() => RCPCleanEnded(true));
						break;
				}
			}
			catch (Exception ex)
			{
				U62d.wV9("ScanUpdateCallBack()", ex.Message);
			}
			return 0;
		}

		// One record the scan found.
		private int RCPScanResult(int iScannedItemsTillNow, int iCurrentUpdateIndex, int iTotalUpdatesFoundTillNow, IntPtr ptr)
		{
			RCPFoundCount++;
			return 0;
		}

		// The scan's end: its status kept ("1" stopped, "0" done); a stopped scan leaves no results.
		private void RCPScanEnded(bool stopped)
		{
			try
			{
				T6j9 = APCAction.RCPScanComplete;
				if (stopped)
				{
					RCPFoundCount = 0;
				}
				s6WG.E6Ww.P6WT("RCPScanStatus", stopped ? "1" : "0", RegistryValueKind.String);
				ShowRCPResult();
			}
			catch (Exception ex)
			{
				U62d.wV9("RCPScanEnded()", ex.Message);
			}
		}

		// The clean's end: what was cleaned is gone; Fix All counts the area as done.
		private void RCPCleanEnded(bool cleaned)
		{
			try
			{
				if (cleaned)
				{
					RCPFoundCount = 0;
				}
				X62q.N6c4(X62q.h6cg() + 1);
				if (rcpFixAll)
				{
					enableDisableTabs(true, true);
				}
				ShowRCPResult();
				HideScanningPanel(true, eFixAllModule.InvalidRegistry);
				if (rcpEnableDisable)
				{
					bEnableDisableTabs(true);
				}
			}
			catch (Exception ex)
			{
				U62d.wV9("RCPCleanEnded()", ex.Message);
			}
		}
	}
}
