/*
 * Shows a tree of drivers with checkboxes and keeps three things in step: the tree nodes held by
 * cTreeViewModel, the per-driver check flags in cGlobals.Instance.pcDriver, and whether the Rescue
 * Center start-backup button is enabled. cmdLoadDrivers clears the model and queues SetTree, which
 * binds either the loaded items or a single no-data node. The select-all box and clicks on nodes
 * change both the node flags and the global driver flags. They then queue a refresh through
 * CefSharpHelper.Instance.InitializeAsyncCall, which redraws the tree and re-derives the button
 * state. SetDriverCheckStatus also re-derives the select-all state. A plain CDriverData class is
 * declared at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using DrariVo.Models;
using I6ob;
using i6kl;

namespace DrariVo.UserControls
{
    public partial class UCDriverBackup : UserControl
    {
        public Window ParentWindow;
        public cUtility objUtility;
        public static List<CDriverData> lstDriverData;
        private cTreeViewModel treeViewModel;

        public UCDriverBackup(Window parentWindow)
        {
            objUtility = new cUtility();
            // This instance serves as the holder of TreeItems, which the tree view binds to;
            // ClearData empties it before each load.
            treeViewModel = new cTreeViewModel("", null, "", 0, 0, false, true, false, 0, null, false);
            try
            {
                // InitializeComponent must run first, because LoadIniStrings writes into text
                // blocks that the XAML creates; if either call throws, ParentWindow stays unset.
                InitializeComponent();
                LoadIniStrings();
                ParentWindow = parentWindow;
            }
            catch (Exception ex)
            {
                objUtility.DebugLogger("UCDriverBackup() | Exception - ", ex.Message);
            }
        }

        private void LoadIniStrings()
        {
            try
            {
                txtLocation.Text = cIniStrings.LoadString("IDS_DU_DRIVER");
                txtDriverBackupHeader.Text = cIniStrings.LoadString("IDS_RESCUE_CENTER_DRIVER_BACKUP_HEADER");
            }
            catch (Exception ex)
            {
                objUtility.DebugLogger("LoadIniStrings() | Exception - ", ex.Message);
            }
        }

        //populates the drivers list
        public void cmdLoadDrivers()
        {
            try
            {
                // SetTree is queued rather than called directly, so it reads TreeItems only when
                // the queued call runs.
                treeViewModel.ClearData();

                CefSharpHelper.Instance.InitializeAsyncCall(() => SetTree());
            }
            catch (Exception ex)
            {
                objUtility.DebugLogger("UCDriverBackup | loadDrivers() | Exception - ", ex.Message);
            }
        }

        private void SetTree()
        {
            try
            {
                // With items present, every top-level node is collapsed and the title has no
                // indent; otherwise a no-data node is added and the title is shifted 18 units
                // right.
                if (treeViewModel.TreeItems.Count > 0)
                {
                    treeViewModel.TreeItems.ForEach(s => s.IsExpanded = false);
                    grdTitle.Margin = new Thickness(0, 0, 0, 0);
                    treeViewDriverBackup.ItemsSource = treeViewModel.TreeItems;
                }
                else
                {
                    cTreeViewModel noData = new cTreeViewModel(cIniStrings.LoadString("IDS_NO_DATA_FOUND"), null, "", 0, 0, false, false, false, 0, null, true);
                    treeViewModel.TreeItems.Add(noData);
                    treeViewDriverBackup.ItemsSource = treeViewModel.TreeItems;
                    grdTitle.Margin = new Thickness(18, 0, 0, 0);
                }
            }
            catch (Exception ex)
            {
                cLogger.Instance.WriteLog("SetTree()| cTreeViewModel: " + ex.Message);
            }
        }

        private void chkSelectAll_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Marks every driver and every top-level node as checked; child nodes are not
                // touched in this method. The tree redraw and the button enable are queued
                // afterwards.
                cGlobals.Instance.pcDriver.ForEach(s => s.checkStatus(true));
                treeViewModel.TreeItems.ForEach(s => s.IsChecked = true);
                cGlobals.Instance.DriversChecked = true;
                CefSharpHelper.Instance.InitializeAsyncCall(() => RefreshTreeEnableBackup());             
            }
            catch (Exception ex)
            {
                objUtility.DebugLogger("UCDriverBackup | chkSelectAll_Checked() | Exception - ", ex.Message);
            }
        }

        private void chkSelectAll_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Mirror of the select-all handler: clears every driver flag and every top-level
                // node, then queues the redraw and disables the start-backup button.
                cGlobals.Instance.pcDriver.ForEach(s => s.checkStatus(false));
                treeViewModel.TreeItems.ForEach(s => s.IsChecked = false);
                cGlobals.Instance.DriversChecked = false;
                CefSharpHelper.Instance.InitializeAsyncCall(() => RefreshTreeDisableBackup());            
            }
            catch (Exception ex)
            {
                objUtility.DebugLogger("UCDriverBackup | chkSelectAll_Unchecked() | Exception - ", ex.Message);
            }
        }

        private void RefreshTreeEnableBackup()
        {
            // Refresh makes the bound checkboxes redraw after their IsChecked values were changed
            // in code.
            treeViewDriverBackup.Items.Refresh();
            CefSharpHelper.Instance.MainWindow.ucRescueCenter.btnStartBackup.IsEnabled = true;
        }

        private void RefreshTreeDisableBackup()
        {
            treeViewDriverBackup.Items.Refresh();
            CefSharpHelper.Instance.MainWindow.ucRescueCenter.btnStartBackup.IsEnabled = false;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {                
                // Select-all is hidden only when the tree holds exactly one item whose Name equals
                // the localized no-data string; with zero or several items its visibility is left
                // as it is. The dynamic access throws if the item has no Name, and the catch logs
                // that.
                if (treeViewDriverBackup.Items.Count == 1)
                {
                    dynamic item = treeViewDriverBackup.Items[0];

                    if (item.Name == cIniStrings.LoadString("IDS_NO_DATA_FOUND"))
                    {
                        chkSelectAll.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        chkSelectAll.Visibility = Visibility.Visible;
                    }
                }                
            }
            catch (Exception ex)
            {
                objUtility.DebugLogger("UCDriverBackup | UserControl_Loaded() | Exception - ", ex.Message);
            }
        }

        private void treeViewDriverBackupLV_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }

        private void treeViewDriverBackupLV_KeyUp(object sender, KeyEventArgs e)
        {
        }

        //big if else blocks
        private void Child_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Without a driver list there is nothing to toggle, so the click is ignored.
                if (cGlobals.Instance.pcDriver == null)
                {
                    return;
                }

                // The clicked element's DataContext must be a cTreeViewModel; any other type makes
                // the cast throw, and the exception is logged.
                cTreeViewModel node = (cTreeViewModel)((FrameworkElement)e.Source).DataContext;
                bool? previousState = node.IsChecked;
                // Keeps the text before the first '{', trimmed; for example "Display {3}" becomes
                // "Display".
                string Name = node.Name.Split('{').First().Trim();
                bool isCategory = node.IsCategoryNode();
                cGlobals.Instance.DriversChecked = false;
                // The queued pass uses previousState captured above, so the node changes made
                // below do not affect it. A category node toggles every driver in that category. A
                // leaf toggles only the driver whose name, parent category and driver key all
                // match. Name comparisons ignore case.
                CefSharpHelper.Instance.InitializeAsyncCall(() => cGlobals.Instance.pcDriver.ForEach(s =>
                {
                    if (isCategory)
                    {
                        if (s.category.ToLower() == Name.ToLower())
                        {
                            s.checkStatus(GetToggledState(previousState));
                        }
                    }
                    else if (s.driverName.ToLower() == Name.ToLower()
                        && s.category.ToLower() == node.Parent.Name.Split('{').First().Trim().ToLower()
                        && s.getDriverKey() == node.GetDriverKey())
                    {
                        s.checkStatus(GetToggledState(previousState));
                    }
                }));

                // Children are loaded only on the first click, so the loop below can set their
                // states.
                if (node.Children.Count == 0)
                {
                    node.LoadChildren(node, node.GetChildItems());
                }

                // A false node becomes true; a true or indeterminate (null) node becomes false.
                // This matches GetToggledState, so the node and the driver flags move the same
                // way.
                if (previousState == false)
                {
                    node.IsChecked = true;
                    foreach (cTreeViewModel child in node.Children)
                    {
                        child.IsChecked = true;
                    }
                }
                else if (previousState == true)
                {
                    node.IsChecked = false;
                    foreach (cTreeViewModel child in node.Children)
                    {
                        child.IsChecked = false;
                    }
                }
                else
                {
                    node.IsChecked = false;
                    foreach (cTreeViewModel child in node.Children)
                    {
                        child.IsChecked = false;
                    }
                }

                CefSharpHelper.Instance.InitializeAsyncCall(() => SetDriverCheckStatus());             
            }
            catch (Exception ex)
            {
                objUtility.DebugLogger("UCDriverBackup | chkMain_PreviewMouseLeftButtonDown() | Exception - ", ex.Message);
            }
        }

        /// <summary>
        /// Only false turns into true; both true and null give false.
        /// </summary>
        private bool GetToggledState(bool? state)
        {
            return state == false;
        }

        private void SetDriverCheckStatus()
        {
            // The select-all state is derived from the count of checked drivers. For example, with
            // 5 drivers: 5 checked gives true, 2 checked gives null (indeterminate), and 0 gives
            // false. The button is enabled whenever at least one driver is checked.
            if (cGlobals.Instance.pcDriver.Where(x => x.getCheckStatus()).Count() > 0)
            {
                if (cGlobals.Instance.pcDriver.Where(x => x.getCheckStatus()).Count() == cGlobals.Instance.pcDriver.Count)
                {
                    chkSelectAll.IsChecked = true;
                }
                else
                {
                    chkSelectAll.IsChecked = null;
                }
                CefSharpHelper.Instance.MainWindow.ucRescueCenter.btnStartBackup.IsEnabled = true;
            }
            else
            {
                CefSharpHelper.Instance.MainWindow.ucRescueCenter.btnStartBackup.IsEnabled = false;
                chkSelectAll.IsChecked = false;
            }
            // The redraw comes last, so the tree shows the flags that were set before it.
            treeViewDriverBackup.Items.Refresh();
        }
    }
}

namespace DrariVo.Models
{
    /// <summary>
    /// Plain data holder with settable properties and no behavior; dIntiState is nullable, so it
    /// can hold a third, unset state.
    /// </summary>
    public class CDriverData
    {
        public string dDetails { get; set; }
        public string dFile { get; set; }
        public string Category { get; set; }
        public int dIndex { get; set; }
        public bool? dIntiState { get; set; }
        public BitmapImage icon { get; set; }
    }
}
