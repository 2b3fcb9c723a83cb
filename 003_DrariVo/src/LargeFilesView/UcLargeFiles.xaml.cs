/*
 * Scans a chosen folder for files above a chosen size, lists them largest first, and lets the user
 * delete either the ticked files or a single file. A scan starts in ScanBtn_Click, which checks
 * the shared IsLargeFilesScanning flag and runs GetLargeFiles on a new BackgroundWorker.
 * GetLargeFiles reads the path and size through an action passed to MainWindow.W6XH, walks the
 * folder with LargeFileScanner and adds one entry per file to the static LargeFiles collection.
 * bgScan_RunWorkerCompleted clears the flag and, through OnScanCompleted, puts the buttons back.
 * State is shared with the rest of the program through static members such as
 * J6xt.v6xD.ScanStatus, cqVA.pqVB.BqtI (the listed file count) and the main window's q67E view.
 */
namespace LargeFilesView
{
    using i6kl;
    public partial class UcLargeFiles : System.Windows.Controls.UserControl
    {
        private DrariVo.Scanning.LargeFileScanner fileScanner;
        /// <summary>
        /// Most methods catch their own exceptions and pass the method name and message to wV9 on
        /// this object, so failures are logged rather than thrown to the caller.
        /// </summary>
        public JdY.RdI logger;

        /// <summary>
        /// Set from the constructor argument and passed as the first argument of M6GB when
        /// btnCleanNow_Click finds nothing ticked.
        /// </summary>
        public System.Windows.Window ParentWindow;
        private string selectedPath;
        private int selectedSizeIndex;

        /// <summary>
        /// Created once in the static constructor from the hex colour and copied into tabBrush by
        /// each instance.
        /// </summary>
        private static System.Windows.Media.SolidColorBrush DefaultTabBrush;
        private System.Windows.Media.Brush tabBrush;
        /// <summary>
        /// Replaced with a new worker at every scan start, so handlers from an earlier scan are
        /// never attached to the current one.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgScan;
        /// <summary>
        /// Toggle for the name header: true means the next click sorts ascending. All three flags
        /// start false, so the first click on any header sorts descending.
        /// </summary>
        private bool sortByNameAscending;
        private bool sortByDateAscending;
        private bool sortBySizeAscending;

        /// <summary>
        /// Static, so every instance of the control shares one list. It is created lazily in
        /// ScanBtn_Click and UserControl_Loaded_1, cleared at the start of each scan and shrunk by
        /// the two delete handlers.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<EY.aI> LargeFiles { get; set; }

        static UcLargeFiles()
        {
            DefaultTabBrush = (System.Windows.Media.SolidColorBrush)new System.Windows.Media.BrushConverter().ConvertFrom("#0063d2");
        }

        /// <summary>
        /// Builds the scanner and logger, loads the texts and size choices, then starts a scan at
        /// once with the user profile folder and the third size choice ("&gt; 10 MB"). Any
        /// exception is logged and leaves the control partly set up.
        /// </summary>
        public UcLargeFiles(System.Windows.Window a)
        {
            fileScanner = new DrariVo.Scanning.LargeFileScanner();
            // The lambda forwards each path the scanner hands to FolderWalked to
            // MainWindow.h6CL.setLargeFilesProgress.
            fileScanner.FolderWalked = path => MainWindow.h6CL.setLargeFilesProgress(path);
            logger = new JdY.RdI();
            selectedPath = string.Empty;
            selectedSizeIndex = 0;
            tabBrush = DefaultTabBrush;
            bgScan = new System.ComponentModel.BackgroundWorker();
            sortByNameAscending = false;
            try
            {
                this.InitializeComponent();
                // LoadStrings also fills PathTxtBox with the user profile folder, which becomes
                // the path of the first scan.
                this.LoadStrings();
                ParentWindow = a;
                // The size items must exist before SelectedIndex is set, so that index 2 refers to
                // "> 10 MB".
                this.LoadSizeInComboBox();
                SizeTxtBox.SelectedIndex = 2;
                // Passing nulls works because ScanBtn_Click never reads its arguments.
                this.ScanBtn_Click(null, null);
            }
            catch (System.Exception c)
            {
                logger.wV9("UcLargeFiles() | Exception - ", c.Message);
            }
        }

