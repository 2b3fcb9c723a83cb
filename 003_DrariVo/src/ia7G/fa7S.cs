using FontAwesome.WPF;
using Zenvobex;
using klkx;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using VlSF;
using zaPi;

namespace ia7G
{
	public class fa7S : UserControl, IComponentConnector, IStyleConnector
	{
		private Bas8.Kasp excludedDevices = new Bas8.Kasp();

		public Window lan9;

		public eadh.cadd Lang;

		public string xan2 = string.Empty;

		public string ganH = string.Empty;

		private StringBuilder licenseKey = new StringBuilder("<DU_SDK_LICENSE_KEY>");

		private StringBuilder productIdentifier = new StringBuilder(AaPG.VaPP());

		private StringBuilder registryPath = new StringBuilder("software\\apcdusdk");

		private StringBuilder sdkName = new StringBuilder("apcdusdk");

		public static string sanQ = Path.Combine(Path.GetTempPath(), "apcdusdk_demo");

		public static StringBuilder gan3 = null;

		private Cex.ler[] installedDrivers;

		public Dictionary<int, Cex.ler> AanN;

		public static Cex.ler[] YanX = null;

		private List<int> scannedItemPositions = new List<int>();

		private List<int> outdatedItemPositions = new List<int>();

		private int totalDriverCount = 0;

		private int scannedItemCount = 0;

		public int banC = 0;

		private Xrk.Fr0[] backupArchives;

		private Cex.ler[] restorableDrivers;

		private string selectedArchivePath = null;

		private Wrr.Pre[] exclusionList = null;

		private Wrr.Pre[] exclusionsToRemove = null;

		public BadL.oadH LanA;

		public Jadw.Bad3 nanO;

		private qadP.zadi backupProgressWindow;

		private oadg.xad9 manualUpdateWindow;

		private Xah6.cadz viewDetailsWindow;

		public bool nanz = false;

		private bool isUpdating = false;

		private bool suppressResults = false;

		public IntPtr Kasl = IntPtr.Zero;

		public bool EasR = false;

		private string selectedDriverName = string.Empty;

		internal Border ScanHeader;

		internal TextBlock TxtAppHeading;

		internal TextBlock TxtAppHeadingDesc;

		internal Button btnCleanNowUpper;

		internal TextBlock CleanNowTextUpper;

		internal StackPanel ScanningPanel;

		internal TextBlock AnalyzingPC;

		internal TextBlock ScanProgressDesc;

		internal TextBlock label3;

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

		private bool contentLoaded;

		[DllImport("Shlwapi.dll", EntryPoint = "StrFormatByteSize", CharSet = CharSet.Auto)]
		public static extern long ra7d(long p0, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder p1, int p2);

		[DllImport("user32.dll", EntryPoint = "GetCursorPos")]
		private static extern bool GetCursorPos(out pRaf point);

		public fa7S()
		{
			Lang = null;
			try
			{
				InitializeComponent();
				lan9 = Lard.za58;
				LoadStrings();
				ApplyLanguageLayout();
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("UCDriverUpdater - " + ex.Message);
			}
		}

