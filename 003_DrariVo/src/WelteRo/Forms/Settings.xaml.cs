using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DriverTree;
using LanguageIdentifier = Definitions.Enumerations.LanguageIdentifier;

namespace WelteRo.Forms
{
    /// <summary>
    /// The settings window of the main window (MainWindow.H6Td, from the right menu, the events nag and
    /// the App's "settings" switch), which keeps it in MainWindow.X67H while it is open. Its categories
    /// are tabs, each saved through the store the program reads it from: the general options
    /// (SettingsStore.SettingsDatabase, read back at the start by LoadGeneralSettings), the scheduled scan (a task that runs the program
    /// with /sco, and its row in Settings.db), the browsers of the identity scan (CleanerStore.SystemCleanerStore), the
    /// rescue centre's registry backups, the driver backups, restores and exclusions (the driver
    /// screen's handlers, whose dialogs this window owns) and the registry exclusions. It opens on
    /// the category StartCategory names, which a caller sets first (the rescue-centre header chooses
    /// RescueCentre, the identity screen AIP), else on the general options.
    /// </summary>
    public partial class Settings : Window
    {
        /// <summary>The categories that callers open the window on.</summary>
        public enum eSelectCat
        {
            AIP = 1,
            RescueCentre
        }

        /// <summary>The category the window opens on.</summary>
        public static eSelectCat StartCategory;

        /// <summary>Whether a scheduled scan is set; the main window clears it when it deletes the schedule.</summary>
        public static bool IsScheduledScanSet;

        /// <summary>
        /// The interface languages the program names, with the ids its settings keep for them
        /// (langPref, where 33 is English). A language whose apc_xx.ini is not shipped shows the
        /// English strings.
        /// </summary>
        private static readonly string[] LanguageCodes = { "en", "da", "nl", "fr", "de", "it", "ja", "no", "ptbr", "es", "sv", "fi", "ru" };
        private static readonly string[] LanguageNames = { "English", "Dansk (Danish)", "Nederlands (Dutch)", "Français (French)", "Deutsch (German)", "Italiano (Italian)", "日本語 (Japanese)", "Norsk (Norwegian)", "Português Brasileiro (Portuguese)", "Español (Spanish)", "Svenska (Swedish)", "Suomi (Finnish)", "Русский (Russian)" };
        private static readonly LanguageIdentifier[] LanguageIds = { LanguageIdentifier.Lang_English, LanguageIdentifier.Lang_Danish, LanguageIdentifier.Lang_Dutch__Standard_, LanguageIdentifier.Lang_French__Standard_, LanguageIdentifier.Lang_German__Standard_, LanguageIdentifier.Lang_Italian__Standard_, LanguageIdentifier.Lang_Japanese, LanguageIdentifier.Lang_Norwegian__Nynorsk_, LanguageIdentifier.Lang_Portuguese__Brazil_, LanguageIdentifier.Lang_Spanish__Spain_, LanguageIdentifier.Lang_Swedish, LanguageIdentifier.Lang_Finnish, LanguageIdentifier.Lang_Russian };

        /// <summary>Holds the driver trees: the scanned drivers to back up, the backups to restore.</summary>
        private readonly DriverTreeNode driverTrees = new DriverTreeNode(string.Empty, null, string.Empty, 0, 0, false, false);

        public Settings()
        {
            InitializeComponent();
            txtTitle.Text = cqVA.pqVB.ProductName;
            LoadStrings();
            LoadGeneral();
            dpScheduleDate.SelectedDate = DateTime.Today.AddDays(1);
            txtScheduleTime.Text = "12:00";
            LoadSchedule();
            LoadIdentityBrowsers();
            try
            {
                tabRescueCentre.Content = new WRC.UC.ucBackupRestore(this);
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("Settings|ucBackupRestore|" + ex.Message);
            }
            switch (StartCategory)
            {
                case eSelectCat.AIP:
                    tabCategories.SelectedItem = tabAIP;
                    break;
                case eSelectCat.RescueCentre:
                    tabCategories.SelectedItem = tabRescueCentre;
                    break;
            }
            // Opened again without a category named, the window starts on the general options.
            StartCategory = default(eSelectCat);
            tabCategories.SelectionChanged += tabCategories_SelectionChanged;
        }

