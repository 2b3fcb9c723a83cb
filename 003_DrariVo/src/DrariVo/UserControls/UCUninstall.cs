/*
 * Lists the programs found under the Uninstall registry key of each user hive and lets the user
 * remove one of them. GetAndInsertInstalledSoftware builds the InstalledApp list, keeping only
 * entries that pass IsProgramVisible and have an uninstall command. LoadInstalledAppsList sorts
 * that list by name and binds it on the UI thread through InvokeOnUI. Clicking a row's button asks
 * for confirmation and hands the command to uninstallWorker, which runs and waits for msiexec for
 * MSI entries and only launches any other command through Uninstall. The completion handler then
 * removes the row or reports the exit code, and starts a reload. The worker and its completion
 * handler pass state through instance flags and static fields.
 */
namespace DrariVo.UserControls
{
    using System.Linq;

    public partial class UCUninstall : System.Windows.Controls.UserControl
    {
        
        /// <summary>
        /// Each column header has its own direction flag, and SortingListView flips it on every
        /// click. A value of false means the next click sorts descending.
        /// </summary>
        private bool sortPublisherAscending;
        
        /// <summary>
        /// Direction flag for the Size column. The sort compares the formatted size text, not byte
        /// counts.
        /// </summary>
        private bool sortSizeAscending;

