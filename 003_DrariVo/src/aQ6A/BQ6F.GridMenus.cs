/*
 * Chooses the right-click menu for this window's scan-result grids and carries out the two
 * commands on that menu. A mouse-button handler hit-tests the click and walks up the visual tree
 * to the enclosing DataGridCell. It then uses the active scanner category in YQ4j, and whether
 * that category has results, to attach a fresh menu from BQhe or bQho or to set the grid's menu to
 * null. Both commands read the first selected cell of the grid for that category and store its
 * wE2n path in the shared field AQpy. They act only when that path is an existing file, and they
 * call ghW.nhM.iLm before the action and ULI after it when the path is in the system folder. The
 * file also holds the RCP removal routine aQhw and the generated XAML loading code.
 */
namespace aQ6A {
    using eQpI;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media;

    public partial class BQ6F : Window, IComponentConnector, IStyleConnector {
        /// <summary>
        /// Gives the sender grid a menu that depends on the cell under the pointer. Each category
        /// branch ends by assigning either a new menu or null, so a menu from an earlier click does
        /// not carry over. If sender is not a DataGrid, grid is null and the first assignment
        /// throws; the outer catch logs this and no menu is set.
        /// </summary>
        private void NQhi(object sender, MouseButtonEventArgs e) {
            try {
                this.hQ6S();
                Microsoft.Windows.Controls.DataGrid grid = sender as Microsoft.Windows.Controls.DataGrid;
                Microsoft.Windows.Controls.DataGridCell cell = null;
                try {
                    // HitTest returns the deepest visual under the point, or null when nothing is
                    // hit. In the null case, reading VisualHit throws, the inner catch logs it and
                    // cell stays null, which later clears the menu.
                    HitTestResult hit = VisualTreeHelper.HitTest((Visual) sender, e.GetPosition((IInputElement) sender));
                    DependencyObject parent = VisualTreeHelper.GetParent(hit.VisualHit);
                    // The walk stops at the first DataGridCell ancestor or at the root. Clicks
                    // outside any cell, such as the blank area below the rows, reach the root with
                    // parent null, so cell is null.
                    while ((parent != null) && !(parent is Microsoft.Windows.Controls.DataGridCell)) {
                        parent = VisualTreeHelper.GetParent(parent);
                    }
                    cell = parent as Microsoft.Windows.Controls.DataGridCell;
                } catch (Exception exception1) {
                    this.NQ4T.HcS(hECL.BECh.EECs(-1051235386 ^ -1051458206), exception1.Message);
                }
                // RCP decides from the shared count hQcn.QQc2.eQck, not from a list on this
                // window. aQhw sets that count again after each removal.
                if (this.YQ4j == eScannerCategory.RCP) {
                    if (hQcn.QQc2.eQck > 0) {
                        if (cell != null) {
                            // RCP rows are bound to jEpb items, while Junk and Temp rows are bound
                            // to WE21.
                            jEpb entry = (jEpb) cell.DataContext;
                            if (entry != null) {
                                // This comparison lowercases the item's scan area, so it ignores
                                // case. A match gets the bQho(true) variant, and any other row,
                                // including one with a null DataContext, gets bQho(false).
                                if (entry.ItemScanArea.ToLower() == hECL.BECh.EECs(-1618007840 ^ -1149081445 ^ 604909213)) {
                                    grid.ContextMenu = this.bQho(true);
                                    return;
                                }
                            }
                            grid.ContextMenu = this.bQho(false);
                        } else {
                            grid.ContextMenu = null;
                        }
                    } else {
                        grid.ContextMenu = null;
                    }
                } else if (this.YQ4j == eScannerCategory.Junk) {
                    // Junk offers a menu only while dQ37 holds at least one result.
                    if (this.dQ37.Count > 0) {
                        if (cell != null) {
                            WE21 dataContext = (WE21) cell.DataContext;
                            if (dataContext != null) {
                                // These two scan-area values never get a menu. This check uses
                                // plain ==, so unlike the RCP check it is case-sensitive.
                                if ((dataContext.ItemScanArea == hECL.BECh.EECs(1617951909 ^ 1617930057)) || (dataContext.ItemScanArea == hECL.BECh.EECs(-1240878308 ^ -1240858890))) {
                                    grid.ContextMenu = null;
                                } else if (this.sQhk(dataContext.ScanArea)) {
                                    grid.ContextMenu = null;
                                } else {
                                    string scanArea = dataContext.ScanArea;
                                    string path = dataContext.wE2n();
                                    // An empty ScanArea gives the menu without a file check.
                                    // Otherwise the menu depends on whether the wE2n path exists
                                    // on disk.
                                    if (string.IsNullOrEmpty(scanArea)) {
                                        grid.ContextMenu = this.BQhe();
                                    } else {
                                        try {
                                            // FileInfo.Exists is false for directories and missing
                                            // paths. The FileInfo constructor throws on malformed
                                            // paths, and the catch below turns that into no menu.
                                            if (new FileInfo(path).Exists) {
                                                grid.ContextMenu = this.BQhe();
                                            } else {
                                                grid.ContextMenu = null;
                                            }
                                        } catch (Exception) {
                                            grid.ContextMenu = null;
                                        }
                                    }
                                }
                            } else {
                                // A cell with no data item still gets the menu. Both commands
                                // check the selection and the file's existence again before
                                // acting.
                                grid.ContextMenu = this.BQhe();
                            }
                        } else {
                            grid.ContextMenu = null;
                        }
                    } else {
                        grid.ContextMenu = null;
                    }
                } else if (this.YQ4j == eScannerCategory.Temp) {
                    // Temp follows the Junk rules step for step but counts bQ3w.
                    if (this.bQ3w.Count > 0) {
                        if (cell != null) {
                            WE21 dataContext = (WE21) cell.DataContext;
                            if (dataContext != null) {
                                if ((dataContext.ItemScanArea == hECL.BECh.EECs(807844602 << 2 ^ -1063604220)) || (dataContext.ItemScanArea == hECL.BECh.EECs(-1069958030 ^ -1069944424))) {
                                    grid.ContextMenu = null;
                                } else if (this.sQhk(dataContext.ScanArea)) {
                                    grid.ContextMenu = null;
                                } else {
                                    string scanArea = dataContext.ScanArea;
                                    string path = dataContext.wE2n();
                                    if (string.IsNullOrEmpty(scanArea)) {
                                        grid.ContextMenu = this.BQhe();
                                    } else {
                                        try {
                                            if (new FileInfo(path).Exists) {
                                                grid.ContextMenu = this.BQhe();
                                            } else {
                                                grid.ContextMenu = null;
                                            }
                                        } catch (Exception) {
                                            grid.ContextMenu = null;
                                        }
                                    }
                                }
                            } else {
                                grid.ContextMenu = this.BQhe();
                            }
                        } else {
                            grid.ContextMenu = null;
                        }
                    } else {
                        grid.ContextMenu = null;
                    }
                } else {
                    // Every other category gets no menu.
                    grid.ContextMenu = null;
                }
            } catch (Exception exception6) {
                this.NQ4T.HcS(hECL.BECh.EECs(-437295454 ^ -437516194), exception6.Message);
            }
        }

