/*
 * Builds a window that fills its text from language-file strings, then changes font sizes and
 * margins for some locales, then hides the register panel when i6kl.MainWindow.D6XU() returns
 * true. The close icon runs its closing steps through i6kl.MainWindow.W6XH. Failures while loading
 * strings or applying locale layout are logged through U62d.wV9 instead of being thrown, so the
 * window still opens.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Threading;

namespace DriverDetailsPage
{
    public partial class I6lp : System.Windows.Window
    {
        /// <summary>
        /// The named controls are created by InitializeComponent, so it must run before the string
        /// and layout steps, which write to those controls.
        /// </summary>
        public I6lp()
        {
            InitializeComponent();
            LoadIniStrings();
            MultilingualChnages();
            // When D6XU returns false, the register panel keeps the visibility set in the XAML.
            bool blnIsReg = i6kl.MainWindow.D6XU();
            if (blnIsReg == true)
                stkPnlRegisterNow.Visibility = Visibility.Collapsed;
          
        }
        /// <summary>
        /// Load all the strings to the controls on the Driver Details page using the language file.
        /// </summary>
        private void LoadIniStrings()
        {
            // If any LoadString call throws, the assignments after it are skipped and the ones
            // before it stay applied; the error is only logged.
            try
            {
                txtTitle.Text = vqdk.IqdW.LoadString("IDS_DU_APP_NAME");            
                txtVersion.Text = vqdk.IqdW.LoadString("IDS_VERSION");
                txtDate.Text = vqdk.IqdW.LoadString("IDS_DRIVER_DETAILS_DATE");
                txtTitle.Text = vqdk.IqdW.LoadString("IDS_DU_APP_NAME");
                txtAvailable.Text = vqdk.IqdW.LoadString("IDS_DRIVER_DETAILS_AVAILABLE");
                // The outdated label is shown in upper case, whatever casing the language file
                // uses.
                txtOutdated.Text = vqdk.IqdW.LoadString("IDS_DRIVER_DETAILS_OUTDATED").ToUpper();
                txtDriverStatus.Text = vqdk.IqdW.LoadString("IDS_DRIVER_DETAILS_DRIVER_STATUS");
                txtRegister.Text = vqdk.IqdW.LoadString("IDS_DRIVER_DETAILS_REG_NOW_HEADER");
                txtFeature1.Text = vqdk.IqdW.LoadString("IDS_DRIVER_DETAILS_FEATURE1");
                txtFeature2.Text = vqdk.IqdW.LoadString("IDS_DRIVER_DETAILS_FEATURE2");
                txtFeature3.Text = vqdk.IqdW.LoadString("IDS_DRIVER_DETAILS_FEATURE3");
                txtSaveTime.Text = vqdk.IqdW.LoadString("IDS_DRIVER_DETAILS_SAVETIME");
                lblBtnUperText1.Content = vqdk.IqdW.LoadString("IDS_DRIVER_DETAILS_ONEBYONE");
                lblBtnUperText2.Content =vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_RECOMMENDED");
                btnUpdate.Content =  vqdk.IqdW.LoadString("IDS_DRIVER_DETAILS_UPDATE");
                btnRegisterNow.Content = vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_UPGRADE_NOW");


            }
            catch (Exception ex)
            {
                i6kl.MainWindow.h6CL.U62d.wV9("LoadIniStrings() | Exception - ", ex.Message);
            }
        }
        public void MultilingualChnages()
        {
            try
            {
                // A null result from rqZp(), the code "en", or any locale not listed below leaves
                // the XAML font sizes and margins unchanged.
                if (gqNH.AqN5.rqZp() != null)
                {
                    if (gqNH.AqN5.rqZp().YqNf().ToLower() != "en")
                    {
                        // The code is lower-cased before matching, so for example "RU" selects the
                        // "ru" case.
                        string locale = gqNH.AqN5.rqZp().YqNf().ToLower();
                        switch (locale)
                        {
                            // Each of these locales shrinks txtOutdated and pulls imgInfo up with
                            // a negative top margin. For "ru" this is font size 11 and a top
                            // margin of -15.
                            case "ru":
                                txtOutdated.FontSize = 11;
                                txtOutdated.Margin = new Thickness(10, 5, 0, 0);
                                imgInfo.Margin = new Thickness(0, -15, 10, 0);
                                break;
                            case "fi":
                                txtOutdated.FontSize = 11;
                                txtOutdated.Margin = new Thickness(8, 4, 0, 0);
                                imgInfo.Margin = new Thickness(0, -14, 10, 0);
                                break;
                            case "sv":
                                txtOutdated.FontSize = 12;
                                txtOutdated.Margin = new Thickness(10, 4, 0, 0);
                                imgInfo.Margin = new Thickness(0, -16, 10, 0);
                                break;
                            case "es":
                                txtOutdated.FontSize = 9;
                                txtOutdated.Margin = new Thickness(10, 5, 0, 0);
                                imgInfo.Margin = new Thickness(0, -13, 10, 0);
                                txtFeature1.FontSize = 13;
                                txtFeature2.FontSize = 13;
                                txtFeature3.FontSize = 13;
                                break;
                            case "ptbr":
                                txtOutdated.FontSize = 10;
                                txtOutdated.Margin = new Thickness(10, 3, 0, 0);
                                imgInfo.Margin = new Thickness(0, -14, 10, 0);
                                break;
                            case "fr":
                                txtRegister.FontSize = 15;
                                txtFeature1.FontSize = 14;
                                txtFeature2.FontSize = 14;
                                txtFeature3.FontSize = 14;
                                break;
                            // "nl" and "da" are matched but change nothing, so they behave like an
                            // unlisted locale.
                            case "nl":
                            case "da":
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Settings applied before the exception stay in effect.
                i6kl.MainWindow.h6CL.U62d.wV9("MultilingualChnages() | Exception - ", ex.Message);
            }
        }

        private void CloseICon_MouseDown(object sender, MouseButtonEventArgs e)
        {
            i6kl.MainWindow.W6XH(() =>
            {
                // The window closes first, and then the main window is undimmed.
                Close();
                i6kl.MainWindow.h6CL.D6Xz(i6kl.MainWindow.h6CL);
            });
        }
    }
}
