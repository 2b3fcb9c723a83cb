/*
 * Drives the main window's scan screens and defines the row and interop types they use. The update
 * methods show or hide scanning animations and enable or disable stop, rescan and clean buttons on
 * the temp-files, identity, junk, malware and driver views. They decide from counters and flags
 * held on pqVB, with pqVB.Iqts marking a stopped scan. Several paths end a scan by decrementing
 * the shared counter pqVB.jqta and then calling enableDisable_IndividualScan(true, false). The row
 * classes carry detected files and categories into the grids. NativeRect and MonitorInfo mirror
 * Win32 layouts, and aqlj wraps the Windows Forms wait cursor in a disposable scope.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using cqVA;

namespace i6kl
{
    public partial class MainWindow : Window
    {
        #region "UPDATE UI"

        /// <summary>
        /// Restores the temp-files view when its scan ends. It reads and writes WPF controls
        /// directly, so it has to run on the window's dispatcher thread, whatever its name says
        /// about where the work came from.
        /// </summary>
        private void UpdateRecommendationUIfromBGThread()
        {
            // A stopped scan (pqVB.Iqts true) keeps the stop button visible and skips EnableDisableTempControl(true).
            if (!pqVB.Iqts)
            {
                ucResultsTemp.TempStopScanBtn.Visibility = Visibility.Collapsed;
                EnableDisableTempControl(true);
            }

            // pqVB.jqta is decremented here and in two other methods, each time followed by
            // enableDisable_IndividualScan(true, false). Each path that finishes must decrement once, or the count never
            // reaches its end value.
            if (C6Ch)
            {
                pqVB.jqta = pqVB.jqta - 1;
                enableDisable_IndividualScan(true, false);
            }

            // This runs whether or not the scan was stopped, so the empty-result panel always
            // follows the current temp count pqVB.LqWw.
            ShowHideNoItemFoundTemp(pqVB.LqWw, false, "");
        }

        private void RunPostScanUpdate()
        {
            displayRBProgress();
        }

        private void UpdateRecycleBinTabSize()
        {
            // A zero size clears the tab's tag, so no size is attached. Any other value gets
            // whatever mT7.fTp.ATr returns for pqVB.NqW9.
            if (pqVB.NqW9 == 0)
                TbRecycleBin.Tag = null;
            else
                TbRecycleBin.Tag = mT7.fTp.ATr(pqVB.NqW9);
        }

        private void UpdatePrivacyTraceScanStart()
        {
            if ((identityScanItem == null))
                identityScanItem = new ScanItemViews.ucScanItems();

            // Unlike the other identity methods, this one dereferences ucIdentityProtector without
            // a null check, so that view must already exist when the scan starts.
            ucIdentityProtector.ScanProgressDesc.Text = vqdk.IqdW.LoadString("IDS_HEADER_SCANNING");
            identityScanItem.ScanningGif.Visibility = Visibility.Visible;
        }

        private void ShowIdentityRescanButton()
        {
            ucIdentityProtector.AIPRescanBtn.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// pqVB.uqDC works as a one-shot flag. It is cleared after the decrement, so a second call
        /// for the same scan leaves pqVB.jqta unchanged instead of counting it twice. SetOCCTag
        /// runs before the individual-scan controls are re-enabled.
        /// </summary>
        private void UpdateIdentityProtectorHeader()
        {
            h6CL.ShowHideNoItemFoundIdentity(pqVB.cqWp, false, "");
            if (pqVB.uqDC)
            {
                pqVB.jqta = pqVB.jqta - 1;
                SetOCCTag();
                enableDisable_IndividualScan(true, false);
                pqVB.uqDC = false;
            }
        }

        /// <summary>
        /// Does nothing when the identity view has not been created yet.
        /// </summary>
        private void DisableIdentityCleanButtons()
        {
            if (ucIdentityProtector != null)
            {
                ucIdentityProtector.SetControlsEnabled(false);
            }
        }

        /// <summary>
        /// Puts the identity tab into its protected state: the list is unbound and both the rescan
        /// and clean buttons are disabled. ucIdentityProtector is null-checked for the button calls and for the
        /// ItemsSource assignment below.
        /// </summary>
        private void EnableProtected()
        {
            if (ucIdentityProtector != null)
            {
                ucIdentityProtector.ShowScanningPanel();
                ucIdentityProtector.AIPRescanBtn.IsEnabled = false;
                ucIdentityProtector.SetControlsEnabled(false);
            }

            // Creates identityScanItem on demand so later code that toggles its ScanningGif finds an instance.
            // The same lazy creation happens in UpdatePrivacyTraceScanStart.
            if ((identityScanItem == null))
                identityScanItem = new ScanItemViews.ucScanItems();
            if (ucIdentityProtector != null)
                ucIdentityProtector.dgIdentyProtectorList.ItemsSource = null;

        }

        /// <summary>
        /// Despite its name, this hides the identity scanning panel. When f6Cf is set, it also
        /// takes its one decrement of pqVB.jqta, like the temp and identity-header paths.
        /// </summary>
        private void DisableCleanNowButton()
        {
            if (ucIdentityProtector != null)
            {
                ucIdentityProtector.HideScanningPanel();
            }

            if (f6Cf)
            {
                pqVB.jqta = pqVB.jqta - 1;
                enableDisable_IndividualScan(true, false);
            }
        }

        /// <summary>
        /// Leaves the identity view in a busy state. The scanning panel is shown and the rescan,
        /// clean and upper clean-now buttons are all disabled. UpdatePrivacyTraceScanCompleted is
        /// where rescan and the clean controls are turned back on.
        /// </summary>
        private void OnPrivacyTraceBGWorkerRunWorkerCompleted()
        {
            if (ucIdentityProtector != null)
            {
                ucIdentityProtector.ShowScanningPanel();
                ucIdentityProtector.AIPRescanBtn.IsEnabled = false;
                ucIdentityProtector.AIPCleanBtn.IsEnabled = false;
                ucIdentityProtector.btnCleanNowUpper.IsEnabled = false;
            }
        }

        /// <summary>
        /// Only hides the identity scanning panel; no button state changes here.
        /// </summary>
        private void EnableStopScanButton()
        {
            if (ucIdentityProtector != null)
            {
                ucIdentityProtector.HideScanningPanel();
            }

        }


        /// <summary>
        /// Ends an identity scan. It hides the animation and reloads the stored results, then picks
        /// the button states from the stop flag and the counts.
        /// </summary>
        private void UpdatePrivacyTraceScanCompleted()
        {
            if ((identityScanItem != null))
                identityScanItem.ScanningGif.Visibility = Visibility.Collapsed;

            if (ucIdentityProtector != null)
            {
                ucIdentityProtector.LoadPreviousScan();

                if (!pqVB.Iqts)
                {
                    // Clean controls are re-enabled only when pqVB.rqto is positive. At zero they
                    // keep whatever state they had, for example the disabled state set by
                    // OnPrivacyTraceBGWorkerRunWorkerCompleted.
                    if (pqVB.rqto > 0)
                    {
                        ucIdentityProtector.SetControlsEnabled(true);
                    }
                    ucIdentityProtector.AIPStopScanBtn.Visibility = Visibility.Collapsed;
                    ucIdentityProtector.AIPRescanBtn.IsEnabled = true;
                }
                else
                    ucIdentityProtector.AIPRescanBtn.IsEnabled = false;

            }
            // The completion dialog needs every condition to hold: identity items found, a scan
            // that was not stopped, f6Cf set, and tab index 5 selected. With 3 items found but
            // another tab selected, no dialog is shown.
            if (pqVB.cqWp > 0 && !pqVB.Iqts && f6Cf && this.APCTabControl.SelectedIndex == 5)
            {
                h6CL.ShowScanCompletedDialog(eTab.TbIdentity);
            }


        }


        /// <summary>
        /// Starts an identity protection scan, passing true.
        /// </summary>
        private void UpdateTrueSweepScanStart()
        {
            ScanIdentityProtection(true);
        }


        /// <summary>
        /// No null check on ucIdentityProtector here or in UpdateIdentityCleaningStop, so both
        /// require the identity view to exist.
        /// </summary>
        private void UpdateIdentityCleaningStart()
        {
            ucIdentityProtector.SetHeaderEnabled(true);
            ucIdentityProtector.ScanProgressDesc.Text = vqdk.IqdW.LoadString("IDS_HEADER_CLEANING");
        }


        private void UpdateIdentityCleaningStop()
        {
            if ((identityScanItem != null))
                identityScanItem.ScanningGif.Visibility = Visibility.Collapsed;
            ucIdentityProtector.SetHeaderEnabled(false);
        }


        /// <summary>
        /// Each animation is shown only when its scan item exists and its count on pqVB is above
        /// zero. A zero count does not collapse an animation that is already visible.
        /// </summary>
        private void ShowScanningIndicators()
        {
            if ((malwareScanItem != null) && pqVB.BqW4 > 0)
                malwareScanItem.ScanningGif.Visibility = Visibility.Visible;

            if ((junkScanItem != null) && pqVB.nqWd > 0)
                junkScanItem.ScanningGif.Visibility = Visibility.Visible;

            if ((driverScanItem != null) && pqVB.QqW7 > 0)
                driverScanItem.ScanningGif.Visibility = Visibility.Visible;

            if ((tempScanItem != null) && pqVB.LqWw > 0)
                tempScanItem.ScanningGif.Visibility = Visibility.Visible;

            if ((identityScanItem != null) && pqVB.cqWp > 0)
                identityScanItem.ScanningGif.Visibility = Visibility.Visible;
        }


        private void UpdateUnUsedAppHeader()
        {
            if ((tempScanItem != null))
            {
                tempScanItem.ScanningGif.Visibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Locks the system-status tab and the scan view's clean, upper clean and rescan buttons,
        /// and hides export-log and stop-scan. Nothing in this method turns them back on.
        /// </summary>
        private void DisableAllAppTabs()
        {
            TbSystemStatus.IsEnabled = false;
            ucScan.btnCleanNow.IsEnabled = false;
            ucScan.btnCleanNowUpper.IsEnabled = false;
            ucScan.btnRescan.IsEnabled = false;
            ucScan.btnExportLog.Visibility = Visibility.Collapsed;
            ucScan.btnStopScan.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Writes the junk count to the header before hiding the animation. When junkScanItem is
        /// null, both steps are skipped.
        /// </summary>
        private void UpdateStorageTrueSweepGridView()
        {
            if ((junkScanItem != null))
            {
                setJunkCountOnHeader(pqVB.nqWd);
                junkScanItem.ScanningGif.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Unbinds the temp categories so stale rows disappear while cleaning runs. This
        /// dereferences ucResultsTemp without a check.
        /// </summary>
        private void ResetTempFilesGridView()
        {
            ucResultsTemp.ShowScanningPanel();
            ucResultsTemp.itemTempCategory.ItemsSource = null;
            ucResultsTemp.ScanProgressDesc.Text = vqdk.IqdW.LoadString("IDS_HEADER_CLEANING");
        }

        private void UpdateUnUsedAppHeaderFinal()
        {
            if ((tempScanItem != null))
            {
                // The temp count is shown as plain text, so 0 displays as "0" rather than being
                // hidden.
                tempScanItem.ItemViewDetails.Text = Convert.ToString(pqVB.LqWw);
                tempScanItem.ScanningGif.Visibility = Visibility.Collapsed;
            }
        }
        #endregion

        #region "GRID OBJECTLIST STRUCT"

        /// <summary>
        /// One detected file as a grid row. Its properties raise no change notifications, so the
        /// grid shows the values present when the row was bound.
        /// </summary>
        public class FileResultRow
        {
            public String ItemScanArea { get; set; }

            public String DetectedItem { get; set; }
            public String ScanArea { get; set; }
            public BitmapImage icon { get; set; }
            public String FileSize { get; set; }
            public Int64 UniqueID { get; set; }
            public String DateModified { get; set; }
            public String ViewDetails { get; set; }
            public String ManualFix { get; set; }
            public String Filepath { get; set; }
            // What a file's manual-fix link hands to the junk and temp clean: "path|category".
            public String ManualFixTag { get { return Filepath + "|" + ItemScanArea; } }
            // The raw byte count beside the formatted FileSize.
            private long size;
            /// <summary>
            /// The byte count is exposed only through methods, so WPF bindings cannot reach it. It
            /// reads 0 until SetSize is called.
            /// </summary>
            public long GetSize() { return size; }
            public void SetSize(long value) { size = value; }
        }

        /// <summary>
        /// One detection as a grid row. Key and full name are kept behind methods, so they stay out
        /// of data binding.
        /// </summary>
        public class DetectionRow
        {
            public String ScanID { get; set; }
            public String ScanName { get; set; }
            public String CategoryName { get; set; }
            public String DetectedItem { get; set; }
            public String ManualFix { get; set; }
            public String ScanArea { get; set; }
            public BitmapImage icon { get; set; }
            // The item's group key (its name) and its full name as the scanner reports it.
            private string key, fullName;
            public string GetKey() { return key; }
            public void SetKey(string value) { key = value; }
            public string GetFullName() { return fullName; }
            public void SetFullName(string value) { fullName = value; }
        }

        /// <summary>
        /// A category header row. Only CategorySize and ItemCount raise PropertyChanged. Changing
        /// ItemName, CategoryName, IsExpanded or the other plain setters after binding does not
        /// refresh the view.
        /// </summary>
        public class CategoryRow : INotifyPropertyChanged
        {
            private string _CategorySize;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private ImageSource _ItemSource;
            public ImageSource ItemSource
            {
                get
                {
                    return _ItemSource;
                }
                set
                {
                    _ItemSource = value;
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string _ItemScanArea;
            public string ItemScanArea
            {
                get
                {
                    return _ItemScanArea;
                }
                set
                {
                    _ItemScanArea = value;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string _ItemName;
            public string ItemName
            {
                get
                {
                    return _ItemName;
                }
                set
                {
                    _ItemName = value;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string _CategoryName;
            public string CategoryName
            {
                get
                {
                    return _CategoryName;
                }
                set
                {
                    _CategoryName = value;
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private int _ItemCount;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string _ManualFix;
            public string ManualFix
            {
                get
                {
                    return _ManualFix;
                }
                set
                {
                    _ManualFix = value;
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string _ViewDetails;
            public string ViewDetails
            {
                get
                {
                    return _ViewDetails;
                }
                set
                {
                    _ViewDetails = value;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private bool _IsExpanded;

            // The full name of the group's first item; the ignore menu keys on it.
            private string fullName;
            public string GetFullName() { return fullName; }
            public void SetFullName(string value) { fullName = value; }

            public event PropertyChangedEventHandler PropertyChanged;

            public string CategorySize
            {
                get { return _CategorySize; }
                set
                {
                    _CategorySize = value;
                    NotifyPropertyChanged("CategorySize");
                }
            }
            public int ItemCount
            {
                get { return _ItemCount; }
                set
                {
                    _ItemCount = value;
                    NotifyPropertyChanged("ItemCount");
                }
            }

            public bool IsExpanded
            {
                get
                {
                    return _IsExpanded;
                }
                set
                {
                    _IsExpanded = value;
                }
            }

            // What the category's manual-fix link hands to the clean by category: its name and count.
            public Tuple<string, int> ManualFixTag { get { return Tuple.Create(ItemScanArea, ItemCount); } }

            /// <summary>
            /// Copying the handler to a local first means an unsubscribe between the null check and
            /// the call cannot cause a null invocation.
            /// </summary>
            protected void NotifyPropertyChanged(string name)
            {
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(name));
                }
            }
        }

        #region "GRID OBJECTLIST-STRUCT-OFFLINE-USE"
        /// <summary>
        /// A category row for offline use with a numeric size and count. GetItemScanArea and
        /// SetItemScanArea wrap the public ItemScanArea property, so both routes read and write the
        /// same value.
        /// </summary>
        public class OfflineCategoryRow
        {
            public String ItemScanArea { get; set; }
            public String ScanArea { get; set; }
            public String CategoryName { get; set; }
            public long CategorySize { get; set; }
            public int Count { get; set; }
            private string fullName;
            public string GetItemScanArea() { return ItemScanArea; }
            public void SetItemScanArea(string value) { ItemScanArea = value; }
            public string GetFullName() { return fullName; }
            public void SetFullName(string value) { fullName = value; }
        }
        #endregion
        #endregion

        /// <summary>
        /// Sequential layout keeps First before Second in memory, so the pair marshals as two
        /// consecutive ints.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct IntPair
        {
            public int First;
            public int Second;
            public IntPair(int x, int y)
            {
                First = x;
                Second = y;
            }
        }
        #region "STRUCT"
        /// <summary>
        /// A class with a Win32 monitor-info layout: a size field, the monitor and work rectangles,
        /// then flags. Being a class, it is passed to native code by reference.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public class MonitorInfo
        {
            public int cbSize;
            public NativeRect rcMonitor;
            public NativeRect rcWork;
            public int dwFlags;

            public MonitorInfo()
            {
                // Native code reads cbSize to know which structure it was given. Here that is 4 +
                // 16 + 16 + 4 = 40 bytes, because each NativeRect holds four ints.
                cbSize = Marshal.SizeOf(typeof(MonitorInfo));
                rcMonitor = new NativeRect();
                rcWork = new NativeRect();
                dwFlags = 0;
            }
        }

        /// <summary>
        /// A Win32-style rectangle stored as edges, not as origin and size.
        /// </summary>
        public struct NativeRect
        {
            public int left;
            public int top;
            public int right;
            public int bottom;

            /// <summary>
            /// Empty is the default value with all four edges at zero. ToString and == compare
            /// against it field by field.
            /// </summary>
            public static readonly NativeRect Empty;
            public int Width
            {
                get
                {
                    // Width uses the absolute difference but Height does not. With left 10 and
                    // right 4, Width is 6. With top 10 and bottom 4, Height is -6.
                    return Math.Abs(right - left);
                }
            }
            public int Height
            {
                get
                {
                    return bottom - top;
                }
            }

            public NativeRect(int left, int top, int right, int bottom)
            {
                this.left = left;
                this.top = top;
                this.right = right;
                this.bottom = bottom;
            }

            public NativeRect(NativeRect YqlA)
            {
                this.left = YqlA.left;
                this.top = YqlA.top;
                this.right = YqlA.right;
                this.bottom = YqlA.bottom;
            }

            public bool IsEmpty()
            {

                // Edges that touch count as empty. (5,5,5,9) is empty because left equals right,
                // even though its height is 4.
                return (left >= right || top >= bottom);
            }

            public override string ToString()
            {
                // Only the all-zero rectangle prints as "RECT {Empty}". (5,5,5,5) is also empty by
                // IsEmpty, yet it prints its coordinates.
                if (this == Empty)
                {
                    return "RECT {Empty}";
                }

                return "RECT { left : " + left + " / top : " + top + " / right : " + right + " / bottom : " + bottom + " }";
            }

            public override bool Equals(object obj)
            {
                if (!(obj is NativeRect))
                {
                    // A null or non-rectangle argument returns false before the unboxing cast
                    // runs.
                    return false;
                }

                return (this == (NativeRect)obj);
            }

            public override Int32 GetHashCode()
            {
                // int.GetHashCode returns the value itself, so this is the sum of the edges.
                // (1,2,3,4) and (4,3,2,1) both hash to 10, and Equals still tells them apart. A
                // large sum wraps around in the default unchecked context.
                return left.GetHashCode() + top.GetHashCode() + right.GetHashCode() + bottom.GetHashCode();
            }

            public static bool operator ==(NativeRect rect1, NativeRect rect2)
            {
                return (rect1.left == rect2.left && rect1.top == rect2.top && rect1.right == rect2.right && rect1.bottom == rect2.bottom);
            }

            public static bool operator !=(NativeRect rect1, NativeRect rect2)
            {
                return !(rect1 == rect2);
            }
        }
        #endregion
        #region "OBJECTS CLASS"
        /// <summary>
        /// A disposable wait-cursor scope: construction turns the wait cursor on and Dispose turns
        /// it off, so it fits a using block. The state is a single flag, not a count, so disposing
        /// an inner scope turns the cursor off while an outer one is still alive.
        /// </summary>
        public class aqlj : IDisposable
        {
            /// <summary>
            /// Static, so the handle given to the ref constructor is kept for every later instance,
            /// including ones made with the parameterless constructor.
            /// </summary>
            private static IntPtr windowHandle = IntPtr.Zero;

            public aqlj()
            {
                SetWaitCursor(true);
            }
            public aqlj(ref IntPtr hndl)
            {
                windowHandle = hndl;

                SetWaitCursor(true);
            }
            public void Dispose()
            {
                SetWaitCursor(false);
            }

            [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage")]
            private static extern IntPtr SendMessage(IntPtr p0, int p1, IntPtr p2, IntPtr p3);

            public static bool IsWaitCursor()
            {
                // Reads the Windows Forms application-wide flag, not any WPF cursor setting.
                return System.Windows.Forms.Application.UseWaitCursor;
            }

            public static void SetWaitCursor(bool f_TurnOn)
            {
                // Returning early when the flag already matches means no message is sent when
                // nothing changes.
                if ((f_TurnOn == System.Windows.Forms.Application.UseWaitCursor))
                {
                    return;
                }
                System.Windows.Forms.Application.UseWaitCursor = f_TurnOn;
                // Without a stored handle, only the flag changes and no message is posted to a
                // window.
                if (!(windowHandle == System.IntPtr.Zero))
                {
                    // Need to call this to force the update
                    // Just setting the property is not enough
                    // (message id = 0x20/All)
                    const int msgID = 32;

                    const int forceUpdate = 1;

                    SendMessage(windowHandle, msgID, windowHandle, ((System.IntPtr)forceUpdate));
                }
            }
        }
        #endregion

        #region "STRUCT-OFFLINE"
        public partial class OfflineFileRow
        {
            /// <summary>
            /// Offline file data kept as raw strings: hash, size and date are stored as given and
            /// never parsed.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string _ScanArea;
            public string ScanArea
            {
                get
                {
                    return _ScanArea;
                }
                set
                {
                    _ScanArea = value;
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string _Hash;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string _Size;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string _Date;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string _FileName;
            public string hash
            {
                get
                {
                    return _Hash;
                }
                set
                {
                    _Hash = value;
                }
            }
            public string size
            {
                get
                {
                    return _Size;
                }
                set
                {
                    _Size = value;
                }
            }
            public string date
            {
                get
                {
                    return _Date;
                }
                set
                {
                    _Date = value;
                }
            }
            /// <summary>
            /// FileName has no setter, so only code inside the class can give it a value through
            /// _FileName. Until then it reads null.
            /// </summary>
            public string FileName
            {
                get
                {
                    return _FileName;
                }
            }
        }
        #endregion
    }
}