        private static string S(string key)
        {
            return vqdk.IqdW.LoadString(key);
        }

        private void Notify(string key)
        {
            i6kl.MainWindow.h6CL.M6GB(this, S(key), false);
        }

        private void LoadStrings()
        {
            tabGeneral.Header = S("IDS_SETTINGS_GENERAL");
            chkAutoLaunch.Content = S("IDS_SETTINGS_AUTO_LAUNCH");
            chkAutoScan.Content = S("IDS_SETTINGS_AUTO_SCAN");
            chkScanCompressed.Content = S("IDS_SETTINGS_SCAN_COMPRESSED");
            chkTrayNags.Content = S("IDS_SETTINGS_TRAY_NAGS");
            chkEventNags.Content = S("IDS_SETTINGS_EVENT_NAGS");
            txtLanguage.Text = S("IDS_SETTINGS_LANGUAGE");
            btnSaveGeneral.Content = btnSaveIP.Content = S("IDS_SETTINGS_SAVE");
            tabSchedule.Header = S("IDS_SETTINGS_SCHEDULE");
            txtScheduleAt.Text = S("IDS_SETTINGS_SCHEDULE_AT");
            btnScheduleCreate.Content = S("IDS_SETTINGS_SCHEDULE_CREATE");
            btnScheduleDelete.Content = S("IDS_SETTINGS_SCHEDULE_DELETE");
            tabAIP.Header = S("IDS_STR_SCAN_IDENTITY_TRACES");
            txtIPDesc.Text = S("IDS_SETTINGS_IP_DESC");
            chkIPInternetExplorer.Content = S("IDS_SETTINGS_IP_IE");
            chkIPChrome.Content = S("IDS_SETTINGS_IP_CHROME");
            chkIPFirefox.Content = S("IDS_SETTINGS_IP_FIREFOX");
            chkIPOpera.Content = S("IDS_SETTINGS_IP_OPERA");
            tabRescueCentre.Header = S("IDS_STR_RESCUE_CENTRE_HEADING");
            tabDrivers.Header = S("IDS_SETTINGS_DRIVERS");
            tabDriverBackup.Header = S("IDS_SETTINGS_DRIVER_BACKUP");
            txtDriverBackupHeader.Text = S("IDS_RESCUE_CENTER_DRIVER_BACKUP_HEADER");
            btnDriverBackupSelected.Content = S("IDS_SETTINGS_DRIVER_BACKUP_SELECTED");
            btnDriverBackupAll.Content = S("IDS_SETTINGS_DRIVER_BACKUP_ALL");
            tabDriverRestore.Header = btnDriverRestore.Content = S("IDS_SETTINGS_RESTORE_BTN");
            txtDriverRestoreHeader.Text = S("IDS_RESCUE_CENTER_DRIVER_RESTORE_HEADER");
            btnDriverListBackups.Content = S("IDS_SETTINGS_DRIVER_LIST_BACKUPS");
            tabDriverExclusions.Header = S("IDS_SETTINGS_DRIVER_EXCLUSIONS");
            btnDriverExclusionRemove.Content = S("STR_MSG_Exclude_Remove");
            btnDriverExclusionRemoveAll.Content = S("IDS_SETTINGS_REMOVE_ALL");
            tabExclusions.Header = S("IDS_SETTINGS_EXCLUSIONS");
            btnAddExclusion.Content = S("STR_MSG_Exclusion_Add_To_Exclusion");
        }

        #region General