        /// <summary>
        /// Adjusts font sizes, widths and margins per language. The language code comes from
        /// gqNH.AqN5.rqZp().YqNf() and is lowercased. English, a null rqZp() result and any code
        /// without a case leave the layout untouched. The method only assigns values, so calling it
        /// again gives the same layout.
        /// </summary>
        public void MultilingualChanges()
        {
            try
            {
                if ((gqNH.AqN5.rqZp() != null))
                {
                    if (gqNH.AqN5.rqZp().YqNf().ToLower() != "en")
                    {
                        string d = gqNH.AqN5.rqZp().YqNf().ToLower();
                        switch (d)
                        {
                            case "ru":
                                this.lblEnterPath.FontSize = 11d;
                                this.lblEnterSize.FontSize = 11d;
                                // This width is overwritten further down in the same case, so the
                                // combo ends at 105 for "ru"; "es" and "ptbr" likewise end at 115.
                                this.SizeTxtBox.Width = 135.0;
                                this.txtScan.FontSize = 10d;
                                this.clmSize.Width = new System.Windows.GridLength(130.0);
                                this.clmCMBSize.Width = new System.Windows.GridLength(105.0);
                                this.SizeTxtBox.Width = 105.0;
                                this.ScanBtn.Width = 140.0;
                                this.txtAction.Margin = new System.Windows.Thickness(00.0, 00.0, 00.0, 00.0);
                                this.RefreshNowText.FontSize = 09.0;
                                this.BackText.FontSize = 12.0;
                                this.txtStopScan.FontSize = 14.0;
                                this.tbFooter.FontSize = 11.0;
                                this.CleanNowText.FontSize = 14.0;
                                break;
                            case "fi":
                                this.lblEnterPath.FontSize = 11d;
                                this.lblEnterSize.FontSize = 11d;
                                this.RefreshNowText.FontSize = 09.0;
                                this.BackText.FontSize = 12.0;
                                this.txtStopScan.FontSize = 16.0;
                                this.tbFooter.FontSize = 11.0;
                                this.CleanNowText.FontSize = 16.0;
                                break;
                            case "sv":
                                this.lblEnterPath.FontSize = 11d;
                                this.lblEnterSize.FontSize = 11d;
                                this.RefreshNowText.FontSize = 09.0;
                                this.BackText.FontSize = 12.0;
                                this.txtStopScan.FontSize = 14.0;
                                this.tbFooter.FontSize = 11.0;
                                this.txtAction.Margin = new System.Windows.Thickness(00.0, 00.0, 00.0, 00.0);
                                break;
                            case "es":
                                this.lblEnterPath.FontSize = 11d;
                                this.lblEnterSize.FontSize = 11d;
                                this.SizeTxtBox.Width = 135.0;
                                this.clmSize.Width = new System.Windows.GridLength(130.0);
                                this.clmCMBSize.Width = new System.Windows.GridLength(115.0);
                                this.SizeTxtBox.Width = 115.0;
                                this.RefreshNowText.FontSize = 09.0;
                                this.BackText.FontSize = 12.0;
                                this.tbFooter.FontSize = 11.0;
                                break;
                            case "ptbr":
                                this.lblEnterPath.FontSize = 11d;
                                this.lblEnterSize.FontSize = 11d;
                                this.SizeTxtBox.Width = 135.0;
                                this.clmSize.Width = new System.Windows.GridLength(130.0);
                                this.clmCMBSize.Width = new System.Windows.GridLength(115.0);
                                this.SizeTxtBox.Width = 115.0;
                                this.RefreshNowText.FontSize = 09.0;
                                this.BackText.FontSize = 12.0;
                                this.tbFooter.FontSize = 11.0;
                                this.CleanNowText.FontSize = 14.0;
                                break;
                            case "no":
                                this.lblEnterPath.FontSize = 11d;
                                this.lblEnterSize.FontSize = 13d;
                                this.CleanNowText.FontSize = 18.0;
                                this.RefreshNowText.FontSize = 10.0;
                                this.BackText.FontSize = 12.0;
                                this.lblEnterSize.Margin = new System.Windows.Thickness(30.0, 00.0, 00.0, 00.0);
                                this.tbFooter.FontSize = 11.0;
                                break;
                            case "ja":
                                this.lblEnterPath.FontSize = 11d;
                                this.lblEnterSize.FontSize = 11d;
                                this.RefreshNowText.FontSize = 11.0;
                                this.SizeTxtBox.Margin = new System.Windows.Thickness(-70.0, 00.0, 20.0, 00.0);
                                break;
                            case "it":
                                this.lblEnterPath.FontSize = 11d;
                                this.lblEnterSize.FontSize = 13d;
                                this.CleanNowText.FontSize = 15.0;
                                this.RefreshNowText.FontSize = 10.0;
                                this.BackText.FontSize = 12.0;
                                this.txtStopScan.FontSize = 16.0;
                                this.lblEnterSize.Margin = new System.Windows.Thickness(30.0, 00.0, 00.0, 00.0);
                                this.tbFooter.FontSize = 11.0;
                                break;
                            case "de":
                                this.lblEnterPath.FontSize = 11d;
                                this.lblEnterSize.FontSize = 13d;
                                this.CleanNowText.FontSize = 16.0;
                                this.RefreshNowText.FontSize = 10.0;
                                this.BackText.FontSize = 12.0;
                                this.txtStopScan.FontSize = 16.0;
                                this.lblEnterSize.Margin = new System.Windows.Thickness(30.0, 00.0, 00.0, 00.0);
                                this.tbFooter.FontSize = 11.0;
                                break;
                            case "fr":
                                this.lblEnterPath.FontSize = 11d;
                                this.lblEnterSize.FontSize = 10.0;
                                this.CleanNowText.FontSize = 13.0;
                                this.RefreshNowText.FontSize = 08.0;
                                this.BackText.FontSize = 12.0;
                                this.txtStopScan.FontSize = 16.0;
                                this.lblEnterSize.Margin = new System.Windows.Thickness(30.0, 00.0, 00.0, 00.0);
                                this.tbFooter.FontSize = 11.0;
                                break;
                            case "nl":
                                this.lblEnterPath.FontSize = 11d;
                                this.lblEnterSize.FontSize = 10.0;
                                this.CleanNowText.FontSize = 16.0;
                                this.RefreshNowText.FontSize = 10.0;
                                this.BackText.FontSize = 12.0;
                                this.txtStopScan.FontSize = 16.0;
                                this.lblEnterSize.Margin = new System.Windows.Thickness(50.0, 00.0, 00.0, 00.0);
                                this.tbFooter.FontSize = 12.0;
                                break;
                            case "da":
                                this.lblEnterPath.FontSize = 11d;
                                this.lblEnterSize.FontSize = 11d;
                                this.CleanNowText.FontSize = 16.0;
                                this.RefreshNowText.FontSize = 12.0;
                                this.BackText.FontSize = 12.0;
                                this.txtStopScan.FontSize = 16.0;
                                this.lblEnterSize.Margin = new System.Windows.Thickness(50.0, 00.0, 00.0, 00.0);
                                this.tbFooter.FontSize = 12.0;
                                break;
                        }
                    }
                }
            }
            catch (System.Exception i)
            {
                this.logger.wV9("MultilingualChnages() | Exception - ", i.Message);
            }
        }
        /// <summary>
        /// Fills labels, headers and buttons from resource keys through vqdk.IqdW.LoadString. It
        /// also resets PathTxtBox to the user profile folder, so calling it again discards a path
        /// the user typed or browsed to.
        /// </summary>
        public void LoadStrings()
        {
            try
            {
                this.lblEnterPath.Content = vqdk.IqdW.LoadString("IDS_APPMANAGER_LARGEFILE_ENTER_PATH");
                this.lblEnterSize.Content = vqdk.IqdW.LoadString("IDS_APPMANAGER_LARGEFILE_ENTER");
                this.txtScan.Text = vqdk.IqdW.LoadString("IDS_APPMANAGER_LARGEFILE_STARTSCAN");
                this.CleanNowText.Text = vqdk.IqdW.LoadString("IDS_BTN_RescanNow");
                this.PathTxtBox.Text = System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile);
                this.txtNoItemfound.Text = vqdk.IqdW.LoadString("IDS_APPMANAGER_LARGEFILE_NO_ITEM_FOUND");
                this.txtStopScan.Text = vqdk.IqdW.LoadString("IDS_MSG_Cancel_Scan");
                this.txtODName.Text = vqdk.IqdW.LoadString("IDS_FILE_NAME");
                this.txtODDM.Text = vqdk.IqdW.LoadString("IDS_GRID_HEADER_DATE_MODIFIED");
                this.txtODSize.Text = vqdk.IqdW.LoadString("IDS_UNINSTALL_COL_SIZE");
                this.txtAction.Text = vqdk.IqdW.LoadString("IDS_STR_RECOMMNDED_ACTION");
                // CleanNowText and RefreshNowText both use the IDS_BTN_RescanNow key.
                this.RefreshNowText.Text = vqdk.IqdW.LoadString("IDS_BTN_RescanNow");
                this.BackText.Text = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_BACK_BUTTON");
            }
            catch (System.Exception a)
            {
                this.logger.wV9("loadStrings() | Exception - ", a.Message);
            }
        }
        /// <summary>
        /// Starts a background scan unless one is already running. IsLargeFilesScanning is set here
        /// and cleared only in bgScan_RunWorkerCompleted, so clicks during a scan return at once.
        /// Before the worker starts, the shared counters are zeroed and Status is set to 1, which
        /// EnableDisableScanStopButtons tests later. The buttons also switch to their scanning
        /// state.
        /// </summary>
        public void ScanBtn_Click(object a, System.Windows.RoutedEventArgs c)
        {
            try
            {
                if (J6xt.v6xD.ScanStatus.IsLargeFilesScanning)
                {
                    return;
                }
                if (((LargeFiles) == null))
                {
                    LargeFiles = new System.Collections.ObjectModel.ObservableCollection<EY.aI>();
                }
                MainWindow.T6j9 = MainWindow.APCAction.LargeFilesScan;
                // Iqts is the flag StopScan sets to true. It is cleared here and again when the
                // worker completes.
                cqVA.pqVB.Iqts = false;
                J6xt.v6xD.ScanStatus.IsLargeFilesScanning = true;
                // Count and total size are zeroed here; GetLargeFiles sets them again in whichever
                // branch it takes.
                cqVA.pqVB.BqtI = 0;
                J6xt.v6xD.ScanStatus.LargeFilesSize = 0;
                J6xt.v6xD.ScanStatus.Status = 1;
                this.EnableDisableScanStopButtons(false);
                // q67E may be null, so the scanning header and stpnlTbLargeFiles are touched only
                // when it exists.
                if (MainWindow.h6CL.q67E != null)
                {
                    MainWindow.h6CL.q67E.ShowScanningHeader(true, 1);
                    MainWindow.h6CL.q67E.stpnlTbLargeFiles.Visibility = System.Windows.Visibility.Hidden;
                }
                // A new worker each time keeps DoWork and RunWorkerCompleted attached exactly
                // once. Adding the handlers again to a reused worker would run GetLargeFiles once
                // per earlier scan.
                this.bgScan = new System.ComponentModel.BackgroundWorker();
                this.bgScan.WorkerReportsProgress = true;
                this.bgScan.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgScan_DoWork);
                this.bgScan.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgScan_RunWorkerCompleted);
                this.bgScan.RunWorkerAsync();
            }
            catch (System.Exception i)
            {
                this.logger.wV9("ScanBtn_Click() | Exception - ", i.Message);
            }
        }
        /// <summary>
        /// Switches the buttons for a running scan (a false) or a finished one (a true).
        /// btnCleanNow is disabled first and enabled again only in the finished branches. When
        /// finished, Status 1 with a listed count below 1 selects the "no items found" layout with
        /// the rescan button. Otherwise the clean buttons are shown, and the upper one is visible
        /// only while TCSpaceManager has index 1 selected.
        /// </summary>
        private void EnableDisableScanStopButtons(bool a)
        {
            try
            {
                this.btnCleanNow.IsEnabled = false;
                if (a)
                {
                    this.rdback.Width = new System.Windows.GridLength(125.0);
                    this.rdRescan.Width = new System.Windows.GridLength(00.0);;
                    this.TempRescanBtn.Visibility = System.Windows.Visibility.Visible;
                    this.ScanBtn.Visibility = System.Windows.Visibility.Visible;
                    this.btnStopScan.Visibility = System.Windows.Visibility.Hidden;
                    this.txtScanningPath.Visibility = System.Windows.Visibility.Hidden;
                    // ScanBtn_Click sets Status to 1, and BqtI is the count that GetLargeFiles
                    // stored, so this branch follows a scan that listed nothing.
                    if ((((J6xt.v6xD.ScanStatus.Status == 1) && (cqVA.pqVB.BqtI < 1))))
                    {
                        this.txtNoItemfound.Visibility = System.Windows.Visibility.Visible;
                        this.scanNoItemfound.Visibility = System.Windows.Visibility.Visible;
                        this.TempRescanBtn.Visibility = System.Windows.Visibility.Visible;
                        this.btnCleanNow.IsEnabled = true;
                        this.ScanBtn.Visibility = System.Windows.Visibility.Hidden;
                        this.btnStopScan.Visibility = System.Windows.Visibility.Hidden;
                        MainWindow.h6CL.q67E.ScanBtnLarge.Visibility = System.Windows.Visibility.Hidden;
                        if ((MainWindow.h6CL.q67E.TCSpaceManager.SelectedIndex == 1))
                        {
                            MainWindow.h6CL.q67E.btnCleanNowUpperLarge.Visibility = System.Windows.Visibility.Visible;
                        }

                        MainWindow.h6CL.q67E.btnCleanNowUpperLarge.IsEnabled = true;
                        MainWindow.h6CL.q67E.btnCleanNowUpperLarge.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        this.ScanBtn.Visibility = System.Windows.Visibility.Hidden;
                        this.btnStopScan.Visibility = System.Windows.Visibility.Hidden;
                        this.btnCleanNow.IsEnabled = true;
                        this.btnCleanNow.Visibility = System.Windows.Visibility.Visible;
                        this.txtNoItemfound.Visibility = System.Windows.Visibility.Hidden;
                        this.scanNoItemfound.Visibility = System.Windows.Visibility.Hidden;
                        MainWindow.h6CL.q67E.btnCleanNowUpperLarge.IsEnabled = true;
                        MainWindow.h6CL.q67E.ScanBtnLarge.Visibility = System.Windows.Visibility.Hidden;
                        if ((MainWindow.h6CL.q67E.TCSpaceManager.SelectedIndex == 1))
                        {
                            MainWindow.h6CL.q67E.btnCleanNowUpperLarge.Visibility = System.Windows.Visibility.Visible;
                        }
                    }
                }
                else
                {
                    this.TempRescanBtn.Visibility = System.Windows.Visibility.Hidden;
                    this.ScanBtn.Visibility = System.Windows.Visibility.Hidden;
                    // During a scan only the stop button and the scanning path are shown. The main
                    // window's scan button and upper clean button are hidden.
                    this.btnStopScan.Visibility = System.Windows.Visibility.Visible;
                    this.txtScanningPath.Visibility = System.Windows.Visibility.Visible;
                    this.txtNoItemfound.Visibility = System.Windows.Visibility.Hidden;
                    this.scanNoItemfound.Visibility = System.Windows.Visibility.Visible;
                    MainWindow.h6CL.q67E.ScanBtnLarge.Visibility = System.Windows.Visibility.Hidden;
                    MainWindow.h6CL.q67E.btnCleanNowUpperLarge.Visibility = System.Windows.Visibility.Hidden;
                }
            }
            catch (System.Exception ex)
            {
                this.logger.wV9("EnableDisableScanStopButtons() | UCLargeFiles | Exception - ", ex.Message);
            }
        }
        /// <summary>
        /// Runs on the worker thread, and the whole scan happens inside GetLargeFiles. An exception
        /// is logged here, and RunWorkerCompleted then resets the scanning flag as it does after a
        /// normal run.
        /// </summary>
        private void bgScan_DoWork(object a, System.ComponentModel.DoWorkEventArgs c)
        {
            try
            {
                this.GetLargeFiles();
            }
            catch (System.Exception d)
            {
                this.logger.wV9("bgScan_DoWork() | Exception - ", d.Message);
            }
        }
        /// <summary>
        /// Sets the path box and the size choice from outside the control. Any exception is
        /// swallowed without being logged.
        /// </summary>
        public void SetScanOptions(string a, int c)
        {
            try
            {
                PathTxtBox.Text = a;
                SizeTxtBox.SelectedIndex = c;
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// Raised after DoWork ends. It clears IsLargeFilesScanning so that ScanBtn_Click accepts
        /// the next request. It then hands OnScanCompleted to MainWindow.W6XH to restore the
        /// buttons and header, and re-enables the tabs that GetLargeFiles disabled.
        /// </summary>
        private void bgScan_RunWorkerCompleted(object a, System.ComponentModel.RunWorkerCompletedEventArgs c)
        {
            try
            {
                J6xt.v6xD.ScanStatus.IsLargeFilesScanning = false;
                cqVA.pqVB.Iqts = false;
                MainWindow.T6j9 = MainWindow.APCAction.LargeFilesScanCompleted;
                MainWindow.W6XH(new System.Action(this.OnScanCompleted));
                MainWindow.h6CL.bEnableDisableTabs(true);
            }
            catch (System.Exception d)
            {
                this.logger.wV9("bgScan_RunWorkerCompleted() | Exception - ", d.Message);
            }
        }
        /// <summary>
        /// Hands StartStopWaittab_General to MainWindow.W6XH, which shows the loading indicator.
        /// </summary>
        private void StartLoadingAnimation()
        {
            MainWindow.W6XH(new System.Action(this.StartStopWaittab_General));
        }
        /// <summary>
        /// Fills the size combo in ascending order, and each item's position is its SelectedIndex:
        /// index 2 is "&gt; 10 MB" and index 8 is "&gt; 2 GB". Every item must keep the form "&gt;
        /// number unit", because GetSelectedSizeInMb and UpdateFooter parse this text.
        /// </summary>
        private void LoadSizeInComboBox()
        {
            try
            {
                this.SizeTxtBox.Items.Add("> 1 MB");
                this.SizeTxtBox.Items.Add("> 5 MB");
                this.SizeTxtBox.Items.Add("> 10 MB");
                this.SizeTxtBox.Items.Add("> 50 MB");
                this.SizeTxtBox.Items.Add("> 100 MB");
                this.SizeTxtBox.Items.Add("> 300 MB");
                this.SizeTxtBox.Items.Add("> 500 MB");
                this.SizeTxtBox.Items.Add("> 1 GB");
                this.SizeTxtBox.Items.Add("> 2 GB");
            }
            catch (System.Exception a)
            {
                this.logger.wV9("loadSizeInComboBox | Select() | Exception - ", a.Message);
            }
        }
        /// <summary>
        /// Turns the selected size text into a megabyte count, still as text, by splitting on
        /// spaces: "&gt; 50 MB" gives "50". An unknown unit leaves the result empty. A missing
        /// selection does the same, and its exception is logged.
        /// </summary>
        private string GetSelectedSizeInMb()
        {
            string a = "";
            try
            {
                string path = SizeTxtBox.SelectedItem.ToString();
                string[] c = path.Split(' ');
                // c[2] is the unit. An item with fewer than three space-separated parts throws
                // IndexOutOfRangeException, and the catch below logs it.
                switch (c[2])
                {
                    case "MB":
                        a = c[1];
                        break;
                    case "GB":
                        // GB entries are converted to MB so that the caller can multiply by
                        // 1048576 alone. Example: "> 2 GB" splits to ["&gt;", "2", "GB"] and gives
                        // 2 * 1024 = 2048.
                        a = (System.Convert.ToInt32(c[1]) * 1024).ToString();
                        break;
                }
            }
            catch (System.Exception b)
            {
                logger.wV9("loadSizeInComboBox | Select() | Exception - ", b.Message);
            }
            return a;
        }
        /// <summary>
        /// Runs on the worker thread. It first clears the footer. It then uses an action given to
        /// MainWindow.W6XH to empty the list, disable the inputs and read the path and size; the
        /// lines after that call rely on scanPath and minSize having been set by it. Next it scans
        /// and builds one entry per file, largest first, and stores the count and total size. Last,
        /// it refreshes the main view, rebuilds the footer and hides the loading indicator.
        /// </summary>
        private void GetLargeFiles()
        {
            try
            {
                string scanPath = string.Empty;
                string minSize = string.Empty;
                System.Collections.Generic.List<System.IO.FileInfo> files = null;
                long totalSize = 0L;
                this.UpdateFooter(false);
                MainWindow.W6XH(new System.Action(() =>
                {
                    this.lstLargeFiles.ItemsSource = null;
                    this.EnableDisableControls(false, true);
                    if (LargeFiles != null)
                    {
                        LargeFiles.Clear();
                    }
                    scanPath = this.PathTxtBox.Text;
                    minSize = this.GetSelectedSizeInMb();
                }));
                MainWindow.h6CL.bEnableDisableTabs(false);
                System.IO.DirectoryInfo c = new System.IO.DirectoryInfo(scanPath);
                // Converts megabytes to bytes. The default "> 10 MB" gives 10 * 1048576 =
                // 10485760. "> 2 GB" gives 2048 * 1048576 = 2147483648, which is why the value is
                // a long.
                long num = System.Convert.ToInt64(minSize) * 1048576;
                DrariVo.Scanning.DirectoryEntry d = fileScanner.GetDirectoryInfo(scanPath);
                // GetDirectoryInfo must run first; ScanDirectory takes the returned entry's name
                // and the entry itself. The size filter is applied only after this walk.
                fileScanner.ScanDirectory(d.name, d);
                files = fileScanner.GetFilesLargerThan(num);
                totalSize = 0L;
                if ((((files != null)) && (files.Count > 0)))
                {
                    // Orders the files largest first. Files of 12 MB and 40 MB come out as 40 then
                    // 12, and totalSize ends at 41943040 + 12582912 = 54525952 bytes.
                    foreach (System.IO.FileInfo e in System.Linq.Enumerable.OrderByDescending(System.Linq.Enumerable.DefaultIfEmpty(System.Linq.Enumerable.Distinct(files)), (System.IO.FileInfo f) => f.Length))
                    {
                        try
                        {
                            EY.aI item = new EY.aI();
                            item.Title = e.Name;
                            // hh is a 12-hour clock and tt adds the culture's AM/PM designator, so
                            // a creation time of 14:05:09 shows as 02:05:09 PM in an English
                            // culture.
                            item.DateTime = e.CreationTime.ToString("dd-MM-yyyy hh:mm:ss tt");
                            item.Action = vqdk.IqdW.LoadString("IDS_OCC_MANUAL_FIX");
                            // Every found file starts ticked, so btnCleanNow_Click deletes all of
                            // them unless the user unticks some.
                            item.IsChecked = true;
                            item.FullPath = e.FullName;
                            item.FullFilePath = System.IO.Path.Combine(e.DirectoryName, e.Name);
                            item.ApproxSize = mT7.fTp.ATr(e.Length);
                            item.SetSize(e.Length);
                            totalSize = totalSize + e.Length;
                            // Each entry is added through its own action. item is declared inside
                            // the loop, so each action captures its own entry and not the last
                            // one.
                            MainWindow.W6XH(new System.Action(() => LargeFiles.Add(item)));
                        }
                        catch (System.Exception ex)
                        {
                            // A file whose details cannot be read is logged and left out, and the
                            // loop goes on with the next file.
                            this.logger.wV9("loadSizeInComboBox | GetLargeFiles() | Inner | Exception - ", ex.Message);
                        }
                    }

                    // Binds the list to the collection and stores the shared count and total size.
                    // The call (true, false) then enables cleaning and the inputs together.
                    MainWindow.W6XH(new System.Action(() =>
                    {
                        this.lstLargeFiles.ItemsSource = LargeFiles;
                        cqVA.pqVB.BqtI = files.Count;
                        J6xt.v6xD.ScanStatus.LargeFilesSize = totalSize;
                        this.EnableDisableControls(true, false);
                    }));
                }
                else
                {
                    // With no files the count is zeroed and ShowEmptyResult binds the empty
                    // collection. EnableDisableScanStopButtons later reads this as the "no items
                    // found" case.
                    cqVA.pqVB.BqtI = 0;
                    MainWindow.W6XH(new System.Action(this.ShowEmptyResult));
                }

                // These steps run in both branches, after the results have been handed on for the
                // list.
                MainWindow.h6CL.q67E.RefreshLargeFiles();
                this.UpdateFooter(true);
                this.StopLoadingAnimation();
            }
            catch (System.Exception ex2)
            {
                this.logger.wV9("loadSizeInComboBox | GetLargeFiles() | Exception - ", ex2.Message);
            }
        }
        /// <summary>
        /// Rebuilds the footer through an action given to MainWindow.W6XH. With a false it only
        /// clears the text. With true it formats IDS_STR_FOOTER_LARGE_FILES with the size, the
        /// shortened path and the change word; the "&gt;" is removed from the size, so "&gt; 10 MB"
        /// becomes "10 MB". The text is cut at the first occurrence of the change word, which
        /// becomes a bold hyperlink that opens the scan options dialog through ChangePath_Click.
        /// </summary>
        public void UpdateFooter(bool a)
        {
            try
            {
                MainWindow.W6XH(new System.Action(UpdateFooterText));
                // The local function captures a, so the value the caller passed is still used when
                // the action runs.
                void UpdateFooterText()
                {
                    try
                    {
                        if ((a == false))
                        {
                            tbFooter.Text = "";
                            return;
                        }
                        string size = SizeTxtBox.SelectedItem.ToString().Replace(">", "").Trim();
                        string change = vqdk.IqdW.LoadString("IDS_STR_CHANGE");
                        string shortenPath = ShortenPath(this.PathTxtBox.Text);
                        string text = string.Format(vqdk.IqdW.LoadString("IDS_STR_FOOTER_LARGE_FILES"), size, shortenPath, change);
                        this.tbFooter.Inlines.Clear();
                        // If the formatted text lacks the change word, IndexOf gives -1 and
                        // Substring throws. The inner catch logs it, and the footer stays cleared
                        // by the line above.
                        int num2 = text.IndexOf(change);
                        tbFooter.Inlines.Add(new System.Windows.Documents.Run
                        {
                            Text = text.Substring(0, num2)
                        });
                        System.Windows.Documents.Hyperlink hyperlink = new System.Windows.Documents.Hyperlink(new System.Windows.Documents.Run(change))
                        {
                            Foreground = (System.Windows.Media.Brush)(System.Windows.Media.SolidColorBrush)new System.Windows.Media.BrushConverter().ConvertFrom("#4DA3FF"),
                            Cursor = System.Windows.Input.Cursors.Hand,
                            FontWeight = System.Windows.FontWeights.Bold
                        };
                        hyperlink.Click += new System.Windows.RoutedEventHandler(ChangePath_Click);
                        tbFooter.Inlines.Add(hyperlink);
                        string remainingText = text.Substring(num2 + change.Length);
                        // A tail of exactly "]" stays on the same line as the link. Any other
                        // tail, an empty one included, goes to a new line after the LineBreak.
                        if (remainingText != "]")
                        {
                            tbFooter.Inlines.Add(new System.Windows.Documents.LineBreak());
                        }
                        tbFooter.Inlines.Add(new System.Windows.Documents.Run
                        {
                            Text = remainingText
                        });
                    }
                    catch (System.Exception ex)
                    {
                        logger.wV9("UCLargeFiles | GetDownloadList() | Exception - ", ex.Message);
                    }
                }
            }
            catch (System.Exception ex2)
            {
                this.logger.wV9("UCLargeFiles | GetDownloadList() | Exception - ", ex2.Message);
            }
        }
        /// <summary>
        /// Shortens a path longer than 30 characters to three parts: the text up to the first
        /// backslash found from index 3, then "....", then the last 7 characters. Example:
        /// "C:\Data\Archive\Backups\Monthly\big.iso" has 39 characters, and its backslash at index
        /// 7 gives "C:\Data\....big.iso". Null, empty and paths of 30 or fewer characters come back
        /// unchanged.
        /// </summary>
        public static string ShortenPath(string a)
        {
            string result;
            if (string.IsNullOrEmpty(a) || a.Length <= 30)
            {
                result = a;
            }
            else
            {
                int num = a.IndexOf('\\', 3);
                if (num == -1)
                {
                    // With no backslash from index 3 on, the first 11 characters are kept.
                    num = 10;
                }
                string arg = a.Substring(0, num + 1);
                string text = a.Substring(a.Length - 7);
                result = arg + "...." + text;
            }
            return result;
        }
        private void ChangeSize_Click(object a, System.Windows.RoutedEventArgs c)
        {
            try
            {
                // Focus comes first, then the drop-down opens, so the combo is ready for keyboard
                // selection.
                SizeTxtBox.Focus();
                SizeTxtBox.IsDropDownOpen = true;
            }
            catch (System.Exception d)
            {
                this.logger.wV9("UCLargeFiles | ChangeSize_Click() | Exception - ", d.Message);
            }
        }
        private void ChangePath_Click(object a, System.Windows.RoutedEventArgs c)
        {
            try
            {
                // Runs when the footer hyperlink is clicked.
                ShowDialogAndRescan();
            }
            catch (System.Exception d)
            {
                logger.wV9("UCLargeFiles | ChangePath_Click() | Exception - ", d.Message);
            }
        }
        /// <summary>
        /// Only sets the shared Iqts flag. The worker is not cancelled here, and
        /// IsLargeFilesScanning stays set until the worker completes.
        /// </summary>
        public void StopScan()
        {
            cqVA.pqVB.Iqts = true;
        }
        /// <summary>
        /// a sets the enabled state of both clean buttons. The scan button, path box, browse button
        /// and size combo follow a only when c is true; with c false they are enabled regardless.
        /// In this file, (false, true) while scanning disables everything, and (true, false) after
        /// results enables everything. (false, false) after an empty result leaves cleaning off but
        /// the inputs on.
        /// </summary>
        public void EnableDisableControls(bool a, bool c)
        {
            try
            {
                btnCleanNow.IsEnabled = a;
                MainWindow.h6CL.q67E.btnCleanNowUpperLarge.IsEnabled = a;
                if ((c == false))
                {
                    a = true;
                }
                this.ScanBtn.IsEnabled = a;
                this.PathTxtBox.IsEnabled = a;
                this.BrowseBtn.IsEnabled = a;
                this.SizeTxtBox.IsEnabled = a;
            }
            catch (System.Exception ex)
            {
                this.logger.wV9("EnableDisableControls | GetLargeFiles() | Exception - ", ex.Message);
            }
        }
        /// <summary>
        /// Hands StartStopWaittab_General_Stop to MainWindow.W6XH, which hides the loading
        /// indicator.
        /// </summary>
        private void StopLoadingAnimation()
        {
            MainWindow.W6XH(new System.Action(StartStopWaittab_General_Stop));
        }
        /// <summary>
        /// Reapplies the language layout and then requests a scan. Like any other start, the
        /// request is ignored while a scan is running.
        /// </summary>
        public void StartScan(object a, System.Windows.RoutedEventArgs c)
        {
            try
            {
                this.MultilingualChanges();
                this.ScanBtn_Click(null, null);
            }
            catch (System.Exception d)
            {
                logger.wV9("bgScan_RunWorkerCompleted() | Exception - ", d.Message);
            }
        }
        /// <summary>
        /// Ticks or unticks every listed entry. It sets the value on a copied list of the entries,
        /// then calls Items.Refresh so the rows are redrawn with the new values.
        /// </summary>
        private void SelectAll(bool a)
        {
            try
            {
                System.Collections.Generic.List<EY.aI> b = System.Linq.Enumerable.ToList(LargeFiles);
                b.ForEach(delegate (EY.aI s)
                {
                    s.IsChecked = a;
                });
                lstLargeFiles.Items.Refresh();
            }
            catch (System.Exception ex)
            {
                logger.wV9("UCLargeFiles| Select() | Exception - ", ex.Message);
            }
        }
        /// <summary>
        /// Deletes the listed files whose checkbox is ticked. Files already gone are skipped, and
        /// they add neither to the count nor to the size; both leave the list.
        /// </summary>
        public void btnCleanNow_Click(object a, System.Windows.RoutedEventArgs c)
        {
            try
            {
                // The cleaned totals are reset first, so a run that deletes nothing reports zero
                // rather than the totals of an earlier run.
                J6xt.v6xD.ScanStatus.CleanedSize = 0L;
                J6xt.v6xD.ScanStatus.CleanedCount = 0L;
                // When D6XU returns false nothing is deleted, and G6Bo receives the number of
                // listed rows instead.
                if (MainWindow.D6XU())
                {
                    if (System.Linq.Enumerable.Any(LargeFiles, (EY.aI m) => m.IsChecked))
                    {
                        // Deletion starts only after M6GB returns true for the confirmation text.
                        if (MainWindow.h6CL.M6GB(MainWindow.h6CL, vqdk.IqdW.LoadString("IDS_MSG_SURE_TO_CLEAN_RB")))
                        {
                            // ToList takes a snapshot of the ticked entries. Removing from
                            // LargeFiles while enumerating a Where over it would throw
                            // InvalidOperationException.
                            foreach (EY.aI item in System.Linq.Enumerable.ToList(System.Linq.Enumerable.Where(LargeFiles, (EY.aI m) => m.IsChecked)))
                            {
                                string text = item.FullFilePath;
                                try
                                {
                                    if (System.IO.File.Exists(text))
                                    {
                                        System.IO.File.Delete(text);
                                        J6xt.v6xD.ScanStatus.CleanedCount = J6xt.v6xD.ScanStatus.CleanedCount + 1;
                                        // Example: deleting ticked files of 12 MB and 40 MB leaves
                                        // CleanedCount at 2 and CleanedSize at the sum of their
                                        // two GetSize() values.
                                        J6xt.v6xD.ScanStatus.CleanedSize = J6xt.v6xD.ScanStatus.CleanedSize + item.GetSize();
                                    }
                                    LargeFiles.Remove(item);
                                }
                                catch (System.Exception ex)
                                {
                                    // A file that is locked or denied is logged and stays listed,
                                    // and the rest are still deleted.
                                    logger.wV9("UCLargeFiles| btnCleanNow_Click() | Exception - ", ex.Message);
                                }
                            }

                            // The shared count is set to what is left in the list, which includes
                            // any entries whose deletion failed.
                            cqVA.pqVB.BqtI = LargeFiles.Count;
                            MainWindow.h6CL.q67E.ShowSuccessScreenAfterCleaning();
                        }
                    }
                    else
                    {
                        // Reached when nothing is ticked. No confirmation is asked and nothing is
                        // deleted.
                        MainWindow.h6CL.M6GB(ParentWindow, vqdk.IqdW.LoadString("STR_MSG_SelectItem"));
                    }
                }
                else
                {
                    MainWindow.h6CL.G6Bo(lstLargeFiles.Items.Count, "");
                }
            }
            catch (System.Exception ex)
            {
                logger.wV9("UCLargeFiles| btnCleanNow_Click() | Exception - ", ex.Message);
            }
        }
        private void lstLargeFiles_SelectionChanged(object a, System.Windows.Controls.SelectionChangedEventArgs c)
        { }
        /// <summary>
        /// Runs when the control loads. It reapplies the language layout and makes sure the shared
        /// collection exists, so the handlers that enumerate it find a collection even before the
        /// first scan ends.
        /// </summary>
        private void UserControl_Loaded_1(object a, System.Windows.RoutedEventArgs c)
        {
            try
            {
                this.MultilingualChanges();
                if (((LargeFiles) == null))
                {
                    LargeFiles = new System.Collections.ObjectModel.ObservableCollection<EY.aI>();
                }
            }
            catch (System.Exception ex)
            {
                logger.wV9("UCLargeFiles| UserControl_Loaded_1() | Exception - ", ex.Message);
            }
        }
        /// <summary>
        /// Lets the user pick a folder. The path box changes only when the dialog reports a
        /// non-empty SelectedPath. GetLargeFiles reads PathTxtBox, so the new path applies from the
        /// next scan on.
        /// </summary>
        private void BrowseBtn_Click(object a, System.Windows.RoutedEventArgs c)
        {
            try
            {
                System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
                System.Windows.Forms.DialogResult result = folderBrowserDialog1.ShowDialog();
                if (!string.IsNullOrEmpty(folderBrowserDialog1.SelectedPath))
                {
                    PathTxtBox.Text = folderBrowserDialog1.SelectedPath;
                }
            }
            catch (System.Exception ex)
            {
                logger.wV9("UCLargeFiles| BrowseBtn_Click() | Exception - ", ex.Message);
            }
        }
        /// <summary>
        /// Opens LargeFilesScanningDialog with the current path and size index, owned by the main
        /// window. Setting Topmost to true and then false raises the dialog to the front without
        /// keeping it above other windows. ShowDialog blocks until the dialog closes, so the j6XY
        /// call and the ClearEffectOverChild call bracket the time it is open. This method itself
        /// starts no scan.
        /// </summary>
        private void ShowDialogAndRescan()
        {
            try
            {
                DrariVo.Forms.LargeFilesScanningDialog optionsWindow = new DrariVo.Forms.LargeFilesScanningDialog(PathTxtBox.Text, SizeTxtBox.SelectedIndex);
                optionsWindow.Activate();
                optionsWindow.Owner = MainWindow.h6CL;
                optionsWindow.Topmost = true;
                optionsWindow.Topmost = false;
                MainWindow.h6CL.j6XY(MainWindow.h6CL);
                optionsWindow.ShowDialog();
                MainWindow.h6CL.ClearEffectOverChild(MainWindow.h6CL);
            }
            catch (System.Exception ex)
            {
                logger.wV9("UCLargeFiles| ShowDialogAndRescan() | Exception - ", ex.Message);
            }
        }
        /// <summary>
        /// Navigates back through T6AR: to "TbOneClickCare" when cqVA.pqVB.aqDU is true, otherwise
        /// to "TbSystemStatus".
        /// </summary>
        private void BtnBack_Click(object a, System.Windows.RoutedEventArgs c)
        {
            try
            {
                if (cqVA.pqVB.aqDU)
                {
                    MainWindow.h6CL.T6AR("TbOneClickCare", false, true);
                }
                else
                {
                    MainWindow.h6CL.T6AR("TbSystemStatus", false, true);
                }
            }
            catch (System.Exception ex)
            {
                logger.wV9("UCLargeFiles| BtnBack_Click() | Exception - ", ex.Message);
            }
        }
        /// <summary>
        /// Deletes the file of one row after confirmation. The clicked element's Tag must hold the
        /// same text as an entry's FullFilePath; First throws when no entry matches, and the catch
        /// logs it. If the file no longer exists, the list is left as it is. After a removal, the
        /// shared count, the main view and the tabs are refreshed, and ShowManualFixUpgradeDialog
        /// is shown for the large files module.
        /// </summary>
        private void TextBlock_MouseLeftButtonDown(object a, System.Windows.Input.MouseButtonEventArgs c)
        {
            try
            {
                if (MainWindow.h6CL.M6GB(MainWindow.h6CL, vqdk.IqdW.LoadString("IDS_MSG_SURE_TO_CLEAN_PERMANENT_ITEM")))
                {
                    string filePath = ((System.Windows.FrameworkElement)a).Tag.ToString();
                    if (System.IO.File.Exists(filePath))
                    {
                        System.IO.File.Delete(filePath);
                        LargeFiles.Remove(System.Linq.Enumerable.First(System.Linq.Enumerable.Where(LargeFiles, (EY.aI m) => m.FullFilePath == filePath)));
                        cqVA.pqVB.BqtI = LargeFiles.Count;
                        MainWindow.h6CL.q67E.RefreshLargeFiles();
                        MainWindow.h6CL.bEnableDisableTabs(true);
                        MainWindow.h6CL.ShowManualFixUpgradeDialog(MainWindow.eManualFixModule.LargeFiles);
                    }
                }
            }
            catch (System.Exception ex)
            {
                logger.wV9("UCLargeFiles| TextBlock_MouseLeftButtonDown() | Exception - ", ex.Message);
            }
        }
        public void btnStopScan_Click(object a, System.Windows.RoutedEventArgs c)
        {
            try
            {
                // Only forwards to StopScan, which raises the shared stop flag.
                StopScan();
            }
            catch (System.Exception ex)
            {
                logger.wV9("UCLargeFiles| btnStopScan_Click() | Exception - ", ex.Message);
            }
        }
        private void LstLargeFiles_MouseRightButtonUp(object a, System.Windows.Input.MouseButtonEventArgs c)
        {
            try
            {
                // Right-clicks on the list are passed unchanged to the main window's
                // dg_MouseRightButtonUp.
                MainWindow.h6CL.dg_MouseRightButtonUp(a, c);
            }
            catch (System.Exception d)
            {
                this.logger.wV9("UCLargeFiles| LstLargeFiles_MouseRightButtonUp() | Exception - ", d.Message);
            }
        }
        private void SizeTxtBox_SelectionChanged(object a, System.Windows.Controls.SelectionChangedEventArgs c)
        {
            try
            {
                // Rebuilds the footer with the newly chosen size at once. The list keeps the
                // results of the last scan until a new scan runs.
                UpdateFooter(true);
            }
            catch (System.Exception ex)
            {
                logger.wV9("UCLargeFiles| SizeTxtBox_SelectionChanged() | Exception - ", ex.Message);
            }
        }
        /// <summary>
        /// Sorts the list's default view by property e and flips the flag passed by reference. A
        /// true flag sorts ascending and becomes false; a false flag sorts descending and becomes
        /// true. Example: the first click on the size header sorts largest first, and the second
        /// sorts smallest first. Earlier sort descriptions are cleared, so only one column orders
        /// the list at a time.
        /// </summary>
        private void SortingListView(ref bool a, string e)
        {
            try
            {
                System.ComponentModel.ICollectionView defaultView = System.Windows.Data.CollectionViewSource.GetDefaultView(lstLargeFiles.Items);
                defaultView.SortDescriptions.Clear();
                if (a)
                {
                    defaultView.SortDescriptions.Add(new System.ComponentModel.SortDescription(e, System.ComponentModel.ListSortDirection.Ascending));
                    a = false;
                }
                else
                {
                    defaultView.SortDescriptions.Add(new System.ComponentModel.SortDescription(e, System.ComponentModel.ListSortDirection.Descending));
                    a = true;
                }

                defaultView.Refresh();
            }
            catch (System.Exception ex)
            {
                logger.wV9("UCOldDownloads | SortingListView() | Exception - ", ex.Message);
            }
        }
        private void TxtODName_PreviewMouseLeftButtonDown(object a, System.Windows.Input.MouseButtonEventArgs c)
        {
            try
            {
                // Sorts on FullPath rather than Title, so the order follows the whole path text
                // and not the file name alone.
                SortingListView(ref sortByNameAscending, "FullPath");
            }
            catch (System.Exception ex)
            {
                logger.wV9("Exception | TxtODName_PreviewMouseLeftButtonDown() |", ex.Message);
            }
        }
        private void TxtODDM_PreviewMouseLeftButtonDown(object a, System.Windows.Input.MouseButtonEventArgs c)
        {
            try
            {
                // Sorts on the DateTime value that GetLargeFiles set from the file's creation
                // time.
                SortingListView(ref sortByDateAscending, "DateTime");
            }
            catch (System.Exception ex)
            {
                logger.wV9("Exception | TxtODDM_PreviewMouseLeftButtonDown() |", ex.Message);
            }
        }
        private void TxtODSize_PreviewMouseLeftButtonDown(object a, System.Windows.Input.MouseButtonEventArgs c)
        {
            try
            {
                // This sorts on the byte count, not on the formatted ApproxSize text.
                SortingListView(ref sortBySizeAscending, "Size");
            }
            catch (System.Exception ex)
            {
                logger.wV9("Exception | TxtODSize_PreviewMouseLeftButtonDown() |", ex.Message);
            }
        }
        /// <summary>
        /// Runs through MainWindow.W6XH once the worker completes. It shows the finished button
        /// layout and hides the scanning header when q67E exists.
        /// </summary>
        private void OnScanCompleted()
        {
            EnableDisableScanStopButtons(true);
            if (MainWindow.h6CL.q67E != null)
            {
                MainWindow.h6CL.q67E.ShowScanningHeader(false, 1);
            }
        }
        private void StartStopWaittab_General()
        {
            try
            {
                // The "no items" text is hidden while the indicator shows;
                // EnableDisableScanStopButtons decides later whether it reappears.
                scanLoading.Visibility = System.Windows.Visibility.Visible;
                txtNoItemfound.Visibility = System.Windows.Visibility.Hidden;
            }
            catch (System.Exception ex)
            {
                logger.wV9("StartStopWaittab_General() | Exception - ", ex.Message);
            }
        }
        private void ShowEmptyResult()
        {
            // Binds the empty collection, then calls EnableDisableControls(false, false), so
            // cleaning stays off while the inputs are usable for a new scan.
            lstLargeFiles.ItemsSource = LargeFiles;
            EnableDisableControls(false, false);
        }
        private void StartStopWaittab_General_Stop()
        {
            try
            {
                // Only the indicator is hidden; the "no items" text is left to
                // EnableDisableScanStopButtons.
                scanLoading.Visibility = System.Windows.Visibility.Hidden;
            }
            catch (System.Exception a) { logger.wV9("StartStopWaittab_General_Stop() | Exception - ", a.Message); }
        }
    }
}
