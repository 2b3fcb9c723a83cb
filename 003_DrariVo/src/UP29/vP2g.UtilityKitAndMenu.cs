/*
 * Builds the main window's utility-kit panel and handles its clicks, along with the side-menu
 * actions. loadUtilityKitControl fills the cached hPO7 control with three product cards and one
 * startup-manager card. It picks each product card's link text from an installed-state lookup and
 * counts the products found not installed in the static fP35. Each card's click handler reads that
 * link text back: the install text opens a modal product dialog, whose install button sets three
 * static flags and calls InstallNowLink to start a background worker, while any other text
 * launches the installed program. The menu handlers swap the main area for the about panel, route
 * activation by the static sP1S source tag or open configured addresses, and most exceptions are
 * logged through IP12.gek.
 */
using hPGs;
using KP2B;
using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace UP29
{
	public partial class vP2g : Window, IComponentConnector, IStyleConnector
	{
		/// <summary>
		/// Rebuilds the panel on each call, reusing hPO7 but replacing the four card fields and the
		/// panel children, so repeated calls do not stack duplicate cards. On an exception it logs
		/// and returns hPO7 as it stands, holding only the cards added before the failure.
		/// </summary>
		public cPjX.aPjN loadUtilityKitControl()
		{
			cPjX.aPjN result;
			try
			{
				// fP35 starts at 0 and goes up by one for each product reported NotInstalled, so
				// it ends between 0 and 3. For example, if only the first product is installed it
				// ends at 2.
				vP2g.fP35 = 0;
				if (this.hPO7 == null)
				{
					this.hPO7 = new cPjX.aPjN();
				}
				// Both panels must be emptied here because hPO7 outlives a single call and would
				// otherwise keep the previous cards.
				this.hPO7.UKStackPanelStartup.Children.Clear();
				this.hPO7.UKStackPanelProducts.Children.Clear();
				p6u.m6y.PBInstalledState p = p6u.m6y.PBInstalledState.NotInstalled;
				int num = 0;
				string installedPath = string.Empty;
				// The first lookup uses the prefixed key. The second, bare key is tried only when
				// the first reports NotInstalled, so a product found under either key counts as
				// installed.
				this.xPwW(out p, "Drarotec\\Advanced Identity Protector");
				if (p == p6u.m6y.PBInstalledState.NotInstalled)
				{
					this.xPwW(out p, "Advanced Identity Protector");
				}
				this.HP1V = new OPjk.BPjG();
				this.HP1V.UKPTitle.Text = BPGj.LoadString("IDS_UK_PRD_AIP_TITLE");
				this.HP1V.UKPDesc1.Text = BPGj.LoadString("IDS_UK_PRD_AIP_DESC1");
				this.HP1V.UKPDesc2.Text = BPGj.LoadString("IDS_UK_PRD_AIP_DESC2");
				// This text is more than a label: UKPInstallLink_AIP_Click compares it with
				// IDS_UK_INSTALL_NOW to choose between the install dialog and launching the
				// program.
				if (p == p6u.m6y.PBInstalledState.NotInstalled)
				{
					vP2g.fP35++;
					this.HP1V.UKPInstallLinkText.Text = BPGj.LoadString("IDS_UK_INSTALL_NOW");
					this.HP1V.UKPInstallLinkText.Tag = BPGj.LoadString("IDS_UK_INSTALL_NOW");
				}
				else
				{
					this.HP1V.UKPInstallLinkText.Text = BPGj.LoadString("IDS_UK_LAUNCH_NOW");
					this.HP1V.UKPInstallLinkText.Tag = BPGj.LoadString("IDS_UK_LAUNCH_NOW");
				}
				this.HP1V.UKPImage.Source = (ImageSource)new BitmapImage(new Uri("..\\Images\\AIP_Icon.png", UriKind.Relative));
				// Removing the handler before adding it keeps exactly one subscription on the
				// button, even if this runs more than once for the same card.
				this.HP1V.UKPInstallLink.Click -= new RoutedEventHandler(this.UKPInstallLink_AIP_Click);
				this.HP1V.UKPInstallLink.Click += new RoutedEventHandler(this.UKPInstallLink_AIP_Click);
				this.hPO7.UKStackPanelProducts.Children.Add(this.HP1V);
				p6u.m6y.PBInstalledState e = p6u.m6y.PBInstalledState.NotInstalled;
				string text = string.Empty;
				// NPwP receives a key path, display name, executable name and value name. Only the
				// installed state e decides this card's link text and the fP35 count.
				this.NPwP(out e, out num, "software\\drarotec\\Duplicate Photos Fixer Pro", "Duplicate Photos Fixer Pro", "DuplicatePhotosFixerPro.exe", "installedpath", out text);
				this.FP1R = new OPjk.BPjG();
				this.FP1R.UKPTitle.Text = BPGj.LoadString("IDS_UK_PRD_DPF_TITLE");
				this.FP1R.UKPDesc1.Text = BPGj.LoadString("IDS_UK_PRD_DPF_DESC1");
				this.FP1R.UKPDesc2.Text = BPGj.LoadString("IDS_UK_PRD_DPF_DESC2");
				this.FP1R.UKBackground.Background = (Brush)new BrushConverter().ConvertFrom("#0A0A15");
				if (e == p6u.m6y.PBInstalledState.NotInstalled)
				{
					vP2g.fP35++;
					this.FP1R.UKPInstallLinkText.Text = BPGj.LoadString("IDS_UK_INSTALL_NOW");
					this.FP1R.UKPInstallLinkText.Tag = BPGj.LoadString("IDS_UK_INSTALL_NOW");
				}
				else
				{
					this.FP1R.UKPInstallLinkText.Text = BPGj.LoadString("IDS_UK_LAUNCH_NOW");
					this.FP1R.UKPInstallLinkText.Tag = BPGj.LoadString("IDS_UK_LAUNCH_NOW");
				}
				// The middle card gets square corners and only top and bottom border lines, which
				// separates it from the cards above and below.
				this.FP1R.UKBorder.CornerRadius = new CornerRadius(0.0);
				this.FP1R.UKBorder.BorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#353B4B"));
				this.FP1R.UKBorder.BorderThickness = new Thickness(0.0, 1.0, 0.0, 1.0);
				this.FP1R.UKPImage.Source = (ImageSource)new BitmapImage(new Uri("..\\Images\\dpf_icon.png", UriKind.Relative));
				this.FP1R.UKPInstallLink.Click -= new RoutedEventHandler(this.UKPInstallLink_DPF_Click);
				this.FP1R.UKPInstallLink.Click += new RoutedEventHandler(this.UKPInstallLink_DPF_Click);
				this.hPO7.UKStackPanelProducts.Children.Add(this.FP1R);
				p6u.m6y.PBInstalledState i = p6u.m6y.PBInstalledState.NotInstalled;
				this.NPwP(out i, out num, "software\\drarotec\\adu", "Advanced Driver Updater", "adu.exe", "installedpath", out installedPath);
				this.TP1w = new OPjk.BPjG();
				this.TP1w.UKPTitle.Text = BPGj.LoadString("IDS_UK_PRD_DU_TITLE");
				this.TP1w.UKPDesc1.Text = BPGj.LoadString("IDS_UK_PRD_DU_DESC1");
				this.TP1w.UKPDesc2.Text = BPGj.LoadString("IDS_UK_PRD_DU_DESC2");
				this.TP1w.UKPImage.Source = (ImageSource)new BitmapImage(new Uri("..\\Images\\ARO.png", UriKind.Relative));
				// Same rule as the other cards: NotInstalled shows the install text and bumps
				// fP35, and anything else shows the launch text that UKPInstallLink_DU_Click
				// treats as "launch".
				if (i == p6u.m6y.PBInstalledState.NotInstalled)
				{
					vP2g.fP35++;
					this.TP1w.UKPInstallLinkText.Text = BPGj.LoadString("IDS_UK_INSTALL_NOW");
					this.TP1w.UKPInstallLinkText.Tag = BPGj.LoadString("IDS_UK_INSTALL_NOW");
				}
				else
				{
					this.TP1w.UKPInstallLinkText.Text = BPGj.LoadString("IDS_UK_LAUNCH_NOW");
					this.TP1w.UKPInstallLinkText.Tag = BPGj.LoadString("IDS_UK_INSTALL_NOW");
				}
				this.TP1w.UKPInstallLink.Click -= new RoutedEventHandler(this.UKPInstallLink_DU_Click);
				this.TP1w.UKPInstallLink.Click += new RoutedEventHandler(this.UKPInstallLink_DU_Click);
				this.hPO7.UKStackPanelProducts.Children.Add(this.TP1w);
				// Heading for the startup section. It is added to UKStackPanelStartup just before
				// qP18, so it appears above that card.
				TextBlock textBlock = new TextBlock();
				textBlock.Margin = new Thickness(0.0, 20.0, 0.0, 0.0);
				textBlock.FontSize = 20.0;
				textBlock.Height = 30.0;
				textBlock.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#F7F7F8"));
				textBlock.Text = BPGj.LoadString("IDS_UK_Startup_Booster");
				this.qP18 = new OPjk.BPjG();
				this.qP18.UKPTitle.Text = BPGj.LoadString("IDS_UK_PRD_SM_TITLE");
				this.qP18.UKPDesc1.Text = BPGj.LoadString("IDS_UK_PRD_SM_DESC1");
				this.qP18.UKPDesc2.Text = BPGj.LoadString("IDS_UK_PRD_SM_DESC2");
				// Unlike the product cards, qP18 has no installed-state check: its text is fixed
				// and its click always goes to NPRA.
				this.qP18.UKPInstallLinkText.Text = BPGj.LoadString("IDS_UK_Manage_NOW");
				this.qP18.Margin = new Thickness(0.0, 10.0, 0.0, 0.0);
				this.qP18.UKBorder.CornerRadius = new CornerRadius(2.0);
				this.qP18.UKBorder.BorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#353B4B"));
				this.qP18.UKBorder.BorderThickness = new Thickness(1.0, 1.0, 1.0, 1.0);
				// The card hides the regular product image and shows its dedicated startup image
				// instead.
				this.qP18.UKPImage.Visibility = Visibility.Collapsed;
				this.qP18.UKPImage_Startup.Visibility = Visibility.Visible;
				this.qP18.UKPInstallLink.Click -= new RoutedEventHandler(this.UKPInstallLink_ManageStartup_Click);
				this.qP18.UKPInstallLink.Click += new RoutedEventHandler(this.UKPInstallLink_ManageStartup_Click);
				this.hPO7.UKStackPanelStartup.Children.Add(textBlock);
				this.hPO7.UKStackPanelStartup.Children.Add(this.qP18);
				result = this.hPO7;
			}
			catch (Exception exception)
			{
				this.IP12.gek("loadUtilityKitControl", exception.Message);
				result = this.hPO7;
			}
			return result;
		}

		/// <summary>
		/// The branch taken depends only on the card's displayed link text as set by
		/// loadUtilityKitControl. If TP1w was never built, the handler does nothing.
		/// </summary>
		private void UKPInstallLink_DU_Click(object sender, RoutedEventArgs e)
		{
			if (this.TP1w != null)
			{
				if (this.TP1w.UKPInstallLinkText.Text == BPGj.LoadString("IDS_UK_INSTALL_NOW"))
				{
					try
					{
						// A new dialog is built on each click and stored in iP1m so that
						// UK_ADU_InstallNowBtn_Click can close it. uPBV and JPBR run immediately
						// before and after the modal ShowDialog, which blocks until the dialog
						// closes.
						this.iP1m = new rPLx.dPLD();
						this.iP1m.Owner = this;
						this.iP1m.Activate();
						this.iP1m.UK_ProductImage.Source = (ImageSource)new BitmapImage(new Uri("..\\Images\\ARO.png", UriKind.Relative));
						this.iP1m.UK_ProductTitle.Text = BPGj.LoadString("IDS_UK_PRD_DU_TITLE");
						this.iP1m.UK_ProductDesc.Text = BPGj.LoadString("IDS_UK_PRD_DESC");
						this.iP1m.UK_ProductDesc1.Text = BPGj.LoadString("IDS_UK_PRD_DU_DESC2");
						this.iP1m.UK_P_EulaLink.Click -= new RoutedEventHandler(this.AduEulaLink_Click);
						this.iP1m.UK_P_EulaLink.Click += new RoutedEventHandler(this.AduEulaLink_Click);
						this.iP1m.UK_P_PrivacyPolicyLink.Click -= new RoutedEventHandler(this.AduPrivacyPolicyLink_Click);
						this.iP1m.UK_P_PrivacyPolicyLink.Click += new RoutedEventHandler(this.AduPrivacyPolicyLink_Click);
						this.iP1m.UK_P_WebsiteLink.Click -= new RoutedEventHandler(this.AduWebsiteLink_Click);
						this.iP1m.UK_P_WebsiteLink.Click += new RoutedEventHandler(this.AduWebsiteLink_Click);
						// The install button's handler closes the dialog itself, which returns
						// control from ShowDialog to the JPBR call below.
						this.iP1m.InstallNowBtn.Click -= new RoutedEventHandler(this.UK_ADU_InstallNowBtn_Click);
						this.iP1m.InstallNowBtn.Click += new RoutedEventHandler(this.UK_ADU_InstallNowBtn_Click);
						this.uPBV(this);
						this.iP1m.ShowDialog();
						this.JPBR(this);
						this.iP1m = null;
					}
					catch (Exception exception)
					{
						this.IP12.gek("UKPInstallLink_DU_Click", exception.Message);
					}
				}
				else
				{
					try
					{
						string text = string.Empty;
						// In the launch branch the executable path is resolved by product name and
						// file name. A failure is logged under a separate label from the dialog
						// branch.
						text = this.GetInstalledAppPath("Advanced Driver Updater", "adu.exe");
						Process.Start(text);
					}
					catch (Exception exception2)
					{
						this.IP12.gek("UKPInstallLink_DU_Click - 2", exception2.Message);
					}
				}
			}
		}

		/// <summary>
		/// iP1m is non-null only while the dialog from UKPInstallLink_DU_Click is open; if it were
		/// null, the exception would be caught and logged here. The three flags are then set so
		/// that only UPcs is true before InstallNowLink runs.
		/// </summary>
		private void UK_ADU_InstallNowBtn_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				this.iP1m.Close();
				this.iP1m = null;
				gPkG.GPkA.YPcj = false;
				gPkG.GPkA.yPc4 = false;
				gPkG.GPkA.UPcs = true;
				this.InstallNowLink();
			}
			catch (Exception exception)
			{
				this.IP12.gek("UK_ADU_InstallNowBtn_Click", exception.Message);
			}
		}

		/// <summary>
		/// Same sequence as the ADU button, but it closes eP1q and leaves only YPcj true.
		/// </summary>
		private void UK_AIP_InstallNowBtn_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				this.eP1q.Close();
				this.eP1q = null;
				gPkG.GPkA.UPcs = false;
				gPkG.GPkA.yPc4 = false;
				gPkG.GPkA.YPcj = true;
				this.InstallNowLink();
			}
			catch (Exception exception)
			{
				this.IP12.gek("UK_AIP_InstallNowBtn_Click", exception.Message);
			}
		}

		/// <summary>
		/// Same sequence again, closing AP1O and leaving only yPc4 true.
		/// </summary>
		private void UK_DPF_InstallNowBtn_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				this.AP1O.Close();
				this.AP1O = null;
				gPkG.GPkA.UPcs = false;
				gPkG.GPkA.YPcj = false;
				gPkG.GPkA.yPc4 = true;
				this.InstallNowLink();
			}
			catch (Exception exception)
			{
				this.IP12.gek("UK_DPF_InstallNowBtn_Click", exception.Message);
			}
		}

		/// <summary>
		/// Each link handler in this file opens the value stored under its appSettings key with
		/// Process.Start. None of these handlers has a try/catch, so any exception leaves the
		/// handler uncaught.
		/// </summary>
		private void AduEulaLink_Click(object sender, RoutedEventArgs e)
		{
			string text = Convert.ToString(ConfigurationManager.AppSettings["ADU_EULA"]);
			Process.Start(text);
		}

		private void AduPrivacyPolicyLink_Click(object sender, RoutedEventArgs e)
		{
			string text = Convert.ToString(ConfigurationManager.AppSettings["ADU_PP"]);
			Process.Start(text);
		}

		private void AduWebsiteLink_Click(object sender, RoutedEventArgs e)
		{
			string text = Convert.ToString(ConfigurationManager.AppSettings["ADU_Website"]);
			Process.Start(text);
		}

		/// <summary>
		/// Mirrors UKPInstallLink_DU_Click for FP1R, using the dialog field AP1O and the DPF link
		/// and install handlers.
		/// </summary>
		private void UKPInstallLink_DPF_Click(object sender, RoutedEventArgs e)
		{
			if (this.FP1R != null)
			{
				if (this.FP1R.UKPInstallLinkText.Text == BPGj.LoadString("IDS_UK_INSTALL_NOW"))
				{
					try
					{
						this.AP1O = new rPLx.dPLD();
						this.AP1O.Owner = this;
						this.AP1O.Activate();
						this.AP1O.UK_ProductImage.Source = (ImageSource)new BitmapImage(new Uri("..\\Images\\dpf_icon.png", UriKind.Relative));
						this.AP1O.UK_ProductTitle.Text = BPGj.LoadString("IDS_UK_PRD_DPF_TITLE");
						this.AP1O.UK_ProductDesc.Text = BPGj.LoadString("IDS_UK_PRD_DESC");
						this.AP1O.UK_ProductDesc1.Text = BPGj.LoadString("IDS_UK_PRD_DPF_DESC2");
						this.AP1O.UK_P_EulaLink.Click -= new RoutedEventHandler(this.DpfEulaLink_Click);
						this.AP1O.UK_P_EulaLink.Click += new RoutedEventHandler(this.DpfEulaLink_Click);
						this.AP1O.UK_P_PrivacyPolicyLink.Click -= new RoutedEventHandler(this.DpfPrivacyPolicyLink_Click);
						this.AP1O.UK_P_PrivacyPolicyLink.Click += new RoutedEventHandler(this.DpfPrivacyPolicyLink_Click);
						this.AP1O.UK_P_WebsiteLink.Click -= new RoutedEventHandler(this.DpfWebsiteLink_Click);
						this.AP1O.UK_P_WebsiteLink.Click += new RoutedEventHandler(this.DpfWebsiteLink_Click);
						this.AP1O.InstallNowBtn.Click -= new RoutedEventHandler(this.UK_DPF_InstallNowBtn_Click);
						this.AP1O.InstallNowBtn.Click += new RoutedEventHandler(this.UK_DPF_InstallNowBtn_Click);
						this.uPBV(this);
						this.AP1O.ShowDialog();
						this.JPBR(this);
						this.AP1O = null;
					}
					catch (Exception exception)
					{
						this.IP12.gek("UKPInstallLink_DPF_Click", exception.Message);
					}
				}
				else
				{
					try
					{
						string text = string.Empty;
						text = this.GetInstalledAppPath("Duplicate Photos Fixer Pro", "DuplicatePhotosFixerPro.exe");
						Process.Start(text);
					}
					catch (Exception exception2)
					{
						this.IP12.gek("UKPInstallLink_DPF_Click 2", exception2.Message);
					}
				}
			}
		}

		/// <summary>
		/// Opens the address configured under DPF_EULA, without error handling, as with the other
		/// link handlers.
		/// </summary>
		private void DpfEulaLink_Click(object sender, RoutedEventArgs e)
		{
			string text = Convert.ToString(ConfigurationManager.AppSettings["DPF_EULA"]);
			Process.Start(text);
		}

		private void DpfPrivacyPolicyLink_Click(object sender, RoutedEventArgs e)
		{
			string text = Convert.ToString(ConfigurationManager.AppSettings["DPF_PP"]);
			Process.Start(text);
		}

		private void DpfWebsiteLink_Click(object sender, RoutedEventArgs e)
		{
			string text = Convert.ToString(ConfigurationManager.AppSettings["DPF_Website"]);
			Process.Start(text);
		}

		/// <summary>
		/// Mirrors the other card handlers for HP1V, using eP1q. The launch branch resolves the
		/// path by name, so it does not repeat the two-key fallback used at load time.
		/// </summary>
		private void UKPInstallLink_AIP_Click(object sender, RoutedEventArgs e)
		{
			if (this.HP1V != null)
			{
				if (this.HP1V.UKPInstallLinkText.Text == BPGj.LoadString("IDS_UK_INSTALL_NOW"))
				{
					try
					{
						this.eP1q = new rPLx.dPLD();
						this.eP1q.Owner = this;
						this.eP1q.Activate();
						this.eP1q.UK_ProductImage.Source = (ImageSource)new BitmapImage(new Uri("..\\Images\\AIP_Icon.png", UriKind.Relative));
						this.eP1q.UK_ProductTitle.Text = BPGj.LoadString("IDS_UK_PRD_AIP_TITLE");
						this.eP1q.UK_ProductDesc.Text = BPGj.LoadString("IDS_UK_PRD_DESC");
						this.eP1q.UK_ProductDesc1.Text = BPGj.LoadString("IDS_UK_PRD_AIP_DESC2");
						this.eP1q.UK_P_EulaLink.Click -= new RoutedEventHandler(this.AipEulaLink_Click);
						this.eP1q.UK_P_EulaLink.Click += new RoutedEventHandler(this.AipEulaLink_Click);
						this.eP1q.UK_P_PrivacyPolicyLink.Click -= new RoutedEventHandler(this.AipPrivacyPolicyLink_Click);
						this.eP1q.UK_P_PrivacyPolicyLink.Click += new RoutedEventHandler(this.AipPrivacyPolicyLink_Click);
						this.eP1q.UK_P_WebsiteLink.Click -= new RoutedEventHandler(this.AipWebsiteLink_Click);
						this.eP1q.UK_P_WebsiteLink.Click += new RoutedEventHandler(this.AipWebsiteLink_Click);
						this.eP1q.InstallNowBtn.Click -= new RoutedEventHandler(this.UK_AIP_InstallNowBtn_Click);
						this.eP1q.InstallNowBtn.Click += new RoutedEventHandler(this.UK_AIP_InstallNowBtn_Click);
						this.uPBV(this);
						this.eP1q.ShowDialog();
						this.JPBR(this);
						this.eP1q = null;
					}
					catch (Exception exception)
					{
						this.IP12.gek("UKPInstallLink_AIP_Click", exception.Message);
					}
				}
				else
				{
					try
					{
						string text = string.Empty;
						text = this.GetInstalledAppPath("Advanced Identity Protector", "AdvancedIdentityProtector.exe");
						Process.Start(text);
					}
					catch (Exception exception2)
					{
						this.IP12.gek("UKPInstallLink_AIP_Click 2", exception2.Message);
					}
				}
			}
		}

		/// <summary>
		/// Opens the address configured under AIP_EULA.
		/// </summary>
		private void AipEulaLink_Click(object sender, RoutedEventArgs e)
		{
			string text = Convert.ToString(ConfigurationManager.AppSettings["AIP_EULA"]);
			Process.Start(text);
		}

		private void AipPrivacyPolicyLink_Click(object sender, RoutedEventArgs e)
		{
			string text = Convert.ToString(ConfigurationManager.AppSettings["AIP_PP"]);
			Process.Start(text);
		}

		private void AipWebsiteLink_Click(object sender, RoutedEventArgs e)
		{
			string text = Convert.ToString(ConfigurationManager.AppSettings["AIP_Website"]);
			Process.Start(text);
		}

		/// <summary>
		/// Forwards to NPRA with null arguments. Any exception it raises is logged here rather than
		/// propagating.
		/// </summary>
		private void UKPInstallLink_ManageStartup_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				this.NPRA(null, null);
			}
			catch (Exception exception)
			{
				this.IP12.gek("UKPInstallLink_ManageStartup_Click", exception.Message);
			}
		}

		/// <summary>
		/// Sends one echo to a fixed address with a 1000 ms timeout and returns true only for
		/// IPStatus.Success, so a timeout returns false. Ping.Send throws instead of returning a
		/// status for some failures, and this method does not catch those.
		/// </summary>
		public bool IsPingSuccessful()
		{
			IPStatus status;
			using (System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping())
			{
				PingReply pingReply = ping.Send(IPAddress.Parse("208.69.34.231"), 1000);
				status = pingReply.Status;
			}
			return status == IPStatus.Success;
		}

		/// <summary>
		/// The worker starts only when QPzH.CPzd.sEWM() returns true; otherwise the
		/// IDS_UK_INTERNETNOTCONNECTED message box is shown. Each call creates a new worker and
		/// attaches obgUpdator_DoWork and obgUpdator_RunWorkerCompleted before RunWorkerAsync.
		/// </summary>
		public void InstallNowLink()
		{
			try
			{
				if (QPzH.CPzd.sEWM())
				{
					this.oP1v = new BackgroundWorker();
					if (!this.oP1v.IsBusy)
					{
						this.oP1v.WorkerReportsProgress = true;
						this.oP1v.DoWork += new DoWorkEventHandler(this.obgUpdator_DoWork);
						this.oP1v.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.obgUpdator_RunWorkerCompleted);
						this.oP1v.RunWorkerAsync();
					}
				}
				else
				{
					LPH3.EPHJ.aPHa(this, BPGj.LoadString("IDS_UK_INTERNETNOTCONNECTED"), gPkG.GPkA.hPiD, MessageBoxButton.OK, LPH3.EPHJ.MessageBoxImage.Asterisk, false);
				}
			}
			catch (Exception exception)
			{
				this.IP12.gek("InstallNowLink", exception.Message);
			}
		}

		/// <summary>
		/// Replaces the main view with full-screen content: rPBr runs first, then the tab control
		/// and title header are hidden. dpFullScreen is cleared before cPBn() is added, so repeated
		/// clicks leave one copy.
		/// </summary>
		private void btnAboutUs_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				this.rPBr();
				this.spMainTabControl.Visibility = Visibility.Collapsed;
				this.pnlTitleHeader.Visibility = Visibility.Collapsed;
				this.dpFullScreen.Visibility = Visibility.Visible;
				this.dpFullScreen.Children.Clear();
				this.gridlefttop.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
				this.dpFullScreen.Children.Add(this.cPBn());
				// When oED9() is true and rEDl() is false, the registered panel is hidden.
				// Otherwise the setup type decides: FullTrial or NL_ONE_TIME_EMAIL_REGISTER hides
				// the registered panel, and every other type hides the unregistered one.
				if (gPkG.GPkA.NEDg.oED9() && !gPkG.GPkA.NEDg.rEDl())
				{
					this.pnlIsRegister.Visibility = Visibility.Collapsed;
				}
				else
				{
					H1A.M1t.eSetupType esetupType = gPkG.GPkA.uPf9();
					if (esetupType == H1A.M1t.eSetupType.FullTrial || esetupType == H1A.M1t.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
					{
						this.pnlIsRegister.Visibility = Visibility.Collapsed;
					}
					else
					{
						this.pnlNotRegister.Visibility = Visibility.Collapsed;
					}
				}
				// Records where the purchase flow was entered from, for btnActivateNow_Click to
				// read.
				vP2g.sP1S = "BTN_BuyNow_From_AboutUs";
			}
			catch (Exception exception)
			{
				this.IP12.gek("btnAboutUs_Click", exception.Message);
			}
		}

		/// <summary>
		/// Takes the gPBz path only when jam exists, ljE() returns 0 and sP1S holds one of the two
		/// tab tags. For example, after About Us sets sP1S to BTN_BuyNow_From_AboutUs, the
		/// condition fails and fPRc("ActivateNow") runs instead.
		/// </summary>
		private void btnActivateNow_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				if (vP2g.aPJY.jam != null && vP2g.aPJY.jam.ljE() == 0 && (vP2g.sP1S == "BTN_BuyNow_From_OverviewTab" || vP2g.sP1S == "BTN_BuyNow_From_ScanResultsTab"))
				{
					this.rPBr();
					this.gPBz(vP2g.sP1S, vP2g.DP1D);
				}
				else
				{
					this.fPRc("ActivateNow");
				}
			}
			catch (Exception exception)
			{
				this.IP12.gek("UKPInstallLink_ManageStartup_Click", exception.Message);
			}
		}

		private void btnStartupManager_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				this.rPBr();
			}
			catch (Exception exception)
			{
				this.IP12.gek("btnStartupManager_Click()", exception.Message);
			}
		}

		private void btnTechnicalSupport_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Opens whatever nPVP builds from BP22.MP2M. Exceptions from building or starting
				// are logged.
				Process.Start(this.nPVP(BP22.MP2M, null, false, false));
			}
			catch (Exception exception)
			{
				this.IP12.gek("btnTechnicalSupport_Click()", exception.Message);
			}
		}

		private void btnWebsite_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Same as the support button, but builds from BP22.TP20.
				Process.Start(this.nPVP(BP22.TP20, null, false, false));
			}
			catch (Exception exception)
			{
				this.IP12.gek("btnWebsite_Click()", exception.Message);
			}
		}

		/// <summary>
		/// Each icon and label pair forwards to the same handler with null arguments.
		/// btnAboutUs_Click reads neither argument, so both targets behave the same.
		/// </summary>
		private void AboutUsIcon_MouseDown(object sender, MouseButtonEventArgs e)
		{
			this.btnAboutUs_Click(null, null);
		}

		private void AboutUsLabel_MouseDown(object sender, MouseButtonEventArgs e)
		{
			this.btnAboutUs_Click(null, null);
		}

		/// <summary>
		/// Icon and label both forward to OPRN with null arguments.
		/// </summary>
		private void PanelOptionIcon_MouseDown(object sender, MouseButtonEventArgs e)
		{
			this.OPRN(null, null);
		}

		private void PanelOptionLabel_MouseDown(object sender, MouseButtonEventArgs e)
		{
			this.OPRN(null, null);
		}

		private void BuyNowIcon_MouseDown(object sender, MouseButtonEventArgs e)
		{
			this.fPRc("LeftPanel");
		}

		/// <summary>
		/// Unlike the icon handler, the label also records BTN_BuyNow_From_SettingsPanel in sP1S,
		/// after fPRc has run.
		/// </summary>
		private void BuyNowLabel_MouseDown(object sender, MouseButtonEventArgs e)
		{
			this.fPRc("LeftPanel");
			vP2g.sP1S = "BTN_BuyNow_From_SettingsPanel";
		}

		private void TechnicalSupportIcon_MouseDown(object sender, MouseButtonEventArgs e)
		{
			this.btnTechnicalSupport_Click(null, null);
		}

		private void TechnicalSupportLabel_MouseDown(object sender, MouseButtonEventArgs e)
		{
			this.btnTechnicalSupport_Click(null, null);
		}

		/// <summary>
		/// Both routes end in btnStartupManager_Click, which only calls rPBr and logs any
		/// exception.
		/// </summary>
		private void StartupManagerIcon_MouseDown(object sender, MouseButtonEventArgs e)
		{
			this.btnStartupManager_Click(null, null);
		}

		private void StartupManagerLabel_MouseDown(object sender, MouseButtonEventArgs e)
		{
			this.btnStartupManager_Click(null, null);
		}

		/// <summary>
		/// These call NPRA directly, without the try/catch used in
		/// UKPInstallLink_ManageStartup_Click.
		/// </summary>
		private void ManageStartupIcon_MouseDown(object sender, MouseButtonEventArgs e)
		{
			this.NPRA(null, null);
		}

		private void ManageStartupLabel_MouseDown(object sender, MouseButtonEventArgs e)
		{
			this.NPRA(null, null);
		}

		/// <summary>
		/// Forwards to btnCheckforUpdate_Click with null arguments.
		/// </summary>
		private void CheckForUpdateIcon_MouseDown(object sender, MouseButtonEventArgs e)
		{
			this.btnCheckforUpdate_Click(null, null);
		}

		/// <summary>
		/// Its body is empty, so attaching it to an element makes a mouse press there do nothing.
		/// </summary>
		private void NoAction_MouseDown(object sender, MouseButtonEventArgs e)
		{
		}
	}
}
