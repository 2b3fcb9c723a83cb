/*
 * Shows a purchase prompt for the driver updater. The constructor fills its labels from
 * vqdk.IqdW.LoadString, builds a summary line that ends in a clickable link, and then adjusts font
 * sizes and margins for the current UI language. The close image and the summary link both hand
 * their work to i6kl.MainWindow.W6XH. Each path calls D6Xz on h6CL and closes the window, and the
 * close path also ends the whole process when i6kl.MainWindow.H62x names NagBeforeExit. The
 * constructor steps and both handlers catch their own exceptions and log them through
 * F6tU.h6tV.k6tA.wV9 with a method tag.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Controls.DataVisualization.Charting;
using FontAwesome.WPF;
using System.Windows.Forms;
namespace f6ll
{
    /// <summary>
    /// Interaction logic for DriverUpdaterPurchaseNag.xaml
    /// </summary>
    public partial class H6lv : Window
    {
        /// <summary>
        /// DriverUpdaterPurchaseNag Constructor
        /// </summary>
        public H6lv()
        {
            InitializeComponent();
            // Labels are filled first and sized second; each method has its own catch, so a
            // failure in one does not stop the other from running.
            LoadIniStrings();
            MultilingualMode();
        }

        /// <summary>
        /// Load String from IniFile
        /// </summary>
        private void LoadIniStrings()
        {
            try
            {
                Temporary_Desc.Text = vqdk.IqdW.LoadString(
                    "IDS_DU_PURCHASE_NAG_BORDER_DESC");
                txtEaseToUse.Text = vqdk.IqdW.LoadString(
                    "IDS_DU_PURCHASE_NAG_SUMMARY_ITEM1");
                txtMostPC.Text = vqdk.IqdW.LoadString(
                    "IDS_DU_PURCHASE_NAG_SUMMARY_ITEM2");
                txtLongPer.Text = vqdk.IqdW.LoadString(
                    "IDS_DU_PURCHASE_NAG_SUMMARY_ITEM3");

                // Clearing the inlines and then assigning Text replaces whatever the XAML put in
                // txtSummary, leaving one run of summary text with a trailing space that separates
                // it from the link appended below.
                txtSummary.Inlines.Clear();

                //Text before the hyperlink
                txtSummary.Text = vqdk.IqdW.LoadString(
                    "IDS_DU_PURCHASE_NAG_SUMMARY") + " ";

                //Add hyperlink
                Hyperlink hlink = new Hyperlink(new Run(vqdk.IqdW
                    .LoadString("IDS_DU_PURCHASE_NAG_VIEW_SUMMARY")));

                // The link's colour is parsed from a hex string at runtime, and the cast holds
                // because BrushConverter returns a SolidColorBrush for a plain #rrggbb colour.
                hlink.Click += Hyperlink_Click;
                hlink.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#e1e1e1");

                // Adding the link after the Text assignment puts it at the end of the line:
                // summary text, a space, then the link text.
                txtSummary.Inlines.Add(hlink);

                txtNoQuestionAsk.Text = vqdk.IqdW.LoadString(
                    "IDS_TRIAL_RESULT_NoQuestionsAsked_NEW");

                txtMoneyBack.Text = vqdk.IqdW.LoadString(
                    "IDS_Register_SixtyDaysMonoeyBack");

                CleanNowTextUpper.Text = vqdk.IqdW.LoadString(
                    "IDS_DU_PURCHASE_NAG_QUIT_BUTTON");

                txtRegisterNow.Text = vqdk.IqdW.LoadString(
                    "IDS_MSG_UPGRADE_NOW_NAG_UPGRADE_NOW");

            }
            catch (Exception ex)
            {
                // A failure here leaves every label after the failing one at its XAML content, and
                // the constructor still goes on to MultilingualMode.
                F6tU.h6tV.k6tA.wV9(
                    "DriverUpdaterPurchaseNag || LoadIniStrings: ", ex.Message);
            }
        }
        

        #region "Multilingual - 54830"

        /// <summary>
        /// Multilingual Support - To align the texts within the page
        /// </summary>
        public void MultilingualMode()
        {
            try
            {
                // Only a non-null rqZp() result is used, and its YqNf() value is lowercased before
                // each comparison, so codes match regardless of case; English skips the switch
                // entirely and keeps the XAML sizes.
                if (gqNH.AqN5.rqZp() != null)
                {
                    if (gqNH.AqN5.rqZp().YqNf().ToLower() != "en")
                    {
                        switch (gqNH.AqN5.rqZp().YqNf().ToLower())
                        {
                            // Each case sets sizes in device-independent units; for example, ru
                            // gives the summary 13.5 and the three feature items 13.
                            case "ru":
                                txtSummary.FontSize = 13.5;
                                txtEaseToUse.FontSize = txtMostPC.FontSize = txtLongPer.FontSize = 13;
                                break;
#region "Finnish - 54830 - PHASE2"
                            case "fi":
                                txtSummary.FontSize = 14;
                                txtEaseToUse.FontSize = txtMostPC.FontSize = txtLongPer.FontSize = 14;
                                break;
#endregion

#region "Swedish - 53677 - PHASE2"
                            case "sv":
                                txtEaseToUse.FontSize = txtMostPC.FontSize = txtLongPer.FontSize = 14;
                                break;
#endregion

#region "Spanish -PHASE3"
                            case "es":
                                txtEaseToUse.FontSize = txtMostPC.FontSize = txtLongPer.FontSize = 13;
                                break;
#endregion

                            // ptbr has no body and falls into the de case, so both languages get
                            // 14 for the three feature items.
                            case "ptbr":
#region "German -PHASE3"
                            case "de":
#endregion
                                txtEaseToUse.FontSize = txtMostPC.FontSize = txtLongPer.FontSize = 14;
                                break;

#region "italian -PHASE3"
                            case "it":
                                txtSummary.FontSize = 14;
                                txtEaseToUse.FontSize = txtMostPC.FontSize = txtLongPer.FontSize = 14;
                                break;
#endregion

#region "French -PHASE3"
                            // fr is the only case that changes the summary, the header and the
                            // register margin together: 15, 22.5 and a 3-unit left margin.
                            case "fr":// French
                                txtSummary.FontSize = 15;
                                txtHeader.FontSize = 22.5;
                                txtEaseToUse.FontSize = txtMostPC.FontSize = txtLongPer.FontSize = 14;
                                txtRegisterNow.Margin = new Thickness(3, 0, 0, 0);
                                break;
#endregion

#region "Norwegian - PHASE2"
                            // no, ja and any unlisted code leave the layout exactly as the XAML
                            // defines it.
                            case "no": 
                                break;
#endregion

#region "Danish - PHASE2"
                            case "nl":// Dutch
                                txtHeader.FontSize = 22.5;                                
                                txtEaseToUse.FontSize = txtMostPC.FontSize = txtLongPer.FontSize = 14;
                                txtRegisterNow.Margin = new Thickness(42, 0, 0, 0);
                                break;
                            case "da":// Danish
                                txtEaseToUse.FontSize = txtMostPC.FontSize = txtLongPer.FontSize = 14;
                                txtRegisterNow.Margin = new Thickness(52, 0, 0, 0);
                                break;
#endregion
#region "Japanese - 54831 - PHASE2"
                            case "ja":
#endregion
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // If YqNf() returns null, ToLower throws before any size is assigned and the
                // exception lands here, so the layout stays at its XAML values.
                F6tU.h6tV.k6tA.wV9(
                    "DriverUpdaterPurchaseNag | MultilingualChnages() | Exception - ", ex.Message);
            }
        }

        #endregion
        /// <summary>
        /// Window Loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Window key down
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Result1_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
        }


        /// <summary>
        /// Handle window close cross.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImgClose_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // The handler does not close the window itself; it passes InvokeCloseWindow to
                // i6kl.MainWindow.W6XH and only logs if that call throws.
                i6kl.MainWindow.W6XH(InvokeCloseWindow);
            }
            catch (Exception ex)
            {
                F6tU.h6tV.k6tA.wV9(
                    "DriverUpdaterPurchaseNag || ImgClose_MouseLeftButtonDown: ", ex.Message);
            }
        }

        /// <summary>
        ///  Hyperlink_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                i6kl.MainWindow.W6XH(InvokeLaunchSummarypage);
            }
            catch (Exception ex)
            {
                F6tU.h6tV.k6tA.wV9(
                    "DriverUpdaterPurchaseNag || Hyperlink_Click: ", ex.Message);
            }
        }

        /// <summary>
        /// Close the nag and exit the application if it was shown before exit
        /// </summary>
        private void InvokeCloseWindow()
        {
            // D6Xz runs before Close, and the exit check runs after both, so the process can only
            // end once this window is already closed.
            i6kl.MainWindow.h6CL.D6Xz(i6kl.MainWindow.h6CL);
            this.Close();
            // H62x holds a string, so it is compared with the enum member's name; on a match,
            // Application.Exit is followed by Environment.Exit(0), which ends the process with
            // exit code 0.
            if (i6kl.MainWindow.H62x == i6kl.MainWindow.Nags.NagBeforeExit.ToString())
            {
                System.Windows.Forms.Application.Exit();
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Close the nag when the summary link is clicked
        /// </summary>
        private void InvokeLaunchSummarypage()
        {
            // The summary path does the same cleanup as closing but never checks H62x, so clicking
            // the link never ends the application.
            i6kl.MainWindow.h6CL.D6Xz(i6kl.MainWindow.h6CL);
            this.Close();
        }
    }
}
