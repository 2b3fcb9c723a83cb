/*
 * Scans one chosen drive on a BackgroundWorker and shows the result as an overview table by file
 * type beside a list of files, with used and free bars for the drive. The two tables are cached
 * per drive in the static lists DiskAnalyzer.addGridTner and DiskAnalyzer.addGridViewTuunnel,
 * keyed by the drive token parsed from PathComboBox. Populateoverview and populateOverviewLowerDT
 * reuse a cached table when one exists and build and store one otherwise. A new scan or a file
 * deletion therefore first drops the drive's entries through DelAlreadyExistsDriverinRescan, so
 * the rebuild reflects the new state. DiskAnalyzer.SizeInByte, DiskAnalyzer.IsStopScan and the
 * static selectedDrive are shared between the worker, the event handlers and the host window. Work
 * begun on the worker thread reaches the controls through actions passed to i6kl.MainWindow.W6XH.
 */
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using DrariVo;
using static DrariVo.DiskAnalyzer;

namespace DiskAnalysis
{
    public partial class UCDiskAnalyzer : UserControl
    {
        /// <summary>
        /// DiskAnalyzer class: for disk analyzer
        /// </summary>
        DiskAnalyzer objDiskAnalyzer = new DiskAnalyzer();
        /// <summary>
        /// Public and replaced by Populateoverview with the cached overview table itself when
        /// DiskAnalyzer.selectedUnit is set, so this field and the cache entry then refer to the
        /// same DataTable.
        /// </summary>
        public DataTable dtOverview = new DataTable();
        /// <summary>
        /// Static, so every instance of the control shares it. Both the scan worker and the drive
        /// combo's handler write the parsed drive token here, and the last writer wins.
        /// </summary>
        public static string selectedDrive = string.Empty;

        /// <summary>
        /// The scan state the screen keeps; the back button's flag is the program's own
        /// (cqVA.pqVB.aqDU, which the other screens' back buttons read).
        /// </summary>
        static class StartupVariables
        {
            /// <summary>
            /// Set to true when a scan starts and back to false in the completion handler.
            /// </summary>
            public static bool IsScanRunning;
            /// <summary>
            /// Copied from DiskAnalyzer.SizeInByte at the end of the worker and reported to the
            /// host again by OnScanCompleted.
            /// </summary>
            public static long DAPSizeInBytes;
            public static bool reviewSmart { get { return cqVA.pqVB.aqDU; } }
        }

        /// <summary>
        /// The host's part of a finished scan: the window reads the state from T6j9, set just
        /// before, and the tab's size text leaves its busy state.
        /// </summary>
        private void OnScanCompleted()
        {
            // The second argument is false, so the size text is shown as final whatever value
            // DoWork left in DAPSizeInBytes, including zero.
            i6kl.MainWindow.h6CL.UpdateScanSize(StartupVariables.DAPSizeInBytes, false);
        }

        #region Variables Defination
        /// <summary>
        /// One worker per control, reused for every scan. ScanBtn_Click re-wires its handlers each
        /// time and only starts it when it is idle.
        /// </summary>
        BackgroundWorker bgDapScan = new BackgroundWorker();
        /// <summary>
        /// Seven brushes parsed from hex colour strings. GetBrush is static because a field
        /// initializer cannot call an instance method. A malformed string would throw while the
        /// control is being constructed.
        /// </summary>
        Brush[] clrCodes = new Brush[7]
            {
                GetBrush("#9BE2F0"),
                GetBrush("#FFAFCB"),
                GetBrush("#F6BE61"),
                GetBrush("#FFF69C"),
                GetBrush("#F86865"),
                GetBrush("#9BE2AD"),
                GetBrush("#62ACFF")
            };
        #endregion

