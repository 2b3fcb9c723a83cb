/*
 * An upgrade prompt that reports scan results. The caller runs w6Q7 to fill every caption from
 * localized strings, summing six counters from cqVA.pqVB into a total and building highlighted
 * feature lines, and J6QP to show or hide the back-to-results link. GetColoredString turns a
 * template with {n} placeholders into TextBlock runs, painting each substituted value with the
 * brush built in the constructor. MultilingualChnages runs last in w6Q7 so its per-language font
 * sizes, widths and margins override the XAML defaults. Upgrade Now sets GoToPremium before
 * closing, and T6Qo returns it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Input;
using System.Windows.Media;

namespace StartupNagWindow
{
    /// <summary>
    /// Interaction logic for startup_nag.xaml
    /// </summary>
    public partial class StartupNag : Window
    {
        #region Variables

        /// <summary>
        /// Property to get or set the value of GoToPremium
        /// </summary>
        public bool GoToPremium { get; set; }

        /// <summary>Whether the user chose to upgrade (GoToPremium), read by the main window once the dialog has closed.</summary>
        public bool T6Qo()
        {
            return GoToPremium;
        }

        /// <summary>
        /// Opened at startup there are no results to go back to, so the back-to-results link shows
        /// only when the dialog is opened from the results (the main window passes false).
        /// </summary>
        public void J6QP(bool atStartup)
        {
            Visibility backLink = atStartup ? Visibility.Collapsed : Visibility.Visible;
            imgBack.Visibility = backLink;
            btnBacktoResults.Visibility = backLink;
        }

        /// <summary>
        /// Highlight colour for the values that GetColoredString substitutes. It is assigned in the
        /// constructor, so it exists before w6Q7 can run.
        /// </summary>
        SolidColorBrush highlightBrush;

        #endregion

        static StartupNag()
        {
            gSXj.kSXC.BSXE();
        }

        public StartupNag()
        {
            oSwT.HSwG.mSjp();
            // BrushConverter parses the hex string into a SolidColorBrush, and the cast holds
            // because a colour string converts to that type.
            highlightBrush = (SolidColorBrush)(new BrushConverter().ConvertFrom("#ffc223"));
            this.InitializeComponent();
        }

        /// <summary>
        /// TimeinSec only decides which heading template is used, and it is passed through
        /// SizeFormat.FormatSize as the second value of that template.
        /// </summary>
        public void w6Q7(long CleanDataInMB, long TimeinSec)
        {
            try
            {
                // Six counters summed into the heading total, e.g. 3 + 0 + 5 + 0 + 2 + 1 gives 11.
                // QqW7, BqW4 and cqWp also get their own feature lines below.
                long TotalCleanable = cqVA.pqVB.BqW4 + cqVA.pqVB.nqWd + cqVA.pqVB.LqWw + cqVA.pqVB.pqWF + cqVA.pqVB.cqWp
                                      + cqVA.pqVB.QqW7;
                AppName.Text = vqdk.IqdW.LoadString("IDS_DU_APP_NAME");
                lblNagHeading.Text = vqdk.IqdW.LoadString("IDS_UPGRADE_NOW_HEADING");
                NaglblNoQueAsk.Text = vqdk.IqdW.LoadString("IDS_TRIAL_RESULT_NoQuestionsAsked_Guaranteed");
                NaglblFullRefund.Text = vqdk.IqdW.LoadString("IDS_Register_SixtyDaysMonoeyBack");
                btnNagUpgradeNow.Content = vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_UPGRADE_NOW");
                txtCleaningHeader.Text = vqdk.IqdW.LoadString("IDS_UPGRADE_NOW_FREE_CLEANING_HEADER");
                txtCleaningDescItem1.Text = vqdk.IqdW.LoadString("IDS_UPGRADE_NOW_FREE_CLEANING_DESC_ITEM1");
                txtCleaningDescItem2.Text = vqdk.IqdW.LoadString("IDS_UPGRADE_NOW_FREE_CLEANING_DESC_ITEM2");
                txtCleaningDescItem3.Text = vqdk.IqdW.LoadString("IDS_UPGRADE_NOW_FREE_CLEANING_DESC_ITEM3");
                txtFeturesTitle.Text = vqdk.IqdW.LoadString("IDS_UPGRADE_NOW_PREMIUM_FEATURE");
                btnBacktoResults.Text = vqdk.IqdW.LoadString("IDS_UPGRADE_NOW_BACK_TO_RESULTS");

                // With nothing cleanable, the description line is collapsed and the heading is
                // shifted to a fixed margin (left 110, top 10) so it stands on its own.
                if (TotalCleanable == 0)
                {
                    lblNagHeading.Margin = new System.Windows.Thickness { Left = 110, Top = 10, Right = 0, Bottom = 0 };
                    lblNagHeadingDesc.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    // Both templates receive the total as {0} and the formatted time as {1}
                    // because ignore is false. A positive time picks IDS_UPGRADE_NEW_STR, and zero
                    // or a negative time picks IDS_UPGRADE_NEW_STR1.
                    if (TimeinSec > 0)
                    {
                        GetColoredString(vqdk.IqdW.LoadString("IDS_UPGRADE_NEW_STR"), TotalCleanable, SizeText.SizeFormat.FormatSize(TimeinSec),
                               lblNagHeadingDesc, false);
                    }
                    else
                    {
                        GetColoredString(vqdk.IqdW.LoadString("IDS_UPGRADE_NEW_STR1"), TotalCleanable, SizeText.SizeFormat.FormatSize(TimeinSec),
                                 lblNagHeadingDesc, false);
                    }
                }

                txtFeature1.Text = vqdk.IqdW.LoadString("IDS_STR_STARTUP_NAG_NEW_FEATURE1");
                string junkFound = string.Empty;
                // Exactly 1 picks the singular resource, and any other count, including 0, picks
                // the plural. The formatted text is wrapped in parentheses.
                if (cqVA.pqVB.QqW7 == 1)
                    junkFound = "(" + string.Format(vqdk.IqdW.LoadString("IDS_DRIVER_FOUND_NEW"), cqVA.pqVB.QqW7) + ")";
                else
                    junkFound = "(" + string.Format(vqdk.IqdW.LoadString("IDS_DRIVERS_FOUND_NEW"), cqVA.pqVB.QqW7) + ")";

                // ignore is true, so the parameters array holds only junkFound at index 0. The
                // count passed here is dropped, and a {1} in the template would render as empty
                // text.
                GetColoredString(vqdk.IqdW.LoadString("IDS_STR_STARTUP_NAG_NEW_FEATURE2"), cqVA.pqVB.QqW7, junkFound,
                                  txtFeature2, true);

                string appFound = string.Empty;
                // Same singular and plural choice as above, applied to the BqW4 count with the
                // trace resources.
                if (cqVA.pqVB.BqW4 == 1)
                    appFound = "(" + string.Format(vqdk.IqdW.LoadString("IDS_TRACE_FOUND"), cqVA.pqVB.BqW4) + ")";
                else
                    appFound = "(" + string.Format(vqdk.IqdW.LoadString("IDS_TRACES_FOUND"), cqVA.pqVB.BqW4) + ")";

                GetColoredString(vqdk.IqdW.LoadString("IDS_STR_STARTUP_NAG_NEW_FEATURE3"), cqVA.pqVB.BqW4, appFound,
                                 txtFeature3, true);

                string appFoundPrem = string.Empty;
                // cqWp reuses the trace resources but is shown in txtFeature4 with the FEATURE5
                // text.
                if (cqVA.pqVB.cqWp == 1)
                    appFoundPrem = "(" + string.Format(vqdk.IqdW.LoadString("IDS_TRACE_FOUND"), cqVA.pqVB.cqWp) + ")";
                else
                    appFoundPrem = "(" + string.Format(vqdk.IqdW.LoadString("IDS_TRACES_FOUND"), cqVA.pqVB.cqWp) + ")";

                GetColoredString(vqdk.IqdW.LoadString("IDS_STR_STARTUP_NAG_NEW_FEATURE5"), cqVA.pqVB.cqWp, appFoundPrem,
                                txtFeature4, true);

                string unUsedReg = string.Empty;
                // The sum of cqUp() and KqUA() goes through mT7.fTp.ATr, and the localized junk
                // label is appended after a space, all inside parentheses.
                unUsedReg = ("(" + mT7.fTp.ATr(cqVA.pqVB.cqUp() + cqVA.pqVB.KqUA()) + " " + vqdk.IqdW.LoadString("STR_MSG_JUNK_FOUND") + ")");

                // A literal 0 is enough here because ignore drops the numeric argument, so only
                // unUsedReg fills {0}.
                GetColoredString(vqdk.IqdW.LoadString("IDS_STR_STARTUP_NAG_NEW_FEATURE4"), 0, unUsedReg, txtFeature5, true);

                // Apply multilingual customizations if needed
                MultilingualChnages();

            }
            catch (Exception ex)
            {
                // A failure partway through leaves the texts already set in place, and only the
                // message is logged.
                i6kl.MainWindow.h6CL.U62d.wV9("Startup_Nag || SetText: ", ex.Message);
            }
        }

        /// <summary>
        /// Method to apply multilingual customizations
        /// </summary>
        public void MultilingualChnages()
        {
            try
            {
                // A null result from rqZp() skips every adjustment, and "en" in any letter case
                // keeps the XAML layout.
                if (gqNH.AqN5.rqZp() != null)
                {
                    if (gqNH.AqN5.rqZp().YqNf().ToLower() != "en")
                    {
                        string MultilingualLanguageCode = gqNH.AqN5.rqZp().YqNf().ToLower();

                        // A language code without a case leaves the layout unchanged. Most cases
                        // shrink the three description items, and several also let the first item
                        // wrap within a width of 500.
                        switch (MultilingualLanguageCode)
                        {
                            case "ru":
                                {
                                    lblNagHeading.FontSize = 14.5;
                                    txtCleaningDescItem1.FontSize = txtCleaningDescItem2.FontSize = txtCleaningDescItem3.FontSize = 11;
                                    // Assigning word-wrap to longest string in the seesion
                                    // also reducing the margin
                                    txtCleaningDescItem1.TextWrapping = System.Windows.TextWrapping.Wrap;
                                    txtCleaningDescItem1.Width = 500;
                                    // The negative left margin pulls the widened, wrapping first
                                    // item left. The fi case uses -15 instead of -50.
                                    txtCleaningDescItem1.Margin = new Thickness(-50, 5, 0, 0);
                                    break;
                                }

                            case "fi":
                                {
                                    lblNagHeading.FontSize = 16;
                                    txtCleaningDescItem1.FontSize = txtCleaningDescItem2.FontSize = txtCleaningDescItem3.FontSize = 11;
                                    // Assigning word-wrap to longest string in the seesion
                                    // also reducing the margin
                                    txtCleaningDescItem1.TextWrapping = System.Windows.TextWrapping.Wrap;
                                    txtCleaningDescItem1.Width = 500;
                                    txtCleaningDescItem1.Margin = new Thickness(-15, 5, 0, 0);
                                    break;
                                }

                            case "sv":
                                {
                                    lblNagHeading.FontSize = 18;
                                    break;
                                }

                            case "es":
                                {
                                    lblNagHeading.FontSize = 14;
                                    txtCleaningDescItem1.FontSize = txtCleaningDescItem2.FontSize = txtCleaningDescItem3.FontSize = 11;
                                    // Assigning word-wrap to longest string in the seesion
                                    txtCleaningDescItem1.TextWrapping = System.Windows.TextWrapping.Wrap;
                                    txtCleaningDescItem1.Width = 500;
                                    break;
                                }

                            case "ptbr":
                                {
                                    lblNagHeading.FontSize = 16;
                                    txtCleaningDescItem1.FontSize = txtCleaningDescItem2.FontSize = txtCleaningDescItem3.FontSize = 10.5;
                                    // Assigning word-wrap to longest string in the seesion
                                    txtCleaningDescItem1.TextWrapping = System.Windows.TextWrapping.Wrap;
                                    txtCleaningDescItem1.Width = 500;
                                    break;
                                }

                            case "no":
                                {
                                    lblNagHeading.FontSize = 20;
                                    // Reduced the fonts in the session
                                    txtCleaningDescItem1.FontSize = txtCleaningDescItem2.FontSize = txtCleaningDescItem3.FontSize = 11;
                                    break;
                                }

                            case "ja":
                                {
                                    lblNagHeading.FontSize = 19;
                                    break;
                                }

                            case "it":
                                {
                                    lblNagHeading.FontSize = 16;
                                    txtCleaningDescItem1.FontSize = txtCleaningDescItem2.FontSize = txtCleaningDescItem3.FontSize = 10.5;
                                    break;
                                }

                            case "de":
                                {
                                    lblNagHeading.FontSize = 17;
                                    txtCleaningDescItem1.FontSize = txtCleaningDescItem2.FontSize = txtCleaningDescItem3.FontSize = 10.5;
                                    break;
                                }

                            // Upgrade Title message is moving out of the title so reducing its
                            // font and providing word- break from New Line 
                            case "fr":
                                {
                                    lblNagHeading.FontSize = 17;
                                    lblNagHeadingDesc.Margin = new Thickness(110, 0, 0, 5);
                                    // The -20 top margin lifts the heading so a wrapped second
                                    // line still sits above the description, which keeps the
                                    // heading's left offset of 110.
                                    lblNagHeading.Margin = new Thickness(110, -20, 0, 0);
                                    lblNagHeading.TextWrapping = System.Windows.TextWrapping.Wrap;
                                    txtCleaningDescItem1.FontSize = txtCleaningDescItem2.FontSize
                                                                    = txtCleaningDescItem3.FontSize = 11;
                                    txtCleaningDescItem1.TextWrapping = System.Windows.TextWrapping.Wrap;
                                    txtCleaningDescItem1.Width = 500;
                                    break;
                                }

                            case "nl":
                                {
                                    lblNagHeading.FontSize = 17;
                                    txtCleaningDescItem1.FontSize = txtCleaningDescItem2.FontSize = txtCleaningDescItem3.FontSize = 11;
                                    break;
                                }

                            case "da":
                                {
                                    lblNagHeading.FontSize = 21;
                                    txtCleaningDescItem1.FontSize = txtCleaningDescItem2.FontSize = txtCleaningDescItem3.FontSize = 11;
                                    break;
                                }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                i6kl.MainWindow.h6CL.U62d.wV9("MultilingualChnages() | Exception - ", ex.Message);
            }
        }

        /// <summary>
        /// Method to generate value containing textblock string in Changing color
        /// </summary>
        /// <param name="text">String which contains dynamic values to be set in seperate color</param>
        /// <param name="param">Dynamic value 1</param>
        /// <param name="param2">Dynamic value 2</param>
        /// <param name="textBlock">Dynamic Text</param>
        /// <param name="ignore">Flag to deice if a value is to be ignored</param>
        private void GetColoredString(string text, long param, string param2, System.Windows.Controls.TextBlock textBlock, bool ignore)
        {
            try
            {
                // With ignore true, {0} takes param2 and param is dropped. Otherwise {0} is param
                // and {1} is param2.
                object[] parameters;
                if (ignore)
                {
                    parameters = new object[] { param2 };
                }
                else
                {
                    parameters = new object[] { param, param2 };
                }

                // Only plain {digits} placeholders match. A placeholder with a format such as
                // {0:N0} is not matched and stays as literal text.
                var regex = new System.Text.RegularExpressions.Regex(@"\{(\d+)\}");
                int lastPos = 0;

                // Clearing first makes a second call on the same TextBlock replace its content
                // rather than append to it.
                textBlock.Inlines.Clear(); // Clear existing inlines

                // For "Found {0} items" with parameters { 5 }, the runs are "Found ", a
                // highlighted "5", then " items".
                foreach (System.Text.RegularExpressions.Match match in regex.Matches(text))
                {
                    int matchIndex = match.Index;
                    int matchLength = match.Length;

                    // Add the text before the match as a normal Run
                    if (matchIndex > lastPos)
                    {
                        string normalPart = text.Substring(lastPos, matchIndex - lastPos);
                        textBlock.Inlines.Add(new System.Windows.Documents.Run(normalPart));
                    }

                    // Add the match as a Run
                    int id = int.Parse(match.Groups[1].Value);
                    // An index past the end of the array, or a null value, becomes empty text, so
                    // a template with more slots than parameters still renders.
                    string value = id < parameters.Length ? parameters[id]?.ToString() ?? "" : "";
                    textBlock.Inlines.Add(new System.Windows.Documents.Run(value) { Foreground = highlightBrush });

                    // Moves past the closing brace so the next plain run starts right after the
                    // placeholder.
                    lastPos = matchIndex + matchLength;
                }

                // Add any remaining text after the last match as a normal Run
                if (lastPos < text.Length)
                {
                    // Text after the last placeholder, or the whole string when it has none, is
                    // added without highlighting.
                    string remainingText = text.Substring(lastPos);
                    textBlock.Inlines.Add(new System.Windows.Documents.Run(remainingText));
                }
            }
            catch (Exception ex)
            {
                // For example, a placeholder number too large for an int makes int.Parse throw.
                // The TextBlock then keeps the runs added before the failure.
                i6kl.MainWindow.h6CL.U62d.wV9("Startup_Nag || GetColoredString: ", ex.Message);
            }
        }

        // Event triggered on clicking Close
        private void CloseICon_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Records the close action for the startup nag through b6Bl before closing.
            // GoToPremium is not changed here, so T6Qo still returns its earlier value.
            i6kl.MainWindow.h6CL.b6Bl(i6kl.MainWindow.Nags.NagCenterOnStrtup.ToString(), i6kl.MainWindow.AppActions.BTN_Close.ToString(), true, true, "", "", "", "", "");
            this.Close();
        }

        // Event triggered on clicking 'Upgrade Now' button
        private void Button_Click_6(object sender, RoutedEventArgs e)
        {
            // Set before Close so the value is already in place when the code that showed the
            // window calls T6Qo.
            GoToPremium = true;
            this.Close();
        }

        private void StartupNag_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is pressed, so both the button and its state
            // are checked before the window is dragged from any point on it.
            if (e.ChangedButton == MouseButton.Left && e.ButtonState == MouseButtonState.Pressed)
                DragMove();
        }
    }
}
