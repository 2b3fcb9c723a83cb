/*
 * Builds the driver update screen as a WPF user control and decides which of its controls show
 * before and after a scan. The constructor resets its instance state, loads the XAML through
 * InitializeComponent, and the loader's Connect callbacks assign the named elements and attach
 * click and mouse handlers. It then fills the texts with LoadIniString and resizes them for the
 * current language with ApplyLanguageLayout. LoadIniString ends by calling
 * ShowHideScanNotStartedControls, which picks the not-started or results layout from the grid's
 * item count and m6qU.y6c5(). The setup and layout methods each catch their own exceptions and log
 * them through MainWindow.h6CL.U62d, so a failure leaves the control partly set up instead of
 * throwing to the caller.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using aWw;
using DriverBackup;
using DriverExclusions;
using cqVA;
using DriverDownloadDialogs;
using f6ll;
using F6tU;
using FontAwesome.WPF;
using gqNH;
using i6kl;
using DriverExclusions;
using K6lz;
using K6qD;
using DriverBackupRecords;
using oSwT;
using DriverDownloadWindow;
using vqdk;
using DriverDetailsPage;

namespace DriverUpdates;

public partial class ucDriverUpdater : UserControl
{
	/// <summary>
	/// Sequential layout keeps X and then Y as two 32-bit ints, the shape GetCursorPos writes, so
	/// the struct can be passed by out reference to user32.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	private struct CursorPoint
	{
		public int X;

		public int Y;
	}

	/// <summary>
	/// Created in the constructor, so it is non-null from construction on.
	/// </summary>
	private DriverExclusionList exclusionList;

	/// <summary>
	/// Assigned from MainWindow.h6CL inside the constructor's try block, after InitializeComponent,
	/// so it stays null if that call throws first.
	/// </summary>
	public Window ownerWindow;

	public H6lv j6u7;

	/// <summary>
	/// Both selected-backup strings start as empty strings, not null.
	/// </summary>
	public string selectedBackupName;

	public string selectedBackupPath;

	private StringBuilder e6uo;

	private StringBuilder G6uP;

	private StringBuilder j6uJ;

	private StringBuilder sdkName;

	// The SDK's temporary folder (the other version's copy of this screen names it the same way).
	public static string SdkTempFolder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "apcdusdk_demo");

	public static StringBuilder a6un;

	/// <summary>
	/// Static, so one generator is shared by every instance of the control instead of being created
	/// per instance.
	/// </summary>
	private static Random random = new Random();

	private IWs[] K6ux;

	public Dictionary<int, IWs> p6ue;

	/// <summary>
	/// Static and not reset in the constructor, so its value carries over between instances of the
	/// control.
	/// </summary>
	public static IWs[] BackedUpDrivers;

	/// <summary>
	/// Both position lists start empty, not null, so callers can add to them without a null check.
	/// </summary>
	private List<int> listedPositions;

	private List<int> outdatedPositions;

	private int totalDriverCount;

	private int listedDriverCount;

	public int updateCount;

	/// <summary>
	/// The backup archive array and path both start null in the constructor.
	/// </summary>
	internal DriverBackupRecord[] backupArchives;

	private IWs[] I6uv;

	private IWs[] remainingItems;

	private string backupArchivePath;

	private DriverExclusion[] excludedDrivers;

	private DriverExclusion[] t6uQ;

	public DriverDownload E6ur;

	public DriverDownloadSuccess T6uO;

	internal L6lU P6u1;

	private I6lp t6um;

	internal j6lY U6uI;

	/// <summary>
	/// The state flags all start false in the constructor. isScanning is public and can be read or
	/// set from outside the class, while isUpdating is private.
	/// </summary>
	public bool isScanning;

	private bool isUpdating;

	private bool Y639;

	/// <summary>
	/// Starts as IntPtr.Zero and is paired with webRequestBufferSet, which starts false.
	/// </summary>
	public IntPtr webRequestBuffer;

	public bool webRequestBufferSet;

	private string e63S;

	internal Border ScanHeader;

	internal TextBlock TxtAppHeading;

	internal TextBlock TxtAppHeadingDesc;

	internal Button btnCleanNowUpper;

	internal TextBlock CleanNowTextUpper;

	internal StackPanel ScanningPanel;

	internal TextBlock AnalyzingPC;

	internal TextBlock ScanProgressDesc;

	internal TextBlock label3;

	internal TextBlock lblMessage;

	internal TextBlock lblOverallProgress;

	internal TextBlock txtNoItemfound;

	internal Image scanNoItemfound;

	internal TextBlock txtScanningPath;

	internal ImageAwesome scanLoading;

	internal StackPanel stkPnlDUHeader;

	internal TextBlock txtStartupItem;

	internal TextBlock txtCompany;

	internal TextBlock txtAction;

	internal DataGrid lstDriversScanned;

	internal ColumnDefinition cdFooter;

	internal ColumnDefinition clmDefBack;

	internal ColumnDefinition clmDefRescan;

	internal StackPanel stkTxtFooter;

	public TextBlock txtJunkEntries;

	internal Button btnBack;

	internal StackPanel spStartupBack;

	internal Image BackIcon;

	internal TextBlock BackText;

	internal Button DURescanBtn;

	internal StackPanel spStartupRefresh;

	internal TextBlock JunkRescanNowText;

	internal Button DUStopScanBtn;

	internal TextBlock DUStopScanText;

	internal Button btnStartScan;

	internal TextBlock DriverStartScan;

	internal Button CleanNow;

	internal TextBlock DriverCleanNowText;

	public ucDriverUpdater()
	{
		// Called before any field is set in this constructor.
		HSwG.mSjp();
		exclusionList = new DriverExclusionList();
		j6u7 = null;
		selectedBackupName = string.Empty;
		selectedBackupPath = string.Empty;
		e6uo = new StringBuilder().Append("XXXXX-XXXXX-XXXXX-XXXXX");
		// Unlike the other SDK values, this one is computed at construction time by h6tV.SdkIdentifier().
		G6uP = new StringBuilder().Append(h6tV.SdkIdentifier());
		// The backslash is escaped, so the stored text has a single separator between its two
		// segments.
		j6uJ = new StringBuilder().Append("software\\apcdusdk");
		sdkName = new StringBuilder().Append("apcdusdk");
		K6ux = null;
		p6ue = null;
		listedPositions = new List<int>();
		outdatedPositions = new List<int>();
		totalDriverCount = 0;
		listedDriverCount = 0;
		updateCount = 0;
		backupArchives = null;
		I6uv = null;
		remainingItems = null;
		backupArchivePath = null;
		excludedDrivers = null;
		t6uQ = null;
		E6ur = null;
		T6uO = null;
		P6u1 = null;
		t6um = null;
		U6uI = null;
		isScanning = false;
		isUpdating = false;
		Y639 = false;
		webRequestBuffer = IntPtr.Zero;
		webRequestBufferSet = false;
		e63S = string.Empty;
		// Everything that touches XAML elements runs inside this try. On failure, the exception
		// message is logged with a "UCDriverUpdater - " prefix and construction still completes.
		try
		{
			// Must run first, because the element fields used by LoadIniString and
			// ApplyLanguageLayout are only assigned when LoadComponent calls Connect.
			InitializeComponent();
			// The owner window is taken from the shared MainWindow.h6CL instance, so that instance must
			// exist before this control is built.
			ownerWindow = MainWindow.h6CL;
			// Texts are loaded before the language layout so sizes and widths apply to the final
			// strings. LoadIniString also sets the initial visibility of the scan controls.
			LoadIniString();
			ApplyLanguageLayout();
		}
		catch (Exception ex)
		{
			MainWindow.h6CL.U62d.cV6("UCDriverUpdater - " + ex.Message);
		}
	}

	/// <summary>
	/// Adjusts font sizes, widths, wrapping and margins for languages whose strings need more or
	/// less room than the XAML defaults. The code comes from AqN5.rqZp().YqNf(), lowercased. A null
	/// rqZp() result, "en", or any code without a case leaves the XAML values untouched. The match
	/// is exact, so for example "ptbr" matches but "pt-br" does not.
	/// </summary>
	private void ApplyLanguageLayout()
	{
		try
		{
			if (AqN5.rqZp() == null)
			{
				return;
			}
			if (AqN5.rqZp().YqNf().ToLower() != "en")
			{
				// Each case sets only the properties it names, and anything a case leaves out
				// keeps its XAML value, which is why the cases differ in length.
				switch (AqN5.rqZp().YqNf().ToLower())
				{
				case "ru":
					TxtAppHeading.FontSize = 16.0;
					TxtAppHeadingDesc.FontSize = 12.0;
					// The inner assignment yields 14.0, so the lower and upper clean-now labels
					// both get that size.
					DriverCleanNowText.FontSize = (CleanNowTextUpper.FontSize = 14.0);
					JunkRescanNowText.FontSize = 9.0;
					BackText.FontSize = 12.0;
					DUStopScanText.FontSize = 10.0;
					// A width of 110 with height 60 and wrapping lets the stop-scan label break
					// onto several lines instead of widening the button.
					DUStopScanText.Width = 110.0;
					DUStopScanText.Height = 60.0;
					DUStopScanText.TextWrapping = TextWrapping.Wrap;
					txtJunkEntries.FontSize = 11.0;
					txtJunkEntries.Width = 300.0;
					DURescanBtn.Width = 140.0;
					// Thickness takes left, top, right, bottom. The right margin of -20 lets the
					// rescan button reach 20 units past its layout slot.
					DURescanBtn.Margin = new Thickness(0.0, 25.0, -20.0, 0.0);
					ScanProgressDesc.FontSize = 12.0;
					JunkRescanNowText.Width = 100.0;
					JunkRescanNowText.Height = 60.0;
					JunkRescanNowText.TextWrapping = TextWrapping.Wrap;
					JunkRescanNowText.Margin = new Thickness(7.0, 4.0, 0.0, 0.0);
					break;
				case "fi":
					DriverCleanNowText.FontSize = (CleanNowTextUpper.FontSize = 16.0);
					TxtAppHeading.FontSize = 16.0;
					TxtAppHeadingDesc.FontSize = 14.0;
					JunkRescanNowText.FontSize = 10.0;
					BackText.FontSize = 12.0;
					DUStopScanText.FontSize = 10.0;
					DUStopScanText.Width = 110.0;
					DUStopScanText.Height = 60.0;
					DUStopScanText.TextWrapping = TextWrapping.Wrap;
					txtJunkEntries.FontSize = 11.0;
					txtJunkEntries.Width = 300.0;
					DURescanBtn.Width = 140.0;
					JunkRescanNowText.Width = 100.0;
					JunkRescanNowText.Height = 60.0;
					JunkRescanNowText.TextWrapping = TextWrapping.Wrap;
					JunkRescanNowText.Margin = new Thickness(7.0, 4.0, 0.0, 0.0);
					DURescanBtn.Margin = new Thickness(0.0, 25.0, -30.0, 0.0);
					ScanProgressDesc.FontSize = 12.0;
					break;
				case "sv":
					TxtAppHeading.FontSize = 16.0;
					TxtAppHeadingDesc.FontSize = 14.0;
					JunkRescanNowText.FontSize = 10.0;
					BackText.FontSize = 12.0;
					DUStopScanText.FontSize = 10.0;
					DUStopScanText.Width = 110.0;
					DUStopScanText.Height = 60.0;
					DUStopScanText.TextWrapping = TextWrapping.Wrap;
					txtJunkEntries.FontSize = 11.0;
					txtJunkEntries.Width = 300.0;
					DURescanBtn.Width = 140.0;
					DURescanBtn.Margin = new Thickness(0.0, 25.0, -35.0, 0.0);
					ScanProgressDesc.FontSize = 12.0;
					break;
				case "es":
					TxtAppHeading.FontSize = 18.0;
					TxtAppHeadingDesc.FontSize = 14.0;
					DriverCleanNowText.FontSize = (CleanNowTextUpper.FontSize = 12.0);
					JunkRescanNowText.FontSize = 9.0;
					BackText.FontSize = 12.0;
					DUStopScanText.FontSize = 9.0;
					DUStopScanText.Width = 110.0;
					DUStopScanText.Height = 60.0;
					DUStopScanText.TextWrapping = TextWrapping.Wrap;
					txtJunkEntries.FontSize = 11.0;
					txtJunkEntries.Width = 300.0;
					DURescanBtn.Width = 140.0;
					DURescanBtn.Margin = new Thickness(-15.0, 25.0, -30.0, 0.0);
					ScanProgressDesc.FontSize = 12.0;
					break;
				case "ptbr":
					DriverCleanNowText.FontSize = (CleanNowTextUpper.FontSize = 14.0);
					TxtAppHeadingDesc.FontSize = 14.0;
					JunkRescanNowText.FontSize = 9.0;
					BackText.FontSize = 12.0;
					DUStopScanText.FontSize = 9.0;
					DUStopScanText.Width = 110.0;
					DUStopScanText.Height = 60.0;
					DUStopScanText.TextWrapping = TextWrapping.Wrap;
					txtJunkEntries.FontSize = 11.0;
					txtJunkEntries.Width = 300.0;
					DURescanBtn.Width = 140.0;
					ScanProgressDesc.FontSize = 12.0;
					DURescanBtn.Margin = new Thickness(0.0, 25.0, -30.0, 0.0);
					JunkRescanNowText.Margin = new Thickness(3.0, 0.0, 0.0, 0.0);
					JunkRescanNowText.TextWrapping = TextWrapping.Wrap;
					JunkRescanNowText.Height = 40.0;
					JunkRescanNowText.Width = 80.0;
					break;
				case "no":
					DriverCleanNowText.FontSize = (CleanNowTextUpper.FontSize = 17.0);
					JunkRescanNowText.FontSize = 10.0;
					BackText.FontSize = 12.0;
					DUStopScanText.FontSize = 10.0;
					DUStopScanText.Width = 110.0;
					DUStopScanText.Height = 60.0;
					DUStopScanText.TextWrapping = TextWrapping.Wrap;
					txtJunkEntries.FontSize = 11.0;
					txtJunkEntries.Width = 300.0;
					DURescanBtn.Width = 140.0;
					DURescanBtn.Margin = new Thickness(0.0, 25.0, -30.0, 0.0);
					ScanProgressDesc.FontSize = 12.0;
					break;
				// Japanese only enlarges the stop-scan label area and sets two font sizes.
				// Headings, buttons and the footer keep their defaults.
				case "ja":
					DUStopScanText.FontSize = 10.0;
					DUStopScanText.Width = 110.0;
					DUStopScanText.Height = 60.0;
					DUStopScanText.TextWrapping = TextWrapping.Wrap;
					JunkRescanNowText.FontSize = 10.0;
					ScanProgressDesc.FontSize = 12.0;
					break;
				case "it":
					TxtAppHeading.FontSize = 20.0;
					TxtAppHeadingDesc.FontSize = 14.0;
					DriverCleanNowText.FontSize = (CleanNowTextUpper.FontSize = 14.0);
					JunkRescanNowText.FontSize = 10.0;
					BackText.FontSize = 12.0;
					DUStopScanText.FontSize = 10.0;
					DUStopScanText.Width = 90.0;
					DUStopScanText.Height = 60.0;
					DUStopScanText.Margin = new Thickness(7.0, 4.0, 0.0, 0.0);
					DUStopScanText.TextWrapping = TextWrapping.Wrap;
					DUStopScanBtn.Margin = new Thickness(10.0, 25.0, 0.0, 0.0);
					txtJunkEntries.FontSize = 11.0;
					txtJunkEntries.Width = 300.0;
					DURescanBtn.Width = 140.0;
					DURescanBtn.Margin = new Thickness(0.0, 25.0, -30.0, 0.0);
					ScanProgressDesc.FontSize = 12.0;
					break;
				case "de":
					TxtAppHeading.FontSize = 18.0;
					TxtAppHeadingDesc.FontSize = 14.0;
					DriverCleanNowText.FontSize = (CleanNowTextUpper.FontSize = 18.0);
					JunkRescanNowText.FontSize = 10.0;
					BackText.FontSize = 12.0;
					DUStopScanText.FontSize = 10.0;
					DUStopScanText.Width = 90.0;
					DUStopScanText.Height = 60.0;
					DUStopScanText.Margin = new Thickness(7.0, 4.0, 0.0, 0.0);
					DUStopScanText.TextWrapping = TextWrapping.Wrap;
					DUStopScanBtn.Margin = new Thickness(10.0, 25.0, 0.0, 0.0);
					txtJunkEntries.FontSize = 11.0;
					txtJunkEntries.Width = 300.0;
					DURescanBtn.Width = 140.0;
					JunkRescanNowText.Width = 110.0;
					JunkRescanNowText.Height = 60.0;
					JunkRescanNowText.TextWrapping = TextWrapping.Wrap;
					JunkRescanNowText.Margin = new Thickness(7.0, 4.0, 0.0, 0.0);
					DURescanBtn.Margin = new Thickness(0.0, 25.0, -30.0, 0.0);
					ScanProgressDesc.FontSize = 12.0;
					break;
				case "fr":
					TxtAppHeading.FontSize = 20.0;
					TxtAppHeadingDesc.FontSize = 14.0;
					// Set separately rather than chained, with the same result: both clean-now
					// labels end at 13.0.
					DriverCleanNowText.FontSize = 13.0;
					CleanNowTextUpper.FontSize = 13.0;
					JunkRescanNowText.FontSize = 10.0;
					BackText.FontSize = 12.0;
					DUStopScanText.FontSize = 11.0;
					DUStopScanText.Width = 95.0;
					DUStopScanText.Height = 60.0;
					DUStopScanText.TextWrapping = TextWrapping.Wrap;
					txtJunkEntries.FontSize = 11.0;
					txtJunkEntries.Width = 300.0;
					DURescanBtn.Width = 140.0;
					JunkRescanNowText.Width = 110.0;
					JunkRescanNowText.Height = 60.0;
					JunkRescanNowText.TextWrapping = TextWrapping.Wrap;
					JunkRescanNowText.Margin = new Thickness(7.0, 4.0, 0.0, 0.0);
					DURescanBtn.Margin = new Thickness(0.0, 25.0, -20.0, 0.0);
					ScanProgressDesc.FontSize = 12.0;
					break;
				case "nl":
					TxtAppHeading.FontSize = 20.0;
					TxtAppHeadingDesc.FontSize = 15.0;
					DriverCleanNowText.FontSize = (CleanNowTextUpper.FontSize = 16.0);
					JunkRescanNowText.FontSize = 10.0;
					BackText.FontSize = 12.0;
					DUStopScanText.FontSize = 10.0;
					DUStopScanText.Width = 110.0;
					DUStopScanText.Height = 60.0;
					DUStopScanText.TextWrapping = TextWrapping.Wrap;
					DUStopScanText.Margin = new Thickness(7.0, 4.0, 0.0, 0.0);
					txtJunkEntries.FontSize = 12.0;
					txtJunkEntries.Width = 300.0;
					DURescanBtn.Width = 140.0;
					DURescanBtn.Margin = new Thickness(-15.0, 25.0, -20.0, 0.0);
					ScanProgressDesc.FontSize = 12.0;
					break;
				// Danish leaves DURescanBtn's width and margin at their XAML values, while giving
				// DUStopScanBtn a zero left margin.
				case "da":
					TxtAppHeading.FontSize = 20.0;
					DriverCleanNowText.FontSize = (CleanNowTextUpper.FontSize = 16.0);
					JunkRescanNowText.FontSize = 12.0;
					BackText.FontSize = 12.0;
					DUStopScanText.FontSize = 9.0;
					DUStopScanText.Width = 110.0;
					DUStopScanText.Height = 60.0;
					DUStopScanText.Margin = new Thickness(2.0, 4.0, 0.0, 0.0);
					DUStopScanText.TextWrapping = TextWrapping.Wrap;
					DUStopScanBtn.Margin = new Thickness(0.0, 25.0, 0.0, 0.0);
					txtJunkEntries.FontSize = 12.0;
					txtJunkEntries.Width = 300.0;
					ScanProgressDesc.FontSize = 12.0;
					break;
				}
			}
		}
		catch (Exception ex)
		{
			// Failures are logged under the label "MultiLanguageChanges() " through wV9, which
			// takes the label and the message as separate arguments, unlike the cV6 calls
			// elsewhere.
			MainWindow.h6CL.U62d.wV9("MultiLanguageChanges() ", ex.Message);
		}
	}

	/// <summary>
	/// Fills the visible labels from resource keys through IqdW.LoadString and then applies the
	/// scan-state layout. Both clean-now labels share one key. ShowHideScanNotStartedControls runs
	/// last, so an exception from any lookup skips it and leaves the XAML visibility in place.
	/// </summary>
	private void LoadIniString()
	{
		try
		{
			DriverCleanNowText.Text = IqdW.LoadString("IDS_MSG_Fix_All_Items");
			CleanNowTextUpper.Text = IqdW.LoadString("IDS_MSG_Fix_All_Items");
			ScanProgressDesc.Text = IqdW.LoadString("IDS_HEADER_SCANNING");
			TxtAppHeading.Text = IqdW.LoadString("IDS_DRIVER_DETAILS_DRIVER_UPDATED");
			txtAction.Text = IqdW.LoadString("IDS_STR_RECOMMNDED_ACTION");
			JunkRescanNowText.Text = IqdW.LoadString("IDS_BTN_RescanNow");
			txtNoItemfound.Text = IqdW.LoadString("IDS_DU_SCAN_NOT_STARTED");
			txtStartupItem.Text = IqdW.LoadString("IDS_DRIVERS_DETAILS");
			txtCompany.Text = IqdW.LoadString("string21");
			BackText.Text = IqdW.LoadString("IDS_SYSTEM_STATUS_BACK_BUTTON");
			DUStopScanText.Text = IqdW.LoadString("IDS_MSG_Cancel_Scan");
			DriverStartScan.Text = IqdW.LoadString("IDS_APPMANAGER_LARGEFILE_STARTSCAN");
			ShowHideScanNotStartedControls();
		}
		catch (Exception ex)
		{
			MainWindow.h6CL.U62d.cV6("LoadIniString - " + ex.Message);
		}
	}

	/// <summary>
	/// Chooses among three layouts. With an existing, empty grid and m6qU.y6c5() == 0, it shows the
	/// not-started view, sets the header and returns at once. With an empty grid, y6c5() == 1 and a
	/// false, it shows the same controls without touching the header. Otherwise it shows the
	/// results view. For example, an empty grid with y6c5() == 1 and a true fails the second test
	/// on !a, so the results view appears over an empty grid and, unless pqVB.Iqts is set, the
	/// rescan button is collapsed.
	/// </summary>
	private void ShowHideScanNotStartedControls(bool a = false)
	{
		try
		{
			if (lstDriversScanned != null && lstDriversScanned.Items.Count == 0 && m6qU.y6c5() == 0)
			{
				ShowHideNoItemFound(true);
				DURescanBtn.IsEnabled = false;
				// The header line is the scan-status string, a colon and a space, then the
				// action-required string. The description is the not-started string, the same key
				// LoadIniString uses for txtNoItemfound.
				UpdateHeaderText(IqdW.LoadString("IDS_SCAN_STATUS") + ": " + IqdW.LoadString("IDS_STR_HEADER_ACTION_REQUIRED"), IqdW.LoadString("IDS_DU_SCAN_NOT_STARTED"));
				btnStartScan.Visibility = Visibility.Visible;
				CleanNow.Visibility = Visibility.Collapsed;
				btnCleanNowUpper.Visibility = Visibility.Collapsed;
				txtJunkEntries.Text = IqdW.LoadString("IDS_DU_SCAN_NOT_STARTED_FOOTER");
				// The footer column is set to 450 here and again below, so every path leaves it at
				// that width.
				cdFooter.Width = new GridLength(450.0);
				stkPnlDUHeader.Visibility = Visibility.Collapsed;
				TxtAppHeadingDesc.FontWeight = FontWeights.SemiBold;
				DURescanBtn.Visibility = Visibility.Collapsed;
				return;
			}
			cdFooter.Width = new GridLength(450.0);
			if (lstDriversScanned.Items.Count == 0 && m6qU.y6c5() == 1 && !a)
			{
				ShowHideNoItemFound(true);
				// Disabled here but re-enabled below when pqVB.Iqts is false, because this branch
				// falls through to the !a block. The button still stays collapsed, since
				// btnStartScan is visible.
				DURescanBtn.IsEnabled = false;
				btnStartScan.Visibility = Visibility.Visible;
				CleanNow.Visibility = Visibility.Collapsed;
				btnCleanNowUpper.Visibility = Visibility.Collapsed;
				DURescanBtn.Visibility = Visibility.Collapsed;
				txtJunkEntries.Text = IqdW.LoadString("IDS_DU_SCAN_NOT_STARTED_FOOTER");
				stkPnlDUHeader.Visibility = Visibility.Collapsed;
				TxtAppHeadingDesc.FontWeight = FontWeights.SemiBold;
			}
			else
			{
				ShowHideNoItemFound(false);
				btnStartScan.Visibility = Visibility.Collapsed;
				CleanNow.Visibility = Visibility.Visible;
				btnCleanNowUpper.Visibility = Visibility.Visible;
				stkPnlDUHeader.Visibility = Visibility.Visible;
				TxtAppHeadingDesc.FontWeight = FontWeights.Normal;
				// The footer text comes from MainWindow.h6CL.o6sx(true) once results exist, replacing
				// the not-started footer text.
				txtJunkEntries.Text = MainWindow.h6CL.returnFooterString(true);
			}
			// With a false, the rescan button is enabled unless pqVB.Iqts is set, and it is shown
			// only when the start-scan button is hidden, so the two never show together on this
			// path. With a true, the rescan button is collapsed unless pqVB.Iqts is set, and is
			// otherwise left as it was.
			if (!a)
			{
				if (!pqVB.Iqts)
				{
					DURescanBtn.IsEnabled = true;
				}
				if (btnStartScan.Visibility != Visibility.Visible)
				{
					DURescanBtn.Visibility = Visibility.Visible;
				}
			}
			else if (!pqVB.Iqts)
			{
				DURescanBtn.Visibility = Visibility.Collapsed;
			}
		}
		catch (Exception ex)
		{
			MainWindow.h6CL.U62d.cV6("ShowHideScanNotStartedControls - " + ex.Message);
		}
	}

	/// <summary>
	/// Shows or hides the no-items text and image together. Collapsed rather than Hidden gives
	/// their space back to the layout.
	/// </summary>
	public void ShowHideNoItemFound(bool a)
	{
		try
		{
			if (a)
			{
				txtNoItemfound.Visibility = Visibility.Visible;
				scanNoItemfound.Visibility = Visibility.Visible;
			}
			else
			{
				txtNoItemfound.Visibility = Visibility.Collapsed;
				scanNoItemfound.Visibility = Visibility.Collapsed;
			}
		}
		catch (Exception ex)
		{
			MainWindow.h6CL.U62d.cV6("ShowHideNoItemFound | UCDriverUpdater - " + ex.Message);
		}
	}

	/// <summary>
	/// Binds to the Shell StrFormatByteSize function, which writes the byte count p0 as a short
	/// size string with a unit into p1. p2 is the buffer's capacity in characters.
	/// </summary>
	[DllImport("Shlwapi.dll", EntryPoint = "StrFormatByteSize", CharSet = CharSet.Auto)]
	public static extern long R6Jv(long p0, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder p1, int p2);

	/// <summary>
	/// Fills CursorPoint with the cursor's position in screen coordinates and returns false when
	/// the call fails.
	/// </summary>
	[DllImport("user32.dll", EntryPoint = "GetCursorPos")]
	private static extern bool GetCursorPos(out CursorPoint p0);

	/// <summary>
	/// Set once the XAML is loaded, so InitializeComponent never loads it twice. Connect's default
	/// case also sets it for any connection id it does not know.
	/// </summary>
	private bool _contentLoaded;

	/// <summary>
	/// Loads the view (usercontrols/ucdriverupdater.xaml); its elements and handlers are joined in
	/// Connect, in the order of their connection ids.
	/// </summary>
	public void InitializeComponent()
	{
		if (!_contentLoaded)
		{
			_contentLoaded = true;
			Uri resourceLocator = new Uri("/DrariVo;component/usercontrols/ucdriverupdater.xaml", UriKind.Relative);
			Application.LoadComponent(this, resourceLocator);
		}
	}

	/// <summary>
	/// Called by the XAML loader with the connection id given in the compiled markup. It stores
	/// elements in the fields used elsewhere and attaches click handlers. Both clean-now buttons (6
	/// and 43) share btnUpdateAll_Click, the rescan and start-scan buttons (36 and 41) share
	/// RegisterNow, and btnBack is wired to BuyNow. Ids 23 to 26 are handled in
	/// IStyleConnector.Connect instead.
	/// </summary>
	void IComponentConnector.Connect(int connectionId, object target)
	{
		switch (connectionId)
		{
		// Ids 1 and 2 are not stored in fields. Only their events are attached, to the context
		// menu and its menu item.
		case 1:
			((ContextMenu)target).Opened += ContextMenu_Opened;
			break;
		case 2:
			((MenuItem)target).Click += MenuItem_Click;
			break;
		case 3:
			ScanHeader = (Border)target;
			break;
		case 4:
			TxtAppHeading = (TextBlock)target;
			break;
		case 5:
			TxtAppHeadingDesc = (TextBlock)target;
			break;
		case 6:
			btnCleanNowUpper = (Button)target;
			btnCleanNowUpper.Click += btnUpdateAll_Click;
			break;
		case 7:
			CleanNowTextUpper = (TextBlock)target;
			break;
		case 8:
			ScanningPanel = (StackPanel)target;
			break;
		case 9:
			AnalyzingPC = (TextBlock)target;
			break;
		case 10:
			ScanProgressDesc = (TextBlock)target;
			break;
		case 11:
			label3 = (TextBlock)target;
			break;
		case 12:
			lblMessage = (TextBlock)target;
			break;
		case 13:
			lblOverallProgress = (TextBlock)target;
			break;
		case 14:
			txtNoItemfound = (TextBlock)target;
			break;
		case 15:
			scanNoItemfound = (Image)target;
			break;
		case 16:
			txtScanningPath = (TextBlock)target;
			break;
		case 17:
			scanLoading = (ImageAwesome)target;
			break;
		case 18:
			stkPnlDUHeader = (StackPanel)target;
			break;
		case 19:
			txtStartupItem = (TextBlock)target;
			break;
		case 20:
			txtCompany = (TextBlock)target;
			break;
		case 21:
			txtAction = (TextBlock)target;
			break;
		case 22:
			lstDriversScanned = (DataGrid)target;
			break;
		case 27:
			cdFooter = (ColumnDefinition)target;
			break;
		case 28:
			clmDefBack = (ColumnDefinition)target;
			break;
		case 29:
			clmDefRescan = (ColumnDefinition)target;
			break;
		case 30:
			stkTxtFooter = (StackPanel)target;
			break;
		case 31:
			txtJunkEntries = (TextBlock)target;
			break;
		case 32:
			btnBack = (Button)target;
			btnBack.Click += BuyNow;
			break;
		case 33:
			spStartupBack = (StackPanel)target;
			break;
		case 34:
			BackIcon = (Image)target;
			break;
		case 35:
			BackText = (TextBlock)target;
			break;
		case 36:
			DURescanBtn = (Button)target;
			DURescanBtn.Click += RegisterNow;
			break;
		case 37:
			spStartupRefresh = (StackPanel)target;
			break;
		case 38:
			JunkRescanNowText = (TextBlock)target;
			break;
		case 39:
			DUStopScanBtn = (Button)target;
			DUStopScanBtn.Click += DUStopScanBtn_Click;
			break;
		case 40:
			DUStopScanText = (TextBlock)target;
			break;
		case 41:
			btnStartScan = (Button)target;
			btnStartScan.Click += RegisterNow;
			break;
		case 42:
			DriverStartScan = (TextBlock)target;
			break;
		case 43:
			CleanNow = (Button)target;
			CleanNow.Click += btnUpdateAll_Click;
			break;
		case 44:
			DriverCleanNowText = (TextBlock)target;
			break;
		default:
			_contentLoaded = true;
			break;
		}
	}

	/// <summary>
	/// Wires handlers for elements built from styles or templates, which the loader can call once
	/// per generated element. Ids 23 and 25 both attach txtOutDated_Click to the tunnelling
	/// PreviewMouseDown, which fires before the bubbling MouseLeftButtonDown used for id 24.
	/// </summary>
	void IStyleConnector.Connect(int connectionId, object target)
	{
		switch (connectionId)
		{
		case 23:
			((TextBlock)target).PreviewMouseDown += txtOutDated_Click;
			break;
		case 24:
			((TextBlock)target).MouseLeftButtonDown += txtOutDated_PreviewMouseLeftButtonDown;
			break;
		case 25:
			((TextBlock)target).PreviewMouseDown += txtOutDated_Click;
			break;
		case 26:
			((TextBlock)target).PreviewMouseDown += tbManUpdate_MouseLeftButtonDown;
			break;
		}
	}

	/// <summary>
	/// Private auto-properties that start false, since no line in the constructor sets them.
	/// </summary>
	private bool FirstState { get; set; }

	private bool SecondState { get; set; }
}