        #region Contructor
        /// <summary>
        /// Constructor of Class
        /// </summary>
        public UCDiskAnalyzer()//Constructor
        {
            // Must run first: the named controls used by every call below are only assigned by
            // InitializeComponent.
            InitializeComponent();

            objDiskAnalyzer.CompareModeTime();

            // The combo is filled before the scan starts, because the worker started by
            // ScanBtn_Click reads PathComboBox.SelectedItem to find the drive.
            loadDrivesList();
            loadStrings();
            // Runs after loadStrings so the font sizes and margins apply to controls that already
            // hold their localized text.
            changeLocalization();
            // Starts a scan as soon as the control is built. sender and e are null, and
            // ScanBtn_Click reads neither.
            ScanBtn_Click(null, null);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Method: To set the strings with respect to selected language
        /// </summary>
        public void loadStrings()
        {
            // Each label is filled in turn. An exception stops the sequence and is logged, so
            // every label after the failing one keeps its XAML text.
            try
            {
                lblDAPTitle.Text = vqdk.IqdW.LoadString("IDS_DAP_TITLE");
                lblDAPTitleDesc.Text = vqdk.IqdW.LoadString("IDS_DAP_TITLE_DESC");
                lblSelectDrive.Content = vqdk.IqdW.LoadString("IDS_DAP_SELECT_DRIVE");
                txtType.Text = vqdk.IqdW.LoadString("IDS_GRID_HEADER_TYPE");
                txtSize.Text = vqdk.IqdW.LoadString("IDS_UNINSTALL_COL_SIZE");
                txtCount.Text = vqdk.IqdW.LoadString("IDS_DAP_COUNT");
                txtCompany1.Text = vqdk.IqdW.LoadString("IDS_DAP_PERCENT");
                // The file-name header is two looked-up strings joined with no separator between
                // them.
                txtStartupItem.Text = vqdk.IqdW.LoadString("IDS_APPMANAGER_LARGEFILE_FILENAME") + vqdk.IqdW.LoadString("IDS_DAP_FILENAME_INFO");
                txtArea.Text = vqdk.IqdW.LoadString("IDS_DAP_TOP_SIZE");
               
                txtCompany.Text = vqdk.IqdW.LoadString("IDS_DAP_PERCENT");
                tbRecoverspace.Text = vqdk.IqdW.LoadString("IDS_DAP_NOTE");
                txtStopScan.Text = vqdk.IqdW.LoadString("IDS_MSG_Cancel_Scan");
                txtStopScanHeader.Text =vqdk.IqdW.LoadString("IDS_MSG_Cancel_Scan");
                CleanNowText.Text = vqdk.IqdW.LoadString("IDS_MSG_Clean_Now");

                txtAction.Text = vqdk.IqdW.LoadString("IDS_STR_RECOMMNDED_ACTION");
                BackText.Text = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_BACK_BUTTON");
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UcDiskAnalyzer|loadStrings()|Exception: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Method to change the column width, font size and alignment of controls depend upon selected language
        /// </summary>
        public void changeLocalization()
        {
            try
            {
                // When no language object is returned, every size and margin stays as defined in
                // the XAML.
                bool IsSpecificLanguageSelected = gqNH.AqN5.rqZp() != null;
                if (IsSpecificLanguageSelected)
                {
                    // The code is lower-cased before comparison, so "EN" and "en" both count as
                    // English and skip the switch.
                    bool langNotEnglish = (gqNH.AqN5.rqZp().YqNf().ToLower() != "en");
                    if (langNotEnglish)
                    {
                        string lang = "";
                        lang = (gqNH.AqN5.rqZp().YqNf().ToLower());
                        // Each case overrides only the properties it names, and any code without a
                        // case keeps the XAML values. Chained assignments set every listed control
                        // to the final value, for example 14 for all five button texts under "ru".
                        switch (lang)
                        {
                            // Besides the font sizes, the ellipse panel is moved to 40 from the
                            // left and 20 up, and txtArea is pulled 30 left.
                            case "ru":
                                {
                                    txtStopScan.FontSize = txtStopScanHeader.FontSize = RefreshNowTextHeader.FontSize
                                    = RefreshNowText.FontSize = CleanNowText.FontSize = 14;

                                    txtStartupItem.FontSize = txtArea.FontSize = txtCompany.FontSize
                                    = txtAction.FontSize = 10;

                                    stkPnlEllipse.Margin = new Thickness(40, -20, 0, 0);
                                    txtArea.Margin = new Thickness(-30, 0, 0, 0);

                                    lblDAPTitleDesc.FontSize = 14;
                                    break;
                                }
                            case "fi":
                                {
                                    txtStopScan.FontSize = txtStopScanHeader.FontSize = RefreshNowTextHeader.FontSize
                                    = RefreshNowText.FontSize = CleanNowText.FontSize = 16;

                                    txtStartupItem.FontSize = txtArea.FontSize = txtCompany.FontSize
                                    = txtAction.FontSize = 9;

                                    stkPnlEllipse.Margin = new Thickness(44, -20, 0, 0);
                                    txtArea.Margin = new Thickness(-30, 0, 0, 0);
                                    break;
                                }
                            case "sv":
                                {
                                    txtStopScan.FontSize = txtStopScanHeader.FontSize = RefreshNowTextHeader.FontSize
                                    = RefreshNowText.FontSize = CleanNowText.FontSize = 16;

                                    txtStartupItem.FontSize = txtArea.FontSize = txtCompany.FontSize
                                    = txtAction.FontSize = 10;

                                    stkPnlEllipse.Margin = new Thickness(44, -20, 0, 0);
                                    txtArea.Margin = new Thickness(-30, 0, 0, 0);
                                    break;
                                }
                            case "es":
                                {
                                    txtStopScan.FontSize = txtStopScanHeader.FontSize = RefreshNowTextHeader.FontSize
                                    = RefreshNowText.FontSize = CleanNowText.FontSize = 16;

                                    txtStartupItem.FontSize = 9;

                                    txtArea.FontSize = txtCompany.FontSize = txtAction.FontSize = 10;

                                    stkPnlEllipse.Margin = new Thickness(29, -20, 0, 0);
                                    txtArea.Margin = new Thickness(-7, 0, 0, 0);
                                    break;
                                }
                            // Unlike most cases, "ptbr" leaves txtArea's margin unchanged.
                            case "ptbr":
                                {
                                    stkPnlEllipse.Margin = new Thickness(24, -20, 0, 0);
                                    txtStopScan.FontSize = txtStopScanHeader.FontSize = RefreshNowTextHeader.FontSize
                                    = RefreshNowText.FontSize = CleanNowText.FontSize = 14;

                                    txtStartupItem.FontSize = txtArea.FontSize = txtCompany.FontSize
                                    = txtAction.FontSize = 10;
                                    break;
                                }
                            // "no" leaves the button text sizes at their XAML values and changes
                            // only the header texts and the two margins.
                            case "no":
                                {
                                    stkPnlEllipse.Margin = new Thickness(49, -20, 0, 0);
                                    txtStartupItem.FontSize = txtArea.FontSize = txtCompany.FontSize
                                    = txtAction.FontSize = 11;
                                    txtArea.Margin = new Thickness(-39, 0, 0, 0);
                                    break;
                                }
                            // Japanese only moves the ellipse panel. Every font size stays as
                            // defined in the XAML.
                            case "ja":
                                {
                                    stkPnlEllipse.Margin = new Thickness(58, -20, 0, 0);
                                    break;
                                }
                            // RefreshNowText is assigned twice. The later chained assignment wins,
                            // so it ends at 12 along with the header and Clean Now texts.
                            case "it":
                                {
                                    RefreshNowText.FontSize = 14;
                                    txtStopScan.FontSize = txtStopScanHeader.FontSize = 16;
                                    RefreshNowTextHeader.FontSize = RefreshNowText.FontSize = CleanNowText.FontSize = 12;
                                    txtStartupItem.FontSize = txtArea.FontSize = txtCompany.FontSize = txtAction.FontSize = 10;
                                    txtArea.Margin = new Thickness(-32, 0, 0, 0);
                                    break;
                                }
                            // As with "it", RefreshNowText's first value of 14 is overwritten: the
                            // chained line sets it and the other button texts to 18.
                            case "de":
                                {
                                    RefreshNowText.FontSize = 14;
                                    txtStopScan.FontSize = txtStopScanHeader.FontSize = RefreshNowTextHeader.FontSize = RefreshNowText.FontSize = CleanNowText.FontSize = 18;
                                    txtStartupItem.FontSize = txtArea.FontSize = txtCompany.FontSize = txtAction.FontSize = 11;
                                    txtArea.Margin = new Thickness(-32, 0, 0, 0);
                                    stkPnlEllipse.Margin = new Thickness(34, -20, 0, 0);
                                    break;
                                }
                            // French and Dutch also widen the file-name, size and size-image
                            // columns to 340, 160 and 85. The three margins shift the size image
                            // and the percent and action headers left to match.
                            case "fr":
                                {
                                    clmFileName.Width = new GridLength(340);
                                    clmSize.Width = new GridLength(160);
                                    clmSizeImg.Width = new GridLength(85);

                                    RefreshNowText.FontSize = RefreshNowTextHeader.FontSize = CleanNowText.FontSize = 12;
                                    txtStartupItem.FontSize = txtArea.FontSize = txtCompany.FontSize = txtAction.FontSize = 10;

                                    imgFilesbySize.Margin = new Thickness(-37, 2, 0, 0);
                                    txtCompany.Margin = new Thickness(-82, 0, 0, 0);
                                    txtAction.Margin = new Thickness(-52, 0, 0, 0);
                                    stkPnlEllipse.Margin = new Thickness(42, -20, 0, 0);
                                    txtStopScan.FontSize = txtStopScanHeader.FontSize = BackText.FontSize = 12;
                                    break;
                                }
                            case "nl":
                                {
                                    clmFileName.Width = new GridLength(340);
                                    clmSize.Width = new GridLength(160);
                                    clmSizeImg.Width = new GridLength(85);

                                    RefreshNowText.FontSize = 16;
                                    CleanNowText.FontSize = 16;

                                    txtStartupItem.FontSize = txtArea.FontSize = txtCompany.FontSize = txtAction.FontSize = 10;

                                    imgFilesbySize.Margin = new Thickness(-40, 2, 0, 0);
                                    txtCompany.Margin = new Thickness(-82, 0, 0, 0);
                                    txtAction.Margin = new Thickness(-52, 0, 0, 0);
                                    stkPnlEllipse.Margin = new Thickness(48, -20, 0, 0);
                                    break;
                                }
                            // Danish narrows the size columns to 135 and 65 instead of widening
                            // them, and shrinks only the back button's text.
                            case "da":
                                {
                                    clmSize.Width = new GridLength(135);
                                    clmSizeImg.Width = new GridLength(65);
                                    txtAction.Margin = new Thickness(-5, 0, 0, 0);
                                    BackText.FontSize = 12;
                                    txtArea.Margin = new Thickness(-15, 0, 0, 0);
                                    imgFilesbySize.Margin = new Thickness(-17, 2, 0, 0);
                                    txtCompany.Margin = new Thickness(-30, 0, 0, 0);
                                    stkPnlEllipse.Margin = new Thickness(44, -21, 0, 0);
                                    break;
                                }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Method: To start disk analyzer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScanBtn_Click(object sender, RoutedEventArgs e)
        {
            // Any exception is logged. Whatever UI and state changes ran before it are kept.
            try
            {
                // The scan state is reset before the worker starts: the size goes to zero and the
                // stop flag is cleared, so a stop requested during an earlier scan does not carry
                // over.
                StartupVariables.IsScanRunning = true;
                StartupVariables.DAPSizeInBytes = 0;
                DiskAnalyzer.IsStopScan = false;
                // resetPicChart false with IsReScan true switches to the scanning view. That view
                // has the animated image and the stop buttons, and the drive combo is disabled so
                // the drive cannot change mid-scan.
                FillPieChart(false, true);

                // The host window is told that a scan is in progress. The completion handler later
                // replaces this with DAPScanCompleted.
                i6kl.MainWindow.T6j9 = i6kl.MainWindow.APCAction.DAPScan;
                // Reports zero bytes with the flag set to true while the scan runs. DoWork and
                // OnScanCompleted report the final size with false.
                i6kl.MainWindow.h6CL.UpdateScanSize(StartupVariables.DAPSizeInBytes, true);

                // Removing before adding keeps exactly one subscription to each event. This method
                // runs for every scan on the same worker, so adding alone would run DoWork and the
                // completion handler once more per earlier call.
                bgDapScan.DoWork -= new DoWorkEventHandler(BgDapScan_DoWork);
                bgDapScan.DoWork += new DoWorkEventHandler(BgDapScan_DoWork);
                bgDapScan.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(BgDapScan_RunWorkerCompleted);
                bgDapScan.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BgDapScan_RunWorkerCompleted);
                // If a scan is already running, no second one is queued. The view has still been
                // switched to scanning above, and the running scan's completion restores it.
                if (!bgDapScan.IsBusy)
                {
                    bgDapScan.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UcDiskAnalyzer|ScanBtn_Click()|Exception: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Method: Call back handler event for disk analyzer start operation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BgDapScan_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // T6j9 is set before OnScanCompleted runs, because the host reads it there.
                i6kl.MainWindow.T6j9 = i6kl.MainWindow.APCAction.DAPScanCompleted;
                // Once a drive has results, the button offers a rescan.
                UpdateButoonText(vqdk.IqdW.LoadString("IDS_BTN_RescanNow"));

                // Shows the result table and pie chart and hides the scanning view. The worker has
                // already bound the tables.
                FillPieChart(true, false);
                StartupVariables.IsScanRunning = false;
                // Cleared again so a stop confirmed near the end of this scan does not affect the
                // next one.
                DiskAnalyzer.IsStopScan = false;
                
                OnScanCompleted();
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UcDiskAnalyzer|bgDapScan_RunWorkerCompleted()|Exception: " + ex.StackTrace);
            }
        }
        /// <summary>
        /// Method: To update button text to Rescan or Scan
        /// </summary>
        /// <param name="content">content</param>
        public void UpdateButoonText(string content)
        {
            try
            {               
                // Both the body button and the header button show the same text.
                RefreshNowText.Text =RefreshNowTextHeader.Text = content;
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UcDiskAnalyzer|UpdateButoonText()|Exception: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Method: start the scan and get driver details and then add driver to the list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BgDapScan_DoWork(object sender, DoWorkEventArgs e)
        {
            // Exceptions are logged and swallowed, so the completion handler still runs and shows
            // whatever tables were bound.
            try
            {
                string strSelectedDrive = string.Empty;
                // The combo is read inside the action passed to W6XH. strSelectedDrive is used
                // right after the call, so the action must have run by the time W6XH returns.
                i6kl.MainWindow.W6XH(new Action(() =>
                {
                    bool iSJapaneseLang = gqNH.AqN5.rqZp().YqNf().ToLower() == "ja";
                    if (iSJapaneseLang)
                    {
                        // Japanese combo entries put a full-width parenthesis straight after the
                        // drive; where no Japanese file is loaded they hold the English text, where a
                        // space follows the drive, so either ends it.
                        strSelectedDrive = PathComboBox.SelectedItem.ToString().Split('（', ' ')[0].Trim();
                    }
                    else
                    {
                        strSelectedDrive = PathComboBox.SelectedItem.ToString().Split(' ')[0].Trim();
                    }
                }));
                // Any "[" is stripped so the token matches the drive keys and DriveInfo.Name, for
                // example "[C:\" becomes "C:\".
                selectedDrive = strSelectedDrive.Replace("[", "").Trim();
                // The cached tables for this drive are dropped first, so both populate calls below
                // rebuild them from the new scan instead of showing the old ones.
                DelAlreadyExistsDriverinRescan(selectedDrive);
                // The scan itself runs here on the worker thread. info.size is passed on to
                // Populateoverview for when it has to build the overview table.
                DrivePathCounter info = objDiskAnalyzer.RetriveFolderSize(selectedDrive);
                #region Save Result
                // The scan result is handed to objDiskAnalyzer together with info.name.
                objDiskAnalyzer.GetCachedObjecTDriveWise(info.name, info);
                #endregion
                
                i6kl.MainWindow.W6XH(new Action(() =>
                {
                    // The overview table is bound first, then the file list.
                    // populateOverviewLowerDT can recompute DiskAnalyzer.SizeInByte, which the
                    // lines after it read.
                    Populateoverview(selectedDrive, info.size);
                    populateOverviewLowerDT(selectedDrive);
                    FillPieChart();
                    // Despite the variable's name, this is the formatted DiskAnalyzer.SizeInByte,
                    // the total used for the pie chart label.
                    string freeSpace = objDiskAnalyzer.FormatBytes(DiskAnalyzer.SizeInByte, null);
                    lblPieUsedSize.Content = freeSpace;
                }));

                // Read after the UI action, so it holds any total recomputed by
                // populateOverviewLowerDT.
                StartupVariables.DAPSizeInBytes = DiskAnalyzer.SizeInByte;

                // A total of zero is reported with the busy flag still true, and any other total
                // is reported as final. OnScanCompleted reports the stored value with false in
                // either case.
                if (DiskAnalyzer.SizeInByte == 0)
                {
                    i6kl.MainWindow.h6CL.UpdateScanSize(StartupVariables.DAPSizeInBytes, true);
                }
                else
                {
                    i6kl.MainWindow.h6CL.UpdateScanSize(DiskAnalyzer.SizeInByte, false);
                }
                
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UcDiskAnalyzer|bgDapScan_DoWork()|Exception: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Method to delete alreay existed driver(in case of rescan)
        /// </summary>
        /// <param name="driver">driver</param>
        private void DelAlreadyExistsDriverinRescan(string driver)
        {
            // Only the first matching entry in each cache list is removed. The comparison uses the
            // text of DateFolder before its first space, so "D:\" matches a key of "D:\" but not
            // one of "D:\x".
            try
            {
                // Each list is checked for null and emptiness before LINQ runs over it.
                if (DiskAnalyzer.addGridTner != null && DiskAnalyzer.addGridTner.Count > 0)
                {
                    var driverInfo = DiskAnalyzer.addGridTner.Where(x => x.DateFolder.Split(' ')[0].Trim() == driver).ToList();
                    if (driverInfo != null && driverInfo.Count > 0)
                        DiskAnalyzer.addGridTner.Remove(driverInfo.First());
                }
                // The second list holds the file-list tables and is keyed the same way as the
                // overview list.
                if (DiskAnalyzer.addGridViewTuunnel != null && DiskAnalyzer.addGridViewTuunnel.Count > 0)
                {
                    var driverInfo1 = DiskAnalyzer.addGridViewTuunnel.Where(x => x.DateFolder.Split(' ')[0].Trim() == driver).ToList();
                    if (driverInfo1 != null && driverInfo1.Count > 0)
                        DiskAnalyzer.addGridViewTuunnel.Remove(driverInfo1.First());
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UcDiskAnalyzer|DelAlreadyExistsDriverinRescan()|Exception: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Method to get total free space
        /// </summary>
        /// <param name="strSelectedDrive"></param>
        /// <returns></returns>
        private DriveInfo GetTotalFreeSpace(string strSelectedDrive)
        {
            // Returns the first ready drive whose Name equals the argument exactly, for example
            // "C:\", or null when none matches or enumeration throws.
            DriveInfo foundDrive = null;
            try
            {
                DriveInfo[] allDrives = DriveInfo.GetDrives();
                for (int i = 0; i < allDrives.Length; i++)
                {
                    DriveInfo di = allDrives[i];
                    // Drives that are not ready are skipped, since a result is only useful if its
                    // size properties can be read.
                    if (di.IsReady && di.Name == strSelectedDrive)
                    {
                        foundDrive = di;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UcDiskAnalyzer|GetTotalFreeSpace()|Exception: " + ex.StackTrace);
                foundDrive = null;
            }
            return foundDrive;
        }
        private DataTable loadDrivesList()
        {
            // If GetLogicalDriveList throws, the error is logged and the empty table created here
            // is returned.
            DataTable dtDrives = new DataTable();
            try
            {
                dtDrives = objDiskAnalyzer.GetLogicalDriveList();

                int rowCount = dtDrives.Rows.Count;
                // Every row adds one formatted string to the combo. Later code takes that string's
                // first token, drops "[", and compares it with DriveInfo.Name and the cache keys,
                // so the entry must begin with the drive name.
                for (int row = 0; row < dtDrives.Rows.Count; row++)
                {
                    DataRow dr = dtDrives.Rows[row];
                    PathComboBox.Items.Add(string.Format(vqdk.IqdW.LoadString("IDS_DAP_TOTAL_SPACE"), dr[0].ToString(), dr[1].ToString()));
                }
                setDefaultDriveSelection();
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UcDiskAnalyzer|loadDrivesList()|Exception: " + ex.StackTrace);
            }
            return dtDrives;
        }

        private void setDefaultDriveSelection()
        {
            try
            {
                DriveInfo[] allDrives = DriveInfo.GetDrives();
                // Takes the root of the system directory, for example "C:\" for
                // "C:\Windows\system32".
                DirectoryInfo dInfo = new DirectoryInfo(Environment.SystemDirectory);
                string systemDirectory = dInfo.Root.ToString();
                // Each combo entry is a plain string, as added by loadDrivesList.
                foreach (string s in PathComboBox.Items)
                {
                    if (systemDirectory.StartsWith(s))
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UcDiskAnalyzer|setDefaultDriveSelection()|Exception: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Method to fill the pie chart
        /// </summary>
        /// <param name="resetPicChart">bool value </param>
        private void FillPieChart(bool resetPicChart = true, bool IsReScan = false)
        {
            try
            {
                // The whole view switch runs inside the action passed to W6XH, since the worker's
                // callers can reach this method as well as UI handlers.
                i6kl.MainWindow.W6XH(new Action(() =>
                {
                    // True shows results: the scanning panel is hidden, the middle and table rows
                    // get 225 and 215, the Scan buttons return and the drive combo is re-enabled.
                    if (resetPicChart)
                    {
                        grdDAPScanning.Visibility = Visibility.Hidden;
                        rdMiddle.Height = new GridLength(225);
                        rdTable.Height = new GridLength(215);

                        grdResultTable.Visibility = Visibility.Visible;
                        bdPieChart.Visibility = Visibility.Visible;
                        btnStopScan.Visibility = Visibility.Hidden;
                        ScanBtn.Visibility = Visibility.Visible;
                        btnStopScanHeader.Visibility = Visibility.Hidden;
                        ScanBtnHeader.Visibility = Visibility.Visible;
                        lblDAPScannningFilesPath.Visibility = Visibility.Hidden;
                        PathComboBox.IsEnabled = true;
                    }
                    else
                    {
                        // Any view other than results greys out and disables Clean Now.
                        // DAPListView_Selected enables it again once a file is clicked.
                        btnCleanNow.IsEnabled = false;
                        CleanNowText.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#a3a3a3");
                        DeleteIcon.Source = new BitmapImage(new Uri(@"..\Resources\delete-icon.png", UriKind.Relative));

                        lblDAPScannningFilesPath.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#979797"); ;
                        grdDAPScanning.Visibility = Visibility.Visible;
                        // The scanning panel takes the whole middle row, 440, and the result row
                        // collapses to 0.
                        rdMiddle.Height = new GridLength(440);
                        rdTable.Height = new GridLength(0);

                        grdResultTable.Visibility = Visibility.Hidden;
                        bdPieChart.Visibility = Visibility.Hidden;
                        ScanBtnHeader.Visibility = Visibility.Hidden;
                        lblDAPScannningFilesPath.Visibility = Visibility.Visible;
                        // The animated source and the static source are both cleared, so neither
                        // the gif nor the logo from an earlier state remains before one of them is
                        // set below.
                        WpfAnimatedGif.ImageBehavior.SetAnimatedSource(imgDAPScanning, null);
                        imgDAPScanning.Source = null;

                        // A scan start shows the stop buttons and the animated gif. Without a scan
                        // it is the idle state, with Scan buttons and the static logo.
                        if (IsReScan)
                        {
                            lblDAPScannningStatus.Text = vqdk.IqdW.LoadString("IDS_DAP_SCANNING_IN_PROGRESS");
                            btnStopScan.Visibility = Visibility.Visible;
                            ScanBtn.Visibility = Visibility.Hidden;
                            PathComboBox.IsEnabled = false;

                            btnStopScanHeader.Visibility = Visibility.Visible;
                            Uri imageUri = new Uri("pack://application:,,,/Resources/Latest/disk_analyzer_logo.gif");
                            var imageSource = new BitmapImage(imageUri);
                            WpfAnimatedGif.ImageBehavior.SetAnimatedSource(imgDAPScanning, imageSource);
                        }
                        else
                        {
                            ScanBtnHeader.Visibility = Visibility.Visible;
                            btnStopScan.Visibility = Visibility.Hidden;
                            ScanBtn.Visibility = Visibility.Visible;
                            btnStopScanHeader.Visibility = Visibility.Hidden;

                            imgDAPScanning.Source = new BitmapImage(new Uri(@"..\Resources\Latest\dap-logo.png", UriKind.Relative));
                        }
                    }
                }));
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UcDiskAnalyzer|FillPieChart()|Exception: " + ex.StackTrace);
            }
        }
        
        private static Brush GetBrush(string hextColor)
        {
            // The text is parsed as a colour, for example "#9BE2F0", into a brush.
            BrushConverter bc = new BrushConverter();
            Brush clr = (Brush)bc.ConvertFromString(hextColor);
            return clr;
        }

        /// <summary>
        /// Neither property is filled by the constructor. getPercent fills
        /// decPercentRecommendAction.
        /// </summary>
        public string[] strRecommendAction { get; set; }
        public decimal[] decPercentRecommendAction { get; set; }
        /// <summary>
        /// Every read builds a fresh array of seven 0.0f values, so writes to the returned array do
        /// not persist between reads.
        /// </summary>
        float[] cType
        {
            get
            {
                ArrayList values = new ArrayList();
                values.Add(0.0f);
                values.Add(0.0f);
                values.Add(0.0f);
                values.Add(0.0f);
                values.Add(0.0f);
                values.Add(0.0f);
                values.Add(0.0f);
                float[] cTypeDouble = (float[])values.ToArray(typeof(float));
                return cTypeDouble;
            }
        }
        /// <summary>
        /// Like cType, every read returns a new seven-element array, here of empty strings.
        /// </summary>
        string[] cActions
        {
            get
            {
                ArrayList values = new ArrayList();
                values.Add("");
                values.Add("");
                values.Add("");
                values.Add("");
                values.Add("");
                values.Add("");
                values.Add("");
                string[] cTypeDouble = (string[])values.ToArray(typeof(string));
                return cTypeDouble;
            }
        }

        /// <summary>
        /// Reads the percentages of the overview list
        /// </summary>
        void getPercent()
        {
            // Populateoverview binds a DataView, so that case yields its Table. A bound DataTable
            // is used directly, and anything else gives null and an empty result array.
            DataTable dataTable = DAPListViewPieChart.ItemsSource is DataView dataView ? dataView.Table : DAPListViewPieChart.ItemsSource as DataTable;
            // This local array hides the cType property inside this method.
            decimal[] cType = new decimal[dataTable != null ? dataTable.Rows.Count : 0];
            try
            {
                if (dataTable != null)
                {
                    for (int i = 0; i < dataTable.Rows.Count; i++)
                    {
                        DataRow dataRow = dataTable.Rows[i];
                        string percent = dataRow["Percent_OV"].ToString();
                        // A value such as "42.5 %" loses its trailing "%" and spaces and becomes
                        // 42.5. Conversion uses the current culture, and a failure ends in the
                        // empty catch with decPercentRecommendAction unchanged.
                        string percentStr = percent.TrimEnd('%').Trim();
                        cType[i] = Convert.ToDecimal(percentStr);
                    }
                    // Assigned only after every row has converted, so the property never holds a
                    // partly filled array.
                    decPercentRecommendAction = cType;
                    cType = null;
                    dataTable = null;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Overwrite values of selected drive
        /// </summary>
        /// <param name="Infoname">string value</param>
        /// <param name="InfoSize">double value</param>
        public void Populateoverview(string Infoname, long InfoSize)
        {
            try
            {
                // Cache keys are compared exactly. The entry added below uses the same Infoname,
                // so later calls for that drive hit the cache.
                bool found = false;
                foreach (addGridTunnel item in DiskAnalyzer.addGridTner)
                {
                    if (item.DateFolder == Infoname)
                    {
                        DataTable gridView = item.GridView;

                        // With a display unit chosen, each Size_OV is rewritten from
                        // SizeInBytes_OV in that unit. The cached table is changed in place and
                        // keeps the new text.
                        bool IsReady = (DiskAnalyzer.selectedUnit != null);
                        if (IsReady)
                        {
                            dtOverview = item.GridView;
                            foreach (DataRow dr in dtOverview.Rows)
                            {
                                // The raw size is parsed from its text form to a long before
                                // formatting, so the column must hold an integer value.
                                long Infosize = Convert.ToInt64(dr["SizeInBytes_OV"].ToString());
                                dr["Size_OV"] = DiskAnalyzer.FormatSize(Infosize, DiskAnalyzer.selectedUnit);
                            }
                            DAPListViewPieChart.ItemsSource = dtOverview.DefaultView;
                        }
                        else
                        {
                            // Without a chosen unit, the cached table is shown with the sizes it
                            // already holds.
                            DAPListViewPieChart.ItemsSource = item.GridView.DefaultView;
                        }

                        gridView = null;
                        found = true;
                        break;
                    }
                }
                // Nothing is cached for this drive, so the table is built from InfoSize, shown,
                // and stored. Adding after the loop avoids changing the list while it is being
                // enumerated.
                if (!found)
                {
                    DataTable pcStockinGribdat = objDiskAnalyzer.GetFileExtensionswithSize(Infoname, InfoSize);
                    DAPListViewPieChart.ItemsSource = pcStockinGribdat.DefaultView;

                    addGridTunnel addGridTunnel = new addGridTunnel();
                    addGridTunnel.DateFolder = Infoname;
                    addGridTunnel.GridView = pcStockinGribdat;
                    DiskAnalyzer.addGridTner.Add(addGridTunnel);
                    addGridTunnel = null;
                    pcStockinGribdat = null;
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UcDiskAnalyzer|populateOverviewDT()|Exception: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Over write the Values
        /// </summary>
        /// <param name="Infoname">String drive value</param>
        public void populateOverviewLowerDT(string Infoname)
        {
            try
            {
                // Same cache-then-build pattern as Populateoverview, for the file list bound to
                // DAPListView.
                bool found = false;
                foreach (addGridViewTunnel item in DiskAnalyzer.addGridViewTuunnel)
                {
                    if (item.DateFolder == Infoname)
                    {
                        bool IsReady = (DiskAnalyzer.selectedUnit != null);
                        if (IsReady)
                        {
                            // This local dtOverview hides the field of the same name, so the field
                            // is not changed here.
                            var dtOverview = item.GridView;
                            foreach (DataRow dr in dtOverview.Rows)
                            {
                                // Each Size cell is reformatted in the chosen unit from the
                                // integer in SizeInBytes.
                                long Infosize = Convert.ToInt64(dr["SizeInBytes"].ToString());
                                dr["Size"] = DiskAnalyzer.FormatSize(Infosize, DiskAnalyzer.selectedUnit);
                            }
                            DAPListView.ItemsSource = dtOverview.DefaultView;
                            dtOverview = null;
                        }
                        else
                        {
                            // Without a display unit, the shared total is recomputed as the sum of
                            // every SizeInBytes. For rows of 1,000 and 2,500 bytes,
                            // DiskAnalyzer.SizeInByte becomes 3,500.
                            long SizeInByte = 0;
                            var dtOverview = item.GridView;

                            foreach (DataRow dr in dtOverview.Rows)
                            {
                                SizeInByte = SizeInByte + Convert.ToInt64(dr["SizeInBytes"].ToString());
                            }
                            DiskAnalyzer.SizeInByte = SizeInByte;
                            DAPListView.ItemsSource = item.GridView.DefaultView;
                            dtOverview = null;
                        }
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    // A cache miss builds the file list from objDiskAnalyzer.GetImageFiles for the
                    // drive and stores it under the same key.
                    DataTable pStockingdat = objDiskAnalyzer.GetImageFiles(Infoname);
                    DAPListView.ItemsSource = pStockingdat.DefaultView;

                    addGridViewTunnel addGridTunnel = new addGridViewTunnel();
                    addGridTunnel.DateFolder = Infoname;
                    addGridTunnel.GridView = pStockingdat;
                    DiskAnalyzer.addGridViewTuunnel.Add(addGridTunnel);
                    addGridTunnel = null;
                    pStockingdat = null;
                }

            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UcDiskAnalyzer|populateOverviewLowerDT()|Exception: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Method to delete driver details
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteDriverDetails(object sender, EventArgs e)
        {
            // Nothing happens without a selection.
            if (DAPListView.SelectedItems.Count <= 0)
                return;

            DataRowView row = (DataRowView)DAPListView.SelectedItem;
            if (row != null)
            {
                // The file is only touched after the user confirms in the dialog returned by M6GB.
                if (i6kl.MainWindow.h6CL.M6GB(i6kl.MainWindow.h6CL, vqdk.IqdW.LoadString("IDS_MESSAGE_SURE_TO_DELETE")))
                {
                    try
                    {
                        // Get the fileName and path
                        string fileName = row["Name"].ToString();
                        // The Name and Path columns of the selected row are joined with
                        // Path.Combine to get the file to delete.
                        string path = row["Path"].ToString();

                        // Make the comlete file path
                        string completePath = System.IO.Path.Combine(path, fileName);

                        // Delete the file
                        File.Delete(completePath);

                        // File deleted, Update the File Details 
                        DeleteFileInfoObjects(completePath);
                        // Runs only if the deletion and the refresh above completed without
                        // throwing.
                        i6kl.MainWindow.h6CL.ShowManualFixUpgradeDialog(i6kl.MainWindow.eManualFixModule.DAP);             
                    }
                    catch (System.IO.PathTooLongException ex)
                    {
                        // The specific catch must come before the general one, or C# rejects the
                        // later clause as unreachable. Both show the message to the user and log
                        // it.
                        i6kl.MainWindow.h6CL.M6GB(i6kl.MainWindow.h6CL, vqdk.IqdW.LoadString("IDS_PATH_TOO_LONG_EXCEPTION"), false);
                        bDP.yDo.YDJ("PathTooLongException | toolStripButton3_Click (Delete button) | FileViewerForm | " + ex.Message);
                    }
                    catch (Exception delete)
                    {
                        i6kl.MainWindow.h6CL.M6GB(i6kl.MainWindow.h6CL, delete.Message, false);
                        bDP.yDo.YDJ("Exception in function toolStripButton3_Click (Delete button) in FileViewerForm | " + delete.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Method to delete file details
        /// </summary>
        /// <param name="pathCompleteFile"></param>
        private void DeleteFileInfoObjects(string pathCompleteFile)
        {
            // The deleted file is removed from objDiskAnalyzer.fileInfoList, and the drive's
            // cached tables are dropped and rebuilt.
            try
            {
                // The loop stops right after the removal, so enumeration does not continue over
                // the changed list. Only the first entry with that FullName is removed.
                foreach (FileInfo fInfo in objDiskAnalyzer.fileInfoList)
                {
                    if (fInfo.FullName == pathCompleteFile)
                    {
                        objDiskAnalyzer.fileInfoList.Remove(fInfo);
                        break;
                    }
                }

                // The drive is parsed from the combo the same way as in SelectionChanged: split at
                // a space or full-width parenthesis, then "[" removed.
                string tmpPath = string.Empty;
                i6kl.MainWindow.W6XH(new Action(() =>
                {
                    // Like the scan worker, this drops the "[", and cuts the drive at a space or
                    // at a Japanese entry's full-width parenthesis.
                    tmpPath = PathComboBox.SelectedItem.ToString().Split(' ', '（')[0].Trim().Replace("[", "");
                }));

                // Dropping the cache entries first makes the recalculation below build fresh
                // tables without the deleted file.
                DelAlreadyExistsDriverinRescan(tmpPath);
                ReCalculateDataOnDelete(tmpPath);
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("Exception | deleteFileInfoObjects | FileViewerForm.cs | " + ex.Message);
            }
        }

        /// <summary>
        /// Method to recalculate and show the results of a drive
        /// </summary>
        /// <param name="tmpPath"></param>
        private void ReCalculateDataOnDelete(string tmpPath)
        {
            // Used after a deletion and when switching to a drive that already has cached results.
            // Only on a cache miss does the table get rebuilt.
            try
            {
                // DiskAnalyzer.SizeInByte is passed as the size, and Populateoverview only uses it
                // when it has to build the table.
                Populateoverview(tmpPath, DiskAnalyzer.SizeInByte);
                populateOverviewLowerDT(tmpPath);
                FillPieChart();
                // Read after populateOverviewLowerDT, which can update the total from the file
                // list.
                string freeSpace = objDiskAnalyzer.FormatBytes(DiskAnalyzer.SizeInByte, null);
                lblPieUsedSize.Content = freeSpace;
                // The host gets the final total with the busy flag off.
                i6kl.MainWindow.h6CL.UpdateScanSize(DiskAnalyzer.SizeInByte, false);
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UcDiskAnalyzer|CommonUpdateResults()|Exception: " + ex.StackTrace);
            }
        }

        private void BtnCleanNow_Click(object sender, RoutedEventArgs e)
        {
            // Clean Now and the list item's remove action both go through the same
            // confirm-and-delete path. e is passed as null because DeleteDriverDetails never reads
            // it.
            DeleteDriverDetails(sender, null);
        }

        private void BtnStopScan_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The worker is not cancelled through BackgroundWorker here. Only the shared stop
                // flag is set, and only after confirmation. ScanBtn_Click and the completion
                // handler reset it to false.
                if (i6kl.MainWindow.h6CL.M6GB(i6kl.MainWindow.h6CL, vqdk.IqdW.LoadString("IDS_DAP_STOP_SCAN")))
                {
                    DiskAnalyzer.IsStopScan = true;                    
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UcDiskAnalyzer|BtnStopScan_Click()|Exception: " + ex.StackTrace);
            }
        }

        private void PathComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Unlike the worker's parsing, this always splits at both a space and the
                // full-width parenthesis, whatever the language.
                string strSelectedDrive = PathComboBox.SelectedItem.ToString().Split(' ', '（')[0].Trim();
                // The drive token is the text before the first space or full-width parenthesis (a
                // Japanese entry's) with any "[" removed, and it must equal DriveInfo.Name exactly
                // for the drive to be found.
                selectedDrive = strSelectedDrive.Replace("[", "");
                // When no ready drive matches, foundDrive is null, the member access below throws,
                // and the catch logs it with the bars and labels left as before.
                DriveInfo foundDrive = GetTotalFreeSpace(selectedDrive);
                long freeSpaceInBit = foundDrive.TotalFreeSpace;
                long totalSpaceInBit = foundDrive.TotalSize;

                // Despite its name, this is total minus free, the used byte count, which feeds the
                // Used label and the used bar.
                long FreeSpaceOnDrive = totalSpaceInBit - freeSpaceInBit;

                string strFreeSpace = objDiskAnalyzer.FormatBytes(FreeSpaceOnDrive, null);
                string strFreeSpaceInBit = objDiskAnalyzer.FormatBytes(freeSpaceInBit, null);
                string strTotalSpaceInBit = objDiskAnalyzer.FormatBytes(totalSpaceInBit, null);

                // Used space as a whole percent of the total. For 375 GB used of 500 GB, this
                // gives 75.
                long UsedPercent = (long)Math.Round(100 * (double)FreeSpaceOnDrive / totalSpaceInBit);
                // The bars share 230 units. Despite its name, this value is the used bar's width:
                // 230 × 75 / 100.0 = 172.5, which Math.Round rounds to even, giving 172, and the
                // free bar gets 58.
                long UsedTimeRemaining = (long)Math.Round(230 * UsedPercent / 100.0);
                long UsedBarWidth = 230 - UsedTimeRemaining;
                // A width of zero is raised to 1 so each bar stays visible. At 0% or 100%, the two
                // widths then add up to 231.
                if (UsedTimeRemaining == 0)
                {
                    UsedTimeRemaining = 1;
                }
                if (UsedBarWidth == 0)
                {
                    UsedBarWidth = 1;
                }
                bdrUsdMemory.Width = UsedTimeRemaining;
                bdrFreeMemory.Width = UsedBarWidth;
                lblUsed.Content = vqdk.IqdW.LoadString("IDS_DAP_USED") + " " + strFreeSpace;
                lblFree.Content = vqdk.IqdW.LoadString("IDS_DAP_FREE") + " " + strFreeSpaceInBit;

                // A drive that already has a cached overview shows its results at once with a
                // Rescan button. Otherwise the idle view invites a scan.
                List<string> cacheTempDrivenames = DiskAnalyzer.addGridTner.Select(x => x.DateFolder).ToList();
                if (cacheTempDrivenames.Contains(selectedDrive))
                {
                    UpdateButoonText(vqdk.IqdW.LoadString("IDS_BTN_RescanNow"));
                    FillPieChart(true);
                    // Rebinds from the cache, since nothing was removed for this drive, and
                    // refreshes the total and size label.
                    ReCalculateDataOnDelete(selectedDrive);
                }
                else
                {
                    UpdateButoonText(vqdk.IqdW.LoadString("IDS_APPMANAGER_LARGEFILE_STARTSCAN"));
                    FillPieChart(false);
                    lblDAPScannningStatus.Text = vqdk.IqdW.LoadString("IDS_MSG_OVERVIEW_LASTSCANPERFORMED");
                    // The label shows the "start scan" link built below in place of the scanning
                    // path.
                    MakeLinkLabelInALine();
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UcDiskAnalyzer|PathComboBox_SelectionChanged()|Exception: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Method: To create a startscan now link
        /// </summary>
        public void MakeLinkLabelInALine()
        {
            try
            {
                // Clear all items in textblock
                lblDAPScannningFilesPath.Inlines.Clear();

                // The link text must appear inside the sentence. If it does not, IndexOf returns
                // -1, Substring throws, and the catch logs it after the inlines were already
                // cleared.
                string st1 = vqdk.IqdW.LoadString("IDS_DAP_SCAN_NOT_PERFORMED_YET");
                string link1 = vqdk.IqdW.LoadString("IDS_APPMANAGER_LARGEFILE_STARTSCAN");

                // The sentence is split around the first occurrence of the link text. For "A B C"
                // with link "B", it yields the runs "A " and " C" with a hyperlink "B" between
                // them.
                int index = st1.IndexOf(link1);

                // set string 1 to textblock
                string text1 = st1.Substring(0, index);
                lblDAPScannningFilesPath.Inlines.Add(new Run(text1));

                // Settings for hyperlink
                Hyperlink link = new Hyperlink(new Run(link1));
                link.FontWeight = FontWeights.SemiBold;
                link.TextDecorations = TextDecorations.Underline;
                link.Cursor = Cursors.Hand;
                link.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));

                // Clicking the link starts a scan through ScanBtn_Click, just like the Scan
                // button.
                link.Click += new RoutedEventHandler(Scan_Click);

                // Add hyperlink to the text block
                lblDAPScannningFilesPath.Inlines.Add(link);

                lblDAPScannningFilesPath.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));

                // The remaining text starts just after the link, at index plus link length.
                string text2 = st1.Substring(index + link1.Length);
                // set string 2 to text block
                lblDAPScannningFilesPath.Inlines.Add(new Run(text2));
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UcDiskAnalyzer|MakeLinkLabelInALine()|Exception: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Method: Call when link was clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Scan_Click(object sender, RoutedEventArgs e)
        {
            ScanBtn_Click(null, null);
        }

        private void DAPListView_Selected(object sender, MouseButtonEventArgs e)
        {
            try
            {
                i6kl.MainWindow.W6XH(new Action(() =>
                {
                    // Selecting a file enables Clean Now and swaps in the enabled icon. Any later
                    // switch away from the results view disables it again.
                    btnCleanNow.IsEnabled = true;
                    CleanNowText.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#000000");
                    DeleteIcon.Source = new BitmapImage(new Uri(@"..\Resources\delete-icon-enable.png", UriKind.Relative));
                }));
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UcDiskAnalyzer|DAPListView_Selected()|Exception: " + ex.StackTrace);
            }
        }

        private void RemoveDAPItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Also goes through DeleteDriverDetails, so the same confirmation and refresh
                // apply.
                DeleteDriverDetails(sender, null);
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UcDiskAnalyzer|RemoveDAPItem_Click()|Exception: " + ex.StackTrace);
            }
        }

        #region Datagrid Click
        /// <summary>
        /// Event: Overview Quick view method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ViewPieChartData_Click(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                object item = DAPListViewPieChart.SelectedItem;
                DataRowView row = item as DataRowView;
                if (row != null)
                {
                    // Type_OV is compared as literal English text to pick which file set fills the
                    // lower list.
                    var strFileType = row["Type_OV"]?.ToString();
                    // Column 4 is cast straight to long, so it must hold a boxed Int64. Any other
                    // type throws InvalidCastException, which the catch logs.
                    long lngSizeinByte = (long)row[4];
                    List<FileInfo> fileInfos = new List<FileInfo>();
                    string tmpPath;

                    // "Top Files" shares the default branch, so any unrecognised type shows the
                    // drive's cached top-files list.
                    switch (strFileType)
                    {
                        case "Top Files":
                        default:
                            //Top Files view
                            bool langJapanese = (gqNH.AqN5.rqZp().YqNf().ToLower() == "ja");
                            // The drive token is parsed language by language, as in the worker:
                            // Japanese splits at the full-width parenthesis or a space, other
                            // languages only at a space.
                            if (langJapanese)
                            {
                                tmpPath = PathComboBox.SelectedItem.ToString().Split('（', ' ')[0].Trim();
                            }
                            else
                            {
                                tmpPath = PathComboBox.SelectedItem.ToString().Split(' ')[0].Trim();
                            }
                            populateOverviewLowerDT(tmpPath.Replace("[", ""));
                            break;
                        case "Image Files":
                            //Image file view
                            fileInfos = objDiskAnalyzer.getImageFileInfos();
                            DAPListView.ItemsSource = objDiskAnalyzer.OverveiwBySize(fileInfos, lngSizeinByte).DefaultView;
                            break;
                        case "Document Files":
                            // Document Type view
                            fileInfos = objDiskAnalyzer.getDocumentFileInfos();
                            DAPListView.ItemsSource = objDiskAnalyzer.OverveiwBySize(fileInfos, lngSizeinByte).DefaultView;
                            break;
                        case "Video Files":
                            // Video Type view
                            fileInfos = objDiskAnalyzer.getVideoFileInfos();
                            DAPListView.ItemsSource = objDiskAnalyzer.OverveiwBySize(fileInfos, lngSizeinByte).DefaultView;
                            break;
                        case "Compressed Files":
                            // Compress Type view
                            fileInfos = objDiskAnalyzer.getCompressFileInfos();
                            DAPListView.ItemsSource = objDiskAnalyzer.OverveiwBySize(fileInfos, lngSizeinByte).DefaultView;
                            break;
                        case "Audio Files":
                            // Audio Type view
                            fileInfos = objDiskAnalyzer.getAudioFileInfos();
                            DAPListView.ItemsSource = objDiskAnalyzer.OverveiwBySize(fileInfos, lngSizeinByte).DefaultView;
                            break;
                        case "Junk Files":
                            // Junk Type view
                            fileInfos = objDiskAnalyzer.getJunkFileInfos();
                            DAPListView.ItemsSource = objDiskAnalyzer.OverveiwBySize(fileInfos, lngSizeinByte).DefaultView;
                            break;
                        case "Other Files":
                            // Other Type view
                            fileInfos = objDiskAnalyzer.IgnoredExtensiosAndPath;
                            DAPListView.ItemsSource = objDiskAnalyzer.OverveiwBySize(fileInfos, lngSizeinByte).DefaultView;
                            break;
                    }

                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UcDiskAnalyzer|DAPListViewPieChart_MouseDoubleClick()|Exception: " + ex.StackTrace);
            }
        }

        #endregion
        private void BtnBack_Click(object sender, RoutedEventArgs e)
        {
            // The flag picks the tab to return to: TbOneClickCare when set, TbSystemStatus
            // otherwise.
            bool reviewSmart = StartupVariables.reviewSmart;
            if (reviewSmart)
                i6kl.MainWindow.h6CL.T6AR("TbOneClickCare", false, true);
            else
                i6kl.MainWindow.h6CL.T6AR("TbSystemStatus", false, true);
        }

        #region Sort
        /// <summary>
        /// Method: For sorting the lists
        /// </summary>
        /// <param name="ascSort"></param>
        /// <param name="colName"></param>
        void SortingListView(ref bool ascSort, string colName)
        {
            try
            {
                ICollectionView dataView =
                  CollectionViewSource.GetDefaultView(DAPListView.Items);
                // Existing sort descriptions are cleared first, so only the clicked column orders
                // the list.
                dataView.SortDescriptions.Clear();
                // The flag passed by ref is flipped on each call, so clicks alternate the
                // direction. It starts false, so the first click sorts descending and leaves the
                // flag true.
                if (ascSort)
                {
                    dataView.SortDescriptions.Add(new SortDescription(colName, ListSortDirection.Ascending));
                    ascSort = false;
                }
                else
                {
                    dataView.SortDescriptions.Add(new SortDescription(colName, ListSortDirection.Descending));
                    ascSort = true;
                }
                // Refresh applies the new sort description to the bound view.
                dataView.Refresh();
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UcDiskAnalyzer | SortingListView() | Exception - " + ex.Message);
            }
        }

        /// <summary>
        /// Each header has its own flag, so switching columns does not reuse another column's
        /// direction.
        /// </summary>
        private bool ascNameSort = false;
        private void TxtArea_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                SortingListView(ref ascNameSort, "Name");
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("Exception | TxtArea_PreviewMouseLeftButtonDown() |" + ex.Message);
            }
        }

        private bool ascSizeSort = false;

        private void ImgFilesbySize_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Sorts on the raw SizeInBytes number rather than the Size text, which
                // populateOverviewLowerDT fills with formatted strings that would sort as text.
                SortingListView(ref ascSizeSort, "SizeInBytes");
                // The flag is read after the toggle. After the first click it is true, so the
                // arrow turns 180 while the list is descending.
                if (ascSizeSort) { rtFilesbySize.Angle = 180; }
                else { rtFilesbySize.Angle = 0; }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("Exception | ImgFilesbySize_PreviewMouseLeftButtonDown() |" + ex.Message);
            }
        }
        private bool ascCompanySort = false;
        private void TxtCompany_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The column name must match a column in the bound table for the sort to have any
                // effect.
                SortingListView(ref ascCompanySort, "Percentage");
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("Exception | TxtCompany_PreviewMouseLeftButtonDown() |" + ex.Message);
            }
        }
        #endregion
        #endregion
    }
}
