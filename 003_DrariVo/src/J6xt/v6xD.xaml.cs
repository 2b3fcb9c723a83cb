/*
 * Hosts two tabs, old downloads and large files, each showing a list view owned by the main window
 * (`MainWindow.h6CL`). Every tab change goes through `SelectTab`: mouse clicks on tab headers are
 * routed to it, and arrow keys are swallowed. `SelectTab` sets index 3 (old downloads) or 1 (large
 * files), creates the child view if needed, places it in the tab, swaps the header icons and then
 * asks for a refresh. Each refresh hands `UpdateOldDownloadsUI` or `UpdateLargeFilesUI` to
 * `MainWindow.W6XH`; these rebuild headings, count badges and buttons from the `cqVA.pqVB`
 * counters and the `ScanStatus` sizes. The header area is shared by both tabs and is switched by
 * `ShowHideScanHeader` for the selected tab only, while the scan, stop and clean buttons forward
 * to the child views' own handlers.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using DrariVo.Helpers;
using i6kl;
using MainWindow = i6kl.MainWindow;
using DrariVo.Logging;
using DrariVo.Models;
using DrariVo.Settings;

namespace J6xt
{
  public partial class v6xD : UserControl, IComponentConnector
  {
    public static StringBuilder StatusBuilder = new StringBuilder(11);
    public Window ParentWindow;

    /// <summary>The scan state of the two lists, which the program keeps nowhere else; the large-files list sets it.</summary>
    public static class ScanStatus
    {
      /// <summary>
      /// `SelectTab` and `ShowHideScanHeader` read these flags to choose between the idle header
      /// and the scanning panel; nothing in this control sets them.
      /// </summary>
      public static bool IsOldDownloadsScanning, IsLargeFilesScanning;
      /// <summary>
      /// The update methods format these byte totals into the description line under each tab's
      /// heading.
      /// </summary>
      public static long OldDownloadsSize, LargeFilesSize;
      /// <summary>1 once a large-files scan has started; OldDownloadsStatus the same for old downloads.</summary>
      public static int Status, OldDownloadsStatus;
      /// <summary>What the last large-files clean removed.</summary>
      public static long CleanedCount, CleanedSize;
    }
    public JdY.RdI Log = new JdY.RdI();

    /// <summary>
    /// `InitializeComponent` must run first because `LoadStrings` and `ApplyLanguageLayout` write
    /// to the named elements it creates. If any step throws, the later steps are skipped and only a
    /// log entry is left.
    /// </summary>
    public v6xD(Window parentWindow)
    {
      try
      {
        this.InitializeComponent();
        this.LoadStrings();
        this.ParentWindow = parentWindow;
        this.ApplyLanguageLayout();
      }
      catch (Exception ex)
      {
        this.Log.cV6("Exception | UCRescueCentre() | " + ex.Message);
      }
    }

    /// <summary>
    /// `Dispatcher.Invoke` is synchronous: the caller waits until the action has run on the UI
    /// thread, and a caller already on that thread runs it directly.
    /// </summary>
    public static void InvokeOnDispatcher(Action action)
    {
      Application.Current.Dispatcher.Invoke(action);
    }

    public void LoadStrings()
    {
      try
      {
        this.TbOldDownloads.Header = (string) vqdk.IqdW.LoadString("IDS_STR_OD_Caption");
        this.TbLargeFiles.Header = (string) vqdk.IqdW.LoadString("IDS_APPMANAGER_LARGEFILE");
        // Both tabs' upper buttons share one caption, taken from the rescan resource.
        this.CleanNowTextUpper.Text = this.CleanNowTextUpperLarge.Text = vqdk.IqdW.LoadString("IDS_BTN_RescanNow");
        this.ScanProgressDesc.Text = vqdk.IqdW.LoadString("IDS_HEADER_SCANNING");
        this.AnalyzingPC.Text = vqdk.IqdW.LoadString("STR_MSG_Scanning_HEADER");
        this.txtSearch.Header = vqdk.IqdW.LoadString("IDS_STR_SEARCH_HEADER");
      }
      catch (Exception ex)
      {
        this.Log.cV6("Exception | loadStrings() | " + ex.Message);
      }
    }

    public void ApplyLanguageLayout()
    {
      try
      {
        // Returns when there is no language object or when its lowercased code is exactly "en", so
        // English keeps the sizes and margins set in XAML.
        if (gqNH.AqN5.rqZp() == null || !(gqNH.AqN5.rqZp().YqNf().ToLower() != "en"))
          return;
        // Codes not listed here, for example "zh", fall through the switch and also keep the XAML
        // layout. Each case pairs font sizes with a left margin for the two count-badge panels, so
        // that the badges line up with the translated tab text.
        switch (gqNH.AqN5.rqZp().YqNf().ToLower())
        {
          case "ru":
            this.CleanNowTextUpper.FontSize = this.CleanNowTextUpperLarge.FontSize = 14.0;
            this.TbOldDownloads.FontSize = 12.0;
            this.TbLargeFiles.FontSize = 12.0;
            // Only the left margin varies between languages; the top is always 5, for example 370
            // for old downloads and 160 for large files in Russian.
            this.stpnlTbOldDownloads.Margin = new Thickness(370.0, 5.0, 0.0, 0.0);
            this.stpnlTbLargeFiles.Margin = new Thickness(160.0, 5.0, 0.0, 0.0);
            this.ScanProgressDesc.FontSize = 12.0;
            this.TxtAppHeading.FontSize = this.TxtAppHeadingLarge.FontSize = 21.0;
            break;
          case "fi":
            this.CleanNowTextUpper.FontSize = this.CleanNowTextUpperLarge.FontSize = 16.0;
            this.TbOldDownloads.FontSize = 12.0;
            this.TbLargeFiles.FontSize = 12.0;
            this.stpnlTbOldDownloads.Margin = new Thickness(345.0, 5.0, 0.0, 0.0);
            this.stpnlTbLargeFiles.Margin = new Thickness(155.0, 5.0, 0.0, 0.0);
            this.ScanProgressDesc.FontSize = 12.0;
            break;
          case "sv":
            this.TbOldDownloads.FontSize = 12.0;
            this.TbLargeFiles.FontSize = 12.0;
            this.stpnlTbOldDownloads.Margin = new Thickness(365.0, 5.0, 0.0, 0.0);
            this.stpnlTbLargeFiles.Margin = new Thickness(125.0, 5.0, 0.0, 0.0);
            this.ScanProgressDesc.FontSize = 12.0;
            break;
          case "es":
            this.TbOldDownloads.FontSize = 12.0;
            this.TbLargeFiles.FontSize = 12.0;
            this.stpnlTbOldDownloads.Margin = new Thickness(380.0, 5.0, 0.0, 0.0);
            this.stpnlTbLargeFiles.Margin = new Thickness(160.0, 5.0, 0.0, 0.0);
            this.ScanProgressDesc.FontSize = 12.0;
            break;
          // The code is matched as "ptbr" with no separator, so a value such as "pt-br" would
          // match no case.
          case "ptbr":
            this.TbOldDownloads.FontSize = 13.0;
            this.TbLargeFiles.FontSize = 13.0;
            this.stpnlTbOldDownloads.Margin = new Thickness(350.0, 5.0, 0.0, 0.0);
            this.stpnlTbLargeFiles.Margin = new Thickness(175.0, 5.0, 0.0, 0.0);
            this.CleanNowTextUpper.FontSize = this.CleanNowTextUpperLarge.FontSize = 14.0;
            this.ScanProgressDesc.FontSize = 12.0;
            break;
          case "no":
            this.TbOldDownloads.FontSize = 13.0;
            this.TbLargeFiles.FontSize = 13.0;
            this.stpnlTbOldDownloads.Margin = new Thickness(378.0, 5.0, 0.0, 0.0);
            this.stpnlTbLargeFiles.Margin = new Thickness(130.0, 5.0, 0.0, 0.0);
            this.CleanNowTextUpper.FontSize = this.CleanNowTextUpperLarge.FontSize = 17.0;
            this.ScanProgressDesc.FontSize = 12.0;
            break;
          // Japanese changes only the tab, badge and scanning-label settings; the clean-button
          // captions keep their XAML size.
          case "ja":
            this.TbOldDownloads.FontSize = this.TbLargeFiles.FontSize = 13.0;
            this.stpnlTbOldDownloads.Margin = new Thickness(370.0, 5.0, 0.0, 0.0);
            this.stpnlTbLargeFiles.Margin = new Thickness(145.0, 5.0, 0.0, 0.0);
            this.ScanProgressDesc.FontSize = 12.0;
            break;
          case "it":
            this.TbOldDownloads.FontSize = 12.0;
            // Italian uses a smaller font on the large-files tab (10) than on the old-downloads
            // tab (12).
            this.TbLargeFiles.FontSize = 10.0;
            this.stpnlTbOldDownloads.Margin = new Thickness(360.0, 5.0, 0.0, 0.0);
            this.stpnlTbLargeFiles.Margin = new Thickness(175.0, 5.0, 0.0, 0.0);
            this.CleanNowTextUpper.FontSize = this.CleanNowTextUpperLarge.FontSize = 14.0;
            this.ScanProgressDesc.FontSize = 12.0;
            break;
          case "de":
            this.TbOldDownloads.FontSize = 13.0;
            this.TbLargeFiles.FontSize = 13.0;
            this.stpnlTbOldDownloads.Margin = new Thickness(360.0, 5.0, 0.0, 0.0);
            this.stpnlTbLargeFiles.Margin = new Thickness(155.0, 5.0, 0.0, 0.0);
            this.CleanNowTextUpper.FontSize = this.CleanNowTextUpperLarge.FontSize = 16.0;
            this.ScanProgressDesc.FontSize = 12.0;
            break;
          case "fr":
            this.TbOldDownloads.FontSize = 11.0;
            this.TbLargeFiles.FontSize = 11.0;
            this.stpnlTbOldDownloads.Margin = new Thickness(365.0, 5.0, 0.0, 0.0);
            this.stpnlTbLargeFiles.Margin = new Thickness(165.0, 5.0, 0.0, 0.0);
            this.CleanNowTextUpper.FontSize = this.CleanNowTextUpperLarge.FontSize = 13.0;
            this.ScanProgressDesc.FontSize = 12.0;
            break;
          case "nl":
            this.TbOldDownloads.FontSize = 12.0;
            this.TbLargeFiles.FontSize = 12.0;
            this.stpnlTbOldDownloads.Margin = new Thickness(370.0, 5.0, 0.0, 0.0);
            this.stpnlTbLargeFiles.Margin = new Thickness(160.0, 5.0, 0.0, 0.0);
            this.CleanNowTextUpper.FontSize = 16.0;
            this.CleanNowTextUpperLarge.FontSize = 16.0;
            this.ScanProgressDesc.FontSize = 12.0;
            break;
          case "da":
            this.TbOldDownloads.FontSize = 12.0;
            this.TbLargeFiles.FontSize = 12.0;
            this.stpnlTbOldDownloads.Margin = new Thickness(350.0, 5.0, 0.0, 0.0);
            this.stpnlTbLargeFiles.Margin = new Thickness(125.0, 5.0, 0.0, 0.0);
            this.CleanNowTextUpper.FontSize = 16.0;
            this.CleanNowTextUpperLarge.FontSize = 16.0;
            this.ScanProgressDesc.FontSize = 12.0;
            break;
        }
      }
      catch (Exception ex)
      {
        this.Log.wV9("Recycle_Multilingual() ", ex.Message);
      }
    }

    public void windowClosingOD() { RefreshOldDownloads(); }

    /// <summary>
    /// Unlike `ShowHideScanHeader`, this path has no selected-tab check, so it switches the shared
    /// header whichever tab is showing.
    /// </summary>
    public void statusText(bool isScanning, int tabIndex) { ShowScanningHeader(isScanning, tabIndex); }

    /// <summary>
    /// The update method is passed as a delegate rather than called directly;
    /// `UpdateOldDownloadsUI` does the actual rebuild.
    /// </summary>
    public void RefreshOldDownloads()
    {
      MainWindow.W6XH(new Action(this.UpdateOldDownloadsUI));
    }

    public void RefreshLargeFiles()
    {
      MainWindow.W6XH(new Action(this.UpdateLargeFilesUI));
    }

    /// <summary>
    /// Any name other than "TbLargeFiles" selects the old-downloads tab, so an unknown tab name
    /// also lands there.
    /// </summary>
    private void SelectTab(string tabName)
    {
      try
      {
        if (tabName != "TbLargeFiles")
        {
          // The index is set first because `ShowHideScanHeader` below does nothing unless its
          // index equals `SelectedIndex`.
          this.TCSpaceManager.SelectedIndex = 3;
          this.searchOldDownload.Visibility = Visibility.Visible;
          MainWindow.h6CL.scannerCategory = MainWindow.eScannerCategory.OldDownloads;
          // The view is created on first use and then kept on the main window, so scan state and
          // list contents survive tab switches.
          if (MainWindow.h6CL.ucOldDownloads == null)
            MainWindow.h6CL.ucOldDownloads = new DrariVo.UserControls.UCOldDownloads(MainWindow.h6CL);
          // The main window's old-downloads tab shows the same view; a view has one parent at a time.
          if (MainWindow.h6CL.TbOldDownloadedFiles.Content == MainWindow.h6CL.ucOldDownloads)
            MainWindow.h6CL.TbOldDownloadedFiles.Content = null;
          this.TbOldDownloads.Content = (object) MainWindow.h6CL.ucOldDownloads;
          // Both branches end the same way: `ShowHideScanHeader` reads
          // `ScanStatus.IsOldDownloadsScanning` itself to pick the header.
          if (ScanStatus.IsOldDownloadsScanning)
            this.ShowHideScanHeader(true, this.TCSpaceManager.SelectedIndex);
          else
            this.ShowHideScanHeader(false, this.TCSpaceManager.SelectedIndex);
          // The search box is pointed at the list only when the view exposes one; otherwise it
          // keeps its previous target.
          if (MainWindow.h6CL.ucOldDownloads.lstDownload != null)
            this.txtSearch.TargetControl = MainWindow.h6CL.ucOldDownloads.lstDownload;
          // The active and inactive icon pairs are swapped so that the selected tab's badge and
          // icon look enabled.
          this.imgCountOldDownloadFiles.Source = (ImageSource) new BitmapImage(new Uri("..\\Resources\\Latest\\counts-bg-active.png", UriKind.Relative));
          this.imgCountLargeFiles.Source = (ImageSource) new BitmapImage(new Uri("..\\Resources\\Latest\\counts-bg-in-active.png", UriKind.Relative));
          this.imgOldDownload.Source = (ImageSource) new BitmapImage(new Uri("..\\Resources\\Latest\\old-download-enable.png", UriKind.Relative));
          this.imgUninstallManager.Source = (ImageSource) new BitmapImage(new Uri("..\\Resources\\Latest\\large-files-disable.png", UriKind.Relative));
          // The refresh comes last, so the heading and badge are built after the view is in place
          // and the index is 3.
          this.RefreshOldDownloads();
        }
        else
        {
          // Search applies only to the old-downloads list, so it is hidden here.
          this.searchOldDownload.Visibility = Visibility.Collapsed;
          this.TCSpaceManager.SelectedIndex = 1;
          MainWindow.h6CL.scannerCategory = MainWindow.eScannerCategory.LargeFiles;
          if (MainWindow.h6CL.ucLargeFiles == null)
            MainWindow.h6CL.ucLargeFiles = new LargeFilesView.UcLargeFiles(MainWindow.h6CL);
          if (ScanStatus.IsLargeFilesScanning)
            this.ShowHideScanHeader(true, this.TCSpaceManager.SelectedIndex);
          else
            this.ShowHideScanHeader(false, this.TCSpaceManager.SelectedIndex);
          // This branch checks nothing about the large-files view's current parent before placing
          // it in the tab.
          this.TbLargeFiles.Content = (object) MainWindow.h6CL.ucLargeFiles;
          // Here the refresh runs before the icons change, unlike the old-downloads branch;
          // neither step depends on the other.
          this.RefreshLargeFiles();
          this.imgCountLargeFiles.Source = (ImageSource) new BitmapImage(new Uri("..\\Resources\\Latest\\counts-bg-active.png", UriKind.Relative));
          this.imgCountOldDownloadFiles.Source = (ImageSource) new BitmapImage(new Uri("..\\Resources\\Latest\\counts-bg-in-active.png", UriKind.Relative));
          this.imgOldDownload.Source = (ImageSource) new BitmapImage(new Uri("..\\Resources\\Latest\\old-download-disable.png", UriKind.Relative));
          this.imgUninstallManager.Source = (ImageSource) new BitmapImage(new Uri("..\\Resources\\Latest\\large-files-enable.png", UriKind.Relative));
        }
      }
      catch (Exception ex)
      {
        this.Log.cV6("Exception | TCResueCentre_SelectionChanged() | " + ex.Message);
      }
    }

    /// <summary>
    /// The check on the next line makes this a no-op for a tab that isn't shown, so a late update
    /// for the hidden tab can't overwrite the shared header. Index 3 means old downloads, and any
    /// other index gets the large-files layout.
    /// </summary>
    public void ShowHideScanHeader(bool isScanning, int tabIndex)
    {
      try
      {
        if (tabIndex != this.TCSpaceManager.SelectedIndex)
          return;
        if (tabIndex == 3)
        {
          this.btnCleanNowUpperOD.Visibility = Visibility.Visible;
          this.btnCleanNowUpperLarge.Visibility = Visibility.Collapsed;
          this.TxtAppHeadingLarge.Visibility = Visibility.Collapsed;
          this.Temporary_DescLarge.Visibility = Visibility.Collapsed;
          this.TxtAppHeading.Visibility = Visibility.Visible;
          this.Temporary_Desc.Visibility = Visibility.Visible;
          // The scanning state comes from `ScanStatus`, not from the `isScanning` argument.
          this.ShowScanningHeader(ScanStatus.IsOldDownloadsScanning, tabIndex);
        }
        else
        {
          this.btnCleanNowUpperLarge.Visibility = Visibility.Visible;
          this.btnCleanNowUpperOD.Visibility = Visibility.Collapsed;
          this.TxtAppHeadingLarge.Visibility = Visibility.Visible;
          this.Temporary_DescLarge.Visibility = Visibility.Visible;
          this.TxtAppHeading.Visibility = Visibility.Collapsed;
          this.Temporary_Desc.Visibility = Visibility.Collapsed;
          this.ShowScanningHeader(ScanStatus.IsLargeFilesScanning, tabIndex);
        }
      }
      catch (Exception ex)
      {
        this.Log.cV6("Exception | ShowHideScanHeader() | " + ex.Message);
      }
    }

    /// <summary>
    /// Exactly one of the two panels is visible after each call: the scanning panel during a scan,
    /// the idle header otherwise.
    /// </summary>
    public void ShowScanningHeader(bool isScanning, int tabIndex)
    {
      try
      {
        if (isScanning)
        {
          this.ScanHeader.Visibility = Visibility.Collapsed;
          this.ScanningPanel.Visibility = Visibility.Visible;
        }
        else
        {
          this.ScanHeader.Visibility = Visibility.Visible;
          this.ScanningPanel.Visibility = Visibility.Collapsed;
        }
      }
      catch (Exception ex)
      {
        this.Log.cV6("Exception | ShowScanningHeader() | " + ex.Message);
      }
    }

    /// <summary>
    /// The tunnelling event fires before the `TabControl`'s own handling. Marking it handled lets
    /// only `SelectTab` change the tab, which keeps the hosted view, icons and header in step.
    /// </summary>
    private void TCSpaceManager_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      try
      {
        // Clicks whose `Source` is not a `TabItem`, such as clicks inside tab content, pass
        // through untouched.
        if (!(e.Source is TabItem))
          return;
        TabItem source = (TabItem) e.Source;
        if (source != null)
        {
          this.SelectTab(source.Name);
          e.Handled = true;
        }
      }
      catch (Exception ex)
      {
        this.Log.wV9("TCResueCentre_PreviewMouseLeftButtonDown()", ex.Message);
      }
    }

    /// <summary>
    /// The button is disabled through `MainWindow.W6XH` before cleaning starts;
    /// `UpdateOldDownloadsUI` enables it again once the count is above zero.
    /// </summary>
    private void BtnCleanNowUpperOD_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        MainWindow.W6XH(new Action(this.DisableCleanNowOD));
        // The child's clean handler is called with null sender and arguments.
        MainWindow.h6CL.ucOldDownloads.btnCleanNow_Click((object) null, (RoutedEventArgs) null);
        // The success screen is attempted right after the child's clean handler returns.
        this.ShowSuccessScreenAfterCleaning();
      }
      catch (Exception ex)
      {
        this.Log.wV9("BtnCleanNowUpperOD_Click()", ex.Message);
      }
    }

    private void BtnCleanNowUpperLarge_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        MainWindow.W6XH(new Action(this.DisableCleanNowLarge));
        // Unlike the old-downloads button, no success screen is requested from here.
        MainWindow.h6CL.ucLargeFiles.btnCleanNow_Click((object) null, (RoutedEventArgs) null);
      }
      catch (Exception ex)
      {
        this.Log.wV9("BtnCleanNowUpperLarge_Click()", ex.Message);
      }
    }

    public void ShowSuccessScreenAfterCleaning()
    {
      try
      {
        // Nothing changes unless `MainWindow.CanShowSuccessScreen` allows it.
        if (!MainWindow.CanShowSuccessScreen())
          return;
        // Replaces the main window's space-manager tab content with the control built by
        // `LoadCleanCompletedControl` for "SpaceManager" with 0.
        MainWindow.h6CL.TbSpaceManager.Content = (object) MainWindow.h6CL.LoadCleanCompletedControl("SpaceManager", 0L);
      }
      catch (Exception ex)
      {
        this.Log.wV9("UCOldDownloads | showSuccessScreenAfterCleaning() | Exception - ", ex.Message);
      }
    }

    /// <summary>
    /// WPF can raise `Loaded` each time the control enters the visual tree, so the tab is chosen
    /// again on every load. With counts `BqtI`=5 and `lqt1`=5, the else branch picks old downloads.
    /// With both counts at 0, large files is chosen.
    /// </summary>
    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
      try
      {
        if (cqVA.pqVB.BqtI == 0L && cqVA.pqVB.lqt1 == 0L)
        {
          // With both counts at zero, the old-downloads view is created anyway, even though the
          // large-files tab is selected. This lets the old-downloads scan and stop handlers find a
          // view later.
          if (MainWindow.h6CL.ucOldDownloads == null)
            MainWindow.h6CL.ucOldDownloads = new DrariVo.UserControls.UCOldDownloads(MainWindow.h6CL);
          this.SelectTab("TbLargeFiles");
        }
        else if (cqVA.pqVB.BqtI > cqVA.pqVB.lqt1)
          this.SelectTab("TbLargeFiles");
        else
          this.SelectTab("TbOldDownloads");
      }
      catch (Exception ex)
      {
        this.Log.cV6("Exception | UserControl_Loaded() | " + ex.Message);
      }
    }

    /// <summary>
    /// Scan and stop buttons forward to the child view and do nothing while that view has not been
    /// created.
    /// </summary>
    private void ScanBtnLarge_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        if (MainWindow.h6CL.ucLargeFiles == null)
          return;
        MainWindow.h6CL.ucLargeFiles.ScanBtn_Click((object) null, (RoutedEventArgs) null);
      }
      catch (Exception ex)
      {
        this.Log.cV6("Exception | ScanBtnLarge_Click() | " + ex.Message);
      }
    }

    private void ScanBtnOD_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        if (MainWindow.h6CL.ucOldDownloads == null)
          return;
        MainWindow.h6CL.ucOldDownloads.ScanBtn_Click((object) null, (RoutedEventArgs) null);
      }
      catch (Exception ex)
      {
        this.Log.cV6("Exception | ScanBtnOD_Click() | " + ex.Message);
      }
    }

    private void BtnStopOD_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        if (MainWindow.h6CL.ucOldDownloads == null)
          return;
        MainWindow.h6CL.ucOldDownloads.btnStopScan_Click((object) null, (RoutedEventArgs) null);
      }
      catch (Exception ex)
      {
        this.Log.cV6("Exception | BtnStopOD_Click() | " + ex.Message);
      }
    }

    private void BtnStopLarge_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        if (MainWindow.h6CL.ucLargeFiles == null)
          return;
        MainWindow.h6CL.ucLargeFiles.btnStopScan_Click((object) null, (RoutedEventArgs) null);
      }
      catch (Exception ex)
      {
        this.Log.cV6("Exception | BtnStopLarge_Click() | " + ex.Message);
      }
    }

    /// <summary>
    /// `TabControl` switches tabs with the Left and Right arrows; swallowing them keeps `SelectTab`
    /// as the only way to change tabs. Every other key passes through.
    /// </summary>
    private void TCSpaceManager_PreviewKeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key != Key.Left && e.Key != Key.Right)
        return;
      e.Handled = true;
    }

    /// <summary>
    /// Heading text depends on `cqVA.pqVB.lqt1`: 0 gives the "no items" text, 1 the singular
    /// format, and any other value, negatives included, the plural format.
    /// </summary>
    private void UpdateOldDownloadsUI()
    {
      if (cqVA.pqVB.lqt1 == 0)
        this.TxtAppHeading.Text = vqdk.IqdW.LoadString("IDS_STR_OD_Caption") + ": " + vqdk.IqdW.LoadString("IDS_STR_NO_ITEMS_FOUND");
      else if (cqVA.pqVB.lqt1 == 1)
        this.TxtAppHeading.Text = vqdk.IqdW.LoadString("IDS_STR_OD_Caption") + ": " + string.Format(vqdk.IqdW.LoadString("IDS_MSG_ItemFound"), cqVA.pqVB.lqt1);
      else
        this.TxtAppHeading.Text = vqdk.IqdW.LoadString("IDS_STR_OD_Caption") + ": " + string.Format(vqdk.IqdW.LoadString("IDS_MSG_ItemsFound"), cqVA.pqVB.lqt1);
      // The description shows `ScanStatus.OldDownloadsSize` after formatting by `mT7.fTp.ATr`.
      this.Temporary_Desc.Text = vqdk.IqdW.LoadString("IDS_APPMANAGER_LARGEFILE_ENTER_RECOVERABLE") + " " + mT7.fTp.ATr(ScanStatus.OldDownloadsSize);
      // When this tab is selected, the other tab's scan and clean buttons are hidden, since they
      // sit in the same header area.
      if (this.TCSpaceManager.SelectedIndex == 3)
      {
        this.ScanBtnLarge.Visibility = Visibility.Collapsed;
        this.btnCleanNowUpperLarge.Visibility = Visibility.Collapsed;
      }
      if (cqVA.pqVB.lqt1 > 0)
      {
        if (this.TCSpaceManager.SelectedIndex == 3)
        {
          this.ScanBtnOD.Visibility = Visibility.Collapsed;
          this.btnCleanNowUpperOD.Visibility = Visibility.Visible;
        }
        this.stpnlTbOldDownloads.Visibility = Visibility.Visible;
        // Re-enables the button disabled by `DisableCleanNowOD`.
        this.btnCleanNowUpperOD.IsEnabled = true;
        // The badge is capped at five digits. For example, 123456 shows as "99999+" in a smaller
        // font and shifted margin, while the tooltip keeps the exact 123456.
        if (cqVA.pqVB.lqt1 > 99999)
        {
          this.lblCountTbOldDownloads.Text = "99999+";
          this.lblCountTbOldDownloads.FontSize = 11.0;
          this.lblCountTbOldDownloads.Margin = new Thickness(5.0, 0.0, 0.0, 2.0);
        }
        else
          this.lblCountTbOldDownloads.Text = cqVA.pqVB.lqt1.ToString();
        this.lblCountTbOldDownloads.ToolTip = (object) cqVA.pqVB.lqt1;
      }
      else
      {
        // With no items the badge and clean button are hidden.
        this.stpnlTbOldDownloads.Visibility = Visibility.Collapsed;
        // As on the large-files tab, the scan button comes back only when no scan of any kind is
        // running.
        if (this.TCSpaceManager.SelectedIndex == 3 && cqVA.pqVB.jqta == 0)
          this.ScanBtnOD.Visibility = Visibility.Visible;
        else
          this.ScanBtnOD.Visibility = Visibility.Collapsed;
        this.btnCleanNowUpperOD.Visibility = Visibility.Collapsed;
      }
      // Runs for whichever tab is selected, so it also resets the header when the large-files tab
      // is active.
      this.ShowHideScanHeader(false, this.TCSpaceManager.SelectedIndex);
    }

    /// <summary>
    /// Mirrors `UpdateOldDownloadsUI` for `cqVA.pqVB.BqtI` and tab index 1. It also enables the
    /// clean button inside the large-files view, so that view must already exist.
    /// </summary>
    private void UpdateLargeFilesUI()
    {
      if (cqVA.pqVB.BqtI == 0)
        this.TxtAppHeadingLarge.Text = vqdk.IqdW.LoadString("IDS_APPMANAGER_LARGEFILE") + ": " + vqdk.IqdW.LoadString("IDS_STR_NO_ITEMS_FOUND");
      else if (cqVA.pqVB.BqtI == 1)
        this.TxtAppHeadingLarge.Text = vqdk.IqdW.LoadString("IDS_APPMANAGER_LARGEFILE") + ": " + string.Format(vqdk.IqdW.LoadString("IDS_MSG_ItemFound"), cqVA.pqVB.BqtI);
      else
        this.TxtAppHeadingLarge.Text = vqdk.IqdW.LoadString("IDS_APPMANAGER_LARGEFILE") + ": " + string.Format(vqdk.IqdW.LoadString("IDS_MSG_ItemsFound"), cqVA.pqVB.BqtI);
      this.Temporary_DescLarge.Text = vqdk.IqdW.LoadString("IDS_APPMANAGER_LARGEFILE_ENTER_RECOVERABLE") + " " + mT7.fTp.ATr(ScanStatus.LargeFilesSize);
      // Same as the old-downloads side: on this tab, the other tab's buttons are hidden.
      if (this.TCSpaceManager.SelectedIndex == 1)
      {
        this.ScanBtnOD.Visibility = Visibility.Collapsed;
        this.btnCleanNowUpperOD.Visibility = Visibility.Collapsed;
      }
      if (cqVA.pqVB.BqtI > 0)
      {
        if (this.TCSpaceManager.SelectedIndex == 1)
        {
          this.ScanBtnLarge.Visibility = Visibility.Collapsed;
          this.btnCleanNowUpperLarge.Visibility = Visibility.Visible;
        }
        this.stpnlTbLargeFiles.Visibility = Visibility.Visible;
        this.btnCleanNowUpperLarge.IsEnabled = true;
        MainWindow.h6CL.ucLargeFiles.btnCleanNow.IsEnabled = true;
        // Same five-digit cap as the old-downloads badge; the tooltip holds the exact count as
        // text.
        if (cqVA.pqVB.BqtI > 99999)
        {
          this.lblCountTbLargeFiles.Text = "99999+";
          this.lblCountTbLargeFiles.FontSize = 11.0;
          this.lblCountTbLargeFiles.Margin = new Thickness(5.0, 0.0, 0.0, 2.0);
        }
        else
          this.lblCountTbLargeFiles.Text = cqVA.pqVB.BqtI.ToString();
        this.lblCountTbLargeFiles.ToolTip = (object) cqVA.pqVB.BqtI.ToString();
      }
      else
      {
        this.stpnlTbLargeFiles.Visibility = Visibility.Collapsed;
        // Unlike the old-downloads side, the scan button is shown whenever `jqta` is 0, whatever
        // tab is selected, and is left unchanged otherwise.
        if (cqVA.pqVB.jqta == 0)
          this.ScanBtnLarge.Visibility = Visibility.Visible;
        this.btnCleanNowUpperLarge.Visibility = Visibility.Collapsed;
        // Both clean buttons are enabled even while hidden, so they are usable as soon as items
        // appear.
        this.btnCleanNowUpperLarge.IsEnabled = true;
        MainWindow.h6CL.ucLargeFiles.btnCleanNow.IsEnabled = true;
      }
      // With index 1 fixed, this only takes effect while the large-files tab is selected.
      this.ShowHideScanHeader(false, 1);
    }

    /// <summary>
    /// Only disables; the matching update method turns the button back on.
    /// </summary>
    private void DisableCleanNowOD()
    {
      this.btnCleanNowUpperOD.IsEnabled = false;
    }

    private void DisableCleanNowLarge()
    {
      this.btnCleanNowUpperLarge.IsEnabled = false;
    }
  }
}
