/*
 * Builds the utility kit panel and handles clicks on it, along with the About page buttons and
 * their image and label shortcuts. loadUtilityKitControl fills a reusable UCKit with three product
 * tiles and a startup-management tile. Each product tile is set up either to offer installation or
 * to launch the installed program, and its click handler picks one of these by comparing the
 * tile's link text. The install path goes through a UCProductDescPopup held in a field, whose
 * Install Now handler sets ConfigurationKit flags and calls InstallNowLink to start a
 * BackgroundWorker. The About page handlers share qQ8p as the key of the current page, which
 * btn_P_RegisterNow_Click reads to decide where to go back to.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.ServiceProcess;
using System.Windows.Input;
using System.Net.NetworkInformation;
using System.Management;
using System.Web.Script.Serialization;
using Microsoft.Win32;
using System.Windows.Interop;
using System.Windows.Automation;
using System.Configuration;
using System.Net;
using System.Security.Principal;
using Xceed.FileSystem;



namespace QCleanerStudio
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Builds the kit and returns it. The tiles go in this order: three product tiles in
        /// UKStackPanelProducts, then a heading and the startup tile in UKStackPanelStartup. Any
        /// exception is logged and not rethrown, and uQ4i is still returned, so a failure partway
        /// through gives back a kit with only the tiles added before the fault.
        /// </summary>
        public UCKit loadUtilityKitControl()
        {
            try
            {
                // FQ3v counts the product tiles left in the install state. It is reset here so
                // each rebuild counts from zero. For example, if two of the three lookups below
                // report NotInstalled, FQ3v ends at 2.
                FQ3v = 0;

                // The UCKit is created only on the first call and reused after that, so callers
                // get the same instance each time.
                if (uQ4i == null)
                {
                    uQ4i = new UCKit();
                }
                // Both panels are cleared before new tiles are added, so calling this method again
                // replaces the tiles instead of stacking duplicates.
                uQ4i.UKStackPanelStartup.Children.Clear();
                uQ4i.UKStackPanelProducts.Children.Clear();


                #region Default Lines

                // These locals are shared by all three product checks and are reassigned before
                // each one.
                PBInstalledState installedState = PBInstalledState.NotInstalled;
                int iIsAnyProductNotInstalled = 0;
                string sLatestVersion = string.Empty;

                //Check whether Advanced PC Cleanup application is installed or not
                getInstalledState(out installedState, "Advanced PC Cleanup");
                // The second lookup runs only when the first one reports NotInstalled, so a match
                // on either name marks this tile as installed.
                if (installedState == PBInstalledState.NotInstalled)
                    getInstalledState(out installedState, "Advanced SystemCare");

                // The tile is kept in a field so that UKPInstallLink_AIP_Click can read its link
                // text later.
                QQ4z = new UCProduct();
                QQ4z.UKPTitle.Text = LanguageSettings.LoadString("UK_AIP_ProductTitle");
                QQ4z.UKPDesc1.Text = LanguageSettings.LoadString("");
                QQ4z.UKPDesc2.Text = LanguageSettings.LoadString("UK_AIP_ProductDesc1");
                // The text set here decides what a click does. When it equals the
                // UK_ProductInstall string, the handler opens the install popup; any other text
                // makes the handler launch the installed program.
                if (installedState == PBInstalledState.NotInstalled)
                {
                    FQ3v++;
                    QQ4z.UKPInstallLinkText.Text = LanguageSettings.LoadString("UK_ProductInstall");
                    QQ4z.UKPInstallLinkText.Tag = LanguageSettings.LoadString("UK_ProductInstall");
                }
                else
                {
                    QQ4z.UKPInstallLinkText.Text = LanguageSettings.LoadString("");
                    QQ4z.UKPInstallLinkText.Tag = LanguageSettings.LoadString("");
                }
                QQ4z.UKPImage.Source = new BitmapImage(new Uri(@"Images/AIPIcon.png", UriKind.Relative));
                // Removing before adding keeps exactly one subscription. On a freshly created tile
                // the removal does nothing.
                QQ4z.UKPInstallLink.Click -= UKPInstallLink_AIP_Click;
                QQ4z.UKPInstallLink.Click += new RoutedEventHandler(UKPInstallLink_AIP_Click);
                uQ4i.UKStackPanelProducts.Children.Add(QQ4z);

                //Check whether Duplicate File Finder application is installed or not
                installedState = PBInstalledState.NotInstalled;
                sLatestVersion = string.Empty;
                // The install state for the second tile comes from the registry lookup, which
                // writes all three out values.
                getInstalledStateFromRegistry(out installedState, out iIsAnyProductNotInstalled, "", "", "", "", out sLatestVersion);

                rQ8V = new UCProduct();
                rQ8V.UKPTitle.Text = LanguageSettings.LoadString("UK_DPF_ProductTitle");
                rQ8V.UKPDesc1.Text = LanguageSettings.LoadString("");
                rQ8V.UKPDesc2.Text = LanguageSettings.LoadString("UK_DPF_ProductDesc1");
                rQ8V.UKBackground.Background = (Brush)new BrushConverter().ConvertFrom("");
                if (installedState == PBInstalledState.NotInstalled)
                {
                    FQ3v++;
                    rQ8V.UKPInstallLinkText.Text = LanguageSettings.LoadString("UK_ProductInstall");
                    rQ8V.UKPInstallLinkText.Tag = LanguageSettings.LoadString("UK_ProductInstall");
                }
                else
                {
                    rQ8V.UKPInstallLinkText.Text = LanguageSettings.LoadString("");
                    rQ8V.UKPInstallLinkText.Tag = LanguageSettings.LoadString("");
                }
                // The border has square corners and a 1-unit line on the top and bottom edges
                // only.
                rQ8V.UKBorder.CornerRadius = new CornerRadius(0);
                rQ8V.UKBorder.BorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#eceff2"));
                rQ8V.UKBorder.BorderThickness = new Thickness(0, 1, 0, 1);
                rQ8V.UKPImage.Source = new BitmapImage(new Uri(@"Images/DPFLogo.png", UriKind.Relative));
                rQ8V.UKPInstallLink.Click -= UKPInstallLink_DPF_Click;
                rQ8V.UKPInstallLink.Click += new RoutedEventHandler(UKPInstallLink_DPF_Click);
                uQ4i.UKStackPanelProducts.Children.Add(rQ8V);

                //Check whether Disk Usage application is installed or not
                installedState = PBInstalledState.NotInstalled;
                // This lookup passes "Destination", the same value name that GetInstalledAppPath
                // receives when the installed program is launched.
                getInstalledStateFromRegistry(out installedState, out iIsAnyProductNotInstalled, "", "Destination", "", "", out sLatestVersion);

                EQ8Q = new UCProduct();
                EQ8Q.UKPTitle.Text = LanguageSettings.LoadString("UK_ProductTitle_DU");
                EQ8Q.UKPDesc1.Text = LanguageSettings.LoadString("");
                EQ8Q.UKPDesc2.Text = LanguageSettings.LoadString("UK_ProductDesc1_DU");
                EQ8Q.UKPImage.Source = new BitmapImage(new Uri(@"Images/DUIconBig.png", UriKind.Relative));
                // The same rule as the other tiles applies: only the NotInstalled case shows the
                // install text and adds to FQ3v.
                if (installedState == PBInstalledState.NotInstalled)
                {
                    FQ3v++;
                    EQ8Q.UKPInstallLinkText.Text = LanguageSettings.LoadString("UK_ProductInstall");
                    EQ8Q.UKPInstallLinkText.Tag = LanguageSettings.LoadString("UK_ProductInstall");
                }
                else
                {
                    EQ8Q.UKPInstallLinkText.Text = LanguageSettings.LoadString("");
                    // Tag gets the install string in both branches. UKPInstallLink_DU_Click
                    // compares only Text, so Tag does not change what a click does.
                    EQ8Q.UKPInstallLinkText.Tag = LanguageSettings.LoadString("UK_ProductInstall");
                }
                EQ8Q.UKPInstallLink.Click -= UKPInstallLink_DU_Click;
                EQ8Q.UKPInstallLink.Click += new RoutedEventHandler(UKPInstallLink_DU_Click);
                uQ4i.UKStackPanelProducts.Children.Add(EQ8Q);

                // This heading is built in code and placed in the startup panel directly above the
                // startup tile.
                TextBlock textBlockTitle = new TextBlock();
                textBlockTitle.Margin = new Thickness(0, 20, 0, 0);
                textBlockTitle.FontSize = 20;
                textBlockTitle.Height = 30;
                textBlockTitle.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#8dbf00"));
                textBlockTitle.Text = LanguageSettings.LoadString("UK_ProductMore");
                // The startup tile has no install check and is not counted in FQ3v. Its button
                // always leads to the Manage Startup handler.
                aQ8E = new UCProduct();
                aQ8E.UKPTitle.Text = LanguageSettings.LoadString("UK_MS_ProductTitle");
                aQ8E.UKPDesc1.Text = LanguageSettings.LoadString("UK_MS_ProductDesc1");
                aQ8E.UKPDesc2.Text = LanguageSettings.LoadString("UK_MS_ProductDesc2");
                aQ8E.UKPInstallLinkText.Text = LanguageSettings.LoadString("UK_MS_Product_Btn_Text");
               
                aQ8E.Margin = new Thickness(0, 10, 0, 0);
                aQ8E.UKBorder.CornerRadius = new CornerRadius(2);
                aQ8E.UKBorder.BorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#eceff2"));
                aQ8E.UKBorder.BorderThickness = new Thickness(1, 1, 1, 1);

         
                // Hides the product image and shows the startup image in its place.
                aQ8E.UKPImage.Visibility = Visibility.Collapsed;
                aQ8E.UKPImage_Startup.Visibility = Visibility.Visible;
                aQ8E.UKPInstallLink.Click -= UKPInstallLink_ManageStartup_Click;
                aQ8E.UKPInstallLink.Click += new RoutedEventHandler(UKPInstallLink_ManageStartup_Click);
                uQ4i.UKStackPanelStartup.Children.Add(textBlockTitle);
                uQ4i.UKStackPanelStartup.Children.Add(aQ8E);
                #endregion Default Lines
            }
            catch (Exception ex)
            {
                // The failure is logged under the method name, and execution falls through to
                // return the partly built kit.
                NQ4T.WriteLog("loadUtilityKitControl", ex.Message);
            }
            return uQ4i;
        }

        /// <summary>
        /// Handles a click on the third product tile by branching on the tile's current link text,
        /// as set by loadUtilityKitControl.
        /// </summary>
        private void UKPInstallLink_DU_Click(object sender, RoutedEventArgs e)
        {
            // EQ8Q is null until loadUtilityKitControl has run, so a click before then does
            // nothing.
            if (EQ8Q != null)
            {
                if (EQ8Q.UKPInstallLinkText.Text == LanguageSettings.LoadString("UK_ProductInstall"))
                {
                    try
                    {
                        // The popup is kept in QQ8y so that UK_ADU_InstallNowBtn_Click can close
                        // it and clear the field.
                        QQ8y = new UCProductDescPopup();
                        // Setting Owner keeps the popup above the main window and closes it along
                        // with the main window.
                        QQ8y.Owner = this; QQ8y.Activate();
                        QQ8y.UK_ProductImage.Source = new BitmapImage(new Uri(@"Images/DUIconBig.png", UriKind.Relative));
                        QQ8y.UK_ProductTitle.Text = LanguageSettings.LoadString("UK_ProductTitle_DU");
                        QQ8y.UK_ProductDesc.Text = LanguageSettings.LoadString("UK_ProductDesc_DU");
                        QQ8y.UK_ProductDesc1.Text = LanguageSettings.LoadString("UK_ProductDesc1_DU");

                        // Each remove-then-add pair leaves exactly one handler on a popup that was
                        // just created.
                        QQ8y.UK_P_EulaLink.Click -= UK_P_EulaLink_DU_Click;
                        QQ8y.UK_P_EulaLink.Click += new RoutedEventHandler(UK_P_EulaLink_DU_Click);

                        QQ8y.UK_P_PrivacyPolicyLink.Click -= UK_P_PrivacyPolicyLink_DU_Click;
                        QQ8y.UK_P_PrivacyPolicyLink.Click += new RoutedEventHandler(UK_P_PrivacyPolicyLink_DU_Click);

                        QQ8y.UK_P_WebsiteLink.Click -= UK_P_WebsiteLink_DU_Click;
                        QQ8y.UK_P_WebsiteLink.Click += new RoutedEventHandler(UK_P_WebsiteLink_DU_Click);
                        QQ8y.InstallNowBtn.Click -= UK_ADU_InstallNowBtn_Click;
                        QQ8y.InstallNowBtn.Click += new RoutedEventHandler(UK_ADU_InstallNowBtn_Click);

                        // ShowWindowCustom and CloseWindowCustom bracket the modal call.
                        // ShowDialog blocks until the popup closes, whether from its own close or
                        // from the Install Now handler.
                        ShowWindowCustom(this);

                        QQ8y.ShowDialog();
                        // The field is cleared after the dialog closes, so the next click builds a
                        // fresh popup.
                        CloseWindowCustom(this); QQ8y = null;
                    }
                    catch (Exception ex)
                    {
                        NQ4T.WriteLog("UKPInstallLink_DU_Click", ex.Message);
                    }
                }
                else
                {
                    try
                    {
                        string sPath = string.Empty;
                        // This branch means the tile is marked as installed. The executable path
                        // is built from the "Destination" value, and a bad path or a failed start
                        // is only logged.
                        sPath = GetInstalledAppPath("Destination", @"\DiskUsage.exe");
                        Process.Start(sPath);
                    }
                    catch (Exception ex)
                    {
                        NQ4T.WriteLog("UKPInstallLink_DU_Click", ex.Message);
                    }
                }
            }
        }
        /// <summary>
        /// Closes and clears the popup before starting the install. It then sets the three
        /// ConfigurationKit flags so that only isDU is true, and calls InstallNowLink. That call
        /// may start the background worker or show the offline message.
        /// </summary>
        private void UK_ADU_InstallNowBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                QQ8y.Close();
                QQ8y = null;
                ConfigurationKit.isADU = false;
                ConfigurationKit.isAPC = false;
                ConfigurationKit.isDU = true;
                InstallNowLink();
            }
            catch (Exception ex)
            {
                NQ4T.WriteLog("UK_ADU_InstallNowBtn_Click", ex.Message);
            }
        }
        /// <summary>
        /// Follows the same order as the other Install Now handlers: close and clear rQ8H, leave
        /// only isAPC true, then call InstallNowLink.
        /// </summary>
        private void UK_AIP_InstallNowBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                rQ8H.Close();
                rQ8H = null;
                ConfigurationKit.isADU = false;
                ConfigurationKit.isAPC = true;
                ConfigurationKit.isDU = false;
                InstallNowLink();
            }
            catch (Exception ex)
            {
                NQ4T.WriteLog("UK_AIP_InstallNowBtn_Click", ex.Message);
            }
        }
        /// <summary>
        /// Closes and clears IQ89, leaves only isADU true, then calls InstallNowLink.
        /// </summary>
        private void UK_DPF_InstallNowBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                IQ89.Close();
                IQ89 = null;
                ConfigurationKit.isADU = true;
                ConfigurationKit.isAPC = false;
                ConfigurationKit.isDU = false;
                InstallNowLink();
            }
            catch (Exception ex)
            {
                NQ4T.WriteLog("UK_DPF_InstallNowBtn_Click", ex.Message);
            }
        }

        /// <summary>
        /// Each product's popup links read the same three appSettings keys, "AboutUsLink",
        /// "PrivacyPolicyLink" and "LearnMorwLink", and pass the value to Process.Start. These
        /// handlers have no try block, so an exception from the start is not logged here.
        /// </summary>
        void UK_P_EulaLink_DU_Click(object sender, RoutedEventArgs e)
        {
            string sURL = System.Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["AboutUsLink"]);
            System.Diagnostics.Process.Start(sURL);
        }

        void UK_P_PrivacyPolicyLink_DU_Click(object sender, RoutedEventArgs e)
        {
            string sURL = System.Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["PrivacyPolicyLink"]);
            System.Diagnostics.Process.Start(sURL);
        }

        void UK_P_WebsiteLink_DU_Click(object sender, RoutedEventArgs e)
        {
            string sURL = System.Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["LearnMorwLink"]);
            System.Diagnostics.Process.Start(sURL);
        }
        
        /// <summary>
        /// Uses the same pattern as the other product clicks, applied to rQ8V and IQ89. The install
        /// text opens the popup, and any other text launches DuplicateFileFinder.exe from the
        /// "Destination" path.
        /// </summary>
        private void UKPInstallLink_DPF_Click(object sender, RoutedEventArgs e)
        {
            if (rQ8V != null)
            {
                if (rQ8V.UKPInstallLinkText.Text == LanguageSettings.LoadString("UK_ProductInstall"))
                {
                    try
                    {   

                        // IQ89 holds this popup so that UK_DPF_InstallNowBtn_Click can close it.
                        IQ89 = new UCProductDescPopup();
                        IQ89.Owner = this; IQ89.Activate();
                        IQ89.UK_ProductImage.Source = new BitmapImage(new Uri(@"Images/DPFLogo.png", UriKind.Relative));
                        IQ89.UK_ProductTitle.Text = LanguageSettings.LoadString("UK_DPF_ProductTitle");
                        IQ89.UK_ProductDesc.Text = LanguageSettings.LoadString("UK_DPF_ProductDesc");
                        IQ89.UK_ProductDesc1.Text = LanguageSettings.LoadString("UK_DPF_ProductDesc1");
 
                        IQ89.UK_P_EulaLink.Click -= UK_P_EulaLink_DPF_Click;
                        IQ89.UK_P_EulaLink.Click += new RoutedEventHandler(UK_P_EulaLink_DPF_Click);
 
                        IQ89.UK_P_PrivacyPolicyLink.Click -= UK_P_PrivacyPolicyLink_DPF_Click;
                        IQ89.UK_P_PrivacyPolicyLink.Click += new RoutedEventHandler(UK_P_PrivacyPolicyLink_DPF_Click);
 
                        IQ89.UK_P_WebsiteLink.Click -= UK_P_WebsiteLink_DPF_Click;
                        IQ89.UK_P_WebsiteLink.Click += new RoutedEventHandler(UK_P_WebsiteLink_DPF_Click);                                             
                        IQ89.InstallNowBtn.Click -= UK_DPF_InstallNowBtn_Click;
                        IQ89.InstallNowBtn.Click += new RoutedEventHandler(UK_DPF_InstallNowBtn_Click);
 
                        ShowWindowCustom(this);

                        IQ89.ShowDialog();
                        // After ShowDialog returns, the window state is restored and the popup
                        // field is cleared.
                        CloseWindowCustom(this); IQ89 = null;
                    }
                    catch (Exception ex)
                    {
                        NQ4T.WriteLog("UKPInstallLink_DPF_Click", ex.Message);
                    }
                }
                else
                {
                    try
                    {
                        string sPath = string.Empty;
                        // Reached only when the tile is marked as installed. A launch failure is
                        // logged and nothing else happens.
                        sPath = GetInstalledAppPath("Destination", @"\DuplicateFileFinder.exe");
                        Process.Start(sPath);
                    }
                    catch (Exception ex)
                    {
                        NQ4T.WriteLog("UKPInstallLink_DPF_Click", ex.Message);
                    }
                }
            }
        }

        void UK_P_EulaLink_DPF_Click(object sender, RoutedEventArgs e)
        {
            string sURL = System.Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["AboutUsLink"]);
            System.Diagnostics.Process.Start(sURL);
        }
        void UK_P_PrivacyPolicyLink_DPF_Click(object sender, RoutedEventArgs e)
        {
            string sURL = System.Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["PrivacyPolicyLink"]);
            System.Diagnostics.Process.Start(sURL);
        }

        void UK_P_WebsiteLink_DPF_Click(object sender, RoutedEventArgs e)
        {
            string sURL = System.Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["LearnMorwLink"]);
            System.Diagnostics.Process.Start(sURL);
        }
        /// <summary>
        /// Uses the same pattern for QQ4z and rQ8H. The tile counts as installed when either of the
        /// two name lookups in loadUtilityKitControl matched, and the launch branch always starts
        /// APCDesktop.exe.
        /// </summary>
        private void UKPInstallLink_AIP_Click(object sender, RoutedEventArgs e)
        {
            if (QQ4z != null)
            {
                if (QQ4z.UKPInstallLinkText.Text == LanguageSettings.LoadString("UK_ProductInstall"))
                {
                    try
                    {
                        // rQ8H holds this popup so that UK_AIP_InstallNowBtn_Click can close it.
                        rQ8H = new UCProductDescPopup();
                        rQ8H.Owner = this; rQ8H.Activate();
                        rQ8H.UK_ProductImage.Source = new BitmapImage(new Uri(@"Images/AIPIcon.png", UriKind.Relative));
                        rQ8H.UK_ProductTitle.Text = LanguageSettings.LoadString("UK_AIP_ProductTitle");
                        rQ8H.UK_ProductDesc.Text = LanguageSettings.LoadString("UK_AIP_ProductDesc");
                        rQ8H.UK_ProductDesc1.Text = LanguageSettings.LoadString("UK_AIP_ProductDesc1");

                        rQ8H.UK_P_EulaLink.Click -= UK_P_EulaLink_AIP_Click;
                        rQ8H.UK_P_EulaLink.Click += new RoutedEventHandler(UK_P_EulaLink_AIP_Click);

                        rQ8H.UK_P_PrivacyPolicyLink.Click -= UK_P_PrivacyPolicyLink_AIP_Click;
                        rQ8H.UK_P_PrivacyPolicyLink.Click += new RoutedEventHandler(UK_P_PrivacyPolicyLink_AIP_Click);

                        rQ8H.UK_P_WebsiteLink.Click -= UK_P_WebsiteLink_AIP_Click;
                        rQ8H.UK_P_WebsiteLink.Click += new RoutedEventHandler(UK_P_WebsiteLink_AIP_Click);
                        rQ8H.InstallNowBtn.Click -= UK_AIP_InstallNowBtn_Click;
                        rQ8H.InstallNowBtn.Click += new RoutedEventHandler(UK_AIP_InstallNowBtn_Click);

                        ShowWindowCustom(this);

                        rQ8H.ShowDialog();
                        CloseWindowCustom(this); rQ8H = null;
                    }
                    catch (Exception ex)
                    {
                        NQ4T.WriteLog("UKPInstallLink_AIP_Click", ex.Message);
                    }
                }
                else
                {
                    try
                    {
                        string sPath = string.Empty;
                        // The executable path is resolved the same way as for the other tiles,
                        // from the "Destination" value.
                        sPath = GetInstalledAppPath("Destination", @"\APCDesktop.exe");
                        Process.Start(sPath);
                    }
                    catch (Exception ex)
                    {
                        NQ4T.WriteLog("UKPInstallLink_AIP_Click", ex.Message);
                    }
                }
            }
        }

        void UK_P_EulaLink_AIP_Click(object sender, RoutedEventArgs e)
        {
            string sURL = System.Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["AboutUsLink"]);
            System.Diagnostics.Process.Start(sURL);
        }

        void UK_P_PrivacyPolicyLink_AIP_Click(object sender, RoutedEventArgs e)
        {
            string sURL = System.Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["PrivacyPolicyLink"]);
            System.Diagnostics.Process.Start(sURL);
        }

        void UK_P_WebsiteLink_AIP_Click(object sender, RoutedEventArgs e)
        {
            string sURL = System.Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["LearnMorwLink"]);
            System.Diagnostics.Process.Start(sURL);
        }

        /// <summary>
        /// The startup tile passes null sender and args straight to btnManage_Click, and logs any
        /// exception it throws.
        /// </summary>
        private void UKPInstallLink_ManageStartup_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                btnManage_Click(null, null);
            }
            catch (Exception ex)
            {
                NQ4T.WriteLog("UKPInstallLink_ManageStartup_Click", ex.Message);
            }
        }
        /// <summary>
        /// Sends one ping to a fixed address with a 1000 ms timeout. It returns true only for
        /// IPStatus.Success; a timeout or any other status gives false.
        /// </summary>
        public bool fPingValidate()
        {
            Ping pingSender = new Ping();
            PingReply reply = pingSender.Send(IPAddress.Parse("8.8.8.8"), 1000);
            if (reply.Status == IPStatus.Success)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Starts the install work if a connection is reported, and shows a no-network message
        /// otherwise. It does not read the ConfigurationKit flags that the Install Now handlers set
        /// just before calling it.
        /// </summary>
        public void InstallNowLink()
        {


            try
            {
                // Connectivity is decided by NetworkNotification.fInternetConnection alone. The
                // ping helper above is not used here.
                if (NetworkNotification.fInternetConnection())
                {
                    
                    {

                        {

                            {

                                // A new worker is stored in JQ8d on each call. DoWork runs on a
                                // thread-pool thread. RunWorkerCompleted is raised through the
                                // synchronization context that was current at RunWorkerAsync,
                                // which is the UI thread when this is called from a click.
                                JQ8d = new System.ComponentModel.BackgroundWorker();
                                if (!JQ8d.IsBusy)
                                {
                                    JQ8d.WorkerReportsProgress = true;
                                    JQ8d.DoWork += new System.ComponentModel.DoWorkEventHandler(obgUpdator_DoWork);
                                    JQ8d.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(obgUpdator_RunWorkerCompleted);
                                    JQ8d.RunWorkerAsync();
                                }
                            }
                        }
                    }
                }
                else
                {
                    // The offline path shows a message with the UK_LearnMoreTitle string as title
                    // and ConfigurationKit.sError400Msg as text, and starts no worker.
                    NoInternetConnection.MsgNoNetwork(this, LanguageSettings.LoadString("UK_LearnMoreTitle"), ConfigurationKit.sError400Msg, MessageBoxButton.OK, NoInternetConnection.MessageBoxImage.Asterisk, false);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from this method are logged under the tag "UKPInstallLink_MS_Click".
                NQ4T.WriteLog("UKPInstallLink_MS_Click", ex.Message);
            }
        }
        #region UK AboutUs

        /// <summary>
        /// Switches the window to the full-screen About page. It hides the tab area and title
        /// header, replaces the full-screen panel's content with a new About control, and adjusts
        /// the registration panels. It ignores its arguments, so the back shortcuts can call it
        /// with nulls to rebuild the page.
        /// </summary>
        private void btnAboutUs_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ChangeMaintabControl();
                spMainTabControl.Visibility = System.Windows.Visibility.Collapsed;
                pnlTitleHeader.Visibility = System.Windows.Visibility.Collapsed;
                dpFullScreen.Visibility = System.Windows.Visibility.Visible;
                // The panel is cleared first, so repeated visits show exactly one About control.
                dpFullScreen.Children.Clear();
                gridlefttop.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#022C57"));

                dpFullScreen.Children.Add(CreateAboutUsControl());



                // When iCheckRegister is true and fISActivate is false, pnlIsRegister is hidden.
                // In every other case the setup type decides which panel to hide. Each branch only
                // collapses one panel and none makes a panel visible.
                if (ConfigurationKit.oRegisterCheck.iCheckRegister() && !ConfigurationKit.oRegisterCheck.fISActivate())
                {
                    pnlIsRegister.Visibility = Visibility.Collapsed;
                }
                else
                {
                    eSetupType sType = ConfigurationKit.GetSetupType();
                    // hide the online activation process on the basis of the current license type.
                    if (sType == eSetupType.FullTrial || sType == eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                    {
                        pnlIsRegister.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        pnlNotRegister.Visibility = Visibility.Collapsed;
                    }
                }

                // qQ8p is set only after the page is built, so an exception above leaves the
                // previous page key in place.
                qQ8p = "AboutUs";
            }
            catch (Exception ex)
            {
                NQ4T.WriteLog("btnAboutUs_Click", ex.Message);
            }
        }

        /// <summary>
        /// Returns to an automatic optimization or cleanup sub-page when that is where the user
        /// came from and activation reports a connection. Otherwise it shows the sub-page selected
        /// by an empty key.
        /// </summary>
        private void btn_P_RegisterNow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // All three conditions must hold. The activation object must exist,
                // UCCheckInternetConnection must return 0, and qQ8p must be one of the two keys.
                // For example, with qQ8p set to "AboutUs" by btnAboutUs_Click, the else branch
                // runs.
                if (IQ35.oActivation != null
                    && IQ35.oActivation.UCCheckInternetConnection() == 0
                        && (qQ8p == "AUTO_OPTIMIZATION" || qQ8p == "AUTO_CLEANUP"))
                {
                    ChangeMaintabControl();
                    // The saved page key and zQ8n are passed so that the navigation reopens the
                    // same sub-page tab.
                    NavigateToSubPageTab(qQ8p, zQ8n);
                }
                else
                {
                    ShowSubPage("");
                }
            }
            catch (Exception ex)
            {
                NQ4T.WriteLog("btn_P_RegisterNow_Click", ex.Message);
            }
        }

        /// <summary>
        /// Only calls ChangeMaintabControl and logs any exception. Nothing else is closed here.
        /// </summary>
        private void btn_CloseApplication_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ChangeMaintabControl();
            }
            catch (Exception ex)
            {
                NQ4T.WriteLog("btn_CloseApplication_Click", ex.Message);
            }
        }
        /// <summary>
        /// The address comes from GetFinalUrl with TermsConditions, a null argument and two false
        /// flags. Any failure to build or open it is logged.
        /// </summary>
        private void btnTermsLink_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(GetFinalUrl(TrackOperationType.TermsConditions, null, false, false));
            }
            catch (Exception ex)
            {
                NQ4T.WriteLog("btnTermsLink_Click", ex.Message);
            }
        }
        private void btnPrivacyLink_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Works the same as the terms link, using PrivacyPolicy as the operation type.
                System.Diagnostics.Process.Start(GetFinalUrl(TrackOperationType.PrivacyPolicy, null, false, false));
            }
            catch (Exception ex)
            {
                NQ4T.WriteLog("btnPrivacyLink_Click", ex.Message);
            }
        }
        /// <summary>
        /// Each image and label pair forwards to one button handler with null sender and args, so
        /// those handlers must not depend on their arguments.
        /// </summary>
        private void imgBack_MouseUp(object sender, MouseButtonEventArgs e)
        {
            btnAboutUs_Click(null, null);
        }

        private void lbBack_MouseUp(object sender, MouseButtonEventArgs e)
        {
            btnAboutUs_Click(null, null);
        }

        /// <summary>
        /// Both back shortcuts on this page go to btnGoBack_Click instead of rebuilding the About
        /// page.
        /// </summary>
        private void imgBack_AB_MouseUp(object sender, MouseButtonEventArgs e)
        {
            btnGoBack_Click(null, null);
        }

        private void lb_AB_Back_MouseUp(object sender, MouseButtonEventArgs e)
        {
            btnGoBack_Click(null, null);
        }
        private void lb_LearnMore_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ShowSubPage("");
        }

        private void lb_P_ManageStartup_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Clearing qQ8p after the sub-page is shown means a later btn_P_RegisterNow_Click
            // takes its else branch.
            ShowSubPage("");
            qQ8p = "";
        }

        private void imgTerms_MouseUp(object sender, MouseButtonEventArgs e)
        {
            btnTermsLink_Click(null, null);
        }

        private void lbTerms_MouseUp(object sender, MouseButtonEventArgs e)
        {
            btnTermsLink_Click(null, null);
        }

        private void imgClose_MouseUp(object sender, MouseButtonEventArgs e)
        {
            btn_CloseApplication_Click(null, null);
        }

        private void lbClose_MouseUp(object sender, MouseButtonEventArgs e)
        {
            btn_CloseApplication_Click(null, null);
        }

        /// <summary>
        /// Both Manage Startup shortcuts reach btnManage_Click directly, without the try block that
        /// the startup tile's handler adds.
        /// </summary>
        private void imgManageStartup_MouseUp(object sender, MouseButtonEventArgs e)
        {
            btnManage_Click(null, null);
        }

        private void lbManageStartup_MouseUp(object sender, MouseButtonEventArgs e)
        {
            btnManage_Click(null, null);
        }

        /// <summary>
        /// Forwards to btnCheckforUpdate_Click with null sender and args.
        /// </summary>
        private void imgCheckforUpdate_MouseUp(object sender, MouseButtonEventArgs e)
        {
            btnCheckforUpdate_Click(null, null);
        }

        private void lb_P_Account_MouseUp(object sender, MouseButtonEventArgs e)
        {
        }
        #endregion UK AboutUs
    }
}
