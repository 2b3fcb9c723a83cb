/*
 * Shows an upgrade prompt dialog and runs a recurring background monitor for the main window. hQGL
 * fills the shared dialog field cQ8A with localized text, wires its buttons and shows it modally,
 * and each button handler closes the dialog, clears cQ8A and records the action through kQG9
 * before doing its own follow-up work. pQGX loads a starting recycle bin item count into MQ3W on a
 * background worker, then starts timer bQ3f at a 9-second interval. Each tick stops the timer,
 * compares the current count with MQ3W to decide whether to raise a tray alert, starts further
 * checks on background workers and restarts the timer. nQGn calls hQGL(true) only when lQgS is set
 * and vQ4R.DQQZ() returns non-empty text.
 */
using LogHandler;
using QQim;
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.ComponentModel;
using System.Reflection;
using IWshRuntimeLibrary;
using System.Windows.Forms;
using Microsoft.Win32;
using Newtonsoft.Json;
using System.Windows.Controls;
using System.Management;
using System.IO.Compression;
using System.Net.Mail;
using FontAwesome.WPF;
using System.Net.NetworkInformation;
using MessageBox = LQqO.iQq1;
using System.Windows.Media.Imaging;
using GAImageCractor;
using MessageBoxResult = System.Windows.MessageBoxResult;
using MessageBoxButton = System.Windows.MessageBoxButton;
using Webs_Optimizer;
using WebsOpti_Base;
using ExtractFilesProj;