		private void ApplyLanguageLayout()
		{
			try
			{
				if (UlmE.blmv.Xl09() == null || !(UlmE.blmv.Xl09().klmb().ToLower() != "en"))
				{
					return;
				}
				string text = UlmE.blmv.Xl09().klmb().ToLower();
				switch (text)
				{
				case "ru":
				{
					TxtAppHeading.FontSize = 16.0;
					TxtAppHeadingDesc.FontSize = 12.0;
					double num = (CleanNowTextUpper.FontSize = 14.0);
					DriverCleanNowText.FontSize = num;
					JunkRescanNowText.FontSize = 9.0;
					BackText.FontSize = 12.0;
					DUStopScanText.FontSize = 10.0;
					DUStopScanText.Width = 110.0;
					DUStopScanText.Height = 60.0;
					DUStopScanText.TextWrapping = TextWrapping.Wrap;
					txtJunkEntries.FontSize = 11.0;
					txtJunkEntries.Width = 300.0;
					DURescanBtn.Width = 140.0;
					DURescanBtn.Margin = new Thickness(0.0, 25.0, -20.0, 0.0);
					ScanProgressDesc.FontSize = 12.0;
					JunkRescanNowText.Width = 100.0;
					JunkRescanNowText.Height = 60.0;
					JunkRescanNowText.TextWrapping = TextWrapping.Wrap;
					JunkRescanNowText.Margin = new Thickness(7.0, 4.0, 0.0, 0.0);
					break;
				}
				case "fi":
					CleanNowTextUpper.FontSize = 16.0;
					DriverCleanNowText.FontSize = 16.0;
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
					CleanNowTextUpper.FontSize = 12.0;
					DriverCleanNowText.FontSize = 12.0;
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
				{
					double num4 = (CleanNowTextUpper.FontSize = 14.0);
					DriverCleanNowText.FontSize = num4;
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
				}
				case "no":
				{
					double num5 = (CleanNowTextUpper.FontSize = 17.0);
					DriverCleanNowText.FontSize = num5;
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
				}
				case "ja":
					DUStopScanText.FontSize = 10.0;
					DUStopScanText.Width = 110.0;
					DUStopScanText.Height = 60.0;
					DUStopScanText.TextWrapping = TextWrapping.Wrap;
					JunkRescanNowText.FontSize = 10.0;
					ScanProgressDesc.FontSize = 12.0;
					break;
				case "it":
				{
					TxtAppHeading.FontSize = 20.0;
					TxtAppHeadingDesc.FontSize = 14.0;
					double num6 = (CleanNowTextUpper.FontSize = 14.0);
					DriverCleanNowText.FontSize = num6;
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
				}
				case "de":
					TxtAppHeading.FontSize = 18.0;
					TxtAppHeadingDesc.FontSize = 14.0;
					CleanNowTextUpper.FontSize = 18.0;
					DriverCleanNowText.FontSize = 18.0;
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
					DriverCleanNowText.FontSize = 16.0;
					CleanNowTextUpper.FontSize = 16.0;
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
				case "da":
					TxtAppHeading.FontSize = 20.0;
					DriverCleanNowText.FontSize = 16.0;
					CleanNowTextUpper.FontSize = 16.0;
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
			catch (Exception ex)
			{
				Lard.za58.nagS.xkT("MultiLanguageChanges() ", ex.Message);
			}
		}

		private void LoadStrings()
		{
			try
			{
				DriverCleanNowText.Text = Hlkr.LoadString("IDS_MSG_Fix_All_Items");
				CleanNowTextUpper.Text = Hlkr.LoadString("IDS_MSG_Fix_All_Items");
				ScanProgressDesc.Text = Hlkr.LoadString("IDS_HEADER_SCANNING");
				TxtAppHeading.Text = Hlkr.LoadString("IDS_DRIVER_DETAILS_DRIVER_UPDATED");
				txtAction.Text = Hlkr.LoadString("IDS_STR_RECOMMNDED_ACTION");
				JunkRescanNowText.Text = Hlkr.LoadString("IDS_BTN_RescanNow");
				txtNoItemfound.Text = Hlkr.LoadString("IDS_DU_SCAN_NOT_STARTED");
				txtStartupItem.Text = Hlkr.LoadString("IDS_DRIVERS_DETAILS");
				txtCompany.Text = Hlkr.LoadString("string21");
				BackText.Text = Hlkr.LoadString("IDS_SYSTEM_STATUS_BACK_BUTTON");
				DUStopScanText.Text = Hlkr.LoadString("IDS_MSG_Cancel_Scan");
				DriverStartScan.Text = Hlkr.LoadString("IDS_APPMANAGER_LARGEFILE_STARTSCAN");
				ShowHideScanNotStartedControls();
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("LoadIniString - " + ex.Message);
			}
		}

		private void ShowHideScanNotStartedControls(bool isDuringScan = false)
		{
			try
			{
				if (lstDriversScanned != null && lstDriversScanned.Items.Count == 0 && BalP.mali.faWv() == 0)
				{
					ya7r(true);
					DURescanBtn.IsEnabled = false;
					oa7C(Hlkr.LoadString("IDS_SCAN_STATUS") + ": " + Hlkr.LoadString("IDS_STR_HEADER_ACTION_REQUIRED"), Hlkr.LoadString("IDS_DU_SCAN_NOT_STARTED"));
					btnStartScan.Visibility = Visibility.Visible;
					CleanNow.Visibility = Visibility.Hidden;
					btnCleanNowUpper.Visibility = Visibility.Hidden;
					txtJunkEntries.Text = Hlkr.LoadString("IDS_DU_SCAN_NOT_STARTED_FOOTER");
					cdFooter.Width = new GridLength(450.0);
					stkPnlDUHeader.Visibility = Visibility.Hidden;
					TxtAppHeadingDesc.FontWeight = FontWeights.SemiBold;
					DURescanBtn.Visibility = Visibility.Hidden;
				}
				else
				{
					cdFooter.Width = new GridLength(450.0);
					if (lstDriversScanned.Items.Count == 0 && BalP.mali.faWv() == 1 && !isDuringScan)
					{
						ya7r(true);
						DURescanBtn.IsEnabled = false;
						btnStartScan.Visibility = Visibility.Visible;
						CleanNow.Visibility = Visibility.Hidden;
						btnCleanNowUpper.Visibility = Visibility.Hidden;
						DURescanBtn.Visibility = Visibility.Hidden;
						txtJunkEntries.Text = Hlkr.LoadString("IDS_DU_SCAN_NOT_STARTED_FOOTER");
						stkPnlDUHeader.Visibility = Visibility.Hidden;
						TxtAppHeadingDesc.FontWeight = FontWeights.SemiBold;
					}
					else
					{
						ya7r(false);
						btnStartScan.Visibility = Visibility.Hidden;
						CleanNow.Visibility = Visibility.Visible;
						btnCleanNowUpper.Visibility = Visibility.Visible;
						stkPnlDUHeader.Visibility = Visibility.Visible;
						TxtAppHeadingDesc.FontWeight = FontWeights.Normal;
						txtJunkEntries.Text = Lard.za58.WaBU(true);
					}
					if (!isDuringScan)
					{
						if (!hlSZ.tlP4)
						{
							DURescanBtn.IsEnabled = true;
						}
						if (btnStartScan.Visibility != Visibility.Visible)
						{
							DURescanBtn.Visibility = Visibility.Visible;
						}
					}
					else if (!hlSZ.tlP4)
					{
						DURescanBtn.Visibility = Visibility.Hidden;
					}
				}
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("ShowHideScanNotStartedControls - " + ex.Message);
			}
		}

		public void ya7r(bool show)
		{
			try
			{
				if (show)
				{
					txtNoItemfound.Visibility = Visibility.Visible;
					scanNoItemfound.Visibility = Visibility.Visible;
				}
				else
				{
					txtNoItemfound.Visibility = Visibility.Hidden;
					scanNoItemfound.Visibility = Visibility.Hidden;
				}
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("ShowHideNoItemFound | UCDriverUpdater - " + ex.Message);
			}
		}

		public void aa7x()
		{
			if (File.Exists(AaPG.UaPg))
			{
				if (OU.zw.aY<Cex.ler[]>(ref installedDrivers, AaPG.UaPg))
				{
					AanN = new Dictionary<int, Cex.ler>();
					totalDriverCount = installedDrivers.Where((Cex.ler p) => !string.IsNullOrEmpty(p.driverName)).Count();
					if (installedDrivers != null && installedDrivers.Length != 0)
					{
						Cex.ler[] array = installedDrivers;
						foreach (Cex.ler ler in array)
						{
							try
							{
								if (ler.BeZ == null)
								{
									continue;
								}
								if (ler.BeZ.Contains(AaPG.zaP7))
								{
									AaPG.zaPX = true;
								}
								else if (ler.BeZ.Contains(AaPG.BaPn))
								{
									AaPG.SaPv = true;
								}
								else if (ler.BeZ.Contains(AaPG.jaPs))
								{
									AaPG.iaPE = true;
								}
								else if (ler.BeZ.Contains(AaPG.HaPQ))
								{
									AaPG.aaPo = true;
								}
							}
							catch (Exception ex)
							{
								AaPG.vaPF.yS6("progressCallback", ex);
							}
						}
					}
				}
				else
				{
					installedDrivers = null;
				}
			}
			else
			{
				installedDrivers = null;
			}
			if (File.Exists(AaPG.aaPL))
			{
				if (OU.zw.Yh<int, Cex.ler>(ref AanN, AaPG.aaPL))
				{
					Uaef.Saey.faev(AanN.Where((KeyValuePair<int, Cex.ler> p) => p.Value.DeN == 0 && p.Value.SeU == 0 && p.Value.prl != 2).Count());
				}
				if (installedDrivers != null && installedDrivers.Length != 0 && AanN != null && AanN.Count > 0)
				{
					foreach (KeyValuePair<int, Cex.ler> item in AanN)
					{
						try
						{
							if (installedDrivers[item.Key].BeZ == null)
							{
								continue;
							}
							if (installedDrivers[item.Key].BeZ.Contains(AaPG.zaP7))
							{
								AaPG.saPJ = true;
								AaPG.kaP3 = item.Key;
							}
							else if (installedDrivers[item.Key].BeZ.Contains(AaPG.BaPn))
							{
								AaPG.jaPC = true;
								AaPG.oaPw = item.Key;
							}
							else if (installedDrivers[item.Key].BeZ.Contains(AaPG.jaPs))
							{
								AaPG.jaPY = true;
								AaPG.haPU = item.Key;
							}
							else if (installedDrivers[item.Key].BeZ.Contains(AaPG.HaPQ))
							{
								AaPG.eaPd = true;
								AaPG.aaPN = item.Key;
							}
						}
						catch (Exception ex)
						{
							AaPG.vaPF.yS6("progressCallback", ex);
						}
					}
				}
			}
			else
			{
				AanN = null;
			}
			if (File.Exists(AaPG.WaPH))
			{
				if (!OU.zw.aY<Cex.ler[]>(ref YanX, AaPG.WaPH))
				{
					YanX = installedDrivers;
				}
			}
			else
			{
				YanX = installedDrivers;
			}
			lstDriversScanned.Items.Clear();
			if (hlSZ.Qleu != null)
			{
				hlSZ.Qleu.Clear();
			}
			else
			{
				hlSZ.Qleu = new List<ER6R>();
			}
			if (installedDrivers != null)
			{
				Cex.ler[] array = installedDrivers;
				foreach (Cex.ler ler2 in array)
				{
					if (!string.IsNullOrEmpty(ler2.driverName))
					{
						ER6R eR6R = new ER6R();
						eR6R.driverName = ler2.driverName;
						eR6R.category = ler2.category;
						eR6R.tR6L(ler2.Be3);
						eR6R.hR6f(Hlkr.LoadString("IDS_VERSION") + " " + ler2.SeB);
						eR6R.cR6B(ler2.SeB);
						eR6R.dtInstalled = ler2.NeF;
						eR6R.LR6F(ler2.heT);
						eR6R.FR6s(ler2.bey);
						eR6R.strOutdated = null;
						eR6R.strUpdated = Hlkr.LoadString("IDS_OUTDATED_DRIVER_LIST_STATUS_UPDATED");
						eR6R.imageSource = uaLy.IaL4.JaLM(ler2.category, true, ler2.Be3);
						eR6R.ViewDetails = Hlkr.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS");
						eR6R.ManualFix = null;
						eR6R.bManualFix = false;
						lstDriversScanned.Items.Add(eR6R);
						hlSZ.Qleu.Add(eR6R);
					}
				}
			}
			if (AanN != null)
			{
				foreach (int key in AanN.Keys)
				{
					AanN.TryGetValue(key, out var value);
					if (!string.IsNullOrEmpty(value.driverName))
					{
						ER6R eR6R2 = new ER6R();
						eR6R2.driverName = value.driverName;
						eR6R2.category = value.category;
						eR6R2.tR6L(value.Be3);
						eR6R2.cR6B(value.SeB);
						eR6R2.hR6f(Hlkr.LoadString("IDS_VERSION") + " " + value.SeB);
						eR6R2.dtInstalled = value.NeF;
						eR6R2.zR6i(value.NeF);
						eR6R2.LR6F(key);
						eR6R2.imageSourceUpdated = new BitmapImage(new Uri("..\\Resources\\Latest\\updat-driver-info-icon.png", UriKind.Relative));
						eR6R2.imageSourceOutDated = new BitmapImage(new Uri("..\\Resources\\Latest\\updat-driver-info-icon.png", UriKind.Relative));
						eR6R2.strOutdated = Hlkr.LoadString("IDS_OUTDATED_DRIVER_LIST_STATUS_OUTDATED");
						eR6R2.strUpdated = null;
						eR6R2.imageSource = uaLy.IaL4.JaLM(value.category, true, value.Be3);
						eR6R2.FR6s(value.bey);
						eR6R2.ViewDetails = Hlkr.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS");
						eR6R2.ManualFix = Hlkr.LoadString("IDS_OUTDATED_DRIVER_MANUAL_UPDATE");
						eR6R2.sExlusion = Hlkr.LoadString("IDS_DU_STR_CONTEXT_MENU");
						eR6R2.bManualFix = true;
						lstDriversScanned.Items.Insert(0, eR6R2);
						hlSZ.Qleu.Add(eR6R2);
					}
				}
				banC = AanN.Count;
				hlSZ.Wleg = AanN.Count;
				Lard.za58.Ba49();
				if (banC > 0)
				{
					if (banC == 1)
					{
						oa7C(string.Format(Hlkr.LoadString("IDS_DU_HEADER_NEW_DRIVER"), banC), string.Format(Hlkr.LoadString("IDS_DU_HEADER_NEW_DRIVER_DESC"), banC));
					}
					else
					{
						oa7C(string.Format(Hlkr.LoadString("IDS_DU_HEADER_NEW_DRIVERS"), banC), string.Format(Hlkr.LoadString("IDS_DU_HEADER_NEW_DRIVERS_DESC"), banC));
					}
					btnCleanNowUpper.IsEnabled = true;
					CleanNow.IsEnabled = true;
				}
				else
				{
					oa7C(string.Format(Hlkr.LoadString("IDS_DRIVER_DETAILS_DRIVER_UPDATED"), banC), "");
					btnCleanNowUpper.IsEnabled = false;
					CleanNow.IsEnabled = false;
				}
			}
			SaveOutdatedDriverList();
			Lard.za58.Dax4(false);
			ShowHideScanNotStartedControls();
		}

		public void ua7y(object sender, EventArgs e)
		{
			try
			{
				if (lstDriversScanned.Items == null || lstDriversScanned.Items.Count <= 0)
				{
					Lard.za58.XayZ(lan9, Hlkr.LoadString("IDS_MESSAGE_PLEASE_SELECT_DRIVERS"), false);
					return;
				}
				Thread thread = new Thread(BackupSelectedDrivers);
				thread.Name = "StartDriverBackupOperation";
				thread.IsBackground = true;
				thread.Start();
				za7c();
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("btnBackupSelected_Click - " + ex.Message);
			}
		}

		private static void ClearTempDirectory(string path)
		{
			try
			{
				if (Directory.Exists(path))
				{
					Directory.Delete(path, recursive: true);
				}
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("ClearTempDirectory - " + ex.Message);
			}
		}

		public void La71(object sender, EventArgs e)
		{
			try
			{
				if (lstDriversScanned.Items == null || lstDriversScanned.Items.Count <= 0)
				{
					Lard.za58.XayZ(lan9, Hlkr.LoadString("IDS_MESSAGE_PERFORAM_DRIVER_SCAN_FIRST"), false);
					return;
				}
				Uaef.Saey.Iaed(true);
				Thread thread = new Thread(BackupAllDrivers);
				thread.Name = "StartDriverBackupOperation";
				thread.IsBackground = true;
				thread.Start();
				za7c(all: true);
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("btnBackupSelected_Click - " + ex.Message);
			}
		}

		public void Ta7Z(bool completed = false)
		{
			try
			{
				Lard.raxE(ShowOperationCompleted);
			}
			catch (Exception ex)
			{
				AaPG.vaPF.xkT("ProgressCompleted(Outer): ", ex.Message);
			}
		}

		public string ya7F(int drivercount)
		{
			if (drivercount <= 1)
			{
				return string.Format("{0} {1}", drivercount, Hlkr.LoadString("IDS_DU_DRIVER"));
			}
			return string.Format("{0} {1}", drivercount, Hlkr.LoadString("IDS_DU_DRIVERS"));
		}

		public string Ra7M(int drivercount)
		{
			if (drivercount <= 1)
			{
				return string.Format(Hlkr.LoadString("IDS_DU_SCAN_COMPLETED_HEADER_SINGLE"), hlSZ.Wleg);
			}
			return string.Format(Hlkr.LoadString("IDS_DU_SCAN_COMPLETED_HEADER"), hlSZ.Wleg);
		}

		public void za7c(bool all = false)
		{
			try
			{
				Lard.raxE(delegate
				{
					try
					{
						string text = "";
						backupProgressWindow = new qadP.zadi();
						backupProgressWindow.Activate();
						backupProgressWindow.txtDriverName.Margin = new Thickness(20.0, 0.0, 0.0, 0.0);
						backupProgressWindow.txtUpdateStatus.Text = text;
						backupProgressWindow.grdUpdating.Margin = new Thickness(0.0, 0.0, 0.0, 0.0);
						backupProgressWindow.grdSuccess.Visibility = Visibility.Hidden;
						backupProgressWindow.grdUpdating.Visibility = Visibility.Visible;
						backupProgressWindow.txtRecommAction.Text = Hlkr.LoadString("IDS_STR_HOME_RECOMMENDED_ACTION");
						backupProgressWindow.txtRecommActionDesc.Text = Hlkr.LoadString("IDS_DU_BACKUP_RECOMMNDED_ACTION_DESC");
						backupProgressWindow.btnFinishRegisterNow.Content = Hlkr.LoadString("IDS_MSG_UPGRADE_NOW_NAG_UPGRADE_NOW");
						backupProgressWindow.txtRestartLater.Text = Hlkr.LoadString("167");
						backupProgressWindow.btnRestart.Content = Hlkr.LoadString("IDS_RESTART");
						if (Lard.gaxi())
						{
							backupProgressWindow.Height = 454.0;
							backupProgressWindow.rdRecomm.Height = new GridLength(0.0);
							backupProgressWindow.RDRestore.Height = new GridLength(0.0);
							backupProgressWindow.bdRecommended.Visibility = Visibility.Hidden;
							backupProgressWindow.bdSuccessTable.Margin = new Thickness(0.0, 0.0, 0.0, 35.0);
							backupProgressWindow.imgSuccess.Margin = new Thickness(60.0, 5.0, 0.0, 30.0);
							backupProgressWindow.grdUpdating.Margin = new Thickness(0.0, 0.0, 0.0, 70.0);
						}
						if (Uaef.Saey.Iaej())
						{
							backupProgressWindow.btnCancel.Content = Hlkr.LoadString("IDS_DU_STOP_RESTORE");
							text = (all ? Hlkr.LoadString("IDS_DU_ALL_RESTORE_IN_PROGRESS") : Hlkr.LoadString("IDS_DU_RESTORE_IN_PROGRESS"));
							backupProgressWindow.txtUpdateStatus.Text = text;
							backupProgressWindow.lblBackupStatus.Text = text;
							backupProgressWindow.CloseICon.Visibility = Visibility.Hidden;
							backupProgressWindow.imgProcessing.Margin = new Thickness(60.0, 35.0, 0.0, 0.0);
						}
						else if (Uaef.Saey.saeY())
						{
							backupProgressWindow.btnCancel.Content = Hlkr.LoadString("IDS_DU_STOP_BACKUP");
							text = (all ? Hlkr.LoadString("IDS_DU_ALL_BACKUP_IN_PROGRESS") : Hlkr.LoadString("IDS_DU_BACKUP_IN_PROGRESS"));
							backupProgressWindow.txtUpdateStatus.Text = text;
							backupProgressWindow.lblBackupStatus.Text = text;
						}
						backupProgressWindow.Owner = Lard.za58.fa9E;
						Lard.za58.Va1n(backupProgressWindow.MainGrid);
						Lard.za58.Jaxz(Lard.za58.fa9E);
						backupProgressWindow.ShowDialog();
					}
					catch (Exception ex2)
					{
						AaPG.vaPF.xkT("ShowProgress : While update UI after operation complete.", ex2.Message);
					}
				});
			}
			catch (Exception ex)
			{
				AaPG.vaPF.xkT("ShowProgress(Outer): ", ex.Message);
			}
		}

		public void Ja79(object sender, EventArgs e)
		{
			try
			{
				seW.GeR.Uem(progressCallback, licenseKey, productIdentifier, new StringBuilder(AaPG.kaPu), new StringBuilder(hlSZ.BackupPath), XanZ(), registryPath);
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("btnListBackupArchives_Click - " + ex.Message);
			}
		}

		public void Ya7g(object sender, EventArgs e)
		{
			try
			{
				if (backupArchives == null || backupArchives.Length == 0)
				{
					Lard.za58.XayZ(lan9, Hlkr.LoadString("IDS_MESSAGE_NO_BACKUP_ARCHIVES_FOUND"), false);
					return;
				}
				string archiveName = xan2;
				if (string.IsNullOrEmpty(archiveName))
				{
					Lard.za58.XayZ(lan9, Hlkr.LoadString("IDS_MESSAGE_BACKUP_NOT_FOUND"), false);
					return;
				}
				IEnumerable<Xrk.Fr0> enumerable = backupArchives.Where((Xrk.Fr0 p) => string.Compare(p.FrS, archiveName, ignoreCase: true) == 0);
				if (enumerable == null || enumerable.Count() <= 0)
				{
					Lard.za58.XayZ(lan9, Hlkr.LoadString("IDS_MESSAGE_BACKUP_NOT_FOUND"), false);
					return;
				}
				Xrk.Fr0 fr = enumerable.FirstOrDefault();
				selectedArchivePath = fr.frG;
				label3.Text = string.Format("Load backup file: {0}", fr.FrS);
				StringBuilder stringBuilder = new StringBuilder(fr.frG);
				seW.GeR.Ie0(progressCallback, licenseKey, productIdentifier, new StringBuilder(AaPG.kaPu), new StringBuilder(hlSZ.BackupPath), XanZ(), registryPath, stringBuilder);
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("btnLoadBackupToRestore_Click - " + ex.Message);
			}
		}

		public void Oa75(object sender, EventArgs e)
		{
			try
			{
				if (!Lard.za58.YayF(Lard.za58.fa9E, Hlkr.LoadString("IDS_INCOMPLETE_RESTORE_WARNING"), false, true))
				{
					return;
				}
				Ya7g(sender, e);
				Uaef.Saey.Baeb(true);
				int result = 0;
				StringBuilder archivePath = new StringBuilder(selectedArchivePath);
				Cex.ler[] array = null;
				OU.zw.aY<Cex.ler[]>(ref array, AaPG.UaPg);
				if (restorableDrivers != null && restorableDrivers.Length != 0)
				{
					new Thread((ThreadStart)delegate
					{
						try
						{
							IntPtr ptr = LrF.orZ.vrM(ref restorableDrivers);
							int num2 = seW.GeR.yek(progressCallback, licenseKey, productIdentifier, new StringBuilder(AaPG.kaPu), new StringBuilder(hlSZ.BackupPath), XanZ(), registryPath, archivePath, ptr, restorableDrivers.Length, out result);
							if (num2 == 1)
							{
								Cex.ler[] drivers = restorableDrivers;
								for (int j = 0; j < drivers.Length; j++)
								{
									Cex.ler ler = drivers[j];
									la7u(ler);
								}
							}
							Ta7Z();
						}
						catch (Exception ex2)
						{
							Lard.za58.nagS.Jkz("btnRestoreSelected_Click (Inner) - " + ex2.Message);
						}
						finally
						{
							Uaef.Saey.Baeb(false);
						}
					}).Start();
					za7c();
				}
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("btnRestoreSelected_Click - " + ex.Message);
			}
		}

		public void la7u(Cex.ler? driver)
		{
			try
			{
				XDocument xDocument = XDocument.Load(AaPG.paP2);
				string hardwareId = driver?.ae1;
				XElement xElement = xDocument.Descendants("device").FirstOrDefault((XElement x) => (string)x.Element("HardwareIdentifier") == hardwareId);
				if (xElement != null)
				{
					xElement.Remove();
					xDocument.Save(AaPG.paP2);
					Lard.za58.nagS.Jkz("removeDriverAfterRestore - Device removed successfully.");
				}
				else
				{
					Lard.za58.nagS.Jkz("removeDriverAfterRestore - Device not found.");
				}
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("removeDriverAfterRestore - " + ex.Message);
			}
		}

		public void ta72(object sender, EventArgs e)
		{
			try
			{
				int result = 0;
				seW.GeR.AeG(progressCallback, licenseKey, productIdentifier, new StringBuilder(AaPG.kaPu), new StringBuilder(hlSZ.BackupPath), XanZ(), registryPath, out result);
				label3.Text = "Exclude driver list complete";
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("btnExclusionList_Click - " + ex.Message);
			}
		}

		private void AddToExclusionList(object sender, EventArgs e)
		{
			ER6R selectedItem;
			try
			{
				if (installedDrivers == null || installedDrivers.Length == 0)
				{
					Lard.za58.XayZ(lan9, Hlkr.LoadString("IDS_MESSAGE_DRIVER_NOT_FOUND"), false);
					return;
				}
				if (AanN == null || AanN.Count <= 0)
				{
					Lard.za58.XayZ(lan9, Hlkr.LoadString("IDS_MESSAGE_DRIVER_UPDATES_NOT_FOUND"), false);
					return;
				}
				if (lstDriversScanned.Items.Count <= 0)
				{
					Lard.za58.XayZ(lan9, Hlkr.LoadString("IDS_MESSAGE_DRIVER_SELECT_EXCLUDE"), false);
					return;
				}
				OU.zw.aY<Cex.ler[]>(ref installedDrivers, AaPG.UaPg);
				string text = string.Empty;
				text = ((sender != null) ? Convert.ToString(((FrameworkElement)sender).Tag) : selectedDriverName);
				int num2 = -1;
				int num3 = -1;
				selectedItem = null;
				for (int i = 0; i < lstDriversScanned.Items.Count; i++)
				{
					ER6R eR6R = (ER6R)lstDriversScanned.Items[i];
					if (eR6R.driverName == text)
					{
						selectedItem = eR6R;
						num2 = selectedItem.QR6Z();
						num3 = AanN.Keys.ToList().IndexOf(num2);
						break;
					}
				}
				int id = num3;
				IntPtr ptr = LrF.orZ.vrM(ref installedDrivers);
				Cex.ler[] array = AanN.Values.ToArray();
				IntPtr ptr2 = LrF.orZ.vrM(ref array);
				KeyValuePair<int, Cex.ler> keyValuePair = AanN.ElementAt(id);
				seW.GeR.QeS(progressCallback, licenseKey, productIdentifier, new StringBuilder(AaPG.kaPu), new StringBuilder(hlSZ.BackupPath), XanZ(), registryPath, ptr, installedDrivers.Length, ptr2, AanN.Count, keyValuePair.Key, id);
				Lard.za58.XayZ(lan9, Hlkr.LoadString("IDS_MESSAGE_DRIVER_SELECT_ADDED_EXCLUDE_LIST"), false);
				try
				{
					AanN.Remove(num2);
					banC = AanN.Count;
					Lard.raxE(delegate
					{
						if (selectedItem != null)
						{
							lstDriversScanned.Items.Remove(selectedItem);
						}
						lstDriversScanned.Items.Refresh();
						hlSZ.Wleg = banC;
						Lard.za58.Ba49();
						Lard.za58.Dax4(false);
						if (banC > 0)
						{
							if (banC == 1)
							{
								oa7C(string.Format(Hlkr.LoadString("IDS_DU_HEADER_NEW_DRIVER"), banC), string.Format(Hlkr.LoadString("IDS_DU_HEADER_NEW_DRIVER_DESC"), banC));
							}
							else
							{
								oa7C(string.Format(Hlkr.LoadString("IDS_DU_HEADER_NEW_DRIVERS"), banC), string.Format(Hlkr.LoadString("IDS_DU_HEADER_NEW_DRIVERS_DESC"), banC));
							}
							btnCleanNowUpper.IsEnabled = true;
							CleanNow.IsEnabled = true;
						}
						else
						{
							oa7C(string.Format(Hlkr.LoadString("IDS_DRIVER_DETAILS_DRIVER_UPDATED"), banC), "");
							btnCleanNowUpper.IsEnabled = false;
							CleanNow.IsEnabled = false;
						}
					});
					fa73();
				}
				catch (Exception ex)
				{
					Lard.za58.nagS.Jkz("UserUpdates.Remove | " + ex.Message);
				}
			}
			catch (Exception ex2)
			{
				Lard.za58.nagS.Jkz("btnAddToExclusionList_Click - " + ex2.Message);
			}
		}

		public void pa7L(object sender, EventArgs e)
		{
			try
			{
				int result = 0;
				if (exclusionList == null || exclusionList.Length == 0)
				{
					Lard.za58.XayZ(lan9, Hlkr.LoadString("IDS_MESSAGE_DRIVER_NO_ITEM_TO_REMOVE_EXCLUSION_LIST"), false);
					return;
				}
				if (Lard.za58.JagE == null)
				{
					Lard.za58.XayZ(lan9, Hlkr.LoadString("IDS_MESSAGE_DRIVER_SELECT_ITEM_FROM_LIST"), false);
					return;
				}
				if (!Lard.za58.YayF(lan9, Hlkr.LoadString("IDS_SETTINGS_REMOVE_IGNORE"), true, false))
				{
					return;
				}
				exclusionsToRemove = new Wrr.Pre[1];
				for (int i = 0; i < exclusionList.Count(); i++)
				{
					if (exclusionList[i].DrB == Lard.za58.JagE)
					{
						exclusionsToRemove[0] = exclusionList[i];
						break;
					}
				}
				if (exclusionsToRemove == null || exclusionsToRemove.Length == 0)
				{
					Lard.za58.XayZ(lan9, Hlkr.LoadString("IDS_MESSAGE_DRIVER_NOT_ITEM_FOUND_TO_REMOVE"), false);
					return;
				}
				IntPtr ptr = LrF.orZ.vrM(ref exclusionsToRemove);
				seW.GeR.Kei(progressCallback, licenseKey, productIdentifier, new StringBuilder(AaPG.kaPu), new StringBuilder(hlSZ.BackupPath), XanZ(), registryPath, ptr, exclusionsToRemove.Length, result);
				label3.Text = "Selected driver(s) removed from Exclusion list. Count: " + exclusionsToRemove.Length;
				fa73();
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("btnRemoveFromExclusion_Click - " + ex.Message);
			}
		}

		public void ua77(object sender, EventArgs e)
		{
			try
			{
				if (Lard.za58.YayF(lan9, Hlkr.LoadString("IDS_SETTINGS_REMOVE_IGNORE_ALL"), true, false))
				{
					seW.GeR.keP(progressCallback, licenseKey, productIdentifier, new StringBuilder(AaPG.kaPu), new StringBuilder(hlSZ.BackupPath), XanZ(), registryPath);
					Lard.za58.YayF(Lard.za58, Hlkr.LoadString("IDS_MESSAGE_DRIVER_ALL_EXCLUDE"), false, false);
				}
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("btnRemoveAllFromExclusion_Click - " + ex.Message);
			}
		}

		public bool wa7n()
		{
			bool result = false;
			try
			{
				new Thread((ThreadStart)delegate
				{
					int num = 27;
					if (nanz || isUpdating)
					{
						hlSZ.tle7 = true;
						Lard.raxE(delegate
						{
							DUStopScanBtn.IsEnabled = false;
						});
						if (nanz)
						{
							num = 17;
						}
						else if (isUpdating)
						{
							num = 18;
						}
						result = seW.GeR.Jee(num);
						Lard.raxE(delegate
						{
							DUStopScanBtn.IsEnabled = true;
							DURescanBtn.IsEnabled = true;
						});
					}
					else if (Uaef.Saey.saeY())
					{
						num = 19;
						result = seW.GeR.Jee(num);
					}
					else if (Uaef.Saey.Iaej())
					{
						num = 22;
						result = seW.GeR.Jee(num);
					}
				})
				{
					Name = "Th-CancelScanning"
				}.Start();
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("CancelOperation- " + ex.Message);
			}
			return result;
		}

		private void UpdateSelectedDriver(object sender, EventArgs e)
		{
			try
			{
				if (!flBk.UlB0.HlBb())
				{
					Lard.za58.XayZ(Lard.za58, Hlkr.LoadString("IDS_ERORR_UPDATE"), false);
					return;
				}
				string driverName = string.Empty;
				driverName = ((sender == null) ? selectedDriverName : Convert.ToString(((FrameworkElement)sender).Tag));
				if (lstDriversScanned.Items.Count <= 0)
				{
					Lard.za58.XayZ(lan9, Hlkr.LoadString("IDS_MESSAGE_DRIVER_NO_DATA_AVAILABLE"), false);
					return;
				}
				int num = 1;
				Cex.ler[] installedItems = new Cex.ler[num];
				Cex.ler[] updateItems = new Cex.ler[num];
				GetDriverDetails(driverName, ref updateItems, ref installedItems);
				int itemIndex = -1;
				ER6R selectedItem = null;
				for (int i = 0; i < lstDriversScanned.Items.Count; i++)
				{
					ER6R eR6R = (ER6R)lstDriversScanned.Items[i];
					if (eR6R.driverName == driverName)
					{
						selectedItem = eR6R;
						itemIndex = selectedItem.QR6Z();
						if (AanN.TryGetValue(itemIndex, out var value))
						{
							KeyValuePair<int, Cex.ler> keyValuePair = new KeyValuePair<int, Cex.ler>(itemIndex, value);
							installedItems[0] = installedDrivers[keyValuePair.Key];
							updateItems[0] = keyValuePair.Value;
							break;
						}
					}
				}
				Thread thread = new Thread((ThreadStart)delegate
				{
					int result = ya7U(installedItems, updateItems, -1, seW.GeR.UPDATE_FLAGS.UPDATE_FLAG_ALL, null);
					try
					{
						Lard.raxE(delegate
						{
							if (result == 1)
							{
								AanN.Remove(itemIndex);
								if (banC > 0)
								{
									banC--;
								}
								fa73();
								if (selectedItem != null)
								{
									lstDriversScanned.Items.Remove(selectedItem);
									hlSZ.Qleu.Remove(selectedItem);
								}
								lstDriversScanned.Items.Refresh();
							}
							else
							{
								lstDriversScanned.Items.Refresh();
							}
							if (banC > 0)
							{
								if (banC == 1)
								{
									oa7C(string.Format(Hlkr.LoadString("IDS_DU_HEADER_NEW_DRIVER"), banC), string.Format(Hlkr.LoadString("IDS_DU_HEADER_NEW_DRIVER_DESC"), banC));
								}
								else
								{
									oa7C(string.Format(Hlkr.LoadString("IDS_DU_HEADER_NEW_DRIVERS"), banC), string.Format(Hlkr.LoadString("IDS_DU_HEADER_NEW_DRIVERS_DESC"), banC));
								}
								btnCleanNowUpper.IsEnabled = true;
								CleanNow.IsEnabled = true;
							}
							else
							{
								oa7C(string.Format(Hlkr.LoadString("IDS_DRIVER_DETAILS_DRIVER_UPDATED"), banC), "");
								btnCleanNowUpper.IsEnabled = false;
								CleanNow.IsEnabled = false;
							}
							hlSZ.Wleg = banC;
							Lard.za58.Ba49();
							Lard.za58.Dax4(false);
						});
						SaveOutdatedDriverList();
					}
					catch (Exception ex2)
					{
						Lard.za58.nagS.Jkz("UserUpdates.Remove | " + ex2.Message);
					}
					installedItems = null;
					updateItems = null;
				});
				thread.Start();
				Lard.raxE(delegate
				{
					LanA = new BadL.oadH();
					LanA.Activate();
					LanA.Wads = true;
					LanA.txtDriverName.Text = driverName;
					LanA.txtDriverName1.Text = driverName;
					LanA.ImgIcon.Source = uaLy.IaL4.JaLM(installedItems[0].category, true, installedItems[0].Be3);
					LanA.txtUpdateStatus.Text = Hlkr.LoadString("IDS_DU_DRIVER_UPDATE_STARTED");
					LanA.grdSuccess.Visibility = Visibility.Hidden;
					LanA.btnCancel.Visibility = Visibility.Visible;
					LanA.grdUpdating.Visibility = Visibility.Visible;
					LanA.Owner = Lard.za58;
					Lard.za58.Va1n(LanA.MainGrid);
					Lard.za58.TaxT(Lard.za58);
					LanA.ShowDialog();
				});
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("btnUpdateSelectedDrivers_Click- " + ex.Message);
			}
		}

		public void ta7Q(object sender, EventArgs e)
		{
			try
			{
				if (!Lard.gaxi())
				{
					Lard.raxE(ShowPurchaseNag);
				}
				else
				{
					if (!flBk.UlB0.HlBb())
					{
						Lard.za58.XayZ(Lard.za58, Hlkr.LoadString("IDS_ERORR_UPDATE"), false);
						return;
					}
					if (AanN.Count == 0)
					{
						Lard.za58.oa4c();
						hlSZ.ilet = false;
					}
					else
					{
						Lard.za58.wa4V(true, Lard.eFixAllModule.DU);
						Thread thread = new Thread(UpdateAllDrivers);
						thread.Start();
						if (sender != null)
						{
							Lard.raxE(ShowUpdateAllProgress);
						}
					}
				}
			}
			catch (Exception ex2)
			{
				Lard.za58.nagS.Jkz("btnUpdateSelectedDrivers_Click- " + ex2.Message);
			}
		}

		public void fa73()
		{
			try
			{
				Lard.za58.nagS.Jkz($"UserUpdates count : {AanN.Count}");
				OU.zw.Vo(AanN, AaPG.aaPL);
				OU.zw.aY<Cex.ler[]>(ref installedDrivers, AaPG.UaPg);
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("UpdatedbAfterUpdate- " + ex.Message);
			}
		}

		public int ya7U(Cex.ler[] driverInstallList, Cex.ler[] outDatedDriver, int curSelectedIndex, seW.GeR.UPDATE_FLAGS flags, string argsValue)
		{
			int result = 0;
			try
			{
				isUpdating = true;
				Cex.ler[] array = null;
				Cex.ler[] array2 = null;
				IntPtr ptr = IntPtr.Zero;
				IntPtr ptr2 = IntPtr.Zero;
				IntPtr ptr3 = IntPtr.Zero;
				IntPtr ptr4 = IntPtr.Zero;
				try
				{
					if (driverInstallList != null)
					{
						ptr = LrF.orZ.vrM(ref driverInstallList);
					}
					if (outDatedDriver != null)
					{
						ptr2 = LrF.orZ.vrM(ref outDatedDriver);
					}
					array = installedDrivers.Select((Cex.ler i, int x) => new Lg.LM<Cex.ler, int>(i, x)).Where((Lg.LM<Cex.ler, int> x) => x.i.Bev != 13u && x.i.reX != 1 && !string.IsNullOrEmpty(x.i.category)).Select((Lg.LM<Cex.ler, int> x) => x.i)
						.ToArray();
					if (array != null)
					{
						ptr3 = LrF.orZ.vrM(ref array);
					}
					if (outDatedDriver != null)
					{
						array2 = outDatedDriver.Where((Cex.ler x) => x.DeN == 0).ToArray();
						ptr4 = LrF.orZ.vrM(ref array2);
					}
					int num = 0;
					if (driverInstallList != null)
					{
						num = driverInstallList.Length;
					}
					int num2 = 0;
					if (array != null)
					{
						num2 = array.Length;
					}
					int num3 = 0;
					result = seW.GeR.UeD(progressCallback, licenseKey, productIdentifier, new StringBuilder(AaPG.kaPu), new StringBuilder(hlSZ.BackupPath), XanZ(), registryPath, fa7q, ptr, ptr2, num, ptr3, ptr4, num2, sdkName, num3);
					if (result == 1)
					{
						hlSZ.ilet = true;
						Lard.raxE(delegate
						{
							if (LanA != null)
							{
								LanA.Close();
								Lard.za58.UaB6(Lard.za58);
							}
							if (!Lard.gaxi())
							{
								nanO = new Jadw.Bad3();
								nanO.Activate();
								nanO.txtDriverName.Text = string.Format(Hlkr.LoadString("IDS_DU_SUCCESS_NEW_HEADER"), driverInstallList[0].driverName);
								nanO.txtDriverName.ToolTip = string.Format(Hlkr.LoadString("IDS_DU_SUCCESS_NEW_HEADER"), driverInstallList[0].driverName);
								nanO.Owner = Lard.za58;
								Lard.za58.Va1n(nanO.MainGrid);
								Lard.za58.TaxT(Lard.za58);
								nanO.ShowDialog();
							}
						});
					}
					else if (result == 18)
					{
						hlSZ.ilet = false;
						Lard.raxE(delegate
						{
							if (LanA != null)
							{
								LanA.txtUpdateStatus.Text = Hlkr.LoadString("IDS_DU_DRIVER_UPDATED_DRIVERS_STOP");
							}
						});
					}
					else if (result == 2)
					{
						hlSZ.ilet = false;
						Lard.raxE(delegate
						{
							if (LanA != null)
							{
								LanA.txtUpdateStatus.Text = Hlkr.LoadString("IDS_FAILED");
								LanA.btnCancel.Content = Hlkr.LoadString("string8");
								LanA.Wads = false;
							}
						});
					}
					else
					{
						hlSZ.ilet = false;
						seW.GeR.DUSDK_ERROR_CODES errorCode = (seW.GeR.DUSDK_ERROR_CODES)result;
						Lard.raxE(delegate
						{
							if (LanA != null)
							{
								LanA.txtUpdateStatus.Text = errorCode.ToString();
								LanA.btnCancel.Content = Hlkr.LoadString("string8");
								LanA.Wads = false;
							}
						});
					}
				}
				catch (Exception ex)
				{
					Lard.za58.nagS.Jkz("UpdateDrivers | " + ex.Message);
				}
				finally
				{
					if (ptr != IntPtr.Zero)
					{
						Marshal.FreeHGlobal(ptr);
					}
					if (ptr2 != IntPtr.Zero)
					{
						Marshal.FreeHGlobal(ptr2);
					}
					ptr = IntPtr.Zero;
					ptr2 = IntPtr.Zero;
					isUpdating = false;
				}
			}
			catch (Exception ex2)
			{
				Lard.za58.nagS.Jkz("UpdateDrivers | " + ex2.Message);
			}
			return result;
		}

		private bool IsItemAutoExcluded(zask.tas0 device)
		{
			try
			{
				if (excludedDevices.device.Any((zask.tas0 p) => string.Equals(p.Casf, device.Casf, StringComparison.OrdinalIgnoreCase) || string.Equals(p.HardwareIdentifier, device.HardwareIdentifier, StringComparison.OrdinalIgnoreCase)))
				{
					return true;
				}
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("IsItemAutoExcluded | " + ex.Message);
			}
			return false;
		}

		public void StartScanForDrivers(bool bGetDriverUpdates)
		{
			try
			{
				Lard.za58.xa5W.Start();
				Lard.Iaua = Lard.APCAction.DUScan;
				Lard.za58.ja9h = Lard.ScanTypeArea.DriverUpdater;
				uint flags = 1u;
				Ja7X();
				Thread thread = new Thread((ThreadStart)delegate
				{
					ya7v(0, flags, bGetDriverUpdates);
				});
				thread.Name = "StartScanForDrivers";
				thread.Start();
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("StartScanForDrivers | " + ex.Message);
			}
		}

		public void Ja7X()
		{
			try
			{
				if (lstDriversScanned.Items != null)
				{
					lstDriversScanned.Items.Clear();
				}
				if (File.Exists(AaPG.paP2))
				{
					excludedDevices = OU.zw.qq<Bas8.Kasp>(File.ReadAllText(AaPG.paP2));
				}
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("ClearResultsDU | " + ex.Message);
			}
		}

		public void ya7v(int precacheSize, uint flags, bool getupdates)
		{
			try
			{
				bool isScanRunning = Lard.za58.qaZg();
				if (!isScanRunning)
				{
					nanz = true;
					suppressResults = false;
					hlSZ.tle7 = false;
					totalDriverCount = 0;
					banC = 0;
					scannedItemCount = 0;
					hlSZ.Wleg = 0;
					hlSZ.MliM = true;
					BalP.mali.QaWE(1);
					hlSZ.Qleu = new List<ER6R>();
					Lard.za58.Ba49();
					Lard.za58.Dax4(true);
					Lard.raxE(PrepareScanUi);
					seW.GeR.DUSDK_ERROR_CODES dUSDK_ERROR_CODES = seW.GeR.DUSDK_ERROR_CODES.FAIL;
					if (outdatedItemPositions != null)
					{
						outdatedItemPositions.Clear();
					}
					if (AanN != null)
					{
						AanN.Clear();
					}
					int num;
					if (getupdates)
					{
						num = seW.GeR.Nep(progressCallback, ca7A, licenseKey, productIdentifier, new StringBuilder(AaPG.kaPu), new StringBuilder(hlSZ.BackupPath), XanZ(), registryPath, flags);
						dUSDK_ERROR_CODES = (seW.GeR.DUSDK_ERROR_CODES)num;
					}
					else
					{
						num = seW.GeR.veK(progressCallback, licenseKey, productIdentifier, new StringBuilder(AaPG.kaPu), new StringBuilder(hlSZ.BackupPath), XanZ(), registryPath, flags);
						dUSDK_ERROR_CODES = (seW.GeR.DUSDK_ERROR_CODES)num;
					}
					OU.zw.gX(installedDrivers, AaPG.UaPg);
					OU.zw.Vo(AanN, AaPG.aaPL);
				}
				Lard.raxE(delegate
				{
					Sa7J(a: false);
					Lard.Iaua = Lard.APCAction.DUScanCompleted;
					label3.Text = "Scan completed ...";
					if (hlSZ.Wleg > 0 && !hlSZ.tlP4 && Lard.ha5d && Lard.za58.APCTabControl.SelectedIndex == 3)
					{
						Lard.za58.Layy(Lard.eTab.TbDriverUpdater);
					}
					Ka7o(!isScanRunning);
					if (Lard.za58.Ja9F != null)
					{
						Lard.za58.Ja9F.ScanningGif.Visibility = Visibility.Hidden;
					}
					DUStopScanBtn.Visibility = Visibility.Hidden;
					if (!hlSZ.tlP4)
					{
						DURescanBtn.Visibility = Visibility.Visible;
						DURescanBtn.IsEnabled = true;
					}
					Lard.za58.Dax4(false);
					Lard.za58.UaBH(true, false);
					ScanHeader.Visibility = Visibility.Visible;
					ScanningPanel.Visibility = Visibility.Hidden;
				});
				Stopwatch xa5W = Lard.za58.xa5W;
				xa5W.Stop();
				TimeSpan elapsed = xa5W.Elapsed;
				Lard.za58.nagS.xkT("DU Scan: Done", string.Format("Total Time Taken : {0}, Total Files: {1}", elapsed.ToString().Split('.')[0], hlSZ.Wleg));
				Lard.za58.xagR.FaW8(Lard.za58.xagR.OaWp() + 1);
				hlSZ.MliM = false;
				if (Lard.ha5d)
				{
					Lard.za58.kaBs(true, false);
				}
				SaveOutdatedDriverList();
				Lard.ha5d = false;
				nanz = false;
				suppressResults = false;
				Lard.za58.AaBL();
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("StartScan | " + ex.Message);
			}
		}

		private void SaveOutdatedDriverList()
		{
			string text = string.Empty;
			try
			{
				foreach (ER6R item in (from p in hlSZ.Qleu
					where p.bManualFix
					select p).ToList())
				{
					text = text + item.ER6H() + ";" + item.driverName + ";";
				}
				Uaef.Saey.maeJ(text);
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("StartScan | " + ex.Message);
			}
		}

		public void Ka7o(bool projectScanActive = true)
		{
			try
			{
				bool flag = false;
				if (hlSZ.tle7 && banC == 0)
				{
					oa7C(Hlkr.LoadString("IDS_DRIVER_DETAILS_SCAN_ABORTED"), "");
					if (!projectScanActive)
					{
						scanNoItemfound.Visibility = Visibility.Visible;
						return;
					}
					txtNoItemfound.Text = Hlkr.LoadString("IDS_MESSAGE_DRIVER_NOT_FOUND");
					if (scannedItemCount == 0)
					{
						ya7r(true);
					}
				}
				else
				{
					ShowHideScanNotStartedControls();
					if (banC > 0)
					{
						if (banC == 1)
						{
							oa7C(string.Format(Hlkr.LoadString("IDS_DU_HEADER_NEW_DRIVER"), banC), string.Format(Hlkr.LoadString("IDS_DU_HEADER_NEW_DRIVER_DESC"), banC));
						}
						else
						{
							oa7C(string.Format(Hlkr.LoadString("IDS_DU_HEADER_NEW_DRIVERS"), banC), string.Format(Hlkr.LoadString("IDS_DU_HEADER_NEW_DRIVERS_DESC"), banC));
						}
					}
					else
					{
						oa7C(string.Format(Hlkr.LoadString("IDS_DRIVER_DETAILS_DRIVER_UPDATED"), banC), "");
					}
				}
				if (!hlSZ.tlP4)
				{
					flag = banC > 0;
				}
				else
				{
					flag = false;
				}
				CleanNow.IsEnabled = flag;
				btnCleanNowUpper.IsEnabled = flag;
				if (flag)
				{
					txtJunkEntries.Visibility = Visibility.Visible;
				}
				else
				{
					txtJunkEntries.Visibility = Visibility.Hidden;
				}
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("UCDriverUpdater | EnableDisableControls " + ex.Message);
			}
		}

		public void Sa7J(bool a)
		{
			try
			{
				if (a)
				{
					scanNoItemfound.Visibility = Visibility.Visible;
					txtNoItemfound.Visibility = Visibility.Visible;
					txtNoItemfound.Text = Hlkr.LoadString("IDS_STR_DRIVER_SCANNING_IN_PROGRESS");
				}
				else
				{
					scanNoItemfound.Visibility = Visibility.Hidden;
					txtNoItemfound.Visibility = Visibility.Hidden;
				}
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("UCDriverUpdater | ShowHideScanningInProgressControls " + ex.Message);
			}
		}

		public void oa7C(string updateheader, string headerdesc)
		{
			try
			{
				TxtAppHeading.Text = updateheader;
				TxtAppHeadingDesc.Text = headerdesc;
				if (string.IsNullOrEmpty(headerdesc))
				{
					TxtAppHeading.Margin = new Thickness(20.0, 0.0, 0.0, 0.0);
					TxtAppHeadingDesc.Visibility = Visibility.Hidden;
				}
				else
				{
					TxtAppHeading.Margin = new Thickness(20.0, -27.0, 0.0, 0.0);
					TxtAppHeadingDesc.Visibility = Visibility.Visible;
				}
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("UpdateHeaderText | UCDriverUpdater" + ex.Message);
			}
		}

		public static StringBuilder XanZ()
		{
			return new StringBuilder().Append(Path.Combine(sanQ, Ra7Y().ToString()));
		}

		public static void danF(StringBuilder value)
		{
			gan3 = value;
		}

		public static ulong Ra7Y()
		{
			ulong num = 0uL;
			try
			{
				byte[] array = new byte[16];
				using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
				{
					rng.GetBytes(array);
				}
				num = BitConverter.ToUInt64(array, 0);
				array = null;
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("GenerateRandomNumber - " + ex.Message);
			}
			return num;
		}

		public static string Ua7h(long l)
		{
			StringBuilder stringBuilder = new StringBuilder(11);
			ra7d(l, stringBuilder, stringBuilder.Capacity);
			return stringBuilder.ToString();
		}

		private void FormatSize(long size, ref string convertedSize)
		{
			if (size <= 0)
			{
				convertedSize = string.Empty;
			}
			else
			{
				convertedSize = Ua7h(size);
			}
		}

		public static long ja7b(long hi, long lo)
		{
			return (hi << 32) | (lo & 0xFFFFFFFFL);
		}

		public bool fa7q(seW.GeR.PROGRESS_TYPE type, long percent, long total, int end, int endTotal, int driverUpdatedSize)
		{
			if (percent >= 0 && total > 0)
			{
				string endValue = string.Empty;
				string endTotalValue = string.Empty;
				FormatSize(percent, ref endValue);
				FormatSize(total, ref endTotalValue);
				if (string.IsNullOrEmpty(endValue))
				{
					endValue = "0 KB";
				}
				string message = string.Format("Downloaded {0} of {1}", endValue, endTotalValue);
				Lard.za58.nagS.Jkz(message);
				Lard.raxE(delegate
				{
					label3.Text = message;
					if (LanA != null)
					{
						LanA.txtUpdateStatus.Text = message;
						LanA.progressbar.Value = driverUpdatedSize;
					}
				});
			}
			return true;
		}

		private static T ReadItemAt<T>(IntPtr data, int index)
		{
			return (T)Marshal.PtrToStructure(new IntPtr(data.ToInt64() + (long)index * Marshal.SizeOf(typeof(T))), typeof(T));
		}

		public bool progressCallback(seW.GeR.PROGRESS_TYPE progressType, IntPtr data, int currentItemPos, int nTotalDriversToScan, int progress)
		{
			try
			{
				string driverName = string.Empty;
				string category = string.Empty;
				int provider = 0;
				string version = string.Empty;
				string newVersion = string.Empty;
				string providerName = string.Empty;
				string dtInstalled = string.Empty;
				string availableDateText = string.Empty;
				switch (progressType)
				{
				case seW.GeR.PROGRESS_TYPE.PROGRESS_OSMT_RST_LIST_ITEM:
				case seW.GeR.PROGRESS_TYPE.PROGRESS_OSMT_RST_LIST_ITEM_EX:
					Lard.raxE(delegate
					{
						label3.Text = "Scanning drivers ... ";
					});
					if (data != IntPtr.Zero)
					{
						Cex.ler scanned = ReadItemAt<Cex.ler>(data, currentItemPos);
						scannedItemCount++;
						scannedItemPositions.Add(currentItemPos);
						installedDrivers[currentItemPos] = scanned;
						driverName = installedDrivers[currentItemPos].driverName;
						category = installedDrivers[currentItemPos].category;
						provider = installedDrivers[currentItemPos].Be3;
						version = installedDrivers[currentItemPos].SeB;
						providerName = installedDrivers[currentItemPos].bey;
						if (seW.GeR.PROGRESS_TYPE.PROGRESS_OSMT_RST_LIST_ITEM == progressType && installedDrivers[currentItemPos].PeV == 0L && installedDrivers[currentItemPos].keO != 0 && installedDrivers[currentItemPos].TeA != 0)
						{
							installedDrivers[currentItemPos].PeV = ja7b(installedDrivers[currentItemPos].keO, installedDrivers[currentItemPos].TeA);
						}
						dtInstalled = FormatFileTime(installedDrivers[currentItemPos].PeV);
						Lard.raxE(delegate
						{
							Sa7J(a: false);
							if (lstDriversScanned != null && !suppressResults)
							{
								ER6R eR6R = new ER6R();
								eR6R.driverName = driverName;
								eR6R.category = category;
								eR6R.tR6L(provider);
								eR6R.hR6f(Hlkr.LoadString("IDS_VERSION") + " " + version);
								eR6R.cR6B(version);
								eR6R.dtInstalled = dtInstalled;
								eR6R.LR6F(currentItemPos);
								eR6R.strOutdated = null;
								eR6R.strUpdated = Hlkr.LoadString("IDS_OUTDATED_DRIVER_LIST_STATUS_UPDATED");
								eR6R.imageSource = uaLy.IaL4.JaLM(category, true, provider);
								eR6R.ViewDetails = Hlkr.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS");
								eR6R.ManualFix = null;
								eR6R.FR6s(providerName);
								eR6R.bManualFix = false;
								lstDriversScanned.Items.Add(eR6R);
								hlSZ.Qleu.Add(eR6R);
							}
						});
					}
					break;
				case seW.GeR.PROGRESS_TYPE.PROGRESS_OSMT_RST_LIST_ITEM_UPDATE:
				case seW.GeR.PROGRESS_TYPE.PROGRESS_OSMT_RST_LIST_ITEM_UPDATE_EX:
					Lard.raxE(delegate
					{
						label3.Text = "Getting driver updates ... ";
					});
					if (data != IntPtr.Zero)
					{
						zask.tas0 device = default(zask.tas0);
						device.Casf = installedDrivers[currentItemPos].Seg;
						device.HardwareIdentifier = installedDrivers[currentItemPos].ae1;
						if (File.Exists(AaPG.paP2) && IsItemAutoExcluded(device))
						{
							return true;
						}
						Cex.ler update = ReadItemAt<Cex.ler>(data, currentItemPos);
						update.driverName = installedDrivers[currentItemPos].driverName;
						if (update.DeN == 1)
						{
							return true;
						}
						outdatedItemPositions.Add(currentItemPos);
						banC++;
						hlSZ.Wleg = banC;
						Lard.za58.Ba49();
						AanN.Add(currentItemPos, update);
						driverName = installedDrivers[currentItemPos].driverName;
						category = installedDrivers[currentItemPos].category;
						provider = installedDrivers[currentItemPos].Be3;
						version = installedDrivers[currentItemPos].SeB;
						newVersion = AanN[currentItemPos].SeB;
						providerName = AanN[currentItemPos].bey;
						if (seW.GeR.PROGRESS_TYPE.PROGRESS_OSMT_RST_LIST_ITEM_UPDATE == progressType && installedDrivers[currentItemPos].PeV == 0L && installedDrivers[currentItemPos].keO != 0 && installedDrivers[currentItemPos].TeA != 0)
						{
							installedDrivers[currentItemPos].PeV = ja7b(installedDrivers[currentItemPos].keO, installedDrivers[currentItemPos].TeA);
						}
						long availableDate = AanN[currentItemPos].PeV;
						if (seW.GeR.PROGRESS_TYPE.PROGRESS_OSMT_RST_LIST_ITEM_UPDATE == progressType && AanN[currentItemPos].PeV == 0L && AanN[currentItemPos].keO != 0 && AanN[currentItemPos].TeA != 0)
						{
							availableDate = ja7b(AanN[currentItemPos].keO, AanN[currentItemPos].TeA);
						}
						dtInstalled = FormatFileTime(installedDrivers[currentItemPos].PeV);
						availableDateText = FormatFileTime(availableDate);
						Lard.raxE(delegate
						{
							if (lstDriversScanned != null && !suppressResults)
							{
								ER6R eR6R2 = new ER6R();
								eR6R2.driverName = driverName;
								eR6R2.category = category;
								eR6R2.tR6L(provider);
								eR6R2.cR6B(version);
								eR6R2.hR6f(Hlkr.LoadString("IDS_VERSION") + " " + newVersion);
								eR6R2.dtInstalled = dtInstalled;
								eR6R2.zR6i(availableDateText);
								eR6R2.LR6F(currentItemPos);
								eR6R2.imageSourceUpdated = new BitmapImage(new Uri("..\\Resources\\Latest\\updat-driver-info-icon.png", UriKind.Relative));
								eR6R2.imageSourceOutDated = new BitmapImage(new Uri("..\\Resources\\Latest\\updat-driver-info-icon.png", UriKind.Relative));
								eR6R2.strOutdated = Hlkr.LoadString("IDS_OUTDATED_DRIVER_LIST_STATUS_OUTDATED");
								eR6R2.strUpdated = null;
								eR6R2.imageSource = uaLy.IaL4.JaLM(category, true, provider);
								eR6R2.FR6s(providerName);
								eR6R2.ViewDetails = Hlkr.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS");
								eR6R2.ManualFix = Hlkr.LoadString("IDS_OUTDATED_DRIVER_MANUAL_UPDATE");
								eR6R2.sExlusion = Hlkr.LoadString("IDS_DU_STR_CONTEXT_MENU");
								eR6R2.bManualFix = true;
								lstDriversScanned.Items.Insert(0, eR6R2);
								hlSZ.Qleu.Add(eR6R2);
							}
						});
					}
					break;
				case seW.GeR.PROGRESS_TYPE.PROGRESS_OSMT_RST_COMPLETE:
					Lard.raxE(delegate
					{
						hlSZ.Wleg = banC;
						Lard.za58.Ba49();
						label3.Text = "Scan completed";
						ScanHeader.Visibility = Visibility.Visible;
						ScanningPanel.Visibility = Visibility.Hidden;
					});
					break;
				case seW.GeR.PROGRESS_TYPE.PROGRESS_DOWNLOAD_STARTED_FOR_SINGLE:
					if (data != IntPtr.Zero)
					{
						Cex.ler driver = ReadItemAt<Cex.ler>(data, currentItemPos);
						Lard.raxE(delegate
						{
							string text = string.Format(Hlkr.LoadString("IDS_DU_UPDATE_DRIVER_DOWNLOAD_STARTED"), driver.driverName);
							label3.Text = text;
							if (LanA != null)
							{
								LanA.txtUpdateStatus.Text = text;
							}
							if (Lard.za58.Ia91 != null && !hlSZ.tlP4)
							{
								Lard.za58.Ia91.ScanProgressDesc.Text = text;
							}
						});
					}
					break;
				case seW.GeR.PROGRESS_TYPE.PROGRESS_DOWNLOAD_END_FOR_SINGLE:
					if (data != IntPtr.Zero)
					{
						Cex.ler driver = ReadItemAt<Cex.ler>(data, currentItemPos);
						Lard.raxE(delegate
						{
							string text = Hlkr.LoadString("IDS_DRIVER_INSTALLATION_HEADER");
							label3.Text = "Download completed for driver  - " + driver.driverName;
							if (LanA != null)
							{
								LanA.txtUpdateStatus.Text = text;
							}
							if (Lard.za58.Ia91 != null && !hlSZ.tlP4)
							{
								Lard.za58.Ia91.ScanProgressDesc.Text = text;
							}
						});
					}
					break;
				case seW.GeR.PROGRESS_TYPE.PROGRESS_OSMT_BACKUP_ITEM_COMPLETE:
					Lard.raxE(delegate
					{
						if (backupProgressWindow != null)
						{
							backupProgressWindow.txtUpdateStatus.Text = Hlkr.LoadString("IDS_DU_TOTAL_DRIVER_COMPLETED_BACKUP");
						}
						if (LanA != null)
						{
							LanA.txtUpdateStatus.Text = Hlkr.LoadString("IDS_DU_TOTAL_DRIVER_COMPLETED_BACKUP");
						}
						if (Lard.za58.Ia91 != null && !hlSZ.tlP4)
						{
							Lard.za58.Ia91.ScanProgressDesc.Text = Hlkr.LoadString("IDS_DU_TOTAL_DRIVER_COMPLETED_BACKUP");
						}
					});
					break;
				case seW.GeR.PROGRESS_TYPE.PROGRESS_OSMT_RST_LIST_ITEM_RESTORE:
					Lard.raxE(delegate
					{
						if (backupProgressWindow != null)
						{
							backupProgressWindow.txtUpdateStatus.Text = Hlkr.LoadString("IDS_DU_REMOVE_TEMP_INSTALLTION_FILES");
						}
						if (LanA != null)
						{
							LanA.txtUpdateStatus.Text = Hlkr.LoadString("IDS_DU_REMOVE_TEMP_INSTALLTION_FILES");
						}
						if (Lard.za58.Ia91 != null && !hlSZ.tlP4)
						{
							Lard.za58.Ia91.ScanProgressDesc.Text = Hlkr.LoadString("IDS_DU_REMOVE_TEMP_INSTALLTION_FILES");
						}
					});
					break;
				case seW.GeR.PROGRESS_TYPE.PROGRESS_OSMT_RST_WEB_RETRIEIVE_FAILED:
					Lard.raxE(delegate
					{
						label3.Text = "Retrieving failed! Internet Error!!";
						if (LanA != null)
						{
							LanA.txtUpdateStatus.Text = Hlkr.LoadString("IDS_DU_RETRIEVING_FAILED_INTERNET");
						}
					});
					break;
				case seW.GeR.PROGRESS_TYPE.PROGRESS_OSMT_BACKUP_LIST_STARTED:
					Lard.raxE(delegate
					{
						label3.Text = Hlkr.LoadString("IDS_DU_OS_MIGRATION_LIST_STARTED");
					});
					break;
				case seW.GeR.PROGRESS_TYPE.PROGRESS_OSMT_BACKUP_LIST_FAILED:
					Lard.raxE(delegate
					{
						label3.Text = Hlkr.LoadString("IDS_DU_OS_MIGRATION_LIST_FAILED");
					});
					break;
				case seW.GeR.PROGRESS_TYPE.PROGRESS_OSMT_BACKUP_ITEM_UPDATE_BACKUP:
					Lard.raxE(delegate
					{
						if (backupProgressWindow != null)
						{
							backupProgressWindow.txtUpdateStatus.Text = Hlkr.LoadString("IDS_DU_BACKUP_COMPLETED");
						}
						if (Lard.za58.Ia91 != null && !hlSZ.tlP4)
						{
							Lard.za58.Ia91.ScanProgressDesc.Text = Hlkr.LoadString("IDS_DU_BACKUP_COMPLETED");
						}
					});
					break;
				case seW.GeR.PROGRESS_TYPE.PROGRESS_OSMT_BACKUP_ITEM:
					if (data != IntPtr.Zero)
					{
						Cex.ler driver = ReadItemAt<Cex.ler>(data, currentItemPos);
						Lard.raxE(delegate
						{
							if (AaPG.VaPh != null)
							{
								AaPG.VaPh.olCD(AaPG.VaPh.SlC8() + 1);
							}
							if (AaPG.VaPh.SlC8() > AaPG.VaPh.NlCW())
							{
								AaPG.VaPh.olCD(AaPG.VaPh.NlCW());
							}
							if (backupProgressWindow != null)
							{
								backupProgressWindow.txtUpdateStatus.Text = Hlkr.LoadString("IDS_DU_BACKUP_IN_PROGRESS");
								backupProgressWindow.txtDriverName.Text = $"({AaPG.VaPh.SlC8()}/{AaPG.VaPh.NlCW()}) {driver.driverName}";
							}
						});
					}
					break;
				case seW.GeR.PROGRESS_TYPE.PROGRESS_OSMT_BACKUP_LIST_COMPLETE:
					backupArchives = new Xrk.Fr0[nTotalDriversToScan];
					Lard.raxE(delegate
					{
						if (banC > 0)
						{
							if (banC == 1)
							{
								oa7C(string.Format(Hlkr.LoadString("IDS_DU_HEADER_NEW_DRIVER"), banC), string.Format(Hlkr.LoadString("IDS_DU_HEADER_NEW_DRIVER_DESC"), banC));
							}
							else
							{
								oa7C(string.Format(Hlkr.LoadString("IDS_DU_HEADER_NEW_DRIVERS"), banC), string.Format(Hlkr.LoadString("IDS_DU_HEADER_NEW_DRIVERS_DESC"), banC));
							}
						}
						else
						{
							oa7C(string.Format(Hlkr.LoadString("IDS_DRIVER_DETAILS_DRIVER_UPDATED"), banC), "");
						}
						hlSZ.Wleg = banC;
						Lard.za58.Ba49();
						label3.Text = $"Total {nTotalDriversToScan} driver backup data found";
					});
					break;
				case seW.GeR.PROGRESS_TYPE.PROGRESS_OSMT_ITEMS_TOTAL_FOR_RESTORE_LIST:
					if (data != IntPtr.Zero)
					{
						Xrk.Fr0 archive = ReadItemAt<Xrk.Fr0>(data, currentItemPos);
						backupArchives[currentItemPos] = archive;
						QRap archiveInfo = new QRap();
						archiveInfo.kRaD(backupArchives[currentItemPos].FrS);
						archiveInfo.WRa0(backupArchives[currentItemPos].frG);
						Lard.za58.Va9N.xan2 = archiveInfo.GRa8();
						Lard.za58.Va9N.ganH = archiveInfo.XRam();
						Lard.za58.Va9N.Ya7g(null, null);
					}
					break;
				case seW.GeR.PROGRESS_TYPE.PROGRESS_OSMT_ITEMS_TOTAL_FOR_INSTALL:
					restorableDrivers = new Cex.ler[nTotalDriversToScan];
					Lard.raxE(delegate
					{
						label3.Text = string.Format("Total {0} driver backup data found", nTotalDriversToScan);
					});
					break;
				case seW.GeR.PROGRESS_TYPE.PROGRESS_OSMT_ITEMS_TOTAL_FOR_INSTALL_ITEM:
					if (data != IntPtr.Zero)
					{
						restorableDrivers[currentItemPos] = ReadItemAt<Cex.ler>(data, currentItemPos);
						Na2X.Ya2N ya2N = new Na2X.Ya2N();
						ya2N.Category = restorableDrivers[currentItemPos].category;
						ya2N.ga2b(restorableDrivers[currentItemPos].Be3);
						ya2N.Xa2E(restorableDrivers[currentItemPos].driverName);
						ya2N.La2C(ganH);
						NaHp.EaHK.EaH4.Add(ya2N);
					}
					break;
				case seW.GeR.PROGRESS_TYPE.PROGRESS_OSMT_RST_ITEM_RESTORE:
					if (data != IntPtr.Zero)
					{
						Cex.ler driver = ReadItemAt<Cex.ler>(data, currentItemPos);
						Lard.raxE(delegate
						{
							if (AaPG.VaPh != null)
							{
								AaPG.VaPh.olCD(AaPG.VaPh.SlC8() + 1);
							}
							if (backupProgressWindow != null)
							{
								backupProgressWindow.txtUpdateStatus.Text = Hlkr.LoadString("IDS_DU_RESTORE_IN_PROGRESS_STR");
								backupProgressWindow.txtDriverName.Text = $"({AaPG.VaPh.SlC8()}/{nTotalDriversToScan}) {driver.driverName}";
							}
						});
					}
					break;
				case seW.GeR.PROGRESS_TYPE.PROGRESS_OSMT_ITEMS_TOTAL_FOR_SCAN:
					totalDriverCount = nTotalDriversToScan;
					installedDrivers = new Cex.ler[nTotalDriversToScan];
					AanN = new Dictionary<int, Cex.ler>();
					break;
				case seW.GeR.PROGRESS_TYPE.PROGRESS_OSMT_RST_EXCLUSION_LIST_COMPLETE:
					exclusionList = new Wrr.Pre[nTotalDriversToScan];
					Lard.raxE(delegate
					{
						label3.Text = "Total drivers in exclusion list: " + nTotalDriversToScan;
					});
					break;
				case seW.GeR.PROGRESS_TYPE.PROGRESS_OSMT_RST_EXCLUSION_LIST_ITEM:
					if (data != IntPtr.Zero)
					{
						exclusionList[currentItemPos] = ReadItemAt<Wrr.Pre>(data, currentItemPos);
						Lard.raxE(delegate
						{
							hlSZ.qle2.Add(exclusionList[currentItemPos].DrB);
						});
					}
					break;
				case seW.GeR.PROGRESS_TYPE.PROGRESS_OSMT_RST_DRIVER_UPDATE_START:
					if (data != IntPtr.Zero)
					{
						Cex.ler driver = ReadItemAt<Cex.ler>(data, currentItemPos);
						Lard.raxE(delegate
						{
							string text = string.Format(Hlkr.LoadString("IDS_DU_UPDATE_DRIVER"), driver.driverName);
							label3.Text = text;
							if (LanA != null)
							{
								LanA.txtUpdateStatus.Text = text;
							}
							if (Lard.za58.Ia91 != null && !hlSZ.tlP4)
							{
								Lard.za58.Ia91.ScanProgressDesc.Text = text;
							}
						});
					}
					break;
				case seW.GeR.PROGRESS_TYPE.PROGRESS_OSMT_RST_DRIVER_UPDATE_RESTORE_END:
					if (data != IntPtr.Zero)
					{
						Cex.ler driver = ReadItemAt<Cex.ler>(data, currentItemPos);
						hlSZ.vlP9++;
						Lard.raxE(delegate
						{
							string text = string.Format(Hlkr.LoadString("IDS_DU_UPDATE_DRIVER_PROCESS_COMPLETED"), driver.driverName);
							label3.Text = text;
							if (LanA != null)
							{
								LanA.txtUpdateStatus.Text = text;
							}
							if (Lard.za58.Ia91 != null && !hlSZ.tlP4)
							{
								Lard.za58.Ia91.ScanProgressDesc.Text = text;
							}
						});
					}
					break;
				case seW.GeR.PROGRESS_TYPE.PROGRESS_OSMT_RST_DRIVER_UPDATE_END:
					if (data != IntPtr.Zero)
					{
						Cex.ler driver = ReadItemAt<Cex.ler>(data, currentItemPos);
						Lard.raxE(delegate
						{
							string text = string.Format(Hlkr.LoadString("IDS_DU_UPDATE_DRIVER_PROCESS_COMPLETED"), driver.driverName);
							label3.Text = text;
							if (LanA != null)
							{
								LanA.txtUpdateStatus.Text = text;
							}
							if (Lard.za58.Ia91 != null && !hlSZ.tlP4)
							{
								Lard.za58.Ia91.ScanProgressDesc.Text = text;
							}
						});
					}
					break;
				case seW.GeR.PROGRESS_TYPE.PROGRESS_OSMT_RST_DRIVER_END:
					if (data != IntPtr.Zero)
					{
						Cex.ler driver = ReadItemAt<Cex.ler>(data, currentItemPos);
						Lard.raxE(delegate
						{
							label3.Text = "Driver update process failed for driver  - " + driver.driverName;
							if (LanA != null)
							{
								LanA.txtUpdateStatus.Text = string.Format(Hlkr.LoadString("IDS_DU_UPDATE_DRIVER_PROCESS_FAILED"), driver.driverName);
							}
						});
					}
					break;
				}
				if (progress > 0)
				{
					Lard.raxE(delegate
					{
						hlSZ.Wleg = banC;
						Lard.za58.Ba49();
						if (hlSZ.Wleg > 0)
						{
							Lard.za58.Dax4(false);
						}
						if (LanA != null)
						{
							LanA.progressbar.Value = progress;
						}
						if (backupProgressWindow != null)
						{
							backupProgressWindow.progressbar.Value = progress;
						}
					});
				}
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("progressCallback - " + ex.Message);
			}
			return true;
		}

		public int ca7A([In] seW.GeR.WEB_API_CALL_TYPE calltype, [In][MarshalAs(UnmanagedType.LPTStr)] string archiveId, [In][MarshalAs(UnmanagedType.LPTStr)] string diskClass, [In][MarshalAs(UnmanagedType.LPTStr)] string diskName, [In][MarshalAs(UnmanagedType.LPTStr)] string deviceClassGuid, [In][MarshalAs(UnmanagedType.LPTStr)] string osArch, int nOsBuildNumber, out IntPtr json_data_buf)
		{
			json_data_buf = IntPtr.Zero;
			int result = 0;
			try
			{
				Kasl = Marshal.StringToHGlobalUni(archiveId.ToString());
				json_data_buf = Kasl;
				EasR = true;
			}
			catch (Exception)
			{
			}
			return result;
		}

		private string FormatFileTime(long fileTime)
		{
			if (fileTime == 0L)
			{
				return "Not Available";
			}
			return DateTime.FromFileTimeUtc(fileTime).ToShortDateString();
		}

		private void RescanButton_Click(object sender, RoutedEventArgs e)
		{
			Lard.za58.xaxQ(3);
			if (!Lard.za58.qaZg())
			{
				Lard.za58.zaxn(3);
			}
		}

		private void BackButton_Click(object sender, RoutedEventArgs e)
		{
			Lard.za58.NaZH("TbOneClickCare", false, true);
		}

		private void DriverDetails_PreviewMouseDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				string text = Convert.ToString(((FrameworkElement)sender).Tag);
				selectedDriverName = text;
				int num = 1;
				Cex.ler[] foundDrivers = new Cex.ler[num];
				Cex.ler[] baseDrivers = new Cex.ler[num];
				ER6R item = GetDriverDetails(text, ref foundDrivers, ref baseDrivers);
				if (foundDrivers != null)
				{
					ShowViewDetailsNag(false, text, foundDrivers);
				}
				else
				{
					ShowViewDetailsNag(true, text, null, item);
				}
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("TxtOutDated_MouseLeftButtonDown | " + ex.Message);
			}
		}

