/*
 * Builds the utility-kit panel of product cards, where each card's layout depends on whether its
 * product is installed, and handles the card actions. An installed product is launched from a
 * stored path. Otherwise, after a confirmation prompt, a background worker downloads the product's
 * installer, runs it, waits for it to exit, deletes it and then calls ActionCenter_Click. The
 * install-now handlers close their dialog, set one of the shared flags in cqVA.pqVB and start a
 * second worker, whose DoWork picks the download by the first flag it finds set. Both workers
 * download through DownloadFileWithResumeSupport, which continues a partial file with an HTTP
 * range request. The remaining handlers open configured links or forward to other handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace i6kl
{
    public partial class MainWindow : Window
    {
        #region controller methods

        /// <summary>
        /// Reuses one panel instance, creating it on first use, and rebuilds its card list from
        /// wkC.gk2.UtilityKitProducts on every call. A failure while building one product's card is
        /// logged, and only that card is skipped. If the panel itself cannot be created, the outer
        /// catch logs the error and the method returns null.
        /// </summary>
        public UtilityKitView.UcUtilityKit loadUtilityKitControl()
        {
            try
            {
                bDP.yDo.YDJ(" LoadActionCenter started || LoadActionCenter");

                if (ucUtilityKit == null)
                    ucUtilityKit = new UtilityKitView.UcUtilityKit();
                // Removing the old cards first means repeated loads rebuild the list rather than
                // append a second copy of every card.
                ucUtilityKit.UKStackPanelProducts.Children.Clear();

                foreach (var dcProdInfo in wkC.gk2.UtilityKitProducts)
                {
                    try
                    {
                        // These locals are declared inside the loop, so each card's lambdas below
                        // capture that card's own install flag and not one shared value.
                        int intAlreadyUpdatedStatus = 0;
                        string strInstalledProductVersion = string.Empty;
                        bool isProductInstalled = false;

                        // ucUtilityKitProduct is a field that is overwritten for each product.
                        // After the loop it refers to the last card built, and the handlers never
                        // use it.
                        ucUtilityKitProduct = new UtilityKitProductCard.UcUtilityKitProduct();
                        ucUtilityKitProduct.productName.Text = dcProdInfo.Value.ProductName;
                        ucUtilityKitProduct.productDesc.Text = dcProdInfo.Value.GetDescription();
                        string iconPath = dcProdInfo.Value.GetIconPath();
                        var strProductInstaller = dcProdInfo.Value.GetProductInstaller();


                        //Load Icon image
                        BitmapImage img = new BitmapImage();
                        img.BeginInit();
                        // UriKind.Absolute requires the icon path to be absolute. A relative path
                        // throws here, the inner catch logs it, and that product gets no card.
                        img.UriSource = new Uri(iconPath, UriKind.Absolute);
                        img.EndInit();
                        ucUtilityKitProduct.imgIcon.Source = img;

                        //Visibility Proper for Loading Status
                        ucUtilityKitProduct.txtStatus.Visibility = Visibility.Hidden;

                        pee.pex.PBInstalledState _installState = pee.pex.PBInstalledState.NotInstalled;

                        // qm3 reports the install state, an already-updated status and the
                        // installed version through out parameters. It works from the product's
                        // registry key path, default folder, program file and folder value name.
                        // Only the install state is used below.
                        wkC.gk2.nwz.qm3(out _installState, out intAlreadyUpdatedStatus, dcProdInfo.Value.GetRegistryKeyPath(), dcProdInfo.Value.GetDefaultFolder(), dcProdInfo.Value.GetProgramFile(), dcProdInfo.Value.GetFolderValueName(), out strInstalledProductVersion);
                        // The two layouts use different row heights. An installed card hides the
                        // EULA and privacy row (height 0) and gives 42 to the name row and 42 to
                        // the description row, 84 in total. A card for a product that is not
                        // installed gets 35 + 35 + 30 = 100 and shows the EULA and privacy links
                        // instead of the start button.
                        if (_installState == pee.pex.PBInstalledState.Installed)
                        {
                            isProductInstalled = true;

                            ucUtilityKitProduct.btnStartScan.Visibility =
                                Visibility.Visible;
                            ucUtilityKitProduct.stkPnlEulaPP.Visibility = Visibility.Hidden;
                            ucUtilityKitProduct.rdEulaNPP.Height = new GridLength(0);
                            ucUtilityKitProduct.rdName.Height = new GridLength(42);
                            ucUtilityKitProduct.rdDesc.Height = new GridLength(42);
                        }
                        else
                        {
                            isProductInstalled = false;
                            ucUtilityKitProduct.btnStartScan.Visibility =
                                Visibility.Hidden;
                            ucUtilityKitProduct.stkPnlEulaPP.Visibility = Visibility.Visible;
                            ucUtilityKitProduct.rdName.Height = new GridLength(35);
                            ucUtilityKitProduct.rdDesc.Height = new GridLength(35);
                            ucUtilityKitProduct.rdEulaNPP.Height = new GridLength(30);
                        }


                        ucUtilityKitProduct.btnTryItNow.Click -= (sender, e) => cBtnInstall_Click(this, e, dcProdInfo.Value.GetInstallUrl(), dcProdInfo.Value.ProductName, isProductInstalled, dcProdInfo.Value.GetEULA(), dcProdInfo.Value.GetPrivacyPolicy());
                        // Both buttons call cBtnInstall_Click with the same values. That method
                        // decides between launching and downloading from the captured
                        // isProductInstalled, so the two buttons act the same. The fifth and sixth
                        // arguments come from GetEULA and GetPrivacyPolicy and are stored in U6jw
                        // and k6jG.
                        ucUtilityKitProduct.btnTryItNow.Click += (sender, e) => cBtnInstall_Click(this, e, dcProdInfo.Value.GetInstallUrl(), dcProdInfo.Value.ProductName, isProductInstalled, dcProdInfo.Value.GetEULA(), dcProdInfo.Value.GetPrivacyPolicy());

                        ucUtilityKitProduct.btnStartScan.Click -= (sender, e) => cBtnInstall_Click(this, e, dcProdInfo.Value.GetInstallUrl(), dcProdInfo.Value.ProductName, isProductInstalled, dcProdInfo.Value.GetEULA(), dcProdInfo.Value.GetPrivacyPolicy());
                        ucUtilityKitProduct.btnStartScan.Click += (sender, e) => cBtnInstall_Click(this, e, dcProdInfo.Value.GetInstallUrl(), dcProdInfo.Value.ProductName, isProductInstalled, dcProdInfo.Value.GetEULA(), dcProdInfo.Value.GetPrivacyPolicy());

                        ucUtilityKitProduct.productEula.MouseLeftButtonDown -= (sender, e) => UKIEula_MouseLeftButtonDown(this, e, dcProdInfo.Value.GetEULA());
                        // The EULA and privacy-policy links both go to the three-parameter
                        // UKIEula_MouseLeftButtonDown and differ only in the URL they pass.
                        ucUtilityKitProduct.productEula.MouseLeftButtonDown += (sender, e) => UKIEula_MouseLeftButtonDown(this, e, dcProdInfo.Value.GetEULA());

                        ucUtilityKitProduct.productPP.MouseLeftButtonDown -= (sender, e) => UKIEula_MouseLeftButtonDown(this, e, dcProdInfo.Value.GetPrivacyPolicy());
                        ucUtilityKitProduct.productPP.MouseLeftButtonDown += (sender, e) => UKIEula_MouseLeftButtonDown(this, e, dcProdInfo.Value.GetPrivacyPolicy());

                        // A card is added only after every earlier step for it has succeeded.
                        ucUtilityKit.UKStackPanelProducts.Children.Add(ucUtilityKitProduct);
                    }
                    catch (Exception ex)
                    {
                        U62d.wV9("loadUtilityKitControl | Inner: ", ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("loadUtilityKitControl", ex.Message);
            }
            return ucUtilityKit;
        }

        /// <summary>
        /// Copies the click's values into fields that the download worker also reads. It then walks
        /// the panel's cards and acts only on a card whose displayed name equals productName. If
        /// two cards share a name, each is handled in turn.
        /// </summary>
        private void cBtnInstall_Click(object sender, RoutedEventArgs e, string productUrl, string productName, bool isInstalled, string strInstaller, string strProductInstaller)
        {
            try
            {
                // obgPPDwldUpdater_DoWork reads this field on its background thread, so it has to
                // be set before RunWorkerAsync is called below.
                downloadProductUrl = productUrl;
                p6js = productName;
                U6jw = strInstaller;//Main Installer
                k6jG = strProductInstaller;//Product Installer

                IEnumerator enumerator = ucUtilityKit.UKStackPanelProducts.Children.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    // The cast assumes every child of the stack is a product card, and
                    // loadUtilityKitControl adds nothing else. Because the cast sits outside the
                    // inner try, a child of another type would throw to the outer catch and end
                    // the loop.
                    var productControl = (UtilityKitProductCard.UcUtilityKitProduct)enumerator.Current;
                    try
                    {
                        if (productControl.productName.Text != productName)
                            continue;

                        productControl.txtStatus.Visibility = Visibility.Hidden;

                        // The installed path does nothing when U6jw is null or empty, and no
                        // message is shown.
                        if (isInstalled)//Product Installed, Launch now
                        {
                            if (!string.IsNullOrEmpty(U6jw))
                            {
                                var installerFileName = Path.GetFileNameWithoutExtension(U6jw);
                                // A path containing this substring is handed to explorer.exe as
                                // its argument instead of being started directly with k6jG as
                                // arguments.
                                if (U6jw.Contains("duplicatephotosfixer"))
                                {
                                    try
                                    {
                                        Process.Start("explorer.exe", U6jw);
                                    }
                                    catch
                                    { }
                                }
                                else
                                {
                                    try
                                    {

                                        // With UseShellExecute false, FileName has to name an
                                        // executable file, and k6jG is passed as its command line.
                                        // Any failure to start is swallowed without logging.
                                        ProcessStartInfo startInfo = new ProcessStartInfo();
                                        startInfo.CreateNoWindow = false;
                                        startInfo.UseShellExecute = false;
                                        startInfo.FileName = U6jw;
                                        startInfo.Arguments = k6jG;
                                        Process.Start(startInfo);
                                    }
                                    catch
                                    { }
                                }
                            }
                        }
                        else if (AqsZ.LqsN.Oqsf())
                        {
                            // Reached only when the product is not installed and Oqsf returns
                            // true; when Oqsf is false, the internet-required message below is
                            // shown instead. Y6GT shows the localized confirmation text with the
                            // product name filled in, and only a true result continues.
                            if (Y6GT(string.Format(vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_RECOMMENDED_OFFER_MSG_SURE_TO_INSTALL"), p6js)))
                            {
                                if (!string.IsNullOrEmpty(downloadProductUrl))
                                {
                                    // While a download is already running, a click does nothing,
                                    // and the card keeps its buttons as they were.
                                    if (!obgPPDwldUpdater.IsBusy)
                                    {
                                        // Hiding both buttons and showing the status text stops
                                        // this card from starting a second download before the
                                        // worker completes.
                                        productControl.txtStatus.Visibility = Visibility.Visible;

                                        productControl.btnStartScan.Visibility =
                                            Visibility.Hidden;
                                        productControl.btnTryItNow.Visibility =
                                            Visibility.Hidden;
                                        obgPPDwldUpdater.WorkerReportsProgress = true;
                                        // Each handler is removed before it is added, so there is
                                        // only ever one subscription per event. Without this,
                                        // every click would attach another copy, and one
                                        // RunWorkerAsync would run DoWork several times.
                                        obgPPDwldUpdater.DoWork -= new DoWorkEventHandler(obgPPDwldUpdater_DoWork);
                                        obgPPDwldUpdater.DoWork += new DoWorkEventHandler(obgPPDwldUpdater_DoWork);
                                        obgPPDwldUpdater.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(obgPPDwldUpdater_RunWorkerCompleted);
                                        obgPPDwldUpdater.RunWorkerCompleted += new RunWorkerCompletedEventHandler(obgPPDwldUpdater_RunWorkerCompleted);

                                        obgPPDwldUpdater.RunWorkerAsync();
                                    }
                                }
                            }
                            else
                            {
                                // When the user declines, the card goes back to showing only the
                                // try-it-now button.
                                productControl.txtStatus.Visibility = Visibility.Hidden;
                                productControl.btnStartScan.Visibility = Visibility.Hidden;
                                productControl.btnTryItNow.Visibility =
                                    Visibility.Visible;
                            }
                        }
                        else
                        {
                            M6GB(this, vqdk.IqdW.LoadString("STR_MSG_INTERNET_REQUIRED_FOR_ACTION_CENTER"), false);
                        }
                    }
                    catch (Exception ex)
                    {
                        bDP.yDo.YDJ(string.Format("{0}|cBtnInstall_Click()| Inner |Error:{1}", this, ex.Message));
                    }
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ(string.Format("{0}|cBtnInstall_Click()|Error:{1}", this, ex.Message));
            }
        }

        /// <summary>
        /// BackgroundWorker raises RunWorkerCompleted on the context of the thread that called
        /// RunWorkerAsync, which here is the UI thread. This runs after DoWork returns, whatever
        /// the download outcome, and calls ActionCenter_Click with a null sender and null args.
        /// </summary>
        private void obgPPDwldUpdater_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                ActionCenter_Click(null, null);
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ(string.Format("{0}|oProductDownload_RunWorkerCompleted()|Error:{1}", this, ex.Message));
            }
        }

        /// <summary>
        /// Runs on a worker thread, so the UI is touched here only through Dispatcher.Invoke. It
        /// returns only after the downloaded installer has exited or failed to start.
        /// </summary>
        private void obgPPDwldUpdater_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                int intDownLoadedSize = 0;
                string tempPath = bDP.yDo.DownloadFolder();
                // The name joins the URL's file name without its extension, the two S6WC values
                // separated by "-", and a fixed suffix. For example, a URL ending in setup.exe
                // with values a and b gives setupa-b_fromapcactioncentre.exe.
                string downloadFileName = Path.GetFileNameWithoutExtension(downloadProductUrl) +
                    s6WG.E6Ww.S6WC("utm_source") + "-" +
                    s6WG.E6Ww.S6WC("utm_campaign") + "_fromapcactioncentre.exe";
                // The file name is the same on every run for a given URL and S6WC values, so a
                // file left over from an interrupted attempt is picked up and continued by
                // DownloadFileWithResumeSupport.
                string tempfile = Path.Combine(tempPath, downloadFileName);
                pee.pex.eDownloadStatus downloadFilestatus = DownloadFileWithResumeSupport(downloadProductUrl, tempfile, ref intDownLoadedSize);
                // On error the method returns before the delete below. A partial file therefore
                // stays on disk for the next attempt, unless DownloadFileWithResumeSupport has
                // already removed it after a protocol error.
                if (downloadFilestatus == pee.pex.eDownloadStatus.DownloadError)
                {
                    this.Dispatcher.Invoke(() => ShowNoInternetMessage());
                    return;
                }
                else if (downloadFilestatus == pee.pex.eDownloadStatus.DownloadSucessFull)
                {
                    if (System.IO.File.Exists(tempfile))
                    {
                        ProcessStartInfo startInfo = new ProcessStartInfo();
                        startInfo.CreateNoWindow = false;
                        startInfo.UseShellExecute = false;
                        startInfo.FileName = tempfile;
                        try
                        {
                            // Waiting for the installer to exit keeps the file in use until then,
                            // so the delete below runs only afterwards, and RunWorkerCompleted
                            // fires only after the installer has closed.
                            using (var exeProcess = Process.Start(startInfo))
                            {
                                exeProcess.WaitForExit();
                            }

                        }
                        catch (Exception ex)
                        {
                            bDP.yDo.YDJ(string.Format("{0}|oasoDownload_DoWork()|Error:{1}", this, ex.Message));
                        }
                    }
                }
                // The file is also removed when the run failed to start. If the first delete
                // throws, it is tried once more, and an exception from that second attempt goes to
                // the outer catch.
                if (System.IO.File.Exists(tempfile))
                {
                    try
                    {
                        File.Delete(tempfile);
                    }
                    catch
                    {
                        File.Delete(tempfile);
                    }
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ(string.Format("{0}|oProductDownload_DoWork()|Error:{1}", this, ex.Message));
            }

        }

        /// <summary>
        /// This three-parameter overload serves the card links. w6Wb builds the address from
        /// eulaUrl, the two false flags and the "_fromapcactioncentre" suffix, and the result is
        /// passed to Process.Start.
        /// </summary>
        private void UKIEula_MouseLeftButtonDown(object sender, MouseButtonEventArgs e, string eulaUrl)
        {
            try
            {
                Process.Start(s6WG.E6Ww.w6Wb(eulaUrl, null, null, null, false, false, "_fromapcactioncentre"));
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("UKPPP_MouseLeftButtonDown() |  " + ex.Message);
            }
        }

        /// <summary>
        /// The three install-now handlers follow one pattern. Each closes its dialog, clears the
        /// reference, sets its own flag true and the other two false, then calls InstallNowLink.
        /// obgUpdator_DoWork tests kqte, then iqti, then Oqt5, so clearing the other two is what
        /// makes this handler's branch the one that runs. If P62s is null, Close throws, the catch
        /// logs it, and no flag is changed.
        /// </summary>
        private void UK_ADU_InstallNowBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                P62s.Close();
                P62s = null;

                cqVA.pqVB.kqte = false;
                cqVA.pqVB.Oqt5 = false;
                cqVA.pqVB.iqti = true;
                InstallNowLink();
            }
            catch (Exception ex)
            {
                U62d.wV9("UK_ADU_InstallNowBtn_Click", ex.Message);
            }
        }

        private void UK_AIP_InstallNowBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // V62X must still be open. A null reference throws before the flags are set, and
                // the download is not started.
                V62X.Close();
                V62X = null;

                cqVA.pqVB.iqti = false;
                cqVA.pqVB.Oqt5 = false;
                cqVA.pqVB.kqte = true;
                InstallNowLink();
            }
            catch (Exception ex)
            {
                U62d.wV9("UK_AIP_InstallNowBtn_Click", ex.Message);
            }
        }

        private void UK_DPF_InstallNowBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // As with the other two handlers, a null T62w stops the method here, before
                // InstallNowLink.
                T62w.Close();
                T62w = null;

                cqVA.pqVB.iqti = false;
                cqVA.pqVB.kqte = false;
                cqVA.pqVB.Oqt5 = true;
                InstallNowLink();
            }
            catch (Exception ex)
            {
                U62d.wV9("UK_DPF_InstallNowBtn_Click", ex.Message);
            }
        }

        /// <summary>
        /// These nine link handlers read a URL from appSettings by key, pass it through h6CL.o6w9
        /// and start the result. Unlike the handlers above, they have no try/catch, so an exception
        /// from o6w9 or Process.Start leaves the handler.
        /// </summary>
        private void ADU_EULA_Clicked(object sender, RoutedEventArgs e)
        {
            var EulaUrl = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["ADU_EULA"]);
            Process.Start(h6CL.o6w9(EulaUrl, null, false, false));
        }

        private void ADU_Privacy_Policy_Clicked(object sender, RoutedEventArgs e)
        {
            var PrivacyPolicyUrl = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["ADU_PP"]);
            Process.Start(h6CL.o6w9(PrivacyPolicyUrl, null, false, false));
        }

        private void ADU_WebUrl_Clicked(object sender, RoutedEventArgs e)
        {
            var WebPageUrl = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["ADU_Website"]);
            Process.Start(h6CL.o6w9(WebPageUrl, null, false, false));
        }

        private void DPF_EULA_Clicked(object sender, RoutedEventArgs e)
        {
            var EulaUrl = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["DPF_EULA"]);
            Process.Start(h6CL.o6w9(EulaUrl, null, false, false));
        }

        private void DPF_Privacy_Policy_Clicked(object sender, RoutedEventArgs e)
        {
            var PrivacyPolicyUrl = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["DPF_PP"]);
            Process.Start(h6CL.o6w9(PrivacyPolicyUrl, null, false, false));
        }

        private void DPF_WebUrl_Clicked(object sender, RoutedEventArgs e)
        {
            var WebPageUrl = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["DPF_Website"]);
            Process.Start(h6CL.o6w9(WebPageUrl, null, false, false));
        }

        private void AIP_EULA_Clicked(object sender, RoutedEventArgs e)
        {
            var EulaUrl = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["AIP_EULA"]);
            Process.Start(h6CL.o6w9(EulaUrl, null, false, false));
        }

        private void AIP_Privacy_Policy_Clicked(object sender, RoutedEventArgs e)
        {
            var PrivacyPolicyUrl = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["AIP_PP"]);
            Process.Start(h6CL.o6w9(PrivacyPolicyUrl, null, false, false));
        }

        private void AIP_WebUrl_Clicked(object sender, RoutedEventArgs e)
        {
            var WebPageUrl = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["AIP_Website"]);
            Process.Start(h6CL.o6w9(WebPageUrl, null, false, false));
        }

        /// <summary>
        /// Forwards to btnManage_Click with null arguments; any exception is logged under this
        /// handler's name.
        /// </summary>
        private void UKPInstallLink_ManageStartup_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                btnManage_Click(null, null);
            }
            catch (Exception ex)
            {
                U62d.wV9("UKPInstallLink_ManageStartup_Click", ex.Message);
            }
        }

        /// <summary>
        /// Sends one ICMP echo to a fixed address with a 1000 ms timeout and returns true only when
        /// the reply status is Success. A timeout or unreachable host returns false. Exceptions
        /// thrown by Ping.Send are not caught here.
        /// </summary>
        public bool CheckForInternetConnection()
        {
            Ping ping = new Ping();
            PingReply pingreply = ping.Send(IPAddress.Parse("208.69.34.231"), 1000);
            if (pingreply.Status == IPStatus.Success)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Starts the flag-driven download only when Oqsf returns true, and otherwise shows the
        /// localized not-connected message.
        /// </summary>
        public void InstallNowLink()
        {
            try
            {
                if (AqsZ.LqsN.Oqsf())
                {
                    // A new worker is created on every call, so the handlers are attached to a
                    // fresh instance. A worker still running from an earlier call keeps running on
                    // its own.
                    obgUpdator = new BackgroundWorker();
                    if (!obgUpdator.IsBusy)
                    {
                        obgUpdator.WorkerReportsProgress = true;
                        obgUpdator.DoWork += new DoWorkEventHandler(obgUpdator_DoWork);
                        obgUpdator.RunWorkerCompleted += new RunWorkerCompletedEventHandler(obgUpdator_RunWorkerCompleted);
                        obgUpdator.RunWorkerAsync();
                    }
                }
                else
                    M6GB(this, vqdk.IqdW.LoadString("IDS_UK_INTERNETNOTCONNECTED"), false);
            }
            catch (Exception ex)
            {
                U62d.wV9("InstallNowLink", ex.Message);
            }
        }

        /// <summary>
        /// Hides the right panel and sets up the full-screen dock panel at 781 by 710, aligned
        /// right with a small offset. It then sets the header colour and places the about-us
        /// control in it.
        /// </summary>
        private void btnAboutUs_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                f_hideRightPanel();
                pnlTitleHeader.Margin = new Thickness(0, 0, 0, 634);
                pnlTitleHeader.Visibility = Visibility.Visible;
                dpFullScreen.Visibility = Visibility.Visible;
                dpFullScreen.Children.Clear();
                dpFullScreen.Height =710;
                dpFullScreen.Width = 781;
                dpFullScreen.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;//Set direction right, opens page with offset right-4
                dpFullScreen.Margin = new Thickness(4, -5, 0, 0);// *** set margin  
                MainHeader.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#323950"));
                dpFullScreen.Children.Add(LoadAboutUsControl());

                // BtnBuyNow_Click reads E62n to decide its path. This value is not one of the two
                // that lead to R6sm, so buying from About Us goes to Y6TB("ActivateNow").
                E62n = "BTN_BuyNow_From_AboutUs"; // Buy now from About Us 
            }
            catch (Exception ex)
            {
                U62d.wV9("btnAboutUs_Click", ex.Message);
            }
        }

        internal void BtnBuyNow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // R6sm is used only when N0O exists, its BuP returns 0, and E62n marks the
                // overview or scan-results tab; every other case calls Y6TB("ActivateNow"). For
                // example, after btnAboutUs_Click, E62n is "BTN_BuyNow_From_AboutUs", so the else
                // branch runs.
                if (M6CC.N0O != null && M6CC.N0O.BuP() == 0 && (E62n == "BTN_BuyNow_From_OverviewTab" || E62n == "BTN_BuyNow_From_ScanResultsTab"))
                {
                    f_hideRightPanel();
                    R6sm(E62n, H62x, false);
                }
                else
                {
                    Y6TB("ActivateNow");
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("UKPInstallLink_ManageStartup_Click", ex.Message);
            }
        }

        private void btnStartupManager_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // This handler only hides the right panel, and the two text-block handlers below
                // reach it with null arguments.
                f_hideRightPanel();
            }
            catch (Exception ex)
            {
                U62d.wV9("btnStartupManager_Click()", ex.Message);
            }
        }

        private void btnTechnicalSupport_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // o6w9 builds the address from ContactUsUrl, and errors are logged rather than
                // shown.
                Process.Start(o6w9(y6kj.j6kC.ContactUsUrl, null, false, false));
            }
            catch (Exception ex)
            {
                U62d.wV9("btnTechnicalSupport_Click()", ex.Message);
            }
        }

        private void btnWebsite_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Process.Start(o6w9(y6kj.j6kC.HomeUrl, null, false, false));
            }
            catch (Exception ex)
            {
                U62d.wV9("btnWebsite_Click()", ex.Message);
            }
        }

        /// <summary>
        /// This overload takes two parameters and is separate from the three-parameter link handler
        /// above. It opens the About Us view.
        /// </summary>
        private void UKIEula_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            btnAboutUs_Click(null, null);
        }

        private void TextBlock_AU_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            btnAboutUs_Click(null, null);
        }

        private void TBActivate_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            H6Td(null, null);
        }

        private void TextBlock_Activate_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            H6Td(null, null);
        }

        private void TextBlock_BuyNow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Y6TB("LeftPanel");
        }

        private void TxtBox_BuyNow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Y6TB("LeftPanel");
            // E62n is set after Y6TB runs, so that call sees whatever value E62n held before the
            // click.
            E62n = "BTN_BuyNow_From_SettingsPanel";  // Buy now from setting panel
        }

        private void TBTechSupport_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            btnTechnicalSupport_Click(null, null);
        }

        private void TextBlock_TSupport_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            btnTechnicalSupport_Click(null, null);
        }

        private void TB_StartupManager_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            btnStartupManager_Click(null, null);
        }

        private void TextBlock_StartupManage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            btnStartupManager_Click(null, null);
        }

        private void TB_Installer_Cache_Cleaner_MLBD(object sender, MouseButtonEventArgs e)
        {
            btnManage_Click(null, null);
        }

        private void TextBlock_Installer_Cache_Cleaner_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            btnManage_Click(null, null);
        }

        #endregion controller methods

        private void TBCheckForUpdate_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // kqtr is set before btnCheckforUpdate_Click runs, so that handler can already read
            // it.
            cqVA.pqVB.kqtr = true;
            btnCheckforUpdate_Click(null, null);
        }

        private void TextBlock_Check4UpdatesMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Handles one product per run, chosen by the first flag found true in the order kqte,
        /// iqti, Oqt5, AqtH. The four branches follow the same steps with different URLs. Each
        /// checks that the drive holding the data path is ready, downloads the installer into the
        /// downloads folder, runs it and waits when the download succeeded, and then deletes the
        /// file whatever the outcome.
        /// </summary>
        private void obgUpdator_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (cqVA.pqVB.kqte)
                {
                    // GetDirectoryRoot reduces the data path to its drive root, for example C:\,
                    // and IsDriveReady is asked about that drive.
                    if (AqsZ.LqsN.IsDriveReady(System.IO.Directory.GetDirectoryRoot(w6C0.GetDataPath())))
                    {
                        pee.pex.eDownloadStatus downloadFilestatus = pee.pex.eDownloadStatus.DownloadSucessFull;
                        string downloadFileName = wCA.pCB.TryItNowLinks.GetAipTryItNowUrl();
                        string fileName = downloadFileName.Substring(downloadFileName.LastIndexOf("/") + 1);
                        string localFileName = w6C0.GetDownloadsFolder();

                        // The downloads folder is created on demand, because FileStream in
                        // DownloadFileWithResumeSupport needs the directory to exist.
                        if (!System.IO.Directory.Exists(localFileName))
                        {
                            System.IO.Directory.CreateDirectory(localFileName);
                        }
                        localFileName = System.IO.Path.Combine(localFileName, fileName);

                        int DownloadedSize = 0;

                        downloadFilestatus = DownloadFileWithResumeSupport(downloadFileName, localFileName, ref DownloadedSize);

                        if (downloadFilestatus == pee.pex.eDownloadStatus.DownloadSucessFull)
                        {
                            ProcessStartInfo startInfo = new ProcessStartInfo();
                            startInfo.CreateNoWindow = false;
                            startInfo.UseShellExecute = false;
                            startInfo.FileName = localFileName;

                            try
                            {
                                using (var exeProcess = Process.Start(startInfo))
                                {
                                    exeProcess.WaitForExit();
                                }
                            }
                            catch (Exception ex)
                            {
                            }
                        }

                        try
                        {
                            // Deleted whether or not the download succeeded, so a later run of
                            // this branch normally starts with no partial file. Failures here are
                            // ignored.
                            File.Delete(localFileName);
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        // Clearing kqte stops the next run from choosing this branch again, so a
                        // later run falls through to the next flag that is set.
                        MessageBox.Show(vqdk.IqdW.LoadString("IDS_SE_UPDATE_ERR_LOWDISK"), s6WG.E6Ww.W6k4, MessageBoxButton.OK, MessageBoxImage.Error);
                        cqVA.pqVB.kqte = false;
                    }
                }
                else if (cqVA.pqVB.iqti)
                {
                    if (AqsZ.LqsN.IsDriveReady(System.IO.Directory.GetDirectoryRoot(w6C0.GetDataPath())))
                    {
                        pee.pex.eDownloadStatus downloadFilestatus = pee.pex.eDownloadStatus.DownloadError;
                        // This branch takes its URL from GetAduTryItNowUrl and then repeats the
                        // same download, run and delete steps.
                        string aipDownloadFileName = wCA.pCB.TryItNowLinks.GetAduTryItNowUrl();

                        string fileName = aipDownloadFileName.Substring(aipDownloadFileName.LastIndexOf("/") + 1);
                        string localFileName = w6C0.GetDownloadsFolder();

                        if (!System.IO.Directory.Exists(localFileName))
                        {
                            System.IO.Directory.CreateDirectory(localFileName);
                        }
                        localFileName = System.IO.Path.Combine(localFileName, fileName);

                        int DownloadedSize = 0;

                        downloadFilestatus = DownloadFileWithResumeSupport(aipDownloadFileName, localFileName, ref DownloadedSize);

                        if (downloadFilestatus == pee.pex.eDownloadStatus.DownloadSucessFull)
                        {
                            ProcessStartInfo startInfo = new ProcessStartInfo();
                            startInfo.CreateNoWindow = false;
                            startInfo.UseShellExecute = false;
                            startInfo.FileName = localFileName;

                            try
                            {
                                using (var exeProcess = Process.Start(startInfo))
                                {
                                    exeProcess.WaitForExit();
                                }
                            }
                            catch (Exception ex)
                            {
                            }
                        }

                        try
                        {
                            File.Delete(localFileName);
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        MessageBox.Show(vqdk.IqdW.LoadString("IDS_SE_UPDATE_ERR_LOWDISK"), s6WG.E6Ww.W6k4, MessageBoxButton.OK, MessageBoxImage.Error);
                        // iqti is cleared on a drive that is not ready, just as kqte is in the
                        // first branch.
                        cqVA.pqVB.iqti = false;
                    }
                }
                else if (cqVA.pqVB.Oqt5)
                {
                    if (AqsZ.LqsN.IsDriveReady(System.IO.Directory.GetDirectoryRoot(w6C0.GetDataPath())))
                    {
                        pee.pex.eDownloadStatus downloadFilestatus = pee.pex.eDownloadStatus.DownloadSucessFull;
                        // The URL comes from the DPF_TRY_IT_NOW app setting. If the key is
                        // missing, the value is null, the next line throws, and the outer catch
                        // logs it.
                        string DPFDownloadFileName = System.Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["DPF_TRY_IT_NOW"]);

                        string fileName = DPFDownloadFileName.Substring(DPFDownloadFileName.LastIndexOf("/") + 1);
                        string localFileName = w6C0.GetDownloadsFolder();

                        if (!System.IO.Directory.Exists(localFileName))
                        {
                            System.IO.Directory.CreateDirectory(localFileName);
                        }
                        localFileName = System.IO.Path.Combine(localFileName, fileName);

                        int DownloadedSize = 0;

                        downloadFilestatus = DownloadFileWithResumeSupport(DPFDownloadFileName, localFileName, ref DownloadedSize);

                        if (downloadFilestatus == pee.pex.eDownloadStatus.DownloadSucessFull)
                        {
                            ProcessStartInfo startInfo = new ProcessStartInfo();
                            startInfo.CreateNoWindow = false;
                            startInfo.UseShellExecute = false;
                            startInfo.FileName = localFileName;

                            try
                            {
                                using (var exeProcess = Process.Start(startInfo))
                                {
                                    exeProcess.WaitForExit();
                                }
                            }
                            catch (Exception ex)
                            {
                            }
                        }

                        try
                        {
                            File.Delete(localFileName);
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        MessageBox.Show(vqdk.IqdW.LoadString("IDS_SE_UPDATE_ERR_LOWDISK"), s6WG.E6Ww.W6k4, MessageBoxButton.OK, MessageBoxImage.Error);
                        cqVA.pqVB.Oqt5 = false;
                    }
                }
                else if (cqVA.pqVB.AqtH)
                {
                    if (AqsZ.LqsN.IsDriveReady(System.IO.Directory.GetDirectoryRoot(w6C0.GetDataPath())))
                    {
                        pee.pex.eDownloadStatus downloadFilestatus = pee.pex.eDownloadStatus.DownloadSucessFull;
                        // Same steps as the branches above, with the URL taken from the
                        // PR_TRY_IT_NOW app setting.
                        string PR_DownloadFileName = System.Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["PR_TRY_IT_NOW"]);

                        string fileName = PR_DownloadFileName.Substring(PR_DownloadFileName.LastIndexOf("/") + 1);
                        string localFileName = w6C0.GetDownloadsFolder();

                        if (!System.IO.Directory.Exists(localFileName))
                        {
                            System.IO.Directory.CreateDirectory(localFileName);
                        }
                        localFileName = System.IO.Path.Combine(localFileName, fileName);

                        int DownloadedSize = 0;

                        downloadFilestatus = DownloadFileWithResumeSupport(PR_DownloadFileName, localFileName, ref DownloadedSize);

                        if (downloadFilestatus == pee.pex.eDownloadStatus.DownloadSucessFull)
                        {
                            ProcessStartInfo startInfo = new ProcessStartInfo();
                            startInfo.CreateNoWindow = false;
                            startInfo.UseShellExecute = false;
                            startInfo.FileName = localFileName;

                            try
                            {
                                using (var exeProcess = Process.Start(startInfo))
                                {
                                    exeProcess.WaitForExit();
                                }
                            }
                            catch (Exception ex)
                            {
                            }
                        }

                        try
                        {
                            File.Delete(localFileName);
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        MessageBox.Show(vqdk.IqdW.LoadString("IDS_SE_UPDATE_ERR_LOWDISK"), s6WG.E6Ww.W6k4, MessageBoxButton.OK, MessageBoxImage.Error);
                        cqVA.pqVB.kqte = false;
                    }
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("obgUpdator_DoWork", ex.Message);
            }
        }

        /// <summary>
        /// Downloads to localFileName, continuing from the length of any existing file. It adds the
        /// bytes received in this call to DownloadedSize, so the caller's starting value is kept.
        /// It returns DownloadSucessFull once the response stream ends, and DownloadError after any
        /// exception, with the error logged.
        /// </summary>
        private pee.pex.eDownloadStatus DownloadFileWithResumeSupport(string downloadFileName, string localFileName, ref int DownloadedSize)
        {
            bool isProtocolErrorOccured = false;
            System.IO.Stream stream = null, fileStrm = null;
            System.Net.HttpWebRequest webRequest = null;
            System.Net.HttpWebResponse webResponse = null;

            try
            {
                long fileSize = 0;
                if (System.IO.File.Exists(localFileName))
                {
                    System.IO.FileInfo fInfo = new System.IO.FileInfo(localFileName);
                    fileSize = fInfo.Length; // offset for webrequest
                    fInfo = null;
                }
                // A non-empty file is opened for append so that new bytes follow the existing
                // ones. Otherwise FileMode.Create creates the file or truncates it to zero length.
                if (fileSize > 0)
                    fileStrm = new System.IO.FileStream(localFileName, System.IO.FileMode.Append, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite);
                else
                    fileStrm = new System.IO.FileStream(localFileName, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);

                webRequest = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(downloadFileName);

                // The request asks for bytes from the current file length onward. For example,
                // 40000 bytes on disk gives a range starting at byte 40000, and the bytes received
                // are appended after them.
                if (fileSize > 0) //start from  offset given by existing file
                    webRequest.AddRange((int)fileSize);

                webResponse = (System.Net.HttpWebResponse)webRequest.GetResponse();
                stream = webResponse.GetResponseStream();

                // For a range response, ContentLength counts only the remaining bytes and not the
                // whole file.
                long responseLenght = webResponse.ContentLength;
                int intRead = 0;

                double totalbytesRec = 0, DSizePercent = 0;
                byte[] buffer = new byte[16384];

                while ((intRead = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    if (totalbytesRec > 0)
                    {
                        // The percentage compares DownloadedSize with the response length and is
                        // skipped on the first chunk, while totalbytesRec is still 0. For example,
                        // 8192 bytes of 16384 gives 50.0.
                        DSizePercent = Math.Round((DownloadedSize * (100.0 / responseLenght)), 1);
                    }

                    // Bytes are written as each chunk arrives, so an interrupted download leaves
                    // every byte received so far on disk for the next call to continue from.
                    fileStrm.Write(buffer, 0, intRead);
                    totalbytesRec += intRead;
                    DownloadedSize += intRead;
                }
            }
            catch (System.Net.WebException ex)
            {
                // ProtocolError means the server answered with an HTTP error status, such as 404.
                // It is the only case that marks the partial file for deletion.
                if (ex.Status == System.Net.WebExceptionStatus.ProtocolError)
                {
                    isProtocolErrorOccured = true;
                }
                U62d.wV9("DownloadFileWithResumeSupport", ex.Message);
                return pee.pex.eDownloadStatus.DownloadError;
            }
            catch (Exception exe)
            {
                U62d.wV9("DownloadFileWithResumeSupport - 2", exe.Message);
                return pee.pex.eDownloadStatus.DownloadError;
            }
            finally
            {
                // The response and both streams are closed before the delete below, because the
                // file cannot be deleted while fileStrm still holds it open.
                if (webResponse != null)
                    webResponse.Close();
                if (stream != null)
                    stream.Close();
                if (fileStrm != null)
                    fileStrm.Close();
                if (isProtocolErrorOccured)
                {
                    // After an HTTP error status, the partial file is removed so the next attempt
                    // starts from an empty file. Other failures leave the file in place, so it can
                    // be continued.
                    if (System.IO.File.Exists(localFileName))
                        System.IO.File.Delete(localFileName);
                }
            }

            return pee.pex.eDownloadStatus.DownloadSucessFull;
        }
    }
}