namespace aQ6A
{
    /// <summary>
    /// Interaction logic for BaseForm.xaml
    /// </summary>
    public partial class BQ6F : System.Windows.Window
    {
        /// <summary>
        /// Builds or reuses the dialog in cQ8A, refreshes all of its text, and shows it modally.
        /// The flag a picks the header text and whether the Fix Now button is shown and wired. When
        /// the dialog branch is not taken, a plain message box may be shown instead.
        /// </summary>
        public void hQGL(bool a)
        {
            try
            {
                // The full dialog appears only when both lEwA() and PEw8() return false. If lEwA()
                // is true and PEw8() is false, neither branch shows anything and the method
                // returns silently.
                if (!hQMj.gQMs.IEwF.lEwA() && !hQMj.gQMs.IEwF.PEw8())
                {
                    // cQ8A is reused while it is non-null. Every button handler below sets it to
                    // null after closing, so the next call after a button press builds a fresh
                    // dialog.
                    if (cQ8A == null)
                    {
                        cQ8A = new gQiD();
                    }

                    cQ8A.lblHeaderTextDesc.Text = HQb2.uQbp.LoadString("Nag_Header");
                    cQ8A.lblEnterActCode.Text = HQb2.uQbp.LoadString("Nag_EnterActCode");
                    cQ8A.lblProductCompare.Text = HQb2.uQbp.LoadString("WOFreeVsWOPlus");
                    cQ8A.lblFeatures.Text = HQb2.uQbp.LoadString("Features");
                    cQ8A.lblYOURCURRENT.Text = HQb2.uQbp.LoadString("YOURCURRENT");
                    cQ8A.lblBasicVersion.Text = HQb2.uQbp.LoadString("BASIC_VERSION");
                    cQ8A.lblUPGRADETO.Text = HQb2.uQbp.LoadString("UPGRADETO");
                    cQ8A.lblFreeVersion.Text = HQb2.uQbp.LoadString("FREE_VERSION");
                    cQ8A.lblFeature1.Text = HQb2.uQbp.LoadString("Feature1");
                    cQ8A.lblFeature1Desc1.Text = HQb2.uQbp.LoadString("Feature1Desc1");
                    cQ8A.lblFeature2.Text = HQb2.uQbp.LoadString("Feature2");
                    cQ8A.lblFeature2Desc2.Text = HQb2.uQbp.LoadString("Feature2Desc2");
                    cQ8A.lblFeature3.Text = HQb2.uQbp.LoadString("Feature3");
                    cQ8A.lblFeature3Desc3.Text = HQb2.uQbp.LoadString("Feature3Desc3");
                    cQ8A.lblFeature4.Text = HQb2.uQbp.LoadString("Feature4");
                    cQ8A.lblFeature4Desc4.Text = HQb2.uQbp.LoadString("Feature4Desc4");
                    cQ8A.lblFeature5.Text = HQb2.uQbp.LoadString("Feature5");
                    cQ8A.lblFeature5Desc5.Text = HQb2.uQbp.LoadString("Feature5Desc5");
                    cQ8A.lblFeature7.Text = HQb2.uQbp.LoadString("Feature7");
                    cQ8A.lblFeature7Desc7.Text = HQb2.uQbp.LoadString("Feature7Desc7");
                    cQ8A.lblFeature8.Text = HQb2.uQbp.LoadString("Feature8");
                    cQ8A.lblFeature8Desc8.Text = HQb2.uQbp.LoadString("Feature8Desc8");

                    cQ8A.btnNagFixNow.Content = HQb2.uQbp.LoadString("BTN_FixNowItems");
                    cQ8A.btnNagUpgradeNow.Content = HQb2.uQbp.LoadString("BTN_UpgradeNow");
                    cQ8A.lblNagRecommended.Text = HQb2.uQbp.LoadString("Nag_Recommended");

                    cQ8A.NagimgMoneyBack.Source = new BitmapImage(new Uri("Images/100MoneyBack.png", UriKind.Relative));
                    cQ8A.NaglblNoQueAsk.Text = HQb2.uQbp.LoadString("NoQandAsked");
                    cQ8A.NaglblFullRefund.Text = HQb2.uQbp.LoadString("FullRefund");

                    // Each handler is removed before it is added so that a reused dialog keeps
                    // exactly one subscription per button. Without the removal, every call on the
                    // same instance would attach another copy and one click would run the handler
                    // several times. Removal works because delegates for the same method on the
                    // same instance compare equal.
                    cQ8A.btnEnterActCode.Click -= new System.Windows.RoutedEventHandler(this.btnEnterActCode_Click);
                    cQ8A.btnEnterActCode.Click += new System.Windows.RoutedEventHandler(this.btnEnterActCode_Click);

                    cQ8A.btnNagUpgradeNow.Click -= new System.Windows.RoutedEventHandler(this.btnUpgradeNow_Click);
                    cQ8A.btnNagUpgradeNow.Click += new System.Windows.RoutedEventHandler(this.btnUpgradeNow_Click);

                    cQ8A.btnUpgradeNagClose.MouseDown -= new System.Windows.Input.MouseButtonEventHandler(this.ClosebtnUpgradeNagClose_MouseDown);
                    cQ8A.btnUpgradeNagClose.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.ClosebtnUpgradeNagClose_MouseDown);

                    // With a false, the first header text is used and Fix Now is shown and wired.
                    // With a true, the second header text is used and Fix Now is collapsed, so it
                    // cannot be clicked.
                    if (!a)
                    {
                        cQ8A.lblHeaderText.Text = HQb2.uQbp.LoadString("Nag_HeaderText1");

                        cQ8A.btnNagFixNow.Visibility = Visibility.Visible;

                        cQ8A.btnNagFixNow.Click -= new System.Windows.RoutedEventHandler(this.btnFixNow_Click);
                        cQ8A.btnNagFixNow.Click += new System.Windows.RoutedEventHandler(this.btnFixNow_Click);
                    }
                    else
                    {
                        cQ8A.lblHeaderText.Text = HQb2.uQbp.LoadString("Nag_HeaderText2");

                        cQ8A.btnNagFixNow.Visibility = Visibility.Collapsed;
                    }

                    // This must run after the texts and the default image are assigned, because
                    // the per-language branches overwrite some of those font sizes, margins and
                    // the NagimgMoneyBack image.
                    SetNagFontSizes();

                    // Records the Show action before the dialog opens. The button handlers later
                    // record their own AppActions value under the same NagUpgradeNow name.
                    kQG9(BQ6F.Nags.NagUpgradeNow.ToString(), BQ6F.AppActions.Show.ToString(), true, true, "", "", "", "", hECL.BECh.EECs(-1069958030 ^ -1069943238));
                    cQ8A.Owner = this;
                    // ShowDialog blocks until the dialog closes, and button handlers run inside
                    // that wait. QQ6z(this) runs before the modal call and kQ1V(this) after it, so
                    // kQ1V runs only after any handler, including its YQAR call, has finished.
                    QQ6z(this);
                    cQ8A.Activate();
                    cQ8A.ShowDialog();
                    kQ1V(this);
                }
                else
                {
                    if (hQMj.gQMs.IEwF.PEw8())
                    {
                        // The message starts as the Nag_Header text. It is replaced with
                        // Nag_HeaderText2 when the lower-cased KQUz() value equals the string
                        // compared here.
                        string strMsg = HQb2.uQbp.LoadString("Nag_Header").ToString();

                        if (cQUb.MQUf.yQf7().KQUz().ToLower() == hECL.BECh.EECs(unchecked(1811502687 + 1623777932) ^ -859600353))
                        {
                            strMsg = HQb2.uQbp.LoadString("Nag_HeaderText2");
                        }


                        MessageBoxResult result = MessageBox.VQqX(this, strMsg, FQB5.PQBl.xQBw, MessageBoxButton.OKCancel, MessageBox.MessageBoxImage.Asterisk, true);

                        // Only OK continues on to YQAR(false). Cancel, or closing the box, does
                        // nothing further.
                        if (result == MessageBoxResult.OK)
                        {
                            YQAR(false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged through NQ4T.HcS and swallowed, so callers never see an
                // exception from this method.
                NQ4T.HcS(hECL.BECh.EECs(~1635110988 ^ -1635182859), ex.Message);
            }
        }
        /// <summary>
        /// Closes and drops the dialog, records the license-key action, then calls YQAR(false).
        /// Because this runs inside hQGL's ShowDialog, hQGL's cleanup call runs after YQAR returns.
        /// </summary>
        private void btnEnterActCode_Click(object a, RoutedEventArgs c)
        {
            try
            {
                cQ8A.Close();
                cQ8A = null;
                kQG9(BQ6F.Nags.NagUpgradeNow.ToString(), BQ6F.AppActions.BTN_EnterLicenseKey.ToString(), true, true, "", "", "", "", "");
                YQAR(false);
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(unchecked(1509023872 - 394720724) ^ 1114231772), ex.Message);
            }
        }
        /// <summary>
        /// Same close-and-record steps as the license-key handler. It also calls tQ1C(null, null)
        /// before YQAR(false), passing null for both event arguments.
        /// </summary>
        private void btnUpgradeNow_Click(object a, RoutedEventArgs c)
        {
            try
            {
                cQ8A.Close();
                cQ8A = null;
                kQG9(BQ6F.Nags.NagUpgradeNow.ToString(), BQ6F.AppActions.BTN_UpgradeNow.ToString(), true, true, "", "", "", "", "");
                tQ1C(null, null);
                YQAR(false);
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-895421876 >> 5 ^ -27902410), ex.Message);
            }
        }