		private void ShowViewDetailsNag(bool showmisc, string driverName, Cex.ler[] workingdrv, ER6R item = null)
		{
			try
			{
				Lard.raxE(delegate
				{
					viewDetailsWindow = new Xah6.cadz();
					viewDetailsWindow.txtItemType.Text = Hlkr.LoadString("IDS_DU_VIEW_DETAILS_ITEM_TYPE");
					viewDetailsWindow.txtProvider.Text = Hlkr.LoadString("IDS_DU_VIEW_DETAILS_ITEM_PROVIDER");
					viewDetailsWindow.txtDriverStatus.Text = Hlkr.LoadString("IDS_DRIVER_DETAILS_DRIVER_STATUS");
					viewDetailsWindow.txtOutdated.Text = Hlkr.LoadString("IDS_DRIVER_DETAILS_OUTDATED").ToUpper();
					viewDetailsWindow.txtVersion.Text = Hlkr.LoadString("IDS_ABOUT_US_CurrentVersion");
					viewDetailsWindow.txtDate.Text = Hlkr.LoadString("IDS_DU_VIEW_DETAILS_ITEM_CUR_DATE");
					viewDetailsWindow.txtItemType1.Text = Hlkr.LoadString("IDS_DU_VIEW_DETAILS_ITEM_TYPE");
					viewDetailsWindow.txtProvider1.Text = Hlkr.LoadString("IDS_DU_VIEW_DETAILS_ITEM_PROVIDER");
					viewDetailsWindow.txtDriverStatus1.Text = Hlkr.LoadString("IDS_DRIVER_DETAILS_DRIVER_STATUS");
					viewDetailsWindow.txtOutdated1.Text = Hlkr.LoadString("IDS_OUTDATED_DRIVER_LIST_STATUS_UPDATED");
					viewDetailsWindow.txtVersion1.Text = Hlkr.LoadString("IDS_VERSION");
					viewDetailsWindow.txtDate1.Text = Hlkr.LoadString("IDS_DRIVER_DETAILS_DATE");
					viewDetailsWindow.txtAvlVersion.Text = Hlkr.LoadString("IDS_DU_VIEW_DETAILS_ITEM_AVL_VER");
					viewDetailsWindow.txtAvlDate.Text = Hlkr.LoadString("IDS_DU_VIEW_DETAILS_ITEM_AVL_DATE");
					viewDetailsWindow.txtRecommnded.Text = Hlkr.LoadString("IDS_DU_VIEW_DETAILS_ALL_RECOMMNDED_DESC");
					viewDetailsWindow.btnRegisterNow.Content = Hlkr.LoadString("IDS_MSG_UPGRADE_NOW_NAG_UPGRADE_NOW");
					viewDetailsWindow.btnUpdate.Content = Hlkr.LoadString("IDS_DRIVER_DETAILS_UPDATE");
					viewDetailsWindow.txtDriverName.Text = driverName;
					viewDetailsWindow.btnRegisterNow.Visibility = Visibility.Visible;
					if (showmisc)
					{
						viewDetailsWindow.btnUpdate.Visibility = Visibility.Hidden;
						viewDetailsWindow.txtItemTypeVal1.Text = item.category;
						viewDetailsWindow.txtProviderVal1.Text = item.FR6n();
						viewDetailsWindow.txtVersionValue1.Text = item.NR6x();
						viewDetailsWindow.txtDateValue1.Text = item.dtInstalled;
						viewDetailsWindow.txtAVlVersionValue.Visibility = Visibility.Hidden;
						viewDetailsWindow.txtAVlDateValue.Visibility = Visibility.Hidden;
						viewDetailsWindow.txtAvlVersion.Visibility = Visibility.Hidden;
						viewDetailsWindow.txtAvlDate.Visibility = Visibility.Hidden;
						viewDetailsWindow.grdUpdated.Visibility = Visibility.Visible;
						viewDetailsWindow.grdOutdated.Visibility = Visibility.Hidden;
						viewDetailsWindow.grdMain.Height = 388.0;
						viewDetailsWindow.Height = 390.0;
						viewDetailsWindow.txtRecommnded.Margin = new Thickness(30.0, -10.0, 30.0, 0.0);
					}
					else
					{
						long fileTime = workingdrv[0].PeV;
						DateTime dateTime = DateTime.FromFileTimeUtc(fileTime);
						string availableDate = dateTime.ToString("dd-MM-yyyy");
						viewDetailsWindow.txtAVlDateValue.Text = availableDate;
						foreach (ER6R listItem in hlSZ.Qleu)
						{
							if (listItem.driverName == driverName)
							{
								viewDetailsWindow.txtDateValue.Text = FormatFileTime(installedDrivers[listItem.QR6Z()].PeV);
								viewDetailsWindow.txtVersionValue.Text = listItem.NR6x();
								break;
							}
						}
						viewDetailsWindow.btnUpdate.Visibility = Visibility.Visible;
						viewDetailsWindow.txtItemTypeVal.Text = workingdrv[0].category;
						viewDetailsWindow.txtProviderVal.Text = workingdrv[0].bey;
						viewDetailsWindow.txtAVlVersionValue.Text = workingdrv[0].SeB;
						viewDetailsWindow.grdUpdated.Visibility = Visibility.Hidden;
						viewDetailsWindow.grdOutdated.Visibility = Visibility.Visible;
					}
					viewDetailsWindow.btnUpdate.Click -= UpdateNowButton_Click;
					viewDetailsWindow.btnUpdate.Click += UpdateNowButton_Click;
					viewDetailsWindow.btnRegisterNow.Click -= RegisterNowButton_Click;
					viewDetailsWindow.btnRegisterNow.Click += RegisterNowButton_Click;
					if (!Lard.gaxi())
					{
						viewDetailsWindow.btnRegisterNow.Visibility = Visibility.Visible;
					}
					else
					{
						viewDetailsWindow.btnRegisterNow.Visibility = Visibility.Hidden;
					}
					Lard.uag3 = "UpgradeNowDriverUpdaterNag";
					viewDetailsWindow.Activate();
					viewDetailsWindow.Owner = Lard.za58;
					Lard.za58.Va1n(viewDetailsWindow.MainGrid);
					Lard.za58.TaxT(Lard.za58);
					viewDetailsWindow.ShowDialog();
				});
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("ShowViewDetailsNag | " + ex.Message);
			}
		}

