/*
 * Lists the .reg files in cqVA.pqVB.BackupPath as a newest-first grid of backups and lets the user
 * create, restore or delete one. Creating and restoring run on named worker threads, and every UI
 * change made from them goes through InvokeOnDispatcher, which blocks until the UI thread has run
 * it. Before starting its thread, the create or restore click handler disables the buttons and
 * passes "1" for "BackupRestore_Status" to s6WG.E6Ww.P6WT. The worker passes "0" after success and
 * re-enables the buttons in its finally block. After each change RefreshBackupLogs rescans the
 * folder, rebinds the grid and selects the first row. Backup file names carry DateTime ticks,
 * which ScanFiles turns back into the displayed date.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;
using System.Management;
using System.Diagnostics.Eventing.Reader;
using System.Collections;
using Microsoft.Win32;
using RegistryBackupEntries;
using WRC;
using RegistryBackups;

namespace WRC.UC
{
    /// <summary>
    /// Interaction logic for ucBackupRestore.xaml
    /// </summary>
    public partial class ucBackupRestore : System.Windows.Controls.UserControl
    {
        public JdY.RdI Logger = new JdY.RdI();
        /// <summary>
        /// Owner window passed with each i6kl.MainWindow.h6CL.M6GB call; set once by the
        /// constructor.
        /// </summary>
        public Window ParentWindow;
        private string className = "ucBackupRestore.cs";
        private ObservableCollection<RegistryBackupEntry> backupList;
        /// <summary>
        /// Rebuilt from scratch on each ScanFiles call and bound as both DataContext and the grid's
        /// ItemsSource, so a rescan replaces the list rather than editing it.
        /// </summary>
        private ObservableCollection<RegistryBackupEntry> backupLogs;

        /// <summary>
        /// InitializeComponent must run first because every later step touches named controls; the
        /// final RefreshBackupLogs fills the grid and selects its first row.
        /// </summary>
        public ucBackupRestore(Window a)
        {
            InitializeComponent();

            ParentWindow = a;

            SetTextControl();
            AllLanguageBasedUIChange();
            RefreshBackupLogs();
        }

        /// <summary>
        /// Runs on the "RestorBackup" thread started by btnRestoreBackUp_Click; path is only the
        /// file name taken from the row's ExclusionID, joined to BackupPath here. Import runs on
        /// this worker thread, so only the message and button updates go through the dispatcher.
        /// </summary>
        public void RestoreRegistryBackup(string path)
        {

            try
            {
                string txtLocation = cqVA.pqVB.BackupPath + "\\\\" + path;
                RegistryBackup objBackup = new RegistryBackup();
                objBackup.Import(txtLocation);


                ucBackupRestore.InvokeOnDispatcher(() =>
                {
                    i6kl.MainWindow.h6CL.M6GB(ParentWindow, vqdk.IqdW.LoadString("IDS_MSG_BACKUP_RESTORE_SUCCESSFULLY"), false);
                });

                // Rescans after the import so the grid and button states match the folder;
                // RefreshBackupLogs marshals its own UI work.
                RefreshBackupLogs();
                // Only reached when Import and the rescan did not throw, so after a failure the
                // "1" passed by the click handler is the last status value this code gives.
                s6WG.E6Ww.P6WT("BackupRestore_Status", "0", RegistryValueKind.String);

                objBackup = null;
            }
            catch (Exception ex)
            {
                Logger.wV9("ucBackupRestore | RestoreRegistryBackup() | Exception = ", ex.Message);
            }
            finally
            {
                // Runs on success and failure alike, undoing the disabling done by the click
                // handler and showBackupUIBlock. The nested hBackupUI call runs inline because a
                // Dispatcher.Invoke made on the UI thread executes directly.
                ucBackupRestore.InvokeOnDispatcher(() =>
                {
                    hBackupUI();
                    btnTakeBackup.IsEnabled = true;
                    btnRestoreBackUp.IsEnabled = true;
                    btnBackupRemove.IsEnabled = true;
                });

            }

        }

        /// <summary>
        /// Swaps the backup grid for the loading indicator, and hBackupUI does the reverse. Both
        /// marshal to the UI thread themselves, so they can be called from worker threads or from
        /// inside another dispatcher call.
        /// </summary>
        void showBackupUIBlock()
        {

            ucBackupRestore.InvokeOnDispatcher(() =>
            {

                dbBkRestoreGrid.Visibility = Visibility.Hidden;
                scanLoading.Visibility = Visibility.Visible;
            });
        }

        void hBackupUI()
        {
            ucBackupRestore.InvokeOnDispatcher(() =>
            {
                scanLoading.Visibility = Visibility.Hidden;
                dbBkRestoreGrid.Visibility = Visibility.Visible;
            });
        }

        /// <summary>
        /// Dispatcher.Invoke is synchronous: a worker thread waits until the UI thread has run the
        /// action, and a call already on the UI thread runs it immediately, so nested calls do not
        /// deadlock. Exceptions thrown by the action reach the caller, whose try/catch handles
        /// them.
        /// </summary>
        public static void InvokeOnDispatcher(Action a)
        {
            System.Windows.Application.Current.Dispatcher.Invoke(a);
        }

        /// <summary>
        /// Runs on the "TakeRegistryBackup" thread started by btnTakeBackup_Click. The export
        /// writes a new file named "APCRegBackup_" plus the current DateTime.Now.Ticks plus ".reg",
        /// the naming that ScanFiles relies on to recover the date.
        /// </summary>
        public void CreateRestorePointAndTakeRegistryBackup()
        {
            RegistryBackup objBackup;

            try
            {
                objBackup = new RegistryBackup();

                // When AreRegistryToolsDisabled() returns true, the "backup disabled" message is shown and no file is
                // written.
                if (!objBackup.AreRegistryToolsDisabled())
                {
                    // btnTakeBackup is already disabled by the click handler; this adds the
                    // loading indicator and disables the other two buttons while the export runs.
                    showBackupUIBlock();
                    ucBackupRestore.InvokeOnDispatcher(() =>
                    {
                        btnRestoreBackUp.IsEnabled = false;
                        btnBackupRemove.IsEnabled = false;
                    });
                    // Example: ticks of 638000000000000000 give
                    // APCRegBackup_638000000000000000.reg inside BackupPath.
                    objBackup.ExportCurrentUser(cqVA.pqVB.BackupPath, "APCRegBackup_" + DateTime.Now.Ticks + ".reg", null, true);

                    hBackupUI();

                    ucBackupRestore.InvokeOnDispatcher(() =>
                    {
                        i6kl.MainWindow.h6CL.M6GB(ParentWindow, vqdk.IqdW.LoadString("IDS_MSG_BACKUP_BACKUP_SUCCESSFULLY"), false);
                    });

                    // Not reached in the disabled branch or after an exception, so "0" is passed
                    // only after a successful export.
                    s6WG.E6Ww.P6WT("BackupRestore_Status", "0", RegistryValueKind.String);
                    RefreshBackupLogs();
                }
                else
                {

                    ucBackupRestore.InvokeOnDispatcher(() =>
                    {
                        i6kl.MainWindow.h6CL.M6GB(ParentWindow, vqdk.IqdW.LoadString("IDS_MSG_REGISTRY_BACKUP_DISABLED"), false);
                    });


                }

                objBackup = null;

            }
            catch (Exception ex)
            {
                Logger.wV9("ucBackupRestore |createRestorePointAndTakeRegistryBackup() | Exception = ", ex.Message);
            }
            finally
            {
                // The spinner is hidden and all buttons are re-enabled even when creating the backup
                // fails.
                ucBackupRestore.InvokeOnDispatcher(() =>
                {
                    hBackupUI();
                    btnTakeBackup.IsEnabled = true;
                    btnRestoreBackUp.IsEnabled = true;
                    btnBackupRemove.IsEnabled = true;

                });

            }
        }

        /// <summary>
        /// Called from the constructor, from both worker threads and from the remove handler, so it
        /// does its UI work only through the dispatcher. Selecting the first row after each scan
        /// gives the newest backup a default selection for Restore and Remove.
        /// </summary>
        private void RefreshBackupLogs()
        {
            // Get all the backup logs in the logs folder
            try
            {
                ScanFiles(cqVA.pqVB.BackupPath);

                InvokeOnDispatcher(fSelectFirstItemBackupRestoreList);
            }
            catch (Exception ex)
            {
                Logger.wV9(this.className + " |f_FillBackupLogDetails() |", ex.Message);

            }


        }

        /// <summary>
        /// Must run on the UI thread. It sets SelectedItem to row 0 and then fetches that row's
        /// first cell, which scrolls it into view when the row container exists but the cell's does
        /// not; nothing happens when the grid has no rows or no columns.
        /// </summary>
        private void fSelectFirstItemBackupRestoreList()
        {
            try
            {
                if (dgBackupLog != null)
                {
                    if (dgBackupLog.Items.Count > 0 && dgBackupLog.Columns.Count > 0)
                    {


                        var selectedItem = dgBackupLog.Items[0];
                        dgBackupLog.SelectedItem = selectedItem;

                        Microsoft.Windows.Controls.DataGridRow row = dgBackupLog.ItemContainerGenerator.ContainerFromIndex(0) as Microsoft.Windows.Controls.DataGridRow;

                        GetCell(dgBackupLog, row, 0);

                    }


                }
            }
            catch (Exception ex)
            {
                Logger.cV6(this.className + " |SelectFirstItemBackupRestoreList()|Method()|excpetion:" + ex.Message);
            }


        }




        /// <summary>
        /// Returns false only when listing the folder or binding the results throws; a single
        /// unreadable or oddly named file is skipped instead. A backslash is appended first so that
        /// the folder path ends with a separator.
        /// </summary>
        private bool ScanFiles(string folderPath)
        {
            bool ret = true;

            if (!folderPath.EndsWith("\\"))
            {
                folderPath = folderPath + "\\";
            }

            try
            {
                backupLogs = new ObservableCollection<RegistryBackupEntry>();

                // Sorting the full paths as descending strings puts the newest backups first: the
                // names share the prefix, and current tick values have the same digit count, so
                // the text order matches the numeric order.
                string[] filesList = Directory.GetFiles(folderPath, "*.reg").OrderByDescending(d => d).ToArray();

                foreach (string file in filesList)
                {

                    if (!string.IsNullOrEmpty(file))
                    {

                        FileInfo fileNameInfo = new FileInfo(file);

                        try
                        {
                            if (fileNameInfo.Exists)
                            {
                                // Skip system files
                                if ((fileNameInfo.Attributes & FileAttributes.System) != FileAttributes.System)
                                {
                                    // Example: APCRegBackup_638000000000000000.reg becomes
                                    // 638000000000000000 and then a DateTime built from those
                                    // ticks. A name that does not reduce to a valid tick count
                                    // throws in Convert.ToInt64 or in the DateTime constructor,
                                    // and the inner catch skips that file.
                                    string resTrr = fileNameInfo.Name.ToString().Replace("APCRegBackup_", "");
                                    resTrr = resTrr.Replace(".reg", "");
                                    DateTime res01 = ConvertInt64ToDate(Convert.ToInt64(resTrr));

                                    // RegistryPath holds the display date and ExclusionID holds
                                    // the bare file name; the restore and remove handlers read
                                    // ExclusionID to rebuild the path.
                                    backupLogs.Add(new RegistryBackupEntry { RegistryPath = res01.ToString(), ExclusionID = fileNameInfo.Name });
                                }

                            }
                        }
                        catch (Exception)
                        {
                            continue;
                        }

                        fileNameInfo = null;
                    }
                }

                // The collection is built on the calling thread and handed to the grid only here,
                // on the UI thread; Restore and Remove are enabled only when at least one backup
                // was found.
                ucBackupRestore.InvokeOnDispatcher(() =>
                 {
                     this.DataContext = backupLogs;
                     dgBackupLog.ItemsSource = backupLogs;

                     if (backupLogs.Count > 0)
                     {
                         btnBackupRemove.IsEnabled = true;
                         btnRestoreBackUp.IsEnabled = true;
                     }
                     else
                     {
                         btnBackupRemove.IsEnabled = false;
                         btnRestoreBackUp.IsEnabled = false;
                     }

                 });




            }
            catch (Exception ex)
            {
                Logger.cV6(this.className + " |ScanFiles()|Method()|excpetion:" + ex.Message);
                ret = false;
            }
            return ret;
        }


        /// <summary>
        /// Reads the value as DateTime ticks, 100-nanosecond intervals from the start of DateTime's
        /// range, and the result has Kind Unspecified; values outside that range throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static DateTime ConvertInt64ToDate(Int64 ticks)
        {
            DateTime dtDateTime = new DateTime(ticks);
            DateTime retDate = dtDateTime;

            return retDate;
        }

        /// <summary>
        /// Returns the generated cell at the given column of row, or null when row is null. In a
        /// virtualized grid the cell container may not exist yet, so it scrolls the row and column
        /// into view and asks once more; the result can still be null.
        /// </summary>
        private static Microsoft.Windows.Controls.DataGridCell GetCell(Microsoft.Windows.Controls.DataGrid ddg, Microsoft.Windows.Controls.DataGridRow row, int column)
        {
            if (row != null)
            {
                var presenter = GetVisualChild<Microsoft.Windows.Controls.Primitives.DataGridCellsPresenter>(row);

                var cell = (Microsoft.Windows.Controls.DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(column);
                if (cell == null)
                {
                    ddg.ScrollIntoView(row, ddg.Columns[column]);
                    cell = (Microsoft.Windows.Controls.DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(column);
                }
                return cell;
            }
            return null;
        }

        /// <summary>
        /// Depth-first search: each child is tested for type T1 and, if it is not one, its own
        /// subtree is searched before the next sibling. It returns the first match in visual-tree
        /// order, or null when there is none.
        /// </summary>
        public static T1 GetVisualChild<T1>(DependencyObject parent) where T1 : DependencyObject
        {
            T1 child = default(T1);

            var numVisuals = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < numVisuals; i++)
            {
                var v = (DependencyObject)VisualTreeHelper.GetChild(parent, i);
                child = v as T1;
                if (child == null)
                {
                    child = GetVisualChild<T1>(v);
                }
                if (child != null)
                {
                    break;
                }
            }
            return child;
        }

        /// <summary>
        /// Deletes the file of the selected row after the user confirms through Y6GT. A failure
        /// while deleting shows the access-denied message and returns without rescanning, so the
        /// grid stays as it was.
        /// </summary>
        private void btnBackupRemove_Click(object sender, RoutedEventArgs e)
        {



            try
            {
                if (dgBackupLog.SelectedCells.Count > 0)
                {
                    if (i6kl.MainWindow.h6CL.Y6GT(vqdk.IqdW.LoadString("IDS_MSG_BACKUP_CONFIRMATION")))
                    {

                        try
                        {
                            // Rebuilt from BackupPath and the row's file name; if the file is
                            // already gone, nothing is deleted and the rescan below simply drops
                            // the row.
                            String path = cqVA.pqVB.BackupPath + @"\" + ((RegistryBackupEntry)dgBackupLog.SelectedCells[0].Item).ExclusionID;

                            if (File.Exists(path))
                            {
                                FileInfo fileNameInfo = new FileInfo(path);
                                fileNameInfo.Delete();
                                if (fileNameInfo != null)
                                {
                                    fileNameInfo = null;
                                }
                            }

                        }

                        catch (Exception ex)
                        {
                            Logger.wV9("btnBackupRemove_Click() |Inner Exception", ex.Message);
                            i6kl.MainWindow.h6CL.M6GB(ParentWindow, vqdk.IqdW.LoadString("IDS_STR_FILE_ACCESS_DENIED"), false);
                            return;
                        }

                        // Runs on the UI thread, where the dispatcher calls inside
                        // RefreshBackupLogs execute inline, so the grid is already rebuilt when
                        // Items.Count is read below.
                        RefreshBackupLogs();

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
                    i6kl.MainWindow.h6CL.M6GB(ParentWindow, vqdk.IqdW.LoadString("STR_MSG_SelectItem"), false);
                }
            }
            catch (Exception ex)
            {
                Logger.wV9(this.className + " |btnBackupRemove_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Reads the selected file name on the UI thread before starting the worker, because the
        /// grid cannot be touched from the "RestorBackup" thread. The thread keeps its default
        /// settings, so it is a foreground thread.
        /// </summary>
        private void btnRestoreBackUp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (dgBackupLog.SelectedCells.Count > 0)
                {
                    ucBackupRestore.InvokeOnDispatcher(() =>
                    {
                        // showBackupUIBlock nests a second dispatcher call, which runs inline
                        // because this code already runs on the UI thread.
                        showBackupUIBlock();
                        btnTakeBackup.IsEnabled = false;
                        btnRestoreBackUp.IsEnabled = false;
                        btnBackupRemove.IsEnabled = false;
                    });

                    // Passed before the thread starts, so the status is set before any import work
                    // begins.
                    s6WG.E6Ww.P6WT("BackupRestore_Status", "1", RegistryValueKind.String);

                    String ss = ((RegistryBackupEntry)dgBackupLog.SelectedCells[0].Item).ExclusionID;

                    var t = new Thread(() =>
                    {
                        RestoreRegistryBackup(ss);
                    });
                    t.Name = "RestorBackup";
                    t.Start();
                }
                else
                {
                    i6kl.MainWindow.h6CL.M6GB(ParentWindow, vqdk.IqdW.LoadString("IDS_MSG_BACKUP_RESTORE_SELECTEDITEM"), false);
                }
            }
            catch (Exception ex)
            {
                Logger.wV9(this.className + " |btnRestoreBackUp_Click()", ex.Message);
            }
        }


        /// <summary>
        /// Stops before touching the buttons or the status when HasRoomForRegistryBackup returns
        /// false and shows the low-disk message instead. Otherwise the export starts on a new
        /// thread and the handler returns at once.
        /// </summary>
        private void btnTakeBackup_Click(object sender, RoutedEventArgs e)
        {

            try
            {
                if (!EngineInterop.SystemCalls.HasRoomForRegistryBackup())
                {
                    i6kl.MainWindow.h6CL.M6GB(ParentWindow, vqdk.IqdW.LoadString("IDS_MSG_BACKUP_ABORTED_LOW_DISK_600_MB"), false);
                    return;
                }

                ucBackupRestore.InvokeOnDispatcher(() =>
                {
                    btnTakeBackup.IsEnabled = false;
                    btnRestoreBackUp.IsEnabled = false;
                    btnBackupRemove.IsEnabled = false;
                });

                s6WG.E6Ww.P6WT("BackupRestore_Status", "1", RegistryValueKind.String);
                var t = new Thread(() =>
                {

                    CreateRestorePointAndTakeRegistryBackup();

                });
                t.Name = "TakeRegistryBackup";
                t.Start();

            }
            catch (Exception ex)
            {
                Logger.wV9(this.className + " |btnTakeBackup_Click()", ex.Message);
            }

        }

        private void btnIssuesDetails_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// This function to load text from language resource.
        /// </summary>
        private void SetTextControl()
        {

            try
            {
                // Each caption comes from a resource key. Because the whole block shares one
                // catch, a lookup that throws leaves the remaining controls with their XAML text.
                tbBackupLogsCaption.Text = vqdk.IqdW.LoadString("IDS_SETTINGS_BACKUP_TAB_DESC");
                btnBackupRemove.Content = vqdk.IqdW.LoadString("STR_MSG_Exclude_Remove"); ;
                btnRestoreBackUp.Content = vqdk.IqdW.LoadString("IDS_SETTINGS_RESTORE_BTN"); ;
                btnTakeBackupText.Text = vqdk.IqdW.LoadString("IDS_SETTINGS_NEWBACKUP_BTN");
            }
            catch (Exception ex)
            {
                Logger.wV9(this.className + " |f_SetTextControl() |", ex.Message);
            }
        }

        /// <summary>
        /// This function closes any opened message box window.
        /// </summary>
        private void CloseOpenedMessageBoxes()
        {

            try
            {
                // Application.Current.Windows must be read on the UI thread. Only windows of type
                // MessageDialogs.MessageDialogBox (the message box) are closed.
                ucBackupRestore.InvokeOnDispatcher(() =>
                {
                    // Close opened message box windows.
                    IEnumerator ie = System.Windows.Application.Current.Windows.GetEnumerator();
                    while (ie.MoveNext())
                    {
                        object obj = ie.Current;
                        if (obj is MessageDialogs.MessageDialogBox)
                        {
                            ((MessageDialogs.MessageDialogBox)obj).Close();
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                Logger.wV9(this.className + " |f_CurrentApplicationClosedWPFMessageBox()", ex.Message);
            }
        }

        /// <summary>
        /// Changes sizes only when rqZp() is non-null and the lowercased YqNf() value is not "en".
        /// Any such value first gets 15 for btnTakeBackupText and 12 for tbBackupLogsCaption, and
        /// the switch then adjusts a few of these. Example: "RU" lowercases to "ru", so
        /// btnTakeBackupText and btnTakeBackup become 14.
        /// </summary>
        private void AllLanguageBasedUIChange()
        {
            try
            {
                if (gqNH.AqN5.rqZp() != null)
                {
                    if (gqNH.AqN5.rqZp().YqNf().ToLower() != "en")
                    {
                        btnTakeBackupText.FontSize = 15;
                        tbBackupLogsCaption.FontSize = 12;
                        switch (gqNH.AqN5.rqZp().YqNf().ToLower())
                        {

                            case "ru":
                                tbBackupLogsCaption.FontSize = 12;
                                btnTakeBackup.FontSize = 14;
                                btnTakeBackupText.FontSize = 14;
                                break;

                            // The "da" and "fr" cases set the same sizes as the defaults above, so
                            // only "ru" changes the result.
                            case "da":
                                btnTakeBackupText.FontSize = 15;
                                break;

                            case "fr":
                                tbBackupLogsCaption.FontSize = 12;
                                break;

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.wV9(" |AllLanguageBasedUIChange()", ex.Message);

            }


        }

    }
}