        /// <summary>
        /// Closes the dialog and records the action. It calls kQ1V(this), sets nQ3D to Clean, and
        /// only then runs uQ6j and eQ6R, so both of those see the Clean value.
        /// </summary>
        private void btnFixNow_Click(object a, RoutedEventArgs c)
        {
            try
            {
                cQ8A.Close();
                cQ8A = null;
                kQG9(BQ6F.Nags.NagUpgradeNow.ToString(), BQ6F.AppActions.BTN_FixNowItems.ToString(), true, true, "", "", "", "", "");
                kQ1V(this);
                nQ3D = BQ6F.SCAction.Clean;
                uQ6j();
                eQ6R();
            }
            catch (Exception e)
            {
                NQ4T.HcS(hECL.BECh.EECs(unchecked(1922003088 + -769976085) ^ 1151971489), e.Message);
            }
        }

        /// <summary>
        /// Handles a mouse press on the close element rather than a button Click. It only closes
        /// and drops the dialog and records BTN_Close; no other action follows.
        /// </summary>
        private void ClosebtnUpgradeNagClose_MouseDown(object a, System.Windows.Input.MouseButtonEventArgs c)
        {
            try
            {
                cQ8A.Close();
                cQ8A = null;
                kQG9(BQ6F.Nags.NagUpgradeNow.ToString(), BQ6F.AppActions.BTN_Close.ToString(), true, true, "", "", "", "", "");
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(919184007 ^ -140047460 ^ -1049783533), ex.Message);
            }
        }

