using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace i6kl
{
	// Methods of the main window that its handlers call and that stood nowhere in its pieces: written
	// from their callers, the pieces they use (the update and nag bodies of MainWindow.UiActions.cs) and the
	// same window of the program's other versions.
	public partial class MainWindow
	{
		// The log that Save_Logs_To_File wrote last, which ExportToLog hands to the user.
		private string savedLogPath;

		#region Update

		// oBgCheckForUpdate_DoWork (oBgCheckForUpdate: the window's load and the "check for update" links). A new
		// program is offered to the user (OfferAppUpdate); a new database is installed at once (oBgDatabaseUpdate_DoWork, oBgDatabaseUpdate_RunWorkerCompleted). The
		// "up to date" and "no internet" messages answer only a check the user asked for (argument true).
		private void oBgCheckForUpdate_DoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				bool askedByUser = e.Argument != null && Convert.ToBoolean(e.Argument);
				if (M6CC == null)
				{
					M6CC = new Updates.Updater();
				}
				M6CC.SetStop(false);
				switch (M6CC.CheckAllServers(false, true))
				{
					case pee.pex.eUpdateStatus.NewAppUpdateAvailable:
					case pee.pex.eUpdateStatus.NewAppUpDateOpenBrowser:
					case pee.pex.eUpdateStatus.IsRunningNewAppUpdateAvailable:
					case pee.pex.eUpdateStatus.IsRunningNewAppUpDateOpenBrowser:
						W6XH(new System.Action(OfferAppUpdate));
						break;
					case pee.pex.eUpdateStatus.NewUpdateAvailable:
						BackgroundWorker databaseUpdate = new BackgroundWorker();
						databaseUpdate.DoWork += oBgDatabaseUpdate_DoWork;
						databaseUpdate.RunWorkerCompleted += oBgDatabaseUpdate_RunWorkerCompleted;
						databaseUpdate.RunWorkerAsync();
						break;
					case pee.pex.eUpdateStatus.UptoDate:
						if (askedByUser)
						{
							W6XH(new System.Action(ShowDefinitionsUpToDate));
						}
						break;
					case pee.pex.eUpdateStatus.ConnectionError:
						if (askedByUser)
						{
							W6XH(new System.Action(ShowApplicationUpToDate));
						}
						break;
				}
			}
			catch (Exception ex)
			{
				U62d.wV9("oBgCheckForUpdate_DoWork()", ex.Message);
			}
		}

		// oBgCheckForUpdate_RunworkerCompleted's last step: the footer is refreshed.
		private void RefreshFooterOnUIThread()
		{
			W6XH(new System.Action(RefreshFooter));
		}

		// oBgUpdater_DoWork (oBgUpdater, once the user accepted the new program in OfferAppUpdate): the download is
		// recorded, and the updater installs what its check found.
		private void oBgUpdater_DoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				b6Bl(Nags.NagUpdateDownloading.ToString(), AppActions.Show.ToString(), true, true, "", "", "", "", "");
				Thread.Sleep(1000);
				M6CC.DownloadAndInstallUpdates();
			}
			catch (Exception ex)
			{
				U62d.wV9("oBgUpdater_DoWork()", ex.Message);
			}
		}

		// oBgUpdater_RunWorkerCompleted: the update dialog closes and the window comes back (FinishDatabaseUpdate).
		private void oBgUpdater_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				W6XH(new System.Action(FinishDatabaseUpdate));
			}
			catch (Exception ex)
			{
				U62d.wV9("oBgUpdater_RunWorkerCompleted()", ex.Message);
			}
		}

		// The database update: its progress dialog (CreateUpdateDialog) is shown without blocking this worker, which
		// then runs the update.
		private void oBgDatabaseUpdate_DoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				W6XH(new System.Action(CreateUpdateDialog));
				Application.Current.Dispatcher.BeginInvoke(new System.Action(ShowUpdateDialog));
				M6CC.DownloadAndInstallUpdates();
			}
			catch (Exception ex)
			{
				U62d.wV9("oBgDatabaseUpdate_DoWork()", ex.Message);
			}
		}

		// The database update has ended: the dialog closes, and a scan that waited for it starts (FinishDatabaseUpdate).
		private void oBgDatabaseUpdate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				W6XH(new System.Action(FinishDatabaseUpdate));
			}
			catch (Exception ex)
			{
				U62d.wV9("oBgDatabaseUpdate_RunWorkerCompleted()", ex.Message);
			}
		}

		// btnUpdateClose_MouseDown: the update is asked to stop before its dialog closes.
		private void btnUpdateClose_MouseDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				M6CC.SetStop(true);
				if (updateDialog != null)
				{
					updateDialog.Close();
				}
				D6Xz(this);
			}
			catch (Exception ex)
			{
				U62d.wV9("btnUpdateClose_MouseDown() | ", ex.Message);
			}
		}

		#endregion

		#region Scan state

		// ExitAppOnScan: true while a scan or a clean of any area runs, when neither the exit nor a
		// scheduled scan may go ahead.
		private bool ExitAppOnScan()
		{
			bool scanRunning = false;
			try
			{
				if (Y6Cz == SCAction.Clean || Y6Cz == SCAction.Scan || T6j9 == APCAction.SCScan || T6j9 == APCAction.TempScan || T6j9 == APCAction.RCPScan || T6j9 == APCAction.ASPScan || T6j9 == APCAction.AIPScan || T6j9 == APCAction.DUScan || T6j9 == APCAction.LargeFilesScan || T6j9 == APCAction.OldDownloadsFilesScan || T6j9 == APCAction.UninstallManagerScan || T6j9 == APCAction.StartupManagerScan || T6j9 == APCAction.DAPScan)
				{
					scanRunning = true;
				}
			}
			catch (Exception ex)
			{
				U62d.wV9("ExitAppOnScan", ex.Message);
			}
			return scanRunning;
		}

		// Runs the action on the UI thread without waiting for it.
		private void UiThreadInvokerAsync(System.Action action)
		{
			Application.Current.Dispatcher.BeginInvoke(action);
		}

		// True when Windows shows its applications in the dark theme (AppsUseLightTheme is 0).
		private bool CheckForDarkTheme()
		{
			try
			{
				object light = Microsoft.Win32.Registry.GetValue("HKEY_CURRENT_USER\\Software\\Microsoft\\Windows\\CurrentVersion\\Themes\\Personalize", "AppsUseLightTheme", 1);
				return light != null && Convert.ToInt32(light) == 0;
			}
			catch (Exception ex)
			{
				U62d.wV9("CheckForDarkTheme()", ex.Message);
				return false;
			}
		}

		#endregion

		#region Upgrade and nags

		// createRegNagProcess: the buy page opens (R6sm), the click is recorded by its source, and the
		// register page follows (V6B7), as the App does for "firebuynow".
		public void Y6TB(string source)
		{
			try
			{
				f_hideRightPanel();
				R6sm(E62n, H62x, false);
				if (source == "LeftPanel")
				{
					b6Bl(Tabs.SettingsPanel.ToString(), AppActions.BTN_RegisterNow.ToString(), true, true, "", "", "", "", "");
				}
				else if (source == "ActivateNow")
				{
					b6Bl(Tabs.OneClickCare.ToString(), AppActions.BTN_ActivateNow.ToString(), true, true, "", "", "", "", "");
				}
				V6B7(false);
			}
			catch (Exception ex)
			{
				U62d.wV9("showRegistrationNag()", ex.Message);
			}
		}

		// True when the window is minimized or hidden in the tray, so it must come back (I6XL) before
		// the register page opens over it.
		private bool O6TZ(Window window)
		{
			return window.WindowState == WindowState.Minimized || !window.IsVisible;
		}

		// The driver purchase nag's "register now": the nags close and the register process starts.
		internal void O6Tw(object sender, RoutedEventArgs e)
		{
			try
			{
				if (driverUpdater != null && driverUpdater.E6ur != null)
				{
					driverUpdater.E6ur.Close();
				}
				if (h6CL.driverUpdaterPurchaseNag != null)
				{
					h6CL.driverUpdaterPurchaseNag.Close();
				}
				D6Xz(h6CL);
				Y6TB("LeftPanel");
			}
			catch (Exception ex)
			{
				U62d.wV9("btnRegisternowNag_Click()", ex.Message);
			}
		}

		// The driver purchase nag (shown before closing) "quit now": the program ends.
		private void s6TG(object sender, RoutedEventArgs e)
		{
			try
			{
				if (h6CL.driverUpdaterPurchaseNag != null)
				{
					h6CL.driverUpdaterPurchaseNag.Close();
					D6Xz(h6CL);
					System.Windows.Forms.Application.Exit();
					Environment.Exit(0);
				}
			}
			catch (Exception ex)
			{
				U62d.wV9("btnCancelregNag_Click()", ex.Message);
			}
		}

		// "Restart later", and "Done" when no restart is needed, on the clean-completed view: back to
		// the first tab (l6pL).
		public void A6ss(object sender, RoutedEventArgs e)
		{
			try
			{
				W6XH(new System.Action(l6pL));
			}
			catch (Exception ex)
			{
				U62d.wV9("btnRestartLater_Click()", ex.Message);
			}
		}

		// After a manual fix in a free copy: the manual-fix upgrade dialog for that module. An upgrade
		// opens the activation; otherwise a module left with no items returns to One Click Care.
		public void ShowManualFixUpgradeDialog(eManualFixModule module)
		{
			try
			{
				if (D6XU())
				{
					return;
				}
				DrariVo.Forms.FrmManualFixUpgradeDialog.ManualFixModule = module;
				DrariVo.Forms.FrmManualFixUpgradeDialog dialog = new DrariVo.Forms.FrmManualFixUpgradeDialog();
				b6Bl(Nags.NagManualCleaningUpgradeDialog.ToString(), AppActions.Show.ToString(), true, true, "", "", v62e, "", "");
				dialog.Activate();
				dialog.Owner = this;
				dialog.Topmost = true;
				dialog.Topmost = false;
				g6BJ(dialog.MainGrid);
				r6XI(this);
				dialog.ShowDialog();
				D6Xz(this);
				if (dialog.UpgradeRequested)
				{
					E62n = "UpgradeNowCenterNag";
					H62x = Nags.NagCenterOnStrtup.ToString();
					b6Bl(Nags.NagCenterOnStrtup.ToString(), AppActions.BTN_UpgradeNow.ToString(), true, true, "", "", v62e, "", "");
					Show();
					WindowState = WindowState.Normal;
					Y6TB("ActivateNow");
				}
				else if ((module == eManualFixModule.Junk && cqVA.pqVB.nqWd == 0L) || (module == eManualFixModule.Temp && cqVA.pqVB.LqWw == 0L))
				{
					T6AR("TbOneClickCare", false, true);
				}
			}
			catch (Exception ex)
			{
				U62d.wV9("ShowManualFixUpgradeDialog()", ex.Message);
			}
		}

		// A command from a second start of the program begins on the plain window: the right menu and
		// the events nag are closed.
		public void s6BB()
		{
			try
			{
				f_hideRightPanel();
				CloseEventsTrayNag();
			}
			catch (Exception ex)
			{
				U62d.wV9("s6BB()", ex.Message);
			}
		}

		#endregion

		#region Counts and tiles

		// setJunkCountOnHeader: the junk view's heading and description and the junk tile show the count.
		public void setJunkCountOnHeader(long count)
		{
			try
			{
				if (ucResultsJunk == null)
				{
					return;
				}
				if (count <= 0L)
				{
					ucResultsJunk.TxtAppHeading.Text = string.Format(vqdk.IqdW.LoadString("IDS_STR_SCAN_SUMMARY"), vqdk.IqdW.LoadString("IDS_BTN_NO"));
				}
				else if (count == 1L)
				{
					ucResultsJunk.TxtAppHeading.Text = string.Format(vqdk.IqdW.LoadString("IDS_HEADER_NEW_Junk"), count);
				}
				else
				{
					ucResultsJunk.TxtAppHeading.Text = string.Format(vqdk.IqdW.LoadString("IDS_HEADER_NEW_Junks"), count);
				}
				if (junkScanItem != null)
				{
					junkScanItem.ItemViewDetails.Text = count.ToString();
				}
				ucResultsJunk.JunkDetails_Desc.Text = string.Format(vqdk.IqdW.LoadString("IDS_HEADER_NEW_Junk_DESC"), mT7.fTp.ATr(cqVA.pqVB.KqUA()));
			}
			catch (Exception ex)
			{
				U62d.wV9("setJunkCountOnHeader()", ex.Message);
			}
		}

		// setTempCountOnHeader: the same for the temporary files.
		public void setTempCountOnHeader(long count)
		{
			try
			{
				if (count <= 0L)
				{
					ucResultsTemp.TxtAppHeading.Text = string.Format(vqdk.IqdW.LoadString("IDS_STR_SCAN_SUMMARY"), vqdk.IqdW.LoadString("IDS_BTN_NO"));
				}
				else if (count == 1L)
				{
					ucResultsTemp.TxtAppHeading.Text = string.Format(vqdk.IqdW.LoadString("IDS_HEADER_NEW_Temporary"), count);
				}
				else
				{
					ucResultsTemp.TxtAppHeading.Text = string.Format(vqdk.IqdW.LoadString("IDS_HEADER_NEW_Temporarys"), count);
				}
				if (tempScanItem != null)
				{
					tempScanItem.ItemViewDetails.Text = Convert.ToString(count);
				}
				ucResultsTemp.Temporary_Desc.Text = string.Format(vqdk.IqdW.LoadString("IDS_HEADER_NEW_Temporary_DESC"), mT7.fTp.ATr(cqVA.pqVB.cqUp()));
			}
			catch (Exception ex)
			{
				U62d.wV9("setTempCountOnHeader()", ex.Message);
			}
		}

		// The One Click Care tiles show the counters, after the results are built or cleaned; then the
		// care status follows (SetOCCTag).
		public void SetOCCTilesCount(bool cleaned = false)
		{
			try
			{
				if (driverScanItem != null)
				{
					driverScanItem.ItemViewDetails.Text = cqVA.pqVB.QqW7.ToString();
				}
				if (malwareScanItem != null)
				{
					malwareScanItem.ItemViewDetails.Text = Convert.ToString(cqVA.pqVB.BqW4);
				}
				if (identityScanItem != null)
				{
					identityScanItem.ItemViewDetails.Text = Convert.ToString(cqVA.pqVB.cqWp);
				}
				if (junkScanItem != null)
				{
					junkScanItem.ItemViewDetails.Text = Convert.ToString(cqVA.pqVB.nqWd);
				}
				if (tempScanItem != null)
				{
					tempScanItem.ItemViewDetails.Text = Convert.ToString(cqVA.pqVB.LqWw);
				}
				SetOCCTag();
			}
			catch (Exception ex)
			{
				U62d.wV9("SetOCCTilesCount()", ex.Message);
			}
		}

		// After a clean or a manual fix: the care status and the areas' states (RefreshCareStatus).
		private void RefreshCareStatusOnUIThread()
		{
			W6XH(new System.Action(RefreshCareStatus));
		}

		// setJunkResultGrid: the junk tile and view show the results (ShowJunkResults).
		private void setJunkResultGrid()
		{
			W6XH(new System.Action(ShowJunkResults));
		}

		// setTempResultGrid: the temporary-files tile and view show the results (ShowTempResults).
		private void setTempResultGrid()
		{
			W6XH(new System.Action(ShowTempResults));
		}

		// loadTempResultData: the temporary-files list tempResultItems and its totals are built again from the
		// scanner's results, leaving out the files a clean has removed.
		private void loadTempResultData()
		{
			try
			{
				tempResultItems.Clear();
				cqVA.pqVB.LqWw = 0L;
				cqVA.pqVB.SetSystemCleanerSize(0L);
				CleanerStore.SystemCleanerStore categories = new CleanerStore.SystemCleanerStore();
				mT7.fTp fileHelper = new mT7.fTp();
				foreach (KeyValuePair<string, List<FolderScans.FolderScanResult>> entry in JunkScan.JunkScanner.HT4)
				{
					string scanArea = categories.GetCategoryDisplayName(Convert.ToInt32(categories.GetCategoryTypeValue(entry.Key.Trim())));
					foreach (FolderScans.FolderScanResult result in entry.Value)
					{
						foreach (FileInfo file in fileHelper.GetResultFiles(result))
						{
							if (!file.Exists)
							{
								continue;
							}
							FileResultRow item = new FileResultRow();
							item.DetectedItem = vqdk.IqdW.LoadString("string165");
							item.ItemScanArea = scanArea;
							item.ScanArea = file.Name;
							item.FileSize = mT7.fTp.ATr(file.Length);
							item.SetSize(file.Length);
							item.DateModified = Convert.ToString(file.LastAccessTime);
							item.Filepath = file.FullName;
							item.ViewDetails = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS");
							item.ManualFix = vqdk.IqdW.LoadString("IDS_OCC_MANUAL_FIX");
							tempResultItems.Add(item);
							cqVA.pqVB.SetSystemCleanerSize(cqVA.pqVB.cqUp() + file.Length);
						}
					}
				}
				cqVA.pqVB.LqWw = tempResultItems.Count;
			}
			catch (Exception ex)
			{
				U62d.wV9("loadTempResultData()", ex.Message);
			}
		}

		#endregion

		#region Cleaner lists

		// The temporary-file cleaner types, as "1;2;" for StartTempFileScan (StartTempFileScan), which keeps those
		// it scans.
		private string f_GetTempScanTypeValue()
		{
			string types = "";
			try
			{
				wbp.NbF.SystemCleanerType[] tempTypes = { wbp.NbF.SystemCleanerType.SC_RUN_INSTALLER, wbp.NbF.SystemCleanerType.SC_WINDOWS_MEDIA_CACHE, wbp.NbF.SystemCleanerType.SC_DOWNLOADS, wbp.NbF.SystemCleanerType.SC_DELETE_WINDOWS_LOGS, wbp.NbF.SystemCleanerType.SC_NOW_PLAYING, wbp.NbF.SystemCleanerType.SC_RECENT_PLACE, wbp.NbF.SystemCleanerType.SC_RIGHTCLICK_MENU };
				foreach (wbp.NbF.SystemCleanerType type in tempTypes)
				{
					types += Convert.ToInt32(type) + ";";
				}
			}
			catch (Exception ex)
			{
				U62d.wV9("f_GetTempScanTypeValue()", ex.Message);
			}
			return types;
		}

		// The overview's startup figures when only the startup manager counts (i6gm): the live counts,
		// without the saved scan file, in the seven fields of the other branch.
		private void OnlyForStartupSettings(ref TabItem tab, bool a, ref int startupTotalCount, ref int startupEnabled, ref long startupEnableSize, ref int startupDisable, ref int startupSettings, ref int startupUninstallMgr)
		{
			if (a)
			{
				tab.Tag = string.Format("{0},{1},{2},{3},{4},{5},{6}", startupTotalCount, startupEnabled, mT7.fTp.ATr(startupEnableSize), startupDisable, startupSettings, DateTime.Now.ToShortDateString(), startupUninstallMgr);
			}
			else
			{
				tab.Tag = string.Format("0,0,{0},0,0,0,0", startupEnableSize);
			}
		}

		// The same for the uninstall manager (E6YF), in the five fields of the other branch.
		private void OnlyForUninstallSettings(ref TabItem tab, bool a, ref int uninstallEnabled, ref long uninstallEnableSize, ref int uninstallDisable, ref int uninstallSettings)
		{
			if (a)
			{
				tab.Tag = string.Format("{0},{1},{2},{3},{4}", uninstallEnabled, mT7.fTp.ATr(uninstallEnableSize), uninstallDisable, uninstallSettings, DateTime.Now.ToShortDateString());
			}
			else
			{
				tab.Tag = string.Format("0,{0},0,0,0", uninstallEnableSize);
			}
		}

		// The space manager alone: its own total (old downloads and large files, 0 unless a) as both
		// fields of the other branch.
		private void OnlyForSpaceManager(TabItem tab, bool a, long totalSize, bool isClean)
		{
			tab.Tag = string.Format("{0},{1},{2}", totalSize, totalSize, 0);
		}

		// The app manager alone, the same way.
		private void OnlyForAppManager(TabItem tab, bool a, long totalSize, bool isClean)
		{
			tab.Tag = string.Format("{0},{1},{2}", totalSize, totalSize, 0);
		}

		// The driver updater alone: its own count of drivers and the item index.
		private void OnlyForDriverUpdater(ref TabItem tab, long itemIndex, bool isClean)
		{
			tab.Tag = string.Format("{0},{1}", cqVA.pqVB.QqW7, itemIndex);
		}

		#endregion

		#region Export log

		// The scan results (junk, temporary files, malware) are written as an HTML page into the logs
		// folder.
		private void Save_Logs_To_File()
		{
			StringBuilder html = new StringBuilder();
			html.Append("<html><head><h3><center>" + vqdk.IqdW.LoadString("IDS_DU_APP_NAME") + "</center></h3>");
			html.Append("<b>" + vqdk.IqdW.LoadString("IDS_DATE") + DateTime.Now + "</b></br></head><body>");
			string[] fileColumns = { "#", vqdk.IqdW.LoadString("IDS_SCAN_AREA"), vqdk.IqdW.LoadString("IDS_SCAN_AREA_ITEMS_HEADER"), vqdk.IqdW.LoadString("IDS_STARTUP_LOCATION_PATH") };
			List<string[]> fileRows = new List<string[]>();
			foreach (FileResultRow item in junkResultItems)
			{
				fileRows.Add(new[] { item.ItemScanArea, item.ScanArea, item.Filepath });
			}
			foreach (FileResultRow item in tempResultItems)
			{
				fileRows.Add(new[] { item.ItemScanArea, item.ScanArea, item.Filepath });
			}
			AppendLogTable(html, fileColumns, fileRows);
			List<string[]> malwareRows = new List<string[]>();
			foreach (DetectionRow item in z6jq)
			{
				malwareRows.Add(new[] { item.ScanName, item.ScanArea, item.DetectedItem });
			}
			AppendLogTable(html, new[] { "#", vqdk.IqdW.LoadString("IDS_STR_ASP_ITEMDETAILS"), vqdk.IqdW.LoadString("IDS_SCAN_AREA"), vqdk.IqdW.LoadString("IDS_LOC") }, malwareRows);
			html.Append("</body></html>");
			string folder = w6C0.Pjc();
			Directory.CreateDirectory(folder);
			savedLogPath = Path.Combine(folder, "APCLog.html");
			File.WriteAllText(savedLogPath, html.ToString());
		}

		// One table of the log: the header row, then the rows numbered from 1, their values encoded.
		private static void AppendLogTable(StringBuilder html, string[] columns, List<string[]> rows)
		{
			html.Append("</br><table border='1px' cellpadding='3' cellspacing='0'><tr>");
			foreach (string column in columns)
			{
				html.Append("<td bgcolor='#E1E1E1'>" + column + "</td>");
			}
			html.Append("</tr>");
			for (int i = 0; i < rows.Count; i++)
			{
				html.Append("<tr><td>" + (i + 1) + "</td>");
				foreach (string value in rows[i])
				{
					html.Append("<td>" + System.Net.WebUtility.HtmlEncode(value ?? "") + "</td>");
				}
				html.Append("</tr>");
			}
			html.Append("</table>");
		}

		// ExportToLog: the user picks where the saved log goes (the desktop first), and is told.
		private void ExportToLog()
		{
			try
			{
				System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
				saveFileDialog.FileName = "APCLog";
				saveFileDialog.Filter = "HTML files |*.html";
				saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
				if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					File.Copy(savedLogPath, saveFileDialog.FileName, true);
					M6GB(this, vqdk.IqdW.LoadString("STR_MSG_LOG_EXPORTED_AT") + " " + saveFileDialog.FileName + " " + vqdk.IqdW.LoadString("STR_MSG_SUCESSFULLY"), false);
				}
			}
			catch (Exception ex)
			{
				U62d.wV9("ExportToLog()", ex.Message);
			}
		}

		#endregion
			#region Scan and clean steps

		// The type of an installed program's entry, as the software watch compares it (Yqyb.type).
		public enum prefType
		{
			PREF_APP
		}

		// setControlsIfScanAborted: a stopped malware scan puts the tray text back to the product
		// name, as the stopped junk scan does.
		private void setControlsIfScanAborted()
		{
			try
			{
				if (notifyIcon != null)
				{
					notifyIcon.Text = cqVA.pqVB.ProductName;
				}
			}
			catch (Exception ex)
			{
				U62d.wV9("setControlsIfScanAborted()", ex.Message);
			}
		}

		// setDBVersionOnOverviewTab, run once the database update dialog closes: the overview has
		// no database version of its own to show.
		private void setDBVersionOnOverviewTab()
		{
			try
			{
			}
			catch (Exception ex)
			{
				U62d.wV9("setDBVersionOnOverviewTab()", ex.Message);
			}
		}

		// InitializationControl, on the UI thread before a full scan: the found counts and the stop
		// flags are cleared, the menu is locked while the scan runs, and the scan time and scan
		// status are recorded.
		private void PrepareFullScan()
		{
			cqVA.pqVB.hqtU = 0L;
			cqVA.pqVB.BqW4 = 0L;
			cqVA.pqVB.nqWd = 0L;
			cqVA.pqVB.PqWo = false;
			cqVA.pqVB.xqWJ = false;
			if (t67y != null)
			{
				t67y.ryM(false);
			}
			btnShowMenu.IsEnabled = false;
			menu.IsEnabled = false;
			s6WG.E6Ww.P6WT("ScanDateTime", DateTime.Now, Microsoft.Win32.RegistryValueKind.String);
			s6WG.E6Ww.P6WT("RCPScanStatus", "0", Microsoft.Win32.RegistryValueKind.String);
			s6WG.E6Ww.P6WT("ALLScanStatus", "0", Microsoft.Win32.RegistryValueKind.String);
		}

		// checkIfAnySoftwareIsInstalledOrUninstalled, on each tick of the events notifier: the
		// installed programs are compared with the last list on a worker.
		private void checkIfAnySoftwareIsInstalledOrUninstalled()
		{
			try
			{
				BackgroundWorker bgCheckSoftware = new BackgroundWorker();
				bgCheckSoftware.DoWork += bg_checkIfSWInstalled_DoWork;
				bgCheckSoftware.RunWorkerAsync();
			}
			catch (Exception ex)
			{
				U62d.cV6("Exception | checkIfAnySoftwareIsInstalledOrUninstalled() | " + ex.Message);
			}
		}

		// setRegistrySCLastStatusJunkItems, before the junk is cleaned: the system cleaner's totals
		// under the program's machine key go back to zero.
		private void setRegistrySCLastStatusJunkItems()
		{
			try
			{
				using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(F6tU.h6tV.GetCommonKey() + "\\systemCleaner\\"))
				{
					if (key != null)
					{
						key.SetValue("TotalSystemTrace", 0, Microsoft.Win32.RegistryValueKind.DWord);
						key.SetValue("TotalSystemSize", 0, Microsoft.Win32.RegistryValueKind.DWord);
					}
				}
			}
			catch (Exception ex)
			{
				U62d.wV9("setRegistrySCLastStatusJunkItems()", ex.Message);
			}
		}

		// setRegistryValue (updateScTotalSize), once the junk results are loaded: the system
		// cleaner's count and size under the same key.
		private void setRegistryValue(long count, long size)
		{
			try
			{
				using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(F6tU.h6tV.GetCommonKey() + "\\systemCleaner\\"))
				{
					if (key != null)
					{
						key.SetValue("TotalSystemTrace", count.ToString(), Microsoft.Win32.RegistryValueKind.DWord);
						key.SetValue("TotalSystemSize", size.ToString(), Microsoft.Win32.RegistryValueKind.DWord);
					}
				}
			}
			catch (Exception ex)
			{
				U62d.wV9("setRegistryValue()", ex.Message);
			}
		}

		// createRestorePointAndTakeRegistryBackup (oBgCreateBackUp, before One Click Care cleans): a
		// system restore point, then the current user's registry exported to the backup folder. Each
		// step is tried on its own, so a restore point that fails still leaves the export to run.
		private void createRestorePointAndTakeRegistryBackup()
		{
			try
			{
				W6XH(new System.Action(ShowCheckingRestorePoint));
				using (System.Management.ManagementClass restore = new System.Management.ManagementClass("\\\\.\\root\\default", "SystemRestore", null))
				{
					// Type 0 (application install) opens the point, event 100 (begin system change).
					restore.InvokeMethod("CreateRestorePoint", new object[] { cqVA.pqVB.ProductName, 0, 100 });
				}
			}
			catch (Exception ex)
			{
				U62d.wV9("createRestorePointAndTakeRegistryBackup()", ex.Message);
			}
			try
			{
				Directory.CreateDirectory(cqVA.pqVB.BackupPath);
				string backupFile = Path.Combine(cqVA.pqVB.BackupPath, "APCRegBackup_" + DateTime.Now.Ticks + ".reg");
				System.Diagnostics.ProcessStartInfo export = new System.Diagnostics.ProcessStartInfo("reg.exe", "export HKCU \"" + backupFile + "\" /y");
				export.CreateNoWindow = true;
				export.UseShellExecute = false;
				using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(export))
				{
					process.WaitForExit();
				}
			}
			catch (Exception ex)
			{
				U62d.wV9("createRestorePointAndTakeRegistryBackup()", ex.Message);
			}
		}

		// oBgUpdator_RunWorkerCompleted (InstallNowLink): the window is given back and the request
		// of the partner product that was installed is cleared.
		private void obgUpdator_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				D6Xz(this);
				if (cqVA.pqVB.kqte)
				{
					cqVA.pqVB.kqte = false;
				}
				else if (cqVA.pqVB.iqti)
				{
					cqVA.pqVB.iqti = false;
				}
				else if (cqVA.pqVB.Oqt5)
				{
					cqVA.pqVB.Oqt5 = false;
				}
				else if (cqVA.pqVB.AqtH)
				{
					cqVA.pqVB.AqtH = false;
				}
			}
			catch (Exception ex)
			{
				U62d.wV9("obgUpdator_RunWorkerCompleted()", ex.Message);
			}
		}

		// btnManage_Click, the utility kit's "manage startup" card (its install link and the
		// installer cache cleaner's text): the startup manager's tab.
		public void btnManage_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				f_hideRightPanel();
				T6AR("TbStartup", false, true);
			}
			catch (Exception ex)
			{
				U62d.wV9("btnManage_Click()", ex.Message);
			}
		}

		#endregion

		#region Driver updater

		// The driver updater's hooks into the main window (DriverUpdates.ucDriverUpdater and its dialogs).

		// The driver scan's time, from StartScanForDrivers to its wrap-up.
		internal System.Diagnostics.Stopwatch driverScanStopwatch = new System.Diagnostics.Stopwatch();

		// The settings window while it is open (H6Td), which owns the driver backup and restore
		// dialogs opened from it; null otherwise.
		internal WelteRo.Forms.Settings X67H;

		// The exclusion chosen in the list of excluded drivers, which btnRemoveFromExclusion_Click takes out of the list.
		internal string i62H;

		// A driver scan is already running (IsDriverScanRunning, set while StartScanForDrivers scans), so another
		// does not start.
		public bool IsDriverScanRunning()
		{
			return cqVA.pqVB.IsDriverScanRunning;
		}

		// The drivers found so far, on the overview's outdated-driver card.
		public void H1xh(int count)
		{
			try
			{
				if (driverScanItem != null)
				{
					driverScanItem.ItemViewDetails.Text = count.ToString();
				}
			}
			catch (Exception ex)
			{
				U62d.wV9("H1xh()", ex.Message);
			}
		}

		// The text of a label by its key, from the language strings.
		public string ojXc(string key)
		{
			return vqdk.IqdW.LoadString(key);
		}

		// The driver updater's summary of an install: the message in the tray notification.
		public static void ShowMainSummaryNotify_Debugging(string message)
		{
			h6CL.ShowNotification(3, vqdk.IqdW.LoadString("IDS_DU_APP_NAME"), message);
		}

		#endregion

		#region Purchase options

		// The purchase page with its first (t6TW) or second (z6Tk) option chosen.
		public void t6TW(object sender, RoutedEventArgs e)
		{
			OpenPurchaseOption(true, false);
		}

		public void z6Tk(object sender, RoutedEventArgs e)
		{
			OpenPurchaseOption(false, true);
		}

		private void OpenPurchaseOption(bool firstOption, bool secondOption)
		{
			try
			{
				System.Diagnostics.Process.Start(o6w9(cqVA.pqVB.GSUt.HSUT() ? y6kj.j6kC.RenewalUrl : y6kj.j6kC.PriceUrl, null, firstOption, secondOption));
			}
			catch (Exception ex)
			{
				U62d.wV9("OpenPurchaseOption()", ex.Message);
			}
		}

		#endregion

		// The space manager's success screen replaces its tab only while neither of its lists is
		// being scanned.
		public static bool CanShowSuccessScreen()
		{
			return !J6xt.v6xD.ScanStatus.IsOldDownloadsScanning && !J6xt.v6xD.ScanStatus.IsLargeFilesScanning;
		}
	}
}
