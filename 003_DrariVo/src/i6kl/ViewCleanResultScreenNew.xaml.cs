/*
 * Finishes a temp-file clean run done by a BackgroundWorker, and builds the right-click menus and
 * menu actions for the scan result views of MainWindow. The DoWork handler records the
 * before-clean totals in cqVA.pqVB, calls RemoveTempFiles, and passes its bool argument through as
 * the result. The completion handler then turns those totals into a cleaned amount and refreshes
 * the temp screen. dg_MouseRightButtonUp picks a menu by scannerCategory and the hit-tested row,
 * and stores the selection that the click handlers read later: the malware key goes in
 * cqVA.pqVB.SelectedSpywareItem, while the folder and properties handlers share the path field
 * r6jv. Each handler catches its own exceptions and logs them through U62d.wV9 with a label
 * string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

namespace i6kl
{
    public partial class MainWindow : Window, IComponentConnector, IStyleConnector
    {
        /// <summary>
        /// DoWork handler of the temp-clean worker. mqtj takes LqWw and hqtR takes cqUp() before
        /// anything is removed, so the completion handler can compare them with the values left
        /// after cleaning. e.Argument must be a boxed bool; any other value makes the cast throw,
        /// and the catch logs it with e.Result left unset.
        /// </summary>
        private void oBgCleanTemp_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {

                cqVA.pqVB.mqtj = cqVA.pqVB.LqWw;
                cqVA.pqVB.hqtR = cqVA.pqVB.cqUp();
                // Tabs are disabled here only when the argument is false. The same flag, copied to
                // e.Result, later decides whether the completion handler enables them again with
                // enableDisableTabs(true, true).
                bool notCancelled = !(bool)e.Argument;
                if (notCancelled)
                {
                    enableDisableTabs(false, true);
                }
                // The flag is copied before the removal starts, so the completion handler can read
                // it whatever the removal does.
                e.Result = e.Argument;
                RemoveTempFiles();
            }
            catch (Exception ex)
            {
                U62d.wV9("oBgCleanTemp_DoWork()", ex.Message);
            }
        }
        /// <summary>
        /// Runs after DoWork returns. It makes sure the temp result control exists, reloads the
        /// temp grid, works out the cleaned amounts and shows the completion control. It then
        /// restores the tabs, resets the scan texts and panels, and updates the temp tab values.
        /// </summary>
        private void oBgCleanTemp_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // ucResultsTemp is created here when missing, so the later calls on it in this
                // method have an instance to work with.
                bool noScanScreen = ucResultsTemp == null;
                if (noScanScreen)
                {
                    ucResultsTemp = new TempResultsScreen.ucResults_Temp();
                }
                loadTempResultData();
                setTempResultGrid();
                // When xqWJ is set, mqtj and hqtR become the distance between the before values
                // stored in DoWork and the current ones. Example: mqtj was set to LqWw = 5000
                // before cleaning, and RemoveTempFiles then set LqWw to 0, so mqtj becomes |5000 -
                // 0| = 5000. If hqtR held 80 and cqUp() now returns 30, hqtR becomes 50. Math.Abs
                // keeps both results non-negative whichever value is larger.
                bool recalculate = cqVA.pqVB.xqWJ;
                if (recalculate)
                {
                    cqVA.pqVB.mqtj = Math.Abs(cqVA.pqVB.mqtj - cqVA.pqVB.LqWw);
                    cqVA.pqVB.hqtR = Math.Abs(cqVA.pqVB.hqtR - cqVA.pqVB.cqUp());
                }
                // cleanedSize is a local copy that feeds only the completion control below.
                long cleanedSize = cqVA.pqVB.hqtR;
                bool adjustSize = cqVA.pqVB.hqWk;
                bool notRegistered;
                // When D6XU() returns false, the reported size is passed through NotBelowZero before
                // display. The value in hqtR itself is left unchanged.
                if (adjustSize)
                {
                    notRegistered = !D6XU();
                    if (notRegistered)
                    {
                        cleanedSize = F6tU.h6tV.NotBelowZero(cleanedSize);
                    }
                }
                // The tab's Tag is cleared and WqDW is reset whether or not new content is placed.
                TbTempFiles.Tag = null;
                cqVA.pqVB.WqDW = false;
                // The completion control replaces the tab content only when mqtj is positive. With
                // 0, the tab keeps what it already shows. When xqWJ is off, mqtj still holds the
                // before value copied in DoWork.
                bool hasCleaned = cqVA.pqVB.mqtj > 0L;
                if (hasCleaned)
                {
                    TbTempFiles.Content = LoadCleanCompletedControl("Temp", cleanedSize);
                }
                // The counter read by h6cg and written by N6c4 goes up by one on each completed
                // run. The J6cw/B6cs pair further down works the same way.
                X62q.N6c4(X62q.h6cg() + 1);
                W6XH(UpdateUnUsedAppHeaderFinal);
                // e.Result carries the bool copied in DoWork. When it is false, the tabs disabled
                // there are enabled again here.
                bool notCancelled = !(bool)e.Result;
                if (notCancelled)
                {
                    enableDisableTabs(true, true);
                }
                X62q.J6cw(X62q.B6cs() + 1);
                bool hasScanScreen = ucResultsTemp != null;
                if (hasScanScreen)
                {
                    // The stop text is reset to the localized cancel-scan string.
                    ucResultsTemp.TempStopScanText.Text = vqdk.IqdW.LoadString("IDS_MSG_Cancel_Scan");
                    // The argument to EnableDisableTempControl depends on whether any temp items are still listed
                    // after removal.
                    bool hasTempItems = tempResultItems.Count > 0;
                    if (hasTempItems)
                    {
                        EnableDisableTempControl(true);
                    }
                    else
                    {
                        EnableDisableTempControl(false);
                    }
                }
                // ucResultsTemp is not null here in the normal path, because it was created at the
                // start of this method when missing.
                ucResultsTemp.HideScanningPanel();
                cqVA.pqVB.HqD2 = false;
                HideScanningPanel(true, eFixAllModule.Temp);
                // Receives the current count of tempResultItems, which is 0 when RemoveTempFiles
                // managed to clear the list.
                ShowHideNoItemFoundTemp(tempResultItems.Count, false, "");
                j6AJ();
                SetTempTabItemsValue(false);
            }
            catch (Exception ex)
            {
                U62d.wV9("oBgCleanTemp_RunWorkerCompleted()", ex.Message);
            }
        }
        /// <summary>
        /// Removes the files for a single scan area. DeleteAllItemsSystemCleanerTempCatWise fills n6jd, and SystemCleanerStore.UpdateTempFilesDBAfterCleaning processes that
        /// list. Unlike the parameterless overload, it does not reset LqWw or tempResultItems.
        /// </summary>
        private void RemoveTempFiles(string area)
        {
            try
            {
                // n6jd, vqtD and d6j6 are reset first, so the list handed to the remover holds
                // only what this call gathers.
                n6jd.Clear();
                cqVA.pqVB.vqtD = 0L;
                d6j6 = false;
                DeleteAllItemsSystemCleanerTempCatWise(area);
                try
                {
                    // The remover has its own try, so its failure is logged as the inner error,
                    // while the outer catch covers the reset and gathering steps.
                    CleanerStore.SystemCleanerStore remover = new CleanerStore.SystemCleanerStore();
                    remover.UpdateTempFilesDBAfterCleaning(n6jd);
                    remover = null;

                }
                catch (Exception ex)
                {
                    U62d.wV9("RemoveTempFiles() - inner", ex.Message);
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("RemoveTempFiles()", ex.Message);
            }
        }
        /// <summary>
        /// Removes the files for every temp area. DeleteAllItemsSystemCleanerTemp fills n6jd, then the remover acts on it, and
        /// finally the temp totals and the result list tempResultItems are cleared. The completion handler
        /// reads tempResultItems.Count afterwards.
        /// </summary>
        private void RemoveTempFiles()
        {
            try
            {
                // Same reset as the single-area overload, so n6jd starts empty before
                // DeleteAllItemsSystemCleanerTemp fills it.
                n6jd.Clear();
                cqVA.pqVB.vqtD = 0L;
                d6j6 = false;
                DeleteAllItemsSystemCleanerTemp();
                try
                {
                    // HT4 on JunkScanner is emptied before the temp database update runs.
                    JunkScan.JunkScanner.HT4.Clear();
                    CleanerStore.SystemCleanerStore remover = new CleanerStore.SystemCleanerStore();
                    // When sqWW is set, n6jd is emptied, so UpdateTempFilesDBAfterCleaning
                    // receives an empty list even though the gathering call above has already run.
                    bool skipFiles = cqVA.pqVB.sqWW;
                    if (skipFiles)
                    {
                        n6jd.Clear();
                    }
                    remover.UpdateTempFilesDBAfterCleaning(n6jd);
                    remover = null;
                    // Zeroed only after the remover returns. If UpdateTempFilesDBAfterCleaning throws, LqWw and tempResultItems keep
                    // their pre-clean values.
                    cqVA.pqVB.LqWw = 0L;
                    tempResultItems.Clear();
                }
                catch (Exception ex)
                {
                    U62d.wV9("RemoveTempFiles() - inner", ex.Message);
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("RemoveTempFiles()", ex.Message);
            }
        }
        /// <summary>
        /// Builds a new menu on every call, holding one Ignore entry whose Click runs
        /// m_IgnoreMalwareCategory. On an exception, the menu is returned as far as it was filled,
        /// which may be empty.
        /// </summary>
        private ContextMenu f_FillMalwareCategoryContextMenuList()
        {
            ContextMenu menu = new ContextMenu();
            try
            {
                List<MenuItem> items = new List<MenuItem>();
                MenuItem ignoreItem = new MenuItem
                {
                    Header =  vqdk.IqdW.LoadString("IDS_IGNORE_TEXT"),
                    Name = "Ignore"
                };
                // The menu and its items are new on each call, so each handler is attached once
                // per item and an earlier menu is simply replaced by the caller.
                ignoreItem.Click += new RoutedEventHandler(m_IgnoreMalwareCategory);
                items.Add(ignoreItem);
                foreach (var item in items)
                {
                    menu.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("f_FillMalwareCategoryContextMenuList() ", ex.Message);
            }
            return menu;
        }
        /// <summary>
        /// Adds the category stored in SelectedSpywareItem to the spyware ignore list. It then drops the matching
        /// group from the current results, rewrites the log, and refreshes the malware view. SelectedSpywareItem
        /// has the form "&lt;id&gt;|&lt;category name&gt;", as set when the expander is
        /// right-clicked.
        /// </summary>
        private void m_IgnoreMalwareCategory(object sender, RoutedEventArgs e)
        {
            try
            {
                bool hasSelection = !string.IsNullOrEmpty(cqVA.pqVB.SelectedSpywareItem);
                if (hasSelection)
                {
                    // KeyMatch gets the part of SelectedSpywareItem before the first '|' and acts
                    // as the predicate for finding the category group. Example: for "A|B" the key
                    // is "A"; a string without '|' gives the whole string.
                    KeyMatch categoryFilter = new KeyMatch();
                    bool added = false;
                    // t67y is created on first use, so the ignore list can be written even when no
                    // earlier code created it.
                    bool noIgnoreList = t67y == null;
                    if (noIgnoreList)
                    {
                        t67y = new MalwareScan.zhy();
                    }
                    // The whole selection string, not just the key, goes to the spyware ignore
                    // list.
                    t67y.AddToIgnoreList(cqVA.pqVB.SelectedSpywareItem, pee.pex.eIgnoreListType.Spyware, true,  out added);
                    categoryFilter.Key =cqVA.pqVB.SelectedSpywareItem.Split('|')[0];
                    bool hasResults;
                    try
                    {
                        hasResults = t67y != null && t67y.blT() != null;
                        if (hasResults)
                        {
                            // matches is a deferred query, so each First call enumerates blT()
                            // again. First throws when no group matches. The inner catch logs that
                            // and skips the log rewrite, but the cleanup after the catch still
                            // runs.
                            IEnumerable<KeyValuePair<string, List<ScanResults.UiT>>> matches = t67y.blT().Where(categoryFilter.Matches);
                            KeyValuePair<string, List<ScanResults.UiT>> firstMatch = matches.First();
                            // The size of the matched group is read before removal and later
                            // reported to X1Q as the removed count.
                            int removedCount = firstMatch.Value.Count;

                            // The removal key is the value that CachedLambdas.dqOw projects from
                            // the first match. The delegate is built once and cached in that
                            // static field.
                            t67y.blT().Remove(matches.Select(CachedLambdas.dqOw ?? (CachedLambdas.dqOw = CachedLambdas.Instance.XqQC)).First());
                            ResultLogs.W7k logWriter = new ResultLogs.W7k();
                            // A log name is made once and then reused by later calls. It is "log_"
                            // followed by day-month-two-digit-year and a 12-hour time in hh-mm-ss,
                            // with no AM/PM marker.
                            bool noLogName = string.IsNullOrEmpty(r6CR);
                            if (noLogName)
                            {
                                r6CR = "log_" + DateTime.Now.ToString("dd-MM-yy_hh-mm-ss");
                            }
                            logWriter.F70(t67y.blT(), r6CR);
                            // The total is the sum that CachedLambdas.hqOG takes over the groups
                            // left after the removal above.
                            int totalCount = t67y.blT().Sum(CachedLambdas.hqOG ?? (CachedLambdas.hqOG = CachedLambdas.Instance.OqQj));
                            wkC.gk2.nwz.X1Q(r6CR, totalCount, removedCount, true, ((MalwareScan.zhy.slb() > 0) ? 3 : 0), t67y.Fl7(), P6Co);
                        }
                    }
                    catch (Exception ex)
                    {
                        U62d.wV9("Mainwindow | m_IgnoreMalwareCategory() | Inner exception: ", ex.Message);
                    }
                    // The malware lists and counters are emptied whether or not the inner block
                    // succeeded. loadMalwareResultView then rebuilds the view from the current
                    // state.
                    F6CY.Clear();
                    z6jq.Clear();
                    cqVA.pqVB.BqW4 = 0L;
                    C628 = 0;
                    bool hasResultView = ucMalwareResults != null;
                    if (hasResultView)
                    {
                        ucMalwareResults.ShowScanningPanel(false);
                        ucMalwareResults.ShowScanDoneButtons(true);
                    }
                    loadMalwareResultView();
                    // This call is outside the ucMalwareResults null check above.
                    ucMalwareResults.ShowScanningMessage(false, "");
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("m_IgnoreMalwareCategory() ", ex.Message);
            }
        }
        /// <summary>
        /// Builds a new menu with one Copy Description item bound to m_CopyDescription. On an
        /// exception, the menu is returned as far as it was filled.
        /// </summary>
        private ContextMenu f_FillRCPContextMenuList(bool extended = false)
        {
            ContextMenu menu = new ContextMenu();
            try
            {
                List<MenuItem> items = new List<MenuItem>();
                MenuItem copyItem = new MenuItem
                {
                    Header =  vqdk.IqdW.LoadString("IDS_MSG_DATAGRIDROW_CONTEXT_MENU_RCP_Copy_Description"),
                    Name = "CopyDescription"
                };
                copyItem.Click += new RoutedEventHandler(m_CopyDescription);
                items.Add(copyItem);
                foreach (var item in items)
                {
                    menu.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("f_FillRCPContextMenuList() ", ex.Message);
            }
            return menu;
        }
        /// <summary>
        /// Copies the DetectedItem of the selected row in the ListView returned by
        /// FindDataGridInItemContainerRCP. When the list is empty, y6jl keeps its earlier value and
        /// that value is copied. A null y6jl, which Clipboard.SetText rejects, or a missing
        /// selection makes the call throw, and the catch logs it.
        /// </summary>
        private void m_CopyDescription(object sender, RoutedEventArgs e)
        {
            try
            {
                ListView listView = FindDataGridInItemContainerRCP();
                bool hasItems = listView.Items.Count > 0;
                if (hasItems)
                {
                    y6jl = ((DetectionRow)listView.SelectedItem).DetectedItem;
                }
                Clipboard.SetText(y6jl);
            }
            catch (Exception ex)
            {
                U62d.wV9("m_GotoFolder() ", ex.Message);
            }
        }
        /// <summary>
        /// Walks up the visual tree from current through VisualTreeHelper.GetParent and returns the
        /// first element of type T, which may be current itself. It returns null when current is
        /// null or the root is passed without a match. Example: a hit on a TextBlock inside a grid
        /// cell returns the enclosing DataGridCell.
        /// </summary>
        public static T FindAncestor<T>(DependencyObject current) 
            where T : DependencyObject
        {
            while (current != null)
            {
                bool found = current is T;
                if (found)
                {
                    return current as T;
                }
                current = VisualTreeHelper.GetParent(current);
            }
            return default(T);
        }
        /// <summary>
        /// Decides on right-button release which context menu to attach, based on scannerCategory.
        /// The sender is cast to DataGrid, ListView and Expander at once, and only the cast
        /// matching its real type is non-null. The junk and temp branches set the grid's menu, the
        /// large-file and download branches set the list's menu, and the malware branch sets the
        /// list's or the expander's.
        /// </summary>
        public void dg_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                f_hideRightPanel();
                DataGrid dataGrid = sender as DataGrid;
                ListView listView = sender as ListView;
                Expander expander = sender as Expander;
                DataGridCell cell = null;
                try
                {
                    // The hit test at the mouse position finds the visual under the pointer, and
                    // FindAncestor climbs from it to the DataGridCell whose DataContext is the
                    // row. A miss leaves cell null, which removes the menu in the junk and temp
                    // branches.
                    HitTestResult hit = VisualTreeHelper.HitTest((Visual)sender, e.GetPosition((IInputElement)sender));
                    bool hasHit = hit != null && hit.VisualHit != null;
                    if (hasHit)
                    {
                        cell = FindAncestor<DataGridCell>(hit.VisualHit);
                    }
                }
                catch (Exception ex)
                {
                    U62d.wV9("dg_MouseRightButtonUp() - Inner", ex.Message);
                }
                bool isJunk = scannerCategory == eScannerCategory.Junk;
                if (isJunk)
                {
                    bool hasJunkItems = junkResultItems.Count > 0;
                    if (hasJunkItems)
                    {
                        bool hasCell = cell != null;
                        if (hasCell)
                        {
                            FileResultRow junkItem = (FileResultRow)cell.DataContext;
                            bool hasJunkItem = junkItem != null;
                            if (hasJunkItem)
                            {
                                // Rows from the DNS Cache and Clipboard areas never get a menu.
                                // Neither do rows for which CheckIfSCDetectedItemISRegistry
                                // returns true.
                                bool noMenuArea = junkItem.ItemScanArea == "DNS Cache" || junkItem.ItemScanArea == "Clipboard";
                                if (noMenuArea)
                                {
                                    dataGrid.ContextMenu = null;
                                    return;
                                }
                                bool excludedArea = CheckIfSCDetectedItemISRegistry(junkItem.ScanArea);
                                if (excludedArea)
                                {
                                    dataGrid.ContextMenu = null;
                                    return;
                                }
                                // JunkMenuScanArea is stored before the file check, so it is
                                // updated even when the row ends up with no menu.
                                cqVA.pqVB.JunkMenuScanArea = junkItem.ItemScanArea;
                                string junkScanArea = junkItem.ScanArea;
                                string junkFilePath = junkItem.Filepath;
                                try
                                {
                                    bool hasJunkScanArea = !string.IsNullOrEmpty(junkScanArea);
                                    if (hasJunkScanArea)
                                    {
                                        FileInfo junkFile = new FileInfo(junkFilePath);
                                        // A menu is attached only for a file that exists on disk
                                        // or for a Recycle Bin row, matched against the localized
                                        // IDS_STR_SCAN_RECYCLE_BIN string. A path that FileInfo
                                        // rejects throws, and the catch leaves the grid with no
                                        // menu.
                                        bool canOpen = junkFile.Exists || junkItem.ItemScanArea == vqdk.IqdW.LoadString("IDS_STR_SCAN_RECYCLE_BIN");
                                        if (canOpen)
                                        {
                                            dataGrid.ContextMenu = f_FillSystemCleanerContextMenuList();
                                            return;
                                        }
                                        dataGrid.ContextMenu = null;
                                        return;
                                    }
                                }
                                catch (Exception)
                                {
                                    dataGrid.ContextMenu = null;
                                    return;
                                }
                            }
                            // Reached when the row is null or its ScanArea is empty. The menu is
                            // then attached without any file check.
                            junkItem = null;
                            dataGrid.ContextMenu = f_FillSystemCleanerContextMenuList();
                        }
                        else
                        {
                            dataGrid.ContextMenu = null;
                        }
                    }
                    else
                    {
                        dataGrid.ContextMenu = null;
                    }
                }
                else
                {
                    // Temp rows pass the same checks as junk rows, except that there is no Recycle
                    // Bin case, so a menu needs the file to exist on disk.
                    bool isTemp = scannerCategory == eScannerCategory.Temp;
                    if (isTemp)
                    {
                        bool hasTempItems = tempResultItems.Count > 0;
                        if (hasTempItems)
                        {
                            bool hasTempCell = cell != null;
                            if (hasTempCell)
                            {
                                FileResultRow tempItem = (FileResultRow)cell.DataContext;
                                bool hasTempItem = tempItem != null;
                                if (hasTempItem)
                                {
                                    bool noTempMenuArea = tempItem.ItemScanArea == "DNS Cache" || tempItem.ItemScanArea == "Clipboard";
                                    if (noTempMenuArea)
                                    {
                                        dataGrid.ContextMenu = null;
                                        return;
                                    }
                                    bool excludedTempArea = CheckIfSCDetectedItemISRegistry(tempItem.ScanArea);
                                    if (excludedTempArea)
                                    {
                                        dataGrid.ContextMenu = null;
                                        return;
                                    }
                                    // TempMenuScanArea is stored before the file check, just as
                                    // JunkMenuScanArea is in the junk branch.
                                    cqVA.pqVB.TempMenuScanArea = tempItem.ItemScanArea;
                                    string tempScanArea = tempItem.ScanArea;
                                    string tempFilePath = tempItem.Filepath;
                                    try
                                    {
                                        bool hasTempScanArea = !string.IsNullOrEmpty(tempScanArea);
                                        if (hasTempScanArea)
                                        {
                                            FileInfo tempFile = new FileInfo(tempFilePath);
                                            bool tempFileExists = tempFile.Exists;
                                            if (tempFileExists)
                                            {
                                                dataGrid.ContextMenu = f_FillSystemCleanerContextMenuList();
                                                return;
                                            }
                                            dataGrid.ContextMenu = null;
                                            return;
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        dataGrid.ContextMenu = null;
                                        return;
                                    }
                                }
                                // Reached when the row is null or its ScanArea is empty, so the
                                // menu is attached without a file check.
                                tempItem = null;
                                dataGrid.ContextMenu = f_FillSystemCleanerContextMenuList();
                            }
                            else
                            {
                                dataGrid.ContextMenu = null;
                            }
                        }
                        else
                        {
                            dataGrid.ContextMenu = null;
                        }
                    }
                    else
                    {
                        bool isLargeFiles = scannerCategory == eScannerCategory.LargeFiles;
                        if (isLargeFiles)
                        {
                            // For large files and old downloads, the menu depends only on the
                            // counts BqtI and lqt1, not on the clicked row. The click handlers
                            // read the list's SelectedItem later.
                            bool hasLargeFiles = cqVA.pqVB.BqtI > 0;
                            if (hasLargeFiles)
                            {
                                listView.ContextMenu = f_FillSystemCleanerContextMenuList();
                            }
                            else
                            {
                                listView.ContextMenu = null;
                            }
                        }
                        else
                        {
							bool isOldDownloads = scannerCategory == eScannerCategory.OldDownloads;
							if (isOldDownloads)
							{
								bool hasOldDownloads = cqVA.pqVB.lqt1 > 0;
								if (hasOldDownloads)
								{
									listView.ContextMenu = f_FillSystemCleanerContextMenuList();
								}
								else
								{
									listView.ContextMenu = null;
								}
							}
							else
							{ 
								bool isMalware = scannerCategory == eScannerCategory.Malware;
								if (isMalware)
								{
									bool hasMalwareItems = z6jq.Count > 0;
									if (hasMalwareItems)
									{
										ListViewItem listViewItem = null;
										Expander categoryExpander = null;
										try
										{
											// The malware branch hit-tests again for a
											// ListViewItem. Only when none is found does it look
											// for an enclosing Expander, whose DataContext is a
											// CategoryRow.
											HitTestResult malwareHit = VisualTreeHelper.HitTest((Visual)sender, e.GetPosition((IInputElement)sender));
											bool hasMalwareHit = malwareHit != null && malwareHit.VisualHit != null;
											if (hasMalwareHit)
											{
												listViewItem = FindAncestor<ListViewItem>(malwareHit.VisualHit);
												bool noListViewItem = listViewItem == null;
												if (noListViewItem)
												{
													categoryExpander = FindAncestor<Expander>(malwareHit.VisualHit);
												}
											}
										}
										catch (Exception ex)
										{
											U62d.wV9("dg_MouseRightButtonUp() - Inner 2", ex.Message);
										}
										bool hasListViewItem = listViewItem != null;
										if (hasListViewItem)
										{
											DetectionRow malwareItem = (DetectionRow)listViewItem.DataContext;
											bool hasMalwareItem = malwareItem != null;
											if (hasMalwareItem)
											{
												// The key of the clicked item is stored even when no
												// menu is attached. The ignore and copy handlers
												// read SelectedSpywareItem later.
												cqVA.pqVB.SelectedSpywareItem = malwareItem.GetKey();
												// Only rows from the System Registry area get the
												// copy-description menu; every other malware row has
												// its menu removed.
												bool isRegistry = malwareItem.ScanArea == "System Registry";
												if (isRegistry)
												{
													listView.ContextMenu = f_FillRCPContextMenuList(false);
												}
												else
												{
													listView.ContextMenu = null;
												}
											}
											malwareItem = null;
										}
										else 
		                                {
			                                // A category header gets the Ignore menu only when
			                                // UqDR is set. SelectedSpywareItem is then built as
			                                // full name, '|', category name, and
			                                // m_IgnoreMalwareCategory takes the text before the
			                                // first '|' as its key. Example: full name "X" and
			                                // category "Y" give "X|Y" and the key "X".
			                                bool canIgnoreCategory = categoryExpander != null && cqVA.pqVB.UqDR;
			                                if (canIgnoreCategory)
			                                {
				                                CategoryRow category = (CategoryRow)categoryExpander.DataContext;
				                                bool hasCategory = category != null;
				                                if (hasCategory)
				                                {
					                                cqVA.pqVB.SelectedSpywareItem = category.GetFullName() + "|" + category.CategoryName;
					                                // The Ignore menu goes on the Expander cast of the
					                                // sender, not on the list.
					                                expander.ContextMenu = f_FillMalwareCategoryContextMenuList();
				                                }

				                                category = null;
			                                }
			                                else
			                                {
				                                listView.ContextMenu = null;
				                                expander.ContextMenu = null;
			                                }
										}
									}
									else
									{
										listView.ContextMenu = null;
										expander.ContextMenu = null;
									}
                                }
                                else
                                {
	                                // Any other scanner category clears the menus on the grid and
	                                // list casts.
	                                dataGrid.ContextMenu = null;
	                                listView.ContextMenu = null;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("dg_MouseRightButtonUp() ", ex.Message);
            }
        }
        /// <summary>
        /// E62n is assigned first, so it already holds "UpgradeNowFromSetting" when O6TZ and I6XL
        /// run. I6XL runs only when O6TZ returns true, and Y6TB("LeftPanel") runs in either case.
        /// </summary>
        private void btnRegisternow_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                E62n = "UpgradeNowFromSetting";
                bool canUpgrade = O6TZ(this);
                if (canUpgrade)
                {
                    I6XL();
                }
                Y6TB("LeftPanel");
            }
            catch (Exception ex)
            {
                U62d.wV9("btnRegisternow_Click_1()", ex.Message);
            }
        }
        /// <summary>
        /// StartCategory is a static setting, assigned before H6Td(sender, null) is called so the
        /// value is in place when that call runs.
        /// </summary>
        private void TbResCenHead_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WelteRo.Forms.Settings.StartCategory = WelteRo.Forms.Settings.eSelectCat.RescueCentre;
                H6Td(sender, null);
            }
            catch (Exception er)
            {
                U62d.wV9("TbResCenHead_Click", er.Message);
            }
        }
        /// <summary>
        /// Swaps the content of dpFullScreen for the control from loadUtilityKitControl only when
        /// AqsZ.LqsN.Oqsf() returns true. Otherwise it shows the
        /// STR_MSG_INTERNET_REQUIRED_FOR_ACTION_CENTER string through M6GB and leaves the layout as
        /// it is.
        /// </summary>
        private void ActionCenter_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool isOnline = AqsZ.LqsN.Oqsf();
                if (isOnline)
                {
                    dpFullScreen.Visibility = Visibility.Visible;
                    // Children are cleared first so only the new control remains. The panel is
                    // then fixed at 785 by 635, aligned right, with a top margin of 15.
                    dpFullScreen.Children.Clear();
                    dpFullScreen.Height = 635d;
                    dpFullScreen.Width = 785d;
                    dpFullScreen.HorizontalAlignment = HorizontalAlignment.Right;
                    dpFullScreen.Margin = new Thickness(0d, 15d, 0d, 0d);
                    // ColorConverter parses the hex string into a Color for a new header brush.
                    MainHeader.Background = new SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#2C3245"));
                    dpFullScreen.Children.Add(loadUtilityKitControl());
                }
                else
                {
                    M6GB(this, vqdk.IqdW.LoadString("STR_MSG_INTERNET_REQUIRED_FOR_ACTION_CENTER"), false);
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("btnActionCenter_Click() ", ex.Message);
            }
        }
        /// <summary>
        /// Builds a new two-item menu: open containing folder, bound to
        /// m_PP_MENU_OPENCONTAININGFOLDER, then properties, bound to m_PP_MENU_PROPERTIES, in that
        /// order. On an exception, the menu is returned as far as it was filled.
        /// </summary>
        private ContextMenu f_FillSystemCleanerContextMenuList()
        {
            ContextMenu menu = new ContextMenu();
            try
            {
                List<MenuItem> items = new List<MenuItem>();
                MenuItem openFolderItem = new MenuItem
                {
                    Header =  vqdk.IqdW.LoadString("IDS_PP_MENU_OPENCONTAININGFOLDER"),
                    Name = "OpenFolder"
                };
                openFolderItem.Click += new RoutedEventHandler(m_PP_MENU_OPENCONTAININGFOLDER);
                MenuItem propertiesItem = new MenuItem
                {
                    Header =  vqdk.IqdW.LoadString("IDS_PP_MENU_PROPERTIES"),
                    Name = "Properties"
                };
                propertiesItem.Click += new RoutedEventHandler(m_PP_MENU_PROPERTIES);
                items.Add(openFolderItem);
                items.Add(propertiesItem);
                foreach (var item in items)
                {
                    menu.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("f_FillSystemCleanerContextMenuList() ", ex.Message);
            }
            return menu;
        }
        /// <summary>
        /// Reads the selected path into r6jv according to scannerCategory. For a Recycle Bin row it
        /// passes that path to ResetRecycleBinByProcess; for any other existing file it calls
        /// AqsZ.LqsN.DeleteFileOrOnReboot with it. r6jv is set to null at the end so the next call
        /// starts empty, unless an exception skips that line.
        /// </summary>
        private void m_PP_MENU_PROPERTIES(object sender, RoutedEventArgs e)
        {
            try
            {
                bool isRecycleBin = false;
                bool isJunk = scannerCategory == eScannerCategory.Junk;
                if (isJunk)
                {
                    DataGrid junkGrid = FindDataGridInItemContainerJunk();
                    bool hasJunkSelection = junkGrid != null && junkGrid.SelectedCells.Count > 0;
                    if (hasJunkSelection)
                    {
                        // Only the first selected cell is read. Its row supplies the path and
                        // tells whether the entry belongs to the Recycle Bin area.
                        r6jv = ((FileResultRow)junkGrid.SelectedCells[0].Item).Filepath;
                        bool inRecycleBin = ((FileResultRow)junkGrid.SelectedCells[0].Item).ItemScanArea == vqdk.IqdW.LoadString("IDS_STR_SCAN_RECYCLE_BIN");
                        if (inRecycleBin)
                        {
                            isRecycleBin = true;
                        }
                    }
                }
                else
                {
                    bool isTemp = scannerCategory == eScannerCategory.Temp;
                    if (isTemp)
                    {
                        DataGrid tempGrid = FindDataGridInItemContainerTemp();
                        bool hasTempSelection = tempGrid != null && tempGrid.SelectedCells.Count > 0;
                        if (hasTempSelection)
                        {
                            r6jv = ((FileResultRow)tempGrid.SelectedCells[0].Item).Filepath;
                        }
                    }
                    else
                    {
                        bool isLargeFiles = scannerCategory == eScannerCategory.LargeFiles;
                        if (isLargeFiles)
                        {
                            // Large files and old downloads read SelectedItem directly. With no
                            // selection the cast yields null, reading FullPath throws, and the
                            // catch logs it.
                            r6jv = ((EY.aI)h6CL.ucLargeFiles.lstLargeFiles.SelectedItem).FullPath;
                        }
                        else
                        {
							bool isOldDownloads = scannerCategory == eScannerCategory.OldDownloads;
							if (isOldDownloads)
							{
								r6jv = ((DrariVo.Model.DownloadItem)h6CL.ucOldDownloads.lstDownload.SelectedItem).FullPath;
							}
						}
                    }
                }
                // A null or empty path skips all file work, but r6jv is still reset below.
                bool hasPath = !string.IsNullOrEmpty(r6jv);
                if (hasPath)
                {
                    bool redirectionChanged = false;
                    // Paths under the system folder are compared case-insensitively. For them, DisableFsRedirection
                    // is called first and its result recorded, so RevertFsRedirection is only called when DisableFsRedirection
                    // returned true.
                    bool inSystemFolder = r6jv.ToLower().StartsWith(mT7.fTp.GetShellFolderPath(mT7.fTp.CSIDL.CSIDL_SYSTEM).ToLower()) || r6jv.ToLower() == mT7.fTp.GetShellFolderPath(mT7.fTp.CSIDL.CSIDL_SYSTEM).ToLower();
                    // Example: if GetShellFolderPath returned C:\Windows\System32, then
                    // C:\WINDOWS\system32\drivers\a.sys matches once both sides are lowered, and
                    // redirection is changed before the file call.
                    if (inSystemFolder)
                    {
                        redirectionChanged = mT7.fTp.DisableFsRedirection();
                    }
                    if (isRecycleBin)
                    {
                        ResetRecycleBinByProcess(r6jv);
                    }
                    else
                    {
                        bool fileMissing = !File.Exists(r6jv);
                        // A missing file is skipped; redirection is still restored and r6jv
                        // cleared below.
                        if (!fileMissing)
                        {
                            AqsZ.LqsN.DeleteFileOrOnReboot(r6jv);
                        }
                    }
                    if (redirectionChanged)
                    {
                        mT7.fTp.RevertFsRedirection();
                    }
                }
                r6jv = null;
            }
            catch (Exception ex)
            {
                U62d.wV9("m_PP_MENU_PROPERTIES() ", ex.Message);
            }
        }
        /// <summary>
        /// Selects the path the same way as m_PP_MENU_PROPERTIES, then opens Explorer. Only the
        /// local path is cleared at the end, so r6jv keeps its value; when no branch sets it, the
        /// path it already holds is used.
        /// </summary>
        private void m_PP_MENU_OPENCONTAININGFOLDER(object sender, RoutedEventArgs e)
        {
            try
            {
                bool isRecycleBin = false;
                string path;
                bool isJunk = scannerCategory == eScannerCategory.Junk;
                if (isJunk)
                {
                    DataGrid junkGrid = FindDataGridInItemContainerJunk();
                    bool hasJunkSelection = junkGrid != null && junkGrid.SelectedCells.Count > 0;
                    if (hasJunkSelection)
                    {
                        r6jv = ((FileResultRow)junkGrid.SelectedCells[0].Item).Filepath;
                        bool inRecycleBin = ((FileResultRow)junkGrid.SelectedCells[0].Item).ItemScanArea == vqdk.IqdW.LoadString("IDS_STR_SCAN_RECYCLE_BIN");
                        if (inRecycleBin)
                        {
                            isRecycleBin = true;
                        }
                    }
                }
                else
                {
                    bool isTemp = scannerCategory == eScannerCategory.Temp;
                    if (isTemp)
                    {
                        DataGrid tempGrid = FindDataGridInItemContainerTemp();
                        bool hasTempSelection = tempGrid != null && tempGrid.SelectedCells.Count > 0;
                        if (hasTempSelection)
                        {
                            r6jv = ((FileResultRow)tempGrid.SelectedCells[0].Item).Filepath;
                        }
                    }
                    else
                    {
                        bool isLargeFiles = scannerCategory == eScannerCategory.LargeFiles;
                        if (isLargeFiles)
                        {
                            r6jv = ((EY.aI)h6CL.ucLargeFiles.lstLargeFiles.SelectedItem).FullPath;
                        }
                        else
                        {
							bool isOldDownloads = scannerCategory == eScannerCategory.OldDownloads;
							if (isOldDownloads)
							{
								r6jv = ((DrariVo.Model.DownloadItem)h6CL.ucOldDownloads.lstDownload.SelectedItem).FullPath;
							}
						}
                    }
                }
                // path is a local copy of r6jv, used for the system-folder check and the Explorer
                // arguments.
                path = r6jv;
                bool hasPath = !string.IsNullOrEmpty(path);
                if (hasPath)
                {
                    bool redirectionChanged = false;
                    bool inSystemFolder = path.ToLower().StartsWith(mT7.fTp.GetShellFolderPath(mT7.fTp.CSIDL.CSIDL_SYSTEM).ToLower()) || path.ToLower() == mT7.fTp.GetShellFolderPath(mT7.fTp.CSIDL.CSIDL_SYSTEM).ToLower();
                    if (inSystemFolder)
                    {
                        redirectionChanged = mT7.fTp.DisableFsRedirection();
                    }
                    string arguments;
                    if (isRecycleBin)
                    {
                        // For a Recycle Bin row, the Recycle Bin shell folder is opened and the
                        // row's path is not passed to Explorer.
                        Process.Start("explorer.exe", "shell:RecycleBinFolder");
                    }
                    else
                    {
                        bool fileMissing = !File.Exists(path);
                        // A missing file is skipped; redirection is still restored below.
                        if (!fileMissing)
                        {
                            // The /select switch opens the containing folder with the file
                            // highlighted. The quotes keep a path with spaces as one argument.
                            // Example: C:\My Files\a.txt becomes /select, "C:\My Files\a.txt".
                            arguments = "/select, \"" + path + "\"";
                            Process.Start("explorer.exe", arguments);
                            arguments = null;
                        }
                    }
                    if (redirectionChanged)
                    {
                        mT7.fTp.RevertFsRedirection();
                    }
                }
                path = null;
            }
            catch (Exception ex)
            {
                U62d.wV9("m_PP_MENU_OPENCONTAININGFOLDER() ", ex.Message);
            }
        }
    }
}