        /// <summary>
        /// Adjusts font sizes, margins and the money-back image for a few UI languages. It reads
        /// the lower-cased KQUz() code and does nothing when yQf7() is null, when the code equals
        /// the value excluded at the first comparison, or when cQ8A is null. Each else-if branch
        /// matches one code. A code matching no branch keeps the defaults set in hQGL.
        /// </summary>
        private void SetNagFontSizes()
        {
            try
            {
                if (cQUb.MQUf.yQf7() != null)
                {
                    if (cQUb.MQUf.yQf7().KQUz().ToLower() != hECL.BECh.EECs(~1635110988 ^ -1635017401))
                    {

                        if (cQ8A != null)
                        {
                            string language = cQUb.MQUf.yQf7().KQUz().ToLower();

                            // Example for this branch: the header description drops to 12, the
                            // upgrade and free-version labels to 13, and the fourth feature
                            // description to 11.5. The image is then replaced with another
                            // relative resource path.
                            if (language == hECL.BECh.EECs(-1051235386 ^ -1051430876))
                            {
                                cQ8A.lblHeaderTextDesc.FontSize = 12;
                                cQ8A.lblUPGRADETO.FontSize = 13;
                                cQ8A.lblFreeVersion.FontSize = 13;
                                cQ8A.lblFeature4Desc4.FontSize = 11.5;
                                cQ8A.NagimgMoneyBack.Source = new BitmapImage(new Uri(hECL.BECh.EECs(unchecked(-(1064581710)) ^ -1064763400), UriKind.Relative));
                            }
                            else if (language == hECL.BECh.EECs(-303919300 >> 1 ^ -151888812))
                            {
                                cQ8A.lblHeaderTextDesc.FontSize = 12;
                                // Thickness takes left, top, right and bottom in that order. This
                                // sets a left margin of 75 and a top margin of 30, leaving right
                                // and bottom at 0.
                                cQ8A.lblHeaderTextDesc.Margin = new Thickness(75, 30, 0, 0);
                                cQ8A.btnEnterActCode.FontSize = 12;
                                cQ8A.NagimgMoneyBack.Source = new BitmapImage(new Uri(hECL.BECh.EECs(-1484225169 ^ -1484013589), UriKind.Relative));
                            }
                            else if (language == hECL.BECh.EECs(2147257168 ^ 2147455162))
                            {
                                cQ8A.lblHeaderTextDesc.FontSize = 12;
                                cQ8A.lblHeaderTextDesc.Margin = new Thickness(75, 30, 0, 0);
                                cQ8A.NaglblFullRefund.FontSize = 10;
                                cQ8A.lblUPGRADETO.FontSize = 13;
                                cQ8A.lblFreeVersion.FontSize = 13;
                                cQ8A.lblFeature1Desc1.FontSize = 10.5;
                                cQ8A.lblFeature4Desc4.FontSize = 10.5;
                                cQ8A.btnEnterActCode.FontSize = 12;
                                cQ8A.NagimgMoneyBack.Source = new BitmapImage(new Uri(hECL.BECh.EECs(unchecked(-(1864417120)) ^ -1864599010), UriKind.Relative));
                            }
                            else if (language == hECL.BECh.EECs(-1690912978 ^ -1690981596))
                            {
                                cQ8A.lblHeaderTextDesc.FontSize = 13;
                                cQ8A.lblHeaderTextDesc.Margin = new Thickness(75, 30, 0, 0);
                                cQ8A.lblUPGRADETO.FontSize = 12.5;
                                cQ8A.lblFreeVersion.FontSize = 12;
                                cQ8A.lblFeature4Desc4.FontSize = 11;
                                cQ8A.NagimgMoneyBack.Source = new BitmapImage(new Uri(hECL.BECh.EECs(-895421876 >> 5 ^ -27902614), UriKind.Relative));
                            }
                            else if (language == hECL.BECh.EECs(-918912688 ^ -918966304))
                            {
                                cQ8A.lblHeaderTextDesc.FontSize = 12;
                                cQ8A.NagimgMoneyBack.Source = new BitmapImage(new Uri(hECL.BECh.EECs(976093984 ^ 976042002), UriKind.Relative));
                            }
                            else if (language == hECL.BECh.EECs(880383394 ^ 880447064))
                            {
                                cQ8A.lblYOURCURRENT.FontSize = 11;
                                cQ8A.lblBasicVersion.FontSize = 11;
                                cQ8A.NagimgMoneyBack.Source = new BitmapImage(new Uri(hECL.BECh.EECs(-2101895058 ^ -2102093054), UriKind.Relative));
                            }
                            else if (language == hECL.BECh.EECs(unchecked(1316975520 - -2081260509) ^ -896646679))
                            {
                                cQ8A.lblHeaderTextDesc.FontSize = 13;
                                cQ8A.lblHeaderTextDesc.Margin = new Thickness(75, 30, 0, 0);
                                cQ8A.lblUPGRADETO.FontSize = 13;
                                cQ8A.lblFreeVersion.FontSize = 13;
                                cQ8A.lblFeature1Desc1.FontSize = 11;
                                cQ8A.NaglblNoQueAsk.FontSize = 14;
                                cQ8A.NagimgMoneyBack.Source = new BitmapImage(new Uri(hECL.BECh.EECs(1216175568 ^ 1216243318), UriKind.Relative));
                            }
                            else if (language == hECL.BECh.EECs(~-280075899 ^ 280135048))
                            {
                                cQ8A.lblHeaderTextDesc.FontSize = 12;
                                cQ8A.lblHeaderTextDesc.Margin = new Thickness(75, 30, 0, 0);
                                cQ8A.lblUPGRADETO.FontSize = 12.5;
                                cQ8A.lblFreeVersion.FontSize = 12.5;
                                cQ8A.lblFeature1Desc1.FontSize = 10.5;
                                cQ8A.lblFeature3Desc3.FontSize = 10.5;
                                cQ8A.btnEnterActCode.FontSize = 12;
                                cQ8A.NagimgMoneyBack.Source = new BitmapImage(new Uri(hECL.BECh.EECs(2142345303 ^ 2142413747), UriKind.Relative));
                            }
                            else if (language == hECL.BECh.EECs(~-1963404881 ^ 1963209298))
                            {
                                cQ8A.lblHeaderTextDesc.FontSize = 12;
                                cQ8A.lblHeaderTextDesc.Margin = new Thickness(75, 30, 0, 0);
                                cQ8A.NaglblNoQueAsk.FontSize = 14;
                                cQ8A.NaglblFullRefund.FontSize = 10.5;
                                cQ8A.lblFeature1Desc1.FontSize = 11;
                                cQ8A.btnEnterActCode.FontSize = 12;
                                cQ8A.lblUPGRADETO.FontSize = 12;
                                cQ8A.lblFreeVersion.FontSize = 12;
                                cQ8A.NagimgMoneyBack.Source = new BitmapImage(new Uri(hECL.BECh.EECs(unchecked(1297646057 + -259955095) ^ 1037751372), UriKind.Relative));
                            }
                            else if (language == hECL.BECh.EECs(978155497 << 5 ^ 1236151810))
                            {
                                cQ8A.lblHeaderTextDesc.FontSize = 12;
                                cQ8A.lblHeaderTextDesc.Margin = new Thickness(75, 30, 0, 0);
                                cQ8A.NaglblFullRefund.FontSize = 11;
                                cQ8A.lblFeature1Desc1.FontSize = 11;
                                cQ8A.NagimgMoneyBack.Source = new BitmapImage(new Uri(hECL.BECh.EECs(-1572253437 ^ -1572180645), UriKind.Relative));
                            }
                            else if (language == hECL.BECh.EECs(880383394 ^ 880447088))
                            {
                                cQ8A.lblHeaderTextDesc.FontSize = 13;
                                cQ8A.lblHeaderTextDesc.Margin = new Thickness(75, 30, 0, 0);
                                cQ8A.lblYOURCURRENT.FontSize = 12;
                                cQ8A.lblBasicVersion.FontSize = 11;
                                cQ8A.lblUPGRADETO.FontSize = 13.5;
                                cQ8A.lblFreeVersion.FontSize = 13.5;
                                cQ8A.lblFeature1Desc1.FontSize = 11;
                                cQ8A.lblFeature4Desc4.FontSize = 11;
                                cQ8A.lblFeature3Desc3.FontSize = 11;
                                cQ8A.NaglblNoQueAsk.FontSize = 14;
                                cQ8A.NagimgMoneyBack.Source = new BitmapImage(new Uri(hECL.BECh.EECs(-1618007840 ^ -1149081445 ^ 604929257), UriKind.Relative));
                            }
                            else if (language == hECL.BECh.EECs(-194339393 ^ -194410907))
                            {
                                cQ8A.lblHeaderTextDesc.FontSize = 12;
                                cQ8A.lblHeaderTextDesc.Margin = new Thickness(75, 30, 0, 0);
                                cQ8A.NaglblFullRefund.FontSize = 10.5;
                                cQ8A.lblYOURCURRENT.FontSize = 12;
                                cQ8A.lblBasicVersion.FontSize = 12;
                                cQ8A.lblUPGRADETO.FontSize = 13;
                                cQ8A.lblFreeVersion.FontSize = 13;
                                cQ8A.lblFeature1Desc1.FontSize = 11;
                                cQ8A.lblFeature4Desc4.FontSize = 10.5;
                                cQ8A.btnEnterActCode.FontSize = 12;
                                cQ8A.NagimgMoneyBack.Source = new BitmapImage(new Uri(hECL.BECh.EECs(-1069958030 ^ -1069907778), UriKind.Relative));
                            }
                        }

                    }

                }
            }
            catch (Exception EX)
            {
                // Unlike hQGL, errors here go through NQ4T.ucg with one concatenated message, and
                // the dialog keeps whatever sizes were applied before the failure.
                NQ4T.ucg(hECL.BECh.EECs(unchecked(586025064 + 1263120576) ^ 1848935470) + EX.Message);
            }
        }

