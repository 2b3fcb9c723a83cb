/*
 * Code-behind for a WPF user control with Windows Defender, Firewall and Update rows, a buy-now
 * button and a recommended-offer panel. On Loaded it fills the texts from vqdk.IqdW.LoadString
 * keys, then adjusts a button margin and font sizes for certain language codes. The view buttons
 * choose a Settings URI or Control Panel command from the OS value returned by bDP.yDo.qDa(). The
 * offer text embeds EULA and privacy links whose URLs come from app settings and pass through
 * MainWindow.h6CL.o6w9 before being started. Several click and mouse handlers log exceptions
 * through MainWindow.h6CL.U62d.wV9, while the text, layout, link and install-state methods swallow
 * them.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;
using i6kl;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32.TaskScheduler;
using System.Configuration;
using System.Windows.Input;
using WelteRo;
using ScanDll;

namespace SecurityView
{
    /// <summary>
    /// Interaction logic for ucSecurity.xaml
    /// </summary>
    public partial class UcSecurity : UserControl
    {
        public UcSecurity()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The lowercased value of gqNH.AqN5.rqZp().YqNf() selects a negative left margin for
        /// BtnUpdateStatus and, for some codes, smaller LicenseStatus and HomeFeature font sizes.
        /// For example, "sv" moves the button 143 units left, sets LicenseStatus to 11 and sets all
        /// three features to 14. "en", a null rqZp() result and any code not listed keep the XAML
        /// values. Each case assigns absolute values, so repeated calls give the same layout, and
        /// an exception is swallowed.
        /// </summary>
        public void SetLanguageLayout()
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
                                BtnUpdateStatus.Margin = new Thickness(-135, 0, 0, 0);
                                LicenseStatus.FontSize = 11;
                                HomeFeature1.FontSize = HomeFeature2.FontSize = HomeFeature3.FontSize = 14;
                                break;
                            case "fi":
                                BtnUpdateStatus.Margin = new Thickness(-87, 0, 0, 0);
                                break;
                            case "sv":
                                BtnUpdateStatus.Margin = new Thickness(-143, 0, 0, 0);
                                LicenseStatus.FontSize = 11;
                                HomeFeature1.FontSize = HomeFeature2.FontSize = HomeFeature3.FontSize = 14;
                                break;
                            case "es":
                                BtnUpdateStatus.Margin = new Thickness(-187, 0, 0, 0);
                                LicenseStatus.FontSize = 11;
                                break;
                            case "ptbr":
                                BtnUpdateStatus.Margin = new Thickness(-167, 0, 0, 0);
                                LicenseStatus.FontSize = 11;
                                HomeFeature1.FontSize = HomeFeature2.FontSize = HomeFeature3.FontSize = 14;
                                break;
                            case "no":
                                BtnUpdateStatus.Margin = new Thickness(-141, 0, 0, 0);
                                break;
                            case "ja":
                                BtnUpdateStatus.Margin = new Thickness(-35, 0, 0, 0);
                                break;
                            case "it":
                                BtnUpdateStatus.Margin = new Thickness(-159, 0, 0, 0);
                                LicenseStatus.FontSize = 12;
                                break;
                            case "de":
                                BtnUpdateStatus.Margin = new Thickness(-116, 0, 0, 0);
                                break;
                            case "fr":
                                BtnUpdateStatus.Margin = new Thickness(-144, 0, 0, 0);
                                LicenseStatus.FontSize = 11;
                                break;
                            case "nl":
                                BtnUpdateStatus.Margin = new Thickness(-105, 0, 0, 0);
                                break;
                            case "da":
                                BtnUpdateStatus.Margin = new Thickness(-133, 0, 0, 0);
                                break;

                        }
                    }
                }

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Every step shares one try, so if any lookup throws, the later texts keep their previous
        /// content and the licence status at the end is not refreshed.
        /// </summary>
        public void LoadLanguageStrings()
        {
            try
            {
                btnBuyNowText.Text = vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_UPGRADE_NOW");
                lblSystemStatus.Content = vqdk.IqdW.LoadString("IDS_SECURITY_STATUS");
                tbSystemStatusDesc.Text = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_DESC");
                lblWindowDefender.Content = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_WINDOWS_DEFENDER");
                BtnDefenderStatus.Text = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_WINDOWS_DEFENDER_VIEW_BUTTON");
                lblWindowsFirewall.Content = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_WINDOWS_FIREWALL");
                BtnFirewallStatus.Text = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_WINDOWS_FIREWALL_VIEW_BUTTON");
                lblWindowsUpdate.Content = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_WINDOWS_UPDATE");
                BtnUpdateStatus.Text = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_WINDOWS_UPDATE_VIEW_BUTTON");
                lblRecommended.Content = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_RECOMMENDED_OFFER_STR");
                lblOfferTitle.Content = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_RECOMMENDED_OFFER_STR_TITLE");
                lblOfferDesc.Content = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_RECOMMENDED_OFFER_STR_DESC");
                lblOfferDesc.Content = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_RECOMMENDED_OFFER_STR_DESC");
                lblOfferStr2.Content = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_RECOMMENDED_OFFER_STR2");
                lblOfferStr3.Content = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_RECOMMENDED_OFFER_STR3");
                lblOfferStr4.Content = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_RECOMMENDED_OFFER_STR4");
                // Clearing first makes repeated loads replace the sentence and its two hyperlinks
                // rather than append another copy.
                lblOfferStr5.Inlines.Clear();
                Hyperlink lblEulaText = new Hyperlink(new Run(vqdk.IqdW.LoadString("IDS_ABOUT_US_Eula")));
                lblEulaText.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#3c87e7");
                lblEulaText.Click += new RoutedEventHandler(LinkEula_Click);
                Hyperlink lblPPText = new Hyperlink(new Run(vqdk.IqdW.LoadString("IDS_ABOUT_US_PP")));
                lblPPText.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#3c87e7");
                lblPPText.Click += new RoutedEventHandler(PP_Click);
                // The sentence reads STR5, then the EULA link, then STR6, then the privacy link,
                // with single spaces added so the links don't touch the words around them.
                lblOfferStr5.Inlines.Add(new Run(vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_RECOMMENDED_OFFER_STR5") + " "));
                lblOfferStr5.Inlines.Add(lblEulaText);
                lblOfferStr5.Inlines.Add(new Run(" " + vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_RECOMMENDED_OFFER_STR6") + " "));
                lblOfferStr5.Inlines.Add(lblPPText);
                btnInstallOffer.Content = vqdk.IqdW.LoadString("IDS_UK_INSTALL_NOW");
                // The keys are not in label order: HomeFeature2 shows FEATURE4 and HomeFeature3
                // shows FEATURE2.
                HomeFeature1.Content = vqdk.IqdW.LoadString("IDS_STR_HOME_FEATURE1");
                HomeFeature2.Content = vqdk.IqdW.LoadString("IDS_STR_HOME_FEATURE4");
                HomeFeature3.Content = vqdk.IqdW.LoadString("IDS_STR_HOME_FEATURE2");

                MainWindow.h6CL.UpdateLicenseStatus(MainWindow.D6XU());
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Appends a query holding showlic=1 and the current language value to the AFR_EULA app
        /// setting. With a setting of base and language de, the string is
        /// base?showlic=1&amp;lang=de. Process.Start opens whatever MainWindow.h6CL.o6w9 returns
        /// for that string, and any failure is swallowed.
        /// </summary>
        public void OpenEula()
        {
            try
            {
                string uEulaEnd = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["AFR_EULA"]);
                string UWebURL = string.Format("?showlic=1&lang={0}", gqNH.AqN5.rqZp().YqNf().ToString());
                Process.Start(MainWindow.h6CL.o6w9(string.Format("{0}{1}", uEulaEnd, UWebURL), null, false, false));
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Same route as OpenEula, with no query added: the AFR_PP setting goes through o6w9 with
        /// null, false, false and the result is started.
        /// </summary>
        public void OpenPrivacyPolicy()
        {
            try
            {
                string Eula_url = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["AFR_PP"]);
                Process.Start(MainWindow.h6CL.o6w9(Eula_url, null, false, false));
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Both hyperlink handlers are attached in LoadLanguageStrings each time the offer sentence
        /// is rebuilt.
        /// </summary>
        private void LinkEula_Click(object sender, RoutedEventArgs e)
        {
            OpenEula();
        }

        private void PP_Click(object sender, RoutedEventArgs e)
        {
            OpenPrivacyPolicy();
        }

        /// <summary>
        /// Asks wkC.gk2.nwz.qm3 for an install state by registry key, display name, executable and
        /// registry value name, and returns only that state, dropping the version and path it also
        /// outputs. isInstalled starts as NotInstalled, so that is the result if qm3 throws before
        /// setting it.
        /// </summary>
        public pee.pex.PBInstalledState GetFileRecoveryInstalledState()
        {
            pee.pex.PBInstalledState isInstalled = pee.pex.PBInstalledState.NotInstalled;
            try
            {
                string AppPath = @"software\\tweaking\\advanced file recovery";
                string AppDisplayName = "Advanced File Recovery";
                string AppSoftwareName = "AdvancedFileRecovery.exe";
                string AppRegistryValueName = "InstalledPath";
                string exeName = "";
                int AppInstalledVersion = 0;
                string AppInstalledPath = "";
                wkC.gk2.nwz.qm3(out isInstalled, out AppInstalledVersion, AppPath, AppDisplayName, AppSoftwareName, AppRegistryValueName, out AppInstalledPath);
            }
            catch (Exception)
            {
            }
            return isInstalled;
        }

        /// <summary>
        /// Windows 7 and 8 open the System page in Control Panel and Windows 10 opens the Settings
        /// About page. Any other OS value does nothing, and a failed start is logged with the
        /// method name as prefix.
        /// </summary>
        private void BtnDefenderStatus_Click(object sender, RoutedEventArgs e)
        {

            try
            {
                switch (bDP.yDo.qDa())
                {
                    case pee.pex.eOS.Windows_7:
                    case pee.pex.eOS.Windows_8:
                        {
                            Process.Start("control", "system");
                            break;
                        }
                    case pee.pex.eOS.Windows_10:
                        {
                            Process.Start("ms-settings:about");
                            break;
                        }
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {

                MainWindow.h6CL.U62d.wV9("UcSecurity | BtnDefenderStatus_Click() ", ex.Message);
            }
        }

        /// <summary>
        /// Uses the same OS switch as the Defender button: firewall.cpl on Windows 7 and 8, the
        /// windowsdefender network page on Windows 10, and nothing otherwise.
        /// </summary>
        private void BtnFirewallStatus_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                switch (bDP.yDo.qDa())
                {
                    case pee.pex.eOS.Windows_7:
                    case pee.pex.eOS.Windows_8:
                        {
                            Process.Start("control", "firewall.cpl");
                            break;
                        }
                    case pee.pex.eOS.Windows_10:
                        {
                            Process.Start("windowsdefender://network/");
                            break;
                        }
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {

                MainWindow.h6CL.U62d.wV9("UcSecurity | BtnFirewallStatus_Click() ", ex.Message);
            }
        }

        /// <summary>
        /// Each OS has its own update entry point here: wuapp.exe on 7, the control.exe canonical
        /// name on 8 and the ms-settings page on 10.
        /// </summary>
        private void BtnUpdateStatus_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                switch (bDP.yDo.qDa())
                {
                    case pee.pex.eOS.Windows_7:
                        {
                            Process.Start("wuapp.exe");
                            break;
                        }
                    case pee.pex.eOS.Windows_8:
                        {
                            Process.Start("control.exe", "/name Microsoft.WindowsUpdate");
                            break;
                        }
                    case pee.pex.eOS.Windows_10:
                        {
                            Process.Start("ms-settings:windowsupdate");
                            break;
                        }
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                MainWindow.h6CL.U62d.wV9("UcSecurity | BtnUpdateStatus_Click() ", ex.Message);
            }
        }

        /// <summary>
        /// Calls MainWindow.h6CL.T6AR with TbSystemStatus and the flags false, true, and logs a
        /// failure instead of throwing it.
        /// </summary>
        private void Image_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                MainWindow.h6CL.T6AR("TbSystemStatus", false, true);
            }
            catch (Exception ex)
            {

                MainWindow.h6CL.U62d.wV9("UcSecurity | Image_MouseDown() ", ex.Message);
            }
        }

        /// <summary>
        /// The localized tooltip is assigned only when this handler runs, not in
        /// LoadLanguageStrings.
        /// </summary>
        private void imgBack_MouseUp(object sender, MouseButtonEventArgs e)
        {
            imgBack.ToolTip = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_BACK_BUTTON");
        }

        /// <summary>
        /// Runs on each Loaded event, so the texts and then the language-specific sizes and margins
        /// are reapplied whenever the control is loaded again.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            LoadLanguageStrings();
            SetLanguageLayout();
        }

        private void LinkNeedHelp_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// The prompt is the SURE_TO_INSTALL format string with the offer title placed in its
        /// placeholder. StartProductDownload runs only when M6GB returns true.
        /// </summary>
        private void BtnInstallOffer_Click(object sender, RoutedEventArgs e)
        {

            try
            {
                bool uIsStartInstall = MainWindow.h6CL.M6GB(MainWindow.h6CL, string.Format(vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_RECOMMENDED_OFFER_MSG_SURE_TO_INSTALL"), vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_RECOMMENDED_OFFER_STR_TITLE")));
                if (uIsStartInstall == true)
                {
                    MainWindow.h6CL.StartProductDownload();
                }
            }
            catch (Exception ex)
            {
                MainWindow.h6CL.U62d.wV9("UcSecurity | BtnInstallOffer_Click() ", ex.Message);
            }

        }

        /// <summary>
        /// Passes a null sender and null event args, so the main window's handler has to work
        /// without either.
        /// </summary>
        private void btnBuyNow_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.h6CL.BtnBuyNow_Click(null, null);
        }

        /// <summary>
        /// Runs its check inside the delegate passed to MainWindow.W6XH. A text of 411 characters
        /// turns the scrollbar on, while 410 characters or an empty text leave the visibility
        /// unchanged.
        /// </summary>
        private void ScrlUpdateStatusDesc_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                MainWindow.W6XH(() =>
                {
                    if (!string.IsNullOrEmpty(UpdateStatusDesc.Text) && UpdateStatusDesc.Text.Length > 410)
                        scrlUpdateStatusDesc.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;

                });

            }
            catch (Exception ex)
            {

                MainWindow.h6CL.U62d.wV9("UcSecurity | ScrlUpdateStatusDesc_MouseEnter() ", ex.Message);
            }
        }

        /// <summary>
        /// Hides the scrollbar for any non-empty description, undoing the mouse-enter handler; an
        /// empty text leaves it as it is.
        /// </summary>
        private void ScrlUpdateStatusDesc_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                MainWindow.W6XH(() =>
                {
                    if (!string.IsNullOrEmpty(UpdateStatusDesc.Text))
                        scrlUpdateStatusDesc.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
                });

            }
            catch (Exception ex)
            {

                MainWindow.h6CL.U62d.wV9("UcSecurity | ScrlUpdateStatusDesc_MouseLeave() ", ex.Message);
            }
        }
    }

}
