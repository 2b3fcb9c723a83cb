/*
 * Compares fresh snapshots of drives, startup entries and registry uninstall entries with the
 * snapshot kept from the previous call, and raises tray alerts for additions, removals and
 * name-level updates. It also has helpers that start junk and driver scans and adjust tab and scan
 * UI state. Each monitor keeps its baseline in a field (previousDrives, previousStartupItems,
 * previousInstalledPrograms) and replaces it after reporting, so the monitors expect to be called
 * repeatedly. For startup entries and software, the first call only seeds that baseline. Software
 * changes flow from GetPublisher, which reads the registry, through the diff in
 * bg_checkIfSWInstalled_DoWork into soft_Name, which drops entries whose publisher passes the
 * company filter before it shows an alert. Every method catches its own exceptions, passes their
 * message text on and does not rethrow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Win32;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;
using Binding = System.Windows.Data.Binding;
using Cursors = System.Windows.Input.Cursors;

namespace i6kl
{
    /// <summary>
    ///     Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Reports at most one new drive per call by comparing DriveInfo.GetDrives with
        /// previousDrives by drive name. When previousDrives is null nothing is compared, and this
        /// method does not set it. The snapshot is replaced only when a drive is reported or the
        /// count drops. E.g. previous [C:\, D:\] and current [C:\, D:\, E:\] alert for E:\, and the
        /// three-drive array becomes the snapshot.
        /// </summary>
        private void checkIfAnyDriveIsAdded()
        {
            try
            {
                currentDrives = DriveInfo.GetDrives();
                if (previousDrives != null && currentDrives != null)
                {
                    // A drop in count refreshes the snapshot. Otherwise the drives are compared
                    // against it by name, so a drive swapped for another is reported too.
                    if (System.Linq.Enumerable.Count(currentDrives) < System.Linq.Enumerable.Count(previousDrives))
                        previousDrives = currentDrives;
                    else
                        for (int i = System.Linq.Enumerable.Count(currentDrives) - 1; i > 0; i--)
                        {
                            // Drives are taken from the end of the array down to index 1, and the
                            // first unknown name ends the scan.
                            var newlyAddedItem = currentDrives[i];
                            // isInList ends false only when every previous drive name differs.
                            // With an empty previousDrives the inner loop never runs, so the drive
                            // counts as known.
                            bool isInList = true;
                            for (int j = 0; j < System.Linq.Enumerable.Count(previousDrives); j++)
                            {
                                var item = previousDrives[j];
                                if (item.Name == newlyAddedItem.Name)
                                {
                                    isInList = true;
                                    break;
                                }

                                isInList = false;
                            }

                            if (!isInList)
                            {
                                // The text is "label (name)", e.g. "USB (E:\)". VolumeLabel can
                                // throw IOException for a drive that is not ready. The outer catch
                                // then runs, the snapshot stays unchanged and the drive is
                                // compared again on the next call.
                                showTrayNagAlert(eTrayNagEvents.NewDeviceAlert,
                                    string.Format("{0} ({1})", newlyAddedItem.VolumeLabel, newlyAddedItem.Name), true);
                                previousDrives = currentDrives;
                                break;
                            }
                        }
                }
            }
            catch (Exception ex)
            {
                U62d.cV6("Exception | checkIfAnyDriveIsAdded() | " + ex.Message);
            }
        }

        /// <summary>
        /// Writes the three values as strings under the current-user key whose path comes from
        /// cqVA.pqVB.GqUe(). OpenSubKey does not create a missing key, so an absent key means
        /// nothing is written and no error is raised. A null argument makes SetValue throw; values
        /// already written before the failing one stay in place.
        /// </summary>
        private void writeNotifierInfoInRegistry(string lastEventInfo, string timeofEvent, string typeOfMessage)
        {
            try
            {
                var setup = Registry.CurrentUser.OpenSubKey((string) cqVA.pqVB.GqUe(), true);
                if (setup != null)
                {
                    setup.SetValue("NotifierEventInfo1", lastEventInfo, RegistryValueKind.String);
                    setup.SetValue("NotifierEventInfo2", timeofEvent, RegistryValueKind.String);
                    setup.SetValue("NotifierEventInfo3", typeOfMessage, RegistryValueKind.String);
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("writeNotifierInfoInRegistry()", ex.Message);
            }
        }

        private void showEventsNotifierNag(string eventName)
        {
            try
            {
                // The inner catch covers failures inside the delegate passed to
                // UiThreadInvokerAsync. The outer catch only covers the call that hands the
                // delegate over.
                UiThreadInvokerAsync(() =>
                {
                    try
                    {
                        int windowWidth = 400;
                        int windowHeight = 330;
                        // The position is computed for a 400 by 330 window anchored bottom-right
                        // in the working area of the screen that contains the main window's
                        // top-left point, so the nag appears on the monitor the main window is on.
                        var location = Helper.GetAbsolute(Screen.GetWorkingArea(new System.Drawing.Point((int)Left, (int)Top)), new NagDisplaySetting(NagPositions.BottomRight, windowWidth, windowHeight));
                        // The same width and height are given to the window, so its size matches
                        // the area used to place it.
                        var trayNagWindow = new NagWindow(eTrayNagEvents.None, eventName)
                        {
                            Left = location.X,
                            Top = location.Y,
                            Width = windowWidth,
                            Height = windowHeight,
                            showNagTimer = 60,
                            Offsety = 10
                        };
                        Helper.ShowWindow(trayNagWindow.Handle, 5);
                        trayNagWindow.Show();
                        trayNagWindow.Activate();
            
                    }
                    catch (Exception ex)
                    {
                        U62d.cV6("Exception | showEventsNotifierNag()2 | " + ex.Message);
                    }
                });
            }
            catch (Exception ex)
            {
                U62d.cV6("Exception | showEventsNotifierNag() | " + ex.Message);
            }
        }

        private void BtnNagCleanNow_Click1(object sender, RoutedEventArgs e)
        {
            try
            {
                // Show makes the window visible if it was hidden, and setting Normal restores it
                // from minimized or maximized.
                Show();
                WindowState = WindowState.Normal;
            }
            catch (Exception ex)
            {
                U62d.cV6("Exception | BtnNagCleanNow_Click1() | " + ex.Message);
            }
        }

        /// <summary>
        /// Reports at most one new startup entry per call, matched by name against
        /// previousStartupItems. A null or empty snapshot, or a shrinking list, only reseeds the
        /// snapshot. E.g. five previous entries and six current ones including "Foo" from a company
        /// outside the filter: "Foo" is alerted and the six-entry list becomes the snapshot.
        /// </summary>
        private void CheckIfAnyAppIsAddedToStartup()
        {
            try
            {
                // taskmanager...
                startupItems = StartupView.UcStartup.GetStartupItemsListForEvents();

                if (previousStartupItems == null || previousStartupItems.Count == 0 || previousStartupItems.Count > startupItems.Count)
                {
                    previousStartupItems = startupItems;
                    return;
                }
                // After the check above, the current count is equal to or larger than the
                // snapshot's. The loop runs only when it is larger, so a swap that keeps the count
                // equal is not examined.
                if (previousStartupItems != null && startupItems != null && previousStartupItems.Count != startupItems.Count)
                    for (int i = 0; i < startupItems.Count; i++)
                    {
                        // Items are cast to StartupEntry, so the list returned by GetStartupItemsListForEvents must hold only that
                        // type. Otherwise the cast throws and the outer catch logs it.
                        var tsi = (StartupView.UcStartup.StartupEntry) startupItems[i];
                        // As in the drive check, isInList ends false only when no previous entry
                        // shares the name.
                        bool isInList = true;
                        StartupView.UcStartup.StartupEntry item;
                        for (int j = 0; j < previousStartupItems.Count; j++)
                        {
                            item = (StartupView.UcStartup.StartupEntry) previousStartupItems[j];
                            if (item.name == tsi.name)
                            {
                                isInList = true;
                                break;
                            }

                            isInList = false;
                            item = null;
                        }

                        if (!isInList)
                        {
                            // Entries whose names match these three values are skipped without
                            // an alert. The snapshot is not updated either, so the same entry is
                            // seen again on the next call.
                            if (tsi.name == wkC.gk2.StartupTaskName ||
                                tsi.name == wkC.gk2.SecondaryTaskName ||
                                tsi.name == wkC.gk2.StartupSecondaryTaskName)
                                continue;

                            // The company is matched case-insensitively, by equality or prefix,
                            // against the listed names in the company filter method below.
                            bool isSTProduct = CheckIfDrarotecProduct(tsi.company);

                            // Entries from the vendor's own companies are skipped silently, again
                            // without updating the snapshot.
                            if (isSTProduct) continue;

                            // The snapshot now equals the current list. If that list is unchanged
                            // on the next call, the counts match and any other new entry in it is
                            // never reported.
                            showTrayNagAlert(eTrayNagEvents.StartupAlert, tsi.name, true);
                            previousStartupItems = startupItems;
                            break;
                        }
                    }
            }
            catch (Exception ex)
            {
                U62d.wV9("CheckIfAnyAppIsAddedToStartup()", ex.Message);
            }
        }

        /// <summary>
        /// Fills the given list with every visible uninstall entry from each registry root that
        /// GetRegistryRoots returns. The return value is always null; the results arrive only through the list.
        /// </summary>
        private string GetPublisher(List<InstalledProgram> list)
        {
            string publisherName = null;
            try
            {
                var lma = new StartupPrograms.StartupProgramManager();
                // Each HiveEntry supplies a registry root through GetRoot, and the same relative
                // uninstall path is opened under each one. Roots or keys that come back null are
                // skipped.
                List<StartupPrograms.StartupProgramManager.HiveEntry> softwares = lma.GetRegistryRoots();
                lma = null;

                const string regRoot = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
                foreach (StartupPrograms.StartupProgramManager.HiveEntry s in softwares)
                    if (s != null)
                    {
                        RegistryKey kk = s.GetRoot();
                        if (kk == null) continue;
                        using (RegistryKey k = kk.OpenSubKey(regRoot))
                        {
                            if (k == null) continue;
                            string[] subKeyNames = k.GetSubKeyNames();
                            for (int i = 0; i < subKeyNames.Length; i++)
                            {
                                string name = subKeyNames[i];
                                var subKeyName = name;
                                if (string.IsNullOrEmpty(subKeyName)) continue;
                                // The using blocks close each opened subkey even when continue
                                // moves on to the next name.
                                using (RegistryKey k2 = k.OpenSubKey(subKeyName))
                                {
                                    if (k2 == null) continue;

                                    // This try is per entry, so a value that fails to read skips
                                    // only that entry and the loop goes on.
                                    try
                                    {

                                        if (IsProgramVisible(k2))
                                        {
                                            var displayName = k2.GetValue("DisplayName");
                                            if (displayName != null)
                                            {
                                                // Convert.ToString of a missing value gives an empty
                                                // string, so an absent DisplayVersion or Publisher
                                                // becomes "" rather than null.
                                                var software = new InstalledProgram()
                                                {
                                                    name = Convert.ToString(displayName),
                                                    version = Convert.ToString(k2.GetValue("DisplayVersion"))
                                                };
                                                // Sqyj and SetPublisher record per-root data and the
                                                // Publisher value. Downstream, GetRootName and jqyo hand
                                                // these values to soft_Name as time and company.
                                                software.SetRootName(s.GetName());
                                                software.SetPublisher(Convert.ToString(k2.GetValue("Publisher")));
                                                // Entries are appended to whatever the list already
                                                // holds. A program visible under more than one root
                                                // is added once per root.
                                                list.Add(software);
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        bDP.yDo.YDJ("Exception | PopulateListWithInstalledSoftware() | " +
                                                     ex.Message);
                                    }
                                }
                            }
                        }
                    }

                softwares = null;
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("PopulateListWithInstalledSoftware() | Exception | " + ex.Message);
            }

            return publisherName;
        }

        /// <summary>
        /// Treats an uninstall key as a visible program only when DisplayName is non-empty,
        /// ReleaseType and ParentDisplayName are empty or absent, and SystemComponent is absent or
        /// 0. E.g. DisplayName "Foo" with SystemComponent 1 gives false. A value stored with a
        /// non-string type makes a string cast throw, and a non-numeric SystemComponent string
        /// makes Convert.ToInt32 throw; both reach the catch and return false.
        /// </summary>
        public static bool IsProgramVisible(RegistryKey subKey)
        {
            bool show;
            try
            {
                string name = (string) subKey.GetValue("DisplayName");
                string releaseType = (string) subKey.GetValue("ReleaseType");
                object systemComponent = subKey.GetValue("SystemComponent");
                string parentName = (string) subKey.GetValue("ParentDisplayName");

                show = !string.IsNullOrEmpty(name) && string.IsNullOrEmpty(releaseType) &&
                       string.IsNullOrEmpty(parentName) &&
                       (systemComponent == null || Convert.ToInt32(systemComponent) == 0);

                systemComponent = null;
                parentName = null;
                name = null;
                releaseType = null;
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("IsProgramVisible() | Exception | " + ex.Message);
                show = false;
            }

            return show;
        }
        /// <summary>
        /// Diffs uninstall entries by DisplayName against the previous run and raises Install,
        /// Uninstall or Update alerts through soft_Name. previousInstalledPrograms must be
        /// non-null. Entries are matched only by name, so a version change that keeps the same
        /// DisplayName is in neither diff and raises no alert.
        /// </summary>
        private void bg_checkIfSWInstalled_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // installedPrograms is rebuilt from the registry on each run. previousInstalledPrograms holds the previous run's
                // result.
                GetPublisher(installedPrograms);
                // On the first run both fields refer to the same list, so both diffs below come
                // out empty and nothing is reported.
                if (previousInstalledPrograms.Count == 0)
                    previousInstalledPrograms = installedPrograms;

                // Sorting replaces both fields with new lists in name order. The diffs depend only
                // on names, so the order affects only the order of the alerts.
                this.installedPrograms = installedPrograms.OrderBy(o => o.name).ThenBy(o => o.name).ToList();
                this.previousInstalledPrograms = previousInstalledPrograms.OrderBy(o => o.name).ThenBy(o => o.name).ToList();

                // deleted holds previous names that are now absent, and added holds current names
                // that were absent before. E.g. previous {A, B} and current {B, C} give deleted
                // {A} and added {C}.
                List<InstalledProgram> deleted = previousInstalledPrograms.Where(p => !installedPrograms.Any(sdsd => p.name == sdsd.name)).ToList();
                List<InstalledProgram> added = installedPrograms.Where(p => !previousInstalledPrograms.Any(sdsd => p.name == sdsd.name)).ToList();

                // When both diffs are non-empty, a rename is paired by substring. An added name
                // found inside the comma-joined app-type deleted names counts as an Update. E.g.
                // deleted "Foo Pro" and added "Foo" make "Foo Pro".Contains("Foo") true, so "Foo"
                // is reported as an Update with its new version.
                if (deleted.Count() > 0)
                {
                    if (added.Count() > 0)
                    {
                        // Deleted entries are split by type. App-type names feed the Update match,
                        // and all other names feed the Uninstall match further down.
                        var deletedList = deleted.Where(pp => pp.type == prefType.PREF_APP.ToString()).ToList();
                        var deletedProcessesList = deleted.Where(pp => pp.type != prefType.PREF_APP.ToString())
                            .ToList();
                        var addedList = added.Where(pp => pp.type == prefType.PREF_APP.ToString()).ToList();
                        var itemsNamesDeleted = string.Join(",",
                            deletedList.Select(o => o.name).ToArray());
                        var itemsNamesAdded = string.Join(",",
                            addedList.Select(o => o.name).ToArray());

                        var itemsNamesUpdated = string.Join(",",
                            deletedProcessesList.Select(o => o.name).ToArray());
                        // Each added entry gives at most one alert. Update wins through continue;
                        // otherwise it is an Install if its name occurs in the joined app-type
                        // added names.
                        foreach (var y in added)
                        {
                            // check for software updated
                            if (itemsNamesDeleted.Contains(y.name))
                            {
                                itemsNamesDeleted.Replace(y.name, "  ");
                                soft_Name(y.name, y.version, y.GetRootName(), eSoftwareEvent.Update,
                                    y.GetPublisher());
                                continue;
                            }

                            // check for software installed
                            if (itemsNamesAdded.Contains(y.name))
                            {
                                itemsNamesAdded.Replace(y.name, "  ");
                                soft_Name(y.name, y.version, y.GetRootName(), eSoftwareEvent.Install,
                                    y.GetPublisher());
                            }
                        }

                        // In this branch, Uninstall is raised only for deleted entries whose name
                        // occurs in the joined non-app-type names. A deleted app-type entry
                        // therefore raises no Uninstall unless its name also appears in that text.
                        foreach (var x in deleted)
                        {
                            var s = itemsNamesUpdated.Contains(x.name);
                            if (s)
                            {
                                itemsNamesUpdated.Replace(x.name, "  ");
                                soft_Name(x.name, x.version, x.GetRootName(), eSoftwareEvent.Uninstall,
                                    x.GetPublisher());
                                continue;
                            }
                        }

                        itemsNamesDeleted = null;
                        itemsNamesUpdated = null;
                        itemsNamesAdded = null;
                    }
                    else if (System.Linq.Enumerable.Count(deleted) > 0)
                        foreach (var appName in deleted)
                        {
                            // With nothing added, every deleted entry is reported as an Uninstall,
                            // whatever its type.
                            soft_Name(appName.name, appName.version, appName.GetRootName(),
                                eSoftwareEvent.Uninstall, appName.GetPublisher());
                        }
                }
                else if (System.Linq.Enumerable.Count(added) > 0)
                    foreach (var appName in added)
                    {
                        // With nothing deleted, every added entry is reported as an Install,
                        // whatever its type.
                        soft_Name(appName.name, appName.version, appName.GetRootName(), eSoftwareEvent.Install,
                            appName.GetPublisher());
                    }

                // The current list becomes the baseline, and installedPrograms starts empty again
                // because GetPublisher only appends to the list it is given.
                previousInstalledPrograms = installedPrograms;
                installedPrograms = new List<InstalledProgram>();
                added = null;
                deleted = null;
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ(string.Format(
                    "{0}|checkIfAnySoftwareIsInstalledOrUninstalled - Outer| bg_checkIfSWInstalled_DoWork | Error:{1}",
                    this, ex.Message));
            }
        }

        /// <summary>
        /// Returns true when the lowercased company equals, or starts with, one of the listed
        /// names. A publisher text that adds a suffix after a listed name, such as " Inc.",
        /// therefore still matches through StartsWith. Null or empty gives false.
        /// </summary>
        private bool CheckIfDrarotecProduct(string company)
        {
            try
            {
                if (!string.IsNullOrEmpty(company))
                {
                    company = company.ToLower();
                    if (company == "drarotec software" || company == "drarotec" || company == "brightwave labs" ||
                        company == "brightwave")
                        return true;
                    if (company.StartsWith("drarotec software") || company.StartsWith("drarotec") ||
                        company.StartsWith("brightwave labs") || company.StartsWith("brightwave"))
                        return true;
                    return company == "drarotec.com";
                }

                return false;
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ(string.Format("{0}|CheckIfDrarotecProduct - | Error:{1}", this, ex.Message));
                return false;
            }
        }
        /// <summary>
        /// Drops the event when its company passes the company filter. Otherwise it shows the tray
        /// alert for the event type with text "name - version", e.g. "Foo" and "1.2" give "Foo -
        /// 1.2". A type outside the three handled values shows nothing.
        /// </summary>
        private void soft_Name(string name, string version, string time, eSoftwareEvent type, string company)
        {
            try
            {
                if (CheckIfDrarotecProduct(company))
                {
                    return;
                }

                switch (type)
                {
                    case eSoftwareEvent.Update:
                        showTrayNagAlert(eTrayNagEvents.SoftwareUpdateAlert, string.Format("{0} - {1}", name, version), true);
                        break;
                    case eSoftwareEvent.Install:
                        showTrayNagAlert(eTrayNagEvents.SoftwareInstallAlert, string.Format("{0} - {1}", name, version), true);
                        break;
                    case eSoftwareEvent.Uninstall:
                        showTrayNagAlert(eTrayNagEvents.SoftwareUninstallAlert, string.Format("{0} - {1}", name, version), true);
                        break;
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ(string.Format("{0}| showSoftwareChangedEvent | Error:{1}", this, ex.Message));
            }
        }

        /// <summary>
        /// Starts a junk scan. It creates the result and recycle-bin objects on first use, records
        /// the scan time, resets shared flags and shows the scanning panel. It then runs
        /// JunkScanWorker_DoWork on a new BackgroundWorker with 1000 as its argument. It returns
        /// without starting the worker when the kill switch check is true or PqWo was set during
        /// the panel step.
        /// </summary>
        public void ScanJunk(bool shortcutScan = false)
        {
            try
            {
                if (ucResultsJunk == null)
                    ucResultsJunk = new JunkResults.UCResults_Junk();
                if (recycleBinScanner == null)
                    recycleBinScanner = new RecycleBinScan.RecycleBinScanner();
                // ScanDateTime is written before either early return, so an aborted scan still
                // updates it.
                s6WG.E6Ww.P6WT("ScanDateTime", DateTime.Now, RegistryValueKind.String);
                F6CM = shortcutScan;
                K6qD.m6qU.e6cM(1);
                // Stopwatch.Start resumes without resetting, so elapsed time adds on from any
                // earlier run of this stopwatch.
                junkScanStopwatch.Start();
                L6jK = false;
                // These shared flags are reset before InvokeShowScanningPanel runs. PqWo is then re-read, so InvokeShowScanningPanel may
                // set it to cancel the scan.
                cqVA.pqVB.QqDA = true;
                cqVA.pqVB.PqWo = false;
                cqVA.pqVB.xqWJ = false;
                T6j9 = APCAction.SCScan;

                ucResultsJunk.InvokeShowScanningPanel();
                // Both early returns hide the stop button through UiThreadInvokerAsync.
                if (KS_VF_CheckKillSwitch())
                {
                    UiThreadInvokerAsync(() => HideJunkStopButton());
                    return;
                }
                if (cqVA.pqVB.PqWo)
                {
                    if (notifyIcon != null)
                    {
                        // On cancel, the tray icon text is set back to the product name.
                        notifyIcon.Text = cqVA.pqVB.ProductName;
                    }

                    UiThreadInvokerAsync(() => HideJunkStopButton());
                    return;
                }
                var _junkfilesobj = new CleanerStore.SystemCleanerStore();
                _junkfilesobj.GetCheckedSystemCleanerTypes();

                // The counters and PqWo are cleared again after the panel step, so the worker
                // starts from zero found items and zero junk size.
                cqVA.pqVB.nqWd = 0;
                cqVA.pqVB.SetJunkSize(0);
                cqVA.pqVB.PqWo = false;
                S6Cm = 0;

                scanTypeArea = ScanTypeArea.SC;
                p6C1 = GetScanTypeValue();
                ShowHideNoItemFoundJunk(cqVA.pqVB.nqWd, false, "");

                BackgroundWorker bg_StartScan = new BackgroundWorker();
                bg_StartScan.WorkerReportsProgress = true;
                // The handlers are attached before RunWorkerAsync. RunWorkerCompleted is raised on
                // the synchronization context current when RunWorkerAsync is called.
                bg_StartScan.DoWork += JunkScanWorker_DoWork;
                bg_StartScan.RunWorkerCompleted += JunkScanWorker_RunWorkerCompleted;
                bg_StartScan.RunWorkerAsync(1000);
            }
            catch (Exception ex)
            {
                U62d.wV9("ScanJunk()", ex.Message);
            }
        }

        /// <summary>
        /// Starts a driver scan. It creates driverUpdater on first use, marks the current action
        /// and scan area as driver update, records ScanDateTime and then calls
        /// StartScanForDrivers(true).
        /// </summary>
        public void N6Ap(bool shortcutScan = false)
        {
            try
            {
                if (driverUpdater == null)
                    driverUpdater = new DriverUpdates.ucDriverUpdater();
                T6j9 = APCAction.DUScan;

                scanTypeArea = ScanTypeArea.DriverUpdater;

                s6WG.E6Ww.P6WT("ScanDateTime", DateTime.Now, RegistryValueKind.String);

                driverUpdater.StartScanForDrivers(true);
            }
            catch (Exception ex)
            {
                U62d.wV9("ScanDU()", ex.Message);
            }
        }

        public bool SetControlsWhenNoInternet_ASP()
        {
            // Returns true only when M6CC is non-null and Oqsf returns false. A null M6CC or a
            // caught exception returns false.
            bool isProcessKilled = false;
            try
            {
                if (M6CC != null)
                {
                    // When Oqsf returns false, the driver scan is marked aborted and the driver
                    // view shows the update error. Otherwise the driver list is shown again.
                    if (!AqsZ.LqsN.Oqsf())
                    {
                        cqVA.pqVB.DriverScanCancelled = true;
                        // driverUpdater is used here without a null check. It is only created in
                        // N6Ap.
                        driverUpdater.updateCount = 0;
                        UiThreadInvokerAsync(ShowDriverUpdateError);
                        isProcessKilled = true;
                    }
                    else
                    {
                        UiThreadInvokerAsync(ShowDriverList);
                        isProcessKilled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("SetControlsWhenNoInternet_ASP()", ex.Message);
            }

            return isProcessKilled;
        }

        /// <summary>
        /// This is the tunneling preview of a left click, so it runs before the TabControl handles
        /// the click. Only a click whose Source is a TabItem passes that item's Name to T6AR; any
        /// other source does nothing.
        /// </summary>
        private void TabControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (e.Source is TabItem)
                {
                    var ti = (TabItem)e.Source;
                    if (ti != null)
                    {
                        string tagName = ti.Name;
                        T6AR(tagName, false, true);
                    }
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("TabControl_PreviewMouseLeftButtonDown()", ex.Message);
            }
        }

        private void setTagIfFreeTrialOver(bool setProactiveOnFreeTrialEnd = false)
        {
            try
            {
            }
            catch (Exception ex)
            {
                U62d.wV9("setTagIfFreeTrialOver()", ex.Message);
            }
        }

        /// <summary>
        /// Clears KqW6, replaces TbOneClickCare's content with a new loadScanControl result and
        /// selects tab index 2. Only when start is true does it go on to call U6XR(false).
        /// </summary>
        private void StartScanIfCountZero(bool start)
        {
            try
            {
                cqVA.pqVB.KqW6 = false;
                TbOneClickCare.Content = loadScanControl();
                APCTabControl.SelectedIndex = 2;

                setTagIfFreeTrialOver();
                if (start)
                {
                    U6XR(false);
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("StartScanIfCountZero()", ex.Message);
            }
        }
    }
}
