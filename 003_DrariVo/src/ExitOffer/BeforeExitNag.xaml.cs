/*
 * Shows a window before the program closes, with an app name, a header, eight feature lines, a
 * premium line and an upgrade button, each filled from a string key through vqdk.IqdW.LoadString.
 * The constructor builds the XAML controls, then fills the texts, then shrinks the feature fonts
 * for some languages. Each of these methods catches and logs its own exceptions, so the window
 * still opens after a failure. The close icon passes W6XH a delegate that ends the whole process.
 * The upgrade button sets DialogResultOk to true and only closes this window, so a caller can read
 * DialogResultOk or Q6lS afterwards to tell the two apart.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics.Eventing.Reader;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ExitOffer
{
    /// <summary>
    /// Interaction logic for BeforeExitNag.xaml
    /// </summary>
    public partial class BeforeExitNag : System.Windows.Window
    {
        /// <summary>
        /// False until the upgrade button sets it to true, and nothing in this class resets it, so
        /// it stays false on every other way the window closes.
        /// </summary>
        public bool DialogResultOk
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the DialogResultOk flag unchanged and has no other effect.
        /// </summary>
        public bool Q6lS() { return DialogResultOk; }

        public BeforeExitNag()
        {
            // Must run first because it creates the named controls that the next two calls write
            // into.
            this.InitializeComponent();
            this.LoadIniStrings();
            // Runs after the texts are set because it changes only font sizes, never text.
            MultiLingMode();
        }

        /// <summary>
        /// Method to load Ini strings in UI
        /// </summary>
        private void LoadIniStrings()
        {
            // One try covers every assignment, so one failing lookup skips all later ones. For
            // example, if the header description key throws, the eight features, premium text,
            // button caption and app name keep their XAML values.
            try
            {
                this.NaglblNoQueAsk.Text = vqdk.IqdW.LoadString("IDS_Register_SatisfactionGurantee");
                this.NaglblFullRefund.Text = vqdk.IqdW.LoadString("IDS_Register_SixtyDaysMonoeyBack");
                this.txtBeforeExitHeader.Text = vqdk.IqdW.LoadString("IDS_DU_PURCHASE_NAG_BEFORE_CLOSING");
                this.txtBeforeExitHeaderDesc.Text = vqdk.IqdW.LoadString("IDS_EXIT_NAG_HEADER_DESC");
                this.txtFeature1.Text = vqdk.IqdW.LoadString("IDS_EXIT_NAG_FEATURE1");
                this.txtFeature2.Text = vqdk.IqdW.LoadString("IDS_EXIT_NAG_FEATURE2");
                // Feature slots 3 to 5 take keys from the startup nag set, in the order FEATURES1,
                // FEATURES7, FEATURES2.
                this.txtFeature3.Text = vqdk.IqdW.LoadString("IDS_NAG_STARTUP_FEATURES1");
                this.txtFeature4.Text = vqdk.IqdW.LoadString("IDS_NAG_STARTUP_FEATURES7");
                this.txtFeature5.Text = vqdk.IqdW.LoadString("IDS_NAG_STARTUP_FEATURES2");
                this.txtFeature6.Text = vqdk.IqdW.LoadString("IDS_EXIT_NAG_FEATURE6");
                this.txtFeature7.Text = vqdk.IqdW.LoadString("IDS_EXIT_NAG_FEATURE7");
                this.txtFeature8.Text = vqdk.IqdW.LoadString("IDS_EXIT_NAG_FEATURE8");
                this.txtPremiumFeature.Text = vqdk.IqdW.LoadString("IDS_EXIT_NAG_PREMIUM_FEATURES");
                this.btnNagUpgradeNow.Content = vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_UPGRADE_NOW");
                this.AppName.Text = vqdk.IqdW.LoadString("IDS_DU_APP_NAME");
            }
            catch (Exception ex)
            {
                // Logs only the message text, and the constructor then goes on to MultiLingMode.
                F6tU.h6tV.k6tA.wV9("BefreExitNag || LoadIniStrings: ", ex.Message);
            }
        }
        public  void MultiLingMode()
        {
            try
            {
                 // If rqZp returns null, no font is changed and the XAML sizes stay.
                 bool l = gqNH.AqN5.rqZp() != null;

                if (l)
                {

                    // The code is lowercased, so "RU" and "ru" match alike, and "en" skips the
                    // switch. A null code makes ToLower throw, and the catch below logs it.
                    bool l2 = gqNH.AqN5.rqZp().YqNf().ToLower() != "en";
                    if (l2)
                    {

                        string language = gqNH.AqN5.rqZp().YqNf().ToLower();
                        // Matching is exact, so "pt-br" goes to default rather than "ptbr". Only
                        // ru, fi, it and fr set all eight feature fonts to 12, and nl sets them to
                        // 13. Every other code, listed or not, leaves the sizes as they were.
                        switch (language)
                        {
                            case "en":
                                break;
                            case "ru":
                                {
                                    txtFeature1.FontSize=txtFeature2.FontSize= txtFeature3.FontSize= txtFeature4.FontSize= txtFeature5.FontSize= txtFeature6.FontSize= txtFeature7.FontSize= txtFeature8.FontSize = 12;
                                    break;
                                }
                            case "fi":
                                {
                                    txtFeature1.FontSize = txtFeature2.FontSize = txtFeature3.FontSize = txtFeature4.FontSize = txtFeature5.FontSize = txtFeature6.FontSize = txtFeature7.FontSize = txtFeature8.FontSize = 12;
                                    break;
                                }
                            case "sv":
                                {
                                    break;
                                }
                            case "es":
                                {
                                    break;
                                }
                            case "ptbr":
                                {
                                    break;
                                }
                            case "no":
                                {
                                    break;
                                }
                            case "ja":
                                {
                                    break;
                                }
                            case "it":
                                {
                                    txtFeature1.FontSize = txtFeature2.FontSize = txtFeature3.FontSize = txtFeature4.FontSize = txtFeature5.FontSize = txtFeature6.FontSize = txtFeature7.FontSize = txtFeature8.FontSize = 12;
                                    break;
                                }
                            case "de":
                                {
                                    break;
                                }
                            case "fr":
                                {
                                    txtFeature1.FontSize = txtFeature2.FontSize = txtFeature3.FontSize = txtFeature4.FontSize = txtFeature5.FontSize = txtFeature6.FontSize = txtFeature7.FontSize = txtFeature8.FontSize = 12;
                                    break;
                                }
                            case "nl":
                                {
                                    // Dutch gets 13, one point more than the other shrunk
                                    // languages.
                                    txtFeature1.FontSize = txtFeature2.FontSize = txtFeature3.FontSize = txtFeature4.FontSize = txtFeature5.FontSize = txtFeature6.FontSize = txtFeature7.FontSize = txtFeature8.FontSize = 13;
                                    break;
                                }
                            case "da":
                                {
                                    break;
                                }
                            default:
                                break;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                F6tU.h6tV.k6tA.wV9("MultilingualChnages() | Exception - ", ex.Message);
            }
        }


        /// <summary>
        /// Method to handle close icons click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseICon_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The delegate calls D6Xz on h6CL with h6CL as its argument, closes this window,
                // then exits the app. It calls Forms Application.Exit and then
                // Environment.Exit(0), which ends the process with code 0, so DialogResultOk is
                // never read on this path.
                i6kl.MainWindow.W6XH(
                   delegate
                   {
                       i6kl.MainWindow.h6CL.D6Xz(i6kl.MainWindow.h6CL);
                       Close();
                       { System.Windows.Forms.Application.Exit(); Environment.Exit(0); }
                   });
            }
            catch (Exception ex)
            {
                // Catches only exceptions that escape the W6XH call in this method.
                F6tU.h6tV.k6tA.wV9("BefreExitNag || CloseICon_MouseDown: ", ex.Message);
            }
        }

        /// <summary>
        /// Method to handle upgrade now button click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNagUpgradeNow_Click(object sender, RoutedEventArgs e)
        {

            try
            {
                // Set before W6XH is called, so the flag is true even if that call throws and the
                // window stays open.
                DialogResultOk = true;
                i6kl.MainWindow.W6XH(
                   delegate
                   {
                       // Closes only this window and does not exit the program.
                       Close();
                   });
            }
            catch (Exception ex)
            {
                F6tU.h6tV.k6tA.wV9("BefreExitNag || btnNagUpgradeNow_Click: ", ex.Message);
            }
        }
    }
}
