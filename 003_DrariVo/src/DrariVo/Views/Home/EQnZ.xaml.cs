/*
 * Lists the backup files found in a folder and lets the user create, restore and delete them,
 * keeping the grid and its two action buttons in step with the folder's contents. The button
 * handlers run on the UI thread. Creating and restoring each start a named background thread that
 * calls TakeBackup or RestoreBackup, and these pass every control or message-box change back
 * through InvokeOnUI. After a create, a restore or a delete, RefreshBackupList rebuilds backupList
 * from the folder, binds it on the UI thread and selects the first row. The restore and remove
 * buttons are enabled only when the rebuilt list has entries.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Microsoft.Win32;
using Microsoft.Windows.Controls;
using Microsoft.Windows.Controls.Primitives;
using VQpW;
using HQb2;
using DQk5;
using FQB5;
using LQqO;
using System.Threading;
using cQUb;
using lcM;
using hQc3;
using sQck;
using hQcn;
using pQHX;
using LQxe;
using qQO3;
using yQdG;
using OQO9;
using tQxl;
using DQMo;
using BQ9j;
using bQUE;
using gQF5;
using hQMj;
using eQPt;
using NQEb;
using RQSp;

namespace DrariVo.Views.Home
{
    /// <summary>
    /// Interaction logic for EQnZ.xaml
    /// </summary>
    public partial class BackupRestoreView : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Owner window passed as the first argument to every iQq1.VQqX message box shown by this
        /// control.
        /// </summary>
        public System.Windows.Window parentWindow;
        public Ucb logger;
        /// <summary>
        /// Null until the first load; LoadBackupList replaces it with a new collection each time,
        /// and the grid shows whichever instance BindBackupList last bound.
        /// </summary>
        private ObservableCollection<WQkl> backupList = null;
        /// <summary>
        /// Prepended to the log text in the list, selection, button, text and dialog paths; the
        /// backup and restore worker logs omit it.
        /// </summary>
        private string logPrefix = "ZQk5.ascx.cs :";
        public BackupRestoreView(System.Windows.Window owner)
        {
            logger = new Ucb();
            // Must run before the following calls, because they read and write named controls that
            // are created from the XAML.
            InitializeComponent();
            parentWindow = owner;
            SetLocalizedText();
            ApplyLicenseLayout();
            // The constructor runs on the UI thread, so each InvokeOnUI call inside the refresh
            // runs inline.
            RefreshBackupList();
        }
        /// <summary>
        /// Runs on the worker thread started by btnRestoreBackUp_Click. fileName is the bare name
        /// stored in ExclusionID. A failure is only logged: no message is shown and the list is not
        /// refreshed.
        /// </summary>
        public void RestoreBackup(string fileName)
        {
            try
            {
                string backupFile = QQc2.HQcX() + PkgConstants.strBackupDBFolderName + fileName;
                WQpM backupManager = new VQpW.WQpM();
                backupManager.OQpz(backupFile);
                // Dispatcher.Invoke makes the worker wait until ShowRestoreCompleted returns on
                // the UI thread, so the list refresh comes after it.
                InvokeOnUI(new Action(ShowRestoreCompleted));
                RefreshBackupList();
                PQBl.LQBc("LastBackUpMode", "Manual", RegistryValueKind.String);
                backupManager = null;
            }
            catch (System.Exception ex)
            {
                logger.HcS(PkgConstants.strMethodNameRestoreDatabase, ex.Message);
            }
        }
        private void ShowProgress()
        {
            InvokeOnUI(new Action(ShowProgressPanel));
        }
        private void HideProgress()
        {
            InvokeOnUI(new Action(HideProgressPanel));
        }
        /// <summary>
        /// Dispatcher.Invoke is synchronous. From a worker it blocks until the action finishes on
        /// the UI thread, and from the UI thread it runs the action at once, which lets callers
        /// read control state straight afterwards.
        /// </summary>
        public static void InvokeOnUI(Action action)
        {
            System.Windows.Application.Current.Dispatcher.Invoke(action);
        }
        /// <summary>
        /// Runs on the worker thread from TakeBackupThread. When NQpT returns true, no backup is
        /// made and only the not-allowed message appears.
        /// </summary>
        public void TakeBackup()
        {
            try
            {
                WQpM backupManager = new VQpW.WQpM();
                bool canBackup = !backupManager.NQpT();
                if (canBackup)
                {
                    ShowProgress();
                    InvokeOnUI(new Action(DisableBackupButtons));
                    // For example, a Ticks value of 638400000000000000 yields the constant, then
                    // "638400000000000000", then the extension. LoadBackupList can turn this back
                    // into a date only if the prefix and extension it strips remove exactly the
                    // text added here.
                    string backupName = PkgConstants.nstrPreInstallBackupExclusionIDFromUI + DateTime.Now.Ticks + PkgConstants.strPreinstallBackupExtension;
                    backupManager.nQpx(QQc2.HQcX(), backupName, null, true);
                    // The buttons disabled above are turned back on only when RefreshBackupList
                    // rebinds and finds at least one file. If the backup throws, the catch hides
                    // the progress panel and rebuilds the list.
                    HideProgress();
                    InvokeOnUI(new Action(ShowBackupCompleted));
                    PQBl.LQBc("LastBackUpMode", "Manual", RegistryValueKind.String);
                    RefreshBackupList();
                }
                else
                {
                    InvokeOnUI(new Action(ShowBackupNotAllowed));
                }
                backupManager = null;
            }
            catch (System.Exception ex)
            {
                // A failure shows no message; the panel is restored and the list is rebuilt so the
                // buttons reflect the folder again.
                logger.HcS(PkgConstants.strMethodNameTakeBackup, ex.Message);
                HideProgress();
                RefreshBackupList();
            }
        }
        /// <summary>
        /// Called from both the UI thread and workers; every control access inside goes through
        /// InvokeOnUI.
        /// </summary>
        private void RefreshBackupList()
        {
            try
            {
                LoadBackupList(QQc2.HQcX());
                // Both dispatches are synchronous, so the new list is bound before the first row
                // is selected.
                InvokeOnUI(new Action(SelectFirstRow));
            }
            catch (System.Exception ex)
            {
                logger.HcS(logPrefix + PkgConstants.strMethodNameGetBackUpList, ex.Message);
            }
        }
        private void SelectFirstRow()
        {
            try
            {
                if (dgBackupLog != null)
                {
                    // An empty list or a grid without columns leaves the selection untouched.
                    if ((dgBackupLog.Items.Count > 0) && (dgBackupLog.Columns.Count > 0))
                    {
                        int index = 0;
                        dgBackupLog.SelectedItem = dgBackupLog.Items[index];
                        // The row container is null if the grid has not generated it yet, in which
                        // case GetDatagridCell returns null.
                        DataGridRow row = dgBackupLog.ItemContainerGenerator.ContainerFromIndex(index) as DataGridRow;
                        DataGridCell cell = GetDatagridCell(dgBackupLog, row, 0);
                    }
                }
            }
            catch (System.Exception ex)
            {
                logger.ucg(logPrefix + PkgConstants.strMethodNameSetDataGridSelectedItem + ex.Message);
            }
        }
        /// <summary>
        /// Returns false only when listing the folder or binding throws. A failure on a single file
        /// skips that file and keeps the rest. If GetFiles throws, the new empty collection is
        /// never bound and the grid keeps its previous list.
        /// </summary>
        private bool LoadBackupList(string folder)
        {
            bool result = true;
            // Guarantees a trailing separator, so "C:\Data" becomes "C:\Data\".
            if (!folder.EndsWith("\\"))
            {
                folder = folder + "\\";
            }
            try
            {
                backupList = new ObservableCollection<WQkl>();
                // Matches the strAutoBackupExt pattern in this folder only, not in subfolders.
                string[] files = System.IO.Directory.GetFiles(folder, PkgConstants.strAutoBackupExt);
                // The sort is by full path text. When the tick parts have the same digit count,
                // descending text order puts larger tick values, and so later times, first.
                foreach (var file in files.OrderByDescending(d => d).ToArray())
                {
                    if (!string.IsNullOrEmpty(file))
                    {
                        FileInfo fileInfo = new FileInfo(file);
                        try
                        {
                            if (fileInfo.Exists)
                            {
                                // Files carrying the System attribute are left out of the list.
                                if ((fileInfo.Attributes & FileAttributes.System) == FileAttributes.System)
                                {
                                    continue;
                                }
                                // Replace removes every occurrence, not only the start and end.
                                // With prefix "P" and extension ".E", the name "P123.E" leaves
                                // "123", which becomes 123 ticks.
                                string ticksText = fileInfo.Name.ToString().Replace(PkgConstants.strPSelfBackupPrefix, "");
                                ticksText = ticksText.Replace(PkgConstants.strPSelfBackupExt, "");
                                // Non-numeric text throws FormatException, a value past Int64
                                // throws OverflowException, and ticks beyond DateTime.MaxValue
                                // throw ArgumentOutOfRangeException. The inner catch skips the
                                // file in each case.
                                DateTime backupDate = TicksToDateTime(System.Convert.ToInt64(ticksText));
                                // RegistryPath holds the date shown in the grid, formatted with
                                // the current culture. ExclusionID holds the file name that
                                // restore and remove use to rebuild the full path.
                                backupList.Add(new WQkl
                                {
                                    RegistryPath = backupDate.ToString(),
                                    ExclusionID = fileInfo.Name
                                });
                            }
                        }
                        catch (System.Exception)
                        {
                            continue;
                        }
                        fileInfo = null;
                    }
                }
                // The collection is filled completely before it is bound, so it is not changed on
                // a worker while the grid is watching it.
                InvokeOnUI(new Action(BindBackupList));
            }
            catch (System.Exception ex)
            {
                logger.ucg(logPrefix + PkgConstants.strMethodNameGetBackUpList + ex.Message);
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Ticks must lie between 0 and DateTime.MaxValue.Ticks; the result has Kind Unspecified.
        /// </summary>
        public static DateTime TicksToDateTime(long ticks)
        {
            DateTime date = new DateTime(ticks);
            DateTime result = date;
            return result;
        }
        /// <summary>
        /// Returns null when row is null. The cell is looked up through the row's
        /// DataGridCellsPresenter, and a missing presenter throws, which the caller's catch logs.
        /// </summary>
        static DataGridCell GetDatagridCell(Microsoft.Windows.Controls.DataGrid grid, DataGridRow row, int columnIndex)
        {
            if (row != null)
            {
                DataGridCellsPresenter presenter = GetVisualChild<DataGridCellsPresenter>(row);
                DataGridCell cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(columnIndex);
                if (cell == null)
                {
                    // A virtualized cell has no container until it is scrolled into view, so the
                    // lookup is retried once afterwards and may still return null.
                    grid.ScrollIntoView(row, grid.Columns[columnIndex]);
                    cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(columnIndex);
                }
                return cell;
            }
            return null;
        }
        /// <summary>
        /// A depth-first search that tests each child before descending into it and returns the
        /// first match. For a row containing a border that contains the presenter, it finds the
        /// presenter at the second level. It returns null if nothing matches.
        /// </summary>
        public static T GetVisualChild<T>(DependencyObject parent) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i = i + 1)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child != null && child is T)
                    return (T)child;
                T descendant = GetVisualChild<T>(child);
                if (descendant != null)
                    return descendant;
            }
            return null;
        }
        /// <summary>
        /// Deletes only after a Yes answer. A missing file deletes nothing and shows nothing, but
        /// the list is still refreshed.
        /// </summary>
        private void btnBackupRemove_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (dgBackupLog.SelectedCells.Count > 0)
                {
                    MessageBoxResult result = iQq1.VQqX(parentWindow, uQbp.LoadString(Lang.BackupLogRemoveConfirmation), gQMs.JQSr, MessageBoxButton.YesNo, iQq1.MessageBoxImage.Asterisk, false);
                    if (result == MessageBoxResult.Yes)
                    {
                        string fileName;
                        try
                        {
                            // Built the same way as in RestoreBackup, from the selected item's
                            // file name.
                            fileName = QQc2.HQcX() + PkgConstants.strBackupDBFolderName + ((WQkl)dgBackupLog.SelectedCells[0].Item).ExclusionID;
                            if (File.Exists(fileName))
                            {
                                FileInfo fileToDelete = new FileInfo(fileName);
                                fileToDelete.Delete();
                                if (fileToDelete != null)
                                {
                                    fileToDelete = null;
                                }
                            }
                        }
                        catch (System.Exception ex)
                        {
                            logger.HcS(PkgConstants.strMethodNameRemoveBackUpItem, ex.Message);
                            // On a delete failure the method returns before refreshing, so the
                            // grid keeps the old entry.
                            iQq1.VQqX(parentWindow, uQbp.LoadString(Lang.BackupRemoveFailedContactAdmin), gQMs.JQSr, MessageBoxButton.OK, iQq1.MessageBoxImage.Hand, false);
                            return;
                        }

                        // This runs on the UI thread, so the refresh completes inline and
                        // Items.Count already reflects the new list.
                        RefreshBackupList();
                        if (dgBackupLog.Items.Count > 0)
                        {
                            btnBackupRemove.IsEnabled = true;
                        }
                        else
                        {
                            btnBackupRemove.IsEnabled = false;
                        }
                    }
                }
                else
                {
                    // Reached when no cell is selected; nothing is deleted.
                    iQq1.VQqX(parentWindow, uQbp.LoadString(Lang.BackupLogRemoveConfirmationWaring), gQMs.JQSr, MessageBoxButton.OK, iQq1.MessageBoxImage.Hand, false);
                }
            }
            catch (System.Exception ex)
            {
                logger.HcS(logPrefix + PkgConstants.strMethodNameRemoveBackUpItem, ex.Message);
            }
        }
        private void btnRestoreBackUp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (dgBackupLog.SelectedCells.Count > 0)
                {
                    PQBl.LQBc("LastBackUpMode", "Manual", RegistryValueKind.String);
                    // The file name is read here on the UI thread, because the worker thread
                    // cannot access the grid.
                    string backupFile = ((WQkl)dgBackupLog.SelectedCells[0].Item).ExclusionID;
                    Thread thread = new System.Threading.Thread(delegate ()
                    {
                        RestoreBackup(backupFile);
                    });
                    thread.Name = PkgConstants.thdReBackupdb;
                    thread.Start();
                }
                else
                {
                    iQq1.VQqX(parentWindow, uQbp.LoadString(Lang.SelectBackupFileRelatedContactAdmin), gQMs.JQSr, MessageBoxButton.OK, iQq1.MessageBoxImage.Hand, false);
                }
            }
            catch (System.Exception ex)
            {
                logger.HcS(logPrefix + PkgConstants.strMethodNameRestoreDatabase, ex.Message);
            }
        }
        private void btnTakeBackup_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // When pQxx returns false, the message is shown and no thread starts.
                if (!yQx7.pQxx())
                {
                    iQq1.VQqX(parentWindow, uQbp.LoadString(Lang.TaskRunningToStartAnother), gQMs.JQSr, MessageBoxButton.OK, iQq1.MessageBoxImage.Hand, false);
                    return;
                }
                PQBl.LQBc("LastBackUpMode", "Manual", RegistryValueKind.String);
                // TakeBackupThread only forwards to TakeBackup; the thread runs the whole backup
                // off the UI thread.
                Thread thread = new System.Threading.Thread(new ThreadStart(TakeBackupThread));
                thread.Name = PkgConstants.thdReBackuPDB;
                thread.Start();
            }
            catch (System.Exception ex)
            {
                logger.HcS(logPrefix + PkgConstants.strMethodNameTakeBackup, ex.Message);
            }
        }
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// If one LoadString assignment throws, the remaining assignments are skipped and the error
        /// is logged.
        /// </summary>
        private void SetLocalizedText()
        {
            try
            {
                tbBackupLogsCaption.Text = uQbp.LoadString(Lang.tbBackupLogsCaption);
                btnBackupRemove.Content = uQbp.LoadString(Lang.btnBackupRemoveText);
                btnRestoreBackUp.Content = uQbp.LoadString(Lang.btnRestoreBackUpText);
                btnTakeBackupText.Text = uQbp.LoadString(Lang.btnTakeBackupText);
            }
            catch (System.Exception ex)
            {
                logger.HcS(logPrefix + PkgConstants.strMethodGetLocalizedString, ex.Message);
            }
        }
        private void CloseMessageBoxes()
        {
            try
            {
                // Application.Windows must be read on the UI thread, so the scan for iQq1 windows
                // to close is dispatched there.
                InvokeOnUI(() =>
                {
                    foreach (Window w in System.Windows.Application.Current.Windows)
                    {
                        if (w is iQq1)
                        {
                            w.Close();
                        }
                    }
                });
            }
            catch (System.Exception ex)
            {
                logger.HcS(logPrefix + PkgConstants.strMethodNameCloseMsgBoxIfAny, ex.Message);
            }
        }
        /// <summary>
        /// Leaves the font sizes unchanged when yQf7 returns null or when KQUz matches
        /// strCompleteLicenseName ignoring case.
        /// </summary>
        private void ApplyLicenseLayout()
        {
            try
            {
                if (MQUf.yQf7() != null)
                {
                    if (MQUf.yQf7().KQUz().ToLower() != PkgConstants.strCompleteLicenseName.ToLower())
                    {
                        // Defaults for any other name; the switch below can override them.
                        btnTakeBackupText.FontSize = 15;
                        tbBackupLogsCaption.FontSize = 12;
                        // The value is lowercased before matching, so a case label matches only if
                        // its constant is all lowercase. A name that matches no case keeps the
                        // defaults 15 and 12.
                        switch (MQUf.yQf7().KQUz().ToLower())
                        {
                            case PkgConstants.strVnCService:
                                tbBackupLogsCaption.FontSize = 12;
                                btnTakeBackup.FontSize = 14;
                                btnTakeBackupText.FontSize = 14;
                                break;
                            case PkgConstants.strBasicLicenseName:
                                btnTakeBackupText.FontSize = 15;
                                break;
                            case PkgConstants.strStandardLicenseName:
                                tbBackupLogsCaption.FontSize = 12;
                                break;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                logger.HcS(PkgConstants.strMethodNameFormUIChanges, ex.Message);
            }
        }
        private void ShowRestoreCompleted()
        {
            iQq1.VQqX(parentWindow, uQbp.LoadString(Lang.RestoreBackupCompleted), gQMs.JQSr, MessageBoxButton.OK, iQq1.MessageBoxImage.Asterisk, false);
        }
        private void ShowProgressPanel()
        {
            // Hides the backup grid while the loading panel is visible; HideProgressPanel swaps
            // them back.
            dbBkRestoreGrid.Visibility = Visibility.Collapsed;
            scanLoading.Visibility = Visibility.Visible;
        }
        private void HideProgressPanel()
        {
            scanLoading.Visibility = Visibility.Collapsed;
            dbBkRestoreGrid.Visibility = Visibility.Visible;
        }
        private void DisableBackupButtons()
        {
            btnRestoreBackUp.IsEnabled = false;
            btnBackupRemove.IsEnabled = false;
        }
        private void ShowBackupCompleted()
        {
            iQq1.VQqX(parentWindow, uQbp.LoadString(Lang.TakeBackupCompleted), gQMs.JQSr, MessageBoxButton.OK, iQq1.MessageBoxImage.Asterisk, false);
        }
        private void ShowBackupNotAllowed()
        {
            iQq1.VQqX(parentWindow, uQbp.LoadString(Lang.TakeBackupNotAllowed), gQMs.JQSr, MessageBoxButton.OK, iQq1.MessageBoxImage.Asterisk, false);
        }
        /// <summary>
        /// Must run on the UI thread. Both buttons are enabled exactly when the list has at least
        /// one entry.
        /// </summary>
        private void BindBackupList()
        {
            this.DataContext = backupList;
            dgBackupLog.ItemsSource = backupList;
            if (backupList.Count > 0)
            {
                btnBackupRemove.IsEnabled = true;
                btnRestoreBackUp.IsEnabled = true;
            }
            else
            {
                btnBackupRemove.IsEnabled = false;
                btnRestoreBackUp.IsEnabled = false;
            }
        }
        private void TakeBackupThread()
        {
            TakeBackup();
        }
    }
}