        /// <summary>
        /// Sets the shared field qQ8p to a fixed string, then calls DQFa and CQFs in that order.
        /// Any exception is logged through NQ4T.HcS, as in every handler in this file.
        /// </summary>
        private void HQh7(object sender, RoutedEventArgs e) {
            try {
                qQ8p = hECL.BECh.EECs(-1864417120 ^ -1864618096);
                this.DQFa();
                this.CQFs(hECL.BECh.EECs(-2101895058 ^ -2102043560));
            } catch (Exception exception) {
                this.NQ4T.HcS(hECL.BECh.EECs(-437295454 ^ -437504086), exception.Message);
            }
        }

        /// <summary>
        /// Builds a new two-item menu on each call: the first item runs OQhm and the second runs
        /// NQhD. Headers are loaded through HQb2.uQbp.LoadString. If building fails partway, the
        /// menu is still returned, possibly with fewer items or none.
        /// </summary>
        private ContextMenu BQhe() {
            ContextMenu menu = new ContextMenu();
            try {
                List<System.Windows.Controls.MenuItem> list = new List<System.Windows.Controls.MenuItem>();
                System.Windows.Controls.MenuItem item1 = new System.Windows.Controls.MenuItem {
                    Header = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1422680504 ^ -1422855914)),
                    Name = hECL.BECh.EECs(1152919668 ^ 1153124310)
                };
                item1.Click += new RoutedEventHandler(this.OQhm);
                System.Windows.Controls.MenuItem item4 = new System.Windows.Controls.MenuItem {
                    Header = HQb2.uQbp.LoadString(hECL.BECh.EECs(919184007 ^ -140047460 ^ -1049770335)),
                    Name = hECL.BECh.EECs(unchecked(552781227 + -1455853655) ^ -902866242)
                };
                item4.Click += new RoutedEventHandler(this.NQhD);
                list.Add(item1);
                list.Add(item4);
                // Adds the items in list order, so the OQhm item appears above the NQhD item. The
                // finally block disposes the enumerator just as a foreach loop would.
                List<System.Windows.Controls.MenuItem>.Enumerator enumerator = list.GetEnumerator();
                try {
                    while (enumerator.MoveNext()) {
                        System.Windows.Controls.MenuItem newItem = enumerator.Current;
                        menu.Items.Add(newItem);
                    }
                } finally {
                    enumerator.Dispose();
                }
            } catch (Exception exception) {
                this.NQ4T.HcS(hECL.BECh.EECs(-1572253437 ^ -1572200191), exception.Message);
            }
            return menu;
        }

        /// <summary>
        /// Takes only the first selected cell of the active category's grid. If nothing is
        /// selected, AQpy keeps whatever value it already held.
        /// </summary>
        private void NQhD(object sender, RoutedEventArgs e) {
            try {
                if (this.YQ4j == eScannerCategory.RCP) {
                    if (this.xQ42.RCPResultListView.SelectedCells.Count > 0) {
                        Microsoft.Windows.Controls.DataGridCellInfo info2 = this.xQ42.RCPResultListView.SelectedCells[0];
                        AQpy = ((WE21) info2.Item).wE2n();
                    }
                } else if (this.YQ4j == eScannerCategory.Junk) {
                    if (this.mQ4X.JunkResultListView.SelectedCells.Count > 0) {
                        Microsoft.Windows.Controls.DataGridCellInfo info3 = this.mQ4X.JunkResultListView.SelectedCells[0];
                        AQpy = ((WE21) info3.Item).wE2n();
                    }
                } else if (this.YQ4j == eScannerCategory.Temp) {
                    if (this.bQ4P.TempResultListView.SelectedCells.Count > 0) {
                        Microsoft.Windows.Controls.DataGridCellInfo info4 = this.bQ4P.TempResultListView.SelectedCells[0];
                        AQpy = ((WE21) info4.Item).wE2n();
                    }
                }
                if (!string.IsNullOrEmpty(AQpy)) {
                    bool flag = false;
                    // Compares lowercase forms of the path and the CSIDL_SYSTEM folder path
                    // returned by kLr. The prefix test catches files inside that folder and the
                    // equality test catches the folder itself. For example, if kLr returns
                    // C:\Windows\System32, then c:\windows\system32\a.dll matches.
                    if (AQpy.ToLower().StartsWith(ghW.nhM.kLr(ghW.nhM.CSIDL.CSIDL_SYSTEM).ToLower()) || (AQpy.ToLower() == ghW.nhM.kLr(ghW.nhM.CSIDL.CSIDL_SYSTEM).ToLower())) {
                        // flag stores the result of iLm, and ULI runs below only when flag is
                        // true.
                        flag = ghW.nhM.iLm();
                    }
                    // Directories and missing files stop here, before HQz7 runs.
                    if (!System.IO.File.Exists(AQpy)) {
                        return;
                    }
                    LQxe.yQx7.HQz7(AQpy);
                    if (flag) {
                        ghW.nhM.ULI();
                    }
                }
                // Clears the shared path once the action is done. The early return above skips
                // this step.
                AQpy = null;
            } catch (Exception exception) {
                this.NQ4T.HcS(hECL.BECh.EECs(1801452870 ^ 1801227542), exception.Message);
            }
        }

        /// <summary>
        /// Reads the selection in the same way as NQhD. Instead of calling HQz7, it starts a
        /// process whose argument string places the path between two fixed strings. AQpy is not
        /// cleared afterwards.
        /// </summary>
        private void OQhm(object sender, RoutedEventArgs e) {
            try {
                if (this.YQ4j == eScannerCategory.RCP) {
                    if (this.xQ42.RCPResultListView.SelectedCells.Count > 0) {
                        Microsoft.Windows.Controls.DataGridCellInfo info2 = this.xQ42.RCPResultListView.SelectedCells[0];
                        AQpy = ((WE21) info2.Item).wE2n();
                    }
                } else if (this.YQ4j == eScannerCategory.Junk) {
                    if (this.mQ4X.JunkResultListView.SelectedCells.Count > 0) {
                        Microsoft.Windows.Controls.DataGridCellInfo info3 = this.mQ4X.JunkResultListView.SelectedCells[0];
                        AQpy = ((WE21) info3.Item).wE2n();
                    }
                } else if (this.YQ4j == eScannerCategory.Temp) {
                    if (this.bQ4P.TempResultListView.SelectedCells.Count > 0) {
                        Microsoft.Windows.Controls.DataGridCellInfo info4 = this.bQ4P.TempResultListView.SelectedCells[0];
                        AQpy = ((WE21) info4.Item).wE2n();
                    }
                }
                // Works on a local copy of the shared field from this point on.
                string path = AQpy;
                if (!string.IsNullOrEmpty(path)) {
                    bool flag = false;
                    if (path.ToLower().StartsWith(ghW.nhM.kLr(ghW.nhM.CSIDL.CSIDL_SYSTEM).ToLower()) || (path.ToLower() == ghW.nhM.kLr(ghW.nhM.CSIDL.CSIDL_SYSTEM).ToLower())) {
                        flag = ghW.nhM.iLm();
                    }
                    if (!System.IO.File.Exists(path)) {
                        return;
                    }
                    string arguments = hECL.BECh.EECs(unchecked(-76904745 - -358314260) ^ 281446249) + path + hECL.BECh.EECs(~-280075899 ^ 280036170);
                    Process.Start(hECL.BECh.EECs(881368910 << 2 ^ -769585758), arguments);
                    if (flag) {
                        ghW.nhM.ULI();
                    }
                }
            } catch (Exception exception) {
                this.NQ4T.HcS(hECL.BECh.EECs(1192335614 ^ 1192421448), exception.Message);
            }
        }

        /// <summary>
        /// Junk-only version of the menu chooser, driven by dQ37. Unlike NQhi, it checks whether
        /// ScanArea itself exists as a file rather than the path from wE2n.
        /// </summary>
        private void oQhI(object sender, MouseButtonEventArgs e) {
            try {
                this.hQ6S();
                Microsoft.Windows.Controls.DataGrid grid = sender as Microsoft.Windows.Controls.DataGrid;
                Microsoft.Windows.Controls.DataGridCell cell = null;
                try {
                    HitTestResult hit = VisualTreeHelper.HitTest((Visual) sender, e.GetPosition((IInputElement) sender));
                    DependencyObject parent = VisualTreeHelper.GetParent(hit.VisualHit);
                    while ((parent != null) && !(parent is Microsoft.Windows.Controls.DataGridCell)) {
                        parent = VisualTreeHelper.GetParent(parent);
                    }
                    cell = parent as Microsoft.Windows.Controls.DataGridCell;
                } catch (Exception exception1) {
                    this.NQ4T.HcS(hECL.BECh.EECs(unchecked(391004589 + -812945615) ^ -421863814), exception1.Message);
                }
                if (this.dQ37.Count > 0) {
                    if (cell != null) {
                        WE21 dataContext = (WE21) cell.DataContext;
                        if (dataContext != null) {
                            // These are the same two excluded scan-area values as in NQhi, also
                            // compared case-sensitively.
                            if ((dataContext.ItemScanArea == hECL.BECh.EECs(1580054642 ^ 1580065694)) || (dataContext.ItemScanArea == hECL.BECh.EECs(-564397374 ^ -564414680))) {
                                grid.ContextMenu = null;
                            } else if (this.sQhk(dataContext.ScanArea)) {
                                grid.ContextMenu = null;
                            } else {
                                string scanArea = dataContext.ScanArea;
                                if (string.IsNullOrEmpty(scanArea)) {
                                    grid.ContextMenu = this.BQhe();
                                } else {
                                    try {
                                        if (new FileInfo(scanArea).Exists) {
                                            grid.ContextMenu = this.BQhe();
                                        } else {
                                            grid.ContextMenu = null;
                                        }
                                    } catch (Exception) {
                                        grid.ContextMenu = null;
                                    }
                                }
                            }
                        } else {
                            grid.ContextMenu = this.BQhe();
                        }
                    } else {
                        grid.ContextMenu = null;
                    }
                } else {
                    grid.ContextMenu = null;
                }
            } catch (Exception exception5) {
                this.NQ4T.HcS(hECL.BECh.EECs(-178894402 >> 5 ^ -5645135), exception5.Message);
            }
        }

        /// <summary>
        /// Returns true when path starts with any of four fixed prefixes, and false for null, empty
        /// or non-matching paths. StartsWith(string) compares using the current culture and is
        /// case-sensitive. Any exception is logged and returns false.
        /// </summary>
        private bool sQhk(string path) {
            try {
                if (!string.IsNullOrEmpty(path)) {
                    if (path.StartsWith(hECL.BECh.EECs(1717021237 ^ 1716899171))) {
                        return true;
                    }
                    if (path.StartsWith(hECL.BECh.EECs(-955516151 ^ 47848162 ^ -975993229))) {
                        return true;
                    }
                    if (path.StartsWith(hECL.BECh.EECs(919184007 ^ -140047460 ^ -1049740525))) {
                        return true;
                    }
                    if (path.StartsWith(hECL.BECh.EECs(unchecked(-1278293086 + -708055610) ^ -1986388434))) {
                        return true;
                    }
                    return false;
                }
                return false;
            } catch (Exception exception) {
                this.NQ4T.HcS(hECL.BECh.EECs(1717021237 ^ 1716837065), exception.Message);
                return false;
            }
        }

        /// <summary>
        /// Removes the first selected RCP row, then refreshes the RCP view. The row's ItemKey goes
        /// into AQpy and is passed as a one-element array to QQpZ.DQpG.XQpo, along with two
        /// hQcn.QQc2 values and the count 1.
        /// </summary>
        private void aQhw() {
            try {
                if (this.xQ42.RCPResultListView.SelectedCells.Count > 0) {
                    Microsoft.Windows.Controls.DataGridCellInfo info2 = this.xQ42.RCPResultListView.SelectedCells[0];
                    // With no selection, AQpy keeps its previous value, and that value is still
                    // passed to XQpo below.
                    AQpy = ((jEpb) info2.Item).ItemKey;
                }
                QQpZ.DQpG.XQpo(hQcn.QQc2.vQcw, hQcn.QQc2.eQcs, new string[] { AQpy }, 1);
                try {
                    // The match predicate is created from cEX4.yENH.DENd on first use and cached
                    // in the static cEX4.MEoJ, so later calls reuse the same delegate.
                    Predicate<kQpm> match = cEX4.MEoJ;
                    if (match == null) {
                        match = new Predicate<kQpm>(cEX4.yENH.DENd);
                        cEX4.MEoJ = match;
                    }
                    // If RemoveAll throws, the error is logged and the refresh steps below still
                    // run.
                    this.xQ4e.RemoveAll(match);
                } catch (Exception exception1) {
                    this.NQ4T.HcS(hECL.BECh.EECs(unchecked(-143771532 + -1136448815) ^ -1280175615), exception1.Message);
                }
                this.lQF8();
                // Keeps the shared count equal to the entries that remain. NQhi reads this count,
                // so once the list is empty, RCP rows get no menu.
                hQcn.QQc2.eQck = this.xQ4e.Count;
                // Rebinds the grid to a new source from FQOE so the grid shows the entries left
                // after the removal.
                this.xQ42.RCPResultListView.ItemsSource = this.FQOE();
                this.cQGM();
            } catch (Exception exception) {
                this.NQ4T.HcS(hECL.BECh.EECs(unchecked(918127470 - 899143994) ^ 19061682), exception.Message);
            }
        }

        /// <summary>
        /// The HQp9 flag makes repeat calls do nothing, so the XAML at the relative URI is loaded
        /// into this window only once.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (!this.HQp9) {
                this.HQp9 = true;
                Uri resourceLocator = new Uri(hECL.BECh.EECs(-1542796188 ^ -1542865448), UriKind.Relative);
                Application.LoadComponent(this, resourceLocator);
            }
        }

        /// <summary>
        /// Creates a delegate of the requested type, bound to this window, for the instance method
        /// named by handler. Delegate.CreateDelegate throws if no matching method exists.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        internal Delegate _CreateDelegate(Type delegateType, string handler) {
            return Delegate.CreateDelegate(delegateType, this, handler);
        }
    }
}
