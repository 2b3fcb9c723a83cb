/*
 * Nested helper classes, each holding a few public fields set by the caller and exposing small
 * methods used as callbacks, event handlers or predicates. They cover several jobs: filters that
 * match category and file result rows by scan area, setters that push scanning paths and counts
 * into result views, a builder for the modal scan-completion dialog, product link and install
 * click handlers, and a presenter for tray alerts. The scan progress helpers write counts into the
 * shared static state on cqVA.pqVB, which the completion dialog later reads per tab. When no scan
 * is running, they write the count to the cleaning popup instead.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace i6kl
{
    public partial class MainWindow : Window, IComponentConnector, IStyleConnector
    {
        private sealed partial class ScanResultDialogContext
        {
            /// <summary>
            /// Builds a fresh result dialog for the tab in Tab, owned by the main window, and
            /// shows it modally.
            /// </summary>
            internal void ShowScanResultDialog()
            {
                // A new dialog is created on every call and stored on Owner.scanCompletedDialog,
                // replacing the previous reference. SetResult writes into that stored instance, so
                // this assignment must come before the switch.
                Owner.scanCompletedDialog = new ScanCompletion.ScanCompletedDialog();
                Owner.scanCompletedDialog.Owner = Owner;
                // The dialog is owned by this window, so a minimized owner is brought back to
                // Normal before the modal dialog appears.
                if (Owner.WindowState == System.Windows.WindowState.Minimized)
                {
                    Owner.WindowState = System.Windows.WindowState.Normal;
                }
                Owner.scanCompletedDialog.Activate();
                Owner.f_hideRightPanel();
                Owner.scanCompletedDialog.btnOK.Content = vqdk.IqdW.LoadString("IDS_OK");

                // Tab picks the icon, header key, count and description key. One Click Care uses
                // the computed GetTotalCount, and every other tab reads its own counter on
                // cqVA.pqVB. A Tab value not listed leaves the image and texts at the dialog's
                // defaults, while the OK button text is still set.
                switch (Tab)
                {
                    case MainWindow.eTab.TbOneClickCare:
                        SetResult("occ-alert-icon.png", "IDS_OCC_SCAN_SUCCESS_HEADER", Owner.GetTotalCount(), "IDS_OCC_SCAN_SUCCESS_DESC");
                        break;
                    case MainWindow.eTab.TbDriverUpdater:
                        SetResult("update_drivers.png", "IDS_DU_SCAN_SUCCESS_HEADER", cqVA.pqVB.QqW7, "IDS_DU_SCAN_SUCCESS_DESC");
                        break;
                    case MainWindow.eTab.TbMalware:
                        SetResult("malware_threats.png", "IDS_MALWARE_SCAN_SUCCESS_HEADER", cqVA.pqVB.BqW4, "IDS_MALWARE_SCAN_SUCCESS_DESC");
                        break;
                    case MainWindow.eTab.TbIdentity:
                        SetResult("identity_traces.png", "IDS_IDENTITY_SCAN_SUCCESS_HEADER", cqVA.pqVB.cqWp, "IDS_IDENTITY_SCAN_SUCCESS_DESC");
                        break;
                    case MainWindow.eTab.TbJunk:
                        SetResult("junk_items.png", "IDS_JUNK_SCAN_SUCCESS_HEADER", cqVA.pqVB.nqWd, "IDS_JUNK_SCAN_SUCCESS_DESC");
                        break;
                    case MainWindow.eTab.TbTemp:
                        SetResult("temp_files.png", "IDS_TEMP_SCAN_SUCCESS_HEADER", cqVA.pqVB.LqWw, "IDS_TEMP_SCAN_SUCCESS_DESC");
                        break;
                    case MainWindow.eTab.TbStartup:
                        SetResult("startup_items.png", "IDS_STARTUP_SCAN_SUCCESS_HEADER", cqVA.pqVB.fqtt, "IDS_STARTUP_SCAN_SUCCESS_DESC");
                        break;
                    case MainWindow.eTab.TbUninstall:
                        SetResult("uninstall_apps.png", "IDS_UNINSTALL_SCAN_SUCCESS_HEADER", cqVA.pqVB.Xqtk, "IDS_UNINSTALL_SCAN_SUCCESS_DESC");
                        break;
                }

                // g6BJ and r6XI run before ShowDialog, which blocks until the dialog closes, so
                // D6Xz runs only after the user dismisses it.
                Owner.g6BJ(Owner.scanCompletedDialog.MainGrid);
                Owner.r6XI(Owner);
                Owner.scanCompletedDialog.ShowDialog();
                Owner.D6Xz(Owner);
            }

            /// <summary>
            /// Sets the dialog's icon, header and description. The count is passed as object, so
            /// int and long counters both format the same way.
            /// </summary>
            private void SetResult(string imageName, string headerKey, object count, string descKey)
            {
                Owner.scanCompletedDialog.img.Source = new BitmapImage(new Uri("..\\Resources\\Latest\\" + imageName, UriKind.Relative));
                // The loaded header text is a format string that receives count as argument {0}.
                // If it were "{0} found" and count were 12, the header would read "12 found". A
                // placeholder above {0} makes string.Format throw FormatException.
                Owner.scanCompletedDialog.txtHeader.Text = string.Format(vqdk.IqdW.LoadString(headerKey), count);
                Owner.scanCompletedDialog.txtDesc.Text = vqdk.IqdW.LoadString(descKey);
            }
        }

        /// <summary>
        /// Captures a path so that the parameterless Run can be handed over as a delegate. When
        /// invoked, it removes that path from the junk list by category.
        /// </summary>
        private sealed class PathAction
        {
            public string Path;
            public MainWindow Owner;

            internal void Run()
            {
                Owner.RemoveItemFromJunkList_CatWise(Path);
            }
        }

        /// <summary>
        /// Matches category rows whose ItemScanArea equals ScanArea by ordinal, case-sensitive
        /// string equality. A null ScanArea matches only rows whose area is also null.
        /// </summary>
        private sealed class ScanAreaFilter
        {
            public string ScanArea;
            public Func<MainWindow.CategoryRow, bool> CachedMatch;

            internal bool IsInArea(MainWindow.CategoryRow c)
            {
                return c.ItemScanArea == ScanArea;
            }
        }

        /// <summary>
        /// Keeps file rows that belong to the captured category's scan area. The comparison is
        /// case-sensitive, and category must be set before use or the call throws
        /// NullReferenceException.
        /// </summary>
        private sealed class CategoryItemFilter
        {
            public MainWindow.CategoryRow category;

            internal bool MatchesCategory(MainWindow.FileResultRow x)
            {
                return x.ItemScanArea == category.ItemScanArea;
            }
        }

        /// <summary>
        /// MatchesItem ignores case, but MatchesCategory does not. With ScanArea "Logs", a file row
        /// with "logs" matches while a category row with "logs" does not.
        /// </summary>
        private sealed class ScanAreaMatcher
        {
            public string ScanArea;

            internal bool MatchesItem(MainWindow.FileResultRow x)
            {
                return string.Equals(x.ItemScanArea, ScanArea, StringComparison.OrdinalIgnoreCase);
            }

            internal bool MatchesCategory(MainWindow.CategoryRow c)
            {
                return c.ItemScanArea == ScanArea;
            }
        }

        /// <summary>
        /// Same rule as ScanAreaFilter: exact, case-sensitive equality of the category row's
        /// ItemScanArea with ScanArea.
        /// </summary>
        private sealed class CategoryAreaFilter
        {
            public string ScanArea;
            public Func<MainWindow.CategoryRow, bool> CachedMatch;

            internal bool IsInArea(MainWindow.CategoryRow c)
            {
                return c.ItemScanArea == ScanArea;
            }
        }

        /// <summary>
        /// Same rule as CategoryItemFilter: a file row matches when its area equals the captured
        /// category's area exactly.
        /// </summary>
        private sealed class SelectedCategoryItemFilter
        {
            public MainWindow.CategoryRow category;

            internal bool MatchesCategory(MainWindow.FileResultRow x)
            {
                return x.ItemScanArea == category.ItemScanArea;
            }
        }

        /// <summary>
        /// Same split as ScanAreaMatcher: case-insensitive for file rows, case-sensitive for
        /// category rows.
        /// </summary>
        private sealed class ScanAreaComparer
        {
            public string ScanArea;

            internal bool MatchesItem(MainWindow.FileResultRow x)
            {
                return string.Equals(x.ItemScanArea, ScanArea, StringComparison.OrdinalIgnoreCase);
            }

            internal bool MatchesCategory(MainWindow.CategoryRow c)
            {
                return c.ItemScanArea == ScanArea;
            }
        }

        /// <summary>
        /// Show fills Result, which the caller reads afterwards.
        /// </summary>
        private sealed class UpdatePrompt
        {
            public bool Result;
            public MainWindow Owner;

            internal void Show()
            {
                // When Oqsf returns true, Result takes the bool that Y6GT returns for the
                // new-update text. Otherwise the same text goes to M6GB and Result is false.
                if (AqsZ.LqsN.Oqsf())
                {
                    Result = Owner.Y6GT(vqdk.IqdW.LoadString("IDS_UPDATER_NEWUPDATE"));
                }
                else
                {
                    // Result is set explicitly so that a value left from an earlier call on the
                    // same object never leaks through this path.
                    Result = false;
                    Owner.M6GB(Owner, vqdk.IqdW.LoadString("IDS_UPDATER_NEWUPDATE"), false);
                }
            }
        }

        /// <summary>
        /// Apply only writes when the old-downloads view exists. While it is null the path is
        /// dropped, not kept for later.
        /// </summary>
        private sealed class ScanningPathSetter
        {
            public MainWindow Owner;
            public string Path;

            internal void Apply()
            {
                if (Owner.ucOldDownloads != null)
                {
                    Owner.ucOldDownloads.txtScanningPath.Text = Path;
                }
            }
        }

        /// <summary>
        /// Same as ScanningPathSetter but targets the large-files view; a null view means the
        /// update is dropped.
        /// </summary>
        private sealed class SecondaryScanningPathSetter
        {
            public MainWindow Owner;
            public string Path;

            internal void Apply()
            {
                if (Owner.ucLargeFiles != null)
                {
                    Owner.ucLargeFiles.txtScanningPath.Text = Path;
                }
            }
        }

        private sealed class JunkScanProgress
        {
            public long Count;
            public long Size;
            public MainWindow Owner;
            public string Path;

            internal void Update()
            {
                // The update is skipped only when both are zero. A count of 0 with a size of 5
                // still goes through.
                if (Count == 0L && Size == 0L)
                {
                    return;
                }

                // The junk results are updated when the global action is Scan or the other action
                // is SCScan. Otherwise only an open cleaning popup shows the count, and if neither
                // holds nothing happens.
                if (MainWindow.Y6Cz == MainWindow.SCAction.Scan || MainWindow.T6j9 == MainWindow.APCAction.SCScan)
                {
                    long count = Count;
                    // The UCResults_Junk view is created on first use, so the InvokeShowScanningPanel call below always has a
                    // target.
                    if (Owner.ucResultsJunk == null)
                    {
                        Owner.ucResultsJunk = new JunkResults.UCResults_Junk();
                    }
                    // Header, no-items view and scanning panel are updated before the shared
                    // counters are written. SetCountOnHome runs last, after nqWd and the junk size
                    // hold the new values.
                    Owner.setJunkCountOnHeader(count);
                    Owner.ShowHideNoItemFoundJunk(count, true, Path);
                    Owner.ucResultsJunk.InvokeShowScanningPanel();
                    // nqWd is the same counter the scan-completion dialog shows for the junk tab.
                    cqVA.pqVB.nqWd = count;
                    cqVA.pqVB.SetJunkSize(Size);
                    Owner.SetCountOnHome();
                }
                else if (Owner.cleaningProcessPopUp != null)
                {
                    ShowCleaningCount(Owner, Count);
                }
            }
        }

        private sealed class TempScanProgress
        {
            public long Count;
            public long Size;
            public MainWindow Owner;
            public string Path;

            internal void Update()
            {
                // Unlike the junk update, this returns when either value is zero. A count of 10
                // with a size of 0 changes nothing.
                if (Count == 0L || Size == 0L)
                {
                    return;
                }

                if (MainWindow.Y6Cz == MainWindow.SCAction.Scan || MainWindow.T6j9 == MainWindow.APCAction.TempScan)
                {
                    // The refresh object copies the count now, so the delayed Refresh passed to
                    // W6XH shows this call's count even if Count changes later.
                    TempCountRefresh refresh = new TempCountRefresh();
                    refresh.Progress = this;
                    refresh.Count = Count;
                    long size = Size;
                    // When both flags are set, the count and size go through NotBelowZero before display.
                    // Convert.ToInt32 throws OverflowException for values above int.MaxValue.
                    if (cqVA.pqVB.sqWW && cqVA.pqVB.hqWk)
                    {
                        refresh.Count = F6tU.h6tV.NotBelowZero(Convert.ToInt32(refresh.Count));
                        size = F6tU.h6tV.NotBelowZero(Convert.ToInt32(size));
                    }
                    // The temp scan item is optional, and its text is only set when it exists.
                    if (Owner.tempScanItem != null)
                    {
                        Owner.tempScanItem.ItemViewDetails.Text = Convert.ToString(refresh.Count);
                    }
                    // SetSystemCleanerSize is called first with the possibly converted size, so the description on
                    // the next lines uses it. It is called again below with the raw Size, which is
                    // the value left stored.
                    cqVA.pqVB.SetSystemCleanerSize(size);
                    if (Owner.ucResultsTemp == null)
                    {
                        Owner.ucResultsTemp = new TempResultsScreen.ucResults_Temp();
                    }
                    Owner.ucResultsTemp.Temporary_Desc.Text = string.Format(vqdk.IqdW.LoadString("IDS_HEADER_NEW_Temporary_DESC"), mT7.fTp.ATr(cqVA.pqVB.cqUp()));
                    // LqWw is the counter the scan-completion dialog shows for the temp tab.
                    cqVA.pqVB.LqWw = refresh.Count;
                    cqVA.pqVB.SetSystemCleanerSize(Size);
                    // Refreshes go through MainWindow.W6XH for every update while the count is below
                    // 100, then only when it is a multiple of 108. For example, 50, 108 and 216
                    // refresh, but 150 does not.
                    if (refresh.Count < 100L || refresh.Count % 108L == 0L)
                    {
                        MainWindow.W6XH(new Action(refresh.Refresh));
                    }
                    // The home counts are updated on every call, even when the header refresh
                    // above is skipped.
                    Owner.SetCountOnHome();
                }
                else if (Owner.cleaningProcessPopUp != null)
                {
                    ShowCleaningCount(Owner, Count);
                }
            }
        }

        /// <summary>
        /// Rebuilds the cleaning label as two runs with fixed colors: the localized label plus a
        /// space, then the count plus a space, so a count of 42 ends with "42 ". Clearing the
        /// inlines first keeps only the latest count instead of appending one per call.
        /// </summary>
        private static void ShowCleaningCount(MainWindow owner, long count)
        {
            owner.cleaningProcessPopUp.lblCleaningPath.Visibility = System.Windows.Visibility.Visible;
            owner.cleaningProcessPopUp.lblCleaningPath.Inlines.Clear();
            Run label = new Run(vqdk.IqdW.LoadString("IDS_MSG_CleaningPath") + " ");
            label.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFFFFF");
            owner.cleaningProcessPopUp.lblCleaningPath.Inlines.Add(label);
            Run value = new Run(Convert.ToString(count) + " ");
            value.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#82CAF6");
            owner.cleaningProcessPopUp.lblCleaningPath.Inlines.Add(value);
        }

        /// <summary>
        /// Count is fixed when the object is built. Owner and Path are read through Progress when
        /// Refresh runs, so they are whatever that progress object holds at that time.
        /// </summary>
        private sealed class TempCountRefresh
        {
            public long Count;
            public MainWindow.TempScanProgress Progress;

            internal void Refresh()
            {
                Progress.Owner.setTempCountOnHeader(Count);
                Progress.Owner.ShowHideNoItemFoundTemp(Count, true, Progress.Path);
            }
        }

        /// <summary>
        /// Each handler passes the product's EULA or privacy policy value as text to the window's
        /// link handler. The two handlers in each pair are identical, so either can be attached to
        /// an element. Product.Value must be non-null.
        /// </summary>
        private sealed class ProductLinkHandlers
        {
            public KeyValuePair<short, UtilityKitProducts.UtilityKitProduct> Product;
            public MainWindow Owner;

            internal void OnEulaMouseDown(object sender, MouseButtonEventArgs e)
            {
                Owner.UKIEula_MouseLeftButtonDown(sender, e, Product.Value.EULA.ToString());
            }

            internal void OnEulaTextMouseDown(object sender, MouseButtonEventArgs e)
            {
                Owner.UKIEula_MouseLeftButtonDown(sender, e, Product.Value.EULA.ToString());
            }

            internal void OnPrivacyPolicyMouseDown(object sender, MouseButtonEventArgs e)
            {
                Owner.UKIEula_MouseLeftButtonDown(sender, e, Product.Value.PrivacyPolicy.ToString());
            }

            internal void OnPrivacyPolicyTextMouseDown(object sender, MouseButtonEventArgs e)
            {
                Owner.UKIEula_MouseLeftButtonDown(sender, e, Product.Value.PrivacyPolicy.ToString());
            }
        }

        /// <summary>
        /// All four click handlers forward to RunAction with the same arguments, so they differ
        /// only in which control subscribes to them.
        /// </summary>
        private sealed class ProductActionHandlers
        {
            public bool Option;
            public string FirstValue;
            public string SecondValue;
            public MainWindow.ProductLinkHandlers Links;

            internal void OnFirstClick(object sender, RoutedEventArgs e)
            {
                RunAction(sender, e);
            }

            internal void OnSecondClick(object sender, RoutedEventArgs e)
            {
                RunAction(sender, e);
            }

            internal void OnThirdClick(object sender, RoutedEventArgs e)
            {
                RunAction(sender, e);
            }

            internal void OnFourthClick(object sender, RoutedEventArgs e)
            {
                RunAction(sender, e);
            }

            private void RunAction(object sender, RoutedEventArgs e)
            {
                // The install URL and product name come from the linked product, and Option,
                // FirstValue and SecondValue are passed through unchanged.
                Links.Owner.cBtnInstall_Click(sender, e, Links.Product.Value.GetInstallUrl().ToString(), Links.Product.Value.ProductName.ToString(), Option, FirstValue, SecondValue);
            }
        }

        private sealed class TrayNagPresenter
        {
            public MainWindow Owner;
            public MainWindow.eTrayNagEvents NagEvent;
            public bool DelayIfShown;
            public string ItemName;

            internal void Show()
            {
                if (Owner.trayNagEvents != null)
                {
                    // Tag holds the int value of the event the open alert was built for, and the
                    // cast throws if Tag is not a boxed int. When this is a startup alert, the
                    // open alert's Tag is 5 and DelayIfShown is set, the open alert is kept, a
                    // timer is armed and the method returns without building a new alert.
                    if (NagEvent == MainWindow.eTrayNagEvents.StartupAlert && (int)Owner.trayNagEvents.Tag == 5 && DelayIfShown)
                    {
                        // Timer intervals are in milliseconds, so 27000 means 27 seconds.
                        Owner.EventsNotifierTimer_startupOverInstall.Interval = 27000d;
                        // Removing EventsNotifierTimer_startupOverInstall_Elapsed before adding it keeps exactly one subscription, so
                        // repeated delayed alerts do not fire the handler more than once per tick.
                        Owner.EventsNotifierTimer_startupOverInstall.Elapsed -= Owner.EventsNotifierTimer_startupOverInstall_Elapsed;
                        Owner.EventsNotifierTimer_startupOverInstall.Elapsed += Owner.EventsNotifierTimer_startupOverInstall_Elapsed;
                        Owner.EventsNotifierTimer_startupOverInstall.Enabled = true;
                        Owner.EventsNotifierTimer_startupOverInstall.Start();
                        // The item name goes into the static MainWindow.u6jp, so it outlives this
                        // presenter object.
                        MainWindow.u6jp = ItemName;
                        return;
                    }
                    // Any other open alert is closed and replaced, so at most one tray alert is
                    // referenced by trayNagEvents at a time.
                    Owner.trayNagEvents.Close();
                    Owner.trayNagEvents = null;
                }

                // Tag records the event so that a later call can check what kind of alert is open.
                Owner.trayNagEvents = new EventsTrayNag.TrayNagEvents();
                Owner.trayNagEvents.Tag = (int)NagEvent;
                Owner.trayNagEvents.lblAppName.Text = vqdk.IqdW.LoadString("IDS_DU_APP_NAME");
                Owner.trayNagEvents.txtRecommended.Text = vqdk.IqdW.LoadString("IDS_UK_PRD_DESC") + ":";
                Owner.trayNagEvents.lnkUpgrade.Text = vqdk.IqdW.LoadString("IDS_EVENTS_NAG_UPGRADE");
                Owner.trayNagEvents.BtnNagRunScan.Content = vqdk.IqdW.LoadString("IDS_EVENTS_NAG_SCAN_NOW");
                // Every alert starts with the IDS_NAME label. The recycle bin case replaces it,
                // because SetItemLine clears the inlines before adding new ones.
                SetItemLine("IDS_NAME");

                // An event value not listed leaves the icon, heading and description unset and
                // reports nothing, yet the alert is still shown.
                switch (NagEvent)
                {
                    case MainWindow.eTrayNagEvents.RecycleBinAlert:
                        SetNagText("recycleBin_item.png", "IDS_STR_RECYCLE_BIN_ALERT", "IDS_STR_RECYCLE_BIN_DESC");
                        SetItemLine("IDS_STR_SCAN_JUNK_DETAILS_ITEMS");
                        ReportShown(MainWindow.Nags.NagEventJunkFound);
                        break;
                    case MainWindow.eTrayNagEvents.CrashProgramAlert:
                        SetNagText("applicationCrash.png", "IDS_STR_PROGRAM_CRASHED", "IDS_STR_PROGRAM_CRASHED_DESC");
                        ReportShown(MainWindow.Nags.NagEventProgramCrached);
                        break;
                    case MainWindow.eTrayNagEvents.NewDeviceAlert:
                        SetNagText("new_device_found.png", "IDS_STR_NEW_DEVICE_FOUND", "IDS_STR_NEW_DEVICE_FOUND_DESC");
                        ReportShown(MainWindow.Nags.NagEventNewDeviceAlert);
                        break;
                    case MainWindow.eTrayNagEvents.StartupAlert:
                        SetNagText("Startup_item.png", "IDS_STR_NEW_STARTUP_FOUND", "IDS_STR_NEW_STARTUP_FOUND_DESC");
                        ReportShown(MainWindow.Nags.NagEventStartupAlert);
                        break;
                    case MainWindow.eTrayNagEvents.SoftwareInstallAlert:
                        SetNagText("softwareInstall.png", "IDS_STR_NEW_SOFTWARE_INSTALLED", "IDS_STR_NEW_SOFTWARE_INSTALLED_DESC");
                        ReportShown(MainWindow.Nags.NagEventSoftwareInstallAlert);
                        break;
                    case MainWindow.eTrayNagEvents.SoftwareUninstallAlert:
                        SetNagText("software_uninstall.png", "IDS_STR_NEW_SOFTWARE_UNINSTALLED", "IDS_STR_NEW_SOFTWARE_UNINSTALLED_DESC");
                        ReportShown(MainWindow.Nags.NagEventSoftwareUninstallAlert);
                        break;
                }

                Owner.AdjustEventsNagForLanguage();
                // Each handler is removed before it is added, so it ends up subscribed exactly
                // once. On a freshly created alert the removal simply has no effect.
                Owner.trayNagEvents.BtnNagRunScan.Click -= Owner.BtnNagRunScan_Click;
                Owner.trayNagEvents.BtnNagRunScan.Click += Owner.BtnNagRunScan_Click;
                Owner.trayNagEvents.lnkUpgrade.MouseDown -= Owner.BtnUpgrade_TrayNagEvents_Click;
                Owner.trayNagEvents.lnkUpgrade.MouseDown += Owner.BtnUpgrade_TrayNagEvents_Click;
                Owner.trayNagEvents.CloseICon.MouseDown -= Owner.btnCloseTrayNagEvents_MouseDown;
                Owner.trayNagEvents.CloseICon.MouseDown += Owner.btnCloseTrayNagEvents_MouseDown;
                Owner.trayNagEvents.btnSettings.Click -= Owner.H6Td;
                Owner.trayNagEvents.btnSettings.Click += Owner.H6Td;
                Owner.trayNagEvents.Activate();
                Owner.trayNagEvents.Topmost = true;
                Owner.trayNagEvents.Show();
            }

            private void SetItemLine(string labelKey)
            {
                Owner.trayNagEvents.EventsNagProgramName.Inlines.Clear();
                // Only the label run gets its own color, weight and size. ItemName is added as a
                // plain string, which WPF wraps in a Run with the default style.
                Run label = new Run(vqdk.IqdW.LoadString(labelKey) + ": ");
                label.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#DFDFDF");
                label.FontWeight = FontWeights.Normal;
                label.FontSize = 13d;
                Owner.trayNagEvents.EventsNagProgramName.Inlines.Add(label);
                Owner.trayNagEvents.EventsNagProgramName.Inlines.Add(ItemName);
            }

            private void SetNagText(string iconName, string headingKey, string descKey)
            {
                // Alert icons are loaded from the EventsNag subfolder, unlike the scan dialog
                // icons one level up.
                Owner.trayNagEvents.EventsNagIcon.Source = new BitmapImage(new Uri("..\\Resources\\Latest\\EventsNag\\" + iconName, UriKind.Relative));
                Owner.trayNagEvents.EventsNagHeading.Text = vqdk.IqdW.LoadString(headingKey);
                Owner.trayNagEvents.EventsNagDesc.Text = vqdk.IqdW.LoadString(descKey);
            }

            private void ReportShown(MainWindow.Nags nag)
            {
                // The nag name is stored in the static H62x and also passed to b6Bl together with
                // the name of AppActions.Show. The remaining arguments are fixed.
                MainWindow.H62x = nag.ToString();
                Owner.b6Bl(nag.ToString(), MainWindow.AppActions.Show.ToString(), true, true, "", "", "", "", "");
            }
        }

        private sealed partial class NagCountdownContext
        {
            /// <summary>
            /// Remaining and Owner are public fields that the creator of this context assigns
            /// directly.
            /// </summary>
            public TimeSpan Remaining;
            public MainWindow Owner;
        }
    }
}