        /// <summary>
        /// Shows the dialog in its second-header form, without Fix Now, when lQgS is set and DQQZ()
        /// has text. Null or empty text, or lQgS being false, leaves the method with no effect.
        /// </summary>
        public void nQGn()
        {
            try
            {
                if (hQMj.gQMs.lQgS)
                {
                    if (vQ4R.DQQZ() != null && vQ4R.DQQZ() != "")
                    {
                        hQGL(true);
                        return;
                    }
                }
            }
            catch (Exception EX)
            {
                NQ4T.ucg(hECL.BECh.EECs(unchecked(-(1858141968)) ^ -1858323070) + EX.Message);
            }
        }

        public void pQGX()
        {
            try
            {
                // DoWork runs on a thread-pool thread. When pQGX is called from the UI thread,
                // RunWorkerCompleted is raised back on that thread through its synchronization
                // context.
                BackgroundWorker backgroundWorker = new BackgroundWorker();
                backgroundWorker.DoWork += new DoWorkEventHandler(this.LoadInitialInfo_DoWork);
                backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.LoadInitialInfo_RunWorkerCompleted);
                backgroundWorker.RunWorkerAsync();
            }
            catch (Exception EX)
            {
                NQ4T.ucg(hECL.BECh.EECs(1315733187 << 2 ^ 968017570) + EX.Message);
            }

        }
        /// <summary>
        /// Captures the starting state on the worker thread: the baseline recycle bin count in
        /// MQ3W, EQ3g, and the drive list in cQ3T. Exceptions are caught here, so the completion
        /// handler still runs and starts the timer even if loading failed.
        /// </summary>
        private void LoadInitialInfo_DoWork(object a, DoWorkEventArgs c)
        {
            try
            {
                // MQ3W is the baseline that CheckRecycleBinItems compares against. Because AQGK
                // returns 1 on failure, the baseline can be 1 even when the folder is empty.
                MQ3W = AQGK();
                EQ3g = WQGe();
                cQ3T = DriveInfo.GetDrives();
            }
            catch (Exception EX)
            {
                NQ4T.ucg(hECL.BECh.EECs(unchecked(-815676369 - 1069636734) ^ -1885120077) + EX.Message);
            }

        }

        private void LoadInitialInfo_RunWorkerCompleted(object a, RunWorkerCompletedEventArgs c)
        {
            try
            {
                // Sets a tick interval of 9000 ms, which is 9 seconds. The remove-then-add step
                // keeps a single Elapsed subscription if this completion handler ever runs more
                // than once.
                bQ3f.Interval = 9000;
                bQ3f.Elapsed -= new System.Timers.ElapsedEventHandler(this.MonitorTimer_Elapsed);
                bQ3f.Elapsed += new System.Timers.ElapsedEventHandler(this.MonitorTimer_Elapsed);
                bQ3f.Enabled = true;
                bQ3f.Start();
            }
            catch (Exception EX)
            {
                NQ4T.ucg(hECL.BECh.EECs(-984449870 ^ -984530204) + EX.Message);
            }

        }

        private void MonitorTimer_Elapsed(object a, System.Timers.ElapsedEventArgs c)
        {
            try
            {
                // Stopping first keeps ticks from overlapping while the checks below run. If
                // anything throws before the restart at the end, the catch logs it and the timer
                // stays stopped, ending monitoring.
                bQ3f.Stop();
                CheckRecycleBinItems();
                GQGD();
                // A new worker is created on each tick to run SQGq. It has no completion handler,
                // so nothing tracks or disposes it, and several may run at once if SQGq takes
                // longer than a tick.
                System.ComponentModel.BackgroundWorker backgroundWorker = new System.ComponentModel.BackgroundWorker();
                backgroundWorker.DoWork -= new System.ComponentModel.DoWorkEventHandler(this.SQGq);
                backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.SQGq);
                backgroundWorker.RunWorkerAsync();
                // WQ3z is reused across ticks until its completion handler disposes it and sets it
                // to null. The IsBusy check skips starting it while a previous run is still going,
                // since calling RunWorkerAsync on a busy worker throws InvalidOperationException.
                if (WQ3z == null)
                {
                    WQ3z = new BackgroundWorker();
                }
                this.WQ3z.DoWork -= new System.ComponentModel.DoWorkEventHandler(this.MonitorWorker_DoWork);
                this.WQ3z.DoWork += new System.ComponentModel.DoWorkEventHandler(this.MonitorWorker_DoWork);
                this.WQ3z.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(this.MonitorWorker_RunWorkerCompleted);
                this.WQ3z.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.MonitorWorker_RunWorkerCompleted);
                if (!this.WQ3z.IsBusy)
                {
                    this.WQ3z.RunWorkerAsync();
                }
                // UQGm runs on this timer thread right after both workers are started. It does not
                // wait for either worker to finish.
                UQGm();
                bQ3f.Start();
            }
            catch (Exception EX)
            {
                NQ4T.ucg(hECL.BECh.EECs(-799053754 ^ -799254908) + EX.Message);
            }

        }
        /// <summary>
        /// Unsubscribes, disposes and clears WQ3z, so the next tick creates a new worker and wires
        /// it again.
        /// </summary>
        private void MonitorWorker_RunWorkerCompleted(object a, RunWorkerCompletedEventArgs c)
        {
            try
            {
                if (WQ3z != null)
                {
                    WQ3z.DoWork -= new DoWorkEventHandler(this.MonitorWorker_DoWork);
                    WQ3z.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.MonitorWorker_RunWorkerCompleted);
                    WQ3z.Dispose();
                    WQ3z = null;
                }
            }
            catch (Exception EX)
            {

                NQ4T.ucg(hECL.BECh.EECs(-746689843 ^ -746760749) + EX.Message);
            }
        }
        /// <summary>
        /// Runs QQGs on the worker thread. Its exceptions are caught here, so RunWorkerCompleted
        /// still runs and the worker is always released.
        /// </summary>
        private void MonitorWorker_DoWork(object a, DoWorkEventArgs c)
        {
            try
            {
                QQGs();
            }
            catch (Exception EX)
            {
                NQ4T.ucg(hECL.BECh.EECs(-1672092188 ^ 1746207213 ^ -196879593) + EX.Message);
            }

        }

        /// <summary>
        /// Returns the item count of the folder that lQGi(10) returns. If lQGi fails it returns
        /// null, the Items() call then throws, and the catch returns 1. So an empty folder gives 0
        /// but a failure gives 1.
        /// </summary>
        public int AQGK()
        {
            int num = 0;
            Shell32.Folder folder;
            try
            {
                folder = lQGi(10);
                num = folder.Items().Count;
            }
            catch (Exception ex)
            {
                num = 1;
            }
            int result = num;
            return result;
        }

        /// <summary>
        /// Creates a COM object from a ProgID string through late binding. It then invokes a
        /// method, named by a second string, with a as its only argument and casts the result to
        /// Shell32.Folder. Any failure is logged and the method returns null rather than throwing.
        /// </summary>
        public Shell32.Folder lQGi(object a)
        {
            Shell32.Folder result;
            try
            {
                Type typeFromProgID = Type.GetTypeFromProgID(hECL.BECh.EECs(1349317165 ^ 1349278319));
                object obj = Activator.CreateInstance(typeFromProgID);
                result = (Shell32.Folder)typeFromProgID.InvokeMember(hECL.BECh.EECs(unchecked(-815676369 - 1069636734) ^ -1885286439), System.Reflection.BindingFlags.InvokeMethod, null, obj, new object[]
                {
                    a
                });
            }
            catch (Exception ex)
            {
                NQ4T.ucg(hECL.BECh.EECs(unchecked(-(1949725519)) ^ -1949650125) + ex.Message);
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Raises a tray alert only when the current count in hQ3S is higher than the baseline
        /// MQ3W. The baseline is updated to the current count either way. Example: baseline 3, now
        /// 5, gives an alert and the baseline becomes 5. A later count of 2 raises nothing and
        /// resets the baseline to 2, so a rise to 4 alerts again.
        /// </summary>
        private void CheckRecycleBinItems()
        {
            try
            {
                hQ3S = AQGK();
                if (hQ3S > MQ3W)
                {
                    string strNag;
                    // The message is the count followed by a separator string and a localized
                    // text.
                    strNag = hQ3S.ToString() + hECL.BECh.EECs(unchecked(-76904745 - -358314260) ^ 281406485) + HQb2.uQbp.LoadString(hECL.BECh.EECs(-509315241 ^ -509216715));

                    // A count of 1 or less uses a different separator and resource key. Since an
                    // alert needs hQ3S above MQ3W, this case arises only when the count rises from
                    // 0 to 1. That includes AQGK failing and returning 1 while the baseline is 0.
                    if (hQ3S <= 1)
                    {
                        strNag = hQ3S.ToString() + hECL.BECh.EECs(unchecked(-(1864417120)) ^ -1864410274) + HQb2.uQbp.LoadString(hECL.BECh.EECs(421240864 ^ 421044218));
                    }

                    dQAI(BQ6F.eTrayNagEvents.RecycleBinAlert, strNag, true);
                    MQ3W = hQ3S;
                }
                else
                {
                    MQ3W = hQ3S;
                }
            }
            catch (Exception ex)
            {
                NQ4T.ucg(hECL.BECh.EECs(-799053754 ^ -799266738) + ex.Message);
            }
        }
    }
}
