/*
 * Lists the installed programs found under the Uninstall key of each registry hive that
 * StartupProgramManager returns, lets the user sort them, and runs the uninstaller of a chosen
 * program. getRunningUninstallSoftware starts a scan by running MainWindow.h6CL's scan handlers on
 * bgUninstallScan. LoadInstalledAppsList clears the view, calls get_uninstall to fill
 * allUninstallItems and add each row as it is found, then sorts the rows and publishes the count
 * kept in pqVB.Xqtk. Clicking a row's uninstall image asks the user to confirm, stores the command
 * in static fields and runs UninstallProcess on bgUninstallSoftware. UninstallCompleted reads the
 * flag and exit code the worker left behind, drops the removed item and starts a rescan on a new
 * thread. Work done off the UI thread reaches the controls through the application dispatcher or
 * MainWindow.W6XH.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using cqVA;
using gqNH;
using KeyTimes;
using i6kl;
using JdY;
using StartupPrograms;

namespace Uninstaller
{
    /// <summary>
    /// Interaction logic for UCUninstall.xaml
    /// </summary>
    public partial class UCUninstall : UserControl
    {
        /// <summary>
        /// Logger used by this page.
        /// </summary>
        public RdI logObj = new RdI();

        /// <summary>
        /// Stays null until get_uninstall runs, and each scan replaces it with a new list. It holds
        /// only entries that have a non-empty uninstall string, in the same order they were added
        /// to UninstallListView. Click handling looks up the selected row here, so a row not in
        /// this list cannot be uninstalled.
        /// </summary>
        private List<UninstallItems> allUninstallItems = null;
        /// <summary>
        /// Window passed to MainWindow.h6CL.M6GB when the error messages for a failed uninstall are
        /// shown.
        /// </summary>
        private Window parentWindow = null;

        #region Custom Structure defined

        /// <summary>
        /// Uninstall Item Structure
        /// </summary>
        public class UninstallItems
        {
            /// <summary>
            /// Gets or sets the icon.
            /// </summary>
            /// <value>The icon.</value>
            public ImageSource Icon { get; set; }

            /// <summary>
            /// Gets or sets the title.
            /// </summary>
            /// <value>The title.</value>
            public string Title { get; set; }

            /// <summary>
            /// Gets or sets the name of the publisher.
            /// </summary>
            /// <value>The name of the publisher.</value>
            public string PublisherName { get; set; }

            /// <summary>
            /// Gets or sets the size.
            /// </summary>
            /// <value>The size.</value>
            public string Size { get; set; }

            /// <summary>
            /// Gets or sets the action.
            /// </summary>
            /// <value>The action.</value>
            public string Action { get; set; }

            /// <summary>
            /// Gets or sets the version.
            /// </summary>
            /// <value>The version.</value>
            public string Version { get; set; }

            /// <summary>
            /// Gets or sets the file path.
            /// </summary>
            /// <value>The file path.</value>
            public string FilePath { get; set; }

            /// <summary>
            /// Gets or sets the uninstall string.
            /// </summary>
            /// <value>The uninstall string.</value>
            public string UninstallString { get; set; }

            /// <summary>
            /// Gets or sets the install date.
            /// </summary>
            /// <value>The install date.</value>
            public Nullable<DateTime> InstallDate { get; set; }
        }

        #endregion Custom Structure defined

        #region private members

        /// <summary>
        /// Static, because the uninstall worker reads it on another thread: UninstallSoftware
        /// writes the command here just before it starts the worker.
        /// </summary>
        public static string UninstallAppBeingDeleted = null;
        private BackgroundWorker bgUninstallSoftware = new BackgroundWorker();
        /// <summary>
        /// Title of the program chosen for removal. UninstallSoftwareBtn_Click sets it, and the
        /// worker receives it as its argument so an error message can name the program.
        /// </summary>
        public static string ParamAppName = string.Empty;
        private BackgroundWorker bgUninstallScan = new BackgroundWorker();
        /// <summary>
        /// Filled only by LoadStaticRegList with the subkey names of the ProfileList key.
        /// </summary>
        private List<string> regKeyList = null;
        /// <summary>
        /// Exit code of the last msiexec run. The non-MSI path resets it to 0, because Uninstall
        /// records its own exit code only in the log.
        /// </summary>
        public static int UninstallExitCode = 0;
        /// <summary>
        /// Written by UninstallProcess on the worker thread and read by UninstallCompleted.
        /// UninstallCompleted resets it to false in its finally block, so each uninstall starts
        /// from false.
        /// </summary>
        private bool uninstallationFinished = false;
        /// <summary>
        /// The row whose uninstall button was clicked. UninstallCompleted removes it from
        /// allUninstallItems after a successful removal.
        /// </summary>
        private UninstallItems selectedUninstallItem = null;
        /// <summary>
        /// Each sort flag means "the next click on this header sorts ascending". SortingListView
        /// flips the flag after every click. All three start false, so the first click on a header
        /// sorts descending.
        /// </summary>
        private bool sortTitleAscending = false;
        private bool sortPublisherAscending;
        private bool sortSizeAscending;

        #endregion private members

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="UCUninstall"/> class.
        /// </summary>
        public UCUninstall(Window win)
        {
            try
            {
                InitializeComponent();
                LoadStrings_Uninstall();
                // parentWindow is assigned after InitializeComponent and LoadStrings_Uninstall. If
                // InitializeComponent throws, the catch only logs the error and parentWindow stays
                // null.
                parentWindow = win;
            }
            catch (Exception ex)
            {
                logObj.wV9("UCUninstall | loadStrings() | Exception - ", ex.Message);
            }
        }

        #endregion Constructor

        #region Events called

        /// <summary>
        /// Fills the static labels with localized strings and refreshes the heading. It catches and
        /// logs its own errors, so one missing string cannot fail the constructor.
        /// </summary>
        private void LoadStrings_Uninstall()
        {
            try
            {
                tbFooter.Text = vqdk.IqdW.LoadString("IDS_STR_FOOTER_UNINSTALL");
                txtProgram.Text = vqdk.IqdW.LoadString("IDS_UNINSTALL_COL_PROGRAM");
                txtCompany.Text = vqdk.IqdW.LoadString("IDS_STR_STARTUP_COMPANY");
                txtSize.Text = vqdk.IqdW.LoadString("IDS_UNINSTALL_COL_SIZE");
                txtAction.Text = vqdk.IqdW.LoadString("IDS_STR_RECOMMNDED_ACTION");
                BackText.Text = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_BACK_BUTTON");
                // The upper and lower refresh labels show the same localized text.
                RefreshNowTextUpper.Text = RefreshNowText.Text = vqdk.IqdW.LoadString("IDS_BTN_RescanNow");

                // Shows the count currently held in pqVB.Xqtk, which may be left over from an
                // earlier scan.
                ScanCountInHeading();
            }
            catch (Exception ex)
            {
                logObj.wV9("UCUninstall | loadStrings() | Exception - ", ex.Message);
            }
        }

        #endregion Events called

        #region Events

        /// <summary>
        /// Starts the uninstall manager scan when the list is empty or a rescan is requested.
        /// </summary>
        /// <param name="isRescan">Forces the scan even when the list has items.</param>
        public void LoadUninstallList(bool isRescan = false) { getRunningUninstallSoftware(isRescan); }

        /// <summary>
        /// Starts a scan only when the list view has no rows or isRescan is true.
        /// UserControl_Loaded passes false, so showing the page again keeps the rows already
        /// loaded. The refresh path passes true.
        /// </summary>
        public void getRunningUninstallSoftware(bool isRescan = false)
        {
            try
            {
                bool d = (UninstallListView.Items.Count == 0) | isRescan;
                if (d)
                {
                    // The action is recorded in MainWindow.T6j9 before the busy check, so it is
                    // set even when no new scan starts.
                    MainWindow.T6j9 = MainWindow.APCAction.UninstallManagerScan;
                    // Each handler is removed before it is added. Delegates to the same method on
                    // the same object compare equal, so repeated calls keep exactly one
                    // subscription instead of running the scan handlers several times per run.
                    bgUninstallScan.DoWork -= new DoWorkEventHandler(MainWindow.h6CL.BgTbUninstall_DoWork);
                    bgUninstallScan.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(MainWindow.h6CL.BgTbUninstall_RunWorkerCompleted);
                    bgUninstallScan.DoWork += new DoWorkEventHandler(MainWindow.h6CL.BgTbUninstall_DoWork);
                    bgUninstallScan.RunWorkerCompleted += new RunWorkerCompletedEventHandler(MainWindow.h6CL.BgTbUninstall_RunWorkerCompleted);
                    // A request that arrives while a scan is still running is dropped, not queued.
                    if (!bgUninstallScan.IsBusy)
                    {
                        bgUninstallScan.RunWorkerAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                logObj.wV9("UCUninstall | getRunningUninstallSoftware() | Exception - ", ex.Message);
            }
        }

        /// <summary>
        /// Runs the action on the application dispatcher.
        /// </summary>
        /// <param name="action">The action.</param>
        public static void InvokeOnDispatcher(Action action)
        {
            // Dispatcher.Invoke is synchronous: a worker thread waits until the action has run on
            // the UI thread. When called from the UI thread, the action runs at once.
            Application.Current.Dispatcher.Invoke(action);
        }

        /// <summary>
        /// Shows or hides the loader and toggles the refresh button.
        /// </summary>
        /// <param name="show">true to show the loader.</param>
        private void ShowLoader_Uninstall(bool show)
        {
            // Goes through the dispatcher so the loader can be toggled from the loading thread.
            // The refresh button stays disabled for as long as the loader is shown.
            InvokeOnDispatcher(() =>
            {
                if (show)
                {
                    scanLoading.Visibility = Visibility.Visible;
                    StartupRefreshBtn.IsEnabled = false;
                }
                else
                {
                    scanLoading.Visibility = Visibility.Collapsed;
                    StartupRefreshBtn.IsEnabled = true;
                }
            });
        }

        /// <summary>
        /// Uninstalls the specified uninstall string.
        /// </summary>
        /// <param name="UninstallString">The uninstall string.</param>
        /// <returns></returns>
        public bool Uninstall(string UninstallString)
        {
            // Runs an uninstall command line as a process and waits for it to exit. It returns
            // true only for exit code 0 or 3010. An empty command, an empty program name or any
            // exception returns false.
            bool Status;
            try
            {
                if (string.IsNullOrEmpty(UninstallString))
                {
                    return false;
                }

                UninstallString = UninstallString.Replace("\"", "");
                var args = string.Empty;
                string executeCommand = null;

                // A string with no "/" and no "--" is split after ".exe" when arguments follow it;
                // otherwise it is run whole as the file name.
                if (!UninstallString.Contains("/") && !UninstallString.Contains("--"))
                {
                    int exeEnd = UninstallString.IndexOf(".exe ", StringComparison.OrdinalIgnoreCase);
                    if (exeEnd > 0)
                    {
                        executeCommand = UninstallString.Substring(0, exeEnd + 4);
                        args = UninstallString.Substring(exeEnd + 5).Trim();
                    }
                    else
                    {
                        executeCommand = UninstallString;
                    }
                }
                else
                {
                    // Splitting at the space before each "/" or "--" switch keeps the markers; the
                    // later pieces are rejoined with spaces, so "setup.exe /S /norestart" becomes
                    // FileName "setup.exe" and Arguments "/S /norestart", and a "--" switch keeps
                    // its "--".
                    var strArray = Regex.Split(UninstallString, " (?=/|--)");
                    // With a single piece there are no switches, and the arguments stay empty.
                    if (strArray.Count() > 1)
                    {
                        for (int i = 1; i < strArray.Count(); i++)
                        {
                            args += (i > 1 ? " " : "") + strArray.ElementAt(i);
                        }
                    }
                    // The first piece is empty when the string begins with " /", for example "
                    // /x". In that case nothing is started and the method returns false through
                    // the else branch below.
                    executeCommand = strArray[0];
                }

                if (!string.IsNullOrEmpty(executeCommand))
                {
                    Process proc = new Process();
                    proc.StartInfo = new ProcessStartInfo();
                    proc.StartInfo.FileName = executeCommand;
                    proc.StartInfo.Arguments = args;
                    // WaitForExit blocks the calling thread until the uninstaller closes. The
                    // shown caller runs this method on the uninstall worker, so the UI thread is
                    // not blocked.
                    proc.Start();
                    proc.WaitForExit();

                    int iExitCode = proc.ExitCode;

                    // 3010 is the Windows code for "succeeded, restart required", so it counts as
                    // success here.
                    if (iExitCode == 0 || iExitCode == 3010)
                    {
                        Status = true;
                    }
                    else
                    {
                        Status = false;

                        logObj.wV9("Uninstall failed. ExitCode=", iExitCode.ToString());
                    }
                }
                else
                {
                    Status = false;
                }
            }
            catch (Exception ex)
            {
                Status = false;
                logObj.wV9("UCUninstall | Uninstall() | Exception - ", ex.Message);
            }
            return Status;
        }

        /// <summary>
        /// Loads the list of installed apps.
        /// </summary>
        /// <param name="viewType">true to read the installed software again.</param>
        public void LoadInstalledAppsList(bool viewType = true)
        {
            // Performs one load of the page in order: clear the view on the UI thread, mark the
            // tab as loading, read the registry when viewType is true, sort, publish the count,
            // show the action column, and hide the loader. When viewType is false,
            // allUninstallItems must already be filled. Otherwise reading Count throws, the catch
            // logs the error, and the loader stays visible.
            try
            {
                InvokeOnDispatcher(PrepareListForLoading);
                MainWindow.h6CL.SetUninstallManagerTabItemsValue(true);
                if (viewType)
                {
                    // get_uninstall adds rows to the view while it reads the registry, so the sort
                    // below runs only after every hive has been read.
                    get_uninstall();
                }

                InvokeOnDispatcher(SortUninstallList);
                // The count is taken after sorting. Sorting does not change the number of items,
                // only their order in the view.
                pqVB.Xqtk = allUninstallItems.Count;

                InvokeOnDispatcher(ShowUninstallList);
                MainWindow.h6CL.SetUninstallManagerTabItemsValue(false);

                ShowLoader_Uninstall(false);
            }
            catch (Exception ex)
            {
                logObj.wV9("UCUninstall | loadInstalledAppsList() | Exception - ", ex.Message);
            }
        }

        /// <summary>
        /// Loads the static registry list.
        /// </summary>
        private void LoadStaticRegList()
        {
            // The list is created before the try block, so the count logged in finally is valid
            // even when opening the key fails.
            regKeyList = new List<string>();

            try
            {
                // HKLM
                RegistryKey rootRegKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\ProfileList");

                if (rootRegKey != null)
                {
                    string[] list = rootRegKey.GetSubKeyNames();
                    for (int i = 0; i < list.Length; i++)
                    {
                        string item = list[i];
                        regKeyList.Add(item);
                    }
                }
                rootRegKey = null;
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("loadStaticRegistryList() | Exception | " + ex.Message);
            }
            finally
            {
                bDP.yDo.YDJ("Program.registryKeys Count: " + regKeyList.Count);
            }
        }

        /// <summary>
        /// Gets the installed softwares and insert in list.
        /// </summary>
        public void get_uninstall()
        {
            // Rebuilds allUninstallItems from every hive root and adds each kept entry to the view
            // as soon as it is read. An entry is kept only if MainWindow.IsProgramVisible accepts
            // its key, it has a DisplayName, and an uninstall command is found or built for it.
            try
            {
                bDP.yDo.YDJ("GetAndInsertInstalledSoftware Called");
                StartupProgramManager cf = new StartupProgramManager();
                List<StartupProgramManager.HiveEntry> StartupUninstall = cf.GetRegistryRoots();
                cf = null;

                string uninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
                allUninstallItems = new List<UninstallItems>();
                foreach (var items in StartupUninstall)
                {
                    // Null hive entries and hives whose root key is null are skipped, not treated
                    // as errors.
                    if (items == null)
                        continue;

                    RegistryKey fork = items.GetRoot();
                    string keyValue = string.Empty;

                    try
                    {
                        if (fork == null)
                        {
                            continue;
                        }

                        using (RegistryKey rk = fork.OpenSubKey(uninstallKey))
                        {
                            // Hives with no Uninstall key, or an empty one, add nothing.
                            if (rk != null && rk.SubKeyCount > 0)
                            {
                                string[] ssubKeys = rk.GetSubKeyNames();

                                foreach (string skeyName in ssubKeys)
                                {
                                    try
                                    {
                                        using (RegistryKey key = rk.OpenSubKey(skeyName))
                                        {
                                            bool result = MainWindow.IsProgramVisible(key);
                                            if (result)
                                            {
                                                object objDisplayname = key.GetValue("DisplayName");
                                                if (objDisplayname != null)
                                                {
                                                    UninstallItems newItem = new UninstallItems();
                                                    newItem.Title = Convert.ToString(objDisplayname);
                                                    newItem.Version = Convert.ToString(key.GetValue("DisplayVersion"));
                                                    string instDate = Convert.ToString(key.GetValue("InstallDate"));

                                                    // Only an eight-character value is parsed, in
                                                    // yyyyMMdd form. An eight-character value that is
                                                    // not a real date makes ParseExact throw, and the
                                                    // subkey-level catch then drops the whole entry.
                                                    if (!string.IsNullOrEmpty(instDate) && instDate.Length == 8)
                                                    {
                                                        newItem.InstallDate = DateTime.ParseExact(instDate, "yyyyMMdd", CultureInfo.InvariantCulture);
                                                    }
                                                    else
                                                    {
                                                        // Without a usable InstallDate, the date part of the
                                                        // key's last-write time is used, with the time set
                                                        // to noon.
                                                        newItem.InstallDate = (KeyTimes.RegKeyTime.GetLastWriteTime(key.ToString()).Date).AddHours(12);

                                                        // 1601 is the year of a zero Windows FILETIME. A
                                                        // last-write time that formats with that year is
                                                        // treated as no date.
                                                        if (newItem.InstallDate.ToString().Contains("1601"))
                                                        {
                                                            newItem.InstallDate = null;
                                                        }
                                                    }

                                                    newItem.PublisherName = Convert.ToString(key.GetValue("Publisher"));

                                                    if (string.IsNullOrEmpty(newItem.PublisherName))
                                                    {
                                                        newItem.PublisherName = "-";
                                                    }

                                                    // EstimatedSize is read as kilobytes and multiplied
                                                    // by 1024 before formatting. For example, 1536
                                                    // becomes 1,572,864 bytes and is shown as about 1.50
                                                    // MB. A missing value converts to 0 and shows "-". A
                                                    // value that is not numeric throws, and the entry is
                                                    // dropped.
                                                    if (Convert.ToInt64(key.GetValue("EstimatedSize")) == 0)
                                                    {
                                                        newItem.Size = "-";
                                                    }
                                                    else
                                                    {
                                                        newItem.Size = FormatSizeFromBytes(Convert.ToInt64(key.GetValue("EstimatedSize")) * 1024);
                                                    }

                                                    string unstStr = Convert.ToString(key.GetValue("UninstallString"));

                                                    if (!string.IsNullOrEmpty(unstStr))
                                                    {
                                                        newItem.UninstallString = unstStr;
                                                    }
                                                    else
                                                    {
                                                        string isWI = Convert.ToString(key.GetValue("WindowsInstaller"));
                                                        if (isWI == "1")
                                                        {
                                                            // Windows Installer entries without an
                                                            // UninstallString get a command built from the
                                                            // subkey name, for example MsiExec.exe /X followed
                                                            // by that name. UninstallProcess later expects the
                                                            // product code between braces in this command.
                                                            newItem.UninstallString = "MsiExec.exe /X" + skeyName;
                                                        }
                                                        else
                                                        {
                                                            newItem.UninstallString = string.Empty;
                                                        }
                                                    }

                                                    unstStr = null;
                                                    // keyValue is still empty at this point, so the
                                                    // install-folder search inside GetIconFromRegistry
                                                    // is not reached from this call.
                                                    Icon installedIcon = GetIconFromRegistry(key, keyValue, newItem.Title, newItem.UninstallString);
                                                    newItem.Icon = ConvertIcoToImageSource(installedIcon);
                                                    // FilePath holds the name of the hive entry the
                                                    // program was found in, not a file path.
                                                    newItem.FilePath = items.GetName();

                                                    // Entries with no uninstall command are never listed
                                                    // or counted.
                                                    if (!string.IsNullOrEmpty(newItem.UninstallString))
                                                    {
                                                        allUninstallItems.Add(newItem);
                                                        // Both the row and the heading count are updated
                                                        // through MainWindow.W6XH, so the user sees entries
                                                        // appear while the scan continues.
                                                        MainWindow.W6XH(() =>
                                                        {
                                                            UninstallListView.Items.Add(newItem);
                                                            pqVB.Xqtk = allUninstallItems.Count;
                                                            ScanCountInHeading();
                                                        });
                                                    }
                                                    newItem = null;
                                                }
                                                objDisplayname = null;
                                            }
                                            keyValue = null;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failure on one subkey skips only that program, and the
                                        // scan moves on to the next subkey.
                                        bDP.yDo.YDJ("Excecution continued | GetAndInsertInstalledSoftware | Error: " + ex.Message);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        bDP.yDo.YDJ(string.Format("{0}|GetAndInsertInstalledSoftware|Error:{1}", this, ex.Message));
                        // A failure at hive level, such as the Uninstall key refusing to open,
                        // ends the whole scan. Items already added stay in the list and the view.
                        return;
                    }
                }
                StartupUninstall = null;
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("GetAndInsertInstalledSoftware() - Outer | Exception | " + ex.Message);
            }
        }

        /// <summary>
        /// Shows the uninstall manager count.
        /// </summary>
        public void ScanCountInHeading()
        {
            try
            {
                MainWindow.W6XH(SetHeadingText);
            }
            catch (Exception ex)
            {
                logObj.wV9("ShowUninstallManagerCount()", ex.Message);
            }
        }

        /// <summary>
        /// Gets the icon from registry.
        /// </summary>
        /// <param name="key">The uninstall registry key.</param>
        /// <param name="installFolder">The install folder.</param>
        /// <param name="title">The program title.</param>
        /// <param name="uninstallString">The uninstall string.</param>
        /// <returns>
        /// result ico
        /// </returns>
        public System.Drawing.Icon GetIconFromRegistry(RegistryKey key, string installFolder, string title, string uninstallString)
        {
            // Finds an icon in this order: the file named by DisplayIcon, or if there is none, the
            // icon the reader finds for the title. The fallbacks in the catch run only when that
            // first attempt throws, not when a reader returns null.
            StartupIcons.StartupIconReader icnIcon = new StartupIcons.StartupIconReader();
            Icon icon;
            try
            {
                if (key.GetValue("DisplayIcon") != null)
                {
                    string displayIconFileName = Convert.ToString(key.GetValue("DisplayIcon"));
                    // DisplayIcon often carries an icon index after a comma, such as
                    // C:\A\app.exe,0. Only the path before the first comma is kept, so the index
                    // is ignored.
                    displayIconFileName = displayIconFileName.Split(',')[0];
                    icon = icnIcon.GetFileIcon(displayIconFileName);
                    displayIconFileName = null;
                }
                else
                {
                    icon = icnIcon.GetProgramIcon(title);
                }
            }
            catch (Exception)
            {
                icon = null;
                if (!string.IsNullOrEmpty(installFolder))
                {
                    if (Directory.Exists(installFolder))
                    {
                        // Executables whose names start with the title are tried first, then any
                        // executable in the folder. The first file that yields an icon wins.
                        string[] exefiles = Directory.GetFiles(installFolder, title + "*.exe");
                        if (exefiles == null || exefiles.Count() <= 0)
                        {
                            exefiles = Directory.GetFiles(installFolder, "*.exe");
                        }

                        foreach (string file in exefiles)
                        {
                            // Directory.GetFiles returns paths that already begin with
                            // installFolder. Path.Combine returns the second path unchanged when
                            // it is rooted, so filepath is usually just file.
                            string filepath = Path.Combine(installFolder, file);
                            icon = icnIcon.GetFileIcon(filepath);
                            if (icon != null)
                            {
                                break;
                            }
                        }
                        exefiles = null;
                    }
                }
                else if (!string.IsNullOrEmpty(uninstallString))
                {
                    string UninstallFile = uninstallString;

                    UninstallFile = BetweenString(UninstallFile, "\"", "\"");
                    if (File.Exists(UninstallFile))
                    {
                        icon = Icon.ExtractAssociatedIcon(UninstallFile);
                    }
                    UninstallFile = null;
                }
            }
            icnIcon = null;
            return icon;
        }

        /// <summary>
        /// Returns the text between the first start marker and the last end marker.
        /// </summary>
        /// <param name="a">The text.</param>
        /// <param name="c">The start marker.</param>
        /// <param name="d">The end marker.</param>
        /// <returns></returns>
        public string Between(string a, string c, string d)
        {
            // UninstallProcess uses this method to take an MSI product code from a command. For
            // MsiExec.exe /X{ABC}, the "{" is at 14 and the last "}" at 18, so the substring runs
            // from 15 with length 3, giving ABC. A missing marker, or markers with nothing between
            // them, gives an empty string. A null text throws inside the try and also gives empty.
            string result;
            try
            {
                int m_0;
                int m_1;
                int m_2;

                m_0 = a.IndexOf(c);
                m_1 = a.LastIndexOf(d);

                if (m_0 == -1)
                {
                    result = "";
                    return result;
                }
                if (m_1 == -1)
                {
                    result = "";
                    return result;
                }
                m_2 = m_0 + c.Length;
                // When the end marker lies at or before the end of the start marker, as in "{}",
                // the result is empty rather than a negative-length Substring call.
                if (m_2 >= m_1)
                {
                    result = "";
                    return result;
                }
                result = a.Substring(m_2, m_1 - m_2);
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("Between() | Exception | " + ex.Message);
                result = string.Empty;
            }
            return result;
        }

        /// <summary>
        /// Returns the text between the first two occurrences of the marker.
        /// </summary>
        /// <param name="a">The text.</param>
        /// <param name="c">The marker.</param>
        /// <param name="d">The end marker.</param>
        /// <returns></returns>
        public string BetweenString(string a, string c, string d)
        {
            // Only c is searched for, at its first and second occurrence. Unlike Between, a text
            // with fewer than two markers is returned unchanged, and only an exception gives an
            // empty string.
            string result;
            try
            {
                int m_0;
                int m_1;
                int m_2;

                m_0 = a.IndexOf(c);
                // The second search starts one character after the first match, so a
                // single-character marker cannot match itself. If there is no first match, this
                // search starts at 0 and also returns -1.
                m_1 = a.IndexOf(c, a.IndexOf(c) + 1);

                if (m_0 == -1)
                {
                    result = a;
                    return result;
                }
                if (m_1 == -1)
                {
                    result = a;
                    return result;
                }
                m_2 = m_0 + c.Length;
                if (m_2 >= m_1)
                {
                    result = a;
                    return result;
                }
                result = a.Substring(m_2, m_1 - m_2);
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("BetweenString() | Exception | " + ex.Message);
                result = string.Empty;
            }
            return result;
        }

        /// <summary>
        /// Formats the size from bytes.
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        /// <returns>size</returns>
        public static string FormatSizeFromBytes(long bytes)
        {
            // The shell function writes into the shared pqVB.SizeBuffer, and the text is copied
            // out immediately after. A later call overwrites the buffer. For example, 1536 bytes
            // is shown as about 1.50 KB, with the shell choosing the unit.
            StrFormatByteSize(bytes, pqVB.SizeBuffer, pqVB.SizeBuffer.Capacity);
            var size = pqVB.SizeBuffer.ToString();

            return size;
        }

        #region Convert icon to image source

        /// <summary>
        /// Conversion of icon to image source
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        private ImageSource ConvertIcoToImageSource(Icon a)
        {
            // Converts a GDI icon to a WPF image by saving it as PNG into memory. A null icon or
            // any error returns null, and the row then shows no icon.
            ImageSource aconToImgSrc = null;
            try
            {
                if (a != null)
                {
                    using (var apcImage = a.ToBitmap())
                    {
                        var apcMemory = new MemoryStream();
                        apcImage.Save(apcMemory, ImageFormat.Png);
                        // Save leaves the stream position at the end, and BitmapFrame reads from
                        // the current position, so the stream must be rewound first. The stream is
                        // not disposed here, because a frame made with the default cache option
                        // can still read from it after Create returns.
                        apcMemory.Position = 0;
                        aconToImgSrc = BitmapFrame.Create(apcMemory);
                        apcMemory = null;
                    }
                }
            }
            catch (Exception ex)
            {
                logObj.wV9("uninstall - 1|convertIcoToImageSource()|error:", ex.Message);
            }
            return aconToImgSrc;
        }

        /// <summary>
        /// This method will Convert a bitmap to image source
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        private ImageSource ConvertIcoToImageSource(Bitmap a)
        {
            // Same PNG round trip as the Icon overload. The bitmap is not disposed here, so the
            // caller keeps ownership of it.
            ImageSource aconToImgSrc = null;
            try
            {
                if (a != null)
                {
                    var apcmemory = new MemoryStream();
                    a.Save(apcmemory, ImageFormat.Png);
                    apcmemory.Position = 0;
                    aconToImgSrc = BitmapFrame.Create(apcmemory);
                    apcmemory = null;
                }
            }
            catch (Exception ex)
            {
                logObj.wV9("uninstall - 2|convertIcoToImageSource()|error:", ex.Message);
            }

            return aconToImgSrc;
        }

        #endregion Convert icon to image source

        /// <summary>
        /// Adjusts fonts and margins for languages other than English.
        /// </summary>
        private void OtherLangChanges_Startup()
        {
            // Adjusts fonts and margins of the back and refresh labels for the language code
            // returned by AqN5.rqZp().YqNf(). For "en" nothing changes. Every other code first
            // sets BackText to size 12, and then only the listed codes get further changes. For
            // "ja", "sv" and "nl", and for any unlisted code, size 12 is the only change.
            try
            {
                if (AqN5.rqZp() != null)
                {
                    if (AqN5.rqZp().YqNf().ToLower() != "en")
                    {
                        BackText.FontSize = 12;
                        switch (AqN5.rqZp().YqNf().ToLower())
                        {
                            case "ru":
                                RefreshNowText.FontSize = 18;
                                txtAction.Margin = new System.Windows.Thickness(-5, 0, 0, 0);
                                break;

                            case "fr":
                                RefreshNowText.Margin = new System.Windows.Thickness(0);
                                RefreshNowText.FontSize = 12;
                                BackText.FontSize = 12;
                                break;

                            case "fi":
                                RefreshNowText.FontSize = 18;
                                break;

                            case "ja":
                                break;

                            case "da":
                                RefreshNowText.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                                RefreshNowText.FontSize = 18;
                                btnBack.Margin = new System.Windows.Thickness(0, -1, -13, 0);
                                break;

                            case "de":
                                RefreshNowText.FontSize = 16;
                                BackText.FontSize = 12;
                                break;

                            case "ptbr":
                                RefreshNowText.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                                RefreshNowText.FontSize = 16;
                                break;

                            case "es":
                                RefreshNowText.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                                RefreshNowText.FontSize = 16;
                                break;

                            case "sv":
                                break;

                            case "nl":
                                break;

                            case "no":
                                RefreshNowText.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                                RefreshNowText.FontSize = 18;
                                BackText.FontSize = 12;
                                break;

                            case "it":
                                RefreshNowText.FontSize = 12;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logObj.wV9("ucStartup|OtherLangChanges_Startup()|error:", ex.Message);
            }
        }

        /// <summary>
        /// Uninstalls the software.
        /// </summary>
        /// <param name="uninstallString">The uninstall string.</param>
        private void UninstallSoftware(string uninstallString)
        {
            // Starts the uninstall worker for one command. If an uninstall is already running, the
            // click is ignored with no message. The handlers are removed and re-added for the same
            // reason as in getRunningUninstallSoftware.
            try
            {
                bgUninstallSoftware.DoWork -= new DoWorkEventHandler(UninstallProcess);
                bgUninstallSoftware.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(UninstallCompleted);
                bgUninstallSoftware.DoWork += new DoWorkEventHandler(UninstallProcess);
                bgUninstallSoftware.RunWorkerCompleted += new RunWorkerCompletedEventHandler(UninstallCompleted);
                if (!bgUninstallSoftware.IsBusy)
                {
                    UninstallAppBeingDeleted = null;

                    // The command goes into the static field for the worker to read, and the
                    // program title travels as the worker argument.
                    UninstallAppBeingDeleted = uninstallString;
                    bgUninstallSoftware.RunWorkerAsync(ParamAppName);
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("unInstallSoftware() | Exception | " + ex.Message);
            }
        }

        private void UninstallProcess(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. It sets uninstallationFinished, which UninstallCompleted
            // reads. Any early return leaves the flag false, so the completed handler neither
            // refreshes the list nor reports anything.
            string applName = System.Convert.ToString(e.Argument);
            try
            {
                if (!string.IsNullOrEmpty(UninstallAppBeingDeleted))
                {
                    Process proc = new Process();
                    // Commands that start with "MsiExec" are not run as written. Only the product
                    // code is kept and passed to msiexec.
                    if (UninstallAppBeingDeleted.StartsWith("MsiExec", StringComparison.OrdinalIgnoreCase))
                    {
                        proc.StartInfo.FileName = "msiexec.exe";
                        string productCode = Between(UninstallAppBeingDeleted, "{", @"}");
                        Guid productGuid;
                        // The text between the braces must be a GUID in hyphenated form without
                        // braces, which is the "D" format. Otherwise nothing is run.
                        if (!Guid.TryParseExact(productCode, "D", out productGuid))
                        {
                            bDP.yDo.YDJ("MSI uninstall skipped. Invalid product code.");
                            uninstallationFinished = false;
                            return;
                        }
                        string guidNo = "{" + productCode + @"}";
                        // Runs msiexec with /uninstall and /quiet for the product code, now
                        // wrapped in braces again.
                        proc.StartInfo.Arguments = "/uninstall " + guidNo + " /quiet";
                        proc.Start();
                        proc.WaitForExit();
                        UninstallExitCode = proc.ExitCode;
                        if (UninstallExitCode == 1602)//User cancelled the uninstallation (1602 = ERROR_INSTALL_USEREXIT).
                        {
                            uninstallationFinished = false;
                            return;
                        }
                        else if (UninstallExitCode != 0)
                        {
                            // Any other non-zero code counts as failure, 3010 included. On this
                            // path only exit code 0 sets the flag.
                            bDP.yDo.YDJ("MSI uninstall failed. ExitCode=" + UninstallExitCode);
                            uninstallationFinished = false;
                            return;
                        }
                        else
                        {
                            uninstallationFinished = true;
                        }
                    }
                    else
                    {
                        // On this path the exit code stays 0 whatever the process returned, so the
                        // completed handler takes its success branch whenever Uninstall returned
                        // true.
                        UninstallExitCode = 0;
                        uninstallationFinished = Uninstall(UninstallAppBeingDeleted);
                    }
                }
            }
            catch (Exception ex)
            {
                uninstallationFinished = false;
                InvokeOnDispatcher(() =>
                {
                    // The error message names the program through the title passed in as the
                    // worker argument. It is shown on the UI thread.
                    MainWindow.h6CL.M6GB(parentWindow, string.Format(vqdk.IqdW.LoadString("IDS_MSG_UNINSTALL_ERROR"), applName), false);
                });
                bDP.yDo.YDJ("unInstallSoftware | " + ex.Message);
            }
        }

        private void UninstallCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // BackgroundWorker raises this handler on the context that started the worker, which
            // is the UI thread for a button click. The finally block resets the flag for the next
            // uninstall.
            try
            {
                if (uninstallationFinished)
                {
                    if (UninstallExitCode == 0)
                    {
                        if (selectedUninstallItem != null && allUninstallItems != null)
                        {
                            // The item is removed by reference, so another entry with the same
                            // title stays in the list.
                            allUninstallItems.Remove(selectedUninstallItem);
                        }
                        pqVB.Xqtk = allUninstallItems.Count;

                        MainWindow.h6CL.ShowManualFixUpgradeDialog(MainWindow.eManualFixModule.UninstallManager);
                    }
                    else
                    {
                        string failedMessage = string.Format(vqdk.IqdW.LoadString("IDS_SW_FAILED"), UninstallExitCode);
                        InvokeOnDispatcher(() =>
                        {
                            MainWindow.h6CL.M6GB(parentWindow, failedMessage, false);
                        });
                        failedMessage = null;
                    }

                    InvokeOnDispatcher(ClearListSource);

                    // Called with null arguments to start a full rescan. The list is rebuilt from
                    // the registry, so the removed program disappears only if its key is gone.
                    StartupRefreshBtn_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("unInstallSoftware - bg_uninstallSoftware_RunWorkerCompleted | " + ex.Message);
            }
            finally
            {
                uninstallationFinished = false;
            }
        }

        /// <summary>
        /// Handles the Click event of the refresh buttons.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
        public void StartupRefreshBtn_Click(object sender, RoutedEventArgs e)
        {
            // Starts a full rescan off the UI thread. The sender and event arguments are not used,
            // so UninstallCompleted can call this method with nulls.
            try
            {
                MainWindow.h6CL.f_hideRightPanel();
                UninstallListView.ItemsSource = null;
                txtNoItemfound.Visibility = Visibility.Collapsed;
                // pqVB.wqDZ is set to true before the loading thread starts.
                pqVB.wqDZ = true;
                // The new thread only calls getRunningUninstallSoftware with isRescan true, so the
                // scan runs even though the list view still has rows.
                Thread loadApps = new Thread(new ThreadStart(LoadUnistallListThread));
                loadApps.Name = "loadInstalledApp";
                loadApps.Start();
            }
            catch (Exception ex)
            {
                logObj.wV9("Exception | StartupRefreshBtn_Click() |", ex.Message);
            }
        }

        /// <summary>
        /// Handles the MouseLeftButtonDown event of the uninstall image button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs" /> instance containing the event data.</param>
        private void UninstallSoftwareBtn_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Marking the event handled stops it from also reaching the row that contains the
                // button.
                e.Handled = true;
                selectedUninstallItem = null;
                var imageButton = (FrameworkElement)(sender);
                // The button's Tag supplies the title shown in the confirmation and passed to the
                // worker.
                string appTitle = System.Convert.ToString(imageButton.Tag);

                // The clicked row's own item is chosen, so of two programs with the same title
                // the one clicked is removed.
                foreach (UninstallItems item in allUninstallItems)
                {
                    if (item == imageButton.DataContext)
                    {
                        selectedUninstallItem = item;
                        break;
                    }
                }

                if (selectedUninstallItem != null)
                {
                    ParamAppName = appTitle;
                    string proceedConfirmation = string.Format(vqdk.IqdW.LoadString("IDS_MSG_UNINSTALL_SURE_TO_DELETE"), appTitle);
                    // The uninstall starts only when MainWindow.h6CL.Y6GT returns true for the
                    // confirmation text.
                    bool proceed = MainWindow.h6CL.Y6GT(proceedConfirmation);
                    if (proceed)
                    {
                        UninstallSoftware(selectedUninstallItem.UninstallString);
                    }
                }
            }
            catch (Exception ex)
            {
                logObj.wV9("Exception | Uninstall - ImageButton_MouseLeftButtonDown() |", ex.Message);
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                OtherLangChanges_Startup();
                // Passes false, so a scan runs on load only while the list view is still empty.
                getRunningUninstallSoftware(false);
            }
            catch (Exception ex)
            {
                logObj.wV9("Exception | Uninstall - UserControl_Loaded() |", ex.Message);
            }
        }

        #region Sorting

        /// <summary>
        /// Sorts the list view by the given property.
        /// </summary>
        /// <param name="i">The sort direction flag; toggled after sorting.</param>
        /// <param name="c">The property name.</param>
        private void SortingListView(ref bool i, String c)
        {
            try
            {
                // Clearing first leaves a single sort key, so sorting by one header removes the
                // previous header's order.
                ICollectionView dataView = CollectionViewSource.GetDefaultView(UninstallListView.Items);
                dataView.SortDescriptions.Clear();
                // The flag passed by ref chooses the direction and is then inverted. A field
                // passed in alternates between ascending and descending on each click.
                if (i)
                {
                    dataView.SortDescriptions.Add(new SortDescription(c, ListSortDirection.Ascending));
                    i = false;
                }
                else
                {
                    dataView.SortDescriptions.Add(new SortDescription(c, ListSortDirection.Descending));
                    i = true;
                }
                dataView.Refresh();
            }
            catch (Exception ex)
            {
                logObj.wV9("UCOldDownloads | SortingListView() | Exception - ", ex.Message);
            }
        }

        /// <summary>
        /// Handles the PreviewMouseLeftButtonDown event of the txtProgram control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void TxtItemName_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                SortingListView(ref sortTitleAscending, "Title");
            }
            catch (Exception ex)
            {
                logObj.wV9("Exception | txtStartupItem_PreviewMouseLeftButtonDown() |", ex.Message);
            }
        }

        private void ucStartupBtnBack_Click(object sender, RoutedEventArgs e)
        {
            // Returns to the One Click Care tab when pqVB.aqDU is true, and to the System Status
            // tab otherwise.
            if (pqVB.aqDU)
            {
                MainWindow.h6CL.T6AR("TbOneClickCare", false, true);
            }
            else
            {
                MainWindow.h6CL.T6AR("TbSystemStatus", false, true);
            }
        }

        /// <summary>
        /// Handles the PreviewMouseLeftButtonDown event of the txtCompany control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void txtStartupCompany_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                SortingListView(ref sortPublisherAscending, "PublisherName");
            }
            catch (Exception ex)
            {
                logObj.wV9("Exception | txtStartupItem_PreviewMouseLeftButtonDown() |", ex.Message);
            }
        }

        /// <summary>
        /// Handles the PreviewMouseLeftButtonDown event of the txtSize control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void txtStartupImpact_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                SortingListView(ref sortSizeAscending, "Size");
            }
            catch (Exception ex)
            {
                logObj.wV9("Exception | txtStartupItem_PreviewMouseLeftButtonDown() |", ex.Message);
            }
        }
        #endregion Sorting

        #endregion Events

        #region List helpers

        /// <summary>
        /// Clears the list and shows the loading action column.
        /// </summary>
        private void PrepareListForLoading()
        {
            // Must run on the UI thread. Rows are added one by one through Items.Add, which WPF
            // allows only while ItemsSource is null. The loading column stays visible in place of
            // the uninstall column until ShowUninstallList swaps them back.
            UninstallListView.Items.Clear();
            UninstallListView.ItemsSource = null;
            uninstallActionColumn.Visibility = Visibility.Collapsed;
            loadingActionColumn.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Sorts the list by title and attaches the search box.
        /// </summary>
        private void SortUninstallList()
        {
            // A local flag set to true gives an ascending title order after each load without
            // changing sortTitleAscending. The first click on the Program header therefore still
            // sorts descending.
            bool ascending = true;
            if (allUninstallItems.Count > 0)
            {
                SortingListView(ref ascending, "Title");
            }
            txtSearch.TargetControl = UninstallListView;
            // With more than ten rows, the fourth column, at index 3, gets a minimum width of 155.
            if (allUninstallItems.Count > 10)
            {
                UninstallListView.Columns[3].MinWidth = 155d;
            }
        }

        /// <summary>
        /// Updates the count and shows the uninstall action column.
        /// </summary>
        private void ShowUninstallList()
        {
            // The tab's Tag gets the count published in pqVB.Xqtk by the load.
            MainWindow.h6CL.TbUninstall.Tag = pqVB.Xqtk;
            ScanCountInHeading();
            uninstallActionColumn.Visibility = Visibility.Visible;
            loadingActionColumn.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Sets the heading and description texts.
        /// </summary>
        private void SetHeadingText()
        {
            // A count of zero shows the "no items" text instead of the formatted count. The
            // description line is set in both cases. This must run on the UI thread.
            if (pqVB.Xqtk == 0L)
            {
                TxtAppHeading.Text = vqdk.IqdW.LoadString("IDS_STR_NO_ITEMS_FOUND");
            }
            else
            {
                TxtAppHeading.Text = string.Format(vqdk.IqdW.LoadString("IDS_HEADER_NEW_Uninstall"), pqVB.Xqtk);
            }
            Temporary_Desc.Text = vqdk.IqdW.LoadString("IDS_HEADER_NEW_Uninstall_DESC");
        }

        /// <summary>
        /// Clears the list source.
        /// </summary>
        private void ClearListSource()
        {
            UninstallListView.ItemsSource = null;
        }

        /// <summary>
        /// Runs the rescan on the loader thread.
        /// </summary>
        private void LoadUnistallListThread()
        {
            // Runs on the thread started by StartupRefreshBtn_Click. It only starts
            // bgUninstallScan and then ends.
            getRunningUninstallSoftware(true);
        }

        #endregion List helpers

        /// <summary>
        /// Shell helper that writes a byte count as text with a unit into the buffer. bufferSize
        /// passes the buffer's capacity as the limit on the text written.
        /// </summary>
        [DllImport("Shlwapi.dll", CharSet = CharSet.Auto)]
        public static extern long StrFormatByteSize(
            long fileSize
            , [MarshalAs(UnmanagedType.LPTStr)] StringBuilder buffer
            , int bufferSize);
    }
}