        /// <summary>The general options as the start reads them (LoadGeneralSettings), and the language chosen.</summary>
        private void LoadGeneral()
        {
            try
            {
                SettingsStore.SettingsDatabase store = wkC.gk2.nwz;
                store.LoadGeneralSettings();
                chkAutoLaunch.IsChecked = store.AutoLaunch;
                chkAutoScan.IsChecked = store.AutoScan;
                chkScanCompressed.IsChecked = store.ScanCompressedFile;
                chkTrayNags.IsChecked = store.AutoTrayNags;
                chkEventNags.IsChecked = store.EventNags;
                cboLanguage.ItemsSource = LanguageCodes.Select((code, index) => new KeyValuePair<string, string>(code, LanguageNames[index])).ToList();
                string language = store.LanguageName ?? (gqNH.AqN5.rqZp() == null ? "en" : gqNH.AqN5.rqZp().bqZC());
                cboLanguage.SelectedValue = language.ToLower();
                if (cboLanguage.SelectedIndex < 0)
                {
                    cboLanguage.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("Settings|LoadGeneral()|" + ex.Message);
            }
        }

        /// <summary>
        /// Saves the general options (SaveGeneralSettings, which also writes the language that the
        /// next start loads the strings of) and makes or takes away the program's startup entry,
        /// as the start (LoadGeneralSettings) makes it again when auto-launch is on.
        /// </summary>
        private void btnSaveGeneral_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SettingsStore.SettingsDatabase store = wkC.gk2.nwz;
                store.AutoLaunch = chkAutoLaunch.IsChecked == true;
                store.AutoScan = chkAutoScan.IsChecked == true;
                store.ScanCompressedFile = chkScanCompressed.IsChecked == true;
                store.AutoTrayNags = chkTrayNags.IsChecked == true;
                store.EventNags = chkEventNags.IsChecked == true;
                int language = Math.Max(cboLanguage.SelectedIndex, 0);
                store.LanguageName = LanguageCodes[language];
                store.LanguageId = store.LanguagePref = (int)LanguageIds[language];
                if (store.AutoLaunch)
                {
                    store.AddInStartupList();
                }
                else
                {
                    store.RemoveFromStartupList(wkC.gk2.StartupTaskName);
                }
                Notify(store.SaveGeneralSettings() ? "IDS_SETTINGS_SAVED" : "IDS_SETTINGS_NOT_SAVED");
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("Settings|btnSaveGeneral_Click()|" + ex.Message);
            }
        }

        #endregion

        #region Scheduled scan

        /// <summary>The stored scheduled scan, which IsScheduledScanSet tells the program of.</summary>
        private void LoadSchedule()
        {
            string runAt = wkC.gk2.nwz.GetSchedule();
            IsScheduledScanSet = !string.IsNullOrEmpty(runAt);
            txtScheduleState.Text = IsScheduledScanSet ? string.Format(S("IDS_SETTINGS_SCHEDULE_SET"), runAt) : S("IDS_SETTINGS_SCHEDULE_NONE");
            btnScheduleDelete.IsEnabled = IsScheduledScanSet;
        }

        /// <summary>
        /// Registers the task that runs the program once with /sco at the date and time chosen
        /// (ApplySchedule takes the minutes from now and drops the seconds), and stores its row.
        /// </summary>
        private void btnScheduleCreate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DateTime time;
                DateTime? day = dpScheduleDate.SelectedDate;
                if (day == null || !DateTime.TryParseExact(txtScheduleTime.Text.Trim(), "H:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out time) || day.Value.Date + time.TimeOfDay <= DateTime.Now)
                {
                    Notify("IDS_SETTINGS_SCHEDULE_INVALID");
                    return;
                }
                DateTime runAt = day.Value.Date + time.TimeOfDay;
                int delay = (int)Math.Ceiling((runAt - DateTime.Now).TotalMinutes);
                if (!new ScheduledTaskHelpers.ScheduleManager().ApplySchedule(delay, "/sco") || !wkC.gk2.nwz.SaveSchedule(1, runAt))
                {
                    Notify("IDS_SETTINGS_SCHEDULE_FAILED");
                }
                LoadSchedule();
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("Settings|btnScheduleCreate_Click()|" + ex.Message);
            }
        }

