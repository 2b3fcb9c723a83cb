/*
 * Drives the junk, temporary-file and malware result screens of the main window, plus the buy or
 * renewal links shown to unregistered users. Scan starters create their result control if needed,
 * increment the shared jqta counter on cqVA.pqVB, clear the tab, put buttons into their scanning
 * state and record the current action in the static T6j9 before launching the scan. Clean buttons
 * check registration through D6XU() and either clean or show an upgrade nag. Most shared state
 * lives on cqVA.pqVB and in static MainWindow fields. Nearly every method catches and logs its own
 * exceptions rather than rethrowing, so callers get a fallback result instead of an error.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Timers;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace i6kl
{
	public partial class MainWindow : Window, IComponentConnector, IStyleConnector
	{
		/// <summary>
		/// Maps a display name to an icon by replacing spaces with underscores and lowercasing, so
		/// "Temporary Files" becomes "temporary_files". Several spellings share one icon, and any
		/// unmatched name falls back to the temporary-files icon. The result is null only when an
		/// exception is caught, for example when categoryName is null and Replace throws.
		/// </summary>
		private ImageSource GetCategoryImage(string categoryName)
		{
			ImageSource result = null;
			try
			{
				string key = categoryName.Replace(" ", "_".ToString()).ToLower();
				switch (key)
				{
					case "backup_files_of_windows":
					case "backup_copies_of_windows":
						result = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\backup-copies-windows.png", UriKind.Relative));
						break;
					case "downloaded_program_files":
						result = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\downlopad-program-files.png", UriKind.Relative));
						break;
					case "recently_used_programs":
					case "recently_used_programs_&_document_and_settings":
						result = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\recently-used-programs.png", UriKind.Relative));
						break;
					case "log_files_and_activity_traces":
						result = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\log-files-activity-traces.png", UriKind.Relative));
						break;
					case "unnecessary_files_of_dot_net":
					case "unnecessary_files_-_dot_net":
						result = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\unnecessary-files-dot-net.png", UriKind.Relative));
						break;
					case "unnecessary_files_of_wpf_font":
					case "unnecessary_files_-_wpf_font":
						result = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\unnecessary-files-wpf-font.png", UriKind.Relative));
						break;
					case "temporary_files":
						result = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\temporary-files.png", UriKind.Relative));
						break;
					case "thumbnail_cache":
					// Hot fix uninstaller entries reuse the thumbnail-cache icon.
					case "hot_fix_uninstaller":
						result = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\thumbnail-cache.png", UriKind.Relative));
						break;
					case "report_and_log_files":
					case "reports_and_log_files":
						result = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\report-and-log-files.png", UriKind.Relative));
						break;
					case "old_prefetch_data":
						result = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\old-prefetch-data.png", UriKind.Relative));
						break;
					case "network_passwords":
						result = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\network-passwords.png", UriKind.Relative));
						break;
					case "other_explorer_mrus":
						result = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\other-explorer-mrus.png", UriKind.Relative));
						break;
					case "search_autocomplete":
					case "search_auto_complete":
					case "find_and_search_history":
						result = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\search-autocomplete.png", UriKind.Relative));
						break;
					case "taskbar_jumplist":
						result = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\taskbar-jumplist.png", UriKind.Relative));
						break;
					case "chkdsk_file_fragments":
						result = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\chkdsk-file-fragments.png", UriKind.Relative));
						break;
					case "clipboard":
						result = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\clipboard.png", UriKind.Relative));
						break;
					case "desktop_shortcuts":
						result = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\desktop-shortcuts.png", UriKind.Relative));
						break;
					case "dns_cache":
						result = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\dns-cache.png", UriKind.Relative));
						break;
					case "memory_dumps":
						result = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\memory-dumps.png", UriKind.Relative));
						break;
					case "start_menu_shortcuts":
						result = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\start-menu-shortcuts.png", UriKind.Relative));
						break;
					case "windows_error_reporting":
						result = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\windows-error-reporting.png", UriKind.Relative));
						break;
					case "windows_log_files":
						result = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\windows-log-files.png", UriKind.Relative));
						break;
					case "recycle_bin":
						result = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\recycle-bin.png", UriKind.Relative));
						break;
					// Unknown keys still get an image, so callers binding this result see an icon
					// for every category name.
					default:
						result = new BitmapImage(new Uri("..\\Resources\\Latest\\Junk\\temporary-files.png", UriKind.Relative));
						break;
				}
			}
			catch (Exception ex)
			{
				// After logging, result is still null and is returned as such.
				this.w6C0.PC0("getCatgoryTypeValue()|Method()|excpetion:" + ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Chooses among three string resources: the registered footer when D6XU() is true,
		/// otherwise the DU or standard register-now text according to useDuText. On an exception
		/// the empty string is returned.
		/// </summary>
		public string returnFooterString(bool useDuText = false)
		{
			string result = string.Empty;
			try
			{
				bool isRegistered = D6XU();
				if (isRegistered)
				{
					result = vqdk.IqdW.LoadString("IDS_STR_FOOTER_TEXT_IF_REG");
				}
				else
				{
					bool duText = useDuText;
					if (duText)
					{
						result = vqdk.IqdW.LoadString("IDS_DU_FOOTER_REGISTER_NOW_DESC");
					}
					else
					{
						result = vqdk.IqdW.LoadString("IDS_FOOTER_REGISTER_NOW_DESC");
					}
				}
			}
			catch (Exception ex)
			{
				this.U62d.wV9("returnFooterString()", ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Passes the junk tab's eTab index so only that module's scan is stopped.
		/// </summary>
		public void JunkStopScanBtn_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				this.StopScanForIndividualModules((int)MainWindow.eTab.TbJunk);
			}
			catch (Exception ex)
			{
				this.U62d.wV9("JunkStopScanBtn_Click()", ex.Message);
			}
		}

		/// <summary>
		/// Rescans only the junk module, identified by its eTab index.
		/// </summary>
		public void JunkRescan_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				this.RescanModules((int)MainWindow.eTab.TbJunk);
			}
			catch (Exception ex)
			{
				this.U62d.wV9("JunkRescan_Click() ", ex.Message);
			}
		}

		/// <summary>
		/// Prepares the junk view for a new scan and starts it. The view is created lazily, old
		/// results are cleared and ItemsSource is set to null before the control is placed in
		/// TbJunkCleaner, so old rows are not shown while scanning.
		/// </summary>
		public void ScanJunkFunction()
		{
			try
			{
				bool noView = this.ucResultsJunk == null;
				if (noView)
				{
					this.ucResultsJunk = new JunkResults.UCResults_Junk();
				}
				cqVA.pqVB.jqta++;
				this.enableDisable_IndividualScan(false, false);
				this.clearResultsBeforeStartingScan((int)MainWindow.eTab.TbJunk);
				this.ucResultsJunk.JunkCleanBtn.Visibility = Visibility.Visible;
				this.ucResultsJunk.btnCleanNowUpper.Visibility = Visibility.Visible;
				// The rescan button is shown only when Iqts is true, and in both cases it is
				// disabled here.
				bool hideRescan = !cqVA.pqVB.Iqts;
				if (hideRescan)
				{
					this.ucResultsJunk.JunkRescanBtn.Visibility = Visibility.Collapsed;
				}
				else
				{
					this.ucResultsJunk.JunkRescanBtn.Visibility = Visibility.Visible;
				}
				this.ucResultsJunk.JunkRescanBtn.IsEnabled = false;
				this.ucResultsJunk.JunkStopScanBtn.Visibility = Visibility.Visible;
				this.EnableDisableJunkControl(false);
				cqVA.pqVB.PqWo = false;
				this.ucResultsJunk.itemJunkCategory.ItemsSource = null;
				this.TbJunkCleaner.Content = this.ucResultsJunk;
				// Records the junk scan as the current action before ScanJunk(true) starts it.
				MainWindow.T6j9 = MainWindow.APCAction.SCScan;
				this.ScanJunk(true);
			}
			catch (Exception ex)
			{
				this.U62d.wV9("ScanJunkFucntion() ", ex.Message);
			}
		}

		/// <summary>
		/// Cleaning runs only when D6XU() is true, after clearing xqWJ; otherwise G6Bo shows the
		/// junk-cleaner upgrade nag with nqWd.
		/// </summary>
		public void JunkCleanBtn_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				bool isRegistered = D6XU();
				if (isRegistered)
				{
					cqVA.pqVB.xqWJ = false;
					this.CleanJunk(true);
				}
				else
				{
					this.G6Bo(cqVA.pqVB.nqWd, "UpgradeNowJunkCleanerNag");
				}
			}
			catch (Exception ex)
			{
				this.U62d.wV9("JunkCleanBtn_Click() ", ex.Message);
			}
		}

		/// <summary>
		/// Builds or reuses the temp-files view and fills it from tempResultItems. It returns the view even if
		/// an exception is logged part way through.
		/// </summary>
		private TempResultsScreen.ucResults_Temp ShowTempFilesDetails(bool refresh = false)
		{
			try
			{
				// tempCategories is reset first, so the no-results branch below can bind an empty
				// list.
				this.tempCategories = new List<CategoryRow>();
				this.b6Bl(pee.pex.eUTM_BTN_TYPE.btnJunkPrivacyViewDetails.ToString(), MainWindow.AppActions.BTN_Click.ToString(), true, false, "", "", "", "", "");
				// The view is rebuilt when none exists yet, or when refresh is true and Iqts is
				// false; otherwise the existing control is reused. For example, refresh true with
				// Iqts true keeps the old view and its state.
				bool hasView = this.ucResultsTemp != null;
				bool createView;
				if (hasView)
				{
					createView = refresh;
					if (createView)
					{
						createView = !cqVA.pqVB.Iqts;
					}
				}
				else
				{
					createView = true;
				}
				if (createView)
				{
					this.ucResultsTemp = new TempResultsScreen.ucResults_Temp();
				}
				// Results are listed only when tempResultItems has items and iqDB is false. In every other
				// case SetSystemCleanerSize is given zero.
				bool showResults = tempResultItems.Count > 0 && !cqVA.pqVB.iqDB;
				if (showResults)
				{
					this.tempCategories = this.UpdateResultsTableWithCategory(tempResultItems);
					this.ucResultsTemp.itemTempCategory.ItemsSource = this.tempCategories;
					bool notScanned = !cqVA.pqVB.Iqts;
					// Temp controls are enabled only when Iqts is false.
					if (notScanned)
					{
						this.EnableDisableTempControl(true);
					}
					else
					{
						this.EnableDisableTempControl(false);
					}
				}
				else
				{
					this.EnableDisableTempControl(false);
					cqVA.pqVB.SetSystemCleanerSize(0L);
					// With no entries, a reused view is rebound to the empty tempCategories so it drops its old rows.
					if (tempResultItems.Count == 0)
						this.ucResultsTemp.itemTempCategory.ItemsSource = this.tempCategories;
				}
				this.scannerCategory = MainWindow.eScannerCategory.Temp;
				this.setTempCountOnHeader(tempResultItems.Count);
				// The description is formatted with the size from cqUp() rendered by ATr.
				this.ucResultsTemp.Temporary_Desc.Text = string.Format(vqdk.IqdW.LoadString("IDS_HEADER_NEW_Temporary_DESC"), mT7.fTp.ATr(cqVA.pqVB.cqUp()));
				bool isTempScan = MainWindow.T6j9 == MainWindow.APCAction.TempScan;
				if (isTempScan)
				{
					this.ucResultsTemp.TempStopScanBtn.Visibility = Visibility.Visible;
				}
				this.ShowHideNoItemFoundTemp(cqVA.pqVB.LqWw, false, "");
				this.ucResultsTemp.txtTempEntries.Text = this.returnFooterString(false);
				// When M6cv() returns 0 and LqWw is 0, the view switches to a not-scanned state:
				// status heading and texts come from the not-scanned resources, clean and rescan
				// are hidden, start-scan is shown and the header panel is collapsed. This
				// overrides the description and footer set just above.
				bool noScanYet = K6qD.m6qU.M6cv() == 0 && cqVA.pqVB.LqWw == 0L;
				if (noScanYet)
				{
					this.ucResultsTemp.TxtAppHeading.Text = vqdk.IqdW.LoadString("IDS_SCAN_STATUS") + ": " + vqdk.IqdW.LoadString("IDS_STR_HEADER_ACTION_REQUIRED");
					this.ucResultsTemp.Temporary_Desc.Text = vqdk.IqdW.LoadString("IDS_NO_SCAN_PERFORMED_YET_TEMP");
					this.ucResultsTemp.txtNoItemfound.Text = vqdk.IqdW.LoadString("IDS_NO_SCAN_PERFORMED_YET_TEMP");
					this.ucResultsTemp.txtTempEntries.Text = vqdk.IqdW.LoadString("IDS_DU_SCAN_PERFORMED_YET_TEMP_FOOTER");
					this.ucResultsTemp.txtTempEntries.Visibility = Visibility.Visible;
					this.ucResultsTemp.TempCleanBtn.Visibility = Visibility.Collapsed;
					this.ucResultsTemp.TempRescanBtn.Visibility = Visibility.Collapsed;
					this.ucResultsTemp.btnTempStartScan.Visibility = Visibility.Visible;
					this.ucResultsTemp.stkPnlTempHeader.Visibility = Visibility.Collapsed;
					this.ucResultsTemp.Temporary_Desc.FontWeight = FontWeights.SemiBold;
				}
				else
				{
					this.ucResultsTemp.stkPnlTempHeader.Visibility = Visibility.Visible;
					this.ucResultsTemp.Temporary_Desc.FontWeight = FontWeights.Normal;
				}
				// WqDW is set only when every step above finished without an exception.
				cqVA.pqVB.WqDW = true;
			}
			catch (Exception ex)
			{
				this.U62d.wV9("CategoryDetailsBtnJunk_Click() ", ex.Message);
			}
			return this.ucResultsTemp;
		}

		/// <summary>
		/// Negative byte counts are clamped to zero before ATr formats them, so -5 prints the same
		/// as 0. On an exception this returns null, unlike returnFooterString, which returns the
		/// empty string.
		/// </summary>
		public string recoverSpaceString(long bytes)
		{
			string result;
			try
			{
				bool isNegative = bytes < 0L;
				if (isNegative)
				{
					bytes = 0L;
				}
				result = vqdk.IqdW.LoadString("IDS_STR_RECOVERABLE_SPACE") + ": " + mT7.fTp.ATr(bytes);
			}
			catch (Exception ex)
			{
				this.U62d.wV9("recoverSpaceString() ", ex.Message);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Stops only the temp-files module's scan, by its eTab index.
		/// </summary>
		public void TempStopScanBtn_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				this.StopScanForIndividualModules((int)MainWindow.eTab.TbTemp);
			}
			catch (Exception ex)
			{
				this.U62d.wV9("TempStopScanBtn_Click()", ex.Message);
			}
		}

		/// <summary>
		/// Rescans only the temp-files module, by its eTab index.
		/// </summary>
		public void TempRescanBtn_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				this.RescanModules((int)MainWindow.eTab.TbTemp);
			}
			catch (Exception ex)
			{
				this.U62d.wV9("TempRescanBtn_Click() ", ex.Message);
			}
		}

		/// <summary>
		/// Follows the same preparation as ScanJunkFunction for the temp tab, then also shows the
		/// scanning panel and calls StartTempScan(true, false). The rescan button follows Iqts for
		/// visibility but is disabled either way.
		/// </summary>
		public void TempRescanFunctionality()
		{
			try
			{
				bool noView = this.ucResultsTemp == null;
				if (noView)
				{
					this.ucResultsTemp = new TempResultsScreen.ucResults_Temp();
				}
				cqVA.pqVB.jqta++;
				this.enableDisable_IndividualScan(false, false);
				this.clearResultsBeforeStartingScan((int)MainWindow.eTab.TbTemp);
				this.ucResultsTemp.TempStopScanBtn.Visibility = Visibility.Visible;
				bool showRescan = cqVA.pqVB.Iqts;
				if (showRescan)
				{
					this.ucResultsTemp.TempRescanBtn.Visibility = Visibility.Visible;
				}
				else
				{
					this.ucResultsTemp.TempRescanBtn.Visibility = Visibility.Collapsed;
				}
				this.ucResultsTemp.TempRescanBtn.IsEnabled = false;
				this.EnableDisableTempControl(false);
				this.ucResultsTemp.itemTempCategory.ItemsSource = null;
				this.TbTempFiles.Content = this.ucResultsTemp;
				// The action is set before ShowScanningPanel() and StartTempScan start the scan, so any code that checks
				// T6j9 sees TempScan.
				MainWindow.T6j9 = MainWindow.APCAction.TempScan;
				this.ucResultsTemp.ShowScanningPanel();
				this.StartTempScan(true, false);
			}
			catch (Exception ex)
			{
				this.U62d.wV9("TempRescanFunctionality() ", ex.Message);
			}
		}

		/// <summary>
		/// Mirrors JunkCleanBtn_Click for temp files; when D6XU() is false the nag is given LqWw,
		/// the same value the not-scanned check reads.
		/// </summary>
		public void TempCleanBtn_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				bool isRegistered = D6XU();
				if (isRegistered)
				{
					cqVA.pqVB.xqWJ = false;
					this.CleanTempFile(true);
				}
				else
				{
					this.G6Bo(cqVA.pqVB.LqWw, "UpgradeNowTempFilesNag");
				}
			}
			catch (Exception ex)
			{
				this.U62d.wV9("TempCleanBtn_Click() ", ex.Message);
			}
		}

		/// <summary>
		/// Sets the scanner category to Malware before ASPScanResult(), logs the view-details click
		/// through b6Bl, hands FillMalwareResults to W6XH and then calls SetOCCTag. It returns
		/// whatever ucMalwareResults holds after these calls; this method never assigns it.
		/// </summary>
		private MalwareScreen.H6HK loadMalwareResultView()
		{
			try
			{
				this.scannerCategory = MainWindow.eScannerCategory.Malware;
				this.ASPScanResult();
				this.b6Bl(pee.pex.eUTM_BTN_TYPE.btnMalwareViewDetails.ToString(), MainWindow.AppActions.BTN_Click.ToString(), true, false, "", "", "", "", "");
				W6XH(new Action(this.FillMalwareResults));
				h6CL.SetOCCTag();
				// SetMalwareTabItemsValue(false) is called only when malwareScanRunning is false.
				bool notLoaded = !MainWindow.malwareScanRunning;
				if (notLoaded)
				{
					this.SetMalwareTabItemsValue(false);
				}
			}
			catch (Exception ex)
			{
				this.U62d.wV9("loadMalwareResultView() ", ex.Message);
			}
			return this.ucMalwareResults;
		}

		/// <summary>
		/// Collapses malware items into one row per GetKey() key with a count. For example, three
		/// items under one key give one row with ItemCount 3.
		/// </summary>
		private List<CategoryRow> GroupMalwareByCategory(List<DetectionRow> items)
		{
			List<CategoryRow> list = null;
			try
			{
				// Keys compare case-insensitively, so "Trojan" and "trojan" fall into one group.
				// The first item seen for a key supplies the scan area, full name and category
				// name.
				Dictionary<string, OfflineCategoryRow> dictionary = new Dictionary<string, OfflineCategoryRow>(StringComparer.OrdinalIgnoreCase);
				list = new List<CategoryRow>();
				foreach (DetectionRow item in items)
				{
					// A failing item is logged and skipped, and the remaining items are still
					// grouped.
					try
					{
						OfflineCategoryRow existing;
						bool found = dictionary.TryGetValue(item.GetKey(), out existing);
						if (found)
						{
							existing.Count++;
						}
						else
						{
							OfflineCategoryRow entry = new OfflineCategoryRow();
							entry.SetItemScanArea(item.GetKey());
							entry.SetFullName(item.GetFullName());
							entry.CategoryName = item.CategoryName;
							entry.Count = 1;
							dictionary[item.GetKey()] = entry;
						}
					}
					catch (Exception ex)
					{
						this.U62d.wV9("UpdateResultsTableWithCategoryMalware()| Inner 1 ", ex.Message);
					}
				}
				// Only the first row enumerated gets IsExpanded, and only when GqDD is true,
				// because expandFirst is cleared after each add.
				bool expandFirst = cqVA.pqVB.GqDD;
				foreach (OfflineCategoryRow group in dictionary.Values)
				{
					try
					{
						CategoryRow row = new CategoryRow();
						row.ItemScanArea = group.GetItemScanArea();
						row.SetFullName(group.GetFullName());
						row.CategoryName = group.CategoryName;
						row.ItemCount = group.Count;
						row.ViewDetails = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS");
						row.ManualFix = vqdk.IqdW.LoadString("IDS_OCC_MANUAL_FIX");
						row.IsExpanded = expandFirst;
						list.Add(row);
						expandFirst = false;
					}
					catch (Exception ex2)
					{
						this.U62d.wV9("UpdateResultsTableWithCategoryMalware()| Inner 2 ", ex2.Message);
					}
				}
			}
			catch (Exception ex3)
			{
				this.U62d.wV9("UpdateResultsTableWithCategoryMalware() ", ex3.Message);
			}
			// If items is null, the foreach throws, the outer catch logs it, and the empty list
			// created before the loop is returned.
			return list;
		}

		/// <summary>
		/// Kills each running process named regedit. The first Kill that throws ends the loop, so
		/// processes after it keep running.
		/// </summary>
		public void killRegistry()
		{
			try
			{
				Process[] processes = Process.GetProcessesByName("regedit");
				for (int i = 0; i < processes.Length; i++)
				{
					Process process = processes[i];
					process.Kill();
				}
			}
			catch (Exception ex)
			{
				this.U62d.wV9("killRegistry() ", ex.Message);
			}
		}

		/// <summary>
		/// Opens Registry Editor at keyPath by writing it to the LastKey value under Regedit's
		/// applet key in HKCU, which regedit reads at startup. Running instances are closed first
		/// so the new start picks up the value. Trimming runs backslashes first, then asterisks, so
		/// "HKCU\Software\X\*" becomes "HKCU\Software\X\" and keeps its backslash.
		/// </summary>
		public void OpenToKey(string keyPath)
		{
			try
			{
				this.killRegistry();
				keyPath = keyPath.TrimEnd(new char[]
				{
					'\\'
				});
				keyPath = keyPath.TrimEnd(new char[]
				{
					'*'
				});
				Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Applets\\Regedit", true);
				bool keyExists = registryKey != null;
				if (keyExists)
				{
					registryKey.SetValue("LastKey", keyPath);
					registryKey.SetValue("LastKey", keyPath);
					Process.Start("regedit.exe");
				}
				else
				{
					// With the applet key missing, regedit is started and killed again and the key
					// is reopened. Regedit is launched a second time only if the key now exists.
					Process.Start("regedit.exe");
					this.killRegistry();
					registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Applets\\Regedit", true);
					bool keyCreated = registryKey != null;
					if (keyCreated)
					{
						registryKey.SetValue("LastKey", keyPath);
						registryKey.SetValue("LastKey", keyPath);
						Process.Start("regedit.exe");
					}
				}
			}
			catch (Exception ex)
			{
				this.U62d.wV9("OpenToKey() ", ex.Message);
			}
		}

		/// <summary>
		/// Casts the integer from e6qF() to eBuildType. An integer with no matching member is still
		/// returned and reaches the default branch of callers' switches. NORMAL is returned only
		/// when the call throws.
		/// </summary>
		private wbp.NbF.eBuildType getBuildType()
		{
			try
			{
				int buildValue = wkC.gk2.oG6.e6qF();
				wbp.NbF.eBuildType buildType = (wbp.NbF.eBuildType)buildValue;
				return buildType;
			}
			catch (Exception ex)
			{
				this.U62d.wV9("getBuildType() ", ex.Message);
			}
			return wbp.NbF.eBuildType.NORMAL;
		}

		/// <summary>
		/// IP and CMP builds pass baseUrl to k6WF or V6Wp with null nag and campaign. Every other
		/// build appends utm_source, utm_campaign, utm_medium, productid and os parameters. Because
		/// the format begins with '&amp;', baseUrl must already hold a query, e.g. "scan?a=1"
		/// becomes "scan?a=1&amp;utm_source=…" ending with the OS version. On an exception the
		/// empty string is returned.
		/// </summary>
		public string GetScanTrackingFinalURL(string baseUrl)
		{
			string result = string.Empty;
			try
			{
				wbp.NbF.eBuildType buildType = this.getBuildType();
				switch (buildType)
				{
				case wbp.NbF.eBuildType.IPBUILD:
					result = s6WG.E6Ww.k6WF(baseUrl, null, null, false, false);
					break;
				case wbp.NbF.eBuildType.CMPBUILD:
					result = s6WG.E6Ww.V6Wp(baseUrl, null, null, false, false);
					break;
				default:
					result = string.Format("{0}&utm_source={1}&utm_campaign={2}&utm_medium={3}&productid={4}&os={5}", new object[]
					{
						baseUrl,
						wkC.gk2.GetUtmSource(),
						wkC.gk2.GetUtmCampaign(),
						wkC.gk2.GetUtmMedium(),
						13093,
						Environment.OSVersion.Version
					});
					break;
				}
			}
			catch (Exception ex)
			{
				this.U62d.wV9("GetScanTrakingFinalURL() ", ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Opens the buy or renewal link after 700 ms. The arguments are stored in u6CG, K6CT and
		/// Y6CB, and a one-shot timer (AutoReset false) raises OnBuyNowTimerElapsed once. The
		/// fields are read when the timer fires, so a second call within 700 ms changes what the
		/// first timer uses.
		/// </summary>
		public void R6sm(string nagName = null, string campaign = null, bool renew = false)
		{
			try
			{
				this.u6CG = nagName;
				this.K6CT = campaign;
				this.Y6CB = renew;
				this.m6Cw = new System.Timers.Timer(700.0);
				this.m6Cw.Elapsed += this.OnBuyNowTimerElapsed;
				this.m6Cw.AutoReset = false;
				this.m6Cw.Enabled = true;
			}
			catch (Exception ex)
			{
				this.U62d.wV9("FireBuyNowOrRenewLink() ", ex.Message);
			}
		}

		/// <summary>
		/// Runs on a thread-pool thread raised by System.Timers.Timer, not the UI thread, and has
		/// no try/catch of its own. Y6CB selects a6sz for renewals and o6sY otherwise.
		/// </summary>
		private void OnBuyNowTimerElapsed(object sender, ElapsedEventArgs e)
		{
			bool renew = this.Y6CB;
			if (renew)
			{
				this.a6sz(this.u6CG, this.K6CT);
			}
			else
			{
				this.o6sY(this.u6CG, this.K6CT);
			}
		}

		/// <summary>
		/// Three known notifier nag names replace campaign with the nag name and store it in the
		/// static H62x; any other name leaves both campaign and H62x unchanged. The link is then
		/// built by the helper for the current build type and opened through Process.Start.
		/// </summary>
		public void o6sY(string nagName = null, string campaign = null)
		{
			try
			{
				bool isAttentionNag = nagName == "notifierattentionnag";
				if (isAttentionNag)
				{
					MainWindow.H62x = "notifierattentionnag";
					campaign = MainWindow.H62x;
				}
				else
				{
					bool isIssuesFoundNag = nagName == "notifiertrayissuesfoundnag";
					if (isIssuesFoundNag)
					{
						MainWindow.H62x = "notifiertrayissuesfoundnag";
						campaign = MainWindow.H62x;
					}
					else
					{
						bool isDiscountNag = nagName == "notifiertraynagdisc50";
						if (isDiscountNag)
						{
							MainWindow.H62x = "notifiertraynagdisc50";
							campaign = MainWindow.H62x;
						}
					}
				}
				// The source is used only by the default-build branch below.
				string source = this.w6C0.GCf();
				wbp.NbF.eBuildType buildType = this.getBuildType();
				switch (buildType)
				{
				case wbp.NbF.eBuildType.IPBUILD:
					// HSUT() chooses between the RenewalUrl and a6ko base links in every build branch.
					if (cqVA.pqVB.GSUt.HSUT())
					{
						Process.Start(s6WG.E6Ww.k6WF(y6kj.j6kC.RenewalUrl, nagName, campaign, false, false));
					}
					else
					{
						Process.Start(s6WG.E6Ww.k6WF(y6kj.j6kC.a6ko, nagName, campaign, false, false));
					}
					break;
				case wbp.NbF.eBuildType.CMPBUILD:
					if (cqVA.pqVB.GSUt.HSUT())
					{
						Process.Start(s6WG.E6Ww.V6Wp(y6kj.j6kC.RenewalUrl, nagName, campaign, false, false));
					}
					else
					{
						Process.Start(s6WG.E6Ww.V6Wp(y6kj.j6kC.a6ko, nagName, campaign, false, false));
					}
					break;
				default:
					if (cqVA.pqVB.GSUt.HSUT())
					{
						Process.Start(s6WG.E6Ww.w6Wb(y6kj.j6kC.RenewalUrl, nagName, source, campaign, false, false, ""));
					}
					else
					{
						Process.Start(s6WG.E6Ww.w6Wb(y6kj.j6kC.a6ko, nagName, source, campaign, false, false, ""));
					}
					break;
				}
			}
			catch (Exception ex)
			{
				this.U62d.wV9("FireBuyNowOrRenewLink_afterDelay() ", ex.Message);
			}
		}
	}
}