		private void ShowManualUpdateNag(string driverName, Cex.ler[] drivers)
		{
			try
			{
				Lard.raxE(delegate
				{
					manualUpdateWindow = new oadg.xad9();
					manualUpdateWindow.Activate();
					manualUpdateWindow.txtDriverName.Text = driverName;
					if (drivers[0].NeF != null)
					{
						manualUpdateWindow.txtDateValue.Text = drivers[0].NeF.Split('T')[0];
					}
					if (drivers[0].SeB != null)
					{
						manualUpdateWindow.txtVersionValue.Text = drivers[0].SeB;
					}
					manualUpdateWindow.btnUpdate.Click -= UpdateNowButton_Click;
					manualUpdateWindow.btnUpdate.Click += UpdateNowButton_Click;
					manualUpdateWindow.btnRegisterNow.Click -= RegisterNowButton_Click;
					manualUpdateWindow.btnRegisterNow.Click += RegisterNowButton_Click;
					manualUpdateWindow.Owner = Lard.za58;
					Lard.uag3 = "UpgradeNowDriverUpdaterNag";
					Lard.za58.Va1n(manualUpdateWindow.MainGrid);
					Lard.za58.TaxT(Lard.za58);
					manualUpdateWindow.ShowDialog();
				});
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("ShowManualUpDateNag | " + ex.Message);
			}
		}

