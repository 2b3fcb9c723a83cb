/*
 * Lists the programs set to run at sign-in in a WPF grid, checks each program's file with the
 * malware scanner when wkC.gk2.EsQ is not 0, and lets the user delete an entry or sort the rows by
 * column. A full load asks StartupProgramManager for the items, scans them and turns each one into
 * a StartupGridItem row. It publishes the total through cqVA.pqVB.fqtt, which drives the page
 * heading and the tab tag. The items found are kept in the startupItems field: the delete handler
 * looks entries up there, and the reload after a delete rebuilds the rows from that cache minus
 * selectedStartupItem instead of scanning again, so a full load has to run first. Code that
 * touches controls goes through a blocking Dispatcher.Invoke, so loading can run on worker threads
 * while rows appear one by one.
 */
#region USING DIRECTIVES

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using MalwareScan;
using i6kl;
using Microsoft.Win32;
using StartupConstants;
using StartupPrograms;
using gqNH;
using ScanResults;
using wkC;
using vqdk;
using JdY;
using static StartupConstants.Constants;

#endregion

namespace StartupView
{
    /// <summary>
    /// Description     : This UserControl handles all he events and validations for the Startup Page.
    /// </summary>   
    public partial class UcStartup : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// One row of the startup grid, filled from a StartupItem by LoadStartupList and
        /// GetStartupItemsList. SortListView sorts by the property names Title, company and area,
        /// so renaming those properties changes what a header click sorts by. The status glyph,
        /// colour and text are held through Get/Set method pairs rather than properties.
        /// </summary>
        public class StartupGridItem
        {
            private ImageSource image;
            /// <summary>
            /// Holds the icon converted by ConvertIconToImageSource; it is null when the item had
            /// no icon or when the conversion failed or was skipped.
            /// </summary>
            public System.Windows.Media.ImageSource imageSource
            {
                get
                {
                    return image;
                }
                set
                {
                    image = value;
                }
            }
            private string title;
            /// <summary>
            /// Copied from StartupItem.Item, the same text that the delete handler and the manual
            /// reload use to find the cached item.
            /// </summary>
            public string Title
            {
                get
                {
                    return title;
                }
                set
                {
                    title = value;
                }

            }

            /// <summary>
            /// Text chosen by GetStartupScanStatus, for example the unsafe text for an Infected
            /// item; it is an empty string for a status that has no case there.
            /// </summary>
            private string statusText;
            public string GetStatusText()
            {
                return statusText;
            }

            public void SetStatusText(string value)
            {
                statusText = value;
            }

            private string companyName;
            /// <summary>
            /// Publisher of the program, or "-" when StartupItem.Publisher is null, so a missing
            /// publisher never shows as a blank cell.
            /// </summary>
            public string company
            {
                get
                {
                    return companyName;
                }
                set
                {
                    companyName = value;
                }
            }
            private string areaName;
            /// <summary>
            /// Localized label for where the item is registered (registry, task scheduler, startup
            /// path or unknown), as chosen by GetStartupArea.
            /// </summary>
            public string area
            {
                get
                {
                    return areaName;
                }
                set
                {
                    areaName = value;
                }
            }

            private string bSgO;
            public string iSge()
            {
                return bSgO;
            }

            public void hSgi(string value)
            {
                bSgO = value;
            }

            /// <summary>
            /// Either "V" or "U" from GetScanStatusGlyph, or null for a status that has no case
            /// there.
            /// </summary>
            private string statusGlyph;
            public string GetStatusGlyph()
            {
                return statusGlyph;
            }

            public void SetStatusGlyph(string value)
            {
                statusGlyph = value;
            }
            /// <summary>
            /// A hex colour string from GetScanStatusColor, or null for a status that has no case
            /// there.
            /// </summary>
            private string statusColor;
            public string GetStatusColor()
            {
                return statusColor;
            }

            public void SetStatusColor(string value)
            {
                statusColor = value;
            }
        }

        /// <summary>
        /// Runs the action on the application's dispatcher with the synchronous Dispatcher.Invoke.
        /// A calling worker thread waits until the UI thread has finished the action, and a call
        /// made from the UI thread runs the action at once. Application.Current must exist when
        /// this is called.
        /// </summary>
        public static void InvokeOnUIThread(Action action)
        {
            Application.Current.Dispatcher.Invoke(action);
        }
        /// <summary>
        /// A name and publisher pair returned by the static GetStartupItemsListForEvents; unlike
        /// StartupGridItem it carries no icon, area or scan status.
        /// </summary>
        public class StartupEntry
        {
            private string itemName;
            public string name
            {
                get
                {
                    return itemName;
                }
                set
                {
                    itemName = value;
                }
            }
            private string companyName;
            public string company
            {
                get
                {
                    return companyName;
                }
                set
                {
                    companyName = value;
                }
            }
        }

        #region GLOBAL DECLARATIONS
        /// <summary>
        /// Each catch block in the instance methods passes a location tag and the exception message
        /// to this object's wV9.
        /// </summary>
        public RdI logWriter = new RdI();
        /// <summary>
        /// Cache of the last full listing, sorted by name and already scanned. It stays null until
        /// GetStartupItemsList runs. DeleteImage_MouseLeftButtonDown searches it, and
        /// LoadStartupList(true) removes the deleted entry from it and rebuilds the rows from the
        /// entries left.
        /// </summary>
        private List<StartupItem> startupItems = null;
        private Window parentWindow = null;
        /// <summary>
        /// The entry the user last clicked to delete, found by name in startupItems.
        /// LoadStartupList(true) removes the cached item whose Item equals this one's Item, so this
        /// field has to be set before a manual reload.
        /// </summary>
        private StartupItem selectedStartupItem = null;
        /// <summary>
        /// Set by getRunningonStartupList just before its worker starts; while it is true, that
        /// method returns at once.
        /// </summary>
        public bool isLoadStarted = false;
        /// <summary>
        /// Each column keeps its own direction flag. All three start false, so the first click on a
        /// header sorts descending and the next one ascending; SortListView flips the flag it is
        /// given on every click.
        /// </summary>
        private bool isTitleSortAscending = false;
        private bool isAreaSortAscending = false;
        private bool isCompanySortAscending = false;
        #endregion

