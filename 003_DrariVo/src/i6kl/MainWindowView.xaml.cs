/*
 * Turns stored scan results into the junk result list and category rows, and deletes junk and temp
 * files one at a time or a whole category at a time. loadSCResultData reads junk and extra
 * categories from a new SystemCleanerStore, fills junkResultItems and two DataTables, and updates
 * shared counters on cqVA.pqVB. A single-file fix asks for confirmation through Y6GT, deletes the
 * file and its store record, then RemoveItemFromJunkList or RemoveItemFromTempList updates the
 * list and counters before the header and tab are refreshed. A category-wide fix sets a busy flag,
 * switches the results view to its cleaning state and hands the category name to a
 * BackgroundWorker, whose completion handler clears the flag and rebuilds the junk view. The
 * confirm, message and choice dialogs are modal and return the shared flag hqWq as the user's
 * answer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using Newtonsoft.Json;
using System.Windows.Media.Animation;
using System.Runtime.CompilerServices;
using System.Windows.Media.Effects;
using System.Threading;
using System.Windows.Controls.Primitives;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Configuration.Internal;
using System.Windows.Controls.DataVisualization.Charting;
using System.Linq;
using System.Diagnostics.Eventing.Reader;
using System.Runtime.Remoting.Contexts;
using Visibility = System.Windows.Visibility;
using System.Linq.Expressions;
using System.Windows.Interop;
using System.Windows.Threading;
using System.Collections.Concurrent;
using DrariVo;

namespace i6kl;

public partial class MainWindow : Window, IComponentConnector, IStyleConnector
{
	/// <summary>
	/// Rebuilds the shared result list junkResultItems and the category rows from a fresh scan-result read.
	/// Counters are reset first, so calling it again replaces the previous results and does not add
	/// to them. When both result sets are empty, only eqtV is cleared and no rows are built.
	/// </summary>
	private void loadSCResultData()
	{
		try
		{
			cqVA.pqVB.nqWd = 0L;
			junkResultItems.Clear();
			cqVA.pqVB.SetJunkSize(0L);
			CleanerStore.SystemCleanerStore scanResults = new CleanerStore.SystemCleanerStore();
			Dictionary<string, List<CleanerItems.JunkItem>> junkItems = scanResults.GetJunkItems();
			Dictionary<string, List<CleanerItems.JunkItem>> extraItems = scanResults.GetTraceItems();
			long totalFiles = 0L;
			long totalSize = 0L;
			// The returned flag records whether redirection was changed here; it decides whether
			// RevertFsRedirection is called near the end of the method.
			bool releaseRequired = mT7.fTp.DisableFsRedirection();
			if (junkItems.Count <= 0 && extraItems.Count <= 0)
			{
				cqVA.pqVB.eqtV = false;
			}
			else
			{
				S6Cm = 0L;
				cqVA.pqVB.eqtV = true;
				DataTable categoryTable = new DataTable();
				categoryTable.Columns.Add("Date", typeof(string));
				categoryTable.Columns.Add("TotalFiles", typeof(int));
				categoryTable.Columns.Add("TotalSize", typeof(string));
				categoryTable.Columns.Add("ShowSize", typeof(bool));
				categoryTable.Columns.Add("Type", typeof(string));
				DataTable specialTable = categoryTable.Clone();
				List<CleanerItems.JunkItem> items = new List<CleanerItems.JunkItem>();
				mT7.fTp fileHelper = new mT7.fTp();
				int categoryIndex = 0;
				// The first pass builds one summary row per junk category. The four named
				// categories go to specialTable and every other category goes to categoryTable, so
				// the two tables never share a row.
				foreach (KeyValuePair<string, List<CleanerItems.JunkItem>> category in junkItems.ToList())
				{
					long fileCount = 0L;
					long categorySize = 0L;
					DateTime lastModified = DateTime.Now;
					List<CleanerItems.JunkItem> categoryFiles = category.Value;
					// If reading an item throws, the sums gathered so far are kept and the rest of
					// that category is skipped. fileCount below still uses the full list count.
					// lastModified ends as the found time of the last item read, or DateTime.Now
					// if the category is empty.
					try
					{
						foreach (CleanerItems.JunkItem file in categoryFiles.ToList())
						{
							categorySize += file.GetSizeInBytes();
							lastModified = file.GetFoundAt();
						}
					}
					catch (Exception)
					{
					}
					fileCount += categoryFiles.Count;
					DataRow row = null;
					DataTable targetTable = null;
					string categoryName = category.Key.ToString();
					if (categoryName == "Taskbar Jumplist" || categoryName == "Chkdsk File Fragments" || categoryName == "Memory Dumps" || categoryName == "Windows Log Files")
					{
						row = specialTable.NewRow();
						targetTable = specialTable;
					}
					else
					{
						row = categoryTable.NewRow();
						targetTable = categoryTable;
					}
					totalFiles += fileCount;
					totalSize += categorySize;
					row[0] = lastModified;
					row[1] = fileCount;
					// The size column shows this category's own size.
					row[2] = mT7.fTp.ATr(categorySize);
					row[3] = true;
					// The display type is derived from the category key: it is mapped to an index
					// with GetCategoryTypeValue, turned back into a name with GetCategoryKey, and underscores become spaces.
					// For example, a name like "Temp_Files" would display as "Temp Files".
					row[4] = scanResults.GetCategoryKey(Convert.ToInt32(scanResults.GetCategoryTypeValue(category.Key.ToString()))).ToString().Replace("_", " ");
					targetTable.Rows.Add(row);
					categoryIndex++;
				}
				// S6Cm starts from KqUA here, and the extra categories add their sizes to it in
				// the loop below.
				S6Cm = cqVA.pqVB.KqUA();
				// The second pass fills junkResultItems for the ordinary rows. Items are gathered
				// from every junk category whose GetCategoryTypeValue equals that of the row's
				// Type, so keys that map to the same type value are merged under one row.
				foreach (DataRow categoryRow in categoryTable.Rows)
				{
					items = new List<CleanerItems.JunkItem>();
					foreach (KeyValuePair<string, List<CleanerItems.JunkItem>> category in junkItems)
					{
						string typeName = categoryRow["Type"].ToString().Trim();
						if (typeName.Trim() == "Taskbar Jumplist".Trim() || typeName.Trim() == "Windows Log Files" || typeName.Trim() == "Memory Dumps" || typeName.Trim() == "Chkdsk File Fragments")
						{
							if (scanResults.GetCategoryTypeValue(typeName.Trim()) == scanResults.GetCategoryTypeValue(category.Key.ToString().Trim()))
							{
								items.AddRange(category.Value);
							}
						}
						if (scanResults.GetCategoryTypeValue(categoryRow["Type"].ToString().Trim()) == scanResults.GetCategoryTypeValue(category.Key.ToString().Trim()))
						{
							items.AddRange(category.Value);
						}
					}
					try
					{
						// Null entries are filtered out first. A single failing item is skipped by
						// the inner catch without stopping the other items.
						foreach (CleanerItems.JunkItem file in (from v in items
						where v != null
						select v).ToList())
						{
							try
							{
								MainWindow.FileResultRow resultItem = new MainWindow.FileResultRow();
								string detectedItem = (resultItem.DetectedItem = string.Empty);
								resultItem.DateModified = file.GetFoundAt().ToString();
								resultItem.ItemScanArea = scanResults.GetCategoryKey(Convert.ToInt32(scanResults.GetCategoryTypeValue(categoryRow["Type"].ToString().Trim().ToString()))).ToString().Replace("_", " ");
								resultItem.ScanArea = file.Name.ToString();
								resultItem.FileSize = mT7.fTp.ATr(file.GetSizeInBytes());
								resultItem.SetSize(file.GetSizeInBytes());
								resultItem.Filepath = file.FullPath;
								resultItem.ViewDetails = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS");
								resultItem.ManualFix = vqdk.IqdW.LoadString("IDS_OCC_MANUAL_FIX");
								junkResultItems.Add(resultItem);
							}
							catch (Exception)
							{
							}
						}
					}
					catch (Exception)
					{
					}
					items = null;
				}
				// The extra categories are published through JunkScan.JunkScanner.KTg before they are counted
				// here. The later reset of the local variable to null does not clear that
				// reference.
				JunkScan.JunkScanner.KTg = extraItems;
				// Each extra category counts only its non-null items, and showSize comes from the
				// last of those. For example, items sized 100 and 200 plus one null entry give a
				// fileCount of 2 and a size of ATr(300). A row is added only when fileCount is
				// above zero, so an empty or all-null category gets no row.
				foreach (string categoryKey in extraItems.Keys)
				{
					bool showSize = true;
					long fileCount = 0L;
					long categorySize = 0L;
					DateTime lastModified = DateTime.Now;
					List<CleanerItems.JunkItem> categoryFiles = null;
					extraItems.TryGetValue(categoryKey, out categoryFiles);
					// The key comes from Keys, so TryGetValue always finds the list.
					foreach (CleanerItems.JunkItem file in categoryFiles)
					{
						if (file != null)
						{
							showSize = file.ShowSize;
							fileCount++;
							categorySize += file.GetSizeInBytes();
							lastModified = file.GetFoundAt();
						}
					}
					S6Cm += categorySize;
					totalFiles += fileCount;
					totalSize += cqVA.pqVB.KqUA();
					if (fileCount > 0)
					{
						DataRow row = specialTable.NewRow();
						row[0] = lastModified;
						row[1] = fileCount;
						row[2] = mT7.fTp.ATr(categorySize);
						row[3] = showSize;
						row[4] = scanResults.GetCategoryKey(Convert.ToInt32(scanResults.GetCategoryTypeValue(categoryKey.ToString()))).ToString().Replace("_", " ");
						specialTable.Rows.Add(row);
					}
				}
				// The third pass fills junkResultItems for specialTable rows. A row can get items
				// from both junkItems (for the four named types only) and extraItems. In each
				// dictionary the last key with a matching type value wins, because TryGetValue
				// overwrites items. With no match, items stays an empty list.
				foreach (DataRow specialRow in specialTable.Rows)
				{
					string typeName = specialRow["Type"].ToString().Trim();
					items = new List<CleanerItems.JunkItem>();
					if (typeName.Trim() == "Taskbar Jumplist".Trim() || typeName.Trim() == "Windows Log Files" || typeName.Trim() == "Memory Dumps" || typeName.Trim() == "Chkdsk File Fragments")
					{
						foreach (KeyValuePair<string, List<CleanerItems.JunkItem>> category in junkItems)
						{
							if (scanResults.GetCategoryTypeValue(typeName.Trim()) == scanResults.GetCategoryTypeValue(category.Key.ToString().Trim()) && junkItems.ContainsKey(category.Key.Trim()))
							{
								junkItems.TryGetValue(category.Key.Trim(), out items);
							}
						}
						foreach (CleanerItems.JunkItem file in items.ToList())
						{
							try
							{
								if (file != null)
								{
									MainWindow.FileResultRow resultItem = new MainWindow.FileResultRow();
									string detectedItem = (resultItem.DetectedItem = string.Empty);
									resultItem.DateModified = file.GetFoundAt().ToString();
									resultItem.ScanArea = file.Name.ToString();
									resultItem.ItemScanArea = scanResults.GetCategoryKey(Convert.ToInt32(scanResults.GetCategoryTypeValue(specialRow["Type"].ToString().Trim().ToString()))).ToString().Replace("_", " ");
									resultItem.FileSize = mT7.fTp.ATr(file.GetSizeInBytes());
									resultItem.SetSize(file.GetSizeInBytes());
									resultItem.Filepath = file.FullPath;
									resultItem.ViewDetails = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS");
									resultItem.ManualFix = vqdk.IqdW.LoadString("IDS_OCC_MANUAL_FIX");
									junkResultItems.Add(resultItem);
								}
							}
							catch (Exception)
							{
							}
						}
					}
					items = new List<CleanerItems.JunkItem>();
					// items is reset here so that the junk items added above are not listed again
					// under extraItems.
					foreach (KeyValuePair<string, List<CleanerItems.JunkItem>> category in extraItems)
					{
						if (scanResults.GetCategoryTypeValue(specialRow["Type"].ToString().Trim()) == scanResults.GetCategoryTypeValue(category.Key.ToString().Trim()) && extraItems.ContainsKey(category.Key.Trim()))
						{
							extraItems.TryGetValue(category.Key.Trim(), out items);
						}
					}
					foreach (CleanerItems.JunkItem file in items.ToList())
					{
						try
						{
							if (file != null)
							{
								MainWindow.FileResultRow resultItem = new MainWindow.FileResultRow();
								string detectedItem = (resultItem.DetectedItem = string.Empty);
								resultItem.DateModified = file.GetFoundAt().ToString();
								resultItem.ScanArea = file.Name.ToString();
								resultItem.ItemScanArea = scanResults.GetCategoryKey(Convert.ToInt32(scanResults.GetCategoryTypeValue(specialRow["Type"].ToString().Trim().ToString()))).ToString().Replace("_", " ");
								resultItem.FileSize = mT7.fTp.ATr(file.GetSizeInBytes());
								resultItem.SetSize(file.GetSizeInBytes());
								resultItem.Filepath = file.FullPath;
								resultItem.ViewDetails = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS");
								resultItem.ManualFix = vqdk.IqdW.LoadString("IDS_OCC_MANUAL_FIX");
								junkResultItems.Add(resultItem);
							}
						}
						catch (Exception)
						{
						}
					}
					items = null;
				}
				extraItems = null;
				// The count and size are converted through NotBelowZero only when both flags are set. L6jK
				// records that this conversion took place.
				if (cqVA.pqVB.sqWW && cqVA.pqVB.hqWk)
				{
					_ = (int)F6tU.h6tV.NotBelowZero(junkResultItems.Count);
					cqVA.pqVB.SetJunkSize(F6tU.h6tV.NotBelowZero(Convert.ToInt32(cqVA.pqVB.KqUA())));
					L6jK = true;
				}
				// The counter is incremented by the list size rather than assigned. It was zeroed
				// at the top of the method, so after one load it equals junkResultItems.Count.
				cqVA.pqVB.nqWd += junkResultItems.Count;
				// The stored values are the file total summed across both passes and the current
				// KqUA value.
				setRegistryValue(totalFiles, cqVA.pqVB.KqUA());
				categoryTable = null;
				specialTable = null;
				extraItems = null;
				junkItems = null;
				scanResults = null;
			}
			if (releaseRequired)
			{
				mT7.fTp.RevertFsRedirection();
			}
		}
		catch (Exception ex)
		{
			// Items added before an exception stay in junkResultItems, so a failed load can leave
			// the list partly filled.
			U62d.wV9("loadSCResultData()", ex.Message);
		}
	}

	public void CloseScanCompletedDialog()
	{
		try
		{
			// The close action is routed through W6XH and is not called directly.
			W6XH(new Action(CloseScanCompletedDialogAction));
		}
		catch (Exception ex)
		{
			U62d.wV9("CloseScanCompletedDialog()", ex.Message);
		}
	}

	public void ShowScanCompletedDialog(eTab enum_Number)
	{
		// The context object carries the owner and the tab, so its parameterless
		// ShowScanResultDialog can be passed as an Action to W6XH.
		ScanResultDialogContext tabSwitch = new ScanResultDialogContext();
		tabSwitch.Owner = this;
		tabSwitch.Tab = enum_Number;
		try
		{
			// Any dialog that is already open is closed before the new one is queued, so two
			// result dialogs are not stacked.
			CloseScanCompletedDialog();
			W6XH(new Action(tabSwitch.ShowScanResultDialog));
		}
		catch (Exception ex)
		{
			U62d.wV9("Mainwindow | loadSCResultData() | Exception: ", ex.Message);
		}
	}

	public TextBlock HighlightCountInHeader(TextBlock txtbl_HeaderDecorated, string str_Header, long no_ofProblems)
	{
		try
		{
			// Only the first occurrence of the count's digit text is highlighted. If the digits
			// are not found, problemIndex is -1 and every character stays plain.
			int problemIndex = str_Header.IndexOf(no_ofProblems.ToString());
			txtbl_HeaderDecorated.Inlines.Clear();
			int position = 0;
			// The header is rebuilt one character Run at a time. For "Found 12 issues" with a
			// count of 12, characters 0 to 5 are plain, a bold coloured "12" run is added at
			// position 6, position jumps to 8, and the rest stay plain.
			while (position < str_Header.Length)
			{
				if (problemIndex == position)
				{
					string countText = no_ofProblems.ToString();
					txtbl_HeaderDecorated.Inlines.Add(new Run(countText)
					{
						Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffc223"),
						FontWeight = FontWeights.Bold
					});
					position += countText.Length;
				}
				else
				{
					txtbl_HeaderDecorated.Inlines.Add(new Run(str_Header[position].ToString()));
					position++;
				}
			}
			return txtbl_HeaderDecorated;
		}
		catch (Exception ex)
		{
			U62d.wV9("Mainwindiw | HomeTabHeaderDecorate() ", ex.Message);
			// A null header or TextBlock ends up here, and the caller receives null in place of
			// the TextBlock.
			return null;
		}
	}

	public bool Y6GT(string Message_)
	{
		try
		{
			// Modal confirmation whose answer is read from cqVA.pqVB.hqWq after ShowDialog
			// returns, not from ShowDialog's own result.
			ConfirmDialogs.ConfirmDialog confirmDialog = new ConfirmDialogs.ConfirmDialog(Message_);
			confirmDialog.Activate();
			confirmDialog.Owner = this;
			// Setting Topmost on and then off brings the dialog to the front without leaving it
			// pinned above other windows.
			confirmDialog.Topmost = true;
			confirmDialog.Topmost = false;
			g6BJ(confirmDialog.MainGrid);
			r6XI(this);
			// ShowDialog blocks until the dialog closes. D6Xz then undoes the r6XI call made on
			// this window just before it.
			confirmDialog.ShowDialog();
			D6Xz(this);
			return cqVA.pqVB.hqWq;
		}
		catch (Exception ex)
		{
			U62d.wV9("Mainwindow | loadSCResultData() | Exception: ", ex.Message);
			return false;
		}
	}

	/// <summary>
	/// Shows a modal message owned by win_Parent. j6XY and ClearEffectOverChild are applied to that
	/// parent around the blocking ShowDialog. On any exception it returns false.
	/// </summary>
	public bool M6GB(Window win_Parent, string Message_, bool isCustODialogue = false)
	{
		try
		{
			MessageDialogs.MessageDialogBox messageDialog = new MessageDialogs.MessageDialogBox(Message_, isCustODialogue);
			messageDialog.Activate();
			messageDialog.Owner = win_Parent;
			messageDialog.Topmost = true;
			messageDialog.Topmost = false;
			g6BJ(messageDialog.MainGrid);
			j6XY(win_Parent);
			messageDialog.ShowDialog();
			ClearEffectOverChild(win_Parent);
			return cqVA.pqVB.hqWq;
		}
		catch (Exception ex)
		{
			U62d.wV9("Mainwindow | loadSCResultData() | Exception: ", ex.Message);
			return false;
		}
	}

	public bool ShowChoiceDialog(Window win_Parent, string Message_, bool CloseButton = false, bool IsAccept = false)
	{
		try
		{
			// Unlike M6GB, the dialog is owned by this window while the effect calls target
			// win_Parent.
			ChoiceDialogs.ChoiceDialog messageDialog = new ChoiceDialogs.ChoiceDialog(Message_, CloseButton, IsAccept);
			messageDialog.Activate();
			messageDialog.Owner = this;
			messageDialog.Topmost = true;
			messageDialog.Topmost = false;
			g6BJ(messageDialog.MainGrid);
			j6XY(win_Parent);
			messageDialog.ShowDialog();
			ClearEffectOverChild(win_Parent);
			return cqVA.pqVB.hqWq;
		}
		catch (Exception ex)
		{
			U62d.wV9("Mainwindow | loadSCResultData() | Exception: ", ex.Message);
			return false;
		}
	}

	/// <summary>
	/// Expects "path|category". A missing file returns before any UI refresh. When the path has no
	/// '|', parts[1] throws after deletion, and the exception is logged by the catch.
	/// </summary>
	public void TempControlManualFix(string strFilepath)
	{
		try
		{
			bool confirmed = Y6GT(vqdk.IqdW.LoadString("IDS_CONFIRMATION_DIALOG_BOX_MESSAGE_TO_DELETE"));
			if (!confirmed)
			{
				return;
			}
			// The argument is "path|category", as the file's manual-fix link hands it (FileResultRow.ManualFixTag).
			string[] parts = strFilepath.Split('|');
			if (!File.Exists(parts[0]))
			{
				return;
			}
			FileInfo info = new FileInfo(parts[0]);
			// The store record and list entry are removed only when the file deletion succeeds.
			// The refresh calls below run either way.
			bool deleted = DeleteFileSystemCleanTemp(info, mT7.fTp.GetShellFolderPath(mT7.fTp.CSIDL.CSIDL_SYSTEM), returnFileTup: true, systemCleanerUpdate: true);
			if (deleted)
			{
				new CleanerStore.SystemCleanerStore().DeleteTempFile(parts[0]);
				RemoveItemFromTempList(parts[0], parts[1]);
			}
			SetTempTabItemsValue(false);
			RefreshCareStatusOnUIThread();
			setTempCountOnHeader(cqVA.pqVB.LqWw);
			SetOCCTag();
			ShowHideNoItemFoundTemp(cqVA.pqVB.LqWw);
			ShowManualFixUpgradeDialog(MainWindow.eManualFixModule.Temp);
		}
		catch (Exception ex)
		{
			U62d.wV9("TempControlManualFix()", ex.Message);
		}
	}

	public void JunkControlManualFix_CategoryWise(string strCategory, int itemCount)
	{
		try
		{
			// d6j8 blocks a second category clean while one is running. It is set only after the
			// user confirms and is cleared in OBgCleanJunk_CatWise_RunWorkerCompleted.
			if (d6j8)
			{
				return;
			}
			bool confirmed = false;
			// An itemCount of exactly 1 selects the singular message. Any other value, including
			// 0, selects the plural one.
			confirmed = ((itemCount != 1) ? Y6GT(string.Format(vqdk.IqdW.LoadString("IDS_MSG_SURE_TO_DELETE_JUNK"), itemCount)) : Y6GT(string.Format(vqdk.IqdW.LoadString("IDS_MSG_SURE_TO_DELETE_JUNK_ONE"), itemCount)));
			if (!confirmed)
			{
				return;
			}
			if (ucResultsJunk == null)
			{
				ucResultsJunk = new JunkResults.UCResults_Junk();
			}
			d6j8 = true;
			ucResultsJunk.txtJunkEntries.Text = "";
			ucResultsJunk.AnalyzingPC.Text = vqdk.IqdW.LoadString("IDS_OCC_CLEANING_TITILE");
			ucResultsJunk.ScanProgressDesc.Text = vqdk.IqdW.LoadString("STR_MSG_CLEANING_DESC_CAT");
			ucResultsJunk.JunkCleanBtn.IsEnabled = false;
			ucResultsJunk.btnCleanNowUpper.IsEnabled = false;
			ucResultsJunk.JunkRescanBtn.Visibility = Visibility.Collapsed;
			W6XH(new Action(ShowJunkCleaning));
			ucResultsJunk.InvokeShowScanningPanel();
			BackgroundWorker cleanWorker = new BackgroundWorker();
			cleanWorker.WorkerReportsProgress = true;
			cleanWorker.DoWork += OBgCleanJunk_CatWise_DoWork;
			cleanWorker.RunWorkerCompleted += OBgCleanJunk_CatWise_RunWorkerCompleted;
			// The category name travels to DoWork as e.Argument.
			cleanWorker.RunWorkerAsync(strCategory);
		}
		catch (Exception ex)
		{
			U62d.wV9("JunkControlManualFix_CategoryWise()", ex.Message);
		}
	}

	public void TempControlManualFix_CategoryWise(string strCategory, int itemCount)
	{
		try
		{
			// d6jg guards the temp clean the same way d6j8 guards the junk clean, and is set below
			// just before the worker starts.
			if (d6jg)
			{
				return;
			}
			bool confirmed = false;
			confirmed = ((itemCount != 1) ? Y6GT(string.Format(vqdk.IqdW.LoadString("IDS_MSG_SURE_TO_DELETE_TEMP"), itemCount)) : Y6GT(string.Format(vqdk.IqdW.LoadString("IDS_MSG_SURE_TO_DELETE_TEMP_ONE"), itemCount)));
			if (!confirmed)
			{
				return;
			}
			if (ucResultsTemp == null)
			{
				ucResultsTemp = new TempResultsScreen.ucResults_Temp();
			}
			d6jg = true;
			ucResultsTemp.txtTempEntries.Text = "";
			ucResultsTemp.AnalyzingPC.Text = vqdk.IqdW.LoadString("IDS_OCC_CLEANING_TITILE");
			ucResultsTemp.ScanProgressDesc.Text = vqdk.IqdW.LoadString("STR_MSG_CLEANING_DESC_CAT");
			ucResultsTemp.TempCleanBtn.IsEnabled = false;
			ucResultsTemp.btnCleanNowUpper.IsEnabled = false;
			ucResultsTemp.TempRescanBtn.Visibility = Visibility.Collapsed;
			TbTempFiles.Content = ucResultsTemp;
			ucResultsTemp.ShowScanningPanel();
			Q6w1(true, MainWindow.eFixAllModule.Temp);
			BackgroundWorker cleanWorker = new BackgroundWorker();
			cleanWorker.WorkerReportsProgress = true;
			cleanWorker.DoWork += oBgCleanTemp_CatWise_DoWork;
			cleanWorker.RunWorkerCompleted += oBgCleanTemp_CatWise_RunWorkerCompleted;
			cleanWorker.RunWorkerAsync(strCategory);
		}
		catch (Exception ex)
		{
			U62d.wV9("TempControlManualFix_CategoryWise()", ex.Message);
		}
	}

	private void OBgCleanJunk_CatWise_DoWork(object sender, DoWorkEventArgs e)
	{
		try
		{
			PathAction cleanState = new PathAction();
			cleanState.Owner = this;
			cleanState.Path = e.Argument as string;
			// The literal "Recycle Bin" category is emptied through RemoveRBJunk. Every other name
			// goes through DeleteCategoryItems.
			if (cleanState.Path == "Recycle Bin")
			{
				RemoveRBJunk();
			}
			else
			{
				DeleteCategoryItems(userInitiated: true, cleanState.Path);
			}
			// The worker waits two seconds after deleting, then passes cleanState.Run to W6XH
			// instead of running it on the worker thread.
			Thread.Sleep(2000);
			W6XH(new Action(cleanState.Run));
		}
		catch (Exception ex)
		{
			// Exceptions are logged here, so they never reach RunWorkerCompleted as e.Error.
			U62d.wV9("OBgCleanJunk_CatWise_DoWork()", ex.Message);
		}
	}

	private void OBgCleanJunk_CatWise_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
	{
		try
		{
			if (junkScanItem == null)
			{
				junkScanItem = new ScanItemViews.ucScanItems();
			}
			// The busy flag is cleared before the refresh calls, so a later failure in this
			// handler does not block the next category clean.
			d6j8 = false;
			RefreshCareStatusOnUIThread();
			SetOCCTag();
			setJunkCountOnHeader(cqVA.pqVB.nqWd);
			SetJunkTabItemsValue(false);
			ShowHideNoItemFoundJunk(cqVA.pqVB.nqWd);
			EnableDisableJunkControl(true);
			ShowManualFixUpgradeDialog(MainWindow.eManualFixModule.Junk);
			if (ucResultsJunk != null)
			{
				ucResultsJunk.InvokeShowScanHeader();
				// ItemsSource is cleared so that setJunkResultGrid at the end can rebind the
				// category list.
				ucResultsJunk.itemJunkCategory.ItemsSource = null;
			}
			HideScanningPanel(true, MainWindow.eFixAllModule.Junk);
			setJunkResultGrid();
		}
		catch (Exception ex)
		{
			U62d.wV9("OBgCleanJunk_CatWise_RunWorkerCompleted()", ex.Message);
		}
	}

	public void JunkControlManualFix(string strFilepath)
	{
		try
		{
			// Unlike the category-wide fix, this path does not check d6j8.
			if (!Y6GT(vqdk.IqdW.LoadString("IDS_CONFIRMATION_DIALOG_BOX_MESSAGE_TO_DELETE")))
			{
				return;
			}
			bool removed = false;
			string[] parts = strFilepath.Split('|');
			if (File.Exists(parts[0]))
			{
				FileInfo info = new FileInfo(parts[0]);
				removed = DeleteFileSystemCleanTemp(info, mT7.fTp.GetShellFolderPath(mT7.fTp.CSIDL.CSIDL_SYSTEM), returnFileTup: true);
				if (removed)
				{
					_ = new CleanerStore.SystemCleanerStore().DeleteJunkFile(parts[0]);
				}
			}
			else
			{
				// A path that is not on disk is first tried as a recycle-bin item. If that fails,
				// K6Gl and DeleteJunkFile receive the whole "path|category" string, and removed is
				// forced true so the list entry is still dropped.
				removed = deleteRecycleBinItem(parts[0]);
				if (removed)
				{
					_ = new CleanerStore.SystemCleanerStore().DeleteRecycleBinItem(parts[0]);
				}
				else
				{
					K6Gl(strFilepath);
					removed = true;
					_ = new CleanerStore.SystemCleanerStore().DeleteJunkFile(strFilepath);
				}
			}
			if (removed)
			{
				// As in the temp fix, a missing '|' makes parts[1] throw, and the exception is
				// logged by the catch below.
				RemoveItemFromJunkList(parts[0], parts[1]);
			}
			if (junkScanItem == null)
			{
				junkScanItem = new ScanItemViews.ucScanItems();
			}
			RefreshCareStatusOnUIThread();
			SetOCCTag();
			setJunkCountOnHeader(cqVA.pqVB.nqWd);
			SetJunkTabItemsValue(false);
			ShowHideNoItemFoundJunk(cqVA.pqVB.nqWd);
			EnableDisableJunkControl(true);
			ShowManualFixUpgradeDialog(MainWindow.eManualFixModule.Junk);
		}
		catch (Exception ex)
		{
			U62d.wV9("JunkControlManualFix()", ex.Message);
		}
	}

	private void RemoveItemFromJunkList(string strFilepath, string strOcc)
	{
		try
		{
			long itemSize = 0L;
			// Finds the first row whose Filepath equals the path exactly. The break after the
			// update means removing inside the loop cannot skip an index. If no row matches,
			// nothing changes.
			for (int i = 0; i < junkResultItems.Count; i++)
			{
				try
				{
					FileResultRow item = junkResultItems[i];
					if (!(strFilepath == item.Filepath))
					{
						continue;
					}
					CategoryItemFilter match = new CategoryItemFilter();
					itemSize = item.GetSize();
					junkResultItems.Remove(item);
					// The category is matched by trimmed ItemScanArea against strOcc.
					match.category = junkCategories.FirstOrDefault((CategoryRow vqw) => vqw.ItemScanArea.Trim() == strOcc.Trim());
					if (match.category != null)
					{
						CategoryRow category = match.category;
						int remaining = category.ItemCount - 1;
						category.ItemCount = remaining;
						CategoryRow sizedCategory = match.category;
						// The category size is recomputed by summing the remaining rows that pass
						// MatchesCategory, not by subtracting the removed size.
						string categorySize = SizeText.SizeFormat.FormatSize(junkResultItems.Where(match.MatchesCategory).Sum((FileResultRow vqh) => vqh.GetSize()));
						sizedCategory.CategorySize = categorySize;
						if (match.category.ItemCount <= 0)
						{
							junkCategories.Remove(match.category);
							// ucResultsJunk is not null-checked here. If it is null, this throws, is logged
							// by the inner catch, and the loop moves on to the next index,
							// skipping the counter updates below.
							ucResultsJunk.itemJunkCategory.Items.Refresh();
						}
					}
					// Example: with KqUA at 5000 and a removed item of 1024, the junk size becomes
					// 3976, and nqWd becomes the remaining list count.
					cqVA.pqVB.nqWd = junkResultItems.Count;
					cqVA.pqVB.SetJunkSize(cqVA.pqVB.KqUA() - itemSize);
					break;
				}
				catch (Exception ex)
				{
					// A failure in one iteration is logged and the loop continues with the next
					// index.
					U62d.wV9("JunkControlManualFix() | Inner: ", ex.Message);
				}
			}
		}
		catch (Exception ex2)
		{
			U62d.wV9("RemoveItemFromJunkList(): ", ex2.Message);
		}
	}
}