		private ER6R GetDriverDetails(string driverName, ref Cex.ler[] drvFound, ref Cex.ler[] baseDriver)
		{
			ER6R result = null;
			try
			{
				for (int i = 0; i < lstDriversScanned.Items.Count; i++)
				{
					try
					{
						int num = -1;
						result = (ER6R)lstDriversScanned.Items[i];
						if (result.driverName == driverName)
						{
							ER6R eR6R = result;
							num = eR6R.QR6Z();
							if (AanN.TryGetValue(num, out var value))
							{
								KeyValuePair<int, Cex.ler> keyValuePair = new KeyValuePair<int, Cex.ler>(num, value);
								drvFound[0] = keyValuePair.Value;
								if (baseDriver != null)
								{
									baseDriver[0] = installedDrivers[keyValuePair.Key];
								}
							}
							else
							{
								drvFound = null;
							}
							break;
						}
					}
					catch (Exception ex)
					{
						Lard.za58.nagS.Jkz("GetDriverDetails | Inner Exception: " + ex.Message);
						return null;
					}
				}
				return result;
			}
			catch (Exception ex2)
			{
				Lard.za58.nagS.Jkz("GetDriverDetails | Exception: " + ex2.Message);
				return null;
			}
		}

		private void RegisterNowButton_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				if (manualUpdateWindow != null)
				{
					manualUpdateWindow.Close();
				}
				if (viewDetailsWindow != null)
				{
					viewDetailsWindow.Close();
				}
				Lard.za58.aaM4(null, null);
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("BtnRegisterNow_Click | " + ex.Message);
			}
		}

		private void UpdateNowButton_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				if (manualUpdateWindow != null)
				{
					manualUpdateWindow.Close();
				}
				if (viewDetailsWindow != null)
				{
					viewDetailsWindow.Close();
				}
				Lard.za58.UaB6(Lard.za58);
				UpdateSelectedDriver(null, null);
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("BtnUpdateNow_Click | " + ex.Message);
			}
		}

		private void ManualFix_PreviewMouseDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				if (Lard.gaxi())
				{
					UpdateSelectedDriver(sender, e);
					return;
				}
				string text = Convert.ToString(((FrameworkElement)sender).Tag);
				selectedDriverName = text;
				int num = 1;
				Cex.ler[] foundDrivers = new Cex.ler[num];
				Cex.ler[] array = new Cex.ler[num];
				GetDriverDetails(text, ref foundDrivers, ref array);
				if (foundDrivers != null)
				{
					ShowManualUpdateNag(text, foundDrivers);
				}
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("TxtOutDated_MouseLeftButtonDown | " + ex.Message);
			}
		}

		private void UpdateAllButton_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				ta7Q(sender, e);
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("btnUpdateAll_Click | " + ex.Message);
			}
		}

		private void StopScanButton_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				Lard.za58.iaxs(3);
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("DUStopScanBtn_Click | " + ex.Message);
			}
		}

		private void ExcludeMenuItem_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				AddToExclusionList(sender, e);
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("MenuItem_Click | " + ex.Message);
			}
		}

		private void OutdatedText_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				string text = Convert.ToString(((FrameworkElement)sender).Tag);
				selectedDriverName = text;
				int num = 1;
				Cex.ler[] foundDrivers = new Cex.ler[num];
				Cex.ler[] array = new Cex.ler[num];
				GetDriverDetails(text, ref foundDrivers, ref array);
				if (foundDrivers != null)
				{
					ShowViewDetailsNag(false, text, foundDrivers);
				}
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("TxtOutDated_MouseLeftButtonDown | " + ex.Message);
			}
		}

		private void ContextMenu_Opened(object sender, RoutedEventArgs e)
		{
			try
			{
				Lard.raxE(delegate
				{
					if (!(sender is ContextMenu contextMenu))
					{
						return;
					}
					GetCursorPos(out var point);
					System.Windows.Point point2 = Application.Current.MainWindow.PointFromScreen(new System.Windows.Point(point.FRa1, point.KRaZ));
					contextMenu.Placement = PlacementMode.RelativePoint;
					contextMenu.PlacementTarget = Application.Current.MainWindow;
					contextMenu.HorizontalOffset = point2.X;
					contextMenu.VerticalOffset = point2.Y;
					if (contextMenu.IsHitTestVisible)
					{
						contextMenu.IsOpen = true;
					}
					else
					{
						contextMenu.IsOpen = false;
					}
				});
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("ContextMenu_Opened | " + ex.Message);
			}
		}

		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCode]
		public void InitializeComponent()
		{
			if (!contentLoaded)
			{
				contentLoaded = true;
				Uri resourceLocator = new Uri("/DrariVo;component/usercontrols/ucdriverupdater.xaml", UriKind.Relative);
				Application.LoadComponent(this, resourceLocator);
			}
		}

		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCode]
		internal Delegate _CreateDelegate(Type delegateType, string handler)
		{
			return Delegate.CreateDelegate(delegateType, this, handler);
		}

		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCode]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			case 1:
				((ContextMenu)target).Opened += ContextMenu_Opened;
				break;
			case 2:
				((MenuItem)target).Click += ExcludeMenuItem_Click;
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
				btnCleanNowUpper.Click += UpdateAllButton_Click;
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
				txtNoItemfound = (TextBlock)target;
				break;
			case 13:
				scanNoItemfound = (Image)target;
				break;
			case 14:
				txtScanningPath = (TextBlock)target;
				break;
			case 15:
				scanLoading = (ImageAwesome)target;
				break;
			case 16:
				stkPnlDUHeader = (StackPanel)target;
				break;
			case 17:
				txtStartupItem = (TextBlock)target;
				break;
			case 18:
				txtCompany = (TextBlock)target;
				break;
			case 19:
				txtAction = (TextBlock)target;
				break;
			case 20:
				lstDriversScanned = (DataGrid)target;
				break;
			case 25:
				cdFooter = (ColumnDefinition)target;
				break;
			case 26:
				clmDefBack = (ColumnDefinition)target;
				break;
			case 27:
				clmDefRescan = (ColumnDefinition)target;
				break;
			case 28:
				stkTxtFooter = (StackPanel)target;
				break;
			case 29:
				txtJunkEntries = (TextBlock)target;
				break;
			case 30:
				btnBack = (Button)target;
				btnBack.Click += BackButton_Click;
				break;
			case 31:
				spStartupBack = (StackPanel)target;
				break;
			case 32:
				BackIcon = (Image)target;
				break;
			case 33:
				BackText = (TextBlock)target;
				break;
			case 34:
				DURescanBtn = (Button)target;
				DURescanBtn.Click += RescanButton_Click;
				break;
			case 35:
				spStartupRefresh = (StackPanel)target;
				break;
			case 36:
				JunkRescanNowText = (TextBlock)target;
				break;
			case 37:
				DUStopScanBtn = (Button)target;
				DUStopScanBtn.Click += StopScanButton_Click;
				break;
			case 38:
				DUStopScanText = (TextBlock)target;
				break;
			case 39:
				btnStartScan = (Button)target;
				btnStartScan.Click += RescanButton_Click;
				break;
			case 40:
				DriverStartScan = (TextBlock)target;
				break;
			case 41:
				CleanNow = (Button)target;
				CleanNow.Click += UpdateAllButton_Click;
				break;
			case 42:
				DriverCleanNowText = (TextBlock)target;
				break;
			default:
				contentLoaded = true;
				break;
			}
		}

		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCode]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void IStyleConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			case 21:
				((TextBlock)target).PreviewMouseDown += DriverDetails_PreviewMouseDown;
				break;
			case 22:
				((TextBlock)target).MouseLeftButtonDown += OutdatedText_MouseLeftButtonDown;
				break;
			case 23:
				((TextBlock)target).PreviewMouseDown += DriverDetails_PreviewMouseDown;
				break;
			case 24:
				((TextBlock)target).PreviewMouseDown += ManualFix_PreviewMouseDown;
				break;
			}
		}

		private void BackupSelectedDrivers()
		{
			try
			{
				Uaef.Saey.Iaed(true);
				StringBuilder stringBuilder = XanZ();
				ClearTempDirectory(stringBuilder.ToString());
				ClearTempDirectory(sanQ);
				Cex.ler[] array = null;
				StringBuilder stringBuilder2 = new StringBuilder(hlSZ.BackupPath);
				StringBuilder stringBuilder3 = new StringBuilder("");
				List<string> list = new List<string>();
				foreach (ER6R item in hlSZ.Qleu)
				{
					if (item.GR6X())
					{
						list.Add(item.driverName);
					}
				}
				Cex.ler[] savedDrivers = null;
				OU.zw.aY<Cex.ler[]>(ref savedDrivers, AaPG.UaPg);
				AaPG.VaPh.YlCK(list.Count);
				array = new Cex.ler[list.Count];
				for (int i = 0; i < list.Count; i++)
				{
					Cex.ler[] array2 = savedDrivers;
					foreach (Cex.ler ler in array2)
					{
						if (ler.driverName == list[i])
						{
							array[i] = ler;
							break;
						}
					}
				}
				IntPtr ptr = LrF.orZ.vrM(ref array);
				seW.GeR.JeI(progressCallback, licenseKey, productIdentifier, new StringBuilder(AaPG.kaPu), new StringBuilder(hlSZ.BackupPath), stringBuilder, registryPath, stringBuilder2, stringBuilder3, ptr, array.Length);
				Ta7Z();
				ClearTempDirectory(stringBuilder.ToString());
				ClearTempDirectory(sanQ);
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("btnBackupSelected_Click - Inner - " + ex.Message);
			}
			finally
			{
				Uaef.Saey.Iaed(false);
			}
		}

		private void BackupAllDrivers()
		{
			try
			{
				StringBuilder stringBuilder = XanZ();
				ClearTempDirectory(stringBuilder.ToString());
				ClearTempDirectory(sanQ);
				StringBuilder stringBuilder2 = new StringBuilder(hlSZ.BackupPath);
				StringBuilder stringBuilder3 = new StringBuilder("");
				Cex.ler[] array = null;
				OU.zw.aY<Cex.ler[]>(ref array, AaPG.UaPg);
				IntPtr ptr = LrF.orZ.vrM(ref array);
				seW.GeR.JeI(progressCallback, licenseKey, productIdentifier, new StringBuilder(AaPG.kaPu), new StringBuilder(hlSZ.BackupPath), stringBuilder, registryPath, stringBuilder2, stringBuilder3, ptr, array.Length);
				Ta7Z();
				ClearTempDirectory(stringBuilder.ToString());
				ClearTempDirectory(sanQ);
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("btnBackupAll_Click (Inner) - " + ex.Message);
			}
			finally
			{
				Uaef.Saey.Iaed(false);
			}
		}

		private void ShowOperationCompleted()
		{
			try
			{
				if (backupProgressWindow != null)
				{
					backupProgressWindow.lblTotalDriverCount.Text = ya7F(AaPG.VaPh.NlCW());
					backupProgressWindow.lblTotalDriverBackupCompletedCount.Text = ya7F(AaPG.VaPh.SlC8());
					backupProgressWindow.lblTotalDriverSelectedCount.Text = ya7F(AaPG.VaPh.NlCW());
					int num = AaPG.VaPh.NlCW() - AaPG.VaPh.SlC8();
					if (num > 0)
					{
						backupProgressWindow.imgHeader.Source = new BitmapImage(new Uri("..\\Resources\\Latest\\backup-restore-info-icon.png", UriKind.Relative));
						backupProgressWindow.txtFailedCount.Foreground = (Brush)new BrushConverter().ConvertFrom("#ffc223");
						backupProgressWindow.lblTotalDriverFailedCount.Foreground = (Brush)new BrushConverter().ConvertFrom("#ffc223");
					}
					backupProgressWindow.lblTotalDriverFailedCount.Text = ya7F(num);
					backupProgressWindow.bdTitle.Visibility = Visibility.Visible;
					backupProgressWindow.grdSuccess.Visibility = Visibility.Visible;
					backupProgressWindow.grdUpdating.Visibility = Visibility.Hidden;
					backupProgressWindow.stkpnlRestore.Visibility = Visibility.Hidden;
					backupProgressWindow.txtTotalDrivers.Text = Hlkr.LoadString("IDS_DU_TOTAL_DRIVERS");
					backupProgressWindow.CloseICon.Visibility = Visibility.Visible;
					backupProgressWindow.bdSuccessTable.Margin = new Thickness(0.0, 30.0, 0.0, 30.0);
					if (!Lard.gaxi())
					{
						backupProgressWindow.Height = 524.0;
						backupProgressWindow.rdRecomm.Height = new GridLength(97.0);
						backupProgressWindow.RDCommon.Height = new GridLength(300.0);
						backupProgressWindow.RDRestore.Height = new GridLength(0.0);
						backupProgressWindow.bdRecommended.Visibility = Visibility.Visible;
						backupProgressWindow.bdSuccessTable.Margin = new Thickness(0.0, 0.0, 0.0, 0.0);
						backupProgressWindow.imgSuccess.Margin = new Thickness(60.0, 0.0, 0.0, 0.0);
					}
					else
					{
						backupProgressWindow.bdRecommended.Visibility = Visibility.Hidden;
					}
					if (Uaef.Saey.Iaej())
					{
						backupProgressWindow.lblBackupStatus.Text = Hlkr.LoadString("IDS_DU_RESTORE_PROCESS_COMPLETED");
						backupProgressWindow.txtDriverSelected.Text = Hlkr.LoadString("IDS_DU_TOTAL_DRIVER_SELECTED_RESTORE");
						backupProgressWindow.txtBackupCompleted.Text = Hlkr.LoadString("IDS_DU_TOTAL_DRIVER_COMPLETED_RESTORE");
						backupProgressWindow.txtFailedCount.Text = Hlkr.LoadString("IDS_DU_TOTAL_DRIVER_FAILED_RESTORE");
						backupProgressWindow.RDCommon.Height = new GridLength(217.0);
						backupProgressWindow.RDRestore.Height = new GridLength(90.0);
						backupProgressWindow.rdSuccessTotalDriver.Height = new GridLength(0.0);
						backupProgressWindow.bdSuccessTable.Height = 141.0;
						if (AaPG.VaPh.SlC8() > 0)
						{
							backupProgressWindow.stkpnlRestore.Visibility = Visibility.Visible;
							backupProgressWindow.radx();
						}
						else
						{
							backupProgressWindow.stkpnlRestore.Visibility = Visibility.Hidden;
						}
						if (AaPG.VaPh.SlC8() != AaPG.VaPh.NlCW())
						{
							backupProgressWindow.lblBackupStatus.Text = Hlkr.LoadString("IDS_DU_RESTORE_PROCESS_FAILED");
							backupProgressWindow.imgSuccess.Source = new BitmapImage(new Uri("..\\Resources\\Latest\\backup-restore-failed.png", UriKind.Relative));
						}
					}
					else if (Uaef.Saey.saeY())
					{
						if (Lard.gaxi())
						{
							backupProgressWindow.grdSuccess.Margin = new Thickness(0.0, 0.0, 0.0, 100.0);
						}
						backupProgressWindow.lblBackupStatus.Text = Hlkr.LoadString("IDS_DU_BACKUP_PROCESS_COMPLETED");
						backupProgressWindow.txtDriverSelected.Text = Hlkr.LoadString("IDS_DU_TOTAL_DRIVER_SELECTED_BACKUP");
						backupProgressWindow.txtBackupCompleted.Text = Hlkr.LoadString("IDS_DU_TOTAL_DRIVER_COMPLETED_BACKUP");
						backupProgressWindow.txtFailedCount.Text = Hlkr.LoadString("IDS_DU_TOTAL_DRIVER_FAILED_BACKUP");
						backupProgressWindow.imgSuccess.Margin = new Thickness(60.0, 20.0, 0.0, 20.0);
						if (AaPG.VaPh.SlC8() != AaPG.VaPh.NlCW())
						{
							backupProgressWindow.lblBackupStatus.Text = Hlkr.LoadString("IDS_DU_BACKUP_PROCESS_FAILED");
							backupProgressWindow.imgSuccess.Source = new BitmapImage(new Uri("..\\Resources\\Latest\\backup-restore-failed.png", UriKind.Relative));
						}
					}
				}
			}
			catch (Exception ex)
			{
				AaPG.vaPF.xkT("ProgressCompleted : While update UI after operation complete.", ex.Message);
			}
		}

		private void ShowPurchaseNag()
		{
			Lang = new eadh.cadd();
			Lang.txtHeader.Text = Hlkr.LoadString("IDS_DU_PURCHASE_NAG_FIX_IT_ALL");
			if (hlSZ.Wleg == 1)
			{
				Lang.TxtAppHeading.Text = string.Format(Hlkr.LoadString("IDS_DRIVER_FOUND"), hlSZ.Wleg);
			}
			else
			{
				Lang.TxtAppHeading.Text = string.Format(Hlkr.LoadString("IDS_DRIVERS_FOUND"), hlSZ.Wleg);
			}
			Lang.btnQuitNow.Visibility = Visibility.Hidden;
			Lang.Activate();
			Lang.btnRegisterNowNag.Click -= Lard.za58.kafy;
			Lang.btnRegisterNowNag.Click += Lard.za58.kafy;
			Lang.Owner = Lard.za58;
			Lard.za58.Va1n(Lang.MainGrid);
			Lard.za58.TaxT(Lard.za58);
			Lard.uag3 = "UpgradeNowDriverUpdaterNag";
			Lang.ShowDialog();
		}

		private void UpdateAllDrivers()
		{
			Cex.ler[] array = new Cex.ler[AanN.Count];
			Cex.ler[] array2 = new Cex.ler[AanN.Count];
			for (int i = 0; i < AanN.Count; i++)
			{
				KeyValuePair<int, Cex.ler> keyValuePair = AanN.ElementAt(i);
				array[i] = installedDrivers[keyValuePair.Key];
				array2[i] = keyValuePair.Value;
			}
			hlSZ.Blic = true;
			int status = ya7U(array, array2, -1, seW.GeR.UPDATE_FLAGS.UPDATE_FLAG_ALL, null);
			try
			{
				Lard.raxE(delegate
				{
					if (status == 1)
					{
						for (int j = 0; j < AanN.Count; j++)
						{
							ER6R removedItem = (ER6R)lstDriversScanned.Items[0];
							lstDriversScanned.Items.RemoveAt(0);
							hlSZ.Qleu.Remove(removedItem);
						}
						hlSZ.Wleg -= banC;
						if (hlSZ.Wleg < 0)
						{
							hlSZ.Wleg = 0;
						}
						lstDriversScanned.Items.Refresh();
						AanN.Clear();
						Lard.za58.ia4T(true, Lard.eFixAllModule.DU);
						fa73();
						Lard.za58.Va4M();
					}
					else if (status == 18)
					{
						hlSZ.Wleg -= hlSZ.vlP9;
						lstDriversScanned.Items.Refresh();
						fa73();
						Lard.za58.Va4M();
					}
					else
					{
						lstDriversScanned.Items.Refresh();
					}
					Lard.za58.Ba49();
					if (hlSZ.Wleg > 0)
					{
						if (hlSZ.Wleg == 1)
						{
							oa7C(string.Format(Hlkr.LoadString("IDS_STR_SCAN_SUMMARY_1"), hlSZ.Wleg), string.Format(Hlkr.LoadString("IDS_OUTDATED_DRIVER_SCAN_SUMMARY_ONE"), hlSZ.Wleg));
						}
						else
						{
							oa7C(string.Format(Hlkr.LoadString("IDS_STR_SCAN_SUMMARY"), hlSZ.Wleg), string.Format(Hlkr.LoadString("IDS_OUTDATED_DRIVER_SCAN_SUMMARY"), hlSZ.Wleg));
						}
						btnCleanNowUpper.IsEnabled = true;
						CleanNow.IsEnabled = true;
					}
					else
					{
						oa7C(string.Format(Hlkr.LoadString("IDS_DRIVER_DETAILS_DRIVER_UPDATED"), hlSZ.Wleg), "");
						btnCleanNowUpper.IsEnabled = false;
						CleanNow.IsEnabled = false;
					}
					hlSZ.Blic = false;
					Lard.za58.ia4T(true, Lard.eFixAllModule.DU);
				});
				SaveOutdatedDriverList();
			}
			catch (Exception ex)
			{
				Lard.za58.nagS.Jkz("btnUpdateAll_Click_New | " + ex.Message);
			}
			array = null;
			array2 = null;
		}

		private void ShowUpdateAllProgress()
		{
			LanA = new BadL.oadH();
			LanA.Wads = true;
			LanA.Activate();
			LanA.txtDriverName.Text = Hlkr.LoadString("IDS_DU_DRIVER_UPDATING_ALL_DRIVERS");
			LanA.txtDriverName1.Text = Hlkr.LoadString("IDS_DU_DRIVER_UPDATING_ALL_DRIVERS");
			LanA.txtUpdateStatus.Text = Hlkr.LoadString("IDS_DU_DRIVER_UPDATE_STARTED");
			LanA.grdSuccess.Visibility = Visibility.Hidden;
			LanA.btnCancel.Visibility = Visibility.Visible;
			LanA.grdUpdating.Visibility = Visibility.Visible;
			LanA.Owner = Lard.za58;
			Lard.za58.Va1n(LanA.MainGrid);
			Lard.za58.TaxT(Lard.za58);
			LanA.ShowDialog();
		}

		private void PrepareScanUi()
		{
			ScanProgressDesc.Text = Hlkr.LoadString("IDS_HEADER_SCANNING");
			if (!hlSZ.tlP4)
			{
				DUStopScanBtn.Visibility = Visibility.Visible;
				DURescanBtn.Visibility = Visibility.Hidden;
			}
			else
			{
				DURescanBtn.Visibility = Visibility.Visible;
			}
			Ka7o();
			CleanNow.IsEnabled = false;
			btnCleanNowUpper.IsEnabled = false;
			DURescanBtn.IsEnabled = false;
			ScanHeader.Visibility = Visibility.Hidden;
			ScanningPanel.Visibility = Visibility.Visible;
			ShowHideScanNotStartedControls(isDuringScan: true);
			if (Lard.za58.Ja9F == null)
			{
				Lard.za58.Ja9F = new maEW.GaER();
			}
			Lard.za58.Ja9F.ScanningGif.Visibility = Visibility.Visible;
			Sa7J(a: true);
			Lard.za58.Va9N.cdFooter.Width = new GridLength(450.0);
		}

		public class ER6R
		{
			private string availableDate;

			private string version;

			private string versionText;

			private int itemIndex;

			private int providerId;

			private string providerName;

			private bool isSelected;

			public ImageSource imageSource { get; set; }

			public ImageSource imageSourceOutDated { get; set; }

			public ImageSource imageSourceUpdated { get; set; }

			public string driverName { get; set; }

			public string dtInstalled { get; set; }

			public string oR6G()
			{
				return availableDate;
			}

			public void zR6i(string value)
			{
				availableDate = value;
			}

			public string strOutdated { get; set; }

			public string NR6x()
			{
				return version;
			}

			public void cR6B(string value)
			{
				version = value;
			}

			public string qR6y()
			{
				return versionText;
			}

			public void hR6f(string value)
			{
				versionText = value;
			}

			public int QR6Z()
			{
				return itemIndex;
			}

			public void LR6F(int value)
			{
				itemIndex = value;
			}

			public string ManualFix { get; set; }

			public string ViewDetails { get; set; }

			public string category { get; set; }

			public int ER6H()
			{
				return providerId;
			}

			public void tR6L(int value)
			{
				providerId = value;
			}

			public string FR6n()
			{
				return providerName;
			}

			public void FR6s(string value)
			{
				providerName = value;
			}

			public string strUpdated { get; set; }

			public bool bManualFix { get; set; }

			public bool GR6X()
			{
				return isSelected;
			}

			public void zR6v(bool value)
			{
				isSelected = value;
			}

			public string sExlusion { get; set; }
		}

		public class QRap
		{
			private string archiveName;

			private string archivePath;

			private uint archiveValue;

			private uint archiveExtraValue;

			public string GRa8()
			{
				return archiveName;
			}

			public void kRaD(string value)
			{
				archiveName = value;
			}

			public string XRam()
			{
				return archivePath;
			}

			public void WRa0(string value)
			{
				archivePath = value;
			}

			public uint sRaS()
			{
				return archiveValue;
			}

			public void GRaG(uint value)
			{
				archiveValue = value;
			}

			public uint hRaP()
			{
				return archiveExtraValue;
			}

			public void WRae(uint value)
			{
				archiveExtraValue = value;
			}
		}

		public struct pRaf
		{
			public int FRa1;

			public int KRaZ;
		}
	}
}