        /// <summary>Deletes the task and, through the main window's DeleteRepeatSchedule, its row.</summary>
        private void btnScheduleDelete_Click(object sender, RoutedEventArgs e)
        {
            i6kl.MainWindow.h6CL.DeleteScheduleTask("_runonce");
            i6kl.MainWindow.h6CL.DeleteRepeatSchedule();
            LoadSchedule();
        }

        #endregion

        #region Identity protection

        /// <summary>The browsers whose logins the identity screen shows, as it reads them.</summary>
        private void LoadIdentityBrowsers()
        {
            try
            {
                new CleanerStore.SystemCleanerStore().GetAutoCleanerSetting();
                chkIPInternetExplorer.IsChecked = cqVA.pqVB.RegistryCleaningSelected;
                chkIPChrome.IsChecked = cqVA.pqVB.ChromeSelected;
                chkIPFirefox.IsChecked = cqVA.pqVB.FirefoxSelected;
                chkIPOpera.IsChecked = cqVA.pqVB.OperaSelected;
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("Settings|LoadIdentityBrowsers()|" + ex.Message);
            }
        }

        /// <summary>Saves the browsers and has the identity screen read them again.</summary>
        private void btnSaveIP_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                CleanerStore.SystemCleanerStore store = new CleanerStore.SystemCleanerStore();
                bool saved = store.SaveIPSettingsToVault(chkIPInternetExplorer.IsChecked == true, chkIPChrome.IsChecked == true, chkIPFirefox.IsChecked == true, chkIPOpera.IsChecked == true);
                if (i6kl.MainWindow.h6CL.ucIdentityProtector != null)
                {
                    i6kl.MainWindow.h6CL.ucIdentityProtector.LoadPreviousScan();
                }
                else
                {
                    store.GetAutoCleanerSetting();
                }
                Notify(saved ? "IDS_SETTINGS_SAVED" : "IDS_SETTINGS_NOT_SAVED");
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("Settings|btnSaveIP_Click()|" + ex.Message);
            }
        }

        #endregion

        #region Drivers

        /// <summary>The driver screen, whose backup, restore and exclusion handlers this part runs.</summary>
        private static DriverUpdates.ucDriverUpdater DriverUpdater()
        {
            if (i6kl.MainWindow.h6CL.driverUpdater == null)
            {
                i6kl.MainWindow.h6CL.driverUpdater = new DriverUpdates.ucDriverUpdater();
            }
            return i6kl.MainWindow.h6CL.driverUpdater;
        }

        /// <summary>Shows the driver part chosen when the drivers category or one of its parts is opened.</summary>
        private void tabCategories_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.OriginalSource is TabControl && tabCategories.SelectedItem == tabDrivers)
            {
                ShowDriverPart();
            }
        }

        private void ShowDriverPart()
        {
            try
            {
                object part = tabDriverParts.SelectedItem ?? tabDriverBackup;
                // The trees fill a category when it is opened: from the scanned drivers in the
                // backup part (bqWO), from the backups found in the restore part.
                cqVA.pqVB.bqWO = part == tabDriverBackup;
                if (part == tabDriverBackup)
                {
                    driverTrees.SetTreeDriverBackup();
                    treeDriverBackup.ItemsSource = driverTrees.BackupTreeNodes;
                }
                else if (part == tabDriverRestore)
                {
                    driverTrees.SetTree();
                    treeDriverRestore.ItemsSource = driverTrees.TreeNodes;
                }
                else
                {
                    ListDriverExclusions();
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("Settings|ShowDriverPart()|" + ex.Message);
            }
        }

        /// <summary>
        /// A restore takes one backup whole (btnRestoreSelected_Click restores the backup selectedBackupName names): ticking a row of
        /// the restore tree picks its backup and clears the others.
        /// </summary>
        private void DriverNode_Click(object sender, RoutedEventArgs e)
        {
            DriverTreeNode node = ((FrameworkElement)sender).DataContext as DriverTreeNode;
            if (node == null || driverTrees.TreeNodes == null || !treeDriverRestore.IsAncestorOf((DependencyObject)sender))
            {
                return;
            }
            bool picked = node.IsChecked == true;
            foreach (DriverTreeNode backup in driverTrees.TreeNodes)
            {
                backup.IsChecked = picked && backup.Location == node.Location;
            }
            DriverUpdates.ucDriverUpdater updater = DriverUpdater();
            DriverBackupRecords.DriverBackupRecord chosen = picked && updater.backupArchives != null ? updater.backupArchives.FirstOrDefault(backup => backup.Path == node.Location) : default(DriverBackupRecords.DriverBackupRecord);
            if (chosen.Path != null)
            {
                updater.selectedBackupName = chosen.Name;
                updater.selectedBackupPath = chosen.Path;
            }
        }

        /// <summary>Backs up the drivers ticked in the tree (BackupSelectedDrivers takes those whose IsSelectedForBackup is set).</summary>
        private void btnDriverBackupSelected_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (cqVA.pqVB.pqWC != null && driverTrees.BackupTreeNodes != null)
                {
                    foreach (DriverTreeNode category in driverTrees.BackupTreeNodes.Where(category => category.Children.Count == 0))
                    {
                        category.FillChildDriverBackup(category, 0).Wait();
                    }
                    foreach (DriverUpdates.ucDriverUpdater.aS9q driver in cqVA.pqVB.pqWC)
                    {
                        driver.SetSelectedForBackup(driverTrees.BackupTreeNodes.Where(category => string.Equals(category.Name.Split('{').First().Trim(), driver.category, StringComparison.OrdinalIgnoreCase))
                            .SelectMany(category => category.Children).Any(row => row.IsChecked == true && row.Name == driver.driverName && row.GetVerlay() == driver.wS9B()));
                    }
                }
                DriverUpdater().btnBackupSelected_Click(sender, e);
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("Settings|btnDriverBackupSelected_Click()|" + ex.Message);
            }
        }

        private void btnDriverBackupAll_Click(object sender, RoutedEventArgs e)
        {
            DriverUpdater().btnBackupAll_Click(sender, e);
        }

        /// <summary>Lists the backups found (btnListBackupArchives_Click; each one's drivers reach RestoreBackups.BackupDriverList.Drivers) in the restore tree.</summary>
        private void btnDriverListBackups_Click(object sender, RoutedEventArgs e)
        {
            RestoreBackups.BackupDriverList.Drivers.Clear();
            DriverUpdater().btnListBackupArchives_Click(sender, e);
            ShowDriverPart();
        }

        private void btnDriverRestore_Click(object sender, RoutedEventArgs e)
        {
            DriverUpdater().btnRestoreSelected_Click(sender, e);
        }

        /// <summary>The drivers excluded from updates (btnExclusionList_Click; their names reach cqVA.pqVB.ExcludedDriverNames).</summary>
        private void ListDriverExclusions()
        {
            cqVA.pqVB.ExcludedDriverNames.Clear();
            DriverUpdater().btnExclusionList_Click(this, EventArgs.Empty);
            lstDriverExclusions.ItemsSource = cqVA.pqVB.ExcludedDriverNames.ToList();
            i6kl.MainWindow.h6CL.i62H = null;
        }

        /// <summary>The exclusion chosen is the one btnRemoveFromExclusion_Click takes out of the list.</summary>
        private void lstDriverExclusions_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            i6kl.MainWindow.h6CL.i62H = lstDriverExclusions.SelectedItem as string;
        }

        private void btnDriverExclusionRemove_Click(object sender, RoutedEventArgs e)
        {
            DriverUpdater().btnRemoveFromExclusion_Click(sender, e);
            ListDriverExclusions();
        }

        private void btnDriverExclusionRemoveAll_Click(object sender, RoutedEventArgs e)
        {
            DriverUpdater().btnRemoveAllFromExclusion_Click(sender, e);
            ListDriverExclusions();
        }

        #endregion

        /// <summary>The registry exclusion dialog: its Add hands a new path to the registry engine's exclusions.</summary>
        private void btnAddExclusion_Click(object sender, RoutedEventArgs e)
        {
            new DrariVo.UI.OptDontClean { Owner = this }.ShowDialog();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