        /// <summary>
        /// Shell API that writes a byte count as short text in KB, MB or GB into buffer, using at
        /// most bufferSize characters. FormatByteSize is the only caller shown.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Shlwapi.dll", EntryPoint = "StrFormatByteSize", CharSet = System.Runtime.InteropServices.CharSet.Auto)] 
        public static extern long StrFormatByteSize(long fileSize, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)] System.Text.StringBuilder buffer, int bufferSize);

        /// <summary>
        /// Instance logger. Its gek method takes a location prefix and the exception message.
        /// </summary>
        public ieA.yet logger = new ieA.yet();



        /// <summary>
        /// Rows shown in the list view, null until the first scan. Every full scan replaces the
        /// list, loading sorts it by name, and it loses one entry when an uninstall ends with exit
        /// code 0.
        /// </summary>
        private System.Collections.Generic.List<UCUninstall.InstalledApp> installedApps = null;



        /// <summary>
        /// Window passed as the owner of message boxes. It is set in the constructor and stays null
        /// if InitializeComponent throws.
        /// </summary>
        private System.Windows.Window ownerWindow = null;



        /// <summary>
        /// Runs one uninstall at a time off the UI thread. UnInstallSoftware attaches its handlers
        /// each time it is used.
        /// </summary>
        private System.ComponentModel.BackgroundWorker uninstallWorker = new System.ComponentModel.BackgroundWorker();

        /// <summary>
        /// Background worker whose handlers live on UP29.vP2g.tPJb. GetRunningUninstallSoftware
        /// attaches them and starts the worker.
        /// </summary>
        private System.ComponentModel.BackgroundWorker loadAppsWorker = new System.ComponentModel.BackgroundWorker();

        /// <summary>
        /// Subkey names under the machine ProfileList key. LoadStaticRegistryList refills it before
        /// each scan.
        /// </summary>
        private System.Collections.Generic.List<string> profileListKeys = null;

        /// <summary>
        /// UninstallWorker_DoWork writes this flag and the completion handler reads it. The
        /// handler's finally block resets it to false, so each run starts from false.
        /// </summary>
        private bool uninstallSucceeded = false;
        /// <summary>
        /// Static, so the worker reads the command that UnInstallSoftware stored just before
        /// starting it. It is shared by all instances.
        /// </summary>
        public static string UninstallCommand = null;
        /// <summary>
        /// Program name used in the confirmation and error messages. It is taken from the clicked
        /// button's Tag.
        /// </summary>
        public static string SelectedSoftwareName = string.Empty;
        /// <summary>
        /// Exit code of the last msiexec run. It stays 0 for non-MSI commands, which are not waited
        /// for, so those always count as exit code 0.
        /// </summary>
        public static int UninstallExitCode = 0;

        /// <summary>
        /// Row the user confirmed. It is removed from installedApps when the uninstall finishes
        /// with exit code 0.
        /// </summary>
        private UCUninstall.InstalledApp selectedApp = null;

        /// <summary>
        /// Starts false because loading already sorts the list ascending by name, so the first
        /// click on the Program header sorts descending.
        /// </summary>
        private bool sortProgramAscending = false;

        public UCUninstall(System.Windows.Window owner)
        {
            try
            {
                // Must come before LoadStrings, because LoadStrings writes to named elements that
                // InitializeComponent creates.
                InitializeComponent();

                LoadStrings();
                ownerWindow = owner;
            }
            catch (System.Exception ex)
            {
                // LoadStrings logs its own errors, so this catch mostly sees failures from
                // InitializeComponent.
                logger.gek("UCUninstall | loadStrings() | Exception - ", ex.Message);
            }
        }

        /// <summary>
        /// Starts the background load only when the list view has no items. The refresh path clears
        /// ItemsSource first so that a reload gets through.
        /// </summary>
        private void GetRunningUninstallSoftware()
        {
            try
            {
                if (UninstallListView.Items.Count == 0)
                {
                    // Removing before adding keeps exactly one subscription of each handler
                    // however often this runs. Removing a handler that is not attached does
                    // nothing.
                    loadAppsWorker.DoWork -= new System.ComponentModel.DoWorkEventHandler(UP29.vP2g.tPJb.APv9);
                    loadAppsWorker.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(UP29.vP2g.tPJb.JPvg);

                    loadAppsWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(UP29.vP2g.tPJb.APv9);
                    loadAppsWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(UP29.vP2g.tPJb.JPvg);
                    // A request made while a load is running is dropped, not queued.
                    if (!loadAppsWorker.IsBusy)
                    {
                        loadAppsWorker.RunWorkerAsync();
                    }
                }
            }
            catch (System.Exception ex)
            {
                logger.gek("UCUninstall | getRunningUninstallSoftware() | Exception - ", ex.Message);
            }
        }

        /// <summary>
        /// Fills the heading, column, search and refresh texts from the string table by resource
        /// ID. It runs from the constructor right after InitializeComponent.
        /// </summary>
        private void LoadStrings()
        {
            try
            {
                TxtAppHeading.Text = hPGs.BPGj.LoadString("IDS_STR_UNINSTALL_HEADING");
                TxtAppHeading2.Text = hPGs.BPGj.LoadString("IDS_STR_UNINSTALL_HEADING_2");
                txtProgram.Text = hPGs.BPGj.LoadString("IDS_UNINSTALL_COL_PROGRAM");
                txtCompany.Text = hPGs.BPGj.LoadString("IDS_STR_STARTUP_COMPANY");
                txtSize.Text = hPGs.BPGj.LoadString("IDS_UNINSTALL_COL_SIZE");
                txtAction.Text = hPGs.BPGj.LoadString("IDS_STR_STARTUP_ACTION");
                txtSearch.Header = hPGs.BPGj.LoadString("IDS_STR_MSG_TYPE_HERE_TO_SEARCH");
                RefreshNowText.Text = hPGs.BPGj.LoadString("IDS_STR_WP_REFRESH_NOW");
            }
            catch (System.Exception ex)
            {
                logger.gek("UCUninstall | loadStrings() | Exception - ", ex.Message);
            }
        }
        /// <summary>
        /// Dispatcher.Invoke is synchronous: the calling thread blocks until the action has run on
        /// the UI thread, and a call made on the UI thread runs the action at once. Exceptions
        /// thrown by the action are raised again in the caller.
        /// </summary>
        public static void InvokeOnUI(System.Action action)
        {
            System.Windows.Application.Current.Dispatcher.Invoke(action);
        }

        /// <summary>
        /// Shows the spinner and disables the refresh button while a load runs, so refresh cannot
        /// be clicked again mid-load. It can be called from any thread because it goes through
        /// InvokeOnUI.
        /// </summary>
        private void ShowLoading(bool show)
        {
            InvokeOnUI(() =>
            {
                if (show)
                {
                    scanLoading.Visibility = System.Windows.Visibility.Visible;
                    StartupRefreshBtn.IsEnabled = false;
                }
                else
                {
                    scanLoading.Visibility = System.Windows.Visibility.Hidden;
                    StartupRefreshBtn.IsEnabled = true;
                }
            });
        }

        /// <summary>
        /// Launches an uninstall command line without waiting for it. It returns true when a
        /// process was started, and false for an empty command, an empty file name or a start
        /// failure, which is logged.
        /// </summary>
        public bool Uninstall(string uninstallString)
        {
            try
            {
                if (string.IsNullOrEmpty(uninstallString))
                {
                    return false;
                }

                // Quotes are removed so that a quoted path with spaces can be split by the rules
                // below. The file name is then passed unquoted to ProcessStartInfo.
                uninstallString = uninstallString.Replace("\"", "");

                string arguments = string.Empty;
                string temp = null;
                // With neither "/" nor "--" present, the string is split after ".exe" when
                // arguments follow it; otherwise it is the file name and no arguments are passed.
                if (!uninstallString.Contains("/") && !uninstallString.Contains("--"))
                {
                    int exeEnd = uninstallString.IndexOf(".exe ", System.StringComparison.OrdinalIgnoreCase);
                    if (exeEnd > 0)
                    {
                        temp = uninstallString.Substring(0, exeEnd + 4);
                        arguments = uninstallString.Substring(exeEnd + 5).Trim();
                    }
                    else
                    {
                        temp = uninstallString;
                    }
                }
                else
                {
                    // The string is split at the space before each "/" or "--" switch, which keeps
                    // the markers, so a "--quiet" switch reaches the program as "--quiet"; the
                    // later parts are passed on joined by spaces.
                    string[] parts = System.Text.RegularExpressions.Regex.Split(uninstallString, " (?=/|--)");
                    if (parts.Count() > 1)
                    {
                        for (int i = 1; i < parts.Count(); i++)
                        {
                            arguments = arguments + (arguments.Length > 0 ? " " : "") + parts[i];
                        }
                    }
                    temp = parts[0];
                }
                // parts[0] is empty when the string begins with a space before a switch. In that
                // case nothing is launched and false is returned.
                if (!string.IsNullOrEmpty(temp))
                {
                    System.Diagnostics.Process Installer = new System.Diagnostics.Process();
                    Installer.StartInfo = new System.Diagnostics.ProcessStartInfo();
                    Installer.StartInfo.FileName = temp;
                    Installer.StartInfo.Arguments = arguments;
                    // Start returns without waiting, so the caller gets no exit code for these
                    // commands.
                    Installer.Start();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                logger.gek("UCUninstall | Uninstall() | Exception - ", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Scans the registry unless reload is false, then sorts, rebinds and publishes the count.
        /// With reload false it only re-sorts the current installedApps. It can be called from a
        /// worker thread because every UI change goes through InvokeOnUI.
        /// </summary>
        public void LoadInstalledAppsList(bool reload = true)
        {
            try
            {
                ShowLoading(true);
                if (reload)
                {
                    GetAndInsertInstalledSoftware();
                }

                InvokeOnUI(() =>
                {
                    // Clearing first forces a full rebind. The new list gets a fresh default view,
                    // so any header sort is dropped and the rows appear in name order.
                    UninstallListView.ItemsSource = null;
                    // Sorts ascending by SoftwareName with the default string comparer. A new list
                    // replaces the field, so the completion handler's Remove acts on the list that
                    // is bound.
                    installedApps = installedApps.ToList().OrderBy(s => s.SoftwareName).ToList();
                    UninstallListView.ItemsSource = installedApps;
                    // Column 3 gets a minimum width of 155 once more than ten rows are shown. The
                    // width is not reset when the count drops.
                    if (installedApps.Count > 10)
                    {
                        this.UninstallListView.Columns[3].MinWidth = 155;
                    }
                });
                // The count is stored in gPkG.GPkA.rPc8, shown in txtInstalledApps through the
                // IDS_TOTAL_APPS_INSTALLED format, and copied to UP29.vP2g.tPJb.TbUninstall.Tag.
                gPkG.GPkA.rPc8 = installedApps.Count;
                InvokeOnUI(() =>
                {
                    txtInstalledApps.Text = string.Format(hPGs.BPGj.LoadString("IDS_TOTAL_APPS_INSTALLED"), gPkG.GPkA.rPc8);
                    UP29.vP2g.tPJb.TbUninstall.Tag = gPkG.GPkA.rPc8;
                });

                // Hides the spinner and re-enables refresh once the list and the count are in
                // place.
                ShowLoading(false);
            }
            catch (System.Exception ex)
            {
                logger.gek("UCUninstall | loadInstalledAppsList() | Exception - ", ex.Message);
            }
        }

        /// <summary>
        /// Recreates profileListKeys from the subkey names of ProfileList under HKLM. A missing key
        /// leaves the list empty, and the finally block logs the count in every case, including
        /// after an exception.
        /// </summary>
        private void LoadStaticRegistryList()
        {
            profileListKeys = new System.Collections.Generic.List<string>();
            try
            {
                Microsoft.Win32.RegistryKey processKeys = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\ProfileList");
                if (processKeys != null)
                {
                    string[] subKeyNames = processKeys.GetSubKeyNames();
                    foreach (var subKeyName in subKeyNames)
                    {
                        profileListKeys.Add(subKeyName);
                    }
                }
                processKeys = null;
            }
            catch (System.Exception ex) { YBY.OB3.cBM("loadStaticRegistryList() | Exception | " + ex.Message); }
            finally
            {
                YBY.OB3.cBM("Program.registryKeys Count: " + profileListKeys.Count);
            }
        }

        /// <summary>
        /// Rebuilds installedApps from scratch by reading the Uninstall key of each hive returned
        /// by bPuQ.hPuc.mPUp(). An error in one entry is logged and that entry is skipped. An error
        /// at hive level is logged and ends the whole scan, keeping the entries already collected.
        /// </summary>
        public void GetAndInsertInstalledSoftware()
        {
            try
            {
                YBY.OB3.cBM("GetAndInsertInstalledSoftware Called");

                // Called first so that profileListKeys is fresh for every scan.
                LoadStaticRegistryList();

                bPuQ.hPuc GetAndInsertInstalledSoftware_Obj = new bPuQ.hPuc();

                var objListUserHives = GetAndInsertInstalledSoftware_Obj.mPUp();
                GetAndInsertInstalledSoftware_Obj = null;

                string InstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

                // A new list on every scan, so entries from earlier scans never remain. After an
                // early return it holds only what was read up to that point.
                installedApps = new System.Collections.Generic.List<UCUninstall.InstalledApp>();

                foreach (var userHive in objListUserHives)
                {
                    // Null hive entries are skipped, and so are hives whose OEJH() returns null,
                    // through the continue below.
                    if (userHive != null)
                    {
                        Microsoft.Win32.RegistryKey hiveKey = userHive.OEJH();
                        // SID stays empty and is passed as GetApplicationIcon's installDirectory
                        // argument. Its directory fallback is therefore skipped, and the
                        // uninstall-string fallback is the one that runs.
                        string SID = string.Empty;
                        try
                        {
                            if (hiveKey == null)
                            {
                                continue;
                            }

                            using (Microsoft.Win32.RegistryKey key = hiveKey.OpenSubKey(InstallKey))
                            {
                                // A hive without the key, or with a key that has no subkeys, adds
                                // nothing.
                                if (key != null && key.SubKeyCount > 0)
                                {
                                    string[] subkeys = key.GetSubKeyNames();
                                    for (int index = 0; index < subkeys.Length; index++)
                                    {
                                        var subkey = subkeys[index];
                                        try
                                        {
                                            using (var appKey = key.OpenSubKey(subkey))
                                            {
                                                // Filters out updates, child entries, system
                                                // components and unnamed entries, using the rules in
                                                // IsProgramVisible.
                                                if (IsProgramVisible(appKey))
                                                {
                                                    var displayName = appKey.GetValue("DisplayName");
                                                    if (displayName != null)
                                                    {
                                                        UCUninstall.InstalledApp x = new UCUninstall.InstalledApp();

                                                        x.SoftwareName = System.Convert.ToString(appKey.GetValue("DisplayName"));
                                                        x.Version = System.Convert.ToString(appKey.GetValue("DisplayVersion"));

                                                        var ts = System.Convert.ToString(appKey.GetValue("InstallDate"));
                                                        // InstallDate is read as an eight-character yyyyMMdd
                                                        // value. Any other length takes the date from
                                                        // cPnH.DPnd.OPn7 applied to the key's full name,
                                                        // moved to midday. An eight-character value that
                                                        // fails to parse throws, and the catch below drops
                                                        // the whole entry.
                                                        if (!string.IsNullOrEmpty(ts) && ts.Length == 8)
                                                        {
                                                            x.InstallDate = System.DateTime.ParseExact(ts, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                                                        }
                                                        else
                                                        {
                                                            x.InstallDate = cPnH.DPnd.OPn7(appKey.ToString()).Date.AddHours(12);
                                                            // When the formatted date contains "1601", no
                                                            // install date is kept.
                                                            if (x.InstallDate.ToString().Contains("1601"))
                                                            {
                                                                x.InstallDate = null;
                                                            }
                                                        }

                                                        x.PublisherName = System.Convert.ToString(appKey.GetValue("Publisher"));
                                                        if (string.IsNullOrEmpty(x.PublisherName))
                                                        {
                                                            x.PublisherName = "-";
                                                        }

                                                        // Convert.ToInt64 turns a missing value into 0, so a
                                                        // missing or zero size shows "-". The value is taken
                                                        // as kilobytes: 2048 becomes 2097152 bytes, shown as
                                                        // about 2 MB.
                                                        if (System.Convert.ToInt64(appKey.GetValue("EstimatedSize")) == 0)
                                                        {
                                                            x.Size = "-";
                                                        }
                                                        else
                                                        {
                                                            x.Size = FormatByteSize(System.Convert.ToInt64(appKey.GetValue("EstimatedSize")) * 1024);
                                                        }

                                                        // When UninstallString is empty, an entry with
                                                        // WindowsInstaller set to "1" gets an msiexec
                                                        // command built from its subkey name.
                                                        // UninstallWorker_DoWork later keeps only the text
                                                        // between the first "{" and the last "}" of that
                                                        // command.
                                                        string tempUninstall = System.Convert.ToString(appKey.GetValue("UninstallString"));
                                                        if (!string.IsNullOrEmpty(tempUninstall))
                                                        {
                                                            x.UninstallString = tempUninstall;
                                                        }
                                                        else
                                                        {
                                                            string windowsInstaller = System.Convert.ToString(appKey.GetValue("WindowsInstaller"));
                                                            if (windowsInstaller == "1")
                                                            {
                                                                x.UninstallString = "MsiExec.exe /X" + subkey;
                                                            }
                                                            else
                                                            {
                                                                x.UninstallString = string.Empty;
                                                            }
                                                        }

                                                        tempUninstall = null;



                                                        // A null icon leaves Icon null, because
                                                        // ConvertIconToImageSource returns null for it.
                                                        var icon = GetApplicationIcon(appKey, SID, x.SoftwareName, x.UninstallString);
                                                        x.Icon = ConvertIconToImageSource(icon);

                                                        x.SetUser(userHive.AEJx());
                                                        // Entries with no uninstall command are never
                                                        // listed, so every row has a command to run.
                                                        if (!string.IsNullOrEmpty(x.UninstallString))
                                                        {
                                                            installedApps.Add(x);
                                                        }
                                                        x = null;
                                                    }
                                                    displayName = null;
                                                }
                                            }

                                            SID = null;
                                        }
                                        catch (System.Exception ex2)
                                        {
                                            YBY.OB3.cBM("Excecution continued | GetAndInsertInstalledSoftware | Error: " + ex2.Message);
                                        }
                                    }
                                }
                            }
                        }
                        catch (System.Exception ex)
                        {
                            YBY.OB3.cBM($"{this}|GetAndInsertInstalledSoftware|Error:{ex.Message}");

                            return;
                        }
                    }
                }
                objListUserHives = null;
            }
            catch (System.Exception ex2)
            {
                YBY.OB3.cBM("GetAndInsertInstalledSoftware() - Outer | Exception | " + ex2.Message);
            }
        }

        // Get application icon:
        public System.Drawing.Icon GetApplicationIcon(Microsoft.Win32.RegistryKey appKey, string installDirectory, string softwareName, string uninstallString)
        {
            rPub.FPuE iul_object = new rPub.FPuE();
            System.Drawing.Icon icon;
            try
            {
                if (appKey.GetValue("DisplayIcon") != null)
                {
                    string updatedPath = System.Convert.ToString(appKey.GetValue("DisplayIcon"));
                    // Example: C:\App\app.exe,0 becomes C:\App\app.exe. A path that itself
                    // contains a comma is cut at that comma too.
                    updatedPath = updatedPath.Split(',')[0];
                    icon = iul_object.BPuu(updatedPath);

                    updatedPath = null;
                }
                else
                {
                    icon = iul_object.rPuU(softwareName);
                }
            }
            catch (System.Exception)
            {
                icon = null;
                if (!string.IsNullOrEmpty(installDirectory))
                {
                    if (System.IO.Directory.Exists(installDirectory))
                    {
                        // GetFiles returns paths that already start with installDirectory, and
                        // Path.Combine keeps a rooted second path unchanged.
                        string[] fileEntries = System.IO.Directory.GetFiles(installDirectory, softwareName + "*.exe");
                        if (fileEntries == null || fileEntries.Count() <= 0)
                        {
                            fileEntries = System.IO.Directory.GetFiles(installDirectory, "*.exe");
                        }

                        // The first executable that yields a non-null icon wins.
                        foreach (string fileName in fileEntries)
                        {
                            string fullPath = System.IO.Path.Combine(installDirectory, fileName);
                            icon = iul_object.BPuu(fullPath);
                            if (icon != null)
                            {
                                break;
                            }
                        }
                        fileEntries = null;
                    }
                }
                else if (!string.IsNullOrEmpty(uninstallString))
                {
                    string singleString = uninstallString;
                    singleString = BetweenString(singleString, "\"", "\"");
                    if (System.IO.File.Exists(singleString))
                    {
                        icon = System.Drawing.Icon.ExtractAssociatedIcon(singleString);
                    }
                    singleString = null;
                }
            }
            iul_object = null;

            return icon;
        }

        /// <summary>
        /// Returns the text after the first start and before the last end, or "" when either is
        /// missing or nothing lies between them. Example: MsiExec.exe /X{AB-12} with "{" and "}"
        /// gives AB-12. Null text is caught and gives "".
        /// </summary>
        public string Between(string text, string start, string end)
        {
            try
            {
                int num1 = text.IndexOf(start);
                int num2 = text.LastIndexOf(end);
                if (num1 == -1)
                {
                    return "";
                }

                if (num2 == -1)
                {
                    return "";
                }

                int startIndex = num1 + start.Length;
                if (startIndex >= num2)
                {
                    return "";
                }

                return text.Substring(startIndex, num2 - startIndex);
            }
            catch (System.Exception ex) { YBY.OB3.cBM("Between() | Exception | " + ex.Message); return string.Empty; }
        }

        /// <summary>
        /// Finds the first two occurrences of start; the end argument is not read. It returns the
        /// text between those two occurrences, or the whole text when fewer than two occur or they
        /// are adjacent. Null text is caught, logged, and gives "".
        /// </summary>
        public string BetweenString(string text, string start, string end)
        {
            try
            {
                int num1 = text.IndexOf(start);
                int num2 = text.IndexOf(start, text.IndexOf(start) + 1);
                if (num1 == -1)
                {
                    return text;
                }

                if (num2 == -1)
                {
                    return text;
                }

                int startIndex = num1 + start.Length;
                if (startIndex >= num2)
                {
                    return text;
                }

                return text.Substring(startIndex, num2 - startIndex);
            }
            catch (System.Exception ex) { YBY.OB3.cBM("BetweenString() | Exception | " + ex.Message); return string.Empty; }
        }

        /// <summary>
        /// An entry counts as visible only when it has a non-empty DisplayName, no ReleaseType, no
        /// ParentDisplayName, and a SystemComponent that is missing or 0. A non-string value in any
        /// of the string fields makes the cast throw, which is logged and treated as hidden.
        /// </summary>
        private static bool IsProgramVisible(Microsoft.Win32.RegistryKey appKey)
        {
            try
            {
                var displayName = (string)appKey.GetValue("DisplayName");
                var releaseType = (string)appKey.GetValue("ReleaseType");
                var systemComponent = appKey.GetValue("SystemComponent");
                var parentName = (string)appKey.GetValue("ParentDisplayName");
                bool flag = !string.IsNullOrEmpty(displayName) &&
                            string.IsNullOrEmpty(releaseType) &&
                            string.IsNullOrEmpty(parentName) &&
                            (systemComponent == null || System.Convert.ToInt32(systemComponent) == 0);

                systemComponent = null;
                parentName = null;
                displayName = null;
                releaseType = null;

                return flag;
            }
            catch (System.Exception ex)
            {
                YBY.OB3.cBM("IsProgramVisible() | Exception | " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes the formatted size into the StringBuilder gPkG.GPkA.DPQm, which is reused across
        /// calls and whose capacity bounds the text, then returns that text as a string.
        /// </summary>
        public static string FormatByteSize(long size)
        {
            StrFormatByteSize(size, gPkG.GPkA.DPQm, gPkG.GPkA.DPQm.Capacity);
            string result = gPkG.GPkA.DPQm.ToString();
            return result;
        }

        /// <summary>
        /// Draws the icon to a bitmap, saves it as PNG in memory, and decodes it with BitmapFrame
        /// so the list can bind it as an image. A null icon or any failure gives null, and failures
        /// are logged.
        /// </summary>
        private System.Windows.Media.ImageSource ConvertIconToImageSource(System.Drawing.Icon icon)
        {
            System.Windows.Media.ImageSource imageSource = null;
            try
            {
                if (icon != null)
                {
                    using (System.Drawing.Bitmap iconBitmap = icon.ToBitmap())
                    {
                        System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
                        iconBitmap.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
                        // Rewinds the stream so the decoder reads the PNG from its first byte.
                        memoryStream.Position = 0;
                        imageSource = System.Windows.Media.Imaging.BitmapFrame.Create(memoryStream);
                        memoryStream = null;
                    }
                }
            }
            catch (System.Exception ex) { logger.gek("uninstall - 1|convertIcoToImageSource()|error:", ex.Message); }
            return imageSource;
        }

        /// <summary>
        /// Same PNG round trip for a bitmap that already exists. The caller's bitmap is not
        /// disposed here.
        /// </summary>
        private System.Windows.Media.ImageSource ConvertBitmapToImageSource(System.Drawing.Bitmap bitmap)
        {
            System.Windows.Media.ImageSource imageSource = null;
            try
            {
                if (bitmap != null)
                {
                    System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
                    bitmap.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
                    memoryStream.Position = 0;
                    imageSource = System.Windows.Media.Imaging.BitmapFrame.Create(memoryStream);
                    memoryStream = null;
                }
            }
            catch (System.Exception ex) { logger.gek("uninstall - 2|convertIcoToImageSource()|error:", ex.Message); }
            return imageSource;
        }

        /// <summary>
        /// Adjusts the margins and font sizes of the refresh text and its icon per language, and
        /// for some languages also the search box and the second heading. The language code comes
        /// lowercased from IPAP.LPAW.iPAd().VPAI(). English, a null result, and any code not listed
        /// keep the XAML values.
        /// </summary>
        private void OtherLangChanges()
        {
            try
            {
                if (IPAP.LPAW.iPAd() != null && IPAP.LPAW.iPAd().VPAI().ToLower() != "en")
                {
                    switch (IPAP.LPAW.iPAd().VPAI().ToLower())
                    {
                        case "it":
                            RefreshNowText.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            RescanIcon.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            RefreshNowText.FontSize = 18;
                            break;
                        case "de":
                            RefreshNowText.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            RescanIcon.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            RefreshNowText.FontSize = 14;
                            break;
                        case "es":
                            RefreshNowText.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            RescanIcon.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            RefreshNowText.FontSize = 16;
                            break;
                        case "no":
                            RefreshNowText.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            RescanIcon.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            RefreshNowText.FontSize = 18;
                            break;
                        case "sv":
                            RefreshNowText.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            RescanIcon.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            RefreshNowText.FontSize = 18;
                            break;
                        case "nl":
                            RefreshNowText.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            RescanIcon.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            RefreshNowText.FontSize = 16;
                            break;
                        case "fi":
                            RefreshNowText.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            RescanIcon.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            RefreshNowText.FontSize = 20;
                            txtSearch.FontSize = 12;
                            break;
                        case "fr":
                            RefreshNowText.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            RescanIcon.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            RefreshNowText.FontSize = 18;
                            txtSearch.FontSize = 11;
                            TxtAppHeading2.FontSize = 13;
                            break;
                        case "da":
                            RefreshNowText.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            RescanIcon.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            RefreshNowText.FontSize = 18;
                            break;
                        case "ru":
                            RefreshNowText.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            RescanIcon.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                            RefreshNowText.FontSize = 20;
                            txtSearch.FontSize = 11;
                            break;
                        case "ptbr":
                            RefreshNowText.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            RescanIcon.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                            RefreshNowText.FontSize = 17;
                            txtSearch.FontSize = 13;
                            break;
                        case "ja":
                            RefreshNowText.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            RescanIcon.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                            RefreshNowText.FontSize = 12;
                            txtSearch.FontSize = 10;
                            TxtAppHeading2.FontSize = 14;
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                logger.gek("ucStartup|OtherLangChanges_Startup()|error:", ex.Message);
            }
        }

        /// <summary>
        /// Attaches each worker handler exactly once and starts the uninstall. If the worker is
        /// busy, the request is dropped and UninstallCommand keeps the command that is already
        /// running.
        /// </summary>
        private void UnInstallSoftware(string uninstallString)
        {
            try
            {
                uninstallWorker.DoWork -= new System.ComponentModel.DoWorkEventHandler(UninstallWorker_DoWork);
                uninstallWorker.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(UninstallWorker_RunWorkerCompleted);

                uninstallWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(UninstallWorker_DoWork);
                uninstallWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(UninstallWorker_RunWorkerCompleted);
                if (!uninstallWorker.IsBusy)
                {
                    UninstallCommand = null;
                    UninstallCommand = uninstallString;
                    // SelectedSoftwareName is passed as the argument so that the error message in
                    // DoWork names this program even if the static field changes meanwhile.
                    uninstallWorker.RunWorkerAsync(SelectedSoftwareName);
                }
            }
            catch (System.Exception ex)
            {
                YBY.OB3.cBM("unInstallSoftware() | Exception | " + ex.Message);
            }
        }

        /// <summary>
        /// Runs on a pool thread. Commands starting with "MsiExec", compared case-sensitively, are
        /// rebuilt as a quiet msiexec uninstall and waited for. Anything else goes to Uninstall,
        /// which does not wait and whose result is ignored. An empty command still counts as
        /// success.
        /// </summary>
        private void UninstallWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            string value = System.Convert.ToString(e.Argument);
            try
            {
                if (!string.IsNullOrEmpty(UninstallCommand))
                {
                    UninstallExitCode = 0;

                    System.Diagnostics.Process MSIUninstaller = new System.Diagnostics.Process();

                    if (UninstallCommand.StartsWith("MsiExec"))
                    {
                        MSIUninstaller.StartInfo.FileName = "msiexec.exe";
                        // Example: MsiExec.exe /I{AB-12} becomes /uninstall {AB-12} /quiet, so the
                        // registry's own switch is replaced. Without braces Between returns "" and
                        // the ID becomes "{}".
                        string MSIProductID = "{" + Between(UninstallCommand, "{", "}") + "}";
                        MSIUninstaller.StartInfo.Arguments = "/uninstall " + MSIProductID + " /quiet";
                        MSIUninstaller.Start();
                        MSIUninstaller.WaitForExit();
                        UninstallExitCode = MSIUninstaller.ExitCode;

                        MSIProductID = null;
                    }
                    else
                    {
                        Uninstall(UninstallCommand);
                    }
                }
                // Reached after both branches; only an exception marks the run as failed.
                uninstallSucceeded = true;
            }
            catch (System.Exception ex)
            {
                // The error box is already shown here through InvokeOnUI, so the completion
                // handler does nothing further for a failed run.
                uninstallSucceeded = false;
                InvokeOnUI(() => { LPH3.EPHJ.RPHs(ownerWindow, string.Format(hPGs.BPGj.LoadString("IDS_MSG_UNINSTALL_ERROR"), value), gPCY.LPC3.dPCc, System.Windows.MessageBoxButton.OK); });
                YBY.OB3.cBM("unInstallSoftware - bg_uninstallSoftware_DoWork | " + ex.Message);
            }
        }

        /// <summary>
        /// Runs where RunWorkerAsync was called, which here is the UI thread's click handler. On
        /// success with exit code 0 the row is removed and the count updated; a nonzero code is
        /// shown through IDS_SW_FAILED. In both cases the search header is reset, the list cleared
        /// and a full reload started.
        /// </summary>
        private void UninstallWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (uninstallSucceeded)
                {
                    if (UninstallExitCode == 0)
                    {
                        if (selectedApp != null && installedApps != null)
                        {
                            installedApps.Remove(selectedApp);
                        }
                        gPkG.GPkA.rPc8 = installedApps.Count;
                    }
                    else
                    {
                        string newvalue = string.Format(hPGs.BPGj.LoadString("IDS_SW_FAILED"), UninstallExitCode);
                        InvokeOnUI(() => { LPH3.EPHJ.RPHs(ownerWindow, newvalue, gPCY.LPC3.dPCc, System.Windows.MessageBoxButton.OK); });
                        newvalue = null;
                    }

                    InvokeOnUI(() =>
                    {
                        txtSearch.Header = hPGs.BPGj.LoadString("IDS_STR_MSG_TYPE_HERE_TO_SEARCH");
                        this.UninstallListView.ItemsSource = null;
                    });
                    // Called with null arguments, which the refresh handler does not read.
                    StartupRefreshBtn_Click(null, null);
                }
            }
            catch (System.Exception ex)
            {
                YBY.OB3.cBM("unInstallSoftware - bg_uninstallSoftware_RunWorkerCompleted | " + ex.Message);
            }
            finally
            {
                // Resetting here means a run that fails before setting the flag cannot inherit an
                // earlier true.
                uninstallSucceeded = false;
            }
        }

        /// <summary>
        /// Calls UP29.vP2g.tPJb.rPBr and clears the list so that GetRunningUninstallSoftware sees
        /// it empty. It then hides the no-items text and starts the load on a new named thread so
        /// the click returns at once. Finally it records the click through gPkG.GPkA.LPfY.
        /// </summary>
        private void StartupRefreshBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                UP29.vP2g.tPJb.rPBr();

                this.UninstallListView.ItemsSource = null;
                txtNoItemfound.Visibility = System.Windows.Visibility.Hidden;

                System.Threading.Thread loadThread = new System.Threading.Thread(LoadInstalledApps);
                loadThread.Name = "loadInstalledApp";
                loadThread.Start();
                gPkG.GPkA.LPfY("{0}{1}", p6u.m6y.eUTM_BTN_TYPE.btnStartupRefreshNow.ToString(), "-Click");
            }
            catch (System.Exception ex)
            {
                logger.gek("Exception | StartupRefreshBtn_Click() |", ex.Message);
            }
        }

        private void ImageButton_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // Marking the event handled stops the click from routing further up the tree.
                e.Handled = true;
                // Cleared first so that a click matching no row leaves nothing selected and shows
                // no prompt.
                selectedApp = null;
                gPkG.GPkA.LPfY("{0}{1}", p6u.m6y.eUTM_BTN_TYPE.btnStartupDelete.ToString(), "-Click");
                // Tag holds the program name used in the prompt and in later messages.
                var EMObject = System.Convert.ToString(((System.Windows.FrameworkElement)sender).Tag);

                // The row is the clicked button's own item; its SoftwareName, bound to the Tag,
                // names it in the prompt. Of several entries with one name, for example the same
                // program under two user profiles, the one clicked is chosen.
                foreach (UCUninstall.InstalledApp app in installedApps)
                {
                    if (app == ((System.Windows.FrameworkElement)sender).DataContext)
                    {
                        selectedApp = app;
                        break;
                    }
                }

                if (selectedApp != null)
                {
                    SelectedSoftwareName = EMObject;
                    string msg = string.Format(hPGs.BPGj.LoadString("IDS_MSG_UNINSTALL_SURE_TO_DELETE"), EMObject);

                    // Only an explicit Yes starts the uninstall; any other answer leaves the list
                    // unchanged.
                    if (LPH3.EPHJ.aPHa(ownerWindow, msg, gPCY.LPC3.dPCc, System.Windows.MessageBoxButton.YesNo, LPH3.EPHJ.MessageBoxImage.Question, false) == System.Windows.MessageBoxResult.Yes)
                    {
                        UnInstallSoftware(selectedApp.UninstallString);
                    }
                }
            }
            catch (System.Exception ex)
            {
                logger.gek("Exception | Uninstall - ImageButton_MouseLeftButtonDown() |", ex.Message);
            }
        }

        /// <summary>
        /// Applies the per-language layout, then starts the first load. The empty-list check in
        /// GetRunningUninstallSoftware keeps a later Loaded event from reloading a filled list.
        /// </summary>
        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                OtherLangChanges();
                GetRunningUninstallSoftware();
            }
            catch (System.Exception ex)
            {
                logger.gek("Exception | Uninstall - UserControl_Loaded() |", ex.Message);
            }
        }

        #region Uninstall.xaml.cs

        /// <summary>
        /// Replaces any sort on the list's default view with one on propertyName, in the direction
        /// the flag gives. It then flips the flag through ref, so the next click on the same header
        /// reverses the order. Each header owns its flag, so switching columns does not carry the
        /// direction over.
        /// </summary>
        private void SortingListView(ref bool ascending, string propertyName)
        {
            try
            {
                // The default view of the bound list is the view the ListView shows. Sorting it
                // reorders the rows without touching the order of installedApps.
                System.ComponentModel.ICollectionView dataView = System.Windows.Data.CollectionViewSource.GetDefaultView(UninstallListView.ItemsSource);

                dataView.SortDescriptions.Clear();
                if (ascending)
                {
                    dataView.SortDescriptions.Add(new System.ComponentModel.SortDescription(propertyName, System.ComponentModel.ListSortDirection.Ascending));
                    // The flag is flipped only after it has chosen this sort's direction.
                    ascending = false;
                }
                else
                {
                    dataView.SortDescriptions.Add(new System.ComponentModel.SortDescription(propertyName, System.ComponentModel.ListSortDirection.Descending));
                    ascending = true;
                }

                // Refresh applies the new sort description to the visible rows straight away.
                dataView.Refresh();
            }
            catch (System.Exception ex)
            {
                logger.gek("UCOldDownloads | SortingListView() | Exception - ", ex.Message);
            }
        }

        private void TxtProgram_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                SortingListView(ref sortProgramAscending, "SoftwareName");
            }
            catch (System.Exception ex)
            {
                logger.gek("Exception | txtStartupItem_PreviewMouseLeftButtonDown() |", ex.Message);
            }
        }

        private void TxtCompany_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                SortingListView(ref sortPublisherAscending, "PublisherName");
            }
            catch (System.Exception ex)
            {
                logger.gek("Exception | txtStartupItem_PreviewMouseLeftButtonDown() |", ex.Message);
            }
        }

        private void TxtSize_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                SortingListView(ref sortSizeAscending, "Size");
            }
            catch (System.Exception ex)
            {
                logger.gek("Exception | txtStartupItem_PreviewMouseLeftButtonDown() |", ex.Message);
            }
        }

        /// <summary>
        /// Thread entry used by the refresh button. It only starts the background load.
        /// </summary>
        private void LoadInstalledApps()
        {
            GetRunningUninstallSoftware();
        }

        #endregion

        /// <summary>
        /// One row of the list, filled in GetAndInsertInstalledSoftware. The column headers sort by
        /// SoftwareName, PublisherName and Size, and the uninstall button reads UninstallString.
        /// Size and PublisherName hold "-" when the registry has no value for them.
        /// </summary>
        public class InstalledApp
        {
            private System.Windows.Media.ImageSource icon;

            public System.Windows.Media.ImageSource Icon
            {
                get
                {
                    return icon;
                }
                set
                {
                    icon = value;
                }
            }

            private string softwareName;

            public string SoftwareName
            {
                get
                {
                    return softwareName;
                }
                set
                {
                    softwareName = value;
                }
            }

            private string publisherName;

            public string PublisherName
            {
                get
                {
                    return publisherName;
                }
                set
                {
                    publisherName = value;
                }
            }

            private string size;

            public string Size
            {
                get
                {
                    return size;
                }
                set
                {
                    size = value;
                }
            }

            private string action;

            public string Action
            {
                get
                {
                    return action;
                }
                set
                {
                    action = value;
                }
            }

            private string version;

            public string Version
            {
                get
                {
                    return version;
                }
                set
                {
                    version = value;
                }
            }

            /// <summary>
            /// Kept behind GetUser and SetUser instead of a property, so a binding by property path
            /// cannot reach it.
            /// </summary>
            private string user;



            public string GetUser()
            {
                return user;
            }

            public void SetUser(string value)
            {
                user = value;
            }

            private string uninstallString;

            public string UninstallString
            {
                get
                {
                    return uninstallString;
                }
                set
                {
                    uninstallString = value;
                }
            }

            /// <summary>
            /// Null when the registry gave no usable date.
            /// </summary>
            private System.Nullable<System.DateTime> installDate;

            public System.Nullable<System.DateTime> InstallDate
            {
                get
                {
                    return installDate;
                }
                set
                {
                    installDate = value;
                }
            }
        }
    }
}