        #region Constructor UcStartup
        /// <summary>
        /// Description : This is the default constructor for the UcStartup Class.
        /// Input Parameters : Window  object
        /// OutputParameters : NA
        /// </summary>    
        public UcStartup(Window window)
        {
            // If InitializeComponent throws, the error is logged and construction still completes,
            // with parentWindow left null.
            try
            {
                InitializeComponent();
                parentWindow = window;
            }
            catch (Exception s)
            {
                logWriter.wV9("UcStartup | UcStartup() | Exception - ", s.Message);
            }
        }
        #endregion

        #region Language change
        /// <summary>
        /// Adjusts font sizes and margins of the back and rescan texts for the current language,
        /// read as a lower-cased code from gqNH.AqN5.rqZp().YqNf(). Every language other than
        /// English first gets BackText size 12, and the case for its code may then change
        /// RefreshNowText and txtAction. Codes with an empty case, such as nl or ja, and codes with
        /// no case at all keep only the BackText change. UserControl_Loaded calls this on each load
        /// of the control.
        /// </summary>
        private void ApplyLanguageLayout()
        {
            try
            {
                //English is default language
                if (gqNH.AqN5.rqZp() != null)
                {
                    // English, and a null rqZp(), leave the layout from XAML untouched.
                    if (gqNH.AqN5.rqZp().YqNf().ToLower() != "en")
                    {
                        BackText.FontSize = 12;
                        // For ru the rescan text grows to 18 and the action header moves 12 units
                        // right; fr and de set BackText to 12 again, which matches the value
                        // already set above.
                        switch (gqNH.AqN5.rqZp().YqNf().ToLower())
                        {
                            case "ru":
                                RefreshNowText.FontSize = 18;
                                txtAction.Margin = new System.Windows.Thickness(12, 0, 0, 0);
                                break;
                            case "nl":
                                break;
                            case "sv":
                                break;
                            case "no":
                                break;
                            case "fr":
                                RefreshNowText.Margin = new System.Windows.Thickness(0, 0, 0, 0);
                                RefreshNowText.FontSize = 12;
                                BackText.FontSize = 12;
                                break;
                            case "it":
                                RefreshNowText.Margin = new System.Windows.Thickness(10, 0, 0, 0);
                                RefreshNowText.FontSize = 12;
                                break;
                            case "es":
                                RefreshNowText.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                                RefreshNowText.FontSize = 16;
                                break;
                            case "ptbr":
                                RefreshNowText.FontSize = 16;
                                break;
                            case "fi":
                                RefreshNowText.FontSize = 18;
                                break;
                            case "ja":
                                break;
                            case "de":
                                RefreshNowText.Margin = new System.Windows.Thickness(5, 0, 0, 0);
                                RefreshNowText.FontSize = 20;
                                BackText.FontSize = 12;
                                break;
                            case "da":
                                RefreshNowText.Margin = new System.Windows.Thickness(15, 0, 0, 0);
                                RefreshNowText.FontSize = 18;
                                BackText.FontSize = 12;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logWriter.wV9("win_Registration |AllLanguageBasedUIChange()", ex.Message);
            }

        }
        #endregion

        #region Method to enable or disable controls under a screen overlay 
        /// <summary>
        /// Both overlay helpers wrap the visibility change in InvokeOnUIThread, so they can be
        /// called from a worker thread and return only once scanLoading has been shown or
        /// collapsed.
        /// </summary>
        public void ShowLoadingOverlay()
        {
            InvokeOnUIThread(new Action(ShowScanLoading));
        }

        public void HideLoadingOverlay()
        {
            InvokeOnUIThread(new Action(HideScanLoading));
        }

        private void ShowScanLoading()
        {
            scanLoading.Visibility = Visibility.Visible;
        }

        private void HideScanLoading()
        {
            scanLoading.Visibility = Visibility.Collapsed;
        }
        #endregion

        #region loadRunningItems
        /// <summary>
        /// Rebuilds the grid and the item count. With bManualRescan false it lists and scans the
        /// startup items again through GetStartupItemsList. With true it skips both and rebuilds
        /// the rows from the startupItems cache after removing selectedStartupItem, which is how a
        /// successful delete refreshes the list. It then stores the count in cqVA.pqVB.fqtt,
        /// updates the heading and tab tag, and may open the scan completed dialog. Controls are
        /// touched only through dispatcher calls, so it can run off the UI thread, as it does from
        /// ReloadStartupList.
        /// </summary>
        public void LoadStartupList(bool bManualRescan = false)
        {
            try
            {
                InvokeOnUIThread(delegate
                {
                    // All captions are reloaded from resource keys on each load; the same
                    // IDS_BTN_RescanNow text goes to both the upper and the lower rescan label.
                    tbFooter.Text = IqdW.LoadString("IDS_STR_FOOTER_STARTUP");
                    txtStartupItem.Text = IqdW.LoadString("IDS_STR_STARTUP_STARTUPITEM");
                    txtArea.Text = IqdW.LoadString("IDS_STR_STARTUP_AREA");
                    txtCompany.Text = IqdW.LoadString("IDS_STR_STARTUP_COMPANY");
                    txtAction.Text = IqdW.LoadString("IDS_STR_RECOMMNDED_ACTION");
                    TextBlock rescanText = RefreshNowTextUpper;
                    TextBlock rescanTextDown = RefreshNowText;
                    var IDS_BTN_RescanNow = IqdW.LoadString("IDS_BTN_RescanNow");
                    var rescan = IDS_BTN_RescanNow;
                    rescanTextDown.Text = IDS_BTN_RescanNow;
                    rescanText.Text = rescan;
                    BackText.Text = IqdW.LoadString("IDS_SYSTEM_STATUS_BACK_BUTTON");

                    // Clear listview
                    StartupListView.Items.Clear();
                    // Rows are added to Items one at a time further on, so the grid is emptied
                    // here and left without an ItemsSource.
                    StartupListView.ItemsSource = null;
                });
                ShowStartupManagerCount();
                // SetStartupManagerTabItemsValue(true) and SetStartupManagerTabItemsValue(false) bracket the load. An exception between them reaches
                // the catch, which also makes the false call and HideLoadingOverlay, so the startup summary and
                // the overlay end as they do after a finished load.
                i6kl.MainWindow.h6CL.SetStartupManagerTabItemsValue(true);
                // The overlay stays up through listing and scanning. GetStartupItemsList hides it
                // once scanning ends, before rows are added, and it is hidden again at the end of
                // this method.
                ShowLoadingOverlay();
                // Collects the rows rebuilt from the cache; in the manual path its Count becomes
                // the new total.
                ArrayList startupItemList = new ArrayList();
                ArrayList startupItemListForEvents = null;
                if (bManualRescan)
                {
                    // With no cache yet, as before any full load, nothing is rebuilt and the count
                    // becomes 0.
                    if (startupItems != null)
                    {
                        // FindIndex compares by the Item text, so when two cached entries share a
                        // name the first one is removed. Example: with cache [A, B, C] and
                        // selectedStartupItem.Item "B", index 1 is removed, rows are rebuilt for A
                        // and C, and the count becomes 2.
                        int daldaraIndex = startupItems.FindIndex(r => r.Item == selectedStartupItem.Item);
                        startupItems.RemoveAt(daldaraIndex);
                        // The remaining items keep the order and scan results from the last full
                        // load; no file is scanned again here.
                        foreach (StartupItem startupItem in startupItems)
                        {
                            // A failure while building one row is swallowed, so that item is left
                            // out of the grid and of the count while the others are still shown.
                            try
                            {
                                StartupGridItem startupList = new StartupGridItem();

                                //Convert to Bitmap image source
                                if (startupItem.Icon != null)
                                {
                                    startupList.imageSource = this.ConvertIconToImageSource(startupItem.Icon);
                                }
                                else
                                {
                                    startupList.imageSource = null;
                                }

                                startupList.Title = startupItem.Item;

                                // Glyph, colour and text all come from the status recorded by
                                // ScanStartupItems; for example, Infected gives "V", "#FC3833" and
                                // the unsafe text.
                                startupList.SetStatusGlyph(GetScanStatusGlyph(startupItem.GetScanStatus()));

                                startupList.SetStatusColor(GetScanStatusColor(startupItem.GetScanStatus()));
                                startupList.SetStatusText(GetStartupScanStatus(startupItem.GetScanStatus()));
                                startupList.company = (startupItem.Publisher != null ? startupItem.Publisher : "-");
                                startupList.area = GetStartupArea(startupItem.GetScheduleLocation());

                                startupItemList.Add(startupList);
                                InvokeOnUIThread(delegate
                                {
                                    StartupListView.Items.Add(startupList);
                                });

                                startupList = null;
                            }
                            catch (Exception)
                            {
                            }

                        }
                    }

                    startupItemListForEvents = startupItemList;
                }
                else
                    startupItemListForEvents = GetStartupItemsList();

                // fqtt is the shared item count. ShowStartupManagerCount reads it for the heading, so it must be set
                // before the second ShowStartupManagerCount call, and it stays at its previous value during the first
                // one.
                cqVA.pqVB.fqtt = startupItemListForEvents.Count;
                InvokeOnUIThread(delegate
                {
                    // The same count is also stored as the Tag of the main window's TbStartup tab.
                    i6kl.MainWindow.h6CL.TbStartup.Tag = cqVA.pqVB.fqtt;
                    // The search box is pointed at this grid again on every load.
                    txtSearch.TargetControl = StartupListView;
                    // Only a list of more than ten items sets column 4's MinWidth to 179: 11 items
                    // set it, 10 do not. Nothing here lowers it again, so a later, shorter list
                    // keeps that minimum.
                    if (cqVA.pqVB.fqtt > 10)
                    {
                        StartupListView.Columns[4].MinWidth = 179;
                    }
                });
                ShowStartupManagerCount();
                i6kl.MainWindow.h6CL.SetStartupManagerTabItemsValue(false);
                // The dialog check runs inside the dispatcher call because it reads the tab
                // control's SelectedIndex.
                InvokeOnUIThread(delegate
                {
                    // The startup tab is handed to ShowScanCompletedDialog only after a full (non-manual) load that
                    // found items, when Iqts is false and tab index 11 is selected.
                    if (!bManualRescan && cqVA.pqVB.fqtt > 0 && !cqVA.pqVB.Iqts && i6kl.MainWindow.h6CL.APCTabControl.SelectedIndex == 11)
                    {
                        i6kl.MainWindow.h6CL.ShowScanCompletedDialog(i6kl.MainWindow.eTab.TbStartup);
                    }
                });


                //Free memory

                startupItemListForEvents = null;
                HideLoadingOverlay();
            }
            catch (Exception ex)
            {
                // On any exception the tab state and the overlay are reset as after a finished
                // load, while fqtt and the heading keep whatever values they had reached.
                logWriter.wV9("ucStartupManager | loadStartupList() | Exception - ", ex.Message);
                i6kl.MainWindow.h6CL.SetStartupManagerTabItemsValue(false);
                HideLoadingOverlay();
            }
        }

        /// <summary>
        /// Sets the page heading from cqVA.pqVB.fqtt. Zero gives the no-items text; any other value
        /// is passed as argument 0 to String.Format with the IDS_HEADER_NEW_Startup template. The
        /// update is handed to i6kl.MainWindow.W6XH as a delegate, and the description line is set
        /// in both cases.
        /// </summary>
        public void ShowStartupManagerCount()
        {
            try
            {
                i6kl.MainWindow.W6XH(delegate
                {
                    if (cqVA.pqVB.fqtt == 0)
                    {
                        TxtAppHeading.Text = IqdW.LoadString("IDS_STR_NO_ITEMS_FOUND");
                    }
                    else
                    {
                        TxtAppHeading.Text = String.Format(IqdW.LoadString("IDS_HEADER_NEW_Startup"), cqVA.pqVB.fqtt);
                    }
                    Temporary_Desc.Text = IqdW.LoadString("IDS_HEADER_NEW_Startup_DESC");

                });
            }
            catch (Exception ex)
            {
                logWriter.wV9("ShowStartupManagerCount()", ex.Message);
            }
        }

        /// <summary>
        /// Does the full load: lists the startup items, sorts them by Item, scans them, keeps them
        /// in startupItems and adds a grid row for each while building the returned list of
        /// StartupGridItem rows. On an exception the rows made so far are returned and stay in the
        /// grid. A failure before the loop returns an empty list, which LoadStartupList reports as
        /// zero items.
        /// </summary>
        public ArrayList GetStartupItemsList()
        {
            var startupItemList = new ArrayList();
            try
            {

                // The shared StartupHive is assigned before StartupProgramManager is created and
                // asked for items.
                cqVA.pqVB.StartupHive = JunkScan.JunkScanner.rTS(null);
                StartupProgramManager StartupManagerObj = new StartupProgramManager();
                // This listing replaces the startupItems cache, so a later delete or manual reload
                // works on this result.
                startupItems = new List<StartupItem>(StartupManagerObj.GetStartupItems());
                // The sort key is Item, the same text used for the row title and for delete
                // lookups.
                ExtensionMethods.CommonExtensions.SortBy<StartupItem, string>(startupItems, x => x.Item);
                MalwareScan.zhy.StartupScanRunning = true;
                // MalwareScan.zhy.StartupScanRunning is raised only while ScanStartupItems scans the list and is lowered right after
                // it. An exception inside ScanStartupItems is caught there, so the flag is still reset here.
                ScanStartupItems(ref startupItems);
                MalwareScan.zhy.StartupScanRunning = false;
                StartupManagerObj.Dispose();
                StartupManagerObj = null;
                // The overlay is hidden here, once scanning is over, while rows are still being
                // added below.
                HideLoadingOverlay();
                foreach (StartupItem startupItem in startupItems)
                {
                    var startupList = new StartupGridItem();
                    //Convert to Bitmap image source
                    if (startupItem.Icon != null)
                    {
                        startupList.imageSource = this.ConvertIconToImageSource(startupItem.Icon);
                    }
                    else
                    {
                        startupList.imageSource = null;
                    }
                    startupList.Title = startupItem.Item;
                    startupList.SetStatusGlyph(GetScanStatusGlyph(startupItem.GetScanStatus()));
                    startupList.SetStatusColor(GetScanStatusColor(startupItem.GetScanStatus()));
                    startupList.SetStatusText(GetStartupScanStatus(startupItem.GetScanStatus()));
                    startupList.company = (startupItem.Publisher != null ? startupItem.Publisher : "-");
                    startupList.area = GetStartupArea(startupItem.GetScheduleLocation());

                    startupItemList.Add(startupList);
                    // Rows are added on the UI thread one at a time through a blocking
                    // Dispatcher.Invoke. The ArrayList returned gets the same StartupGridItem objects, and
                    // its Count becomes the displayed total.
                    InvokeOnUIThread(delegate
                    {
                        StartupListView.Items.Add(startupList);
                    });

                    startupList = null;
                }
            }
            catch (Exception es)
            {
                logWriter.wV9("ucStartupManager|GetStartupItemsList()|error:", es.Message);
            }
            return startupItemList;
        }


        /// <summary>
        /// This static listing uses StartupItemManager instead of StartupProgramManager and does no malware scan. It returns only
        /// name and publisher as StartupEntry rows, so an empty list is returned if it fails.
        /// </summary>
        public static ArrayList GetStartupItemsListForEvents()
        {
            var startupItemList = new ArrayList();
            try
            {

                // Like the full listing, this overwrites the shared StartupHive, then reads
                // GetStartupInfo from a StartupItemManager. It touches neither the startupItems
                // cache nor the grid. Being static, it logs through F6tU.h6tV.k6tA rather than
                // logWriter.
                cqVA.pqVB.StartupHive = JunkScan.JunkScanner.rTS(null);
                StartupEntries.StartupItemManager StartupManagerObj = new StartupEntries.StartupItemManager();
                List<StartupItem> StartupItemsList = new List<StartupItem>(StartupManagerObj.GetStartupInfo());
                ExtensionMethods.CommonExtensions.SortBy<StartupItem, string>(StartupItemsList, x => x.Item);
                StartupManagerObj.Dispose();
                StartupManagerObj = null;
                foreach (StartupItem startupItem in StartupItemsList)
                {
                    var startupList = new StartupEntry();
                    startupList.name = startupItem.Item;
                    startupList.company = (startupItem.Publisher != null ? startupItem.Publisher : "-");
                    startupItemList.Add(startupList);
                    startupList = null;
                }
                StartupItemsList = null;
            }
            catch (Exception es)
            {
                F6tU.h6tV.k6tA.wV9("ucStartupManager|GetStartupItemsList_ForEvents()|error:", es.Message);
            }

            return startupItemList;
        }

        /// <summary>
        /// Maps a schedule location to its localized label; a value outside the four cases returns
        /// an empty string.
        /// </summary>
        private string GetStartupArea(StartupConstants.Constants.eScheduleLocation location)
        {
            string c = string.Empty;
            try
            {
                switch (location)
                {

                    case StartupConstants.Constants.eScheduleLocation.Unknown:
                        c = IqdW.LoadString("IDS_STARTUP_LOCATION_UNKNOWN"); break;
                    case StartupConstants.Constants.eScheduleLocation.Registry:
                        c = IqdW.LoadString("IDS_STARTUP_LOCATION_REGISTRY"); break;
                    case StartupConstants.Constants.eScheduleLocation.TaskScheduler:
                        c = IqdW.LoadString("IDS_STARTUP_LOCATION_TASKSCHEDULER"); break;
                    case StartupConstants.Constants.eScheduleLocation.Path:
                        c = IqdW.LoadString("IDS_STARTUP_LOCATION_PATH"); break;
                }
            }
            catch (Exception ex)
            {
                logWriter.wV9("ucStartupManager|getStartupArea()|error:", ex.Message);
            }
            return c;
        }

        /// <summary>
        /// Builds the status text. For NotScanned the text depends on wkC.gk2.EsQ. ScanStartupItems
        /// scans only when EsQ is not 0, and then marks every item whose file exists as Clean,
        /// while missing files are never marked, so with EsQ not 0 a NotScanned item gets the
        /// invalid text. With EsQ 0 nothing was scanned and the not-scanned text is shown. Any
        /// other status returns an empty string.
        /// </summary>
        private string GetStartupScanStatus(eScanStatus status)
        {
            string c = string.Empty;
            try
            {
                switch (status)
                {

                    case eScanStatus.NotScanned:
                        if (wkC.gk2.EsQ == 0)
                        {
                            c = IqdW.LoadString("IDS_STARTUP_STATUS_NOTSCANNED");
                        }
                        else
                        {
                            c = IqdW.LoadString("IDS_STARTUP_STATUS_INVALID");
                        }
                        break;
                    case eScanStatus.Infected:
                        c = IqdW.LoadString("IDS_STARTUP_STATUS_UNSAFE");
                        break;
                    case eScanStatus.Clean:
                        c = IqdW.LoadString("IDS_STARTUP_STATUS_SAFE");
                        break;
                }
            }
            catch (Exception ex)
            {
                logWriter.wV9("ucStartupManager|getStartupScanStatus()|error:", ex.Message);
            }
            return c;
        }

        /// <summary>
        /// NotScanned and Infected share the "V" glyph and differ only by colour; Clean gets "U".
        /// Any other status returns null.
        /// </summary>
        private string GetScanStatusGlyph(StartupConstants.Constants.eScanStatus status)
        {
            string c = null;
            try
            {
                switch (status)
                {
                    case StartupConstants.Constants.eScanStatus.NotScanned:
                        c = "V";
                        break;
                    case StartupConstants.Constants.eScanStatus.Infected:
                        c = "V";
                        break;
                    case StartupConstants.Constants.eScanStatus.Clean:
                        c = "U";
                        break;
                }
            }
            catch (Exception ex)
            {
                logWriter.wV9("ucStartupManager|getStartupScanStatus()|error:", ex.Message);
            }
            return c;
        }

        /// <summary>
        /// Grey for NotScanned, red for Infected and green for Clean; any other status returns
        /// null.
        /// </summary>
        private string GetScanStatusColor(StartupConstants.Constants.eScanStatus status)
        {
            string c = null;

            try
            {
                switch (status)
                {
                    case StartupConstants.Constants.eScanStatus.NotScanned:
                        c = "#A0A1A6";
                        break;
                    case StartupConstants.Constants.eScanStatus.Infected:
                        c = "#FC3833";
                        break;
                    case StartupConstants.Constants.eScanStatus.Clean:
                        c = "#60F18A";
                        break;
                }
            }
            catch (Exception ex)
            {
                logWriter.wV9("ucStartupManager|getStartupScanStatus()|error:", ex.Message);
            }
            return c;
        }

        /// <summary>
        /// Converts a System.Drawing icon into a WPF image: the icon is drawn to a bitmap, saved as
        /// PNG into a memory stream, and the stream is decoded with BitmapFrame.Create. A null
        /// icon, an icon with zero width or height, or any failure (which is logged) returns null.
        /// </summary>
        private ImageSource ConvertIconToImageSource(System.Drawing.Icon icon)
        {
            ImageSource ThumbNailImage = null;
            try
            {
                if (icon != null && icon.Width != 0 && icon.Height != 0)
                    using (System.Drawing.Bitmap IconBmp = icon.ToBitmap())
                    {
                        MemoryStream memory = new MemoryStream();
                        IconBmp.Save(memory, System.Drawing.Imaging.ImageFormat.Png);
                        // The stream is rewound after Save; otherwise BitmapFrame.Create would
                        // start reading at its end.
                        memory.Position = 0;
                        ThumbNailImage = System.Windows.Media.Imaging.BitmapFrame.Create(memory);
                        //Dispose all objects
                        memory = null;
                        return ThumbNailImage;
                    }
            }
            catch (Exception eb)
            {
                logWriter.wV9("ucStartup - 1|convertIcoToImageSource()|error:", eb.Message);
            }
            return ThumbNailImage;
        }

        /// <summary>
        /// Same PNG round trip as ConvertIconToImageSource, for a ready Bitmap; a null bitmap or a
        /// failure gives null.
        /// </summary>
        private System.Windows.Media.ImageSource ConvertBitmapToImageSource(System.Drawing.Bitmap bitmap)
        {
            ImageSource ThumbNailImage = null;
            try
            {
                //Check a bitmap is not null
                if (bitmap != null)
                {
                    //Get IO stream from bitmap file
                    MemoryStream memory = new MemoryStream();
                    bitmap.Save(memory, System.Drawing.Imaging.ImageFormat.Png);
                    memory.Position = 0;

                    //Use frame to get actual image
                    ThumbNailImage = System.Windows.Media.Imaging.BitmapFrame.Create(memory);

                    //Dispose all objects
                    memory = null;
                }
            }
            catch (Exception es)
            {
                logWriter.wV9("ucStartup|convertIcoToImageSource()|error:", es.Message);
            }
            return ThumbNailImage;
        }

        /// <summary>
        /// Per-language layout for the rescan button and its text. ru, ja, fr and fi change
        /// StartupRefreshBtn's font size, de and da share one margin and size, and nl, sv, ptbr,
        /// it, es and no share another. English, a null rqZp() and codes without a case change
        /// nothing.
        /// </summary>
        private void ApplyLanguageButtonLayout()
        {
            try
            {
                if (gqNH.AqN5.rqZp() != null)
                {
                    if (gqNH.AqN5.rqZp().YqNf().ToLower() != "en")
                    {
                        switch (gqNH.AqN5.rqZp().YqNf().ToLower())
                        {
                            case "ru":
                                StartupRefreshBtn.FontSize = 15;
                                break;
                            case "ja":
                                RefreshNowText.Margin = new System.Windows.Thickness(60, 9, 0, 0);
                                StartupRefreshBtn.FontSize = 10;
                                RefreshNowText.FontSize = 9;
                                break;
                            case "fr":
                                StartupRefreshBtn.FontSize = 14;
                                RefreshNowText.FontSize = 14;
                                break;
                            case "de":
                            case "da":
                                RefreshNowText.Margin = new System.Windows.Thickness(65, 0, 0, 5);
                                StartupRefreshBtn.FontSize = 13;
                                RefreshNowText.FontSize = 13;
                                break;
                            case "fi":
                                StartupRefreshBtn.FontSize = 14;
                                RefreshNowText.FontSize = 14;
                                break;
                            case "nl":
                            case "sv":
                            case "ptbr":
                            case "it":
                            case "es":
                            case "no":
                                RefreshNowText.Margin = new System.Windows.Thickness(60, 0, 0, 5);
                                RefreshNowText.FontSize = 14;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception eb)
            {
                logWriter.wV9("ucStartup|OtherLangChanges_Startup()|error:", eb.Message);
            }
        }
        #endregion

        #region ScanStartupItems
        /// <summary>
        /// Runs the malware engine over the items' files when wkC.gk2.EsQ is not 0; with 0 the list
        /// is left untouched. The engine calls run in a fixed order: FhY, InitializeSpywareDatabase
        /// and InitializeFileScan, then ScanFile for each file, then cvv. Only after that are
        /// detections read from blT() and the databases released. The items are changed in place
        /// through MarkScanStatus and SetDetection.
        /// </summary>
        public void ScanStartupItems(ref List<StartupItem> items)
        {
            try
            {
                //Scan startup programs
                if (wkC.gk2.EsQ != 0)
                {
                    MalwareScan.zhy svm = new zhy();
                    svm.FhY();
                    svm.InitializeSpywareDatabase();
                    svm.InitializeFileScan();

                    // Each existing file is marked Clean before it is scanned, so a file with no
                    // detection stays Clean; items whose file is missing are not scanned and keep
                    // their earlier status.
                    for (int d = 0; d < items.Count; d++)
                    {
                        if (!items[d].IsFileMissing())
                        {
                            items[d].MarkScanStatus(StartupConstants.Constants.eScanStatus.Clean);
                            svm.ScanFile(new System.IO.FileInfo(items[d].FilePath), String.Empty);
                        }
                    }
                    svm.cvv();

                    // Each key from blT() is stored on the matching items through SetDetection,
                    // and each UiT's lii is compared with item file paths.
                    foreach (KeyValuePair<string, List<UiT>> detections in svm.blT())
                    {
                        foreach (UiT value in detections.Value)
                        {
                            // Both sides are lower-cased, so paths that differ only in letter case
                            // match.
                            List<StartupItem> detectDrive = items.Where(x => x.FilePath.ToLower() == value.lii.ToLower()).ToList();

                            foreach (StartupItem updateValue in detectDrive)
                            {
                                // Each matching item is located again by path, schedule location
                                // and registry path, and the first index found is marked Infected
                                // with the detection key; entries equal on all three keys resolve
                                // to that same first index.
                                int infected = items.FindIndex(x => x.FilePath.ToLower() == updateValue.FilePath.ToLower()
                                                                && x.GetScheduleLocation() == updateValue.GetScheduleLocation() && x.GetRegistryPath() == updateValue.GetRegistryPath());
                                if (infected > -1)
                                {
                                    items[infected].MarkScanStatus(StartupConstants.Constants.eScanStatus.Infected);
                                    items[infected].SetDetection(detections.Key);
                                }
                            }
                        }
                    }
                    svm.ReleaseFileScanDatabases();
                    svm = null;
                }
            }
            catch (Exception es)
            {
                logWriter.wV9("ucStartupManager|ScanStartUpItems()|error:", es.Message);
            }
        }
        #endregion

        #region Rescan button events
        /// <summary>
        /// Hides the right panel and the no-items text and drops the grid's ItemsSource before the
        /// refresh thread starts.
        /// </summary>
        public void C6hz(object sender, RoutedEventArgs e)
        {

            try
            {
                i6kl.MainWindow.h6CL.f_hideRightPanel();
                this.txtNoItemfound.Visibility = Visibility.Collapsed;
                this.StartupListView.ItemsSource = null;

                // The refresh runs on a separate thread, which hands getRunningonStartupList to the
                // UI thread to start the background worker, so the click returns at once.
                System.Threading.Thread startup = new System.Threading.Thread(RefreshStartupList);
                startup.Name = "getRunningonStartupList";
                startup.Start();

            }
            catch (Exception ex)
            {
                logWriter.wV9("Exception | StartupRefreshBtn_Click() |", ex.Message);
            }

        }

        /// <summary>
        /// The thread only marshals getRunningonStartupList(true) to the UI thread and waits there
        /// until that call returns.
        /// </summary>
        private void RefreshStartupList()
        {
            InvokeOnUIThread(() => getRunningonStartupList(true));
        }

        /// <summary>
        /// Entry point of the thread started after a successful delete; it rebuilds the rows from
        /// the cache with LoadStartupList(true).
        /// </summary>
        private void ReloadStartupList()
        {
            LoadStartupList(true);
        }
        #endregion
        #region Delete button events

        private void DeleteButton_Click(object sender, RoutedEventArgs e)
        {

        }
        #endregion

        #region Close(X) button events
        /// <summary>
        /// Delete handler for a row's close image. The sender's Tag is read as the item name, and
        /// the first cached item with exactly that Item becomes selectedStartupItem; with no match
        /// it stays null. The confirmation text names the item, and in English the entry
        /// securityhealth, compared ignoring case, gets a separate message. Only when
        /// MainWindow.h6CL.Y6GT returns true is the delete made, followed by the manual fix upgrade
        /// dialog for the startup manager module.
        /// </summary>
        private void DeleteImage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Marking the event handled stops the press from bubbling further to the row and
                // grid.
                e.Handled = true;
                // Convert.ToString turns a null Tag into an empty string.
                string selectedStartupName = Convert.ToString(((FrameworkElement)sender).Tag);
                selectedStartupItem = null;
                foreach (StartupItem iteme in startupItems)
                {
                    if (iteme.Item == selectedStartupName)
                    {
                        selectedStartupItem = iteme;
                        break;
                    }
                }
                var confMsg = string.Format(IqdW.LoadString("IDS_STARTUP_SURE_TO_DELETE"), selectedStartupName);
                if (gqNH.AqN5.rqZp().YqNf().ToLower() == "en" && selectedStartupItem != null && !string.IsNullOrEmpty(selectedStartupItem.Item) && selectedStartupItem.Item.ToLower() == "securityhealth")
                {
                    confMsg = string.Format(IqdW.LoadString("IDS_STARTUP_SURE_TO_DELETE_MICROSOFT"), selectedStartupName);
                }
                if (i6kl.MainWindow.h6CL.Y6GT(confMsg))
                {
                    // UpdateStartupProgram does nothing when selectedStartupItem is null, but the confirmation and
                    // the follow-up calls below still run.
                    UpdateStartupProgram(selectedStartupItem, "Delete");

                    // Removing one of the three gk2 entries (ssb, SecondaryTaskName, xsp) also triggers
                    // gk2.nwz.Cmg(false, false).
                    if (selectedStartupItem != null && selectedStartupItem.Item != null && (selectedStartupItem.Item == gk2.StartupTaskName || selectedStartupItem.Item == gk2.SecondaryTaskName || selectedStartupItem.Item == gk2.StartupSecondaryTaskName))
                    {
                        gk2.nwz.SaveAutoLaunchSettings(false, false);
                    }
                    i6kl.MainWindow.h6CL.ShowManualFixUpgradeDialog(i6kl.MainWindow.eManualFixModule.StartupManager);
                }
                else
                {
                    selectedStartupName = null;
                    return;
                }
            }
            catch (Exception ex)
            {
                logWriter.wV9("Exception | ImageButton_MouseLeftButtonDown() |", ex.Message);
            }
        }

        /// <summary>
        /// Removes startUp through a new StartupProgramManager when action is "Delete"; a null
        /// startUp does nothing. On success a reload thread is started. On failure the item name,
        /// action, result and registry path are joined into one line passed to bDP.yDo.YDJ.
        /// </summary>
        public void UpdateStartupProgram(StartupItem startUp, string action)
        {
            StartupProgramManager startUpMgObj = null;
            try
            {
                if (startUp != null)

                {
                    startUpMgObj = new StartupProgramManager();
                    eResult resultOpr = eResult.FAIL;
                    // The shared registry root is set to HKCU before RemoveItem. GetStartupItemsList and GetStartupItemsListForEvents
                    // reset it from rTS(null) when they list again.
                    cqVA.pqVB.StartupHive = Registry.CurrentUser;
                    switch (action)
                    {
                        case "Enable":
                        case "Disable": break;
                        case "Delete":
                            bool removeResult = startUpMgObj.RemoveItem(startUp);
                            if (removeResult)
                            {
                                resultOpr = eResult.SUCCESS;
                            }
                            break;
                    }

                    // After a successful delete the reload runs on a new thread through
                    // LoadStartupList(true), which rebuilds from the cache without this item rather than
                    // rescanning.
                    if (resultOpr == eResult.SUCCESS)
                    {
                        if (startUp.GetScheduleLocation() == eScheduleLocation.Path)
                        {
                            string OnStartupFldrPath = JunkScan.JunkScanner.NG1();

                            switch (action)
                            {
                                case "Disable":
                                    if (startUp.GetRegistryPath().Contains(OnStartupFldrPath))
                                    {
                                        startUp.SetRegistryPath(System.IO.Path.Combine(OnStartupFldrPath, StartupConstants.Constants.BackupStartupFilesFolder));
                                    }
                                    else
                                    {
                                        startUp.SetRegistryPath(System.IO.Path.Combine((Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)), StartupConstants.Constants.BackupStartupFilesFolder));
                                    }
                                    break;
                                case "Enable":
                                    if (startUp.GetRegistryPath().Contains(OnStartupFldrPath))
                                    {
                                        startUp.SetRegistryPath(JunkScan.JunkScanner.lT9());
                                    }
                                    break;
                            }
                        }
                        // The reload removes selectedStartupItem from the cache, not startUp, so
                        // callers must pass the item held in that field, as the delete handler
                        // does.
                        System.Threading.Thread startup = new System.Threading.Thread(ReloadStartupList);
                        startup.Name = "loadupdatedStartup";
                        startup.Start();
                    }
                    else
                    {
                        if (resultOpr == eResult.ITEMRUNNING)
                        {
                            startUp.IsItemRunning = true;
                        }
                        else
                        {
                            bDP.yDo.YDJ("StartUpProgram : " + startUp.Item + " .Error occurred | Action :" + action + " Result : " + resultOpr + " | StartUpProgram.SchedulePath : " + startUp.GetRegistryPath());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logWriter.wV9("Exception | updateStartupProgram() |", ex.Message);
            }
            finally
            {
                startUpMgObj = null;
            }
        }
        #endregion
        #region StartupListView MouseMove event
        /// <summary>
        /// Pressing either mouse button while moving over the grid calls f_hideRightPanel, the same call the
        /// rescan click makes first.
        /// </summary>
        private void StartupListView_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton == MouseButtonState.Pressed || e.RightButton == MouseButtonState.Pressed)
                {
                    i6kl.MainWindow.h6CL.f_hideRightPanel();
                }
            }
            catch (Exception ex)
            {
                logWriter.wV9("Exception | StartupListView_MouseMove() |", ex.Message);
            }
        }
        #endregion

        #region getRunningonStartupLists() (AV Optimisation)
        /// <summary>
        /// Starts the startup scan on a BackgroundWorker whose DoWork and RunWorkerCompleted
        /// handlers belong to the main window, after recording StartupManagerScan in
        /// MainWindow.T6j9. The work itself runs in those main window handlers, not in this class.
        /// </summary>
        public void getRunningonStartupList(bool bRefreshScan = false)
        {
            try
            {
                if (isLoadStarted)
                {
                    return;
                }
                // The single | evaluates both operands; the scan starts when the grid is still
                // empty or when a refresh is asked for. Once isLoadStarted is set, every later call returns
                // early from here.
                if (StartupListView.Items.Count == 0 | bRefreshScan)
                {
                    i6kl.MainWindow.T6j9 = i6kl.MainWindow.APCAction.StartupManagerScan;
                    BackgroundWorker bwStartupLauncherProcesses = new BackgroundWorker();
                    bwStartupLauncherProcesses.DoWork -= i6kl.MainWindow.h6CL.bgTbStartup_DoWork;
                    bwStartupLauncherProcesses.RunWorkerCompleted -= i6kl.MainWindow.h6CL.bgTbStartup_RunWorkerCompleted;
                    bwStartupLauncherProcesses.DoWork += i6kl.MainWindow.h6CL.bgTbStartup_DoWork;
                    bwStartupLauncherProcesses.RunWorkerCompleted += i6kl.MainWindow.h6CL.bgTbStartup_RunWorkerCompleted;
                    // isLoadStarted is set before the worker starts and is never cleared in this class, so
                    // a second call cannot start a second worker while this one is flagged.
                    isLoadStarted = true;
                    if (!bwStartupLauncherProcesses.IsBusy)
                    {
                        bwStartupLauncherProcesses.RunWorkerAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                logWriter.wV9("Exception | getRunningonStartupList() |", ex.Message);
            }
        }
        #endregion

        #region Load UI Elements on Page Load
        /// <summary>
        /// The page loads its list the first time it is shown, because the grid is empty then.
        /// Later Loaded events do nothing once isLoadStarted is set.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                ApplyLanguageLayout();
                getRunningonStartupList();
            }
            catch (Exception ex)
            {
                logWriter.wV9("Exception | UserControl_Loaded() |", ex.Message);
            }
        }
        #endregion

        #region Sorting
        /// <summary>
        /// Sorts the grid's default collection view by one property and flips the caller's flag.
        /// The sort list is cleared first, so only the last clicked column is sorted, while each
        /// column keeps its own flag. Example: with isAreaSortAscending false, rows sort by area
        /// descending and the flag becomes true; the next Area click sorts ascending.
        /// </summary>
        private void SortListView(ref bool ascending, string propertyName)
        {
            try
            {
                ICollectionView IcollectionView = CollectionViewSource.GetDefaultView(this.StartupListView.Items);
                IcollectionView.SortDescriptions.Clear();
                if (ascending)
                {
                    IcollectionView.SortDescriptions.Add(new SortDescription(propertyName, ListSortDirection.Ascending));
                    ascending = false;
                }
                else
                {
                    IcollectionView.SortDescriptions.Add(new SortDescription(propertyName, ListSortDirection.Descending));
                    ascending = true;
                }

                IcollectionView.Refresh();
            }
            catch (Exception ex)
            {
                logWriter.wV9("UCOldDownloads | SortingListView() | Exception - ", ex.Message);
            }
        }

        #endregion
        #region"GridHeadersSorting"
        private void txtStartupItem_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // "Title" must match the StartupGridItem property name exactly, since the view
                // sorts by that name.
                SortListView(ref isTitleSortAscending, "Title");
            }
            catch (Exception ex)
            {
                logWriter.wV9("Exception | txtStartupItem_PreviewMouseLeftButtonDown() |", ex.Message);
            }
        }

        /// <summary>
        /// Returns to TbOneClickCare when cqVA.pqVB.aqDU is true and to TbSystemStatus otherwise,
        /// through MainWindow.h6CL.T6AR with false and true.
        /// </summary>
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            if (cqVA.pqVB.aqDU)
            {
                i6kl.MainWindow.h6CL.T6AR("TbOneClickCare", false, true);
            }
            else
            {
                i6kl.MainWindow.h6CL.T6AR("TbSystemStatus", false, true);
            }
        }

        private void txtCompany_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // "company" must match StartupGridItem's lower-case property name exactly, since
                // the view sorts by that name.
                SortListView(ref isCompanySortAscending, "company");
            }
            catch (Exception ex)
            {
                logWriter.wV9("Exception | txtStartupItem_PreviewMouseLeftButtonDown() |", ex.Message);
            }
        }

        private void txtArea_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // "area" must match StartupGridItem's lower-case property name exactly; the flag
                // is shared with no other column.
                SortListView(ref isAreaSortAscending, "area");
            }
            catch (Exception ex)
            {
                logWriter.wV9("Exception | txtArea_PreviewMouseLeftButtonDown() |", ex.Message);
            }
        }

        #endregion
    }
}
