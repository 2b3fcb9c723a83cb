/*
 * Builds and shows an upgrade dialog and runs a timer that watches for system events. t6A9 fills
 * the cached dialog k62C with loaded strings, wires its buttons and applies per-language font
 * sizes, margins and images. It then shows the dialog modally, and each button handler closes it
 * and clears the cache. The event watcher is a BackgroundWorker that captures baselines (Shell
 * folder 10 item count, newest crash log entry, drive list) and then starts EventsNotifierTimer.
 * On each tick the timer compares fresh readings against those baselines, raises tray alerts and
 * starts more background checks, then restarts itself.
 */
using gqNH;
using cqVA;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace i6kl
{
    public partial class MainWindow : Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        /// <summary>
        /// Sizes for some T62b elements are set directly per language code; when rqZp() is null or
        /// its YqNf() is "en" nothing changes.
        /// </summary>
        void OtherLangChanges_50PerDiscountNag()
        {
            try
            {
                if (AqN5.rqZp() != null)
                {
                    // The comparison lower-cases the value first, so "EN" and "en" both skip the
                    // adjustments.
                    if (AqN5.rqZp().YqNf().ToLower() != "en")
                    {
                        if (T62b != null)
                        {
                            // Codes without a case keep the sizes the dialog already has; "it" and
                            // "es" share one set of sizes, as do "ptbr" and "fi".
                            switch (AqN5.rqZp().YqNf().ToLower())
                            {
                                case "ru":
                                    T62b.lblLimitedOffer.FontSize = 13;
                                    T62b.lblAditionalDiscount.FontSize = 20;
                                    T62b.BtnFixNowItems.FontSize = 17;
                                    T62b.BtnFixNowItems.Width = 280;
                                    break;
                                case "fr":
                                    T62b.lblAditionalDiscount.FontSize = 20;
                                    T62b.BtnFixNowItems.FontSize = 17;
                                    T62b.BtnFixNowItems.Width = 280;
                                    break;
                                case "it":
                                case "es":
                                    T62b.lblAditionalDiscount.FontSize = 22;
                                    T62b.BtnFixNowItems.FontSize = 16;
                                    T62b.BtnFixNowItems.Width = 280;
                                    break;
                                case "ptbr":
                                case "fi":
                                    T62b.BtnFixNowItems.FontSize = 18;
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, so a missing element or null reference never
                // interrupts the caller.
                U62d.cV6("Exception | OtherLangChanges_50PerDiscountNag | " + ex.Message);
            }
        }

        /// <summary>
        /// When D6XU() is false this shows the upgrade dialog modally; upgradeStrip picks the
        /// header text and whether the Fix Now button appears. When D6XU() is true it only shows a
        /// renewal message, and only if pqVB.GSUt.HSUT() is true. ShowDialog blocks until a button
        /// handler or another close ends the dialog.
        /// </summary>
        public void t6A9(bool upgradeStrip)
        {
            try
            {
                if (!D6XU())
                {
                    // The dialog is built only when the field is empty. Each of the four button
                    // handlers sets it back to null, so the next call usually builds a fresh one.
                    // If the dialog is closed another way, the field stays set and the same
                    // instance is reused.
                    if (k62C == null)
                        k62C = new UpgradeOffer.NewUpgradeNag();

                    // Every caption is reloaded on each call, so a reused instance still shows
                    // current strings. Feature 6 has no label set here.
                    k62C.lblHeaderTextDesc.Text = vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_HEADER_DESC");
                    k62C.lblEnterActCode.Text = vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_ENTER_ACT_CODE");
                    k62C.lblProductCompare.Text = vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_PRODUCT_COMPARATION");
                    k62C.lblFeatures.Text = vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_FEATURES_BENEFITS");
                    k62C.lblYOURCURRENT.Text = vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_YOUR_CURRENT");
                    k62C.lblBasicVersion.Text = vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_VERSION_BASIC");
                    k62C.lblUPGRADETO.Text = vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_UPGRADE_TO");
                    k62C.lblFreeVersion.Text = vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_FULL_VERSION");
                    k62C.lblFeature1.Text = vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_FEATURES1");
                    k62C.lblFeature1Desc1.Text = vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_FEATURES1_DESC");
                    k62C.lblFeature2.Text = vqdk.IqdW.LoadString("IDS_WEB_PROTECTION");
                    k62C.lblFeature2Desc2.Text = vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_FEATURES2_DESC");
                    k62C.lblFeature3.Text = vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_FEATURES3");
                    k62C.lblFeature3Desc3.Text = vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_FEATURES3_DESC");
                    k62C.lblFeature4.Text = vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_FEATURES4");
                    k62C.lblFeature4Desc4.Text = vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_FEATURES4_DESC");
                    k62C.lblFeature5.Text = vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_FEATURES5");
                    k62C.lblFeature5Desc5.Text = vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_FEATURES5_DESC");
                    k62C.lblFeature7.Text = vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_FEATURES7");
                    k62C.lblFeature7Desc7.Text = vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_FEATURES7_DESC");
                    k62C.lblFeature8.Text = vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_FEATURES8");
                    k62C.lblFeature8Desc8.Text = vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_FEATURES8_DESC");
                    k62C.btnNagFixNow.Content = vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_FIX_NOW");
                    k62C.btnNagUpgradeNow.Content = vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_UPGRADE_NOW");
                    k62C.lblNagRecommended.Text = vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_RECOMMENDED");
                    // The default image is set before the language step on purpose, so
                    // OtherLangChanges_UpgradeNow_25Per_Nag can replace it for the listed codes.
                    k62C.NagimgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days.png", UriKind.Relative));
                    k62C.NaglblNoQueAsk.Text = vqdk.IqdW.LoadString("IDS_TRIAL_RESULT_NoQuestionsAsked");
                    k62C.NaglblFullRefund.Text = vqdk.IqdW.LoadString("IDS_TRIAL_RESULT_FullRefund");
                    // Detaching before attaching keeps exactly one subscription per handler, even
                    // when the same dialog instance is set up again; without it, a reused dialog
                    // would run each handler twice.
                    k62C.btnEnterActCode.Click -= btnEnterActCode_Click;
                    k62C.btnEnterActCode.Click += btnEnterActCode_Click;

                    k62C.btnNagUpgradeNow.Click -= btnNagUpgradeNow_Click;
                    k62C.btnNagUpgradeNow.Click += btnNagUpgradeNow_Click;

                    k62C.btnUpgradeNagClose.MouseDown -= btnUpgradeNagClose_MouseDown;
                    k62C.btnUpgradeNagClose.MouseDown += btnUpgradeNagClose_MouseDown;


                    // upgradeStrip false gives the normal header and a visible Fix Now button with
                    // its click handler attached.
                    if (!upgradeStrip)
                    {
                        k62C.lblHeaderText.Text = vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_HEADER");
                        k62C.btnNagFixNow.Visibility = Visibility.Visible;
                        k62C.btnNagFixNow.Click -= btnNagFixNow_Click;
                        k62C.btnNagFixNow.Click += btnNagFixNow_Click;
                    }
                    else
                    {
                        // With upgradeStrip true the button is collapsed and no click handler is
                        // attached here. A handler attached by an earlier false call on the same
                        // instance stays in place.
                        k62C.lblHeaderText.Text = vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_HEADER_CLEANED");
                        k62C.btnNagFixNow.Visibility = Visibility.Collapsed;
                    }

                    // This must run after the captions and default image are set, because it
                    // overwrites font sizes, margins and the image for non-English codes.
                    OtherLangChanges_UpgradeNow_25Per_Nag();

                    // b6Bl gets the nag name and the Show action as strings, with "1" as its last
                    // argument; the button handlers pass "" in that position.
                    b6Bl(MainWindow.Nags.NagUpgradeNow.ToString(), MainWindow.AppActions.Show.ToString(), true, true, "", "", "", "", "1");

                    // Setting Owner ties the modal dialog to this window. r6XI and D6Xz bracket
                    // the blocking ShowDialog call.
                    k62C.Owner = this;
                    r6XI(this);
                    k62C.Activate();
                    // Execution stops here until the dialog closes, so D6Xz(this) runs only after
                    // a handler or another close has ended it.
                    k62C.ShowDialog();
                    D6Xz(this);
                }
                else
                {
                    // On this branch no dialog is built at all; a message appears only if HSUT()
                    // is true.
                    if (pqVB.GSUt.HSUT())
                    {
                        // "Subs_Exp_Error" is the default text; only when YqNf() is "en" is it
                        // replaced by the renew-now string.
                        string renewMessage = vqdk.IqdW.LoadString("Subs_Exp_Error").ToString();
                        if (AqN5.rqZp().YqNf().ToLower() == "en")
                            renewMessage = vqdk.IqdW.LoadString("IDS_MSG_SUB_EXP_RENEW_NOW");
                        // V6B7(false) is reached only when M6GB returns true for this message.
                        if (M6GB(this, renewMessage, false))
                        {
                            V6B7(false);
                        }
                    }
                }
            }
            catch (Exception ee)
            {
                U62d.wV9("is25PerCleanDone() ", ee.Message);
            }
        }

        /// <summary>
        /// Closes and discards the dialog, passes the BTN_EnterLicenseKey action to b6Bl, then
        /// calls V6B7(false).
        /// </summary>
        private void btnEnterActCode_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Clearing the field right after Close makes the next t6A9 call build a new dialog
                // instead of touching a closed one.
                k62C.Close();
                k62C = null;
                b6Bl(MainWindow.Nags.NagUpgradeNow.ToString(), MainWindow.AppActions.BTN_EnterLicenseKey.ToString(), true, true, "", "", "", "", "");
                V6B7(false);
            }
            catch (Exception ee)
            {
                U62d.wV9("btnEnterActCode_Click() ", ee.Message);
            }
        }

        /// <summary>
        /// Same close-and-clear order as the other handlers; it passes BTN_UpgradeNow, then calls
        /// R6sm(null, null, false) before V6B7(false).
        /// </summary>
        private void btnNagUpgradeNow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                k62C.Close();
                k62C = null;
                b6Bl(MainWindow.Nags.NagUpgradeNow.ToString(), MainWindow.AppActions.BTN_UpgradeNow.ToString(), true, true, "", "", "", "", "");
                R6sm(null, null, false);
                V6B7(false);
            }
            catch (Exception ee)
            {
                U62d.wV9("btnNagUpgradeNow_Click() ", ee.Message);
            }
        }

        /// <summary>
        /// Attached only when t6A9 ran with upgradeStrip false. After closing it moves straight
        /// into the clean flow.
        /// </summary>
        private void btnNagFixNow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                k62C.Close();
                k62C = null;
                b6Bl(MainWindow.Nags.NagUpgradeNow.ToString(), MainWindow.AppActions.BTN_FixNowItems.ToString(), true, true, "", "", "", "", "");
                // D6Xz(this) runs here as well as after ShowDialog, because the dialog is closed
                // from inside this handler.
                D6Xz(this);
                // The action must be set to Clean before InitializeCleanControls and CleanAll run,
                // since those calls follow in this order.
                Y6Cz = MainWindow.SCAction.Clean;
                InitializeCleanControls();
                CleanAll();
            }
            catch (Exception ee)
            {
                U62d.wV9("btnNagFixNow_Click() ", ee.Message);
            }
        }

        /// <summary>
        /// The close control reacts to MouseDown rather than Click; it only closes, clears the
        /// field and passes BTN_Close to b6Bl.
        /// </summary>
        private void btnUpgradeNagClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                k62C.Close();
                k62C = null;
                b6Bl(MainWindow.Nags.NagUpgradeNow.ToString(), MainWindow.AppActions.BTN_Close.ToString(), true, true, "", "", "", "", "");
            }
            catch (Exception ee)
            {
                U62d.wV9("btnUpgradeNagClose_MouseDown() ", ee.Message);
            }
        }

        /// <summary>
        /// Applies per-language overrides to k62C, the dialog filled by t6A9. Values are absolute,
        /// not relative, so calling it twice gives the same result.
        /// </summary>
        void OtherLangChanges_UpgradeNow_25Per_Nag()
        {
            try
            {
                if (AqN5.rqZp() != null)
                {
                    // English, a null rqZp() or a null k62C leave the dialog exactly as t6A9 set
                    // it up.
                    if (AqN5.rqZp().YqNf().ToLower() != "en")
                    {
                        if (k62C != null)
                        {
                            // Every listed code replaces the money-back image with its own file,
                            // and most also set lblHeaderTextDesc.Margin to (75, 30, 0, 0). Codes
                            // with no case keep the default sixty_days.png.
                            switch (AqN5.rqZp().YqNf().ToLower())
                            {
                                case "ru":
                                    k62C.lblHeaderTextDesc.FontSize = 13;
                                    k62C.lblHeaderTextDesc.Margin = new Thickness(75, 30, 0, 0); ;
                                    k62C.lblYOURCURRENT.FontSize = 12;
                                    k62C.lblBasicVersion.FontSize = 11;
                                    k62C.lblUPGRADETO.FontSize = 13.5;
                                    k62C.lblFreeVersion.FontSize = 13.5;
                                    k62C.lblFeature1Desc1.FontSize = 11;
                                    k62C.lblFeature4Desc4.FontSize = 11;
                                    k62C.lblFeature3Desc3.FontSize = 11;
                                    k62C.NaglblNoQueAsk.FontSize = 14;
                                    // Each image path is relative, like the default, so all of
                                    // them resolve against the same base.
                                    k62C.NagimgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days_ru.png", UriKind.Relative));
                                    break;

                                case "fr":
                                    k62C.lblHeaderTextDesc.FontSize = 12;
                                    k62C.lblHeaderTextDesc.Margin = new Thickness(75, 30, 0, 0); ;
                                    k62C.NaglblFullRefund.FontSize = 10.5;
                                    k62C.lblYOURCURRENT.FontSize = 12;
                                    k62C.lblBasicVersion.FontSize = 12;
                                    k62C.lblUPGRADETO.FontSize = 13;
                                    k62C.lblFreeVersion.FontSize = 13;
                                    k62C.lblFeature1Desc1.FontSize = 11;
                                    k62C.lblFeature4Desc4.FontSize = 10.5;
                                    k62C.btnEnterActCode.FontSize = 12;
                                    k62C.NagimgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days_fr.png", UriKind.Relative));
                                    break;

                                case "it":
                                    k62C.lblHeaderTextDesc.FontSize = 12;
                                    k62C.lblHeaderTextDesc.Margin = new Thickness(75, 30, 0, 0); ;
                                    k62C.lblUPGRADETO.FontSize = 12.5;
                                    k62C.lblFreeVersion.FontSize = 12.5;
                                    k62C.lblFeature1Desc1.FontSize = 10.5;
                                    k62C.lblFeature3Desc3.FontSize = 10.5;
                                    k62C.btnEnterActCode.FontSize = 12;
                                    k62C.NagimgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days_it.png", UriKind.Relative));
                                    break;

                                case "es":
                                    k62C.lblHeaderTextDesc.FontSize = 12;
                                    k62C.lblHeaderTextDesc.Margin = new Thickness(75, 30, 0, 0); ;
                                    k62C.NaglblNoQueAsk.FontSize = 14;
                                    k62C.NaglblFullRefund.FontSize = 10.5;
                                    k62C.lblFeature1Desc1.FontSize = 11;
                                    k62C.btnEnterActCode.FontSize = 12;
                                    k62C.lblUPGRADETO.FontSize = 12;
                                    k62C.lblFreeVersion.FontSize = 12;
                                    k62C.NagimgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days_es.png", UriKind.Relative));
                                    break;

                                case "nl":
                                    k62C.lblHeaderTextDesc.FontSize = 12;
                                    k62C.lblHeaderTextDesc.Margin = new Thickness(75, 30, 0, 0); ;
                                    k62C.NaglblFullRefund.FontSize = 11;
                                    k62C.lblFeature1Desc1.FontSize = 11;
                                    k62C.NagimgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days_nl.png", UriKind.Relative));
                                    break;

                                case "no":
                                    k62C.lblYOURCURRENT.FontSize = 11;
                                    k62C.lblBasicVersion.FontSize = 11;
                                    k62C.NagimgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days_no.png", UriKind.Relative));
                                    break;

                                case "sv":
                                    k62C.lblHeaderTextDesc.FontSize = 12;
                                    k62C.NagimgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days_sv.png", UriKind.Relative));
                                    break;

                                case "fi":
                                    k62C.lblHeaderTextDesc.FontSize = 13;
                                    k62C.lblHeaderTextDesc.Margin = new Thickness(75, 30, 0, 0); ;
                                    k62C.lblUPGRADETO.FontSize = 12.5;
                                    k62C.lblFreeVersion.FontSize = 12;
                                    k62C.lblFeature4Desc4.FontSize = 11;
                                    k62C.NagimgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days_fi.png", UriKind.Relative));
                                    break;

                                case "ptbr":
                                    k62C.lblHeaderTextDesc.FontSize = 13;
                                    k62C.lblHeaderTextDesc.Margin = new Thickness(75, 30, 0, 0); ;
                                    k62C.lblUPGRADETO.FontSize = 13;
                                    k62C.lblFreeVersion.FontSize = 13;
                                    k62C.lblFeature1Desc1.FontSize = 11;
                                    k62C.NaglblNoQueAsk.FontSize = 14;
                                    k62C.NagimgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days_ptbr.png", UriKind.Relative));
                                    break;

                                case "de":
                                    k62C.lblHeaderTextDesc.FontSize = 12;
                                    k62C.lblHeaderTextDesc.Margin = new Thickness(75, 30, 0, 0);
                                    k62C.NaglblFullRefund.FontSize = 10;
                                    k62C.lblUPGRADETO.FontSize = 13;
                                    k62C.lblFreeVersion.FontSize = 13;
                                    k62C.lblFeature1Desc1.FontSize = 10.5;
                                    k62C.lblFeature4Desc4.FontSize = 10.5;
                                    k62C.btnEnterActCode.FontSize = 12;
                                    k62C.NagimgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days_de.png", UriKind.Relative));
                                    break;

                                case "da":
                                    k62C.lblHeaderTextDesc.FontSize = 12;
                                    k62C.lblUPGRADETO.FontSize = 13;
                                    k62C.lblFreeVersion.FontSize = 13;
                                    k62C.lblFeature4Desc4.FontSize = 11.5;
                                    k62C.NagimgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days_da.png", UriKind.Relative));
                                    break;

                                case "ja":
                                    k62C.lblHeaderTextDesc.FontSize = 12;
                                    k62C.lblHeaderTextDesc.Margin = new Thickness(75, 30, 0, 0);
                                    k62C.btnEnterActCode.FontSize = 12;
                                    k62C.NagimgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days_ja.png", UriKind.Relative));
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                U62d.cV6("Exception | OtherLangChanges_UpgradeNow_25Per_Nag | " + ex.Message);
            }
        }

        /// <summary>
        /// Shows the dialog in its strip form (Fix Now hidden) only when pqVB.sqWW is true and
        /// G6Sz() returns a non-empty string. Otherwise it does nothing.
        /// </summary>
        public void showUpgradeNag()
        {
            try
            {
                // G6Sz() is called twice, once for the null check and once for the empty check.
                if (pqVB.sqWW == true && X62q.G6Sz() != null && X62q.G6Sz() != "")
                {
                    t6A9(true);
                }
            }
            catch (Exception ee)
            {
                U62d.cV6("Exception | showUpgradNag | " + ee.Message);
            }
        }

        //Recycle Bin Monitoring
        private void BgNotifierEvents_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread and records the starting values that later ticks compare
            // against. Without these baselines the first tick would have nothing to compare.
            try
            {
                // O6j7 holds the last seen item count, and Y6jC holds the last seen crash entry.
                O6j7 = GetRecycleBinItemCount();
                Y6jC = getCrashedProgramAlertDetails();
                
                // The drive list is stored so that checkIfAnyDriveIsAdded_DoWork has a previous
                // list to work from.
                previousDrives = DriveInfo.GetDrives();
            }
            catch (Exception ee)
            {
                U62d.cV6("Exception | BgNotifierEvents_DoWork() | " + ee.Message);
            }
        }

        /// <summary>
        /// Starts polling only after the baselines exist, so the first comparison never runs
        /// against unset values.
        /// </summary>
        private void BgNotifierEvents_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The interval is 9000 ms. Because the tick handler stops the timer and restarts
                // it after its checks, the next tick comes about 9 s after the previous checks
                // finish, not 9 s after the previous tick.
                EventsNotifierTimer.Interval = 9000;
                EventsNotifierTimer.Elapsed -= EventsNotifierTimer_Elapsed;
                EventsNotifierTimer.Elapsed += EventsNotifierTimer_Elapsed;
                EventsNotifierTimer.Start();
            }
            catch (Exception ee)
            {
                U62d.cV6("Exception | BgNotifierEvents_RunWorkerCompleted() | " + ee.Message);
            }
        }
        //Recycle Bin Monitoring End

        private void EventsNotifierTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Stopping first keeps ticks from overlapping while the checks below run on this
                // handler.
                EventsNotifierTimer.Stop();
                //Recycle bin monitoring
                RecycleBinContentChangedEvent();
                //crashed program monitoring
                CheckIfAnyProgramIsCrashed();

                // A new worker is created for the drive check on every tick and run without a
                // completion handler.
                BackgroundWorker bgGetDriveList = new BackgroundWorker();
                bgGetDriveList.DoWork -= checkIfAnyDriveIsAdded_DoWork;
                bgGetDriveList.DoWork += checkIfAnyDriveIsAdded_DoWork;
                bgGetDriveList.RunWorkerAsync();

                // The startup-check worker is shared across ticks. Its completion handler disposes
                // it and sets it to null, so a new one is made here on the next tick.
                if (bgCheckIfStartupIsAdded == null)
                {
                    bgCheckIfStartupIsAdded = new BackgroundWorker();
                }
                    
                // Detach-then-attach keeps one subscription each when the same worker is still
                // around from an earlier tick.
                bgCheckIfStartupIsAdded.DoWork -= Bg_checkIfStartupIsAdded_DoWork;
                bgCheckIfStartupIsAdded.DoWork += Bg_checkIfStartupIsAdded_DoWork;
                bgCheckIfStartupIsAdded.RunWorkerCompleted -= BgcheckIfStartupIsAdded_RunWorkerCompleted;
                bgCheckIfStartupIsAdded.RunWorkerCompleted += BgcheckIfStartupIsAdded_RunWorkerCompleted;

                // RunWorkerAsync throws if the worker is still busy. This guard skips the startup
                // check for this tick instead of failing.
                if (!bgCheckIfStartupIsAdded.IsBusy)
                {
                    bgCheckIfStartupIsAdded.RunWorkerAsync();
                }

                // Start is the last step in the try, so an exception from any check above leaves
                // the timer stopped and no further ticks occur.
                checkIfAnySoftwareIsInstalledOrUninstalled();
                EventsNotifierTimer.Start();
            }
            catch (Exception ee)
            {
                U62d.cV6("Exception | EventsNotifierTimer_Elapsed() | " + ee.Message);
            }
        }

        /// <summary>
        /// Removes both handlers, disposes the worker and clears the field, so the next tick builds
        /// a new one.
        /// </summary>
        private void BgcheckIfStartupIsAdded_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (bgCheckIfStartupIsAdded != null)
                {
                    bgCheckIfStartupIsAdded.DoWork -= Bg_checkIfStartupIsAdded_DoWork;
                    bgCheckIfStartupIsAdded.RunWorkerCompleted -= BgcheckIfStartupIsAdded_RunWorkerCompleted;
                    bgCheckIfStartupIsAdded.Dispose();
                    bgCheckIfStartupIsAdded = null;
                }
            }
            catch (Exception ef)
            {
                U62d.cV6("Exception | Bg_checkIfStartupIsAdded_DoWork() | " + ef.Message);
            }
        }

        /// <summary>
        /// Runs the startup check on the worker thread; exceptions are logged here, so the worker
        /// completes normally.
        /// </summary>
        private void Bg_checkIfStartupIsAdded_DoWork(object sender, DoWorkEventArgs e)
        {
           try
            {
                CheckIfAnyAppIsAddedToStartup();
            }
            catch (Exception ef)
            {
                U62d.cV6("Exception | Bg_checkIfStartupIsAdded_DoWork() | " + ef.Message);
            }
        }
        /// <summary>
        /// Returns the item count of Shell folder 10. If the folder lookup returns null or Items
        /// fails, the catch returns 1 rather than 0.
        /// </summary>
        public int GetRecycleBinItemCount()
        {
            int retVal = 0;
            try
            {
                // GetShell32NameSpaceFolder returns null on failure; calling Items() on that null
                // throws, and the catch below handles it.
                Shell32.Folder RecycleBin = GetShell32NameSpaceFolder(10);
                retVal = RecycleBin.Items().Count;
            }
            catch (System.Exception)
            {
                retVal = 1;
            }

            return retVal;
        }

        /// <summary>
        /// Gets a Shell folder through late-bound COM: it creates the object registered as
        /// "Shell.Application" and calls its NameSpace method by name with the given folder
        /// argument.
        /// </summary>
        public Shell32.Folder GetShell32NameSpaceFolder(object folder)
        {
            try
            {
                // Using the ProgID and InvokeMember means the call is resolved at run time rather
                // than against a compile-time interop type for the Shell application.
                var shellAppType = Type.GetTypeFromProgID("Shell.Application");
                var shell = Activator.CreateInstance(shellAppType);
                Shell32.Folder retVal = (Shell32.Folder)shellAppType.InvokeMember("NameSpace",
                    System.Reflection.BindingFlags.InvokeMethod, null, shell, new object[] { folder });
                return retVal;
            }
            catch (Exception ee)
            {
                U62d.cV6("Exception | GetShell32NameSpaceFolder() | " + ee.Message);
                // Callers get null on failure and must cope with it, as GetRecycleBinItemCount
                // does through its own catch.
                return null;
            }
        }

        /// <summary>
        /// Raises a tray alert only when the item count grew since the last reading. The baseline
        /// is updated either way, so after a drop from 5 to 0 a single new item alerts again.
        /// </summary>
        private void RecycleBinContentChangedEvent()
        {
            try
            {
                B6j2 = GetRecycleBinItemCount();

                // For example, with baseline 3 and a current count of 5 the alert text is "5 "
                // plus the IDS_GVQ_ITEMFOUND string. The text holds the total count, not the 2 new
                // items.
                if (B6j2 > O6j7)
                {
                    string message = B6j2 + " " + vqdk.IqdW.LoadString("IDS_GVQ_ITEMFOUND");
                    // A count of 1 switches to the IDS_CATEGORY_RCP_ITEM string; since this branch
                    // needs a count above the baseline, 1 is reached only from a baseline of 0.
                    if (B6j2 <= 1)
                    {
                        message = B6j2 + " " + vqdk.IqdW.LoadString("IDS_CATEGORY_RCP_ITEM");
                    }
                    showTrayNagAlert(MainWindow.eTrayNagEvents.RecycleBinAlert, message, true);
                    O6j7 = B6j2;
                }
                else
                {
                    O6j7 = B6j2;
                }
            }
            catch (Exception eloader)
            {
                U62d.cV6("Exception | RecycleBinContentChangedEvent() | " + eloader.Message);
            }
        }

        /// <summary>
        /// Finds the newest Error entry in the local Application log whose source is "Application
        /// Error" and whose event ID is 1000. It returns its parsed name and time. The returned
        /// object is never null; with no match or on failure it is the freshly created default.
        /// </summary>
        public MainWindow.CrashedProgramAlert getCrashedProgramAlertDetails()
        {
            System.Diagnostics.EventLog eventLog = null;
            MainWindow.CrashedProgramAlert appNameAndDate = new MainWindow.CrashedProgramAlert();

            try
            {
                eventLog = new System.Diagnostics.EventLog();

                // "." refers to the local machine.
                eventLog.Log = "Application";
                eventLog.MachineName = ".";


                // The query goes through every log entry to filter and sort; Take(1) then keeps
                // only the newest match.
                var eventEntryCollection = (from EventLogEntry log in eventLog.Entries
                                            where log.EntryType == EventLogEntryType.Error && log.Source.Equals("Application Error")
                                            && log.EventID == 1000
                                            orderby log.TimeGenerated descending
                                            select log).Take(1).ToList();
                // The loop runs at most once. Its own try/catch lets a parse failure be logged
                // without losing the outer result.
                foreach (EventLogEntry currentLogEvent in eventEntryCollection)
                {
                    try
                    {
                        string tempM = currentLogEvent.Message;
                        string tempM1 = tempM;
                        // The steps keep the first line, then the text from two characters past
                        // the first colon, then the text before the last comma. For example, "A:
                        // b, c, d\r\nmore" becomes "A: b, c, d", then "b, c, d", then "b, c".
                        int q = tempM.IndexOf("\r\n");
                        if (q > 0) { tempM1 = tempM.Substring(0, q); }
                        // A separator at index 0 or missing (-1) leaves the text unchanged. A
                        // colon as the last character makes Substring(q + 2) throw, and the inner
                        // catch handles it.
                        q = tempM1.IndexOf(":");
                        if (q > 0) { tempM1 = tempM1.Substring(q + 2); }
                        q = tempM1.LastIndexOf(",");
                        if (q > 0) { tempM1 = tempM1.Substring(0, q); }

                        // The entry time is stored alongside the name, so a crash of the same
                        // program at a new time still counts as a change.
                        DateTime d = currentLogEvent.TimeGenerated;

                        if (tempM1.ToLower().Contains("version"))
                        {
                            appNameAndDate.SetAppName(tempM1.Split(',')[0]);
                        }

                        appNameAndDate.SetAppName(tempM1);
                        appNameAndDate.SetTime(d);
                    }
                    catch (Exception ee)
                    {
                        U62d.cV6("Exception | getCrashedProgramAlertDetails() | " + "Inner: " + ee.Message);
                    }
                }
            }
            catch (Exception ee)
            {
                U62d.cV6("Exception | getCrashedProgramAlertDetails() | " + ee.Message);
            }

            // When an exception occurs, whatever was set on the object before that point is
            // returned.
            return appNameAndDate;
        }

        /// <summary>
        /// Compares the newest crash entry with the stored one and alerts when either the time or
        /// the name differs. The new entry then becomes the stored one, so each entry alerts only
        /// once.
        /// </summary>
        private void CheckIfAnyProgramIsCrashed()
        {
            try
            {
                P6jj = getCrashedProgramAlertDetails();
                if (Y6jC != null && P6jj != null)
                {
                    // DateTime.Compare returns 0 only for equal times. Any other result, or a
                    // changed name, counts as a new crash.
                    if (DateTime.Compare(Y6jC.GetTime(), P6jj.GetTime()) != 0 || (Y6jC.GetAppName() != P6jj.GetAppName()))
                    {
                        showTrayNagAlert(MainWindow.eTrayNagEvents.CrashProgramAlert, P6jj.GetAppName(), true);
                        Y6jC = P6jj;
                    }
                }
            }
            catch (Exception ee)
            {
                U62d.cV6("Exception | checkIfAnyProgramIsCrashed() | " + ee.Message);
            }
        }
    }
}
